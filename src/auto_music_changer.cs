using UnityEngine;

/// <summary>
/// On "Main Camera": while the game runs and the camera is silent, plays a random soundtrack clip.
/// </summary>
public class auto_music_changer : MonoBehaviour {

	public bool Game = true;

	void Update () {
		AudioClip[] soundtrack = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Soundtrack;
		if (Game && !GetComponent<AudioSource>().isPlaying && soundtrack.Length > 0) {
			GetComponent<AudioSource>().clip = soundtrack[Random.Range(0, soundtrack.Length)];
			GetComponent<AudioSource>().Play();
		}
	}
}
