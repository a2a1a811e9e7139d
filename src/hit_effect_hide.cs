/*
 * Destroys its game object five seconds after Start launches the hide_me coroutine.
 */
using UnityEngine;
using System.Collections;

public class hit_effect_hide : MonoBehaviour {


		IEnumerator hide_me() {
				
			yield return new WaitForSeconds(5);
			Destroy(gameObject);

		}


	void Start () {
		StartCoroutine("hide_me");
	}
	

}
