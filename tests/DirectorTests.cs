/*
 * Checks the director's flow through the game's own start: launch runs a loading scene with time
 * doubled and the first-run flags written, then hands over to the main menu. It also checks that
 * the director pauses and resumes menu buttons and replaces scenes, with a fade overlay or
 * without.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DirectorTests
{
	[Fact]
	public void LoadingDoublesTimeWritesFirstRunPrefsOnceThenGivesWayToTheMenu()
	{
		Play.Launch();
		// At 3.05 seconds the loading scene is live and the menu is not; the next half second
		// completes the hand-over.
		Game.Wait(3.05f);
		Assert.Single(Host.Live<LoadingScene>());
		Assert.Equal(2, Time.timeScale);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("IsFirstTimeLoad"), PlayerPrefs.GetInt("IsSoundEnable"), PlayerPrefs.GetInt("IsMusicEnable") });
		Assert.Empty(Host.Live<MainMenuScene>());
		Game.Wait(0.5f);
		Assert.Empty(Host.Live<LoadingScene>());
		Assert.Single(Host.Live<MainMenuScene>());

		PlayerPrefs.SetInt("IsSoundEnable", 0);
		// A relaunch on kept prefs still reads 0 for sound, so the first-run values are written
		// only once.
		Play.ToMenu(keepPrefs: true);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.Single(Host.Live<MainMenuScene>());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DirectorPausesResumesAndReplacesScenesWithAndWithoutAFade()
	{
		Play.ToMenu();
		GUIItemButton store = Play.Find<GUIItemButton>("StoreButton");
		GameDirector.Instance.pauseTheGame();
		Assert.False(store.enabled);
		GameDirector.Instance.resumeTheGame();
		Assert.True(store.enabled);

		// The overlay stays black throughout. Partway in it is half opaque and the menu is still
		// live; at full opacity the gameplay scene has replaced the menu; it then fades back out
		// and is destroyed.
		GameDirector.Instance.replaceScene("GamePlay", GameDirector.SceneTransitionTypes.Fade, 0.5f);
		Game.Frames(8);
		GUITexture fade = Play.Find<GUITexture>("Scene Transition GameObject");
		Assert.Equal(0, fade.color.r + fade.color.g + fade.color.b);
		Assert.InRange(fade.color.a, 0.3f, 0.7f);
		Assert.Single(Host.Live<MainMenuScene>());
		Game.Frames(10);
		Assert.Equal(1, fade.color.a);
		Assert.Empty(Host.Live<MainMenuScene>());
		Assert.Single(Host.Live<GamePlayScene>());
		Game.Frames(8);
		Assert.InRange(fade.color.a, 0.3f, 0.7f);
		Game.Wait(0.5f);
		Assert.Null(Play.Find<GUITexture>("Scene Transition GameObject"));

		// Without a fade argument the swap still completes within half a second.
		GameDirector.Instance.replaceScene("MainMenu");
		Game.Wait(0.5f);
		Assert.Single(Host.Live<MainMenuScene>());
		Assert.Empty(Host.Live<GamePlayScene>());
		Assert.Empty(Host.Errors);
	}
}
