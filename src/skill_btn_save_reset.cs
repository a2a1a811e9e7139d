/*
 * Each frame, enables this button only when the add_to_skill values of all objects tagged
 * skill_reader add up to more than zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;


	public class skill_btn_save_reset : MonoBehaviour
	{

	//----------------------------
	void Update ()
		{	
		//Ищем всех у кого есть on_add.
		GameObject[] items = GameObject.FindGameObjectsWithTag("skill_reader");
			int i_skills = 0;
			foreach (GameObject item in items){
			i_skills += item.GetComponent<GUI_skill_element>().add_to_skill;
			}
			if (i_skills >0){
			GetComponent<Button>().interactable = true;
			}
			else {
			GetComponent<Button>().interactable = false;
			}
		
		}
		
		
		
		
	}
