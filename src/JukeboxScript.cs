/*
 * Singleton music player that survives scene loads. Awake destroys any second copy. Play starts
 * the inspector-assigned source only if it is stopped, and Pause pauses it.
 * FadeMenuBackgroundMusicIn must run as a coroutine. It raises the volume by 0.001 each frame from
 * its current level until it reaches MaxBackgroundMusicVolume (0.2), so fading in from 0 takes
 * about 200 frames.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JukeboxScript : MonoBehaviour
{
	[System.NonSerialized]
	public static JukeboxScript instance;

	public float MaxBackgroundMusicVolume;


	public AudioSource AudioSourceMenuBackgroundMusic;

	
	public static JukeboxScript GetInstance ()
	{
		return instance;
	}

	public virtual void Awake ()
	{
		if (instance != null && instance != this)
		{
			UnityEngine.Object.Destroy(gameObject);
		
		}else
		{
			instance = this;
			
			UnityEngine.Object.DontDestroyOnLoad(gameObject);

			MaxBackgroundMusicVolume = 0.2f;
		}
	}

	//	Menu Background Music
	public virtual void Play ()
	{	
		if(!AudioSourceMenuBackgroundMusic.isPlaying)
		{
			AudioSourceMenuBackgroundMusic.Play();
		}
	}

	public virtual void Pause ()
	{	
		AudioSourceMenuBackgroundMusic.Pause();
	}

	public virtual IEnumerator FadeMenuBackgroundMusicIn ()
	{
		// Reads and writes the singleton's source rather than this object's field, so the fade
		// affects the kept instance.
		var currentBackgroundMusicVolume = instance.AudioSourceMenuBackgroundMusic.volume;
		var maxVolume = MaxBackgroundMusicVolume;
		var fadeSpeed = 0.001f;
		var i = currentBackgroundMusicVolume;
		
		while(instance.AudioSourceMenuBackgroundMusic.volume < maxVolume)
		{
			instance.AudioSourceMenuBackgroundMusic.volume = i;
			
			yield return null;
			
			i += fadeSpeed;
		}
	}

	public virtual void Main ()
	{
	}
}
