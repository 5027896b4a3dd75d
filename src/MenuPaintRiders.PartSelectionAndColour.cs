/*
 * Drives part selection and colouring in the rider paint menu. It decides which numbered part
 * buttons, sub-part buttons and arrows are visible, turns a click or touch on a numbered button
 * into a part index, and loads that part's colour into the red, green and blue slider values.
 * Nearly every method branches on the same shared fields: the current character (driver or
 * passenger), the main part (helmet head, body or no-helmet) and the matching sub-part. Those
 * fields pick one per-part menu object. CheckPartNumberBtns writes the current*PartInd fields that
 * ScaleCurrPartBig and ChangeCurrPartColor later read. Helmet state is kept per character and
 * gender and also saved to PlayerPrefs, while the upper-body arrows step through variations within
 * clamped bounds.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;

public partial class MenuPaintRiders : MonoBehaviour
{
	//////////////////////////////////////////////////////
	
	public virtual void InitPartNumberButtons()
	{
		// Only the driver's gender and helmet flags are checked here, so this sets up the buttons
		// for the driver alone. If chosenDrvMaleOrFemale matches neither constant, the buttons are
		// left as they were. A non-zero helmet flag counts as helmet on and sizes the buttons by
		// the helmet menu's colourable renderers; zero sizes them by the bare head menu instead.
		if(chosenDrvMaleOrFemale == _MALE)
		{
			if(helmetIsOnDrvMale != 0)
			{
				// All buttons are cleared first, so a count lower than the last one leaves no
				// stale buttons visible.
				DeactivateAllPartNumberBtns();
				ActivateEnoughPartNumberBtns(driverHelmetMenu.maxColorableRends);
				// Button 0 is darkened to mark it as the selected one, the same way
				// CheckPartNumberBtns marks a pressed button. darkenedPartNumberColor must already
				// be set by InitPartNumberButtonColors.
				listPartNumberBtnGts[0].color = darkenedPartNumberColor;
			}
			else
			{
				DeactivateAllPartNumberBtns();
				ActivateEnoughPartNumberBtns(driverNoHelmetHeadMenu.maxColorableRends);
				listPartNumberBtnGts[0].color = darkenedPartNumberColor;
			}
		}
		else if(chosenDrvMaleOrFemale == _FEMALE)
		{
			if(helmetIsOnDrvFemale != 0)
			{
				DeactivateAllPartNumberBtns();
				ActivateEnoughPartNumberBtns(driverHelmetMenu.maxColorableRends);
				listPartNumberBtnGts[0].color = darkenedPartNumberColor;
			}
			else
			{
				DeactivateAllPartNumberBtns();
				ActivateEnoughPartNumberBtns(driverNoHelmetHeadMenu.maxColorableRends);
				listPartNumberBtnGts[0].color = darkenedPartNumberColor;
			}
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void InitArrows()
	{
		// The arrow controls are shown only while the driver's helmet flag is non-zero, and are
		// hidden when it is zero. The passenger's flags are not looked at.
		if(chosenDrvMaleOrFemale == _MALE)
		{
			if(helmetIsOnDrvMale != 0)
			{
				ShowArrows();
			}
			else if(helmetIsOnDrvMale == 0)
			{
				HideArrows();
			}
		}
		else if(chosenDrvMaleOrFemale == _FEMALE)
		{
			if(helmetIsOnDrvFemale != 0)
			{
				ShowArrows();
			}
			else if(helmetIsOnDrvFemale == 0)
			{
				HideArrows();
			}
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void SetBtnSelected(int btnInd)
	{
		// ColorBlock is a struct, so this is a copy. The stored template in listBtnColorBlocks
		// stays unchanged, and the change only takes effect once it is assigned back to the
		// button's colors property.
		ColorBlock colorBlock = listBtnColorBlocks[btnInd];
		// Normal and highlighted both get the pressed colour, so hovering over a selected button
		// does not make it look unselected.
		colorBlock.normalColor = this.btnColorPressed;
		colorBlock.highlightedColor = this.btnColorPressed;						
		listBtns[btnInd].colors = colorBlock;
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void SetBtnUnSelected(int btnInd)
	{
		// Builds from the same unmodified template as SetBtnSelected and puts back the normal and
		// highlight colours, which undoes that method's change.
		ColorBlock colorBlock = listBtnColorBlocks[btnInd];
		colorBlock.normalColor = this.btnColorNormal;
		colorBlock.highlightedColor = this.btnColorHighLighted;						
		listBtns[btnInd].colors = colorBlock;
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideBtn(int btnInd)
	{
		// Deactivating the GameObject hides the button and also stops it from taking input.
		listBtns[btnInd].gameObject.SetActive(false);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ShowBtn(int btnInd)
	{
		listBtns[btnInd].gameObject.SetActive(true);
	}
		
	//////////////////////////////////////////////////////
	
	public virtual void ShowNoHelmetSubBtns()
	{
		// The four no-helmet sub-part buttons (head, hair, hat, glasses) always appear and
		// disappear as one group.
		ShowBtn(_BTN_NO_HELMET_HEAD);
		ShowBtn(_BTN_NO_HELMET_HAIR);
		ShowBtn(_BTN_NO_HELMET_HAT);
		ShowBtn(_BTN_NO_HELMET_GLASSES);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideNoHelmetSubBtns()
	{
		HideBtn(_BTN_NO_HELMET_HEAD);
		HideBtn(_BTN_NO_HELMET_HAIR);
		HideBtn(_BTN_NO_HELMET_HAT);
		HideBtn(_BTN_NO_HELMET_GLASSES);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ShowBodySubBtns()
	{
		// The four body sub-part buttons (upper, lower, socks, shoes) are toggled as one group,
		// just like the no-helmet group.
		ShowBtn(_BTN_BODY_UPPER);
		ShowBtn(_BTN_BODY_LOWER);
		ShowBtn(_BTN_BODY_SOCKS);
		ShowBtn(_BTN_BODY_SHOES);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideBodySubBtns()
	{
		HideBtn(_BTN_BODY_UPPER);
		HideBtn(_BTN_BODY_LOWER);
		HideBtn(_BTN_BODY_SOCKS);
		HideBtn(_BTN_BODY_SHOES);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideArrows()
	{
		// The label and both arrow buttons are toggled together, so the label never shows without
		// its arrows.
		txtArrows.gameObject.SetActive(false);
		btnArrowsPrev.gameObject.SetActive(false);
		btnArrowsNext.gameObject.SetActive(false);
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ShowArrows()
	{
		txtArrows.gameObject.SetActive(true);
		btnArrowsPrev.gameObject.SetActive(true);
		btnArrowsNext.gameObject.SetActive(true);
	}

	//////////////////////////////////////////////////////

	
	public virtual void CheckPartNumberBtns(Vector3 _mousePos, Touch _touch)
	{
		// maxLoopCount is the number of numbered buttons to hit-test, and it depends on the part
		// now being edited. If no branch below matches, it stays 0, nothing is tested, and no new
		// press is registered.
		int maxLoopCount = 0;

		if(currentCharacterInd == _DRIVER)
		{
			// In the head branch only the helmet menu's count is used, even for the passenger's
			// own helmet menu.
			if(currentMainPartInd == _HEAD)
			{
				maxLoopCount = driverHelmetMenu.maxColorableRends;
			}
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					// Upper, lower and socks count groups of sorted parts, so one button may stand
					// for several renderers. Shoes and every no-helmet part count single
					// colourable renderers.
					maxLoopCount = driverBodyUpperMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					maxLoopCount = driverBodyLowerMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					maxLoopCount = driverBodySocksMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					maxLoopCount = driverBodyShoesMenu.maxColorableRends;
				}
			}
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					maxLoopCount = driverNoHelmetHeadMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					maxLoopCount = driverNoHelmetHairMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					maxLoopCount = driverNoHelmetHatMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					maxLoopCount = driverNoHelmetGlassesMenu.maxColorableRends;
				}
			}
		}
		
		else if(currentCharacterInd == _PASSENGER)
		{
			if(currentMainPartInd == _HEAD)
			{
				maxLoopCount = passengerHelmetMenu.maxColorableRends;
			}
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					maxLoopCount = passengerBodyUpperMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					maxLoopCount = passengerBodyLowerMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					maxLoopCount = passengerBodySocksMenu.maxGroupsOfPartsSorted;
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					maxLoopCount = passengerBodyShoesMenu.maxColorableRends;
				}
			}
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					maxLoopCount = passengerNoHelmetHeadMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					maxLoopCount = passengerNoHelmetHairMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					maxLoopCount = passengerNoHelmetHatMenu.maxColorableRends;
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					maxLoopCount = passengerNoHelmetGlassesMenu.maxColorableRends;
				}
			}
		}

		// If nothing is hit this stays 0. The block below still runs if partNumberPressed was
		// already true from an earlier call, because this method sets that field but never clears
		// it.
		int pressedButtonInd = 0; 

		// Desktop and other non-Android builds test the mouse position. Android tests the touch
		// position and counts it only when the touch phase is Ended, so a press registers on lift
		// and not on every frame the finger is down.
		if(Application.platform != RuntimePlatform.Android)
		{
			for(int i = 0; i < maxLoopCount; i++)
			{			
				// Buttons are tested in index order and the first hit wins, so with overlapping
				// buttons the lower index takes the press.
				if(listPartNumberBtnGts[i].HitTest(_mousePos))
				{
					partNumberPressed = true;
					
					pressedButtonInd = i;
					break;
				}
			}
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			for(int i = 0; i < maxLoopCount; i++)
			{			
				if(listPartNumberBtnGts[i].HitTest(_touch.position) && _touch.phase == TouchPhase.Ended)
				{
					partNumberPressed = true;
					
					pressedButtonInd = i;
					break;
				}
			}
		}
		
		if(partNumberPressed)
		{
			// All buttons are reset before the pressed one is darkened, so exactly one button
			// looks selected afterwards.
			SetAllPartNumberBtnsToNormalColor();
			SetPartNumberBtnToDarkened(pressedButtonInd);
			
			// geklickten btn dunkler
			
			Color currentColor = new Color();
			
			// The pressed index is stored in the current*PartInd field for the part being edited,
			// and that part's present colour is read back for the sliders. For example, with
			// driver, body and shoes selected and a hit on button 1, currentBodyShoesPartInd
			// becomes 1 and the sliders take driverBodyShoesMenu.listRends[1].color.
			if(currentCharacterInd == _DRIVER)
			{
				if(currentMainPartInd == _HEAD)
				{
					currentHeadPartInd = pressedButtonInd;
					
					currentColor = driverHelmetMenu.listRends[currentHeadPartInd].color;
				}
				
				else if(currentMainPartInd == _BODY)
				{
					if(currentBodySubPartInd == _BODY_UPPER)
					{
						currentBodyUpperPartInd = pressedButtonInd;
						
						// For grouped parts, the colour shown is that of the first renderer in the
						// chosen group, on the assumption that a group shares one colour.
						currentColor = driverBodyUpperMenu.listGroupsOfRendsSorted[currentBodyUpperPartInd][0].color;
					}					
					else if(currentBodySubPartInd == _BODY_LOWER)
					{
						currentBodyLowerPartInd = pressedButtonInd;
			
						currentColor = driverBodyLowerMenu.listGroupsOfRendsSorted[currentBodyLowerPartInd][0].color;
					}
					else if(currentBodySubPartInd == _BODY_SOCKS)
					{
						currentBodySocksPartInd = pressedButtonInd;
						
						// Socks read from listGroupsOfRendsSortedColorable, not
						// listGroupsOfRendsSorted as upper and lower do, yet the button count
						// above comes from maxGroupsOfPartsSorted.
						currentColor = driverBodySocksMenu.listGroupsOfRendsSortedColorable[currentBodySocksPartInd][0].color;
					}
					else if(currentBodySubPartInd == _BODY_SHOES)
					{
						currentBodyShoesPartInd = pressedButtonInd;
						
						currentColor = driverBodyShoesMenu.listRends[currentBodyShoesPartInd].color;
					}
				}
				else if(currentMainPartInd == _NO_HELMET)
				{
					if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
					{
						currentNoHelmetHeadPartInd = pressedButtonInd;

						currentColor = driverNoHelmetHeadMenu.listRends[currentNoHelmetHeadPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
					{
						currentNoHelmetHairPartInd = pressedButtonInd;

						currentColor = driverNoHelmetHairMenu.listRends[currentNoHelmetHairPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
					{
						currentNoHelmetHatPartInd = pressedButtonInd;

						currentColor = driverNoHelmetHatMenu.listRends[currentNoHelmetHatPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
					{
						currentNoHelmetGlassesPartInd = pressedButtonInd;
					
						currentColor = driverNoHelmetGlassesMenu.listRends[currentNoHelmetGlassesPartInd].color;
					}
				}			
			}
		
			else if(currentCharacterInd == _PASSENGER)
			{
				if(currentMainPartInd == _HEAD)
				{
					currentHeadPartInd = pressedButtonInd;
					
					currentColor = passengerHelmetMenu.listRends[currentHeadPartInd].color;
				}
				
				else if(currentMainPartInd == _BODY)
				{
					if(currentBodySubPartInd == _BODY_UPPER)
					{
						currentBodyUpperPartInd = pressedButtonInd;
						
						currentColor = passengerBodyUpperMenu.listGroupsOfRendsSorted[currentBodyUpperPartInd][0].color;
					}					
					else if(currentBodySubPartInd == _BODY_LOWER)
					{
						currentBodyLowerPartInd = pressedButtonInd;
			
						currentColor = passengerBodyLowerMenu.listGroupsOfRendsSorted[currentBodyLowerPartInd][0].color;
					}
					else if(currentBodySubPartInd == _BODY_SOCKS)
					{
						currentBodySocksPartInd = pressedButtonInd;
						
						currentColor = passengerBodySocksMenu.listGroupsOfRendsSortedColorable[currentBodySocksPartInd][0].color;
					}
					else if(currentBodySubPartInd == _BODY_SHOES)
					{
						currentBodyShoesPartInd = pressedButtonInd;
						
						currentColor = passengerBodyShoesMenu.listRends[currentBodyShoesPartInd].color;
					}
				}
				else if(currentMainPartInd == _NO_HELMET)
				{
					if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
					{
						currentNoHelmetHeadPartInd = pressedButtonInd;

						currentColor = passengerNoHelmetHeadMenu.listRends[currentNoHelmetHeadPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
					{
						currentNoHelmetHairPartInd = pressedButtonInd;

						currentColor = passengerNoHelmetHairMenu.listRends[currentNoHelmetHairPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
					{
						currentNoHelmetHatPartInd = pressedButtonInd;

						currentColor = passengerNoHelmetHatMenu.listRends[currentNoHelmetHatPartInd].color;
					}
					else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
					{
						currentNoHelmetGlassesPartInd = pressedButtonInd;
					
						currentColor = passengerNoHelmetGlassesMenu.listRends[currentNoHelmetGlassesPartInd].color;
					}
				}			
			}
			
			// The sliders now start from the part's present colour, so a later ChangeCurrPartColor
			// call does not jump the part to stale slider values.
			InitSliderHandleValues(currentColor);
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void UpdateVariableHelmetIsOn(int _val, int _drvOrPass)
	{
		// The flag is stored for whichever gender is currently chosen for that character, and only
		// that one. Other code treats any non-zero value as helmet on.
		if(_drvOrPass == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				helmetIsOnDrvMale = _val;
				// Each character and gender pair has its own PlayerPrefs key, so the helmet choice
				// persists between sessions on its own.
				PlayerPrefs.SetInt("HelmetIsOnDrvMale", helmetIsOnDrvMale);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				helmetIsOnDrvFemale = _val;
				PlayerPrefs.SetInt("HelmetIsOnDrvFemale", helmetIsOnDrvFemale);
			}			
		}
		else if(_drvOrPass == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				helmetIsOnPassMale = _val;
				PlayerPrefs.SetInt("HelmetIsOnPassMale", helmetIsOnPassMale);
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				helmetIsOnPassFemale = _val;
				PlayerPrefs.SetInt("HelmetIsOnPassFemale", helmetIsOnPassFemale);
			}
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void InitPartNumberButtonColors()
	{
		// Both colours are the same neutral grey at the same alpha, with the darkened one lower in
		// brightness. This method must run before InitPartNumberButtons or CheckPartNumberBtns use
		// them, or those calls apply uninitialised colours.
		normalPartNumberColor = new Color(0.50196078431373f, 0.50196078431373f, 0.50196078431373f, 0.50196078431373f);
		darkenedPartNumberColor = new Color(0.31372549019608f, 0.31372549019608f, 0.31372549019608f, 0.50196078431373f);
		// Button 0 starts darkened to mark it as the initial selection.
		listPartNumberBtnGts[0].color = darkenedPartNumberColor;
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void InitSliderHandleValues(Color color)
	{
		// Only the RGB channels are copied. Alpha is ignored because ChangeCurrPartColor passes
		// just these three values on.
		hSliderValueRed = color.r;
		hSliderValueGreen = color.g;
		hSliderValueBlue = color.b;
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ShowHelmet(int ind)
	{
		if(ind == _DRIVER)
		{
			// Helmet visibility is handed to the driver's or passenger's helmet menu. Any other
			// index does nothing.
			driverHelmetMenu.ShowHelmet();
		}
		else if(ind == _PASSENGER)
		{
			passengerHelmetMenu.ShowHelmet();
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideHelmet(int ind)
	{
		if(ind == _DRIVER)
		{
			driverHelmetMenu.HideHelmet();	
		}
		else if(ind == _PASSENGER)
		{
			passengerHelmetMenu.HideHelmet();
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ShowNoHelmet(int ind)
	{
		if(ind == _DRIVER)
		{
			// The four no-helmet parts are shown or hidden together, matching ShowNoHelmetSubBtns
			// and HideNoHelmetSubBtns for the buttons.
			driverNoHelmetHeadMenu.Show();
			driverNoHelmetHairMenu.Show();
			driverNoHelmetHatMenu.Show();
			driverNoHelmetGlassesMenu.Show();
		}
		else if(ind == _PASSENGER)
		{
			passengerNoHelmetHeadMenu.Show();
			passengerNoHelmetHairMenu.Show();
			passengerNoHelmetHatMenu.Show();
			passengerNoHelmetGlassesMenu.Show();
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void HideNoHelmet(int ind)
	{
		if(ind == _DRIVER)
		{
			// This mirrors ShowNoHelmet, hiding all four no-helmet sub-menus of the given
			// character.
			driverNoHelmetHeadMenu.Hide();
			driverNoHelmetHairMenu.Hide();
			driverNoHelmetHatMenu.Hide();
			driverNoHelmetGlassesMenu.Hide();
		}
		else if(ind == _PASSENGER)
		{
			passengerNoHelmetHeadMenu.Hide();
			passengerNoHelmetHairMenu.Hide();
			passengerNoHelmetHatMenu.Hide();
			passengerNoHelmetGlassesMenu.Hide();
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ScaleCurrPartBig()
	{
		// Uses the same dispatch as CheckPartNumberBtns, passing the stored selection index to the
		// matching menu's ScaleToBig. The result therefore depends on the current*PartInd fields
		// that method last wrote.
		if(currentCharacterInd == _DRIVER)
		{
			if(currentMainPartInd == _HEAD)
			{
				driverHelmetMenu.ScaleToBig(currentHeadPartInd);
			}
			
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					driverBodyUpperMenu.ScaleToBig(currentBodyUpperPartInd);
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					driverBodyLowerMenu.ScaleToBig(currentBodyLowerPartInd);
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					driverBodySocksMenu.ScaleToBig(currentBodySocksPartInd);
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					driverBodyShoesMenu.ScaleToBig(currentBodyShoesPartInd);
				}
			}
			
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					driverNoHelmetHeadMenu.ScaleToBig(currentNoHelmetHeadPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					driverNoHelmetHairMenu.ScaleToBig(currentNoHelmetHairPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					driverNoHelmetHatMenu.ScaleToBig(currentNoHelmetHatPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					driverNoHelmetGlassesMenu.ScaleToBig(currentNoHelmetGlassesPartInd);
				}
			}			
		}
		
		else if(currentCharacterInd == _PASSENGER)
		{
			if(currentMainPartInd == _HEAD)
			{
				passengerHelmetMenu.ScaleToBig(currentHeadPartInd);
			}
			
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					passengerBodyUpperMenu.ScaleToBig(currentBodyUpperPartInd);
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					passengerBodyLowerMenu.ScaleToBig(currentBodyLowerPartInd);
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					passengerBodySocksMenu.ScaleToBig(currentBodySocksPartInd);
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					passengerBodyShoesMenu.ScaleToBig(currentBodyShoesPartInd);
				}
			}
			
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					passengerNoHelmetHeadMenu.ScaleToBig(currentNoHelmetHeadPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					passengerNoHelmetHairMenu.ScaleToBig(currentNoHelmetHairPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					passengerNoHelmetHatMenu.ScaleToBig(currentNoHelmetHatPartInd);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					passengerNoHelmetGlassesMenu.ScaleToBig(currentNoHelmetGlassesPartInd);
				}
			}			
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void ChangeCurrPartColor()
	{
		if(currentCharacterInd == _DRIVER)
		{
			if(currentMainPartInd == _HEAD)
			{
				// Applies the three slider values to the selected part of the matching menu. The
				// dispatch and index fields are the same as in ScaleCurrPartBig, so changing one
				// part's colour leaves all others alone.
				driverHelmetMenu.ChangeColor(currentHeadPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
			}
			
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					driverBodyUpperMenu.ChangeColor(currentBodyUpperPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					driverBodyLowerMenu.ChangeColor(currentBodyLowerPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					driverBodySocksMenu.ChangeColor(currentBodySocksPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					driverBodyShoesMenu.ChangeColor(currentBodyShoesPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
			}
			
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					driverNoHelmetHeadMenu.ChangeColor(currentNoHelmetHeadPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					driverNoHelmetHairMenu.ChangeColor(currentNoHelmetHairPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					driverNoHelmetHatMenu.ChangeColor(currentNoHelmetHatPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					driverNoHelmetGlassesMenu.ChangeColor(currentNoHelmetGlassesPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
			}			
		}
		
		else if(currentCharacterInd == _PASSENGER)
		{
			if(currentMainPartInd == _HEAD)
			{
				passengerHelmetMenu.ChangeColor(currentHeadPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
			}
			
			else if(currentMainPartInd == _BODY)
			{
				if(currentBodySubPartInd == _BODY_UPPER)
				{
					passengerBodyUpperMenu.ChangeColor(currentBodyUpperPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_LOWER)
				{
					passengerBodyLowerMenu.ChangeColor(currentBodyLowerPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_SOCKS)
				{
					passengerBodySocksMenu.ChangeColor(currentBodySocksPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentBodySubPartInd == _BODY_SHOES)
				{
					passengerBodyShoesMenu.ChangeColor(currentBodyShoesPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
			}
			
			else if(currentMainPartInd == _NO_HELMET)
			{
				if(currentNoHelmetSubPartInd == _NO_HELMET_HEAD)
				{
					passengerNoHelmetHeadMenu.ChangeColor(currentNoHelmetHeadPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR)
				{
					passengerNoHelmetHairMenu.ChangeColor(currentNoHelmetHairPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_HAT)
				{
					passengerNoHelmetHatMenu.ChangeColor(currentNoHelmetHatPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
				else if(currentNoHelmetSubPartInd == _NO_HELMET_GLASSES)
				{
					passengerNoHelmetGlassesMenu.ChangeColor(currentNoHelmetGlassesPartInd, hSliderValueRed, hSliderValueGreen, hSliderValueBlue);
				}
			}			
		}
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void LoadPrevBodyUpper(int _currentCharacterInd)
	{
		// Steps to the previous upper-body variation of the given character's chosen gender. For
		// example, at index 0 the decrement gives -1, which is set back to 0, and the method
		// returns early. In that case nothing is reloaded, the label stays the same, and
		// UpdatePartNumberBtns at the end is skipped.
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				chosenBodyUpperIndDrvMale--;
				if(chosenBodyUpperIndDrvMale < 0)
				{
					chosenBodyUpperIndDrvMale = 0;
					return;
				}
				else
				{
					// Reloads the upper-body model for the chosen car, the new variation index and
					// the gender.
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);
					
					// After a reload the sliders take group 0's first renderer colour from the new
					// model. currentBodyUpperPartInd is not reset here.
					InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					// The label counts from one, so index 2 shows "Upper 3".
					txtArrows.text = "Upper "+(chosenBodyUpperIndDrvMale+1).ToString();
				}							
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				chosenBodyUpperIndDrvFemale--;
				if(chosenBodyUpperIndDrvFemale < 0)
				{
					chosenBodyUpperIndDrvFemale = 0;
					return;
				}
				else
				{
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);

					InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndDrvFemale+1).ToString();
				}							
			}	
		}
		
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodyUpperIndPassMale--;
				if(chosenBodyUpperIndPassMale < 0)
				{
					chosenBodyUpperIndPassMale = 0;
					return;
				}
				else
				{
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassMale, chosenPassMaleOrFemale);
					
					InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndPassMale+1).ToString();
				}							
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				chosenBodyUpperIndPassFemale--;
				if(chosenBodyUpperIndPassFemale < 0)
				{
					chosenBodyUpperIndPassFemale = 0;
					return;
				}
				else
				{
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassFemale, chosenPassMaleOrFemale);
					
					InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndPassFemale+1).ToString();
				}							
			}	
		}	
		
		// This is reached only after a variation change that stayed in range; both clamp branches
		// return before it.
		UpdatePartNumberBtns();
	}
	
	//////////////////////////////////////////////////////
	
	public virtual void LoadNextBodyUpper(int _currentCharacterInd)
	{
		// Steps to the next upper-body variation, capped at maxVariations - 1 of the character's
		// upper-body menu. For example, with maxVariations 4 and index 3, the increment gives 4,
		// which is set back to 3, and the method returns early without reloading or calling
		// UpdatePartNumberBtns.
		if(_currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{
				chosenBodyUpperIndDrvMale++;
				if(chosenBodyUpperIndDrvMale > driverBodyUpperMenu.maxVariations-1)
				{
					chosenBodyUpperIndDrvMale = driverBodyUpperMenu.maxVariations-1;
					return;
				}
				else
				{
					// The reload, slider seeding and one-based label update follow the same order
					// as in LoadPrevBodyUpper.
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);

					InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndDrvMale+1).ToString();
				}							
			}
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				chosenBodyUpperIndDrvFemale++;
				if(chosenBodyUpperIndDrvFemale > driverBodyUpperMenu.maxVariations-1)
				{
					chosenBodyUpperIndDrvFemale = driverBodyUpperMenu.maxVariations-1;
					return;
				}
				else
				{
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);

					InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndDrvFemale+1).ToString();
				}							
			}	
		}
		
		else if(_currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				chosenBodyUpperIndPassMale++;
				if(chosenBodyUpperIndPassMale > passengerBodyUpperMenu.maxVariations-1)
				{
					chosenBodyUpperIndPassMale = passengerBodyUpperMenu.maxVariations-1;
					return;
				}
				else
				{
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassMale, chosenPassMaleOrFemale);

					InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndPassMale+1).ToString();
				}							
			}
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				chosenBodyUpperIndPassFemale++;
				if(chosenBodyUpperIndPassFemale > passengerBodyUpperMenu.maxVariations-1)
				{
					chosenBodyUpperIndPassFemale = passengerBodyUpperMenu.maxVariations-1;
					return;
				}
				else
				{
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassFemale, chosenPassMaleOrFemale);

					InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
				
					txtArrows.text = "Upper "+(chosenBodyUpperIndPassFemale+1).ToString();
				}							
			}	
		}	
		
		// As in LoadPrevBodyUpper, the buttons are refreshed only after a change that stayed in
		// range.
		UpdatePartNumberBtns();
	}	
}
