/*
 * Shows a star counter that starts at startStarsCount, loses one star each time a line drawing
 * stops and stays at zero after that. The count lives in the game scene manager's saved data, so a
 * game restore only redraws it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigLevelsSceneStars : MonoBehaviour
{

	private Text text;

	public int startStarsCount = 20;

	// Use this for initialization
	void Start()
	{
		text = GetComponentInChildren<Text>();
		// This overwrites any stored count on every scene start.
		Singleton<GameSceneManager>.instance.sgm.savedData.starsCount = startStarsCount;
		EventManager.Subscribe(DrawLineManager.eOnstopDraw, OnNewLine);
		EventManager.Subscribe(GameSceneManager.eOnGameRestore, OnGameRestore);
		ShowStars();
	}

	void OnGameRestore (object arg) {
		ShowStars();
	}

	void ShowStars () {
		text.text = Singleton<GameSceneManager>.instance.sgm.savedData.starsCount.ToString();
	}

	void OnNewLine (object arg) {
		if (Singleton<GameSceneManager>.instance.sgm.savedData.starsCount > 0)
			Singleton<GameSceneManager>.instance.sgm.savedData.starsCount--;
		ShowStars();
	}

	void OnDestroy () {
		EventManager.Unsubscribe(DrawLineManager.eOnstopDraw, OnNewLine);
		EventManager.Unsubscribe(GameSceneManager.eOnGameRestore, OnGameRestore);
	}
}
