/*
 * Runs the startup intro: a movie drawn full-screen through OnGUI, then, once it ends or Escape
 * stops it, credits and a logo fade in, the logo sound fades out, the canvas fades out and scene 1
 * loads. The opacity field is shared by OnGUI and both canvas fades. Start prepares working
 * database copies, the platform API, the DLC flag and graphics settings before the movie plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

public class intro : MonoBehaviour {

	public bool cor_started;

	public MovieTexture Video;
	public Texture credits;

	public bool video_is_play = true;

	private int numRespect;
	private float opacity = 1f;

		
		private string screen_resolution = "";
		private string screen_full_size = "";       
		private string quality_of_game = "";
		private string game_volume = "";

        /// <summary>
        /// Lowers opacity by 0.02 over 50 steps, so from 1 it reaches about 0, and applies it to
        /// every CanvasRenderer under Canvas.
        /// </summary>
        IEnumerator hide_credits() {

			int i = 0;

				while (i < 50) {

						opacity = opacity - 0.02f;
						yield return new WaitForSeconds(0.005f);

										CanvasRenderer[] canvas_texts = GameObject.Find("Canvas").GetComponentsInChildren<CanvasRenderer>();
												foreach(CanvasRenderer glob in canvas_texts) {
													glob.SetAlpha(opacity);
						}

					i++;
				}

				yield return new WaitForSeconds(0.01f);

			}


		 /// <summary>
		 /// Raises opacity from 0 to about 1 in 50 steps of 0.02; each wait resumes no sooner than
		 /// the next frame, so the fade takes at least 50 frames, and ends by setting the camera
		 /// background to opaque black.
		 /// </summary>
		 IEnumerator show_credits() {

			int i = 0;

				while (i < 50) {

						opacity = opacity + 0.02f;
						yield return new WaitForSeconds(0.005f);

								// After the first few steps, Logo's Animator is enabled and its
								// sound starts, once.
								if (opacity > 0.1f && !GameObject.Find("Canvas/Logo").GetComponent<Animator>().enabled) {
								GameObject.Find("Canvas/Logo").GetComponent<Animator>().enabled = true;
								GameObject.Find("Canvas/Logo").GetComponent<AudioSource>().Play();
				}

												CanvasRenderer[] canvas_texts = GameObject.Find("Canvas").GetComponentsInChildren<CanvasRenderer>();
												foreach(CanvasRenderer glob in canvas_texts) {
													glob.SetAlpha(opacity);
						}

					i++;
			

				}

			GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor = new Color(0, 0, 0, 1);

				yield return new WaitForSeconds(0.01f);

			}


		/// <summary>
		/// After a 0.5 s pause and the fade-in, it holds 3.5 s, then 25 steps of -0.04 take the
		/// logo volume from 1 to about 0 over roughly 3.5 s, starts the fade-out and loads scene
		/// index 1 after 1.5 s more; the fades run as separate coroutines, so this one only waits
		/// fixed times.
		/// </summary>
		IEnumerator hide_video_start_credits() {

					yield return new WaitForSeconds(0.5f);

					StartCoroutine("show_credits");

					yield return new WaitForSeconds(3.5f);

						int i = 0;
						while (i < 25) {

								GameObject.Find("Canvas/Logo").GetComponent<AudioSource>().volume = GameObject.Find("Canvas/Logo").GetComponent<AudioSource>().volume - 0.04f;
						yield return new WaitForSeconds(0.14f);
						i++;

						}

					StartCoroutine("hide_credits");

					yield return new WaitForSeconds(1.5f);

					Application.LoadLevel(1);

		}
 

		/// <summary>
		/// While video_is_play is true the movie is scaled to cover the screen and tinted by
		/// opacity; after the movie ends nothing is drawn here.
		/// </summary>
		void OnGUI() {

		GUI.color = new Vector4(1, 1, 1, opacity);

		if (video_is_play) 
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Video, ScaleMode.ScaleAndCrop); // Видеопозиция

	}




	void Start () {
			
		 if (!SteamManager.Initialized) {
		      if (Steamworks.SteamAPI.Init()) {
		         Debug.Log("Инициализирован");
		      }
		 }


			// СОЗДАЕТСЯ КОПИЯ БД Если её нет, копия БД кампании и сети потом очищается
			
			if (!File.Exists(Application.dataPath + "/StreamingAssets/main.sqlite")) 
			File.Copy(Application.dataPath + "/StreamingAssets/clear/main-clear.sqlite", Application.dataPath + "/StreamingAssets/main.sqlite");

			if (!File.Exists(Application.dataPath + "/StreamingAssets/data.sqlite")) 
			File.Copy(Application.dataPath + "/StreamingAssets/clear/data-clear.sqlite", Application.dataPath + "/StreamingAssets/data.sqlite");

			// ПРОВЕРКА DLC 420310 = BRUTAL PLAY
			if (Steamworks.SteamApps.BIsDlcInstalled(new Steamworks.AppId_t(420310)))
			LevelData.BrutalMode = true;
			else
			LevelData.BrutalMode = false;



			if (UnityEngine.Display.displays.Length == 1) // Если экран 1
				 PlayerPrefs.SetInt("UnitySelectMonitor", 0); // То 0 экран 
			
			

			
			Time.timeScale = 1f; // на всякий случай

			GraphicSettings.Load();
			GraphicSettings.ApplyResolution(GraphicSettings.resolution_id, GraphicSettings.fullscreen_id);
			GraphicSettings.ApplyQuality(GraphicSettings.quality_id);


			Video.Play();

		 	Cursor.visible = false;




			// All canvas elements start fully transparent, so the credits stay hidden until
			// show_credits raises their alpha.
			CanvasRenderer[] canvas_texts = GameObject.Find("Canvas").GetComponentsInChildren<CanvasRenderer>();
        		foreach(CanvasRenderer glob in canvas_texts) {
        		   	glob.SetAlpha(0);
        }	


	}


	void Update () {

		if (SteamManager.Initialized) {
			Steamworks.SteamAPI.RunCallbacks();
			Steamworks.SteamUserStats.StoreStats(); // Сохранение достижений
		}



		if (Input.GetKey(KeyCode.Escape))
			Video.Stop();

			

			 	// This branch runs on every frame after the movie stops, so cor_started lets the
			 	// credits sequence start only once; opacity is set to 0 first to give show_credits
			 	// its starting point.
			 	if (!Video.isPlaying) {

			 			if (!cor_started) {
						opacity = 0f;
			 			cor_started = true;
			 			StartCoroutine("hide_video_start_credits");
			 			}
			 			video_is_play = false;
			 }


	}






}
