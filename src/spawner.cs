/*
 * Sets up a level from LevelData. It places the player at a random tagged spawn point, then, by
 * mission type, shows the mission GUI, starts the matching counter coroutine on the player's
 * player_contr, places capture targets or a boss, and starts the spawn_model loop, which keeps
 * adding enemies at points away from the player. The loop restarts itself by name each cycle, so a
 * StopCoroutine("spawn_model") on this component ends it. In the tutorial type (5) nothing spawns
 * until start_tutorial_last_mission is called. Every lookup goes by scene names and tags such as
 * PLAYER and spawn_point, so those objects must exist.
 */
using UnityEngine;
using System.Collections;

public class spawner : Photon.MonoBehaviour {
    public GameObject boss;
    /// <summary>
    /// Seconds waited before each spawn_model cycle; it is read when a cycle starts, so a new value
    /// takes effect from the next cycle.
    /// </summary>
    private int spawn_delay = 3;
    /// <summary>
    /// Enemy prefabs; spawn_model draws an index from 0 to 5, so all six slots must be filled.
    /// </summary>
    public GameObject[] models = new GameObject[6];
    public GameObject capture_target;
    /// <summary>
    /// Overwritten from LevelData in Start; it selects the mission branch: 1 rescue, 2 capture
    /// points, 3 people rescue, 4 boss, 5 tutorial.
    /// </summary>
    public int Game_Type;
    public GameObject help_window;
    public GameObject mission_gui;
    /// <summary>
    /// Also overwritten in Start; the spawning methods read LevelData.LevelDifficulty directly
    /// rather than this field.
    /// </summary>
    public int Difficulty = 1;
    private GameObject model_clone;
    private int num_enemies;
    private bool online;

