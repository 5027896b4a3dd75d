/*
 * Drives the bike menu through the player's own steps and checks what it shows and stores. Each
 * test seeds saved choices in PlayerPrefs, enters the menu with EnterBikeMenu, and calls the
 * menu's button methods directly. Where a change must take effect, the test runs a frame before
 * reading sprites, texts and stored values. Sprite checks go through Shown, which reads a renderer
 * under activeCar, while parts removed as a whole object are checked with Active.
 */
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The bike menu: the chosen bike with its dressed riders, bike stepping, one or two riders, track options and the way out.</summary>
	public class BikeMenuTests : GameTest
	{
		/// <summary>Picks a track as the player does and returns the bike menu it opens.</summary>
		static MenuSelectBike EnterBikeMenu()
		{
			StartGame();
			Find<MenuSelectTrack>("MenuSelectTrack").TrackPressed(3);
			// Pressing a track only requests the bike menu's scene, so the scene name is checked
			// after one frame has run.
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
			return Find<MenuSelectBike>("MenuSelectBike");
		}

		/// <summary>The sprite the renderer at activeCar/PATH shows, or "hidden".</summary>
		static string Shown(string path)
		{
			SpriteRenderer rend = Find<SpriteRenderer>("activeCar/" + path);
			// A disabled renderer reads as hidden whatever sprite it still holds.
			return rend.enabled ? ScreenText.Name(rend.sprite) : "hidden";
		}

		[Fact]
		public void EnteringShowsTheChosenBikeWithItsRidersDressedFromTheSavedChoices()
		{
			// Bike 43 is the last of 44, so the index text is expected to read 44/44. Heads 2
			// seats a passenger. The female driver with no helmet is expected to show the
			// no-helmet head with the hat (HairOrHat 1) rather than the hair.
			PlayerPrefs.SetInt("ChosenCar", 43);
			PlayerPrefs.SetInt("Car43RearWheelType", 1);
			PlayerPrefs.SetInt("Heads", 2);
			PlayerPrefs.SetInt("MaleOrFemaleDriver", 1);
			PlayerPrefs.SetInt("HelmetIsOnDrvFemale", 0);
			PlayerPrefs.SetInt("HairOrHatIsOnDrvFemale", 1);
			PlayerPrefs.SetInt("ChosenFemaleNoHelmetHatInd", 1);
			PlayerPrefs.SetInt("ChosenFemaleNoHelmetGlassesInd", 1);
			PlayerPrefs.SetInt("ChosenFemaleBodyUpperInd", 3);
			PlayerPrefs.SetFloat("FemaleBodyUpperInd3GroupInd0ColorComp:r", 0.5f);
			PlayerPrefs.SetInt("ChosenFemaleBodyLowerInd", 3);
			PlayerPrefs.SetInt("ChosenFemaleBodySocksInd", 2);
			PlayerPrefs.SetInt("ChosenFemaleBodyShoesInd", 4);
			PlayerPrefs.SetInt("ChosenPassengerHead", 3);
			EnterBikeMenu();
			Assert.Equal("44/44", Find<Text>("txtBikeInd").text);
			Assert.Equal("hidden", Shown("Bike43/BikerPos0/Head/Part0"));
			Assert.Equal("FemaleHead0_0", Shown("Bike43/BikerPos0/HeadNoHelmet/head"));
			Assert.Equal("hidden", Shown("Bike43/BikerPos0/HeadNoHelmet/hair"));
			Assert.Equal("FemaleHat1_0", Shown("Bike43/BikerPos0/HeadNoHelmet/hat/hatPart0"));
			Assert.Equal("FemaleGlasses1_0", Shown("Bike43/BikerPos0/HeadNoHelmet/glasses"));
			Assert.Equal("FemaleBody3_0", Shown("Bike43/BikerPos0/Body/Part0"));
			// The saved red component 0.5 for group 0 of upper body 3 is expected on that body
			// sprite's colour.
			Assert.Equal(0.5f, Find<SpriteRenderer>("activeCar/Bike43/BikerPos0/Body/Part0").color.r);
			Assert.Equal("FemaleThigh3_0", Shown("Bike43/BikerPos0/Thigh1/Part0"));
			Assert.Equal("FemaleSocks2", Shown("Bike43/BikerPos0/Shin1/sock1"));
			Assert.Equal("FemaleShoe4_0", Shown("Bike43/BikerPos0/Shin2/shoe2"));
			Assert.Equal("MaleHelmet3_0", Shown("Bike43/PassengerPos0/Head/Part0"));
			// Rear wheel type 1 is saved and gives Wheel0_1. The front has no saved type and is
			// expected as Wheel1_0.
			Assert.Equal("Wheel0_1", Shown("Bike43/WheelRear/WheelRearSprites/WheelRearTyre"));
			Assert.Equal("Wheel1_0", Shown("Bike43/WheelFront/WheelFrontSprites/WheelFrontTyre"));
		}

		[Fact]
		public void EnteringShowsTheBikesSavedColoursWheelTypesTailMirrorAndHeadlight()
		{
			PlayerPrefs.SetInt("ChosenCar", 3);
			PlayerPrefs.SetFloat("Car3ChassisPart0R", 0.25f);
			PlayerPrefs.SetFloat("Car3WheelPart1G", 0.5f);
			PlayerPrefs.SetInt("Car3FrontRim", 1);
			PlayerPrefs.SetInt("Car3Pipe", 2);
			PlayerPrefs.SetInt("Car3PipeSide", 1);
			PlayerPrefs.SetInt("Car3FrontWheelType", 0);
			// Each removal flag hides its part; the headlight flag is also expected to hide
			// ChassisPart7.
			PlayerPrefs.SetInt("Car3RemoveTail", 1);
			PlayerPrefs.SetInt("Car3RemoveMirror", 1);
			PlayerPrefs.SetInt("Car3RemoveFrontLight", 1);
			EnterBikeMenu();
			Assert.Equal(0.25f, Find<SpriteRenderer>("activeCar/Bike3/BikeChassis/ChassisPart0").color.r);
			Assert.Equal(0.5f, Find<SpriteRenderer>("activeCar/Bike3/WheelFront/WheelFrontSprites/WheelFrontPart0").color.g);
			Assert.Equal("Rims/Rim1", Shown("Bike3/WheelFront/WheelFrontSprites/WheelFrontPart0"));
			Assert.Equal("Pipes/Pipe2Part2", Shown("Bike3/BikePipes/PipeFarSide/PipeFarSidePart2"));
			Assert.Equal("Wheel0_1", Shown("Bike3/WheelRear/WheelRearSprites/WheelRearTyre"));
			Assert.Equal("Wheel0_0", Shown("Bike3/WheelFront/WheelFrontSprites/WheelFrontTyre"));
			Assert.False(Active("activeCar/Bike3/BikeTail/Tail") || Active("activeCar/Bike3/BikeMirror/Mirror"));
			Assert.False(Active("activeCar/Bike3/BikeHeadlight/Headlight") || Active("activeCar/Bike3/BikeChassis/ChassisPart7"));
		}

		[Fact]
		public void PrevOrNextBikeStepsAndWrapsAndStoresTheChosenBike()
		{
			MenuSelectBike menu = EnterBikeMenu();
			Assert.Equal("1/44", Find<Text>("txtBikeInd").text);
			Assert.Equal("MaleHelmet0_0", Shown("Bike0/BikerPos0/Head/Part0"));
			Assert.False(Active("activeCar/Bike0/PassengerPos0"));

			// Argument 1 steps back. From bike 0 it wraps to 43, which is shown as 44/44 and
			// stored as ChosenCar 43.
			menu.BtnPrevOrNextBike(1);
			Frames(1);
			Assert.Equal("44/44", Find<Text>("txtBikeInd").text);
			Assert.Equal(43, PlayerPrefs.GetInt("ChosenCar"));
			// Only one bike stays under activeCar, so stepping replaces the shown bike rather than
			// adding a second one.
			Assert.Equal(1, menu.activeCar.transform.childCount);
			Assert.Equal("MaleHelmet0_0", Shown("Bike43/BikerPos0/Head/Part0"));

			// Argument 0 steps forward: 43 wraps to 0, then 0 goes to 1, which is shown as 2/44.
			menu.BtnPrevOrNextBike(0);
			Frames(1);
			menu.BtnPrevOrNextBike(0);
			Frames(1);
			Assert.Equal("2/44", Find<Text>("txtBikeInd").text);
			Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
			Assert.Equal("MaleBody0_0", Shown("Bike1/BikerPos0/Body/Part0"));
		}

		[Fact]
		public void HeadsSwitchesBetweenOneAndTwoRidersAndStoresIt()
		{
			MenuSelectBike menu = EnterBikeMenu();
			// The menu is entered with no passenger shown, as the test above checks. The first
			// press therefore stores 2 and swaps the button sprite, and the second press returns
			// to 1 and hides the passenger.
			menu.BtnHeads();
			Frames(1);
			Assert.Equal(2, PlayerPrefs.GetInt("Heads"));
			Assert.Equal("spriteTwoHead", Find<Button>("btnHeads").image.sprite.name);
			Assert.Equal("MaleHelmet0_0", Shown("Bike0/PassengerPos0/Head/Part0"));
			Assert.Equal("MaleShoe0_0", Shown("Bike0/PassengerPos0/Shin1/shoe1"));

			menu.BtnHeads();
			Frames(1);
			Assert.Equal(1, PlayerPrefs.GetInt("Heads"));
			Assert.False(Active("activeCar/Bike0/PassengerPos0"));
			Assert.Equal("spriteOneHead", Find<Button>("btnHeads").image.sprite.name);
		}

		[Fact]
		public void TrackOptionsDialogStoresDayOrNightAndRemoveObstacles()
		{
			PlayerPrefs.SetInt("DayOrNight", 1);
			MenuSelectBike menu = EnterBikeMenu();
			Assert.False(Active("dlgTrackOptions"));
			// With DayOrNight 1 saved, opening the dialog is expected to turn the night toggle on.
			menu.BtnTrack();
			Assert.True(Find<Toggle>("toggleNight").isOn);
			// Turning day on is expected to switch night off before OK is pressed, as toggles
			// sharing a group do.
			Find<Toggle>("toggleDay").isOn = true;
			Find<Toggle>("toggleRemoveObstacles").isOn = true;
			Assert.False(Find<Toggle>("toggleNight").isOn);
			// OK closes the dialog and stores the toggles at once, with no frame run. Day gives
			// DayOrNight 0 and the obstacle toggle gives RemoveObstacles 1.
			menu.BtnTrackOK();
			Assert.False(Active("dlgTrackOptions"));
			Assert.Equal(0, PlayerPrefs.GetInt("DayOrNight"));
			Assert.Equal(1, PlayerPrefs.GetInt("RemoveObstacles"));
		}

		/// <summary>
		/// BtnNext is expected to load scene "3", the same number that the track press in
		/// EnterBikeMenu passed.
		/// </summary>
		[Theory]
		[InlineData("BtnBack", "MenuSelectTrack")]
		[InlineData("BtnNext", "3")]
		[InlineData("BtnBike", "MenuPaintBike")]
		[InlineData("BtnRiders", "MenuPaintDriver")]
		[InlineData("BtnEngine", "MenuEngineSound")]
		public void ButtonsLoadTheirScenes(string button, string scene)
		{
			MenuSelectBike menu = EnterBikeMenu();
			menu.BtnPrevOrNextBike(0);
			// The button method is looked up by name, so it must be public and take no arguments;
			// Invoke passes none.
			typeof(MenuSelectBike).GetMethod(button).Invoke(menu, null);
			// The choice, one step forward from 0, must already be stored before the frame that
			// loads the next scene.
			Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
			Frames(1);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}
}
