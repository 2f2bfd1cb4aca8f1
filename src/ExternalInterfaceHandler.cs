using UnityEngine;
using System.Collections.Generic;

//============================================================================
//	ENUMS
//============================================================================
/// <summary>
/// The requests the game sends to the phone's side.
/// </summary>
public enum eEXTERNAL_REQ_TYPE {
	InitExternalSDK,
	Initialize,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	InAppNonConsumable,
	RateApplication,
	MoreGames,
	MicStatus,
	Send_Flurry,
	GoogleAnalyticsEvent,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds {
	Activate,
	Deactivate
}

public enum eEXTERNAL_Build_Type {
	Free,
	Premium,
	Custom,
	CustomWithQuit,
	CustomWithIAP,
	FreeWithOutIAP,
	FreeWithAlphonso
}

/// <summary>
/// Singleton placed in the splash level and kept across level loads. It hands requests to the
/// phone's side, whose answers come back as one OnExternalResponse message to this object.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

//============================================================================
//	DELEGATES
//============================================================================
	public delegate void ExternalResponseDelegate(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);
	
//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	/// <summary>
	/// The edition, set on the handler in the splash level.
	/// </summary>
	public eEXTERNAL_Build_Type BuildType;
	
//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private static ExternalInterfaceHandler mInstance = null;
	
	/// <summary>
	/// The callback of the last request of each type.
	/// </summary>
	private Dictionary<eEXTERNAL_REQ_TYPE, ExternalResponseDelegate> mCallbacks = new Dictionary<eEXTERNAL_REQ_TYPE, ExternalResponseDelegate>();
	private bool mbIsMicOn;
	private eEXTERNAL_BackGround_FullAds mExternalBackGroundAds;
	
	/// <summary>
	/// Null until this component's Awake has run.
	/// </summary>
	public static ExternalInterfaceHandler Instance {
		get { return mInstance; }
	}
	
	/// <summary>
	/// The state the SDK's last MicStatus answer gave.
	/// </summary>
	public bool IsMicOn {
		get { return mbIsMicOn; }
	}
	
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds {
		get { return mExternalBackGroundAds; }
		set {
			mExternalBackGroundAds = value;
			PhoneSDK.SetBackGroundFullAds(value.ToString());
		}
	}
	
	void Awake () {
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE type, string id, ExternalResponseDelegate callback){
		// Kept before the request goes out, since the answer may come back at once.
		mCallbacks[type] = callback;
		PhoneSDK.SendRequest(gameObject.name, type.ToString(), id);
	}
	
	/// <summary>
	/// The phone's answer, as "type|id|result".
	/// </summary>
	void OnExternalResponse(string message){
		string[] parts = message.Split('|');
		eEXTERNAL_REQ_TYPE type = (eEXTERNAL_REQ_TYPE)System.Enum.Parse(typeof(eEXTERNAL_REQ_TYPE), parts[0]);
		
		// "1" means the microphone is on.
		if(type == eEXTERNAL_REQ_TYPE.MicStatus)
			mbIsMicOn = parts[2] == "1";
		
		ExternalResponseDelegate callback;
		if(mCallbacks.TryGetValue(type, out callback) && callback != null)
			callback(type, parts[1], parts[2]);
	}
}
