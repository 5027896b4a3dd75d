using UnityEngine;

// SKELETON: signatures only, the behaviour is being written.
[System.Serializable]
public class BikeTailScript : MonoBehaviour
{
	public bool hasTail;
	public bool removeTail;
	public bool brakeLightIsInTail;
	public bool tailBreakable;
	public GameObject tail;
	public float[] arrReduceDecTail;
	public float[] arrRotationDecTail;
	public float[] arrLimitDropTail;

	public virtual void InitTailMenu(int chosenCarInd) { }
	public virtual void InitTailTrack(int chosenCarInd) { }
	public virtual void SetSparkleCollPos(GameObject car) { }
	public virtual void RemoveTail() { }
	public virtual void ReturnTail() { }
	public virtual void SetToDftOrEx1() { }
}
