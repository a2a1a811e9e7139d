/*
 * Builds, in code, the objects that scene 0 (intro) and scene 1 (main menu) must hold, under the
 * names and tags that the game scripts look up and with blank art. Make is the one way objects are
 * created here: it parents each object and routes any AudioSource to the shared Sfx mixer. Menu
 * fills the global item tables, builds the shop window through ShopWindow, makes three shop card
 * templates with ShopCard and links them to one shared item popup. Program registers Intro and
 * Menu as the builders for scenes 0 and 1.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The objects that scenes 0 (intro) and 1 (main menu) hold and the scripts look up, with blank
/// placeholders for art. Scenes themselves are not written; this is only what the scripts need.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every AudioSource that Make creates outputs to this mixer; the menu camera is the only one
	/// moved to Music.
	/// </summary>
	public static readonly AudioMixer Sfx = new AudioMixer { name = "sound_sfx" };
	public static readonly AudioMixer Music = new AudioMixer { name = "sound_music" };

	/// <summary>
	/// Sets the parent with worldPositionStays false, so each child keeps its own local position
	/// under its parent. A null parent leaves the object at the root.
	/// </summary>
	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject g = new GameObject(name, components);
		if (parent != null) g.transform.SetParent(parent, false);
		AudioSource source = g.GetComponent<AudioSource>();
		// Each source gets a new AudioMixerGroup of its own, so changing one group's mixer later
		// changes no other source.
		if (source != null) source.outputAudioMixerGroup = new AudioMixerGroup { audioMixer = Sfx };
		return g;
	}

	/// <summary>Scene 0: the logo canvas and the camera that plays the intro video.</summary>
	public static void Intro(float videoSeconds)
	{
		GameObject canvas = Make("Canvas", null, typeof(Canvas));
		// The logo's Animator starts disabled.
		Make("Logo", canvas.transform, typeof(CanvasRenderer), typeof(Animator), typeof(AudioSource)).GetComponent<Animator>().enabled = false;
		Make("Credits", canvas.transform, typeof(CanvasRenderer), typeof(Text));
		GameObject camera = Make("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		intro script = camera.AddComponent<intro>();
		// The video's length comes from the caller; Program passes 30 seconds.
		script.Video = new MovieTexture { name = "intro", duration = videoSeconds };
		script.credits = new Texture();
	}

	static GameObject ShopCard(string name)
	{
		// The card is a Host prefab, a template that the menu copies for each item, and its tag is
		// what the shop cards are found by.
		GameObject card = Host.Prefab(name, typeof(Image), typeof(Button), typeof(inventory_item));
		card.tag = "shop_item_in_menu";
		Make("pic", card.transform, typeof(Image));
		Make("param", card.transform, typeof(Text));
		Make("money", card.transform, typeof(Text));
		// The "closed" overlay and its "lvl" label get a CanvasRenderer, whose alpha Program reads
		// to tell a locked card; "lvl" sits under "closed", so it is reached as "closed/lvl".
		GameObject closed = Make("closed", card.transform, typeof(CanvasRenderer), typeof(Image));
		Make("lvl", closed.transform, typeof(CanvasRenderer), typeof(Text));
		return card;
	}

	/// <summary>The shop's item popup, sell list, balance, money labels and the sell and repair windows.</summary>
	static GameObject ShopWindow(GameObject shop)
	{
		GameObject popup = Make("popup", shop.transform);
		GameObject param = Make("param", popup.transform);
		// Makes four rows, weapon, helmet, shield and price, each holding its own "num" text.
		foreach (string kind in new[] { "weapon", "helmet", "shield", "price" })
			Make("num", Make(kind, param.transform).transform, typeof(CanvasRenderer), typeof(Text));
		Make("name", popup.transform, typeof(Text));
		Make("text", popup.transform, typeof(Text));

		// Row template for the sell list; every row opens the same popup that the shop cards use.
		GameObject row = Host.Prefab("inv_item", typeof(Image), typeof(inventory_btn_click));
		row.tag = "inv_item_in_menu";
		row.GetComponent<inventory_btn_click>().popup = popup;
		Make("pic", row.transform, typeof(Image));
		Make("health", row.transform, typeof(Text));
		GameObject inventory = Make("Inventory", shop.transform);
		inventory_menu list = Make("Panel", inventory.transform, typeof(inventory_menu)).GetComponent<inventory_menu>();
		list.punkt = row;
		list.inv_info = Make("no_items", inventory.transform, typeof(Text));

		// Coins/balance shows the player's balance through the "balance_mm" parameter.
		Make("balance", Make("Coins", shop.transform).transform, typeof(Text), typeof(Get_player_params_for_GUI)).GetComponent<Get_player_params_for_GUI>().type_of_param = "balance_mm";
		GameObject change = Make("change", shop.transform);
		Make("Text_Red_Example", change.transform, typeof(Text), typeof(GUI_cash_info));
		Make("Text", Make("Text_Green_Example", change.transform, typeof(Text), typeof(GUI_cash_info)).transform, typeof(Text));
		// The red and green money labels and their GUI_cash_info scripts are left disabled.
		// GUI_cash_info removes its object 3 seconds after it is enabled, so a label is meant to
		// be enabled only once its text is set.
		foreach (Text t in change.GetComponentsInChildren<Text>()) t.enabled = false;
		foreach (GUI_cash_info c in change.GetComponentsInChildren<GUI_cash_info>()) c.enabled = false;

		GameObject confirm = Make("confirm", shop.transform);
		Make("btn_sell", confirm.transform, typeof(Button), typeof(sell_fix_script));
		Make("btn_fix", confirm.transform, typeof(Button));
		Make("balance", Make("Coins", confirm.transform).transform, typeof(Text));
		GameObject slider = Make("Slider", confirm.transform, typeof(Slider));
		// The repair slider runs from its default minimum up to 100.
		slider.GetComponent<Slider>().maxValue = 100;
		// The repair script is given its current-state, new-state and price labels; the price
		// label sits under confirm, not under the slider.
		fix_new_sost_price fix = slider.AddComponent<fix_new_sost_price>();
		fix.cur_sost = Make("cur_sost", slider.transform, typeof(Text));
		fix.new_sost = Make("new_sost", slider.transform, typeof(Text));
		fix.price = Make("price", confirm.transform, typeof(Text));
		// The sell-all window is a separate copy of the sell window's button and balance labels,
		// under its own name.
		GameObject sell_all = Make("confirm_sell_all", shop.transform);
		Make("btn_sell_all", sell_all.transform, typeof(Button), typeof(sell_fix_script));
		Make("balance", Make("Coins", sell_all.transform).transform, typeof(Text));
		return popup;
	}

	/// <summary>Scene 1: the menu's scripts, the shop window with its card templates, the camera.</summary>
	public static void Menu()
	{
		GameObject scripts = Make("_GLOBAL_SCRIPTS", null, typeof(AudioSource), typeof(GLOBAL_items), typeof(main_menu_funcs));
		GLOBAL_items items = scripts.GetComponent<GLOBAL_items>();
		// Icons and params are parallel arrays: index i gives item i's icon and its number. There
		// are 5 weapons with the values 2 to 6, and 3 shields and 3 helmets with the values 1 to
		// 3.
		items.Weapons_icons = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		items.Weapons_param = new[] { 2, 3, 4, 5, 6 };
		items.Shields_icons = new[] { new Sprite(), new Sprite(), new Sprite() };
		items.Shields_param = new[] { 1, 2, 3 };
		items.Helmets_icons = new[] { new Sprite(), new Sprite(), new Sprite() };
		items.Helmets_param = new[] { 1, 2, 3 };

		GameObject canvas = Make("CANVAS_MENU", null, typeof(Canvas));
		GameObject shop = Make("window_shop", canvas.transform);
		foreach (string kind in new[] { "weapon", "shield", "helmet" })
			Make("selected", Make(kind, Make("shop_info", shop.transform).transform).transform, typeof(Image));
		// Shop/Panel starts empty; Program reads the cards in it after choose_inv_mode(1).
		Make("Panel", Make("Shop", shop.transform).transform);
		GameObject popup = ShopWindow(shop);
		GameObject loading = Make("loading_icon", canvas.transform, typeof(loading_icon));
		loading.GetComponent<loading_icon>().loading_under = Make("loading_under", loading.transform, typeof(Image));
		loading.GetComponent<loading_icon>().loading_top = Make("loading_top", loading.transform, typeof(Image));
		// The loading icon is built with its two images and then hidden right away.
		loading.GetComponent<loading_icon>().hide_icon();

		main_menu_funcs menu = scripts.GetComponent<main_menu_funcs>();
		menu.Sound_menu_click = new AudioClip { name = "click" };
		menu.hide_panel = Make("hide_panel", canvas.transform, typeof(Image));
		menu.hide_panel.SetActive(false);
		menu.windows_menu = new GameObject[11];
		// Index 0 is the shop window; index i names its window after i + 1, so index 8 is
		// "window_9".
		for (int i = 0; i < 11; i++) menu.windows_menu[i] = i == 0 ? shop : Make("window_" + (i + 1), canvas.transform);
		menu.shop_w_ex = ShopCard("shop_w_ex");
		menu.shop_s_ex = ShopCard("shop_s_ex");
		menu.shop_h_ex = ShopCard("shop_h_ex");
		// All three card templates share the popup that ShopWindow returned.
		foreach (GameObject card in new[] { menu.shop_w_ex, menu.shop_s_ex, menu.shop_h_ex }) card.GetComponent<inventory_item>().popup = popup;

		GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(BloomAndLensFlares), typeof(AudioSource));
		camera.tag = "MainCamera";
		// Make gave the camera's source an Sfx group of its own, so moving that group to Music
		// leaves every other source on Sfx.
		camera.GetComponent<AudioSource>().outputAudioMixerGroup.audioMixer = Music;
	}
}
