/*
 * Builds a single glasses sprite renderer under the passenger's HeadNoHelmet child, fills it with
 * the sprite set for the chosen glasses index and gender, and tints it from saved PlayerPrefs
 * colors or built-in defaults. Init runs the setup chain InitRends, InitDftColors, InitCurrColors,
 * LoadSprites, ApplyColors, each step reading what the previous one filled in: listRends, the
 * color arrays and maxColorableRends. Color edits go straight onto the renderers, and
 * UpdatePlayerPrefs saves whatever the renderers currently show. ScaleToBig enlarges a part and
 * raises its draw order, and Update then shrinks it back frame by frame until ScaleToNormal
 * restores the stored sorting orders.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PassengerNoHelmetGlassesMenu : MonoBehaviour {
	
	public int maxVariations;
	public int maxRends;
	public int maxColorableRends;
	
	public List<SpriteRenderer> listRends;
	
	/// <summary>
	/// One RGB triple per colorable part; index i lines up with listRends[i] for i below
	/// maxColorableRends.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	
	public List<int> listSortingOrders;
	
	/// <summary>
	/// Start at -1 so the first ChangeColor call with ordinary color values always differs and is
	/// applied.
	/// </summary>
	float prevCompValueRed = -1.0f;
	float prevCompValueGreen = -1.0f;
	float prevCompValueBlue = -1.0f;	
	
	public Transform passenger;
	public GameObject headNoHelmet;
	
	public float scale;
	public float speed;
	
	public int currentHeadPartInd;
	public bool scaledToBig;
	
	public virtual void Awake() {
		// Equals the number of glasses cases handled in InitDftColors.
		maxVariations = 2;
	}
	
	public virtual void Start () {
		
	}
	
	public virtual void Init(int _helmetIsOn, int _heads, int _chosenPassengerNoHelmetGlassesInd, GameObject _passenger, int _maleOrFemale) {
		
		// An inactive passenger gets no renderers, so listRends stays unset and later calls that
		// iterate it would have nothing built.
		if(!(_passenger.activeInHierarchy)) return;
	
		GameObject skeleton = GameObject.Find("BikerPos0");
		Transform skeletonParent = skeleton.transform.parent;
		
		passenger = _passenger.transform;
		headNoHelmet = passenger.Find("HeadNoHelmet").gameObject;
		
		// With a helmet on, the renderer is still created so Show can reveal it later, but it is
		// hidden and gets no sprites or colors.
		if(_helmetIsOn != 0) {
			InitRends();
			Hide();
		}
		
		if(_helmetIsOn == 0) {
			InitRends();
			InitDftColors(_chosenPassengerNoHelmetGlassesInd);
			InitCurrColors(_chosenPassengerNoHelmetGlassesInd, _maleOrFemale);
			
			LoadSprites(_chosenPassengerNoHelmetGlassesInd, _maleOrFemale);
			ApplyColors();			
		}
	}
	
	/// <summary>
	/// Each call creates a new child object and replaces both lists, so calling it twice leaves the
	/// earlier child in the scene but no longer tracked.
	/// </summary>
	public virtual void InitRends() {
		
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		
		GameObject glasses = new GameObject("glasses");
		glasses.AddComponent(typeof(SpriteRenderer));
		glasses.transform.parent = headNoHelmet.transform;
		
		glasses.transform.localPosition = Vector3.zero;
		glasses.transform.localRotation = Quaternion.identity;
		
		glasses.renderer.sortingOrder = 42;
		// Stored separately because ScaleToBig overwrites the live sorting order, and
		// ScaleToNormal restores from this list.
		listSortingOrders.Add(42);
		
		listRends.Add((SpriteRenderer)glasses.GetComponent(typeof(SpriteRenderer)));
	}
	
	public virtual void InitDftColors(int _chosenPassengerNoHelmetGlassesInd) {
		
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		// maxColorableRends is set here and bounds every color loop; any index other than 0 or 1
		// leaves both lists empty and maxColorableRends unchanged.
		switch(_chosenPassengerNoHelmetGlassesInd) {
		
			case 0: // glasses 0
				// With zero colorable parts no saved colors are read, and ApplyColors paints every
				// renderer white.
				maxColorableRends = 0;
			
				listDftColorValueArrays.Add(new float[] { 0.2f, 0.2f, 0.2f });
				listEx1ColorValueArrays.Add(new float[] { 0.2f, 0.2f, 0.2f });
			break;
			
			case 1: // glasses 1
				maxColorableRends = 1;
			
				listDftColorValueArrays.Add(new float[] { 0.2f, 0.2f, 0.2f });
				listEx1ColorValueArrays.Add(new float[] { 0.8f, 0.765f, 0.7f });
			break;
		
		}
	}
	
	/// <summary>
	/// InitDftColors must run first because this reads maxColorableRends and uses the defaults as
	/// fallbacks when no key exists. Example key for male, glasses 1, part 0, red:
	/// "MalePassengerNoHelmetGlassesInd1PartInd0ColorComp:r".
	/// </summary>
	public virtual void InitCurrColors(int _chosenPassengerNoHelmetGlassesInd, int _maleOrFemale) {
		
		listCurrentColorValueArrays = new List<float[]>();
		
		for(int i = 0; i < maxColorableRends; i++) {
			// Any _maleOrFemale other than 0 or 1 adds nothing, leaving the list shorter than
			// maxColorableRends.
			if(_maleOrFemale == 0) listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"r", listDftColorValueArrays[i][0]),
																				 PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"g", listDftColorValueArrays[i][1]),
																				 PlayerPrefs.GetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"b", listDftColorValueArrays[i][2]) });
			else if(_maleOrFemale == 1) listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"r", listDftColorValueArrays[i][0]),
																				 	  PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"g", listDftColorValueArrays[i][1]),
																				 	  PlayerPrefs.GetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenPassengerNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"b", listDftColorValueArrays[i][2]) });
		}
	}
	
	public virtual void LoadSprites(int _chosenNoHelmetGlassesInd, int _maleOrFemale) {
	
		List<Sprite> currMaleOrFemalePassengerNoHelmetGlassesSprites = null;
		int x = 0;
		
		if(_maleOrFemale == 0) currMaleOrFemalePassengerNoHelmetGlassesSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		else currMaleOrFemalePassengerNoHelmetGlassesSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		
		// Sprites are assigned to renderers in order, so the sprite list must not be longer than
		// listRends.
		foreach(Sprite s in currMaleOrFemalePassengerNoHelmetGlassesSprites) {
			listRends[x].sprite = s;
			x++;
		}
	}
	
	public virtual void ApplyColors() {
		
		for(int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], 
										   listCurrentColorValueArrays[i][1], 
										   listCurrentColorValueArrays[i][2], 1.0f);							   
		}
		// Renderers beyond the colorable ones are reset to white so a tint from a previous glasses
		// choice does not linger.
		for(int i = maxColorableRends; i < listRends.Count; i++) {
			listRends[i].color = Color.white;
		}
	}
	
	public virtual void UpdateNoHelmetGlasses(int _chosenPassengerNoHelmetGlassesInd, int _maleOrFemale) {
		
		// Clearing first leaves no stale sprite on any renderer the new set does not cover; colors
		// are rebuilt after loading because the new index may change maxColorableRends.
		NullifyAllSprites();
		LoadSprites(_chosenPassengerNoHelmetGlassesInd, _maleOrFemale);
		InitDftColors(_chosenPassengerNoHelmetGlassesInd);
		InitCurrColors(_chosenPassengerNoHelmetGlassesInd, _maleOrFemale);
		
		ApplyColors();
	}
	
	public virtual void NullifyAllSprites() {
		
		foreach(SpriteRenderer sRend in listRends) {
			sRend.sprite = null;
		}
	}
	
	/// <summary>
	/// Only renderer colors change, not listCurrentColorValueArrays, so a later UpdatePlayerPrefs
	/// saves these preview colors.
	/// </summary>
	public virtual void SetColorsToDft() {
		
		for(int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listDftColorValueArrays[i][0], 
										   listDftColorValueArrays[i][1], 
										   listDftColorValueArrays[i][2], 1.0f);							   
		}
	}
	
	public virtual void SetColorsToEx1() {
		
		for(int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], 
										   listEx1ColorValueArrays[i][1], 
										   listEx1ColorValueArrays[i][2], 1.0f);							   
		}
	}
	
	/// <summary>
	/// Saves the colors read back from the renderers rather than the stored arrays, so any
	/// ChangeColor or preview edit is included.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetGlassesInd, int _maleOrFemale) {
		
		for(int i = 0; i < maxColorableRends; i++) {
			if(_maleOrFemale == 0) {
				PlayerPrefs.SetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Male"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"b", listRends[i].color.b);
			}
			else if(_maleOrFemale == 1) {
				PlayerPrefs.SetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Female"+"Passenger"+"NoHelmet"+"GlassesInd"+_chosenNoHelmetGlassesInd+"PartInd"+i+"ColorComp:"+"b", listRends[i].color.b);
			}
		}
		
		if(_maleOrFemale == 0) PlayerPrefs.SetInt("ChosenPassengerNoHelmetGlassesInd", _chosenNoHelmetGlassesInd);
		else if(_maleOrFemale == 1) PlayerPrefs.SetInt("ChosenFemalePassengerNoHelmetGlassesInd", _chosenNoHelmetGlassesInd);
	}
	
	public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue) {
		
		// The previous values are kept for all parts at once, so a call for a different part with
		// the same three values changes nothing.
		if(!_compValueRed.Equals(prevCompValueRed) || !_compValueGreen.Equals(prevCompValueGreen) || !_compValueBlue.Equals(prevCompValueBlue)) {
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			Color colorTmp;
			colorTmp = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1.0f);
			
			listRends[_currentPartInd].color = colorTmp;
		}
	}
	
	public virtual void ScaleToBig(int _currentHeadPartInd) {
		
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		
		scaledToBig = true;
				
		// 100 lifts the enlarged part above the others; the original order is kept in
		// listSortingOrders.
		listRends[_currentHeadPartInd].sortingOrder = 100;
		
		Vector3 scaleTmp = listRends[_currentHeadPartInd].transform.localScale;
		scaleTmp.x = scale;
		scaleTmp.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = scaleTmp;
	}
	
	public virtual void ScaleToNormal(int _currentHeadPartInd) {
		
		int i = 0;
		
		// With scale 1.5 and speed 0.1, each frame takes 0.1 off and clamps into [1.0, 1.5],
		// reaching 1.0 after about five frames.
		if(listRends[_currentHeadPartInd].transform.localScale.x > 1.0f) {
			Vector3 scaleTmp = listRends[_currentHeadPartInd].transform.localScale;
			scaleTmp.x = Mathf.Clamp(scaleTmp.x - speed, 1.0f, scale);
			scaleTmp.y = Mathf.Clamp(scaleTmp.y - speed, 1.0f, scale);
			listRends[_currentHeadPartInd].transform.localScale = scaleTmp;
		}
		else if(!listRends[_currentHeadPartInd].sortingOrder.Equals(listSortingOrders[_currentHeadPartInd])) // finished zooming
		{
			foreach(SpriteRenderer rend in listRends) {
				rend.sortingOrder = listSortingOrders[i];
				i++;
			}
			
			scaledToBig = false;
		}
	}
	
	public virtual void Update() {
		
		// Update drives the shrink one step per frame, only while ScaleToBig's flag is set.
		if(scaledToBig) ScaleToNormal(currentHeadPartInd);
	}
	
	public virtual void Hide() {
		
		foreach(SpriteRenderer sRend in listRends) {
			sRend.enabled = false;
		}
	}
	
	public virtual void Show() {
		
		foreach(SpriteRenderer sRend in listRends) {
			sRend.enabled = true;
		}	
	}
	
	public virtual void Main() {}
}
