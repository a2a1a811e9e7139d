using UnityEngine;

/// <summary>
/// A venue girl: her name, her attitude to the player, and her dance.
/// </summary>
public class text_on_mat : MonoBehaviour {

	public string Girl_name;
	public int Attitude;

	public void make_her_dancing () {
		GetComponent<Animator>().SetBool("dance", true);
	}
}
