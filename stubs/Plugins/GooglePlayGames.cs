// Stand-in for the Google Play Games plug-in (sign-in and leaderboard service): the local
// platform's player and in-memory scores; the leaderboard UI is written to the log.
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Activate()
		{
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public void ShowLeaderboardUI(string board)
		{
			var board_scores = scores.ContainsKey(board) ? scores[board].OrderByDescending(s => s) : Enumerable.Empty<long>();
			Debug.Log("leaderboard " + board + ": " + string.Join(", ", board_scores));
		}
	}
}
