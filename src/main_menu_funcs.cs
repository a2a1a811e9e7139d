/*
 * Runs the main menu: it switches which menu window is shown, fills the shop grid with weapon,
 * shield or helmet rows, and locks or prices each row against the player's level and balance read
 * from a local SQLite file. It also slides a cover panel across the screen before loading a scene
 * or quitting. Start turns camera bloom on or off from stored settings, unlocks the cursor and
 * registers default keyboard and joystick bindings before Controls.load runs. Every frame, Update
 * reloads the stored settings and sets sfx, music and voice volumes on each audio source routed
 * through a mixer of the matching name. choose_inv_mode and open_window take an integer code and
 * rebuild their part of the screen on each call; the only state kept between calls is items_mode
 * and the cached level and balance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Data;
using Mono.Data.Sqlite;

public class main_menu_funcs : MonoBehaviour
{

	/// <summary>
	/// Cover panel that load_level_throught_loading activates and slides in from the left before a
	/// scene change; nothing in this class hides it again.
	/// </summary>
	public GameObject hide_panel;
	/// <summary>
	/// Clip that sound_on_click assigns to this object's AudioSource.
	/// </summary>
	public AudioClip Sound_menu_click;
	/// <summary>
	/// Menu windows indexed from 0. Codes 1 to 5 in open_window show indices 0 to 4, 11 shows 5, 13
	/// shows 6, 14 shows 7, 16 shows 8, 17 shows 9 and 19 shows 10, so every code works only if the
	/// array holds at least 11 entries.
	/// </summary>
	public GameObject[] windows_menu;
	/// <summary>
	/// Template rows cloned by choose_inv_mode: shop_w_ex for weapons, shop_h_ex for helmets and
	/// shop_s_ex for shields.
	/// </summary>
	public GameObject shop_w_ex;
	public GameObject shop_h_ex;
	public GameObject shop_s_ex;
	/// <summary>
	/// Cached from the user_data row with id 1 on each choose_inv_mode call; both keep their
	/// previous values if that query returns no row.
	/// </summary>
	private int player_level;
	private int player_balance;
	/// <summary>
	/// Last shop category shown: 1 for weapons, 2 for shields, 3 for helmets. It changes only when
	/// mode is one of those, so any other mode clears the grid and leaves the old value.
	/// </summary>
	public int items_mode = 1;

	/// <summary>
	/// Reuses the one AudioSource on this object, so a click that arrives while the clip is still
	/// playing restarts it from the beginning.
	/// </summary>
	public void sound_on_click()
	{
		gameObject.GetComponent<AudioSource>().clip = Sound_menu_click;	
		gameObject.GetComponent<AudioSource>().Play();	
	}

	// меняет инвентарь 
	public void choose_inv_mode(int mode)
	{
		// The templates are hidden so they never show in the grid; each clone is activated on its
		// own further down.
		shop_w_ex.SetActive(false);
		shop_h_ex.SetActive(false);
		shop_s_ex.SetActive(false);
		GLOBAL_items GLOBAL_items_script = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items> ();
		GameObject shop_item;
		// Rows built by an earlier call are destroyed first, so categories never mix. Clones copy
		// their template's tag, so rows are found here only if the templates carry the
		// shop_item_in_menu tag.
		GameObject[] shop_items = GameObject.FindGameObjectsWithTag("shop_item_in_menu");
		foreach (GameObject shop_item_destroyer in shop_items)
		{Destroy(shop_item_destroyer.gameObject);}
		// All three category markers are cleared, and the chosen branch then re-enables only its
		// own.
		GameObject.Find("CANVAS_MENU/window_shop/shop_info/weapon/selected").GetComponent<Image>().enabled = false;
		GameObject.Find("CANVAS_MENU/window_shop/shop_info/shield/selected").GetComponent<Image>().enabled = false;
		GameObject.Find("CANVAS_MENU/window_shop/shop_info/helmet/selected").GetComponent<Image>().enabled = false;
		// The database file sits under StreamingAssets in Application.dataPath. The using blocks
		// open and close it on every call.
		string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/main.sqlite";
		using(IDbConnection dbconn = new SqliteConnection(conn))
		{
			dbconn.Open();
			string sqlQuery = string.Empty;
			sqlQuery = "SELECT level, balance FROM user_data WHERE id = 1";
			using(IDbCommand dbcmd = dbconn.CreateCommand())
			{
				dbcmd.CommandText = sqlQuery;
				using(IDataReader reader = dbcmd.ExecuteReader())
				{
					// If more than one row matched, the values from the last row are kept.
					while(reader.Read())
					{
						player_level = reader.GetInt32(0);
						player_balance = reader.GetInt32(1);
					}
				}
			}
		}
		// All three modes follow the same steps with their own numbers. Weapons cost param × 15
		// and, from index 3 on, need level index × 2. Shields cost param × 20 and, from index 1
		// on, need index × 6. Helmets cost param × 20 and, from index 2 on, need index × 3.
		if (mode == 1)
		{
			GameObject.Find("CANVAS_MENU/window_shop/shop_info/weapon/selected").GetComponent<Image>().enabled = true;
			items_mode = 1;
			int i1 = 0;
			// The loop walks the icon list but reads Weapons_param with the same counter, so the
			// two lists must line up entry for entry.
			foreach (Sprite item_icon in GLOBAL_items_script.Weapons_icons)
			{
				shop_item = (GameObject)Instantiate(shop_w_ex);
				shop_item.transform.SetParent (GameObject.Find("CANVAS_MENU/window_shop/Shop/Panel").transform);
				// Scale and rotation are reset after parenting because SetParent keeps the world
				// transform by default, which could leave the clone scaled to fit the canvas.
				shop_item.transform.localScale = new Vector3(1f,1f,1f);
				shop_item.transform.localRotation = Quaternion.Euler(0f,0f,0f);
				shop_item.transform.SetAsLastSibling();
				shop_item.GetComponent<inventory_item>().item_type = "weapon";
				// Item ids start at 1, one more than the list index.
				shop_item.GetComponent<inventory_item>().item_id = i1 + 1;				
				// Example: a weapon param of 4 gives a price of 60, and the row shows "+4" and
				// "60".
				shop_item.GetComponent<inventory_item>().item_price = GLOBAL_items_script.Weapons_param[i1] * 15;
				shop_item.transform.Find("pic").GetComponent<Image>().sprite = GLOBAL_items_script.Weapons_icons[i1];
				shop_item.transform.Find("param").GetComponent<Text>().text = "+" + GLOBAL_items_script.Weapons_param[i1];
				shop_item.transform.Find("money").GetComponent<Text>().text = GLOBAL_items_script.Weapons_param[i1] * 15 + string.Empty;
				shop_item.SetActive(true);
				// Example: at player level 7, index 3 needs level 6 and is open, while index 4
				// needs 8 and stays locked with 8 on its badge. Indices 0 to 2 are never
				// level-locked.
				if (i1 > 2)
				{
					if(player_level < i1 * 2)
					{
						shop_item.GetComponent<Button>().interactable = false;
						shop_item.transform.Find("closed/lvl").GetComponent<Text>().text = i1 * 2 + string.Empty;
						// The closed overlay is shown or hidden through the alpha of every
						// CanvasRenderer under it rather than by deactivating it.
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(1);
						}
					}
					else
					{
						shop_item.GetComponent<Button>().interactable = true;
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(0);
						}
					}
				}
				else
				{
					shop_item.GetComponent<Button>().interactable = true;
					CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
					foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
					{
						CanvasRendererComponent.SetAlpha(0);
					}
				}
				// The balance check runs last and can only disable a button. An unaffordable item
				// is therefore disabled even when its level lock is open, and its lock overlay
				// stays hidden.
				if(player_balance < shop_item.GetComponent<inventory_item>().item_price)
				{
					shop_item.GetComponent<Button>().interactable = false;
				}
				i1++;
			}
		}
		else if (mode == 2)
		{
			GameObject.Find("CANVAS_MENU/window_shop/shop_info/shield/selected").GetComponent<Image>().enabled = true;
			items_mode = 2;	
			int i2 = 0;
			foreach (Sprite item_icon in GLOBAL_items_script.Shields_icons)
			{
				shop_item = (GameObject)Instantiate(shop_s_ex);
				shop_item.transform.SetParent (GameObject.Find("CANVAS_MENU/window_shop/Shop/Panel").transform);
				shop_item.transform.localScale = new Vector3(1f,1f,1f);
				shop_item.transform.localRotation = Quaternion.Euler(0f,0f,0f);
				shop_item.transform.SetAsLastSibling();
				shop_item.GetComponent<inventory_item>().item_type = "shield";
				shop_item.GetComponent<inventory_item>().item_id = i2 + 1;				
				shop_item.GetComponent<inventory_item>().item_price = GLOBAL_items_script.Shields_param[i2] * 20;
				shop_item.transform.Find("pic").GetComponent<Image>().sprite = GLOBAL_items_script.Shields_icons[i2];
				shop_item.transform.Find("param").GetComponent<Text>().text = "+" + GLOBAL_items_script.Shields_param[i2];
				shop_item.transform.Find("money").GetComponent<Text>().text = GLOBAL_items_script.Shields_param[i2] * 20 + string.Empty;
				shop_item.SetActive(true);
				// Example: at level 10, shield index 1 needs level 6 and is open, while index 2
				// needs 12 and is locked. Index 0 is always level-open.
				if (i2 > 0)
				{
					if(player_level < i2 * 6)
					{
						shop_item.GetComponent<Button>().interactable = false;
						shop_item.transform.Find("closed/lvl").GetComponent<Text>().text = i2 * 6 + string.Empty;
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(1);
						}
					}
					else
					{
						shop_item.GetComponent<Button>().interactable = true;
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(0);
						}
					}
				}
				else
				{
					shop_item.GetComponent<Button>().interactable = true;
					CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
					foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
					{
						CanvasRendererComponent.SetAlpha(0);
					}
				}
				if(player_balance < shop_item.GetComponent<inventory_item>().item_price)
				{
					shop_item.GetComponent<Button>().interactable = false;
				}
				i2++;
			}
		}
		else if (mode == 3)
		{
			GameObject.Find("CANVAS_MENU/window_shop/shop_info/helmet/selected").GetComponent<Image>().enabled = true;
			items_mode = 3;	
			int i3 = 0;
			foreach (Sprite item_icon in GLOBAL_items_script.Helmets_icons)
			{
				shop_item = (GameObject)Instantiate(shop_h_ex);
				shop_item.transform.SetParent (GameObject.Find("CANVAS_MENU/window_shop/Shop/Panel").transform);
				shop_item.transform.localScale = new Vector3(1f,1f,1f);
				shop_item.transform.localRotation = Quaternion.Euler(0f,0f,0f);
				shop_item.transform.SetAsLastSibling();
				shop_item.GetComponent<inventory_item>().item_type = "helmet";
				shop_item.GetComponent<inventory_item>().item_id = i3 + 1;				
				shop_item.GetComponent<inventory_item>().item_price = GLOBAL_items_script.Helmets_param[i3] * 20;
				shop_item.transform.Find("pic").GetComponent<Image>().sprite = GLOBAL_items_script.Helmets_icons[i3];
				shop_item.transform.Find("param").GetComponent<Text>().text = "+" + GLOBAL_items_script.Helmets_param[i3];
				shop_item.transform.Find("money").GetComponent<Text>().text = GLOBAL_items_script.Helmets_param[i3] * 20 + string.Empty;
				shop_item.SetActive(true);
				// Example: at level 5, helmet index 2 needs level 6 and is locked with 6 on its
				// badge. Indices 0 and 1 are always level-open.
				if (i3 > 1)
				{
					if(player_level < i3 * 3)
					{
						shop_item.GetComponent<Button>().interactable = false;
						shop_item.transform.Find("closed/lvl").GetComponent<Text>().text = i3 * 3 + string.Empty;
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(1);
						}
					}
					else
					{
						shop_item.GetComponent<Button>().interactable = true;
						CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
						foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
						{
							CanvasRendererComponent.SetAlpha(0);
						}
					}
				}
				else
				{
					shop_item.GetComponent<Button>().interactable = true;
					CanvasRenderer[] CanvasRendererComponents = shop_item.transform.Find("closed").GetComponentsInChildren<CanvasRenderer>();
					foreach (CanvasRenderer CanvasRendererComponent in CanvasRendererComponents)
					{
						CanvasRendererComponent.SetAlpha(0);
					}
				}
				if(player_balance < shop_item.GetComponent<inventory_item>().item_price)
				{
					shop_item.GetComponent<Button>().interactable = false;
				}
				i3++;
			}
		}
	}

	// открывает окна в гл.меню
	public void open_window(int punkt)
	{
		// Each window code hides every window except its target, then activates the target, so
		// exactly one window at that index stays visible.
		if (punkt == 1)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 0){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[0].SetActive(true);
		}else 
		if (punkt == 2)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 1){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[1].SetActive(true);
		}else 	
		if (punkt == 3)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 2){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[2].SetActive(true);
		}else 
		if (punkt == 4)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 3){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[3].SetActive(true);
		}else
		if (punkt == 5)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 4){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[4].SetActive(true);
		}else
		// запуск сюжетной миссии
		if (punkt == 6)
		{
			// Code 6 loads scene build index 3; codes 7, 8 and 10 load index 2, all through the
			// cover animation.
			StartCoroutine(load_level_throught_loading(3));
		}else
		// запуск одиночной
		if (punkt == 7)
		{
			StartCoroutine(load_level_throught_loading(2));
		}else
		// запуск обучения
		if (punkt == 8)
		{
			// Only this code sets LevelData before loading. Codes 7 and 10 load the same scene
			// with whatever LevelData already holds.
			LevelData.LevelType = 0;
			LevelData.LevelDifficulty = 1;
			StartCoroutine(load_level_throught_loading(2));
		}else
		// запуск multiplayer-арены
		if (punkt == 10)
		{
			StartCoroutine(load_level_throught_loading(2));
		}else
		// выход из игры
		if (punkt == 9)
		{
			// load_level_throught_loading treats -1 as a request to quit instead of loading a
			// scene.
			StartCoroutine(load_level_throught_loading(-1));
		}else
		if (punkt == 11)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 5){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[5].SetActive(true);
		}else
		// сохранение графических настроек
		if (punkt == 12)
		{
			// Each value comes from a game_settings component on a named child of params and is
			// truncated to int before saving.
			GameObject setting_data = GameObject.Find("CANVAS_MENU/window_settings/params");	
			int resolutionsetting_v =     (int)setting_data.transform.FindChild("resolution").GetComponent<game_settings>().value;
			int fullscreensetting_v =     (int)setting_data.transform.FindChild("fullscreen").GetComponent<game_settings>().value;
			int qualitysetting_v =        (int)setting_data.transform.FindChild("quality").GetComponent<game_settings>().value; 
			int bloomsetting_v =          (int)setting_data.transform.FindChild("bloom").GetComponent<game_settings>().value; 
			int language_v =              (int)setting_data.transform.FindChild("language").GetComponent<game_settings>().value; 
			int music_v =                 (int)setting_data.transform.FindChild("music_volume").GetComponent<game_settings>().value; 
			int sfx_v =                   (int)setting_data.transform.FindChild("sfx_volume").GetComponent<game_settings>().value; 
			int voice_v =                 (int)setting_data.transform.FindChild("speech_volume").GetComponent<game_settings>().value; 
			int screen_num_v =            (int)setting_data.transform.FindChild("screen_num").GetComponent<game_settings>().value; 
			GraphicSettings.Save(resolutionsetting_v, fullscreensetting_v, qualitysetting_v, bloomsetting_v, language_v, music_v, sfx_v, voice_v, screen_num_v);							
			// The settings are saved and then read back into GraphicSettings' static fields.
			// Resolution and quality are applied from the values read back, and the current scene
			// (Application.loadedLevel) is then loaded again through the cover animation.
			GraphicSettings.Load();
			GraphicSettings.ApplyResolution(GraphicSettings.resolution_id, GraphicSettings.fullscreen_id);
			GraphicSettings.ApplyQuality(GraphicSettings.quality_id);
			StartCoroutine(load_level_throught_loading(Application.loadedLevel));
		}else
		if (punkt == 13)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 6){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[6].SetActive(true);
		}else
		// выбор арены
		if (punkt == 14)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 7){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[7].SetActive(true);
		}else
		if (punkt == 15)
		{
			// Code 15 hides every window and shows none.
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{
				window.gameObject.SetActive(false);
				i1++;}
		}else
		if (punkt == 16)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 8){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[8].SetActive(true);
		}else
		if (punkt == 17)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 9){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[9].SetActive(true);
		}else
			
		if (punkt == 18)
		{
		}else
		if (punkt == 19)
		{
			int i1 = 0;
			foreach (GameObject window in windows_menu)
			{if (i1 != 10){window.gameObject.SetActive(false);}
				i1++;}
			windows_menu[10].SetActive(true);
		}
	}



	IEnumerator load_level_throught_loading(int load_level)
	{
		// The cursor is locked and hidden for the transition; Start in this class unlocks and
		// shows it again.
		Screen.lockCursor = true;
		Cursor.visible = false;
		// The panel starts at x -2120 and moves 106 per step over 20 steps, so 20 × 106 = 2120
		// brings it to x 0 after about 0.4 seconds (20 × 0.02). The position is then set to 0
		// again directly.
		int pos_x = -2120;
		hide_panel.SetActive(true);
		hide_panel.transform.position = new Vector3 (pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);
		for(int i = 0; i < 20; i++ )
		{
			pos_x = pos_x + 106;
			hide_panel.transform.position = new Vector3 (pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);
			yield return new WaitForSeconds (0.02f);
		}	
		GameObject.Find ("CANVAS_MENU/loading_icon").GetComponent<loading_icon> ().show_icon ();
		hide_panel.transform.position = new Vector3 (0, hide_panel.transform.position.y, hide_panel.transform.position.z);
		// The loading icon stays up for one more second before the quit or the load starts.
		yield return new WaitForSeconds (1f);
		if (load_level == -1)
		{
			Application.Quit ();
		} else
		{
			// The async load is started without waiting on its operation, so the coroutine ends
			// here and the scene switches once loading finishes.
			Application.LoadLevelAsync (load_level);
		}
	}

	void Start ()
	{
		// Steam API init is tried only when SteamManager reports that it is not initialized. A
		// failed init logs nothing, and the menu carries on.
		if (!SteamManager.Initialized) {
			if (Steamworks.SteamAPI.Init())
			{
				Debug.Log ("Инициализирован");
			}
		}
		// bloom_id 1 enables the camera's bloom and 2 disables it; any other value leaves the
		// component as it is.
		if (GraphicSettings.bloom_id == 1)
		{
			GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = true;
		} else
		if (GraphicSettings.bloom_id == 2)
		{
			GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = false;
		}
		// The time scale persists across scenes, so it is reset here so that the menu runs at
		// normal speed whatever the previous scene left behind.
		Time.timeScale = 1;
		Screen.lockCursor = false;
		Cursor.visible = true;
		// The default bindings are registered before Controls.load runs, so whatever that call
		// sets is applied after these defaults.
		InputControl.setKey("Up", KeyCode.UpArrow, new JoystickInput(JoystickButton.Button1, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Down", KeyCode.DownArrow, new JoystickInput(JoystickButton.Button3, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Left", KeyCode.LeftArrow, new JoystickInput(JoystickButton.Button4, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Right", KeyCode.RightArrow, new JoystickInput(JoystickButton.Button2, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Punch left", KeyCode.Q, new JoystickInput(JoystickButton.Button5, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Punch right", KeyCode.W, new JoystickInput(JoystickButton.Button6, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Kick", KeyCode.E, new JoystickInput(JoystickButton.Button8, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Quick select", KeyCode.Space, new JoystickInput(JoystickButton.Button7, Joystick.AllJoysticks, KeyModifier.NoModifier));
		InputControl.setKey("Menu", KeyCode.Escape, new JoystickInput(JoystickButton.Button9, Joystick.AllJoysticks, KeyModifier.NoModifier));
		Controls.load();
	}

	void Update ()
	{
		// The settings are reloaded and every AudioSource in the scene is looked up again on each
		// frame, so a volume saved from the settings window reaches the sources without a scene
		// change.
		GraphicSettings.Load ();
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources)
		{
			// Sources are grouped by the name of their mixer; one with no mixer group is left alone.
			// A stored volume of 0 to 100 maps to 0 to 1, so 75 becomes 0.75.
			if (audioS.outputAudioMixerGroup == null) continue;
			// A mixer name that matches none of the three groups leaves that source's volume
			// unchanged.
			if (audioS.outputAudioMixerGroup.audioMixer.name== "sound_sfx")
			{
				float cur_mixer_volume  = audioS.volume;
				float new_mixer_volume = GraphicSettings.sfx_volume_id / 100f;
				// The volume is written only when it differs from the target computed from the
				// stored settings.
				if (cur_mixer_volume != new_mixer_volume)
				{
					audioS.volume = new_mixer_volume;
				}
			}
			if (audioS.outputAudioMixerGroup.audioMixer.name== "sound_music")
			{
				float cur_mixer_volume  = audioS.volume;
				float new_mixer_volume = GraphicSettings.music_volume_id / 100f;
				if (cur_mixer_volume != new_mixer_volume)
				{
					audioS.volume = new_mixer_volume;
				}
			}
			if (audioS.outputAudioMixerGroup.audioMixer.name== "sound_voice")
			{
				float cur_mixer_volume  = audioS.volume;
				float new_mixer_volume = GraphicSettings.speech_volume_id / 100f;
				if (cur_mixer_volume != new_mixer_volume)
				{
					audioS.volume = new_mixer_volume;
				}
			}
		}
	}
}
