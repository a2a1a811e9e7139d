/*
 * Builds small hand-made scenes instead of the full level and checks three UI features: HUD labels
 * that print saved or live player figures, look options that unlock by level and save and apply a
 * choice, and a key row that binds the next key held. Each component under test is added to an
 * inactive object, given its settings, and activated only afterwards, so its settings are in place
 * before it runs. Host.Step then runs a frame before the checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FiguresLookKeysTests
{
	/// <summary>
	/// Makes a Text with a CanvasRenderer named by kind under parent and attaches
	/// Get_player_params_for_GUI, setting type_of_param while the object is still inactive.
	/// </summary>
	static Text Label(string kind, GameObject parent = null)
	{
		GameObject g = World.Under(parent, kind, typeof(Text), typeof(CanvasRenderer));
		g.SetActive(false);
		g.AddComponent<Get_player_params_for_GUI>().type_of_param = kind;
		return g.GetComponent<Text>();
	}

	[Fact]
	public void labels_show_the_database_figures_and_follow_the_live_player()
	{
		World.Fresh();
		// points is set to -5 so the label's lower bound shows: it prints 0.
		World.Sql("UPDATE user_data SET balance=@0, points=@1, level=@2", 250, -5, 7);
		GameObject canvas = World.Obj("CANVAS");
		Text[] db = new[] { "balance_mm", "points_mm", "level_mm" }.Select(k => Label(k, canvas)).ToArray();
		World.Under(canvas, "panel/Text", typeof(Text), typeof(CanvasRenderer));
		Text[] live = new[] { "points", "level", "sk_points", "sk_points_in_game", "balance", "points_next_level" }.Select(k => Label(k, World.Obj("CANVAS/panel"))).ToArray();
		player_contr player = World.Add<player_contr>("PLAYER");
		// The player component is disabled and its params filled by hand: level 2, skill points 3,
		// points 1500, balance 80.
		player.enabled = false;
		player.personal_params = new int[13];
		player.personal_params[8] = 2; player.personal_params[9] = 3; player.personal_params[11] = 1500; player.personal_params[12] = 80;
		foreach (Text t in db.Concat(live)) t.gameObject.SetActive(true);
		Host.Step();

		Assert.Equal(new[] { "250", "0", "7" }, db.Select(t => t.text));
		// points_next_level prints (300/750) for 1500 points at level 2; sk_points_in_game is
		// enabled while skill points remain and starts at alpha 0.7, reaching 1 within 0.3 s.
		Assert.Equal(new[] { "1500", "2", "3", "3", "80", "(300/750)" }, live.Select(t => t.text));
		Assert.True(live[3].enabled);
		Assert.Equal(0.7f, live[3].GetComponent<CanvasRenderer>().GetAlpha());
		Host.Run(0.3f);
		Assert.Equal(1f, live[3].GetComponent<CanvasRenderer>().GetAlpha());

		// With no skill points that label and panel/Text turn off, and at level 55 the next-level
		// label reads (178750/178750).
		player.personal_params[9] = 0; player.personal_params[8] = 55;
		Host.Step();
		Assert.False(live[3].enabled);
		Assert.False(World.Obj("CANVAS/panel/Text").GetComponent<Text>().enabled);
		Assert.Equal("(178750/178750)", live[5].text);
	}

	[Fact]
	public void look_options_unlock_by_level_and_the_choice_is_saved_and_applied()
	{
		World.Fresh();
		// Level 4 unlocks the option needing level 3 but not the one needing 8.
		World.Sql("UPDATE user_data SET level=@0", 4);
		GameObject player = World.Obj("PLAYER");
		player.SetActive(false);
		player_skin skin = player.AddComponent<player_skin>();
		skin.hair = new[] { Color.black, Color.red, Color.green, Color.white };
		skin.skin = new[] { new Texture(), new Texture(), new Texture(), new Texture() };
		skin.top = skin.bottom = skin.shoes = skin.skin;
		// Renderers for each body part and glasses_1 to glasses_6 under the head bone are added
		// while PLAYER is inactive.
		foreach (string part in new[] { "Hair", "Body", "Eyes", "Tops", "Bottoms", "Shoes" }) World.Add<SkinnedMeshRenderer>(player, part);
		string head = "mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/";
		MeshRenderer[] glasses = Enumerable.Range(1, 6).Select(i => World.Add<MeshRenderer>(player, head + "glasses_" + i)).ToArray();
		skin_selection[] options = new[] { 3, 8 }.Select(level =>
		{
			// Each option starts inactive and not interactable, with closed/lvl as its lock label.
			GameObject option = World.Obj("option_" + level, typeof(Button));
			option.SetActive(false);
			option.GetComponent<Button>().interactable = false;
			World.Under(option, "closed/lvl", typeof(Text));
			skin_selection s = option.AddComponent<skin_selection>();
			s.levelToUnlock = level; s.player = player;
			return s;
		}).ToArray();
		foreach (skin_selection s in options) s.gameObject.SetActive(true);
		player.SetActive(true);
		Host.Step();

		Assert.True(options[0].GetComponent<Button>().interactable);
		Assert.False(options[0].transform.Find("closed").gameObject.activeSelf);
		Assert.False(options[1].GetComponent<Button>().interactable);
		// The locked option shows its unlock level, 8, in closed/lvl.
		Assert.Equal("8", options[1].transform.Find("closed/lvl").GetComponent<Text>().text);
		Assert.DoesNotContain(glasses, g => g.enabled);

		// hair 2 picks hair[1], Color.red, top 3 picks skin.top[2], and glasses 4 turns on only
		// glasses_3, index 2 of the array.
		options[0].skin_type = "hair"; options[0].skin_num = 2;
		options[0].change_skin();
		options[0].skin_type = "glasses"; options[0].skin_num = 4;
		options[0].change_skin();
		options[0].skin_type = "top"; options[0].skin_num = 3;
		options[0].change_skin();
		// Each choice is saved under player_hair, player_glasses and player_top.
		Assert.Equal((2, 4, 3), (PlayerPrefs.GetInt("player_hair"), PlayerPrefs.GetInt("player_glasses"), PlayerPrefs.GetInt("player_top")));
		Assert.Equal(Color.red, player.transform.Find("Hair").GetComponent<SkinnedMeshRenderer>().material.color);
		Assert.Same(skin.top[2], player.transform.Find("Tops").GetComponent<SkinnedMeshRenderer>().material.mainTexture);
		Assert.Equal(new[] { false, false, true, false, false, false }, glasses.Select(g => g.enabled));
	}

	[Fact]
	public void the_next_key_held_is_bound_saved_and_shown()
	{
		World.Fresh();
		// Kick is the seventh key registered, after Up, Down, Left, Right, Punch left and Punch
		// right, and is read back as getKeysList()[6].
		InputControl.setKey("Up", KeyCode.UpArrow, null, null);
		foreach (string name in new[] { "Down", "Left", "Right", "Punch left", "Punch right" }) InputControl.setKey(name, KeyCode.A, null, null);
		// Kick starts with E as primary and joystick button 8 as secondary.
		InputControl.setKey("Kick", KeyCode.E, new JoystickInput(JoystickButton.Button8, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Quick select", KeyCode.Space, null, null);
		InputControl.setKey("Menu", KeyCode.Escape, null, null);
		Controls.save();
		GameObject row = World.Obj("kick");
		row.SetActive(false);
		World.Under(row, "change/param", typeof(Text));
		World.Under(row, "change_2/param", typeof(Text));
		// change/param shows the primary binding and change_2/param the secondary.
		game_controls controls = row.AddComponent<game_controls>();
		controls.btn_function = "kick";
		row.SetActive(true);
		Host.Step();
		Assert.Equal(("E", "Joystick Button8"), (World.Text("kick/change/param"), World.Text("kick/change_2/param")));

		// change_it shows ... at once; a key held on a later frame, K, becomes Kick's primary, the
		// secondary stays, and PlayerPrefs key controls_Kick_1 holds K.
		controls.change_it();
		Assert.Equal("...", World.Text("kick/change/param"));
		Host.Step();
		Host.Hold(KeyCode.K);
		Host.Step();
		Host.Release(KeyCode.K);
		Assert.Equal("K", "" + InputControl.getKeysList()[6].primaryInput);
		Assert.Equal("Joystick Button8", "" + InputControl.getKeysList()[6].secondaryInput);
		Assert.Equal("K", PlayerPrefs.GetString("controls_Kick_1"));

		// Kick is reset to E without a secondary, then Controls.load brings K back; after a frame
		// the labels read K and Joystick Button8.
		InputControl.setKey("Kick", KeyCode.E, null, null);
		Controls.load();
		Assert.Equal("K", "" + InputControl.getKeysList()[6].primaryInput);
		Host.Step();
		Assert.Equal(("K", "Joystick Button8"), (World.Text("kick/change/param"), World.Text("kick/change_2/param")));

		// change_it_controller rebinds only the secondary: holding KeyCode.JoystickButton2 stores
		// Joystick Button3, and K stays primary.
		controls.change_it_controller();
		Host.Hold(KeyCode.JoystickButton2);
		Host.Step();
		Host.Release(KeyCode.JoystickButton2);
		Assert.Equal("Joystick Button3", "" + InputControl.getKeysList()[6].secondaryInput);
		Assert.Equal("K", "" + InputControl.getKeysList()[6].primaryInput);
	}
}
