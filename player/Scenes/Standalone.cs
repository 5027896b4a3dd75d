using System;
using System.Collections.Generic;
using UnityEngine;
using static Player.SceneKit;

namespace Player
{
	/// <summary>
	/// Stands in for the menu that would hold a script of these scenes and call it: makes the scene's call on Awake,
	/// after the scene's other scripts have woken. No script of the game makes these calls.
	/// </summary>
	public class SceneCall : MonoBehaviour
	{
		public Action call;

		public virtual void Awake() { call(); }
	}

	/// <summary>Scenes for the scripts that no scene of the game holds, each named after its script; the game loads none of them.</summary>
	public static partial class SceneData
	{
		static readonly string[] BodyParts = { "Body", "Arm1", "Arm2", "ForeArm1", "ForeArm2", "Leg1", "Leg2", "Shoe1", "Shoe2" };

		static void Call(Action call) { Add<SceneCall>("SceneCall").call = call; }

		/// <summary>A legacy on-screen button: a GUITexture with its inset in pixels from the screen's bottom left.</summary>
		static GUITexture Pad(string name, float x, float y, float width, float height)
		{
			GUITexture pad = Add<GUITexture>(name);
			pad.texture = Asset<Texture>(name);
			pad.pixelInset = new Rect(x, y, width, height);
			return pad;
		}

		/// <summary>The bike builder: CustomBike's front wheel sprites under child 37, its wheel collider at child 29; activeCar holds a bike it builds.</summary>
		static void MenuBuildBike()
		{
			Transform bike = Obj("CustomBike").transform;
			for (int i = 0; i < 38; i++)
				if (i == 29) Add<WheelCollider>("WheelColliderFront", bike);
				else if (i == 37)
				{
					Transform wheel = Obj("WheelFront", bike).transform;
					Obj("WheelFrontHub", wheel);
					Transform sprites = Obj("WheelFrontSprites", wheel).transform;
					foreach (string part in new[] { "WheelFrontA", "WheelFrontB", "WheelFrontC" })
						Add<SpriteRenderer>(part, sprites).sprite = Asset<Sprite>(part);
				}
				else Obj("Part" + i, bike);
			MenuBuildBike menu = Add<MenuBuildBike>("MenuBuildBike");
			menu.activeCar = Obj("activeCar");
			menu.gtBtnBack = Pad("gtBtnBack", 10, 10, 100, 60);
			menu.gtBtnPaintBike = Pad("gtBtnPaintBike", 230, 10, 100, 60);
			menu.gtBtnHeads = Pad("gtBtnHeads", 350, 10, 100, 60);
			menu.gtBtnPaintDriver = Pad("gtBtnPaintDriver", 470, 10, 100, 60);
			menu.gtBtnNext = Pad("gtBtnNext", 690, 10, 100, 60);
			menu.gtBtnPrevBike = Pad("gtBtnPrevBike", 10, 200, 80, 80);
			menu.gtBtnNextBike = Pad("gtBtnNextBike", 710, 200, 80, 80);
			menu.gtBtnQuit = Pad("gtBtnQuit", 710, 410, 80, 60);
			menu.listAllGts = new List<GUITexture> { menu.gtBtnBack, menu.gtBtnPaintBike, menu.gtBtnHeads, menu.gtBtnPaintDriver,
				menu.gtBtnNext, menu.gtBtnPrevBike, menu.gtBtnNextBike, menu.gtBtnQuit };
		}

		/// <summary>The level select with its promotion, and the menu music it fades in.</summary>
		static void PreSelectLevelScript()
		{
			JukeboxScript jukebox = Add<JukeboxScript>("JukeboxScript");
			jukebox.AudioSourceMenuBackgroundMusic = jukebox.gameObject.AddComponent<AudioSource>();
			jukebox.AudioSourceMenuBackgroundMusic.clip = Asset<AudioClip>("MenuMusic");
			jukebox.AudioSourceMenuBackgroundMusic.loop = true;
			PreSelectLevelScript menu = Add<PreSelectLevelScript>("PreSelectLevelScript");
			// One promotion image for each of the three addresses its Awake adds.
			menu.ListOfMyAdImages = new List<Texture> { Asset<Texture>("MyAd0"), Asset<Texture>("MyAd1"), Asset<Texture>("MyAd2") };
			Fill(menu).ClickSoundAudioSource.clip = Asset<AudioClip>("Click");
		}

