/*
 * Builds a plain-text snapshot of the running scene. Show writes a header with the scene, frame,
 * time, any time scale other than 1 and paused sound, then one line per active object that has
 * something to show, then the GUI draws, the ad state, opened URLs and quitting. Each component is
 * described through the public Describers table, which other code can extend. A describer that
 * returns null keeps its component out of the line. Tint and Number keep every value short and
 * independent of the locale.
 */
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
			{ typeof(Text), c => ((Text)c).enabled ? "\"" + ((Text)c).text + "\"" + Tint(((Text)c).color) : null },
			{ typeof(Image), c => ((Image)c).enabled ? "image " + Name(((Image)c).sprite) + Tint(((Image)c).color) : null },
			{ typeof(Button), c => ((Button)c).interactable ? "button" : "button (disabled)" },
			{ typeof(Toggle), c => "toggle " + (((Toggle)c).isOn ? "on" : "off") },
			{ typeof(SpriteRenderer), c => ((SpriteRenderer)c).enabled && ((SpriteRenderer)c).sprite ? "sprite " + Name(((SpriteRenderer)c).sprite) + Tint(((SpriteRenderer)c).color) : null },
			{ typeof(GUITexture), c => ((GUITexture)c).enabled ? "gui texture " + Name(((GUITexture)c).texture) : null },
			{ typeof(GUIText), c => ((GUIText)c).enabled ? "gui text \"" + ((GUIText)c).text + "\"" : null },
			{ typeof(AudioSource), c => Sound((AudioSource)c) },
			{ typeof(EnginePreviewer), c => Engine((EnginePreviewer)c) },
			{ typeof(WheelCollider), c => Wheel((WheelCollider)c) },
			{ typeof(Rigidbody), c => Body((Rigidbody)c) },
			{ typeof(CarScript), c => Bike((CarScript)c) },
			{ typeof(TouchManager2Script), c => RaceTimes((TouchManager2Script)c) },
			{ typeof(ParticleEmitter), c => Particles((ParticleEmitter)c) },
			{ typeof(ParticleAnimator), c => ((ParticleAnimator)c).colorAnimation[0] == Color.white ? null : "particles" + Tint(((ParticleAnimator)c).colorAnimation[0]) },
			{ typeof(ParticleRenderer), c => ((ParticleRenderer)c).material ? "particle material " + Name(((ParticleRenderer)c).material) : null },
			{ typeof(Light), c => ((Light)c).enabled ? "light intensity " + Number(((Light)c).intensity) : null },
			{ typeof(CameraScript), c => ((CameraScript)c).target ? "camera following " + ((CameraScript)c).target.name + " at " + Vector(c.transform.position) : null },
			{ typeof(HairDriverMenuScript), c => "ponytail at " + Vector(c.transform.localPosition) },
			{ typeof(BackgroundScript), c => "panels at " + Vector(((BackgroundScript)c).b1.transform.position) + " and " + Vector(((BackgroundScript)c).b2.transform.position) },
		};

		public static string Name(UnityEngine.Object asset) { return asset ? asset.name : "none"; }

		/// <summary>
		/// Up to three decimals with a dot whatever the culture, and no trailing zeros: 1.23456
		/// prints "1.235", 2f prints "2".
		/// </summary>
		public static string Number(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

		/// <summary>
		/// White adds nothing, and alpha is added only when it is not 1; for example, red at half
		/// alpha gives " colour 1,0,0,0.5".
		/// </summary>
		static string Tint(Color c) { return c == Color.white ? "" : " colour " + Number(c.r) + "," + Number(c.g) + "," + Number(c.b) + (c.a == 1 ? "" : "," + Number(c.a)); }

		static string Sound(AudioSource a)
		{
			// Only the newest one-shot is named, however many were played.
			string last = a.oneShots.Count > 0 ? "played " + a.oneShots[a.oneShots.Count - 1] : null;
			string playing = a.isPlaying ? "playing " + Name(a.clip) + " volume " + Number(a.volume) + (a.pitch != 1 ? " pitch " + Number(a.pitch) : "") : null;
			// Both parts give "playing ...; played ...". Neither gives null, so the source shows
			// nothing.
			return playing == null ? last : last == null ? playing : playing + "; " + last;
		}

		static string Engine(EnginePreviewer e)
		{
			// With no engine sounds running, the previewer adds nothing to its object's line.
			if (e.running.Count == 0) return null;
			return "engine " + string.Join(", ", e.running.Select(s => s.Key + " rpm " + Number(s.Value.rpm) + " load " + Number(s.Value.load) + " volume " + Number(s.Value.volume)));
		}

		/// <summary>An emitter that emits, at its rate, and the bursts it emitted.</summary>
		static string Particles(ParticleEmitter e)
		{
			if (!e.emit && e.bursts == 0) return null;
			// A single burst reads ", 1 burst" and three read ", 3 bursts". The rate shown is
			// minEmission.
			return "particles" + (e.emit ? " emitting " + Number(e.minEmission) + " a second" : "") + (e.bursts > 0 ? ", " + e.bursts + " burst" + (e.bursts > 1 ? "s" : "") : "");
		}

		static string Vector(Vector3 v) { return Number(v.x) + "," + Number(v.y) + "," + Number(v.z); }

		/// <summary>A wheel collider on the ground or with a torque on it.</summary>
		static string Wheel(WheelCollider w)
		{
			// A wheel in the air with both torques at zero shows nothing.
			if (!w.isGrounded && w.motorTorque == 0 && w.brakeTorque == 0) return null;
			return "wheel" + (w.isGrounded ? " on the ground" : "") + ", radius " + Number(w.radius) + ", motor torque " + Number(w.motorTorque) + ", brake torque " + Number(w.brakeTorque);
		}

		/// <summary>A rigidbody's velocity and the force and torque added to it in this frame, when there are any.</summary>
		static string Body(Rigidbody r)
		{
			List<string> parts = new List<string>();
			if (r.velocity != Vector3.zero) parts.Add("velocity " + Vector(r.velocity));
			// Force and torque count only when forceFrame equals the current frame, so values
			// added in an earlier frame are not reported again.
			if (r.forceFrame == Time.frameCount && r.force != Vector3.zero) parts.Add("force " + Vector(r.force));
			if (r.forceFrame == Time.frameCount && r.torque != Vector3.zero) parts.Add("torque " + Vector(r.torque));
			return parts.Count == 0 ? null : "rigidbody " + string.Join(", ", parts);
		}

		/// <summary>The raced bike's speed, whether it takes input, and the input it takes.</summary>
		static string Bike(CarScript car)
		{
			// A bike in a menu shows nothing. The speed, the input state and any held inputs are
			// shown only for a bike in the race.
			if (car.onMenu) return null;
			string[] held = { car.throttle ? "throttle" : null, car.brake ? "brake" : null, car.wheelie ? "wheelie" : null, car.jump ? "jump" : null };
			// Held inputs are appended in a fixed order: throttle, brake, wheelie, jump.
			return "bike speed " + Number(car.velocityMagnitude) + ", input " + (car.inputEnabled ? "enabled" : "disabled") + string.Concat(held.Where(h => h != null).Select(h => ", " + h));
		}

		/// <summary>The race time and the best time as their digit images show them, "m : ss : t".</summary>
		static string RaceTimes(TouchManager2Script t)
		{
			// Only the five digit rows of each time are read. The colon rows have no digit lists.
			return "race time " + Clock(t.listOfRTensOfMinutes, t.listOfROnesOfMinutes, t.listOfRTensOfSeconds, t.listOfROnesOfSeconds, t.listOfROneTenthsOfSeconds)
				+ ", best time " + Clock(t.listOfBTensOfMinutes, t.listOfBOnesMinutes, t.listOfBTensOfSeconds, t.listOfBOnesOfSeconds, t.listOfBOneTenthsOfSeconds);
		}

		static string Clock(params List<Image>[] places)
		{
			// Each place becomes the indexes of its enabled images, with index 10 read as "X". A
			// place with no enabled image is empty, and a place with two enabled images gives two
			// characters.
			string[] digits = places.Select(place => string.Concat(place.Select((image, i) => image.enabled ? (i == 10 ? "X" : i.ToString()) : ""))).ToArray();
			// With places "0", "1", "2", "3", "4" this gives "01 : 23 : 4".
			return digits[0] + digits[1] + " : " + digits[2] + digits[3] + " : " + digits[4];
		}

		/// <summary>
		/// Recurses up to the root, giving for example "TouchManager2/rtRTensOfSeconds".
		/// </summary>
		public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

		public static string Show()
		{
			StringBuilder text = new StringBuilder();
			text.Append("scene " + Application.loadedLevelName + ", frame " + Time.frameCount + ", time " + Number(Time.time) + "s"
				+ (Time.timeScale != 1 ? ", time scale " + Number(Time.timeScale) : "") + (AudioListener.pause ? ", sound paused" : "") + "\n");
			foreach (GameObject go in EngineHost.ActiveObjects())
			{
				List<string> parts = new List<string>();
				// Each component's type chain is walked from the concrete type upward, stopping at
				// the first type with a describer. A subclass's own entry therefore overrides its
				// base's, and a type with no entry anywhere in its chain adds nothing.
				foreach (Component c in go.GetComponents(typeof(Component)))
					for (Type t = c.GetType(); t != null; t = t.BaseType)
						if (Describers.TryGetValue(t, out Func<Component, string> describe))
						{
							string part = describe(c);
							if (part != null) parts.Add(part);
							break;
						}
				// Objects whose components all described nothing get no line.
				if (parts.Count > 0) text.Append(PathOf(go.transform) + ": " + string.Join("; ", parts) + "\n");
			}
			// GUI draws are listed after the objects, in the order GUI.drawn holds them.
			foreach (string drawn in GUI.drawn) text.Append("GUI " + drawn + "\n");
			// The ad line appears only once a banner has been created.
			if (Prime31.AdMobAndroid.bannerCreated)
				text.Append("ads: banner " + (Prime31.AdMobAndroid.bannerHidden ? "hidden" : "shown") + ", interstitials requested "
					+ Prime31.AdMobAndroid.interstitialsRequested + ", displayed " + Prime31.AdMobAndroid.interstitialsDisplayed + "\n");
			foreach (string url in Application.OpenedUrls) text.Append("opened " + url + "\n");
			if (Application.hasQuit) text.Append("the game has quit\n");
			return text.ToString();
		}
	}
}
