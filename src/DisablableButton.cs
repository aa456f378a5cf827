using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons that primarily use color changing to convey that they are disabled.
/// </summary>
public class DisablableButton : MonoBehaviour
{
	/// <summary>
	/// Remembers the last seen interactable state so colours change only when it flips, not every
	/// frame.
	/// </summary>
	private bool oldValue = false;

	private bool invoked = false;

	public void Start()
	{
		oldValue = GetComponent<Button>().interactable;
	}

	public void Update()
	{
		if (GetComponent<Button>().interactable != oldValue)
		{
			oldValue = !oldValue;
			if (!oldValue)
			{
				// Disabled buttons are painted white; enabling gives the colour back to the theme
				// element, which the target graphic must have.
				GetComponent<Button>().targetGraphic.color = Color.white;
			}
			else
			{
				GetComponent<Button>().targetGraphic.GetComponent<ThemedUIElement>().Apply();
			}
		}
	}
}
