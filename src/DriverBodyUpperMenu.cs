/*
 * Dresses the upper body of the rider under the scene object BikerPos0 with sprites and colours
 * for a chosen body style and sex (0 male, otherwise female). It also lets the menu recolour,
 * enlarge and save each colour group. Init collects 35 SpriteRenderers once: five parts with seven
 * slots each. InitColors, and later UpdateBodyUpper, then fill the colourable slots, put a shadow
 * in slot 5 and a static sprite in slot 6, build the colour groups, read saved colours from
 * PlayerPrefs, paint them and assign sorting orders. ScaleToBig lifts one colour group in front
 * and enlarges it, after which Update shrinks it back frame by frame and then restores the sorting
 * orders.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DriverBodyUpperMenu : MonoBehaviour
{
	/// <summary>
	/// Starts the last-colour cache at -1 so the first ChangeColor call with any non-negative
	/// components passes its change check and paints.
	/// </summary>
	public DriverBodyUpperMenu()
	{
		prevCompValueRed = -1f;
		prevCompValueGreen = -1f;
		prevCompValueBlue = -1f;
	}

	/// <summary>
	/// Awake runs after Unity applies serialized field values, so these counts override whatever
	/// the Inspector held. maxRends equals the seven slots per part that ListAllBodyRends reads
	/// with its own literal.
	/// </summary>
	public virtual void Awake()
	{
		maxRends = 7;
		maxVariations = 4;
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Must run before any other method here, since every later step reads driver and the renderer
	/// lists this creates. GameObject.Find only sees active objects, so without an active BikerPos0
	/// the transform access throws. Renderers are collected before InitColors because the sprite
	/// loaders write into those lists by slot index.
	/// </summary>
	public virtual void Init(int _chosenCarInd, int _chosenBodyUpperInd, int _maleOrFemale)
	{
		driver = GameObject.Find("BikerPos0").transform;
		InitRends();
		InitColors(_chosenCarInd, _chosenBodyUpperInd, _maleOrFemale);
	}

	public virtual void InitRends()
	{
		// Fresh lists on each call, so running InitRends again collects the renderers anew instead
		// of appending a second set.
		listGroupsOfRends = new System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>>();
		listRendsBody = new System.Collections.Generic.List<SpriteRenderer>();
		listRendsArm1 = new System.Collections.Generic.List<SpriteRenderer>();
		listRendsArm2 = new System.Collections.Generic.List<SpriteRenderer>();
		listRendsForeArm1 = new System.Collections.Generic.List<SpriteRenderer>();
		listRendsForeArm2 = new System.Collections.Generic.List<SpriteRenderer>();
		// The order the five part lists join listGroupsOfRends fixes which child of driver feeds
		// each list and the layout of the 35-entry sorting table: body, arm 1, arm 2, forearm 1,
		// forearm 2.
		listGroupsOfRends.Add(listRendsBody);
		listGroupsOfRends.Add(listRendsArm1);
		listGroupsOfRends.Add(listRendsArm2);
		listGroupsOfRends.Add(listRendsForeArm1);
		listGroupsOfRends.Add(listRendsForeArm2);
		ListAllBodyRends();
	}

	public virtual void ListAllBodyRends()
	{
		SpriteRenderer item = null;
		// Part list g is read from child 1+g of driver, so child 0 is skipped and children 1 to 5
		// supply the five parts. Each of those needs at least seven children carrying a
		// SpriteRenderer, or this loop throws.
		for (int group = 0; group < listGroupsOfRends.Count; group++)
		{
			for (int partInGroup = 0; partInGroup < 7; partInGroup++)
			{
				item = (SpriteRenderer)driver.GetChild(1 + group).transform.GetChild(partInGroup)
					.GetComponent(typeof(SpriteRenderer));
				// Disabled here so that only slots the Load methods later fill and enable are
				// drawn.
				item.enabled = false;
				listGroupsOfRends[group].Add(item);
			}
		}
	}

	/// <summary>
	/// Order matters: the colour tables and groups must exist before InitCurrColors reads them, and
	/// ApplyColorValues needs listCurrentColorValueArrays filled. SetSortingOrders comes last and
	/// does not depend on the colours.
	/// </summary>
	public virtual void InitColors(int _chosenCarInd, int _chosenBodyUpperInd, int _maleOrFemale)
	{
		UpdateDftColors(_chosenBodyUpperInd);
		LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyUpperInd);
		InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenCarInd, _chosenBodyUpperInd);
	}

	/// <summary>
	/// Rebuilds both colour tables for the body index. Entry k of each is the RGB, as 0–1 floats,
	/// for colour group k built by InitGroupsOfRendsSorted. Index 3 gets five entries to match its
	/// five groups, indices 0–2 get three, and an index without a branch leaves both tables empty.
	/// </summary>
	public virtual void UpdateDftColors(int _chosenBodyUpperInd)
	{
		listDftColorValueArrays = new System.Collections.Generic.List<float[]>();
		listEx1ColorValueArrays = new System.Collections.Generic.List<float[]>();
		if (_chosenBodyUpperInd == 0)
		{
			// Body 0 example: groups 0 and 2 default to (0.14, 0.478, 0.717) and group 1 to 0.975
			// grey. The alternative set changes only groups 0 and 2.
			listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
			listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
			listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
			listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
		}
		else if (_chosenBodyUpperInd == 1)
		{
			listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listDftColorValueArrays.Add(new float[3] { 0.25f, 0.25f, 0.25f });
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
			listEx1ColorValueArrays.Add(new float[3] { 0.85f, 0.31f, 0.36f });
			listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
			listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
		}
		else if (_chosenBodyUpperInd == 2)
		{
			listDftColorValueArrays.Add(new float[3] { 0.46f, 0.58f, 0.16f });
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.275f, 0.16f });
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
			listEx1ColorValueArrays.Add(new float[3] { 0.05f, 0.478f, 0.717f });
			listEx1ColorValueArrays.Add(new float[3] { 0.25f, 0.725f, 0.46f });
			listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
		}
		else if (_chosenBodyUpperInd == 3)
		{
			listDftColorValueArrays.Add(new float[3] { 0.26f, 0.56f, 0.85f });
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.275f, 0.16f });
			listDftColorValueArrays.Add(new float[3] { 0.9f, 0.9f, 0.9f });
			listDftColorValueArrays.Add(new float[3] { 0.89f, 0.865f, 0.87f });
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
			listEx1ColorValueArrays.Add(new float[3] { 0.475f, 0.41f, 0.56f });
			listEx1ColorValueArrays.Add(new float[3] { 0.25f, 0.725f, 0.46f });
			listEx1ColorValueArrays.Add(new float[3] { 0.9f, 0.9f, 0.9f });
			listEx1ColorValueArrays.Add(new float[3] { 0.86f, 0.86f, 0.63f });
			listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
		}
	}

	/// <summary>
	/// Fills each part list from slot 0 upward with the chosen style's sprites, taking male
	/// resources for 0 and female ones for any other value. Arm and forearm sprites go into both
	/// copies, 1 and 2, at the same slot. A style with n sprites fills slots 0 to n-1.
	/// LoadShadowSprites and LoadStaticSprites overwrite slots 5 and 6 afterwards, and more than
	/// seven sprites would index past the list and throw.
	/// </summary>
	public virtual void LoadColorableSprites(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		System.Collections.Generic.List<Sprite> matchingList = null;
		int partInd = 0;
		if (_maleOrFemale == 0)
		{
			matchingList = ResourceSprites.Instance.listSpritesBodyUpperMaleArms[_chosenBodyUpperInd];
		}
		else
		{
			matchingList = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArms[_chosenBodyUpperInd];
		}
		Sprite sprite;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(matchingList);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			// The runtime enumerator yields plain objects, so anything not already a Sprite is
			// coerced before the cast.
			if (!(current is Sprite))
			{
				current = RuntimeServices.Coerce(current, typeof(Sprite));
			}
			sprite = (Sprite)current;
			listRendsArm1[partInd].sprite = sprite;
			UnityRuntimeServices.Update(enumerator, sprite);
			listRendsArm2[partInd].sprite = sprite;
			UnityRuntimeServices.Update(enumerator, sprite);
			listRendsArm1[partInd].enabled = true;
			listRendsArm2[partInd].enabled = true;
			partInd++;
		}
		// Reset before each of the three lists so every part starts again at slot 0.
		partInd = 0;
		if (_maleOrFemale == 0)
		{
			matchingList = ResourceSprites.Instance.listSpritesBodyUpperMaleBodies[_chosenBodyUpperInd];
		}
		else
		{
			matchingList = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodies[_chosenBodyUpperInd];
		}
		Sprite sprite2;
		System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(matchingList);
		while (enumerator2.MoveNext())
		{
			object current2 = enumerator2.Current;
			if (!(current2 is Sprite))
			{
				current2 = RuntimeServices.Coerce(current2, typeof(Sprite));
			}
			sprite2 = (Sprite)current2;
			listRendsBody[partInd].sprite = sprite2;
			UnityRuntimeServices.Update(enumerator2, sprite2);
			// A slot enabled by an earlier body style stays enabled after NullifyAllBodyRends;
			// with its sprite null it draws nothing.
			listRendsBody[partInd].enabled = true;
			partInd++;
		}
		partInd = 0;
		if (_maleOrFemale == 0)
		{
			matchingList = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArms[_chosenBodyUpperInd];
		}
		else
		{
			matchingList = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArms[_chosenBodyUpperInd];
		}
		Sprite sprite3;
		System.Collections.IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(matchingList);
		while (enumerator3.MoveNext())
		{
			object current3 = enumerator3.Current;
			if (!(current3 is Sprite))
			{
				current3 = RuntimeServices.Coerce(current3, typeof(Sprite));
			}
			sprite3 = (Sprite)current3;
			listRendsForeArm1[partInd].sprite = sprite3;
			UnityRuntimeServices.Update(enumerator3, sprite3);
			listRendsForeArm2[partInd].sprite = sprite3;
			UnityRuntimeServices.Update(enumerator3, sprite3);
			listRendsForeArm1[partInd].enabled = true;
			listRendsForeArm2[partInd].enabled = true;
			partInd++;
		}
	}

	/// <summary>
	/// Slot 5 of every part list takes the shadow sprite for the style, and both arm copies share
	/// one sprite, as do both forearm copies. This runs after LoadColorableSprites, so it wins on
	/// slot 5.
	/// </summary>
	public virtual void LoadShadowSprites(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			listRendsBody[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleBodyShadows[_chosenBodyUpperInd];
			listRendsBody[5].enabled = true;
			listRendsArm1[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmShadows[_chosenBodyUpperInd];
			listRendsArm2[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmShadows[_chosenBodyUpperInd];
			listRendsArm1[5].enabled = true;
			listRendsArm2[5].enabled = true;
			listRendsForeArm1[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmShadows[_chosenBodyUpperInd];
			listRendsForeArm2[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmShadows[_chosenBodyUpperInd];
			listRendsForeArm1[5].enabled = true;
			listRendsForeArm2[5].enabled = true;
		}
		else
		{
			listRendsBody[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodyShadows[_chosenBodyUpperInd];
			listRendsBody[5].enabled = true;
			listRendsArm1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmShadows[_chosenBodyUpperInd];
			listRendsArm2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmShadows[_chosenBodyUpperInd];
			listRendsArm1[5].enabled = true;
			listRendsArm2[5].enabled = true;
			listRendsForeArm1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmShadows[_chosenBodyUpperInd];
			listRendsForeArm2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmShadows[_chosenBodyUpperInd];
			listRendsForeArm1[5].enabled = true;
			listRendsForeArm2[5].enabled = true;
		}
	}

	/// <summary>
	/// Slot 6 takes the static sprite. No colour group ever includes slot 5 or 6, so
	/// ApplyColorValues, ChangeColor and the table setters leave these renderers' colours as they
	/// are.
	/// </summary>
	public virtual void LoadStaticSprites(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			listRendsBody[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleBodyStatics[_chosenBodyUpperInd];
			listRendsBody[6].enabled = true;
			listRendsArm1[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmStatics[_chosenBodyUpperInd];
			listRendsArm2[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmStatics[_chosenBodyUpperInd];
			listRendsArm1[6].enabled = true;
			listRendsArm2[6].enabled = true;
			listRendsForeArm1[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmStatics[_chosenBodyUpperInd];
			listRendsForeArm2[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmStatics[_chosenBodyUpperInd];
			listRendsForeArm1[6].enabled = true;
			listRendsForeArm2[6].enabled = true;
		}
		else
		{
			listRendsBody[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodyStatics[_chosenBodyUpperInd];
			listRendsBody[6].enabled = true;
			listRendsArm1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmStatics[_chosenBodyUpperInd];
			listRendsArm2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmStatics[_chosenBodyUpperInd];
			listRendsArm1[6].enabled = true;
			listRendsArm2[6].enabled = true;
			listRendsForeArm1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmStatics[_chosenBodyUpperInd];
			listRendsForeArm2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmStatics[_chosenBodyUpperInd];
			listRendsForeArm1[6].enabled = true;
			listRendsForeArm2[6].enabled = true;
		}
	}

	/// <summary>
	/// Builds the colour groups: each inner list holds the renderers that share one colour. Its
	/// index is the colour index used by the tables, the PlayerPrefs keys, ChangeColor and
	/// ScaleToBig. maxGroupsOfPartsSorted is set here, so this must run before InitCurrColors and
	/// UpdatePlayerPrefs, which loop that many times. Only indices 0–4 build groups.
	/// </summary>
	public virtual void InitGroupsOfRendsSorted(int _chosenBodyUpperInd)
	{
		listGroupsOfRendsSorted = new System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>>();
		if (_chosenBodyUpperInd == 0)
		{
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			// Body 0 example: group 0 is body slot 0. Group 1 joins both arms' slot 0 with body
			// slot 1 so they recolour together. Group 2 holds the two forearms.
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
			listGroupsOfRendsSorted[1].Add(listRendsArm1[0]);
			listGroupsOfRendsSorted[1].Add(listRendsArm2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
		}
		else if (_chosenBodyUpperInd == 1)
		{
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
			listGroupsOfRendsSorted[1].Add(listRendsArm1[1]);
			listGroupsOfRendsSorted[1].Add(listRendsArm2[1]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
		}
		else if (_chosenBodyUpperInd == 2)
		{
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
			listGroupsOfRendsSorted[0].Add(listRendsForeArm1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsForeArm2[0]);
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[1]);
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[1]);
		}
		else if (_chosenBodyUpperInd == 3)
		{
			// Body 3 gives each of three body slots its own colour, making five groups in all,
			// which matches the five entries UpdateDftColors gives index 3.
			maxGroupsOfPartsSorted = 5;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
			listGroupsOfRendsSorted[2].Add(listRendsBody[2]);
			listGroupsOfRendsSorted[3].Add(listRendsArm1[0]);
			listGroupsOfRendsSorted[3].Add(listRendsArm2[0]);
			listGroupsOfRendsSorted[4].Add(listRendsForeArm1[0]);
			listGroupsOfRendsSorted[4].Add(listRendsForeArm2[0]);
		}
		else if (_chosenBodyUpperInd == 4)
		{
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
			listGroupsOfRendsSorted[0].Add(listRendsBody[1]);
			listGroupsOfRendsSorted[1].Add(listRendsForeArm1[0]);
			listGroupsOfRendsSorted[1].Add(listRendsForeArm2[0]);
		}
	}

	public virtual void InitListGroupsOfBodyRends()
	{
		// The caller sets the count first. The outer list was just recreated, so groups do not
		// pile up across body changes.
		for (int partInGroup = 0; partInGroup < maxGroupsOfPartsSorted; partInGroup++)
		{
			listGroupsOfRendsSorted.Add(new System.Collections.Generic.List<SpriteRenderer>());
		}
	}

	/// <summary>
	/// Reads each group's saved colour, falling back per component to that group's entry in the
	/// default table. For example, male, body 2, group 1, red reads key
	/// MaleBodyUpperInd2GroupInd1ColorComp:r and defaults to 0.925. Only sex values 0 and 1 add
	/// entries. UpdatePlayerPrefs writes the same keys.
	/// </summary>
	public virtual void InitCurrColors(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new System.Collections.Generic.List<float[]>();
		for (int partInGroup = 0; partInGroup < maxGroupsOfPartsSorted; partInGroup++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "r", listDftColorValueArrays[partInGroup][0]),
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "g", listDftColorValueArrays[partInGroup][1]),
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "b", listDftColorValueArrays[partInGroup][2])
				});
			}
			else if (_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[3]
				{
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "r", listDftColorValueArrays[partInGroup][0]),
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "g", listDftColorValueArrays[partInGroup][1]),
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "b", listDftColorValueArrays[partInGroup][2])
				});
			}
		}
	}

	/// <summary>
	/// Switches an initialised rider to another body style using the same steps as InitColors,
	/// reusing the renderers from Init. It first clears every sprite so that slots the new style
	/// does not fill do not keep the old one. Init must have run before this.
	/// </summary>
	public virtual void UpdateBodyUpper(int _chosenCarInd, int _chosenBodyUpperInd, int _maleOrFemale)
	{
		UpdateDftColors(_chosenBodyUpperInd);
		NullifyAllBodyRends();
		LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);
		InitGroupsOfRendsSorted(_chosenBodyUpperInd);
		InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);
		ApplyColorValues();
		SetSortingOrders(_chosenCarInd, _chosenBodyUpperInd);
	}

	/// <summary>
	/// Assigns one sorting order per renderer by walking listGroupsOfRends part by part and slot by
	/// slot, so the table index is part*7+slot. For example, arm 1's static sprite is index 7+6=13,
	/// which gets 38 normally and 31 for body 3. Arm 2 (9) and forearm 2 (7) draw below the body's
	/// 29, while arm 1 (37) and forearm 1 (35) draw above it.
	/// </summary>
	public virtual void SetSortingOrders(int _chosenCarInd, int _chosenBodyUpperInd)
	{
		if (_chosenBodyUpperInd == 3)
		{
			// Differs from the other table only at index 13.
			listSortingOrders = new System.Collections.Generic.List<int>(new int[35]
			{
				29, 29, 29, 29, 29, 25, 30, 37, 37, 37,
				37, 37, 25, 31, 9, 9, 9, 9, 9, 5,
				10, 35, 35, 35, 35, 35, 25, 36, 7, 7,
				7, 7, 7, 5, 8
			});
		}
		else
		{
			listSortingOrders = new System.Collections.Generic.List<int>(new int[35]
			{
				29, 29, 29, 29, 29, 25, 30, 37, 37, 37,
				37, 37, 25, 38, 9, 9, 9, 9, 9, 5,
				10, 35, 35, 35, 35, 35, 25, 36, 7, 7,
				7, 7, 7, 5, 8
			});
		}
		// Init supplies five lists of seven renderers, exactly the 35 entries; any further
		// renderer would index past the table.
		int newOrderInd = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRends);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroup = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroup);
			UnityRuntimeServices.Update(enumerator, listGroup);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				rend.sortingOrder = listSortingOrders[newOrderInd];
				UnityRuntimeServices.Update(enumerator2, rend);
				newOrderInd++;
			}
		}
	}

	/// <summary>
	/// Swaps the body shadow (part 0, slot 5) for a sprite loaded from Resources at
	/// Bodies/Body{n}/Extras/Shadow-0b. This happens when the car index is 9–14, 18–20 or 26 and
	/// the body index is 1 to 4. The four switches differ only in the body index they test, so at
	/// most one assignment runs. If no such asset exists, Resources.Load returns null and the
	/// shadow slot ends up empty.
	/// </summary>
	public virtual void ExtraTuningForShadows(int _chosenCarInd, int _chosenBodyUpperInd)
	{
		switch (_chosenCarInd)
		{
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 18:
		case 19:
		case 20:
		case 26:
			if (_chosenBodyUpperInd == 1)
			{
				listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
			}
			break;
		}
		switch (_chosenCarInd)
		{
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 18:
		case 19:
		case 20:
		case 26:
			if (_chosenBodyUpperInd == 2)
			{
				listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
			}
			break;
		}
		switch (_chosenCarInd)
		{
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 18:
		case 19:
		case 20:
		case 26:
			if (_chosenBodyUpperInd == 3)
			{
				listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
			}
			break;
		}
		switch (_chosenCarInd)
		{
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 18:
		case 19:
		case 20:
		case 26:
			if (_chosenBodyUpperInd == 4)
			{
				listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
			}
			break;
		}
	}

	/// <summary>
	/// Clears sprites only; enabled flags and colours stay, and the following Load pass refills
	/// whichever slots the new style covers.
	/// </summary>
	public virtual void NullifyAllBodyRends()
	{
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRends);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroup = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroup);
			UnityRuntimeServices.Update(enumerator, listGroup);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer obj = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				obj.sprite = null;
				UnityRuntimeServices.Update(enumerator2, obj);
			}
		}
	}

	/// <summary>
	/// Paints every renderer of group k with entry k of listCurrentColorValueArrays at full alpha.
	/// The index advances once per group, not per renderer, so that list needs at least one entry
	/// per group.
	/// </summary>
	public virtual void ApplyColorValues()
	{
		int colorCompInd = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroupsOfRendsSortedEntry = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSortedEntry);
			UnityRuntimeServices.Update(enumerator, listGroupsOfRendsSortedEntry);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				rend.color = new Color(listCurrentColorValueArrays[colorCompInd][0], listCurrentColorValueArrays[colorCompInd][1], listCurrentColorValueArrays[colorCompInd][2], 1f);
				UnityRuntimeServices.Update(enumerator2, rend);
			}
			colorCompInd++;
		}
	}

	/// <summary>
	/// Recolours one group at once, skipping the work when the RGB equals the previous call's. The
	/// cache is shared across groups, so repeating the last RGB for a different _currentXPartInd
	/// changes nothing. The colour is neither stored in listCurrentColorValueArrays nor saved until
	/// UpdatePlayerPrefs runs.
	/// </summary>
	public virtual void ChangeColor(int _currentXPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			Color newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			SpriteRenderer rend;
			System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted[_currentXPartInd]);
			while (enumerator.MoveNext())
			{
				rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator.Current, typeof(SpriteRenderer));
				rend.color = newColor;
				UnityRuntimeServices.Update(enumerator, rend);
			}
		}
	}

	/// <summary>
	/// Shows the default table without touching listCurrentColorValueArrays or PlayerPrefs. A later
	/// UpdatePlayerPrefs would save these colours, because it reads them back from the renderers.
	/// </summary>
	public virtual void SetColorsToDft()
	{
		int colorCompInd = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroupsOfRendsSortedEntry = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSortedEntry);
			UnityRuntimeServices.Update(enumerator, listGroupsOfRendsSortedEntry);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				rend.color = new Color(listDftColorValueArrays[colorCompInd][0], listDftColorValueArrays[colorCompInd][1], listDftColorValueArrays[colorCompInd][2], 1f);
				UnityRuntimeServices.Update(enumerator2, rend);
			}
			colorCompInd++;
		}
	}

	/// <summary>
	/// Same walk as SetColorsToDft, painting from the alternative table built by UpdateDftColors.
	/// </summary>
	public virtual void SetColorsToEx1()
	{
		int colorCompInd = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroupsOfRendsSortedEntry = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSortedEntry);
			UnityRuntimeServices.Update(enumerator, listGroupsOfRendsSortedEntry);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				rend.color = new Color(listEx1ColorValueArrays[colorCompInd][0], listEx1ColorValueArrays[colorCompInd][1], listEx1ColorValueArrays[colorCompInd][2], 1f);
				UnityRuntimeServices.Update(enumerator2, rend);
			}
			colorCompInd++;
		}
	}

	/// <summary>
	/// Saves the colour currently shown, read from the first renderer of each group, under the keys
	/// InitCurrColors reads. Whatever ChangeColor, SetColorsToDft or SetColorsToEx1 last painted is
	/// therefore what gets saved. Every group built by InitGroupsOfRendsSorted has at least one
	/// renderer, so index 0 exists.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		for (int partInGroup = 0; partInGroup < maxGroupsOfPartsSorted; partInGroup++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "r", listGroupsOfRendsSorted[partInGroup][0].color.r);
				PlayerPrefs.SetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "g", listGroupsOfRendsSorted[partInGroup][0].color.g);
				PlayerPrefs.SetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "b", listGroupsOfRendsSorted[partInGroup][0].color.b);
			}
			else if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "r", listGroupsOfRendsSorted[partInGroup][0].color.r);
				PlayerPrefs.SetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "g", listGroupsOfRendsSorted[partInGroup][0].color.g);
				PlayerPrefs.SetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + partInGroup + "ColorComp:" + "b", listGroupsOfRendsSorted[partInGroup][0].color.b);
			}
		}
		// The chosen style goes under a separate key per sex; sex values other than 0 and 1 save
		// nothing at all.
		if (_maleOrFemale == 0)
		{
			PlayerPrefs.SetInt("ChosenBodyUpperInd", _chosenBodyUpperInd);
		}
		else if (_maleOrFemale == 1)
		{
			PlayerPrefs.SetInt("ChosenFemaleBodyUpperInd", _chosenBodyUpperInd);
		}
	}

	public int maxVariations;

	public int maxRends;

	/// <summary>
	/// Colour-group count for the current style, set by InitGroupsOfRendsSorted and used as the
	/// loop bound in InitCurrColors and UpdatePlayerPrefs.
	/// </summary>
	public int maxGroupsOfPartsSorted;

	/// <summary>
	/// Part lists in fixed order (body, arm 1, arm 2, forearm 1, forearm 2), each with seven slots:
	/// colourable sprites from 0, shadow at 5, static at 6.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>> listGroupsOfRends;

	public System.Collections.Generic.List<SpriteRenderer> listRendsBody;

	public System.Collections.Generic.List<SpriteRenderer> listRendsArm1;

	public System.Collections.Generic.List<SpriteRenderer> listRendsArm2;

	public System.Collections.Generic.List<SpriteRenderer> listRendsForeArm1;

	public System.Collections.Generic.List<SpriteRenderer> listRendsForeArm2;

	/// <summary>
	/// Colour groups; an index here is the same index into the colour tables and the GroupInd part
	/// of the PlayerPrefs keys.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<SpriteRenderer>> listGroupsOfRendsSorted;

	public System.Collections.Generic.List<float[]> listDftColorValueArrays;

	public System.Collections.Generic.List<float[]> listEx1ColorValueArrays;

	/// <summary>
	/// Colours loaded from PlayerPrefs, one RGB per group; ChangeColor does not update them.
	/// </summary>
	public System.Collections.Generic.List<float[]> listCurrentColorValueArrays;

	/// <summary>
	/// 35 orders in part-major order; ScaleToNormal reuses them to undo the +100 lift.
	/// </summary>
	public System.Collections.Generic.List<int> listSortingOrders;

	/// <summary>
	/// Last RGB given to ChangeColor, starting at -1 from the constructor.
	/// </summary>
	private float prevCompValueRed;

	private float prevCompValueGreen;

	private float prevCompValueBlue;

	/// <summary>
	/// Set in Init; the five part objects are its children 1 to 5.
	/// </summary>
	public Transform driver;

	/// <summary>
	/// Enlarged scale, 1.5 after ScaleToBig, and the upper clamp bound while shrinking.
	/// </summary>
	public float scale;

	/// <summary>
	/// Amount taken off the x and y scale on each frame of the shrink.
	/// </summary>
	public float speed;

	/// <summary>
	/// Sorting orders of the enlarged group, captured before the +100 lift.
	/// </summary>
	public System.Collections.Generic.List<int> listCurrentBikerRendBodyGroupSortingOrders;

	public int currentBodyPartInd;

	/// <summary>
	/// While true, Update shrinks group currentBodyPartInd on each frame.
	/// </summary>
	public bool scaledToBig;

	/// <summary>
	/// Brings one colour group to the front and sets its x and y scale to 1.5 at once, leaving z
	/// alone. Setting scaledToBig hands the shrink back to Update.
	/// </summary>
	public virtual void ScaleToBig(int _currentBodyPartInd)
	{
		scale = 1.5f;
		speed = 0.1f;
		currentBodyPartInd = _currentBodyPartInd;
		scaledToBig = true;
		listCurrentBikerRendBodyGroupSortingOrders = new System.Collections.Generic.List<int>();
		SpriteRenderer rend;
		// Orders are recorded in this first pass before the second pass adds 100, so the saved
		// values are the unlifted ones.
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted[_currentBodyPartInd]);
		while (enumerator.MoveNext())
		{
			rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator.Current, typeof(SpriteRenderer));
			listCurrentBikerRendBodyGroupSortingOrders.Add(rend.sortingOrder);
			UnityRuntimeServices.Update(enumerator, rend);
		}
		SpriteRenderer rend2;
		System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted[_currentBodyPartInd]);
		while (enumerator2.MoveNext())
		{
			rend2 = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
			// Adding 100 puts the group above every other renderer, since the table's orders top
			// out at 38.
			rend2.sortingOrder += 100;
			UnityRuntimeServices.Update(enumerator2, rend2);
			UnityEngine.Vector3 vector = rend2.transform.localScale;
			vector.x = scale;
			rend2.transform.localScale = vector;
			UnityRuntimeServices.Update(enumerator2, rend2);
			UnityEngine.Vector3 vector3 = rend2.transform.localScale;
			vector3.y = scale;
			rend2.transform.localScale = vector3;
			UnityRuntimeServices.Update(enumerator2, rend2);
		}
	}

	/// <summary>
	/// Called on each frame from Update. While the group's first renderer is wider than 1, every
	/// renderer loses speed in x and y, clamped to the range 1 to scale. From 1.5 with speed 0.1
	/// that takes about five frames (1.4, 1.3, 1.2, 1.1, 1.0), and the clamp keeps float drift from
	/// going below 1. Only on a later frame, when the check fails, are sorting orders restored and
	/// scaledToBig cleared.
	/// </summary>
	public virtual void ScaleToNormal(int _currentBodyPartInd)
	{
		if (listGroupsOfRendsSorted[_currentBodyPartInd][0].transform.localScale.x > 1f)
		{
			System.Collections.IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(listGroupsOfRendsSorted[_currentBodyPartInd]);
			while (enumerator3.MoveNext())
			{
				SpriteRenderer rend3 = (SpriteRenderer)RuntimeServices.Coerce(enumerator3.Current, typeof(SpriteRenderer));
				float xScale = Mathf.Clamp(rend3.transform.localScale.x - speed, 1f, scale);
				UnityEngine.Vector3 vector5 = rend3.transform.localScale;
				vector5.x = xScale;
				rend3.transform.localScale = vector5;
				UnityRuntimeServices.Update(enumerator3, rend3);
				float yScale = Mathf.Clamp(rend3.transform.localScale.y - speed, 1f, scale);
				UnityEngine.Vector3 vector7 = rend3.transform.localScale;
				vector7.y = yScale;
				rend3.transform.localScale = vector7;
				UnityRuntimeServices.Update(enumerator3, rend3);
			}
			return;
		}
		// Restores every renderer's order from listSortingOrders in the same walk as
		// SetSortingOrders, undoing the +100 lift. The group stays in front until this frame,
		// after its scale is back to 1.
		int Index = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(listGroupsOfRends);
		while (enumerator.MoveNext())
		{
			System.Collections.Generic.List<SpriteRenderer> listGroup = (System.Collections.Generic.List<SpriteRenderer>)RuntimeServices.Coerce(enumerator.Current, typeof(System.Collections.Generic.List<SpriteRenderer>));
			System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(listGroup);
			UnityRuntimeServices.Update(enumerator, listGroup);
			while (enumerator2.MoveNext())
			{
				SpriteRenderer rend = (SpriteRenderer)RuntimeServices.Coerce(enumerator2.Current, typeof(SpriteRenderer));
				rend.sortingOrder = listSortingOrders[Index];
				UnityRuntimeServices.Update(enumerator2, rend);
				Index++;
			}
		}
		scaledToBig = false;
	}

	/// <summary>
	/// Drives the shrink-back animation and does nothing unless ScaleToBig set scaledToBig. The
	/// shrink step is per frame, not per second, so its duration depends on frame rate.
	/// </summary>
	public virtual void Update()
	{
		if (scaledToBig)
		{
			ScaleToNormal(currentBodyPartInd);
		}
	}
}
