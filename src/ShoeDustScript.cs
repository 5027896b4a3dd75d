/*
 * Switches shoe dust particle emitters on the rider's feet on and off while this trigger touches
 * the ground. Awake looks for the lap time manager; when it is absent, onMenu makes every later
 * callback return at once. Start caches the car script, picks the emitters for the vehicle type
 * and sets parentBikerPosInd from this object's name. The trigger callbacks turn the matching
 * emitter on above a speed limit and off below it or on exit, and FixedUpdate stops a running
 * emitter when a short downward raycast finds nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ShoeDustScript : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	private CarScript scriptForCar;
	private float velXLimit;
	private CapsuleCollider thisCollider;
	private RaycastHit hit;
	private Vector3 colliderCenterPoint;
	private float dist;
	/// <summary>
	/// Stays 0 when the object name matches none of the expected spot names, and then no branch
	/// below touches any emitter.
	/// </summary>
	private int parentBikerPosInd;
	/// <summary>
	/// A bicycle looks up only shoeDustPE4 and a motorbike only shoeDustPE and shoeDustPE6; the
	/// vehicle type checks below keep the unassigned ones from being used.
	/// </summary>
	private ParticleEmitter shoeDustPE4;
	private ParticleEmitter shoeDustPE;
	private ParticleEmitter shoeDustPE6;

	public bool onMenu;

	public virtual void Awake()
	{
		// No object named LapTimeManager means a menu scene, so the component stays idle.
		GameObject left = GameObject.Find("LapTimeManager");
		if (left == null)
		{
			onMenu = true;
		}
		else
		{
			lapTimeManager = (LapTimeManagerScript)left.GetComponent(typeof(LapTimeManagerScript));
		}
	}

	// Use this for initialization
	public virtual void Start()
	{
		if (onMenu)
		{
			return;
		}
		// Start runs after every Awake, so lapTimeManager is already found here; the car script is
		// read once and kept.
		scriptForCar = lapTimeManager.carScript;
		velXLimit = 7.5f;
		// The cast throws if the attached collider is not a capsule; FixedUpdate needs its center.
		thisCollider = (CapsuleCollider)collider;
		if (scriptForCar.vehicleType == VehicleType.Bicycle)
		{
			shoeDustPE4 = (ParticleEmitter)scriptForCar.transform.Find("BikerPos4/Shin1/ShoeDustPE4").GetComponent(typeof(ParticleEmitter));
			// On a bicycle only an object named ShoeDustSpot4 gets an index, so other spots do
			// nothing.
			if (thisCollider.gameObject.name == "ShoeDustSpot4")
			{
				parentBikerPosInd = 4;
			}
		}
		else if (scriptForCar.vehicleType == VehicleType.Motorbike)
		{
			shoeDustPE = (ParticleEmitter)scriptForCar.transform.Find("BikerPos4/Shin2/ShoeDustPE").GetComponent(typeof(ParticleEmitter));
			shoeDustPE6 = (ParticleEmitter)scriptForCar.transform.Find("BikerPos6/Shin1/ShoeDustPE6").GetComponent(typeof(ParticleEmitter));
			// The object name decides the emitter: ShoeDustSpot drives shoeDustPE and
			// ShoeDustSpot6 drives shoeDustPE6.
			if (thisCollider.gameObject.name == "ShoeDustSpot")
			{
				parentBikerPosInd = 4;
			}
			else if (thisCollider.gameObject.name == "ShoeDustSpot6")
			{
				parentBikerPosInd = 6;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (onMenu)
		{
			return;
		}
		// Only contacts on the four ground and track layers held by the lap time manager count.
		if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject)
		{
			// Too slow to start dust on contact; OnTriggerStay starts it later if speed rises
			// while still touching.
			if (scriptForCar.velocity.x <= velXLimit)
			{
				return;
			}
			if (scriptForCar.vehicleType == VehicleType.Bicycle)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE4.emit = true;
				}
			}
			else if (scriptForCar.vehicleType == VehicleType.Motorbike)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE.emit = true;
				}
				else if (parentBikerPosInd == 6)
				{
					shoeDustPE6.emit = true;
				}
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (onMenu)
		{
			return;
		}
		if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject)
		{
			// Re-checked every physics step of the contact, so emission follows speed: an x
			// velocity of 8 turns the emitter on and 7.5 turns it off.
			if (scriptForCar.velocity.x <= velXLimit)
			{
				if (scriptForCar.vehicleType == VehicleType.Bicycle)
				{
					if (parentBikerPosInd == 4)
					{
						shoeDustPE4.emit = false;
					}
				}
				else if (scriptForCar.vehicleType == VehicleType.Motorbike)
				{
					if (parentBikerPosInd == 4)
					{
						shoeDustPE.emit = false;
					}
					else if (parentBikerPosInd == 6)
					{
						shoeDustPE6.emit = false;
					}
				}
			}
			else if (scriptForCar.vehicleType == VehicleType.Bicycle)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE4.emit = true;
				}
			}
			else if (scriptForCar.vehicleType == VehicleType.Motorbike)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE.emit = true;
				}
				else if (parentBikerPosInd == 6)
				{
					shoeDustPE6.emit = true;
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (onMenu)
		{
			return;
		}
		if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject)
		{
			if (scriptForCar.vehicleType == VehicleType.Bicycle)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE4.emit = false;
				}
			}
			else if (scriptForCar.vehicleType == VehicleType.Motorbike)
			{
				if (parentBikerPosInd == 4)
				{
					shoeDustPE.emit = false;
				}
				else if (parentBikerPosInd == 6)
				{
					shoeDustPE6.emit = false;
				}
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (onMenu)
		{
			return;
		}
		dist = 0.75f;
		if (scriptForCar.vehicleType == VehicleType.Bicycle)
		{
			if (parentBikerPosInd == 4)
			{
				if (shoeDustPE4.emit)
				{
					// The collider center in world space is cast 0.75 straight down with no layer
					// mask, so any collider in reach keeps the dust on, and an empty result stops
					// it even without a trigger exit.
					colliderCenterPoint = thisCollider.transform.TransformPoint(thisCollider.center);
					if (!Physics.Raycast(colliderCenterPoint, -Vector3.up, out hit, dist))
					{
						shoeDustPE4.emit = false;
					}
				}
			}
		}
		else if (scriptForCar.vehicleType == VehicleType.Motorbike)
		{
			if (parentBikerPosInd == 4)
			{
				if (shoeDustPE.emit)
				{
					colliderCenterPoint = thisCollider.transform.TransformPoint(thisCollider.center);
					if (!Physics.Raycast(colliderCenterPoint, -Vector3.up, out hit, dist))
					{
						shoeDustPE.emit = false;
					}
				}
			}
			else if (parentBikerPosInd == 6)
			{
				if (shoeDustPE6.emit)
				{
					colliderCenterPoint = thisCollider.transform.TransformPoint(thisCollider.center);
					if (!Physics.Raycast(colliderCenterPoint, -Vector3.up, out hit, dist))
					{
						shoeDustPE6.emit = false;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
