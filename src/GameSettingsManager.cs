using UnityEngine;

/// <summary>
/// Stores the game settings specific to the player (what theme you are using).
/// </summary>
public class GameSettingsManager : MonoBehaviour
{
	/// <summary>
	/// Searches the scene on each access; there is no cached singleton.
	/// </summary>
	public static GameSettingsManager Instance => FindObjectOfType<GameSettingsManager>();
	
	public void Start()
	{
		LoadSettings();
	}

	public void StoreSettings()
	{
		// Saved by theme name, so renaming a theme loses the saved choice.
		PlayerPrefs.SetString("theme", GameInstance.Instance.currentTheme.name);
	}

	public void LoadSettings()
	{
		// An empty string is passed when nothing is saved.
		Themer.Apply(PlayerPrefs.GetString("theme", ""));
	}
}
