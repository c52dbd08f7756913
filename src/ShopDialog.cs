/*
 * Fills the shop's button labels once, with localized text plus prices from
 * InAppBilling.skuDetails, on Start and each time the shop is enabled. It also hides the first
 * product when isAds is false and allows restoring purchases only while isHaveBilling is false.
 * Purchases pass the button index straight to InAppBilling.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : Singleton<ShopDialog> 
{
    public Button[] shopButtons;

    private bool isTextUpdated = false; // Обновлялся ли текст

    public Button restore;

	// Use this for initialization
	void Start () 
	{
        UpdateView();
	}

    void OnEnable()
    {
        UpdateView();
    }

    public void OnRestorePurchases()
    {
        if (!PlayerData.isHaveBilling)
        {
            InAppBilling.Instance.RestorePurchases();
        }
    }

    /// <summary>
    /// Returns the first child Text whose text is not "Buy", which is taken as the product label,
    /// or null when there is none.
    /// </summary>
    private Text FindsTextField(GameObject go)
    {
        Text[] childs = go.GetComponentsInChildren<Text>();
        foreach(Text c in childs)
        {
            if (c.text != "Buy")
            {
                return c;
            }
        }
        return null;
    }

    public void UpdateView()
    {
        if (!PlayerData.isAds)
        {
            // Index 0 is the product that LevelsUIHandle.OnNoAds buys with OnClickBuy(0).
            shopButtons[0].gameObject.SetActive(false);
        }
        
        if (!isTextUpdated)
        {
            Text[] texts = new Text[shopButtons.Length];

            for (int i = 0; i < texts.Length; i++)
            {
                // The search starts from the button's parent, so the label can sit beside the
                // button.
                texts[i] = FindsTextField(shopButtons[i].transform.parent.gameObject);

                // skuDetails must line up with shopButtons by index. While it is null the labels
                // stay as they are, to be priced on a later pass.
                if (InAppBilling.skuDetails != null)
                {
                    texts[i].text = Localizator.instance.GetText(texts[i].text) + " (" + InAppBilling.skuDetails[i] + ")";
                }
            }

            // The flag is set only once prices have been applied, so a second pass cannot append
            // them twice, as in "Label (p) (p)".
            isTextUpdated = InAppBilling.skuDetails != null;
        }

        if (restore != null)
        {
            restore.interactable = !PlayerData.isHaveBilling;
        }
    }

    public void OnShopButton(int i)
    {
        InAppBilling.Instance.OnClickBuy(i);
    }
}
