/*
 * A display-only number tile: setting number writes its text and makes it visible, and used is
 * true for any nonzero number. UpdateBackground maps a BackgroundType to a ThemedUIElement colour
 * type on the child named Used and applies it at once; GameImageView marks the highest number
 * CurrentButton, other numbers Used and blank cells None.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A component that emulates the way the number button works in the game for a simple display.
/// </summary>
public class NumberButtonImage : MonoBehaviour
{
	private int _number;

	public int column;
	public int row;
	public int number
	{
		get
		{
			return _number;
		}
		set
		{
			_number = value;
			// Any assigned value is shown, including 0, since alpha is forced to 1.
			text.text = "" + value;
			text.alpha = 1;
		}
	}

	public bool used => number != 0;

	public UnityEngine.Events.UnityEvent onClick = new UnityEvent();

	public Color highlightColor;

	public bool highlighted;

	public int score;

	public int position;

	[SerializeField]
	public Color oldColor;

	public AudioClip correctClick;
	public AudioClip wrongClick;

	public TMPro.TextMeshProUGUI text => GetComponentInChildren<TMPro.TextMeshProUGUI>();

	public UnityEngine.UI.Image usedImage => transform.Find("Used").GetComponent<UnityEngine.UI.Image>();

	public UnityEngine.UI.Image image => GetComponent<UnityEngine.UI.Image>();

	private float fs;
	private int fw;

	public void SetBreathing(bool enabled)
	{
		if (enabled)
		{
			// Each true call adds a Breath component, and each false call removes the one found by
			// GetComponent.
			gameObject.AddComponent<Breath>();
		}
		else
		{
			Destroy(GetComponent<Breath>());
		}
	}

	public void UpdateBackground(BackgroundType type)
	{
		switch (type)
		{
			case BackgroundType.CurrentButton:
				usedImage.GetComponent<ThemedUIElement>().colorType = ThemedUIElement.ColorType.Primary;
				break;
			case BackgroundType.Used:
				usedImage.GetComponent<ThemedUIElement>().colorType = ThemedUIElement.ColorType.Disabled;
				break;
			case BackgroundType.None:
				usedImage.GetComponent<ThemedUIElement>().colorType = ThemedUIElement.ColorType.Background;
				break;
		}
		usedImage.GetComponent<ThemedUIElement>().Apply();
	}

	public enum BackgroundType
	{
		Used,
		CurrentButton,
		None
	}
}
