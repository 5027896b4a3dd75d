/*
 * Drives the engine sound menu through the game's own start and reads back the preview sounds,
 * labels, stored choice and scene changes. Each test seeds prefs, then EnterMenu boots the game
 * and loads the menu scene. EnterMenu always picks bike 2, so every prefs key checked here ends in
 * 2. The previewer's running dictionary, keyed by sound name, is the shared state the assertions
 * read to tell which sound is playing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The engine sound menu: the saved sound per bike, its preview and the rev slider.</summary>
	public class EngineSoundTests : GameTest
	{
		/// <summary>Enters the menu from the game's start with bike 2 chosen, as the bike menu's engine button does.</summary>
		static EnginePreviewer EnterMenu()
		{
			// This is set before StartGame, which saves the prefs and boots, so the menu reads
			// bike 2 when it loads.
			PlayerPrefs.SetInt("ChosenCar", 2);
			StartGame();
			Application.LoadLevel("MenuEngineSound");
			// One frame lets the loaded scene's objects start before they are looked up by name.
			Frames(1);
			return Find<EnginePreviewer>("EnginePreviewer");
		}

		[Fact]
		public void EnteringPausesTheMusicAndPlaysTheSavedSoundOfTheBike()
		{
			// Index 3 is stored before entering, and the menu is expected to show it as the fourth
			// of four, named Chopper, playing at volume 0.85.
			PlayerPrefs.SetInt("ChosenEngineSoundForChosenCar2", 3);
			EnginePreviewer engine = EnterMenu();
			Assert.False(Find<AudioSource>("Jukebox").isPlaying);
			Assert.Equal("Chopper", Find<Text>("txtEngineSound").text);
			Assert.Equal("4/4", Find<Text>("txtEngineSoundNumber").text);
			// Only the saved sound runs, so the dictionary holds a single key.
			Assert.Equal(new[] { "Chopper" }, engine.running.Keys);
			Assert.Equal(0.85f, engine.running["Chopper"].volume);
		}

		[Fact]
		public void UpAndDownCycleTheSoundsStoreTheChoiceAndRestartThePreview()
		{
			// With no saved choice the label starts at Stroke 4.
			EnginePreviewer engine = EnterMenu();
			Assert.Equal("Stroke 4", Find<Text>("txtEngineSound").text);
			MenuEngineSound menu = Find<MenuEngineSound>("MenuEngineSound");
			// Three ups from the default store index 0, and one down from 0 stores 3, the last of
			// the four, so the choice wraps at its ends and the default is index 1.
			menu.BtnUp();
			menu.BtnUp();
			menu.BtnUp();
			Assert.Equal("Stroke 2", Find<Text>("txtEngineSound").text);
			// Each change restarts the preview with only the new sound left in running.
			Assert.Equal(new[] { "2_Stroke_MX" }, engine.running.Keys);
			Assert.Equal(0, PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar2"));
			menu.BtnDown();
			Assert.Equal("Chopper", Find<Text>("txtEngineSound").text);
			Assert.Equal(new[] { "Chopper" }, engine.running.Keys);
			Assert.Equal(3, PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar2"));
		}

		[Fact]
		public void TheRevSliderRevsThePreviewAndTurnsTheNeedle()
		{
			EnginePreviewer engine = EnterMenu();
			// Holding the mouse down at x 400 for 100 frames leaves the slider at 0.5, which the
			// asserts expect as 6500 rpm, a load near 0.5 and the needle drawn turned 77.5
			// degrees.
			Input.SetMouse(400, 100, true);
			Frames(100);
			Input.SetMouse(400, 100, false);
			Assert.Equal(0.5f, Find<MenuEngineSound>("MenuEngineSound").hSliderValue);
			Assert.Equal(6500, engine.running["4stroke_Calvato"].rpm, 0);
			Assert.Equal(0.5f, engine.running["4stroke_Calvato"].load, 1);
			Assert.Contains(GUI.drawn, line => line.Contains("gaugeNeedleTexture") && line.EndsWith("turned 77.5 deg"));
		}

		[Fact]
		public void BackAndNextStopTheEngineAndLoadTheBikeMenuOrTheChosenRace()
		{
			// Track 5 is stored so that Next loads the scene named 5.
			PlayerPrefs.SetInt("ChosenTrack", 5);
			EnterMenu();
			// One down from the default index 1 stores 0; the last assert checks that this index
			// is still stored after Back and a re-entry.
			Find<MenuEngineSound>("MenuEngineSound").BtnDown();
			Find<Button>("BtnBack").onClick.Invoke();
			Frames(1);
			Assert.Equal("MenuSelectBike", Application.loadedLevelName);
			// Back leaves no previewer among the active objects.
			Assert.Equal(0, Count<EnginePreviewer>());

			// Re-entering loads the scene directly, with bike 2 still the stored choice.
			Application.LoadLevel("MenuEngineSound");
			Frames(1);
			Find<Button>("BtnNext").onClick.Invoke();
			Frames(1);
			Assert.Equal("5", Application.loadedLevelName);
			Assert.False(Active("EnginePreviewer"));
			Assert.Equal(0, PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar2"));
		}
	}
}
