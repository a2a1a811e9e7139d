/*
 * Runs one melee enemy. Start sets its health, strike damage and random gear from the spawner's
 * difficulty, or boss health from the level difficulty. Each Update picks a random "Player"
 * target, aims the eyes, steers the NavMeshAgent, and starts punch_or_kick in range. damage_func
 * applies a strike when the animator's "damage" value peaks. Incoming hits arrive through the two
 * PunRPC methods and Health is also streamed over Photon. At zero health kill_me ragdolls the
 * body, may drop loot, and starts hide_body. The flags Hit_me, Attack_mode and Damaging are shared
 * between the coroutines to keep their timings from overlapping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class enemy_contr : MonoBehaviour {
	
	/// <summary>
	/// Starting value only: Start overwrites it by difficulty tier or boss level, and
	/// OnPhotonSerializeView overwrites it on receiving clients.
	/// </summary>
	public int Health = 45;
	/// <summary>
	/// Base strike damage for non-bosses, which damage_func offsets by Random.Range(-1,3), that is
	/// -1 to +2.
	/// </summary>
	private int Damage = 8;
	
	/// <summary>
	/// Distance the hips bone travelled during the first 2 seconds after death.
	/// </summary>
	private float long_fly;
	public bool Boss;
	
	/// <summary>
	/// Samples the hips position, waits 2 s, and measures again. Above 3.8 units in LevelMode 1 it
	/// reports to the current target's player_contr. It relies on the player field having been set
	/// by Update or damage_func before death.
	/// </summary>
	IEnumerator LongFlyCounter(){
		
		Vector3 start_pos = transform.Find("mixamorig:Hips").transform.position;
		yield return new WaitForSeconds(2.0f);
		Vector3 finish_pos = transform.Find("mixamorig:Hips").transform.position;
		long_fly = Vector3.Distance(start_pos,finish_pos);
		if(long_fly>3.8f && LevelData.LevelMode==1) 
		{
			player.GetComponent<player_contr>().message_send(17);
			player.GetComponent<player_contr>().long_fly_plus();
		}
		
		Debug.Log(long_fly);
		
	}
	
	/// <summary>
	/// The writing side sends only Health and every reader overwrites its copy, so the send and
	/// receive order must stay one value each.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
	
		if(stream.isWriting){
		
			stream.SendNext(Health);
		
		}
		else {
		
			Health = (int)stream.ReceiveNext();
		
		}
	
	}
	
	private Transform eyes;
	private Transform hit_point;
	private NavMeshAgent agent;
	private Animator animator;
	private GameObject[] players;
	private GameObject player;
	private Quaternion rot;
	
	private bool getting_crit = false;
	
	/// <summary>
	/// Runs on every IK pass, turning the head toward the object tagged "look_at": overall weight
	/// 0.5, body 0.2, head, eyes and clamp 1.
	/// </summary>
	void OnAnimatorIK(){
	
		var look_at = GameObject.FindGameObjectWithTag("look_at");
		GetComponent<Animator>().SetLookAtPosition(look_at.transform.position);
		GetComponent<Animator>().SetLookAtWeight(0.5f, 0.2f, 1, 1, 1);
	
	}
	
	/// <summary>
	/// Copied from LevelData in Start. It chooses the blood effects and the blood texture.
	/// </summary>
	private bool BrutalMode;
	
	public Texture blood_texture;
	public GameObject hit_effect;
	public GameObject hit_effect_crit;
	
	public GameObject hit_effect_blood;
	public GameObject hit_effect_crit_blood;
	
	public GameObject hit_display;
	public GameObject blood_example;
	
	/// <summary>
	/// True for the 0.2 s hit reaction. It blocks a second get_hit from starting and stops
	/// damage_func from landing a strike meanwhile.
	/// </summary>
	private bool Hit_me;
	IEnumerator get_hit(){
	
		Hit_me = true;
		// The int overload gives 0..9, so 6..9 (4 in 10) plays "get_hit" and 0..5 (6 in 10) plays
		// "get_hit2".
		float lucky_hit = Random.Range(0, 10);
		if(lucky_hit>5) GetComponent<Animator>().SetBool("get_hit", true);
		else GetComponent<Animator>().SetBool("get_hit2", true);
		
		// 0..4, so in brutal mode a hit leaves a blood decal 1 time in 5.
		int hit_blood = Random.Range(0,5);
		
		if(BrutalMode) if(hit_blood==0)
		{
			GameObject blood = Instantiate(blood_example, transform.position, transform.rotation) as GameObject;
			// Pins the decal to height 0.098 whatever the body height, and gives it a random scale
			// of 0.55 to 1.25 per axis and a yaw of 10 to 349.
			blood.transform.position = new Vector3(blood.transform.position.x, 0.098f, blood.transform.position.z);
			blood.transform.localScale = new Vector3(Random.Range(0.55f,1.25f), Random.Range(0.55f,1.25f), Random.Range(0.55f,1.25f));
			blood.transform.localRotation = Quaternion.Euler(blood.transform.localRotation.x, Random.Range(10,350), blood.transform.localRotation.z);
			
			// Reading .material gives this renderer its own material instance, so only this enemy
			// shows the blood texture.
			transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = blood_texture;
			
		}
		
		// Both hit bools are cleared together, whichever one was set.
		yield return new WaitForSeconds(0.2f);
		Hit_me = false;
		GetComponent<Animator>().SetBool("get_hit", false);
		GetComponent<Animator>().SetBool("get_hit2", false);
	
	}
	
	
	/// <summary>
	/// True from the start of an attack until 0.7 s later. It blocks a new punch_or_kick and holds
	/// the run animation off.
	/// </summary>
	private bool Attack_mode;
	IEnumerator punch_or_kick(){
	
		// Clears the previous attack's bools first, so the new true value is seen as a fresh
		// change.
		animator.SetBool("hit_l", false);
		animator.SetBool("hit_r", false);
		animator.SetBool("hit_kick", false);
		
		animator.SetInteger("attack_type", Random.Range(0, 3));
		Attack_mode = true;
		
		// 1..3 inclusive, so each branch below is reachable and exactly one attack bool is raised.
		float lucky_hit = Random.Range(1, 4);
		if(lucky_hit == 1) animator.SetBool("hit_l", true);
		else if(lucky_hit == 2) animator.SetBool("hit_r", true);
		else if(lucky_hit == 3) animator.SetBool("hit_kick", true);
		
		yield return new WaitForSeconds(0.2f);
		animator.SetBool("hit_l", false);
		animator.SetBool("hit_r", false);
		animator.SetBool("hit_kick", false);
	
		yield return new WaitForSeconds(0.5f);
		// Clearing Damaging here lets damage_func land the next strike, so at most one strike
		// lands per attack cycle.
		Damaging = false;
		Attack_mode = false;
	
	}
	
	/// <summary>
	/// Switches the material to the Standard shader's fade blending, then ramps alpha down. Alpha
	/// is 1-0.05*d for d = 0..21: 1.0, 0.95, … 0 at d=20 and -0.05 at d=21, over roughly 22 × 0.016
	/// s.
	/// </summary>
	IEnumerator hide_part_body(SkinnedMeshRenderer m){
	
		m.material.shader = Shader.Find("Standard");
		m.material.SetFloat("_Mode", 2);
		m.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
		m.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
		m.material.SetInt("_ZWrite", 0);
		m.material.DisableKeyword("_ALPHATEST_ON");
		m.material.EnableKeyword("_ALPHABLEND_ON");
		m.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
		m.material.renderQueue = 3000;
		
		float lerping = 1;
		for(var d = 0; d < 22; d++){
			
			lerping = 1-0.05f*(d);
			m.material.color = new Color(0.8f, 0.8f, 0.8f, lerping);
			yield return new WaitForSeconds(0.016f);
		
		}
	
	}
	
	/// <summary>
	/// Same fade as hide_part_body, but it goes through the renderer's materials one after another,
	/// 22 steps of 0.006 s each, not in parallel.
	/// </summary>
	IEnumerator hide_part_body_items(MeshRenderer m){
	
		Material[] all_mats = m.materials;
		
		foreach(Material mm in all_mats){
		
			mm.shader = Shader.Find("Standard");
			mm.SetFloat("_Mode", 2);
			mm.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			mm.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			mm.SetInt("_ZWrite", 0);
			mm.DisableKeyword("_ALPHATEST_ON");
			mm.EnableKeyword("_ALPHABLEND_ON");
			mm.DisableKeyword("_ALPHAPREMULTIPLY_ON");
			mm.renderQueue = 3000;
			
			float lerping = 1;
			for(var d = 0; d < 22; d++){
				
				lerping = 1-0.05f*(d);
				mm.color = new Color(0.8f, 0.8f, 0.8f, lerping);
				yield return new WaitForSeconds(0.006f);
			
			}
		
		}
	
	}
	
	/// <summary>
	/// Marks the body hidden, then waits 8 s. It collects every child renderer, including gear
	/// parented in Start. After another 0.5 s it starts the fades with shadows off, and destroys
	/// the whole object 1.5 s after that, about 10 s after death.
	/// </summary>
	IEnumerator hide_body(){
	
		Hidden = true;
		yield return new WaitForSeconds(8.0f);
		SkinnedMeshRenderer[] parts = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		MeshRenderer[] items = gameObject.GetComponentsInChildren<MeshRenderer>();
		
		yield return new WaitForSeconds(0.5f);
		foreach(SkinnedMeshRenderer m in parts){
		
			m.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			StartCoroutine(hide_part_body(m));
		
		}
		
		foreach(MeshRenderer m in items){
		
			m.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			StartCoroutine(hide_part_body_items(m));
		
		}
		
		
		
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);
	
	}
	
	
	/// <summary>
	/// Keeps hide_body from being started twice.
	/// </summary>
	private bool Hidden;
	
	
	/// <summary>
	/// kill_me is called every frame while Health &lt;= 0, and this flag makes its body run once.
	/// </summary>
	private bool Dead;
	/// <summary>
	/// Started by name, and skipped while a hit reaction is already playing.
	/// </summary>
	public void anim_get_hit(){
	
		if(!Hit_me) StartCoroutine("get_hit");
	
	}
	
	/// <summary>
	/// Set when damage_func evaluates a strike, even one that misses by distance. It is cleared
	/// only at the end of punch_or_kick.
	/// </summary>
	private bool Damaging;
	
	
	/// <summary>
	/// Plays one of Sound_hit[0..5] unless the source is busy, so that array needs at least six
	/// clips. After 0.16 s, Random.Range(1,3) gives 1 or 2, so the scream plays half the time.
	/// </summary>
	IEnumerator voice_hit(){
	
		GLOBAL_load_hit_audio GL_load_hit_audio = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>();
		
		if(!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().clip = GL_load_hit_audio.Sound_hit[Random.Range(0,6)];
			GetComponent<AudioSource>().Play();
		}
		
		yield return new WaitForSeconds(0.16f);
		
		int ver = Random.Range(1,3);
		if(ver==1) transform.Find("Voice").GetComponent<voice_script>().scream_play();
	
	}
	
	
	
	/// <summary>
	/// Pulses the "start" bool on the animator of PLAYER/Target for 0.05 s and disables that
	/// animator 0.35 s later, 0.4 s in total.
	/// </summary>
	IEnumerator camera_shake(){
	
		GameObject.Find("PLAYER/Target").GetComponent<Animator>().enabled = true;
		GameObject.Find("PLAYER/Target").GetComponent<Animator>().SetBool("start", true);
		yield return new WaitForSeconds(0.05f);
		GameObject.Find("PLAYER/Target").GetComponent<Animator>().SetBool("start", false);
		yield return new WaitForSeconds(0.35f);
		GameObject.Find("PLAYER/Target").GetComponent<Animator>().enabled = false;
	
	}
	
	/// <summary>
	/// Visual only: Health is untouched. A crit doubles the shown number to match Damage_To_Me, so
	/// 9 displays as 18.
	/// </summary>
	[PunRPC]
	public void Damage_To_Me_Show(int dmge, bool make_crit){
	
		GameObject hit_p;
		
		if(make_crit){
		
			// Doubles only this local copy, for display.
			dmge*=2;
			GameObject.Find("PLAYER").GetComponent<player_contr>().message_send(7);
			StartCoroutine("camera_shake");
			// Crit effects spawn at +1.4 height with ±0.25 x/z jitter. The number popup spawns
			// around +1.8, and brutal mode swaps in the blood variant.
			if(!BrutalMode)hit_p = Instantiate(hit_effect_crit, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+1.4f,transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			else hit_p = Instantiate(hit_effect_crit_blood, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+1.4f,transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			GameObject hit_displayy = Instantiate(hit_display, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+1.8f+Random.Range(-0.25f,0.25f),transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			// Appending string.Empty turns the int into its text, for example 18 → "18".
			hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().text = dmge+string.Empty;
			hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize = hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize*1;
			// Crit numbers keep their font size and are tinted yellow. Normal numbers below shrink
			// to 80% and spawn their effect around +0.7 height.
			hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().color = new Color(0.95f, 1.0f, 0.0f, 1.0f);
		
		} else {
			
			if(!BrutalMode)hit_p = Instantiate(hit_effect, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+0.7f+Random.Range(-0.25f,0.25f),transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			else hit_p = Instantiate(hit_effect_blood, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+0.7f+Random.Range(-0.25f,0.25f),transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			GameObject hit_displayy = Instantiate(hit_display, new Vector3(transform.position.x+Random.Range(-0.25f,0.25f),transform.position.y+1.8f+Random.Range(-0.25f,0.25f),transform.position.z+Random.Range(-0.25f,0.25f)), transform.rotation) as GameObject;
			hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().text = dmge+string.Empty;
			hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize = (int)(hit_displayy.transform.FindChild("Counter/Text").GetComponent<Text>().fontSize*0.8f);
		
		}
	
	}
	
	/// <summary>
	/// Applies an incoming hit. A crit doubles it, for example 12 → 24, and plays the crit clip.
	/// getting_crit is reset on every call, so only the last hit decides the death push in kill_me.
	/// </summary>
	[PunRPC]
	public void Damage_To_Me(int dmge, bool make_crit){
	
		getting_crit = false;
		if(make_crit){
			
			dmge*=2;
			getting_crit = true;
			
			GLOBAL_load_hit_audio GL_load_hit_audio = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>();
			
			GetComponent<AudioSource>().clip = GL_load_hit_audio.Sound_crit;
			GetComponent<AudioSource>().Play();
					
		} 
		
		// Health may go below zero; Update treats any value <= 0 as death.
		Health-=dmge;
		
		anim_get_hit();
		// Restarting by name means rapid hits restart the voice timing instead of stacking
		// overlapping voice coroutines.
		StopCoroutine("voice_hit");
		StartCoroutine("voice_hit");
	
	}
	
	private float dist_to_player; 
	private float dist_to_walk; 
	
	/// <summary>
	/// Caches the agent, animator and child transforms that Update and damage_func use every frame,
	/// then sets stats and gear.
	/// </summary>
	void Start () {
	
		BrutalMode = LevelData.BrutalMode;
		
		Rigidbody[] rigids = GetComponentsInChildren<Rigidbody>();
		// Every child rigidbody except the root's is made kinematic, so the ragdoll bones follow
		// the animation until kill_me releases them.
		foreach(Rigidbody rb in rigids) if(rb != GetComponent<Rigidbody>()) rb.isKinematic = true;
		agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animator>();
		
		eyes = transform.Find("Target");
		hit_point = transform.Find("Hit").transform;
		rot = Quaternion.identity;
		
		animator.speed = 0.95f;
		
		// Non-boss tiers are cumulative because they test Diff > n: Diff 4 runs the 2, 3 and 4
		// blocks, ending at 50/17 with weapon, shield and helmet. Diff 1 gives 22/6. Diff 0 or
		// less keeps the field defaults 45/8.
		if(!Boss){
			
			transform.Find("Voice").GetComponent<AudioSource>().pitch = Random.Range(0.75f, 1.2f);
			GLOBAL_items GL_items = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>();
			int Diff = GameObject.Find("Spawn").GetComponent<spawner>().Difficulty;
			
			Transform dummy_head = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/dummy_head").transform;
			Transform dummy_weapon = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand/dummy_weapon").transform;
			Transform dummy_shield = transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:LeftShoulder/mixamorig:LeftArm/mixamorig:LeftForeArm/dummy_shield").transform;
			
			if(Diff == 1){
				
				Health = 22;
				Damage = 6;
			
			}
			
			if(Diff>1){
				Health = 35;
				Damage = 11;
			
				// -1..5: -1 (1 in 7) means unarmed, and 0..5 index Weapons, which needs at least
				// six entries.
				int randWeapon = Random.Range(-1,6);
				if(randWeapon>=0){
				
					GetComponent<Animator>().SetBool("weapon", true);
					
					GameObject weapon = Instantiate(GL_items.Weapons[randWeapon], dummy_weapon.position, dummy_weapon.rotation) as GameObject;
					weapon.transform.SetParent(dummy_weapon);
				
				}
			}
			
			if(Diff>2){
				Health = 45;
				Damage = 15;
			
				// Indexes 0..4, so Shields needs at least five entries.
				int randShield = Random.Range(0,5);
					
				GameObject shield = Instantiate(GL_items.Shields[randShield], dummy_shield.position, dummy_shield.rotation) as GameObject;
				shield.transform.SetParent(dummy_shield);
			
			}
			
			if(Diff>3){
				Health = 50;
				Damage = 17;
				
				// Indexes 0..8, so Helmets needs at least nine entries.
				int randHelmet = Random.Range(0,9);
					
				GameObject helmet = Instantiate(GL_items.Helmets[randHelmet], dummy_head.position, dummy_head.rotation) as GameObject;
				helmet.transform.SetParent(dummy_head);
				
			}
		
		} else 
		
		Health = LevelData.LevelDifficulty * 1000;
	
		// Set for bosses and non-bosses alike, after the tier setup.
		transform.Find("Voice").GetComponent<AudioSource>().volume = 0.75f;
		
	}
	
	
	void kill_me(){
	
		if(!Dead){
			
			Dead = true;
			
			StartCoroutine("LongFlyCounter");
			
			transform.Find("Voice").GetComponent<voice_script>().scream_play();
			
			// 0..34: 0 weapon, 1 helmet, 2 shield, 3 medkit, 4..10 coins (7 in 35, 20%), 11..34
			// nothing. Drops happen only in LevelMode 1.
			int rnd_item = Random.Range(0,35);
			// Loot below spawns only offline.
			bool online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
			
			if(BrutalMode){
			
			GameObject blood = Instantiate(blood_example, transform.position, transform.rotation) as GameObject;
			blood.transform.position = new Vector3(blood.transform.position.x, 0.098f, blood.transform.position.z);
			blood.transform.localScale = new Vector3(Random.Range(0.55f,1.25f), Random.Range(0.55f,1.25f), Random.Range(0.55f,1.25f));
			blood.transform.localRotation = Quaternion.Euler(blood.transform.localRotation.x, Random.Range(10,350), blood.transform.localRotation.z);
			
			transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = blood_texture;
			
			}
			
			if(LevelData.LevelMode == 1){
				
				if(rnd_item==0){
				
				// The exclusive upper bound widens the pickup pool with difficulty, for example
				// difficulty 2 draws Weapons[0..5].
				int range = 0;
				if(LevelData.LevelDifficulty==1)range = 3;
				if(LevelData.LevelDifficulty==2)range = 6;
				if(LevelData.LevelDifficulty==3)range = 10;
				if(LevelData.LevelDifficulty==4)range = 14;
				
					if(!online) { GameObject weapon = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().Weapons[Random.Range(0, range)], 
						new Vector3(transform.position.x,transform.position.y+1.7f,transform.position.z), transform.localRotation) as GameObject; 
						weapon.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 1, ForceMode.Impulse);
						weapon.tag = "item";
					}
					
				} else if(rnd_item==1){
					
					int range = 0;
					if(LevelData.LevelDifficulty==1)range = 2;
					if(LevelData.LevelDifficulty==2)range = 4;
					if(LevelData.LevelDifficulty==3)range = 5;
					if(LevelData.LevelDifficulty==4)range = 8;
					
					if(!online) { GameObject helmet = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().Helmets[Random.Range(0, range)], 
						new Vector3(transform.position.x,transform.position.y+1.7f,transform.position.z), transform.localRotation) as GameObject; 
						helmet.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 1, ForceMode.Impulse);
						helmet.tag = "item";
					}
					
				} else if(rnd_item==2){
				
					int range = 0;
					if(LevelData.LevelDifficulty==1)range = 1;
					if(LevelData.LevelDifficulty==2)range = 2;
					if(LevelData.LevelDifficulty==3)range = 3;
					if(LevelData.LevelDifficulty==4)range = 4;
					
					if(!online) { GameObject shield = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_pickup_items>().Shields[Random.Range(0, range)], 
						new Vector3(transform.position.x,transform.position.y+1.7f,transform.position.z), transform.localRotation) as GameObject;
						shield.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 1, ForceMode.Impulse);
						shield.tag = "item";
					}
					
				} else if(rnd_item==3){
				
					if(!online) { GameObject medkit = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Medkit, 
						new Vector3(transform.position.x+Random.Range(-0.2f, 0.2f),transform.position.y+1.7f,transform.position.z), transform.localRotation) as GameObject; 
						medkit.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 1, ForceMode.Impulse);
						medkit.tag = "item";
					}
					
					
				} else if(rnd_item>3 && rnd_item<=10){
				
					// Coins range from 1 to personal_naviki[9]+1, for example personal_naviki[9] =
					// 2 gives 1..3 coins.
					int coin_count = Random.Range(0, GameObject.Find("PLAYER").GetComponent<player_contr>().personal_naviki[9]+1);
					coin_count++;
					
					for(int i=0;i<coin_count;i++){
						if(!online) { GameObject coin = Instantiate(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Coin, 
							new Vector3(transform.position.x+Random.Range(-0.2f, 0.2f),transform.position.y+1.7f,transform.position.z), transform.localRotation) as GameObject; 
							coin.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 1, ForceMode.Impulse);
							coin.tag = "item";
						}
					}
					
				}
			
			}
			
			
			// Removing the collider, root rigidbody and agent and disabling the animator hands the
			// body over to the ragdoll bones.
			transform.tag = "Untagged";
			Destroy(GetComponent<Collider>());
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<NavMeshAgent>());
			GetComponent<Animator>().enabled = false;
			
			
			float dir_fly = 0.0f;
			
			// Crit kills push harder: an impulse of 45 against 30, applied backward on the hips.
			if(getting_crit) dir_fly = 45; else dir_fly = 30;
			
			Rigidbody[] rigids = GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody rb in rigids) if(rb != GetComponent<Rigidbody>()) rb.isKinematic = false;
			transform.Find("mixamorig:Hips").GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * dir_fly, ForceMode.Impulse);
			
			if(!Hidden) {
				
				StartCoroutine("hide_body");
			
			}
		
			
		} 
	
	}
	
	/// <summary>
	/// Strikes land only when the animator's "damage" value is above 0.7, no hit reaction is
	/// playing, Damaging is clear, and hit_point is within 0.52 of the root. Offline the target's
	/// player_contr is called directly; online it goes through an RPC to all.
	/// </summary>
	private void damage_func(){
		
		players = GameObject.FindGameObjectsWithTag("Player");
		if(!player || !player.GetComponent<Collider>().enabled) {
			if(players.Length>0) player = players[Random.Range(0, players.Length)];
		}
		
		float attack_state = animator.GetFloat("damage");
		
		
		if(attack_state>0.7f && !Hit_me) if(!Damaging) {
			
			Damaging = true;
			
			Vector3 head_pos = new Vector3(hit_point.transform.position.x, hit_point.transform.position.y, hit_point.transform.position.z); 
			Vector3 my_pos = new Vector3(transform.position.x, transform.position.y, transform.position.z); 
			float dist_to_me = Vector3.Distance(head_pos, my_pos);
		
			if(dist_to_me<0.52f){
			
				int Hit;
				// For example Damage 11 gives 10..13. Bosses ignore Damage and roll 12..23.
				if(!Boss) Hit = Damage+Random.Range(-1,3);
				else Hit = Random.Range(12,24);
				
				if(!GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled){
					
					player.GetComponent<player_contr>().Your_Damage(Hit);
					
				} else {
				
					PhotonView photonView = PhotonView.Get(player);
					// Not buffered: a player joining later must not take strikes that already landed.
					photonView.RPC("Your_Damage", PhotonTargets.All, Hit);
				
				}
				
				GLOBAL_load_hit_audio GL_load_hit_audio = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>();
			
				GetComponent<AudioSource>().clip = GL_load_hit_audio.Sound_hit[Random.Range(0,6)];
				GetComponent<AudioSource>().Play();		
				
			} 
			
		
		}
	
	}
	
	/// <summary>
	/// Handles death and the low-health texture first. Then, when offline or on the master client,
	/// it runs targeting, movement and attacks.
	/// </summary>
	void Update () {
	
		if(Health<=0){
		
			kill_me();
		
		} else if(Health<=10){
			
			// At 1..10 health the brutal-mode blood texture appears before death.
			if(BrutalMode) transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = blood_texture;
			
		}
	
		if(!GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled || PhotonNetwork.isMasterClient) {
			
			players = GameObject.FindGameObjectsWithTag("Player");
			// Retargets when there is no target or the target's collider is disabled, choosing at
			// random among the tagged players.
			if(!player || !player.GetComponent<Collider>().enabled) {
				if(players.Length>0) player = players[Random.Range(0, players.Length)];
			}
			
			if(Health<=0) kill_me(); else 
			
			if(player && player.GetComponent<Collider>().enabled && !player.GetComponent<player_contr>().Finished){
			
				damage_func();
				// Aims the eyes 0.93 above the target's position. An attack starts only if the
				// ray's first hit is a Player within 0.7 and no attack is already running.
				eyes.LookAt(new Vector3(player.transform.position.x, player.transform.position.y+0.93f, player.transform.position.z));
				RaycastHit hit;
				if (Physics.Raycast (eyes.position, eyes.forward, out hit))
				{
					
					if(hit.collider.tag == "Player"){
					
						dist_to_walk = 0.5f;
						
						dist_to_player = Vector3.Distance(transform.position, player.transform.position);
						if(!Attack_mode) if(dist_to_player<0.7f) {
							
							StartCoroutine("punch_or_kick");
						
						}
						
					} else dist_to_walk = 0.5f;
				
				}
				
				agent.enabled = true;
				// The agent is re-enabled every frame, and the destination's height is flattened
				// to 0.
				agent.destination = new Vector3(player.transform.position.x, 0.0f, player.transform.position.z);
				if(agent.enabled) {
				
				rot = Quaternion.identity;
				
				// LookRotation needs a non-zero direction, so rot stays identity when the steering
				// target is the current position. The Slerp turns at deltaTime × 4 per frame.
				if((agent.steeringTarget-transform.position)!=Vector3.zero){
				
					rot = Quaternion.LookRotation(agent.steeringTarget-transform.position);
					
				} 
				
				transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 4);
				
				
				
					// Runs only while more than 0.5 from the destination and not attacking.
					if(agent.remainingDistance>dist_to_walk && !Attack_mode){
					
						animator.SetBool("run", true);
					
					} else {
					
						animator.SetBool("run", false);
					
					}
				
				} 
			
			} else {
				
				// With no usable target, or once it has finished, the run and attack bools are
				// cleared so the enemy idles.
				animator.SetBool("run", false);
				animator.SetBool("hit_l", false);
				animator.SetBool("hit_r", false);
				animator.SetBool("hit_kick", false);
				
			} 
		
		}
		
		// With networking on, damage_func also runs here on every client, including the master,
		// which already called it above. Damaging limits each client to one strike per window.
		if(GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled) damage_func();
		
	}
	
}
