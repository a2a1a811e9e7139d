/*
 * Redraws one chosen-equipment slot of the inventory window every frame from player_contr state;
 * type selects which slot this image shows. A personal_params slot of 0 (5 weapon, 6 helmet, 7
 * shield) blanks the image, writes "+0" and strips the matching model from the player. Otherwise
 * the Inventory list is scanned for the entry whose stored id equals that slot, and that entry's
 * icon and bonus are shown. The locked overlays of all three slots are toggled from the same
 * values. The personal_params slots it reads are the ones inventory_btn_click.work_it writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory_choosen : MonoBehaviour {

	/// <summary>
	/// Must be w, h or s to drive the image; any other value still updates the locked overlays.
	/// </summary>
	public string type = "";
	private Text dmg_num, hlmt_num, shld_num;

	void Update()
	{
		// Nothing is updated in frames where no object named PLAYER exists.
		GameObject player = GameObject.Find ("PLAYER");

		if (player) {
			GameObject _GLOBAL_SCRIPTS = GameObject.Find ("_GLOBAL_SCRIPTS");
			player_contr Plr = player.GetComponent<player_contr> ();
			int id;
			string[] items_split;

			Transform helmet_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
			Transform weapon_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
			Transform shield_dummy = player.transform.Find ("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;

			// While the slot stays 0, this cleared state is applied again on every frame.
			if (Plr.personal_params [5] == 0 && type == "w") {
				dmg_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num").GetComponent<Text>();
				dmg_num.text = "+0";
				GameObject[] weapons = GameObject.FindGameObjectsWithTag ("use_weapon");
				foreach(GameObject items_to_destroy in weapons){Destroy (items_to_destroy.gameObject);}
				if (weapon_dummy.childCount > 0) {
					Destroy (weapon_dummy.FindChild ("item").gameObject);
				}	

				// Both the Image colour and the renderer alpha are zeroed to hide this image, and
				// the parent's renderer is shown instead as the empty-slot look.
				this.GetComponent<Image>().color = new Color(1,1,1,0);
				this.GetComponent<CanvasRenderer>().SetAlpha( 0 );
				this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 1 );
			} 

			if (Plr.personal_params [6] == 0 && type == "h") {
				hlmt_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/helmet_under/helmet_num").GetComponent<Text>();
				hlmt_num.text = "+0";
				GameObject[] helmets = GameObject.FindGameObjectsWithTag ("use_helmet");
				foreach(GameObject items_to_destroy in helmets){Destroy (items_to_destroy.gameObject);}
				if (helmet_dummy.childCount > 0) {
					Destroy (helmet_dummy.FindChild ("item").gameObject);
				}	

				this.GetComponent<Image>().color = new Color(1,1,1,0);
				this.GetComponent<CanvasRenderer>().SetAlpha( 0 );
				this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 1 );
			} 

			if (Plr.personal_params [7] == 0 && type == "s") {
				shld_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/shield_under/shield_num").GetComponent<Text>();
				shld_num.text = "+0";
				GameObject[] shields = GameObject.FindGameObjectsWithTag ("use_shield");
				foreach(GameObject items_to_destroy in shields){Destroy (items_to_destroy.gameObject);}
				if (shield_dummy.childCount > 0) {
					Destroy (shield_dummy.FindChild ("item").gameObject);
				}	

				this.GetComponent<Image>().color = new Color(1,1,1,0);
				this.GetComponent<CanvasRenderer>().SetAlpha( 0 );
				this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 1 );
			} 

			// With an empty Inventory the loop body never runs, so the locked overlays keep
			// whatever state they had.
			for (int i = 0; i < Plr.Inventory.Count; i++) {
			
				// Appending an empty string turns the element into its string form before the
				// split. Here field 1 is the item id and field 3 is the id compared with
				// personal_params.
				string check = Plr.Inventory [i] + "";
				items_split = check.Split (new char[]{'*' });

				
				// The overlay is toggled for every entry whatever this instance's type is, so each
				// instance keeps all three overlays in step.
				if (Plr.personal_params [5] != 0) {
					id = int.Parse (items_split [1]);
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/locked").GetComponent<Image> ().enabled = false;
					// Example: with personal_params[5] = 42, an entry whose field 3 is 42 and
					// field 1 is 3 shows Weapons_icons[2] and "+" followed by Weapons_param[2]. An
					// entry with fewer than four fields throws here.
					if (int.Parse (items_split [3]) == Plr.personal_params [5] && type == "w") {		//проверяем, выбран ли данный предмет из инвентаря
						// The reverse of the cleared state: own image opaque, parent placeholder
						// hidden.
						this.GetComponent<Image>().color = new Color(1,1,1,1);
						this.GetComponent<CanvasRenderer>().SetAlpha( 1 );
						this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 0 );
						this.GetComponent<Image>().sprite = _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Weapons_icons [id - 1];
						dmg_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num").GetComponent<Text>();
						dmg_num.text = "+" + _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Weapons_param [id-1];
					}
				}
				else {
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/locked").GetComponent<Image> ().enabled = true;
				}
				
				// Same handling for the helmet slot 6, with helmet icons and parameters.
				if (Plr.personal_params [6] != 0) {
					id = int.Parse (items_split [1]);
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/helmet_under/locked").GetComponent<Image> ().enabled = false;
					if (int.Parse (items_split [3]) == Plr.personal_params [6] && type == "h") {		//проверяем, выбран ли данный предмет из инвентаря
						this.GetComponent<Image>().color = new Color(1,1,1,1);
						this.GetComponent<CanvasRenderer>().SetAlpha( 1 );
						this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 0 );
						this.GetComponent<Image>().sprite = _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Helmets_icons [id - 1];
						hlmt_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/helmet_under/helmet_num").GetComponent<Text>();
						hlmt_num.text = "+" + _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Helmets_param [id-1];
					}
				}
				else {
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/helmet_under/locked").GetComponent<Image> ().enabled = true;
				}

				// Same handling for the shield slot 7.
				if (Plr.personal_params [7] != 0) {
					id = int.Parse (items_split [1]);
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/shield_under/locked").GetComponent<Image> ().enabled = false;
					if (int.Parse (items_split [3]) == Plr.personal_params [7] && type == "s") {		//проверяем, выбран ли данный предмет из инвентаря
						this.GetComponent<Image>().color = new Color(1,1,1,1);
						this.GetComponent<CanvasRenderer>().SetAlpha( 1 );
						this.transform.parent.GetComponent <CanvasRenderer>().SetAlpha( 0 );
						this.GetComponent<Image>().sprite = _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Shields_icons [id - 1];
						shld_num = GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/shield_under/shield_num").GetComponent<Text>();
						shld_num.text = "+" + _GLOBAL_SCRIPTS.GetComponent<GLOBAL_items> ().Shields_param [id-1];
					}
				}
				else {
					GameObject.Find ("CANVAS_MENU/window_inventar/Choosen_items/shield_under/locked").GetComponent<Image> ().enabled = true;
				}
			}
		}	
	}
}
