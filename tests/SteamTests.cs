/*
 * Checks the game's handling of Steamworks stats, leaderboards and DLC: each test resets the
 * world, seeds a stat, a leaderboard score or a DLC grant, runs a round or a scene on the test
 * host and reads stats and on-screen texts back. Leaderboard work goes through call results, so
 * the tests pump SteamAPI.RunCallbacks explicitly before checking the outcome.
 */
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SteamTests
{
	static int Stat(string name) { int v; SteamUserStats.GetStat(name, out v); return v; }

	static void Upload(int score)
	{
		SteamAPI.Init();
		// The upload is issued inside the FindLeaderboard call result, so it happens only once
		// RunCallbacks dispatches that result; the failure flag is ignored, and KeepBest leaves a
		// better existing score in place.
		CallResult<LeaderboardFindResult_t>.Create((found, failed) => SteamUserStats.UploadLeaderboardScore(found.m_hSteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0))
			.Set(SteamUserStats.FindLeaderboard("playerRespect"));
		SteamAPI.RunCallbacks();
	}

	[Fact]
	public void a_round_adds_its_respect_to_the_stat_and_uploads_it_to_the_leaderboard()
	{
		World.Fresh();
		SteamUserStats.SetStat("playerRespectPoints", 100);
		player_contr player = Level.Build(1, 1, 0);
		Host.Step();
		// The round's knockout, flight and money points total 20 + 10 + 4 = 34, which the finished
		// round adds to the stored 100 to give 134.
		player.local_knockout_pts = 20; player.local_space_fly = 10; player.local_money_pts = 4;
		player.Finished = true;
		Host.Run(1.5f);
		Assert.Equal(134, Stat("playerRespectPoints"));

		Host.Build(() => { World.Obj("CANVAS_POINTS/rating", typeof(Text)); World.Obj("CANVAS_POINTS/rating_place", typeof(Text)); });
		World.Obj("CANVAS_POINTS/label", typeof(Text), typeof(Get_player_params_for_GUI)).GetComponent<Get_player_params_for_GUI>().type_of_param = "rating_mm";
		Host.Step(); Host.Step(); Host.Step();
		Assert.Equal(("134", "(#1)"), (World.Text("CANVAS_POINTS/rating"), World.Text("CANVAS_POINTS/rating_place")));
	}

	[Fact]
	public void the_rating_label_shows_a_placeholder_when_the_score_is_not_positive()
	{
		World.Fresh();
		Host.Build(() => { World.Obj("CANVAS_POINTS/rating", typeof(Text)); World.Obj("CANVAS_POINTS/rating_place", typeof(Text)); });
		// A score of 0 counts as not positive, so the label falls back to translated text 157 and
		// leaves the place empty.
		Upload(0);
		World.Obj("CANVAS_POINTS/label", typeof(Text), typeof(Get_player_params_for_GUI)).GetComponent<Get_player_params_for_GUI>().type_of_param = "rating_mm";
		Host.Step(); Host.Step(); Host.Step();
		Assert.Equal(LanguageSelector.DisplayTranslatedText(157), World.Text("CANVAS_POINTS/rating"));
		Assert.Equal("", World.Text("CANVAS_POINTS/rating_place"));
	}

	[Fact]
	public void the_rating_page_lists_the_top_entries_with_the_own_row_highlighted_and_replaces_them()
	{
		World.Fresh();
		Upload(250);
		GameObject row = Host.Prefab("row");
		foreach (string cell in new[] { "place", "name", "points" }) { World.Under(row, cell, typeof(Image)); World.Under(row, cell + "/Text", typeof(Text)); }
		GameObject page = World.Obj("rating_page");
		// The page stays inactive while the script is added, so rating_punkt is assigned before
		// the object becomes active and the script's activation code runs.
		page.SetActive(false);
		World.Under(page, "Panel");
		rating_page_script script = page.AddComponent<rating_page_script>();
		script.rating_punkt = row;
		page.SetActive(true);
		Host.Step();
		SteamAPI.RunCallbacks();
		SteamAPI.RunCallbacks();
		Transform entry = Assert.Single(page.transform.Find("Panel").Cast<Transform>());
		Assert.Equal(("1", "Player", "250"), (entry.Find("place/Text").GetComponent<Text>().text, entry.Find("name/Text").GetComponent<Text>().text, entry.Find("points/Text").GetComponent<Text>().text));
		Assert.Equal(new Color(0.3f, 0.3f, 0f, 1f), entry.Find("name").GetComponent<Image>().color);

		// A second search followed by callbacks still leaves one entry, so earlier rows are
		// replaced rather than appended.
		script.SearchForLeaderboard();
		SteamAPI.RunCallbacks();
		SteamAPI.RunCallbacks();
		Host.Step();
		Assert.Single(page.transform.Find("Panel").Cast<Transform>());
	}

	[Fact]
	public void A_long_flight_after_a_knock_out_counts_in_the_stat_and_experience()
	{
		World.Fresh();
		player_contr player = Level.Build(0, 1, 1);
		Host.Step();
		// The enemy comes from the spawner's first model, is knocked out through Health = 0, and
		// then has its hips bone moved 4 units along z; 2.1 seconds later the flight counts once
		// in the stat.
		GameObject e = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0], new Vector3(10, 0, 10), Quaternion.identity);
		e.GetComponent<enemy_contr>().enabled = true;
		Host.Step();
		e.GetComponent<enemy_contr>().Health = 0;
		Host.Step();
		e.transform.Find("mixamorig:Hips").position += new Vector3(0, 0, 4);
		Host.Run(2.1f);
		Assert.Equal(1, Stat("spaceFlightNum"));
		Assert.Equal((50, 10f), (player.personal_params[11], player.local_space_fly));
	}

	[Fact]
	public void only_a_test_that_owns_the_dlc_boots_into_brutal_mode()
	{
		World.Fresh();
		SteamApps.GrantDlcForTest(new AppId_t(420310));
		Host.RegisterScene(0, () => Scenes.Intro(1f));
		Host.LoadScene(0);
		Host.Step();
		Assert.True(LevelData.BrutalMode);
	}
}
