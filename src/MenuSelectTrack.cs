/*
 * Drives the first track-selection menu scene. Awake fills each track's best-time label and
 * finished flag from PlayerPrefs. Start restores the saved background music choice, hides the
 * credits, music and options dialogs, and shows a cookie consent dialog when showCookieDialog asks
 * for it. UI buttons and toggles call the public handlers, which persist settings to PlayerPrefs
 * keys such as MusicOn, BackgroundMusicInd, SpeedometerOn, SfxOn, SpeedometerType, CookiesAccepted
 * and ChosenTrack. Each dialog opens only when the other two are closed, and track selection
 * stores the index and loads the bike selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSelectTrack : MonoBehaviour
{

    /// <summary>
    /// Labels filled by SetBestTimeDigits in Awake; the Test label is read with track number 8.
    /// </summary>
    public Text TxtBestTimeTrack1;
    public Text TxtBestTimeTrack2;
    public Text TxtBestTimeTrack3;
    public Text TxtBestTimeTrack4;
    public Text TxtBestTimeTrack5;
    public Text TxtBestTimeTrack6;
    public Text TxtBestTimeTrack7;
    public Text TxtBestTimeTrackTest;
    
    /// <summary>
    /// Finished-track markers; SetImageFlag shows each one only when its TrackFinished key is
    /// nonzero.
    /// </summary>
    public Image imgFlagTrack1;
    
    public Image imgFlagTrack2;
    
    public Image imgFlagTrack3;
    
    public Image imgFlagTrack4;
    
    public Image imgFlagTrack5;
    
    public Image imgFlagTrack6;
    
    public Image imgFlagTrack7;
    
    public Image imgFlagTrackTest;
    
    /// <summary>
    /// BtnPrev is made non-interactable in Awake because this is the first page; BtnNext leads to
    /// MenuSelectTrack2.
    /// </summary>
    public Button BtnPrev;
    public Button BtnNext;

    /// <summary>
    /// Dialog roots shown and hidden through their gameObject; all three start hidden in Start.
    /// </summary>
    public Image dlgCredits;
    public Image dlgMusic;
    public Image dlgOptions;

    /// <summary>
    /// The three music toggles map to background music indices 0, 1 and 2; the speedometer, sfx and
    /// unit toggles are re-synced from the saved options each time the options dialog opens.
    /// </summary>
    public Toggle toggleMusic1;
    public Toggle toggleMusic2;
    public Toggle toggleMusic3;
    public Toggle toggleSpeedometer;
    public Toggle toggleSfx;
    public Toggle toggleKmh;
    public Toggle toggleMph;

    /// <summary>
    /// Index of the selected background track, loaded from BackgroundMusicInd in Start with default
    /// 1 and changed only by the ToggleMusic handlers.
    /// </summary>
    public int currentBackgroundMusicInd;

    /// <summary>
    /// Its sprite swaps between imgMusicBtnOn and imgMusicBtnOff to show the MusicOn state.
    /// </summary>
    public Button btnMusicOnOff;
    public Sprite imgMusicBtnOn;
    public Sprite imgMusicBtnOff;
    
    /// <summary>
    /// Root of the cookie consent dialog; its visibility comes from showCookieDialog in Start and
    /// from CookieDetails and CookieOk.
    /// </summary>
    public GameObject DialogCookie;

    /// <summary>
    /// Awake runs before Start, so labels and flags are already set when the first frame is drawn.
    /// </summary>
    public void Awake()
    {
        //show first page as deactivated
        BtnPrev.interactable = false;

        //set the best times
        SetBestTimeDigits(TxtBestTimeTrack1,1);
        SetBestTimeDigits(TxtBestTimeTrack2,2);
        SetBestTimeDigits(TxtBestTimeTrack3,3);
        SetBestTimeDigits(TxtBestTimeTrack4,4);
        SetBestTimeDigits(TxtBestTimeTrack5,5);
        SetBestTimeDigits(TxtBestTimeTrack6,6);
        SetBestTimeDigits(TxtBestTimeTrack7,7);
        // Slot 8 is the test track; SetBestTimeDigits reads its time from BestTime8.
        SetBestTimeDigits(TxtBestTimeTrackTest,8);
        
        //set the flags
        SetImageFlag(imgFlagTrack1,1);
        SetImageFlag(imgFlagTrack2,2);
        SetImageFlag(imgFlagTrack3,3);
        SetImageFlag(imgFlagTrack4,4);
        SetImageFlag(imgFlagTrack5,5);
        SetImageFlag(imgFlagTrack6,6);
        SetImageFlag(imgFlagTrack7,7);
        // For slot 8, SetImageFlag reads TrackFinished8 rather than following the one-less pattern
        // of tracks 1 to 7.
        SetImageFlag(imgFlagTrackTest,8);
    }

    // Use this for initialization
    public void Start ()
    {
        InterstitialAndRating.ShowInterstitial();
        InterstitialAndRating.HideBanner();

        // Both keys default so that a fresh install plays index 1 with music on.
        currentBackgroundMusicInd = PlayerPrefs.GetInt("BackgroundMusicInd", 1);
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
        {
            Jukebox.ChangeClipAndPlay(currentBackgroundMusicInd);
        }
        else
        {
            // With music off, the button shows the off sprite and the clip is still set to the
            // saved index before the music is paused.
            btnMusicOnOff.image.sprite = imgMusicBtnOff;
            Jukebox.ChangeClipAndVolume(currentBackgroundMusicInd);
            
            Jukebox.PauseMenuBackgroundMusic();
        }

        // Hiding all dialogs here lets the open-button guards, which test activeInHierarchy, start
        // from a known closed state.
        dlgCredits.gameObject.SetActive(false);
        dlgMusic.gameObject.SetActive(false);
        dlgOptions.gameObject.SetActive(false);

        // Evaluated once per scene start; showCookieDialog returns false as soon as
        // CookiesAccepted is nonzero.
        DialogCookie.SetActive(showCookieDialog());
    }

    public void BtnPrivacyPolicy()
    {
      // Opens the external privacy policy page in the system browser.
      Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
    }


    public void TrackPressed(float index)
    {
        // The loading screen is shown before each scene load started from this menu.
        LoadingScreen.Show();
        // The float from the UI event is truncated to an int, so 3.0 becomes 3, and stored as
        // ChosenTrack for the bike selection scene.
        PlayerPrefs.SetInt("ChosenTrack",(int)index);
        Application.LoadLevel("MenuSelectBike");
    }
    
    public void BtnPrevPressed()
    {
        LoadingScreen.Show();
        // Reloads this same scene; the button is made non-interactable on this page in Awake.
        Application.LoadLevel("MenuSelectTrack");
    }
    
    public void BtnNextPressed()
    {
        LoadingScreen.Show();
        Application.LoadLevel("MenuSelectTrack2");
    }

    public void BtnCreditsPressed()
    {
        // Opens credits only when neither the music nor the options dialog is active; with the
        // same guard in BtnOptionsPressed and BtnMusicPressed, these buttons open at most one
        // dialog at a time.
        if ( !dlgMusic.gameObject.activeInHierarchy && !dlgOptions.gameObject.activeInHierarchy)
            dlgCredits.gameObject.SetActive(true);
    }

    public void BtnOKCredits()
    {
        dlgCredits.gameObject.SetActive(false);
    }

    public void BtnOptionsPressed()
    {
        if ( !dlgMusic.gameObject.activeInHierarchy && !dlgCredits.gameObject.activeInHierarchy)
        {
            dlgOptions.gameObject.SetActive(true);

            // SpeedometerOn and SfxOn default to on (1), and SpeedometerType defaults to 0, which
            // selects km/h.
            if ( PlayerPrefs.GetInt("SpeedometerOn",1) != 0 )
            {
                toggleSpeedometer.isOn = true;
            }
            else  
            {
                toggleSpeedometer.isOn = false;
            }

            if ( PlayerPrefs.GetInt("SfxOn",1) != 0 )
            {
                toggleSfx.isOn = true;
            }
            else  
            {
                toggleSfx.isOn = false;
            }

            if ( PlayerPrefs.GetInt("SpeedometerType",0) == 0 )
            {
                // Exactly one unit toggle is set on: 0 selects km/h and any other value selects
                // mph.
                toggleKmh.isOn = true;
                toggleMph.isOn = false;
            }
            else
            {
                toggleKmh.isOn = false;
                toggleMph.isOn = true;
            }
        }
    }

    public void ToggleSpeedometer()
    {
        // Stores 1 or 0 under SpeedometerOn, which BtnOptionsPressed reads back the next time the
        // dialog opens.
        if ( toggleSpeedometer.isOn )
        {
            PlayerPrefs.SetInt("SpeedometerOn",1);
        }
        else if ( !toggleSpeedometer.isOn )
        {
            PlayerPrefs.SetInt("SpeedometerOn",0);
        }
    }

    public void ToggleSfx()
    {
        // Stores 1 or 0 under SfxOn, read back by BtnOptionsPressed.
        if ( toggleSfx.isOn )
        {
            PlayerPrefs.SetInt("SfxOn",1);
        }
        else if ( !toggleSfx.isOn )
        {
            PlayerPrefs.SetInt("SfxOn",0);
        }
    }

    public void ToggleKmh()
    {
        // 0 means km/h; ToggleMph writes 1 for mph.
        PlayerPrefs.SetInt("SpeedometerType",0);
    }

    public void ToggleMph()
    {
        PlayerPrefs.SetInt("SpeedometerType",1);
    }

    public void BtnOKOptions()
    {
        dlgOptions.gameObject.SetActive(false);
    }

    public void BtnMusicPressed()
    {
        if ( !dlgCredits.gameObject.activeInHierarchy && !dlgOptions.gameObject.activeInHierarchy)
        {
            dlgMusic.gameObject.SetActive(true);

            //check for the music to be selected
            if ( currentBackgroundMusicInd == 0 )
            {
                toggleMusic1.isOn = true;
            }
            else if ( currentBackgroundMusicInd == 1 )
            {
                toggleMusic2.isOn = true;
            }
            else if ( currentBackgroundMusicInd == 2 )
            {
                toggleMusic3.isOn = true;
            }
        }
    }

    public void BtnOKMusic()
    {
        dlgMusic.gameObject.SetActive(false);
    }

    public void ToggleMusic1()
    {
        // With music on, choosing a track rewrites MusicOn as 1, resets the button sprite, saves
        // index 0 and plays it at once. With music off, it records index 0 and sets the clip
        // through ChangeClipAndVolume without calling ChangeClipAndPlay.
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
        {
            PlayerPrefs.SetInt("MusicOn",1);
            btnMusicOnOff.image.sprite = imgMusicBtnOn;
    
            currentBackgroundMusicInd = 0;
            PlayerPrefs.SetInt("BackgroundMusicInd",0);
    
            Jukebox.ChangeClipAndPlay(currentBackgroundMusicInd);
        }
        else
        {
            currentBackgroundMusicInd = 0;
            Jukebox.ChangeClipAndVolume(currentBackgroundMusicInd);
            
            PlayerPrefs.SetInt("BackgroundMusicInd",0);
        }
    }

    public void ToggleMusic2()
    {
        // Same flow as ToggleMusic1, with index 1.
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
        {
            PlayerPrefs.SetInt("MusicOn",1);
            btnMusicOnOff.image.sprite = imgMusicBtnOn;
      
            currentBackgroundMusicInd = 1;
            PlayerPrefs.SetInt("BackgroundMusicInd",1);
    
            Jukebox.ChangeClipAndPlay(currentBackgroundMusicInd);
        }
        else
        {
            currentBackgroundMusicInd = 1;
            Jukebox.ChangeClipAndVolume(currentBackgroundMusicInd);

            PlayerPrefs.SetInt("BackgroundMusicInd",1);
        }
    }

    public void ToggleMusic3()
    {
        // Same flow as ToggleMusic1, with index 2.
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
        {
            PlayerPrefs.SetInt("MusicOn",1);
            btnMusicOnOff.image.sprite = imgMusicBtnOn;

            currentBackgroundMusicInd = 2;
            PlayerPrefs.SetInt("BackgroundMusicInd",2);

			Jukebox.ChangeClipAndPlay(currentBackgroundMusicInd);
        }
        else
        {
            currentBackgroundMusicInd = 2;
            Jukebox.ChangeClipAndVolume(currentBackgroundMusicInd);

            PlayerPrefs.SetInt("BackgroundMusicInd",2);
        }
    }

    public void MusicOnOff()
    {
        // Flips MusicOn between 0 and 1 and swaps the button sprite to match. Turning music on
        // replays currentBackgroundMusicInd through ChangeClipAndPlay and then calls
        // PlayMenuBackgroundMusic.
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
        {
            PlayerPrefs.SetInt("MusicOn",0);
            btnMusicOnOff.image.sprite = imgMusicBtnOff;

            Jukebox.PauseMenuBackgroundMusic();
        }
        else
        {
            PlayerPrefs.SetInt("MusicOn",1);
            btnMusicOnOff.image.sprite = imgMusicBtnOn;
            
            Jukebox.ChangeClipAndPlay(currentBackgroundMusicInd);

            Jukebox.PlayMenuBackgroundMusic();
        }
    }

    /// <summary>
    /// Formats a stored time in seconds as minutes, two-digit seconds and tenths. Track 1 reads
    /// BestTime, tracks 2 to 7 read BestTime1 to BestTime6, and track 8 reads BestTime8; track 0
    /// would read BestTime-1, and tracks above 8 leave the text unchanged. A missing key gives 0,
    /// shown as "0 : 00 : 0". Example: 125.37 gives m = 2, s = 5, s1 = 0, s2 = 5 and ss1 = 1253 %
    /// 10 = 3, so the label reads "2 : 05 : 3".
    /// </summary>
    public void SetBestTimeDigits(Text txt, int track)
    {
        float time = 0.0f;
        int m = 0;
        int s = 0;
        int s1 = 0;
        int s2 = 0;
        int ss1 = 0;
        
        if ( track == 1 )   
        {
            time = PlayerPrefs.GetFloat("BestTime",0.0f);
            m = (int)((time/60));
            s = (int)(time%60);
            s1 = (s/10);
            s2 = s%10;
            // Tenths digit: the time times ten is truncated to an int, then its last digit is
            // kept.
            ss1 = ((int)(time*10));
            ss1 = ss1%10;
            txt.text = m.ToString() + " : " + s1.ToString() + s2.ToString() + " : " + ss1.ToString();        
        }
        else if ( track <= 7 )
        {
            time = PlayerPrefs.GetFloat("BestTime" + (track-1).ToString() ,0.0f);
            m = (int)((time/60));
            s = (int)(time%60);
            s1 = (s/10);
            s2 = s%10;
            ss1 = ((int)(time*10));
            ss1 = ss1%10;
            txt.text = m.ToString() + " : " + s1.ToString() + s2.ToString() + " : " + ss1.ToString();        
        }
        else if ( track == 8 )
        {
            time = PlayerPrefs.GetFloat("BestTime" + track.ToString() ,0.0f);
            m = (int)((time/60));
            s = (int)(time%60);
            s1 = (s/10);
            s2 = s%10;
            ss1 = ((int)(time*10));
            ss1 = ss1%10;
            txt.text = m.ToString() + " : " + s1.ToString() + s2.ToString() + " : " + ss1.ToString();        
        }
    }

    /// <summary>
    /// Shows _img only when the track's TrackFinished key is nonzero; the default of 0 hides it.
    /// Tracks up to 7 read the key numbered one less than the track (track 1 reads TrackFinished0),
    /// track 8 reads TrackFinished8, and higher tracks leave the image untouched.
    /// </summary>
    public void SetImageFlag(Image _img, int _track)
    {
        int ind = 0;
        int isFinished = 0;

        if ( _track <= 7 )   
        {
            ind = _track-1;
            isFinished = PlayerPrefs.GetInt("TrackFinished"+ind,0);

            if ( isFinished == 0 )
            {
                _img.gameObject.SetActive(false);
            }
            else
            {
                _img.gameObject.SetActive(true);
            } 
        }
        else if ( _track == 8 )
        {
            ind = _track;//because this is the indicator for the test track
            isFinished = PlayerPrefs.GetInt("TrackFinished"+ind,0);

            if ( isFinished == 0 )
            {
                _img.gameObject.SetActive(false);
            }
            else
            {
                _img.gameObject.SetActive(true);
            } 
        }
    }

    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Returns true when the device looks to be in one of the listed countries or a European time
    /// zone, checking SIM country, then network country, then time zone ID, and returning at the
    /// first match.
    /// </summary>
    public bool showCookieDialog()
    {
        // Once CookiesAccepted is nonzero, which CookieOk sets, every check is skipped and false
        // is returned.
        if (PlayerPrefs.GetInt ("CookiesAccepted", 0) ==0 ) {

            //set a list of the EU countries-----------------------------------
            System.Collections.Generic.List<string> countries = new System.Collections.Generic.List<string>();
            // Uppercase two-letter country codes, compared against the device's SIM and network
            // country.
            countries.Add("AT");
            countries.Add("BE");
            countries.Add("BG");
            countries.Add("HR");
            countries.Add("CY");
            countries.Add("CZ");
            countries.Add("DK");
            countries.Add("EE");
            countries.Add("FI");
            countries.Add("FR");
            countries.Add("GF");
            countries.Add("PF");
            countries.Add("TF");
            countries.Add("DE");
            countries.Add("GR");
            countries.Add("HU");
            countries.Add("IE");
            countries.Add("IT");
            countries.Add("LV");
            countries.Add("LT");
            countries.Add("LU");
            countries.Add("MT");
            countries.Add("NL");
            countries.Add("PL");
            countries.Add("PT");
            countries.Add("RO");
            countries.Add("SK");
            countries.Add("SI");
            countries.Add("ES");
            countries.Add("SE");
            countries.Add("ES");
            countries.Add("GB");
            
            // Set by any caught exception or by a short time zone ID; when no check matched, a set
            // flag still makes the method return true.
            bool hasArrayError = false;
            //-----------------------------------------------------------------
            
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
            AndroidJavaClass contextClass = new AndroidJavaClass ("android.content.Context");
            string TELEPHONY_SERVICE = contextClass.GetStatic<string> ("TELEPHONY_SERVICE");
            AndroidJavaObject tm = currentActivity.Call<AndroidJavaObject> ("getSystemService", TELEPHONY_SERVICE);
            
            try {
                // The SIM code is uppercased before comparison, so "de" becomes "DE" and returns
                // true. A null code, or one not exactly two characters long, falls through to the
                // network check.
                string countryCodeSim = tm.Call<string> ("getSimCountryIso");//e.g."de"
                if (countryCodeSim != null) {
                    if (countryCodeSim.Length == 2) {
                        countryCodeSim = countryCodeSim.ToUpper ();
                        for ( int i = 0; i < countries.Count; i++) 
                        {
                            if ( countries[i].Equals(countryCodeSim) )
                            { 
                                return true;
                            }
                        }
                    }
                }
            } catch (System.Exception) {
                hasArrayError = true;
            }
            
            //-----------------------------------------------------------------
            
            try {
                int phoneType = tm.Call<int> ("getPhoneType");
                int PHONE_TYPE_CDMA = tm.GetStatic<int> ("PHONE_TYPE_CDMA");//code: 2
                
                // The network country is checked only when the phone type is not CDMA.
                if (phoneType != PHONE_TYPE_CDMA) {
                    string countryCodeNetwork = tm.Call<string> ("getNetworkCountryIso");
                    if (countryCodeNetwork != null) {
                        if (countryCodeNetwork.Length == 2) {
                            countryCodeNetwork = countryCodeNetwork.ToUpper ();
                            for ( int i = 0; i < countries.Count; i++) 
                            {
                                if ( countries[i].Equals(countryCodeNetwork) == true )
                                { 
                                    return true;
                                }
                            }
                        }
                    }
                }
            } catch (System.Exception) {
                hasArrayError = true;
            }
            //-----------------------------------------------------------------
            
            AndroidJavaClass timeZoneClass = new AndroidJavaClass ("java.util.TimeZone");
            AndroidJavaObject timezone = timeZoneClass.CallStatic<AndroidJavaObject> ("getDefault");
            string timezoneID = timezone.Call<string> ("getID");// e.g. Europe/Berlin/
            
            // Lowercased so the "euro" and "europe" substring checks ignore case.
            timezoneID = timezoneID.ToLower();
            
            try {
                // Example: "Europe/Berlin" becomes 13 lowercase characters containing "euro" and
                // returns true. "UTC" is under 10 characters and only sets hasArrayError, while
                // "America/New_York" sets nothing here.
                if (timezoneID.Length < 10)
                    hasArrayError = true;
                else if (timezoneID.Contains ("euro")==true) {
                    return true;
                }
            } catch (System.Exception) {
                hasArrayError = true;
            }
            
            try {
                if (timezoneID.Length < 10)
                    hasArrayError = true;
                else if (timezoneID.Contains ("europe")==true) {
                    return true;
                }
            } catch (System.Exception) {
                hasArrayError = true;
            }
            
            //if any of the checks failed, show the dialog to be on the safe side
            
            if (hasArrayError == true) {
                return true;
            }
            
            // Reached only when no country or time zone check matched and none of them set the
            // flag.
            return false;
        }

        return false;
    }

    public void CookieDetails()
    {
        // Keeps the dialog visible while the privacy page opens, so the user can still accept
        // afterwards.
        DialogCookie.SetActive(true);
        Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
    }

    public void CookieOk()
    {
        DialogCookie.SetActive(false);
        // Persisted so that showCookieDialog returns false on later scene starts.
        PlayerPrefs.SetInt ("CookiesAccepted", 1);
    }
}
