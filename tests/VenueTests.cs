/*
 * Drives the venue scripts through a built scene. Venue rebuilds the world from World.Fresh with a
 * player, a message canvas, window and option templates, six trigger venues and a girl. Enter
 * fakes the player walking into a venue, and Options reads back the buttons it shows. The tests
 * check prices, affordability, choice effects and the random poker payout, then the menu, dance
 * points, looping video and music.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class VenueTests
{
	/// <summary>
	/// The seed goes to World.Fresh and UnityEngine.Random, so chance results repeat for a given
	/// seed.
	/// </summary>
	static player_gcart Venue(int money, int seed = 1)
	{
		World.Fresh(seed);
		player_gcart player = null;
		Host.Build(() =>
		{
			GameObject p = World.Obj("PLAYER", typeof(BoxCollider), typeof(AudioSource), typeof(player_gcart));
			player = p.GetComponent<player_gcart>();
			player.money = money;
			player.messages = World.Obj("CANVAS/messages", typeof(Text)).GetComponent<Text>();
			// Named clips let the tests tell which sound played by reading clip.name.
			player.win = new AudioClip { name = "win" }; player.lose = new AudioClip { name = "lose" }; player.sex = new AudioClip { name = "sex" };
			player.videos = new[] { new MovieTexture(), new MovieTexture(), new MovieTexture() };
			GameObject window = World.Obj("CANVAS/Window");
			World.Under(window, "title", typeof(Text)); World.Under(window, "opis", typeof(Text)); World.Under(window, "Action");
			GameObject option = World.Obj("option", typeof(Button), typeof(event_action));
			World.Under(option, "title", typeof(Text));
			for (int id = 1; id <= 6; id++)
			{
				event_enter venue = World.Add<event_enter>("venue_" + id);
				venue.event_id = id; venue.window_main = window; venue.option_sample = option;
			}
			GameObject girl = World.Obj("girl", typeof(Animator), typeof(BoxCollider), typeof(text_on_mat));
			girl.tag = "_girl";
			girl.GetComponent<text_on_mat>().Girl_name = "Anna";
			girl.GetComponent<text_on_mat>().Attitude = 25;
		});
		Host.Step();
		return player;
	}

	/// <summary>
	/// Sends OnTriggerEnter to the venue with the player's collider instead of moving anything.
	/// </summary>
	static void Enter(int venue) { GameObject.Find("venue_" + venue).SendMessage("OnTriggerEnter", GameObject.Find("PLAYER").GetComponent<Collider>()); }
	/// <summary>
	/// Only active children of Action count as options.
	/// </summary>
	static Transform[] Options() { return GameObject.Find("CANVAS/Window/Action").transform.Cast<Transform>().Where(o => o.gameObject.activeSelf).ToArray(); }

	[Fact]
	public void a_venue_offers_its_options_and_a_choice_charges_raises_the_mood_and_pays_by_chance()
	{
		player_gcart player = Venue(100);
		Assert.False(GameObject.Find("CANVAS/Window"));
		Enter(1);
		Assert.True(player.pause);
		Assert.Equal("Бар", World.Text("CANVAS/Window/title"));
		Transform[] options = Options();
		Assert.Equal(new[] { "Перекусить ($10)", "Немного выпить ($15)", "Хорошенько напиться ($80)", "Набухаться вхлам ($250)" }, options.Select(o => o.Find("title").GetComponent<Text>().text));
		// At 100 money only the $250 option is disabled.
		Assert.Equal(new[] { true, true, true, false }, options.Select(o => o.GetComponent<Button>().interactable));

		// Entering venue 6 leaves only its own option, which is unaffordable at 100 money.
		Enter(6);
		Host.Step();
		Assert.Equal(new[] { "Заказать Anna ($200)" }, Options().Select(o => o.Find("title").GetComponent<Text>().text));
		Assert.False(Options()[0].GetComponent<Button>().interactable);

		Enter(1);
		Host.Step();
		// Drunk starts at 90, so the $80 drink is checked landing on 100, and money goes from 100
		// to 100 − 80 = 20.
		player.drunk = 90;
		Options()[2].GetComponent<event_action>().this_button_clicked();
		Assert.False(GameObject.Find("CANVAS/Window"));
		Assert.False(player.pause);
		Assert.Equal((20, 100, 12, 0), (player.money, player.drunk, player.happy, player.sexual));
		Assert.Equal("Выпиваете несколько стопок -$80\n", player.messages.text);
		Assert.Equal("win", player.GetComponent<AudioSource>().clip.name);

		// The poker result is random, so seeds are tried in turn and the loop stops at the first
		// win.
		for (int seed = 0; ; seed++)
		{
			player = Venue(100, seed);
			Enter(2);
			Host.Step();
			Options()[0].GetComponent<event_action>().this_button_clicked();
			// Money of 80 means the $20 stake was lost.
			if (player.money == 80) { Assert.Equal("lose", player.GetComponent<AudioSource>().clip.name); continue; }
			// A win pays 150 + 75·n. For example, money of 305 gives n = (305 − 230) / 75 = 1 and
			// a $225 prize, and the next assert rejects any sum off that step.
			int n = (player.money - 80 - 150) / 75;
			Assert.Equal(80 + 150 + 75 * n, player.money);
			Assert.InRange(n, 0, 5);
			Assert.Equal("Вы решили поиграть в покер -$20\nВы выиграли +$" + (150 + 75 * n) + "\n", player.messages.text);
			break;
		}

		player = Venue(500);
		// The fourth option costs 200 here: 500 becomes 300 and the third video plays.
		Enter(4);
		Host.Step();
		Options()[3].GetComponent<event_action>().this_button_clicked();
		Assert.True(player.videos[2].isPlaying);
		Assert.Equal((300, 35, 10), (player.money, player.sexual, player.drunk));
		// At 300 money the $200 order is now affordable, leaving 100 and raising sexual from 35 to
		// 75.
		Enter(6);
		Host.Step();
		Options()[0].GetComponent<event_action>().this_button_clicked();
		Assert.Equal(("sex", 100, 75), (player.GetComponent<AudioSource>().clip.name, player.money, player.sexual));
	}

	[Fact]
	public void the_menu_reloads_or_quits_girls_dance_at_points_videos_loop_and_music_follows_the_player()
	{
		Venue(0);
		int loads = 0;
		// Counting loads of scene 0 shows that new_game reloads it.
		Host.RegisterScene(0, () => loads++);
		GameObject menu = World.Obj("menu", typeof(gcart_main_menu));
		menu.GetComponent<gcart_main_menu>().new_game();
		Host.Step();
		Assert.Equal(1, loads);
		Assert.False(GameObject.Find("PLAYER"));
		World.Obj("menu", typeof(gcart_main_menu)).GetComponent<gcart_main_menu>().exit_game();
		Assert.True(Host.QuitRequested);

		Venue(0);
		GameObject point = World.Obj("point", typeof(BoxCollider), typeof(make_her_dance));
		point.tag = "_points";
		point.GetComponent<make_her_dance>().Dance = true;
		GameObject girl = GameObject.Find("girl");
		// The girl entering an armed point starts her dance and disarms the point by disabling its
		// collider and clearing its tag.
		point.SendMessage("OnTriggerEnter", girl.GetComponent<Collider>());
		Assert.True(girl.GetComponent<Animator>().GetBool("dance"));
		Assert.False(point.GetComponent<Collider>().enabled);
		Assert.Equal("Untagged", point.tag);
		// After 8.1 seconds the point is armed again.
		Host.Run(8.1f);
		Assert.True(point.GetComponent<Collider>().enabled);
		Assert.Equal("_points", point.tag);

		GameObject screen = null;
		Host.Build(() =>
		{
			screen = World.Obj("screen", typeof(MeshRenderer), typeof(Light), typeof(movie_play));
			screen.GetComponent<movie_play>().Video1 = new MovieTexture { duration = 0.1f };
		});
		// One second is ten times the 0.1-second video, so a video still playing means it loops,
		// and the light must also have moved off 1.
		Host.Run(1f);
		Assert.Same(screen.GetComponent<movie_play>().Video1, screen.GetComponent<MeshRenderer>().material.mainTexture);
		Assert.True(screen.GetComponent<movie_play>().Video1.isPlaying);
		Assert.NotEqual(1f, screen.GetComponent<Light>().intensity);
		Assert.InRange(screen.GetComponent<Light>().intensity, 0.5f, 3f);

		AudioMixer mixer = new AudioMixer();
		World.Obj("Main Camera", typeof(AudioSource));
		music_check music = World.Add<music_check>("jukebox");
		music.mixer = mixer;
		music.musics = new[] { new AudioClip { name = "a", length = 0.5f }, new AudioClip { name = "b", length = 0.5f } };
		Host.Step();
		Assert.Equal("Normal", mixer.current.name);
		Assert.True(GameObject.Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		// Moving the player to x = 12 switches the mixer snapshot from Normal to Away.
		GameObject.Find("PLAYER").transform.position = new Vector3(12, 0, 0);
		Host.Step();
		Assert.Equal("Away", mixer.current.name);
		Assert.Empty(Host.Errors);
	}
}
