/*
 * Builds and drives the glasses sprite drawn on the bare-headed rider. Init finds the scene object
 * "BikerPos0", creates a renderer under its "HeadNoHelmet" child and fills the default and
 * alternate colour tables for the chosen style. It then reads the saved colours from PlayerPrefs,
 * using the defaults when none are stored, and either hides the renderer or shows, loads and tints
 * it. UpdateNoHelmetGlasses repeats the sprite and colour steps for a new style, ChangeColor tints
 * a part live, and UpdatePlayerPrefs saves what the renderer currently shows. ScaleToBig enlarges
 * a part and draws it on top, and Update then shrinks it back frame by frame and restores the
 * stored sorting orders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DriverNoHelmetGlassesMenu : MonoBehaviour
{
	public int maxVariations;
	public int maxRends;
	/// <summary>
	/// Count of leading renderers in listRends that take colours from the tables; renderers from
	/// this index on are drawn white by ApplyColors. InitDftColors sets it per style: 0 for style
	/// 0, 1 for style 1.
	/// </summary>
	public int maxColorableRends;
	public List<SpriteRenderer> listRends;
	/// <summary>
	/// One RGB triple per colourable part, indexed like listRends; InitCurrColors falls back to it
	/// when no colour is saved.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	/// <summary>
	/// Parallel to listRends, holding each renderer's sorting order at creation so ScaleToNormal
	/// can restore it after ScaleToBig raises it to 100.
	/// </summary>
	public List<int> listSortingOrders;
	/// <summary>
	/// Last colour applied by ChangeColor; -1 is outside the 0 to 1 colour range, so the first call
	/// always differs and is applied.
	/// </summary>
	private float prevCompValueRed = -1f;
	private float prevCompValueGreen = -1f;
	private float prevCompValueBlue = -1f;
	public Transform driver;
	public GameObject headNoHelmet;
	public float scale; //ex 1.5 - how big the sprite scales out of the original
	public float speed; //ex 0.1 - the speed of the scale change in and out
	public int currentHeadPartInd;
	public bool scaledToBig;
	
	public virtual void  Awake()
	{
		maxVariations = 2;
	}
	public virtual void  Start()
	{
	}

	public virtual void  Init( int _helmetIsOn,  int _chosenNoHelmetGlassesInd,  int _maleOrFemale)
	{
		// Needs a scene object "BikerPos0" with a child "HeadNoHelmet"; if either is absent, Find
		// returns null and the member access throws.
		driver = (GameObject.Find("BikerPos0")).transform;
		headNoHelmet = driver.Find("HeadNoHelmet").gameObject;
		InitRends();
		InitDftColors(_chosenNoHelmetGlassesInd);
		InitCurrColors(_chosenNoHelmetGlassesInd, _maleOrFemale);
		// Any nonzero value means the helmet is on: the renderer is disabled and no sprite or
		// colour is loaded.
		if(_helmetIsOn != 0)
		{
			Hide();
		}
		else
		{
			if(_helmetIsOn == 0)
			{
				Show();
			}
			LoadSprites(_chosenNoHelmetGlassesInd, _maleOrFemale);
			ApplyColors();
		}
	}
	public virtual void  InitRends()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		// The child sits exactly on the head transform, and its order 22 is recorded alongside so
		// the enlarge and restore cycle can return to it.
		GameObject glasses = new GameObject("glasses");
		glasses.AddComponent(typeof(SpriteRenderer));
		glasses.transform.parent = headNoHelmet.transform;
		glasses.transform.localPosition = Vector3.zero;
		glasses.transform.localRotation = Quaternion.identity;
		glasses.GetComponent<Renderer>().sortingOrder = 22;
		listSortingOrders.Add(22);
		listRends.Add((SpriteRenderer)glasses.GetComponent(typeof(SpriteRenderer)));
	}
	public virtual void  InitDftColors( int _chosenNoHelmetGlassesInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		// Only style 1 has an alternate colour that differs from its default (0.8, 0.765, 0.7
		// against 0.2 each).
		switch(_chosenNoHelmetGlassesInd)
		{
			case 0:
			{
				maxColorableRends = 0;
				listDftColorValueArrays.Add( new float[]{0.2f, 0.2f, 0.2f} ); //glasses
				listEx1ColorValueArrays.Add( new float[]{0.2f, 0.2f, 0.2f} );
				break;
			}
			case 1:
			{
				maxColorableRends = 1;
				listDftColorValueArrays.Add( new float[]{0.2f, 0.2f, 0.2f} ); //glasses
				listEx1ColorValueArrays.Add( new float[]{0.8f, 0.765f, 0.7f} );
				break;
			}
		}
	}
	public virtual void  InitCurrColors( int _chosenNoHelmetGlassesInd,  int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		// For style 0, maxColorableRends is 0, so no current colours are read and ApplyColors
		// leaves the renderer untinted.
		for( var x = 0; x < maxColorableRends; x++)
		{
			if(_maleOrFemale == 0)
			{
				// Key example for male, style 1, part 0, red:
				// "MaleNoHelmetGlassesInd1PartInd0ColorComp:r". UpdatePlayerPrefs writes the same
				// keys.
				listCurrentColorValueArrays.Add(new float[]{
					PlayerPrefs.GetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "r", listDftColorValueArrays[x][0]),
					PlayerPrefs.GetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "g", listDftColorValueArrays[x][1]),
					PlayerPrefs.GetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "b", listDftColorValueArrays[x][2])
				});
			}
			else if(_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[]{
					PlayerPrefs.GetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "r", listDftColorValueArrays[x][0]),
					PlayerPrefs.GetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "g", listDftColorValueArrays[x][1]),
					PlayerPrefs.GetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + x + "ColorComp:" + "b", listDftColorValueArrays[x][2])
				});
			}
		}
	}
	public virtual void  LoadSprites( int _chosenNoHelmetGlassesInd,  int _maleOrFemale)
	{
		List<Sprite> spritesToLoad = null;
		int i = 0;
		if(_maleOrFemale == 0)
		{
			// Any value other than 0 takes the female resource list.
			spritesToLoad = ResourceSprites.Instance.listSpritesMaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}
		else
		{
			spritesToLoad = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}	
		// Sprites go to renderers in list order, so the style's sprite list must not be longer
		// than listRends (one entry here).
		foreach (Sprite toLoad in spritesToLoad) 
		{
				listRends[i].sprite = toLoad;
				i ++;
		}	
	}
	public virtual void  ApplyColors()
	{
		for(int i = 0; i < maxColorableRends; i ++)
		{
			// Alpha is always forced to 1.
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1],
			listCurrentColorValueArrays[i][2], 1);
		}
		// Renderers past the colourable ones are reset to white so an earlier tint does not
		// linger; for style 0 this whitens the glasses.
		for(int i = maxColorableRends; i < listRends.Count; i ++)
		{
			listRends[i].color = Color.white;
		}
	}
	public virtual void  UpdateNoHelmetGlasses( int _chosenNoHelmetGlassesInd,  int _maleOrFemale)
	{
		// Sprites are cleared first so no sprite from the old style remains. The tables must be
		// rebuilt before InitCurrColors, which reads maxColorableRends and the defaults.
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetGlassesInd, _maleOrFemale);
		InitDftColors(_chosenNoHelmetGlassesInd);
		InitCurrColors(_chosenNoHelmetGlassesInd, _maleOrFemale);
		ApplyColors();
	}
	public virtual void  NullifyAllSprites()
	{
		foreach (SpriteRenderer curr in listRends)
		{
			curr.sprite = null;
		}
	}
	/// <summary>
	/// Previews only: neither listCurrentColorValueArrays nor PlayerPrefs changes.
	/// </summary>
	public virtual void  SetColorsToDft()
	{
		for(int i = 0; i < maxColorableRends; i ++)
		{
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1],
			listDftColorValueArrays[i][2], 1);
		}
	}
	public virtual void  SetColorsToEx1()
	{
		for(int i = 0; i < maxColorableRends; i ++)
		{
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1],
			listEx1ColorValueArrays[i][2], 1);
		}
	}
	public virtual void  UpdatePlayerPrefs( int _chosenNoHelmetGlassesInd,  int _maleOrFemale)
	{
		// Saves the colour the renderer actually shows, so a ChangeColor or SetColorsTo preview
		// persists only when this runs.
		for(int i = 0; i < maxColorableRends; i ++)
		{
			if(_maleOrFemale == 0)
			{
				 PlayerPrefs.SetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				 PlayerPrefs.SetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				 PlayerPrefs.SetFloat("Male" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
		}
			else if(_maleOrFemale == 1)
			{
				 PlayerPrefs.SetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				 PlayerPrefs.SetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				 PlayerPrefs.SetFloat("Female" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
		}
		// The chosen style is stored under a separate key for each sex.
		if(_maleOrFemale == 0)
		{
			 PlayerPrefs.SetInt("ChosenNoHelmetGlassesInd", _chosenNoHelmetGlassesInd);
		}
		else if(_maleOrFemale == 1)
		{
			 PlayerPrefs.SetInt("ChosenFemaleNoHelmetGlassesInd", _chosenNoHelmetGlassesInd);
		}
	}
	public virtual void  ChangeColor( int _currentPartInd,  float _compValueRed,  float _compValueGreen,  float _compValueBlue)
	{
		// One cache serves all part indices, so sending the same triple again, even for another
		// part, changes nothing.
		if(_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color newValue = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			listRends[_currentPartInd].color = newValue;
		}
	}
	public virtual void  ScaleToBig(int _currentHeadPartInd)
	{
		// Each call resets the target size to 1.5 and the shrink step to 0.1 per frame.
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		listRends[_currentHeadPartInd].sortingOrder = 100;
		// x and y are set separately; z keeps its value.
		Vector3 newScale = listRends[_currentHeadPartInd].transform.localScale;
		newScale.x = scale;
		listRends[_currentHeadPartInd].transform.localScale = newScale;
		newScale = listRends[_currentHeadPartInd].transform.localScale;
		newScale.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = newScale;
	}
	public virtual void  ScaleToNormal(int _currentHeadPartInd)
	{
		// Each frame both axes drop by speed, clamped to [1, scale], for example 1.5, 1.4, and on
		// until they reach 1.0 after about five frames.
		if(listRends[_currentHeadPartInd].transform.localScale.x > 1)
		{
			float newX = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.x - speed, 1, scale);
			Vector3 newScale = listRends[_currentHeadPartInd].transform.localScale;
			newScale.x = newX;
			listRends[_currentHeadPartInd].transform.localScale = newScale;
			float newY = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.y - speed, 1, scale);
			newScale = listRends[_currentHeadPartInd].transform.localScale;
			newScale.y = newY;
			listRends[_currentHeadPartInd].transform.localScale = newScale;
		}
		else
		{
			// Runs once the shrink has finished: every renderer gets its recorded order back and
			// scaledToBig is cleared, which stops Update's calls.
			if(listRends[_currentHeadPartInd].sortingOrder != listSortingOrders[_currentHeadPartInd])
			{
				int j = 0;
					foreach (SpriteRenderer b in listRends) 
				{
					b.sortingOrder = listSortingOrders[j];
					j ++;
				}
				
				scaledToBig = false;
			}
		}
	}
	public virtual void  Update()
	{
		// One shrink step per frame, not scaled by frame time.
		if(scaledToBig)
		{
			ScaleToNormal(currentHeadPartInd);
		}
	}
	/// <summary>
	/// Only the enabled flag changes; sprites and colours are kept, so Show brings back the same
	/// look.
	/// </summary>
	public virtual void  Hide()
	{
		foreach (SpriteRenderer curr in listRends) 
		{
			 ((Renderer)curr).enabled = false;
		
		}
	}
	public virtual void  Show()
	{
		foreach (SpriteRenderer curr in listRends) 
		{
			 ((Renderer)curr).enabled = true;
		}
	}
}
