/*
 * Runs the fight level built by Level.Build through whole frames with Host and checks what the
 * game scripts produce: mission setup per level type, the player loaded from the user_data and
 * inventory tables, hit damage and crits, kill rewards, armour wear, enemy death and pickups. Each
 * test resets shared state with World.Fresh before building, and sections inside one test repeat
 * that reset before building again. Steam stats are read just before an action and compared
 * afterwards, so only the increase is checked. Several tests end by requiring Host.Errors to be
 * empty.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
	/// <summary>
	/// Reads a Steam stat as an int; tests compare two reads rather than absolute values.
	/// </summary>
	static int Stat(string name) { int v; SteamUserStats.GetStat(name, out v); return v; }
	/// <summary>
	/// Collects the text of every message now shown, one per child of Panel_messages, each holding
	/// its Text in a child named Text as Level.Message builds them.
	/// </summary>
	static string[] Messages() { return GameObject.Find("CANVAS_GAME/Panel_messages").transform.Cast<Transform>().Select(m => m.Find("Text").GetComponent<Text>().text).ToArray(); }
	static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("enemy"); }

	/// <summary>
	/// Copies the spawner's first enemy model to position and enables its enemy_contr, which
	/// Level.Enemy leaves disabled. One frame runs before health is set, so a given value replaces
	/// the health the enemy takes after being enabled; the default of -1 keeps that value, which
	/// the difficulty test reads.
	/// </summary>
	static enemy_contr EnemyAt(Vector3 position, int health = -1)
	{
		GameObject e = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0], position, Quaternion.identity);
		e.GetComponent<enemy_contr>().enabled = true;
		Host.Step();
		if (health >= 0) e.GetComponent<enemy_contr>().Health = health;
		return e.GetComponent<enemy_contr>();
	}

	[Fact]
	public void the_level_starts_its_mission_places_the_player_and_caps_the_spawn_loop()
	{
		World.Fresh(3);
		player_contr player = Level.Build(1, 1, 1);
		Host.Step();
		Vector3 p = player.transform.position;
		// Mission type 1 must put the player on one of the six cells, at x = 3.81 × i and z
		// shifted by -1.885 from the cells' z of 0.
		Assert.Contains(Enumerable.Range(0, 6), i => new Vector3(3.81f * i, 0.05f, -1.885f) == p);
		Assert.True(GameObject.Find("CANVAS_GAME/GUI_Timer").activeSelf);
		Host.Run(0.1f);
		// After 0.1 s the timer label shows translated text 140 and its number matches the 2:3x:xx
		// pattern.
		Assert.Equal(LanguageSelector.DisplayTranslatedText(140), World.Text("CANVAS_GAME/GUI_Timer/Text"));
		Assert.Matches(@"^2:3\d:\d\d$", World.Text("CANVAS_GAME/GUI_Timer/num"));
		// After 40 s three enemies exist and none is within 3.8 of the player's start, just under
		// one cell width of 3.81.
		Host.Run(40f);
		Assert.Equal(3, Enemies().Length);
		Assert.DoesNotContain(Enemies(), e => Vector3.Distance(e.transform.position, p) < 3.8f);

		World.Fresh();
		player = Level.Build(1, 1, 1);
		Host.Step();
		// With cells 2 to 5 gone only floors at x = 0 and x = 3.81 remain. From x = 1.9 they lie
		// 1.9 and 1.91 away, both under 3.8, so nothing spawns in 4 s; from x = 9 they lie 9 and
		// 5.19 away and one enemy appears within 3.1 s.
		for (int i = 2; i < 6; i++) Object.Destroy(GameObject.Find("BUILDING/cell_" + i));
		player.transform.position = new Vector3(1.9f, 0.05f, 0);
		Host.Run(4f);
		Assert.Empty(Enemies());
		player.transform.position = new Vector3(9f, 0.05f, 0);
		Host.Run(3.1f);
		Assert.Single(Enemies());
		Assert.Empty(Host.Errors);

		// Capture missions (type 2) place difficulty + 1 targets at distinct x positions and print
		// their count: difficulty 3 gives four targets and the text 4.
		for (int difficulty = 1; difficulty <= 4; difficulty++)
		{
			World.Fresh(difficulty);
			Level.Build(2, difficulty, 1);
			Host.Step();
			Host.Run(0.2f);
			GameObject[] targets = GameObject.FindGameObjectsWithTag("capture");
			Assert.Equal(difficulty + 1, targets.Length);
			Assert.Equal(targets.Length, targets.Select(t => t.transform.position.x).Distinct().Count());
			Assert.Equal("" + targets.Length, World.Text("CANVAS_GAME/GUI_Timer/num"));
		}

		World.Fresh(4);
		// Boss mission (type 4): the boss has 3000 health, the timer shows that figure followed by
		// translated text 92, and the boss moved +1.885 in z is as far from the player as the
		// farthest cell, to three decimals.
		player = Level.Build(4, 3, 1);
		Host.Run(0.4f);
		GameObject boss = GameObject.Find("Boss");
		Assert.Equal(3000, boss.GetComponent<enemy_contr>().Health);
		float farthest = Enumerable.Range(0, 6).Max(i => Vector3.Distance(player.transform.position, new Vector3(3.81f * i, 0.05f, 0)));
		Assert.Equal(farthest, Vector3.Distance(player.transform.position, boss.transform.position + new Vector3(0, 0, 1.885f)), 3);
		Assert.Equal("3000 " + LanguageSelector.DisplayTranslatedText(92), World.Text("CANVAS_GAME/GUI_Timer/num"));

		World.Fresh();
		// Type 5 in mode 0 moves the player to a fixed spot, opens the help window, leaves
		// GUI_Timer unfindable and spawns no enemy within 10 s.
		player = Level.Build(5, 1, 0);
		Host.Run(10f);
		Assert.Equal(new Vector3(3.52f, 0.05f, 2.42f), player.transform.position);
		Assert.True(GameObject.Find("CANVAS_GAME/help_window").activeSelf);
		Assert.False(GameObject.Find("CANVAS_GAME/GUI_Timer"));
		Assert.Empty(Enemies());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void the_fighter_loads_its_save_sets_health_by_skill_and_fills_the_experience_bar()
	{
		World.Fresh();
		// Sets level 3, 2000 points, 2 skill points, skill_2 = 3, skill_5 = 1 and balance 77, and
		// adds a weapon with item_id 2 and state 500 and a helmet with item_id 1 and state 900.
		World.Sql("UPDATE user_data SET level=@0, points=@1, skill_points=@2, skill_2=@3, skill_5=@4, balance=@5; INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@6, @7, @8), (@9, @10, @11)", 3, 2000, 2, 3, 1, 77, 2, "weapon", 500, 1, "helmet", 900);
		player_contr player = Level.Build();
		Host.Step();
		// personal_params holds level at index 8, skill points at 9, points at 11 and balance at
		// 12.
		Assert.Equal((3, 2000, 2, 77), (player.personal_params[8], player.personal_params[11], player.personal_params[9], player.personal_params[12]));
		// skill_n lands at personal_naviki[n - 1]: skill_2 = 3 at index 1 and skill_5 = 1 at index
		// 4.
		Assert.Equal(new[] { 0, 3, 0, 0, 1, 0, 0, 0, 0, 0, 0 }, player.personal_naviki);
		Assert.Equal((350, 350), (player.personal_params[0], player.personal_params[1]));
		// Each row becomes type initial*item_id*state*n, with n 1 for the first row and 2 for the
		// second.
		Assert.Equal(new object[] { "w*2*500*1", "h*1*900*2" }, player.Inventory.ToArray());
		// The experience bar is expected at 50 of 850 for 2000 points at level 3, to four
		// decimals.
		Assert.Equal(50f / 850f, GameObject.Find("CANVAS_GAME/Panel_left_top/GUI_Exp").GetComponent<Image>().fillAmount, 4);
		Assert.Equal(1f, GameObject.Find("CANVAS_GAME/Panel_left_top/GUI_Health").GetComponent<Image>().fillAmount);
		Assert.True(GameObject.Find("CANVAS_GAME").activeSelf);
		Assert.False(GameObject.Find("CANVAS_MENU"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void a_hit_lowers_nearby_enemies_health_by_skills_weapon_and_crits_and_kills_give_experience()
	{
		World.Fresh(5);
		player_contr player = Level.Build(0, 1, 1);
		Host.Step();
		// With personal_naviki[0] = 2, the enemy on the Hit point must lose 10, or 20 on a crit,
		// and the one 0.3 to the side 8, or 16.
		player.personal_naviki[0] = 2;
		Vector3 hit = player.transform.Find("Hit").position;
		enemy_contr first = EnemyAt(hit, 100), second = EnemyAt(hit + new Vector3(0.3f, 0, 0), 100);
		int crits = Stat("critHitNum");
		player.get_damage_void(7, false);
		int[] taken = { 100 - first.Health, 100 - second.Health };
		bool[] crit = { taken[0] == 20, taken[1] == 16 };
		Assert.Equal(crit[0] ? 20 : 10, taken[0]);
		Assert.Equal(crit[1] ? 16 : 8, taken[1]);
		// critHitNum rises by one for each of the two hits that was a crit.
		Assert.Equal(crits + crit.Count(c => c), Stat("critHitNum"));

		// The weapon entry ends in 7 and personal_params[5] is set to that same 7, marking it
		// equipped.
		player.Inventory.Add("w*2*500*7");
		player.personal_params[5] = 7;
		Object.Destroy(second.gameObject);
		// Half a second passes between hits, and the second enemy is gone so only the first is
		// struck.
		Host.Run(0.5f);
		first.Health = 100;
		player.get_damage_void(7, true);
		Assert.Contains(100 - first.Health, new[] { 10, 20 });
		// A hit with true as second argument still deals 10 or 20 and wears the equipped weapon
		// from 500 to 480.
		Assert.Equal("w*2*480*7", player.Inventory[0]);

		// A kill at 540 points adds 15, giving 555; level and skill points are then both expected
		// at 1, knockOutsNum rises by one and translated message 87 shows.
		player.personal_params[11] = 540;
		int knockouts = Stat("knockOutsNum");
		Host.Run(0.5f);
		first.Health = 1;
		player.get_damage_void(7, false);
		Assert.Equal(555, player.personal_params[11]);
		Assert.Equal(5f, player.local_knockout_pts);
		Assert.Equal((1, 1), (player.personal_params[8], player.personal_params[9]));
		Assert.Equal(knockouts + 1, Stat("knockOutsNum"));
		// On failure the assertion prints the shown messages and the Host errors.
		Assert.True(Messages().Contains(LanguageSelector.DisplayTranslatedText(87)), string.Join("|", Messages()) + string.Join("\n", Host.Errors));
		Host.Step();
		// One frame after the kill the enemy's tag has changed from enemy to Untagged.
		Assert.Equal("Untagged", first.tag);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void repeated_right_swings_lose_a_point_each_and_a_second_kill_within_a_second_is_a_series()
	{
		World.Fresh(8);
		player_contr player = Level.Build(0, 1, 1);
		Host.Step();
		Vector3 hit = player.transform.Find("Hit").position;
		enemy_contr enemy = EnemyAt(hit, 1000);
		// Holding W for three frames must leave only hit_r set among the two swing bools on the
		// Animator.
		Host.Hold(KeyCode.W);
		Host.Step(); Host.Step(); Host.Step();
		Host.Release(KeyCode.W);
		Assert.Equal("hit_r", new[] { "hit_l", "hit_r" }.Single(b => player.GetComponent<Animator>().GetBool(b)) );
		player.get_damage_void(7, false);
		// That right swing takes 5, or 10 on a crit.
		Assert.Contains(1000 - enemy.Health, new[] { 5, 10 });

		// Two enemies at 1 health share the Hit point and the sturdy one is removed, so one hit
		// kills both.
		enemy_contr a = EnemyAt(hit, 1), b = EnemyAt(hit, 1);
		Object.Destroy(enemy.gameObject);
		Host.Step();
		player.get_damage_void(7, false);
		// Two kills at 15 each plus 15 for the series give 45 points; the series counter gets 5
		// and the knockout counter 10, 5 per kill.
		Assert.Equal(15 + 15 + 15, player.personal_params[11]);
		Assert.Equal(5f, player.local_knockout_series_pts);
		Assert.Equal(10f, player.local_knockout_pts);
	}

	[Fact]
	public void armour_absorbs_and_wears_breaks_at_zero_never_takes_below_one_and_a_block_takes_nothing()
	{
		World.Fresh(2);
		player_contr player = Level.Build(0, 1, 1);
		Host.Step();
		// A helmet with state 100 and a shield with state 10, equipped by setting
		// personal_params[6] and [7] to their last fields, 1 and 2.
		player.Inventory.AddRange(new[] { "h*5*100*1", "s*2*10*2" });
		player.personal_params[6] = 1; player.personal_params[7] = 2;
		// 20 damage costs 12 of the 200 health, wears the helmet to 80, uses up the shield so its
		// entry goes and personal_params[7] becomes 0, shows translated message 84, and pops up
		// the text 12.
		player.Your_Damage(20);
		Assert.Equal(200 - 12, player.personal_params[1]);
		Assert.Equal(new object[] { "h*5*80*1" }, player.Inventory.ToArray());
		Assert.Equal(0, player.personal_params[7]);
		Assert.Contains(LanguageSelector.DisplayTranslatedText(84), Messages());
		Assert.Contains(GameObject.FindObjectsOfType(typeof(Text)).Cast<Text>(), t => t.text == "12");

		// 3 damage still costs 1, leaving 187.
		player.Your_Damage(3);
		Assert.Equal(200 - 13, player.personal_params[1]);
		// In LevelMode 0 a hit of 3 leaves the helmet at 60.
		LevelData.LevelMode = 0;
		player.Your_Damage(3);
		Assert.Equal("h*5*60*1", player.Inventory[0]);

		// With personal_naviki[5] at 5, hits of 3 repeat, up to 200 times, until one leaves health
		// unchanged; that blocked hit shows translated text 110.
		player.personal_naviki[5] = 5;
		int before, tries = 0;
		do { before = player.personal_params[1]; player.Your_Damage(3); tries++; } while (player.personal_params[1] != before && tries < 200);
		Assert.Equal(before, player.personal_params[1]);
		Assert.Contains(GameObject.FindObjectsOfType(typeof(Text)).Cast<Text>(), t => t.text == LanguageSelector.DisplayTranslatedText(110));
	}

	[Fact]
	public void enemies_take_gear_and_health_by_difficulty_and_die_once_leaving_loot_and_going_after_the_fade()
	{
		for (int difficulty = 1; difficulty <= 4; difficulty++)
		{
			World.Fresh(difficulty);
			Level.Build(0, difficulty, 1);
			Host.Step();
			GameObject.Find("Spawn").GetComponent<spawner>().Difficulty = difficulty;
			enemy_contr enemy = EnemyAt(new Vector3(10, 0, 10));
			// Difficulty 1 to 4 gives 22, 35, 45 and 50 health; gear appears under Arm from
			// difficulty 3 and under Head at 4.
			Assert.Equal(new[] { 22, 35, 45, 50 }[difficulty - 1], enemy.Health);
			Assert.Equal(difficulty > 2 ? 1 : 0, enemy.transform.Find(Level.Arm).childCount);
			Assert.Equal(difficulty > 3 ? 1 : 0, enemy.transform.Find(Level.Head).childCount);
		}

		int loot = 0;
		// Seeds 0 to 39 are tried until a death leaves at least one object tagged item.
		for (int seed = 0; seed < 40 && loot == 0; seed++)
		{
			World.Fresh(seed);
			Level.Build(0, 1, 1);
			Host.Step();
			// An enemy spawned at 0 health is dead a frame later: untagged, without collider,
			// agent or rigidbody, and with its Animator off.
			enemy_contr enemy = EnemyAt(new Vector3(10, 0, 10), 0);
			Host.Step();
			Assert.Equal("Untagged", enemy.tag);
			Assert.Null(enemy.GetComponent<Collider>());
			Assert.Null(enemy.GetComponent<NavMeshAgent>());
			Assert.Null(enemy.GetComponent<Rigidbody>());
			Assert.False(enemy.GetComponent<Animator>().enabled);
			loot = GameObject.FindGameObjectsWithTag("item").Length;
			// The body stays for at least 9.5 s and is gone by 10.5 s.
			Host.Run(9.5f);
			Assert.True(enemy);
			Host.Run(1f);
			Assert.False(enemy);
		}
		Assert.True(loot > 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void pickups_touched_by_the_player_fill_the_inventory_pay_or_heal_and_go()
	{
		World.Fresh(6);
		player_contr player = Level.Build(0, 1, 1);
		Host.Step();
		GLOBAL_pickup_items pickups = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>();
		// Weapons[2] is the pickup with element w-3, since Level names them w-(i % 6 + 1).
		GameObject weapon = (GameObject)Object.Instantiate(pickups.Weapons[2]);
		GameObject coin = (GameObject)Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Coin);
		GameObject medkit = (GameObject)Object.Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Medkit);
		GameObject untouched = (GameObject)Object.Instantiate(pickups.Helmets[0]);
		Host.Step();
		player.personal_params[1] = 150;
		// Health is first lowered to 150; OnTriggerEnter is sent by hand with the player's
		// collider to three pickups, and the helmet pickup is left alone.
		foreach (GameObject p in new[] { weapon, coin, medkit }) p.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

		string[] entry = ((string)player.Inventory.Cast<object>().Single()).Split('*');
		// The weapon becomes the only entry, w*3*state*1 with state 150 to 899, equipped as
		// personal_params[5] = 1; the coin raises balance to 1 and the medkit health from 150 to
		// 200.
		Assert.Equal(("w", "3", "1"), (entry[0], entry[1], entry[3]));
		Assert.InRange(int.Parse(entry[2]), 150, 899);
		Assert.Equal(1, player.personal_params[5]);
		Assert.Equal(1, player.personal_params[12]);
		Assert.Equal(200, player.personal_params[1]);
		Assert.Contains(LanguageSelector.DisplayTranslatedText(71), Messages());
		// After 1 s the touched pickups are gone and a model named item hangs under the Hand bone;
		// the untouched helmet lasts until the 20 s wait ends, when no message is left.
		Host.Run(1f);
		Assert.False(weapon);
		Assert.False(coin);
		Assert.True(untouched);
		Assert.Equal("item", player.transform.Find(Level.Hand).GetChild(0).name);
		Host.Run(20f);
		Assert.False(untouched);
		Assert.Empty(Messages());
		Assert.Empty(Host.Errors);
	}
}
