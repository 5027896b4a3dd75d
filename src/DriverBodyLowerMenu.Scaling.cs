/*
 * Enlarges one color group of the lower-body renderers and lets it shrink back over the following
 * frames. ScaleToBig lifts the group's sorting orders by 100 and sets its x and y scale to 1.5.
 * While scaledToBig is set, Update calls ScaleToNormal every frame. Once the group is back at
 * scale 1, every renderer's sorting order is restored from listSortingOrders.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class DriverBodyLowerMenu : MonoBehaviour {
	
	public Transform driver;
	public float scale;
	public float speed;
	
	public List<int> listCurrentBikerRendBodyGroupSortingOrders;
	
	public int currentBodyPartInd;
	public bool scaledToBig = false;
	
	public virtual void  ScaleToBig ( int _currentBodyPartInd) {
		scale = 1.5f;
		speed = 0.1f;
		currentBodyPartInd = _currentBodyPartInd;
		scaledToBig = true;
		// Records the group's sorting orders as they were before the +100 lift.
		listCurrentBikerRendBodyGroupSortingOrders = new List<int>();
		foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd]) {
			listCurrentBikerRendBodyGroupSortingOrders.Add(rend.sortingOrder);
		}
		
		foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd]) {
			rend.sortingOrder = rend.sortingOrder + 100;
			rend.transform.localScale = new Vector3(scale, rend.transform.localScale.y, rend.transform.localScale.z);
			rend.transform.localScale = new Vector3(rend.transform.localScale.x, scale, rend.transform.localScale.z);
		}
	}//=
	
	public virtual void  ScaleToNormal ( int _currentBodyPartInd) {
		// Only the group's first renderer is tested, so the group must not be empty. From 1.5 at
		// 0.1 per frame the scale reaches the clamp floor of 1 in about five frames, and only a
		// later frame restores the sorting orders.
		if(listGroupsOfRendsSorted[_currentBodyPartInd][0].transform.localScale.x > 1){
			foreach (SpriteRenderer rend in listGroupsOfRendsSorted[_currentBodyPartInd]) {
				rend.transform.localScale = new Vector3(Mathf.Clamp(rend.transform.localScale.x - speed, 1, scale), rend.transform.localScale.y, rend.transform.localScale.z);
				rend.transform.localScale = new Vector3(rend.transform.localScale.x, Mathf.Clamp(rend.transform.localScale.y - speed, 1, scale), rend.transform.localScale.z);
			}
		}
		else{
			int count = 0;
			foreach (List<SpriteRenderer> list in listGroupsOfRends) {
				foreach (SpriteRenderer rend in list) {
					rend.sortingOrder = listSortingOrders[count];
					count++;
				}
			}
			scaledToBig = false;
		}
	}//=
	public virtual void  Update () {
		if(scaledToBig == true)
			ScaleToNormal(currentBodyPartInd);
	}//=
	
	public virtual void  Main () {
	}//=
}//=
