/*
 * Each frame, a slot is dimmed to 0.4 alpha with its number label hidden when the player's
 * personal_params entry for item_type is zero, and shown fully otherwise. Types w, h and s read
 * entries 5, 6 and 7.
 */
using UnityEngine;

public class GUI_Inv_items_auotdisable : MonoBehaviour {

	/// <summary>
	/// Any value other than w, h or s leaves both alphas untouched.
	/// </summary>
	public string item_type = "";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The player is found again every frame, so the slot follows value changes without
		// notification.
		player_contr pl=GameObject.Find("PLAYER").GetComponent<player_contr>();
		if (item_type=="w")
		{
			if (pl.personal_params[5]==0)
			{
				transform.Find("damage_num").GetComponent<CanvasRenderer>().SetAlpha(0f);
				GetComponent<CanvasRenderer>().SetAlpha(0.4f);
			}
			else
			{
				transform.Find("damage_num").GetComponent<CanvasRenderer>().SetAlpha(1f);
				GetComponent<CanvasRenderer>().SetAlpha(1f);
			}
		}
		else
		if (item_type=="h")
		{
			if (pl.personal_params[6]==0)
			{
				transform.Find("helmet_num").GetComponent<CanvasRenderer>().SetAlpha(0f);
				GetComponent<CanvasRenderer>().SetAlpha(0.4f);
			}
			else
			{
				transform.Find("helmet_num").GetComponent<CanvasRenderer>().SetAlpha(1f);
				GetComponent<CanvasRenderer>().SetAlpha(1f);
			}
		}
		else
		if (item_type=="s")
		{
			if (pl.personal_params[7]==0)
			{
				transform.Find("shield_num").GetComponent<CanvasRenderer>().SetAlpha(0f);
				GetComponent<CanvasRenderer>().SetAlpha(0.4f);
			}
			else
			{
				transform.Find("shield_num").GetComponent<CanvasRenderer>().SetAlpha(1f);
				GetComponent<CanvasRenderer>().SetAlpha(1f);
			}
		}

	}
}
