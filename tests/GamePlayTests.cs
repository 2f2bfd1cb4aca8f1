/*
 * Checks a gameplay round: a swipe throws the paper ball, wind bends it, and the bin scores and
 * keeps the best score. It also covers new balls and wind, kids and crazy modes, leaving by back
 * button or Escape with the ad requests this sends, and tilt panning of the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	/// <summary>A new wind is set: within the manager's range, shown as text and by the arrow.</summary>
	static void WindShown(WindManager wind)
	{
		float speed = wind.currentWindSpeed;
		// The 0.01 margin on the top of the range allows for rounding of the speed.
		Assert.InRange(Mathf.Abs(speed), wind.windMinSpeed, wind.windMaxSpeed + 0.01f);
		// The text shows the magnitude only; the arrow's yaw carries the direction, 180 degrees
		// for a positive speed and 0 otherwise.
		Assert.Equal(Mathf.Abs(speed).ToString(), wind.mCurrentSpeedText.text);
		Assert.Equal(speed > 0 ? 180 : 0, wind.mArrowPointer.transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void ThrowFliesFromTheReleasePointAndEachBallGetsAWindThatBendsIt()
	{
		Play.ToGame();
		WindManager wind = GamePlayScene.Instance.mWindManager;
		WindShown(wind);
		float speed = wind.currentWindSpeed;
		Rigidbody ball = Play.Find<Rigidbody>("PaperBall(Clone)");
		Game.Swipe(0.5f, 0.1f, 1, 0.6f);
		// 120 * 0.5 * 0.02 is 1.2, the horizontal speed right after release; four frames later it
		// is unchanged, and four more frames later the wind has pushed it in the wind's direction.
		Assert.Equal(120 * 0.5f * 0.02f, ball.velocity.x, 4);
		Game.Frames(4);
		Assert.Equal(1.2f, ball.velocity.x, 4);
		Game.Frames(4);
		Assert.Equal(System.Math.Sign(speed), System.Math.Sign(ball.velocity.x - 1.2f));

		// Zeroing the wind and clearing its text lets WindShown after the next ball prove that a
		// new wind was set and shown.
		wind.currentWindSpeed = 0;
		wind.mCurrentSpeedText.text = "";
		Game.Wait(1);
		Assert.Equal(2, Host.Live<PaperBall>().Count());
		WindShown(wind);

		Play.ToGame("CrazyMode");
		wind = GamePlayScene.Instance.mWindManager;
		int[] frames = new int[2];
		// Each pass zeroes the wind and counts frames until it changes, up to 100. The first pass
		// only syncs with the change cycle, so the second count is one full period, which crazy
		// mode keeps near 90 frames.
		for (int i = 0; i < 2; i++)
			for (wind.currentWindSpeed = 0; wind.currentWindSpeed == 0 && frames[i] < 100; frames[i]++)
				Game.Frames(1);
		Assert.InRange(frames[1], 89, 91);
		WindShown(wind);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BinScoresAndKeepsTheBestGroundResetsBallsGoAfterSevenSecondsKidsBinIsBigger()
	{
		Play.ToGame();
		// A straight swipe up from the middle lands in the bin and scores 1, which is also saved
		// as the best.
		Game.Swipe(0.5f, 0.1f, 0.5f, 0.6f);
		Game.Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerBestScore0"));
		Assert.Equal("1 1", Play.Find<GUIText>("ScoreText").text + " " + Play.Find<GUIText>("BestText").text);
		AudioSource applause = Play.Find<AudioSource>("ApplauseSource");
		Assert.True(applause.isPlaying && applause.clip.name == "Applause");

		PaperBall ball = Host.Live<PaperBall>().Single();
		// A swipe out to the right misses: the score falls back to 0, the best stays 1, a new ball
		// is spawned and the missed one lies still.
		Game.Swipe(0.5f, 0.1f, 1, 0.6f);
		Game.Wait(1.5f);
		Assert.Equal("0 1", Play.Find<GUIText>("ScoreText").text + " " + Play.Find<GUIText>("BestText").text);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerBestScore0"));
		Assert.Equal(2, Host.Live<PaperBall>().Count());
		Assert.Equal(0, ball.GetComponent<Rigidbody>().velocity.x);
		Game.Wait(2);
		// The comparison with null holds once the object is destroyed, though the test still holds
		// the reference.
		Assert.True(ball == null);

		Play.ToGame("KidsMode");
		// With the KidsMode flag set before the place is opened, the bin is scaled to 1.5 on every
		// axis.
		Assert.Equal(Vector3.one * 1.5f, Host.Live<TrashCan>().Single().transform.localScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BackButtonOrEscapeHidesTheBannerAsksAFullScreenAdAndReturnsToTheMenu()
	{
		// One pass taps the back button and the other presses Escape; both must lead to the same
		// result.
		foreach (bool tap in new[] { true, false })
		{
			Play.ToGame();
			PhoneSDK.Requests.Clear();
			if (tap)
				Assert.True(Game.Tap("BackButton"));
			else
				Game.Key(KeyCode.Escape);
			Game.Wait(1);
			// Requests are recorded as name, space and argument, so one without an argument ends
			// in a space.
			Assert.Equal(new[] { "Hide_Banner_Ads ", "Show_FullScreen_Ads 3" }, PhoneSDK.Requests.Take(2));
			Assert.Empty(Host.Live<GamePlayScene>());
			Assert.Single(Host.Live<MainMenuScene>());
			Assert.False(Host.HasQuit);
		}
		Assert.Empty(Host.Errors);
	}

	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }

	[Fact]
	public void TiltPansAndTurnsTheCameraWithinItsBounds()
	{
		Play.ToGame();
		Transform camera = Camera.main.transform;
		AccelerometerPanning panning = camera.GetComponent<AccelerometerPanning>();
		// A tilt of (0, -0.75) serves as the rest tilt: after resetToNormal the camera settles at
		// (0, 0, -10).
		Game.Tilt(0, -0.75f);
		panning.resetToNormal();
		Game.Wait(0.5f);
		Near(new Vector3(0, 0, -10), camera.position);
		// One unit off the rest tilt on each axis moves the camera to x 1 and y -0.5 and turns it
		// 20 degrees; the opposite tilt mirrors both, 340 being -20 degrees.
		Game.Tilt(1, -1.75f);
		Game.Wait(1);
		Near(new Vector3(1, -0.5f, -10), camera.position);
		Near(new Vector3(20, 20, 0), camera.rotation.eulerAngles);
		Game.Tilt(-1, 0.25f);
		Game.Wait(1);
		Near(new Vector3(-1, 0.5f, -10), camera.position);
		Near(new Vector3(340, 340, 0), camera.rotation.eulerAngles);

		// Stopping returns the camera to rest; starting again follows the last tilt, towards
		// negative x and positive y; pausing freezes it where it is and resuming moves it on.
		panning.stopPanning();
		Game.Wait(0.5f);
		Near(new Vector3(0, 0, -10), camera.position);
		panning.startPanning();
		Game.Wait(0.2f);
		Vector3 moved = camera.position;
		Assert.True(moved.x < 0 && moved.y > 0);
		panning.pausePanning();
		Game.Wait(0.2f);
		Near(moved, camera.position);
		panning.resumePanning();
		Game.Wait(0.2f);
		Assert.True(camera.position.x < moved.x);
		Assert.Empty(Host.Errors);
	}
}
