using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Colours, rims and exhaust pipes of the bike in the scene (the instance of the bike prefab). The
/// parts are found by name under the bike: the chassis colour parts under BikeChassis, the wheel
/// parts under WheelRear and WheelFront, the two sides of the pipe under BikePipes. The choices are
/// kept per bike in PlayerPrefs: rims and pipe when they change, colours in UpdatePlayerPrefs.
/// </summary>
[System.Serializable]
public class BikeColorScript : MonoBehaviour
{
	// renderers of the colourable parts, indexed like the part number buttons of the paint menu
	public List<SpriteRenderer> listRendChassis;
	public List<SpriteRenderer> listRendWheels;
	public List<SpriteRenderer> listRendPipes;
	// the sorting order and scale each part rests at (the paint menu pops a part bigger and back)
	public List<int> listSortingOrdersForPartsChassis;
	public List<int> listSortingOrdersForPartsWheels;
	public List<float> listTransformScalePartsWheels;
	// how many of the parts the current bike uses
	public int howManyChassisParts;
	public int howManyWheelParts;
	// colourable parts of each pipe model of the current bike
	public int[] arrHowManyColorablePipeParts;
	public int currentPipeInd;

	// the most parts any bike has: the bike skeleton holds this many
	public const int MAX_CHASSIS_PARTS = 8;
	public const int MAX_WHEEL_PARTS = 6;
	public const int MAX_PIPE_PARTS = 3;

	// main part indexes of the paint menu
	private const int _CHASSIS = 0;
	private const int _WHEELS_COLORS = 2;
	private const int _PIPES = 4;

