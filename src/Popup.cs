/*
 * Opens and closes a panel through its EasyTween, which also reports whether it is open. Toggle
 * always flips the state, while Open and Close animate only when the panel is not already in the
 * wanted state.
 */
using UnityEngine;

[RequireComponent(typeof(EasyTween))]
[RequireComponent(typeof(CanvasGroup))]
public class Popup : MonoBehaviour {

    EasyTween tween {
        get {
            return GetComponent<EasyTween>();
        }
    }
    public bool isOpen {
        get {
            return tween.IsObjectOpened();
        }
    }

    public void Start() {
        
    }

    public virtual void Toggle() {
        GetComponent<CanvasGroup>().alpha = 1;
        tween.OpenCloseObjectAnimation();
    }
    public virtual void Open() {
        // Alpha goes back to 1 even when the panel is already open, so a panel that was faded out
        // shows again.
        GetComponent<CanvasGroup>().alpha = 1;
        if (isOpen) {
            return;
        }
        tween.OpenCloseObjectAnimation();
    }
    public virtual void Close() {
        if (isOpen) {
            tween.OpenCloseObjectAnimation();
        }
    }
}
