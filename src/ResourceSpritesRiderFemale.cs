using UnityEngine;
using System.Collections.Generic;

[System.Serializable]// resource of female rider sprites
public class ResourceSpritesRiderFemale : MonoBehaviour {
 //   static instance of ResourceSpritesRiderFemale, which allows it to be accessed by any other script.
    [System.NonSerialized]
    public static ResourceSpritesRiderFemale Instance;

    // Each list is indexed by the chosen style; the nested lists hold that style's sprites in the
    // order the rider scripts index them.
[Header("Head")]
public List<List<Sprite>>listSpritesFemaleHelmets;
public List<List<Sprite>>listSpritesFemaleNoHelmetHeads;
public List<List<Sprite>>listSpritesFemaleNoHelmetHairs;
public List<List<Sprite>>listSpritesFemaleNoHelmetHats;
public List<List<Sprite>>listSpritesFemaleNoHelmetGlasses;

[Header("BodyUpper")]
public List<List<Sprite>>listSpritesBodyUpperFemaleArms;
public List<List<Sprite>>listSpritesBodyUpperFemaleBodies;
public List<List<Sprite>>listSpritesBodyUpperFemaleForeArms;
public List<Sprite>listSpritesBodyUpperFemaleBodyShadows;
public List<Sprite>listSpritesBodyUpperFemaleBodyStatics;
public List<Sprite>listSpritesBodyUpperFemaleArmShadows;
public List<Sprite>listSpritesBodyUpperFemaleArmStatics;
public List<Sprite>listSpritesBodyUpperFemaleForeArmShadows;
public List<Sprite>listSpritesBodyUpperFemaleForeArmStatics;

[Header("BodyLower")]
public List<List<Sprite>>listSpritesBodyLowerFemaleShins;
public List<List<Sprite>>listSpritesBodyLowerFemaleThighs;
public List<Sprite>listSpritesBodyLowerFemaleShinShadows;
public List<Sprite>listSpritesBodyLowerFemaleShinStatics;
public List<Sprite>listSpritesBodyLowerFemaleThighShadows;
public List<Sprite>listSpritesBodyLowerFemaleThighStatics;
public Sprite spriteBareShin;
public Sprite spriteBareShinShadow;
public Sprite spriteBareThigh;
public Sprite spriteBareThighShadow;

[Header("Socks and shoes")]
public List<Sprite>listSpritesBodySocksFemale;
public List<List<Sprite>>listSpritesBodyShoesFemale;
public List<Sprite>listSpritesBodyShoesFemaleShadows;
public List<Sprite>listSpritesBodyShoesFemaleStatics;

    public virtual void Awake() {

        // As with ResourceBikePrefabs, a copy loaded with a later scene destroys itself, so the
        // first sprites stay the shared ones across scenes.
        if (Instance)
            Destroy(gameObject);
        else {
            Instance = this;
            DontDestroyOnLoad(this);
        }

    }
}
