/*
 * On start and on each enable, the win dialog fades its background to 0.95 and shows the current
 * level number. On enable it also makes the play button usable only when
 * GameController.haveRecordedVideo is set. ShowStars reveals the first count GameStar children one
 * by one, with a sound each, stepEnableStar seconds apart.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class WinDialog : Singleton<WinDialog> {

	private Image background;
	public Text levelNumber;
	public GameObject starsContainer;
	public Button playButton;
	public float stepEnableStar = 1f;

    // Use this for initialization
    void Start()
	{
		background = GetComponent<Image>();
		if (background) {
			background.DOFade(0.95f, 0.3f);
		}
		if (levelNumber) levelNumber.text = GameController.curLevel.ToString();
	}

	void OnEnable() {
		// OnEnable runs before Start, so on first activation background is still null and Start
		// does the fade.
		if (background) {
			background.DOFade(0.95f, 0.3f);
		}
		if (levelNumber) levelNumber.text = GameController.curLevel.ToString();
		if (playButton != null )
			playButton.interactable = GameController.haveRecordedVideo;
	}

	private IEnumerator coShowStars(int count) {
		GameStar[] stars = starsContainer.transform.GetComponentsInChildren<GameStar>();
		// count must not exceed the number of GameStar children found.
		for (int i = 0; i < count; i++)
		{
			SoundManager.PlaySound(SoundManager.newStar);
			stars[i].EnableStar();
			yield return new WaitForSeconds(stepEnableStar);
		}
	}

	public void ShowStars(int count) {
		StartCoroutine(coShowStars(count));
	}
}
