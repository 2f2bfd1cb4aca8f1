/*
 * Turns a press-drag-release gesture into a throw of the PaperBall on the same GameObject. A press
 * counts only inside a strip near the bottom centre of the screen, and the release must move far
 * enough and end above y 0.2. The static isThrowEnabled is shared with GamePlayScene, which sets
 * it when a ball spawns; a successful throw clears it and this component removes itself one second
 * later.
 */
using UnityEngine;
using System.Collections;

public class DetectThrow : MonoBehaviour {

	public static bool isThrowEnabled=false;			// Checking if throwing is enable or not
	
	private bool isBallTouched = false;
	private Vector3 mouseTouchBeginPosition=Vector3.zero;	
	
	void Start () 
	{
	}
	
	void Update () 
	{
		throwTheBall ();
	}
	
	// throw the ball if touch is release
	void throwTheBall()
	{
		if(isThrowEnabled && Input.GetMouseButtonDown(0))
		{			
			// Convert mouse/touch position to view port position
			Vector3 mousePosition = Input.mousePosition;
			mouseTouchBeginPosition = Camera.main.ScreenToViewportPoint(mousePosition);		
			
			Vector4 threshHoldRect = new Vector4(0.4f, 0, 0.6f, 0.2f);			
			if(CommonData.isRectContainsPoint(threshHoldRect, mouseTouchBeginPosition))
			{			
				// play paper throw sound
				SoundManager.instance.PaperThrowSound();
				
				isBallTouched = true;			
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(isBallTouched && isThrowEnabled)
			{				
				Vector3 mousePosition = Input.mousePosition;				
				Vector3 mouseTouchEndPosition = Camera.main.ScreenToViewportPoint(mousePosition);
				
				if(Vector3.Distance(mouseTouchEndPosition, mouseTouchBeginPosition) > 0.1f && mouseTouchEndPosition.y > 0.2f)
				{
					// Sideways force scales with how far the release lies from screen centre:
					// releasing at viewport x 0.75 gives 120*0.25 = 30, at 0.5 gives 0, and left
					// of centre a negative value.
					GetComponent<PaperBall>().throwIt(120*(mouseTouchEndPosition.x-0.5f));
					
					isThrowEnabled=false;					
					
					StartCoroutine(DestroyThrow());
				}
			}
			
			isBallTouched = false;
		}
	}
	
	IEnumerator DestroyThrow()
	{
		yield return new WaitForSeconds(1);
				
		DestroyImmediate(this);
	}
}
