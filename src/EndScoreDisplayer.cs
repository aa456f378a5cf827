using UnityEngine;

/// <summary>
/// Score Displayer indicator used for the victory panel
/// </summary>
public class EndScoreDisplayer : Displayer
{
	public override void Display()
	{
		// Shows the current number rather than the score.
		GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "" + GameInstance.Instance.currentNumber;
	}
}
