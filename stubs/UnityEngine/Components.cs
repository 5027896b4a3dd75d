// Stand-in for the Unity engine's renderers, assets and audio: they hold what the scripts set
// (sprite, colour, sorting order, clip, volume, pitch, playing) and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public float time;
		public bool isPlaying { get; private set; }

		/// <summary>One-shot sounds played, newest last.</summary>
		public readonly List<string> oneShots = new List<string>();

		public void Play() { isPlaying = true; }

		public void Pause() { isPlaying = false; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip sound) { oneShots.Add(sound ? sound.name : "none"); }

		public void PlayOneShot(AudioClip sound, float volumeScale) { PlayOneShot(sound); }
	}
}
