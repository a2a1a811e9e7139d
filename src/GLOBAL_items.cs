/*
 * Holds inspector-assigned references: the game and menu canvases, effect and pickup prefabs, and
 * arrays of prefabs, icons and integer values for helmets, shields and weapons.
 */
using UnityEngine;

public class GLOBAL_items : MonoBehaviour {

	public GameObject CANV_GAME;
	public GameObject CANV_MENU;
	public GameObject Poof;
	public GameObject Debris;
	public GameObject Coin;
	public GameObject Medkit;
	public GameObject[] Helmets;
	public GameObject[] Shields;
	public GameObject[] Weapons;
	public Sprite[] Helmets_icons;
	public Sprite[] Shields_icons;
	public Sprite[] Weapons_icons;
	public int[] Helmets_param;
	public int[] Shields_param;
	public int[] Weapons_param;

}
