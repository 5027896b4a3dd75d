/*
 * Keeps one background-music source alive across scene loads. The first Jukebox to wake becomes
 * Instance, survives loads through DontDestroyOnLoad, and stores the AudioSource of the object
 * named "Jukebox" in a static field. Later copies destroy themselves. Start copies the inspector
 * clip list into a static list and sets one volume per index. The static methods then play, pause
 * or switch the clip and volume, and do nothing while the source is null. The index-based methods
 * need Start to have run, and their index must be valid for both the clip list and the three-entry
 * volume list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Jukebox : MonoBehaviour
{
	[System.NonSerialized]
	public static Jukebox Instance;

	[System.NonSerialized]
	public static AudioSource AudioSourceMenuBackgroundMusic;

	[System.NonSerialized]
	public static float MaxBackgroundMusicVolume;
	
	public List<AudioClip> listBackgroundMusicClips;
	[System.NonSerialized]
	public static List<AudioClip> staticListBackgroundMusicClips;
	[System.NonSerialized]
	public static List<float> staticListMusicVolumes;


	public virtual void Awake ()
	{		
		if (Instance)
		{
			// The duplicate returns before touching any static field, so the surviving instance's
			// references stay in place.
			DestroyObject(gameObject);

			return;
		}

		// Only the jukebox that is kept sets the static source, so it never points at a destroyed copy.
		AudioSourceMenuBackgroundMusic = (AudioSource) GameObject.Find("Jukebox").GetComponent(typeof(AudioSource));

        Instance = this;
		UnityEngine.Object.DontDestroyOnLoad(gameObject);

		MaxBackgroundMusicVolume = 0.3f;
	}
	
	public virtual void Start ()
	{
		// Copied into a static list so the static methods can reach the clips without an instance
		// reference.
		staticListBackgroundMusicClips = new List<AudioClip>(listBackgroundMusicClips);

		// Volume by clip index. For example, index 2 plays at 0.35, and index 3 or above has no
		// volume entry.
		staticListMusicVolumes = new List<float>(new float[] {
	        0.15f, 0.25f, 0.35f });
	}

	//	Menu Background Music
	public static void PlayMenuBackgroundMusic()
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			// Play only when stopped, so a call during playback does not restart the track.
			if(!AudioSourceMenuBackgroundMusic.isPlaying)
			{
				AudioSourceMenuBackgroundMusic.Play();
			}
		}
	}
	
	public static void PauseMenuBackgroundMusic()
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			AudioSourceMenuBackgroundMusic.Pause();
		}
	}
	
	/// <summary>
	/// Swaps only the clip, leaving the volume and the play or pause call to the caller.
	/// </summary>
	public static void ChangeClip(AudioClip clip)
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			AudioSourceMenuBackgroundMusic.clip = clip;
		}
	}

	public static void ChangeClipAndVolume(int ind)
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			AudioSourceMenuBackgroundMusic.clip = staticListBackgroundMusicClips[ind];

			AudioSourceMenuBackgroundMusic.volume = staticListMusicVolumes[ind];
		}
	}

	public static void ChangeClipAndPlay(int ind)
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			AudioSourceMenuBackgroundMusic.clip = staticListBackgroundMusicClips[ind];

			AudioSourceMenuBackgroundMusic.volume = staticListMusicVolumes[ind];
			
			if(!AudioSourceMenuBackgroundMusic.isPlaying)
			{
				AudioSourceMenuBackgroundMusic.Play();
			}
		}
	}
	
	public static void SetVolume(float vol)
	{
		if(AudioSourceMenuBackgroundMusic != null)
		{
			AudioSourceMenuBackgroundMusic.volume = vol;
		}
	}
}
