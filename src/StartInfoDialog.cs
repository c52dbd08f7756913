/*
 * While open, this info dialog blocks line drawing and dims a backdrop to half opacity. Closing
 * fades the backdrop, then hides the dialog and unblocks input.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class StartInfoDialog : MonoBehaviour {

	public Image fader;

    void OnEnable()
    {
     	Singleton<DrawLineManager>.instance.lockInput = true;
		fader.DOFade(0.5f, 0.5f);
    }

	public void OnClose() {
		fader.DOFade(0f, 0.2f).OnComplete(() => {
				gameObject.SetActive(false);
				Singleton<DrawLineManager>.instance.lockInput = false;
		});
	}

}
