/*
 * Builds and tints the lower-body sprites of a passenger for each seat position in the scene. Init
 * calls InitBodyLower once per position. That call gathers 28 renderers under the position's
 * object into four groups of seven, loads sprites from the male or female resource singletons,
 * tints colour groups from saved PlayerPrefs values or per-body defaults, and sets draw orders.
 * The shared group fields are rebuilt on every InitRends call, so the steps inside InitColors rely
 * on InitRends having just run for the same position. Afterwards only position 0 stays active, and
 * EnablePosRend and DisablePosRend switch a position's renderers later.
 */
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;


	

[System.Serializable()]
public class PassengerBodyLowerTrack : MonoBehaviour
{
	public int maxVariations;
	public int maxRends;
	public int maxGroupsOfPartsSorted;
	/// <summary>
	/// One entry per position, each holding that position's four renderer groups as returned by
	/// InitBodyLower.
	/// </summary>
	public List<List<List<SpriteRenderer>>> listBodyLowersForAllPos;
	public List<List<SpriteRenderer>> listGroupsOfRends;
	/// <summary>
	/// After Init, these per-limb lists and listGroupsOfRends refer to the last position built,
	/// because each InitRends call replaces them.
	/// </summary>
	public List<SpriteRenderer> listRendsThigh1;
	public List<SpriteRenderer> listRendsThigh2;
	public List<SpriteRenderer> listRendsShin1;
	public List<SpriteRenderer> listRendsShin2;
	/// <summary>
	/// Renderers that share one tint; group k is coloured with listCurrentColorValueArrays[k].
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
	/// <summary>
	/// One RGB triple in the 0 to 1 range per colour group, filled per body index by
	/// UpdateDftColors.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	/// <summary>
	/// 28 draw orders, matched by position to the renderers in listGroupsOfRends.
	/// </summary>
	public List<int> listSortingOrders;
	public Transform passenger;
	
