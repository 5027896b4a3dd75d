using UnityEngine;
using System.Collections;

/// <summary>
/// Splash scene: holds the logo on screen for one second, then loads the first track menu.
/// </summary>
public class MenuSplashScreen : MonoBehaviour
{
	// Use this for initialization
    public IEnumerator Start()
    {
        //display logo
        yield return new WaitForSeconds(1.0f);
    
        //load main menu (select track)
        Application.LoadLevel("MenuSelectTrack");
    }    
}
