/*
 * Shows GameInstance's undo count in the undo text.
 */
using UnityEngine;
using TMPro;
public class TopButtonsValueIndicator : Displayer {
    public TextMeshProUGUI undo;

    public override void Display() {
        undo.text = GameInstance.Instance.undo + "";
    }
}
