/*
 * Colors one Graphic from GameInstance's current theme when Apply is called. colorType picks the
 * theme color, and Custom looks one up by customColorID. A Button that also has DisablableButton
 * gets the theme's disabled color, and child TextMeshPro texts without IgnoreTheme get the font
 * color and font.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ThemedUIElement : MonoBehaviour {
    public ColorType colorType;
    public string customColorID;
    public bool ignoreAlpha;
    public float ignoredAlpha = 1;
    public Graphic target {
        get {
            return GetComponent<Graphic>();
        }
    }

    public enum ColorType {
        Primary,
        Secondary,
        Background,
        Disabled,
        Custom
    }

    public void Apply() {
        var theme = GameInstance.Instance.currentTheme;
        if (GetComponent<Button>() && GetComponent<DisablableButton>()) {
            // ColorBlock is a struct, so it is copied, edited and assigned back. Editing cb alone
            // would not reach the Button.
            ColorBlock cb = GetComponent<Button>().colors;
            cb.disabledColor = theme.disabledColor;
            GetComponent<Button>().colors = cb;
        }
        switch (colorType) {
            case ColorType.Primary:
                target.color = theme.primaryColor;
                break;
            case ColorType.Secondary:
                target.color = theme.secondaryColor;
                break;
            case ColorType.Background:
                target.color = theme.backgroundColor;
                break;
            case ColorType.Disabled:
                target.color = theme.disabledColor;
                break;
            case ColorType.Custom:
                // If several custom colors share the ID, the last one wins. With no match, the
                // color is left as it was.
                foreach (var color in theme.colors) {
                    if (color.name == customColorID) {
                        target.color = color.color;
                    }
                }
                break;
            default:
                break;
        }
        foreach (var item in GetComponentsInChildren<TextMeshProUGUI>()) {
            if (!item.gameObject.GetComponent<IgnoreTheme>()) {
                item.fontMaterial.color = theme.fontColor;
                item.color = theme.fontColor;
                if (theme.font)
                    item.font = theme.font;
            }
        }
        // The alpha override runs last so it applies to whatever colorType chose. For example,
        // Primary with ignoredAlpha 0.5 gives the primary color at half alpha.
        if (ignoreAlpha) {
            target.color = new Color(target.color.r, target.color.g, target.color.b, ignoredAlpha);
        }
    }
}
