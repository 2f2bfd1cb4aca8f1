using UnityEngine;


/*===========================================================================*/

public class AccelerometerPanning : MonoBehaviour {
	
#region Variables

	public float mMovementAllowedInDirectionX;
	public float mMovementAllowedInDirectionY;
	public float mMovementSpeed;
	
	public bool mIsAllowPanningfromCurrentDeviceAngle = false;
	public float mInitialAccelorementerUpDownValue = -0.75f;
	
	protected Vector2 initialAccelerometerValues = Vector2.zero;
	protected Vector2 prevAcceloremeterAcceleration = Vector2.zero;
	
#endregion
	
#region Functions
	
	// Use this for initialization
	void Start ()
	{
		// Either the device's tilt at start or the fixed value becomes the zero point for Y. It
		// overwrites the shared handler's value for every reader, including CameraPanControl.
		float acceloremeterInitialYValue = mIsAllowPanningfromCurrentDeviceAngle ? Input.acceleration.y : mInitialAccelorementerUpDownValue;
		AccelerometerHandler.Instance.mInitialAccelerometerYValue = acceloremeterInitialYValue;
	}
	
	public void resetToNormal()
	{ // Puts the Camera back to First position Instantaniously
		// Keeps z so the camera's depth stays unchanged.
		transform.position = new Vector3(0,0,transform.position.z);
	}
	
	public void startPanning()
	{ // Puts the Camera back to First position and then allows panning if it is not already allowed
		resetToNormal();
		resumePanning();
	}
	
	public void stopPanning()
	{ // Restricts the panning and puts the camera back to the first position
		resetToNormal();
		pausePanning();
	}
	
	public void pausePanning()
	{ // stops the panning where it is
		// Disabling the component stops Update, so the camera freezes in place.
		this.enabled = false;
	}
	
	public void resumePanning()
	{ // continues panning from where it is
		this.enabled = true;
	}
	
	void Update()
	{ // Moves the camera to axis according to accelerometer readings
		// Scaled by deltaTime so panning speed is per second and does not depend on frame rate.
		float accelerometerAccelerationInX = AccelerometerHandler.Instance.getAccelerometerAccelerationInX() * mMovementSpeed * Time.deltaTime;
		float accelerometerAccelerationInY = AccelerometerHandler.Instance.getAccelerometerAccelerationInY() * mMovementSpeed * Time.deltaTime;

		transform.position += new Vector3(accelerometerAccelerationInX, -accelerometerAccelerationInY, 0);

		Vector3 currentPosition = transform.position;

		if(Mathf.Abs(currentPosition.x) > mMovementAllowedInDirectionX)
		{
			// Abs(x)/x is the sign of x, so x snaps to the nearer bound. With a limit of 2, x =
			// -3.5 becomes -2. Limits must be non-negative.
			currentPosition = new Vector3(mMovementAllowedInDirectionX * (Mathf.Abs(currentPosition.x) / currentPosition.x),currentPosition.y,currentPosition.z);
		}

		if(Mathf.Abs(currentPosition.y) > mMovementAllowedInDirectionY)
		{
			currentPosition = new Vector3(currentPosition.x,mMovementAllowedInDirectionY * (Mathf.Abs(currentPosition.y) / currentPosition.y),currentPosition.z);
		}
		
		transform.position = currentPosition;
	}
	
#endregion
}

/*===========================================================================*/
