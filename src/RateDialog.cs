/*
 * Drives a rate-the-app prompt. Show and Hide open or close its Tween and track shown. Every
 * button action hides it, and NeverShow also stores the "Rated" flag in PlayerPrefs.
 */
using UnityEngine;

public class RateDialog : MonoBehaviour {
    public bool shown;

    public void Show() {
        shown = true;
        GetComponent<Tween>().Open();
    }

    public void Hide() {
        shown = false;
        GetComponent<Tween>().Close();
    }

    public void OpenStoreLink() {

        Application.OpenURL("market://details?id=com.example.numbers");
        Hide();
    }

    public void NeverShow() {
        PlayerPrefs.SetInt("Rated", 1);
        Hide();
    }

    public void AskLater() {
        Hide();
    }
}
