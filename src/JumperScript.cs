/*
 * Launches this object's Rigidbody upward once, as soon as the chosen car's rigidbody passes it
 * along x. Awake needs an object named "LapTimeManager" to be present.
 */
using UnityEngine;

[System.Serializable]
public class JumperScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	public bool ExecuteThisOnlyOnce1;

	
	public virtual void Awake ()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public virtual void Start ()
	{
		
	}
	
	public virtual void FixedUpdate ()
	{
	
	}

	public virtual void Update ()
	{
		// The flag is set before the force is applied, so the launch fires only once per object's
		// lifetime.
		if(!ExecuteThisOnlyOnce1)
		{
			if(LapTimeManager.chosenCarObject.rigidbody.position.x > transform.position.x)
			{
				ExecuteThisOnlyOnce1 = true;
				
				// VelocityChange ignores mass, so every jumper gains 25 units per second of upward
				// speed whatever its mass.
				rigidbody.AddForce(Vector3.up * 25, ForceMode.VelocityChange);
			}
		}	
	}

	public virtual void Main ()
	{
	}
}
