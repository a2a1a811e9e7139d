/*
 * Holds the data for one level entry in a menu list and, through load_this_level, copies it into
 * the static LevelData fields. In Update, a free-mode entry (levMode 0) reads its type and
 * difficulty every frame from two free_mode_dif_mode selectors found through its parent chain. A
 * campaign entry (levMode 1) sets its labels and icon on the first frame only. Once per object, it
 * also reads the last finished level from data.sqlite to colour or hide itself and to set the
 * campaign progress text.
 */
using UnityEngine;

using System.Data; // needed for SQL
using Mono.Data.Sqlite;

public class load_level_levelData : MonoBehaviour
{
	public string levData = string.Empty;
	public string levItems = string.Empty;
	public int levType = 0;
	public int levMode = 0;
	public int levDif = 1;
	
	/// <summary>
	/// levType 1 to 5 uses icons[0] to icons[4], so five slots are needed.
	/// </summary>
	public Sprite [] icons = new Sprite [5];
	
	private bool loaded_level_info = false;
	private int last_fin_level = 0;
	private int this_level = 0;
	private bool updated_translation = false;
	
	/// <summary>
	/// For a campaign entry, this_level is set only after the database block in Update has run.
	/// Until then it holds 0.
	/// </summary>
	public void load_this_level(){
	
		LevelData.LevelBuildingData = levData;
		
		LevelData.LevelItemsData = levItems;
		
		LevelData.LevelType = levType;
		
		LevelData.LevelDifficulty = levDif;
		
		LevelData.LevelMode = levMode;
		
		if(levMode==1){
			LevelData.CampaignLevel = this_level;
		}else{
			LevelData.CampaignLevel = 0;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The selectors are read every frame, so a change the player makes is picked up before
		// load_this_level copies the values.
		if(levMode==0){
			levType = transform.parent.parent.parent.FindChild("Info/change_mode").GetComponent<free_mode_dif_mode>().param;
			levDif = transform.parent.parent.parent.FindChild("Info/change_dif").GetComponent<free_mode_dif_mode>().param;
		}else if(levMode==1){
		
				if(!updated_translation){
					
						if(levDif==1){
							transform.Find("dif").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(118);
						}else if(levDif==2){
							transform.Find("dif").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(119);
						}else if(levDif==3){
							transform.Find("dif").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(120);
						}else if(levDif==4){
							transform.Find("dif").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(121);
						}
						
						if(levType==0){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(113);
						}else if(levType==1){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(114);
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().sprite = icons[0];
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().color = new Color(1f,0.5f,0f,1f);
						}else if(levType==2){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(115);
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().sprite = icons[1];
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().color = new Color(1f,0f,0.9f,1f);
						}else if(levType==3){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(116);
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().sprite = icons[2];
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().color = new Color(0.3f,1f,0.4f,1f);
						}else if(levType==4){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(117);
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().sprite = icons[3];
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().color = new Color(0.3f,0.5f,1f,1f);
						}else if(levType==5){
							transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = LanguageSelector.DisplayTranslatedText(122);
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().sprite = icons[4];
							transform.Find("lev_pic").GetComponent<UnityEngine.UI.Image>().color = new Color(0.8f,0.8f,0.8f,1f);
						}
				
				}
		
				// loaded_level_info is never reset, so the database is read once for the lifetime
				// of this component.
				if(!loaded_level_info){
				
					string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/data.sqlite"; //Path to database.
					using(IDbConnection dbconn = new SqliteConnection(conn)) {
						dbconn.Open(); //Open connection to the database.
						string sqlQuery = string.Empty;
						
						sqlQuery = "SELECT last_level" +
								" FROM levels_data" +
								" WHERE id=1"
								;
								
						using(IDbCommand dbcmd = dbconn.CreateCommand()) {
							dbcmd.CommandText = sqlQuery;
							using(IDataReader reader = dbcmd.ExecuteReader()) {
								// If no row has id 1, last_fin_level stays 0. If several rows
								// match, the last one read wins.
								while(reader.Read()) {
									last_fin_level = reader.GetInt32(0);
								 }
							}
						
						}
						dbconn.Close();
					}
					
					
					// The level number comes from the num label's text, and int.Parse throws if
					// that text is not numeric.
					this_level = int.Parse(transform.Find("pic_of_level/num").GetComponent<UnityEngine.UI.Text>().text);
					
					// Example with last_fin_level 5: levels 1 to 5 turn green, level 6 stays
					// visible without the tint, and level 7 and above are deactivated.
					if(this_level<=last_fin_level){
						transform.Find("pic_of_level").GetComponent<UnityEngine.UI.Image>().color = new Color(0f,1f,0f,0.8f);
					}
					
					if(this_level>(last_fin_level+1)){
					gameObject.SetActive(false);
					}
					
					// Progress is floor((100/60) × last_fin_level). For example, 7 gives
					// floor(11.67), shown as 11%.
					GameObject.Find("CANVAS_MENU/window_Campaign/Info/progress_num").GetComponent<UnityEngine.UI.Text>().text = (Mathf.Floor((100f/60f)*last_fin_level)) + "%";
					
					loaded_level_info = true;
				}
		}
		
		// Set in both modes, so the free-mode branch also marks the translation as done.
		updated_translation = true;
	}
}
