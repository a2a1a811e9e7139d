/*
 * Fills a Text label with one player value chosen by type_of_param. The "_mm" kinds are read from
 * the SQLite user_data row with id 1 when Start calls load_from_db. "rating_mm" chains Steam
 * calls: FindLeaderboard, then OnFindLeaderboard, which downloads the user's own entry, then
 * OnLeaderboardScoresDownloaded, which writes the score and rank. Steam results arrive through
 * SteamAPI.RunCallbacks in Update. The other kinds read PLAYER's personal_params every frame while
 * PLAYER exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Steamworks;
using Mono.Data.Sqlite;
using System.Data;

public class Get_player_params_for_GUI : MonoBehaviour {
	public string type_of_param;
	GameObject player;
	private int paramtr;	
	private int numRespect;
	private bool loaded_mm;
	private bool pulsing;
	private SteamLeaderboard_t m_CurrentLeaderboard;
	private CallResult<LeaderboardScoresDownloaded_t> m_LeaderboardScoresDownloaded;
	private CallResult<LeaderboardFindResult_t> m_callResultFindLeaderboard;
	private SteamAPICall_t hSteamAPICall;

	public void OnFindLeaderboard(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		m_CurrentLeaderboard = pCallback.m_hSteamLeaderboard;
		
		m_LeaderboardScoresDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded);
		// The around-user request with range 0 to 0 asks only for the current user's own entry.
		m_LeaderboardScoresDownloaded.Set(SteamUserStats.DownloadLeaderboardEntries(m_CurrentLeaderboard, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, 0, 0), null);
	}

	private void OnLeaderboardScoresDownloaded(LeaderboardScoresDownloaded_t data, bool ioFail)
	{
		// Look at each of the users rankings
		int[] details = new int[64];
		for (int index = 0; index < data.m_cEntryCount; index++)
		{
			LeaderboardEntry_t leaderboardEntry;
			SteamUserStats.GetDownloadedLeaderboardEntry(data.m_hSteamLeaderboardEntries, index, out leaderboardEntry, details, 64);
			// A score of 0 or below shows translated text 157 and leaves the rank label untouched;
			// if no entries come back, the loop never runs and both labels stay as they were.
			if(leaderboardEntry.m_nScore <= 0){
				GameObject.Find("CANVAS_POINTS/rating").GetComponent<Text>().text = string.Empty + LanguageSelector.DisplayTranslatedText(157);
			}else{
				GameObject.Find("CANVAS_POINTS/rating").GetComponent<Text>().text = leaderboardEntry.m_nScore + string.Empty;
				GameObject.Find("CANVAS_POINTS/rating_place").GetComponent<Text>().text = "(#"+leaderboardEntry.m_nGlobalRank+")";
			}
		}
	}

	public void SearchForLeaderboard()
	{
		hSteamAPICall = SteamUserStats.FindLeaderboard("playerRespect");
		// m_callResultFindLeaderboard must already exist; Start creates it only for "rating_mm"
		// before calling here.
		m_callResultFindLeaderboard.Set(hSteamAPICall);
	}
	
	public void load_from_db(){
		// Because loaded_mm is reset just before the check, every call reruns the query.
		loaded_mm = false;
		paramtr = 0;
		if (loaded_mm == false) {
			var dbPath = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
			using (IDbConnection dbcon = new SqliteConnection (dbPath)) {
				dbcon.Open ();  
				string sql = string.Empty;
				sql = "SELECT balance, points, level FROM user_data WHERE id=1";
				using (IDbCommand dbcmd = dbcon.CreateCommand()) {
					dbcmd.CommandText = sql;
					using (IDataReader reader = dbcmd.ExecuteReader()) {
						// If several rows match, the last one wins; with no rows, the label keeps
						// its text. Balance and points at 0 or below show "0", and the level is
						// shown as stored.
						while (reader.Read()) {
							paramtr = reader.GetInt32(0);
							if(type_of_param == "balance_mm"){
								if(reader.GetInt32(0) > 0){
									this.GetComponent<Text>().text = reader.GetInt32(0) + string.Empty;
								}else{
									this.GetComponent<Text>().text = "0";
								}
							}
							if(type_of_param == "points_mm"){
								if(reader.GetInt32(1) > 0){
									this.GetComponent<Text>().text = reader.GetInt32(1) + string.Empty;
								}else{
									this.GetComponent<Text>().text = "0";
								}
							}
							if(type_of_param == "level_mm"){
								this.GetComponent<Text>().text = string.Empty + reader.GetInt32(2);
							}
							
							
						}
					}
				}  
				loaded_mm = true;			
				dbcon.Close();
			}
		}
	}

	/// <summary>
	/// One pulse dims this label and its sibling "Text" to 0.7 alpha for 0.25 s, restores them,
	/// then waits 0.25 s before clearing pulsing. This gives one cycle per half second.
	/// </summary>
	IEnumerator pulse_title(){
		this.GetComponent<CanvasRenderer>().SetAlpha (0.7f);	
		this.transform.parent.Find("Text").GetComponent<CanvasRenderer>().SetAlpha (0.7f);	
		yield return new WaitForSeconds(0.25f);
		this.GetComponent<CanvasRenderer>().SetAlpha (1f);	
		this.transform.parent.Find("Text").GetComponent<CanvasRenderer>().SetAlpha (1f);			
		yield return new WaitForSeconds(0.25f);
		pulsing = false;
	}

	
	void Start () {
	
		// SteamAPI.Init is tried only when SteamManager isn't initialized, and the log fires only
		// on success; Update still pumps callbacks only when SteamManager reports initialized.
		if( SteamManager.Initialized == false && SteamAPI.Init()){
			Debug.Log("Инициализирован");
		}
		load_from_db();
		if(type_of_param == "rating_mm"){
			m_callResultFindLeaderboard = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
			this.GetComponent<Text>().text = "...";
			SearchForLeaderboard();
		}
	}
	
	void Update () {
		if( SteamManager.Initialized == true){
			SteamAPI.RunCallbacks();
		}
		player = GameObject.Find("PLAYER");
		if(player != null){
			// Index map used below: 11 is points, 8 is level, 9 is unspent skill points and 12 is
			// balance.
			if(type_of_param == "points"){
				this.GetComponent<Text>().text = player.GetComponent<player_contr>().personal_params[11] + string.Empty;
			}
			if(type_of_param == "level"){
				this.GetComponent<Text>().text = player.GetComponent<player_contr>().personal_params[8] + string.Empty;
			}
			if(type_of_param == "sk_points"){
				this.GetComponent<Text>().text = player.GetComponent<player_contr>().personal_params[9] + string.Empty;
			}
			if(type_of_param == "sk_points_in_game"){
				// The label and its sibling "Text" are hidden when no skill points are unspent.
				// The pulsing flag stops a new pulse from starting while one runs.
				if(player.GetComponent<player_contr>().personal_params[9] > 0){
					this.GetComponent<Text>().enabled = true;
					this.transform.parent.Find("Text").GetComponent<Text>().enabled = true;
					if (pulsing == false){
						pulsing = true;
						StartCoroutine("pulse_title");
					}
					this.GetComponent<Text>().text = player.GetComponent<player_contr>().personal_params[9] + string.Empty;
				}else{
					this.GetComponent<Text>().enabled = false;
					this.transform.parent.Find("Text").GetComponent<Text>().enabled = false;
				}
			}
			if(type_of_param == "balance"){				
				this.GetComponent<Text>().text = player.GetComponent<player_contr>().personal_params[12] + string.Empty;
			}
			if(type_of_param == "points_next_level"){
				int lvl_now_on_player = player.GetComponent<player_contr>().personal_params[8];
				float curr_points_of_player = player.GetComponent<player_contr>().personal_params[11];
				float points_from = 0;
				float points_to = 0;
				float points_from_next_level_to = 0;
	
				// Reaching level L takes 500L + 50L² points. At level 2 the range runs from 1200
				// to 1950; a player with 1500 points sees "(300/750)".
				points_from = Mathf.Floor((lvl_now_on_player * 500) + (lvl_now_on_player * lvl_now_on_player * 50));
				points_to = Mathf.Floor(((lvl_now_on_player + 1) * 500) + ((lvl_now_on_player  + 1) * (lvl_now_on_player  + 1) * 50));
				points_from_next_level_to = points_to;
				points_from_next_level_to -= points_from;
				curr_points_of_player -= points_from;

				// At level 55 both values are set to 178750, the level-55 threshold by the same
				// formula, so the label shows "(178750/178750)".
				if(lvl_now_on_player == 55){
					points_from_next_level_to = Mathf.Floor(178750f);
					curr_points_of_player = Mathf.Floor(178750f);
				}

				this.GetComponent<Text>().text = "("+curr_points_of_player+"/"+points_from_next_level_to+")";
			}

		}
	}
}
