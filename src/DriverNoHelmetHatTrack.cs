/*
 * Builds and colours a hat for a rider who is not wearing a helmet, once for each driver position.
 * Init makes one hat per position; each hat has several tintable parts and a shadow, created under
 * that position's head object. Each hat's colours come from built-in defaults, which saved player
 * preferences can override, and its sprites come from the male or female sprite stores. Only the
 * hat for position 0 is left visible. EnablePosRend and DisablePosRend then switch the hats on and
 * off by position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DriverNoHelmetHatTrack : MonoBehaviour
{
    public int maxVariations;

    /// <summary>
    /// Total renderers per hat, counting the shadow. Awake sets it to 4, so InitHelmet creates 3
    /// coloured parts plus 1 shadow.
    /// </summary>
    public int maxRends;

    /// <summary>
    /// How many leading renderers in a hat get a tint. InitDftColors sets it per hat index, and
    /// both InitCurrColors and ApplyColors loop up to it.
    /// </summary>
    public int maxColorableRends;

    /// <summary>
    /// One renderer list per driver position, indexed by position, which the enable and disable
    /// methods look up.
    /// </summary>
    public List<List<SpriteRenderer>> listOfListRends;

    /// <summary>
    /// Renderers of the hat built most recently. InitHelmet replaces this list on each call, so
    /// after Init it holds the last position's renderers.
    /// </summary>
    public List<SpriteRenderer> listRends;

    /// <summary>
    /// Default RGB triples, one per colorable part, used as fallbacks when no colour is saved.
    /// </summary>
    public List<float[]> listDftColorValueArrays;

    public List<float[]> listEx1ColorValueArrays;

    /// <summary>
    /// RGB triples actually applied, in part order, read from PlayerPrefs or taken from the
    /// defaults.
    /// </summary>
    public List<float[]> listCurrentColorValueArrays;

    public List<int> listSortingOrders;

    public virtual void Awake()
    {
        maxRends = 4;
    }

    public virtual void Start()
    {
    }

    public virtual void Init(int _helmetIsOn, int _chosenNoHelmetHatInd, int _maleOrFemale, VehicleType _vehicleType, int _maxDriverPos, int _hairOrHatIsOn)
    {
        // No hat is built when a helmet is on or when the hair-or-hat flag is zero, and then
        // listOfListRends stays unassigned.
        if (_helmetIsOn != 0 || _hairOrHatIsOn == 0)
        {
            return;
        }
        listOfListRends = new List<List<SpriteRenderer>>();
        // Positions are added in order, so list index i matches the object named "BikerPos" + i.
        for (int _i = 0; _i < _maxDriverPos; _i++)
        {
            listOfListRends.Add(InitHelmet(_chosenNoHelmetHatInd, _i, _maleOrFemale));
        }
        // Starts at 1, so every position's hat except position 0 is hidden after creation.
        for (int i = 1; i < _maxDriverPos; i++)
        {
            foreach (SpriteRenderer _sprRend in listOfListRends[i])
            {
                _sprRend.gameObject.SetActive(false);
            }
        }
    }

    public virtual List<SpriteRenderer> InitHelmet(int _chosenNoHelmetHatInd, int _driverPosInd, int _maleOrFemale)
    {
        // Needs a scene object named "BikerPos" + index with a child named "HeadNoHelmet". Find
        // returns null if it is missing, and the .transform or .gameObject access after it then
        // throws.
        Transform _playerPos = GameObject.Find("BikerPos" + _driverPosInd).transform;
        GameObject _headTransform = _playerPos.Find("HeadNoHelmet").gameObject;
        // An empty "hat" parent is placed at the head with zero local offset and rotation, so all
        // parts move with the head.
        GameObject _hat = new GameObject("hat");
        _hat.transform.parent = _headTransform.transform;
        _hat.transform.localPosition = Vector3.zero;
        _hat.transform.localRotation = Quaternion.identity;
        listRends = new List<SpriteRenderer>();
        GameObject _hatPart = null;
        for (int i = 0; i < maxRends - 1; i++)
        {
            _hatPart = new GameObject("hatPart" + i);
            _hatPart.AddComponent(typeof(SpriteRenderer));
            _hatPart.transform.parent = _hat.transform;
            _hatPart.transform.localPosition = Vector3.zero;
            _hatPart.transform.localRotation = Quaternion.identity;
            // Parts get sorting orders 23, 24 and 25, so each later part draws over the earlier
            // ones.
            _hatPart.GetComponent<Renderer>().sortingOrder = 23 + i;
            listRends.Add((SpriteRenderer)_hatPart.GetComponent(typeof(SpriteRenderer)));
        }
        GameObject _hatShadow = new GameObject("hatShadow");
        _hatShadow.AddComponent(typeof(SpriteRenderer));
        _hatShadow.transform.parent = _hat.transform;
        _hatShadow.transform.localPosition = Vector3.zero;
        _hatShadow.transform.localRotation = Quaternion.identity;
        // Sorting order 10 puts the shadow below every hat part. It is added last, so it sits at
        // index 3.
        _hatShadow.GetComponent<Renderer>().sortingOrder = 10;
        listRends.Add((SpriteRenderer)_hatShadow.GetComponent(typeof(SpriteRenderer)));
        // Order matters here. InitCurrColors reads the default arrays and maxColorableRends set by
        // InitDftColors, and ApplyColors needs both the renderers and the current colours.
        InitDftColors(_chosenNoHelmetHatInd);
        InitCurrColors(_chosenNoHelmetHatInd, _maleOrFemale);
        LoadSprites(_chosenNoHelmetHatInd, _maleOrFemale);
        ApplyColors();
        return listRends;
    }

    public virtual void InitDftColors(int _chosenNoHelmetHatInd)
    {
        listDftColorValueArrays = new List<float[]>();
        listEx1ColorValueArrays = new List<float[]>();
        // Each case sets how many parts are tinted and adds that many RGB triples to each list.
        // For example, hat 3 tints only hatPart0.
        switch (_chosenNoHelmetHatInd)
        {
            case 0:
                {
                    maxColorableRends = 2;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.45f,
                        0.65f,
                        0.915f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.915f,
                        0.915f,
                        0.915f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.2f,
                        0.2f,
                        0.2f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.2f,
                        0.2f,
                        0.2f
                    });
                    break;
                }
            case 1:
                {
                    maxColorableRends = 3;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.52f,
                        0.39f,
                        0.245f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.95f,
                        0.95f,
                        0.95f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.95f,
                        0.425f,
                        0.365f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.9f,
                        0.835f,
                        0.58f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.975f,
                        0.725f,
                        0.475f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.975f,
                        0.975f,
                        0.975f
                    });
                    break;
                }
            case 2:
                {
                    maxColorableRends = 2;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.4f,
                        0.445f,
                        0.25f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.4f,
                        0.445f,
                        0.25f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.735f,
                        0.445f,
                        0.25f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.225f,
                        0.225f,
                        0.225f
                    });
                    break;
                }
            case 3:
                {
                    maxColorableRends = 1;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.6f,
                        0.4f,
                        0.255f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.25f,
                        0.25f,
                        0.25f
                    });
                    break;
                }
            case 4:
                {
                    maxColorableRends = 2;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.54f,
                        0.2f,
                        0.21f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.75f,
                        0.55f,
                        0.3f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.19f,
                        0.19f,
                        0.19f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.19f,
                        0.19f,
                        0.19f
                    });
                    break;
                }
            case 5:
                {
                    maxColorableRends = 2;
                    listDftColorValueArrays.Add(new[]
                    {
                        0.6f,
                        0.365f,
                        0.2f
                    });
                    listDftColorValueArrays.Add(new[]
                    {
                        0.95f,
                        0.85f,
                        0.38f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.73f,
                        0.73f,
                        0.715f
                    });
                    listEx1ColorValueArrays.Add(new[]
                    {
                        0.925f,
                        0.465f,
                        0.45f
                    });
                    break;
                }
        }
    }

    public virtual void InitCurrColors(int _chosenNoHelmetHatInd, int _maleOrFemale)
    {
        listCurrentColorValueArrays = new List<float[]>();
        // The saved key joins gender, hat index, part index and channel. For a male rider, hat 1,
        // part 2, red, the key is "MaleNoHelmetHatInd1PartInd2ColorComp:r". The matching default
        // is used when nothing is saved.
        for (int i = 0; i < maxColorableRends; i++)
        {
            if (_maleOrFemale == 0)
            {
                listCurrentColorValueArrays.Add(new[]
                {
                    PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                    PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                    PlayerPrefs.GetFloat("Male" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
                });
                continue;
            }
            // Only 0 and 1 add an entry, so any other value leaves this list empty.
            if (_maleOrFemale == 1)
            {
                listCurrentColorValueArrays.Add(new[]
                {
                    PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]),
                    PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]),
                    PlayerPrefs.GetFloat("Female" + "NoHelmet" + "HatInd" + _chosenNoHelmetHatInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2])
                });
            }
        }
    }

    public virtual void LoadSprites(int _chosenNoHelmetHatInd, int _maleOrFemale)
    {
        List<Sprite> _listSprites = null;
        int _index = 0;
        // A value of 0 selects the male sprite store, and any other value selects the female one.
        if (_maleOrFemale == 0)
        {
            _listSprites = ResourceSprites.Instance.listSpritesMaleNoHelmetHats[_chosenNoHelmetHatInd];
        }
        else
        {
            _listSprites = ResourceSpritesRiderFemale.Instance.listSpritesFemaleNoHelmetHats[_chosenNoHelmetHatInd];
        }
        // Sprite i goes to renderer i, so each sprite list must follow the same order: parts
        // first, then the shadow. Every renderer that receives a sprite is also enabled.
        foreach (Sprite _s in _listSprites)
        {
            listRends[_index].sprite = _s;
            listRends[_index].enabled = true;
            _index++;
        }
    }

    public virtual void ApplyColors()
    {
        // Only the first maxColorableRends renderers are tinted, with full alpha. The rest,
        // including the shadow, keep their default colour.
        for (int i = 0; i < maxColorableRends; i++)
        {
            listRends[i].color = new Color(listCurrentColorValueArrays[i][0], listCurrentColorValueArrays[i][1], listCurrentColorValueArrays[i][2], 1f);
        }
    }

    public virtual void DisablePosRend(int _driverPosInd)
    {
        // This deactivates each renderer's own GameObject while the "hat" parent stays active. The
        // position index must be one that Init created.
        foreach (SpriteRenderer _sprRend in listOfListRends[_driverPosInd])
        {
            _sprRend.gameObject.SetActive(false);
        }
    }

    public virtual void EnablePosRend(int _driverPosInd)
    {
        foreach (SpriteRenderer _sprRend in listOfListRends[_driverPosInd])
        {
            _sprRend.gameObject.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
