/*
 * Adds glasses sprites to the bare heads of a rider's driver positions when the helmet is off,
 * coloured from saved player preferences. Init builds one renderer list per position through
 * InitGlasses, which runs InitRends and then InitColors. InitColors fills the default colours,
 * reads the current colours, assigns sprites and tints them, in that order. The shared fields
 * listRends and maxColorableRends carry state between these steps and are overwritten for each
 * position. Only position 0 stays visible after Init, and EnablePosRend and DisablePosRend later
 * switch whole positions on or off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DriverNoHelmetGlassesTrack : MonoBehaviour
{
	public int maxVariations;
	public int maxRends;
	public int maxColorableRends;
	public List<List<SpriteRenderer>> listOfListRends;
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
	private float prevCompValueRed;
	private float prevCompValueGreen;
	private float prevCompValueBlue;
	public DriverNoHelmetGlassesTrack()
	{
		prevCompValueRed = (float)-1;
		prevCompValueGreen = (float)-1;
		prevCompValueBlue = (float)-1;
	}
	public virtual void Awake()
	{
	}
	public virtual void Start()
	{
	}
	/// <summary>
	/// Nothing is built when _helmetIsOn is nonzero, so listOfListRends stays unset in that case.
	/// Otherwise, with _maxDriverPos of 3, three lists are built, and positions 1 and 2 are then
	/// hidden, leaving position 0 shown.
	/// </summary>
	public virtual void Init(int _helmetIsOn, int _chosenNoHelmetGlassesInd, int _maleOrFemale, VehicleType _vehicleType, int _maxDriverPos)
	{
		if (_helmetIsOn != 0)
		{
			return;
		}
		listOfListRends = new List<List<SpriteRenderer>>();
		for (int i = 0; i < _maxDriverPos; i += 1)
		{
			listOfListRends.Add(InitGlasses(_chosenNoHelmetGlassesInd, i, _maleOrFemale));
		}
		for (int i = 1; i < _maxDriverPos; i += 1)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)listOfListRends[i]);
			while (enumerator.MoveNext())
			{
				SpriteRenderer spriteRenderer = (SpriteRenderer)enumerator.Current;
				spriteRenderer.gameObject.SetActive(false);
				UnityRuntimeServices.Update(enumerator, (object)spriteRenderer);
			}
		}
	}
	/// <summary>
	/// InitRends gives listRends a new list on each call, so the list returned here belongs to this
	/// position alone and is not changed by the next position's setup.
	/// </summary>
	public virtual List<SpriteRenderer> InitGlasses(int _chosenBodyGlassesInd, int _driverPosInd, int _maleOrFemale)
	{
		InitRends(_driverPosInd);
		InitColors(_chosenBodyGlassesInd, _maleOrFemale);
		return listRends;
	}
	public virtual void InitRends(int _driverPosInd)
	{
		// The position object is found by name, so index 2 looks for "BikerPos2", and that object
		// needs a child named "HeadNoHelmet".
		Transform driverPos = GameObject.Find((string)RuntimeServices.op_Addition("BikerPos", _driverPosInd)).transform;
		GameObject headGO = driverPos.Find("HeadNoHelmet").gameObject;
		listRends = new List<SpriteRenderer>();
		listSortingOrders = new List<int>();
		GameObject glassesGO = new GameObject("glasses");
		glassesGO.AddComponent(typeof(SpriteRenderer));
		// The glasses are parented to the head and reset to its local origin and rotation, so they
		// follow the head's movement.
		glassesGO.transform.parent = headGO.transform;
		glassesGO.transform.localPosition = Vector3.zero;
		glassesGO.transform.localRotation = Quaternion.identity;
		// Sorting order 22 is set on the renderer and also recorded in listSortingOrders at the
		// matching index.
		glassesGO.renderer.sortingOrder = 22;
		listSortingOrders.Add(22);
		listRends.Add((SpriteRenderer)glassesGO.GetComponent(typeof(SpriteRenderer)));
	}
	/// <summary>
	/// InitDftColors must run first, because it sets maxColorableRends and the defaults that
	/// InitCurrColors reads.
	/// </summary>
	public virtual void InitColors(int _chosenBodySocksInd, int _maleOrFemale)
	{
		InitDftColors(_chosenBodySocksInd);
		InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
		LoadSprites(_chosenBodySocksInd, _maleOrFemale);
		ApplyColors();
	}
	/// <summary>
	/// For index 0, maxColorableRends is 0, so no colour is read or applied and the sprite keeps
	/// its own colours. For index 1, one part is tinted.
	/// </summary>
	public virtual void InitDftColors(int _chosenNoHelmetGlassesInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		switch (_chosenNoHelmetGlassesInd)
		{
			case 0:
			{
				maxColorableRends = 0;
				listDftColorValueArrays.Add(new float[] { (float)0.2f, (float)0.2f, (float)0.2f });
				listEx1ColorValueArrays.Add(new float[] { (float)0.2f, (float)0.2f, (float)0.2f });
				break;
			}
			case 1:
			{
				maxColorableRends = 1;
				listDftColorValueArrays.Add(new float[] { (float)0.2f, (float)0.2f, (float)0.2f });
				listEx1ColorValueArrays.Add(new float[] { (float)0.8f, (float)0.765f, (float)0.7f });
				break;
			}
		}
	}
	public virtual void InitCurrColors(int _chosenNoHelmetGlassesInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		// Values other than 0 and 1 for _maleOrFemale add no entry, so the list stays shorter than
		// maxColorableRends.
		for (int partInd = 0; partInd < maxColorableRends; partInd += 1)
		{
			if (_maleOrFemale == 0/* male */)
			{
				// The key is built by joining the parts in order. For glasses index 1 and part 0,
				// the red key is "MaleNoHelmetGlassesInd1PartInd0ColorComp:r". When no value is
				// stored, the default 0.2 from listDftColorValueArrays is used.
				listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "r"), listDftColorValueArrays[partInd][0]), PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "g"), listDftColorValueArrays[partInd][1]), PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Male", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "b"), listDftColorValueArrays[partInd][2]) });
			}
			else if (_maleOrFemale == 1/* female */)
			{
				listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "r"), listDftColorValueArrays[partInd][0]), PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "g"), listDftColorValueArrays[partInd][1]), PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Female", "NoHelmet"), "GlassesInd"), _chosenNoHelmetGlassesInd), "PartInd"), partInd), "ColorComp:"), "b"), listDftColorValueArrays[partInd][2]) });
			}
		}
	}
	public virtual void LoadSprites(int _chosenNoHelmetGlassesInd, int _maleOrFemale)
	{
		List<Sprite> chosenSpriteList = null;
		int partInd = 0;
		// Here only 0 picks the male sprites, and any other value picks the female sprites.
		if (_maleOrFemale == 0/* male */)
		{
			chosenSpriteList = ResourceSprites.Instance.listSpritesMaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}
		else
		{
			chosenSpriteList = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetGlasses[_chosenNoHelmetGlassesInd];
		}
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)chosenSpriteList);
		// Sprites are matched to renderers by position, so the sprite at index n goes to
		// listRends[n], and each renderer that gets a sprite is enabled.
		while (enumerator.MoveNext())
		{
			Sprite maleHandSprite = (Sprite)enumerator.Current;
			listRends[partInd].sprite = maleHandSprite;
			UnityRuntimeServices.Update(enumerator, (object)maleHandSprite);
			listRends[partInd].enabled = true;
			partInd += 1;
		}
	}
	public virtual void ApplyColors()
	{
		for (int i = 0; i < maxColorableRends; i += 1)
		{
			// Alpha is fixed at 1. Only the first maxColorableRends renderers are tinted, and any
			// others keep their existing colour.
			listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		}
	}
	/// <summary>
	/// This works on the GameObjects rather than the renderers, so the whole glasses object of that
	/// position is deactivated.
	/// </summary>
	public virtual void DisablePosRend(int _driverPosInd)
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)listOfListRends[_driverPosInd]);
		while (enumerator.MoveNext())
		{
			SpriteRenderer rend = (SpriteRenderer)enumerator.Current;
			rend.gameObject.SetActive(false);
			UnityRuntimeServices.Update(enumerator, (object)rend);
		}
	}
	/// <summary>
	/// This reactivates the glasses objects of the given position, including positions 1 and up
	/// that Init hid.
	/// </summary>
	public virtual void EnablePosRend(int _driverPosInd)
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)listOfListRends[_driverPosInd]);
		while (enumerator.MoveNext())
		{
			SpriteRenderer rend = (SpriteRenderer)enumerator.Current;
			rend.gameObject.SetActive(true);
			UnityRuntimeServices.Update(enumerator, (object)rend);
		}
	}
	public virtual void Main()
	{
	}
}
