/*
 * Checks the race's events by entering a race through the menus and then reporting contacts and
 * speed by hand. Ground, Ride, Trigger and direct writes to wheel colliders and transforms do
 * this, and Shown reads the outcome from the scene's printed state. Prefs are set before EnterRace
 * because it boots with the prefs saved so far. Try again reloads the race, so after it the bike
 * is fetched again from LapTimeManager once 106 frames have passed.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The race's events: crashes, tricks, burnout, engine blow-up, the engine sound and the effects.</summary>
	public class RaceEventsTests : RaceTest
	{
		[Fact]
		public void ACrashThrowsTheRidersOffAsRagdollsDressedLikeThemTheCameraFollowsAndTryAgainShows()
		{
			// Heads 2 adds a passenger, and with MaleOrFemaleDriver at 1 the crash is expected to
			// play ArghFemale.
			PlayerPrefs.SetInt("Heads", 2);
			PlayerPrefs.SetInt("MaleOrFemaleDriver", 1);
			CarScript bike = EnterRace(6);
			// The sprites shown before the crash are kept so that the ragdolls can be compared
			// with them.
			string driver = Shown("Bike0/BikerPos0/Body/Part0"), passenger = Shown("Bike0/PassengerPos0/Body/Part0");
			// A pose not ridden has its colliders off: its body meets nothing.
			Assert.False(Trigger("Bike0/BikerPos3/Body", "Ground"));
			Frames(2);
			Assert.True(Active("Bike0/BikerPos0"));
			// The driver's body hits the road; the passenger follows the driver off.
			Assert.True(Trigger("Bike0/BikerPos0/Body", "Ground"));
			Frames(2);
			Assert.False(Active("Bike0/BikerPos0") || Active("Bike0/PassengerPos0"));
			Assert.Equal(driver, Shown("BikerRagdoll/Body/Part0"));
			Assert.Equal(passenger, Shown("PassengerRagdoll/Body/Part0"));
			// Track 6 keeps the camera 4.5 ahead of what it follows.
			Assert.Equal("camera following BikerRagdoll at 4.5,13.45,-15", Shown("Main Camera"));
			Assert.Equal("played ArghFemale", Shown("Main Camera/Sounds/ArghFemale"));
			Assert.False(bike.inputEnabled);
			Assert.True(Active("TouchManager2/btnTryAgain"));

			// Losing more than 10 of speed in a step throws both off too.
			Controls.BtnTryAgainClicked();
			// These are the same 106 frames EnterRace waits, so the reloaded race takes input
			// before the bike is fetched.
			Frames(106);
			bike = Find<LapTimeManagerScript>("LapTimeManager").carScript;
			// Going from speed 20 to 5 loses 15 in one step, which is more than 10.
			Ride(bike, 20, 2);
			Ride(bike, 5, 2);
			Assert.True(Active("BikerRagdoll") && Active("PassengerRagdoll"));
			Assert.StartsWith("camera following BikerRagdoll", Shown("Main Camera"));
			Assert.False(bike.inputEnabled);
			Assert.True(Active("TouchManager2/btnTryAgain"));

			// The driver's shin on the road throws the passenger off with the driver.
			Controls.BtnTryAgainClicked();
			Frames(106);
			Assert.True(Trigger("Bike0/BikerPos0/Shin1/ExtraCollider7", "Ground"));
			Frames(2);
			Assert.False(Active("Bike0/BikerPos0") || Active("Bike0/PassengerPos0"));
		}

		[Fact]
		public void TrickButtonsSwitchTheRidersPoseWithItsSpritesCollidersAndHandling()
		{
			CarScript bike = EnterRace(1);
			RiderPositions poses = Find<RiderPositions>("RiderPositions");
			// The front wheel is grounded before the trick is pressed.
			Ground(bike.wheelColliderFront, true);
			Controls.BtnFreeClicked();
			// Trick 2 switches to pose 5, turning pose 0's sprites and colliders off and pose 5's
			// on. It also shifts the centre of mass by −0.1 on x and scales the max angular
			// velocity of 0.955 by 1.25.
			Controls.BtnTrick2Pressed();
			Frames(1);
			Assert.Null(Shown("Bike0/BikerPos0/Body/Part0"));
			Assert.StartsWith("sprite MaleBody0_0", Shown("Bike0/BikerPos5/Body/Part0"));
			Assert.True(poses.bikerBodyAllColls[5].enabled && poses.bikerHeadAllColls[5].enabled);
			Assert.False(poses.bikerBodyAllColls[0].enabled || poses.bikerHeadAllColls[0].enabled);
			Assert.Equal(0.015f - 0.1f, bike.rigidbody.centerOfMass.x, 4);
			Assert.Equal(0.955f * 1.25f, bike.rigidbody.maxAngularVelocity, 4);
			// Trick 1 then starts its own row of poses.
			Controls.BtnTrick1Pressed();
			Frames(1);
			Assert.Null(Shown("Bike0/BikerPos5/Body/Part0"));
			Assert.StartsWith("sprite MaleBody0_0", Shown("Bike0/BikerPos1/Body/Part0"));
			// Pose 1 uses its own factor of 1.15.
			Assert.Equal(0.955f * 1.15f, bike.rigidbody.maxAngularVelocity, 4);
		}

		[Fact]
		public void BrakingWithThrottleBurnsTheRearTyreItsSmokeDarkensUntilTheTyreBursts()
		{
			CarScript bike = EnterRace(1);
			// Holding throttle and brake with the rear wheel grounded starts the burnout.
			Ground(bike.wheelColliderRear, true);
			Controls.BtnFreeClicked();
			Controls.BtnThrottlePressed();
			Controls.BtnBrakePressed();
			Frames(100);
			// After 100 frames the smoke is emitting, its red lies between 0.7 and 0.8, and the
			// radius is still 0.5.
			Assert.StartsWith("particles emitting", Shown("Bike0/WheelSmokeRear1Prefab"));
			Assert.InRange(bike.wheelSmokeRearParticleAnimator1.colorAnimation[0].r, 0.7f, 0.8f);
			Assert.Equal(0.5f, bike.wheelColliderRear.radius);
			// 240 / 45 = 5.3 s of burning.
			Frames(190);
			// After 290 frames in all the tyre has burst: the radius is scaled by 0.85, the burnt
			// sprite is hidden, the explosion sound plays and the smoke stops.
			Assert.Equal(0.5f * 0.85f, bike.wheelColliderRear.radius, 4);
			Assert.Null(Shown("Bike0/WheelRear/SpriteWheelRearD"));
			Assert.Equal("played WheelExplosion", Shown("Main Camera/Sounds/WheelExplosion"));
			Assert.DoesNotContain("emitting", Shown("Bike0/WheelSmokeRear1Prefab"));
		}

		[Fact]
		public void HoldingTheRevLimiterReddensTheEngineUntilItBlowsUp()
		{
			CarScript bike = EnterRace(1);
			Controls.BtnFreeClicked();
			// After 100 frames on the rev limiter the engine sprite is tinted while input stays
			// on; 50 more blow it up and turn input off.
			Controls.BtnCorteDeGiroPressed();
			Frames(100);
			Assert.Equal("sprite Engine colour 1.28,0.72,0.72", Shown("Bike0/Engine/EngineSprite"));
			Assert.True(bike.inputEnabled);
			Frames(50);
			Assert.Equal("particles, 1 burst", Shown("Bike0/Engine/Explosion"));
			Assert.StartsWith("particles emitting", Shown("Bike0/Engine/ExplosionSmoke"));
			Assert.StartsWith("playing Explosion", Shown("Bike0/Engine/ExplosionSound"));
			Assert.False(bike.inputEnabled);
			Assert.True(Active("TouchManager2/btnTryAgain"));
		}

		[Fact]
		public void TheEngineSoundFollowsTheInputCrossfadesToTheRevLimiterAndPausesWithTheGameAndTheSfxSwitch()
		{
			EnterRace(1);
			// The sound and the limiter source are fetched once, and their values are read as the
			// frames run.
			EnginePreviewer.Sound engine = Find<EnginePreviewer>("Engine Previewer js").running["4stroke_Sample"];
			AudioSource limiter = Find<AudioSource>("Engine Previewer js/ASCorteDeGiroStroke4");
			Controls.BtnFreeClicked();
			Controls.BtnThrottlePressed();
			Frames(12);
			Assert.InRange(engine.rpm, 4000, 9500);
			Assert.Equal(0.5f, engine.load);
			// With the limiter on, rpm is near 9025, the limiter plays at 0.935 and the engine
			// drops below 0.7; after 20 frames released, the limiter is silent and the engine is
			// back at 1.
			Controls.BtnCorteDeGiroPressed();
			Frames(2);
			Assert.Equal(9025, engine.rpm, 1);
			Assert.Equal(0.935f, limiter.volume, 4);
			Assert.InRange(engine.volume, 0, 0.7f);
			Controls.BtnCorteDeGiroUnPressed();
			Frames(20);
			Assert.Equal(0, limiter.volume);
			Assert.Equal(1, engine.volume);

			// Pause silences both, and unpausing starts the limiter source playing again.
			Controls.BtnPauseClicked();
			Frames(1);
			Assert.False(limiter.isPlaying);
			Assert.Equal(0, engine.volume);
			Controls.BtnPauseClicked();
			Frames(1);
			Assert.True(limiter.isPlaying);
			// The SFX switch mutes the engine on the next frame, while switching it back sets 0.6
			// at once with no frame run.
			Controls.BtnSfxClicked();
			Frames(1);
			Assert.Equal(0, engine.volume);
			Controls.BtnSfxClicked();
			Assert.Equal(0.6f, engine.volume);
		}

		[Fact]
		public void ABicycleRaceHasNoEngineSoundAndUnpausingItStartsNoRevLimiter()
		{
			// Bike 28 races as a bicycle, so after a pause and an unpause nothing is running and
			// no two-stroke limiter is shown.
			PlayerPrefs.SetInt("ChosenCar", 28);
			EnterRace(1);
			Controls.BtnPauseClicked();
			Frames(1);
			Controls.BtnPauseClicked();
			Frames(1);
			Assert.Empty(Find<EnginePreviewer>("Engine Previewer js").running);
			Assert.Null(Shown("Engine Previewer js/ASCorteDeGiroStroke2"));
		}

		[Fact]
		public void DraggedShoesAndHandsRaiseDustAScrapingTailSparksWearsAndDropsAndTheRearWheelThrowsDustAndDirt()
		{
			CarScript bike = EnterRace(1);
			Controls.BtnFreeClicked();
			// Two presses of trick 2 reach pose 6, whose shoe drags; the later third press reaches
			// pose 7, whose hand drags.
			Controls.BtnTrick2Pressed();
			Controls.BtnTrick2Pressed();
			// Grounding the rear wheel and its helper on GroundDirt turns on the rear dust and
			// dirt effects.
			bike.wheelColliderRearHelper1.isGrounded = bike.wheelColliderRear.isGrounded = true;
			bike.wheelColliderRear.groundCollider = Find<Collider>("GroundDirt");
			Controls.BtnThrottlePressed();
			Ride(bike, 8, 2);
			Trigger("Bike0/BikerPos6/Shin1/ShoeDustSpot6", "Ground");
			Trigger("Bike0/BikeTail/Tail/TailSparkleSpot", "Ground");
			Ride(bike, 8, 1);
			Assert.StartsWith("particles emitting", Shown("Bike0/BikerPos6/Shin1/ShoeDustPE6"));
			// The scraping tail's sparks emit 30 a second.
			Assert.Equal("particles emitting 30 a second", Shown("Bike0/TakaLokariKipina1"));
			foreach (string effect in new[] { "ExhaustParticles", "WheelDustRear", "ParticleWheelRearDirt" })
				Assert.StartsWith("particles emitting", Shown("Bike0/" + effect));
			// At 7.5 or slower a dragged shoe raises no dust; a hand above it does.
			Ride(bike, 7, 1);
			// The shoe is reported staying on the ground at speed 7, and no dust appears.
			Trigger("Bike0/BikerPos6/Shin1/ShoeDustSpot6", "Ground", "Stay");
			Assert.Null(Shown("Bike0/BikerPos6/Shin1/ShoeDustPE6"));
			Controls.BtnTrick2Pressed();
			Ride(bike, 8, 1);
			Trigger("Bike0/BikerPos7/ForeArm2/HandDustCollider3", "Ground");
			Ride(bike, 8, 1);
			Assert.StartsWith("particles emitting", Shown("Bike0/BikerPos7/ForeArm2/HandDustPE7"));

			// The scraping tail shrinks each step, and drops off under 0.55 of its size.
			Ride(bike, 8, 100);
			// After 100 more steps the scraping tail's y scale is between 0.6 and 0.7; 60 more
			// take it under 0.55, when it drops off and only its spark spot stays.
			Assert.InRange(bike.lapTimeManager.bikeTailScript.tail.transform.localScale.y, 0.6f, 0.7f);
			Ride(bike, 8, 60);
			Assert.False(Active("Bike0/BikeTail/Tail"));
			Assert.True(Active("Bike0/BikeTail/TailSparkleSpot"));
		}

		[Fact]
		public void TheCameraBackgroundSunObstaclesJumperAndWinterDirtFollowTheTrackAndTheBike()
		{
			// With RemoveObstacles at 1, both obstacles are inactive on track 13.
			PlayerPrefs.SetInt("RemoveObstacles", 1);
			CarScript bike = EnterRace(13);
			Assert.Equal("camera following Bike0 at 3,13.15,-14.5", Shown("Main Camera"));
			Assert.Equal("light intensity 0.5", Shown("Main Camera/Sun"));
			Assert.False(Active("Obstacle0") || Active("Obstacle1"));
			Assert.Equal("particle material DirtParticleWinter", Shown("Bike0/ParticleWheelRearDirt"));
			// Past the jumper and a panel and a half: the trailing panel leaps ahead, and on track 13 both follow the rider's height.
			bike.transform.position = new Vector3(101, 12, -0.5f);
			Frames(3);
			Assert.Equal("camera following Bike0 at 104,13.75,-14.5", Shown("Main Camera"));
			Assert.Equal("panels at 80,12,0 and 120,12,0", Shown("Background"));
			// The jumper is pushing with a force of 25 straight up.
			Assert.Equal(new Vector3(0, 25, 0), Find<Rigidbody>("Jumper").force);
			// The panels drift back with the speed.
			Ride(bike, 23, 2);
			// Two steps at speed 23 move the first panel from x 80 to between 79.4 and 79.8.
			Assert.InRange(Find<BackgroundScript>("Background").b1.transform.position.x, 79.4f, 79.8f);
		}
	}
}
