/*
 * Settings page for sound, music and language. Start shows the current language's display name and
 * wires each toggle to save its state in PlayerPrefs and pass it to GameInstance. Open reloads
 * both toggles, defaulting to on. PreviousLanguage and NextLanguage cycle through
 * LeanLocalization.CurrentLanguages.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class SettingsPage : Page {

    public TextMeshProUGUI languageDisplayer;
    public Toggle soundToggle;
    public Toggle musicToggle;
    public LocaleLanguageName[] localeLanguageNames;
    public GameObject themeButton;
    public GameObject themesContainer;

    void Start() {
        languageDisplayer.text = GetLocaleLanguageName(LeanLocalization.CurrentLanguage);
        soundToggle.onValueChanged.AddListener(delegate (bool b) {
            PlayerPrefs.SetInt("sound", b ? 1 : 0);
            GameInstance.Instance.SFXSet(soundToggle.isOn);
        });
        musicToggle.onValueChanged.AddListener(delegate (bool b) {
            PlayerPrefs.SetInt("music", b ? 1 : 0);
            GameInstance.Instance.MusicSet(musicToggle.isOn);
        });
    }

    public override void Open() {
        base.Open();
        // Changing isOn here fires the listeners added in Start, which write the same preference
        // back and reapply it to GameInstance.
        soundToggle.isOn = PlayerPrefs.GetInt("sound", 1) == 1;
        musicToggle.isOn = PlayerPrefs.GetInt("music", 1) == 1;
    }
    /// <summary>
    /// Returns the localeName of the first entry whose name matches. If none matches, the input
    /// comes back unchanged.
    /// </summary>
    public string GetLocaleLanguageName(string languageName) {
        foreach (var localeLanguageName in localeLanguageNames) {
            if (languageName == localeLanguageName.name)
                return localeLanguageName.localeName;
        }

        return languageName;
    }

    public void PreviousLanguage() {
        var index = 0;
        // If the current language is not in the list, index stays 0.
        for (int i = 0; i < LeanLocalization.CurrentLanguages.Count; i++) {
            if (LeanLocalization.CurrentLanguages[i] == LeanLocalization.CurrentLanguage)
                index = i;
        }
        index--;
        // Stepping back from 0 wraps around: with 3 languages, -1 becomes 3 + (-1) = 2.
        if (index < 0) {
            index = LeanLocalization.CurrentLanguages.Count + index;
        }
        LeanLocalization.CurrentLanguage = LeanLocalization.CurrentLanguages[index % LeanLocalization.CurrentLanguages.Count];
        languageDisplayer.text = GetLocaleLanguageName(LeanLocalization.CurrentLanguage);
    }

    public void NextLanguage() {
        var index = 0;
        for (int i = 0; i < LeanLocalization.CurrentLanguages.Count; i++) {
            if (LeanLocalization.CurrentLanguages[i] == LeanLocalization.CurrentLanguage)
                index = i;
        }
        index++;
        if (index < 0) {
            index = LeanLocalization.CurrentLanguages.Count + index;
        }
        // The modulo wraps forward past the end: with 3 languages, index 3 becomes 0.
        LeanLocalization.CurrentLanguage = LeanLocalization.CurrentLanguages[index % LeanLocalization.CurrentLanguages.Count];
        languageDisplayer.text = GetLocaleLanguageName(LeanLocalization.CurrentLanguage);
    }
}