	public virtual void Awake ()
	{
		maxRends = 7;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Init ( int _heads  ,   int _chosenBodyInd  ,   int _maleOrFemale  ,   VehicleType _vehicleType  ,   int _maxPos )
	{
		// With _heads equal to 1 nothing is built here, so listBodyLowersForAllPos is not created
		// and the enable and disable methods have no list to walk.
		if (_heads == 1) {
			return;
		}
		listBodyLowersForAllPos = new List<List<List<SpriteRenderer>>>();
		for(int pos = 0; pos < _maxPos; pos++) {
			listBodyLowersForAllPos.Add(InitBodyLower(_chosenBodyInd, pos, _maleOrFemale));
		}
		// Starts at 1 so that only position 0 remains visible after setup.
		for(int pos = 1; pos < _maxPos; pos++) {
			foreach(List<SpriteRenderer> group in listBodyLowersForAllPos[pos]) {
				foreach(SpriteRenderer rend in group) {
					rend.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the list InitRends has just created; since a new list is made on each call, storing
	/// it per position keeps the positions separate.
	/// </summary>
	public virtual List<List<SpriteRenderer>> InitBodyLower ( int _chosenBodyLowerInd  ,   int _posInd  ,   int _maleOrFemale )
	{
		InitRends(_posInd);
		InitColors(_chosenBodyLowerInd, _maleOrFemale);
		return listGroupsOfRends;
	}
	
	public virtual void InitRends ( int _posInd )
	{
		listGroupsOfRends = new List<List<SpriteRenderer>>();
		listRendsThigh1 = new List<SpriteRenderer>();
		listRendsThigh2 = new List<SpriteRenderer>();
		listRendsShin1 = new List<SpriteRenderer>();
		listRendsShin2 = new List<SpriteRenderer>();
		listGroupsOfRends.Add(listRendsThigh1);
		listGroupsOfRends.Add(listRendsThigh2);
		listGroupsOfRends.Add(listRendsShin1);
		listGroupsOfRends.Add(listRendsShin2);
		ListAllBodyRends(_posInd);
	}
	
	public virtual void ListAllBodyRends ( int _posInd )
	{
		// Children 6 to 9 of the "PassengerPos" plus index object hold the groups Thigh1, Thigh2,
		// Shin1 and Shin2 in that order, each needing at least seven children. GameObject.Find
		// returns null when no active object has that name, and the following access then throws.
		Transform trsfmThis = GameObject.Find("PassengerPos" + _posInd).transform;
		SpriteRenderer rendTemp = null;
		for(int groupInd = 0; groupInd < listGroupsOfRends.Count; groupInd++) {
			for(int partInd = 0; partInd < 7 ; partInd++) {
				rendTemp = (SpriteRenderer) trsfmThis.GetChild(6+groupInd).transform.GetChild(partInd).GetComponent(typeof(SpriteRenderer));
				// Every slot starts blank and hidden; only slots filled by the loaders are enabled
				// again.
				rendTemp.sprite = null;
				rendTemp.enabled = false;
				listGroupsOfRends[groupInd].Add(rendTemp);
			}
		}
	}
	
	public virtual void InitColors ( int _chosenBodyLowerInd  ,   int _maleOrFemale )
	{
		// Order matters: default colours must exist before InitCurrColors reads them, the shadow
		// and static loaders overwrite slots 5 and 6 after the colourable pass, and
		// ApplyColorValues needs both the sorted groups and the current colours.
		UpdateDftColors(_chosenBodyLowerInd);
		LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyLowerInd);
		InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenBodyLowerInd);
	}
	
	public virtual void UpdateDftColors ( int _chosenBodyLowerInd )
	{
		
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		// Only indices 0 to 4 are defined. The number of default triples in each case equals
		// maxGroupsOfPartsSorted for that index in InitGroupsOfRendsSorted, for example two for
		// index 3.
		switch (_chosenBodyLowerInd) {
		case 0:
			listDftColorValueArrays.Add(new float[] {0.14f, 0.478f, 0.717f});
			listDftColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});
			listEx1ColorValueArrays.Add(new float[] {0.8f, 0.55f, 0.24f});
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});
			break;
		case 1:
			listDftColorValueArrays.Add(new float[] {0.335f, 0.535f, 0.735f});
			listEx1ColorValueArrays.Add(new float[] {0.85f, 0.31f, 0.36f});
			break;
		case 2:
			listDftColorValueArrays.Add(new float[] {0.46f, 0.58f, 0.16f});
			listEx1ColorValueArrays.Add(new float[] {0.05f, 0.478f, 0.717f});
			break;
		case 3:
			listDftColorValueArrays.Add(new float[] {0.26f, 0.56f, 0.85f});
			listDftColorValueArrays.Add(new float[] {0.925f, 0.275f, 0.16f});
			listEx1ColorValueArrays.Add(new float[] {0.475f, 0.41f, 0.56f});
			listEx1ColorValueArrays.Add(new float[] {0.25f, 0.725f, 0.46f});
			break;
		case 4:
			listDftColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			listEx1ColorValueArrays.Add(new float[] {0.875f, 0.83f, 0.64f});
			listEx1ColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			break;
		}
	}
	
	public virtual void LoadColorableSprites ( int _chosenBodyLowerInd  ,   int _maleOrFemale )
	{
		List<Sprite> listSprites = null;
		int i = 0;
		
		if (_maleOrFemale == 0) {
			listSprites = ResourceSprites.Instance.listSpritesBodyLowerMaleShins[_chosenBodyLowerInd];
		}
		else {
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShins[_chosenBodyLowerInd];
		}
		// Sprite k goes into slot k of both legs, so a resource list longer than seven throws.
		// Anything placed in slots 5 or 6 is replaced by the shadow and static loaders.
		foreach(Sprite spriteTemp in listSprites) {
			listRendsShin1[i].sprite = spriteTemp;
			listRendsShin2[i].sprite = spriteTemp;
			listRendsShin1[i].enabled = true;
			listRendsShin2[i].enabled = true;
			i += 1;
		}
		
		i = 0;
		if (_maleOrFemale == 0) {
			listSprites = ResourceSprites.Instance.listSpritesBodyLowerMaleThighs[_chosenBodyLowerInd];
		}
		else {
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighs[_chosenBodyLowerInd];
		}
		foreach(Sprite spriteTemp in listSprites) {
			listRendsThigh1[i].sprite = spriteTemp;
			listRendsThigh2[i].sprite = spriteTemp;
			listRendsThigh1[i].enabled = true;
			listRendsThigh2[i].enabled = true;
			i += 1;
		}
	}
	
	public virtual void LoadShadowSprites ( int _chosenBodyLowerInd  ,   int _maleOrFemale )
	{
		// Slot 5 of every limb list holds the shadow sprite for the chosen body, the same sprite
		// on both legs.
		if(_maleOrFemale == 0)
		{
			listRendsShin1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
			listRendsShin2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
			listRendsShin1[5].enabled = true;
			listRendsShin2[5].enabled = true;
			
			listRendsThigh1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh1[5].enabled = true;
			listRendsThigh2[5].enabled = true;
		}
		else
		{
			listRendsShin1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
			listRendsShin2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
			listRendsShin1[5].enabled = true;
			listRendsShin2[5].enabled = true;
			
			listRendsThigh1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh1[5].enabled = true;
			listRendsThigh2[5].enabled = true;
		}
	}
	
	public virtual void LoadStaticSprites ( int _chosenBodyLowerInd  ,   int _maleOrFemale )
	{
		// Slot 6 of every limb list holds the static sprite, shared by both legs.
		if(_maleOrFemale == 0)
		{
			listRendsShin1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
			listRendsShin2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
			listRendsShin1[6].enabled = true;
			listRendsShin2[6].enabled = true;
			
			listRendsThigh1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh1[6].enabled = true;
			listRendsThigh2[6].enabled = true;
		}
		else
		{
			listRendsShin1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
			listRendsShin2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
			listRendsShin1[6].enabled = true;
			listRendsShin2[6].enabled = true;
			
			listRendsThigh1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh1[6].enabled = true;
			listRendsThigh2[6].enabled = true;
		}
	}
	
	public virtual void InitGroupsOfRendsSorted ( int _chosenBodyLowerInd )
	{
		listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
		
		// Each case sets the colour-group count first so that InitListGroupsOfBodyRends can create
		// the empty groups, then lists which slots share a tint.
		switch (_chosenBodyLowerInd) 
		{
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
		// For index 3, group 0 is thigh slot 0 on both legs and group 1 is thigh slot 1 plus shin
		// slot 0.
		case 3:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
			listGroupsOfRendsSorted[1].Add(listRendsShin1[0]);
			listGroupsOfRendsSorted[1].Add(listRendsShin2[0]);
			break;
		case 4:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
			break;
		}
	}
	
	public virtual void InitListGroupsOfBodyRends ()
	{
		// Creates one empty group per count so that the switch cases can index them right away.
		for(int partInd = 0; partInd < maxGroupsOfPartsSorted; partInd++) {
			listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		}
	}
	
	public virtual void InitCurrColors ( int _chosenBodyLowerInd  ,   int _maleOrFemale )
	{
		listCurrentColorValueArrays = new List<float[]>();
		for(int j = 0; j < maxGroupsOfPartsSorted; j++) {
			if (_maleOrFemale == 0) {
				// The key reads, for example, "MalePassengerBodyLowerInd2GroupInd0ColorComp:r".
				// When no value has been saved, the matching component of the default triple is
				// used. A _maleOrFemale value other than 0 or 1 adds no entries.
				listCurrentColorValueArrays.Add(                                                         new float[] { PlayerPrefs.GetFloat("Male" +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"r"      ,listDftColorValueArrays[j][0]),PlayerPrefs.GetFloat("Male" +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"g"      ,listDftColorValueArrays[j][1]),PlayerPrefs.GetFloat("Male" +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"b"      ,listDftColorValueArrays[j][2])});
			}
			else if (_maleOrFemale == 1) {
				listCurrentColorValueArrays.Add(                                                         new float[] { PlayerPrefs.GetFloat("Female"  +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"r"      ,listDftColorValueArrays[j][0]),PlayerPrefs.GetFloat("Female"  +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"g"      ,listDftColorValueArrays[j][1]),PlayerPrefs.GetFloat("Female"  +"Passenger" +"BodyLowerInd"    +_chosenBodyLowerInd    +"GroupInd"            +j +"ColorComp:" +"b"      ,listDftColorValueArrays[j][2])});
			}
		}
	}
	
	public virtual void SetSortingOrders ( int _chosenBodyLowerInd )
	{
		// Seven values per limb group in the order Thigh1, Thigh2, Shin1, Shin2. Changing the
		// group or slot counts means resizing this list to match.
		listSortingOrders = new List<int>(new int[]  {27 , 27,  27 , 27  ,27 , 25 , 28 , 11,   11 , 11 , 11 , 11 , 5  , 12 , 33  , 33 , 33 , 33 , 33 , 25 , 34 , 13 , 13 , 13 , 13 , 13 , 5  , 14 });
		for(int i = 0; i < listSortingOrders.Count; i++) {
			// After adding 20, Thigh1 slots 0 to 4 draw at 47, its shadow at 45 and its static at
			// 48. Thigh2 uses 31, 25 and 32, Shin1 uses 53, 45 and 54, and Shin2 uses 33, 25 and
			// 34. So Thigh1 and Shin1 draw in front of Thigh2 and Shin2, and within each group the
			// shadow sits below and the static sprite above.
			listSortingOrders[i] += 20;
		}
		
		int count = 0;
		foreach(List<SpriteRenderer> list in listGroupsOfRends) {
			foreach(SpriteRenderer rend in list) {
				rend.sortingOrder = listSortingOrders[count];
				count += 1;
			}
		}
	}
	
	public virtual void ApplyColorValues ()
	{
		// count is the colour-group index and advances once per group, not per renderer, so every
		// renderer in group k gets triple k at full alpha.
		int count = 0;
		foreach(List<SpriteRenderer> list in listGroupsOfRendsSorted) {
			foreach(SpriteRenderer rend in list) {
				rend.color = new Color(listCurrentColorValueArrays[count][0],listCurrentColorValueArrays[count][1],listCurrentColorValueArrays[count][2],1);
			}
			count += 1;
		}
	}
	
	/// <summary>
	/// Deactivates the renderers' GameObjects. The index must be below the _maxPos given to Init.
	/// </summary>
	public virtual void DisablePosRend ( int _driverPosInd )
	{
		foreach(List<SpriteRenderer> list in listBodyLowersForAllPos[_driverPosInd]) {
			foreach(SpriteRenderer rend in list) {
				rend.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Reverses DisablePosRend for the same index range.
	/// </summary>
	public virtual void EnablePosRend ( int _driverPosInd )
	{
		foreach(List<SpriteRenderer> list in listBodyLowersForAllPos[_driverPosInd]) {
			foreach(SpriteRenderer rend in list) {
				rend.gameObject.SetActive(true);
			}
		}
	}
	
}
