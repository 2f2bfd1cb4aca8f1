/*
 * Settings popup for the mic opt-out, the sound and music toggles and a privacy link. Start syncs
 * each ON/OFF object pair to stored state: the mic pair to ExternalInterfaceHandler.IsMicOn, the
 * sound and music pairs to PlayerPrefs. Clicks are ignored until ManagerEntered sets
 * mbispopupsettled; each toggle writes its PlayerPrefs key, redraws its pair and tells
 * SoundManager to reapply audio. Closing goes through the screen manager, and ManagerExited
 * resumes the game through GameDirector.
 */
using UnityEngine;

public class OptoutManager:GUIItemsManager
{
	public GameObject _OptOutON;
	public GameObject _OptOutOFF;
	
	public GameObject _SoundON;
	public GameObject _SoundOFF;
	
	public GameObject _MusicON;
	public GameObject _MusicOFF;
	
	/// <summary>
	/// False until the popup has finished entering; it gates both clicks and the Escape key.
	/// </summary>
	bool mbispopupsettled;
	
	public GameObject[] _mOptOutBtns;
	
	void Start()
	{
		Init();
		SetMicButtonStatus();
		
		SoundStatus();
		MusicStatus();
		
		// Runs CustomConditions through Invoke after a short delay instead of directly inside
		// Start.
		Invoke("CustomConditions", 0.001f);
		
		for(int i=0; i<_mOptOutBtns.Length;++i)
		{
			_mOptOutBtns[i].SetActive(true);
		}
	}
	
	void CustomConditions()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType) 
		{
		case eEXTERNAL_Build_Type.Free:
		case eEXTERNAL_Build_Type.Premium:
		case eEXTERNAL_Build_Type.Custom:
		case eEXTERNAL_Build_Type.CustomWithQuit:
		case eEXTERNAL_Build_Type.CustomWithIAP:
		case eEXTERNAL_Build_Type.FreeWithOutIAP:
			break;
		}
	}
	protected override void ManagerEntered()
	{
		base.ManagerEntered();
		mbispopupsettled=true;
	}
	protected override void ManagerExited()
	{
		base.ManagerExited();
		GameDirector.Instance.resumeTheGame();
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(mbispopupsettled)
		{
			SoundManager.instance.ButtonClickSound();
			if(item.name=="OptOutoff")
			{
				// The mic status is changed externally; MicCallback redraws the buttons when the
				// request answers, reading IsMicOn again rather than using the result string.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
			}
			else if(item.name == "OptOutOn")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);	
			}
			else if(item.name == "PrivacyPolicy")
			{				
				Application.OpenURL ("http://melvinor.com/privacy-policy/");
			}
			else if(item.name =="MusicOn")
			{
				Debug.Log("Music On");
				PlayerPrefs.SetInt("MusicStatus",1);
				MusicStatus();
					
					SoundManager.instance.ChangeAudioStatus();
			}
			
			else if(item.name =="MusicOff")
			{
				Debug.Log("Music Off");
				PlayerPrefs.SetInt("MusicStatus",0);
				MusicStatus();
					
					SoundManager.instance.ChangeAudioStatus();
			}
			else if(item.name=="SoundOn")
			{
				Debug.Log("Sound On");
				
				PlayerPrefs.SetInt("SoundStatus",1);
				SoundStatus();
				
					SoundManager.instance.ChangeAudioStatus();
			}
			else if(item.name=="SoundOff")
			{
				Debug.Log("Sound Off");
				
				PlayerPrefs.SetInt("SoundStatus",0);
				SoundStatus();
				
					SoundManager.instance.ChangeAudioStatus();
			}
			else if(item.name=="CancelButton")
			{
				_screenManager.closeCurrentItemsManager();
			}
		}
	}
	
	void Update()
	{		
		if (Input.GetKeyUp(KeyCode.Escape)&&(mbispopupsettled))
		{
			_screenManager.closeCurrentItemsManager();
		}
	}
		private void MicCallback (eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		SetMicButtonStatus ();
	}
		
	private void SetMicButtonStatus ()
	{
		bool lbMicisON = ExternalInterfaceHandler.Instance.IsMicOn;
		
		// Mic on activates the OFF object and hides the ON one, and the reverse otherwise, so
		// exactly one of the pair is visible.
		if(lbMicisON)
		{
			_OptOutOFF.gameObject.SetActive(true);
			_OptOutON.gameObject.SetActive(false);	
		}
		else
		{
			_OptOutOFF.gameObject.SetActive(false);
			_OptOutON.gameObject.SetActive(true);
		}
	}
	void SoundStatus()
	{
		// Any value other than 1, including the 0 returned for a never-written key, takes the else
		// branch; MusicStatus below works the same way.
		if(PlayerPrefs.GetInt("SoundStatus")==1)
		{
			_SoundON.gameObject.SetActive(false);
			_SoundOFF.gameObject.SetActive(true);
		}
		else
		{
			_SoundON.gameObject.SetActive(true);
			_SoundOFF.gameObject.SetActive(false);
		}
	}
	
	void MusicStatus()
	{
		if(PlayerPrefs.GetInt("MusicStatus")==1)
		{
			_MusicON.gameObject.SetActive(false);
			_MusicOFF.gameObject.SetActive(true);
		}
		else
		{
			_MusicON.gameObject.SetActive(true);
			_MusicOFF.gameObject.SetActive(false);
		}
	}
}
