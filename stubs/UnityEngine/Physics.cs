// Stand-in for the Unity engine (not rebuilt here): bodies move by gravity and velocity each fixed
// step, and a box that first overlaps a trigger box sends OnTriggerEnter to both objects' scripts.
// Solid collisions are not simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		/// <summary>Unity's default force mode: velocity += force / mass x fixed step.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force / mass * Physics.step; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			Vector3 sa = Vector3.Scale(size, transform.lossyScale), sb = Vector3.Scale(other.size, other.transform.lossyScale);
			return Mathf.Abs(a.x - b.x) * 2 < sa.x + sb.x && Mathf.Abs(a.y - b.y) * 2 < sa.y + sb.y && Mathf.Abs(a.z - b.z) * 2 < sa.z + sb.z;
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal const float step = 0.02f;
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> overlaps = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Step()
		{
			List<BoxCollider> triggers = new List<BoxCollider>();
			foreach (BoxCollider box in Host.Live<BoxCollider>())
				if (box.isTrigger)
					triggers.Add(box);
			foreach (Rigidbody body in Host.Live<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					if (body.useGravity)
						body.velocity += gravity * step;
					body.transform.position += body.velocity * step;
				}
				BoxCollider box = body.GetComponent<BoxCollider>();
				if (box == null)
					continue;
				foreach (BoxCollider trigger in triggers)
				{
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(box, trigger);
					if (trigger.gameObject == body.gameObject || !box.Overlaps(trigger))
						overlaps.Remove(pair);
					else if (overlaps.Add(pair) && box && trigger)
					{
						trigger.gameObject.SendMessage("OnTriggerEnter", box);
						body.gameObject.SendMessage("OnTriggerEnter", trigger);
					}
				}
			}
		}
	}
}
