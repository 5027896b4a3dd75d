/*
 * Builds, for each passenger position, a bare head made of two sprite renderers (head and shadow)
 * under that position's HeadNoHelmet child, tints it, and then leaves only position 0 visible.
 * Init drives the work by calling InitHelmet once per position. InitHelmet creates the renderers
 * into listRends, fills the default colors, reads saved colors with the defaults as fallback,
 * assigns sprites and applies colors, in that order. Each call replaces listRends and the color
 * lists, so those hold the last position's data, while listOfListRends keeps every position's
 * renderers for DisablePosRend and EnablePosRend to toggle.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]

public class PassengerNoHelmetHeadTrack : MonoBehaviour {
public int maxVariations; 
public int maxRends;
public int maxColorableRends; 
public List<List<SpriteRenderer>> listOfListRends;
public List<SpriteRenderer> listRends;
public List<float[]> listDftColorValueArrays;
public List<float[]> listEx1ColorValueArrays;
public List<float[]> listCurrentColorValueArrays;
public List<int> listSortingOrders;



public virtual void Awake () {
}



public virtual void Start () {
}



/// <summary>
/// Returns at once when _helmetIsOn is nonzero or _heads is 1, which leaves listOfListRends unset.
/// With _maxPos 3, positions 0, 1 and 2 each get a head.
/// </summary>
public virtual void Init (int _helmetIsOn, int _heads, int _chosenNoHelmetHeadInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos) {

if (_helmetIsOn != 0 || _heads == 1) {
return; // helmet on or single head
}

listOfListRends = new List<List<SpriteRenderer>> ();

for (int i = 0; i < _maxPos; i++) {
listOfListRends.Add( InitHelmet(_chosenNoHelmetHeadInd, i, _maleOrFemale) );
}

// turn off all others for now
for (int pos = 1; pos < _maxPos; pos++) {
foreach (SpriteRenderer _sprRend in listOfListRends[pos]) {
_sprRend.gameObject.SetActive(false);
}
}
}



public virtual List<SpriteRenderer> InitHelmet (int _chosenNoHelmetHeadInd, int _driverPosInd, int _maleOrFemale) {

// Expects scene objects named PassengerPos0, PassengerPos1 and so on, each with a HeadNoHelmet
// child; if Find returns null, reading transform here throws.
Transform t = GameObject.Find("PassengerPos"+_driverPosInd).transform;
GameObject go = t.Find("HeadNoHelmet").gameObject;

// A new list on each call, so the list Init stores for an earlier position is not touched by later
// calls.
listRends = new List<SpriteRenderer> ();

// head
GameObject goHead = new GameObject("head");
goHead.AddComponent<SpriteRenderer>();
goHead.transform.parent = go.transform;
goHead.transform.localPosition = Vector3.zero;
goHead.transform.localRotation = Quaternion.identity;
// The head draws at order 41, above the shadow at 10.
goHead.renderer.sortingOrder = 41;
// Index 0 is the head, and ApplyColors tints from index 0 upward, so the head must be added first.
listRends.Add ( (SpriteRenderer)goHead.GetComponent(typeof(SpriteRenderer)) );

// head shadow
GameObject goHeadShadow = new GameObject("headShadow");
goHeadShadow.AddComponent<SpriteRenderer>();
goHeadShadow.transform.parent = go.transform;
goHeadShadow.transform.localPosition = Vector3.zero;
goHeadShadow.transform.localRotation = Quaternion.identity;
goHeadShadow.renderer.sortingOrder = 10;
listRends.Add ( (SpriteRenderer)goHeadShadow.GetComponent(typeof(SpriteRenderer)) );

// Defaults must exist first, because InitCurrColors uses them as fallbacks and loops up to the
// maxColorableRends set there.
InitDftColors(_chosenNoHelmetHeadInd);
InitCurrColors(_chosenNoHelmetHeadInd, _maleOrFemale);

// set the sprite
LoadSprites(_chosenNoHelmetHeadInd, _maleOrFemale);

// set the renderer color to current value
ApplyColors();

return listRends;
}



public virtual void InitDftColors (int _chosenNoHelmetHeadInd) {

// the default and ex1 color values are described here, and set in the array later
// part index goes from 0 on

listDftColorValueArrays = new List<float[]> ();
listEx1ColorValueArrays = new List<float[]> ();

// Only head index 0 has color data; for any other k both lists stay empty and maxColorableRends
// keeps whatever value it held before.
int k = _chosenNoHelmetHeadInd;

// Default
if (k == 0) {
maxColorableRends = 1;
// RGB components from 0 to 1; part p's array sits at index p.
listDftColorValueArrays.Add ( new float[] {0.925f, 0.75f, 0.7f} );

listEx1ColorValueArrays.Add ( new float[] {0.735f, 0.565f, 0.435f} );
}

}



public virtual void InitCurrColors (int _chosenNoHelmetHeadInd, int _maleOrFemale){

listCurrentColorValueArrays = new List<float[]> ();


// recover from memory
for (int p = 0; p < maxColorableRends; p++) {
// Keys join gender, head index, part index and channel letter; a channel never saved falls back to
// the matching default component.
if (_maleOrFemale == 0)
listCurrentColorValueArrays.Add ( new float[] {PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"r", listDftColorValueArrays[p][0]),
PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"g", listDftColorValueArrays[p][1]),
PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"b", listDftColorValueArrays[p][2])});

else if (_maleOrFemale == 1)
listCurrentColorValueArrays.Add ( new float[] {PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"r", listDftColorValueArrays[p][0]),
PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"g", listDftColorValueArrays[p][1]),
PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"HeadInd"+_chosenNoHelmetHeadInd+"PartInd"+p+"ColorComp:"+"b", listDftColorValueArrays[p][2])});

}

}



public virtual void LoadSprites (int _chosenNoHelmetHeadInd, int _maleOrFemale) {

List<Sprite> LOS = null;

int i = 0;

// Any _maleOrFemale other than 0 takes the female sprite list.
if (_maleOrFemale == 0)
LOS = ResourceSprites.Instance.listSpritesMaleNoHelmetHeads[_chosenNoHelmetHeadInd];
else
LOS = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHeads[_chosenNoHelmetHeadInd];

// Sprites fill renderers in list order, so the sprite list needs no more entries than listRends
// holds (two).
foreach (Sprite _sprite in LOS) {
listRends[i].sprite = _sprite;
listRends[i].enabled = true;
i++;
}

}



public virtual void ApplyColors () {

// Alpha is always 1, and only the first maxColorableRends renderers are tinted, so with a count of
// 1 the shadow keeps its own color.
for (int i = 0; i < maxColorableRends; i++) {
listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1);
}

}



/// <summary>
/// Needs Init to have built listOfListRends, with _driverPosInd below the _maxPos passed to it.
/// </summary>
public virtual void DisablePosRend(int _driverPosInd) {
foreach (SpriteRenderer _sprRend in listOfListRends[_driverPosInd]) _sprRend.gameObject.SetActive(false);
}



public virtual void EnablePosRend(int _driverPosInd) {
foreach (SpriteRenderer _sprRend in listOfListRends[_driverPosInd]) _sprRend.gameObject.SetActive(true);
}
}
