/*
 * Builds and drives the bare-head look of the rider found at BikerPos0. It creates two sprite
 * renderers under the HeadNoHelmet object, a head drawn at sorting order 21 and a shadow at order
 * 10, fills them with sprites from ResourceSprites or ResourceSpritesRiderFemale, and tints the
 * colorable ones. Colors come from built-in defaults, from an alternate preset, or from per-part
 * values kept in PlayerPrefs under keys built from gender, head index, part index and color
 * component. Init must run first, because every other method reads listRends and the color lists
 * it creates. ScaleToBig enlarges one part and lifts it to order 100, after which Update shrinks
 * it back over several frames and restores the saved sorting orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DriverNoHelmetHeadMenu : MonoBehaviour
{
	public int maxVariations;
	public int maxRends;
	/// <summary>
	/// Count of leading entries in listRends that get tinted. With head index 0 it is 1, so the
	/// head is colored and the shadow at index 1 keeps its own color.
	/// </summary>
	public int maxColorableRends;
	/// <summary>
	/// Parallel to listSortingOrders: index 0 is the head renderer and index 1 the shadow, in the
	/// order InitRends adds them.
	/// </summary>
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	/// <summary>
	/// Each renderer's resting sorting order, used by ScaleToNormal to undo the raised order set in
	/// ScaleToBig.
	/// </summary>
	public List<int> listSortingOrders;
	/// <summary>
	/// Last color components passed to ChangeColor. They start at -1, which no real component
	/// equals, so the first call always paints.
	/// </summary>
	private float prevCompValueRed = -1f;
	private float prevCompValueGreen = -1f;
	private float prevCompValueBlue = -1f;
	public Transform driver;
	public GameObject headWithHelmet;
	public GameObject headNoHelmet;
	public int maleOrFemale;
	public float scale;
	public float speed;
	/// <summary>
	/// The part index, scale target and flag written by ScaleToBig and read each frame by Update
	/// and ScaleToNormal.
	/// </summary>
	public int currentHeadPartInd;
	public bool scaledToBig;

	public virtual void Awake()
	{
		maxVariations = 1;
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Requires a scene object named BikerPos0 with children Head and HeadNoHelmet. The renderers
	/// and both color lists are always built, but sprites are loaded and colors applied only when
	/// the helmet flag is 0. With the helmet on, the renderers are just disabled and stay empty.
	/// </summary>
	public virtual void Init(int _helmetIsOn, int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		driver = GameObject.Find("BikerPos0").transform;
		headWithHelmet = ((Component)driver.Find("Head")).gameObject;
		headNoHelmet = ((Component)driver.Find("HeadNoHelmet")).gameObject;
		InitRends();
		// Defaults must exist before InitCurrColors runs, since they are the fallback for each
		// PlayerPrefs read.
		InitDftColors(_chosenNoHelmetHeadInd);
		InitCurrColors(_chosenNoHelmetHeadInd, _maleOrFemale);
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

	public virtual void InitRends()
	{
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		// Each renderer gets its own child object, parented with zero local offset and rotation so
		// it lines up exactly with HeadNoHelmet.
		GameObject headObject = new GameObject("head");
		headObject.AddComponent(typeof(SpriteRenderer));
		headObject.transform.parent = headNoHelmet.transform;
		headObject.transform.localPosition = Vector3.zero;
		headObject.transform.localRotation = Quaternion.identity;
		((Renderer)headObject.renderer).sortingOrder = 21;
		// The order is recorded next to the renderer so ScaleToNormal can restore it after a part
		// has been raised.
		listSortingOrders.Add(21);
		listRends.Add((SpriteRenderer)headObject.GetComponent(typeof(SpriteRenderer)));
		GameObject shadowObject = new GameObject("headShadow");
		shadowObject.AddComponent(typeof(SpriteRenderer));
		shadowObject.transform.parent = headNoHelmet.transform;
		shadowObject.transform.localPosition = Vector3.zero;
		shadowObject.transform.localRotation = Quaternion.identity;
		((Renderer)shadowObject.renderer).sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add((SpriteRenderer)shadowObject.GetComponent(typeof(SpriteRenderer)));
	}

	public virtual void InitDftColors(int _chosenNoHelmetHeadInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		int headInd = _chosenNoHelmetHeadInd;
		// Only head index 0 adds entries here; the skin-like default and the darker Ex1 preset
		// each hold one RGB triple for the single colorable part.
		if (headInd == 0)
		{
			maxColorableRends = 1;
			listDftColorValueArrays.Add(new float[3]
			{
				0.925f,
				0.75f,
				0.7f
			});
			listEx1ColorValueArrays.Add(new float[3]
			{
				0.735f,
				0.565f,
				0.435f
			});
		}
	}

	public virtual void InitCurrColors(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		int i = default(int);
		// Each key joins its parts without separators. For a male rider, head 0 and part 0, the
		// red key is MaleNoHelmetHeadInd0PartInd0ColorComp:r. When a key is absent, the matching
		// default component is returned, for example 0.925 for red.
		for (; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "r"), listDftColorValueArrays[i][0]),
					PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "g"), listDftColorValueArrays[i][1]),
					PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "b"), listDftColorValueArrays[i][2])
				});
			}
			else
			{
				// A gender value other than 0 or 1 adds nothing, which leaves this list shorter
				// than maxColorableRends.
				if (_maleOrFemale == 1)
				{
					listCurrentColorValueArrays.Add(new float[3]
					{
						PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "r"), listDftColorValueArrays[i][0]),
						PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "g"), listDftColorValueArrays[i][1]),
						PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "b"), listDftColorValueArrays[i][2])
					});
				}
			}
		}
	}

	public virtual void LoadSprites(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		List<Sprite> sprites = null;
		int rendIndex = 0;
		if (_maleOrFemale == 0)
		{
			// Male riders read from ResourceSprites. Any other gender value, not only 1, falls
			// through to the female sprite table.
			sprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHeads[_chosenNoHelmetHeadInd];
		}
		else
		{
			sprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHeads[_chosenNoHelmetHeadInd];
		}
		// Sprites map to renderers by position: the first goes to the head renderer, the second to
		// the shadow.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)sprites);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Sprite))
			{
				current = RuntimeServices.Coerce(current, typeof(Sprite));
			}
			Sprite newVal = (Sprite)current;
			listRends[rendIndex].sprite = newVal;
			UnityRuntimeServices.Update(enumerator, (object)newVal);
			rendIndex++;
		}
	}

	/// <summary>
	/// Copies listCurrentColorValueArrays onto the first maxColorableRends renderers at full
	/// opacity.
	/// </summary>
	public virtual void ApplyColors()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Clearing first leaves blank any renderer the new sprite list does not reach. The colors are
	/// then rebuilt for the new head index before being applied.
	/// </summary>
	public virtual void UpdateNoHelmetHead(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetHeadInd, _maleOrFemale);
		InitDftColors(_chosenNoHelmetHeadInd);
		InitCurrColors(_chosenNoHelmetHeadInd, _maleOrFemale);
		ApplyColors();
	}

	/// <summary>
	/// Removes every sprite but keeps the renderers, their colors and their sorting orders.
	/// </summary>
	public virtual void NullifyAllSprites()
	{
		SpriteRenderer newItem;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			newItem = (SpriteRenderer)current;
			newItem.sprite = (Sprite)null;
			UnityRuntimeServices.Update(enumerator, (object)newItem);
		}
	}

	/// <summary>
	/// Paints the defaults without touching listCurrentColorValueArrays or PlayerPrefs. Calling
	/// UpdatePlayerPrefs afterwards is what stores them.
	/// </summary>
	public virtual void SetColorsToDft()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1f);
		}
	}

	public virtual void SetColorsToEx1()
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			listRends[i].color = new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1f);
		}
	}

	/// <summary>
	/// Saves what the renderers show right now, not listCurrentColorValueArrays. A preset or a
	/// ChangeColor edit is therefore persisted as displayed, under the same keys InitCurrColors
	/// reads.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetHeadInd, int _maleOrFemale)
	{
		int i = default(int);
		for (; i < maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "r"), listRends[i].color.r);
				PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "g"), listRends[i].color.g);
				PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "b"), listRends[i].color.b);
			}
			else
			{
				if (_maleOrFemale == 1)
				{
					PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "r"), listRends[i].color.r);
					PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "g"), listRends[i].color.g);
					PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "HeadInd"), _chosenNoHelmetHeadInd), "PartInd"), i), "ColorComp:"), "b"), listRends[i].color.b);
				}
			}
		}
		// The chosen head index goes under a separate key for each gender.
		if (_maleOrFemale == 0)
		{
			PlayerPrefs.SetInt("ChosenNoHelmetHeadInd", _chosenNoHelmetHeadInd);
		}
		else
		{
			if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetInt("ChosenFemaleNoHelmetHeadInd", _chosenNoHelmetHeadInd);
			}
		}
	}

	/// <summary>
	/// The new color goes straight to the renderer and is not copied into
	/// listCurrentColorValueArrays. A repeated call with the same three values does nothing.
	/// </summary>
	public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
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
	/// Sets a 1.5 scale on x and y and sorting order 100 so the part draws above everything. From
	/// the next frame on, Update shrinks it back.
	/// </summary>
	public virtual void ScaleToBig(int _currentHeadPartInd)
	{
		scale = 1.5f;
		speed = 0.1f;
		currentHeadPartInd = _currentHeadPartInd;
		scaledToBig = true;
		((Renderer)listRends[_currentHeadPartInd]).sortingOrder = 100;
		float newScaleX = scale;
		// x and y are written in separate read-modify-write steps, because localScale returns a
		// copy of the vector and must be assigned back.
		Vector3 localScale = ((Component)listRends[_currentHeadPartInd]).transform.localScale;
		localScale.x = newScaleX;
		((Component)listRends[_currentHeadPartInd]).transform.localScale = localScale;
		float newScaleY = scale;
		Vector3 localScaleY = ((Component)listRends[_currentHeadPartInd]).transform.localScale;
		localScaleY.y = newScaleY;
		((Component)listRends[_currentHeadPartInd]).transform.localScale = localScaleY;
	}

	public virtual void ScaleToNormal(int _currentHeadPartInd)
	{
		int index;
		SpriteRenderer item;
		IEnumerator enumerator;
		// Each frame takes speed off both axes, clamped to the range 1 to scale. Starting at 1.5
		// with speed 0.1, the x scale goes 1.4, 1.3, 1.2, 1.1 and then reaches 1 through the
		// clamp.
		if (((Component)listRends[_currentHeadPartInd]).transform.localScale.x > 1f)
		{
			float newScaleX = Mathf.Clamp(((Component)listRends[_currentHeadPartInd]).transform.localScale.x - speed, 1f, scale);
			Vector3 localScale = ((Component)listRends[_currentHeadPartInd]).transform.localScale;
			localScale.x = newScaleX;
			((Component)listRends[_currentHeadPartInd]).transform.localScale = localScale;
			float newScaleY = Mathf.Clamp(((Component)listRends[_currentHeadPartInd]).transform.localScale.y - speed, 1f, scale);
			Vector3 localScaleY = ((Component)listRends[_currentHeadPartInd]).transform.localScale;
			localScaleY.y = newScaleY;
			((Component)listRends[_currentHeadPartInd]).transform.localScale = localScaleY;
		}
		else
		{
			// Once the scale is back to 1, the next call restores every renderer's recorded order,
			// not only this part's, and clears scaledToBig so Update stops calling in.
			if (((Renderer)listRends[_currentHeadPartInd]).sortingOrder != listSortingOrders[_currentHeadPartInd])
			{
				index = 0;
				enumerator = UnityRuntimeServices.GetEnumerator((object)listRends);
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					if (!(current is SpriteRenderer))
					{
						current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
					}
					item = (SpriteRenderer)current;
					((Renderer)item).sortingOrder = listSortingOrders[index];
					UnityRuntimeServices.Update(enumerator, (object)item);
					index++;
				}
				scaledToBig = false;
			}
		}
	}

	/// <summary>
	/// Drives the shrink animation. Nothing happens until ScaleToBig sets scaledToBig.
	/// </summary>
	public virtual void Update()
	{
		if (scaledToBig)
		{
			ScaleToNormal(currentHeadPartInd);
		}
	}

	/// <summary>
	/// Turns off every renderer in listRends, both head and shadow. Sprites and colors stay in
	/// place, so Show brings the same look back.
	/// </summary>
	public virtual void Hide()
	{
		SpriteRenderer item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			item = (SpriteRenderer)current;
			((Renderer)item).enabled = false;
			UnityRuntimeServices.Update(enumerator, (object)item);
		}
	}

	public virtual void Show()
	{
		SpriteRenderer item;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)listRends);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is SpriteRenderer))
			{
				current = RuntimeServices.Coerce(current, typeof(SpriteRenderer));
			}
			item = (SpriteRenderer)current;
			((Renderer)item).enabled = true;
			UnityRuntimeServices.Update(enumerator, (object)item);
		}
	}

	public virtual void Main()
	{
	}
}
