/*
 * Trigger zone for one venue. When the object named PLAYER enters, it pauses the player, opens the
 * shared menu window, writes the venue's title and description, and rebuilds the option buttons.
 * Old buttons are removed by their _option tag before new ones are cloned from a hidden template.
 * Each clone carries an event_action whose fields decide the outcome when it is clicked. event_id
 * here selects both the menu contents and the branch event_action will run.
 */
using UnityEngine;

public class event_enter : MonoBehaviour {

	/// <summary>
	/// Must be one of 1 to 6 to open a menu; any other value leaves the trigger doing nothing.
	/// </summary>
	public int event_id; // для определения вышедшего на кнопку меню
	public GameObject window_main; // Canvas, в котором все нужные меню
	public GameObject option_sample; // меню кнопок

	// Use this for initialization
	void Start () {
		// The template stays inactive so it is never shown or found by tag; only its clones are
		// activated.
		window_main.gameObject.SetActive(false);
		option_sample.gameObject.SetActive (false);
	}

	/// <summary>
	/// Arguments map onto event_action fields: this_act_id goes to event_action_num, this_event_id
	/// goes to event_id, and the last three become the stat increments.
	/// </summary>
	private void input_new_option(string title, int this_act_id, int this_event_id, int price, int sexual, int drunk, int happy) {
		GameObject new_option = Instantiate(option_sample) as GameObject;
		new_option.transform.SetParent(window_main.transform.Find ("Action").transform);
        // SetParent keeps the world transform by default, which can change local scale under a
        // scaled canvas, so the scale is reset to 1.
        new_option.transform.localScale = new Vector3(1f, 1f, 1f);
		// The label shows the price, e.g. a title with price 20 reads "title ($20)".
		new_option.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = title + " ($" + price + ")";
        // The tag is set on the clone so erase_all_options finds it on the next visit.
        new_option.tag = "_option";	// тег для будущего удаления
		// Money equal to the price is enough. A disabled button leaves the clone's event_action
		// with the template's values.
		if(GameObject.Find ("PLAYER").GetComponent<player_gcart>().money < price) // если денег не хватает, то кнопку делаем неактивной
			new_option.GetComponent<UnityEngine.UI.Button>().interactable = false;
		else { //прописываем цену, событие и номер действия в нашем меню
			new_option.GetComponent<event_action>().price = price;
			new_option.GetComponent<event_action>().sexual = sexual;
			new_option.GetComponent<event_action>().drunk = drunk;
			new_option.GetComponent<event_action>().happy = happy;
			new_option.GetComponent<event_action>().event_id = this_event_id;
			new_option.GetComponent<event_action>().event_action_num = this_act_id;
		}
		new_option.SetActive (true); // активируем кнопку
	}

	private void erase_all_options() {
		// FindGameObjectsWithTag returns only active objects. Destroy takes effect at the end of
		// the frame, after the new buttons have been added.
		GameObject[] mas_option = GameObject.FindGameObjectsWithTag ("_option"); //определяем все кнопки
		foreach(GameObject option in mas_option)
                Destroy(option);
	}

	/// <summary>
	/// при попадании персонажа заносим нужную информацию в маленькие окошки.
	/// Вывод небольшого описательного текст и удаление предыдущих кнопок.
	/// Каждое меню имеет свои кнопки, которые задаются как параметры в input_new_option
	/// </summary>
	void OnTriggerEnter (Collider target) {
		if(target.name == "PLAYER") {
			if(event_id == 1) { 
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Бар";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Усаживайтесь удобнее и закажите себе что-нибудь съесть или выпить. Бармен с удовольствием вас обслужит.";
						erase_all_options();
						// Arguments after the venue are price, sexual, drunk and happy: here 10,
						// 0, 1 and 3.
						input_new_option("Перекусить", 1, event_id, 10,0,1,3);
						input_new_option("Немного выпить", 2, event_id, 15, 0, 5, 5);
						input_new_option("Хорошенько напиться", 3, event_id, 80, 0, 25, 12);
						input_new_option("Набухаться вхлам", 4, event_id, 250,0, 70, 45);
			}
			else if(event_id == 2) {
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Карточный стол";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Кто не любит азартных игр? Выберите игру, которая вам по нраву и пусть удача сопутствует вам весь вечер.";
						erase_all_options();
						input_new_option("Покер", 1, event_id, 20,0,0,5);
						input_new_option("Блекджэк", 2, event_id, 30,0,0,15);
			}
			else if(event_id == 3) {
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Рулетка";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Вы чувствуете, что оседлали удачу? Тогда не теряйте времени зря - делайте ставку!";
						erase_all_options();
						input_new_option("Ставим на зеро", 1, event_id, 10, 0,0,5);
						input_new_option("Ставим на красное", 2, event_id, 80,0,0,15);
						input_new_option("Ставим на черное", 3, event_id, 80, 0,0,15);
			}
			else if(event_id == 4) {
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Видеосеансы";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Не хватает денег на девушку? Не беда, оплати билет кассиру и наслаждайся отличным шоу.";
						erase_all_options();
						input_new_option("Короткий сеанс", 1, event_id, 50, 15, 0, 10);
						input_new_option("Долгий сеанс", 2, event_id, 80, 25, 0, 15);
						input_new_option("Очень долгий сеанс", 3, event_id, 190, 35,0, 25);
						input_new_option("Очень долгий сеанс + пиво", 4, event_id, 200, 35, 10, 30);
			}
			else if(event_id == 5) {
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Игровые автоматы";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Просто жми на кнопку и забирай свой выигрышь. Ну, или автомат может отобрать его у тебя...";
						erase_all_options();
						input_new_option("Играть", 1, event_id, 20,0,0,5);
			}
			else if(event_id == 6) {
				window_main.SetActive(true);
				GameObject.Find ("PLAYER").GetComponent<player_gcart>().pause = true;
						window_main.transform.Find("title").GetComponent<UnityEngine.UI.Text>().text = "Интим услуги";
						window_main.transform.Find("opis").GetComponent<UnityEngine.UI.Text>().text = "Выбор девушек огромен, но сейчас свободна только одна. Знакомым девушки делают хорошие скидки!";
						erase_all_options();
						GameObject[] girls = GameObject.FindGameObjectsWithTag ("_girl"); 
						// Random.Range with ints excludes the upper bound, so any girl can be
						// picked. At least one object tagged _girl must exist.
						int girl_index = Random.Range(0, girls.Length);
						string new_text = "Заказать " + girls[girl_index].GetComponent<text_on_mat>().Girl_name;
						// The price falls by 2 per point of Attitude, e.g. Attitude 30 gives 250 -
						// 60 = 190.
						input_new_option(new_text, 1, event_id, 250-(girls[girl_index].GetComponent<text_on_mat>().Attitude*2), 40, 0, 40);
			}
		}
	}
}
