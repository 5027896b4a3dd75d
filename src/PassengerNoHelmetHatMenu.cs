/*
 * Builds and tints the hat a passenger wears when no helmet is on, and keeps its colors in
 * PlayerPrefs. Init creates a "hat" object under the passenger's HeadNoHelmet child with one
 * SpriteRenderer per hat part plus a shadow. It then loads the chosen hat's default palette, reads
 * saved colors that fall back to those defaults, assigns sprites and applies the tints. Menu calls
 * then preview palettes, recolor single parts or save the renderer colors. ScaleToBig and Update
 * together briefly enlarge one part and shrink it back over several frames.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class PassengerNoHelmetHatMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set in Awake; InitRends builds maxRends - 1 hat parts plus one shadow, so with 4 it creates
	/// four renderers.
	/// </summary>
	public	int	maxVariations;
	public	int	maxRends;
	/// <summary>
	/// How many leading renderers get a palette tint; set per hat by InitDftColors and used as the
	/// loop bound by every color method.
	/// </summary>
	public	int	maxColorableRends;
	public	System.Collections.Generic.List<UnityEngine.SpriteRenderer>	listRends;
	/// <summary>
	/// Each entry is an {r, g, b} array for one colorable part, indexed like listRends.
	/// </summary>
	public	System.Collections.Generic.List<float[]>	listDftColorValueArrays;
	public	System.Collections.Generic.List<float[]>	listEx1ColorValueArrays;	
	public	System.Collections.Generic.List<float[]>	listCurrentColorValueArrays;	
	/// <summary>
	/// Parallel to listRends and holds each renderer's resting sorting order, so ScaleToNormal can
	/// undo the temporary order of 100.
	/// </summary>
	public	System.Collections.Generic.List<int>	listSortingOrders;	
	/// <summary>
	/// Starts at -1, which no 0..1 color component equals, so the first ChangeColor call always
	/// applies.
	/// </summary>
	private	float	prevCompValueRed	=	-1f;
	private	float	prevCompValueGreen	=	-1f;
	private	float	prevCompValueBlue	=	-1f;
	public	Transform	passenger;
	public	GameObject	headNoHelmet;
	public	float	scale;
	public	float	speed;
	public	int	currentHatPartInd;
	public	bool	scaledToBig	=	false;
	
	public	virtual	void	Awake()
	{
		maxVariations	=	6; // to include future variations in color scheme concept
		maxRends	=	4; // to include future variations in color scheme concept
	}
	
	public	virtual	void	Start()
	{
	}
	
	public	virtual	void	Init(int	_helmetIsOn, int	_heads, int	_chosenNoHelmetHatInd, GameObject	_passenger, int	_maleOrFemale)
	{
		// An inactive passenger is skipped entirely, and no renderers are created for it.
		if	(!_passenger.activeInHierarchy)
			return;
		
		Transform	start	=	GameObject.Find("BikerPos0").transform;
		Transform	parent	=	start.parent;
		
		passenger	=	_passenger.transform;
		headNoHelmet	=	passenger.Find("HeadNoHelmet").gameObject;
		
		// Both branches create the renderers, so Hide, Show and later UpdateNoHelmetHat calls have
		// a list to work on even while a helmet is worn.
		if	(_helmetIsOn	!=	0)
		{
			InitRends();
			Hide();
		}
		else if	(_helmetIsOn	==	0)
		{
			InitRends();
			// InitDftColors must come first because it sets maxColorableRends and the defaults
			// that InitCurrColors falls back to.
			InitDftColors(_chosenNoHelmetHatInd);
			InitCurrColors(_chosenNoHelmetHatInd, _maleOrFemale); // if not, the gals turn color
			LoadSprites(_chosenNoHelmetHatInd, _maleOrFemale);
			ApplyColors();
		}
	}
	
	public	virtual	void	InitRends()
	{
		GameObject	hatGo	=	new GameObject("hat");
		hatGo.transform.parent	=	headNoHelmet.transform;
		hatGo.transform.localPosition	=	Vector3.zero;
		hatGo.transform.localRotation	=	Quaternion.identity;
	
		listRends	=	new System.Collections.Generic.List<SpriteRenderer>();
		listSortingOrders	=	new System.Collections.Generic.List<int>();
		GameObject	b	=	null;
		// With maxRends = 4 this makes three parts with sorting orders 44, 45 and 46, which keeps
		// them above the shadow's order of 10.
		for	(int	i	=	0;	i	<	maxRends	-	1;	i++)
		{
			b	=	new GameObject("hatPart" + i);
			b.AddComponent(typeof(SpriteRenderer));
			b.transform.parent	=	hatGo.transform;
			b.transform.localPosition	=	Vector3.zero;
			b.transform.localRotation	=	Quaternion.identity;
			b.renderer.sortingOrder = 24 + i + 20;
			listSortingOrders.Add(24 + i + 20);
			listRends.Add((SpriteRenderer)b.GetComponent(typeof(SpriteRenderer)));
		}
		// The shadow gets sorting order 10, below every hat part, so it draws under the hat. Its
		// index is maxRends - 1, past any maxColorableRends, so ApplyColors leaves it untinted.
		GameObject	hatShadow	=	new GameObject("hatShadow");
		hatShadow.AddComponent(typeof(SpriteRenderer));
		hatShadow.transform.parent	=	hatGo.transform;
		hatShadow.transform.localPosition	=	Vector3.zero;
		hatShadow.transform.localRotation	=	Quaternion.identity;
		hatShadow.renderer.sortingOrder = 10;
		listSortingOrders.Add(10);
		listRends.Add((SpriteRenderer)hatShadow.GetComponent(typeof(SpriteRenderer)));
	}
	
	public	virtual	void	InitDftColors(int	_chosenNoHelmetHatInd)
	{
		listDftColorValueArrays	=	new System.Collections.Generic.List<float[]>();
		listEx1ColorValueArrays	=	new System.Collections.Generic.List<float[]>();
		int	i	=	_chosenNoHelmetHatInd;
		// Each hat index sets its own part count and palettes. Hat 1, for example, has three
		// colorable parts, so all three hat-part renderers are tinted and only the shadow stays
		// white. An index outside 0..5 leaves both lists empty and maxColorableRends at its
		// previous value.
		if	(i	==	0)
		{
			maxColorableRends	=	2;
			listDftColorValueArrays.Add(new float[] { 0.45f, 0.65f, .915f });	// HAT
			listDftColorValueArrays.Add(new float[] { .915f, .915f, .915f });	// HAT ACCENT
			listEx1ColorValueArrays.Add(new float[] { .2f, .2f, .2f });	// HAT
			listEx1ColorValueArrays.Add(new float[] { .2f, .2f, .2f });	// HAT ACCENT
		}
		else if	(i	==	1)
		{
			maxColorableRends	=	3;
			listDftColorValueArrays.Add(new float[] { 0.52f,  0.39f,  0.245f });	// LEATHER
			listDftColorValueArrays.Add(new float[] { 0.95f, .95f, .95f });	// GLASS
			listDftColorValueArrays.Add(new float[] { .95f, 0.425f, 0.365f });	// LINING
			listEx1ColorValueArrays.Add(new float[] { 0.9f, 0.835f, .58f });	// LEATHER
			listEx1ColorValueArrays.Add(new float[] { 0.975f, 0.725f, .475f });	// GLASS
			listEx1ColorValueArrays.Add(new float[] { .975f, .975f, .975f });	// LINING
		}
		else if	(i	==	2)
		{
			maxColorableRends	=	2;
			listDftColorValueArrays.Add(new float[] { .4f,  .445f,  .25f });	// HAT
			listDftColorValueArrays.Add(new float[] { 0.4f, .445f, .25f });	// HAT ACCENT
			listEx1ColorValueArrays.Add(new float[] { 0.735f, .445f, .25f });	// HAT
			listEx1ColorValueArrays.Add(new float[] { 0.225f, .225f, .225f });	// HAT ACCENT
		}
		else if	(i	==	3)
		{
			maxColorableRends	=	1;
			listDftColorValueArrays.Add(new float[] { 0.6f,  0.4f,  0.255f });	// RIBBON
			listEx1ColorValueArrays.Add(new float[] { 0.25f, 0.25f, .25f });	// RIBBON
		}
		else if	(i	==	4)
		{
			maxColorableRends	=	2;
			listDftColorValueArrays.Add(new float[] { .54f,  0.2f,  .21f });	// HAT
			listDftColorValueArrays.Add(new float[] { 0.75f, 0.55f, 0.3f });	// BAND
			listEx1ColorValueArrays.Add(new float[] { 0.19f, 0.19f, .19f });	// HAT
			listEx1ColorValueArrays.Add(new float[] { 0.19f, 0.19f, .19f });	// BAND
		}
		else if	(i	==	5)
		{
			maxColorableRends	=	2;
			listDftColorValueArrays.Add(new float[] { 0.6f,  0.365f, .2f });	// BERET
			listDftColorValueArrays.Add(new float[] { 0.95f, 0.85f,  .38f });	// STRING
			listEx1ColorValueArrays.Add(new float[] { 0.73f, 0.73f,  .715f });	// BERET
			listEx1ColorValueArrays.Add(new float[] { 0.925f, 0.465f,  .45f });	// STRING
		}
	}

	public	virtual	void	InitCurrColors(int	_chosenNoHelmetHatInd, int	_maleOrFemale)
	{
		listCurrentColorValueArrays	=	new System.Collections.Generic.List<float[]>();
		// The key joins gender, hat index, part index and component, for example
		// "MalePassengerNoHelmetHatInd1PartInd0ColorComp:r". A part that has never been saved gets
		// its default component. A _maleOrFemale value other than 0 or 1 adds nothing.
		for	(int	i	=	0;	i	<	maxColorableRends;	i++)
		{
			if	(_maleOrFemale	==	0)
			{
				listCurrentColorValueArrays.Add(new float[] {
				PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
				PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
				PlayerPrefs.GetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
			}
			else if	(_maleOrFemale	==	1)
			{
				listCurrentColorValueArrays.Add(new float[] {
				PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
				PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
				PlayerPrefs.GetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
			}
		}
	}
	
	public	virtual	void	LoadSprites(int	_chosenNoHelmetHatInd, int	_maleOrFemale)
	{
		System.Collections.Generic.List<Sprite>	listSpr	=	null;
		int	i	=	0;
		// Any value other than 0 selects the female sprite lists, unlike the color methods, which
		// only handle exactly 0 or 1.
		if	(_maleOrFemale	==	0)
			listSpr	=	ResourceSprites.Instance.listSpritesMaleNoHelmetHats[_chosenNoHelmetHatInd];
		else
			listSpr	=	ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHats[_chosenNoHelmetHatInd];
		// Sprites fill renderers in list order, so the sprite list's order must match the hat
		// parts followed by the shadow. Renderers past the end of a shorter list keep whatever
		// sprite they already had.
		foreach	(Sprite	s	in	listSpr)
		{
			listRends[i].sprite	=	s;
			i++;
		}
	}
	
	public	virtual	void	ApplyColors()
	{
		for	(int	i	=	0;	i	<	maxColorableRends;	i++)
			listRends[i].color	=	new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
		// Renderers beyond the colorable count, including the shadow, are reset to white so that a
		// tint left from a previous hat does not remain.
		for	(int	i	=	maxColorableRends;	i	<	listRends.Count;	i++)
			listRends[i].color	=	Color.white;
	}
	
	public	virtual	void	UpdateNoHelmetHat(int	_chosenNoHelmetHatInd, int	_maleOrFemale)
	{
		// Clearing first means renderers that the new hat's shorter sprite list does not reach end
		// up blank instead of showing the old hat.
		NullifyAllSprites();
		LoadSprites(_chosenNoHelmetHatInd, _maleOrFemale);
		InitDftColors(_chosenNoHelmetHatInd);
		InitCurrColors(_chosenNoHelmetHatInd, _maleOrFemale);
		ApplyColors();
	}
	
	public	virtual	void	NullifyAllSprites()
	{
		foreach	(SpriteRenderer	rend	in	listRends)
			rend.sprite	=	null;
	}
	
	/// <summary>
	/// Changes only the renderers, not listCurrentColorValueArrays, so the preview is persisted
	/// only if UpdatePlayerPrefs, which reads renderer colors, is called afterward.
	/// </summary>
	public	virtual	void	SetColorsToDft()
	{
		for	(int	i	=	0;	i	<	maxColorableRends;	i++)
			listRends[i].color	=	new Color(listDftColorValueArrays[i][0], listDftColorValueArrays[i][1], listDftColorValueArrays[i][2], 1f);
	}
				
	public	virtual	void	SetColorsToEx1()
	{
		for	(int	i	=	0;	i	<	maxColorableRends;	i++)
			listRends[i].color	=	new Color(listEx1ColorValueArrays[i][0], listEx1ColorValueArrays[i][1], listEx1ColorValueArrays[i][2], 1f);
	}
		
	// Each hat part is considered render[i]. A hat might have only one render or many renders
	// For each render there are r,g,b color flags for the palette.
	// The R,G,B for each Render's color map is stored in PlayerPrefs now.
	// Each combination of hat render and r,g,b values correspond to a player pref var.
	
	public virtual void UpdatePlayerPrefs(int _chosenNoHelmetHatInd, int _maleOrFemale)
	{
		// Saves what the renderers currently show, including any Dft or Ex1 preview and
		// ChangeColor edits, using the same keys that InitCurrColors reads.
		for	(int	i	=	0;	i	<	maxColorableRends;	i++)
		{
			if	(_maleOrFemale == 0)
			{
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Male" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);	
			}
			else if	(_maleOrFemale	==	1)
			{
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listRends[i].color.r);
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listRends[i].color.g);
				PlayerPrefs.SetFloat("Female" + "Passenger" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listRends[i].color.b);
			}
		}
		// The chosen hat index is stored under a separate key per gender. As in the loop above, a
		// value other than 0 or 1 saves nothing.
		if	(_maleOrFemale == 0)
			PlayerPrefs.SetInt("ChosenPassengerNoHelmetHatInd", _chosenNoHelmetHatInd);
		else if	(_maleOrFemale == 1)
			PlayerPrefs.SetInt("ChosenFemalePassengerNoHelmetHatInd", _chosenNoHelmetHatInd);
	}
		
	public	virtual	void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		// The previous values are shared by all parts, so a call that repeats the last RGB does
		// nothing, even when it targets a different part index.
		if	(_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
		{
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			
			Color newColor;
			newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
			
			listRends[_currentPartInd].color = newColor;
		}
	}
	
	
	public	virtual	void ScaleToBig(int	_currentHatPartInd)
	{
		this.scale = 1.5f;
		this.speed = 0.1f;
		this.currentHatPartInd = _currentHatPartInd;
		this.scaledToBig = true;
		
		// Sorting order 100 is higher than every part's resting order, so the enlarged part draws
		// on top until ScaleToNormal restores the order.
		listRends[_currentHatPartInd].sortingOrder = 100;
		
		// x and y are both set to 1.5 and z is left as it was. The flag set above makes Update
		// shrink the part back on the following frames.
		Vector3 localScale = listRends[_currentHatPartInd].transform.localScale;
		localScale.x = scale;
		listRends[_currentHatPartInd].transform.localScale = localScale;
		localScale = listRends[_currentHatPartInd].transform.localScale;
		localScale.y = scale;
		listRends[_currentHatPartInd].transform.localScale = localScale;
	}
	
	
	public	virtual	void ScaleToNormal(int _currentHatPartInd)
	{
		// Each frame subtracts speed, clamped to [1, scale]. Starting from 1.5 with speed 0.1, the
		// scale passes through 1.4, 1.3 and so on and reaches 1 after about five frames.
		if (listRends[_currentHatPartInd].transform.localScale.x > 1)
		{
			Vector3 localScale = listRends[_currentHatPartInd].transform.localScale;
			localScale.x = Mathf.Clamp(listRends[_currentHatPartInd].transform.localScale.x - this.speed, 1, scale);
			listRends[_currentHatPartInd].transform.localScale = localScale;
			localScale = listRends[_currentHatPartInd].transform.localScale;
			localScale.y = Mathf.Clamp(listRends[_currentHatPartInd].transform.localScale.y - this.speed, 1, scale);
			listRends[_currentHatPartInd].transform.localScale = localScale;
		}
		else if (listRends[_currentHatPartInd].sortingOrder != listSortingOrders[_currentHatPartInd])
		{
			int i  = 0;
			foreach	(SpriteRenderer	r	in	listRends)
			{
				r.sortingOrder = this.listSortingOrders[i];
				i++;
			}
			this.scaledToBig = false;
		}
	}
	
	
	public	virtual	void	Update()
	{
		// Runs every frame while a part is enlarged, and uses the part index stored by ScaleToBig.
		if	(scaledToBig)
			ScaleToNormal(currentHatPartInd);
	}
	
	
	public	virtual	void	Hide()
	{
		// Only disables the renderers. Their sprites and colors remain, so Show restores the hat
		// exactly as it was.
		foreach	(SpriteRenderer	rend	in	listRends)
			rend.enabled	=	false;
	}
	
	public	virtual	void	Show()
	{
		foreach	(SpriteRenderer	rend	in	listRends)
			rend.enabled	=	true;
	}
	
	public	virtual	void	Main()
	{
	}
}
