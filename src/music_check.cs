/*
 * Each frame selects the mixer's Away snapshot when the player is more than 11 units away and
 * Normal otherwise. When the main camera's audio stops, it plays a random clip from musics.
 */
using UnityEngine;

public class music_check : MonoBehaviour {

	public UnityEngine.Audio.AudioMixer mixer; // микшер
	public AudioClip[] musics;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		float Distance = Vector3.Distance(GameObject.Find ("PLAYER").transform.position, transform.position);
		if(Distance > 11f)
			mixer.FindSnapshot("Away").TransitionTo(1f); 
		else
			mixer.FindSnapshot("Normal").TransitionTo(1f); 

		if(!GameObject.Find ("Main Camera").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource>().clip = musics[Random.Range(0, musics.Length)];
			GameObject.Find ("Main Camera").GetComponent<AudioSource>().Play();
		}
	}
}
