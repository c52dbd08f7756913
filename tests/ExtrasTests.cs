/*
 * Plays the first level and checks the side features: hint lines saved to and read from XML, the
 * win screenshot shown, saved as JPEG and shared through an Android intent, the rewarded ad, the
 * screen size label and prefab cloning.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExtrasTests : Game
{
    private void PlayFirstLevel()
    {
        Start();
        // The 0.3 s wait matters: right after StartInfo closes, draw input is still locked, as
        // LevelTests shows.
        Run("click StartMenu OnButtonPlay", "click Levels OnClickLevel 0", "click StartInfo OnClose", "wait 0.3");
    }

    [Fact]
    public void HintLinesAreSavedAndReadBack()
    {
        PlayFirstLevel();
        Run("draw 0,0 1,1 2,1", "draw 3,0 4,1", "click Recorder SaveLines 7");
        // The file is written under the working directory's Assets/Resources/Help and is left
        // there after the test.
        Assert.True(File.Exists("Assets/Resources/Help/help7.xml"));
        Run("click Recorder ReadLines 7");
        LinesContainer container = Find("Recorder").GetComponent<RecorderDrawLines>().container;
        Assert.Equal(2, container.lines.Count);
        Assert.Equal(new[] { new Vector3(0f, 0f), new Vector3(1f, 1f), new Vector3(2f, 1f) }, container.lines[0].line);
        Run("click Recorder ReadLines 0");
        Assert.NotEmpty(container.lines);
    }

    [Fact]
    public void ScreenshotOfTheWinIsShownSavedAndShared()
    {
        PlayFirstLevel();
        Run("move Cargo 6 0");
        Screenshoot shot = Find("Camera").GetComponent<Screenshoot>();
        Assert.False(shot.grab);
        Assert.Equal(Screen.width, shot.tex.width);
        Assert.Same(shot.tex, Find("Screenshot").GetComponent<UnityEngine.UI.Image>().sprite.texture);
        Run("click Camera ShowScreenshoot", "wait 0.6");
        Assert.Equal(1f, Alpha("Screenshot"));
        Assert.Equal(1f, Alpha("DoneIco"));
        Run("click Camera SaveScreenhot");
        byte[] jpeg = File.ReadAllBytes(ShareImage.imagePath);
        // Only the two-byte JPEG start marker is checked, not the image itself.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
        Run("click Share Share");
        Assert.Contains("startActivity android.content.Intent {setAction(android.content.Intent.ACTION_SEND), putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + ShareImage.imagePath + ")), setType(image/jpeg)}", Printed);
    }

    [Fact]
    public void RewardedAdScreenSizeAndPrefabClone()
    {
        PlayFirstLevel();
        Assert.True(Find("Ads").GetComponent<UnityAds>().IsReady());
        Run("click Ads ShowRewardedAd");
        Assert.Contains("Ad 'rewardedVideo'", Printed);
        Run("scene StartScene");
        // The label is read after the width is set back to 1280, so it must have picked up 800
        // during the wait; the width is restored because Screen.width is static and shared with
        // later tests.
        Screen.width = 800;
        Run("wait 0.1");
        Screen.width = 1280;
        Assert.Equal("W: 800 H: 720", TextOf("ScreenSize"));
        new StaticShape { prefabPath = "Box", position = new Vector3(1f, 2f), scale = Vector3.one }.Clone();
        Assert.Equal(new Vector3(1f, 2f), Find("Box(Clone)").transform.position);
        new StaticShape { prefabPath = "Missing" }.Clone();
        Assert.Null(Find("Missing(Clone)"));
    }
}
