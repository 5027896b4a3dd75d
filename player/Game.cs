using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// <summary>Starts a run of the game in the engine stand-in, as launching the app would.</summary>
	public static class Game
	{
		public const string FirstScene = "MenuSplashScreen";

		static Dictionary<FieldInfo, object> initialStatics;

		/// <summary>A new run: the game's static fields as at launch, prefs read from their file, the scene loaded.</summary>
		public static void Boot(string scene)
		{
			if (EngineHost.Scenes.Count == 0) SceneData.Register();
			RestoreStatics();
			PlayerPrefs.Reload();
			Prime31.AdMobAndroid.Reset();
			EngineHost.Boot(scene);
		}

		static void RestoreStatics()
		{
			IEnumerable<FieldInfo> fields = typeof(FirstScript).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly);
			if (initialStatics == null)
				initialStatics = fields.ToDictionary(f => f, f => f.GetValue(null));
			else
				foreach (var pair in initialStatics) pair.Key.SetValue(null, pair.Value);
		}
	}
}
