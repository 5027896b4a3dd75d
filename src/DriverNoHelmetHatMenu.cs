using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class DriverNoHelmetHatMenu:MonoBehaviour{
	public int maxVariations;
	public int maxRends;
	public int maxColorableRends;
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
	private float prevCompValueRed = -1f;
	private float prevCompValueGreen = -1f;
	private float prevCompValueBlue = -1f;
	public Transform driver;
	public GameObject headNoHelmet;
	public float scale;
	public float speed;
	public int currentHatPartInd;
	public bool scaledToBig;

	/// <summary>
	/// maxRends counts the shadow too, so InitRends builds three hat parts plus one shadow.
	/// </summary>
	void Awake(){
		maxVariations = 6;
		maxRends = 4;
	}

	void Start(){
	}

	/// <summary>
	/// Call this before any other method, since every other method relies on listRends and the
	/// color lists it builds. The renderers are created even when the helmet is on, so a later Show
	/// or UpdateNoHelmetHat can use them.
	/// </summary>
	public void Init(int _helmetIsOn, int _chosenNoHelmetHatInd, int _maleOrFemale){
		driver = GameObject.Find("BikerPos0").transform;
		headNoHelmet = driver.Find("HeadNoHelmet").gameObject;
		// InitRends must run first because the color methods index listRends by part position.
		InitRends();
		InitDftColors(_chosenNoHelmetHatInd);
		InitCurrColors(_chosenNoHelmetHatInd, _maleOrFemale);
		if(_helmetIsOn != 0){
			Hide();
		}else{
			Show();
			LoadSprites(_chosenNoHelmetHatInd, _maleOrFemale);
			ApplyColors();
		}
	}

	/// <summary>
	/// Builds listRends and listSortingOrders as parallel lists. Parts 0 to 2 get sorting orders
	/// 24, 25 and 26, and the shadow is always last at index 3 with order 10, so it draws beneath
	/// the parts.
	/// </summary>
	public void InitRends(){
		GameObject hat = new GameObject("hat");
		hat.transform.parent = headNoHelmet.transform;
		hat.transform.localPosition = Vector3.zero;
		hat.transform.localRotation = Quaternion.identity;
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		for(int i = 0; i < maxRends - 1; i++){
			GameObject hatPart = new GameObject("hatPart" + i);
			SpriteRenderer partRend = hatPart.AddComponent<SpriteRenderer>();
			hatPart.transform.parent = hat.transform;
			hatPart.transform.localPosition = Vector3.zero;
			hatPart.transform.localRotation = Quaternion.identity;
			partRend.sortingOrder = 24 + i;
			listSortingOrders.Add(24 + i);
			listRends.Add(partRend);
		}
		GameObject hatShadow = new GameObject("hatShadow");
		SpriteRenderer shadowRend = hatShadow.AddComponent<SpriteRenderer>();
		hatShadow.transform.parent = hat.transform;
		hatShadow.transform.localPosition = Vector3.zero;
		hatShadow.transform.localRotation = Quaternion.identity;
		shadowRend.sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add(shadowRend);
	}

	/// <summary>
	/// Each hat index sets how many leading renderers take a tint and adds one RGB triple per
	/// tinted part to both lists. For example, case 1 adds three triples, so parts 0 to 2 are
	/// tinted.
	/// </summary>
	public void InitDftColors(int _chosenNoHelmetHatInd){
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		switch(_chosenNoHelmetHatInd){
			case 0:
				maxColorableRends = 2;
				listDftColorValueArrays.Add(new float[]{0.45f, 0.65f, 0.915f});
				listDftColorValueArrays.Add(new float[]{0.915f, 0.915f, 0.915f});
				listEx1ColorValueArrays.Add(new float[]{0.2f, 0.2f, 0.2f});
				listEx1ColorValueArrays.Add(new float[]{0.2f, 0.2f, 0.2f});
				break;
			case 1:
				maxColorableRends = 3;
				listDftColorValueArrays.Add(new float[]{0.52f, 0.39f, 0.245f});
				listDftColorValueArrays.Add(new float[]{0.95f, 0.95f, 0.95f});
				listDftColorValueArrays.Add(new float[]{0.95f, 0.425f, 0.365f});
				listEx1ColorValueArrays.Add(new float[]{0.9f, 0.835f, 0.58f});
				listEx1ColorValueArrays.Add(new float[]{0.975f, 0.725f, 0.475f});
				listEx1ColorValueArrays.Add(new float[]{0.975f, 0.975f, 0.975f});
				break;
			case 2:
				maxColorableRends = 2;
				listDftColorValueArrays.Add(new float[]{0.4f, 0.445f, 0.25f});
				listDftColorValueArrays.Add(new float[]{0.4f, 0.445f, 0.25f});
				listEx1ColorValueArrays.Add(new float[]{0.735f, 0.445f, 0.25f});
				listEx1ColorValueArrays.Add(new float[]{0.225f, 0.225f, 0.225f});
				break;
			case 3:
				maxColorableRends = 1;
				listDftColorValueArrays.Add(new float[]{0.6f, 0.4f, 0.255f});
				listEx1ColorValueArrays.Add(new float[]{0.25f, 0.25f, 0.25f});
				break;
			case 4:
				maxColorableRends = 2;
				listDftColorValueArrays.Add(new float[]{0.54f, 0.2f, 0.21f});
				listDftColorValueArrays.Add(new float[]{0.75f, 0.55f, 0.3f});
				listEx1ColorValueArrays.Add(new float[]{0.19f, 0.19f, 0.19f});
				listEx1ColorValueArrays.Add(new float[]{0.19f, 0.19f, 0.19f});
				break;
			case 5:
				maxColorableRends = 2;
				listDftColorValueArrays.Add(new float[]{0.6f, 0.365f, 0.2f});
				listDftColorValueArrays.Add(new float[]{0.95f, 0.85f, 0.38f});
				listEx1ColorValueArrays.Add(new float[]{0.73f, 0.73f, 0.715f});
				listEx1ColorValueArrays.Add(new float[]{0.925f, 0.465f, 0.45f});
				break;
		}
	}

	/// <summary>
	/// Builds a saved-color key; for example, ("Male", 2, 0, "r") gives
	/// "MaleNoHelmetHatInd2PartInd0ColorComp:r". UpdatePlayerPrefs and InitCurrColors must use the
	/// same keys.
	/// </summary>
	private string ColorKey(string _gender, int _chosenNoHelmetHatInd, int _partInd, string _comp){
		return _gender + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + _partInd + "ColorComp:" + _comp;
	}

	/// <summary>
	/// Reads each tinted part's saved color and falls back to the default triple for any component
	/// with no saved value. InitDftColors must run first because it sets maxColorableRends and
	/// supplies those fallbacks.
	/// </summary>
	public void InitCurrColors(int _chosenNoHelmetHatInd, int _maleOrFemale){
		listCurrentColorValueArrays = new List<float[]>();
		for(int i = 0; i < maxColorableRends; i++){
			string gender;
			if(_maleOrFemale == 0){
				gender = "Male";
			}else if(_maleOrFemale == 1){
				gender = "Female";
			}else{
				// A gender value other than 0 or 1 adds no entries, so the list stays empty.
				continue;
			}
			listCurrentColorValueArrays.Add(new float[]{
				PlayerPrefs.GetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "r"), listDftColorValueArrays[i][0]),
				PlayerPrefs.GetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "g"), listDftColorValueArrays[i][1]),
				PlayerPrefs.GetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "b"), listDftColorValueArrays[i][2])
			});
		}
	}

	/// <summary>
	/// Any value other than 0 selects the female sprite set.
	/// </summary>
	public void LoadSprites(int _chosenNoHelmetHatInd, int _maleOrFemale){
		List<Sprite> sprites;
		if(_maleOrFemale == 0){
			sprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHats[_chosenNoHelmetHatInd];
		}else{
			sprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHats[_chosenNoHelmetHatInd];
		}
		// Sprites go to renderers in list order, so the last sprite of a set lands on the shadow
		// renderer at index 3. A set must not hold more sprites than listRends has renderers.
		// Renderers past the set's length keep whatever sprite they had before.
		int rendInd = 0;
		foreach(Sprite sprite in sprites){
			listRends[rendInd].sprite = sprite;
			rendInd++;
		}
	}

	/// <summary>
	/// With maxColorableRends at 2, renderers 0 and 1 take their current colors, and renderer 2 and
	/// the shadow are reset to white.
	/// </summary>
	public void ApplyColors(){
		for(int i = 0; i < maxColorableRends; i++){
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
		for(int i = maxColorableRends; i < listRends.Count; i++){
			listRends[i].color = Color.white;
		}
	}

	public void UpdateNoHelmetHat(int _chosenNoHelmetHatInd, int _maleOrFemale){
		// Clearing first removes leftover sprites when the new hat has fewer parts than the old
		// one.
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetHatInd, _maleOrFemale);
		// Defaults must be rebuilt before current colors, because InitCurrColors reads its part
		// count and fallbacks from them.
		InitDftColors(_chosenNoHelmetHatInd);
		InitCurrColors(_chosenNoHelmetHatInd, _maleOrFemale);
		ApplyColors();
	}

	public void NullifyAllSprites(){
		foreach(SpriteRenderer rend in listRends){
			rend.sprite = null;
		}
	}

	/// <summary>
	/// This changes only the renderers and leaves listCurrentColorValueArrays as it is. The shown
	/// colors are kept only if UpdatePlayerPrefs is called afterwards.
	/// </summary>
	public void SetColorsToDft(){
		for(int i = 0; i < maxColorableRends; i++){
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1f);
		}
	}

	public void SetColorsToEx1(){
		for(int i = 0; i < maxColorableRends; i++){
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Saves the color each renderer shows now, whether it came from the defaults, Ex1 or
	/// ChangeColor. It also records the chosen hat under a key for each gender.
	/// </summary>
	public void UpdatePlayerPrefs(int _chosenNoHelmetHatInd, int _maleOrFemale){
		for(int i = 0; i < maxColorableRends; i++){
			string gender;
			if(_maleOrFemale == 0){
				gender = "Male";
			}else if(_maleOrFemale == 1){
				gender = "Female";
			}else{
				continue;
			}
			PlayerPrefs.SetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "r"), listRends[i].color.r);
			PlayerPrefs.SetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "g"), listRends[i].color.g);
			PlayerPrefs.SetFloat(ColorKey(gender, _chosenNoHelmetHatInd, i, "b"), listRends[i].color.b);
		}
		if(_maleOrFemale == 0){
			PlayerPrefs.SetInt("ChosenNoHelmetHatInd", _chosenNoHelmetHatInd);
		}else if(_maleOrFemale == 1){
			PlayerPrefs.SetInt("ChosenFemaleNoHelmetHatInd", _chosenNoHelmetHatInd);
		}
	}

	public void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue){
		// The previous values start at -1, which no component in the usual 0 to 1 range matches,
		// so the first call always applies its color. Repeated calls with the same three values
		// change nothing.
		if(_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue){
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			listRends[_currentPartInd].color = newColor;
		}
	}

	/// <summary>
	/// The chosen part jumps to 1.5x scale and sorting order 100 so it draws above everything else.
	/// Update then shrinks it back step by step.
	/// </summary>
	public void ScaleToBig(int _currentHatPartInd){
		scale = 1.5f;
		speed = 0.1f;
		currentHatPartInd = _currentHatPartInd;
		scaledToBig = true;
		listRends[_currentHatPartInd].sortingOrder = 100;
		Transform partTransform = listRends[_currentHatPartInd].transform;
		Vector3 newScale = partTransform.localScale;
		newScale.x = scale;
		newScale.y = scale;
		partTransform.localScale = newScale;
	}

	public void ScaleToNormal(int _currentHatPartInd){
		Transform partTransform = listRends[_currentHatPartInd].transform;
		// The part shrinks by speed on each frame and is clamped to no less than 1, so 1.5 becomes
		// 1.4, 1.3 and so on, reaching 1 in about five frames.
		if(!(partTransform.localScale.x <= 1f)){
			Vector3 newScale = partTransform.localScale;
			newScale.x = Mathf.Clamp(partTransform.localScale.x - speed, 1f, scale);
			newScale.y = Mathf.Clamp(partTransform.localScale.y - speed, 1f, scale);
			partTransform.localScale = newScale;
		}else if(listRends[_currentHatPartInd].sortingOrder != listSortingOrders[_currentHatPartInd]){
			int rendInd = 0;
			foreach(SpriteRenderer rend in listRends){
				rend.sortingOrder = listSortingOrders[rendInd];
				rendInd++;
			}
			scaledToBig = false;
		}
	}

	// Update is called once per frame
	void Update(){
		if(scaledToBig){
			ScaleToNormal(currentHatPartInd);
		}
	}

	/// <summary>
	/// The shadow renderer is included, so the whole hat disappears while the helmet is on.
	/// </summary>
	public void Hide(){
		foreach(SpriteRenderer rend in listRends){
			rend.enabled = false;
		}
	}

	public void Show(){
		foreach(SpriteRenderer rend in listRends){
			rend.enabled = true;
		}
	}
}