	// Each row is one bike, indexed by chosenCarInd: {chassis parts, wheel parts, pipe models,
	// default pipe, Ex1 pipe, rim models, default rim, default main colour, default second colour,
	// Ex1 main colour, Ex1 second colour}. Bicycles (28, 29, 33) have no pipes and no engine parts.
	private static readonly int[][] listInitColors = new int[][] {
		new int[] { 6, 6, 3, 0, 1, 4, 0, 0xD81E1E, 0xF2F2F2, 0x1E4FD8, 0xF2C500 },  //0
		new int[] { 6, 6, 3, 0, 2, 4, 1, 0xF28C00, 0x202020, 0x2AA839, 0xF2F2F2 },  //1
		new int[] { 6, 6, 3, 1, 2, 4, 0, 0xF2D000, 0x1E4FD8, 0xD81E1E, 0x202020 },  //2
		new int[] { 8, 6, 4, 0, 1, 4, 2, 0x1E4FD8, 0xF2F2F2, 0x202020, 0xD81E1E },  //3
		new int[] { 8, 6, 4, 0, 2, 4, 0, 0x202020, 0xD81E1E, 0xF2F2F2, 0x1E4FD8 },  //4
		new int[] { 8, 6, 4, 1, 3, 4, 1, 0xF2F2F2, 0x1E4FD8, 0xF28C00, 0x202020 },  //5
		new int[] { 8, 6, 4, 0, 1, 4, 3, 0x8C1ED8, 0xF2F2F2, 0x2AA839, 0x202020 },  //6
		new int[] { 8, 6, 4, 2, 0, 4, 0, 0x2AA839, 0x202020, 0xD81E1E, 0xF2F2F2 },  //7
		new int[] { 8, 6, 4, 0, 3, 4, 2, 0x6E6E6E, 0xF2D000, 0x1E4FD8, 0xF2F2F2 },  //8
		new int[] { 6, 6, 3, 0, 1, 4, 0, 0x2AA839, 0xF2F2F2, 0xF28C00, 0x202020 },  //9
		new int[] { 6, 6, 3, 0, 2, 4, 1, 0x1E4FD8, 0xF2D000, 0xF2F2F2, 0xD81E1E },  //10
		new int[] { 6, 6, 3, 2, 1, 4, 0, 0xF2F2F2, 0xD81E1E, 0x202020, 0x2AA839 },  //11
		new int[] { 8, 6, 4, 0, 1, 4, 0, 0xD81E1E, 0x202020, 0xF2F2F2, 0x1E4FD8 },  //12
		new int[] { 8, 6, 4, 1, 2, 4, 1, 0xF2D000, 0x202020, 0x8C1ED8, 0xF2F2F2 },  //13
		new int[] { 8, 6, 4, 0, 3, 4, 2, 0x0E2A6E, 0xC8C8C8, 0xD81E1E, 0xF2D000 },  //14
		new int[] { 6, 6, 3, 0, 1, 4, 0, 0xD81E1E, 0x202020, 0x2AA839, 0x202020 },  //15
		new int[] { 6, 6, 3, 0, 2, 4, 1, 0x1E4FD8, 0x202020, 0xF28C00, 0x202020 },  //16
		new int[] { 6, 6, 3, 1, 2, 4, 0, 0x5A6B2E, 0x3C2A1E, 0xF2F2F2, 0x202020 },  //17
		new int[] { 6, 6, 3, 0, 1, 4, 2, 0xF28C00, 0x1E4FD8, 0x202020, 0xF28C00 },  //18
		new int[] { 6, 6, 3, 0, 2, 4, 0, 0xD81E1E, 0xF2D000, 0x1E4FD8, 0xF2F2F2 },  //19
		new int[] { 6, 6, 3, 2, 0, 4, 3, 0xF2F2F2, 0x2AA839, 0x8C1ED8, 0xF2D000 },  //20
		new int[] { 8, 6, 4, 0, 1, 4, 0, 0x9E9E9E, 0x202020, 0xD81E1E, 0xF2F2F2 },  //21
		new int[] { 8, 6, 4, 1, 2, 4, 1, 0xD81E1E, 0xF2F2F2, 0x202020, 0xF2D000 },  //22
		new int[] { 8, 6, 4, 0, 3, 4, 0, 0x1E4FD8, 0x1E4FD8, 0xF2F2F2, 0xD81E1E },  //23
		new int[] { 8, 6, 4, 2, 1, 4, 2, 0x202020, 0xF28C00, 0x2AA839, 0xF2F2F2 },  //24
		new int[] { 6, 6, 3, 0, 1, 4, 0, 0xF2D000, 0x202020, 0xD81E1E, 0xF2F2F2 },  //25
		new int[] { 8, 6, 4, 0, 2, 4, 1, 0x8C1ED8, 0x202020, 0xF2F2F2, 0x8C1ED8 },  //26
		new int[] { 8, 6, 4, 1, 0, 4, 3, 0xF2F2F2, 0xD81E1E, 0x1E4FD8, 0xF2F2F2 },  //27
		new int[] { 4, 4, 0, 0, 0, 3, 0, 0x2AA839, 0x202020, 0xF28C00, 0xF2F2F2 },  //28
		new int[] { 4, 4, 0, 0, 0, 3, 1, 0xF2F2F2, 0x1E4FD8, 0xD81E1E, 0x202020 },  //29
		new int[] { 8, 6, 4, 3, 1, 4, 0, 0x202020, 0xC8C8C8, 0x6E1E1E, 0xC8C8C8 },  //30
		new int[] { 8, 6, 4, 0, 2, 4, 2, 0x6E1E1E, 0xF2D000, 0x202020, 0xD81E1E },  //31
		new int[] { 8, 6, 4, 1, 3, 4, 0, 0x0E2A6E, 0xF2F2F2, 0x202020, 0xF28C00 },  //32
		new int[] { 4, 4, 0, 0, 0, 3, 2, 0xF2D000, 0x202020, 0x1E4FD8, 0xF2D000 },  //33
		new int[] { 8, 6, 4, 0, 1, 4, 1, 0xD81E1E, 0x202020, 0xF2D000, 0x1E4FD8 },  //34
		new int[] { 8, 6, 4, 2, 3, 4, 0, 0x2AA839, 0xF2F2F2, 0x202020, 0x2AA839 },  //35
		new int[] { 8, 6, 4, 0, 2, 4, 3, 0xF2F2F2, 0x202020, 0xD81E1E, 0x1E4FD8 },  //36
		new int[] { 8, 6, 4, 1, 0, 4, 0, 0x1E4FD8, 0xD81E1E, 0xF2F2F2, 0x2AA839 },  //37
		new int[] { 8, 6, 4, 0, 1, 4, 2, 0xF28C00, 0xF2F2F2, 0x202020, 0xF2D000 },  //38
		new int[] { 8, 6, 4, 3, 2, 4, 1, 0x202020, 0x2AA839, 0xF2F2F2, 0x8C1ED8 },  //39
		new int[] { 8, 6, 4, 0, 1, 4, 0, 0xC8C8C8, 0x1E4FD8, 0xD81E1E, 0x202020 },  //40
		new int[] { 8, 6, 4, 1, 2, 4, 2, 0xD81E1E, 0xD81E1E, 0x202020, 0xF2F2F2 },  //41
		new int[] { 8, 6, 4, 0, 3, 4, 1, 0xF2D000, 0x8C1ED8, 0x1E4FD8, 0xF2D000 },  //42
		new int[] { 6, 6, 3, 0, 2, 4, 0, 0xF2F2F2, 0xF28C00, 0x2AA839, 0x202020 }   //43
	};

