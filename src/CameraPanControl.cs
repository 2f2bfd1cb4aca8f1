/*
 * Turns the camera each frame by the tilt readings from AccelerometerHandler, then keeps its
 * angles inside a window around zero. Start applies the initial pitch and yaw once. Update adds
 * the scaled readings, reads the Euler angles back, snaps any axis that left its window to the
 * nearer edge, and rebuilds the rotation. Both private helpers use the same window, bounds degrees
 * on either side of 0.
 */
using UnityEngine;


/*===========================================================================*/

public class CameraPanControl : MonoBehaviour {

#region Variables

    public bool         mIsCameraHaveFixedRotaion   = false;
	public Vector2      mCameraInitialRotation   = Vector2.zero;
	public float        mAngleOfRotationAllowedInX = 20f;
	public float        mAngleOfRotationAllowedInY = 20f;
	
	public float        mCameraPanSpeed = 10f;
	
#endregion
	
#region Functions
	// Use this for initialization
	void Start ()
    {//Setting the intial rotation of the camera
		transform.rotation = Quaternion.identity;
        transform.Rotate(new Vector3(mCameraInitialRotation.x, mCameraInitialRotation.y, 0));
	}
	

	void Update ()
    {//Changing the rotatin for the camera according to accelerometer readings
		float cameraRotateInYAxis = AccelerometerHandler.Instance.getAccelerometerAccelerationInY() * mCameraPanSpeed;
		float cameraRotateInXAxis = AccelerometerHandler.Instance.getAccelerometerAccelerationInX() * mCameraPanSpeed;

        // A negative step is shifted by 360, which Rotate treats as the same turn; for example -5
        // becomes 355.
        if (cameraRotateInYAxis < 0)
            cameraRotateInYAxis += 360.0f;
        if (cameraRotateInXAxis < 0)
            cameraRotateInXAxis += 360.0f;
        


		// The Y reading turns the camera about its X axis and the X reading about its Y axis.
		transform.Rotate(new Vector3(cameraRotateInYAxis, cameraRotateInXAxis, 0));//changing the rotation of the camera
		
		// eulerAngles come back in the 0 to 360 range, which is why the checks test near 0 and
		// near 360 rather than for negative values.
		Vector3 currentRotation = transform.localRotation.eulerAngles;//Checking whether to clamp the rotation to its bounds or not
        if (!isRotationAngleWithinBounds(currentRotation.x, mAngleOfRotationAllowedInX))
            currentRotation = new Vector3(getRotationAngleBound(currentRotation.x, mAngleOfRotationAllowedInX), currentRotation.y, 0);

        if (!isRotationAngleWithinBounds(currentRotation.y, mAngleOfRotationAllowedInY))
            currentRotation = new Vector3(currentRotation.x, getRotationAngleBound(currentRotation.y, mAngleOfRotationAllowedInY), 0);

		// Resetting to identity first makes Rotate set the clamped angles outright instead of
		// adding them to the current turn.
		transform.rotation = Quaternion.identity;
		transform.Rotate(currentRotation);
	}
	
	/// <summary>
	/// Accepts angles in [0, bounds] or [360 - bounds, 360]; with bounds 20, 15 and 350 pass while
	/// 40 and 300 fail.
	/// </summary>
	private bool isRotationAngleWithinBounds(float rotationAngle, float bounds)
	{ // Returns false if any angle present has crossed the allowed values
        float outerLimit = bounds;
        float innerLimit = 360 - bounds;

        if (rotationAngle >= 0 && rotationAngle <= outerLimit)
            return true;

        if (rotationAngle >= innerLimit && rotationAngle <= 360)
            return true;

		return false;
	}

    /// <summary>
    /// Angles of 180 or more go to 360 - bounds and lower ones to bounds; with bounds 20, 300
    /// becomes 340 and 40 becomes 20.
    /// </summary>
    private float getRotationAngleBound(float currentRotation, float bounds)
    {
        float outerLimit = bounds;
        float innerLimit = 360 - bounds;

        if (currentRotation >= 180)
            return innerLimit;
        else
            return outerLimit;
    }
#endregion
}

/*===========================================================================*/
