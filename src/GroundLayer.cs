/*
 * Handles the paper ball reaching the ground: a trigger hit resets the score to 0, refreshes the
 * HUD, asks for a new ball and stops the ball's wind, while a plain collision only stops the wind
 * and asks for a new ball.
 */
using UnityEngine;

public class GroundLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.GetComponent<PaperBall>()!=null)
		{
			PlayerData.PlayerScore = 0;
			
			HudLayerItemsManager.Instance.updateScoreText();
			
			GamePlayScene.Instance.createNewPaperBall();
			
			collider.GetComponent<PaperBall>().stopWind();
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.GetComponent<PaperBall>()!=null)
		{
			col.collider.GetComponent<PaperBall>().stopWind();
			GamePlayScene.Instance.createNewPaperBall();
		}
	}
}
