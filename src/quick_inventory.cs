/*
 * Equips the weapon, helmet or shield picked in a quick-inventory menu on the PLAYER object. Apply
 * uses a one-letter code to choose a coroutine. That coroutine clears the matching slot of
 * player_contr.personal_params, waits, writes the pending id and clears quick_inv_Active. It then
 * copies the HUD icon into the menu's current-item image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;


	public class quick_inventory : MonoBehaviour {



	/// <summary>
	/// Read by the coroutines when they run, not when Apply is called. OnEnable resets all three to
	/// 0 each time the component is enabled.
	/// </summary>
	public int next_weapon_id;
	public int next_helmet_id;
	public int next_shield_id;

	void OnEnable ()
		{
		next_weapon_id = 0;
		next_helmet_id = 0;
		next_shield_id = 0;}

	
	public void Apply(string tp)
	{
	// Only "w", "h" and "s" do anything; any other code is ignored. Stopping the coroutine by name
	// before starting it means a second Apply during the delays cancels the first.
	if (tp=="w"){
	StopCoroutine("apply_weapon");
	StartCoroutine("apply_weapon");
	}
	else if (tp=="h"){
	StopCoroutine("apply_helmet");
	StartCoroutine("apply_helmet");
	}
	else if (tp=="s"){
	StopCoroutine("apply_shield");
	StartCoroutine("apply_shield");
	}
		
	}
	//----------------------------

	private System.Collections.IEnumerator apply_weapon ()
		{
		// Slot 5 holds the weapon. It is 0 for 0.02 s before the chosen id is written, so it
		// passes through 0 even when the id is unchanged.
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[5]=0;
		
			yield return new WaitForSeconds (0.02f);	
			
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[5]=next_weapon_id;
		GameObject.Find("PLAYER").GetComponent<player_contr>().quick_inv_Active = false;
		
			yield return new WaitForSeconds (0.01f);	
		// The HUD icon is read 0.01 s after the change. If that object is absent, Find returns
		// null and the menu icon keeps its old sprite.
		if (GameObject.Find("CANVAS_GAME/active_under/GUI_Weapon/pic") ){
				GameObject.Find("CANVAS_GAME/Quick_Inventory/cur_weapon").GetComponent<Image> ().sprite = GameObject.Find("CANVAS_GAME/active_under/GUI_Weapon/pic").GetComponent<Image> ().sprite;
				}
				
		}
		
		
		//--------------------------------
		private System.Collections.IEnumerator apply_helmet ()
		{
		// Follows the same sequence as apply_weapon, using slot 6 and the helmet icons.
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[6]=0;
		
			yield return new WaitForSeconds (0.02f);	
			
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[6]=next_helmet_id;
		GameObject.Find("PLAYER").GetComponent<player_contr>().quick_inv_Active = false;
		
			yield return new WaitForSeconds (0.01f);	
				if (GameObject.Find("CANVAS_GAME/active_under/GUI_Helmet/pic") ){
				GameObject.Find("CANVAS_GAME/Quick_Inventory/cur_helmet").GetComponent<Image> ().sprite = GameObject.Find("CANVAS_GAME/active_under/GUI_Helmet/pic").GetComponent<Image> ().sprite;
				}
		}
		
		//--------------------------------
		private System.Collections.IEnumerator apply_shield ()
		{
		// Follows the same sequence as apply_weapon, using slot 7 and the shield icons.
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[7]=0;
		
			yield return new WaitForSeconds (0.02f);	
			
		GameObject.Find("PLAYER").GetComponent<player_contr>().personal_params[7]=next_shield_id;
		GameObject.Find("PLAYER").GetComponent<player_contr>().quick_inv_Active = false;
		
			yield return new WaitForSeconds (0.01f);	
				if (GameObject.Find("CANVAS_GAME/active_under/GUI_Shield/pic") ){
				GameObject.Find("CANVAS_GAME/Quick_Inventory/cur_shield").GetComponent<Image> ().sprite = GameObject.Find("CANVAS_GAME/active_under/GUI_Shield/pic").GetComponent<Image> ().sprite;
				}
		}

		
		
		
	}
