using UnityEngine;
using System.Collections;

/// <summary>
/// Runs its actions one after the other, each when the one before is done.
/// </summary>
public class CSequence : CAction {

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	private CAction[] mActions;
	
	public void actionWithActions(CAction[] actions){
		mActions = actions;
	}
	
	public override void runAction(){
		mbDone = false;
		StartCoroutine(runActions());
	}
	
	IEnumerator runActions(){
		foreach(CAction action in mActions)
		{
			action.runAction();
			while(!action.isDone())
				yield return null;
		}
		mbDone = true;
	}
}