		/// <summary>
		/// The race's touch pad. The race's lap time manager (the whole race) is not here: the script only keeps what
		/// it finds under that name.
		/// </summary>
		static void TouchInputScript()
		{
			Obj("LapTimeManager");
			Pad("ButtonBrake", 10, 10, 120, 120);
			Pad("ButtonArrowLeft", 140, 10, 120, 120);
			Pad("ButtonTryAgain", 340, 200, 120, 80);
			Add<TouchInputScript>("TouchInputScript");
		}

		static void FramesPerSecond()
		{
			Add<GUIText>("FramesPerSecond").gameObject.AddComponent<FramesPerSecond>();
		}

		static void EmptySceneScript()
		{
			Add<EmptySceneScript>("EmptySceneScript");
		}

		/// <summary>A rider's pose: child 0 the head, then the nine body parts, each with five colourable slots, a shadow and a static sprite.</summary>
		static void Rider(string name, Transform parent = null)
		{
			Transform rider = Obj(name, parent).transform;
			Obj("Head", rider);
			foreach (string part in BodyParts)
			{
				Transform slots = Obj(part, rider).transform;
				for (int i = 0; i < 7; i++) Add<SpriteRenderer>(part + (i == 5 ? "Shadow" : i == 6 ? "Static" : i.ToString()), slots);
			}
		}

		/// <summary>The colour sprites of each body's group folders: one for each entry of the group's counters in the body scripts.</summary>
		static void BodyFolders()
		{
			int[][] groups = { new[] { 3, 4, 1 }, new[] { 2, 1, 1, 2, 1, 1 }, new[] { 3, 1, 1, 2, 1, 1 }, new[] { 1, 1, 1, 1, 1, 2, 1, 1 }, new[] { 3, 1, 2, 1, 1 } };
			for (int body = 0; body < groups.Length; body++)
				for (int group = 0; group < groups[body].Length; group++)
					foreach (string folder in new[] { "Bodies/", "Bodies/Female/" })
						Resources.FolderSizes[folder + "Body" + body + "/Group" + group] = groups[body][group];
		}

		static void DriverBodyMenu()
		{
			BodyFolders();
			Rider("BikerPos0", Obj("Biker").transform);
			DriverBodyMenu body = Add<DriverBodyMenu>("DriverBodyMenu");
			Call(() => body.Init(PlayerPrefs.GetInt("ChosenCar", 0), PlayerPrefs.GetInt("ChosenBody", 0)));
		}

		static void PassengerBodyMenu()
		{
			BodyFolders();
			Transform biker = Obj("Biker").transform;
			Obj("BikerPos0", biker);
			Rider("PassengerPos0", biker);
			PassengerBodyMenu body = Add<PassengerBodyMenu>("PassengerBodyMenu");
			// The passenger's menu opens for a bike with two heads.
			Call(() => body.Init(2, PlayerPrefs.GetInt("ChosenCar", 0), PlayerPrefs.GetInt("ChosenPassengerBody", 0)));
		}

		/// <summary>The driver on a motorbike in a race: four poses, the first one shown.</summary>
		static void DriverBodyTrack()
		{
			BodyFolders();
			for (int pose = 0; pose < 4; pose++) Rider("BikerPos" + pose);
			DriverBodyTrack body = Add<DriverBodyTrack>("DriverBodyTrack");
			Call(() => body.Init(VehicleType.Motorbike, PlayerPrefs.GetInt("ChosenBody", 0), 4, PlayerPrefs.GetInt("ChosenCar", 0)));
		}

		static void PassengerBodyTrack()
		{
			BodyFolders();
			for (int pose = 0; pose < 4; pose++) Rider("PassengerPos" + pose);
			PassengerBodyTrack body = Add<PassengerBodyTrack>("PassengerBodyTrack");
			Call(() => body.Init(VehicleType.Motorbike, PlayerPrefs.GetInt("ChosenPassengerBody", 0), 4, PlayerPrefs.GetInt("ChosenCar", 0)));
		}

		/// <summary>The driver's ponytail (head and hair, hair, hair end) hung on the head under the stored helmet.</summary>
		static void HairDriverMenuScript()
		{
			GameObject head = Obj("Head");
			head.AddComponent<Rigidbody>();
			head.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>("Head");
			HairDriverMenuScript ponytail = Add<HairDriverMenuScript>("HairDriverMenuScript");
			foreach (string part in new[] { "HeadAndHair", "Hair", "HairEnd" })
			{
				GameObject hair = Obj(part, ponytail.transform);
				hair.AddComponent<Rigidbody>();
				hair.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>(part);
			}
			ponytail.transform.GetChild(0).gameObject.AddComponent<HingeJoint>();
			Call(() => ponytail.SetPosition(head, PlayerPrefs.GetInt("ChosenHead", 0)));
		}
	}
}
