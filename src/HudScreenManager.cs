using UnityEngine;

public class HudScreenManager : ScreenManager {

	// Use this for initialization
	void Start () {
	
		// Opens the HUD items manager by its name as soon as this screen manager starts.
		LoadScreen("HudLayerItemsManager");

	}
}
