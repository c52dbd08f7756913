/*
 * Button handlers for sharing and rating. One opens a Twitter share page built from shareText, the
 * static store link and fixed hashtags. One opens the store page, marks the game rated and hides
 * the review button and rate dialog. The others toggle that dialog or open a given link.
 */
using UnityEngine;


public class SocialShare : MonoBehaviour {

	public static string shareURL = "https://play.google.com/store/apps/details?id=com.obdano.brainformonstertruck";

	public string shareText = "Hey, check out new cool game Brain it on the truck! on Google Play!";

	public string photoURL = string.Empty;

    private bool shareCommand;

    public GameObject rateDialog;

	public void OnTwitter () {
		Application.OpenURL("http://twitter.com/share?text=" + shareText + "&url=" + shareURL + "&hashtags=brain,truck,draw,puzzle");
	}

	public void OnRevew () {
        PlayerData.isRated = true;
		Application.OpenURL(shareURL);
        Singleton<StartMenuUI>.instance.buttonReview.SetActive(false);
        rateDialog.SetActive(false);
	}


	public void OnRateButton (bool activate) {
		rateDialog.SetActive(activate);
	}

	public void OnLink (string link) {
		Application.OpenURL(link);
	}
}
