/*
 * Switches the child Text's colour between white and a dark shade, and enabling the object resets
 * it to white.
 */
using UnityEngine;

public class GUI_Text_Color : MonoBehaviour {
	void OnEnable() {
		make_white ();
	}

	public void make_white() {
		transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color=new Color(1,1,1,1);
	}

	public void make_dark() {
		transform.Find("Text").GetComponent<UnityEngine.UI.Text>().color=new Color(0.27f,0.21f,0.11f,1);
	}
}
