using UnityEngine;

/// <summary>
/// The game end panel. The panel that is shown once the game has ended for both winning or losing.
/// </summary>
public class EndGamePanel : MonoBehaviour
{
	public bool shown = false;

	public void Show()
	{
		shown = true;

		// Plays the sound on every Show, even when the panel is already shown.
		GetComponent<AudioSource>().Play();
	}

	public void Hide()
	{
		shown = false;
	}

	private void Update()
	{
		// Fades at 8 alpha per second, so fully in or out takes about 0.125 s; clicks are blocked
		// from the first frame of showing.
		GetComponent<CanvasGroup>().alpha = Mathf.MoveTowards(GetComponent<CanvasGroup>().alpha, shown ? 1f : 0f, 8 * Time.deltaTime);
		GetComponent<CanvasGroup>().blocksRaycasts = shown;
	}
}
