// A stand-in for the phone's ad, billing, rating, analytics and microphone SDKs, not rebuilt here.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records and prints what it is asked. Only purchases and microphone changes are answered, as a
/// native plugin would: one OnExternalResponse message "type|id|result" to the receiver.
/// </summary>
public static class PhoneSDK {
	
	/// <summary>
	/// False: a purchase answers unpaid.
	/// </summary>
	public static bool AnswerPaid;
	
	/// <summary>
	/// What it was asked, as "type id".
	/// </summary>
	public static List<string> Requests = new List<string>();
	
	public static void SendRequest(string receiver, string type, string id){
		Requests.Add(type + " " + id);
		Debug.Log("[SDK] " + type + " " + id);
		
		string result;
		switch(type)
		{
		case "InAppNonConsumable":
			result = AnswerPaid ? "true" : "false";
			break;
		case "MicStatus":
			// The new state asked for.
			result = id;
			break;
		case "ApplicationQuit":
			Application.Quit();
			return;
		default:
			return;
		}
		
		GameObject.Find(receiver).SendMessage("OnExternalResponse", type + "|" + id + "|" + result);
	}
	
	public static void SetBackGroundFullAds(string state){
		Requests.Add("SetBackGroundFullAds " + state);
		Debug.Log("[SDK] SetBackGroundFullAds " + state);
	}
	
	/// <summary>
	/// For tests.
	/// </summary>
	public static void Reset(){
		Requests.Clear();
		AnswerPaid = false;
	}
}
