/*
 * Drives the menu scene's shop window through the test host: Shop seeds the database and loads the
 * scene, then each test calls the UI handlers directly and checks card and row texts, button
 * states, database values, stats and the balance label. Cards and Rows list the children of the
 * buy and sell panels in hierarchy order, so every array assertion depends on that order. The
 * tests step a frame before reading a rebuilt panel, but assert the database effects of a click
 * right after the call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static main_menu_funcs Shop(string sql, params object[] values)
	{
		World.Fresh();
		World.Sql(sql, values);
		Host.RegisterScene(1, Scenes.Menu);
		Host.LoadScene(1);
		Host.Step();
		return GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<main_menu_funcs>();
	}

	static Transform[] Cards() { return GameObject.Find("CANVAS_MENU/window_shop/Shop/Panel").transform.Cast<Transform>().ToArray(); }
	static Transform[] Rows() { return GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").transform.Cast<Transform>().ToArray(); }
	/// <summary>
	/// Only a closed/lvl label drawn at alpha exactly 1 counts as locked; any lower alpha counts as
	/// open.
	/// </summary>
	static bool Locked(Transform card) { return card.Find("closed/lvl").GetComponent<CanvasRenderer>().GetAlpha() == 1; }

	[Fact]
	public void cards_show_price_param_level_lock_and_affordability()
	{
		// At level 5 with 100 coins the fourth card costs 75, which is affordable, yet it is not
		// interactable because it is locked at level 6, so a card needs both the level and the
		// money.
		main_menu_funcs menu = Shop("UPDATE user_data SET level=@0, balance=@1", 5, 100);
		menu.choose_inv_mode(1);
		Host.Step();
		Transform[] cards = Cards();
		Assert.Equal(new[] { "30", "45", "60", "75", "90" }, cards.Select(c => c.Find("money").GetComponent<Text>().text));
		Assert.Equal("+4", cards[2].Find("param").GetComponent<Text>().text);
		Assert.Equal(new[] { false, false, false, true, true }, cards.Select(Locked));
		Assert.Equal("6", cards[3].Find("closed/lvl").GetComponent<Text>().text);
		Assert.Equal(new[] { true, true, true, false, false }, cards.Select(c => c.GetComponent<Button>().interactable));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, cards.Select(c => c.GetComponent<inventory_item>().item_id));

		// A balance of 40 against prices 20, 40 and 60 shows that a price equal to the balance
		// still counts as affordable; tab 2 also moves the selected marker to the shield.
		World.Sql("UPDATE user_data SET level=@0, balance=@1", 12, 40);
		menu.choose_inv_mode(2);
		Host.Step();
		cards = Cards();
		Assert.Equal(new[] { "20", "40", "60" }, cards.Select(c => c.Find("money").GetComponent<Text>().text));
		Assert.Equal(new[] { true, true, false }, cards.Select(c => c.GetComponent<Button>().interactable));
		Assert.DoesNotContain(cards, Locked);
		Assert.True(GameObject.Find("CANVAS_MENU/window_shop/shop_info/shield/selected").GetComponent<Image>().enabled);
		Assert.False(GameObject.Find("CANVAS_MENU/window_shop/shop_info/weapon/selected").GetComponent<Image>().enabled);

		// Only the level changes, so the balance stays 40; at level 5 tab 3 locks its third card
		// behind level 6.
		World.Sql("UPDATE user_data SET level=@0", 5);
		menu.choose_inv_mode(3);
		Host.Step();
		Assert.Equal(new[] { false, false, true }, Cards().Select(Locked));
		Assert.Equal("6", Cards()[2].Find("closed/lvl").GetComponent<Text>().text);
	}

	[Fact]
	public void buying_lowers_the_balance_adds_a_row_and_reloads_the_screens()
	{
		main_menu_funcs menu = Shop("UPDATE user_data SET level=@0, balance=@1", 5, 100);
		menu.choose_inv_mode(1);
		Host.Step();
		inventory_item card = Cards()[1].GetComponent<inventory_item>();
		card.show_item_popup_info();
		Assert.Equal("+3", World.Text("CANVAS_MENU/window_shop/popup/param/weapon/num"));
		Assert.Equal(LanguageSelector.DisplayItemsNames(1, "w"), World.Text("CANVAS_MENU/window_shop/popup/name"));

		// Card 1 costs 45: buying it takes the balance from 100 to 55, stores weapon 2 at cur_sost
		// 1000, shows -45 as the newest entry under change and raises buyNum to 1.
		card.this_btn_clicked();
		Assert.Equal(55, World.Int("SELECT balance FROM user_data"));
		Assert.Equal("2|weapon|1000", World.Sql("SELECT item_id || '|' || item_type || '|' || cur_sost FROM inventory"));
		Assert.Equal("-45", GameObject.Find("CANVAS_MENU/window_shop/change").transform.Cast<Transform>().Last().GetComponent<Text>().text);
		Assert.Equal("55", World.Text("CANVAS_MENU/window_shop/Coins/balance"));
		int bought;
		Steamworks.SteamUserStats.GetStat("buyNum", out bought);
		Assert.Equal(1, bought);
		// After a frame the sell list holds the new row and the cards are checked again against 55
		// coins, so the card priced 60 is no longer buyable.
		Host.Step();
		Assert.Single(Rows());
		Assert.Equal(new[] { true, true, false, false, false }, Cards().Select(c => c.GetComponent<Button>().interactable));

		// Card 2 costs 60, more than the 55 left, so this click leaves both the balance and the
		// inventory untouched.
		Cards()[2].GetComponent<inventory_item>().this_btn_clicked();
		Assert.Equal(55, World.Int("SELECT balance FROM user_data"));
		Assert.Equal(1, World.Int("SELECT count(*) FROM inventory"));
		Host.Run(3.1f);
		Assert.Equal(2, GameObject.Find("CANVAS_MENU/window_shop/change").transform.childCount);
	}

	[Fact]
	public void the_sell_list_shows_wear_colour_and_resale_price_or_the_empty_note()
	{
		Shop("INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@0, @1, @2), (@3, @4, @5), (@0, @6, @7)", 1, "weapon", 500, 2, "shield", 200, "helmet", 1000);
		Assert.False(GameObject.Find("CANVAS_MENU/window_shop/Inventory/no_items"));
		// The new Weapons_param value reaches the rows only through the explicit load_items
		// rebuild below.
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Weapons_param[0] = 10;
		GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		Host.Step();
		Transform[] rows = Rows();
		// The unique wear values show that the rows arrive as helmet, shield, weapon rather than
		// in insertion order; the percentage is cur_sost over ten, so 200 gives [20%].
		Assert.Equal(new[] { "[100%]", "[20%]", "[50%]" }, rows.Select(r => r.Find("health").GetComponent<Text>().text));
		Assert.Equal(new[] { 18, 7, 60 }, rows.Select(r => r.GetComponent<inventory_btn_click>().price));
		Assert.Equal(new Color(0.2f, 1f, 0.2f, 1f), rows[0].Find("health").GetComponent<Text>().color);
		Assert.Equal(new Color(1f, 0.05f, 0f, 1f), rows[1].Find("health").GetComponent<Text>().color);
		Assert.Equal(new Color(0.95f, 1f, 0f, 1f), rows[2].Find("health").GetComponent<Text>().color);
		Assert.Equal(120f, rows[2].GetComponent<inventory_btn_click>().price_with_decay);

		World.Sql("DELETE FROM inventory");
		GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		Host.Step();
		Assert.Empty(Rows());
		Assert.True(GameObject.Find("CANVAS_MENU/window_shop/Inventory/no_items"));
	}

	[Fact]
	public void selling_one_or_all_deletes_rows_and_credits_their_price()
	{
		Shop("UPDATE user_data SET balance=@0; INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@1, @2, @3), (@4, @5, @6)", 10, 3, "weapon", 1000, 1, "shield", 500);
		Transform[] rows = Rows();
		inventory_btn_click weapon = rows.Select(r => r.GetComponent<inventory_btn_click>()).Single(r => r.item_id == 3);
		weapon.send_id_to_confirm();
		// The confirm window quotes 48 for the weapon, and selling credits exactly that: 10 + 48 =
		// 58 in both the database and the label.
		Assert.Equal("48", World.Text("CANVAS_MENU/window_shop/confirm/Coins/balance"));
		GameObject.Find("CANVAS_MENU/window_shop/confirm/btn_sell").GetComponent<sell_fix_script>().remove_item_from_db_by_id();
		Assert.Equal(58, World.Int("SELECT balance FROM user_data"));
		int sold;
		Steamworks.SteamUserStats.GetStat("sellNum", out sold);
		Assert.Equal(1, sold);
		Assert.Equal(0, World.Int("SELECT count(*) FROM inventory WHERE item_id=@0", 3));
		Assert.False(GameObject.Find("CANVAS_MENU/window_shop/confirm"));
		Assert.Equal("58", World.Text("CANVAS_MENU/window_shop/Coins/balance"));
		Host.Step();
		Assert.Single(Rows());

		World.Sql("INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@0, @1, @2)", 2, "helmet", 1000);
		GameObject.Find("CANVAS_MENU/window_shop/Inventory/Panel").GetComponent<inventory_menu>().load_items();
		Host.Step();
		sell_fix_script all = GameObject.Find("CANVAS_MENU/window_shop/confirm_sell_all/btn_sell_all").GetComponent<sell_fix_script>();
		// Sell-all quotes 45 for the shield and the new helmet together, and crediting it gives 58
		// + 45 = 103.
		all.get_all_items_price();
		Assert.Equal("45", World.Text("CANVAS_MENU/window_shop/confirm_sell_all/Coins/balance"));
		all.sell_all_items();
		Assert.Equal(103, World.Int("SELECT balance FROM user_data"));
		Assert.Equal(0, World.Int("SELECT count(*) FROM inventory"));
		Host.Step();
		Assert.Empty(Rows());
	}

	[Fact]
	public void repair_prices_the_added_wear_shows_the_fix_button_when_affordable_and_writes_it()
	{
		Shop("UPDATE user_data SET balance=@0; INSERT INTO inventory(item_id, item_type, cur_sost) VALUES (@1, @2, @3)", 12, 1, "shield", 700);
		GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Shields_param[0] = 25;
		Rows()[0].GetComponent<inventory_btn_click>().price_with_decay = 250;
		Rows()[0].GetComponent<inventory_btn_click>().send_id_to_confirm();
		Slider slider = GameObject.Find("CANVAS_MENU/window_shop/confirm/Slider").GetComponent<Slider>();
		fix_new_sost_price fix = slider.GetComponent<fix_new_sost_price>();
		Assert.Equal("70%", World.Text("CANVAS_MENU/window_shop/confirm/Slider/cur_sost"));
		Assert.Equal(70f, slider.minValue);
		Assert.True(slider.interactable);

		// At 75% the 5% repair costs 13, one more than the balance of 12, so btn_fix is scaled to
		// zero; writing 13 into the balance label makes it appear, which shows that affordability
		// is read from the label text, not from the database.
		slider.value = 75;
		fix.get_price_and_perc();
		Assert.Equal("+ 5%", World.Text("CANVAS_MENU/window_shop/confirm/Slider/new_sost"));
		Assert.Equal("13", World.Text("CANVAS_MENU/window_shop/confirm/price"));
		Assert.Equal(Vector3.zero, GameObject.Find("CANVAS_MENU/window_shop/confirm/btn_fix").transform.localScale);
		GameObject.Find("CANVAS_MENU/window_shop/Coins/balance").GetComponent<Text>().text = "13";
		fix.get_price_and_perc();
		Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), GameObject.Find("CANVAS_MENU/window_shop/confirm/btn_fix").transform.localScale);

		// The repair stores 75% as cur_sost 750 and takes 13 from both balances: the database goes
		// from 12 to -1 and the label from 13 to 0.
		fix.fix_this_item();
		Assert.Equal(750, World.Int("SELECT cur_sost FROM inventory"));
		Assert.Equal(-1, World.Int("SELECT balance FROM user_data"));
		Assert.Equal("0", World.Text("CANVAS_MENU/window_shop/Coins/balance"));
	}
}
