using UnityEngine;

/// <summary>
/// One row of the editor's level list: the level's data and its id in editor_levels.
/// </summary>
public class editor_load_level_data : MonoBehaviour {

	public string level_building;
	public string level_objects;
	public int level_id_in_db;

}
