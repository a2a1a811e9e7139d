/*
 * Loops Video1 on the mesh. A self-restarting coroutine picks a new light intensity between 0.5
 * and 3 every 0.15 to 0.6 seconds, and Update moves toward it smoothly each frame.
 */
using UnityEngine;
using System.Collections;

public class movie_play : MonoBehaviour {

	public MovieTexture Video1, Video2, Video3;
	private float new_intensity;

	// Use this for initialization
	void Start () {
		GetComponent<MeshRenderer>().material.mainTexture = Video1;
		Video1.loop = true;
		Video1.Play ();

		StartCoroutine ("lights");
	}

	private IEnumerator lights() {
		yield return new WaitForSeconds(Random.Range(0.15f, 0.6f));
			new_intensity = Random.Range(0.5f, 3f);
		StartCoroutine ("lights");
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Light>().intensity = Mathf.Lerp(GetComponent<Light>().intensity, new_intensity, Time.deltaTime * 2f);
	}
}
