/*
 * Runs the bike selection menu: it spawns the chosen bike prefab under activeCar, restores driver
 * and passenger appearance from PlayerPrefs, lets the player cycle bikes, switch between one and
 * two riders and set track options, and then moves to other scenes. Awake finds the sub-menu
 * components by object name and spawns the bike, which sets carScript and passenger. Start then
 * counts the bikes, refreshes the label and runs InitBikeAndRiders, which needs carScript.
 * Changing the bike or the rider count replaces the spawned bike and reruns InitBikeAndRiders
 * against the new instance. PlayerPrefs is the shared state: selections are read from it on each
 * re-init and written back before scene changes.
 */
using UnityEngine;
using System;

/// <summary>
/// Awake overwrites the bike and rider menu references by scene lookup, so any inspector values for
/// those fields are replaced at startup.
/// </summary>
[System.Serializable]
public class MenuSelectBike : MonoBehaviour
{
	public BikeColorScript bikeColorScript;
	public BikeSettingsScript bikeSettingsScript;
	public BikeTailScript bikeTailScript;
	public BikeMirrorScript bikeMirrorScript;
	public BikeHeadlightScript bikeHeadlightScript;

	/// <summary>
	/// Driver menus take no passenger object or head count. The passenger menus below do: their
	/// Init calls also receive heads and the passenger GameObject of the spawned bike.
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

	/// <summary>
	/// Helmet flags are kept per rider and per sex. A nonzero value means the helmet is shown, and
	/// each defaults to 1 when no pref is stored.
	/// </summary>
	public int helmetIsOnDrvMale, helmetIsOnDrvFemale;
	public int helmetIsOnPassMale, helmetIsOnPassFemale;
	// DRIVER MALE
	public int chosenHelmetIndDrvMale, chosenNoHelmetHeadIndDrvMale, chosenNoHelmetHairIndDrvMale, chosenNoHelmetHatIndDrvMale, chosenNoHelmetGlassesIndDrvMale;
	public int chosenBodyUpperIndDrvMale, chosenBodyLowerIndDrvMale, chosenBodySocksIndDrvMale, chosenBodyShoesIndDrvMale;
	// DRIVER FEMALE
	public int chosenHelmetIndDrvFemale, chosenNoHelmetHeadIndDrvFemale, chosenNoHelmetHairIndDrvFemale, chosenNoHelmetHatIndDrvFemale, chosenNoHelmetGlassesIndDrvFemale;
	public int chosenBodyUpperIndDrvFemale, chosenBodyLowerIndDrvFemale, chosenBodySocksIndDrvFemale, chosenBodyShoesIndDrvFemale;
	// PASSENGER MALE
	public int chosenHelmetIndPassMale, chosenNoHelmetHeadIndPassMale, chosenNoHelmetHairIndPassMale, chosenNoHelmetHatIndPassMale, chosenNoHelmetGlassesIndPassMale;
	public int chosenBodyUpperIndPassMale, chosenBodyLowerIndPassMale, chosenBodySocksIndPassMale, chosenBodyShoesIndPassMale;
	// PASSENGER FEMALE
	public int chosenHelmetIndPassFemale, chosenNoHelmetHeadIndPassFemale, chosenNoHelmetHairIndPassFemale, chosenNoHelmetHatIndPassFemale, chosenNoHelmetGlassesIndPassFemale;
	public int chosenBodyUpperIndPassFemale, chosenBodyLowerIndPassFemale, chosenBodySocksIndPassFemale, chosenBodyShoesIndPassFemale;

	/// <summary>
	/// 0 selects the male set and 1 the female set. Any other stored value matches neither branch
	/// in InitBikeAndRiders, InitDriver or InitPassenger, so no rider menu is set up for that role.
	/// </summary>
	public int chosenDrvMaleOrFemale, chosenPassMaleOrFemale;

	private int _MALE = 0, _FEMALE = 1;

	/// <summary>
	/// Parent of the spawned bike. BtnHeads and BtnPrevOrNextBike use its child count as their
	/// guard.
	/// </summary>
	public GameObject activeCar;
	/// <summary>
	/// The child "PassengerPos0" of the most recently spawned bike, reassigned by each
	/// InstantiateCar call.
	/// </summary>
	public GameObject passenger;

