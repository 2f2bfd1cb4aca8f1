/*
 * Builds a round: it stores the current mode from PlayerPrefs, resets the score, spawns that
 * mode's environment prefab, sets the background sound and spawns the first paper ball. The mode
 * value indexes the prefab arrays, so each array needs an entry for every mode. mInstance is set
 * in Start and read by GroundLayer, TrashCan and PaperBall through Instance, which stays null
 * until then.
 */
using UnityEngine;

public class GamePlayScene : SceneBase {
	
	private static GamePlayScene mInstance = null;
	
	public static GamePlayScene Instance{
		
		get { return mInstance; }
	}
	
	public GameObject[] mEnvironmentPrefab;
	public GameObject[] mTrashCabPrefab;
	public GameObject[]	mPaperBallPrefab;
	public WindManager mWindManager;
	
	private GameObject mPaperBallObject;
	
	// Use this for initialization
	void Start () 
	{
		mInstance = this;
		createEnvironment();
		
		SoundManager.instance.ChangeBG(DataHandler.GetCurrentGameMode());
		
		createNewPaperBall();
	}
	
	public void createNewPaperBall()
	{
		// The static throw flag doubles as a guard: while a ball is waiting to be thrown, further
		// calls, such as a trigger and a collision from the same landing, spawn nothing.
		if(DetectThrow.isThrowEnabled)
			return;
		
		mPaperBallObject = (GameObject)Instantiate(mPaperBallPrefab[PlayerPrefs.GetInt("CurrentGameMode")]);
		mPaperBallObject.transform.parent = this.transform;
		
		DetectThrow.isThrowEnabled = true;
		
		// A new wind per ball only when crazy mode is off; in crazy mode WindManager changes the
		// wind on its own timer.
		if(DataHandler.IsCrazyMode() == 0)
		{
			mWindManager.createNewWind();
		}
	}
	
	private void createEnvironment()
	{
		PlayerData.CurrentGameMode = PlayerPrefs.GetInt("CurrentGameMode");
		
		PlayerData.PlayerScore = 0;
		
		// Cleared before createNewPaperBall runs so that its guard lets the first ball spawn.
		DetectThrow.isThrowEnabled = false;
		
		GameObject environmentObject = (GameObject)Instantiate(mEnvironmentPrefab[PlayerPrefs.GetInt("CurrentGameMode")]);
		environmentObject.transform.parent = this.transform;
	}
	
	private void createTrashCan()
	{
		PlayerData.CurrentGameMode = PlayerPrefs.GetInt("CurrentGameMode");
		
		PlayerData.PlayerScore = 0;
		
		DetectThrow.isThrowEnabled = false;
		
		GameObject environmentObject = (GameObject)Instantiate(mTrashCabPrefab[PlayerPrefs.GetInt("CurrentGameMode")]);
		environmentObject.transform.parent = this.transform;
	}
	
	public override void pauseTheScene()
	{
		base.pauseTheScene();
	}
	
	public override void resumeTheScene()
	{
		base.resumeTheScene();
	}
	
	public override void sceneLoadComplete()
	{
		base.sceneLoadComplete();
	}
	
	public override void destroyScene()
	{
		base.destroyScene();
	}
}
