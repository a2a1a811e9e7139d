/*
 * Every frame, sets the volume of each AudioSource in the scene from the global volume settings,
 * choosing the setting by the name of the mixer its output group belongs to.
 */
using UnityEngine;
using UnityEngine.Audio;

public class GLOBAL_load_hit_audio : MonoBehaviour {

	public AudioClip[] Sound_hit_zamah;
	public AudioClip[] Sound_hit;
	public AudioClip[] Sound_hit_voice;
	public AudioClip[] Sound_combos;
	public AudioClip[] Soundtrack;

	public AudioClip Sound_take_item;
	public AudioClip Sound_menu_click;
	public AudioClip Sound_crit;

	public AudioMixer sfx;
	public AudioMixer music;
	public AudioMixer voice;

	/// <summary>
	/// Settings are divided by 100, so sfx_volume_id 75 gives a volume of 0.75. Sources with no
	/// mixer group are skipped, and mixers with other names keep their volume. Because this runs
	/// every frame, any volume set elsewhere on these sources is overwritten.
	/// </summary>
	void Update(){
		AudioSource[] allAudioSources = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources){
			if (audioS.outputAudioMixerGroup == null) continue;
			if (audioS.outputAudioMixerGroup.audioMixer.name == "sound_sfx") {
				float cur_mixer_volume = audioS.volume;
				float new_mixer_volume = GraphicSettings.sfx_volume_id/100f;
				if(new_mixer_volume!=cur_mixer_volume){audioS.volume=new_mixer_volume;}
			}
			if (audioS.outputAudioMixerGroup.audioMixer.name == "sound_music") {
				float cur_mixer_volume = audioS.volume;
				float new_mixer_volume = GraphicSettings.music_volume_id/100f;
				if(new_mixer_volume!=cur_mixer_volume){audioS.volume=new_mixer_volume;}
			}
			if (audioS.outputAudioMixerGroup.audioMixer.name == "sound_voice") {
				float cur_mixer_volume = audioS.volume;
				float new_mixer_volume = GraphicSettings.speech_volume_id/100f;
				if(new_mixer_volume!=cur_mixer_volume){audioS.volume=new_mixer_volume;}
			}
		}
	}

}
