/*
 * Backs one inventory slot button whose info string packs an item as '*'-separated fields: field 0
 * becomes unic_id, field 1 is a type letter (w, h or s), field 2 is the 1-based item_id and, in
 * work_it, field 3 becomes sostoanie. show_item_popup_info fills a shared popup from GLOBAL_items
 * and LanguageSelector. send_id_to_confirm pushes this item's figures into the confirm window
 * under window_shop. work_it equips or unequips the item on the PLAYER model, writing unic_id and
 * sostoanie into player_contr.personal_params, which inventory_choosen reads every frame to redraw
 * the chosen-items panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory_btn_click : MonoBehaviour
{
	public string info;
	/// <summary>
	/// work_it reads used as a toggle: 0 means the click equips, any other value means it unequips,
	/// after which work_it sets it back to 0.
	/// </summary>
	public int unic_id = 1, sostoanie, item_id, used, price;
	private string[] parametrs;
	private GameObject player;
	private GLOBAL_items GL_items;

	/// <summary>
	/// Attachment points on the player's skeleton; work_it looks them up again on each call and
	/// parents spawned equipment under them.
	/// </summary>
	private Transform helmet_dummy;
	private Transform weapon_dummy;
	private Transform shield_dummy;
	public GameObject popup;
	/// <summary>
	/// When false, the popup's price label is left as it was.
	/// </summary>
	public bool price_on;
	public float price_with_decay;

	public void show_item_popup_info()
	{
		// Info is parsed again on every call, so unic_id and item_id follow the current info
		// string; sostoanie is not read here.
		parametrs = info.Split(new char[]{'*' }); 

		unic_id = int.Parse( parametrs[0] );
		item_id = int.Parse( parametrs[2] );
		
		GL_items = GameObject.Find ("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items> ();
		
		// All three parameter groups are faded out first so only the group matching the type
		// letter ends up visible; an unknown letter leaves all three hidden and the name and text
		// unchanged.
		CanvasRenderer[] childrenAlphaLEVEL = popup.transform.Find ("param/weapon").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		childrenAlphaLEVEL = popup.transform.Find ("param/helmet").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		childrenAlphaLEVEL = popup.transform.Find ("param/shield").GetComponentsInChildren<CanvasRenderer>();
		foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (0); }

		if (parametrs [1] == "w") {
			popup.transform.Find ("param/weapon").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/weapon").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			// item_id is 1-based: id 1 reads Weapons_param[0], so an id of 0 or one past the array
			// throws an index error.
			popup.transform.Find ("param/weapon/num").GetComponent<Text>().text = "+" + GL_items.Weapons_param [item_id - 1];
			if(price_on)popup.transform.Find ("param/price/num").GetComponent<Text>().text = price + "";
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "w");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "w");
		} 
		else if (parametrs [1] == "h") {
			popup.transform.Find ("param/helmet").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/helmet").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			popup.transform.Find ("param/helmet/num").GetComponent<Text>().text = "+" + GL_items.Helmets_param [item_id - 1];
			if(price_on)popup.transform.Find ("param/price/num").GetComponent<Text>().text = price + "";
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "h");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "h");
		} 
		else if (parametrs [1] == "s") {
			popup.transform.Find ("param/shield").SetAsFirstSibling ();
			childrenAlphaLEVEL = popup.transform.Find ("param/shield").GetComponentsInChildren<CanvasRenderer>();
			foreach (CanvasRenderer child in childrenAlphaLEVEL)  { child.SetAlpha (1); }
			popup.transform.Find ("param/shield/num").GetComponent<Text>().text = "+" + GL_items.Shields_param [item_id - 1];
			if(price_on)popup.transform.Find ("param/price/num").GetComponent<Text>().text = price + "";
			popup.transform.Find ("name").GetComponent<Text>().text = LanguageSelector.DisplayItemsNames (item_id - 1, "s");
			popup.transform.Find ("text").GetComponent<Text>().text = LanguageSelector.DisplayItemsAbout (item_id - 1, "s");
		}
	}

	public void send_id_to_confirm()
	{
		// The confirm button gets all four values first, then the window's labels and slider are
		// set to match this item.
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/btn_sell").GetComponent<sell_fix_script> ().recieve_id_for_confirm (unic_id, price, price_with_decay, sostoanie);
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/Coins/balance").GetComponent<Text>().text = price + "";
		// Integer division turns sostoanie into a whole percent: 735 shows 73%, 1000 shows 100%.
		// The slider's minimum is that percent, so it can only be moved upward from the current
		// value.
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider/cur_sost").GetComponent<Text>().text = (sostoanie / 10) + "%";
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<Slider>().minValue = (sostoanie / 10);
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<Slider>().value = (sostoanie / 10);
		GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<fix_new_sost_price>().unic_id = unic_id;
		// At 100% or more the slider is made non-interactive; below that it is re-enabled, because
		// the same window is reused for each item.
		if (sostoanie / 10 >= 100) {
			GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<Slider>().interactable = false;
		} else {
			GameObject.Find ("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<Slider>().interactable = true;
		}
	}

	public void work_it()
	{
		// Both objects are found by name on every click, so PLAYER and _GLOBAL_SCRIPTS must exist
		// when the button is pressed.
		player = GameObject.Find ("PLAYER");
		GL_items = GameObject.Find ("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items> ();

		// The click sound plays before anything else, even for an empty slot.
		player.GetComponent<AudioSource>().clip = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Sound_menu_click;
		player.GetComponent<AudioSource>().Play ();

		helmet_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
		weapon_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
		shield_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;
		
		parametrs = info.Split(new char[]{'*' }); 

		// An empty info string (an empty slot) is left before the fields are parsed.
		if (info != "") {
			unic_id = int.Parse( parametrs[0] );
			item_id = int.Parse( parametrs[2] );	//id предмета, оригинал
			// sostoanie is kept so that equipping can copy it into personal_params.
			sostoanie = int.Parse( parametrs[3] );

			GameObject instantiateObjInstance;
			if (parametrs [1] == "w") {
				// Every object tagged use_weapon is destroyed whether the click equips or
				// unequips, so the old model goes away in both cases.
				GameObject[] weapons = GameObject.FindGameObjectsWithTag ("use_weapon");
				foreach(GameObject items_to_destroy in weapons){Destroy (items_to_destroy.gameObject);}

				if (used == 0) {
					if (weapon_dummy.childCount > 0) {
						Destroy (weapon_dummy.FindChild ("item").gameObject);
					}
					player.GetComponent<player_contr> ().act_weapon_id = item_id;
					// The prefab is spawned at the dummy's pose and then parented to it so it
					// follows the hand; the tag and the name item let the next equip or
					// inventory_choosen find and remove it.
					instantiateObjInstance = (GameObject)Instantiate (GL_items.Weapons [item_id - 1], weapon_dummy.position, weapon_dummy.rotation);
					instantiateObjInstance.transform.SetParent (weapon_dummy.transform);
					instantiateObjInstance.tag = "use_weapon";
					instantiateObjInstance.name = "item";
					// Slot 5 holds the equipped weapon's unic_id and slot 2 its sostoanie; the
					// helmet uses 6 and 3, the shield 7 and 4.
					player.GetComponent<player_contr> ().personal_params [5] = unic_id;
					player.GetComponent<player_contr>().personal_params[2] = sostoanie;
				} else {
					// Unequipping only zeroes the unic_id slot; inventory_choosen sees the 0 on
					// its next Update and blanks the panel. act_weapon_id and slot 2 keep their
					// old values.
					player_contr Player_instance = player.GetComponent<player_contr> ();
					Player_instance.personal_params [5] = 0;
					used = 0;
				}


			} else if (parametrs [1] == "h") {
				// Same sequence as the weapon branch, using the helmet prefabs and slots 6 and 3.
				GameObject[] helmets = GameObject.FindGameObjectsWithTag ("use_helmet");
				foreach(GameObject items_to_destroy in helmets){Destroy (items_to_destroy.gameObject);}
				if (used == 0) {
					if (helmet_dummy.childCount > 0) {
						Destroy (helmet_dummy.FindChild ("item").gameObject);
					}
					player.GetComponent<player_contr> ().act_helmet_id = item_id;
					instantiateObjInstance = (GameObject)Instantiate (GL_items.Helmets [item_id - 1], helmet_dummy.position, helmet_dummy.rotation);
					instantiateObjInstance.transform.SetParent (helmet_dummy.transform);
					instantiateObjInstance.tag = "use_helmet";
					instantiateObjInstance.name = "item";
					player.GetComponent<player_contr> ().personal_params [6] = unic_id;
					player.GetComponent<player_contr>().personal_params[3] = sostoanie;
				} else {
					player_contr Player_instance = player.GetComponent<player_contr> ();
					Player_instance.personal_params [6] = 0;
					used = 0;
				}
			} else if (parametrs [1] == "s") {
				// Same sequence again for the shield, using slots 7 and 4.
				GameObject[] shields = GameObject.FindGameObjectsWithTag ("use_shield");
				foreach(GameObject items_to_destroy in shields){Destroy (items_to_destroy.gameObject);}
				if (used == 0) {
					if (shield_dummy.childCount > 0) {
						Destroy (shield_dummy.FindChild ("item").gameObject);
					}
					player.GetComponent<player_contr> ().act_shield_id = item_id;
					instantiateObjInstance = (GameObject)Instantiate (GL_items.Shields [item_id - 1], shield_dummy.position, shield_dummy.rotation);
					instantiateObjInstance.transform.SetParent (shield_dummy.transform);
					instantiateObjInstance.tag = "use_shield";
					instantiateObjInstance.name = "item";
					player.GetComponent<player_contr> ().personal_params [7] = unic_id;
					player.GetComponent<player_contr>().personal_params[4] = sostoanie;
				} else {
					player_contr Player_instance = player.GetComponent<player_contr> ();
					Player_instance.personal_params [7] = 0;
					used = 0;
				}
			}
		}
	}
}
