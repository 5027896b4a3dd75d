/*
 * Builds, colors and animates the leg and sock layer of a passenger figure. Init creates ten
 * SpriteRenderer children under the passenger's thigh and shin transforms, loads bare-skin and
 * sock sprites, and colors them from RGB values saved in PlayerPrefs, with built-in defaults as
 * fallback. Index 0 means bare legs, whose thighs and shins are the colorable group; any other
 * index makes only the two sock sprites colorable, while the skin parts take the saved skin color.
 * The shared group lists are indexed by ChangeColor, SetColorsToDft/Ex1, UpdatePlayerPrefs and the
 * enlarge effect. Init must run once before UpdateBodySocks, which reuses its renderers;
 * ScaleToBig starts an enlargement that Update shrinks back frame by frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PassengerBodySocksMenu : MonoBehaviour
{
    /// <summary>
    /// Set to 4 in Awake, matching the four indices 0 to 3 handled by InitDftColors.
    /// </summary>
    public int maxVariations;
    public int maxRends;
    /// <summary>
    /// Number of colorable groups. InitDftColors sets it to 1 for each index it handles, and it
    /// bounds the loops in InitCurrColors and UpdatePlayerPrefs, so it must not exceed the entries
    /// in listDftColorValueArrays or listGroupsOfRendsSortedColorable.
    /// </summary>
    public int maxGroupsOfPartsSorted;
    /// <summary>
    /// All ten renderers created by InitRends; Hide, Show and NullifyAllSprites walk this list, so
    /// their order here does not matter.
    /// </summary>
    public List<SpriteRenderer> listRends;
    /// <summary>
    /// Per-group RGB triples with components in 0 to 1: the default preset, also used as the
    /// PlayerPrefs fallback in InitCurrColors.
    /// </summary>
    public List<float[]> listDftColorValueArrays;
    /// <summary>
    /// Per-group alternate preset applied by SetColorsToEx1.
    /// </summary>
    public List<float[]> listEx1ColorValueArrays;
    /// <summary>
    /// Per-group colors loaded from PlayerPrefs; ApplyColors paints the socks from entry 0.
    /// </summary>
    public List<float[]> listCurrentColorValueArrays;
    /// <summary>
    /// Original sorting orders of the colorable renderers, flattened in the same order as
    /// listGroupsOfRendsSortedColorable, so ScaleToNormal can undo the +100 raise position by
    /// position.
    /// </summary>
    public List<int> listSortingOrders;
    /// <summary>
    /// Starts at -1, outside the 0 to 1 component range, so the first ChangeColor call always
    /// differs and gets applied.
    /// </summary>
    float prevCompValueRed = -1;
    float prevCompValueGreen = -1;
    float prevCompValueBlue = -1;
    public Transform passenger;
    public Transform shin1;
    public Transform shin2;
    public Transform thigh1;
    public Transform thigh2;
    /// <summary>
    /// Group 0 holds the four thigh and shin skin renderers, group 1 the two socks; ApplyColors
    /// paints from it. Shadow renderers are in neither group, so nothing in this class recolors
    /// them.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
    /// <summary>
    /// Holds one group whose members depend on the chosen index; every group-indexed method reads
    /// this list rather than listGroupsOfRendsSorted.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfRendsSortedColorable;
    public SpriteRenderer thigh1Rend; public SpriteRenderer thigh1ShadowRend;
    public SpriteRenderer thigh2Rend; public SpriteRenderer thigh2ShadowRend;
    public SpriteRenderer shin1Rend; public SpriteRenderer shin1ShadowRend;
    public SpriteRenderer shin2Rend; public SpriteRenderer shin2ShadowRend;
    public SpriteRenderer sock1Rend;
    public SpriteRenderer sock2Rend;
    /// <summary>
    /// Skin RGB read from the index 0, part 0 keys. These are the same keys the bare-leg color is
    /// saved under, so the skin shown beneath any sock follows the saved bare-leg color.
    /// </summary>
    public float[] dftSkinArrayColorValues;
    /// <summary>
    /// ScaleToBig sets 1.5; it is also the upper clamp bound in ScaleToNormal.
    /// </summary>
    public float scale;
    /// <summary>
    /// Amount removed from the x and y scale each frame; at 0.1 a 1.5 scale reaches 1 in about five
    /// frames.
    /// </summary>
    public float speed;
    public int currentHeadPartInd;
    /// <summary>
    /// While true, Update calls ScaleToNormal every frame; ScaleToNormal clears it once sorting
    /// orders are restored.
    /// </summary>
    public bool scaledToBig;
    /// <summary>
    /// Sorting orders of the enlarged group captured by ScaleToBig before they are raised.
    /// </summary>
    public List<int> listCurrSortingOrders;

    public virtual void Awake()
    {
        maxVariations = 4;
    }

    public virtual void Start()
    {
    }

    public virtual void Init(int _chosenBodySocksInd, GameObject _passenger, int _maleOrFemale)
    {
        // For an inactive passenger nothing is created, and the renderer fields stay null until
        // Init runs with an active one.
        if (!_passenger.activeInHierarchy)
            return;

        InitDftSkinColorValues(_maleOrFemale);
        // The root is found by its scene name, not taken from _passenger, which only gates the
        // call.
        passenger = GameObject.Find("PassengerPos0").transform;

        // Shins are looked up here and thighs in InitRends; InitRends parents new objects to all
        // four, so both lookups must succeed first.
        shin1 = passenger.Find("Shin1");
        shin2 = passenger.Find("Shin2");

        // Order matters: renderers and groups must exist before colors are applied, InitDftColors
        // must set maxGroupsOfPartsSorted and the default arrays before InitCurrColors reads them,
        // and the skin values from the first step feed ApplyColors.
        InitRends(_chosenBodySocksInd);
        InitDftColors(_chosenBodySocksInd);
        InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
        LoadSprites(_chosenBodySocksInd, _maleOrFemale);
        ApplyColors(_chosenBodySocksInd);
    }

    /// <summary>
    /// Each limb gets a body-sock renderer drawn 3 orders below the limb's first child, so it sits
    /// behind that sprite. Each limb also gets a shadow renderer at a fixed order, 30 on side 1 and
    /// 5 on side 2, and each shin gets a sock one order above its body-sock renderer. Example: if
    /// Shin1's first child has order 12, sockShin1 gets 9 and sock1 gets 10.
    /// </summary>
    public virtual void InitRends(int _chosenBodySocksInd)
    {
        listRends = new List<SpriteRenderer>();
        thigh1 = passenger.Find("Thigh1");
        thigh2 = passenger.Find("Thigh2");

        // As a child with zero local position and identity rotation, the sprite sits on the limb's
        // pivot and follows its movement.
        GameObject thigh1BodySockObj = new GameObject("sockThigh1");
        thigh1BodySockObj.AddComponent(typeof(SpriteRenderer));
        thigh1BodySockObj.transform.parent = thigh1.transform;
        thigh1BodySockObj.transform.localPosition = Vector3.zero;
        thigh1BodySockObj.transform.localRotation = Quaternion.identity;
        thigh1Rend = (SpriteRenderer) thigh1BodySockObj.GetComponent(typeof(SpriteRenderer));
        // Each limb needs a first child carrying a SpriteRenderer; GetChild(0) throws on a limb
        // with no children.
        thigh1BodySockObj.renderer.sortingOrder = ((SpriteRenderer)thigh1.GetChild(0).GetComponent(typeof(SpriteRenderer))).sortingOrder - 3;

        GameObject passengerThigh1BodySockShadowObj = new GameObject("sockThigh1Shadow");
        passengerThigh1BodySockShadowObj.AddComponent(typeof(SpriteRenderer));
        passengerThigh1BodySockShadowObj.transform.parent = thigh1.transform;
        passengerThigh1BodySockShadowObj.transform.localPosition = Vector3.zero;
        passengerThigh1BodySockShadowObj.transform.localRotation = Quaternion.identity;
        thigh1ShadowRend = (SpriteRenderer)passengerThigh1BodySockShadowObj.GetComponent(typeof(SpriteRenderer));
        passengerThigh1BodySockShadowObj.renderer.sortingOrder = 30;

        GameObject thigh2BodySockObj = new GameObject("sockThigh2");
        thigh2BodySockObj.AddComponent(typeof(SpriteRenderer));
        thigh2BodySockObj.transform.parent = thigh2.transform;
        thigh2BodySockObj.transform.localPosition = Vector3.zero;
        thigh2BodySockObj.transform.localRotation = Quaternion.identity;
        thigh2Rend = (SpriteRenderer) thigh2BodySockObj.GetComponent(typeof(SpriteRenderer));
        thigh2BodySockObj.renderer.sortingOrder = ((SpriteRenderer)thigh2.GetChild(0).GetComponent(typeof(SpriteRenderer))).sortingOrder - 3;

        GameObject passengerThigh2BodySockShadowObj = new GameObject("sockThigh2Shadow");
        passengerThigh2BodySockShadowObj.AddComponent(typeof(SpriteRenderer));
        passengerThigh2BodySockShadowObj.transform.parent = thigh2.transform;
        passengerThigh2BodySockShadowObj.transform.localPosition = Vector3.zero;
        passengerThigh2BodySockShadowObj.transform.localRotation = Quaternion.identity;
        thigh2ShadowRend = (SpriteRenderer)passengerThigh2BodySockShadowObj.GetComponent(typeof(SpriteRenderer));
        passengerThigh2BodySockShadowObj.renderer.sortingOrder = 5;

        GameObject shin1BodySockObj = new GameObject("sockShin1");
        shin1BodySockObj.AddComponent(typeof(SpriteRenderer));
        shin1BodySockObj.transform.parent = shin1.transform;
        shin1BodySockObj.transform.localPosition = Vector3.zero;
        shin1BodySockObj.transform.localRotation = Quaternion.identity;
        shin1Rend = (SpriteRenderer) shin1BodySockObj.GetComponent(typeof(SpriteRenderer));
        shin1BodySockObj.renderer.sortingOrder = ((SpriteRenderer)shin1.GetChild(0).GetComponent(typeof(SpriteRenderer))).sortingOrder - 3;

        GameObject shin1BodySockShadowObj = new GameObject("sockShin1Shadow");
        shin1BodySockShadowObj.AddComponent(typeof(SpriteRenderer));
        shin1BodySockShadowObj.transform.parent = shin1.transform;
        shin1BodySockShadowObj.transform.localPosition = Vector3.zero;
        shin1BodySockShadowObj.transform.localRotation = Quaternion.identity;
        shin1ShadowRend = (SpriteRenderer)shin1BodySockShadowObj.GetComponent(typeof(SpriteRenderer));
        shin1BodySockShadowObj.renderer.sortingOrder = 30;

        GameObject shin2BodySockObj = new GameObject("sockShin2");
        shin2BodySockObj.AddComponent(typeof(SpriteRenderer));
        shin2BodySockObj.transform.parent = shin2.transform;
        shin2BodySockObj.transform.localPosition = Vector3.zero;
        shin2BodySockObj.transform.localRotation = Quaternion.identity;
        shin2Rend = (SpriteRenderer) shin2BodySockObj.GetComponent(typeof(SpriteRenderer));
        shin2BodySockObj.renderer.sortingOrder = ((SpriteRenderer)shin2.GetChild(0).GetComponent(typeof(SpriteRenderer))).sortingOrder - 3;

        GameObject shin2BodySockShadowObj = new GameObject("sockShin2Shadow");
        shin2BodySockShadowObj.AddComponent(typeof(SpriteRenderer));
        shin2BodySockShadowObj.transform.parent = shin2.transform;
        shin2BodySockShadowObj.transform.localPosition = Vector3.zero;
        shin2BodySockShadowObj.transform.localRotation = Quaternion.identity;
        shin2ShadowRend = (SpriteRenderer)shin2BodySockShadowObj.GetComponent(typeof(SpriteRenderer));
        shin2BodySockShadowObj.renderer.sortingOrder = 5;

        GameObject sock1Obj = new GameObject("sock1");
        sock1Obj.AddComponent(typeof(SpriteRenderer));
        sock1Obj.transform.parent = shin1.transform;
        sock1Obj.transform.localPosition = Vector3.zero;
        sock1Obj.transform.localRotation = Quaternion.identity;
        sock1Rend = (SpriteRenderer)sock1Obj.GetComponent(typeof(SpriteRenderer));
        // Set from shin1Rend's order just assigned above, so this must come after the shin
        // renderer's order is set.
        sock1Rend.sortingOrder = shin1Rend.sortingOrder + 1;

        GameObject sock2Obj = new GameObject("sock2");
        sock2Obj.AddComponent(typeof(SpriteRenderer));
        sock2Obj.transform.parent = shin2.transform;
        sock2Obj.transform.localPosition = Vector3.zero;
        sock2Obj.transform.localRotation = Quaternion.identity;
        sock2Rend = (SpriteRenderer)sock2Obj.GetComponent(typeof(SpriteRenderer));
        sock2Rend.sortingOrder = shin2Rend.sortingOrder + 1;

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

        // Called last, after every sorting order has been assigned, so listSortingOrders captures
        // the final values.
        InitListGroupsOfBodyRends(_chosenBodySocksInd);
        InitListSortingOrders(_chosenBodySocksInd);
    }

    /// <summary>
    /// Rebuilt on each call, so UpdateBodySocks can switch which renderers are colorable without
    /// recreating objects.
    /// </summary>
    public virtual void InitListGroupsOfBodyRends(int _chosenBodySocksInd)
    {
        listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
        listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
        listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
        listGroupsOfRendsSorted[0].Add(thigh1Rend);
        listGroupsOfRendsSorted[0].Add(thigh2Rend);
        listGroupsOfRendsSorted[0].Add(shin1Rend);
        listGroupsOfRendsSorted[0].Add(shin2Rend);
        listGroupsOfRendsSorted[1].Add(sock1Rend);
        listGroupsOfRendsSorted[1].Add(sock2Rend);

        listGroupsOfRendsSortedColorable = new List<List<SpriteRenderer>>();
        // Index 0 makes the bare skin colorable; any other index makes only the socks colorable.
        if (_chosenBodySocksInd == 0)
        {
            listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
            listGroupsOfRendsSortedColorable[0].Add(thigh1Rend);
            listGroupsOfRendsSortedColorable[0].Add(thigh2Rend);
            listGroupsOfRendsSortedColorable[0].Add(shin1Rend);
            listGroupsOfRendsSortedColorable[0].Add(shin2Rend);
        }
        else
        {
            listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
            listGroupsOfRendsSortedColorable[0].Add(sock1Rend);
            listGroupsOfRendsSortedColorable[0].Add(sock2Rend);
        }
    }

    /// <summary>
    /// Entries mirror listGroupsOfRendsSortedColorable for the same index, four for index 0 and two
    /// otherwise, in the same order.
    /// </summary>
    public virtual void InitListSortingOrders(int _chosenBodySocksInd)
    {
        listSortingOrders = new List<int>();

        if (_chosenBodySocksInd == 0)
        {
            listSortingOrders.Add(thigh1Rend.sortingOrder);
            listSortingOrders.Add(thigh2Rend.sortingOrder);
            listSortingOrders.Add(shin1Rend.sortingOrder);
            listSortingOrders.Add(shin2Rend.sortingOrder);
        }
        else
        {
            listSortingOrders.Add(sock1Rend.sortingOrder);
            listSortingOrders.Add(sock2Rend.sortingOrder);
        }
    }

    /// <summary>
    /// For an index outside 0 to 3 no case matches, so both lists stay empty and
    /// maxGroupsOfPartsSorted keeps its previous value.
    /// </summary>
    public virtual void InitDftColors(int _chosenBodySocksInd)
    {
        listDftColorValueArrays = new List<float[]>();
        listEx1ColorValueArrays = new List<float[]>();

        switch (_chosenBodySocksInd)
        {
            case 0:
                maxGroupsOfPartsSorted = 1;
                // Case 0's defaults equal the fallback skin values in InitDftSkinColorValues.
                listDftColorValueArrays.Add(new []  {0.925f, 0.75f, 0.7f} ); // thighs skin
                listEx1ColorValueArrays.Add(new[] { 0.735f, 0.565f, 0.435f });
                break;
            case 1:
                maxGroupsOfPartsSorted = 1;
                listDftColorValueArrays.Add(new [] { 0.9f, 0.9f, 0.9f });
                listEx1ColorValueArrays.Add(new[] { 0.3f, 0.3f, 0.3f });
                break;
            case 2:
                maxGroupsOfPartsSorted = 1;
                listDftColorValueArrays.Add(new [] { 0.9f, 0.9f, 0.9f });
                listEx1ColorValueArrays.Add(new[] { 0.3f, 0.3f, 0.3f });
                break;
            case 3:
                maxGroupsOfPartsSorted = 1;
                listDftColorValueArrays.Add(new [] { 0.9f, 0.9f, 0.9f });
                listEx1ColorValueArrays.Add(new[] { 0.3f, 0.3f, 0.3f });
                break;
        }
    }

    public virtual void InitCurrColors(int _chosenBodySocksInd, int _maleOrFemale)
    {
        listCurrentColorValueArrays = new List<float[]>();

        // Keys are built from gender, index, group and component; male, index 2, group 0, red
        // gives MalePassengerBodySocksInd2PartInd0ColorComp:r. A missing key yields the default
        // component, and a gender value other than 0 or 1 adds nothing, leaving the list empty.
        for (int i = 0; i < maxGroupsOfPartsSorted; i++)
        {
            if (_maleOrFemale == 0)
                listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                    PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                    PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])}
                    );

            else if (_maleOrFemale == 1)
                listCurrentColorValueArrays.Add(new float[] {PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                    PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                    PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])}
                    )    ;
        }
    }

    /// <summary>
    /// Every renderer gets a sprite, including the socks when the index is 0, which take entry 0 of
    /// the sock sprite list. Any gender value other than 0 uses the female set, so the index must
    /// be valid for the chosen list.
    /// </summary>
    public virtual void LoadSprites(int _chosenBodySocksInd, int _maleOrFemale)
    {
        if (_maleOrFemale == 0)
        {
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
        }
        else
        {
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
    /// Both branches paint the skin group with dftSkinArrayColorValues. With index 0 the socks keep
    /// their existing color; otherwise they take listCurrentColorValueArrays[0] at full opacity.
    /// </summary>
    public virtual void ApplyColors(int _chosenBodySocksInd)
    {
        // apply the colors
        // thigh and shin rends
        if (_chosenBodySocksInd == 0)
        {
            foreach (SpriteRenderer rend in listGroupsOfRendsSorted[0])
            {
                rend.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1.0f);
            }
        }
        else
        {
            foreach (SpriteRenderer rend in listGroupsOfRendsSorted[0])
            {
                // change the skin colors to default
                rend.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1.0f);
            }
            // other sock rends
            foreach (SpriteRenderer rend in listGroupsOfRendsSorted[1])
            {
                rend.color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1.0f);
            }
        }
    }

    /// <summary>
    /// Reuses the renderers made by InitRends, so Init must have run first. Sprites are cleared
    /// before reloading, and groups and sorting orders are rebuilt so every group-indexed method
    /// follows the new index.
    /// </summary>
    public virtual void UpdateBodySocks(int _chosenBodySocksInd, int _maleOrFemale)
    {
        InitDftSkinColorValues(_maleOrFemale);
        NullifyAllSprites();
        LoadSprites(_chosenBodySocksInd, _maleOrFemale);
        InitDftColors(_chosenBodySocksInd);
        InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
        InitListGroupsOfBodyRends(_chosenBodySocksInd);
        InitListSortingOrders(_chosenBodySocksInd);
        ApplyColors(_chosenBodySocksInd);
    }

    /// <summary>
    /// Fallback 0.925, 0.75, 0.7 applies when no bare-leg color has been saved; a gender value
    /// other than 0 or 1 leaves the previous array in place.
    /// </summary>
    public virtual void InitDftSkinColorValues(int _maleOrFemale)
    {
        if (_maleOrFemale == 0)
            dftSkinArrayColorValues = new[] { PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f),
                PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f),
                PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f)
            };
        else if (_maleOrFemale == 1)
            dftSkinArrayColorValues = new[] { PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f),
                PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f),
                PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f)
            };
    }

    public virtual void NullifyAllSprites()
    {
        // Clears every renderer, including shadows, before LoadSprites assigns new sprites.
        foreach (SpriteRenderer rend in listRends)
        {
            rend.sprite = null;
        }
    }

    /// <summary>
    /// Group x takes preset x, so listDftColorValueArrays needs at least as many entries as there
    /// are colorable groups. This changes renderers only; nothing is saved until UpdatePlayerPrefs.
    /// </summary>
    public virtual void SetColorsToDft()
    {
        // apply the colors
        // run through the groupsOfRendsSorted list
        // per any group of rends, set the color array
        int x = 0;
        foreach (List<SpriteRenderer> groupOfRendSorted in listGroupsOfRendsSortedColorable)
        {
            foreach (SpriteRenderer rend in groupOfRendSorted)
            {
                rend.color = new Color(listDftColorValueArrays[x][0], listDftColorValueArrays[x][1], listDftColorValueArrays[x][2], 1.0f);
            }
            x++;
        }

    }

    /// <summary>
    /// Same walk as SetColorsToDft, using the alternate preset.
    /// </summary>
    public virtual void SetColorsToEx1()
    {
        // apply the colors
        // run through the groupsOfRendsSorted list
        // per any group of rends, set the color array
        int x = 0;
        foreach (List<SpriteRenderer> groupOfRendSorted in listGroupsOfRendsSortedColorable)
        {
            foreach (SpriteRenderer rend in groupOfRendSorted)
            {
                rend.color = new Color(listEx1ColorValueArrays[x][0], listEx1ColorValueArrays[x][1], listEx1ColorValueArrays[x][2], 1.0f);
            }
            x++;
        }

    }

    /// <summary>
    /// Saves each group's color as read from its first renderer, which stands for the whole group
    /// because ChangeColor and the preset setters paint every renderer in a group alike.
    /// </summary>
    public virtual void UpdatePlayerPrefs(int _chosenBodySocksInd, int _maleOrFemale)
    {
        for (int i = 0; i < maxGroupsOfPartsSorted; i++)
        {
            if (_maleOrFemale == 0)
            {
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listGroupsOfRendsSortedColorable[i][0].color.r);
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listGroupsOfRendsSortedColorable[i][0].color.g);
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listGroupsOfRendsSortedColorable[i][0].color.b);
            }
            else if (_maleOrFemale == 1)
            {
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listGroupsOfRendsSortedColorable[i][0].color.r);
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listGroupsOfRendsSortedColorable[i][0].color.g);
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listGroupsOfRendsSortedColorable[i][0].color.b);
            }
        }

        // After a bare-leg save, the skin array is reloaded from the keys just written, so a later
        // ApplyColors for a sock index uses the new skin; the current value is the fallback.
        if (_chosenBodySocksInd == 0)
        {
            if (_maleOrFemale == 0)
            {
                dftSkinArrayColorValues[0] = PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", dftSkinArrayColorValues[0]);
                dftSkinArrayColorValues[1] = PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", dftSkinArrayColorValues[1]);
                dftSkinArrayColorValues[2] = PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", dftSkinArrayColorValues[2]);
            }
            else if (_maleOrFemale == 1)
            {
                dftSkinArrayColorValues[0] = PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", dftSkinArrayColorValues[0]);
                dftSkinArrayColorValues[1] = PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", dftSkinArrayColorValues[1]);
                dftSkinArrayColorValues[2] = PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", dftSkinArrayColorValues[2]);
            }
        }
            // Records the chosen index under a gender-specific key for every index, not just 0.
            if(_maleOrFemale == 0)
                 PlayerPrefs.SetInt("ChosenPassengerBodySocksInd", _chosenBodySocksInd);
            else if(_maleOrFemale == 1)
                 PlayerPrefs.SetInt("ChosenFemalePassengerBodySocksInd", _chosenBodySocksInd);
    }

    /// <summary>
    /// Skips the work when all three values equal the last applied ones. The cache is shared across
    /// groups, so a call with a different _currentPartInd but the same values does nothing.
    /// _currentPartInd must be a valid group index, which is only 0 as groups are built here.
    /// </summary>
    public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
    {
        if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
        {
            prevCompValueRed = _compValueRed;
            prevCompValueGreen = _compValueGreen;
            prevCompValueBlue = _compValueBlue;

            Color _color = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1.0f);
            foreach (SpriteRenderer rend in listGroupsOfRendsSortedColorable[_currentPartInd])
            {
                rend.color = _color;
            }
        }
    }

    /// <summary>
    /// Raises the group's sorting order by 100 so the enlarged parts draw above the rest, and sets
    /// x and y scale to 1.5 while leaving z unchanged; Update then shrinks them back through
    /// ScaleToNormal.
    /// </summary>
    public virtual void ScaleToBig(int _currentHeadPartInd)
    {
        scale = 1.5f;
        speed = 0.1f;
        currentHeadPartInd = _currentHeadPartInd;
        scaledToBig = true;
        listCurrSortingOrders = new List<int>();

        foreach (SpriteRenderer rend in listGroupsOfRendsSortedColorable[currentHeadPartInd])
        {
            listCurrSortingOrders.Add(rend.sortingOrder);
        }

        foreach (SpriteRenderer rend in listGroupsOfRendsSortedColorable[currentHeadPartInd])
        {
            rend.sortingOrder = rend.sortingOrder + 100;

            // localScale returns a copy of the struct, so each change is made on the copy and
            // assigned back.
            Vector3 scaleVec = rend.transform.localScale;
            scaleVec.x = scale;
            rend.transform.localScale = scaleVec;
            scaleVec = rend.transform.localScale;
            scaleVec.y = scale;
            rend.transform.localScale = scaleVec;
        }
    }
    public virtual void ScaleToNormal(int _currentHeadPartInd)
    {
        // Only the group's first renderer is checked, which holds because all members are scaled
        // together.
        if (listGroupsOfRendsSortedColorable[_currentHeadPartInd][0].transform.localScale.x > 1.0f)
        {
            foreach (SpriteRenderer rend in listGroupsOfRendsSortedColorable[_currentHeadPartInd])
            {
                // Each axis drops by speed, clamped between 1 and scale; for example, 1.5 becomes
                // 1.4 and a value just above 1 becomes exactly 1.
                rend.transform.localScale = new Vector3(Mathf.Clamp(rend.transform.localScale.x - speed, 1, scale), rend.transform.localScale.y, rend.transform.localScale.z);

                rend.transform.localScale = new Vector3(rend.transform.localScale.x, Mathf.Clamp(rend.transform.localScale.y - speed, 1, scale), rend.transform.localScale.z);
            }
        }
        else
        {
            // Runs on the first frame after the scale reaches 1. x walks all colorable groups as
            // one flattened sequence, so listSortingOrders needs one entry per colorable renderer
            // in that order; with index 0 the four skin renderers get their four saved orders
            // back.
            int x = 0;
            foreach (List<SpriteRenderer> listSort in listGroupsOfRendsSortedColorable)
            {
                foreach (SpriteRenderer rend in listSort)
                {
                    rend.sortingOrder = listSortingOrders[x];
                    x++;
                }
            }
            // Ends the per-frame calls from Update.
            scaledToBig = false;
        }
    }

    public virtual void Update()
    {
        // Runs each frame while an enlargement is pending, so the shrink runs at frame rate, not
        // at a fixed time.
        if (scaledToBig)
            ScaleToNormal(currentHeadPartInd);
    }
    public virtual void Hide()
    {
        // Disabling only stops drawing; sprites, colors and sorting orders stay as they are for
        // Show.
        foreach (SpriteRenderer rend in listRends)
        {
            rend.enabled = false;
        }
    }

    public virtual void Show()
    {
        foreach (SpriteRenderer rend in listRends)
        {
            rend.enabled = true;
        }
    }
}
