using UnityEngine;
using System.Collections;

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
	new void Start () {
	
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
		StartCoroutine(fade(1f, _sceneTransitionEntryCompleted));
	}
	
	public override void startSceneTransitionExit(){
		base.startSceneTransitionExit();	
		StartCoroutine(fade(0f, _sceneTransitionExitCompleted));
	}
	
	/// <summary>
	/// Fades the alpha to the given value over the duration in game time, then calls the delegate.
	/// </summary>
	IEnumerator fade(float alpha, SceneTransitionCompletedDelegate fadeCompleted){
		Color fromColor = mFadeTexture.color;
		Color toColor = new Color(0f, 0f, 0f, alpha);
		
		for(float time = 0; time < mDuration; ){
			yield return null;
			time += Time.deltaTime;
			mFadeTexture.color = Color.Lerp(fromColor, toColor, time / mDuration);
		}
		
		mFadeTexture.color = toColor;
		fadeCompleted();
	}
}
