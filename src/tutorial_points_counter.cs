/*
 * When no object tagged capture remains, ends the tutorial's capture step. It stops the spawner's
 * spawn_model loop, sets every enemy's Health to 0, shows the tutorial menu with panel 4 instead
 * of 3, hides the mission GUI and destroys only this component, so it runs once.
 */
using UnityEngine;

public class tutorial_points_counter : MonoBehaviour {
    public GameObject tutorial_mission;


    private void Update() {
        int num_capt_t = GameObject.FindGameObjectsWithTag("capture").Length;
        if (num_capt_t == 0) {
            // Stopping by name works because spawner starts that coroutine by name.
            GameObject.Find("Spawn").GetComponent<spawner>().StopCoroutine("spawn_model");
            GameObject[] f_enemies = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject go in f_enemies) {
                go.GetComponent<enemy_contr>().Health = 0;
            }
            tutorial_mission.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_3.SetActive(false);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_4.SetActive(true);
            tutorial_mission.GetComponent<tutorial_menu>().tutorial_showed = true;
            tutorial_mission.GetComponent<tutorial_menu>().mission_gui.SetActive(false);
            DestroyObject(this);

        }
    }
}
