/*
 * Builds, inside Host.Build, the object tree of the fight level that the game scripts find by
 * name, tag or path: six floor cells, the global script holder with its item, audio and pickup
 * tables, the game HUD, the pause menu, the loading canvas, the camera, the player and the
 * spawner. Build stores level type, difficulty and mode in LevelData before any object is made and
 * returns the player_contr it created. Body gives each fighter the bones and children the fight
 * code reaches, and Enemy, which uses it, makes every spawner model and the boss.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>The level scene (2): the objects the fight, the HUD, the pause menu and the spawner look up.</summary>
static class Level
{
	/// <summary>
	/// These paths end at the dummy_head, dummy_weapon and dummy_shield children Body creates; the
	/// tests count or read children under them to see equipped gear.
	/// </summary>
	public const string Head = "mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head";
	public const string Hand = "mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon";
	public const string Arm = "mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield";

	/// <summary>
	/// Clips(3) gives clip0, clip1 and clip2; Many(6, make) calls make with 0 to 5.
	/// </summary>
	static AudioClip[] Clips(int n) { return Enumerable.Range(0, n).Select(i => new AudioClip { name = "clip" + i }).ToArray(); }
	static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }

	/// <summary>A fighter's body: bones with the three dummies, Hit, Voice and Target.</summary>
	public static void Body(GameObject g)
	{
		// Components the fight code reads on any fighter root; the Hips child gets its own
		// Rigidbody.
		foreach (Type t in new[] { typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource) }) g.AddComponent(t);
		World.Under(g, "mixamorig:Hips", typeof(Rigidbody));
		World.Under(g, Head); World.Under(g, Hand); World.Under(g, Arm);
		// Hit sits 0.3 up and 0.3 forward in local space; the fight tests spawn enemies at its
		// world position so they are within reach.
		World.Under(g, "Hit", typeof(cant_move)).transform.localPosition = new Vector3(0, 0.3f, 0.3f);
		World.Under(g, "Voice", typeof(AudioSource), typeof(voice_script)).GetComponent<voice_script>().scream = Clips(2);
		World.Under(g, "Target", typeof(Animator));
		World.Under(g, "Body", typeof(SkinnedMeshRenderer));
	}

	static GameObject Pickup(string element)
	{
		// A pickup prefab with a rigidbody, a box collider and item_take, whose element names kind
		// and number, such as w-3, c-1 or m-1.
		GameObject p = Host.Prefab("pickup_" + element, typeof(Rigidbody), typeof(BoxCollider), typeof(item_take));
		p.GetComponent<item_take>().element = element;
		// The child renderer is named item, the name the pickups test later finds under the
		// player's Hand bone.
		World.Add<MeshRenderer>(p, "item");
		return p;
	}

	static GameObject Message(string name)
	{
		// Message templates are tagged messages, have their control script disabled, and keep the
		// text in a child named Text, which FightTests.Messages reads.
		GameObject m = World.Obj(name, typeof(GUI_message_control));
		m.tag = "messages";
		m.GetComponent<GUI_message_control>().enabled = false;
		World.Under(m, "Text", typeof(Text));
		return m;
	}

	static GameObject Popup(string name)
	{
		GameObject p = Host.Prefab(name, typeof(hit_effect_hide));
		// The damage popup's number lives at Counter/Text with font size 30.
		World.Under(p, "Counter/Text", typeof(Text)).GetComponent<Text>().fontSize = 30;
		return p;
	}

	public static GameObject Enemy(string name)
	{
		// Enemies are tagged enemy and their enemy_contr is left disabled, so a copy's controller
		// does not run until enabled, as FightTests.EnemyAt does.
		GameObject e = Host.Prefab(name, typeof(NavMeshAgent), typeof(PhotonView), typeof(enemy_contr));
		e.tag = "enemy";
		Body(e);
		enemy_contr c = e.GetComponent<enemy_contr>();
		c.enabled = false;
		// Normal and crit hits share one spark prefab, and both blood effects share one blood_hit
		// prefab.
		c.hit_effect = c.hit_effect_crit = Host.Prefab("spark", typeof(hit_effect_hide));
		c.hit_effect_blood = c.hit_effect_crit_blood = Host.Prefab("blood_hit", typeof(hit_effect_hide));
		c.hit_display = Popup("enemy_hit_display");
		c.blood_example = Host.Prefab("blood_pool");
		c.blood_texture = new Texture();
		return e;
	}

	/// <summary>Lays out the level scene over a building of six floor cells, with the level's own settings.</summary>
	public static player_contr Build(int type = 1, int difficulty = 1, int mode = 1, bool start = true, bool online = false)
	{
		LevelData.LevelType = type; LevelData.LevelDifficulty = difficulty; LevelData.LevelMode = mode;
		player_contr player = null;
		Host.Build(() =>
		{
			GameObject building = World.Obj("BUILDING");
			// Six cells step 3.81 along x at y 0.05, each with a floor tagged spawn_point; the
			// fight tests place the player and check spawns against these positions.
			for (int i = 0; i < 6; i++)
			{
				GameObject cell = World.Under(building, "cell_" + i);
				cell.transform.position = new Vector3(3.81f * i, 0.05f, 0);
				World.Under(cell, "floor").tag = "spawn_point";
			}

			GameObject scripts = World.Obj("_GLOBAL_SCRIPTS", typeof(GLOBAL_items), typeof(GLOBAL_load_hit_audio), typeof(GLOBAL_pickup_items), typeof(inventory_GLOBAL_script), typeof(player_network));
			// player_network is enabled only for an online build.
			scripts.GetComponent<player_network>().enabled = online;
			GLOBAL_items items = scripts.GetComponent<GLOBAL_items>();
			// Six weapons, nine helmets and five shields, each table with an icon array and a
			// parameter array of the same length; only weapon_1 carries a trail.
			items.Weapons = Many(6, i => Host.Prefab("weapon_" + (i + 1)));
			items.Helmets = Many(9, i => Host.Prefab("helmet_" + (i + 1)));
			items.Shields = Many(5, i => Host.Prefab("shield_" + (i + 1)));
			World.Under(items.Weapons[0], "trail", typeof(Xft.XWeaponTrail));
			items.Weapons_icons = Many(6, i => new Sprite { name = "w" + i });
			items.Helmets_icons = Many(9, i => new Sprite { name = "h" + i });
			items.Shields_icons = Many(5, i => new Sprite { name = "s" + i });
			items.Weapons_param = new[] { 2, 3, 4, 5, 6, 8 };
			items.Helmets_param = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			items.Shields_param = new[] { 2, 3, 4, 5, 6 };
			items.Poof = Host.Prefab("poof", typeof(hit_effect_hide));
			items.Debris = Host.Prefab("debris", typeof(hit_effect_hide));
			// Coin and medkit pickups use elements c-1 and m-1.
			items.Coin = Pickup("c-1");
			items.Medkit = Pickup("m-1");
			GLOBAL_load_hit_audio audio = scripts.GetComponent<GLOBAL_load_hit_audio>();
			audio.Sound_hit_zamah = Clips(3); audio.Sound_hit = Clips(6); audio.Sound_hit_voice = Clips(3); audio.Sound_combos = Clips(3); audio.Soundtrack = Clips(2);
			audio.Sound_take_item = new AudioClip(); audio.Sound_menu_click = new AudioClip { name = "click" }; audio.Sound_crit = new AudioClip { name = "crit" };
			audio.sfx = new AudioMixer { name = "sound_sfx" }; audio.music = new AudioMixer { name = "sound_music" }; audio.voice = new AudioMixer { name = "sound_voice" };
			GLOBAL_pickup_items pickups = scripts.GetComponent<GLOBAL_pickup_items>();
			// The 14 weapon pickups cycle through w-1 to w-6: index 6 gives w-1 and index 13 gives
			// w-2.
			pickups.Weapons = Many(14, i => Pickup("w-" + (i % 6 + 1)));
			pickups.Helmets = Many(8, i => Pickup("h-" + (i + 1)));
			pickups.Shields = Many(4, i => Pickup("s-" + (i + 1)));
			// One message template for each kind, all tagged messages.
			pickups.GUI_message_important = Message("message_important");
			pickups.GUI_message_normal = Message("message_normal");
			pickups.GUI_message_red = Message("message_red");
			pickups.GUI_message_green = Message("message_green");
			pickups.GUI_message_fly = Message("message_fly");
			scripts.GetComponent<inventory_GLOBAL_script>().empty_image = new Sprite { name = "empty" };

			// The HUD canvas holds the health and experience fills, picture and wear images for
			// the three gear gauges, the timer texts, the message panel and the start message.
			GameObject game = World.Obj("CANVAS_GAME", typeof(Canvas));
			items.CANV_GAME = game;
			World.Under(game, "Panel_left_top/GUI_Health", typeof(Image));
			World.Under(game, "Panel_left_top/GUI_Exp", typeof(Image));
			foreach (string gauge in new[] { "GUI_Weapon", "GUI_Helmet", "GUI_Shield" })
			{
				World.Under(game, "active_under/" + gauge + "/pic", typeof(Image));
				World.Under(game, "active_under/" + gauge + "/iznos", typeof(Image));
			}
			World.Under(game, "GUI_Timer/num", typeof(Text));
			World.Under(game, "GUI_Timer/Text", typeof(Text));
			World.Under(game, "Panel_messages");
			GameObject start_message = World.Under(game, "Start_message", typeof(Animator));
			World.Under(start_message, "Text", typeof(Text), typeof(CanvasRenderer));
			for (int i = 1; i <= 5; i++) World.Under(start_message, "statistics/all_stats/param" + i, typeof(Text));
			World.Under(start_message, "statistics/all_stats/total", typeof(Text), typeof(GUI_stats_total));
			GameObject reward = World.Under(start_message, "reward");
			foreach (string part in new[] { "cub_1", "cub_2", "cub_3", "money/num" }) World.Under(reward, part, typeof(Text));
			reward.SetActive(false);
			// level_infos drives Start_message; its statistics and reward parts start inactive.
			level_infos infos = start_message.AddComponent<level_infos>();
			infos.stats = start_message.transform.Find("statistics").gameObject;
			infos.stats.SetActive(false);
			infos.reward = reward;
			GameObject quick = World.Under(game, "Quick_Inventory", typeof(quick_inventory));
			// Each quick inventory slot gets an Image on itself and on its none child; the whole
			// panel starts inactive.
			foreach (string slot in new[] { "cur_weapon", "cur_helmet", "cur_shield" }) World.Under(quick, slot + "/none", typeof(Image)).transform.parent.gameObject.AddComponent<Image>();
			quick.SetActive(false);

			GameObject menu = World.Obj("CANVAS_MENU", typeof(Canvas));
			items.CANV_MENU = menu;
			World.Under(menu, "Panel/Punkt1/Text", typeof(Text));
			World.Under(menu, "Panel/Punkt1", typeof(GUI_Text_Color));
			World.Under(menu, "Panel", typeof(Animator));
			string[] windows = { "window_inventar", "window_skills", "window_settings", "window_help", "window_quit", "window_extra" };
			// Six menu windows, in the order inventory, skills, settings, help, quit, extra, are
			// handed to inventory_GLOBAL_script.
			scripts.GetComponent<inventory_GLOBAL_script>().windows_menu = windows.Select(w => World.Under(menu, w)).ToArray();
			// Inventory row template tagged inv_item_in_menu, with pic and choosen images and a
			// health text.
			GameObject row = Host.Prefab("inv_row", typeof(Image), typeof(inventory_btn_click));
			row.tag = "inv_item_in_menu";
			foreach (string part in new[] { "pic", "choosen" }) World.Under(row, part, typeof(Image));
			World.Under(row, "health", typeof(Text));
			World.Add<inventory_main>(menu, "window_inventar/Inventory/Panel").punkt = row;
			World.Under(menu, "window_inventar/Inventory/Panel").tag = "inventory";
			World.Under(menu, "window_inventar/Inventory/Panel", typeof(VerticalLayoutGroup));
			World.Under(menu, "window_inventar/inv_info/Text", typeof(Text));
			World.Under(menu, "window_inventar/inv_info", typeof(Image));
			// For each gear type w, h and s: a chosen-item slot with its number text, a locked
			// image and an inventory_choosen marker of that type.
			foreach (var (slot, kind, num) in new[] { ("weapon_under", "w", "damage_num"), ("helmet_under", "h", "helmet_num"), ("shield_under", "s", "shield_num") })
			{
				GameObject under = World.Under(menu, "window_inventar/Choosen_items/" + slot, typeof(CanvasRenderer), typeof(GUI_Inv_items_auotdisable));
				under.GetComponent<GUI_Inv_items_auotdisable>().item_type = kind;
				World.Under(under, num, typeof(Text), typeof(CanvasRenderer));
				World.Under(under, "locked", typeof(Image));
				World.Under(under, "choosen", typeof(Image), typeof(CanvasRenderer), typeof(inventory_choosen)).GetComponent<inventory_choosen>().type = kind;
			}
			GameObject tree = World.Under(menu, "window_skills/tree");
			for (int i = 1; i <= 5; i++) World.Under(tree, "line_" + i, typeof(Image));
			World.Under(menu, "window_skills/popup/name", typeof(Text));
			World.Under(menu, "window_skills/popup/text", typeof(Text));
			// Eleven skill nodes with ids 1 to 11, matching the 11 entries of personal_naviki,
			// tagged skill_reader and sharing the one popup.
			for (int id = 1; id <= 11; id++)
			{
				GameObject skill = World.Under(tree, "skill_" + id);
				skill.tag = "skill_reader";
				World.Under(skill, "active", typeof(Image), typeof(EventTrigger), typeof(Button));
				World.Under(skill, "skill_status", typeof(Image));
				World.Under(skill, "num", typeof(Text));
				GUI_skill_element element = skill.AddComponent<GUI_skill_element>();
				element.skill_id = id;
				element.popup = menu.transform.Find("window_skills/popup").gameObject;
			}
			World.Under(menu, "window_skills/save", typeof(Button), typeof(skill_btn_save_reset));
			// The pause menu starts inactive.
			menu.SetActive(false);

			GameObject canvas = World.Obj("CANVAS");
			loading_icon icon = World.Add<loading_icon>(canvas, "loading_icon");
			icon.loading_under = World.Under(icon.gameObject, "under", typeof(Image));
			icon.loading_top = World.Under(icon.gameObject, "top", typeof(Image));
			// hide_panel starts inactive and is handed to the player as its cover panel.
			GameObject cover = World.Under(canvas, "hide_panel", typeof(Image));
			cover.SetActive(false);

			// The camera carries the image effects and the music changer and is tagged MainCamera.
			GameObject camera = World.Obj("Main Camera", typeof(Camera), typeof(BloomAndLensFlares), typeof(BlurEffect), typeof(AudioSource), typeof(auto_music_changer));
			camera.tag = "MainCamera";
			World.Obj("EventSystem", typeof(EventSystem));

			// An online build registers a player prefab under PLAYER(online); an offline one
			// places PLAYER in the scene. Both are tagged Player and get a full body.
			GameObject p = online ? Host.Prefab("PLAYER(online)", typeof(player_contr)) : World.Obj("PLAYER", typeof(player_contr));
			if (online) Host.RegisterPrefab("PLAYER(online)", p);
			p.tag = "Player";
			Body(p);
			player = p.GetComponent<player_contr>();
			// 13 params and 11 skill levels, zeroed here; the fight tests read level at index 8
			// and points at 11.
			player.personal_params = new int[13];
			player.personal_naviki = new int[11];
			player.hide_panel = cover;
			player.quick_inv = quick;
			player.blood_example = Host.Prefab("blood_pool");
			player.hit_effect = Host.Prefab("spark", typeof(hit_effect_hide));
			player.hit_effect_blood = Host.Prefab("blood_hit", typeof(hit_effect_hide));
			player.hit_display = Popup("player_hit_display");
			player.new_level_icon = Host.Prefab("new_level", typeof(hit_effect_hide));

			spawner spawn = World.Add<spawner>("Spawn");
			// Six enemy models plus a boss copy with Boss set; the capture target prefab is tagged
			// capture, which the capture mission test counts.
			spawn.models = Many(6, i => Enemy("enemy_" + i));
			spawn.boss = Enemy("boss");
			spawn.boss.GetComponent<enemy_contr>().Boss = true;
			spawn.capture_target = Host.Prefab("capture_target");
			spawn.capture_target.tag = "capture";
			// help_window and GUI_Timer hang on the HUD canvas, and the help window starts
			// inactive.
			spawn.help_window = World.Under(game, "help_window");
			spawn.help_window.SetActive(false);
			spawn.mission_gui = World.Under(game, "GUI_Timer");
			// With start false the player, spawner and level_infos stay disabled; an online build
			// keeps the player enabled but still disables the other two.
			if (!start || online) { player.enabled = online; spawn.enabled = false; infos.enabled = false; }
		});
		return player;
	}
}
