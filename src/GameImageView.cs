using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives a simple view override for how the game looks like given the stored string.
/// 
/// Required Auto Expand Grid layoutgroup for ease of programming.
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.AutoExpandGridLayoutGroup))]
public class GameImageView : MonoBehaviour
{
	/// <summary>
	/// Cells read from the data are gameSize.x × gameSize.y; extra entries are ignored.
	/// </summary>
	public Table gameSize = new Table(5,5);
	public NumberButtonImage numberButtonImage;
	private List<NumberButtonImage> buttons = new List<NumberButtonImage>();

	public GameObject loadingIndicator;

	public GameObject noDataFallback;

	private string _gameData = "";

	// Used for loading the string. Used for drawing the ui and determining the highest score.
	public string gameData
	{
		get
		{
			return _gameData;
		}
		set
		{
			_gameData = value;
			// Setting data ends loading, which also clears the grid and hides the fallback.
			loading = false;
			Debug.Log(gameData);

			// Only the list is cleared here; Clear destroys the old cells, though Destroy takes
			// effect at frame end.
			buttons.Clear();
			noDataFallback.SetActive(false);
			noDataFallback.GetComponent<TMPro.TextMeshProUGUI>().font = GameInstance.Instance.currentTheme.font;
			noDataFallback.GetComponent<TMPro.TextMeshProUGUI>().color = GameInstance.Instance.currentTheme.fontColor;
			Clear();
			// Fills out the grid view with the buttons with the right data.
			int currentHighest = -1;

			// Short, empty or null data shows the fallback: a 5x5 grid needs at least 25
			// colon-separated entries.
			if (gameData == null || gameSize == null || gameData == "" || gameData.Split(':').Length < gameSize.x * gameSize.y)
			{
				noDataFallback.SetActive(true);
				return;
			}

			for (int i = 0; i < (gameSize.x * gameSize.y); i++)
			{
				var cellData = gameData.Split(':')[i];
				var nbi = Instantiate(numberButtonImage).GetComponent<NumberButtonImage>();

				nbi.transform.SetParent(this.transform);
				nbi.transform.localScale = Vector3.one;

				Debug.Log(cellData);

				// A single space marks an empty cell; text that does not parse keeps its default
				// look and number.
				if (cellData == " ")
				{
					nbi.UpdateBackground(NumberButtonImage.BackgroundType.None);
				}
				else
				{
					int number = 0;
					if (int.TryParse(cellData, out number))
					{
						nbi.number = number;
						nbi.UpdateBackground(NumberButtonImage.BackgroundType.Used);

						// currentHighest indexes buttons, which works because each cell is added
						// at position i; on ties the first cell wins.
						if (currentHighest == -1 || nbi.number > buttons[currentHighest].number)
						{
							currentHighest = i;
						}
					}

				}

				nbi.GetComponentInChildren<TMPro.TextMeshProUGUI>().faceColor = GameInstance.Instance.currentTheme.fontColor;
				buttons.Add(nbi);
			}

			if (currentHighest != -1)
			{
				buttons[currentHighest].UpdateBackground(NumberButtonImage.BackgroundType.CurrentButton);
			}
			// Reapplies the theme so the new cells pick up current colours.
			Themer.Apply();
		}
	}

	public bool loading
	{
		get
		{
			return _loading;
		}
		set
		{
			_loading = value;
			Clear();
			noDataFallback.SetActive(false);
			loadingIndicator.SetActive(loading);
		}
	}

	private bool _loading = false;

	// Clears all the entries of the list
	public void Clear()
	{
		foreach (Transform child in this.transform)
		{
			if (child.gameObject.GetComponent<NumberButtonImage>())
			{
				Destroy(child.gameObject);
			}
		}
	}
}
