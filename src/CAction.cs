using UnityEngine;

/// <summary>
/// Base action: does nothing until run. A plain action has nothing to do, so it is done once run.
/// Subclasses set mbDone when they finish.
/// </summary>
public class CAction : MonoBehaviour {

//============================================================================
//	PRIVATE/PROTECTED FIELDS
//============================================================================
	protected bool mbDone;
	
	public virtual void runAction(){
		mbDone = true;
	}
	
	public bool isDone(){
		return mbDone;
	}
}
