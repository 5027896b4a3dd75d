using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;


[Serializable]
public class MenuBuildBike : MonoBehaviour
{
	public BikeColorScript bikeColorScript;
	public BikerColorMenuScript bikerColorMenuScript;
	public PassengerColorMenuScript passengerColorMenuScript;

	public GameObject activeCar;
	public GameObject passenger;

	public List<GUITexture>listAllGts;
	public GUITexture gtBtnBack;
	public GUITexture gtBtnNextBike;
	public GUITexture gtBtnPrevBike;
	public GUITexture gtBtnNext;
	public GUITexture gtBtnQuit;
	public GUITexture gtBtnHeads;
	public GUITexture gtBtnPaintBike;
	public GUITexture gtBtnPaintDriver;

	public Text txtBikeInd;

	public int chosenCarInd = 0;
	public int chosenHeadInd = 0;
	public int chosenBodyInd = 0;
	public int chosenPassengerHeadInd = 0;
	public int chosenPassengerBodyInd = 0;

	public Texture textureOneHead;
	public Texture textureTwoHead;
	public int heads;

	WheelCollider wheelFrontWC;

	public int totalNroBikes;

	public GameObject customBike;

	public GameObject wheelFrontA;
	public GameObject wheelFrontB;
	public GameObject wheelFrontC;
	public GameObject wheelColliderFront;

	//the count of the current bike
	public List<GUITexture> listOfIndexTens = new List<GUITexture>();
	public List<GUITexture> listOfIndexOnes = new List<GUITexture>();
	//The size of the bike collection
	public List<GUITexture> listOfTotalTens = new List<GUITexture>();
	public List<GUITexture> listOfTotalOnes = new List<GUITexture>();

	int[] arrayOfDigitsForIndex;
	int index;
	int indexTens;
	int indexOnes;
	int prevIndexTens;
	int prevIndexOnes;

	int[] arrayOfDigitsForTotal;
	int totalTens;
	int totalOnes;
 

	public virtual void Awake ()
	{
		// Turns the frame rate down to 30 for the menu and sets timeScale back to 1, in case a
		// race left the game paused.
		InterstitialAndRating.ShowBanner();
		Time.timeScale = 1;
		Application.targetFrameRate = 30;
		// Music plays unless "MusicOn" is stored as 0; a missing key counts as on.
		if (PlayerPrefs.GetInt("MusicOn",1)!=0)
					Jukebox.PlayMenuBackgroundMusic ();
				else
					Jukebox.PauseMenuBackgroundMusic ();

		customBike = GameObject.Find("CustomBike");

	}

	/// <summary>
	/// Scaling runs once here; running it again would multiply the already scaled insets a second
	/// time.
	/// </summary>
	public virtual void Start ()
	{
		//Scale GUITextures
		ScaleGUITextures ();

		// Finds the wheel parts by child position, not by name, so reordering the children of
		// CustomBike under child 37 or child 29 breaks these lookups.
		wheelFrontA = customBike.transform.GetChild (37).transform.GetChild(1).transform.GetChild (0).gameObject;
		wheelFrontB = customBike.transform.GetChild (37).transform.GetChild(1).transform.GetChild (1).gameObject;
		wheelFrontC = customBike.transform.GetChild (37).transform.GetChild(1).transform.GetChild (2).gameObject;
		wheelColliderFront = customBike.transform.GetChild (29).gameObject;



	}
		
	


	public virtual void Update ()
	{
		//No multitouch on laptops
		if (Application.platform != RuntimePlatform.Android) {
			if (Input.GetKeyDown ("left")) {
				PrevBike ();
			}
			if (Input.GetKeyDown ("right")) {
				NextBike ();
			}


			if (Input.GetKeyDown ("b")) {
				Back ();
			}
			if (Input.GetKeyDown ("n")) {
				Next ();
			}
			if (Input.GetKeyDown ("h")) {
				Heads ();
			}
			if (Input.GetKeyDown ("c")) {
				PaintBike ();
			}
			if (Input.GetKeyDown ("v")) {
				PaintRiderOrPassenger ();
			}


		}

		//Multitouch on devices
		if (Application.platform == RuntimePlatform.Android) {
			foreach (Touch touch in Input.touches) {
				// A button fires only when a touch ends over it, so one tap triggers it once and
				// not on every frame it is held.
				if (gtBtnNextBike.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					NextBike();
				}
				if (gtBtnPrevBike.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					PrevBike();
				}
				if (gtBtnBack.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					Back();
				}
				if (gtBtnNext.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					Next();
				}
				if (gtBtnHeads.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					Heads();
				}
				if (gtBtnPaintBike.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					PaintBike();
				}
				if (gtBtnPaintDriver.HitTest(touch.position) && touch.phase==TouchPhase.Ended)
				{
					PaintRiderOrPassenger();
				}
			}
		}
	}
	public virtual void Heads (){}


