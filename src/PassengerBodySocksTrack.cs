/*
 * Builds leg and sock sprite layers for each passenger seat and tints them from saved color
 * settings. Init reads the skin tone, then for every seat position calls InitBodySocks, which runs
 * InitRends (create renderers under the seat's thigh and shin bones, then group them) and then
 * InitColors (default colors, saved colors, sprites, tinting). The per-part renderer fields,
 * listRends, the groups and the color lists are shared scratch state that each position's pass
 * overwrites, so after Init they describe the last position built. Only position 0 stays visible,
 * and EnablePosRend and DisablePosRend later switch one position's renderers on or off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class PassengerBodySocksTrack : MonoBehaviour
{
	/// <summary>
	/// Number of color groups for the current body-socks option, set by InitDftColors; it bounds
	/// the loop in InitCurrColors.
	/// </summary>
	public int maxGroupsOfPartsSorted;
	/// <summary>
	/// One renderer list per passenger position, indexed by position; Enable/DisablePosRend toggle
	/// these lists.
	/// </summary>
	public List<List<SpriteRenderer>> listBodySocksForAllPos;
	/// <summary>
	/// Renderer list of the position built most recently; each InitRends call replaces it with a
	/// new list.
	/// </summary>
	public List<SpriteRenderer> listRends;
	public List<float[]> listDftColorValueArrays;
	public List<float[]> listEx1ColorValueArrays;
	/// <summary>
	/// Saved RGB per color group, read from PlayerPrefs with the defaults as fallback; ApplyColors
	/// uses entry 0 for the socks.
	/// </summary>
	public List<float[]> listCurrentColorValueArrays;
	public List<int> listSortingOrders;
	public Transform shin1;
	public Transform shin2;
	public Transform thigh1;
	public Transform thigh2;
	public List<List<SpriteRenderer>> listGroupsOfRendsSorted;
	public List<List<SpriteRenderer>> listGroupsOfRendsSortedColorable;
	public SpriteRenderer thigh1Rend;
	public SpriteRenderer thigh1ShadowRend;
	public SpriteRenderer thigh2Rend;
	public SpriteRenderer thigh2ShadowRend;
	public SpriteRenderer shin1Rend;
	public SpriteRenderer shin1ShadowRend;
	public SpriteRenderer shin2Rend;
	public SpriteRenderer shin2ShadowRend;
	public SpriteRenderer sock1Rend;
	public SpriteRenderer sock2Rend;
	/// <summary>
	/// Skin RGB shared by every position's bare thighs and shins, filled once in Init.
	/// </summary>
	public float[] dftSkinArrayColorValues;
	
	public void Awake ()
	{
	}
	
	public void Start ()
	{
	}
	
	/// <summary>
	/// When _heads is 1, nothing is set up and listBodySocksForAllPos stays unassigned.
	/// </summary>
	public void Init (int _heads, int _chosenBodyInd, int _maleOrFemale, VehicleType _vehicleType, int _maxPos)
	{
		if (_heads == 1) {
			return;
		}
		// The key, e.g. "MalePassengerBodySocksInd0PartInd0ColorComp:r", is the one InitCurrColors
		// reads for option 0, group 0, so the skin tone is that option's saved color; the fallback
		// equals case 0 in InitDftColors. A _maleOrFemale other than 0 or 1 leaves the array as it
		// was.
		if (_maleOrFemale == 0) {
			dftSkinArrayColorValues = new float[3] { PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f), PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f), PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f) };
		} else {
			if (_maleOrFemale == 1) {
				dftSkinArrayColorValues = new float[3] { PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "r", 0.925f), PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "g", 0.75f), PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + 0 + "PartInd" + 0 + "ColorComp:" + "b", 0.7f) };
			}
		}
		listBodySocksForAllPos = new List<List<SpriteRenderer>>();
		{
			// Each call returns its own list, because InitRends allocates a new listRends every
			// time.
			for (int i = 0; i < _maxPos; i++) {
				listBodySocksForAllPos.Add(InitBodySocks(_chosenBodyInd, i, _maleOrFemale));
			}
		}
		{
			// Starts at 1 so only position 0 stays shown; with _maxPos 3, positions 1 and 2 are
			// hidden.
			for (int i = 1; i < _maxPos; i++) {
				foreach (SpriteRenderer rend  in listBodySocksForAllPos[i]) {
					rend.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// InitRends must run first: InitColors reads the renderer fields and groups it has just
	/// assigned.
	/// </summary>
	public List<SpriteRenderer> InitBodySocks (int _chosenBodySocksInd, int _posInd, int _maleOrFemale)
	{
		InitRends(_posInd, _chosenBodySocksInd);
		InitColors(_chosenBodySocksInd, _maleOrFemale);
		return listRends;
	}
	
	public void InitRends (int _posInd, int _chosenBodySocksInd)
	{
		// GameObject.Find matches by name among active objects, e.g. "PassengerPos2"; if none is
		// found it returns null and .transform throws.
		Transform driverTr = GameObject.Find("PassengerPos" + _posInd).transform;
		shin1 = driverTr.Find("Shin1");
		shin2 = driverTr.Find("Shin2");
		thigh1 = driverTr.Find("Thigh1");
		thigh2 = driverTr.Find("Thigh2");
		listRends = new List<SpriteRenderer>();
		// Each new layer sits at the bone's local origin with identity rotation, so it moves and
		// turns with that bone.
		GameObject newUp = new GameObject("sockThigh1");
		newUp.AddComponent(typeof(SpriteRenderer));
		newUp.transform.parent = thigh1.transform;
		newUp.transform.localPosition = Vector3.zero;
		newUp.transform.localRotation = Quaternion.identity;
		thigh1Rend = (SpriteRenderer)newUp.GetComponent(typeof(SpriteRenderer));
		// Draws the skin layer 3 below the bone's first child renderer; the new object is appended
		// as the last sibling, so child 0 is a part already present when the bone has one.
		// Example: a child at order 12 puts this layer at 9.
		newUp.GetComponent<Renderer>().sortingOrder = ((SpriteRenderer)thigh1.GetChild(0).GetComponent(typeof(SpriteRenderer))).GetComponent<Renderer>().sortingOrder - 3;
		GameObject newUpShadow = new GameObject("sockThigh1Shadow");
		newUpShadow.AddComponent(typeof(SpriteRenderer));
		newUpShadow.transform.parent = thigh1.transform;
		newUpShadow.transform.localPosition = Vector3.zero;
		newUpShadow.transform.localRotation = Quaternion.identity;
		thigh1ShadowRend = (SpriteRenderer)newUpShadow.GetComponent(typeof(SpriteRenderer));
		// Shadow orders are fixed: 30 on side 1, 5 on side 2, whatever the limb's own order is.
		newUpShadow.GetComponent<Renderer>().sortingOrder = 30;
		newUp = new GameObject("sockThigh2");
		newUp.AddComponent(typeof(SpriteRenderer));
		newUp.transform.parent = thigh2.transform;
		newUp.transform.localPosition = Vector3.zero;
		newUp.transform.localRotation = Quaternion.identity;
		thigh2Rend = (SpriteRenderer)newUp.GetComponent(typeof(SpriteRenderer));
		newUp.GetComponent<Renderer>().sortingOrder = ((SpriteRenderer)thigh2.GetChild(0).GetComponent(typeof(SpriteRenderer))).GetComponent<Renderer>().sortingOrder - 3;
		newUpShadow = new GameObject("sockThigh2Shadow");
		newUpShadow.AddComponent(typeof(SpriteRenderer));
		newUpShadow.transform.parent = thigh2.transform;
		newUpShadow.transform.localPosition = Vector3.zero;
		newUpShadow.transform.localRotation = Quaternion.identity;
		thigh2ShadowRend = (SpriteRenderer)newUpShadow.GetComponent(typeof(SpriteRenderer));
		newUpShadow.GetComponent<Renderer>().sortingOrder = 5;
		newUp = new GameObject("sockShin1");
		newUp.AddComponent(typeof(SpriteRenderer));
		newUp.transform.parent = shin1.transform;
		newUp.transform.localPosition = Vector3.zero;
		newUp.transform.localRotation = Quaternion.identity;
		shin1Rend = (SpriteRenderer)newUp.GetComponent(typeof(SpriteRenderer));
		newUp.GetComponent<Renderer>().sortingOrder = ((SpriteRenderer)shin1.GetChild(0).GetComponent(typeof(SpriteRenderer))).GetComponent<Renderer>().sortingOrder - 3;
		newUpShadow = new GameObject("sockShin1Shadow");
		newUpShadow.AddComponent(typeof(SpriteRenderer));
		newUpShadow.transform.parent = shin1.transform;
		newUpShadow.transform.localPosition = Vector3.zero;
		newUpShadow.transform.localRotation = Quaternion.identity;
		shin1ShadowRend = (SpriteRenderer)newUpShadow.GetComponent(typeof(SpriteRenderer));
		newUpShadow.GetComponent<Renderer>().sortingOrder = 30;
		newUp = new GameObject("sockShin2");
		newUp.AddComponent(typeof(SpriteRenderer));
		newUp.transform.parent = shin2.transform;
		newUp.transform.localPosition = Vector3.zero;
		newUp.transform.localRotation = Quaternion.identity;
		shin2Rend = (SpriteRenderer)newUp.GetComponent(typeof(SpriteRenderer));
		newUp.GetComponent<Renderer>().sortingOrder = ((SpriteRenderer)shin2.GetChild(0).GetComponent(typeof(SpriteRenderer))).GetComponent<Renderer>().sortingOrder - 3;
		newUpShadow = new GameObject("sockShin2Shadow");
		newUpShadow.AddComponent(typeof(SpriteRenderer));
		newUpShadow.transform.parent = shin2.transform;
		newUpShadow.transform.localPosition = Vector3.zero;
		newUpShadow.transform.localRotation = Quaternion.identity;
		shin2ShadowRend = (SpriteRenderer)newUpShadow.GetComponent(typeof(SpriteRenderer));
		newUpShadow.GetComponent<Renderer>().sortingOrder = 5;
		// Each sock draws one above its shin skin layer, e.g. shin at 9 gives sock 10, so the sock
		// covers the bare shin.
		GameObject newSock = new GameObject("sock1");
		newSock.AddComponent(typeof(SpriteRenderer));
		newSock.transform.parent = shin1.transform;
		newSock.transform.localPosition = Vector3.zero;
		newSock.transform.localRotation = Quaternion.identity;
		sock1Rend = (SpriteRenderer)newSock.GetComponent(typeof(SpriteRenderer));
		sock1Rend.sortingOrder = shin1Rend.sortingOrder + 1;
		newSock = new GameObject("sock2");
		newSock.AddComponent(typeof(SpriteRenderer));
		newSock.transform.parent = shin2.transform;
		newSock.transform.localPosition = Vector3.zero;
		newSock.transform.localRotation = Quaternion.identity;
		sock2Rend = (SpriteRenderer)newSock.GetComponent(typeof(SpriteRenderer));
		sock2Rend.sortingOrder = shin2Rend.sortingOrder + 1;
		// All ten renderers, shadows included, go into listRends; this is the set that showing or
		// hiding a position toggles.
		listRends.Add(thigh1Rend);
		listRends.Add(thigh1ShadowRend);
		listRends.Add(thigh2Rend);
		listRends.Add(thigh2ShadowRend);
		listRends.Add(shin1Rend);
		listRends.Add(shin1ShadowRend);
		listRends.Add(shin2Rend);
		listRends.Add(shin2ShadowRend);
		listRends.Add(sock1Rend);
		listRends.Add(sock2Rend);
		InitListGroupsOfBodyRends(_chosenBodySocksInd);
	}
	
	/// <summary>
	/// Group 0 holds the four skin layers and group 1 the two socks; ApplyColors tints by these
	/// groups. Shadows are in no group.
	/// </summary>
	public void InitListGroupsOfBodyRends (int _chosenBodySocksInd)
	{
		listGroupsOfRendsSorted = new List<List<SpriteRenderer>>();
		listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		listGroupsOfRendsSorted.Add(new List<SpriteRenderer>());
		listGroupsOfRendsSorted[0].Add(thigh1Rend);
		listGroupsOfRendsSorted[0].Add(thigh2Rend);
		listGroupsOfRendsSorted[0].Add(shin1Rend);
		listGroupsOfRendsSorted[0].Add(shin2Rend);
		listGroupsOfRendsSorted[1].Add(sock1Rend);
		listGroupsOfRendsSorted[1].Add(sock2Rend);
		listGroupsOfRendsSortedColorable = new List<List<SpriteRenderer>>();
		// Option 0 marks the bare limbs as colorable, any other option the socks.
		if (_chosenBodySocksInd == 0) {
			listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
			listGroupsOfRendsSortedColorable[0].Add(thigh1Rend);
			listGroupsOfRendsSortedColorable[0].Add(thigh2Rend);
			listGroupsOfRendsSortedColorable[0].Add(shin1Rend);
			listGroupsOfRendsSortedColorable[0].Add(shin2Rend);
		} else {
			listGroupsOfRendsSortedColorable.Add(new List<SpriteRenderer>());
			listGroupsOfRendsSortedColorable[0].Add(sock1Rend);
			listGroupsOfRendsSortedColorable[0].Add(sock2Rend);
		}
	}
	
	/// <summary>
	/// _maleOrFemale is unboxed to int, so a boxed int works and any other type throws
	/// InvalidCastException. The order matters: current colors need the defaults and group count,
	/// and tinting needs the sprites' renderers and the colors in place.
	/// </summary>
	public void InitColors (int _chosenBodySocksInd, object _maleOrFemale)
	{
		InitDftColors(_chosenBodySocksInd);
		InitCurrColors(_chosenBodySocksInd, (int)_maleOrFemale);
		LoadSprites(_chosenBodySocksInd, (int)_maleOrFemale);
		ApplyColors(_chosenBodySocksInd);
	}
	
	/// <summary>
	/// Options 0 to 3 each set one group with a default and an alternate color; any other index
	/// adds no entries and leaves maxGroupsOfPartsSorted at its previous value.
	/// </summary>
	public void InitDftColors (int _chosenBodySocksInd)
	{
		listDftColorValueArrays = new List<float[]>();
		listEx1ColorValueArrays = new List<float[]>();
		switch (_chosenBodySocksInd) {
		case 0:
			maxGroupsOfPartsSorted = 1;
			listDftColorValueArrays.Add(new float[3] { 0.925f, 0.75f, 0.7f });
			listEx1ColorValueArrays.Add(new float[3] { 0.735f, 0.565f, 0.435f });
			break;
		case 1:
			maxGroupsOfPartsSorted = 1;
			listDftColorValueArrays.Add(new float[3] { 0.9f, 0.9f, 0.9f });
			listEx1ColorValueArrays.Add(new float[3] { 0.3f, 0.3f, 0.3f });
			break;
		case 2:
			maxGroupsOfPartsSorted = 1;
			listDftColorValueArrays.Add(new float[3] { 0.9f, 0.9f, 0.9f });
			listEx1ColorValueArrays.Add(new float[3] { 0.3f, 0.3f, 0.3f });
			break;
		case 3:
			maxGroupsOfPartsSorted = 1;
			listDftColorValueArrays.Add(new float[3] { 0.9f, 0.9f, 0.9f });
			listEx1ColorValueArrays.Add(new float[3] { 0.3f, 0.3f, 0.3f });
			break;
		}
	}
	
	public void InitCurrColors (int _chosenBodySocksInd, int _maleOrFemale)
	{
		listCurrentColorValueArrays = new List<float[]>();
		{
			// Example: option 1, male, group 0 reads
			// "MalePassengerBodySocksInd1PartInd0ColorComp:r" and falls back to 0.9, likewise for
			// g and b. A _maleOrFemale other than 0 or 1 adds nothing.
			for (int i = 0; i < maxGroupsOfPartsSorted; i++) {
				if (_maleOrFemale == 0) {
					listCurrentColorValueArrays.Add(new float[3] { PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Male" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
				} else {
					if (_maleOrFemale == 1) {
						listCurrentColorValueArrays.Add(new float[3] { PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "r", listDftColorValueArrays[i][0]), PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "g", listDftColorValueArrays[i][1]), PlayerPrefs.GetFloat("Female" + "Passenger" + "BodySocksInd" + _chosenBodySocksInd + "PartInd" + i + "ColorComp:" + "b", listDftColorValueArrays[i][2]) });
					}
				}
			}
		}
	}
	
	public void LoadSprites (int _chosenBodySocksInd, int _maleOrFemale)
	{
		// Only 0 selects the male sprite set; every other value takes the female set. The sock
		// sprite is looked up by option index, even for option 0, so the list needs an entry for
		// that index.
		if (_maleOrFemale == 0) {
			shin1Rend.sprite = ResourceSprites.Instance.spriteBareShin;
			shin2Rend.sprite = ResourceSprites.Instance.spriteBareShin;
			shin1ShadowRend.sprite = ResourceSprites.Instance.spriteBareShinShadow;
			shin2ShadowRend.sprite = ResourceSprites.Instance.spriteBareShinShadow;
			thigh1Rend.sprite = ResourceSprites.Instance.spriteBareThigh;
			thigh2Rend.sprite = ResourceSprites.Instance.spriteBareThigh;
			thigh1ShadowRend.sprite = ResourceSprites.Instance.spriteBareThighShadow;
			thigh2ShadowRend.sprite = ResourceSprites.Instance.spriteBareThighShadow;
			sock1Rend.sprite = ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];
			sock2Rend.sprite = ResourceSprites.Instance.listSpritesBodySocksMale[_chosenBodySocksInd];
		} else {
			shin1Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShin;
			shin2Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShin;
			shin1ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;
			shin2ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareShinShadow;
			thigh1Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThigh;
			thigh2Rend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThigh;
			thigh1ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;
			thigh2ShadowRend.sprite = ResourceSpritesRiderFemale.Instance.spriteBareThighShadow;
			sock1Rend.sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];
			sock2Rend.sprite = ResourceSpritesRiderFemale.Instance.listSpritesBodySocksFemale[_chosenBodySocksInd];
		}
	}
	
	public void ApplyColors (int _chosenBodySocksInd)
	{
		// Option 0 tints only the limbs, and the socks keep the renderer's default white tint.
		// Shadows are never tinted here. The skin tone always comes from Init, not from the
		// option's defaults.
		if (_chosenBodySocksInd == 0) {
			foreach (SpriteRenderer rendSortedBodyPart  in listGroupsOfRendsSorted[0]) {
				rendSortedBodyPart.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1f);
			}
		} else {
			foreach (SpriteRenderer rendSortedBodyPart  in listGroupsOfRendsSorted[0]) {
				rendSortedBodyPart.color = new Color(dftSkinArrayColorValues[0], dftSkinArrayColorValues[1], dftSkinArrayColorValues[2], 1f);
			}
			foreach (SpriteRenderer rendSortedBodyPart  in listGroupsOfRendsSorted[1]) {
				// Socks take group 0's current color; e.g. option 1 with nothing saved gives (0.9,
				// 0.9, 0.9, 1).
				rendSortedBodyPart.color = new Color(listCurrentColorValueArrays[0][0], listCurrentColorValueArrays[0][1], listCurrentColorValueArrays[0][2], 1f);
			}
		}
	}
	
	/// <summary>
	/// Hides every renderer of one position, shadows included; _driverPosInd must be below the
	/// _maxPos given to Init, or the list index throws.
	/// </summary>
	public void DisablePosRend (int _driverPosInd)
	{
		foreach (SpriteRenderer rend  in listBodySocksForAllPos[_driverPosInd]) {
			rend.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows one position's renderers again; it is the counterpart of DisablePosRend and has the
	/// same index range.
	/// </summary>
	public void EnablePosRend (int _driverPosInd)
	{
		foreach (SpriteRenderer rend  in listBodySocksForAllPos[_driverPosInd]) {
			rend.gameObject.SetActive(true);
		}
	}
	
	public void Main ()
	{
	
	}
}
