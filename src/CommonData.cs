using UnityEngine;

public class CommonData{
	
	/// <summary>
	/// The rect is (xMin, yMin, xMax, yMax). A point on the edge counts as inside.
	/// </summary>
	public static bool isRectContainsPoint(Vector4 rect, Vector3 point)
	{
		return point.x >= rect.x && point.x <= rect.z
				&& point.y >= rect.y && point.y <= rect.w;
	}
}
