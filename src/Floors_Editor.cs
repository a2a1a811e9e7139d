using UnityEngine;

/// <summary>
/// On a cell's "enable" child: puts the builder's floor type on the cell.
/// </summary>
public class Floors_Editor : MonoBehaviour {

	public void make_floor () {
		Level_Builder builder = GameObject.Find("LEVEL").GetComponent<Level_Builder>();
		if (builder.Current_Mode != 2) return;
		GameObject floor = Instantiate(builder.floors[builder.elem_type - 1], transform.parent.position, transform.parent.rotation) as GameObject;
		floor.transform.SetParent(transform.parent);
	}
}
