/*
 * Steps the main tutorial through a static tutorialIndex: each step shows a phrase key in the
 * prompt's translator and rewires events, advancing from the Next button while canNext is true,
 * from onNumberAdd in steps 2 and 3, and from onUndo in step 4. The prompt and circles are looked
 * up in the scene on every access, so they must exist whenever these methods run.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A pretty heavily hardcoded series of transition methods that listen to specific events to skip to the next page.
/// </summary>
public static class Tutorial
{
	/// <summary>
	/// Index n after an increment shows tutorial_(n+1); 8 hides the prompt, and higher values match
	/// no case.
	/// </summary>
	static int tutorialIndex = 0;

	static TutorialPrompt tutorialPrompt
	{
		get
		{
			return GameObject.FindObjectOfType<TutorialPrompt>();
		}
	}

	static bool _canNext = false;

	public static bool canNext
	{
		get
		{
			return _canNext;
		}
		set
		{
			_canNext = value;
			// Keeps the Next button's interactable state in step with the flag.
			tutorialPrompt.nextButton.interactable = value;
		}
	}

	// The underlying method to all the main tutorial changes.
	public static void ShowPrompt(string key)
	{
		tutorialPrompt.leanTranslator.PhraseName = key;
	}

	// Main Tutorial

	public static void StartMainTutorial()
	{
		ShowPrompt("tutorial_1");
		canNext = true;
		// Each call adds one more click listener, so a second call would make one click advance
		// two steps.
		tutorialPrompt.nextButton.onClick.AddListener(() =>
		{
			if (canNext)
			{
				NextMainTutorial();
			}
		});
	}

	public static void NextMainTutorial()
	{
		tutorialIndex++;

		switch (tutorialIndex)
		{
			case 1:
				ShowPrompt("tutorial_2");
				break;
			case 2:
				ShowPrompt("tutorial_3");
				canNext = false;
				foreach (var button in GameInstance.Panel.GetPossibleButtons(GameInstance.Instance.lastButton))
				{
					button.SetBreathing(true);
				}
				// Clearing onNumberAdd first leaves this handler as its only listener, so each
				// added number advances exactly one step.
				GameInstance.Instance.onNumberAdd.RemoveAllListeners();
				GameInstance.Instance.onNumberAdd.AddListener(() => { NextMainTutorial(); });
				break;
			case 3:
				ShowPrompt("tutorial_4");
				// Breathing is cleared on every button and restarted on the moves possible from
				// the new lastButton.
				foreach (var button in GameInstance.Panel.buttons)
				{
					button.SetBreathing(false);
				}
				foreach (var button in GameInstance.Panel.GetPossibleButtons(GameInstance.Instance.lastButton))
				{
					button.SetBreathing(true);
				}
				GameInstance.Instance.onNumberAdd.RemoveAllListeners();
				GameInstance.Instance.onNumberAdd.AddListener(() => { NextMainTutorial(); });
				break;
			case 4:
				GameInstance.Instance.onNumberAdd.RemoveAllListeners();
				foreach (var button in GameInstance.Panel.buttons)
				{
					button.SetBreathing(false);
				}
				ShowPrompt("tutorial_5");
				CirclePosition(GameObject.FindObjectOfType<UndoButton>().transform.position, 0f);

				// Grants one undo so the circled undo button has something to spend; using it
				// fires onUndo and advances to step 5.
				GameInstance.Instance.AddUndo(1);
				GameInstance.Instance.onUndo.AddListener(() => { NextMainTutorial(); });
				break;
			case 5:
				ShowPrompt("tutorial_6");
				GameInstance.Instance.onUndo.RemoveAllListeners();
				// Anchors the prompt to its parent's centre with no offset.
				tutorialPrompt.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
				tutorialPrompt.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
				tutorialPrompt.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
				Uncircle();
				CirclePositionMultiple(new Vector2[] { GameObject.FindGameObjectsWithTag("Tutorial_ScoreDisplayer")[0].transform.position, GameObject.FindObjectOfType<HighscoreDisplayer>().transform.position }, 0f);

				canNext = true;
				break;
			case 6:
				ShowPrompt("tutorial_7");
				Uncircle();
				CirclePositionMultiple(new Vector2[] { GameObject.FindObjectOfType<IngameSettingsButton>().transform.position, GameObject.FindObjectOfType<IngameThemesButton>().transform.position } );
				break;
			case 7:
				ShowPrompt("tutorial_8");
				Uncircle();
				break;
			case 8:
				HidePrompt();
				Uncircle();
				break;
		}
	}

	public static void PreviousMainTutorial()
	{

	}

	public static void HidePrompt()
	{
		tutorialPrompt.Close();
	}

	static TutorialCircle tutorialCircle
	{
		get
		{
			return GameObject.FindObjectOfType<TutorialCircle>();
		}
	}

	public static void CirclePosition(Vector2 position, float duration = 3)
	{
		tutorialCircle.transform.position = position;
		tutorialCircle.duration = duration;
		tutorialCircle.Init();
	}

	public static void CirclePositionMultiple(Vector2[] position, float duration = 3)
	{
		for(int i = 0; i < position.Length; i++)
		{
			// Position i goes to the i-th circle found, so at least position.Length TutorialCircle
			// objects must exist.
			var circle = GameObject.FindObjectsOfType<TutorialCircle>()[i];
			circle.transform.position = position[i];
			circle.duration = duration;
			circle.Init();
		}
	}

	public static void Uncircle()
	{
		foreach(var circle in GameObject.FindObjectsOfType<TutorialCircle>())
		{
			circle.closed = true;
		}
	}
}
