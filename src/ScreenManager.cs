using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens items managers from its prefabs, as its children, and closes them. A scene's screen
/// managers are its children.
/// </summary>
public class ScreenManager : MonoBehaviour {

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================
	/// <summary>
	/// The items-manager prefabs it can open, by name.
	/// </summary>
	public GameObject[] _ItemsManagers;
	
//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private GUIItemsManager mCurrentItemsManager;
	/// <summary>
	/// The ones it opened and has not closed yet.
	/// </summary>
	private List<GUIItemsManager> mItemsManagers = new List<GUIItemsManager>();
	
	// Subclasses hide this with a Start of their own.
	void Start () {
		LoadScreen(_ItemsManagers[0].name);
	}
	
	/// <summary>
	/// Clones the prefab of that name as its child and makes it the current one. The clone's Awake
	/// runs before _screenManager is set.
	/// </summary>
	public void LoadScreen(string name){
		foreach(GameObject prefab in _ItemsManagers)
		{
			if(prefab.name == name)
			{
				GameObject itemsManagerObject = (GameObject)Instantiate(prefab);
				itemsManagerObject.transform.parent = transform;
				
				mCurrentItemsManager = itemsManagerObject.GetComponent<GUIItemsManager>();
				mCurrentItemsManager._screenManager = this;
				mItemsManagers.Add(mCurrentItemsManager);
				return;
			}
		}
	}
	
	public void closeCurrentItemsManager(){
		closeItemsManager(mCurrentItemsManager);
	}
	
	/// <summary>
	/// Closes every one it opened that is still there.
	/// </summary>
	public void closeScreenManager(){
		foreach(GUIItemsManager itemsManager in mItemsManagers.ToArray())
			closeItemsManager(itemsManager);
	}
	
	private void closeItemsManager(GUIItemsManager itemsManager){
		// Destroyed or already closed ones are skipped, so none is closed twice in a frame.
		if(itemsManager == null || !mItemsManagers.Remove(itemsManager))
			return;
		
		itemsManager.closeItemsManager();
	}
}
