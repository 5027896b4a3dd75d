/*
 * Sets up a three-segment hair chain for a rider's head in the menu. Awake takes the Rigidbody and
 * SpriteRenderer from the first three children in order: child 0 is head and hair, child 1 is
 * hair, child 2 is the hair end. It therefore needs at least three such children. SetPosition
 * parents the chain under a given head and places it at a helmet-specific offset. It then connects
 * child 0's HingeJoint to the head's Rigidbody so the hair swings with the head. GetRends hands
 * out the cached renderers in the same child order.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class HairDriverMenuScript : MonoBehaviour
{
	public Rigidbody rbHair1;		//	Head and hair	(1)
	public Rigidbody rbHair2;		//	Hair	(2)
	public Rigidbody rbHair3;		//	Hair End (3)

	public List<SpriteRenderer> listRends;

	public Vector3 ponytailPoint;

	
	public virtual void Awake ()
	{
		// Uses child order, not names, so reordering the children swaps which body is treated as
		// the root and which as the end.
		rbHair1 = (Rigidbody) transform.GetChild(0).GetComponent(typeof(Rigidbody));
		rbHair2 = (Rigidbody) transform.GetChild(1).GetComponent(typeof(Rigidbody));
		rbHair3 = (Rigidbody) transform.GetChild(2).GetComponent(typeof(Rigidbody));

		listRends = new List<SpriteRenderer>();
		listRends.Add((SpriteRenderer)transform.GetChild(0).GetComponent(typeof(SpriteRenderer)));
		listRends.Add((SpriteRenderer)transform.GetChild(1).GetComponent(typeof(SpriteRenderer)));
		listRends.Add((SpriteRenderer)transform.GetChild(2).GetComponent(typeof(SpriteRenderer)));
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void SetPosition (GameObject goHead, int _chosenHeadInd)
	{
		ponytailPoint = GetHelmetPosition(_chosenHeadInd); 

		// SetParent keeps the world position by default. The lines below then overwrite the local
		// position and rotation, so the chain sits at the offset measured in the head's space.
		transform.SetParent(goHead.transform);
		
		transform.localPosition = ponytailPoint;
		
		transform.localRotation = Quaternion.identity;

		Rigidbody RBHead = (Rigidbody) goHead.GetComponent(typeof(Rigidbody));
		
		// Child 0 must carry a HingeJoint, and goHead must carry a Rigidbody, for the connection
		// to work.
		HingeJoint joint1 = (HingeJoint) rbHair1.gameObject.GetComponent(typeof(HingeJoint));
		
		joint1.connectedBody = RBHead;
	}

	/// <summary>
	/// Indices 0 to 4 each have their own offset. Any other index, including a negative one, gets
	/// (-0.5, -0.2, 0).
	/// </summary>
	public virtual Vector3 GetHelmetPosition (int _chosenHeadInd)
	{		
		if(_chosenHeadInd == 0)	//	Honda Open
		{
			return new Vector3(-0.19f, -0.28f, 0);

		}else if(_chosenHeadInd == 1)	//	Jet Block
		{
			return new Vector3(-0.19f, -0.29f, 0);

		}else if(_chosenHeadInd == 2)	//	Jet Helmet New
		{
			return new Vector3(-0.16f, -0.35f, 0);

		}else if(_chosenHeadInd == 3)	//	Jet Helmet Old
		{
			return new Vector3(-0.16f, -0.3f, 0);

		}else if(_chosenHeadInd == 4)	//	Half Face Helmet
		{
			return new Vector3(-0.215f, -0.3f, 0);

		}else	//	Normal Helmet
		{
			return new Vector3(-0.5f, -0.2f, 0);
		}

	}

	public virtual List<SpriteRenderer> GetRends ()
	{
		return listRends;
	}

	public virtual void Main ()
	{
	}
}
