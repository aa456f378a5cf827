using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cell of the board. A tap on its Button goes to the GameInstance.
/// </summary>
[RequireComponent(typeof(Button))]
public class NumberButton : NumberButtonImage
{
	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(() => GameInstance.Instance.NumberClick(this));
	}
}
