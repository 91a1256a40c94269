// A plain stand-in for the Google Play Games plugin and its sign-in service, which can't be had here.
// It keeps in memory what a signed-in player unlocks and scores, and prints its screens to the console.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public static bool DebugLogEnabled;
		public bool refusesSignIn;
		bool authenticated;
		public readonly List<string> calls = new List<string> ();
		public readonly List<string> unlocked = new List<string> ();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long> ();

		public static void Activate ()
		{
			Social.Active = Instance;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		void Log (string call)
		{
			calls.Add (call);
			if (DebugLogEnabled)
				Console.WriteLine ("[Play Games] " + call);
		}

		public void Authenticate (Action<bool> callback)
		{
			authenticated = !refusesSignIn;
			Log ("Authenticate: " + (authenticated ? "signed in" : "refused"));
			// Calls back before returning; the plugin itself reports sign-in later, once its
			// asynchronous sign-in flow ends.
			callback (authenticated);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Log ("ReportProgress " + achievementID + " " + progress);
			if (authenticated && progress >= 100 && !unlocked.Contains (achievementID))
				unlocked.Add (achievementID);
			callback (authenticated);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			Log ("ReportScore " + board + " " + score);
			if (authenticated && (!scores.TryGetValue (board, out long best) || score > best))
				scores[board] = score;
			callback (authenticated);
		}

		public void ShowAchievementsUI ()
		{
			Log ("ShowAchievementsUI");
			Console.WriteLine (authenticated ? "Achievements unlocked: " + string.Join (", ", unlocked) : "Achievements: not signed in");
		}

		public void ShowLeaderboardUI ()
		{
			Log ("ShowLeaderboardUI");
			Console.WriteLine (authenticated ? "Leaderboards: " + string.Join (", ", scores) : "Leaderboards: not signed in");
		}
	}
}
