using UnityEngine;

/// <summary>
/// Marks an item that its items manager moves in on entry.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour {

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	/// <summary>
	/// Viewport position where the item ends its entry. Menus may change it in their Awake.
	/// </summary>
	public Vector3 _EndPos;
}
