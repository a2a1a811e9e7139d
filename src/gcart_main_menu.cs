using UnityEngine;

public class gcart_main_menu : MonoBehaviour {

	// начать новую игру 
	public void new_game() {
		// Reloading the current scene resets all scene state, including player stats.
		Application.LoadLevel(Application.loadedLevel); 
	}
	
	// завершить игровой сеанс
	public void exit_game() {
		Application.Quit();
	}

	void Start () {
	
	}

	void Update () {
	
	}

}
