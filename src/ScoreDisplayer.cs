/*
 * Writes GameInstance's score into the child text with string.Format. It uses format when
 * localizedFormat is exactly empty and the "endgame_score" translation otherwise, null included.
 */
using UnityEngine;
using TMPro;
using Lean.Localization;

public class ScoreDisplayer : Displayer {
    public string localizedFormat;
    public string format = "{0}";
    float waitDuration = 0.2f;
    TextMeshProUGUI text {
        get {
            return GetComponentInChildren<TextMeshProUGUI>();
        }
    }

    public override void Display() {
        if (localizedFormat == "" ) {
            text.text = string.Format(format, "" + GameInstance.Instance.score);
        } else {
            text.text = string.Format(LeanLocalization.GetTranslation("endgame_score").Text, "" + GameInstance.Instance.score);
        }
    }
}
