/*
 * Builds and colors the bare-head sprites for each rider seat position when the helmet is off.
 * Init creates one renderer list per position through InitHelmet, which parents a head and a
 * head-shadow renderer under that seat's HeadNoHelmet object. InitHelmet then runs InitDftColors,
 * InitCurrColors, LoadSprites and ApplyColors in that order, because each step reads lists the one
 * before it filled. Only position 0 stays visible, and EnablePosRend and DisablePosRend toggle the
 * rest. listRends is rebuilt on every InitHelmet call, so after Init it holds the last position's
 * renderers, while listOfListRends keeps every position's.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public class DriverNoHelmetHeadTrack: MonoBehaviour
{
	public int maxVariations;

	public int maxRends;

	/// <summary>
	/// Number of leading entries in listRends that get tinted; set by InitDftColors and bounds the
	/// loops in InitCurrColors and ApplyColors.
	/// </summary>
	public int maxColorableRends;

	/// <summary>
	/// One renderer list per seat position, indexed by position; filled by Init and read by
	/// EnablePosRend and DisablePosRend.
	/// </summary>
	public List<List<SpriteRenderer>> listOfListRends;

	public List<SpriteRenderer> listRends;

	public List<float[]> listDftColorValueArrays;

	public List<float[]> listEx1ColorValueArrays;

	/// <summary>
	/// Tints actually applied, one RGB triple per colorable renderer: saved player values, falling
	/// back to the defaults.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;

	public List<int> listSortingOrders;

	public virtual void Awake()

	{
	}

	public virtual void Start()

	{
	}

	public virtual void Init(
	int _helmetIsOn,
	int _chosenNoHelmetHeadInd,
	int _maleOrFemale,
	VehicleType _vehicleType,
	int _maxDriverPos)
	{

		// With the helmet on, nothing is built and listOfListRends keeps its previous value.
		if (_helmetIsOn==0)

		{

			listOfListRends = new List<List<SpriteRenderer>>();

			for (var i=0; i<_maxDriverPos; i++)
			listOfListRends.Add(InitHelmet(_chosenNoHelmetHeadInd,i,_maleOrFemale));
			// Starts at 1 so the first position's head stays active; every other seat stays hidden
			// until EnablePosRend is called for it.
			for(var posInd=1; posInd<_maxDriverPos; posInd++)
			{

				foreach(var rend in listOfListRends[ posInd])

					(rend as SpriteRenderer).gameObject.SetActive(false);

			}

		}

	}

	public virtual List<SpriteRenderer> InitHelmet(
	int _chosenNoHelmetHeadInd,
	int _driverPosInd,
	int _maleOrFemale)
	{

		// Seat objects are named BikerPos followed by the index, e.g. BikerPos0 for the first
		// seat.
		var bikerPos = GameObject.Find(( "BikerPos")+( _driverPosInd))

		.transform;

		var headNoHelmet = bikerPos

		.Find(("HeadNoHelmet")).gameObject;

		listRends = new List<SpriteRenderer>();

		var head = new GameObject(("head"));

		head.AddComponent(typeof(SpriteRenderer));

		head.transform.parent=headNoHelmet.transform;

		head.transform.localPosition=Vector3.zero;

		head.transform.localRotation=Quaternion.identity;

		// The head draws at order 21, above the shadow at 10; the head is added first and the
		// shadow second, which LoadSprites relies on when it assigns sprites by index.
		head.GetComponent<Renderer>().sortingOrder = 21;

		listRends.Add(head

		.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer);

		var headShadow = new GameObject(("headShadow"));

		headShadow

		.AddComponent(typeof(SpriteRenderer));

		headShadow

		.transform.parent=headNoHelmet.transform;

		headShadow.transform.localPosition=Vector3.zero;

		headShadow.transform.localRotation=Quaternion.identity;

		headShadow

		.GetComponent<Renderer>().sortingOrder = 10;

		listRends

		.Add((headShadow.GetComponent(

			typeof(SpriteRenderer))) as SpriteRenderer);

		// InitCurrColors reads the defaults and maxColorableRends set here, so it must run after
		// InitDftColors.
		InitDftColors(_chosenNoHelmetHeadInd);

		InitCurrColors(_chosenNoHelmetHeadInd,

			_maleOrFemale);

		LoadSprites(_chosenNoHelmetHeadInd,

			_maleOrFemale);

		ApplyColors();

		return listRends;

	}

	public virtual void InitDftColors(

	int _chosenNoHelmetHeadInd)

	{

		listDftColorValueArrays

		= new List<float[]>();

		listEx1ColorValueArrays

		= new List<float[]>();

		var headInd = _chosenNoHelmetHeadInd;

		if (headInd == 0)

		{

			// Only index 0, the head, is tinted; the shadow keeps its own color.
			maxColorableRends = 1;

			listDftColorValueArrays.Add(new float[3]{0.925f,0.75f,0.7f});

			listEx1ColorValueArrays.Add(new float[3]{0.735f,0.565f,0.435f});

		}
	}

	public virtual void InitCurrColors(

	int _chosenNoHelmetHeadInd,

	int _maleOrFemale)
	{

		listCurrentColorValueArrays

		= new List<float[]>();

		// Each channel is read from PlayerPrefs under a key built from gender, head index, part
		// index and channel, e.g. MaleNoHelmetHeadInd0PartInd0ColorComp:r for a male rider, head
		// 0, part 0, red; a missing key yields the default. A gender value other than 0 or 1 adds
		// nothing.
		for (var i=0; i<maxColorableRends; i++)
		if (_maleOrFemale==0)

		listCurrentColorValueArrays.Add(new float[3]
		{ PlayerPrefs.GetFloat("Male"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("r"), listDftColorValueArrays[i][0] ), PlayerPrefs.GetFloat("Male"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("g"), listDftColorValueArrays[i][1] ), PlayerPrefs.GetFloat("Male"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("b"), listDftColorValueArrays[i][2] )});

		else if (_maleOrFemale==1)

		listCurrentColorValueArrays.Add(new float[3]
		{ PlayerPrefs.GetFloat("Female"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("r"), listDftColorValueArrays[i][0] ), PlayerPrefs.GetFloat("Female"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("g"), listDftColorValueArrays[i][1] ), PlayerPrefs.GetFloat("Female"+("NoHelmet")+("HeadInd")

		+(_chosenNoHelmetHeadInd)+("PartInd")+(i)+("ColorComp:")+("b"), listDftColorValueArrays[i][2] )});

	}

	public virtual void LoadSprites(

	int _chosenNoHelmetHeadInd,

	int _maleOrFemale)
	{

		List<Sprite> sprites = null;

		var rendInd=0;

		if(_maleOrFemale==0)

		sprites

		= ResourceSprites.Instance

		.listSpritesMaleNoHelmetHeads[

			_chosenNoHelmetHeadInd];

		else

			sprites

		= ResourceSpritesRiderFemale.Instance

		.listSpritesFemaleNoHelmetHeads[

			_chosenNoHelmetHeadInd];

		// Sprites go to renderers in list order, so the first becomes the head and the second the
		// shadow; each renderer that gets a sprite is also enabled.
		foreach(var sprite in  sprites)

		{

			listRends[rendInd]

			.sprite = sprite;

			(listRends[

				rendInd]).enabled = true;

			rendInd++;

		}

	}

	public virtual void ApplyColors()

	{

		// Alpha is always 1, so saved colors never make the head transparent.
		for (var i=0; i<maxColorableRends; i++)

		listRends[i].color = new Color

		(listCurrentColorValueArrays[i][0],

		listCurrentColorValueArrays[i][1],

		listCurrentColorValueArrays[i][2],

		1f);

	}

	/// <summary>
	/// Hides one seat's renderers by deactivating their GameObjects; the index must lie within the
	/// positions built by Init.
	/// </summary>
	public virtual void DisablePosRend(

	int _driverPosInd)
	{

		foreach(var rend in listOfListRends[

		_driverPosInd])

		(rend as SpriteRenderer).gameObject.SetActive(false);

	}

	public virtual void EnablePosRend(

	int _driverPosInd)
	{

		foreach(var rend in listOfListRends[

		_driverPosInd])

		(rend as SpriteRenderer).gameObject.SetActive(true);

	}

}
