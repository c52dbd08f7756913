using UnityEngine;
using SmartLocalization;

/// <summary>
/// A persistent singleton: the first instance survives scene loads and any later duplicate destroys
/// its own object.
/// </summary>
public class Localizator : MonoBehaviour {
    public static Localizator instance;

    private LanguageManager languageManager;

    /// <summary>
    /// Если не пустая то будет использован желаемый язык, в другом случае
    /// выбранный в настройках.
    /// </summary>
    public string language = "en";

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
    }

    /// <summary>
    /// Определение активного варианта языка
    /// </summary>
    /// <returns></returns>
    private string GetCurrentLanguage()
    {
        // The field defaults to "en", so the system language is consulted only when it is set
        // empty in the inspector.
        if (language != string.Empty)
        {
            return language;
        }

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return "ru";
        }
        else
        {
            return "en";
        }
    }

	// Use this for initialization
	void Start () {
        // Get the LanguageManager Instance. Asserts over instances.
        languageManager = LanguageManager.Instance;

        // Set a new language. This is what you call when you use a language buttons or dropdown.
		languageManager.ChangeLanguage(GetCurrentLanguage());
	}

    /// <summary>
    /// Called before Start, for example from the OnEnable of a text in the same scene, it sets the
    /// language itself first.
    /// </summary>
    public string GetText(string key)
    {
        if (languageManager == null)
        {
            Start();
        }
        return languageManager.GetTextValue(key);
    }
}
