using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// The optional SQL runs before the level is built, so the build reads the seeded rows.
	/// </summary>
	static player_contr Started(int type = 0, int difficulty = 1, int mode = 1, string sql = null, params object[] values)
	{
		World.Fresh();
		if (sql != null) World.Sql(sql, values);
		player_contr player = Level.Build(type, difficulty, mode);
		Host.Step();
		return player;
	}

	/// <summary>
	/// Holds the key for exactly one frame.
	/// </summary>
	static void Press(KeyCode key) { Host.Hold(key); Host.Step(); Host.Release(key); }

	[Fact]
	public void keys_run_and_turn_swing_the_weapon_pause_and_quick_select_the_next_weapon()
	{
		// The values bind as @0=1, @1="weapon", @2="helmet", @3=500, @4=3, giving weapon 1, helmet
		// 1 and weapon 3 in the inventory.
		player_contr player = Started(0, 1, 1, "INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@0, @1, @3), (@0, @2, @3), (@4, @1, @3)", 1, "weapon", "helmet", 500, 3);
		Animator animator = player.GetComponent<Animator>();
		// With the camera turned to yaw 90, running forward turns the player to face 90.
		GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Hold(KeyCode.UpArrow);
		Host.Run(0.5f);
		Assert.True(animator.GetBool("run"));
		Assert.Equal(90f, player.transform.eulerAngles.y, 1);
		Host.Release(KeyCode.UpArrow);
		Host.Step();
		Assert.False(animator.GetBool("run"));

		Host.Hold(KeyCode.Space);
		Host.Step();
		// Holding Space slows time to 0.3 and shows the quick inventory until it is released.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(GameObject.Find("CANVAS_GAME/Quick_Inventory"));
		int[] chosen = new int[3];
		for (int i = 0; i < 3; i++) { Press(KeyCode.RightArrow); Host.Run(0.2f); chosen[i] = player.personal_params[5]; }
		// Quick select cycles only through the weapons, 1 then 3, and then wraps to 0. The fourth
		// press only confirms that nothing throws.
		Assert.Equal(new[] { 1, 3, 0 }, chosen);
		Press(KeyCode.RightArrow); Host.Run(0.2f);
		Host.Release(KeyCode.Space);
		Host.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameObject.Find("CANVAS_GAME/Quick_Inventory"));

		Host.Hold(KeyCode.W);
		// While attack is held, every frame picks an attack_type between 2 and 5.
		for (int i = 0; i < 20; i++) { Host.Step(); Assert.InRange(animator.GetInteger("attack_type"), 2, 5); }
		Host.Release(KeyCode.W);
		Host.Step();
		Assert.True(player.transform.Find(Level.Hand + "/item/trail").GetComponent<Xft.XWeaponTrail>().shown);

		Press(KeyCode.Escape);
		Host.Run(0.1f);
		// Escape in play pauses completely, with timeScale at 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("CANVAS_MENU"));
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
	}

	[Fact]
	public void the_counters_finish_the_round_and_health_comes_back_over_time()
	{
		// Type 1 counts down, reading 2:39 followed by two more digits after 0.5 s. Setting
		// params[10] to 2 finishes the round within 5 s.
		player_contr player = Started(1);
		Host.Run(0.5f);
		Assert.Matches(@"^2:39:\d\d$", World.Text("CANVAS_GAME/GUI_Timer/num"));
		player.personal_params[10] = 2;
		Host.Run(5f);
		Assert.True(player.Finished);

		// Type 2 shows the number of capture targets left, here 3. Removing them all finishes the
		// round.
		player = Started(2, 2);
		Host.Run(0.3f);
		Assert.Equal("3", World.Text("CANVAS_GAME/GUI_Timer/num"));
		foreach (GameObject target in GameObject.FindGameObjectsWithTag("capture")) Object.Destroy(target);
		Host.Run(0.3f);
		Assert.True(player.Finished);

		// In type 4, killing the boss finishes the round.
		player = Started(4, 1);
		Host.Run(0.3f);
		GameObject.Find("Boss").GetComponent<enemy_contr>().Health = 0;
		Host.Run(0.3f);
		Assert.True(player.Finished);

		// Type 3 with skill_5 = 2. People_num is private and is set by reflection to leave one
		// enemy, which the timer shows as "1".
		player = Started(3, 1, 1, "UPDATE user_data SET skill_5=@0", 2);
		typeof(player_contr).GetField("People_num", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(player, 1);
		Host.Run(0.3f);
		Assert.Equal("1", World.Text("CANVAS_GAME/GUI_Timer/num"));
		Assert.False(player.Finished);
		player.personal_params[1] = 100;
		GameObject enemy = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0], player.transform.Find("Hit").position, Quaternion.identity);
		enemy.GetComponent<enemy_contr>().enabled = true;
		Host.Step();
		enemy.GetComponent<enemy_contr>().Health = 1;
		player.get_damage_void(7, false);
		Host.Run(0.3f);
		Assert.True(player.Finished);
		// While the round is finished, health does not regenerate.
		Assert.Equal(100, player.personal_params[1]);

		player.Finished = false;
		// Regeneration brings 100 up to 106 over 3.5 s and stops at the cap of 200, so 198 ends at
		// 200.
		Host.Run(3.5f);
		Assert.Equal(106, player.personal_params[1]);
		player.personal_params[1] = 198;
		Host.Run(3.5f);
		Assert.Equal(200, player.personal_params[1]);
	}

	[Fact]
	public void the_round_end_shows_the_stats_records_progress_rewards_and_saves()
	{
		// Level 2, balance 5. Campaign level 8 is beyond last_level 7, so progress advances to 8.
		player_contr player = Started(1, 3, 1, "UPDATE user_data SET level=@0, balance=@1", 2, 5);
		World.In("data", "UPDATE levels_data SET last_level=@0", 7);
		LevelData.CampaignLevel = 8;
		int respect;
		SteamUserStats.GetStat("playerRespectPoints", out respect);
		// Knockout points 30 plus money points 4 make the total of 34 that is shown and added to
		// the Steam stat.
		player.local_knockout_pts = 30; player.local_money_pts = 4;
		player.Inventory.Add("s*2*321*9");
		player.personal_params[11] = 1300;
		AudioSource music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Contains(music.clip, GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Soundtrack);
		player.Finished = true;
		Host.Run(1.2f);
		Assert.True(GameObject.Find("CANVAS_GAME/Start_message/statistics"));
		// When the round ends, the soundtrack stops and the top-left panel is removed.
		Assert.False(music.isPlaying);
		Assert.False(GameObject.Find("CANVAS_GAME/Panel_left_top"));
		Assert.Equal(LanguageSelector.DisplayTranslatedText(95), World.Text("CANVAS_GAME/Start_message/Text"));
		string points = " " + LanguageSelector.DisplayTranslatedText(88);
		Assert.Equal("30" + points, World.Text("CANVAS_GAME/Start_message/statistics/all_stats/param1"));
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), GameObject.Find("CANVAS_GAME/Start_message/statistics/all_stats/param2").GetComponent<Text>().color);
		Host.Step();
		Assert.Equal("34" + points, World.Text("CANVAS_GAME/Start_message/statistics/all_stats/total"));
		// last_level is written by the next frame, and the money reward of 100 raises the balance
		// from 5 to 105.
		Assert.Equal(8L, World.In("data", "SELECT last_level FROM levels_data"));
		Assert.Equal("100", World.Text("CANVAS_GAME/Start_message/reward/money/num"));
		Assert.False(GameObject.Find("CANVAS_GAME/Start_message/reward/cub_1"));
		Host.Run(1f);
		Assert.Equal("2|1300|105", World.Sql("SELECT level || '|' || points || '|' || balance FROM user_data"));
		// The picked-up shield is stored as the row (2, shield, 321).
		Assert.Equal("2|shield|321", World.Sql("SELECT item_id || '|' || item_type || '|' || cur_sost FROM inventory"));
		int after;
		SteamUserStats.GetStat("playerRespectPoints", out after);
		Assert.Equal(respect + 34, after);
		Assert.Empty(Host.Errors);

		// Beating a new campaign level (10 over 9) at difficulty 1 gives cub_1 and no money.
		player = Started(1, 1, 1);
		World.In("data", "UPDATE levels_data SET last_level=@0", 9);
		LevelData.CampaignLevel = 10;
		player.Finished = true;
		Host.Run(2.5f);
		Assert.Equal(10L, World.In("data", "SELECT last_level FROM levels_data"));
		Assert.True(GameObject.Find("CANVAS_GAME/Start_message/reward/cub_1"));
		Assert.False(GameObject.Find("CANVAS_GAME/Start_message/reward/money"));

		// Dying on an earlier campaign level (3 against 9) shows the defeat text and leaves
		// last_level alone. The balance is saved from params[12].
		player = Started(1, 1, 1);
		World.In("data", "UPDATE levels_data SET last_level=@0", 9);
		LevelData.CampaignLevel = 3;
		player.personal_params[12] = 40;
		player.personal_params[1] = 0;
		Host.Run(4f);
		Assert.Equal(LanguageSelector.DisplayTranslatedText(94), World.Text("CANVAS_GAME/Start_message/Text"));
		Assert.Equal(9L, World.In("data", "SELECT last_level FROM levels_data"));
		Assert.Equal(40, World.Int("SELECT balance FROM user_data"));
		Assert.False(GameObject.Find("CANVAS_GAME/Start_message/reward"));
	}

	[Fact]
	public void the_pause_menu_stops_time_swaps_canvases_opens_windows_resumes_and_leaves()
	{
		World.Fresh();
		// Condition 600 is listed as "[60%]", so 1000 counts as full.
		World.Sql("INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@0, @1, @2)", 2, "weapon", 600);
		Host.RegisterScene(2, () => Level.Build(0, 1, 1));
		int menus = 0;
		Host.RegisterScene(1, () => menus++);
		Host.LoadScene(2);
		Host.Step();
		player_contr player = GameObject.Find("PLAYER").GetComponent<player_contr>();
		// Pausing clears the objects tagged "messages" that this call creates.
		player.message_send(1);
		Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GameObject.Find("CANVAS_GAME"));
		Assert.True(GameObject.Find("CANVAS_MENU"));
		Assert.Equal(0, GameObject.FindGameObjectsWithTag("messages").Length);
		Assert.True(Cursor.visible);

		inventory_GLOBAL_script menu = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>();
		// Each pair is a glob_invent argument and the single windows_menu index it leaves open.
		foreach (var (punkt, window) in new[] { (3, 1), (2, 0), (4, 2), (5, 3), (6, 4), (8, 5) })
		{
			menu.glob_invent(punkt);
			Assert.Equal(punkt + ":" + window, punkt + ":" + string.Join(",", Enumerable.Range(0, 6).Where(w => menu.windows_menu[w].activeSelf)));
			Host.Step();
			if (punkt == 2) Assert.Equal(new[] { "[60%]" }, GameObject.FindGameObjectsWithTag("inv_item_in_menu").Select(r => r.transform.Find("health").GetComponent<Text>().text));
		}
		// Argument 1 resumes play: time runs again, the game canvas comes back and the cursor
		// hides.
		menu.glob_invent(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameObject.Find("CANVAS_GAME"));
		Assert.False(GameObject.Find("CANVAS_MENU"));
		Assert.False(Cursor.visible);

		// Button 7 reloads scene 2 with a new player, and button 6 loads the menu scene once.
		player.Game_menu_buttons(7);
		Host.Run(3f);
		Assert.NotSame(player, GameObject.Find("PLAYER").GetComponent<player_contr>());
		Assert.Equal(2, Application.loadedLevel);
		GameObject.Find("PLAYER").GetComponent<player_contr>().Game_menu_buttons(6);
		Host.Run(3f);
		Assert.Equal((1, 1), (menus, Application.loadedLevel));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void the_in_game_inventory_lists_marks_equips_and_takes_off_with_slots_and_gauges()
	{
		player_contr player = Started(0, 1, 1, "INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@0, @1, @2), (@3, @4, @5)", 2, "weapon", 600, 3, "shield", 200);
		player.personal_params[7] = 2;
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().CANV_MENU.SetActive(true);
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>().glob_invent(2);
		Host.Step();
		Transform[] rows = GameObject.Find("CANVAS_MENU/window_inventar/Inventory/Panel").transform.Cast<Transform>().ToArray();
		// The shield (200, shown as 20 % in red) is listed first and marked as used. The weapon
		// (600) is not.
		Assert.Equal(new[] { "[20%]", "[60%]" }, rows.Select(r => r.Find("health").GetComponent<Text>().text));
		Assert.Equal(new Color(1f, 0.05f, 0f, 1f), rows[0].Find("health").GetComponent<Text>().color);
		Assert.Equal(new[] { 1, 0 }, rows.Select(r => r.GetComponent<inventory_btn_click>().used));
		Assert.True(rows[0].Find("choosen").GetComponent<Image>().enabled);
		// Until a weapon is equipped, the weapon bonus reads +0 and is hidden with alpha 0.
		Assert.Equal("+4", World.Text("CANVAS_MENU/window_inventar/Choosen_items/shield_under/shield_num"));
		Assert.Equal("+0", World.Text("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num"));
		Assert.Equal(0f, GameObject.Find("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num").GetComponent<CanvasRenderer>().GetAlpha());

		// Equipping row 1 puts the model in the hand, selects slot 1, sets weapon id 2 and copies
		// the condition 600 into params[2].
		rows[1].GetComponent<inventory_btn_click>().work_it();
		Host.Step();
		Transform model = player.transform.Find(Level.Hand + "/item");
		Assert.Equal(("use_weapon", 1, 2), (model.tag, player.personal_params[5], player.act_weapon_id));
		Assert.Equal(600, player.personal_params[2]);
		Assert.Equal("+3", World.Text("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num"));
		Assert.Equal(1f, GameObject.Find("CANVAS_MENU/window_inventar/Choosen_items/weapon_under/damage_num").GetComponent<CanvasRenderer>().GetAlpha());

		player.GetComponent<player_contr>().Game_menu_buttons(1);
		Host.Step();
		Image gauge = GameObject.Find("CANVAS_GAME/active_under/GUI_Weapon/iznos").GetComponent<Image>();
		// The HUD gauge fills to 600/1000 = 0.6 and turns yellow. The shield at 20 % shows red.
		Assert.Equal((0.6f, new Color(0.95f, 1f, 0f, 0.8f)), (gauge.fillAmount, gauge.color));
		Assert.Equal("w1", GameObject.Find("CANVAS_GAME/active_under/GUI_Weapon/pic").GetComponent<Image>().sprite.name);
		Assert.Equal(new Color(1f, 0.05f, 0f, 0.8f), GameObject.Find("CANVAS_GAME/active_under/GUI_Shield/iznos").GetComponent<Image>().color);

		// Clicking the equipped shield again takes it off and empties the arm slot.
		rows[0].GetComponent<inventory_btn_click>().work_it();
		Host.Step();
		Assert.Equal(0, player.personal_params[7]);
		Assert.Equal(0, player.transform.Find(Level.Arm).childCount);
		Assert.Equal(0, rows[0].GetComponent<inventory_btn_click>().used);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void skill_points_are_staged_capped_committed_or_dropped_and_unlock_the_next_nodes()
	{
		// With three points and skill_1 already at 4, staging stops at 5, so the clicks stage only
		// +1 and +2.
		player_contr player = Started(0, 1, 1, "UPDATE user_data SET skill_points=@0, skill_1=@1", 3, 4);
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().CANV_MENU.SetActive(true);
		GUI_skill_element[] skills = Enumerable.Range(1, 11).Select(i => GameObject.Find("CANVAS_MENU/window_skills/tree/skill_" + i).GetComponent<GUI_skill_element>()).ToArray();
		Button save = GameObject.Find("CANVAS_MENU/window_skills/save").GetComponent<Button>();
		Host.Step();
		Assert.False(save.interactable);
		Assert.True(skills[2].transform.Find("active").GetComponent<Image>().enabled);
		Assert.False(skills[4].transform.Find("active").GetComponent<Image>().enabled);

		skills[0].update_skill(); skills[0].update_skill();
		skills[1].update_skill(); skills[1].update_skill(); skills[1].update_skill();
		Host.Step();
		Assert.Equal((1, 2), (skills[0].add_to_skill, skills[1].add_to_skill));
		Assert.True(save.interactable);
		Assert.Equal("+2", skills[1].transform.Find("num").GetComponent<Text>().text);
		// Argument 10 drops every staged point: the skills and the 3 points stay as they were.
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>().glob_invent(10);
		Host.Step();
		Assert.False(save.interactable);
		Assert.Equal((4, 0, 3), (player.personal_naviki[0], player.personal_naviki[1], player.personal_params[9]));

		// save_skill commits only its own node's staged point, spending 1 of the 3.
		skills[1].update_skill();
		skills[1].save_skill();
		Assert.Equal((1, 2), (player.personal_naviki[1], player.personal_params[9]));
		skills[0].update_skill();
		// Argument 11 commits everything staged, writes it to user_data and unlocks SKILL_ACH_1.
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>().glob_invent(11);
		Assert.Equal((5, 1), (player.personal_naviki[0], player.personal_params[9]));
		Assert.Equal("1|5|1", World.Sql("SELECT skill_points || '|' || skill_1 || '|' || skill_2 FROM user_data"));
		bool achieved;
		SteamUserStats.GetAchievement("SKILL_ACH_1", out achieved);
		Assert.True(achieved);
		Host.Step();
		// Committing skill 2 activates node 5, and skill 1 at 5 shows a full fill.
		Assert.True(skills[4].transform.Find("active").GetComponent<Image>().enabled);
		Assert.Equal(1f, skills[0].transform.Find("skill_status").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void settings_saved_from_the_pause_menu_are_stored_and_applied_the_same_way()
	{
		player_contr player = Started();
		GameObject menu = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().CANV_MENU;
		menu.SetActive(true);
		GameObject rows = World.Under(menu, "window_settings/params");
		// Resolution 10 gives 1920x1080, fullscreen 2 gives windowed, and bloom 2 turns bloom off.
		// Saving from the pause menu keeps settings window 2 open.
		var values = new (string, float)[] { ("resolution", 10), ("fullscreen", 2), ("quality", 4), ("bloom", 2), ("language", 1), ("music_volume", 10), ("sfx_volume", 20), ("speech_volume", 30), ("screen_num", 0) };
		foreach (var (name, value) in values) World.Add<game_settings>(rows, name).value = value;
		GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = true;
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>().glob_invent(9);
		Assert.Equal((10, 4, 30), (PlayerPrefs.GetInt("resolution"), PlayerPrefs.GetInt("quality"), PlayerPrefs.GetInt("speech_volume")));
		Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.False(GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled);
		Assert.True(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<inventory_GLOBAL_script>().windows_menu[2].activeSelf);
	}
}
