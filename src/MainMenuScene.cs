/*
 * Hosts the main menu. It turns background full-screen ads on and hides the banner, and it opens
 * the store or settings popup only after pausing, which switches off the buttons of both menu
 * managers until the scene resumes.
 */
using UnityEngine;

public class MainMenuScene : SceneBase {

	public StoreScreenManager _storeScreenManager;
	public SettingsScreenManager _settingsScreenManager;

	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}

	void Start()
	{
		if (InGameAdsHandler.instance != null) {
			InGameAdsHandler.instance.HideBannerAd ();
		}
	}

	public override void pauseTheScene(){		
		base.pauseTheScene();
		// Testing a Unity object as a bool gives false when it is null or destroyed, so a missing
		// manager is skipped.
		if(MainMenuItemsManager.Instance){MainMenuItemsManager.Instance.DisableButtons();}
		if(MainMenuItemsManagerScroll.Instance){MainMenuItemsManagerScroll.Instance.DisableButtons();}
	}
	
	public override void resumeTheScene(){		
		base.resumeTheScene();
		if(MainMenuItemsManager.Instance){MainMenuItemsManager.Instance.EnableButtons();}
		if(MainMenuItemsManagerScroll.Instance){MainMenuItemsManagerScroll.Instance.EnableButtons();}
	}

	public override void sceneLoadComplete()
	{
		base.sceneLoadComplete ();
	}
	
	public override void destroyScene(){		
		base.destroyScene();
	}
	
	public void showStore()
	{
		pauseTheScene();
		_storeScreenManager.LoadScreen("StorePopUpItemManager");
	}

	public void showSettings()
	{
		pauseTheScene();
		_settingsScreenManager.LoadScreen("OptOutPopUp");
	}
}
