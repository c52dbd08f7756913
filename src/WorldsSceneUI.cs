/*
 * Runs the world selection screen. The ground world always opens. The underwater world opens only
 * once PlayerData.isUWLock is cleared, either in Start when ground stars reach
 * countStars2UnlockUnderwater or by spending gold stars to cover the shortfall. While it is
 * locked, tapping it shows a dialog whose action tries the gold-star unlock, which offers the shop
 * if gold stars still fall short. Icons and the shop button follow player data and billing events.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class WorldsSceneUI : Singleton<WorldsSceneUI>  {

	public GameObject uwLockIco;
	public GameObject uwKeyIco;
	public GameObject uwFadekIco;
	public GameObject noAdsIco;
	public GameObject waterStarView;
	public Button buttonShop;

    public int countStars2UnlockUnderwater = 220;

	public void OnSimple() {
        SoundManager.PlaySound(SoundManager.buttonClick);
		GameController.curWorld = LevelsWorlds.simple;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LevelsScene");
	}

	private string BuildErrorStarsMessage() {
		int groundStarsCount = PlayerData.AllGroundStarsCount();
		// Example: with 220 required and 180 ground stars, the message asks for 40 more.
		int needStars = countStars2UnlockUnderwater - groundStarsCount;
        string result = Localizator.instance.GetText("Your should have at least");
        result = result.Replace("&1", countStars2UnlockUnderwater.ToString());
        result = result.Replace("&2", needStars.ToString());
        return result;
	}

	private string BuildAskBuyStarsMessage() {
        string result = Localizator.instance.GetText("Your do not have enought");

		int groundStarsCount = PlayerData.AllGroundStarsCount();
        int needStars = countStars2UnlockUnderwater - groundStarsCount;
        // Here &1 gets the current gold star balance, not the required total.
        result = result.Replace("&1", PlayerData.goldStars.ToString());
        result = result.Replace("&2", needStars.ToString());
        return result;
	}

	private void ShowErrorOpenWorld() {
		Singleton<PurchaseUI>.instance.ShowDialog(
			BuildErrorStarsMessage(), 
            Localizator.instance.GetText("No"), 
            Localizator.instance.GetText("Yes"), () => {
			OnUseGoldStars();
		});
	}

	public void OnUnderwater() {
		if (!PlayerData.isUWLock) {
		    GameController.curWorld = LevelsWorlds.underwater;
            UnityEngine.SceneManagement.SceneManager.LoadScene("UnderwaterLevelsScene");
		}
		else {
            SoundManager.PlaySound(SoundManager.buttonClick);
			ShowErrorOpenWorld();
		}
	}

	private void UpdateView() {
		noAdsIco.SetActive(!PlayerData.isAds);
		// The water star counter shows only while the world is unlocked; the three lock icons show
		// only while it is locked.
		waterStarView.SetActive(PlayerData.isUWLock == false);
		uwLockIco.SetActive(PlayerData.isUWLock);
		uwKeyIco.SetActive(PlayerData.isUWLock);
		uwFadekIco.SetActive(PlayerData.isUWLock);
	}

    private void OnBilling(object arg)
    {
       	// The shop button becomes usable only once billing data exists, whether it was already
       	// there at Start or arrived through the update event.
       	buttonShop.interactable = true;
        UpdateView();
    }

	public void OnUseGoldStars() {
		int groundStarsCount = PlayerData.AllGroundStarsCount();
		// Example: required 220, ground 200, gold 30 gives 230 >= 220, so 20 gold stars are spent
		// and 10 remain. If ground stars alone reach 220, decStars is zero or less and nothing is
		// spent.
		if (PlayerData.goldStars + groundStarsCount >= countStars2UnlockUnderwater) {
			Singleton<PurchaseUI>.instance.Disable();
			int decStars = countStars2UnlockUnderwater - groundStarsCount;
			if (decStars > 0 && decStars <= PlayerData.goldStars) {
      		    PlayerData.goldStars -= decStars;
			}
			PlayerData.isUWLock = false;
            Singleton<GoldenStarsShow>.instance.UpdateView();
			UpdateView();
		}
		else {
            Singleton<PurchaseUI>.instance.ShowDialog(
                    BuildAskBuyStarsMessage(), 
                    Localizator.instance.GetText("Ok"),
                    Localizator.instance.GetText("Buy"),
                    () => {
				        Singleton<PurchaseUI>.instance.OpenShop();
			        }
                );
		}
	}

	public void OnShopButton() {
		Singleton<PurchaseUI>.instance.OpenShop();
	}

    // Use this for initialization
    new void Start()
    {
        // This unlocks for free when earned ground stars already meet the requirement.
        if (PlayerData.isUWLock && PlayerData.AllGroundStarsCount() >= countStars2UnlockUnderwater)
        {
            PlayerData.isUWLock = false;
        }
        if (PlayerData.isUWLock == false)
        {
            uwLockIco.SetActive(false);
            uwKeyIco.SetActive(false);
            uwFadekIco.SetActive(false);
        }

        // This covers billing data that arrived before the subscription below.
        if (InAppBilling.skuDetails != null)
        {
            OnBilling(null);
        }
        UpdateView();

        EventManager.Subscribe(InAppBilling.eBillingDataUpdate, OnBilling);
    }

	// Update is called once per frame
	void Update () {
        // The back key closes the purchase dialog if it is open, and otherwise returns to the
        // start scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (Singleton<PurchaseUI>.instance.isEnabled) {
				Singleton<PurchaseUI>.instance.Disable();
			}
			else {
            	UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
			}
        }
	}

    public void OnBackButton()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
    }

    private void OnDestroy()
    {
        EventManager.Unsubscribe(InAppBilling.eBillingDataUpdate, OnBilling);
    }
}
