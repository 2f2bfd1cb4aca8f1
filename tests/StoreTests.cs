/*
 * Checks the store and settings popups and the ads handler. The store pauses the menu, buys modes
 * and places when the phone layer answers paid, toggles owned modes and closes. Remove-ads, the
 * settings switches and privacy link, the ad and analytics requests, and the rating prompt on the
 * third return are covered too.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Reads each key as an int, 0 when unset, in the order given.
	/// </summary>
	static int[] Prefs(params string[] keys) { return keys.Select(k => PlayerPrefs.GetInt(k)).ToArray(); }

	[Fact]
	public void StorePausesTheMenuBuysModesAndPlacesWhenPaidTogglesOwnedModesAndCloses()
	{
		Play.ToMenu();
		GUIItemButton place = Play.Find<GUIItemButton>("ButtonArea_1");
		// Clearing first means the asserts below see only requests the store made.
		PhoneSDK.Requests.Clear();
		Assert.True(Game.Tap("StoreButton"));
		Game.Wait(0.5f);
		Assert.Single(Host.Live<StorePopUpItemManager>());
		// The place button is disabled while the store is open and enabled again once it closes.
		Assert.False(place.enabled);
		Assert.True(Play.Asked("Show_Banner_Top_Ads "));

		// From here on the phone layer answers every purchase as paid, so the taps unlock what
		// they buy.
		PhoneSDK.AnswerPaid = true;
		Assert.True(Game.Tap("KidsModeButton") && Game.Tap("CrazyModeButton") && Game.Tap("UnlockAllPlacesButton"));
		Assert.True(Play.Asked("InAppNonConsumable 3") && Play.Asked("InAppNonConsumable 4") && Play.Asked("InAppNonConsumable 2"));
		// Unlocking all places also unlocks place index 3, whose button is then enabled.
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Prefs("KidsModePurchaseStatus", "KidsMode", "CrazyModePurchaseStatus", "CrazyMode", "AllPlacesUnlocked", "ModeLockStatus3"));
		Assert.Equal("Tick Tick", Play.Tex("KidsModeCheck") + " " + Play.Tex("CrazyModeCheck"));
		// Once all places are owned the unlock button is gone.
		Assert.Null(Play.Find<GUIItemButton>("UnlockAllPlacesButton"));
		Assert.False(Play.Find<GUIItemButton>("ButtonArea_4").isDisabled());

		PhoneSDK.Requests.Clear();
		// An owned mode toggles off and on with each tap and sends no request.
		Assert.True(Game.Tap("CrazyModeButton"));
		Assert.Equal("Empty", Play.Tex("CrazyModeCheck"));
		Assert.Equal(0, DataHandler.IsCrazyMode());
		Assert.True(Game.Tap("CrazyModeButton"));
		Assert.Equal(1, DataHandler.IsCrazyMode());
		Assert.Empty(PhoneSDK.Requests);

		Assert.True(Game.Tap("BackButton"));
		Game.Wait(0.2f);
		Assert.Empty(Host.Live<StorePopUpItemManager>());
		Assert.True(place.enabled);
		Assert.True(Play.Asked("Hide_Banner_Ads "));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PaidRemoveAdsRemovesThemHidesTheBannerAndDisablesTheButton()
	{
		Play.ToMenu();
		PhoneSDK.AnswerPaid = true;
		PhoneSDK.Requests.Clear();
		Assert.True(Game.Tap("RemoveAdsButton"));
		// The purchase request comes first, then the banner is hidden at once.
		Assert.Equal(new[] { "InAppNonConsumable 1", "Hide_Banner_Ads " }, PhoneSDK.Requests);
		Assert.Equal(1, DataHandler.GetIsAdsRemoved());
		Assert.True(InGameAdsHandler.instance.IsAdsRemoved());
		Assert.True(Play.Find<GUIItemButton>("RemoveAdsButton").isDisabled());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SettingsPopupSwitchesMicSoundAndMusicOpensPrivacyAndCancelResumesTheMenu()
	{
		Play.ToMenu(eEXTERNAL_Build_Type.FreeWithAlphonso);
		Assert.True(Game.Tap("OptOutSetting"));
		Game.Wait(0.5f);
		Assert.Single(Host.Live<OptoutManager>());
		Assert.False(Play.Find<GUIItemButton>("StoreButton").enabled);

		Assert.True(Game.Tap("OptOutOn"));
		// The mic switch sends its state and swaps its button for the opposite one.
		Assert.True(Play.Asked("MicStatus 1") && ExternalInterfaceHandler.Instance.IsMicOn);
		Assert.Null(Play.Find<GUIItemButton>("OptOutOn"));
		Assert.True(Game.Tap("OptOutoff"));
		Assert.True(Play.Asked("MicStatus 0") && !ExternalInterfaceHandler.Instance.IsMicOn);

		// Sound and music on the settings popup store 1, meaning off, mute the effects and stop
		// the menu music.
		Assert.True(Game.Tap("SoundOn") && Game.Tap("MusicOn"));
		Assert.Equal(new[] { 1, 1 }, Prefs("SoundStatus", "MusicStatus"));
		Assert.NotNull(Play.Find<GUIItemButton>("SoundOff"));
		Assert.NotNull(Play.Find<GUIItemButton>("MusicOff"));
		Assert.True(Play.Find<AudioSource>("TrashSource").mute);
		Assert.False(Play.Find<AudioSource>("BGSource").isPlaying);

		Assert.True(Game.Tap("PrivacyPolicy"));
		Assert.Contains("OpenURL http://melvinor.com/privacy-policy/", Host.Lines);
		Assert.True(Game.Tap("CancelButton"));
		Game.Wait(0.2f);
		Assert.Empty(Host.Live<OptoutManager>());
		Assert.True(Play.Find<GUIItemButton>("StoreButton").enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AdsHandlerAsksAdsUnlessRemovedRatingOnTheThirdReturnAndSendsAnalytics()
	{
		Play.ToMenu();
		// The menu turns on background full-screen ads and has not yet asked for a rating.
		Assert.True(Play.Asked("SetBackGroundFullAds Activate"));
		Assert.False(Play.Asked("RateApplication "));
		InGameAdsHandler ads = InGameAdsHandler.instance;
		PhoneSDK.Requests.Clear();
		ads.ShowFullScreenAd();
		ads.ShowBottomBannerAd();
		ads.ShowTopBannerAd();
		ads.SendToGAEvent("Menu", "Tap", "Play", 3);
		// The analytics event joins category, action, label and value with underscores.
		Assert.Equal(new[] { "Show_FullScreen_Ads ", "Show_Banner_Bottom_Ads ", "Show_Banner_Top_Ads ", "GoogleAnalyticsEvent Menu_Tap_Play_3" }, PhoneSDK.Requests);

		// Each round opens the first place, which turns background ads off, then goes back; the
		// rating is asked only after the third return.
		for (int play = 1; play <= 3; play++)
		{
			Assert.False(Play.Asked("RateApplication "));
			Assert.True(Game.Tap("ButtonArea_1"));
			Game.Wait(1);
			Assert.True(Play.Asked("SetBackGroundFullAds Deactivate"));
			Assert.True(Game.Tap("BackButton"));
			Game.Wait(1);
		}
		Assert.True(Play.Asked("RateApplication "));

		// Once ads are removed, none of the three ad calls sends a request.
		ads.SetIsAdsRemoved();
		PhoneSDK.Requests.Clear();
		ads.ShowFullScreenAd();
		ads.ShowBottomBannerAd();
		ads.ShowTopBannerAd();
		Assert.Empty(PhoneSDK.Requests);
		Assert.Empty(Host.Errors);
	}
}
