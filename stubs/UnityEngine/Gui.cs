// Stand-in for the Unity engine's immediate-mode GUI and legacy GUI elements: GUI.Button is true on
// a click released (or, as on a phone, a touch ended) inside its rect, GUI.HorizontalSlider takes
// the value under a mouse held inside its rect, and what is drawn is recorded for the frame.
// GUITexture.HitTest tests a screen point against its pixel inset. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public enum ScaleMode { ScaleToFit }

	[System.Serializable]
	public class GUIStyle
	{
		public float fixedWidth;
		public float fixedHeight;
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>What OnGUI drew in the last frame, one line each.</summary>
		public static readonly List<string> drawn = new List<string>();
		internal static float rotation;

		internal static void BeginFrame()
		{
			drawn.Clear();
			rotation = 0;
		}

		static void Record(string what, Rect rect)
		{
			drawn.Add(what + " at " + rect + (rotation != 0 ? " turned " + rotation.ToString("0.#") + " deg" : ""));
		}

		static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		public static void DrawTexture(Rect position, Texture image) { Record("texture " + (image ? image.name : "none"), position); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		public static int depth { get; set; }

		public static void Box(Rect position, Texture image) { Record("box " + (image ? image.name : "none"), position); }

		public static void Label(Rect position, string text, GUIStyle style) { Record("label \"" + text + "\"", position); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, "button " + (image ? image.name : "none")); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, "button \"" + text + "\""); }

		static bool Button(Rect position, string what)
		{
			Record(what, position);
			return Input.MouseReleased && position.Contains(Mouse)
				|| System.Array.Exists(Input.touches, t => t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			if (Input.MouseHeld && position.Contains(Mouse) && position.width > 0)
				value = leftValue + (rightValue - leftValue) * (Mouse.x - position.x) / position.width;
			Record("slider " + value.ToString("0.###"), position);
			return value;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.rotation += angle; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 at = transform.position;
			Rect r = new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return enabled && gameObject.activeInHierarchy && r.Contains(screenPosition);
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}
}
