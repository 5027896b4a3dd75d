/*
 * Builds a glasses sprite on a passenger's bare head at each passenger position, colors it from
 * saved preferences or built-in defaults, and leaves only position 0 visible. Init loops over the
 * positions and calls InitGlasses for each, which creates a fresh renderer via InitRends and then
 * runs InitColors: defaults, then saved colors, then sprites, then tinting. The shared lists
 * listRends, listDftColorValueArrays and listCurrentColorValueArrays are replaced on every pass,
 * so they describe only the position built last. listOfListRends keeps each position's renderers
 * for DisablePosRend and EnablePosRend to toggle later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PassengerNoHelmetGlassesTrack : MonoBehaviour
{
	public int maxVariations = default(int);
	
	public int maxRends = default(int);
	
	public int maxColorableRends = default(int);
	
	public List<List<SpriteRenderer>> listOfListRends = default(List<List<SpriteRenderer>>);
	
	public List<SpriteRenderer> listRends = default(List<SpriteRenderer>);
	
	public List<float[]> listDftColorValueArrays = default(List<float[]>);
	
	public List<float[]> listEx1ColorValueArrays = default(List<float[]>);
	
	public List<float[]> listCurrentColorValueArrays = default(List<float[]>);
	
	public List<int> listSortingOrders = default(List<int>);
	
	private float prevCompValueRed;
	
	private float prevCompValueGreen;
	
	private float prevCompValueBlue;
	
	/// <summary>
	/// Each starts at -1, a value no color component in the 0 to 1 range takes.
	/// </summary>
	public PassengerNoHelmetGlassesTrack()
	{
		prevCompValueRed = -1f;
		prevCompValueGreen = -1f;
		prevCompValueBlue = -1f;
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Init(int _helmetIsOn, int _heads, int _chosenNoHelmetGlassesInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos)
	{
		// Only when _helmetIsOn is 0 is anything built; otherwise listOfListRends keeps whatever
		// it held before.
		if (_helmetIsOn != 0)
		{
			return;
		}
		listOfListRends = new List<List<SpriteRenderer>>();
		for (int _i = 0; _i < _maxPos; _i++)
		{
			listOfListRends.Add(InitGlasses(_chosenNoHelmetGlassesInd, _i, _maleOrFemale));
		}
		// Starts at 1 so position 0 stays shown; with _maxPos 3, positions 1 and 2 are hidden.
		for (int _i7 = 1; _i7 < _maxPos; _i7++)
		{
			foreach (SpriteRenderer _rend in listOfListRends[_i7])
			{
				_rend.gameObject.SetActive(false);
			}
		}
	}
	
	public virtual List<SpriteRenderer> InitGlasses(int _chosenBodyGlassesInd, int _posInd, int _maleOrFemale)
	{
		InitRends(_posInd);
		InitColors(_chosenBodyGlassesInd, _maleOrFemale);
		// Returns the list InitRends just created, so each position keeps its own list even though
		// the field is replaced on the next call.
		return listRends;
	}
	
	public virtual void InitRends(int _posInd)
	{
		// Needs a scene object named "PassengerPos" plus the index, with a child "HeadNoHelmet";
		// if either is missing, the lookup is null and the member access throws.
		Transform _posTr = GameObject.Find("PassengerPos" + _posInd).transform;
		GameObject _headSpriteGo = _posTr.Find("HeadNoHelmet").gameObject;
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		GameObject _glassesSpriteGo = new GameObject("glasses");
		_glassesSpriteGo.AddComponent(typeof(SpriteRenderer));
		_glassesSpriteGo.transform.parent = _headSpriteGo.transform;
		_glassesSpriteGo.transform.localPosition = Vector3.zero;
		_glassesSpriteGo.transform.localRotation = Quaternion.identity;
		// The same order, 42, is stored in listSortingOrders so the list matches the renderer.
		_glassesSpriteGo.GetComponent<Renderer>().sortingOrder = 42;
		listSortingOrders.Add(42);
		listRends.Add((SpriteRenderer)_glassesSpriteGo.GetComponent(typeof(SpriteRenderer)));
	}
	
	public virtual void InitColors(int _chosenBodySocksInd, int _maleOrFemale)
	{
		// Order matters: InitCurrColors reads the defaults and maxColorableRends set here, and
		// ApplyColors reads the colors InitCurrColors loads.
		InitDftColors(_chosenBodySocksInd);
		InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
		LoadSprites(_chosenBodySocksInd, _maleOrFemale);
		ApplyColors();
	}
	
	public virtual void InitDftColors(int _chosenNoHelmetGlassesInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		// Index 0 sets maxColorableRends to 0, so no color is read or applied; index 1 tints one
		// renderer. Any other index adds no entries and leaves maxColorableRends unchanged.
		switch (_chosenNoHelmetGlassesInd)
		{
		case 0:
			maxColorableRends = 0;

			listDftColorValueArrays.Add(new float[]
			{
				0.2f,
				0.2f,
				0.2f
			});

			listEx1ColorValueArrays.Add(new float[]
			{
				0.2f,
				0.2f,
				0.2f
			});
			break;
		case 1:
			maxColorableRends = 1;

			listDftColorValueArrays.Add(new float[]
			{
				0.2f,
				0.2f,
				0.2f
			});

			listEx1ColorValueArrays.Add(new float[]
			{
				0.8f,
				0.765f,
				0.7f
			});
			break;
		}
	}
	
	public virtual void InitCurrColors(int _chosenNoHelmetGlassesInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		// Example: male, glasses 1, part 0, red reads key
		// "MalePassengerNoHelmetGlassesInd1PartInd0ColorComp:r", falling back to the default 0.2.
		// A _maleOrFemale other than 0 or 1 adds nothing.
		for (int _partInd = 0; _partInd < maxColorableRends; _partInd++)
		{
			if (_maleOrFemale == 0)
			{
				listCurrentColorValueArrays.Add(new float[]
				{
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "r", listDftColorValueArrays[_partInd][0]),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "g", listDftColorValueArrays[_partInd][1]),
					PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "b", listDftColorValueArrays[_partInd][2])
				});
			}
			else if (_maleOrFemale == 1)
			{
				listCurrentColorValueArrays.Add(new float[]
				{
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "r", listDftColorValueArrays[_partInd][0]),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "g", listDftColorValueArrays[_partInd][1]),
					PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "GlassesInd" + _chosenNoHelmetGlassesInd + "PartInd" + _partInd + "ColorComp:" + "b", listDftColorValueArrays[_partInd][2])
				});
			}
		}
	}
	
	public virtual void LoadSprites(int _chosenNoHelmetGlassesInd, int _maleOrFemale)
	{
		List<Sprite> _sourceList = null;
		int _rendIndex = 0;
		if (_maleOrFemale == 0)
		{
			// Unlike InitCurrColors, any nonzero _maleOrFemale takes the female list here.
			_sourceList = ResourceSprites.Instance.listSpritesMaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}
		else
		{
			_sourceList = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}
		// Sprites go to renderers in order, so the source list must hold no more sprites than
		// listRends has renderers, which is one.
		foreach (Sprite _sprite in _sourceList)
		{
			listRends[_rendIndex].sprite = _sprite;
			listRends[_rendIndex].enabled = true;
			_rendIndex++;
		}
	}
	
	public virtual void ApplyColors()
	{
		for (int _i = 0; _i < maxColorableRends; _i++)
		{
			// Alpha is fixed at 1; only RGB comes from the stored values.
			listRends[_i].color = new Color(listCurrentColorValueArrays[_i][0], listCurrentColorValueArrays[_i][1], listCurrentColorValueArrays[_i][2], 1f);
		}
	}
	
	public virtual void DisablePosRend(int _driverPosInd)
	{
		// _driverPosInd indexes listOfListRends, so it must be below the _maxPos passed to Init.
		foreach (SpriteRenderer _rend in listOfListRends[_driverPosInd])
		{
			_rend.gameObject.SetActive(false);
		}
	}

	public virtual void EnablePosRend(int _driverPosInd)
	{
		foreach (SpriteRenderer _rend in listOfListRends[_driverPosInd])
		{
			_rend.gameObject.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
