/*
 * Drives a repair slider in the shop. get_price_and_perc compares the slider with the current
 * condition shown as text, then shows the added percent, the cost and whether the repair button is
 * available. fix_this_item writes the new condition and the charge to the local SQLite database,
 * shows a floating cost label and reloads the inventory and balance panels. It charges the price
 * from the most recent get_price_and_perc call.
 */
using UnityEngine;
using System.Data;
using UnityEngine.UI;
using Mono.Data.Sqlite;

public class fix_new_sost_price : MonoBehaviour {

	public GameObject cur_sost;
	public GameObject new_sost;
	public GameObject price;
	private int cur_sost_num;
	private int new_sost_num;
	private int price_to_fix;
	public int unic_id;
	public float fix_price;


	// Use this for initialization
	void OnEnable () {
		new_sost.GetComponent<Text>().text=string.Empty;
		price.GetComponent<Text>().text="0";
	}



	public void get_price_and_perc(){
		// The condition text must start with an integer before its first %, so "40%" gives 40.
		cur_sost_num=int.Parse(cur_sost.GetComponent<Text>().text.Split(char.Parse("%"))[0]);
		if((int)GetComponent<Slider>().value>cur_sost_num){
			new_sost_num=(int)GetComponent<Slider>().value-cur_sost_num;
			new_sost.GetComponent<Text>().text="+ "+new_sost_num+"%";
			// Cost is fix_price per added percent, rounded up: fix_price 1.5, condition 40 and
			// slider 47 give 7 × 1.5 = 10.5, so 11.
			price_to_fix=Mathf.CeilToInt((fix_price)*((int)GetComponent<Slider>().value-cur_sost_num));
			price.GetComponent<Text>().text=""+price_to_fix+"";
		}else{
			price_to_fix=0;
			new_sost.GetComponent<Text>().text=string.Empty;
			price.GetComponent<Text>().text="0";
		}

		int player_cash= int.Parse(GameObject.Find("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Text>().text); 
		// The button is shown at scale 0.9 only when the cost is positive and no more than the
		// balance text; otherwise it is scaled to zero.
		if(price_to_fix>0 && price_to_fix<=player_cash){
			GameObject.Find("CANVAS_MENU/window_shop/confirm/btn_fix").GetComponent<Transform>().localScale=new Vector3(0.9f,0.9f,0.9f);
		}else{
			GameObject.Find("CANVAS_MENU/window_shop/confirm/btn_fix").GetComponent<Transform>().localScale=new Vector3(0,0,0);
		}
	}



	public void fix_this_item(){
		string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite"; 

		using(IDbConnection dbconn = new SqliteConnection(conn)) {
			dbconn.Open();
			string sqlQuery = string.Empty;
			// The stored condition is the slider value times 10, so slider 47 is saved as 470.
			int setSost = (int)GetComponent<Slider>().value*10;
			sqlQuery="UPDATE inventory SET cur_sost = "+setSost+" WHERE id = "+unic_id+" ";

			using (IDbCommand dbcmd = dbconn.CreateCommand()) {
				dbcmd.CommandText = sqlQuery;
				// An UPDATE returns no rows, so the loop body does not run; reading only executes
				// the statement.
				using (IDataReader reader = dbcmd.ExecuteReader()) {
					while (reader.Read()) {
						Debug.Log ("Обновляем");
					}
				}
			}
		}



		using(IDbConnection dbconn = new SqliteConnection(conn)) {
			dbconn.Open();
			string sqlQuery = string.Empty;
			// This statement has no WHERE clause, so it applies to every row of user_data.
			sqlQuery="UPDATE user_data SET balance = balance - "+price_to_fix+" ";
			using (IDbCommand dbcmd = dbconn.CreateCommand()) {
				dbcmd.CommandText = sqlQuery;
				using (IDataReader reader = dbcmd.ExecuteReader()) {
					while (reader.Read()) {
						Debug.Log ("Обновляем");
					}
				}
			}
		}


		// Clones the example label, shows "-price" in the change container and enables its
		// GUI_cash_info component.
		GameObject Item = Instantiate(GameObject.Find("CANVAS_MENU/window_shop/change/Text_Red_Example")) as GameObject;
		Item.transform.GetComponent<Text>().text="-"+price_to_fix;
		Item.transform.GetComponent<Text>().enabled=true;
		Item.transform.SetParent(GameObject.Find("CANVAS_MENU/window_shop/change/").transform);
		Item.transform.SetAsLastSibling();
		Item.transform.name="Text";
		Item.GetComponent<GUI_cash_info>().enabled=true;
		Item.transform.localScale=new Vector3(1,1,1);		
		Item.transform.localPosition=new Vector3(0,0,0);
		Item.gameObject.SetActive(true);
		// Hides the parent window, then reloads the inventory and balance from the database.
		transform.parent.gameObject.SetActive(false);



		GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		GameObject.Find("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Get_player_params_for_GUI>().load_from_db();
	}

}
