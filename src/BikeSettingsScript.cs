using UnityEngine;

/// <summary>
/// Wheel sizes and suspension settings of the bike in the scene, for the rear (part 0) and the
/// front (part 1) wheel. A wheel of size s rests at scale 1 + s * wheelSizeMultp; a suspension set
/// lifts or lowers its end of the bike. Both tilt the bike, and the menu stores that tilt as
/// CarInd{n}SuspRotationZ. The choices are kept per bike in PlayerPrefs as they change.
/// </summary>
[System.Serializable]
public class BikeSettingsScript : MonoBehaviour
{
	// how many parts (wheels) have a size and a suspension setting: part 0 rear, part 1 front
	public int maxWheelSizeParts;
	public int maxSuspParts;
	// scale a wheel gains per size step
	public float wheelSizeMultp = 0.1f;
	// how soft the rear suspension set is: the race lowers the centre of mass by it when braking
	public float currSuspSettingRear;

	// Each row is one bike, indexed by chosenCarInd: {largest wheel size, default rear size,
	// default front size, suspension sets, default rear set, default front set}. Bicycles (28,
	// 29, 33) have no suspension sets.
	private static readonly int[][] listInitSettings = new int[][] {
		new int[] { 3, 0, 0, 4, 2, 2 },  //0
		new int[] { 3, 0, 0, 4, 2, 2 },  //1
		new int[] { 3, 0, 0, 4, 2, 2 },  //2
		new int[] { 3, 0, 0, 4, 1, 1 },  //3
		new int[] { 3, 0, 0, 4, 1, 1 },  //4
		new int[] { 3, 0, 0, 4, 1, 1 },  //5
		new int[] { 3, 0, 0, 4, 1, 1 },  //6
		new int[] { 3, 0, 0, 4, 1, 1 },  //7
		new int[] { 3, 0, 0, 4, 1, 1 },  //8
		new int[] { 3, 0, 0, 4, 2, 2 },  //9
		new int[] { 3, 0, 0, 4, 2, 2 },  //10
		new int[] { 3, 0, 0, 4, 2, 2 },  //11
		new int[] { 3, 0, 0, 4, 1, 1 },  //12
		new int[] { 3, 0, 0, 4, 1, 1 },  //13
		new int[] { 3, 0, 0, 4, 1, 1 },  //14
		new int[] { 2, 0, 0, 3, 1, 1 },  //15
		new int[] { 2, 0, 0, 3, 1, 1 },  //16
		new int[] { 2, 0, 0, 3, 1, 1 },  //17
		new int[] { 3, 0, 0, 4, 2, 2 },  //18
		new int[] { 3, 0, 0, 4, 2, 2 },  //19
		new int[] { 3, 0, 0, 4, 2, 2 },  //20
		new int[] { 3, 1, 0, 4, 1, 1 },  //21
		new int[] { 3, 0, 0, 4, 1, 1 },  //22
		new int[] { 3, 0, 0, 4, 1, 1 },  //23
		new int[] { 3, 1, 1, 4, 1, 1 },  //24
		new int[] { 2, 0, 0, 3, 1, 1 },  //25
		new int[] { 3, 0, 0, 4, 1, 1 },  //26
		new int[] { 3, 0, 1, 4, 1, 1 },  //27
		new int[] { 2, 0, 0, 0, 0, 0 },  //28
		new int[] { 2, 1, 1, 0, 0, 0 },  //29
		new int[] { 3, 1, 0, 4, 0, 1 },  //30
		new int[] { 3, 1, 0, 4, 0, 1 },  //31
		new int[] { 3, 1, 0, 4, 0, 1 },  //32
		new int[] { 2, 0, 0, 0, 0, 0 },  //33
		new int[] { 3, 0, 0, 4, 1, 1 },  //34
		new int[] { 3, 0, 0, 4, 1, 1 },  //35
		new int[] { 3, 0, 0, 4, 1, 1 },  //36
		new int[] { 3, 0, 0, 4, 1, 1 },  //37
		new int[] { 3, 0, 0, 4, 1, 1 },  //38
		new int[] { 3, 0, 0, 4, 1, 1 },  //39
		new int[] { 3, 0, 0, 4, 1, 1 },  //40
		new int[] { 3, 0, 0, 4, 1, 1 },  //41
		new int[] { 3, 0, 0, 4, 1, 1 },  //42
		new int[] { 3, 0, 0, 4, 2, 1 }   //43
	};

