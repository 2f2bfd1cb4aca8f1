/*
 * Keeps an arrow under the display camera pointing toward a tracked object. Each frame it places
 * the arrow at the object's offset from the object camera, clamped to the visible border, and
 * hides it while that offset lies inside the border. It then turns the arrow to one of eight
 * 45-degree directions and, when enabled, fades it with distance. createTracker stores the object,
 * the cameras and the borders that every later step reads. Once the tracked object is destroyed,
 * the arrow destroys itself.
 */
using UnityEngine;

/*===========================================================================*/

public class TrackerArrow : MonoBehaviour {
	
#region Variables
	
	private GameObject mTrackerObject = null;
	
	private Camera mTrackerObjectCamera = null;
	private Camera mTrackerDisplayCamera = null;
	
	private float xBorder = 0f;
	private float yBorder = 0f;
	
#endregion

#region Functions

	void Update () {
		trackTheObject();
	}
	
	public void createTracker(GameObject trackerObject , Camera trackerCamera, Camera displayCamera)
	{
		mTrackerObject = trackerObject;
		
		mTrackerObjectCamera = trackerCamera;
		mTrackerDisplayCamera = displayCamera;
		
		name = "Tracker for "+trackerObject.name;
		
		// The borders are the display camera's half-width and half-height in world units, less
		// half the arrow's scale so the whole arrow stays on screen; with orthographicSize 5, a
		// 1920x1080 screen and scale 1, xBorder is about 8.39 and yBorder is 4.5.
		xBorder = mTrackerDisplayCamera.orthographicSize*((float)Screen.width/Screen.height) - (OnScreenObjectTracker.Instance.mTrackerScale / 2);
		yBorder = mTrackerDisplayCamera.orthographicSize - (OnScreenObjectTracker.Instance.mTrackerScale / 2);
		
        Debug.Log("ScreenWidth : "+Screen.width + " ScreenHeight : "+Screen.height);
		Debug.Log("ScreenRatio : "+Screen.width/Screen.height +" XBorder : "+xBorder+" YBorder : "+yBorder);
		// Runs one tracking pass right away instead of waiting for the next Update.
		trackTheObject();
	}
	
	/// <summary>
	/// Returns true only for the tracker of the given object, which lets OnScreenObjectTracker stop
	/// searching at the first match.
	/// </summary>
	public bool removeTrackerIfPresent(GameObject trackObject)
	{ // Removes the tracker if it has the Game object attached to it.
		if(trackObject == mTrackerObject)
		{
			DestroyObject(gameObject);
			return true;
		}
		return false;
	}
	
	private void trackTheObject()
	{
		if(!checkIsObjectStillAvailable())
			return;
		
		adjustTheTrackerPosition();
		adjustTheTrackerAngle();
		adjustTheTrackerOpacity();
	}
	
	/// <summary>
	/// A destroyed tracked object compares equal to null under Unity's equality, so the arrow
	/// removes itself once its target is gone.
	/// </summary>
	private bool checkIsObjectStillAvailable()
	{
		if (mTrackerObject != null)
	    {	
	        return true;
	    }
	    else
	    {
	        DestroyObject(gameObject);
	    }
	    return false;
	}
	
	private void adjustTheTrackerPosition()
	{ // Adjusting the Tracker position
		
		// The offset from the object camera becomes the arrow's world position as it is, so it is
		// measured in the same units as the borders.
		float yDistance = mTrackerObject.transform.position.y - mTrackerObjectCamera.transform.position.y;
		float xDistance = mTrackerObject.transform.position.x - mTrackerObjectCamera.transform.position.x;
		
		// The renderer is toggled only on a change: hidden while the offset is inside the border,
		// shown once it leaves.
		if(GetComponent<MeshRenderer>().enabled && isObjectInsideScreen(new Vector2(xDistance,yDistance)))
		{
			GetComponent<MeshRenderer>().enabled = false;
		}
		else if(!GetComponent<MeshRenderer>().enabled && !isObjectInsideScreen(new Vector2(xDistance,yDistance)))
		{
			GetComponent<MeshRenderer>().enabled = true;
		}

		
		// Clamping pins the arrow to the border; an offset of (12, 2) with borders 8.39 and 4.5
		// puts it at (8.39, 2).
		xDistance = Mathf.Clamp(xDistance,-xBorder,xBorder);
		yDistance = Mathf.Clamp(yDistance,-yBorder,yBorder);
		
		transform.position = new Vector3(xDistance,yDistance,transform.position.z);
	}
	
	private void adjustTheTrackerAngle()
	{ // Adjusting the Tracker rotation to the angle of the object from the Tracker
		Vector2 fromPosition = transform.position;
		Vector2 toPosition = mTrackerObject.transform.position - mTrackerObjectCamera.transform.position;
		
		float angle = 0f;
		
		// The angle comes from comparisons, counted counterclockwise about Z: up 0, left 90, down
		// 180, right 270, and the diagonals 45, 135, 225 and 315. When both coordinates match, as
		// they do while the target is on screen and unclamped, the second check leaves 270.
		if(fromPosition.x == toPosition.x)
		{
			if(toPosition.y < fromPosition.y)
				angle = 180f;
			else
				angle = 0f;
		}
		
		if(fromPosition.y == toPosition.y)
		{
			if(toPosition.x < fromPosition.x)
				angle = 90f;
			else
				angle = 270f;
		}
		
		if(fromPosition.x != toPosition.x && fromPosition.y != toPosition.y)
		{
			if(toPosition.x < fromPosition.x)
			{
				if(toPosition.y < fromPosition.y)
				{
					angle = 135f;
				}
				else
				{
					angle = 45f;
				}
			}
			else
			{
				if(toPosition.y < fromPosition.y)
				{
					angle = 225f;
				}
				else
				{
					angle = 315f;
				}
			}
		}
		
		// The rotation is rebuilt only when the angle changes, starting from identity so the turn
		// is set outright rather than added.
		if(transform.rotation.eulerAngles.z != angle)
		{
			transform.rotation = Quaternion.identity;
			transform.Rotate(new Vector3(0,0,angle));
		}
	}
	
	private void adjustTheTrackerOpacity()
	{ // Adjust the Tracker Opacity of the Sprite according to its distance from the object
		// With mMaxDistanceTillTheTrackerWorks at 10, an arrow 4 units from the object gets alpha
		// 0.6, and 10 or more units gives 0.
		if(!OnScreenObjectTracker.Instance.mIsAdjustOpacityWithDistance)
			return;
		
		// The hue stays. Alpha falls from 1 beside the object to 0 at the maximum distance.
		Vector2 fromPosition = transform.position;
		Vector2 toPosition = mTrackerObject.transform.position - mTrackerObjectCamera.transform.position;
		
		Color color = GetComponent<Renderer>().material.color;
		color.a = 1f - Mathf.Clamp01(Vector2.Distance(fromPosition, toPosition) / OnScreenObjectTracker.Instance.mMaxDistanceTillTheTrackerWorks);
		GetComponent<Renderer>().material.color = color;
	}
	
	/// <summary>
	/// The bounds are inclusive, so an offset exactly on the border counts as inside.
	/// </summary>
	private bool isObjectInsideScreen(Vector2 position)
	{
		return position.x >= -xBorder && position.x <= xBorder 
				&& position.y >= -yBorder && position.y <= yBorder;
	}

#endregion
}

/*===========================================================================*/
