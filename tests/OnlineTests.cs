using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// Needs two steps: the first spawns the prefab clone and the second renames it "PLAYER".
	/// </summary>
	static player_contr Online()
	{
		World.Fresh();
		Level.Build(0, 1, 1, online: true);
		Host.Step();
		Host.Step();
		return GameObject.Find("PLAYER").GetComponent<player_contr>();
	}

	static player_contr RemoteCopy()
	{
		GameObject copy = (GameObject)Object.Instantiate(Resources.Load("PLAYER(online)"), new Vector3(8, 0, 8), Quaternion.identity);
		// ownerId 2 makes this a copy owned by someone else, not by the local player.
		copy.AddComponent<PhotonView>().ownerId = 2;
		Host.Step();
		return copy.GetComponent<player_contr>();
	}

	[Fact]
	public void joining_the_arena_makes_the_own_fighter_from_the_prefab()
	{
		World.Fresh();
		Level.Build(0, 1, 1, online: true);
		Host.Step();
		GameObject made = GameObject.Find("PLAYER(online)(Clone)");
		// The own fighter appears at this fixed arena spawn point and is owned locally.
		Assert.Equal(new Vector3(4f, 0.051f, -1f), made.transform.position);
		Assert.True(made.GetComponent<PhotonView>().isMine);
		Host.Step();
		Assert.Equal("PLAYER", made.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void hits_and_strikes_travel_as_rpcs_and_land_here()
	{
		player_contr player = Online();
		Vector3 hit = player.transform.Find("Hit").position;
		GameObject enemy = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0], hit, Quaternion.identity);
		enemy.GetComponent<enemy_contr>().enabled = true;
		Host.Step();
		enemy.GetComponent<enemy_contr>().Health = 100;
		player.get_damage_void(7, false);
		// One hit of 7 may land once or twice, so both the lost health and the floating damage
		// text read 7 or 14.
		Assert.Contains(100 - enemy.GetComponent<enemy_contr>().Health, new[] { 7, 14 });
		Assert.Contains(Object.FindObjectsOfType(typeof(UnityEngine.UI.Text)).Cast<UnityEngine.UI.Text>(), t => t.text == "7" || t.text == "14");

		Host.Run(0.3f);
		enemy.GetComponent<Animator>().SetFloat("damage", 1f);
		Host.Step();
		// An enemy strike takes between 5 and 8 off the full 200.
		Assert.InRange(player.personal_params[1], 200 - 8, 200 - 5);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void fighters_and_enemies_serialize_and_remote_copies_mirror_the_gear()
	{
		player_contr player = Online();
		// Helmet id 99 leaves no child under Head on the copy, as the later assert shows.
		player.act_weapon_id = 2; player.act_helmet_id = 99; player.act_shield_id = 1; player.personal_params[1] = 150;
		PhotonStream written = new PhotonStream(true, null);
		player.OnPhotonSerializeView(written, new PhotonMessageInfo());
		player_contr copy = RemoteCopy();
		// The reading stream is built from the bytes just written, so the copy must mirror the
		// gear and health.
		copy.OnPhotonSerializeView(new PhotonStream(false, written.ToArray()), new PhotonMessageInfo());
		Assert.Equal((2, 99, 1, 150), (copy.act_weapon_id, copy.act_helmet_id, copy.act_shield_id, copy.personal_params[1]));
		Host.Step();
		Assert.Equal("item", copy.transform.Find(Level.Hand).GetChild(0).name);
		Assert.Equal(1, copy.transform.Find(Level.Arm).childCount);
		Assert.Equal(0, copy.transform.Find(Level.Head).childCount);
		Assert.Equal("PLAYER", player.name);
		// Only the locally owned fighter is named "PLAYER".
		Assert.NotEqual("PLAYER", copy.name);

		GameObject enemy = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0]);
		GameObject other = (GameObject)Object.Instantiate(GameObject.Find("Spawn").GetComponent<spawner>().models[0]);
		enemy.GetComponent<enemy_contr>().Health = 17;
		written = new PhotonStream(true, null);
		// The enemy's serializer is not public, so reflection is used to reach it.
		System.Reflection.MethodInfo serialize = typeof(enemy_contr).GetMethod("OnPhotonSerializeView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		serialize.Invoke(enemy.GetComponent<enemy_contr>(), new object[] { written, new PhotonMessageInfo() });
		serialize.Invoke(other.GetComponent<enemy_contr>(), new object[] { new PhotonStream(false, written.ToArray()), new PhotonMessageInfo() });
		Assert.Equal(17, other.GetComponent<enemy_contr>().Health);
	}

	[Fact]
	public void online_death_keeps_the_body_and_respawns_empty_handed_at_full_health()
	{
		player_contr player = Online();
		player.Inventory.Add("w*1*500*1");
		// Selecting slot 1 puts the weapon model in the hand.
		player.personal_params[5] = 1;
		Host.Step();
		Assert.Equal(1, player.transform.Find(Level.Hand).childCount);
		player.personal_params[1] = 0;
		Host.Step();
		Assert.True(player.Dead);
		Assert.False(player.GetComponent<Collider>().enabled);
		// The dead fighter's object is kept and not destroyed.
		Assert.True(player);
		// Respawn completes within 8.2 s. It leaves an empty inventory, an empty hand, health at
		// its maximum (params[0]) and the hips rigidbody kinematic again.
		Host.Run(8.2f);
		Assert.False(player.Dead);
		Assert.Empty(player.Inventory);
		Assert.Equal(0, player.transform.Find(Level.Hand).childCount);
		Assert.Equal(player.personal_params[0], player.personal_params[1]);
		Assert.True(player.GetComponent<Collider>().enabled);
		Assert.False(player.GetComponent<Animator>().GetBool("weapon"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(player.transform.Find("mixamorig:Hips").GetComponent<Rigidbody>().isKinematic);
		// An item picked up after the respawn is not cleared by the death that came before.
		player.Inventory.Add("h*1*500*2");
		Host.Run(8f);
		Assert.Single(player.Inventory);
	}
}
