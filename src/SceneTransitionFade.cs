using UnityEngine;

/// <summary>
/// Fade transition. Each override forwards to the base first, so any base behaviour runs before
/// fade-specific steps are added.
/// </summary>
public class SceneTransitionFade : SceneTransition {
	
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
	new void Start () {
	
	}
	
	/// <summary>
	/// Duration is passed in here. Nothing in this class keeps it yet.
	/// </summary>
	public override void create(SceneTransitionCompletedDelegate sceneTransitionEntryCompleted, SceneTransitionCompletedDelegate sceneTransitionExitCompleted, float duration){
		base.create(sceneTransitionEntryCompleted, sceneTransitionExitCompleted, duration);
	
	}
	
	public override void startSceneTransitionEntry(){
		base.startSceneTransitionEntry();	
	}
	
	public override void startSceneTransitionExit(){
		base.startSceneTransitionExit();	
	}
}
