/*
 * Builds and drives the hair sprite drawn on a passenger's bare head in a customization menu. Init
 * finds the passenger's HeadNoHelmet child and creates one SpriteRenderer under it. When a helmet
 * is on it only hides that renderer; otherwise it loads the chosen hair's sprites and colors.
 * Colors flow from hard-coded default triples, through PlayerPrefs overrides, into the renderer;
 * ChangeColor edits the renderer live and UpdatePlayerPrefs writes its color back under the same
 * keys. ScaleToBig enlarges one renderer and raises its sorting order, and Update shrinks it back
 * a step per frame until the stored sorting orders are restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PassengerNoHelmetHairMenu : MonoBehaviour
{
	/// <summary>
	/// Set to 8 by Awake and to 8 or 6 by InitMaxVariations depending on the sex flag; nothing in
	/// this class reads it.
	/// </summary>
	public int maxVariations;

	public int maxRends;

	/// <summary>
	/// Count of renderers that receive colors; InitDftColors sets it to 1 for hair indices 0
	/// through 7 and leaves it unchanged for any other index.
	/// </summary>
	public int maxColorableRends;

	/// <summary>
	/// Filled by InitRends; entry i lines up with entry i of the color lists and of
	/// listSortingOrders.
	/// </summary>
	public List<SpriteRenderer> listRends;

	/// <summary>
	/// Default RGB triples in the 0 to 1 range, used as PlayerPrefs fallbacks and by
	/// SetColorsToDft.
	/// </summary>
	public List<float[]> listDftColorValueArrays;

	/// <summary>
	/// Alternate preset RGB triples applied only by SetColorsToEx1.
	/// </summary>
	public List<float[]> listEx1ColorValueArrays;

	/// <summary>
	/// Colors in effect after loading: saved PlayerPrefs values where a key exists, defaults
	/// otherwise.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;

	/// <summary>
	/// Base sorting order of each renderer, kept so ScaleToNormal can undo the raise to 100 done by
	/// ScaleToBig.
	/// </summary>
	public List<int> listSortingOrders;

	/// <summary>
	/// Last components passed to ChangeColor; starting at -1 means the first call with components
	/// in the 0 to 1 range always differs and is applied.
	/// </summary>
	private float prevCompValueRed;

	private float prevCompValueGreen;

	private float prevCompValueBlue;

	public Transform passenger;

	public GameObject headNoHelmet;

	public float scale;

	/// <summary>
	/// Subtracted from the x and y scale on each frame while shrinking; at 0.1 a scale of 1.5 needs
	/// about five frames to reach 1.
	/// </summary>
	public float speed;

	public int currentHeadPartInd;

	/// <summary>
	/// While true, Update calls ScaleToNormal every frame.
	/// </summary>
	public bool scaledToBig;

	public PassengerNoHelmetHairMenu()
	{
		prevCompValueRed = -1f;
		prevCompValueGreen = -1f;
		prevCompValueBlue = -1f;
	}

	public virtual void Awake()
	{
		maxVariations = 8;
	}

	public virtual void Start()
	{
	}

	public virtual void Init(int _helmetIsOn, int _heads, int _chosenNoHelmetHairInd, GameObject _passenger, int _maleOrFemale)
	{
		// An inactive passenger skips all setup, leaving listRends and the color lists as they
		// were.
		if (!_passenger.activeInHierarchy)
		{
			return;
		}
		// Requires an object named BikerPos0 in the scene; Find returns null otherwise and reading
		// its transform throws.
		Transform transform = GameObject.Find("BikerPos0").transform;
		Transform parent = transform.parent;
		passenger = _passenger.transform;
		// The hair renderer is parented under this child, so the passenger must have it.
		headNoHelmet = passenger.Find("HeadNoHelmet").gameObject;
		InitMaxVariations(_maleOrFemale);
		// Any nonzero helmet flag builds the renderer and hides it; defaults must load before
		// current colors because they are the fallbacks and set maxColorableRends.
		if (_helmetIsOn != 0)
		{
			InitRends();
			Hide();
		}
		else if (_helmetIsOn == 0)
		{
			InitRends();
			InitDftColors(_chosenNoHelmetHairInd);
			InitCurrColors(_chosenNoHelmetHairInd, _maleOrFemale);
			LoadSprites(_chosenNoHelmetHairInd, _maleOrFemale);
			ApplyColors();
		}
	}

	/// <summary>
	/// A flag other than 0 or 1 keeps the previous maxVariations.
	/// </summary>
	public virtual void InitMaxVariations(int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			maxVariations = 8;
		}
		else if (_maleOrFemale == 1)
		{
			maxVariations = 6;
		}
	}

	/// <summary>
	/// Each call creates another hair object and replaces both lists, so objects from earlier calls
	/// stay in the scene but are no longer tracked.
	/// </summary>
	public virtual void InitRends()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		GameObject gameObject = new GameObject("hair");
		gameObject.AddComponent(typeof(SpriteRenderer));
		gameObject.transform.parent = headNoHelmet.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		// The same value is recorded in listSortingOrders so it can be restored after a temporary
		// raise.
		gameObject.renderer.sortingOrder = 42;
		listSortingOrders.Add(42);
		listRends.Add((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer)));
	}

	/// <summary>
	/// Both lists are rebuilt on every call; for an index outside 0 to 7 they stay empty. Index 4
	/// is the one case with a grey default of 0.225 per channel and the brown triple as its
	/// alternate.
	/// </summary>
	public virtual void InitDftColors(int _chosenNoHelmetHairInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		int num = _chosenNoHelmetHairInd;
		if (num == 0)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.2f,
				0.2f,
				0.2f
			});
		}
		else if (num == 1)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
		else if (num == 2)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
		else if (num == 3)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
		else if (num == 4)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.225f,
				0.225f,
				0.225f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
		}
		else if (num == 5)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
		else if (num == 6)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
		else if (num == 7)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.39f,
				0.275f,
				0.17f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.85f,
				0.73f,
				0.53f
			});
		}
	}

	/// <summary>
	/// Key example: male, hair 2, part 0, red reads
	/// "MalePassengerNoHelmetHairInd2PartInd0ColorComp:r", falling back to the default. A sex flag
	/// other than 0 or 1 adds nothing, leaving this list shorter than maxColorableRends.
	/// </summary>
	public virtual void InitCurrColors(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
				});
			}
			else if (_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
				});
			}
		}
	}

	/// <summary>
	/// Any flag other than 0 selects the female set, unlike the other methods, which act only on 0
	/// or 1.
	/// </summary>
	public virtual void LoadSprites(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		List<Sprite> list = null;
		int num = default(int);
		if (_maleOrFemale == 0)
		{
			list = ResourceSprites.Instance.listSpritesMaleNoHelmetHairs[_chosenNoHelmetHairInd];
		}
		else
		{
			list = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHairs[_chosenNoHelmetHairInd];
		}
		// Sprite n goes to renderer n, so the chosen sprite list must have no more entries than
		// listRends.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(list);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Sprite))
			{
				// Items that are not already Sprites are converted through the Boo runtime before
				// the cast.
				current = RuntimeServices.Coerce(current, typeof(Sprite));
			}
			Sprite sprite = (Sprite)current;
			listRends[num].sprite = sprite;
			UnityRuntimeServices.Update(enumerator, sprite);
			num++;
		}
	}

	public virtual void ApplyColors()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			// Alpha is always forced to 1.
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Sprites are cleared before reloading so a hair with fewer sprites leaves no old ones behind.
	/// The enabled state is untouched, so a hidden renderer stays hidden.
	/// </summary>
	public virtual void UpdateNoHelmetHair(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		InitMaxVariations(_maleOrFemale);
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetHairInd, _maleOrFemale);
		InitDftColors(_chosenNoHelmetHairInd);
		InitCurrColors(_chosenNoHelmetHairInd, _maleOrFemale);
		ApplyColors();
	}

	public virtual void NullifyAllSprites()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			SpriteRenderer spriteRenderer = (SpriteRenderer)current;
			spriteRenderer.sprite = null;
			UnityRuntimeServices.Update(enumerator, spriteRenderer);
		}
	}

	/// <summary>
	/// Previews the defaults on the renderers without changing listCurrentColorValueArrays or
	/// PlayerPrefs.
	/// </summary>
	public virtual void SetColorsToDft()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Previews the alternate preset in the same way, touching only renderer colors.
	/// </summary>
	public virtual void SetColorsToEx1()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Saves what each renderer currently shows rather than listCurrentColorValueArrays, so a
	/// ChangeColor edit or a preset preview is what gets stored, under the keys InitCurrColors
	/// reads.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
			else if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
		}
		// The chosen hair index is stored under a separate key for each sex.
		if (_maleOrFemale == 0)
		{
			PlayerPrefs.SetInt("ChosenPassengerNoHelmetHairInd", _chosenNoHelmetHairInd);
		}
		else if (_maleOrFemale == 1)
		{
			PlayerPrefs.SetInt("ChosenFemalePassengerNoHelmetHairInd", _chosenNoHelmetHairInd);
		}
	}

	public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		// The remembered components are shared across parts, so switching to another part with
		// identical values is skipped.
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color color = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			listRends[_currentPartInd].color = color;
		}
	}

	/// <summary>
	/// Only x and y become 1.5; z keeps its value. Sorting order 100 draws the part above the base
	/// order of 42.
	/// </summary>
	public virtual void ScaleToBig(int _currentHeadPartInd)
	{
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		listRends[_currentHeadPartInd].renderer.sortingOrder = 100;
		float num = scale;
		Vector3 localScale = listRends[_currentHeadPartInd].transform.localScale;
		localScale.x = num;
		listRends[_currentHeadPartInd].transform.localScale = localScale;
		float num2 = scale;
		localScale = listRends[_currentHeadPartInd].transform.localScale;
		localScale.y = num2;
		listRends[_currentHeadPartInd].transform.localScale = localScale;
	}

	/// <summary>
	/// Each call shrinks x and y by speed, clamped to the range 1 to scale: 1.5 becomes 1.4, 1.3
	/// and so on down to 1. The first call that finds x at or below 1 restores every renderer's
	/// stored sorting order and clears scaledToBig, which ends the per-frame calls.
	/// </summary>
	public virtual void ScaleToNormal(int _currentHeadPartInd)
	{
		int num;
		SpriteRenderer spriteRenderer;
		IEnumerator enumerator;
		float num2;
		Vector3 localScale;
		float num3;
		Vector3 vector5;
		if (!(listRends[_currentHeadPartInd].transform.localScale.x <= 1f))
		{
			num2 = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.x - speed, 1f, scale);
			localScale = listRends[_currentHeadPartInd].transform.localScale;
			localScale.x = num2;
			listRends[_currentHeadPartInd].transform.localScale = localScale;
			num3 = Mathf.Clamp(listRends[_currentHeadPartInd].transform.localScale.y - speed, 1f, scale);
			vector5 = listRends[_currentHeadPartInd].transform.localScale;
			vector5.y = num3;
			listRends[_currentHeadPartInd].transform.localScale = vector5;
		}
		else if (listRends[_currentHeadPartInd].renderer.sortingOrder != listSortingOrders[_currentHeadPartInd])
		{
			num = 0;
			enumerator = UnityRuntimeServices.GetEnumerator(listRends);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is SpriteRenderer))
				{
					current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
				}
				spriteRenderer = (SpriteRenderer)current;
				spriteRenderer.renderer.sortingOrder = listSortingOrders[num];
				UnityRuntimeServices.Update(enumerator, spriteRenderer);
				num++;
			}
			scaledToBig = false;
		}
	}

	/// <summary>
	/// Drives the shrink animation started by ScaleToBig.
	/// </summary>
	public virtual void Update()
	{
		if (scaledToBig)
		{
			ScaleToNormal(currentHeadPartInd);
		}
	}

	/// <summary>
	/// Disables every tracked renderer; sprites and colors are kept, so Show restores the same
	/// look.
	/// </summary>
	public virtual void Hide()
	{
		SpriteRenderer spriteRenderer;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			spriteRenderer = (SpriteRenderer)current;
			spriteRenderer.enabled = false;
			UnityRuntimeServices.Update(enumerator, spriteRenderer);
		}
	}

	/// <summary>
	/// Re-enables every tracked renderer without reloading sprites or colors.
	/// </summary>
	public virtual void Show()
	{
		SpriteRenderer spriteRenderer;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			spriteRenderer = (SpriteRenderer)current;
			spriteRenderer.enabled = true;
			UnityRuntimeServices.Update(enumerator, spriteRenderer);
		}
	}

	public virtual void Main()
	{
	}
}