	public UnityEngine.UI.Text txtBikeInd;

	public int chosenCarInd;

	public Texture textureOneHead, textureTwoHead;
	public UnityEngine.UI.Button btnHeads;
	public Sprite spriteOneHead, spriteTwoHead;
	/// <summary>
	/// Rider count, 1 or 2, persisted under "Heads". The passenger object is active only at 2.
	/// </summary>
	public int heads;
	/// <summary>
	/// Number of bike prefabs, filled in Start. Used to wrap the bike index and to build the label.
	/// </summary>
	public int totalNroBikes;

	public UnityEngine.UI.Image dlgTrackOptions;
	public UnityEngine.UI.Toggle toggleDay, toggleNight, toggleRemoveObstacles;

	public CarScript carScript;

	public int chosenTrackInd;

	/// <summary>
	/// Order matters here. InstantiateCar must run before InitHeads, because it sets passenger. It
	/// must also run before Start, whose InitBikeAndRiders reads carScript.
	/// </summary>
	public virtual void Awake ()
	{
		InterstitialAndRating.ShowInterstitial ();
		InterstitialAndRating.ShowBanner ();
		// Time scale persists across scene loads, so it is reset to 1 here in case an earlier
		// scene changed it. The frame rate is capped at 30.
		Time.timeScale = 1;
		Application.targetFrameRate = 30;

		chosenTrackInd = PlayerPrefs.GetInt ("ChosenTrack", 0);
		chosenCarInd = PlayerPrefs.GetInt ("ChosenCar", 0);
		heads = PlayerPrefs.GetInt ("Heads", 1);

		// Each lookup needs a scene object with exactly this name carrying the component.
		// GameObject.Find returns null when none exists, and the chained GetComponent then throws.
		bikeColorScript = (BikeColorScript)GameObject.Find ("BikeColorScript").GetComponent (typeof(BikeColorScript));
		bikeSettingsScript = (BikeSettingsScript)GameObject.Find ("BikeSettingsScript").GetComponent (typeof(BikeSettingsScript));
		bikeTailScript = (BikeTailScript)GameObject.Find ("BikeTailScript").GetComponent (typeof(BikeTailScript));
		bikeMirrorScript = (BikeMirrorScript)GameObject.Find ("BikeMirrorScript").GetComponent (typeof(BikeMirrorScript));
		bikeHeadlightScript = (BikeHeadlightScript)GameObject.Find ("BikeHeadlightScript").GetComponent (typeof(BikeHeadlightScript));

		driverHelmetMenu = (DriverHelmetMenu)GameObject.Find ("DriverHelmetMenu").GetComponent (typeof(DriverHelmetMenu));
		driverNoHelmetHeadMenu = (DriverNoHelmetHeadMenu)GameObject.Find ("DriverNoHelmetHeadMenu").GetComponent (typeof(DriverNoHelmetHeadMenu));
		driverNoHelmetHairMenu = (DriverNoHelmetHairMenu)GameObject.Find ("DriverNoHelmetHairMenu").GetComponent (typeof(DriverNoHelmetHairMenu));
		driverNoHelmetHatMenu = (DriverNoHelmetHatMenu)GameObject.Find ("DriverNoHelmetHatMenu").GetComponent (typeof(DriverNoHelmetHatMenu));
		driverNoHelmetGlassesMenu = (DriverNoHelmetGlassesMenu)GameObject.Find ("DriverNoHelmetGlassesMenu").GetComponent (typeof(DriverNoHelmetGlassesMenu));
		driverBodyUpperMenu = (DriverBodyUpperMenu)GameObject.Find ("DriverBodyUpperMenu").GetComponent (typeof(DriverBodyUpperMenu));
		driverBodyLowerMenu = (DriverBodyLowerMenu)GameObject.Find ("DriverBodyLowerMenu").GetComponent (typeof(DriverBodyLowerMenu));
		driverBodySocksMenu = (DriverBodySocksMenu)GameObject.Find ("DriverBodySocksMenu").GetComponent (typeof(DriverBodySocksMenu));
		driverBodyShoesMenu = (DriverBodyShoesMenu)GameObject.Find ("DriverBodyShoesMenu").GetComponent (typeof(DriverBodyShoesMenu));

		passengerHelmetMenu = (PassengerHelmetMenu)GameObject.Find ("PassengerHelmetMenu").GetComponent (typeof(PassengerHelmetMenu));
		passengerNoHelmetHeadMenu = (PassengerNoHelmetHeadMenu)GameObject.Find ("PassengerNoHelmetHeadMenu").GetComponent (typeof(PassengerNoHelmetHeadMenu));
		passengerNoHelmetHairMenu = (PassengerNoHelmetHairMenu)GameObject.Find ("PassengerNoHelmetHairMenu").GetComponent (typeof(PassengerNoHelmetHairMenu));
		passengerNoHelmetHatMenu = (PassengerNoHelmetHatMenu)GameObject.Find ("PassengerNoHelmetHatMenu").GetComponent (typeof(PassengerNoHelmetHatMenu));
		passengerNoHelmetGlassesMenu = (PassengerNoHelmetGlassesMenu)GameObject.Find ("PassengerNoHelmetGlassesMenu").GetComponent (typeof(PassengerNoHelmetGlassesMenu));
		passengerBodyUpperMenu = (PassengerBodyUpperMenu)GameObject.Find ("PassengerBodyUpperMenu").GetComponent (typeof(PassengerBodyUpperMenu));
		passengerBodyLowerMenu = (PassengerBodyLowerMenu)GameObject.Find ("PassengerBodyLowerMenu").GetComponent (typeof(PassengerBodyLowerMenu));
		passengerBodySocksMenu = (PassengerBodySocksMenu)GameObject.Find ("PassengerBodySocksMenu").GetComponent (typeof(PassengerBodySocksMenu));
		passengerBodyShoesMenu = (PassengerBodyShoesMenu)GameObject.Find ("PassengerBodyShoesMenu").GetComponent (typeof(PassengerBodyShoesMenu));

		riderPositions = (RiderPositions)GameObject.Find ("RiderPositions").GetComponent (typeof(RiderPositions));

		InstantiateCar (chosenCarInd);
		InitHeads ();
	}

