/*
 * Turns a hand dust particle emitter on and off while a trigger collider touches ground. Awake
 * treats a scene with no object named "LapTimeManager" as the menu, and then every other method
 * returns at once. Start fetches the car script and finds the emitter under a child path chosen by
 * vehicle type. The trigger callbacks react only to the four ground and track layers. Emission
 * starts when the car's velocity.x exceeds 7.5, and stops when the speed falls to 7.5 or below
 * while in contact, or when contact ends. Each physics step, a 0.75-unit downward raycast turns
 * emission off if nothing is below the hand.
 */
using UnityEngine;

[System.Serializable]
public class HandDustCollider3Script : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;
	private CarScript scriptForCar;
	private float velXLimit;	//	The velocity.x before this method stops
	private CapsuleCollider thisCollider;
	private RaycastHit hit;
	private Vector3 colliderCenterPoint;
	private float dist;
	private ParticleEmitter handDustPE;	
	public bool onMenu;

	public virtual void Awake ()
	{
		var go = GameObject.Find("LapTimeManager");
		
		if (go == null)
			onMenu =  true;
		else
			lapTimeManager = (LapTimeManagerScript) go.GetComponent(typeof(LapTimeManagerScript));		
	}
	
	public virtual void Start ()
	{
		if(onMenu)
			return;

		scriptForCar = lapTimeManager.carScript;

		velXLimit = 7.5f;
		
		thisCollider = (CapsuleCollider)collider;
		
		// Bicycle and motorbike riders use different pose hierarchies (BikerPos3 and BikerPos7),
		// so each has its own emitter path.
		if(scriptForCar.vehicleType == VehicleType.Bicycle)
		{
			handDustPE = (ParticleEmitter)scriptForCar.transform.Find("BikerPos3/ForeArm2/HandDustPE3").GetComponent(typeof(ParticleEmitter));
		
		}else if(scriptForCar.vehicleType == VehicleType.Motorbike)
		{
			handDustPE = (ParticleEmitter)scriptForCar.transform.Find("BikerPos7/ForeArm2/HandDustPE7").GetComponent(typeof(ParticleEmitter));
		}
		
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if(onMenu)
			return;

		if(other.gameObject.layer == lapTimeManager.layerGround || 
		   other.gameObject.layer == lapTimeManager.layerGroundDirt1 || 
		   other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || 
		   other.gameObject.layer == lapTimeManager.layerTrackObject)
		{	
		   	// Only speed along world x counts. Entering at or below the limit leaves the emitter
		   	// as it was, whereas OnTriggerStay at that speed turns it off.
		   	if(scriptForCar.velocity.x <= velXLimit)
		   		return;

			handDustPE.emit = true;
		}

	}
	
	public virtual void OnTriggerStay (Collider other)
	{
		if(onMenu)
			return;
			
		if(other.gameObject.layer == lapTimeManager.layerGround || 
		   other.gameObject.layer == lapTimeManager.layerGroundDirt1 || 
		   other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || 
		   other.gameObject.layer == lapTimeManager.layerTrackObject)
		{	
		   	if(scriptForCar.velocity.x <= velXLimit)
		   	{
				handDustPE.emit = false;
		   		return;
		   	}
		   	
			handDustPE.emit = true;
		}
		
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if(onMenu)
			return;

		if(other.gameObject.layer == lapTimeManager.layerGround || 
		   other.gameObject.layer == lapTimeManager.layerGroundDirt1 || 
		   other.gameObject.layer == lapTimeManager.layerGroundTarmac1 || 
		   other.gameObject.layer == lapTimeManager.layerTrackObject)
		{
			handDustPE.emit = false;
		}
		
	}

	public virtual void FixedUpdate ()
	{
		if(onMenu)
			return;

		dist = 0.75f;
		
		if(handDustPE.emit == true)
		{
			// The capsule centre is in local space, so it is converted to world space before
			// casting.
			colliderCenterPoint = thisCollider.transform.TransformPoint(thisCollider.center);
			
			// Without a layer mask, the ray hits any collider on the default raycast layers, so
			// emission continues over any collider within 0.75 units, not only the ground layers.
			if(!Physics.Raycast(colliderCenterPoint, -Vector3.up, out hit, dist))
			{
				handDustPE.emit = false;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
