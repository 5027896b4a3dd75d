/*
 * Runs a menu where the player cycles through four engine sounds for the bike saved under
 * "ChosenCar" and sees a gauge needle that follows a slider. Awake reads the saved car and its
 * saved sound, fills both labels and copies the slider and handle style sizes. Start then scales
 * those styles and the GUITextures from an 800x480 layout to the current screen. OnGUI draws the
 * slider, the optional loading texture and the rotated needle every GUI pass. BtnUp and BtnDown
 * wrap the choice around the list, save it per car and restart the engine preview, while BtnBack
 * and BtnNext load another scene.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class MenuEngineSound : MonoBehaviour {



	public EnginePreviewerMenuJS enginePreviewerMenuJS;

	public int chosenCarInd;

	/// <summary>
	/// Unscaled style sizes copied in Awake, so that Start can multiply from these originals after
	/// overwriting the live style sizes.
	/// </summary>
	private float  styleSliderFixedWidth;
	private float  styleSliderFixedHeight;
	private float  styleHandleFixedWidth;
	private float  styleHandleFixedHeight;
	public float hSliderValue;
	public float scaleRatioX;
	public float scaleRatioY;
	
	public List<GUITexture> listAllGts;


	public Text txtEngineSoundNumber;
	public Text txtEngineSound;
	public List<string> listAllEngineSoundStrs;

	//Holders for 'loading' string
	public Texture2D txtLoadingWindow;
	public bool drawLoadingWindow = false;
	public int chosenEngineSound = 0;

	//needle
	public Texture2D gaugeNeedleTexture;
	public float rotationAngleNeedle;
	
	//Slider
	//Set style to the default, otherwise the style will carry over to the main game.
	public GUIStyle GUIStyleSlider;
	public GUIStyle GUIStyleHandle;


	public virtual void Awake ()
	{
		Application.targetFrameRate = 30;

		Jukebox.PauseMenuBackgroundMusic ();
		//Turn Sfx on
		PlayerPrefs.SetInt("SfxOn",1);


		chosenCarInd = PlayerPrefs.GetInt("ChosenCar",0);
		// The key ends with the car index, so each bike keeps its own sound; with nothing saved
		// the default 1 selects the second list entry.
		chosenEngineSound = PlayerPrefs.GetInt("ChosenEngineSoundForChosenCar"+chosenCarInd, 1);


		listAllEngineSoundStrs = new List<string> {"Stroke 2", "Stroke 4", "Sportbike", "Chopper"};

		// Shown one-based against the list size, e.g. index 2 reads "3/4".
		txtEngineSoundNumber.text = (chosenEngineSound + 1) + "/" + listAllEngineSoundStrs.Count;
		txtEngineSound.text = listAllEngineSoundStrs[chosenEngineSound];

		styleSliderFixedWidth = GUIStyleSlider.fixedWidth;
		styleSliderFixedHeight = GUIStyleSlider.fixedHeight;
		styleHandleFixedWidth = GUIStyleHandle.fixedWidth;
		styleHandleFixedHeight = GUIStyleHandle.fixedHeight;

		rotationAngleNeedle = -90;
	}



	//Draw GUI
	public virtual void OnGUI () {
		//The counter
		hSliderValue = GUI.HorizontalSlider (new Rect(165*scaleRatioX, 355*scaleRatioY, GUIStyleSlider.fixedWidth, GUIStyleSlider.fixedHeight), hSliderValue, 0, 1, GUIStyleSlider, GUIStyleHandle);




		//Loading window
		if (drawLoadingWindow==true)
			GUI.DrawTexture(new Rect(300*scaleRatioX, 175*scaleRatioY, 200*scaleRatioX, 100*scaleRatioY), txtLoadingWindow);



		//The needle
		float scaleX = Screen.width/800f;
		float scaleY = Screen.height/480f;
		float needleTexWidth = 128;
		float needleTexHeight = 32;
		float needleWidth = needleTexWidth*scaleX;
		float needleHeight = needleTexHeight*scaleY;
		float needleXPos = 0.349f;
		float needleYPos = 0.465f;
		float needleOffset = 13;
		float needleOffsetScaled = needleOffset*scaleX;

		// Maps the slider's 0..1 range onto -90..245 degrees; e.g. 0.5 gives 0.5*335-90 = 77.5.
		rotationAngleNeedle = (hSliderValue*335)-90;

		//Keep the needle from going below its starting angle
		if (rotationAngleNeedle < -90)
			rotationAngleNeedle = -90;

		
		//Set the pivot point properly using the needle width
		Vector2 pivotPoint = new Vector2(Screen.width*needleXPos+needleWidth-needleOffsetScaled, Screen.height*needleYPos+needleHeight/2f);
		// This rotates the GUI matrix for every draw after it, so it has to follow the slider and
		// loading texture to leave them unrotated.
		GUIUtility.RotateAroundPivot(rotationAngleNeedle, pivotPoint);
		
		GUI.DrawTexture(new Rect(Screen.width*needleXPos, Screen.height*needleYPos, needleWidth, needleHeight), gaugeNeedleTexture, ScaleMode.ScaleToFit);
	}

	public virtual void Start ()
	{
		InterstitialAndRating.ShowInterstitial();

		InterstitialAndRating.ShowBanner();

		// Same 800x480 reference as OnGUI; e.g. a 1600x960 screen gives 2 on both axes.
		scaleRatioX = (float)Screen.width/800;
		scaleRatioY = (float)Screen.height/480;
		GUIStyleSlider.fixedWidth = styleSliderFixedWidth*scaleRatioX;
		GUIStyleSlider.fixedHeight = styleSliderFixedHeight*scaleRatioY;
		GUIStyleHandle.fixedWidth = styleHandleFixedWidth*scaleRatioX;
		GUIStyleHandle.fixedHeight = styleHandleFixedHeight*scaleRatioY;

		//Scale GUITextures
		ScaleGUITextures ();

		hSliderValue = 0;

	}

	public virtual void Update ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		//Multitouch on devices
		if (Application.platform == RuntimePlatform.Android) {
			foreach (Touch touch in Input.touches) {
				
			}
		}
	}

	public virtual void BtnBack ()
	{
		// OnGUI reads this flag to draw the loading texture.
		drawLoadingWindow = true;

		System.GC.Collect ();
		SceneManager.LoadScene("MenuSelectBike");
	}
		
	public virtual void BtnNext ()
	{
		drawLoadingWindow = true;
		
		System.GC.Collect ();
		//	Loads the chosen track
		SceneManager.LoadScene(PlayerPrefs.GetInt("ChosenTrack",0).ToString());
	}

	public virtual void BtnUp ()
	{
		// The preview is stopped before the index changes and started again only after the new
		// choice is saved and shown.
		enginePreviewerMenuJS.StopEngine();
		chosenEngineSound++;
		// Wraps past the end, so index 3 goes back to 0.
		if (chosenEngineSound > listAllEngineSoundStrs.Count-1)
			chosenEngineSound = 0;
		txtEngineSound.text = listAllEngineSoundStrs[chosenEngineSound];
		PlayerPrefs.SetInt("ChosenEngineSoundForChosenCar"+chosenCarInd, chosenEngineSound);
		txtEngineSoundNumber.text = (chosenEngineSound + 1) + "/" + listAllEngineSoundStrs.Count;
		enginePreviewerMenuJS.StartEngine();
	}

	public virtual void BtnDown ()
	{
		enginePreviewerMenuJS.StopEngine();
		chosenEngineSound--;
		// Wraps below zero, so index 0 goes to the last entry, 3.
		if (chosenEngineSound < 0)
			chosenEngineSound = listAllEngineSoundStrs.Count-1;
		txtEngineSound.text = listAllEngineSoundStrs[chosenEngineSound];
		PlayerPrefs.SetInt("ChosenEngineSoundForChosenCar"+chosenCarInd, chosenEngineSound);
		txtEngineSoundNumber.text = (chosenEngineSound + 1) + "/" + listAllEngineSoundStrs.Count;
		enginePreviewerMenuJS.StartEngine();
	}



	/// <summary>
	/// Multiplies each texture's pixelInset width and height by the screen-to-800x480 ratios,
	/// leaving its position as is; e.g. a 100 wide inset on a 1280 wide screen becomes 160. Each
	/// call multiplies again, so it runs once, from Start.
	/// </summary>
	public virtual void ScaleGUITextures ()
	{
		float fixedWidth = 800;
		float ratioX = (float)Screen.width/fixedWidth;
		
		float fixedHeight = 480;
		float ratioY = (float)Screen.height/fixedHeight;
		foreach (GUITexture gt in listAllGts) {
			//(UNITY 5 version)
			float newWidth = gt.pixelInset.width * ratioX;
			Rect rectWidth = gt.pixelInset;
			rectWidth.width = newWidth;
			gt.pixelInset = rectWidth;
			
			//(UNITY 5 version)
			float newHeight = gt.pixelInset.height * ratioY;
			Rect rectHeight = gt.pixelInset;
			rectHeight.height = newHeight;
			gt.pixelInset = rectHeight;
		}
	}

	public virtual void Main (){}
}
