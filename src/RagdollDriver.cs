/*
 * Builds the sprite look of a biker ragdoll by copying sprites, colours and sorting orders from
 * the live rider under BikerPos0 onto the matching bones of its sibling BikerRagdoll. Init is the
 * entry point. It finds both hierarchies by name, dresses the head either by copying the helmet
 * sprites or by cloning the bare-head pieces, and then dresses the nine body parts. It then caches
 * the thigh and shin transforms and finally calls InitSocks and InitShoes, which add new sprite
 * objects to those bones. Every renderer it touches or creates goes into listRends in that order,
 * head first, and Init relies on Start having set the body loop bounds.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RagdollDriver : MonoBehaviour
{
	/// <summary>
	/// Number of body-part children walked in Init, read as children 1 to 9 of each root; Start
	/// forces it to 9, overriding any Inspector value.
	/// </summary>
	public int maxBodyParts;
	/// <summary>
	/// Sprites per body part; together with maxBodyParts it fixes the 9 × 7 = 63 layout that the
	/// sorting tables in Init must match.
	/// </summary>
	public int maxRendsInBodyPart;
	/// <summary>
	/// Source of the sock and sock-shadow sprites, found by object name in Init and read by
	/// InitSocks.
	/// </summary>
	public DriverBodySocksTrack driverBodySocksTrack;
	/// <summary>
	/// Every renderer that Init dresses or creates, in the order head, body, socks, shoes.
	/// </summary>
	public List<SpriteRenderer> listRends;

	/// <summary>
	/// Rider shins that InitShoes searches for the shoe1 and shoe2 sprites; assigned in Init.
	/// </summary>
	private Transform driverShin1;	
	private Transform driverShin2;	
	/// <summary>
	/// Ragdoll leg bones that sock and shoe objects are parented to; Init assigns them before it
	/// calls InitSocks and InitShoes.
	/// </summary>
	private Transform ragdollThigh1;	
	private Transform ragdollThigh2;	
	private Transform ragdollShin1;	
	private Transform ragdollShin2;	
	
	
	/// <summary>
	/// Fixes the body grid at nine parts of seven sprites, matching the 63-entry sorting tables in
	/// Init.
	/// </summary>
	public virtual void Start () 
	{
		maxBodyParts = 9;
		maxRendsInBodyPart = 7;
	}

	/// <summary>
	/// _helmetIsOn chooses between copying the helmet sprites and cloning the bare-head pieces;
	/// _chosenBodyInd only matters when it equals 3, which selects a sorting table that differs in
	/// two entries.
	/// </summary>
	public virtual void Init(int _helmetIsOn, int _chosenBodyInd) 
	{
		// A new list on each call, so a repeated Init starts empty rather than appending to
		// earlier entries.
		listRends = new List<SpriteRenderer>();

		driverBodySocksTrack = ((DriverBodySocksTrack)GameObject.Find("DriverBodySocksTrack").GetComponent(typeof(DriverBodySocksTrack)));

		// BikerPos0 is the rider, and BikerRagdoll is looked up under its parent, so both must
		// share that parent.
		Transform driverPos = GameObject.Find("BikerPos0").transform;
		Transform driver = driverPos.parent;
		Transform ragdoll = driver.Find("BikerRagdoll").transform;
		
		Transform head = null;
		
		// helmet
		if(_helmetIsOn!=0)
		{
			// Seven orders indexed by helmet child position: the sixth piece draws at 20 under the
			// others at 31, and the last at 32 on top.
			List<int> helmetSortingOrders = new List<int>(new int[]{31, 31, 31, 31, 31, 20, 32});
			// Child 0 of both the ragdoll and BikerPos0 is the head; body parts start at child 1
			// further down.
			head = ragdoll.transform.GetChild(0);
			Transform helmet = GameObject.Find("BikerPos0").transform.GetChild(0);
			SpriteRenderer headRend = null;
			SpriteRenderer helmetRend = null;
			// Runs over the helmet's children, so the ragdoll head needs at least as many children
			// in the same order, and the helmet no more than the seven orders listed.
			for(int i=0; i<helmet.childCount; i++)
			{
				headRend = (SpriteRenderer) head.GetChild(i).GetComponent(typeof(SpriteRenderer));
				helmetRend = (SpriteRenderer) helmet.GetChild(i).GetComponent(typeof(SpriteRenderer));
				headRend.sprite = helmetRend.sprite; 
				headRend.color = helmetRend.color; 
				headRend.sortingOrder = helmetSortingOrders[i];
				listRends.Add(headRend);
			}
		}
		// no helmet
		else if(_helmetIsOn==0)
		{
			// The helmet head on the ragdoll is hidden and replaced by copies of the rider's
			// bare-head pieces.
			head = ragdoll.transform.GetChild(0);
			head.gameObject.SetActive(false);
			Transform headContainer = driverPos.Find("HeadNoHelmet");
			Transform ragHeadContainer = ragdoll.Find("HeadNoHelmet");
			GameObject temp = null;
			// instantiate new head
			foreach (Transform _piece in headContainer) 
			{
				temp = _piece.gameObject;
				// Each clone is created at the ragdoll container's world position and rotation and
				// then parented, so it keeps that pose relative to the container.
				temp = (GameObject)GameObject.Instantiate(temp, ragHeadContainer.transform.position, ragHeadContainer.transform.rotation);
				temp.transform.parent = ragHeadContainer;
			}
			// The hat lookup is on the rider's container; whether it exists decides if ragdoll
			// child 2 is read as one sprite or as a group of four.
			Transform headWear = headContainer.Find("hat");

			// set headpiecesrend for head sorting order
			listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(0).GetComponent(typeof(SpriteRenderer)));
			listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(1).GetComponent(typeof(SpriteRenderer)));
			// Without a hat this branch adds four renderers (children 0 to 3); with one, child 2
			// contributes its four children instead, giving seven.
			if(headWear == null)
				listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(2).GetComponent(typeof(SpriteRenderer)));
			else
			{
				listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(2).GetChild(0).GetComponent(typeof(SpriteRenderer)));
				listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(2).GetChild(1).GetComponent(typeof(SpriteRenderer)));
				listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(2).GetChild(2).GetComponent(typeof(SpriteRenderer)));
				listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(2).GetChild(3).GetComponent(typeof(SpriteRenderer)));
			}
			listRends.Add((SpriteRenderer) ragHeadContainer.GetChild(3).GetComponent(typeof(SpriteRenderer)));
		}

		List<int> bodySortingOrders = null;

		// Both tables hold 63 orders, one per body sprite, read at i*7+j. They differ only at
		// index 13 (i = 1, j = 6: 31 for body 3, 38 otherwise) and index 20 (i = 2, j = 6: 3
		// versus 5).
		if(_chosenBodyInd == 3)
			bodySortingOrders = new List<int>(new int[]{29, 29, 29, 29, 29, 25, 30, 37, 37, 37, 37, 37, 25, 31, 4, 4, 4, 4, 4, 0, 3, 35, 35, 35, 35, 35, 25, 36, 2, 2, 2, 2, 2, 0, 3, 27, 27, 27, 27, 27, 25, 28, 6, 6, 6, 6, 6, 0, 7, 33, 33, 33, 33, 33, 25, 34, 8, 8, 8, 8, 8, 0, 9});
		else
			bodySortingOrders = new List<int>(new int[]{29, 29, 29, 29, 29, 25, 30, 37, 37, 37, 37, 37, 25, 38, 4, 4, 4, 4, 4, 0, 5, 35, 35, 35, 35, 35, 25, 36, 2, 2, 2, 2, 2, 0, 3, 27, 27, 27, 27, 27, 25, 28, 6, 6, 6, 6, 6, 0, 7, 33, 33, 33, 33, 33, 25, 34, 8, 8, 8, 8, 8, 0, 9});
	

			
		SpriteRenderer rend = null;
		SpriteRenderer rend1 = null;
		// body
		for(int i=0; i<maxBodyParts; i++)
		{
			for(int j=0; j<maxRendsInBodyPart; j++)
			{
				// Ragdoll and rider are walked in parallel at child 1 + i, so both hierarchies
				// need the same part order and at least seven sprite children per part.
				rend = (SpriteRenderer) ragdoll.transform.GetChild(1 + i).transform.GetChild(j).GetComponent(typeof(SpriteRenderer));
				rend1 = (SpriteRenderer) driverPos.transform.GetChild(1 + i).transform.GetChild(j).GetComponent(typeof(SpriteRenderer));
				rend.sprite = rend1.sprite; 
				rend.color = rend1.color; 
				// Example: i = 4, j = 0 gives index 28, which is sorting order 2 in both tables.
				rend.sortingOrder = bodySortingOrders[i*maxRendsInBodyPart+j];

				listRends.Add(rend);
			}
		}



		
		// Only the rider's shins are cached, because InitShoes reads the shoe sprites from them.
		driverShin1 = driverPos.Find("Shin1");
		driverShin2 = driverPos.Find("Shin2");


		// Cached so InitSocks and InitShoes can parent their new objects without searching the
		// ragdoll again.
		ragdollThigh1 = ragdoll.Find("Thigh1");
		ragdollThigh2 = ragdoll.Find("Thigh2");
		ragdollShin1 = ragdoll.Find("Shin1");
		ragdollShin2 = ragdoll.Find("Shin2");
		

		
		// Socks come before shoes. Both use the bone fields and driverBodySocksTrack set above,
		// and both append after the head and body renderers.
		InitSocks();
		InitShoes();
	}
	
	
	/// <summary>
	/// Adds ten sprite objects to the ragdoll legs: a sock and a shadow for each thigh and shin,
	/// then one extra sock per shin. Each object sits at its bone's origin with no local rotation
	/// and copies its sprite from the matching DriverBodySocksTrack renderer.
	/// </summary>
	public virtual void InitSocks() 	
	{
		

		// ragThigh1 platform and body socks
		GameObject sock = new GameObject("sockThigh1");
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollThigh1.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		// The sock takes the rider renderer's sorting order and colour, so it layers and tints as
		// it did on the rider.
		sock.renderer.sortingOrder = driverBodySocksTrack.thigh1Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.thigh1Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.thigh1Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));

		GameObject sockShadow = new GameObject("sockThigh1Shadow");
		sockShadow.AddComponent(typeof(SpriteRenderer));
		sockShadow.transform.parent = ragdollThigh1.transform;
		sockShadow.transform.localPosition = Vector3.zero;
		sockShadow.transform.localRotation = Quaternion.identity;
		// Shadows get fixed orders instead, 20 on side 1 and 0 on side 2, and copy only the
		// sprite, keeping the SpriteRenderer's default white colour.
		sockShadow.renderer.sortingOrder = 20;
		((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.thigh1ShadowRend.sprite; 
		listRends.Add((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer)));

		// ragThigh2 platform and body socks
		sock = new GameObject("sockThigh2");
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollThigh2.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		sock.renderer.sortingOrder = driverBodySocksTrack.thigh2Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.thigh2Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.thigh2Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));

		sockShadow = new GameObject("sockThigh2Shadow");
		sockShadow.AddComponent(typeof(SpriteRenderer));
		sockShadow.transform.parent = ragdollThigh2.transform;
		sockShadow.transform.localPosition = Vector3.zero;
		sockShadow.transform.localRotation = Quaternion.identity;
		// Side 2 shadow at 0, matching the thigh 2 shadow, while both side 1 shadows use 20.
		sockShadow.renderer.sortingOrder = 0;
		((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.thigh2ShadowRend.sprite; 
		listRends.Add((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer)));
		
		
		
		// ragShin1 platform and shin body socks
		sock = new GameObject("sockShin1");
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollShin1.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		sock.renderer.sortingOrder = driverBodySocksTrack.shin1Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.shin1Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.shin1Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));

		sockShadow = new GameObject("sockShin1Shadow");
		sockShadow.AddComponent(typeof(SpriteRenderer));
		sockShadow.transform.parent = ragdollShin1.transform;
		sockShadow.transform.localPosition = Vector3.zero;
		sockShadow.transform.localRotation = Quaternion.identity;
		sockShadow.renderer.sortingOrder = 20;
		((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.shin1ShadowRend.sprite; 
		listRends.Add((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer)));
		
		// ragShin2 platform and shin body socks
		sock = new GameObject("sockShin2");
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollShin2.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		sock.renderer.sortingOrder = driverBodySocksTrack.shin2Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.shin2Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.shin2Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));

		sockShadow = new GameObject("sockShin2Shadow");
		sockShadow.AddComponent(typeof(SpriteRenderer));
		sockShadow.transform.parent = ragdollShin2.transform;
		sockShadow.transform.localPosition = Vector3.zero;
		sockShadow.transform.localRotation = Quaternion.identity;
		sockShadow.renderer.sortingOrder = 0;
		((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.shin2ShadowRend.sprite; 
		listRends.Add((SpriteRenderer) sockShadow.GetComponent(typeof(SpriteRenderer)));
		

		
		// ragShin1 platform sock
		sock = new GameObject("sock1");
		// This second shin sock shares ragdollShin1 with sockShin1 and later the shoe, so only the
		// sorting order copied from sock1Rend decides how they stack.
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollShin1.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		sock.renderer.sortingOrder = driverBodySocksTrack.sock1Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.sock1Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.sock1Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));
		
		
		// ragShin2 platform sock
		sock = new GameObject("sock2");
		// Same pattern for side 2, parented to ragdollShin2 and copying sock2Rend.
		sock.AddComponent(typeof(SpriteRenderer));
		sock.transform.parent = ragdollShin2.transform;
		sock.transform.localPosition = Vector3.zero;
		sock.transform.localRotation = Quaternion.identity;
		sock.renderer.sortingOrder = driverBodySocksTrack.sock2Rend.renderer.sortingOrder;
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).sprite = driverBodySocksTrack.sock2Rend.sprite; 
		((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer))).color = driverBodySocksTrack.sock2Rend.color; 
		listRends.Add((SpriteRenderer) sock.GetComponent(typeof(SpriteRenderer)));
	
	
	}
	
	
	
	/// <summary>
	/// Rebuilds each rider shoe on the matching ragdoll shin as a shoe sprite with shadow and
	/// static children. It copies the sprites, and the colour for the shoe itself, but sets its own
	/// sorting orders. The rider's shoe1 and shoe2 must each have children named shadow and static.
	/// </summary>
	public virtual void InitShoes() 
	{
		
		Transform Shoe1 = driverShin1.Find("shoe1");
		Transform Shoe2 = driverShin2.Find("shoe2");
		
		GameObject shoe1Children = null;
		GameObject shoe1Shadow = null;
		GameObject shoe1Static = null;
		
		shoe1Children = new GameObject("shoe1");
		shoe1Children.AddComponent(typeof(SpriteRenderer));
		shoe1Children.transform.parent = ragdollShin1.transform;
		shoe1Children.transform.localPosition = Vector3.zero;
		shoe1Children.transform.localRotation = Quaternion.identity;
		// Side 1 draws at 35 with shadow 20 and static 36; side 2 uses 16, 5 and 17, so on both
		// sides the static layer sits one step above its shoe.
		shoe1Children.renderer.sortingOrder = 35;
		((SpriteRenderer) shoe1Children.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe1.GetComponent(typeof(SpriteRenderer))).sprite; 
		((SpriteRenderer) shoe1Children.GetComponent(typeof(SpriteRenderer))).color = ((SpriteRenderer)Shoe1.GetComponent(typeof(SpriteRenderer))).color; 
		listRends.Add((SpriteRenderer) shoe1Children.GetComponent(typeof(SpriteRenderer)));
		
		shoe1Shadow = new GameObject("shadow");
		shoe1Shadow.AddComponent(typeof(SpriteRenderer));
		// Shadow and static are parented to the new shoe rather than the shin, so they sit at the
		// shoe's origin and follow it.
		shoe1Shadow.transform.parent = shoe1Children.transform;
		shoe1Shadow.transform.localPosition = Vector3.zero;
		shoe1Shadow.transform.localRotation = Quaternion.identity;
		shoe1Shadow.renderer.sortingOrder = 20;
		((SpriteRenderer) shoe1Shadow.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe1.Find("shadow").GetComponent(typeof(SpriteRenderer))).sprite; 
		listRends.Add((SpriteRenderer) shoe1Shadow.GetComponent(typeof(SpriteRenderer)));
		
		shoe1Static = new GameObject("static");
		shoe1Static.AddComponent(typeof(SpriteRenderer));
		shoe1Static.transform.parent = shoe1Children.transform;
		shoe1Static.transform.localPosition = Vector3.zero;
		shoe1Static.transform.localRotation = Quaternion.identity;
		shoe1Static.renderer.sortingOrder = 36;
		((SpriteRenderer) shoe1Static.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe1.Find("static").GetComponent(typeof(SpriteRenderer))).sprite; 
		listRends.Add((SpriteRenderer) shoe1Static.GetComponent(typeof(SpriteRenderer)));
		
		GameObject shoe2Children = null;
		GameObject shoe2Shadow = null;
		GameObject shoe2Static = null;
		
		shoe2Children = new GameObject("shoe2");
		shoe2Children.AddComponent(typeof(SpriteRenderer));
		shoe2Children.transform.parent = ragdollShin2.transform;
		shoe2Children.transform.localPosition = Vector3.zero;
		shoe2Children.transform.localRotation = Quaternion.identity;
		// The side 2 shoe draws at 16, well below side 1's 35.
		shoe2Children.renderer.sortingOrder = 16;
		((SpriteRenderer) shoe2Children.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe2.GetComponent(typeof(SpriteRenderer))).sprite; 
		((SpriteRenderer) shoe2Children.GetComponent(typeof(SpriteRenderer))).color = ((SpriteRenderer)Shoe2.GetComponent(typeof(SpriteRenderer))).color; 
		listRends.Add((SpriteRenderer) shoe2Children.GetComponent(typeof(SpriteRenderer)));
		
		shoe2Shadow = new GameObject("shadow");
		shoe2Shadow.AddComponent(typeof(SpriteRenderer));
		shoe2Shadow.transform.parent = shoe2Children.transform;
		shoe2Shadow.transform.localPosition = Vector3.zero;
		shoe2Shadow.transform.localRotation = Quaternion.identity;
		shoe2Shadow.renderer.sortingOrder = 5;
		((SpriteRenderer) shoe2Shadow.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe2.Find("shadow").GetComponent(typeof(SpriteRenderer))).sprite; 
		listRends.Add((SpriteRenderer) shoe2Shadow.GetComponent(typeof(SpriteRenderer)));
		
		shoe2Static = new GameObject("static");
		shoe2Static.AddComponent(typeof(SpriteRenderer));
		shoe2Static.transform.parent = shoe2Children.transform;
		shoe2Static.transform.localPosition = Vector3.zero;
		shoe2Static.transform.localRotation = Quaternion.identity;
		shoe2Static.renderer.sortingOrder = 17;
		((SpriteRenderer) shoe2Static.GetComponent(typeof(SpriteRenderer))).sprite = ((SpriteRenderer)Shoe2.Find("static").GetComponent(typeof(SpriteRenderer))).sprite; 
		listRends.Add((SpriteRenderer) shoe2Static.GetComponent(typeof(SpriteRenderer)));
	

	}

	/// <summary>
	/// Has an empty body, so calling it changes nothing.
	/// </summary>
	public virtual void Main() {
	}
}
