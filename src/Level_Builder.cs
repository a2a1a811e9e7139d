using UnityEngine;

/// <summary>
/// The editor's builder on "LEVEL": the current mode (2 floor, 3 wall, 4 doorway, 0 none), the
/// 1-based piece type, and the prefabs the pieces are made from.
/// </summary>
public class Level_Builder : MonoBehaviour {

	public int Current_Mode;
	public int elem_type;
	public GameObject[] floors;
	public GameObject[] walls;
	public GameObject[] doorways;

}
