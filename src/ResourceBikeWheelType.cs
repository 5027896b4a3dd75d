/*
 * Keeps one persistent set of wheel sprites, grouped into ten category lists, plus a per-car table
 * giving each car's rear and front wheel category and default sprite index. Start builds both
 * lookups, so it must run before Init or SetToDft. Init shows each wheel's saved sprite, or the
 * table default when nothing is saved. SetToDft shows the defaults and writes them back to
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ResourceBikeWheelType : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to run Awake; later instances destroy their own GameObject
	/// instead.
	/// </summary>
	public static ResourceBikeWheelType Instance;

	/// <summary>
	/// Built in Start from listWheel0 to listWheel9 in that order, so category n resolves to
	/// listWheelN.
	/// </summary>
	public List<List<Sprite>> listAllWheels;
	public List<Sprite> listWheel0;
	public List<Sprite> listWheel1;
	public List<Sprite> listWheel2;
	public List<Sprite> listWheel3;
	public List<Sprite> listWheel4;
	public List<Sprite> listWheel5;
	public List<Sprite> listWheel6;
	public List<Sprite> listWheel7;
	public List<Sprite> listWheel8;
	public List<Sprite> listWheel9;

	/// <summary>
	/// Indexed by car; each entry is {rear category, rear default index, front category, front
	/// default index}. For example, car 30 {2,1,7,1} defaults to listWheel2[1] at the rear and
	/// listWheel7[1] at the front. Only cars 0 to 43 have entries.
	/// </summary>
	public List<int[]> listInitWheels;

	public int currRearWheelType;
	public int currFrontWheelType;

	public void Awake() {
		// A second copy, for example from reloading a scene that contains this object, removes
		// itself so the first instance and its data survive.
		if (Instance) {
			Destroy(this.gameObject);
		} else {
			Instance = this;
			DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// Init and SetToDft index both lists, so calling them before Start has filled them fails.
	/// </summary>
	public void Start() {
		listAllWheels = new List<List<Sprite>>();
		listAllWheels.Add(listWheel0);
		listAllWheels.Add(listWheel1);
		listAllWheels.Add(listWheel2);
		listAllWheels.Add(listWheel3);
		listAllWheels.Add(listWheel4);
		listAllWheels.Add(listWheel5);
		listAllWheels.Add(listWheel6);
		listAllWheels.Add(listWheel7);
		listAllWheels.Add(listWheel8);
		listAllWheels.Add(listWheel9);

		listInitWheels = new List<int[]>() {
			new int[] { 1, 0, 1, 0 },  //0
			new int[] { 1, 0, 1, 0 },  //1
			new int[] { 1, 0, 1, 0 },  //2
			new int[] { 0, 1, 0, 1 },  //3
			new int[] { 0, 1, 0, 1 },  //4
			new int[] { 0, 1, 0, 1 },  //5
			new int[] { 0, 1, 0, 1 },  //6
			new int[] { 0, 1, 0, 1 },  //7
			new int[] { 0, 1, 0, 1 },  //8
			new int[] { 3, 0, 3, 0 },  //9
			new int[] { 3, 0, 3, 0 },  //10
			new int[] { 3, 0, 3, 0 },  //11
			new int[] { 0, 1, 0, 1 },  //12
			new int[] { 0, 1, 0, 1 },  //13
			new int[] { 0, 1, 0, 1 },  //14
			new int[] { 5, 0, 5, 0 },  //15
			new int[] { 5, 0, 5, 0 },  //16
			new int[] { 5, 0, 5, 0 },  //17
			new int[] { 3, 0, 3, 0 },  //18
			new int[] { 3, 0, 3, 0 },  //19
			new int[] { 3, 0, 3, 0 },  //20
			new int[] { 7, 1, 7, 1 },  //21
			new int[] { 0, 1, 0, 1 },  //22
			new int[] { 0, 1, 0, 1 },  //23
			new int[] { 0, 1, 0, 1 },  //24
			new int[] { 5, 0, 5, 0 },  //25
			new int[] { 0, 1, 0, 1 },  //26
			new int[] { 0, 1, 6, 1 },  //27
			new int[] { 4, 0, 4, 0 },  //28
			new int[] { 8, 1, 8, 1 },  //29
			new int[] { 2, 1, 7, 1 },  //30
			new int[] { 7, 1, 6, 1 },  //31
			new int[] { 7, 1, 6, 1 },  //32
			new int[] { 9, 1, 9, 1 },  //33
			new int[] { 0, 1, 0, 1 },  //34
			new int[] { 0, 1, 0, 1 },  //35
			new int[] { 0, 1, 0, 1 },  //36
			new int[] { 7, 1, 7, 1 },  //37
			new int[] { 7, 1, 7, 1 },  //38
			new int[] { 7, 1, 7, 1 },  //39
			new int[] { 0, 1, 2, 1 },  //40
			new int[] { 0, 1, 0, 1 },  //41
			new int[] { 0, 1, 0, 1 },  //42
			new int[] { 0, 0, 1, 0 }   //43
		};
	}

	public void Init(int chosenCarInd) {
		Transform wheelRear = GameObject.Find("WheelRear").transform;
		Transform wheelFront = GameObject.Find("WheelFront").transform;
		// The renderer is reached by position, the second child and then its fourth child, so
		// reordering the wheel prefab's hierarchy breaks this lookup.
		SpriteRenderer rearWheelSprRenderer = (SpriteRenderer)wheelRear.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer));
		SpriteRenderer frontWheelSprRenderer = (SpriteRenderer)wheelFront.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer));

		int rearCtgr = listInitWheels[chosenCarInd][0];
		int rearDftType = listInitWheels[chosenCarInd][1];
        // The saved value is an index within the car's category list, not a category. With car 30,
        // the key is "Car30RearWheelType" and the fallback is 1.
        int rearType = PlayerPrefs.GetInt("Car" + chosenCarInd + "RearWheelType", rearDftType);
		rearWheelSprRenderer.sprite = listAllWheels[rearCtgr][rearType];

		int frontCtgr = listInitWheels[chosenCarInd][2];
		int frontDftType = listInitWheels[chosenCarInd][3];
        int frontType = PlayerPrefs.GetInt("Car" + chosenCarInd + "FrontWheelType", frontDftType);
		frontWheelSprRenderer.sprite = listAllWheels[frontCtgr][frontType];

		// These hold sprite indices within their categories, matching the values stored in
		// PlayerPrefs.
		currRearWheelType = rearType;
		currFrontWheelType = frontType;
	}

	public void SetToDft(int chosenCarInd) {
		Transform wheelRear = GameObject.Find("WheelRear").transform;
		Transform wheelFront = GameObject.Find("WheelFront").transform;
		SpriteRenderer rearWheelSprRenderer = (SpriteRenderer)wheelRear.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer));
		SpriteRenderer frontWheelSprRenderer = (SpriteRenderer)wheelFront.GetChild(1).GetChild(3).GetComponent(typeof(SpriteRenderer));

		int rearCtgr = listInitWheels[chosenCarInd][0];
		int rearType = listInitWheels[chosenCarInd][1];
		rearWheelSprRenderer.sprite = listAllWheels[rearCtgr][rearType];
        // Overwrites any saved choice, so a later Init for this car also shows the default.
        PlayerPrefs.SetInt("Car" + chosenCarInd + "RearWheelType", rearType);

		int frontCtgr = listInitWheels[chosenCarInd][2];
		int frontType = listInitWheels[chosenCarInd][3];
		frontWheelSprRenderer.sprite = listAllWheels[frontCtgr][frontType];
        PlayerPrefs.SetInt("Car" + chosenCarInd + "FrontWheelType", frontType);
    }
}
