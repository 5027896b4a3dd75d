/*
 * Copies a seated passenger's look onto its ragdoll. Sprites, colors and sorting orders are
 * carried from the "PassengerPos0" hierarchy to its sibling "PassengerRagdoll", and every ragdoll
 * SpriteRenderer that is touched or created is collected in listRends. Init is the entry point: it
 * dresses the head (a helmet, or a bare head with cloned headgear), then the grid of body parts,
 * and caches the leg transforms. It then calls InitSocks and InitShoes, which rely on those cached
 * transforms and on passengerBodySocksTrack, so they only work after Init has run. Init also
 * relies on Start having set its loop bounds; while they are zero the body loop copies nothing.
 */
using UnityEngine;
using System.Collections.Generic;
// could have helmet on or off

[System.Serializable]
public class RagdollPassenger : MonoBehaviour {
	/// <summary>
	/// Set to 9 in Start. It is the outer loop bound in Init and the number of rows in
	/// renderOrders, which holds 9×7 = 63 entries.
	/// </summary>
	public int maxBodyParts; // top~bottom body parts.
	/// <summary>
	/// Set to 7 in Start. It is both the inner loop bound and the row stride used to index
	/// renderOrders, as i*7+j.
	/// </summary>
	public int maxRendsInBodyPart; // front~back draw order render list.
	/// <summary>
	/// Set at the end of Init from the passenger hierarchy. InitShoes looks for "shoe1" and "shoe2"
	/// under these two shins.
	/// </summary>
	private Transform passengerShin1;
	private Transform passengerShin2;
	/// <summary>
	/// The ragdoll thighs and shins are the parents of the sock, shadow and shoe sprites created in
	/// InitSocks and InitShoes.
	/// </summary>
	private Transform ragdollThigh1;
	private Transform ragdollThigh2;
	private Transform ragdollShin1;
	private Transform ragdollShin2;
	/// <summary>
	/// Init finds this by scene object name. InitSocks reads its thigh, shin and sock renderers as
	/// the source of sprite, color and base sorting order.
	/// </summary>
	public PassengerBodySocksTrack passengerBodySocksTrack;

	/// <summary>
	/// Filled in this order: head renderers, then body parts row by row, then socks, then shoes.
	/// </summary>
	public List<SpriteRenderer>listRends;

	/// <summary>
	/// These fixed values overwrite whatever the inspector holds for the two fields.
	/// </summary>
	public virtual void  Start (){
		maxBodyParts = 9;
		maxRendsInBodyPart = 7;
	}
//---------------------------------------------------------------------------------------------------

