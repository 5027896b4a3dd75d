using UnityEngine;

/// <summary>
/// Colour menu of the passenger in the bike builder; MenuBuildBike keeps a reference to it and calls nothing.
/// </summary>
[System.Serializable]
public class PassengerColorMenuScript : MonoBehaviour
{
}
