// Plain stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network and no video
// here. Once initialized a placement is ready, and Show reports that the ad was skipped.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad '" + placementId + "': no video here, skipped");
            options.resultCallback?.Invoke(ShowResult.Skipped);
        }
    }
}
