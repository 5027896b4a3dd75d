/*
 * Builds the passenger's shoe sprites, one set per seat position, and tints them from saved or
 * default colours. Init calls InitBodyShoes once per position, which runs InitRends and then
 * InitColors. InitColors runs four steps in a fixed order: default colours, current colours,
 * sprites, then tinting. Only position 0 stays active after Init. EnablePosRend and DisablePosRend
 * then show or hide one position's renderers.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PassengerBodyShoesTrack : MonoBehaviour {
	public int maxVariations;
	
	public int maxRends;
	public int maxColorableRends;
	
	/// <summary>
	/// Holds one list per seat position, in position order, each with the six renderers InitRends
	/// created for that position.
	/// </summary>
	public List<List<SpriteRenderer>> listBodyShoesForAllPos; //rends
	/// <summary>
	/// Holds the renderers of the position most recently built, in the order shoe1, shadow, static,
	/// shoe2, shadow, static. LoadSprites and ApplyColors address them by these indices.
	/// </summary>
	public List<SpriteRenderer> listRends; //rends

	/// <summary>
	/// Holds one RGB triple per colourable part, used as the fallback when no saved colour exists.
	/// </summary>
	public List<float []> listDftColorValueArrays;
	public List<float []> listEx1ColorValueArrays;
	/// <summary>
	/// Holds the saved colours, falling back to the defaults, one RGB triple per colourable part.
	/// ApplyColors reads entry 0 from this list.
	/// </summary>
	public List<float []> listCurrentColorValueArrays;
	
	/// <summary>
	/// Runs parallel to listRends; for one position it ends as 55, 20, 56, 36, 5, 37.
	/// </summary>
	public List<int> listSortingOrders;
		
	public Transform passenger;
	/// <summary>
	/// Reassigned by every InitRends call, so after Init these end up on the shins of the last
	/// position built.
	/// </summary>
	public Transform shin1;
	public Transform shin2;	

	
	public virtual void Awake(){
		
	}
	
	public virtual void Start(){
	}
	
	public virtual void Init(int _heads, int _chosenBodyInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos){
		
		// Returning here leaves listBodyShoesForAllPos null, so EnablePosRend and DisablePosRend
		// must not be called afterwards.
		if (_heads == 1) return;
		
		listBodyShoesForAllPos = new List<List<SpriteRenderer>>();
		// Each InitBodyShoes call returns the fresh list that InitRends allocated. The positions
		// therefore never share a list.
		for (int i = 0; i < _maxPos; i++)listBodyShoesForAllPos.Add( InitBodyShoes(_chosenBodyInd, i, _maleOrFemale) );
		// Starts at 1, so only position 0's shoes remain visible. With _maxPos 3, positions 1 and
		// 2 are hidden.
		for(int i = 1; i < _maxPos; i++){
			foreach (SpriteRenderer rend in listBodyShoesForAllPos[i]){
				rend.gameObject.SetActive(false);
			}				
		}
	}


	/// <summary>
	/// Must build the renderers before colouring them, because LoadSprites and ApplyColors index
	/// into listRends.
	/// </summary>
	public virtual List<SpriteRenderer> InitBodyShoes(int _chosenBodyUpperInd, int _posInd, int _maleOrFemale){
		
		InitRends(_posInd);
		
		InitColors(_chosenBodyUpperInd, _maleOrFemale);

		return listRends;
	}	
	
	public virtual void InitRends(int _posInd){
		
		// Expects scene objects named PassengerPos0, PassengerPos1 and so on, each with children
		// Shin1 and Shin2.
		Transform passengerTransform = GameObject.Find("PassengerPos" + _posInd).transform;
		shin1 = passengerTransform.Find("Shin1");
		shin2 = passengerTransform.Find("Shin2");


		// Replaced rather than cleared, so a list already returned for an earlier position is left
		// intact.
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		
		GameObject baseObject1 = null;
		GameObject baseObject2 = null;
		GameObject baseObject3 = null;

		baseObject1 = new GameObject("shoe1");
		baseObject1.AddComponent(typeof(SpriteRenderer));
		baseObject1.transform.parent = shin1.transform;
		baseObject1.transform.localPosition = Vector3.zero;
		baseObject1.transform.localRotation = Quaternion.identity;
		baseObject1.renderer.sortingOrder = 55;
			listSortingOrders.Add(55);
		listRends.Add( baseObject1.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
		
		// The shadow is parented to the shoe and drawn far below it, at 20 against 55. The static
		// part, at 56, draws just above the shoe.
		baseObject2 = new GameObject("shadow");
		baseObject2.AddComponent(typeof(SpriteRenderer));
		baseObject2.transform.parent = baseObject1.transform;
		baseObject2.transform.localPosition = Vector3.zero;
		baseObject2.transform.localRotation = Quaternion.identity;
		baseObject2.renderer.sortingOrder = 20;
			listSortingOrders.Add(20);
		listRends.Add( baseObject2.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
		
		baseObject3 = new GameObject("static");
		baseObject3.AddComponent(typeof(SpriteRenderer));
		baseObject3.transform.parent = baseObject1.transform;
		baseObject3.transform.localPosition = Vector3.zero;
		baseObject3.transform.localRotation = Quaternion.identity;
		baseObject3.renderer.sortingOrder = 56;
			listSortingOrders.Add(56);
		listRends.Add( baseObject3.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);

		
		// The second shoe reuses the same locals. Its orders of 36, 5 and 37 sit below all of the
		// first shoe's layers.
		baseObject1 = new GameObject("shoe2");
		baseObject1.AddComponent(typeof(SpriteRenderer));
		baseObject1.transform.parent = shin2.transform;
		baseObject1.transform.localPosition = Vector3.zero;
		baseObject1.transform.localRotation = Quaternion.identity;
		baseObject1.renderer.sortingOrder = 36;
			listSortingOrders.Add(36);
		listRends.Add( baseObject1.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
		
		baseObject2 = new GameObject("shadow");
		baseObject2.AddComponent(typeof(SpriteRenderer));
		baseObject2.transform.parent = baseObject1.transform;
		baseObject2.transform.localPosition = Vector3.zero;
		baseObject2.transform.localRotation = Quaternion.identity;
		baseObject2.renderer.sortingOrder = 5;
			listSortingOrders.Add(5);
		listRends.Add( baseObject2.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);
		
		baseObject3 = new GameObject("static");
		baseObject3.AddComponent(typeof(SpriteRenderer));
		baseObject3.transform.parent = baseObject1.transform;
		baseObject3.transform.localPosition = Vector3.zero;
		baseObject3.transform.localRotation = Quaternion.identity;
		baseObject3.renderer.sortingOrder = 37;
			listSortingOrders.Add(37);
		listRends.Add( baseObject3.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);	
	}
	

	public virtual void InitColors(int _chosenBodySocksInd, int _maleOrFemale){
		
		// Defaults come first, because InitCurrColors uses them as fallbacks and reads
		// maxColorableRends, which they set.
		InitDftColors(_chosenBodySocksInd);
		
		InitCurrColors(_chosenBodySocksInd, _maleOrFemale);

		LoadSprites(_chosenBodySocksInd, _maleOrFemale);
		
		ApplyColors();		
	}

	
	public virtual void InitDftColors(int _chosenBodySocksInd){
	
		listDftColorValueArrays = new List<float []>();
		listEx1ColorValueArrays = new List<float []>();
		
		// Only indices 0 to 4 fill the lists. Any other index leaves both lists empty and keeps
		// the earlier maxColorableRends.
		switch(_chosenBodySocksInd){

		case 0:
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]{0.95f, 0.95f, 0.95f});
			listEx1ColorValueArrays.Add(new float[3]{0.2f, 0.2f, 0.2f});
			break;
		case 1:
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]{0.690f, 0.485f, 0.340f});
			listEx1ColorValueArrays.Add(new float[3]{0.185f, 0.185f, 0.185f});
			break;
		case 2:
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]{0.690f, 0.320f, 0.275f});
			listEx1ColorValueArrays.Add(new float[3]{0.225f, 0.225f, 0.225f});
			break;	
		case 3:
			maxColorableRends = 1;	
			listDftColorValueArrays.Add(new float[3]{0.565f, 0.400f, 0.265f});
			listEx1ColorValueArrays.Add(new float[3]{0.300f, 0.475f, 0.745f});
			break;
		case 4:
			maxColorableRends = 1;	
			listDftColorValueArrays.Add(new float[3]{0.485f, 0.350f, 0.250f});
			listEx1ColorValueArrays.Add(new float[3]{0.250f, 0.425f, 0.630f});
			break;				
		default:
			break;
		}
	}

	public virtual void InitCurrColors(int _chosenBodyShoesInd, int _maleOrFemale){
	
		listCurrentColorValueArrays = new List<float []>();
		
		// For a male index of 2 and part 0, the red key is
		// MalePassengerBodyShoesInd2PartInd0ColorComp:r, and it defaults to the stored red. A
		// _maleOrFemale other than 0 or 1 adds no entry.
		for(int i = 0; i < maxColorableRends; i++){	
			if(_maleOrFemale == 0){
				listCurrentColorValueArrays.Add(new float[3]{
				PlayerPrefs.GetFloat("MalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "r", listDftColorValueArrays[i][0])
				,
				PlayerPrefs.GetFloat("MalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "g", listDftColorValueArrays[i][1])
				,
				PlayerPrefs.GetFloat("MalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "b", listDftColorValueArrays[i][2])
				});
			}
			else if(_maleOrFemale == 1){
				listCurrentColorValueArrays.Add(new float[3]{
				PlayerPrefs.GetFloat("FemalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "r", listDftColorValueArrays[i][0])
				,
				PlayerPrefs.GetFloat("FemalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "g", listDftColorValueArrays[i][1])
				,
				PlayerPrefs.GetFloat("FemalePassenger"+
				"BodyShoesInd" + _chosenBodyShoesInd + 
				"PartInd" + i + 
				"ColorComp:" + "b", listDftColorValueArrays[i][2])
				});				
			}
		}	
	}

	
	public virtual void LoadSprites(int _chosenBodyShoesInd, int _maleOrFemale){
		
		if(_maleOrFemale == 0){
			// Both shoes get the same sprite, element 0 of that index's sprite list, and the same
			// shadow and static sprites.
			listRends[0].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[_chosenBodyShoesInd][0];
			listRends[1].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[_chosenBodyShoesInd];
			listRends[2].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[_chosenBodyShoesInd];
			
			listRends[3].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[_chosenBodyShoesInd][0];
			listRends[4].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[_chosenBodyShoesInd];
			listRends[5].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[_chosenBodyShoesInd];
		}
		else{
			listRends[0].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[_chosenBodyShoesInd][0];
			listRends[1].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[_chosenBodyShoesInd];
			listRends[2].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[_chosenBodyShoesInd];
	
			listRends[3].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[_chosenBodyShoesInd][0];
			listRends[4].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[_chosenBodyShoesInd];
			listRends[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[_chosenBodyShoesInd];
		}
	}
	
	
	public virtual void ApplyColors(){
	
		// Only the two shoe renderers, indices 0 and 3, are tinted, both with the single part-0
		// colour at full alpha. The shadows and statics keep their default colour.
		listRends[0].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1f);
		
		listRends[3].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1f);
	}
	
	public virtual void DisablePosRend(int _driverPosInd){
		// Toggles the GameObject that holds each renderer. Because the shadow and static objects
		// are children of their shoe, each shoe's subtree is hidden with it.
		foreach (SpriteRenderer rend in listBodyShoesForAllPos[_driverPosInd]){
			rend.gameObject.SetActive(false);
		}		
	}


	public virtual void EnablePosRend(int _driverPosInd){
		// Reactivates all six objects of that position, including each shadow and static along
		// with its parent shoe.
		foreach (SpriteRenderer rend in listBodyShoesForAllPos[_driverPosInd]){
			rend.gameObject.SetActive(true);
		}		
	}
}
