/*
 * Builds and drives the rider's two shoe sprites for a customization menu. Init finds the rider's
 * shins, creates six SpriteRenderers, picks the default and alternate tints for the chosen shoe
 * style, reads saved tints from PlayerPrefs (falling back on the defaults), assigns sprites and
 * tints both shoes. Every other method indexes listRends or the colour lists, so Init must run
 * first. ChangeColor and UpdatePlayerPrefs edit and save the tint. ScaleToBig enlarges one
 * renderer at once, and Update then shrinks it back a step per frame before restoring the saved
 * sorting orders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DriverBodyShoesMenu : MonoBehaviour
{
	/// <summary>
	/// Set to 5 in Awake, matching the five style indices 0 to 4 that InitDftColors handles.
	/// </summary>
	public int maxVariations;
	public int maxRends;
	/// <summary>
	/// Bounds the loops in InitCurrColors and UpdatePlayerPrefs. Each handled style sets it to 1,
	/// so only renderer 0 is read or saved.
	/// </summary>
	public int maxColorableRends;
	
	/// <summary>
	/// Fixed order from InitRends: 0 first shoe, 1 its shadow, 2 its static, 3 second shoe, 4 its
	/// shadow, 5 its static. listSortingOrders runs parallel to it.
	/// </summary>
	public List<SpriteRenderer> listRends;
	
	/// <summary>
	/// One entry per colourable part, each an RGB triple of three floats in 0 to 1.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	
	public List<int> listSortingOrders;
	
	/// <summary>
	/// Starting at -1, outside the colour range, means the first ChangeColor call always applies.
	/// </summary>
	private float prevCompValueRed = -1;
	private float prevCompValueGreen = -1;
	private float prevCompValueBlue = -1;
	
	public Transform driver;
	public Transform shin1;
	public Transform shin2;
	
	/// <summary>
	/// Set by ScaleToBig and read each frame by ScaleToNormal while scaledToBig is true.
	/// </summary>
	public float scale;
	public float speed;
	public int currentHeadPartInd;
	public bool scaledToBig = false;	
	
	public virtual void Awake ()
	{
		maxVariations = 5;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Init (int _chosenBodyShoesInd, int _maleOrFemale)
	{
		// Needs an active object named BikerPos0 with children Shin1 and Shin2, or the lookups
		// here yield null and the following calls fail.
		driver = GameObject.Find("BikerPos0").transform;
		shin1 = driver.Find("Shin1");
		shin2 = driver.Find("Shin2");
		
		// The renderers must exist before sprites and colours are set, and the defaults must be
		// built before InitCurrColors uses them as fallbacks.
		InitRends();
		InitDftColors(_chosenBodyShoesInd);
		InitCurrColors(_chosenBodyShoesInd, _maleOrFemale);
		LoadSprites(_chosenBodyShoesInd, _maleOrFemale);
		ApplyColors();
	}
	
	/// <summary>
	/// Each shin gets a shoe object, and the shoe gets shadow and static children so they move with
	/// it. Orders are shoe 35, shadow 20, static 36 on the first shin and 9, 1, 10 on the second.
	/// Each static draws just above its shoe and each shadow below it. The orders are kept in
	/// listSortingOrders so ScaleToNormal can restore them.
	/// </summary>
	public virtual void InitRends ()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		
		GameObject go = null;
		GameObject goShadow = null;
		GameObject goStatic = null;
		
		go = new GameObject("shoe1");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shin1.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.renderer.sortingOrder = 35;
		listSortingOrders.Add(35);
		listRends.Add((SpriteRenderer) go.GetComponent(typeof(SpriteRenderer)));
		
		goShadow = new GameObject("shadow");
		goShadow.AddComponent(typeof(SpriteRenderer));
		goShadow.transform.parent = go.transform;
		goShadow.transform.localPosition = Vector3.zero;
		goShadow.transform.localRotation = Quaternion.identity;
		goShadow.renderer.sortingOrder = 20;
		listSortingOrders.Add(20);
		listRends.Add((SpriteRenderer) goShadow.GetComponent(typeof(SpriteRenderer)));
		
		goStatic = new GameObject("static");
		goStatic.AddComponent(typeof(SpriteRenderer));
		goStatic.transform.parent = go.transform;
		goStatic.transform.localPosition = Vector3.zero;
		goStatic.transform.localRotation = Quaternion.identity;
		goStatic.renderer.sortingOrder = 36;
		listSortingOrders.Add(36);
		listRends.Add((SpriteRenderer) goStatic.GetComponent(typeof(SpriteRenderer)));
		
		go = new GameObject("shoe2");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shin2.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.renderer.sortingOrder = 9;
		listSortingOrders.Add(9);
		listRends.Add((SpriteRenderer) go.GetComponent(typeof(SpriteRenderer)));
		
		goShadow = new GameObject("shadow");
		goShadow.AddComponent(typeof(SpriteRenderer));
		goShadow.transform.parent = go.transform;
		goShadow.transform.localPosition = Vector3.zero;
		goShadow.transform.localRotation = Quaternion.identity;
		goShadow.renderer.sortingOrder = 1;
		listSortingOrders.Add(1);
		listRends.Add((SpriteRenderer) goShadow.GetComponent(typeof(SpriteRenderer)));
		
		goStatic = new GameObject("static");
		goStatic.AddComponent(typeof(SpriteRenderer));
		goStatic.transform.parent = go.transform;
		goStatic.transform.localPosition = Vector3.zero;
		goStatic.transform.localRotation = Quaternion.identity;
		goStatic.renderer.sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add((SpriteRenderer) goStatic.GetComponent(typeof(SpriteRenderer)));
	}
	
	/// <summary>
	/// Each style has one colourable part with a default tint and an alternate Ex1 tint. For an
	/// index outside 0 to 4 both lists stay empty, and later reads of element 0 throw an
	/// out-of-range exception.
	/// </summary>
	public virtual void InitDftColors (int _chosenBodyShoesInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
		if (_chosenBodyShoesInd == 0)
		{
			maxColorableRends = 1;	
			
			listDftColorValueArrays.Add(new float[]{0.95f, 0.95f, 0.95f});
			listEx1ColorValueArrays.Add(new float[]{0.2f, 0.2f, 0.2f});		
		}
		else if (_chosenBodyShoesInd == 1)
		{
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add(new float[]{0.69f, 0.485f, 0.34f});
			listEx1ColorValueArrays.Add(new float[]{0.185f, 0.185f, 0.185f});		
		}
		else if (_chosenBodyShoesInd == 2)
		{
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add(new float[]{0.69f, 0.32f, 0.275f});
			listEx1ColorValueArrays.Add(new float[]{0.225f, 0.225f, 0.225f});		
		}
		else if (_chosenBodyShoesInd == 3)
		{
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add(new float[]{0.565f, 0.4f, 0.265f});
			listEx1ColorValueArrays.Add(new float[]{0.3f, 0.475f, 0.745f});		
		}
		else if (_chosenBodyShoesInd == 4)
		{
			maxColorableRends = 1;
			
			listDftColorValueArrays.Add(new float[]{0.485f, 0.35f, 0.25f});
			listEx1ColorValueArrays.Add(new float[]{0.25f, 0.425f, 0.63f});		
		}
	}
	
	/// <summary>
	/// Builds keys such as "MaleBodyShoesInd2PartInd0ColorComp:r" for male, style 2, part 0, red,
	/// and uses the default component when the key is absent. A _maleOrFemale value other than 0 or
	/// 1 adds nothing, which leaves the list empty.
	/// </summary>
	public virtual void InitCurrColors (int _chosenBodyShoesInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		
		int i;
		for (i = 0; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[]{PlayerPrefs.GetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
															PlayerPrefs.GetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
															PlayerPrefs.GetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])});
			}
			else if (_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[]{PlayerPrefs.GetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
															PlayerPrefs.GetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
															PlayerPrefs.GetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])});
			}
		}
	}
	
	/// <summary>
	/// Both shoes get the same three sprites, taking element 0 of the style's shoe sprite list. Any
	/// value other than 0 takes the female set, unlike the colour methods, which require exactly 1.
	/// </summary>
	public virtual void LoadSprites (int _chosenBodyShoesInd, int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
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
	/// Only the two shoe renderers (0 and 3) get part 0's tint at full alpha. Shadows and statics
	/// keep their own colour.
	/// </summary>
	public virtual void ApplyColors ()
	{		
		listRends[0].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1);
		listRends[3].color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1);
	}
	
	/// <summary>
	/// Switches style on the existing six renderers without creating objects. Sprites are replaced
	/// first, then the colour lists are rebuilt for the new style and applied.
	/// </summary>
	public virtual void UpdateBodyShoes (int _chosenBodyShoesInd, int _maleOrFemale)
	{
		NullifyAllSprites();
		LoadSprites(_chosenBodyShoesInd, _maleOrFemale);
		InitDftColors(_chosenBodyShoesInd);
		InitCurrColors(_chosenBodyShoesInd, _maleOrFemale);
		ApplyColors();
	}
	
	public virtual void NullifyAllSprites ()
	{
		foreach (SpriteRenderer renderer in listRends)
		{
			renderer.sprite = null;
		}
	}
	
	/// <summary>
	/// Shows the default tint on both shoes without touching listCurrentColorValueArrays or
	/// PlayerPrefs. Because UpdatePlayerPrefs reads the renderer colours, saving afterwards stores
	/// this tint.
	/// </summary>
	public virtual void SetColorsToDft ()
	{
		listRends[0].color = new Color(listDftColorValueArrays[0][0], listDftColorValueArrays[0][1], listDftColorValueArrays[0][2], 1);
		listRends[3].color = new Color(listDftColorValueArrays[0][0], listDftColorValueArrays[0][1], listDftColorValueArrays[0][2], 1);
	}
	
	/// <summary>
	/// Same as SetColorsToDft but with the alternate Ex1 tint.
	/// </summary>
	public virtual void SetColorsToEx1 ()
	{
		listRends[0].color = new Color(listEx1ColorValueArrays[0][0], listEx1ColorValueArrays[0][1], listEx1ColorValueArrays[0][2], 1);
		listRends[3].color = new Color(listEx1ColorValueArrays[0][0], listEx1ColorValueArrays[0][1], listEx1ColorValueArrays[0][2], 1);
	}
	
	/// <summary>
	/// Saves the live colour of renderer i, i.e. the first shoe, under the same key format that
	/// InitCurrColors reads, so the next load restores it. The chosen style is stored under a
	/// separate key for male and female.
	/// </summary>
	public virtual void UpdatePlayerPrefs (int _chosenBodyShoesInd, int _maleOrFemale)
	{
		int i;
		for (i = 0; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Male" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
			else if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Female" + "BodyShoesInd" +_chosenBodyShoesInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
		}
		
		if (_maleOrFemale == 0)
			PlayerPrefs.SetInt("ChosenBodyShoesInd", _chosenBodyShoesInd);
		else if (_maleOrFemale == 1)
			PlayerPrefs.SetInt("ChosenFemaleBodyShoesInd", _chosenBodyShoesInd);	
	}
	
	/// <summary>
	/// The last components are shared across all parts, so a call that repeats the previous values
	/// is skipped even if _currentPartInd differs.
	/// </summary>
	public virtual void ChangeColor (int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			Color color = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1);
			// _currentPartInd indexes listRends directly. Index 0 is the first shoe and 3 is the
			// second, which follows part 0 as in ApplyColors.
			listRends[_currentPartInd].color = color;
			if (_currentPartInd == 0) listRends[3].color = color;
		}
	}
	
	/// <summary>
	/// Jumps straight to 1.5 scale and sorting order 100, above every stored order (highest 36),
	/// then sets scaledToBig so Update shrinks it back. The index is used directly into listRends.
	/// </summary>
	public virtual void ScaleToBig (int _currentHeadPartInd)
	{
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		
		scaledToBig = true;
		
		listRends[_currentHeadPartInd].renderer.sortingOrder = 100;
		Vector3 localScale = listRends[_currentHeadPartInd].transform.localScale;
		localScale.x = localScale.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = localScale;
	}
	
	/// <summary>
	/// Each call lowers x and y by speed, clamped to between 1 and scale. With 1.5 and 0.1 that is
	/// 1.4, 1.3, 1.2, 1.1, then 1, taking about five calls. On the first call after x reaches 1,
	/// every renderer gets its stored order back and the flag is cleared.
	/// </summary>
	public virtual void ScaleToNormal (int _currentHeadPartInd)
	{
		int i;
		
		if (listRends[_currentHeadPartInd].transform.localScale.x > 1)
		{
			Vector3 localScale = listRends[_currentHeadPartInd].transform.localScale;
			localScale.x = Mathf.Clamp(localScale.x - speed, 1, scale);
			localScale.y = Mathf.Clamp(localScale.y - speed, 1, scale);
			listRends[_currentHeadPartInd].transform.localScale = localScale;
		}
		else if (listRends[_currentHeadPartInd].renderer.sortingOrder != listSortingOrders[_currentHeadPartInd])
		{
			i = 0;
			foreach (SpriteRenderer renderer in listRends)
			{
				renderer.sortingOrder = listSortingOrders[i];
				i++;
			}
			
			scaledToBig = false;
		}
	}
	
	/// <summary>
	/// The shrink advances once per frame, so its duration depends on frame rate.
	/// </summary>
	public virtual void Update ()
	{
		if (scaledToBig)
			ScaleToNormal(currentHeadPartInd);
	}
	
	/// <summary>
	/// Disables only the six renderers; their objects stay active, so Show can reverse it.
	/// </summary>
	public virtual void Hide ()
	{
		foreach (SpriteRenderer renderer in listRends)
		{
			renderer.enabled = false;
		}
	}
	
	public virtual void Show ()
	{
		foreach (SpriteRenderer renderer in listRends)
		{
			renderer.enabled = true;
		}
	}
	
	public virtual void Main ()
	{
	}
}
