/*
 * Drives the level grid from saved prefs and checks which levels show a lock or stars, switching
 * to the underwater grid, paging with the dots, going back, and buying a locked level for gold
 * stars, including the path to the shop when stars run short.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : Game
{
    /// <summary>
    /// activeSelf reads the Lock child's own flag, so the result does not depend on whether the
    /// grid itself is shown.
    /// </summary>
    private static bool Locked(int level) => Find("Level" + level).transform.Find("Lock").gameObject.activeSelf;

    private static string Stars(int level)
    {
        GameObject stars = Find("Level" + level).transform.Find("Stars").gameObject;
        return stars.activeSelf ? stars.GetComponent<UnityEngine.UI.Text>().text : null;
    }

    [Fact]
    public void GridShowsAccessAndStarsAndOpensALevel()
    {
        // Each pref is a tab-separated key and value: level 0 (access 2, 4 stars) is unlocked and
        // shows its stars, level 1 (access 1) is unlocked with no stars, and level 2, with no
        // entry, stays locked.
        Prefs("simple_0_stars\t4", "simple_0_access\t2", "simple_1_access\t1");
        Start();
        Run("click StartMenu OnButtonPlay");
        Assert.Equal("0", TextOf("Level0"));
        Assert.Equal("4", Stars(0));
        Assert.False(Locked(0));
        Assert.False(Locked(1));
        Assert.Null(Stars(1));
        Assert.True(Locked(2));
        Run("click Levels OnClickLevel 1");
        Assert.Equal(1, GameController.curLevel);
        Assert.True(Shown("Game"));
    }

    [Fact]
    public void UnderwaterGridShowsUnderwaterLevels()
    {
        // Without isUWLock 0, the same click opens a dialog instead, as the Russian localization
        // test shows.
        Prefs("underwater_1_access\t1", "isUWLock\t0");
        Start();
        Run("scene WorldsScene", "click Worlds OnUnderwater");
        Assert.Equal(LevelsWorlds.underwater, GameController.curWorld);
        Assert.False(Locked(1));
        Assert.True(Locked(2));
    }

    [Fact]
    public void DotsSlideThePagesAndHomeOrEscapeGoBack()
    {
        Start();
        // Each 0.6 s wait lets the page slide finish: page 2 ends at pivot.x 1 and page 1 at 0.5.
        Run("click StartMenu OnButtonPlay", "click Dot2 OnClick", "wait 0.6");
        Assert.Equal(1f, ((RectTransform)Find("Pages").transform).pivot.x);
        Run("click Dot1 OnClick", "wait 0.6");
        Assert.Equal(0.5f, ((RectTransform)Find("Pages").transform).pivot.x);
        Run("key Escape");
        Assert.True(Shown("StartMenu"));
        Run("click StartMenu OnButtonPlay", "click LevelsHandle OnButtonHome");
        Assert.True(Shown("StartMenu"));
    }

    [Fact]
    public void ClosedLevelOpensForFiveGoldStarsAndStaysOpen()
    {
        Prefs("goldStars\t6");
        Start();
        Run("click StartMenu OnButtonPlay", "click Levels OnClickLevel 3");
        Assert.False(Shown("Game"));
        Assert.Equal("Open level for 5 Gold Stars?", TextOf("DialogText"));
        Run("click Overlay OnDialogButtonBlue");
        Assert.False(Locked(3));
        Assert.False(Shown("Dialog"));
        // 6 gold stars minus the price of 5 leaves 1, and the unlock survives Restart.
        Assert.Equal(1, PlayerData.goldStars);
        Restart();
        Run("click StartMenu OnButtonPlay");
        Assert.False(Locked(3));
    }

    [Fact]
    public void TooFewGoldStarsLeadToTheShopAndNoCloses()
    {
        Prefs("goldStars\t2");
        Start();
        Run("click StartMenu OnButtonPlay", "click Levels OnClickLevel 3", "click Overlay OnDialogButtonBlue");
        Assert.Equal("You do not have enough Gold Stars: you have 2, but need 5.", TextOf("DialogText"));
        Assert.True(Locked(3));
        Run("click Overlay OnDialogButtonBlue");
        Assert.True(Shown("ShopPanel"));
        Run("click Overlay OnShopExit", "click Levels OnClickLevel 3", "click Overlay OnDialogButtonGray");
        Assert.False(Shown("Dialog"));
        Assert.False(Find("Overlay").GetComponent<PurchaseUI>().isEnabled);
    }
}
