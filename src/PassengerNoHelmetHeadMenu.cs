/*
 * Builds and drives the bare-head sprites for a passenger shown without a helmet. Init creates two
 * child SpriteRenderers under the passenger's HeadNoHelmet object. It then fills in default and
 * alternate colours for the chosen head and reads saved colours from PlayerPrefs, keyed by sex,
 * head index and part index. Finally it either hides the renderers or shows them with sprites and
 * colours applied. UpdateNoHelmetHead repeats the sprite and colour steps for a new head, and
 * UpdatePlayerPrefs writes the renderers' current colours back. ScaleToBig enlarges one part, and
 * Update shrinks it frame by frame until its scale and sorting order are restored.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class PassengerNoHelmetHeadMenu : MonoBehaviour
{
	public PassengerNoHelmetHeadMenu()
	{
		// The last-seen components start at -1, so the first ChangeColor call with any other
		// component value applies its colour.
		prevCompValueRed = -1f;
		prevCompValueGreen = -1f;
		prevCompValueBlue = -1f;
	}

	public virtual void Awake()
	{
		maxVariations = 1;
	}

	public virtual void Start()
	{
	}

	public virtual void Init(int _helmetIsOn, int _heads, int _chosenNoHelmetHeadInd, GameObject _passenger, int _maleOrFemale)
	{
		// An inactive passenger returns here with listRends still null, so later calls that walk
		// listRends would fail until Init runs on an active passenger.
		if (!_passenger.activeInHierarchy) return;
		
		Transform parentBikerPos0 = GameObject.Find("BikerPos0").transform ;
		Transform parentBikerPos1 = parentBikerPos0.parent ;
		this.passenger = _passenger.transform;
		// Both children must exist directly under the passenger: Transform.Find returns null
		// otherwise, and reading gameObject from that throws.
		this.headWithHelmet = this.passenger.Find("Head").gameObject;
		this.headNoHelmet = this.passenger.Find("HeadNoHelmet").gameObject;
		// Order matters: InitRends needs headNoHelmet, and InitCurrColors reads maxColorableRends
		// and the defaults set by InitDftColors.
		InitRends();
		InitDftColors(_chosenNoHelmetHeadInd);
		InitCurrColors(_chosenNoHelmetHeadInd, _maleOrFemale);
		// A nonzero value disables the renderers and loads no sprites or colours, leaving them
		// blank until UpdateNoHelmetHead runs.
		if (_helmetIsOn != 0)
		{
			Hide();
		}
		else
		{
			if (_helmetIsOn == 0)
			{
				Show();
			}
			LoadSprites(_chosenNoHelmetHeadInd, _maleOrFemale);
			ApplyColors();
		}
	}

	/// <summary>
	/// Index 0 is "head" at sorting order 41 and index 1 is "headShadow" at 10; listSortingOrders
	/// keeps these at matching indices so ScaleToNormal can restore them. Each call adds two new
	/// GameObjects.
	/// </summary>
	public virtual void InitRends()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		GameObject shadow1HeadPart = new GameObject("head");
		shadow1HeadPart.AddComponent(typeof(SpriteRenderer));
		shadow1HeadPart.transform.parent = this.headNoHelmet.transform;
		shadow1HeadPart.transform.localPosition = Vector3.zero;
		shadow1HeadPart.transform.localRotation = Quaternion.identity;
		shadow1HeadPart.renderer.sortingOrder = 41;
		listSortingOrders.Add(41);
		listRends.Add((SpriteRenderer)shadow1HeadPart.GetComponent(typeof(SpriteRenderer)));
		GameObject shadow2HeadPart = new GameObject("headShadow");
		shadow2HeadPart.AddComponent(typeof(SpriteRenderer));
		shadow2HeadPart.transform.parent = this.headNoHelmet.transform;
		shadow2HeadPart.transform.localPosition = Vector3.zero;
		shadow2HeadPart.transform.localRotation = Quaternion.identity;
		shadow2HeadPart.renderer.sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add((SpriteRenderer)shadow2HeadPart.GetComponent(typeof(SpriteRenderer)));
	}

	/// <summary>
	/// Only head index 0 has entries. For any other index both lists stay empty and
	/// maxColorableRends keeps its previous value.
	/// </summary>
	public virtual void InitDftColors(int _chosenNoHelmetHeadInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		switch (_chosenNoHelmetHeadInd)
		{
			case 0:
			{
				maxColorableRends = 1;
				listDftColorValueArrays.Add(new float[]{0.925f, 0.75f, 0.7f});
				listEx1ColorValueArrays.Add(new float[]{0.735f, 0.565f, 0.435f});
				break;
			}
		}
	}

	/// <summary>
	/// Example key for male, head 0, part 0, red:
	/// "MalePassengerNoHelmetHeadInd0PartInd0ColorComp:r", falling back to 0.925 when unsaved. A
	/// _maleOrFemale other than 0 or 1 adds nothing, leaving this list shorter than
	/// maxColorableRends.
	/// </summary>
	public virtual void InitCurrColors(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		for (int i = 0; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[]{
					PlayerPrefs.GetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), 
					PlayerPrefs.GetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), 
					PlayerPrefs.GetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
					});

			}
			else if (_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[]{
					PlayerPrefs.GetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), 
					PlayerPrefs.GetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), 
					PlayerPrefs.GetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
					});
			}
		}
	}

	/// <summary>
	/// 0 picks the male list and any other value the female list. Sprites go to listRends in order,
	/// so the chosen list may hold at most two sprites.
	/// </summary>
	public virtual void LoadSprites(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		List<Sprite> listCurrentVariationSprites = null;
		int j = 0;
		if (_maleOrFemale == 0)
		{
			listCurrentVariationSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHeads[_chosenNoHelmetHeadInd];
		}
		else
		{
			listCurrentVariationSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHeads[_chosenNoHelmetHeadInd];
		}
		
		foreach (Sprite s in listCurrentVariationSprites)
		{
			listRends[j].sprite = s;
			j++;
		}
	}

	/// <summary>
	/// Only the first maxColorableRends renderers are tinted, so with head 0 the shadow keeps its
	/// colour; alpha is always 1.
	/// </summary>
	public virtual void ApplyColors()
	{
		for (int i = 0; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Sprites are cleared first so a renderer the new head supplies no sprite for shows nothing
	/// rather than the old sprite; enabled state is untouched, so a hidden head stays hidden.
	/// </summary>
	public virtual void UpdateNoHelmetHead(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetHeadInd, _maleOrFemale);
		InitDftColors(_chosenNoHelmetHeadInd);
		InitCurrColors(_chosenNoHelmetHeadInd, _maleOrFemale);
		ApplyColors();
	}

	public virtual void NullifyAllSprites()
	{
		foreach (SpriteRenderer rend in listRends)
		{
			rend.sprite = null;
		}
	}

	/// <summary>
	/// Changes only the renderers, not listCurrentColorValueArrays; the colours persist only if
	/// UpdatePlayerPrefs runs afterwards.
	/// </summary>
	public virtual void SetColorsToDft()
	{
		for (int i = 0; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1f);
		}
	}

	public virtual void SetColorsToEx1()
	{
		for (int i = 0; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Saves what the renderers show now, so a ChangeColor or SetColorsToEx1 preview is what gets
	/// stored, under the same keys InitCurrColors reads.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		for (int i = 0; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("MalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
			else if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("FemalePassengerNoHelmetHeadInd" + _chosenNoHelmetHeadInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
		}
		// Male and female choices use separate keys; any other value stores no index.
		if (_maleOrFemale == 0)
		{
			PlayerPrefs.SetInt("ChosenPassengerNoHelmetHeadInd", _chosenNoHelmetHeadInd);
		}
		else if (_maleOrFemale == 1)
		{
			PlayerPrefs.SetInt("ChosenFemalePassengerNoHelmetHeadInd", _chosenNoHelmetHeadInd);
		}
	}

	/// <summary>
	/// The last-seen values are shared by all parts, so switching _currentXPartInd while passing
	/// the same colour leaves the new part unchanged.
	/// </summary>
	public virtual void ChangeColor(int _currentXPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			listRends[_currentXPartInd].color = newColor;
		}
	}

	/// <summary>
	/// Only x and y become 1.5 while z is kept; sorting order 100 draws the part above the others
	/// until ScaleToNormal restores it.
	/// </summary>
	public virtual void ScaleToBig(int _currentHeadPartInd)
	{
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		listRends[_currentHeadPartInd].renderer.sortingOrder = 100;
		Vector3 bigScaleX = listRends[_currentHeadPartInd].transform.localScale;
		bigScaleX.x = scale;
		listRends[_currentHeadPartInd].transform.localScale = bigScaleX;
		Vector3 bigScaleY = listRends[_currentHeadPartInd].transform.localScale;
		bigScaleY.y = scale;
		listRends[_currentHeadPartInd].transform.localScale = bigScaleY;
	}

	/// <summary>
	/// Each frame x and y drop by speed and are clamped to [1, scale], e.g. 1.5, 1.4, …, 1.0 after
	/// about five frames. Once x is no longer above 1, the next frame restores every renderer's
	/// order and clears scaledToBig.
	/// </summary>
	public virtual void ScaleToNormal(int _currentHeadPartInd)
	{
		if (listRends[_currentHeadPartInd].transform.localScale.x > 1f)
		{
			Vector3 shrunkScaleX = listRends[_currentHeadPartInd].transform.localScale;
			shrunkScaleX.x = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.x - speed, 1f, scale);
			listRends[_currentHeadPartInd].transform.localScale = shrunkScaleX;
			Vector3 shrunkScaleY = listRends[_currentHeadPartInd].transform.localScale;
			shrunkScaleY.y = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.y - speed, 1f, scale);
			listRends[_currentHeadPartInd].transform.localScale = shrunkScaleY;
		}
		else if (listRends[_currentHeadPartInd].renderer.sortingOrder != listSortingOrders[_currentHeadPartInd])
		{
			int j = 0;
			foreach (SpriteRenderer rend in listRends)
			{
				rend.renderer.sortingOrder = listSortingOrders[j];
				j++;
			}
			scaledToBig = false;
		}
	}

	/// <summary>
	/// Unity calls this once per frame, so ScaleToNormal runs repeatedly while scaledToBig holds.
	/// </summary>
	public virtual void Update()
	{
		if (scaledToBig)
		{
			ScaleToNormal(currentHeadPartInd);
		}
	}

	public virtual void Hide()
	{
		foreach (SpriteRenderer rend in listRends)
		{
			rend.enabled = false;
		}
	}

	public virtual void Show()
	{
		foreach (SpriteRenderer rend in listRends)
		{
			rend.enabled = true;
		}
	}

	public virtual void Main()
	{
	}

	public int maxVariations
;
	public int maxRends
;
	public int maxColorableRends
;
	/// <summary>
	/// Index 0 is the colourable head part and index 1 its shadow, as created by InitRends.
	/// </summary>
	public List<SpriteRenderer> listRends
;
	public List<float[]> listDftColorValueArrays
;
	public List<float[]> listEx1ColorValueArrays
;
	public List<float[]> listCurrentColorValueArrays
;
	/// <summary>
	/// Original sorting orders, parallel to listRends.
	/// </summary>
	public List<int> listSortingOrders
;
	/// <summary>
	/// Last colour passed to ChangeColor, compared component by component to skip repeats.
	/// </summary>
	private float prevCompValueRed
;
	private float prevCompValueGreen
;
	private float prevCompValueBlue
;
	public Transform passenger
;
	public GameObject headWithHelmet
;
	public GameObject headNoHelmet
;
	/// <summary>
	/// scale and speed are set by ScaleToBig and bound the shrink in ScaleToNormal.
	/// </summary>
	public float scale
;
	public float speed
;
	public List<int> listCurrentBikerRendBodyGroupSortingOrders
;
	public int currentHeadPartInd
;
	/// <summary>
	/// True from ScaleToBig until ScaleToNormal has restored the sorting orders.
	/// </summary>
	public bool scaledToBig
;
}
