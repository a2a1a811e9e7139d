/*
 * Fills a menu list with saved levels whenever this object is enabled. It first destroys entries
 * tagged _load_level from an earlier fill. Only when type_of_levels is "private" does it read
 * editor_levels from main.sqlite and clone load_item for each row. Each clone gets its title, its
 * load_level_levelData values, and a small preview drawn by draw_icon_from_data. lev_info is shown
 * only when no entry was created.
 */
using UnityEngine;

using System;
using System.Data; // needed for SQL

using Mono.Data.Sqlite;

public class load_level_main_menu : MonoBehaviour
{

	public GameObject load_item;
	public GameObject pic_item;
	public GameObject lev_info;
	public string type_of_levels = string.Empty;
	
	
	/// <summary>
	/// Splits the build string into cells on "/", skipping empty cells, and lays them out six to a
	/// row. Each cell is split on "*". A pic_item marker is placed only when the first non-empty
	/// field parses to a number above zero.
	/// </summary>
	void draw_icon_from_data(string dataLev, GameObject parentLev){
	
		string[] tempData = dataLev.Split(char.Parse("/"));
		int i = 0;
		int j = 1;
		
		foreach(string cell in tempData){
		if(cell!=string.Empty){
			
			// Example: the first cell has i=0, j=1, giving position (-35, -36). The seventh
			// non-empty cell wraps to i=0, j=2, giving (-35, -24), so later rows sit 12 units
			// higher.
			if(i>=6){ i=0; j++;
			}
		
			
			string[] i_at_arr = cell.Split(char.Parse("*"));
			int k=0;
			foreach(string i_info in i_at_arr){
				if(i_info!=string.Empty){
				k++;
					
					// int.Parse throws if the first field is not numeric.
					if((k==1)&&int.Parse(i_info)>0){
						
						GameObject oBlock = (GameObject) Instantiate(pic_item);
						oBlock.transform.SetParent(parentLev.transform.FindChild("pic_of_level").transform);
						oBlock.transform.SetAsFirstSibling();
						oBlock.SetActive(true);
						
						oBlock.GetComponent<RectTransform>().localScale = new Vector3 (1f,1f,1f);	
						oBlock.GetComponent<RectTransform>().localPosition = new Vector3 (-23f+(12*(i-1)),-36f+(12*(j-1)),0f);
						oBlock.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);	
						
					}
					
				}
			}
			
			i++;
		
		}
		}
	
		
	}
	
	private void OnEnable()
	{
		GameObject[] dobj = GameObject.FindGameObjectsWithTag("_load_level");
		foreach(GameObject gameObj in dobj){
			Destroy(gameObj.gameObject);
		}
		
		int cntLev = 0;
		
		// Any other value of type_of_levels loads nothing, so cntLev stays 0 and lev_info is
		// shown.
		if(type_of_levels == "private"){
				
				
				string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite"; //Path to database.
				using(IDbConnection dbconn = new SqliteConnection(conn))
				{
					dbconn.Open(); //Open connection to the database.
					string sqlQuery = string.Empty;
					
				
					// The reader uses column positions 0 to 4 in exactly this order.
					sqlQuery = "SELECT" +
							" title" +
							", build_data" +
							", items_data" +
							", game_type" +
							", game_dif" +
							" FROM editor_levels WHERE id>0"
							;
				
						
					using(IDbCommand dbcmd = dbconn.CreateCommand())
					{
								
								//THIS IS BIG CYCLE LOAD LEVELS
								dbcmd.CommandText = sqlQuery;
								using(IDataReader reader = dbcmd.ExecuteReader())
								{
									while(reader.Read())
									{
										
										GameObject oLonj = (GameObject) Instantiate(load_item);
										
										cntLev++;
										
										oLonj.transform.SetParent(transform.FindChild("all_levels/all_levels_scroll").transform);
										oLonj.transform.SetAsFirstSibling();
										oLonj.transform.localScale = new Vector3 (1f,1f,1f);	
										oLonj.SetActive(true);
										oLonj.tag = "_load_level";
											
										load_level_levelData levData_item = oLonj.GetComponent<load_level_levelData>();
										
										levData_item.levData = string.Empty + reader.GetString(1);
										levData_item.levItems = string.Empty + reader.GetString(2);
										
										levData_item.levType = reader.GetInt32(3);
										
										levData_item.levDif = reader.GetInt32(4);
										
											
										oLonj.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Empty + reader.GetString(0);
										
										
										// The preview markers are parented to the new entry's
										// pic_of_level child.
										draw_icon_from_data(reader.GetString(1),oLonj);
										
									}
								}
							
					} //sql
					
					
					dbconn.Close();
				}
		}
		
		if(cntLev>0){
			lev_info.SetActive(false);
		}else{
			lev_info.SetActive(true);
		}
	}
	
}
