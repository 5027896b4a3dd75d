/*
 * Builds layered sprite passengers for vehicle seats and recolors them. For each seat it collects
 * 63 SpriteRenderers from a scene object and puts some of them into color groups. It then loads
 * sprites from Resources, tints the groups from saved or default colors and sets every renderer's
 * draw order. Init calls InitBody once per seat, and InitBody runs a fixed chain of steps that
 * share the per-body fields (part lists, color groups, counters, color lists), each step reading
 * what an earlier one filled. Those fields are rebuilt on every InitBody call, so after Init they
 * describe only the last seat built; each seat's own result is kept in
 * listOfListOfListRendsForBodies, which DisablePosRend and EnablePosRend use to hide or show a
 * seat.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class PassengerBodyTrack : MonoBehaviour
{
    public virtual void Awake()
    {
        maxRends = 7;
        maxVariations = 5;
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Rebuilds the per-seat list from scratch. A bicycle gets one passenger at seat 0 and a
    /// motorbike one per seat from 0 to _maxBikerPos - 1; any other vehicle type leaves the list
    /// empty. _chosenBodyInd and _chosenCarInd apply to every seat, so all seats share the same
    /// body, sprites and saved colors.
    /// </summary>
    public virtual void Init(VehicleType _vehicleType, int _chosenBodyInd, int _maxBikerPos, int _chosenCarInd)
    {
        listOfListOfListRendsForBodies = new List<List<List<SpriteRenderer>>>();
        if (_vehicleType == VehicleType.Bicycle)
        {
            // The single bicycle passenger is read from the object named PassengerPos0.
            listOfListOfListRendsForBodies.Add(InitBody(_chosenBodyInd, 0, _chosenCarInd));
        }
        else
        {
            if (_vehicleType == VehicleType.Motorbike)
            {
                {
                    int _driverPosInd = default(int);
                    // Each InitBody call reassigns the shared per-body fields but returns newly
                    // allocated part lists, so the entries added here stay separate per seat;
                    // entry i holds the seat read from PassengerPos i.
                    for (;_driverPosInd < _maxBikerPos; _driverPosInd++)
                    {
                        listOfListOfListRendsForBodies.Add(InitBody(_chosenBodyInd, _driverPosInd, _chosenCarInd));
                    }
                }
                {
                    // Starting at 1 keeps seat 0 visible and hides the renderers of every other
                    // seat; with _maxBikerPos of 3, seats 1 and 2 start hidden until EnablePosRend
                    // shows them.
                    int _driverPosInd = 1;
                    for (;_driverPosInd < _maxBikerPos; _driverPosInd++)
                    {
                        foreach (List<SpriteRenderer> listRendsCurr in listOfListOfListRendsForBodies[_driverPosInd])
                        {
                            foreach (SpriteRenderer rend in listRendsCurr)
                            {
                                rend.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The order of these steps matters. Groups are built from the part lists, and current colors
    /// fall back to the defaults, which need the group count. The car-specific shadow tuning must
    /// follow the shadow loader, and sorting orders walk the finished part lists. Returns this
    /// body's nine part lists, which later InitBody calls leave untouched because they allocate new
    /// lists.
    /// </summary>
    public virtual List<List<SpriteRenderer>> InitBody(int _chosenBodyInd, int _driverPosInd, int _chosenCarInd)
    {
        InitListOfListRendsForBody(_driverPosInd);
        InitGroupsOfBodyRends(_chosenBodyInd);
        InitDftColors(_chosenBodyInd);
        InitCurrColors(_chosenBodyInd);
        LoadShadowSpritesForBodyRends(_chosenBodyInd);
        TuningForShadowSprites(_chosenBodyInd, _chosenCarInd);
        LoadStaticSpritesForBodyRends(_chosenBodyInd);
        LoadColorableSpritesToGroupsOfBodyRends(_chosenBodyInd, _chosenCarInd);
        ApplyColorsForGroupsOfBodyRends();
        SetAllSortingOrdersForBodyRends(_chosenBodyInd);
        return listOfListRendsForBody;
    }

    /// <summary>
    /// Creates nine part lists in a fixed order: body, arm 1, arm 2, forearm 1, forearm 2, leg 1,
    /// leg 2, shoe 1, shoe 2. The shadow, static and sorting-order steps all walk this same order,
    /// so their tables must change with it.
    /// </summary>
    public virtual void InitListOfListRendsForBody(int _driverPosInd)
    {
        listOfListRendsForBody = new List<List<SpriteRenderer>>();
        listRendsBody = new List<SpriteRenderer>();
        listRendsArm1 = new List<SpriteRenderer>();
        listRendsArm2 = new List<SpriteRenderer>();
        listRendsForeArm1 = new List<SpriteRenderer>();
        listRendsForeArm2 = new List<SpriteRenderer>();
        listRendsLeg1 = new List<SpriteRenderer>();
        listRendsLeg2 = new List<SpriteRenderer>();
        listRendsShoe1 = new List<SpriteRenderer>();
        listRendsShoe2 = new List<SpriteRenderer>();
        listOfListRendsForBody.Add(listRendsBody);
        listOfListRendsForBody.Add(listRendsArm1);
        listOfListRendsForBody.Add(listRendsArm2);
        listOfListRendsForBody.Add(listRendsForeArm1);
        listOfListRendsForBody.Add(listRendsForeArm2);
        listOfListRendsForBody.Add(listRendsLeg1);
        listOfListRendsForBody.Add(listRendsLeg2);
        listOfListRendsForBody.Add(listRendsShoe1);
        listOfListRendsForBody.Add(listRendsShoe2);
        // The seat object is looked up by name, PassengerPos plus the seat index, e.g.
        // PassengerPos1 for seat 1; if no such object exists, GameObject.Find returns null and the
        // .transform access fails.
        Transform passPos = GameObject.Find(("PassengerPos" + _driverPosInd)).transform;
        SpriteRenderer rendProc = null;
        int rendGroupInd = default(int);
        // Part list g reads from child g + 1 of the seat object, so child 0 is skipped. Each of
        // those children needs at least seven children carrying a SpriteRenderer. Slots 5 and 6 of
        // every part are later given the shadow and static sprites, and the color groups pick from
        // the lower slots.
        for (; rendGroupInd < listOfListRendsForBody.Count; rendGroupInd++)
        {
            {
                int rendInd = 0;
                for (;rendInd < 7; rendInd++)
                {
                    rendProc = ((SpriteRenderer)passPos.GetChild((1 + rendGroupInd)).transform.GetChild(rendInd).GetComponent(typeof(SpriteRenderer)));
                    listOfListRendsForBody[rendGroupInd].Add(rendProc);
                }
            }
        }
    }

    /// <summary>
    /// Needs maxGroupsOfColorableRends from InitGroupsOfBodyRends and the defaults from
    /// InitDftColors, so it runs after both. Each component is read from PlayerPrefs under a key
    /// built from body and group index, e.g. PassengerBodyInd2BodyGroupInd3ColorComp:g for body 2,
    /// group 3, green. A missing key yields that group's default component.
    /// </summary>
    public virtual void InitCurrColors(int _chosenBodyInd)
    {
        listCurrentColorValueArraysBodyGroups = new List<float[]>();
        int bodyGroupInd = default(int);
        for (; bodyGroupInd < maxGroupsOfColorableRends; bodyGroupInd++)
        {
            listCurrentColorValueArraysBodyGroups.Add(new float[] { PlayerPrefs.GetFloat(("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + bodyGroupInd + "ColorComp:" + "r"), listDftColorValueArraysBodyGroups[bodyGroupInd][0]), PlayerPrefs.GetFloat(("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + bodyGroupInd + "ColorComp:" + "g"), listDftColorValueArraysBodyGroups[bodyGroupInd][1]), PlayerPrefs.GetFloat(("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + bodyGroupInd + "ColorComp:" + "b"), listDftColorValueArraysBodyGroups[bodyGroupInd][2]) });
        }
    }

    /// <summary>
    /// Gives one sorting order to each renderer by walking the nine part lists and their seven
    /// slots in order, so each table holds 9 × 7 = 63 values in that order. Within a part, the five
    /// lower slots share one value, the shadow slot gets 35 or 15, and the static slot usually gets
    /// one above the shared value. Example: leg 1 covers entries 35 to 41 and gets 37 five times,
    /// then 35, then 38.
    /// </summary>
    public virtual void SetAllSortingOrdersForBodyRends(int _chosenBodyInd)
    {
        List<int> sortingOrders = null;
        // Body 3 differs only in entry 13, the static slot of arm 1. It gets 41 instead of 48, so
        // it draws below the arm 1 layers at 47 rather than above them.
        if (_chosenBodyInd == 3)
        {
            sortingOrders = new List<int>(new int[] { 39, 39, 39, 39, 39, 35, 40, 47, 47, 47, 47, 47, 35, 41, 19, 19, 19, 19, 19, 15, 20, 45, 45, 45, 45, 45, 35, 46, 17, 17, 17, 17, 17, 15, 18, 37, 37, 37, 37, 37, 35, 38, 21, 21, 21, 21, 21, 15, 22, 43, 43, 43, 43, 43, 35, 44, 23, 23, 23, 23, 23, 15, 24 });
        }
        else
        {
            sortingOrders = new List<int>(new int[] { 39, 39, 39, 39, 39, 35, 40, 47, 47, 47, 47, 47, 35, 48, 19, 19, 19, 19, 19, 15, 20, 45, 45, 45, 45, 45, 35, 46, 17, 17, 17, 17, 17, 15, 18, 37, 37, 37, 37, 37, 35, 38, 21, 21, 21, 21, 21, 15, 22, 43, 43, 43, 43, 43, 35, 44, 23, 23, 23, 23, 23, 15, 24 });
        }
        int counter = 0;
        foreach (List<SpriteRenderer> listRendsCurr in listOfListRendsForBody)
        {
            foreach (SpriteRenderer rend in listRendsCurr)
            {
                rend.sortingOrder = sortingOrders[counter];
                counter++;
            }
        }
    }

    /// <summary>
    /// For each color group g, loads every sprite in the Resources folder Bodies/Body{b}/Group{g}
    /// and hands them to the group's renderers using that group's counter list. A 1 gives the next
    /// sprite to one renderer, and a 2 gives the same sprite to two consecutive renderers. The
    /// counters of a list must add up to the group's renderer count, and the folder needs at least
    /// as many sprites as the list has entries.
    /// </summary>
    public virtual void LoadColorableSpritesToGroupsOfBodyRends(int _chosenBodyInd, int _chosenCarInd)
    {
        int rendGroupInd = 0;
        foreach (List<SpriteRenderer> listRendsCurr in listGroupsOfBodyRends)
        {
            UnityEngine.Object[] loadedSprites = Resources.LoadAll((((("Bodies/Body" + _chosenBodyInd) + "/Group") + rendGroupInd)), typeof(Sprite));
            List<Sprite> sprites = new List<Sprite>();
            for (int spriteInd = 0; spriteInd < loadedSprites.Length; spriteInd++)
            {
                sprites.Add(((Sprite)loadedSprites[spriteInd]));
            }
            List<int> currVariants = listCurrentBodyRendCounters[rendGroupInd];
            int anotherCounter = 0;
            int currVariant = 0;
            foreach (SpriteRenderer rendCh in listGroupsOfBodyRends[rendGroupInd])
            {
                // anotherCounter indexes both the counter list and the sprite array. Trace for
                // body 0, group 0, with counters {1, 2, 2} and renderers body, leg 1, leg 2, shoe
                // 1, shoe 2: the body gets sprite 0, both legs get sprite 1 and both shoes get
                // sprite 2.
                if (currVariants[anotherCounter] == 1)
                {
                    rendCh.sprite = sprites[anotherCounter];
                    anotherCounter++;
                }
                else
                {
                    if (currVariants[anotherCounter] == 2)
                    {
                        // currVariant records that the first renderer of a pair has been filled;
                        // anotherCounter advances only after the second one.
                        if (currVariant == 0)
                        {
                            rendCh.sprite = sprites[anotherCounter];
                            currVariant++;
                        }
                        else
                        {
                            if (currVariant == 1)
                            {
                                rendCh.sprite = sprites[anotherCounter];
                                anotherCounter++;
                                currVariant = 0;
                            }
                        }
                    }
                }
            }
            rendGroupInd++;
        }
        // For the listed car indices, bodies 1 to 4 swap in alternative torso sprites from their
        // Extras folder. These run after the group sprites are assigned, so they take precedence.
        // The replaced renderers are torso layers reached through their color group (group 0,
        // index 2 for body 1), so they are still tinted with that group's color. The group indices
        // used here must follow the layout in InitGroupsOfBodyRends. Only one body index can
        // match, so the early returns just end the method.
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
            {
                if (_chosenBodyInd == 1)
                {
                    listGroupsOfBodyRends[0][2].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Body1-0b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 2)
                {
                    // For body 2, group 0 index 2 is listRendsBody[0] and group 1 index 0 is
                    // listRendsBody[1], so both torso layers are replaced.
                    listGroupsOfBodyRends[0][2].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Body2-0b"), typeof(Sprite)));
                    listGroupsOfBodyRends[1][0].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Body2-1b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 3)
                {
                    // Body 3's first torso layer is the only member of group 0, hence index 0
                    // here.
                    listGroupsOfBodyRends[0][0].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Body3-0b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 4)
                {
                    listGroupsOfBodyRends[0][2].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Body4-0b"), typeof(Sprite)));
                }
                break;
            }
        }
    }

    /// <summary>
    /// Appends maxGroupsOfColorableRends empty lists. It relies on InitGroupsOfBodyRends having
    /// just created a new list and set the count.
    /// </summary>
    public virtual void InitListGroupsOfBodyRends()
    {
        {
            int _i = 0;
            for (;_i < maxGroupsOfColorableRends; _i++)
            {
                listGroupsOfBodyRends.Add(new List<SpriteRenderer>());
            }
        }
    }

    /// <summary>
    /// Defines, for body indices 0 to 4, how many color groups there are, which renderers belong to
    /// each, and the counter lists that the colorable sprite loader uses. Shadow and static slots
    /// are never grouped, and ungrouped renderers get no group sprite or tint here. A body index
    /// outside 0 to 4 matches no case and leaves the group list empty. Each group count here must
    /// equal the number of default colors in InitDftColors, e.g. 3 for body 0 and 8 for body 3.
    /// </summary>
    public virtual void InitGroupsOfBodyRends(int _chosenBodyInd)
    {
        listGroupsOfBodyRends = new List<List<SpriteRenderer>>();
        int bodyInd = _chosenBodyInd;
        switch (bodyInd)
        {
        case 0:
            {
                maxGroupsOfColorableRends = 3;
                InitListGroupsOfBodyRends();
                listGroupsOfBodyRends[0].Add(listRendsBody[0]);
                listGroupsOfBodyRends[0].Add(listRendsLeg1[0]);
                listGroupsOfBodyRends[0].Add(listRendsLeg2[0]);
                listGroupsOfBodyRends[0].Add(listRendsShoe1[0]);
                listGroupsOfBodyRends[0].Add(listRendsShoe2[0]);
                listGroupsOfBodyRends[1].Add(listRendsArm1[0]);
                listGroupsOfBodyRends[1].Add(listRendsArm2[0]);
                listGroupsOfBodyRends[1].Add(listRendsBody[1]);
                listGroupsOfBodyRends[1].Add(listRendsLeg1[1]);
                listGroupsOfBodyRends[1].Add(listRendsLeg2[1]);
                listGroupsOfBodyRends[1].Add(listRendsShoe1[1]);
                listGroupsOfBodyRends[1].Add(listRendsShoe2[1]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm1[0]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm2[0]);
                // Counters match renderer counts: {1,2,2} covers group 0's five renderers,
                // {2,1,2,2} covers group 1's seven, and {2} covers group 2's two. Groups 0, 1 and
                // 2 therefore use three, four and one sprites.
                listCurrentBodyRendCounters = new List<List<int>>(new List<int>[] { new List<int>(new int[] { 1, 2, 2 }), new List<int>(new int[] { 2, 1, 2, 2 }), new List<int>(new int[] { 2 }) });
                break;
            }

        case 1:
            {
                maxGroupsOfColorableRends = 6;
                InitListGroupsOfBodyRends();
                listGroupsOfBodyRends[0].Add(listRendsArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendsArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendsBody[0]);
                listGroupsOfBodyRends[1].Add(listRendsArm1[1]);
                listGroupsOfBodyRends[1].Add(listRendsArm2[1]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm1[0]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm2[0]);
                listGroupsOfBodyRends[3].Add(listRendsLeg1[0]);
                listGroupsOfBodyRends[3].Add(listRendsLeg2[0]);
                listGroupsOfBodyRends[3].Add(listRendsShoe1[0]);
                listGroupsOfBodyRends[3].Add(listRendsShoe2[0]);
                listGroupsOfBodyRends[4].Add(listRendsShoe1[1]);
                listGroupsOfBodyRends[4].Add(listRendsShoe2[1]);
                listGroupsOfBodyRends[5].Add(listRendsShoe1[2]);
                listGroupsOfBodyRends[5].Add(listRendsShoe2[2]);
                listCurrentBodyRendCounters = new List<List<int>>(new List<int>[] { new List<int>(new int[] { 2, 1 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2, 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }) });
                break;
            }

        case 2:
            {
                maxGroupsOfColorableRends = 6;
                InitListGroupsOfBodyRends();
                listGroupsOfBodyRends[0].Add(listRendsArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendsArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendsBody[0]);
                listGroupsOfBodyRends[0].Add(listRendsForeArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendsForeArm2[0]);
                listGroupsOfBodyRends[1].Add(listRendsBody[1]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm1[1]);
                listGroupsOfBodyRends[2].Add(listRendsForeArm2[1]);
                listGroupsOfBodyRends[3].Add(listRendsLeg1[0]);
                listGroupsOfBodyRends[3].Add(listRendsLeg2[0]);
                listGroupsOfBodyRends[3].Add(listRendsShoe1[0]);
                listGroupsOfBodyRends[3].Add(listRendsShoe2[0]);
                listGroupsOfBodyRends[4].Add(listRendsShoe1[1]);
                listGroupsOfBodyRends[4].Add(listRendsShoe2[1]);
                listGroupsOfBodyRends[5].Add(listRendsShoe1[2]);
                listGroupsOfBodyRends[5].Add(listRendsShoe2[2]);
                listCurrentBodyRendCounters = new List<List<int>>(new List<int>[] { new List<int>(new int[] { 2, 1, 2 }), new List<int>(new int[] { 1 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2, 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }) });
                break;
            }

        case 3:
            {
                maxGroupsOfColorableRends = 8;
                InitListGroupsOfBodyRends();
                listGroupsOfBodyRends[0].Add(listRendsBody[0]);
                listGroupsOfBodyRends[1].Add(listRendsBody[1]);
                listGroupsOfBodyRends[2].Add(listRendsBody[2]);
                listGroupsOfBodyRends[3].Add(listRendsArm1[0]);
                listGroupsOfBodyRends[3].Add(listRendsArm2[0]);
                listGroupsOfBodyRends[4].Add(listRendsForeArm1[0]);
                listGroupsOfBodyRends[4].Add(listRendsForeArm2[0]);
                listGroupsOfBodyRends[5].Add(listRendsLeg1[0]);
                listGroupsOfBodyRends[5].Add(listRendsLeg2[0]);
                listGroupsOfBodyRends[5].Add(listRendsShoe1[0]);
                listGroupsOfBodyRends[5].Add(listRendsShoe2[0]);
                listGroupsOfBodyRends[6].Add(listRendsShoe1[1]);
                listGroupsOfBodyRends[6].Add(listRendsShoe2[1]);
                listGroupsOfBodyRends[7].Add(listRendsShoe1[2]);
                listGroupsOfBodyRends[7].Add(listRendsShoe2[2]);
                // Each of body 3's three torso layers is its own group with counter 1, so each
                // layer gets its own sprite and its own color.
                listCurrentBodyRendCounters = new List<List<int>>(new List<int>[] { new List<int>(new int[] { 1 }), new List<int>(new int[] { 1 }), new List<int>(new int[] { 1 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2, 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }) });
                break;
            }

        case 4:
            {
                maxGroupsOfColorableRends = 5;
                InitListGroupsOfBodyRends();
                listGroupsOfBodyRends[0].Add(listRendsArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendsArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendsBody[0]);
                listGroupsOfBodyRends[0].Add(listRendsBody[1]);
                listGroupsOfBodyRends[1].Add(listRendsForeArm1[0]);
                listGroupsOfBodyRends[1].Add(listRendsForeArm2[0]);
                listGroupsOfBodyRends[2].Add(listRendsLeg1[0]);
                listGroupsOfBodyRends[2].Add(listRendsLeg2[0]);
                listGroupsOfBodyRends[2].Add(listRendsShoe1[0]);
                listGroupsOfBodyRends[2].Add(listRendsShoe2[0]);
                listGroupsOfBodyRends[3].Add(listRendsShoe1[1]);
                listGroupsOfBodyRends[3].Add(listRendsShoe2[1]);
                listGroupsOfBodyRends[4].Add(listRendsShoe1[2]);
                listGroupsOfBodyRends[4].Add(listRendsShoe2[2]);
                // Group 0 holds arm 1, arm 2 and two torso layers, matched by {2, 1, 1}: both arms
                // share one sprite, and each torso layer gets its own.
                listCurrentBodyRendCounters = new List<List<int>>(new List<int>[] { new List<int>(new int[] { 2, 1, 1 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2, 2 }), new List<int>(new int[] { 2 }), new List<int>(new int[] { 2 }) });
                break;
            }
        }
    }

    /// <summary>
    /// Fills two parallel lists with one RGB triple per color group of the chosen body, in group
    /// order; the component values lie between 0 and 1. InitCurrColors uses the first list as the
    /// fallback for saved colors. The second list holds an alternative triple per group, with the
    /// same count per body.
    /// </summary>
    public virtual void InitDftColors(int _chosenBodyInd)
    {
        listDftColorValueArraysBodyGroups = new List<float[]>();
        listEx1ColorValueArraysBodyGroups = new List<float[]>();
        int bodyInd = _chosenBodyInd;
        switch (bodyInd)
        {
        case 0:
            {
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.14f, 0.478f, 0.717f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.14f, 0.478f, 0.717f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.8f, 0.55f, 0.24f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.8f, 0.55f, 0.24f });
                break;
            }

        case 1:
            {
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.25f, 0.25f, 0.25f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.335f, 0.535f, 0.735f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.725f, 0.725f, 0.725f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.32f, 0.32f, 0.32f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.85f, 0.31f, 0.36f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.465f, 0.635f, 0.775f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.2f, 0.2f, 0.2f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.54f, 0.38f, 0.25f });
                break;
            }

        case 2:
            {
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.46f, 0.58f, 0.16f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.925f, 0.275f, 0.16f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.415f, 0.545f, 0.74f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.7f, 0.7f, 0.7f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.38f, 0.29f, 0.24f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.05f, 0.478f, 0.717f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.25f, 0.725f, 0.46f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.9f, 0.375f, 0.4f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.725f, 0.725f, 0.725f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.633f, 0.238f, 0.21f });
                break;
            }

        case 3:
            {
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.26f, 0.56f, 0.85f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.925f, 0.275f, 0.16f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.9f, 0.9f, 0.9f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.89f, 0.865f, 0.87f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.52f, 0.33f, 0.19f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.81f, 0.82f, 0.815f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.18f, 0.18f, 0.18f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.475f, 0.41f, 0.56f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.25f, 0.725f, 0.46f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.9f, 0.9f, 0.9f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.86f, 0.86f, 0.63f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.43f, 0.63f, 0.79f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.78f, 0.78f, 0.78f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.5f, 0.375f, 0.25f });
                break;
            }

        case 4:
            {
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.9f, 0.9f, 0.9f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.765f, 0.485f, 0.627f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.37f, 0.437f, 0.83f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.5f, 0.37f, 0.25f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.875f, 0.83f, 0.64f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.415f, 0.545f, 0.74f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.825f, 0.825f, 0.825f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.86f, 0.29f, 0.26f });
                break;
            }
        }
    }

    /// <summary>
    /// Puts a shadow sprite from Bodies/Body{b}/ into slot 5 of each of the nine part lists, with
    /// shadowTypes pairing the parts. The body gets Shadow-0, both arms Shadow-1, both forearms
    /// Shadow-2, both legs Shadow-3 and both shoes Shadow-4. The five entries cover exactly 1 + 2 ×
    /// 4 = 9 part lists; a tenth part list would read past the end of shadowTypes.
    /// </summary>
    public virtual void LoadShadowSpritesForBodyRends(int _chosenBodyInd)
    {
        string shadowSpritePath = (("Bodies/Body" + _chosenBodyInd) + "/" + "Shadow-");
        List<int> shadowTypes = new List<int>(new int[] { 1, 2, 2, 2, 2 });
        int _currBodyGroupInd = 0;
        int _seconVar = 0;
        foreach (List<SpriteRenderer> rends in listOfListRendsForBody)
        {
            if (shadowTypes[_currBodyGroupInd] == 1)
            {
                rends[5].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                _currBodyGroupInd++;
            }
            else
            {
                if (shadowTypes[_currBodyGroupInd] == 2)
                {
                    // _seconVar marks the first part of a pair, so both parts load the same index
                    // before _currBodyGroupInd advances.
                    if (_seconVar == 0)
                    {
                        rends[5].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                        _seconVar++;
                    }
                    else
                    {
                        if (_seconVar == 1)
                        {
                            rends[5].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                            _currBodyGroupInd++;
                            _seconVar = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs after LoadShadowSpritesForBodyRends so its replacement is not overwritten. For the
    /// listed car indices and bodies 1 to 4, the body part's shadow (slot 5 of the body list)
    /// becomes that body's Extras/Shadow-0b sprite. Body 0, and every car index not listed, keeps
    /// the shadow loaded earlier.
    /// </summary>
    public virtual void TuningForShadowSprites(int _chosenBodyInd, int _chosenCarInd)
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
            {
                if (_chosenBodyInd == 1)
                {
                    listOfListRendsForBody[0][5].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Shadow-0b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 2)
                {
                    listOfListRendsForBody[0][5].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Shadow-0b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 3)
                {
                    listOfListRendsForBody[0][5].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Shadow-0b"), typeof(Sprite)));
                    return;
                }
                break;
            }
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
            {
                if (_chosenBodyInd == 4)
                {
                    listOfListRendsForBody[0][5].sprite = ((Sprite)Resources.Load((("Bodies/Body" + _chosenBodyInd) + "/Extras/Shadow-0b"), typeof(Sprite)));
                }
                break;
            }
        }
    }

    /// <summary>
    /// Uses the same pairing as the shadow loader but fills slot 6 with the Static- sprites: the
    /// body gets Static-0, the arms Static-1, and so on up to Static-4 for the shoes. Here the
    /// local named shadowSpritePath holds the Static- path.
    /// </summary>
    public virtual void LoadStaticSpritesForBodyRends(int _chosenBodyInd)
    {
        string shadowSpritePath = (("Bodies/Body" + _chosenBodyInd) + "/" + "Static-");
        List<int> shadowTypes = new List<int>(new int[] { 1, 2, 2, 2, 2 });
        int _currBodyGroupInd = 0;
        int _seconVar = 0;
        foreach (List<SpriteRenderer> rends in listOfListRendsForBody)
        {
            if (shadowTypes[_currBodyGroupInd] == 1)
            {
                rends[6].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                _currBodyGroupInd++;
            }
            else
            {
                if (shadowTypes[_currBodyGroupInd] == 2)
                {
                    if (_seconVar == 0)
                    {
                        rends[6].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                        _seconVar++;
                    }
                    else
                    {
                        if (_seconVar == 1)
                        {
                            rends[6].sprite = Resources.Load<Sprite>((shadowSpritePath + _currBodyGroupInd));
                            _currBodyGroupInd++;
                            _seconVar = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tints every renderer of color group g with current color g at full alpha, matching groups
    /// and colors by position. InitCurrColors builds one color per group, which keeps the two lists
    /// the same length. Shadow and static slots belong to no group and are not tinted here.
    /// </summary>
    public virtual void ApplyColorsForGroupsOfBodyRends()
    {
        int bodyGroupInd = 0;
        foreach (List<SpriteRenderer> listArtCurr in listGroupsOfBodyRends)
        {
            foreach (SpriteRenderer rend in listArtCurr)
            {
                rend.color = new Color(listCurrentColorValueArraysBodyGroups[bodyGroupInd][0], listCurrentColorValueArraysBodyGroups[bodyGroupInd][1], listCurrentColorValueArraysBodyGroups[bodyGroupInd][2], 1F);
            }
            bodyGroupInd++;
        }
    }

    /// <summary>
    /// Hides every renderer of one seat by deactivating its GameObject. The index refers to
    /// listOfListOfListRendsForBodies: a bicycle only has seat 0, and a motorbike has seats 0 to
    /// _maxBikerPos - 1.
    /// </summary>
    public virtual void DisablePosRend(int _driverPosInd)
    {
        foreach (List<SpriteRenderer> listRendsCurr in listOfListOfListRendsForBodies[_driverPosInd])
        {
            foreach (SpriteRenderer rend in listRendsCurr)
            {
                rend.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Counterpart of DisablePosRend; it reactivates all renderers of a seat hidden by Init or
    /// DisablePosRend, including its shadow and static slots.
    /// </summary>
    public virtual void EnablePosRend(int _driverPosInd)
    {
        foreach (List<SpriteRenderer> listRendsCurr in listOfListOfListRendsForBodies[_driverPosInd])
        {
            foreach (SpriteRenderer rend in listRendsCurr)
            {
                rend.gameObject.SetActive(true);
            }
        }
    }

    public int maxVariations;
    public int maxRends;
    /// <summary>
    /// Color group count of the body being built. InitGroupsOfBodyRends sets it, and
    /// InitListGroupsOfBodyRends and InitCurrColors read it.
    /// </summary>
    public int maxGroupsOfColorableRends;
    /// <summary>
    /// One entry per seat, each holding that seat's nine part lists of seven renderers. Init fills
    /// it, and the Enable/DisablePosRend methods index it by seat.
    /// </summary>
    public List<List<List<SpriteRenderer>>> listOfListOfListRendsForBodies;
    /// <summary>
    /// Part lists of the body being built; each InitBody call reassigns it.
    /// </summary>
    public List<List<SpriteRenderer>> listOfListRendsForBody;
    public List<SpriteRenderer> listRendsBody;
    public List<SpriteRenderer> listRendsArm1;
    public List<SpriteRenderer> listRendsArm2;
    public List<SpriteRenderer> listRendsForeArm1;
    public List<SpriteRenderer> listRendsForeArm2;
    public List<SpriteRenderer> listRendsLeg1;
    public List<SpriteRenderer> listRendsLeg2;
    public List<SpriteRenderer> listRendsShoe1;
    public List<SpriteRenderer> listRendsShoe2;
    /// <summary>
    /// Color groups of the body being built: group g gets sprites from the Group{g} folder and is
    /// tinted with current color g.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfBodyRends;
    /// <summary>
    /// One counter list per color group, with entries of 1 or 2 telling how many consecutive
    /// renderers share each loaded sprite.
    /// </summary>
    public List<List<int>> listCurrentBodyRendCounters;
    public List<float[]> listDftColorValueArraysBodyGroups;
    public List<float[]> listEx1ColorValueArraysBodyGroups;
    /// <summary>
    /// Current RGB per color group, taken from PlayerPrefs or from the defaults.
    /// </summary>
    public List<float[]> listCurrentColorValueArraysBodyGroups;
    public List<int> listSortingOrdersForRendBody;
    public Transform driver;
}
