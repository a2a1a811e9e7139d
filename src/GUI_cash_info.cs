using UnityEngine;
using System.Collections;

/// <summary>
/// A floating +/- money label: its caller enables it once the text is set, and it removes its object a
/// short while later.
/// </summary>
public class GUI_cash_info : MonoBehaviour {

	IEnumerator hide_me() {
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}

	void OnEnable () {
		StartCoroutine("hide_me");
	}
}
