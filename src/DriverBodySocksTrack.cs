/*
 * Builds, for each biker position in the scene, ten sprite renderers (thighs, shins, their shadows
 * and two socks), parents them under that position's leg bones, loads their sprites and tints them
 * from colours saved in PlayerPrefs. Init reads the skin tint, then calls InitBodySocks once per
 * position; that runs InitRends (create and group renderers) and then InitColors (default colours,
 * saved colours, sprites, tint). The per-position fields are overwritten on every pass, so after
 * Init they describe only the last position built, while listBodySocksForAllPos keeps every
 * position's renderers. EnablePosRend and DisablePosRend show or hide one whole position.
 */
using UnityEngine;
using System.Collections.Generic; //--Needed for Lists

[System.Serializable]
public class DriverBodySocksTrack : MonoBehaviour {

  /// <summary>
  /// Number of colour groups, which bounds the loop in InitCurrColors; every case of InitDftColors
  /// sets it to 1, and an index outside 0-3 leaves it unchanged.
  /// </summary>
  public int maxGroupsOfPartsSorted;

  /// <summary>
  /// One entry per biker position index, each holding that position's ten renderers in the order
  /// they are added to listRends.
  /// </summary>
  public List<List<SpriteRenderer>> listBodySocksForAllPos;

  /// <summary>
  /// Renderers of the position built most recently; InitRends assigns a new list each time, so
  /// every list stored in listBodySocksForAllPos is a separate object.
  /// </summary>
  public List<SpriteRenderer> listRends;
  /// <summary>
  /// Parallel lists indexed by colour group k, each array holding r, g, b components; the default
  /// arrays are the fallbacks InitCurrColors uses when no colour is saved.
  /// </summary>
  public List<float[]> listDftColorValueArrays;
  public List<float[]> listEx1ColorValueArrays;
  public List<float[]> listCurrentColorValueArrays;

  public Transform shin1, shin2, thigh1, thigh2;

  public List<List<SpriteRenderer>> listGroupsOfRendsSorted; //--index-0--> back parts; index-1--> front parts

  /// <summary>
  /// Holds one group tied to the chosen index's colour: the four leg renderers for index 0, the two
  /// socks for any other index.
  /// </summary>
  public List<List<SpriteRenderer>> listGroupsOfRendsSortedColorable;

  //--CHASSISDRIVERTHIGH1&2--
  public SpriteRenderer thigh1Rend;
  public SpriteRenderer thigh1ShadowRend;
  public SpriteRenderer thigh2Rend;
  public SpriteRenderer thigh2ShadowRend;

  //--CHASSISDRIVERSHIN1&2--
  public SpriteRenderer shin1Rend;
  public SpriteRenderer shin1ShadowRend;
  public SpriteRenderer shin2Rend;
  public SpriteRenderer shin2ShadowRend;

  //--SOCKS--
  public SpriteRenderer sock1Rend;
  public SpriteRenderer sock2Rend;

  /// <summary>
  /// Read from the key for BodySocksInd 0 and PartInd 0, the same key InitCurrColors reads for
  /// index 0, so the legs show the saved skin colour even when a sock set is chosen.
  /// </summary>
  public float[] dftSkinArrayColorValues;

  public virtual void Awake() {

  }

  public virtual void Start() {

  }

  /// <summary>
  /// A _maleOrFemale of 0 uses the "Male" key prefix and 1 uses "Female"; any other value leaves
  /// dftSkinArrayColorValues unchanged.
  /// </summary>
  public virtual void Init(int _chosenBodySocksInd, int _maleOrFemale, VehicleType _vehicleType, int _maxBikerPos) {

    if(_maleOrFemale == 0) {

      // Concatenation gives keys such as "MaleBodySocksInd0PartInd0ColorComp:r"; a missing key
      // falls back to 0.925, 0.75, 0.7, which matches the case 0 defaults in InitDftColors.
      dftSkinArrayColorValues = new float[]
      {PlayerPrefs.GetFloat("Male" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f),
       PlayerPrefs.GetFloat("Male" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f),
        PlayerPrefs.GetFloat("Male" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f)};

    } else if(_maleOrFemale == 1) {

      dftSkinArrayColorValues = new float[]
      {PlayerPrefs.GetFloat("Female" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f),
       PlayerPrefs.GetFloat("Female" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f),
        PlayerPrefs.GetFloat("Female" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f)};

    }

    // A new list on each Init, so renderers created by an earlier Init are no longer tracked here.
    listBodySocksForAllPos = new List<List<SpriteRenderer>>();

    // Each pass creates new GameObjects under "BikerPos" + k; with _maxBikerPos 3, positions 0, 1
    // and 2 are built.
    for(int k = 0; k < _maxBikerPos; ++k) {

      listBodySocksForAllPos.Add(InitBodySocks(_chosenBodySocksInd, k, _maleOrFemale));

    }

    // Starts at 1 so position 0 stays visible; with _maxBikerPos 1 the loop body never runs.
    for(int k = 1; k < _maxBikerPos; ++k) {

      foreach(SpriteRenderer spRend in listBodySocksForAllPos[k]) {

        spRend.gameObject.SetActive(false);

      }

    }

  }

