/*
 * Rebinds one game action, chosen by btn_function, and shows its two bindings. change_it or
 * change_it_controller shows "..." and sets a waiting flag. Update then polls InputControl each
 * frame; the first input it returns becomes the primary or secondary binding, the other binding is
 * kept, and the result is saved with Controls.save. While nothing is waiting, Update reloads the
 * saved bindings and displays both every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_controls : MonoBehaviour {

	/// <summary>
	/// Must be one of the nine names tested in Update, which map to key list entries 0 to 8 in this
	/// order: move_forward, move_backward, move_left, move_right, hit_left, hit_right, kick,
	/// quick_select, menu.
	/// </summary>
	public string btn_function;


	private bool change_btn;
	private bool change_controller;
	private CustomInput change_code;
	
	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Starts capturing the primary binding; the label under change shows "..." until an input
	/// arrives.
	/// </summary>
	public void change_it (){
		Text param_id= transform.Find("change/param").GetComponent<Text>();
		param_id.text="...";
		change_btn=true;
	}


	/// <summary>
	/// Starts capturing the secondary binding, shown under change_2.
	/// </summary>
	public void change_it_controller (){
		Text param_id= transform.Find("change_2/param").GetComponent<Text>();
		param_id.text="...";
		change_controller=true;
	}


	
	/// <summary>
	/// Both flags are cleared on disable and on enable, so a capture started before the panel
	/// closed cannot grab input later.
	/// </summary>
	void OnDisable () {
		change_btn=false;
		change_controller=false;
	}

	void OnEnable(){
		change_btn=false;
		change_controller=false;
	}
	

	void Update () {
		Text param_id= transform.Find("change/param").GetComponent<Text>();
		Text param_id_2= transform.Find("change_2/param").GetComponent<Text>();

		// If both flags are set, the primary capture runs first and the secondary capture stays
		// pending for the next input.
		if(change_btn){
			var keyInput = InputControl.currentInput (true, false);
			// A null result means no input yet, so the flag stays set and polling continues next
			// frame.
			if(keyInput!= null){
				change_code=keyInput;
				// The flag is cleared before the action is matched, so an unrecognised
				// btn_function uses up the input without saving anything.
				change_btn=false;

				
				if(btn_function=="move_forward"){
					// Passes the current secondary binding back unchanged so only the primary is
					// replaced.
					InputControl.setKey("Up", change_code, InputControl.getKeysList()[0].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="move_backward"){
					InputControl.setKey("Down", change_code, InputControl.getKeysList()[1].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="move_left"){
					InputControl.setKey("Left", change_code, InputControl.getKeysList()[2].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="move_right"){
					InputControl.setKey("Right", change_code, InputControl.getKeysList()[3].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="hit_left"){
					InputControl.setKey("Punch left", change_code, InputControl.getKeysList()[4].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="hit_right"){
					InputControl.setKey("Punch right", change_code, InputControl.getKeysList()[5].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="kick"){
					InputControl.setKey("Kick", change_code, InputControl.getKeysList()[6].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="quick_select"){
					InputControl.setKey("Quick select", change_code, InputControl.getKeysList()[7].secondaryInput, null);
					Controls.save();
				}else if(btn_function=="menu"){
					InputControl.setKey("Menu", change_code, InputControl.getKeysList()[8].secondaryInput, null);
					Controls.save();
				}
			}
		}else if(change_controller){
			var keyInput = InputControl.currentInput (true, false);
			if(keyInput!= null){


				change_code=keyInput;
				change_controller=false;
				
				if(btn_function=="move_forward"){
					// Mirrors the branch above: the current primary binding is kept and the
					// captured input becomes the secondary.
					InputControl.setKey("Up", InputControl.getKeysList()[0].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="move_backward"){
					InputControl.setKey("Down", InputControl.getKeysList()[1].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="move_left"){
					InputControl.setKey("Left", InputControl.getKeysList()[2].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="move_right"){
					InputControl.setKey("Right", InputControl.getKeysList()[3].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="hit_left"){
					InputControl.setKey("Punch left", InputControl.getKeysList()[4].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="hit_right"){
					InputControl.setKey("Punch right", InputControl.getKeysList()[5].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="kick"){
					InputControl.setKey("Kick", InputControl.getKeysList()[6].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="quick_select"){
					InputControl.setKey("Quick select", InputControl.getKeysList()[7].primaryInput, change_code, null);
					Controls.save();
				}else if(btn_function=="menu"){
					InputControl.setKey("Menu", InputControl.getKeysList()[8].primaryInput, change_code, null);
					Controls.save();
				}
			}
		}else if(!change_btn && !change_controller){
			// Saved controls are reloaded every frame before they are read, so the labels show
			// whatever was last saved, including bindings changed by other rows.
			if(btn_function=="move_forward"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[0].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[0].secondaryInput;
			}else if(btn_function=="move_backward"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[1].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[1].secondaryInput;
			}else if(btn_function=="move_left"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[2].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[2].secondaryInput;
			}else if(btn_function=="move_right"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[3].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[3].secondaryInput;
			}else if(btn_function=="hit_left"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[4].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[4].secondaryInput;
			}else if(btn_function=="hit_right"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[5].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[5].secondaryInput;
			}else if(btn_function=="kick"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[6].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[6].secondaryInput;
			}else if(btn_function=="quick_select"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[7].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[7].secondaryInput;
			}else if(btn_function=="menu"){
				Controls.load();
				param_id.text=""+InputControl.getKeysList()[8].primaryInput;
				param_id_2.text=""+InputControl.getKeysList()[8].secondaryInput;
			}
		}
	}
}
