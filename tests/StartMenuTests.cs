/*
 * Covers the start menu after launch: the level access a new player gets, progress and settings
 * read from seeded Prefs, background music rotation, music and sound toggles, the rate, share,
 * link and credits buttons, and the demo truck's timed drive. Tests that change a setting call
 * Restart to prove the value was stored and not only held in memory.
 */
using UnityEngine;
using Xunit;

public class StartMenuTests : Game
{
    [Fact]
    public void FreshStartOpensFirstLevelsPlaysMusicAndAsksForReview()
    {
        Start();
        // A new player gets the first ground level and the first underwater level open, with the
        // next ground level closed.
        Assert.Equal(LevelAccessType.open, PlayerData.levelsData[0].access);
        Assert.Equal(LevelAccessType.close, PlayerData.levelsData[1].access);
        Assert.Equal(LevelAccessType.open, PlayerData.underwaterLevelsData[0].access);
        Assert.True(Playing("Track1") || Playing("Track2"));
        Assert.True(Shown("Review"));
        Assert.Equal("Play", TextOf("Play"));
    }

    [Fact]
    public void StartReadsPreparedProgressAndSettings()
    {
        // Stored access numbers map to states here: 2 reads as done and 1 as open, isRated 1 hides
        // the review prompt, and isMusik 0 keeps the music off.
        Prefs("simple_4_stars\t3", "simple_4_access\t2", "underwater_2_access\t1", "isRated\t1", "isMusik\t0", "goldStars\t7");
        Start();
        Assert.Equal(3, PlayerData.levelsData[4].stars);
        Assert.Equal(LevelAccessType.done, PlayerData.levelsData[4].access);
        Assert.Equal(LevelAccessType.open, PlayerData.underwaterLevelsData[2].access);
        Assert.Equal(7, PlayerData.goldStars);
        Assert.False(Shown("Review"));
        Assert.False(Playing("Track1") || Playing("Track2"));
        Assert.False(On("Music"));
    }

    [Fact]
    public void NextTrackStartsWhenOneEnds()
    {
        Start();
        // After 121 seconds one of the two tracks must still be playing, so a track has to be
        // started again once the first one ends.
        Run("wait 121");
        Assert.True(Playing("Track1") || Playing("Track2"));
    }

    [Fact]
    public void MusicAndSoundTogglesAreKeptAcrossRestarts()
    {
        Start();
        Run("click StartMenu OnMusikButton", "click StartMenu OnSoundButton");
        Assert.False(On("Music"));
        Assert.False(On("Sound"));
        Assert.False(Playing("Track1") || Playing("Track2"));
        Restart();
        Assert.False(On("Music"));
        Assert.False(On("Sound"));
        Run("click StartMenu OnButtonPlay");
        // With sound off, even the Play button's click sound stays silent.
        Assert.False(Playing("Click"));
        Assert.False(Playing("Track1") || Playing("Track2"));
    }

    [Fact]
    public void RateOpensTheStoreAndHidesReviewForGood()
    {
        Start();
        Run("click Social OnRateButton true");
        Assert.True(Shown("RateDialog"));
        Run("click Social OnRevew");
        // Printed collects the logged lines, and confirming the rate dialog must open
        // SocialShare.shareURL.
        Assert.Contains("OpenURL " + SocialShare.shareURL, Printed);
        Assert.False(Shown("RateDialog"));
        Assert.False(Shown("Review"));
        Restart();
        Assert.False(Shown("Review"));
    }

    [Fact]
    public void TwitterLinksCreditsAndNoAds()
    {
        Start();
        Run("click Social OnTwitter", "click Social OnLink https://example.org/help");
        Assert.Contains("OpenURL http://twitter.com/share?text=", Printed);
        Assert.Contains("OpenURL https://example.org/help", Printed);
        Run("click StartMenu OnCreditsDialog true");
        Assert.Equal("Game design, code and art: the game's team", TextOf("CreditsDialog"));
        Run("click StartMenu OnCreditsDialog false");
        Assert.False(Shown("CreditsDialog"));
        Run("click StartMenu OnNoAds");
        Assert.False(PlayerData.isAds);
    }

    [Fact]
    public void DemoTruckDrivesLeftThenStops()
    {
        Start();
        // At 2.1 seconds the truck's wheel motor is running, and one second later it has been
        // stopped.
        Run("wait 2.1");
        WheelJoint2D wheel = Find("DemoTruck").GetComponentInChildren<WheelJoint2D>();
        Assert.True(wheel.motor.motorSpeed > 0f);
        Run("wait 1");
        Assert.Equal(0f, wheel.motor.motorSpeed);
    }
}
