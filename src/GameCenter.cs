using UnityEngine;

/// <summary>
/// Reports the player's score to the game's leaderboard.
/// </summary>
public class GameCenter {

	public const string LeaderboardId = "WordsScore";

	public static void uploadDataToGameCenter(int score){
		Social.ReportScore (score, LeaderboardId, success => {
			Debug.Log (success ? "Score reported " + score : "Score report failed " + score);
		});
	}
}
