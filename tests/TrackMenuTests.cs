/*
 * Drives the game through the shared GameTest helpers (StartGame, Frames, Find, Active, Count) and
 * checks the resulting scene, UI state, stored PlayerPrefs and the recorded calls to the audio,
 * URL, quit and AdMob layers. Most tests start the game, call a menu handler directly as a button
 * would, and advance frames only where a scene load must finish.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The game's start, the two track menus, their dialogs, music, cookie consent and ads.</summary>
	public class TrackMenuTests : GameTest
	{
		[Fact]
		public void SplashWaitsOneSecondThenLoadsTheTrackMenu()
		{
			Player.Game.Boot(Player.Game.FirstScene);
			// After 51 frames the splash is still the loaded scene, and the 52nd frame switches
			// it, so the wait is pinned to an exact frame count.
			Frames(51);
			Assert.Equal("MenuSplashScreen", Application.loadedLevelName);
			Frames(1);
			Assert.Equal("MenuSelectTrack", Application.loadedLevelName);
		}

		[Fact]
		public void TrackPagesShowBestTimesAndFlagsWithTheirKeys()
		{
			// The key suffixes are offset from the labels: BestTime feeds Track1, BestTime1 feeds
			// Track2, BestTime8 feeds TrackTest, BestTime7 feeds Track8 and BestTime9 feeds
			// Track9.
			PlayerPrefs.SetFloat("BestTime", 83.47f);
			PlayerPrefs.SetFloat("BestTime1", 5.5f);
			PlayerPrefs.SetFloat("BestTime8", 61.25f);
			PlayerPrefs.SetFloat("BestTime7", 12.3f);
			PlayerPrefs.SetFloat("BestTime9", 9.9f);
			PlayerPrefs.SetInt("TrackFinished0", 1);
			PlayerPrefs.SetInt("TrackFinished8", 1);
			StartGame();
			// 83.47 s becomes 1 minute, 23 seconds and tenth 4, so the tenth is truncated rather
			// than rounded.
			Assert.Equal("1 : 23 : 4", Find<Text>("TxtBestTimeTrack1").text);
			Assert.Equal("0 : 05 : 5", Find<Text>("TxtBestTimeTrack2").text);
			Assert.Equal("1 : 01 : 2", Find<Text>("TxtBestTimeTrackTest").text);
			// TrackFinished0 lights Track1 and TrackFinished8 lights TrackTest, while Track2 and
			// Track8 stay unlit because their keys are unset.
			Assert.True(Active("imgFlagTrack1") && Active("imgFlagTrackTest"));
			Assert.False(Active("imgFlagTrack2"));
			Assert.False(Find<Button>("BtnPrev").interactable);

			// The handler is called directly, and one frame lets the second page scene load.
			Find<MenuSelectTrack>("MenuSelectTrack").BtnNextPressed();
			Frames(1);
			Assert.Equal("0 : 12 : 3", Find<Text>("TxtBestTimeTrack8").text);
			Assert.Equal("0 : 09 : 9", Find<Text>("TxtBestTimeTrack9").text);
			Assert.False(Active("imgFlagTrack8"));
			Assert.False(Find<Button>("BtnNext").interactable);
			Assert.True(Find<Button>("BtnPrev").interactable);
		}

		[Fact]
		public void TrackPressedStoresTheTrackAndLoadsTheBikeMenuBehindTheLoadingScreen()
		{
			StartGame();
			// The float argument is stored as the int 4, and the loading screen shows before the
			// scene change and is gone once the bike menu has loaded.
			Find<MenuSelectTrack>("MenuSelectTrack").TrackPressed(4.0f);
			Assert.True(Active("ImgLoadingScreen"));
			Assert.Equal(4, PlayerPrefs.GetInt("ChosenTrack"));
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
			Assert.False(Active("ImgLoadingScreen"));
		}

		[Fact]
		public void PageButtonsSwitchPagesAndTheSingletonsStayOne()
		{
			StartGame();
			Find<MenuSelectTrack>("MenuSelectTrack").BtnNextPressed();
			Frames(1);
			Find<MenuSelectTrack2>("MenuSelectTrack2").BtnPrevPressed();
			Frames(1);
			Assert.Equal("MenuSelectTrack", Application.loadedLevelName);
			// After a round trip between both pages, exactly one Jukebox and one LoadingScreen
			// exist.
			Assert.Equal(1, Count<Jukebox>());
			Assert.Equal(1, Count<LoadingScreen>());
		}

		[Fact]
		public void DialogsOpenOneAtATimeAndOptionsStoreTheirToggles()
		{
			StartGame();
			MenuSelectTrack menu = Find<MenuSelectTrack>("MenuSelectTrack");
			menu.BtnCreditsPressed();
			// Options is ignored while Credits is still open.
			menu.BtnOptionsPressed();
			Assert.True(Active("dlgCredits"));
			Assert.False(Active("dlgOptions"));
			menu.BtnOKCredits();
			menu.BtnOptionsPressed();
			Assert.True(Find<Toggle>("toggleKmh").isOn);
			Find<Toggle>("toggleSfx").isOn = false;
			// Turning on Mph turns off Kmh, so the two toggles act as a group.
			Find<Toggle>("toggleMph").isOn = true;
			Assert.False(Find<Toggle>("toggleKmh").isOn);
			menu.BtnOKOptions();
			// The default of 1 makes sure a missing key cannot pass as 0.
			Assert.Equal(0, PlayerPrefs.GetInt("SfxOn", 1));
			Assert.Equal(1, PlayerPrefs.GetInt("SpeedometerType"));

			menu.BtnOptionsPressed();
			Assert.True(Find<Toggle>("toggleMph").isOn);
			Assert.False(Find<Toggle>("toggleSfx").isOn);
			Assert.Equal(1, PlayerPrefs.GetInt("SpeedometerType"));
		}

		[Fact]
		public void MusicTogglesPickTheClipAndMusicOnOffPausesIt()
		{
			StartGame();
			MenuSelectTrack menu = Find<MenuSelectTrack>("MenuSelectTrack");
			AudioSource music = Find<AudioSource>("Jukebox");
			Assert.Equal("Music2", music.clip.name);
			// Music3 is stored as index 2.
			menu.ToggleMusic3();
			Assert.Equal("Music3", music.clip.name);
			Assert.Equal(0.35f, music.volume);
			Assert.Equal(2, PlayerPrefs.GetInt("BackgroundMusicInd"));

			menu.MusicOnOff();
			Assert.False(music.isPlaying);
			Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
			Assert.Equal("imgMusicBtnOff", Find<Button>("btnMusicOnOff").image.sprite.name);
			// Choosing a clip while music is off does not start playback, and turning it back on
			// plays the new clip.
			menu.ToggleMusic1();
			Assert.False(music.isPlaying);
			menu.MusicOnOff();
			Assert.True(music.isPlaying);
			Assert.Equal("Music1", music.clip.name);
		}

		[Fact]
		public void MusicStaysOffOnTheNextRun()
		{
			PlayerPrefs.SetInt("MusicOn", 0);
			StartGame();
			Assert.False(Find<AudioSource>("Jukebox").isPlaying);
			Assert.Equal("imgMusicBtnOff", Find<Button>("btnMusicOnOff").image.sprite.name);
		}

		[Fact]
		public void CookieDialogShowsUntilAcceptedAndOpensThePrivacyPage()
		{
			StartGame();
			Assert.True(Active("DialogCookie"));
			MenuSelectTrack menu = Find<MenuSelectTrack>("MenuSelectTrack");
			menu.CookieDetails();
			Assert.Contains("privacy", Application.OpenedUrls[0]);
			menu.CookieOk();
			Assert.False(Active("DialogCookie"));
			// A fresh start after acceptance no longer shows the dialog.
			StartGame();
			Assert.False(Active("DialogCookie"));
			menu = Find<MenuSelectTrack>("MenuSelectTrack");
			menu.Quit();
			Assert.True(Application.hasQuit);
		}

		[Theory]
		[InlineData("", "Europe/Berlin", true)]
		[InlineData("us", "America/New_York", false)]
		[InlineData("de", "America/New_York", true)]
		public void CookieDialogFollowsTheDeviceSimCountryAndTimeZone(string sim, string zone, bool shown)
		{
			// A non-empty SIM country decides even against the zone: de shows the dialog and us
			// hides it under a New York zone, and with no SIM country a Berlin zone shows it.
			Environment.SetEnvironmentVariable("SIM_COUNTRY", sim);
			Environment.SetEnvironmentVariable("TZ", zone);
			StartGame();
			Assert.Equal(shown, Active("DialogCookie"));
		}

		[Fact]
		public void AdsKeepOneHiddenBannerAndSpaceInterstitials()
		{
			StartGame();
			Assert.True(AdMobAndroid.bannerCreated && AdMobAndroid.bannerHidden);
			InterstitialAndRating.ShowBanner();
			Assert.False(AdMobAndroid.bannerHidden);
			InterstitialAndRating.HideBanner();
			Assert.True(AdMobAndroid.bannerHidden);
			Assert.Equal(0, AdMobAndroid.interstitialsDisplayed);

			// Advances about 75 seconds of game time, and the int cast drops any fractional frame.
			Frames((int)(75 / EngineHost.FrameTime));
			InterstitialAndRating.ShowInterstitial();
			InterstitialAndRating.ShowInterstitial();
			// Two back-to-back calls display only one interstitial, yet two requests are counted.
			Assert.Equal(1, AdMobAndroid.interstitialsDisplayed);
			Assert.Equal(2, AdMobAndroid.interstitialsRequested);
			Assert.Equal(1, Count<InterstitialAndRating>());
		}
	}
}
