/*
 * Each time the dialog is enabled, counts the stars text up from 1 to the saved star count at 0.1
 * s per step, then pops it to double size and bounces it back; a count of zero skips straight to
 * the pop.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class BigLevelsWinDialog : MonoBehaviour {

	public Text starsView;

	private IEnumerator coShowStars() {
		int starsCount = Singleton<GameSceneManager>.instance.sgm.savedData.starsCount;
		for (int i = 1; i <= starsCount; i++)
		{
			starsView.text = i.ToString();
			yield return new WaitForSeconds(0.1f);
		}
		RectTransform rt = starsView.gameObject.GetComponent<RectTransform>();
		Sequence sq = DOTween.Sequence();
		sq.Append(rt.DOScale(new Vector3(2f, 2f, 1f), 0.2f));
		sq.Append(rt.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutBounce));
	}

	void OnEnable() {
		StartCoroutine(coShowStars());
	}
}
