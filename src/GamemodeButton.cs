using UnityEngine;

/// <summary>
/// One board size to choose in Gamemodes; locked until it is in the unlocked list.
/// </summary>
public class GamemodeButton : MonoBehaviour
{
	public Table gameSize;
	public bool locked;
}
