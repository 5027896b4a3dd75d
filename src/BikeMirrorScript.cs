using UnityEngine;

/// <summary>
/// The mirror of the bike in the scene: BikeMirror/Mirror. Motorbikes have one, bicycles none.
/// Whether it is removed is kept per bike in Car{n}RemoveMirror, by default arrMirrorRemovedDft.
/// </summary>
[System.Serializable]
public class BikeMirrorScript : MonoBehaviour
{
	// per bike, indexed by chosenCarInd: 1 when the mirror is off in the bike's default look
	// (off-road bikes and quads ride without one; bicycles have none)
	public int[] arrMirrorRemovedDft;

	private static readonly int[] arrInitMirrorRemovedDft = new int[] {
		1, 1, 1, 0, 0, 0, 0, 0, 0, 1,  //0-9
		1, 1, 0, 0, 0, 1, 1, 1, 1, 1,  //10-19
		1, 0, 0, 0, 0, 1, 0, 0, 1, 1,  //20-29
		0, 0, 0, 1, 0, 0, 0, 0, 0, 0,  //30-39
		0, 0, 0, 1                     //40-43
	};

	private int chosenCarInd;
	private bool hasMirror;
	private GameObject mirror;

	public virtual void Awake()
	{
		InitArray();
	}

	/// <summary>Shows the mirror of the menu's bike unless it has none or it is removed.</summary>
	public virtual void InitMirrorMenu(int chosenCarInd, VehicleType vehicleType)
	{
		Init(chosenCarInd, vehicleType);
	}

	public virtual void InitMirrorTrack(int chosenCarInd, VehicleType vehicleType)
	{
		Init(chosenCarInd, vehicleType);
	}

	public virtual void Remove()
	{
		this.mirror.SetActive(false);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveMirror", 1);
	}

	/// <summary>Puts the mirror back; a bike without a mirror stays without.</summary>
	public virtual void Return()
	{
		this.mirror.SetActive(this.hasMirror);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveMirror", 0);
	}

	/// <summary>The default and the example look alike: the mirror as the bike comes (arrMirrorRemovedDft).</summary>
	public virtual void SetToDftOrEx1(int chosenCarInd, VehicleType vehicleType)
	{
		InitArray();
		PlayerPrefs.SetInt("Car" + chosenCarInd + "RemoveMirror", this.arrMirrorRemovedDft[chosenCarInd]);
		Init(chosenCarInd, vehicleType);
	}

	// ---- helpers

	private void Init(int chosenCarInd, VehicleType vehicleType)
	{
		InitArray();
		this.chosenCarInd = chosenCarInd;
		this.hasMirror = vehicleType == VehicleType.Motorbike;
		// The holder is always active, so the mirror is found even while it is hidden.
		this.mirror = GameObject.Find("BikeMirror").transform.Find("Mirror").gameObject;
		bool removed = PlayerPrefs.GetInt("Car" + chosenCarInd + "RemoveMirror", this.arrMirrorRemovedDft[chosenCarInd]) == 1;
		this.mirror.SetActive(this.hasMirror && !removed);
	}

	private void InitArray()
	{
		if (this.arrMirrorRemovedDft == null || this.arrMirrorRemovedDft.Length < arrInitMirrorRemovedDft.Length)
			this.arrMirrorRemovedDft = (int[])arrInitMirrorRemovedDft.Clone();
	}
}
