using System;
using System.IO;
using System.Linq;
using Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh install of the game for each test, played through the host as from the start command:
/// its own data folder, and a copy of Assets/Resources as the working directory's.
/// </summary>
public abstract class Game : IDisposable
{
    private static readonly string repository = FindRepository();
    private readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    private readonly StringWriter output = new StringWriter();
    private readonly string workingDirectory = Directory.GetCurrentDirectory();

    protected Game()
    {
        CopyFolder(Path.Combine(repository, "Assets"), Path.Combine(folder, "Assets"));
        Directory.SetCurrentDirectory(folder);
        Application.persistentDataPath = Path.Combine(folder, "data");
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetOut(output);
        Console.SetError(output);
        AppStore.Clear();
        PlayerData.levelsData = null;
        InAppBilling.skuDetails = null;
        GameController.curWorld = LevelsWorlds.simple;
        GameController.curLevel = 0;
    }

    /// <summary>Like Unity's console, the game logs an exception in a script and goes on: none may be logged.</summary>
    public void Dispose()
    {
        Directory.SetCurrentDirectory(workingDirectory);
        Directory.Delete(folder, true);
        Assert.DoesNotContain("Exception", Printed);
    }

    /// <summary>What the game printed so far.</summary>
    protected string Printed => output.ToString();

    /// <summary>A data folder prepared by hand: PlayerPrefs' plain file.</summary>
    protected void Prefs(params string[] lines)
    {
        File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), lines);
    }

    protected void Start() => Host.Boot();

    /// <summary>Quits (PlayerPrefs are written) and starts the game again.</summary>
    protected void Restart()
    {
        Host.Quit();
        PlayerData.levelsData = null;
        Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal("", Host.Run(command));
        }
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string TextOf(string name) => Find(name).GetComponentInChildren<Text>().text;

    protected static bool On(string name) => Find(name).GetComponent<Selectable>().interactable;

    protected static float Alpha(string name) => Find(name).GetComponent<Image>().color.a;

    protected static LineRenderer[] Lines() =>
        Engine.Objects.Select(g => g.GetComponent<LineRenderer>()).Where(l => l != null).ToArray();

    protected static float Motor() => Find("Truck").GetComponentInChildren<WheelJoint2D>().motor.motorSpeed;

    protected static bool Playing(string clip) =>
        Find("Managers").GetComponentsInChildren<AudioSource>().Any(a => a.playingClips.Contains(clip));

    private static string FindRepository()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Resources"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    private static void CopyFolder(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }
}
