/*
 * Floats a text upward. It starts 20 units along its own up axis, moves one unit more each frame,
 * and fades toward transparent white.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UndoAnimation : MonoBehaviour {
    public void Start() {
        transform.position += transform.up * 20;
    }

    void Update() {
        transform.position += transform.up;
        GetComponent<TextMeshProUGUI>().CrossFadeColor(new Color(1, 1, 1, 0), 1, false, true);
    }
}
