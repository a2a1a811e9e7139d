/*
 * Controls one fighter. On each Update, a remote Photon copy only mirrors the weapon, helmet and
 * shield ids that OnPhotonSerializeView received, while the owned or offline fighter runs
 * action_on_player for input, health, death and equipment display. Start pulls level, experience,
 * skill points, balance, skill levels and inventory from a local SQLite file into personal_params,
 * personal_naviki and the Inventory list of "type*item*durability*uid" strings, which most other
 * methods read and change, and save_progress writes them back. When the Animator's damage
 * parameter passes 0.7, get_damage hits enemies near the Hit child, wears the equipped weapon,
 * rolls critical hits and feeds experience to update_player_level. The Your_Damage RPC takes
 * incoming hits, subtracting helmet and shield values and wearing those items. Several coroutines
 * start a new copy of themselves to regenerate health and to refresh the enemy, capture point,
 * boss health and time counters until their goal is met.
 */
using UnityEngine;
using System.Collections;
using System.Data;
using UnityEngine.Audio;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using Steamworks;
using Xft;
 
/// <summary>
/// Derives from Photon.MonoBehaviour, which gives access to photonView for ownership checks and
/// RPCs; PUN calls OnPhotonSerializeView when this component is observed by the view.
/// </summary>
public class player_contr : Photon.MonoBehaviour
{

	/// <summary>
	/// Full-screen panel that load_level_throught_loading slides in from the left before a scene
	/// change.
	/// </summary>
	public GameObject hide_panel;
	/// <summary>
	/// Quick select panel; its quick_inventory component receives the next weapon, helmet or shield
	/// uid chosen in quick_select and applies it.
	/// </summary>
	public GameObject quick_inv;
	/// <summary>
	/// Unique ids (index 3 of an Inventory entry) of the weapons, helmets and shields, in Inventory
	/// order; quick_select_action rebuilds them when the panel opens and quick_select walks them to
	/// find the next item.
	/// </summary>
	int[] ids_weapon;int[] ids_helmet;int[] ids_shield;
	/// <summary>
	/// Prefab placed under the body on death by bleed_to_death when brutal mode is on.
	/// </summary>
	public GameObject blood_example;
	public Texture blood_texture;
	/// <summary>
	/// Copied from LevelData in Start; selects the blood hit effect in the damage popups and
	/// enables the blood pool on death.
	/// </summary>
	bool BrutalMode=false;
	
	/// <summary>
	/// Counters used first to size ids_weapon, ids_helmet and ids_shield and then to fill them;
	/// quick_select reuses them as scan positions.
	/// </summary>
	int ids_weapon_i=0;int ids_helmet_i=0;int ids_shield_i=0;
    /// <summary>
    /// Current health as carried over the network: the owner copies personal_params[1] into it
    /// before sending, and a remote copy writes the received value back into personal_params[1].
    /// </summary>
    public int Healthsync = 0;
    /// <summary>
    /// Last attack started: "left", "kick" or "right". A right punch after another right punch
    /// raises the_same_hit_num; any other attack in between makes the next right punch reset it to
    /// 0.
    /// </summary>
    string the_same_hit_name = string.Empty;
    /// <summary>
    /// Catalogue ids of the items shown on the model, with 0 for an empty slot; the GL_items arrays
    /// are read at id - 1. They are sent over the network, and item_taken_bot uses them to dress
    /// remote copies.
    /// </summary>
    public int act_weapon_id = 0;
    public int act_helmet_id = 0;
    public int act_shield_id = 0;
    /// <summary>
    /// Each entry is a string "type*item_id*durability*uid" with type w, h or s; the uid at index 3
    /// is what personal_params[5], [6] and [7] store for the equipped items, so lookups scan this
    /// list by uid.
    /// </summary>
    public ArrayList Inventory = new ArrayList();  //массив инвентаря

    /// <summary>
    /// Not allocated in this class; as a public field it comes from the serialized component data
    /// and must hold at least 13 entries, since index 12 is used. Entries 5 to 7 hold the Inventory
    /// uid of the equipped item, and Counter_start counts entry 10 down as seconds. personal_naviki
    /// below likewise needs 11 entries, each a level from 0 to 5.
    /// </summary>
    public int[] personal_params;
    //v 0 - max_health
    //v 1 - cur_health
    //v 2 - wep state, v 3 - hel state, v 4 - shi state
    //v 5 - wep id  dlya net, v 6 - hel id, v 7 - shield id
    //v 8 - player_level
    //v 9 - player_skill_points
    //v 10 - game_counter
    //v 11 - player_exp
    //v 12 - balance

    public int[] personal_naviki;
    //0 - self_damage, 1 - add_health, 2 - add_impuls, 3 - reduce_weapon_impuls
    //4 - player HP regeneration, 5 - armor
    //6 - use_shield, 7 - use_helmet, 8 - level_reduction, 9 - wep_trains
    //10 - lucky man

    private int the_same_hit_num = 0;  //одна точка на которую упорно длин удары
	/// <summary>
	/// Set in Start; receives the attack, run and weapon flags and the look-at target set in
	/// OnAnimatorIK.
	/// </summary>
	private Animator animator;
	/// <summary>
	/// True while pulse_health runs, so action_on_player starts at most one pulse at a time.
	/// </summary>
	private bool pulsing;
	/// <summary>
	/// True while the quick select panel is open; movement keys are ignored then, because the same
	/// arrows cycle items.
	/// </summary>
	public bool quick_inv_Active = false;

	/// <summary>
	/// Heading offset in degrees that Rot_Cam adds to the camera's yaw, set from the arrow keys.
	/// </summary>
	private float angle;
	private float delay_right_hand;
	private float delay_left_hand;
	private float delay_aim;
	
	/// <summary>
	/// Points earned in this session, shown by add_stats_to_screen; Update recalculates
	/// local_lucky_man from the other four.
	/// </summary>
	public float local_knockout_pts = 0;
	public float local_knockout_series_pts = 0;
	public float local_money_pts = 0;
    public float local_space_fly = 0;
    public float local_lucky_man = 0;

    private int dmg;
    /// <summary>
    /// Kills whose gaps are shorter than a second; Series_erase zeroes it one second after the
    /// latest kill.
    /// </summary>
    private int kills_series;

    /// <summary>
    /// Set in action_on_player once health reaches 0 or less; Respawn_Me clears it online.
    /// </summary>
    public bool Dead = false;
    /// <summary>
    /// Set by a counter coroutine when its goal reaches zero; stops movement and attack input,
    /// health regeneration and the pause key.
    /// </summary>
    public bool Finished = false;
    private bool Stop_anim = false;
    /// <summary>
    /// Set by action_on_player when a hit starts and cleared by get_damage 0.3 s later, so one
    /// swing window deals damage once.
    /// </summary>
    private bool Damaging = false;
    /// <summary>
    /// True while the pause menu is open; action_on_player then only listens for the menu key to
    /// resume.
    /// </summary>
    private bool Pause = false;
    /// <summary>
    /// Set when a right punch starts with a weapon equipped and passed into get_damage, so the
    /// weapon adds damage and wears down.
    /// </summary>
    private bool use_weapon = false;
    private bool Hitting = false;
    
    /// <summary>
    /// True for a copy owned by another client; refreshed in Update.
    /// </summary>
    private bool is_not_player = false;
    /// <summary>
    /// Mirrors whether the player_network component is enabled, which is how the code tells an
    /// online match from a single-player one.
    /// </summary>
    private bool online = false;
    /// <summary>
    /// While true, action_on_player does not lock and hide the cursor.
    /// </summary>
    public bool Tutorial = false;
	
    /// <summary>
    /// Attacks start only while this is false.
    /// </summary>
    private bool pressed=false;
    /// <summary>
    /// Enemies still to knock out; Start sets it from difficulty, get_damage lowers it on each kill
    /// and People_counter shows it.
    /// </summary>
    private int People_num = 20;
    
    /// <summary>
    /// Camera whose yaw Rot_Cam turns toward.
    /// </summary>
    private Transform camera_main;
    /// <summary>
    /// Child named Hit; get_damage measures enemy distance from its position.
    /// </summary>
    private Transform hit;
    private GameObject canvas_health;
    /// <summary>
    /// Health bar Image; its fillAmount is current over maximum health, and it pulses grey below 35
    /// percent.
    /// </summary>
    private GameObject canvas_health_red;
    /// <summary>
    /// Text object shared by the four counter coroutines; whichever ran last decides what it shows.
    /// </summary>
    private GameObject timer_counter;
    
    /// <summary>
    /// Start points weapon_canv, helmet_canv and shield_canv at the same active_under object, so
    /// any of them reaches the GUI_Weapon, GUI_Helmet and GUI_Shield children.
    /// </summary>
    private GameObject weapon_canv;  //в каноне в активках для того чтобы отображать прочность выделенного оружия
    private GameObject helmet_canv;  //в каноне в актайках для отображения прочности выделенного шлема

    private GameObject shield_canv;
    /// <summary>
    /// HUD and pause menu canvases; the code switches one on and the other off together.
    /// </summary>
    private GameObject canvas_game;
    private GameObject canvas_menu;
    /// <summary>
    /// The _GLOBAL_SCRIPTS object, which holds the item tables, icons and audio components used
    /// here.
    /// </summary>
    private GameObject glob_scr;

    /// <summary>
    /// Spark effect for hits on this fighter; hit_effect_blood replaces it in brutal mode.
    /// </summary>
    public GameObject hit_effect;
    public GameObject hit_effect_blood;
    /// <summary>
    /// Floating number prefab with a Counter/Text child, spawned above the fighter on each hit
    /// taken.
    /// </summary>
    public GameObject hit_display;
    /// <summary>
    /// Icon spawned above the fighter and parented to it for each level gained.
    /// </summary>
    public GameObject new_level_icon;

    private GLOBAL_load_hit_audio GL_load_hit_audio;
    private GLOBAL_items GL_items;  //глобал скрипт с вещами

