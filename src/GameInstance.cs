using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The game: numbers 1, 2, 3, … go on the board in order, each on an empty cell reachable from the
/// last one; the game ends when no cell is reachable, and is won when the board is full.
/// </summary>
public class GameInstance : MonoBehaviour
{
	public static GameInstance Instance => FindObjectOfType<GameInstance>();

	public static Panel Panel => FindObjectOfType<Panel>();

	public ColorSettings[] themes;
	public ColorSettings currentTheme;

	public int undo;
	public int score;
	public int currentNumber;
	public NumberButton lastButton;

	public UnityEvent onNumberAdd;
	public UnityEvent onUndo;

	public bool isMusicMute;
	public bool isSFXMute;
	public AudioSource music;
	public AudioSource soundEffects;

	public EndGameAnimationButton endGameAnimationButton;

	/// <summary>
	/// The cells numbered so far, in order, for Undo.
	/// </summary>
	private List<NumberButton> moves = new List<NumberButton>();

	private void Start()
	{
		// 1 is on, as SettingsPage stores them.
		SFXSet(PlayerPrefs.GetInt("sound", 1) == 1);
		MusicSet(PlayerPrefs.GetInt("music", 1) == 1);
		music.Play();
	}

	public void Play(int x, int y)
	{
		Panel.Create(new Table(x, y));
		score = 0;
		currentNumber = 0;
		lastButton = null;
		moves.Clear();
		UI.victoryPanel.Hide();
		UI.endGamePanel.Hide();
		Themer.Apply();
		FindObjectOfType<TutorialPrompt>().Check();
	}

	/// <summary>
	/// A cell's tap: the next number goes on it when it is empty and reachable from the last one.
	/// </summary>
	public void NumberClick(NumberButton button)
	{
		if (!Panel.GetPossibleButtons(lastButton).Contains(button))
		{
			soundEffects.PlayOneShot(button.wrongClick);
			return;
		}
		currentNumber++;
		button.number = currentNumber;
		button.score = currentNumber;
		score += button.score;
		lastButton = button;
		moves.Add(button);
		soundEffects.PlayOneShot(button.correctClick);
		onNumberAdd.Invoke();
		if (Panel.GetPossibleButtons(button).Count == 0)
		{
			End();
		}
	}

	public void Undo()
	{
		if (undo <= 0 || moves.Count == 0)
		{
			return;
		}
		var button = moves[moves.Count - 1];
		moves.Remove(button);
		score -= button.score;
		currentNumber--;
		button.number = 0;
		button.score = 0;
		button.text.alpha = 0;
		lastButton = moves.Count > 0 ? moves[moves.Count - 1] : null;
		undo--;
		onUndo.Invoke();
	}

	public void AddUndo(int count)
	{
		undo += count;
		FindObjectOfType<UndoButton>().PlayAnimation(count);
	}

	public void SetTheme(ColorSettings theme)
	{
		currentTheme = theme;
		GameSettingsManager.Instance.StoreSettings();
	}

	public void SFXSet(bool on)
	{
		isSFXMute = !on;
		foreach (var source in FindObjectsOfType<AudioSource>())
		{
			if (source != music)
			{
				source.mute = isSFXMute;
			}
		}
	}

	public void MusicSet(bool on)
	{
		isMusicMute = !on;
		music.mute = isMusicMute;
	}

	/// <summary>
	/// Stores the high score and, on a win, unlocks the next size; keeps the game online, then
	/// flies the last number to the end score, which shows the victory or the end panel.
	/// </summary>
	private void End()
	{
		var size = Panel.gameSize;
		bool won = currentNumber == size.x * size.y;
		if (score > PlayerPrefs.GetInt("HS" + size.x + "x" + size.y, 0))
		{
			PlayerPrefs.SetInt("HS" + size.x + "x" + size.y, score);
		}
		// The unlocked sizes, dot-separated, as Gamemodes.CheckAvailability reads them.
		var unlockedFile = Application.persistentDataPath + "/d";
		if (won && !File.ReadAllText(unlockedFile).Split('.').Contains("" + (size.x + 1)))
		{
			File.AppendAllText(unlockedFile, "." + (size.x + 1));
		}
		ScoreUIBridge.KeepScore(size.ToString(), score, Panel.ToBoardString());
		var animation = Instantiate(endGameAnimationButton);
		animation.endType = won ? EndGameAnimationButton.EndType.Win : EndGameAnimationButton.EndType.Lose;
		animation.StartAnimation(lastButton.gameObject);
	}
}