	public virtual void Start ()
	{
		// InstantiateCar already indexed this list in Awake, so it is filled by now. UpdateBikeInd
		// below needs the count.
		totalNroBikes = ResourceBikePrefabs.Instance.listBikes.Count;

		// Music plays unless MusicOn is stored as 0; with no stored value it plays.
		if (PlayerPrefs.GetInt ("MusicOn", 1) != 0)
			Jukebox.PlayMenuBackgroundMusic ();
		else
			Jukebox.PauseMenuBackgroundMusic ();

		UpdateBikeInd ();

		InitBikeAndRiders ();

		// The track options dialog starts hidden; BtnTrack opens it.
		dlgTrackOptions.gameObject.SetActive (false);
	}

	public virtual void Update ()
	{
	}

	/// <summary>
	/// Reloads every rider selection from PlayerPrefs, then initialises the bike part menus and the
	/// rider menus for the chosen sex, and finally applies helmet visibility. It runs from Start
	/// and after each bike or rider-count change, so each call reflects whatever is stored at that
	/// moment.
	/// </summary>
	public virtual void InitBikeAndRiders ()
	{
		// Male keys carry no sex qualifier, while female keys insert "Female" and passenger keys
		// insert "Passenger". For example, the male driver head is "ChosenHead" and the female
		// passenger head is "ChosenFemalePassengerHead".
		chosenHelmetIndDrvMale = PlayerPrefs.GetInt ("ChosenHead", 0);
		chosenNoHelmetHeadIndDrvMale = PlayerPrefs.GetInt ("ChosenNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndDrvMale = PlayerPrefs.GetInt ("ChosenNoHelmetHairInd", 0);
		chosenNoHelmetHatIndDrvMale = PlayerPrefs.GetInt ("ChosenNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndDrvMale = PlayerPrefs.GetInt ("ChosenNoHelmetGlassesInd", 0);
		chosenBodyUpperIndDrvMale = PlayerPrefs.GetInt ("ChosenBodyUpperInd", 0);
		chosenBodyLowerIndDrvMale = PlayerPrefs.GetInt ("ChosenBodyLowerInd", 0);
		chosenBodySocksIndDrvMale = PlayerPrefs.GetInt ("ChosenBodySocksInd", 0);
		chosenBodyShoesIndDrvMale = PlayerPrefs.GetInt ("ChosenBodyShoesInd", 0);

		chosenHelmetIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleHead", 0);
		chosenNoHelmetHeadIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleNoHelmetHairInd", 0);
		chosenNoHelmetHatIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleNoHelmetGlassesInd", 0);
		chosenBodyUpperIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleBodyUpperInd", 0);
		chosenBodyLowerIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleBodyLowerInd", 0);
		chosenBodySocksIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleBodySocksInd", 0);
		chosenBodyShoesIndDrvFemale = PlayerPrefs.GetInt ("ChosenFemaleBodyShoesInd", 0);

		chosenHelmetIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerHead", 0);
		chosenNoHelmetHeadIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerNoHelmetHairInd", 0);
		chosenNoHelmetHatIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerNoHelmetGlassesInd", 0);
		chosenBodyUpperIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerBodyUpperInd", 0);
		chosenBodyLowerIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerBodyLowerInd", 0);
		chosenBodySocksIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerBodySocksInd", 0);
		chosenBodyShoesIndPassMale = PlayerPrefs.GetInt ("ChosenPassengerBodyShoesInd", 0);

		chosenHelmetIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerHead", 0);
		chosenNoHelmetHeadIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerNoHelmetHeadInd", 0);
		chosenNoHelmetHairIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerNoHelmetHairInd", 0);
		chosenNoHelmetHatIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerNoHelmetHatInd", 0);
		chosenNoHelmetGlassesIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerNoHelmetGlassesInd", 0);
		chosenBodyUpperIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerBodyUpperInd", 0);
		chosenBodyLowerIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerBodyLowerInd", 0);
		chosenBodySocksIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerBodySocksInd", 0);
		chosenBodyShoesIndPassFemale = PlayerPrefs.GetInt ("ChosenFemalePassengerBodyShoesInd", 0);

		chosenDrvMaleOrFemale = PlayerPrefs.GetInt ("MaleOrFemaleDriver", 0);
		chosenPassMaleOrFemale = PlayerPrefs.GetInt ("MaleOrFemalePassenger", 0);

		// Helmets default to on (1) when nothing has been stored.
		helmetIsOnDrvMale = PlayerPrefs.GetInt ("HelmetIsOnDrvMale", 1);
		helmetIsOnDrvFemale = PlayerPrefs.GetInt ("HelmetIsOnDrvFemale", 1);
		helmetIsOnPassMale = PlayerPrefs.GetInt ("HelmetIsOnPassMale", 1);
		helmetIsOnPassFemale = PlayerPrefs.GetInt ("HelmetIsOnPassFemale", 1);

		// Uses carScript from the latest InstantiateCar call, so a bike must have been spawned
		// before this runs.
		bikeColorScript.InitCarColors (chosenCarInd, carScript.vehicleType);
		bikeSettingsScript.InitCarSettingsMenu (chosenCarInd, carScript.vehicleType);
		bikeTailScript.InitTailMenu (chosenCarInd);
		bikeMirrorScript.InitMirrorMenu (chosenCarInd, carScript.vehicleType);
		bikeHeadlightScript.InitHeadlightMenu (chosenCarInd, carScript.vehicleType);

		riderPositions.InitMenu (carScript);

		ResourceBikeWheelType.Instance.Init (chosenCarInd);

		// Only the branch for the stored sex runs, passing that sex's saved indices. The other
		// sex's indices stay in their fields, untouched, until that sex is selected.
		if (chosenDrvMaleOrFemale == _MALE) {
			driverHelmetMenu.Init (helmetIsOnDrvMale, chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyUpperMenu.Init (chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyLowerMenu.Init (chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
			driverBodySocksMenu.Init (chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
			driverBodyShoesMenu.Init (chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHeadMenu.Init (helmetIsOnDrvMale, chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHairMenu.Init (helmetIsOnDrvMale, chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetHatMenu.Init (helmetIsOnDrvMale, chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
			driverNoHelmetGlassesMenu.Init (helmetIsOnDrvMale, chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
		}
		// female
		else if (chosenDrvMaleOrFemale == _FEMALE) {
			driverHelmetMenu.Init (helmetIsOnDrvFemale, chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyUpperMenu.Init (chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyLowerMenu.Init (chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodySocksMenu.Init (chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
			driverBodyShoesMenu.Init (chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHeadMenu.Init (helmetIsOnDrvFemale, chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHairMenu.Init (helmetIsOnDrvFemale, chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetHatMenu.Init (helmetIsOnDrvFemale, chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
			driverNoHelmetGlassesMenu.Init (helmetIsOnDrvFemale, chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
		}

		// These calls run even when heads is 1. By then BtnPrevOrNextBike, BtnHeads or InitHeads
		// has already deactivated the passenger object.
		if (chosenPassMaleOrFemale == _MALE) {
			passengerHelmetMenu.Init (helmetIsOnPassMale, heads, chosenHelmetIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyUpperMenu.Init (chosenCarInd, heads, chosenBodyUpperIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyLowerMenu.Init (chosenCarInd, heads, chosenBodyLowerIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodySocksMenu.Init (chosenBodySocksIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerBodyShoesMenu.Init (heads, chosenBodyShoesIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHeadMenu.Init (helmetIsOnPassMale, heads, chosenNoHelmetHeadIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHairMenu.Init (helmetIsOnPassMale, heads, chosenNoHelmetHairIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHatMenu.Init (helmetIsOnPassMale, heads, chosenNoHelmetHatIndPassMale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetGlassesMenu.Init (helmetIsOnPassMale, heads, chosenNoHelmetGlassesIndPassMale, passenger, chosenPassMaleOrFemale);
		} else if (chosenPassMaleOrFemale == _FEMALE) {
			passengerHelmetMenu.Init (helmetIsOnPassFemale, heads, chosenHelmetIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyUpperMenu.Init (chosenCarInd, heads, chosenBodyUpperIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyLowerMenu.Init (chosenCarInd, heads, chosenBodyLowerIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodySocksMenu.Init (chosenBodySocksIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerBodyShoesMenu.Init (heads, chosenBodyShoesIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHeadMenu.Init (helmetIsOnPassFemale, heads, chosenNoHelmetHeadIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHairMenu.Init (helmetIsOnPassFemale, heads, chosenNoHelmetHairIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetHatMenu.Init (helmetIsOnPassFemale, heads, chosenNoHelmetHatIndPassFemale, passenger, chosenPassMaleOrFemale);
			passengerNoHelmetGlassesMenu.Init (helmetIsOnPassFemale, heads, chosenNoHelmetGlassesIndPassFemale, passenger, chosenPassMaleOrFemale);
		}

		// Visibility is applied after all Init calls, so Show and Hide act on menus that already
		// hold the current selections.
		InitDriver ();
		InitPassenger ();
	}

	/// <summary>
	/// With the helmet on, only the helmet is shown; head, hair, hat and glasses are hidden.
	/// Without it, head and glasses are shown, and the HairOrHatIsOnDrv pref picks which of hair or
	/// hat to hide: 0 hides the hat, 1 hides the hair, and any other value hides neither. Hair and
	/// hat are never shown here, so the one left visible keeps the state its Init call gave it.
	/// </summary>
	public virtual void InitDriver ()
	{
		if (chosenDrvMaleOrFemale == _MALE) {
			if (helmetIsOnDrvMale != 0) {
				driverHelmetMenu.ShowHelmet ();
				driverNoHelmetHeadMenu.Hide ();
				driverNoHelmetHairMenu.Hide ();
				driverNoHelmetHatMenu.Hide ();
				driverNoHelmetGlassesMenu.Hide ();
			} else if (helmetIsOnDrvMale == 0) {
				driverHelmetMenu.HideHelmet ();
				driverNoHelmetHeadMenu.Show ();
				if (PlayerPrefs.GetInt ("HairOrHatIsOnDrvMale", 0) == 0) {
					driverNoHelmetHatMenu.Hide ();
				} else if (PlayerPrefs.GetInt ("HairOrHatIsOnDrvMale", 0) == 1) {
					driverNoHelmetHairMenu.Hide ();
				}

				driverNoHelmetGlassesMenu.Show ();
			}
		} else if (chosenDrvMaleOrFemale == _FEMALE) {
			if (helmetIsOnDrvFemale != 0) {
				driverHelmetMenu.ShowHelmet ();
				driverNoHelmetHeadMenu.Hide ();
				driverNoHelmetHairMenu.Hide ();
				driverNoHelmetHatMenu.Hide ();
				driverNoHelmetGlassesMenu.Hide ();
			} else if (helmetIsOnDrvFemale == 0) {
				driverHelmetMenu.HideHelmet ();
				driverNoHelmetHeadMenu.Show ();
				if (PlayerPrefs.GetInt ("HairOrHatIsOnDrvFemale", 0) == 0) {
					driverNoHelmetHatMenu.Hide ();
				} else if (PlayerPrefs.GetInt ("HairOrHatIsOnDrvFemale", 0) == 1) {
					driverNoHelmetHairMenu.Hide ();
				}

				driverNoHelmetGlassesMenu.Show ();
			}
		}
	}

	/// <summary>
	/// Uses the same helmet and hair-or-hat rules as InitDriver, with the passenger menus and the
	/// HairOrHatIsOnPass keys, but only when heads is 2. With one rider, the passenger pieces keep
	/// the state Init left them in, under the inactive passenger object.
	/// </summary>
	public virtual void InitPassenger ()
	{
		if (heads == 2) {
			if (chosenPassMaleOrFemale == _MALE) {
				if (helmetIsOnPassMale != 0) {
					passengerHelmetMenu.ShowHelmet ();
					passengerNoHelmetHeadMenu.Hide ();
					passengerNoHelmetHairMenu.Hide ();
					passengerNoHelmetHatMenu.Hide ();
					passengerNoHelmetGlassesMenu.Hide ();
				} else if (helmetIsOnPassMale == 0) {
					passengerHelmetMenu.HideHelmet ();
					passengerNoHelmetHeadMenu.Show ();
					if (PlayerPrefs.GetInt ("HairOrHatIsOnPassMale", 0) == 0) {
						passengerNoHelmetHatMenu.Hide ();
					} else if (PlayerPrefs.GetInt ("HairOrHatIsOnPassMale", 0) == 1) {
						passengerNoHelmetHairMenu.Hide ();
					}

					passengerNoHelmetGlassesMenu.Show ();
				}
			} else if (chosenPassMaleOrFemale == _FEMALE) {
				if (helmetIsOnPassFemale != 0) {
					passengerHelmetMenu.ShowHelmet ();
					passengerNoHelmetHeadMenu.Hide ();
					passengerNoHelmetHairMenu.Hide ();
					passengerNoHelmetHatMenu.Hide ();
					passengerNoHelmetGlassesMenu.Hide ();
				} else if (helmetIsOnPassFemale == 0) {
					passengerHelmetMenu.HideHelmet ();
					passengerNoHelmetHeadMenu.Show ();
					if (PlayerPrefs.GetInt ("HairOrHatIsOnPassFemale", 0) == 0) {
						passengerNoHelmetHatMenu.Hide ();
					} else if (PlayerPrefs.GetInt ("HairOrHatIsOnPassFemale", 0) == 1) {
						passengerNoHelmetHairMenu.Hide ();
					}

					passengerNoHelmetGlassesMenu.Show ();
				}
			}
		}
	}

	/// <summary>
	/// Toggles between one and two riders: heads 1 becomes 2, and any other value becomes 1. The
	/// bike is respawned first, so passenger refers to the fresh instance before it is activated or
	/// deactivated. Then the new count is saved and the rider menus are re-initialised.
	/// </summary>
	public virtual void BtnHeads ()
	{
		GameObject tire = null;

		// Destroy only takes effect after the current frame, so just after a respawn activeCar has
		// two children. Presses are ignored until the old bike is gone.
		if (activeCar.transform.childCount > 1) {
			return;
		}

		if (activeCar.transform.childCount > 0) {
			// Deactivated first so the old bike disappears at once, since Destroy is deferred.
			activeCar.transform.GetChild (0).gameObject.SetActive (false);
			Destroy (activeCar.transform.GetChild (0).gameObject);
			tire = InstantiateCar (chosenCarInd);
		}

		if (heads == 1) {
			heads = 2;
			btnHeads.image.sprite = spriteTwoHead;
			passenger.SetActive (true);
			PlayerPrefs.SetInt ("Heads", 2);
		} else {
			heads = 1;
			btnHeads.image.sprite = spriteOneHead;
			passenger.SetActive (false);
			PlayerPrefs.SetInt ("Heads", 1);
		}

		InitBikeAndRiders ();
	}

	/// <summary>
	/// val 0 moves to the next bike and val 1 to the previous one, wrapping at both ends. For
	/// example, with 5 bikes, next from index 4 gives 0 and previous from 0 gives 4. Any other val
	/// keeps the index but still respawns the same bike.
	/// </summary>
	public virtual void BtnPrevOrNextBike (int val)
	{
		if (activeCar.transform.childCount > 1) {
			return;
		}

		if (activeCar.transform.childCount > 0) {
			// All children are deactivated and queued for destruction. They stay in the transform
			// until the frame ends, so the loop visits each of them.
			foreach (Transform v in activeCar.transform) {
				v.gameObject.SetActive (false);
				Destroy (v.gameObject);
			}
		}

		if (val == 0) {
			if (chosenCarInd < totalNroBikes - 1) {
				chosenCarInd += 1;
			} else {
				chosenCarInd = 0;
			}
		} else if (val == 1) {
			if (chosenCarInd == 0) {
				chosenCarInd = totalNroBikes - 1;
			} else {
				chosenCarInd -= 1;
			}
		}

		// The new index is saved before spawning, so the stored choice matches the bike on screen.
		PlayerPrefs.SetInt ("ChosenCar", chosenCarInd);

		GameObject carr = InstantiateCar (chosenCarInd);

		// Passenger visibility is set again here because InstantiateCar replaced the passenger
		// reference with the new bike's object.
		if (heads == 1) {
			passenger.SetActive (false);
		} else if (heads == 2) {
			passenger.SetActive (true);
		}

		UpdateBikeInd ();

		InitBikeAndRiders ();
	}

	/// <summary>
	/// Saves the bike index, then loads the MenuSelectTrack scene behind the loading screen.
	/// </summary>
	public virtual void BtnBack ()
	{
		LoadingScreen.Show ();
		PlayerPrefs.SetInt ("ChosenCar", chosenCarInd);
		System.GC.Collect ();
		Application.LoadLevel ("MenuSelectTrack");
	}

	/// <summary>
	/// Loads the scene named by the stored track index as text; for example, ChosenTrack 3 loads
	/// scene "3". ChosenCar is saved first.
	/// </summary>
	public virtual void BtnNext ()
	{
		LoadingScreen.Show ();
		PlayerPrefs.SetInt ("ChosenCar", chosenCarInd);
		System.GC.Collect ();
		Application.LoadLevel (PlayerPrefs.GetInt ("ChosenTrack", 0).ToString ());
	}

	/// <summary>
	/// Spawns the prefab at list index _chosenCarInd under activeCar and makes it the current bike,
	/// reassigning carScript and passenger from it. A few indices get a vertical spawn offset:
	/// index 22 spawns at y 0.2 and index 24 at y -0.4, while all others, including 27, spawn at
	/// the origin. The index must lie within the prefab list, and the prefab needs a CarScript, a
	/// Rigidbody and a child named PassengerPos0.
	/// </summary>
	public virtual GameObject InstantiateCar (int _chosenCarInd)
	{		
		Vector3 offsetVect = Vector3.zero;
		if (_chosenCarInd == 22 || _chosenCarInd == 25 || _chosenCarInd == 31)
			offsetVect = new Vector3 (0, 0.2f, 0);
		else if (_chosenCarInd == 27)
			offsetVect = new Vector3 (0, 0, 0);
		else if (_chosenCarInd == 26 || _chosenCarInd == 33)
			offsetVect = new Vector3 (0, 0 - 0.2f, 0);
		else if (_chosenCarInd == 28 || _chosenCarInd == 29 || _chosenCarInd == 24) {
			offsetVect = new Vector3 (0, 0 - 0.4f, 0);
		}

		GameObject carr = (GameObject)Instantiate (ResourceBikePrefabs.Instance.listBikes [_chosenCarInd], offsetVect, Quaternion.identity);
		carScript = (CarScript)carr.GetComponent (typeof(CarScript));
		passenger = carr.transform.Find ("PassengerPos0").gameObject;
		carr.transform.SetParent (activeCar.transform);

		// The value is stored per bike under "CarInd<index>SuspRotationZ", for example
		// "CarInd5SuspRotationZ". It is written straight into the quaternion's z component, and
		// the default 0 leaves the identity spawn rotation unchanged.
		float z = PlayerPrefs.GetFloat ("CarInd" + _chosenCarInd + "SuspRotationZ", 0);
		Quaternion rot = carr.transform.rotation;
		rot.z = z;
		carr.transform.rotation = rot;

		carr.SetActive (true);
		// Only vertical position and rotation around Z stay free, so physics can move the bike
		// only up and down and tilt it about its Z axis.
		carr.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

		System.GC.Collect ();

		return carr;
	}

	/// <summary>
	/// Sets the heads button sprite and passenger visibility for the stored count; values other
	/// than 1 or 2 change neither. It needs passenger, so it runs after InstantiateCar in Awake.
	/// </summary>
	public virtual void InitHeads ()
	{
		if (heads == 1) {
			btnHeads.image.sprite = spriteOneHead;
			passenger.SetActive (false);
		} else if (heads == 2) {
			btnHeads.image.sprite = spriteTwoHead;
			passenger.SetActive (true);
		}
	}

	/// <summary>
	/// Saves the bike index, then loads the MenuPaintBike scene behind the loading screen.
	/// </summary>
	public virtual void BtnBike ()
	{
		LoadingScreen.Show ();
		PlayerPrefs.SetInt ("ChosenCar", chosenCarInd);
		String chosenTrackIndStr = PlayerPrefs.GetInt ("ChosenTrack", 0).ToString ();
		Application.LoadLevel ("MenuPaintBike");
		System.GC.Collect ();
	}

	/// <summary>
	/// Saves the bike index, then loads the MenuPaintDriver scene behind the loading screen.
	/// </summary>
	public virtual void BtnRiders ()
	{
		LoadingScreen.Show ();
		PlayerPrefs.SetInt ("ChosenCar", chosenCarInd);
		String chosenTrackIndStr = PlayerPrefs.GetInt ("ChosenTrack", 0).ToString ();
		Application.LoadLevel ("MenuPaintDriver");
		System.GC.Collect ();
	}

	/// <summary>
	/// Unlike the other scene changes, this one does not save ChosenCar first.
	/// </summary>
	public virtual void BtnEngine ()
	{
		LoadingScreen.Show ();
		Application.LoadLevel ("MenuEngineSound");
		System.GC.Collect ();
	}

	/// <summary>
	/// Sets the toggles from the stored DayOrNight and RemoveObstacles values before showing the
	/// dialog, so it opens on the saved state. Values other than 0 or 1 leave the toggles as they
	/// were.
	/// </summary>
	public virtual void BtnTrack ()
	{
		int dayorNight = PlayerPrefs.GetInt ("DayOrNight", 0);
		if (dayorNight == 0) {
			toggleDay.isOn = true;
			toggleNight.isOn = false;
		} else if (dayorNight == 1) {
			toggleDay.isOn = false;
			toggleNight.isOn = true;
		}

		int removeObstacles = PlayerPrefs.GetInt ("RemoveObstacles", 0);
		if (removeObstacles == 0)
			toggleRemoveObstacles.isOn = false;
		else if (removeObstacles == 1)
			toggleRemoveObstacles.isOn = true;

		dlgTrackOptions.gameObject.SetActive (true);
	}

	/// <summary>
	/// Hides the dialog and writes the toggles back. DayOrNight is written only when the day or
	/// night toggle is on, with day taking precedence; with both off, the stored value stays.
	/// RemoveObstacles is always written as 0 or 1.
	/// </summary>
	public virtual void BtnTrackOK ()
	{
		dlgTrackOptions.gameObject.SetActive (false);

		if (toggleDay.isOn)
			PlayerPrefs.SetInt ("DayOrNight", 0);
		else if (toggleNight.isOn)
			PlayerPrefs.SetInt ("DayOrNight", 1);

		if (toggleRemoveObstacles.isOn)
			PlayerPrefs.SetInt ("RemoveObstacles", 1);
		else
			PlayerPrefs.SetInt ("RemoveObstacles", 0);
	}

	/// <summary>
	/// Shows a 1-based position; for example, index 0 of 5 bikes reads "1/5".
	/// </summary>
	public virtual void UpdateBikeInd ()
	{
		txtBikeInd.text = (chosenCarInd + 1) + "/" + totalNroBikes;
	}
}
