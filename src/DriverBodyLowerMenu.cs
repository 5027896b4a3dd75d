/*
 * Fills the two thigh and two shin renderer lists of the biker's lower body with sprites for a
 * chosen body variant and gender, then colors them and saves the chosen colors. Init finds the
 * driver transform and collects the renderers before InitColors runs. UpdateBodyLower repeats the
 * same steps for a new variant, clearing sprites first. Colorable sprites go into slots from 0,
 * the shadow into slot 5 and a static sprite into slot 6. InitGroupsOfRendsSorted then bundles
 * matching colorable slots into color groups, which ChangeColor, the preset setters and
 * UpdatePlayerPrefs address by index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[Serializable]
public partial class DriverBodyLowerMenu : MonoBehaviour {
	
	public int maxVariations;
	public int maxRends;
	public int maxGroupsOfPartsSorted;
	
	/// <summary>
	/// Holds the four renderer lists in the order Thigh1, Thigh2, Shin1, Shin2. SetSortingOrders
	/// and ScaleToNormal walk them flat in this order, and ExtraTuningForShadows takes index 0 as
	/// Thigh1.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRends;
	public List<SpriteRenderer> listRendsThigh1;
	public List<SpriteRenderer> listRendsThigh2;
	public List<SpriteRenderer> listRendsShin1;
	public List<SpriteRenderer> listRendsShin2;
	
	/// <summary>
	/// Each inner list is one color group: the renderers at the same slot across the thigh lists
	/// and, for some variants, the shin lists, all given one color.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
	
	/// <summary>
	/// Entry i is the r, g, b default for color group i, so the count must equal
	/// maxGroupsOfPartsSorted for the variant.
	/// </summary>
	public List<float[]> listDftColorValueArrays;//in sorted order, after load colorable sprites
	public List<float[]> listEx1ColorValueArrays;
	/// <summary>
	/// Filled from PlayerPrefs by InitCurrColors and read by ApplyColorValues; ChangeColor and the
	/// preset setters recolor renderers without updating it.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
	
	/// <summary>
	/// Last color passed to ChangeColor; starting at -1 means a first call with components other
	/// than -1 always applies.
	/// </summary>
	float prevCompValueRed = -1;
	float prevCompValueGreen = -1;
	float prevCompValueBlue = -1;
	
	public virtual void Awake () {
		maxRends = 7;
		maxVariations = 5;
	}
	
	public virtual void Start () {
	}
	
	public virtual void  Init ( int _chosenCarInd,   int _chosenBodyLowerInd,   int _maleOrFemale) {
		// Must run before InitRends, whose child lookups start from this transform.
		driver = GameObject.Find("BikerPos0").transform;
		InitRends();
		InitColors(_chosenCarInd, _chosenBodyLowerInd, _maleOrFemale);
	}//=

	public virtual void  InitRends () {
		listGroupsOfRends = new List<List<SpriteRenderer>>();
		listRendsThigh1 = new List<SpriteRenderer>();
		listRendsThigh2 = new List<SpriteRenderer>();
		listRendsShin1 = new List<SpriteRenderer>();
		listRendsShin2 = new List<SpriteRenderer>();
		listGroupsOfRends.Add(listRendsThigh1);
		listGroupsOfRends.Add(listRendsThigh2);
		listGroupsOfRends.Add(listRendsShin1);
		listGroupsOfRends.Add(listRendsShin2);
		ListAllBodyRends();
	}
	
	public virtual void ListAllBodyRends () {
		SpriteRenderer rend = null;
		for ( int groups= 0; groups < listGroupsOfRends.Count; groups++){
			for ( int rends= 0; rends < 7; rends++){
				// Lists map to driver children 6 to 9 (Thigh1 at 6, Shin2 at 9), and each child
				// needs at least seven children of its own. Renderers start blank and hidden until
				// the Load methods fill them.
				rend = (SpriteRenderer)driver.GetChild(6 + groups).transform.GetChild(rends).GetComponent(typeof(SpriteRenderer));
				rend.sprite = null;
				rend.enabled = false;
				listGroupsOfRends[groups].Add(rend);
			}
		}
	}//=

	//============
	
	/*
	 * InitColors
	 * 
	 */
	public virtual void  InitColors ( int _chosenCarInd,   int _chosenBodyLowerInd,   int _maleOrFemale) {
		// Order matters: the Load steps fill slots before the groups are built, and
		// InitGroupsOfRendsSorted sets maxGroupsOfPartsSorted before InitCurrColors loops on it
		// with the defaults as fallbacks.
		UpdateDftColors(_chosenBodyLowerInd);
		LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyLowerInd);
		InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenCarInd, _chosenBodyLowerInd);
	}//=

	public virtual void UpdateDftColors(int _chosenBodyLowerInd) {
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		// Variants 0 and 4 define two color groups and variants 1 to 3 one, matching
		// maxGroupsOfPartsSorted in InitGroupsOfRendsSorted; other indexes leave both lists empty.
		switch (_chosenBodyLowerInd) {
			case 0:
				listDftColorValueArrays.Add(new float[]{0.14f, 0.478f, 0.717f});
				listDftColorValueArrays.Add(new float[]{0.975f, 0.975f, 0.975f});
				listEx1ColorValueArrays.Add(new float[]{0.8f, 0.55f, 0.24f});
				listEx1ColorValueArrays.Add(new float[]{0.975f, 0.975f, 0.975f});
				break;
			case 1:
				listDftColorValueArrays.Add(new float[]{0.335f, 0.535f, 0.735f});
				listEx1ColorValueArrays.Add(new float[]{0.85f, 0.31f, 0.36f});
				break;
			case 2:
				listDftColorValueArrays.Add(new float[]{0.49f, 0.625f, 0.855f});
				listEx1ColorValueArrays.Add(new float[]{0.575f, 0.425f, 0.325f});
				break;
			case 3:
				listDftColorValueArrays.Add(new float[]{0.26f, 0.56f, 0.85f});
				listEx1ColorValueArrays.Add(new float[]{0.54f, 0.39f, 0.23f});
				break;
			case 4:
				listDftColorValueArrays.Add(new float[]{0.14f, 0.478f, 0.717f});
				listDftColorValueArrays.Add(new float[]{0.975f, 0.975f, 0.975f});
				listEx1ColorValueArrays.Add(new float[]{0.8f, 0.55f, 0.24f});
				listEx1ColorValueArrays.Add(new float[]{0.975f, 0.975f, 0.975f});
				break;
		}//==SWITCH
	}//=

	public virtual void  LoadColorableSprites ( int _chosenBodyLowerInd,   int _maleOrFemale) {
		List<Sprite> listSprite = null;
		int count = 0;
		// 0 picks the male sprite sets; any other value picks the female ones.
		if(_maleOrFemale == 0){
			listSprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShins[_chosenBodyLowerInd];
		}
		else{
			listSprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShins[_chosenBodyLowerInd];
		}
		// Sprite i goes into slot i of both lists of a pair, so a variant can supply at most seven
		// sprites. Slots 5 and 6 are overwritten afterwards by LoadShadowSprites and
		// LoadStaticSprites.
		foreach (Sprite spr in listSprite){
			listRendsShin1[count].sprite = spr;
			listRendsShin2[count].sprite = spr;
			listRendsShin1[count].enabled = true;
			listRendsShin2[count].enabled = true;
			count++;
		}
		
		count = 0;
		if(_maleOrFemale == 0){
			listSprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighs[_chosenBodyLowerInd];
		}
		else{
			listSprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighs[_chosenBodyLowerInd];
		}
		foreach (Sprite spr in listSprite){
			listRendsThigh1[count].sprite = spr;
			listRendsThigh2[count].sprite = spr;
			listRendsThigh1[count].enabled = true;
			listRendsThigh2[count].enabled = true;
			count++;
		}
	}//=
	
	public virtual void  LoadShadowSprites ( int _chosenBodyLowerInd,   int _maleOrFemale) {
		if(_maleOrFemale == 0){
			// Slot 5 of every thigh and shin list holds the variant's shadow, the same sprite on
			// both sides.
			listRendsShin1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
			listRendsShin2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
		}
		else{
			listRendsShin1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
			listRendsShin2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
		}
		listRendsShin1[5].enabled = true;
		listRendsShin2[5].enabled = true;
		
		if(_maleOrFemale == 0){
			listRendsThigh1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
		}
		else{
			listRendsThigh1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
		}
		listRendsThigh1[5].enabled = true;
		listRendsThigh2[5].enabled = true;
	}//=
	
	public virtual void  LoadStaticSprites ( int _chosenBodyLowerInd,   int _maleOrFemale) {
		if(_maleOrFemale == 0){
			// Slot 6 is never put in a color group, so the color methods leave it untouched.
			listRendsShin1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
			listRendsShin2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
		}
		else{
			listRendsShin1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
			listRendsShin2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
		}
		listRendsShin1[6].enabled = true;
		listRendsShin2[6].enabled = true;
		if(_maleOrFemale == 0){
			listRendsThigh1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
		}
		else{
			listRendsThigh1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
		}
		listRendsThigh1[6].enabled = true;
		listRendsThigh2[6].enabled = true;
	}//=
	
	public virtual void  InitGroupsOfRendsSorted ( int _chosenBodyLowerInd) {
		listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
		
		// Group k holds slot k of each included list. Variant 0 groups slots 0 and 1 of thighs and
		// shins, variants 1 and 2 slot 0 only, variant 3 thigh slot 0, and variant 4 thigh slots 0
		// and 1. maxGroupsOfPartsSorted must be set before InitListGroupsOfBodyRends creates that
		// many empty groups.
		switch (_chosenBodyLowerInd) {
			case 0:
				maxGroupsOfPartsSorted = 2;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
				listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
				listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
				listGroupsOfRendsSorted[1].Add(listRendsShin1[1]);
				listGroupsOfRendsSorted[1].Add(listRendsShin2[1]);
				break;
			case 1:
				maxGroupsOfPartsSorted = 1;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
				break;
			case 2:
				maxGroupsOfPartsSorted = 1;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
				break;
			case 3:
				maxGroupsOfPartsSorted = 1;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
				break;
			case 4:
				maxGroupsOfPartsSorted = 2;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
				listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
				listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
				break;
		}//==SWITCH
	}//=
	
	public virtual void  InitListGroupsOfBodyRends () {
		for ( int i= 0; i < maxGroupsOfPartsSorted; i++){
			listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		}
	}//=
	
	public virtual void  InitCurrColors ( int _chosenBodyLowerInd,   int _maleOrFemale) {
		listCurrentColorValueArrays = new List<float[]>();
		for ( int i= 0; i < maxGroupsOfPartsSorted; i++){
			// Keys look like MaleBodyLowerInd2GroupInd0ColorComp:r, the same keys
			// UpdatePlayerPrefs writes, and an unsaved key falls back to the variant default. A
			// value other than 0 or 1 adds no entry.
			if(_maleOrFemale == 0)
				listCurrentColorValueArrays.Add(new float[]{PlayerPrefs.GetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"r", listDftColorValueArrays[i][0]),
				PlayerPrefs.GetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"g", listDftColorValueArrays[i][1]),
				PlayerPrefs.GetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"b", listDftColorValueArrays[i][2])});
			else if(_maleOrFemale == 1)
				listCurrentColorValueArrays.Add(new float[]{PlayerPrefs.GetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"r", listDftColorValueArrays[i][0]),
				PlayerPrefs.GetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"g", listDftColorValueArrays[i][1]),
				PlayerPrefs.GetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:"+"b", listDftColorValueArrays[i][2])});
		}
	}//=
	
	/// <summary>
	/// Same steps as InitColors on the renderers Init collected, but NullifyAllBodyRends first
	/// clears every sprite so slots the new variant leaves unused show nothing.
	/// </summary>
	public virtual void  UpdateBodyLower ( int _chosenCarInd,   int _chosenBodyLowerInd,   int _maleOrFemale) {
		UpdateDftColors(_chosenBodyLowerInd);
		NullifyAllBodyRends();
		LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyLowerInd);
		InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenCarInd, _chosenBodyLowerInd);
	}//=
	
	public virtual void  SetSortingOrders ( int _chosenCarInd,   int _chosenBodyLowerInd) {
		// 28 values, seven per list in listGroupsOfRends order. Thigh1 gets 27 five times, shadow
		// 20, static 28; Thigh2 gets 5s, 1, 6; Shin1 gets 33s, 20, 34; Shin2 gets 7s, 1, 8. In
		// each list the shadow is lowest and the static sprite highest, and ScaleToNormal restores
		// from this list.
		listSortingOrders = new List<int>(new int[]{27, 27, 27, 27, 27, 20, 28, 5, 5, 5, 5, 5, 1, 6, 33, 33, 33, 33, 33, 20, 34, 7, 7, 7, 7, 7, 1, 8});
		int count = 0;
		foreach (List<SpriteRenderer> list in listGroupsOfRends){
			foreach (SpriteRenderer rend in list){
				rend.sortingOrder = listSortingOrders[count];
				count++;
			}
		}
	}//=
	
	public virtual void  ExtraTuningForShadows ( int _chosenCarInd,   int _chosenBodyLowerInd) {
		// The four switches share one car list and each handles one variant. For example, car 12
		// with variant 2 loads Bodies/Body2/Extras/Shadow-0b into Thigh1 slot 5. Variant 0, other
		// cars and Thigh2 keep the shadow from LoadShadowSprites.
		switch (_chosenCarInd) {
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 18:
			case 19:
			case 20:
			case 26:
				if(_chosenBodyLowerInd == 1){
					listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
				}
				break;
		}//==SWITCH
		switch (_chosenCarInd) {
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 18:
			case 19:
			case 20:
			case 26:
				if(_chosenBodyLowerInd == 2){
					listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
				}
				break;
		}//==SWITCH
		switch (_chosenCarInd) {
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 18:
			case 19:
			case 20:
			case 26:
				if(_chosenBodyLowerInd == 3){
					listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
				}
				break;
		}//==SWITCH
		switch (_chosenCarInd) {
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 18:
			case 19:
			case 20:
			case 26:
				if(_chosenBodyLowerInd == 4)
					listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
				break;
		}//==SWITCH
	}//=
	
	/// <summary>
	/// Only sprites are cleared; enabled flags stay as they were, and a renderer with no sprite
	/// draws nothing.
	/// </summary>
	public virtual void  NullifyAllBodyRends () {
		foreach (List<SpriteRenderer> groups in listGroupsOfRends){
			foreach (SpriteRenderer rend in groups){
				rend.sprite = null;
			}
		}
	}//=

	//=========================
	
	/*
	 * SetColors
	 */
	
	public virtual void  ApplyColorValues () {
		// count advances once per group, not per renderer, so group i takes color array i. The
		// three-argument Color sets alpha to 1.
		int count = 0;
		foreach (List<SpriteRenderer> partsList in listGroupsOfRendsSorted){
			foreach (SpriteRenderer rend in partsList){
				rend.color = new Color(listCurrentColorValueArrays[count][0], listCurrentColorValueArrays[count][1], listCurrentColorValueArrays[count][2]);
			}
			count++;
		}
	}//=
	
	public virtual void  ChangeColor ( int _currentXPartInd,   float _compValueRed,   float _compValueGreen,   float _compValueBlue) {
		// The last color is kept for all groups together, so passing the previous call's color
		// with a different group index changes nothing.
		if(_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue){
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			Color col = new Color(_compValueRed, _compValueGreen, _compValueBlue);
			foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentXPartInd]){
				rend.color = col;
			}
		}
	}//=
	
	/// <summary>
	/// Uses the same per-group indexing from the defaults. listCurrentColorValueArrays is
	/// untouched, so a later ApplyColorValues brings back the loaded colors.
	/// </summary>
	public virtual void  SetColorsToDft () {
		int count = 0;
		foreach (List<SpriteRenderer> partsList in listGroupsOfRendsSorted){
			foreach (SpriteRenderer rend in partsList){
				rend.color = new Color(listDftColorValueArrays[count][0], listDftColorValueArrays[count][1], listDftColorValueArrays[count][2]);
			}
			count++;
		}
	}//=
	
	/// <summary>
	/// Ex1 has as many entries as the defaults for every variant 0 to 4, so the indexing matches.
	/// </summary>
	public virtual void  SetColorsToEx1 () {
		int count = 0;
		foreach (List<SpriteRenderer> partsList in listGroupsOfRendsSorted){
			foreach (SpriteRenderer rend in partsList){
				rend.color = new Color(listEx1ColorValueArrays[count][0], listEx1ColorValueArrays[count][1], listEx1ColorValueArrays[count][2]);
			}
			count++;
		}
	}//=

	//=========================
	/*
	 * UpdatePlayerPrefs
	 */
	
	public virtual void  UpdatePlayerPrefs ( int _chosenBodyLowerInd,   int _maleOrFemale) {
		// Saves each group's color as read from its first renderer, which matches the rest of its
		// group after any of the color methods. InitCurrColors reads these keys back.
		for ( int i= 0; i < maxGroupsOfPartsSorted; i++){
			if(_maleOrFemale == 0){
				PlayerPrefs.SetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
				PlayerPrefs.SetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
				PlayerPrefs.SetFloat("Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
			}
			else if(_maleOrFemale == 1){
				PlayerPrefs.SetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
				PlayerPrefs.SetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
				PlayerPrefs.SetFloat("Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
			}
		}
		
		// Male and female choices are stored under separate keys.
		if(_maleOrFemale == 0)
			PlayerPrefs.SetInt("ChosenBodyLowerInd", _chosenBodyLowerInd);//for loading in next panel
		else if(_maleOrFemale == 1)
			PlayerPrefs.SetInt("ChosenFemaleBodyLowerInd", _chosenBodyLowerInd);
	}//=
}
