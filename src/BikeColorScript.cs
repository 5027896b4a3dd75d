using UnityEngine;
using System.Collections.Generic;

// SKELETON: signatures only, the behaviour is being written.
[System.Serializable]
public class BikeColorScript : MonoBehaviour
{
	public List<SpriteRenderer> listRendChassis;
	public List<SpriteRenderer> listRendWheels;
	public List<SpriteRenderer> listRendPipes;
	public List<int> listSortingOrdersForPartsChassis;
	public List<int> listSortingOrdersForPartsWheels;
	public List<float> listTransformScalePartsWheels;
	public int howManyChassisParts;
	public int howManyWheelParts;
	public int[] arrHowManyColorablePipeParts;
	public int currentPipeInd;

	public virtual void InitCarColors(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void ChangeColor(int mainPartInd, int chassisPartInd, int wheelPartInd, int pipePartInd, float r, float g, float b) { }
	public virtual int GetCurrentRimInd(int wheelInd) { return 0; }
	public virtual int GetCurrentPipeInd() { return 0; }
	public virtual void PrevRim(int wheelInd) { }
	public virtual void NextRim(int wheelInd) { }
	public virtual void PrevPipe(int chosenCarInd) { }
	public virtual void NextPipe(int chosenCarInd) { }
	public virtual void FlipPipeToOtherSide(int chosenCarInd) { }
	public virtual void setPipePartsSortingOrders(int chosenCarInd) { }
	public virtual void ResetAllColors() { }
	public virtual void SetColorsToEx1() { }
	public virtual void SetRimToDft(int chosenCarInd) { }
	public virtual void SetPipeToDft(int chosenCarInd) { }
	public virtual void SetPipeToEx1(int chosenCarInd) { }
	public virtual void UpdatePlayerPrefs(int chosenCarInd) { }
}
