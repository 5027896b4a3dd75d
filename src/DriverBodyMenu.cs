/*
 * Builds and recolors a 2D rider figure made of sprite renderers under one scene object. Init
 * finds the rig, gathers nine part lists of seven renderers each, and then builds the chosen body:
 * default palettes, shadow and static sprites, colorable groups with their sprites, saved or
 * default colors from PlayerPrefs, and sorting orders. The group lists, color arrays and
 * maxGroupsOfColorableRends are shared state that is rebuilt on every body change, and group index
 * i means the same group in all of them. ChangeColor and the preset setters recolor groups live,
 * UpdatePlayerPrefsBody saves the colors, and ScaleToBig together with Update gives one group a
 * highlight that shrinks back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Boo.Lang.Runtime;

/// <summary>
/// Holds the renderer lists, palettes and highlight state for one rider rig. Init must run first
/// because it builds the part lists that every other method indexes.
/// </summary>
[System.Serializable]
public class DriverBodyMenu : MonoBehaviour
{

    public int maxVariations;
    /// <summary>
    /// Awake sets this to 7, the number of child renderers ListAllBodyRends reads under each part,
    /// although that loop uses the literal 7.
    /// </summary>
    public int maxRends;
    /// <summary>
    /// Number of colorable groups for the current body. InitGroupsOfBodyRends sets it to 3, 6, 6, 8
    /// or 5 for bodies 0 to 4, and the color-loading, saving and group-building loops all run to
    /// this count.
    /// </summary>
    public int maxGroupsOfColorableRends;

    /// <summary>
    /// The nine part lists in the fixed order body, arm 1, arm 2, forearm 1, forearm 2, leg 1, leg
    /// 2, shoe 1, shoe 2. Each holds seven renderers: slot 5 takes the shadow sprite, slot 6 the
    /// static sprite, and the colorable groups draw on slots 0 to 2.
    /// </summary>
    public List<List<SpriteRenderer>> listOfListRendBody;
    public List<SpriteRenderer> listRendBody;
    public List<SpriteRenderer> listRendArm1;
    public List<SpriteRenderer> listRendArm2;
    public List<SpriteRenderer> listRendForeArm1;
    public List<SpriteRenderer> listRendForeArm2;
    public List<SpriteRenderer> listRendLeg1;
    public List<SpriteRenderer> listRendLeg2;
    public List<SpriteRenderer> listRendShoe1;
    public List<SpriteRenderer> listRendShoe2;

    /// <summary>
    /// Colorable groups for the current body. Every renderer in group i gets the color at index i
    /// of the color arrays, and the group loads its sprites from the GroupN folder with the same
    /// index.
    /// </summary>
    public List<List<SpriteRenderer>> listGroupsOfBodyRends;

    /// <summary>
    /// Run lengths per group: 1 means the next renderer gets its own sprite, 2 means the next two
    /// renderers share one. The runs of a group must add up to its renderer count.
    /// </summary>
    public List<List<int>> listCurrentBodyRendCounters;

    /// <summary>
    /// Default RGB triples, one per group, each component in 0 to 1. They are also the fallback
    /// when no saved color exists.
    /// </summary>
    public List<float[]> listDftColorValueArraysBodyGroups;
    /// <summary>
    /// Alternative preset triples, one per group, applied by SetColorsToEx1.
    /// </summary>
    public List<float[]> listEx1ColorValueArraysBodyGroups;

    /// <summary>
    /// Colors in effect when the body was last built: the saved value where one exists, otherwise
    /// the default.
    /// </summary>
    public List<float[]> listCurrentColorValueArraysBodyGroups;

    public List<int> listSortingOrdersForRendBody;

    /// <summary>
    /// Last RGB passed to ChangeColor. -1 is outside the 0 to 1 color range, so the first call
    /// always applies.
    /// </summary>
    private float prevCompValueRed = -1;
    private float prevCompValueGreen = -1;
    private float prevCompValueBlue = -1;

    // Biker Body Position
    public Transform driver = null;
    /// <summary>
    /// 0 selects the resource folders under Bodies/BodyN and 1 selects those under
    /// Bodies/Female/BodyN.
    /// </summary>
    public int maleOrFemale;

    // Scale-up-Scale-Down Effect
    public float scale;
    /// <summary>
    /// Amount taken off the x and y scale each frame while a highlighted group shrinks back; scale
    /// is the enlarged size. ScaleToBig sets both.
    /// </summary>
    public float speed;
    /// <summary>
    /// Sorting orders of the highlighted group saved by ScaleToBig in group order, so ScaleToNormal
    /// can restore them one for one.
    /// </summary>
    public List<int> listCurrentBikerRendBodyGroupSortingOrders;
    /// <summary>
    /// Group the highlight acts on; Update passes it to ScaleToNormal.
    /// </summary>
    public int currentBodyPartInd;
    /// <summary>
    /// While true, Update shrinks the highlighted group each frame. ScaleToNormal clears it once
    /// the group is back at scale 1.
    /// </summary>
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
    /// Finds the scene object named BikerPos0 as the rig root, collects its renderers, then builds
    /// the given body. GameObject.Find returns null when no such active object exists, and the
    /// transform access then throws.
    /// </summary>
    public virtual void Init(int _chosenCarInd, int _chosenBodyInd)
    {

        driver = GameObject.Find("BikerPos0").transform;
        // Renderers must be listed before any sprite or color is set, since every later step
        // indexes these lists.
        InitRends();
        InitBodyColors(_chosenCarInd, _chosenBodyInd);

    }

    /// <summary>
    /// Creates the nine part lists fresh and registers them in a fixed order. That order is both
    /// the child order read from the rig and the row order of the sorting-order tables, so adding
    /// or moving a part means changing both.
    /// </summary>
    public virtual void InitRends()
    {
        listOfListRendBody = new List<List<SpriteRenderer>>();
        listRendBody = new List<SpriteRenderer>();
        listRendArm1 = new List<SpriteRenderer>();
        listRendArm2 = new List<SpriteRenderer>();
        listRendForeArm1 = new List<SpriteRenderer>();
        listRendForeArm2 = new List<SpriteRenderer>();
        listRendLeg1 = new List<SpriteRenderer>();
        listRendLeg2 = new List<SpriteRenderer>();
        listRendShoe1 = new List<SpriteRenderer>();
        listRendShoe2 = new List<SpriteRenderer>();

        listOfListRendBody.Add(listRendBody);
        listOfListRendBody.Add(listRendArm1);
        listOfListRendBody.Add(listRendArm2);
        listOfListRendBody.Add(listRendForeArm1);
        listOfListRendBody.Add(listRendForeArm2);
        listOfListRendBody.Add(listRendLeg1);
        listOfListRendBody.Add(listRendLeg2);
        listOfListRendBody.Add(listRendShoe1);
        listOfListRendBody.Add(listRendShoe2);

        ListAllBodyRends();

    }

    /// <summary>
    /// Fills part list i from rig child 1 + i, so the rig's first child is skipped. GetChild throws
    /// if a part has fewer than seven children; a full rig gives 9 × 7 = 63 renderers.
    /// </summary>
    public virtual void ListAllBodyRends()
    {
        SpriteRenderer rendTemp = null;

        for (int i = 0; i < listOfListRendBody.Count; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                rendTemp = (SpriteRenderer)driver.GetChild(1 + i).transform.GetChild(j).GetComponent(typeof(SpriteRenderer));
                listOfListRendBody[i].Add(rendTemp);
            }
        }
    }


    /// <summary>
    /// First build of a body. Shadow sprites are loaded before ExtraTuningForShadows overrides one
    /// of them, and the groups must exist before their sprites and colors are set.
    /// </summary>
    public virtual void InitBodyColors(int _chosenCarInd, int _chosenBodyInd)
    {

        // A new list, so colors of a previous body do not linger at the same group indices.
        listCurrentColorValueArraysBodyGroups = new List<float[]>();


        UpdateListDftColorValuesBody(_chosenBodyInd);
        // Shadow and static loading read maleOrFemale as it stands, so it must be set before this
        // build.
        LoadShadowSpritesForBodyRends(_chosenBodyInd);


        ExtraTuningForShadows(_chosenCarInd, _chosenBodyInd);


        LoadStaticSpritesForBodyRends(_chosenBodyInd);

        InitGroupsOfBodyRends(_chosenBodyInd);
        LoadColorableSpritesToGroupsOfBodyRends(_chosenCarInd, _chosenBodyInd);

        // Reads a saved color per group and falls back to the default component. For body 2, group
        // 3 the red key is BodyInd2BodyGroupInd3ColorComp:r, the same key UpdatePlayerPrefsBody
        // writes. For bodies 0 to 4 the default list has exactly as many entries as this loop
        // runs.
        for (int i = 0; i < maxGroupsOfColorableRends; i++)
            listCurrentColorValueArraysBodyGroups.Add(new float[] { PlayerPrefs.GetFloat(("BodyInd" + _chosenBodyInd) + "BodyGroupInd" + i + "ColorComp:" + "r", listDftColorValueArraysBodyGroups[i][0]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listDftColorValueArraysBodyGroups[i][1]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listDftColorValueArraysBodyGroups[i][2]) });

        // Runs only after the current list is filled, since ApplyColorValuesForGroupsOfBodyRends
        // indexes it by group.
        ApplyColorValuesForGroupsOfBodyRends();
        SetAllSortingOrdersForBodyRends(_chosenCarInd, _chosenBodyInd);

    }

    /// <summary>
    /// Assigns each of the 63 renderers a sorting order by walking the part lists with one flat
    /// index, so table row r is part r and column s is slot s. In each row slots 0 to 4 share a
    /// value, the shadow gets 25 or 5, and the static slot usually sits one above the row (body:
    /// 29, shadow 25, static 30). Arm 2, forearm 2, leg 2 and shoe 2 use values from 5 to 14; the
    /// other parts use values from 25 to 38.
    /// </summary>
    public virtual void SetAllSortingOrdersForBodyRends(int _chosenCarInd, int _chosenBodyInd)
    {

        List<int> listSortingOrders = null;


        // Body 3 differs in one entry only: the static slot of arm 1 gets 31 instead of 38, below
        // arm 1's own 37.
        if (_chosenBodyInd == 3)
            listSortingOrders = new List<int>(new int[] {
                29,29,29,29,29,25,30,
                37,37,37,37,37,25,31,
                9,9,9,9,9,5,10,
                35,35,35,35,35,25,36,
                7,7,7,7,7,5,8,
                27,27,27,27,27,25,28,
                11,11,11,11,11,5,12,
                33,33,33,33,33,25,34,
                13,13,13,13,13,5,14
            });
        else
            listSortingOrders = new List<int>(new int[] {
                29,29,29,29,29,25,30,
                37,37,37,37,37,25,38,
                9,9,9,9,9,5,10,
                35,35,35,35,35,25,36,
                7,7,7,7,7,5,8,
                27,27,27,27,27,25,28,
                11,11,11,11,11,5,12,
                33,33,33,33,33,25,34,
                13,13,13,13,13,5,14
            });


        int groupInd = 0;

        // The loop variable hides the field listRendBody; it is each part list in turn. The table
        // must hold an entry for every renderer or indexing throws.
        foreach (List<SpriteRenderer> listRendBody in listOfListRendBody)
        {

            foreach (SpriteRenderer rendBody in listRendBody)
            {
                rendBody.sortingOrder = listSortingOrders[groupInd];
                // groupInd here is a flat renderer index from 0 to 62, not a color group.
                groupInd++;
            }

        }

    }

    /// <summary>
    /// Loads each colorable group's sprites from the folder for this body and group index, then
    /// hands them to the group's renderers by the run lengths in listCurrentBodyRendCounters. Each
    /// group's folder must hold at least as many sprites as the group has runs.
    /// </summary>
    public virtual void LoadColorableSpritesToGroupsOfBodyRends(int _chosenCarInd, int _chosenBodyInd)
    {

        int groupInd = 0;
        foreach (List<SpriteRenderer> listRendBody in listGroupsOfBodyRends)
        {
            Sprite[] arrColors = null;
            // Only the values 0 and 1 pick a folder.
            if (maleOrFemale == 0)
                arrColors = Resources.LoadAll<Sprite>("Bodies/Body" + _chosenBodyInd + "/Group" + groupInd);
            else if (maleOrFemale == 1)
                arrColors = Resources.LoadAll<Sprite>("Bodies/Female/Body" + _chosenBodyInd + "/Group" + groupInd);


            // Sprites are used by their position in the array LoadAll returns.
            List<Sprite> listColorSprites = new List<Sprite>();

            foreach (Sprite colorSprite in arrColors)
            {
                listColorSprites.Add(colorSprite);
            }

            // tempCount indexes both the run list and the sprite list, and tempCount2 counts
            // renderers inside a run of 2. For body 0 group 0, runs {1,2,2} over body, leg 1, leg
            // 2, shoe 1, shoe 2 give sprites 0, 1, 1, 2, 2.
            List<int> currentListOfBodyRendCounters = listCurrentBodyRendCounters[groupInd];
            int tempCount = 0;
            int tempCount2 = 0;
            foreach (SpriteRenderer rendBody in listGroupsOfBodyRends[groupInd])
            {

                // A run of 1 uses one renderer and moves to the next sprite.
                if (currentListOfBodyRendCounters[tempCount] == 1)
                {
                    rendBody.sprite = listColorSprites[tempCount];
                    tempCount++;
                }
                else if (currentListOfBodyRendCounters[tempCount] == 2)
                {
                    // In a run of 2 the first renderer only bumps tempCount2. The second also
                    // moves to the next sprite and resets tempCount2.
                    if (tempCount2 == 0)
                    {
                        rendBody.sprite = listColorSprites[tempCount];
                        tempCount2++;
                    }
                    else if (tempCount2 == 1)
                    {
                        rendBody.sprite = listColorSprites[tempCount];
                        tempCount++;
                        tempCount2 = 0;
                    }
                }

            }
            groupInd++;
        }



        // For cars 9 to 14, 18 to 20 and 26, bodies 1 to 4 swap one or two renderers of the body
        // part for sprites from the body's Extras folder. These switches must run after the loop
        // above or its sprites would replace them. Their paths contain no Female segment, whatever
        // maleOrFemale holds.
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
                // Body 1: group 0 renderer 2 is body slot 0 (see case 1 of InitGroupsOfBodyRends).
                if (_chosenBodyInd == 1)
                {
                    listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Body" + _chosenBodyInd + "-0b", typeof(Sprite)) as Sprite;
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
                // Body 2: group 0 renderer 2 is body slot 0 and group 1 renderer 0 is body slot 1;
                // they take the -0b and -1b sprites.
                if (_chosenBodyInd == 2)
                {
                    listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Body" + _chosenBodyInd + "-0b", typeof(Sprite)) as Sprite;
                    listGroupsOfBodyRends[1][0].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Body" + _chosenBodyInd + "-1b", typeof(Sprite)) as Sprite;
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
                // Body 3 puts body slot 0 first in group 0, hence index 0 here.
                if (_chosenBodyInd == 3)
                {
                    listGroupsOfBodyRends[0][0].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Body" + _chosenBodyInd + "-0b", typeof(Sprite)) as Sprite;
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
                // Body 4: group 0 renderer 2 is again body slot 0.
                if (_chosenBodyInd == 4)
                    listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Body" + _chosenBodyInd + "-0b", typeof(Sprite)) as Sprite;
                break;
        }

    }


    /// <summary>
    /// Appends one empty list per group. maxGroupsOfColorableRends must already be set for the body
    /// and listGroupsOfBodyRends freshly created, or new groups would pile onto old ones.
    /// </summary>
    public virtual void InitListGroupsOfBodyRends()
    {

        for (int i = 0; i < maxGroupsOfColorableRends; i++)
            listGroupsOfBodyRends.Add(new List<SpriteRenderer>());
    }

    /// <summary>
    /// Builds the colorable groups and their run lengths for body index 0 to 4. Left and right
    /// parts sit side by side so a run of 2 can give them one sprite, and each group's run list
    /// must match its renderers: case 1 group 0 is arm 1, arm 2, body with runs {2,1}. Any other
    /// index matches no case, leaving the groups empty and the count and runs from before.
    /// </summary>
    public virtual void InitGroupsOfBodyRends(int _chosenBodyInd)
    {
        // A new list, so the empty-group helper below starts from zero groups.
        listGroupsOfBodyRends = new List<List<SpriteRenderer>>();




        switch (_chosenBodyInd)
        {

            case 0:
                maxGroupsOfColorableRends = 3;

                InitListGroupsOfBodyRends();

                listGroupsOfBodyRends[0].Add(listRendBody[0]);
                listGroupsOfBodyRends[0].Add(listRendLeg1[0]);
                listGroupsOfBodyRends[0].Add(listRendLeg2[0]);
                listGroupsOfBodyRends[0].Add(listRendShoe1[0]);
                listGroupsOfBodyRends[0].Add(listRendShoe2[0]);

                listGroupsOfBodyRends[1].Add(listRendArm1[0]);
                listGroupsOfBodyRends[1].Add(listRendArm2[0]);
                listGroupsOfBodyRends[1].Add(listRendBody[1]);
                listGroupsOfBodyRends[1].Add(listRendLeg1[1]);
                listGroupsOfBodyRends[1].Add(listRendLeg2[1]);
                listGroupsOfBodyRends[1].Add(listRendShoe1[1]);
                listGroupsOfBodyRends[1].Add(listRendShoe2[1]);

                listGroupsOfBodyRends[2].Add(listRendForeArm1[0]);
                listGroupsOfBodyRends[2].Add(listRendForeArm2[0]);


                // Runs add up to 5, 7 and 2, the renderer counts of the three groups above.
                listCurrentBodyRendCounters = new List<List<int>> { 
                    new List<int> { 1,2,2 },
                    new List<int> { 2,1,2,2 },
                    new List<int> { 2 } };

                break;
            case 1:
                maxGroupsOfColorableRends = 6;
                InitListGroupsOfBodyRends();

                listGroupsOfBodyRends[0].Add(listRendArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendBody[0]);

                listGroupsOfBodyRends[1].Add(listRendArm1[1]);
                listGroupsOfBodyRends[1].Add(listRendArm2[1]);

                listGroupsOfBodyRends[2].Add(listRendForeArm1[0]);
                listGroupsOfBodyRends[2].Add(listRendForeArm2[0]);

                listGroupsOfBodyRends[3].Add(listRendLeg1[0]);
                listGroupsOfBodyRends[3].Add(listRendLeg2[0]);
                listGroupsOfBodyRends[3].Add(listRendShoe1[0]);
                listGroupsOfBodyRends[3].Add(listRendShoe2[0]);

                listGroupsOfBodyRends[4].Add(listRendShoe1[1]);
                listGroupsOfBodyRends[4].Add(listRendShoe2[1]);

                listGroupsOfBodyRends[5].Add(listRendShoe1[2]);
                listGroupsOfBodyRends[5].Add(listRendShoe2[2]);


                // Runs add up to 3, 2, 2, 4, 2 and 2.
                listCurrentBodyRendCounters = new List<List<int>> { 
                    new List<int> { 2,1 },
                    new List<int> { 2 },
                    new List<int> { 2 },
                    new List<int> { 2,2 },
                    new List<int> { 2 },
                    new List<int> { 2 } };

                break;

            case 2:
                maxGroupsOfColorableRends = 6;
                InitListGroupsOfBodyRends();

                listGroupsOfBodyRends[0].Add(listRendArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendBody[0]);
                listGroupsOfBodyRends[0].Add(listRendForeArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendForeArm2[0]);

                listGroupsOfBodyRends[1].Add(listRendBody[1]);

                listGroupsOfBodyRends[2].Add(listRendForeArm1[1]);
                listGroupsOfBodyRends[2].Add(listRendForeArm2[1]);

                listGroupsOfBodyRends[3].Add(listRendLeg1[0]);
                listGroupsOfBodyRends[3].Add(listRendLeg2[0]);
                listGroupsOfBodyRends[3].Add(listRendShoe1[0]);
                listGroupsOfBodyRends[3].Add(listRendShoe2[0]);

                listGroupsOfBodyRends[4].Add(listRendShoe1[1]);
                listGroupsOfBodyRends[4].Add(listRendShoe2[1]);

                listGroupsOfBodyRends[5].Add(listRendShoe1[2]);
                listGroupsOfBodyRends[5].Add(listRendShoe2[2]);


                // Runs add up to 5, 1, 2, 4, 2 and 2; body slot 0 stands alone between the arm and
                // forearm pairs.
                listCurrentBodyRendCounters = new List<List<int>> { 
                    new List<int> { 2,1,2 },
                    new List<int> { 1 },
                    new List<int> { 2 },
                    new List<int> { 2,2 },
                    new List<int> { 2 },
                    new List<int> { 2 } };

                break;
            case 3:
                maxGroupsOfColorableRends = 8;
                InitListGroupsOfBodyRends();

                listGroupsOfBodyRends[0].Add(listRendBody[0]);

                listGroupsOfBodyRends[1].Add(listRendBody[1]);

                listGroupsOfBodyRends[2].Add(listRendBody[2]);

                listGroupsOfBodyRends[3].Add(listRendArm1[0]);
                listGroupsOfBodyRends[3].Add(listRendArm2[0]);

                listGroupsOfBodyRends[4].Add(listRendForeArm1[0]);
                listGroupsOfBodyRends[4].Add(listRendForeArm2[0]);

                listGroupsOfBodyRends[5].Add(listRendLeg1[0]);
                listGroupsOfBodyRends[5].Add(listRendLeg2[0]);
                listGroupsOfBodyRends[5].Add(listRendShoe1[0]);
                listGroupsOfBodyRends[5].Add(listRendShoe2[0]);

                listGroupsOfBodyRends[6].Add(listRendShoe1[1]);
                listGroupsOfBodyRends[6].Add(listRendShoe2[1]);

                listGroupsOfBodyRends[7].Add(listRendShoe1[2]);
                listGroupsOfBodyRends[7].Add(listRendShoe2[2]);


                // The first three groups each color one body slot on its own, hence runs of 1.
                // Totals are 1, 1, 1, 2, 2, 4, 2 and 2.
                listCurrentBodyRendCounters = new List<List<int>> { 
                    new List<int> { 1 },
                    new List<int> { 1 },
                    new List<int> { 1 },
                    new List<int> { 2 },
                    new List<int> { 2 },
                    new List<int> { 2,2 },
                    new List<int> { 2 },
                    new List<int> { 2 } };

                break;

            case 4:
                maxGroupsOfColorableRends = 5;
                InitListGroupsOfBodyRends();

                listGroupsOfBodyRends[0].Add(listRendArm1[0]);
                listGroupsOfBodyRends[0].Add(listRendArm2[0]);
                listGroupsOfBodyRends[0].Add(listRendBody[0]);
                listGroupsOfBodyRends[0].Add(listRendBody[1]);

                listGroupsOfBodyRends[1].Add(listRendForeArm1[0]);
                listGroupsOfBodyRends[1].Add(listRendForeArm2[0]);

                listGroupsOfBodyRends[2].Add(listRendLeg1[0]);
                listGroupsOfBodyRends[2].Add(listRendLeg2[0]);
                listGroupsOfBodyRends[2].Add(listRendShoe1[0]);
                listGroupsOfBodyRends[2].Add(listRendShoe2[0]);

                listGroupsOfBodyRends[3].Add(listRendShoe1[1]);
                listGroupsOfBodyRends[3].Add(listRendShoe2[1]);

                listGroupsOfBodyRends[4].Add(listRendShoe1[2]);
                listGroupsOfBodyRends[4].Add(listRendShoe2[2]);


                // Runs add up to 4, 2, 4, 2 and 2; body slots 0 and 1 take separate sprites.
                listCurrentBodyRendCounters = new List<List<int>> { 
                    new List<int> { 2,1,1 },
                    new List<int> { 2 },
                    new List<int> { 2,2 },
                    new List<int> { 2 },
                    new List<int> { 2 } };

                break;
        }
    }

    /// <summary>
    /// Fills the default and alternative palettes for a body, one RGB triple per group in group
    /// order. Both palettes are indexed by group, so each body's count must equal the group count
    /// InitGroupsOfBodyRends sets.
    /// </summary>
    public virtual void UpdateListDftColorValuesBody(int _chosenBodyInd)
    {

        listDftColorValueArraysBodyGroups = new List<float[]>();
        listEx1ColorValueArraysBodyGroups = new List<float[]>();


        // maxGroupsOfColorableRends object only gets updated after InitGroupsOfBodyRends() call!
        switch (_chosenBodyInd)
        {
            case 0:
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.14f, 0.478f, 0.717f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.14f, 0.478f, 0.717f });

                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.8f, 0.55f, 0.24f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.8f, 0.55f, 0.24f });

                break;
            case 1:

                listDftColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.25f, 0.25f, 0.25f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.335f, 0.535f, 0.735f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.725f, 0.725f, 0.725f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.320f, 0.320f, 0.320f });

                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.85f, 0.31f, 0.36f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.975f, 0.975f, 0.975f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.815f, 0.585f, 0.585f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.465f, 0.635f, 0.775f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.2f, 0.2f, 0.2f });
                listEx1ColorValueArraysBodyGroups.Add(new float[] { 0.54f, 0.38f, 0.25f });

                break;



            case 2:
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
            case 3:
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.26f, 0.56f, 0.85f });
                listDftColorValueArraysBodyGroups.Add(new float[] { 0.925f, 0.275f, 0.160f });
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
            case 4:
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


    /// <summary>
    /// Rebuilds a new body or car on a rig that Init has already listed. Unlike the first build it
    /// clears every sprite first. Shadow and static slots are always reassigned, but a colorable
    /// slot the new body leaves out would otherwise keep its old sprite. Body slot 2, for example,
    /// is used only by body 3.
    /// </summary>
    public virtual void UpdateBodyColors(int _chosenCarInd, int _chosenBodyInd)
    {

        listCurrentColorValueArraysBodyGroups = new List<float[]>();

        UpdateListDftColorValuesBody(_chosenBodyInd);

        NullifyAllBodyRends();
        LoadShadowSpritesForBodyRends(_chosenBodyInd);


        ExtraTuningForShadows(_chosenCarInd, _chosenBodyInd);


        LoadStaticSpritesForBodyRends(_chosenBodyInd);

        InitGroupsOfBodyRends(_chosenBodyInd);
        LoadColorableSpritesToGroupsOfBodyRends(_chosenCarInd, _chosenBodyInd);

        for (int i = 0; i < maxGroupsOfColorableRends; i++)
            listCurrentColorValueArraysBodyGroups.Add(new float[] { PlayerPrefs.GetFloat(("BodyInd" + _chosenBodyInd) + "BodyGroupInd" + i + "ColorComp:" + "r", listDftColorValueArraysBodyGroups[i][0]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listDftColorValueArraysBodyGroups[i][1]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listDftColorValueArraysBodyGroups[i][2]) });

        ApplyColorValuesForGroupsOfBodyRends();
        SetAllSortingOrdersForBodyRends(_chosenCarInd, _chosenBodyInd);
    }
    /// <summary>
    /// Stores the gender flag but rebuilds only for 1. With 0 it just prints, so the male folders
    /// take effect at the next rebuild through another call.
    /// </summary>
    public virtual void UpdateBodyColors(int _chosenCarInd, int _chosenBodyInd, int _currMaleOrFemale)
    {

        maleOrFemale = _currMaleOrFemale;
        if (_currMaleOrFemale == 0)
        {
            print("Male");
        }
        else if (_currMaleOrFemale == 1)
        {
            print("Female");

            // Same sequence as the two-argument overload, now reading the Female folders.
            listCurrentColorValueArraysBodyGroups = new List<float[]>();

            UpdateListDftColorValuesBody(_chosenBodyInd);

            NullifyAllBodyRends();
            LoadShadowSpritesForBodyRends(_chosenBodyInd);

            ExtraTuningForShadows(_chosenCarInd, _chosenBodyInd);

            LoadStaticSpritesForBodyRends(_chosenBodyInd);

            InitGroupsOfBodyRends(_chosenBodyInd);
            LoadColorableSpritesToGroupsOfBodyRends(_chosenCarInd, _chosenBodyInd);

            for (int i = 0; i < maxGroupsOfColorableRends; i++)
                listCurrentColorValueArraysBodyGroups.Add(new float[] { PlayerPrefs.GetFloat(("BodyInd" + _chosenBodyInd) + "BodyGroupInd" + i + "ColorComp:" + "r", listDftColorValueArraysBodyGroups[i][0]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listDftColorValueArraysBodyGroups[i][1]), PlayerPrefs.GetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listDftColorValueArraysBodyGroups[i][2]) });

            ApplyColorValuesForGroupsOfBodyRends();
            SetAllSortingOrdersForBodyRends(_chosenCarInd, _chosenBodyInd);



        }

    }

    /// <summary>
    /// For cars 9 to 14, 18 to 20 and 26 and bodies 1 to 4, swaps the shadow sprite in body slot 5
    /// for the body's Extras Shadow-0b; body 0 keeps its normal shadow. Must run after
    /// LoadShadowSpritesForBodyRends, which writes the same slot.
    /// </summary>
    public virtual void ExtraTuningForShadows(int _chosenCarInd, int _chosenBodyInd)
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
                if (_chosenBodyInd == 1)
                {
                    listOfListRendBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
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
                if (_chosenBodyInd == 2)
                {
                    listOfListRendBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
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
                if (_chosenBodyInd == 3)
                {
                    listOfListRendBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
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
                if (_chosenBodyInd == 4)
                    listOfListRendBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
                break;
        }



    }

    /// <summary>
    /// Clears the sprites of all 63 renderers without touching colors or sorting orders.
    /// </summary>
    public virtual void NullifyAllBodyRends()
    {

        foreach (List<SpriteRenderer> listRendBody in listOfListRendBody)
        {
            foreach (SpriteRenderer rendBody in listRendBody)
            {
                rendBody.sprite = null;
            }

        }
    }

    /// <summary>
    /// Loads the shadow sprite into slot 5 of each part, with left and right parts sharing one.
    /// arr1 says how many consecutive parts use each sprite: the body takes Shadow-0, the arms
    /// Shadow-1, the forearms Shadow-2, the legs Shadow-3 and the shoes Shadow-4, using all five
    /// entries over the nine parts. Resources.Load returns null for a missing path, which leaves
    /// the slot empty.
    /// </summary>
    public virtual void LoadShadowSpritesForBodyRends(int _chosenBodyInd)
    {

        string currentResourcePath = null;
        if (maleOrFemale == 0)
            currentResourcePath = "Bodies/Body" + _chosenBodyInd + "/" + "Shadow-";
        else if (maleOrFemale == 1)
            currentResourcePath = "Bodies/Female/Body" + _chosenBodyInd + "/" + "Shadow-";


        List<int> arr1 = new List<int>(new int[] { 1, 2, 2, 2, 2 });
        // groupInd is the sprite number in the file name, not a color group index.
        int groupInd = 0;
        int tempCount = 0;

        foreach (List<SpriteRenderer> listRendBody in listOfListRendBody)
        {
            if (arr1[groupInd] == 1)
            {
                listRendBody[5].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                groupInd++;
            }
            else if (arr1[groupInd] == 2)
            {
                // Same two-step walk as the colorable runs: the first part of a pair keeps the
                // number and the second moves it on.
                if (tempCount == 0)
                {
                    listRendBody[5].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                    tempCount++;
                }
                else if (tempCount == 1)
                {
                    listRendBody[5].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                    groupInd++;
                    tempCount = 0;
                }


            }


        }

    }

    /// <summary>
    /// Same walk as the shadows but for slot 6 and the Static- sprites, so the body gets Static-0
    /// and each left and right pair shares one of Static-1 to Static-4.
    /// </summary>
    public virtual void LoadStaticSpritesForBodyRends(int _chosenBodyInd)
    {

        string currentResourcePath = null;
        if (maleOrFemale == 0)
            currentResourcePath = "Bodies/Body" + _chosenBodyInd + "/" + "Static-";
        else if (maleOrFemale == 1)
            currentResourcePath = "Bodies/Female/Body" + _chosenBodyInd + "/" + "Static-";


        List<int> arr1 = new List<int>(new int[] { 1, 2, 2, 2, 2 });
        int groupInd = 0;
        int tempCount = 0;

        foreach (List<SpriteRenderer> listRendBody in listOfListRendBody)
        {
            if (arr1[groupInd] == 1)
            {
                listRendBody[6].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                groupInd++;
            }
            else if (arr1[groupInd] == 2)
            {
                if (tempCount == 0)
                {
                    listRendBody[6].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                    tempCount++;
                }
                else if (tempCount == 1)
                {
                    listRendBody[6].sprite = Resources.Load<Sprite>(currentResourcePath + groupInd);
                    groupInd++;
                    tempCount = 0;
                }


            }


        }

    }



    /// <summary>
    /// Colors every renderer of group i with listCurrentColorValueArraysBodyGroups[i] at full
    /// alpha. The current list must have an entry for each group.
    /// </summary>
    public virtual void ApplyColorValuesForGroupsOfBodyRends()
    {

        int listInd = 0;
        foreach (List<SpriteRenderer> listRendBody in listGroupsOfBodyRends)
        {
            foreach (SpriteRenderer rendBody in listRendBody)
            {
                rendBody.color = new Color(listCurrentColorValueArraysBodyGroups[listInd][0], listCurrentColorValueArraysBodyGroups[listInd][1], listCurrentColorValueArraysBodyGroups[listInd][2], 1);
            }
            listInd++;
        }



    }

    /// <summary>
    /// Recolors one group live, skipping the work when the RGB equals that of the previous call.
    /// The remembered values are shared by all groups, so the same RGB sent next for another group
    /// is skipped too. Nothing is saved here; UpdatePlayerPrefsBody does that.
    /// </summary>
    public virtual void ChangeColor(int _currentXPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
    {

        if ((_compValueRed != prevCompValueRed) || (_compValueGreen != prevCompValueGreen) || (_compValueBlue != prevCompValueBlue))
        {
            prevCompValueRed = _compValueRed;
            prevCompValueGreen = _compValueGreen;
            prevCompValueBlue = _compValueBlue;
            Color newColor = new Color(_compValueRed, _compValueGreen, _compValueBlue, 1);

            // Indexes the group list directly, so _currentXPartInd must be below
            // maxGroupsOfColorableRends.
            foreach (SpriteRenderer rendBody in listGroupsOfBodyRends[_currentXPartInd])
                rendBody.color = newColor;


        }
    }

    /// <summary>
    /// Applies the default palette to all groups. listCurrentColorValueArraysBodyGroups and the
    /// saved values stay unchanged until UpdatePlayerPrefsBody runs.
    /// </summary>
    public virtual void SetColorsToDft()
    {

        int listInd = 0;
        foreach (List<SpriteRenderer> listRendBody in listGroupsOfBodyRends)
        {

            foreach (SpriteRenderer rendBody in listRendBody)
            {
                rendBody.color = new Color(listDftColorValueArraysBodyGroups[listInd][0], listDftColorValueArraysBodyGroups[listInd][1], listDftColorValueArraysBodyGroups[listInd][2], 1);
            }
            listInd++;


        }


    }
    /// <summary>
    /// Same as SetColorsToDft with the alternative palette.
    /// </summary>
    public virtual void SetColorsToEx1()
    {
        int listInd = 0;
        foreach (List<SpriteRenderer> listRendBody in listGroupsOfBodyRends)
        {
            foreach (SpriteRenderer rendBody in listRendBody)
            {
                rendBody.color = new Color(listEx1ColorValueArraysBodyGroups[listInd][0], listEx1ColorValueArraysBodyGroups[listInd][1], listEx1ColorValueArraysBodyGroups[listInd][2], 1);
            }
            listInd++;

        }



    }
    /// <summary>
    /// Saves each group's color, read from its first renderer, plus the chosen body index under
    /// ChosenBody. Reading one renderer is enough because every method here that colors a group
    /// gives all its renderers the same color. The keys match those read when a body is built, so
    /// the next build restores these colors.
    /// </summary>
    public virtual void UpdatePlayerPrefsBody(int _chosenBodyInd)
    {

        for (int i = 0; i < maxGroupsOfColorableRends; i++)
        {
            PlayerPrefs.SetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "r", listGroupsOfBodyRends[i][0].color.r);
            PlayerPrefs.SetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listGroupsOfBodyRends[i][0].color.g);
            PlayerPrefs.SetFloat("BodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listGroupsOfBodyRends[i][0].color.b);
        }

        PlayerPrefs.SetInt("ChosenBody", _chosenBodyInd);

    }


    // Scale-up-Scale-Down Effect
    public virtual void ScaleToBig(int _currentBodyPartInd)
    {
        // Highlights a group: saves its sorting orders, raises them by 100 so the group draws
        // above the rest, and sets its x and y scale to 1.5, leaving z as it is. Update then
        // shrinks it back.
        scale = 1.5f;
        speed = 0.10f;

        currentBodyPartInd = _currentBodyPartInd;
        scaledToBig = true;

        // Saved in the same order the restore loop in ScaleToNormal walks the group.
        listCurrentBikerRendBodyGroupSortingOrders = new List<int>();
        foreach (SpriteRenderer rendDecalBike in listGroupsOfBodyRends[_currentBodyPartInd])
        {

            listCurrentBikerRendBodyGroupSortingOrders.Add(rendDecalBike.sortingOrder);
        }

        foreach (SpriteRenderer rendDecalBike in listGroupsOfBodyRends[_currentBodyPartInd])
        {
            // Adding 100 puts the group above every value in the sorting tables, which reach at
            // most 38.
            rendDecalBike.sortingOrder = rendDecalBike.sortingOrder + 100;

            // localScale is a Vector3 struct, so it is copied, changed and written back.
            Vector3 pos = rendDecalBike.transform.localScale;
            pos.x = scale;
            rendDecalBike.transform.localScale = pos;

            pos = rendDecalBike.transform.localScale;
            pos.y = scale;
            rendDecalBike.transform.localScale = pos;

        }

    }

    // Scale-up-Scale-Down Effect
    public virtual void ScaleToNormal(int _currentBodyPartInd)
    {


        // Called each frame from Update while scaledToBig is set. The scale falls by speed and the
        // clamp to [1, scale] stops it at 1, so 1.5 reaches 1 after about five frames. Only the
        // first renderer is checked; once it is at 1, the next call restores the saved orders and
        // ends the effect.
        if (listGroupsOfBodyRends[_currentBodyPartInd][0].transform.localScale.x > 1)
        {
            foreach (SpriteRenderer rendDecalBike in listGroupsOfBodyRends[_currentBodyPartInd])
            {
                float x = Mathf.Clamp(rendDecalBike.transform.localScale.x - speed, 1, scale);

                Vector3 pos = rendDecalBike.transform.localScale;
                pos.x = x;
                rendDecalBike.transform.localScale = pos;

                float y = Mathf.Clamp(rendDecalBike.transform.localScale.y - speed, 1, scale);

                pos = rendDecalBike.transform.localScale;
                pos.y = y;
                rendDecalBike.transform.localScale = pos;
            }

        }
        else
        {
            // Needs the orders ScaleToBig saved for this same group; the counts line up because
            // both loops walk the same list.
            int count = 0;
            foreach (SpriteRenderer rendDecalBike in listGroupsOfBodyRends[_currentBodyPartInd])
            {
                rendDecalBike.sortingOrder = listCurrentBikerRendBodyGroupSortingOrders[count];
                count++;
            }


            scaledToBig = false;
        }



    }

    public virtual void Update()
    {
        // Moves the shrink one step per frame.
        if (scaledToBig) ScaleToNormal(currentBodyPartInd);

    }
}
