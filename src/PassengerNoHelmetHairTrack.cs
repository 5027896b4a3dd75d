/*
 * Builds and tints a hair sprite for a helmetless passenger at each passenger position. Init
 * creates one "hair" child under every position's "HeadNoHelmet" object and then hides all
 * positions except position 0. Later, EnablePosRend and DisablePosRend show or hide one position
 * at a time. Each InitHelmet call runs a fixed sequence: default colors, then saved colors, then
 * sprites, then tint. The fields listRends, listSortingOrders and the color lists are replaced on
 * every call, so after Init they hold only the last position's data.
 */
using System;
using UnityEngine;

[Serializable]
public class PassengerNoHelmetHairTrack : MonoBehaviour
{
	public int maxVariations;
	
	public int maxRends;
	
	public int maxColorableRends;
	
	/// <summary>
	/// Holds one renderer list per position index. EnablePosRend and DisablePosRend index it
	/// directly, so Init must have built it and the index must be below _maxPos.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>> listOfListRends;
	
	public System.Collections.Generic.List<SpriteRenderer> listRends;
	
	public System.Collections.Generic.List<float[]> listDftColorValueArrays;
	
	public System.Collections.Generic.List<float[]> listEx1ColorValueArrays;
	
	public System.Collections.Generic.List<float[]> listCurrentColorValueArrays;
	
	public System.Collections.Generic.List<int> listSortingOrders;
	
	public virtual void  Awake ()
	{
	}
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Init (int _helmetIsOn, int _heads, int _chosenNoHelmetHairInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos, int _hairOrHatIsOn)
	{
		//player does not wear helmet, wants to show hair
		if(_helmetIsOn == 0 && _heads != 1 && _hairOrHatIsOn != 1){ 
			// Hair is built only when all three flags allow it. Otherwise this list keeps its
			// earlier value, which is null if it was never built.
			listOfListRends = new System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>> ();

			for (int i=0; i<_maxPos; i++) {
				listOfListRends.Add(InitHelmet (_chosenNoHelmetHairInd, i, _maleOrFemale));
			}

			//disable non standard pos (1,2)

			for (int i=1; i<_maxPos; i++) {
				// Starting at 1 keeps position 0 visible. With a _maxPos of 3, positions 1 and 2
				// are deactivated.
				foreach (SpriteRenderer rend in listOfListRends[i]) {
					rend.gameObject.SetActive(false);
				}
			}
		}
	}

	public virtual System.Collections.Generic.List<SpriteRenderer>  InitHelmet (int _chosenNoHelmetHairInd, int _posInd, int _maleOrFemale)
	{
		// Looks the position up by name, for example "PassengerPos2" when _posInd is 2. If no
		// object has that name, Find returns null and reading transform throws.
		var passCurrentPos = GameObject.Find("PassengerPos"+_posInd).transform;

		var rootGo = passCurrentPos.Find("HeadNoHelmet").gameObject;

		// These lists are new on each call, and the returned list is what Init stores for this
		// position.
		listRends = new System.Collections.Generic.List<SpriteRenderer> ();
		listSortingOrders = new System.Collections.Generic.List<int> ();

		var hair = new GameObject ("hair");
		hair.AddComponent (typeof(SpriteRenderer));
		hair.transform.parent = rootGo.transform;
		hair.transform.localPosition = Vector3.zero;
		hair.transform.localRotation = Quaternion.identity;
		// The fixed sorting order 42 sets where the hair draws relative to other sprites.
		hair.renderer.sortingOrder = 42;
		listRends.Add (hair.GetComponent (typeof(SpriteRenderer)) as SpriteRenderer);

		// This call must come before InitCurrColors, because it sets maxColorableRends and the
		// default arrays used as fallbacks there.
		InitDftColors (_chosenNoHelmetHairInd);

		InitCurrColors (_chosenNoHelmetHairInd, _maleOrFemale);
		
		LoadSprites (_chosenNoHelmetHairInd, _maleOrFemale);
		
		ApplyColors ();

		return listRends;
	}
		
