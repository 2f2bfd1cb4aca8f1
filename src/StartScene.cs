/*
 * Splash screen: routes audio to the speaker, starts the external SDK, hides banner ads, turns
 * background ads off, draws the splash full-screen and, after three seconds, loads the "PaperToss"
 * level.
 */
using UnityEngine;

public class StartScene : MonoBehaviour {
	
	public Texture2D _Splash;
	public Texture2D _Title;

	void Start () {	

		iPhoneSpeaker.ForceToSpeaker ();

		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InitExternalSDK, 
		                                               string.Empty, null);

		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);	

		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

		Invoke ("LoadGame", 3);
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _Splash);
	}

	void LoadGame()
	{
		Debug.Log ("Loading the Game");

		// Initial settings run only while "OneTimeAd" is 0, which is also what a missing key
		// returns.
		if (PlayerPrefs.GetInt("OneTimeAd") == 0)
		{
			DataHandler.InitialSetting ();
		}

		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);

		Application.LoadLevelAsync ("PaperToss");
	}	
}
