/*
 * Builds and recolors a passenger's upper body from layered sprite renderers. Init finds the
 * passenger object by name, collects 35 renderers from five child hierarchies into part lists, and
 * then runs a fixed pipeline: default palettes, sprite loading (colorable, shadow, static),
 * grouping renderers into color groups, loading saved colors from PlayerPrefs, tinting, and
 * assigning sorting orders. UpdateBodyUpper reruns that pipeline for a new body index on the
 * existing renderers. The color-group index is shared by ChangeColor, the Dft/Ex1 presets,
 * UpdatePlayerPrefs and the scale highlight, so all of them need InitGroupsOfRendsSorted to have
 * run for the current body. ScaleToBig enlarges one group, and Update shrinks it back frame by
 * frame before restoring every sorting order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Init or UpdateBodyUpper recreates all of the public lists below, so inspector values in them are
/// replaced at run time.
/// </summary>
[Serializable]
public class PassengerBodyUpperMenu : MonoBehaviour
{
  /// <summary>
  /// Awake overwrites maxVariations and maxRends, so these zeros only hold before Awake runs.
  /// </summary>
  public int              maxVariations = 0;
  public int              maxRends = 0;
  /// <summary>
  /// Holds the number of color groups for the current body index and is set by
  /// InitGroupsOfRendsSorted. InitCurrColors and UpdatePlayerPrefs loop up to it, so the default
  /// palette must hold at least this many triples.
  /// </summary>
  public int              maxGroupsOfPartsSorted = 0;

  /// <summary>
  /// Holds five part lists in the fixed order body, arm1, arm2, forearm1, forearm2, each with seven
  /// renderers by slot: slots 0-4 take colorable sprites, 5 the shadow and 6 the static sprite.
  /// Flattened in this order (part*7+slot), they line up with the 35 entries of listSortingOrders.
  /// </summary>
  public List<List<SpriteRenderer>>   listGroupsOfRends = null;

  // single part of a rider, consists of an array of SpriteRenderers to combine shapes with appropriate shadows for purposes of combining sorting orders. f.ex armsUp 
  public List<SpriteRenderer>         listRendsBody = null;
  /// <summary>
  /// Arm1/Arm2 and ForeArm1/ForeArm2 always receive the same sprites; only their sorting orders
  /// differ, which puts the second limb of each pair behind the body.
  /// </summary>
  public List<SpriteRenderer>         listRendsArm1 = null;
  public List<SpriteRenderer>         listRendsArm2 = null;
  public List<SpriteRenderer>         listRendsForeArm1 = null;
  public List<SpriteRenderer>         listRendsForeArm2 = null;

  // list of lists for sorting layers sake
  public List<List<SpriteRenderer>>   listGroupsOfRendsSorted = null;

  /// <summary>
  /// Holds one RGB triple per color group, indexed like listGroupsOfRendsSorted. The default set
  /// seeds the saved colors, and the Ex1 set is an alternate preset of the same length.
  /// </summary>
  public List<float[]>                listDftColorValueArrays = null;
  public List<float[]>                listEx1ColorValueArrays = null;
  /// <summary>
  /// Holds the colors in effect after PlayerPrefs are loaded. ChangeColor does not write back here,
  /// so after edits the live color sits only on the renderers.
  /// </summary>
  public List<float[]>                listCurrentColorValueArrays = null;

  /// <summary>
  /// Holds 35 orders, one per renderer of listGroupsOfRends in flattened order; ScaleToNormal
  /// restores every order from it.
  /// </summary>
  public List<int>                    listSortingOrders = null;

  /// <summary>
  /// Stores the last color applied by ChangeColor, shared by all groups. -1 lies outside the 0-1
  /// component range, so the first call with ordinary components applies.
  /// </summary>
  private float                       prevCompValueRed = -1f;
  private float                       prevCompValueGreen = -1f;
  private float                       prevCompValueBlue = -1f;



  //-----
  public Transform    passenger = null;
  /// <summary>
  /// ScaleToBig sets the enlargement factor and the per-frame shrink step; ScaleToNormal uses them
  /// as the upper clamp bound and the decrement.
  /// </summary>
  public float        scale = 0f;
  public float        speed = 0f;


  /// <summary>
  /// Records the highlighted group's sorting orders before ScaleToBig raises them; ScaleToNormal
  /// restores orders from listSortingOrders, not from this list.
  /// </summary>
  public List<int>    listCurrentBikerRendBodyGroupSortingOrders = null;
  /// <summary>
  /// Holds the color-group index being highlighted; Update passes it to ScaleToNormal while
  /// scaledToBig is true.
  /// </summary>
  public int          currentBodyPartInd = 0;
  public bool         scaledToBig = false;

  /// <summary>
  /// ListAllBodyRends uses the literal 7 rather than maxRends, so changing this field alone does
  /// not change how many slots are read.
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
  /// Does nothing when the given passenger is inactive in the hierarchy; otherwise the renderers
  /// come from the scene object named PassengerPos0, not from _passenger. GameObject.Find returns
  /// null when no active object has that name, and reading transform would then throw. InitRends
  /// must come before InitColors because every later step indexes the part lists it fills.
  /// </summary>
  public virtual void Init(int _chosenCarInd, int _heads, int _chosenBodyUpperInd, GameObject _passenger, int _maleOrFemale)
  {
    if (!_passenger.activeInHierarchy) return;

    passenger = GameObject.Find("PassengerPos0").transform;

    InitRends();

    InitColors(_chosenCarInd, _chosenBodyUpperInd, _maleOrFemale); 
  }

  /// <summary>
  /// Creates fresh part lists and registers them in listGroupsOfRends in the order every flattened
  /// index in this class assumes; reordering these Add calls would shift sorting orders onto the
  /// wrong parts.
  /// </summary>
  public virtual void InitRends()
  {
    listGroupsOfRends = new List<List<SpriteRenderer>>();

    listRendsBody = new List<SpriteRenderer>();
    listRendsArm1 = new List<SpriteRenderer>();
    listRendsArm2 = new List<SpriteRenderer>();
    listRendsForeArm1 = new List<SpriteRenderer>();
    listRendsForeArm2 = new List<SpriteRenderer>();

    listGroupsOfRends.Add(listRendsBody);
    listGroupsOfRends.Add(listRendsArm1);
    listGroupsOfRends.Add(listRendsArm2);
    listGroupsOfRends.Add(listRendsForeArm1);
    listGroupsOfRends.Add(listRendsForeArm2);

    ListAllBodyRends();
  }

  /// <summary>
  /// Child 0 of the passenger is skipped: part i comes from child i+1, and slot j from that child's
  /// j-th child, so arm2 slot 5 is passenger.GetChild(3).GetChild(5). Each renderer starts blank
  /// and disabled, so only slots later given a sprite are shown. Calling this again without
  /// InitRends appends another 35 entries, more than listSortingOrders holds.
  /// </summary>
  public virtual void ListAllBodyRends()
  {
    SpriteRenderer temp = null;
    
    for (int i = 0; i < listGroupsOfRends.Count; i++)
    {
      for (int j = 0; j < 7; j++)
      {
        temp = (SpriteRenderer)passenger.GetChild(1 + i).transform.GetChild(j).GetComponent(typeof(SpriteRenderer));

        temp.sprite = null;
        temp.enabled = false;

        listGroupsOfRends[i].Add(temp);
      }
    }
  }

  /// <summary>
  /// The sprite loads run in the order colorable, shadow, static, so slots 5 and 6 end up with
  /// shadow and static sprites. Grouping must come before InitCurrColors and ApplyColorValues,
  /// which both rely on the groups and on maxGroupsOfPartsSorted.
  /// </summary>
  public virtual void InitColors (int _chosenCarInd, int _chosenBodyUpperInd, int _maleOrFemale)
  {
    // 1) update dft colors
    UpdateDftColors(_chosenBodyUpperInd);

    // 2) update sprites of each rend in listGroups
    // sprites of forelegs, hands and bodies
    LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);
    
    // 2a) update shadows
    // and other stuff
    LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
    
    // 2b) update statics
    LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);

    // 3) update listGroupOfRendsSorted AND colors
    InitGroupsOfRendsSorted(_chosenBodyUpperInd);
    InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);
    
    // 4) apply
    ApplyColorValues();
    
    // 5)   sorting order trial
    SetSortingOrders(_chosenCarInd, _chosenBodyUpperInd);
  }

  /// <summary>
  /// Supplies three triples for body indices 0-2 and five for index 3, matching the group counts
  /// InitGroupsOfRendsSorted sets for those indices; any other index leaves both lists empty.
  /// </summary>
  public virtual void UpdateDftColors(int _chosenBodyUpperInd)
  {
    listDftColorValueArrays = new List<float[]>();
    listEx1ColorValueArrays = new List<float[]>();
    
    switch (_chosenBodyUpperInd)
    {
      case 0:
        
        listDftColorValueArrays.Add(new float[3] { 0.140f, 0.478f, 0.717f });
        listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
        listDftColorValueArrays.Add(new float[3] { 0.140f, 0.478f, 0.717f });

        listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
        listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
        listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.55f, 0.24f });
        break;

      case 1:
        listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
        listDftColorValueArrays.Add(new float[3] { 0.250f, 0.250f, 0.250f });
        listDftColorValueArrays.Add(new float[3] { 0.925f, 0.750f, 0.700f });
        
        listEx1ColorValueArrays.Add(new float[3] { 0.85f, 0.31f, 0.36f });
        listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
        listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.750f, 0.700f });
        break;
      
      case 2:
        listDftColorValueArrays.Add(new float[3] { 0.460f, 0.580f, 0.160f });
        listDftColorValueArrays.Add(new float[3] { 0.925f, 0.275f, 0.160f });
        listDftColorValueArrays.Add(new float[3] { 0.925f, 0.750f, 0.700f });
        
        listEx1ColorValueArrays.Add(new float[3] { 0.05f, 0.478f, 0.717f });
        listEx1ColorValueArrays.Add(new float[3] { 0.25f, 0.7250f, 0.46f });
        listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
        break;
      
      case 3:
        listDftColorValueArrays.Add(new float[3] { 0.260f, 0.560f, 0.850f });
        listDftColorValueArrays.Add(new float[3] { 0.925f, 0.275f, 0.160f });
        listDftColorValueArrays.Add(new float[3] { 0.900f, 0.900f, 0.900f });
        listDftColorValueArrays.Add(new float[3] { 0.890f, 0.865f, 0.870f });
        listDftColorValueArrays.Add(new float[3] { 0.925f, 0.750f, 0.700f });
        
        listEx1ColorValueArrays.Add(new float[3] { 0.475f, 0.410f, 0.560f });
        listEx1ColorValueArrays.Add(new float[3] { 0.25f, 0.7250f, 0.46f });
        listEx1ColorValueArrays.Add(new float[3] { 0.90f, 0.90f, 0.90f });
        listEx1ColorValueArrays.Add(new float[3] { 0.86f, 0.860f, 0.630f });
        listEx1ColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
        break;
    }
  }

  /// <summary>
  /// Copies the i-th sprite of the chosen list into slot i of each part and enables it, doing arms,
  /// then body, then forearms. Slots past the list's length keep their previous blank state.
  /// _maleOrFemale 0 reads ResourceSprites and any other value reads ResourceSpritesRiderFemale.
  /// Each list must hold at most seven sprites to fit the part's slots.
  /// </summary>
  public virtual void LoadColorableSprites(int _chosenBodyUpperInd, int _maleOrFemale)
  {
    //  assign appropriate sprites to the arm regions of passenger's body from resources
    List<Sprite> tempListSprites = null;

    int i = 0;
    
    if (_maleOrFemale == 0) 
      tempListSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleArms[_chosenBodyUpperInd];
    else
      tempListSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArms[_chosenBodyUpperInd];
    
    foreach (Sprite tempSpr in tempListSprites)
    {
      // Each sprite goes to both limbs of the pair, at the same slot.
      listRendsArm1[i].sprite = tempSpr;
      listRendsArm2[i].sprite = tempSpr;
      
      listRendsArm1[i].enabled = true;
      listRendsArm2[i].enabled = true;
      
      i++;
    }

    // ---

    i = 0;
    
    //  assign appropriate sprites to the body region of passenger's body from resources
    if (_maleOrFemale == 0) 
      tempListSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleBodies[_chosenBodyUpperInd];
    else
      tempListSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodies[_chosenBodyUpperInd];

    foreach (Sprite tempSpr in tempListSprites)
    {
      listRendsBody[i].sprite = tempSpr;
      
      listRendsBody[i].enabled = true;

      i++;
    }

    // ---

    i = 0;

    //  assign appropriate sprites to the foreArm regions of passenger's body from resources
    if (_maleOrFemale == 0) 
      tempListSprites = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArms[_chosenBodyUpperInd];
    else
      tempListSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArms[_chosenBodyUpperInd];

    foreach (Sprite tempSpr in tempListSprites)
    {
      listRendsForeArm1[i].sprite = tempSpr;
      listRendsForeArm2[i].sprite = tempSpr;
      
      listRendsForeArm1[i].enabled = true;
      listRendsForeArm2[i].enabled = true;

      i++;
    }
  }

  /// <summary>
  /// Gives slot 5 of every part the shadow sprite for the chosen body; each arm and forearm pair
  /// shares one shadow sprite. SetSortingOrders gives slot 5 a lower order than slots 0-4 of the
  /// same part (body 45 versus 49), so shadows draw beneath their part.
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
  /// Gives slot 6 the static sprite. No color group includes slot 6, so the tinting methods never
  /// recolor it, and in most parts its order is one above slots 0-4 (body 50 versus 49).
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
  /// Defines the color groups for each body index: every renderer added to group g is tinted with
  /// triple g, and g is the index used by ChangeColor, the presets, the PlayerPrefs keys and
  /// ScaleToBig. Only slots 0-2 are grouped. An index outside 0-4 leaves the list empty while
  /// maxGroupsOfPartsSorted keeps its previous value.
  /// </summary>
  public virtual void InitGroupsOfRendsSorted (int _chosenBodyUpperInd)
  {
    listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
    
    switch (_chosenBodyUpperInd)
    {
      case 0:
        // The count is set first so that InitListGroupsOfBodyRends creates the empty groups the
        // indexed Adds below write into.
        maxGroupsOfPartsSorted = 3;
        InitListGroupsOfBodyRends();
        
        listGroupsOfRendsSorted[0].Add(listRendsBody[0]);         // 4  
        
        listGroupsOfRendsSorted[1].Add(listRendsArm1[0]);         // 1
        listGroupsOfRendsSorted[1].Add(listRendsArm2[0]);
        // Body slot 1 shares the arms' color here, so recoloring group 1 also recolors it.
        listGroupsOfRendsSorted[1].Add(listRendsBody[1]);         // 5
        
        listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);     // 2
        listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
        
        break;
      
      case 1:
        maxGroupsOfPartsSorted = 3;
        InitListGroupsOfBodyRends();

        listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);         // 1 
        listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
        listGroupsOfRendsSorted[0].Add(listRendsBody[0]);         // 4
        
        listGroupsOfRendsSorted[1].Add(listRendsArm1[1]);         // 5
        listGroupsOfRendsSorted[1].Add(listRendsArm2[1]);
        
        listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);     // 2
        listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
        
        break;
      
      case 2:
        maxGroupsOfPartsSorted = 3;
        InitListGroupsOfBodyRends();

        // In this layout, arms, body slot 0 and forearms all share group 0's color.
        listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);         // 1
        listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
        listGroupsOfRendsSorted[0].Add(listRendsBody[0]);         // 4
        listGroupsOfRendsSorted[0].Add(listRendsForeArm1[0]);     // 2
        listGroupsOfRendsSorted[0].Add(listRendsForeArm2[0]);
        
        listGroupsOfRendsSorted[1].Add(listRendsBody[1]);         // 5
        
        listGroupsOfRendsSorted[2].Add(listRendsForeArm1[1]);     // 6
        listGroupsOfRendsSorted[2].Add(listRendsForeArm2[1]);
        
        break;
      
      case 3:
        maxGroupsOfPartsSorted = 5;
        InitListGroupsOfBodyRends();
        
        listGroupsOfRendsSorted[0].Add(listRendsBody[0]);         // 4   
        
        listGroupsOfRendsSorted[1].Add(listRendsBody[1]);         // 8
        
        listGroupsOfRendsSorted[2].Add(listRendsBody[2]);         // 9
        
        listGroupsOfRendsSorted[3].Add(listRendsArm1[0]);         // 1
        listGroupsOfRendsSorted[3].Add(listRendsArm2[0]);
        
        listGroupsOfRendsSorted[4].Add(listRendsForeArm1[0]);     // 2
        listGroupsOfRendsSorted[4].Add(listRendsForeArm2[0]);
        
        break;
      
      case 4:
        maxGroupsOfPartsSorted = 2;
        InitListGroupsOfBodyRends();

        // This layout has two groups only, and group 0 spans both arms and body slots 0 and 1.
        listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);         // 1 
        listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
        listGroupsOfRendsSorted[0].Add(listRendsBody[0]);         // 4
        listGroupsOfRendsSorted[0].Add(listRendsBody[1]);         // 3 - the sash
        
        listGroupsOfRendsSorted[1].Add(listRendsForeArm1[0]);     // 2
        listGroupsOfRendsSorted[1].Add(listRendsForeArm2[0]);
        
        break;
    }
  }

  /// <summary>
  /// Appends rather than replaces, so it relies on InitGroupsOfRendsSorted having just created an
  /// empty list.
  /// </summary>
  public virtual void InitListGroupsOfBodyRends()
  {
    for (int i = 0; i < maxGroupsOfPartsSorted; i++)
    {
      listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
    }
  }

  /// <summary>
  /// Builds each group's current color from PlayerPrefs, with the default triple as the fallback
  /// for each component. For example, male, body 2, group 1, red reads key
  /// MalePassengerBodyUpperInd2GroupInd1ColorComp:r with default 0.925. These keys must stay
  /// identical to the ones UpdatePlayerPrefs writes, and only _maleOrFemale values 0 and 1 add
  /// entries.
  /// </summary>
  public virtual void InitCurrColors (int _chosenBodyUpperInd, int _maleOrFemale)
  {
    listCurrentColorValueArrays = new List<float[]>();

    for (int i = 0; i < maxGroupsOfPartsSorted; i++)
    {
      if (_maleOrFemale == 0)
        listCurrentColorValueArrays.Add(new float[3] { PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
          PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
          PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
      else if (_maleOrFemale == 1)
        listCurrentColorValueArrays.Add(new float[3] { PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
          PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
          PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
    }
  }

  /// <summary>
  /// Runs the same pipeline as InitColors to switch bodies on existing renderers, after first
  /// calling NullifyAllBodyRends so slots the new body does not fill show no sprite. InitRends must
  /// already have run.
  /// </summary>
  public virtual void UpdateBodyUpper (int _chosenCarInd, int _chosenBodyUpperInd, int _maleOrFemale)
  {    
    // 1) update dft colors
    UpdateDftColors(_chosenBodyUpperInd);
    
    // 2) update sprites of each rend in listGroups
    // null everything
    NullifyAllBodyRends();
    
    // sprites of forelegs, hands and bodies
    LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);

    // 2a) update shadows
    // and other stuff
    LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
    
    // 2b) update statics
    LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);

    // 3) update listGroupOfRendsSorted AND colors
    InitGroupsOfRendsSorted(_chosenBodyUpperInd);
    InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);
    
    // 4) apply
    ApplyColorValues();
    
    // 5)   sorting order trial
    SetSortingOrders(_chosenCarInd, _chosenBodyUpperInd);
  }

  /// <summary>
  /// Rows of seven follow listGroupsOfRends, and 20 is added to each value. Body slots 0-4 end at
  /// 49, arm1 at 57, arm2 at 29, forearm1 at 55 and forearm2 at 27, which puts arm2 and forearm2
  /// behind the body and the others in front. Body index 3 differs only in arm1's static slot, 51
  /// instead of 58, below that arm's colorable slots. The renderer total must not exceed 35.
  /// </summary>
  public virtual void SetSortingOrders (int _chosenCarInd, int _chosenBodyUpperInd)
  {
    if (_chosenBodyUpperInd == 3)
    {
      listSortingOrders = new List<int>() 
      { 
        29, 29, 29, 29, 29, 25, 30, 
        37, 37, 37, 37, 37, 25, 31, 
         9,  9,  9,  9,  9,  5, 10, 
        35, 35, 35, 35, 35, 25, 36, 
         7,  7,  7,  7,  7,  5,  8 
      };
      
      for (int i = 0; i < listSortingOrders.Count; i++)
        listSortingOrders[i] += 20;
    }
    else
    {
      listSortingOrders = new List<int>() 
      { 
        29, 29, 29, 29, 29, 25, 30, 
        37, 37, 37, 37, 37, 25, 38, 
         9,  9,  9,  9,  9,  5, 10, 
        35, 35, 35, 35, 35, 25, 36, 
         7,  7,  7,  7,  7,  5,  8 
      };
      
      for (int i = 0; i < listSortingOrders.Count; i++)
        listSortingOrders[i] += 20;
    }
    
    // ind walks the flattened renderer order; for example, forearm1 slot 5 is index 3*7+5 = 26,
    // which holds 25+20 = 45.
    int ind = 0;

    foreach (List<SpriteRenderer> tempList in listGroupsOfRends)
    {
      foreach (SpriteRenderer tempRend in tempList)
      {
        tempRend.sortingOrder = listSortingOrders[ind];
        ind++;
      }
    }
  }

  /// <summary>
  /// For car indices 9-14, 18-20 and 26 with body index 1-4, swaps the body shadow (body slot 5)
  /// for the sprite at Resources path Bodies/Body&lt;n&gt;/Extras/Shadow-0b; other combinations
  /// leave it unchanged. The four switches differ only in the body index they test, so at most one
  /// load happens. InitColors and UpdateBodyUpper do not call this method, and their
  /// LoadShadowSprites overwrites slot 5, so it has to run after them.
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
          listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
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
          listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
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
          listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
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
          listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyUpperInd + "/Extras/Shadow-0b", typeof(Sprite));
        break;
    }
  }

  /// <summary>
  /// Clears the sprite in every registered renderer but leaves enabled flags, colors and sorting
  /// orders as they were.
  /// </summary>
  public virtual void NullifyAllBodyRends()
  {
    foreach (List<SpriteRenderer> listRends in listGroupsOfRends)
    {
      foreach (SpriteRenderer tempRend in listRends)
      {
        tempRend.sprite = null;
      }
    }
  }

  /// <summary>
  /// counter advances once per group, not per renderer, so every renderer in group g takes triple g
  /// with full alpha. listCurrentColorValueArrays needs at least as many entries as there are
  /// groups.
  /// </summary>
  public virtual void ApplyColorValues()
  {
    int counter = 0;
    
    foreach (List<SpriteRenderer> tempRends in listGroupsOfRendsSorted)
    {
      foreach (SpriteRenderer tempRend in tempRends)
      {
        tempRend.color = new Color( listCurrentColorValueArrays[counter][0],
                                    listCurrentColorValueArrays[counter][1],
                                    listCurrentColorValueArrays[counter][2], 1f);
      }
      
      counter++;
    }
  }

  /// <summary>
  /// Tints every renderer of one color group, skipping the work when the triple equals the last one
  /// passed. The cache is shared across groups, so calling for another group with the same triple
  /// as the previous call changes nothing. It updates neither the current color list nor
  /// PlayerPrefs; UpdatePlayerPrefs later reads the renderer colors instead.
  /// </summary>
  public virtual void ChangeColor (int _currentXPartInd,
                          float _compValueRed, float _compValueGreen, float _compValueBlue)
  {
    if (_compValueRed != prevCompValueRed ||
        _compValueGreen != prevCompValueGreen ||
        _compValueBlue != prevCompValueBlue)
    {
      prevCompValueRed = _compValueRed;
      prevCompValueGreen = _compValueGreen;
      prevCompValueBlue = _compValueBlue;

      Color tempColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1f);
      
      foreach (SpriteRenderer tempRend in listGroupsOfRendsSorted[_currentXPartInd])
      {
        tempRend.color = tempColor;
      }
    }
  }

  /// <summary>
  /// Applies the default palette group by group, as ApplyColorValues does; the current color list,
  /// the ChangeColor cache and PlayerPrefs stay untouched.
  /// </summary>
  public virtual void SetColorsToDft()
  {
    int counter = 0;
    
    foreach (List<SpriteRenderer> tempRends in listGroupsOfRendsSorted)
    {
      foreach (SpriteRenderer tempRend in tempRends)
      {
        tempRend.color = new Color( listDftColorValueArrays[counter][0],
                                    listDftColorValueArrays[counter][1],
                                    listDftColorValueArrays[counter][2], 1f);
      }
      
      counter++;
    }
  }

  /// <summary>
  /// Works like SetColorsToDft but uses the Ex1 palette, which matches the default palette's length
  /// for each body index 0-3.
  /// </summary>
  public virtual void SetColorsToEx1()
  {
    int counter = 0;
    
    foreach (List<SpriteRenderer> tempRends in listGroupsOfRendsSorted)
    {
      foreach (SpriteRenderer tempRend in tempRends)
      {
        tempRend.color = new Color( listEx1ColorValueArrays[counter][0],
                                    listEx1ColorValueArrays[counter][1],
                                    listEx1ColorValueArrays[counter][2], 1f);
      }
      
      counter++;
    }
  }

  /// <summary>
  /// Saves each group's color from its first renderer, so every group needs at least one renderer,
  /// and all renderers in a group are taken to share that color; the keys match InitCurrColors. It
  /// then stores the chosen body index under a male or female key, and _maleOrFemale values other
  /// than 0 or 1 write nothing.
  /// </summary>
  public virtual void UpdatePlayerPrefs(int _chosenBodyUpperInd, int _maleOrFemale)
  {
    for (int i = 0; i < maxGroupsOfPartsSorted; i++)
    {
      if (_maleOrFemale == 0)
      {
        PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
        PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
        PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
      }
      else if (_maleOrFemale == 1)
      {
        PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
        PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
        PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
      }
    }

    if (_maleOrFemale == 0)
      PlayerPrefs.SetInt("ChosenPassengerBodyUpperInd", _chosenBodyUpperInd);
    else if (_maleOrFemale == 1)
      PlayerPrefs.SetInt("ChosenFemalePassengerBodyUpperInd", _chosenBodyUpperInd);
  }

  /// <summary>
  /// Highlights one color group: it records the group's sorting orders, raises each by 100 so the
  /// group draws above every other part (base orders top out at 58), and sets x and y scale to 1.5
  /// with z unchanged. Setting scaledToBig makes later Update calls shrink the group back.
  /// </summary>
  public virtual void ScaleToBig (int _currentBodyPartInd)
  {
      scale = 1.5f;
      speed = 0.1f;

    currentBodyPartInd = _currentBodyPartInd;
    scaledToBig = true;

    listCurrentBikerRendBodyGroupSortingOrders = new List<int>();

    foreach (SpriteRenderer tempRend in listGroupsOfRendsSorted[_currentBodyPartInd])
    {
      listCurrentBikerRendBodyGroupSortingOrders.Add(tempRend.sortingOrder);
    }
    
    foreach (SpriteRenderer tempRend in listGroupsOfRendsSorted[_currentBodyPartInd])
    {
      tempRend.sortingOrder += 100;
      
      tempRend.transform.localScale = new Vector3(scale, tempRend.transform.localScale.y, tempRend.transform.localScale.z);
      tempRend.transform.localScale = new Vector3(tempRend.transform.localScale.x, scale, tempRend.transform.localScale.z);
    }
  }

  /// <summary>
  /// Runs each frame while scaledToBig is set. While the group's first renderer is wider than 1, x
  /// and y drop by speed, clamped to [1, scale], so 1.5 goes 1.4, 1.3, 1.2, 1.1, 1.0 over about
  /// five frames. Once the width reaches 1, the next call resets all 35 sorting orders from
  /// listSortingOrders, which undoes the +100, and clears scaledToBig.
  /// </summary>
  public virtual void ScaleToNormal (int _currentBodyPartInd)
  {
    if (listGroupsOfRendsSorted[_currentBodyPartInd][0].transform.localScale.x > 1f)
    {
      foreach (SpriteRenderer tempRend in listGroupsOfRendsSorted[_currentBodyPartInd])
      {
        tempRend.transform.localScale = new Vector3(Mathf.Clamp(tempRend.transform.localScale.x - speed, 
                                                                1f, 
                                                                scale), 
                                                    tempRend.transform.localScale.y,
                                                    tempRend.transform.localScale.z);

        tempRend.transform.localScale = new Vector3(tempRend.transform.localScale.x, 
                                                    Mathf.Clamp(tempRend.transform.localScale.y - speed, 
                                                                1f, 
                                                                scale),
                                                    tempRend.transform.localScale.z);
      }
    }
    else
    {
      int count = 0;
      
      foreach (List<SpriteRenderer> tempListRend in listGroupsOfRends)
      {
        foreach (SpriteRenderer tempRend in tempListRend)
        {
          tempRend.sortingOrder = listSortingOrders[count];
          
          count++;
        }
      }
      
      scaledToBig = false;
    }
  }

  /// <summary>
  /// Runs the shrink animation only while a group is highlighted and does nothing otherwise.
  /// </summary>
  public virtual void Update()
  {
    if (scaledToBig)
      ScaleToNormal(currentBodyPartInd);
  }
}
