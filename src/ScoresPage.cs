/*
 * Pages through the games sizes, and Open, NextLevel and PreviousLevel each repeat the same
 * refresh for games[index]: mark the image view as loading, which clears its grid, request its
 * data and the top 5 user ranking keyed by the size's ToString, set the title and give the grid
 * one column per gameSize.x. NextLevel stops at the last entry and PreviousLevel at 0.
 */
using UnityEngine;

/// <summary>
/// The score viewer's dialog
/// </summary>
public class ScoresPage : Page
{
	public TMPro.TextMeshProUGUI gameNameText;
	public GameImageView gameImageView;
	public RankingListView rankingListView;

	public Table[] games;

	public int index;

	public override void Open()
	{
		base.Open();

		// gameSize must be set before the load, since the gameData setter needs gameSize.x ×
		// gameSize.y cells, e.g. 25 for a 5x5 size.
		gameImageView.gameSize = games[index];
		gameImageView.loading = true;
		ScoreUIBridge.LoadGameImageView(games[index].ToString(), gameImageView);
		ScoreUIBridge.LoadUserRanking(games[index].ToString(), rankingListView, 5);
		gameNameText.text = games[index].ToString();
		gameImageView.GetComponent<UnityEngine.UI.AutoExpandGridLayoutGroup>().constraintCount = gameImageView.gameSize.x;
	}

	public void NextLevel()
	{
		if(index >= games.Length - 1)
		{
			return;
		}
		index++;
		gameImageView.loading = true;
		gameImageView.gameSize = games[index];
		ScoreUIBridge.LoadGameImageView(games[index].ToString(), gameImageView);
		ScoreUIBridge.LoadUserRanking(games[index].ToString(), rankingListView, 5);
		gameNameText.text = games[index].ToString();
		gameImageView.GetComponent<UnityEngine.UI.AutoExpandGridLayoutGroup>().constraintCount = gameImageView.gameSize.x;
	}

	public void PreviousLevel()
	{
		if (index == 0)
		{
			return;
		}
		index--;
		gameImageView.loading = true;
		gameImageView.gameSize = games[index];
		ScoreUIBridge.LoadGameImageView(games[index].ToString(), gameImageView);
		ScoreUIBridge.LoadUserRanking(games[index].ToString(), rankingListView, 5);
		gameNameText.text = games[index].ToString();
		gameImageView.GetComponent<UnityEngine.UI.AutoExpandGridLayoutGroup>().constraintCount = gameImageView.gameSize.x;
	}
}