	public virtual void  InitDftColors (int _chosenNoHelmetHairInd)
	{
		listDftColorValueArrays = new System.Collections.Generic.List<float[]> ();
		listEx1ColorValueArrays = new System.Collections.Generic.List<float[]> ();
		
	    // An index outside 0–7 matches no case. Both lists stay empty and maxColorableRends keeps
	    // its previous value, so InitCurrColors would index past the empty default list if that
	    // value is above zero.
	    switch (_chosenNoHelmetHairInd)
		{
		case 0:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f}); // R - hair
			listEx1ColorValueArrays.Add (new float[]{0.2f, 0.2f, 0.2f});
			break;
		case 1:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		case 2:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		case 3:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		case 4:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.225f, 0.225f, 0.225f});
			listEx1ColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			break;
		case 5:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		case 6:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		case 7:
			maxColorableRends = 1;
			listDftColorValueArrays.Add (new float[]{0.39f, 0.275f, 0.17f});
			listEx1ColorValueArrays.Add (new float[]{0.85f, 0.73f, 0.53f});
			break;
		}
	}

	public virtual void  InitCurrColors (int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new System.Collections.Generic.List<float[]> ();
		
		for (int i = 0; i<maxColorableRends; i++) { //i = part
			if (_maleOrFemale == 0) {
				// Example key for male, hair 3, part 0, red:
				// "MalePassengerNoHelmetHairInd3PartInd0ColorComp:r". If that key is absent, the
				// default 0.39 is returned. A _maleOrFemale other than 0 or 1 adds nothing here,
				// so ApplyColors would read an empty list.
				listCurrentColorValueArrays.Add (new float[]{
					PlayerPrefs.GetFloat ("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays [i] [0]),
					PlayerPrefs.GetFloat ("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays [i] [1]),
					PlayerPrefs.GetFloat ("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays [i] [2])
				});
			} else if (_maleOrFemale == 1) {
				listCurrentColorValueArrays.Add (new float[]{
					PlayerPrefs.GetFloat ("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays [i] [0]),
					PlayerPrefs.GetFloat ("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays [i] [1]),
					PlayerPrefs.GetFloat ("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays [i] [2])
				});
			}
		}
	}

	public virtual void  LoadSprites (int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		var listSprites = new System.Collections.Generic.List<Sprite>();
		var j = 0;

		// Any value other than 0 selects the female sprite set, unlike InitCurrColors, which reads
		// colors only for 0 or 1.
		if (_maleOrFemale == 0) {
			listSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHairs [_chosenNoHelmetHairInd];
		} else {
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHairs [_chosenNoHelmetHairInd];
		}
		
		// Sprites go to renderers in order. listRends holds one renderer, so each hair entry is
		// expected to have at most one sprite.
		foreach (Sprite sprite in listSprites) {
			listRends [j].sprite = sprite;
			listRends [j].enabled = true;
			j++;                
		}
	}

	public virtual void  ApplyColors ()
	{
		for(int i = 0; i<maxColorableRends; i++){
			// Only the first maxColorableRends renderers are tinted, and alpha is always fully
			// opaque.
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
	}

	//disable helmets/hairs of non-current driver positions
	public virtual void DisablePosRend(int _driverPosInd){
		//disable all Rend of specific position
		foreach (SpriteRenderer rend in listOfListRends[_driverPosInd]) {
			// Deactivating the GameObject hides the renderer and also any children under the hair
			// object.
			rend.gameObject.SetActive(false);
		}
	}

	//enable helmets/hairs of the current driver position
	public virtual void EnablePosRend(int _driverPosInd){
		//enable all Rend of specific position
		foreach (SpriteRenderer rend in listOfListRends[_driverPosInd]) {
			// Reactivating the GameObject restores the renderer with the sprite and color it
			// already had.
			rend.gameObject.SetActive(true);
		}
	}
}
