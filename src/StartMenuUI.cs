/*
 * Runs the start menu. It loads player data if that has not happened yet, shows the review button
 * only while the game is unrated, and shows the music and sound settings through whether their
 * buttons are interactable. Each toggle flips its stored flag and updates its button, and the
 * music toggle also starts or stops music. The play button loads the levels scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMenuUI : Singleton<StartMenuUI>
{
    public Selectable buttonMusik;
    public Selectable buttonSound;

    public GameObject creditsDialog;
	public GameObject buttonReview;

    private void OnDataLoaded(object arg)
    {
        UpdateView();
    }

    public void OnNoAds()
    {
        PlayerData.isAds = false;
        UpdateView();
    }

    private void UpdateView()
    {
        buttonMusik.interactable = PlayerData.isMusik;
        buttonSound.interactable = PlayerData.isSound;
    }

	public void OnButtonPlay () { 
		UnityEngine.SceneManagement.SceneManager.LoadScene("LevelsScene");
		// SoundManager persists across scene loads, so the click still plays after LoadScene.
		SoundManager.PlaySound (SoundManager.buttonClick);
	}

    // Use this for initialization
    void Start()
    {
        if (PlayerData.levelsData == null)
        {
            PlayerData.LoadData();
        }

		if (PlayerData.isRated) {
			buttonReview.SetActive(false);
		} else {
			buttonReview.SetActive(true);
		}

        UpdateView();
    }

    public void OnSoundButton()
    {
        PlayerData.isSound = !PlayerData.isSound;
        buttonSound.interactable = PlayerData.isSound;
    }

    public void OnMusikButton()
    {
        PlayerData.isMusik = !PlayerData.isMusik;
        buttonMusik.interactable = PlayerData.isMusik;
        SoundManager.instance.PlayMusik(PlayerData.isMusik);
    }

    public void OnIcoButton()
    {
    }

    public void OnCreditsDialog(bool isActive)
    {
        creditsDialog.SetActive(isActive);
    }
}
