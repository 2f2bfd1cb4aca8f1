/*
 * Checks the splash: it draws its texture first, asks the phone layer to start its SDK and hide
 * the banner, and has no director yet. About three seconds later the game is loaded, with only the
 * first place unlocked and the top banner asked for.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void SplashSendsItsRequestsThenLoadsTheGameWithThePlacesLocked()
	{
		Play.Launch();
		Assert.Equal("Splash", Host.Drawn[0].Value.name);
		Assert.True(Play.Asked("InitExternalSDK ") && Play.Asked("Hide_Banner_Ads "));
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Deactivate, ExternalInterfaceHandler.Instance.ExternalBackGroundAds);
		Assert.True(GameDirector.Instance == null);

		Game.Wait(3.1f);
		Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { DataHandler.GetModeLockStatus(0), DataHandler.GetModeLockStatus(1), DataHandler.GetModeLockStatus(2), DataHandler.GetModeLockStatus(3) });
		Assert.True(Play.Asked("Initialize ") && Play.Asked("Show_Banner_Top_Ads "));
		Assert.True(GameDirector.Instance != null);
		Assert.Empty(Host.Errors);
	}
}
