using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Player
{
	/// <summary>The player's commands: each one changes the game's state or input and says what it did.</summary>
	public class Commands
	{
		/// <summary>
		/// Count of EngineHost.Log entries already printed; Status skips that many, so each message
		/// is printed once.
		/// </summary>
		int logShown;

		public bool HasQuit { get { return Application.hasQuit; } }

		public string Start(string scene)
		{
			Game.Boot(scene);
			return Status();
		}

		/// <summary>Closes the app: the scene's objects are disabled (a race saves its record then), and the prefs saved.</summary>
		public void Finish()
		{
			EngineHost.Shutdown();
			PlayerPrefs.Save();
		}

		public string Run(string line)
		{
			// Empty entries are dropped, so "frames  10" gives ["frames", "10"]; a blank line
			// returns "" without a status.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return "";
			try
			{
				switch (words[0])
				{
					case "frames":
						// A missing count throws IndexOutOfRangeException and a non-integer throws
						// FormatException; the catch below turns both into a reply.
						EngineHost.Steps(int.Parse(words[1], CultureInfo.InvariantCulture));
						return Status();
					case "call":
						// Substring(5) cuts "call " from the trimmed line so the spec keeps its
						// inner spaces; a bare "call" throws ArgumentOutOfRangeException, which is
						// caught as an ArgumentException.
						return Call(line.Trim().Substring(5)) + Status();
					case "set":
						return Set(line.Trim().Substring(4)) + Status();
					case "key":
						// Any third word other than "down" releases the key.
						Input.SetKey(words[1], words[2] == "down");
						return "key " + words[1] + " " + words[2] + "\n";
					case "mouse":
						Input.SetMouse(Number(words[1]), Number(words[2]), words[3] == "down");
						return "mouse at " + words[1] + " " + words[2] + " " + words[3] + "\n";
					case "touch":
						Input.Tap(Number(words[1]), Number(words[2]));
						return "touch at " + words[1] + " " + words[2] + "\n";
					case "trigger":
						// The phase defaults to "enter" when no fourth word is given.
						return Trigger(words[1], words[2], words.Length > 3 ? words[3] : "enter") + Status();
					case "show":
						return ScreenText.Show();
					case "prefs":
						return string.Concat(PlayerPrefs.All().Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture) + "\n"));
					case "quit":
						Application.Quit();
						return "quit\n";
					default:
						return "unknown command: " + words[0] + "\n";
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				// Only parse and argument errors become a reply; any other exception reaches the
				// caller.
				return "cannot do that: " + line.Trim() + " (" + e.Message + ")\n";
			}
		}

		/// <summary>
		/// The invariant culture makes "0.5" parse the same under any system locale.
		/// </summary>
		static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

		/// <summary>Status after a command: the scene, the clock and what the engine logged since.</summary>
		string Status()
		{
			StringBuilder text = new StringBuilder();
			foreach (string message in EngineHost.Log.Skip(logShown)) text.Append("log: " + message + "\n");
			logShown = EngineHost.Log.Count;
			text.Append("[" + Application.loadedLevelName + " frame " + Time.frameCount + " time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s"
				+ (Application.isLoadingLevel ? " loading" : "") + (Application.hasQuit ? " quit" : "") + "]\n");
			return text.ToString();
		}

		/// <summary>What a UI event does: calls a public method of a component on the named object.</summary>
		static string Call(string spec)
		{
			// Group 1 is lazy but the pattern is anchored, so it grows past dots as needed:
			// "a.b.c" gives object "a.b" and method "c". "Menu.Pick 3" gives object "Menu", method
			// "Pick" and argument "3".
			Match m = Regex.Match(spec, @"^(.+?)\.([A-Za-z_][A-Za-z0-9_]*)(?:\s+(.*))?$");
			if (!m.Success) return "usage: call OBJECT.METHOD [ARG]\n";
			GameObject go = GameObject.Find(m.Groups[1].Value);
			if (go == null) return "no active object " + m.Groups[1].Value + "\n";
			string arg = m.Groups[3].Success ? m.Groups[3].Value.Trim() : null;
			foreach (Component c in go.GetComponents(typeof(Component)))
			{
				// The first component, in GetComponents order, with a public method of that name
				// and the right parameter count (0, or 1 with an argument) is used; further
				// overloads are not tried.
				MethodInfo method = c.GetType().GetMethods().FirstOrDefault(x => x.Name == m.Groups[2].Value && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (method == null) continue;
				object[] args = arg == null ? null : new[] { Parse(arg, method.GetParameters()[0].ParameterType) };
				try
				{
					// An exception inside the method is logged as a script error, and the command
					// still reports the call.
					method.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					EngineHost.LogException(e.InnerException, c.GetType().Name + "." + method.Name);
				}
				return "called " + c.GetType().Name + "." + method.Name + (arg == null ? "" : "(" + arg + ")") + "\n";
			}
			return "no method " + m.Groups[2].Value + " on " + go.name + "\n";
		}

		/// <summary>Sets what the physics engine (or a user's touch on a toggle) would: OBJECT[/PATH].COMPONENT.MEMBER VALUE.</summary>
		static string Set(string spec)
		{
			// Group 1 is greedy, so the last two dotted names are taken as component and member:
			// "Menu.Toggle.isOn true" gives object "Menu", component "Toggle", member "isOn" and
			// value "true".
			Match m = Regex.Match(spec, @"^(.+)\.([A-Za-z_][A-Za-z0-9_]*)\.([A-Za-z_][A-Za-z0-9_]*)\s+(.+)$");
			if (!m.Success) return "usage: set OBJECT[/PATH].COMPONENT.MEMBER VALUE\n";
			GameObject go = GameObject.Find(m.Groups[1].Value);
			if (go == null) return "no active object " + m.Groups[1].Value + "\n";
			Component c = go.GetComponent(m.Groups[2].Value);
			if (c == null) return "no component " + m.Groups[2].Value + " on " + go.name + "\n";
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			PropertyInfo property = c.GetType().GetProperty(m.Groups[3].Value, flags);
			FieldInfo field = c.GetType().GetField(m.Groups[3].Value, flags);
			string value = m.Groups[4].Value.Trim();
			// A writable property wins over a field of the same name; a read-only property falls
			// through to the field.
			if (property != null && property.CanWrite) property.SetValue(c, Parse(value, property.PropertyType));
			else if (field != null) field.SetValue(c, Parse(value, field.FieldType));
			else return "no member " + m.Groups[3].Value + " on " + c.GetType().Name + "\n";
			return "set " + go.name + "." + m.Groups[2].Value + "." + m.Groups[3].Value + " = " + value + "\n";
		}

		/// <summary>Sends the trigger event the physics engine would send when A's collider enters (stays in, exits) B's.</summary>
		static string Trigger(string a, string b, string phase)
		{
			GameObject first = GameObject.Find(a), second = GameObject.Find(b);
			if (first == null || second == null) return "no active object " + (first == null ? a : b) + "\n";
			// Only the first letter is upper-cased, so "enter" becomes "Enter" and "stay" becomes
			// "Stay".
			if (!EngineHost.SendTrigger(first, second, char.ToUpperInvariant(phase[0]) + phase.Substring(1)))
				return "nothing sent: " + a + " and " + b + " need an enabled collider each\n";
			return "trigger " + a + " " + b + " " + phase + "\n";
		}

		static object Parse(string text, Type type)
		{
			if (type == typeof(string)) return text;
			if (type == typeof(bool)) return bool.Parse(text);
			if (type.IsEnum) return Enum.Parse(type, text);
			// A reference, as the physics engine reports a wheel's ground: the named object, or its component of the member's type.
			if (type == typeof(GameObject)) return GameObject.Find(text);
			if (typeof(Component).IsAssignableFrom(type)) return GameObject.Find(text)?.GetComponent(type);
			if (type == typeof(Vector3))
			{
				// "1,2" gives (1, 2, 0); a single number throws IndexOutOfRangeException, which
				// Run reports.
				float[] v = text.Split(',').Select(Number).ToArray();
				return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
			}
			// Any other type, such as int or float, is converted with the invariant culture.
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
