using UnityEngine;

/// <summary>
/// The tail (the rear end behind the seat) of the bike in the scene: BikeTail/Tail, with the
/// sparkle collider TailSparkleSpot at its tip. The player may remove it, and choose whether it
/// wears down and drops off when it scrapes the ground in the race (CarScript shrinks it by
/// arrReduceDecTail, turns it by arrRotationDecTail and drops it under arrLimitDropTail). The
/// choices are kept per bike in Car{n}RemoveTail and Car{n}TailBreakable.
/// </summary>
[System.Serializable]
public class BikeTailScript : MonoBehaviour
{
	public bool hasTail;
	public bool removeTail;
	// the brake light sits in the tail: without the tail the bike shows no brake light
	public bool brakeLightIsInTail;
	public bool tailBreakable;
	public GameObject tail;
	// per bike: the tail's scale y is multiplied by this each step it scrapes
	public float[] arrReduceDecTail;
	// per bike: the tail's rotation z decreases by this each step it scrapes
	public float[] arrRotationDecTail;
	// per bike: the tail drops off once its scale y is below this
	public float[] arrLimitDropTail;

	// Each row is one bike, indexed by chosenCarInd: {has a tail, brake light in the tail, wear
	// per step, turn per step, drop limit}. Quads (15, 16, 17, 25) and bicycles (28, 29, 33) have
	// no tail.
	private static readonly float[][] listInitTails = new float[][] {
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //0
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //1
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //2
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //3
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //4
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //5
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //6
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //7
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //8
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //9
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //10
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //11
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //12
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //13
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //14
		new float[] { 0, 0, 1, 0, 0 },  //15
		new float[] { 0, 0, 1, 0, 0 },  //16
		new float[] { 0, 0, 1, 0, 0 },  //17
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //18
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //19
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f },  //20
		new float[] { 1, 1, 0.992f, 0, 0.65f },  //21
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //22
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //23
		new float[] { 1, 1, 0.995f, 0.0005f, 0.5f },  //24
		new float[] { 0, 0, 1, 0, 0 },  //25
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //26
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //27
		new float[] { 0, 0, 1, 0, 0 },  //28
		new float[] { 0, 0, 1, 0, 0 },  //29
		new float[] { 1, 1, 0.993f, 0.0008f, 0.6f },  //30
		new float[] { 1, 1, 0.993f, 0.0008f, 0.6f },  //31
		new float[] { 1, 1, 0.993f, 0.0008f, 0.6f },  //32
		new float[] { 0, 0, 1, 0, 0 },  //33
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //34
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //35
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //36
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //37
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //38
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //39
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //40
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //41
		new float[] { 1, 1, 0.994f, 0.0006f, 0.6f },  //42
		new float[] { 1, 0, 0.996f, 0.0004f, 0.55f }   //43
	};

	private int chosenCarInd;
	private Transform sparkleSpot;

	public virtual void Awake()
	{
		InitArrays();
	}

	/// <summary>Shows the menu's bike with its tail, unless this bike has none or the player removed it.</summary>
	public virtual void InitTailMenu(int chosenCarInd)
	{
		Init(chosenCarInd);
	}

	/// <summary>
	/// As in the menu; the tail is breakable only if the bike has one. Without the tail on, the
	/// sparkle collider sits on the bike where the tail starts.
	/// </summary>
	public virtual void InitTailTrack(int chosenCarInd)
	{
		Init(chosenCarInd);
		this.tailBreakable = this.hasTail && this.tailBreakable;
		if (!this.hasTail || this.removeTail)
			MoveSparkleSpotOnBike(this.tail.transform.parent);
	}

	/// <summary>
	/// The tail has worn down and drops off the bike (car): it is gone for the rest of the race, and
	/// the sparkle collider moves from its tip onto the bike where the tail started.
	/// </summary>
	public virtual void SetSparkleCollPos(GameObject car)
	{
		MoveSparkleSpotOnBike(car.transform.Find("BikeTail"));
		this.tail.SetActive(false);
		// the tail and a brake light in it are off the bike now
		this.removeTail = true;
	}

	public virtual void RemoveTail()
	{
		this.removeTail = true;
		this.tail.SetActive(false);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveTail", 1);
	}

	public virtual void ReturnTail()
	{
		this.removeTail = false;
		this.tail.SetActive(this.hasTail);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveTail", 0);
	}

	/// <summary>The default and the example look alike: the tail on and breakable.</summary>
	public virtual void SetToDftOrEx1()
	{
		ReturnTail();
		this.tailBreakable = true;
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "TailBreakable", 1);
	}

	// ---- helpers

	private void Init(int chosenCarInd)
	{
		InitArrays();
		this.chosenCarInd = chosenCarInd;
		float[] row = listInitTails[chosenCarInd];
		this.hasTail = row[0] != 0;
		this.brakeLightIsInTail = row[1] != 0;
		this.removeTail = PlayerPrefs.GetInt("Car" + chosenCarInd + "RemoveTail", 0) == 1;
		this.tailBreakable = PlayerPrefs.GetInt("Car" + chosenCarInd + "TailBreakable", 1) == 1;

		// The holder is always active, so the tail is found even while it is hidden.
		Transform holder = GameObject.Find("BikeTail").transform;
		this.tail = holder.Find("Tail").gameObject;
		// the sparkle collider is at the tail's tip, or on the holder once the tail is off
		this.sparkleSpot = this.tail.transform.Find("TailSparkleSpot");
		if (this.sparkleSpot == null)
			this.sparkleSpot = holder.Find("TailSparkleSpot");
		this.tail.SetActive(this.hasTail && !this.removeTail);
	}

	/// <summary>The sparkle collider to the tail's holder, where the tail starts on the bike.</summary>
	private void MoveSparkleSpotOnBike(Transform tailHolder)
	{
		this.sparkleSpot.SetParent(tailHolder, false);
		this.sparkleSpot.localPosition = Vector3.zero;
		this.sparkleSpot.localRotation = Quaternion.identity;
	}

	/// <summary>The per-bike arrays the race reads, from the table (unless the scene gave all 44).</summary>
	private void InitArrays()
	{
		int bikes = listInitTails.Length;
		if (this.arrReduceDecTail != null && this.arrReduceDecTail.Length >= bikes
			&& this.arrRotationDecTail != null && this.arrRotationDecTail.Length >= bikes
			&& this.arrLimitDropTail != null && this.arrLimitDropTail.Length >= bikes)
			return;
		this.arrReduceDecTail = new float[bikes];
		this.arrRotationDecTail = new float[bikes];
		this.arrLimitDropTail = new float[bikes];
		for (int i = 0; i < bikes; ++i)
		{
			this.arrReduceDecTail[i] = listInitTails[i][2];
			this.arrRotationDecTail[i] = listInitTails[i][3];
			this.arrLimitDropTail[i] = listInitTails[i][4];
		}
	}
}
