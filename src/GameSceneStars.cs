/*
 * Shows a per-level star counter kept in the static GameController.countStars, which Start resets
 * to 5. The first stopped line is free and each later one removes a star until zero, so three
 * lines show 5, 5, 4, then 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneStars : MonoBehaviour
{

	private Text text;

    private bool isFirstFigure;

	void OnNewLine (object arg) {
        if (isFirstFigure)
        {
            isFirstFigure = false;
        }
        else
        {
            if (GameController.countStars > 0)
                GameController.countStars--;
        }
		ShowStars();
	}

	void ShowStars () {
        text.text = GameController.countStars.ToString();
	}

    // Use this for initialization
    void Start()
	{
		text = GetComponentInChildren<Text>();
        EventManager.Subscribe(DrawLineManager.eOnstopDraw, OnNewLine);
        GameController.countStars = 5;
        isFirstFigure = true;
        ShowStars();
	}

    private void OnDestroy()
    {
        EventManager.Unsubscribe(DrawLineManager.eOnstopDraw, OnNewLine);
    }
}
