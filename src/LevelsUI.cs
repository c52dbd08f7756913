/*
 * Draws the level grid for the world in GameController.curWorld and starts levels. Levels picks
 * PlayerData's simple or underwater array. Start draws every button once and subscribes to
 * eOnUpdateLevelIco, whose argument is the index of the one button to redraw. OnDestroy
 * unsubscribes so the event no longer reaches a grid that is gone. A click on a closed level only
 * raises eOnClickLockedLevel with its index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The level grid of GameController.curWorld: each button shows its level's number, a lock while it
/// is closed and the stars once it is done.
/// </summary>
public class LevelsUI : MonoBehaviour
{
    public static string eOnClickLockedLevel = "OnClickLockedLevel";
    public static string eOnUpdateLevelIco = "OnUpdateLevelIco";

    // Кнопки уровней по порядку; индекс кнопки - индекс уровня
    public GameObject[] levelButtons;

    private LevelData[] Levels()
    {
        return GameController.curWorld == LevelsWorlds.simple ? PlayerData.levelsData : PlayerData.underwaterLevelsData;
    }

    void Start()
    {
        for (int i = 0; i < levelButtons.Length; i++)
        {
            UpdateLevelIco(i);
        }
        EventManager.Subscribe(eOnUpdateLevelIco, OnUpdateLevelIco);
    }

    void OnDestroy()
    {
        EventManager.Unsubscribe(eOnUpdateLevelIco, OnUpdateLevelIco);
    }

    private void OnUpdateLevelIco(object arg)
    {
        UpdateLevelIco((int)arg);
    }

    private void UpdateLevelIco(int i)
    {
        LevelData level = Levels()[i];
        Transform button = levelButtons[i].transform;
        button.Find("Number").GetComponent<Text>().text = level.number.ToString();
        // The lock shows only for close and the stars only for done; any other access shows
        // neither. The number shown is level.number, not the button index.
        button.Find("Lock").gameObject.SetActive(level.access == LevelAccessType.close);
        Text stars = button.Find("Stars").GetComponent<Text>();
        stars.gameObject.SetActive(level.access == LevelAccessType.done);
        stars.text = level.stars.ToString();
    }

    public void OnClickLevel(int i)
    {
        SoundManager.PlaySound(SoundManager.buttonClick);
        if (Levels()[i].access == LevelAccessType.close)
        {
            EventManager.SetEvent(eOnClickLockedLevel, i);
        }
        else
        {
            GameController.curLevel = i;
            // curLevel is set first; the scene changes at the end of the frame.
            SceneManager.LoadScene("GameScene");
        }
    }
}
