/*
 * Drives the paint bike menu with taps at fixed screen points and calls to its button methods. It
 * then reads sprite colours, texture names, active objects and prefs to check each edit.
 * EnterPaintMenu seeds the chosen bike, boots the game, picks track 3 and opens the menu from the
 * bike menu, so each test starts on the chassis tab with the bike object named BikeN. Tap spans
 * two frames because the touch ends on the second. Prefs keys carry the bike number, as in
 * Car3Pipe.
 */
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The paint bike menu: tabs and part numbers, recolouring, rims, pipes, sizes, suspension, removable parts, presets and the way out.</summary>
	public class PaintBikeTests : GameTest
	{
		// Screen points on the GUITextures of the scene data (800x480, from the bottom left).
		const float TabY = 430, WheelTabY = 360;
		/// <summary>
		/// These are the x centres of the top tab row at TabY and, for Colors and Size, of the
		/// wheel sub-tab row at WheelTabY; Colors shares 255 with Pipes and Size shares 355 with
		/// Susp, and only y tells them apart.
		/// </summary>
		const float Chassis = 55, Wheels = 155, Pipes = 255, Susp = 355, Tail = 455, More = 555, Colors = 255, Size = 355;

		/// <summary>Picks a track and opens the paint menu from the bike menu's BtnBike, as the player does.</summary>
		static MenuPaintBike EnterPaintMenu(int bike)
		{
			// This is stored before StartGame saves the prefs and boots, so the menus open on this
			// bike.
			PlayerPrefs.SetInt("ChosenCar", bike);
			StartGame();
			// Track 3 is chosen here, which is why BtnNext from the paint menu later loads the
			// scene named 3.
			Find<MenuSelectTrack>("MenuSelectTrack").TrackPressed(3);
			Frames(1);
			Find<MenuSelectBike>("MenuSelectBike").BtnBike();
			// Two frames let the paint scene load before its name is checked.
			Frames(2);
			Assert.Equal("MenuPaintBike", Application.loadedLevelName);
			return Find<MenuPaintBike>("MenuPaintBike");
		}

		/// <summary>A tap (the touch ends on the second frame).</summary>
		static void Tap(float x, float y)
		{
			Input.Tap(x, y);
			Frames(2);
		}

		/// <summary>
		/// Part button i is tapped at x 450 + 45·i, y 30; for i = 2 that is x 540.
		/// </summary>
		static void TapPartNumber(int i) { Tap(450 + 45 * i, 30); }

		static string Rgb(string path)
		{
			Color c = Find<SpriteRenderer>(path).color;
			// Each channel is formatted with ScreenText.Number, so colours compare as strings such
			// as 0.165,0.659,0.224.
			return ScreenText.Number(c.r) + "," + ScreenText.Number(c.g) + "," + ScreenText.Number(c.b);
		}

		static string Texture(string name) { return Find<GUITexture>(name).texture.name; }

		[Fact]
		public void EnteringShowsTheBikeWithItsRidersTabsAndPartNumbers()
		{
			// With Heads at 2, the menu is expected to show a passenger body as well as the
			// driver's helmet.
			PlayerPrefs.SetInt("Heads", 2);
			EnterPaintMenu(28);
			Assert.Equal("MaleHelmet0_0", ScreenText.Name(Find<SpriteRenderer>("Bike28/BikerPos0/Head/Part0").sprite));
			Assert.Equal("MaleBody0_0", ScreenText.Name(Find<SpriteRenderer>("Bike28/PassengerPos0/Body/Part0").sprite));
			Assert.Equal("0.165,0.659,0.224", Rgb("Bike28/BikeChassis/ChassisPart0"));
			// In this menu, bike 28's rear wheel collider and near-side pipe are inactive.
			Assert.False(Active("Bike28/WheelRear/WheelRearCollider") || Active("Bike28/BikePipes/PipeNearSide"));
			Assert.Equal("txtChassisDarkened", Texture("gtBtnChassis"));
			Assert.Equal("txtPipesNotActive", Texture("gtBtnPipes"));
			Assert.Equal("txtTailNotActive", Texture("gtBtnTail"));
			// The chassis tab has four of the eight part buttons active, and the last is labelled
			// 4.
			Assert.Equal(4, Enumerable.Range(0, 8).Count(i => Active("gtPartNumber" + i)));
			Assert.True(Active("gtPartNumber3/PartNumberLabel4"));
		}

		[Fact]
		public void TouchesChooseTabAndPartWhichPopsAndGivesTheSlidersItsColour()
		{
			MenuPaintBike menu = EnterPaintMenu(3);
			// The wheels tab shows the rim button and the wheel type toggles, and its Colors
			// sub-tab raises the part count to six.
			Tap(Wheels, TabY);
			Assert.True(Active("gtBtnWheelRim") && Active("tglWheelStreet"));
			Tap(Colors, WheelTabY);
			Assert.Equal("txtColorsDarkened", Texture("gtBtnWheelColors"));
			Assert.Equal(6, Enumerable.Range(0, 8).Count(i => Active("gtPartNumber" + i)));
			// Part 2 on the wheel colours tab picks the rear hub, which pops to scale 0.6 and
			// sorting order 100 while the sliders take its colour.
			TapPartNumber(2);
			SpriteRenderer hub = Find<SpriteRenderer>("Bike3/WheelRear/WheelRearSprites/WheelRearPart1");
			Assert.Equal(0.6f, hub.transform.localScale.x, 3);
			Assert.Equal(100, hub.sortingOrder);
			Assert.Equal(hub.color.g, menu.hSliderValueGreen);
			// Seven frames later the pop is over and the hub is back at scale 0.4 and order 7.
			Frames(7);
			Assert.Equal(0.4f, hub.transform.localScale.x, 3);
			Assert.Equal(7, hub.sortingOrder);

			// off Android a click acts as it goes down
			Application.platform = RuntimePlatform.LinuxPlayer;
			// A press with no release is enough to bring back the chassis tab here.
			Input.SetMouse(Chassis, TabY, true);
			Frames(1);
			Assert.Equal("txtChassisDarkened", Texture("gtBtnChassis"));
		}

		[Fact]
		public void DraggingAnRgbSliderRecoloursTheChosenPartEveryFrame()
		{
			EnterPaintMenu(3);
			// Chassis part 3 is chosen first, so the drag recolours only that part.
			TapPartNumber(3);
			// the red slider: x 430..730, y 248..288
			Input.SetMouse(580, 268, true);
			// Red is (x − 430) / 300, so x 580 gives 0.5 and x 700 gives 0.9; green and blue keep
			// their values.
			Frames(2);
			Assert.Equal("0.5,0.102,0.102", Rgb("Bike3/BikeChassis/ChassisPart3"));
			Input.SetMouse(700, 268, true);
			Frames(2);
			Assert.Equal("0.9,0.102,0.102", Rgb("Bike3/BikeChassis/ChassisPart3"));
			// Part 0 keeps its colour, which shows only the chosen part is recoloured.
			Assert.Equal("0.118,0.31,0.847", Rgb("Bike3/BikeChassis/ChassisPart0"));
		}

		[Fact]
		public void ArrowsStepRimsPipesSizesAndSuspensionAndTheTogglesSetTheWheelType()
		{
			MenuPaintBike menu = EnterPaintMenu(3);
			Tap(Wheels, TabY);
			// Part 1 on the wheels tab is the front wheel, so the arrow and the off-road toggle
			// write the front prefs keys.
			TapPartNumber(1);
			// Next stores front rim 3, and the label shows it one-based as Rim 4.
			menu.BtnRimOrPipeNext();
			// Turning off-road on stores front wheel type 0 and gives the tyre the Wheel0_0
			// sprite.
			Find<Toggle>("tglWheelOffRoad").isOn = true;
			Assert.Equal("Rim 4", Find<Text>("txtArrows").text);
			Assert.Equal(3, PlayerPrefs.GetInt("Car3FrontRim"));
			Assert.Equal(0, PlayerPrefs.GetInt("Car3FrontWheelType"));
			Assert.Equal("Wheel0_0", Find<SpriteRenderer>("Bike3/WheelFront/WheelFrontSprites/WheelFrontTyre").sprite.name);
			// the tab again shows the rear wheel's type and leaves the front one as chosen
			Tap(Wheels, TabY);
			Assert.True(Find<Toggle>("tglWheelStreet").isOn);
			Assert.Equal(0, PlayerPrefs.GetInt("Car3FrontWheelType"));

			// On the Size sub-tab, Next stores rear size 1 and saves the bike's z rotation, now
			// negative, under CarInd3SuspRotationZ.
			Tap(Size, WheelTabY);
			menu.BtnRimOrPipeNext();
			Assert.Equal("Size 1", Find<Text>("txtArrows").text);
			Assert.Equal(1, PlayerPrefs.GetInt("Car3RearWheelSize"));
			Assert.Equal(menu.car.transform.rotation.z, PlayerPrefs.GetFloat("CarInd3SuspRotationZ"));
			Assert.True(menu.car.transform.rotation.z < 0);
			// On the suspension tab, Prev stores rear set 0, shown as Set 1, and the rotation is
			// saved again.
			Tap(Susp, TabY);
			menu.BtnRimOrPipePrev();
			Assert.Equal("Set 1", Find<Text>("txtArrows").text);
			Assert.Equal(0, PlayerPrefs.GetInt("Car3RearSusp"));
			Assert.Equal(menu.car.transform.rotation.z, PlayerPrefs.GetFloat("CarInd3SuspRotationZ"));

			Tap(Pipes, TabY);
			menu.BtnRimOrPipeNext();
			// Tapping x 660 on the second row moves the pipe to the far side: PipeSide becomes 1,
			// the near pipe hides and the far pipe takes Pipe1 sprites.
			Tap(660, WheelTabY);
			Assert.Equal("Pipe 2", Find<Text>("txtArrows").text);
			Assert.Equal(1, PlayerPrefs.GetInt("Car3Pipe"));
			Assert.Equal(1, PlayerPrefs.GetInt("Car3PipeSide"));
			Assert.False(Active("Bike3/BikePipes/PipeNearSide"));
			Assert.Equal("Pipes/Pipe1Part2", Find<SpriteRenderer>("Bike3/BikePipes/PipeFarSide/PipeFarSidePart2").sprite.name);
			// The pipes tab has three part buttons.
			Assert.Equal(3, Enumerable.Range(0, 8).Count(i => Active("gtPartNumber" + i)));
			// The reset hides the arrows' label.
			menu.BtnOriginal();
			Assert.DoesNotContain("txtArrows:", ScreenText.Show());
		}

		[Fact]
		public void RemoveTogglesTakeOffOrReturnTailMirrorAndHeadlightAndStoreIt()
		{
			EnterPaintMenu(3);
			Tap(Tail, TabY);
			// Removing the tail hides it and disables the breakable toggle. Both toggles are then
			// turned off, and the prefs are read with default 1 so that only a written 0 passes.
			Find<Toggle>("tglTailRemove").isOn = true;
			Assert.False(Active("Bike3/BikeTail/Tail") || Find<Toggle>("tglTailBreakable").interactable);
			Find<Toggle>("tglTailRemove").isOn = false;
			Find<Toggle>("tglTailBreakable").isOn = false;
			Assert.True(Active("Bike3/BikeTail/Tail"));
			Assert.Equal(0, PlayerPrefs.GetInt("Car3RemoveTail", 1));
			Assert.Equal(0, PlayerPrefs.GetInt("Car3TailBreakable", 1));

			// The More tab hides the tail toggles, and removing the headlight there also hides
			// chassis part 7.
			Tap(More, TabY);
			Assert.False(Active("tglTailRemove"));
			Find<Toggle>("tglMirrorRemove").isOn = true;
			Find<Toggle>("tglHeadlightRemove").isOn = true;
			Assert.False(Active("Bike3/BikeMirror/Mirror") || Active("Bike3/BikeHeadlight/Headlight") || Active("Bike3/BikeChassis/ChassisPart7"));
			Assert.Equal(1, PlayerPrefs.GetInt("Car3RemoveMirror"));
			Assert.Equal(1, PlayerPrefs.GetInt("Car3RemoveFrontLight"));

			// Coming back to each tab shows the stored toggle states again.
			Tap(Tail, TabY);
			Assert.False(Find<Toggle>("tglTailBreakable").isOn);
			Tap(More, TabY);
			Assert.True(Find<Toggle>("tglMirrorRemove").isOn && Find<Toggle>("tglHeadlightRemove").isOn);
		}

		[Fact]
		public void OriginalAndEx1SetTheWholeBikeToItsDefaultOrExampleLook()
		{
			// Values other than both looks are stored before entering, so Ex1 and Original have to
			// overwrite each one.
			PlayerPrefs.SetFloat("Car3ChassisPart0R", 0.3f);
			PlayerPrefs.SetInt("Car3RearRim", 0);
			PlayerPrefs.SetInt("Car3Pipe", 3);
			PlayerPrefs.SetInt("Car3PipeSide", 1);
			PlayerPrefs.SetInt("Car3RearWheelSize", 2);
			PlayerPrefs.SetInt("Car3FrontSusp", 3);
			PlayerPrefs.SetInt("Car3RearWheelType", 0);
			PlayerPrefs.SetInt("Car3RemoveTail", 1);
			PlayerPrefs.SetInt("Car3RemoveMirror", 1);
			PlayerPrefs.SetInt("Car3RemoveFrontLight", 1);
			PlayerPrefs.SetFloat("CarInd3SuspRotationZ", 0.05f);
			MenuPaintBike menu = EnterPaintMenu(3);
			// Ex1 gives a dark chassis, a red rear rim, Pipe1, Rim2, the Wheel0_1 tyre, rear scale
			// 1, front set 1 and zero rotation, returns every removed part, and moves the red
			// slider to 0.125.
			menu.BtnEx1();
			Frames(1);
			Assert.Equal("0.125,0.125,0.125", Rgb("Bike3/BikeChassis/ChassisPart0"));
			Assert.Equal("0.847,0.118,0.118", Rgb("Bike3/WheelRear/WheelRearSprites/WheelRearPart0"));
			Assert.Equal("Pipes/Pipe1Part0", Find<SpriteRenderer>("Bike3/BikePipes/PipeNearSide/PipeNearSidePart0").sprite.name);
			Assert.Equal("Rims/Rim2", Find<SpriteRenderer>("Bike3/WheelRear/WheelRearSprites/WheelRearPart0").sprite.name);
			Assert.Equal("Wheel0_1", Find<SpriteRenderer>("Bike3/WheelRear/WheelRearSprites/WheelRearTyre").sprite.name);
			Assert.Equal(1f, menu.car.transform.Find("WheelRear").localScale.x);
			Assert.Equal(1, PlayerPrefs.GetInt("Car3FrontSusp"));
			Assert.Equal(0f, PlayerPrefs.GetFloat("CarInd3SuspRotationZ"));
			Assert.True(Active("Bike3/BikeTail/Tail") && Active("Bike3/BikeMirror/Mirror") && Active("Bike3/BikeHeadlight/Headlight"));
			// The pref is read with default 1, so the key has to hold 0.
			Assert.Equal(0, PlayerPrefs.GetInt("Car3RemoveMirror", 1));
			Assert.Equal(0.125f, menu.hSliderValueRed, 3);

			// Original then restores the blue chassis and Pipe0 and selects the chassis tab again.
			menu.BtnOriginal();
			Frames(1);
			Assert.Equal("0.118,0.31,0.847", Rgb("Bike3/BikeChassis/ChassisPart0"));
			Assert.Equal("Pipes/Pipe0Part0", Find<SpriteRenderer>("Bike3/BikePipes/PipeNearSide/PipeNearSidePart0").sprite.name);
			Assert.Equal("txtChassisDarkened", Texture("gtBtnChassis"));
		}

		[Fact]
		public void InfoWindowClosesAndBackOrNextSaveTheLookShownAgainInTheMenus()
		{
			MenuPaintBike menu = EnterPaintMenu(3);
			// The info window is drawn until a tap at 580, 90 closes it.
			menu.BtnInfo();
			Frames(1);
			Assert.Contains(GUI.drawn, d => d.StartsWith("texture txtInfoWindow"));
			Tap(580, 90);
			Frames(1);
			Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture txtInfoWindow"));

			// A press at x 430, the left end of the red slider, sets part 0's red to 0.
			Input.SetMouse(430, 268, true);
			Frames(2);
			Input.SetMouse(430, 268, false);
			// Back stores the colour, and the bike menu's activeCar shows it.
			menu.BtnBack();
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
			Assert.Equal(0f, PlayerPrefs.GetFloat("Car3ChassisPart0R", 1));
			Assert.Equal("0,0.31,0.847", Rgb("activeCar/Bike3/BikeChassis/ChassisPart0"));

			// Reopening the paint menu shows the saved colour, and Next loads track 3, the one
			// chosen on entry.
			Find<MenuSelectBike>("MenuSelectBike").BtnBike();
			Frames(2);
			Assert.Equal("0,0.31,0.847", Rgb("Bike3/BikeChassis/ChassisPart0"));
			Find<MenuPaintBike>("MenuPaintBike").BtnNext();
			Frames(1);
			Assert.Equal("3", Application.loadedLevelName);
		}
	}
}
