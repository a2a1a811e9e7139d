using UnityEngine;

/// <summary>
/// The voice of a fighter, on its "Voice" child: each call plays a random clip of its own set.
/// </summary>
public class voice_script : MonoBehaviour {

	public AudioClip[] kill_series;
	public AudioClip[] critical_hit;
	public AudioClip[] kill;
	public AudioClip[] scream;

	void play_random (AudioClip[] clips) {
		if (clips == null || clips.Length == 0) return;
		GetComponent<AudioSource>().clip = clips[Random.Range(0, clips.Length)];
		GetComponent<AudioSource>().Play();
	}

	public void kill_series_play () { play_random(kill_series); }
	public void critical_hit_play () { play_random(critical_hit); }
	public void kill_play () { play_random(kill); }
	public void scream_play () { play_random(scream); }
}
