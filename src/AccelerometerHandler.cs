using UnityEngine;


/*===========================================================================*/

public class AccelerometerHandler : MonoBehaviour {

#region Variables

	private static AccelerometerHandler mInstance = null;
	/// <summary>
	/// Creates a host GameObject on first access. mInstance is only assigned here, so a handler
	/// placed in a scene is not returned by this getter.
	/// </summary>
	public static AccelerometerHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				GameObject AccelerometerHandlerGO = new GameObject("Accelerometer Handler");
				mInstance = AccelerometerHandlerGO.AddComponent<AccelerometerHandler>();
			}
			return mInstance;
		}
	}

	private float mAccelerometerXValue = 0f;
	private float mAccelerometerYValue = 0f;

	public float mInitialAccelerometerYValue // Phones usually have the device tilt in this range.
		= -0.75f;
	
#endregion
	
#region Functions

	void Start ()
	{
		// Making this the Accelerometer Handler across the game
		DontDestroyOnLoad(this);
	}
	
	void Update ()
	{
		// Measurements are taken in respect to the initial tilt in Y.
		mAccelerometerXValue = Input.acceleration.x;
		// Y is relative to the reference tilt. With the default -0.75 and a reading of -0.5, the
		// value is -0.25.
		mAccelerometerYValue = mInitialAccelerometerYValue - Input.acceleration.y;
	}
	
	public float getAccelerometerAccelerationInX()
	{ // Gets the Accelerater value in X Direction
		return mAccelerometerXValue;
	}
	
	public float getAccelerometerAccelerationInY()
	{ // Gets the Accelerater value in Y Direction
		return mAccelerometerYValue;
	}

#endregion
}

/*===========================================================================*/
