using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class BootAndMenuTests
{
	/// <summary>
	/// Loads the menu scene fresh and returns the menu script that the scene puts on
	/// "_GLOBAL_SCRIPTS".
	/// </summary>
	static main_menu_funcs Menu()
	{
		World.Fresh();
		Host.RegisterScene(1, Scenes.Menu);
		Host.LoadScene(1);
		Host.Step();
		return GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>();
	}

	[Fact]
	public void boot_copies_the_databases_applies_settings_skips_the_video_and_loads_the_menu()
	{
		string dir = World.Fresh();
		// Both databases are removed so that boot has to copy them into place.
		File.Delete(dir + "/StreamingAssets/main.sqlite");
		File.Delete(dir + "/StreamingAssets/data.sqlite");
		// These values are set beforehand so the asserts show that boot overrides them: 800x600
		// windowed, quality level 2, BrutalMode off.
		Screen.SetResolution(1920, 1080, true);
		LevelData.BrutalMode = true;
		// The intro lasts 60 s, so the menu can only be reached in time by skipping it.
		Host.RegisterScene(0, () => Scenes.Intro(60f));
		Host.RegisterScene(1, Scenes.Menu);
		Host.LoadScene(0);
		Host.Step();

		Assert.True(File.Exists(dir + "/StreamingAssets/main.sqlite") && File.Exists(dir + "/StreamingAssets/data.sqlite"));
		Assert.False(LevelData.BrutalMode);
		Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(0f, GameObject.Find("Canvas/Logo").GetComponent<CanvasRenderer>().GetAlpha());

		// Without input, boot stays in scene 0 after 2 s.
		Host.Run(2f);
		Assert.Equal(0, Application.loadedLevel);
		// Escape is held for one frame only. That is enough to skip, and the logo then fades in
		// within 1.5 s before the menu loads.
		Host.Hold(KeyCode.Escape);
		Host.Step();
		Host.Release(KeyCode.Escape);
		Host.Run(1.5f);
		Assert.True(GameObject.Find("Canvas/Logo").GetComponent<CanvasRenderer>().GetAlpha() > 0.9f);
		Host.Run(9f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("CANVAS_MENU/window_shop"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void windows_open_alone_close_all_click_sounds_and_saved_keys_override_defaults()
	{
		Menu();
		// A key saved through Controls overrides the default on reload. Its unset secondary input
		// reads back as an empty string.
		InputControl.setKey("Kick", KeyCode.K, null, null);
		Controls.save();
		Host.LoadScene(1);
		Host.Step();
		main_menu_funcs menu = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>();
		Assert.Equal("UpArrow", "" + InputControl.getKeysList()[0].primaryInput);
		Assert.Equal("K", "" + InputControl.getKeysList()[6].primaryInput);
		Assert.Equal("", "" + InputControl.getKeysList()[6].secondaryInput);

		// Window ids map in order onto windows_menu indices 0..10, and opening one leaves only
		// that window active. Id 15 closes all of them.
		int[] windows = { 1, 2, 3, 4, 5, 11, 13, 14, 16, 17, 19 };
		for (int i = 0; i < windows.Length; i++)
		{
			menu.open_window(windows[i]);
			Assert.Equal(new[] { i }, Enumerable.Range(0, 11).Where(w => menu.windows_menu[w].activeSelf));
		}
		menu.open_window(15);
		Assert.DoesNotContain(menu.windows_menu, w => w.activeSelf);

		menu.sound_on_click();
		AudioSource source = menu.GetComponent<AudioSource>();
		Assert.Equal("click", source.clip.name);
		Assert.True(source.isPlaying);
	}

	[Theory]
	[InlineData(6, 3)]
	[InlineData(7, 2)]
	[InlineData(8, 2)]
	[InlineData(10, 2)]
	public void modes_slide_the_cover_in_show_the_loading_icon_and_load_their_scene(int window, int scene)
	{
		main_menu_funcs menu = Menu();
		LevelData.LevelType = 3; LevelData.LevelDifficulty = 4;
		int loaded = -1;
		Host.RegisterScene(scene, () => loaded = Application.loadedLevel);
		menu.open_window(window);
		Assert.True(menu.hide_panel.activeSelf);
		// The cover starts off screen at x = -2014, is at 0 by 0.7 s, and the scene loads during
		// the following 1.1 s.
		Assert.Equal(-2014f, menu.hide_panel.transform.position.x);
		Host.Run(0.7f);
		Assert.Equal(0f, menu.hide_panel.transform.position.x);
		Assert.True(GameObject.Find("CANVAS_MENU/loading_icon/loading_top").activeSelf);
		Assert.Equal(-1, loaded);
		Host.Run(1.1f);
		Assert.Equal(scene, loaded);
		Assert.Equal(window == 8 ? (0, 1) : (3, 4), (LevelData.LevelType, LevelData.LevelDifficulty));
	}

	[Fact]
	public void quit_leaves_the_game_after_the_cover()
	{
		main_menu_funcs menu = Menu();
		menu.open_window(9);
		// Quit must wait for the cover: it has not happened at 0.3 s but has by 1.8 s.
		Host.Run(0.3f);
		Assert.False(Host.QuitRequested);
		Host.Run(1.5f);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void settings_are_saved_applied_and_the_scene_reloaded()
	{
		Menu();
		GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = true;
		GameObject rows = World.Obj("CANVAS_MENU/window_settings/params");
		// Resolution 4 gives 1280x720, fullscreen 1 gives true, quality 2 gives level 1, and bloom
		// 2 turns bloom off.
		var values = new (string, float)[] { ("resolution", 4), ("fullscreen", 1), ("quality", 2), ("bloom", 2), ("language", 2), ("music_volume", 60), ("sfx_volume", 70), ("speech_volume", 80), ("screen_num", 0) };
		foreach (var (name, value) in values) World.Add<game_settings>(rows, name).value = value;
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>().open_window(12);

		Assert.Equal(4, PlayerPrefs.GetInt("resolution"));
		Assert.Equal(2, PlayerPrefs.GetInt("language"));
		Assert.Equal(70, PlayerPrefs.GetInt("sfx_volume"));
		Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		// After the scene reloads, the window that was added by hand is gone.
		Host.Run(1.8f);
		Assert.Null(GameObject.Find("CANVAS_MENU/window_settings"));
		Host.Step();
		Assert.False(GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void sources_take_their_mixers_volume()
	{
		Menu();
		// The arguments follow the settings order above, so music 75, sfx 40 and speech 90 become
		// volumes 0.75, 0.4 and 0.9.
		GraphicSettings.Save(1, 2, 3, 1, 1, 75, 40, 90, 0);
		// A source with no mixer group must not raise an error.
		World.Add<AudioSource>("no mixer");
		AudioSource voice = Scenes.Make("voice", null, typeof(AudioSource)).GetComponent<AudioSource>();
		// The name of the mixer decides which volume setting a source takes.
		voice.outputAudioMixerGroup.audioMixer = new AudioMixer { name = "sound_voice" };
		Host.Step();
		Assert.Equal(0.75f, GameObject.Find("Main Camera").GetComponent<AudioSource>().volume, 3);
		Assert.Equal(0.4f, GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<AudioSource>().volume, 3);
		Assert.Equal(0.9f, voice.volume, 3);
		Assert.Empty(Host.Errors);

		World.Fresh();
		World.Add<GLOBAL_load_hit_audio>("_GLOBAL_SCRIPTS");
		AudioSource plain = World.Add<AudioSource>("plain");
		AudioSource sfx = Scenes.Make("sfx", null, typeof(AudioSource)).GetComponent<AudioSource>();
		// 30 % becomes a volume of 0.3, while a source with no mixer stays at 1.
		GraphicSettings.sfx_volume_id = 30;
		Host.Step();
		Assert.Equal(0.3f, sfx.volume, 3);
		Assert.Equal(1f, plain.volume);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void a_language_selector_writes_its_entry_in_the_chosen_language()
	{
		World.Fresh();
		GameObject label = World.Obj("label", typeof(Text));
		label.SetActive(false);
		// The text is written on enable, so toggling active makes the label read language_id
		// again: 1 gives the English entry and 2 the Russian one.
		label.AddComponent<LanguageSelector>().TextID = 31;
		GraphicSettings.language_id = 1;
		label.SetActive(true);
		Assert.StartsWith("You can buy all the items", label.GetComponent<Text>().text);
		label.SetActive(false);
		GraphicSettings.language_id = 2;
		label.SetActive(true);
		Assert.StartsWith("Вы можете покупать", label.GetComponent<Text>().text);
	}
}
