/*
 * In Awake, loads saved selections from PlayerPrefs. A heads value of zero counts as unset and is
 * loaded with a default of 1. The track and car indices load with a default of 0 unless their
 * isSet flags are already true, and the flags are then set so each value loads only once.
 */
using UnityEngine;

[System.Serializable]
public class FirstScript : MonoBehaviour
{
	public int heads;
	public int chosenTrackInd;
	public int chosenCarInd;
	public bool isSetTrack;
	public bool isSetCar;
	public bool isSetHead;
	public bool isSetBody;
	public bool isSetPassengerHead;
	public bool isSetPassengerBody;

	public virtual void Awake ()
	{
		if (heads == 0)
			heads = PlayerPrefs.GetInt("Heads", 1);

		if (!isSetTrack)
		{
			isSetTrack = true;
			
			chosenTrackInd = PlayerPrefs.GetInt("ChosenTrack", 0);
		}
		
		if (!isSetCar)
		{
			isSetCar = true;

			chosenCarInd = PlayerPrefs.GetInt("ChosenCar", 0);
		}
	}

	public virtual void Main ()
	{
	}
}
