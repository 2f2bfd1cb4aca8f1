/*
 * Store popup for mode and unlock purchases. Start shows a top banner and sets each checkbox from
 * the saved purchase and mode flags. A click either toggles a mode that is already bought or
 * requests a purchase, whose result returns through UpdateReceivedStatus: "2" all places, "3" kids
 * mode, "4" crazy mode, and "1" ad removal. Back or Escape hides the banners and closes the popup,
 * and on exit the game resumes through GameDirector.
 */
using UnityEngine;

public class StorePopUpItemManager : GUIItemsManager
{
	public GUITexture _KidsModeCheck;
	public GUITexture _CrazyModeCheck;
	public GUITexture _UnlockAllPlaces;
	
	public Texture2D _Tick;
	public Texture2D _Empty;
	
	/// <summary>
	/// Set on entering and cleared by the first Escape, so Escape closes the popup only once.
	/// </summary>
	private bool mbStorePopUp;
	
	public GameObject _GoUnlockAllPlaces;
	
	
	void Start()
	{
		Init();

		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty,null);

		// The checkbox of a mode that is not bought keeps the texture it was given in the scene.
		if (DataHandler.GetIsCrazyModePurchased() == 1) {
			Debug.Log ("Crazy mode purchased -> " + DataHandler.GetIsCrazyModePurchased ());
			//Crazy Check box
			if(DataHandler.IsCrazyMode () == 1)
			{
				_CrazyModeCheck.GetComponent<GUITexture>().texture = _Tick;
			}
			else
			{
				_CrazyModeCheck.GetComponent<GUITexture>().texture = _Empty;
			}		
		}

		if (DataHandler.GetIsKidsModePurchased() == 1) {
			Debug.Log ("kids mode purchased -> " + DataHandler.GetIsKidsModePurchased ());
			//Kids Check box
			if(DataHandler.IsKidsMode () == 1)
			{
				_KidsModeCheck.GetComponent<GUITexture>().texture = _Tick;
			}
			else
			{
				_KidsModeCheck.GetComponent<GUITexture>().texture = _Empty;
			}		
		}

		//Unlock all places
		if (DataHandler.IsAllPlacesUnlocked() == 1) {
			_GoUnlockAllPlaces.SetActive (false);
			_UnlockAllPlaces.texture = null;
		}
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)&& mbStorePopUp) 
		{
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty,null);
			mbStorePopUp = false;
			SoundManager.instance.ButtonClickSound();
			_screenManager.closeCurrentItemsManager();
		}
	}
	
	
	protected override void ManagerEntered()
	{
		base.ManagerEntered ();
		mbStorePopUp = true;
	}
	
	protected override void ManagerExited()
	{
		base.ManagerExited ();
		GameDirector.Instance.resumeTheGame();
	}
	
	
	public override void OnSelectedEvent( GUIItem item )
	{
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			SoundManager.instance.ButtonClickSound();
			
			if(item.name == "BackButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty,null);
				_screenManager.closeCurrentItemsManager();
			}				
			
			if(item.name == "CrazyModeButton")
			{
				// A bought mode toggles between 1 and 0 along with its tick; a mode not yet bought
				// sends purchase ID "4" instead.
				if(DataHandler.GetIsCrazyModePurchased() != 0)
				{
					if(DataHandler.IsCrazyMode() == 0)
					{
						_CrazyModeCheck.GetComponent<GUITexture>().texture = _Tick;
						DataHandler.SetIsCrazyMode( 1 );
					}
					else
					{
						_CrazyModeCheck.GetComponent<GUITexture>().texture = _Empty;
						DataHandler.SetIsCrazyMode( 0 );
					}
				}
				else
				{
					//Purchase Crazy Mode
					ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppNonConsumable,
					                                               "4",UpdateReceivedStatus);
				}
			}
			
			if(item.name == "KidsModeButton")
			{
				if(DataHandler.GetIsKidsModePurchased() != 0)
				{
					if(DataHandler.IsKidsMode() == 0)
					{
						_KidsModeCheck.GetComponent<GUITexture>().texture = _Tick;
						DataHandler.SetIsKidsMode( 1 );
					}
					else
					{
						_KidsModeCheck.GetComponent<GUITexture>().texture = _Empty;
						DataHandler.SetIsKidsMode( 0 );
					}
				}
				else
				{
					//Purchase Kids Mode
					ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppNonConsumable,
					                                               "3",UpdateReceivedStatus);
				}
			}
			
			if(item.name == "UnlockAllPlacesButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppNonConsumable,
				                                               "2",UpdateReceivedStatus);
			}
		}
	}
	
		
	/// <summary>
	/// Besides saving the flag, sets all four modes' lock status to 1 through the scroll manager,
	/// which then refreshes its frames.
	/// </summary>
	void UnlockAllPlaces()
	{
		DataHandler.SetIsAllPlacesUnlocked();
		_UnlockAllPlaces.texture = null;
		_GoUnlockAllPlaces.SetActive (false);
		MainMenuItemsManagerScroll.Instance.UnlockAllLevels();
	}
	
	void UnlockKidsMode()
	{
		DataHandler.SetIsKidsModePurchased();
		// A completed purchase also switches the mode on and ticks its box.
		DataHandler.SetIsKidsMode (1);
		_KidsModeCheck.GetComponent<GUITexture>().texture = _Tick;
	}
	
	void UnlockCrazyMode()
	{
		DataHandler.SetIsCrazyModePurchased();
		DataHandler.SetIsCrazyMode (1);
		_CrazyModeCheck.GetComponent<GUITexture>().texture = _Tick;
	}



	void UpdateReceivedStatus(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		// Only the exact result "true" is acted on; other request types and unknown IDs are
		// ignored.
		if (result == "true") {
			switch (requestType) {
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				switch (requestedID) {
				case "1":
					
					//Update the values in game
					if (InGameAdsHandler.instance != null) {
						InGameAdsHandler.instance.SetIsAdsRemoved ();
					}
					
					//Hide Remove Ads Btn
					MainMenuItemsManager.Instance.CheckIsAdsRemoved ();
					
					Debug.Log ("Ads Removed");
					break;
					
				case "2":					
					UnlockAllPlaces ();
					MainMenuItemsManagerScroll.Instance.CheckLockStatus();
					break;
					
				case "3":
					UnlockKidsMode ();
					break;
					
				case "4":
					UnlockCrazyMode ();
					break;
				}
				break;
				
			default:
				break;
			}
		}
	}
}
