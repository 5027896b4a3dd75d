/*
 * Runs one race on a track. Awake finds the scene's helper components by object name, loads the
 * stored best time, spawns the chosen bike and points the camera at it. Start then dresses the
 * bike and riders from saved choices and enables input after a two-second wait. Update polls the
 * front wheel's x position every fifth frame against a per-track finish distance, and once that
 * distance is passed it shows the race-over buttons a single time. A race time above the stored
 * best becomes the new record, which is written to PlayerPrefs when the component is disabled or
 * the app is paused; chosenTrackInd, chosenCarInd and heads are read here but never set by this
 * class.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class LapTimeManagerScript : FirstScript {
	/// <summary>
	/// References to scene helpers, all filled in Awake by GameObject.Find and then used by
	/// InitBikeAndRiders.
	/// </summary>
	public BikeColorScript bikeColorScript;
	public BikeSettingsScript bikeSettingsScript;
	public BikeTailScript bikeTailScript;
	public BikeMirrorScript bikeMirrorScript;
	public BikeHeadlightScript bikeHeadlightScript;
	public DriverHelmetTrack driverHelmetTrack;
	public DriverNoHelmetHeadTrack driverNoHelmetHeadTrack;
	public DriverNoHelmetHairTrack driverNoHelmetHairTrack;
	public DriverNoHelmetHatTrack driverNoHelmetHatTrack;
	public DriverNoHelmetGlassesTrack driverNoHelmetGlassesTrack;
	public DriverBodyUpperTrack driverBodyUpperTrack;
	public DriverBodyLowerTrack driverBodyLowerTrack;
	public DriverBodySocksTrack driverBodySocksTrack;
	public DriverBodyShoesTrack driverBodyShoesTrack;
	public PassengerHelmetTrack passengerHelmetTrack;
	public PassengerNoHelmetHeadTrack passengerNoHelmetHeadTrack;
	public PassengerNoHelmetHairTrack passengerNoHelmetHairTrack;
	public PassengerNoHelmetHatTrack passengerNoHelmetHatTrack;
	public PassengerNoHelmetGlassesTrack passengerNoHelmetGlassesTrack;
	public PassengerBodyUpperTrack passengerBodyUpperTrack;
	public PassengerBodyLowerTrack passengerBodyLowerTrack;
	public PassengerBodySocksTrack passengerBodySocksTrack;
	public PassengerBodyShoesTrack passengerBodyShoesTrack;
	public RagdollDriver ragdollDriver;
	public RagdollPassenger ragdollPassenger;
	public RiderPositions riderPositions;

	/// <summary>
	/// Combined helmet flags for the gender actually chosen, 1 or 0, computed in InitBikeAndRiders
	/// from the per-gender flags below.
	/// </summary>
	public int helmetIsOnDriver;
	public int helmetIsOnPassenger;

	/// <summary>
	/// 1 when the chosen gender's hair-or-hat flag is nonzero and 0 when it is 0; also 1 when the
	/// gender value is neither _MALE nor _FEMALE.
	/// </summary>
	public int hairOrHatIsChosenDriver;
	public int hairOrHatIsChosenPassenger;

	/// <summary>
	/// Per-gender helmet flags from PlayerPrefs, defaulting to 1 when nothing is stored; these, not
	/// helmetIsOnDriver, are what the rider Init calls receive.
	/// </summary>
	public int helmetIsOnDrvMale;
	public int helmetIsOnDrvFemale;

	public int helmetIsOnPassMale;
	public int helmetIsOnPassFemale;

	/// <summary>
	/// Per-gender hair-or-hat flags, defaulting to 0, passed on to the hair and hat Init calls.
	/// </summary>
	public int hairOrHatIsOnDrvMale;
	public int hairOrHatIsOnDrvFemale;

	public int hairOrHatIsOnPassMale;
	public int hairOrHatIsOnPassFemale;
	
	/// <summary>
	/// Item indices per rider slot and gender, loaded from PlayerPrefs; only the set matching the
	/// chosen gender is handed to the Init calls.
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

	/// <summary>
	/// Gender choices compared against _MALE (0) and _FEMALE (1); any other value skips that
	/// rider's Init calls entirely.
	/// </summary>
	public int chosenDrvMaleOrFemale;
	public int chosenPassMaleOrFemale;
	private int _MALE = 0;
	private int _FEMALE = 1;

	public TouchManager2Script touchManager2;
	public CameraScript scriptForCamera;
	public CarScript carScript;
	public VehicleType vehicleType;
	/// <summary>
	/// Update polls the finish line only while raceStartedForPlayer is true and
	/// raceFinishedForPlayer is false; this class sets only the finished flag.
	/// </summary>
	public bool raceFinishedForPlayer;
	public bool raceStartedForPlayer;
	public float raceTime;
	public bool playerHitRoad;
	public bool playerCrossedFinishLine;
	public float startTimeForTimer;
	public GameObject[] ArrayOfPlayerCarGameObjects;
	public GameObject chosenCarObject;
	/// <summary>
	/// Both start at 0; the best time is loaded in Awake and the record is set only by
	/// LoadRaceOverTexture, so with a best of 0 or above OnDisable writes nothing unless a record
	/// was set this session.
	/// </summary>
	public float bestTimeForThisTrack = 0;
	public float newRecordForThisTrack = 0;
	/// <summary>
	/// Finish-line x positions indexed by chosenTrackInd, filled with 14 entries in Awake.
	/// </summary>
	public int[] arrayOfFinishlineXDist;
	/// <summary>
	/// Guards LoadRaceOverTexture so Update calls it once per finished race; it is never cleared
	/// here.
	/// </summary>
	public bool callThisOnlyOnce1;
	public int layerGround;
	public int layerGroundDirt1;
	public int layerGroundTarmac1;
	public int layerTrackObject;
	public int layerBiker;
	/// <summary>
	/// Time scale applied in Awake.
	/// </summary>
	public float dftTimeScale;
	public bool passengerDropped;
	public bool driverDropped;

	/// <summary>
	/// Keeps the device screen from dimming while the race scene is active; OnDisable hands control
	/// back to the system setting.
	/// </summary>
	public virtual void OnEnable()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Persists the session record and restores the sleep setting; also reached from
	/// OnApplicationPause. A record is saved only when it is strictly above the best time loaded in
	/// Awake: best 40.0 with record 42.5 writes 42.5, while equal values write nothing.
	/// </summary>
	public virtual void OnDisable()
	{
		// - set record times for the chosen track
		if (chosenTrackInd == 0)
		{
			// Track 0 uses the bare key "BestTime" and every other track appends its index, so
			// track 5 uses "BestTime5"; Awake reads with the same key scheme.
			if (! (newRecordForThisTrack <= bestTimeForThisTrack))
				PlayerPrefs.SetFloat("BestTime", newRecordForThisTrack);
		}
		else
		{
			if (! (newRecordForThisTrack <= bestTimeForThisTrack))
				PlayerPrefs.SetFloat("BestTime" + chosenTrackInd, newRecordForThisTrack);
		}
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
   }
	
   /// <summary>
   /// Wires up the scene before any Start runs: ad calls, reference lookup, frame and time
   /// settings, best-time load, bike spawn and finish table. Each GameObject.Find must locate an
   /// active object with that exact name, or the chained GetComponent call throws a
   /// NullReferenceException.
   /// </summary>
   public override void Awake () {
		// The do/while(false) body runs exactly once; the banner is hidden and an interstitial
		// requested before base.Awake.
		do {
			InterstitialAndRating.HideBanner();
			InterstitialAndRating.ShowInterstitial();
		} while(false);
		base.Awake ();
		// - finding game objects and assigning a reference variable to it
		touchManager2 = ((TouchManager2Script)(GameObject.Find("TouchManager2").GetComponent(typeof(TouchManager2Script))));
		// The camera's target is assigned the spawned bike's transform further down, so this
		// lookup has to come before that assignment.
		scriptForCamera = ((CameraScript)(GameObject.Find("Main Camera").GetComponent(typeof(CameraScript))));
		bikeColorScript = ((BikeColorScript)(GameObject.Find("BikeColorScript").GetComponent(typeof(BikeColorScript))));
		bikeSettingsScript = ((BikeSettingsScript)(GameObject.Find("BikeSettingsScript").GetComponent(typeof(BikeSettingsScript))));
		bikeTailScript = ((BikeTailScript)(GameObject.Find("BikeTailScript").GetComponent(typeof(BikeTailScript))));
		bikeMirrorScript = ((BikeMirrorScript)(GameObject.Find("BikeMirrorScript").GetComponent(typeof(BikeMirrorScript))));
		bikeHeadlightScript = ((BikeHeadlightScript)(GameObject.Find("BikeHeadlightScript").GetComponent(typeof(BikeHeadlightScript))));

		// Driver and passenger part components, one scene object per part; InitBikeAndRiders calls
		// Init on each of them.
		driverHelmetTrack = ((DriverHelmetTrack)(GameObject.Find("DriverHelmetTrack").GetComponent(typeof(DriverHelmetTrack))));
		driverNoHelmetHeadTrack = ((DriverNoHelmetHeadTrack)(GameObject.Find("DriverNoHelmetHeadTrack").GetComponent(typeof(DriverNoHelmetHeadTrack))));
		driverNoHelmetHairTrack = ((DriverNoHelmetHairTrack)(GameObject.Find("DriverNoHelmetHairTrack").GetComponent(typeof(DriverNoHelmetHairTrack))));
		driverNoHelmetHatTrack = ((DriverNoHelmetHatTrack)(GameObject.Find("DriverNoHelmetHatTrack").GetComponent(typeof(DriverNoHelmetHatTrack))));
		driverNoHelmetGlassesTrack = ((DriverNoHelmetGlassesTrack)(GameObject.Find("DriverNoHelmetGlassesTrack").GetComponent(typeof(DriverNoHelmetGlassesTrack))));
		driverBodyUpperTrack = ((DriverBodyUpperTrack)(GameObject.Find("DriverBodyUpperTrack").GetComponent(typeof(DriverBodyUpperTrack))));
		driverBodyLowerTrack = ((DriverBodyLowerTrack)(GameObject.Find("DriverBodyLowerTrack").GetComponent(typeof(DriverBodyLowerTrack))));
		driverBodySocksTrack = ((DriverBodySocksTrack)(GameObject.Find("DriverBodySocksTrack").GetComponent(typeof(DriverBodySocksTrack))));
		driverBodyShoesTrack = ((DriverBodyShoesTrack)(GameObject.Find("DriverBodyShoesTrack").GetComponent(typeof(DriverBodyShoesTrack))));

		passengerHelmetTrack = ((PassengerHelmetTrack)(GameObject.Find("PassengerHelmetTrack").GetComponent(typeof(PassengerHelmetTrack))));
		passengerNoHelmetHeadTrack = ((PassengerNoHelmetHeadTrack)(GameObject.Find("PassengerNoHelmetHeadTrack").GetComponent(typeof(PassengerNoHelmetHeadTrack))));
		passengerNoHelmetHairTrack = ((PassengerNoHelmetHairTrack)(GameObject.Find("PassengerNoHelmetHairTrack").GetComponent(typeof(PassengerNoHelmetHairTrack))));
		passengerNoHelmetHatTrack = ((PassengerNoHelmetHatTrack)(GameObject.Find("PassengerNoHelmetHatTrack").GetComponent(typeof(PassengerNoHelmetHatTrack))));
		passengerNoHelmetGlassesTrack = ((PassengerNoHelmetGlassesTrack)(GameObject.Find("PassengerNoHelmetGlassesTrack").GetComponent(typeof(PassengerNoHelmetGlassesTrack))));
		passengerBodyUpperTrack = ((PassengerBodyUpperTrack)(GameObject.Find("PassengerBodyUpperTrack").GetComponent(typeof(PassengerBodyUpperTrack))));
		passengerBodyLowerTrack = ((PassengerBodyLowerTrack)(GameObject.Find("PassengerBodyLowerTrack").GetComponent(typeof(PassengerBodyLowerTrack))));
		passengerBodySocksTrack = ((PassengerBodySocksTrack)(GameObject.Find("PassengerBodySocksTrack").GetComponent(typeof(PassengerBodySocksTrack))));
		passengerBodyShoesTrack = ((PassengerBodyShoesTrack)(GameObject.Find("PassengerBodyShoesTrack").GetComponent(typeof(PassengerBodyShoesTrack))));

		ragdollDriver = ((RagdollDriver)(GameObject.Find("RagdollDriver").GetComponent(typeof(RagdollDriver))));
		ragdollPassenger = ((RagdollPassenger)(GameObject.Find("RagdollPassenger").GetComponent(typeof(RagdollPassenger))));

		riderPositions = ((RiderPositions)(GameObject.Find("RiderPositions").GetComponent(typeof(RiderPositions))));
		
		//- set framerate and timescale
		Application.targetFrameRate = 20;
		// Together with the 20 fps cap above, a scale of 0.96 makes all scaled time run slightly
		// slow: the 2 scaled seconds waited in Start take about 2.08 real seconds.
		dftTimeScale = 0.96f;
		Time.timeScale = dftTimeScale;

		// - get the best time for this track
		if (chosenTrackInd == 0)
			bestTimeForThisTrack = PlayerPrefs.GetFloat("BestTime", 0);
		else
			bestTimeForThisTrack = PlayerPrefs.GetFloat("BestTime" + chosenTrackInd, 0);

		// - instantiate the chosen bike from its gamobect
		chosenCarObject = (Instantiate(chosenCarInd));

		// - assign the chosen object as a target for the camera
		scriptForCamera.target = chosenCarObject.transform;
		// - finds the script component from its gameobject
		carScript = ((CarScript)(chosenCarObject.GetComponent("CarScript")));
		// One finish distance per track index 0 to 13; CheckFinishline indexes this with
		// chosenTrackInd, so a track index outside that range throws IndexOutOfRangeException
		// there.
		arrayOfFinishlineXDist = new int[14];
		arrayOfFinishlineXDist[0] = 3500;
		arrayOfFinishlineXDist[1] = 3500;
		arrayOfFinishlineXDist[2] = 3120;
		arrayOfFinishlineXDist[3] = 3500;
		arrayOfFinishlineXDist[4] = 3650;
		arrayOfFinishlineXDist[5] = 3650;
		arrayOfFinishlineXDist[6] = 3500;
		arrayOfFinishlineXDist[7] = 7000;
		arrayOfFinishlineXDist[8] = 7250;
		arrayOfFinishlineXDist[9] = 3530;
		arrayOfFinishlineXDist[10] = 3585;
		arrayOfFinishlineXDist[11] = 10000;
		arrayOfFinishlineXDist[12] = 3615;
		arrayOfFinishlineXDist[13] = 3615;

		// NameToLayer returns -1 for a layer name that is not defined in the project settings.
		layerGround = LayerMask.NameToLayer("ground");
		layerGroundDirt1 = LayerMask.NameToLayer("groundDirt1");
		layerGroundTarmac1 = LayerMask.NameToLayer("groundTarmac1");
		layerTrackObject = LayerMask.NameToLayer("trackObject");
		layerBiker = LayerMask.NameToLayer("Biker");
		
		
	}
	
	/// <summary>
	/// Runs as a coroutine after every Awake has finished, so carScript and the Track components
	/// are already set; input stays off until the two-second wait ends.
	/// </summary>
	public virtual IEnumerator Start () {
	// - set the chosen bike and the riders
	    InitBikeAndRiders ();
		// - collect garbage
		GC.Collect();
		// - wait
		yield return new WaitForSeconds(2);
		// - set inputEnabled to TRUE
		carScript.inputEnabled = true;
	}
	
	/// <summary>
	/// Loads all saved rider choices, derives the per-rider helmet and hair flags, configures the
	/// bike parts, then calls Init on each driver part and, depending on heads, hides or dresses
	/// the passenger. It uses objects found in Awake and reads carScript.vehicleType, so it must
	/// run after Awake.
	/// </summary>
	public virtual void InitBikeAndRiders () {
		// - get driver's helmet and nohelmet index
		chosenHelmetIndDrvMale = PlayerPrefs.GetInt("ChosenHead");		
		// PlayerPrefs.GetInt without a default returns 0 for a missing key, so an unset choice
		// selects item 0.
		chosenNoHelmetHeadIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHeadInd");
		chosenNoHelmetHairIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHairInd");
		chosenNoHelmetHatIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHatInd");
		chosenNoHelmetGlassesIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetGlassesInd");
		
		// - get driver's body index
		chosenBodyUpperIndDrvMale = PlayerPrefs.GetInt("ChosenBodyUpperInd");
		chosenBodyLowerIndDrvMale = PlayerPrefs.GetInt("ChosenBodyLowerInd");
        chosenBodySocksIndDrvMale = PlayerPrefs.GetInt("ChosenBodySocksInd");
        chosenBodyShoesIndDrvMale = PlayerPrefs.GetInt("ChosenBodyShoesInd");
		
		// - get driver's helmet and nohelmet index
		chosenHelmetIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleHead");		
		chosenNoHelmetHeadIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHeadInd");
		chosenNoHelmetHairIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHairInd");
		chosenNoHelmetHatIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHatInd");
		chosenNoHelmetGlassesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetGlassesInd");
		
		// - get driver's body index
		chosenBodyUpperIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyUpperInd");
		chosenBodyLowerIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyLowerInd");
        chosenBodySocksIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodySocksInd");
        chosenBodyShoesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyShoesInd");
		
		// - get passenger's helmet and nohelmet index
		chosenHelmetIndPassMale = PlayerPrefs.GetInt("ChosenPassengerHead");		
		chosenNoHelmetHeadIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHeadInd");
		chosenNoHelmetHairIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHairInd");
		chosenNoHelmetHatIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHatInd");
		chosenNoHelmetGlassesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetGlassesInd");
		
		// - get passenger's body index
		chosenBodyUpperIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyUpperInd");
		chosenBodyLowerIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyLowerInd");
        chosenBodySocksIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodySocksInd");
        chosenBodyShoesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyShoesInd");
		
		// - get passenger's helmet and nohelmet index
		chosenHelmetIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerHead");		
		chosenNoHelmetHeadIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHeadInd");
		chosenNoHelmetHairIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHairInd");
		chosenNoHelmetHatIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHatInd");
		chosenNoHelmetGlassesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetGlassesInd");
		
		// - get passenger's body index
		chosenBodyUpperIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyUpperInd");
		chosenBodyLowerIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyLowerInd");
        chosenBodySocksIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodySocksInd");
        chosenBodyShoesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyShoesInd");
		
		// - check if driver is male or female
		chosenDrvMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemaleDriver");
		// - check if passenger is male or female
		chosenPassMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemalePassenger");
		
		// - helmet is on for driver and passenger
		helmetIsOnDrvMale = PlayerPrefs.GetInt("HelmetIsOnDrvMale", 1);
		// Helmets default to on (1) when nothing has been saved.
		helmetIsOnDrvFemale = PlayerPrefs.GetInt("HelmetIsOnDrvFemale", 1);
	
		helmetIsOnPassMale = PlayerPrefs.GetInt("HelmetIsOnPassMale", 1);
		helmetIsOnPassFemale = PlayerPrefs.GetInt("HelmetIsOnPassFemale", 1);
		
		// Example: chosenDrvMaleOrFemale 1 with HelmetIsOnDrvFemale unset reads 1, so
		// helmetIsOnDriver becomes 1; with a stored 0 it becomes 0, whatever the male flag holds.
		if ((chosenDrvMaleOrFemale == _MALE && helmetIsOnDrvMale == 1) || 
			(chosenDrvMaleOrFemale == _FEMALE && helmetIsOnDrvFemale == 1))
			helmetIsOnDriver = 1;
		else
			helmetIsOnDriver = 0;
		
		if ((chosenPassMaleOrFemale == _MALE && helmetIsOnPassMale == 1) || 
			(chosenPassMaleOrFemale == _FEMALE && helmetIsOnPassFemale == 1))
			helmetIsOnPassenger = 1;
		else
			helmetIsOnPassenger = 0;
			
		// - hair or hat is on
		hairOrHatIsOnDrvMale = PlayerPrefs.GetInt("HairOrHatIsOnDrvMale", 0);
		hairOrHatIsOnDrvFemale = PlayerPrefs.GetInt("HairOrHatIsOnDrvFemale", 0);
	
		hairOrHatIsOnPassMale = PlayerPrefs.GetInt("HairOrHatIsOnPassMale", 0);
		hairOrHatIsOnPassFemale = PlayerPrefs.GetInt("HairOrHatIsOnPassFemale", 0);
		
		// Inverted sense from the helmet test: the result is 0 only when the chosen gender's flag
		// is 0, so a gender value of 2 yields 1.
		if ((chosenDrvMaleOrFemale == _MALE && hairOrHatIsOnDrvMale == 0) ||
			(chosenDrvMaleOrFemale == _FEMALE && hairOrHatIsOnDrvFemale == 0))
			hairOrHatIsChosenDriver = 0;
		else
			hairOrHatIsChosenDriver = 1;
			
		if ((chosenPassMaleOrFemale == _MALE && hairOrHatIsOnPassMale == 0) ||
			(chosenPassMaleOrFemale == _FEMALE && hairOrHatIsOnPassFemale == 0))
			hairOrHatIsChosenPassenger = 0;
		else
			hairOrHatIsChosenPassenger = 1;		
		
		// - chosen bike -> setPaint and CarSettings
		bikeColorScript.InitCarColors(chosenCarInd, carScript.vehicleType);
		bikeSettingsScript.InitCarSettingsTrack(chosenCarInd);
		bikeTailScript.InitTailTrack(chosenCarInd);
		bikeMirrorScript.InitMirrorTrack(chosenCarInd, carScript.vehicleType);
		bikeHeadlightScript.InitFrontLightTrack(chosenCarInd, carScript.vehicleType);
		// riderPositions is initialised with this manager before any rider Init call; those calls
		// then read its maxBikerPosInd and maxPassengerPosInd.
		riderPositions.InitTrack(this);
		// Wheel type setup goes through the static Instance rather than a reference found in
		// Awake.
		ResourceBikeWheelType.Instance.Init(chosenCarInd);
		
		// - instantiate driver's helmet and nohelmet
		if (chosenDrvMaleOrFemale == _MALE) {
			// Every driver part receives the male index and gender; the helmet, head, hair, hat
			// and glasses parts also receive the helmet flag, and hair and hat additionally the
			// hair-or-hat flag.
			driverHelmetTrack.Init(helmetIsOnDrvMale, chosenHelmetIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyUpperTrack.Init(chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyLowerTrack.Init(chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodySocksTrack.Init(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyShoesTrack.Init(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverNoHelmetHeadTrack.Init(helmetIsOnDrvMale, chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
		    driverNoHelmetHairTrack.Init(helmetIsOnDrvMale, chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale, 
		    							carScript.vehicleType, riderPositions.maxBikerPosInd, hairOrHatIsOnDrvMale);
		    driverNoHelmetHatTrack.Init(helmetIsOnDrvMale, chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale, 
		    							carScript.vehicleType, riderPositions.maxBikerPosInd, hairOrHatIsOnDrvMale);
		    driverNoHelmetGlassesTrack.Init(helmetIsOnDrvMale, chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
		    // The ragdoll receives the helmet flag and the upper-body index.
		    ragdollDriver.Init(helmetIsOnDrvMale, chosenBodyUpperIndDrvMale);
	  	} else if (chosenDrvMaleOrFemale == _FEMALE) {
	  		// Same call sequence as the male branch, fed from the female fields.
	  		driverHelmetTrack.Init(helmetIsOnDrvFemale, chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyUpperTrack.Init(chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyLowerTrack.Init(chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodySocksTrack.Init(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverBodyShoesTrack.Init(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
	        driverNoHelmetHeadTrack.Init(helmetIsOnDrvFemale, chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
		    driverNoHelmetHairTrack.Init(helmetIsOnDrvFemale, chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale, 
		    							carScript.vehicleType, riderPositions.maxBikerPosInd, hairOrHatIsOnDrvFemale);
		    driverNoHelmetHatTrack.Init(helmetIsOnDrvFemale, chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale, 
		    							carScript.vehicleType, riderPositions.maxBikerPosInd, hairOrHatIsOnDrvFemale);
		    driverNoHelmetGlassesTrack.Init(helmetIsOnDrvFemale, chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale, carScript.vehicleType, riderPositions.maxBikerPosInd);
		    ragdollDriver.Init(helmetIsOnDrvFemale, chosenBodyUpperIndDrvFemale);
		}
		
		// - hide passenger when heads = 1
		if (heads == 1) {
			// Deactivates objects named PassengerPos0 up to PassengerPos(maxPassengerPosInd - 1);
			// with a maximum of 3 that is PassengerPos0, 1 and 2. GameObject.Find skips inactive
			// objects, so each must still be active here or obj is null and SetActive throws.
			int passengerPosInd;
			for (passengerPosInd=0; passengerPosInd<riderPositions.maxPassengerPosInd; passengerPosInd++) {
				GameObject obj = GameObject.Find("PassengerPos" + passengerPosInd);
				obj.SetActive(false);
			}
		}
		// - instantiate passenger's helmet and nohelmet 
		else if (heads == 2) {
			// With two riders the passenger parts are set up like the driver's, but each Init also
			// receives heads and uses maxPassengerPosInd; a heads value other than 1 or 2 leaves
			// the passenger untouched.
			if  (chosenPassMaleOrFemale == _MALE) {
				passengerHelmetTrack.Init(helmetIsOnPassMale, heads, chosenHelmetIndPassMale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodyUpperTrack.Init(heads, chosenBodyUpperIndPassMale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodyLowerTrack.Init(heads, chosenBodyLowerIndPassMale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodySocksTrack.Init(heads, chosenBodySocksIndPassMale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
			    passengerBodyShoesTrack.Init(heads, chosenBodyShoesIndPassMale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
			    passengerNoHelmetHeadTrack.Init(helmetIsOnPassMale, heads, chosenNoHelmetHeadIndPassMale, chosenPassMaleOrFemale, 
			    								carScript.vehicleType, riderPositions.maxPassengerPosInd);
			    passengerNoHelmetHairTrack.Init(helmetIsOnPassMale, heads, chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale, 
			    								carScript.vehicleType, riderPositions.maxPassengerPosInd, hairOrHatIsOnPassMale);
			    passengerNoHelmetHatTrack.Init(helmetIsOnPassMale, heads, chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale, 
			    								carScript.vehicleType, riderPositions.maxPassengerPosInd, hairOrHatIsOnPassMale);
			    passengerNoHelmetGlassesTrack.Init(helmetIsOnPassMale, heads, chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale, 
			    								carScript.vehicleType, riderPositions.maxPassengerPosInd);
			    ragdollPassenger.Init(heads, helmetIsOnPassMale, chosenBodyUpperIndPassMale);
		  	} else if  (chosenPassMaleOrFemale == _FEMALE) {
		  		// Female passenger mirror of the branch above.
		  		passengerHelmetTrack.Init(helmetIsOnPassFemale, heads, chosenHelmetIndPassFemale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodyUpperTrack.Init(heads, chosenBodyUpperIndPassFemale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodyLowerTrack.Init(heads, chosenBodyLowerIndPassFemale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerBodySocksTrack.Init(heads, chosenBodySocksIndPassFemale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
			    passengerBodyShoesTrack.Init(heads, chosenBodyShoesIndPassFemale, chosenPassMaleOrFemale, carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        passengerNoHelmetHeadTrack.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHeadIndPassFemale, chosenPassMaleOrFemale, 
		        								carScript.vehicleType, riderPositions.maxPassengerPosInd);
				passengerNoHelmetHairTrack.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale, 
				        						carScript.vehicleType, riderPositions.maxPassengerPosInd, hairOrHatIsOnPassFemale);
				passengerNoHelmetHatTrack.Init(helmetIsOnPassFemale, heads, chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale, 
				        						carScript.vehicleType, riderPositions.maxPassengerPosInd, hairOrHatIsOnPassFemale);
		        passengerNoHelmetGlassesTrack.Init(helmetIsOnPassFemale, heads, chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale, 
		        								carScript.vehicleType, riderPositions.maxPassengerPosInd);
		        ragdollPassenger.Init(heads, helmetIsOnPassFemale, chosenBodyUpperIndPassFemale);
		    }
		} // - end if heads == 2
	}
	
	/// <summary>
	/// Spawns the bike prefab at _chosenCarInd from ResourceBikePrefabs, moves it for tracks 7 and
	/// 13, applies a stored rotation and activates it. Other tracks keep the prefab's own position.
	/// </summary>
	public virtual GameObject Instantiate (int _chosenCarInd) {
		GameObject chosenCarObj = null;
		// - instantiate the chosen bike
		chosenCarObj = ((GameObject)(UnityEngine.Object.Instantiate((ResourceBikePrefabs.Instance.listBikes[_chosenCarInd]))));
		// - adjust starting locations if track 7 or 13
		if (chosenTrackInd == 7) {
			chosenCarObj.transform.position = new Vector3(-151.86f, 11.4f, -1);
		} else if (chosenTrackInd == 13) {
			chosenCarObj.transform.position = new Vector3(0, 11.4f, -0.5f);
		}
		// - Set the right side Rotation Z
		float fRotZ = PlayerPrefs.GetFloat("CarInd" + chosenCarInd + "SuspRotationZ", 0);
		var quaRot = chosenCarObj.transform.rotation;
		// The stored value goes straight into the quaternion's z component and is not converted
		// from degrees.
		quaRot.z = fRotZ;
		chosenCarObj.transform.rotation = quaRot;
		// - set it active
		chosenCarObj.SetActive(true);
		return chosenCarObj;
	}

	/// <summary>
	/// Polls the finish line every fifth frame, for example frames 100 and 105 but not 101 to 104,
	/// so a finish is noticed up to four frames late, about 0.2 s at the 20 fps cap. The race-over
	/// step runs on the same frame the flag is set.
	/// </summary>
	public virtual void Update() {
		if (Time.frameCount % 5 == 0 && (! raceFinishedForPlayer) && raceStartedForPlayer) {
			CheckFinishline();
		}
		if (raceFinishedForPlayer && (! callThisOnlyOnce1)) {
			callThisOnlyOnce1 = true;
			LoadRaceOverTexture();
		}
	}
  
   /// <summary>
   /// Pausing saves the record and restores the sleep timeout through OnDisable; resuming does
   /// nothing, so the screen keeps the system sleep setting after a resume.
   /// </summary>
   public virtual void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			OnDisable();
		} else if (! pauseStatus) { }
	}

	/// <summary>
	/// Shows the new-record image when raceTime is strictly above the loaded best; with no saved
	/// time the best is 0, so any positive raceTime counts. The record is only held in
	/// newRecordForThisTrack until OnDisable stores it, and the try-again button is shown in every
	/// case.
	/// </summary>
	public virtual void LoadRaceOverTexture() {
		// - check for a new record on this track
		if (! (raceTime <= bestTimeForThisTrack)) {
			newRecordForThisTrack = raceTime;
			touchManager2.imgNewRecord.gameObject.SetActive(true);
		}
		touchManager2.ShowTryAgainBtn();
	}
	
	// - check if it crossed the finish line distance
	public virtual void CheckFinishline() {
		// - when playerCar find finishline turn off his input
		if (! (carScript.wheelColliderFront.transform.position.x <= arrayOfFinishlineXDist[chosenTrackInd])) {
			// Setting this flag stops further polling and lets Update call LoadRaceOverTexture
			// once.
			raceFinishedForPlayer = true;
			playerCrossedFinishLine = true;
			carScript.inputEnabled = false;
			touchManager2.HideTrickBtns();
			// Completion is stored under TrackFinished plus the track index, e.g. TrackFinished2,
			// only when the wheelie mode equals wheelieModeNormal.
			if (touchManager2.wheelieMode == touchManager2.wheelieModeNormal)
				PlayerPrefs.SetInt("TrackFinished"+chosenTrackInd, 1);
		}
	}
	
	/// <summary>
	/// Ends play without touching the race flags: input is cut and the try-again button shown, but
	/// raceFinishedForPlayer stays false, so Update keeps polling the finish line while
	/// raceStartedForPlayer is true.
	/// </summary>
	public virtual void EngineIsBlown() {
		carScript.inputEnabled = false;
		touchManager2.HideTrickBtns();
		touchManager2.ShowTryAgainBtn();
	}
  
	/// <summary>
	/// Shuffles in place by walking i from the last index down to 1 and swapping with r from
	/// Range(0, i). The integer Range excludes its upper bound, so r is at most i - 1 and element i
	/// is always swapped with an earlier one; arrays of length 0 or 1 are left unchanged.
	/// </summary>
	public virtual void RandomizeBuiltinIntArray(int[] arr) {
		for (int i=arr.Length-1; i > 0; i--){
			int r = UnityEngine.Random.Range(0,i);
			int tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
	
	/// <summary>
	/// Same shuffle as RandomizeBuiltinIntArray, applied to float arrays.
	/// </summary>
	public virtual void RandomizeBuiltinFloatArray(float[] arr) {
		for (int i=arr.Length-1; i > 0; i--){
			int r = UnityEngine.Random.Range(0,i);
			float tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
}
