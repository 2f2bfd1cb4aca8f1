/*
 * Runs at launch: sets time scale and frame rate, writes default sound and music flags on the
 * first run only, then moves to MainMenu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScene : SceneBase {
	
	// Use this for initialization
	void Start () 
	{
		firstTimeInitialization();
		
		StartCoroutine (StartTheGame ());
	}
	
	void firstTimeInitialization()
	{		
		Time.timeScale=2f;
		
		Application.targetFrameRate=60;
		
		if(PlayerPrefs.GetInt("IsFirstTimeLoad")==0)
		{
			PlayerPrefs.SetInt("IsFirstTimeLoad",1);	
			PlayerPrefs.SetInt("IsSoundEnable",1);
			PlayerPrefs.SetInt("IsMusicEnable",1);
		}	
	}
	
	IEnumerator StartTheGame()
	{
		// Measured in scaled time at timeScale 2, so this is about 0.1 real seconds.
		yield return new WaitForSeconds (0.2f);
		
		GameDirector.Instance.replaceScene("MainMenu");
	}
}
