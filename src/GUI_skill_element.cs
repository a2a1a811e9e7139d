/*
 * Lets the player stage skill points on each skill in a skill tree and then commit them to the
 * player. update_skill raises this element's pending add_to_skill under two limits: the skill's
 * level plus pending must stay below 5, and the player's unspent points in personal_params[9] must
 * exceed the pending total across all elements tagged "skill_reader". save_skill moves the pending
 * amount into personal_naviki and deducts it from the unspent points. Update redraws the element
 * every frame from the player's skill levels: it unlocks it behind a prerequisite, colors the link
 * line, fills the level bar and shows "+n" for pending points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUI_skill_element : MonoBehaviour {
	public int skill_id;
	public GameObject popup;
	player_contr pl;
	public int add_to_skill;

	public void load_name_and_information (){
		// skill_id is 1-based while the name tables and personal_naviki are 0-based, so skill_id 1
		// reads index 0.
		popup.transform.FindChild("name").GetComponent<Text>().text = LanguageSelector.DisplaySkillsNames (skill_id-1);
		popup.transform.FindChild("text").GetComponent<Text>().text = LanguageSelector.DisplaySkillsAbout(skill_id-1);	
	}

	public void update_skill (){
		pl = GameObject.Find("PLAYER").GetComponent<player_contr>();

		// The sum covers every tagged element, which includes this one when it carries the tag, so
		// the unspent-point check sees all points staged anywhere in the tree.
		GameObject[] readers = GameObject.FindGameObjectsWithTag("skill_reader");
		int curr_value = 0;
		foreach(GameObject skill_reader in readers){
			curr_value += skill_reader.GetComponent<GUI_skill_element>().add_to_skill; 
		}
		// Example: level 3 with 1 pending gives 3+1=4<5, so the increment passes this part; with 4
		// pending it stops, which keeps the committed level at 5 or less. With 2 unspent points
		// and 2 already staged across the tree, 2>2 fails and nothing is added.
		if((pl.personal_naviki[skill_id-1] + add_to_skill < 5) && pl.personal_params[9] > curr_value){
			add_to_skill++;				
		}
	}

	public void save_skill (){
		pl = GameObject.Find("PLAYER").GetComponent<player_contr>();
		// Adds before it deducts, then zeroes add_to_skill so the same points can't be committed
		// twice; the unspent count relies on update_skill's cap to stay non-negative.
		pl.personal_naviki[skill_id-1] += add_to_skill;	
		pl.personal_params[9] -= add_to_skill;
		add_to_skill = 0;
	}
		
	void Start () {
		add_to_skill = 0; 
	}

	void OnEnable(){
		// Reopening the panel drops any uncommitted staging; nothing is lost because points leave
		// personal_params[9] only in save_skill.
		add_to_skill = 0; 
	}
	
	void Update () {
		pl = GameObject.Find("PLAYER").GetComponent<player_contr>();
		// Skills 1 and 2 have no prerequisite, so their "active" child is never toggled here.
		if(skill_id  == 1){	
		}else if(skill_id  == 2){
		}else if(skill_id  == 3){
			// Skills 3 and 4 unlock once skill 1 (index 0) reaches level 1. While unlocked, line_1
			// turns opaque yellow; while locked, it is translucent grey and the "active" image and
			// its EventTrigger are switched off.
			if(pl.personal_naviki[0] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_1").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_1").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);
			}
		}else if(skill_id  == 4){
			if(pl.personal_naviki[0] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_1").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_1").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);
			}
		}else if(skill_id  == 5){
			if(pl.personal_naviki[1] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_2").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_2").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);
			}
		}else if(skill_id  == 6){
			if(pl.personal_naviki[1] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_2").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_2").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);				
			}
		}else if(skill_id  == 7){
			if(pl.personal_naviki[2] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_3").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_3").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);
			}
		}else if(skill_id  == 8){
			if(pl.personal_naviki[2] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_3").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_3").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);
			}
		}else if(skill_id  == 9){
			// Skill 9 is gated by index 4 (skill 5), not by the next index in sequence.
			if(pl.personal_naviki[4] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_4").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_4").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);				
			}
		}else if(skill_id  == 10){
			// Skill 10 unlocks if either skill 5 or skill 6 is learned, and it recolors no link
			// line.
			if(pl.personal_naviki[4] >= 1 || pl.personal_naviki[5] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
			}
		}else if(skill_id  == 11){
			// Skill 11 depends on skill 6 (index 5) and drives line_5.
			if(pl.personal_naviki[5] >= 1){
				this.transform.Find("active").GetComponent<Image>().enabled = true;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = true;
				this.transform.parent.Find("line_5").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			}else{
				this.transform.Find("active").GetComponent<Image>().enabled = false;
				this.transform.Find("active").GetComponent<EventTrigger>().enabled = false;
				this.transform.parent.Find("line_5").GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,0.3f);				
			}
		}
		// The bar fills level × 0.2, so level 3 gives 0.6. Levels 1–4 stay yellow with the Button
		// enabled. At level 5 the bar is full and green, and the Button is disabled so the skill
		// can't be raised further. A level above 5 matches no branch and keeps the previous
		// frame's look.
		if(pl.personal_naviki[skill_id-1] > 0){
			if(pl.personal_naviki[skill_id-1] == 1){
				this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 0.2f;
				this.transform.Find("skill_status").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
				// The Button is toggled apart from the EventTrigger: locking switches off the
				// trigger and image, while maxing out switches off the Button.
				this.transform.Find("active").GetComponent<Button>().enabled = true;
				this.transform.Find("active").GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			}else if(pl.personal_naviki[skill_id-1] == 2){
				this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 0.4f;
				this.transform.Find("skill_status").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
				this.transform.Find("active").GetComponent<Button>().enabled = true;
				this.transform.Find("active").GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			}else if(pl.personal_naviki[skill_id-1] == 3){
				this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 0.6f;
				this.transform.Find("skill_status").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
				this.transform.Find("active").GetComponent<Button>().enabled = true;
				this.transform.Find("active").GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			}else if(pl.personal_naviki[skill_id-1] == 4){
				this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 0.8f;
				this.transform.Find("skill_status").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
				this.transform.Find("active").GetComponent<Button>().enabled = true;
				this.transform.Find("active").GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			}else if(pl.personal_naviki[skill_id-1] == 5){
				this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 1f;
				this.transform.Find("skill_status").GetComponent<Image>().color = new Color(0f,1f,0.1f,0.8f);
				this.transform.Find("active").GetComponent<Button>().enabled = false;
				this.transform.Find("active").GetComponent<Image>().color = new Color(0f,1f,0.28f,1f);
			}			
		}else{
			this.transform.Find("skill_status").GetComponent<Image>().fillAmount = 0f;
			this.transform.Find("skill_status").GetComponent<Image>().color = new Color(1f,0.95f,0f,0.8f);
			this.transform.Find("active").GetComponent<Button>().enabled = true;
			this.transform.Find("active").GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			
		}
		// With 2 staged points the label reads "+2"; with none it is cleared.
		if(add_to_skill > 0){
			this.transform.Find("num").GetComponent<Text>().text = "+"+add_to_skill;
		}else{
			this.transform.Find("num").GetComponent<Text>().text = string.Empty;
		}
	}
}