	// softness of suspension set 0, 1, 2, 3 (0 is the stiffest); a bicycle's fixed value
	private static readonly float[] arrSuspSoftness = new float[] { 0.0f, 0.02f, 0.04f, 0.06f };
	private const float _BICYCLE_SUSP_SOFTNESS = 0.02f;
	// how far one suspension set lifts its end of the bike, and a wheel's radius at size 0
	private const float _SUSP_LIFT_PER_SET = 0.05f;
	private const float _WHEEL_RADIUS = 0.5f;

	private int chosenCarInd;
	private bool isBicycle;
	private int[] currWheelSizes = new int[2];
	private int[] currSuspInds = new int[2];
	private Transform car;
	private Transform[] wheels = new Transform[2];
	// where each wheel of this bike sits with no suspension lift
	private Vector3[] wheelRestPositions = new Vector3[2];

	/// <summary>Sets the menu's bike to this bike's saved wheel sizes and suspension sets.</summary>
	public virtual void InitCarSettingsMenu(int chosenCarInd, VehicleType vehicleType)
	{
		Init(chosenCarInd, vehicleType == VehicleType.Bicycle);
	}

	/// <summary>
	/// Sets the race's bike to the saved wheel sizes and suspension sets; the wheel colliders grow
	/// with the wheels. The tilt comes from CarInd{n}SuspRotationZ, set when the bike was placed.
	/// </summary>
	public virtual void InitCarSettingsTrack(int chosenCarInd)
	{
		CarScript carScript = GameObject.Find("WheelRear").transform.parent.GetComponent<CarScript>();
		bool bicycle = carScript != null ? carScript.vehicleType == VehicleType.Bicycle : listInitSettings[chosenCarInd][3] == 0;
		Init(chosenCarInd, bicycle);

		string[] sides = new string[] { "Rear", "Front" };
		for (int part = 0; part < 2; ++part)
			for (int helper = 0; helper <= 5; ++helper)
			{
				GameObject go = GameObject.Find("WheelCollider" + sides[part] + (helper == 0 ? "" : "Helper" + helper));
				WheelCollider wc = go != null ? go.GetComponent<WheelCollider>() : null;
				if (wc != null)
					wc.radius *= 1.0f + this.currWheelSizes[part] * this.wheelSizeMultp;
			}
	}

	public virtual int GetCurrentWheelSize(int partInd)
	{
		return this.currWheelSizes[partInd];
	}

	/// <summary>Suspension set of the rear (0) or front (1) wheel; the menu shows it as "Set" and one more.</summary>
	public virtual int GetCurrentSuspInd(int partInd)
	{
		return this.currSuspInds[partInd];
	}

	/// <summary>One size smaller, down to 0.</summary>
	public virtual void PrevWheelSize(int chosenCarInd, int partInd)
	{
		SetWheelSize(chosenCarInd, partInd, this.currWheelSizes[partInd] - 1);
	}

	/// <summary>One size bigger, up to the bike's largest.</summary>
	public virtual void NextWheelSize(int chosenCarInd, int partInd)
	{
		SetWheelSize(chosenCarInd, partInd, this.currWheelSizes[partInd] + 1);
	}

	/// <summary>The stiffer set, down to set 0.</summary>
	public virtual void PrevSusp(int chosenCarInd, int partInd)
	{
		SetSusp(chosenCarInd, partInd, this.currSuspInds[partInd] - 1);
	}

	/// <summary>The softer set, up to the bike's last.</summary>
	public virtual void NextSusp(int chosenCarInd, int partInd)
	{
		SetSusp(chosenCarInd, partInd, this.currSuspInds[partInd] + 1);
	}

	public virtual void SetWheelSizeToDft(int chosenCarInd)
	{
		SetWheelSize(chosenCarInd, 0, listInitSettings[chosenCarInd][1]);
		SetWheelSize(chosenCarInd, 1, listInitSettings[chosenCarInd][2]);
	}

	public virtual void SetSuspToDft(int chosenCarInd)
	{
		SetSusp(chosenCarInd, 0, listInitSettings[chosenCarInd][4]);
		SetSusp(chosenCarInd, 1, listInitSettings[chosenCarInd][5]);
	}

	// ---- helpers

