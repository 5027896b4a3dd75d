using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>Prints what the screen would show: each active object with what its components show.</summary>
	public static class ScreenText
	{
		/// <summary>How a component shows itself; null shows nothing.</summary>
		public static readonly Dictionary<Type, Func<Component, string>> Describers = new Dictionary<Type, Func<Component, string>>
		{
			{ typeof(Text), c => "\"" + ((Text)c).text + "\"" + Tint(((Text)c).color) },
			{ typeof(Image), c => ((Image)c).enabled ? "image " + Name(((Image)c).sprite) + Tint(((Image)c).color) : null },
			{ typeof(Button), c => ((Button)c).interactable ? "button" : "button (disabled)" },
			{ typeof(Toggle), c => "toggle " + (((Toggle)c).isOn ? "on" : "off") },
			{ typeof(SpriteRenderer), c => ((SpriteRenderer)c).enabled ? "sprite " + Name(((SpriteRenderer)c).sprite) + Tint(((SpriteRenderer)c).color) : null },
			{ typeof(GUITexture), c => ((GUITexture)c).enabled ? "gui texture " + Name(((GUITexture)c).texture) : null },
			{ typeof(GUIText), c => ((GUIText)c).enabled ? "gui text \"" + ((GUIText)c).text + "\"" : null },
			{ typeof(AudioSource), c => Sound((AudioSource)c) },
			{ typeof(EnginePreviewer), c => Engine((EnginePreviewer)c) },
		};

		public static string Name(UnityEngine.Object asset) { return asset ? asset.name : "none"; }

		public static string Number(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

		static string Tint(Color c) { return c == Color.white ? "" : " colour " + Number(c.r) + "," + Number(c.g) + "," + Number(c.b) + (c.a == 1 ? "" : "," + Number(c.a)); }

		static string Sound(AudioSource a)
		{
			string last = a.oneShots.Count > 0 ? "played " + a.oneShots[a.oneShots.Count - 1] : null;
			string playing = a.isPlaying ? "playing " + Name(a.clip) + " volume " + Number(a.volume) + (a.pitch != 1 ? " pitch " + Number(a.pitch) : "") : null;
			return playing == null ? last : last == null ? playing : playing + "; " + last;
		}

		static string Engine(EnginePreviewer e)
		{
			if (e.running.Count == 0) return null;
			return "engine " + string.Join(", ", e.running.Select(s => s.Key + " rpm " + Number(s.Value.rpm) + " load " + Number(s.Value.load) + " volume " + Number(s.Value.volume)));
		}

		public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

		public static string Show()
		{
			StringBuilder text = new StringBuilder();
			text.Append("scene " + Application.loadedLevelName + ", frame " + Time.frameCount + ", time " + Number(Time.time) + "s"
				+ (Time.timeScale != 1 ? ", time scale " + Number(Time.timeScale) : "") + (AudioListener.pause ? ", sound paused" : "") + "\n");
			foreach (GameObject go in EngineHost.ActiveObjects())
			{
				List<string> parts = new List<string>();
				foreach (Component c in go.GetComponents(typeof(Component)))
					for (Type t = c.GetType(); t != null; t = t.BaseType)
						if (Describers.TryGetValue(t, out Func<Component, string> describe))
						{
							string part = describe(c);
							if (part != null) parts.Add(part);
							break;
						}
				if (parts.Count > 0) text.Append(PathOf(go.transform) + ": " + string.Join("; ", parts) + "\n");
			}
			foreach (string drawn in GUI.drawn) text.Append("GUI " + drawn + "\n");
			if (Prime31.AdMobAndroid.bannerCreated)
				text.Append("ads: banner " + (Prime31.AdMobAndroid.bannerHidden ? "hidden" : "shown") + ", interstitials requested "
					+ Prime31.AdMobAndroid.interstitialsRequested + ", displayed " + Prime31.AdMobAndroid.interstitialsDisplayed + "\n");
			foreach (string url in Application.OpenedUrls) text.Append("opened " + url + "\n");
			if (Application.hasQuit) text.Append("the game has quit\n");
			return text.ToString();
		}
	}
}
