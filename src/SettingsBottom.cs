/*
 * A settings popup that owns a nested themes popup, so closing it, or toggling it shut, also
 * closes the themes list. The themes list is rebuilt from GameInstance.themes on Start and each
 * time it is opened or toggled, with one button per theme tinted in that theme's primary color.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;
public class SettingsBottom : Popup {
    public Popup themesContainer;
    public GameObject themeButton;
    public new void Start() {
        LoadThemeButtons();
    }
    public override void Close() {
        base.Close();
        themesContainer.Close();
    }

    public override void Toggle() {
        base.Toggle();
        if (!isOpen) {
            themesContainer.Close();
        }
    }

    public void ToggleThemes() {
        LoadThemeButtons();
        themesContainer.Toggle();
    }
    public void OpenThemes() {
        LoadThemeButtons();
        themesContainer.Open();
    }

    public void LoadThemeButtons() {
        foreach (Transform item in themesContainer.transform) {
            Destroy(item.gameObject);
        }
        foreach (var theme in GameInstance.Instance.themes) {
            var go = Instantiate(themeButton);
            go.transform.SetParent(themesContainer.transform);
            go.GetComponent<Image>().color = theme.primaryColor;
            go.transform.localScale = Vector3.one;
            // Every button except the current theme's gets text alpha 0, so only the active theme
            // shows its label.
            if (theme != GameInstance.Instance.currentTheme) {
                go.GetComponentInChildren<TextUnicode>().color = new Color(0, 255, 0, 0);
            }
            // A click makes this theme current, applies it through Themer, keeps unused number
            // cells hidden, and rebuilds the list so the label moves to the new theme.
            go.GetComponent<Button>().onClick.AddListener(() => {
                GameInstance.Instance.currentTheme = theme;
                Themer.Apply();
                foreach (var button in FindObjectsOfType<NumberButton>()) {
                    if (!button.used) {
                        button.text.color = new Color(button.text.color.r, button.text.color.g, button.text.color.b, 0);
                    }
                }
                LoadThemeButtons();
            });
        }
    }
}
