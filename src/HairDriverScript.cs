/*
 * Declares hair rigidbody and ponytail fields and the usual lifecycle and positioning methods, but
 * every method body is empty. GetHelmetPosition only returns Vector3.zero, so calling these
 * methods changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class HairDriverScript : MonoBehaviour
{
	public LapTimeManagerScript lapTimeManager;

	public Rigidbody rbHair1;		//	Head and hair	(1)
	public Rigidbody rbHair2;		//	Hair	(2)
	public Rigidbody rbHair3;		//	Hair End (3)

	public Vector3 ponytailPoint;

	public virtual void Awake ()
	{
	}

	public virtual void Start ()
	{
		
	}

	public virtual void FixedUpdate ()
	{
	
	}

	public virtual void SetPosition (GameObject goHead)
	{
		
	}

	public virtual Vector3 GetHelmetPosition ()
	{
		return Vector3.zero;
	}

	public virtual void WindForHair ()
	{
	
	}

	public virtual void Main ()
	{
	}
}
