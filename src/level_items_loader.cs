using UnityEngine;

/// <summary>
/// On "Object_To_Put": the prefabs of the items that can be put into an editor level, by 1-based id.
/// </summary>
public class level_items_loader : MonoBehaviour {

	public GameObject[] all_items_put;

}
