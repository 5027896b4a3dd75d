using System;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The part of the game's scene files that code can hold: for each scene the game loads, the
	/// objects named as the scripts find them, their components and inspector references.
	/// </summary>
	public static partial class SceneData
	{
		public static void Register()
		{
			Scene("MenuSplashScreen", FirstScene);
			Scene("MenuSelectTrack", MenuSelectTrack);
			Scene("MenuSelectTrack2", MenuSelectTrack2);
			Scene("MenuSelectBike", MenuSelectBike);
			Scene("MenuPaintBike", MenuPaintBike);
			Scene("MenuPaintDriver", MenuPaintDriver);
			Scene("MenuEngineSound", MenuEngineSound);
			for (int track = 0; track <= 13; track++) Scene(track.ToString(), Race);
			Scene("MenuBuildBike", MenuBuildBike);
			Scene("PreSelectLevelScript", PreSelectLevelScript);
			Scene("TouchInputScript", TouchInputScript);
			Scene("FramesPerSecond", FramesPerSecond);
			Scene("EmptySceneScript", EmptySceneScript);
			Scene("DriverBodyMenu", DriverBodyMenu);
			Scene("PassengerBodyMenu", PassengerBodyMenu);
			Scene("DriverBodyTrack", DriverBodyTrack);
			Scene("PassengerBodyTrack", PassengerBodyTrack);
			Scene("HairDriverMenuScript", HairDriverMenuScript);
		}

		static void Scene(string name, Action build)
		{
			EngineHost.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, build));
		}
	}
}
