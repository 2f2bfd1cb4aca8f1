/*
 * Shows the mode-selection pages. Each of four frames is locked or unlocked from its saved status,
 * the background image follows the current page, and selecting a frame saves the chosen mode and
 * hands off to gameplay. Other menu code reaches this object through Instance, which is set in
 * Awake.
 */
using UnityEngine;
using System.Collections;

public class MainMenuItemsManagerScroll : ScrollAndPaging
{
	//Only do this if you plan to access the instance of this class from outside
	private static MainMenuItemsManagerScroll mInstance = null;
	public static MainMenuItemsManagerScroll Instance{
		get{
			return mInstance;
		}
	}

	public GUITexture[] _Frame;
	public Texture2D[] _BGTex;
	public Texture2D _tFrame;
	public Texture2D _tFrameLocked;

	private GameObject mBG;
	private int miOldPageNo;
	private int miCurrentPageNo;

	private bool BgLoaded = false;

	void Awake() 
	{
		mInstance = this;
	}
	
	void Start() 
	{
		Init();
		InitScroll();


		miCurrentPageNo = _CurPage;

		CheckLockStatus ();
		
		StartCoroutine ("FrameDelay");

	}

	IEnumerator FrameDelay()
	{
		// Waits until the end of the frame so the menu manager's clone and its "BgImage" child
		// exist; BgLoaded holds off background changes until then.
		yield return new WaitForEndOfFrame();

		mBG = GameObject.Find ("MainMenuItemsManager(Clone)").transform.FindChild ("BgImage").gameObject;
		BgLoaded = true;
	}

	public void CheckLockStatus()
	{
				// Expects at least four frames, each with a GUIItemButton on its parent; the
				// all-places flag overrides any locked status.
				for (int i = 0; i < 4; i++) {
						if (DataHandler.GetModeLockStatus (i) == 0) {
								_Frame [i].texture = _tFrameLocked;
								_Frame [i].transform.parent.GetComponent<GUIItemButton> ().setDisabled (true);
						} else {
								_Frame [i].transform.parent.GetComponent<GUIItemButton> ().setDisabled (false);
			_Frame[i].texture = _tFrame;
								}

						if (PlayerPrefs.GetInt ("AllPlacesUnlocked") == 1) {
								_Frame [i].transform.parent.GetComponent<GUIItemButton> ().setDisabled (false);
								_Frame [i].texture = _tFrame;
						}
				}
	}
	
	void Update() 
	{
		if (miOldPageNo != _CurPage)
		{
			if(BgLoaded)
			{
				miOldPageNo = _CurPage;
				// Pages count from 1, so page 2 uses _BGTex[1]; miOldPageNo starts at 0, so the
				// current page's image is applied once loading ends.
				mBG.GetComponent<GUITexture>().texture = _BGTex[_CurPage - 1];
				MainMenuItemsManager.Instance.FadeBGBack();
			}
		}
	}
		
	
	protected override void ManagerEntered()
	{
		base.ManagerEntered ();
	}
	
	protected override void ManagerExited()
	{
		base.ManagerExited ();
		GameDirector.Instance.replaceScene("GamePlay");
	}

	public override void OnSelectedEvent( GUIItem item )
	{
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name.Contains("ButtonArea"))
		{
			int val = 0;
			// The number after the first '_' is the 1-based mode, so "ButtonArea_3" saves mode 2
			// and a failed parse saves -1; the name must contain '_'.
			int.TryParse(item.name.Split('_')[1], out val);
			PlayerPrefs.SetInt("CurrentGameMode",val - 1);
			MainMenuItemsManager.Instance.LoadGamePlay();
			_screenManager.closeScreenManager();
		}
	}

	public void UnlockAllLevels()
	{
		for (int i=0;i<4;i++)
		{
			DataHandler.SetModeLockStatus(i,1);
		}
		CheckLockStatus ();
	}
	
	public void DisableButtons()
	{
		DisableAllButtons ();		
		_isActive = false;
	}
	
	public void EnableButtons()
	{
		EnableAllButtons();
		_isActive = true;
	}
}
