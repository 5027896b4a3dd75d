/*
 * Builds and colors a passenger's upper-body sprites for every seat position, and switches which
 * position is shown. Init runs once per position. InitRends gathers 35 SpriteRenderers (5 parts ×
 * 7 slots) from a PassengerPos object. InitColors then loads male or female sprites into them,
 * groups some slots to share a color, reads those colors from PlayerPrefs with built-in defaults,
 * and sets sorting orders. The per-part fields are rebuilt for each position, so after Init they
 * refer to the last position built; only listBodyUppersForAllPos keeps every position's lists.
 * Position 0 is left visible, the rest hidden, until EnablePosRend and DisablePosRend toggle them.
 */
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class PassengerBodyUpperTrack : UnityEngine.MonoBehaviour
{
	public int maxVariations;
	/// <summary>
	/// Set to 7 in Awake, the number of slots per part; ListAllBodyRends uses its own literal 7
	/// rather than reading this field.
	/// </summary>
	public int maxRends;
	public int maxGroupsOfPartsSorted;

	/// <summary>
	/// Indexed as [position][part group][slot]; each entry is the listGroupsOfRends built for that
	/// position, so one position holds 5 groups of 7 renderers.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<
			System.Collections.Generic.List<UnityEngine.SpriteRenderer>
		>
	> listBodyUppersForAllPos;
	/// <summary>
	/// The five part groups of the position being built, in the order Body, Arm1, Arm2, ForeArm1,
	/// ForeArm2; SetSortingOrders walks them in this order, so it must match the layout of
	/// listSortingOrders.
	/// </summary>
	public System.Collections.Generic.List<
		System.Collections.Generic.List<UnityEngine.SpriteRenderer>
	> listGroupsOfRends;
	/// <summary>
	/// Each part holds 7 renderers: slots 0 to 4 take colorable sprites, slot 5 the shadow and slot
	/// 6 the static sprite. Arm1 and Arm2, and ForeArm1 and ForeArm2, are given identical sprites
	/// throughout this class.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.SpriteRenderer> listRendsBody;
	public System.Collections.Generic.List<UnityEngine.SpriteRenderer> listRendsArm1;
	public System.Collections.Generic.List<UnityEngine.SpriteRenderer> listRendsArm2;
	public System.Collections.Generic.List<UnityEngine.SpriteRenderer> listRendsForeArm1;
	public System.Collections.Generic.List<UnityEngine.SpriteRenderer> listRendsForeArm2;

	/// <summary>
	/// Color groups: every renderer in group i gets color i from listCurrentColorValueArrays, and
	/// renderers in no group keep whatever color they already had.
	/// </summary>
	public System.Collections.Generic.List<
		System.Collections.Generic.List<UnityEngine.SpriteRenderer>
	> listGroupsOfRendsSorted;

	/// <summary>
	/// One RGB triple per color group, filled by UpdateDftColors and used as PlayerPrefs fallbacks
	/// in InitCurrColors.
	/// </summary>
	public System.Collections.Generic.List<float[]> listDftColorValueArrays;
	public System.Collections.Generic.List<float[]> listEx1ColorValueArrays;
	/// <summary>
	/// The colors actually applied, one RGB triple per color group, in group order.
	/// </summary>
	public System.Collections.Generic.List<float[]> listCurrentColorValueArrays;

	/// <summary>
	/// Thirty-five sorting orders, one per renderer, in the same order as listGroupsOfRends
	/// flattened.
	/// </summary>
	public System.Collections.Generic.List<int> listSortingOrders;

	public UnityEngine.Transform driver;
	public LapTimeManagerScript lapTimeManager;
	public DriverBodyUpperTrack driverBodyUpperTrack;

	public int chosenPassengerBodyUpperInd;


	public virtual void Awake()
	{
		// Looks the manager up by object name; Init later reads driverBodyUpperTrack from it, so
		// that object must exist when Awake runs.
		lapTimeManager = (LapTimeManagerScript)UnityEngine.GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		maxRends = 7;
	}


	public virtual void Start()
	{
	}


	public virtual void Init(
		int _heads, int _chosenBodyUpperInd, int _maleOrFemale, VehicleType _vehicleType,
		int _maxPos
	) {
		// With _heads equal to 1 nothing is built, so listBodyUppersForAllPos and
		// driverBodyUpperTrack stay unset and DisablePosRend and EnablePosRend have nothing to
		// work on.
		if (_heads == 1) {
			return;
		}

		listBodyUppersForAllPos = new System.Collections.Generic.List<
				System.Collections.Generic.List<
					System.Collections.Generic.List<UnityEngine.SpriteRenderer>
				>
			>();

		// Each call creates fresh group lists in InitRends, so every position keeps its own lists
		// even though the shared part fields are overwritten on the next pass.
		for (int i = 0; i < _maxPos; i++) {
			listBodyUppersForAllPos.Add(
				InitBodyUpper(_chosenBodyUpperInd, i, _maleOrFemale)
			);
		}

		/*Start with 1: first has no second body upper*/
		for (int i = 1; i < _maxPos; i++) {
			// Hides the GameObjects of positions 1 and up, leaving position 0 visible; with
			// _maxPos 3, for example, positions 1 and 2 are hidden.
			foreach (System.Collections.Generic.List<UnityEngine.SpriteRenderer> g
					in listBodyUppersForAllPos[i]) {
				foreach (UnityEngine.SpriteRenderer r in g) {
					r.gameObject.SetActive(false);
				}
			}
		}

		chosenPassengerBodyUpperInd = _chosenBodyUpperInd;
		// Kept so EnablePosRend can refresh the driver's sorting orders before showing a position.
		driverBodyUpperTrack = lapTimeManager.driverBodyUpperTrack;
	}


	public virtual System.Collections.Generic.List<
		System.Collections.Generic.List<UnityEngine.SpriteRenderer>
	> InitBodyUpper(int _chosenBodyUpperInd, int _posInd, int _maleOrFemale) {
		// InitRends must run first, because InitColors writes into the part lists it creates.
		InitRends(_posInd);
		InitColors(_chosenBodyUpperInd, _maleOrFemale);

		return listGroupsOfRends;
	}


	public virtual void InitRends(int _posInd) {
		/*Rends*/
		listGroupsOfRends = new System.Collections.Generic.List<
			System.Collections.Generic.List<UnityEngine.SpriteRenderer>
		>();

		/*Rends*/
		listRendsBody = new System.Collections.Generic.List<UnityEngine.SpriteRenderer>();
		listGroupsOfRends.Add(listRendsBody);

		listRendsArm1 = new System.Collections.Generic.List<UnityEngine.SpriteRenderer>();
		listGroupsOfRends.Add(listRendsArm1);

		listRendsArm2 = new System.Collections.Generic.List<UnityEngine.SpriteRenderer>();
		listGroupsOfRends.Add(listRendsArm2);

		listRendsForeArm1 = new System.Collections.Generic.List<UnityEngine.SpriteRenderer>();
		listGroupsOfRends.Add(listRendsForeArm1);

		listRendsForeArm2 = new System.Collections.Generic.List<UnityEngine.SpriteRenderer>();
		listGroupsOfRends.Add(listRendsForeArm2); 

		// Fills the five lists just added; their order here decides which child of the position
		// feeds which part.
		ListAllBodyRends(_posInd);
	}


	public virtual void ListAllBodyRends(int _posInd) {
		// Found by name, so _posInd 2 looks up "PassengerPos2"; that object needs at least 6
		// children, each of children 1 to 5 having 7 children with a SpriteRenderer.
		UnityEngine.Transform pos = UnityEngine.GameObject.Find("PassengerPos" + _posInd).transform;
		UnityEngine.SpriteRenderer rend = null;
		
		for (int i = 0; i < listGroupsOfRends.Count; i++) {
			for (int j = 0; j < 7; ++j) {
				// Child 0 of the position is skipped: group i reads child 1 + i, so Body comes
				// from child 1 and ForeArm2 from child 5.
				rend = (UnityEngine.SpriteRenderer)pos.GetChild(1 + i).transform.GetChild(j).GetComponent(typeof(UnityEngine.SpriteRenderer));

				// Each slot starts empty and hidden; only slots that later receive a sprite are
				// enabled, so unfilled slots stay invisible.
				rend.sprite = null;
				rend.enabled = false;
				listGroupsOfRends[i].Add(rend);
			}
		}
	}


	public virtual void InitColors(int _chosenBodyUpperInd, int _maleOrFemale) {
		// Defaults must exist before InitCurrColors uses them as fallbacks, color groups must
		// exist before ApplyColorValues, and shadows and statics load after the colorable sprites
		// so they end up in slots 5 and 6.
		UpdateDftColors(_chosenBodyUpperInd);
		LoadColorableSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadShadowSprites(_chosenBodyUpperInd, _maleOrFemale);
		LoadStaticSprites(_chosenBodyUpperInd, _maleOrFemale);

		InitGroupsOfRendsSorted(_chosenBodyUpperInd);
		InitCurrColors(_chosenBodyUpperInd, _maleOrFemale);

		ApplyColorValues();
		SetSortingOrders(_chosenBodyUpperInd);
	}


	public virtual void UpdateDftColors(int _chosenBodyUpperInd) {
		/*Dft/Ex1 colors*/
		listDftColorValueArrays = new System.Collections.Generic.List<float[]>();
		listEx1ColorValueArrays = new System.Collections.Generic.List<float[]>();

		// Only indices 0 to 3 add entries. Each case adds as many triples as
		// InitGroupsOfRendsSorted sets maxGroupsOfPartsSorted for the same index (3, 3, 3 and 5),
		// since InitCurrColors reads entry i for each group i.
		switch (_chosenBodyUpperInd) {
			#region case 0:
			case 0:
				/*Body upper 0 vs. Driver body upper 4*/
				listDftColorValueArrays.Add(
					new float[] { 0.14f, 0.478f, 0.717f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.975f, 0.975f, 0.975f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.14f, 0.478f, 0.717f }
				);

				listEx1ColorValueArrays.Add(
					new float[] { 0.8f, 0.55f, 0.24f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.975f, 0.975f, 0.975f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.8f, 0.55f, 0.24f }
				);
				break;
			#endregion
			#region case 1:
			case 1:
				/*Body upper 1 vs. Driver body upper 5*/
				listDftColorValueArrays.Add(
					new float[] { 0.975f, 0.975f, 0.975f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.25f, 0.25f, 0.25f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);

				listEx1ColorValueArrays.Add(
					new float[] { 0.85f, 0.31f, 0.36f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.975f, 0.975f, 0.975f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);
				break;
			#endregion
			#region case 2:
			case 2:
				/*Body upper 2 vs. Driver body upper 6 (*same ForeArm1, ForeArm2)*/
				listDftColorValueArrays.Add(
					new float[] { 0.46f, 0.58f, 0.16f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.925f, 0.275f, 0.16f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);

				listEx1ColorValueArrays.Add(
					new float[] { 0.05f, 0.478f, 0.717f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.25f, 0.725f, 0.46f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);
				break;
			#endregion
			#region case 3:
			case 3:
				/*Body upper 3 vs. Driver body upper 7 (*same ForeArm1, ForeArm2)*/
				listDftColorValueArrays.Add(
					new float[] { 0.26f, 0.56f, 0.85f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.925f, 0.275f, 0.16f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.9f, 0.9f, 0.9f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.89f, 0.865f, 0.87f }
				);
				listDftColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);

				listEx1ColorValueArrays.Add(
					new float[] { 0.475f, 0.41f, 0.56f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.25f, 0.725f, 0.46f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.9f, 0.9f, 0.9f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.86f, 0.86f, 0.63f }
				);
				listEx1ColorValueArrays.Add(
					new float[] { 0.925f, 0.75f, 0.7f }
				);
				break;
			#endregion
		}
	}


	public virtual void LoadColorableSprites(int _chosenBodyUpperInd, int _maleOrFemale) {
		System.Collections.Generic.List<UnityEngine.Sprite> li = null;
		int ind = 0;

		#region Arms
		// Any value other than 0 reads the female sprite store.
		if (_maleOrFemale == 0) {
			li = ResourceSprites.Instance.listSpritesBodyUpperMaleArms[_chosenBodyUpperInd];
		} else {
			li = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArms[
				_chosenBodyUpperInd
			];
		}
		// Sprite n goes into slot n of both arms and is enabled; with 3 sprites, slots 0 to 2 show
		// and slots 3 and 4 stay hidden. Slots 5 and 6 are written again afterwards by the shadow
		// and static loaders.
		foreach (UnityEngine.Sprite s in li) {
			listRendsArm1[ind].sprite = s;
			listRendsArm2[ind].sprite = s;

			listRendsArm1[ind].enabled = true;
			listRendsArm2[ind].enabled = true;
			++ind;
		}
		// Reset so the next part also starts filling at slot 0.
		ind = 0;
		#endregion
		#region Bodies
		if (_maleOrFemale == 0) {
			li = ResourceSprites.Instance.listSpritesBodyUpperMaleBodies[_chosenBodyUpperInd];
		} else {
			li = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodies[
				_chosenBodyUpperInd
			];
		}
		foreach (UnityEngine.Sprite s in li) {
			listRendsBody[ind].sprite = s;

			listRendsBody[ind].enabled = true;
			++ind;
		}
		ind = 0;
		#endregion
		#region ForeArms
		if (_maleOrFemale == 0) {
			li = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArms[_chosenBodyUpperInd];
		} else {
			li = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArms[
				_chosenBodyUpperInd
			];
		}
		foreach (UnityEngine.Sprite s in li) {
			listRendsForeArm1[ind].sprite = s;
			listRendsForeArm2[ind].sprite = s;

			listRendsForeArm1[ind].enabled = true;
			listRendsForeArm2[ind].enabled = true;
			++ind;
		}
		#endregion
	}


	public virtual void LoadShadowSprites(int _chosenBodyUpperInd, int _maleOrFemale) {
		if (_maleOrFemale == 0) {
			// Slot 5 of each part holds one shadow sprite per body upper index, shared by both
			// arms and by both forearms.
			listRendsBody[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleBodyShadows[
				_chosenBodyUpperInd
			];
			listRendsBody[5].enabled = true;

			#region Arms
			listRendsArm1[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmShadows[
				_chosenBodyUpperInd
			];
			listRendsArm2[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmShadows[
				_chosenBodyUpperInd
			];

			listRendsArm1[5].enabled = true;
			listRendsArm2[5].enabled = true;
			#endregion

			#region foreArms
			listRendsForeArm1[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmShadows[
				_chosenBodyUpperInd
			];
			listRendsForeArm2[5].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmShadows[
				_chosenBodyUpperInd
			];

			listRendsForeArm1[5].enabled = true;
			listRendsForeArm2[5].enabled = true;
			#endregion
		} else {
			listRendsBody[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodyShadows[
				_chosenBodyUpperInd
			];
			listRendsBody[5].enabled = true;

			#region Arms
			listRendsArm1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmShadows[
				_chosenBodyUpperInd
			];
			listRendsArm2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmShadows[
				_chosenBodyUpperInd
			];

			listRendsArm1[5].enabled = true;
			listRendsArm2[5].enabled = true;
			#endregion

			#region foreArms
			listRendsForeArm1[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmShadows[
				_chosenBodyUpperInd
			];
			listRendsForeArm2[5].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmShadows[
				_chosenBodyUpperInd
			];

			listRendsForeArm1[5].enabled = true;
			listRendsForeArm2[5].enabled = true;
			#endregion
		}
	}


	public virtual void LoadStaticSprites(int _chosenBodyUpperInd, int _maleOrFemale) {
		if (_maleOrFemale == 0) {
			// Slot 6 of each part holds the static sprite; like the shadows, it is never put into
			// a color group, so ApplyColorValues leaves its color as it is.
			listRendsBody[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleBodyStatics[
				_chosenBodyUpperInd
			];
			listRendsBody[6].enabled = true;

			#region Arms
			listRendsArm1[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmStatics[
				_chosenBodyUpperInd
			];
			listRendsArm2[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleArmStatics[
				_chosenBodyUpperInd
			];

			listRendsArm1[6].enabled = true;
			listRendsArm2[6].enabled = true;
			#endregion

			#region foreArms
			listRendsForeArm1[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmStatics[
				_chosenBodyUpperInd
			];
			listRendsForeArm2[6].sprite = ResourceSprites.Instance.listSpritesBodyUpperMaleForeArmStatics[
				_chosenBodyUpperInd
			];

			listRendsForeArm1[6].enabled = true;
			listRendsForeArm2[6].enabled = true;
			#endregion
		} else {
			listRendsBody[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleBodyStatics[
				_chosenBodyUpperInd
			];
			listRendsBody[6].enabled = true;

			#region Arms
			listRendsArm1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmStatics[
				_chosenBodyUpperInd
			];
			listRendsArm2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleArmStatics[
				_chosenBodyUpperInd
			];

			listRendsArm1[6].enabled = true;
			listRendsArm2[6].enabled = true;
			#endregion

			#region foreArms
			listRendsForeArm1[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmStatics[
				_chosenBodyUpperInd
			];
			listRendsForeArm2[6].sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodyUpperFemaleForeArmStatics[
				_chosenBodyUpperInd
			];

			listRendsForeArm1[6].enabled = true;
			listRendsForeArm2[6].enabled = true;
			#endregion
		}
	}


	public virtual void InitGroupsOfRendsSorted(int _chosenBodyUpperInd) {
		listGroupsOfRendsSorted = new System.Collections.Generic.List<
			System.Collections.Generic.List<UnityEngine.SpriteRenderer>
		>();

		// Each case picks which colorable slots share one color. For index 0, group 0 is body slot
		// 0, group 1 is both arms' slot 0 plus body slot 1, and group 2 is both forearms' slot 0.
		// For indices not listed, no groups are added and maxGroupsOfPartsSorted keeps its
		// previous value.
		switch (_chosenBodyUpperInd) {
			#region case 0:
			case 0:
				// Must be set before InitListGroupsOfBodyRends, which creates that many empty
				// groups to be filled below.
				maxGroupsOfPartsSorted = 3;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
				listGroupsOfRendsSorted[1].Add(listRendsArm1[0]);
				listGroupsOfRendsSorted[1].Add(listRendsArm2[0]);
				listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
				break;
			#endregion
			#region case 1:
			case 1:
				maxGroupsOfPartsSorted = 3;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
				listGroupsOfRendsSorted[1].Add(listRendsArm1[1]);
				listGroupsOfRendsSorted[1].Add(listRendsArm2[1]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm1[0]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm2[0]);
				break;
			#endregion
			#region case 2:
			case 2:
				maxGroupsOfPartsSorted = 3;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
				listGroupsOfRendsSorted[0].Add(listRendsForeArm1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsForeArm2[0]);
				listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm1[1]);
				listGroupsOfRendsSorted[2].Add(listRendsForeArm2[1]);
				break;
			#endregion
			#region case 3:
			case 3:
				// Index 3 gives each of three body slots its own color, then arms and forearms one
				// each, for five groups.
				maxGroupsOfPartsSorted = 5;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
				listGroupsOfRendsSorted[1].Add(listRendsBody[1]);
				listGroupsOfRendsSorted[2].Add(listRendsBody[2]);
				listGroupsOfRendsSorted[3].Add(listRendsArm1[0]);
				listGroupsOfRendsSorted[3].Add(listRendsArm2[0]);
				listGroupsOfRendsSorted[4].Add(listRendsForeArm1[0]);
				listGroupsOfRendsSorted[4].Add(listRendsForeArm2[0]);
				break;
			#endregion
			#region case 4:
			case 4:
				// Here both arms and both body slots share one color and the forearms take the
				// other.
				maxGroupsOfPartsSorted = 2;
				InitListGroupsOfBodyRends();
				listGroupsOfRendsSorted[0].Add(listRendsArm1[0]);
				listGroupsOfRendsSorted[0].Add(listRendsArm2[0]);
				listGroupsOfRendsSorted[0].Add(listRendsBody[0]);
				listGroupsOfRendsSorted[0].Add(listRendsBody[1]);
				listGroupsOfRendsSorted[1].Add(listRendsForeArm1[0]);
				listGroupsOfRendsSorted[1].Add(listRendsForeArm2[0]);
				break;
			#endregion
		}
	}


	public virtual void InitListGroupsOfBodyRends() {
		// Appends rather than replaces, so listGroupsOfRendsSorted must be reset just before;
		// InitGroupsOfRendsSorted does that.
		for (int i = 0; i < maxGroupsOfPartsSorted; ++i) {
			listGroupsOfRendsSorted.Add(new System.Collections.Generic.List<UnityEngine.SpriteRenderer>());
		}
	}


	public virtual void InitCurrColors(int _chosenBodyUpperInd, int _maleOrFemale) {
		listCurrentColorValueArrays = new System.Collections.Generic.List<float[]>();
		// Key example: male, index 2, group 1, red reads
		// "MalePassengerBodyUpperInd2GroupInd1ColorComp:r", falling back to
		// listDftColorValueArrays[1][0], which is 0.925. Only _maleOrFemale 0 and 1 add entries.
		for (int i = 0; i < maxGroupsOfPartsSorted; ++i) {
			if (_maleOrFemale == 0) {
				listCurrentColorValueArrays.Add(
					new float[]{
						UnityEngine.PlayerPrefs.GetFloat(
							"Male" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r",
							listDftColorValueArrays[i][0]
						),
						UnityEngine.PlayerPrefs.GetFloat(
							"Male" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g",
							listDftColorValueArrays[i][1]
						),
						UnityEngine.PlayerPrefs.GetFloat(
							"Male" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b",
							listDftColorValueArrays[i][2]
						)
					}
				);
			} else if (_maleOrFemale == 1) {
				listCurrentColorValueArrays.Add(
					new float[]{
						UnityEngine.PlayerPrefs.GetFloat(
							"Female" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "r",
							listDftColorValueArrays[i][0]
						),
						UnityEngine.PlayerPrefs.GetFloat(
							"Female" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "g",
							listDftColorValueArrays[i][1]
						),
						UnityEngine.PlayerPrefs.GetFloat(
							"Female" +
							"Passenger" +
							"BodyUpperInd" + _chosenBodyUpperInd + "GroupInd" + i + "ColorComp:" + "b",
							listDftColorValueArrays[i][2]
						)
					}
				);
			}
		}
	}


	public virtual void SetSortingOrders(int _chosenBodyUpperInd) {
		/*Sorting orders*/
		if (_chosenBodyUpperInd == 3) {
			// Seven values per part in listGroupsOfRends order; within a part the shadow slot is
			// lowest and the static slot highest, so Body gets 29, 25 and 30. Index 3 differs only
			// in Arm1's static slot: 31 instead of 38.
			listSortingOrders = new int[]{
				29, 29, 29, 29, 29, 25, 30, 
				37, 37, 37, 37, 37, 25, 31,
				9, 9, 9, 9, 9, 5, 10,
				35, 35, 35, 35, 35, 25, 36,
				7, 7, 7, 7, 7, 5, 8
			}.ToList<int>();

			for (int o = 0; o < listSortingOrders.Count; o++) {
				// Every order is raised by 20, so Body slot 0 ends at 49, its shadow at 45, and
				// Arm1's static at 58 (51 for index 3).
				listSortingOrders[o] += 20;
			}
		} else {
			listSortingOrders = new int[]{
				29, 29, 29, 29, 29, 25, 30,
				37, 37, 37, 37, 37, 25, 38,
				9, 9, 9, 9, 9, 5, 10,
				35, 35, 35, 35, 35, 25, 36,
				7, 7, 7, 7, 7, 5, 8
			}.ToList<int>();

			for (int o = 0; o < listSortingOrders.Count; o++) {
				listSortingOrders[o] += 20;
			}
		}

		// q counts across all renderers of the current position, so the group sizes must add up to
		// the 35 entries of listSortingOrders.
		int q = 0;
		foreach (System.Collections.Generic.List<UnityEngine.SpriteRenderer> g in listGroupsOfRends) {
			foreach (UnityEngine.SpriteRenderer r in g) {
				r.sortingOrder = listSortingOrders[q];
				++q;
			}
		}
	}


	public virtual void ApplyColorValues() {
		// i counts groups, not renderers, so every renderer in group i gets the same opaque color
		// from entry i.
		int i = 0;
		foreach (System.Collections.Generic.List<UnityEngine.SpriteRenderer> g in listGroupsOfRendsSorted) {
			foreach (UnityEngine.SpriteRenderer r in g) {
				r.color = new UnityEngine.Color(
					listCurrentColorValueArrays[i][0],
					listCurrentColorValueArrays[i][1],
					listCurrentColorValueArrays[i][2],
					1f
				);
			}
			++i;
		}
	}


	/// <summary>
	/// Deactivates every renderer object of one position; _driverPosInd indexes
	/// listBodyUppersForAllPos, so it must be below the _maxPos given to Init.
	/// </summary>
	public virtual void DisablePosRend(int _driverPosInd) {
		foreach (System.Collections.Generic.List<UnityEngine.SpriteRenderer> g
				in listBodyUppersForAllPos[_driverPosInd]) {
			foreach (UnityEngine.SpriteRenderer r in g) {
				r.gameObject.SetActive(false);
			}
		}
	}


	public virtual void EnablePosRend(int _driverPosInd) {
		// Asks the driver's body upper to refresh its sorting orders before this position's
		// renderers are shown.
		driverBodyUpperTrack.UpdateSortingOrders();

		foreach (System.Collections.Generic.List<UnityEngine.SpriteRenderer> g
				in listBodyUppersForAllPos[_driverPosInd]) {
			foreach (UnityEngine.SpriteRenderer r in g) {
				r.gameObject.SetActive(true);
			}
		}
	}
}
