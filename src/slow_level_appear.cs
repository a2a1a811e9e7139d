/*
 * Reveals the level by sliding a covering panel off to the left, then removes this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Mono.Data.Sqlite;

	public class slow_level_appear : MonoBehaviour
	{

	public GameObject hide_panel;
	
	
	//***********************
	
	private System.Collections.IEnumerator slow_appear ()
		{
		// The panel starts at x 0 and waits one second. It then moves 106 units left twenty times,
		// 0.02 s apart, to reach -2120, the position also set explicitly before it is hidden.
		int pos_x = 0;
		hide_panel.SetActive(true);
		hide_panel.transform.position = new Vector3(pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);
		yield return new WaitForSeconds (1.0f);
		
			for (int i=0;i<20;i++){
			pos_x -= 106;
			hide_panel.transform.position = new Vector3(pos_x, hide_panel.transform.position.y, hide_panel.transform.position.z);
			yield return new WaitForSeconds (0.02f);}
			
			hide_panel.transform.position = new Vector3(-2120f, hide_panel.transform.position.y, hide_panel.transform.position.z);
			hide_panel.SetActive(false);
			
			yield return new WaitForSeconds (1.0f);
			// Destroy(this) removes only this component, not its GameObject.
			Destroy(this);
			
		}
	
	
	//-------------------------
	void Start ()
		{
		// WaitForSeconds uses scaled time and would stall at a time scale of 0, so the scale is
		// set to 1 first.
		Time.timeScale = 1;
		StartCoroutine("slow_appear");
		
		
		}

	//-------------------------
	void Update ()
		{
		
		}
		
		
	
	}
