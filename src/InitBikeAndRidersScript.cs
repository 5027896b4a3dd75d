/*
 * Holds inspector references to the bike's colour, tail, mirror and headlight scripts. It also
 * holds one track script per outfit piece for both driver and passenger, plus the two ragdolls.
 * Its only method, Main, is empty, so the component does nothing with these references itself.
 */
using UnityEngine;

[System.Serializable]
public class InitBikeAndRidersScript : MonoBehaviour
{
	public BikeColorScript bikeColorScript;
	public BikeTailScript bikeTailScript;
	public BikeMirrorScript bikeMirrorScript;
	public BikeHeadlightScript bikeHeadlightScript;
	
	/// <summary>
	/// The driver's set is a helmet, four pieces for riding without a helmet (head, hair, hat,
	/// glasses), and four body pieces (upper, lower, socks, shoes).
	/// </summary>
	public DriverHelmetTrack driverHelmetTrack;
	public DriverNoHelmetHeadTrack driverNoHelmetHeadTrack;
	public DriverNoHelmetHairTrack driverNoHelmetHairTrack;
	public DriverNoHelmetHatTrack driverNoHelmetHatTrack;
	public DriverNoHelmetGlassesTrack driverNoHelmetGlassesTrack;
	public DriverBodyUpperTrack driverBodyUpperTrack;
	public DriverBodyLowerTrack driverBodyLowerTrack;
	public DriverBodySocksTrack driverBodySocksTrack;
	public DriverBodyShoesTrack driverBodyShoesTrack;

	/// <summary>
	/// Mirrors the driver's set piece for piece, so a change to one list usually needs the same
	/// change to the other.
	/// </summary>
	public PassengerHelmetTrack passengerHelmetTrack;
	public PassengerNoHelmetHeadTrack passengerNoHelmetHeadTrack;
	public PassengerNoHelmetHairTrack passengerNoHelmetHairTrack;
	public PassengerNoHelmetHatTrack passengerNoHelmetHatTrack;
	public PassengerNoHelmetGlassesTrack passengerNoHelmetGlassesTrack;
	public PassengerBodyUpperTrack passengerBodyUpperTrack;
	public PassengerBodyLowerTrack passengerBodyLowerTrack;
	public PassengerBodySocksTrack passengerBodySocksTrack;
	public PassengerBodyShoesTrack passengerBodyShoesTrack;

	public RagdollDriver ragdollDriver;	//	Inside the Driver
	public RagdollPassenger ragdollPassenger;	//	Inside the Passenger

	public virtual void Main ()
	{
	}
}
