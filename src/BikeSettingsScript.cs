using UnityEngine;

// SKELETON: signatures only, the behaviour is being written.
[System.Serializable]
public class BikeSettingsScript : MonoBehaviour
{
	public int maxWheelSizeParts;
	public int maxSuspParts;
	public float wheelSizeMultp;
	public float currSuspSettingRear;

	public virtual void InitCarSettingsMenu(int chosenCarInd, VehicleType vehicleType) { }
	public virtual void InitCarSettingsTrack(int chosenCarInd) { }
	public virtual int GetCurrentWheelSize(int partInd) { return 0; }
	public virtual int GetCurrentSuspInd(int partInd) { return 0; }
	public virtual void PrevWheelSize(int chosenCarInd, int partInd) { }
	public virtual void NextWheelSize(int chosenCarInd, int partInd) { }
	public virtual void PrevSusp(int chosenCarInd, int partInd) { }
	public virtual void NextSusp(int chosenCarInd, int partInd) { }
	public virtual void SetWheelSizeToDft(int chosenCarInd) { }
	public virtual void SetSuspToDft(int chosenCarInd) { }
}
