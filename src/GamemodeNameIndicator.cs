using UnityEngine;

/// <summary>
/// A component that gives exposition about which Gamemode is being used by the game.
/// </summary>
public class GamemodeNameIndicator : MonoBehaviour
{
	public Gamemodes gamemodes;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Rebuilt every frame from the selected gamemode, e.g. a 5 by 4 grid reads "5x4".
		GetComponent<TMPro.TextMeshProUGUI>().text = "" + gamemodes.gamemodes[gamemodes.index].gameSize.x + "x" + gamemodes.gamemodes[gamemodes.index].gameSize.y;
	}
}
