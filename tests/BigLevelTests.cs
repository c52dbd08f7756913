/*
 * Checks that the big level keeps its drawn lines, object positions and star count when the player
 * leaves for the start scene and comes back, that a win drops that state, and that saved state of
 * another type is refused.
 */
using UnityEngine;
using Xunit;

public class BigLevelTests : Game
{
    [Fact]
    public void StateIsKeptWhenLeftAndRestoredOnReturn()
    {
        Start();
        Run("scene BigLevelScene", "draw 0,0 1,1 2,1", "draw 3,0 4,1", "move Box 3 4");
        Assert.Equal("18", TextOf("Stars"));
        Run("scene StartScene");
        Restart();
        Run("scene BigLevelScene", "wait 0.1");
        Assert.Equal(new Vector3(3f, 4f), Find("Box").transform.position);
        Assert.Equal(2, Lines().Length);
        Assert.Equal("18", TextOf("Stars"));
        Run("draw 5,5 6,6");
        Assert.Equal("17", TextOf("Stars"));
    }

    [Fact]
    public void WinCountsUpToTheStarsLeftAndDropsTheState()
    {
        Start();
        Run("scene BigLevelScene", "draw 0,0 1,1", "move Box 3 4", "move Cargo 6 0");
        Assert.Equal("1", TextOf("StarsCount"));
        // Only one line was drawn, so the win counter climbs from 1 to 19, and the fresh level
        // below shows 20.
        Run("wait 2.2");
        Assert.Equal("19", TextOf("StarsCount"));
        Run("scene StartScene", "scene BigLevelScene", "wait 0.1");
        Assert.Equal(new Vector3(0f, 2f), Find("Box").transform.position);
        Assert.Equal(0, Lines().Length);
        Assert.Equal("20", TextOf("Stars"));
    }

    [Fact]
    public void SavedStateRejectsOtherTypes()
    {
        Start();
        Run("scene BigLevelScene");
        SaveGameManager sgm = Find("SceneManager").GetComponent<GameSceneManager>().sgm;
        var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        var stream = new System.IO.MemoryStream();
        // A List<string>, serialized with BinaryFormatter and Base64-encoded, must be refused with
        // SerializationException rather than read as level state.
        formatter.Serialize(stream, new System.Collections.Generic.List<string> { "x" });
        Assert.Throws<System.Runtime.Serialization.SerializationException>(
            () => sgm.FromString(System.Convert.ToBase64String(stream.ToArray())));
    }
}
