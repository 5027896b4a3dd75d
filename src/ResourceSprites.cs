using UnityEngine;
using System.Collections.Generic;

[System.Serializable]// resource of male rider sprites
public class ResourceSprites : MonoBehaviour {
 //   static instance of ResourceSprites, which allows it to be accessed by any other script.
    [System.NonSerialized]
    public static ResourceSprites Instance;

    // Each list is indexed by the chosen style; the nested lists hold that style's sprites in the
    // order the rider scripts index them.
[Header("Head")]
public List<List<Sprite>>listSpritesMaleHelmets;
public List<List<Sprite>>listSpritesMaleNoHelmetHeads;
public List<List<Sprite>>listSpritesMaleNoHelmetHairs;
public List<List<Sprite>>listSpritesMaleNoHelmetHats;
public List<List<Sprite>>listSpritesMaleNoHelmetGlasses;

[Header("BodyUpper")]
public List<List<Sprite>>listSpritesBodyUpperMaleArms;
public List<List<Sprite>>listSpritesBodyUpperMaleBodies;
public List<List<Sprite>>listSpritesBodyUpperMaleForeArms;
public List<Sprite>listSpritesBodyUpperMaleBodyShadows;
public List<Sprite>listSpritesBodyUpperMaleBodyStatics;
public List<Sprite>listSpritesBodyUpperMaleArmShadows;
public List<Sprite>listSpritesBodyUpperMaleArmStatics;
public List<Sprite>listSpritesBodyUpperMaleForeArmShadows;
public List<Sprite>listSpritesBodyUpperMaleForeArmStatics;

[Header("BodyLower")]
public List<List<Sprite>>listSpritesBodyLowerMaleShins;
public List<List<Sprite>>listSpritesBodyLowerMaleThighs;
public List<Sprite>listSpritesBodyLowerMaleShinShadows;
public List<Sprite>listSpritesBodyLowerMaleShinStatics;
public List<Sprite>listSpritesBodyLowerMaleThighShadows;
public List<Sprite>listSpritesBodyLowerMaleThighStatics;
public Sprite spriteBareShin;
public Sprite spriteBareShinShadow;
public Sprite spriteBareThigh;
public Sprite spriteBareThighShadow;

[Header("Socks and shoes")]
public List<Sprite>listSpritesBodySocksMale;
public List<List<Sprite>>listSpritesBodyShoesMale;
public List<Sprite>listSpritesBodyShoesMaleShadows;
public List<Sprite>listSpritesBodyShoesMaleStatics;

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
