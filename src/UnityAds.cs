/*
 * Wraps Unity Ads rewarded video. Start initializes the SDK when the platform supports it, and
 * ShowRewardedAd shows the rewardedVideo placement only when it is ready. The result callback logs
 * an error on failure and does nothing for finished or skipped results.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : Singleton<UnityAds> {

	private System.Action				actionSuccsses;
	
	private string ZONE_ID = "rewardedVideo"; 
	
	void Start () 
    {
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}
    }

    public void ShowRewardedAd()
    {
		if (Advertisement.IsReady(ZONE_ID)) 
		{ 
			ShowOptions options = new ShowOptions();						
			options.resultCallback = HandleShowResult; 
			Advertisement.Show(ZONE_ID, options); 
        }           
    }

    public bool IsReady()
    {
        return Advertisement.IsReady(ZONE_ID);
    }

	private void HandleShowResult (ShowResult result) 
	{
		switch (result)
		{
			case ShowResult.Finished:
				break;
			case ShowResult.Skipped:				
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
		}
	} 
}
