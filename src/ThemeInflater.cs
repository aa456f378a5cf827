/*
 * Fills inflateTo, or this transform when that is unset, with one ThemeButton per theme in
 * GameInstance.themes, optionally leaving out the current theme. Existing children are destroyed
 * first. Each button gets its theme, a reference back to this inflater and the reinflateOnClick
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ThemeInflater : MonoBehaviour {
    public bool inflateOnStart = true;
    public bool includeCurrentTheme;
    public bool reinflateOnClick;
    public Transform inflateTo;
    public GameObject themeButton;

    public void Start() {
        // With inflateOnStart off, nothing is built until Inflate is called.
        if (inflateOnStart) {
            Inflate();
        }
    }
    public void Inflate() {
        if (inflateTo == null) {
            inflateTo = transform;
        }
        foreach (Transform item in inflateTo) {
            Destroy(item.gameObject);
        }
        foreach(ColorSettings theme in GameInstance.Instance.themes) {
            if (!includeCurrentTheme && theme == GameInstance.Instance.currentTheme)
                continue;
            var button = Instantiate(themeButton);
            button.transform.SetParent(inflateTo);
            button.transform.localScale = Vector3.one;
            button.GetComponent<ThemeButton>().reinflateOnClick = reinflateOnClick;
            button.GetComponent<ThemeButton>().inflater = this;
            button.GetComponent<ThemeButton>().theme = theme;
        }
    }
}
