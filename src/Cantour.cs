using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A way of making an UI element disappear once the button has been used (used being checking if the buttons number value is not
/// zero).
/// 
/// A NumberButton Component is required.
/// </summary>
[RequireComponent(typeof(NumberButton))]
public class Cantour : MonoBehaviour
{
	public NumberButton numberButton => GetComponent<NumberButton>();

	public Image cantourImage;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Runs every frame, copying the button's current colour and changing only alpha, so the
		// contour follows theme changes and is hidden once the button is used.
		if (numberButton.used)
		{
			cantourImage.color = new Color(numberButton.image.color.r, numberButton.image.color.g, numberButton.image.color.b, 0f);
		}
		else
		{
			cantourImage.color = new Color(numberButton.image.color.r, numberButton.image.color.g, numberButton.image.color.b, 1f);
		}
	}
}
