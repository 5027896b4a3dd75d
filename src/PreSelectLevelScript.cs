/*
 * Draws a menu screen with IMGUI every frame: background, title and car images scaled to the
 * screen, three buttons that load the SelectLevel, Options and Main scenes, a loading overlay, and
 * a rotating ad panel. A click plays a sound only when the SfxOn preference is nonzero and the
 * sound isn't already playing. The ad panel relies on two coroutines that OnGUI starts whenever
 * their flags are clear. GetMyAdIndex picks which image and address to use and holds that choice
 * for myAdChangingFrequency seconds, while JiggleMyAd shakes the image through RotationAngle.
 * Awake fills the address list and fades in menu music through JukeboxScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]

public class PreSelectLevelScript : MonoBehaviour {
    
private float sw;
private float sh;

public Texture TextureBackgroundImage;
public Texture TextureCarImage;
public Texture TextureGameNameImage;

public GUIStyle StyleButtonLevels;
public GUIStyle StyleButtonOptions;
public GUIStyle StyleButtonBack;


public AudioSource ClickSoundAudioSource;



/// <summary>
/// Set when the SelectLevel button is pressed and cleared in OnGUI once no level is loading.
/// </summary>
private bool LoadingScreenOn;
public Texture TextureLoadingScreen;


private bool     ShowMyAd;



public GUIStyle StyleButtonEmpty;


public Texture TextureAdHeaderImage;

public bool CalledJiggleMyAd;
/// <summary>
/// Degrees of rotation about the ad image's center; only JiggleMyAd writes it.
/// </summary>
private float RotationAngle;

/// <summary>
/// MyAdIndex ranges over this list, so ListOfMyGameAddresses needs at least as many entries.
/// </summary>
public List<Texture> ListOfMyAdImages;
public List<string> ListOfMyGameAddresses;

/// <summary>
/// Cleared when GetMyAdIndex ends its wait, so OnGUI starts it again and only one copy runs at a
/// time.
/// </summary>
public bool CalledGetMyAdIndex;
public bool CalledGetMyAdIndexFirstTime;
public int MyAdIndex;

/// <summary>
/// Seconds each ad stays shown before the index moves on.
/// </summary>
public int myAdChangingFrequency;


public PreSelectLevelScript() {
ShowMyAd = true;
ListOfMyAdImages = new List<Texture>();
ListOfMyGameAddresses = new List<string>();
myAdChangingFrequency = 4;
}



public virtual void OnGUI () {

sw = Screen.width;
sh = Screen.height;

GUI.DrawTexture(new Rect(0, 0, sw, sh), TextureBackgroundImage);
GUI.DrawTexture(new Rect(sw*0.08f, sh*0.01f, sw*0.45f, sh*0.4f), TextureGameNameImage);
GUI.DrawTexture(new Rect(sw*0.12f, sh*0.22f, sw*0.45f, sh*0.7f), TextureCarImage);


// Fractions of screen size; at 1920 pixels wide a button is 288 pixels wide and starts at x
// 1065.6.
float buttonWidth = 0.15f;
float buttonHeight = 0.13f;
float buttonXPos = 0.555f;


if (GUI.Button(new Rect(sw * buttonXPos, sh * 0.31f, sw * buttonWidth, sh * buttonHeight), string.Empty, StyleButtonLevels)) {
if (PlayerPrefs.GetInt("SfxOn", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
LoadingScreenOn = true;
Application.LoadLevel("SelectLevel");
}


if (GUI.Button(new Rect(sw * buttonXPos, sh * 0.43f, sw * buttonWidth, sh * buttonHeight), string.Empty, StyleButtonOptions)) {
if (PlayerPrefs.GetInt("SfxOn", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
Application.LoadLevel("Options");
}


if (GUI.Button(new Rect(sw * buttonXPos, sh * 0.55f, sw * buttonWidth, sh * buttonHeight), string.Empty, StyleButtonBack)) {
if (PlayerPrefs.GetInt("SfxOn", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
Application.LoadLevel("Main");
}


// loading screen
if (LoadingScreenOn) {
// A lower depth puts this script's GUI in front of GUI from other scripts.
GUI.depth = -10;
GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width) / 2, (Screen.height - TextureLoadingScreen.height) / 2, TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
}

// Clears the overlay on frames when no level is loading.
if (!Application.isLoadingLevel) LoadingScreenOn = false;


if (ShowMyAd) {

float buttonX, buttonY, buttonW, buttonH;
buttonX = sw*0.75f;
buttonY = sh*0.25f;
buttonW = sw*0.12f;
buttonH = sh*0.21f;

// AdHeaderImage
GUI.DrawTexture(new Rect(buttonX-sw*0.02f, buttonY-sh*0.13f, sw*0.16f, sh*0.14f), TextureAdHeaderImage);

// get the next MyAd from the list
if (!CalledGetMyAdIndex) StartCoroutine(GetMyAdIndex());

// button for opening store page
if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), string.Empty, StyleButtonEmpty)) {
// Opens the address at the same index as the image shown.
Application.OpenURL(ListOfMyGameAddresses[MyAdIndex]);
}


// Rotate the AD image around some point
Vector2 point = new Vector2(buttonX + sw*0.12f/2, buttonY + sh*0.21f/2);

// jiggle it
if (!CalledJiggleMyAd) StartCoroutine(JiggleMyAd());
// Changes GUI.matrix, so the ad image drawn next is rotated while earlier drawing is not.
GUIUtility.RotateAroundPivot(RotationAngle, point);

// draw the Ad image
GUI.DrawTexture(new Rect(buttonX, buttonY, buttonW, buttonH), ListOfMyAdImages[MyAdIndex], ScaleMode.ScaleToFit, true, 0);
}
} // ongui



public virtual IEnumerator GetMyAdIndex () {

// Set before the wait so OnGUI does not start a second copy on the next frame.
CalledGetMyAdIndex = true;

if (!CalledGetMyAdIndexFirstTime) {
CalledGetMyAdIndexFirstTime = true;
// The first pick is random; integer Random.Range excludes the upper bound, so with 3 images it
// yields 0, 1 or 2.
MyAdIndex = Random.Range(0, ListOfMyAdImages.Count);
}
else {
// Later picks cycle through the list: with 3 images, index 2 wraps back to 0.
MyAdIndex ++;
if (MyAdIndex > ListOfMyAdImages.Count - 1) MyAdIndex = 0;
}

// The int converts to a float in seconds, 4 by default.
yield return new WaitForSeconds(myAdChangingFrequency);

CalledGetMyAdIndex = false;
}



public virtual IEnumerator JiggleMyAd () {

// The image holds still at 0 for 0.625 seconds, then swings four times by 1.7 degrees either way
// at 0.125 seconds each, and stays at +1.7 until the next run resets it to 0.
float rotationValue = 1.7f;
float yieldTime = 0.125f;

CalledJiggleMyAd = true;

RotationAngle = 0;
yield return new WaitForSeconds(yieldTime*5);

RotationAngle = rotationValue;
yield return new WaitForSeconds(yieldTime);

RotationAngle = -rotationValue;
yield return new WaitForSeconds(yieldTime);

RotationAngle = rotationValue;
yield return new WaitForSeconds(yieldTime);

RotationAngle = -rotationValue;
yield return new WaitForSeconds(yieldTime);

RotationAngle = rotationValue;

CalledJiggleMyAd = false;
}


public virtual void Awake () {

// Compared against isPlaying, so the first branch runs only when music is already playing.
bool returnValue = true;

ListOfMyGameAddresses.Add("market://details?id=com.example.motorcyclechallenge");
ListOfMyGameAddresses.Add("market://details?id=com.example.rallycross");
ListOfMyGameAddresses.Add("market://details?id=com.example.racingrc");


// Music is touched only when MusicOn is nonzero and a JukeboxScript instance exists.
if(PlayerPrefs.GetInt("MusicOn", 1) != 0 && JukeboxScript.instance != null) {
if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == returnValue) {
float tempVarMaxVol = JukeboxScript.instance.MaxBackgroundMusicVolume;
// Fades in only while the volume is below the jukebox maximum.
if (!(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume >= tempVarMaxVol)) StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
}
if (!JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying) {
JukeboxScript.instance.Play();
// Starting from 0 makes the fade-in rise from silence.
JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
}

}

}
}