	/// <summary>
	/// Always loads the same front wheel sprite; it does not move chosenCarInd or refresh the bike
	/// number.
	/// </summary>
	public virtual void NextBike ()
	{
		wheelFrontA.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Custom/Wheels/WheelFront2");
	}

	public virtual void PrevBike ()
	{
		// Each call grows the three front wheel sprites and the wheel collider by 10 percent more,
		// so two calls give 1.1 × 1.1 = 1.21 times the first size.
		float size = 1.1f;

		float width =  wheelFrontA.transform.localScale.x * size;
		Vector3 scaleA =  wheelFrontA.transform.localScale;
		scaleA.x = width;
		wheelFrontA.transform.localScale = scaleA;
		float height =  wheelFrontA.transform.localScale.y * size;
		Vector3 scaleAnew =  wheelFrontA.transform.localScale;
		scaleAnew.y = height;
		wheelFrontA.transform.localScale = scaleAnew;

		width =  wheelFrontB.transform.localScale.x * size;
		Vector3 scaleB =  wheelFrontB.transform.localScale;
		scaleB.x = width;
		wheelFrontB.transform.localScale = scaleB;
		height =  wheelFrontB.transform.localScale.y * size;
		Vector3 scaleBnew =  wheelFrontB.transform.localScale;
		scaleBnew.y = height;
		wheelFrontB.transform.localScale = scaleBnew;

		width =  wheelFrontC.transform.localScale.x * size;
		Vector3 scaleC =  wheelFrontC.transform.localScale;
		scaleC.x = width;
		wheelFrontC.transform.localScale = scaleC;
		height =  wheelFrontC.transform.localScale.y * size;
		Vector3 scaleCnew =  wheelFrontC.transform.localScale;
		scaleCnew.y = height;
		wheelFrontC.transform.localScale = scaleCnew;

		WheelCollider wfc = (WheelCollider)wheelColliderFront.GetComponent(typeof(WheelCollider)); 
		// The suspension travel grows in step with the radius to keep the wheel in proportion.
		wfc.radius = wfc.radius * size;
		wfc.suspensionDistance = wfc.suspensionDistance * size;
	}

	public virtual void Back (){
		LoadingScreen.Show();
		// The chosen bike is saved before the scene load, because this object is destroyed with
		// the scene.
		PlayerPrefs.SetInt("ChosenCar",chosenCarInd);
		System.GC.Collect ();
		SceneManager.LoadScene("MenuSelectTrack");
	}

	public virtual void Next (){
		LoadingScreen.Show();
		PlayerPrefs.SetInt("ChosenCar",chosenCarInd);
		System.GC.Collect ();
		// Track scenes are named by their number, so ChosenTrack 3 loads the scene called "3";
		// with no stored value, scene "0" is loaded.
		SceneManager.LoadScene(PlayerPrefs.GetInt("ChosenTrack",0).ToString());
	}



	public virtual void InitHeads (){
	}


	public virtual GameObject InstantiateCar (int chosenCarInd){
		Vector3 pos = Vector3.zero;

		// Vertical offsets for bikes whose models sit higher or lower; any other index stays at
		// zero height.
		if (chosenCarInd == 22 || chosenCarInd == 25 || chosenCarInd == 31)
			pos = new Vector3(0, 0.2f, 0);
		else if (chosenCarInd == 27)
			pos = new Vector3(0, 0, 0);
		else if (chosenCarInd == 26 || chosenCarInd == 33)
			pos = new Vector3(0, -0.2f, 0);
		else if (chosenCarInd == 28 || chosenCarInd == 29 || chosenCarInd == 24)
			pos = new Vector3(0, -0.4f, 0);

		GameObject car = (GameObject)Instantiate(ResourceBikePrefabs.Instance.listBikes[chosenCarInd], pos, Quaternion.identity);

		passenger = car.transform.GetChild(1).gameObject;

		car.transform.SetParent(activeCar.transform);

		car.SetActive(true);

		//Set the brake so that the bike doesn't move
		WheelCollider wc = (WheelCollider)car.transform.Find("WheelColliderFront").GetComponent(typeof(WheelCollider));
		if (wc != null)
			wc.brakeTorque = 50;


		System.GC.Collect ();

		return car;
	}


