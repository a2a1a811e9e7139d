using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The venue game's player: money and mood, the messages shown to them, and the sounds and videos
/// that venues play.
/// </summary>
public class player_gcart : MonoBehaviour {

	public bool pause;
	public int money;
	public int sexual, drunk, happy;
	public Text messages;
	public AudioClip win, lose, sex;
	public MovieTexture[] videos;

	public void add_new_message (string message) {
		messages.text += message + "\n";
	}

	void play (AudioClip clip) {
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
	}

	public void play_win () { play(win); }
	public void play_lose () { play(lose); }
	public void play_sex () { play(sex); }

	public void play_video_seance (int num) {
		videos[num - 1].Play();
	}
}