  /// <summary>
  /// Returns the list InitRends has just assigned, so the caller captures this position's renderers
  /// before the next call replaces the field.
  /// </summary>
  public virtual List<SpriteRenderer> InitBodySocks(int _chosenBodySocksInd, int _posInd, int _maleOrFemale) {

    // InitRends must run first, because the colour and sprite steps write to the renderer fields
    // and groups it sets.
    InitRends(_posInd, _chosenBodySocksInd);
    InitColors(_chosenBodySocksInd, _maleOrFemale);

    return(listRends);

  }

  public virtual void InitRends(int _posInd, int _chosenBodySocksInd) {

    // Needs an active object named "BikerPos" + _posInd with children Shin1, Shin2, Thigh1 and
    // Thigh2, each having a first child with a SpriteRenderer; GameObject.Find returns null
    // otherwise and .transform then throws.
    Transform mainTransParentGO = GameObject.Find("BikerPos" + _posInd).transform;
    shin1 = mainTransParentGO.Find("Shin1");
    shin2 = mainTransParentGO.Find("Shin2");
    thigh1 = mainTransParentGO.Find("Thigh1");
    thigh2 = mainTransParentGO.Find("Thigh2");

    listRends = new List<SpriteRenderer>();

    GameObject tempBodyPartGO;

    // Each part gets a new GameObject with a SpriteRenderer, parented to a bone with zero local
    // position and rotation so it follows the bone exactly.
    tempBodyPartGO = new GameObject("sockThigh1");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = thigh1.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    thigh1Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    // Drawn 3 below the bone's first-child renderer, i.e. behind it: a child order of 10 gives 7.
    thigh1Rend.sortingOrder = thigh1.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder - 3;

    tempBodyPartGO = new GameObject("sockThigh1Shadow");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = thigh1.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    thigh1ShadowRend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    // Shadow orders are fixed (20 for limb 1, 1 for limb 2), whatever the bones' own orders are.
    thigh1ShadowRend.sortingOrder = 20;

    tempBodyPartGO = new GameObject("sockThigh2");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = thigh2.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    thigh2Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    thigh2Rend.sortingOrder = thigh2.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder - 3;

    tempBodyPartGO = new GameObject("sockThigh2Shadow");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = thigh2.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    thigh2ShadowRend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    thigh2ShadowRend.sortingOrder = 1;

    tempBodyPartGO = new GameObject("sockShin1");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin1.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    shin1Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    shin1Rend.sortingOrder = shin1.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder - 3;

    tempBodyPartGO = new GameObject("sockShin1Shadow");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin1.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    shin1ShadowRend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    shin1ShadowRend.sortingOrder = 20;

    tempBodyPartGO = new GameObject("sockShin2");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin2.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    shin2Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    shin2Rend.sortingOrder = shin2.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder - 3;

    tempBodyPartGO = new GameObject("sockShin2Shadow");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin2.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    shin2ShadowRend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    shin2ShadowRend.sortingOrder = 1;

    tempBodyPartGO = new GameObject("sock1");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin1.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    sock1Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    // One above its shin renderer: with the shin's child at 10, shin1Rend is 7 and sock1Rend 8,
    // still behind the child at 10.
    sock1Rend.sortingOrder = shin1Rend.sortingOrder + 1;

    tempBodyPartGO = new GameObject("sock2");
    tempBodyPartGO.AddComponent(typeof(SpriteRenderer));
    tempBodyPartGO.transform.parent = shin2.transform;
    tempBodyPartGO.transform.localPosition = Vector3.zero;
    tempBodyPartGO.transform.localRotation = Quaternion.identity;
    sock2Rend = (SpriteRenderer)tempBodyPartGO.GetComponent(typeof(SpriteRenderer));
    sock2Rend.sortingOrder = shin2Rend.sortingOrder + 1;

    // Order stored for this position; EnablePosRend and DisablePosRend go through all ten, shadows
    // included.
    listRends.Add(thigh1Rend);
    listRends.Add(thigh1ShadowRend);
    listRends.Add(thigh2Rend);
    listRends.Add(thigh2ShadowRend);
    listRends.Add(shin1Rend);
    listRends.Add(shin1ShadowRend);
    listRends.Add(shin2Rend);
    listRends.Add(shin2ShadowRend);
    listRends.Add(sock1Rend);
    listRends.Add(sock2Rend);

    // The groups reference the renderers created above, so this has to come after they are
    // assigned.
    InitListGroupsOfBodyRends(_chosenBodySocksInd);

  }

