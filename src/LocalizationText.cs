/*
 * Translates, on first appearance, the text on an attached TextMesh and/or UI Text. It uses the
 * text already in the component as the localization key, on whichever comes first, OnEnable or
 * Start.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    private TextMesh text;
    private bool isUpdated = false; // Переводили ли строку ранее

    void UpdateText()
    {
        text = this.GetComponent<TextMesh>();
        if (text != null)
        {
            text.text = Localizator.instance.GetText(text.text);
        }

        Text uiText = this.GetComponent<Text>();
        if (uiText != null)
        {
            uiText.text = Localizator.instance.GetText(uiText.text);
        }

        // This is set after the first pass so that a later OnEnable does not look up the
        // translated string as a key.
        isUpdated = true;
    }

    // Use this for initialization
    void Start()
    {
        if (!isUpdated)
        {
            UpdateText();
        }
    }

    /// <summary>
    /// Для корректной работы с диалогами
    /// </summary>
	void OnEnable()
    {
        if (!isUpdated)
        {
            UpdateText();
        }
    }
}
