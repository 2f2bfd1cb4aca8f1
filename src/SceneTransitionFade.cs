using UnityEngine;

/// <summary>
/// Fade transition through a full-screen black texture. Each override forwards to the base first,
/// so any base behaviour runs before the fade steps.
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
	private float mDuration;
	private GUITexture mFadeTexture;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Keeps the delegates and the duration, and sets up a full-screen black texture, clear at
	/// first.
	/// </summary>
	public override void create(SceneTransitionCompletedDelegate sceneTransitionEntryCompleted, SceneTransitionCompletedDelegate sceneTransitionExitCompleted, float duration){
		base.create(sceneTransitionEntryCompleted, sceneTransitionExitCompleted, duration);
		_sceneTransitionEntryCompleted = sceneTransitionEntryCompleted;
		_sceneTransitionExitCompleted = sceneTransitionExitCompleted;
		mDuration = duration;
		
		mFadeTexture = gameObject.AddComponent<GUITexture>();
		// A high z draws it in front of the scenes' textures.
		transform.position = new Vector3(0.5f, 0.5f, 100f);
		transform.localScale = Vector3.one;
		mFadeTexture.color = new Color(0f, 0f, 0f, 0f);
	}
	
	public override void startSceneTransitionEntry(){
		base.startSceneTransitionEntry();	
		fade(1f, _sceneTransitionEntryCompleted);
	}
	
	public override void startSceneTransitionExit(){
		base.startSceneTransitionExit();	
		fade(0f, _sceneTransitionExitCompleted);
	}
	
	/// <summary>
	/// Fades the alpha to the given value over the duration in game time, then calls the delegate,
	/// through the game's actions.
	/// </summary>
	void fade(float alpha, SceneTransitionCompletedDelegate fadeCompleted){
		CChangeColorGUITexture color = gameObject.AddComponent<CChangeColorGUITexture>();
		color.actionWith(mFadeTexture, new Color(0f, 0f, 0f, alpha), mDuration);
		
		CCallFuncWithObj call = gameObject.AddComponent<CCallFuncWithObj>();
		call.actionWithCallBack(delegate(GameObject obj){ fadeCompleted(); }, gameObject);
		
		CSequence sequence = gameObject.AddComponent<CSequence>();
		sequence.actionWithActions(new CAction[]{color, call});
		sequence.runAction();
	}
}
