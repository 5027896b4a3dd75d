/*
 * Finds the lap time manager on wake; entering the trigger does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class StartLineScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;

	public virtual void Awake()
	{
		// Throws when no LapTimeManager object exists, as there is no menu fallback.
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
