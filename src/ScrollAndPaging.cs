using UnityEngine;
using System.Collections;

/// <summary>
/// Pages of items side by side, one screen width (1.0 in viewport x) apart. A horizontal swipe
/// shows the next or previous page and moves the items with it, so only the page shown can be
/// touched. It has no Update, so a subclass may have its own.
/// </summary>
public class ScrollAndPaging : GUIItemsManager {

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	/// <summary>
	/// The page shown, from 1.
	/// </summary>
	public int _CurPage;
	public int _TotalPages;
	/// <summary>
	/// False stops paging, e.g. while a popup is open.
	/// </summary>
	public bool _isActive = true;
	/// <summary>
	/// Share of the screen width a swipe must be longer than.
	/// </summary>
	public float _SwipeShare = 0.2f;
	
	/// <summary>
	/// Starts on page 1 and starts the swipe handling.
	/// </summary>
	public void InitScroll(){
		_CurPage = 1;
		StartCoroutine(handleSwipes());
	}
	
	IEnumerator handleSwipes(){
		Vector3 pressPosition = Vector3.zero;
		while(true)
		{
			if(Input.GetMouseButtonDown(0))
				pressPosition = Input.mousePosition;
			
			if(Input.GetMouseButtonUp(0) && _isActive)
			{
				Vector3 swipe = Input.mousePosition - pressPosition;
				if(Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y) && Mathf.Abs(swipe.x) > _SwipeShare * Screen.width)
				{
					// A swipe left shows the next page, a swipe right the previous.
					if(swipe.x < 0 && _CurPage < _TotalPages)
						movePages(1);
					else if(swipe.x > 0 && _CurPage > 1)
						movePages(-1);
				}
			}
			yield return null;
		}
	}
	
	void movePages(int step){
		_CurPage += step;
		for(int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).position += new Vector3(-step, 0, 0);
	}
}
