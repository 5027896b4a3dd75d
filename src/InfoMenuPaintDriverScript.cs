/*
 * Component whose only method, Main, is empty, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class InfoMenuPaintDriverScript : MonoBehaviour
{
	public virtual void Main ()
	{
	}
}
