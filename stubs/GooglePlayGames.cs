// Stand-in for the Play Games sign-in service: sign-in succeeds at once, and scores and achievement
// progress are kept in memory, the last value per id, while the user is signed in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in succeeds at once, with no network and no failure path, unlike the real Play
			// Games platform.
			authenticated = true;
			if (callback != null) callback(true);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static PlayGamesPlatform Activate()
		{
			if (Instance == null) Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut()
		{
			user.authenticated = false;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) Scores[board] = score;
			if (callback != null) callback(user.authenticated);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (user.authenticated) Progress[id] = progress;
			if (callback != null) callback(user.authenticated);
		}

		/// <summary>
		/// Logs each stored score in id order instead of opening the leaderboard screen that the
		/// real platform shows.
		/// </summary>
		public void ShowLeaderboardUI()
		{
			if (Scores.Count == 0) Debug.Log("Leaderboards: no scores");
			foreach (string id in Scores.Keys.OrderBy(k => k, StringComparer.Ordinal))
			{
				Debug.Log("Leaderboard " + id + ": " + Scores[id].ToString(CultureInfo.InvariantCulture));
			}
		}

		public void ShowAchievementsUI()
		{
			if (Progress.Count == 0) Debug.Log("Achievements: no progress");
			foreach (string id in Progress.Keys.OrderBy(k => k, StringComparer.Ordinal))
			{
				Debug.Log("Achievement " + id + ": " + Progress[id].ToString(CultureInfo.InvariantCulture));
			}
		}
	}
}
