using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process, as Unity is: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Each test plays a fresh run of the game with its own prefs file.</summary>
	public abstract class GameTest : IDisposable
	{
		readonly string prefsFile = Path.GetTempFileName();

		protected GameTest()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
			Environment.SetEnvironmentVariable("TZ", "Etc/UTC");
			Environment.SetEnvironmentVariable("SIM_COUNTRY", null);
			PlayerPrefs.Reload();
		}

		public void Dispose()
		{
			// The run ends before its prefs go: the objects it leaves are disabled now (a race saves its mode and record
			// then), not when the next test boots its own run.
			EngineHost.Shutdown();
			Application.platform = RuntimePlatform.Android;
			File.Delete(prefsFile);
		}

		/// <summary>Launches the game with the prefs saved so far and waits out the splash, as a player does.</summary>
		protected static void StartGame()
		{
			PlayerPrefs.Save();
			Game.Boot(Game.FirstScene);
			Frames(52);
			Assert.Equal("MenuSelectTrack", Application.loadedLevelName);
		}

		/// <summary>Runs frames and checks that no script threw.</summary>
		protected static void Frames(int count)
		{
			EngineHost.Steps(count);
			Assert.DoesNotContain(EngineHost.Log, line => line.Contains("Exception"));
		}

		protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

		protected static bool Active(string name) { return GameObject.Find(name) != null; }

		protected static int Count<T>() { return EngineHost.ActiveObjects().Count(go => go.GetComponent<T>() != null); }
	}
}
