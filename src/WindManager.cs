/*
 * Picks and shows the wind: createNewWind sets a random signed speed, writes its magnitude to the
 * text and turns the arrow to match. GamePlayScene calls it per ball unless crazy mode is on, in
 * which case Start repeats it every 3 s after a 1 s delay. Start also scales the font by screen
 * height over 768 and colours the text per mode.
 */
using UnityEngine;

public class WindManager : MonoBehaviour {

	public GameObject mArrowPointer;
	public GUIText mCurrentSpeedText;
	
	public float windMinSpeed=0;
	public float windMaxSpeed=0;
	
	public float currentWindSpeed;
	// Use this for initialization
	void Start () 
	{
		mCurrentSpeedText.fontSize = (int)(mCurrentSpeedText.fontSize*(Screen.height/768f));
		
		if(DataHandler.IsCrazyMode()==1)
		{
			InvokeRepeating("createNewWind", 1, 3);
		}
		
		switch(DataHandler.GetCurrentGameMode())
		{
		case 0:
			mCurrentSpeedText.color = new Color(0.18666667f, 0.20444444f, 0.21333334f, 1f);
			break;
		case 1:
			mCurrentSpeedText.color = new Color(0.013333334f, 0.5822222f, 1.12f, 1);
			break;
		case 2:
			mCurrentSpeedText.color = new Color(1.0666667f, 0.28f, 0.035555556f, 1);
			break;
			case 3:
			mCurrentSpeedText.color = new Color(1, 1, 1, 1);
			break;
			default:
					Debug.Log("No Alterations Made");
					break;
		}
	}

	public void createNewWind()
	{
		// Integer Random.Range(0, 2) gives 0 or 1, so the direction is -1 or 1.
		int windDirection = Random.Range(0, 2)*2 - 1;
		
		currentWindSpeed = Random.Range(windMinSpeed, windMaxSpeed) * windDirection;
		currentWindSpeed *= 100;
		// Ceiling at two decimals: 1.234 becomes 1.24, while -1.234 becomes -1.23 because Ceil
		// rounds towards positive.
		currentWindSpeed = Mathf.Ceil(currentWindSpeed);
		currentWindSpeed/=100f;
		
		mCurrentSpeedText.text = Mathf.Abs(currentWindSpeed).ToString();
		
		mArrowPointer.transform.rotation=Quaternion.identity;
		mArrowPointer.transform.Rotate(new Vector3(0, (windDirection>0)? 180:0, 0));
	}
}
