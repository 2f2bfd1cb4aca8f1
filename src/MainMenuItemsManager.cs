/*
 * Runs the main menu's button panel. Awake sets which buttons are enabled, and where they animate
 * to, for the current build type. Start sets the audio toggle icons from saved preferences.
 * OnSelectedEvent dispatches clicks by item name to the store, settings, audio, purchase,
 * more-games and quit actions. Purchase results return through UpdateReceivedStatus, which records
 * the unlock and refreshes the affected buttons, while MainMenuScene switches the buttons off and
 * on around its popups through DisableButtons and EnableButtons.
 */
using UnityEngine;

public class MainMenuItemsManager: GUIItemsManager {

	//Only do this if you plan to access the instance of this class from outside
	private static MainMenuItemsManager mInstance;
	public static MainMenuItemsManager Instance{
		get{
			return mInstance;
		}
	}

	public GameObject _BGFront;
	public GameObject _BGBack;
	public GameObject _RemoveAds;
	public GameObject _MoreGamesLink;
	public GameObject _Store;
	public GameObject Optoutprefab;
	public GameObject _SettingBtn;
	public GameObject _ReturnToMainBtn;

	public GameObject _MusicBtn;
	public GameObject _SoundBtn;
	public GUITexture _MusicDummy;
	public GUITexture _SoundDummy;
	public Texture2D _MusicOn;
	public Texture2D _MusicOff;

	public Texture2D _SoundOn;
	public Texture2D _SoundOff;

	private GameObject mAnimation;
	
	/// <summary>
	/// Gates the Escape-to-quit check in Update; DisableButtons clears it while a popup is open, so
	/// Escape there does not also quit the app.
	/// </summary>
	private bool mbisActive = true;

	/// <summary>
	/// Static, so it keeps its value when the menu scene loads again: UpdatePlayTimes is skipped on
	/// the first Start of the session and called on every later one.
	/// </summary>
	public static bool _isFirstTimeloading = true;



	void Awake()
	{
		Debug.Log ("AwakeEntered");
		// Runs in Awake, so the per-build button states and entry end positions are set before
		// this object's Start.
		CustomConditions ();
	}
	
	void Start()
	{
		Debug.Log ("StartEntered");
		mInstance = this;
		Init();

		//Handle BG here itself, no need to wait 
		SoundManager.instance.ChangeBG (10);

		//Initial game update
		if (InGameAdsHandler.instance != null && _isFirstTimeloading == false) {
			InGameAdsHandler.instance.UpdatePlayTimes ();
		}

		if (_isFirstTimeloading)
			_isFirstTimeloading = false;

		// In this build type the settings popup is the audio entry point and the music and sound
		// buttons are disabled; every other build does the reverse and also sets the toggle icons
		// from preferences.
		if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso) {
			//Toggle Sounds
			_SettingBtn.GetComponent<GUIItemButton>().setDisabled (false);
			_MusicBtn.GetComponent<GUIItemButton> ().setDisabled (true);
			_SoundBtn.GetComponent<GUIItemButton> ().setDisabled (true);			
		} else {
			//Toggle Sounds
			_SettingBtn.GetComponent<GUIItemButton>().setDisabled (true);
			_MusicBtn.GetComponent<GUIItemButton> ().setDisabled (false);
			_SoundBtn.GetComponent<GUIItemButton> ().setDisabled (false);			

			// A status of 0 means on, and GetInt returns 0 for a missing key, so audio starts on
			// until the player turns it off.
			if (PlayerPrefs.GetInt("MusicStatus") == 0)
			{
				Debug.Log ("Music On");
				_MusicDummy.texture = _MusicOn;
			}
			else
			{
				Debug.Log ("Music Off");
				_MusicDummy.texture = _MusicOff;
			}
			
			if (PlayerPrefs.GetInt("SoundStatus") == 0)
			{
				Debug.Log ("Sound On");
				_SoundDummy.texture = _SoundOn;
			}
			else
			{
				Debug.Log ("Sound Off");
				_SoundDummy.texture = _SoundOff;
			}
		}
				
