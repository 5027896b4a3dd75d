/*
 * Builds, tints and layers the helmet sprites for each rider position, one list of head renderers
 * per position. Init calls InitHelmet once per position, and InitHelmet runs a fixed sequence.
 * First it collects the Head child renderers. InitDftColors then picks the per-style defaults,
 * colorable count and sorting orders. InitCurrColors turns those into saved or default colors, and
 * LoadColorableSprites assigns the sprites. InitDftColors must run before InitCurrColors, because
 * the latter reads maxColorableRends and the default arrays. DisablePosRend and EnablePosRend
 * later toggle a whole position by its index in listOfListRends.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DriverHelmetTrack : MonoBehaviour {
	
	//variation: corresponds to helmet styles
	//colorableParts: meaning helmet parts of PNG file that can be colored
	
	public int maxVariations;
	
	/// <summary>
	/// Forced to 7 in Awake, overriding any inspector value; InitHelmet reads this many Head
	/// children, matching the seven entries of every sorting-order array.
	/// </summary>
	public int maxRends; //= 7
	/// <summary>
	/// Set per helmet style by InitDftColors; only the first this-many renderers are tinted, and it
	/// is also the number of color entries per list.
	/// </summary>
	public int maxColorableRends; // I name it 'colorable' because these variables 
							// determine the number of sprite components that can be colored in helmets
	
	public List<List<SpriteRenderer>> listOfListRends;
	public List<SpriteRenderer> listRends;
	
	/// <summary>
	/// One RGB triple per colorable part, each component in 0..1, in the same order as the
	/// renderers they tint.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	/// <summary>
	/// Alternative palette filled alongside the defaults with the same count and order.
	/// </summary>
	public List<float[]> listEx1ColorValueArrays;
	
	/// <summary>
	/// Colors actually applied: the saved PlayerPrefs value per component, or the default when none
	/// is stored.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	
	
	// ORDER of how to display on layer on top
	public List<int> listSortingOrders;

	
	
	/// <summary>
	/// Runs before Init so maxRends is already 7 when InitHelmet loops over the Head children.
	/// </summary>
	public virtual void Awake() {
		maxRends  = 7;
	}
	
	public virtual void Start() {
		
	}
	
	/// <summary>
	/// Builds lists only for bicycle and motorbike levels, then keeps only position 0 active; with
	/// _helmetIsOn equal to 0, position 0 is hidden as well.
	/// </summary>
	public virtual void Init(int _helmetIsOn, int _chosenHeadInd, int _maleOrFemale, VehicleType _vehicleType, int _maxDriverPos)
	{
		listOfListRends = new List<List<SpriteRenderer>>();
		
		// if it is BicycleLvl, disable the helmet rends of every position but the first
		if(_vehicleType == VehicleType.Bicycle)
		{
			for(int i=0; i<_maxDriverPos; i++)
				listOfListRends.Add( InitHelmet(_chosenHeadInd, i, _maleOrFemale) );
			
			// Starts at 1 so the first rider keeps its helmet; for example _maxDriverPos 3
			// deactivates positions 1 and 2.
			for(int j=1; j<_maxDriverPos; j++)
			{
				foreach(SpriteRenderer g in listOfListRends[j])  { g.gameObject.SetActive(false); }
			}
		}
		// if it is MotorbikeLvl, disable the helmet rends of every position but the first
		else if(_vehicleType == VehicleType.Motorbike)
		{
			for(int i=0; i<_maxDriverPos; i++)
				listOfListRends.Add( InitHelmet(_chosenHeadInd, i, _maleOrFemale) );
			
			for(int j=1; j<_maxDriverPos; j++)
			{
				foreach(SpriteRenderer g in listOfListRends[j])  { g.gameObject.SetActive(false); }
			}
		}
		
		if(_helmetIsOn==0)	{
			foreach(SpriteRenderer g in listOfListRends[0]) { g.gameObject.SetActive(false); }
			}
		}
	
	
	public virtual List<SpriteRenderer> InitHelmet(int _chosenHeadInd, int _driverPosInd, int _maleOrFemale)
	{
		int _helmetInd = _chosenHeadInd;
		
		Transform g; GameObject r;
		List<SpriteRenderer> _listRends = new List<SpriteRenderer>();
		SpriteRenderer cSpriteRend = null;
			
		// Looks up the scene object by name, e.g. position 1 gives "BikerPos1"; Head must be its
		// direct child.
		g = GameObject.Find("BikerPos"+_driverPosInd).transform;
		r = g.Find("Head").gameObject;
		
		// Head needs at least maxRends children, each with a SpriteRenderer; all start disabled so
		// only those given a sprite later become visible.
		for(int i=0; i<maxRends; i++) {
			cSpriteRend = (SpriteRenderer)r.transform.GetChild(i).GetComponent(typeof(SpriteRenderer));
			cSpriteRend.enabled = false;
			_listRends.Add(cSpriteRend);
			}
		
		// Resets maxColorableRends and the default colors that InitCurrColors reads next.
		InitDftColors(_helmetInd);
				
		InitCurrColors(_helmetInd, _maleOrFemale);
		
		LoadColorableSprites(_chosenHeadInd, _maleOrFemale, _listRends);

		// Tints only the leading colorable renderers with alpha fixed at 1; for style 3 renderers
		// 0 to 2 are tinted and 3 to 6 keep their existing color.
		for(int i=0; i<maxColorableRends; i++)
			_listRends[i].color = new Color(	listCurrentColorValueArrays[i][0], 
											listCurrentColorValueArrays[i][1], 
											listCurrentColorValueArrays[i][2], 
											1f);
		
		// 21 = head-white with eyes, // 22 = colorable part, // 23 = steering
		// 10 = hair
		// Set sorting orders on how the helmet rends will be displayed
		for(int i=0; i<listSortingOrders.Count; i++)
			_listRends[i].sortingOrder = listSortingOrders[i];
		
		
		return _listRends;
	}
	
	/// <summary>
	/// Sprite n of the chosen style goes to renderer n and enables it; renderers past the sprite
	/// count stay disabled from InitHelmet.
	/// </summary>
	public virtual void LoadColorableSprites(int _chosenHeadInd, int _maleOrFemale, List<SpriteRenderer> _listHelmetRends)
	{	
		// According to _maleOrFemale, load helmet sprites for colorable Rends	
		List<Sprite> listSpritesHelmet = null;
		int spriteNum = 0;
		// 0 selects the male sprite set; any other value selects the female set.
		if(_maleOrFemale == 0)
			listSpritesHelmet = ResourceSprites.Instance.listSpritesMaleHelmets[_chosenHeadInd];
		else
			listSpritesHelmet = ResourceSpritesRiderFemale.Instance.listSpritesFemaleHelmets[_chosenHeadInd];
		
		foreach(Sprite sprite in listSpritesHelmet)
		{
			_listHelmetRends[spriteNum].sprite = sprite;
			
			_listHelmetRends[spriteNum].enabled = true;
			spriteNum++;
		}

	}

	
	/// <summary>
	/// Rebuilds all three lists on every call; a style outside 0 to 4 leaves them empty and keeps
	/// the previous maxColorableRends.
	/// </summary>
	public virtual void InitDftColors(int _chosenHeadInd) 
	{
		listDftColorValueArrays   = new List<float[]>();
		listEx1ColorValueArrays   = new List<float[]>();
		
		listSortingOrders	  = new List<int>();
		
		int chosenHeadInd = _chosenHeadInd;
		
		if(chosenHeadInd==0) {
			
			maxColorableRends = 4;
			listDftColorValueArrays.Add( new float[3]{0.14f, 0.478f, 0.717f});
			listDftColorValueArrays.Add( new float[3]{0.975f, 0.975f, 0.975f});
			listDftColorValueArrays.Add( new float[3]{0.14f, 0.478f, 0.717f});
			listDftColorValueArrays.Add( new float[3]{0.517f, 0.564f, 0.419f});

			listEx1ColorValueArrays.Add( new float[3]{0.95f, 0.5f, 0});
			listEx1ColorValueArrays.Add( new float[3]{0.975f, 0.975f, 0.975f});
			listEx1ColorValueArrays.Add( new float[3]{0.95f, 0.5f, 0});
			listEx1ColorValueArrays.Add( new float[3]{0.3f, 0.63f, 0.36f});
			
			// Per the sorting comments above, the 10 at index 5 puts that renderer behind the
			// others, and the 22 at index 6 puts that one on top.
			listSortingOrders = new List<int>( new int[7]{21, 21, 21, 21, 21, 10, 22} );
		}
		else if(chosenHeadInd==1) {
			maxColorableRends = 5;
			listDftColorValueArrays.Add( new float[3]{0.773f, 0.945f, 0.875f});
			listDftColorValueArrays.Add( new float[3]{0.68f, 0.7f, 0.2f});
			listDftColorValueArrays.Add( new float[3]{0.9f, 0.95f, 0.95f});
			listDftColorValueArrays.Add( new float[3]{0.9f, 0.7f, 0.3f});
			listDftColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});

			listEx1ColorValueArrays.Add( new float[3]{0.67f, 0.478f, 0.717f});
			listEx1ColorValueArrays.Add( new float[3]{0.975f, 0.975f, 0.975f});
			listEx1ColorValueArrays.Add( new float[3]{0.04f, 0.478f, 0.717f});
			listEx1ColorValueArrays.Add( new float[3]{0.975f, 0.975f, 0.975f});
			listEx1ColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>( new int[7]{21, 21, 21, 21, 21, 10, 22} );
		}
		else if(chosenHeadInd==2) {
			maxColorableRends = 5;
			listDftColorValueArrays.Add( new float[3]{1f, 1f, 1f});
			listDftColorValueArrays.Add( new float[3]{0.93f, 0.46f, 0.46f});
			listDftColorValueArrays.Add( new float[3]{0.195f, 0.56f, 0.775f});
			listDftColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			listDftColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});

			listEx1ColorValueArrays.Add( new float[3]{1f, 1f, 1f});
			listEx1ColorValueArrays.Add( new float[3]{0.93f, 0.53f, 0.115f});
			listEx1ColorValueArrays.Add( new float[3]{0.23f, 0.815f, 0.24f});
			listEx1ColorValueArrays.Add( new float[3]{0.5f, 0.5f, 0.5f});
			listEx1ColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			// Unlike styles 0, 1 and 3, this style raises renderer 3 to 22 and the last renderer
			// to 23.
			listSortingOrders = new List<int>( new int[7]{21, 21, 21, 22, 21, 10, 23} );
		}
		else if(chosenHeadInd==3) {
			maxColorableRends = 3;
			listDftColorValueArrays.Add( new float[3]{0.225f, 0.2f, 0.2f});
			listDftColorValueArrays.Add( new float[3]{0.915f, 0.915f, 0.915f});
			listDftColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			listEx1ColorValueArrays.Add( new float[3]{0.8f, 0.4f, 0.8f});
			listEx1ColorValueArrays.Add( new float[3]{0.915f, 0.915f, 0.915f});
			listEx1ColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>( new int[7]{21, 21, 21, 21, 21, 10, 22} );
		}
		else if(chosenHeadInd==4) {
			maxColorableRends = 5;
			listDftColorValueArrays.Add( new float[3]{1f, 1f, 1f});
			listDftColorValueArrays.Add( new float[3]{0.735f, 0.125f, 0});
			listDftColorValueArrays.Add( new float[3]{0.15f, 0.15f, 0.15f});
			listDftColorValueArrays.Add( new float[3]{0.6f, 0.6f, 0.6f});
			listDftColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			listEx1ColorValueArrays.Add( new float[3]{0.95f, 0.95f, 0.4f});
			listEx1ColorValueArrays.Add( new float[3]{0.1f, 0.1f, 0.1f});
			listEx1ColorValueArrays.Add( new float[3]{0.1f, 0.1f, 0.1f});
			listEx1ColorValueArrays.Add( new float[3]{0.6f, 0.6f, 0.6f});
			listEx1ColorValueArrays.Add( new float[3]{0.815f, 0.585f, 0.585f});
			
			listSortingOrders = new List<int>( new int[7]{21, 21, 21, 22, 21, 10, 23} );
		}
		
		
	}
	
	
	/// <summary>
	/// Keys combine gender, style and part, e.g. "MaleHeadInd2HeadPartInd0ColorComp:r"; a missing
	/// key returns the matching default. Only _maleOrFemale 0 or 1 adds entries.
	/// </summary>
	public virtual void InitCurrColors(int _chosenHeadInd, int _maleOrFemale) 
	{
		listCurrentColorValueArrays = new List<float[]>();
		
		for(int i=0; i<maxColorableRends; i++)
		{
			if(_maleOrFemale == 0)
			listCurrentColorValueArrays.Add( new float[3]{PlayerPrefs.GetFloat("Male"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:r",
															listDftColorValueArrays[i][0]),
													  PlayerPrefs.GetFloat("Male"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:g",
															listDftColorValueArrays[i][1]),
													  PlayerPrefs.GetFloat("Male"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:b",
															listDftColorValueArrays[i][2])} );
			else if(_maleOrFemale == 1)                                         					  
			listCurrentColorValueArrays.Add( new float[3]{PlayerPrefs.GetFloat("Female"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:r",
															listDftColorValueArrays[i][0]),
													  PlayerPrefs.GetFloat("Female"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:g",
															listDftColorValueArrays[i][1]),
													  PlayerPrefs.GetFloat("Female"+"HeadInd"+_chosenHeadInd+"HeadPartInd"+i+"ColorComp:b",
															listDftColorValueArrays[i][2])} );
		}
		
	}

	

	/// <summary>
	/// Deactivates the game objects rather than the renderers, so the enabled flags set by
	/// LoadColorableSprites are kept for re-enabling.
	/// </summary>
	public virtual void DisablePosRend(int _driverPosInd) {
		foreach(SpriteRenderer currRend in this.listOfListRends[_driverPosInd])
		{
			currRend.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Reactivates all seven objects of the position; renderers that never got a sprite stay
	/// disabled and so remain invisible.
	/// </summary>
	public virtual void EnablePosRend(int _driverPosInd) {
		foreach(SpriteRenderer currRend in this.listOfListRends[_driverPosInd])
		{
			currRend.gameObject.SetActive(true);
		}
	}
	
}
