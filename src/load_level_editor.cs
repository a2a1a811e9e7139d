/*
 * Rebuilds a list of editor levels each time this object is enabled. It first destroys entries
 * left from an earlier load, then reads every editor_levels row from main.sqlite and clones
 * level_list_item_example once per row under Panel/Panel_all_levels. Each clone shows the row's
 * title, and its editor_load_level_data component receives the build string, the items string and
 * the row id.
 */
using UnityEngine;

using System.Data; // needed for SQL

using Mono.Data.Sqlite;

public class load_level_editor : MonoBehaviour
{

	public GameObject level_list_item_example;
	
	public void load_levels_from_bd(){

		string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite"; //Path to database.
		using(IDbConnection dbconn = new SqliteConnection(conn))
		{
			dbconn.Open(); //Open connection to the database.
			string sqlQuery = string.Empty;
			
			// Only clones made by an earlier call carry this tag, because it is assigned below.
			// Destroy removes them at the end of the frame, not immediately.
			GameObject[] dobj = GameObject.FindGameObjectsWithTag("load_level_in_list");
			foreach(GameObject gameObj in dobj){
				Destroy(gameObj);
			}
			
			// The reader below reads these columns by position (0 id, 1 title, 2 build_data, 3
			// items_data), so their order must stay as written. Rows with id 0 or lower are
			// skipped.
			sqlQuery = "SELECT " +
					"id" +
					", title" +
					", build_data" +
					", items_data" +
					" FROM editor_levels" +
					" WHERE id>0"
					;
			
				
			using(IDbCommand dbcmd = dbconn.CreateCommand())
			{
						
						//THIS IS BIG CYCLE LOAD LEVELS
						dbcmd.CommandText = sqlQuery;
						using(IDataReader reader = dbcmd.ExecuteReader())
						{
							while(reader.Read())
							{
								
			
								GameObject oLonjDol = (GameObject) Instantiate(level_list_item_example);
								oLonjDol.transform.SetParent(transform.FindChild("Panel/Panel_all_levels").transform);
								// Each new entry is moved to the top, so rows appear in the
								// reverse of the order the query returns them.
								oLonjDol.transform.SetAsFirstSibling();
								oLonjDol.transform.localScale = new Vector3 (1f,1f,1f);	
								oLonjDol.SetActive(true);
								oLonjDol.tag = "load_level_in_list";
								oLonjDol.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = string.Empty + reader.GetString(1);						
								oLonjDol.GetComponent<editor_load_level_data>().level_building = string.Empty + reader.GetString(2);
								oLonjDol.GetComponent<editor_load_level_data>().level_objects = string.Empty + reader.GetString(3);
								oLonjDol.GetComponent<editor_load_level_data>().level_id_in_db = reader.GetInt32(0);
								
							}
						}
					
			} //sql
			
			dbconn.Close();
		}

		}
	
	
	/// <summary>
	/// Reloading on every enable keeps the list in step with the table after levels are saved or
	/// removed.
	/// </summary>
	private void OnEnable()
	{
        load_levels_from_bd();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
