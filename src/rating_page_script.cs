/*
 * Fills a panel with the top global entries of the Steam leaderboard "playerRespect". Start tries
 * to initialize Steam if needed, creates the find call result and calls SearchForLeaderboard.
 * OnFindLeaderboard keeps the handle and requests the entries. OnLeaderboardScoresDownloaded
 * clears old rows and clones the template once per entry, filling in rank, name and score. These
 * call results fire only while SteamAPI.RunCallbacks is being pumped.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;



public class rating_page_script : MonoBehaviour {

	//1. Создаем шаблон
	public GameObject rating_punkt;
	GameObject work_panel;
	
	private SteamLeaderboard_t m_CurrentLeaderboard;
	/// <summary>
	/// Kept in fields so each pending call result stays referenced until Steam delivers it.
	/// </summary>
	private CallResult<LeaderboardScoresDownloaded_t> m_LeaderboardScoresDownloaded;
	private CallResult<LeaderboardFindResult_t> m_callResultFindLeaderboard;
	private SteamAPICall_t hSteamAPICall;

	/// <summary>
	/// Replaces m_LeaderboardScoresDownloaded with a new call result every time a search completes.
	/// </summary>
	public void OnFindLeaderboard( LeaderboardFindResult_t pCallback, bool bIOFailure )
	{
		m_CurrentLeaderboard = pCallback.m_hSteamLeaderboard;
		m_LeaderboardScoresDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded);
		// get the first 10 global entries for this leaderboard
		m_LeaderboardScoresDownloaded.Set(SteamUserStats.DownloadLeaderboardEntries(m_CurrentLeaderboard, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 0, 10));
	}

	private void OnLeaderboardScoresDownloaded( LeaderboardScoresDownloaded_t data, bool ioFail )
	{
		// The buffer length matches the 64 passed to GetDownloadedLeaderboardEntry below.
		int[] details = new int[64]; // Не нужно трогать, деталей нету
		
		// Rows from an earlier download carry this tag, so removing them keeps the list from
		// growing on each search. Destroy takes effect at the end of the frame.
		GameObject[] items = GameObject.FindGameObjectsWithTag("_rating_item");
		foreach (GameObject item in items){
		Destroy(item.gameObject);
		}
		
		
		
		for ( int i=0; i < data.m_cEntryCount;i++)
		{
		    
			Steamworks.LeaderboardEntry_t oneEntry;
			SteamUserStats.GetDownloadedLeaderboardEntry(data.m_hSteamLeaderboardEntries, i, out oneEntry, details, 64 );
			
			
			// Asks Steam to fetch this user's persona data. Until that arrives,
			// GetFriendPersonaName may not yet return the real name.
			SteamFriends.RequestUserInformation( oneEntry.m_steamIDUser, false );
			
			
			
			// 2. Клонируем:
			GameObject punkt = Instantiate(rating_punkt);
						
			// 3. Наследуем
			punkt.transform.SetParent(work_panel.transform);
			punkt.transform.SetAsLastSibling();
			
			
			punkt.tag = "_rating_item";
			
			// 4. Задаем текст
			
			punkt.transform.Find("place/Text").GetComponent<Text>().text =  string.Empty + oneEntry.m_nGlobalRank;
			punkt.transform.Find("name/Text").GetComponent<Text>().text = string.Empty + SteamFriends.GetFriendPersonaName( oneEntry.m_steamIDUser );

						// The local player's row is found by comparing display names rather than
						// Steam IDs. Its place, name and points backgrounds are tinted dark
						// yellow.
						if (SteamFriends.GetFriendPersonaName( oneEntry.m_steamIDUser )==SteamFriends.GetPersonaName() ){
						punkt.transform.Find("place").GetComponent<Image>().color = new Color(0.3f,0.3f, 0f, 1.0f);
						punkt.transform.Find("name").GetComponent<Image>().color = new Color(0.3f,0.3f, 0f, 1.0f);
						punkt.transform.Find("points").GetComponent<Image>().color = new Color(0.3f,0.3f, 0f, 1.0f);}
			
			punkt.transform.Find("points/Text").GetComponent<Text>().text = string.Empty + oneEntry.m_nScore;
			
			
			// 5. Добаляем трансформом
			punkt.transform.localPosition = new Vector3(0f, 0f, 0f);
			punkt.transform.localScale = new Vector3(1f, 1f, 1f);
			punkt.SetActive(true);}
		
		
	}

	
	
	
	// ----------------------------
	public void SearchForLeaderboard()
	{
	// The returned handle is bound to the call result created in Start, so this must not run
	// before Start.
	hSteamAPICall = SteamUserStats.FindLeaderboard("playerRespect");

	m_callResultFindLeaderboard.Set(hSteamAPICall);
	}
	
	
	//-----------------СТАРТ
	void Start () {
	work_panel = transform.Find("Panel").gameObject;
	
			// If SteamManager has not initialized, Init is attempted here. A failed attempt logs
			// nothing, and the search below still runs.
			if (!SteamManager.Initialized)
		{
			// Пытаемся сами проиниаиализироваться
			if (SteamAPI.Init())
			{
				Debug.Log("Инициализирован");
			}
		}
		
		
	m_callResultFindLeaderboard = CallResult<LeaderboardFindResult_t>.Create(OnFindLeaderboard);
	SearchForLeaderboard();
	
		
	
	
	
	
	
}
	
	


	// Update is called once per frame
	void Update () {
	}
}
