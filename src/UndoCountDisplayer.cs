/*
 * Writes GameInstance's undo count into this object's text.
 */
using UnityEngine;
using TMPro;
public class UndoCountDisplayer : Displayer {
    public override void Display() {
        GetComponent<TextMeshProUGUI>().text = GameInstance.Instance.undo + "";
    }
}
