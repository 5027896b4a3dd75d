using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The front light of the bike in the scene: BikeHeadlight/Headlight, the lamp a motorbike shows
/// (its housing is a chassis colour part), and BikeHeadlight/HeadlightBeam, the Light with its
/// glow, which shines in a night race while the light is turned on. The player may remove a
/// visible lamp (Car{n}RemoveFrontLight) and turns the light on or off in the race
/// (Car{n}FrontLightTurnedOn, on by default).
/// </summary>
[System.Serializable]
public class BikeHeadlightScript : MonoBehaviour
{
	// the bike shows a lamp the player may remove
	public bool hasVisibleFrontLight;
	// 1 when the lamp is removed
	public int isRemoved;
	// 1 when the light is turned on
	public int isTurnedOn;
	// the chassis colour parts that belong to the lamp: hidden, and not chosen in the paint menu,
	// while the lamp is removed
	public List<int> listFrontLightColorParts;

	// Each row is one bike, indexed by chosenCarInd: {visible lamp, its chassis colour parts...}.
	// Off-road bikes and quads have their light behind the number plate, bicycles a small lamp
	// under the handlebar: none shows a lamp to remove, but all light the night.
	private static readonly int[][] listInitFrontLights = new int[][] {
		new int[] { 0 },  //0
		new int[] { 0 },  //1
		new int[] { 0 },  //2
		new int[] { 1, 7 },  //3
		new int[] { 1, 7 },  //4
		new int[] { 1, 7 },  //5
		new int[] { 1, 7 },  //6
		new int[] { 1, 7 },  //7
		new int[] { 1, 7 },  //8
		new int[] { 0 },  //9
		new int[] { 0 },  //10
		new int[] { 0 },  //11
		new int[] { 1, 7 },  //12
		new int[] { 1, 7 },  //13
		new int[] { 1, 7 },  //14
		new int[] { 0 },  //15
		new int[] { 0 },  //16
		new int[] { 0 },  //17
		new int[] { 0 },  //18
		new int[] { 0 },  //19
		new int[] { 0 },  //20
		new int[] { 1, 7 },  //21
		new int[] { 1, 7 },  //22
		new int[] { 1, 7 },  //23
		new int[] { 1, 7 },  //24
		new int[] { 0 },  //25
		new int[] { 1, 7 },  //26
		new int[] { 1, 7 },  //27
		new int[] { 0 },  //28
		new int[] { 0 },  //29
		new int[] { 1, 7 },  //30
		new int[] { 1, 7 },  //31
		new int[] { 1, 7 },  //32
		new int[] { 0 },  //33
		new int[] { 1, 7 },  //34
		new int[] { 1, 7 },  //35
		new int[] { 1, 7 },  //36
		new int[] { 1, 7 },  //37
		new int[] { 1, 7 },  //38
		new int[] { 1, 7 },  //39
		new int[] { 1, 7 },  //40
		new int[] { 1, 7 },  //41
		new int[] { 1, 7 },  //42
		new int[] { 0 }   //43
	};

	private int chosenCarInd;
	// the light shines only in a night race
	private bool isNight;
	private GameObject lamp;
	private Light beam;
	private SpriteRenderer beamGlow;
	private Transform chassis;

	/// <summary>The menu's bike with its lamp unless removed; menus are lit by day, so the beam is off.</summary>
	public virtual void InitHeadlightMenu(int chosenCarInd, VehicleType vehicleType)
	{
		Init(chosenCarInd, vehicleType, false);
	}

	/// <summary>The race's bike: in a night race (DayOrNight 1) the light shines while it is turned on and not removed.</summary>
	public virtual void InitFrontLightTrack(int chosenCarInd, VehicleType vehicleType)
	{
		Init(chosenCarInd, vehicleType, PlayerPrefs.GetInt("DayOrNight", 0) == 1);
	}

	/// <summary>Takes off the lamp with its colour parts; a bike without a visible lamp has nothing to take off.</summary>
	public virtual void Remove()
	{
		if (!this.hasVisibleFrontLight)
			return;
		this.isRemoved = 1;
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 1);
		Show();
	}

	public virtual void Return()
	{
		this.isRemoved = 0;
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "RemoveFrontLight", 0);
		Show();
	}

	/// <summary>The default and the example look alike: the lamp on the bike.</summary>
	public virtual void SetToDftOrEx1(int chosenCarInd, VehicleType vehicleType)
	{
		this.chosenCarInd = chosenCarInd;
		Return();
	}

	public virtual void TurnOn()
	{
		this.isTurnedOn = 1;
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "FrontLightTurnedOn", 1);
		Show();
	}

	public virtual void TurnOff()
	{
		this.isTurnedOn = 0;
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + "FrontLightTurnedOn", 0);
		Show();
	}

	// ---- helpers

	private void Init(int chosenCarInd, VehicleType vehicleType, bool night)
	{
		this.chosenCarInd = chosenCarInd;
		this.isNight = night;
		int[] row = listInitFrontLights[chosenCarInd];
		this.hasVisibleFrontLight = row[0] == 1 && vehicleType == VehicleType.Motorbike;

		this.listFrontLightColorParts = new List<int>();
		if (this.hasVisibleFrontLight)
			for (int i = 1; i < row.Length; ++i)
				this.listFrontLightColorParts.Add(row[i]);

		this.isRemoved = this.hasVisibleFrontLight ? PlayerPrefs.GetInt("Car" + chosenCarInd + "RemoveFrontLight", 0) : 0;
		this.isTurnedOn = PlayerPrefs.GetInt("Car" + chosenCarInd + "FrontLightTurnedOn", 1) == 1 ? 1 : 0;

		// The holders are always active, so the parts are found even while they are hidden.
		Transform holder = GameObject.Find("BikeHeadlight").transform;
		this.lamp = holder.Find("Headlight").gameObject;
		this.beam = holder.Find("HeadlightBeam").GetComponent<Light>();
		this.beamGlow = holder.Find("HeadlightBeam").GetComponent<SpriteRenderer>();
		this.chassis = GameObject.Find("BikeChassis").transform;
		Show();
	}

	/// <summary>The lamp and its colour parts follow isRemoved; the beam shines at night while on and not removed.</summary>
	private void Show()
	{
		bool lampOn = this.isRemoved == 0;
		this.lamp.SetActive(this.hasVisibleFrontLight && lampOn);
		foreach (int i in this.listFrontLightColorParts)
			this.chassis.Find("ChassisPart" + i).gameObject.SetActive(lampOn);

		bool shining = this.isNight && lampOn && this.isTurnedOn == 1;
		this.beam.enabled = shining;
		this.beamGlow.enabled = shining;
		(this.lamp.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite =
			Resources.Load(shining ? "Headlight/LampLit" : "Headlight/Lamp", typeof(Sprite)) as Sprite;
	}
}
