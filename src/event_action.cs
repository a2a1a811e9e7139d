/*
 * Handles a click on one option button of the venue menu. The click closes the menu, resumes the
 * game, charges the option's price and raises the player's stats, then reports the result in the
 * message log. All state lives on the player_gcart component of the object named PLAYER, which is
 * looked up afresh on every access. event_enter fills the fields when it builds the button, so
 * event_id and event_action_num must match the cases below. Gambling options roll Random.Range and
 * may pay out on top of the price already taken.
 */
using UnityEngine;

public class event_action : MonoBehaviour {

	// номер нажатой кнопки
	public int event_id;
	/// <summary>
	/// Option number within the venue. If the player could not afford the option, event_enter
	/// leaves the button non-interactable and never sets this field or event_id, so the template's
	/// values remain.
	/// </summary>
	public int event_action_num;
	public int price;
	/// <summary>
	/// Stat increments added on click; each stat is kept at or below 100 by the steps below.
	/// </summary>
	public int sexual, drunk, happy;

	public void this_button_clicked () {
		//пауза откл. Затем закрываем окно.
		GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = false;
		GameObject.Find ("CANVAS/Window").SetActive(false);

		//обновление статистики персонажа
		GameObject.Find ("PLAYER").GetComponent<player_gcart>().money -= price;
		// A stat already at 100 or above is left unchanged. Otherwise the increment is added and
		// clamped, e.g. 90 + 25 = 115 becomes 100.
		if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().sexual < 100) {
			GameObject.Find ("PLAYER").GetComponent<player_gcart>().sexual += sexual;
			if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().sexual > 100) GameObject.Find ("PLAYER").GetComponent<player_gcart>().sexual = 100;
		}
		if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().drunk < 100) {
			GameObject.Find ("PLAYER").GetComponent<player_gcart>().drunk += drunk;
			if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().drunk > 100) GameObject.Find ("PLAYER").GetComponent<player_gcart>().drunk = 100;
		}
		if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().happy < 100)  {
			GameObject.Find ("PLAYER").GetComponent<player_gcart>().happy += happy;
			if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().happy > 100) GameObject.Find ("PLAYER").GetComponent<player_gcart>().happy = 100;
		}

		//заведение

		if(event_id == 1)  { // бар

			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Слегка перекусили -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
			}
			else if(event_action_num == 2) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Выпиваете стопку -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
			}
			else if(event_action_num == 3) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Выпиваете несколько стопок -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
			}
			else if(event_action_num == 4) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Очень много алкоголя разом -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
			}

		}
		else if(event_id == 2) { // карточный стол

			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы решили поиграть в покер -$" + price);
				// Random.Range with ints excludes the upper bound, so result is 0 to 3 and only 0
				// wins, a 1 in 4 chance.
				int result = Random.Range(0, 4);
				// money is 0 to 5, giving a prize of 150 + money*75, from 150 to 525. E.g. money 2
				// pays 300 on top of the 20 already charged, a net gain of 280.
				int money = Random.Range(0, 6);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 150 + (money*75);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + (150 + (money*75)));
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}
			else if (event_action_num == 2) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы играете в блекджек -$" + price);
				// Same 1 in 4 odds as poker, but the prize is 180 + money*95, ranging from 180 to
				// 655.
				int result = Random.Range(0, 4);
				int money = Random.Range(0, 6);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 180 + (money*95);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + (180 + (money*95)));
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}

		}
		else if(event_id == 3) { // рулетка

			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы ставите на зеро -$" + price);
				// The range is 0 to 4, so a zero bet wins once in five tries and pays a fixed 360.
				int result = Random.Range(0, 5);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 360;
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + 360);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}
			else if(event_action_num == 2) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы ставите на красное -$" + price);
				// The range is 0 to 1, giving an even chance of a fixed 200 payout.
				int result = Random.Range(0, 2);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 200;
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + 200);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}
			else if(event_action_num == 3) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы ставите на черное -$" + price);
				// Same even odds as the red bet; the two branches differ only in their message.
				int result = Random.Range(0, 2);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 200;
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + 200);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}

		}
		else if(event_id == 4) { // видеосеансы

			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Смотрите короткий ролик -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				// The number passed selects the video in play_video_seance. Actions 3 and 4 both
				// pass 3, so the beer option differs only by its price and stat increments.
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_video_seance(1);
			}
			else if(event_action_num == 2) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вам покажут приятное видео -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_video_seance(2);
			}
			else if(event_action_num == 3) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Расслабляющее видео -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_video_seance(3);
			}
			else if(event_action_num == 4) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Расслабляющее видео и пиво -$" + price);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_video_seance(3);
			}

		}
		else if(event_id == 5) { // игровые автоматы

			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Решаете поиграть -$" + price);
				// Same odds and prize formula as poker: a 1 in 4 chance to win 150 to 525.
				int result = Random.Range(0, 4);
				int money = Random.Range(0, 6);
				if(result == 0) {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().money += 150 + (money*75);
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы выиграли +$" + (150 + (money*75)));
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_win();
				}
				else {
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Увы, проигрышь...");
					GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_lose();
				}
			}

		}
		else if(event_id == 6)	{// интим услуги
			
			if(event_action_num == 1) {
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().add_new_message("Вы хорошо провели с ней время -$" + price);
				// This option plays play_sex instead of the win sound used by the other
				// non-gambling options.
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().play_sex();
			}

		}				


	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
