/*
 * Checks the main menu through the start's own code: which buttons each edition disables or moves,
 * the music and sound toggles and their saved state, swiping between places, opening a place, more
 * games by platform and quitting. Each test relaunches on fresh prefs unless it asks to keep them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static string Disabled()
	{
		// The button order fixes the digit order of the string, with 1 for a disabled button.
		string[] buttons = { "StoreButton", "MoreGamesButton", "RemoveAdsButton", "OptOutSetting", "MusicButton", "SoundButton" };
		return string.Concat(buttons.Select(b => Play.Find<GUIItemButton>(b).isDisabled() ? "1" : "0"));
	}

	static Vector3 At(string name) { return Play.Find<GUITexture>(name).transform.position; }

	[Fact]
	public void EachEditionEnablesDisablesOrMovesItsButtonsAndTheMenuMusicPlays()
	{
		Play.ToMenu();
		// The free edition disables only the settings button.
		Assert.Equal("000100", Disabled());
		AudioSource music = Play.Find<AudioSource>("BGSource");
		Assert.True(music.isPlaying && music.clip.name == "MenuMusic");
		Vector3 store = At("StoreButton"), moreGames = At("MoreGamesButton");

		Play.ToMenu(eEXTERNAL_Build_Type.Premium);
		Assert.Equal("001100", Disabled());
		// Premium disables remove-ads and settings and closes the gap by shifting store right and
		// more games left by 0.1 each.
		Assert.Equal(store + new Vector3(0.1f, 0, 0), At("StoreButton"));
		Assert.Equal(moreGames - new Vector3(0.1f, 0, 0), At("MoreGamesButton"));

		Play.ToMenu(eEXTERNAL_Build_Type.Custom);
		// Custom disables the four shop and settings buttons and unlocks every place.
		Assert.Equal("111100", Disabled());
		Assert.Equal(1, DataHandler.IsAllPlacesUnlocked());

		Play.ToMenu(eEXTERNAL_Build_Type.CustomWithQuit);
		// This edition moves those buttons outside the 0 to 1 viewport range and shows
		// ReturnToMenu near the bottom centre.
		Assert.True(At("StoreButton").y < 0 && At("MoreGamesButton").y < 0 && At("RemoveAdsButton").y < 0 && At("OptOutSetting").y > 1);
		Assert.Equal(new Vector3(0.52f, 0.05f, 0), At("ReturnToMenu"));

		Play.ToMenu(eEXTERNAL_Build_Type.FreeWithAlphonso);
		// This edition keeps settings but disables the music and sound buttons.
		Assert.Equal("000011", Disabled());

		Play.Launch();
		// Marking ads removed during the splash gives the same disabled set as premium.
		DataHandler.SetIsAdsRemoved(1);
		Game.Wait(4);
		Assert.Equal("001100", Disabled());
		Assert.Empty(Host.Errors);
	}

	static void AudioIs(int status)
	{
		// Status 1 means off, so the button textures read Off, the menu music stops and the effect
		// sources are muted.
		string state = status == 1 ? "Off" : "On";
		Assert.Equal(new[] { status, status }, new[] { PlayerPrefs.GetInt("MusicStatus"), PlayerPrefs.GetInt("SoundStatus") });
		Assert.Equal(new[] { "Music" + state, "Sound" + state }, new[] { Play.Tex("MusicDummy"), Play.Tex("SoundDummy") });
		Assert.Equal(status == 0, Play.Find<AudioSource>("BGSource").isPlaying);
		Assert.Equal(status == 1, Play.Find<AudioSource>("TrashSource").mute && Play.Find<AudioSource>("ApplauseSource").mute);
	}

	[Fact]
	public void MusicAndSoundTogglesFlipPersistAndSwitchTheAudio()
	{
		Play.ToMenu();
		Assert.True(Game.Tap("MusicButton") && Game.Tap("SoundButton"));
		AudioIs(1);
		// Relaunching on kept prefs shows the off state is restored from storage.
		Play.ToMenu(keepPrefs: true);
		AudioIs(1);
		Assert.True(Game.Tap("MusicButton") && Game.Tap("SoundButton"));
		AudioIs(0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SwipedPagesChangeTheBackgroundAndAnOpenPlaceOpensItsGameplay()
	{
		Play.ToMenu(eEXTERNAL_Build_Type.Custom);
		// A right-to-left swipe moves to the second place: its button is centred at 0.5 and the
		// old background fades out over half a second, after which no sequence remains.
		Game.Swipe(0.8f, 0.5f, 0.2f, 0.5f);
		Assert.Equal("ClassBackground", Play.Tex("BgImage"));
		Assert.Equal(0.5f, At("ButtonArea_2").x, 3);
		Assert.InRange(Play.Find<GUITexture>("BgBack").color.a, 0.1f, 0.9f);
		Game.Wait(0.5f);
		Assert.Equal(0, Play.Find<GUITexture>("BgBack").color.a);
		Assert.Empty(Host.Live<CSequence>());
		Game.Swipe(0.2f, 0.5f, 0.8f, 0.5f);
		Assert.Equal("CafeBackground", Play.Tex("BgImage"));
		Game.Swipe(0.8f, 0.5f, 0.2f, 0.5f);

		// Custom has every place unlocked, so the second place opens as game mode 1 with its own
		// music.
		Assert.True(Game.Tap("ButtonArea_2"));
		Game.Wait(1);
		Assert.Equal(1, DataHandler.GetCurrentGameMode());
		Assert.Empty(Host.Live<MainMenuScene>());
		Assert.Single(Host.Live<GamePlayScene>());
		Assert.Equal("ClassMusic", Play.Find<AudioSource>("BGSource").clip.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MoreGamesByPlatformAndQuitFromEscapeOrReturnToMenu()
	{
		Play.ToMenu();
		// On Android, more games goes to the phone layer, and Escape on the menu asks it to quit.
		Assert.True(Game.Tap("MoreGamesButton"));
		Assert.True(Play.Asked("MoreGames "));
		Game.Key(KeyCode.Escape);
		Assert.True(Play.Asked("ApplicationQuit ") && Host.HasQuit);

		// On iPhone, more games opens a web address instead and makes no request.
		Play.ToMenu(platform: RuntimePlatform.IPhonePlayer);
		Assert.True(Game.Tap("MoreGamesButton"));
		Assert.Contains("OpenURL https://itunes.apple.com/in/artist/sample-developer/id000000000?mt=8", Host.Lines);
		Assert.False(Play.Asked("MoreGames "));

		Play.ToMenu(eEXTERNAL_Build_Type.CustomWithQuit);
		Assert.True(Game.Tap("ReturnToMenu"));
		Assert.True(Play.Asked("ApplicationQuit "));
		Assert.True(Host.HasQuit);
		Assert.Empty(Host.Errors);
	}
}
