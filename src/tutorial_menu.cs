/*
 * Drives the tutorial's three missions and its paused state. start_mussion clears tutorial_showed
 * and the player's Tutorial flag, locks and hides the cursor, then runs the start method for 1 to
 * 3. Each start method sets the mission text from a translation id and enables that mission's
 * objects, and the third also starts the enemy loop on the spawner found as Spawn. While
 * tutorial_showed is true, Update keeps the player in tutorial mode with a free cursor every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial_menu : MonoBehaviour {
    public GameObject mission_gui;
    public GameObject spawner;
    public GameObject mission1_stuff;
    public GameObject mission2_stuff;
    public GameObject mission3_stuff;
    public GameObject tutorial_1;
    public GameObject tutorial_2;
    public GameObject tutorial_3;
    public GameObject tutorial_4;
    public bool tutorial_showed;

    public void start_1st_mission() {
        tutorial_1.SetActive(false);
        mission_gui.SetActive(true);
        mission_gui.transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(124);
        mission1_stuff.SetActive(true);

    }

    public void start_2nd_mission() {
        tutorial_2.SetActive(true);
        mission_gui.SetActive(true);
        mission_gui.transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(125);
        mission2_stuff.SetActive(true);

    }
    public void start_3rd_mission() {
        tutorial_3.SetActive(true);
        mission_gui.SetActive(true);
        mission_gui.transform.Find("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(126);
        mission3_stuff.SetActive(true);
        GameObject.Find("Spawn").GetComponent<spawner>().start_tutorial_last_mission();

    }

    public void finish_mission() {
        // Setting Finished also stops spawner.spawn_model from adding enemies.
        GameObject.Find("PLAYER").GetComponent<player_contr>().Finished = true;
    }

    /// <summary>
    /// Numbers other than 1 to 3 only apply the reset and cursor lock.
    /// </summary>
    public void start_mussion(int num) {
        // Cleared first, so the next Update no longer unlocks the cursor this method locks.
        tutorial_showed = false;
        GameObject.Find("PLAYER").GetComponent<player_contr>().Tutorial = false;
        Screen.lockCursor = true;
        Cursor.visible = false;
        if (num == 1) {
            start_1st_mission();
        }
        if (num == 2) {
            start_2nd_mission();
        }
        if (num == 3) {
            start_3rd_mission();
        }
    }
    /// <summary>
    /// Re-enabling the menu, as the tutorial counters do, puts it back into the shown state.
    /// </summary>
    private void OnEnable() {
        tutorial_showed = true;
    }

    private void Update() {
        if (tutorial_showed) {
            GameObject.Find("PLAYER").GetComponent<player_contr>().Tutorial = true;
            Screen.lockCursor = false;
            Cursor.visible = true;
        }
    }
}
