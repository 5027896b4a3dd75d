/*
 * Keeps the car's kipinoi flag true while this trigger touches any of the four ground or track
 * layers and clears it on exit, staying idle in scenes without a lap time manager.
 */
using System;
using UnityEngine;

[Serializable]
public class SparkleSpotScript : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	private CarScript scriptForCar;
	public bool onMenu;

	public virtual void Awake()
	{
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
		// Read once, after Awake has found the manager.
		scriptForCar = lapTimeManager.carScript;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (onMenu)
		{
			return;
		}
		if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject)
		{
			scriptForCar.kipinoi = true;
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
			// Set again every physics step of a contact, so the flag returns after another
			// collider's exit cleared it.
			scriptForCar.kipinoi = true;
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
			// Cleared even when another ground collider is still touching; with two overlapping,
			// leaving one clears it until the next Stay.
			scriptForCar.kipinoi = false;
		}
	}

	public virtual void Main()
	{
	}
}
