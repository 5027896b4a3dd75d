/*
 * Tests that boot scenes for scripts outside the game's scene flow directly by name with
 * Game.Boot. They drive the scenes with taps, clicks, keys and direct method calls, and check
 * sprites, prefs, audio, time scale, drawn GUI and the loaded level. Boot saves prefs like
 * StartGame but runs no frames and asserts no scene, so a test can read the state just after boot.
 * A test whose scene needs the first scene's singletons calls StartGame first and then loads its
 * scene.
 */
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The scenes of the scripts that no scene of the game holds, each named after its script.</summary>
	public class StandaloneSceneTests : GameTest
	{
		static void Boot(string scene)
		{
			PlayerPrefs.Save();
			Game.Boot(scene);
		}

		static void Click(float x, float y)
		{
			Input.SetMouse(x, y, true);
			// A frame with the button held and then a frame after the release, so scripts see both
			// the press and the release.
			Frames(1);
			Input.SetMouse(x, y, false);
			Frames(1);
		}

		static SpriteRenderer Sprite(string path) { return GameObject.Find(path).GetComponent<SpriteRenderer>(); }

		[Fact]
		public void MenuBuildBikeTouchesChangeTheFrontWheelAndItsKeysStoreTheBikeAndLoadTheirScenes()
		{
			Boot("MenuBuildBike");
			Input.Tap(750, 240);
			Input.Tap(50, 240);
			Frames(2);
			// Two taps handled in the same two frames change the front wheel. Wheel C's scale and
			// the collider radius change along with the sprite.
			Assert.Equal("Custom/Wheels/WheelFront2", Sprite("WheelFrontA").sprite.name);
			Assert.Equal(1.1f, GameObject.Find("WheelFrontC").transform.localScale.y, 4);
			Assert.Equal(0.55f, Find<WheelCollider>("WheelColliderFront").radius, 4);

			// A bike it builds is a braked copy of the chosen prefab under activeCar; the prefabs are the first scene's.
			StartGame();
			Application.LoadLevel("MenuBuildBike");
			Frames(1);
			// InstantiateCar returns the copy it made, which the test checks for parent and brake
			// torque.
			GameObject bike = Find<MenuBuildBike>("MenuBuildBike").InstantiateCar(3);
			Assert.Equal("activeCar", bike.transform.parent.name);
			Assert.Equal(50, bike.transform.Find("WheelColliderFront").GetComponent<WheelCollider>().brakeTorque);

			// The platform stays LinuxPlayer for the key presses, and Dispose sets Android back
			// for the next test.
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.SetInt("ChosenTrack", 5);
			foreach (var (key, scene) in new[] { ("b", "MenuSelectTrack"), ("n", "5"), ("c", "MenuPaintBike"), ("v", "MenuPaintDriver") })
			{
				// The paint and rider menus use the singletons of the first scene: start the game, then open the builder.
				StartGame();
				Application.LoadLevel("MenuBuildBike");
				Frames(1);
				Find<MenuBuildBike>("MenuBuildBike").chosenCarInd = 3;
				// The builder's index is 3 and ChosenCar is reset to 0, so reading 3 afterwards
				// shows the key stored the builder's bike.
				PlayerPrefs.SetInt("ChosenCar", 0);
				Input.SetKey(key, true);
				Frames(1);
				// The scene loads; the race that "n" loads needs the singletons of the game's first scene, which this run skipped.
				EngineHost.Step();
				Assert.Equal(scene, Application.loadedLevelName);
				Assert.Equal(3, PlayerPrefs.GetInt("ChosenCar"));
			}
		}

		[Fact]
		public void PreSelectLevelButtonsClickWhenSoundIsOnThePromotionJigglesAndOpensItsAddressAndTheMusicFadesIn()
		{
			// With sound off, the level button logs the scene-load error but no click plays. With
			// sound on, the click plays.
			PlayerPrefs.SetInt("SfxOn", 0);
			Boot("PreSelectLevelScript");
			AudioSource click = Find<AudioSource>("ClickSoundAudioSource");
			Click(500, 300);
			Assert.Contains("Scene 'SelectLevel' couldn't be loaded because it has not been added to the build settings.", EngineHost.Log);
			Assert.False(click.isPlaying);
			PlayerPrefs.SetInt("SfxOn", 1);
			Click(500, 185);
			Assert.Contains("Scene 'Main' couldn't be loaded because it has not been added to the build settings.", EngineHost.Log);
			Assert.True(click.isPlaying);

			Click(640, 310);
			PreSelectLevelScript menu = Find<PreSelectLevelScript>("PreSelectLevelScript");
			// The promotion opens exactly one address, the one at the script's current ad index.
			Assert.Equal(new[] { menu.ListOfMyGameAddresses[menu.MyAdIndex] }, Application.OpenedUrls);
			Frames(40);
			Assert.Contains(GUI.drawn, line => line.StartsWith("texture MyAd") && line.Contains(" turned "));
			// After 40 frames the promotion is drawn turned and the music is still below 0.06.
			// After 200 more it reaches 0.2 to two decimals.
			Assert.True(Find<AudioSource>("JukeboxScript").volume < 0.06f);
			Frames(200);
			Assert.Equal(0.2f, Find<AudioSource>("JukeboxScript").volume, 2);
		}

		[Fact]
		public void TouchInputPadAndButtonsAnswerTouches()
		{
			Boot("TouchInputScript");
			TouchInputScript pad = Find<TouchInputScript>("TouchInputScript");
			Input.Tap(70, 70);
			Input.Tap(760, 370);
			Frames(2);
			// Two taps in the same frames: the brake reads as touched and the left arrow does not.
			// One frame later without a touch the brake is released.
			Assert.True(pad.BrakePedalTouched);
			Assert.False(pad.ArrowLeftTouched);
			Assert.True(AudioListener.pause);
			Frames(1);
			Assert.False(pad.BrakePedalTouched);
			// Pause stops the clock and shows its text; a second press resumes; Back quits from the paused state too.
			Input.Tap(760, 440);
			Frames(3);
			Assert.Equal(0, Time.timeScale);
			Assert.Contains(GUI.drawn, line => line.StartsWith("texture GamePaused"));
			Input.Tap(760, 440);
			Frames(3);
			Assert.Equal(1, Time.timeScale);
			Assert.DoesNotContain(GUI.drawn, line => line.StartsWith("texture GamePaused"));
			// Pause is pressed a third time, so Back quits while paused and the time scale is back
			// at 1 afterwards.
			Input.Tap(760, 440);
			Frames(2);
			Input.Tap(690, 440);
			Frames(2);
			Assert.True(Application.hasQuit);
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void FramesPerSecondShowsTheFrameRate()
		{
			Boot("FramesPerSecond");
			Frames(30);
			// After 30 frames the label holds the rate with two decimals.
			Assert.Equal("50.00", Find<GUIText>("FramesPerSecond").text);
		}

		[Fact]
		public void EmptySceneLoadsTheTrackMenu()
		{
			// Two frames are enough for the empty scene to hand over to the track menu.
			Boot("EmptySceneScript");
			Frames(2);
			Assert.Equal("MenuSelectTrack", Application.loadedLevelName);
		}

		[Theory]
		[InlineData("DriverBodyMenu", "Biker/BikerPos0", "BodyInd", "ChosenBody")]
		[InlineData("PassengerBodyMenu", "Biker/PassengerPos0", "PassengerBodyInd", "ChosenPassengerBody")]
		public void BodyMenusDressRecolourAndSaveTheBody(string scene, string rider, string colourKey, string bodyKey)
		{
			// Body 1 is seeded, so the sprites come from Bodies/Body1, and Arm11 starts at red
			// 0.25.
			PlayerPrefs.SetInt(bodyKey, 1);
			Boot(scene);
			Assert.Equal("Bodies/Body1/Group0/1", Sprite(rider + "/Body/Body0").sprite.name);
			Assert.Equal("Bodies/Body1/Group0/0", Sprite(rider + "/Arm2/Arm20").sprite.name);
			Assert.Equal("Bodies/Body1/Shadow-4", Sprite(rider + "/Shoe2/Shoe2Shadow").sprite.name);
			Assert.Equal(0.25f, Sprite(rider + "/Arm1/Arm11").color.r);
			// The script's type has the scene's name, so it is fetched by that name and its
			// methods are called through dynamic.
			dynamic body = GameObject.Find(scene).GetComponent(scene);
			body.SetColorsToEx1();
			body.ChangeColor(1, 0.1f, 0.2f, 0.3f);
			body.UpdatePlayerPrefsBody(1);
			// The Ex1 preset is saved for group 0 (red 0.85), while ChangeColor set group 1.
			Assert.Equal(0.85f, PlayerPrefs.GetFloat(colourKey + "1BodyGroupInd0ColorComp:r"));

			Boot(scene);
			// After a second boot Arm11 shows the colour ChangeColor gave group 1, loaded from
			// prefs.
			Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 1), Sprite(rider + "/Arm1/Arm11").color);
			Assert.Equal(1, PlayerPrefs.GetInt(bodyKey));
		}

		[Theory]
		[InlineData("DriverBodyTrack", "BikerPos", "BodyInd", "ChosenBody")]
		[InlineData("PassengerBodyTrack", "PassengerPos", "PassengerBodyInd", "ChosenPassengerBody")]
		public void BodyTracksDressTheFirstPoseInTheStoredColours(string scene, string pose, string colourKey, string bodyKey)
		{
			PlayerPrefs.SetInt("ChosenCar", 9);
			PlayerPrefs.SetInt(bodyKey, 2);
			// Body 2 with group 1's red stored as 0.5. The boot dresses pose 0 from these keys,
			// and pose 3's body is not active.
			PlayerPrefs.SetFloat(colourKey + "2BodyGroupInd1ColorComp:r", 0.5f);
			Boot(scene);
			Assert.Equal("Bodies/Body2/Extras/Body2-0b", Sprite(pose + "0/Body/Body0").sprite.name);
			Assert.Equal("Bodies/Body2/Extras/Body2-1b", Sprite(pose + "0/Body/Body1").sprite.name);
			Assert.Equal(0.5f, Sprite(pose + "0/Body/Body1").color.r);
			Assert.Equal("Bodies/Body2/Extras/Shadow-0b", Sprite(pose + "0/Body/BodyShadow").sprite.name);
			Assert.Equal("Bodies/Body2/Group3/1", Sprite(pose + "0/Shoe1/Shoe10").sprite.name);
			Assert.Equal("Bodies/Body2/Static-4", Sprite(pose + "0/Shoe1/Shoe1Static").sprite.name);
			Assert.False(Active(pose + "3/Body/Body0"));
		}

		[Fact]
		public void PonytailHangsOnTheHeadAtTheHelmetsOffset()
		{
			// With head 4 the ponytail sits at the offset checked below. Its position is also
			// printed to ScreenText, and the hinge joins it to the head's rigidbody.
			PlayerPrefs.SetInt("ChosenHead", 4);
			Boot("HairDriverMenuScript");
			GameObject head = GameObject.Find("Head");
			Transform ponytail = GameObject.Find("Head/HairDriverMenuScript").transform;
			Assert.Equal(new Vector3(-0.215f, -0.3f, 0), ponytail.localPosition);
			Assert.Contains("Head/HairDriverMenuScript: ponytail at -0.215,-0.3,0\n", ScreenText.Show());
			Assert.Same(head.GetComponent<Rigidbody>(), Find<HingeJoint>("HeadAndHair").connectedBody);
		}
	}
}
