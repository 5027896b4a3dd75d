/*
 * Builds the thigh and shin sprite layers of a rider for every riding position in the scene, tints
 * them from saved or default colours, and lets callers show one position's set at a time. Init
 * calls InitBodyLower once per position, and each call rebuilds the shared working fields (part
 * lists, sorted colour groups, colour arrays) from the scene hierarchy and the sprite resources,
 * so those fields describe only the last position built. Each position's group list is stored in
 * listBodyLowersForAllPos. DisablePosRend and EnablePosRend toggle those stored sets, so Init must
 * run before either is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DriverBodyLowerTrack : MonoBehaviour
{
	public int maxVariations;

	/// <summary>
	/// Set to 7 in Awake, matching the seven renderers per part collected in ListAllBodyRends,
	/// which uses its own literal 7.
	/// </summary>
	public int maxRends;

	/// <summary>
	/// Number of colour groups for the chosen style, set in InitGroupsOfRendsSorted; it bounds both
	/// the sorted groups and the current colour arrays.
	/// </summary>
	public int maxGroupsOfPartsSorted;

	public Transform driver;

	/// <summary>
	/// Indexed by position, then part group (thigh1, thigh2, shin1, shin2), then the seven renderer
	/// slots of that part.
	/// </summary>
	public List<List<List<SpriteRenderer>>> listBodyLowersForAllPos;

	/// <summary>
	/// Working list for the position being built; InitRends replaces it with a new list on every
	/// call.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRends;

	public List<SpriteRenderer> listRendsThigh1;

	public List<SpriteRenderer> listRendsThigh2;

	public List<SpriteRenderer> listRendsShin1;

	public List<SpriteRenderer> listRendsShin2;

	/// <summary>
	/// Renderers that share one tint; sorted group i is painted with
	/// listCurrentColorValueArrays[i].
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;

	/// <summary>
	/// RGB values in the 0–1 range, one per colour group, used as fallbacks when no colour is saved
	/// in PlayerPrefs.
	/// </summary>
	public List<float[]> listDftColorValueArrays;

	public List<float[]> listEx1ColorValueArrays;

	public List<float[]> listCurrentColorValueArrays;

	public List<int> listSortingOrders;

	public virtual void Awake()
	{
		maxRends = 7;
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// With _maxBikerPos of 3, three sets are built and positions 1 and 2 are hidden, leaving
	/// position 0 visible.
	/// </summary>
	public virtual void Init(int _chosenBodyInd, int _maleOrFemale, VehicleType _vehicleType, int _maxBikerPos)
	{
		listBodyLowersForAllPos = new List<List<List<SpriteRenderer>>>();
		for (int i = 0; i < _maxBikerPos; i++)
		{
			listBodyLowersForAllPos.Add(InitBodyLower(_chosenBodyInd, i, _maleOrFemale));
		}
		// Starts at 1 so position 0 stays active.
		for (int j = 1; j < _maxBikerPos; j++)
		{
			foreach (List<SpriteRenderer> group in listBodyLowersForAllPos[j])
			{
				foreach (SpriteRenderer rend in group)
				{
					rend.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// InitRends must run first because every colour and sprite step writes to the lists it
	/// creates; the returned reference survives the next call because InitRends allocates fresh
	/// lists rather than clearing these.
	/// </summary>
	public virtual List<List<SpriteRenderer>> InitBodyLower(int _chosenBodyLowerInd, int _posInd, int _maleOrFemale)
	{
		InitRends(_posInd);
		InitColors(_chosenBodyLowerInd, _maleOrFemale);
		return listGroupsOfRends;
	}

	public virtual void InitRends(int _posInd)
	{
		// Fresh lists instead of Clear keep the sets already stored in listBodyLowersForAllPos
		// intact.
		listGroupsOfRends = new List<List<SpriteRenderer>>();
		listRendsThigh1 = new List<SpriteRenderer>();
		listRendsThigh2 = new List<SpriteRenderer>();
		listRendsShin1 = new List<SpriteRenderer>();
		listRendsShin2 = new List<SpriteRenderer>();
		// This order (thigh1, thigh2, shin1, shin2) must match both the child order read in
		// ListAllBodyRends and the layout of the sorting-order table.
		listGroupsOfRends.Add(listRendsThigh1);
		listGroupsOfRends.Add(listRendsThigh2);
		listGroupsOfRends.Add(listRendsShin1);
		listGroupsOfRends.Add(listRendsShin2);
		ListAllBodyRends(_posInd);
	}

	public virtual void ListAllBodyRends(int _posInd)
	{
		// Needs an active scene object named "BikerPos" plus the index, such as BikerPos0; if none
		// is found, .transform throws.
		Transform transform = GameObject.Find("BikerPos" + _posInd).transform;
		SpriteRenderer spriteRenderer = null;
		for (int i = 0; i < listGroupsOfRends.Count; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				// Part group i lives under child 6 + i, so children 6 to 9 hold the four parts,
				// each needing at least seven children with a SpriteRenderer. Slots are cleared
				// and disabled so only slots filled later show up.
				spriteRenderer = transform.GetChild(6 + i).transform.GetChild(j).GetComponent<SpriteRenderer>();
				listGroupsOfRends[i].Add(spriteRenderer);
				spriteRenderer.sprite = null;
				spriteRenderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// Defaults must exist before InitCurrColors uses them as fallbacks, and
	/// InitGroupsOfRendsSorted must set maxGroupsOfPartsSorted before the current colours are read
	/// and applied.
	/// </summary>
	public virtual void InitColors(int _chosenBodyLowerInd, int _maleOrFemale)
	{
		UpdateDftColors(_chosenBodyLowerInd);
		LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyLowerInd);
		InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenBodyLowerInd);
	}

	public virtual void UpdateDftColors(int _chosenBodyLowerInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		// Each case adds one default per colour group, matching the group count set for that style
		// in InitGroupsOfRendsSorted: two for styles 0, 3 and 4, one for styles 1 and 2.
		switch (_chosenBodyLowerInd)
		{
		case 0:
			listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
			listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
			listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			break;
		case 1:
			listDftColorValueArrays.Add(new float[3] { 0.335f, 0.535f, 0.735f });
			listEx1ColorValueArrays.Add(new float[3] { 0.85f, 0.31f, 0.36f });
			break;
		case 2:
			listDftColorValueArrays.Add(new float[3] { 0.49f, 0.625f, 0.855f });
			listEx1ColorValueArrays.Add(new float[3] { 0.575f, 0.425f, 0.325f });
			break;
		case 3:
			listDftColorValueArrays.Add(new float[3] { 0.26f, 0.56f, 0.85f });
			listDftColorValueArrays.Add(new float[3] { 0.85f, 0.75f, 0.7f });
			listEx1ColorValueArrays.Add(new float[3] { 0.54f, 0.39f, 0.23f });
			listEx1ColorValueArrays.Add(new float[3] { 0.735f, 0.565f, 0.435f });
			break;
		case 4:
			listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
			listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
			listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			break;
		}
	}

	/// <summary>
	/// Fills slots from 0 upward in resource-list order; slots 5 and 6 are rewritten afterwards by
	/// the shadow and static loaders, and a list longer than seven sprites throws.
	/// </summary>
	public virtual void LoadColorableSprites(int _chosenBodyLowerInd, int _maleOrFemale)
	{
		List<Sprite> list = null;
		int index = 0;
		// A value of 0 selects the male resources; any other value selects the female ones.
		list = ((_maleOrFemale != 0) ? ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShins[_chosenBodyLowerInd] : ResourceSprites.Instance.listSpritesBodyLowerMaleShins[_chosenBodyLowerInd]);
		foreach (Sprite sprite in list)
		{
			// Both copies of a part receive the same sprite and are enabled together.
			listRendsShin1[index].sprite = sprite;
			listRendsShin2[index].sprite = sprite;
			listRendsShin1[index].enabled = true;
			listRendsShin2[index].enabled = true;
			index++;
		}
		index = 0;
		list = ((_maleOrFemale != 0) ? ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighs[_chosenBodyLowerInd] : ResourceSprites.Instance.listSpritesBodyLowerMaleThighs[_chosenBodyLowerInd]);
		foreach (Sprite sprite in list)
		{
			listRendsThigh1[index].sprite = sprite;
			listRendsThigh2[index].sprite = sprite;
			listRendsThigh1[index].enabled = true;
			listRendsThigh2[index].enabled = true;
			index++;
		}
	}

	/// <summary>
	/// Slot 5 of every part holds a shadow sprite; it is in no sorted group, so ApplyColorValues
	/// leaves its colour unchanged.
	/// </summary>
	public virtual void LoadShadowSprites(int _chosenBodyLowerInd, int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			listRendsShin1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
			listRendsShin2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
			listRendsShin1[5].enabled = true;
			listRendsShin2[5].enabled = true;
			listRendsThigh1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
			listRendsThigh1[5].enabled = true;
			listRendsThigh2[5].enabled = true;
			return;
		}
		listRendsShin1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
		listRendsShin2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
		listRendsShin1[5].enabled = true;
		listRendsShin2[5].enabled = true;
		listRendsThigh1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
		listRendsThigh2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
		listRendsThigh1[5].enabled = true;
		listRendsThigh2[5].enabled = true;
	}

	/// <summary>
	/// Slot 6 of every part holds a static sprite that, like the shadow, is never tinted.
	/// </summary>
	public virtual void LoadStaticSprites(int _chosenBodyLowerInd, int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			listRendsShin1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
			listRendsShin2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
			listRendsShin1[6].enabled = true;
			listRendsShin2[6].enabled = true;
			listRendsThigh1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
			listRendsThigh1[6].enabled = true;
			listRendsThigh2[6].enabled = true;
			return;
		}
		listRendsShin1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
		listRendsShin2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
		listRendsShin1[6].enabled = true;
		listRendsShin2[6].enabled = true;
		listRendsThigh1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
		listRendsThigh2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
		listRendsThigh1[6].enabled = true;
		listRendsThigh2[6].enabled = true;
	}

	/// <summary>
	/// Each case decides which renderers share a tint; for style 3, group 0 is slot 0 of both
	/// thighs and group 1 is slot 1 of both thighs plus slot 0 of both shins, so the shins take the
	/// second colour.
	/// </summary>
	public virtual void InitGroupsOfRendsSorted(int _chosenBodyLowerInd)
	{
		listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
		switch (_chosenBodyLowerInd)
		{
		case 0:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
			listGroupsOfRendsSorted[1].Add(listRendsShin1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsShin2[1]);
			break;
		case 1:
			maxGroupsOfPartsSorted = 1;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
			break;
		case 2:
			maxGroupsOfPartsSorted = 1;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
			break;
		case 3:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
			listGroupsOfRendsSorted[1].Add(listRendsShin1[0]);
			listGroupsOfRendsSorted[1].Add(listRendsShin2[0]);
			break;
		case 4:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
			break;
		}
	}

	/// <summary>
	/// Must run after maxGroupsOfPartsSorted is set and before the sorted groups are indexed.
	/// </summary>
	public virtual void InitListGroupsOfBodyRends()
	{
		for (int i = 0; i < maxGroupsOfPartsSorted; i++)
		{
			listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		}
	}

	/// <summary>
	/// For male style 3, group 1, the red key is "MaleBodyLowerInd3GroupInd1ColorComp:r", falling
	/// back to the default red value; values other than 0 or 1 add no arrays.
	/// </summary>
	public virtual void InitCurrColors(int _chosenBodyLowerInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		for (int i = 0; i < maxGroupsOfPartsSorted; i++)
		{
			if (_maleOrFemale == 0)
			{
				string keyPrefix = "Male" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:";
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat(keyPrefix + "r", listDftColorValueArrays[i][0]),
					PlayerPrefs.GetFloat(keyPrefix + "g", listDftColorValueArrays[i][1]),
					PlayerPrefs.GetFloat(keyPrefix + "b", listDftColorValueArrays[i][2])
				});
			}
			else if (_maleOrFemale == 1)
			{
				string keyPrefix = "Female" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:";
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat(keyPrefix + "r", listDftColorValueArrays[i][0]),
					PlayerPrefs.GetFloat(keyPrefix + "g", listDftColorValueArrays[i][1]),
					PlayerPrefs.GetFloat(keyPrefix + "b", listDftColorValueArrays[i][2])
				});
			}
		}
	}

	public virtual void SetSortingOrders(int _chosenBodyLowerInd)
	{
		// 28 entries are four parts times seven slots, consumed in listGroupsOfRends order: thigh1
		// slots 0–6 get 27,27,27,27,27,20,28, thigh2 gets 5s, 1, 6, shin1 gets 33s, 20, 34, and
		// shin2 gets 7s, 1, 8.
		listSortingOrders = new List<int>(new int[28]
		{
			27, 27, 27, 27, 27, 20, 28, 5, 5, 5,
			5, 5, 1, 6, 33, 33, 33, 33, 33, 20,
			34, 7, 7, 7, 7, 7, 1, 8
		});
		int index = 0;
		foreach (List<SpriteRenderer> group in listGroupsOfRends)
		{
			foreach (SpriteRenderer rend in group)
			{
				rend.sortingOrder = listSortingOrders[index];
				index++;
			}
		}
	}

	/// <summary>
	/// The index advances once per group rather than per renderer, so every renderer in sorted
	/// group i takes colour i; alpha is fixed at 1.
	/// </summary>
	public virtual void ApplyColorValues()
	{
		int index = 0;
		foreach (List<SpriteRenderer> group in listGroupsOfRendsSorted)
		{
			foreach (SpriteRenderer rend in group)
			{
				rend.color = new Color(listCurrentColorValueArrays[index][0], listCurrentColorValueArrays[index][1], listCurrentColorValueArrays[index][2], 1f);
			}
			index++;
		}
	}

	/// <summary>
	/// The index must be below the _maxBikerPos passed to Init; deactivating the GameObjects hides
	/// all 28 renderers of that position.
	/// </summary>
	public virtual void DisablePosRend(int _driverPosInd)
	{
		foreach (List<SpriteRenderer> group in listBodyLowersForAllPos[_driverPosInd])
		{
			foreach (SpriteRenderer rend in group)
			{
				rend.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only the GameObjects are reactivated; each renderer keeps the enabled state set during
	/// loading, so unused slots stay invisible.
	/// </summary>
	public virtual void EnablePosRend(int _driverPosInd)
	{
		foreach (List<SpriteRenderer> group in listBodyLowersForAllPos[_driverPosInd])
		{
			foreach (SpriteRenderer rend in group)
			{
				rend.gameObject.SetActive(true);
			}
		}
	}
}
