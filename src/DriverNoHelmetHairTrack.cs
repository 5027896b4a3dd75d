/*
 * Builds a bare-head hair or hat sprite for each driver position and lets callers show or hide
 * each position's sprite. Nothing is built when _helmetIsOn is nonzero or _hairOrHatIsOn is 1.
 * Init calls InitHelmet once per position. InitHelmet creates one child renderer under that
 * position's head object, then runs InitDftColors, InitCurrColors, LoadSprites and ApplyColors in
 * that order, because each step reads lists the step before filled. listRends, the colour lists
 * and maxColorableRends are replaced on every InitHelmet call, so after Init they hold only the
 * last position's data, while listOfListRends keeps every position's renderers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DriverNoHelmetHairTrack : MonoBehaviour 
{
	
	public int maxVariations;
	public int maxRends;
	public int maxColorableRends;
	/// <summary>
	/// Indexed by driver position; each inner list is the listRends built for that position. It is
	/// only assigned once Init gets past its early return, and DisablePosRend and EnablePosRend
	/// read it.
	/// </summary>
	public List<List<SpriteRenderer>> listOfListRends;

	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
		
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Init(  int _helmetIsOn,
							   int _chosenNoHelmetHairInd,
							   int _maleOrFemale,
							   VehicleType _vehicleType,
							   int _maxDriverPos,
							   int _hairOrHatIsOn)
	{
		//if the player is wearing a helmet, we don't need to load any of these sprites.
		if( (_helmetIsOn!=0) || (_hairOrHatIsOn==1) )
		{
			// Returning here leaves listOfListRends as it was, so no renderers exist for any
			// position.
			return;
		}
		
		listOfListRends = new List<List<SpriteRenderer>>();
		for(int i = 0; i < _maxDriverPos; i++)
		{
			listOfListRends.Add( InitHelmet(_chosenNoHelmetHairInd, i, _maleOrFemale) );
		}

		// Starts at 1, so only position 0 stays visible after Init; the others stay inactive until
		// EnablePosRend is called.
		for(int i = 1; i < _maxDriverPos; i++)
		{
			foreach(SpriteRenderer rend in listOfListRends[i])
			{
				rend.gameObject.SetActive(false);
			}
		}
	}

	public virtual List<SpriteRenderer> InitHelmet(int _chosenNoHelmetHairInd, int _driverPosInd, int _maleOrFemale)
	{	
		// Requires scene objects named BikerPos0, BikerPos1 and so on, each with a child named
		// HeadNoHelmet; if one is missing, the .transform or .gameObject access throws.
		Transform posTrans = GameObject.Find("BikerPos"+_driverPosInd).transform;
		GameObject model = posTrans.Find("HeadNoHelmet").gameObject;

		// A new list is made per call, so each position keeps its own list inside listOfListRends
		// even though this field is overwritten.
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();

		//... Instantiate main head hair go -------------------------------
		GameObject hairMainGO = new GameObject("hair");
		hairMainGO.AddComponent(typeof(SpriteRenderer));
		hairMainGO.transform.parent = model.transform;
		hairMainGO.transform.localPosition = Vector3.zero;
		hairMainGO.transform.localRotation = Quaternion.identity;

		// Fixed draw order for the hair layer relative to the other head sprites.
		hairMainGO.GetComponent<Renderer>().sortingOrder = 22;
		listRends.Add((SpriteRenderer)hairMainGO.GetComponent(typeof(SpriteRenderer)));

		InitDftColors(_chosenNoHelmetHairInd);
		InitCurrColors(_chosenNoHelmetHairInd, _maleOrFemale);
		LoadSprites(_chosenNoHelmetHairInd, _maleOrFemale);
		ApplyColors();
		return listRends;
	}

	public virtual void InitDftColors(int _chosenNoHelmetHairInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		// Each defined index (0 to 7) has one colourable part and gets a default RGB and an
		// alternate listEx1 RGB. Any other index adds nothing and leaves maxColorableRends
		// unchanged.
		switch(_chosenNoHelmetHairInd)
		{
		case 0: /*hair*/				maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.2f, 0.2f, 0.2f});
										break;

		case 1: /*short dress*/			maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;
		
		case 2: /*hibiscus*/			maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;

		case 3: /*plumtail cap*/		maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;

		case 4: /*hawaii japan hat*/	maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.225f, 0.225f, 0.225f});
										listEx1ColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										break;

		case 5: /*baseball cap*/				maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;

		case 6: /*hipster hat*/				maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;

		case 7: /*raspberry beret*/			maxColorableRends = 1;
										listDftColorValueArrays.Add(new float[]{0.39f, 0.275f, 0.17f});
										listEx1ColorValueArrays.Add(new float[]{0.85f, 0.73f, 0.53f});
										break;
		default: break;		
		}
	}

	public virtual void InitCurrColors(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();

		// Each component falls back to the default when no key is saved. For example, male, index
		// 2, part 0, red reads "MaleNoHelmetHairInd2PartInd0ColorComp:r", falling back to 0.39. A
		// _maleOrFemale other than 0 or 1 adds no entry.
		for(int i = 0; i < maxColorableRends; i++)
		{
			if(_maleOrFemale == 0)	listCurrentColorValueArrays.Add(new float[]{	PlayerPrefs.GetFloat("Male"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"r", 	listDftColorValueArrays[i][0]),
																					PlayerPrefs.GetFloat("Male"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"g", 	listDftColorValueArrays[i][1]),
																					PlayerPrefs.GetFloat("Male"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"b", 	listDftColorValueArrays[i][2])} );

			else if(_maleOrFemale == 1)	listCurrentColorValueArrays.Add(new float[]{	PlayerPrefs.GetFloat("Female"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"r",	listDftColorValueArrays[i][0]),
																						PlayerPrefs.GetFloat("Female"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"g",	listDftColorValueArrays[i][1]),
																						PlayerPrefs.GetFloat("Female"+"NoHelmet"+"HairInd"+_chosenNoHelmetHairInd+"PartInd"+i+"ColorComp:"+"b",	listDftColorValueArrays[i][2])});
		}
	}

	public virtual void LoadSprites(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		List<Sprite> listSprites = null;
		int i = 0;

		// Any _maleOrFemale other than 0 uses the female sprite set.
		if(_maleOrFemale == 0)	listSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHairs[_chosenNoHelmetHairInd];
		else					listSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHairs[_chosenNoHelmetHairInd];

		// Sprite i goes to listRends[i], and only one renderer exists, so the chosen sprite list
		// must hold at most one sprite.
		foreach(Sprite spr in listSprites)
		{
			listRends[i].sprite = spr;
			listRends[i].enabled = true;
			
			i++;
		}
	}

	public virtual void ApplyColors()
	{
		for( int i = 0; i < maxColorableRends; i++)
		{
			// Alpha is always forced to 1, so saved colours carry only RGB.
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0],
											listCurrentColorValueArrays[i][1],
											listCurrentColorValueArrays[i][2],
											1f);
		}
	}

	//disables all sprite renderers on the supplied driver's position
	public virtual void DisablePosRend(int _driverPosInd)
	{
		// Deactivates each renderer's whole GameObject rather than just the renderer, so any
		// children are hidden too.
		foreach(SpriteRenderer rend in listOfListRends[_driverPosInd])
		{
			rend.gameObject.SetActive(false);
		}
	}

	//enables all sprite renderers on the supplied driver's position
	public virtual void EnablePosRend(int _driverPosInd)
	{
		foreach(SpriteRenderer rend in listOfListRends[_driverPosInd])
		{
			rend.gameObject.SetActive(true);
		}
	}

}
