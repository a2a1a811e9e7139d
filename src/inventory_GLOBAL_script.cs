/*
 * Bridges inventory menu UI events to the PLAYER object's player_contr: buttons call glob_invent
 * with a menu number, which opens the panel animation and then switches to one of the windows_menu
 * entries, saves settings, or resets or saves skills. Every public method finds PLAYER by name
 * again before use, so it must exist when a button is pressed. windows_menu is indexed from 0 to
 * 5, so it needs at least six entries.
 */
using UnityEngine;

public class inventory_GLOBAL_script : MonoBehaviour {


		GameObject player;
		
		public GameObject[] windows_menu;
		public Sprite empty_image;

	
	void Start () {
		player = GameObject.Find("PLAYER");
	}




		
		/// <summary>
		/// Replaces whatever clip the player's AudioSource holds with the menu click sound from
		/// _GLOBAL_SCRIPTS and plays it.
		/// </summary>
		public void sound_on_click() {

			player = GameObject.Find("PLAYER");

					player.GetComponent<AudioSource>().clip = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_load_hit_audio>().Sound_menu_click;
					player.GetComponent<AudioSource>().Play();

	}


		public void get_focus() {
				player = GameObject.Find("PLAYER");
				player.GetComponent<player_contr>().get_focus();
	}

		public void glob_activ_main_menu(bool active) {
				player = GameObject.Find("PLAYER");
				player.GetComponent<player_contr>().activation_main_menu_btns(active);
	}

