/*
 * Base class for the scenes that GameDirector instantiates from prefabs; every hook is empty, and
 * subclasses may override them.
 */
using UnityEngine;

public class SceneBase : MonoBehaviour {
	
//============================================================================
//	INNER CLASSES
//============================================================================

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// GameDirector calls this on a newly instantiated scene, and on the current scene when a
	/// replacement is queued.
	/// </summary>
	public virtual void pauseTheScene(){
		
	}
	
	public virtual void resumeTheScene(){
		
	}
	
	public virtual void destroyScene(){
		
	}
	
	public virtual void sceneLoadComplete(){
		
	}
}
