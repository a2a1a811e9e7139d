/*
 * Drives one shop item button: item_id (1-based), item_type (weapon, helmet or shield) and
 * item_price describe what it sells. show_item_popup_info fills the shared info popup the way the
 * inventory slots do, mapping the full type names to the letters LanguageSelector takes.
 * this_btn_clicked reads the balance from the local SQLite file main.sqlite. If the balance covers
 * the price, it shows a floating cost label, raises a Steam stat, writes the new balance and adds
 * the item to the inventory table. It then asks the shop panels to reload from the database.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;

public class inventory_item : MonoBehaviour 
{
	/// <summary>
	/// With the defaults of -1 and an empty type, no popup branch matches, so every parameter group
	/// stays hidden.
	/// </summary>
	public int item_id = -1;
	public  string item_type = "";
	public int item_price;
	public GameObject popup;

	public void show_item_popup_info()
	{
		GLOBAL_items GL_items = GameObject.Find ("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items> ();

		CanvasRenderer[] childrenAlphaLEVEL = popup.transform.Find ("param/weapon").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		childrenAlphaLEVEL = popup.transform.Find ("param/helmet").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		childrenAlphaLEVEL = popup.transform.Find ("param/shield").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		// The full type names are matched here, but the letters w, h and s are what
		// LanguageSelector receives.
		if (item_type == "weapon") {
			popup.transform.Find ("param/weapon").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/weapon").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			popup.transform.Find ("param/weapon/num").GetComponent<Text>().text = "+" + GL_items.Weapons_param [item_id - 1];
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "w");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "w");
		} 
		else if (item_type == "helmet") {
			popup.transform.Find ("param/helmet").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/helmet").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			popup.transform.Find ("param/helmet/num").GetComponent<Text>().text = "+" + GL_items.Helmets_param [item_id - 1];
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "h");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "h");
		} 
		else if (item_type == "shield") {
			popup.transform.Find ("param/shield").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/shield").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			popup.transform.Find ("param/shield/num").GetComponent<Text>().text = "+" + GL_items.Shields_param [item_id - 1];
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "s");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "s");
		}
	}

	public void this_btn_clicked()
	{
		// dt starts at 0, so if user_data has no row with id 1, any positive price is refused.
		int dt = 0;
		string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite"; //Path to database.
		string sqlQuery = "";
		using(IDbConnection dbconn = new SqliteConnection(conn))
		{
			dbconn.Open();
			sqlQuery = "SELECT balance FROM user_data WHERE id = 1";
			using(IDbCommand dbcmd = dbconn.CreateCommand())
			{
				dbcmd.CommandText = sqlQuery;
				using(IDataReader reader = dbcmd.ExecuteReader())
				{
					while(reader.Read())
					{
						dt = reader.GetInt32(0);
					}
				}
			}
		}

		// Equality is allowed: a balance of 120 buys a 120 item and leaves 0. Example: balance 500
		// and price 120 write 380 and show "-120". When the balance is short, the method does
		// nothing and shows no message.
		if (item_price <= dt) {
			dt -= item_price;
			GameObject instantiateObjInstance;
			// The hidden template label is cloned, filled and enabled. It is parented under change
			// and has its scale and position reset, because SetParent keeps world values by
			// default.
			instantiateObjInstance = Instantiate(GameObject.Find ("CANVAS_MENU/window_shop/change/Text_Red_Example").gameObject) as GameObject;
			instantiateObjInstance.transform.GetComponent<Text> ().text = "-"+item_price;
			instantiateObjInstance.transform.GetComponent<Text> ().enabled = true;
			instantiateObjInstance.transform.SetParent(GameObject.Find ("CANVAS_MENU/window_shop/change/").transform);
			instantiateObjInstance.transform.SetAsLastSibling();
			instantiateObjInstance.name = "Text";
			instantiateObjInstance.GetComponent<GUI_cash_info>().enabled = true;                                                                                             
			instantiateObjInstance.transform.localScale = new Vector3(1,1,1);                                                                                                          
			instantiateObjInstance.transform.localPosition = new Vector3(0,0,0);
			instantiateObjInstance.gameObject.SetActive(true);

			int buyNum = 0;
			// The Steam stat buyNum is read, raised by one and stored before the database is
			// written.
			Steamworks.SteamUserStats.GetStat ("buyNum", out buyNum);
			Steamworks.SteamUserStats.SetStat ("buyNum", buyNum + 1);
			Steamworks.SteamUserStats.StoreStats();
			//db
			conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite"; //Path to database.
			using(IDbConnection dbconn = new SqliteConnection(conn))
			{
				dbconn.Open();
				sqlQuery = "";
				// The balance is written back as the already reduced dt.
				sqlQuery = "UPDATE user_data SET balance = " + dt +" WHERE id = 1";	//update balance
				using(IDbCommand dbcmd = dbconn.CreateCommand())
				{
					dbcmd.CommandText = sqlQuery;
					using(IDataReader reader = dbcmd.ExecuteReader())
					{
						while(reader.Read())
						{
							dt = reader.GetInt32(0);
						}
					}
				}

				sqlQuery = "";
				// The new row starts with cur_sost 1000, which send_id_to_confirm shows as 1000 /
				// 10 = 100% and uses to lock its slider. item_type is bound as a parameter, and a
				// null type is stored as an empty string.
				sqlQuery = "INSERT INTO inventory(item_id, item_type, cur_sost) VALUES(" + item_id + ", @item_type, 1000)";	//insert in table
				using(IDbCommand dbcmd = dbconn.CreateCommand())
				{
					dbcmd.CommandText = sqlQuery;
					IDbDataParameter typeParam = dbcmd.CreateParameter();
					typeParam.ParameterName = "@item_type";
					typeParam.Value = item_type ?? "";
					dbcmd.Parameters.Add(typeParam);
					using(IDataReader reader = dbcmd.ExecuteReader())
					{
						while(reader.Read())
						{
							dt = reader.GetInt32(0);
						}
					}
				}
			}
			//db done
			GameObject.Find ("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items ();
			GameObject.Find ("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Get_player_params_for_GUI> ().load_from_db ();
			GameObject.Find ("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().update_shop ();
		}
	}
}
