/*
 * Drives the header buttons, part-number buttons, arrow label and color sliders of the rider
 * customization menu, for a driver and a passenger who can each be male or female. Each action
 * branches on shared state: currentCharacterInd, the chosen gender of that character,
 * currentMainPartInd and the body or no-helmet sub-part index.
 * UpdateTxtArrowsAndInitSliderHandleValues shows the chosen index of the current part and seeds
 * the sliders from that part's first renderer. UpdateWantedPlayerPrefs passes the chosen indices
 * to the part menus. UpdatePartNumberBtns shows one number button per colorable piece.
 * InitHeaderBtns sets up the starting button state from the driver's stored helmet flags.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//		menu to let the user choose different options for the driver and passenger

public partial class MenuPaintRiders : MonoBehaviour
{
	/// <summary>
	/// Walks character, then gender, then main part, then sub-part, and acts on at most one leaf;
	/// if no branch matches, nothing changes. Labels are 1-based: chosenHelmetIndDrvMale 0 shows
	/// "Helmet 1". The slider seed is the color of the first renderer in listRends, or of the first
	/// entry of the first sorted group. An empty list there makes the [0] lookup throw.
	/// </summary>
	public virtual void UpdateTxtArrowsAndInitSliderHandleValues()
	{
		if (currentCharacterInd == _DRIVER)
		{
			if (chosenDrvMaleOrFemale == _MALE)
			{
				if (currentMainPartInd == _HEAD)
				{
					txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
					InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				}
				else if (currentMainPartInd == _BODY)
				{
					if (currentBodySubPartInd == _BODY_UPPER)
					{
						txtArrows.text = "Upper " + (chosenBodyUpperIndDrvMale + 1);
						InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_LOWER)
					{
						txtArrows.text = "Lower " + (chosenBodyLowerIndDrvMale + 1);
						InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SOCKS)
					{
						// Socks index 0 reads as "None", and other socks indices are shown without
						// adding 1, so index 2 shows "Socks 2". Socks are the only part that reads
						// listGroupsOfRendsSortedColorable instead of listGroupsOfRendsSorted.
						if (chosenBodySocksIndDrvMale == 0) txtArrows.text = "None";
						else txtArrows.text = "Socks " + chosenBodySocksIndDrvMale;
						InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SHOES)
					{
						txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvMale + 1);
						InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
					}
				}
				else if (currentMainPartInd == _NO_HELMET)
					
					if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
						InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
					
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_HAIR)
						{
							// The head sub-part above sets no text, so txtArrows keeps whatever
							// label it last held. The brace-less else-if chain under _NO_HELMET
							// forms one statement, so it stays attached to that branch.
							txtArrows.text = "Hair "+(chosenNoHelmetHairIndDrvMale+1);
							InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT)
						{
							txtArrows.text = "Hat "+(chosenNoHelmetHatIndDrvMale+1);
							InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_GLASSES)
						{
							txtArrows.text = "Glasses "+(chosenNoHelmetGlassesIndDrvMale+1);
							InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);
						}
			}
			
			else if (chosenDrvMaleOrFemale == _FEMALE)
			{
				// Mirrors the male branch but reads the Female index fields. The same driver menus
				// serve both genders; only the index passed in differs.
				if (currentMainPartInd == _HEAD)
				{
					txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
					InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
				}
				else if (currentMainPartInd == _BODY)
				{
					if (currentBodySubPartInd == _BODY_UPPER)
					{
						txtArrows.text = "Upper " + (chosenBodyUpperIndDrvFemale + 1);
						InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_LOWER)
					{
						txtArrows.text = "Lower " + (chosenBodyLowerIndDrvFemale + 1);
						InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SOCKS)
					{
						if (chosenBodySocksIndDrvFemale == 0) txtArrows.text = "None";
						else txtArrows.text = "Socks " + chosenBodySocksIndDrvFemale;
						InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SHOES)
					{
						txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvFemale + 1);
						InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
					}
				}
				else if (currentMainPartInd == _NO_HELMET)
					
					if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
						InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
					
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_HAIR)
						{
							txtArrows.text = "Hair "+(chosenNoHelmetHairIndDrvFemale+1);
							InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT)
						{
							txtArrows.text = "Hat "+(chosenNoHelmetHatIndDrvFemale+1);
							InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_GLASSES)
						{
							txtArrows.text = "Glasses "+(chosenNoHelmetGlassesIndDrvFemale+1);
							InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);
						}
			}
		}
		
		else if (currentCharacterInd == _PASSENGER)
		{
			// Passenger branch: the same shape as the driver's, but it switches on
			// chosenPassMaleOrFemale and reads the passenger* menus and the Pass index fields.
			if (chosenPassMaleOrFemale == _MALE)
			{
				if (currentMainPartInd == _HEAD)
				{
					txtArrows.text = "Helmet " + (chosenHelmetIndPassMale + 1);
					InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				}
				else if (currentMainPartInd == _BODY)
				{
					if (currentBodySubPartInd == _BODY_UPPER)
					{
						txtArrows.text = "Upper " + (chosenBodyUpperIndPassMale + 1);
						InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_LOWER)
					{
						txtArrows.text = "Lower " + (chosenBodyLowerIndPassMale + 1);
						InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SOCKS)
					{
						if (chosenBodySocksIndPassMale == 0) txtArrows.text = "None";
						else txtArrows.text = "Socks " + chosenBodySocksIndPassMale;
						InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SHOES)
					{
						txtArrows.text = "Shoes " + (chosenBodyShoesIndPassMale + 1);
						InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
					}
				}
				else if (currentMainPartInd == _NO_HELMET)
					
					if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
						InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
					
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_HAIR)
						{
							txtArrows.text = "Hair "+(chosenNoHelmetHairIndPassMale+1);
							InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT)
						{
							txtArrows.text = "Hat "+(chosenNoHelmetHatIndPassMale+1);
							InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_GLASSES)
						{
							txtArrows.text = "Glasses "+(chosenNoHelmetGlassesIndPassMale+1);
							InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);
						}
			}
			else if (chosenPassMaleOrFemale == _FEMALE)
			{
				if (currentMainPartInd == _HEAD)
				{
					txtArrows.text = "Helmet " + (chosenHelmetIndPassFemale + 1);
					InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
				}
				else if (currentMainPartInd == _BODY)
				{
					if (currentBodySubPartInd == _BODY_UPPER)
					{
						txtArrows.text = "Upper " + (chosenBodyUpperIndPassFemale + 1);
						InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_LOWER)
					{
						txtArrows.text = "Lower " + (chosenBodyLowerIndPassFemale + 1);
						InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SOCKS)
					{
						if (chosenBodySocksIndPassFemale == 0) txtArrows.text = "None";
						else txtArrows.text = "Socks " + chosenBodySocksIndPassFemale;
						InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
					}
					else if (currentBodySubPartInd == _BODY_SHOES)
					{
						txtArrows.text = "Shoes " + (chosenBodyShoesIndPassFemale + 1);
						InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
					}
				}
				else if (currentMainPartInd == _NO_HELMET)
					
					if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
						InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
					
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_HAIR)
						{
							txtArrows.text = "Hair "+(chosenNoHelmetHairIndPassFemale+1);
							InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT)
						{
							txtArrows.text = "Hat "+(chosenNoHelmetHatIndPassFemale+1);
							InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
						}
						
					else if (currentNoHelmetSubPartInd ==_NO_HELMET_GLASSES)
						{
							txtArrows.text = "Glasses "+(chosenNoHelmetGlassesIndPassFemale+1);
							InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);
						}
			}
		}
	}
	
	
	
	/// <summary>
	/// Passes each relevant menu's chosen index, with the character's gender value, to that menu's
	/// UpdatePlayerPrefs. The head part sends only the helmet. Body and no-helmet send all four of
	/// their sub-parts, whichever sub-part is currently shown.
	/// </summary>
	public virtual void UpdateWantedPlayerPrefs()
	{
		if (currentCharacterInd == _DRIVER)
		{
			if (chosenDrvMaleOrFemale == _MALE)
			{
				if (currentMainPartInd == _HEAD) driverHelmetMenu.UpdatePlayerPrefs(chosenHelmetIndDrvMale,chosenDrvMaleOrFemale);
				
				else if (currentMainPartInd == _BODY)
				{
					driverBodyUpperMenu.UpdatePlayerPrefs(chosenBodyUpperIndDrvMale,chosenDrvMaleOrFemale);
					driverBodyLowerMenu.UpdatePlayerPrefs(chosenBodyLowerIndDrvMale,chosenDrvMaleOrFemale);
					driverBodySocksMenu.UpdatePlayerPrefs(chosenBodySocksIndDrvMale,chosenDrvMaleOrFemale);
					driverBodyShoesMenu.UpdatePlayerPrefs(chosenBodyShoesIndDrvMale,chosenDrvMaleOrFemale);
				}
				
				else if (currentMainPartInd == _NO_HELMET)
				{
					// The no-helmet head index is stored here even though the arrow label never
					// displays it.
					driverNoHelmetHeadMenu.UpdatePlayerPrefs(chosenNoHelmetHeadIndDrvMale,chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdatePlayerPrefs(chosenNoHelmetHairIndDrvMale,chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdatePlayerPrefs(chosenNoHelmetHatIndDrvMale,chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdatePlayerPrefs(chosenNoHelmetGlassesIndDrvMale,chosenDrvMaleOrFemale);
				}
			}
			
			else if (chosenDrvMaleOrFemale == _FEMALE)
			{
				if (currentMainPartInd == _HEAD) driverHelmetMenu.UpdatePlayerPrefs(chosenHelmetIndDrvFemale,chosenDrvMaleOrFemale);
				
				else if (currentMainPartInd == _BODY)
				{
					driverBodyUpperMenu.UpdatePlayerPrefs(chosenBodyUpperIndDrvFemale,chosenDrvMaleOrFemale);
					driverBodyLowerMenu.UpdatePlayerPrefs(chosenBodyLowerIndDrvFemale,chosenDrvMaleOrFemale);
					driverBodySocksMenu.UpdatePlayerPrefs(chosenBodySocksIndDrvFemale,chosenDrvMaleOrFemale);
					driverBodyShoesMenu.UpdatePlayerPrefs(chosenBodyShoesIndDrvFemale,chosenDrvMaleOrFemale);
				}
				
				else if (currentMainPartInd == _NO_HELMET)
				{
					driverNoHelmetHeadMenu.UpdatePlayerPrefs(chosenNoHelmetHeadIndDrvFemale,chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdatePlayerPrefs(chosenNoHelmetHairIndDrvFemale,chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdatePlayerPrefs(chosenNoHelmetHatIndDrvFemale,chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdatePlayerPrefs(chosenNoHelmetGlassesIndDrvFemale,chosenDrvMaleOrFemale);
				}
			}
		}
		
		else if (currentCharacterInd == _PASSENGER)
		{
			if (chosenPassMaleOrFemale == _MALE)
			{
				// Passenger writes read chosenPassMaleOrFemale, so the driver's and passenger's
				// gender choices stay independent.
				if (currentMainPartInd == _HEAD) passengerHelmetMenu.UpdatePlayerPrefs(chosenHelmetIndPassMale,chosenPassMaleOrFemale);
				
				else if (currentMainPartInd == _BODY)
				{
					passengerBodyUpperMenu.UpdatePlayerPrefs(chosenBodyUpperIndPassMale,chosenPassMaleOrFemale);
					passengerBodyLowerMenu.UpdatePlayerPrefs(chosenBodyLowerIndPassMale,chosenPassMaleOrFemale);
					passengerBodySocksMenu.UpdatePlayerPrefs(chosenBodySocksIndPassMale,chosenPassMaleOrFemale);
					passengerBodyShoesMenu.UpdatePlayerPrefs(chosenBodyShoesIndPassMale,chosenPassMaleOrFemale);
				}
				
				else if (currentMainPartInd == _NO_HELMET)
				{
					passengerNoHelmetHeadMenu.UpdatePlayerPrefs(chosenNoHelmetHeadIndPassMale,chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdatePlayerPrefs(chosenNoHelmetHairIndPassMale,chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdatePlayerPrefs(chosenNoHelmetHatIndPassMale,chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdatePlayerPrefs(chosenNoHelmetGlassesIndPassMale,chosenPassMaleOrFemale);
				}
			}
			
			else if (chosenPassMaleOrFemale == _FEMALE)
			{
				if (currentMainPartInd == _HEAD) passengerHelmetMenu.UpdatePlayerPrefs(chosenHelmetIndPassFemale,chosenPassMaleOrFemale);
				
				else if (currentMainPartInd == _BODY)
				{
					passengerBodyUpperMenu.UpdatePlayerPrefs(chosenBodyUpperIndPassFemale,chosenPassMaleOrFemale);
					passengerBodyLowerMenu.UpdatePlayerPrefs(chosenBodyLowerIndPassFemale,chosenPassMaleOrFemale);
					passengerBodySocksMenu.UpdatePlayerPrefs(chosenBodySocksIndPassFemale,chosenPassMaleOrFemale);
					passengerBodyShoesMenu.UpdatePlayerPrefs(chosenBodyShoesIndPassFemale,chosenPassMaleOrFemale);
				}
				
				else if (currentMainPartInd == _NO_HELMET)
				{
					passengerNoHelmetHeadMenu.UpdatePlayerPrefs(chosenNoHelmetHeadIndPassFemale,chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdatePlayerPrefs(chosenNoHelmetHairIndPassFemale,chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdatePlayerPrefs(chosenNoHelmetHatIndPassFemale,chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdatePlayerPrefs(chosenNoHelmetGlassesIndPassFemale,chosenPassMaleOrFemale);
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Rebuilds the row of part-number buttons for the current character and part. All nine
	/// current*PartInd fields go back to 0, and every button is hidden. Then as many buttons are
	/// shown as the menu reports, and button 0 is darkened as the selected one. Helmet, shoes and
	/// no-helmet parts count maxColorableRends; upper, lower and socks count
	/// maxGroupsOfPartsSorted. Example: maxGroupsOfPartsSorted 3 shows buttons 0 to 2 with 0
	/// darkened.
	/// </summary>
	public virtual void UpdatePartNumberBtns()
	{
		currentHeadPartInd = 0;
		currentNoHelmetHeadPartInd = 0;
		currentNoHelmetHairPartInd = 0;
		currentNoHelmetHatPartInd = 0;
		currentNoHelmetGlassesPartInd = 0;
		currentBodyUpperPartInd = 0; 
		currentBodyLowerPartInd = 0; 
		currentBodySocksPartInd = 0; 
		currentBodyShoesPartInd = 0; 
		
		// Must come before the activation, because ActivateEnoughPartNumberBtns only turns buttons
		// on. Without it, extra buttons left over from a part with more pieces would stay visible.
		DeactivateAllPartNumberBtns();
		
		if (currentCharacterInd == _DRIVER)
		{
			if (currentMainPartInd == _HEAD)
				ActivateEnoughPartNumberBtns(driverHelmetMenu.maxColorableRends);
			
			else if (currentMainPartInd == _BODY)
			{
				if (currentBodySubPartInd == _BODY_UPPER) ActivateEnoughPartNumberBtns(driverBodyUpperMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_LOWER) ActivateEnoughPartNumberBtns(driverBodyLowerMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_SOCKS) ActivateEnoughPartNumberBtns(driverBodySocksMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_SHOES) ActivateEnoughPartNumberBtns(driverBodyShoesMenu.maxColorableRends);
			}
			
			else if (currentMainPartInd == _NO_HELMET)
				if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) ActivateEnoughPartNumberBtns(driverNoHelmetHeadMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) ActivateEnoughPartNumberBtns(driverNoHelmetHairMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) ActivateEnoughPartNumberBtns(driverNoHelmetHatMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) ActivateEnoughPartNumberBtns(driverNoHelmetGlassesMenu.maxColorableRends);
		}
		
		else if (currentCharacterInd == _PASSENGER)
		{
			if (currentMainPartInd == _HEAD)
				ActivateEnoughPartNumberBtns(passengerHelmetMenu.maxColorableRends);
			
			else if (currentMainPartInd == _BODY)
			{
				if (currentBodySubPartInd == _BODY_UPPER) ActivateEnoughPartNumberBtns(passengerBodyUpperMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_LOWER) ActivateEnoughPartNumberBtns(passengerBodyLowerMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_SOCKS) ActivateEnoughPartNumberBtns(passengerBodySocksMenu.maxGroupsOfPartsSorted);
				else if (currentBodySubPartInd == _BODY_SHOES) ActivateEnoughPartNumberBtns(passengerBodyShoesMenu.maxColorableRends);
			}
			
			else if (currentMainPartInd == _NO_HELMET)
				if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) ActivateEnoughPartNumberBtns(passengerNoHelmetHeadMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) ActivateEnoughPartNumberBtns(passengerNoHelmetHairMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) ActivateEnoughPartNumberBtns(passengerNoHelmetHatMenu.maxColorableRends);
				else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) ActivateEnoughPartNumberBtns(passengerNoHelmetGlassesMenu.maxColorableRends);
		}
		
		// The darkened button 0 matches the indices reset to 0 above. It is set whatever count was
		// activated, even when that count was zero.
		listPartNumberBtnGts[0].color = darkenedPartNumberColor;
	}
	
	
	
	/// <summary>
	/// Turns off both the GameObject and its GUITexture and restores the normal color, so each
	/// button ends hidden and unselected.
	/// </summary>
	public virtual void DeactivateAllPartNumberBtns()
	{
		foreach (GUITexture go in listPartNumberBtnGts)
		{
			go.gameObject.SetActive(false);
			go.gameObject.GetComponent<GUITexture>().enabled = false;
			go.color = normalPartNumberColor;
		}
	}
	
	
	
	/// <summary>
	/// Activates buttons at indices 0 to nroBtns-1; zero or a negative count activates none.
	/// nroBtns above the list's Count throws on the index. It enables the object and the component
	/// because DeactivateAllPartNumberBtns turned both off.
	/// </summary>
	public virtual void ActivateEnoughPartNumberBtns(int nroBtns)
	{
		for (int ind = 0; ind < nroBtns; ind++)
		{
			listPartNumberBtnGts[ind].gameObject.SetActive(true);
			listPartNumberBtnGts[ind].gameObject.GetComponent<GUITexture>().enabled = true;
		}
	}
	
	
	
	/// <summary>
	/// Changes only colors and leaves active state alone. Used with SetPartNumberBtnToDarkened to
	/// move the highlight within an already built row.
	/// </summary>
	public virtual void SetAllPartNumberBtnsToNormalColor()
	{
		foreach (GUITexture go in listPartNumberBtnGts)
			go.color = normalPartNumberColor;
	}
	
	
	
	/// <summary>
	/// ind must be a valid index into listPartNumberBtnGts; the other buttons keep their color, so
	/// clear them first with SetAllPartNumberBtnsToNormalColor.
	/// </summary>
	public virtual void SetPartNumberBtnToDarkened(int ind)
	{
		listPartNumberBtnGts[ind].color = darkenedPartNumberColor;
	}
	
	
	
	/// <summary>
	/// Order matters: InitBtnColors reads btnHeadColorBlock, so InitBtnColorBlocks must run before
	/// it. The helmet, no-helmet and gender steps read only driver state, so the header always
	/// starts on the driver. The part-number buttons and arrows come last.
	/// </summary>
	public virtual void InitHeaderBtns()
	{
		InitBtnColorBlocks();
		InitBtnColors();
		InitListBtns();
		InitBtnDriver();
		InitBtnPassenger();
		InitBtnHelmet();
		InitBtnNoHelmet();
		InitBtnNoHelmetSubBtns();
		InitBtnBodySubBtns();
		InitMaleOrFemaleBtn(_DRIVER);
		
		InitPartNumberButtons();
		InitArrows();
	}
	
	
	
	/// <summary>
	/// ColorBlock is a struct, so each field holds a copy taken now; later edits to a button's
	/// colors do not reach these fields. The no-helmet, no-helmet sub-part and gender blocks are
	/// all copied from btnBody.
	/// </summary>
	public virtual void InitBtnColorBlocks()
	{
		btnDriverColorBlock = btnDriver.colors;
		btnPassengerColorBlock = btnPassenger.colors;
		btnHeadColorBlock = btnHead.colors;
		btnBodyColorBlock = btnBody.colors;
		btnNoHelmetColorBlock = btnBody.colors;
		btnNoHelmetHeadColorBlock = btnBody.colors;
		btnNoHelmetHairColorBlock = btnBody.colors;
		btnNoHelmetHatColorBlock = btnBody.colors;
		btnNoHelmetGlassesColorBlock = btnBody.colors;
		btnBodyUpperColorBlock = btnBodyUpper.colors;
		btnBodyLowerColorBlock = btnBodyLower.colors;
		btnBodySocksColorBlock = btnBodySocks.colors;
		btnBodyShoesColorBlock = btnBodyShoes.colors;
		btnGenderColorBlock = btnBody.colors;
		
		// Built fresh on each call, in the same order as listBtns in InitListBtns, so index i in
		// both lists refers to the same button across all 14 entries.
		listBtnColorBlocks = new List<ColorBlock>();
		listBtnColorBlocks.Add(btnDriverColorBlock);
		listBtnColorBlocks.Add(btnPassengerColorBlock);
		listBtnColorBlocks.Add(btnHeadColorBlock);
		listBtnColorBlocks.Add(btnBodyColorBlock);
		listBtnColorBlocks.Add(btnNoHelmetColorBlock);
		listBtnColorBlocks.Add(btnNoHelmetHeadColorBlock);
		listBtnColorBlocks.Add(btnNoHelmetHairColorBlock);
		listBtnColorBlocks.Add(btnNoHelmetHatColorBlock);
		listBtnColorBlocks.Add(btnNoHelmetGlassesColorBlock);
		listBtnColorBlocks.Add(btnBodyUpperColorBlock);
		listBtnColorBlocks.Add(btnBodyLowerColorBlock);
		listBtnColorBlocks.Add(btnBodySocksColorBlock);
		listBtnColorBlocks.Add(btnBodyShoesColorBlock);
		listBtnColorBlocks.Add(btnGenderColorBlock);
	}
	
	
	
	/// <summary>
	/// The head button's normal, highlighted and pressed colors are kept as the shared reference
	/// palette.
	/// </summary>
	public virtual void InitBtnColors()
	{
		btnColorNormal = btnHeadColorBlock.normalColor;
		btnColorHighLighted = btnHeadColorBlock.highlightedColor;
		btnColorPressed = btnHeadColorBlock.pressedColor;
	}
	
	
	
	/// <summary>
	/// Appends without clearing, so a second call would add another copy of the 14 buttons.
	/// </summary>
	public virtual void InitListBtns()
	{
		listBtns.Add(btnDriver);
		listBtns.Add(btnPassenger);
		listBtns.Add(btnHead);
		listBtns.Add(btnBody);
		listBtns.Add(btnNoHelmet);
		listBtns.Add(btnNoHelmetHead);
		listBtns.Add(btnNoHelmetHair);
		listBtns.Add(btnNoHelmetHat);
		listBtns.Add(btnNoHelmetGlasses);
		listBtns.Add(btnBodyUpper);
		listBtns.Add(btnBodyLower);
		listBtns.Add(btnBodySocks);
		listBtns.Add(btnBodyShoes);
		listBtns.Add(btnMaleOrFemale);
	}
	
	
	
	public virtual void InitBtnDriver()
	{
		// The driver tab is selected at start, which matches InitMaleOrFemaleBtn being called with
		// _DRIVER below.
		SetBtnSelected(_BTN_DRIVER);
	}
	
	
	
	/// <summary>
	/// Only when heads equals 1 is the passenger button made non-interactable, its text dimmed to
	/// half-alpha white and every Outline under the text switched off. Any other value leaves the
	/// button as set up in the scene.
	/// </summary>
	public virtual void InitBtnPassenger()
	{
		if (heads == 1)
		{
			btnPassenger.interactable = false;
			btnPassengerText.color = new Color(1f, 1f, 1f, 0.5f);
			Outline[] outlineArr = btnPassengerText.GetComponentsInChildren<Outline>();
			for (int i = 0; i < outlineArr.Length; i++) outlineArr[i].enabled = false;
		}
	}
	
	
	
	/// <summary>
	/// A nonzero driver helmet flag for the chosen gender selects the head button and shows the
	/// 1-based helmet label. A zero flag is handled by InitBtnNoHelmet.
	/// </summary>
	public virtual void InitBtnHelmet()
	{
		if (chosenDrvMaleOrFemale == _MALE)
		{
			if (helmetIsOnDrvMale != 0)
			{
				SetBtnSelected(_BTN_HEAD);
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
			}
		}
		else if (chosenDrvMaleOrFemale == _FEMALE)
		{
			if (helmetIsOnDrvFemale != 0)
			{
				SetBtnSelected(_BTN_HEAD);
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
			}
		}
	}
	
	
	
	/// <summary>
	/// Complements InitBtnHelmet: for a driver gender of _MALE or _FEMALE, exactly one of head and
	/// no-helmet gets selected. Any other gender value selects neither.
	/// </summary>
	public virtual void InitBtnNoHelmet()
	{
		if (chosenDrvMaleOrFemale == _MALE)
		{
			if (helmetIsOnDrvMale == 0) SetBtnSelected(_BTN_NO_HELMET);
		}
		else if (chosenDrvMaleOrFemale == _FEMALE)
		{
			if (helmetIsOnDrvFemale == 0) SetBtnSelected(_BTN_NO_HELMET);
		}
	}
	
	
	
	/// <summary>
	/// The no-helmet sub-buttons are shown, with their head sub-button selected, only when the
	/// driver's helmet flag is zero; otherwise they are hidden.
	/// </summary>
	public virtual void InitBtnNoHelmetSubBtns()
	{
		if (chosenDrvMaleOrFemale == _MALE)
		{
			if (helmetIsOnDrvMale != 0)
				HideNoHelmetSubBtns();
			else
			{
				ShowNoHelmetSubBtns();
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
			}
		}
		else if (chosenDrvMaleOrFemale == _FEMALE)
		{
			if (helmetIsOnDrvFemale != 0)
				HideNoHelmetSubBtns();
			else
			{
				ShowNoHelmetSubBtns();
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
			}
		}
	}
	
	
	
	/// <summary>
	/// Body sub-buttons always start hidden, whatever part is selected.
	/// </summary>
	public virtual void InitBtnBodySubBtns()
	{
		HideBodySubBtns();
	}
	
	
	
	/// <summary>
	/// Sets the gender button text from the chosen gender of the given character. A character or
	/// gender value outside the four handled cases leaves the text as it was.
	/// </summary>
	public virtual void InitMaleOrFemaleBtn(int _drvOrPass)
	{
		if (_drvOrPass == _DRIVER)
		{
			if (chosenDrvMaleOrFemale == _MALE)
				btnMaleOrFemaleText.text = "Male";
			else if (chosenDrvMaleOrFemale == _FEMALE)
				btnMaleOrFemaleText.text = "Female";
		}
		else if (_drvOrPass == _PASSENGER)
		{
			if (chosenPassMaleOrFemale == _MALE)
				btnMaleOrFemaleText.text = "Male";
			else if (chosenPassMaleOrFemale == _FEMALE)
				btnMaleOrFemaleText.text = "Female";
		}
	}
}
