/*
 * Drives one thrown paper ball: Start attaches DetectThrow, and throwIt applies the throw force,
 * turns on gravity, starts the flipbook texture animation and schedules wind pushes after half a
 * second and self-destruction after seven seconds. Any collision calls stopWind, which plays the
 * miss sound, halts the animation and wind, and zeroes velocity half a second later if the body is
 * not kinematic.
 */
using UnityEngine;
using System.Collections;

public class PaperBall : MonoBehaviour {
	
	public float yForce;
	public float zForce;
	private bool isApplyWind;
	private float mfWindSpeed=0;
	private float mfTime=0;
	
	public Texture2D[] _PaperTex;
	private int miTexCount=0;
	private float mChangeTime=0.1f;
	private bool mbLanded=true;
	
	// Use this for initialization
	
	void Start () 
	{
		gameObject.AddComponent<DetectThrow>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbLanded)
			return;
			
		mfTime+=Time.deltaTime;
		
		// Advances one _PaperTex frame every 0.1 s of scaled time, wrapping to index 0 after the
		// last frame.
		if(mfTime>mChangeTime)
		{
			mfTime=0;
			miTexCount++;
			
			if(miTexCount>=_PaperTex.Length)
			{
				miTexCount=0;
			}
			
			transform.GetComponent<Renderer>().material.mainTexture=_PaperTex[miTexCount];
		}
	}

	public virtual void throwIt(float xForce)
	{
		GetComponent<Rigidbody>().AddForceAtPosition(new Vector3(xForce, yForce, zForce), this.transform.position);
		GetComponent<Rigidbody>().useGravity = true;
		
		mbLanded=false;
		
		StartCoroutine(StartApplyWindToPaper());
		
		StartCoroutine(DestroyPaper());
	}
	
	private IEnumerator StartApplyWindToPaper()
	{
		// Wind speed is sampled at throw time, so a wind change during flight, as in crazy mode,
		// does not affect this ball.
		mfWindSpeed = GamePlayScene.Instance.mWindManager.currentWindSpeed;
		
		yield return new WaitForSeconds(0.5f);
		
		isApplyWind = true;
		
		// Started by name so that stopWind can stop it with StopCoroutine("ApplyWindToPaper").
		StartCoroutine("ApplyWindToPaper");
	}
	
	private IEnumerator ApplyWindToPaper()
	{
		// Twenty pushes 0.02 s apart each add 0.1 times the wind speed, so a wind of 1.5 adds 3 to
		// x velocity over about 0.4 s.
		int count = 0;
		while(true)
		{
			yield return new WaitForSeconds(0.02f);
			GetComponent<Rigidbody>().velocity += new Vector3(mfWindSpeed*0.1f, 0, 0);
			
			count++;
			
			if(count>=20)
				break;
		}
	}
	
	private IEnumerator DestroyPaper()
	{
		yield return new WaitForSeconds(7);
		
		DestroyObject(gameObject);
	}
	
	//stop when hit wall
	public void stopWind()
	{
		SoundManager.instance.PlayWrongTrash();
		
		mbLanded=true;
		StopCoroutine("ApplyWindToPaper");
		
		StartCoroutine(SetSleepforThePaper());
	}
	
	private IEnumerator SetSleepforThePaper()
	{
		yield return new WaitForSeconds(0.5f);
		if(!GetComponent<Rigidbody>().isKinematic)
			GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
	
	void OnCollisionEnter(Collision col)
	{
		stopWind();
	}
}
