/*
 * Animates a loading indicator. A coroutine steps fillamount, and Update copies it into the fill
 * of loading_top's Image while that object is active. show_icon and hide_icon reset the fill and
 * toggle both parts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loading_icon : MonoBehaviour
{

	public GameObject loading_under;
	public GameObject loading_top;
	public float fillamount;

	public void show_icon(){
		fillamount = 0f;
		loading_under.SetActive(true);
		loading_top.SetActive(true);
	}
	
	public void hide_icon(){
		fillamount = 0f;
		loading_under.SetActive(false);
		loading_top.SetActive(false);
	}
	
	/// <summary>
	/// Each pass adds 0.125 and waits 0.2 s. After eight passes the value reaches 1, then resets to
	/// 0 with an extra 0.2 s pause. Each pass then starts a new instance of itself by name.
	/// </summary>
	IEnumerator amount_change(){
		fillamount = fillamount + 0.125f;	
	    yield return new WaitForSeconds(0.2f);
		
		if(fillamount>=1f){
		    fillamount = 0f;			
		    yield return new WaitForSeconds(0.2f);
		}
		
		StartCoroutine("amount_change");
	} 
	
	
    private void Start()
    {
		StartCoroutine("amount_change");
    }
	
	void Update () {
	
		if(loading_top.activeInHierarchy){
			loading_top.GetComponent<UnityEngine.UI.Image>().fillAmount = fillamount;
		}
	
	}
}
