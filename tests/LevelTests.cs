using System.Linq;
using UnityEngine;
using Xunit;

public class LevelBuildTests
{
	/// <summary>
	/// Floor pieces carry a child named "floor" because the build tags that child "spawn_point",
	/// which is checked below.
	/// </summary>
	static GameObject Piece(string name)
	{
		GameObject p = Host.Prefab(name);
		World.Under(p, "floor");
		return p;
	}

	[Fact]
	public void rooms_and_items_are_built_from_the_level_strings()
	{
		World.Fresh();
		// Fields are separated by '*' and records by '/'. Each string ends with '/', so the parser
		// must tolerate a trailing empty record.
		LevelData.LevelBuildingData = "1*1*1*0*0*0*0*2*1/0*0*0*0*0*0*0*0*0/";
		LevelData.LevelItemsData = "1*2.5*0*3*0*90*0/";
		GameObject item = Host.Prefab("box");
		// The item starts kinematic so the last assertion proves that placing an item switches its
		// physics on.
		World.Add<Rigidbody>(item, "item").isKinematic = true;
		GLOBAL_level_data level = null;
		Host.Build(() =>
		{
			World.Obj("BUILDING");
			level = World.Add<GLOBAL_level_data>("_GLOBAL_SCRIPTS");
			level.floor_obj = new[] { Piece("floor_1") };
			level.wall_obj = new[] { Host.Prefab("wall_1") };
			level.doorway_obj = new[] { Host.Prefab("doorway_1") };
			level.all_items = new[] { item };
		});
		Host.Step();

		Transform building = GameObject.Find("BUILDING").transform;
		Assert.Equal(new Vector3(0, 0.05f, 0), building.position);
		Transform[] parts = building.Cast<Transform>().ToArray();
		// Children come out as floors, walls, doorways, then items, and the index-based checks
		// below rely on that order.
		Assert.Equal(new[] { "floor_1(Clone)", "wall_1(Clone)", "doorway_1(Clone)", "box(Clone)" }, parts.Select(p => p.name));
		Assert.Equal(new Vector3(0, 0.05f, 0), parts[0].position);
		Assert.Equal("spawn_point", parts[0].Find("floor").tag);
		Assert.Equal(new Vector3(0, 0.05f, -3.8f), parts[1].position);
		Assert.Equal(180f, parts[1].eulerAngles.y, 2);
		Assert.Equal(new Vector3(1.9f, 0.05f, -1.9f), parts[2].position);
		Assert.Equal(90f, parts[2].eulerAngles.y, 2);
		Assert.Equal(new Vector3(2.5f, 0.082f, 1.1f), parts[3].position);
		Assert.False(parts[3].Find("item").GetComponent<Rigidbody>().isKinematic);
		Assert.Empty(Host.Errors);
	}
}