    private void Start() {
        Game_Type = LevelData.LevelType;
        Difficulty = LevelData.LevelDifficulty;

        online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
        // Spawn_Player runs before the mission branches, so the player already stands at a spawn
        // point when Spawn_boss measures distances from it.
        Spawn_Player();
        mission_gui.SetActive(false);
        //=======================================================================
        //==============================Mission RESCUE (1)=======================
        //=======================================================================
        if (Game_Type == 1) {
            mission_gui.SetActive(true);
            // The counter coroutine is started on the player's player_contr, so it runs on that
            // component and must be stopped there, not here.
            GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("Counter_start");
            StartCoroutine("spawn_model");
            spawn_delay = 3;
        }
        //=======================================================================
        //==========================Mission CAPTURE POINTS (2)===================
        //=======================================================================
        if (Game_Type == 2) {
            mission_gui.SetActive(true);
            Spawn_points();
            GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("Capture_counter");
            StartCoroutine("spawn_model");
            spawn_delay = 3;
        }
        //=======================================================================
        //==========================Mission PEOPLE RESCUE (3)====================
        //=======================================================================
        if (Game_Type == 3) {
            mission_gui.SetActive(true);
            GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("People_counter");
            StartCoroutine("spawn_model");
            spawn_delay = 3;
        }
        //=======================================================================
        //=============================Mission BOSS (4)==========================
        //=======================================================================
        if (Game_Type == 4) {
            mission_gui.SetActive(true);
            StartCoroutine("spawn_model");
            Spawn_boss();
            GameObject.Find("PLAYER").GetComponent<player_contr>().StartCoroutine("Boss_counter");
            // StartCoroutine runs spawn_model up to its first yield at once, so the first wait
            // still uses the previous delay of 3; the value 4 applies from the next cycle on.
            spawn_delay = 4;
        }
        //=======================================================================
        //==========================Mission for Tutorial (5)=====================
        //=======================================================================
        if (Game_Type == 5) {
            // Overrides the random position chosen by Spawn_Player; no enemy loop starts here, and
            // spawning waits for start_tutorial_last_mission.
            GameObject.Find("PLAYER").transform.position = new Vector3(3.52f, 0.05f, 2.42f);
            help_window.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the enemy loop for the tutorial's final step; as in Start, the first wait uses the
    /// current spawn_delay and 4 seconds applies afterwards.
    /// </summary>
    public void start_tutorial_last_mission() {
        StartCoroutine("spawn_model");
        spawn_delay = 4;
    }

    //=================================================================================================
    //========================================================================SPAWN BOSS
    //==================================================================================================
    private void Spawn_boss() {
        Vector3 spawn_point = new Vector3(0, 0, 0);
        GameObject[] tmp_all_sp_points = GameObject.FindGameObjectsWithTag("spawn_point");
        int point = 0;
        int i = 0;
        // Index 0 is read unconditionally, so at least one spawn_point must exist; its distance
        // seeds the search for the point farthest from the player.
        spawn_point = tmp_all_sp_points[0].transform.parent.transform.position;
        float dist_to_player = Vector3.Distance(GameObject.Find("PLAYER").transform.position, spawn_point);
        foreach (GameObject go in tmp_all_sp_points) {
            float dist_to_player_all = Vector3.Distance(GameObject.Find("PLAYER").transform.position, go.transform.parent.transform.position);
            // Only a strictly greater distance wins, so ties keep the earlier point; for example,
            // distances 5, 9, 9 give point 1.
            if (dist_to_player_all > dist_to_player) {
                point = i;
                dist_to_player = dist_to_player_all;
            }
            i++;
        }
        spawn_point = tmp_all_sp_points[point].transform.parent.transform.position;
        // Positions come from the spawn point's parent shifted 1.885 units down z; the player,
        // capture targets and enemies use the same offset.
        spawn_point = new Vector3(spawn_point.x, spawn_point.y, spawn_point.z - 1.885f);
        model_clone = Instantiate(boss, spawn_point, transform.rotation) as GameObject;
        model_clone.GetComponent<enemy_contr>().enabled = true;
        model_clone.name = "Boss";
    }
    //=================================================================================================
    //========================================================================SPAWN PLAYER
    //==================================================================================================
    private void Spawn_Player() {

        Vector3 spawn_point = new Vector3(0, 0, 0);
        GameObject[] all_sp_points = GameObject.FindGameObjectsWithTag("spawn_point");
        // With no tagged points, the player keeps its current position.
        if (all_sp_points.Length > 0) {
            ArrayList all_sp_points_all = new ArrayList();
            int i = 0;
            foreach (GameObject go in all_sp_points) {
                // Each point index is stored as a string, so drawing a random entry and parsing it
                // back gives a uniformly random point index.
                all_sp_points_all.Add("" + i);
                i++;
            }
            int rand_sp = Random.Range(0, all_sp_points_all.Count);
            int point = int.Parse("" + all_sp_points_all[rand_sp] + "");

            spawn_point = all_sp_points[point].transform.parent.transform.position;
            // Height is fixed at 0.05 instead of the point's own y.
            GameObject.Find("PLAYER").transform.position = new Vector3(spawn_point.x, 0.05f, spawn_point.z - 1.885f);
        }
    }
    //==================================================================================================
    //========================================================================SPAWN POINTS
    //==================================================================================================
    private void Spawn_points() {

        Vector3 spawn_point = new Vector3(0, 0, 0);
        GameObject[] all_sp_points = GameObject.FindGameObjectsWithTag("spawn_point");
        ArrayList all_sp_points_all = new ArrayList();
        int i = 0;
        foreach (GameObject go in all_sp_points) {
            all_sp_points_all.Add("" + i);
            i++;
        }
        // Difficulty 1 gives 2 capture points, 2 gives 3, 3 gives 4, 4 gives 5, and any other
        // value keeps 3.
        int number_of_points = 3;
        if (LevelData.LevelDifficulty == 1) {
            number_of_points = 2;
        } else if (LevelData.LevelDifficulty == 2) {
            number_of_points = 3;
        } else if (LevelData.LevelDifficulty == 3) {
            number_of_points = 4;
        } else if (LevelData.LevelDifficulty == 4) {
            number_of_points = 5;
        }
        // Needs at least number_of_points tagged points; once the list is empty, Random.Range(0,
        // 0) returns 0 and reading that entry throws.
        for (int ii = 0; ii < number_of_points; ii++) {
            int rand_sp = Random.Range(0, all_sp_points_all.Count);
            int point = int.Parse("" + all_sp_points_all[rand_sp] + "");

            spawn_point = all_sp_points[point].transform.parent.transform.position;
            spawn_point = new Vector3(spawn_point.x, 0.083f, spawn_point.z - 1.885f);
            model_clone = Instantiate(capture_target, spawn_point, transform.rotation) as GameObject;
            // Removing the drawn index string keeps any point from being used twice; for example,
            // with entries 0,1,2,3 and a draw of position 1, point 1 gets a target and the list
            // becomes 0,2,3.
            all_sp_points_all.Remove("" + all_sp_points_all[rand_sp]);
        }
    }
    //==================================================================================================
    //========================================================================SPAWN MODELS
    //==================================================================================================
    private IEnumerator spawn_model() {
        // The delay is read here, when the cycle starts, so changes to spawn_delay during the wait
        // count only for the next cycle.
        yield return new WaitForSeconds(spawn_delay);


        num_enemies = GameObject.FindGameObjectsWithTag("enemy").Length;
        // The enemy cap is 3 for difficulty 1, 2 and any unlisted value, 4 for difficulty 3 and 5
        // for difficulty 4.
        int num_enimies_max = 3;
        if (LevelData.LevelDifficulty == 1) {
            num_enimies_max = 3;
        }
        if (LevelData.LevelDifficulty == 2) {
            num_enimies_max = 3;
        }
        if (LevelData.LevelDifficulty == 3) {
            num_enimies_max = 4;
        }
        if (LevelData.LevelDifficulty == 4) {
            num_enimies_max = 5;
        }

        // At most one enemy spawns per cycle, and only while below the cap and while the player is
        // neither finished nor dead; otherwise the cycle just waits and repeats.
        if ((num_enemies < num_enimies_max) && ((GameObject.Find("PLAYER").GetComponent<player_contr>().Finished == false) && (GameObject.Find("PLAYER").GetComponent<player_contr>().Dead == false))) {
            // Integer Random.Range excludes the upper bound, so this yields 0 to 5.
            int rand_model = Random.Range(0, 6);


            Vector3 spawn_point = new Vector3(0, 0, 0);
            GameObject[] all_sp_points = GameObject.FindGameObjectsWithTag("spawn_point");
            // Far points fill slots from 0 upward with no gaps, so the non-null count below equals
            // the number of points more than 3.8 units from the player; more than 100 such points
            // would overflow the array.
            GameObject[] far_sp_points = new GameObject[100];
            float dist_to_player = 0;
            int i = 0;
            foreach (GameObject go in all_sp_points) {
                dist_to_player = Vector3.Distance(GameObject.Find("PLAYER").transform.position, go.transform.parent.transform.position);
                if (dist_to_player > 3.8f) {
                    far_sp_points[i] = go;
                    i++;
                }
            }
            i = 0;
            foreach (GameObject go in far_sp_points) {
                if (go != null) {
                    i++;
                }
            }
            // Picks only among the filled slots 0 to i-1; with none, this cycle spawns nothing.
            if (i > 0) {
                int rand_sp = Random.Range(0, i);

                spawn_point = far_sp_points[rand_sp].transform.parent.transform.position;
                spawn_point = new Vector3(spawn_point.x, spawn_point.y, spawn_point.z - 1.885f);
                model_clone = Instantiate(models[rand_model], spawn_point, transform.rotation) as GameObject;
                model_clone.GetComponent<enemy_contr>().enabled = true;
            }
        }
        // Restarting by name, rather than looping inside, is what lets
        // StopCoroutine("spawn_model") end the cycle; each new run waits spawn_delay again.
        StartCoroutine("spawn_model");
    }
}
