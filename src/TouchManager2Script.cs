/*
 * Drives the in-race touch HUD: it turns on-screen button presses into public touch flags, draws
 * the speed needle and keeps the race-time and best-time digit images in step with
 * LapTimeManagerScript. Awake finds the lap manager and scales the GUITextures, and Start then
 * reads PlayerPrefs into the sfx, music, speedometer, engine-cut, front-light and wheelie-mode
 * fields before InitBestTime, InitBtns and InitGaugeSpeed use them. Until the first wheelie,
 * throttle, Normal or Free press sets wheelieModeIsSelected, the Normal and Free buttons stay up.
 * Each frame Update advances the race-time digits in normal mode only. OnDisable writes the
 * wheelie mode back to PlayerPrefs for the next Start.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;

[Serializable]
public class TouchManager2Script : FirstScript
{
    /// <summary>
    /// Assigned in Awake and used from Start on; carScript, riderPositions, bikeHeadlightScript,
    /// the race timer fields and the default time scale are all reached through it.
    /// </summary>
    public LapTimeManagerScript lapTimeManager;
    public EnginePreviewerJS enginePreviewerJS;
    /// <summary>
    /// Every GUITexture in this list has its pixel inset rescaled once, by ScaleGUITextures from
    /// Awake.
    /// </summary>
    public List<GUITexture> listAllGts;

    /// <summary>
    /// The dial is this GUITexture, which Start gives the km/h or mph texture; the needle is drawn
    /// on top of it in OnGUI.
    /// </summary>
    public GUITexture gtGaugeSpeed;
    public Texture2D gaugeNeedleTexture;
    public Texture2D gaugeKmhTexture;
    public Texture2D gaugeMphTexture;

    /// <summary>
    /// Touch flags are set true on press or pointer enter and false on release or exit.
    /// </summary>
    public bool btnThrottleTouched;
    public bool btnBrakeTouched;
    public bool btnJumpTouched;
    public bool btnWheelieTouched;
    public bool btnEngineCutTouched;
    public bool btnCorteDeGiroTouched;

    public bool sfx;
    public bool music;
    public bool paused;
    public bool rate;
    public bool tryAgain;

    /// <summary>
    /// Holds wheelieModeNormal or wheelieModeFree; with field defaults those are 0 and 1. Read from
    /// PlayerPrefs in Start and saved back in UpdatePrefs.
    /// </summary>
    public int wheelieMode;
    public int wheelieModeNormal;
    public int wheelieModeFree = 1;

    /// <summary>
    /// Each best-time list holds one Image per digit value, indexed by that value, so entries 0 to
    /// 9 must exist.
    /// </summary>
    public List<Image> listOfBTensOfMinutes;
    public List<Image> listOfBOnesMinutes;
    public List<Image> listOfBTensOfSeconds;
    public List<Image> listOfBOnesOfSeconds;
    public List<Image> listOfBOneTenthsOfSeconds;
    /// <summary>
    /// Best time split into digits; only InitBestTime writes these.
    /// </summary>
    float bestTime = 0.0f;
    int bMinutes = 0;
    float bTensOfMinutes = 0;
    float bOnesOfMinutes = 0;
    int bSeconds = 0;
    int bTensOfSeconds = 0;
    int bOnesOfSeconds = 0;
    int bOneTenthsOfSeconds = 0;

    /// <summary>
    /// Best-time layout transforms, moved right by the same amount when the best time has a
    /// tens-of-minutes digit.
    /// </summary>
    public RectTransform rtBTensOfMinutes;
    public RectTransform rtBOnesOfMinutes;
    public RectTransform rtBDoublePointFirst;
    public RectTransform rtBTensOfSeconds;
    public RectTransform rtBOnesOfSeconds;
    public RectTransform rtBDoublePointSecond;
    public RectTransform rtBOneTenthsOfSeconds;

    /// <summary>
    /// Race-time digit lists are indexed by digit value like the best-time lists;
    /// ChangeRaceTimeDigitsToX also uses index 10 of all but the tens-of-minutes list, so those
    /// need at least 11 entries.
    /// </summary>
    public List<Image> listOfRTensOfMinutes;
    public List<Image> listOfROnesOfMinutes;
    public List<Image> listOfRTensOfSeconds;
    public List<Image> listOfROnesOfSeconds;
    public List<Image> listOfROneTenthsOfSeconds;
    /// <summary>
    /// Current race time and its digits, recomputed on every UpdateRaceTimeDigits call.
    /// </summary>
    float racetime = 0.0f;
    int minutes = 0;
    int tensOfMinutes = 0;
    int onesOfMinutes = 0;
    int seconds = 0;
    int tensOfSeconds = 0;
    int onesOfSeconds = 0;
    int oneTenthsOfSeconds = 0;
    /// <summary>
    /// Digit shown last, per position; UpdateRaceTimeDigits swaps images only when a digit differs
    /// from this, and all start at 0 to match the images ChangeRaceTimeDigitsToZero enables.
    /// </summary>
    int prevTensOfMinutes = 0;
    int prevOnesOfMinutes = 0;
    int prevTensOfSeconds = 0;
    int prevOnesOfSeconds = 0;
    int prevOneTenthsOfSeconds = 0;

    /// <summary>
    /// Race-time layout transforms, shifted once when the race passes ten minutes.
    /// </summary>
    public RectTransform rtRTensOfMinutes;
    public RectTransform rtROnesOfMinutes;
    public RectTransform rtRDoublePointFirst;
    public RectTransform rtRTensOfSeconds;
    public RectTransform rtROnesOfSeconds;
    public RectTransform rtRDoublePointSecond;
    public RectTransform rtROneTenthsOfSeconds;

    /// <summary>
    /// Angle in degrees passed to GUIUtility.RotateAroundPivot in OnGUI.
    /// </summary>
    public float rotationAngleNeedle;

    /// <summary>
    /// The PP flag holds the "SpeedometerOn" preference; the GUI flag is set only by ShowGaugeSpeed
    /// and gates the needle drawing in OnGUI.
    /// </summary>
    public bool gaugeSpeedVisiblePP;
    public bool gaugeSpeedVisibleGUI;
    public int SpeedometerType; // 0 -> KMH ; 1 -> MPH

    public CarScript carScript;
    public Button btnEngineCut;
    public Button btnWheelie;
    public Button btnThrottle;
    public Button btnCorteDeGiro;
    public Button btnJump;
    public Button btnBrake;
    public Button btnTrick1;
    public Button btnTrick2;
    public Button btnSfx;
    public Button btnRate;
    public Button btnBack;
    public Button btnPause;
    public Button btnMusic;
    public Button btnTryAgain;
    public Button btnNormal;
    public Button btnFree;
    public Button btnFrontLight;
    /// <summary>
    /// Loaded from the per-car "FrontLightTurnedOn" preference in Start; it only picks the first
    /// sprite in InitBtns, and BtnFrontLight follows the headlight script's own state instead.
    /// </summary>
    public bool frontLightTurnedOn;
    public Sprite spriteBtnFrontLightOn;
    public Sprite spriteBtnFrontLightOff;
    public bool engineCutOn;
    public Sprite spriteBtnSwitchOn;
    public Sprite spriteBtnSwitchOff;
    /// <summary>
    /// False until the first wheelie, throttle, Normal or Free press; that press locks in the mode
    /// and hides the mode buttons.
    /// </summary>
    public bool wheelieModeIsSelected;

    public Image imgPause;
    public Image imgNewRecord;

    /// <summary>
    /// Guards the one-time shift of the race-time digits when tens of minutes first becomes
    /// nonzero.
    /// </summary>
    public bool raceTimeDigitPositionChanged;

    // LIFECYCLE

    public override void Awake()
    {
        // SFX defaults to on when "SfxOn" has never been saved; any nonzero saved value also
        // counts as on.
        base.Awake();
        // Done in Awake so that Start, which runs after every Awake, can read
        // lapTimeManager.carScript.
        lapTimeManager = GameObject.Find("LapTimeManager").GetComponent(typeof (LapTimeManagerScript)) as LapTimeManagerScript;
        if (PlayerPrefs.GetInt("SfxOn", 1) != 0)
            sfx = true;
        else
            sfx = false;

        ScaleGUITextures(); // Scale GUI textures to the screen resolution after the initialization of ALL variables
    }

    public virtual void Start()
    {
        // Looked up by its exact GameObject name; pause and SFX toggles later call through this
        // reference.
        enginePreviewerJS = GameObject.Find("Engine Previewer js").GetComponent(typeof (EnginePreviewerJS)) as EnginePreviewerJS;
        // Must come before InitBtns and before any OnGUI drawing, which read vehicleType and speed
        // values from carScript.
        carScript = lapTimeManager.carScript;

        // Only a saved value of exactly 1 turns music on; the missing key defaults to 1.
        if (PlayerPrefs.GetInt("MusicOn", 1) == 1)
        {
            Jukebox.PlayMenuBackgroundMusic();
            music = true;
        }
        else
        {
            Jukebox.PauseMenuBackgroundMusic();
            music = false;
        }

        // Only decides whether ShowGaugeSpeed may show the gauge later; InitGaugeSpeed still hides
        // it at the end of Start.
        if (PlayerPrefs.GetInt("SpeedometerOn", 1) != 0)
            gaugeSpeedVisiblePP = true;
        else
            gaugeSpeedVisiblePP = false;

        // The default is 0, km/h, as the options dialog shows and stores it; 1 selects the mph dial.
        SpeedometerType = PlayerPrefs.GetInt("SpeedometerType", 0);
        // Any saved value other than 0 selects the mph dial texture.
        if (SpeedometerType == 0)
            gtGaugeSpeed.texture = gaugeKmhTexture;
        else
            gtGaugeSpeed.texture = gaugeMphTexture;

        // Engine cut defaults to off; only a saved 1 turns it on.
        if (PlayerPrefs.GetInt("EngineCutIsOn", 0) == 1)
            engineCutOn = true;
        else
            engineCutOn = false;

        // The key is built per car index, so each car keeps its own front-light setting,
        // defaulting to on.
        if (PlayerPrefs.GetInt("Car" + chosenCarInd + "FrontLightTurnedOn", 1) == 1)
            frontLightTurnedOn = true;
        else
            frontLightTurnedOn = false;

        // The fallback is wheelieModeNormal, so a first run starts in normal mode.
        wheelieMode = PlayerPrefs.GetInt("WheelieMode", wheelieModeNormal);

        // InitBestTime and InitBtns must run after every preference above has been read, since
        // InitBtns branches on wheelieMode and the toggle flags.
        InitBestTime(); // Atualiza os UIs do melhor tempo desta pista
        InitBtns(); // Inicializa os botões de acordo com os heads do carro e o wheelie mode
        InitGaugeSpeed();

        // Pause overlay and new-record image start hidden; BtnPauseClicked shows and hides the
        // pause image.
        imgPause.gameObject.SetActive(false);
        imgNewRecord.gameObject.SetActive(false);
    }

    // BUTTONS INIT

    public virtual void InitBtns()
    {
        // Only the sprite is chosen here; whether the button stays visible is decided at the end
        // of this method.
        if (frontLightTurnedOn)
            btnFrontLight.image.sprite = spriteBtnFrontLightOn;
        else
            btnFrontLight.image.sprite = spriteBtnFrontLightOff;

        if (engineCutOn)
            btnEngineCut.image.sprite = spriteBtnSwitchOn;
        else
            btnEngineCut.image.sprite = spriteBtnSwitchOff;

        // Both start hidden; the wheelie, throttle and Free handlers show the first for
        // motorbikes, and ShowTryAgainBtn shows the second.
        btnCorteDeGiro.gameObject.SetActive(false);
        btnTryAgain.gameObject.SetActive(false);

        // For both vehicle types, heads 1 shows both trick buttons, while heads 2 shows only
        // Trick1 and moves it to Trick2's place; other heads values leave them as the scene had
        // them.
        if (carScript.vehicleType == VehicleType.Bicycle)
        {
            if (heads == 1)
            {
                btnTrick1.gameObject.SetActive(true);
                btnTrick2.gameObject.SetActive(true);
            }
            else if (heads == 2)
            {
                btnTrick1.gameObject.SetActive(true);
                btnTrick2.gameObject.SetActive(false);
                btnTrick1.transform.position = btnTrick2.transform.position;
            }
        }
        else if (carScript.vehicleType == VehicleType.Motorbike)
        {
            if (heads == 1)
            {
                btnTrick1.gameObject.SetActive(true);
                btnTrick2.gameObject.SetActive(true);
            }
            else if (heads == 2)
            {
                btnTrick1.gameObject.SetActive(true);
                btnTrick2.gameObject.SetActive(false);
                btnTrick1.transform.position = btnTrick2.transform.position;
            }
        }

        // Bicycles always get the jump button; other vehicles get it only on track indices 6
        // through 13.
        if (carScript.vehicleType == VehicleType.Bicycle)
            btnJump.gameObject.SetActive(true);
        else if (chosenTrackInd == 6 || chosenTrackInd == 7 || chosenTrackInd == 8 || chosenTrackInd == 9
                 || chosenTrackInd == 10 || chosenTrackInd == 11 || chosenTrackInd == 12 || chosenTrackInd == 13)
        {
            btnJump.gameObject.SetActive(true);
        }
        else
            btnJump.gameObject.SetActive(false);

        // Normal mode shows zeroed digits that Update will advance and hides engine cut and
        // throttle; free mode shows X placeholders, and engine cut only for motorbikes. Throttle
        // is not touched in free mode here, so it keeps its scene state.
        if (wheelieMode == wheelieModeNormal)
        {
            ChangeRaceTimeDigitsToZero();
            btnNormal.Select();
            btnEngineCut.gameObject.SetActive(false);
            btnThrottle.gameObject.SetActive(false);
        }
        else if (wheelieMode == wheelieModeFree)
        {
            ChangeRaceTimeDigitsToX();
            if (carScript.vehicleType == VehicleType.Motorbike)
                btnEngineCut.gameObject.SetActive(true);
            else if (carScript.vehicleType == VehicleType.Bicycle)
                btnEngineCut.gameObject.SetActive(false);

            btnFree.Select();
        }

        // The front-light button is hidden when "DayOrNight" is 0 or when this car has
        // "RemoveFrontLight" set to 1; the sprite chosen above still applies if it stays visible.
        int dayOrNight = PlayerPrefs.GetInt("DayOrNight", 0);
        int removeFrontLight = PlayerPrefs.GetInt("Car" + chosenCarInd + "RemoveFrontLight", 0);
        if (dayOrNight == 0 || removeFrontLight == 1)
            btnFrontLight.gameObject.SetActive(false);
    }

    public virtual void HideTrickBtns()
    {
        // Hides both trick buttons whatever InitBtns chose.
        btnTrick1.gameObject.SetActive(false);
        btnTrick2.gameObject.SetActive(false);
    }

    public virtual void ShowTryAgainBtn()
    {
        // Shows the button only if it is not already active in the hierarchy.
        if (!btnTryAgain.gameObject.activeInHierarchy)
            btnTryAgain.gameObject.SetActive(true);
    }

    public virtual void InitGaugeSpeed()
    {
        // The gauge starts hidden; ShowGaugeSpeed is the only place here that turns it back on.
        gtGaugeSpeed.gameObject.SetActive(false);
    }

    public virtual void ShowGaugeSpeed()
    {
        // When the speedometer preference is off, this does nothing and OnGUI never draws the
        // needle.
        if (gaugeSpeedVisiblePP)
        {
            gtGaugeSpeed.gameObject.SetActive(true);
            gaugeSpeedVisibleGUI = true;
        }
    }

    // INPUT

    // Called by the TurnFrontLightONOFFBtn
    public virtual void BtnFrontLight()
    {
        // Toggles on the headlight script's own isTurnedOn value, not on frontLightTurnedOn, and
        // does not write any preference.
        if (lapTimeManager.bikeHeadlightScript.isTurnedOn != 0)
        {
            lapTimeManager.bikeHeadlightScript.TurnOff();
            btnFrontLight.image.sprite = spriteBtnFrontLightOff;
        }
        else
        {
            lapTimeManager.bikeHeadlightScript.TurnOn();
            btnFrontLight.image.sprite = spriteBtnFrontLightOn;
        }
    }

    // Called by the btnEngineCut
    public virtual void BtnEngineCutClicked()
    {
        // Flips the flag, saves it as "EngineCutIsOn" 0 or 1 for the next Start, and swaps the
        // switch sprite to match.
        if (engineCutOn)
        {
            engineCutOn = false;
            PlayerPrefs.SetInt("EngineCutIsOn", 0);
            btnEngineCut.image.sprite = spriteBtnSwitchOff;
        }
        else
        {
            engineCutOn = true;
            PlayerPrefs.SetInt("EngineCutIsOn", 1);
            btnEngineCut.image.sprite = spriteBtnSwitchOn;
        }
    }

    // Called by the btnWheelie
    public virtual void BtnWheeliePressed()
    {
        // The touch flag is set on every press; the mode lock-in below runs only on the first
        // press that finds no mode selected.
        btnWheelieTouched = true;

        if (!wheelieModeIsSelected)
        {
            wheelieModeIsSelected = true;

            // Free mode also shows the button only read for motorbikes; normal mode hides it. Both
            // paths hide the mode buttons and may show the gauge.
            if (wheelieMode == wheelieModeFree)
            {
                btnNormal.gameObject.SetActive(false);
                btnFree.gameObject.SetActive(false);
                if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                    btnCorteDeGiro.gameObject.SetActive(true);
                ShowGaugeSpeed();
            }
            else if (wheelieMode == wheelieModeNormal)
            {
                btnNormal.gameObject.SetActive(false);
                btnFree.gameObject.SetActive(false);
                btnCorteDeGiro.gameObject.SetActive(false);
                ShowGaugeSpeed();
            }
        }
    }

    // Called by the btnWheelie
    public virtual void BtnWheelieUnPressed()
    {
        // Release and pointer exit both clear the flag, so a finger slid off the button stops the
        // wheelie input.
        btnWheelieTouched = false;
    }

    public virtual void BtnWheelieEnter()
    {
        // Pointer enter sets the flag, so a finger slid onto the button counts as a press.
        btnWheelieTouched = true;
    }

    public virtual void BtnWheelieExit()
    {
        btnWheelieTouched = false;
    }

    // Called by the btnThrottle
    public virtual void BtnThrottlePressed()
    {
        // Same lock-in logic as BtnWheeliePressed: the first throttle press that finds no mode
        // selected fixes the current mode.
        btnThrottleTouched = true;

        if (!wheelieModeIsSelected)
        {
            wheelieModeIsSelected = true;

            if (wheelieMode == wheelieModeFree)
            {
                btnNormal.gameObject.SetActive(false);
                btnFree.gameObject.SetActive(false);
                if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                    btnCorteDeGiro.gameObject.SetActive(true);
                ShowGaugeSpeed();
            }
            else if (wheelieMode == wheelieModeNormal)
            {
                btnNormal.gameObject.SetActive(false);
                btnFree.gameObject.SetActive(false);
                btnCorteDeGiro.gameObject.SetActive(false);
                ShowGaugeSpeed();
            }
        }
    }

    // Called by the btnThrottle
    public virtual void BtnThrottleUnPressed()
    {
        // Cleared on release.
        btnThrottleTouched = false;
    }

    public virtual void BtnThrottleEnter()
    {
        // Pointer enter counts as a press.
        btnThrottleTouched = true;
    }

    public virtual void BtnThrottleExit()
    {
        // Pointer exit clears the flag.
        btnThrottleTouched = false;
    }

    // Called by the btnCorteDeGiro
    public virtual void BtnCorteDeGiroPressed()
    {
        // The flag is set only while the car accepts input; releases and exits always clear it.
        if (lapTimeManager.carScript.inputEnabled)
            btnCorteDeGiroTouched = true;
    }

    // Called by the btnCorteDeGiro
    public virtual void BtnCorteDeGiroUnPressed()
    {
        // Always cleared, whatever the car's input state.
        btnCorteDeGiroTouched = false;
    }

    public virtual void BtnCorteDeGiroEnter()
    {
        // Like the press handler, enter is ignored while car input is disabled.
        if (lapTimeManager.carScript.inputEnabled)
            btnCorteDeGiroTouched = true;
    }

    public virtual void BtnCorteDeGiroExit()
    {
        // Always cleared on exit.
        btnCorteDeGiroTouched = false;
    }

    // GAME

    public virtual void Update()
    { // Atualiza o tempo da corrida
        // Timer digits advance only between the player's race start and finish, and only in normal
        // mode; free mode keeps the X placeholders.
        if (lapTimeManager.raceStartedForPlayer && !lapTimeManager.raceFinishedForPlayer)
        {
            if (wheelieMode == wheelieModeNormal)
                UpdateRaceTimeDigits();
        }

        // On every platform except Android these flags are reassigned from the keyboard each
        // frame, so key state replaces whatever the touch handlers set.
        if (Application.platform != RuntimePlatform.Android)
        {
            btnThrottleTouched = Input.GetKey("q");
            btnBrakeTouched = Input.GetKey("a");
            btnWheelieTouched = Input.GetKey("w");
            btnJumpTouched = Input.GetKey("space");
            btnEngineCutTouched = Input.GetKey("e");
            // While car input is disabled the key is not read and the flag keeps its previous
            // value.
            if (lapTimeManager.carScript.inputEnabled)
                btnCorteDeGiroTouched = Input.GetKey("o");
        }
    }

    // Called by the btnNormal
    public virtual void BtnNormalClicked()
    {
        // Marks the mode chosen so the wheelie and throttle handlers skip their own lock-in.
        wheelieModeIsSelected = true;

        if (wheelieMode == wheelieModeNormal)
        {
            btnNormal.gameObject.SetActive(false);
            btnFree.gameObject.SetActive(false);
            ShowGaugeSpeed();
        }
        else if (wheelieMode == wheelieModeFree)
        {
            // Switching from free to normal resets the digits to zeros and hides the free-mode
            // controls; staying in normal only hides the mode buttons.
            wheelieMode = wheelieModeNormal;
            ChangeRaceTimeDigitsToZero();
            btnNormal.gameObject.SetActive(false);
            btnFree.gameObject.SetActive(false);
            btnThrottle.gameObject.SetActive(false);
            btnEngineCut.gameObject.SetActive(false);
            btnCorteDeGiro.gameObject.SetActive(false);
            ShowGaugeSpeed();
        }
    }

    // Called by the btnFree
    public virtual void BtnFreeClicked()
    {
        // Marks the mode chosen, as in BtnNormalClicked.
        wheelieModeIsSelected = true;

        if (wheelieMode == wheelieModeFree)
        {
            btnNormal.gameObject.SetActive(false);
            btnFree.gameObject.SetActive(false);
            if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                btnEngineCut.gameObject.SetActive(true);
            if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                btnCorteDeGiro.gameObject.SetActive(true);
            ShowGaugeSpeed();
        }
        else if (wheelieMode == wheelieModeNormal)
        {
            // Switching from normal to free replaces the digits with X placeholders, shows
            // throttle, and shows engine cut and the other motorbike control only for motorbikes.
            wheelieMode = wheelieModeFree;
            ChangeRaceTimeDigitsToX();
            btnNormal.gameObject.SetActive(false);
            btnFree.gameObject.SetActive(false);
            btnThrottle.gameObject.SetActive(true);
            if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                btnEngineCut.gameObject.SetActive(true);
            if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
                btnCorteDeGiro.gameObject.SetActive(true);
            ShowGaugeSpeed();
        }
    }

    // Called by the btnJump
    public virtual void BtnJumpPressed()
    {
        // Held until the matching release handler clears it.
        btnJumpTouched = true;
    }

    // Called by the btnJump
    public virtual void BtnJumpUnPressed()
    {
        // Cleared on release.
        btnJumpTouched = false;
    }

    // Called by the btnBrake
    public virtual void BtnBrakePressed()
    {
        // Held until the release handler clears it.
        btnBrakeTouched = true;
    }

    // Called by the btnBrake
    public virtual void BtnBrakeUnPressed()
    {
        // Cleared on release.
        btnBrakeTouched = false;
    }

    // Called by the btnTrick1
    public virtual void BtnTrick1Pressed()
    {
        // Passes trick number 1 to the rider positions object.
        lapTimeManager.riderPositions.UpdateBikerPosition(1);
    }

    // Called by the btnTrick2
    public virtual void BtnTrick2Pressed()
    {
        // Passes trick number 2 to the rider positions object.
        lapTimeManager.riderPositions.UpdateBikerPosition(2);
    }

    // Called by the btnTryAgain
    public virtual void BtnTryAgainClicked()
    {
        // The loading screen is shown before the current scene index is reloaded.
        LoadingScreen.Show();
        Application.LoadLevel(Application.loadedLevel);
    }

    // Called by the btnMusic
    public virtual void BtnMusicClicked()
    {
        // Toggles menu music and saves "MusicOn" as 0 or 1, which Start reads back.
        if (music)
        {
            music = false;
            Jukebox.PauseMenuBackgroundMusic();
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        else
        {
            music = true;
            Jukebox.PlayMenuBackgroundMusic();
            PlayerPrefs.SetInt("MusicOn", 1);
        }
    }

    // Called by the btnPause
    public virtual void BtnPauseClicked()
    {
        // Pausing mutes the engine and pauses the other engine sound only when SFX is on, pauses
        // music only when it is on, and stops time; unpausing mirrors each step and restores the
        // lap manager's default time scale rather than 1.
        if (!paused)
        { // Pause
            paused = true;

            imgPause.gameObject.SetActive(true);

            if (sfx)
            {
                enginePreviewerJS.engine.SetVolume(enginePreviewerJS.eventName, 0);
                enginePreviewerJS.PauseCorteDeGiro();
            }

            if (music)
                Jukebox.PauseMenuBackgroundMusic();

            Time.timeScale = 0;
        }
        else
        { // Unpause
            paused = false;

            imgPause.gameObject.SetActive(false);

            if (sfx)
            {
                enginePreviewerJS.engine.SetVolume(enginePreviewerJS.eventName, 1);
                enginePreviewerJS.UnPauseCorteDeGiro();
            }

            if (music)
                Jukebox.PlayMenuBackgroundMusic();

            Time.timeScale = lapTimeManager.dftTimeScale;
        }
    }

    // Called by the btnBack
    public virtual void BtnBackClicked()
    {
        LoadingScreen.Show();
        Application.LoadLevel("MenuSelectBike");
    }

    // Called by the btnRate
    public virtual void BtnRateClicked()
    {
        // Delegates straight to InterstitialAndRating.
        InterstitialAndRating.RateTheGame();
    }

    // Called by the btnSfx
    public virtual void BtnSfxClicked()
    {
        // Toggles SFX through the engine previewer and saves "SfxOn" as 0 or 1, which Awake reads
        // back.
        if (sfx)
        {
            sfx = false;
            enginePreviewerJS.SfxOff();
            PlayerPrefs.SetInt("SfxOn", 0);
        }
        else
        {
            sfx = true;
            enginePreviewerJS.SfxOn();
            PlayerPrefs.SetInt("SfxOn", 1);
        }
    }

    // METHODS

    public virtual void OnGUI()
    {
        // Draws only after ShowGaugeSpeed has set the GUI flag; sizes scale from an 800 by 480
        // reference.
        if (gaugeSpeedVisibleGUI)
        {
            var scaleW = Screen.width / 800f;
            var scaleH = Screen.height / 480f;

            float width = 128;
            float height = 32;
            float swWidth = width * scaleW;
            float swHeight = height * scaleH;

            float posX;
            float posY;

            float offsetWindow;
            float offsetWindowNeedleX;

            Vector2 rotationPoint;

            // In km/h the needle gain grows by up to 50% once speed passes topSpeedInWheeling. For
            // example, speed 30, topSpeedInWheeling 20 and topSpeed 40 give clamp(10 / 40) = 0.25,
            // so the multiplier is 1.1 × 1.25 = 1.375. The angle is then offset by -2 and never
            // drops below -2.
            if (SpeedometerType == 0)
            {
                float needleMultiplier = 1.1f;
                needleMultiplier *= 1 + Mathf.Clamp(
                                        (carScript.velocityMagnitude - carScript.topSpeedInWheeling)
                                        / carScript.topSpeed, 0, 0.5f);

                posX = 0.50f;
                posY = 0.94f;

                offsetWindow = 12;
                offsetWindowNeedleX = offsetWindow * scaleW;

                rotationAngleNeedle = carScript.velocityMagnitude * carScript.gaugeSpeedMultiplier * needleMultiplier - 2;

                if (rotationAngleNeedle < -2)
                    rotationAngleNeedle = -2;

                // The pivot sits 12 reference pixels, scaled, left of the needle rect's right edge
                // and at its vertical centre; the rect's top-left is at 50% width and 94% height
                // of the screen.
                rotationPoint = new Vector2(
                    (Screen.width * posX) + swWidth - offsetWindowNeedleX, Screen.height * posY + swHeight / 2f);
                GUIUtility.RotateAroundPivot(rotationAngleNeedle, rotationPoint);
                GUI.DrawTexture(new Rect(Screen.width * posX, Screen.height * posY, swWidth, swHeight),
                    gaugeNeedleTexture, ScaleMode.ScaleToFit);
            }
            else if (SpeedometerType == 1)
            {
                // In mph the gain stays at 1.1 with no offset, and the angle is floored at 0.
                const float needleMultiplier = 1.1f;

                posX = 0.50f;
                posY = 0.94f;

                offsetWindow = 12;
                offsetWindowNeedleX = offsetWindow * scaleW;

                rotationAngleNeedle = carScript.velocityMagnitude * carScript.gaugeSpeedMultiplier * needleMultiplier;

                if (rotationAngleNeedle < 0)
                    rotationAngleNeedle = 0;

                rotationPoint = new Vector2(
                    (Screen.width * posX) + swWidth - offsetWindowNeedleX, Screen.height * posY + swHeight / 2f);
                GUIUtility.RotateAroundPivot(rotationAngleNeedle, rotationPoint);
                GUI.DrawTexture(new Rect(Screen.width * posX, Screen.height * posY, swWidth, swHeight),
                    gaugeNeedleTexture, ScaleMode.ScaleToFit);
            }
        }
    }

    /// <summary>
    /// Splits the track's best time into digits. For example, 125.5 seconds gives minutes 2 (tens
    /// 0, ones 2), seconds 5 (tens 0, ones 5) and tenths (int)(1255) % 10 = 5.
    /// </summary>
    public virtual void InitBestTime()
    {
        bestTime = lapTimeManager.bestTimeForThisTrack;

        bMinutes = (int) (bestTime / 60);
        bTensOfMinutes = bMinutes / 10;
        bOnesOfMinutes = bMinutes % 10;

        bSeconds = (int) (bestTime % 60);
        bTensOfSeconds = bSeconds / 10;
        bOnesOfSeconds = bSeconds % 10;

        bOneTenthsOfSeconds = (int) (bestTime * 10);
        bOneTenthsOfSeconds = bOneTenthsOfSeconds % 10;

        // Every zero image is turned off first, so exactly one image per position ends up enabled
        // below; the tens-of-minutes zero stays off, leaving that place blank under ten minutes.
        listOfBTensOfMinutes[0].enabled = false;
        listOfBOnesMinutes[0].enabled = false;
        listOfBTensOfSeconds[0].enabled = false;
        listOfBOnesOfSeconds[0].enabled = false;
        listOfBOneTenthsOfSeconds[0].enabled = false;

        // When there is a tens-of-minutes digit, every digit after it moves right by 21 units to
        // make room, and all seven are set to y -2. With no tens digit the layout stays as placed
        // in the scene.
        float moveX = 21;

        if (bTensOfMinutes == 0)
        {
        }
        else if (bTensOfMinutes != 0)
        {
            rtBTensOfMinutes.anchoredPosition = new Vector2(rtBTensOfMinutes.anchoredPosition.x, -2);
            rtBOnesOfMinutes.anchoredPosition = new Vector2(rtBOnesOfMinutes.anchoredPosition.x + moveX, -2);
            rtBDoublePointFirst.anchoredPosition = new Vector2(rtBDoublePointFirst.anchoredPosition.x + moveX, -2);
            rtBTensOfSeconds.anchoredPosition = new Vector2(rtBTensOfSeconds.anchoredPosition.x + moveX, -2);
            rtBOnesOfSeconds.anchoredPosition = new Vector2(rtBOnesOfSeconds.anchoredPosition.x + moveX, -2);
            rtBDoublePointSecond.anchoredPosition = new Vector2(rtBDoublePointSecond.anchoredPosition.x + moveX, -2);
            rtBOneTenthsOfSeconds.anchoredPosition = new Vector2(rtBOneTenthsOfSeconds.anchoredPosition.x + moveX, -2);
        }

        // Each value is used directly as a list index, so it must lie within that list.
        if (bTensOfMinutes != 0)
            listOfBTensOfMinutes[(int) bTensOfMinutes].enabled = true;
        listOfBOnesMinutes[(int) bOnesOfMinutes].enabled = true;
        listOfBTensOfSeconds[bTensOfSeconds].enabled = true;
        listOfBOnesOfSeconds[bOnesOfSeconds].enabled = true;
        listOfBOneTenthsOfSeconds[bOneTenthsOfSeconds].enabled = true;
    }

    public virtual void UpdateRaceTimeDigits()
    {
        // Race time is elapsed level time since the lap manager's timer start; it is written back
        // to the lap manager so other code sees the same value. The digits are split as in
        // InitBestTime.
        lapTimeManager.raceTime = Time.timeSinceLevelLoad - lapTimeManager.startTimeForTimer;
        racetime = lapTimeManager.raceTime;
        minutes = (int) (racetime / 60);
        tensOfMinutes = minutes / 10;
        onesOfMinutes = minutes % 10;

        seconds = (int) (racetime % 60);
        tensOfSeconds = seconds / 10;
        onesOfSeconds = seconds % 10;

        oneTenthsOfSeconds = (int) (racetime * 10);
        oneTenthsOfSeconds = oneTenthsOfSeconds % 10;

        // For each position, only a changed digit swaps images: it disables the previous value's
        // image and enables the new one. This relies on the image for the previous value being the
        // one currently shown.
        if (tensOfMinutes != prevTensOfMinutes)
        {
            listOfRTensOfMinutes[prevTensOfMinutes].enabled = false;
            listOfRTensOfMinutes[tensOfMinutes].enabled = true;
            prevTensOfMinutes = tensOfMinutes;
        }
        if (onesOfMinutes != prevOnesOfMinutes)
        {
            listOfROnesOfMinutes[prevOnesOfMinutes].enabled = false;
            listOfROnesOfMinutes[onesOfMinutes].enabled = true;
            prevOnesOfMinutes = onesOfMinutes;
        }
        if (tensOfSeconds != prevTensOfSeconds)
        {
            listOfRTensOfSeconds[prevTensOfSeconds].enabled = false;
            listOfRTensOfSeconds[tensOfSeconds].enabled = true;
            prevTensOfSeconds = tensOfSeconds;
        }
        if (onesOfSeconds != prevOnesOfSeconds)
        {
            listOfROnesOfSeconds[prevOnesOfSeconds].enabled = false;
            listOfROnesOfSeconds[onesOfSeconds].enabled = true;
            prevOnesOfSeconds = onesOfSeconds;
        }
        if (oneTenthsOfSeconds != prevOneTenthsOfSeconds)
        {
            listOfROneTenthsOfSeconds[prevOneTenthsOfSeconds].enabled = false;
            listOfROneTenthsOfSeconds[oneTenthsOfSeconds].enabled = true;
            prevOneTenthsOfSeconds = oneTenthsOfSeconds;
        }

        float moveX = 21;

        // The layout shift happens only once the race reaches ten minutes, and the flag ensures
        // the 21-unit move is applied a single time rather than every frame.
        if (tensOfMinutes == 0)
        {
            return;
        }
        else if (tensOfMinutes != 0 && !raceTimeDigitPositionChanged)
        {
            raceTimeDigitPositionChanged = true;

            rtRTensOfMinutes.anchoredPosition = new Vector2(rtRTensOfMinutes.anchoredPosition.x, -2);
            rtROnesOfMinutes.anchoredPosition = new Vector2(rtROnesOfMinutes.anchoredPosition.x + moveX, -2);
            rtRDoublePointFirst.anchoredPosition = new Vector2(rtRDoublePointFirst.anchoredPosition.x + moveX, -2);
            rtRTensOfSeconds.anchoredPosition = new Vector2(rtRTensOfSeconds.anchoredPosition.x + moveX, -2);
            rtROnesOfSeconds.anchoredPosition = new Vector2(rtROnesOfSeconds.anchoredPosition.x + moveX, -2);
            rtRDoublePointSecond.anchoredPosition = new Vector2(rtRDoublePointSecond.anchoredPosition.x + moveX, -2);
            rtROneTenthsOfSeconds.anchoredPosition = new Vector2(rtROneTenthsOfSeconds.anchoredPosition.x + moveX, -2);
        }
    }

    public virtual void ChangeRaceTimeDigitsToX()
    {
        // Hides every race-time digit image, then shows index 10 in every position but tens of
        // minutes, so free mode shows placeholders in place of a running time.
        foreach (Image img in listOfRTensOfMinutes)
            img.enabled = false;
        foreach (Image img in listOfROnesOfMinutes)
            img.enabled = false;
        foreach (Image img in listOfRTensOfSeconds)
            img.enabled = false;
        foreach (Image img in listOfROnesOfSeconds)
            img.enabled = false;
        foreach (Image img in listOfROneTenthsOfSeconds)
            img.enabled = false;

        listOfROnesOfMinutes[10].enabled = true;
        listOfRTensOfSeconds[10].enabled = true;
        listOfROnesOfSeconds[10].enabled = true;
        listOfROneTenthsOfSeconds[10].enabled = true;
    }

    public virtual void ChangeRaceTimeDigitsToZero()
    {
        // Hides every race-time digit image and shows the 0 image in every position but tens of
        // minutes, which matches the prev-digit fields' starting value of 0.
        foreach (Image img in listOfRTensOfMinutes)
            img.enabled = false;
        foreach (Image img in listOfROnesOfMinutes)
            img.enabled = false;
        foreach (Image img in listOfRTensOfSeconds)
            img.enabled = false;
        foreach (Image img in listOfROnesOfSeconds)
            img.enabled = false;
        foreach (Image img in listOfROneTenthsOfSeconds)
            img.enabled = false;

        listOfROnesOfMinutes[0].enabled = true;
        listOfRTensOfSeconds[0].enabled = true;
        listOfROnesOfSeconds[0].enabled = true;
        listOfROneTenthsOfSeconds[0].enabled = true;
    }

    public virtual void OnDisable()
    {
        // Saving on disable lets the last chosen wheelie mode survive a scene reload or exit.
        UpdatePrefs();
    }

    public virtual void UpdatePrefs()
    {
        // Start reads this key back, with wheelieModeNormal as the fallback.
        PlayerPrefs.SetInt("WheelieMode", wheelieMode);
    }

    // Scale GUI textures to the screen resolution
    public virtual void ScaleGUITextures()
    {
        // Scales each inset's width and height from an 800 by 480 reference, keeping x and y. At
        // 1600 by 960, a 64 by 32 inset becomes 128 by 64. Running it again would scale the sizes
        // again.
        const float referenceScreenWidth = 800f;
        var scaleW = Screen.width / referenceScreenWidth;
        const float referenceScreenHeight = 480f;
        var scaleH = Screen.height / referenceScreenHeight;

        foreach (GUITexture guiTex in listAllGts)
        {
            float width = guiTex.pixelInset.width * scaleW;
            guiTex.pixelInset = new Rect(guiTex.pixelInset.x,
                guiTex.pixelInset.y,
                width,
                guiTex.pixelInset.height);

            float height = guiTex.pixelInset.height * scaleH;
            guiTex.pixelInset = new Rect(guiTex.pixelInset.x,
                guiTex.pixelInset.y,
                guiTex.pixelInset.width,
                height);
        }
    }
}
