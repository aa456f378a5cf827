using UnityEngine;

/// <summary>
/// A simple score displayer for the current highscore of the current user
/// </summary>
public class HighscoreDisplayer : Displayer
{
	public TMPro.TextMeshProUGUI text => GetComponent<TMPro.TextMeshProUGUI>();

	public override void Display()
	{
		// The key is per grid size, e.g. "HS5x5"; a live score above the saved best is shown
		// before it is stored.
		if(GameInstance.Instance.score > PlayerPrefs.GetInt("HS" + GameInstance.Panel.gameSize.x + "x" + GameInstance.Panel.gameSize.y, 0))
		{
			text.text = "" + GameInstance.Instance.score;
		}
		else
		{
			text.text = "" + PlayerPrefs.GetInt("HS" + GameInstance.Panel.gameSize.x + "x" + GameInstance.Panel.gameSize.y, 0);
		}
	}
}
