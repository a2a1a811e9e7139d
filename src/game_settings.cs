using UnityEngine;

/// <summary>
/// One row of the settings window; its control writes the chosen value here.
/// </summary>
public class game_settings : MonoBehaviour {

	public float value;

}
