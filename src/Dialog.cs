using UnityEngine;

/// <summary>
/// The base class of all popup-like interfaces.
/// </summary>
public class Dialog : MonoBehaviour
{
	/// <summary>
	/// All three flags are needed: alpha alone would leave a hidden dialog taking clicks.
	/// </summary>
	public virtual void Close()
	{
		GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<CanvasGroup>().interactable = false;
		GetComponent<CanvasGroup>().blocksRaycasts = false;
	}

	public virtual void Open()
	{
		GetComponent<CanvasGroup>().alpha = 1;
		GetComponent<CanvasGroup>().interactable = true;
		GetComponent<CanvasGroup>().blocksRaycasts = true;
	}
}
