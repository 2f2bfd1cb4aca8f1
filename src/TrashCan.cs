/*
 * Marks a scoring basket: a paper ball entering its trigger plays the hit sound, adds one point,
 * refreshes the HUD, destroys the ball and asks GamePlayScene for the next one. In kids mode Start
 * enlarges the whole can by 1.5 and, for modes 0 to 3, raises the back part and sets its x scale
 * to a per-mode value; any other mode only logs.
 */
using UnityEngine;

public class TrashCan : MonoBehaviour {
	
	public Transform _TrashBackPart;
	// Use this for initialization
	void Start () 
	{
		if(DataHandler.IsKidsMode()==1)
		{
			this.transform.localScale=this.transform.localScale*1.5f;
			
			switch(DataHandler.GetCurrentGameMode())
			{
			case 0:
				_TrashBackPart.localPosition=new Vector3(_TrashBackPart.localPosition.x,_TrashBackPart.localPosition.y+0.06f,_TrashBackPart.localPosition.z);
				_TrashBackPart.localScale=new Vector3(2.57f,_TrashBackPart.localScale.y,_TrashBackPart.localScale.z);
				break;
			case 1:
				_TrashBackPart.localPosition=new Vector3(_TrashBackPart.localPosition.x,_TrashBackPart.localPosition.y+0.04f,_TrashBackPart.localPosition.z);
				_TrashBackPart.localScale=new Vector3(2.5f,_TrashBackPart.localScale.y,_TrashBackPart.localScale.z);
				break;
			case 2:
				_TrashBackPart.localPosition=new Vector3(_TrashBackPart.localPosition.x,_TrashBackPart.localPosition.y+0.03f,_TrashBackPart.localPosition.z);
				_TrashBackPart.localScale=new Vector3(2.305f,_TrashBackPart.localScale.y,_TrashBackPart.localScale.z);
				break;
			case 3:
				_TrashBackPart.localPosition=new Vector3(_TrashBackPart.localPosition.x,_TrashBackPart.localPosition.y+0.04f,_TrashBackPart.localPosition.z);
				_TrashBackPart.localScale=new Vector3(2.35f,_TrashBackPart.localScale.y,_TrashBackPart.localScale.z);
				break;
				default:
					Debug.Log("No Alterations Made");
					break;
			}
			
		}
	}
	
	private void OnTriggerEnter(Collider collider)
	{
		if(collider.GetComponent<PaperBall>()!=null)
		{
			SoundManager.instance.PlayCorrectTrash();
			
			PlayerData.increasePlayerScore(1);
			HudLayerItemsManager.Instance.updateScoreText();
			
			// The ball is destroyed before the next one is requested; the guard in
			// createNewPaperBall still passes because the throw flag was cleared when this ball
			// was thrown.
			DestroyObject(collider.gameObject);
			
			GamePlayScene.Instance.createNewPaperBall();
		}
	}
}
