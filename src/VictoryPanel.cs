/*
 * Fades its CanvasGroup toward shown at 8 alpha per second, so a full fade takes 0.125 s. Show
 * also plays its sound, and input is blocked only while shown.
 */
using UnityEngine;
using TMPro;

public class VictoryPanel : MonoBehaviour {

    public bool shown;

    public void Show() {
        shown = true;
        GetComponent<AudioSource>().Play();
    }

    public void Hide() {
        shown = false;
    }

    void Update() {
        GetComponent<CanvasGroup>().alpha = Mathf.MoveTowards(GetComponent<CanvasGroup>().alpha, shown ? 1 : 0, 8 * Time.deltaTime);
        GetComponent<CanvasGroup>().blocksRaycasts = shown;
    }
}
