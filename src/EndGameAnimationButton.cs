/*
 * A copy of a board number that, after StartAnimation, glides each frame from that button toward
 * the EndScoreDisplayer while resizing to its rect, then opens the victory panel for Win or the
 * end game panel for Lose. Finish sets finished and destroys the object one second later, and the
 * flag stops Update from calling Finish again during that second.
 */
using UnityEngine;

/// <summary>
/// Little number for the end game panel. Metaphorically "flies" towards the final score.
/// </summary>
public class EndGameAnimationButton : MonoBehaviour
{
	public EndType endType;

	private bool finished = false;

	public enum EndType
	{
		Win,
		Lose
	}

	private void Start()
	{
		transform.SetParent(GameObject.Find("Canvas").transform);
		GetComponentInChildren<TMPro.TextMeshProUGUI>().fontSizeMax = 1000;
		GetComponentInChildren<TMPro.TextMeshProUGUI>().margin = new Vector4(32, 32, 32, 32);
		GetComponentInChildren<TMPro.TextMeshProUGUI>().alpha = 1;
		// SetParent keeps the world scale by default, so the local scale is reset to one after
		// reparenting.
		transform.localScale = Vector3.one;
	}

	public void Finish()
	{
		switch (endType)
		{
			case EndType.Win:
				UI.victoryPanel.Show();
				break;
			case EndType.Lose:
				UI.endGamePanel.Show();
				break;
		}
		finished = true;
		Destroy(this.gameObject, 1);
	}

	public void StartAnimation(GameObject nb)
	{
		GetComponent<RectTransform>().pivot = new Vector2(0, 0);
		transform.position = nb.transform.position;
		GetComponent<RectTransform>().sizeDelta = new Vector2(nb.GetComponent<RectTransform>().rect.width, nb.GetComponent<RectTransform>().rect.height);
		GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "" + nb.GetComponent<NumberButton>().number;
		transform.localScale = Vector3.one;
		GetComponent<ThemedUIElement>().Apply();
	}

	private void Update()
	{
		GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
		// Each frame covers 8 × deltaTime of the remaining gap; at 60 fps that is about 13%, so
		// the approach slows as it nears the target.
		transform.position = Vector2.Lerp(transform.position, GameObject.FindObjectOfType<EndScoreDisplayer>().transform.position, 8 * Time.deltaTime);
		GetComponent<RectTransform>().sizeDelta = Vector2.Lerp(GetComponent<RectTransform>().sizeDelta, new Vector2(GameObject.FindObjectOfType<EndScoreDisplayer>().GetComponent<RectTransform>().rect.width, GameObject.FindObjectOfType<EndScoreDisplayer>().GetComponent<RectTransform>().rect.height), 8 * Time.deltaTime);

		if (Vector2.Distance(transform.position, GameObject.FindObjectOfType<EndScoreDisplayer>().transform.position) < 0.1f && !finished)
		{
			Finish();
		}
	}
}
