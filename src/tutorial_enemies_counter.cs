/*
 * Each frame, checks for objects tagged enemy. Once none remain, it reopens the tutorial menu on
 * panel 3 instead of 2, marks it shown, hides the mission GUI and destroys only this component, so
 * it fires once.
 */
using UnityEngine;

public class tutorial_enemies_counter : MonoBehaviour {
    public GameObject tutorial_mission;


    private void Update() {
        int num_enemies = GameObject.FindGameObjectsWithTag("enemy").Length;
        if (num_enemies == 0) {

            tutorial_mission.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_2.SetActive(false);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_3.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_showed = true;
            tutorial_mission.GetComponent<tutorial_menu>().mission_gui.SetActive(false);
            DestroyObject(this);

        }
    }
}
