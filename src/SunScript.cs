/*
 * Tilts the attached light to (65, 90, 0) at start and sets its intensity from roadType: 0.5 for
 * Sand, 0.4 for Tarmac; other types keep scene values.
 */
using System;
using UnityEngine;

[Serializable]
public class SunScript : MonoBehaviour
{
	public Light sun;
	public RoadType roadType;

	// Use this for initialization
	public virtual void Start()
	{
		sun = (Light)GetComponent(typeof(Light));
		if (roadType == RoadType.Sand)
		{
			transform.localEulerAngles = new Vector3(65, 90, 0);
			sun.intensity = 0.5f;
		}
		else if (roadType == RoadType.Tarmac)
		{
			transform.localEulerAngles = new Vector3(65, 90, 0);
			sun.intensity = 0.4f;
		}
	}

	public virtual void Main()
	{
	}
}
