/*
 * Exercises in-round helper scripts by building only the objects each one looks up by name, tag or
 * field: the three-mission tutorial around a built level, walls that fade near the camera, timed
 * blood and hit effects, labels and pointers that turn, and small start-up scripts. Each test
 * resets the world, then advances simulated time with Host.Step or Host.Run before reading
 * component state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialAndEffectsTests
{
	[Fact]
	public void the_tutorial_moves_through_its_three_missions_and_finishes_the_round()
	{
		World.Fresh();
		player_contr player = Level.Build(5, 1, 0);
		tutorial_menu menu = null;
		GameObject enemy = null;
		Host.Build(() =>
		{
			GameObject t = World.Obj("tutorial");
			menu = t.AddComponent<tutorial_menu>();
			menu.spawner = GameObject.Find("Spawn");
			menu.mission_gui = World.Under(t, "mission_gui");
			World.Under(menu.mission_gui, "Text", typeof(Text));
			GameObject[] stuff = Enumerable.Range(1, 3).Select(i => World.Under(t, "mission" + i)).ToArray();
			GameObject[] steps = Enumerable.Range(1, 4).Select(i => World.Under(t, "tutorial_" + i)).ToArray();
			menu.mission1_stuff = stuff[0]; menu.mission2_stuff = stuff[1]; menu.mission3_stuff = stuff[2];
			menu.tutorial_1 = steps[0]; menu.tutorial_2 = steps[1]; menu.tutorial_3 = steps[2]; menu.tutorial_4 = steps[3];
			// Each mission holder gets a checker that points back to the tutorial object: mission
			// 1 waits on a box tagged item, mission 2 on an enemy, and mission 3 on a target
			// tagged capture.
			World.Under(stuff[0], "box").tag = "item";
			World.Add<tutorial_item_taken>(stuff[0], "check").tutorial_mission = t;
			enemy = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0]);
			enemy.transform.SetParent(stuff[1].transform);
			enemy.GetComponent<enemy_contr>().enabled = true;
			World.Add<tutorial_enemies_counter>(stuff[1], "check").tutorial_mission = t;
			World.Under(stuff[2], "target").tag = "capture";
			World.Add<tutorial_points_counter>(stuff[2], "check").tutorial_mission = t;
			// Skip(1) leaves tutorial_1 active, so the round opens on the first briefing with
			// everything else hidden.
			foreach (GameObject g in stuff.Concat(steps.Skip(1))) g.SetActive(false);
		});
		Host.Step();
		Assert.True(player.Tutorial);
		Assert.True(Cursor.visible);

		// Starting a mission clears player.Tutorial and hides the briefing; completing it hides
		// the mission text, shows the next briefing and sets Tutorial again.
		menu.start_mussion(1);
		Host.Step();
		Assert.False(player.Tutorial);
		Assert.False(menu.tutorial_1.activeSelf);
		Assert.Equal(LanguageSelector.DisplayTranslatedText(124), menu.mission_gui.transform.Find("Text").GetComponent<Text>().text);
		Object.Destroy(GameObject.Find("tutorial/mission1/box"));
		Host.Run(0.1f);
		Assert.True(menu.tutorial_2.activeSelf);
		Assert.False(menu.mission_gui.activeSelf);
		Assert.True(player.Tutorial);

		menu.start_mussion(2);
		Host.Step();
		enemy.GetComponent<enemy_contr>().Health = 0;
		Host.Step(); Host.Step();
		Assert.True(menu.tutorial_3.activeSelf);
		Assert.False(menu.tutorial_2.activeSelf);

		menu.start_mussion(3);
		// After 4.5 seconds exactly one object tagged enemy must exist, or Single throws;
		// completing mission 3 leaves that enemy at zero health, and 5 seconds later no enemy
		// remains.
		Host.Run(4.5f);
		enemy = GameObject.FindGameObjectsWithTag("enemy").Single();
		Object.Destroy(GameObject.Find("tutorial/mission3/target"));
		Host.Step(); Host.Step();
		Assert.True(menu.tutorial_4.activeSelf);
		Assert.Equal(0, enemy.GetComponent<enemy_contr>().Health);
		Host.Run(5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		menu.finish_mission();
		Assert.True(player.Finished);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void walls_fade_near_the_camera_and_come_back_opaque()
	{
		World.Fresh();
		World.Obj("PLAYER").tag = "Player";
		GameObject camera = World.Obj("Main Camera");
		// The walls_invisible script sits on wall/side yet fades its sibling wall/main: before the
		// camera moves, the wall turns almost transparent in alpha-blend mode, and moving the
		// camera 10 units away makes it opaque again with the keyword off.
		MeshRenderer wall = World.Add<MeshRenderer>("wall/main");
		World.Add<walls_invisible>("wall/side");
		Host.Run(1f);
		Assert.True(wall.material.color.a < 0.01f);
		Assert.True(wall.material.IsKeywordEnabled("_ALPHABLEND_ON"));
		camera.transform.position = new Vector3(0, 0, 10);
		Host.Run(1f);
		Assert.True(wall.material.color.a > 0.99f);
		Assert.False(wall.material.IsKeywordEnabled("_ALPHABLEND_ON"));
	}

	[Fact]
	public void blood_and_hit_effects_fade_and_go_in_time()
	{
		World.Fresh();
		GameObject blood = World.Obj("blood", typeof(hide_blood_in_time));
		MeshRenderer pool = World.Add<MeshRenderer>(blood, "main");
		GameObject spark = World.Obj("spark", typeof(hit_effect_hide));
		// At 19.9 seconds the blood is still fully opaque while the spark is already destroyed; by
		// 20.9 seconds the blood has faded below 0.1 alpha, and by 25.1 seconds the blood object
		// is gone.
		Host.Run(19.9f);
		Assert.Equal(1f, pool.material.color.a);
		Assert.False(spark);
		Host.Run(1f);
		Assert.True(pool.material.color.a < 0.1f);
		Host.Run(4.2f);
		Assert.False(blood);

		GameObject popup = World.Obj("popup", typeof(GUI_Hit_Damage_Hide));
		GameObject text = World.Under(popup, "Text", typeof(CanvasRenderer));
		// Over 1/6 second the damage text loses 0.2 alpha and rises 0.2 units; with timeScale 0 a
		// further frame changes nothing, so the fade follows scaled time.
		Host.Run(10f / 60f);
		Assert.Equal(0.8f, text.GetComponent<CanvasRenderer>().GetAlpha(), 3);
		Assert.Equal(0.2f, text.transform.position.y, 3);
		Time.timeScale = 0;
		Host.Step();
		Assert.Equal(0.8f, text.GetComponent<CanvasRenderer>().GetAlpha(), 3);
	}

	[Fact]
	public void labels_and_pointers_turn_toward_the_camera_or_the_target()
	{
		World.Fresh();
		World.Obj("Main Camera").tag = "MainCamera";
		GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(0, 80, 0);
		GameObject label = World.Obj("label", typeof(Canvas), typeof(GUI_to_cam_rotate));
		GameObject pointer = World.Obj("pointer", typeof(target_pointer));
		Host.Run(0.5f);
		// The label copies the camera's 80° yaw. Without a capture target the pointer shrinks to
		// 0.001; a target at (5, 0, 0) grows it to 0.1 and turns it to 90°, facing +x.
		Assert.Equal(80f, label.transform.eulerAngles.y, 1);
		Assert.Equal(0.001f, pointer.transform.localScale.x);
		World.Obj("target").tag = "capture";
		GameObject.Find("target").transform.position = new Vector3(5, 0, 0);
		Host.Step();
		Assert.Equal((0.1f, 90f), (pointer.transform.localScale.x, (float)System.Math.Round(pointer.transform.eulerAngles.y)));
	}

	[Fact]
	public void the_cover_slides_away_the_icon_fills_and_small_scripts_set_their_state()
	{
		World.Fresh();
		GameObject cover = World.Obj("cover");
		World.Obj("appear", typeof(slow_level_appear)).GetComponent<slow_level_appear>().hide_panel = cover;
		loading_icon icon = null;
		Host.Build(() =>
		{
			icon = World.Add<loading_icon>("icon");
			icon.loading_under = World.Obj("icon/under", typeof(Image));
			icon.loading_top = World.Obj("icon/top", typeof(Image));
			World.Obj("fps", typeof(Frame_Rate_60fps));
			World.Obj("button/Text", typeof(Text)).GetComponent<Text>().color = Color.black;
			World.Obj("button", typeof(GUI_Text_Color));
			World.Obj("_GLOBAL_SCRIPTS", typeof(GLOBAL_pickup_items));
			GLOBAL_pickup_items messages = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>();
			messages.GUI_message_important = World.Obj("m1"); messages.GUI_message_normal = World.Obj("m2"); messages.GUI_message_red = World.Obj("m3");
			messages.GUI_message_green = World.Obj("m4"); messages.GUI_message_fly = World.Obj("m5");
		});
		// GUI_Text_Color has already turned the black text white before the first Step, whereas
		// the frame rate, the removal of the messages and the first icon fill only show after it.
		Assert.Equal(Color.white, World.Obj("button/Text").GetComponent<Text>().color);
		Host.Step();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(GameObject.Find("m1") || GameObject.Find("m5"));
		Assert.Equal(0f, cover.transform.position.x);
		Assert.Equal(0.125f, icon.loading_top.GetComponent<Image>().fillAmount);
		Host.Run(0.25f);
		Assert.Equal(0.25f, icon.loading_top.GetComponent<Image>().fillAmount);
		// Over the next 2 seconds the cover slides to x = -2120 and deactivates, and 1.1 seconds
		// later the slow_level_appear component is gone from its object.
		Host.Run(2f);
		Assert.False(cover.activeSelf);
		Assert.Equal(-2120f, cover.transform.position.x);
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("appear").GetComponent<slow_level_appear>());
	}
}
