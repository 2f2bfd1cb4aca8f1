/*
 * Wraps PlayerPrefs integer keys for ads, purchases, mode flags and per-mode lock status, so other
 * classes read and write persisted settings through static calls. Each getter returns
 * PlayerPrefs.GetInt's default of 0 for a key never written, so 0 means unset as well as off. The
 * purchase and unlock setters always write 1, while the flag setters store whatever int the caller
 * passes.
 */
using UnityEngine;

public class DataHandler{
	
	public static void SetSoundStatus()
	{		
	}
	
	public static void InitialSetting()
	{
		// Mode 0 is stored as 1 and modes 1 to 3 as 0; calling this again overwrites any later
		// changes to these four keys.
		SetModeLockStatus(0, 1);
		SetModeLockStatus(1, 0);
		SetModeLockStatus(2, 0);
		SetModeLockStatus(3, 0);
	}
	
	public static void SetIsAdsRemoved(int pStatus)
	{
		PlayerPrefs.SetInt("RemoveAds",pStatus);
	}
	
	public static int GetIsAdsRemoved()
	{
		return PlayerPrefs.GetInt("RemoveAds");
	}
	
	public static int GetIsCrazyModePurchased()
	{
		return PlayerPrefs.GetInt("CrazyModePurchaseStatus");
	}
	
	public static int GetIsKidsModePurchased()
	{
		return PlayerPrefs.GetInt("KidsModePurchaseStatus");
	}
	
	public static void SetIsCrazyModePurchased()
	{
		PlayerPrefs.SetInt("CrazyModePurchaseStatus", 1);
	}
	
	public static void SetIsKidsModePurchased()
	{
		PlayerPrefs.SetInt("KidsModePurchaseStatus", 1);
	}
	
	public static int IsCrazyMode()
	{
		return PlayerPrefs.GetInt("CrazyMode");
	}
	
	public static void SetIsCrazyMode(int flag)
	{
		PlayerPrefs.SetInt("CrazyMode", flag);
	}
	
	public static int IsKidsMode()
	{
		return PlayerPrefs.GetInt("KidsMode");
	}
	
	public static void SetIsKidsMode(int flag)
	{
		PlayerPrefs.SetInt("KidsMode", flag);
	}
	
	public static int IsAllPlacesUnlocked()
	{
		return PlayerPrefs.GetInt("AllPlacesUnlocked");
	}
	
	public static void SetIsAllPlacesUnlocked()
	{
		PlayerPrefs.SetInt("AllPlacesUnlocked", 1);
	}
	
	public static int GetCurrentGameMode()
	{
		return PlayerPrefs.GetInt("CurrentGameMode");
	}
	
	public static int GetModeLockStatus(int ModeNo)
	{
		return PlayerPrefs.GetInt("ModeLockStatus" + ModeNo);
	}
	
	public static void SetModeLockStatus(int ModeNo, int pStatus)
	{
		PlayerPrefs.SetInt("ModeLockStatus" + ModeNo, pStatus);
	}
}
