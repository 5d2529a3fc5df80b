// Stand-in for the Google Play Games plugin (GooglePlayGames), a sign-in service that can't be
// had here: sign-in succeeds, reported scores are kept per board (the best one), and showing a
// board is logged.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

		public static void Activate()
		{
			Social.Active = Instance;
			Debug.Log("Play Games activated");
		}

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Play Games signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
			Debug.Log("score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(string board) => Debug.Log("leaderboard " + board + " shown, best " + boards.GetValueOrDefault(board));
	}
}