	public virtual void  Init ( int _heads,   int _helmetIsOn,   int _chosenBodyInd)
	{
		// Returns before anything is touched, so listRends, the leg fields and the socks and shoes
		// are left as they were.
		if (_heads==1) return; //there is no head so the passenger is a box 
		
		// A fresh list on each full Init, so renderers from an earlier call are dropped from it.
		listRends=new List<SpriteRenderer>();
		// Throws if no object named "PassengerBodySocksTrack" exists, because Find returns null.
		passengerBodySocksTrack = ((PassengerBodySocksTrack) GameObject.Find("PassengerBodySocksTrack").GetComponent( typeof(PassengerBodySocksTrack) ));
		//Initialying current passenger------------------------------
		Transform ppT=GameObject.Find("PassengerPos0").transform; //the one used by default in scene start(not changed as in passengercontroller)
		// The ragdoll is reached through the passenger's parent rather than found by name across
		// the whole scene.
		Transform parT=ppT.parent; //Passenger
		Transform ragdollT=parT.Find("PassengerRagdoll").transform; //graphics
				
		Transform ragdollHeadlessBody;
		
//here goes ADJUSTING head - helmet render order !!! 
//   NEW REALIZATION   for two and three body parts all heads including helmeted should have same order..for hte trick..

		if (_helmetIsOn!=0)
		{    //  WHEN  THERE IS A HELMET we need a minimum 3 images to break the head into..
			// Seven orders indexed by head child, so the passenger head may have at most seven
			// children. Children 0 to 4 get 41, child 5 gets 30 and sits below them, and child 6
			// gets 42 and sits on top.
			List<int>helmetOrders=new List<int>(new int[] { 41,41,41,41,41, 30, 42});
			
			//No probs with ragdoll here as it is the same sprite lost after removing eyebrows from legacy prefabs header
			ragdollHeadlessBody=ragdollT.transform.GetChild(0);
			// Finds PassengerPos0 again, so this is ppT.GetChild(0): the same head container that
			// child 0 of the ragdoll mirrors.
			Transform passH=GameObject.Find("PassengerPos0").transform.GetChild(0);//the head								
			SpriteRenderer ragdollHelmetRend=null;
			SpriteRenderer passHelmetRend=null;
			// Children are paired by index, so the ragdoll head needs at least as many children as
			// the passenger head, in the same order.
			for (int i=0;i<passH.childCount;i++)
			{
			ragdollHelmetRend=(SpriteRenderer)ragdollHeadlessBody.GetChild(i).GetComponent( typeof(SpriteRenderer) );
			passHelmetRend=(SpriteRenderer)passH.GetChild(i).GetComponent( typeof(SpriteRenderer) );	
			ragdollHelmetRend.sprite=passHelmetRend.sprite;
			ragdollHelmetRend.color=passHelmetRend.color;  // not bloody but shaded legacy
			// Sorting order comes from helmetOrders, not from the passenger renderer; only the
			// sprite and color are copied.
			ragdollHelmetRend.sortingOrder=helmetOrders[i];
			listRends.Add(ragdollHelmetRend);
			}
		}
// ------------------------
		else  
		if (_helmetIsOn==0)
		{
			// In the bare-head case child 0, the helmet head container, is hidden, and
			// HeadNoHelmet is shown in its place.
			ragdollHeadlessBody=ragdollT.transform.GetChild(0);
			ragdollHeadlessBody.gameObject.SetActive(false);
			Transform headNoHelmet=ppT.Find("HeadNoHelmet");
			Transform headNoHelmetRag=ragdollT.Find("HeadNoHelmet");

			// this will do the trick for double head decal, as we'll instantiate them from passenger prefab head, hat becomes "hat(Clone)"
			GameObject go=null;
			for (int ch=0;ch<headNoHelmet.childCount;ch++)
			{
				// Each child of the passenger's HeadNoHelmet is cloned at the ragdoll
				// HeadNoHelmet's pose. Unity names each copy with a "(Clone)" suffix, which is why
				// the hat is later found as "hat(Clone)".
				go=(GameObject)Object.Instantiate(headNoHelmet.GetChild(ch).gameObject, headNoHelmetRag.transform.position, headNoHelmetRag.transform.rotation);
				// Setting parent this way keeps the clone's world pose, so it stays where it was
				// instantiated.
				go.transform.parent=headNoHelmetRag;
			}

			 // Pairs the passenger children with ragdoll children by index. This lines up with the
			 // clones only if the ragdoll HeadNoHelmet held no children before cloning.
			 for (int g0=0;g0<headNoHelmet.childCount;g0++)
					{
				SpriteRenderer passHeadNoHelmetRend=((SpriteRenderer)headNoHelmet.GetChild(g0).GetComponent( typeof(SpriteRenderer) ));
				if (passHeadNoHelmetRend==null) continue; //some seem to use 3D mesh , no Sprite renderer

				SpriteRenderer ragHeadNoHelmetRend=((SpriteRenderer)headNoHelmetRag.GetChild(g0).GetComponent( typeof(SpriteRenderer) ));	
				// For example, a passenger part at order 12 gets 22 on the ragdoll. The +10 keeps
				// the relative layering of the head parts.
				ragHeadNoHelmetRend.sortingOrder=passHeadNoHelmetRend.sortingOrder+10;  //new understature to hat/helmet as hair ...
					}
// ------------------- 
		// It seems that not all headgears have hats..  so we should handle like below..
			Transform hatP=headNoHelmet.Find("hat");
			// Found by its clone name. It is null when the headgear has no hat, but it is used
			// only inside the hatP check below.
			Transform ragHat=headNoHelmetRag.Find("hat(Clone)");
			// Hat sub-sprites are nested one level deeper, so the loop above did not reach them
			// and they get the same +10 shift here.
			if(hatP != null)
			{
				for (int ig=0;ig<hatP.childCount;ig++)
					{
						SpriteRenderer hatRend=((SpriteRenderer)hatP.GetChild(ig).GetComponent( typeof(SpriteRenderer) ));
						SpriteRenderer ragHatRend=((SpriteRenderer)ragHat.GetChild(ig).GetComponent( typeof(SpriteRenderer) ));	
						ragHatRend.sortingOrder=hatRend.sortingOrder+10;  //new understature to hat/helmet as hair ...
					}
			}
// -------------------
			// it is logible to assume that four body parts are exactly the same no matter what kind of passengers are using it
			// it is only side body where there is shades- usual ,bloody, legacy
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(0).GetComponent( typeof(SpriteRenderer) ) ) ); // backHair
			// Head children are taken by fixed index: 0 back hair, 1 head, 2 front hair or hat, 3
			// brows.
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(1).GetComponent( typeof(SpriteRenderer) ) ) ); // head
			//if we have additional hats,we have to handle 
			if (hatP==null) listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(2).GetComponent( typeof(SpriteRenderer) ) ) ); // hairFront
			else
			{
			// With a hat, child 2 is expected to hold four SpriteRenderer children, and all four
			// are listed in place of a single front-hair renderer.
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(2).GetChild(0).GetComponent( typeof(SpriteRenderer) ) ) ); // hairFront
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(2).GetChild(1).GetComponent( typeof(SpriteRenderer) ) ) ); // hairFront
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(2).GetChild(2).GetComponent( typeof(SpriteRenderer) ) ) ); // hairFront
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(2).GetChild(3).GetComponent( typeof(SpriteRenderer) ) ) ); // hairFront
			}
			// Brows are always child 3, whether or not a hat is present.
			listRends.Add( ( (SpriteRenderer)headNoHelmetRag.GetChild(3).GetComponent( typeof(SpriteRenderer) ) ) ); // brows
		}		
