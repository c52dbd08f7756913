/*
 * Tests unlocking the underwater world from the worlds scene. GroundStars seeds five stars for
 * each of the first levels, so 40 levels give 200 stars and 44 give the 220 this world asks for. A
 * shortfall is paid in gold stars from the lock dialog, or leads on to the shop when there are too
 * few gold stars. The last test covers Escape handling and choosing a world.
 */
using System.Linq;
using Xunit;

public class WorldsTests : Game
{
    /// <summary>Ground levels done with five stars each.</summary>
    private void GroundStars(int levels, params string[] more) =>
        Prefs(Enumerable.Range(0, levels).Select(i => "simple_" + i + "_stars\t5").Concat(more).ToArray());

    [Fact]
    public void GoldStarsPayOnlyTheShortfallForTheUnderwaterWorld()
    {
        // 200 ground stars against 220 needed leaves a shortfall of 20, and paying it from 30 gold
        // stars leaves 10.
        GroundStars(40, "goldStars\t30");
        Start();
        Run("scene WorldsScene");
        Assert.Equal("200", TextOf("GroundStars"));
        Assert.True(Shown("UnderwaterLock"));
        Assert.False(Shown("UnderwaterStars"));
        Assert.Equal("You should have at least 220 stars to open this world. You need 20 more!", TextOf("StarsMsg"));
        Run("click Worlds OnUnderwater");
        Assert.Equal("You should have at least 220 stars to open this world. You need 20 more!", TextOf("DialogText"));
        Run("click Overlay OnDialogButtonBlue");
        Assert.Equal(10, PlayerData.goldStars);
        Assert.Equal("10", TextOf("GoldStars"));
        Assert.False(Shown("UnderwaterLock"));
        Assert.True(Shown("UnderwaterStars"));
        Run("click Worlds OnUnderwater");
        Assert.True(Shown("Levels"));
        Assert.Equal(LevelsWorlds.underwater, GameController.curWorld);
    }

    [Fact]
    public void EnoughGroundStarsUnlockForFree()
    {
        // 44 levels times 5 stars is exactly 220, so the world opens with no gold stars spent.
        GroundStars(44, "goldStars\t30");
        Start();
        Run("scene WorldsScene");
        Assert.False(PlayerData.isUWLock);
        Assert.False(Shown("UnderwaterKey"));
        Assert.Equal(30, PlayerData.goldStars);
    }

    [Fact]
    public void ShortfallPastGoldStarsOffersTheShop()
    {
        // 5 gold stars cannot cover the 20 short, so the blue button first shows that message and
        // the second press opens the shop.
        GroundStars(40, "goldStars\t5");
        Start();
        Run("scene WorldsScene", "click Worlds OnUnderwater", "click Overlay OnDialogButtonBlue");
        Assert.Equal("You do not have enough Gold Stars: you have 5, but need 20.", TextOf("DialogText"));
        Assert.True(PlayerData.isUWLock);
        Run("click Overlay OnDialogButtonBlue");
        Assert.True(Shown("ShopPanel"));
    }

    [Fact]
    public void NoGoldStarsMessageKeepsTheShortfallOnEveryShow()
    {
        GroundStars(40, "goldStars\t3");
        Start();
        Run("scene WorldsScene");
        string expected = "You do not have enough Gold Stars. \r\nYou have 3, but need 20.";
        Assert.Equal(expected, TextOf("NoGoldMsg"));
        Find("NoGoldMsg").SetActive(false);
        // Transform.Find reaches the now inactive message through its parent, and showing it again
        // must rebuild the same shortfall text.
        Find("Canvas").transform.Find("NoGoldMsg").gameObject.SetActive(true);
        Assert.Equal(expected, TextOf("NoGoldMsg"));
    }

    [Fact]
    public void EscapeClosesTheDialogFirstThenGoesBack()
    {
        Start();
        // The first Escape only closes the lock dialog and leaves the worlds screen up, and the
        // second goes back to the start menu.
        Run("scene WorldsScene", "click Worlds OnUnderwater", "key Escape");
        Assert.True(Shown("Worlds"));
        Assert.False(Find("Overlay").GetComponent<PurchaseUI>().isEnabled);
        Run("key Escape");
        Assert.True(Shown("StartMenu"));
        Run("scene WorldsScene", "click Worlds OnSimple");
        Assert.Equal(LevelsWorlds.simple, GameController.curWorld);
        Assert.True(Shown("Levels"));
    }
}
