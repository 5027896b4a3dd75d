/*
 * Builds and manages the shoe sprites of a passenger figure. Init finds the passenger and its two
 * shins, creates six sprite renderers (a shoe, its shadow and a static overlay per shin), then
 * loads the default and alternate palettes for the chosen shoe index, reads saved colors from
 * PlayerPrefs, assigns sprites and tints the shoes. listRends, listSortingOrders and the color
 * lists are shared state read by index: 0 and 3 are the tinted shoes, 1 and 4 the shadows, 2 and 5
 * the statics. InitRends must run before anything that indexes listRends, and InitDftColors before
 * InitCurrColors, because saved colors fall back to the defaults. ScaleToBig enlarges one
 * renderer, and Update shrinks it back frame by frame.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class PassengerBodyShoesMenu : MonoBehaviour
{
	public int maxVariations;
	public int maxRends;
	/// <summary>
	/// Number of color entries per shoe index; every branch of InitDftColors sets 1, so the loops
	/// in InitCurrColors and UpdatePlayerPrefs handle part 0 only. An index outside 0 to 4 leaves
	/// it at its previous value while the lists stay empty.
	/// </summary>
	public int maxColorableRends;

	/// <summary>
	/// Filled by InitRends in a fixed order: 0 shoe1, 1 its shadow, 2 its static, 3 shoe2, 4 its
	/// shadow, 5 its static.
	/// </summary>
	public List<SpriteRenderer> listRends;
	
	/// <summary>
	/// One RGB triple per colorable part, each component in the 0 to 1 range that Color uses.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	/// <summary>
	/// Baseline sorting order for each entry of listRends, at the same index; ScaleToNormal
	/// restores these after ScaleToBig raises one renderer to 100.
	/// </summary>
	public List<int> listSortingOrders;
	
	/// <summary>
	/// -1 lies outside the 0 to 1 color range, so the first ChangeColor call always differs from it
	/// and gets applied.
	/// </summary>
	private float prevCompValueRed = -1f;
	private float prevCompValueGreen = -1f;
	private float prevCompValueBlue = -1f;
	 
	public void Awake()
	{
		maxVariations = 5;
	}
	
	public void Start()
	{
	}
	
	/// <summary>
	/// Returns at once if the passenger is inactive, leaving every list null, so later calls that
	/// index listRends require a completed Init. The transform comes from the scene object named
	/// PassengerPos0, not from _passenger, and _heads is not read.
	/// </summary>
	public void Init( int _heads, int _chosenBodySocksInd, GameObject _passenger, int _maleOrFemale )
	{
		if( _passenger.activeInHierarchy == false ) return;
		
		passenger = GameObject.Find ( "PassengerPos0" ).transform;
		
		// Transform.Find with a plain name searches only the passenger's direct children.
		shin1 = passenger.Find("Shin1");
		shin2 = passenger.Find("Shin2");
	
		InitRends();
		InitDftColors( _chosenBodySocksInd );
		InitCurrColors( _chosenBodySocksInd, _maleOrFemale );
		LoadSprites( _chosenBodySocksInd, _maleOrFemale );
		ApplyColors();
	}
	
	/// <summary>
	/// Each renderer is parented at local zero with identity rotation, so it moves with its shin.
	/// Shoe1 draws at 55 with its static at 56 above it and its shadow at 20 below; shoe2's layers
	/// (35, 36, 5) all sit below shoe1's, so the shin1 shoe draws in front.
	/// </summary>
	public void InitRends()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		
		GameObject temp = null;
		GameObject tempShadow = null;
		GameObject tempStatic = null;
		
		temp = new GameObject( "shoe1" );
			temp.AddComponent( typeof( SpriteRenderer ) );
			temp.transform.parent = shin1.transform;
			temp.transform.localPosition = Vector3.zero;
			temp.transform.localRotation = Quaternion.identity;
			temp.renderer.sortingOrder = 55;
			
			listSortingOrders.Add( 55 );
			listRends.Add( (SpriteRenderer)temp.GetComponent( typeof( SpriteRenderer ) ) );
			
			tempShadow = new GameObject( "shadow" );
			tempShadow.AddComponent( typeof( SpriteRenderer ) );
			tempShadow.transform.parent = temp.transform;
			tempShadow.transform.localPosition = Vector3.zero;
			tempShadow.transform.localRotation = Quaternion.identity;
			tempShadow.renderer.sortingOrder = 20;

			listSortingOrders.Add( 20 );
			listRends.Add( (SpriteRenderer)tempShadow.GetComponent( typeof( SpriteRenderer ) ) );
			
			tempStatic = new GameObject( "static" );
			tempStatic.AddComponent( typeof( SpriteRenderer ) );
			tempStatic.transform.parent = temp.transform;
			tempStatic.transform.localPosition = Vector3.zero;
			tempStatic.transform.localRotation = Quaternion.identity;
			tempStatic.renderer.sortingOrder = 56;

			listSortingOrders.Add( 56 );
			listRends.Add( (SpriteRenderer)tempStatic.GetComponent( typeof( SpriteRenderer ) ) );
			
		temp = new GameObject( "shoe2" );
			temp.AddComponent( typeof( SpriteRenderer ) );
			temp.transform.parent = shin2.transform;
			temp.transform.localPosition = Vector3.zero;
			temp.transform.localRotation = Quaternion.identity;
			temp.renderer.sortingOrder = 35;
			
			listSortingOrders.Add( 35 );
			listRends.Add( (SpriteRenderer)temp.GetComponent( typeof( SpriteRenderer ) ) );
			
			tempShadow = new GameObject( "shadow" );
			tempShadow.AddComponent( typeof( SpriteRenderer ) );
			tempShadow.transform.parent = temp.transform;
			tempShadow.transform.localPosition = Vector3.zero;
			tempShadow.transform.localRotation = Quaternion.identity;
			tempShadow.renderer.sortingOrder = 5;

			listSortingOrders.Add( 5 );
			listRends.Add( (SpriteRenderer)tempShadow.GetComponent( typeof( SpriteRenderer ) ) );
			
			tempStatic = new GameObject( "static" );
			tempStatic.AddComponent( typeof( SpriteRenderer ) );
			tempStatic.transform.parent = temp.transform;
			tempStatic.transform.localPosition = Vector3.zero;
			tempStatic.transform.localRotation = Quaternion.identity;
			tempStatic.renderer.sortingOrder = 36;

			listSortingOrders.Add( 36 );
			listRends.Add( (SpriteRenderer)tempStatic.GetComponent( typeof( SpriteRenderer ) ) );
	}
	
	/// <summary>
	/// The Dft palette is the starting tint and the Ex1 palette is an alternative shown by
	/// SetColorsToEx1. Each call replaces both lists.
	/// </summary>
	public void InitDftColors( int _chosenBodySocksInd )
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		var switchExpr = ( _chosenBodySocksInd );
	           
		if (switchExpr == 0){
			maxColorableRends = 1;
	
			listDftColorValueArrays.Add (new float[] { 0.95f, 0.95f, 0.95f });
			listEx1ColorValueArrays.Add (new float[] { 0.20f, 0.20f, 0.20f });
		}
		else if (switchExpr == 1){
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add (new float[] { 0.69f, 0.485f,  0.34f });
			listEx1ColorValueArrays.Add (new float[] { 0.185f, 0.185f, 0.185f });
		}
		else if (switchExpr == 2){
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add (new float[] { 0.69f, 0.320f, 0.275f });
			listEx1ColorValueArrays.Add (new float[] { 0.225f, 0.225f, 0.225f });
		}
		else if (switchExpr == 3){
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add (new float[] { 0.565f, 0.400f, 0.265f });
			listEx1ColorValueArrays.Add (new float[] { 0.300f, 0.475f, 0.745f });
		}
		else if (switchExpr == 4){
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add (new float[] { 0.485f, 0.350f, 0.250f });
			listEx1ColorValueArrays.Add (new float[] { 0.250f, 0.425f, 0.630f });
		}
	}
	
	/// <summary>
	/// Example key for a male passenger, shoe index 2, part 0, red:
	/// MalePassengerBodyShoesInd2PartInd0ColorComp:r; when the key is absent, GetFloat returns the
	/// default component. A _maleOrFemale other than 0 or 1 adds nothing, leaving the list empty
	/// for ApplyColors.
	/// </summary>
	public void InitCurrColors( int _chosenBodyShoesInd, int _maleOrFemale )
	{
		listCurrentColorValueArrays = new List<float[]>();
		
		var partInd = 0;
		
		for( partInd = 0; partInd < maxColorableRends; partInd++)
		{
			if( _maleOrFemale == 0 )//Male
			{
				listCurrentColorValueArrays.Add ( new float[] {
		             																PlayerPrefs.GetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:r", listDftColorValueArrays[ partInd ][ 0 ] ),
		             																PlayerPrefs.GetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:g", listDftColorValueArrays[ partInd ][ 1 ] ),
		             																PlayerPrefs.GetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:b", listDftColorValueArrays[ partInd ][ 2 ] ) } );
			}
			else if( _maleOrFemale == 1 )//Female
			{
				listCurrentColorValueArrays.Add ( new float[] {
		             																PlayerPrefs.GetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:r", listDftColorValueArrays[ partInd ][ 0 ] ),
		             																PlayerPrefs.GetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:g", listDftColorValueArrays[ partInd ][ 1 ] ),
		             																PlayerPrefs.GetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:b", listDftColorValueArrays[ partInd ][ 2 ] ) } );
			}

		}
	}
	
	/// <summary>
	/// Both shins get the same sprite set, and [0] picks the first sprite of the shoe entry. Any
	/// value other than 0 reads the female resources.
	/// </summary>
	public void LoadSprites( int _chosenBodyShoesInd, int _maleOrFemale )
	{
		if( _maleOrFemale == 0 )//Male
		{
			listRends[0].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[ _chosenBodyShoesInd ][ 0 ];
			listRends[1].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[ _chosenBodyShoesInd ];
			listRends[2].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[ _chosenBodyShoesInd ];
			
			listRends[3].sprite = ResourceSprites.Instance.listSpritesBodyShoesMale[ _chosenBodyShoesInd ][ 0 ];
			listRends[4].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleShadows[ _chosenBodyShoesInd ];
			listRends[5].sprite = ResourceSprites.Instance.listSpritesBodyShoesMaleStatics[ _chosenBodyShoesInd ];
		}
		else
		{
			listRends[0].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[ _chosenBodyShoesInd ][ 0 ];
			listRends[1].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[ _chosenBodyShoesInd ];
			listRends[2].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[ _chosenBodyShoesInd ];
			
			listRends[3].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemale[ _chosenBodyShoesInd ][ 0 ];
			listRends[4].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleShadows[ _chosenBodyShoesInd ];
			listRends[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyShoesFemaleStatics[ _chosenBodyShoesInd ];
			
		}
	}
	
	/// <summary>
	/// Only the two shoe renderers are tinted, both from part 0; shadows and statics keep their
	/// color.
	/// </summary>
	public void ApplyColors()
	{
		listRends[0].color = new Color( listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1.0f );
		
		listRends[3].color = new Color( listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1.0f );
	}
	
	/// <summary>
	/// Reuses the renderers built by InitRends rather than creating new ones. Colors are reloaded
	/// for the new index, defaults before current, so that index's saved tint takes effect.
	/// </summary>
	public void UpdateBodyShoes( int _chosenBodyShoesInd, int _maleOrFemale )
	{
		NullifyAllSprites();
		
		LoadSprites( _chosenBodyShoesInd, _maleOrFemale );
		
		InitDftColors( _chosenBodyShoesInd );
		InitCurrColors( _chosenBodyShoesInd, _maleOrFemale );
		
		ApplyColors();
	}
	
	public void NullifyAllSprites()
	{
		foreach( SpriteRenderer rend in listRends )
		{
			rend.sprite = null;
		}
	}
	
	/// <summary>
	/// Changes only what is shown; nothing is stored unless UpdatePlayerPrefs runs afterwards.
	/// </summary>
	public void SetColorsToDft()
	{
		listRends[0].color = new Color( listDftColorValueArrays[0][0], listDftColorValueArrays[0][1], listDftColorValueArrays[0][2], 1.0f );
		
		listRends[3].color = new Color( listDftColorValueArrays[0][0], listDftColorValueArrays[0][1], listDftColorValueArrays[0][2], 1.0f );
	}
	
	public void SetColorsToEx1()
	{
		listRends[0].color = new Color( listEx1ColorValueArrays[0][0], listEx1ColorValueArrays[0][1], listEx1ColorValueArrays[0][2], 1.0f );	
		
		listRends[3].color = new Color( listEx1ColorValueArrays[0][0], listEx1ColorValueArrays[0][1], listEx1ColorValueArrays[0][2], 1.0f );
	}
	
	/// <summary>
	/// Saves the color each renderer currently shows, not listCurrentColorValueArrays, so a tint
	/// from ChangeColor or SetColorsToEx1 is what gets stored. partInd indexes listRends directly,
	/// so part 0 is read from renderer 0. The chosen index is stored under a separate key for each
	/// gender.
	/// </summary>
	public void UpdatePlayerPrefs( int _chosenBodyShoesInd, int _maleOrFemale )
	{
		var partInd = 0;
		
		for( partInd = 0; partInd < maxColorableRends; partInd++)
		{
			if( _maleOrFemale == 0 )//Male
			{
				PlayerPrefs.SetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:r", listRends[ partInd ].color.r );
				PlayerPrefs.SetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:g", listRends[ partInd ].color.g );
				PlayerPrefs.SetFloat( "MalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:b", listRends[ partInd ].color.b );
			}
			else if( _maleOrFemale == 1 )
			{
				PlayerPrefs.SetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:r", listRends[ partInd ].color.r );
				PlayerPrefs.SetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:g", listRends[ partInd ].color.g );
				PlayerPrefs.SetFloat( "FemalePassenger" + "BodyShoesInd" + _chosenBodyShoesInd + "PartInd" + partInd + "ColorComp:b", listRends[ partInd ].color.b );
			}
		}
		
		if( _maleOrFemale == 0 )//Male
		{
			PlayerPrefs.SetInt( "ChosenPassengerBodyShoesInd", _chosenBodyShoesInd );
		}
		else if( _maleOrFemale == 1 )//Female
		{
			PlayerPrefs.SetInt( "ChosenFemalePassengerBodyShoesInd", _chosenBodyShoesInd );
		}
	}
	
	/// <summary>
	/// The cache of the last values is not kept per part, so a call for a different part with the
	/// same three values as the previous call changes nothing.
	/// </summary>
	public void ChangeColor( int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue )
	{
		if( _compValueRed != prevCompValueRed || 
   		    _compValueGreen != prevCompValueGreen || 
		    _compValueBlue != prevCompValueBlue )
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			Color colorToApply = new Color( _compValueRed, _compValueGreen, _compValueBlue, 1.0f );
			
			listRends[ _currentPartInd ].color = colorToApply;
			
			// Part 0 covers both shoes, so shoe2 (index 3) follows shoe1.
			if( _currentPartInd == 0 ) listRends[ 3 ].color = colorToApply;
		}
	} 
	
	public Transform passenger;
	
	public Transform shin1;
	public Transform shin2;
	
	/// <summary>
	/// Target scale and per-frame shrink step, both set by ScaleToBig and read by ScaleToNormal.
	/// </summary>
	public float scale;
	
	public float speed ;
	
	public int currentHeadPartInd;
	public bool scaledToBig;
	
	/// <summary>
	/// Order 100 lifts the renderer above every baseline (the highest is 56). Only x and y grow to
	/// 1.5; z keeps its value.
	/// </summary>
	public void ScaleToBig( int _currentHeadPartInd )
	{
		scale = 1.5f;
		speed = 0.10f;
		
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		
		listRends[ _currentHeadPartInd ].sortingOrder = 100; 
		
		Vector3 bigScale = listRends[ _currentHeadPartInd ].transform.localScale;
		bigScale.x = scale;
		bigScale.y = scale;
		listRends[ _currentHeadPartInd ].transform.localScale = bigScale;
	}
	
	/// <summary>
	/// Each call shrinks x and y by speed, clamped to the range 1 to scale: 1.5, 1.4, 1.3 and so on
	/// down to 1.0 in about five frames. On the next call the scale is no longer above 1, so every
	/// sorting order is restored and scaledToBig is cleared.
	/// </summary>
	public void ScaleToNormal( int _currentHeadPartInd )
	{
		if( listRends[ _currentHeadPartInd ].transform.localScale.x > 1.0f )
		{
			Vector3 newScale = listRends[ _currentHeadPartInd ].transform.localScale;
			newScale.x = Mathf.Clamp( newScale.x - speed, 1.0f, scale );
			newScale.y = Mathf.Clamp( newScale.y - speed, 1.0f, scale );
			listRends[ _currentHeadPartInd ].transform.localScale = newScale;
		}
		else
		{
			// Only the selected renderer's order is compared; if it already matches its baseline,
			// scaledToBig stays true and Update keeps calling this method.
			if( listRends[ _currentHeadPartInd ].sortingOrder != listSortingOrders[ _currentHeadPartInd ] )
			{
				var indRend = 0;
				foreach( SpriteRenderer rend in listRends )
				{
					rend.sortingOrder = listSortingOrders[ indRend ];
					
					indRend++;
				}
				
				scaledToBig = false;
			}
		}
	}
	
	/// <summary>
	/// Drives the shrink one step per frame while an enlarged renderer is pending.
	/// </summary>
	public void Update()
	{
		if( scaledToBig == true )
		{
			ScaleToNormal( currentHeadPartInd );
		}
	}
	
	/// <summary>
	/// Hide and Show only toggle the renderers' enabled flags; sprites, colors and scales are kept.
	/// </summary>
	public void Hide()
	{
		foreach( SpriteRenderer rend in listRends )
		{
			rend.enabled = false;
		}
	}
	
	public void Show()
	{
		foreach( SpriteRenderer rend in listRends )
		{
			rend.enabled = true;
		}
	}
}
