/*
 * Builds the sprite-renderer tables for a rider on a bicycle or motorbike. It loads their
 * colorable, shadow and static sprites from Resources, tints the colorable groups from saved or
 * default RGB values, and sets their draw order. Init calls InitBody once per rider position.
 * InitBody runs a fixed pipeline that fills shared fields (the nine part lists, the color groups,
 * the per-group counters and colors) and returns that position's part table, which Init stores so
 * DisablePosRend and EnablePosRend can toggle whole positions later. Because every InitBody call
 * rebuilds the shared fields, once Init returns they describe only the last position built.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// This class deals with setting up the sprites and applying colors to driver body, driver shadow and driver static.
// The driver body consists of body, arms, forearms, legs and shoes.
// The driver body colors are divided into ver groups.
// Meanwhile, there's one driver shadow color and one driver static for all body groups.

public class DriverBodyTrack : MonoBehaviour {
	public int maxVariations; // maximum of body total variations.
	public int maxRends; // legacy field, useless.
	/// <summary>
	/// Overwritten by InitGroupsOfBodyRends for each body (3, 6, 6, 8 or 5) and then used as the
	/// group count by InitListGroupsOfBodyRends and InitCurrColors.
	/// </summary>
	public int maxGroupsOfColorableRends; // maximum of body color groups.
	
	// For first index, corresponds to the driver position, for bicycle is 1, for motorcycle is typically 4.
	// For second index, corresponds to the list of rends for a certain driver.
	// For third index, corresponds to the sprite renderers. They consist of body, arms, forearms, legs and shoes
	// that further compose the driver.
	public List<List<List<SpriteRenderer>>> listOfListOfListRendsForBodies;

	// For first index, corresponds to the sprite renderers. Used to set the shadow sprite and change colors.
	public List<List<SpriteRenderer>> listOfListRendsForBody;
	/// <summary>
	/// The nine part lists below are recreated on every InitBody call, so after Init they hold the
	/// renderers of the last position built.
	/// </summary>
	public List<SpriteRenderer> listRendsBody; // body sprite renderers.
	public List<SpriteRenderer> listRendsArm1; // left arm sprite renderers.
	public List<SpriteRenderer> listRendsArm2; // right arm sprite renderers.
	public List<SpriteRenderer> listRendsForeArm1; // left forearm sprite renderers.
	public List<SpriteRenderer> listRendsForeArm2; // right forearm sprite renderers.
	public List<SpriteRenderer> listRendsLeg1; // left leg sprite renderers.
	public List<SpriteRenderer> listRendsLeg2; // right leg sprite renderers.
	public List<SpriteRenderer> listRendsShoe1; // left shoe sprite renderers.
	public List<SpriteRenderer> listRendsShoe2; // right shoe sprite renderers.

	// Body colors groups.
	// For first index, corresponds to a certain color group.
	// For second index, corresponds sprite renderers of certain color group.
	public List<List<SpriteRenderer>> listGroupsOfBodyRends;

	// This list used to declare the counter of sprite renderers in each body color groups.
	// We need only to declare them once for both parent and child renderers.
	// This list is used to reload new sprites when drivers are changed.
	// For first index, corresponds to a certain color group.
	// For second index, declares how many sprite renderers are there in this color group.
	public List<List<int>> listCurrentBodyRendCounters;

	// These are default and extra colors for body.
	public List<float[]> listDftColorValueArraysBodyGroups; // default color RGB.
	public List<float[]> listEx1ColorValueArraysBodyGroups; // extra color RGB.
	/// <summary>
	/// Built by InitCurrColors from PlayerPrefs, with the defaults as fallback, and indexed by
	/// color group.
	/// </summary>
	public List<float[]> listCurrentColorValueArraysBodyGroups; // used to begin or reapply body colors on start.

	// # Legacy field, sorting orders are set in SetAllSortingOrdersForBodyRends.
	public List<int> listSortingOrdersForRendBody;

	public Transform driver; // used to parent this object.

	#region MonobehaviourMethods
    /// <summary>
    /// Runs before any Init call; the child loop in InitListOfListRendsForBody reads seven children
    /// per part with a literal 7, so maxRends does not control that loop.
    /// </summary>
    public virtual void Awake (){
    	maxRends = 7;
		maxVariations= 5;
    }

    public virtual void Start (){
    }

    #endregion

    #region MonobehaviorCustomMethods

    /// <summary>
    /// Rebuilds the per-position table from scratch. A bicycle gets one rider from BikerPos0, and a
    /// motorbike gets _maxBikerPos riders from BikerPos0 upward. Any other vehicle type leaves the
    /// table empty, so later DisablePosRend or EnablePosRend calls would index out of range. Every
    /// position receives the same _chosenBodyInd and _chosenCarInd, so all positions share one body
    /// style and one color set.
    /// </summary>
    public virtual void Init( VehicleType _vehicleType , int _chosenBodyInd , int _maxBikerPos , int _chosenCarInd ){	
    	listOfListOfListRendsForBodies = new List<List<List<SpriteRenderer>>>();
		// According to the vehicle type, instantiate drivers accordingly.
		// That is, instantiate one driver for bicycle, four drivers for motorcycle.
		// 1/ If the car is a bike, then instantiate an upright driver.
		if ( _vehicleType == VehicleType.Bicycle)
		    listOfListOfListRendsForBodies.Add( InitBody( _chosenBodyInd , 0 , _chosenCarInd));
		// 2/ If the car is a motorbike, instantiate four drivers.
		// First for a upright driver.
		// Second for a sit-up driver.
		// Third for a tuck-in driver.
		// Fourth for a lean-forward driver.
		else if (_vehicleType == VehicleType.Motorbike){
		    // Each InitBody call returns a newly created part table, so the entries added here are
		    // distinct even though the shared fields are overwritten on each pass.
		    for (var driverPosInd = 0; driverPosInd < _maxBikerPos; driverPosInd++){
		       // 1/ constraint instantiating drivers respectively.
		       listOfListOfListRendsForBodies.Add(InitBody( _chosenBodyInd, driverPosInd , _chosenCarInd));
		   }
		   // 2/ disable those redundant drivers.
		   for (var driverPosInd = 1; driverPosInd < _maxBikerPos; driverPosInd++){
		   		// Position 0 stays visible, while every position from 1 up has the GameObjects of
		   		// all 63 of its renderers deactivated. With _maxBikerPos of 1 or less this loop
		   		// does nothing.
		   		foreach (var listRendsForBody in listOfListOfListRendsForBodies[driverPosInd]){
		   			foreach (var chidlRend in listRendsForBody){
		   				chidlRend.gameObject.SetActive(false);
		   			}
		   		}
		    }
		 }
	}

    // If the argument _driverPosInd is 0, it means that the object will not be disable.
	public virtual List<List<SpriteRenderer>> InitBody (int _chosenBodyInd, int _driverPosInd, int _chosenCarInd){
		// The order of these calls is required. The part lists must exist before groups reference
		// them. InitGroupsOfBodyRends sets the group count that InitCurrColors loops over.
		// InitDftColors supplies the fallbacks that InitCurrColors reads. The base shadows load
		// before TuningForShadowSprites overwrites the body shadow. Group sprites load before
		// ApplyColorsForGroupsOfBodyRends tints them.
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
		// Returns the part table just built; the caller keeps it, while the field itself is
		// replaced on the next call.
		return listOfListRendsForBody;
	}

	/// <summary>
	/// Fills nine part lists with seven SpriteRenderers each, 63 in all. The parts come in a fixed
	/// order: body, arm 1, arm 2, forearm 1, forearm 2, leg 1, leg 2, shoe 1, shoe 2. Later methods
	/// rely on this order and size: color groups take children at index 0 to 2, child 5 holds the
	/// shadow sprite and child 6 the static sprite.
	/// </summary>
	public virtual void InitListOfListRendsForBody (int _driverPosInd){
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
		// This Add order defines the part index used by SetAllSortingOrdersForBodyRends,
		// LoadShadowSpritesForBodyRends, LoadStaticSpritesForBodyRends and the color groups.
		listOfListRendsForBody.Add(listRendsBody);
		listOfListRendsForBody.Add(listRendsArm1);
		listOfListRendsForBody.Add(listRendsArm2);
		listOfListRendsForBody.Add(listRendsForeArm1);
		listOfListRendsForBody.Add(listRendsForeArm2);
		listOfListRendsForBody.Add(listRendsLeg1);
		listOfListRendsForBody.Add(listRendsLeg2);
		listOfListRendsForBody.Add(listRendsShoe1);
		listOfListRendsForBody.Add(listRendsShoe2);
		// Biker chid stands for biker child
		Transform bikerChid = GameObject.Find("BikerPos" + _driverPosInd).transform;
		SpriteRenderer chidRend = null;
		for(var listRendsForBodyInd = 0; listRendsForBodyInd < listOfListRendsForBody.Count;listRendsForBodyInd++){
			for(var childInd = 0; childInd < 7; childInd++){
				// Part i sits at child 1 + i of the position object, so child 0 is skipped. Each
				// part object needs at least seven children or GetChild throws. A child without a
				// SpriteRenderer adds null, which later loops dereference.
				chidRend = bikerChid.GetChild(1 + listRendsForBodyInd).transform.GetChild(childInd).GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
				listOfListRendsForBody[listRendsForBodyInd].Add(chidRend);
			}
		}
	}

	/// <summary>
	/// Builds one RGB array per color group from PlayerPrefs, falling back to the defaults. Keys
	/// depend only on body and group, not on rider position, so every position of the same body
	/// gets the same saved colors. For example, red of body 2, group 0 reads
	/// BodyInd2BodyGroupInd0ColorComp:r and falls back to 0.46.
	/// </summary>
	public virtual void InitCurrColors (int _chosenBodyInd){
		listCurrentColorValueArraysBodyGroups = new List<float[]>();
		// The default list must have at least maxGroupsOfColorableRends entries. For bodies 0 to
		// 4, InitGroupsOfBodyRends and InitDftColors keep the two counts equal.
		for(var colorGroupInd = 0; colorGroupInd < maxGroupsOfColorableRends; colorGroupInd++){
			listCurrentColorValueArraysBodyGroups.Add(new float[3]{
				PlayerPrefs.GetFloat( "BodyInd" + _chosenBodyInd + "BodyGroupInd" + colorGroupInd + "ColorComp:" + "r", listDftColorValueArraysBodyGroups[colorGroupInd][0]),
				PlayerPrefs.GetFloat( "BodyInd" + _chosenBodyInd + "BodyGroupInd" + colorGroupInd + "ColorComp:" + "g", listDftColorValueArraysBodyGroups[colorGroupInd][1]),
				PlayerPrefs.GetFloat( "BodyInd" + _chosenBodyInd + "BodyGroupInd" + colorGroupInd + "ColorComp:" + "b", listDftColorValueArraysBodyGroups[colorGroupInd][2])
				});
		}
	}

    /// <summary>
    /// Assigns draw orders to all 63 renderers, walking parts then children in the order
    /// InitListOfListRendsForBody filled them, so each list must hold exactly 63 values. Within a
    /// part, children 0 to 4 share one order. Child 5 (shadow) gets 25 for the body and the parts
    /// numbered 1, and 5 for the parts numbered 2. Child 6 (static) usually gets one above the
    /// part's shared order, e.g. body 29 and static 30.
    /// </summary>
    public virtual void SetAllSortingOrdersForBodyRends (int _chosenBodyInd) {
    	List<int> listSortingOrders = null;
    	// Body 3 differs only at flat index 13, the static child of arm 1. It gets 31 instead of
    	// 38, so it draws below forearm 1 (35) rather than just above arm 1 (37).
    	if(_chosenBodyInd == 3){
    		listSortingOrders = new List<int>(){
			29, 29, 29, 29, 29,
			25, 30, 37, 37, 37, 37, 37, 
			25, 31, 9, 9, 9, 9, 9,
			5, 10, 35, 35, 35, 35, 35, 
			25, 36, 7, 7, 7, 7, 7, 
			5, 8, 27, 27, 27, 27, 27, 
			25, 28, 11, 11, 11, 11, 11, 
			5, 12, 33, 33, 33, 33, 33, 
			25, 34, 13, 13, 13, 13, 13, 
			5, 14
			};
			} else{
				listSortingOrders = new List<int>(){
			29, 29, 29, 29, 29,
			25, 30, 37, 37, 37, 37, 37, 
			25, 38, 9, 9, 9, 9, 9,
			5, 10, 35, 35, 35, 35, 35, 
			25, 36, 7, 7, 7, 7, 7, 
			5, 8, 27, 27, 27, 27, 27, 
			25, 28, 11, 11, 11, 11, 11, 
			5, 12, 33, 33, 33, 33, 33, 
			25, 34, 13, 13, 13, 13, 13, 
			5, 14
			};
			}
    	// Part p, child c maps to flat index 7 * p + c, from 0 to 62. For example, leg 2's shadow
    	// (part 6, child 5) is index 47, value 5.
    	int listSortingOrdersForRendBodyInd = 0;
    	foreach(var listRendsForBody in listOfListRendsForBody){
    		foreach(var chidRend in listRendsForBody){
    			chidRend.sortingOrder = listSortingOrders[listSortingOrdersForRendBodyInd];
    			listSortingOrdersForRendBodyInd++;
    		}
    	}
    }

	/// <summary>
	/// Gives each colorable renderer a sprite, group by group, from
	/// Bodies/Body&lt;b&gt;/Group&lt;g&gt;, then swaps in extra body sprites for some cars. A
	/// group's counter list says how many consecutive renderers share each sprite. A 1 gives the
	/// next sprite to one renderer, and a 2 gives the same sprite to a left/right pair.
	/// </summary>
	public virtual void LoadColorableSpritesToGroupsOfBodyRends ( int _chosenBodyInd , int _chosenCarInd ){
		var colorableSpriteNameSuffixInd = 0;
    	foreach(List<SpriteRenderer> listOfBodyRends in listGroupsOfBodyRends){
    		// Sprites are picked by their position in the loaded array, so the folder must hold at
    		// least as many sprites as the group has counter entries.
    		Object[] unLoadedArrayOfSprite = Resources.LoadAll(("Bodies/Body" + _chosenBodyInd + "/Group" + colorableSpriteNameSuffixInd) , typeof(Sprite));
			List<Sprite> listOfSprite = new List<Sprite>();
			foreach(Object objectSprite in unLoadedArrayOfSprite){
				listOfSprite.Add(objectSprite as Sprite);
			}
			var listRendsCounter = listCurrentBodyRendCounters[colorableSpriteNameSuffixInd];
			var spriteRendClassInd = 0;
			var spriteRendInstantInd = 0;
			// Body 0 group 0 has counters {1, 2, 2}, traced here. Body[0] gets sprite 0, leg 1[0]
			// and leg 2[0] both get sprite 1, and shoe 1[0] and shoe 2[0] both get sprite 2.
			// spriteRendClassInd advances after a single renderer, or after the second of a pair,
			// with spriteRendInstantInd toggling 0 then 1. The counters must sum to the group's
			// renderer count, or the counter lookup runs past its list.
			foreach(var spriteRend in listGroupsOfBodyRends[colorableSpriteNameSuffixInd]){
				if(listRendsCounter[spriteRendClassInd] == 1){
					spriteRend.sprite = listOfSprite[spriteRendClassInd];
					spriteRendClassInd++;
				} else if(listRendsCounter[spriteRendClassInd] == 2){
					if(spriteRendInstantInd == 0){
						spriteRend.sprite = listOfSprite[spriteRendClassInd];
					    spriteRendInstantInd++;
				    } else if(spriteRendInstantInd == 1){
						spriteRend.sprite = listOfSprite[spriteRendClassInd];
						spriteRendClassInd++;
						spriteRendInstantInd = 0;
					}
				}
			}
			colorableSpriteNameSuffixInd++;
    	}
    	// The four switches share one car list (9 to 14, 18, 19, 20, 26), and each one acts for a
    	// single body. Bodies 1, 2 and 4 replace body[0] through group 0 index 2, body 3 replaces
    	// it through group 0 index 0, and body 2 also swaps body[1] through group 1 index 0. These
    	// loads come after the group loop and overwrite its result. Body 0 and all other cars keep
    	// the group sprites.
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 1){
	    			listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Body1-0b", typeof(Sprite)) as Sprite;
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 2){
    				listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Body2-0b", typeof(Sprite)) as Sprite; 
	    			listGroupsOfBodyRends[1][0].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Body2-1b", typeof(Sprite)) as Sprite;
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 3){
    				listGroupsOfBodyRends[0][0].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Body3-0b", typeof(Sprite)) as Sprite;
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 4)
	    			listGroupsOfBodyRends[0][2].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Body4-0b", typeof(Sprite)) as Sprite;

    			break;
    	}
	}

	/// <summary>
	/// Appends maxGroupsOfColorableRends empty lists. It needs listGroupsOfBodyRends to be newly
	/// created and the count already set, which is why each case of InitGroupsOfBodyRends sets the
	/// count first.
	/// </summary>
	public virtual void InitListGroupsOfBodyRends () {
		for(var groupInd = 0; groupInd < maxGroupsOfColorableRends; groupInd++){
            listGroupsOfBodyRends.Add( new List<SpriteRenderer>());
        }
	}

	/// <summary>
	/// Maps part renderers into per-body color groups and records, for each group, the 1/2 sharing
	/// counters that LoadColorableSpritesToGroupsOfBodyRends follows. Renderers sharing a sprite
	/// must be added next to each other, in counter order. For example, body 0 group 1 is arm pair
	/// (2), body[1] (1), leg pair (2), shoe pair (2), giving {2, 1, 2, 2}. A body index outside 0
	/// to 4 leaves the groups empty, while the count and counters keep whatever values they held
	/// before.
	/// </summary>
	public virtual void InitGroupsOfBodyRends (int _chosenBodyInd){
		listGroupsOfBodyRends = new List<List<SpriteRenderer>>();
		switch (_chosenBodyInd){
    		case 0:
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
    			listCurrentBodyRendCounters = new List<List<int>>(){
    				new List<int>(){1, 2, 2},
    				new List<int>(){2, 1, 2, 2},
    				new List<int>(){2},
    			};
     			break;
    		case 1:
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
    			listCurrentBodyRendCounters = new List<List<int>>(){
    				new List<int>(){2, 1},
    				new List<int>(){2},
    				new List<int>(){2},
    				new List<int>(){2, 2},
    				new List<int>(){2},
    				new List<int>(){2},
    			};
     			break;
     		case 2:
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
    			listCurrentBodyRendCounters = new List<List<int>>(){
    				new List<int>(){2, 1, 2},
    				new List<int>(){1},
    				new List<int>(){2},
    				new List<int>(){2, 2},
    				new List<int>(){2},
    				new List<int>(){2},
    			};
     			break;
     		case 3:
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
    			listCurrentBodyRendCounters = new List<List<int>>(){
    				new List<int>(){1},
    				new List<int>(){1},
    				new List<int>(){1},
    				new List<int>(){2},
    				new List<int>(){2},
    				new List<int>(){2, 2},
    				new List<int>(){2},
    				new List<int>(){2},
    			};
     			break;
     		case 4:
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
    			listCurrentBodyRendCounters = new List<List<int>>(){
    				new List<int>(){2, 1, 1},
    				new List<int>(){2},
    				new List<int>(){2, 2},
    				new List<int>(){2},
    				new List<int>(){2},
    			};
     			break;
     	}
	}

	/// <summary>
	/// Fills default and extra RGB triples for each body, one per color group, in group order. For
	/// each body both lists have exactly as many entries as InitGroupsOfBodyRends creates groups.
	/// Components are floats from 0 to 1 that become Color channels in
	/// ApplyColorsForGroupsOfBodyRends. An unknown body index leaves both lists empty, so
	/// InitCurrColors would index past them if the group count is above zero.
	/// </summary>
	public virtual void InitDftColors (int _chosenBodyInd){
		listDftColorValueArraysBodyGroups = new List<float[]>();
		listEx1ColorValueArraysBodyGroups = new List<float[]>();
		switch (_chosenBodyInd){
    		case 0:
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.14f, 0.478f, 0.717f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.975f, 0.975f, 0.975f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.14f, 0.478f, 0.717f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.8f, 0.55f, 0.24f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.975f, 0.975f, 0.975f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.8f, 0.55f, 0.24f});
    			break;
    		case 1:
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.975f, 0.975f, 0.975f});
   				listDftColorValueArraysBodyGroups.Add(new float[3]{0.25f, 0.25f, 0.25f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.335f, 0.535f, 0.735f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.725f, 0.725f, 0.725f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.32f, 0.32f, 0.32f});

    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.85f, 0.31f, 0.36f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.975f, 0.975f, 0.975f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.465f, 0.635f, 0.775f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.2f, 0.2f, 0.2f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.54f, 0.38f, 0.25f});
    			break;
    		case 2:
                listDftColorValueArraysBodyGroups.Add(new float[3]{0.46f, 0.58f, 0.16f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.925f, 0.275f, 0.16f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.415f, 0.545f, 0.74f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.7f, 0.7f, 0.7f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.38f, 0.29f, 0.24f});

    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.05f, 0.478f, 0.717f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.25f, 0.725f, 0.46f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.9f, 0.375f, 0.4f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.725f, 0.725f, 0.725f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.633f, 0.238f, 0.21f});
    			break;
    		case 3:
                listDftColorValueArraysBodyGroups.Add(new float[3]{0.26f, 0.56f, 0.85f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.925f, 0.275f, 0.16f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.9f, 0.9f, 0.9f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.89f, 0.865f, 0.87f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.52f, 0.33f, 0.19f});
				listDftColorValueArraysBodyGroups.Add(new float[3]{0.81f, 0.82f, 0.815f});
				listDftColorValueArraysBodyGroups.Add(new float[3]{0.18f, 0.18f, 0.18f});

    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.475f, 0.41f, 0.56f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.25f, 0.725f, 0.46f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.9f, 0.9f, 0.9f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.86f, 0.86f, 0.63f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.43f, 0.63f, 0.79f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.78f, 0.78f, 0.78f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.5f, 0.375f, 0.25f});
    			break;
    		case 4:
                listDftColorValueArraysBodyGroups.Add(new float[3]{0.9f, 0.9f, 0.9f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.765f, 0.485f, 0.627f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.37f, 0.437f, 0.83f});
    			listDftColorValueArraysBodyGroups.Add(new float[3]{0.5f, 0.37f, 0.25f});

   				listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.875f, 0.83f, 0.64f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.815f, 0.585f, 0.585f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.415f, 0.545f, 0.74f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.825f, 0.825f, 0.825f});
    			listEx1ColorValueArraysBodyGroups.Add(new float[3]{0.86f, 0.29f, 0.26f});
    			break;
    	}
	}

	/// <summary>
	/// Puts a shadow sprite on child 5 of every part. listBodyRendCounter maps the nine parts to
	/// five names: body gets Shadow-0, the arm pair Shadow-1, forearms Shadow-2, legs Shadow-3 and
	/// shoes Shadow-4. Its entries sum to 9, so counter reaches 5 exactly after the last part and
	/// is never read out of range.
	/// </summary>
	public virtual void LoadShadowSpritesForBodyRends (int _chosenBodyInd){
		var unLoadedShadowSpriteName = "Bodies/Body" + _chosenBodyInd  + "/" + "Shadow-";
    	var listBodyRendCounter = new List<int>(){1, 2, 2, 2, 2};
    	var counter = 0;
    	var rendInstant = 0;
    	foreach(var listRendsForBody in listOfListRendsForBody){
    		if(listBodyRendCounter[counter] == 1){
    			listRendsForBody[5].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
    			counter++;
    		}else if(listBodyRendCounter[counter] == 2){
    			if(rendInstant == 0){
		    		listRendsForBody[5].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
		    		rendInstant = 1;
		    	} else if(rendInstant== 1){
		    		listRendsForBody[5].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
		    		counter++;
		    		rendInstant= 0;
		    	}
    		}
	    }
	}

	/// <summary>
	/// For the same car list as the colorable extras, replaces only the body part's shadow (part 0,
	/// child 5) with Extras/Shadow-0b for bodies 1 to 4; body 0 keeps Shadow-0. It must run after
	/// LoadShadowSpritesForBodyRends, whose Shadow-0 it overwrites.
	/// </summary>
	public virtual void TuningForShadowSprites ( int _chosenBodyInd , int _chosenCarInd ){
		switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 1){
	    			listOfListRendsForBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 2){
    				listOfListRendsForBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite; 
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 3){
    				listOfListRendsForBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;
    			}
    			break;
    	}
    	switch(_chosenCarInd){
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
    			if(_chosenBodyInd == 4)
	    			listOfListRendsForBody[0][5].sprite = Resources.Load("Bodies/Body" + _chosenBodyInd  + "/Extras/Shadow-0b", typeof(Sprite)) as Sprite;

    			break;
    	}
	}

	/// <summary>
	/// Uses the same part-to-name pairing as LoadShadowSpritesForBodyRends but loads Static-0 to
	/// Static-4 into child 6 of each part, e.g. both forearms get Static-2. No car-specific
	/// override follows.
	/// </summary>
	public virtual void LoadStaticSpritesForBodyRends (int _chosenBodyInd){
		var unLoadedShadowSpriteName = "Bodies/Body" + _chosenBodyInd  + "/" + "Static-";
    	var listBodyRendCounter = new List<int>(){1, 2, 2, 2, 2};
    	var counter = 0;
    	var rendInstant = 0;
    	foreach(var listRendsForBody in listOfListRendsForBody){
    		if(listBodyRendCounter[counter] == 1){
    			listRendsForBody[6].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
    			counter++;
    		} else if(listBodyRendCounter[counter] == 2){
    			if(rendInstant == 0){
		    		listRendsForBody[6].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
		    		rendInstant = 1;
		    	} else if(rendInstant== 1){
		    		listRendsForBody[6].sprite = Resources.Load<Sprite>(unLoadedShadowSpriteName + counter);
		    		counter++;
		    		rendInstant= 0;
		    	}
    		}
	    }
	}

	/// <summary>
	/// Tints every renderer in group g with current color g at full alpha; SpriteRenderer.color
	/// multiplies the sprite, so the group sprites keep their shading. Renderers outside any group,
	/// including the shadow and static children, keep their color. The current color list needs at
	/// least as many entries as there are groups.
	/// </summary>
	public virtual void ApplyColorsForGroupsOfBodyRends (){
		var counter = 0;
    	foreach(var listOfBodyRends in listGroupsOfBodyRends){
    		foreach ( var rend in listOfBodyRends ) {
    			rend.color = new Color( listCurrentColorValueArraysBodyGroups[counter][0], listCurrentColorValueArraysBodyGroups[counter][1], listCurrentColorValueArraysBodyGroups[counter][2],1.0f);
    		}
    		counter++;
		}
	}

	/// <summary>
	/// Deactivates the GameObjects of all 63 renderers of one stored position. _driverPosInd must
	/// be below the number of positions Init built, which is one for a bicycle.
	/// </summary>
	public virtual void DisablePosRend (int _driverPosInd){
		var listOfListBodyRends = listOfListOfListRendsForBodies[_driverPosInd];
		foreach(var listBodyRends in listOfListBodyRends){
			foreach(var chidRend in listBodyRends){
				chidRend.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Counterpart of DisablePosRend. Showing one position does not hide any other, so switching
	/// positions also needs a DisablePosRend call.
	/// </summary>
	public virtual void EnablePosRend (int _driverPosInd){
		var listOfListRends = listOfListOfListRendsForBodies[_driverPosInd];
		foreach(var listRends in listOfListRends){
			foreach(var chidRend in listRends){
				chidRend.gameObject.SetActive(true);
			}
		}

	}
	#endregion
}
