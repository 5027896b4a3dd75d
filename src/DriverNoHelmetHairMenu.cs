/*
 * Puts one hair sprite on the rider's bare head in a menu and manages its color, visibility and a
 * brief enlarge effect. Init finds "BikerPos0" and its "HeadNoHelmet" child, creates one
 * SpriteRenderer under it, fills default and alternate color sets for the chosen hair, and reads
 * saved colors from PlayerPrefs with the defaults as fallback. It then either hides the renderer
 * or shows it with sprite and colors applied. Color edits go straight to the renderer and are
 * stored only when UpdatePlayerPrefs reads them back. ScaleToBig enlarges a part, and Update
 * shrinks it back frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DriverNoHelmetHairMenu : MonoBehaviour
{
	/// <summary>
	/// Set to 8 for _maleOrFemale 0 and 6 for 1; any other value keeps the previous count.
	/// </summary>
	public int maxVariations;
	public int maxRends;
	/// <summary>
	/// Upper bound for every color loop; InitDftColors sets it to 1 for hair indices 0–7 and leaves
	/// it unchanged for any other index.
	/// </summary>
	public int maxColorableRends;
	public List<SpriteRenderer> listRends;
	/// <summary>
	/// Each entry is an r, g, b triple in 0..1, at the same index as its renderer in listRends.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	public List<float[]> listCurrentColorValueArrays;
	/// <summary>
	/// Parallel to listRends; holds the sorting order each renderer returns to after ScaleToNormal.
	/// </summary>
	public List<int> listSortingOrders;
	/// <summary>
	/// Last color passed to ChangeColor; starting at -1 means the first call always applies,
	/// because color components are not negative.
	/// </summary>
	private float prevCompValueRed = -1.0f;
	private float prevCompValueGreen = -1.0f;
	private float prevCompValueBlue = -1.0f;
	public Transform driver;
	public GameObject headNoHelmet;
	public float scale;
	public float speed;
	public int currentHeadPartInd;
	public bool scaledToBig;

	public virtual void Awake()
	{
		this.maxVariations = 8;
	}

	public virtual void Start()
	{
	}

	public virtual void Init(int _helmetIsOn, int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		// GameObject.Find returns null when no object has this name, so the .transform access
		// would throw.
		this.driver = GameObject.Find("BikerPos0").transform;
		this.headNoHelmet = this.driver.Find("HeadNoHelmet").gameObject;
		this.InitMaxVariations(_maleOrFemale);
		this.InitRends();
		this.InitDftColors(_chosenNoHelmetHairInd);
		this.InitCurrColors(_chosenNoHelmetHairInd, _maleOrFemale);
		// Nonzero means the helmet is on: the renderer is hidden and no sprite or color is loaded,
		// so a later Show needs UpdateNoHelmetHair first or it shows an empty renderer.
		if (_helmetIsOn != 0)
		{
			this.Hide();
		}
		else
		{
			if (_helmetIsOn == 0)
			{
				this.Show();
			}
			this.LoadSprites(_chosenNoHelmetHairInd, _maleOrFemale);
			this.ApplyColors();
		}
	}

	public virtual void InitMaxVariations(int _maleOrFemale)
	{
		if (_maleOrFemale == 0)
		{
			this.maxVariations = 8;
		}
		else
		{
			if (_maleOrFemale == 1)
			{
				this.maxVariations = 6;
			}
		}
	}

	public virtual void InitRends()
	{
		this.listRends = new List<SpriteRenderer>();
		this.listSortingOrders = new List<int>();
		// Only one renderer is created, so the sprite list for each hair may hold at most one
		// sprite, or LoadSprites indexes past listRends.
		GameObject _object = new GameObject("hair");
		_object.AddComponent<SpriteRenderer>();
		_object.transform.parent = this.headNoHelmet.transform;
		_object.transform.localPosition = Vector3.zero;
		_object.transform.localRotation = Quaternion.identity;
		// Recorded in listSortingOrders too, so ScaleToNormal can restore 22 after ScaleToBig
		// raises it to 100.
		_object.renderer.sortingOrder = 22;
		this.listSortingOrders.Add(22);
		this.listRends.Add(_object.GetComponent<SpriteRenderer>());
	}

	public virtual void InitDftColors(int _chosenNoHelmetHairInd)
	{
		this.listDftColorValueArrays = new List<float[]>();
		this.listEx1ColorValueArrays = new List<float[]>();
		// Index 4 reverses the usual pair: its default is 0.225 per channel and its alternate is
		// the 0.39/0.275/0.17 triple that the other indices use as default.
		switch (_chosenNoHelmetHairInd)
		{
			case 0:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.2f, 0.2f, 0.2f });
				break;
			}
			case 1:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
			case 2:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
			case 3:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
			case 4:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.225f, 0.225f, 0.225f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				break;
			}
			case 5:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
			case 6:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
			case 7:
			{
				this.maxColorableRends = 1;
				this.listDftColorValueArrays.Add(new float[] { 0.39f, 0.275f, 0.17f });
				this.listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.73f, 0.53f });
				break;
			}
		}
	}

	public virtual void InitCurrColors(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		this.listCurrentColorValueArrays = new List<float[]>();
		// Key example for male, hair 2, part 0, red: "MaleNoHelmetHairInd2PartInd0ColorComp:r". A
		// _maleOrFemale other than 0 or 1 adds nothing, leaving this list shorter than the loop
		// count used by ApplyColors.
		for (int i = 0; i < this.maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				this.listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", this.listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", this.listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", this.listDftColorValueArrays[i][2]) });
			}
			else
			{
				if (_maleOrFemale == 1)
				{
					this.listCurrentColorValueArrays.Add(new float[] { PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", this.listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", this.listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", this.listDftColorValueArrays[i][2]) });
				}
			}
		}
	}

	public virtual void LoadSprites(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		// Any _maleOrFemale other than 0 takes the female sprite list.
		List<Sprite> _arrayOfSprites = null;
		int _ind = 0;
		if (_maleOrFemale == 0)
		{
			_arrayOfSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHairs[_chosenNoHelmetHairInd];
		}
		else
		{
			_arrayOfSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHairs[_chosenNoHelmetHairInd];
		}
		// Sprite i goes to renderer i, in list order.
		foreach (Sprite _sprite in _arrayOfSprites)
		{
			this.listRends[_ind].sprite = _sprite;
			_ind++;
		}
	}

	public virtual void ApplyColors()
	{
		for (int i = 0; i < this.maxColorableRends; i++)
		{
			// Alpha is always forced to 1, so saved colors never change transparency.
			this.listRends[i].color = new Color(this.listCurrentColorValueArrays[i][0], this.listCurrentColorValueArrays[i][1], this.listCurrentColorValueArrays[i][2], 1.0f);
		}
	}

	public virtual void UpdateNoHelmetHair(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		// InitDftColors must run before InitCurrColors, because saved colors fall back to the
		// defaults; visibility is not changed here.
		this.InitMaxVariations(_maleOrFemale);
		this.NullifyAllSprites();
		this.LoadSprites(_chosenNoHelmetHairInd, _maleOrFemale);
		this.InitDftColors(_chosenNoHelmetHairInd);
		this.InitCurrColors(_chosenNoHelmetHairInd, _maleOrFemale);
		this.ApplyColors();
	}

	public virtual void NullifyAllSprites()
	{
		foreach (SpriteRenderer _rend in this.listRends)
		{
			_rend.sprite = null;
		}
	}

	public virtual void SetColorsToDft()
	{
		// Preview only; nothing is saved unless UpdatePlayerPrefs is called afterwards.
		for (int i = 0; i < this.maxColorableRends; i++)
		{
			this.listRends[i].color = new Color(this.listDftColorValueArrays[i][0], this.listDftColorValueArrays[i][1], this.listDftColorValueArrays[i][2], 1.0f);
		}
	}

	public virtual void SetColorsToEx1()
	{
		for (int i = 0; i < this.maxColorableRends; i++)
		{
			this.listRends[i].color = new Color(this.listEx1ColorValueArrays[i][0], this.listEx1ColorValueArrays[i][1], this.listEx1ColorValueArrays[i][2], 1.0f);
		}
	}

	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetHairInd, int _maleOrFemale)
	{
		// Colors are read from the renderers, so whatever is currently shown, including a Dft or
		// Ex1 preview, is what gets stored.
		for (int i = 0; i < this.maxColorableRends; i++)
		{
			if (_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", this.listRends[i].color.r);
				PlayerPrefs.SetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", this.listRends[i].color.g);
				PlayerPrefs.SetFloat("Male" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", this.listRends[i].color.b);
			}
			else
			{
				if (_maleOrFemale == 1)
				{
					PlayerPrefs.SetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "r", this.listRends[i].color.r);
					PlayerPrefs.SetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "g", this.listRends[i].color.g);
					PlayerPrefs.SetFloat("Female" + "NoHelmet" + "HairInd" + _chosenNoHelmetHairInd + "PartInd" + i + "ColorComp:" + "b", this.listRends[i].color.b);
				}
			}
		}
		// The chosen hair index is stored under a separate key per gender, next to the per-part
		// color keys.
		if (_maleOrFemale == 0)
		{
			PlayerPrefs.SetInt("ChosenNoHelmetHairInd", _chosenNoHelmetHairInd);
		}
		else
		{
			if (_maleOrFemale == 1)
			{
				PlayerPrefs.SetInt("ChosenFemaleNoHelmetHairInd", _chosenNoHelmetHairInd);
			}
		}
	}

	public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		// Exact float comparison against the last call only, ignoring _currentPartInd, so sending
		// the same color to a different part is skipped.
		if (_compValueRed != this.prevCompValueRed || _compValueGreen != this.prevCompValueGreen || _compValueBlue != this.prevCompValueBlue)
		{
			this.prevCompValueRed = _compValueRed;
			this.prevCompValueGreen = _compValueGreen;
			this.prevCompValueBlue = _compValueBlue;
			Color colorToShift = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1.0f);
			this.listRends[_currentPartInd].color = colorToShift;
		}
	}

	public virtual void ScaleToBig(int _currentHeadPartInd)
	{
		// Sets x and y to 1.5 while keeping z, and sorting order 100 draws the part above the
		// rest; Update then starts shrinking it.
		this.scale = 1.5f;
		this.speed = 0.1f;
		this.currentHeadPartInd = _currentHeadPartInd;
		this.scaledToBig = true;
		this.listRends[_currentHeadPartInd].renderer.sortingOrder = 100;
		Vector3 _scaleX = this.listRends[_currentHeadPartInd].transform.localScale;
		_scaleX.x = this.scale;
		this.listRends[_currentHeadPartInd].transform.localScale = _scaleX;
		Vector3 _scaleY = this.listRends[_currentHeadPartInd].transform.localScale;
		_scaleY.y = this.scale;
		this.listRends[_currentHeadPartInd].transform.localScale = _scaleY;
	}

	public virtual void ScaleToNormal(int _currentHeadPartInd)
	{
		// Trace with scale 1.5 and speed 0.1: x steps 1.4, 1.3, 1.2, 1.1, then is clamped at 1.0,
		// about five frames; the frame after that takes the restore branch. Only x is tested,
		// since x and y shrink together.
		if (!(this.listRends[_currentHeadPartInd].transform.localScale.x <= 1.0f))
		{
			float _newX = Mathf.Clamp(this.listRends[_currentHeadPartInd].transform.localScale.x - this.speed, 1.0f, this.scale);
			Vector3 _scaleX = this.listRends[_currentHeadPartInd].transform.localScale;
			_scaleX.x = _newX;
			this.listRends[_currentHeadPartInd].transform.localScale = _scaleX;
			float _newY = Mathf.Clamp(this.listRends[_currentHeadPartInd].transform.localScale.y - this.speed, 1.0f, this.scale);
			Vector3 _scaleY = this.listRends[_currentHeadPartInd].transform.localScale;
			_scaleY.y = _newY;
			this.listRends[_currentHeadPartInd].transform.localScale = _scaleY;
		}
		else
		{
			// All renderers get their stored orders back, not just this part; if the order already
			// matches, scaledToBig stays true and this check repeats every frame.
			if (this.listRends[_currentHeadPartInd].sortingOrder != this.listSortingOrders[_currentHeadPartInd])
			{
				int _ind = 0;
				foreach (SpriteRenderer _rend in this.listRends)
				{
					_rend.sortingOrder = this.listSortingOrders[_ind];
					_ind++;
				}
				this.scaledToBig = false;
			}
		}
	}

	public virtual void Update()
	{
		// Drives the shrink animation started by ScaleToBig, one step per frame.
		if (this.scaledToBig)
		{
			this.ScaleToNormal(this.currentHeadPartInd);
		}
	}

	public virtual void Hide()
	{
		foreach (SpriteRenderer _rend in this.listRends)
		{
			_rend.enabled = false;
		}
	}

	public virtual void Show()
	{
		foreach (SpriteRenderer _rend in this.listRends)
		{
			_rend.enabled = true;
		}
	}

	public virtual void Main()
	{
	}

	public DriverNoHelmetHairMenu()
	{
		// Repeats the field initializers, so a fresh instance always starts with the "no previous
		// color" marker.
		this.prevCompValueRed = -1.0f;
		this.prevCompValueGreen = -1.0f;
		this.prevCompValueBlue = -1.0f;
	}
}