// now body, two body parts have same render doRder, three another order
		List<int>renderOrders=null;
		// Both tables have 63 entries, 9 rows of 7. They differ only at index 13 (row 1, column
		// 6): 71 when _chosenBodyInd is 3, 78 otherwise. In each row columns 0 to 4 share one
		// order and column 5 is always 40.
		if (_chosenBodyInd==3) renderOrders=new List<int>(new int[] { 69,69,69, 69,69 , 40,70,
		77,77,77, 77,77 , 40,71,
		44,44,44, 44,44 , 40,45,
		75,75,75, 75,75 , 40,76,
		42,42,42, 42,42 , 40,43,
		67,67,67, 67,67 , 40,68,
		46,46,46, 46,46 , 40,47,
		73,73,73, 73,73 , 40,74,
		48,48,48, 48,48 , 40,49});
		else renderOrders=new List<int>(new int[] { 69,69,69, 69,69 , 40,70,
		77,77,77, 77,77 , 40,78,
		44,44,44, 44,44 , 40,45,
		75,75,75, 75,75 , 40,76,
		42,42,42, 42,42 , 40,43,
		67,67,67, 67,67 , 40,68,
		46,46,46, 46,46 , 40,47,
		73,73,73, 73,73 , 40,74,
		48,48,48, 48,48 , 40,49});
		
		SpriteRenderer ragdollBodySocksRender=null;
		SpriteRenderer passBodySocksRender=null;
		
		// Body part i sits at child 1+i in both hierarchies, because child 0 is the head
		// container. Each needs at least ten children, and each part needs seven children with
		// SpriteRenderers.
		for (int i=0;i<maxBodyParts;i++)
		{
			for (int j=0;j<maxRendsInBodyPart;j++)
			{
			ragdollBodySocksRender=((SpriteRenderer)ragdollT.transform.GetChild(1+i).transform.GetChild(j).GetComponent( typeof(SpriteRenderer) ));
			passBodySocksRender=((SpriteRenderer)ppT.transform.GetChild(1+i).transform.GetChild(j).GetComponent( typeof(SpriteRenderer) ));
			ragdollBodySocksRender.sprite=passBodySocksRender.sprite;
			ragdollBodySocksRender.color=passBodySocksRender.color;// legacy also shaded
			// Worked example: i=2, j=6 gives index 2*7+6 = 20, which is 45 in both tables.
			ragdollBodySocksRender.sortingOrder=renderOrders[i*maxRendsInBodyPart+j];
			listRends.Add(ragdollBodySocksRender);
			}
		}
		
