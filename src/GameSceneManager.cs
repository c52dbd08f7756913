using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the state of a level scene: saved to PlayerPrefs when the scene is left and restored when
/// it is loaded again. A won level's state is dropped.
/// </summary>
public class GameSceneManager : Singleton<GameSceneManager>
{
    public static string eOnGameRestore = "OnGameRestore";

    public SaveGameManager sgm;

    private bool isWin = false;

    private string Key()
    {
        return "GameState_" + GameController.curWorld.ToString() + "_" + GameController.curLevel.ToString();
    }

    void Awake()
    {
        // Создается до любого Start, которые читают sgm
        sgm = new SaveGameManager();
        EventManager.Subscribe(GameController.eEndGame, OnEndGame);
    }

    /// <summary>
    /// Waits one frame, so that the restored state comes after every script's own Start.
    /// </summary>
    IEnumerator Start()
    {
        yield return null;
        if (PlayerPrefs.HasKey(Key()))
        {
            sgm.FromString(PlayerPrefs.GetString(Key()));
            sgm.RestoreObjects();
            EventManager.SetEvent(eOnGameRestore);
        }
    }

    private void OnEndGame(object arg)
    {
        isWin = true;
        PlayerPrefs.DeleteKey(Key());
    }

    void OnDestroy()
    {
        EventManager.Unsubscribe(GameController.eEndGame, OnEndGame);
        if (!isWin)
        {
            PlayerPrefs.SetString(Key(), sgm.ToString());
        }
    }
}
