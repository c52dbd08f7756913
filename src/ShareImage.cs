/*
 * Shares the JPEG at imagePath on Android. It builds an ACTION_SEND intent through
 * AndroidJavaClass and AndroidJavaObject, attaches the file as EXTRA_STREAM and starts it from
 * Unity's current activity. The file must already exist, for example written by
 * Screenshoot.SaveScreenhot.
 */
using UnityEngine;

public class ShareImage : MonoBehaviour
{
    /// <summary>
    /// This is the same path that Screenshoot writes the capture to.
    /// </summary>
    public static string imagePath = Application.persistentDataPath + "/share.jpg";

	public static void Share()
    {
        AndroidJavaClass intentClass =
            new AndroidJavaClass("android.content.Intent");

        AndroidJavaObject intentObject =
            new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction",
             intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass uriClass =
            new AndroidJavaClass("android.net.Uri");

        // A file URI, so that the receiving app can resolve the attachment.
        AndroidJavaObject uriObject =
            uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);

        intentObject.Call<AndroidJavaObject>("putExtra",
            intentClass.GetStatic<string>("EXTRA_STREAM"),
                               uriObject);
        // The MIME type tells receiving apps the attachment is a JPEG.
        intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
        AndroidJavaClass unity =
            new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity =
            unity.GetStatic<AndroidJavaObject>("currentActivity");
        
        // The intent is started directly, with no chooser built around it.
        currentActivity.Call("startActivity",
                                    intentObject);
    }
}
