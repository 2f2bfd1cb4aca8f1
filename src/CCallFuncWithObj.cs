/*
 * Wraps a callback and a GameObject as an action. actionWithCallBack stores both, and runAction
 * calls the callback with that object and marks the action done in the same call, so a sequence
 * moves on at once.
 */
using UnityEngine;

/// <summary>
/// Calls a callback with a GameObject when run.
/// </summary>
public class CCallFuncWithObj : CAction {

//============================================================================
//	DELEGATES
//============================================================================
	public delegate void CallFuncWithObjDelegate(GameObject obj);
	
//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private CallFuncWithObjDelegate mCallBack;
	private GameObject mObject;
	
	public void actionWithCallBack(CallFuncWithObjDelegate callback, GameObject obj){
		mCallBack = callback;
		mObject = obj;
	}
	
	public override void runAction(){
		// actionWithCallBack must run first, because invoking a null delegate throws and mbDone
		// then stays unset.
		mCallBack(mObject);
		mbDone = true;
	}
}
