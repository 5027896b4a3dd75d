using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
	public static partial class SceneData
	{
		/// <summary>The splash, and the singletons the game keeps across scenes.</summary>
		static void FirstScene()
		{
			Add<MenuSplashScreen>("MenuSplashScreen");
			Jukebox jukebox = Add<Jukebox>("Jukebox");
			jukebox.gameObject.AddComponent<AudioSource>().loop = true;
			jukebox.listBackgroundMusicClips = new List<AudioClip> { Asset<AudioClip>("Music1"), Asset<AudioClip>("Music2"), Asset<AudioClip>("Music3") };
			LoadingScreen loading = Add<LoadingScreen>("LoadingScreen");
			Add<Image>("ImgLoadingScreen", loading.transform).sprite = Asset<Sprite>("ImgLoadingScreen");
			Add<InterstitialAndRating>("InterstitialAndRating");
			Add<ResourceBikePrefabs>("ResourceBikePrefabs").listBikes = Enumerable.Range(0, 44)
				.Select(i => BikePrefab.Build("Bike" + i, i == 28 || i == 29 || i == 33 ? VehicleType.Bicycle : VehicleType.Motorbike)).ToList();
			ResourceBikeWheelType wheels = Add<ResourceBikeWheelType>("ResourceBikeWheelType");
			// Each wheel style has the two variants (offroad, street) its table and the wheel-type toggles pick.
			for (int style = 0; style < 10; style++)
				typeof(ResourceBikeWheelType).GetField("listWheel" + style).SetValue(wheels, Sprites("Wheel" + style + "_", 2));
			RiderSprites(Add<ResourceSprites>("ResourceSprites"), "Male", 8);
			RiderSprites(Add<ResourceSpritesRiderFemale>("ResourceSpritesRiderFemale"), "Female", 6);
		}

		static List<Sprite> Sprites(string name, int count)
		{
			return Enumerable.Range(0, count).Select(i => Asset<Sprite>(name + i)).ToList();
		}

		/// <summary>One sprite list per style, with that style's count of sprites, e.g. MaleHelmet2_3 for helmet 2's fourth sprite.</summary>
		static List<List<Sprite>> Styles(string name, params int[] counts)
		{
			return counts.Select((count, style) => Sprites(name + style + "_", count)).ToList();
		}

		/// <summary>
		/// A rider's sprites in the counts the rider menus index: five helmets of seven sprites, one bare head with its shadow,
		/// the hairs, six hats (three parts and a shadow), two glasses, four upper and five lower bodies (their colourable
		/// sprites, a shadow and a static layer each), bare legs, four socks and five shoes.
		/// </summary>
		static void RiderSprites(Component resource, string sex, int hairs)
		{
			void Set(string field, object value) { resource.GetType().GetField(field.Replace("Male", sex)).SetValue(resource, value); }
			Set("listSpritesMaleHelmets", Styles(sex + "Helmet", 7, 7, 7, 7, 7));
			Set("listSpritesMaleNoHelmetHeads", Styles(sex + "Head", 2));
			Set("listSpritesMaleNoHelmetHairs", Styles(sex + "Hair", Enumerable.Repeat(1, hairs).ToArray()));
			Set("listSpritesMaleNoHelmetHats", Styles(sex + "Hat", 4, 4, 4, 4, 4, 4));
			Set("listSpritesMaleNoHelmetGlasses", Styles(sex + "Glasses", 1, 1));
			Set("listSpritesBodyUpperMaleArms", Styles(sex + "Arm", 1, 2, 1, 1));
			Set("listSpritesBodyUpperMaleBodies", Styles(sex + "Body", 2, 1, 2, 3));
			Set("listSpritesBodyUpperMaleForeArms", Styles(sex + "ForeArm", 1, 1, 2, 1));
			foreach (string part in new[] { "Body", "Arm", "ForeArm" })
			{
				Set("listSpritesBodyUpperMale" + part + "Shadows", Sprites(sex + part + "Shadow", 4));
				Set("listSpritesBodyUpperMale" + part + "Statics", Sprites(sex + part + "Static", 4));
			}
			Set("listSpritesBodyLowerMaleShins", Styles(sex + "Shin", 2, 1, 1, 1, 0));
			Set("listSpritesBodyLowerMaleThighs", Styles(sex + "Thigh", 2, 1, 1, 2, 2));
			foreach (string part in new[] { "Shin", "Thigh" })
			{
				Set("listSpritesBodyLowerMale" + part + "Shadows", Sprites(sex + part + "Shadow", 5));
				Set("listSpritesBodyLowerMale" + part + "Statics", Sprites(sex + part + "Static", 5));
				Set("spriteBare" + part, Asset<Sprite>(sex + "Bare" + part));
				Set("spriteBare" + part + "Shadow", Asset<Sprite>(sex + "Bare" + part + "Shadow"));
			}
			Set("listSpritesBodySocksMale", Sprites(sex + "Socks", 4));
			Set("listSpritesBodyShoesMale", Styles(sex + "Shoe", 1, 1, 1, 1, 1));
			Set("listSpritesBodyShoesMaleShadows", Sprites(sex + "ShoeShadow", 5));
			Set("listSpritesBodyShoesMaleStatics", Sprites(sex + "ShoeStatic", 5));
		}

		static Toggle Toggle(string name, Transform dialog, ToggleGroup group = null)
		{
			Toggle toggle = Add<Toggle>(name, dialog);
			toggle.group = group;
			return toggle;
		}

		static void MenuSelectTrack()
		{
			MenuSelectTrack menu = Add<MenuSelectTrack>("MenuSelectTrack");
			menu.dlgCredits = Dialog("dlgCredits");
			menu.dlgMusic = Dialog("dlgMusic");
			menu.dlgOptions = Dialog("dlgOptions");
			ToggleGroup music = menu.dlgMusic.gameObject.AddComponent<ToggleGroup>();
			menu.toggleMusic1 = Toggle("toggleMusic1", menu.dlgMusic.transform, music);
			menu.toggleMusic2 = Toggle("toggleMusic2", menu.dlgMusic.transform, music);
			menu.toggleMusic3 = Toggle("toggleMusic3", menu.dlgMusic.transform, music);
			menu.toggleMusic1.isOn = menu.toggleMusic3.isOn = false;
			menu.toggleSpeedometer = Toggle("toggleSpeedometer", menu.dlgOptions.transform);
			menu.toggleSfx = Toggle("toggleSfx", menu.dlgOptions.transform);
			ToggleGroup units = menu.dlgOptions.gameObject.AddComponent<ToggleGroup>();
			menu.toggleKmh = Toggle("toggleKmh", menu.dlgOptions.transform, units);
			menu.toggleMph = Toggle("toggleMph", menu.dlgOptions.transform, units);
			menu.toggleMph.isOn = false;
			// What the inspector wires: each toggle's change calls its handler; a toggle of a group only when it turns on.
			menu.toggleMusic1.onValueChanged.AddListener(on => { if (on) menu.ToggleMusic1(); });
			menu.toggleMusic2.onValueChanged.AddListener(on => { if (on) menu.ToggleMusic2(); });
			menu.toggleMusic3.onValueChanged.AddListener(on => { if (on) menu.ToggleMusic3(); });
			menu.toggleSpeedometer.onValueChanged.AddListener(on => menu.ToggleSpeedometer());
			menu.toggleSfx.onValueChanged.AddListener(on => menu.ToggleSfx());
			menu.toggleKmh.onValueChanged.AddListener(on => { if (on) menu.ToggleKmh(); });
			menu.toggleMph.onValueChanged.AddListener(on => { if (on) menu.ToggleMph(); });
			menu.imgMusicBtnOn = Asset<Sprite>("imgMusicBtnOn");
			menu.btnMusicOnOff = Add<Button>("btnMusicOnOff");
			menu.btnMusicOnOff.gameObject.AddComponent<Image>().sprite = menu.imgMusicBtnOn;
			menu.DialogCookie = Obj("DialogCookie", null, false);
			menu.DialogCookie.AddComponent<Image>().sprite = Asset<Sprite>("DialogCookie");
			TrackPage(menu);
		}

		static void MenuSelectTrack2()
		{
			TrackPage(Add<MenuSelectTrack2>("MenuSelectTrack2"));
		}

		/// <summary>A track page's best-time texts, flags and page buttons.</summary>
		static void TrackPage(Component menu)
		{
			Fill(menu);
			foreach (var field in menu.GetType().GetFields())
				if (field.GetValue(menu) is Button button && !button.GetComponent<Image>())
					button.gameObject.AddComponent<Image>().sprite = Asset<Sprite>(button.name);
				else if (field.GetValue(menu) is Image flag && field.Name.StartsWith("imgFlag"))
					flag.sprite = Asset<Sprite>("Flag");
		}

		/// <summary>The five bike scripts, the eighteen rider menus and RiderPositions, each on an object named after its class, as the bike menus find them.</summary>
		static void BikeAndRiderMenus()
		{
			foreach (Type script in new[] { typeof(BikeColorScript), typeof(BikeSettingsScript), typeof(BikeTailScript), typeof(BikeMirrorScript), typeof(BikeHeadlightScript),
				typeof(DriverHelmetMenu), typeof(DriverNoHelmetHeadMenu), typeof(DriverNoHelmetHairMenu), typeof(DriverNoHelmetHatMenu), typeof(DriverNoHelmetGlassesMenu),
				typeof(DriverBodyUpperMenu), typeof(DriverBodyLowerMenu), typeof(DriverBodySocksMenu), typeof(DriverBodyShoesMenu),
				typeof(PassengerHelmetMenu), typeof(PassengerNoHelmetHeadMenu), typeof(PassengerNoHelmetHairMenu), typeof(PassengerNoHelmetHatMenu), typeof(PassengerNoHelmetGlassesMenu),
				typeof(PassengerBodyUpperMenu), typeof(PassengerBodyLowerMenu), typeof(PassengerBodySocksMenu), typeof(PassengerBodyShoesMenu), typeof(RiderPositions) })
				Obj(script.Name).AddComponent(script);
		}

		/// <summary>The chosen bike with its riders, the five bike scripts, the eighteen rider menus and the track options.</summary>
		static void MenuSelectBike()
		{
			BikeAndRiderMenus();
			MenuSelectBike menu = Add<MenuSelectBike>("MenuSelectBike");
			menu.activeCar = Obj("activeCar");
			menu.txtBikeInd = Add<Text>("txtBikeInd");
			menu.spriteOneHead = Asset<Sprite>("spriteOneHead");
			menu.spriteTwoHead = Asset<Sprite>("spriteTwoHead");
			menu.btnHeads = Add<Button>("btnHeads");
			menu.btnHeads.gameObject.AddComponent<Image>();
			menu.dlgTrackOptions = Dialog("dlgTrackOptions");
			ToggleGroup dayOrNight = menu.dlgTrackOptions.gameObject.AddComponent<ToggleGroup>();
			menu.toggleDay = Toggle("toggleDay", menu.dlgTrackOptions.transform, dayOrNight);
			menu.toggleNight = Toggle("toggleNight", menu.dlgTrackOptions.transform, dayOrNight);
			menu.toggleRemoveObstacles = Toggle("toggleRemoveObstacles", menu.dlgTrackOptions.transform);
			menu.toggleNight.isOn = menu.toggleRemoveObstacles.isOn = false;
		}

		static Image Dialog(string name)
		{
			Image dialog = Add<Image>(name);
			dialog.sprite = Asset<Sprite>(name);
			return dialog;
		}
	}
}