//----


		passengerShin1 = ppT.Find("Shin1");
		passengerShin2 = ppT.Find("Shin2");
		ragdollThigh1 = ragdollT.Find("Thigh1");
		ragdollThigh2 = ragdollT.Find("Thigh2");
		ragdollShin1 = ragdollT.Find("Shin1");
		ragdollShin2 = ragdollT.Find("Shin2");	
		
		// These must run after the leg fields above are set, since both methods read them.
		InitSocks();	
		InitShoes();
	}//--Init------------------
	
	
	/// <summary>
	/// Creates ten sprite objects. Each of the four ragdoll leg bones gets a sock sprite and a
	/// shadow, and then each shin gets a "sock" overlay. Each object has zero local position and
	/// rotation, so it follows its bone as the ragdoll moves. Each new renderer is appended to
	/// listRends.
	/// </summary>
	public virtual void  InitSocks (){
		GameObject mGameObject;
		GameObject go;
		// sock of 1st thigh
		mGameObject = new GameObject("sockThigh1");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollThigh1.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;

		// For example, a tracked thigh renderer at order 50 gives the ragdoll sock order 70.
		mGameObject.GetComponent<Renderer>().sortingOrder = passengerBodySocksTrack.thigh1Rend.GetComponent<Renderer>().sortingOrder + 20; // chubby legs look
		( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) ))).sprite =  passengerBodySocksTrack.thigh1Rend.sprite;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.thigh1Rend.color;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		// sock shadow of 1st thigh
		mGameObject = new GameObject("sockThigh1Shadow");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollThigh1.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;
		// Shadows use a fixed order of 20 whatever the source order is. Their color is not copied,
		// so it keeps the SpriteRenderer default.
		mGameObject.GetComponent<Renderer>().sortingOrder =20;
		
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.thigh1ShadowRend.sprite;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		//-------------
		// sock of 2nd thigh
		mGameObject = new GameObject("sockThigh2");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollThigh2.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;

		// Same +20 shift as the first thigh, using the second thigh's tracked renderer.
		mGameObject.GetComponent<Renderer>().sortingOrder = passengerBodySocksTrack.thigh2Rend.GetComponent<Renderer>().sortingOrder + 20; // chubby legs look
		( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) ))).sprite =  passengerBodySocksTrack.thigh2Rend.sprite;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.thigh2Rend.color;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		// sock shadow of 2nd thigh
		mGameObject = new GameObject("sockThigh2Shadow");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollThigh2.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;
		mGameObject.GetComponent<Renderer>().sortingOrder =20;
		
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.thigh2ShadowRend.sprite;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		// -----------
		// sock of 1st shin
		mGameObject = new GameObject("sockShin1");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollShin1.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;

		// Shin socks follow the same pattern: the tracked order plus 20, with sprite and color
		// copied.
		mGameObject.GetComponent<Renderer>().sortingOrder = passengerBodySocksTrack.shin1Rend.GetComponent<Renderer>().sortingOrder + 20; // chubby legs look
		( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) ))).sprite =  passengerBodySocksTrack.shin1Rend.sprite;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.shin1Rend.color;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		// sock shadow of 1st shin
		mGameObject = new GameObject("sockShin1Shadow");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollShin1.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;
		mGameObject.GetComponent<Renderer>().sortingOrder = 20;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.shin1ShadowRend.sprite;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		//-------------
		// sock of 2nd shin
		mGameObject = new GameObject("sockShin2");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollShin2.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;
		
		mGameObject.GetComponent<Renderer>().sortingOrder =passengerBodySocksTrack.shin2Rend.GetComponent<Renderer>().sortingOrder+20; // chubby legs look
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).sprite= passengerBodySocksTrack.shin2Rend.sprite;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.shin2Rend.color;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );
		// sock shadow of 2nd shin
		mGameObject = new GameObject("sockShin2Shadow");
		mGameObject.AddComponent(typeof(SpriteRenderer));
		mGameObject.transform.parent = ragdollShin2.transform;
		mGameObject.transform.localPosition = Vector3.zero;
		mGameObject.transform.localRotation = Quaternion.identity;
		// All four shadows share order 20.
		mGameObject.GetComponent<Renderer>().sortingOrder = 20;
		((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.shin2ShadowRend.sprite;
		listRends.Add( ((SpriteRenderer)mGameObject.GetComponent( typeof(SpriteRenderer) )) );


		// socks
		// sock of 1st shin
		go = new GameObject("sock1");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = ragdollShin1.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		
		// The sock1 and sock2 overlays also get the tracked order plus 20, so their layering
		// against the leg socks comes from the source orders.
		go.GetComponent<Renderer>().sortingOrder = passengerBodySocksTrack.sock1Rend.GetComponent<Renderer>().sortingOrder + 20;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.sock1Rend.sprite;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.sock1Rend.color;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
		// sock of 2nd shin
		go = new GameObject("sock2");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = ragdollShin2.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		
		go.GetComponent<Renderer>().sortingOrder = passengerBodySocksTrack.sock2Rend.GetComponent<Renderer>().sortingOrder + 20;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite =  passengerBodySocksTrack.sock2Rend.sprite;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).color =  passengerBodySocksTrack.sock2Rend.color;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
	}
