/*
 * Drives the second track-selection page. Awake fills best-time labels and finished flags for
 * tracks 8 to 13 from PlayerPrefs, then plays or pauses the menu music according to MusicOn, and
 * Start shows the interstitial and hides the banner. Picking a track stores ChosenTrack and loads
 * MenuSelectBike, Prev returns to MenuSelectTrack, and Next is disabled because this is the last
 * page.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSelectTrack2 : MonoBehaviour
{

    public Text TxtBestTimeTrack8;
    public Text TxtBestTimeTrack9;
    public Text TxtBestTimeTrack10;
    public Text TxtBestTimeTrack11;
    public Text TxtBestTimeTrack12;
    public Text TxtBestTimeTrack13;

    public Image imgFlagTrack8;
    public Image imgFlagTrack9;
    public Image imgFlagTrack10;
    public Image imgFlagTrack11;
    public Image imgFlagTrack12;
    public Image imgFlagTrack13;

    public Button BtnPrev;
    public Button BtnNext;



    public void Awake()
    {
        //show last page as deactivated
        BtnNext.interactable = false;

        //set the best times
        SetBestTimeDigits(TxtBestTimeTrack8,8);
        SetBestTimeDigits(TxtBestTimeTrack9,9);
        SetBestTimeDigits(TxtBestTimeTrack10,10);
        SetBestTimeDigits(TxtBestTimeTrack11,11);
        SetBestTimeDigits(TxtBestTimeTrack12,12);
        SetBestTimeDigits(TxtBestTimeTrack13,13);

        //set the flags
        SetImageFlag(imgFlagTrack8,8);
        SetImageFlag(imgFlagTrack9,9);
        SetImageFlag(imgFlagTrack10,10);
        SetImageFlag(imgFlagTrack11,11);
        SetImageFlag(imgFlagTrack12,12);
        SetImageFlag(imgFlagTrack13,13);
      
        // Music state is applied here in Awake, using the same MusicOn default of 1 as
        // MenuSelectTrack.
        if ( PlayerPrefs.GetInt("MusicOn",1) != 0 )
            Jukebox.PlayMenuBackgroundMusic();
        else
            Jukebox.PauseMenuBackgroundMusic();
    }

    // Use this for initialization
    public void Start ()
    {
        InterstitialAndRating.ShowInterstitial();
        InterstitialAndRating.HideBanner();
    }

    public void TrackPressed(float index)
    {  
        LoadingScreen.Show();
        // The float from the UI event is truncated to an int, so 9.0 becomes 9.
        PlayerPrefs.SetInt("ChosenTrack",(int)index);
        Application.LoadLevel("MenuSelectBike");
    }

    public void BtnPrevPressed()
    {
        LoadingScreen.Show();
        Application.LoadLevel("MenuSelectTrack");
    }

    /// <summary>
    /// Empty; Awake makes the Next button non-interactable on this page.
    /// </summary>
    public void BtnNextPressed()
    {
    }



    /// <summary>
    /// Uses the same minutes, two-digit seconds and tenths format as MenuSelectTrack. Track 8 reads
    /// BestTime7, and every other track, including any below 8, reads BestTime plus its own number;
    /// for example, track 10 reads BestTime10.
    /// </summary>
    public void SetBestTimeDigits(Text txt, int track)
    {
        float time = 0.0f;
        int m = 0;
        int s = 0;
        int s1 = 0;
        int s2 = 0;
        int ss1 = 0;

        if ( track == 8 )
        {
            time = PlayerPrefs.GetFloat("BestTime"+ (track-1).ToString(),0.0f);
            m = (int)((time/60));
            s = (int)(time%60);
            s1 = (s/10);
            s2 = s%10;
            ss1 = ((int)(time*10));
            ss1 = ss1%10;
            txt.text = m.ToString() + " : " + s1.ToString() + s2.ToString() + " : " + ss1.ToString();        
        }
        else
        {
            time = PlayerPrefs.GetFloat("BestTime"+ track.ToString() ,0.0f);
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
    /// Track 8 reads TrackFinished7 and tracks above 8 read TrackFinished plus their own number,
    /// while tracks below 8 leave the image untouched. A nonzero value shows the image, and 0 or a
    /// missing key hides it.
    /// </summary>
    public void SetImageFlag(Image _img, int _track)
    {
        int ind = 0;
        int isFinished = 0;

        if ( _track == 8 )   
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
        else if ( _track > 8 )
        {
            ind = _track;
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
}
