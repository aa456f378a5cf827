/*
 * Shows one ranking row. Each property setter stores its value and writes it to the UI at once:
 * userScore fills the name, score and index texts, selfPlayer shows the self indicator, and isLast
 * hides the separator.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RankingListViewItem : MonoBehaviour {
    public TextMeshProUGUI index;
    public TextMeshProUGUI name;
    public TextMeshProUGUI score;

    public GameObject seperator;
    public GameObject selfIndicator;

    private bool _selfPlayer;
    public bool selfPlayer {
        get {
            return _selfPlayer;
        }
        set {
            _selfPlayer = value;
            selfIndicator.SetActive(selfPlayer);
        }
    }
    private bool _isLast;
    public bool isLast {
        get {
            return _isLast;
        }
        set {
            _isLast = value;
            seperator.SetActive(!isLast);
        }
    }
    private UserScoreData _userScore;
    public UserScoreData userScore {
        get {
            return _userScore;
        }
        set {
            _userScore = value;
            // The setters write to the referenced UI objects straight away, so those objects must
            // be assigned before any value is set.
            name.text = userScore.name;
            score.text = userScore.score + "";
            index.text = userScore.index + "";
        }
    }

    /// <summary>
    /// Start recolors the separator and indicator from the current theme.
    /// </summary>
    public void Start() {
        seperator.GetComponent<ThemedUIElement>().Apply();
        selfIndicator.GetComponent<ThemedUIElement>().Apply();
    }
}
