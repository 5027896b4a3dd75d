/*
 * Holds RaceTest, the base for race tests, and RaceTests itself. EnterRace goes from the track
 * menu through the bike menu's Next into the track scene, by default waiting until the race takes
 * input. The helpers then report wheel grounding, the bike's velocity each frame and trigger
 * messages, and Shown reads one object's line from ScreenText.Show. RaceTests covers race entry,
 * buttons and keys, modes and engine cut, wheelie timing and records, the speedometer units and
 * the pause, sound, rate and leave buttons.
 */
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Entering a race and reporting what the physics engine would.</summary>
	public abstract class RaceTest : GameTest
	{
		/// <summary>Picks the track, goes on from the bike menu as the player does, and by default waits until the race takes input.</summary>
		protected static CarScript EnterRace(int track, int frames = 106)
		{
			// StartGame saves the prefs set so far, so callers must set theirs before entering.
			StartGame();
			Find<MenuSelectTrack>("MenuSelectTrack").TrackPressed(track);
			Frames(1);
			Find<MenuSelectBike>("MenuSelectBike").BtnNext();
			// The default 106 frames pass the two seconds before input, which is 104 frames of
			// 0.0192 s at time scale 0.96. Passing fewer frames lets a test look before that.
			Frames(frames);
			// Each track scene is named by its number, such as "4".
			Assert.Equal(track.ToString(), Application.loadedLevelName);
			return Find<LapTimeManagerScript>("LapTimeManager").carScript;
		}

		/// <summary>What the physics engine reports: the wheel on the ground (or not).</summary>
		protected static void Ground(WheelCollider wheel, bool grounded)
		{
			wheel.isGrounded = grounded;
			// The collider is always the object named Ground, so a surface such as GroundDirt has
			// to be set directly.
			wheel.groundCollider = Find<Collider>("Ground");
		}

		/// <summary>What `show` prints for an object, e.g. "TouchManager2: race time ...".</summary>
		protected static string Shown(string path)
		{
			// Only a line starting with the path plus ": " matches, so "Bike0" never matches
			// "Bike0/Engine", and when no line matches the result is null.
			string line = ScreenText.Show().Split('\n').FirstOrDefault(l => l.StartsWith(path + ": "));
			// The path and separator are cut off, so "Bike5: ... input enabled" gives "... input
			// enabled".
			return line == null ? null : line.Substring(path.Length + 2);
		}

		/// <summary>Runs frames with the physics engine reporting the bike's speed in each of them.</summary>
		protected static void Ride(CarScript bike, float speed, int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				// The velocity is written before every frame, so each step reads this speed along
				// x, with y and z set to 0.
				bike.rigidbody.velocity = new Vector3(speed, 0, 0);
				Frames(1);
			}
		}

		/// <summary>What the physics engine sends when A's collider enters (stays in, exits) B's; false when nothing was sent.</summary>
		protected static bool Trigger(string a, string b, string phase = "Enter")
		{
			// The result is whatever SendTrigger reports, which is false for a pose whose
			// colliders are off.
			return EngineHost.SendTrigger(GameObject.Find(a), GameObject.Find(b), phase);
		}

		/// <summary>
		/// The controls are looked up on each use, so they follow a race scene reloaded by try
		/// again.
		/// </summary>
		protected static TouchManager2Script Controls { get { return Find<TouchManager2Script>("TouchManager2"); } }
	}

	/// <summary>The race: setup, riding, modes, wheelie timing, the speedometer and the race buttons.</summary>
	public class RaceTests : RaceTest
	{
		[Fact]
		public void EnteringTheRaceDressesTheBikeShowsTheBestTimeAndTakesInputTwoSecondsLater()
		{
			PlayerPrefs.SetInt("ChosenCar", 5);
			PlayerPrefs.SetInt("Heads", 2);
			PlayerPrefs.SetInt("MaleOrFemalePassenger", 1);
			PlayerPrefs.SetInt("HelmetIsOnPassFemale", 0);
			PlayerPrefs.SetInt("ChosenBodyUpperInd", 2);
			// 83.5 s is 1 min 23.5 s, shown as 1 : 23 : 5.
			PlayerPrefs.SetFloat("BestTime4", 83.5f);
			// With only one frame run, input is still off.
			EnterRace(4, 1);
			Assert.Equal("sprite MaleHelmet0_0 colour 0.14,0.478,0.717", Shown("Bike5/BikerPos0/Head/Part0"));
			Assert.Equal("sprite MaleBody2_0 colour 0.46,0.58,0.16", Shown("Bike5/BikerPos0/Body/Part0"));
			Assert.StartsWith("sprite FemaleHead0_0", Shown("Bike5/PassengerPos0/HeadNoHelmet/head"));
			Assert.Null(Shown("Bike5/PassengerPos0/Head/Part0"));
			Assert.Equal("race time 0 : 00 : 0, best time 1 : 23 : 5", Shown("TouchManager2"));
			Assert.EndsWith("input disabled", Shown("Bike5"));
			// Two seconds of game time at the race's time scale of 0.96: 104 frames of 0.0192 s.
			Frames(100);
			Assert.EndsWith("input disabled", Shown("Bike5"));
			// That makes 105 frames in all, past the 104, so input is on.
			Frames(5);
			Assert.EndsWith("input enabled", Shown("Bike5"));
		}

		[Fact]
		public void ButtonsOnAndroidAndKeysElsewhereDriveTheWheelsWithinTheTopSpeed()
		{
			CarScript bike = EnterRace(6);
			Ground(bike.wheelColliderRear, true);
			Ground(bike.wheelColliderFront, true);
			Controls.BtnWheeliePressed();
			Ride(bike, 8, 2);
			// Holding wheelie drives the rear wheel with a motor torque of 700 and gives the body
			// a positive z torque.
			Assert.Equal(700, bike.wheelColliderRear.motorTorque);
			Assert.True(bike.rigidbody.torque.z > 0);
			Controls.BtnWheelieUnPressed();
			Controls.BtnBrakePressed();
			Ride(bike, 8, 2);
			Assert.Equal(0, bike.wheelColliderRear.motorTorque);
			// Braking removes the motor torque, brakes the front wheel and lights the braking
			// sprite.
			Assert.True(bike.wheelColliderFront.brakeTorque > 0);
			Assert.True(Find<SpriteRenderer>("BrakingLight").enabled);
			Controls.BtnBrakeUnPressed();
			Controls.BtnJumpPressed();
			Frames(2);
			// Jumping sets the vertical speed to sqrt(2·2.15·9.81) ≈ 6.49, the speed that rises
			// 2.15 under gravity 9.81.
			Assert.Equal(Mathf.Sqrt(2 * 2.15f * 9.81f), bike.rigidbody.velocity.y, 3);
			Controls.BtnJumpUnPressed();
			Ride(bike, 8, 30);

			// Off Android the keys drive the bike instead of the buttons.
			Application.platform = RuntimePlatform.LinuxPlayer;
			// The keys are read in Update, after the frame's physics step: the next step takes them.
			Input.SetKey("w", true);
			Ride(bike, 8, 3);
			// The w key holds a wheelie with a motor torque of 700, and releasing it drops the
			// torque to 0.
			Assert.True(bike.wheelie);
			Assert.Equal(700, bike.wheelColliderRear.motorTorque);
			Input.SetKey("w", false);
			Ride(bike, 8, 3);
			Assert.Equal(0, bike.wheelColliderRear.motorTorque);

			// In free mode with the engine cut switched on, a wheelie past 34 degrees runs without the motor.
			Controls.BtnFreeClicked();
			Controls.BtnEngineCutClicked();
			bike.transform.eulerAngles = new Vector3(0, 0, 35);
			Input.SetKey("w", true);
			Ride(bike, 8, 3);
			Assert.True(bike.wheelie);
			Assert.Equal(0, bike.wheelColliderRear.motorTorque);
			Input.SetKey("w", false);
			// Speed 30 is reported, and the bike's velocity is held at topSpeed.
			Ride(bike, 30, 2);
			Assert.Equal(bike.topSpeed, bike.velocity.magnitude, 3);
		}

		[Fact]
		public void ModeButtonsStoreTheModeAndEngineCutAndShowTheGaugeAndTheHeadlightSwitch()
		{
			// Night and the headlight off are stored before entering.
			PlayerPrefs.SetInt("DayOrNight", 1);
			PlayerPrefs.SetInt("Car0FrontLightTurnedOn", 0);
			EnterRace(2);
			// Before a mode is chosen, the gauge and the throttle are hidden.
			Assert.False(Active("TouchManager2/gtGaugeSpeed") || Active("TouchManager2/btnThrottle"));
			Controls.BtnFreeClicked();
			Frames(1);
			Assert.False(Active("TouchManager2/btnNormal") || Active("TouchManager2/btnFree"));
			Assert.True(Active("TouchManager2/gtGaugeSpeed") && Active("TouchManager2/btnThrottle") && Active("TouchManager2/btnEngineCut"));
			// In free mode both times show as placeholders or zero.
			Assert.Equal("race time X : XX : X, best time 0 : 00 : 0", Shown("TouchManager2"));
			Assert.Equal("spriteBtnSwitchOff", Find<Image>("TouchManager2/btnEngineCut").sprite.name);
			Controls.BtnEngineCutClicked();
			// The engine cut switch stores 1 and shows its on sprite, and the front light button
			// does the same for its own pref.
			Assert.Equal(1, PlayerPrefs.GetInt("EngineCutIsOn"));
			Assert.Equal("spriteBtnSwitchOn", Find<Image>("TouchManager2/btnEngineCut").sprite.name);
			Assert.Equal("spriteBtnFrontLightOff", Find<Image>("TouchManager2/btnFrontLight").sprite.name);
			Controls.BtnFrontLight();
			Assert.Equal("spriteBtnFrontLightOn", Find<Image>("TouchManager2/btnFrontLight").sprite.name);
			Assert.Equal(1, PlayerPrefs.GetInt("Car0FrontLightTurnedOn"));
			// Leaving the race stores WheelieMode 1 for free mode.
			Controls.BtnBackClicked();
			Frames(1);
			Assert.Equal(1, PlayerPrefs.GetInt("WheelieMode"));
		}

		[Fact]
		public void AWheelieIsTimedFromTheFrontWheelsRiseToItsTouchdownAndAFinishedTrackIsFlagged()
		{
			PlayerPrefs.SetInt("ChosenCar", 28);
			CarScript bike = EnterRace(4);
			// Bike 28 is a bicycle, so the run times a wheelie.
			Assert.Equal(VehicleType.Bicycle, bike.vehicleType);
			Ground(bike.wheelColliderRear, true);
			Controls.BtnWheeliePressed();
			Frames(10);
			// With the front wheel not yet lifted by tilting, the race has not started after 10
			// frames.
			Assert.False(Find<LapTimeManagerScript>("LapTimeManager").raceStartedForPlayer);
			bike.transform.eulerAngles = new Vector3(0, 0, 30);
			// 107 frames of 0.0192 s: the front wheel rose at the first physics step, in the first or second frame.
			Frames(107);
			// 107 × 0.0192 s ≈ 2.05 s, which shows as 0 : 02 : 0.
			Assert.Equal("race time 0 : 02 : 0, best time 0 : 00 : 0", Shown("TouchManager2"));
			// Front touchdown ends the run with a new record and the try again button.
			Ground(bike.wheelColliderFront, true);
			Frames(2);
			Assert.True(Active("TouchManager2/imgNewRecord") && Active("TouchManager2/btnTryAgain"));
			float time = Find<LapTimeManagerScript>("LapTimeManager").raceTime;
			Controls.BtnTryAgainClicked();
			Frames(2);
			// Try again stores the run's time as BestTime4, and the next race shows it as the best
			// time.
			Assert.Equal(time, PlayerPrefs.GetFloat("BestTime4"));
			Assert.Equal("race time 0 : 00 : 0, best time 0 : 02 : 0", Shown("TouchManager2"));

			Frames(105);
			bike = Find<LapTimeManagerScript>("LapTimeManager").carScript;
			Ground(bike.wheelColliderRear, true);
			Controls.BtnWheeliePressed();
			bike.transform.eulerAngles = new Vector3(0, 0, 30);
			Frames(2);
			// Moving the bike to x 3700 finishes track 4, which stores TrackFinished4 and puts a
			// flag on the track menu.
			bike.transform.position = new Vector3(3700, 11.4f, -1);
			Frames(5);
			Assert.Equal(1, PlayerPrefs.GetInt("TrackFinished4"));
			Controls.BtnBackClicked();
			Frames(1);
			Find<MenuSelectBike>("MenuSelectBike").BtnBack();
			Frames(1);
			Assert.True(Active("imgFlagTrack5"));
		}

		[Fact]
		public void TheSpeedometerNeedleFollowsTheSpeedInMph()
		{
			// SpeedometerType 1 selects the mph gauge texture.
			PlayerPrefs.SetInt("SpeedometerType", 1);
			CarScript bike = EnterRace(0);
			Controls.BtnNormalClicked();
			Ride(bike, 10, 2);
			Assert.Equal("gui texture gaugeMphTexture", Shown("TouchManager2/gtGaugeSpeed"));
			// The needle angle is speed × gaugeSpeedMultiplier × 1.1, and it is drawn rounded as
			// 52.3 degrees.
			Assert.Equal(10 * bike.gaugeSpeedMultiplier * 1.1f, Controls.rotationAngleNeedle, 3);
			Assert.Contains(GUI.drawn, line => line.StartsWith("texture gaugeNeedleTexture") && line.EndsWith("turned 52.3 deg"));
		}

		[Fact]
		public void ANewPlayersSpeedometerIsInKmhAsTheOptionsDialogShows()
		{
			CarScript bike = EnterRace(0);
			Controls.BtnNormalClicked();
			Ride(bike, 10, 2);
			Assert.Equal("gui texture gaugeKmhTexture", Shown("TouchManager2/gtGaugeSpeed"));
			// The km/h gauge takes 2 off the same angle.
			Assert.Equal(10 * bike.gaugeSpeedMultiplier * 1.1f - 2, Controls.rotationAngleNeedle, 3);
		}

		[Fact]
		public void RaceButtonsPauseSwitchSoundRateAndLeave()
		{
			EnterRace(1);
			EnginePreviewer engine = Find<EnginePreviewer>("Engine Previewer js");
			Controls.BtnPauseClicked();
			Frames(1);
			// Pausing sets the time scale to 0, mutes the engine and stops the music, and
			// unpausing restores 0.96, volume 1 and the music.
			Assert.Equal(0, Time.timeScale);
			Assert.True(Active("TouchManager2/imgPause"));
			Assert.Equal(0, engine.running["4stroke_Sample"].volume);
			Assert.False(Find<AudioSource>("Jukebox").isPlaying);
			Controls.BtnPauseClicked();
			Frames(1);
			Assert.Equal(0.96f, Time.timeScale);
			Assert.Equal(1, engine.running["4stroke_Sample"].volume);
			Assert.True(Find<AudioSource>("Jukebox").isPlaying);

			Controls.BtnMusicClicked();
			Controls.BtnSfxClicked();
			Frames(1);
			Assert.False(Find<AudioSource>("Jukebox").isPlaying);
			Assert.Equal(0, engine.running["4stroke_Sample"].volume);
			// Both switches are stored, read with default 1 so that only a written 0 passes.
			Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
			Assert.Equal(0, PlayerPrefs.GetInt("SfxOn", 1));
			Controls.BtnRateClicked();
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerHasRated"));
			Assert.StartsWith("market://", Assert.Single(Application.OpenedUrls));

			// Try again reloads scene 1 with input off until the wait is over, and Back returns to
			// the bike menu.
			Controls.BtnTryAgainClicked();
			Frames(1);
			Assert.Equal("1", Application.loadedLevelName);
			Assert.False(Find<LapTimeManagerScript>("LapTimeManager").carScript.inputEnabled);
			Controls.BtnBackClicked();
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
		}
	}
}
