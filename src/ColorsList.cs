using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A List indiciator for the Themes list in the settings dialog.
/// 
/// Primarily procedurally generates the list for easier feeding of data.
/// </summary>
public class ColorsList : MonoBehaviour
{
	public GameObject colorButton;

	private void Start()
	{
		foreach (var theme in GameInstance.Instance.themes)
		{
			// One button per theme, in list order; Update relies on child index matching theme
			// index.
			var button = Instantiate(colorButton).GetComponent<Button>();

			button.transform.SetParent(this.transform);
			button.transform.localScale = Vector3.one;
			button.targetGraphic.color = theme.primaryColor;
			button.onClick.AddListener(() =>
			{
				// Stores the theme as current but does not save it, unlike the path through
				// StoreSettings.
				GameInstance.Instance.currentTheme = theme;
				Themer.Apply(theme);
			});
		}
	}

	/// <summary>
	/// Repaints every frame so buttons follow colour edits to themes; extra children are ignored,
	/// but fewer children than themes throw.
	/// </summary>
	private void Update()
	{
		int index = 0;
		foreach (var theme in GameInstance.Instance.themes)
		{
			transform.GetChild(index).GetComponent<Button>().targetGraphic.color = GameInstance.Instance.themes[index].primaryColor;

			index++;
		}
	}
}
