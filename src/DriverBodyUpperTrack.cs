/*
 * Builds and tints the layered upper-body sprite renderers (torso, two arms, two forearms) for
 * every biker position in the scene, then manages their draw order and visibility. Init runs
 * InitBodyUpper once per position. Each pass gathers 35 renderers under BikerPos<n>, loads
 * colorable, shadow and static sprites, tints them by color group from PlayerPrefs and sets
 * sorting orders. The per-part list fields are scratch state that each pass overwrites.
 * UpdateSortingOrders later reapplies one table to every stored position, and EnablePosRend and
 * DisablePosRend show or hide one position.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

[System.Serializable]
public class DriverBodyUpperTrack : MonoBehaviour
{
	public int maxVariations;
	/// <summary>
	/// Set to 7 in Awake, matching the seven slots per part, but ListAllBodyRends uses its own
	/// literal 7 instead of this field.
	/// </summary>
	public int maxRends;
	/// <summary>
	/// Number of color groups for the chosen body. InitGroupsOfRendsSorted sets it before creating
	/// the group lists, and it also bounds the loop in InitCurrColors.
	/// </summary>
	public int maxGroupsOfPartsSorted;
	
	/// <summary>
	/// Indexed as [biker position][part group][slot]. Each entry is the listGroupsOfRends built for
	/// that position, so positions never share renderer lists.
	/// </summary>
	public List<List<List<SpriteRenderer>>> listBodyUppersForAllPos;

	/// <summary>
	/// Part groups for the position being built: 0 body, 1 and 2 the arms, 3 and 4 the forearms,
	/// each with seven renderers. InitRends replaces it on every call.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRends;
	
	/// <summary>
	/// Slots 0 to 4 take colorable sprites, slot 5 the shadow and slot 6 the static sprite. The arm
	/// and forearm lists follow the same layout.
	/// </summary>
	public List<SpriteRenderer> listRendsBody;
	public List<SpriteRenderer> listRendsArm1;
	public List<SpriteRenderer> listRendsArm2;
	public List<SpriteRenderer> listRendsForeArm1;
	public List<SpriteRenderer> listRendsForeArm2;
	/// <summary>
	/// Color groups: every renderer in group k gets the color at listCurrentColorValueArrays[k].
	/// Renderers left out of every group are not tinted.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
	/// <summary>
	/// Default RGB per color group, used as the fallback when no saved color exists.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	/// <summary>
	/// Saved or default RGB for the chosen body, one array per color group.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	
	/// <summary>
	/// Flat table of 35 sorting orders, consumed in group order, then slot order.
	/// </summary>
	public List<int> listSortingOrders;
	
	public Transform driver;
	
	public LapTimeManagerScript lapTimeManager;
	/// <summary>
	/// Number of positions set up by Init. UpdateSortingOrders walks this many.
	/// </summary>
	public int maxBikerPos;
	
	/// <summary>
	/// Stored so UpdateSortingOrders can pick its table without being passed the body index.
	/// </summary>
	public int chosenDriverBodyUpperInd;
	
	
	public void Awake()
    {
		// Requires an object named LapTimeManager in the scene. Because Awake runs before Init,
		// UpdateSortingOrders can rely on this reference.
		lapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		
		maxRends = 7;
	}
	
	// Use this for initialization
	public void Start ()
	{
	}
	
	/// <summary>
	/// Builds a full upper body for each position from 0 to _maxBikerPos - 1, then hides every
	/// position except 0 by deactivating the renderers' GameObjects.
	/// </summary>
	public void Init(int _chosenBodyInd, int _maleOrFemale, VehicleType _vehicleType, int _maxBikerPos)
	{
		listBodyUppersForAllPos = new List<List<List<SpriteRenderer>>>();
		
		// Each call returns a freshly created group list, so storing it keeps this position's
		// renderers even after the next pass overwrites the fields.
		for (int i = 0; i < _maxBikerPos; i++)
			listBodyUppersForAllPos.Add(InitBodyUpper(_chosenBodyInd, i, _maleOrFemale));
			
        // Starting at 1 keeps position 0 visible. Example: with _maxBikerPos = 3, positions 1 and
        // 2 are deactivated.
        for (int i = 1; i < _maxBikerPos; i++)
        {
			foreach (List<SpriteRenderer> _listRends in listBodyUppersForAllPos[i])
			{
				foreach (SpriteRenderer _rend in _listRends)
					_rend.gameObject.SetActive(false);
					
			}
		}
		
		// Set only after the loop, because the per-position setup receives the body index as an
		// argument instead.
		chosenDriverBodyUpperInd = _chosenBodyInd;
		
		maxBikerPos = _maxBikerPos;
	}
	
	/// <summary>
	/// Order matters: InitRends must fill the part lists before InitColors reads them by slot
	/// index.
	/// </summary>
	public List<List<SpriteRenderer>> InitBodyUpper(int _chosenBodyUpperInd, int _posInd, int _maleOrFemale)
	{
		InitRends(_posInd);
		
		InitColors(_chosenBodyUpperInd, _maleOrFemale);
		
		// Returns the list just built by InitRends. The next call assigns a new list to the field,
		// so this one stays with the caller.
		return listGroupsOfRends;
	}
	
	public void InitRends(int _posInd)
	{
		// Creating new lists on every call leaves the groups already stored for earlier positions
		// untouched.
		listGroupsOfRends = new List<List<SpriteRenderer>>();
		
		listRendsBody = new List<SpriteRenderer>();
		listRendsArm1 = new List<SpriteRenderer>();
		listRendsArm2 = new List<SpriteRenderer>();
		listRendsForeArm1 = new List<SpriteRenderer>();
		listRendsForeArm2 = new List<SpriteRenderer>();
		
		// The order of these five Adds fixes group indexes 0 to 4. ListAllBodyRends maps group i
		// to child 1+i, and the sorting tables map each group to a run of seven entries.
		listGroupsOfRends.Add (listRendsBody);	// refer to this list to get inside body spriterenderers by index
		listGroupsOfRends.Add (listRendsArm1);
		listGroupsOfRends.Add (listRendsArm2);
		listGroupsOfRends.Add (listRendsForeArm1);
		listGroupsOfRends.Add (listRendsForeArm2);
		
		ListAllBodyRends(_posInd);
	}
	
	public void ListAllBodyRends(int _posInd)
	{
		// Expects an object named BikerPos<n>, e.g. BikerPos0. Its children 1 to 5 hold the five
		// part groups, and child 0 is not read.
		Transform bikerPos = GameObject.Find("BikerPos" + _posInd).transform;
	
		SpriteRenderer rendTrav = null;
		for (int i = 0; i < listGroupsOfRends.Count; i++)
		{
			// Each part child needs at least seven children carrying a SpriteRenderer, giving 5 ×
			// 7 = 35 renderers, the length of the sorting tables.
			for (int j = 0; j < 7; j++)
			{
				rendTrav = bikerPos.GetChild(1+i).transform.GetChild(j).GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
				listGroupsOfRends[i].Add (rendTrav);
			
				rendTrav.sprite = null;	// initially show nothing
				// Hidden until a Load method fills and enables the slot. Slots that get no sprite
				// stay disabled.
				rendTrav.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Sequence: defaults, sprites, color groups, saved colors, tint, sorting. InitCurrColors reads
	/// the default arrays and the group count set earlier, and ApplyColorValues needs both the
	/// groups and the current colors, so this order must hold.
	/// </summary>
	public void InitColors(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		UpdateDftColors(_chosenBodyUpperInd);
		
		LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);

		InitGroupsOfRendsSorted(_chosenBodyUpperInd);
		
		InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);
		
		ApplyColorValues();
		
		SetSortingOrders(_chosenBodyUpperInd);
	}
	
	/// <summary>
	/// Fills default and alternate RGB triples for body indexes 0 to 3, one per color group in the
	/// same order as InitGroupsOfRendsSorted. Index 3 gets five entries and the others three; any
	/// other index leaves both lists empty.
	/// </summary>
	public void UpdateDftColors(int _chosenBodyUpperInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		
	    switch (_chosenBodyUpperInd)
        {
		case 0:
			listDftColorValueArrays.Add(new float[] {0.14f, 0.478f, 0.717f});		// shirt color
			listDftColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});	// stripe / badge color
			listDftColorValueArrays.Add(new float[] {0.14f, 0.478f, 0.717f});	// belt color
			
			listEx1ColorValueArrays.Add(new float[] {0.8f, 0.55f, 0.24f});		// shirt color	orange
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});	// stripe / badge color
			listEx1ColorValueArrays.Add(new float[] {0.8f, 0.55f, 0.24f});	// belt color
			break;
		case 1:
			listDftColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});			// shirt color	white
			listDftColorValueArrays.Add(new float[] {0.25f, 0.25f, 0.25f});				// stripe / badge color
			listDftColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			
			listEx1ColorValueArrays.Add(new float[] {0.85f, 0.31f, 0.36f});			// shirt color	red
			listEx1ColorValueArrays.Add(new float[] {0.975f, 0.975f, 0.975f});			// stripe / badge color	
			listEx1ColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			break;
		case 2:
			listDftColorValueArrays.Add(new float[] {0.46f, 0.58f, 0.16f});			// shirt color	Mitre Green
			listDftColorValueArrays.Add(new float[] {0.925f, 0.275f, 0.16f});			// stripe / badge color	 red
			listDftColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			
			listEx1ColorValueArrays.Add(new float[] {0.05f, 0.478f, 0.717f});			// shirt color	blue
			listEx1ColorValueArrays.Add(new float[] {0.25f, 0.725f, 0.46f});			// stripe / badge color	 green
			listEx1ColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			break;
		case 3:
			listDftColorValueArrays.Add(new float[] {0.26f, 0.56f, 0.85f});			// shirt color	blue
			listDftColorValueArrays.Add(new float[] {0.925f, 0.275f, 0.16f});			// stripe / badge color	 red
			listDftColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});			// helmet: logo stripe color
			listDftColorValueArrays.Add(new float[] {0.89f, 0.865f, 0.87f});			// helmet: border color
			listDftColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			
			listEx1ColorValueArrays.Add(new float[] {0.475f, 0.41f, 0.56f});			// shirt color	purple
			listEx1ColorValueArrays.Add(new float[] {0.25f, 0.725f, 0.46f});			// stripe / badge color	 green
			listEx1ColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});			// helmet: logo stripe color
			listEx1ColorValueArrays.Add(new float[] {0.86f, 0.86f, 0.63f});			// helmet: border color
			listEx1ColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});			// belt color
			break;
		}
	}
	
	/// <summary>
	/// Places the sprites of the chosen set into consecutive slots starting at 0. A value of 0
	/// selects the male set and any other value the female set. Example: a set of three sprites
	/// fills slots 0 to 2 and leaves 3 and 4 empty and disabled.
	/// </summary>
	public void LoadColorableSprites(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		List<Sprite> listSprites = null;
		
	    int lngth = 0;
		
		
		// arms-------------------------------------------------------
		
		if (_maleOrFemale == 0)
			listSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleArms[_chosenBodyUpperInd];
		else
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArms[_chosenBodyUpperInd];

		// Both arm renderers receive the same sprite at the same slot.
		foreach (Sprite _spr in listSprites)
		{
			listRendsArm1[lngth].sprite = _spr;
			listRendsArm2[lngth].sprite = _spr;
			
			listRendsArm1[lngth].enabled = true;
			listRendsArm2[lngth].enabled = true;
			
			lngth++;
		}
		
		
		// body-------------------------------------------------------
		
		lngth = 0;
		
		if (_maleOrFemale == 0)
			listSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleBodies[_chosenBodyUpperInd];
		else
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodies[_chosenBodyUpperInd];

		// Same slot filling for the torso, restarting at slot 0.
		foreach (Sprite _spr in listSprites)
		{
			listRendsBody[lngth].sprite = _spr;
			listRendsBody[lngth].enabled = true;
			lngth++;
		}

		
		// forearms ********************
		
		lngth = 0;
		if (_maleOrFemale == 0)
			listSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArms[_chosenBodyUpperInd];
		else
			listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArms[_chosenBodyUpperInd];

		// Both forearm renderers share each sprite, as the arms do.
		foreach (Sprite _spr in listSprites)
		{
			listRendsForeArm1[lngth].sprite = _spr;
			listRendsForeArm2[lngth].sprite = _spr;
			
			listRendsForeArm1[lngth].enabled = true;
			listRendsForeArm2[lngth].enabled = true;
			
			lngth++;
		}
	}
	
	/// <summary>
	/// Slot 5 of every group gets the one shadow sprite for the chosen body. Both arms share one
	/// shadow sprite, and so do both forearms.
	/// </summary>
	public void LoadShadowSprites(int _chosenBodyUpperInd, int _maleOrFemale)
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
	/// Slot 6 of every group gets the static sprite. No color group includes slot 6, so
	/// ApplyColorValues never tints these renderers.
	/// </summary>
	public void LoadStaticSprites(int _chosenBodyUpperInd, int _maleOrFemale)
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
	/// Decides which renderers share a color. maxGroupsOfPartsSorted is set first because
	/// InitListGroupsOfBodyRends creates that many empty lists to add into. Example: index 3 makes
	/// five groups, so chest, helmet and helmet logo each get their own color while each arm pair
	/// and forearm pair share one. An index outside 0 to 4 leaves the list empty and the count at
	/// its previous value.
	/// </summary>
	public void InitGroupsOfRendsSorted(int _chosenBodyUpperInd)
	{
		listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
		
	    switch (_chosenBodyUpperInd)
        {
		case 0:
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);		// chest
			listGroupsOfRendsSorted[1].Add(listRendsArm1[0]);		// left arm
			listGroupsOfRendsSorted[1].Add(listRendsArm2[0]);		// right arm
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);		// belt
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);	// left fore arm
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);	// right fore arm
			break;
		case 1:
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);		// left arm
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);		// right arm
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);		// chest & belt
			listGroupsOfRendsSorted[1].Add(listRendsArm1[1]);		// left arm badge
			listGroupsOfRendsSorted[1].Add(listRendsArm2[1]);		// right arm badge
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);	// left fore arm
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);	// right fore arm
			break;
		case 2:
			maxGroupsOfPartsSorted = 3;
			InitListGroupsOfBodyRends();
			
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);		// left arm
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);		// right arm
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);		// chest & belt
			listGroupsOfRendsSorted[0].Add(listRendsForeArm1[0]);	// left fore arm
			listGroupsOfRendsSorted[0].Add(listRendsForeArm2[0]);	// right fore arm
			
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);		// "88"
			
			listGroupsOfRendsSorted[2].Add(listRendsForeArm1[1]);	// "88" left
			listGroupsOfRendsSorted[2].Add(listRendsForeArm2[1]);	// "88" right
			break;
		case 3:
			maxGroupsOfPartsSorted = 5;
			InitListGroupsOfBodyRends();
			
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);		// chest
			listGroupsOfRendsSorted[1].Add(listRendsBody[1]);		// helmet
			listGroupsOfRendsSorted[2].Add(listRendsBody[2]);		// helmet logo
			
			listGroupsOfRendsSorted[3].Add(listRendsArm1[0]);		// left arm
			listGroupsOfRendsSorted[3].Add(listRendsArm2[0]);		// right arm
			listGroupsOfRendsSorted[4].Add(listRendsForeArm1[0]);	// left fore arm
			listGroupsOfRendsSorted[4].Add(listRendsForeArm2[0]);	// right fore arm
			break;
		case 4:
			maxGroupsOfPartsSorted = 2;
			InitListGroupsOfBodyRends();
			
			listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);		// left arm
			listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);		// right arm
			listGroupsOfRendsSorted[0].Add(listRendsBody[0]);		// chest & belt
			
			listGroupsOfRendsSorted[0].Add(listRendsBody[1]);		// shirt unicode abstract
			
			listGroupsOfRendsSorted[1].Add(listRendsForeArm1[0]);	// left fore arm
			listGroupsOfRendsSorted[1].Add(listRendsForeArm2[0]);	// right fore arm
			break;
		}
	}
	
	/// <summary>
	/// Relies on the caller setting maxGroupsOfPartsSorted beforehand.
	/// </summary>
	public void InitListGroupsOfBodyRends()
	{
		for (int i = 0; i < maxGroupsOfPartsSorted; i++)
			listGroupsOfRendsSorted.Add (new List<SpriteRenderer>());
	}
	
	/// <summary>
	/// For each color group, reads the saved r, g and b from PlayerPrefs, falling back to the
	/// default arrays. Values of _maleOrFemale other than 0 or 1 add no entries.
	/// </summary>
	public void InitCurrColors(int _chosenBodyUpperInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
			
	    for (int i = 0; i < maxGroupsOfPartsSorted; i++)
		{
			if (_maleOrFemale == 0)
				listCurrentColorValueArrays.Add (new float[] {
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),		// red
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),		// green
					PlayerPrefs.GetFloat("Male" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])		// blue
				});
			else if (_maleOrFemale == 1)
				listCurrentColorValueArrays.Add (new float[] {
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),		// red
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),		// green
					PlayerPrefs.GetFloat("Female" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])		// blue
				});
		}
	}
	
	/// <summary>
	/// The table runs in seven-entry blocks in listGroupsOfRends order: 0–6 body, 7–13 first arm,
	/// 14–20 second arm, 21–27 first forearm, 28–34 second forearm. Within each block the five
	/// colorable slots share a value, followed by the shadow and static slots. Body 3 differs only
	/// at entry 13 (31) and entry 20 (8).
	/// </summary>
	public void SetSortingOrders(int _chosenBodyUpperInd)
	{
		if (_chosenBodyUpperInd == 3)
			listSortingOrders = new List<int>(
				new int[] {29, 29, 29, 29, 29, 	// body			0
						   25, 30, 				// arms			5
						   37, 37, 37, 37, 37, 	// shirt		7
						   25, 31, 				// arm badge	12	big driver sorting order
						   9, 9, 9, 9, 9, 		// shirt inner	14
						   5, 8, 				// forearms		19
						   35, 35, 35, 35, 35,	// inner chest	21
						   25, 36, 				// inner arms	26
						   7, 7, 7, 7, 7,		// belt			28
						   5, 8					// inner forearms	33
			});	
		else
			listSortingOrders = new List<int>(
				new int[] {29, 29, 29, 29, 29, 	// body			0
						   25, 30, 				// arms			5
						   37, 37, 37, 37, 37, 	// shirt		7
						   25, 38, 				// arm badge	12	big driver sorting order
						   9, 9, 9, 9, 9, 		// shirt inner	14
						   5, 10, 				// forearms		19
						   35, 35, 35, 35, 35,	// inner chest	21
						   25, 36, 				// inner arms	26
						   7, 7, 7, 7, 7,		// belt			28
						   5, 8					// inner forearms	33
			});	
			
		int count = 0;
		// Applies only to the position being built, since listGroupsOfRends holds just that
		// position's renderers.
		foreach (List<SpriteRenderer> _list in listGroupsOfRends)
			foreach (SpriteRenderer _rend in _list)
			{
				_rend.sortingOrder = listSortingOrders[count];
				count ++;
			}		
	}



	/// <summary>
	/// Picks the base table the same way SetSortingOrders does. It may then swap in a raised table,
	/// and finally writes the result to every stored position.
	/// </summary>
	public void UpdateSortingOrders()
	{
		if (chosenDriverBodyUpperInd == 3)
			listSortingOrders = new List<int>(
				new int[] {29, 29, 29, 29, 29, 	// body			0
						   25, 30, 				// arms			5
						   37, 37, 37, 37, 37, 	// shirt		7
						   25, 31, 				// arm badge	12	big driver sorting order
						   9, 9, 9, 9, 9, 		// shirt inner	14
						   5, 8, 				// forearms		19
						   35, 35, 35, 35, 35,	// inner chest	21
						   25, 36, 				// inner arms	26
						   7, 7, 7, 7, 7,		// belt			28
						   5, 8					// inner forearms	33
			});	
		else
			listSortingOrders = new List<int>(
				new int[] {29, 29, 29, 29, 29, 	// body			0
						   25, 30, 				// arms			5
						   37, 37, 37, 37, 37, 	// shirt		7
						   25, 38, 				// arm badge	12	big driver sorting order
						   9, 9, 9, 9, 9, 		// shirt inner	14
						   5, 10, 				// forearms		19
						   35, 35, 35, 35, 35,	// inner chest	21
						   25, 36, 				// inner arms	26
						   7, 7, 7, 7, 7,		// belt			28
						   5, 8					// inner forearms	33
			});		
		
		// The raised table applies only for a bicycle with chosenPassengerPosInd 1 or a motorbike
		// with 2; every other case keeps the base table. It lifts only the first arm and first
		// forearm blocks. Example: entries 7 to 11 go from 37 to 67 and entry 13 from 38 to 68 (31
		// to 61 for body 3).
		if (lapTimeManager.heads == 2)				// not the recentFinishingState, that's for results overview image
        {
			if (lapTimeManager.carScript.vehicleType == VehicleType.Bicycle)
            {
				if (lapTimeManager.riderPositions.chosenPassengerPosInd == 1)
				{
					if (chosenDriverBodyUpperInd == 3)
						listSortingOrders = new List<int>(
							new int[] {29, 29, 29, 29, 29, 	// body			0
									   25, 30, 				// arms			5
									   67, 67, 67, 67, 67, 	// shirt		7
									   60, 61, 				// arm badge	12	big driver sorting order
									   9, 9, 9, 9, 9, 		// shirt inner	14
									   5, 8, 				// forearms		19
									   65, 65, 65, 65, 65,	// inner chest	21
									   60, 66, 				// inner arms	26
									   7, 7, 7, 7, 7,		// belt			28
									   5, 8					// inner forearms	33
						});	
					else
						listSortingOrders = new List<int>(
							new int[] {29, 29, 29, 29, 29, 	// body			0
									   25, 30, 				// arms			5
									   67, 67, 67, 67, 67, 	// shirt		7
									   60, 68, 				// arm badge	12	big driver sorting order
									   9, 9, 9, 9, 9, 		// shirt inner	14
									   5, 10, 				// forearms		19
									   65, 65, 65, 65, 65,	// inner chest	21
									   60, 66, 				// inner arms	26
									   7, 7, 7, 7, 7,		// belt			28
									   5, 8					// inner forearms	33
						});	
				}
			}
			else if (lapTimeManager.carScript.vehicleType == VehicleType.Motorbike)
			{
				if (lapTimeManager.riderPositions.chosenPassengerPosInd == 2)
				{
					if (chosenDriverBodyUpperInd == 3)
						listSortingOrders = new List<int>(
							new int[] {29, 29, 29, 29, 29, 	// body			0
									   25, 30, 				// arms			5
									   67, 67, 67, 67, 67, 	// shirt		7
									   60, 61, 				// arm badge	12	big driver sorting order
									   9, 9, 9, 9, 9, 		// shirt inner	14
									   5, 8, 				// forearms		19
									   65, 65, 65, 65, 65,	// inner chest	21
									   60, 66, 				// inner arms	26
									   7, 7, 7, 7, 7,		// belt			28
									   5, 8					// inner forearms	33
						});	
					else
						listSortingOrders = new List<int>(
							new int[] {29, 29, 29, 29, 29, 	// body			0
									   25, 30, 				// arms			5
									   67, 67, 67, 67, 67, 	// shirt		7
									   60, 68, 				// arm badge	12	big driver sorting order
									   9, 9, 9, 9, 9, 		// shirt inner	14
									   5, 10, 				// forearms		19
									   65, 65, 65, 65, 65,	// inner chest	21
									   60, 66, 				// inner arms	26
									   7, 7, 7, 7, 7,		// belt			28
									   5, 8					// inner forearms	33
						});	
				}
			}
		}
			
		// The counter resets per position because every position has the same 35-renderer layout
		// and reads the table from entry 0.
		int count = 0;
		for (int i = 0; i < maxBikerPos; i++)
        {
			foreach (List<SpriteRenderer> _list in listBodyUppersForAllPos[i])
				foreach (SpriteRenderer _rend in _list)
				{
					_rend.sortingOrder = listSortingOrders[count];
					count ++;
				}
				
			count = 0;
		}	
	}



	/// <summary>
	/// Walks the color groups in order. Group k takes the RGB at listCurrentColorValueArrays[k],
	/// with alpha 1 from the three-argument Color constructor. This needs at least as many color
	/// entries as groups.
	/// </summary>
	public void ApplyColorValues()
	{
		int grpInd = 0;
		foreach (List<SpriteRenderer> _list in listGroupsOfRendsSorted)
		{
			foreach (SpriteRenderer _rend in _list)
			{
				_rend.color = new Color (listCurrentColorValueArrays[grpInd][0],
										 listCurrentColorValueArrays[grpInd][1],
										 listCurrentColorValueArrays[grpInd][2]);
			}	
		
			grpInd ++;
		}
	}
	
	/// <summary>
	/// Deactivates the GameObjects of one position. _driverPosInd must be below the number of
	/// positions Init built.
	/// </summary>
	public void DisablePosRend(int _driverPosInd)
	{
		foreach (List<SpriteRenderer> _listRends in listBodyUppersForAllPos[_driverPosInd])
			foreach (SpriteRenderer _rend in _listRends)
				_rend.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Counterpart of DisablePosRend. Sprites, colors and sorting orders set earlier stay as they
	/// were while inactive.
	/// </summary>
	public void EnablePosRend(int _driverPosInd)
	{
		foreach (List<SpriteRenderer> _listRends in listBodyUppersForAllPos[_driverPosInd])
			foreach (SpriteRenderer _rend in _listRends)
				_rend.gameObject.SetActive(true);
	}
}