  /// <summary>
  /// Shadows go into neither group, so ApplyColors never tints them.
  /// </summary>
  public virtual void InitListGroupsOfBodyRends(int _chosenBodySocksInd) {

    listGroupsOfRendsSorted = new List<List<SpriteRenderer>>(); //--listGroupsOfRendsSorted: index-0--> back parts; index-1--> front parts
    listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
    listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
    listGroupsOfRendsSorted[0].Add(thigh1Rend);
    listGroupsOfRendsSorted[0].Add(thigh2Rend);
    listGroupsOfRendsSorted[0].Add(shin1Rend);
    listGroupsOfRendsSorted[0].Add(shin2Rend);
    listGroupsOfRendsSorted[1].Add(sock1Rend);
    listGroupsOfRendsSorted[1].Add(sock2Rend);

    listGroupsOfRendsSortedColorable = new List<List<SpriteRenderer>>(); //--index-0--> back parts; not much pattern otherwise;

    if(_chosenBodySocksInd == 0) { //--It's the legs' skin colors, not the socks' colors

      listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
      listGroupsOfRendsSortedColorable[0].Add(thigh1Rend);
      listGroupsOfRendsSortedColorable[0].Add(thigh2Rend);
      listGroupsOfRendsSortedColorable[0].Add(shin1Rend);
      listGroupsOfRendsSortedColorable[0].Add(shin2Rend);

    } else {

      listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>()); //--socks
      listGroupsOfRendsSortedColorable[0].Add(sock1Rend);
      listGroupsOfRendsSortedColorable[0].Add(sock2Rend);

    }

  }

  /// <summary>
  /// Defaults are set before current colours because InitCurrColors falls back to them; sprites are
  /// loaded before tinting.
  /// </summary>
  public virtual void InitColors(int _chosenBodySocksInd, int _maleOrFemale) {

    InitDftColors(_chosenBodySocksInd);
    InitCurrColors(_chosenBodySocksInd, _maleOrFemale);

    LoadSprites(_chosenBodySocksInd, _maleOrFemale);
    ApplyColors(_chosenBodySocksInd);
  }

  /// <summary>
  /// Cases 1-3 are identical; listEx1ColorValueArrays is filled alongside the defaults.
  /// </summary>
  public virtual void InitDftColors(int _chosenBodySocksInd) {

    listDftColorValueArrays = new List<float[]>();

    listEx1ColorValueArrays = new List<float[]>();

    // An index outside 0-3 matches no case, so both lists stay empty.
    switch(_chosenBodySocksInd) {

      //--feetRelatedGearTypes--

      case 0: { //--It's the legs' skin colors, not the socks' colors

          maxGroupsOfPartsSorted = 1;

          listDftColorValueArrays.Add(new float[] {0.925f, 0.75f, 0.7f});
          listEx1ColorValueArrays.Add(new float[] {0.735f, 0.565f, 0.435f}); break;

        }

      case 1: {

          maxGroupsOfPartsSorted = 1;

          listDftColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});
          listEx1ColorValueArrays.Add(new float[] {0.3f, 0.3f, 0.3f}); break;

        }

      case 2: {

          maxGroupsOfPartsSorted = 1;

          listDftColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});
          listEx1ColorValueArrays.Add(new float[] {0.3f, 0.3f, 0.3f}); break;

        }

      case 3: {

          maxGroupsOfPartsSorted = 1;

          listDftColorValueArrays.Add(new float[] {0.9f, 0.9f, 0.9f});
          listEx1ColorValueArrays.Add(new float[] {0.3f, 0.3f, 0.3f}); break;

        }

    }

  }

  public virtual void InitCurrColors(int _chosenBodySocksInd, int _maleOrFemale) {

    listCurrentColorValueArrays = new List<float[]>();

    // For k 0 the keys look like "FemaleBodySocksInd2PartInd0ColorComp:g", falling back to group
    // k's default; a _maleOrFemale other than 0 or 1 adds no arrays.
    for(int k = 0; k < maxGroupsOfPartsSorted; ++k) {

      if(_maleOrFemale == 0) {

        listCurrentColorValueArrays.Add(new float[]{
            PlayerPrefs.GetFloat("Male" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "r", listDftColorValueArrays[k][0]),
            PlayerPrefs.GetFloat("Male" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "g", listDftColorValueArrays[k][1]),
            PlayerPrefs.GetFloat("Male" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "b", listDftColorValueArrays[k][2])});

      } else if(_maleOrFemale == 1) {

        listCurrentColorValueArrays.Add(new float[]{
            PlayerPrefs.GetFloat("Female" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "r", listDftColorValueArrays[k][0]),
            PlayerPrefs.GetFloat("Female" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "g", listDftColorValueArrays[k][1]),
            PlayerPrefs.GetFloat("Female" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + k + "ColorComp:" + "b", listDftColorValueArrays[k][2])});

      }

    }

  }

  /// <summary>
  /// Only 0 selects the male resources and any other value the female ones. Both sock renderers get
  /// the list entry at _chosenBodySocksInd, index 0 included, so each list needs an entry there.
  /// </summary>
  public virtual void LoadSprites(int _chosenBodySocksInd, int _maleOrFemale) {

    if(_maleOrFemale == 0) {

      shin1Rend.sprite = ResourceSprites.Instance.spriteBareShin;
      shin2Rend.sprite = ResourceSprites.Instance.spriteBareShin;

      shin1ShadowRend.sprite = ResourceSprites.Instance.spriteBareShinShadow;
      shin2ShadowRend.sprite = ResourceSprites.Instance.spriteBareShinShadow;

      thigh1Rend.sprite = ResourceSprites.Instance.spriteBareThigh;
      thigh2Rend.sprite = ResourceSprites.Instance.spriteBareThigh;

      thigh1ShadowRend.sprite = ResourceSprites.Instance.spriteBareThighShadow;
      thigh2ShadowRend.sprite = ResourceSprites.Instance.spriteBareThighShadow;

      sock1Rend.sprite = ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];
      sock2Rend.sprite = ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];

    } else {

      shin1Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShin;
      shin2Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShin;

      shin1ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;
      shin2ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;

      thigh1Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThigh;
      thigh2Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThigh;

      thigh1ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;
      thigh2ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;

      sock1Rend.sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];
      sock2Rend.sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];

    }
  }

  /// <summary>
  /// The back group (thighs and shins) always gets the skin tint with alpha 1. For index 0 the
  /// socks are left at the renderer's default colour; otherwise they get colour group 0.
  /// </summary>
  public virtual void ApplyColors(int _chosenBodySocksInd) {

    if(_chosenBodySocksInd == 0) {

      foreach(SpriteRenderer currSpRend in listGroupsOfRendsSorted[0]) {

        currSpRend.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1f);

      }

    } else {

      foreach(SpriteRenderer currSpRend in listGroupsOfRendsSorted[0]) {

        currSpRend.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1f);

      }

      foreach(SpriteRenderer currSpRend in listGroupsOfRendsSorted[1]) { //--These are the socks

        // Reads listCurrentColorValueArrays[0], which InitCurrColors fills only when the index is
        // 1-3 and _maleOrFemale is 0 or 1.
        currSpRend.color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1f);

      }

    }
  }

  /// <summary>
  /// _driverPosInd must lie in 0 to _maxBikerPos - 1 from the latest Init; each renderer's
  /// GameObject is deactivated.
  /// </summary>
  public virtual void DisablePosRend(int _driverPosInd) {

    foreach(SpriteRenderer currSpRend in listBodySocksForAllPos[_driverPosInd]) {
      currSpRend.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Reactivates only this position and leaves others as they are, so the caller hides any position
  /// that should no longer show.
  /// </summary>
  public virtual void EnablePosRend(int _driverPosInd) {

    foreach(SpriteRenderer currSpRend in listBodySocksForAllPos[_driverPosInd]) {
      currSpRend.gameObject.SetActive(true);
    }
  }

}