	// Colour of each part by its index, for the default and the Ex1 look: M main colour, A second
	// colour, K black, S metal. Motorbike chassis: tank, side panels, frame, seat, front fender,
	// engine, fork, headlight housing. Bicycle chassis: frame, fork, seat, handlebar. Wheel parts:
	// rear rim, front rim, rear hub, front hub, rear brake disc, front brake disc. Pipe parts:
	// header, silencer, tip.
	private const string _DFT_CHASSIS = "MAKKMSSM";
	private const string _EX1_CHASSIS = "MAAKASKA";
	private const string _DFT_CHASSIS_BICYCLE = "MAKS";
	private const string _EX1_CHASSIS_BICYCLE = "AMKA";
	private const string _DFT_WHEELS = "KKSSSS";
	private const string _EX1_WHEELS = "AAKKSS";
	private const string _DFT_PIPES = "SSK";
	private const string _EX1_PIPES = "KKS";

	// colourable parts of each pipe model (a bike offers the first models of this list)
	private static readonly int[] arrPipePartsPerModel = new int[] { 2, 3, 3, 1 };

	// resting sorting orders: the pipe on the near side draws over the bike, on the far side under it
	private static readonly int[] arrChassisSortingOrders = new int[] { 14, 13, 10, 15, 16, 11, 12, 17 };
	private static readonly int[] arrWheelSortingOrders = new int[] { 5, 5, 7, 7, 6, 6 };
	private static readonly float[] arrWheelPartScales = new float[] { 1.0f, 1.0f, 0.4f, 0.4f, 0.7f, 0.7f };
	private const int _PIPE_NEAR_SORTING_ORDER = 30;
	private const int _PIPE_FAR_SORTING_ORDER = 1;

	private int chosenCarInd;
	private VehicleType vehicleType;
	private int[] currentRimInds = new int[2];
	private int currentPipeSide;
	private SpriteRenderer[] rimRends = new SpriteRenderer[2];
	private List<SpriteRenderer>[] listRendPipeSides;
	private GameObject[] pipeSides;