	private void Init(int chosenCarInd, bool bicycle)
	{
		this.chosenCarInd = chosenCarInd;
		this.isBicycle = bicycle;
		int[] row = listInitSettings[chosenCarInd];

		Transform rear = GameObject.Find("WheelRear").transform;
		// The rest positions are taken from a newly placed bike only, so dressing the same bike
		// again does not take a lifted wheel for its rest.
		if (rear != this.wheels[0])
		{
			this.wheels[0] = rear;
			this.wheels[1] = GameObject.Find("WheelFront").transform;
			this.wheelRestPositions[0] = this.wheels[0].localPosition;
			this.wheelRestPositions[1] = this.wheels[1].localPosition;
		}
		this.car = rear.parent;

		this.maxWheelSizeParts = 2;
		this.maxSuspParts = bicycle ? 0 : 2;

		string[] sides = new string[] { "Rear", "Front" };
		for (int part = 0; part < 2; ++part)
		{
			int size = PlayerPrefs.GetInt("Car" + chosenCarInd + sides[part] + "WheelSize", row[1 + part]);
			this.currWheelSizes[part] = Mathf.Clamp(size, 0, row[0]);
			int susp = bicycle ? 0 : PlayerPrefs.GetInt("Car" + chosenCarInd + sides[part] + "Susp", row[4 + part]);
			this.currSuspInds[part] = Mathf.Clamp(susp, 0, System.Math.Max(row[3] - 1, 0));
			ShowWheel(part);
		}
		UpdateSuspSettingRear();
	}

	private void SetWheelSize(int chosenCarInd, int partInd, int size)
	{
		this.currWheelSizes[partInd] = Mathf.Clamp(size, 0, listInitSettings[chosenCarInd][0]);
		PlayerPrefs.SetInt("Car" + chosenCarInd + (partInd == 0 ? "Rear" : "Front") + "WheelSize", this.currWheelSizes[partInd]);
		ShowWheel(partInd);
		Tilt();
	}

	private void SetSusp(int chosenCarInd, int partInd, int suspInd)
	{
		if (this.isBicycle)
			return;
		this.currSuspInds[partInd] = Mathf.Clamp(suspInd, 0, System.Math.Max(listInitSettings[chosenCarInd][3] - 1, 0));
		PlayerPrefs.SetInt("Car" + chosenCarInd + (partInd == 0 ? "Rear" : "Front") + "Susp", this.currSuspInds[partInd]);
		ShowWheel(partInd);
		UpdateSuspSettingRear();
		Tilt();
	}

	private void UpdateSuspSettingRear()
	{
		this.currSuspSettingRear = this.isBicycle ? _BICYCLE_SUSP_SOFTNESS : arrSuspSoftness[this.currSuspInds[0]];
	}

	/// <summary>The wheel at its size's scale, and as far below its rest as its suspension set lifts the bike.</summary>
	private void ShowWheel(int partInd)
	{
		Transform wheel = this.wheels[partInd];
		float scale = 1.0f + this.currWheelSizes[partInd] * this.wheelSizeMultp;
		wheel.localScale = new Vector3(scale, scale, wheel.localScale.z);
		wheel.localPosition = this.wheelRestPositions[partInd] - new Vector3(0, SuspLift(partInd), 0);
	}

	private float SuspLift(int partInd)
	{
		if (this.isBicycle)
			return 0;
		return (this.currSuspInds[partInd] - listInitSettings[this.chosenCarInd][4 + partInd]) * _SUSP_LIFT_PER_SET;
	}

	/// <summary>
	/// Tilts the bike as it settles on its wheels (physics is not simulated): each end rises by its
	/// wheel's extra radius and its suspension lift over the default, so the default look stands
	/// level. A higher rear turns the nose down (negative z).
	/// </summary>
	private void Tilt()
	{
		int[] row = listInitSettings[this.chosenCarInd];
		float[] lift = new float[2];
		for (int part = 0; part < 2; ++part)
			lift[part] = (this.currWheelSizes[part] - row[1 + part]) * this.wheelSizeMultp * _WHEEL_RADIUS + SuspLift(part);

		float wheelBase = Mathf.Abs(this.wheelRestPositions[1].x - this.wheelRestPositions[0].x);
		if (wheelBase < 0.1f)
			wheelBase = 2.5f;
		float angle = (float)(System.Math.Atan2(lift[1] - lift[0], wheelBase) * 180.0 / System.Math.PI);
		this.car.rotation = Quaternion.Euler(0, 0, angle);
	}
}
