using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons that represents a theme option for the game. Also acts as an override to theming images
/// as it changes its components to be the correct ones with the right coloring.
/// 
/// Theme Button must be a component of a button.
/// </summary>
[RequireComponent(typeof(Button))]
public class ThemeButton : MonoBehaviour
{
	public bool reinflateOnClick = false;

	private ColorSettings _theme;

	public ThemeInflater inflater;

	public ColorSettings theme
	{
		get
		{
			return _theme;
		}
		set
		{
			_theme = value;
			// Needs child objects named "Primary" and "Background" with Image components; setting
			// a theme without them throws.
			transform.Find("Primary").GetComponent<Image>().color = theme.primaryColor;
			transform.Find("Background").GetComponent<Image>().color = theme.backgroundColor;
		}
	}

	public void Start()
	{
		// The theme is read at click time, so assigning a new theme after Start still takes
		// effect.
		GetComponent<Button>().onClick.AddListener(() =>
		{
			GameInstance.Instance.SetTheme(theme);
			Themer.Apply();

			// Only re-inflates when an inflater is assigned and the flag is set.
			if (reinflateOnClick)
			{
				inflater.Inflate();
			}
		});
	}
}
