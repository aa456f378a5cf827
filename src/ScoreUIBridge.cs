/*
 * Keeps each signed-in player's best game under scores/{game}/{userId} as name, score and board,
 * and reads back that board and the top scores for the scores page. Each method is async void:
 * callers don't wait, and the view's field is set once the database answers; with no signed-in
 * user nothing is written and the views get empty data.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Auth;
using Firebase.Database;

/// <summary>
/// Sits between the scores stored under scores/{game}/{userId} and the UI: keeps each signed-in
/// player's best game and loads their board and the leaderboard.
/// </summary>
public static class ScoreUIBridge
{
	public static async void KeepScore(string game, int score, string board)
	{
		var user = FirebaseAuth.DefaultInstance.CurrentUser;
		if (user == null)
			return;
		var reference = FirebaseDatabase.DefaultInstance.GetReference("scores").Child(game).Child(user.UserId);
		var kept = (await reference.GetValueAsync()).Child("score");
		// Database integers come back as long; a lower new score keeps the stored game, and an
		// equal or higher one replaces it.
		if (kept.Exists && (long)kept.Value > score)
			return;
		await reference.SetValueAsync(new Dictionary<string, object> { { "name", user.DisplayName }, { "score", score }, { "board", board } });
	}

	public static async void LoadGameImageView(string game, GameImageView view)
	{
		var user = FirebaseAuth.DefaultInstance.CurrentUser;
		if (user == null)
		{
			view.gameData = "";
			return;
		}
		var board = await FirebaseDatabase.DefaultInstance.GetReference("scores").Child(game).Child(user.UserId).Child("board").GetValueAsync();
		view.gameData = board.Value as string ?? "";
	}

	public static async void LoadUserRanking(string game, RankingListView view, int count)
	{
		var data = new List<UserScoreData>();
		if (FirebaseAuth.DefaultInstance.CurrentUser != null)
		{
			var scores = await FirebaseDatabase.DefaultInstance.GetReference("scores").Child(game).GetValueAsync();
			foreach (var entry in scores.Children.OrderByDescending(s => (long)s.Child("score").Value).Take(count))
			{
				// index is taken from the count before adding, so ranks run 1, 2, 3 in score
				// order.
				data.Add(new UserScoreData { userId = entry.Key, name = entry.Child("name").Value as string, score = (int)(long)entry.Child("score").Value, index = data.Count + 1 });
			}
		}
		view.data = data;
	}
}
