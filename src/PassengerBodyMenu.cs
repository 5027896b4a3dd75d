using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class PassengerBodyMenu : MonoBehaviour
{
	public int maxVariationsBody;
	public int maxRendBody;
	public int nroGroupsOfBodyRends;

	//"<x>" is used to tell the difference between lists; the naming marks the differences: "UX" or "<x>U", meaning every body part element
	// s.a.: listRendArmU, listOfRendLegU, listOfListRendBodyU...
	//"X<y>", "<y>X", "<x>X<y>" or <x><y> are used for the case if there are more than one elements for a part e.g.:  
	// s.a.: listRendX1LowerLeg, listRendLowerLeg2X, listGroupsOfBodyRends1X2, listDftColorValueArraysBodyRends1X2, maxRend5X3...

	//[1D] List with lists with body renderers (there are more than one lists to account for bodies with more elements for a certain part e.g. body variation 3)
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

	//[2D] List with lists with grouped colorable sprites
	public List<List<SpriteRenderer>> listGroupsOfBodyRends;

	//[2D] List with lists with counters for how many variations there are for the colorable sprite renderers
	public List<List<int>> listCurrentBodyRendCounters; 

	//[2D] List with arrays holding default colors for the colorable bodyRends
	public List<float[]> listDftColorValueArraysBodyGroups;

	//[2D] List with arrays holding default colors for the colorable bodyRends
	public List<float[]> listEx1ColorValueArraysBodyGroups;


	//[2D] List with arrays holding current colors for the colorable bodyRends
	public List<float[]> listCurrentColorValueArraysBodyGroups;

	private float prevCompValueRed = -1, prevCompValueGreen = -1, prevCompValueBlue = -1;


	private Transform passenger;

	//Scale Stuff:
	public float scale;
	public float speed;

	public List<int> listCurrentBikerRendBodyGroupSortingOrders;
	public int currentBodyPartInd;
	public bool scaledToBig = false;


	public virtual void Awake ()
	{
		//body
		maxRendBody = 7;
		maxVariationsBody = 5;
	}

	public virtual void Start ()
	{

	}

	//Awake von PassengerMenu ruft diese Methode auf
	public virtual void Init (int _howManyHeads, int _chosenCarInd, int _chosenBodyInd)
	{

		var bikerPos0 = GameObject.Find ("BikerPos0").transform;
		var biker = bikerPos0.parent;
		// The passenger is taken as the second child of the parent of "BikerPos0", so that object
		// must exist in the scene and the hierarchy order must hold.
		passenger = biker.GetChild (1).transform; //Passenger is the 2nd child there
		InitRendBody ();

		// Colors and sprites are set up only when _howManyHeads is 2. Otherwise only the renderer
		// lists are built.
		if (_howManyHeads == 2) {//if 2 heads, init all colors , note: _chosenBikerInd == body
			InitBodyColors (_chosenCarInd, _chosenBodyInd);
		}
	}

	//[getting hierachy-Objs' sprite renderers] Hierachy of Biker_Slot:
	// 0-body, 1,2-arm, 3,4-forearm, 5,6-leg(hip), 7,8-shoe
	// (per limb there is a different amount of childs, which generally changes the hierarchy of a limb - (e.g. body ist es 9))
	public virtual void InitRendBody ()
	{
		listOfListRendBody = new List<List<SpriteRenderer>> ();

		listRendBody = new List<SpriteRenderer> ();
		listRendArm1 = new List<SpriteRenderer> ();
		listRendArm2 = new List<SpriteRenderer> ();
		listRendForeArm1 = new List<SpriteRenderer> ();
		listRendForeArm2 = new List<SpriteRenderer> ();
		listRendLeg1 = new List<SpriteRenderer> ();
		listRendLeg2 = new List<SpriteRenderer> ();
		listRendShoe1 = new List<SpriteRenderer> ();
		listRendShoe2 = new List<SpriteRenderer> ();

		// The order of these Add calls sets the list index used by ListAllBodyRends (child 1 +
		// index) and the order in which SetAllSortingOrdersForBodyRends hands out sorting orders,
		// so it must stay body, arm, forearm, leg, shoe with each pair together.
		listOfListRendBody.Add (listRendBody);
		listOfListRendBody.Add (listRendArm1);
		listOfListRendBody.Add (listRendArm2);
		listOfListRendBody.Add (listRendForeArm1);
		listOfListRendBody.Add (listRendForeArm2);
		listOfListRendBody.Add (listRendLeg1);
		listOfListRendBody.Add (listRendLeg2);
		listOfListRendBody.Add (listRendShoe1);
		listOfListRendBody.Add (listRendShoe2);

		ListAllBodyRends ();
	}


	public virtual void ListAllBodyRends ()
	{
		SpriteRenderer sr = null;

		for (var i = 0; i < listOfListRendBody.Count; i++) {
			// The 7 here must match the slot layout used by the shadow (index 5) and static (index
			// 6) loaders and the 7-entry blocks of the sorting-order table.
			for (var j = 0; j < 7; j++) {
				//Hierachy of Biker_Slot: 0-body, 1,2-arm(upper), 3,4-forearm(lower),5,6-leg(upper), 7,8-shoe
				sr = passenger.transform.GetChild (1 + i).transform.GetChild (j).GetComponent (typeof(SpriteRenderer)) as SpriteRenderer;
				listOfListRendBody [i].Add (sr);
			}
		}
	}





	public virtual void InitBodyColors (int _chosenCarInd, int _chosenBodyInd)
	{
		listCurrentColorValueArraysBodyGroups = new List<float[]> ();

		// Order matters: the defaults are needed by the PlayerPrefs fallbacks below, and the
		// groups must exist before colorable sprites are loaded and colors applied.
		UpdateListDftColorValuesBody (_chosenBodyInd);
		LoadShadowSpritesForBodyRends (_chosenBodyInd);
		LoadStaticSpritesForBodyRends (_chosenBodyInd);
		InitGroupsOfBodyRends (_chosenBodyInd);//needs to be called before LoadColorableSpritesToGroupsOfBodyRends
		LoadColorableSpritesToGroupsOfBodyRends (_chosenBodyInd);//needs Sprites for Group0 & currentBikerCounter from InitGroupsOfRends


		// Saved colors are keyed per body index and group, for example
		// "PassengerBodyInd2BodyGroupInd0ColorComp:r". A missing key falls back to that group's
		// default, so the defaults must already be loaded and the group count known.
		for (var i = 0; i < nroGroupsOfBodyRends; i++)
			listCurrentColorValueArraysBodyGroups.Add (new float[]	{PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "r", listDftColorValueArraysBodyGroups [i] [0]),
				PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listDftColorValueArraysBodyGroups [i] [1]),
				PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listDftColorValueArraysBodyGroups [i] [2])
			});

		// Colors are applied to the grouped renderers only, so shadow and static slots keep their
		// own tint.
		ApplyColorValuesForGroupsOfBodyRends ();
		SetAllSortingOrdersForBodyRends (_chosenCarInd, _chosenBodyInd);
	}




	public virtual void SetAllSortingOrdersForBodyRends (int _chosenCarInd, int _chosenBodyInd)
	{
		// The table holds 9 lists × 7 slots = 63 values, in listOfListRendBody order. Within each
		// block of 7, slots 0..4 share a value, the shadow slot 5 is lower and the static slot 6
		// is higher. The two tables differ only at entry 13, the static slot of the first arm (41
		// for body 3, 48 otherwise).
		var listSortOders = new List<int> ();

		if (_chosenBodyInd == 3)
			listSortOders = new List<int> () {  39,39,39,39,39,35,40,47,47,47,47,47,35,41,    19,19,19,19,19,15,20,    45,45,45,45,45,35,46,
				17,17,17,17,17,15,18,    37,37,37,37,37,35,38,    21,21,21,21,21,15,22,    43,43,43,43,43,35,44,    23,23,23,23,23,15,24};
		else
			listSortOders = new List<int> () {   39,39,39,39,39,35,40,47,47,47,47,47,35,48,    19,19,19,19,19,15,20,    45,45,45,45,45,35,46,
				17,17,17,17,17,15,18,    37,37,37,37,37,35,38,    21,21,21,21,21,15,22,    43,43,43,43,43,35,44,    23,23,23,23,23,15,24};


		var counter = 0;

		// The counter runs across all lists, so each list must hold exactly 7 renderers or the
		// table goes out of step or out of range.
		foreach (var _listOfBodyRends in listOfListRendBody) {
			foreach (var _sr in _listOfBodyRends) {
				_sr.sortingOrder = listSortOders [counter];
				counter++;
			}
		}
	}
		

	//show only active body variations, hide offs
	public virtual void LoadColorableSpritesToGroupsOfBodyRends (int _chosenBodyInd)
	{
		var counter = 0;

		foreach (var _groupOfBodyRends in listGroupsOfBodyRends) {
			// The sprites are indexed in the order Resources.LoadAll returns them from
			// Bodies/Body<n>/Group<k>, so each folder's contents must follow the renderer order of
			// its group.
			var _sprites = Resources.LoadAll ("Bodies/Body" + _chosenBodyInd + "/Group" + counter, typeof(Sprite));
			var _spriteArr = new List<Sprite> ();

			foreach (var x in _sprites)
				_spriteArr.Add (x as Sprite);


			//Hilfsvariablen:
			var _currentBodyRendCounter = listCurrentBodyRendCounters [counter];//the list holding the indices
			var _groupOfBodyRendsCounter = 0;//fuer das einzelne Element der Liste oben
			var _alterBodyPartCounter = 0;//wird von 0-1 getoggled 

			//for every body part in group
			foreach (var _bodyRend in listGroupsOfBodyRends[counter]) {
				if (_currentBodyRendCounter [_groupOfBodyRendsCounter] == 1) {
					_bodyRend.sprite = _spriteArr [_groupOfBodyRendsCounter];
					_groupOfBodyRendsCounter++;
				} else if (_currentBodyRendCounter [_groupOfBodyRendsCounter] == 2) {
					if (_alterBodyPartCounter == 0) { //and its an alter Teil
						_bodyRend.sprite = _spriteArr [_groupOfBodyRendsCounter];
						_alterBodyPartCounter++;
					} else if (_alterBodyPartCounter == 1) {
						_bodyRend.sprite = _spriteArr [_groupOfBodyRendsCounter];
						_groupOfBodyRendsCounter++;
						_alterBodyPartCounter = 0;
					}
				}
			}

			counter += 1;
		}
	}

	// defines lists of renderer lists which each need to have same colors
	public virtual void InitListGroupsOfBodyRends ()
	{
		// Appends to the list, so the caller must create a fresh listGroupsOfBodyRends first, as
		// InitGroupsOfBodyRends does.
		for (var i = 0; i < nroGroupsOfBodyRends; i++)//create list of body rends, which colors each have to have the same colorValues
			listGroupsOfBodyRends.Add (new List<SpriteRenderer> ());
	}





	public virtual void InitGroupsOfBodyRends (int _chosenBodyInd)
	{
		listGroupsOfBodyRends = new List<List<SpriteRenderer>> ();      

		var variant = _chosenBodyInd;

		// Every branch must set nroGroupsOfBodyRends before InitListGroupsOfBodyRends, add
		// renderers in the same order as its sprite folders, and give one counter list per group.
		// The group count must match the number of colors UpdateListDftColorValuesBody adds for
		// that variant (3, 6, 6, 8 and 5). Only body indices 0 to 4 are handled here.
		if (variant == 0) {
			nroGroupsOfBodyRends = 3;
			InitListGroupsOfBodyRends ();
			listGroupsOfBodyRends [0].Add (listRendBody [0]);
			listGroupsOfBodyRends [0].Add (listRendLeg1 [0]);
			listGroupsOfBodyRends [0].Add (listRendLeg2 [0]);
			listGroupsOfBodyRends [0].Add (listRendShoe1 [0]);
			listGroupsOfBodyRends [0].Add (listRendShoe2 [0]);

			listGroupsOfBodyRends [1].Add (listRendArm1 [0]);
			listGroupsOfBodyRends [1].Add (listRendArm2 [0]);
			listGroupsOfBodyRends [1].Add (listRendBody [1]);
			listGroupsOfBodyRends [1].Add (listRendLeg1 [1]);
			listGroupsOfBodyRends [1].Add (listRendLeg2 [1]);
			listGroupsOfBodyRends [1].Add (listRendShoe1 [1]);
			listGroupsOfBodyRends [1].Add (listRendShoe2 [1]);

			listGroupsOfBodyRends [2].Add (listRendForeArm1 [0]);
			listGroupsOfBodyRends [2].Add (listRendForeArm2 [0]);

			//for counting the repetitive number of piece per alteration: e.g. 2,1,2,2 	means: 2 adds from group1, start from alter, than 1 adds, then 2 adds... 
			listCurrentBodyRendCounters = new List<List<int>> () {
				new List<int> () { 1, 2, 2 },       
				new List<int> () { 2, 1, 2, 2 },   
				new List<int> () { 2  }    
			};

		} else if (variant == 1) {//for pants
			nroGroupsOfBodyRends = 6;
			InitListGroupsOfBodyRends ();
			listGroupsOfBodyRends [0].Add (listRendArm1 [0]);
			listGroupsOfBodyRends [0].Add (listRendArm2 [0]);
			listGroupsOfBodyRends [0].Add (listRendBody [0]);

			listGroupsOfBodyRends [1].Add (listRendArm1 [1]);
			listGroupsOfBodyRends [1].Add (listRendArm2 [1]);

			listGroupsOfBodyRends [2].Add (listRendForeArm1 [0]);
			listGroupsOfBodyRends [2].Add (listRendForeArm2 [0]);

			listGroupsOfBodyRends [3].Add (listRendLeg1 [0]);
			listGroupsOfBodyRends [3].Add (listRendLeg2 [0]);
			listGroupsOfBodyRends [3].Add (listRendShoe1 [0]);
			listGroupsOfBodyRends [3].Add (listRendShoe2 [0]);

			listGroupsOfBodyRends [4].Add (listRendShoe1 [1]);
			listGroupsOfBodyRends [4].Add (listRendShoe2 [1]);

			listGroupsOfBodyRends [5].Add (listRendShoe1 [2]);
			listGroupsOfBodyRends [5].Add (listRendShoe2 [2]);

			listCurrentBodyRendCounters = new List<List<int>> () {
				new List<int> () { 2, 1  },       
				new List<int> () { 2  }, 
				new List<int> () { 2  },   
				new List<int> () { 2 , 2 },   
				new List<int> () { 2  }, 
				new List<int> () { 2  }   
			};            

		} else if (variant == 2) { //for hoods
			nroGroupsOfBodyRends = 6;
			InitListGroupsOfBodyRends ();
			listGroupsOfBodyRends [0].Add (listRendArm1 [0]);
			listGroupsOfBodyRends [0].Add (listRendArm2 [0]);
			listGroupsOfBodyRends [0].Add (listRendBody [0]);
			listGroupsOfBodyRends [0].Add (listRendForeArm1 [0]);
			listGroupsOfBodyRends [0].Add (listRendForeArm2 [0]);

			listGroupsOfBodyRends [1].Add (listRendBody [1]);

			listGroupsOfBodyRends [2].Add (listRendForeArm1 [1]);
			listGroupsOfBodyRends [2].Add (listRendForeArm2 [1]);

			listGroupsOfBodyRends [3].Add (listRendLeg1 [0]);
			listGroupsOfBodyRends [3].Add (listRendLeg2 [0]);
			listGroupsOfBodyRends [3].Add (listRendShoe1 [0]);
			listGroupsOfBodyRends [3].Add (listRendShoe2 [0]);

			listGroupsOfBodyRends [4].Add (listRendShoe1 [1]);
			listGroupsOfBodyRends [4].Add (listRendShoe2 [1]);

			listGroupsOfBodyRends [5].Add (listRendShoe1 [2]);
			listGroupsOfBodyRends [5].Add (listRendShoe2 [2]);

			listCurrentBodyRendCounters = new List<List<int>> () {
				new List<int> () { 2, 1, 2  },       
				new List<int> () { 1 }, 
				new List<int> () { 2 },   
				new List<int> () { 2 , 2 },   
				new List<int> (){ 2 }, 
				new List<int> (){ 2 }
			};

		} else if (variant == 3) {
			nroGroupsOfBodyRends = 8;
			InitListGroupsOfBodyRends ();
			listGroupsOfBodyRends [0].Add (listRendBody [0]);
			listGroupsOfBodyRends [1].Add (listRendBody [1]);
			listGroupsOfBodyRends [2].Add (listRendBody [2]);

			listGroupsOfBodyRends [3].Add (listRendArm1 [0]);
			listGroupsOfBodyRends [3].Add (listRendArm2 [0]);
			listGroupsOfBodyRends [4].Add (listRendForeArm1 [0]);
			listGroupsOfBodyRends [4].Add (listRendForeArm2 [0]);

			listGroupsOfBodyRends [5].Add (listRendLeg1 [0]);
			listGroupsOfBodyRends [5].Add (listRendLeg2 [0]);
			listGroupsOfBodyRends [5].Add (listRendShoe1 [0]);
			listGroupsOfBodyRends [5].Add (listRendShoe2 [0]);

			listGroupsOfBodyRends [6].Add (listRendShoe1 [1]);
			listGroupsOfBodyRends [6].Add (listRendShoe2 [1]);
			listGroupsOfBodyRends [7].Add (listRendShoe1 [2]);
			listGroupsOfBodyRends [7].Add (listRendShoe2 [2]);

			listCurrentBodyRendCounters = new List<List<int>> () {
				new List<int> (){ 1 },       
				new List<int> (){ 1 }, 
				new List<int> (){ 1 },        
				new List<int> (){ 2 },
				new List<int> (){ 2 },
				new List<int> (){2,2},   
				new List<int> (){2},    
				new List<int> (){2}    
			};

		} else if (variant == 4) {
			nroGroupsOfBodyRends = 5;
			InitListGroupsOfBodyRends ();
			listGroupsOfBodyRends [0].Add (listRendArm1 [0]);
			listGroupsOfBodyRends [0].Add (listRendArm2 [0]);
			listGroupsOfBodyRends [0].Add (listRendBody [0]);
			listGroupsOfBodyRends [0].Add (listRendBody [1]);

			listGroupsOfBodyRends [1].Add (listRendForeArm1 [0]);
			listGroupsOfBodyRends [1].Add (listRendForeArm2 [0]);

			listGroupsOfBodyRends [2].Add (listRendLeg1 [0]);
			listGroupsOfBodyRends [2].Add (listRendLeg2 [0]);
			listGroupsOfBodyRends [2].Add (listRendShoe1 [0]);
			listGroupsOfBodyRends [2].Add (listRendShoe2 [0]);

			listGroupsOfBodyRends [3].Add (listRendShoe1 [1]);
			listGroupsOfBodyRends [3].Add (listRendShoe2 [1]);

			listGroupsOfBodyRends [4].Add (listRendShoe1 [2]);
			listGroupsOfBodyRends [4].Add (listRendShoe2 [2]);

			listCurrentBodyRendCounters = new List<List<int>> () {
				new List<int> (){ 2, 1,1 },
				new List<int> (){ 2 },
				new List<int> (){ 2, 2 },  
				new List<int> (){ 2 },  
				new List<int> (){ 2 }   
			};            
		}
	}


	public virtual void UpdateListDftColorValuesBody (int _chosenBodyInd)
	{
		listDftColorValueArraysBodyGroups = new List<float[]> ();//delete all entries = groups from before
		listEx1ColorValueArraysBodyGroups = new List<float[]> ();//delete all entries = groups from before

		var variant = _chosenBodyInd;

		// Each array is RGB in the 0..1 range. Entry i is the color of group i, so the count and
		// order must match the groups built in InitGroupsOfBodyRends for the same variant.
		if (variant == 0) {
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.14f, 0.478f, 0.717f });
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.975f, 0.975f, 0.975f });
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.14f, 0.478f, 0.717f });//aqua-blue

			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.8f, 0.55f, 0.24f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.975f, 0.975f, 0.975f });
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.8f, 0.55f, 0.24f });

		} else if (variant == 1) {//pants
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.975f, 0.975f, 0.975f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] {  0.25f, 0.25f, 0.25f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] {0.335f, 0.535f, 0.735f}); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.725f, 0.725f, 0.725f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] {  0.32f, 0.32f, 0.32f  }); 

			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.85f, 0.31f, 0.36f });  
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.975f, 0.975f, 0.975f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.465f, 0.635f, 0.775f });  
			listEx1ColorValueArraysBodyGroups.Add (new float[] {  0.2f, 0.2f, 0.2f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] {0.54f, 0.38f, 0.25f}); 

			
		} else if (variant == 2) {//hood (Orange)
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.46f, 0.58f, 0.16f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.925f, 0.275f, 0.16f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.415f, 0.545f, 0.74f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] {  0.7f,0.7f,0.7f  }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.38f, 0.29f, 0.24f }); 

			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.05f, 0.478f, 0.717f  }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.25f, 0.725f, 0.46f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.9f, 0.375f, 0.4f  }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.725f, 0.725f, 0.725f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.633f, 0.238f, 0.21f  }); 

		} else if (variant == 3) //var 3
		{
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.26f, 0.56f, 0.85f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.925f, 0.275f, 0.16f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.9f, 0.9f, 0.9f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.89f, 0.865f, 0.87f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.52f, 0.33f, 0.19f });//skin 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.81f, 0.82f, 0.815f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.18f, 0.18f, 0.18f }); 

			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.475f, 0.41f, 0.56f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.25f, 0.725f, 0.46f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.9f, 0.9f, 0.9f});
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.86f, 0.86f, 0.63f}); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.43f, 0.63f, 0.79f });  
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.78f, 0.78f, 0.78f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] {0.5f, 0.375f, 0.25f}); 

		} else if (variant == 4) {
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.9f, 0.9f, 0.9f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.815f, 0.585f, 0.585f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.765f, 0.485f, 0.627f  }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.37f, 0.437f, 0.83f }); 
			listDftColorValueArraysBodyGroups.Add (new float[] { 0.5f, 0.37f, 0.25f }); 

			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.875f, 0.83f, 0.64f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] {0.815f, 0.585f, 0.585f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] {0.415f, 0.545f, 0.74f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.825f, 0.825f, 0.825f }); 
			listEx1ColorValueArraysBodyGroups.Add (new float[] { 0.86f, 0.29f, 0.26f }); 
		}
	}





	//called e.g. call by SwitchBikers / HSVMenu when switching variations between body and other body parts
	public virtual void UpdateBodyColors (int _chosenCarInd, int _chosenBodyInd)
	{
		listCurrentColorValueArraysBodyGroups = new List<float[]> ();//delete all entries = groups from before

		UpdateListDftColorValuesBody (_chosenBodyInd);//UpdateList und ist actually Init
		// Clears every slot, so parts the new variant does not fill do not keep sprites from the
		// variant shown before.
		NullifyAllBodyRends ();
		LoadShadowSpritesForBodyRends (_chosenBodyInd);
		LoadStaticSpritesForBodyRends (_chosenBodyInd);
		InitGroupsOfBodyRends (_chosenBodyInd);//needs to be called before LoadColorableSpritesToGroupsOfBodyRends
		LoadColorableSpritesToGroupsOfBodyRends (_chosenBodyInd);//needs Sprites for Group0 & currentBikerCounter

		for (var i = 0; i < nroGroupsOfBodyRends; i++)
			listCurrentColorValueArraysBodyGroups.Add (new float[]	{PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "r", listDftColorValueArraysBodyGroups [i] [0]),
				PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listDftColorValueArraysBodyGroups [i] [1]),
				PlayerPrefs.GetFloat ("PassengerBodyInd" + _chosenBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listDftColorValueArraysBodyGroups [i] [2])
			});

		ApplyColorValuesForGroupsOfBodyRends ();
	
		SetAllSortingOrdersForBodyRends (_chosenCarInd, _chosenBodyInd);
	}




	public virtual void NullifyAllBodyRends ()
	{
		List<SpriteRenderer> _currentList;
		foreach (var _listBodyRends in listOfListRendBody) {
			_currentList = _listBodyRends;
			foreach (var _sr in _currentList)
				_sr.sprite = null;
		}
	}



	//shadow images go with the body images... BigLift shadow for biker says 'on top' of the biker images...
	public virtual void LoadShadowSpritesForBodyRends (int _chosenBodyInd)//Updates every Body Var. (this was in PassengerMenu...)
	{
		var preString = "Bodies/Body" + _chosenBodyInd + "/" + "Shadow-";//common images name...

		// One entry per pair of limb lists: the body gets Shadow-0 on its own, then each pair of
		// sides shares one sprite. With 9 lists this gives body→0, arms→1, forearms→2, legs→3,
		// shoes→4.
		List<int> _piecesCounterList = new List<int>() { 1, 2, 2, 2, 2 };
		var _counter1 = 0;
		var _counter2X = 0;

		//in hierachy, lowerArm (5) & upperArm (4) is swapped...

		foreach (var _list in listOfListRendBody) {
			// When an entry is 1 the file index moves on at once. When it is 2 the same file is
			// used for two consecutive lists and the index moves on only after the second, with
			// _counter2X toggling 0→1→0.
			if (_piecesCounterList [_counter1] == 1) {
				_list [5].sprite = Resources.Load<Sprite> (preString + _counter1);
				_counter1++;
			} else if (_piecesCounterList [_counter1] == 2) {
				if (_counter2X == 0) {
					_list [5].sprite = Resources.Load<Sprite> (preString + _counter1); //_likeBodyPartCounter <- counts 0 - 1				
					_counter2X++;
				} else if (_counter2X == 1) {
					_list [5].sprite = Resources.Load<Sprite> (preString + _counter1);//_likeBodyPartCounter <- counts 0 - 1		
					_counter1++;
					_counter2X = 0;
				}
			}
		}
	}

	//static image go with the body images...
	public virtual void LoadStaticSpritesForBodyRends (int _chosenBodyInd)
	{
		var preString = "Bodies/Body" + _chosenBodyInd + "/" + "Static-";

		// Same pairing as the shadow loader, giving Static-0 for the body and Static-1..4 for the
		// four limb pairs, loaded into slot 6.
		List<int> _piecesCounterList = new List<int>() { 1, 2, 2, 2, 2 };
		var _counter = 0;
		var _counter2X = 0;

		foreach (var _list in listOfListRendBody) {
			if (_piecesCounterList [_counter] == 1) {
				_list [6].sprite = Resources.Load<Sprite> (preString + _counter);
				_counter++;
			} else if (_piecesCounterList [_counter] == 2) {
				if (_counter2X == 0) {
					_list [6].sprite = Resources.Load<Sprite> (preString + _counter); //_likeBodyPartCounter <- counts 0 - 1				
					_counter2X++;
				} else if (_counter2X == 1) {
					_list [6].sprite = Resources.Load<Sprite> (preString + _counter);
					_counter++;
					_counter2X = 0;
				}
			}
		}
	}

	//only needs to be performed once
	//via listGroupsOfBodyRends and ListCurrentBodyRendsCounter apply already defined colors (i.e. variations) to the color like body parts
	public virtual void ApplyColorValuesForGroupsOfBodyRends ()
	{
		var counter = 0;
		foreach (var _groupOfBodyRends in listGroupsOfBodyRends) {
			foreach (var _bodyRend in _groupOfBodyRends) {
				_bodyRend.color = new Color (listCurrentColorValueArraysBodyGroups [counter] [0], listCurrentColorValueArraysBodyGroups [counter] [1], listCurrentColorValueArraysBodyGroups [counter] [2], 1f); //register their color to that corresponding fixed color
			}
			counter += 1;
		}
	}



	/// <summary>
	/// _currentXPartInd is a group index into listGroupsOfBodyRends, not a limb-list index.
	/// </summary>
	public virtual void ChangeColor (int _currentXPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue)
	{
		//only update the colors when there is a change in the slider...
		if (_compValueRed != prevCompValueRed || _compValueGreen != prevCompValueGreen || _compValueBlue != prevCompValueBlue) {
			prevCompValueRed = _compValueRed;
			prevCompValueGreen = _compValueGreen;
			prevCompValueBlue = _compValueBlue;
			var color = new Color ();
			color = new Color (_compValueRed, _compValueGreen, _compValueBlue, 1f);


			foreach (SpriteRenderer _spriteRenderer in listGroupsOfBodyRends[_currentXPartInd])
				_spriteRenderer.color = color;
		}
	}



	public virtual void SetColorsToDft ()
	{
		var counter = 0;
		foreach (var _groupOfBodyRends in listGroupsOfBodyRends) {
			foreach (var _bodyRend in _groupOfBodyRends) {
				_bodyRend.color = new Color (listDftColorValueArraysBodyGroups [counter] [0], listDftColorValueArraysBodyGroups [counter] [1], listDftColorValueArraysBodyGroups [counter] [2], 1f); //register their color to that corresponding fixed color
			}
			counter += 1;
		}
	}

	/// <summary>
	/// Uses the alternative color set, which is built in parallel with the defaults and has the
	/// same count per variant.
	/// </summary>
	public virtual void SetColorsToEx1 ()
	{//Note: It's for special cases, where some default color for a variation need to outside the color spectrum for that item... i.e. only used in these cases - for normal setting the colors use: SetColorsToDft() instead!
		var counter = 0;
		foreach (var _groupOfBodyRends in listGroupsOfBodyRends) {
			foreach (var _bodyRend in _groupOfBodyRends) {
				_bodyRend.color = new Color (listEx1ColorValueArraysBodyGroups [counter] [0], listEx1ColorValueArraysBodyGroups [counter] [1], listEx1ColorValueArraysBodyGroups [counter] [2], 1f); //register their color to that corresponding fixed color
			}
			counter += 1;
		}
	}



	public virtual void UpdatePlayerPrefsBody (int _chosenPassengerBodyInd)
	{
		// Only the first renderer of each group is read, because every member of a group is given
		// the same color.
		for (var i = 0; i < nroGroupsOfBodyRends; i++) {//listGroupsOfBodyRends[] doesnt work ... bec of ApplyColorValues ... body0 is fallback, in case with shoes & Accs and hood not in line etc.
			PlayerPrefs.SetFloat ("PassengerBodyInd" + _chosenPassengerBodyInd + "BodyGroupInd" + i + "ColorComp:" + "r", listGroupsOfBodyRends [i] [0].color.r);
			PlayerPrefs.SetFloat ("PassengerBodyInd" + _chosenPassengerBodyInd + "BodyGroupInd" + i + "ColorComp:" + "g", listGroupsOfBodyRends [i] [0].color.g);
			PlayerPrefs.SetFloat ("PassengerBodyInd" + _chosenPassengerBodyInd + "BodyGroupInd" + i + "ColorComp:" + "b", listGroupsOfBodyRends [i] [0].color.b);
		}
		// Also stores which body was saved alongside its colors.
		PlayerPrefs.SetInt ("ChosenPassengerBody", _chosenPassengerBodyInd);

		
	}





	public virtual void ScaleToBig (int _currentBodyPartInd)
	{
		scale = 1.5f;//at the moment it's the only place it's set!   could be set in Init...
		speed = 0.1f;
		currentBodyPartInd = _currentBodyPartInd;
		scaledToBig = true;
		// The original sorting orders are kept in group order before the +100 lift, so
		// ScaleToNormal can restore them by position.
		listCurrentBikerRendBodyGroupSortingOrders = new List<int> ();

		foreach (var _sr in listGroupsOfBodyRends[_currentBodyPartInd])
			listCurrentBikerRendBodyGroupSortingOrders.Add (_sr.sortingOrder);

		foreach (var _sr in listGroupsOfBodyRends[_currentBodyPartInd]) {
			// Lifting the order by 100 draws the highlighted group above every entry in the
			// sorting table, whose highest value is 48.
			_sr.sortingOrder = _sr.sortingOrder + 100;
			_sr.transform.localScale = new Vector3 (scale, _sr.transform.localScale.y,_sr.transform.localScale.z); 
			_sr.transform.localScale = new Vector3 (_sr.transform.localScale.x, scale,_sr.transform.localScale.z); 
		}
	}
	
	public virtual void ScaleToNormal (int _currentBodyPartInd)
	{

		// Only the first renderer's x scale is checked, since every member of the group is scaled
		// the same way. Each call takes 0.1 off x and y, clamped to [1, 1.5], so starting from 1.5
		// it takes five frames to reach 1, and the sixth frame restores the sorting orders and
		// ends the highlight.
		if (listGroupsOfBodyRends [_currentBodyPartInd][0].transform.localScale.x > 1) {
			foreach (var _sr in listGroupsOfBodyRends[_currentBodyPartInd]) {
				_sr.transform.localScale = new Vector3 (Mathf.Clamp (_sr.transform.localScale.x - speed, 1, scale), _sr.transform.localScale.y, _sr.transform.localScale.z); 
				_sr.transform.localScale = new Vector3 (_sr.transform.localScale.x, Mathf.Clamp (_sr.transform.localScale.y - speed, 1, scale), _sr.transform.localScale.z); 
			}
		} else {
			var counter = 0;
			foreach (var _sr in listGroupsOfBodyRends[_currentBodyPartInd]) {
				_sr.sortingOrder = listCurrentBikerRendBodyGroupSortingOrders [counter];
				counter++;
			}

			scaledToBig = false;
		
		}
	
	
	}

	public virtual void Update ()
	{
		// Runs once per frame while a highlight is active. Calling ScaleToBig again before the
		// shrink finishes overwrites the stored sorting orders with the already-lifted values.
		if (scaledToBig)
			ScaleToNormal (currentBodyPartInd);
	}




}
