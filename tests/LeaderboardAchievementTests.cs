/*
 * Drives LeaderboardAchievement through the stub engine: each test saves progress in PlayerPrefs,
 * may set GUI.click, then sends Start and OnGUI to the object that MenuScene.Build returns. The
 * constructor wipes PlayerPrefs, clears the click, builds the scene again and puts a new
 * PlayGamesPlatform in Instance, so each test starts clean. Assertions read that platform's call
 * log, unlocks and best scores, and saved keys such as Authenticated and PostScore.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class LeaderboardAchievementTests {

	readonly GameObject scene;
	readonly PlayGamesPlatform platform = PlayGamesPlatform.Instance = new PlayGamesPlatform ();

	public LeaderboardAchievementTests ()
	{
		PlayerPrefs.DeleteAll ();
		GUI.click = null;
		scene = MenuScene.Build ();
	}

	static void Save (params (string key, int value)[] progress)
	{
		foreach ((string key, int value) in progress)
			PlayerPrefs.SetInt (key, value);
	}

	[Fact]
	public void FirstLaunchSignsInAndLaterLaunchesRenewIt ()
	{
		scene.SendMessage ("Start");
		Assert.Equal (1, PlayerPrefs.GetInt ("Authenticated"));
		// A new, unsigned platform stands for the next launch; it unlocks level-4 only if Start
		// signs in again, since ReportProgress unlocks nothing while unsigned.
		PlayGamesPlatform later = PlayGamesPlatform.Instance = new PlayGamesPlatform ();
		Save (("Level4", 2));
		scene.SendMessage ("Start");
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "level-4" }, later.unlocked);
	}

	[Fact]
	public void AchievementsReachedAreUnlockedOnce ()
	{
		foreach (string level in new[] { "Level4", "Level5", "Level7", "Level8", "Level9", "Level10", "Level11", "Level12", "Level13", "Level15" })
			Save ((level, 2));
		scene.SendMessage ("Start");
		// This platform never signed in and answers false to each report, so the ten level reports
		// are expected to be sent again in the next frame.
		Social.Active = new PlayGamesPlatform ();
		scene.SendMessage ("OnGUI");
		Social.Active = platform;
		Save (("HeadShots", 100), ("TotalKills", 100), ("Gold", 100), ("TotalCash", 20000), ("Cash", 5000), ("HealthPacks", 100), ("AmmoPacks", 1000), ("AllheadShots", 2));
		scene.SendMessage ("OnGUI");
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "level-4", "level-5", "level-7", "level-8", "level-9", "level-10", "level-11", "level-12", "level-13", "level-15",
			"headshots-50", "headshots-100", "kills-100", "gold-100-bars", "total-cash-20000", "cash-5000", "health-packs-100", "bullets-1000", "all-headshots" }, platform.unlocked);
		// 20 is the one sign-in plus the 19 reports of the first frame on platform; the last frame
		// sends none.
		Assert.Equal (20, platform.calls.Count);
	}

	[Fact]
	public void PostScoreSendsTheSixScoresOnce ()
	{
		Save (("PostScore", 1), ("TotalCash", 1), ("Gold", 2), ("LevelsClearedMax", 3), ("HealthUsed", 4), ("TotalKills", 5), ("HeadShots", 6));
		scene.SendMessage ("Start");
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "master-assassin", "gold-max", "levels-cleared-max", "health-packs", "total-kills", "head-shots" }, platform.scores.Keys);
		// The values trace each key to its board: TotalCash 1 to master-assassin, Gold 2 to
		// gold-max, on to HeadShots 6 to head-shots.
		Assert.Equal (new long[] { 1, 2, 3, 4, 5, 6 }, platform.scores.Values);
		Assert.Equal (0, PlayerPrefs.GetInt ("PostScore"));
	}

	[Theory]
	[InlineData (50, "ShowAchievementsUI")]
	[InlineData (200, "ShowLeaderboardUI")]
	public void ButtonSignsInThenShowsItsScreen (float x, string screen)
	{
		Save (("A", 1));
		scene.SendMessage ("Start");
		GUI.click = (x, 30);
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "Authenticate: signed in", screen }, platform.calls);
		Assert.Equal (1, PlayerPrefs.GetInt ("Authenticated"));
	}

	[Fact]
	public void RefusedSignInKeepsAuthenticatedAtZeroAndReportsNothing ()
	{
		platform.refusesSignIn = true;
		Save (("Level4", 2), ("PostScore", 1));
		scene.SendMessage ("Start");
		// The single refused entry means neither the second Start nor OnGUI calls the platform
		// again, though Level4 and PostScore are saved.
		scene.SendMessage ("Start");
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "Authenticate: refused" }, platform.calls);
		Assert.Equal (0, PlayerPrefs.GetInt ("Authenticated"));
	}

	[Theory]
	[InlineData ("isExit")]
	[InlineData ("ishelp")]
	[InlineData ("isSettings")]
	[InlineData ("isEnergyRefill")]
	[InlineData ("isStore")]
	public void OpenMenuStopsReportsAndButtons (string menu)
	{
		// Find returns the newest Main Camera, the one this test built.
		typeof (MenuManager).GetField (menu).SetValue (GameObject.Find ("Main Camera").GetComponent<MenuManager> (), true);
		Save (("Level4", 2), ("PostScore", 1));
		scene.SendMessage ("Start");
		GUI.click = (50, 30);
		scene.SendMessage ("OnGUI");
		Assert.Equal (new[] { "Authenticate: signed in" }, platform.calls);
		// Still 1, so no scores were posted.
		Assert.Equal (1, PlayerPrefs.GetInt ("PostScore"));
	}
}
