/*
 * Sets up, recolors and saves the lower-body sprites of a passenger figure, held as four limb
 * lists (two thigh, two shin) of seven sprite renderers each. Init collects those renderers under
 * the object named PassengerPos0. InitColors then loads sprites for a style index and sex, builds
 * color groups, reads saved colors from PlayerPrefs with per-style defaults, applies them and sets
 * sorting orders; UpdateBodyLower repeats these steps for a new style on the same renderers.
 * ChangeColor, SetColorsToDft and SetColorsToEx1 recolor groups on the renderers only, and
 * UpdatePlayerPrefs stores what they show. ScaleToBig enlarges one group and Update shrinks it
 * back frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassengerBodyLowerMenu : MonoBehaviour
{
    public int maxVariations;
    public int maxRends;
    /// <summary>
    /// Number of color groups for the current style, set by InitGroupsOfRendsSorted; it bounds the
    /// loops in InitCurrColors and UpdatePlayerPrefs, so it must equal the number of default color
    /// triples UpdateDftColors builds for that style.
    /// </summary>
    public int maxGroupsOfPartsSorted;

    /// <summary>
    /// Holds the four limb lists in the fixed order thigh1, thigh2, shin1, shin2; SetSortingOrders
    /// and ScaleToNormal walk it in this order, so the order decides which sorting value each
    /// renderer gets.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfRends;
    public List<SpriteRenderer> listRendsThigh1;
    public List<SpriteRenderer> listRendsThigh2;
    public List<SpriteRenderer> listRendsShin1;
    public List<SpriteRenderer> listRendsShin2;

    /// <summary>
    /// Color groups for the current style: each inner list holds renderers that share one color,
    /// and its index is also the index into listDftColorValueArrays, listEx1ColorValueArrays and
    /// listCurrentColorValueArrays.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
    public List<float[]> listDftColorValueArrays;
    public List<float[]> listEx1ColorValueArrays;
    public List<float[]> listCurrentColorValueArrays;
    public List<int> listSortingOrders;
    /// <summary>
    /// Last components ChangeColor applied; starting at -1 makes the first call with ordinary 0 to
    /// 1 components count as a change.
    /// </summary>
    float prevCompValueRed = -1;
    float prevCompValueGreen = -1;
    float prevCompValueBlue = -1;

    public Transform passenger;
    /// <summary>
    /// Start scale of the highlighted group and the amount taken off its x and y scale each frame
    /// while it shrinks back; both are set by ScaleToBig.
    /// </summary>
    public float scale;
    public float speed;

    /// <summary>
    /// Sorting orders the highlighted group's renderers had before ScaleToBig raised them, in the
    /// group's renderer order.
    /// </summary>
    public List<int> listCurrentBikerRendBodyGroupSortingOrders;
    public int currentBodyPartInd;
    public bool scaledToBig;

    public virtual void Awake()
    {
        maxRends = 7;
        maxVariations = 5;
    }


    public virtual void Start()
    {

    }


    /// <summary>
    /// Only the active check uses _passenger; the renderers are looked up under the object named
    /// PassengerPos0, and GameObject.Find returns null when no active object has that name, so the
    /// transform access then throws. InitRends must run before InitColors because every loader
    /// indexes the lists it fills.
    /// </summary>
    public virtual void Init(int _chosenCarInd, int _heads, int _chosenBodyLowerInd, GameObject _passenger, int _maleOrFemale)
    {
        if (!_passenger.activeInHierarchy)
            return;

        passenger = GameObject.Find("PassengerPos0").transform;

        InitRends();
        InitColors(_chosenCarInd, _chosenBodyLowerInd, _maleOrFemale);
    }


    /// <summary>
    /// Recreates the four limb lists and their wrapper on each call, so renderers from an earlier
    /// call are dropped instead of being added a second time.
    /// </summary>
    public virtual void InitRends()
    {
        listGroupsOfRends = new List<List<SpriteRenderer>>();
        listRendsThigh1 = new List<SpriteRenderer>();
        listRendsThigh2 = new List<SpriteRenderer>();
        listRendsShin1 = new List<SpriteRenderer>();
        listRendsShin2 = new List<SpriteRenderer>();

        listGroupsOfRends.Add(listRendsThigh1);
        listGroupsOfRends.Add(listRendsThigh2);
        listGroupsOfRends.Add(listRendsShin1);
        listGroupsOfRends.Add(listRendsShin2);

        ListAllBodyRends();
    }


    public virtual void ListAllBodyRends()
    {
        SpriteRenderer rend = null;

        for (var groupInd = 0; groupInd < listGroupsOfRends.Count; groupInd++)
        {

            for (var partInd = 0; partInd < 7; partInd++)
            {
                // Group g reads child 6 + g of the passenger root, so children 6 to 9 supply
                // thigh1, thigh2, shin1 and shin2, and each of them needs at least seven children
                // or GetChild throws.
                rend = (SpriteRenderer)passenger.GetChild((6 + groupInd)).transform.GetChild(partInd).GetComponent(typeof(SpriteRenderer));
                // Every slot starts empty and hidden; the loaders below enable only the slots they
                // fill, so slots a style does not use stay invisible.
                rend.sprite = null;
                rend.enabled = false;
                listGroupsOfRends[groupInd].Add(rend);
            }
        }
    }


    /// <summary>
    /// Order matters: default colors must exist before InitCurrColors uses them as fallbacks,
    /// groups must exist before colors are read and applied, and the shadow and static loads follow
    /// the colorable load so slots 5 and 6 end with their own sprites.
    /// </summary>
    public virtual void InitColors(int _chosenCarInd, int _chosenBodyLowerInd, int _maleOrFemale)
    {
        UpdateDftColors(_chosenBodyLowerInd);
        LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
        LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
        LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
        InitGroupsOfRendsSorted(_chosenBodyLowerInd);
        InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
        ApplyColorValues();
        SetSortingOrders(_chosenCarInd, _chosenBodyLowerInd);
    }


    /// <summary>
    /// Builds one default and one alternative RGB triple per color group, so styles 0 to 4 get 2,
    /// 1, 1, 2 and 2 triples, matching maxGroupsOfPartsSorted; any other index leaves both lists
    /// empty. Styles 0 and 4 use identical values.
    /// </summary>
    public virtual void UpdateDftColors(int _chosenBodyLowerInd)
    {
        listDftColorValueArrays = new List<float[]>();
        listEx1ColorValueArrays = new List<float[]>();

        if (_chosenBodyLowerInd == 0)
        {
            listDftColorValueArrays.Add(new float[] { 0.14f, 0.478f, 0.717f });
            listDftColorValueArrays.Add(new float[] { 0.975f, 0.975f, 0.975f, });
            listEx1ColorValueArrays.Add(new float[] { 0.8f, 0.55f, 0.24f });
            listEx1ColorValueArrays.Add(new float[] { 0.975f, 0.975f, 0.975f, });
        }
        else if (_chosenBodyLowerInd == 1)
        {
            listDftColorValueArrays.Add(new float[] { 0.335f, 0.535f, 0.735f });
            listEx1ColorValueArrays.Add(new float[] { 0.85f, 0.31f, 0.36f });


        }
        else if (_chosenBodyLowerInd == 2)
        {
            listDftColorValueArrays.Add(new float[] { 0.46f, 0.58f, 0.16f });
            listEx1ColorValueArrays.Add(new float[] { 0.05f, 0.478f, 0.717f });
        }
        else if (_chosenBodyLowerInd == 3)
        {
            listDftColorValueArrays.Add(new float[] { 0.26f, 0.56f, 0.85f });
            listDftColorValueArrays.Add(new float[] { 0.85f, 0.75f, 0.7f });
            listEx1ColorValueArrays.Add(new float[] { 0.475f, 0.41f, 0.56f });
            listEx1ColorValueArrays.Add(new float[] { 0.735f, 0.565f, 0.435f });
        }
        else if (_chosenBodyLowerInd == 4)
        {
            listDftColorValueArrays.Add(new float[] { 0.14f, 0.478f, 0.717f });
            listDftColorValueArrays.Add(new float[] { 0.975f, 0.975f, 0.975f, });
            listEx1ColorValueArrays.Add(new float[] { 0.8f, 0.55f, 0.24f });
            listEx1ColorValueArrays.Add(new float[] { 0.975f, 0.975f, 0.975f, });
        }
    }


    public virtual void LoadColorableSprites(int _chosenBodyLowerInd, int _maleOrFemale)
    {
        List<Sprite> listSprites = null;

        int j = 0;

        // Any value other than 0 takes the female lists; indexing them by a style index beyond
        // their size throws.
        if (_maleOrFemale == 0)
            listSprites = ResourceSprites.Instance.listSpritesBodyLowerMaleShins[_chosenBodyLowerInd];
        else
            listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShins[_chosenBodyLowerInd];

        // The n-th sprite goes to slot n of both shin lists, so both shins always show the same
        // sprite; with three sprites, slots 0 to 2 are filled and slots 3 and 4 stay hidden, while
        // more than seven sprites throws ArgumentOutOfRangeException.
        foreach (Sprite sprite in listSprites)
        {
            listRendsShin1[j].sprite = sprite;
            listRendsShin2[j].sprite = sprite;
            listRendsShin1[j].enabled = true;
            listRendsShin2[j].enabled = true;
            j++;
        }

        // Reset so the thigh sprites also start at slot 0.
        j = 0;

        if (_maleOrFemale == 0)
            listSprites = ResourceSprites.Instance.listSpritesBodyLowerMaleThighs[_chosenBodyLowerInd];
        else
            listSprites = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighs[_chosenBodyLowerInd];

        foreach (Sprite sprite in listSprites)
        {
            listRendsThigh1[j].sprite = sprite;
            listRendsThigh2[j].sprite = sprite;
            listRendsThigh1[j].enabled = true;
            listRendsThigh2[j].enabled = true;
            j++;
        }
    }


    /// <summary>
    /// Slot 5 of each limb list holds the shadow sprite; both thighs share one sprite and both
    /// shins share another, chosen by style and sex.
    /// </summary>
    public virtual void LoadShadowSprites(int _chosenBodyLowerInd, int _maleOrFemale)
    {
        if (_maleOrFemale == 0)
        {
            listRendsShin1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
            listRendsShin2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinShadows[_chosenBodyLowerInd];
            listRendsShin1[5].enabled = true;
            listRendsShin2[5].enabled = true;
            listRendsThigh1[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
            listRendsThigh2[5].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighShadows[_chosenBodyLowerInd];
            listRendsThigh1[5].enabled = true;
            listRendsThigh2[5].enabled = true;
        }
        else
        {
            listRendsShin1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
            listRendsShin2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinShadows[_chosenBodyLowerInd];
            listRendsShin1[5].enabled = true;
            listRendsShin2[5].enabled = true;
            listRendsThigh1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
            listRendsThigh2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighShadows[_chosenBodyLowerInd];
            listRendsThigh1[5].enabled = true;
            listRendsThigh2[5].enabled = true;
        }
    }


    /// <summary>
    /// Slot 6 holds a sprite that is never recolored, since InitGroupsOfRendsSorted only puts slots
    /// 0 and 1 into color groups; the same holds for the shadow in slot 5.
    /// </summary>
    public virtual void LoadStaticSprites(int _chosenBodyLowerInd, int _maleOrFemale)
    {
        if (_maleOrFemale == 0)
        {
            listRendsShin1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
            listRendsShin2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleShinStatics[_chosenBodyLowerInd];
            listRendsShin1[6].enabled = true;
            listRendsShin2[6].enabled = true;
            listRendsThigh1[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
            listRendsThigh2[6].sprite = ResourceSprites.Instance.listSpritesBodyLowerMaleThighStatics[_chosenBodyLowerInd];
            listRendsThigh1[6].enabled = true;
            listRendsThigh2[6].enabled = true;
        }
        else
        {
            listRendsShin1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
            listRendsShin2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleShinStatics[_chosenBodyLowerInd];
            listRendsShin1[6].enabled = true;
            listRendsShin2[6].enabled = true;
            listRendsThigh1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
            listRendsThigh2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyLowerFemaleThighStatics[_chosenBodyLowerInd];
            listRendsThigh1[6].enabled = true;
            listRendsThigh2[6].enabled = true;
        }
    }


    public virtual void InitGroupsOfRendsSorted(int _chosenBodyLowerInd)
    {
        listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();

        // Styles 1 and 2 tint slot 0 of all four limbs as one group; style 0 adds a second group
        // for slot 1; style 3 tints thigh slot 0 alone and puts thigh slot 1 with shin slot 0;
        // style 4 tints only thigh slots 0 and 1, so the shins keep whatever color they had. Other
        // indices create no groups and leave maxGroupsOfPartsSorted as it was.
        switch (_chosenBodyLowerInd)
        {
            case 0:
                maxGroupsOfPartsSorted = 2;
                // The count must be set before this call, which adds that many empty groups that
                // the lines below fill.
                InitListGroupsOfBodyRends();

                listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);

                listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
                listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
                listGroupsOfRendsSorted[1].Add(listRendsShin1[1]);
                listGroupsOfRendsSorted[1].Add(listRendsShin2[1]);
                break;
            case 1:
                maxGroupsOfPartsSorted = 1;
                InitListGroupsOfBodyRends();

                listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
                break;
            case 2:
                maxGroupsOfPartsSorted = 1;
                InitListGroupsOfBodyRends();

                listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsShin2[0]);
                break;
            case 3:
                maxGroupsOfPartsSorted = 2;
                InitListGroupsOfBodyRends();

                listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);

                listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
                listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
                listGroupsOfRendsSorted[1].Add(listRendsShin1[0]);
                listGroupsOfRendsSorted[1].Add(listRendsShin2[0]);
                break;
            case 4:
                maxGroupsOfPartsSorted = 2;
                InitListGroupsOfBodyRends();

                listGroupsOfRendsSorted[0].Add(listRendsThigh1[0]);
                listGroupsOfRendsSorted[0].Add(listRendsThigh2[0]);

                listGroupsOfRendsSorted[1].Add(listRendsThigh1[1]);
                listGroupsOfRendsSorted[1].Add(listRendsThigh2[1]);
                break;
        }
    }

    /// <summary>
    /// Appends instead of replacing, so it relies on InitGroupsOfRendsSorted having just created a
    /// fresh list.
    /// </summary>
    public virtual void InitListGroupsOfBodyRends()
    {
        for (var i = 0; i < maxGroupsOfPartsSorted; i++)
            listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
    }

    /// <summary>
    /// For each group reads the saved R, G and B under keys built from sex, style and group,
    /// falling back to the style's default; a male passenger with style 3, group 1 reads
    /// "MalePassengerBodyLowerInd3GroupInd1ColorComp:r" and gets 0.85 if that key was never set.
    /// </summary>
    public virtual void InitCurrColors(int _chosenBodyLowerInd, int _maleOrFemale)
    {
        listCurrentColorValueArrays = new List<float[]>();

        int i;
        // A _maleOrFemale other than 0 or 1 adds nothing, so the list ends shorter than the groups
        // and ApplyColorValues throws ArgumentOutOfRangeException when it indexes it.
        for (i = 0; i < maxGroupsOfPartsSorted; i++)
            if (_maleOrFemale == 0)
                listCurrentColorValueArrays.Add(new float[] {
			            PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
			            PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
			            PlayerPrefs.GetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
			        });
            else if (_maleOrFemale == 1)
                listCurrentColorValueArrays.Add(new float[] {
			            PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
			            PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
			            PlayerPrefs.GetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
			        });
    }


    /// <summary>
    /// Repeats the InitColors steps with a sprite clear first, reusing the renderers InitRends
    /// collected, so Init must have run; the clear keeps sprites of the old style out of slots the
    /// new style does not fill.
    /// </summary>
    public virtual void UpdateBodyLower(int _chosenCarInd, int _chosenBodyLowerInd, int _maleOrFemale)
    {
        UpdateDftColors(_chosenBodyLowerInd);
        NullifyAllBodyRends();
        LoadColorableSprites(_chosenBodyLowerInd, _maleOrFemale);
        LoadShadowSprites(_chosenBodyLowerInd, _maleOrFemale);
        LoadStaticSprites(_chosenBodyLowerInd, _maleOrFemale);
        InitGroupsOfRendsSorted(_chosenBodyLowerInd);

        InitCurrColors(_chosenBodyLowerInd, _maleOrFemale);
        ApplyColorValues();
        SetSortingOrders(_chosenCarInd, _chosenBodyLowerInd);
    }


    /// <summary>
    /// Gives each of the 28 renderers one order in listGroupsOfRends order, seven per limb; after
    /// adding 20, thigh1 gets 47 for slots 0 to 4, 25 for the shadow and 48 for slot 6, thigh2 gets
    /// 31, 25, 32, shin1 53, 25, 54 and shin2 33, 25, 34. The result does not depend on either
    /// argument.
    /// </summary>
    public virtual void SetSortingOrders(int _chosenCarInd, int _chosenBodyLowerInd)
    {
        listSortingOrders = new List<int>(new int[] { 27, 27, 27, 27, 27, 5, 28, 11, 11, 11, 11, 11, 5,
    12, 33, 33, 33, 33, 33, 5, 34, 13, 13, 13, 13, 13, 5, 14});

        // The +20 is added once per call because the list is rebuilt from the literal each time;
        // ScaleToNormal later reads these adjusted values to restore orders.
        for (int i = 0; i < listSortingOrders.Count; i++)
            listSortingOrders[i] = listSortingOrders[i] + 20;


        int j = 0;

        foreach (List<SpriteRenderer> listRends in listGroupsOfRends)
            foreach (SpriteRenderer rend in listRends)
            {
                rend.sortingOrder = listSortingOrders[j];
                j++;
            }
    }


    /// <summary>
    /// For car indices 9 to 14, 18 to 20 and 26 with style 1 to 4, replaces the shadow in slot 5 of
    /// the first thigh list only with a sprite loaded by path, for example
    /// "Bodies/Body2/Extras/Shadow-0b" for style 2. The four switches differ only in the style they
    /// test, so at most one applies. Resources.Load returns null when nothing is at the path, which
    /// leaves the slot empty, and a later LoadShadowSprites call overwrites the change.
    /// </summary>
    public virtual void ExtraTuningForShadows(int _chosenCarInd, int _chosenBodyLowerInd)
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
                if (_chosenBodyLowerInd == 1)
                {
                    listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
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
                if (_chosenBodyLowerInd == 2)
                {
                    listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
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
                if (_chosenBodyLowerInd == 3)
                {
                    listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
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
                if (_chosenBodyLowerInd == 4)
                    listGroupsOfRends[0][5].sprite = (Sprite)Resources.Load("Bodies/Body" + _chosenBodyLowerInd + "/Extras/Shadow-0b", typeof(Sprite));
                break;
        }
    }


    /// <summary>
    /// Clears sprites only; enabled flags and colors stay as they are, and the loaders that follow
    /// refill and enable the slots they use.
    /// </summary>
    public virtual void NullifyAllBodyRends()
    {
        foreach (List<SpriteRenderer> listRends in listGroupsOfRends)
            foreach (SpriteRenderer rend in listRends)
                rend.sprite = null;
    }


    /// <summary>
    /// Group j gets color triple j, and the three-argument Color sets alpha to 1; renderers outside
    /// any group, such as shadows and slot 6, keep their color.
    /// </summary>
    public virtual void ApplyColorValues()
    {
        int j = 0;
        foreach (List<SpriteRenderer> listRends in listGroupsOfRendsSorted)
        {
            foreach (SpriteRenderer rend in listRends)
                rend.color = new Color(listCurrentColorValueArrays[j][0], listCurrentColorValueArrays[j][1], listCurrentColorValueArrays[j][2]);
            j++;
        }
    }


    /// <summary>
    /// Recolors every renderer in group _currentXPartInd without saving; UpdatePlayerPrefs stores
    /// it later by reading the renderer colors back.
    /// </summary>
    public virtual void ChangeColor(int _currentXPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
    {
        // The cache is one triple shared by all groups, so a call repeating the previous
        // components is skipped even when it targets another group.
        if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue)
        {
            prevCompValueRed = _compValueRed;
            prevCompValueGreen = _compValueGreen;
            prevCompValueBlue = _compValueBlue;

            Color newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue);

            foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentXPartInd])
                rend.color = newColor;
        }
    }


    /// <summary>
    /// Resets each group to the style's defaults on the renderers only; listCurrentColorValueArrays
    /// and the ChangeColor cache are untouched, so a following ChangeColor with the last values it
    /// applied is still skipped.
    /// </summary>
    public virtual void SetColorsToDft()
    {
        int j = 0;
        foreach (List<SpriteRenderer> listRends in listGroupsOfRendsSorted)
        {
            foreach (SpriteRenderer rend in listRends)
                rend.color = new Color(listDftColorValueArrays[j][0], listDftColorValueArrays[j][1], listDftColorValueArrays[j][2]);
            j++;
        }
    }


    /// <summary>
    /// Same as SetColorsToDft but with the alternative triples from UpdateDftColors.
    /// </summary>
    public virtual void SetColorsToEx1()
    {
        int j = 0;
        foreach (List<SpriteRenderer> listRends in listGroupsOfRendsSorted)
        {
            foreach (SpriteRenderer rend in listRends)
                rend.color = new Color(listEx1ColorValueArrays[j][0], listEx1ColorValueArrays[j][1], listEx1ColorValueArrays[j][2]);

            j++;
        }
    }


    /// <summary>
    /// Saves the first renderer's color as its group's color, which holds because ApplyColorValues,
    /// ChangeColor and the preset setters always color a whole group alike; the keys match those
    /// InitCurrColors reads.
    /// </summary>
    public virtual void UpdatePlayerPrefs(int _chosenBodyLowerInd, int _maleOrFemale)
    {
        for (int i = 0; i < maxGroupsOfPartsSorted; i++)
        {
            if (_maleOrFemale == 0)
            {
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
                PlayerPrefs.SetFloat("Male" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
            }
            else if (_maleOrFemale == 1)
            {
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "r", listGroupsOfRendsSorted[i][0].color.r);
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "g", listGroupsOfRendsSorted[i][0].color.g);
                PlayerPrefs.SetFloat("Female" + "Passenger" + "BodyLowerInd" + _chosenBodyLowerInd + "GroupInd" + i + "ColorComp:" + "b", listGroupsOfRendsSorted[i][0].color.b);
            }
        }

        // Records the chosen style under a separate key per sex; any other value of _maleOrFemale
        // saves no style.
        if (_maleOrFemale == 0)
            PlayerPrefs.SetInt("ChosenPassengerBodyLowerInd", _chosenBodyLowerInd);
        else if (_maleOrFemale == 1)
            PlayerPrefs.SetInt("ChosenFemalePassengerBodyLowerInd", _chosenBodyLowerInd);
    }


    /// <summary>
    /// Highlights one color group: records its sorting orders, lifts them by 100 so it draws above
    /// this component's other renderers, whose highest order is 54, and sets x and y scale to 1.5;
    /// Update then shrinks it each frame.
    /// </summary>
    public virtual void ScaleToBig(int _currentBodyPartInd)
    {
        scale = 1.5f;
        speed = 0.1f;
        currentBodyPartInd = _currentBodyPartInd;
        scaledToBig = true;
        listCurrentBikerRendBodyGroupSortingOrders = new List<int>();

        foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd])
            listCurrentBikerRendBodyGroupSortingOrders.Add(rend.sortingOrder);

        foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd])
        {
            rend.sortingOrder = rend.sortingOrder + 100;
            // Two assignments change x and then y while keeping z and the other axis unchanged.
            rend.transform.localScale = new Vector3(scale, rend.transform.localScale.y, rend.transform.localScale.z);
            rend.transform.localScale = new Vector3(rend.transform.localScale.x, scale, rend.transform.localScale.z);
        }
    }


    /// <summary>
    /// While the first renderer's x scale is above 1, each call takes 0.1 off x and y of every
    /// renderer in the group, giving 1.5, 1.4 and so on down to 1.0 after five calls. The next call
    /// finds x at 1, restores sorting orders and ends the animation.
    /// </summary>
    public virtual void ScaleToNormal(int _currentBodyPartInd)
    {
        if (listGroupsOfRendsSorted[_currentBodyPartInd][0].transform.localScale.x > 1)
        {
            foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd])
            {
                // Clamp keeps the scale from falling below 1 when float steps overshoot, so the x
                // > 1 test is sure to fail eventually.
                float scalingX = Mathf.Clamp((rend.transform.localScale.x - speed), 1, scale);
                rend.transform.localScale = new Vector3(scalingX, rend.transform.localScale.y, rend.transform.localScale.z);

                float scalingY = Mathf.Clamp((rend.transform.localScale.y - speed), 1, scale);
                rend.transform.localScale = new Vector3(rend.transform.localScale.x, scalingY, rend.transform.localScale.z);
            }
        }
        else
        {
            // Restores all 28 renderers, not only the highlighted group, walking the same order
            // SetSortingOrders used so each gets back its own value.
            int i = 0;

            foreach (List<SpriteRenderer> listRends in listGroupsOfRends)
                foreach (SpriteRenderer rend in listRends)
                {
                    rend.sortingOrder = listSortingOrders[i];
                    i++;
                }

            scaledToBig = false;
        }
    }


    /// <summary>
    /// Drives the shrink once per frame while a highlight is active.
    /// </summary>
    public virtual void Update()
    {
        if (scaledToBig == true)
            ScaleToNormal(currentBodyPartInd);
    }
}
