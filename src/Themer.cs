/*
 * Applies a theme to the whole scene. The name overload finds a theme in GameInstance.themes and
 * falls back to the current theme. The ColorSettings overload makes the theme current and saves
 * its name under "theme". It then recolors every ThemedUIElement, TextUnicode and TextMeshPro text
 * without IgnoreTheme, keeps unused number cells hidden, and sets the camera background.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Themer : MonoBehaviour {
    public static void Apply() {
        Apply(GameInstance.Instance.currentTheme);
    }
    public static void Apply(string themeName) {
        foreach (ColorSettings theme in GameInstance.Instance.themes) {
            if (theme.name == themeName) {
                Apply(theme);
                return;
            }
        }
        // With no theme of that name, the current theme is reapplied and saved again.
        Apply();
    }

    public static void Apply(ColorSettings theme) {
        GameInstance.Instance.currentTheme = theme;
        PlayerPrefs.SetString("theme", theme.name);
        // FindObjectsOfType skips inactive objects, so UI that is inactive during this call keeps
        // its old colors.
        foreach (var item in FindObjectsOfType<ThemedUIElement>()) {
            if (item.GetComponent<Button>() && item.GetComponent<DisablableButton>()) {
                ColorBlock cb = item.GetComponent<Button>().colors;
                cb.disabledColor = theme.disabledColor;
                item.GetComponent<Button>().colors = cb;
            }
            switch (item.colorType) {
                case ThemedUIElement.ColorType.Primary:
                    item.target.color = theme.primaryColor;
                    break;
                case ThemedUIElement.ColorType.Secondary:
                    item.target.color = theme.secondaryColor;
                    break;
                case ThemedUIElement.ColorType.Background:
                    item.target.color = theme.backgroundColor;
                    break;
                case ThemedUIElement.ColorType.Disabled:
                    item.target.color = theme.disabledColor;
                    break;
                case ThemedUIElement.ColorType.Custom:
                    foreach (var color in theme.colors) {
                        if (color.name == item.customColorID) {
                            item.target.color = color.color;
                        }
                    }
                    break;
                default:
                    break;
            }
            // The alpha override follows the color choice so it holds for every colorType.
            if (item.ignoreAlpha) {
                item.target.color = new Color(item.target.color.r, item.target.color.g, item.target.color.b, item.ignoredAlpha);
            }
        }
        foreach (var item in FindObjectsOfType<TextUnicode>()) {
            if (!item.gameObject.GetComponent<IgnoreTheme>()) {
                item.color = theme.fontColor;
            }
        }
        // This pass runs after the ThemedUIElement pass, so a TextMeshPro text that is also a
        // themed element ends up with the font color and loses any alpha override.
        foreach (var item in FindObjectsOfType<TextMeshProUGUI>()) {
            if (!item.gameObject.GetComponent<IgnoreTheme>()) {
                item.fontMaterial.color = theme.fontColor;
                item.color = theme.fontColor;
                if (theme.font)
                    item.font = theme.font;
            }
        }
        // These passes come after the text passes, so the zero alpha of unused cells is the last
        // write and their numbers stay hidden.
        foreach (var item in FindObjectsOfType<NumberButton>()) {
            if (!item.used) {
                item.text.color = new Color(item.text.color.r, item.text.color.g, item.text.color.b, 0);
            }
        }
        foreach (var item in FindObjectsOfType<NumberButtonImage>()) {
            if (!item.used) {
                item.text.color = new Color(item.text.color.r, item.text.color.g, item.text.color.b, 0);
            }
        }
        Camera.main.backgroundColor = theme.backgroundColor;
    }
}
