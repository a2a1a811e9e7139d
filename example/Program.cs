/*
 * Builds a fake game data folder, registers the two scene builders from Scenes with Host and runs
 * the game one Host.Step at a time. It skips the intro with a simulated Escape press and waits for
 * scene 1 to load. It then fills the shop with choose_inv_mode(1), prints each weapon card's text,
 * price, lock level and whether it can be bought, and opens window 9. The exit code is 0 only when
 * that leads to a quit request and Host logged no errors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part that Unity does. Loads scene 0, skips the intro video with Escape
/// as a player would, lays out scene 1 when the intro loads it, opens the shop and quits from the menu.
/// </summary>
public static class Program
{
	/// <summary>
	/// Steps until the condition holds or most steps have run, and returns how many ran. The
	/// condition is checked before each step, so it returns 0 if it already holds; callers ignore
	/// the count and check the state themselves.
	/// </summary>
	static int Frames(Func<bool> until, int most)
	{
		int n = 0;
		while (!until() && n < most) { Host.Step(); n++; }
		return n;
	}

	public static int Main()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.sln"))) root = Path.GetDirectoryName(root);
		// The clear files are copied into a fixed folder under the temp path, overwriting earlier
		// copies, and that folder becomes the game's data path.
		string data = Path.Combine(Path.GetTempPath(), "game-start");
		Directory.CreateDirectory(Path.Combine(data, "StreamingAssets", "clear"));
		foreach (string f in Directory.GetFiles(Path.Combine(root, "src", "StreamingAssets", "clear")))
			File.Copy(f, Path.Combine(data, "StreamingAssets", "clear", Path.GetFileName(f)), true);
		Host.SetDataPath(data);

		Host.RegisterScene(0, () => Scenes.Intro(30f));
		Host.RegisterScene(1, Scenes.Menu);
		Host.LoadScene(0);
		Console.WriteLine("scene 0: intro");

		Host.Step();
		// Escape is down for exactly one step, between the Hold and the Release.
		Host.Hold(KeyCode.Escape);
		Host.Step();
		Host.Release(KeyCode.Escape);
		Console.WriteLine("video skipped with Escape");
		// Waits at most 60 * 30 = 1800 steps. If scene 1 never loads, the next line still runs and
		// prints whichever scene is current.
		Frames(() => Application.loadedLevel == 1, 60 * 30);
		Console.WriteLine("scene " + Application.loadedLevel + ": main menu, screen " + Screen.width + "x" + Screen.height + ", quality " + QualitySettings.GetQualityLevel());
		Host.Step();

		main_menu_funcs menu = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>();
		menu.choose_inv_mode(1);
		Host.Step();
		Console.WriteLine("shop, weapons:");
		foreach (Transform card in GameObject.Find("CANVAS_MENU/window_shop/Shop/Panel").transform)
		{
			// A card counts as locked when its "closed" overlay has an alpha above zero; only then
			// is the level under "closed/lvl" printed.
			bool locked = card.Find("closed").GetComponent<CanvasRenderer>().GetAlpha() > 0;
			Console.WriteLine("  weapon " + card.GetComponent<inventory_item>().item_id + ": " + card.Find("param").GetComponent<Text>().text
				+ ", price " + card.Find("money").GetComponent<Text>().text
				+ (locked ? ", locked until level " + card.Find("closed/lvl").GetComponent<Text>().text : "")
				+ (card.GetComponent<Button>().interactable ? ", can buy" : ", can't buy"));
		}

		menu.open_window(9);
		// Waits at most 60 * 5 = 300 steps for the quit request.
		Frames(() => Host.QuitRequested, 60 * 5);
		Console.WriteLine(Host.QuitRequested ? "quit from the menu" : "did not quit");
		foreach (string error in Host.Errors) Console.WriteLine("error: " + error);
		return Host.QuitRequested && Host.Errors.Count == 0 ? 0 : 1;
	}
}
