using UnityEngine;

/// <summary>
/// The 1-based item id of an object placed in the editor.
/// </summary>
public class object_data : MonoBehaviour {

	public int obj_type;

}
