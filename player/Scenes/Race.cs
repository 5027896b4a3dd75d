using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
	public static partial class SceneData
	{
		/// <summary>
		/// A race (the scenes "0".."13"): what the race scripts find by name when LapTimeManagerScript wakes and instantiates
		/// the chosen bike. It is the same for every track: the scripts make the tracks' differences (start, finish, camera,
		/// jump button) from the chosen track.
		/// </summary>
		static void Race()
		{
			// The ragdolls' Start sizes the copy of the riders that LapTimeManagerScript.Start has them make, so they start first.
			Add<RagdollDriver>("RagdollDriver");
			Add<RagdollPassenger>("RagdollPassenger");
			foreach (Type script in new[] { typeof(BikeColorScript), typeof(BikeSettingsScript), typeof(BikeTailScript), typeof(BikeMirrorScript), typeof(BikeHeadlightScript),
				typeof(DriverHelmetTrack), typeof(DriverNoHelmetHeadTrack), typeof(DriverNoHelmetHairTrack), typeof(DriverNoHelmetHatTrack), typeof(DriverNoHelmetGlassesTrack),
				typeof(DriverBodyUpperTrack), typeof(DriverBodyLowerTrack), typeof(DriverBodySocksTrack), typeof(DriverBodyShoesTrack),
				typeof(PassengerHelmetTrack), typeof(PassengerNoHelmetHeadTrack), typeof(PassengerNoHelmetHairTrack), typeof(PassengerNoHelmetHatTrack), typeof(PassengerNoHelmetGlassesTrack),
				typeof(PassengerBodyUpperTrack), typeof(PassengerBodyLowerTrack), typeof(PassengerBodySocksTrack), typeof(PassengerBodyShoesTrack), typeof(RiderPositions) })
				Obj(script.Name).AddComponent(script);
			RaceCamera();
			RaceEngineSound();
			RaceControls();
			Add<LapTimeManagerScript>("LapTimeManager");
			// The engine that a held rev limiter heats up and blows (on a motorbike), and the rear tyre's smoke, which the bike
			// loads from Resources: a legacy particle system, off until the tyre has burnt a while.
			Add<EngineExplosion>("EngineExplosion");
			foreach (string smoke in new[] { "WheelSmokeRear1Prefab", "WheelSmokeRear2Prefab" })
			{
				ParticleEmitter emitter = Emitter(smoke);
				emitter.gameObject.AddComponent<ParticleAnimator>();
				emitter.gameObject.AddComponent<ParticleRenderer>();
				Resources.Prefabs[smoke] = EngineHost.MakeAsset(emitter.gameObject);
			}
			// After LapTimeManager, whose Start sets the rider pose this Start follows: two panels one width apart, and the
			// helpers that follow the rider's height on track 7.
			BackgroundScript background = Add<BackgroundScript>("Background");
			background.dist = 40;
			background.b1 = Add<SpriteRenderer>("b1", background.transform).gameObject;
			background.b2 = Add<SpriteRenderer>("b2", background.transform).gameObject;
			background.b1.GetComponent<SpriteRenderer>().sprite = background.b2.GetComponent<SpriteRenderer>().sprite = Asset<Sprite>("Background");
			background.b2.transform.position = new Vector3(background.dist, 0, 0);
			background.helper1 = Obj("helper1", background.transform);
			background.helper2 = Obj("helper2", background.transform);
			// The road, its top at y 10 under the bike's wheels, on the layer the bike's rays look for, and a stretch of dirt
			// road where the rear wheel throws dirt (a wheel's ground as the player sets it), snowy on track 13.
			TrackCollider("Ground", "ground");
			TrackCollider("GroundDirt", "groundDirt1");
			Add<DirtParticleWinter>("DirtParticleWinter").matDirtParticleWinter = Asset<Material>("DirtParticleWinter");
			// The start and finish lines, the lights' dimmer, two obstacles on the road (hidden when the player removes them),
			// the jumper thrown up once the bike passes it, and the drag bar that follows the rear wheel.
			Add<StartLineScript>("StartLine").gameObject.AddComponent<Collider>();
			Add<FinishLineScript>("FinishLine");
			Add<DimTheLights>("DimTheLights");
			RemoveObstacles obstacles = Add<RemoveObstacles>("RemoveObstacles");
			for (int i = 0; i < 2; i++)
			{
				GameObject obstacle = TrackCollider("Obstacle" + i, "trackObject");
				obstacle.transform.position = new Vector3(300 + 300 * i, 10, 0);
				obstacle.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("Obstacle");
				obstacles.listAllObstacles.Add(obstacle);
			}
			JumperScript jumper = Add<JumperScript>("Jumper");
			jumper.gameObject.AddComponent<Rigidbody>();
			jumper.gameObject.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("Jumper");
			jumper.transform.position = new Vector3(100, 10.5f, 0);
			Add<DragBarScript>("DragBar");
		}

		/// <summary>A static collider at y 10 on a layer the race's scripts tell apart.</summary>
		static GameObject TrackCollider(string name, string layer)
		{
			GameObject go = Obj(name);
			go.AddComponent<Collider>();
			go.layer = LayerMask.NameToLayer(layer);
			go.transform.position = new Vector3(0, 10, 0);
			return go;
		}

		/// <summary>
		/// The camera that follows the bike; child 0 is the sun (over a sandy road), child 1 holds the screams (its children 4
		/// and 5) and the tyre burst (9).
		/// </summary>
		static void RaceCamera()
		{
			GameObject camera = Obj("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraScript>();
			GameObject sun = Obj("Sun", camera.transform);
			sun.AddComponent<Light>();
			sun.AddComponent<SunScript>().roadType = RoadType.Sand;
			Transform sounds = Obj("Sounds", camera.transform).transform;
			for (int i = 0; i < 10; i++)
			{
				string name = i == 4 ? "ArghFemale" : i == 5 ? "ArghMale" : i == 9 ? "WheelExplosion" : null;
				if (name == null) Obj("Sound" + i, sounds);
				else Add<AudioSource>(name, sounds).clip = Asset<AudioClip>(name);
			}
		}

		/// <summary>The bike's engine sound and the four rev-limiter loops, in the order of the engine sounds.</summary>
		static void RaceEngineSound()
		{
			GameObject previewer = Obj("Engine Previewer js");
			previewer.AddComponent<EnginePreviewerJS>().engine = previewer.AddComponent<EnginePreviewer>();
			foreach (string sound in new[] { "Stroke2", "Stroke4", "SportBike", "Chopper" })
			{
				AudioSource limiter = Add<AudioSource>("ASCorteDeGiro" + sound, previewer.transform);
				limiter.clip = Asset<AudioClip>("CorteDeGiro" + sound);
				limiter.loop = true;
			}
		}

		/// <summary>
		/// The race's on-screen controls: the buttons, the pause and new-record images, the speed gauge, and the race time and best time
		/// as rows of digit images.
		/// </summary>
		static void RaceControls()
		{
			TouchManager2Script controls = Add<TouchManager2Script>("TouchManager2");
			Transform t = controls.transform;
			foreach (FieldInfo field in typeof(TouchManager2Script).GetFields().Where(f => f.FieldType == typeof(Button) || f.FieldType == typeof(Image)))
			{
				Image image = Add<Image>(field.Name, t);
				image.sprite = Asset<Sprite>(field.Name);
				field.SetValue(controls, field.FieldType == typeof(Button) ? image.gameObject.AddComponent<Button>() : (object)image);
			}
			// Each place of a time is a row of the digits 0..9 (the race time's also "X", at 10), the scene showing digit 0.
			foreach (string time in new[] { "R", "B" })
				foreach (string place in new[] { "TensOfMinutes", "OnesOfMinutes", "DoublePointFirst", "TensOfSeconds", "OnesOfSeconds", "DoublePointSecond", "OneTenthsOfSeconds" })
				{
					RectTransform row = Obj("rt" + time + place, t).AddComponent<RectTransform>();
					typeof(TouchManager2Script).GetField(row.name).SetValue(controls, row);
					if (place.StartsWith("DoublePoint"))
					{
						row.gameObject.AddComponent<Image>().sprite = Asset<Sprite>("DigitColon");
						continue;
					}
					List<Image> digits = Enumerable.Range(0, time == "R" ? 11 : 10).Select(i => Add<Image>(i == 10 ? "DigitX" : "Digit" + i, row)).ToList();
					foreach (Image digit in digits)
					{
						digit.sprite = Asset<Sprite>(digit.name);
						digit.enabled = digit == digits[0];
					}
					// The best time's list of the ones of minutes is named without "Of".
					string list = time == "B" && place == "OnesOfMinutes" ? "listOfBOnesMinutes" : "listOf" + time + place;
					typeof(TouchManager2Script).GetField(list).SetValue(controls, digits);
				}
			controls.gtGaugeSpeed = Pad("gtGaugeSpeed", 336, 416, 128, 64);
			controls.gtGaugeSpeed.transform.SetParent(t, false);
			controls.listAllGts.Add(controls.gtGaugeSpeed);
			controls.gaugeNeedleTexture = Asset<Texture2D>("gaugeNeedleTexture");
			controls.gaugeKmhTexture = Asset<Texture2D>("gaugeKmhTexture");
			controls.gaugeMphTexture = Asset<Texture2D>("gaugeMphTexture");
			controls.spriteBtnFrontLightOn = Asset<Sprite>("spriteBtnFrontLightOn");
			controls.spriteBtnFrontLightOff = Asset<Sprite>("spriteBtnFrontLightOff");
			controls.spriteBtnSwitchOn = Asset<Sprite>("spriteBtnSwitchOn");
			controls.spriteBtnSwitchOff = Asset<Sprite>("spriteBtnSwitchOff");
		}
	}
}
