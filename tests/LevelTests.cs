/*
 * Plays levels through the game scene and checks drawing and its star cost, the motor ramp and
 * engine sound of the drive buttons, a single win with saved stars and the next level opened in
 * either world, the settings panels, and when help shows.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    private void PlayLevel(int level)
    {
        Start();
        Run("click StartMenu OnButtonPlay");
        // The level is set after the menu click and before GameScene loads, so the scene starts on
        // that level.
        GameController.curLevel = level;
        Run("scene GameScene");
    }

    [Fact]
    public void DrawingWaitsForTheInfoDialogAndChargesEachLineButTheFirst()
    {
        PlayLevel(0);
        Run("draw 0,0 1,1");
        Assert.Empty(Lines());
        Run("click StartInfo OnClose");
        // Input is still locked just after the info closes; draws work only after the 0.3 s wait.
        Assert.True(Find("DrawLines").GetComponent<DrawLineManager>().lockInput);
        Run("wait 0.3", "draw 0,0 1,1 2,1");
        LineRenderer line = Assert.Single(Lines());
        Assert.Equal(new Vector3(2f, 1f), line.GetPosition(2));
        Assert.Equal(3, line.GetComponent<EdgeCollider2D>().points.Length);
        Assert.Equal("5", TextOf("Stars"));
        // A draw that starts and ends at 3,0 adds no line and costs nothing, so the one real line
        // takes the count from 5 to 4.
        Run("draw 3,0 3,0", "draw 3,0 4,1");
        Assert.Equal(2, Lines().Length);
        Assert.Equal("4", TextOf("Stars"));
        // Five more lines are drawn with four stars left, and the count stops at 0.
        for (int i = 0; i < 5; i++) Run("draw 5,0 6,1");
        Assert.Equal("0", TextOf("Stars"));
    }

    [Fact]
    public void DriveButtonsRampTheMotorsAndTheSound()
    {
        PlayLevel(0);
        Run("click Game OnRight true");
        // Right drives the motor negative and left positive; the value ramps with time, from -10
        // at once to -70 after 0.1 s, and falls back to 0 within 0.2 s of release.
        Assert.Equal(-10f, Motor());
        Assert.True(Playing("Engine"));
        Run("wait 0.1");
        Assert.Equal(-70f, Motor());
        Run("click Game OnRight false");
        Assert.False(Playing("Engine"));
        Run("wait 0.2");
        Assert.Equal(0f, Motor());
        Run("click Game OnLeft true", "wait 1");
        Assert.Equal(200f, Motor());
    }

    [Fact]
    public void CargoOnTargetEndsTheLevelOnceAndSavesIt()
    {
        Prefs("simple_2_stars\t5", "simple_2_access\t2");
        PlayLevel(1);
        // The cargo at 6.3, 0.2 counts as on target, so the level ends with Right still held and
        // the motor drops to 0.
        Run("click StartInfo OnClose", "wait 0.3", "draw 0,0 1,1", "draw 0,0 1,1", "click Game OnRight true", "move Cargo 6.3 0.2");
        Assert.Equal(0f, Motor());
        Run("click Game OnLeft true", "wait 0.1");
        Assert.Equal(0f, Motor());
        Assert.True(Playing("Win"));
        Assert.Equal("1", TextOf("LevelNumber"));
        Assert.Equal(4, PlayerData.levelsData[1].stars);
        Assert.Equal(LevelAccessType.done, PlayerData.levelsData[1].access);
        // Level 2 keeps its saved 5 stars and done access: winning level 1 does not overwrite a
        // next level that is already finished.
        Assert.Equal(5, PlayerData.levelsData[2].stars);
        Run("wait 1.3");
        // The stars appear one at a time: by 1.3 s the second is shown, and 3 s later the fourth,
        // while the fifth stays hidden because 4 were earned.
        Assert.Equal(1f, Alpha("Star2"));
        Assert.Equal(0f, Alpha("Star3"));
        Run("wait 3");
        Assert.Equal(1f, Alpha("Star4"));
        Assert.Equal(0f, Alpha("Star5"));
        // Taking the cargo off the target and putting it back does not end the level again.
        Run("move Cargo 0 0", "move Cargo 6 0", "wait 1");
        Assert.Equal(0f, Alpha("Star5"));
        Restart();
        Assert.Equal(LevelAccessType.done, PlayerData.levelsData[1].access);
        Assert.Equal(LevelAccessType.done, PlayerData.levelsData[2].access);
    }

    [Fact]
    public void WinOpensTheNextUnderwaterLevel()
    {
        Start();
        GameController.curWorld = LevelsWorlds.underwater;
        Run("scene GameScene", "move Cargo 6 0");
        Assert.Equal(LevelAccessType.done, PlayerData.underwaterLevelsData[0].access);
        Assert.Equal(LevelAccessType.open, PlayerData.underwaterLevelsData[1].access);
        // An underwater win opens only the next underwater level; level 1 of the simple world
        // stays closed.
        Assert.Equal(LevelAccessType.close, PlayerData.levelsData[1].access);
    }

    [Fact]
    public void SettingsPanelLocksTheDriveButtonsAndTogglesSound()
    {
        PlayLevel(0);
        Assert.False(Shown("Help"));
        Run("click Settings OnSettings");
        Assert.True(Find("Game").GetComponent<GameController>().isSettingsOpen);
        Assert.True(Find("Settings").GetComponent<Animator>().GetBool("open"));
        Assert.False(On("Left"));
        Run("click Settings OnSound", "click Settings OnMusic");
        Assert.False(On("Sound"));
        Assert.False(PlayerData.isMusik);
        Assert.False(Playing("Track1") || Playing("Track2"));
        Run("click Settings OnSettings");
        Assert.True(On("Left"));
        Assert.False(Find("Game").GetComponent<GameController>().isSettingsOpen);
        Run("click Game OnRight true");
        // The engine stays silent here because OnSound turned the sound off above.
        Assert.False(Playing("Engine"));
        Run("click Settings EnablePlayButton");
        Assert.True(On("PlayVideo"));
    }

    [Fact]
    public void HelpShowsPastTheFirstThreeSimpleLevels()
    {
        PlayLevel(3);
        Assert.True(Shown("Help"));
        GameController.curLevel = 0;
        GameController.curWorld = LevelsWorlds.underwater;
        Run("scene GameScene");
        Assert.True(Shown("Help"));
    }

    [Fact]
    public void SecondSettingsPanelSlidesAndSpinsItsButton()
    {
        Start();
        Run("scene BigLevelScene", "click Settings2 SwitchState");
        Transform button = Find("SettingsButton").transform;
        Assert.NotEqual(0f, button.eulerAngles.z);
        Run("wait 1.1");
        Assert.Equal(1f, ((RectTransform)Find("Settings2").transform).pivot.x);
        float angle = button.eulerAngles.z;
        Run("wait 0.2");
        Assert.Equal(angle, button.eulerAngles.z);
        Run("click Settings2 OnMusic");
        Assert.False(On("Music"));
    }
}
