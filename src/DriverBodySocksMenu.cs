/*
 * Builds and colours the leg and sock sprites on the thigh and shin bones under the BikerPos0
 * object. Init finds the bones and creates ten sprite renderers. It then loads sprites and colours
 * for a body-socks index and a flag where 0 selects the Male keys and 1 the Female keys.
 * UpdateBodySocks repeats those steps on the existing renderers. Colours are read from PlayerPrefs
 * keys built from flag, index and part, falling back to built-in defaults, and UpdatePlayerPrefs
 * writes edited colours back. ChangeColor and the preset setters recolour only the colorable
 * group, and ScaleToBig starts an enlarge effect that Update shrinks back frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DriverBodySocksMenu: MonoBehaviour{
	public int maxVariations;
	
	public int maxRends;

	/// <summary>
	/// All ten renderers created by InitRends. NullifyAllSprites, Hide and Show walk this list, so
	/// a new renderer must be added here to be cleared, hidden or shown with the rest.
	/// </summary>
	public List<SpriteRenderer> listRends;	
	/// <summary>
	/// Number of colour groups for the current index. InitCurrColors and UpdatePlayerPrefs loop
	/// this many times, so it must not exceed the group count in listGroupsOfRendsSortedColorable,
	/// which is one.
	/// </summary>
	public int maxGroupsOfPartsSorted;
	/// <summary>
	/// Default RGB per colour group, each a float[3] with components in 0..1, indexed like
	/// listGroupsOfRendsSortedColorable and rebuilt by InitDftColors.
	/// </summary>
	public List<float[]> listDftColorValueArrays;
	/// <summary>
	/// Alternative preset RGB per colour group, applied by SetColorsToEx1.
	/// </summary>
	public List<float[]> listEx1ColorValueArrays;
	/// <summary>
	/// Saved or default RGB per colour group, loaded by InitCurrColors; ApplyColors uses entry 0
	/// for the socks.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	
	/// <summary>
	/// Baseline sorting orders of the colorable renderers, flattened in group order. ScaleToNormal
	/// restores from it after the enlarge effect, so it must be rebuilt whenever the colorable
	/// groups change.
	/// </summary>
	public List<int> listSortingOrders;
	/// <summary>
	/// Last colour passed to ChangeColor. The value -1 lies outside the 0..1 range of the defaults,
	/// so the first real colour always differs and is applied.
	/// </summary>
	private float prevCompValueRed=-1;
	private float prevCompValueGreen=-1;
	private float prevCompValueBlue=-1;
	
	/// <summary>
	/// Found by object name in Init; every bone lookup below is relative to it.
	/// </summary>
	public Transform driver;
	public Transform shin1;
	public Transform shin2;	
	public Transform thigh1;
	public Transform thigh2;	
	/// <summary>
	/// Group 0 holds the four bare-leg renderers, which are always skin coloured, and group 1 holds
	/// the two sock renderers.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
	/// <summary>
	/// Holds exactly one group: the four bare-leg renderers for index 0, otherwise the two socks.
	/// Every recolouring, saving and scaling method indexes this list.
	/// </summary>
	public List<List<SpriteRenderer>> listGroupsOfRendsSortedColorable;
	public SpriteRenderer thigh1Rend;
	public SpriteRenderer thigh1ShadowRend;
	public SpriteRenderer thigh2Rend;
	public SpriteRenderer thigh2ShadowRend;
	public SpriteRenderer shin1Rend;
	public SpriteRenderer shin1ShadowRend;
	public SpriteRenderer shin2Rend;
	public SpriteRenderer shin2ShadowRend;
	public SpriteRenderer sock1Rend;
	public SpriteRenderer sock2Rend;
	/// <summary>
	/// Skin RGB read from the index-0 part-0 keys, so the skin colour is the colour saved for
	/// body-socks index 0.
	/// </summary>
	public float[] dftSkinArrayColorValues;
	
	/// <summary>
	/// Peak scale and per-frame shrink step of the enlarge effect, both set by ScaleToBig.
	/// </summary>
	public float scale;
	public float speed;
	public int currentHeadPartInd;
	/// <summary>
	/// While true, Update calls ScaleToNormal every frame.
	/// </summary>
	public bool scaledToBig;
	public List<int> listCurrSortingOrders;

	public virtual void Awake(){
		maxVariations=4;
	}

	public virtual void Start(){		
	}	
	
	/// <summary>
	/// Order matters. The skin values must exist before ApplyColors, and the shins must be found
	/// before InitRends parents to them. The renderers must exist before sprites or colours are
	/// set, and InitDftColors supplies the group count and fallbacks that InitCurrColors reads.
	/// </summary>
	public virtual void Init(int _chosenBodySocksInd, int _maleOrFemale){
		InitDftSkinColorValues(_maleOrFemale);
		driver=GameObject.Find("BikerPos0").transform;
		shin1=driver.Find("Shin1");
		shin2=driver.Find("Shin2");		
		InitRends(_chosenBodySocksInd);
		InitDftColors(_chosenBodySocksInd);
		InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
		LoadSprites(_chosenBodySocksInd, _maleOrFemale);
		ApplyColors(_chosenBodySocksInd);
	}
	
	/// <summary>
	/// Each new GameObject gets a SpriteRenderer at zero local offset and rotation, so it follows
	/// its bone exactly.
	/// </summary>
	public virtual void InitRends(int _chosenBodySocksInd){
		listRends=new List<SpriteRenderer>();		
		thigh1=driver.Find("Thigh1");
		thigh2=driver.Find("Thigh2");

		var tempGameObject1=new GameObject("sockThigh1");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=thigh1.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		thigh1Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));
		// Sets this leg renderer three sorting orders below the bone's first child. A newly
		// parented object becomes the last child, so GetChild(0) is the pre-existing sprite when
		// the bone had one. Example: a first child at order 10 gives 7 here, and a sock on that
		// shin then gets 8.
		tempGameObject1.renderer.sortingOrder=((SpriteRenderer)thigh1.GetChild(0).GetComponent(typeof(SpriteRenderer))).renderer.sortingOrder-3;
			
		var tempGameObject2=new GameObject("sockThigh1Shadow");
		tempGameObject2.AddComponent(typeof(SpriteRenderer));
		tempGameObject2.transform.parent=thigh1.transform;
		tempGameObject2.transform.localPosition=Vector3.zero;
		tempGameObject2.transform.localRotation=Quaternion.identity;
		thigh1ShadowRend=(SpriteRenderer)tempGameObject2.GetComponent(typeof(SpriteRenderer));
		// Shadows use fixed orders, 20 on side 1 and 1 on side 2, whatever the bone's own order
		// is.
		tempGameObject2.renderer.sortingOrder=20;

		tempGameObject1=new GameObject("sockThigh2");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=thigh2.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		thigh2Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));
		tempGameObject1.renderer.sortingOrder=((SpriteRenderer)thigh2.GetChild(0).GetComponent(typeof(SpriteRenderer))).renderer.sortingOrder-3;

		tempGameObject2=new GameObject("sockThigh2Shadow");
		tempGameObject2.AddComponent(typeof(SpriteRenderer));
		tempGameObject2.transform.parent=thigh2.transform;
		tempGameObject2.transform.localPosition=Vector3.zero;
		tempGameObject2.transform.localRotation=Quaternion.identity;
		thigh2ShadowRend=(SpriteRenderer)tempGameObject2.GetComponent(typeof(SpriteRenderer));
		tempGameObject2.renderer.sortingOrder=1;

		tempGameObject1=new GameObject("sockShin1");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=shin1.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		shin1Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));
		tempGameObject1.renderer.sortingOrder=((SpriteRenderer)shin1.GetChild(0).GetComponent(typeof(SpriteRenderer))).renderer.sortingOrder-3;

		tempGameObject2=new GameObject("sockShin1Shadow");
		tempGameObject2.AddComponent(typeof(SpriteRenderer));
		tempGameObject2.transform.parent=shin1.transform;
		tempGameObject2.transform.localPosition=Vector3.zero;
		tempGameObject2.transform.localRotation=Quaternion.identity;
		shin1ShadowRend=(SpriteRenderer)tempGameObject2.GetComponent(typeof(SpriteRenderer));
		tempGameObject2.renderer.sortingOrder=20;

		tempGameObject1=new GameObject("sockShin2");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=shin2.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		shin2Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));
		tempGameObject1.renderer.sortingOrder=((SpriteRenderer)shin2.GetChild(0).GetComponent(typeof(SpriteRenderer))).renderer.sortingOrder-3;		

		tempGameObject2=new GameObject("sockShin2Shadow");
		tempGameObject2.AddComponent(typeof(SpriteRenderer));
		tempGameObject2.transform.parent=shin2.transform;
		tempGameObject2.transform.localPosition=Vector3.zero;
		tempGameObject2.transform.localRotation=Quaternion.identity;
		shin2ShadowRend=(SpriteRenderer)tempGameObject2.GetComponent(typeof(SpriteRenderer));
		tempGameObject2.renderer.sortingOrder=1;

		tempGameObject1=new GameObject("sock1");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=shin1.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		sock1Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));	
		// One order above the bare shin, so the sock draws over the skin.
		sock1Rend.sortingOrder=shin1Rend.sortingOrder+1;
		
		tempGameObject1=new GameObject("sock2");
		tempGameObject1.AddComponent(typeof(SpriteRenderer));
		tempGameObject1.transform.parent=shin2.transform;
		tempGameObject1.transform.localPosition=Vector3.zero;
		tempGameObject1.transform.localRotation=Quaternion.identity;
		sock2Rend=(SpriteRenderer)tempGameObject1.GetComponent(typeof(SpriteRenderer));
		sock2Rend.sortingOrder=shin2Rend.sortingOrder+1;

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

		// Both calls read the sorting orders just assigned, so they must run after every renderer
		// exists.
		InitListGroupsOfBodyRends(_chosenBodySocksInd);
		InitListSortingOrders(_chosenBodySocksInd);
	}

	public virtual void InitListGroupsOfBodyRends(int _chosenBodySocksInd){
		listGroupsOfRendsSorted=new List<List<SpriteRenderer>>();
		listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		listGroupsOfRendsSorted[0].Add(thigh1Rend);
		listGroupsOfRendsSorted[0].Add(thigh2Rend);
		listGroupsOfRendsSorted[0].Add(shin1Rend);
		listGroupsOfRendsSorted[0].Add(shin2Rend);

		listGroupsOfRendsSorted[1].Add(sock1Rend);
		listGroupsOfRendsSorted[1].Add(sock2Rend);

		listGroupsOfRendsSortedColorable=new List<List<SpriteRenderer>>();
		// Index 0 means bare legs, so the skin renderers become the editable group; any other
		// index makes the socks editable.
		if(_chosenBodySocksInd==0){
			listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());			
			listGroupsOfRendsSortedColorable[0].Add(thigh1Rend);
			listGroupsOfRendsSortedColorable[0].Add(thigh2Rend);
			listGroupsOfRendsSortedColorable[0].Add(shin1Rend);
			listGroupsOfRendsSortedColorable[0].Add(shin2Rend);
		}
		else{
			listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
			
			listGroupsOfRendsSortedColorable[0].Add(sock1Rend);
			listGroupsOfRendsSortedColorable[0].Add(sock2Rend);
		}
	}

	/// <summary>
	/// Records orders in the same flat sequence as the colorable groups. ScaleToNormal relies on
	/// this when it restores orders with one running counter.
	/// </summary>
	public virtual void InitListSortingOrders(int _chosenBodySocksInd){
		listSortingOrders=new List<int>();
		if(_chosenBodySocksInd==0){
			listSortingOrders.Add(thigh1Rend.sortingOrder);
			listSortingOrders.Add(thigh2Rend.sortingOrder);
			listSortingOrders.Add(shin1Rend.sortingOrder);
			listSortingOrders.Add(shin2Rend.sortingOrder);
		}
		else{
			listSortingOrders.Add(sock1Rend.sortingOrder);
			listSortingOrders.Add(sock2Rend.sortingOrder);
		}
	}

	/// <summary>
	/// Each of indices 0 to 3 defines one colour group. Index 0 uses the skin tone, and the others
	/// use light grey with dark grey as the alternative. Any other index leaves both lists empty
	/// and keeps the previous group count.
	/// </summary>
	public virtual void InitDftColors(int _chosenBodySocksInd){
		listDftColorValueArrays=new List<float[]>();
		listEx1ColorValueArrays=new List<float[]>();		
		switch(_chosenBodySocksInd){
			case 0:				
				maxGroupsOfPartsSorted=1;				
				listDftColorValueArrays.Add(new float[3]{0.925f, 0.75f, 0.7f});
				listEx1ColorValueArrays.Add(new float[3]{0.735f, 0.565f, 0.435f});
				break;
			
			case 1:
				maxGroupsOfPartsSorted=1;				
				listDftColorValueArrays.Add(new float[3]{0.9f, 0.9f, 0.9f});
				listEx1ColorValueArrays.Add(new float[3]{0.3f, 0.3f, 0.3f});
				break;

			case 2:
				maxGroupsOfPartsSorted=1;				
				listDftColorValueArrays.Add(new float[3]{0.9f, 0.9f, 0.9f});
				listEx1ColorValueArrays.Add(new float[3]{0.3f, 0.3f, 0.3f});
				break;

			case 3:
				maxGroupsOfPartsSorted=1;				
				listDftColorValueArrays.Add(new float[3]{0.9f, 0.9f, 0.9f});
				listEx1ColorValueArrays.Add(new float[3]{0.3f, 0.3f, 0.3f});
				break;
		}
	}

	/// <summary>
	/// Builds keys such as MaleBodySocksInd2PartInd0ColorComp:r and reads each component, falling
	/// back to the matching default. A flag other than 0 or 1 adds nothing and leaves the list
	/// empty.
	/// </summary>
	public virtual void InitCurrColors(int _chosenBodySocksInd, int _maleOrFemale){
		listCurrentColorValueArrays=new List<float[]>();
		for(var uvj=0;uvj<maxGroupsOfPartsSorted;uvj++){
			if(_maleOrFemale==0){
				listCurrentColorValueArrays.Add(new float[3]{PlayerPrefs.GetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"r", listDftColorValueArrays[uvj][0]),
															PlayerPrefs.GetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"g", listDftColorValueArrays[uvj][1]),
															PlayerPrefs.GetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"b", listDftColorValueArrays[uvj][2])});
			}
			else if(_maleOrFemale==1){
				listCurrentColorValueArrays.Add(new float[3]{PlayerPrefs.GetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"r", listDftColorValueArrays[uvj][0]),
															PlayerPrefs.GetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"g", listDftColorValueArrays[uvj][1]),
															PlayerPrefs.GetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"b", listDftColorValueArrays[uvj][2])});
			}
		}
	}
	
	/// <summary>
	/// Flag 0 takes sprites from ResourceSprites and any other value from
	/// ResourceSpritesRiderFemale. The sock sprite comes from that source's list at the chosen
	/// index, so the list needs an entry for every index used, including 0.
	/// </summary>
	public virtual void LoadSprites(int _chosenBodySocksInd, int _maleOrFemale){
		if(_maleOrFemale==0){
			shin1Rend.sprite=ResourceSprites.Instance.spriteBareShin;
			shin2Rend.sprite=ResourceSprites.Instance.spriteBareShin;
			
			shin1ShadowRend.sprite=ResourceSprites.Instance.spriteBareShinShadow;
			shin2ShadowRend.sprite=ResourceSprites.Instance.spriteBareShinShadow;

			thigh1Rend.sprite=ResourceSprites.Instance.spriteBareThigh;
			thigh2Rend.sprite=ResourceSprites.Instance.spriteBareThigh;

			thigh1ShadowRend.sprite=ResourceSprites.Instance.spriteBareThighShadow;
			thigh2ShadowRend.sprite=ResourceSprites.Instance.spriteBareThighShadow;

			sock1Rend.sprite=ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];
			sock2Rend.sprite=ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];
		}
		else{
			shin1Rend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareShin;
			shin2Rend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareShin;
			
			shin1ShadowRend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;
			shin2ShadowRend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;

			thigh1Rend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareThigh;
			thigh2Rend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareThigh;

			thigh1ShadowRend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;
			thigh2ShadowRend.sprite=ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;

			sock1Rend.sprite=ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];
			sock2Rend.sprite=ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];
		}
	}

	/// <summary>
	/// Bare legs always get the skin colour. For index 0 the socks keep whatever colour they
	/// already had; otherwise they get the first stored sock colour.
	/// </summary>
	public virtual void ApplyColors(int _chosenBodySocksInd){		
		if(_chosenBodySocksInd==0){
			foreach(SpriteRenderer currentRend in listGroupsOfRendsSorted[0]){
				currentRend.color=new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1);
			}			
		}
		else{
			foreach(SpriteRenderer currentRend in listGroupsOfRendsSorted[0]){
				currentRend.color=new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1);
			}

			// Needs at least one entry in listCurrentColorValueArrays, which InitCurrColors fills
			// only for flag 0 or 1.
			foreach(SpriteRenderer currentRend in listGroupsOfRendsSorted[1]){
				currentRend.color=new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1);
			}
		}
	}

	/// <summary>
	/// Re-runs the Init steps on the renderers already built, without creating objects or looking
	/// up bones again.
	/// </summary>
	public virtual void UpdateBodySocks(int _chosenBodySocksInd, int _maleOrFemale){
		InitDftSkinColorValues(_maleOrFemale);
		NullifyAllSprites();
		LoadSprites(_chosenBodySocksInd, _maleOrFemale);
		InitDftColors(_chosenBodySocksInd);
		InitCurrColors(_chosenBodySocksInd, _maleOrFemale);
		InitListGroupsOfBodyRends(_chosenBodySocksInd);
		InitListSortingOrders(_chosenBodySocksInd);
		ApplyColors(_chosenBodySocksInd);
	}

	public virtual void InitDftSkinColorValues(int _maleOrFemale){
		if(_maleOrFemale==0){
			// These fallbacks equal the index-0 defaults in InitDftColors, so an unsaved skin
			// colour and an unsaved bare-leg colour match.
			dftSkinArrayColorValues=new float[3]{PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"r", 0.925f),
												PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"g", 0.75f),
												PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"b", 0.7f)};
		}
		else if(_maleOrFemale==1){
			dftSkinArrayColorValues=new float[3]{PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"r", 0.925f),
												PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"g", 0.75f),
												PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"b", 0.7f)};
		}
	}

	public virtual void NullifyAllSprites(){
		foreach(SpriteRenderer currentRend in listRends){
			currentRend.sprite=null;
		}
	}	

	/// <summary>
	/// The counter pairs the n-th colorable group with the n-th default; with one group, only entry
	/// 0 is read.
	/// </summary>
	public virtual void SetColorsToDft(){
		var counter=0;
		foreach(List<SpriteRenderer> listCurrent in listGroupsOfRendsSortedColorable){
			foreach(SpriteRenderer currentRend in listCurrent){
				currentRend.color=new Color(listDftColorValueArrays[counter][0], listDftColorValueArrays[counter][1], listDftColorValueArrays[counter][2], 1);
			}
			counter+=1;
		}
	}

	/// <summary>
	/// Same walk as SetColorsToDft but with the alternative preset. Neither setter saves anything;
	/// UpdatePlayerPrefs must follow for the change to persist.
	/// </summary>
	public virtual void SetColorsToEx1(){
		var counter=0;
		foreach(List<SpriteRenderer> listCurrent in listGroupsOfRendsSortedColorable){
			foreach(SpriteRenderer currentRend in listCurrent){
				currentRend.color=new Color(listEx1ColorValueArrays[counter][0], listEx1ColorValueArrays[counter][1], listEx1ColorValueArrays[counter][2], 1);
			}
			counter+=1;
		}
	}

	/// <summary>
	/// Saves the colour of the first renderer of each group. This relies on every renderer in a
	/// group sharing one colour, as ChangeColor and the preset setters ensure.
	/// </summary>
	public virtual void UpdatePlayerPrefs(int _chosenBodySocksInd, int _maleOrFemale){		
		for(var uvj=0;uvj<maxGroupsOfPartsSorted;uvj++){
			if(_maleOrFemale==0){
				PlayerPrefs.SetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"r", listGroupsOfRendsSortedColorable[uvj][0].color.r);
				PlayerPrefs.SetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"g", listGroupsOfRendsSortedColorable[uvj][0].color.g);
				PlayerPrefs.SetFloat("Male"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"b", listGroupsOfRendsSortedColorable[uvj][0].color.b);
			}	
			else if(_maleOrFemale==1){
				PlayerPrefs.SetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"r", listGroupsOfRendsSortedColorable[uvj][0].color.r);
				PlayerPrefs.SetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"g", listGroupsOfRendsSortedColorable[uvj][0].color.g);
				PlayerPrefs.SetFloat("Female"+"BodySocksInd"+_chosenBodySocksInd+"PartInd"+uvj+"ColorComp:"+"b", listGroupsOfRendsSortedColorable[uvj][0].color.b);
			}
		}	

		// Saving index 0 overwrites the skin keys themselves, so the cached skin colour is
		// refreshed from them; the old cached value serves only as the fallback.
		if(_chosenBodySocksInd==0){
			if(_maleOrFemale==0){
				dftSkinArrayColorValues[0]=PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"r", dftSkinArrayColorValues[0]);
				dftSkinArrayColorValues[1]=PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"g", dftSkinArrayColorValues[1]);
				dftSkinArrayColorValues[2]=PlayerPrefs.GetFloat("Male"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"b", dftSkinArrayColorValues[2]);
			}
			else if(_maleOrFemale==1){
				dftSkinArrayColorValues[0]=PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"r", dftSkinArrayColorValues[0]);
				dftSkinArrayColorValues[1]=PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"g", dftSkinArrayColorValues[1]);
				dftSkinArrayColorValues[2]=PlayerPrefs.GetFloat("Female"+"BodySocksInd"+0+"PartInd"+0+"ColorComp:"+"b", dftSkinArrayColorValues[2]);
			}
		}

		// The chosen index is kept under a separate key for each flag.
		if(_maleOrFemale==0){
			PlayerPrefs.SetInt("ChosenBodySocksInd", _chosenBodySocksInd);
		}
		else if(_maleOrFemale==1){
			PlayerPrefs.SetInt("ChosenFemaleBodySocksInd", _chosenBodySocksInd);
		}
	}
	
	/// <summary>
	/// Skips work when the colour equals the previous call. The cache is shared by all part
	/// indices, so a call for another part with the same three values leaves that part unchanged.
	/// </summary>
	public virtual void ChangeColor(int _currentPartInd, float _compValueRed, float _compValueGreen, float _compValueBlue){
		if(_compValueRed!=prevCompValueRed || _compValueGreen!=prevCompValueGreen || _compValueBlue!=prevCompValueBlue){
			prevCompValueRed=_compValueRed;
			prevCompValueGreen=_compValueGreen;
			prevCompValueBlue=_compValueBlue;
			var tempColor=new Color(_compValueRed, _compValueGreen, _compValueBlue, 1);
			foreach(SpriteRenderer currentRend in listGroupsOfRendsSortedColorable[_currentPartInd]){
				currentRend.color=tempColor;
			}
		}
	}
	
	/// <summary>
	/// Records the current orders, then lifts the chosen group 100 orders so it draws on top. It
	/// also sets x and y scale to 1.5 and leaves z unchanged.
	/// </summary>
	public virtual void ScaleToBig(int _currentHeadPartInd){		
		scale=1.5f;
		speed=0.1f;
		currentHeadPartInd=_currentHeadPartInd;
		scaledToBig=true;
		listCurrSortingOrders=new List<int>();
		foreach(SpriteRenderer currentRend in listGroupsOfRendsSortedColorable[currentHeadPartInd]){
			listCurrSortingOrders.Add(currentRend.sortingOrder);
		}
		foreach(SpriteRenderer currentRend in listGroupsOfRendsSortedColorable[currentHeadPartInd]){
			currentRend.sortingOrder+=100;
			currentRend.transform.localScale=new Vector3(scale, currentRend.transform.localScale.y, currentRend.transform.localScale.z);
			currentRend.transform.localScale=new Vector3(currentRend.transform.localScale.x, scale, currentRend.transform.localScale.z);
		}
	}	
	
	public virtual void ScaleToNormal(int _currentHeadPartInd){
		// Only the first renderer's x scale is checked, since the whole group is scaled together.
		// Each frame takes 0.1 off x and y, clamped to 1..1.5: 1.5, 1.4, 1.3, 1.2, 1.1, then about
		// 1. Once x is no longer above 1, the next frame restores the orders and ends the effect.
		// The step is per frame, not per second.
		if(listGroupsOfRendsSortedColorable[_currentHeadPartInd][0].transform.localScale.x>1){
			foreach(SpriteRenderer currentRend in listGroupsOfRendsSortedColorable[_currentHeadPartInd]){
				currentRend.transform.localScale=new Vector3(Mathf.Clamp(currentRend.transform.localScale.x-speed, 1, scale), currentRend.transform.localScale.y, currentRend.transform.localScale.z);
				currentRend.transform.localScale=new Vector3(currentRend.transform.localScale.x, Mathf.Clamp(currentRend.transform.localScale.y-speed, 1, scale), currentRend.transform.localScale.z);
			}
		}
		else{						
			var counter=0;
			// Restores baseline orders with one counter across all groups, matching the flat
			// sequence InitListSortingOrders recorded.
			foreach(List<SpriteRenderer> currentList in listGroupsOfRendsSortedColorable){
				foreach(SpriteRenderer currentRend in currentList){
					currentRend.sortingOrder=listSortingOrders[counter];
					counter++;
				}
			}		
			scaledToBig=false;
		}
	}

	/// <summary>
	/// Advances the shrink one step per frame until ScaleToNormal clears scaledToBig.
	/// </summary>
	public virtual void Update(){
		if(scaledToBig){
			ScaleToNormal(currentHeadPartInd);
		}
	}

	/// <summary>
	/// Disables all ten created renderers; the bones and their own sprites are left as they are.
	/// </summary>
	public virtual void Hide(){
		foreach(SpriteRenderer currentRend in listRends){
			currentRend.enabled=false;
		}
	}

	public virtual void Show(){
		foreach(SpriteRenderer currentRend in listRends){
			currentRend.enabled=true;
		}
	}
}
