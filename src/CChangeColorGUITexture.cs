using UnityEngine;
using System.Collections;

/// <summary>
/// Changes a GUITexture's colour, from what it is when run, over a duration of game time.
/// </summary>
public class CChangeColorGUITexture : CAction {

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private GUITexture mTarget;
	private Color mToColor;
	private float mDuration;
	
	public void actionWith(GUITexture target, Color to, float duration){
		mTarget = target;
		mToColor = to;
		mDuration = duration;
	}
	
	public override void runAction(){
		mbDone = false;
		StartCoroutine(changeColor());
	}
	
	IEnumerator changeColor(){
		Color fromColor = mTarget.color;
		
		for(float time = 0; time < mDuration; ){
			yield return null;
			time += Time.deltaTime;
			mTarget.color = Color.Lerp(fromColor, mToColor, time / mDuration);
		}
		
		mTarget.color = mToColor;
		mbDone = true;
	}
}
