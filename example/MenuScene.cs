// The engine's part for the menu scene, as the README's Start tells.
using UnityEngine;

public static class MenuScene {

	/// <summary>
	/// Adds a Main Camera holding a MenuManager and returns a Leaderboards object whose
	/// LeaderboardAchievement gets a skin and its achievement and leaderboard IDs.
	/// </summary>
	public static GameObject Build ()
	{
		new GameObject ("Main Camera").AddComponent<MenuManager> ();
		GameObject leaderboards = new GameObject ("Leaderboards");
		LeaderboardAchievement script = leaderboards.AddComponent<LeaderboardAchievement> ();
		script.leaderguiSkin = new GUISkin { customStyles = new[] { new GUIStyle (), new GUIStyle (), new GUIStyle () } };
		// These follow the order of the saved keys Level4 to Level15 that the tests use, with no 6
		// or 14.
		script.levelAchievementID = new[] { "level-4", "level-5", "level-7", "level-8", "level-9", "level-10", "level-11", "level-12", "level-13", "level-15" };
		script.headshots50AID = "headshots-50";
		script.headshots100AID = "headshots-100";
		script.kills100AID = "kills-100";
		script.gold100barsAID = "gold-100-bars";
		script.totalCash20000AID = "total-cash-20000";
		script.currentCash5000AID = "cash-5000";
		script.healthpacks100AID = "health-packs-100";
		script.bullets1000AID = "bullets-1000";
		script.allHeadshotsAID = "all-headshots";
		script.MasterAssassinLID = "master-assassin";
		script.GoldMaxLID = "gold-max";
		script.LevelsClearedMaxLID = "levels-cleared-max";
		script.HealthPacksLID = "health-packs";
		script.TotalKillsLID = "total-kills";
		script.HeadShotsLID = "head-shots";
		return leaderboards;
	}

	/// <summary>
	/// Saves key=value arguments first, then runs Start and one OnGUI frame, then one more OnGUI
	/// frame for each x,y argument, clicked at that point; for example, Level4=2 50,30 saves Level4
	/// as 2 and then clicks at (50, 30).
	/// </summary>
	static void Main (string[] args)
	{
		GameObject leaderboards = Build ();
		foreach (string arg in args) {
			// Splits into at most two parts, so a=b=c saves key a with the text b=c.
			string[] pair = arg.Split ('=', 2);
			if (pair.Length == 2) {
				if (int.TryParse (pair[1], out int number))
					PlayerPrefs.SetInt (pair[0], number);
				else
					PlayerPrefs.SetString (pair[0], pair[1]);
			}
		}
		leaderboards.SendMessage ("Start");
		leaderboards.SendMessage ("OnGUI");
		foreach (string arg in args) {
			string[] point = arg.Split (',');
			// An argument with = is skipped here even if it has one comma.
			if (!arg.Contains ('=') && point.Length == 2) {
				GUI.click = (float.Parse (point[0]), float.Parse (point[1]));
				leaderboards.SendMessage ("OnGUI");
			}
		}
	}
}
