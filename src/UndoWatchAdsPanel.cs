/*
 * Offers a rewarded ad when undos run out. TryShow toggles the panel's EasyTween only at zero
 * undos. Update toggles it closed once undos are positive while it is open, which also closes it
 * after a rewarded ad.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Advertisements;

public class UndoWatchAdsPanel : MonoBehaviour {
    public void TryShow() {
        if (GameInstance.Instance.undo == 0) {
            GetComponent<EasyTween>().OpenCloseObjectAnimation();
        }
    }

    /// <summary>
    /// Shows a rewarded ad; one watched to the end earns an undo.
    /// </summary>
    public void WatchAd() {
        Advertisement.Show("rewardedVideo", new ShowOptions {
            resultCallback = result => {
                // Only a Finished result grants the undo. Skipped or failed ads give nothing.
                if (result == ShowResult.Finished) {
                    GameInstance.Instance.AddUndo(1);
                }
            }
        });
    }

    public void Update() {
        if (GameInstance.Instance.undo > 0 && GetComponent<EasyTween>().IsObjectOpened()) {
            GetComponent<EasyTween>().OpenCloseObjectAnimation();
        }
    }
}
