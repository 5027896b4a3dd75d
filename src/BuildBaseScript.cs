/*
 * Keeps six-value chassis float arrays in a list, which Start fills with one entry.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuildBaseScript : MonoBehaviour
{
	public List<float[]> chassisSettings;
	public int currentChassisInd;

	/// <summary>
	/// The list is created here, before Start runs, so Start's Add has a list.
	/// </summary>
	public BuildBaseScript() => chassisSettings = new List<float[]>();

	public virtual void Start()
	{
		var settings = new[]
		{
			0.75f, 2.44f, -0.43f, 0.75f, -1.92f, -0.43f
		};
		chassisSettings.Add(settings);
	}

	public virtual void Update()
	{
	}


	public virtual void Main()
	{
	}
}
