using UnityEngine;

/// <summary>
/// The base class of all pages. Kinda like dialog but without a popup-xish namescheme.
/// </summary>
public class Page : MonoBehaviour
{
	public CanvasGroup canvasGroup => GetComponent<CanvasGroup>();

	public virtual void Open()
	{
		canvasGroup.alpha = 1;
		canvasGroup.interactable = true;
		canvasGroup.blocksRaycasts = true;
	}

	public virtual void Close()
	{
		canvasGroup.alpha = 0;
		canvasGroup.interactable = false;
		canvasGroup.blocksRaycasts = false;
	}

	public void SwitchTo(Page page)
	{
		// Closes this page first, then opens the target; SwitchFrom does the reverse, so passing
		// this page itself leaves it open.
		Close();
		page.Open();
	}

	public void SwitchFrom(Page page)
	{
		page.Close();
		Open();
	}
}
