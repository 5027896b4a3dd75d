// Stand-in for the engine-sound plug-in: it plays an engine sound event at an rpm and a load. No
// sound is synthesised here; each running sound keeps its rpm, load and volume so they can be shown.
using System.Collections.Generic;
using UnityEngine;

public class EnginePreviewer : MonoBehaviour
{
	public class Sound
	{
		public float rpm, load, volume = 1;
	}

	/// <summary>The running sounds by event name.</summary>
	public readonly Dictionary<string, Sound> running = new Dictionary<string, Sound>();

	/// <summary>The volume set for each event: a volume set before the sound starts is kept (the race mutes it so).</summary>
	readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

	public void StartEngine(string eventName, float rpm, float load)
	{
		running[eventName] = new Sound { rpm = rpm, load = load, volume = volumes.TryGetValue(eventName, out float volume) ? volume : 1 };
	}

	public void StopEngine(string eventName) { running.Remove(eventName); }

	public void SetRpm(string eventName, float rpm) { Get(eventName).rpm = rpm; }

	public void SetLoad(string eventName, float load) { Get(eventName).load = load; }

	/// <summary>A sound never named (a bicycle has none) has no volume to set.</summary>
	public void SetVolume(string eventName, float volume)
	{
		if (eventName != null) volumes[eventName] = Get(eventName).volume = volume;
	}

	/// <summary>Like the plug-in, rpm and load set on a sound not started have no effect.</summary>
	Sound Get(string eventName)
	{
		return running.TryGetValue(eventName, out Sound sound) ? sound : new Sound();
	}
}
