/*
 * Runs the bike customisation screen. It spawns the saved bike model and restores the saved rider
 * outfits. The player picks a main bike part (chassis, wheels, pipes, suspension, tail or more),
 * then a numbered sub-part, which is recoloured with three RGB sliders or swapped with prev/next
 * arrows. Awake finds the helper scripts and spawns the bike; Start scales the GUI to the screen
 * and builds the buttons. Update turns mouse clicks or Android touches into selection changes,
 * animates the picked part's pop-up scale and hands the slider values to the colour script every
 * frame, while OnGUI draws the sliders and windows from flags set by the button handlers. Choices
 * go to and from PlayerPrefs, keyed mostly by the chosen bike index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuPaintBike : MonoBehaviour
{
    // klase objekata zaduzenih za rekonstrukciju biciklista i njihovih dijelova obuce (koristi ih driver i passenger)
    public BikeColorScript bikeColorScript;
    public BikeSettingsScript bikeSettingsScript;
    public BikeTailScript bikeTailScript;
    public BikeMirrorScript bikeMirrorScript;
    public BikeHeadlightScript bikeHeadlightScript;
    // meniji za kacigu
    public DriverHelmetMenu driverHelmetMenu;
    // meniji za vozaca (muskarca)
    public DriverNoHelmetHeadMenu driverNoHelmetHeadMenu;
    /// <summary>
    /// Like the helmet menus, these no-helmet menus are re-initialised in InitBikeAndRiders with
    /// the index set that matches the chosen sex. They are then shown or hidden by InitDriver
    /// according to the helmet and hair-or-hat preferences.
    /// </summary>
    public DriverNoHelmetHairMenu driverNoHelmetHairMenu;
    public DriverNoHelmetHatMenu driverNoHelmetHatMenu;
    public DriverNoHelmetGlassesMenu driverNoHelmetGlassesMenu;
    public DriverBodyUpperMenu driverBodyUpperMenu;
    public DriverBodyLowerMenu driverBodyLowerMenu;
    public DriverBodySocksMenu driverBodySocksMenu;
    public DriverBodyShoesMenu driverBodyShoesMenu;
    // meniji za putnika (muskarca)
    public PassengerHelmetMenu passengerHelmetMenu;
    /// <summary>
    /// Passenger menus get the same treatment as the driver menus, but their Init calls also
    /// receive heads and the passenger object. They are shown or hidden only when heads is 2.
    /// </summary>
    public PassengerNoHelmetHeadMenu passengerNoHelmetHeadMenu;
    public PassengerNoHelmetHairMenu passengerNoHelmetHairMenu;
    public PassengerNoHelmetHatMenu passengerNoHelmetHatMenu;
    public PassengerNoHelmetGlassesMenu passengerNoHelmetGlassesMenu;
    public PassengerBodyUpperMenu passengerBodyUpperMenu;
    public PassengerBodyLowerMenu passengerBodyLowerMenu;
    public PassengerBodySocksMenu passengerBodySocksMenu;
    public PassengerBodyShoesMenu passengerBodyShoesMenu;
    // klasa koja sadrzi sve pozicije vozaca i putnika (motocikliste i motociklisticku, odnosno sa kacigom i bez)
    public RiderPositions riderPositions;

    // index koji se koristi za sve parove varijabli koji se koriste za helmetIsOn (0 kad nema kacigu, 1 kad ima) i za chosenXXX (koji oznacavaju koja kaciga ili dijelovi obuce su izabrani za svaki model biciklice i biciklista)
    public int helmetIsOnDrvMale;
    public int helmetIsOnDrvFemale;
    public int helmetIsOnPassMale;
    public int helmetIsOnPassFemale;
    // indexi za odrzavanje makar jednog dijela obuce na svakom od tijela vozaca i putnika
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
    // indexi koji oznacavaju sa kojim polom se vozi biciklom i pozira na tracku (vrijednosti 0 za muskarca, 1 za zenu)
    public int chosenDrvMaleOrFemale;
    public int chosenPassMaleOrFemale;
    /// <summary>
    /// Fixed values for the sex comparisons. They are never reassigned, so they act as constants
    /// even though they are fields.
    /// </summary>
    private int _MALE = 0;
    private int _FEMALE = 1;

    /// <summary>
    /// Only SetCamera changes this camera, and only for one model index; every other model keeps
    /// the camera as placed in the scene.
    /// </summary>
    public Camera cam;
    // lista svih dijelova bicikla i karaktera
    public List<GUITexture> listAllGts;
    // slicica za flip dugmad za boju izduvnih cijevi
    public GUITexture gtBtnFlip;
    // spisak slicica za dugmad numeracija
    public List<GUITexture> listPartNumberBtnGts;
    // index odabranog modela bicikla, koji se dobije iz disk memorije
    public int chosenCarInd;

    // indexi koji se koriste za odredjivanje koji su glavni dijelovi bicikla aktuelni za editovanje u ovom trenutku
    private int _CHASSIS = 0;
    private int _WHEELS_RIM = 1;
    private int _WHEELS_COLORS = 2;
    private int _WHEELS_SIZE = 3;
    private int _PIPES = 4;
    private int _SUSP = 5;
    private int _TAIL = 6;
    private int _MORE = 7;
    // index trenutnog glavnog dijela bicikla (koji se koriste za modifikaciju boje)
    public int currentMainPartInd;

    // slicice za glavne dugmice (za dijelove bicikla)
    public GUITexture gtBtnChassis;
    public GUITexture gtBtnWheels;
    public GUITexture gtBtnPipes;
    public GUITexture gtBtnSusp;
    public GUITexture gtBtnTail;
    public GUITexture gtBtnWheelRim;
    public GUITexture gtBtnWheelColors;
    public GUITexture gtBtnWheelSize;
    // teksture za glavne dugmice (za dijelove bicikla)
    public Texture2D txtChassisNormal;
    public Texture2D txtChassisDarkened;
    public Texture2D txtWheelsNormal;
    public Texture2D txtWheelsDarkened;
    public Texture2D txtPipesNormal;
    public Texture2D txtPipesNotActive;
    public Texture2D txtPipesDarkened;
    public Texture2D txtSuspNormal;
    public Texture2D txtSuspNotActive;
    public Texture2D txtSuspDarkened;
    public Texture2D txtTailNormal;
    public Texture2D txtTailNotActive;
    public Texture2D txtTailDarkened;
    public Texture2D txtRimNormal;
    public Texture2D txtRimDarkened;
    public Texture2D txtColorsNormal;
    public Texture2D txtColorsDarkened;
    public Texture2D txtSizeNormal;
    public Texture2D txtSizeDarkened;

    // koliko je dijelova za svaku od opcija
    private int maxWheelRimParts;
    private int maxWheelColorParts;
    private int maxWheelSizeParts;
    // indexi trenutnih dijelova bicikla za renderovanje koji se vide
    private int currentChassisPartInd;
    private int currentPipePartInd;
    private int currentSuspPartInd;
    private int currentWheelRimPartInd;
    private int currentWheelColorPartInd;
    private int currentWheelSizePartInd;
    // bojam ili zatamnim dijelove bicikla koji se koriste za 0. Chassis i 0. Wheel dijelove
    private Color normalPartNumberColor;
    private Color darkenedPartNumberColor;

    // koje vrijednosti imaju GUIStyleSlider i GUIStyleHandle na pocetku - prije skaliranja
    private float styleSliderFixedWidth;
    private float styleSliderFixedHeight;
    private float styleHandleFixedWidth;
    private float styleHandleFixedHeight;
    // vrijednost svakog slidera - sluze za menjanje boje bicikla po izboru igraca
    public float hSliderValueRed;
    public float hSliderValueGreen;
    public float hSliderValueBlue;
    
    /// <summary>
    /// Same capture-then-scale pattern as the slider styles, applied to the info window label,
    /// including its font size.
    /// </summary>
    private float styleInfoFixedWidth;
    private float styleInfoFixedHeight;
    private float styleInfoFont;
    public GUIStyle GUIStyleInfo;
    public GUIStyle GUIStyleInfoBtn;
    public Texture2D txtInfoWindow;
    /// <summary>
    /// Set by BtnInfo and cleared by the close button drawn inside the window in OnGUI; while it is
    /// true, the info texture, text and close button are drawn every GUI pass.
    /// </summary>
    public bool drawInfoWindow;
    public string strInfo;
    public Texture2D txtBtnInfo;

    public GUIStyle GUIStyleSlider;
    public GUIStyle GUIStyleHandle;

    /// <summary>
    /// Screen width over 800 and height over 480, set in Start. OnGUI multiplies its layout
    /// coordinates by these, so positions are authored for an 800x480 screen.
    /// </summary>
    public float scaleRatioX;
    public float scaleRatioY;

    public Texture2D txtLoadingWindow;
    /// <summary>
    /// Set by BtnBack and BtnNext just before a level load so that OnGUI draws the loading texture.
    /// </summary>
    public bool drawLoadingWindow;

    /// <summary>
    /// car is the bike instance spawned from the chosen prefab; passenger is its child
    /// "PassengerPos0", whose active state follows heads.
    /// </summary>
    public GameObject car;
    public GameObject passenger;

    /// <summary>
    /// One-frame flag. A number-button hit sets it, and the next pass of the scale section in
    /// Update enlarges the chosen part and clears it, so the pop-up starts exactly once per press.
    /// </summary>
    public bool partNumberPressed;

    /// <summary>
    /// Read from "Heads" with default 1. A value of 2 shows the passenger object and enables
    /// InitPassenger; 1 hides the passenger.
    /// </summary>
    public int heads;
    public Text txtArrows;
    public Button btnArrowsPrev;
    public Button btnArrowsNext;

    /// <summary>
    /// True only while the wheels group is open. The rim, colours and size sub-buttons react to
    /// clicks only while it is set; chassis, pipes and suspension clear it.
    /// </summary>
    public bool wheelsBtnIsOn;
    /// <summary>
    /// These flags are set once in Start by the InitBtn methods from the bike's vehicle type and
    /// tail. When one is false, its main button ignores input and keeps its not-active texture,
    /// because UpdateMainPartBtn only swaps textures on active buttons.
    /// </summary>
    public bool pipesBtnIsActive;
    public bool suspBtnIsActive;
    public bool tailBtnIsActive;
    public bool moreBtnIsActive;

    /// <summary>
    /// Whole wheel assemblies found by object name in Awake. Rim, size and suspension selection
    /// enlarge the entire assembly rather than a single renderer: index 0 is the rear, 1 the front.
    /// </summary>
    public Transform wheelFrontStruct;
    public Transform wheelRearStruct;

    /// <summary>
    /// Controls whether OnGUI draws the three RGB sliders; it is true only for chassis, wheel
    /// colours and pipes, the parts with colourable renderers.
    /// </summary>
    public bool showColorBars;

    public Text txtPart;
    public Text txtRed;
    public Text txtGreen;
    public Text txtBlue;

    public GUITexture gtBtnMore;
    public Texture2D txtMoreNormal;
    public Texture2D txtMoreNotActive;
    public Texture2D txtMoreDarkened;

    /// <summary>
    /// These toggles are shown only on the tail, wheel-rim and more tabs; their isOn states are
    /// loaded from PlayerPrefs each time their tab is opened.
    /// </summary>
    public Toggle tglTailRemove;
    public Toggle tglTailBreakable;
    public Toggle tglMirrorRemove;
    public Toggle tglHeadlightRemove;
    public ToggleGroup tglGroupWheelType;
    public Toggle tglWheelOffRoad;
    public Toggle tglWheelStreet;

    /// <summary>
    /// Tyre sprite renderers reached by a fixed child path in Awake; the wheel-type handlers
    /// replace their sprite.
    /// </summary>
    public SpriteRenderer srRearWheelRubber;
    public SpriteRenderer srFrontWheelRubber;

    /// <summary>
    /// Chassis sub-part indices that belong to a removed headlight. Their number buttons are drawn
    /// at low alpha, and the chassis selection loops in Update skip them.
    /// </summary>
    public List<int> removedChassisColorParts;

    /// <summary>
    /// Taken from the spawned bike in InstantiateAndActivate; its vehicleType decides whether pipes
    /// and suspension exist and is passed to several helper Init calls.
    /// </summary>
    public CarScript carScript;

    /// <summary>
    /// Runs before Start. It must leave carScript, the helper references and the captured style
    /// sizes in place, because Start reads all three.
    /// </summary>
    public virtual void Awake()
    {
        // The pop-up shrink in Update steps by a fixed amount per frame, so this rate also sets
        // its speed: five steps from 1.5 to 1.0 take about a sixth of a second at 30 frames per
        // second.
        Application.targetFrameRate = 30;
        // A missing "MusicOn" preference counts as 1, so music plays by default.
        if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
            Jukebox.PlayMenuBackgroundMusic();
        else
            Jukebox.PauseMenuBackgroundMusic();

        // The chosen model and rider count are read before the bike is spawned, because
        // InstantiateAndActivate uses both.
        this.chosenCarInd = PlayerPrefs.GetInt("ChosenCar", 0);// po default car.model prefab je nulti
        this.heads = PlayerPrefs.GetInt("Heads", 1);

        // GameObject.Find returns null when no active object has that exact name, and calling
        // GetComponent on null throws, so every one of these scene objects must exist and be
        // active at load.
        this.bikeColorScript = GameObject.Find("BikeColorScript").GetComponent(typeof(BikeColorScript)) as BikeColorScript;
        this.bikeSettingsScript = GameObject.Find("BikeSettingsScript").GetComponent(typeof(BikeSettingsScript)) as BikeSettingsScript;
        this.bikeTailScript = GameObject.Find("BikeTailScript").GetComponent(typeof(BikeTailScript)) as BikeTailScript;
        this.bikeMirrorScript = GameObject.Find("BikeMirrorScript").GetComponent(typeof(BikeMirrorScript)) as BikeMirrorScript;
        this.bikeHeadlightScript = GameObject.Find("BikeHeadlightScript").GetComponent(typeof(BikeHeadlightScript)) as BikeHeadlightScript;
        // meniji za kacigu
        this.driverHelmetMenu = GameObject.Find("DriverHelmetMenu").GetComponent(typeof(DriverHelmetMenu)) as DriverHelmetMenu;
        this.driverNoHelmetHeadMenu = GameObject.Find("DriverNoHelmetHeadMenu").GetComponent(typeof(DriverNoHelmetHeadMenu)) as DriverNoHelmetHeadMenu;
        this.driverNoHelmetHairMenu = GameObject.Find("DriverNoHelmetHairMenu").GetComponent(typeof(DriverNoHelmetHairMenu)) as DriverNoHelmetHairMenu;
        this.driverNoHelmetHatMenu = GameObject.Find("DriverNoHelmetHatMenu").GetComponent(typeof(DriverNoHelmetHatMenu)) as DriverNoHelmetHatMenu;
        this.driverNoHelmetGlassesMenu = GameObject.Find("DriverNoHelmetGlassesMenu").GetComponent(typeof(DriverNoHelmetGlassesMenu)) as DriverNoHelmetGlassesMenu;
        this.driverBodyUpperMenu = GameObject.Find("DriverBodyUpperMenu").GetComponent(typeof(DriverBodyUpperMenu)) as DriverBodyUpperMenu;
        this.driverBodyLowerMenu = GameObject.Find("DriverBodyLowerMenu").GetComponent(typeof(DriverBodyLowerMenu)) as DriverBodyLowerMenu;
        this.driverBodySocksMenu = GameObject.Find("DriverBodySocksMenu").GetComponent(typeof(DriverBodySocksMenu)) as DriverBodySocksMenu;
        this.driverBodyShoesMenu = GameObject.Find("DriverBodyShoesMenu").GetComponent(typeof(DriverBodyShoesMenu)) as DriverBodyShoesMenu;
        // meniji za putnika
        this.passengerHelmetMenu = GameObject.Find("PassengerHelmetMenu").GetComponent(typeof(PassengerHelmetMenu)) as PassengerHelmetMenu;
        this.passengerNoHelmetHeadMenu = GameObject.Find("PassengerNoHelmetHeadMenu").GetComponent(typeof(PassengerNoHelmetHeadMenu)) as PassengerNoHelmetHeadMenu;
        this.passengerNoHelmetHairMenu = GameObject.Find("PassengerNoHelmetHairMenu").GetComponent(typeof(PassengerNoHelmetHairMenu)) as PassengerNoHelmetHairMenu;
        this.passengerNoHelmetHatMenu = GameObject.Find("PassengerNoHelmetHatMenu").GetComponent(typeof(PassengerNoHelmetHatMenu)) as PassengerNoHelmetHatMenu;
        this.passengerNoHelmetGlassesMenu = GameObject.Find("PassengerNoHelmetGlassesMenu").GetComponent(typeof(PassengerNoHelmetGlassesMenu)) as PassengerNoHelmetGlassesMenu;
        this.passengerBodyUpperMenu = GameObject.Find("PassengerBodyUpperMenu").GetComponent(typeof(PassengerBodyUpperMenu)) as PassengerBodyUpperMenu;
        this.passengerBodyLowerMenu = GameObject.Find("PassengerBodyLowerMenu").GetComponent(typeof(PassengerBodyLowerMenu)) as PassengerBodyLowerMenu;
        this.passengerBodySocksMenu = GameObject.Find("PassengerBodySocksMenu").GetComponent(typeof(PassengerBodySocksMenu)) as PassengerBodySocksMenu;
        this.passengerBodyShoesMenu = GameObject.Find("PassengerBodyShoesMenu").GetComponent(typeof(PassengerBodyShoesMenu)) as PassengerBodyShoesMenu;
        // takodje je pozicija vozaca i putnika svaku posebno
        this.riderPositions = GameObject.Find("RiderPositions").GetComponent(typeof(RiderPositions)) as RiderPositions;

        // Spawning here rather than in Start guarantees that car, carScript and passenger exist
        // before Start runs InitBikeAndRiders and the InitBtn checks.
        InstantiateAndActivate(this.chosenCarInd);

        // The raw fixed sizes are stored before Start overwrites the styles with scaled values.
        this.styleSliderFixedWidth = GUIStyleSlider.fixedWidth;
        this.styleSliderFixedHeight = GUIStyleSlider.fixedHeight;
        this.styleHandleFixedWidth = GUIStyleHandle.fixedWidth;
        this.styleHandleFixedHeight = GUIStyleHandle.fixedHeight;
        this.styleInfoFixedWidth = GUIStyleInfo.fixedWidth;
        this.styleInfoFixedHeight = GUIStyleInfo.fixedHeight;
        this.styleInfoFont = GUIStyleInfo.fontSize;

        // Text shown in the RGB info window opened by BtnInfo.
        this.strInfo = "RGB color system is a way to produce colors in computer. Create color by changing the red, green and blue component of the color. \n\nTo create brighter color, set sliders " +
            "more to the right. To create white, set all sliders to the far right. To create darker color, set sliders more to the left. To create black, set all sliders to the far left.";

        // These lookups run after the bike is spawned, so the named wheel objects can come from
        // the new instance. Each wheel's first child is then switched off.
        this.wheelFrontStruct = GameObject.Find("WheelFront").transform;
        this.wheelRearStruct = GameObject.Find("WheelRear").transform;
        this.wheelFrontStruct.GetChild(0).gameObject.SetActive(false);
        this.wheelRearStruct.GetChild(0).gameObject.SetActive(false);

        // Depends on the wheel hierarchy: second child of the wheel, then its fourth child, must
        // carry the tyre SpriteRenderer. A change in that prefab layout breaks the wheel-type
        // buttons.
        this.srRearWheelRubber = this.wheelRearStruct.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        this.srFrontWheelRubber = this.wheelFrontStruct.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event. Each slider call returns
    /// the possibly dragged value, which is written straight back to the field that Update later
    /// hands to ChangeColor.
    /// </summary>
    public virtual void OnGUI()
    {
        if (showColorBars)
        {


            // Slider positions are authored for 800x480 and multiplied by the scale ratios. Their
            // sizes come from GUIStyleSlider.fixedWidth and fixedHeight, which Start has already
            // scaled.
            this.hSliderValueRed = GUI.HorizontalSlider(new Rect(430 * this.scaleRatioX, 192 * this.scaleRatioY, this.GUIStyleSlider.fixedWidth, this.GUIStyleSlider.fixedHeight), this.hSliderValueRed, 0.0f, 1.0f, this.GUIStyleSlider, this.GUIStyleHandle);
            this.hSliderValueGreen = GUI.HorizontalSlider(new Rect(430 * this.scaleRatioX, 255 * this.scaleRatioY, this.GUIStyleSlider.fixedWidth, this.GUIStyleSlider.fixedHeight), this.hSliderValueGreen, 0.0f, 1.0f, this.GUIStyleSlider, this.GUIStyleHandle);
            this.hSliderValueBlue = GUI.HorizontalSlider(new Rect(430 * this.scaleRatioX, 318 * this.scaleRatioY, this.GUIStyleSlider.fixedWidth, this.GUIStyleSlider.fixedHeight), this.hSliderValueBlue, 0.0f, 1.0f, this.GUIStyleSlider, this.GUIStyleHandle);
        
        }

        // The info window is a 375x375 texture with the text label on top. Clicking its button
        // clears drawInfoWindow, which closes it from the next GUI pass.
        if (this.drawInfoWindow)
        {
            GUI.DrawTexture(new Rect(248 * this.scaleRatioX, 60 * this.scaleRatioY, 375 * this.scaleRatioX, 375 * this.scaleRatioY), this.txtInfoWindow);
            GUI.Label(new Rect(270 * this.scaleRatioX, 80 * this.scaleRatioY, 100, 50), this.strInfo, this.GUIStyleInfo);
            
            if (GUI.Button(new Rect(545 * this.scaleRatioX, 355 * this.scaleRatioY, 70 * this.scaleRatioX, 70 * this.scaleRatioY), this.txtBtnInfo, this.GUIStyleInfoBtn)) // BTN INFO
                this.drawInfoWindow = false;
        }

        // Drawn on every GUI pass after BtnBack or BtnNext set the flag, until the level changes.
        if (this.drawLoadingWindow)
            GUI.DrawTexture(new Rect(300 * this.scaleRatioX, 175 * this.scaleRatioY, 200 * this.scaleRatioX, 100 * this.scaleRatioY), this.txtLoadingWindow);
    }

    /// <summary>
    /// Scales the GUI to the screen, builds the main and number buttons for the chassis tab and
    /// loads the sliders from chassis part 0. It relies on Awake having spawned the bike.
    /// </summary>
    public virtual void Start()
    {
        // Each visit to this screen requests an interstitial ad and hides the banner.
        InterstitialAndRating.ShowInterstitial();
        InterstitialAndRating.HideBanner();

        // On a 1600x960 screen both ratios are 2.0, so a slider style authored 150 wide becomes
        // 300.
        this.scaleRatioX = Screen.width / 800.0f;
        this.scaleRatioY = Screen.height / 480.0f;

        // bitno za tablet, ovako mozemo skalirati slicice za GUI slidere i za pegere
        this.GUIStyleSlider.fixedWidth = this.styleSliderFixedWidth * this.scaleRatioX;
        this.GUIStyleSlider.fixedHeight = this.styleSliderFixedHeight * this.scaleRatioY;
        this.GUIStyleHandle.fixedWidth = this.styleHandleFixedWidth * this.scaleRatioX;
        this.GUIStyleHandle.fixedHeight = this.styleHandleFixedHeight * this.scaleRatioY;
        this.GUIStyleInfo.fixedWidth = this.styleInfoFixedWidth * this.scaleRatioX;
        this.GUIStyleInfo.fixedHeight = this.styleInfoFixedHeight * this.scaleRatioY;
        // The font size is scaled by the horizontal ratio only and truncated to an int: a 14-point
        // font at ratio 1.5 becomes 21.
        this.GUIStyleInfo.fontSize = (int)(this.styleInfoFont * this.scaleRatioX);

        // Resizes every listed GUITexture once; calling it again would compound the scaling,
        // because it multiplies the current insets.
        this.ScaleGUITextures();

        // Must run before the button setup below, because the helper scripts' Init calls fill in
        // values that the part-count and tail checks read, such as howManyChassisParts and
        // hasTail.
        this.InitBikeAndRiders();

        this.currentMainPartInd = this._CHASSIS;
        // UpdateMainPartBtn runs before the InitBtn calls, while the active flags are still false,
        // so it leaves the pipe, suspension, tail and more textures alone; the InitBtn calls then
        // set them.
        this.UpdateMainPartBtn();

        this.InitBtnPipes();
        this.InitBtnSusp();
        this.InitBtnTail();
        this.InitBtnMore();

        // postavljanje indexa trenutnih dijelova bicikla za renderovanje
        this.currentChassisPartInd = 0;
        this.currentWheelRimPartInd = 0;
        this.currentWheelColorPartInd = 0;
        this.currentWheelSizePartInd = 0;
        this.currentPipePartInd = 0;
        this.currentSuspPartInd = 0;

        // postavljamo maksimalne vrijednosti
        this.maxWheelRimParts = 2;
        this.maxWheelColorParts = 6;
        this.maxWheelSizeParts = 2;

        // bojam i zatamnim btnove
        this.normalPartNumberColor = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f);
        this.darkenedPartNumberColor = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 128.0f / 255.0f);
        // Darkens button 0 to match currentChassisPartInd being 0.
        this.listPartNumberBtnGts[0].color = this.darkenedPartNumberColor; // selektovani je default

        // Rebuilds the row for the chassis: one button per chassis part, with headlight-owned
        // parts dimmed.
        this.UpdatePartNumberBtns();

        // takodje treba azurirati slidere boja
        this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[this.currentChassisPartInd].color);

        this.SetCamera();

        // The arrows and the flip button are hidden on the chassis tab; only rim, size, pipes and
        // suspension use the arrows, and only pipes uses flip.
        this.SetRimOrPipeSelectionEnabled(false);
        this.SetFlipBtnEnabled(false);
    }

    /// <summary>
    /// Loads all saved rider choices, initialises every bike helper for the chosen model,
    /// initialises the rider menus for each rider's chosen sex, then shows or hides head parts
    /// through InitDriver and InitPassenger.
    /// </summary>
    public virtual void InitBikeAndRiders()
    {
        // Male driver keys carry no sex word, female driver keys add "Female", and passenger keys
        // add "Passenger". Every index defaults to 0 when the key is missing.
        this.chosenHelmetIndDrvMale = PlayerPrefs.GetInt("ChosenHead", 0);
        this.chosenNoHelmetHeadIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHeadInd", 0);
        this.chosenNoHelmetHairIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHairInd", 0);
        this.chosenNoHelmetHatIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetHatInd", 0);
        this.chosenNoHelmetGlassesIndDrvMale = PlayerPrefs.GetInt("ChosenNoHelmetGlassesInd", 0);
        this.chosenBodyUpperIndDrvMale = PlayerPrefs.GetInt("ChosenBodyUpperInd", 0);
        this.chosenBodyLowerIndDrvMale = PlayerPrefs.GetInt("ChosenBodyLowerInd", 0);
        this.chosenBodySocksIndDrvMale = PlayerPrefs.GetInt("ChosenBodySocksInd", 0);
        this.chosenBodyShoesIndDrvMale = PlayerPrefs.GetInt("ChosenBodyShoesInd", 0);

            this.chosenHelmetIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleHead", 0);
        this.chosenNoHelmetHeadIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHeadInd", 0);
        this.chosenNoHelmetHairIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHairInd", 0);
        this.chosenNoHelmetHatIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetHatInd", 0);
        this.chosenNoHelmetGlassesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleNoHelmetGlassesInd", 0);
        this.chosenBodyUpperIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyUpperInd", 0);
        this.chosenBodyLowerIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyLowerInd", 0);
        this.chosenBodySocksIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodySocksInd", 0);
        this.chosenBodyShoesIndDrvFemale = PlayerPrefs.GetInt("ChosenFemaleBodyShoesInd", 0);

        this.chosenHelmetIndPassMale = PlayerPrefs.GetInt("ChosenPassengerHead", 0);
        this.chosenNoHelmetHeadIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHeadInd", 0);
        this.chosenNoHelmetHairIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHairInd", 0);
        this.chosenNoHelmetHatIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetHatInd", 0);
        this.chosenNoHelmetGlassesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerNoHelmetGlassesInd", 0);
        this.chosenBodyUpperIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyUpperInd", 0);
        this.chosenBodyLowerIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyLowerInd", 0);
        this.chosenBodySocksIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodySocksInd", 0);
        this.chosenBodyShoesIndPassMale = PlayerPrefs.GetInt("ChosenPassengerBodyShoesInd", 0);
        
            this.chosenHelmetIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerHead", 0);
        this.chosenNoHelmetHeadIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHeadInd", 0);
        this.chosenNoHelmetHairIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHairInd", 0);
        this.chosenNoHelmetHatIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetHatInd", 0);
        this.chosenNoHelmetGlassesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerNoHelmetGlassesInd", 0);
        this.chosenBodyUpperIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyUpperInd", 0);
        this.chosenBodyLowerIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyLowerInd", 0);
        this.chosenBodySocksIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodySocksInd", 0);
        this.chosenBodyShoesIndPassFemale = PlayerPrefs.GetInt("ChosenFemalePassengerBodyShoesInd", 0);

        // Sex defaults to male (0), and helmets default to on (1).
        this.chosenDrvMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemaleDriver", 0);
        this.chosenPassMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemalePassenger", 0);
        this.helmetIsOnDrvMale = PlayerPrefs.GetInt("HelmetIsOnDrvMale", 1);
            this.helmetIsOnDrvFemale = PlayerPrefs.GetInt("HelmetIsOnDrvFemale", 1);
        this.helmetIsOnPassMale = PlayerPrefs.GetInt("HelmetIsOnPassMale", 1);
            this.helmetIsOnPassFemale = PlayerPrefs.GetInt("HelmetIsOnPassFemale", 1);
        // pozivamo inicijalizacije svake od klasa bicikla koje postavljaju stvari u dijelove menija
        this.bikeColorScript.InitCarColors(this.chosenCarInd, this.carScript.vehicleType);
        this.bikeSettingsScript.InitCarSettingsMenu(this.chosenCarInd, this.carScript.vehicleType);
        this.bikeTailScript.InitTailMenu(this.chosenCarInd);
        this.bikeMirrorScript.InitMirrorMenu(this.chosenCarInd, this.carScript.vehicleType);
        this.bikeHeadlightScript.InitHeadlightMenu(this.chosenCarInd, this.carScript.vehicleType);

        // postavljamo rider pozicije i menije za vozace i putnike

        this.riderPositions.InitMenu(this.carScript);

            // Prepares the wheel-type data that ActivateWheelTypeTgls, UpdateWheelTypeTgls and the
            // wheel-type buttons read through listInitWheels and listAllWheels.
            ResourceBikeWheelType.Instance.Init(this.chosenCarInd);

        // The same nine menus are initialised in either branch; only the source fields differ. For
        // example, a female driver gets chosenHelmetIndDrvFemale and helmetIsOnDrvFemale.
        if (this.chosenDrvMaleOrFemale == this._MALE)
        {
            this.driverHelmetMenu.Init(this.helmetIsOnDrvMale, chosenHelmetIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverBodyUpperMenu.Init(this.chosenCarInd, this.chosenBodyUpperIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverBodyLowerMenu.Init(this.chosenCarInd, this.chosenBodyLowerIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverBodySocksMenu.Init(this.chosenBodySocksIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverBodyShoesMenu.Init(this.chosenBodyShoesIndDrvMale, this.chosenDrvMaleOrFemale);

            this.driverNoHelmetHeadMenu.Init(this.helmetIsOnDrvMale, chosenNoHelmetHeadIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetHairMenu.Init(this.helmetIsOnDrvMale, chosenNoHelmetHairIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetHatMenu.Init(this.helmetIsOnDrvMale, chosenNoHelmetHatIndDrvMale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetGlassesMenu.Init(this.helmetIsOnDrvMale, chosenNoHelmetGlassesIndDrvMale, this.chosenDrvMaleOrFemale);
        }
        else if (this.chosenDrvMaleOrFemale == this._FEMALE)
        {
            this.driverHelmetMenu.Init(this.helmetIsOnDrvFemale, chosenHelmetIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverBodyUpperMenu.Init(this.chosenCarInd, this.chosenBodyUpperIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverBodyLowerMenu.Init(this.chosenCarInd, this.chosenBodyLowerIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverBodySocksMenu.Init(this.chosenBodySocksIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverBodyShoesMenu.Init(this.chosenBodyShoesIndDrvFemale, this.chosenDrvMaleOrFemale);

            this.driverNoHelmetHeadMenu.Init(this.helmetIsOnDrvFemale, chosenNoHelmetHeadIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetHairMenu.Init(this.helmetIsOnDrvFemale, chosenNoHelmetHairIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetHatMenu.Init(this.helmetIsOnDrvFemale, chosenNoHelmetHatIndDrvFemale, this.chosenDrvMaleOrFemale);
            this.driverNoHelmetGlassesMenu.Init(this.helmetIsOnDrvFemale, chosenNoHelmetGlassesIndDrvFemale, this.chosenDrvMaleOrFemale);
        }

        // Passenger menus are initialised even when heads is 1; InitPassenger then does nothing,
        // and the passenger object itself was already hidden in InstantiateAndActivate.
        if (this.chosenPassMaleOrFemale == this._MALE)
        {
            this.passengerHelmetMenu.Init(this.helmetIsOnPassMale, this.heads, this.chosenHelmetIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyUpperMenu.Init(this.chosenCarInd, this.heads, this.chosenBodyUpperIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyLowerMenu.Init(this.chosenCarInd, this.heads, this.chosenBodyLowerIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodySocksMenu.Init(this.chosenBodySocksIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyShoesMenu.Init(this.heads, this.chosenBodyShoesIndPassMale, this.passenger, this.chosenPassMaleOrFemale);

            this.passengerNoHelmetHeadMenu.Init(this.helmetIsOnPassMale, this.heads, this.chosenNoHelmetHeadIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetHairMenu.Init(this.helmetIsOnPassMale, this.heads, this.chosenNoHelmetHairIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetHatMenu.Init(this.helmetIsOnPassMale, this.heads, this.chosenNoHelmetHatIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetGlassesMenu.Init(this.helmetIsOnPassMale, this.heads, this.chosenNoHelmetGlassesIndPassMale, this.passenger, this.chosenPassMaleOrFemale);
        }
        else if (this.chosenPassMaleOrFemale == this._FEMALE)
        {
            this.passengerHelmetMenu.Init(this.helmetIsOnPassFemale, this.heads, this.chosenHelmetIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyUpperMenu.Init(this.chosenCarInd, this.heads, this.chosenBodyUpperIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyLowerMenu.Init(this.chosenCarInd, this.heads, this.chosenBodyLowerIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodySocksMenu.Init(this.chosenBodySocksIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerBodyShoesMenu.Init(this.heads, this.chosenBodyShoesIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);

            this.passengerNoHelmetHeadMenu.Init(this.helmetIsOnPassFemale, this.heads, this.chosenNoHelmetHeadIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetHairMenu.Init(this.helmetIsOnPassFemale, this.heads, this.chosenNoHelmetHairIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetHatMenu.Init(this.helmetIsOnPassFemale, this.heads, this.chosenNoHelmetHatIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
            this.passengerNoHelmetGlassesMenu.Init(this.helmetIsOnPassFemale, this.heads, this.chosenNoHelmetGlassesIndPassFemale, this.passenger, this.chosenPassMaleOrFemale);
        }

        // The menus must be initialised first, because InitDriver and InitPassenger only call Show
        // and Hide on them.
        this.InitDriver();
        this.InitPassenger();
    }

    /// <summary>
    /// Picks helmet or bare-head parts for the driver. With the helmet on, the helmet is shown and
    /// all four bare-head menus are hidden. With it off, the head and glasses are shown, and a
    /// hair-or-hat preference of 0 hides the hat while 1 hides the hair.
    /// </summary>
    public virtual void InitDriver()
    {
        if (this.chosenDrvMaleOrFemale == this._MALE)
        {
            if (this.helmetIsOnDrvMale != 0)
            {
                this.driverHelmetMenu.ShowHelmet();
                this.driverNoHelmetHeadMenu.Hide();
                this.driverNoHelmetHairMenu.Hide();
                this.driverNoHelmetHatMenu.Hide();
                this.driverNoHelmetGlassesMenu.Hide();
            }
            else if (this.helmetIsOnDrvMale == 0)
            {
                this.driverHelmetMenu.HideHelmet();
                this.driverNoHelmetHeadMenu.Show();

                // The preference is read again in the else-if, so a stored value other than 0 or 1
                // hides neither the hair nor the hat. Missing keys count as 0, which keeps the
                // hair.
                if (PlayerPrefs.GetInt("HairOrHatIsOnDrvMale", 0) == 0)
                    this.driverNoHelmetHatMenu.Hide();
                else if (PlayerPrefs.GetInt("HairOrHatIsOnDrvMale", 0) == 1)
                    this.driverNoHelmetHairMenu.Hide();

                this.driverNoHelmetGlassesMenu.Show();
            }
        }
        else if (this.chosenDrvMaleOrFemale == this._FEMALE)
        {
            if (this.helmetIsOnDrvFemale != 0)
            {
                this.driverHelmetMenu.ShowHelmet();
                this.driverNoHelmetHeadMenu.Hide();
                this.driverNoHelmetHairMenu.Hide();
                this.driverNoHelmetHatMenu.Hide();
                this.driverNoHelmetGlassesMenu.Hide();
            }
            else if (this.helmetIsOnDrvFemale == 0)
            {
                this.driverHelmetMenu.HideHelmet();
                this.driverNoHelmetHeadMenu.Show();

                if (PlayerPrefs.GetInt("HairOrHatIsOnDrvFemale", 0) == 0)
                    this.driverNoHelmetHatMenu.Hide();
                else if (PlayerPrefs.GetInt("HairOrHatIsOnDrvFemale", 0) == 1)
                    this.driverNoHelmetHairMenu.Hide();

                this.driverNoHelmetGlassesMenu.Show();
            }
        }
    }

    /// <summary>
    /// Applies the same helmet and hair-or-hat rules as InitDriver to the passenger, but only when
    /// heads is 2; with one rider it leaves the passenger menus as they are.
    /// </summary>
    public virtual void InitPassenger()
    {
        if (this.heads == 2)
        {
            if (this.chosenPassMaleOrFemale == this._MALE)
            {
                if (this.helmetIsOnPassMale != 0)
                {
                    this.passengerHelmetMenu.ShowHelmet();
                    this.passengerNoHelmetHeadMenu.Hide();
                    this.passengerNoHelmetHairMenu.Hide();
                    this.passengerNoHelmetHatMenu.Hide();
                    this.passengerNoHelmetGlassesMenu.Hide();
                }
                else if (this.helmetIsOnPassMale == 0)
                {
                    this.passengerHelmetMenu.HideHelmet();
                    this.passengerNoHelmetHeadMenu.Show();

                    if (PlayerPrefs.GetInt("HairOrHatIsOnPassMale", 0) == 0)
                        this.passengerNoHelmetHatMenu.Hide();
                    else if (PlayerPrefs.GetInt("HairOrHatIsOnPassMale", 0) == 1)
                        this.passengerNoHelmetHairMenu.Hide();

                    this.passengerNoHelmetGlassesMenu.Show();
                }
            }
            else if (this.chosenPassMaleOrFemale == this._FEMALE)
            {
                if (this.helmetIsOnPassFemale != 0)
                {
                    this.passengerHelmetMenu.ShowHelmet();
                    this.passengerNoHelmetHeadMenu.Hide();
                    this.passengerNoHelmetHairMenu.Hide();
                    this.passengerNoHelmetHatMenu.Hide();
                    this.passengerNoHelmetGlassesMenu.Hide();
                }
                else if (this.helmetIsOnPassFemale == 0)
                {
                    this.passengerHelmetMenu.HideHelmet();
                    this.passengerNoHelmetHeadMenu.Show();

                    if (PlayerPrefs.GetInt("HairOrHatIsOnPassFemale", 0) == 0)
                        this.passengerNoHelmetHatMenu.Hide();
                    else if (PlayerPrefs.GetInt("HairOrHatIsOnPassFemale", 0) == 1)
                        this.passengerNoHelmetHairMenu.Hide();

                    this.passengerNoHelmetGlassesMenu.Show();
                }
            }
        }
    }

    /// <summary>
    /// Each frame: read input to change the main part or sub-part, run one step of the pop-up scale
    /// animation for the selected part, then push the slider values to the colour script.
    /// </summary>
    public virtual void Update()
    {
        // On any non-Android platform the mouse is used, and a click acts on the frame the button
        // goes down. On Android each touch acts only in its Ended phase, so selection there
        // happens on release.
        if (Application.platform != RuntimePlatform.Android)
        {
            // Input.mousePosition is in screen pixels, the same space that GUITexture.HitTest
            // uses.
            if (Input.GetMouseButtonDown(0)) // onda kada se prvi put dodirne
            {
                // This is an else-if chain, so a single click changes at most one main part; the
                // first button whose rectangle contains the point wins.
                if (this.gtBtnChassis.HitTest(Input.mousePosition))
                {
                    // Opening the chassis closes the wheel group, rebuilds the number row and
                    // reloads the sliders from the selected chassis part (0 after the rebuild).
                    this.wheelsBtnIsOn = false;
                    this.currentMainPartInd = this._CHASSIS;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[this.currentChassisPartInd].color);
                    this.SetRimOrPipeSelectionEnabled(false);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.gtBtnWheels.HitTest(Input.mousePosition))
                {
                    this.wheelsBtnIsOn = true;
                    this.currentMainPartInd = this._WHEELS_RIM;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetRimOrPipeSelectionEnabled(true);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelRim.HitTest(Input.mousePosition))
                {
                    this.currentMainPartInd = this._WHEELS_RIM;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetRimOrPipeSelectionEnabled(true);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelColors.HitTest(Input.mousePosition))
                {
                    this.currentMainPartInd = this._WHEELS_COLORS;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetSliderHandleValues(this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].color);
                    this.SetRimOrPipeSelectionEnabled(false);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelSize.HitTest(Input.mousePosition))
                {
                    this.currentMainPartInd = this._WHEELS_SIZE;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetRimOrPipeSelectionEnabled(true);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.pipesBtnIsActive && this.gtBtnPipes.HitTest(Input.mousePosition))
                {
                    this.wheelsBtnIsOn = false;
                    this.currentMainPartInd = this._PIPES;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);
                    this.SetRimOrPipeSelectionEnabled(true);
                    this.SetFlipBtnEnabled(true);
                }
                else if (this.suspBtnIsActive && this.gtBtnSusp.HitTest(Input.mousePosition))
                {
                    this.wheelsBtnIsOn = false;
                    this.currentMainPartInd = this._SUSP;
                    this.UpdateMainPartBtn();
                    this.UpdatePartNumberBtns();
                    this.UpdateRimOrPipeText();
                    this.SetRimOrPipeSelectionEnabled(true);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.tailBtnIsActive && this.gtBtnTail.HitTest(Input.mousePosition))
                {
                    this.currentMainPartInd = this._TAIL;
                    this.UpdateMainPartBtn();
                    this.SetRimOrPipeSelectionEnabled(false);
                    this.SetFlipBtnEnabled(false);
                }
                else if (this.moreBtnIsActive && this.gtBtnMore.HitTest(Input.mousePosition))
                {
                    this.currentMainPartInd = this._MORE;
                    this.UpdateMainPartBtn();
                    this.SetRimOrPipeSelectionEnabled(false);
                    this.SetFlipBtnEnabled(false);
                }

                // menjanje trenutnog dijela bicikla koji zelimo da modifikujemo
                if (this.currentMainPartInd == this._CHASSIS)
                {
                    for (int i = 0; i < this.bikeColorScript.howManyChassisParts; ++i)
                    {
                        // Buttons for headlight-owned chassis parts stay visible but dimmed, and
                        // this check makes them ignore clicks.
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition) && !this.removedChassisColorParts.Contains(i))
                        {
                            // Restoring the previous button before darkening the new one keeps a
                            // single dark button. If the same button is clicked again, both lines
                            // hit it and it stays dark.
                            this.listPartNumberBtnGts[this.currentChassisPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentChassisPartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[this.currentChassisPartInd].color);

                            // Starts the pop-up: the scale section below enlarges the new part on
                            // this same frame.
                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_RIM)
                {
                    // Rim choice 0 is the rear wheel and 1 the front. The wheel-type toggles are
                    // refreshed so they show the saved tyre type of the wheel just picked.
                    for (int i = 0; i < this.maxWheelRimParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition))
                        {
                            this.listPartNumberBtnGts[this.currentWheelRimPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelRimPartInd = i;

                            this.UpdateRimOrPipeText();
                            this.UpdateWheelTypeTgls();

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_COLORS)
                {
                    for (int i = 0; i < this.maxWheelColorParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition))
                        {
                            this.listPartNumberBtnGts[this.currentWheelColorPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelColorPartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].color);

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_SIZE)
                {
                    for (int i = 0; i < this.bikeSettingsScript.maxWheelSizeParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition))
                        {
                            this.listPartNumberBtnGts[this.currentWheelSizePartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelSizePartInd = i;

                            this.UpdateRimOrPipeText();

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._PIPES)
                {
                    // The number of colourable pipe parts depends on which pipe model is shown, so
                    // the bound is looked up through bikeColorScript.currentPipeInd.
                    for (int i = 0; i < this.bikeColorScript.arrHowManyColorablePipeParts[this.bikeColorScript.currentPipeInd]; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition))
                        {
                            this.listPartNumberBtnGts[this.currentPipePartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentPipePartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._SUSP)
                {
                    for (int i = 0; i < this.bikeSettingsScript.maxSuspParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(Input.mousePosition))
                        {
                            this.listPartNumberBtnGts[this.currentSuspPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentSuspPartInd = i;

                            this.UpdateRimOrPipeText();

                            this.partNumberPressed = true;
                        }
                    }
                }

                // Checked after the part loops, independently of the main-part chain.
                if (this.pipesBtnIsActive && this.gtBtnFlip.HitTest(Input.mousePosition))
                    this.FlipPipeToOtherSide();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Every active touch is handled in turn, so two touches ending in the same frame can
            // both act. The hit tests in the else-if chain run in every phase, but each branch
            // only acts on Ended.
            foreach (Touch touch in Input.touches)
            {
                if (this.gtBtnChassis.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended) // onda kada dodir zavrsi
                    {
                        this.wheelsBtnIsOn = false;
                        this.currentMainPartInd = this._CHASSIS;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[this.currentChassisPartInd].color);
                        this.SetRimOrPipeSelectionEnabled(false);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.gtBtnWheels.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.wheelsBtnIsOn = true;
                        this.currentMainPartInd = this._WHEELS_RIM;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetRimOrPipeSelectionEnabled(true);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelRim.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.currentMainPartInd = this._WHEELS_RIM;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetRimOrPipeSelectionEnabled(true);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelColors.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.currentMainPartInd = this._WHEELS_COLORS;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetSliderHandleValues(this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].color);
                        this.SetRimOrPipeSelectionEnabled(false);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.wheelsBtnIsOn && this.gtBtnWheelSize.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.currentMainPartInd = this._WHEELS_SIZE;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetRimOrPipeSelectionEnabled(true);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.pipesBtnIsActive && this.gtBtnPipes.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.wheelsBtnIsOn = false;
                        this.currentMainPartInd = this._PIPES;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);
                        this.SetRimOrPipeSelectionEnabled(true);
                        this.SetFlipBtnEnabled(true);
                    }
                }
                else if (this.suspBtnIsActive && this.gtBtnSusp.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.wheelsBtnIsOn = false;
                        this.currentMainPartInd = this._SUSP;
                        this.UpdateMainPartBtn();
                        this.UpdatePartNumberBtns();
                        this.UpdateRimOrPipeText();
                        this.SetRimOrPipeSelectionEnabled(true);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.tailBtnIsActive && this.gtBtnTail.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.currentMainPartInd = this._TAIL;
                        this.UpdateMainPartBtn();
                        this.SetRimOrPipeSelectionEnabled(false);
                        this.SetFlipBtnEnabled(false);
                    }
                }
                else if (this.moreBtnIsActive && this.gtBtnMore.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        this.currentMainPartInd = this._MORE;
                        this.UpdateMainPartBtn();
                        this.SetRimOrPipeSelectionEnabled(false);
                        this.SetFlipBtnEnabled(false);
                    }
                }

                // menjanje trenutnog dijela bicikla koji zelimo da modifikujemo
                if (this.currentMainPartInd == this._CHASSIS)
                {
                    for (int i = 0; i < this.bikeColorScript.howManyChassisParts; ++i)
                    {
                        // The Ended check inside the condition means a finger resting on a number
                        // button does nothing until it lifts.
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended && !this.removedChassisColorParts.Contains(i))
                        {
                            this.listPartNumberBtnGts[this.currentChassisPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentChassisPartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[this.currentChassisPartInd].color);

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_RIM)
                {
                    for (int i = 0; i < this.maxWheelRimParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended)
                        {
                            this.listPartNumberBtnGts[this.currentWheelRimPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelRimPartInd = i;

                            this.UpdateRimOrPipeText();
                            this.UpdateWheelTypeTgls();

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_COLORS)
                {
                    for (int i = 0; i < this.maxWheelColorParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended)
                        {
                            this.listPartNumberBtnGts[this.currentWheelColorPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelColorPartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].color);

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._WHEELS_SIZE)
                {
                    for (int i = 0; i < this.bikeSettingsScript.maxWheelSizeParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended)
                        {
                            this.listPartNumberBtnGts[this.currentWheelSizePartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentWheelSizePartInd = i;

                            this.UpdateRimOrPipeText();

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._PIPES)
                {
                    for (int i = 0; i < this.bikeColorScript.arrHowManyColorablePipeParts[this.bikeColorScript.currentPipeInd]; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended)
                        {
                            this.listPartNumberBtnGts[this.currentPipePartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentPipePartInd = i;

                            this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);

                            this.partNumberPressed = true;
                        }
                    }
                }
                else if (this.currentMainPartInd == this._SUSP)
                {
                    for (int i = 0; i < this.bikeSettingsScript.maxSuspParts; ++i)
                    {
                        if (this.listPartNumberBtnGts[i].HitTest(touch.position) && touch.phase == TouchPhase.Ended)
                        {
                            this.listPartNumberBtnGts[this.currentSuspPartInd].color = this.normalPartNumberColor; // vraca se boja bez flash efekta    
                            this.listPartNumberBtnGts[i].color = this.darkenedPartNumberColor;

                            this.currentSuspPartInd = i;

                            this.UpdateRimOrPipeText();

                            this.partNumberPressed = true;
                        }
                    }
                }

                // Same as the mouse path: the flip acts on touch release while the pipes tab is
                // available.
                if (this.gtBtnFlip.HitTest(touch.position) && this.pipesBtnIsActive && touch.phase == TouchPhase.Ended)
                    this.FlipPipeToOtherSide();
            }
        }

        // The scale animation: a press jumps the selected part to 1.5 times its size, then each
        // later frame shrinks it by 0.1 until it reaches its resting size. The method ends by
        // calling ChangeColor with the three slider values and the current part indices every
        // frame, so slider drags in OnGUI take effect on the next Update.
        float extraBodySize = 1.5f;
        float reduceBodySize = 0.1f;

        // The flag is cleared at once so that only one frame enlarges; every following frame takes
        // the shrink branch.
        if (this.partNumberPressed) // povecava se izabrani dio
        {
            this.partNumberPressed = false;// resetujemo odmah

            if (this.currentMainPartInd == this._CHASSIS)
            {
                // Sorting order 100 draws the enlarged chassis part on top of its neighbours. The
                // shrink branch puts its stored order back once it is at normal size.
                this.bikeColorScript.listRendChassis[this.currentChassisPartInd].sortingOrder = 100;

                Transform chassisPart = this.bikeColorScript.listRendChassis[this.currentChassisPartInd].transform;
                chassisPart.localScale = new Vector3(extraBodySize, extraBodySize, chassisPart.localScale.z);
            }
            else if (this.currentMainPartInd == this._WHEELS_RIM)
            {
                // For rim, size and suspension the whole wheel assembly is enlarged: index 0 is
                // the rear wheel, 1 the front.
                if (this.currentWheelRimPartInd == 0)
                    this.wheelRearStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelRearStruct.localScale.z);
                else if (this.currentWheelRimPartInd == 1)
                    this.wheelFrontStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelFrontStruct.localScale.z);
            }
            else if (this.currentMainPartInd == this._WHEELS_COLORS)
            {
                // Wheel-colour parts have their own resting scale from
                // listTransformScalePartsWheels, so the pop-up is 1.5 times that. For example, a
                // resting scale of 0.8 pops to 1.2.
                float extraBodySizeMultp = this.bikeColorScript.listTransformScalePartsWheels[this.currentWheelColorPartInd];

                this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].sortingOrder = 100;

                Transform wheelPart = this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].transform;
                wheelPart.localScale = new Vector3(extraBodySize * extraBodySizeMultp, extraBodySize * extraBodySizeMultp, wheelPart.localScale.z);
            }
            else if (this.currentMainPartInd == this._WHEELS_SIZE)
            {
                // Wheel size reuses the rear and front assembly pop-up.
                if (this.currentWheelSizePartInd == 0)
                    this.wheelRearStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelRearStruct.localScale.z);
                else if (this.currentWheelSizePartInd == 1)
                    this.wheelFrontStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelFrontStruct.localScale.z);
            }
            else if (this.currentMainPartInd == this._PIPES)
            {
                this.bikeColorScript.listRendPipes[this.currentPipePartInd].sortingOrder = 100;

                Transform pipePart = this.bikeColorScript.listRendPipes[this.currentPipePartInd].transform;
                pipePart.localScale = new Vector3(extraBodySize, extraBodySize, pipePart.localScale.z);
            }
            else if (this.currentMainPartInd == this._SUSP)
            {
                // Suspension choice 0 and 1 also map to the rear and front wheel assemblies.
                if (this.currentSuspPartInd == 0)
                    this.wheelRearStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelRearStruct.localScale.z);
                else if (this.currentSuspPartInd == 1)
                    this.wheelFrontStruct.localScale = new Vector3(extraBodySize, extraBodySize, this.wheelFrontStruct.localScale.z);
            }
        }
        else // kada je dugme pusteno vraca se velicina na manju
        {
            // The shrink branch runs on every frame without a press, including long after the part
            // has reached its resting size; in that state it only restores sorting orders.
            if (this.currentMainPartInd == this._CHASSIS)
            {
                Transform chassisPart = this.bikeColorScript.listRendChassis[this.currentChassisPartInd].transform;

                // From 1.5 the chassis part goes 1.4, 1.3, 1.2, 1.1, 1.0 over five frames, clamped
                // to the range 1.0 to 1.5. Once it is at 1.0 or less, the else branch restores its
                // stored sorting order each frame.
                if (chassisPart.localScale.x > 1.0f)
                {
                    chassisPart.localScale = new Vector3(
                        Mathf.Clamp(chassisPart.localScale.x - (reduceBodySize), 1.0f, extraBodySize),
                        Mathf.Clamp(chassisPart.localScale.y - (reduceBodySize), 1.0f, extraBodySize),
                        chassisPart.localScale.z);
                }
                else
                    this.bikeColorScript.listRendChassis[this.currentChassisPartInd].sortingOrder = this.bikeColorScript.listSortingOrdersForPartsChassis[this.currentChassisPartInd];
            }
            else if (this.currentMainPartInd == this._WHEELS_RIM)
            {
                // The wheel's resting scale grows with its size setting. With a wheel size of 2
                // and a multiplier of 0.05 the floor is 1.1, so a popped wheel shrinks 1.5, 1.4,
                // 1.3, 1.2, 1.1 and stops. No sorting order is touched here because the pop-up
                // scales the assembly, not a single renderer.
                float extraBodySizeMultp = this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelRimPartInd) * this.bikeSettingsScript.wheelSizeMultp;

                if (this.currentWheelRimPartInd == 0)
                {
                    if (this.wheelRearStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelRearStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelRearStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelRearStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelRearStruct.localScale.z);
                    }
                }
                else if (this.currentWheelRimPartInd == 1)
                {
                    if (this.wheelFrontStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelFrontStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelFrontStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelFrontStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelFrontStruct.localScale.z);
                    }
                }
            }
            else if (this.currentMainPartInd == this._WHEELS_COLORS)
            {
                // The step and both clamp limits are scaled by the part's own resting scale. With
                // a resting scale of 0.8 the part shrinks by 0.08 per frame from 1.2 down to 0.8,
                // taking five frames, as the chassis does.
                float extraBodySizeMultp = this.bikeColorScript.listTransformScalePartsWheels[this.currentWheelColorPartInd];

                Transform wheelPart = this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].transform;

                // Once the part is back at its resting scale, its stored sorting order is
                // restored.
                if (wheelPart.localScale.x > extraBodySizeMultp)
                {
                    wheelPart.localScale = new Vector3(
                        Mathf.Clamp(wheelPart.localScale.x - (reduceBodySize * extraBodySizeMultp), extraBodySizeMultp, extraBodySize * extraBodySizeMultp),
                        Mathf.Clamp(wheelPart.localScale.y - (reduceBodySize * extraBodySizeMultp), extraBodySizeMultp, extraBodySize * extraBodySizeMultp),
                        wheelPart.localScale.z);
                }
                else
                    this.bikeColorScript.listRendWheels[this.currentWheelColorPartInd].sortingOrder = this.bikeColorScript.listSortingOrdersForPartsWheels[this.currentWheelColorPartInd];
            }
            else if (this.currentMainPartInd == this._WHEELS_SIZE)
            {
                // Same floor as the rim branch, using the size of the wheel chosen on the size
                // tab.
                float extraBodySizeMultp = this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelSizePartInd) * this.bikeSettingsScript.wheelSizeMultp;

                if (this.currentWheelSizePartInd == 0)
                {
                    if (this.wheelRearStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelRearStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelRearStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelRearStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelRearStruct.localScale.z);
                    }
                }
                else if (this.currentWheelSizePartInd == 1)
                {
                    if (this.wheelFrontStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelFrontStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelFrontStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelFrontStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelFrontStruct.localScale.z);
                    }
                }
            }
            else if (this.currentMainPartInd == this._PIPES)
            {
                // When the pipe part is at its resting size, all pipe sorting orders for this
                // model are reapplied through the colour script, on every idle frame.
                Transform pipePart = this.bikeColorScript.listRendPipes[this.currentPipePartInd].transform;

                if (pipePart.localScale.x > 1.0f)
                {
                    pipePart.localScale = new Vector3(
                        Mathf.Clamp(pipePart.localScale.x - (reduceBodySize), 1.0f, extraBodySize),
                        Mathf.Clamp(pipePart.localScale.y - (reduceBodySize), 1.0f, extraBodySize),
                        pipePart.localScale.z);
                }
                else
                    this.bikeColorScript.setPipePartsSortingOrders(this.chosenCarInd);
            }
            else if (this.currentMainPartInd == this._SUSP)
            {
                // Suspension uses the same floor as the rim and size branches, based on the wheel
                // at the same index.
                float extraBodySizeMultp = this.bikeSettingsScript.GetCurrentWheelSize(this.currentSuspPartInd) * this.bikeSettingsScript.wheelSizeMultp;

                if (this.currentSuspPartInd == 0)
                {
                    if (this.wheelRearStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelRearStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelRearStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelRearStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelRearStruct.localScale.z);
                    }
                }
                else if (this.currentSuspPartInd == 1)
                {
                    if (this.wheelFrontStruct.localScale.x > (1.0f + extraBodySizeMultp))
                    {
                        this.wheelFrontStruct.localScale = new Vector3(
                            Mathf.Clamp(this.wheelFrontStruct.localScale.x - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            Mathf.Clamp(this.wheelFrontStruct.localScale.y - (reduceBodySize), 1.0f + extraBodySizeMultp, extraBodySize),
                            this.wheelFrontStruct.localScale.z);
                    }
                }
            }
        }

        // obnavljanje boje
        this.bikeColorScript.ChangeColor(this.currentMainPartInd, this.currentChassisPartInd, this.currentWheelColorPartInd,
            this.currentPipePartInd, this.hSliderValueRed, this.hSliderValueGreen, this.hSliderValueBlue);
    }

    /// <summary>
    /// Arrow handlers; the work happens in PrevRimOrPipe and NextRimOrPipe, which branch on the
    /// current main part.
    /// </summary>
    public virtual void BtnRimOrPipePrev()
    {
        this.PrevRimOrPipe();
    }

    public virtual void BtnRimOrPipeNext()
    {
        this.NextRimOrPipe();
    }

    /// <summary>
    /// Shows the mirror toggle, and the headlight toggle when the model has a visible front light,
    /// each set from its saved preference; passing false hides both. UpdateMainPartBtn calls it
    /// with true only on the more tab.
    /// </summary>
    public virtual void ActivateMoreTgls(bool b)
    {
        if (b) // by default cak nismo inicijalizovali PlayerPrefs.SetInt("RemoveXXX", ...) u slucaju modela koji nemaju front light ili mirror
        {
            tglMirrorRemove.gameObject.SetActive(true);

            // A model with no saved mirror choice falls back to its own default from
            // arrMirrorRemovedDft, so some models can start with the mirror already removed.
            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "RemoveMirror", this.bikeMirrorScript.arrMirrorRemovedDft[this.chosenCarInd]) == 1)
                this.tglMirrorRemove.isOn = true;
            else
                this.tglMirrorRemove.isOn = false;

            // Models without a visible front light never show the headlight toggle; with true
            // passed, it stays in whatever state it had.
            if (this.bikeHeadlightScript.hasVisibleFrontLight)
            {
                tglHeadlightRemove.gameObject.SetActive(true);

                if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 0) == 1)
                    this.tglHeadlightRemove.isOn = true;
                else
                    this.tglHeadlightRemove.isOn = false;
            }
        }
        else
        {
            this.tglMirrorRemove.gameObject.SetActive(false);
            this.tglHeadlightRemove.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the toggle state straight to the bike and saves it as 1 (removed) or 0 (present) for
    /// this model.
    /// </summary>
    public virtual void BtnRemoveMirror()
    {
        if (this.tglMirrorRemove.isOn == true)
        {
            this.bikeMirrorScript.Remove();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveMirror", 1);
        }
        else
        {
            this.bikeMirrorScript.Return();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveMirror", 0);
        }
    }

    /// <summary>
    /// Only the headlight object and the preference change here. Whether its chassis colour parts
    /// are dimmed is recomputed from bikeHeadlightScript.isRemoved the next time
    /// GetRemovedChassisColorParts runs, for example when the number row is rebuilt.
    /// </summary>
    public virtual void BtnRemoveHeadlight()
    {
        if (this.tglHeadlightRemove.isOn == true)
        {
            this.bikeHeadlightScript.Remove();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 1);
        }
        else
        {
            this.bikeHeadlightScript.Return();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 0);
        }
    }

    /// <summary>
    /// Missing preferences mean the tail is kept (RemoveTail 0) and breakable (TailBreakable 1).
    /// Passing false hides both toggles.
    /// </summary>
    public virtual void ActivateTailTgls(bool b)
    {
        if (b) // by default cak nismo inicijalizovali PlayerPrefs.SetInt("RemoveTail", 0), za eventualni slucaj da bike nema tail
        {
            this.tglTailRemove.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "RemoveTail", 0) == 1)
                this.tglTailRemove.isOn = true;
            else
                this.tglTailRemove.isOn = false;

            this.tglTailBreakable.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "TailBreakable", 1) == 1)
                this.tglTailBreakable.isOn = true;
            else
                this.tglTailBreakable.isOn = false;
        }
        else
        {
            this.tglTailRemove.gameObject.SetActive(false);
            this.tglTailBreakable.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the off-road and street toggles for the rim tab and sets them from the saved type of
    /// the rear wheel; passing false hides them.
    /// </summary>
    public virtual void ActivateWheelTypeTgls(bool b)
    {
        if (b) // ovo prikazuje wheel type offroad i street toggle, samo ukoliko je aktuelan wheel rim
        {
            this.tglWheelOffRoad.gameObject.SetActive(true);
            this.tglWheelStreet.gameObject.SetActive(true);
            // The rear wheel is the chosen one, so the toggles' handlers act on the wheel shown.
            this.currentWheelRimPartInd = 0;

                // Position 1 of this model's listInitWheels entry is the rear wheel's default
                // type, used when no "RearWheelType" preference is saved. A value of 0 selects
                // off-road and anything else selects street.
                int b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][1];
            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "RearWheelType", b_i) == 0)
            {
                this.tglWheelOffRoad.isOn = true;
                this.tglWheelStreet.isOn = false;
            }
            else
            {
                this.tglWheelOffRoad.isOn = false;
                this.tglWheelStreet.isOn = true;
            }
        }
        else
        {
            this.tglWheelOffRoad.gameObject.SetActive(false);
            this.tglWheelStreet.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs when the rim choice switches between wheels. The rear wheel reads its default from
    /// position 1 of listInitWheels and the front wheel from position 3; each is compared with 0
    /// for off-road, as in ActivateWheelTypeTgls.
    /// </summary>
    public virtual void UpdateWheelTypeTgls() // ovo update-uje wheel type tgls bilo kada se prebaci na drugi wheel objekat
    {
        // dijelovi dolje prema dijelovima u ActivateWheelTypeTgls
        if (this.currentWheelRimPartInd == 0)
        {
            int b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][1];
            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "RearWheelType", b_i) == 0)
            { this.tglWheelOffRoad.isOn = true; this.tglWheelStreet.isOn = false; }
            else
            { this.tglWheelOffRoad.isOn = false; this.tglWheelStreet.isOn = true; }
        }
        else if (this.currentWheelRimPartInd == 1)
        {
            int b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][3];
            if (PlayerPrefs.GetInt("Car" + this.chosenCarInd + "FrontWheelType", b_i) == 0)
            { this.tglWheelOffRoad.isOn = true; this.tglWheelStreet.isOn = false; }
            else
            { this.tglWheelOffRoad.isOn = false; this.tglWheelStreet.isOn = true; }
        }
    }

    /// <summary>
    /// Shared toggle groups report changes on both toggles, so returning when this one is off makes
    /// only the toggle being turned on do any work. Off-road is saved as type 0 for the wheel
    /// chosen by currentWheelRimPartInd.
    /// </summary>
    public virtual void BtnWheelOffRoad()
    {
        if (!this.tglWheelOffRoad.isOn)
            return;

        // Positions 0 and 2 of listInitWheels pick the rear and front tyre sets in listAllWheels;
        // within a set, sprite 0 is off-road and sprite 1 is street.
        int b_i = 0;

        if (this.currentWheelRimPartInd == 0) // rear wheel
        {
            b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][0];
            this.srRearWheelRubber.sprite = ResourceBikeWheelType.Instance.listAllWheels[b_i][0];
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RearWheelType", 0);
        }
        else if (this.currentWheelRimPartInd == 1) // front wheel
        {
            b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][2];
            this.srFrontWheelRubber.sprite = ResourceBikeWheelType.Instance.listAllWheels[b_i][0];
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "FrontWheelType", 0);
        }
    }

    /// <summary>
    /// Mirror of BtnWheelOffRoad: it acts only when the street toggle turns on, uses sprite 1 of
    /// the wheel's tyre set and saves type 1.
    /// </summary>
    public virtual void BtnWheelStreet()
    {
        if (!this.tglWheelStreet.isOn)
            return;

        int b_i = 0;

        if (this.currentWheelRimPartInd == 0) // rear wheel
        {
            b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][0];
            this.srRearWheelRubber.sprite = ResourceBikeWheelType.Instance.listAllWheels[b_i][1];
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RearWheelType", 1);
        }
        else if (this.currentWheelRimPartInd == 1) // front wheel
        {
            b_i = ResourceBikeWheelType.Instance.listInitWheels[this.chosenCarInd][2];
            this.srFrontWheelRubber.sprite = ResourceBikeWheelType.Instance.listAllWheels[b_i][1];
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "FrontWheelType", 1);
        }
    }

    /// <summary>
    /// Removing the tail also makes the breakable toggle non-interactive, since breakability only
    /// matters while a tail is present; restoring the tail makes it interactive again.
    /// </summary>
    public virtual void BtnRemoveTail()
    {
        if (this.tglTailRemove.isOn == true)
        {
            this.bikeTailScript.RemoveTail();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveTail", 1);
            this.tglTailBreakable.interactable = false;
        }
        else
        {
            this.bikeTailScript.ReturnTail();
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveTail", 0);
            this.tglTailBreakable.interactable = true;
        }
    }

    /// <summary>
    /// Saves breakability for this model as 1 or 0; the tail object is not changed here.
    /// </summary>
    public virtual void BtnBreakableTail()
    {
        if (this.tglTailBreakable.isOn == true)
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "TailBreakable", 1);
        else
            PlayerPrefs.SetInt("Car" + this.chosenCarInd + "TailBreakable", 0);
    }

    /// <summary>
    /// Only model index 24 gets a different framing: orthographic size 5.5 and camera x at 0.75.
    /// All other indices fall to the default case and keep the scene camera.
    /// </summary>
    public virtual void SetCamera()
    {
        switch (this.chosenCarInd)
        {
            case 24: // Termis
                this.cam.orthographicSize = 5.5f;

                // Transform.position returns a copy of a struct, so the copy is edited and
                // assigned back; changing .x on the property directly would not compile.
                Vector3 camPosition = this.cam.transform.position;
                camPosition.x = 0.75f;
                this.cam.transform.position = camPosition;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each of the three ShowBtn methods toggles both the GameObject and the GUITexture component,
    /// so a hidden sub-button is neither drawn nor active in the scene.
    /// </summary>
    public virtual void ShowBtnWheelRim(bool b)
    {
        if (b)
        {
            this.gtBtnWheelRim.gameObject.SetActive(true);
            this.gtBtnWheelRim.enabled = true;
        }
        else if (!b)
        {
            this.gtBtnWheelRim.gameObject.SetActive(false);
            this.gtBtnWheelRim.enabled = false;
        }
    }

    public virtual void ShowBtnWheelColors(bool b)
    {
        if (b)
        {
            this.gtBtnWheelColors.gameObject.SetActive(true);
            this.gtBtnWheelColors.enabled = true;
        }
        else if (!b)
        {
            this.gtBtnWheelColors.gameObject.SetActive(false);
            this.gtBtnWheelColors.enabled = false;
        }
    }

    public virtual void ShowBtnWheelSize(bool b)
    {
        if (b)
        {
            this.gtBtnWheelSize.gameObject.SetActive(true);
            this.gtBtnWheelSize.enabled = true;
        }
        else if (!b)
        {
            this.gtBtnWheelSize.gameObject.SetActive(false);
            this.gtBtnWheelSize.enabled = false;
        }
    }

    /// <summary>
    /// Repaints the main buttons for the selected part: the chosen one darkened, active ones
    /// normal, inactive ones left alone. It also shows or hides the wheel sub-buttons, the colour
    /// bars and their labels, and the toggle sets of the rim, tail and more tabs.
    /// </summary>
    public virtual void UpdateMainPartBtn()// poziva se svaki put kada se izabere glavni dio bicikla
    {
        if (this.currentMainPartInd == this._CHASSIS)
        {
            this.gtBtnChassis.texture = this.txtChassisDarkened;
            this.gtBtnWheels.texture = this.txtWheelsNormal;
            this.ShowBtnWheelRim(false);
            this.ShowBtnWheelColors(false);
            this.ShowBtnWheelSize(false);

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = true;
            this.ActivateColorBarCanvasTexts();
        }
        // This if and its else form a pair, so every part other than the rim reaches
        // ActivateWheelTypeTgls(false) and the wheel-type toggles stay visible only on the rim
        // tab. The tail and more checks further down use the same if/else form.
        if (this.currentMainPartInd == this._WHEELS_RIM)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsDarkened;
            this.ShowBtnWheelRim(true);
            this.gtBtnWheelRim.texture = this.txtRimDarkened;
            this.ShowBtnWheelColors(true);
            this.gtBtnWheelColors.texture = this.txtColorsNormal;
            this.ShowBtnWheelSize(true);
            this.gtBtnWheelSize.texture = this.txtSizeNormal;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = false;
            this.InActivateColorBarCanvasTexts();
            this.ActivateWheelTypeTgls(true);
        }
        else
            this.ActivateWheelTypeTgls(false);

        // Wheel colours keep the wheel group open and bring back the colour bars.
        if (this.currentMainPartInd == this._WHEELS_COLORS)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsDarkened;
            this.ShowBtnWheelRim(true);
            this.gtBtnWheelRim.texture = this.txtRimNormal;
            this.ShowBtnWheelColors(true);
            this.gtBtnWheelColors.texture = this.txtColorsDarkened;
            this.ShowBtnWheelSize(true);
            this.gtBtnWheelSize.texture = this.txtSizeNormal;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = true;
            this.ActivateColorBarCanvasTexts();
        }
        if (this.currentMainPartInd == this._WHEELS_SIZE)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsDarkened;
            this.ShowBtnWheelRim(true);
            this.gtBtnWheelRim.texture = this.txtRimNormal;
            this.ShowBtnWheelColors(true);
            this.gtBtnWheelColors.texture = this.txtColorsNormal;
            this.ShowBtnWheelSize(true);
            this.gtBtnWheelSize.texture = this.txtSizeDarkened;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = false;
            this.InActivateColorBarCanvasTexts();
        }
        if (this.currentMainPartInd == this._PIPES)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsNormal;
            this.ShowBtnWheelRim(false);
            this.ShowBtnWheelColors(false);
            this.ShowBtnWheelSize(false);
            this.gtBtnPipes.texture = this.txtPipesDarkened;

            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = true;
            this.ActivateColorBarCanvasTexts();
        }
        if (this.currentMainPartInd == this._SUSP)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsNormal;
            this.ShowBtnWheelRim(false);
            this.ShowBtnWheelColors(false);
            this.ShowBtnWheelSize(false);
            this.gtBtnSusp.texture = this.txtSuspDarkened;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.showColorBars = false;
            this.InActivateColorBarCanvasTexts();
        }
        // The tail and more tabs hide the whole number row and the colour bars, because they are
        // edited only through toggles.
        if (this.currentMainPartInd == this._TAIL)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsNormal;
            this.ShowBtnWheelRim(false);
            this.ShowBtnWheelColors(false);
            this.ShowBtnWheelSize(false);
            this.gtBtnTail.texture = this.txtTailDarkened;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.moreBtnIsActive)
                this.gtBtnMore.texture = this.txtMoreNormal;

            this.InActivateAllPartNumberBtns();
            this.InActivateColorBarCanvasTexts();
            this.showColorBars = false;

            this.ActivateTailTgls(true);
        }
        else
            this.ActivateTailTgls(false);
        // Every tab other than more hides the mirror and headlight toggles through the else
        // branch.
        if (this.currentMainPartInd == this._MORE)
        {
            this.gtBtnChassis.texture = this.txtChassisNormal;
            this.gtBtnWheels.texture = this.txtWheelsNormal;
            this.ShowBtnWheelRim(false);
            this.ShowBtnWheelColors(false);
            this.ShowBtnWheelSize(false);
            this.gtBtnMore.texture = this.txtMoreDarkened;

            if (this.pipesBtnIsActive)
                this.gtBtnPipes.texture = this.txtPipesNormal;
            if (this.suspBtnIsActive)
                this.gtBtnSusp.texture = this.txtSuspNormal;
            if (this.tailBtnIsActive)
                this.gtBtnTail.texture = this.txtTailNormal;

            this.InActivateAllPartNumberBtns();
            this.InActivateColorBarCanvasTexts();
            this.showColorBars = false;

            this.ActivateMoreTgls(true);
        }
        else
            this.ActivateMoreTgls(false);
    }

    /// <summary>
    /// Bicycles have no pipes: the button shows its not-active texture, and pipesBtnIsActive stays
    /// false, which blocks its clicks in Update and the pipe reset in BtnOriginal and BtnEx1.
    /// </summary>
    public virtual void InitBtnPipes()// ova funkcija se poziva u startu i sluzi da oslika sliku pipes buttona na aktivnu ili neaktivnu - ovisno o tome da li trenutni bicikl ima pipes
    {
        if (this.carScript.vehicleType == VehicleType.Bicycle)
        {
            this.gtBtnPipes.texture = this.txtPipesNotActive;
            this.pipesBtnIsActive = false;
        }
        else
        {
            this.gtBtnPipes.texture = this.txtPipesNormal;
            this.pipesBtnIsActive = true;
        }
    }

    /// <summary>
    /// Bicycles also get no suspension tab; this flag gates the suspension clicks and SetSuspToDft
    /// in the reset buttons.
    /// </summary>
    public virtual void InitBtnSusp()
    {
        if (this.carScript.vehicleType == VehicleType.Bicycle)
        {
            gtBtnSusp.texture = txtSuspNotActive;
            this.suspBtnIsActive = false;
        }
        else
        {
            this.gtBtnSusp.texture = this.txtSuspNormal;
            this.suspBtnIsActive = true;
        }
    }

    /// <summary>
    /// Depends on bikeTailScript.hasTail, which InitBikeAndRiders has set through InitTailMenu
    /// before Start calls this.
    /// </summary>
    public virtual void InitBtnTail()// ova funkcija se poziva u startu i sluzi da oslika sliku tail buttona na aktivnu ili neaktivnu - ovisno o tome da li tail postoji ili ne za trenutni bicikl
    {
        if (!this.bikeTailScript.hasTail)
        {
            this.gtBtnTail.texture = this.txtTailNotActive;
            this.tailBtnIsActive = false;
        }
        else
        {
            this.gtBtnTail.texture = this.txtTailNormal;
            this.tailBtnIsActive = true;
        }
    }
    
    /// <summary>
    /// The more tab is always available, so the mirror and headlight resets in BtnOriginal and
    /// BtnEx1 always run.
    /// </summary>
    public virtual void InitBtnMore()
    {
        this.gtBtnMore.texture = this.txtMoreNormal;
        this.moreBtnIsActive = true;
    }

    /// <summary>
    /// Labels for the part and the three colour channels, shown together with the sliders.
    /// </summary>
    public virtual void ActivateColorBarCanvasTexts()
    {
        this.txtPart.gameObject.SetActive(true);
        this.txtRed.gameObject.SetActive(true);
        this.txtGreen.gameObject.SetActive(true);
        this.txtBlue.gameObject.SetActive(true);
    }

    public virtual void InActivateColorBarCanvasTexts()
    {
        this.txtPart.gameObject.SetActive(false);
        this.txtRed.gameObject.SetActive(false);
        this.txtGreen.gameObject.SetActive(false);
        this.txtBlue.gameObject.SetActive(false);
    }

    /// <summary>
    /// Always hides the whole row before showing the needed buttons, so no button from the previous
    /// main part stays visible.
    /// </summary>
    public virtual void UpdatePartNumberBtns()// objedinjen poziv njih dvije funkcije u ovoj
    {
        this.InActivateAllPartNumberBtns();
        this.ActivateEnoughPartNumberBtns();
    }

    /// <summary>
    /// Disabling both the GameObject and the GUITexture hides the button. Its colour is reset to
    /// normal so no dark selection is left behind.
    /// </summary>
    public virtual void InActivateAllPartNumberBtns()
    {
        foreach (GUITexture gt in this.listPartNumberBtnGts)
        {
            gt.gameObject.SetActive(false);
            (gt.gameObject.GetComponent(typeof(GUITexture)) as GUITexture).enabled = false;
            gt.color = this.normalPartNumberColor;
        }
    }

    /// <summary>
    /// Shows one number button per sub-part of the current main part and resets every sub-part
    /// selection to 0. For rims the count is fixed at 2; the others come from the colour and
    /// settings scripts.
    /// </summary>
    public virtual void ActivateEnoughPartNumberBtns()
    {
        var howManyPartNumberBtns = 0;

        if (this.currentMainPartInd == this._CHASSIS)
            howManyPartNumberBtns = this.bikeColorScript.howManyChassisParts; // maxLoop
        else if (this.currentMainPartInd == this._WHEELS_RIM)
            howManyPartNumberBtns = 2;
        else if (this.currentMainPartInd == this._WHEELS_COLORS)
            howManyPartNumberBtns = this.bikeColorScript.howManyWheelParts; // maxLoop
        else if (this.currentMainPartInd == this._WHEELS_SIZE)
            howManyPartNumberBtns = this.bikeSettingsScript.maxWheelSizeParts; // maxLoop
        else if (this.currentMainPartInd == this._PIPES)
            howManyPartNumberBtns = this.bikeColorScript.arrHowManyColorablePipeParts[this.bikeColorScript.currentPipeInd]; // maxLoop
        else if (this.currentMainPartInd == this._SUSP)
            howManyPartNumberBtns = this.bikeSettingsScript.maxSuspParts; // maxLoop

        // All six selections are zeroed before list b is built from them, so the button darkened
        // at the end is always button 0. currentMainPartInd must be between 0 and 5 here because b
        // has six entries; the tail and more tabs never call this.
        this.currentChassisPartInd = 0;
        this.currentWheelRimPartInd = 0;
        this.currentWheelColorPartInd = 0;
        this.currentWheelSizePartInd = 0;
        this.currentPipePartInd = 0;
        this.currentSuspPartInd = 0;

        // indexi trenutnih dijelova bicikla, po glavnom dijelu
        List<int> b = new List<int>(6) { this.currentChassisPartInd, this.currentWheelRimPartInd, this.currentWheelColorPartInd, this.currentWheelSizePartInd, this.currentPipePartInd, this.currentSuspPartInd };

        // Refreshes the headlight-owned chassis indices before dimming, so a headlight removed
        // since the last rebuild is reflected.
        this.removedChassisColorParts = this.GetRemovedChassisColorParts();
        for (int i = 0; i < howManyPartNumberBtns; ++i)
        {
            this.listPartNumberBtnGts[i].gameObject.SetActive(true);
            (this.listPartNumberBtnGts[i].gameObject.GetComponent(typeof(GUITexture)) as GUITexture).enabled = true;

            GUITexture btnGt = this.listPartNumberBtnGts[i].gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
            GUITexture labelGt = this.listPartNumberBtnGts[i].transform.GetChild(0).gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
            Color btnColor = btnGt.color;
            Color labelColor = labelGt.color;

            // Listed indices get alpha 64/255 (about a quarter opacity) on both the button and its
            // label; every other shown button is set fully opaque.
            if (this.removedChassisColorParts.Contains(i))
            {
                btnColor.a = 64.0f / 255.0f;
                labelColor.a = 64.0f / 255.0f;
            }
            else
            {
                btnColor.a = 1.0f;
                labelColor.a = 1.0f;
            }

            btnGt.color = btnColor;
            labelGt.color = labelColor;
        }

        // azuriranje boje trenutnog btn-a
        this.listPartNumberBtnGts[b[this.currentMainPartInd]].color = this.darkenedPartNumberColor;
    }

    /// <summary>
    /// Returns the chassis colour part indices that belong to the headlight when the model has a
    /// visible front light whose isRemoved is 1; otherwise it returns an empty list. Callers assign
    /// the result back to removedChassisColorParts.
    /// </summary>
    public virtual List<int> GetRemovedChassisColorParts()
    {
        this.removedChassisColorParts.Clear();
        List<int> l = new List<int>();

        if (this.bikeHeadlightScript.hasVisibleFrontLight)
        {
            if (this.bikeHeadlightScript.isRemoved == 1)
            {
                foreach (int i in this.bikeHeadlightScript.listFrontLightColorParts)
                {
                    l.Add(i);
                }
            }
        }

        return l;
    }

    /// <summary>
    /// Only turns the GUITexture component on or off. Flip clicks in Update are gated by
    /// pipesBtnIsActive.
    /// </summary>
    public virtual void SetFlipBtnEnabled(bool b)
    {
        this.gtBtnFlip.enabled = b;
    }

    /// <summary>
    /// Delegates to the colour script with the model index.
    /// </summary>
    public virtual void FlipPipeToOtherSide()
    {
        this.bikeColorScript.FlipPipeToOtherSide(this.chosenCarInd);
    }

    /// <summary>
    /// The visibility changes are applied before the branches, so the chassis and wheel-colour
    /// returns still hide or show the arrows. The labels are one-based, for example rim index 0
    /// shows "Rim 1". The size label shows the raw size value, and suspension gets no label here.
    /// </summary>
    public virtual void SetRimOrPipeSelectionEnabled(bool b)// ovo su arrows label i btns next i prev, a true ili false salje se zavisno od toga da li je trenutni index rim, size, pipe ili susp
    {
        this.txtArrows.enabled = b;
        this.btnArrowsPrev.gameObject.SetActive(b);
        this.btnArrowsNext.gameObject.SetActive(b);

        if (this.currentMainPartInd == this._CHASSIS)
        {
            return;
        }
        else if (this.currentMainPartInd == this._WHEELS_RIM)
            this.txtArrows.text = "Rim " + (this.bikeColorScript.GetCurrentRimInd(this.currentWheelRimPartInd) + 1);
        else if (this.currentMainPartInd == this._WHEELS_COLORS)
            return;
        else if (this.currentMainPartInd == this._WHEELS_SIZE)
            this.txtArrows.text = "Size " + this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelSizePartInd);
        else if (this.currentMainPartInd == this._PIPES)
            this.txtArrows.text = "Pipe " + (this.bikeColorScript.GetCurrentPipeInd() + 1);
    }

    /// <summary>
    /// Steps the current sub-part back through the alternatives of the open tab and refreshes the
    /// arrow label.
    /// </summary>
    public virtual void PrevRimOrPipe()
    {
        if (this.currentMainPartInd == this._WHEELS_RIM)
        {
            this.bikeColorScript.PrevRim(this.currentWheelRimPartInd);
            this.txtArrows.text = "Rim " + (this.bikeColorScript.GetCurrentRimInd(this.currentWheelRimPartInd) + 1);
        }
        else if (this.currentMainPartInd == this._WHEELS_SIZE)
        {
            this.bikeSettingsScript.PrevWheelSize(this.chosenCarInd, this.currentWheelSizePartInd);
            // After a wheel-size or suspension change the bike's current rotation is saved. The
            // stored value is the raw z component of the rotation quaternion, which
            // InstantiateAndActivate writes back the same way on the next visit.
            PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", this.car.transform.rotation.z);
            this.txtArrows.text = "Size " + this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelSizePartInd);
        }
        else if (this.currentMainPartInd == this._PIPES)
        {
            this.bikeColorScript.PrevPipe(this.chosenCarInd);
            this.txtArrows.text = "Pipe " + (this.bikeColorScript.GetCurrentPipeInd() + 1);
            // A different pipe model can have a different number of colourable parts, so the row
            // is rebuilt first. That also resets currentPipePartInd to 0 before the sliders are
            // loaded from that part.
            this.UpdatePartNumberBtns();
            this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);
        }
        else if (this.currentMainPartInd == this._SUSP)
        {
            this.bikeSettingsScript.PrevSusp(this.chosenCarInd, this.currentSuspPartInd);
            PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", this.car.transform.rotation.z);
            this.txtArrows.text = "Set " + (this.bikeSettingsScript.GetCurrentSuspInd(this.currentSuspPartInd) + 1);
        }
    }

    /// <summary>
    /// Forward counterpart of PrevRimOrPipe with the same per-tab side effects: the rotation is
    /// saved after size and suspension changes, and the row is rebuilt and the sliders reloaded
    /// after a pipe change.
    /// </summary>
    public virtual void NextRimOrPipe()
    {
        if (this.currentMainPartInd == this._WHEELS_RIM)
        {
            this.bikeColorScript.NextRim(this.currentWheelRimPartInd);
            this.txtArrows.text = "Rim " + (this.bikeColorScript.GetCurrentRimInd(this.currentWheelRimPartInd) + 1);
        }
        else if (this.currentMainPartInd == this._WHEELS_SIZE)
        {
            this.bikeSettingsScript.NextWheelSize(this.chosenCarInd, this.currentWheelSizePartInd);
            PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", this.car.transform.rotation.z);
            this.txtArrows.text = "Size " + this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelSizePartInd);
        }
        else if (this.currentMainPartInd == this._PIPES)
        {
            this.bikeColorScript.NextPipe(this.chosenCarInd);
            this.txtArrows.text = "Pipe " + (this.bikeColorScript.GetCurrentPipeInd() + 1);
            this.UpdatePartNumberBtns();
            this.SetSliderHandleValues(this.bikeColorScript.listRendPipes[this.currentPipePartInd].color);
        }
        else if (this.currentMainPartInd == this._SUSP)
        {
            this.bikeSettingsScript.NextSusp(this.chosenCarInd, this.currentSuspPartInd);
            PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", this.car.transform.rotation.z);
            this.txtArrows.text = "Set " + (this.bikeSettingsScript.GetCurrentSuspInd(this.currentSuspPartInd) + 1);
        }
    }

    /// <summary>
    /// Relabels the arrows after a sub-part switch; pipes are not handled here because their label
    /// is set by the arrow handlers and SetRimOrPipeSelectionEnabled.
    /// </summary>
    public virtual void UpdateRimOrPipeText()
    {
        if (this.currentMainPartInd == this._WHEELS_RIM)
            this.txtArrows.text = "Rim " + (this.bikeColorScript.GetCurrentRimInd(this.currentWheelRimPartInd) + 1);
        else if (this.currentMainPartInd == this._WHEELS_SIZE)
            this.txtArrows.text = "Size " + this.bikeSettingsScript.GetCurrentWheelSize(this.currentWheelSizePartInd);
        else if (this.currentMainPartInd == this._SUSP)
            this.txtArrows.text = "Set " + (this.bikeSettingsScript.GetCurrentSuspInd(this.currentSuspPartInd) + 1);
    }

    /// <summary>
    /// Only raises the flag; OnGUI draws the window and its close button.
    /// </summary>
    public virtual void BtnInfo() // dugme info otvara prozor sa objasnjenjem RGB boja, a dugme unutra ga zatvara
    {
        this.drawInfoWindow = true;
    }

    /// <summary>
    /// Restores the bike to its default look: default rim, pipe, suspension, wheel size, tyres,
    /// tail, mirror and headlight, and default colours. It then returns the selection to chassis
    /// part 0 and loads the sliders from it. The saved rotation is set to 0 for the next visit.
    /// </summary>
    public virtual void BtnOriginal() // ovo je resetuj sve dugme
    {
        this.showColorBars = true;
        this.ActivateColorBarCanvasTexts();
        this.SetRimToDft();
        if (this.pipesBtnIsActive)
            this.SetPipeToDft();
        this.SetRimOrPipeSelectionEnabled(false);
        this.SetFlipBtnEnabled(false);
        if (this.suspBtnIsActive)
            this.SetSuspToDft();
        this.SetWheelSizeToDft();
        this.SetWheelsRubberPartsToDft();
        PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", 0);

        if (this.tailBtnIsActive)
            this.SetTailToDftOrEx1();
        if (this.moreBtnIsActive) // ovdje resetujemo front light i mirror
        {
            this.SetMirrorToDftOrEx1();
            this.SetHeadlightToDftOrEx1();
        }
        // Colours are reset after the headlight, so SetHeadlightToDftOrEx1 has already refreshed
        // removedChassisColorParts when InitMainBtnsAndPartNumberBtns dims the chassis buttons.
        this.bikeColorScript.ResetAllColors();
        this.InitMainBtnsAndPartNumberBtns();
        this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[0].color);
    }

    /// <summary>
    /// Same sequence as BtnOriginal except for two steps: the pipe goes to its Ex1 variant instead
    /// of the default, and colours go to SetColorsToEx1 instead of ResetAllColors.
    /// </summary>
    public virtual void BtnEx1() // ovo je ex1 dugme
    {
        this.showColorBars = true;
        this.ActivateColorBarCanvasTexts();
        this.SetRimToDft();
        if (this.pipesBtnIsActive)
            this.SetPipeToEx1();
        this.SetRimOrPipeSelectionEnabled(false);
        this.SetFlipBtnEnabled(false);
        if (this.suspBtnIsActive)
            this.SetSuspToDft();
        this.SetWheelSizeToDft();
        this.SetWheelsRubberPartsToDft();
        PlayerPrefs.SetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", 0);
        if (this.tailBtnIsActive)
            this.SetTailToDftOrEx1();
        if (this.moreBtnIsActive) // ovdje resetujemo front light i mirror
        {
            this.SetMirrorToDftOrEx1();
            this.SetHeadlightToDftOrEx1();
        }
        this.bikeColorScript.SetColorsToEx1();
        this.InitMainBtnsAndPartNumberBtns();
        this.SetSliderHandleValues(this.bikeColorScript.listRendChassis[0].color);
    }

    /// <summary>
    /// Shared by both reset buttons. It saves the headlight as present for this model, hides the
    /// more toggles and recomputes the dimmed chassis indices from the headlight script's state
    /// after its reset.
    /// </summary>
    public virtual void SetHeadlightToDftOrEx1() // ova funkcija sluzi za setDft i setEx1 front light-a za trenutni bicikl
    {
        this.bikeHeadlightScript.SetToDftOrEx1(this.chosenCarInd, this.carScript.vehicleType);
        PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 0);
        this.ActivateMoreTgls(false);
        this.removedChassisColorParts = this.GetRemovedChassisColorParts();
    }

    /// <summary>
    /// The mirror preference is set to this model's default removal state rather than to 0, so a
    /// model whose default has no mirror stays mirrorless after a reset.
    /// </summary>
    public virtual void SetMirrorToDftOrEx1() // ova funkcija sluzi za setDft i setEx1 mirror-a za trenutni bicikl
    {
        this.bikeMirrorScript.SetToDftOrEx1(this.chosenCarInd, this.carScript.vehicleType);
        PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveMirror", this.bikeMirrorScript.arrMirrorRemovedDft[this.chosenCarInd]);
        this.ActivateMoreTgls(false);
    }

    /// <summary>
    /// Shared by both reset buttons; the tail script resets the object and the preferences below
    /// match it.
    /// </summary>
    public virtual void SetTailToDftOrEx1()
    {
        this.bikeTailScript.SetToDftOrEx1();
        // The tail is restored and set breakable. The toggles are hidden until the tail tab is
        // opened again.
        PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveTail", 0);
        PlayerPrefs.SetInt("Car" + this.chosenCarInd + "TailBreakable", 1);
        this.ActivateTailTgls(false);
    }

    /// <summary>
    /// The wheel-size, suspension, rim and pipe reset wrappers pass the model index to the helper
    /// that holds that part's state.
    /// </summary>
    public virtual void SetWheelSizeToDft()
    {
        this.bikeSettingsScript.SetWheelSizeToDft(this.chosenCarInd);
    }

    public virtual void SetSuspToDft()
    {
        this.bikeSettingsScript.SetSuspToDft(this.chosenCarInd);
    }

    /// <summary>
    /// The label is written directly as "Rim 1", matching the one-based display of the default rim
    /// index 0.
    /// </summary>
    public virtual void SetRimToDft()
    {
        this.txtArrows.text = "Rim " + 1;
        this.bikeColorScript.SetRimToDft(this.chosenCarInd);
    }

    public virtual void SetPipeToDft()
    {
        this.txtArrows.text = "Pipe " + 1;
        this.bikeColorScript.SetPipeToDft(this.chosenCarInd);
    }

    /// <summary>
    /// Resets the tyre types for this model and hides the wheel-type toggles, which reload from
    /// preferences the next time the rim tab opens.
    /// </summary>
    public virtual void SetWheelsRubberPartsToDft()
    {
        ResourceBikeWheelType.Instance.SetToDft(this.chosenCarInd);
        this.ActivateWheelTypeTgls(false);
    }

    public virtual void SetPipeToEx1()
    {
        this.txtArrows.text = "Pipe " + 1;
        this.bikeColorScript.SetPipeToEx1(this.chosenCarInd);
    }

    /// <summary>
    /// Puts the selection back on chassis part 0 after a reset and builds the chassis number row.
    /// It does not touch showColorBars or the toggle sets, which the reset buttons and their
    /// helpers handle.
    /// </summary>
    public virtual void InitMainBtnsAndPartNumberBtns()// poziva je funkcija BtnOriginal i BtnEx1
    {
        // postavljam aktuelni izbor glavnog dijela bicikla na 0
        this.currentMainPartInd = this._CHASSIS;

        // postavljam indexe trenutnih dijelova bike-a "resetovanim"
        this.currentChassisPartInd = 0;
        this.wheelsBtnIsOn = false;
        this.currentWheelRimPartInd = 0;
        this.currentWheelColorPartInd = 0;
        this.currentWheelSizePartInd = 0;
        this.currentPipePartInd = 0;
        this.currentSuspPartInd = 0;

        // deaktiviram sve dugmice za dijelove
        foreach (GUITexture gt in this.listPartNumberBtnGts)
        {
            gt.gameObject.SetActive(false);
            (gt.gameObject.GetComponent(typeof(GUITexture)) as GUITexture).enabled = false;
            gt.color = this.normalPartNumberColor;
        }

        // ukljucujem dugmice za dijelove chassis-a
        for (int i = 0; i < this.bikeColorScript.howManyChassisParts; ++i)
        {
            this.listPartNumberBtnGts[i].gameObject.SetActive(true);
            (this.listPartNumberBtnGts[i].gameObject.GetComponent(typeof(GUITexture)) as GUITexture).enabled = true;

            GUITexture btnGt = this.listPartNumberBtnGts[i].gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
            GUITexture labelGt = this.listPartNumberBtnGts[i].transform.GetChild(0).gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
            Color btnColor = btnGt.color;
            Color labelColor = labelGt.color;

            if (this.removedChassisColorParts.Contains(i))
            {
                btnColor.a = 64.0f / 255.0f;
                labelColor.a = 64.0f / 255.0f;
            }
            else
            {
                btnColor.a = 1.0f;
                labelColor.a = 1.0f;
            }

            btnGt.color = btnColor;
            labelGt.color = labelColor;
        }
        // azuriranje boje trenutnih btns
        this.listPartNumberBtnGts[this.currentChassisPartInd].color = this.darkenedPartNumberColor;

        this.gtBtnChassis.texture = this.txtChassisDarkened; // azuriram slicice main dugmica
        this.gtBtnWheels.texture = this.txtWheelsNormal;
        if (this.pipesBtnIsActive)
            this.gtBtnPipes.texture = this.txtPipesNormal;
        if (this.suspBtnIsActive)
            this.gtBtnSusp.texture = this.txtSuspNormal;
        if (this.tailBtnIsActive)
            this.gtBtnTail.texture = this.txtTailNormal;
        if (this.moreBtnIsActive)
            this.gtBtnMore.texture = this.txtMoreNormal;

        this.ShowBtnWheelRim(false);
        this.ShowBtnWheelColors(false);
        this.ShowBtnWheelSize(false);
    }

    /// <summary>
    /// Copies only r, g and b from the part's colour; alpha is not used by the sliders.
    /// </summary>
    public virtual void SetSliderHandleValues(Color color)// ovo je bitno da se izmjene sva 3 slidera poslije
    {
        this.hSliderValueRed = color.r;
        this.hSliderValueGreen = color.g;
        this.hSliderValueBlue = color.b;
    }

    /// <summary>
    /// Spawns the chosen bike prefab at a fixed menu position and restores its saved tilt. It shows
    /// the passenger only for two riders and locks the rigidbody so the bike can only move
    /// vertically and rotate in the screen plane.
    /// </summary>
    public virtual void InstantiateAndActivate(int index)
    {
        this.car = Instantiate(ResourceBikePrefabs.Instance.listBikes[this.chosenCarInd], Vector3.zero, Quaternion.identity) as GameObject;
        this.carScript = this.car.GetComponent(typeof(CarScript)) as CarScript;

        // The bike prefab must have a direct child named "PassengerPos0"; otherwise Find returns
        // null and reading gameObject throws.
        this.passenger = this.car.transform.Find("PassengerPos0").gameObject;

        // Motorbikes sit at y -0.3 and bicycles at y -0.5, both at x -5.
        Vector3 carPos = new Vector3(-5.0f, -0.3f, 0.0f);
        if (this.carScript.vehicleType == VehicleType.Bicycle)
            carPos = new Vector3(-5.0f, -0.5f, 0.0f);

        this.car.transform.position = carPos;

        // postavljam sacuvanu rotaciju bicikla
        float currentCarRotationZ = PlayerPrefs.GetFloat("CarInd" + this.chosenCarInd + "SuspRotationZ", 0);
        var carRotation = this.car.transform.rotation;
        carRotation.z = currentCarRotationZ;
        this.car.transform.rotation = carRotation;

        this.car.SetActive(true);

        // Values of heads other than 1 or 2 leave the passenger in its prefab state.
        if (this.heads == 1)
            this.passenger.SetActive(false);
        else if (this.heads == 2)
            this.passenger.SetActive(true);

        // Freezing x and z position and x and y rotation leaves only vertical movement and
        // rotation about z, so the bike can settle and tilt in the 2D view but cannot drift
        // sideways.
        this.car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
    }

    /// <summary>
    /// Shows the loading window, has the colour script save the current colours for this model,
    /// then loads the bike selection scene.
    /// </summary>
    public virtual void BtnBack() // dugme back u meniju - ide se na meni MenuSelectBike
    {
        this.drawLoadingWindow = true;

        this.bikeColorScript.UpdatePlayerPrefs(this.chosenCarInd);

        System.GC.Collect();

        Application.LoadLevel("MenuSelectBike");
    }

    /// <summary>
    /// The track scene is loaded by name from the stored integer: a "ChosenTrack" of 3 loads the
    /// scene named "3". A missing key loads scene "0".
    /// </summary>
    public virtual void BtnNext() // dugme next u meniju - ide se na izabranu stazu
    {
        this.drawLoadingWindow = true;

        this.bikeColorScript.UpdatePlayerPrefs(this.chosenCarInd);

        System.GC.Collect();

        Application.LoadLevel(PlayerPrefs.GetInt("ChosenTrack", 0).ToString());
    }

    /// <summary>
    /// Scales only the width and height of each GUITexture inset by the screen size over 800x480;
    /// the inset's x and y offsets are left as authored. A 64x64 button on a 1600x960 screen
    /// becomes 128x128.
    /// </summary>
    public virtual void ScaleGUITextures()
    {
        float _640x480OrthNativeWidth = 800f;
        float scaledByOrthWidth = Screen.width / _640x480OrthNativeWidth;

        float _640x480OrthNativeHeight = 480f;
        float scaledByOrthHeight = Screen.height / _640x480OrthNativeHeight;

        foreach (GUITexture x in this.listAllGts)
        {
            float scaledWidth = x.pixelInset.width * scaledByOrthWidth;
            Rect insetWidth = x.pixelInset;
                insetWidth.width = scaledWidth;
            x.pixelInset = insetWidth;

            float scaledHeight = x.pixelInset.height * scaledByOrthHeight;
            Rect insetHeight = x.pixelInset;
                insetHeight.height = scaledHeight;
            x.pixelInset = insetHeight;
        }
    }
}
