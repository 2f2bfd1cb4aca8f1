using UnityEngine;

/*===========================================================================*/

public class OnScreenObjectTracker : MonoBehaviour {

#region Variables
	
	public enum TrackerScreenEdge
	{
		All,
		Left,
		Right,
		Top,
		Bottom
	};

	/// <summary>
	/// Set in Start. TrackerArrow reads the scale and opacity settings through it, so this must
	/// start before any tracker is created.
	/// </summary>
	private static OnScreenObjectTracker mInstance = null;
	public static OnScreenObjectTracker Instance	{ get { return mInstance; } }
	
	public GameObject       mTrackerArrowObject = null;
	
	public Camera           mTrackerObjectCamera           = null;
	public Camera           mTrackerDisplayCamera          = null;
	
	public TrackerScreenEdge mCurrentTrackerEdge            = TrackerScreenEdge.All;
	public string           mTrackerLayerName               = "Default";
	
	public float            mTrackerScale                   = 1f;
	

	public float            mMaxDistanceTillTheTrackerWorks = 0f;
	
	public bool             mIsMakeTrackerLimitTillDistance = false;
	public bool             mIsAdjustOpacityWithDistance    = false;
	
#endregion
	
#region Functions

	void Start()
	{ // Making this object as an instance so that it could be accessed anywhere in the game
		mInstance = this;
	}
	
	public void createTrackerFor(GameObject trackObject)
	{ // Creates an individual Tracker for a Game object and attaches the tracker to the Tracker display Camera
		// Every call adds a new arrow, so calling twice for the same object gives two arrows.
		GameObject tracker = Instantiate(mTrackerArrowObject) as GameObject;
		tracker.layer = LayerMask.NameToLayer(mTrackerLayerName);
		tracker.transform.parent = transform;
		
		tracker.GetComponent<TrackerArrow>().createTracker(trackObject, mTrackerObjectCamera, mTrackerDisplayCamera);
		// Scale is applied after createTracker, which reads mTrackerScale itself to compute its
		// borders.
		tracker.transform.localScale = Vector3.one * mTrackerScale;
	}
	
	public void removeTrackerFor(GameObject trackObject)
	{ // Removes the attached tracker to a given game object
		TrackerArrow[] trackArrows = GetComponentsInChildren<TrackerArrow>();
		
		foreach(TrackerArrow trackArrow in trackArrows)
		{
			// Stops at the first match, so a duplicate tracker for the same object remains.
			if(trackArrow.removeTrackerIfPresent (trackObject))
				break;
		}
	}

#endregion
}

/*===========================================================================*/
