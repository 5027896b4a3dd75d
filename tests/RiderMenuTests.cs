/*
 * Tests for the rider menu that drive MenuPaintRiders through its public button handlers,
 * simulated taps, mouse holds and frames. They then read back PlayerPrefs keys, the sprites on the
 * rider renderers under Bike0 and the text of txtArrows. Each test seeds the keys it needs before
 * EnterRiderMenu, which boots the game, picks track 3 and opens the rider menu from the bike menu.
 * Shown and Arrows turn renderer and label state into strings, so a disabled part or a missing
 * label compares as "hidden". Most handler calls are checked straight away, while taps and mouse
 * input are checked only after frames run.
 */
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The rider menu: the dressed riders, whom and which part to dress, styles, colours, presets, help and the way out.</summary>
	public class RiderMenuTests : GameTest
	{
		/// <summary>Picks track 3 and opens the rider menu from the bike menu, as the player does.</summary>
		static MenuPaintRiders EnterRiderMenu()
		{
			// StartGame saves the prefs set so far, so every key a test seeds must be set before
			// this call.
			StartGame();
			Find<MenuSelectTrack>("MenuSelectTrack").TrackPressed(3);
			// A press that changes scene is followed by one frame before the next scene's objects
			// are looked up.
			Frames(1);
			Find<MenuSelectBike>("MenuSelectBike").BtnRiders();
			Frames(1);
			// The rider menu's scene is named MenuPaintDriver, while its script object is
			// MenuPaintRiders.
			Assert.Equal("MenuPaintDriver", Application.loadedLevelName);
			return Find<MenuPaintRiders>("MenuPaintRiders");
		}

		/// <summary>The sprite the renderer at PATH shows, or "hidden".</summary>
		static string Shown(string path)
		{
			SpriteRenderer rend = Find<SpriteRenderer>(path);
			// A disabled renderer reports "hidden" even if it still holds a sprite.
			return rend.enabled ? ScreenText.Name(rend.sprite) : "hidden";
		}

		/// <summary>
		/// GameObject.Find gives null for an inactive label, so an inactive txtArrows reads as
		/// "hidden", while an active but empty one would read "".
		/// </summary>
		static string Arrows() { return Active("txtArrows") ? Find<Text>("txtArrows").text : "hidden"; }

		[Fact]
		public void EnteringShowsTheBikeWithItsRidersDressedFromTheSavedChoices()
		{
			// Two riders, driver helmet index 3, upper body index 2, and a female passenger with
			// no helmet and the hat (index 2) instead of hair.
			PlayerPrefs.SetInt("Heads", 2);
			PlayerPrefs.SetInt("ChosenHead", 3);
			PlayerPrefs.SetInt("ChosenBodyUpperInd", 2);
			PlayerPrefs.SetInt("MaleOrFemalePassenger", 1);
			PlayerPrefs.SetInt("HelmetIsOnPassFemale", 0);
			PlayerPrefs.SetInt("HairOrHatIsOnPassFemale", 1);
			PlayerPrefs.SetInt("ChosenFemalePassengerNoHelmetHatInd", 2);
			EnterRiderMenu();
			Assert.Equal("MaleHelmet3_0", Shown("Bike0/BikerPos0/Head/Part0"));
			Assert.Equal("MaleBody2_0", Shown("Bike0/BikerPos0/Body/Part0"));
			// Index 3 shows sprite MaleHelmet3_0 but the label "Helmet 4": sprite names count from
			// 0 and the label counts from 1.
			Assert.Equal("Helmet 4", Arrows());
			Assert.Equal("Male", Find<Text>("btnMaleOrFemaleText").text);
			// HelmetIsOnPassFemale 0 hides the passenger's helmet, and HairOrHatIsOnPassFemale 1
			// shows the hat and hides the hair.
			Assert.Equal("hidden", Shown("Bike0/PassengerPos0/Head/Part0"));
			Assert.Equal("FemaleHead0_0", Shown("Bike0/PassengerPos0/HeadNoHelmet/head"));
			Assert.Equal("FemaleHat2_0", Shown("Bike0/PassengerPos0/HeadNoHelmet/hat/hatPart0"));
			Assert.Equal("hidden", Shown("Bike0/PassengerPos0/HeadNoHelmet/hair"));
			Assert.True(Find<Button>("btnPassenger").interactable);

			// Back in the bike menu, one rider; the rider menu then has no passenger to dress.
			Find<MenuPaintRiders>("MenuPaintRiders").BtnBack();
			Frames(1);
			// The heads press runs without a frame, and the rider menu reads the new rider count
			// when it opens.
			Find<MenuSelectBike>("MenuSelectBike").BtnHeads();
			Find<MenuSelectBike>("MenuSelectBike").BtnRiders();
			Frames(1);
			Assert.False(Active("Bike0/PassengerPos0"));
			Assert.False(Find<Button>("btnPassenger").interactable);
			// The disabled passenger button is shown by its label at half alpha.
			Assert.Equal(0.5f, Find<Text>("btnPassengerText").color.a);
		}

		[Fact]
		public void DriverOrPassengerAndGenderPickWhomToDressFromThatGendersSavedChoices()
		{
			// ChosenFemaleHead is used only once the driver is switched to female, giving
			// FemaleHelmet2_0 and "Helmet 3". No female body is seeded, so it shows index 0.
			PlayerPrefs.SetInt("Heads", 2);
			PlayerPrefs.SetInt("ChosenFemaleHead", 2);
			MenuPaintRiders menu = EnterRiderMenu();
			menu.BtnMaleOrFemale();
			Assert.Equal("Female", Find<Text>("btnMaleOrFemaleText").text);
			// The gender is stored as soon as it is pressed, with 1 for female.
			Assert.Equal(1, PlayerPrefs.GetInt("MaleOrFemaleDriver"));
			Assert.Equal("FemaleHelmet2_0", Shown("Bike0/BikerPos0/Head/Part0"));
			Assert.Equal("FemaleBody0_0", Shown("Bike0/BikerPos0/Body/Part0"));
			Assert.Equal("Helmet 3", Arrows());

			// Switching to the passenger shows that rider's own gender, which is unseeded and so
			// male, and its first helmet.
			menu.BtnPassenger();
			Assert.Equal("Male", Find<Text>("btnMaleOrFemaleText").text);
			Assert.Equal("Helmet 1", Arrows());
			menu.BtnMaleOrFemale();
			Assert.Equal(1, PlayerPrefs.GetInt("MaleOrFemalePassenger"));
			Assert.Equal("FemaleHelmet0_0", Shown("Bike0/PassengerPos0/Head/Part0"));
			Assert.Equal("FemaleShoe0_0", Shown("Bike0/PassengerPos0/Shin1/shoe1"));

			// Going back to the driver brings back the female helmet 3, so each rider keeps its
			// own choices.
			menu.BtnDriver();
			Assert.Equal("Female", Find<Text>("btnMaleOrFemaleText").text);
			Assert.Equal("Helmet 3", Arrows());
		}

		[Fact]
		public void HelmetOrBareHeadWithHairOrHatIsStoredAndShown()
		{
			MenuPaintRiders menu = EnterRiderMenu();
			// The stored key joins the rider (Drv) and gender (Male). A bare head starts with
			// hair, not hat, and no arrows are shown while the head itself is picked.
			menu.BtnNoHelmet();
			Assert.Equal(0, PlayerPrefs.GetInt("HelmetIsOnDrvMale"));
			Assert.Equal("hidden", Shown("Bike0/BikerPos0/Head/Part0"));
			Assert.Equal("MaleHead0_0", Shown("Bike0/BikerPos0/HeadNoHelmet/head"));
			Assert.Equal("MaleHair0_0", Shown("Bike0/BikerPos0/HeadNoHelmet/hair"));
			Assert.Equal("hidden", Shown("Bike0/BikerPos0/HeadNoHelmet/hat/hatPart0"));
			Assert.True(Active("btnNoHelmetGlasses"));
			Assert.Equal("hidden", Arrows());

			menu.BtnNoHelmetHat();
			Assert.Equal(1, PlayerPrefs.GetInt("HairOrHatIsOnDrvMale"));
			Assert.Equal("MaleHat0_0", Shown("Bike0/BikerPos0/HeadNoHelmet/hat/hatPart0"));
			Assert.Equal("hidden", Shown("Bike0/BikerPos0/HeadNoHelmet/hair"));
			Assert.Equal("Hat 1", Arrows());
			menu.BtnNoHelmetHair();
			Assert.Equal(0, PlayerPrefs.GetInt("HairOrHatIsOnDrvMale"));
			Assert.Equal("MaleHair0_0", Shown("Bike0/BikerPos0/HeadNoHelmet/hair"));
			Assert.Equal("hidden", Shown("Bike0/BikerPos0/HeadNoHelmet/hat/hatPart0"));
			// Glasses start at index 0, which the label shows as "None" rather than a numbered
			// style.
			menu.BtnNoHelmetGlasses();
			Assert.Equal("None", Arrows());
			menu.BtnNoHelmetHead();
			Assert.Equal("hidden", Arrows());

			// Putting the helmet back hides the bare-head parts and removes the glasses button.
			menu.BtnHelmet();
			Assert.Equal(1, PlayerPrefs.GetInt("HelmetIsOnDrvMale"));
			Assert.Equal("MaleHelmet0_0", Shown("Bike0/BikerPos0/Head/Part0"));
			Assert.Equal("hidden", Shown("Bike0/BikerPos0/HeadNoHelmet/head"));
			Assert.False(Active("btnNoHelmetGlasses"));
			Assert.Equal("Helmet 1", Arrows());
		}

		[Fact]
		public void ArrowsStepThroughThePickedBodyPartsStylesClampedAtBothEnds()
		{
			PlayerPrefs.SetInt("Heads", 2);
			MenuPaintRiders menu = EnterRiderMenu();
			// Helmet 4 is index 3, three presses after the start.
			for (int i = 0; i < 3; i++) menu.BtnArrowNext();
			// Helmet 4 tints three parts; the two after them are left untinted, not in helmet 3's colours.
			Assert.Equal(Color.white, Find<SpriteRenderer>("Bike0/BikerPos0/Head/Part3").color);
			for (int i = 0; i < 2; i++) menu.BtnArrowNext();
			// Five presses from Helmet 1 would reach Helmet 6 without a clamp. Helmet 5 (index 4)
			// shows the upper end holds.
			Assert.Equal("Helmet 5", Arrows());
			Assert.Equal("MaleHelmet4_0", Shown("Bike0/BikerPos0/Head/Part0"));

			menu.BtnBody();
			Assert.True(Active("btnBodyShoes"));
			// Prev at the first upper body stays at "Upper 1". Four presses then stop at "Upper
			// 4", index 3.
			menu.BtnArrowPrev();
			Assert.Equal("Upper 1", Arrows());
			for (int i = 0; i < 4; i++) menu.BtnArrowNext();
			Assert.Equal("Upper 4", Arrows());
			Assert.Equal("MaleBody3_0", Shown("Bike0/BikerPos0/Body/Part0"));
			// Socks start at "None", and their sprite name has no _0 suffix.
			menu.BtnBodySocks();
			Assert.Equal("None", Arrows());
			menu.BtnArrowNext();
			Assert.Equal("Socks 1", Arrows());
			Assert.Equal("MaleSocks1", Shown("Bike0/BikerPos0/Shin1/sock1"));
			menu.BtnBodyLower();
			Assert.Equal("Lower 1", Arrows());
			menu.BtnBodyShoes();
			// Shoes start at style 1, so one press gives "Shoes 2" and sprite index 1.
			menu.BtnArrowNext();
			Assert.Equal("Shoes 2", Arrows());
			Assert.Equal("MaleShoe1_0", Shown("Bike0/BikerPos0/Shin1/shoe1"));

			// Glasses 1 are tinted; glasses 0, which take no colour, are left untinted, not in glasses 1's colour.
			foreach (string rider in new[] { "BikerPos0", "PassengerPos0" })
			{
				// The second pass dresses the passenger, and the bare-head and glasses buttons act
				// on whoever is picked.
				if (rider == "PassengerPos0") menu.BtnPassenger();
				menu.BtnNoHelmet();
				menu.BtnNoHelmetGlasses();
				menu.BtnArrowNext();
				// Next then Prev brings the glasses back to index 0.
				menu.BtnArrowPrev();
				Assert.Equal(Color.white, Find<SpriteRenderer>("Bike0/" + rider + "/HeadNoHelmet/glasses").color);
			}
		}

		[Fact]
		public void TouchingAPartNumberPopsThatPartAndTheSlidersRecolourIt()
		{
			PlayerPrefs.SetInt("Heads", 2);
			MenuPaintRiders menu = EnterRiderMenu();
			Transform visor = GameObject.Find("Bike0/BikerPos0/Head/Part1").transform;
			Input.Tap(515, 325);
			Frames(2);
			// Two frames after the tap the visor is scaled up and drawn on top. After six more it
			// is back at scale 1 and sorting order 21.
			Assert.Equal(1.5f, visor.localScale.x);
			Assert.Equal(100, visor.GetComponent<SpriteRenderer>().sortingOrder);
			Assert.NotEqual(Find<GUITexture>("gtPartNumber1").color, Find<GUITexture>("gtPartNumber2").color);
			Frames(6);
			Assert.Equal(1f, visor.localScale.x);
			Assert.Equal(21, visor.GetComponent<SpriteRenderer>().sortingOrder);

			// The red slider, held a fifth of the way along: the visor turns red 0.2 from the next frame on.
			Input.SetMouse(490, 273, true);
			Frames(2);
			// The mouse is released before the check, and the colour set while the slider was held
			// stays.
			Input.SetMouse(490, 273, false);
			Assert.Equal(new Color(0.2f, 0.975f, 0.975f), visor.GetComponent<SpriteRenderer>().color);

			// The shoes' one part is both shoes.
			foreach (string rider in new[] { "BikerPos0", "PassengerPos0" })
			{
				if (rider == "PassengerPos0") menu.BtnPassenger();
				menu.BtnBody();
				menu.BtnBodyShoes();
				Frames(1);
				Input.SetMouse(490, 273, true);
				Frames(2);
				Input.SetMouse(490, 273, false);
				// Shoe2 under Shin2 is the other shoe, yet it takes the colour given to the shoes'
				// single part.
				Assert.Equal(0.2f, Find<SpriteRenderer>("Bike0/" + rider + "/Shin2/shoe2").color.r);
			}
		}

		[Fact]
		public void OriginalAndExampleColoursApplyAndInfoOpensAndClosesTheHelp()
		{
			MenuPaintRiders menu = EnterRiderMenu();
			SpriteRenderer shell = Find<SpriteRenderer>("Bike0/BikerPos0/Head/Part0");
			// Each preset is checked after one frame. Ex1 colours the shell orange, and Original
			// restores its blue.
			menu.BtnEx1();
			Frames(1);
			Assert.Equal(new Color(0.95f, 0.5f, 0f), shell.color);
			menu.BtnOriginal();
			Frames(1);
			Assert.Equal(new Color(0.14f, 0.478f, 0.717f), shell.color);

			menu.BtnInfo();
			Frames(1);
			// The help window is checked by the texture line it adds to GUI.drawn.
			Assert.Contains(GUI.drawn, line => line.StartsWith("texture txtInfoWindow"));
			// A press, a frame, a release and two frames form a click that closes the help.
			Input.SetMouse(580, 90, true);
			Frames(1);
			Input.SetMouse(580, 90, false);
			Frames(2);
			Assert.DoesNotContain(GUI.drawn, line => line.StartsWith("texture txtInfoWindow"));
		}

		[Fact]
		public void HandlersSaveTheLookWhichTheBikeMenuShowsAndNextLoadsTheRace()
		{
			MenuPaintRiders menu = EnterRiderMenu();
			menu.BtnNoHelmet();
			menu.BtnNoHelmetGlasses();
			menu.BtnArrowNext();
			menu.BtnBody();
			// Moving on to the body has already saved the glasses index and their colour, under a
			// key made of gender, part, style index and part index.
			Assert.Equal(1, PlayerPrefs.GetInt("ChosenNoHelmetGlassesInd"));
			Assert.Equal(0.2f, PlayerPrefs.GetFloat("MaleNoHelmetGlassesInd1PartInd0ColorComp:r"));
			menu.BtnArrowNext();
			// BtnBack saves the upper body index before the bike menu loads. There the bike under
			// activeCar shows the saved look.
			menu.BtnBack();
			Assert.Equal(1, PlayerPrefs.GetInt("ChosenBodyUpperInd"));
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
			Assert.Equal("MaleGlasses1_0", Shown("activeCar/Bike0/BikerPos0/HeadNoHelmet/glasses"));
			Assert.Equal("MaleBody1_0", Shown("activeCar/Bike0/BikerPos0/Body/Part0"));

			Find<MenuSelectBike>("MenuSelectBike").BtnRiders();
			Frames(1);
			Assert.Equal("MaleGlasses1_0", Shown("Bike0/BikerPos0/HeadNoHelmet/glasses"));
			Find<MenuPaintRiders>("MenuPaintRiders").BtnNext();
			Frames(1);
			// BtnNext loads the race, whose scene is named after track 3, which EnterRiderMenu
			// picked.
			Assert.Equal("3", Application.loadedLevelName);
		}

		[Fact]
		public void SavingTheFemaleDriversGlassesKeepsTheMaleDriversChoice()
		{
			PlayerPrefs.SetInt("ChosenNoHelmetGlassesInd", 1);
			MenuPaintRiders menu = EnterRiderMenu();
			menu.BtnMaleOrFemale();
			menu.BtnNoHelmet();
			menu.BtnNoHelmetGlasses();
			menu.BtnBack();
			// The -1 default tells a missing key apart from a saved 0, so the female driver's "no
			// glasses" was written under its own key.
			Assert.Equal(0, PlayerPrefs.GetInt("ChosenFemaleNoHelmetGlassesInd", -1));
			Assert.Equal(1, PlayerPrefs.GetInt("ChosenNoHelmetGlassesInd"));
		}
	}
}
