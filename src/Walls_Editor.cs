using UnityEngine;

/// <summary>
/// On each side of a cell's "room": puts the builder's wall (mode 3) or doorway (mode 4) type there.
/// </summary>
public class Walls_Editor : MonoBehaviour {

	public void make_wall () {
		Level_Builder builder = GameObject.Find("LEVEL").GetComponent<Level_Builder>();
		GameObject[] pieces = null;
		if (builder.Current_Mode == 3) pieces = builder.walls;
		else if (builder.Current_Mode == 4) pieces = builder.doorways;
		if (pieces == null) return;
		GameObject wall = Instantiate(pieces[builder.elem_type - 1], transform.position, transform.rotation) as GameObject;
		wall.transform.SetParent(transform);
	}
}
