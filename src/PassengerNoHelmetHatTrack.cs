/*
 * Builds a hat for each passenger seat on a bare, no-helmet head, using stacked sprite renderers
 * tinted with saved or default colors, and lets callers show or hide each seat's hat. Init builds
 * one hat per position through InitHelmet. InitHelmet creates the renderer objects under that
 * seat's HeadNoHelmet child, then calls InitDftColors, InitCurrColors, LoadSprites and ApplyColors
 * in that order, and each step reads lists the one before it filled. The fields listRends, the
 * color lists and maxColorableRends are overwritten for every position, so after Init they
 * describe only the last one built. Only position 0 is left active.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class PassengerNoHelmetHatTrack : MonoBehaviour { 


	public int maxVariations;
	/// <summary>
	/// Set to 4 in Awake, which makes each hat three part renderers plus one shadow renderer.
	/// </summary>
	public int maxRends = 0;
	/// <summary>
	/// The number of leading renderers that get tinted. InitDftColors sets it per hat index, and it
	/// bounds the loops in InitCurrColors and ApplyColors.
	/// </summary>
	public int maxColorableRends = 0;
	/// <summary>
	/// Holds one renderer list per passenger position and is indexed by position.
	/// </summary>
	public List<List<SpriteRenderer>> listOfListRends;
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;

	/// <summary>
	/// Awake must run before Init, because the part loop in InitHelmet is sized from maxRends.
	/// </summary>
	public virtual void Awake(){maxRends = 4;}

	public virtual void Start () {}

	public virtual void Init( int _helmetIsOn, int _heads, int _chosenNoHelmetHatInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos, int _hairOrHatIsOn){
		// Hats are built only when there is no helmet, heads is not 1 and the hair-or-hat flag is
		// nonzero. Otherwise listOfListRends stays null.
		if (_helmetIsOn == 0 && _heads != 1 && _hairOrHatIsOn != 0) {
			listOfListRends = new List<List<SpriteRenderer>>();
			for (int i = 0; i < _maxPos; i++) {
				listOfListRends.Add (InitHelmet( _chosenNoHelmetHatInd, i, _maleOrFemale));
			}
			// The loop starts at 1 so the position 0 hat stays visible, while every other position
			// is hidden until EnablePosRend is called.
			for (int i = 1; i < _maxPos; i++) {
				foreach(SpriteRenderer rend in listOfListRends[i]) rend.gameObject.SetActive(false);
			}
		}
	}


	public virtual List<SpriteRenderer> InitHelmet( int _chosenNoHelmetHatInd, int _posInd, int _maleOrFemale ){
        // Looks up a scene object named from the index, for example PassengerPos2 for _posInd 2.
        // The hat root is parented to its HeadNoHelmet child at zero offset.
        Transform passengerPos = GameObject.Find("PassengerPos" + _posInd).transform;

        GameObject head = passengerPos.Find("HeadNoHelmet").gameObject;

		GameObject rendHelmet = new GameObject("hat");
		rendHelmet.transform.parent = head.transform;
		rendHelmet.transform.localPosition = Vector3.zero;
		rendHelmet.transform.localRotation = Quaternion.identity;
		
		// A new list is made on each call, so the list already stored for one position is not
		// changed when the next position is built.
		listRends = new List<SpriteRenderer>();
		
		GameObject part = null;
		// With maxRends 4, j runs 0 to 2, giving sorting orders 43, 44 and 45 (23 + j + 20), which
		// draws the parts above the shadow.
		for (int j = 0; j < maxRends-1; j++) {
			part = new GameObject("hatPart" + j);
			part.AddComponent(typeof(SpriteRenderer));
			part.transform.parent = rendHelmet.transform;
			part.transform.localPosition = Vector3.zero;
			part.transform.localRotation = Quaternion.identity;
			part.GetComponent<SpriteRenderer>().sortingOrder = 23 + j + 20;
			listRends.Add( (SpriteRenderer) part.GetComponent(typeof(SpriteRenderer)));
		}
		
		// The shadow is the last renderer, index 3, with sorting order 10. It is never tinted,
		// because maxColorableRends is at most 3.
		GameObject hatShadow = new GameObject("hatShadow");
		hatShadow.AddComponent(typeof(SpriteRenderer));
		hatShadow.transform.parent = rendHelmet.transform;
		hatShadow.transform.localPosition = Vector3.zero;
		hatShadow.transform.localRotation = Quaternion.identity;
		hatShadow.GetComponent<SpriteRenderer>().sortingOrder = 10;
		listRends.Add( (SpriteRenderer) hatShadow.GetComponent(typeof(SpriteRenderer)));
		
		// Order matters here: InitCurrColors reads the default arrays, and ApplyColors reads the
		// current arrays.
		InitDftColors( _chosenNoHelmetHatInd);
		InitCurrColors( _chosenNoHelmetHatInd, _maleOrFemale);
		LoadSprites( _chosenNoHelmetHatInd, _maleOrFemale);
		
		ApplyColors();
		return listRends;
	}





	/// <summary>
	/// Fills default and Ex1 RGB triples for hat indexes 0 to 5, where entry i belongs to renderer
	/// i. For any other index the lists stay empty and maxColorableRends keeps its previous value.
	/// </summary>
	public virtual void InitDftColors( int _chosenNoHelmetHatInd){ 

		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		if( _chosenNoHelmetHatInd == 0 ){
			maxColorableRends = 2;
			listDftColorValueArrays.Add( new float[]{ 0.450f, 0.650f, 0.915f } );
			listDftColorValueArrays.Add( new float[]{ 0.915f, 0.915f, 0.915f } );
			
			listEx1ColorValueArrays.Add( new float[]{ 0.2f, 0.2f, 0.2f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.2f, 0.2f, 0.2f } );
		}
		else if( _chosenNoHelmetHatInd == 1 ){
			maxColorableRends = 3;
			listDftColorValueArrays.Add( new float[]{ 0.52f, 0.39f, 0.24500f } );
			listDftColorValueArrays.Add( new float[]{ 0.95f, 0.95f, 0.95000f } );
			listDftColorValueArrays.Add( new float[]{ 0.95f, 0.42500f, 0.365f } );

			listEx1ColorValueArrays.Add( new float[]{ 0.9f, 0.835f, 0.58000f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.975f, 0.725f, 0.47500f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.975f, 0.9750f, 0.975f } );
		}
		else if( _chosenNoHelmetHatInd == 2 ){
			maxColorableRends = 2;
			
			listDftColorValueArrays.Add( new float[]{ 0.400f, 0.445f, 0.2500f } );
			listDftColorValueArrays.Add( new float[]{ 0.400f, 0.445f, 0.2500f } );

			listEx1ColorValueArrays.Add( new float[]{ 0.735f, 0.445f, 0.25000f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.225f, 0.225f, 0.225f } );
		}		
		else if( _chosenNoHelmetHatInd == 3 ){
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add( new float[]{ 0.6f, 0.4f, 0.255f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.25f, 0.25f, 0.25f } );
		}
		else if( _chosenNoHelmetHatInd == 4 ){
			maxColorableRends = 2;
			
			listDftColorValueArrays.Add( new float[]{ 0.54f, 0.2f, 0.21f } );
			listDftColorValueArrays.Add( new float[]{ 0.75f, 0.55f, 0.30f } );

			listEx1ColorValueArrays.Add( new float[]{ 0.19f, 0.19f, 0.190f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.19f, 0.19f, 0.190f } );
		}
		else if( _chosenNoHelmetHatInd == 5 ){
			maxColorableRends = 2;
			
			listDftColorValueArrays.Add( new float[]{ 0.6f, 0.365f, 0.20000f } );
			listDftColorValueArrays.Add( new float[]{ 0.95f, 0.850f, 0.380f } );

			listEx1ColorValueArrays.Add( new float[]{ 0.730f, 0.730f, 0.7150f } );
			listEx1ColorValueArrays.Add( new float[]{ 0.925f, 0.465f, 0.4500f } );
		}
	}
	
	/// <summary>
	/// Reads a saved value per component, for example the key
	/// MalePassengerNoHelmetHatInd1PartInd2ColorComp:r for a male, hat 1, part 2, red, and falls
	/// back to the default when the key is absent. A _maleOrFemale value other than 0 or 1 adds
	/// nothing.
	/// </summary>
	public virtual void InitCurrColors( int _chosenNoHelmetHatInd, int _maleOrFemale){ 

		listCurrentColorValueArrays = new List<float[]>();
		
		for( int i=0; i< maxColorableRends; i++ ){
			if( _maleOrFemale == 0 ){
				listCurrentColorValueArrays.Add( new float[]{ 
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r" , listDftColorValueArrays[i][0] ),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g" , listDftColorValueArrays[i][1] ),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b" , listDftColorValueArrays[i][2] )
				} );
			}
			else if( _maleOrFemale == 1 ){
				listCurrentColorValueArrays.Add( new float[]{ 
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r" , listDftColorValueArrays[i][0] ),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g" , listDftColorValueArrays[i][1] ),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b" , listDftColorValueArrays[i][2] )
				} );
			}			
		}
	}	
	
	/// <summary>
	/// Assigns sprite i to renderer i in order, taking the sprite set for this hat index. A value
	/// of 0 picks the male resources and any other value picks the female ones. Renderers past the
	/// sprite count get no sprite.
	/// </summary>
	public virtual void LoadSprites( int _chosenNoHelmetHatInd, int _maleOrFemale){ 

		List<Sprite> sprites = null; 
		
		int j = 0;
		if( _maleOrFemale == 0 ) sprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHats[_chosenNoHelmetHatInd];
		else sprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHats[_chosenNoHelmetHatInd];
		
		foreach( Sprite sprite in sprites){
			listRends[j].sprite = sprite;
			listRends[j].enabled = true;
			j++;
		}
	}
	
	/// <summary>
	/// Alpha is fixed at 1, and renderers beyond maxColorableRends keep their untouched color.
	/// </summary>
	public virtual void ApplyColors(){ 
		for( int j=0; j< maxColorableRends; j++ ){
			listRends[j].color = new Color( listCurrentColorValueArrays[j][0], listCurrentColorValueArrays[j][1], listCurrentColorValueArrays[j][2], 1f );
		}
	}


	/// <summary>
	/// Hides or shows every renderer of one position by toggling its GameObject. The index must be
	/// below the _maxPos passed to Init.
	/// </summary>
	public virtual void DisablePosRend( int _driverPosInd){
		foreach( var rend in listOfListRends[_driverPosInd]) rend.gameObject.SetActive(false);
	}
	public virtual void EnablePosRend( int _driverPosInd){
		foreach( var rend in listOfListRends[_driverPosInd]) rend.gameObject.SetActive(true);
	}

	public virtual void Main () {}
}
