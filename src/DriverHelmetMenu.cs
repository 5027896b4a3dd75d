/*
 * Manages the layered helmet sprites on the driver's head in a customisation menu. Init finds the
 * head object and collects seven child SpriteRenderers. It then builds default and alternate
 * colour presets and sorting orders for the chosen helmet, and loads saved colours from
 * PlayerPrefs, falling back to the defaults. When the helmet is on, it loads the helmet's sprites,
 * tints them and sets their draw order; UpdateHelmet repeats that sequence for a newly picked
 * helmet. ChangeColor and the preset setters tint renderers directly, and UpdatePlayerPrefs saves
 * whatever tints the renderers show. ScaleToBig enlarges one part and puts it on top, and Update
 * shrinks it back frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DriverHelmetMenu : MonoBehaviour {
	
	public int maxVariations;
	/// <summary>
	/// Number of children under Head that InitRends collects, in child order, so Head needs at
	/// least this many children.
	/// </summary>
	public int maxRends;
	/// <summary>
	/// Set per helmet by InitDftColors; only renderers 0 to this count minus one take stored or
	/// preset colours, and the rest are kept white.
	/// </summary>
	public int maxColorableRends;
	
	/// <summary>
	/// A renderer's index here is shared with the colour lists and listSortingOrders.
	/// </summary>
	public List<SpriteRenderer> listRends;
	/// <summary>
	/// Each entry is an {r, g, b} array in the 0–1 range, one per colourable part.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	
	/// <summary>
	/// Working colours read from PlayerPrefs and used only by ApplyColors; ChangeColor and the
	/// preset setters do not update it.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	
	/// <summary>
	/// One entry per renderer; index 5 at 10 draws behind the others and the last entry draws on
	/// top.
	/// </summary>
	public List<int> listSortingOrders;
	
	/// <summary>
	/// The -1 start values differ from any component in 0–1, so the first ChangeColor call always
	/// applies. The cache is shared by all parts, so a call for another part with the same three
	/// values changes nothing.
	/// </summary>
	private float prevCompValueRed = -1;
	private float prevCompValueGreen = -1;
	private float prevCompValueBlue = -1;
	
	private Transform driver;
	
	public GameObject headWithHelmet;
	
	/// <summary>
	/// ScaleToBig sets scale to 1.5 and speed to 0.1, the amount ScaleToNormal removes from each
	/// axis per frame.
	/// </summary>
	public float scale;
	public float speed;
	
	public int currentHeadPartInd;
	
	/// <summary>
	/// Set by ScaleToBig; while true, Update calls ScaleToNormal every frame until the sorting
	/// orders have been restored.
	/// </summary>
	public bool scaledToBig;

	// Use this for initialization
	new public void Awake(){
		maxRends = 7;
		maxVariations = 5;
	}		  
	new public void Start () {
	
	}
	/// <summary>
	/// InitDftColors must run before InitCurrColors because it sets maxColorableRends and supplies
	/// the fallback colours. When _helmetIsOn is 0, the lists are still built but the renderers
	/// stay disabled with no sprites.
	/// </summary>
	public void Init (int _helmetIsOn, int _chosenHeadInd, int _maleOrFemale) {
		// Needs a scene object named BikerPos0 with a child named Head; otherwise GameObject.Find
		// or Transform.Find returns null and the next access throws.
		driver = GameObject.Find("BikerPos0").transform;
		headWithHelmet = driver.Find("Head").gameObject;
				
		InitRends();
		InitDftColors(_chosenHeadInd);
		InitCurrColors(_chosenHeadInd, _maleOrFemale);
		
		if (_helmetIsOn != 0) {
			LoadSprites(_chosenHeadInd, _maleOrFemale);
			ApplyColors();
			ApplySortingOrders();
		}
	}
	/// <summary>
	/// Each renderer is disabled here and is shown again only by LoadSprites or ShowHelmet.
	/// </summary>
	public void InitRends () {
		listRends = new List<SpriteRenderer>();
		
		SpriteRenderer rend = null;
		for(int i = 0; i < maxRends; i++){
			// Throws if Head has fewer than maxRends children or if a child lacks a
			// SpriteRenderer.
			rend = (SpriteRenderer)headWithHelmet.transform.GetChild(i).GetComponent(typeof(SpriteRenderer));
			rend.enabled = false;
			listRends.Add(rend);
		}
	}
	/// <summary>
	/// Only head indices 0–4 are recognised. Any other value leaves all three lists empty and keeps
	/// the previous maxColorableRends.
	/// </summary>
	public void InitDftColors (int _chosenHeadInd) {
		listDftColorValueArrays = new List<float[]>();
		
		listEx1ColorValueArrays = new List<float[]>();
		
		listSortingOrders = new List<int>();
		
		// RetroDarkRed
		if (_chosenHeadInd == 0) {
			
			maxColorableRends = 4;
			
			listDftColorValueArrays.Add(new float[] {0.14f, 0.478f, 0.717f});
			listDftColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});
			listDftColorValueArrays.Add(new float[] {0.14f, 0.478f, 0.717f});
			listDftColorValueArrays.Add(new float[] {0.517f, 0.564f, 0.419f});
			
			
			
			listEx1ColorValueArrays.Add(new float[] {0.95f, 0.5f, 0.0f});
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});
			listEx1ColorValueArrays.Add(new float[] {0.95f, 0.5f, 0.0f});
			listEx1ColorValueArrays.Add(new float[] {0.3f, 0.63f, 0.36f});

			
			
			// Seven entries, one for each renderer collected by InitRends.
			listSortingOrders = new List<int>(new int[]{21, 21, 21, 21, 21, 10, 22} );
	
		}
		// Zero
		else if (_chosenHeadInd == 1){
			
			maxColorableRends = 5;
			
			listDftColorValueArrays.Add(new float[] {0.773f, 0.945f, 0.875f});
			listDftColorValueArrays.Add(new float[] {0.68f, 0.7f, 0.2f});        
			listDftColorValueArrays.Add(new float[] {0.9f, 0.95f, 0.95f});            
			listDftColorValueArrays.Add(new float[] {0.9f, 0.7f, 0.3f});            
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			
			listEx1ColorValueArrays.Add(new float[] {0.67f, 0.478f, 0.717f});    
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});    
			listEx1ColorValueArrays.Add(new float[] {0.04f, 0.478f, 0.717f});          
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});             
			listEx1ColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>(new int[]{21, 21, 21, 21, 21, 10, 22} );  
		
		}
		// Retro
		else if (_chosenHeadInd == 2){
			
			maxColorableRends = 5;
			
			listDftColorValueArrays.Add(new float[] {1.000f, 1.000f, 1.000f});
			listDftColorValueArrays.Add(new float[] {0.930f, 0.460f, 0.460f});            
			listDftColorValueArrays.Add(new float[] {0.195f, 0.560f, 0.775f});            
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});  
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});            
			
			listEx1ColorValueArrays.Add(new float[] {1.000f, 1.000f, 1.000f});
			listEx1ColorValueArrays.Add(new float[] {0.93f, 0.53f, 0.115f});            
			listEx1ColorValueArrays.Add(new float[] {0.23f, 0.815f, 0.24f});            
			listEx1ColorValueArrays.Add(new float[] {0.5f, 0.5f, 0.5f});            
			listEx1ColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			
			// Retro and Jason raise part 3 to 22 and the last part to 23, so part 3 draws above
			// its neighbours.
			listSortingOrders = new List<int>(new int[]{21, 21, 21, 22, 21, 10, 23} );  
		}
		// Flappers
		else if (_chosenHeadInd == 3) {
			
			maxColorableRends = 3;
			
			listDftColorValueArrays.Add(new float[] {0.225f, 0.2f, 0.2f});
			listDftColorValueArrays.Add(new float[] {0.915f, 0.915f, 0.915f});        
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});            
			
			listEx1ColorValueArrays.Add(new float[] {0.8f, 0.4f, 0.8f});
			listEx1ColorValueArrays.Add(new float[] {0.915f, 0.915f, 0.915f});            
			listEx1ColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>(new int[]{21, 21, 21, 21, 21, 10, 22} );  
		}
		// Jason
		else if (_chosenHeadInd == 4) {
			
			maxColorableRends = 5;
			
			// Color1,2,3,4 = helmetParts (with sunglasses),
			// Color5 = hairJason!
			
			listDftColorValueArrays.Add(new float[] {1.000f, 1.000f, 1.000f});
			listDftColorValueArrays.Add(new float[] {0.735f, 0.125f, 0.0f});            
			listDftColorValueArrays.Add(new float[] {0.150f, 0.150f, 0.150f});            
			listDftColorValueArrays.Add(new float[] {0.600f, 0.600f, 0.600f});            
			listDftColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});               
			
			listEx1ColorValueArrays.Add(new float[] {0.950f, 0.950f, 0.400f});
			listEx1ColorValueArrays.Add(new float[] {0.1f, 0.1f, 0.1f});            
			listEx1ColorValueArrays.Add(new float[] {0.1f, 0.1f, 0.1f});            
			listEx1ColorValueArrays.Add(new float[] {0.6f, 0.6f, 0.6f});            
			listEx1ColorValueArrays.Add(new float[] {0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>(new int[]{21, 21, 21, 22, 21, 10, 23} );  
		}
	}
	
	/// <summary>
	/// Keys combine gender, head and part. For example, a male with head 2, part 3, red uses
	/// "MaleHeadInd2HeadPartInd3ColorComp:r", and a missing key yields that part's default. A
	/// gender value other than 0 or 1 adds nothing.
	/// </summary>
	public void InitCurrColors (int _chosenHeadInd, int _maleOrFemale) {
		
		listCurrentColorValueArrays = new List<float[]>();
		
		// Parts from maxColorableRends up to maxRends keep no stored colour; ApplyColors resets
		// their tint to white and the preset setters leave it alone.
		for (int i = 0; i < maxColorableRends; i++) {
			if (_maleOrFemale == 0) {
									listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r" , listDftColorValueArrays[i][0]),
																     			 PlayerPrefs.GetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g" , listDftColorValueArrays[i][1]),
																     			 PlayerPrefs.GetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b" , listDftColorValueArrays[i][2])});
			}
			else if (_maleOrFemale == 1) {
									listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r" , listDftColorValueArrays[i][0]),
															     			 	 PlayerPrefs.GetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g" , listDftColorValueArrays[i][1]),
															     			 	 PlayerPrefs.GetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b" , listDftColorValueArrays[i][2])});
			}
		}
	}
	/// <summary>
	/// Sprite n goes to renderer n and enables it, so the helmet's sprite list must not be longer
	/// than listRends. Renderers past the list's length keep their previous sprite and enabled
	/// state.
	/// </summary>
	public void LoadSprites(int _chosenHeadInd, int _maleOrFemale /* 0-m | 1-f*/) {
		// Loading the helmet spriteList
		
		List<Sprite> listHelmet = null;
		int i = 0;
		// Any gender value other than 0 selects the female list.
		if (_maleOrFemale == 0) listHelmet = ResourceSprites.Instance.listSpritesMaleHelmets[_chosenHeadInd];
		else listHelmet = ResourceSpritesRiderFemale.Instance.listSpritesFemaleHelmets[_chosenHeadInd];
		foreach (Sprite _sprite in listHelmet) {
			listRends[i].sprite = _sprite;	
			i++;
			// i has already been incremented, so i - 1 is the renderer just given a sprite.
			listRends[i - 1].enabled = true;
		}
		
	}
	/// <summary>
	/// Reads listCurrentColorValueArrays, so InitCurrColors must have run with the same helmet;
	/// alpha is fixed at 1.
	/// </summary>
	public void ApplyColors () {
		for (int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1.0f);
		}
		// Resets the remaining renderers so a tint from the previous helmet does not stay on them.
		for (int i = maxColorableRends; i < listRends.Count; i++) {
			listRends[i].color = Color.white;
		}
	}
	/// <summary>
	/// Loops over the sorting list's length, so an empty list from an unrecognised helmet changes
	/// nothing.
	/// </summary>
	public void ApplySortingOrders () {
		for (int i = 0; i < listSortingOrders.Count; i++) {
			listRends[i].sortingOrder = listSortingOrders[i];
		}
	}
	/// <summary>
	/// Clearing the sprites first means renderers that the new helmet does not supply show no
	/// leftover sprite.
	/// </summary>
	public void UpdateHelmet (int _chosenHeadInd, int _maleOrFemale) {
		NullifyAllSprites();
		LoadSprites(_chosenHeadInd, _maleOrFemale);
		InitDftColors(_chosenHeadInd);
		InitCurrColors(_chosenHeadInd, _maleOrFemale);
		ApplyColors();
		ApplySortingOrders();
	}
	public void NullifyAllSprites () {
		foreach (SpriteRenderer rend in listRends) {
			rend.sprite = null;
		}
		
	}
	/// <summary>
	/// Changes only the renderer's tint. The working list and PlayerPrefs keep the old values until
	/// UpdatePlayerPrefs reads the renderers. For example, calling with (0.5, 0.2, 0.2) twice skips
	/// the second call.
	/// </summary>
	public void ChangeColor (int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue) {
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue) {
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			var newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1.0f);
			listRends[_currentPartInd].color = newColor;	
		}
	}
	/// <summary>
	/// Like SetColorsToEx1, this tints renderers only; the preset is saved only if
	/// UpdatePlayerPrefs is called afterwards.
	/// </summary>
	public void SetColorsToDft () {
		for (int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1.0f);
		}
	}	
	public void SetColorsToEx1 () {
		for (int i = 0; i < maxColorableRends; i++) {
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1.0f);
		}
	}
	/// <summary>
	/// Saves the colours the renderers show, so ChangeColor and preset results are saved under the
	/// same keys InitCurrColors reads. It also records the chosen head separately for each gender.
	/// </summary>
	public void UpdatePlayerPrefs (int _chosenHeadInd, int _maleOrFemale) {
		
		for (int i = 0; i < maxColorableRends; i++) {
			if (_maleOrFemale == 0) {
				PlayerPrefs.SetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r" , listRends[i].color.r);
				PlayerPrefs.SetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g" , listRends[i].color.g);
				PlayerPrefs.SetFloat("Male" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b" , listRends[i].color.b);
			}
			else if (_maleOrFemale == 1) {
				PlayerPrefs.SetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r" , listRends[i].color.r);
				PlayerPrefs.SetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g" , listRends[i].color.g);
				PlayerPrefs.SetFloat("Female" + "HeadInd" +_chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b" , listRends[i].color.b);
			}
		}
		
		if (_maleOrFemale == 0) PlayerPrefs.SetInt("ChosenHead", _chosenHeadInd);
		else if (_maleOrFemale == 1) PlayerPrefs.SetInt("ChosenFemaleHead", _chosenHeadInd);
	}
	/// <summary>
	/// Sets the part's X and Y scale straight to 1.5 and leaves Z unchanged; sorting order 100 is
	/// above every preset order (at most 23).
	/// </summary>
	public void ScaleToBig (int _currentHeadPartInd) {
		scale = 1.5f;
		speed = 0.1f;
		
		currentHeadPartInd = _currentHeadPartInd;
		
		scaledToBig = true;
		
		// Bring Editing Element to top of view when editing
		listRends[_currentHeadPartInd].sortingOrder = 100;
		
		Vector3 localScale = listRends[_currentHeadPartInd].transform.localScale;
		localScale.x = scale;
		listRends[_currentHeadPartInd].transform.localScale = localScale;
		localScale = listRends[_currentHeadPartInd].transform.localScale;
		localScale.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = localScale;
	}
	/// <summary>
	/// Each call removes speed from both axes, clamped to the range 1 to scale. For example, 1.5
	/// falls to 1.4, 1.3 and so on, reaching 1 in about five frames. On a later call the else
	/// branch restores every renderer's order from listSortingOrders by index.
	/// </summary>
	public void ScaleToNormal (int _currentHeadPartInd) {
		if (listRends[_currentHeadPartInd].transform.localScale.x > 1) {
			float scaleX = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.x - speed, 1f, scale);
			Vector3 localScale = listRends[_currentHeadPartInd].transform.localScale;
			localScale.x = scaleX;
			listRends[_currentHeadPartInd].transform.localScale = localScale;
			
			float scaleY = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.y - speed, 1f, scale);
			localScale = listRends[_currentHeadPartInd].transform.localScale;
			localScale.y = scaleY;
			listRends[_currentHeadPartInd].transform.localScale = localScale;
		}
		else {
			
			// Bring Editing Element to its normal sortingOrder
			if (listRends[_currentHeadPartInd].sortingOrder != listSortingOrders[_currentHeadPartInd]) {
				int i = 0;
				foreach (SpriteRenderer rend in listRends) {
					rend.sortingOrder = listSortingOrders[i];
					i++;
				}
				
				// Cleared only after the orders are restored, which stops Update from calling
				// ScaleToNormal.
				scaledToBig = false;
			}
		}
	}
	new public void Update () {
		if (scaledToBig)
			ScaleToNormal(currentHeadPartInd);
	}
	public void HideHelmet () {
		foreach (SpriteRenderer rend in listRends) {
			rend.enabled = false;
		}
	}
	public void ShowHelmet () {
		foreach (SpriteRenderer rend in listRends) {
			rend.enabled = true;
		}
	}
	public bool IsHelmetHidden () {
		bool result = true;
		// Only renderer 0 is checked, and the result is true when it is disabled.
		return (listRends[0].enabled == result) ? false : true;
	}
}
