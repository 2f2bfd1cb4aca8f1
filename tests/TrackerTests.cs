/*
 * Checks the on-screen tracker: an arrow made for an object out of view sits on the screen edge
 * towards it, fades with distance, hides when the object is in view and goes away when tracking
 * stops or the object is destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackerTests
{
	[Fact]
	public void ArrowSitsOnTheScreenEdgeTowardsTheObjectFadesWithDistanceAndGoesWithIt()
	{
		Play.ToMenu();
		OnScreenObjectTracker tracker = Host.Live<OnScreenObjectTracker>().Single();
		Vector3 view = Camera.main.transform.position;
		GameObject target = new GameObject("Target");
		target.transform.position = view + new Vector3(8, 0, 10);
		tracker.createTrackerFor(target);
		TrackerArrow arrow = Host.Live<TrackerArrow>().Single();
		MeshRenderer mesh = arrow.GetComponent<MeshRenderer>();
		// Half height 5 and half width 5 * 1024 / 768, about 6.667 at the default screen size,
		// each less 0.5, give edges at about 6.167 and 4.5.
		float edgeX = 5f * Screen.width / Screen.height - 0.5f, edgeY = 4.5f;
		Vector3 onEdge = arrow.transform.position;
		Assert.True(mesh.enabled);
		Assert.Equal(270, arrow.transform.rotation.eulerAngles.z, 2);
		// The target is 8 units right, about 1.833 beyond the edge, so alpha is 1 - 0.1833, about
		// 0.817, pointing at 270 degrees.
		Assert.Equal(1 - (8 - edgeX) / 10, mesh.material.color.a, 3);

		target.transform.position = view + new Vector3(-20, -20, 0);
		Game.Frames(1);
		Assert.Equal(135, arrow.transform.rotation.eulerAngles.z, 2);
		// Down and left the arrow turns to 135 degrees, and 20 units beyond the edge leaves alpha
		// 0.
		Assert.Equal(0, mesh.material.color.a);
		Vector3 inCorner = arrow.transform.position;
		target.transform.position = view + new Vector3(1, 1, 0);
		Game.Frames(1);
		Assert.False(mesh.enabled);

		tracker.removeTrackerFor(target);
		Game.Frames(1);
		Assert.Empty(Host.Live<TrackerArrow>());
		tracker.createTrackerFor(target);
		// Destroying the target removes its arrow within two frames, without removeTrackerFor.
		Object.Destroy(target);
		Game.Frames(2);
		Assert.Empty(Host.Live<TrackerArrow>());
		// On the edges of what the fixed display camera shows, wherever the tracked camera has panned to.
		Assert.Equal(new[] { new Vector2(edgeX, 0), new Vector2(-edgeX, -edgeY) }.Select(v => v.ToString()), new Vector2[] { onEdge, inCorner }.Select(v => v.ToString()));
		Assert.Empty(Host.Errors);
	}
}
