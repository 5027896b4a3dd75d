/*
 * Turns the rider colliders' contact with the ground or track objects into a crash: the rider's
 * posed model is swapped for a ragdoll at the same spot, the camera follows it and the car script
 * ends the game. Awake looks up the scene's LapTimeManager and Start caches the car script and a
 * scream AudioSource from it, so Start relies on Awake having run. The body, head and shin
 * components share the LapTimeManager's driverDropped and passengerDropped flags, so only the
 * first crash for each rider moves the camera and calls EndGame. The remaining classes hold
 * references for the chassis, lights, winter dirt particles and drag bar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Only holds a serialized list of chassis objects filled in the inspector; nothing in this class
/// reads or changes it.
/// </summary>
[Serializable]
public class ChassisScript : MonoBehaviour
{
	public List<GameObject> listChassis;
	public virtual void  Main (){}
}

/// <summary>
/// Body collider of one rider; bikerType selects whether it ends the ride for the driver or the
/// passenger.
/// </summary>
[Serializable]
public class ColliderBodyScript : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	/// <summary>
	/// Per-component guard, so one collider reacts at most once; the body and head each keep their
	/// own copy, and only the shared flags on the LapTimeManager coordinate them.
	/// </summary>
	public bool gameEnd;
	private CarScript scriptForCar;
	private Transform bikerTf;
	private GameObject bikerGO;
	private Transform bikerRagdollTf;
	private GameObject bikerRagdollGO;
	private Transform passengerTf;
	private GameObject passengerGO;
	private Transform passengerRagdollTf;
	private GameObject passengerRagdollGO;
	public BikerType bikerType;
	/// <summary>
	/// Assigned in Start for the values 0 and 1 of the gender preference; for any other stored
	/// value it keeps whatever the inspector set.
	/// </summary>
	public AudioSource arghAS;
	/// <summary>
	/// Set in Awake when no LapTimeManager exists in the scene; every later callback then returns
	/// at once, so the component does nothing there.
	/// </summary>
	public bool onMenu;
	
	/// <summary>
	/// GameObject.Find only sees active objects, so an inactive LapTimeManager also puts this
	/// component in menu mode.
	/// </summary>
	public virtual void  Awake (){
		var lapTimeManagerGO = GameObject.Find("LapTimeManager");
		if (lapTimeManagerGO == null) {
			onMenu = true;
		}
		else {
			lapTimeManager = lapTimeManagerGO.GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;
		}
	}
	
	/// <summary>
	/// Runs after every Awake, so lapTimeManager is already set. Reads the rider objects and
	/// ragdolls from the car script that the LapTimeManager holds, which must be assigned by then.
	/// </summary>
	public virtual void  Start (){
		if (onMenu)
		return;
		scriptForCar = lapTimeManager.carScript;
		if (this.bikerType == BikerType.Driver) {
			bikerTf = lapTimeManager.riderPositions.bikerPosGOCurr.transform;
			bikerGO = lapTimeManager.riderPositions.bikerPosGOCurr;
			bikerRagdollTf = scriptForCar.bikerRagdoll.transform;
			bikerRagdollGO = scriptForCar.bikerRagdoll;
			// A missing key reads as 0. A value of 0 takes the sixth child of the main camera's
			// second child, and 1 takes the fifth, so the camera hierarchy must keep that order.
			if (PlayerPrefs.GetInt("MaleOrFemaleDriver", 0) == 0) {
				arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(5).GetComponent(typeof(AudioSource)) as AudioSource);
			}
			else {
				if (PlayerPrefs.GetInt("MaleOrFemaleDriver", 0) == 1) {
					arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(4).GetComponent(typeof(AudioSource)) as AudioSource);
				}
			}
		}
		else {
			if (this.bikerType == BikerType.Passenger) {
				passengerTf = lapTimeManager.riderPositions.passengerPosGOCurr.transform;
				passengerGO = lapTimeManager.riderPositions.passengerPosGOCurr;
				passengerRagdollTf = scriptForCar.passengerRagdoll.transform;
				passengerRagdollGO = scriptForCar.passengerRagdoll;
				if (PlayerPrefs.GetInt("MaleOrFemalePassenger", 0) == 0) {
					arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(5).GetComponent(typeof(AudioSource)) as AudioSource);
				}
				else {
					if (PlayerPrefs.GetInt("MaleOrFemalePassenger", 0) == 1) {
						arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(4).GetComponent(typeof(AudioSource)) as AudioSource);
					}
				}
			}
		}
	}

	/// <summary>
	/// Any trigger contact lands here, but only the four layers held by the LapTimeManager count as
	/// a crash.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (onMenu)
		return;
		Vector3 pos = default(Vector3);
		Quaternion rot = default(Quaternion);
		float newpY = default(float);
		Vector3 pos2 = default(Vector3);
		float newpY2 = default(float);
		Vector3 pos3 = default(Vector3);
		Vector3 pos4 = default(Vector3);
		if (this.bikerType == BikerType.Driver) {
			if (!gameEnd) {
				// Layer numbers come from the LapTimeManager, so touching any other layer, such as
				// the bike itself, leaves the rider seated.
				if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject) {
					gameEnd = true;
					pos = lapTimeManager.riderPositions.bikerPosGOCurr.transform.position;
					rot = lapTimeManager.riderPositions.bikerPosGOCurr.transform.rotation;
					// The posed rider is hidden before the ragdoll is shown, so the two never
					// appear at the same time.
					lapTimeManager.riderPositions.bikerPosGOCurr.SetActive(false);
					scriptForCar.bikerRagdoll.SetActive(true);
					// Unparenting stops the ragdoll from moving with the bike once it is free.
					scriptForCar.bikerRagdoll.transform.parent = null;
					scriptForCar.bikerRagdoll.transform.position = pos;
					// The ragdoll is lifted 0.3 units above the rider's pose so it does not start
					// inside the ground; a rider at y = 1.2 gives a ragdoll at y = 1.5.
					newpY = scriptForCar.bikerRagdoll.transform.position.y + 0.3f;
					pos2 = scriptForCar.bikerRagdoll.transform.position;
					pos2.y = newpY;
					scriptForCar.bikerRagdoll.transform.position = pos2;
					scriptForCar.bikerRagdoll.transform.rotation = rot;
					// Only the first crash of this rider retargets the camera and calls EndGame; a
					// later collider still moves the ragdoll but skips both.
					if (!lapTimeManager.driverDropped) {
						lapTimeManager.scriptForCamera.target = scriptForCar.bikerRagdoll.transform;
						scriptForCar.EndGame();
					}
					// Plays only when the touch manager's sfx switch is on, and it plays for every
					// component that trips, so the body and head can each play it once.
					if (lapTimeManager.touchManager2.sfx) arghAS.PlayOneShot(arghAS.clip);
					// Set after the check above, so the component that trips first is the one that
					// calls EndGame.
					lapTimeManager.driverDropped = true;
				}
			}
		}
		else {
			// Passenger branch, with the same steps as the driver's but using the passenger pose,
			// ragdoll and passengerDropped.
			if (this.bikerType == BikerType.Passenger) {
				if (!gameEnd) {
					if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject) {
						gameEnd = true;
						pos3 = lapTimeManager.riderPositions.passengerPosGOCurr.transform.position;
						rot = lapTimeManager.riderPositions.passengerPosGOCurr.transform.rotation;
						lapTimeManager.riderPositions.passengerPosGOCurr.SetActive(false);
						scriptForCar.passengerRagdoll.SetActive(true);
						scriptForCar.passengerRagdoll.transform.parent = null;
						scriptForCar.passengerRagdoll.transform.position = pos3;
						newpY2 = scriptForCar.passengerRagdoll.transform.position.y + 0.3f;
						pos4 = scriptForCar.passengerRagdoll.transform.position;
						pos4.y = newpY2;
						scriptForCar.passengerRagdoll.transform.position = pos4;
						scriptForCar.passengerRagdoll.transform.rotation = rot;
						// Calls EndGame on its own, even if the driver is still seated.
						if (!lapTimeManager.passengerDropped) {
							lapTimeManager.scriptForCamera.target = scriptForCar.passengerRagdoll.transform;
							scriptForCar.EndGame();
						}
						if (lapTimeManager.touchManager2.sfx) arghAS.PlayOneShot(arghAS.clip);
						lapTimeManager.passengerDropped = true;
					}
				}
			}
		}
	}
	public virtual void  Main (){}
}

/// <summary>
/// Head collider with the same setup and crash handling as the body; it also adds an Update that
/// makes the passenger fall when the driver does.
/// </summary>
[Serializable]
public class ColliderHeadScript : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	public bool gameEnd;
	private CarScript scriptForCar;
	private Transform bikerTf;
	private GameObject bikerGO;
	private Transform bikerRagdollTf;
	private GameObject bikerRagdollGO;
	private Transform passengerTf;
	private GameObject passengerGO;
	private Transform passengerRagdollTf;
	private GameObject passengerRagdollGO;
	public BikerType bikerType;
	public AudioSource arghAS;
	public bool onMenu;
	
	public virtual void  Awake (){
		var lapTimeManagerGO = GameObject.Find("LapTimeManager");
		if (lapTimeManagerGO == null) {
			onMenu = true;
		}
		else {
			lapTimeManager = lapTimeManagerGO.GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;
		}
	}

	public virtual void  Start (){
		if (onMenu)
		return;
		scriptForCar = lapTimeManager.carScript;
		if (this.bikerType == BikerType.Driver) {
			bikerTf = lapTimeManager.riderPositions.bikerPosGOCurr.transform;
			bikerGO = lapTimeManager.riderPositions.bikerPosGOCurr;
			bikerRagdollTf = scriptForCar.bikerRagdoll.transform;
			bikerRagdollGO = scriptForCar.bikerRagdoll;
			if (PlayerPrefs.GetInt("MaleOrFemaleDriver", 0) == 0) {
				arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(5).GetComponent(typeof(AudioSource)) as AudioSource);
			}
			else {
				if (PlayerPrefs.GetInt("MaleOrFemaleDriver", 0) == 1) {
					arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(4).GetComponent(typeof(AudioSource)) as AudioSource);
				}
			}
		}
		else {
			if (this.bikerType == BikerType.Passenger) {
				passengerTf = lapTimeManager.riderPositions.passengerPosGOCurr.transform;
				passengerGO = lapTimeManager.riderPositions.passengerPosGOCurr;
				passengerRagdollTf = scriptForCar.passengerRagdoll.transform;
				passengerRagdollGO = scriptForCar.passengerRagdoll;
				if (PlayerPrefs.GetInt("MaleOrFemalePassenger", 0) == 0) {
					arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(5).GetComponent(typeof(AudioSource)) as AudioSource);
				}
				else {
					if (PlayerPrefs.GetInt("MaleOrFemalePassenger", 0) == 1) {
						arghAS = ((Camera.main.GetComponent(typeof(Transform)) as Transform).GetChild(1).GetChild(4).GetComponent(typeof(AudioSource)) as AudioSource);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Polled every frame. Only a passenger head acts here, and it stops for good once
	/// passengerDropped is set.
	/// </summary>
	public virtual void  Update (){
		if (onMenu)
		return;
		if (this.bikerType == BikerType.Passenger) {
			if (lapTimeManager.passengerDropped) return;
			// When the driver has crashed and this passenger has not, the passenger ragdoll is
			// dropped in the same way. No camera change, no EndGame and no scream follow, since
			// the driver's crash already did those.
			if (!gameEnd && lapTimeManager.driverDropped) {
				Vector3 pos = default(Vector3);
				Quaternion rot = default(Quaternion);
				gameEnd = true;
				pos = lapTimeManager.riderPositions.passengerPosGOCurr.transform.position;
				rot = lapTimeManager.riderPositions.passengerPosGOCurr.transform.rotation;
				lapTimeManager.riderPositions.passengerPosGOCurr.SetActive(false);
				scriptForCar.passengerRagdoll.SetActive(true);
				scriptForCar.passengerRagdoll.transform.parent = null;
				scriptForCar.passengerRagdoll.transform.position = pos;
				// Uses the same 0.3 unit lift as a crash on contact.
				float newpY = scriptForCar.passengerRagdoll.transform.position.y + 0.3f;
				Vector3 pos2 = scriptForCar.passengerRagdoll.transform.position;
				pos2.y = newpY;
				scriptForCar.passengerRagdoll.transform.position = pos2;
				scriptForCar.passengerRagdoll.transform.rotation = rot;
				// Setting the shared flag stops the passenger body and head from calling EndGame
				// or moving the camera later.
				lapTimeManager.passengerDropped = true;
			}
		}
	}
	
	/// <summary>
	/// Identical to the body's handler; a head and a body on the same rider each react once,
	/// through their own gameEnd.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (onMenu)
		return;
		Vector3 pos = default(Vector3);
		Quaternion rot = default(Quaternion);
		float newpY = default(float);
		Vector3 pos2 = default(Vector3);
		float newpY2 = default(float);
		Vector3 pos3 = default(Vector3);
		Vector3 pos4 = default(Vector3);
		if (this.bikerType == BikerType.Driver) {
			if (!gameEnd) {
				if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject) {
					gameEnd = true;
					pos = lapTimeManager.riderPositions.bikerPosGOCurr.transform.position;
					rot = lapTimeManager.riderPositions.bikerPosGOCurr.transform.rotation;
					lapTimeManager.riderPositions.bikerPosGOCurr.SetActive(false);
					scriptForCar.bikerRagdoll.SetActive(true);
					scriptForCar.bikerRagdoll.transform.parent = null;
					scriptForCar.bikerRagdoll.transform.position = pos;
					newpY = scriptForCar.bikerRagdoll.transform.position.y + 0.3f;
					pos2 = scriptForCar.bikerRagdoll.transform.position;
					pos2.y = newpY;
					scriptForCar.bikerRagdoll.transform.position = pos2;
					scriptForCar.bikerRagdoll.transform.rotation = rot;
					if (!lapTimeManager.driverDropped) {
						lapTimeManager.scriptForCamera.target = scriptForCar.bikerRagdoll.transform;
						scriptForCar.EndGame();
					}
					if (lapTimeManager.touchManager2.sfx) arghAS.PlayOneShot(arghAS.clip);
					lapTimeManager.driverDropped = true;
				}
			}
		}
		else {
			if (this.bikerType == BikerType.Passenger) {
				if (!gameEnd) {
					if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject) {
						gameEnd = true;
						pos3 = lapTimeManager.riderPositions.passengerPosGOCurr.transform.position;
						rot = lapTimeManager.riderPositions.passengerPosGOCurr.transform.rotation;
						lapTimeManager.riderPositions.passengerPosGOCurr.SetActive(false);
						scriptForCar.passengerRagdoll.SetActive(true);
						scriptForCar.passengerRagdoll.transform.parent = null;
						scriptForCar.passengerRagdoll.transform.position = pos3;
						newpY2 = scriptForCar.passengerRagdoll.transform.position.y + 0.3f;
						pos4 = scriptForCar.passengerRagdoll.transform.position;
						pos4.y = newpY2;
						scriptForCar.passengerRagdoll.transform.position = pos4;
						scriptForCar.passengerRagdoll.transform.rotation = rot;
						if (!lapTimeManager.passengerDropped) {
							lapTimeManager.scriptForCamera.target = scriptForCar.passengerRagdoll.transform;
							scriptForCar.EndGame();
						}
						if (lapTimeManager.touchManager2.sfx) arghAS.PlayOneShot(arghAS.clip);
						lapTimeManager.passengerDropped = true;
					}
				}
			}
		}
	}
	public virtual void  Main (){}
}

/// <summary>
/// Shin collider for the driver only: every callback branches on Driver, so a component set to
/// Passenger does nothing.
/// </summary>
[Serializable]
public class ColliderShin1Script : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	public bool gameEnd;
	private CarScript scriptForCar;
	private Transform bikerTf;
	private GameObject bikerGO;
	private Transform bikerRagdollTf;
	private GameObject bikerRagdollGO;
	public BikerType bikerType;
	public bool onMenu;
	
	public virtual void  Awake (){
		var lapTimeManagerGO = GameObject.Find("LapTimeManager");
		if (lapTimeManagerGO == null) {
			onMenu = true;
		}
		else {
			lapTimeManager = lapTimeManagerGO.GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;
		}
	}
	
	/// <summary>
	/// Caches only the driver's objects and looks up no scream source, which is why it needs no
	/// AudioSource field.
	/// </summary>
	public virtual void  Start (){
		if (onMenu)
		return;
		scriptForCar = lapTimeManager.carScript;
		if (this.bikerType == BikerType.Driver) {
			bikerTf = lapTimeManager.riderPositions.bikerPosGOCurr.transform;
			bikerGO = lapTimeManager.riderPositions.bikerPosGOCurr;
			bikerRagdollTf = scriptForCar.bikerRagdoll.transform;
			bikerRagdollGO = scriptForCar.bikerRagdoll;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (onMenu)
		return;
		Vector3 pos = default(Vector3);
		Quaternion rot = default(Quaternion);
		float newpY = default(float);
		Vector3 pos2 = default(Vector3);
		if (this.bikerType == BikerType.Driver) {
			if (!gameEnd) {
				// Uses the same four crash layers as the body and head.
				if (other.gameObject.layer == lapTimeManager.layerGround || other.gameObject.layer == lapTimeManager.layerGroundDirt1 || other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || other.gameObject.layer == lapTimeManager.layerTrackObject) {
					gameEnd = true;
					pos = lapTimeManager.riderPositions.bikerPosGOCurr.transform.position;
					rot = lapTimeManager.riderPositions.bikerPosGOCurr.transform.rotation;
					lapTimeManager.riderPositions.bikerPosGOCurr.SetActive(false);
					scriptForCar.bikerRagdoll.SetActive(true);
					scriptForCar.bikerRagdoll.transform.parent = null;
					scriptForCar.bikerRagdoll.transform.position = pos;
					newpY = scriptForCar.bikerRagdoll.transform.position.y + 0.3f;
					pos2 = scriptForCar.bikerRagdoll.transform.position;
					pos2.y = newpY;
					// Applies the same 0.3 unit lift above the pose as the other colliders.
					scriptForCar.bikerRagdoll.transform.position = pos2;
					scriptForCar.bikerRagdoll.transform.rotation = rot;
					// The shin shares the driverDropped first-hit check with the body and head
					// colliders and sets it too, so the passenger head drops the passenger. It
					// plays no scream.
					if (!lapTimeManager.driverDropped) {
						lapTimeManager.scriptForCamera.target = scriptForCar.bikerRagdoll.transform;
						scriptForCar.EndGame();
					}
					lapTimeManager.driverDropped = true;
				}
			}
		}
	}
	public virtual void  Main (){}
}

/// <summary>
/// Inherits from FirstScript and only declares references to the light, renderers, road objects and
/// setup scripts; it has no behaviour of its own.
/// </summary>
[Serializable]
public class DimTheLights : FirstScript
{
	private GameObject dirLight;
	private List<SpriteRenderer> listAllRends;
	public List<SpriteRenderer> listAllTrackRends;
	public List<GameObject> listAllRoadObjects;
	public InitBikeAndRidersScript initBikeAndRidersScript;
	public BackgroundScript backgroundScript;
	public virtual void  Main (){}
}

/// <summary>
/// Swaps the rear wheel's dirt particle material on one track.
/// </summary>
[Serializable]
public class DirtParticleWinter : FirstScript
{
	public LapTimeManagerScript lapTimeManager;
	public CarScript carScript;
	public Material matDirtParticleWinter;
	
		public virtual void Start (){
		// GameObject.Find returns null when no active object has the name, so this needs a
		// LapTimeManager in the scene, unlike the collider scripts, which check for it.
		lapTimeManager = GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript)) as LapTimeManagerScript;
		carScript = lapTimeManager.carScript;
		// chosenTrackInd is inherited from FirstScript. Only index 13 replaces the material; every
		// other track keeps the renderer's own material.
		if (chosenTrackInd == 13) {
			carScript.particleWheelRearDirtPR.material = matDirtParticleWinter;
		}
		}
}

/// <summary>
/// Looks up the drag bar and the rear wheel sprite by name; its Update does nothing yet.
/// </summary>
[Serializable]
public class DragBarScript : MonoBehaviour
{
	public Transform dragBar;
	public Transform rearWheelCenterPoint;
	
	/// <summary>
	/// Overwrites any inspector references with the active objects named DragBar and
	/// SpriteWheelRearA, so both must exist when Start runs.
	/// </summary>
	public virtual void  Start (){
		dragBar = GameObject.Find("DragBar").transform;
		rearWheelCenterPoint = GameObject.Find("SpriteWheelRearA").transform;
	}
	
	public virtual void  Update (){
	}
	public virtual void  Main (){}
}
