// Stand-in for the Google Play Games sign-in and leaderboard SDK (GooglePlayGames): Activate makes
// it Social.Active, Authenticate signs a local player in, ReportScore keeps each board's best and
// ShowLeaderboardUI prints the board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static bool DebugLogEnabled;
		readonly Dictionary<string, long> best = new Dictionary<string, long> ();

		public static void Activate () {
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform ();
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Debug.Log ("sign-in: local player");
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (!best.ContainsKey (board) || score > best [board])
				best [board] = score;
			callback (true);
		}

		public void ShowLeaderboardUI (string board) {
			Debug.Log ("leaderboard " + board + ": best " + (best.ContainsKey (board) ? best [board] : 0));
		}
	}
}
