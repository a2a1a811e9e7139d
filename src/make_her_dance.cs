/*
 * When an object tagged _girl enters, this makes her dance if Dance is set, then disables this
 * collider and clears its tag for 8 seconds before restoring the tag _points.
 */
using UnityEngine;
using System.Collections;

public class make_her_dance : MonoBehaviour {

	public bool Dance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private IEnumerator disable_for_moment() {
		GetComponent<Collider>().enabled = false;
		tag = "Untagged";
		yield return new WaitForSeconds(8f);
		GetComponent<Collider>().enabled = true;
		tag = "_points";
	}

	void OnTriggerEnter (Collider target) {
		if(target.tag == "_girl") {
			if(Dance) target.GetComponent<text_on_mat>().make_her_dancing();
			StartCoroutine ("disable_for_moment");
		}
	}
}
