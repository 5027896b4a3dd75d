using UnityEngine;

// SKELETON: signatures only, the behaviour is being written.
[System.Serializable]
public class BikeMirrorScript : MonoBehaviour
{
	public int[] arrMirrorRemovedDft;

	public virtual void InitMirrorMenu(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void InitMirrorTrack(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void Remove() { }
	public virtual void Return() { }
	public virtual void SetToDftOrEx1(int chosenCarInd, VehicleType vehicleType) { }
}