	/// <summary>
	/// Finds the parts of the bike in the scene and dresses them from this bike's saved choices
	/// (or its default look): which parts it has, their colours, rims, pipe model and pipe side.
	/// </summary>
	public virtual void InitCarColors(int chosenCarInd, VehicleType vehicleType)
	{
		this.chosenCarInd = chosenCarInd;
		this.vehicleType = vehicleType;
		int[] row = listInitColors[chosenCarInd];

		FindParts();

		this.howManyChassisParts = row[0];
		this.howManyWheelParts = row[1];

		int pipeModels = vehicleType == VehicleType.Bicycle ? 0 : row[2];
		// Without pipes one entry of 0 parts remains, so the paint menu's count reads stay in range.
		this.arrHowManyColorablePipeParts = new int[System.Math.Max(pipeModels, 1)];
		for (int i = 0; i < pipeModels; ++i)
			this.arrHowManyColorablePipeParts[i] = arrPipePartsPerModel[i];

		this.listSortingOrdersForPartsChassis = new List<int>(arrChassisSortingOrders);
		this.listSortingOrdersForPartsWheels = new List<int>(arrWheelSortingOrders);
		this.listTransformScalePartsWheels = new List<float>(arrWheelPartScales);

		for (int i = 0; i < MAX_CHASSIS_PARTS; ++i)
		{
			SpriteRenderer rend = this.listRendChassis[i];
			rend.gameObject.SetActive(i < this.howManyChassisParts);
			rend.sortingOrder = this.listSortingOrdersForPartsChassis[i];
			rend.transform.localScale = new Vector3(1.0f, 1.0f, rend.transform.localScale.z);
			if (i < this.howManyChassisParts)
				rend.color = LoadColor("Car" + chosenCarInd + "ChassisPart" + i, DftChassisColor(i, false));
		}

		for (int i = 0; i < MAX_WHEEL_PARTS; ++i)
		{
			SpriteRenderer rend = this.listRendWheels[i];
			float scale = this.listTransformScalePartsWheels[i];
			rend.gameObject.SetActive(i < this.howManyWheelParts);
			rend.sortingOrder = this.listSortingOrdersForPartsWheels[i];
			rend.transform.localScale = new Vector3(scale, scale, rend.transform.localScale.z);
			if (i < this.howManyWheelParts)
				rend.color = LoadColor("Car" + chosenCarInd + "WheelPart" + i, DftWheelColor(i, false));
		}

		// A saved rim or pipe past this bike's models (data changed) falls back to the default.
		for (int w = 0; w < 2; ++w)
		{
			int rim = PlayerPrefs.GetInt("Car" + chosenCarInd + RimKey(w), row[6]);
			this.currentRimInds[w] = rim >= 0 && rim < row[5] ? rim : row[6];
			ShowRim(w);
		}

		if (pipeModels > 0)
		{
			int pipe = PlayerPrefs.GetInt("Car" + chosenCarInd + "Pipe", row[3]);
			this.currentPipeInd = pipe >= 0 && pipe < pipeModels ? pipe : row[3];
			this.currentPipeSide = PlayerPrefs.GetInt("Car" + chosenCarInd + "PipeSide", 0) == 1 ? 1 : 0;
			for (int i = 0; i < MAX_PIPE_PARTS; ++i)
			{
				Color c = LoadColor("Car" + chosenCarInd + "PipePart" + i, DftPipeColor(i, false));
				this.listRendPipeSides[0][i].color = c;
				this.listRendPipeSides[1][i].color = c;
			}
		}
		else
		{
			this.currentPipeInd = 0;
			this.currentPipeSide = 0;
		}
		ShowPipe();
	}

	/// <summary>
	/// Recolours the part the paint menu has chosen, with the sliders' values: a chassis part, a
	/// wheel part or a part of the pipe, by the main part. Other main parts have no colour.
	/// </summary>
	public virtual void ChangeColor(int mainPartInd, int chassisPartInd, int wheelPartInd, int pipePartInd, float r, float g, float b)
	{
		SpriteRenderer rend = null;

		if (mainPartInd == _CHASSIS && chassisPartInd >= 0 && chassisPartInd < this.listRendChassis.Count)
			rend = this.listRendChassis[chassisPartInd];
		else if (mainPartInd == _WHEELS_COLORS && wheelPartInd >= 0 && wheelPartInd < this.listRendWheels.Count)
			rend = this.listRendWheels[wheelPartInd];
		else if (mainPartInd == _PIPES && pipePartInd >= 0 && pipePartInd < this.listRendPipes.Count)
			rend = this.listRendPipes[pipePartInd];

		if (rend != null)
			rend.color = new Color(r, g, b, rend.color.a);
	}

	/// <summary>Rim model of the rear (0) or front (1) wheel.</summary>
	public virtual int GetCurrentRimInd(int wheelInd)
	{
		return this.currentRimInds[wheelInd];
	}

	public virtual int GetCurrentPipeInd()
	{
		return this.currentPipeInd;
	}

