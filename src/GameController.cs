using UnityEngine;

/// <summary>
/// Runs a level: ends it once when the cargo reaches the target, saves the result and shows the win
/// dialog; passes the drive buttons on to the truck.
/// </summary>
public class GameController : Singleton<GameController>
{
    public static string eEndGame = "EndGame";

    // Звезды, оставшиеся у игрока на текущем уровне
    public static int countStars;
    public static int curLevel;
    public static LevelsWorlds curWorld = LevelsWorlds.simple;
    // Видео прохождения не записывается
    public static bool haveRecordedVideo = false;

    public bool isSettingsOpen = false;
    public GameObject cargo;
    public GameObject winDialog;

    private bool isEndGame = false;

    void Start()
    {
        EventManager.Subscribe(TargetPosition.eOnTarget, OnTarget);
    }

    void OnDestroy()
    {
        EventManager.Unsubscribe(TargetPosition.eOnTarget, OnTarget);
    }

    private void OnTarget(object arg)
    {
        if (isEndGame)
        {
            return;
        }
        isEndGame = true;
        EventManager.SetEvent(eEndGame);

        LevelData[] levels = curWorld == LevelsWorlds.simple ? PlayerData.levelsData : PlayerData.underwaterLevelsData;
        if (countStars > levels[curLevel].stars)
        {
            levels[curLevel].stars = countStars;
        }
        levels[curLevel].access = LevelAccessType.done;
        if (curLevel + 1 < levels.Length && levels[curLevel + 1].access == LevelAccessType.close)
        {
            levels[curLevel + 1].access = LevelAccessType.open;
        }

        // Снимок экрана с пройденным уровнем, чтобы им можно было поделиться
        if (Singleton<Screenshoot>.instance != null)
        {
            Singleton<Screenshoot>.instance.grab = true;
        }
        SoundManager.PlaySound(SoundManager.win);
        winDialog.SetActive(true);
        WinDialog dialog = winDialog.GetComponent<WinDialog>();
        if (dialog != null)
        {
            dialog.ShowStars(countStars);
        }
    }

    public void OnLeft(bool isPress)
    {
        Move(isPress, DurectionTruck.left);
    }

    public void OnRight(bool isPress)
    {
        Move(isPress, DurectionTruck.right);
    }

    private void Move(bool isPress, DurectionTruck dir)
    {
        Singleton<Truck>.instance.TruckMove(isPress, dir);
        SoundManager.instance.PlayTruckMove(isPress);
    }
}
