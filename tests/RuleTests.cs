/*
 * Checks the rules that keep things from happening: a locked place cannot be opened, purchases
 * that are not paid change nothing, stray swipes throw nothing, Escape closes an open popup before
 * it quits, and disabled buttons ignore taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void LockedPlaceShowsTheLockedFrameAndCannotBeChosen()
	{
		Play.ToMenu();
		Game.Swipe(0.8f, 0.5f, 0.2f, 0.5f);
		// Frame index 1 belongs to the second place, which is locked in a fresh free install.
		Assert.Equal("FrameLocked", MainMenuItemsManagerScroll.Instance._Frame[1].texture.name);
		Assert.True(Game.Tap("ButtonArea_2"));
		Game.Wait(1);
		Assert.Empty(Host.Live<GamePlayScene>());
		// A default of -1 shows that no mode was stored at all.
		Assert.Equal(-1, PlayerPrefs.GetInt("CurrentGameMode", -1));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void UnpaidPurchasesAreAskedButUnlockNothing()
	{
		Play.ToMenu();
		Assert.True(Game.Tap("RemoveAdsButton"));
		Assert.True(Game.Tap("StoreButton"));
		Game.Wait(0.5f);
		Assert.True(Game.Tap("KidsModeButton") && Game.Tap("CrazyModeButton") && Game.Tap("UnlockAllPlacesButton"));
		// Taps on remove-ads, kids, crazy and unlock-all send product numbers 1, 3, 4 and 2 in
		// that order.
		Assert.Equal(new[] { "1", "3", "4", "2" }, PhoneSDK.Requests.Where(r => r.StartsWith("InAppNonConsumable")).Select(r => r.Split(' ')[1]));
		string[] keys = { "RemoveAds", "KidsModePurchaseStatus", "KidsMode", "CrazyModePurchaseStatus", "CrazyMode", "AllPlacesUnlocked", "ModeLockStatus1" };
		// Without a paid answer none of the flags a purchase sets leaves 0.
		Assert.All(keys, k => Assert.Equal(0, PlayerPrefs.GetInt(k)));
		Assert.Equal("Empty Empty Lock", Play.Tex("KidsModeCheck") + " " + Play.Tex("CrazyModeCheck") + " " + Play.Tex("UnlockAllPlaces"));
		Assert.False(Play.Find<GUIItemButton>("RemoveAdsButton").isDisabled());
		Assert.True(Play.Find<GUIItemButton>("ButtonArea_2").isDisabled());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NoThrowFromAPressOutsideTheBallAreaOrASwipeTooShortOrTooLow()
	{
		Play.ToGame();
		Rigidbody ball = Play.Find<Rigidbody>("PaperBall(Clone)");
		// One swipe starts off to the side, one moves only 0.05 up, and one starts at 0.05 and
		// ends at 0.18; none of them releases the ball, which keeps no velocity and no gravity.
		Game.Swipe(0.2f, 0.1f, 0.2f, 0.6f);
		Game.Swipe(0.5f, 0.1f, 0.5f, 0.15f);
		Game.Swipe(0.4f, 0.05f, 0.6f, 0.18f);
		Assert.Equal(Vector3.zero, ball.velocity);
		Assert.False(ball.useGravity);
		Assert.True(DetectThrow.isThrowEnabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EscapeClosesAnOpenPopupWithoutQuittingAndQuitsOnceItIsClosed()
	{
		Play.ToMenu(eEXTERNAL_Build_Type.FreeWithAlphonso);
		foreach (string button in new[] { "StoreButton", "OptOutSetting" })
		{
			// Tap still reports true here; the checks after the Escape show that the popup closed
			// without quitting.
			Assert.True(Game.Tap(button));
			Game.Wait(0.5f);
			Game.Key(KeyCode.Escape);
			Assert.Empty(Host.Live<StorePopUpItemManager>());
			Assert.Empty(Host.Live<OptoutManager>());
			Assert.False(Play.Asked("ApplicationQuit ") || Host.HasQuit);
		}
		// Closing a popup hides the banner again.
		Assert.True(Play.Asked("Hide_Banner_Ads "));
		Game.Key(KeyCode.Escape);
		Assert.True(Play.Asked("ApplicationQuit ") && Host.HasQuit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DisabledButtonsTakeNoTaps()
	{
		Play.ToMenu(eEXTERNAL_Build_Type.Premium);
		// The taps find disabled buttons, so what counts is that no purchase is asked and no popup
		// opens.
		Assert.True(Game.Tap("RemoveAdsButton") && Game.Tap("OptOutSetting"));
		Game.Wait(0.5f);
		Assert.False(Play.Asked("InAppNonConsumable 1"));
		Assert.Empty(Host.Live<OptoutManager>());
		Play.ToMenu(eEXTERNAL_Build_Type.Custom);
		Assert.True(Game.Tap("StoreButton") && Game.Tap("MoreGamesButton"));
		Game.Wait(0.5f);
		Assert.Empty(Host.Live<StorePopUpItemManager>());
		Assert.False(Play.Asked("MoreGames "));
		Assert.Empty(Host.Errors);
	}
}