    /// <summary>
    /// Sends or receives the four synced values in a fixed order: shield, helmet, weapon, then
    /// health. Values are taken off the stream by position, so the writer and the reader must keep
    /// the same order and types; a mismatch would put one value into another field or fail the int
    /// cast.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            // Health is staged in Healthsync, so the sent value is the one in personal_params at
            // this moment.
            Healthsync = personal_params[1];
            stream.SendNext(act_shield_id);
            stream.SendNext(act_helmet_id);
            stream.SendNext(act_weapon_id);
            stream.SendNext(Healthsync);
        }
        else
        {
            // On a remote copy the received health overwrites any local change, such as damage
            // applied there by Your_Damage.
            act_shield_id = (int)stream.ReceiveNext();
            act_helmet_id = (int)stream.ReceiveNext();
            act_weapon_id = (int)stream.ReceiveNext();
            Healthsync = (int)stream.ReceiveNext();
            personal_params[1] = Healthsync;
        }
    }

    /// <summary>
    /// Handles a long flight. It raises the Steam stat spaceFlightNum by one and stores it, then
    /// grants 50 experience and 10 session points. update_player_level is not called here, so the
    /// level bar catches up on its next call.
    /// </summary>
    public void long_fly_plus()
    {
        int sP = 0;

        SteamUserStats.GetStat("spaceFlightNum", out sP); SteamUserStats.SetStat("spaceFlightNum", (sP + 1));
        SteamUserStats.StoreStats();

        personal_params[11] += 50;
        local_space_fly += 10;
    }

    IEnumerator delay_for_next_hit_btn()
    {
        yield return new WaitForSeconds(0.15f);
    }
	
	/// <summary>
	/// Runs once before the first frame. It reads level settings, binds controls, makes limbs
	/// kinematic, loads the save, starts health regeneration, decides ownership when online and
	/// caches scene objects. Most later methods depend on the references cached here.
	/// </summary>
	void Start()
	{
        // Brutal mode is read once here; later changes to LevelData do not reach this fighter.
        BrutalMode = LevelData.BrutalMode;
	    Screen.lockCursor = true; Cursor.visible = false; //прячем курсор мыши

        //подключаем размытие
        if (GraphicSettings.bloom_id == 1) {
            // bloom_id 1 turns the camera's bloom on and 2 turns it off; other values leave the
            // component as it is.
            GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = true;}
        else if(GraphicSettings.bloom_id == 2) {
            GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = false;}

        //в зависимости от сложности определяем кол-во противников для уничтожения
        People_num = 20 + (LevelData.LevelDifficulty*10);

        // Difficulty raises both the enemy target above and this timer: difficulty 1 gives 20 + 10
        // = 30 enemies and 120 + 40 = 160 seconds for Counter_start.
        personal_params[10] = 120 + (LevelData.LevelDifficulty * 40);  //таймер время смерти противников

        // Time.timeScale carries over between scenes, so it is set back to normal speed here.
        Time.timeScale = 1f;  //викл/выкл паузу

        //активации быстрого обмена на джойстике
        InputControl.setKey("Up", KeyCode.UpArrow, new JoystickInput(JoystickButton.Button1, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Down", KeyCode.DownArrow, new JoystickInput(JoystickButton.Button3, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Left", KeyCode.LeftArrow, new JoystickInput(JoystickButton.Button4, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Right", KeyCode.RightArrow, new JoystickInput(JoystickButton.Button2, Joystick.AllJoysticks, KeyModifier.NoModifier));

        InputControl.setKey("Punch left", KeyCode.Q, new JoystickInput(JoystickButton.Button5, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Punch right", KeyCode.W, new JoystickInput(JoystickButton.Button6, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Kick", KeyCode.E, new JoystickInput(JoystickButton.Button8, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Quick select", KeyCode.Space, new JoystickInput(JoystickButton.Button7, Joystick.AllJoysticks, KeyModifier.NoModifier));
        InputControl.setKey("Menu", KeyCode.Escape, new JoystickInput(JoystickButton.Button9, Joystick.AllJoysticks, KeyModifier.NoModifier));
        // Runs after all nine setKey defaults, so whatever it loads is applied on top of them.
        Controls.load();

        //подключаем тело
        Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
        // Every child Rigidbody except the root one becomes kinematic, so the Animator moves the
        // limbs rather than physics; death reverses this to make a ragdoll.
        foreach (Rigidbody rigidbody in rigidbodies) {
            if (rigidbody != GetComponent<Rigidbody>()) {
                rigidbody.isKinematic = true;}}

        // Loading must come before the max-level achievement and update_player_level, which read
        // level and experience from personal_params.
        load_data_from_SQL();
        //ставим достижение о максимальном уровне
        if (personal_params[8] == 55)
        {
            // The save may already be at the top level, 55, so the achievement is set at load as
            // well as on level-up.
            SteamUserStats.SetAchievement("KING_ACH_1"); SteamUserStats.StoreStats();
        }
        // Draws the experience bar from the loaded level and experience, and raises the level if
        // the saved experience already passes a threshold.
        update_player_level();

        // Started by name, so the coroutine can restart itself the same way every 3.5 s.
        StartCoroutine("health_regeneration");  //регенерация здоровья

        // Online play is detected from whether player_network is enabled. A copy owned by another
        // client is flagged, and the owned one is renamed PLAYER, the name OnAnimatorIK looks up.
        online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
        if(online){if(!photonView.isMine){is_not_player=true;}else{transform.name="PLAYER";}}
	    
	    Screen.lockCursor = true; Cursor.visible = false; //прячем курсор мыши
        animator = GetComponent<Animator>();
	    camera_main = GameObject.FindGameObjectWithTag("MainCamera").transform;
        // transform.Find returns null when there is no child named Hit, and reading .transform on
        // it then throws.
        hit = transform.Find("Hit").transform;

        GL_load_hit_audio = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>();
        GL_items = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>();

        glob_scr = GameObject.Find("_GLOBAL_SCRIPTS");
        // Both canvases come from GLOBAL_items on _GLOBAL_SCRIPTS.
        canvas_game = glob_scr.GetComponent<GLOBAL_items>().CANV_GAME;
        canvas_menu = glob_scr.GetComponent<GLOBAL_items>().CANV_MENU;
        
        // FindChild is the older name for Transform.Find; a missing path gives null, and the
        // .gameObject read then throws.
        canvas_health_red = canvas_game.transform.FindChild("Panel_left_top/GUI_Health").gameObject;
        weapon_canv = canvas_game.transform.FindChild("active_under").gameObject;
        helmet_canv = canvas_game.transform.FindChild("active_under").gameObject;
        shield_canv = canvas_game.transform.FindChild("active_under").gameObject;

        // The game starts with the HUD visible and the pause menu hidden.
        canvas_game.SetActive(true);
        canvas_menu.SetActive(false);
	}

    /// <summary>
    /// Fills the five statistic lines on the start message panel. Each line shows its session value
    /// followed by translated text 88, in green when the value is above zero and grey otherwise.
    /// Each line is looked up by its full scene path on every call, and GameObject.Find skips
    /// inactive objects, so the panel must be active.
    /// </summary>
    public void add_stats_to_screen()
    {
        GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param1").GetComponent<Text>().text = local_knockout_pts + " " + LanguageSelector.DisplayTranslatedText(88);
        if (local_knockout_pts>0) {
            GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param1").GetComponent<Text>().color = new Color(0.1f, 1.0f, 0.4f, 1.0f);}
        else {
            GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param1").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1.0f);}


        GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param2").GetComponent<Text>().text = local_knockout_series_pts + " " + LanguageSelector.DisplayTranslatedText(88);
        if (local_knockout_series_pts > 0){ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param2").GetComponent<Text>().color = new Color(0.1f, 1.0f, 0.4f, 1.0f);}
        else{ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param2").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1.0f);}


        GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param3").GetComponent<Text>().text = local_money_pts + " " + LanguageSelector.DisplayTranslatedText(88);
        if (local_money_pts > 0){ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param3").GetComponent<Text>().color = new Color(0.1f, 1.0f, 0.4f, 1.0f);}
        else{ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param3").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1.0f);}


        GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param4").GetComponent<Text>().text = local_space_fly + " " + LanguageSelector.DisplayTranslatedText(88);
        if (local_space_fly > 0){ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param4").GetComponent<Text>().color = new Color(0.1f, 1.0f, 0.4f, 1.0f);}
        else{ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param4").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1.0f);}


        GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param5").GetComponent<Text>().text = local_lucky_man + " " + LanguageSelector.DisplayTranslatedText(88);
        if (local_lucky_man > 0) { GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param5").GetComponent<Text>().color = new Color(0.1f, 1.0f, 0.4f, 1.0f);}
        else{ GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param5").GetComponent<Text>().color = new Color(0.3f, 0.3f, 0.3f, 1.0f);}

    }

    /// <summary>
    /// Shows the loading icon, waits half a second of scaled time and then saves; save_progress
    /// hides the icon when it finishes. With Time.timeScale at 0 the wait does not end until time
    /// runs again.
    /// </summary>
    public IEnumerator save_delay_progress()
    {
        GameObject.Find("CANVAS/loading_icon").GetComponent<loading_icon>().show_icon();
        yield return new WaitForSeconds(0.5f);
        save_progress();
    }

    /// <summary>
    /// Counts skills at level 5, the highest level the skill branches in this class handle. It sets
    /// SKILL_ACH_1 for at least one such skill and SKILL_ACH_2 for all 11, then writes the skill
    /// point pool and the 11 skill levels to row 1 of user_data. Level, experience, balance and
    /// inventory are left as they are in the database.
    /// </summary>
    public void save_only_skills()
    {
        //подсчитываем кол-во прокачанных навыков
        int count_pro_skills = 0;
        for (int i = 0; i < 11; i++) {if (personal_naviki[i] == 5) { count_pro_skills++; }}
        if (count_pro_skills >= 1) { SteamUserStats.SetAchievement("SKILL_ACH_1"); SteamUserStats.StoreStats(); }
        if (count_pro_skills >= 11) { SteamUserStats.SetAchievement("SKILL_ACH_2"); SteamUserStats.StoreStats(); }

        // The database lives in StreamingAssets under Application.dataPath; save_progress and
        // load_data_from_SQL build the same path.
        string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
        using (IDbConnection dbconn = new SqliteConnection(conn))
        {
            dbconn.Open();  //  Открыли SQL              
            string sql = string.Empty;

            // All values are integers, so they are joined straight into the SQL text; row id 1
            // holds the single player's data.
            sql = "UPDATE user_data SET "
                + "skill_points=" + personal_params[9]  //обновили обменник очков скиллов
                + ", skill_1=" + personal_naviki[0]
                + ",skill_2=" + personal_naviki[1]
                + ",skill_3=" + personal_naviki[2]
                + ",skill_4=" + personal_naviki[3]
                + ",skill_5=" + personal_naviki[4]
                + ",skill_6=" + personal_naviki[5]
                + ",skill_7=" + personal_naviki[6]
                + ",skill_8=" + personal_naviki[7]
                + ",skill_9=" + personal_naviki[8]
                + ",skill_10=" + personal_naviki[9]
                + ",skill_11=" + personal_naviki[10]
                + " WHERE id=1";

            using (IDbCommand Command = dbconn.CreateCommand())
            {
                Command.CommandText = sql;
                // ExecuteReader runs the UPDATE; an UPDATE returns no rows, so the read loop has
                // nothing to log.
                using (IDataReader reader = Command.ExecuteReader()) { while (reader.Read()) { Debug.Log(reader); } }
            } dbconn.Close();
        }
    }

    /// <summary>
    /// Writes the whole player state. Level, experience, skill points, balance and skills go into
    /// row 1 of user_data, and then the inventory table is replaced with one row per Inventory
    /// entry. The uid at index 3 is not stored, because load_data_from_SQL hands out new uids 1, 2,
    /// 3 in read order. The method ends by hiding the loading icon that save_delay_progress showed.
    /// </summary>
    public void save_progress()
    {
        string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
        using (IDbConnection dbconn = new SqliteConnection(conn))
        {
            dbconn.Open();  //  Открыли SQL              
            string sql = string.Empty;

            //обновляем уровень и очки
            sql = "UPDATE user_data SET "
                + "level=" + personal_params[8]
                + ", points=" + personal_params[11]
                + ", skill_points=" + personal_params[9]
                + ", balance=" + personal_params[12]
                + ", skill_1=" + personal_naviki[0]
                + ",skill_2=" + personal_naviki[1]
                + ",skill_3=" + personal_naviki[2]
                + ",skill_4=" + personal_naviki[3]
                + ",skill_5=" + personal_naviki[4]
                + ",skill_6=" + personal_naviki[5]
                + ",skill_7=" + personal_naviki[6]
                + ",skill_8=" + personal_naviki[7]
                + ",skill_9=" + personal_naviki[8]
                + ",skill_10=" + personal_naviki[9]
                + ",skill_11=" + personal_naviki[10]
                + " WHERE id=1";

            using (IDbCommand Command = dbconn.CreateCommand())
            {
                Command.CommandText = sql;
                using (IDataReader reader = Command.ExecuteReader()) { while (reader.Read()) { Debug.Log(reader); } }
            }

            //обновляем таблицу с вещами
            sql = "DELETE FROM inventory WHERE id>=0";
            // Every row is removed first, so items lost or broken in play disappear from the save;
            // the loop below adds the current ones back.
            using (IDbCommand Command = dbconn.CreateCommand())
            {
                Command.CommandText = sql;
                using (IDataReader reader = Command.ExecuteReader()) { while (reader.Read()) { Debug.Log(reader); } }
            }
            for (int i = 0; i < Inventory.Count; i++)
            {
                // For the entry "w*3*640*2" this gives item_id 3, item_type weapon and cur_sost
                // 640; the uid 2 is dropped.
                string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                string type_item_inv = string.Empty;
                // A type other than w, h or s is stored with an empty item_type.
                if (arr_inv_items_param[0] == "w") { type_item_inv = "weapon"; }
                else if (arr_inv_items_param[0] == "h") { type_item_inv = "helmet"; }
                else if (arr_inv_items_param[0] == "s") { type_item_inv = "shield"; }

                // int.Parse throws on a non-numeric field. No transaction is opened, so each
                // INSERT is committed by itself, and rows added before such a failure stay in the
                // table.
                sql = "INSERT INTO inventory(item_id, item_type, cur_sost) VALUES(" + int.Parse(arr_inv_items_param[1]) + ", '" + type_item_inv + "', " + int.Parse(arr_inv_items_param[2]) + ")";
                using (IDbCommand Command = dbconn.CreateCommand())
                {
                    Command.CommandText = sql;
                    using (IDataReader reader = Command.ExecuteReader()) { while (reader.Read()) { Debug.Log(reader); } }
                }
            }

            dbconn.Close();

            // Pairs with the show_icon call in save_delay_progress.
            GameObject.Find("CANVAS/loading_icon").GetComponent<loading_icon>().hide_icon();
        }
    }
	
	/// <summary>
	/// Unity calls this during the IK pass. The head turns toward a point 0.4 above PLAYER/Hit,
	/// found by name on each call. Start renames only the owned online fighter to PLAYER, so a
	/// remote copy looks at the local player's Hit.
	/// </summary>
	void OnAnimatorIK() // Функция отрабатывается каждый кадр
	{
		GameObject top = GameObject.Find("PLAYER/Hit");

	    animator.SetLookAtPosition(new Vector3(top.transform.position.x, top.transform.position.y + 0.4f, top.transform.position.z));
	    // Weights are 0.5 overall, 0.2 for the body, 1 for the head, 1 for the eyes and a clamp of
	    // 1.
	    animator.SetLookAtWeight(0.5f, 0.2f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Turns the fighter's yaw toward the camera's yaw plus angle, keeping its pitch and roll.
	/// </summary>
	void Rot_Cam() // Метод поворота.
	{
        if (camera_main)
        {
	        // The Slerp factor is timeScale * 0.25, so each call closes a quarter of the remaining
	        // turn at normal speed, an eighth at half speed and none while time is stopped.
	        // action_on_player calls this before it sets angle, so each turn uses the angle left
	        // from the previous frame.
	        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler (transform.eulerAngles.x, camera_main.eulerAngles.y + angle, transform.eulerAngles.z), Time.timeScale * 0.25f);
        }
	}

    /// <summary>
    /// Slides hide_panel across the screen, shows the loading icon and waits two seconds. It then
    /// quits for load_level -1 or loads the scene with that build index.
    /// </summary>
    IEnumerator load_level_throught_loading(int load_level)
    {
        Screen.lockCursor = true;
        Cursor.visible = false;

        // Starting at -2120 and moving 106 per step, the panel reaches x = 0 after the 20 steps.
        int pos_x = -2120;
        hide_panel.SetActive(true);

        hide_panel.transform.position = new Vector3(pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);

        for (int i = 0; i < 20; i++)
        {
            // WaitForSeconds uses scaled time, so time is forced to normal speed on each step;
            // with the pause menu's timeScale of 0 the waits would not end.
            Time.timeScale = 1f;
            pos_x += 106;
            hide_panel.transform.position = new Vector3(pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);
            yield return new WaitForSeconds(0.02f);
        }

        GameObject.Find("CANVAS/loading_icon").GetComponent<loading_icon>().show_icon();

        hide_panel.transform.position = new Vector3(0, hide_panel.transform.position.y, hide_panel.transform.position.z);
        yield return new WaitForSeconds(2f);

        // -1 is the quit code; Game_menu_buttons passes 1 for the main menu and the current index
        // for a restart.
        if (load_level == -1) {
            //выходим из игры
            Application.Quit();} else{
            Application.LoadLevel(load_level);
        }
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Opens the pause menu. The short wait comes before Time.timeScale is set to 0, so it can
    /// still finish. Trails and on-screen messages are removed, Pause is set so action_on_player
    /// stops gameplay, the cursor is freed and the HUD is swapped for the menu.
    /// </summary>
    IEnumerator put_on_pause() // Метод паузы.
    {
        AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
        // Moves the music mixer to its Pause snapshot over 0.02 s.
        mixer_music.FindSnapshot("Pause").TransitionTo(0.02f);

        yield return new WaitForSeconds(0.025f);

        //удаляем все следы
        GameObject[] trails = GameObject.FindGameObjectsWithTag("trail");
        foreach (GameObject tr in trails)
        {
            Destroy(tr.gameObject);
        }

        // Skipped after death or finish, so the start message keeps the state those moments left
        // it in.
        if (!Finished && !Dead)
        {
            //старт игры, до начала отсчета
            GameObject.Find("CANVAS_GAME/Start_message").transform.Find("Text").GetComponent<Text>().enabled = false;
            GameObject.Find("CANVAS_GAME/Start_message").GetComponent<Animator>().enabled = false;
        }

        GetComponent<AudioSource>().clip = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Sound_menu_click;
        GetComponent<AudioSource>().Play();

        Pause = true;

        //удаляем все сообщения на экране
        GameObject[] all_messages = GameObject.FindGameObjectsWithTag("messages");
        foreach (GameObject mm in all_messages)
        {
            Destroy(mm.gameObject);
        }


        // Time is frozen only offline; in an online match the scene keeps running behind the menu.
        if (!GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled)
        {
            Time.timeScale = 0f;
        }
        Screen.lockCursor = false;
        Cursor.visible = true;  //меню кликабельно

        StartCoroutine(OnEnableAsync(1));

        GameObject.Find("Main Camera").GetComponent<BlurEffect>().enabled = true;  //кратковременный блюр движущегося фона

        canvas_game.gameObject.SetActive(false);
        canvas_menu.gameObject.SetActive(true);

        //отключаем все менюшки
        GameObject[] menus = GameObject.FindGameObjectsWithTag("menu");
        // FindGameObjectsWithTag returns active objects only, so this hides the tagged menus that
        // are open.
        foreach (GameObject ob in menus){ ob.SetActive(false); }

        // Called with true, which starts OnEnableAsync once per object tagged main_menu_buttons.
        activation_main_menu_btns(true);
    }

    /// <summary>
    /// Every 3.5 s of scaled time, adds 2 plus 2 per level of skill 4 (levels 0 to 5 give 2 to 12)
    /// and caps the result at maximum health. For example, level 3 adds 8, taking 340 of 350 to
    /// 348, and the next tick caps 356 to 350. Regeneration is skipped while dead or finished, but
    /// the loop keeps running, and it waits while time is stopped offline.
    /// </summary>
    IEnumerator health_regeneration()
    {
        if (!Finished && !Dead)
        {
            if (personal_naviki[4] == 0) { personal_params[1] += 2; }
            else if (personal_naviki[4] == 1) { personal_params[1] += 4; }
            else if (personal_naviki[4] == 2) { personal_params[1] += 6; }
            else if (personal_naviki[4] == 3) { personal_params[1] += 8; }
            else if (personal_naviki[4] == 4) { personal_params[1] += 10; }
            else if (personal_naviki[4] == 5) { personal_params[1] += 12; }

            if (personal_params[1] > personal_params[0]) { personal_params[1] = personal_params[0]; }
        }

        yield return new WaitForSeconds(3.5f);
        // Starts a new copy by name and lets this one end, instead of looping.
        StartCoroutine("health_regeneration");
    }

    /// <summary>
    /// Used only online. After 4 s the fighter is revived with full health and an empty inventory,
    /// so nothing carries over, not even the equipped slots.
    /// </summary>
    IEnumerator Respawn_Me()
    {
        // Waits 4 s of scaled time; death set timeScale to 0.5, so about 8 real seconds pass.
        yield return new WaitForSeconds(4f);

        Inventory.Clear();  //очищаем инвентарь

        // Bone paths follow the character's rig; Find returns null if a path is missing, and
        // .transform then throws.
        Transform helmet_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
        Transform weapon_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
        Transform shield_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;

        // Models are named item by item_taken, which is how they are found here.
        if (weapon_dummy.childCount > 0) { Destroy(weapon_dummy.FindChild("item").gameObject); }
        if (helmet_dummy.childCount > 0) { Destroy(helmet_dummy.FindChild("item").gameObject); }
        if (shield_dummy.childCount > 0) { Destroy(shield_dummy.FindChild("item").gameObject); }
        act_weapon_id = 0;
        act_helmet_id = 0;
        act_shield_id = 0;
        // Empty slots make action_on_player call item_taken with 0 on its next frames, and
        // OnPhotonSerializeView sends the zeroed act ids, so other clients strip the models too.
        personal_params[5] = 0; personal_params[6] = 0; personal_params[7] = 0;
        // Undoes the half speed set on death.
        Time.timeScale = 1f;
        Dead = false;
        GetComponent<Animator>().enabled = true;
        GetComponent<Collider>().enabled = true;
        // The root body goes back under physics; online, action_on_player made it kinematic
        // instead of destroying it, which is what makes this possible.
        GetComponent<Rigidbody>().isKinematic = false;
        // The limbs go back under the Animator, as at the start.
        foreach (Rigidbody rigidbody in GetComponentsInChildren<Rigidbody>()) {
            if (rigidbody != GetComponent<Rigidbody>()) {
                rigidbody.isKinematic = true;}}
        // Health is refilled in the same step as Dead is cleared, with no yield between, so Update
        // cannot run with the fighter alive at 0 health.
        personal_params[1] = personal_params[0];
    }

    /// <summary>
    /// Every 0.1 s, shows People_num on the shared counter Text; at 0 or below it shows 0 and sets
    /// Finished. It starts a new copy while enemies remain and the fighter is alive, so death ends
    /// the chain.
    /// </summary>
    IEnumerator People_counter()
    {
        timer_counter = canvas_game.transform.FindChild("GUI_Timer/num").gameObject;
        // Translated label 89 heads this counter.
        canvas_game.transform.FindChild("GUI_Timer/Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(89);

        yield return new WaitForSeconds(0.1f);
        timer_counter.GetComponent<Text>().text = string.Empty + People_num;
        if (People_num <= 0)
        {
            timer_counter.GetComponent<Text>().text = "0";
            Finished = true;
        }

        if (People_num > 0 && !Dead) { StartCoroutine("People_counter"); }
    }

    /// <summary>
    /// Works like People_counter, but the number is how many objects carry the capture tag, counted
    /// before the 0.1 s wait; Finished is set when none remain.
    /// </summary>
    IEnumerator Capture_counter()
    {
        timer_counter = canvas_game.transform.FindChild("GUI_Timer/num").gameObject;
        canvas_game.transform.FindChild("GUI_Timer/Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(90);

        // FindGameObjectsWithTag counts only active objects, so a point whose object is
        // deactivated or destroyed no longer counts.
        int points_num = GameObject.FindGameObjectsWithTag("capture").Length;

        yield return new WaitForSeconds(0.1f);
        timer_counter.GetComponent<Text>().text = string.Empty + points_num;
        if (points_num <= 0)
        {
            timer_counter.GetComponent<Text>().text = "0";
            Finished = true;
        }

        if (points_num > 0 && !Dead) { StartCoroutine("Capture_counter"); }
    }

    /// <summary>
    /// Works like People_counter, but shows the Health of the enemy_contr on the object named Boss,
    /// read before the wait, followed by translated text 92.
    /// </summary>
    IEnumerator Boss_counter()
    {
        timer_counter = canvas_game.transform.FindChild("GUI_Timer/num").gameObject;
        canvas_game.transform.FindChild("GUI_Timer/Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(91);

        // With no active object named Boss, GameObject.Find returns null, and the component lookup
        // then throws.
        int b_health = GameObject.Find("Boss").GetComponent<enemy_contr>().Health;

        yield return new WaitForSeconds(0.1f);
        timer_counter.GetComponent<Text>().text = b_health + " " + LanguageSelector.DisplayTranslatedText(92);
        if (b_health <= 0)
        {
            timer_counter.GetComponent<Text>().text = "0 " + LanguageSelector.DisplayTranslatedText(92);
            Finished = true;
        }

        if (b_health > 0 && !Dead) { StartCoroutine("Boss_counter"); }
    }

    /// <summary>
    /// Each call takes one second off personal_params[10], then animates hundredths from 99 down to
    /// 1 in steps of 0.01 s before starting a new copy, so one call covers one displayed second.
    /// Each WaitForSeconds resumes no sooner than a following frame, so the 99 steps take at least
    /// 99 frames.
    /// </summary>
    IEnumerator Counter_start()
    {
        timer_counter = canvas_game.transform.FindChild("GUI_Timer/num").gameObject;
        canvas_game.transform.FindChild("GUI_Timer/Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(140);

        personal_params[10]--;
        int int_time = 0;
        int minutes = 0;
        int seconds = 0;
        int milliseconds = 0;
        string finished_str = string.Empty;

        // For example, 159 seconds left gives minutes 2 and seconds 39, shown as 2:39:99 down to
        // 2:39:01.
        int_time = personal_params[10];
        minutes = int_time / 60;
        seconds = int_time % 60;
        milliseconds = 99;

        if (personal_params[10] >= 0)
        {
            for (int i = 99; i > 0; i--)
            {
                // Seconds and hundredths below 10 get a leading zero: 65 s with 7 hundredths reads
                // 1:05:07.
                if (seconds > 9)
                {
                    if (milliseconds > 9) { finished_str = minutes + ":" + seconds + ":" + milliseconds + ""; }
                    else { finished_str = minutes + ":" + seconds + ":0" + milliseconds + ""; }
                }
                else
                {
                    if (milliseconds > 9) { finished_str = minutes + ":0" + seconds + ":" + milliseconds + ""; }
                    else { finished_str = minutes + ":0" + seconds + ":0" + milliseconds + ""; }
                }
                // Each string is put on screen only after its 0.01 s wait.
                yield return new WaitForSeconds(0.01f);

                milliseconds -= 1;
                timer_counter.GetComponent<Text>().text = finished_str;

                // Death stops the animation within one step.
                if (Dead) { break; }
            }
        }

        yield return new WaitForSeconds(0.01f);
        // Hundredths are zeroed here, so the finish test below depends on the seconds alone.
        milliseconds = 0;

        // Reaching 0 seconds shows 0:00:00 and sets Finished; with 1 second left, the last call
        // first shows 0:00:99 down to 0:00:01.
        if (personal_params[10] <= 0 && milliseconds <= 0)
        {
            timer_counter.GetComponent<Text>().text = "0:00:00";
            Finished = true;
        }

        // Restarts while time remains and the fighter lives; a stored value of 0 or less ends the
        // chain after one call.
        if (personal_params[10] > 0 && !Dead) { StartCoroutine("Counter_start"); }
    }

    /// <summary>
    /// Zeroes the kill series one second of scaled time after it starts. get_damage stops and
    /// restarts it on every kill, so kills less than a second apart keep the series growing.
    /// </summary>
    IEnumerator Series_erase()
    {
        yield return new WaitForSeconds(1f);
        kills_series = 0;
    }

    /// <summary>
    /// PUN remote call entry that starts get_damage as a coroutine; action_on_player also calls it
    /// directly.
    /// </summary>
    [PunRPC]
    public void get_damage_void(int dmg_new, bool use_w)
    {
        StartCoroutine(get_damage(dmg_new, use_w));
    }

    /// <summary>
    /// Deals one swing of damage to every enemy within 0.8 units of the Hit child. The base value
    /// gets the unarmed or weapon skill bonus and loses the repeat-hit penalty. In the enemy loop
    /// it loses 2 per extra enemy, gains the weapon's value for the first enemy only, may double
    /// for the kill check on a critical hit, and grants survival experience and series rewards on a
    /// kill. It reaches the enemy's scripts directly offline or by RPC online, and Damaging is
    /// cleared 0.3 s later.
    /// </summary>
    IEnumerator get_damage(int dmg_new, bool use_w)
    {
        // This local shadows the dmg field, which stays unchanged.
        int dmg = dmg_new;
        use_weapon = use_w;

        // The bonus is skill level + 1: base 7 with unarmed skill level 3 becomes 11, and with
        // weapon skill level 2 on a weapon swing becomes 10. Level 0 adds nothing.
        if (!use_weapon && personal_naviki[0] > 0) { dmg = (dmg + personal_naviki[0]) + 1;}
        else if (use_weapon && personal_naviki[2] > 0) { dmg = (dmg + personal_naviki[2]) + 1; }

        // the_same_hit_num grows with consecutive right punches, so a value of 2 takes 2 off the
        // swing.
        if (the_same_hit_num > 0) { dmg = dmg - the_same_hit_num; }  //при постоянном ударах в одну точку, урон снижается
        // A negative result is clamped to 0 before enemies are checked.
        if (dmg < 0) { dmg = 0; message_send(16); }

        // Enemies are found by tag on every swing, so only active objects tagged enemy count.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
        if (!GetComponent<AudioSource>().isPlaying)
        {
            // Random.Range with int bounds excludes the upper one, so one of swing sounds 0 to 2
            // plays, and only when nothing else is playing on this source.
            GetComponent<AudioSource>().clip = GL_load_hit_audio.Sound_hit_zamah[Random.Range(0, 3)];
            GetComponent<AudioSource>().Play();
        }

        int enemies_counter = 0;

        foreach (GameObject enemy in enemies)
        {
	        Vector3 dist1 = new Vector3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z);
	      	Vector3 dist2 = new Vector3(enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z);
	        // Distance is measured to the enemy's pivot point.
	        float distance_enemy = Vector3.Distance(dist1, dist2);
            
	        
	        if (distance_enemy<0.8f)
	        {
                // The cut stacks: a swing of 10 hitting three enemies deals 10, 8 and 6. The order
                // follows the tag search, not distance.
                if (enemies_counter > 0) { dmg = dmg - 2; }  //при ударах сразу по несколько врагов, урон для них снижается
                if (dmg < 0) { dmg = 0; }
                enemies_counter++;

                // use_weapon is cleared after the first enemy in range, so only that enemy gets
                // the weapon bonus, and the weapon wears once per swing.
                if (personal_params[5] != 0 && use_weapon)
                {
                    //определяем сколько урона даст выбранное оружие плюс снижаем их прочность
                    for (int i = 0; i < Inventory.Count; i++)
                    {
                        string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                        // Uids are unique in Inventory, since load_data_from_SQL numbers them from
                        // 1 and get_item takes the highest plus one, so at most one entry matches.
                        if (personal_params[5] == int.Parse(arr_inv_items_param[3]))
                        {
                            // Weapons_param is read at catalogue id minus one, because ids start
                            // at 1.
                            dmg = dmg + glob_scr.GetComponent<GLOBAL_items>().Weapons_param[int.Parse(arr_inv_items_param[1]) - 1];
                            int cur_sost = int.Parse(arr_inv_items_param[2]);
                            // Wear happens only in LevelMode 1: each swing takes 20 minus the
                            // skill 8 level, so 150 durability drops to 135 at level 5 and to 130
                            // at level 0.
                            if (LevelData.LevelMode == 1) { cur_sost = cur_sost - (20 - personal_naviki[8]); }

                            //0 - id, 1 - item_in_game_id, 2 - cur_sost, 3 - id in list
                            if (cur_sost <= 0)
                            {
                                // At 0 or less the weapon breaks: message 12, debris above the
                                // fighter, the entry removed, the slot emptied and objects tagged
                                // use_weapon destroyed. action_on_player then clears the model and
                                // the HUD icon.
                                message_send(12);
                                GameObject deb = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Debris,
                                    new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z), transform.rotation) as GameObject;

                                Inventory.RemoveAt(i);
                                personal_params[5] = 0;
                                
                                GameObject[] uses = GameObject.FindGameObjectsWithTag("use_weapon");
                                foreach(GameObject item in uses)
                                {
                                    Destroy(item.gameObject);
                                }
                            }
                            else { Inventory[i] = arr_inv_items_param[0] + "*" + arr_inv_items_param[1] + "*" + (cur_sost) + "*" + arr_inv_items_param[3]; }
                        }
                    }
                }
                // Cleared so later enemies in this swing are hit unarmed.
                use_weapon = false;

                //CRITICAL HIT
                int chance = Random.Range(0, 20);
                // Critical chance is 1 in 20 at skill 3 level 0, then 1 in 16, 14, 12, 11 and 10
                // for levels 1 to 5; a roll of 0 is a critical hit.
                if (personal_naviki[3] == 1) { chance = Random.Range(0, 16); }
                else if (personal_naviki[3] == 2) { chance = Random.Range(0, 14); }
                else if (personal_naviki[3] == 3) { chance = Random.Range(0, 12); }
                else if (personal_naviki[3] == 4) { chance = Random.Range(0, 11); }
                else if (personal_naviki[3] == 5) { chance = Random.Range(0, 10); }

                bool critical_hit = false;
                if (chance == 0){ critical_hit = true; }
                else { critical_hit = false; }

                // Doubling applies only to this kill check; the enemy still receives dmg together
                // with the critical flag.
                float real_dmg_zone = dmg;

                if (critical_hit){
	                int crHitNum = 0;
	              	SteamUserStats.GetStat("critHitNum", out crHitNum); SteamUserStats.SetStat("critHitNum", (crHitNum+1));
					SteamUserStats.StoreStats();

	                real_dmg_zone = dmg*2;
                }
                
                // The kill is predicted from the enemy's health before the hit is applied below,
                // so rewards are granted before the enemy script runs.
                if (enemy.GetComponent<enemy_contr>().Health <= real_dmg_zone)  //определяем был ли убит враг
                {
                    //rating kills and series counter
                    int knockOutsNum = 0;
                    // Achievements compare session knockout points before this kill's points are
                    // added, so RATE_ACH_1 needs more than 250 going in.
                    SteamUserStats.GetStat("knockOutsNum", out knockOutsNum); SteamUserStats.SetStat("knockOutsNum", (knockOutsNum + 1));
                    if (local_knockout_pts > 250){SteamUserStats.SetAchievement("RATE_ACH_1");}
                    if (local_knockout_pts > 500){SteamUserStats.SetAchievement("RATE_ACH_2");}
                    if (local_knockout_pts > 1000){SteamUserStats.SetAchievement("RATE_ACH_3");}
                    SteamUserStats.StoreStats();

                    if (LevelData.LevelMode == 1){  //только для выживания
                        personal_params[11] += 15; local_knockout_pts += 5;
                        update_player_level();
                    }
                
                    // Counted in every level mode; People_counter reads it.
                    People_num--;
                    kills_series++;

                    // Restarting by name resets the one-second window.
                    StopCoroutine("Series_erase");
                    StartCoroutine("Series_erase");

                    // Series of 2 to 5 each play a voice line; in survival they add 15, 20, 25 and
                    // 30 experience and 5 to 20 series points. Three kills in quick succession in
                    // survival give 15, then 15+15, then 15+20, which is 80 experience in all. A
                    // sixth kill and beyond adds only the base reward.
                    if (kills_series == 2)
                    {
                        transform.Find("Voice").GetComponent<voice_script>().kill_series_play();
                        if (LevelData.LevelMode == 1)
                        {message_send(4);
                            personal_params[11] += 15; local_knockout_series_pts += 5;
                            update_player_level();
                        }
                    }
                    else if (kills_series == 3)
                    {
                        transform.Find("Voice").GetComponent<voice_script>().kill_series_play();
                        if (LevelData.LevelMode == 1) { message_send(5);
                            personal_params[11] += 20; local_knockout_series_pts += 10;
                            update_player_level();
                        }
                    }
                    else if (kills_series == 4)
                    {
                        transform.Find("Voice").GetComponent<voice_script>().kill_series_play();
                        if (LevelData.LevelMode == 1){message_send(6);
                            personal_params[11] += 25; local_knockout_series_pts += 15;
                            update_player_level();
                        }
                    }
                    else if (kills_series == 5)
                    {
                        transform.Find("Voice").GetComponent<voice_script>().kill_series_play();
                        if (LevelData.LevelMode == 1){message_send(8);
                            personal_params[11] += 30; local_knockout_series_pts += 20;
                            update_player_level();
                        }
                    }

                    //сообщение о смерти противника
                    int chance_say = Random.Range(0, 4);
                    // Critical kills play the critical voice and slow time half of the time; other
                    // kills play the kill voice with a 1 in 4 chance.
                    if (critical_hit)
                    {
                        transform.Find("Voice").GetComponent<voice_script>().critical_hit_play();
                        int chance_say_2 = Random.Range(0, 2);
                        if (chance_say_2 == 0){ StartCoroutine("time_freeze"); }
                    }
                    else if (chance_say == 0){transform.Find("Voice").GetComponent<voice_script>().kill_play();}
                }

                // Offline, the enemy script is called directly. Online, an RPC goes to all
                // clients, unbuffered, so a later joiner takes the enemy's health from its
                // serialized state and not from hits that already landed.
                if (!GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled)
                {enemy.GetComponent<enemy_contr>().Damage_To_Me(dmg, critical_hit);
                    enemy.GetComponent<enemy_contr>().Damage_To_Me_Show(dmg, critical_hit);
                }
                else{
                    // The RPC goes through the enemy's own PhotonView, so the enemy's scripts on
                    // every client receive it.
                    PhotonView p_view = PhotonView.Get(enemy);

                    p_view.RPC("Damage_To_Me", PhotonTargets.All, dmg, critical_hit);
                    p_view.RPC("Damage_To_Me_Show", PhotonTargets.All, dmg, critical_hit);
                }
            }
       }

        // The wait uses scaled time, so the window lasts longer while time is slowed.
        yield return new WaitForSeconds(0.3f);
        Damaging = false;
    }

    /// <summary>
    /// Slow motion after some critical kills. The three mixers blend to Freeze over 0.2 s, time
    /// runs at half speed for one scaled second (about two real seconds), and the mixers blend back
    /// to Normal.
    /// </summary>
    IEnumerator time_freeze()
    {
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music.FindSnapshot("Freeze").TransitionTo(0.2f);
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().voice.FindSnapshot("Freeze").TransitionTo(0.2f);
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().sfx.FindSnapshot("Freeze").TransitionTo(0.2f);

		yield return new WaitForSeconds(0.2f);
		Time.timeScale = 0.5f;
		
		yield return new WaitForSeconds(1f);
		// Normal speed returns only if the pause menu is closed and the round is not finished, so
		// a pause opened during the freeze keeps time stopped.
		if (!Pause && !Finished) {Time.timeScale = 1f;}

        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music.FindSnapshot("Normal").TransitionTo(0.2f);
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().voice.FindSnapshot("Normal").TransitionTo(0.2f);
        GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().sfx.FindSnapshot("Normal").TransitionTo(0.2f);
	}
	
    /// <summary>
    /// Shows a hit taken on this fighter. A reddish number at 70 percent font size appears about
    /// 1.8 above the pivot, with up to 0.25 random offset per axis, plus a hit effect at 0.7 height
    /// with up to 0.3 offset. Your_Damage calls it locally; as an RPC, other clients can show it
    /// too.
    /// </summary>
    [PunRPC]
    public void Your_Damage_Show(int damage)
    {
       //рендерим дамаг над игроком для других
       GameObject g = Instantiate(hit_display, new Vector3(transform.position.x + Random.Range(-0.25f, 0.25f),
       transform.position.y + 1.8f + Random.Range(-0.25f, 0.25f), transform.position.z + Random.Range(-0.25f, 0.25f)), transform.rotation) as GameObject;
       g.transform.FindChild("Counter/Text").GetComponent<Text>().text = damage + string.Empty;
       g.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize = (int)(g.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize * 0.7f);
       g.transform.FindChild("Counter/Text").GetComponent<Text>().color = new Color(0.8f, 0.35f, 0.35f, 1.0f);

        if (!BrutalMode){
            GameObject effect = Instantiate(hit_effect, new Vector3(transform.position.x + Random.Range(-0.3f, 0.3f),
            transform.position.y + 0.7f + Random.Range(-0.3f, 0.3f), transform.position.z + Random.Range(-0.3f, 0.3f)), transform.rotation) as GameObject;
        }
        else{
            GameObject effect = Instantiate(hit_effect_blood, new Vector3(transform.position.x + Random.Range(-0.3f, 0.3f),
            transform.position.y + 0.7f + Random.Range(-0.3f, 0.3f), transform.position.z + Random.Range(-0.3f, 0.3f)), transform.rotation) as GameObject;
        }
    }

    /// <summary>
    /// Same popup for a blocked hit, with translated text 110 in green instead of a number;
    /// Your_Damage calls it when the armor skill roll blocks.
    /// </summary>
    [PunRPC]
    public void Your_Damage_Show_Block()
    {
        //рендерим дамаг над игроком для других
        GameObject g = Instantiate(hit_display, new Vector3(transform.position.x + Random.Range(-0.25f, 0.25f),
        transform.position.y + 1.8f + Random.Range(-0.25f, 0.25f), transform.position.z + Random.Range(-0.25f, 0.25f)), transform.rotation) as GameObject;
        g.transform.FindChild("Counter/Text").GetComponent<Text>().text = string.Empty + LanguageSelector.DisplayTranslatedText(110);
        g.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize = (int)(g.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize * 0.7f);
        g.transform.FindChild("Counter/Text").GetComponent<Text>().color = new Color(0.25f, 0.8f, 0.25f, 1.0f);

        if (!BrutalMode){
            GameObject effect = Instantiate(hit_effect, new Vector3(transform.position.x + Random.Range(-0.3f, 0.3f),
            transform.position.y + 0.7f + Random.Range(-0.3f, 0.3f), transform.position.z + Random.Range(-0.3f, 0.3f)), transform.rotation) as GameObject;
        }
        else{
            GameObject effect = Instantiate(hit_effect_blood, new Vector3(transform.position.x + Random.Range(-0.3f, 0.3f),
            transform.position.y + 0.7f + Random.Range(-0.3f, 0.3f), transform.position.z + Random.Range(-0.3f, 0.3f)), transform.rotation) as GameObject;
        }
    }

    /// <summary>
    /// Applies an incoming hit. The helmet and then the shield each subtract their catalogue value
    /// plus a random amount from their skill, and in LevelMode 1 they wear by 20 minus the skill 8
    /// level, breaking at 0. The result is at least 1, and the armor skill may block it entirely.
    /// For example, 20 damage, helmet value 5, a helmet skill roll of 2, shield value 4 and shield
    /// skill 0 leave 9 taken from health.
    /// </summary>
    [PunRPC]
    public void Your_Damage(int damage)
    {
        int cur_sost;
        GameObject[] item_for_move;
        //0 - id, 1 - item_in_game_id, 2 - cur_sost, 3 - id in list


        //определяем какой текущий урон
        if (personal_params[6] != 0)  //если персонаж в шлеме, шлем портится
        {
            // Finds the equipped helmet by its uid.
            for (int i = 0; i < Inventory.Count; i++)
            {
                string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[]{'*'});
                if (personal_params[6] == int.Parse(arr_inv_items_param[3]))
                {
                // Helmets_param is read at catalogue id minus one.
                damage = (damage - glob_scr.GetComponent<GLOBAL_items>().Helmets_param[int.Parse(arr_inv_items_param[1]) - 1]);
                // Skill 7 reduction: level 1 removes 0 or 1, level 2 removes 1 or 2, level 3
                // removes 1 to 3, level 4 removes 2 to 4 and level 5 removes 3 to 5; int
                // Random.Range excludes its upper bound.
                if (personal_naviki[7] == 1) { damage = damage - Random.Range(0, 2); }
                else if (personal_naviki[7] == 2) { damage = damage - Random.Range(1, 3); }
                else if (personal_naviki[7] == 3) { damage = damage - Random.Range(1, 4); }
                else if (personal_naviki[7] == 4) { damage = damage - Random.Range(2, 5); }
                else if (personal_naviki[7] == 5) { damage = damage - Random.Range(3, 6); }
                    
                cur_sost = int.Parse(arr_inv_items_param[2]);

                // Wear per hit in LevelMode 1 is 20 minus the skill 8 level, as for weapons.
                if (LevelData.LevelMode == 1){cur_sost = cur_sost - (20 - personal_naviki[8]);}

                // A broken helmet shows message 13, drops debris, leaves Inventory and empties
                // slot 6; objects tagged use_helmet are destroyed.
                if (cur_sost <= 0)
                {
                    GameObject deb = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Debris,
                    new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z), transform.rotation) as GameObject;

                    message_send(13);
                    Inventory.RemoveAt(i);
                    personal_params[6] = 0;

                    item_for_move = GameObject.FindGameObjectsWithTag("use_helmet");
                    foreach(GameObject item in item_for_move) {Destroy(item.gameObject);};}

                else {Inventory[i] = arr_inv_items_param[0] + "*" + arr_inv_items_param[1] + "*" + (cur_sost) + "*" + arr_inv_items_param[3];}
                }
            }
        }

        if (personal_params[7] != 0)
        {
            for (int i = 0; i < Inventory.Count; i++)
            {
                string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                if (personal_params[7] == int.Parse(arr_inv_items_param[3]))
            {
            damage = (damage - glob_scr.GetComponent<GLOBAL_items>().Shields_param[int.Parse(arr_inv_items_param[1]) - 1]);
            // Shield skill 6 uses the same ranges as the helmet skill.
            if (personal_naviki[6] == 1) { damage = damage - Random.Range(0, 2); }
            else if (personal_naviki[6] == 2) { damage = damage - Random.Range(1, 3); }
            else if (personal_naviki[6] == 3) { damage = damage - Random.Range(1, 4); }
            else if (personal_naviki[6] == 4) { damage = damage - Random.Range(2, 5); }
            else if (personal_naviki[6] == 5) { damage = damage - Random.Range(3, 6); }
                
            cur_sost = int.Parse(arr_inv_items_param[2]);
            if (LevelData.LevelMode == 1) { cur_sost = cur_sost - (20 - personal_naviki[8]); }

            // A broken shield shows message 14 and clears slot 7 in the same way.
            if (cur_sost <= 0)
            {
                GameObject deb = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Debris,
                    new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z), transform.rotation) as GameObject;
                message_send(14);
                Inventory.RemoveAt(i);
                personal_params[7] = 0;

                item_for_move = GameObject.FindGameObjectsWithTag("use_shield");
                foreach (GameObject item in item_for_move) { Destroy(item.gameObject); };
            }
            else { Inventory[i] = arr_inv_items_param[0] + "*" + arr_inv_items_param[1] + "*" + (cur_sost) + "*" + arr_inv_items_param[3]; }
                }
            }
        }

        // Armor cannot reduce a hit below 1.
        if (damage <= 0) { damage = 1; }

        //ФИНИЙ ДАМАГ
        //шанс блокировать удар без урона
	    int chance_cp = 1;
        // chance_cp starts at 1, so with armor skill 5 at level 0 no hit is blocked; levels 1 to 5
        // block 1 in 16, 14, 12, 11 and 10.
        if (personal_naviki[5] == 1) { chance_cp = Random.Range(0, 16); }
        else if (personal_naviki[5] == 2) { chance_cp = Random.Range(0, 14); }
        else if (personal_naviki[5] == 3) { chance_cp = Random.Range(0, 12); }
        else if (personal_naviki[5] == 4) { chance_cp = Random.Range(0, 11); }
        else if (personal_naviki[5] == 5) { chance_cp = Random.Range(0, 10); }

        if (chance_cp == 0)
        {
            Your_Damage_Show_Block();
        }
        else
        {
            Your_Damage_Show(damage);
            // On a copy owned by another client, this change is overwritten by the next received
            // health.
            personal_params[1] -= damage;
        }
    }

    /// <summary>
    /// With true, starts OnEnableAsync(1) once for each active object tagged main_menu_buttons;
    /// with false it does nothing.
    /// </summary>
    public void activation_main_menu_btns(bool active)  //активация кнопок в сетевой игре
    {
        GameObject[] menu_objects = GameObject.FindGameObjectsWithTag("main_menu_buttons");
        foreach (GameObject g in menu_objects)
        {
            if (active) { StartCoroutine(OnEnableAsync(1)); }
        }
    }

    /// <summary>
    /// Turns the VerticalLayoutGroup on the first active object tagged inventory on or off.
    /// </summary>
    public void activation_vert_layout_group(bool active)  //активация отображения вертикальных блоков с предметами на инвентаре
    {
        if (active){ GameObject.FindGameObjectWithTag("inventory").GetComponent<VerticalLayoutGroup>().enabled = true;}
        else{GameObject.FindGameObjectWithTag("inventory").GetComponent<VerticalLayoutGroup>().enabled = false;}
    }

    /// <summary>
    /// Handles pause menu buttons by code: 1 resumes, 2 reloads the inventory list, 6 goes to scene
    /// 1 through the loading slide, and 7 reloads the current scene; other codes do nothing.
    /// </summary>
    public void Game_menu_buttons(int a)  //работа кнопок вызываемых из панели внутриигрового меню
    {        
        // Resuming here returns only the music mixer to Normal and plays no click, unlike the menu
        // key path in action_on_player.
        if (a == 1) //снятие паузы
        {
            Pause = false;
            Time.timeScale = 1f;

            StartCoroutine(OnEnableAsync(2));
            GameObject.Find("Main Camera").GetComponent<BlurEffect>().enabled = false;  //кратковременный блюр движущегося фона

            canvas_game.SetActive(true);
            canvas_menu.SetActive(false);
            GL_load_hit_audio.music.FindSnapshot("Normal").TransitionTo(0.005f);

            Screen.lockCursor = true;
            Cursor.visible = false;
        }
        else if (a == 2) //удаление предмета
        {
            canvas_menu.transform.FindChild("window_inventar/Inventory/Panel").gameObject.GetComponent<inventory_main>().load_items();
        }
        else if (a == 6)  //выход в главное меню
        {
            Screen.lockCursor = true;
            Cursor.visible = false;
            AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
            mixer_music.FindSnapshot("Normal").TransitionTo(0.005f);

            // Time scale is not set here; load_level_throught_loading sets it to 1 on each slide
            // step.
            StartCoroutine(load_level_throught_loading(1));
        }
        else if (a == 7)//рестарт
        {
            Time.timeScale = 1f;
            Screen.lockCursor = true;
            Cursor.visible = false;
            AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
            mixer_music.FindSnapshot("Normal").TransitionTo(0.005f);

            // Application.loadedLevel is the build index of the running scene.
            StartCoroutine(load_level_throught_loading(Application.loadedLevel));
        }
    }


    /// <summary>
    /// Opens the quick select view. It blends the three mixers to Freeze, slows time to 0.3, blurs
    /// the camera and copies the equipped items' HUD icons into the panel. It then rebuilds the uid
    /// arrays in two passes, one to count each type and one to fill them. quick_select calls it
    /// only on the frame the panel opens.
    /// </summary>
    private void quick_select_action()
    {
        AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
        AudioMixer mixer_sfx = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().sfx;
        AudioMixer mixer_voice = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().voice;

        // Counters restart at 0 for the counting pass.
        ids_weapon_i=0;ids_helmet_i=0;ids_shield_i=0;
        if(!quick_inv_Active)
        {
            mixer_music.FindSnapshot("Freeze").TransitionTo(0.02f);
            mixer_sfx.FindSnapshot("Freeze").TransitionTo(0.02f);
            mixer_voice.FindSnapshot("Freeze").TransitionTo(0.02f);
            Time.timeScale = 0.3f;
            GameObject.Find("Main Camera").GetComponent<BlurEffect>().enabled = true;  //кратковременный блюр движущегося фона
		
		int id=0;
		int id_plus=0;
		int id_plus_weapon_inv=0;
		int id_hel_inv=0;
		ids_weapon = new int[0]; ids_helmet=new int[0]; ids_shield = new int[0];
		
		// An empty slot hides the picture and shows the none marker.
		if (personal_params[5] == 0){quick_inv.transform.Find("cur_weapon").GetComponent<Image>().enabled=false;
			quick_inv.transform.Find("cur_weapon/none").GetComponent<Image>().enabled=true;
		}
		else
		{quick_inv.transform.Find("cur_weapon").GetComponent<Image>().enabled=true;
		// The icon is copied from the HUD, which action_on_player keeps in step with the equipped
		// item.
		quick_inv.transform.Find("cur_weapon").GetComponent<Image>().sprite=GameObject.Find("CANVAS_GAME/active_under/GUI_Weapon/pic").GetComponent<Image>().sprite;
		quick_inv.transform.Find("cur_weapon/none").GetComponent<Image>().enabled=false;
		}
		
		if (personal_params[6] == 0) {quick_inv.transform.Find("cur_helmet").GetComponent<Image>().enabled=false;
			quick_inv.transform.Find("cur_helmet/none").GetComponent<Image>().enabled=true;
		}
		else
		{quick_inv.transform.Find("cur_helmet").GetComponent<Image>().enabled=true;
		quick_inv.transform.Find("cur_helmet").GetComponent<Image>().sprite=GameObject.Find("CANVAS_GAME/active_under/GUI_Helmet/pic").GetComponent<Image>().sprite;
		quick_inv.transform.Find("cur_helmet/none").GetComponent<Image>().enabled=false;
		}
		
		if (personal_params[7] == 0) {quick_inv.transform.Find("cur_shield").GetComponent<Image>().enabled=false;
			quick_inv.transform.Find("cur_shield/none").GetComponent<Image>().enabled=true;
		}
		else
		{quick_inv.transform.Find("cur_shield").GetComponent<Image>().enabled=true;
		quick_inv.transform.Find("cur_shield").GetComponent<Image>().sprite=GameObject.Find("CANVAS_GAME/active_under/GUI_Shield/pic").GetComponent<Image>().sprite;
		quick_inv.transform.Find("cur_shield/none").GetComponent<Image>().enabled=false;
		}
		
		//определяем сколько будет предметов
		for (int i=0;i<Inventory.Count;i++)
		{
			string[] arr_inv_items_param =(Inventory[i] + string.Empty).Split(new char[]{'*'});
			string type_item=arr_inv_items_param[0];
			int item_id=int.Parse(arr_inv_items_param[1]);
			int cur_sost=int.Parse(arr_inv_items_param[2]);
			int unic_id=int.Parse(arr_inv_items_param[3]);

            // For example, w*2*500*1, h*1*300*2 and w*4*800*3 count two weapons and one helmet,
            // and the fill pass gives ids_weapon [1, 3], ids_helmet [2] and an empty ids_shield.
            if (type_item == "w") { ids_weapon_i++; }
            else if (type_item == "h") { ids_helmet_i++; }
            else if (type_item == "s") { ids_shield_i++; }
		}
		
		// Exact sizes from the count keep the fill pass in range, provided Inventory does not
		// change in between.
		ids_weapon = new int[ids_weapon_i]; ids_helmet = new int[ids_helmet_i]; ids_shield = new int[ids_shield_i];
		ids_weapon_i=0;ids_helmet_i=0;ids_shield_i=0;

		//распихиваем предметы по массивам
		for (int i=0;i<Inventory.Count;i++)
		{
			string[] arr_inv_items_param =(Inventory[i] + string.Empty).Split(new char[]{'*'});
			
			string type_item=arr_inv_items_param[0];
			int item_id=int.Parse(arr_inv_items_param[1]);
			int cur_sost=int.Parse(arr_inv_items_param[2]);
			int unic_id=int.Parse(arr_inv_items_param[3]);

			if (type_item=="w"){ids_weapon[ids_weapon_i]=unic_id;ids_weapon_i++; }
			else if (type_item=="h"){ids_helmet[ids_helmet_i]=unic_id;ids_helmet_i++;}
			else if (type_item=="s"){ids_shield[ids_shield_i]=unic_id;ids_shield_i++;}
		}
        }
    }

    /// <summary>
    /// Called every frame by action_on_player. While the key is held, the panel is built on its
    /// first frame and stays open, and Right, Up and Left step to the next weapon, helmet or
    /// shield; when the key is up, time, mixers, blur and the panel are reset.
    /// </summary>
    private void quick_select(bool show)
    {
        if (show)
        {
            if(!quick_inv_Active)
            {quick_select_action();}
            quick_inv_Active = true;
            quick_inv.SetActive(true);

            // Stepping rule for weapons, with ids_weapon [1, 3]: none equipped goes to 1, 1 goes
            // to 3, and 3, the last, goes to 0, meaning unequipped. If the equipped uid is not in
            // the array nothing is set, and with no weapon entries Apply runs with the value
            // quick_inventory already holds.
            if (InputControl.GetButtonDown("Right", false))
            {
                // The outer loop only reaches a weapon entry; the result comes from ids_weapon and
                // is the same for each weapon entry it visits.
                for (int i = 0; i < Inventory.Count; i++)
                {
                    string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                    string type_item = arr_inv_items_param[0];
                    int item_id = int.Parse(arr_inv_items_param[1]);
                    int cur_sost = int.Parse(arr_inv_items_param[2]);
                    int unic_id = int.Parse(arr_inv_items_param[3]);

                    if (type_item == "w")
                    {
                        if (Inventory.Count == 0) { quick_inv.GetComponent<quick_inventory>().next_weapon_id = 0; break; }
                        else if(Inventory.Count >= 1)
                        {
                            if (personal_params[5] == 0) { quick_inv.GetComponent<quick_inventory>().next_weapon_id = ids_weapon[0]; break; }
                            else{
                                  ids_weapon_i = 0;
                                    while (ids_weapon_i < ids_weapon.Length)
                                    {
                                        if(personal_params[5] == ids_weapon[ids_weapon_i])
                                        {
                                            if(ids_weapon_i == ids_weapon.Length-1){ quick_inv.GetComponent<quick_inventory>().next_weapon_id = 0; break;}else{
                                              quick_inv.GetComponent<quick_inventory>().next_weapon_id = ids_weapon[ids_weapon_i + 1];break;}
                                        }
                                        ids_weapon_i++; }
                                  
                            }
                        }
                    }
                }
                // Apply is called on each Right press, whether or not a new id was set.
                quick_inv.GetComponent<quick_inventory>().Apply("w");
            }

            // Up steps through helmets with the same rule, using ids_helmet and slot 6.
            if (InputControl.GetButtonDown("Up", false))
            {
                for (int i = 0; i < Inventory.Count; i++)
                {
                    string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                    string type_item = arr_inv_items_param[0];
                    int item_id = int.Parse(arr_inv_items_param[1]);
                    int cur_sost = int.Parse(arr_inv_items_param[2]);
                    int unic_id = int.Parse(arr_inv_items_param[3]);

                    if (type_item == "h")
                    {
                        if (Inventory.Count == 0) { quick_inv.GetComponent<quick_inventory>().next_helmet_id = 0; break; }
                        else if (Inventory.Count >= 1)
                        {
                            if (personal_params[6] == 0) { quick_inv.GetComponent<quick_inventory>().next_helmet_id = ids_helmet[0]; break; }
                            else
                            {
                                ids_helmet_i = 0;
                                while (ids_helmet_i < ids_helmet.Length)
                                {
                                    if (personal_params[6] == ids_helmet[ids_helmet_i])
                                    {
                                        if (ids_helmet_i == ids_helmet.Length - 1) { quick_inv.GetComponent<quick_inventory>().next_helmet_id = 0; break; }
                                        else { quick_inv.GetComponent<quick_inventory>().next_helmet_id = ids_helmet[ids_helmet_i + 1]; break; }
                                    }
                                    ids_helmet_i++;
                                }
                            }
                        }
                    }
                }
                quick_inv.GetComponent<quick_inventory>().Apply("h");
            }

            // Left steps through shields with the same rule, using ids_shield and slot 7.
            if (InputControl.GetButtonDown("Left", false))
            {
                for (int i = 0; i < Inventory.Count; i++)
                {
                    string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                    string type_item = arr_inv_items_param[0];
                    int item_id = int.Parse(arr_inv_items_param[1]);
                    int cur_sost = int.Parse(arr_inv_items_param[2]);
                    int unic_id = int.Parse(arr_inv_items_param[3]);

                    if (type_item == "s")
                    {
                        if (Inventory.Count == 0) { quick_inv.GetComponent<quick_inventory>().next_shield_id = 0; break; }
                        else if (Inventory.Count >= 1)
                        {
                            if (personal_params[7] == 0) { quick_inv.GetComponent<quick_inventory>().next_shield_id = ids_shield[0]; break; }
                            else
                            {
                                ids_shield_i = 0;
                                while (ids_shield_i < ids_shield.Length)
                                {
                                    if (personal_params[7] == ids_shield[ids_shield_i])
                                    {
                                        if (ids_shield_i == ids_shield.Length - 1) { quick_inv.GetComponent<quick_inventory>().next_shield_id = 0; break; }
                                        else { quick_inv.GetComponent<quick_inventory>().next_shield_id = ids_shield[ids_shield_i + 1]; break; }
                                    }
                                    ids_shield_i++;
                                }

                            }
                        }
                    }
                }
                quick_inv.GetComponent<quick_inventory>().Apply("s");
            }
            }else{
                // This branch runs on every frame the key is up, setting Time.timeScale to 1 and
                // the mixers to Normal each time.
                Time.timeScale = 1f;
                AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
                AudioMixer mixer_sfx = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().sfx;
                AudioMixer mixer_voice = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().voice;

                mixer_music.FindSnapshot("Normal").TransitionTo(0.02f);
                mixer_sfx.FindSnapshot("Normal").TransitionTo(0.02f);
                mixer_voice.FindSnapshot("Normal").TransitionTo(0.02f);
                GameObject.Find("Main Camera").GetComponent<BlurEffect>().enabled = false;

                quick_inv_Active = false;
                quick_inv.SetActive(false);
            }
        }

    /// <summary>
    /// Adds picked-up loot. The argument is a type and catalogue id joined by a dash, such as
    /// "w-3". Weapons, helmets and shields enter Inventory with a random durability from 150 to 899
    /// and a new uid. c adds one to balance and 2 session money points, and m heals 100 up to the
    /// maximum. An empty slot of the same type is filled with the new item.
    /// </summary>
    public void get_item(string item_type_num)  //берем предмет из лута на карте
    {
        GetComponent<AudioSource>().clip = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Sound_take_item;
        GetComponent<AudioSource>().Play();

        // item_data below uses ext[1] for every type, so the argument needs a part after the dash
        // even for c and m.
        string[] ext = item_type_num.Split(new char[] { '-' });
        int unic_counter=1;
        
        // The new uid is one above the highest in Inventory: uids 1 and 4 give 5, and an empty
        // list gives 1.
        for (int i = 0; i < Inventory.Count; i++)
        {
            string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
            if (int.Parse(arr_inv_items_param[3])>=unic_counter){unic_counter=int.Parse(arr_inv_items_param[3])+1;}
        }
        
        // Random.Range with int bounds excludes 900. Example entry: w*3*612*5.
        string item_data= ext[0]+"*"+ext[1]+"*"+Random.Range(150, 900)+"*"+unic_counter;

        GameObject[] for_delete = GameObject.FindGameObjectsWithTag("inv_item_in_menu");
        // c and m are consumed on pickup and not stored.
        if (ext[0]!="c" && ext[0]!="m") { Inventory.Add(item_data); }

        if (ext[0]=="w"){message_send(1);}
        else if (ext[0]=="h"){message_send(2);}
        else if (ext[0]=="s"){message_send(3);}
        else if (ext[0] == "c") { message_send(15); personal_params[12]++; local_money_pts+=2; }  //увеличение количества энергии
        else if (ext[0] == "m") { personal_params[1] += 100; if (personal_params[1] > personal_params[0]) { personal_params[1] = personal_params[0]; } }

        string[] item_select;
        // Add appends, so the last entry is the item just picked up, and its uid becomes the
        // equipped one.
        if (personal_params[5]==0 && ext[0]=="w") { item_select=(Inventory[Inventory.Count-1] + string.Empty).Split(new char[] { '*' }); personal_params[5] = int.Parse(item_select[3]); }
        if (personal_params[6]==0 && ext[0]=="h") { item_select=(Inventory[Inventory.Count-1] + string.Empty).Split(new char[] { '*' }); personal_params[6] = int.Parse(item_select[3]); }
        if (personal_params[7]==0 && ext[0]=="s") { item_select=(Inventory[Inventory.Count-1] + string.Empty).Split(new char[] { '*' }); personal_params[7] = int.Parse(item_select[3]); }
    }

    /// <summary>
    /// Empties slot 1, 2 or 3 (weapon, helmet, shield); the item stays in Inventory. The model and
    /// HUD icon are cleared on the next action_on_player frame, which sees the 0.
    /// </summary>
    public void take_off_item(int items)  //снятие предмета в инвентаре(уже действующего)
    {
        //МЕСТО ГДЕ МЕНЯЮТСЯ ВЕЩИ В ПЕРСОНАЖЕ
        //вещь снята (то есть иконки на нее здесь не отображать!!)
        if (items == 1) { personal_params[5] = 0;}
        else if (items == 2) {personal_params[6] = 0;}
        else if (items == 3) {personal_params[7] = 0;}
    }
	
	public void get_focus()
	{
		StartCoroutine(OnEnableAsync(3));
	}

    /// <summary>
    /// Adds a message to the top left panel. Each type picks a prefab from GLOBAL_pickup_items and
    /// a translated text, puts the copy first among Panel_messages' children and enables its
    /// GUI_message_control. Type 16 and numbers outside 1 to 18 add nothing, and type 9 is skipped
    /// when LevelType is 0.
    /// </summary>
    public void message_send(int type_mes)  //отправка сообщения верхнему левому углу
    {
        if (type_mes == 1)
        {
            // Types 1 to 3 are sent by get_item for weapon, helmet and shield pickups.
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_normal) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(71);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            // SetParent keeps the world scale by default, so the local scale is reset to 1 after
            // parenting.
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 2)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_normal) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(72);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 3)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_normal) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(73);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 4)
        {
            // Types 4, 5, 6 and 8 are sent by get_damage for kill series of 2, 3, 4 and 5 in
            // survival.
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_important) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(74);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 5)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_important) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(75);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 6)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_important) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(76);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 7)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_green) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(79);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 8)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_important) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(77);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 9)
        {
            if (LevelData.LevelType != 0)
            {
                GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_green) as GameObject;
                g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(78);
                g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
                g.transform.SetAsFirstSibling();
                g.gameObject.SetActive(true);
                g.gameObject.GetComponent<GUI_message_control>().enabled = true;
                g.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if (type_mes == 10)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_red) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(80);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 11)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_green) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(81);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 12)
        {
            // Types 12, 13 and 14 are sent when the weapon, helmet or shield breaks.
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_red) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(82);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 13)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_red) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(83);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 14)
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_red) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(84);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 15)
        {
            // Type 15 is sent by get_item for a c pickup.
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_normal) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(85);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 16)
        {
            //удар не наносит вреда
        }
        else if (type_mes == 17)  //прыжок
        {
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_fly) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(86);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (type_mes == 18)  //на новый уровень
        {
            // Type 18 is sent by get_new_level.
            GameObject g = Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().GUI_message_green) as GameObject;
            g.transform.FindChild("Text").GetComponent<Text>().text = LanguageSelector.DisplayTranslatedText(87);
            g.transform.SetParent(GameObject.Find("CANVAS_GAME/Panel_messages").transform);
            g.transform.SetAsFirstSibling();
            g.gameObject.SetActive(true);
            g.gameObject.GetComponent<GUI_message_control>().enabled = true;
            g.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Waits one frame, since yield return of a plain value resumes on the next frame, and then
    /// reads EventSystem.current into a local.
    /// </summary>
    IEnumerator OnEnableAsync(int num)
	{
	    yield return 1;
	    
	    EventSystem es = EventSystem.current;
	}
	
	/// <summary>
	/// Dresses a remote copy from the synced catalogue ids. A positive, valid id adds the model
	/// under the matching bone when no child named item is there; 0 or less removes it. A child
	/// named item stays while the id is positive, even if the id changes to another item.
	/// </summary>
	void item_taken_bot(string item_type, int item_id)
	{
        Transform helmet_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
        Transform weapon_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
        Transform shield_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;
	    
	    if (item_type == "weapon")
        {
            // item_index_valid keeps Weapons[item_id - 1] in range.
            if (item_id > 0 && item_index_valid(GL_items.Weapons, item_id) && !(weapon_dummy.FindChild("item")))
            {
                GameObject item = Instantiate(GL_items.Weapons[item_id - 1], weapon_dummy.position, weapon_dummy.rotation) as GameObject;
                item.transform.SetParent(weapon_dummy.transform);
                item.name = "item";
            }
            else if (item_id <= 0 && weapon_dummy.childCount > 0) { Destroy(weapon_dummy.FindChild("item").gameObject); }
        }
        else if (item_type == "helmet")
        {
            if (item_id > 0 && item_index_valid(GL_items.Helmets, item_id) && !(helmet_dummy.FindChild("item")))
            {
                GameObject item = Instantiate(GL_items.Helmets[item_id - 1], helmet_dummy.position, helmet_dummy.rotation) as GameObject;
                item.transform.SetParent(helmet_dummy.transform);
                item.name = "item";
            }
            else if (item_id <= 0 && helmet_dummy.childCount > 0) { Destroy(helmet_dummy.FindChild("item").gameObject); }
        }
        else if (item_type == "shield")
        {
            if (item_id > 0 && item_index_valid(GL_items.Shields, item_id) && !(shield_dummy.FindChild("item")))
            {
                GameObject item = Instantiate(GL_items.Shields[item_id - 1], shield_dummy.position, shield_dummy.rotation) as GameObject;
                item.transform.SetParent(shield_dummy.transform);
                item.name = "item";
            }
            else if (item_id <= 0 && shield_dummy.childCount > 0) { Destroy(shield_dummy.FindChild("item").gameObject); }
        }
	}

    /// <summary>
    /// True when the list exists and item_id is between 1 and its count, so item_id - 1 is a valid
    /// index: with three items, ids 1 to 3 pass and 0 or 4 fail.
    /// </summary>
    private static bool item_index_valid(IList items, int item_id)
    {
        return items != null && item_id > 0 && item_id <= items.Count;
    }

    /// <summary>
    /// Keeps the owned fighter's models in line with its equipped items; action_on_player calls it
    /// every frame for each slot. A model is created only when the bone has no child named item,
    /// and then the catalogue id is recorded, along with the uid and durability on the
    /// Player-tagged fighter. With an id of 0 or less the model is removed and the catalogue id
    /// cleared. Unlike item_taken_bot, the id is not range-checked here.
    /// </summary>
    void item_taken(string item_type, int item_id, int sostoanie, int unic_id)
    {
        // The uid and durability below go to the object found by the Player tag, which is this
        // fighter when it carries that tag.
        GameObject g = GameObject.FindGameObjectWithTag("Player");
        player_contr p = g.GetComponent<player_contr>();
        Transform helmet_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
        Transform weapon_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
        Transform shield_dummy = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;
        if (item_type == "weapon")
        {
            if (item_id > 0 && !(weapon_dummy.FindChild("item")))
            {
                // act_weapon_id takes the catalogue id, which OnPhotonSerializeView sends to other
                // clients.
                act_weapon_id = item_id;
                GameObject item = Instantiate(GL_items.Weapons[item_id - 1], weapon_dummy.position, weapon_dummy.rotation) as GameObject;
                item.transform.SetParent(weapon_dummy.transform);
                item.name = "item";

                g.GetComponent<player_contr>().personal_params[5] = unic_id;
                g.GetComponent<player_contr>().personal_params[2] = sostoanie;
                if (weapon_dummy.childCount > 1) { Destroy(weapon_dummy.FindChild("item").gameObject); Destroy(weapon_dummy.FindChild("item").gameObject); }
            }
            else if (item_id <= 0)
            {
                // With an id of 0 or less the synced id is cleared too, so remote copies drop the
                // model.
                act_weapon_id = 0;
                if (weapon_dummy.childCount > 0) { Destroy(weapon_dummy.FindChild("item").gameObject); }
            }

        }
        else if (item_type == "helmet")
        {
            if (item_id > 0 && !(helmet_dummy.FindChild("item")))
            {
                act_helmet_id = item_id;
                GameObject item = Instantiate(GL_items.Helmets[item_id - 1], helmet_dummy.position, helmet_dummy.rotation) as GameObject;
                item.transform.SetParent(helmet_dummy.transform);
                item.name = "item";

                g.GetComponent<player_contr>().personal_params[6] = unic_id;
                g.GetComponent<player_contr>().personal_params[3] = sostoanie;
                if (helmet_dummy.childCount > 1) { Destroy(helmet_dummy.FindChild("item").gameObject); Destroy(helmet_dummy.FindChild("item").gameObject); }
            }
            else if (item_id <= 0)
            {
                act_helmet_id = 0;
                if (helmet_dummy.childCount > 0) { Destroy(helmet_dummy.FindChild("item").gameObject); }
            }
        }
        else if (item_type == "shield")
        {
            if (item_id > 0 && !(shield_dummy.FindChild("item")))
            {
                act_shield_id = item_id;
                GameObject item = Instantiate(GL_items.Shields[item_id - 1], shield_dummy.position, shield_dummy.rotation) as GameObject;
                item.transform.SetParent(shield_dummy.transform);
                item.name = "item";

                g.GetComponent<player_contr>().personal_params[7] = unic_id;
                g.GetComponent<player_contr>().personal_params[4] = sostoanie;
                if (shield_dummy.childCount > 1) { Destroy(shield_dummy.FindChild("item").gameObject); Destroy(shield_dummy.FindChild("item").gameObject); }
            }
            else if (item_id <= 0)
            {
                act_shield_id = 0;
                if (shield_dummy.childCount > 0) { Destroy(shield_dummy.Find("item").gameObject); }
            }
        }
    }

    /// <summary>
    /// Flashes the health bar grey for 0.25 s, then white for 0.25 s, then allows another pulse;
    /// action_on_player restarts it while health stays under 35 percent.
    /// </summary>
    IEnumerator pulse_health()
    {
        canvas_health_red.GetComponent<Image>().color = Color.gray;
        yield return new WaitForSeconds(0.25f);
        canvas_health_red.GetComponent<Image>().color = Color.white;
        yield return new WaitForSeconds(0.25f);
        pulsing = false;
    }

    /// <summary>
    /// Reads the save. Inventory rows become strings in read order with uids 1, 2, 3, and the
    /// user_data row with id 1 fills level, experience, skill points, balance and the 11 skill
    /// levels. Maximum health is then set from skill 1, and current health is set to that maximum,
    /// so the fighter starts full.
    /// </summary>
    void load_data_from_SQL()
    {
        string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
        using(IDbConnection dbconn = new SqliteConnection(conn))
        {
            dbconn.Open();  //  Открыли SQL              
            string sql = string.Empty;

            // New uids are handed out here because the inventory table does not keep them.
            int id_counter = 1;
            sql = "SELECT item_id, item_type, cur_sost FROM inventory";  //инвентарь
            using (IDbCommand Command = dbconn.CreateCommand())
            {
                Command.CommandText = sql;
                using (IDataReader reader = Command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string new_str_inv_item = string.Empty;
                        if (reader.GetString(1) == "weapon") { new_str_inv_item += "w*";}
                        else if (reader.GetString(1) == "helmet") { new_str_inv_item += "h*"; }
                        else if (reader.GetString(1) == "shield") { new_str_inv_item += "s*"; }

                        // For example, the row (2, helmet, 480) read first becomes h*2*480*1.
                        new_str_inv_item += string.Empty + reader.GetInt32(0) + "*" + reader.GetInt32(2) + "*" + id_counter;
                        id_counter++;
                        
                        Inventory.Add(new_str_inv_item);
                    }
                }
            }

            sql = "SELECT level, points, skill_points, skill_1, skill_2, skill_3, skill_4, skill_5, " +
            "skill_6, skill_7, skill_8, skill_9, skill_10, skill_11, balance FROM user_data WHERE id=1";  //уровень игрока, очки и скиллы
            using (IDbCommand Command = dbconn.CreateCommand())
            {
                Command.CommandText = sql;
                using (IDataReader reader = Command.ExecuteReader())
                {
                    // With no row for id 1, the fields keep their serialized values.
                    while (reader.Read())
                    {
                        personal_params[8] = reader.GetInt32(0);
                        personal_params[11] = reader.GetInt32(1);
                        personal_params[9] = reader.GetInt32(2);

                        personal_naviki[0] = reader.GetInt32(3);
                        personal_naviki[1] = reader.GetInt32(4);
                        personal_naviki[2] = reader.GetInt32(5);
                        personal_naviki[3] = reader.GetInt32(6);
                        personal_naviki[4] = reader.GetInt32(7);
                        personal_naviki[5] = reader.GetInt32(8);
                        personal_naviki[6] = reader.GetInt32(9);
                        personal_naviki[7] = reader.GetInt32(10);
                        personal_naviki[8] = reader.GetInt32(11);
                        personal_naviki[9] = reader.GetInt32(12);
                        personal_naviki[10] = reader.GetInt32(13);

                        // Balance is the 15th selected column but goes to index 12.
                        personal_params[12] = reader.GetInt32(14);
                    }
                }
            }
            dbconn.Close();
        }

        // Maximum health by skill 1 level: 0 gives 200, then 250, 300, 350, 450 and 600 for levels
        // 1 to 5.
        personal_params[0] = 200;
        if (personal_naviki[1] == 1) { personal_params[0] = 250; }
        else if (personal_naviki[1] == 2) { personal_params[0] = 300; }
        else if (personal_naviki[1] == 3) { personal_params[0] = 350; }
        else if (personal_naviki[1] == 4) { personal_params[0] = 450; }
        else if (personal_naviki[1] == 5) { personal_params[0] = 600; }

        personal_params[1]=personal_params[0];
    }

    /// <summary>
    /// Called once per level gained by update_player_level. It grants one skill point, shows
    /// message 18 and parents a level-up icon 1.5 above the fighter; reaching 55 also sets
    /// KING_ACH_1.
    /// </summary>
    void get_new_level()
    {
        if (personal_params[8] == 55)
        {
            SteamUserStats.SetAchievement("KING_ACH_1"); SteamUserStats.StoreStats();
        }

        personal_params[9]++;
        message_send(18);
        GameObject g = Instantiate(new_level_icon, new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z), new_level_icon.transform.rotation) as GameObject;
        g.transform.SetParent(transform);
    }


    /// <summary>
    /// Raises the level for every threshold the experience passes and fills the experience bar. The
    /// threshold for level i is 500i + 50i²: 550 for level 1, 1200 for level 2 and 1950 for level
    /// 3, up to level 55. The level is only ever raised here, and each level gained calls
    /// get_new_level once.
    /// </summary>
    void update_player_level()
    {
        float level_exp = personal_params[11];
        int level_player_num = personal_params[8];
        // 550 is the level 1 threshold; a level 0 fighter keeps it as the bar's span, so 275
        // experience fills half the bar.
        float new_point_plus = Mathf.Floor(550);

        //определяем все ли уровни игрок прошел
        for (int i = 1; i <= 55; i++)
        {
            float level_exp_three = 0;
            level_exp_three = Mathf.Floor((i * 500) + (i * i) * 50);

            // For example, 1300 experience at level 1 passes 1200 but not 1950, so the level
            // becomes 2 with one get_new_level call. Passing two thresholds at once gives two
            // calls.
            if (level_exp >= level_exp_three && level_player_num < i) { personal_params[8] = i; get_new_level(); }
        }

        level_player_num = personal_params[8];


        for (int i = 1; i <= 55; i++)
        {
            float level_exp_one = 0;
            float level_exp_two = 0;
            //определяем сколько очков до след. уровня осталось и сколько очков прошел на текущем уровне в %
            level_exp_one = Mathf.Floor((i * 500) + (i * i) * 50);
            // Span from the current level's threshold to the next: at level 2 that is 1950 - 1200
            // = 750, so 1300 experience shows (1300 - 1200) / 750, about 0.13 of the bar.
            level_exp_two = Mathf.Floor(((i + 1) * 500) + (i + 1) * (i + 1) * 50);

            if (level_player_num == i)
            {
                new_point_plus = level_exp_two;
                new_point_plus -= level_exp_one;
                level_exp -= level_exp_one;
            }

            // At level 55 the last pass sets both values to the same number, so the bar is full.
            if (level_player_num == 55)
            {
                new_point_plus = Mathf.Floor((i * 500) + (i * i) * 50);
                level_exp = Mathf.Floor((i * 500) + (i * i) * 50);
            }
        }

        GameObject.Find("CANVAS_GAME/Panel_left_top/GUI_Exp").GetComponent<Image>().fillAmount = level_exp / new_point_plus;
    }

    /// <summary>
    /// Per-frame logic for the owned or offline fighter. When not paused, it draws the health bar
    /// and re-derives maximum health from skill 1 (level 0 keeps the current maximum). It opens the
    /// pause menu on the menu key unless dead or finished, handles death, runs attacks, quick
    /// select and movement while alive, and syncs equipped models and HUD slots. When paused, the
    /// menu key closes the menu.
    /// </summary>
    void action_on_player()
    {
        if (!Pause)
        {
            //RENDERING PLAYER HEALTH
            canvas_health_red.GetComponent<Image>().fillAmount = (personal_params[1] * 100f / personal_params[0]) / 100f;
            // The test is strictly below 0.35: 70 of 200 health is exactly 0.35 and does not
            // pulse, while 69 does.
            if (canvas_health_red.GetComponent<Image>().fillAmount < 0.35f)
            {
                if (!pulsing) { pulsing = true; StartCoroutine("pulse_health"); }
            }
            else { canvas_health_red.GetComponent<Image>().color = Color.white; }

            //HEALTH CHANGE
            if (personal_naviki[1] == 1) { personal_params[0] = 250; }
            else if (personal_naviki[1] == 2) { personal_params[0] = 300; }
            else if (personal_naviki[1] == 3) { personal_params[0] = 350; }
            else if (personal_naviki[1] == 4) { personal_params[0] = 450; }
            else if (personal_naviki[1] == 5) { personal_params[0] = 600; }

            //PAUSE
            if (InputControl.GetButtonDown("Menu", false) && !Dead && !Finished) { StartCoroutine("put_on_pause"); }

            // Runs every frame while health is 0 or less, so the state below holds until
            // Respawn_Me refills health.
            if (personal_params[1] <= 0)
            {
                // Bleeding and the respawn are checked before Dead is set so each starts once.
                bool just_died = !Dead;
                if (!Dead) { bleed_to_death(); }  //вытекание крови, если включено

                Dead = true;
                // Death slows time to half speed; an online Respawn_Me restores it.
                Time.timeScale = 0.5f;

                // OnPhotonSerializeView sends these zeroed ids, so remote copies remove the dead
                // fighter's models.
                act_weapon_id = 0;
                act_helmet_id = 0;
                act_shield_id = 0;

                // Online, the root body is kept and made kinematic so Respawn_Me can reuse it;
                // offline it is destroyed.
                if (GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled)
                {
                    if (just_died) { StartCoroutine("Respawn_Me"); }
                    GetComponent<Animator>().enabled = false;
                    GetComponent<Collider>().enabled = false;
                    GetComponent<Rigidbody>().isKinematic = true;
                }
                else
                {
                    GetComponent<Animator>().enabled = false;
                    GetComponent<Collider>().enabled = false;
                    Destroy(GetComponent<Rigidbody>());
                }

                // Limbs switch to physics, so the body falls as a ragdoll.
                Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
                foreach (Rigidbody rigidbody in rigidbodies) {
                    if (rigidbody != GetComponent<Rigidbody>()) {
                        rigidbody.isKinematic = false;}}
            }

            if (!Dead)
            {
                cant_move local_detect_wall = transform.Find("Hit").GetComponent<cant_move>();

                if (personal_params[5] != 0) {animator.SetBool("weapon", true);}
                else {animator.SetBool("weapon", false);}

                //MAIN MOVE
                if (!Finished)
                {
                    if (!Pause && !Tutorial) { Screen.lockCursor = true; Cursor.visible = false; }
                    // Left punch wins over kick, and kick over right punch, when keys are held
                    // together. The other attack flags are cleared before the chosen one is set,
                    // so one attack flag is true at a time.
                    if (InputControl.GetButton("Punch left", false))
                    {
                        if (!pressed)
                        {
                            animator.SetBool("hit_l", false);
                            animator.SetBool("hit_r", false);
                            animator.SetBool("hit_kick", false);
                            // Unarmed attacks pick variant 0 to 2; armed right punches pick 2 to
                            // 5.
                            animator.SetInteger("attack_type", Random.Range(0, 3));
                            animator.SetBool("run", false);
                            animator.SetBool("hit_l", true);
                            the_same_hit_name = "left";
                        }
                    }
                    else if (InputControl.GetButton("Kick", false))
                    {
                        if (!pressed)
                        {
                            animator.SetBool("hit_l", false);
                            animator.SetBool("hit_r", false);
                            animator.SetBool("hit_kick", false);
                            animator.SetInteger("attack_type", Random.Range(0, 3));
                            animator.SetBool("run", false);
                            animator.SetBool("hit_kick", true);
                            the_same_hit_name = "kick";
                        }
                    }
                    else if (InputControl.GetButton("Punch right", false))
                    {
                        if (!pressed)
                        {
                            
                            // With a weapon equipped, the swing is marked as a weapon swing, and
                            // the weapon's trail, found by bone path, is switched on for the hit.
                            if(personal_params[5] != 0){
                                use_weapon=true;
                                animator.SetInteger("attack_type", Random.Range(2, 6));
                                //включаем след от оружия
                                if (GameObject.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon/item/trail"))
                                {
                                    GameObject.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon/item/trail").SetActive(true);
                                    GameObject.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon/item/trail").GetComponent<XWeaponTrail>().enabled=true;
                                    GameObject.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon/item/trail").GetComponent<XWeaponTrail>().start_for_hit();   
                                }
                            }else{animator.SetInteger("attack_type", Random.Range(0, 3));}

                            animator.SetBool("hit_l", false);
                            animator.SetBool("hit_r", false);
                            animator.SetBool("hit_kick", false);
                            animator.SetBool("run", false);
                            animator.SetBool("hit_r", true);

                            // GetButton is true on every frame the key is held, so holding right
                            // punch raises the_same_hit_num once per frame.
                            if (the_same_hit_name == "right") { the_same_hit_num++; }
                            else { the_same_hit_num = 0; }
                            the_same_hit_name = "right";
                        }
			        }
                    else
                    {
                        // With no attack key held, the attack flags clear.
                        animator.SetBool("hit_l", false);
                        animator.SetBool("hit_r", false);
                        animator.SetBool("hit_kick", false);
                    }

                    // The damage value is read from the Animator parameter; above 0.7 it opens a
                    // hit.
                    float dmg_current = animator.GetFloat("damage");

                    if (dmg_current > 0.7f)
                    {
                        // Damaging makes this fire once per window; base damage is 7 plus -1, 0 or
                        // 1.
                        if (!Damaging) { Damaging = true; get_damage_void(7 + Random.Range(-1, 2), use_weapon); }  //наносим урон всем противникам сзади

                        // Cleared on each frame above the threshold, so only the first damage call
                        // of a swing can count as a weapon hit.
                        use_weapon=false;
                    }

                    //quick_select
                    if (InputControl.GetButton("Quick select", false))
                    {
                        quick_select(true);}
                    else
                    {
                        quick_select(false);
                    }

                    //MOVES
                    if (InputControl.GetButton("Up", false) && !quick_inv_Active)
                    {
                        // Headings relative to the camera: Up 0, Up+Left -45, Up+Right 45, Down
                        // 180, Down+Left -135, Down+Right 135, Left -90, Right 90. Rot_Cam runs
                        // before angle is set, so it turns toward the angle from the previous
                        // frame.
                        Rot_Cam();
                        angle = 0;
                        
                        animator.SetBool("run", true);
                        
                        if (InputControl.GetButton("Left", false))
                        {
                            angle = -45;
                        }
                        else if (InputControl.GetButton("Right", false))
                        {
                            angle = 45;
                        }
                    }
                    else if (InputControl.GetButton("Down", false) && !quick_inv_Active)
                    {
                        Rot_Cam();
                        angle = 180;

                        animator.SetBool("run", true);
                        
                        if (InputControl.GetButton("Left", false))
                        {
                            angle = -135;
                        }
                        else if (InputControl.GetButton("Right", false))
                        {
                            angle = 135;
                        }
                    }
                    else if (InputControl.GetButton("Left", false) && !quick_inv_Active)
                    {
                        Rot_Cam();
                        angle = -90;

                        animator.SetBool("run", true);
                    }
                    else if (InputControl.GetButton("Right", false) && !quick_inv_Active)
                    {
                        Rot_Cam();
                        angle = 90;

                        animator.SetBool("run", true);
                    }
                    else
                    {
                        // With no movement key, angle resets to 0 and the run flag clears.
                        angle = 0;
                        
                        animator.SetBool("run", false);
                    }
                }
                else
                {
                    // After the round ends, the attack and run flags clear and the cursor is
                    // freed.
                    animator.SetBool("hit_l", false);
                    animator.SetBool("hit_r", false);
                    animator.SetBool("hit_kick", false);

                    animator.SetBool("run", false);

                    Screen.lockCursor = false;
                    Cursor.visible = true;
                }
            }
            
            //PHYSICAL DAMAGE CHECK
                if (personal_params[5] == 0) {item_taken("weapon", 0, 0, 0);
                // With no weapon equipped, item_taken above has removed the model. Here every
                // trail-tagged object is destroyed, and the weapon slot shows the empty icon and
                // no wear; the slot references share one object, so shield_canv reaches
                // GUI_Weapon.
                GameObject[] uses = GameObject.FindGameObjectsWithTag("trail");
                                foreach(GameObject b in uses)
                                    {
                                        Destroy(b.gameObject);
                                    }
                    shield_canv.transform.FindChild("GUI_Weapon/pic").GetComponent<Image>().sprite= glob_scr.GetComponent<inventory_GLOBAL_script>().empty_image;
                    shield_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().fillAmount=0;}

                else
                {
                    for (int i = 0; i < Inventory.Count; i++)
                    {
                        string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                        // Finds the equipped weapon by uid, sets its icon from Weapons_icons at
                        // catalogue id minus one and fills the wear bar at durability / 1000.
                        if (personal_params[5] == int.Parse(arr_inv_items_param[3]))
                        {
                            weapon_canv.transform.FindChild("GUI_Weapon/pic").GetComponent<Image>().sprite = glob_scr.GetComponent<GLOBAL_items>().Weapons_icons[int.Parse(arr_inv_items_param[1]) - 1];
                            weapon_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().fillAmount = 0f + (int.Parse(arr_inv_items_param[2]) / 1000f);
                            // Later checks override earlier ones: 640 durability fills 0.64 and
                            // ends yellow, 800 ends green, and 250 stays red because 0.25 is not
                            // above 0.25.
                            if((int.Parse(arr_inv_items_param[2]) / 1000f)>0f)
                            {
                            weapon_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().color = new Color(1f, 0.05f, 0f, 0.8f);
                            }
                            if((int.Parse(arr_inv_items_param[2]) / 1000f)>0.25f)
                            {
                                weapon_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().color = new Color(1f, 0.45f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.5f)
                            {
                                weapon_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().color = new Color(0.95f, 1f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.75f)
                            {
                                weapon_canv.transform.FindChild("GUI_Weapon/iznos").GetComponent<Image>().color = new Color(0.2f, 1f, 0.2f, 0.8f);
                            }
                            

                            // Passes catalogue id, durability and uid so item_taken can place the
                            // model and record the slot.
                            item_taken("weapon", int.Parse(arr_inv_items_param[1]), int.Parse(arr_inv_items_param[2]), int.Parse(arr_inv_items_param[3]));
                        }
                    }
                }

                // Helmets follow the same steps with slot 6, Helmets_icons and the GUI_Helmet
                // children.
                if (personal_params[6] == 0) {item_taken("helmet", 0, 0, 0);
                    shield_canv.transform.FindChild("GUI_Helmet/pic").GetComponent<Image>().sprite=glob_scr.GetComponent<inventory_GLOBAL_script>().empty_image;
                    shield_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().fillAmount=0;}
                else
                {
                    for (int i = 0; i < Inventory.Count; i++)
                    {
                        string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                        if (personal_params[6] == int.Parse(arr_inv_items_param[3]))
                        {
                            helmet_canv.transform.FindChild("GUI_Helmet/pic").GetComponent<Image>().sprite = glob_scr.GetComponent<GLOBAL_items>().Helmets_icons[int.Parse(arr_inv_items_param[1]) - 1];
                            helmet_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().fillAmount = 0f + (int.Parse(arr_inv_items_param[2]) / 1000f);
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0f)
                            {
                                weapon_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().color = new Color(1f, 0.05f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.25f)
                            {
                                weapon_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().color = new Color(1f, 0.45f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.5f)
                            {
                                weapon_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().color = new Color(0.95f, 1f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.75f)
                            {
                                weapon_canv.transform.FindChild("GUI_Helmet/iznos").GetComponent<Image>().color = new Color(0.2f, 1f, 0.2f, 0.8f);
                            }
                            item_taken("helmet", int.Parse(arr_inv_items_param[1]), int.Parse(arr_inv_items_param[2]), int.Parse(arr_inv_items_param[3]));
                        }
                    }
                }

                // Shields follow the same steps with slot 7, Shields_icons and the GUI_Shield
                // children.
                if (personal_params[7] == 0) { item_taken("shield", 0, 0, 0);
                    shield_canv.transform.FindChild("GUI_Shield/pic").GetComponent<Image>().sprite=glob_scr.GetComponent<inventory_GLOBAL_script>().empty_image;
                    shield_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().fillAmount=0;}
                else
                {
                    for (int i = 0; i < Inventory.Count; i++)
                    {
                        string[] arr_inv_items_param = (Inventory[i] + string.Empty).Split(new char[] { '*' });
                        if (personal_params[7] == int.Parse(arr_inv_items_param[3]))
                        {                            
                            shield_canv.transform.FindChild("GUI_Shield/pic").GetComponent<Image>().sprite = glob_scr.GetComponent<GLOBAL_items>().Shields_icons[int.Parse(arr_inv_items_param[1]) - 1];
                            shield_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().fillAmount = 0f + (int.Parse(arr_inv_items_param[2]) / 1000f);
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0f)
                            {
                                weapon_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().color = new Color(1f, 0.05f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.25f)
                            {
                                weapon_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().color = new Color(1f, 0.45f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.5f)
                            {
                                weapon_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().color = new Color(0.95f, 1f, 0f, 0.8f);
                            }
                            if ((int.Parse(arr_inv_items_param[2]) / 1000f) > 0.75f)
                            {
                                weapon_canv.transform.FindChild("GUI_Shield/iznos").GetComponent<Image>().color = new Color(0.2f, 1f, 0.2f, 0.8f);
                            }
                            item_taken("shield", int.Parse(arr_inv_items_param[1]), int.Parse(arr_inv_items_param[2]), int.Parse(arr_inv_items_param[3]));
                        }
                    }
                }
            }
            else if (InputControl.GetButtonDown("Menu", false)){  //если висим в меню-снятие паузы
                // Menu key while paused: plays the click, returns music to Normal, swaps the
                // canvases back, restores normal speed, relocks the cursor and clears Pause.
                GetComponent<AudioSource>().clip=GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Sound_menu_click;
                GetComponent<AudioSource>().Play();
                AudioMixer mixer_music = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().music;
                mixer_music.FindSnapshot("Normal").TransitionTo(0.005f);
                
                canvas_game.SetActive(true);
                canvas_menu.SetActive(false);
                Time.timeScale = 1f;
                Screen.lockCursor=true;
                Cursor.visible = false;
                Pause=false;
                
                StartCoroutine(OnEnableAsync(2));
                GameObject.Find("Main Camera").GetComponent<BlurEffect>().enabled = false;  //кратковременный блюр движущегося фона
            }			
        }

    /// <summary>
    /// In brutal mode, leaves a blood pool under the fighter at the fixed world height 0.098;
    /// action_on_player calls it once per death.
    /// </summary>
    void bleed_to_death()  //кровь смерти вытекающая=)
    {
        if (BrutalMode)
        {
            GameObject g = Instantiate(blood_example, transform.position, transform.rotation) as GameObject;
            g.transform.position = new Vector3(g.transform.position.x, 0.098f, g.transform.position.z);
        }
    }
	
	/// <summary>
	/// Each frame, recomputes the lucky man bonus, re-reads whether the match is online, and either
	/// mirrors a remote copy's equipment or runs action_on_player.
	/// </summary>
	void Update()
	{
        if (personal_naviki[10] > 0)
        {
            // Lucky man gives 5 percent per skill 10 level of the other four session scores,
            // rounded down: 130 points at level 2 give 13. It is recalculated from scratch each
            // frame, so it does not grow on itself.
            local_lucky_man = local_knockout_pts + local_knockout_series_pts + local_money_pts + local_space_fly;
            local_lucky_man = Mathf.Floor((local_lucky_man / 100 * (5 * personal_naviki[10])));
        }

        // Checked every frame, so turning player_network on or off changes which branch runs
        // without a restart.
        online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
        if (online){ if (!photonView.isMine) { is_not_player = true; } else{is_not_player = false;}}

		if (online) {
            //если игрок вражеский, получаем обновленные данные по его моделе
            if (!photonView.isMine) {
                // A remote copy runs no input here; it only shows the items whose ids came over
                // the network.
                item_taken_bot("weapon", act_weapon_id);
                item_taken_bot("helmet", act_helmet_id);
                item_taken_bot("shield", act_shield_id);

		      } else {
		      //если мой то я обновляю действия
		              action_on_player();
		      }
	    } else {
		      action_on_player(); //если однопользовательская игра
	    }    
	}
}
