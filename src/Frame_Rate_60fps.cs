using UnityEngine;

public class Frame_Rate_60fps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Applies to the whole application, not only this object.
		Application.targetFrameRate = 60;
	}
	
}
