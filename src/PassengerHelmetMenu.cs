/*
 * Drives the sprite renderers that draw a passenger's helmet. Init collects the renderers and,
 * when the helmet is on, builds per-head default and alternate palettes and sorting orders, reads
 * saved colors from PlayerPrefs (falling back to those defaults), assigns sprites, then applies
 * colors and sorting orders. Later calls recolor one part, swap whole palettes, save the displayed
 * colors back under keys built from gender, head index and part index, or enlarge one part that
 * Update then shrinks back frame by frame. The renderer list must exist before the other rendering
 * methods run, and InitDftColors must precede InitCurrColors because saved colors fall back to its
 * defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PassengerHelmetMenu : MonoBehaviour
{
	public int maxVariations;
	/// <summary>
	/// Number of child renderers InitRends collects; Awake sets it to 7, matching the seven
	/// sorting-order entries each head defines.
	/// </summary>
	public int maxRends;
	/// <summary>
	/// How many leading renderers take palette colors (3 to 5, set per head in InitDftColors);
	/// renderers past this count are painted white by ApplyColors.
	/// </summary>
	public int maxColorableRends;
	public List<SpriteRenderer> listRends;
	/// <summary>
	/// One RGB triple per colorable part, in renderer order, so entry i colors listRends[i].
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;

	/// <summary>
	/// These start at -1, outside the 0 to 1 color range, so the first ChangeColor call with
	/// ordinary values always applies. Only the last values are kept, not which part received them,
	/// so the same RGB sent to a different part is skipped.
	/// </summary>
	float prevCompValueRed = -1;
	float prevCompValueGreen = -1;
	float prevCompValueBlue = -1;
	Transform passenger;

	public GameObject headWithHelmet;

	/// <summary>
	/// Enlarge-animation state: ScaleToBig sets these and Update feeds them to ScaleToNormal until
	/// scaledToBig is cleared.
	/// </summary>
	public float scale;
	public float speed;
	public int currentHeadPartInd;
	public bool scaledToBig;
	
	virtual public void  Awake (){
		maxRends = 7;
		maxVariations = 5;
	}
		
	virtual public void  Start (){
	}
		
	virtual public void  Init ( int _helmetIsOn ,   int _heads ,   int _chosenHeadInd ,   GameObject _passenger ,   int _maleOrFemale  ){
		// An inactive passenger leaves every field untouched, so later calls rely on an earlier
		// successful Init.
		if(_passenger.activeInHierarchy == false){
			return;
		}
		Transform bikerPos0 = GameObject.Find("BikerPos0").transform;
		Transform bikerPositions = bikerPos0.parent;
		passenger = _passenger.transform; 
		headWithHelmet = passenger.Find("Head").gameObject;

		// Order matters here: renderers first, then default palette, then saved colors that fall
		// back to it, then sprites, colors and sorting orders.
		if(_helmetIsOn != 0){
			InitRends();
			InitDftColors(_chosenHeadInd);
			InitCurrColors(_chosenHeadInd, _maleOrFemale);		
			LoadSprites(_chosenHeadInd, _maleOrFemale);
			ApplyColors();
			ApplySortingOrders();
		}	
		else if (_helmetIsOn == 0){
		 	// With the helmet off the renderers are only gathered and hidden, so ShowHelmet and
		 	// UpdateHelmet still have a list to work on.
		 	InitRends();	 
		}	
	}
		
	virtual public void  InitRends (){
        listRends = new List<SpriteRenderer>();
		SpriteRenderer temp = null;
		for(int i = 0; i < maxRends; i++){			
			// The renderers are the first maxRends children of the passenger's first child; fewer
			// children than that makes GetChild throw.
			temp = (SpriteRenderer) passenger.GetChild(0).transform.GetChild(i).GetComponent(typeof(SpriteRenderer));
			// Each renderer starts empty and hidden; LoadSprites re-enables only those it gives a
			// sprite.
			temp.sprite = null;
			temp.enabled = false;
			listRends.Add(temp);
		}	
	}
		
	virtual public void  InitDftColors ( int _chosenHeadInd  ){
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		listSortingOrders = new List<int>();
		// An index outside 0 to 4 matches no case, so both palettes stay empty and
		// maxColorableRends keeps its previous value.
		switch(_chosenHeadInd){
			// In every case maxColorableRends equals the number of triples added to each palette.
			case 0: maxColorableRends = 4;
				listDftColorValueArrays.Add(new float[]{  0.14f,   0.478f,   0.717f});	 
				listDftColorValueArrays.Add(new float[]{  0.975f,   0.975f,   0.975f});	 
				listDftColorValueArrays.Add(new float[]{  0.14f,   0.478f,   0.717f});	 
				listDftColorValueArrays.Add(new float[]{  0.517f,   0.564f,    0.419f});	


				listEx1ColorValueArrays.Add(new float[]{  0.95f,   0.5f,   0f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.975f,   0.975f,   0.975f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.95f,   0.5f,   0f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.3f,   0.63f,    0.36f});	


				// Seven orders, one per renderer; index 5 gets 20 so that part draws beneath the
				// others at 31 to 33.
				listSortingOrders = new List<int>(new int[] {31, 31, 31, 31, 31, 20, 32});
				break;

			case 1: maxColorableRends = 5;
				listDftColorValueArrays.Add(new float[]{  0.773f,   0.945f,   0.875f});	 
				listDftColorValueArrays.Add(new float[]{  0.68f,   0.7f,   0.2f});	
				listDftColorValueArrays.Add(new float[]{  0.9f,   0.95f,   0.95f});	 
				listDftColorValueArrays.Add(new float[]{  0.9f,   0.7f,   0.3f});	
				listDftColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});

				listEx1ColorValueArrays.Add(new float[]{  0.67f,    0.478f,   0.717f});	
				listEx1ColorValueArrays.Add(new float[]{  0.975f,   0.975f,   0.975f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.04f,   0.478f,   0.717f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.975f,   0.975f,   0.975f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});


				listSortingOrders = new List<int>(new int[] {31, 31, 31, 31, 31, 20, 32});				
				break;

			case 2: maxColorableRends = 5;
				listDftColorValueArrays.Add(new float[]{  1f,   1f,   1f});	 
				listDftColorValueArrays.Add(new float[]{  0.93f,   0.46f,   0.46f});	
				listDftColorValueArrays.Add(new float[]{  0.195f,   0.56f,   0.775f});	
				listDftColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});	
				listDftColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});



				listEx1ColorValueArrays.Add(new float[]{  1f,   1f,   1f});	 
				listEx1ColorValueArrays.Add(new float[]{  0.93f,   0.53f,   0.115f});	
				listEx1ColorValueArrays.Add(new float[]{  0.23f,   0.815f,   0.24f});	
				listEx1ColorValueArrays.Add(new float[]{  0.5f,   0.5f,   0.5f});	
				listEx1ColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});

				 
				listSortingOrders = new List<int>(new int[] {31, 31, 31, 32, 31, 20, 33});
				break;

			
			case 3: maxColorableRends = 3;
				listDftColorValueArrays.Add(new float[]{  0.225f,   0.2f,   0.2f});	 
				listDftColorValueArrays.Add(new float[]{  0.915f,   0.915f,   0.915f});	
				listDftColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});	


				listEx1ColorValueArrays.Add(new float[]{  0.8f,   0.4f,   0.8f});		 			
				listEx1ColorValueArrays.Add(new float[]{  0.915f,   0.915f,   0.915f});	
				listEx1ColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f});	

				 
				listSortingOrders = new List<int>(new int[] {31, 31, 31, 31, 31, 20, 32});
				break;

			
			case 4: maxColorableRends = 5;
				listDftColorValueArrays.Add(new float[]{  1f,   1f,   1f	});	 
				listDftColorValueArrays.Add(new float[]{  0.735f,   0.125f,   0f	});	
				listDftColorValueArrays.Add(new float[]{  0.15f,   0.15f,    0.15f});	
				listDftColorValueArrays.Add(new float[]{  0.6f,   0.6f,   0.6f	});	
				listDftColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f	});	


				listEx1ColorValueArrays.Add(new float[]{  0.95f,   0.95f,   0.4f});		 			
				listEx1ColorValueArrays.Add(new float[]{  0.1f,   0.1f,   0.1f});	
				listEx1ColorValueArrays.Add(new float[]{  0.1f,   0.1f,   0.1f});	
				listEx1ColorValueArrays.Add(new float[]{  0.6f,   0.6f,   0.6f	});	
				listEx1ColorValueArrays.Add(new float[]{  0.815f,   0.585f,   0.585f	});	

				listSortingOrders = new List<int>(new int[] {31, 31, 31, 32, 31, 20, 33});
				break;			
		}
	}
		
	virtual public void  InitCurrColors ( int _chosenHeadInd ,   int _maleOrFemale  ){
		listCurrentColorValueArrays = new List<float[]>();
		int i = 0;
		// Keys join gender, head index, part index and channel: female, head 2, part 3, red reads
		// "FemalePassengerHeadInd2HeadPartInd3ColorComp:r". A missing key yields the matching
		// default component. A gender value other than 0 or 1 adds nothing.
		for(; i < maxColorableRends; i++){			
			if (_maleOrFemale == 0){listCurrentColorValueArrays.Add(new float[]{ PlayerPrefs.GetFloat(("Male" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r"), listDftColorValueArrays[i][0]) , PlayerPrefs.GetFloat(("Male" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g"), listDftColorValueArrays[i][1]) , PlayerPrefs.GetFloat(("Male" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b"), listDftColorValueArrays[i][2])});
			}
			else if (_maleOrFemale == 1){listCurrentColorValueArrays.Add(new float[]{ PlayerPrefs.GetFloat(("Female" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "r"), listDftColorValueArrays[i][0]) , PlayerPrefs.GetFloat(("Female" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "g"), listDftColorValueArrays[i][1]) , PlayerPrefs.GetFloat(("Female" + "PassengerHeadInd" + _chosenHeadInd + "HeadPartInd" + i + "ColorComp:" + "b"), listDftColorValueArrays[i][2])});
			}	
		}
	}	
	
	/// <summary>
	/// The head index arrives as an object and is unboxed to int; int arguments from Init and
	/// UpdateHelmet are boxed on the way in. Gender 0 picks the male set and any other value the
	/// female set.
	/// </summary>
	virtual public void  LoadSprites ( object _chosenHeadInd  ,   int _maleOrFemale  ){
		List<Sprite>helmets = null;
		int helmetInd = 0;

		if(_maleOrFemale == 0){//boy
			helmets = ResourceSprites.Instance.listSpritesMaleHelmets[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_chosenHeadInd)];
		}
		else{
			helmets = ResourceSpritesRiderFemale.Instance.listSpritesFemaleHelmets[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_chosenHeadInd)];
		}
	
		// Sprites fill renderers from index 0 in list order. Renderers past the sprite count keep
		// their prior state: hidden after InitRends, but possibly still enabled with a null
		// sprite, which draws nothing, after NullifyAllSprites.
		foreach(Sprite sprite in helmets){
			listRends[helmetInd].sprite = sprite;		
			listRends[helmetInd].enabled = true;
			helmetInd++;
		}
	}
	
	
	virtual public void  ApplyColors (){
		int i;
		for(i = 0; i < maxColorableRends; i++){
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0] , listCurrentColorValueArrays[i][1] , listCurrentColorValueArrays[i][2], 1f);
		}
		// i carries on from maxColorableRends, so only the uncolored renderers turn white and show
		// their sprites untinted.
		for(; i < listRends.Count; i++){
			listRends[i].color = Color.white;
		}
	}
		
	virtual public void  ApplySortingOrders (){
		int i;
		for(i = 0; i < listSortingOrders.Count; i++){
			listRends[i].sortingOrder = listSortingOrders[i];
		}
	}
		
	/// <summary>
	/// Sprites are cleared before loading so parts the new head lacks show nothing; palettes are
	/// rebuilt before current colors because saved values fall back to them. The renderer list from
	/// Init is reused, not rebuilt.
	/// </summary>
	virtual public void  UpdateHelmet ( int _chosenHeadInd ,   int _maleOrFemale  ){
		NullifyAllSprites();				
		LoadSprites(_chosenHeadInd, _maleOrFemale);
		InitDftColors(_chosenHeadInd);
		InitCurrColors(_chosenHeadInd, _maleOrFemale);		
		ApplyColors();
		ApplySortingOrders();
	}	
	
	virtual public void  NullifyAllSprites (){
		foreach(SpriteRenderer rend in listRends){
			rend.sprite = null;
		}	
	}
	
	virtual public void  ChangeColor ( int _currentXPartInd ,   float _compValueRed ,   float _compValueGreen ,   float _compValueBlue  ){
		//prevent from overriding the same color
		if(_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue){
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color currentHeadPartColor = new Color();
			currentHeadPartColor = new Color(_compValueRed , _compValueGreen , _compValueBlue, 1f);
			// Only the renderer changes; the color persists only when UpdatePlayerPrefs later
			// reads it back from the renderer.
			listRends[_currentXPartInd].color = currentHeadPartColor;
		}
	}
		
	virtual public void  SetColorsToDft (){		
		int i;
		for(i = 0; i < maxColorableRends; i++){
			// Shows the defaults without touching listCurrentColorValueArrays; saving afterwards
			// stores these displayed values.
			listRends[i].color = new Color(listDftColorValueArrays[i][0] , listDftColorValueArrays[i][1] , listDftColorValueArrays[i][2], 1f);
		}
	}
	
	virtual public void  SetColorsToEx1 (){
		int i;
		for(i = 0; i < maxColorableRends; i++){
			// Same as SetColorsToDft but with the alternate palette.
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0] , listEx1ColorValueArrays[i][1] , listEx1ColorValueArrays[i][2], 1f);
		}
	}	
	
	/// <summary>
	/// Writes the colors the renderers display, not the stored arrays, under the same keys
	/// InitCurrColors reads, so a later load restores exactly what was shown.
	/// </summary>
	virtual public void  UpdatePlayerPrefs ( int _chosenPassengerHeadInd ,   int _maleOrFemale  ){
	    int i;
		for(i = 0; i < maxColorableRends; i++){			
			if (_maleOrFemale == 0){
				PlayerPrefs.SetFloat(("Male" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "r"), listRends[i].color.r);
			    PlayerPrefs.SetFloat(("Male" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "g"), listRends[i].color.g);
			    PlayerPrefs.SetFloat(("Male" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "b"), listRends[i].color.b);
			}
			else if (_maleOrFemale == 1){
				PlayerPrefs.SetFloat(("Female" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "r"), listRends[i].color.r);
			    PlayerPrefs.SetFloat(("Female" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "g"), listRends[i].color.g);
			    PlayerPrefs.SetFloat(("Female" + "PassengerHeadInd" + _chosenPassengerHeadInd + "HeadPartInd" + i + "ColorComp:" + "b"), listRends[i].color.b);
			}
	    }
	    // The chosen head is remembered under a separate key per gender.
	    if(_maleOrFemale == 0){
			PlayerPrefs.SetInt("ChosenPassengerHead",_chosenPassengerHeadInd);
	    }
	    else if(_maleOrFemale == 1){
			PlayerPrefs.SetInt("ChosenFemalePassengerHead",_chosenPassengerHeadInd);
	    }
	}
	
	//scale / anim one rend with index 
	virtual public void  ScaleToBig ( int _currentHeadPartInd  ){
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		// Order 100 lifts the part above every per-head order (at most 33) while it is enlarged.
		listRends[_currentHeadPartInd].sortingOrder = 100;
		Vector3 bigScale = listRends[_currentHeadPartInd].transform.localScale;
		bigScale.x = scale;
		bigScale.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = bigScale;
	}
		
	virtual public void  ScaleToNormal ( int _currentHeadPartInd  ){
		// Each frame removes speed from x and y: 1.5 becomes 1.4, 1.3 and so on, and the clamp
		// stops it at exactly 1 so the next branch can be reached.
		if(listRends[_currentHeadPartInd].transform.localScale.x > 1f){
			Vector3 newScale = listRends[_currentHeadPartInd].transform.localScale;
			newScale.x = Mathf.Clamp(newScale.x - speed ,  1f,  scale);
			newScale.y = Mathf.Clamp(newScale.y - speed ,  1f,  scale);	
			listRends[_currentHeadPartInd].transform.localScale = newScale;
		}
		else if(listRends[_currentHeadPartInd].sortingOrder != listSortingOrders[_currentHeadPartInd]){		
			int i = 0;
			foreach(SpriteRenderer rend in listRends){
				rend.sortingOrder = listSortingOrders[i];
				i++;
			}
			scaledToBig = false;
		}
	}
		
	virtual public  void Update (){
		// Each frame while scaledToBig is set advances the shrink one step until ScaleToNormal
		// clears the flag.
		if(scaledToBig)
			ScaleToNormal(currentHeadPartInd);
			

	}
	
	virtual public void  HideHelmet (){
		foreach(SpriteRenderer rend in listRends){
				// Disabling hides the parts without clearing their sprites, so ShowHelmet brings
				// them back unchanged.
				rend.enabled = false;
		}
	}
	
	virtual public void  ShowHelmet (){
		foreach(SpriteRenderer rend in listRends){
				// Enables all renderers, including those with no sprite, which still draw nothing.
				rend.enabled = true;
		}
	}

	virtual public bool  IsHelmetHidden (){
		bool helmetIsEnabled = true;
		if(listRends[0].enabled == helmetIsEnabled){
			return false;
		}
		else{
			return true;
		}
	}

	virtual public void  Main (){
        
	}
}
