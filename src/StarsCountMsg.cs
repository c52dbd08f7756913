/*
 * Fills this object's Text with the localized unlock message, putting the required star total in
 * place of &1 and the stars still missing in place of &2. It refreshes on start and on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsCountMsg : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Show();
	}
	
	private void Show() {
		int countStars2UnlockUnderwater = Singleton<WorldsSceneUI>.instance.countStars2UnlockUnderwater;
		int groundStarsCount = PlayerData.AllGroundStarsCount();
		Text text = GetComponent<Text>();
		text.text = 
			Localizator.instance.GetText("Your should have at least")
				.Replace("&1", countStars2UnlockUnderwater.ToString())
				.Replace("&2", (countStars2UnlockUnderwater - groundStarsCount).ToString());
	}

	void OnEnable() {
		Show();
	}

}
