/*
 * Exercises the in-app shop by driving the game through Run commands. It checks that prices from
 * InAppBilling.skuDetails reach the pack labels, that packs the AppStore stub answers as paid or
 * leaves unpaid are credited or not, and that owned packs are restored and the shop closes. Saved
 * values and store answers are set before Start so the game reads them on launch, and OpenShop is
 * the shared route in through the worlds scene's shop button.
 */
using Store;
using Xunit;

public class ShopTests : Game
{
    private void OpenShop()
    {
        Run("scene WorldsScene", "click Worlds OnShopButton");
    }

    [Fact]
    public void StorePricesReachTheLabels()
    {
        Start();
        // The skuDetails index follows the pack number: entry 0 ($1.99) ends up in Pack0 and entry
        // 4 ($3.99) in Pack4.
        Assert.Equal(new[] { "$1.99", "$0.99", "$1.99", "$2.99", "$3.99" }, InAppBilling.skuDetails);
        OpenShop();
        Assert.True(On("Shop"));
        Assert.Equal("$0.99", TextOf("ShopPrice"));
        Assert.Equal("No ads ($1.99)", TextOf("Pack0"));
        Assert.Equal("100 Gold Stars ($3.99)", TextOf("Pack4"));
    }

    [Fact]
    public void LabelsOpenedBeforeThePricesArePricedLater()
    {
        Start();
        string[] prices = InAppBilling.skuDetails;
        // With no prices loaded, the labels show the pack name alone, and reopening after the
        // prices return must append them.
        InAppBilling.skuDetails = null;
        OpenShop();
        Assert.Equal("10 Gold Stars", TextOf("Pack1"));
        Run("click Overlay OnShopOk");
        Assert.False(Shown("ShopPanel"));
        InAppBilling.skuDetails = prices;
        // The shop is reopened with the Worlds button directly because the worlds scene is still
        // loaded.
        Run("click Worlds OnShopButton");
        Assert.Equal("10 Gold Stars ($0.99)", TextOf("Pack1"));
    }

    [Fact]
    public void UnpaidPurchaseCreditsNothing()
    {
        // Prefs seeds saved values as tab-separated key and value pairs before Start reads them.
        Prefs("goldStars\t3");
        Start();
        OpenShop();
        // With no AnswerPaid call, neither the gold pack nor the no-ads pack is paid, so nothing
        // may change.
        Run("click ShopPanel OnShopButton 2", "click ShopPanel OnShopButton 0");
        Assert.Contains("Store: shop_pack_2 not paid", Printed);
        Assert.Equal(3, PlayerData.goldStars);
        Assert.True(PlayerData.isAds);
        Assert.True(Shown("Buy0"));
    }

    [Fact]
    public void PaidGoldStarPackIsCreditedAndKept()
    {
        Prefs("goldStars\t3");
        AppStore.AnswerPaid("shop_pack_2");
        Start();
        OpenShop();
        Run("click ShopPanel OnShopButton 2");
        // 3 saved stars plus the pack's credit gives 28, so pack 2 adds 25, and Restart proves the
        // total was saved.
        Assert.Equal(28, PlayerData.goldStars);
        Assert.Equal("28", TextOf("GoldStars"));
        Restart();
        Assert.Equal(28, PlayerData.goldStars);
    }

    [Fact]
    public void PaidNoAdsDisablesItsButtonsAndShowsTheIcon()
    {
        AppStore.AnswerPaid("shop_pack_0");
        Start();
        Run("click StartMenu OnButtonPlay", "click LevelsHandle OnNoAds");
        Assert.False(PlayerData.isAds);
        Assert.False(On("NoAds"));
        Run("click Overlay OpenShop");
        Assert.False(Shown("Buy0"));
        Run("scene WorldsScene");
        Assert.True(Shown("NoAdsIco"));
    }

    [Fact]
    public void RestoreAppliesWhatIsOwnedOnce()
    {
        AppStore.MarkOwned("shop_pack_0");
        Start();
        OpenShop();
        Assert.True(On("Restore"));
        Run("click ShopPanel OnRestorePurchases");
        Assert.False(PlayerData.isAds);
        Assert.True(PlayerData.isHaveBilling);
        Assert.False(On("Restore"));
        Assert.False(Shown("Buy0"));
    }

    [Fact]
    public void ExitClosesTheShopAndFadesTheOverlay()
    {
        Start();
        OpenShop();
        Run("wait 1");
        Assert.Equal(0.5f, Alpha("Overlay"));
        Run("click Overlay OnShopExit", "wait 1");
        Assert.False(Shown("ShopPanel"));
        Assert.Equal(0f, Alpha("Overlay"));
    }
}