		SoundManager.instance.ChangeAudioStatus ();
	}


	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)&& mbisActive) 
		{
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty, null);
		}
	}
	
	
	protected override void ManagerEntered()
	{
		base.ManagerEntered ();
		Debug.Log ("ManagerEntered");
	}
	
	protected override void ManagerExited()
	{
		base.ManagerExited ();
		GameDirector.Instance.replaceScene("GamePlay");
	}
	
	
	public override void OnSelectedEvent( GUIItem item )
	{
		// Clicks are ignored unless meState is Settled.
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			SoundManager.instance.ButtonClickSound();
			
			// These name checks are separate ifs, and only the last three form an else-if chain,
			// so "ReturnToMenu" both logs here and quits below.
			if(item.name == "ReturnToMenu")
			{
				Debug.Log("ReturnToMenu");
			}

			if(item.name == "StoreButton")
			{
				_screenManager.transform.parent.GetComponent<MainMenuScene>().showStore();
				DisableAllButtons();
			} 

			if(item.name == "MusicButton")
			{
				// Flips the stored status: 1 (off) becomes 0 (on) and any other value becomes 1;
				// the icon follows, and ChangeAudioStatus reapplies it.
				if (PlayerPrefs.GetInt("MusicStatus") == 1)
				{
					Debug.Log ("Music On");
					PlayerPrefs.SetInt("MusicStatus", 0);
					_MusicDummy.texture = _MusicOn;
				}
				else
				{
					Debug.Log ("Music Off");
					PlayerPrefs.SetInt("MusicStatus", 1);
					_MusicDummy.texture = _MusicOff;
				}
				SoundManager.instance.ChangeAudioStatus();
			}
			
			if(item.name == "SoundButton")
			{
				if (PlayerPrefs.GetInt("SoundStatus") == 1)
				{
					Debug.Log ("Sound On");
					PlayerPrefs.SetInt("SoundStatus", 0);
					_SoundDummy.texture = _SoundOn;
				}
				else
				{
					Debug.Log ("Sound Off");
					PlayerPrefs.SetInt("SoundStatus", 1);
					_SoundDummy.texture = _SoundOff;
				}
				SoundManager.instance.ChangeAudioStatus ();
			}

			if (item.name == "RemoveAdsButton") {
				// Sends purchase ID "1"; the result arrives later through UpdateReceivedStatus,
				// whose case "1" handles ad removal.
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppNonConsumable,
				                                               "1", UpdateReceivedStatus);
			}

			if(item.name == "MoreGamesButton")
			{
				// iOS opens a store page directly, Android hands the request to the external
				// interface, and other platforms do nothing.
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					Application.OpenURL ("https://itunes.apple.com/in/artist/sample-developer/id000000000?mt=8");
				} else if (Application.platform == RuntimePlatform.Android) {
					ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.MoreGames, 
					                                               string.Empty, null);
				}
			}
			else if(item.name == "OptOutSetting")
			{
				_screenManager.transform.parent.GetComponent<MainMenuScene>().showSettings();
				DisableAllButtons();
			}
			else if(item.name == "ReturnToMenu")
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
			}
		}
	}
	


	public void LoadGamePlay()
	{	
		DisableAllButtons ();
		_screenManager.closeCurrentItemsManager ();	
	}

	public void FadeBGBack()
	{
		// The back layer snaps to opaque dark grey, then fades to alpha 0 with a 0.5 duration.
		_BGBack.GetComponent<GUITexture>().color = new Color(0.125f,0.125f,0.125f,1.0f);
		
		// Each call builds its own host object and passes it to the callback, so every earlier
		// fade still destroys its own host after mAnimation is reassigned.
		mAnimation = new GameObject();
		CChangeColorGUITexture color = mAnimation.AddComponent<CChangeColorGUITexture>();
		color.actionWith(_BGBack.GetComponent<GUITexture>(),new Color(0.125f,0.125f,0.125f,0f),0.5f);
		
		CCallFuncWithObj call = mAnimation.AddComponent<CCallFuncWithObj>();
		call.actionWithCallBack(DestroyAnimObject,mAnimation);
		
		CSequence sequence = mAnimation.AddComponent<CSequence>();
		sequence.actionWithActions(new CAction[]{color,call});
		sequence.runAction();
	}
	
	void DestroyAnimObject(GameObject pObj)
	{
		if(pObj != null)
		{
			Destroy(pObj);
		}
	}

	void CustomConditions()
	{
		// Free and the last named case check ad removal and enable more-games and store; Premium
		// hides remove-ads and moves the two other buttons 0.1 apart; Custom unlocks all places
		// and disables all three; CustomWithQuit unlocks all places, moves four buttons to y -100
		// or 100, far from the (0.52, 0.05) given to the return button, and shows that button.
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Free:
			CheckIsAdsRemoved();
			_MoreGamesLink.GetComponent<GUIItemButton>().setDisabled (false);
			_Store.GetComponent<GUIItemButton>().setDisabled (false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			_RemoveAds.GetComponent<GUIItemButton>().setDisabled (true);
			_MoreGamesLink.GetComponent<MenuItemEntryAnim>()._EndPos.x -= 0.1f;
			_Store.GetComponent<GUIItemButton>().setDisabled (false);
			_Store.GetComponent<MenuItemEntryAnim>()._EndPos.x += 0.1f;
			break;
		case eEXTERNAL_Build_Type.Custom:
			DataHandler.SetIsAllPlacesUnlocked();
			_RemoveAds.GetComponent<GUIItemButton>().setDisabled (true);
			_MoreGamesLink.GetComponent<GUIItemButton>().setDisabled (true);
			_Store.GetComponent<GUIItemButton>().setDisabled (true);
			break;

		case eEXTERNAL_Build_Type.CustomWithQuit:
			DataHandler.SetIsAllPlacesUnlocked();
			_RemoveAds.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0, -100, 0);
			_MoreGamesLink.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0, -100, 0);
			_Store.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0, -100, 0);
			_SettingBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0, 100, 0);
			_ReturnToMainBtn.SetActive(true);
			_ReturnToMainBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.52f, 0.05f, 0);
			break;
		case eEXTERNAL_Build_Type.FreeWithAlphonso:
			CheckIsAdsRemoved();
			_MoreGamesLink.GetComponent<GUIItemButton>().setDisabled (false);
			_Store.GetComponent<GUIItemButton>().setDisabled (false);
			break;
		default:
			break;
		}
	}

	public void CheckIsAdsRemoved()
	{
		//Hide Remove Ads button
		if (DataHandler.GetIsAdsRemoved () == 1) {
			_RemoveAds.GetComponent<GUIItemButton> ().setDisabled (true);
				} else {
			_RemoveAds.GetComponent<GUIItemButton> ().setDisabled (false);
		}
	}

	public void DisableButtons()
	{
		DisableAllButtons();		
		mbisActive = false;
	}

	public void EnableButtons()
	{
		EnableAllButtons();
		mbisActive = true;
	}

	void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		Debug.Log ("Result : " + result + "\trequestedID : " + requestedID);
		if (result == "true") {
			switch (requestType) {
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				// IDs match the ones sent by this menu and the store popup: "1" ad removal, "2"
				// all places, "3" kids mode, "4" crazy mode; other IDs do nothing.
				switch (requestedID) {
				case "1":

					//Update the values in game
					if (InGameAdsHandler.instance != null) {
						InGameAdsHandler.instance.SetIsAdsRemoved ();
					}

					//Hide Remove Ads Btn
					CheckIsAdsRemoved();

					Debug.Log ("Ads Removed");
					break;

				case "2":					
					DataHandler.SetIsAllPlacesUnlocked();
					MainMenuItemsManagerScroll.Instance.CheckLockStatus();
					break;

				case "3":
					DataHandler.SetIsKidsModePurchased();
					break;

				case "4":
					DataHandler.SetIsCrazyModePurchased();
					break;
				}
				break;
				
			default:
				break;
			}
		}
	}

}
