/*
 * Builds and manages the helmet sprites worn by passengers at a set of seat positions. Init calls
 * InitHelmet once per position. Each call collects the first maxRends SpriteRenderers under that
 * position's Head object, gets per-head default colors and sorting orders from InitDftColors,
 * overrides the colors with saved values through InitCurrColors, then assigns male or female
 * sprites through LoadColorableSprites. The shared list fields are rebuilt on every InitHelmet
 * call, so afterwards only listOfListRends holds every position's renderers. At most position 0
 * stays visible after Init, and EnablePosRend and DisablePosRend toggle a position later.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PassengerHelmetTrack : MonoBehaviour
{
    public int maxVariations = 0;
    /// <summary>
    /// Number of child renderers read under each Head object. It stays 0 until Awake sets it to 7,
    /// so Awake must run before InitHelmet, and each Head needs at least that many children.
    /// </summary>
    public int maxRends = 0;
    /// <summary>
    /// How many leading renderers get a tint. InitDftColors sets it per head, and it is the length
    /// of the default and current color lists.
    /// </summary>
    public int maxColorableRends = 0;
    /// <summary>
    /// One renderer list per passenger position, indexed by position number.
    /// </summary>
    public List<List<SpriteRenderer>> listOfListRends;
    /// <summary>
    /// Renderers of the position being built. Each InitHelmet call replaces it, so after Init it
    /// refers to the last position's list.
    /// </summary>
    public List<SpriteRenderer> listRends;
    /// <summary>
    /// RGB triples, one per colorable part, used as fallbacks when no saved color exists.
    /// </summary>
    public List<float[]> listDftColorValueArrays;
    /// <summary>
    /// Second RGB palette with one triple per colorable part, in the same order as the defaults.
    /// </summary>
    public List<float[]> listEx1ColorValueArrays;
    /// <summary>
    /// Resolved RGB triples applied to the renderers: saved values where present, defaults
    /// otherwise.
    /// </summary>
    public List<float[]> listCurrentColorValueArrays;
    /// <summary>
    /// Sorting order per renderer index, with seven entries to match maxRends.
    /// </summary>
    public List<int> listSortingOrders;

    public virtual void Awake()
    {
        maxRends = 7;
    }

    public virtual void Start()
    {

    }

    /// <summary>
    /// Builds helmets for positions 0 to _maxPos - 1, then hides every position except 0, and hides
    /// position 0 too when _helmetIsOn is 0. When _heads is 1 nothing is built and listOfListRends
    /// is left as it was.
    /// </summary>
    public virtual void Init(int _helmetIsOn, int _heads, int _chosenHeadInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos)
    {
        if ( _heads == 1)
            return;

        listOfListRends = new List<List<SpriteRenderer>>();

        for (int i = 0; i < _maxPos; i++)
        {
            listOfListRends.Add(InitHelmet(_chosenHeadInd, i, _maleOrFemale));
        }

        // Starts at 1 so position 0 stays active. For example, with _maxPos 3, positions 1 and 2
        // are hidden.
        for (int i = 1; i < _maxPos; i++ )
        {
            foreach (SpriteRenderer spr_rend in listOfListRends[i])
            {
                // Deactivating the GameObject rather than the renderer keeps the enabled flags set
                // by LoadColorableSprites, ready for EnablePosRend to reactivate.
                spr_rend.gameObject.SetActive(false);
            }
        }
        
        if (_helmetIsOn == 0)
        {
            foreach (SpriteRenderer spr_rend in listOfListRends[0])
            {
                spr_rend.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns one position's renderers after giving them sprites, tints and sorting orders. The
    /// steps must run in this order: InitDftColors sets maxColorableRends and the defaults that
    /// InitCurrColors reads, and the tint loop reads both results.
    /// </summary>
    public virtual List<SpriteRenderer> InitHelmet(int _chosenHeadInd, int _posInd, int _maleOrFemale)
    {
        int chosen_head_ind = _chosenHeadInd;
        // Expects scene objects named PassengerPos0, PassengerPos1 and so on, each with a direct
        // child named Head.
        Transform pos_transform = GameObject.Find("PassengerPos" + _posInd).transform;
        GameObject neck_part = pos_transform.Find("Head").gameObject;
        listRends = new List<SpriteRenderer>();

        SpriteRenderer spr_rend = null;

        for (int i = 0; i < maxRends; i++)
        {
            spr_rend = (SpriteRenderer)neck_part.transform.GetChild(i).GetComponent(typeof(SpriteRenderer));
            // Every renderer starts hidden. LoadColorableSprites re-enables only the ones that
            // receive a sprite, so unused slots stay invisible.
            spr_rend.enabled = false;
            listRends.Add(spr_rend);
        }

        // These are recomputed for each position, but head and gender are the same each time, so
        // every position gets identical colors.
        InitDftColors(chosen_head_ind);
        InitCurrColors(chosen_head_ind, _maleOrFemale);

        LoadColorableSprites(_chosenHeadInd, _maleOrFemale);

        for (int i = 0; i < maxColorableRends; i++)
        {
            // Alpha is fixed at 1. Only the first maxColorableRends renderers are tinted; the rest
            // keep their existing color.
            listRends[i].color = new Color(listCurrentColorValueArrays[i][0],
                                                       listCurrentColorValueArrays[i][1],
                                                       listCurrentColorValueArrays[i][2], 1f);
        }
        // This loops over the sorting list rather than maxRends, so it relies on that list having
        // no more entries than the renderers read.
        for (int i = 0; i < listSortingOrders.Count; i++)
        {
            listRends[i].GetComponent<Renderer>().sortingOrder = listSortingOrders[i];
        }
        return listRends;
    }

    public virtual void LoadColorableSprites(int _chosenHeadInd, int _maleOrFemale)
    {
        List<Sprite> list_sprites = null;
        int rend_counter = 0;

        // A value of 0 selects the male helmet lists, and any other value selects the female
        // lists.
        if (_maleOrFemale == 0)
            list_sprites = ResourceSprites.Instance.listSpritesMaleHelmets[_chosenHeadInd];
        else
            list_sprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleHelmets[_chosenHeadInd];

        // Sprites fill renderer slots in order from index 0. The sprite list must not be longer
        // than maxRends, and slots past its end stay disabled.
        foreach (Sprite item in list_sprites)
        {
            listRends[rend_counter].sprite = item;
            listRends[rend_counter].enabled = true;
            rend_counter++;
        }

    }

    /// <summary>
    /// Fills the defaults, the Ex1 palette, the sorting orders and maxColorableRends for head
    /// indices 0 to 4.
    /// </summary>
    public virtual void InitDftColors(int _chosenHeadInd)
    {
        listDftColorValueArrays = new List<float[]>();
        listEx1ColorValueArrays = new List<float[]>();
        listSortingOrders = new List<int>();
        int chosen_head_ind = _chosenHeadInd;

        

        if (chosen_head_ind == 0)
        {
            maxColorableRends = 4;

            listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
            listDftColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
            listDftColorValueArrays.Add(new float[3] { 0.14f, 0.478f, 0.717f });
            listDftColorValueArrays.Add(new float[3] { 0.517f, 0.564f, 0.419f });

            listEx1ColorValueArrays.Add(new float[3] { 0.95f, 0.5f, 0.0f });
            listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
            listEx1ColorValueArrays.Add(new float[3] { 0.95f, 0.5f, 0.0f });
            listEx1ColorValueArrays.Add(new float[3] { 0.3f, 0.63f, 0.36f });

            // Index 5 at order 10 draws behind the parts at 41, and index 6 at 42 draws on top of
            // them.
            listSortingOrders = new List<int>() { 41, 41, 41, 41, 41, 10, 42 };
        }
        else if (chosen_head_ind == 1)
        {
            maxColorableRends = 5;

            listDftColorValueArrays.Add(new float[3] { 0.773f, 0.945f, 0.875f });
            listDftColorValueArrays.Add(new float[3] { 0.68f, 0.7f, 0.2f });
            listDftColorValueArrays.Add(new float[3] { 0.9f, 0.95f, 0.95f });
            listDftColorValueArrays.Add(new float[3] { 0.9f, 0.7f, 0.3f });
            listDftColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listEx1ColorValueArrays.Add(new float[3] { 0.67f, 0.478f, 0.717f });
            listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
            listEx1ColorValueArrays.Add(new float[3] { 0.04f, 0.478f, 0.717f });
            listEx1ColorValueArrays.Add(new float[3] { 0.975f, 0.975f, 0.975f });
            listEx1ColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listSortingOrders = new List<int>() { 41, 41, 41, 41, 41, 10, 42 };
        }
        else if (chosen_head_ind == 2)
        {
            maxColorableRends = 5;

            listDftColorValueArrays.Add(new float[3] { 1f, 1f, 1f });
            listDftColorValueArrays.Add(new float[3] { 0.93f, 0.46f, 0.46f });
            listDftColorValueArrays.Add(new float[3] { 0.195f, 0.56f, 0.775f });
            listDftColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });
            listDftColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listEx1ColorValueArrays.Add(new float[3] { 1f, 1f, 1f });
            listEx1ColorValueArrays.Add(new float[3] { 0.93f, 0.53f, 0.115f });
            listEx1ColorValueArrays.Add(new float[3] { 0.23f, 0.815f, 0.24f });
            listEx1ColorValueArrays.Add(new float[3] { 0.5f, 0.5f, 0.5f });
            listEx1ColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            // Unlike heads 0, 1 and 3, part 3 is raised to 42 and the top part to 43, so part 3
            // sits above the other tinted parts.
            listSortingOrders = new List<int>() { 41, 41, 41, 42, 41, 10, 43 };
        } else if (chosen_head_ind == 3)
        {
            maxColorableRends = 3;

            listDftColorValueArrays.Add(new float[3] { 0.225f, 0.2f, 0.2f });
            listDftColorValueArrays.Add(new float[3] { 0.915f, 0.915f, 0.915f });
            listDftColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listEx1ColorValueArrays.Add(new float[3] { 0.8f, 0.4f, 0.8f });
            listEx1ColorValueArrays.Add(new float[3] { 0.915f, 0.915f, 0.915f });
            listEx1ColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listSortingOrders = new List<int>() { 41, 41, 41, 41, 41, 10, 42 };
        }
        else if (chosen_head_ind == 4)
        {
            maxColorableRends = 5;

            listDftColorValueArrays.Add(new float[3] { 1f, 1f, 1f });
            listDftColorValueArrays.Add(new float[3] { 0.735f, 0.125f, 0f });
            listDftColorValueArrays.Add(new float[3] { 0.15f, 0.15f, 0.15f });
            listDftColorValueArrays.Add(new float[3] { 0.6f, 0.6f, 0.6f });
            listDftColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listEx1ColorValueArrays.Add(new float[3] { 0.95f, 0.95f, 0.4f });
            listEx1ColorValueArrays.Add(new float[3] { 0.1f, 0.1f, 0.1f });
            listEx1ColorValueArrays.Add(new float[3] { 0.1f, 0.1f, 0.1f });
            listEx1ColorValueArrays.Add(new float[3] { 0.6f, 0.6f, 0.6f });
            listEx1ColorValueArrays.Add(new float[3] { 0.815f, 0.585f, 0.585f });

            listSortingOrders = new List<int>() { 41, 41, 41, 42, 41, 10, 43 };
        }
    }

    public virtual void InitCurrColors(int _chosenHeadInd, int _maleOrFemale)
    {
        // Each colorable part reads three floats from PlayerPrefs and falls back to the default
        // component when a key is absent. For example, male, head 2, part 1, red reads the key
        // MalePassengerHeadInd2HeadPartInd1ColorComp:r with default 0.93.
        listCurrentColorValueArrays = new List<float[]>();

        for (int i = 0; i < maxColorableRends; i++)
        {

            if (_maleOrFemale == 0)
                listCurrentColorValueArrays.Add(new float[3]{PlayerPrefs.GetFloat("Male" + 
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                                                          PlayerPrefs.GetFloat("Male" + 
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                                                          PlayerPrefs.GetFloat("Male" + 
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "b", listDftColorValueArrays[i][2])});
            // Uses Female-prefixed keys; this branch differs from the male one only in that
            // prefix.
            if (_maleOrFemale == 1)
                listCurrentColorValueArrays.Add(new float[3]{PlayerPrefs.GetFloat("Female" +
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                                                          PlayerPrefs.GetFloat("Female" + 
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                                                          PlayerPrefs.GetFloat("Female" + 
                                                                              "PassengerHeadInd" + _chosenHeadInd +
                                                                              "HeadPartInd" + i +
                                                                              "ColorComp:" + "b", listDftColorValueArrays[i][2])});
        }
    }

    /// <summary>
    /// Hides one position's helmet by deactivating each renderer's GameObject. _posInd must be
    /// below the _maxPos passed to Init.
    /// </summary>
    public virtual void DisablePosRend(int _posInd)
    {
        foreach (SpriteRenderer spr_rend in listOfListRends[_posInd])
        {
            spr_rend.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reactivates one position's helmet GameObjects. The sprites and tints set in InitHelmet are
    /// kept, so nothing is rebuilt.
    /// </summary>
    public virtual void EnablePosRend(int _posInd)
    {
        foreach (SpriteRenderer spr_rend in listOfListRends[_posInd])
        {
            spr_rend.gameObject.SetActive(true);
        }
    }
}