	/// <summary>
	/// Layout is designed for 800×480; each inset is stretched by the screen ratio, so on 1600×960
	/// a 100×50 inset becomes 200×100. Only width and height are scaled, not the position.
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

	public virtual void PaintBike ()
	{
		LoadingScreen.Show();
		PlayerPrefs.SetInt("ChosenCar",chosenCarInd);
		string chosenTrack = PlayerPrefs.GetInt("ChosenTrack",0).ToString();
		SceneManager.LoadScene("MenuPaintBike");
		System.GC.Collect ();
	}

	public virtual void PaintRiderOrPassenger ()
	{
		LoadingScreen.Show();
		PlayerPrefs.SetInt("ChosenCar",chosenCarInd);
		string chosenTrack = PlayerPrefs.GetInt("ChosenTrack",0).ToString();
		SceneManager.LoadScene("MenuPaintDriver");
		System.GC.Collect ();
	}

	/// <summary>
	/// Shows the bike number as digit images; each list holds one image per digit 0 to 9, indexed
	/// by the digit.
	/// </summary>
	public virtual void InitBikeInd ()
	{
		//Initialize the single count
		listOfIndexTens [0].enabled = false;
		listOfIndexOnes [0].enabled = false;

		//Instantiate the array to prep for digit splits
		arrayOfDigitsForIndex = new int[2];

		//Set the current count with an initial value of 
		//the chosenCarInd plus 1 because the first bike is 1
		//and not 0 as it is the chosen bike from the menu
		UpdateBikeInd ();

		//Initialize the total count
		listOfTotalTens [0].enabled = false;
		listOfTotalOnes [0].enabled = false;

		//Instantiate the array to prep for digit splits
		arrayOfDigitsForTotal = new int[2];

		//Start the total count
		int tempTotal = totalNroBikes;

		//Start the for loop to split the number of bikes in the gallery
		for (int i = 0; i < 2; i++) {
			arrayOfDigitsForTotal[i] = tempTotal % 10; // Get the remainder of dividing by 10 and assign it to the current array position
			tempTotal = tempTotal / 10;                // Integer divide the number to inch the loop further along
		}

		totalOnes = arrayOfDigitsForTotal [0];
		totalTens = arrayOfDigitsForTotal [1];

		// For 24 bikes the split gives ones = 4 and tens = 2, so images 2 and 4 are enabled.
		listOfTotalTens [totalTens].enabled = true;
		listOfTotalOnes [totalOnes].enabled = true;
	}

	/// <summary>
	/// Shows chosenCarInd + 1; for bike index 11 the number is 12, so the tens image 1 and ones
	/// image 2 are enabled.
	/// </summary>
	public virtual void UpdateBikeInd ()
	{
		//Set the current count with an initial value of 
		//the chosenCarInd plus 1 because the first bike is 1
		//and not 0 as it is the chosen bike from the menu
		index = chosenCarInd + 1;

		//Doing the same trick splitting the digits
		int tempIndex = index;
		for (int i = 0; i < 2; i++) {
			arrayOfDigitsForIndex[i] = tempIndex % 10; // Get the remainder of dividing by 10 and assign it to the current array position
			tempIndex = tempIndex / 10;                // Integer divide the number to inch the loop further along
		}

		indexOnes = arrayOfDigitsForIndex [0];
		indexTens = arrayOfDigitsForIndex [1];
		
		//Disable the previously shown digits
		listOfIndexTens [prevIndexTens].enabled = false;
		listOfIndexOnes [prevIndexOnes].enabled = false;

		listOfIndexTens [indexTens].enabled = true;
		listOfIndexOnes [indexOnes].enabled = true;

		prevIndexTens = indexTens;
		prevIndexOnes = indexOnes;

		//No leading zero for single digit counts
		if (index < 10)
			listOfIndexTens [indexTens].enabled = false;
	}

	public virtual void Main (){
		
	}
}
