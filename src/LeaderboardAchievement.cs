/*
 * Signs the player in to Google Play Games, reports achievements and leaderboard scores from
 * counters and flags kept in PlayerPrefs, and draws two buttons that open the platform's
 * achievements and leaderboard screens. Start activates the platform, may start one sign-in, and
 * finds the MenuManager that OnGUI reads. The "Authenticated" key, written only by the sign-in
 * callbacks, gates every report. OnGUI does nothing while the menu has its exit, help, settings,
 * energy refill or store panel open.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardAchievement : MonoBehaviour {

	/// <summary>
	/// Indexed 0 through 9 in OnGUI, so it needs at least ten entries once those level checks can
	/// pass.
	/// </summary>
	public string[] levelAchievementID;
	/// <summary>
	/// Fields 8 to 16 are passed to Social.ReportProgress, while fields 17 to 22 are passed to
	/// Social.ReportScore.
	/// </summary>
	public string headshots50AID;
	public string headshots100AID;
	public string kills100AID;
	public string gold100barsAID;
	public string totalCash20000AID;
	public string currentCash5000AID;
	public string healthpacks100AID;
	public string bullets1000AID;
	public string allHeadshotsAID;
	public string MasterAssassinLID;
	public string GoldMaxLID;
	public string LevelsClearedMaxLID;
	public string HealthPacksLID;
	public string TotalKillsLID;
	public string HeadShotsLID;
	/// <summary>
	/// Set in Start; if no "Main Camera" with a MenuManager exists, OnGUI throws on its first
	/// check.
	/// </summary>
	private MenuManager menuScript;
	public GUISkin leaderguiSkin;

	// Use this for initialization
	void Start () 
	{
		// Makes Play Games the implementation behind Social, so it must come before any Social
		// call below.
		PlayGamesPlatform.Activate ();
		PlayGamesPlatform.DebugLogEnabled = true;

		// "A" blocks repeat sign-in attempts at startup. First launch: A is 0, so sign-in starts
		// and A becomes 1. If that succeeded, the next launch sees Authenticated 1, resets A to 0
		// and signs in again. If it failed, A stays 1 and only the buttons retry.
		if (PlayerPrefs.GetInt ("Authenticated") == 1)
			PlayerPrefs.SetInt ("A", 0);
		if (PlayerPrefs.GetInt ("A") == 0) {
			Social.localUser.Authenticate ((bool success) =>
		                               {
				if (success) {
					PlayerPrefs.SetInt ("Authenticated", 1);
				} else {
					PlayerPrefs.SetInt ("Authenticated", 0);
				}
			});
			// Set as soon as the asynchronous sign-in starts, before its result is known.
			PlayerPrefs.SetInt ("A", 1);
		}
		menuScript = GameObject.Find ("Main Camera").GetComponent<MenuManager>();
	}

	void OnGUI ()
	{
		if (!menuScript.isExit && !menuScript.ishelp && !menuScript.isSettings && !menuScript.isEnergyRefill && !menuScript.isStore) 
		{
			if (PlayerPrefs.GetInt("Authenticated") == 1)
			{
				// "LevelAchievements" counts granted level achievements. Step i runs only while
				// the counter is at most i, so reaching i+1 retires it. Until a success callback
				// arrives, the report is resent on every OnGUI call. Callbacks write fixed values,
				// not maxima, so the last to arrive sets the counter.
				if(PlayerPrefs.GetInt("Level4") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 0)
				{
					Social.ReportProgress(levelAchievementID[0], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",1);
					});
				}
				if(PlayerPrefs.GetInt("Level5") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 1)
				{
					Social.ReportProgress(levelAchievementID[1], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",2);
					});
				}
				if(PlayerPrefs.GetInt("Level7") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 2)
				{
					Social.ReportProgress(levelAchievementID[2], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",3);
					});
				}
				if(PlayerPrefs.GetInt("Level8") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 3)
				{
					Social.ReportProgress(levelAchievementID[3], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",4);
					});
				}
				if(PlayerPrefs.GetInt("Level9") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 4)
				{
					Social.ReportProgress(levelAchievementID[4], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",5);
					});
				}
				if(PlayerPrefs.GetInt("Level10") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 5)
				{
					Social.ReportProgress(levelAchievementID[5], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",6);
					});
				}
				if(PlayerPrefs.GetInt("Level11") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 6)
				{
					Social.ReportProgress(levelAchievementID[6], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",7);
					});
				}
				if(PlayerPrefs.GetInt("Level12") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 7)
				{
					Social.ReportProgress(levelAchievementID[7], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",8);
					});
				}
				if(PlayerPrefs.GetInt("Level13") == 2 && PlayerPrefs.GetInt("LevelAchievements") <= 8)
				{
					Social.ReportProgress(levelAchievementID[8], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",9);
					});
				}
				if(PlayerPrefs.GetInt("Level15") == 2  && PlayerPrefs.GetInt("LevelAchievements") <= 9)
				{
					Social.ReportProgress(levelAchievementID[9], 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetInt("LevelAchievements",10);
					});
				}
				// GetString returns an empty string for a missing key, so each report repeats
				// until its success callback stores "done".
				if(PlayerPrefs.GetInt("HeadShots") >= 50 && PlayerPrefs.GetString("headshot") == string.Empty )
				{
					Social.ReportProgress(headshots50AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("headshot","done");
					});
				}
				if(PlayerPrefs.GetInt("HeadShots") >= 100 && PlayerPrefs.GetString("headshot100") == string.Empty)
				{
					Social.ReportProgress(headshots100AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("headshot100","done");
					});
				}
				if(PlayerPrefs.GetInt("TotalKills") >= 100 && PlayerPrefs.GetString("kills100") == string.Empty)
				{
					Social.ReportProgress(kills100AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("kills100","done");
					});
				}
				if(PlayerPrefs.GetInt("Gold") >= 100 && PlayerPrefs.GetString("goldbar100") == string.Empty)
				{
					Social.ReportProgress(gold100barsAID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("goldbar100","done");
					});
				}
				if(PlayerPrefs.GetInt("TotalCash") >= 20000 && PlayerPrefs.GetString("totalcash20000") == string.Empty)
				{
					Social.ReportProgress(totalCash20000AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("totalcash20000","done");
					});
				}
				if (PlayerPrefs.GetInt("Cash") >= 5000 && PlayerPrefs.GetString("cash5000") == string.Empty)
				{
					Social.ReportProgress(currentCash5000AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("cash5000","done");
					});
				}
				if(PlayerPrefs.GetInt("HealthPacks") >= 100 && PlayerPrefs.GetString("health100") == string.Empty)
				{
					Social.ReportProgress(healthpacks100AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("health100","done");
					});
				}
				if(PlayerPrefs.GetInt("AmmoPacks") >= 1000 && PlayerPrefs.GetString("ammo1000") == string.Empty)
				{
					Social.ReportProgress(bullets1000AID, 100.0f,(bool success) =>{ if (success)
						PlayerPrefs.SetString("ammo1000","done");
					});
				}
				// Unlike the checks above, the flag is set without waiting for the result, so this
				// report is sent only once.
				if(PlayerPrefs.GetInt("AllheadShots") == 2 && PlayerPrefs.GetString("allhead") == string.Empty)
				{
					Social.ReportProgress(allHeadshotsAID, 100.0f,(bool success) =>{} );
					PlayerPrefs.SetString("allhead","done");
				}
			}
			
			// Sizes scale with the screen: at 1920x1080 the button sits at (9.6, 32.4) and is
			// 307.2 by 43.2 pixels. The label is empty, so customStyles[1] supplies its look.
			if (GUI.Button (new Rect(Screen.width *0.005f, Screen.height * 0.03f, Screen.width*0.16f , Screen.height*0.04f), string.Empty,leaderguiSkin.customStyles[1])) 
			{
				// Sign-in is asynchronous, and the achievements screen is requested at once
				// without waiting for it.
				if (PlayerPrefs.GetInt("Authenticated") == 0)
				{
					Social.localUser.Authenticate ((bool success) =>
					{
						if (success) {
							PlayerPrefs.SetInt ("Authenticated", 1);
						} else {
							PlayerPrefs.SetInt ("Authenticated", 0);
						}
					});
				}
				Social.ShowAchievementsUI();
			}
			// "PostScore" is cleared before posting, so each request posts the six scores once
			// whatever the results.
			if (PlayerPrefs.GetInt("PostScore") == 1 && PlayerPrefs.GetInt("Authenticated") == 1) 
			{
				PlayerPrefs.SetInt("PostScore" , 0);
				Social.ReportScore (PlayerPrefs.GetInt ("TotalCash"),MasterAssassinLID,(bool success) =>{});
				Social.ReportScore (PlayerPrefs.GetInt ("Gold"),GoldMaxLID,(bool success) =>{});
				Social.ReportScore (PlayerPrefs.GetInt ("LevelsClearedMax"),LevelsClearedMaxLID,(bool success) =>{});
				Social.ReportScore (PlayerPrefs.GetInt ("HealthUsed"),HealthPacksLID,(bool success) =>{});
				Social.ReportScore (PlayerPrefs.GetInt ("TotalKills"),TotalKillsLID,(bool success) =>{});
				Social.ReportScore (PlayerPrefs.GetInt ("HeadShots"),HeadShotsLID,(bool success) =>{});
			}
			// The x of 0.1725 equals 0.005 plus the first button's width of 0.16 plus a gap of
			// 0.0075, which places this button to the right of the first.
			if (GUI.Button (new Rect(Screen.width * 0.1725f, Screen.height * 0.03f, Screen.width*0.16f , Screen.height*0.04f), string.Empty,leaderguiSkin.customStyles[2]))
			{
				if (PlayerPrefs.GetInt("Authenticated") == 0)
				{
					Social.localUser.Authenticate ((bool success) =>
					{
						if(success)
						{
							PlayerPrefs.SetInt("Authenticated",1);
						}
						else
						{
							PlayerPrefs.SetInt("Authenticated",0);
						}
					});
				}
				Social.ShowLeaderboardUI();
			}
		}
	}
}
