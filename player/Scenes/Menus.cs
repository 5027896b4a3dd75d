using System.Collections.Generic;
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

		static Image Dialog(string name)
		{
			Image dialog = Add<Image>(name);
			dialog.sprite = Asset<Sprite>(name);
			return dialog;
		}
	}
}
