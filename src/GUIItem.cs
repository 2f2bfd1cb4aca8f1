using UnityEngine;

/// <summary>
/// A touchable item with a GUITexture. A touch pressed and released inside the texture selects it,
/// and the items manager above it is told. A disabled component gets no Update, so takes no touches.
/// </summary>
public class GUIItem : MonoBehaviour {

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private bool mbPressed;
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
			mbPressed = GetComponent<GUITexture>().HitTest(Input.mousePosition);
		
		if(Input.GetMouseButtonUp(0) && mbPressed)
		{
			// Cleared first, since a selection may disable this item.
			mbPressed = false;
			if(GetComponent<GUITexture>().HitTest(Input.mousePosition))
				select();
		}
	}
	
	/// <summary>
	/// Tells the nearest items manager above this item.
	/// </summary>
	protected virtual void select(){
		GUIItemsManager itemsManager = null;
		for(Transform parent = transform.parent; itemsManager == null; parent = parent.parent)
			itemsManager = parent.GetComponent<GUIItemsManager>();
		
		itemsManager.OnSelectedEvent(this);
	}
}
