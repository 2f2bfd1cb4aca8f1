/*
 * Runs the in-game HUD: it shows a top banner ad on Awake, keeps the score and best text in step
 * with PlayerData, and handles leaving the game. Back, from the Escape key or the BackButton item,
 * plays the click sound, hides the banner, closes this manager through the screen manager and
 * requests a full-screen ad. The switch to the MainMenu scene is made in ManagerExited rather than
 * in OnBackBtn.
 */
using UnityEngine;
using System;

public class HudLayerItemsManager : GUIItemsManager 
{
	
	private static HudLayerItemsManager mInstance = null;
	
	public static HudLayerItemsManager Instance{
		
		get { return mInstance; }
	}

	public GUIText mScoreText;
	public GUIText mBestText;
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds= eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	
	void Start()
	{
		// Set in Start, so any call from TrashCan or GroundLayer made before then would find
		// Instance null.
		mInstance = this;
		updateScoreText ();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtn();
		}
	}
	
	public override void OnSelectedEvent (GUIItem item){

		base.OnSelectedEvent(item);
		
		if(item.name.Equals ("BackButton")) 
		{
			OnBackBtn();
		}

	}

	private void OnBackBtn()
	{
		SoundManager.instance.ButtonClickSound ();
		Debug.Log("------ OnBackBtn ------");	
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		
		_screenManager.closeCurrentItemsManager();	
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
	}
	
	protected override void ManagerEntered()
	{
		base.ManagerEntered();
	}
	
	protected override void ManagerExited()
	{
		base.ManagerExited();
		
		GameDirector.Instance.replaceScene ("MainMenu");
		
		Debug.Log("HudLayerItemsManager ExitAnimation");
	}
	
	public void updateScoreText(){
		mScoreText.text = PlayerData.PlayerScore.ToString ();
		mBestText.text = PlayerData.PlayerBestScore.ToString ();
	}
	
}
