using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every items manager. Its items tell it of selections through OnSelectedEvent. Init moves
/// its items in, and its ScreenManager closes it.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	/// <summary>
	/// The ScreenManager that opened it.
	/// </summary>
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	
//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private const float ENTRY_DURATION = 0.3f;
	
	/// <summary>
	/// Every MenuItemEntryAnim under it, inactive ones too, moves from where it stands to its
	/// _EndPos over 0.3 s of game time. Then it is Settled and ManagerEntered runs.
	/// </summary>
	public void Init(){
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(enterItems());
	}
	
	IEnumerator enterItems(){
		MenuItemEntryAnim[] items = GetComponentsInChildren<MenuItemEntryAnim>(true);
		Vector3[] startPositions = new Vector3[items.Length];
		for(int i = 0; i < items.Length; i++)
			startPositions[i] = items[i].transform.position;
		
		for(float time = 0; time < ENTRY_DURATION; ){
			yield return null;
			time += Time.deltaTime;
			for(int i = 0; i < items.Length; i++)
				items[i].transform.position = Vector3.Lerp(startPositions[i], items[i]._EndPos, time / ENTRY_DURATION);
		}
		
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		ManagerEntered();
	}
	
	/// <summary>
	/// Called by its ScreenManager. ManagerExited runs at once, before the object is destroyed.
	/// </summary>
	public void closeItemsManager(){
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		ManagerExited();
		Destroy(gameObject);
	}
	
	protected virtual void ManagerEntered(){
		
	}
	
	protected virtual void ManagerExited(){
		
	}
	
	public virtual void OnSelectedEvent(GUIItem item){
		
	}
	
	/// <summary>
	/// Every item under it, inactive ones too, stops taking touches. A button's own disabled state
	/// is kept apart.
	/// </summary>
	public void DisableAllButtons(){
		foreach(GUIItem item in GetComponentsInChildren<GUIItem>(true))
			item.enabled = false;
	}
	
	public void EnableAllButtons(){
		foreach(GUIItem item in GetComponentsInChildren<GUIItem>(true))
			item.enabled = true;
	}
}
