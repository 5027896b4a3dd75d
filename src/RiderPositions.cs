/*
 * Manages the selectable riding poses of the driver and passenger on a bicycle or motorbike. Each
 * pose is a child object named BikerPos<n> or PassengerPos<n> under the vehicle, carrying head,
 * body and no-helmet head capsule colliders at fixed child slots plus a body Rigidbody. InitMenu
 * only hides all but the first poses for a menu scene. InitTrack reads the stored gender and
 * helmet choices from PlayerPrefs and builds the pose and collider lists for the vehicle type, so
 * it must run before UpdateBikerPosition. Each update moves the selected index, swaps the shown
 * pose renderers through lapTimeManager's tracks, enables only that pose's colliders and retunes
 * carScript's handling; the inherited heads value picks whether the driver (1) or the passenger
 * (2) pose is updated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RiderPositions : FirstScript
{
	/// <summary>
	/// Set by InitTrack; the update methods read its driver helmet and hair-or-hat choices and call
	/// DisablePosRend and EnablePosRend on its tracks with the pose index.
	/// </summary>
	public LapTimeManagerScript lapTimeManager;
	/// <summary>
	/// Taken from lapTimeManager in InitTrack; its vehicleType selects the bicycle or motorbike
	/// path, and its handling fields and rigidbody are changed on every pose switch.
	/// </summary>
	public CarScript carScript;
	/// <summary>
	/// 0 or 1 from PlayerPrefs, default 0; it only picks which of the two per-gender helmet flags
	/// decides helmetIsOnDriver, and chosenPassMaleOrFemale does the same for the passenger.
	/// </summary>
	public int chosenDrvMaleOrFemale;
	public int chosenPassMaleOrFemale;
	/// <summary>
	/// 1 when the chosen gender's helmet flag is 1, otherwise 0; a gender value other than 0 or 1
	/// also gives 0.
	/// </summary>
	public int helmetIsOnDriver;
	public int helmetIsOnPassenger;
	/// <summary>
	/// Per-gender helmet flags read from PlayerPrefs, each defaulting to 1 when the key has never
	/// been saved.
	/// </summary>
	public int helmetIsOnDrvMale;
	public int helmetIsOnDrvFemale;
	public int helmetIsOnPassMale;
	public int helmetIsOnPassFemale;
	/// <summary>
	/// Extra colliders of bicycle poses 3, 4 and 6; each group is on only while its own pose is
	/// selected and off after InitBicyclePosInTrack.
	/// </summary>
	public List<CapsuleCollider> bikerPos3ExtraCollsBicycle;
	public List<CapsuleCollider> bikerPos4ExtraCollsBicycle;
	public List<CapsuleCollider> bikerPos6ExtraCollsBicycle;
	/// <summary>
	/// World-space Z angles of bicycle pose 4's children 6 and 8, recorded once at
	/// InitBicyclePosInTrack; the child 8 value is the base that UpdateBicyclePos offsets by the
	/// bike's roll.
	/// </summary>
	public float bikerPos4Thigh1InitialEulerZBicycle;
	public float bikerPos4Shin1InitialEulerZBicycle;
	/// <summary>
	/// Index of the current driver pose, 0 to 6 on a bicycle and 0 to 8 on a motorbike; it also
	/// serves as the position index handed to the render tracks.
	/// </summary>
	public int chosenBikerPosInd;
	/// <summary>
	/// Set to the number of driver poses found, 7 on a bicycle or 9 on a motorbike.
	/// </summary>
	public int maxBikerPosInd;
	public List<GameObject> bikerPosGOs;
	/// <summary>
	/// Refreshed whenever the driver index changes; the Rigidbody is always fetched from child 1 of
	/// the pose object.
	/// </summary>
	public GameObject bikerPosGOCurr;
	public Rigidbody bikerBodyRbCurr;
	/// <summary>
	/// One entry per pose, taken from fixed child slots: child 0 for the helmet head, child 1 for
	/// the body and child 10 for the head without helmet.
	/// </summary>
	public List<CapsuleCollider> bikerHeadAllColls;
	public List<CapsuleCollider> bikerBodyAllColls;
	public List<CapsuleCollider> bikerHeadNoHelmetAllColls;
	/// <summary>
	/// World-space Z angles of motorbike pose 4's children 7 and 9; the child 9 value is offset by
	/// the bike's roll in UpdateMotorbikePos.
	/// </summary>
	public float bikerPos4Leg2InitialEulerZ;
	public float bikerPos4Shoe2InitialEulerZ;
	/// <summary>
	/// Three colliders under motorbike pose 4's child 9, on only while pose 4 is selected.
	/// </summary>
	public List<CapsuleCollider> bikerPos4ExtraColls;
	/// <summary>
	/// World-space Z angles of motorbike pose 6's children 6, 8, 7 and 9, captured in
	/// InitMotorbikePosInTrack before any roll compensation is applied.
	/// </summary>
	public float bikerPos6Leg1InitialEulerZ;
	public float bikerPos6Shoe1InitialEulerZ;
	public float bikerPos6Leg2InitialEulerZ;
	public float bikerPos6Shoe2InitialEulerZ;
	/// <summary>
	/// Five colliders of motorbike pose 6: three under child 8 and two under child 9.
	/// </summary>
	public List<CapsuleCollider> bikerPos6ExtraColls;
	/// <summary>
	/// Three colliders under motorbike pose 7's child 5.
	/// </summary>
	public List<CapsuleCollider> bikerPos7ExtraColls;
	/// <summary>
	/// Two colliders under motorbike pose 8's child 8.
	/// </summary>
	public List<CapsuleCollider> bikerPos8ExtraColls;
	/// <summary>
	/// Index of the current passenger pose, cycled through 0 and 1 on a bicycle and 0 to 2 on a
	/// motorbike.
	/// </summary>
	public int chosenPassengerPosInd;
	/// <summary>
	/// Set to the number of passenger poses found, 2 on a bicycle or 3 on a motorbike.
	/// </summary>
	public int maxPassengerPosInd;
	public List<GameObject> passengerPosGOs;
	public GameObject passengerPosGOCurr;
	public Rigidbody passengerBodyRbCurr;
	/// <summary>
	/// Passenger collider lists using the same child 0, 1 and 10 slots as the driver lists.
	/// </summary>
	public List<CapsuleCollider> passengerHeadAllColls;
	public List<CapsuleCollider> passengerBodyAllColls;
	public List<CapsuleCollider> passengerHeadNoHelmetAllColls;
	/// <summary>
	/// Two colliders under motorbike passenger pose 1's children 8 and 9; UpdateMotorbikePos
	/// enables them whenever the passenger index is not 0.
	/// </summary>
	public List<CapsuleCollider> PassengerPos1ShoesColls;
	/// <summary>
	/// First child of the vehicle's "Seat" child; its local Z angle is set to -33 for bicycle pose
	/// 4 and to 0 for every other pose.
	/// </summary>
	public GameObject SeatForBicycle;
	/// <summary>
	/// Fixed pose counts, 9 and 3 for a motorbike, 7 and 2 for a bicycle; InitMenu derives child
	/// indices from them.
	/// </summary>
	public int countDriverPosMotorbike;
	public int countPassengerPosMotorbike;
	public int countDriverPosBicycle;
	public int countPassengerPosBicycle;
	/// <summary>
	/// The _ind of the previous driver update; it starts at 0, so the first press of button 1 or 2
	/// always counts as a change.
	/// </summary>
	private int prevBtnInd;
	/// <summary>
	/// True when _ind differs from prevBtnInd; a changed button jumps to the first pose of that
	/// button's group instead of stepping.
	/// </summary>
	private bool btnIndChanged;

	/// <summary>
	/// Works purely by sibling index, so the vehicle's children must be ordered as all driver
	/// poses, then all passenger poses, then two more objects. Child 0 and the first passenger pose
	/// stay active; only the count fields are written.
	/// </summary>
	public virtual void InitMenu(CarScript _carScript)
	{
		GameObject carGO;

		carGO = _carScript.gameObject;
		// Bicycle: driver poses are children 0 to 6, and the loop starting at 1 hides children 1
		// to 6.
		if (_carScript.vehicleType == VehicleType.Bicycle)
		{
			countDriverPosBicycle = 7;
			countPassengerPosBicycle = 2;
			for (int i = 1; i < countDriverPosBicycle; i++)
			{
				carGO.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		else if (_carScript.vehicleType == VehicleType.Motorbike)
		{
			// Motorbike: driver poses are children 0 to 8, and children 1 to 8 are hidden.
			countDriverPosMotorbike = 9;
			countPassengerPosMotorbike = 3;
			for (int i = 1; i < countDriverPosMotorbike; i++)
			{
				carGO.transform.GetChild(i).gameObject.SetActive(false);
			}
		}

		// Passenger poses follow directly after the driver poses and i starts at 1, so the first
		// passenger keeps showing: on a bicycle child 8 is hidden and child 7 kept, on a motorbike
		// children 10 and 11 are hidden and child 9 kept.
		if (_carScript.vehicleType == VehicleType.Bicycle)
		{
			for (int i = 1; i < countPassengerPosBicycle; i++)
			{
				carGO.transform.GetChild(countDriverPosBicycle + i).gameObject.SetActive(false);
			}
		}
		else if (_carScript.vehicleType == VehicleType.Motorbike)
		{
			for (int i = 1; i < countPassengerPosMotorbike; i++)
			{
				carGO.transform.GetChild(countDriverPosMotorbike + i).gameObject.SetActive(false);
			}
		}


		// The two children after all poses are hidden: children 9 and 10 on a bicycle (7 + 2 and 7
		// + 2 + 1), children 12 and 13 on a motorbike; any other vehicle type skips all three
		// blocks.
		if (_carScript.vehicleType == VehicleType.Bicycle)
		{
			carGO.transform.GetChild(countDriverPosBicycle + countPassengerPosBicycle).gameObject.SetActive(false);
			carGO.transform.GetChild(countDriverPosBicycle + countPassengerPosBicycle + 1).gameObject.SetActive(false);
		}
		else if (_carScript.vehicleType == VehicleType.Motorbike)
		{
			carGO.transform.GetChild(countDriverPosMotorbike + countPassengerPosMotorbike).gameObject.SetActive(false);
			carGO.transform.GetChild(countDriverPosMotorbike + countPassengerPosMotorbike + 1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Entry point for a track scene; it must run before any UpdateBikerPosition, because the
	/// update methods index the lists built here.
	/// </summary>
	public virtual void InitTrack(LapTimeManagerScript _lapTimeManager)
	{
		lapTimeManager = _lapTimeManager;
		carScript = lapTimeManager.carScript;

		// Missing keys fall back to gender 0 and helmet on for both genders.
		chosenDrvMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemaleDriver", 0);
		chosenPassMaleOrFemale = PlayerPrefs.GetInt("MaleOrFemalePassenger", 0);
		helmetIsOnDrvMale = PlayerPrefs.GetInt("HelmetIsOnDrvMale", 1);
		helmetIsOnDrvFemale = PlayerPrefs.GetInt("HelmetIsOnDrvFemale", 1);
		helmetIsOnPassMale = PlayerPrefs.GetInt("HelmetIsOnPassMale", 1);
		helmetIsOnPassFemale = PlayerPrefs.GetInt("HelmetIsOnPassFemale", 1);

		// && binds tighter than ||, so this reads as (gender 0 and male helmet 1) or (gender 1 and
		// female helmet 1); for example gender 1 with male flag 1 and female flag 0 gives 0.
		if (chosenDrvMaleOrFemale == 0 && helmetIsOnDrvMale == 1 || chosenDrvMaleOrFemale == 1 && helmetIsOnDrvFemale == 1)
			helmetIsOnDriver = 1;
		else
			helmetIsOnDriver = 0;

		if (chosenPassMaleOrFemale == 0 && helmetIsOnPassMale == 1 || chosenPassMaleOrFemale == 1 && helmetIsOnPassFemale == 1)
			helmetIsOnPassenger = 1;
		else
			helmetIsOnPassenger = 0;

		// For any other vehicle type no pose or collider list is built and the update methods
		// would have nothing to index.
		if (carScript.vehicleType == VehicleType.Bicycle)
			InitBicyclePosInTrack();
		else if (carScript.vehicleType == VehicleType.Motorbike)
			InitMotorbikePosInTrack();
	}

	/// <summary>
	/// Requires children named Seat, BikerPos0 to BikerPos6 and PassengerPos0 to PassengerPos1,
	/// each pose with at least 11 children; Transform.Find returns null for a missing name, and
	/// reading .gameObject from it throws. Leaves pose 0 selected with only its colliders on.
	/// </summary>
	public virtual void InitBicyclePosInTrack()
	{
		countDriverPosBicycle = 7;
		countPassengerPosBicycle = 2;
		// The seat object is the first child of the child named "Seat".
		SeatForBicycle = carScript.transform.Find("Seat").GetChild(0).gameObject;

		bikerPosGOs = new List<GameObject>();

		string goName;
		string goNamePart1;
		string goNamePart2;
		goNamePart1 = "BikerPos";
		goNamePart2 = null;
		// Names are built by appending the loop number, giving BikerPos0 up to BikerPos6 in that
		// order, so list index equals name suffix.
		for (int i = 0; i < countDriverPosBicycle; i++)
		{
			goNamePart2 = goNamePart1 + i;
			goName = goNamePart2;
			bikerPosGOs.Add(carScript.transform.Find(goName).gameObject);
		}

		bikerHeadAllColls = new List<CapsuleCollider>();
		bikerBodyAllColls = new List<CapsuleCollider>();
		bikerHeadNoHelmetAllColls = new List<CapsuleCollider>();

		// Each pose must keep the same layout: child 0 helmet head, child 1 body, child 10 bare
		// head.
		for (int i = 0; i < bikerPosGOs.Count; i++)
		{
			bikerHeadAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(0).GetComponent(typeof(CapsuleCollider)));
			bikerBodyAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(1).GetComponent(typeof(CapsuleCollider)));
			bikerHeadNoHelmetAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(10).GetComponent(typeof(CapsuleCollider)));
		}

		// eulerAngles is world-space and returned in the range 0 to 360, so these values already
		// include the bike's orientation at this moment.
		bikerPos4Thigh1InitialEulerZBicycle = bikerPosGOs[4].transform.GetChild(6).eulerAngles.z;
		bikerPos4Shin1InitialEulerZBicycle = bikerPosGOs[4].transform.GetChild(8).eulerAngles.z;

		// Pose 3 has three extra colliders under child 5; pose 4 has three under child 8; pose 6
		// has two under child 8.
		bikerPos3ExtraCollsBicycle = new List<CapsuleCollider>();
		bikerPos3ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[3].transform.GetChild(5).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos3ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[3].transform.GetChild(5).GetChild(8).GetComponent(typeof(CapsuleCollider)));
		bikerPos3ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[3].transform.GetChild(5).GetChild(9).GetComponent(typeof(CapsuleCollider)));

		bikerPos4ExtraCollsBicycle = new List<CapsuleCollider>();
		bikerPos4ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(8).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos4ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(8).GetChild(8).GetComponent(typeof(CapsuleCollider)));
		bikerPos4ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(8).GetChild(9).GetComponent(typeof(CapsuleCollider)));

		bikerPos6ExtraCollsBicycle = new List<CapsuleCollider>();
		bikerPos6ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(8).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos6ExtraCollsBicycle.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(8).GetChild(8).GetComponent(typeof(CapsuleCollider)));

		// With a new count of 7 poses, index 0 becomes the selected pose.
		maxBikerPosInd = bikerPosGOs.Count;
		chosenBikerPosInd = 0;
		bikerPosGOCurr = bikerPosGOs[chosenBikerPosInd];
		// The Rigidbody is read from the body child, slot 1.
		bikerBodyRbCurr = (Rigidbody)bikerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

		// Only pose 0 ends up with live colliders: its body always, and either the helmet head or
		// the bare head depending on helmetIsOnDriver; every other pose has all three off.
		int bikerInd = 0;
		foreach (GameObject bikerPosGO in bikerPosGOs)
		{
			if (bikerInd == 0)
			{
				if (helmetIsOnDriver != 0)
				{
					bikerHeadAllColls[bikerInd].enabled = true;
					bikerHeadNoHelmetAllColls[bikerInd].enabled = false;
				}
				else if (helmetIsOnDriver == 0)
				{
					bikerHeadAllColls[bikerInd].enabled = false;
					bikerHeadNoHelmetAllColls[bikerInd].enabled = true;
				}
				bikerBodyAllColls[bikerInd].enabled = true;
			}
			else
			{
				bikerHeadAllColls[bikerInd].enabled = false;
				bikerHeadNoHelmetAllColls[bikerInd].enabled = false;
				bikerBodyAllColls[bikerInd].enabled = false;
			}
			bikerInd++;
		}

		// Extra colliders start off because pose 0, which has none, is selected.
		foreach (CapsuleCollider bikerPos3ExtraCollBicycle in bikerPos3ExtraCollsBicycle)
		{
			bikerPos3ExtraCollBicycle.enabled = false;
		}

		foreach (CapsuleCollider bikerPos4ExtraCollBicycle in bikerPos4ExtraCollsBicycle)
		{
			bikerPos4ExtraCollBicycle.enabled = false;
		}

		foreach (CapsuleCollider bikerPos6ExtraCollBicycle in bikerPos6ExtraCollsBicycle)
		{
			bikerPos6ExtraCollBicycle.enabled = false;
		}

		passengerPosGOs = new List<GameObject>();

		string passGoName;
		string passGoNamePart1;
		string passGoNamePart2;
		passGoNamePart1 = "PassengerPos";
		passGoNamePart2 = null;
		// Builds PassengerPos0 and PassengerPos1 the same way as the driver poses.
		for (int h = 0; h < countPassengerPosBicycle; h++)
		{
			passGoNamePart2 = passGoNamePart1 + h;
			passGoName = passGoNamePart2;
			passengerPosGOs.Add(carScript.transform.Find(passGoName).gameObject);
		}

		maxPassengerPosInd = passengerPosGOs.Count;

		passengerHeadAllColls = new List<CapsuleCollider>();
		passengerBodyAllColls = new List<CapsuleCollider>();
		passengerHeadNoHelmetAllColls = new List<CapsuleCollider>();

		for (int h = 0; h < passengerPosGOs.Count; h++)
		{
			passengerHeadAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(0).GetComponent(typeof(CapsuleCollider)));
			passengerBodyAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(1).GetComponent(typeof(CapsuleCollider)));
			passengerHeadNoHelmetAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(10).GetComponent(typeof(CapsuleCollider)));
		}

		// The passenger Rigidbody also comes from child 1 of the pose.
		passengerPosGOCurr = passengerPosGOs[0];
		passengerBodyRbCurr = (Rigidbody)passengerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

		// heads equal to 1 switches off every passenger collider; heads equal to 2 turns on
		// passenger pose 0 in the same way as the driver; any other value leaves passenger
		// colliders in their scene state.
		if (heads == 1)
		{
			foreach (CapsuleCollider passengerHeadAllColl in passengerHeadAllColls)
			{
				passengerHeadAllColl.enabled = false;
			}

			foreach (CapsuleCollider passengerHeadNoHelmetAllColl in passengerHeadNoHelmetAllColls)
			{
				passengerHeadNoHelmetAllColl.enabled = false;
			}

			foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
			{
				passengerBodyAllColl.enabled = false;
			}
		}
		else if (heads == 2)
		{
			int passengerInd = 0;
			foreach (GameObject passengerPosGO in passengerPosGOs)
			{
				if (passengerInd == 0)
				{
					if (helmetIsOnPassenger != 0)
					{
						passengerHeadAllColls[passengerInd].enabled = true;
						passengerHeadNoHelmetAllColls[passengerInd].enabled = false;
					}
					else if (helmetIsOnPassenger == 0)
					{
						passengerHeadAllColls[passengerInd].enabled = false;
						passengerHeadNoHelmetAllColls[passengerInd].enabled = true;
					}
					passengerBodyAllColls[passengerInd].enabled = true;
				}
				else
				{
					passengerHeadAllColls[passengerInd].enabled = false;
					passengerHeadNoHelmetAllColls[passengerInd].enabled = false;
					passengerBodyAllColls[passengerInd].enabled = false;
				}
				passengerInd++;
			}
		}
	}

	/// <summary>
	/// Motorbike version of the bicycle setup with 9 driver and 3 passenger poses; it also resets
	/// chosenPassengerPosInd to 0 and collects the passenger pose 1 shoe colliders. The same child
	/// names and 11-child pose layout are required.
	/// </summary>
	public virtual void InitMotorbikePosInTrack()
	{
		countDriverPosMotorbike = 9;
		countPassengerPosMotorbike = 3;

		bikerPosGOs = new List<GameObject>();

		string goName;
		string goNamePart1;
		string goNamePart2;
		goNamePart1 = "BikerPos";
		goNamePart2 = null;
		for (int i = 0; i < countDriverPosMotorbike; i++)
		{
			goNamePart2 = goNamePart1 + i;
			goName = goNamePart2;
			bikerPosGOs.Add(carScript.transform.Find(goName).gameObject);
		}

		bikerHeadAllColls = new List<CapsuleCollider>();
		bikerBodyAllColls = new List<CapsuleCollider>();
		bikerHeadNoHelmetAllColls = new List<CapsuleCollider>();

		for (int i = 0; i < bikerPosGOs.Count; i++)
		{
			bikerHeadAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(0).GetComponent(typeof(CapsuleCollider)));
			bikerBodyAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(1).GetComponent(typeof(CapsuleCollider)));
			bikerHeadNoHelmetAllColls.Add((CapsuleCollider)bikerPosGOs[i].transform.GetChild(10).GetComponent(typeof(CapsuleCollider)));
		}

		// Records pose 4's child 7 and child 9 world Z angles before any roll compensation changes
		// them.
		bikerPos4Leg2InitialEulerZ = bikerPosGOs[4].transform.GetChild(7).eulerAngles.z;
		bikerPos4Shoe2InitialEulerZ = bikerPosGOs[4].transform.GetChild(9).eulerAngles.z;

		bikerPos4ExtraColls = new List<CapsuleCollider>();
		// Pose 4 extras are children 7, 8 and 9 of its child 9.
		bikerPos4ExtraColls.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(9).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos4ExtraColls.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(9).GetChild(8).GetComponent(typeof(CapsuleCollider)));
		bikerPos4ExtraColls.Add((CapsuleCollider)bikerPosGOs[4].transform.GetChild(9).GetChild(9).GetComponent(typeof(CapsuleCollider)));

		// Pose 6 angles for its children 6, 8, 7 and 9, in that order.
		bikerPos6Leg1InitialEulerZ = bikerPosGOs[6].transform.GetChild(6).eulerAngles.z;
		bikerPos6Shoe1InitialEulerZ = bikerPosGOs[6].transform.GetChild(8).eulerAngles.z;
		bikerPos6Leg2InitialEulerZ = bikerPosGOs[6].transform.GetChild(7).eulerAngles.z;
		bikerPos6Shoe2InitialEulerZ = bikerPosGOs[6].transform.GetChild(9).eulerAngles.z;

		// Pose 6 gets five extras: children 7, 8 and 9 of child 8, then children 7 and 8 of child
		// 9.
		bikerPos6ExtraColls = new List<CapsuleCollider>();
		bikerPos6ExtraColls.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(8).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos6ExtraColls.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(8).GetChild(8).GetComponent(typeof(CapsuleCollider)));
		bikerPos6ExtraColls.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(8).GetChild(9).GetComponent(typeof(CapsuleCollider)));
		bikerPos6ExtraColls.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(9).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos6ExtraColls.Add((CapsuleCollider)bikerPosGOs[6].transform.GetChild(9).GetChild(8).GetComponent(typeof(CapsuleCollider)));

		bikerPos7ExtraColls = new List<CapsuleCollider>();
		// Pose 7 extras are under child 5, pose 8 extras under child 8.
		bikerPos7ExtraColls.Add((CapsuleCollider)bikerPosGOs[7].transform.GetChild(5).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos7ExtraColls.Add((CapsuleCollider)bikerPosGOs[7].transform.GetChild(5).GetChild(8).GetComponent(typeof(CapsuleCollider)));
		bikerPos7ExtraColls.Add((CapsuleCollider)bikerPosGOs[7].transform.GetChild(5).GetChild(9).GetComponent(typeof(CapsuleCollider)));

		bikerPos8ExtraColls = new List<CapsuleCollider>();
		bikerPos8ExtraColls.Add((CapsuleCollider)bikerPosGOs[8].transform.GetChild(8).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		bikerPos8ExtraColls.Add((CapsuleCollider)bikerPosGOs[8].transform.GetChild(8).GetChild(8).GetComponent(typeof(CapsuleCollider)));

		maxBikerPosInd = bikerPosGOs.Count;
		chosenBikerPosInd = 0;
		bikerPosGOCurr = bikerPosGOs[0];
		bikerBodyRbCurr = (Rigidbody)bikerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

		// As on the bicycle, only pose 0 keeps colliders on, with the head collider chosen by
		// helmetIsOnDriver.
		int bikerInd = 0;
		foreach (GameObject bikerPosGO in bikerPosGOs)
		{
			if (bikerInd == 0)
			{
				if (helmetIsOnDriver != 0)
				{
					bikerHeadAllColls[bikerInd].enabled = true;
					bikerHeadNoHelmetAllColls[bikerInd].enabled = false;
				}
				else if (helmetIsOnDriver == 0)
				{
					bikerHeadAllColls[bikerInd].enabled = false;
					bikerHeadNoHelmetAllColls[bikerInd].enabled = true;
				}
				bikerBodyAllColls[bikerInd].enabled = true;
			}
			else
			{
				bikerHeadAllColls[bikerInd].enabled = false;
				bikerHeadNoHelmetAllColls[bikerInd].enabled = false;
				bikerBodyAllColls[bikerInd].enabled = false;
			}
			bikerInd++;
		}

		// All four extra groups start off because pose 0 is selected.
		foreach (CapsuleCollider bikerPos4ExtraColl in bikerPos4ExtraColls)
		{
			bikerPos4ExtraColl.enabled = false;
		}

		foreach (CapsuleCollider bikerPos6ExtraColl in bikerPos6ExtraColls)
		{
			bikerPos6ExtraColl.enabled = false;
		}

		foreach (CapsuleCollider bikerPos7ExtraColl in bikerPos7ExtraColls)
		{
			bikerPos7ExtraColl.enabled = false;
		}

		foreach (CapsuleCollider bikerPos8ExtraColl in bikerPos8ExtraColls)
		{
			bikerPos8ExtraColl.enabled = false;
		}

		passengerPosGOs = new List<GameObject>();

		string passGoName;
		string passGoNamePart1;
		string passGoNamePart2;
		passGoNamePart1 = "PassengerPos";
		passGoNamePart2 = null;
		// Builds PassengerPos0 to PassengerPos2, so passengerPosGOs has three entries.
		for (int h = 0; h < countPassengerPosMotorbike; h++)
		{
			passGoNamePart2 = passGoNamePart1 + h;
			passGoName = passGoNamePart2;
			passengerPosGOs.Add(carScript.transform.Find(passGoName).gameObject);
		}

		passengerHeadAllColls = new List<CapsuleCollider>();
		passengerBodyAllColls = new List<CapsuleCollider>();
		passengerHeadNoHelmetAllColls = new List<CapsuleCollider>();

		for (int h = 0; h < passengerPosGOs.Count; h++)
		{
			passengerHeadAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(0).GetComponent(typeof(CapsuleCollider)));
			passengerBodyAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(1).GetComponent(typeof(CapsuleCollider)));
			passengerHeadNoHelmetAllColls.Add((CapsuleCollider)passengerPosGOs[h].transform.GetChild(10).GetComponent(typeof(CapsuleCollider)));
		}

		// Shoe colliders come from passenger pose 1's children 8 and 9, each taking their child 7.
		PassengerPos1ShoesColls = new List<CapsuleCollider>();
		PassengerPos1ShoesColls.Add((CapsuleCollider)passengerPosGOs[1].transform.GetChild(8).GetChild(7).GetComponent(typeof(CapsuleCollider)));
		PassengerPos1ShoesColls.Add((CapsuleCollider)passengerPosGOs[1].transform.GetChild(9).GetChild(7).GetComponent(typeof(CapsuleCollider)));


		maxPassengerPosInd = passengerPosGOs.Count;
		chosenPassengerPosInd = 0;
		passengerPosGOCurr = passengerPosGOs[0];
		passengerBodyRbCurr = (Rigidbody)passengerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

		// With heads equal to 1 every passenger collider, including the shoes, is switched off.
		if (heads == 1)
		{
			foreach (CapsuleCollider passengerHeadAllColl in passengerHeadAllColls)
			{
				passengerHeadAllColl.enabled = false;
			}

			foreach (CapsuleCollider passengerHeadNoHelmetAllColl in passengerHeadNoHelmetAllColls)
			{
				passengerHeadNoHelmetAllColl.enabled = false;
			}

			foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
			{
				passengerBodyAllColl.enabled = false;
			}

			foreach (CapsuleCollider PassengerPos1ShoesColl in PassengerPos1ShoesColls)
			{
				PassengerPos1ShoesColl.enabled = false;
			}
		}
		else if (heads == 2)
		{
			int passengerInd = 0;
			foreach (GameObject passengerPosGO in passengerPosGOs)
			{
				if (passengerInd == 0)
				{
					if (helmetIsOnPassenger != 0)
					{
						passengerHeadAllColls[passengerInd].enabled = true;
						passengerHeadNoHelmetAllColls[passengerInd].enabled = false;
					}
					else if (helmetIsOnPassenger == 0)
					{
						passengerHeadAllColls[passengerInd].enabled = false;
						passengerHeadNoHelmetAllColls[passengerInd].enabled = true;
					}
					passengerBodyAllColls[passengerInd].enabled = true;
				}
				else
				{
					passengerHeadAllColls[passengerInd].enabled = false;
					passengerHeadNoHelmetAllColls[passengerInd].enabled = false;
					passengerBodyAllColls[passengerInd].enabled = false;
				}
				passengerInd++;
			}

			// The shoe colliders stay off at start because passenger pose 0 is selected.
			foreach (CapsuleCollider PassengerPos1ShoesColl in PassengerPos1ShoesColls)
			{
				PassengerPos1ShoesColl.enabled = false;
			}
		}
	}

	/// <summary>
	/// With heads equal to 1 the driver moves: _ind 1 cycles the first group of poses 0 to 4, _ind
	/// 2 the second group of poses 5 and 6. With heads equal to 2 only the passenger moves and the
	/// driver block is skipped.
	/// </summary>
	public virtual void UpdateBicyclePos(int _ind)
	{
		// The renderers at the old index are hidden before the index changes, so the previous
		// pose's pieces do not stay visible.
		if (heads == 1)
		{
			// These checks read lapTimeManager's helmetIsOnDriver and hairOrHatIsChosenDriver, not
			// this class's helmetIsOnDriver field.
			if (lapTimeManager.helmetIsOnDriver != 0)
				lapTimeManager.driverHelmetTrack.DisablePosRend(chosenBikerPosInd);
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				lapTimeManager.driverNoHelmetHeadTrack.DisablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 0)
					lapTimeManager.driverNoHelmetHairTrack.DisablePosRend(chosenBikerPosInd);
				else if (lapTimeManager.hairOrHatIsChosenDriver == 1)
					lapTimeManager.driverNoHelmetHatTrack.DisablePosRend(chosenBikerPosInd);
				lapTimeManager.driverNoHelmetGlassesTrack.DisablePosRend(chosenBikerPosInd);
			}
			lapTimeManager.driverBodyUpperTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyLowerTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodySocksTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyShoesTrack.DisablePosRend(chosenBikerPosInd);

			// Compared before prevBtnInd is overwritten below.
			if (prevBtnInd != _ind)
				btnIndChanged = true;
			else
				btnIndChanged = false;

			int countA;
			int countB;
			
			// countA is the index of the first pose in the second group; countB sets how far that
			// group reaches.
			countA = 5; // countFrontBike
			countB = 3; // countFrontVan

			// Button 1 trace: a first press gives 1, then repeated presses give 2, 3, 4, then 0 (4
			// is countA - 1), then 1 again.
			if (_ind == 1)
			{
				if (btnIndChanged)
					chosenBikerPosInd = 1;
				else
				{
					if (chosenBikerPosInd < countA - 1)
						chosenBikerPosInd++;
					else
						chosenBikerPosInd = 0;
				}
			}
			else if (_ind == 2)
			{
				// Button 2 trace: a first press gives 5, repeats give 6, then 0 because 6 equals
				// countA + countB - 2, then 5 again since 0 is below countA.
				if (btnIndChanged)
					chosenBikerPosInd = countA;
				else
				{
					if (chosenBikerPosInd < countA)
						chosenBikerPosInd = countA;
					else
					{
						if (chosenBikerPosInd < countA + countB - 2)
							chosenBikerPosInd++;
						else
							chosenBikerPosInd = 0;
					}
				}
			}

			// Stored after the index step; any _ind other than 1 or 2 leaves the index as it was
			// but still becomes the new prevBtnInd.
			prevBtnInd = _ind;
			
			// Any index the steps above can produce, 0 to 6, is a valid slot in the 7-entry
			// bicycle list.
			bikerPosGOCurr = bikerPosGOs[chosenBikerPosInd];
			bikerBodyRbCurr = (Rigidbody)bikerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

			// Shows the renderers of the new pose, using the same helmet and hair-or-hat choices
			// as the hiding step.
			if (lapTimeManager.helmetIsOnDriver != 0)
				lapTimeManager.driverHelmetTrack.EnablePosRend(chosenBikerPosInd);
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				lapTimeManager.driverNoHelmetHeadTrack.EnablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 0)
					lapTimeManager.driverNoHelmetHairTrack.EnablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 1)
					lapTimeManager.driverNoHelmetHatTrack.EnablePosRend(chosenBikerPosInd);
				lapTimeManager.driverNoHelmetGlassesTrack.EnablePosRend(chosenBikerPosInd);
			}
			lapTimeManager.driverBodyUpperTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyLowerTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodySocksTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyShoesTrack.EnablePosRend(chosenBikerPosInd);

			// Only the chosen index gets its head and body collider on. The helmet branch never
			// touches the bare-head list and the other branch never touches the helmet list, so
			// the untouched list keeps the all-off state InitBicyclePosInTrack gave it.
			int i = 0;
			if (lapTimeManager.helmetIsOnDriver != 0)
			{
				foreach (CapsuleCollider bikerHeadAllColl in bikerHeadAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerHeadAllColl.enabled = true;
					else
						bikerHeadAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider bikerBodyAllColl in bikerBodyAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerBodyAllColl.enabled = true;
					else
						bikerBodyAllColl.enabled = false;
					i++;
				}
			}
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				foreach (CapsuleCollider bikerHeadNoHelmetAllColl in bikerHeadNoHelmetAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerHeadNoHelmetAllColl.enabled = true;
					else
						bikerHeadNoHelmetAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider bikerBodyAllColl in bikerBodyAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerBodyAllColl.enabled = true;
					else
						bikerBodyAllColl.enabled = false;
					i++;
				}
			}

			#region extraCollision

			// Each extra group is on only for its own pose and switched off for every other index.
			if (chosenBikerPosInd == 3)
			{
				foreach (CapsuleCollider bikerPos3ExtraCollBicycle in bikerPos3ExtraCollsBicycle)
				{
					bikerPos3ExtraCollBicycle.enabled = true;
				}
			}
			else
			{
				foreach (CapsuleCollider bikerPos3ExtraCollBicycle in bikerPos3ExtraCollsBicycle)
				{
					bikerPos3ExtraCollBicycle.enabled = false;
				}
			}

			if (chosenBikerPosInd == 4)
			{
				foreach (CapsuleCollider bikerPos4ExtraCollBicycle in bikerPos4ExtraCollsBicycle)
				{
					bikerPos4ExtraCollBicycle.enabled = true;
				}
				// Counters the bike's roll on pose 4's child 8: with a recorded angle of 300 and a
				// bike Z of 20, the child's local Z becomes 280.
				bikerPosGOs[4].transform.GetChild(8).localRotation = Quaternion.Euler(0, 0, bikerPos4Shin1InitialEulerZBicycle - carScript.transform.eulerAngles.z);
			}
			else
			{
				foreach (CapsuleCollider bikerPos4ExtraCollBicycle in bikerPos4ExtraCollsBicycle)
				{
					bikerPos4ExtraCollBicycle.enabled = false;
				}
			}

			if (chosenBikerPosInd == 6)
			{
				foreach (CapsuleCollider bikerPos6ExtraCollBicycle in bikerPos6ExtraCollsBicycle)
				{
					bikerPos6ExtraCollBicycle.enabled = true;
				}
			}
			else
			{
				foreach (CapsuleCollider bikerPos6ExtraCollBicycle in bikerPos6ExtraCollsBicycle)
				{
					bikerPos6ExtraCollBicycle.enabled = false;
				}
			}

			#endregion


			// Each pose calls carScript.SetDefaultSettingsHelper first, and the -= and *= steps
			// act on whatever values it leaves. Poses 1 to 6 lower centerOfMassX by 0.1 and scale
			// mainRotatingForce by 1.1. Pose 2 sets angularVelModulator to 1.35 and the rest 1.1.
			// All add an upward acceleration of 25 along the bike's up axis;
			// ForceMode.Acceleration ignores the body's mass.
			if (chosenBikerPosInd == 0)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 1)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 2)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.35f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 3)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 4)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 5)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 6)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1.1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			
			// Only pose 4 tilts the seat to -33 on Z; every other pose sets Z back to 0, keeping
			// the current X and Y.
			if (chosenBikerPosInd == 4)
				SeatForBicycle.transform.localEulerAngles = new Vector3(SeatForBicycle.transform.localEulerAngles.x,
																			SeatForBicycle.transform.localEulerAngles.y,
																			-33);
			else
				SeatForBicycle.transform.localEulerAngles = new Vector3(SeatForBicycle.transform.localEulerAngles.x,
																			SeatForBicycle.transform.localEulerAngles.y,
																			0);
		}


		// Passenger block, run only when heads is 2; the driver pose stays as it is in that case.
		if (heads == 2)
		{
			// Unlike the driver block, the helmet check reads this class's helmetIsOnPassenger,
			// while hair-or-hat still comes from lapTimeManager.
			if (helmetIsOnPassenger != 0)
				lapTimeManager.passengerHelmetTrack.DisablePosRend(chosenPassengerPosInd);
			else if (helmetIsOnPassenger == 0)
			{
				lapTimeManager.passengerNoHelmetHeadTrack.DisablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 0)
					lapTimeManager.passengerNoHelmetHairTrack.DisablePosRend(chosenPassengerPosInd);
				else if (lapTimeManager.hairOrHatIsChosenPassenger == 1)
					lapTimeManager.passengerNoHelmetHatTrack.DisablePosRend(chosenPassengerPosInd);
				lapTimeManager.passengerNoHelmetGlassesTrack.DisablePosRend(chosenPassengerPosInd);
			}
			lapTimeManager.passengerBodyUpperTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyLowerTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodySocksTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyShoesTrack.DisablePosRend(chosenPassengerPosInd);

			int countA;
			
			countA = 2;

			// There is no button-change tracking for the passenger: _ind 1 toggles between 0 and 1
			// (countA is 2), and any other _ind keeps the index.
			if (_ind == 1)
			{
				if (chosenPassengerPosInd < countA - 1)
					chosenPassengerPosInd++;
				else
					chosenPassengerPosInd = 0;
			}

			passengerPosGOCurr = passengerPosGOs[chosenPassengerPosInd];
			passengerBodyRbCurr = (Rigidbody)passengerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

			if (helmetIsOnPassenger != 0)
				lapTimeManager.passengerHelmetTrack.EnablePosRend(chosenPassengerPosInd);
			else if (helmetIsOnPassenger == 0)
			{
				lapTimeManager.passengerNoHelmetHeadTrack.EnablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 0)
					lapTimeManager.passengerNoHelmetHairTrack.EnablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 1)
					lapTimeManager.passengerNoHelmetHatTrack.EnablePosRend(chosenPassengerPosInd);
				lapTimeManager.passengerNoHelmetGlassesTrack.EnablePosRend(chosenPassengerPosInd);
			}
			lapTimeManager.passengerBodyUpperTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyLowerTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodySocksTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyShoesTrack.EnablePosRend(chosenPassengerPosInd);

			// Only the chosen passenger index gets its head and body collider on, and the
			// untouched head list keeps the all-off state from InitBicyclePosInTrack.
			int i = 0;
			if (helmetIsOnPassenger != 0)
			{
				foreach (CapsuleCollider passengerHeadAllColl in passengerHeadAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerHeadAllColl.enabled = true;
					else
						passengerHeadAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerBodyAllColl.enabled = true;
					else
						passengerBodyAllColl.enabled = false;
					i++;
				}
			}
			else if (helmetIsOnPassenger == 0)
			{
				foreach (CapsuleCollider passengerHeadNoHelmetAllColl in passengerHeadNoHelmetAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerHeadNoHelmetAllColl.enabled = true;
					else
						passengerHeadNoHelmetAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerBodyAllColl.enabled = true;
					else
						passengerBodyAllColl.enabled = false;
					i++;
				}
			}


			// The push uses this component's own transform.up, not carScript's, and is the same
			// for every index; index 2 is never reached on a bicycle.
			if (chosenPassengerPosInd == 0)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
			else if (chosenPassengerPosInd == 1)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
			else if (chosenPassengerPosInd == 2)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
		}
	}

	/// <summary>
	/// Same flow as UpdateBicyclePos for 9 driver and 3 passenger poses. It adds roll compensation
	/// for poses 4 and 6, extra collider groups for poses 4, 6, 7 and 8, and the passenger shoe
	/// colliders.
	/// </summary>
	public virtual void UpdateMotorbikePos(int _ind)
	{
		if (heads == 1)
		{
			// Hides the old pose's renderers before the index changes, reading the driver choices
			// from lapTimeManager.
			if (lapTimeManager.helmetIsOnDriver != 0)
				lapTimeManager.driverHelmetTrack.DisablePosRend(chosenBikerPosInd);
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				lapTimeManager.driverNoHelmetHeadTrack.DisablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 0)
					lapTimeManager.driverNoHelmetHairTrack.DisablePosRend(chosenBikerPosInd);
				else if (lapTimeManager.hairOrHatIsChosenDriver == 1)
					lapTimeManager.driverNoHelmetHatTrack.DisablePosRend(chosenBikerPosInd);
				lapTimeManager.driverNoHelmetGlassesTrack.DisablePosRend(chosenBikerPosInd);
			}
			lapTimeManager.driverBodyUpperTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyLowerTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodySocksTrack.DisablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyShoesTrack.DisablePosRend(chosenBikerPosInd);

			if (prevBtnInd != _ind)
				btnIndChanged = true;
			else
				btnIndChanged = false;

			int countA;
			int countB;

			// With countB 5 the second group is poses 5 to 8.
			countA = 5; // countFrontBike
			countB = 5; // countFrontVan

			// Button 1 trace: a first press gives 1, then 2, 3, 4, then wraps to 0.
			if (_ind == 1)
			{
				if (btnIndChanged)
					chosenBikerPosInd = 1;
				else
				{
					if (chosenBikerPosInd < countA - 1)
						chosenBikerPosInd++;
					else
						chosenBikerPosInd = 0;
				}
			}
			else if (_ind == 2)
			{
				if (btnIndChanged)
					chosenBikerPosInd = countA;
				else
				{
					if (chosenBikerPosInd < countA)
						chosenBikerPosInd = countA;
					else
					{
						// Button 2 trace: a first press gives 5, then 6, 7, 8, then 0 because 8
						// equals 5 + 5 - 2, then 5 again.
						if (chosenBikerPosInd < countA + countB - 2)
							chosenBikerPosInd++;
						else
							chosenBikerPosInd = 0;
					}
				}
			}

			// Recorded after stepping, so the next call can tell whether the button changed.
			prevBtnInd = _ind;

			bikerPosGOCurr = bikerPosGOs[chosenBikerPosInd];
			bikerBodyRbCurr = (Rigidbody)bikerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

			// Shows the new pose's renderers with the same helmet and hair-or-hat choices used for
			// hiding.
			if (lapTimeManager.helmetIsOnDriver != 0)
				lapTimeManager.driverHelmetTrack.EnablePosRend(chosenBikerPosInd);
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				lapTimeManager.driverNoHelmetHeadTrack.EnablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 0)
					lapTimeManager.driverNoHelmetHairTrack.EnablePosRend(chosenBikerPosInd);
				if (lapTimeManager.hairOrHatIsChosenDriver == 1)
					lapTimeManager.driverNoHelmetHatTrack.EnablePosRend(chosenBikerPosInd);
				lapTimeManager.driverNoHelmetGlassesTrack.EnablePosRend(chosenBikerPosInd);
			}
			lapTimeManager.driverBodyUpperTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyLowerTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodySocksTrack.EnablePosRend(chosenBikerPosInd);
			lapTimeManager.driverBodyShoesTrack.EnablePosRend(chosenBikerPosInd);

			// Only the chosen index gets its head and body collider on; the head list of the other
			// helmet state stays in its init state, all off.
			int i = 0;
			if (lapTimeManager.helmetIsOnDriver != 0)
			{
				foreach (CapsuleCollider bikerHeadAllColl in bikerHeadAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerHeadAllColl.enabled = true;
					else
						bikerHeadAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider bikerBodyAllColl in bikerBodyAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerBodyAllColl.enabled = true;
					else
						bikerBodyAllColl.enabled = false;
					i++;
				}
			}
			else if (lapTimeManager.helmetIsOnDriver == 0)
			{
				foreach (CapsuleCollider bikerHeadNoHelmetAllColl in bikerHeadNoHelmetAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerHeadNoHelmetAllColl.enabled = true;
					else
						bikerHeadNoHelmetAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider bikerBodyAllColl in bikerBodyAllColls)
				{
					if (i == chosenBikerPosInd)
						bikerBodyAllColl.enabled = true;
					else
						bikerBodyAllColl.enabled = false;
					i++;
				}
			}

			#region extraCollision

			// Each extra group is on only for its own pose and switched off otherwise.
			if (chosenBikerPosInd == 4)
			{
				foreach (CapsuleCollider bikerPos4ExtraColl in bikerPos4ExtraColls)
				{
					bikerPos4ExtraColl.enabled = true;
				}

				// Offsets pose 4's child 9 by the bike's roll: a recorded 10 with a bike Z of 15
				// gives a local Z of -5.
				bikerPosGOs[4].transform.GetChild(9).localRotation = Quaternion.Euler(0, 0, bikerPos4Shoe2InitialEulerZ - carScript.transform.eulerAngles.z);
			}
			else
			{
				foreach (CapsuleCollider bikerPos4ExtraColl in bikerPos4ExtraColls)
				{
					bikerPos4ExtraColl.enabled = false;
				}
			}

			if (chosenBikerPosInd == 6)
			{
				foreach (CapsuleCollider bikerPos6ExtraColl in bikerPos6ExtraColls)
				{
					bikerPos6ExtraColl.enabled = true;
				}

				// xMulti gates the roll compensation by this component's own Z angle, which Unity
				// reports from 0 to 360. From 0 up to but not including 180 it is 1, and from 180
				// up it is 0.
				float xMulti;
				if (transform.eulerAngles.z < 0)
					xMulti = 0;
				else if (transform.eulerAngles.z >= 180)
					xMulti = 0;
				else
					xMulti = 1;

				// Both pose 6 shoe children get their recorded angle minus the bike's Z times
				// xMulti: recorded 20 and bike Z 30 give -10 when xMulti is 1, and 20 unchanged
				// when it is 0.
				bikerPosGOs[6].transform.GetChild(8).localRotation = Quaternion.Euler(0, 0, bikerPos6Shoe1InitialEulerZ - carScript.transform.eulerAngles.z * xMulti);
				bikerPosGOs[6].transform.GetChild(9).localRotation = Quaternion.Euler(0, 0, bikerPos6Shoe2InitialEulerZ - carScript.transform.eulerAngles.z * xMulti);
			}
			else
			{
				foreach (CapsuleCollider bikerPos6ExtraColl in bikerPos6ExtraColls)
				{
					bikerPos6ExtraColl.enabled = false;
				}
			}

			if (chosenBikerPosInd == 7)
			{
				foreach (CapsuleCollider bikerPos7ExtraColl in bikerPos7ExtraColls)
				{
					bikerPos7ExtraColl.enabled = true;
				}
			}
			else
			{
				foreach (CapsuleCollider bikerPos7ExtraColl in bikerPos7ExtraColls)
				{
					bikerPos7ExtraColl.enabled = false;
				}
			}

			if (chosenBikerPosInd == 8)
			{
				foreach (CapsuleCollider bikerPos8ExtraColl in bikerPos8ExtraColls)
				{
					bikerPos8ExtraColl.enabled = true;
				}
			}
			else
			{
				foreach (CapsuleCollider bikerPos8ExtraColl in bikerPos8ExtraColls)
				{
					bikerPos8ExtraColl.enabled = false;
				}
			}

			#endregion

			// Each pose starts from carScript.SetDefaultSettingsHelper and then adjusts relative
			// to what it leaves. Poses 1 to 8 lower centerOfMassX by 0.1, and the factor 1 leaves
			// mainRotatingForce as it is. angularVelModulator is 1.15 for poses 1, 3, 4 and 6, 1.2
			// for 2, 1.25 for 5 and 1.1 for 7 and 8. Every pose gets the upward acceleration of
			// 25.
			if (chosenBikerPosInd == 0)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 1)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.15f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 2)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.2f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 3)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.15f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 4)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.15f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 5)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.25f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 6)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.15f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 7)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
			else if (chosenBikerPosInd == 8)
			{
				carScript.SetDefaultSettingsHelper();
				carScript.centerOfMassX -= 0.1f;
				carScript.mainRotatingForce *= 1f;
				carScript.angularVelModulator = 1.1f;
				carScript.rigidbody.AddForce(carScript.transform.up * 25, ForceMode.Acceleration);
			}
		}

		#region passenger

		// Passenger block, run only when heads is 2; the driver pose is not updated in that case.
		if (heads == 2)
		{
			// Hides the current passenger renderers before the index moves, using this class's
			// helmetIsOnPassenger.
			if (helmetIsOnPassenger != 0)
				lapTimeManager.passengerHelmetTrack.DisablePosRend(chosenPassengerPosInd);
			else if (helmetIsOnPassenger == 0)
			{
				lapTimeManager.passengerNoHelmetHeadTrack.DisablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 0)
					lapTimeManager.passengerNoHelmetHairTrack.DisablePosRend(chosenPassengerPosInd);
				else if (lapTimeManager.hairOrHatIsChosenPassenger == 1)
					lapTimeManager.passengerNoHelmetHatTrack.DisablePosRend(chosenPassengerPosInd);
				lapTimeManager.passengerNoHelmetGlassesTrack.DisablePosRend(chosenPassengerPosInd);
			}
			lapTimeManager.passengerBodyUpperTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyLowerTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodySocksTrack.DisablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyShoesTrack.DisablePosRend(chosenPassengerPosInd);

			int countA;

			// With countA 3, _ind 1 cycles 0, 1, 2, then 0; any other _ind keeps the index.
			countA = 3;

			if (_ind == 1)
			{
				if (chosenPassengerPosInd < countA - 1)
					chosenPassengerPosInd++;
				else
					chosenPassengerPosInd = 0;
			}

			// Indices 0 to 2 all fit the three-entry motorbike passenger list.
			passengerPosGOCurr = passengerPosGOs[chosenPassengerPosInd];
			passengerBodyRbCurr = (Rigidbody)passengerPosGOCurr.transform.GetChild(1).GetComponent(typeof(Rigidbody));

			if (helmetIsOnPassenger != 0)
				lapTimeManager.passengerHelmetTrack.EnablePosRend(chosenPassengerPosInd);
			else if (helmetIsOnPassenger == 0)
			{
				lapTimeManager.passengerNoHelmetHeadTrack.EnablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 0)
					lapTimeManager.passengerNoHelmetHairTrack.EnablePosRend(chosenPassengerPosInd);
				if (lapTimeManager.hairOrHatIsChosenPassenger == 1)
					lapTimeManager.passengerNoHelmetHatTrack.EnablePosRend(chosenPassengerPosInd);
				lapTimeManager.passengerNoHelmetGlassesTrack.EnablePosRend(chosenPassengerPosInd);
			}
			lapTimeManager.passengerBodyUpperTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyLowerTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodySocksTrack.EnablePosRend(chosenPassengerPosInd);
			lapTimeManager.passengerBodyShoesTrack.EnablePosRend(chosenPassengerPosInd);

			// Only the chosen passenger index keeps its head and body collider on; the other head
			// list keeps its init state, all off.
			int i = 0;
			if (helmetIsOnPassenger != 0)
			{
				foreach (CapsuleCollider passengerHeadAllColl in passengerHeadAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerHeadAllColl.enabled = true;
					else
						passengerHeadAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerBodyAllColl.enabled = true;
					else
						passengerBodyAllColl.enabled = false;
					i++;
				}
			}
			else if (helmetIsOnPassenger == 0)
			{
				foreach (CapsuleCollider passengerHeadNoHelmetAllColl in passengerHeadNoHelmetAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerHeadNoHelmetAllColl.enabled = true;
					else
						passengerHeadNoHelmetAllColl.enabled = false;
					i++;
				}

				i = 0;
				foreach (CapsuleCollider passengerBodyAllColl in passengerBodyAllColls)
				{
					if (i == chosenPassengerPosInd)
						passengerBodyAllColl.enabled = true;
					else
						passengerBodyAllColl.enabled = false;
					i++;
				}
			}
			

			// The pose 1 shoe colliders are on for both passenger index 1 and index 2, and off
			// only for index 0.
			if (chosenPassengerPosInd == 0)
			{
				foreach (CapsuleCollider PassengerPos1ShoesColl in PassengerPos1ShoesColls)
				{
					PassengerPos1ShoesColl.enabled = false;
				}
			}
			else
			{
				foreach (CapsuleCollider PassengerPos1ShoesColl in PassengerPos1ShoesColls)
				{
					PassengerPos1ShoesColl.enabled = true;
				}
			}

			// The same upward acceleration of 25 is applied for every passenger index, along this
			// component's own up axis.
			if (chosenPassengerPosInd == 0)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
			else if (chosenPassengerPosInd == 1)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
			else if (chosenPassengerPosInd == 2)
				carScript.rigidbody.AddForce(transform.up * 25, ForceMode.Acceleration);
		}

		#endregion
	}

	/// <summary>
	/// Single entry for pose changes; _ind is the pressed button, 1 or 2, and any vehicle type
	/// other than Bicycle or Motorbike is ignored.
	/// </summary>
	public virtual void UpdateBikerPosition(int _ind)
	{
		if (carScript.vehicleType == VehicleType.Bicycle)
			UpdateBicyclePos(_ind);
		else if (carScript.vehicleType == VehicleType.Motorbike)
			UpdateMotorbikePos(_ind);
	}


}
