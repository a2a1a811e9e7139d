/*
 * Loads the inventory table from main.sqlite into '*'-separated strings and builds the shop
 * window's item list from them. Each entry gets an icon, a condition percentage and a sell price.
 * The database item_type is mapped to a single letter (weapon→w, helmet→h, shield→s), and the
 * strings are then split back apart in the same pass that builds the UI. The price is a per-type
 * base value times a multiplier, scaled by the condition percentage. After building, update_shop
 * re-applies main_menu_funcs' current items_mode, and OnEnable calls it again after load_items.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Data;
using System;
using Mono.Data.Sqlite;
using Steamworks;

public class inventory_menu : MonoBehaviour
{
    public GameObject punkt;
    private int un_id;
    public GameObject inv_info;
    private bool Displayed = true;
    /// <summary>
    /// Cleared and refilled from the database on every load_items call. Each element has the form
    /// "type*item_id*cur_sost*id".
    /// </summary>
    public ArrayList Inventory = new ArrayList();

    public void load_items()
    {
        Inventory.Clear();
        Displayed = false;
        // The database file sits under the game's data folder in StreamingAssets.
        string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
        using (IDbConnection dbconn = new SqliteConnection(conn))
        {
            dbconn.Open();

            string sqlQuery = string.Empty;
            sqlQuery = "SELECT item_id, item_type, cur_sost, id FROM inventory";

            using (IDbCommand dbcmd = dbconn.CreateCommand())
            {
                dbcmd.CommandText = sqlQuery;
                using (IDataReader reader = dbcmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string item_row = string.Empty;

                        // Rows with any other item_type get no type prefix.
                        if (reader.GetString(1) == "weapon")
                        {
                            item_row += "w*";
                        }
                        else
                        {
                            if (reader.GetString(1) == "helmet")
                            {
                                item_row += "h*";
                            }
                            else
                            {
                                if (reader.GetString(1) == "shield")
                                {
                                    item_row += "s*";
                                }
                            }
                        }

                        // Column order differs from the string order. A row (item_id 5, "helmet",
                        // cur_sost 900, id 17) becomes "h*5*900*17".
                        item_row += string.Empty + reader.GetInt32(0) + "*" + reader.GetInt32(2) + "*" + reader.GetInt32(3);
                        Inventory.Add(item_row);
                    }
                }
            }
        }

        // The "no items" panel depends only on the row count read above.
        if (Inventory.Count > 0) { inv_info.SetActive(false); }
        else { inv_info.SetActive(true); }

        if ((Inventory.Count >= 0) && (!Displayed))
        {
            // Old entries are destroyed by tag before the list is rebuilt. Destroy takes effect at
            // the end of the frame.
            GameObject[] jewels = GameObject.FindGameObjectsWithTag("inv_item_in_menu");
            foreach (GameObject jewel in jewels)
            {
                GameObject.Destroy(jewel.gameObject);
            }

            for (int itm = 0; itm < Inventory.Count; itm++)
            {
                GameObject sozdan, global_scripts;
                string[] parts;
                string inp = Inventory[itm] + string.Empty;
                parts = inp.Split('*');
                string it_t = parts[0];
                int it_id = int.Parse(parts[1]);
                int it_sost = int.Parse(parts[2]);
                un_id = int.Parse(parts[3]);

                global_scripts = GameObject.Find("_GLOBAL_SCRIPTS");
                sozdan = Instantiate(punkt);
                // Entries are parented under the shop window's panel. SetSiblingIndex(0) below
                // puts each new one first, so the list is in reverse order.
                sozdan.transform.SetParent(GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").transform);

                sozdan.transform.localScale = new Vector3(1f, 1f, 1f);
                sozdan.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                sozdan.transform.SetSiblingIndex(0);
                sozdan.GetComponent<inventory_btn_click>().unic_id = un_id;
                sozdan.GetComponent<inventory_btn_click>().sostoanie = it_sost;
                sozdan.GetComponent<inventory_btn_click>().item_id = it_id;
                sozdan.GetComponent<inventory_btn_click>().info = un_id + "*" + it_t + "*" + it_id + "*" + it_sost;
                // Converts 0–1000 condition to a truncated percentage, for example 900 → 90.
                int proc = (int)((it_sost * 100f) / 1000f);
                if (it_t == "w")
                {
                    sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Weapons_icons[it_id - 1];
                    // Weapons use a multiplier of 12. With Weapons_param 10, priceInit is 120, and
                    // at proc 75 the price is (120·75)/100 = 90. price_with_decay receives the
                    // undecayed priceInit.
                    float priceInit = global_scripts.GetComponent<GLOBAL_items>().Weapons_param[it_id - 1] * 12;
                    sozdan.GetComponent<inventory_btn_click>().price = (int)((priceInit * proc) / 100);
                    sozdan.GetComponent<inventory_btn_click>().price_with_decay = priceInit;
                }
                else
                {
                    if (it_t == "h")
                    {
                        sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Helmets_icons[it_id - 1];
                        // Helmets and shields use a multiplier of 18. With a param of 10 at proc
                        // 50, the price is (180·50)/100 = 90.
                        float priceInit = global_scripts.GetComponent<GLOBAL_items>().Helmets_param[it_id - 1] * 18;
                        sozdan.GetComponent<inventory_btn_click>().price = (int)((priceInit * proc) / 100);
                        sozdan.GetComponent<inventory_btn_click>().price_with_decay = priceInit;
                    }
                    else
                    {
                        if (it_t == "s")
                        {
                            sozdan.transform.FindChild("pic").GetComponent<Image>().sprite = global_scripts.GetComponent<GLOBAL_items>().Shields_icons[it_id - 1];
                            float priceInit = global_scripts.GetComponent<GLOBAL_items>().Shields_param[it_id - 1] * 18;
                            sozdan.GetComponent<inventory_btn_click>().price = (int)((priceInit * proc) / 100);
                            sozdan.GetComponent<inventory_btn_click>().price_with_decay = priceInit;
                        }
                    }
                }

                sozdan.transform.FindChild("health").GetComponent<Text>().text = "[" + proc + "%]";
                // The lowest matching band wins because later checks overwrite earlier ones.
                // Values above 100 keep the template colour.
                if (proc <= 100) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(0.2f, 1f, 0.2f, 1f); }
                if (proc < 75) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(0.95f, 1f, 0f, 1f); }
                if (proc < 50) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(1f, 0.45f, 0f, 1f); }
                if (proc < 25) { sozdan.transform.FindChild("health").GetComponent<Text>().color = new Color(1f, 0.05f, 0f, 1f); }
                sozdan.SetActive(true);
                // Every shop entry gets the same grey tint, and no entry is highlighted here.
                sozdan.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            }

            Displayed = true;
        }
        update_shop();
    }

    public void update_shop()
    {
        // Passes main_menu_funcs' current items_mode back into choose_inv_mode, so the mode is
        // applied to the freshly built entries.
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>().choose_inv_mode(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>().items_mode);
    }

    void OnEnable()
    {
        load_items();
        update_shop();
    }
}
