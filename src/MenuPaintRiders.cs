/*
 * Sets up and runs a menu scene for customizing a bike and its two riders, a driver and a
 * passenger. Awake starts or pauses menu music from a stored setting, reads the chosen bike and
 * the "Heads" value, finds each bike and rider sub-menu component by GameObject name, and calls
 * InstantiateAndActivate for the chosen bike. Start then shows an interstitial, hides the banner,
 * computes scale ratios against an 800x480 layout and runs the init steps in a fixed order.
 * InitBikeAndRiders loads every stored rider part index and passes only the set matching each
 * rider's stored gender to the sub-menus. OnGUI draws three RGB sliders every GUI event, plus
 * optional info and loading windows.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public partial class MenuPaintRiders : MonoBehaviour {
	
	/// <summary>
	/// Bike sub-menu references, filled in Awake by GameObject.Find on the exact object name; if an
	/// object is missing or inactive, Find returns null and the GetComponent call on it throws.
	/// </summary>
	public BikeColorScript bikeColorScript;
	public BikeSettingsScript bikeSettingsScript;
	public BikeTailScript bikeTailScript;
	public BikeMirrorScript bikeMirrorScript;
	public BikeHeadlightScript bikeHeadlightScript;

	/// <summary>
	/// A single set of driver menus serves both genders; InitBikeAndRiders passes each Init the
	/// gender together with that gender's stored indices.
	/// </summary>
	public DriverHelmetMenu driverHelmetMenu;
	public DriverNoHelmetHeadMenu driverNoHelmetHeadMenu;
	public DriverNoHelmetHairMenu driverNoHelmetHairMenu;
	public DriverNoHelmetHatMenu driverNoHelmetHatMenu;
	public DriverNoHelmetGlassesMenu driverNoHelmetGlassesMenu;
	public DriverBodyUpperMenu driverBodyUpperMenu;
	public DriverBodyLowerMenu driverBodyLowerMenu;
	public DriverBodySocksMenu driverBodySocksMenu;
	public DriverBodyShoesMenu driverBodyShoesMenu;

	/// <summary>
	/// Passenger counterparts of the driver menus; unlike those, most of their Init calls also
	/// receive heads and the passenger GameObject.
	/// </summary>
	public PassengerHelmetMenu passengerHelmetMenu;
	public PassengerNoHelmetHeadMenu passengerNoHelmetHeadMenu;
	public PassengerNoHelmetHairMenu passengerNoHelmetHairMenu;
	public PassengerNoHelmetHatMenu passengerNoHelmetHatMenu;
	public PassengerNoHelmetGlassesMenu passengerNoHelmetGlassesMenu;
	public PassengerBodyUpperMenu passengerBodyUpperMenu;
	public PassengerBodyLowerMenu passengerBodyLowerMenu;
	public PassengerBodySocksMenu passengerBodySocksMenu;
	public PassengerBodyShoesMenu passengerBodyShoesMenu;
	public RiderPositions riderPositions;

	public Camera cam;
	
	public List <GUITexture> listAllGts;
	public List <GUITexture> listPartNumberBtnGts;

	/// <summary>
	/// Read from the "ChosenCar" key with default 0; passed to InstantiateAndActivate, to the bike
	/// menus and to the upper and lower body menus.
	/// </summary>
	public int chosenCarInd;
	
	public int helmetIsOnDrvMale;//0 if male driver is wearing helmet, 1 if not
	public int helmetIsOnDrvFemale;//0 if female driver is wearing helmet, 1 if not
	public int helmetIsOnPassMale;// 0 if male passenger is wearing helmet, 1 if not
	public int helmetIsOnPassFemale;//0 if female passenger is wearing helmet, 1 if not
	public int hairOrHatIsOnDrvMale;// 0 if male driver is wearing hair, 1 if he is wearing hat
	public int hairOrHatIsOnDrvFemale;// 0 if female driver is wearing hair, 1 if she is wearing hat
	public int hairOrHatIsOnPassMale;// 0 if passenger is wearing hair, 1 if he is wearing hat
	public int hairOrHatIsOnPassFemale;// 0 if female passenger is wearing hair, 1 if she is wearing hat

	/// <summary>
	/// Stored part indices, nine per rider and gender, 36 in all; all are loaded, but only the nine
	/// matching the stored gender reach the menus.
	/// </summary>
	public int chosenHelmetIndDrvMale;
	public int chosenNoHelmetHeadIndDrvMale;
	public int chosenNoHelmetHairIndDrvMale;
	public int chosenNoHelmetHatIndDrvMale;
	public int chosenNoHelmetGlassesIndDrvMale;
	public int chosenBodyUpperIndDrvMale;
	public int chosenBodyLowerIndDrvMale;
	public int chosenBodySocksIndDrvMale;
	public int chosenBodyShoesIndDrvMale;
	public int chosenHelmetIndDrvFemale;
	public int chosenNoHelmetHeadIndDrvFemale;
	public int chosenNoHelmetHairIndDrvFemale;
	public int chosenNoHelmetHatIndDrvFemale;
	public int chosenNoHelmetGlassesIndDrvFemale;
	public int chosenBodyUpperIndDrvFemale;
	public int chosenBodyLowerIndDrvFemale;
	public int chosenBodySocksIndDrvFemale;
	public int chosenBodyShoesIndDrvFemale;	
	public int chosenHelmetIndPassMale;
	public int chosenNoHelmetHeadIndPassMale;
	public int chosenNoHelmetHairIndPassMale;
	public int chosenNoHelmetHatIndPassMale;
	public int chosenNoHelmetGlassesIndPassMale;
	public int chosenBodyUpperIndPassMale;
	public int chosenBodyLowerIndPassMale;
	public int chosenBodySocksIndPassMale;
	public int chosenBodyShoesIndPassMale;
	public int chosenHelmetIndPassFemale;
	public int chosenNoHelmetHeadIndPassFemale;
	public int chosenNoHelmetHairIndPassFemale;
	public int chosenNoHelmetHatIndPassFemale;
	public int chosenNoHelmetGlassesIndPassFemale;
	public int chosenBodyUpperIndPassFemale;
	public int chosenBodyLowerIndPassFemale;
	public int chosenBodySocksIndPassFemale;
	public int chosenBodyShoesIndPassFemale;

	// 0 if male rider is chosen, 1 if female rider is chosen
	public int chosenDrvMaleOrFemale;
	/// <summary>
	/// Same 0/1 meaning as chosenDrvMaleOrFemale; read from "MaleOrFemalePassenger" with default 0.
	/// </summary>
	public int chosenPassMaleOrFemale;

	/// <summary>
	/// Compared against the stored gender values; a stored value other than 0 or 1 matches neither
	/// branch in InitBikeAndRiders, so none of that rider's menus get Init.
	/// </summary>
	int _MALE = 0; // 0 male 1 female
	int _FEMALE = 1;

	// currentInd, which one of the array element is selected at this moment
	int currentHeadPartInd;
	/// <summary>
	/// Counterparts of currentHeadPartInd for each sub-part type.
	/// </summary>
	int currentNoHelmetHeadPartInd;
	int currentNoHelmetHairPartInd;
	int currentNoHelmetHatPartInd;
	int currentNoHelmetGlassesPartInd;
	int currentBodyUpperPartInd;
	int currentBodyLowerPartInd;
	int currentBodySocksPartInd;
	int currentBodyShoesPartInd;

	/// <summary>
	/// Holds _DRIVER or _PASSENGER; InitBikeAndRiders resets it to _DRIVER before InitDriver and
	/// InitPassenger.
	/// </summary>
	public int currentCharacterInd;
	int _DRIVER = 0; // 0 driver, 1 passenger
	int _PASSENGER = 1; // 0 driver, 1 passenger

	/// <summary>
	/// Main parts use 0 to 2, and the sub-part constants below continue at 3 to 6 and 7 to 10, so
	/// no two part types share a value.
	/// </summary>
	public int currentMainPartInd; // part types, like head, body, helmet, hair, hat, glasses, body upper
	int _HEAD = 0;
	int _BODY = 1;
	int _NO_HELMET = 2;
	
	public int currentNoHelmetSubPartInd;
	int _NO_HELMET_HEAD = 3;
	int _NO_HELMET_HAIR = 4;
	int _NO_HELMET_HAT = 5;
	int _NO_HELMET_GLASSES = 6;

	public int currentBodySubPartInd;
	int _BODY_UPPER = 7;
	int _BODY_LOWER = 8;
	int _BODY_SOCKS = 9;
	int _BODY_SHOES = 10;

	Color normalPartNumberColor;
	Color darkenedPartNumberColor;

	float styleSliderFixedWidth;
	float styleSliderFixedHeight;
	float styleHandleFixedWidth;
	float styleHandleFixedHeight;
	
// color slider values, range from 0 to 1
	public float hSliderValueRed;
	public float hSliderValueGreen;
	public float hSliderValueBlue;
	
	float styleInfoFixedWidth;
	float styleInfoFixedHeight;
	float styleInfoFont;

	public GUIStyle GUIStyleSlider;
	public GUIStyle GUIStyleHandle;
	public GUIStyle GUIStyleInfo;
	public GUIStyle GUIStyleInfoBtn;
	

	/// <summary>
	/// Screen size divided by the 800x480 layout; for example a 1280x720 screen gives 1.6 and 1.5,
	/// so x = 430 lands at 688 pixels.
	/// </summary>
	public float scaleRatioX; // calculate the size of the display, so we can scale, or make fixed size of elements
	public float scaleRatioY;
	
	public Texture2D txtInfoWindow;
	public bool drawInfoWindow;
	public string strInfo;
	public Texture2D txtBtnInfo;
	
	/// <summary>
	/// Drawn in OnGUI while drawLoadingWindow is true.
	/// </summary>
	public Texture2D txtLoadingWindow;// this is a window with texture, saying Loading...
	public bool drawLoadingWindow;

	public GameObject car;	

	public bool partNumberPressed;
	
	/// <summary>
	/// Read from "Heads" with default 1 and passed only to the passenger menus, except the socks
	/// menu.
	/// </summary>
	public int heads;
	public GameObject driver;
	public GameObject passenger;

	public List <Button>listBtns;
	
	public List <ColorBlock> listBtnColorBlocks;

	public Button btnDriver;
	public Button btnPassenger;
	public Text btnPassengerText;

	ColorBlock btnDriverColorBlock;
	ColorBlock btnPassengerColorBlock;

	public Button btnHead;
	public Button btnBody;
	public Button btnNoHelmet;
	public Button btnNoHelmetHead;
	public Button btnNoHelmetHair;
	public Button btnNoHelmetHat;
	public Button btnNoHelmetGlasses;
	public Button btnBodyUpper;
	public Button btnBodyLower;
	public Button btnBodySocks;
	public Button btnBodyShoes;
	public Button btnMaleOrFemale;
	public Text btnMaleOrFemaleText;
	
	ColorBlock btnHeadColorBlock;
	ColorBlock btnBodyColorBlock;
	ColorBlock btnNoHelmetColorBlock;
	ColorBlock btnNoHelmetHeadColorBlock;
	ColorBlock btnNoHelmetHairColorBlock;
	ColorBlock btnNoHelmetHatColorBlock;
	ColorBlock btnNoHelmetGlassesColorBlock;
	ColorBlock btnBodyUpperColorBlock;
	ColorBlock btnBodyLowerColorBlock;
	ColorBlock btnBodySocksColorBlock;
	ColorBlock btnBodyShoesColorBlock;
	ColorBlock btnGenderColorBlock;
	
	/// <summary>
	/// Numbered 0 to 13 in the same order as the fourteen button fields above, from btnDriver to
	/// btnMaleOrFemale.
	/// </summary>
	int _BTN_DRIVER = 0;
	int _BTN_PASSENGER = 1;
	int _BTN_HEAD = 2;
	int _BTN_BODY = 3;
	int _BTN_NO_HELMET = 4;
	int _BTN_NO_HELMET_HEAD = 5;
	int _BTN_NO_HELMET_HAIR = 6;
	int _BTN_NO_HELMET_HAT = 7;
	int _BTN_NO_HELMET_GLASSES = 8;
	int _BTN_BODY_UPPER = 9;
	int _BTN_BODY_LOWER = 10;
	int _BTN_BODY_SOCKS = 11;
	int _BTN_BODY_SHOES = 12;
	int _BTN_NO_HELMET_GENDER = 13;

	/// <summary>
	/// Button tints in the normal, highlighted and pressed states.
	/// </summary>
	public Color btnColorNormal;
	public Color btnColorHighLighted;
	public Color btnColorPressed;
	
	/// <summary>
	/// Set to true in Awake.
	/// </summary>
	public bool btnPartNumberAvailable;
	
	public Text txtArrows;//information on the screen is above the bottom arrow buttons
	public Button btnArrowsPrev;//arrows to change part number
	public Button btnArrowsNext;
	
	/// <summary>
	/// Read in InitBikeAndRiders for vehicleType and handed to riderPositions, so it must be
	/// non-null by the time Start runs.
	/// </summary>
	public CarScript carScript;
	
	/// <summary>
	/// Unity calls Awake before Start, so every menu reference found here is ready when Start calls
	/// InitBikeAndRiders.
	/// </summary>
	public virtual void Awake () {
		Application.targetFrameRate = 30; // limit target frame rate to 30
		
		//===================music settings
		
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0) {
			Jukebox.PlayMenuBackgroundMusic();
		} else {
			Jukebox.PauseMenuBackgroundMusic();
		}
		
		//=============get chosen car
		
		chosenCarInd = PlayerPrefs.GetInt("ChosenCar", 0);
		// Loaded here in Awake because the passenger Init calls made from Start need it.
		heads = PlayerPrefs.GetInt("Heads", 1);

		//========= init all menu scripts
// these scripts manage all part numbers in this GameScene
		bikeColorScript = (BikeColorScript) GameObject.Find("BikeColorScript").GetComponent(typeof(BikeColorScript));
		bikeSettingsScript = (BikeSettingsScript) GameObject.Find("BikeSettingsScript").GetComponent(typeof(BikeSettingsScript));
		bikeTailScript = (BikeTailScript) GameObject.Find("BikeTailScript").GetComponent(typeof(BikeTailScript));
		bikeMirrorScript = (BikeMirrorScript) GameObject.Find("BikeMirrorScript").GetComponent(typeof(BikeMirrorScript));
		bikeHeadlightScript = (BikeHeadlightScript) GameObject.Find("BikeHeadlightScript").GetComponent(typeof(BikeHeadlightScript));
		driverHelmetMenu = (DriverHelmetMenu) GameObject.Find("DriverHelmetMenu").GetComponent(typeof(DriverHelmetMenu));
		driverNoHelmetHeadMenu = (DriverNoHelmetHeadMenu) GameObject.Find("DriverNoHelmetHeadMenu").GetComponent(typeof(DriverNoHelmetHeadMenu));
		driverNoHelmetHairMenu = (DriverNoHelmetHairMenu) GameObject.Find("DriverNoHelmetHairMenu").GetComponent(typeof(DriverNoHelmetHairMenu));
		driverNoHelmetHatMenu = (DriverNoHelmetHatMenu) GameObject.Find("DriverNoHelmetHatMenu").GetComponent(typeof(DriverNoHelmetHatMenu));
		driverNoHelmetGlassesMenu = (DriverNoHelmetGlassesMenu) GameObject.Find("DriverNoHelmetGlassesMenu").GetComponent(typeof(DriverNoHelmetGlassesMenu));
		
		driverBodyUpperMenu = (DriverBodyUpperMenu) GameObject.Find("DriverBodyUpperMenu").GetComponent(typeof(DriverBodyUpperMenu));
		driverBodyLowerMenu = (DriverBodyLowerMenu) GameObject.Find("DriverBodyLowerMenu").GetComponent(typeof(DriverBodyLowerMenu));
		driverBodySocksMenu = (DriverBodySocksMenu) GameObject.Find("DriverBodySocksMenu").GetComponent(typeof(DriverBodySocksMenu));
		driverBodyShoesMenu = (DriverBodyShoesMenu) GameObject.Find("DriverBodyShoesMenu").GetComponent(typeof(DriverBodyShoesMenu));
		passengerHelmetMenu = (PassengerHelmetMenu) GameObject.Find("PassengerHelmetMenu").GetComponent(typeof(PassengerHelmetMenu));
		passengerNoHelmetHeadMenu = (PassengerNoHelmetHeadMenu) GameObject.Find("PassengerNoHelmetHeadMenu").GetComponent(typeof(PassengerNoHelmetHeadMenu));
		passengerNoHelmetHairMenu = (PassengerNoHelmetHairMenu) GameObject.Find("PassengerNoHelmetHairMenu").GetComponent(typeof(PassengerNoHelmetHairMenu));
		passengerNoHelmetHatMenu = (PassengerNoHelmetHatMenu) GameObject.Find("PassengerNoHelmetHatMenu").GetComponent(typeof(PassengerNoHelmetHatMenu));
		passengerNoHelmetGlassesMenu = (PassengerNoHelmetGlassesMenu) GameObject.Find("PassengerNoHelmetGlassesMenu").GetComponent(typeof(PassengerNoHelmetGlassesMenu));
		passengerBodyUpperMenu = (PassengerBodyUpperMenu) GameObject.Find("PassengerBodyUpperMenu").GetComponent(typeof(PassengerBodyUpperMenu));
		passengerBodyLowerMenu = (PassengerBodyLowerMenu) GameObject.Find("PassengerBodyLowerMenu").GetComponent(typeof(PassengerBodyLowerMenu));
		passengerBodySocksMenu = (PassengerBodySocksMenu) GameObject.Find("PassengerBodySocksMenu").GetComponent(typeof(PassengerBodySocksMenu));
		passengerBodyShoesMenu = (PassengerBodyShoesMenu) GameObject.Find("PassengerBodyShoesMenu").GetComponent(typeof(PassengerBodyShoesMenu));
		riderPositions = (RiderPositions) GameObject.Find("RiderPositions").GetComponent(typeof(RiderPositions));
		
		// Runs after every menu reference is assigned and before any Init call, which happens
		// later in Start.
		InstantiateAndActivate(chosenCarInd);
		
		btnPartNumberAvailable = true;
		
		// Text shown as a label inside the info window when drawInfoWindow is true.
		strInfo = "RGB color system is a way to produce colors in computer. Create color by changing " +
			"the red, green and blue component of the color. \n\nTo create brighter color, set sliders " +
				"more to the right. To create white, set all sliders to the far right. To create darker color, " +
				"set sliders more to the left. To create black, set all sliders to the far left.";
	}

	/// <summary>
	/// IMGUI can call this several times per frame, once for each event; each slider takes its
	/// current value and returns the new one, so the fields keep the user's drag between calls.
	/// </summary>
	public virtual void OnGUI () {
		
		// red, green and blue color sliders, values from 0 to 1
		
		hSliderValueRed = GUI.HorizontalSlider(new Rect(430 * scaleRatioX
			, (192) * scaleRatioY
			, GUIStyleSlider.fixedWidth
			, GUIStyleSlider.fixedHeight), hSliderValueRed, 0, 1, GUIStyleSlider, GUIStyleHandle);
		
		// The three sliders share x = 430 and sit 63 layout units apart vertically (192, 255,
		// 318), each scaled by scaleRatioY.
		hSliderValueGreen = GUI.HorizontalSlider(new Rect(430 * scaleRatioX
			, (255) * scaleRatioY
			, GUIStyleSlider.fixedWidth
			, GUIStyleSlider.fixedHeight), hSliderValueGreen, 0, 1, GUIStyleSlider, GUIStyleHandle);
		
		hSliderValueBlue = GUI.HorizontalSlider(new Rect(430 * scaleRatioX
			, (318) * scaleRatioY
			, GUIStyleSlider.fixedWidth
			, GUIStyleSlider.fixedHeight), hSliderValueBlue, 0, 1, GUIStyleSlider, GUIStyleHandle);
		
		// Drawn after the sliders, so the window appears on top of them.
		if(drawInfoWindow){ // window with texture, with information
			GUI.DrawTexture(new Rect(248 * scaleRatioX, 60 * scaleRatioY, 375 * scaleRatioX, 375 * scaleRatioY), txtInfoWindow);
			GUI.Label(new Rect(270 * scaleRatioX, 80 * scaleRatioY, 100, 50), strInfo, GUIStyleInfo);
			// The close button sits at the window's lower-right corner; both are scaled by the
			// same ratios.
			if(GUI.Button(new Rect(545 * scaleRatioX, 355 * scaleRatioY, 70 * scaleRatioX, 70 * scaleRatioY),
				              txtBtnInfo, GUIStyleInfoBtn)){
				// Hides the window from the next OnGUI pass on.
				drawInfoWindow = false; // close the window
			}
		}
		
		// Drawn last, so it covers the sliders and the info window.
		if(drawLoadingWindow){ // loading window
			GUI.DrawTexture(new Rect(300 * scaleRatioX, 175 * scaleRatioY, 200 * scaleRatioX, 100 * scaleRatioY), txtLoadingWindow);
		}
	}

	/// <summary>
	/// The order matters: scale ratios are set first, then styles and textures, then the bike and
	/// rider state, then the button colors and header buttons.
	/// </summary>
	public virtual void Start () {
		InterstitialAndRating.ShowInterstitial();
		InterstitialAndRating.HideBanner();
		
		// The float literals force float division; integer division would give 1 on a 1280-wide
		// screen instead of 1.6.
		scaleRatioX = Screen.width / 800.0f;
		scaleRatioY = Screen.height / 480.0f;
		
		InitGUIStyleObjects();
		ScaleGUITextures();
		InitBikeAndRiders();
		InitPartNumberButtonColors();
		InitHeaderBtns();
	}

// all the part numbers are initialized
	public virtual void InitBikeAndRiders () {
		// Male driver keys have no role or gender word ("ChosenHead"), female keys add "Female",
		// and passenger keys add "Passenger"; these key names must stay in step with whatever code
		// writes them.
		chosenHelmetIndDrvMale = PlayerPrefs.GetInt("ChosenHead", 0);
		chosenNoHelmetHeadIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHairInd", 0);
		chosenNoHelmetHatIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetGlassesInd", 0);
		chosenBodyUpperIndDrvMale = PlayerPrefs.GetInt("ChosenBodyUpperInd", 0);
		chosenBodyLowerIndDrvMale = PlayerPrefs.GetInt("ChosenBodyLowerInd", 0);
		chosenBodySocksIndDrvMale = PlayerPrefs.GetInt("ChosenBodySocksInd", 0);
		chosenBodyShoesIndDrvMale = PlayerPrefs.GetInt("ChosenBodyShoesInd", 0);
		// Same nine keys as the male driver, each with "Female" inserted after "Chosen".
		chosenHelmetIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleHead", 0);
		chosenNoHelmetHeadIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHairInd", 0);
		chosenNoHelmetHatIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetGlassesInd", 0);
		chosenBodyUpperIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyUpperInd", 0);
		chosenBodyLowerIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyLowerInd", 0);
		chosenBodySocksIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodySocksInd", 0);
		chosenBodyShoesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyShoesInd", 0);
		// Passenger keys insert "Passenger"; the female passenger keys below insert
		// "FemalePassenger".
		chosenHelmetIndPassMale = PlayerPrefs.GetInt("ChosenPassengerHead", 0);
		chosenNoHelmetHeadIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHairInd", 0);
		chosenNoHelmetHatIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetGlassesInd", 0);
		chosenBodyUpperIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyUpperInd", 0);
		chosenBodyLowerIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyLowerInd", 0);
		chosenBodySocksIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodySocksInd", 0);
		chosenBodyShoesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyShoesInd", 0);
		chosenHelmetIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerHead", 0);
		chosenNoHelmetHeadIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHairInd", 0);
		chosenNoHelmetHatIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetGlassesInd", 0);
		chosenBodyUpperIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyUpperInd", 0);
		chosenBodyLowerIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyLowerInd", 0);
		chosenBodySocksIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodySocksInd", 0);
		chosenBodyShoesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyShoesInd", 0);
		
		// Both default to 0, so with nothing saved both riders start as _MALE.
		chosenDrvMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemaleDriver", 0);
		chosenPassMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemalePassenger", 0);
		// Helmet flags default to 1, which the field comments read as no helmet; the hair-or-hat
		// flags default to 0, which they read as hair.
		helmetIsOnDrvMale = PlayerPrefs.GetInt("HelmetIsOnDrvMale", 1);
		helmetIsOnDrvFemale = PlayerPrefs.GetInt("HelmetIsOnDrvFemale", 1);
		helmetIsOnPassMale = PlayerPrefs.GetInt("HelmetIsOnPassMale", 1);
		helmetIsOnPassFemale = PlayerPrefs.GetInt("HelmetIsOnPassFemale", 1);
		hairOrHatIsOnDrvMale = PlayerPrefs.GetInt("HairOrHatIsOnDrvMale", 0);
		hairOrHatIsOnDrvFemale = PlayerPrefs.GetInt("HairOrHatIsOnDrvFemale", 0);
		hairOrHatIsOnPassMale = PlayerPrefs.GetInt("HairOrHatIsOnPassMale", 0);
		hairOrHatIsOnPassFemale = PlayerPrefs.GetInt("HairOrHatIsOnPassFemale", 0);
		
		// Each of these reads carScript.vehicleType, except the tail menu, which gets only the
		// bike index; riderPositions is given the whole carScript.
		bikeColorScript.InitCarColors(chosenCarInd, carScript.vehicleType);
		bikeSettingsScript.InitCarSettingsMenu(chosenCarInd, carScript.vehicleType);
		bikeTailScript.InitTailMenu(chosenCarInd);
		bikeMirrorScript.InitMirrorMenu(chosenCarInd, carScript.vehicleType);
		bikeHeadlightScript.InitHeadlightMenu(chosenCarInd, carScript.vehicleType);
		riderPositions.InitMenu(carScript);

		// Sets up the wheel-type singleton for the chosen bike alongside the other bike menus.
		ResourceBikeWheelType.Instance.Init(chosenCarInd);

		// The helmet and no-helmet menus receive the helmet flag, the body upper and lower menus
		// also get chosenCarInd, and socks and shoes get only their index and the gender.
		if(chosenDrvMaleOrFemale == _MALE){
			driverHelmetMenu.Init(helmetIsOnDrvMale, chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyUpperMenu.Init(chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyLowerMenu.Init(chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
			driverBodySocksMenu.Init(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyShoesMenu.Init(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHeadMenu.Init(helmetIsOnDrvMale, chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHairMenu.Init(helmetIsOnDrvMale, chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHatMenu.Init(helmetIsOnDrvMale, chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetGlassesMenu.Init(helmetIsOnDrvMale, chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
		} else if(chosenDrvMaleOrFemale == _FEMALE){
			driverHelmetMenu.Init(helmetIsOnDrvFemale, chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyUpperMenu.Init(chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyLowerMenu.Init(chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodySocksMenu.Init(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyShoesMenu.Init(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHeadMenu.Init(helmetIsOnDrvFemale, chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHairMenu.Init(helmetIsOnDrvFemale, chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHatMenu.Init(helmetIsOnDrvFemale, chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetGlassesMenu.Init(helmetIsOnDrvFemale, chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
		}
		
		// Passenger Init calls follow the driver pattern, but add heads and the passenger
		// GameObject; the socks menu gets the passenger without heads.
		if(chosenPassMaleOrFemale == _MALE){
			passengerHelmetMenu.Init(helmetIsOnPassMale, heads, chosenHelmetIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyUpperMenu.Init(chosenCarInd, heads, chosenBodyUpperIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyLowerMenu.Init(chosenCarInd, heads, chosenBodyLowerIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodySocksMenu.Init(chosenBodySocksIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyShoesMenu.Init(heads, chosenBodyShoesIndPassMale , passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHeadMenu.Init(helmetIsOnPassMale, heads, chosenNoHelmetHeadIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHairMenu.Init(helmetIsOnPassMale, heads, chosenNoHelmetHairIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHatMenu.Init(helmetIsOnPassMale, heads, chosenNoHelmetHatIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetGlassesMenu.Init(helmetIsOnPassMale, heads, chosenNoHelmetGlassesIndPassMale, passenger, chosenPassMaleOrFemale);
		} else if(chosenPassMaleOrFemale == _FEMALE){
			passengerHelmetMenu.Init(helmetIsOnPassFemale, heads, chosenHelmetIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyUpperMenu.Init(chosenCarInd, heads, chosenBodyUpperIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyLowerMenu.Init(chosenCarInd, heads, chosenBodyLowerIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodySocksMenu.Init(chosenBodySocksIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyShoesMenu.Init(heads, chosenBodyShoesIndPassFemale , passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHeadMenu.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHeadIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHairMenu.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHairIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHatMenu.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHatIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetGlassesMenu.Init(helmetIsOnPassFemale, heads, chosenNoHelmetGlassesIndPassFemale, passenger, chosenPassMaleOrFemale);
		}

		// Selects the driver as the rider being edited once both riders' menus are set up.
		currentCharacterInd = _DRIVER;
		
		// Called after all the menu Init calls, with currentCharacterInd already set to _DRIVER.
		InitDriver();
		
		InitPassenger();
	}
}
