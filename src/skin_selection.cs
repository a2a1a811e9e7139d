/*
 * Backs a single appearance option button. Start reads the player's level from user_data row 1. It
 * then either unlocks the button and hides its lock overlay, or shows the level required.
 * change_skin writes skin_num into the GraphicSettings field named by skin_type, saves it and asks
 * player_skin to reapply the look.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;




	public class skin_selection : MonoBehaviour
	{

	public string skin_type = string.Empty;
	public int skin_num;
	public int levelToUnlock;
	int cur_level_player;
	
	public GameObject player;
	
	
	
	
	public void change_skin ()
		{
		// An unrecognized skin_type changes no field, but the settings are still saved and the
		// look reapplied.
		if (skin_type == "hair"){
		GraphicSettings.player_hair = skin_num;
		}
		else if (skin_type == "skin"){
		GraphicSettings.player_skin = skin_num;
		}
		
		else if (skin_type == "top"){
		GraphicSettings.player_top = skin_num;
		}
		else if (skin_type == "bottom"){
		GraphicSettings.player_bottom = skin_num;
		}
		else if (skin_type == "shoes"){
		GraphicSettings.player_shoes = skin_num;
		}
		
		else if (skin_type == "glasses"){
		GraphicSettings.player_glasses = skin_num;
		}

		GraphicSettings.SaveSkin();
		
		player.GetComponent<player_skin>().ApplyNewSkin();
		}
	//----------------------------
	void Start ()
		{
		
			//*************************** Источник
			string connection = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
			
			using (IDbConnection dbcon = new SqliteConnection(connection))	 {
			dbcon.Open();	
			string sqlQuery = string.Empty;
			
			sqlQuery = "SELECT level FROM user_data WHERE id=1";
			
			
				using (IDbCommand dbcmd = dbcon.CreateCommand())	 {
					dbcmd.CommandText = sqlQuery;
					using(IDataReader reader = dbcmd.ExecuteReader()) {
					while(reader.Read()){
					// If user_data has no row with id 1, cur_level_player stays 0. Only options
					// with a levelToUnlock of 0 or below then unlock.
					cur_level_player = reader.GetInt32(0);
				
				
					}}}
					dbcon.Close(); 
					}
		
		if (cur_level_player >= levelToUnlock ){
		gameObject.GetComponent<Button>().interactable = true;
		transform.Find("closed").gameObject.SetActive(false);
		}
		else {
		transform.Find("closed/lvl").GetComponent<Text>().text = levelToUnlock + string.Empty;
		}
		
		}
	}
