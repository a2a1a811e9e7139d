/*
 * Each unpaused frame, the child named Text loses 0.02 alpha and rises by m world units.
 */
using UnityEngine;

public class GUI_Hit_Damage_Hide : MonoBehaviour {

	public float a=1.0f;
	public float m=0.02f;
	// Update is called once per frame
	void Update () {
		// A time scale of zero means paused, so the text holds still. Starting from a=1, alpha
		// reaches 0 after 50 frames.
		if (Time.timeScale!=0.0f)
		if (transform.FindChild("Text")) {
			a-=0.02f;
			GameObject go=transform.FindChild("Text").gameObject;
			go.GetComponent<CanvasRenderer>().SetAlpha(a);
			go.GetComponent<RectTransform>().position=new Vector3(go.GetComponent<RectTransform>().position.x,go.GetComponent<RectTransform>().position.y+m,go.GetComponent<RectTransform>().position.z);
		}
	
	}
}
