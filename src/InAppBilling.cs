/*
 * Keeps the shop's prices and credits purchases. Awake makes the object the static Instance and
 * keeps it across scene loads. Start sends the five pack ids to AppStore, whose callback stores
 * the prices in skuDetails and raises eBillingDataUpdate. A paid purchase or a restore credits
 * each product through Credit. UpdateViews then raises the same event and refreshes the scene's
 * shop and gold star views when they exist.
 */
using Store;
using UnityEngine;

/// <summary>
/// Talks to the app store: the price texts of the shop's products, buying a pack and restoring
/// purchases.
/// </summary>
public class InAppBilling : MonoBehaviour
{
    public static InAppBilling Instance;

    public static string eBillingDataUpdate = "BillingDataUpdate";

    // Цена каждого товара магазина; индекс i - товар shop_pack_i
    public static string[] skuDetails;

    private static string[] productIds =
    {
        mStoreInventory.SHOP_PACK_0_ID,
        mStoreInventory.SHOP_PACK_1_ID,
        mStoreInventory.SHOP_PACK_2_ID,
        mStoreInventory.SHOP_PACK_3_ID,
        mStoreInventory.SHOP_PACK_4_ID,
    };

    private mStoreInventory inventory = new mStoreInventory();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        AppStore.Connect(productIds, OnPrices);
    }

    private void OnPrices(string[] prices)
    {
        skuDetails = prices;
        EventManager.SetEvent(eBillingDataUpdate);
    }

    public void OnClickBuy(int i)
    {
        // i picks the pack in productIds order, 0 to 4; a larger i throws
        // IndexOutOfRangeException.
        string productId = productIds[i];
        AppStore.Purchase(productId, isPaid =>
        {
            // When isPaid is false, nothing changes.
            if (isPaid)
            {
                Credit(productId);
                UpdateViews();
            }
        });
    }

    public void RestorePurchases()
    {
        AppStore.RestorePurchases(owned =>
        {
            foreach (string productId in owned)
            {
                Credit(productId);
            }
            // Set even when no product is owned, after every owned one has been credited.
            PlayerData.isHaveBilling = true;
            UpdateViews();
        });
    }

    /// <summary>
    /// Pack 0 removes the ads; the others add their Gold Stars.
    /// </summary>
    private void Credit(string productId)
    {
        if (productId == mStoreInventory.SHOP_PACK_0_ID)
        {
            PlayerData.isAds = false;
        }
        else
        {
            // A Gold Star pack adds its count from inventory.items; for example, buying pack 2
            // adds items[SHOP_PACK_2_ID] to goldStars.
            PlayerData.goldStars += inventory.items[productId];
        }
    }

    private void UpdateViews()
    {
        EventManager.SetEvent(eBillingDataUpdate);
        if (Singleton<ShopDialog>.instance != null)
        {
            Singleton<ShopDialog>.instance.UpdateView();
        }
        if (Singleton<GoldenStarsShow>.instance != null)
        {
            Singleton<GoldenStarsShow>.instance.UpdateView();
        }
    }
}
