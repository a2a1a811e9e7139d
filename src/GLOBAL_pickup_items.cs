/*
 * Holds weapon, helmet and shield prefab arrays and five GUI message panels set in the Inspector;
 * its only behavior is hiding all five message panels when the scene starts.
 */
using UnityEngine;



public class GLOBAL_pickup_items : MonoBehaviour {

	public GameObject[] Weapons;
	public GameObject[] Helmets;
	public GameObject[] Shields;
	public GameObject GUI_message_important;
	public GameObject GUI_message_normal;	
        public GameObject GUI_message_red;
        public GameObject GUI_message_green;
        public GameObject GUI_message_fly;


	void Start () {
        
        	// Отключение интерфейса подбора оружие, аптечки.. - смс об этом
			GUI_message_important.SetActive(false);
			GUI_message_normal.SetActive(false);
			GUI_message_red.SetActive(false);
			GUI_message_green.SetActive(false);
			GUI_message_fly.SetActive(false);


	}


}
