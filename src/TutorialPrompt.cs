/*
 * A dialog offered on first launch. Check opens it one second later only while the "First"
 * preference is still 1, its default, and clears that preference at once. SwitchToTutorialMode
 * swaps the ask buttons for tutorial buttons and starts the main tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Lean.Localization;
using System.Collections;

public class TutorialPrompt : Dialog {
    public TextMeshProUGUI text;
    public LeanTMProTranslator leanTranslator;
    public GameObject tutorialButtons, askButtons;
    public Button nextButton, previousButton;

    public void SwitchToTutorialMode() {
        askButtons.SetActive(false);
        tutorialButtons.SetActive(true);
        nextButton.GetComponent<ThemedUIElement>().Apply();
        Tutorial.StartMainTutorial();
    }

    public void Check() {
        if (PlayerPrefs.GetInt("First", 1) == 1) {
            StartCoroutine(DelayedOpen());
            PlayerPrefs.SetInt("First", 0);
        }
    }

    IEnumerator DelayedOpen() {
        yield return new WaitForSeconds(1);
        Open();
    }
}
