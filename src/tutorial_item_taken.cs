/*
 * Each frame, checks for objects tagged item. Once none remain, it reopens the tutorial menu on
 * panel 2 instead of 1, marks it shown, hides the mission GUI and destroys only this component, so
 * it fires once.
 */
using UnityEngine;

public class tutorial_item_taken : MonoBehaviour {
    public GameObject tutorial_mission;


    private void Update() {
        int num_items = GameObject.FindGameObjectsWithTag("item").Length;
        if (num_items == 0) {

            tutorial_mission.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_1.SetActive(false);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_2.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_showed = true;
            tutorial_mission.GetComponent<tutorial_menu>().mission_gui.SetActive(false);
            DestroyObject(this);

        }
    }
}
