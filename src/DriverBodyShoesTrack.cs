/*
 * Builds the shoe sprites for a rider at each riding position, tints them from saved or default
 * colours, and switches which position's shoes are shown. Init calls InitBodyShoes once per
 * position; each call runs InitRends, which creates six renderer objects under that position's
 * shins and replaces the shared listRends, then InitColors, which fills the colour tables, reads
 * saved colours, assigns sprites and tints the shoes. Each returned list is kept in
 * listBodyShoesForAllPos, so after Init the other list fields describe only the last position
 * built. Position 0 stays visible and the others start hidden.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DriverBodyShoesTrack : MonoBehaviour
{
	public int maxVariations;
	
	
	public int maxRends;
	public int maxColorableRends;
	public List<List<SpriteRenderer>> listBodyShoesForAllPos;
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
	public Transform driver;
	public Transform shin1;
	public Transform shin2;
	
	public virtual void Awake()
	{ 
	}
	
	public virtual void Start()
	{ 
	}
	
	/// <summary>
	/// Builds one renderer list per position, 0 to _maxBikerPos - 1; with 3 positions, entries 0 to
	/// 2 are created and 1 and 2 are then hidden. A _maxBikerPos of 0 or less leaves the outer list
	/// empty.
	/// </summary>
	public virtual void Init(int _chosenBodySocksInd, int _maleOrFemale, VehicleType _vehicleType, int _maxBikerPos)
	{ 
		
		listBodyShoesForAllPos = new List<List<SpriteRenderer>>();
		
		for(int _posInd = 0; _posInd < _maxBikerPos; _posInd++)
		{
			listBodyShoesForAllPos.Add(InitBodyShoes(_chosenBodySocksInd, _posInd, _maleOrFemale));
		}
		
		// Starts at 1 so that position 0, whose new objects are active by default, remains the one
		// on screen.
		for(int _posInd = 1; _posInd < _maxBikerPos; _posInd++)
		{
			foreach(SpriteRenderer _rend in listBodyShoesForAllPos[_posInd])
			_rend.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The returned list stays valid for this position because the next InitRends assigns a new
	/// list instead of clearing this one.
	/// </summary>
	public virtual List<SpriteRenderer> InitBodyShoes(int _chosenBodyUpperInd, int _posInd, int _maleOrFemale)
	{ 
		InitRends(_posInd);
		InitColors(_chosenBodyUpperInd, _maleOrFemale);
		return(listRends);
	}
	
	public virtual void InitRends(int _posInd)
	{ 
		// Needs an active scene object named like "BikerPos2" with children "Shin1" and "Shin2";
		// if the object is absent, reading transform on the null result throws.
		Transform _rootTransform = GameObject.Find("BikerPos" + _posInd).transform;
		shin1 = _rootTransform.Find("Shin1");
		shin2 = _rootTransform.Find("Shin2");
		
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		
		GameObject _obj = null;
		GameObject _obj2 = null;
		GameObject _obj3 = null;
		
		// Index layout that LoadSprites and ApplyColors rely on: 0 first shoe, 1 its shadow, 2 its
		// static layer, 3 second shoe, 4 its shadow, 5 its static layer. listSortingOrders records
		// the same values in the same order.
		_obj = new GameObject("shoe1");
		_obj.AddComponent(typeof(SpriteRenderer));
		_obj.transform.parent = shin1.transform;
		_obj.transform.localPosition = Vector3.zero;
		_obj.transform.localRotation = Quaternion.identity;
		// The first shoe draws at 35, with its shadow behind at 20 and its static layer in front
		// at 36. The second shoe's set (9, 1, 10) sits entirely below it.
		_obj.renderer.sortingOrder = 35;
		listSortingOrders.Add(35);
		listRends.Add((SpriteRenderer)_obj.GetComponent(typeof(SpriteRenderer)));
		 	
		_obj2 = new GameObject("shadow");
		_obj2.AddComponent(typeof(SpriteRenderer));
		// Parenting to the shoe with a zero offset makes the shadow and static layer follow the
		// shoe exactly.
		_obj2.transform.parent = _obj.transform;
		_obj2.transform.localPosition = Vector3.zero;
		_obj2.transform.localRotation = Quaternion.identity;
		_obj2.renderer.sortingOrder = 20;
		listSortingOrders.Add(20);
		listRends.Add((SpriteRenderer)_obj2.GetComponent(typeof(SpriteRenderer)));
		
		_obj3 = new GameObject("static");
		_obj3.AddComponent(typeof(SpriteRenderer));
		_obj3.transform.parent = _obj.transform;
		_obj3.transform.localPosition = Vector3.zero;
		_obj3.transform.localRotation = Quaternion.identity;
		_obj3.renderer.sortingOrder = 36;
		listSortingOrders.Add(36);
		listRends.Add((SpriteRenderer)_obj3.GetComponent(typeof(SpriteRenderer)));
		
		_obj = new GameObject("shoe2");
		_obj.AddComponent(typeof(SpriteRenderer));
		_obj.transform.parent = shin2.transform;
		_obj.transform.localPosition = Vector3.zero;
		_obj.transform.localRotation = Quaternion.identity;
		_obj.renderer.sortingOrder = 9;
		listSortingOrders.Add(9);
		listRends.Add((SpriteRenderer)_obj.GetComponent(typeof(SpriteRenderer)));
		 	
		_obj2 = new GameObject("shadow");
		_obj2.AddComponent(typeof(SpriteRenderer));
		_obj2.transform.parent = _obj.transform;
		_obj2.transform.localPosition = Vector3.zero;
		_obj2.transform.localRotation = Quaternion.identity;
		_obj2.renderer.sortingOrder = 1;
		listSortingOrders.Add(1);
		listRends.Add((SpriteRenderer)_obj2.GetComponent(typeof(SpriteRenderer)));
		
		_obj3 = new GameObject("static");
		_obj3.AddComponent(typeof(SpriteRenderer));
		_obj3.transform.parent = _obj.transform;
		_obj3.transform.localPosition = Vector3.zero;
		_obj3.transform.localRotation = Quaternion.identity;
		_obj3.renderer.sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add((SpriteRenderer)_obj3.GetComponent(typeof(SpriteRenderer)));
		
		
		
		
	}
	
	public virtual void InitColors(int _chosenBodyShoesInd, int _maleOrFemale)
	{ 
		InitDftColors(_chosenBodyShoesInd);
		InitCurrColors(_chosenBodyShoesInd, _maleOrFemale);
		LoadSprites(_chosenBodyShoesInd, _maleOrFemale);
		ApplyColors();
	}
	
	/// <summary>
	/// Each known index adds exactly one default and one Ex1 RGB triple and sets one colourable
	/// part. An index outside 0 to 4 leaves both lists empty.
	/// </summary>
	public virtual void InitDftColors(int _chosenBodyShoesInd)
	{ 
		
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		switch(_chosenBodyShoesInd)
		{
		case 0:
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[] {0.95f, 0.95f, 0.95f});
			listEx1ColorValueArrays.Add(new float[] {0.2f, 0.2f, 0.2f});
		} 
			break;
		case 1:
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[] {0.69f, 0.485f, 0.34f});
			listEx1ColorValueArrays.Add(new float[] {0.185f, 0.185f, 0.185f});
		} 
			break;
		case 2:
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[] {0.69f, 0.32f, 0.275f});
			listEx1ColorValueArrays.Add(new float[] {0.225f, 0.225f, 0.225f});
		} 
			break;
		case 3:
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[] {0.565f, 0.4f, 0.265f});
			listEx1ColorValueArrays.Add(new float[] {0.3f, 0.475f, 0.745f});
		} 
			break;
		case 4:
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[] {0.485f, 0.35f, 0.25f});
			listEx1ColorValueArrays.Add(new float[] {0.25f, 0.425f, 0.63f});
		} 
			break;
		}
	}
	
	/// <summary>
	/// Key example: female, shoes 2, part 0, red gives "FemaleBodyShoesInd2PartInd0ColorComp:r". A
	/// missing key falls back to the default component. Only _maleOrFemale values 0 and 1 add
	/// entries.
	/// </summary>
	public virtual void InitCurrColors(int _chosenBodyShoesInd, int _maleOrFemale)
	{ 
		
		listCurrentColorValueArrays = new List<float[]>();
		for(int i = 0; i < maxColorableRends; i++)
		{
			if(_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Male" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Male" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Male" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])});
			}
			else if(_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Female" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Female" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Female" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])});
			}
		}
	}
	
	/// <summary>
	/// Both shoes get the same sprites: element 0 of the chosen shoe's sprite list, plus its shadow
	/// and static sprites. A value of 0 reads from ResourceSprites; any other value reads from
	/// ResourceSpritesRiderFemale.
	/// </summary>
	public virtual void LoadSprites(int _chosenBodyShoesInd, int _maleOrFemale)
	{ 
		if(_maleOrFemale == 0)
		{
			listRends[0].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[_chosenBodyShoesInd][0];
			listRends[1].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[_chosenBodyShoesInd];
			listRends[2].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[_chosenBodyShoesInd];
			listRends[3].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[_chosenBodyShoesInd][0];
			listRends[4].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[_chosenBodyShoesInd];
			listRends[5].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[_chosenBodyShoesInd];
		}
		else
		{
			listRends[0].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[_chosenBodyShoesInd][0];
			listRends[1].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[_chosenBodyShoesInd];
			listRends[2].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[_chosenBodyShoesInd];
			listRends[3].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[_chosenBodyShoesInd][0];
			listRends[4].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[_chosenBodyShoesInd];
			listRends[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[_chosenBodyShoesInd];
		}
	}
	
	/// <summary>
	/// Only the two shoe renderers, 0 and 3, are tinted, both with colourable part 0 at full alpha.
	/// For shoes 1 with no saved values, this gives (0.69, 0.485, 0.34, 1). Shadows and static
	/// layers keep the default white tint.
	/// </summary>
	public virtual void ApplyColors()
	{ 
		listRends[0].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1.0f);
		listRends[3].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1.0f);
		
	}

	/// <summary>
	/// _driverPosInd must be between 0 and the position count given to Init. All six objects for
	/// that position are deactivated.
	/// </summary>
	public virtual void DisablePosRend(int _driverPosInd)
	{ 
		foreach(SpriteRenderer _rend in listBodyShoesForAllPos[_driverPosInd])
		_rend.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Reactivates all six objects for the position, which pairs with DisablePosRend when the rider
	/// changes position.
	/// </summary>
	public virtual void EnablePosRend(int _driverPosInd)
	{ 
		foreach(SpriteRenderer _rend in listBodyShoesForAllPos[_driverPosInd])
		_rend.gameObject.SetActive(true);
	}
	
	public virtual void Main()
	{ 
	}
}
