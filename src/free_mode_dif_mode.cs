/*
 * Cycles a menu setting with next and previous buttons and shows its translated label. elem picks
 * the setting: mode wraps over 0 to 4 and dif over 1 to 4.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class free_mode_dif_mode : MonoBehaviour {

	public int param;
	public string elem=string.Empty;


	public void next_value(){

		if(elem=="mode"){
			if(param<4){
				param++;
			}else{
				param=0;
			}
			load_values();
		}else if(elem=="dif"){
			// dif goes from 4 to 1 on next and from 1 to 4 on previous, so it never takes the
			// value 0.
			if(param<4){
				param++;
			}else{
				param=1;
			}
			load_values();
		}
	}

	public void prev_value(){
		if(elem=="mode"){
			if(param>0){
				param--;
			}else{
				param=4;
			}
			load_values();
		}else if(elem=="dif"){
			if(param>1){
				param--;
			}else{
				param=4;
			}
			load_values();
		}
	}



	/// <summary>
	/// A param outside the setting's range, or an elem other than mode or dif, leaves the label
	/// unchanged; the child named param must exist.
	/// </summary>
	void load_values(){
		if(elem=="mode"){
			Text param_id= transform.Find("param").GetComponent<Text>();
			if(param==0){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(113);
			}else if(param==1){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(114);
			}else if(param==2){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(115);
			}else if(param==3){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(116);
			}else if(param==4){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(117);
			}
		}
		
		if(elem=="dif"){
			Text param_id= transform.Find("param").GetComponent<Text>();
			if(param==1){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(118);
			}else if(param==2){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(119);
			}else if(param==3){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(120);
			}else if(param==4){
				param_id.text=""+LanguageSelector.DisplayTranslatedText(121);
			}
		}
	}



	// Use this for initialization
	void OnEnable () {
		load_values();
	}
	

}
