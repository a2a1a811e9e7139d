/*
 * Switches main_menu_funcs to inventory mode 1 whenever this object becomes enabled.
 */
using UnityEngine;
using Steamworks;

public class inventory_shop_activation : MonoBehaviour
{
    void OnEnable()
    {
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>().choose_inv_mode(1);
    }
}
