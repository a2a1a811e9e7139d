/*
 * Rebuilds the inventory window's item list from the player's in-memory inventory each time the
 * component is enabled. load_items first destroys the old entries, which it finds by the
 * "inv_item_in_menu" tag. It then turns each '*'-separated inventory string into a copy of the
 * punkt template with an icon, a condition percentage and a colour band. Entries whose unique id
 * equals personal_params 5, 6 or 7 are highlighted. An info panel is shown or hidden depending on
 * the unique id left over after the loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Mono.Data.Sqlite;
using Steamworks;

public class inventory_main : MonoBehaviour
{
    public GameObject punkt;
    GameObject player;
    /// <summary>
    /// Unique id of the entry parsed most recently. After the loop it holds the last entry's id,
    /// and it stays 0 when the inventory is empty, which is what turns the info panel on.
    /// </summary>
    private int un_id;
    private bool Displayed = true;

    public void load_items()
    {
        Displayed = false;
        player = GameObject.Find("PLAYER");

        if ((player) && (player.GetComponent<player_contr>().Inventory.Count >= 0) && (!Displayed))
        {
            // Destroy is deferred by Unity until the end of the frame, so the old entries are
            // still in the scene during this call but are gone before the next render.
            GameObject[] jewels = GameObject.FindGameObjectsWithTag("inv_item_in_menu");
            foreach (GameObject jewel in jewels)
            {
                GameObject.Destroy(jewel.gameObject);
            }

            un_id = 0;

            for (int itm = 0; itm < player.GetComponent<player_contr>().Inventory.Count; itm++)
            {
                GameObject sozdan;
                string[] parts;
                // Entries look like "w*3*750*12": type letter, item id, condition and unique id,
                // in that order.
                string inp = player.GetComponent<player_contr>().Inventory[itm] + string.Empty;
                parts = inp.Split('*');
                string it_t = parts[0];
                int it_id = int.Parse(parts[1]);
                int it_sost = int.Parse(parts[2]);
                un_id = int.Parse(parts[3]);

                GameObject global_scripts = GameObject.Find("_GLOBAL_SCRIPTS");

                sozdan = Instantiate(punkt);
                sozdan.transform.SetParent(GameObject.Find("CANVAS_MENU/window_inventar/Inventory/Panel").transform);

                sozdan.transform.localScale = new Vector3(1f, 1f, 1f);
                sozdan.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                // Each new entry is moved to the front, so the panel lists items in reverse
                // inventory order.
                sozdan.transform.SetSiblingIndex(0);

                if (it_t == "w")
                {
                    // Item ids are 1-based and the icon arrays are 0-based, so id 3 uses index 2.
                    // A type letter other than w, h or s leaves the template's sprite in place.
                    sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Weapons_icons[it_id - 1];
                }
                else
                {
                    if (it_t == "h")
                    {
                        sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Helmets_icons[it_id - 1];
                    }
                    else
                    {
                        if (it_t == "s")
                        {
                            sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Shields_icons[it_id - 1];
                        }
                    }
                }

                sozdan.GetComponent<inventory_btn_click>().unic_id = un_id;
                sozdan.GetComponent<inventory_btn_click>().sostoanie = it_sost;
                sozdan.GetComponent<inventory_btn_click>().item_id = it_id;
                // The button's info string puts the unique id first, so "w*3*750*12" becomes
                // "12*w*3*750".
                sozdan.GetComponent<inventory_btn_click>().info = un_id + "*" + it_t + "*" + it_id + "*" + it_sost;
                // Condition runs on a 0–1000 scale. For example 750 gives 75, and the int cast
                // truncates, so 749 gives 74.
                int proc = (int)((it_sost * 100f) / 1000f);
                sozdan.transform.FindChild("health").GetComponent<Text>().text = "[" + proc + "%]";
                // Each later check overwrites the earlier one, so the lowest matching band wins:
                // 80 is green, 60 yellow, 30 orange and 10 red. Values above 100 keep the template
                // colour.
                if (proc <= 100) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(0.2f, 1f, 0.2f, 1f); }
                if (proc < 75) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(0.95f, 1f, 0f, 1f); }
                if (proc < 50) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(1f, 0.45f, 0f, 1f); }
                if (proc < 25) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(1f, 0.05f, 0f, 1f); }

                sozdan.SetActive(true);

                sozdan.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
                // A match tints the row green, enables the "choosen" marker and sets used to 1.
                // Other rows keep the grey tint set just above.
                if ((un_id == player.GetComponent<player_contr>().personal_params[5]) || (un_id == player.GetComponent<player_contr>().personal_params[6]) || (un_id == player.GetComponent<player_contr>().personal_params[7]))
                {
                    sozdan.GetComponent<Image>().color = new Color(0.2f, 1f, 0f, 0.2f);
                    sozdan.transform.FindChild("choosen").GetComponent<Image>().enabled = true;
                    sozdan.GetComponent<inventory_btn_click>().used = 1;
                }
            }
            GameObject in_inv = GameObject.Find("CANVAS_MENU/window_inventar/inv_info");
            // un_id is 0 here when no entries were built, and then the empty-inventory message and
            // its text are shown.
            if (un_id == 0)
            {
                in_inv.GetComponent<Image>().enabled = true;
                in_inv.transform.Find("Text").GetComponent<Text>().enabled = true;
            }
            else
            {
                in_inv.GetComponent<Image>().enabled = false;
                in_inv.transform.Find("Text").GetComponent<Text>().enabled = false;
            }

            Displayed = true;
        }
    }

    /// <summary>
    /// Refreshes the player reference before rebuilding, so opening the window always reflects the
    /// current inventory.
    /// </summary>
    void OnEnable()
    {
        player = GameObject.Find("PLAYER");
        load_items();
    }
}
