/*
 * Draws pause, back, music and rate buttons with immediate-mode GUI on every OnGUI call, and on
 * Android polls touches against three GUITexture buttons each frame. Awake stores the starting
 * time scale, loads button textures from Resources, finds the three GUITexture objects by name and
 * scales them to screen width. Pause switches Time.timeScale between 0 and the stored value, Back
 * quits after restoring it, and Music pauses all audio through AudioListener.pause. Update exposes
 * the results in public touched flags.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchInputScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	private float sw;
	private float sh;
	//Buttons on the GUI
	public GUITexture GUITextureButtonBrake;
	public GUITexture GUITextureButtonGas;
	public GUITexture GUITextureButtonArrowLeft;
	public GUITexture GUITextureButtonArrowRight;
	public GUITexture GUITextureButtonJump;
	public GUITexture GUITextureButtonTryAgain;
	public GUITexture GUITextureButtonRate;
	//On Pause
	public Texture2D TextureTextGamePaused;
	/// <summary>
	/// Drives both the paused overlay and which way the pause button toggles.
	/// </summary>
	private bool GamePaused;
	//Button Pause
	public Texture2D TextureButtonPause;
	public GUIStyle StyleButtonPause;
	private float ButtonPauseWidth;
	private float ButtonPauseHeight;
	//Button Back
	public Texture2D TextureButtonBack;
	public GUIStyle StyleButtonBack;
	private float ButtonBackWidth;
	private float ButtonBackHeight;
	//Button Music
	public Texture2D TextureButtonMusic;
	public GUIStyle StyleButtonMusic;
	private float ButtonMusicWidth;
	private float ButtonMusicHeight;
	public bool MusicOn;
	//Button Rate
	public Texture2D TextureButtonRate;
	public GUIStyle StyleButtonRate;
	private float ButtonRateWidth;
	private float ButtonRateHeight;
	//Booleans
	public bool ButtonTryAgainTouched;
	public bool BrakePedalTouched;
	public bool GasPedalTouched;
	public bool ArrowLeftTouched;
	public bool ArrowRightTouched;
	public bool ButtonJumpTouched;
	public bool ButtonRateTouched;
	//Defaults
	private float DefaultTimeScale;
	//GUIText for debugging
	public GUIText GUITextHelper;

	public virtual void OnGUI()
	{
		// Always true, so comparing GamePaused with it is the same as testing GamePaused.
		bool Enter = true;

		// Read on every call so each rectangle, given as fractions of the screen, follows
		// resolution; on 800x480 the pause button sits at x 728, y 4.8 with size 64x72.
		sw = Screen.width;
		sh = Screen.height;

		if (GamePaused)
		{
			GUI.DrawTexture(new Rect(sw * 0.25f, sh * 0.35f, sw * 0.5f, sh * 0.18f), TextureTextGamePaused, ScaleMode.ScaleToFit, true, 0f);
		}

		//Button Pause
		ButtonPauseWidth = 0.08f;
		ButtonPauseHeight = 0.15f;
		if (GUI.Button(new Rect(sw * 0.91f, sh * 0.01f, sw * ButtonPauseWidth, sh * ButtonPauseHeight), TextureButtonPause, StyleButtonPause))
		{
			if (GamePaused)
			{
				Time.timeScale = DefaultTimeScale;
				GamePaused = false;
			}
			else
			{
				// A time scale of 0 halts scaled time and physics steps, but OnGUI still runs, so
				// this button can unpause.
				Time.timeScale = 0;
				GamePaused = true;
			}
		}

		//Button Back
		ButtonBackWidth = 0.08f;
		ButtonBackHeight = 0.15f;
		if (GUI.Button(new Rect(sw * 0.82f, sh * 0.01f, sw * ButtonBackWidth, sh * ButtonBackHeight), TextureButtonBack, StyleButtonBack))
		{
			// Both branches quit; when paused the stored time scale is restored first.
			if (GamePaused == Enter)
			{
				Time.timeScale = DefaultTimeScale;
				Application.Quit();
			}
			else if (!GamePaused)
			{
				Application.Quit();
			}
		}

		//Button Music
		ButtonMusicWidth = 0.08f;
		ButtonMusicHeight = 0.15f;
		if (GUI.Button(new Rect(sw * 0.91f, sh * 0.16f, sw * ButtonMusicWidth, sh * ButtonMusicHeight), TextureButtonMusic, StyleButtonMusic))
		{
			// AudioListener.pause pauses audio globally rather than a single source.
			if (MusicOn)
			{
				AudioListener.pause = true;
				MusicOn = false;
			}
			else if (!MusicOn)
			{
				AudioListener.pause = false;
				MusicOn = true;
			}
		}

		//Button Rate
		ButtonRateWidth = 0.14f;
		ButtonRateHeight = 0.3f;
		if (GUI.Button(new Rect(sw * 0.665f, sh * 0.02f, sw * ButtonRateWidth, sh * ButtonRateHeight), TextureButtonRate, StyleButtonRate))
		{
			if (GamePaused == Enter)
			{
				return;
			}
		}
	}

	public virtual void Awake()
	{
		// Music is assumed on at start; the button only flips this flag and the listener pause
		// together.
		MusicOn = true;
		//Find other scripts
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));

		//Some initializations
		DefaultTimeScale = Time.timeScale;

		//Load textures and scale them according to screen size
		LoadTextures();
		// Must run before ScaleGUITextures, which reads the insets of the references found here.
		InitializeGUITextures();
		ScaleGUITextures();
	}

	public virtual void Update()
	{
		//On Android Device
		if (Application.platform == RuntimePlatform.Android)
		{
			//Reset buttons in every new frame
			BrakePedalTouched = false;
			ArrowLeftTouched = false;
			ButtonTryAgainTouched = false;
			// Each flag, once true, is not overwritten by later touches, so any touch inside a
			// button holds it for the frame; only brake, left arrow and try again are polled.
			Touch[] myTouches = Input.touches;
			int i = 0;
			int myTouchesLength = myTouches.Length;
			while (i < myTouchesLength)
			{
				if (!BrakePedalTouched)
				{
					BrakePedalTouched = GUITextureButtonBrake.HitTest(myTouches[i].position);
				}
				if (!ArrowLeftTouched)
				{
					ArrowLeftTouched = GUITextureButtonArrowLeft.HitTest(myTouches[i].position);
				}
				if (!ButtonTryAgainTouched)
				{
					ButtonTryAgainTouched = GUITextureButtonTryAgain.HitTest(myTouches[i].position);
				}
				i++;
			}
		}
	}

	public virtual void ScaleGUITextures()
	{
		//Scale GUITextures
		float originalWidth = 800;
		// Ratio against an 800-pixel reference width: a 1600-wide screen gives 2, doubling inset
		// width and height while keeping their proportions and the inset position.
		float ratio = Screen.width / originalWidth;
		// Rect is a struct, so the copy is changed and assigned back; without that assignment
		// nothing would change.
		Rect brakeInset = GUITextureButtonBrake.pixelInset;
		brakeInset.width *= ratio;
		brakeInset.height *= ratio;
		GUITextureButtonBrake.pixelInset = brakeInset;
		Rect arrowLeftInset = GUITextureButtonArrowLeft.pixelInset;
		arrowLeftInset.width *= ratio;
		arrowLeftInset.height *= ratio;
		GUITextureButtonArrowLeft.pixelInset = arrowLeftInset;
		Rect tryAgainInset = GUITextureButtonTryAgain.pixelInset;
		tryAgainInset.width *= ratio;
		tryAgainInset.height *= ratio;
		GUITextureButtonTryAgain.pixelInset = tryAgainInset;
	}

	public virtual void LoadTextures()
	{
		// Resources.Load returns null when no asset of that name and type exists under a Resources
		// folder.
		TextureTextGamePaused = (Texture2D)Resources.Load("GamePaused", typeof(Texture2D));
		TextureButtonPause = (Texture2D)Resources.Load("ButtonPause", typeof(Texture2D));
		TextureButtonBack = (Texture2D)Resources.Load("ButtonBack", typeof(Texture2D));
		TextureButtonMusic = (Texture2D)Resources.Load("ButtonMusic", typeof(Texture2D));
		TextureButtonRate = (Texture2D)Resources.Load("ButtonRate", typeof(Texture2D));
	}

	public virtual void InitializeGUITextures()
	{
		// GameObject.Find returns only active objects; a missing name makes GetComponent throw.
		GUITextureButtonBrake = (GUITexture)GameObject.Find("ButtonBrake").GetComponent(typeof(GUITexture));
		GUITextureButtonArrowLeft = (GUITexture)GameObject.Find("ButtonArrowLeft").GetComponent(typeof(GUITexture));
		GUITextureButtonTryAgain = (GUITexture)GameObject.Find("ButtonTryAgain").GetComponent(typeof(GUITexture));
	}

	public virtual void Main()
	{
	}
}
