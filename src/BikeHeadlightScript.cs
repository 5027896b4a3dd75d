using UnityEngine;
using System.Collections.Generic;

// SKELETON: signatures only, the behaviour is being written.
[System.Serializable]
public class BikeHeadlightScript : MonoBehaviour
{
	public bool hasVisibleFrontLight;
	public int isRemoved;
	public int isTurnedOn;
	public List<int> listFrontLightColorParts;

	public virtual void InitHeadlightMenu(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void InitFrontLightTrack(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void Remove() { }
	public virtual void Return() { }
	public virtual void SetToDftOrEx1(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void TurnOn() { }
	public virtual void TurnOff() { }
}
