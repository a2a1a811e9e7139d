using UnityEngine;

/// <summary>
/// Removes a loaded editor object that has fallen through the floor.
/// </summary>
public class remove_fallen_object : MonoBehaviour {

	void Update () {
		if (transform.position.y < -10f) Destroy(gameObject);
	}
}
