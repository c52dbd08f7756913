/*
 * Fades a star image in and scales it to full size with overshoot.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameStar : MonoBehaviour
{

	public Image image;

	public void EnableStar () {
		image.DOFade(1, 0.2f);
		RectTransform rt = image.GetComponent<RectTransform>();
		rt.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
	}

}
