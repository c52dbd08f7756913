using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A settings panel opened and closed through the Animator bool "open", mirrored into
/// GameController.isSettingsOpen.
/// </summary>
public class SettingsPanel : Singleton<SettingsPanel> 
{
    public Selectable music;
    public Selectable sound;

    public GameObject help;

    public Button playButton;
    public Button[] panelButtons; // Кнопки расположенные на панели. Их
                                  // необходимо блокировать, когда отображается
                                  // окно с настройками

    private Animator animator;

    /// <summary>
    /// Блокирование/разблокирование кнопок на панели (по идее надо было это поместить
    /// в другой класс, но я решил, что и так сойдет).
    /// </summary>
    private void LockPanelButtons(bool isLock)
    {
        // The array is typed as Button but iterated as Selectable, which works because Button
        // derives from Selectable.
        if (panelButtons != null)
        {
            foreach (Selectable button in panelButtons)
            {
                button.interactable = !isLock;
            }
        }
    }

    /// <summary>
    /// animator is assigned only in Start, so isOpen and the toggles must not be called before
    /// Start has run.
    /// </summary>
    public bool isOpen()
    {
        return animator.GetBool("open");
    }

    public void OnSettings()
    {
        bool state = !animator.GetBool("open");
        Singleton<GameController>.instance.isSettingsOpen = state;
        animator.SetBool("open", state);
        // Only OnSettings locks or unlocks the panel buttons; Open and Close change the state
        // without touching them.
        LockPanelButtons(state);
    }

    public void Close()
    {
        bool state = false;
        Singleton<GameController>.instance.isSettingsOpen = state;
        animator.SetBool("open", state);
    }

    public void EnablePlayButton()
    {
        this.playButton.interactable = true;
    }

    public void Open()
    {
        bool state = true;
        Singleton<GameController>.instance.isSettingsOpen = state;
        animator.SetBool("open", state);
    }

    private void UpdatePanel()
    {
        // interactable is used here to show the on/off state of each toggle, not to block clicks.
        music.interactable = PlayerData.isMusik;
        sound.interactable = PlayerData.isSound;

        // При первом запуске на экране не должно быть кнопки Help
        if (GameController.curLevel < 3 && GameController.curWorld == LevelsWorlds.simple)
        {
            help.SetActive(false);
        }
        else
        {
            help.SetActive(true);
        }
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

	// Use this for initialization
	void Start () 
    {
        // UpdatePanel does not use the animator, so it is safe to call before the animator is
        // fetched.
        UpdatePanel();
        
		animator = GetComponent<Animator>();
        // Так как в Play панель уже открыта, то эту информацию необхотимо 
        // скопировать в IsSettingsOpen, иначе проигрывание будет зависать в Update
        if (animator != null && Singleton<GameController>.instance != null)
        {
            // Copies the animator's initial open state so GameController starts in agreement with
            // what is on screen.
            Singleton<GameController>.instance.isSettingsOpen = animator.GetBool("open");
        }
	}
}
