using UnityEngine;
using TMPro;

/// <summary>
/// The panel opens only when no undos remain and closes by itself once some are available again.
/// </summary>
public class UndoWatchAdsPanel : MonoBehaviour {
    public void TryShow() {
        // The OpenCloseObjectAnimation call toggles the panel, so a second call while it is open
        // at zero would close it.
        if (GameInstance.Instance.undo == 0) {
            GetComponent<EasyTween>().OpenCloseObjectAnimation();
        }
    }

    public void Update() {
        if (GameInstance.Instance.undo > 0 && GetComponent<EasyTween>().IsObjectOpened()) {
            GetComponent<EasyTween>().OpenCloseObjectAnimation();
        }
    }
}
