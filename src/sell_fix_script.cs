/*
 * Handles the shop's sell confirmations against the local SQLite file StreamingAssets/main.sqlite.
 * recieve_id_for_confirm stores the chosen item's id and price and sends a scaled price to the
 * slider. get_all_items_price writes the total of all inventory buttons into the sell-all window.
 * sell_all_items and remove_item_from_db_by_id delete rows, credit the balance and spawn a
 * floating "+amount" text. Both then close the window and reload the inventory and coin display. A
 * single sale also raises the Steam stat sellNum.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;
using Steamworks;


 


public class sell_fix_script : MonoBehaviour {
	

	/// <summary>
	/// Set by recieve_id_for_confirm and read by remove_item_from_db_by_id, so a confirm must come
	/// before the sale.
	/// </summary>
	public int unic_id;
	public int price;
	public int fix_one_perc;
	
	public void recieve_id_for_confirm (int unic_id_rec, int price_rec, float price_with_decay, int sost) {
		
		unic_id = unic_id_rec;
		price = price_rec;
		
		// The decayed price is divided by 100 before it reaches the slider, so 1250 becomes 12.5.
		transform.parent.Find("Slider").GetComponent<fix_new_sost_price>().fix_price = price_with_decay/100f;
	}
	
	//*************************************************************************************************
	public void get_all_items_price() {
		
		// Sums the price of every object tagged inv_item_in_menu. For example, items priced 40, 25
		// and 10 give 75. The total is written to the confirm window, where sell_all_items later
		// reads it back.
		int sum_price = 0;
			GameObject[] items = GameObject.FindGameObjectsWithTag("inv_item_in_menu");
			foreach (GameObject item in items){

			sum_price += item.GetComponent<inventory_btn_click>().price;
			
			   }
	
GameObject.Find("CANVAS_MENU/window_shop/confirm_sell_all/Coins/balance").GetComponent<Text>().text = sum_price + string.Empty;
		
		}
	//*************************************************************************************************
	public void sell_all_items() {
		
	//1. УДаляем предмет из БД
		string connection = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
		using (IDbConnection dbcon = new SqliteConnection(connection))	 {
		dbcon.Open();	
		string sqlQuery = string.Empty;
		// The condition id >= 0 matches every row with a non-negative id, so one statement clears
		// the inventory table.
		sqlQuery = "DELETE FROM inventory WHERE id >= 0 ";
			using (IDbCommand dbcmd = dbcon.CreateCommand())	 {
				dbcmd.CommandText = sqlQuery;
				// ExecuteReader runs the statement; the loop only logs if rows come back.
				using(IDataReader reader = dbcmd.ExecuteReader()) {
				while(reader.Read()){
				Debug.Log("Удаляем");	}}}
				}
		
		// The total is read back from the label that get_all_items_price fills, so that method
		// must run first. int.Parse throws if the label is empty or not numeric.
		int full_remove_price = int.Parse(GameObject.Find("CANVAS_MENU/window_shop/confirm_sell_all/Coins/balance").GetComponent<Text>().text);
		
		//2  Начисляем ностальгию
				
				using (IDbConnection dbcon = new SqliteConnection(connection))	 {
		dbcon.Open();	
		string sqlQuery = string.Empty;
		// With no WHERE clause, the amount is added to the balance of every row in user_data.
		sqlQuery = "UPDATE user_data SET balance = balance + @price ";
			using (IDbCommand dbcmd = dbcon.CreateCommand())	 {
				dbcmd.CommandText = sqlQuery;
				IDbDataParameter priceParam = dbcmd.CreateParameter();
				priceParam.ParameterName = "@price";
				priceParam.Value = full_remove_price;
				dbcmd.Parameters.Add(priceParam);
				using(IDataReader reader = dbcmd.ExecuteReader()) {
				while(reader.Read()){
				Debug.Log("Обновляем");	}}}
				}
				

		//3 Визуальные эффекты +
				GameObject level_animation = Instantiate(GameObject.Find("CANVAS_MENU/window_shop/change/Text_Green_Example"));
				level_animation.transform.GetComponent<Text>().text = "+" + full_remove_price ;
				level_animation.transform.GetComponent<Text>().enabled = true ;
				// SetParent keeps world position by default, so local scale and position are reset
				// below, after parenting.
				level_animation.transform.SetParent(GameObject.Find("CANVAS_MENU/window_shop/change/").transform);
				level_animation.transform.SetAsLastSibling();
				level_animation.name = "Text";
				level_animation.GetComponent<GUI_cash_info>().enabled = true;
				level_animation.transform.localScale = new Vector3(1f,1f,1f);
				level_animation.transform.localPosition = new Vector3(0f,0f,0f);
				level_animation.SetActive(true);

		//4. Q. Убираем окно продаж и перезагружаем инвентарь
				transform.parent.gameObject.SetActive(false);
				GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		
		
		//5. Обновляем монетки +
		
		     GameObject.Find("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Get_player_params_for_GUI>().load_from_db();

		
	
	
		
		}
		//*************************************************************************************************
	
	
	//*************************************************************************************************
	public void remove_item_from_db_by_id() {
		
		

		
	//1. УДаляем предмет из БД
		string connection = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
		using (IDbConnection dbcon = new SqliteConnection(connection))	 {
		dbcon.Open();	
		string sqlQuery = string.Empty;
		// Deletes only the row whose id equals unic_id, passed in as a parameter.
		sqlQuery = "DELETE FROM inventory WHERE id = @id ";
			using (IDbCommand dbcmd = dbcon.CreateCommand())	 {
				dbcmd.CommandText = sqlQuery;
				IDbDataParameter idParam = dbcmd.CreateParameter();
				idParam.ParameterName = "@id";
				idParam.Value = unic_id;
				dbcmd.Parameters.Add(idParam);
				using(IDataReader reader = dbcmd.ExecuteReader()) {
				while(reader.Read()){
				Debug.Log("Удаляем");	}}}
				}
		
		
		//2  Начисляем ностальгию
				
				using (IDbConnection dbcon = new SqliteConnection(connection))	 {
		dbcon.Open();	
		string sqlQuery = string.Empty;
		sqlQuery = "UPDATE user_data SET balance = balance + @price ";
			using (IDbCommand dbcmd = dbcon.CreateCommand())	 {
				dbcmd.CommandText = sqlQuery;
				IDbDataParameter priceParam = dbcmd.CreateParameter();
				priceParam.ParameterName = "@price";
				// Credits the price stored at confirm time, not the decayed value sent to the
				// slider.
				priceParam.Value = price;
				dbcmd.Parameters.Add(priceParam);
				using(IDataReader reader = dbcmd.ExecuteReader()) {
				while(reader.Read()){
				Debug.Log("Обновляем");	}}}
				}
				

		//3 Визуальные эффекты +
				GameObject level_animation = Instantiate(GameObject.Find("CANVAS_MENU/window_shop/change/Text_Green_Example"));
				// Unlike the sell-all path, the amount is written to a child named Text inside the
				// copied template.
				level_animation.transform.Find("Text").GetComponent<Text>().text = "+" + price ;
				level_animation.transform.Find("Text").GetComponent<Text>().enabled = true ;
				level_animation.transform.SetParent(GameObject.Find("CANVAS_MENU/window_shop/change/").transform);
				level_animation.transform.SetAsLastSibling();
				level_animation.name = "Text";
				level_animation.GetComponent<GUI_cash_info>().enabled = true;
				level_animation.transform.localScale = new Vector3(1f,1f,1f);
				level_animation.transform.localPosition = new Vector3(0f,0f,0f);
				level_animation.SetActive(true);
		
		
		// Reads the sellNum Steam stat, adds one and stores it; StoreStats sends the changed stat
		// to Steam.
		int num_sell = 0;

		SteamUserStats.GetStat("sellNum", out num_sell);
		SteamUserStats.SetStat("sellNum", num_sell + 1);
		SteamUserStats.StoreStats();
		
		
		
		
		//4. Q. Убираем окно продаж и перезагружаем инвентарь
				transform.parent.gameObject.SetActive(false);
				GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		
		
		//5. Обновляем монетки +
		
		     GameObject.Find("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Get_player_params_for_GUI>().load_from_db();

		
	
	}//************************************************************************************************


}//--------------------- КОНЕЦ КЛАССА
