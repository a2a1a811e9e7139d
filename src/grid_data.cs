using UnityEngine;

/// <summary>
/// What one editor grid cell holds: its floor type and the types on its four sides.
/// </summary>
public class grid_data : MonoBehaviour {

	public int grid;
	public int wall_1;
	public int wall_2;
	public int wall_3;
	public int wall_4;

}
