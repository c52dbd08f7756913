/*
 * Slides the settings panel by tweening its pivot X between two values, and spins the settings
 * button each frame while the tween runs. The music and sound toggles flip the PlayerData flags,
 * which are stored in PlayerPrefs. The buttons' interactable state mirrors those flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG;

// Модифицированный панель настроек
public class SettingsPanelType2 : MonoBehaviour 
{
    public float openPosition;
    public float closePosition;

    // для анимации вращения
    public RectTransform buttonSettings;
    // Состояние кнопоки настроек
    private bool isOpen = false;

    private RectTransform rt;

    public float duration = 1.0f;

    public Selectable music;
    public Selectable sound;

    public Button playButton;

    // Вращается ли рамка в данный момент
    private bool isMove = false;

	// Use this for initialization
	void Start () 
    {
	    rt = GetComponent<RectTransform>();
        UpdatePanel();
	}

    private void Move(float pos)
    {
        isMove = true;
        // On completion the tween clears isMove, which stops the spin in Update.
        rt.DOPivotX(pos, duration).OnComplete(delegate
        {
            isMove = false;
        });
    }

    public void SwitchState()
    {
        // This tests the state before the flip below: true moves to openPosition and then sets
        // isOpen to false.
        if (isOpen)
        {
            Move(openPosition);
        }
        else
        {
            Move(closePosition);
        }
        isOpen = !isOpen;
    }
	// Update is called once per frame
	void Update () 
    {
        if (isMove)
        {
            // The rotation is 4 degrees per frame, so its speed depends on the frame rate. The
            // direction follows the new isOpen value.
            buttonSettings.Rotate(new Vector3(0.0f, 0.0f, isOpen == true? -4.0f : 4.0f));
        }
	}

    private void UpdatePanel()
    {
        // A button is interactable exactly when its flag is on.
        music.interactable = PlayerData.isMusik;
        sound.interactable = PlayerData.isSound;
    }

    public void OnMusic()
    {
        PlayerData.isMusik = !PlayerData.isMusik;
        SoundManager.instance.PlayMusik(PlayerData.isMusik);
        UpdatePanel();
    }

    public void OnSound()
    {
        PlayerData.isSound = !PlayerData.isSound;
        UpdatePanel();
    }

}
