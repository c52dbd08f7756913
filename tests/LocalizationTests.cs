/*
 * Checks the English texts, Russian texts chosen from the LANG environment variable, translation
 * of a Text added next to the localizator without any Run, and dialogs that keep their translated
 * text when opened again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : Game
{
    [Fact]
    public void EnglishTexts()
    {
        Start();
        Assert.Equal("Draw lines, drive the truck, deliver the cargo!", TextOf("Title"));
        Assert.Equal("Rate us", TextOf("Review"));
        Assert.Equal("No", Localizator.instance.GetText("No"));
    }

    [Fact]
    public void RussianTextsFollowTheSystemLanguage()
    {
        // The variable is set before Start so the language is in place when the game starts; it
        // stays set for the rest of the process.
        Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
        Start();
        Assert.Equal("Рисуй линии, веди грузовик, доставь груз!", TextOf("Title"));
        Assert.Equal("Играть", TextOf("Play"));
        Run("scene WorldsScene", "click Worlds OnUnderwater");
        Assert.Equal("Нет", TextOf("Gray"));
        Run("click Overlay OnDialogButtonGray", "click Worlds OnShopButton");
        Assert.Equal("Восстановить покупки", TextOf("Restore"));
        Assert.Equal("Без рекламы ($1.99)", TextOf("Pack0"));
    }

    [Fact]
    public void TextBesideTheLocalizatorIsTranslatedBeforeItStarts()
    {
        Engine.Reset();
        new GameObject("Managers").AddComponent<Localizator>();
        GameObject label = new GameObject("Label");
        // The misspelled source text is the lookup key, and it is replaced as soon as
        // LocalizationText is added.
        label.AddComponent<Text>().text = "Your do not have enought Gold Stars.";
        label.AddComponent<LocalizationText>();
        Assert.Equal("You do not have enough Gold Stars.", label.GetComponent<Text>().text);
    }

    [Fact]
    public void TextsInDialogsOpenedLaterAreTranslatedOnce()
    {
        Start();
        Run("click Social OnRateButton true");
        Assert.Equal("Do you like the game? Rate it!", TextOf("RateDialog"));
        // Closing and reopening the dialog must not translate the already translated text a second
        // time.
        Run("click Social OnRateButton false", "click Social OnRateButton true");
        Assert.Equal("Do you like the game? Rate it!", TextOf("RateDialog"));
    }
}