				// Выбор меню в инвентори
				public void glob_invent(int punkt) {

					player = GameObject.Find("PLAYER");

					// The panel's open_window flag is set on every call, including punkt 10 and 11
					// and numbers with no branch.
					GameObject.Find("CANVAS_MENU/Panel").GetComponent<Animator>().SetBool("open_window", true);

			 	 // Punkt 1 highlights its label, hands state 1 to player_contr, and locks and
			 	 // hides the cursor.
			 	 if (punkt == 1) {


						GameObject.Find("CANVAS_MENU/Panel/Punkt1").GetComponent<GUI_Text_Color>().make_white();

						
					player.GetComponent<player_contr>().Game_menu_buttons(1);


						
			 		

		      	    Screen.lockCursor = true;
					Cursor.visible = false;


			} else if (punkt == 2) {

					player.GetComponent<player_contr>().activation_main_menu_btns(false);
					windows_menu[0].SetActive(true);
					player.GetComponent<player_contr>().Game_menu_buttons(2);
			

						// The branches below share one pattern: deactivate every window except one
						// index and show that one, e.g. punkt 2 keeps 0, 3 keeps 1, 4 keeps 2, 5
						// keeps 3, 6 and 7 keep 4, 8 keeps 5 and 9 keeps 2.
						int w = 0;
						foreach(GameObject window in windows_menu) {
	
									if (w != 0) {
									window.gameObject.SetActive(false);
								   }
						

							w++;
						}



			} else if (punkt == 3) {

					player.GetComponent<player_contr>().activation_main_menu_btns(false);
			  	player.GetComponent<player_contr>().Game_menu_buttons(3);

		 	int j = 0;
				foreach(GameObject window in windows_menu) {
	
							if (j != 1) {
							window.gameObject.SetActive(false);
						   }

					j++;
				}

					windows_menu[1].SetActive(true);

			} else if (punkt == 4) {

					player.GetComponent<player_contr>().activation_main_menu_btns(false);
					player.GetComponent<player_contr>().Game_menu_buttons(4);

					int z = 0;
						foreach(GameObject window in windows_menu) {
	
									if (z != 2) {
									window.gameObject.SetActive(false);
								   }
							
							z++;
						}
		
						windows_menu[2].SetActive(true);


			} else if (punkt == 5) {

					player.GetComponent<player_contr>().activation_main_menu_btns(false);
			  		player.GetComponent<player_contr>().Game_menu_buttons(5);

		 	int i = 0;
				foreach(GameObject window in windows_menu) {
				
					
							if (i != 3) {
							window.gameObject.SetActive(false);
						   }


					i++;
				}

				windows_menu[3].SetActive(true);

			} else if (punkt == 6) {
					
					// Shows window 4 like punkt 7 but does not change the player_contr menu state.
					player.GetComponent<player_contr>().activation_main_menu_btns(false);

					int i = 0;
						foreach(GameObject window in windows_menu) {
				
					
									if (i != 4) {
									window.gameObject.SetActive(false);
								   }


							i++;
						}


						windows_menu[4].SetActive(true);


			} else if (punkt == 7) {

					player.GetComponent<player_contr>().activation_main_menu_btns(false);
			  		player.GetComponent<player_contr>().Game_menu_buttons(6);

					int i = 0;
						foreach(GameObject window in windows_menu) {
				
					
							if (i != 4) {
							window.gameObject.SetActive(false);
						   }


					i++;
				}
				windows_menu[4].SetActive(true);

			} else if (punkt == 8) {
					
					player.GetComponent<player_contr>().activation_main_menu_btns(false);

					int i = 0;
						foreach(GameObject window in windows_menu) {
				
					
									if (i != 5) {
									window.gameObject.SetActive(false);
								   }


							i++;
						}


						windows_menu[5].SetActive(true);

			} else if (punkt == 9) {

							// Punkt 9 reads nine game_settings values from the settings window,
							// truncates each float to int and passes them to Save; each named
							// child must exist under params for its lookup to succeed.
							GameObject setting_data = GameObject.Find("CANVAS_MENU/window_settings/params");

							float resolution =  setting_data.transform.FindChild("resolution").GetComponent<game_settings>().value;	
							float fullscreen =  setting_data.transform.FindChild("fullscreen").GetComponent<game_settings>().value;
							float quality =  setting_data.transform.FindChild("quality").GetComponent<game_settings>().value;
							float bloom =  setting_data.transform.FindChild("bloom").GetComponent<game_settings>().value;
						    float language =  setting_data.transform.FindChild("language").GetComponent<game_settings>().value;
						    float music_volume =  setting_data.transform.FindChild("music_volume").GetComponent<game_settings>().value;
						    float sfx_volume =  setting_data.transform.FindChild("sfx_volume").GetComponent<game_settings>().value;
						    float speech_volume =  setting_data.transform.FindChild("speech_volume").GetComponent<game_settings>().value;
							float screen_num =  setting_data.transform.FindChild("screen_num").GetComponent<game_settings>().value;

							    GraphicSettings.Save((int)resolution, (int)fullscreen, (int)quality, (int)bloom, (int)language, (int)music_volume, (int)sfx_volume, (int)speech_volume, (int)screen_num);

								
								// Load runs after Save, and the resolution is applied from the ids
								// GraphicSettings holds after that load.
								GraphicSettings.Load();
								GraphicSettings.ApplyResolution(GraphicSettings.resolution_id, GraphicSettings.fullscreen_id);

						// Bloom id 1 turns the camera effect on and 2 turns it off; any other id
						// leaves it as it was.
						if (GraphicSettings.bloom_id == 1)
						GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = true;
						else if (GraphicSettings.bloom_id == 2)
						GameObject.Find("Main Camera").GetComponent<BloomAndLensFlares>().enabled = false;

						player.GetComponent<player_contr>().activation_main_menu_btns(false);


						int i = 0;
						foreach(GameObject window in windows_menu) {
				
					
									if (i != 2) {
									window.gameObject.SetActive(false);
								   }


							i++;
						}
				windows_menu[2].SetActive(true);

			} else if (punkt == 10) {

						// Punkt 10 zeroes add_to_skill on each object tagged skill_reader; with no
						// such objects nothing happens.
						GameObject[] save_event = GameObject.FindGameObjectsWithTag("skill_reader");

							foreach(GameObject one_skill in save_event) {
								one_skill.GetComponent<GUI_skill_element>().add_to_skill = 0;
							}

			} else if (punkt == 11) {

						// Punkt 11 has each skill element save first and only then calls
						// save_only_skills on the player, so the per-element saves run before it.
						GameObject[] save_event = GameObject.FindGameObjectsWithTag("skill_reader");

							foreach(GameObject one_skill in save_event) {
								one_skill.GetComponent<GUI_skill_element>().save_skill();
							}

				GameObject.Find("PLAYER").GetComponent<player_contr>().save_only_skills();

			}

					
			}



}
