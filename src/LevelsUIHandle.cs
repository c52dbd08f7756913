/*
 * Runs the level-selection screen. It offers to unlock a locked level for gold stars, and the
 * level index arrives through a LevelsUI event. The flow is click, then a dialog, then either the
 * unlock or a shop prompt, all through the PurchaseUI singleton. The no-ads button follows
 * PlayerData.isAds and is refreshed whenever billing data changes. Home and Escape both return to
 * StartScene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsUIHandle : MonoBehaviour
{
    public Button noAdsButton;

    // Количество звезд для открытия доп. уровня
    public int startsFoeUnlock = 5;

    // Номер открываемого уровня
    private int unlockLevel;

    void Start()
    {
        // These two subscriptions are removed in OnDestroy; the pair must stay matched.
        EventManager.Subscribe(LevelsUI.eOnClickLockedLevel, OnClickLockedLevel);
        EventManager.Subscribe(InAppBilling.eBillingDataUpdate, OnBilling);

        UpdateView();
    }

    public void OnNoAds()
    {
        InAppBilling.Instance.OnClickBuy(0);
    }

    private void OnBilling(object arg)
    {
        UpdateView();
    }

    private void UpdateView()
    {
        // The button is clickable only while isAds is true.
        this.noAdsButton.interactable = PlayerData.isAds;
    }

    private void OnClickLockedLevel(object arg)
    {
        // The event argument must be a boxed int level index.
        unlockLevel = (int)arg;
        string msg = Localizator.instance.GetText("Open level for &1 Gold Stars?");
        // With 5 stars per unlock, the "&1" placeholder becomes "5".
        msg = msg.Replace("&1", startsFoeUnlock.ToString());
        Singleton<PurchaseUI>.instance.ShowDialog(
            msg,
            Localizator.instance.GetText("No"),
            Localizator.instance.GetText("Yes"),
            OnButtonUseGoldStars);
    }

    private void OnButtonUseGoldStars()
    {
        // Example: with 7 stars against a cost of 5, the panel closes and OnUnlock leaves 2 stars.
        // With 3 stars, a second dialog shows 3 and 5, and its blue button opens the shop.
        if (PlayerData.goldStars >= startsFoeUnlock)
        {
            Singleton<PurchaseUI>.instance.Disable();
            OnUnlock();
        }
        else
        {
            string msg = Localizator.instance.GetText("Your do not have enought");
            if (msg != null)
            {
                msg = msg.Replace("&1", PlayerData.goldStars.ToString());
                msg = msg.Replace("&2", startsFoeUnlock.ToString());
            }
            Singleton<PurchaseUI>.instance.ShowDialog(
                msg,
                Localizator.instance.GetText("Ok"),
                Localizator.instance.GetText("Buy"),
                OnButtonBuyGoldStars);
        }
    }

    private void OnButtonBuyGoldStars()
    {
        Singleton<PurchaseUI>.instance.OpenShop();
    }

    public void OnUnlock()
    {
        // The balance is checked again here because OnUnlock is public and can be called without
        // going through the dialog.
        if (PlayerData.goldStars >= startsFoeUnlock)
        {
            PlayerData.goldStars -= startsFoeUnlock;

            // Only the array of the current world is changed, and an index past its end unlocks
            // nothing, though the stars are already spent.
            if (GameController.curWorld == LevelsWorlds.simple &&
                unlockLevel < PlayerData.levelsData.Length)
            {
                PlayerData.levelsData[unlockLevel].access = LevelAccessType.open;
                EventManager.SetEvent(LevelsUI.eOnUpdateLevelIco, unlockLevel);
            }

            if (GameController.curWorld == LevelsWorlds.underwater &&
                unlockLevel < PlayerData.underwaterLevelsData.Length)
            {
                PlayerData.underwaterLevelsData[unlockLevel].access = LevelAccessType.open;
                EventManager.SetEvent(LevelsUI.eOnUpdateLevelIco, unlockLevel);
            }
        }
    }

    private void OnDestroy()
    {
        EventManager.Unsubscribe(LevelsUI.eOnClickLockedLevel, OnClickLockedLevel);
        EventManager.Unsubscribe(InAppBilling.eBillingDataUpdate, OnBilling);
    }

    public void OnButtonHome()
    {
        SceneManager.LoadScene("StartScene");
        SoundManager.PlaySound(SoundManager.buttonClick);
    }

    void Update()
    {
        // Escape loads the start scene without the click sound that OnButtonHome plays.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("StartScene");
        }
    }
}