	/// <summary>The previous rim model of the rear (0) or front (1) wheel, wrapping round; saved at once.</summary>
	public virtual void PrevRim(int wheelInd)
	{
		int rims = listInitColors[this.chosenCarInd][5];
		this.currentRimInds[wheelInd] = (this.currentRimInds[wheelInd] + rims - 1) % rims;
		ShowRim(wheelInd);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + RimKey(wheelInd), this.currentRimInds[wheelInd]);
	}

	public virtual void NextRim(int wheelInd)
	{
		int rims = listInitColors[this.chosenCarInd][5];
		this.currentRimInds[wheelInd] = (this.currentRimInds[wheelInd] + 1) % rims;
		ShowRim(wheelInd);
		PlayerPrefs.SetInt("Car" + this.chosenCarInd + RimKey(wheelInd), this.currentRimInds[wheelInd]);
	}

	/// <summary>The previous pipe model, wrapping round; its part colours stay. Saved at once.</summary>
	public virtual void PrevPipe(int chosenCarInd)
	{
		int models = PipeModels();
		if (models == 0)
			return;
		this.currentPipeInd = (this.currentPipeInd + models - 1) % models;
		ShowPipe();
		PlayerPrefs.SetInt("Car" + chosenCarInd + "Pipe", this.currentPipeInd);
	}

	public virtual void NextPipe(int chosenCarInd)
	{
		int models = PipeModels();
		if (models == 0)
			return;
		this.currentPipeInd = (this.currentPipeInd + 1) % models;
		ShowPipe();
		PlayerPrefs.SetInt("Car" + chosenCarInd + "Pipe", this.currentPipeInd);
	}

	/// <summary>
	/// Moves the pipe to the bike's other side: from the near side, drawn over the bike, to the far
	/// side, drawn under it, and back. Its colours go with it. Saved at once.
	/// </summary>
	public virtual void FlipPipeToOtherSide(int chosenCarInd)
	{
		if (PipeModels() == 0)
			return;
		SwitchPipeSide();
		ShowPipe();
		PlayerPrefs.SetInt("Car" + chosenCarInd + "PipeSide", this.currentPipeSide);
	}

	/// <summary>Puts every pipe part back at its resting sorting order, over or under the bike by the pipe's side.</summary>
	public virtual void setPipePartsSortingOrders(int chosenCarInd)
	{
		int first = this.currentPipeSide == 0 ? _PIPE_NEAR_SORTING_ORDER : _PIPE_FAR_SORTING_ORDER;
		for (int i = 0; i < this.listRendPipes.Count; ++i)
			this.listRendPipes[i].sortingOrder = first + i;
	}

	/// <summary>Every colour of the current bike back to its default look (saved by UpdatePlayerPrefs).</summary>
	public virtual void ResetAllColors()
	{
		SetAllColors(false);
	}

	/// <summary>Every colour of the current bike to its example look, Ex1 (saved by UpdatePlayerPrefs).</summary>
	public virtual void SetColorsToEx1()
	{
		SetAllColors(true);
	}

	public virtual void SetRimToDft(int chosenCarInd)
	{
		for (int w = 0; w < 2; ++w)
		{
			this.currentRimInds[w] = listInitColors[chosenCarInd][6];
			ShowRim(w);
			PlayerPrefs.SetInt("Car" + chosenCarInd + RimKey(w), this.currentRimInds[w]);
		}
	}

	/// <summary>The default pipe model, on the near side.</summary>
	public virtual void SetPipeToDft(int chosenCarInd)
	{
		SetPipe(chosenCarInd, listInitColors[chosenCarInd][3]);
	}

	/// <summary>The example look's pipe model, on the near side.</summary>
	public virtual void SetPipeToEx1(int chosenCarInd)
	{
		SetPipe(chosenCarInd, listInitColors[chosenCarInd][4]);
	}

	/// <summary>Saves the current bike's colours, rims, pipe model and pipe side under this bike's keys.</summary>
	public virtual void UpdatePlayerPrefs(int chosenCarInd)
	{
		for (int i = 0; i < this.howManyChassisParts; ++i)
			SaveColor("Car" + chosenCarInd + "ChassisPart" + i, this.listRendChassis[i].color);
		for (int i = 0; i < this.howManyWheelParts; ++i)
			SaveColor("Car" + chosenCarInd + "WheelPart" + i, this.listRendWheels[i].color);
		for (int w = 0; w < 2; ++w)
			PlayerPrefs.SetInt("Car" + chosenCarInd + RimKey(w), this.currentRimInds[w]);

		if (PipeModels() > 0)
		{
			for (int i = 0; i < MAX_PIPE_PARTS; ++i)
				SaveColor("Car" + chosenCarInd + "PipePart" + i, this.listRendPipes[i].color);
			PlayerPrefs.SetInt("Car" + chosenCarInd + "Pipe", this.currentPipeInd);
			PlayerPrefs.SetInt("Car" + chosenCarInd + "PipeSide", this.currentPipeSide);
		}
	}

	// ---- helpers

	/// <summary>
	/// The part holders are always active and found by name; the parts under them are found from
	/// the holders, so a part this bike hides is still found when the bike is dressed again.
	/// </summary>
	private void FindParts()
	{
		Transform chassis = GameObject.Find("BikeChassis").transform;
		this.listRendChassis = new List<SpriteRenderer>();
		for (int i = 0; i < MAX_CHASSIS_PARTS; ++i)
			this.listRendChassis.Add(chassis.Find("ChassisPart" + i).GetComponent<SpriteRenderer>());

		// rear rim, front rim, rear hub, front hub, rear disc, front disc
		Transform[] wheelSprites = new Transform[] {
			GameObject.Find("WheelRear").transform.Find("WheelRearSprites"),
			GameObject.Find("WheelFront").transform.Find("WheelFrontSprites") };
		this.listRendWheels = new List<SpriteRenderer>();
		for (int i = 0; i < MAX_WHEEL_PARTS; ++i)
		{
			Transform sprites = wheelSprites[i % 2];
			this.listRendWheels.Add(sprites.Find(sprites.name.Replace("Sprites", "Part") + (i / 2)).GetComponent<SpriteRenderer>());
		}
		this.rimRends[0] = this.listRendWheels[0];
		this.rimRends[1] = this.listRendWheels[1];

		Transform pipes = GameObject.Find("BikePipes").transform;
		this.pipeSides = new GameObject[2];
		this.listRendPipeSides = new List<SpriteRenderer>[2];
		string[] sides = new string[] { "PipeNearSide", "PipeFarSide" };
		for (int s = 0; s < 2; ++s)
		{
			Transform side = pipes.Find(sides[s]);
			this.pipeSides[s] = side.gameObject;
			this.listRendPipeSides[s] = new List<SpriteRenderer>();
			for (int i = 0; i < MAX_PIPE_PARTS; ++i)
				this.listRendPipeSides[s].Add(side.Find(sides[s] + "Part" + i).GetComponent<SpriteRenderer>());
		}
	}

	private int PipeModels()
	{
		return this.vehicleType == VehicleType.Bicycle ? 0 : listInitColors[this.chosenCarInd][2];
	}

	private void SetPipe(int chosenCarInd, int pipeInd)
	{
		if (PipeModels() == 0)
			return;
		if (this.currentPipeSide == 1)
			SwitchPipeSide();
		this.currentPipeInd = pipeInd;
		ShowPipe();
		PlayerPrefs.SetInt("Car" + chosenCarInd + "Pipe", this.currentPipeInd);
		PlayerPrefs.SetInt("Car" + chosenCarInd + "PipeSide", this.currentPipeSide);
	}

	/// <summary>The pipe's colours go to the other side's parts, which become the current ones.</summary>
	private void SwitchPipeSide()
	{
		List<SpriteRenderer> from = this.listRendPipeSides[this.currentPipeSide];
		List<SpriteRenderer> to = this.listRendPipeSides[1 - this.currentPipeSide];
		for (int i = 0; i < MAX_PIPE_PARTS; ++i)
		{
			to[i].color = from[i].color;
			// a part left popped bigger by the paint menu comes back to rest on the hidden side
			from[i].transform.localScale = new Vector3(1.0f, 1.0f, from[i].transform.localScale.z);
		}
		this.currentPipeSide = 1 - this.currentPipeSide;
	}

	private static string RimKey(int wheelInd)
	{
		return wheelInd == 0 ? "RearRim" : "FrontRim";
	}

	private void ShowRim(int wheelInd)
	{
		this.rimRends[wheelInd].sprite = Resources.Load("Rims/Rim" + this.currentRimInds[wheelInd], typeof(Sprite)) as Sprite;
	}

	/// <summary>
	/// Shows the current pipe model on its side with as many parts as the model has; the other side
	/// is hidden. listRendPipes follows the shown side.
	/// </summary>
	private void ShowPipe()
	{
		int models = PipeModels();
		this.listRendPipes = this.listRendPipeSides[this.currentPipeSide];
		for (int s = 0; s < 2; ++s)
			this.pipeSides[s].SetActive(models > 0 && s == this.currentPipeSide);
		if (models == 0)
			return;

		for (int i = 0; i < MAX_PIPE_PARTS; ++i)
		{
			SpriteRenderer rend = this.listRendPipes[i];
			rend.gameObject.SetActive(i < this.arrHowManyColorablePipeParts[this.currentPipeInd]);
			rend.sprite = Resources.Load("Pipes/Pipe" + this.currentPipeInd + "Part" + i, typeof(Sprite)) as Sprite;
		}
		setPipePartsSortingOrders(this.chosenCarInd);
	}

	private void SetAllColors(bool ex1)
	{
		for (int i = 0; i < this.howManyChassisParts; ++i)
			this.listRendChassis[i].color = DftChassisColor(i, ex1);
		for (int i = 0; i < this.howManyWheelParts; ++i)
			this.listRendWheels[i].color = DftWheelColor(i, ex1);
		if (PipeModels() > 0)
			for (int i = 0; i < MAX_PIPE_PARTS; ++i)
			{
				this.listRendPipeSides[0][i].color = DftPipeColor(i, ex1);
				this.listRendPipeSides[1][i].color = DftPipeColor(i, ex1);
			}
	}

	private Color DftChassisColor(int partInd, bool ex1)
	{
		string codes = this.vehicleType == VehicleType.Bicycle ? (ex1 ? _EX1_CHASSIS_BICYCLE : _DFT_CHASSIS_BICYCLE) : (ex1 ? _EX1_CHASSIS : _DFT_CHASSIS);
		return ColorOf(codes[partInd % codes.Length], ex1);
	}

	private Color DftWheelColor(int partInd, bool ex1)
	{
		return ColorOf((ex1 ? _EX1_WHEELS : _DFT_WHEELS)[partInd], ex1);
	}

	private Color DftPipeColor(int partInd, bool ex1)
	{
		return ColorOf((ex1 ? _EX1_PIPES : _DFT_PIPES)[partInd], ex1);
	}

	private Color ColorOf(char code, bool ex1)
	{
		int[] row = listInitColors[this.chosenCarInd];
		int rgb = code == 'M' ? row[ex1 ? 9 : 7] : code == 'A' ? row[ex1 ? 10 : 8] : code == 'K' ? 0x1A1A1A : 0xB4B4B4;
		return new Color(((rgb >> 16) & 0xFF) / 255.0f, ((rgb >> 8) & 0xFF) / 255.0f, (rgb & 0xFF) / 255.0f, 1.0f);
	}

	private static Color LoadColor(string key, Color dft)
	{
		return new Color(PlayerPrefs.GetFloat(key + "R", dft.r), PlayerPrefs.GetFloat(key + "G", dft.g), PlayerPrefs.GetFloat(key + "B", dft.b), 1.0f);
	}

	private static void SaveColor(string key, Color c)
	{
		PlayerPrefs.SetFloat(key + "R", c.r);
		PlayerPrefs.SetFloat(key + "G", c.g);
		PlayerPrefs.SetFloat(key + "B", c.b);
	}
}
