using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Different installations to the button to alter their interactbility
/// 
/// Button Component required.
/// </summary>
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(DisablableButton))]
public class ButtonDisabler : MonoBehaviour
{
	public Button button => GetComponent<Button>();

	public DisableWhen disableWhen;

	public enum DisableWhen
	{
		/// <summary>
		/// When there is no undo in the game instance
		/// </summary>
		HasNoUndo
	}

	/// <summary>
	/// Polled every frame, so the button follows the undo count without any event wiring.
	/// </summary>
	private void Update()
	{
		switch (disableWhen)
		{
			case DisableWhen.HasNoUndo:
				// Any non-zero count enables the button, including a negative one.
				button.interactable = GameInstance.Instance.undo != 0;
				break;
		}
	}
}
