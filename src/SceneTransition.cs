/*
 * Base class for the effects GameDirector runs around a scene swap. Its methods do nothing, so a
 * subclass must store the two callbacks and invoke them when its entry and exit effects finish.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour {

//============================================================================
//	DELEGATES
//============================================================================
	public delegate void SceneTransitionCompletedDelegate();
	
//============================================================================
//	INNER CLASSES
//============================================================================

//============================================================================
//	PUBLIC/INTERNAL FIELDS
//============================================================================

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	protected SceneTransitionCompletedDelegate _sceneTransitionEntryCompleted;
	protected SceneTransitionCompletedDelegate _sceneTransitionExitCompleted;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// GameDirector calls this once, right after adding the component and before either start
	/// method.
	/// </summary>
	public virtual void create(SceneTransitionCompletedDelegate sceneTransitionEntryCompleted, SceneTransitionCompletedDelegate sceneTransitionExitCompleted, float duration){
		
	}
	
	/// <summary>
	/// In transition mode the next scene is instantiated only when the entry callback is invoked,
	/// so an override must call it.
	/// </summary>
	public virtual void startSceneTransitionEntry(){
	
	}
	
	public virtual void startSceneTransitionExit(){
		
	}
}
