using UnityEngine;

/// <summary>
/// The scene's end of game panels.
/// </summary>
public static class UI
{
	public static VictoryPanel victoryPanel => Object.FindObjectOfType<VictoryPanel>();

	public static EndGamePanel endGamePanel => Object.FindObjectOfType<EndGamePanel>();
}