//---InitSocks-----------------------------------------------------------------------------
	public virtual void  InitShoes (){

		// Each shoe needs "shadow" and "static" children with SpriteRenderers; a missing shoe or
		// child makes a later GetComponent call throw.
		Transform ptsT1=passengerShin1.Find("shoe1");
		Transform ptsT2=passengerShin2.Find("shoe2");
		GameObject shoeRig1, shoeRig2, go;
		
		// The shoe holder carries the shoe sprite and color itself, and it is also the parent of
		// the shadow and static pieces.
		shoeRig1 = new GameObject("shoe1");// 1st shoe holder container
		shoeRig1.AddComponent(typeof(SpriteRenderer));
		shoeRig1.transform.parent = ragdollShin1.transform;
		shoeRig1.transform.localPosition = Vector3.zero;
		shoeRig1.transform.localRotation = Quaternion.identity;
		// Fixed orders put every piece of shoe 1 (shadow 60, shoe 75, static 76) above every piece
		// of shoe 2 (shadow 40, shoe 50, static 51).
		shoeRig1.GetComponent<Renderer>().sortingOrder = 75;
		((SpriteRenderer)shoeRig1.GetComponent( typeof(SpriteRenderer) )).sprite =  ((SpriteRenderer)ptsT1.GetComponent( typeof(SpriteRenderer) )).sprite;
		((SpriteRenderer)shoeRig1.GetComponent( typeof(SpriteRenderer) )).color =  ((SpriteRenderer)ptsT1.GetComponent( typeof(SpriteRenderer) )).color;
		listRends.Add( ((SpriteRenderer)shoeRig1.GetComponent( typeof(SpriteRenderer) )) );
		//-----1st shoe shadow
		go =new GameObject("shadow");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shoeRig1.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.GetComponent<Renderer>().sortingOrder = 60;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite = ((SpriteRenderer) ptsT1.Find("shadow").GetComponent( typeof(SpriteRenderer) )).sprite;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
//-----static shoe color part
		go =new GameObject("static");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shoeRig1.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.GetComponent<Renderer>().sortingOrder = 76;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite = ((SpriteRenderer) ptsT1.Find("static").GetComponent( typeof(SpriteRenderer) )).sprite;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
//------------
		
		shoeRig2 = new GameObject("shoe2");
		shoeRig2.AddComponent(typeof(SpriteRenderer));
		shoeRig2.transform.parent = ragdollShin2.transform;
		shoeRig2.transform.localPosition = Vector3.zero;
		shoeRig2.transform.localRotation = Quaternion.identity;
		// The second shoe's pieces keep the same relative order as the first's: shadow below the
		// shoe, and static one step above it.
		shoeRig2.GetComponent<Renderer>().sortingOrder = 50;
		((SpriteRenderer)shoeRig2.GetComponent( typeof(SpriteRenderer) )).sprite =  ((SpriteRenderer)ptsT2.GetComponent( typeof(SpriteRenderer) )).sprite;
		((SpriteRenderer)shoeRig2.GetComponent( typeof(SpriteRenderer) )).color =  ((SpriteRenderer)ptsT2.GetComponent( typeof(SpriteRenderer) )).color;
		listRends.Add( ((SpriteRenderer)shoeRig2.GetComponent( typeof(SpriteRenderer) )) );
	//2nd shoe shadow
		go =new GameObject("shadow");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shoeRig2.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.GetComponent<Renderer>().sortingOrder = 40;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite = ((SpriteRenderer) ptsT2.Find("shadow").GetComponent( typeof(SpriteRenderer) )).sprite;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
//- static
		go =new GameObject("static");
		go.AddComponent(typeof(SpriteRenderer));
		go.transform.parent = shoeRig2.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.GetComponent<Renderer>().sortingOrder = 51;
		((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )).sprite = ((SpriteRenderer) ptsT2.Find("static").GetComponent( typeof(SpriteRenderer) )).sprite;
		listRends.Add( ((SpriteRenderer)go.GetComponent( typeof(SpriteRenderer) )) );
	}
//---InitShoes------------------------------------------------------------------------------
	public virtual void  Main (){}

}
