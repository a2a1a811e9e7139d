/*
 * Drives a level's start and end screens and records the results. On Start it plays an intro text
 * fade and reads the Steam stat playerRespectPoints. Update pumps Steam callbacks and watches the
 * player's HP and Finished flag, and the first of these to trigger starts Dead or fin_round. Both
 * endings add the run's points to the stat, store it and look up the "playerRespect" leaderboard.
 * The asynchronous result reaches OnFindLeaderboard, which uploads the score. On finish, the
 * highest campaign level is saved to data.sqlite and a reward is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Data;
using Mono.Data.Sqlite;
using Steamworks;

public class level_infos : MonoBehaviour
{ 
	/// <summary>
	/// Set when an ending starts. Both checks in Update require it to be false, so only one ending
	/// coroutine ever runs.
	/// </summary>
	private bool deading;
	public GameObject stats;
	public GameObject reward;

	/// <summary>
	/// Ensures the Steam stat update and leaderboard upload run at most once per level.
	/// </summary>
	private bool sentToSteam;

	private SteamLeaderboard_t m_CurrentLeaderboard;
	private CallResult<LeaderboardFindResult_t> m_callResultFindLeaderboard;
	private SteamAPICall_t hSteamAPICall;
	/// <summary>
	/// Read from Steam in Start, then increased by this run's points before the upload.
	/// </summary>
	private int numRespect;

	public void OnFindLeaderboard(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		// Stores the handle from the find result and uploads immediately with it.
		m_CurrentLeaderboard = pCallback.m_hSteamLeaderboard;
		SendPointsToLeaderboard(m_CurrentLeaderboard);
	}

	public void SearchForLeaderboard()
	{
		Screen.lockCursor = false; Cursor.visible = true;
		int knockout_pts = (int)GameObject.Find("PLAYER").GetComponent<player_contr>().local_knockout_pts;
		int series_pts = (int)GameObject.Find("PLAYER").GetComponent<player_contr>().local_knockout_series_pts;
		int lucky_pts = (int)GameObject.Find("PLAYER").GetComponent<player_contr>().local_lucky_man;
		int money_pts = (int)GameObject.Find("PLAYER").GetComponent<player_contr>().local_money_pts;
		int fly_pts = (int)GameObject.Find("PLAYER").GetComponent<player_contr>().local_space_fly;
		// For example, 10 + 5 + 0 + 20 + 3 = 38 points are added to the respect total.
		int diff = knockout_pts + series_pts + lucky_pts + money_pts + fly_pts;
		numRespect += diff;
		SteamUserStats.SetStat("playerRespectPoints", numRespect);
		SteamUserStats.StoreStats();
		// FindLeaderboard returns a call handle straight away. Binding it to the CallResult routes
		// the result to OnFindLeaderboard once RunCallbacks runs in Update.
		hSteamAPICall = SteamUserStats.FindLeaderboard("playerRespect");
		m_callResultFindLeaderboard.Set(hSteamAPICall);
	}

	public void SendPointsToLeaderboard(SteamLeaderboard_t leaderboard)
	{
		// KeepBest makes Steam keep the higher of the stored score and numRespect. No detail
		// values are sent.
		SteamUserStats.UploadLeaderboardScore(leaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, numRespect, null, 0);
	}

	void sendingToSteam()
	{
		// The CallResult is created before the search so SearchForLeaderboard can bind its handle.
		m_callResultFindLeaderboard = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
		// SearchForLeaderboard is called whether or not SteamAPI.Init succeeds.
		if (!SteamManager.Initialized) { if (SteamAPI.Init()) { Debug.Log("Инициализирован"); } SearchForLeaderboard(); } else { SearchForLeaderboard(); }
	}
	
	void update_last_finished_level()
	{
		// Stays 0 if no row with id 1 exists, so any positive campaign level counts as new.
		int test_last_finished = 0;
		string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/data.sqlite";
		using (IDbConnection dbconn = new SqliteConnection(conn))
		{
			dbconn.Open();

			string sqlQuery = string.Empty;
			sqlQuery = "SELECT last_level FROM levels_data WHERE id=1";

			using (IDbCommand dbcmd = dbconn.CreateCommand())
			{
				dbcmd.CommandText = sqlQuery;
				using (IDataReader reader = dbcmd.ExecuteReader())
				{
					while (reader.Read())
					{
						// If the query returned several rows, the last one read would win.
						test_last_finished = reader.GetInt32(0);
					}
				}
			}

			// The stored level is only ever raised, never lowered.
			if (LevelData.CampaignLevel > test_last_finished)
			{
				sqlQuery = "UPDATE levels_data SET last_level = @last_level WHERE id=1";
				using (IDbCommand dbcmd = dbconn.CreateCommand())
				{
					dbcmd.CommandText = sqlQuery;
					IDbDataParameter levelParam = dbcmd.CreateParameter();
					levelParam.ParameterName = "@last_level";
					levelParam.Value = LevelData.CampaignLevel;
					dbcmd.Parameters.Add(levelParam);
					// An UPDATE returns no rows, so this read loop body does not run.
					using (IDataReader reader = dbcmd.ExecuteReader())
					{
						while (reader.Read())
						{
							Debug.Log(reader);
						}
					}
				}
			}
			dbconn.Close();
		}
		// Rewards apply only when LevelMode is 1.
		if (LevelData.LevelMode == 1)
		{
			if (LevelData.CampaignLevel > test_last_finished)
			{
				// Milestone rewards appear only the first time a level is beyond the stored one.
				// Levels 10, 20 and 30 show cub_1, levels 40 and 50 show cub_2, and level 60 shows
				// cub_3.
				if ((LevelData.CampaignLevel == 10) || (LevelData.CampaignLevel == 20) || (LevelData.CampaignLevel == 30))
				{
					reward.SetActive(true);
					reward.transform.Find("cub_2").gameObject.SetActive(false);
					reward.transform.Find("cub_3").gameObject.SetActive(false);
					reward.transform.Find("money").gameObject.SetActive(false);
				}
				if ((LevelData.CampaignLevel == 40) || (LevelData.CampaignLevel == 50))
				{
					reward.SetActive(true);
					reward.transform.Find("cub_1").gameObject.SetActive(false);
					reward.transform.Find("cub_3").gameObject.SetActive(false);
					reward.transform.Find("money").gameObject.SetActive(false);
				}
				if (LevelData.CampaignLevel == 60)
				{
					reward.SetActive(true);
					reward.transform.Find("cub_1").gameObject.SetActive(false);
					reward.transform.Find("cub_2").gameObject.SetActive(false);
					reward.transform.Find("money").gameObject.SetActive(false);
				}
			}

			// Non-milestone levels pay money on every completion, without the first-time check.
			// For example, LevelType 1 at difficulty 3 gives 50 + 50 = 100. An unknown type or
			// difficulty adds 0.
			if ((LevelData.CampaignLevel != 10) && (LevelData.CampaignLevel != 20) && (LevelData.CampaignLevel != 30) && (LevelData.CampaignLevel != 40) && (LevelData.CampaignLevel != 50) && (LevelData.CampaignLevel != 60))
			{
				reward.SetActive(true);
				reward.transform.Find("cub_1").gameObject.SetActive(false);
				reward.transform.Find("cub_2").gameObject.SetActive(false);
				reward.transform.Find("cub_3").gameObject.SetActive(false);
				int reward_money = 0;
				if (LevelData.LevelType == 1) { reward_money += 50; }
				else if (LevelData.LevelType == 2) { reward_money += 20; }
				else if (LevelData.LevelType == 3) { reward_money += 20; }

				if (LevelData.LevelDifficulty == 1) { reward_money += 10; }
				else if (LevelData.LevelDifficulty == 2) { reward_money += 30; }
				else if (LevelData.LevelDifficulty == 3) { reward_money += 50; }
				else if (LevelData.LevelDifficulty == 4) { reward_money += 100; }
				reward.transform.Find("money/num").GetComponent<Text>().text = string.Empty + reward_money;
				// The money is added to personal_params[12].
				GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[12] += reward_money;
			}
		}
	}

    System.Collections.IEnumerator Level_start()
    {
        // Level types 1–4 show text 93 and later send message 9. Any other type shows a blank
        // text.
        if ((LevelData.LevelType > 0) && (LevelData.LevelType < 5))
        {
            transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(93);
        }
        else
        {
            transform.Find("Text").GetComponent<Text>().text = string.Empty;
        }
        transform.Find("Text").GetComponent<CanvasRenderer>().SetAlpha(1f);
        yield return new WaitForSeconds(2.0f);
        if ((LevelData.LevelType > 0) && (LevelData.LevelType < 5))
        {
            GameObject.Find("PLAYER").GetComponent<player_contr>().message_send(9);
        }
        transform.Find("Text").GetComponent<Text>().enabled = true;
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        // Alpha steps from 1.0 down to 0.1 over ten 0.05-second waits, and then the text is
        // hidden.
        for (int i = 0; i < 10; i++)
        {
            transform.Find("Text").GetComponent<CanvasRenderer>().SetAlpha(1f - (i * 0.1f));
            yield return new WaitForSeconds(0.05f);
        }
        transform.Find("Text").GetComponent<Text>().enabled = false;
        GetComponent<Animator>().enabled = false;
    }

    System.Collections.IEnumerator Dead()
    {
		GameObject.Find("Main Camera").GetComponent<auto_music_changer>().Game = false;
		GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();
		if (GameObject.Find("CANVAS_GAME/GUI_Timer"))
		{
			GameObject.Find("CANVAS_GAME/GUI_Timer").SetActive(false);
		}
        GameObject.Find("CANVAS_GAME/Panel_left_top").SetActive(false);
        GameObject.Find("CANVAS_GAME/active_under").SetActive(false);
        GameObject.Find("PLAYER").GetComponent<player_contr>().message_send(10);
        yield return new WaitForSeconds(1.0f);
		transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(94);
        transform.Find("Text").GetComponent<Text>().color = new Color(0.9f, 0.24f, 0.24f);
        transform.Find("Text").GetComponent<CanvasRenderer>().SetAlpha(1f);
        transform.Find("Text").GetComponent<Text>().enabled = true;
        GetComponent<Animator>().enabled = true;
		stats.SetActive(true);
		// On death, the delayed save starts before the stats are shown and before the Steam
		// upload.
		GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("save_delay_progress");
		GameObject.Find("PLAYER").GetComponent<player_contr>().add_stats_to_screen();
		if (!sentToSteam)
		{
			sentToSteam = true;
			sendingToSteam();
		}
    }

    System.Collections.IEnumerator fin_round()
    {
		GameObject.Find("Main Camera").GetComponent<auto_music_changer>().Game = false;
		GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();
        if (GameObject.Find("CANVAS_GAME/GUI_Timer"))
        {
			GameObject.Find("CANVAS_GAME/GUI_Timer").SetActive(false);
        }
        GameObject.Find("CANVAS_GAME/Panel_left_top").SetActive(false);
        GameObject.Find("CANVAS_GAME/active_under").SetActive(false);
        GameObject.Find("PLAYER").GetComponent<player_contr>().message_send(11);
		yield return new WaitForSeconds(1.0f);
		transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(95);
        transform.Find("Text").GetComponent<Text>().color = new Color(0.4f, 0.9f, 0.4f);
        transform.Find("Text").GetComponent<CanvasRenderer>().SetAlpha(1f);
        transform.Find("Text").GetComponent<Text>().enabled = true;
        GetComponent<Animator>().enabled = true;
		stats.SetActive(true);
		GameObject.Find("PLAYER").GetComponent<player_contr>().add_stats_to_screen();
		if (!sentToSteam)
		{
			sentToSteam = true;
			sendingToSteam();
		}
		// On finish, the level record and reward money are updated before the delayed save is
		// started.
		update_last_finished_level();
		GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("save_delay_progress");
    }

    void Start()
    {
        StartCoroutine("Level_start");
		stats.SetActive(false);
		// Attempts Steam initialisation here so that GetStat can read the stored respect total.
		if (!SteamManager.Initialized) { if (SteamAPI.Init()) { Debug.Log("Инициализирован"); } }
		SteamUserStats.GetStat("playerRespectPoints", out numRespect);
    }

    void Update()
    {
        // Without this pump, the leaderboard find result would never reach OnFindLeaderboard.
        if (SteamManager.Initialized) { SteamAPI.RunCallbacks(); }
        int player_hp = GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[1];
        bool fin = GameObject.Find("PLAYER").GetComponent<player_contr>().Finished;
        // Death is checked before finish. If both become true in the same frame, only Dead runs,
        // because deading is already set.
        if ((player_hp <= 0) && (!deading))
        {
            deading = true;
            GameObject.Find("PLAYER").transform.Find("Voice").GetComponent<voice_script>().scream_play();
            StartCoroutine("Dead");
        }
        if ((fin) && (!deading))
        {
            deading = true;
            GameObject.Find("PLAYER").transform.Find("Voice").GetComponent<voice_script>().scream_play();
            StartCoroutine("fin_round");
        }
    }
}
