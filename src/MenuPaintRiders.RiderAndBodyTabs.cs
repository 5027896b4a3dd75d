/*
 * Drives the tabs of the rider-painting menu: choosing the driver or passenger, helmet on or off,
 * and the body with its upper, lower, socks and shoes sub-parts. Every button handler first calls
 * UpdateWantedPlayerPrefs. It then writes the shared selection fields (currentCharacterInd,
 * currentMainPartInd and the sub-part and part indices), marks the tab buttons as selected or
 * unselected, shows or hides the sub-button rows and arrows, and loads the chosen model variant
 * into the matching menu object. It finishes by setting the arrow label, seeding the colour
 * sliders from a renderer's colour and calling UpdatePartNumberBtns. Update polls mouse or touch
 * input for the part-number buttons, enlarges the number text after a press and calls
 * ChangeCurrPartColor every frame. InitDriver and InitPassenger set helmet or bare-head visibility
 * from the stored helmet and hair/hat flags.
 */
using UnityEngine;

public partial class MenuPaintRiders : MonoBehaviour
{
	// Initialization driver
	public virtual void  InitDriver ()
	{
		// Male
		if(chosenDrvMaleOrFemale == _MALE)
		{
			// Helmet on
			if(helmetIsOnDrvMale != 0)
			{		
				// Helmet on: the head tab becomes current and the sliders are seeded from the
				// renderer at currentHeadPartInd, which InitDriver does not reset, so the index
				// already held in that field is used.
				currentMainPartInd = _HEAD;
				InitSliderHandleValues(driverHelmetMenu.listRends[currentHeadPartInd].color);
				
				ShowHelmet(_DRIVER); 
				// The helmet model is shown first and the bare-head model is then hidden for the
				// driver only; the passenger is left to InitPassenger.
				HideNoHelmet(_DRIVER);   // Body -> UI
			}//endif
			
			// Helmet off
			else if(helmetIsOnDrvMale == 0)
			{
				// Helmet off: the no-helmet tab opens on its head sub-part, and the sliders read
				// the renderer at the existing currentNoHelmetHeadPartInd, which is also not reset
				// here.
				currentMainPartInd = _NO_HELMET;
				currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[currentNoHelmetHeadPartInd].color);
				
				// Once the bare-head setup is shown, one of the hat or hair menus is hidden
				// according to the flag below.
				HideHelmet(_DRIVER);  ShowNoHelmet(_DRIVER);
				
				// A flag of 0 hides the hat menu and 1 hides the hair menu; any other value leaves
				// both menus visible.
				if(hairOrHatIsOnDrvMale == 0)       // Close hat
					driverNoHelmetHatMenu.Hide();
					
				else if(hairOrHatIsOnDrvMale == 1)  // Close hair
					driverNoHelmetHairMenu.Hide();
			
			}//endelse if
		}//endif
		
		// Female
		else if(chosenDrvMaleOrFemale == _FEMALE)
		{
			// Helmet on
			if(helmetIsOnDrvFemale != 0)
			{		
				// Female branch: same steps as the male one, but it reads the female helmet and
				// hair/hat flags while sharing the same driver menus.
				currentMainPartInd = _HEAD;
				InitSliderHandleValues(driverHelmetMenu.listRends[currentHeadPartInd].color);
				
				ShowHelmet(_DRIVER);
				HideNoHelmet(_DRIVER);   // Body -> UI
			}//endif
			
			// Helmet off
			else if(helmetIsOnDrvFemale == 0)
			{
				// As in the male branch, the no-helmet head part index is used as it stands, with
				// no reset to 0.
				currentMainPartInd = _NO_HELMET;
				currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[currentNoHelmetHeadPartInd].color);
				
				HideHelmet(_DRIVER);  ShowNoHelmet(_DRIVER);
				
				// Same 0 = hide hat, 1 = hide hair rule, read from the female flag.
				if(hairOrHatIsOnDrvFemale == 0)       // Close hat
					driverNoHelmetHatMenu.Hide();
					
				else if(hairOrHatIsOnDrvFemale == 1)  // Close hair
					driverNoHelmetHairMenu.Hide();
			
			}//endelse if
		}//endelse if
		
	}//endfunc
	
	
	// Initialization passenger
	public virtual void InitPassenger ()
	{
		// The passenger is set up only when heads equals 2; for any other value this method does
		// nothing. Unlike InitDriver, it changes only visibility and sets no part index or slider
		// value.
		if(heads == 2)    // You had the passenger
		{
			// Male
			if(chosenPassMaleOrFemale == _MALE)
			{
				// Helmet on
				if(helmetIsOnPassMale != 0)
				{
					// Helmet on for a male passenger: the helmet model is shown and the bare-head
					// model is hidden.
					ShowHelmet(_PASSENGER);
					HideNoHelmet(_PASSENGER);   // Body -> UI
				}//endif
				
				// Helmet off
				else if(helmetIsOnPassMale == 0)
				{
					// Helmet off: the bare-head model is shown, then the hat or hair menu is
					// hidden by the same 0/1 flag rule used for the driver.
					HideHelmet(_PASSENGER); ShowNoHelmet(_PASSENGER);
	
					if(hairOrHatIsOnPassMale == 0)          // Close hat
						passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassMale == 1)     // Close hair
						passengerNoHelmetHairMenu.Hide();
				}//endelse if
			}//endif
			
			// Female
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				// Helmet on
				if(helmetIsOnPassFemale != 0)
				{
					// Female passenger with helmet on: same visibility steps, read from the female
					// helmet flag.
					ShowHelmet(_PASSENGER);
					HideNoHelmet(_PASSENGER);   // Body -> UI
				}//endif
				
				// Helmet off
				else if(helmetIsOnPassFemale == 0)
				{
					// Female passenger with helmet off: same hat/hair rule, read from
					// hairOrHatIsOnPassFemale.
					HideHelmet(_PASSENGER); ShowNoHelmet(_PASSENGER);
	
					if(hairOrHatIsOnPassFemale == 0)          // Close hat
						passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassFemale == 1)     // Close hair
						passengerNoHelmetHairMenu.Hide();
				}//endelse if
			}//endelse if

		}//endif
		
	}//endfunc
	
	
	
	/// <summary>
	/// Runs every frame. Part-number input is checked first, then the text scaling, then the colour
	/// change, so a press made in this frame is scaled and coloured in this same frame.
	/// </summary>
	public virtual void Update ()
	{
		// Check if part number button has been pressed to add/subtract number when it is possible
		// PC
		if(Application.platform != RuntimePlatform.Android)
		{
			// Outside Android, only a left mouse press in this frame counts, and only while
			// btnPartNumberAvailable is true. The mouse position is passed along with a
			// default-constructed Touch.
			if(Input.GetMouseButtonDown(0) && btnPartNumberAvailable == true)
				CheckPartNumberBtns(Input.mousePosition, new Touch());
		}//endif
		
		else if(Application.platform == RuntimePlatform.Android)
		{
			// On Android, each touch in Input.touches is passed with Vector3.zero as the position,
			// and no touch phase is checked here. The availability flag is read again for each
			// touch, so if CheckPartNumberBtns clears it, the remaining touches in that frame are
			// skipped.
			var i = 0; var touches = Input.touches; 
			var touches_Length = touches.Length;
	 		
			while(i < touches_Length)
			{
				if(btnPartNumberAvailable == true)
					CheckPartNumberBtns(Vector3.zero, touches[i]);
				i++;
			}//endwhile
		}//endelseif

		// Scale number text -> scale variable has to be set to true if part number button has been pressed
		if(partNumberPressed)
		{
			// The flag is cleared before scaling, so each press enlarges the number text only
			// once.
			partNumberPressed = false;
			ScaleCurrPartBig();
		}//endif
 
 
		// Change color of current mesh
		ChangeCurrPartColor();
 
	}//endfunc
 
	
	// BtnDriver
	public virtual void BtnDriver ()
	{
		// This call comes before the early return, so it also runs when the driver tab is pressed
		// again.
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
	
		// Pressing the driver tab while the driver is already current stops here and keeps the
		// current part selection.
		if(currentCharacterInd == _DRIVER)   // Some say: I am already selected -> do nothing func
			return;
		
		else
			currentCharacterInd = _DRIVER;
		
		// Equipe finished   
		SetBtnSelected(_BTN_DRIVER); SetBtnUnSelected(_BTN_PASSENGER);
		SetBtnUnSelected(_BTN_BODY);     // !! Only -> Not active -> Cause Body is deativated everytime from Driver! -> else SetBtnSelected(_BTN_BODY); !!
		
		
		// Set for head (full face helmet)
		if(chosenDrvMaleOrFemale == _MALE)
		{	
			// Helmet on
			if(helmetIsOnDrvMale != 0)
			{
				// Helmet on: the head tab is selected, both sub-button rows are hidden and the
				// arrows are shown. The label is the chosen index plus one, so index 0 shows
				// "Helmet 1".
				currentMainPartInd = _HEAD;  SetBtnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_NO_HELMET); HideBodySubBtns(); HideNoHelmetSubBtns();
				ShowArrows();
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
			}//endif
			
			// Helmet off
			else if(helmetIsOnDrvMale == 0)
			{
				// Helmet off: the no-helmet tab opens on its head sub-part, with the head
				// sub-button selected, the hair, hat and glasses sub-buttons cleared, and the
				// arrows hidden.
				currentMainPartInd = _NO_HELMET; currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				SetBtnUnSelected(_BTN_HEAD); SetBtnSelected(_BTN_NO_HELMET); HideBodySubBtns(); ShowNoHelmetSubBtns(); HideArrows();
			
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
				SetBtnUnSelected(_BTN_NO_HELMET_HAIR); SetBtnUnSelected(_BTN_NO_HELMET_HAT); SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			}//endelse if
		}//endif
		
		else if(chosenDrvMaleOrFemale == _FEMALE)
		{	
			// Helmet on
			if(helmetIsOnDrvFemale != 0)
			{
				// Female driver with helmet on: same tab setup, labelled from
				// chosenHelmetIndDrvFemale.
				currentMainPartInd = _HEAD;  SetBtnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_NO_HELMET); HideBodySubBtns(); HideNoHelmetSubBtns();
				ShowArrows();
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
			}//endif
			
			// Helmet off
			else if(helmetIsOnDrvFemale == 0)
			{
				// Female driver with helmet off: same no-helmet tab setup as the male branch.
				currentMainPartInd = _NO_HELMET; currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				SetBtnUnSelected(_BTN_HEAD); SetBtnSelected(_BTN_NO_HELMET); HideBodySubBtns(); ShowNoHelmetSubBtns(); HideArrows();
			
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
				SetBtnUnSelected(_BTN_NO_HELMET_HAIR); SetBtnUnSelected(_BTN_NO_HELMET_HAT); SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			}//endelse if
		}//endif
		
		
		
		// Select first part of helmet/no helmet
		if(currentMainPartInd == _HEAD)
		{
			// This second pass reads the currentMainPartInd set just above. The part index goes
			// back to 0, the helmet of the chosen gender is loaded, and only after that load are
			// the sliders read from renderer 0.
			currentHeadPartInd = 0;
		
			// Load helmet parts
			if(chosenDrvMaleOrFemale == _MALE)
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
			else if(chosenDrvMaleOrFemale == _FEMALE)
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
		
			InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
		}//endif
		// Select first part of no helmet (head)
		else if(currentMainPartInd == _NO_HELMET)
		{
			// All four no-helmet menus (head, hair, hat, glasses) are loaded with the gender's
			// chosen indices, not just the head menu.
			currentNoHelmetHeadPartInd = 0;
		
			if(chosenDrvMaleOrFemale == _MALE)
			{
				driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale);
				driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
				driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
				driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
			}//endif
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale);
				driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvFemale , chosenDrvMaleOrFemale);
				driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
				driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
			}//endif
			
			// The sliders read the first head renderer after the loads above, to match the part
			// index reset to 0.
			InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
		}//endelse if

		// The gender button and the part-number buttons are refreshed last, once the character and
		// part indices are settled.
		InitMaleOrFemaleBtn(_DRIVER);
		UpdatePartNumberBtns();	
	
	}//endfunc
		


	// BtnPassenger
	public virtual void BtnPassenger ()
	{
		// As in BtnDriver, this runs even when the passenger tab is pressed again and the method
		// then returns.
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		if(currentCharacterInd == _PASSENGER)   // Some say: I am already selected -> do nothing func
			return;
			
		else
			currentCharacterInd = _PASSENGER;
	
		// Equipe   
		SetBtnSelected(_BTN_PASSENGER); SetBtnUnSelected(_BTN_DRIVER);
			
		// Set for head (full face helmet)
		if(chosenPassMaleOrFemale == _MALE)
		{
		
			if(helmetIsOnPassMale != 0)
			{
				// Unlike BtnDriver, which clears the body button before branching, the passenger
				// branches each clear the body button themselves.
				currentMainPartInd = _HEAD;   SetBtnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_BODY); 
				SetBtnUnSelected(_BTN_NO_HELMET); HideBodySubBtns();  HideNoHelmetSubBtns();
				ShowArrows();
				// For example, chosenHelmetIndPassMale = 1 gives the label "Helmet 2".
				txtArrows.text = "Helmet " + (chosenHelmetIndPassMale + 1);
			}//endif
		
			else if(helmetIsOnPassMale == 0)
			{
				// Helmet off: the no-helmet tab opens on the head sub-part, and the arrows are
				// hidden.
				currentMainPartInd = _NO_HELMET; currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				SetBtnUnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_BODY); SetBtnSelected(_BTN_NO_HELMET);  HideBodySubBtns(); ShowNoHelmetSubBtns(); HideArrows();
				
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
				SetBtnUnSelected(_BTN_NO_HELMET_HAIR); SetBtnUnSelected(_BTN_NO_HELMET_HAT); SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			}//endelse if
		}//endif
		
		else if(chosenPassMaleOrFemale == _FEMALE)
		{
		
			if(helmetIsOnPassFemale != 0)
			{
				// Female passenger with helmet on: same tab setup, labelled from
				// chosenHelmetIndPassFemale.
				currentMainPartInd = _HEAD;   SetBtnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_BODY); 
				SetBtnUnSelected(_BTN_NO_HELMET); HideBodySubBtns(); HideNoHelmetSubBtns();
				ShowArrows();
				txtArrows.text = "Helmet " + (chosenHelmetIndPassFemale + 1);
			}//endif
		
			else if(helmetIsOnPassFemale == 0)
			{
				// Female passenger with helmet off: same no-helmet setup as the male passenger.
				currentMainPartInd = _NO_HELMET; currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
				SetBtnUnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_BODY); SetBtnSelected(_BTN_NO_HELMET);  HideBodySubBtns(); ShowNoHelmetSubBtns(); HideArrows();
				
				SetBtnSelected(_BTN_NO_HELMET_HEAD);
				SetBtnUnSelected(_BTN_NO_HELMET_HAIR); SetBtnUnSelected(_BTN_NO_HELMET_HAT); SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			}//endelse if
		}//endif
		
		
		
		// Select first part of helmet/no helmet
		if(currentMainPartInd == _HEAD)
		{
			// Same order as for the driver: reset the part index, load the passenger helmet, then
			// seed the sliders from renderer 0.
			currentHeadPartInd = 0;
		
			// Load helmet parts
			if(chosenPassMaleOrFemale == _MALE)
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassMale, chosenPassMaleOrFemale);
			else if(chosenPassMaleOrFemale == _FEMALE)
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassFemale, chosenPassMaleOrFemale);
		
			InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
		}//endif
		// Select first part of no helmet (head)
		else if(currentMainPartInd == _NO_HELMET)
		{
			// All four passenger no-helmet menus are loaded before the sliders are read from the
			// first head renderer.
			currentNoHelmetHeadPartInd = 0;
		
			if(chosenPassMaleOrFemale == _MALE)
			{
				passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassMale, chosenPassMaleOrFemale);
				passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale);
				passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale);
				passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale);
			}//endif
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassFemale, chosenPassMaleOrFemale);
				passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale);
				passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale);
				passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale);
			}//endif
			
			InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
		}//endelse if

		// Refreshed last, as in BtnDriver, with the passenger as the character.
		InitMaleOrFemaleBtn(_PASSENGER);
		UpdatePartNumberBtns();
		
	}//endfunc
 
 
 
	// BtnHelmet
	public virtual void BtnHelmet ()
	{
		// BtnHelmet has no early return, so pressing it again reloads the helmet and resets the
		// part index to 0.
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		if(currentCharacterInd == _DRIVER)
		{
			// Only the current character's models are switched; the other rider is left as it is.
			ShowHelmet(_DRIVER);  HideNoHelmet(_DRIVER);
		}//endif
		
		else if(currentCharacterInd == _PASSENGER)
		{
			ShowHelmet(_PASSENGER);  HideNoHelmet(_PASSENGER);
		}//endelse if
		
	
		// The tab state is the same for both characters: head selected, body and no-helmet
		// cleared, both sub-button rows hidden, arrows shown.
		currentMainPartInd = _HEAD;  SetBtnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_BODY);  SetBtnUnSelected(_BTN_NO_HELMET);  HideBodySubBtns(); HideNoHelmetSubBtns(); ShowArrows();
	
		
		// Driver
		if(currentCharacterInd == _DRIVER)
		{	
			// Passes 1 as the helmet-on value for the driver before the helmet is loaded.
			UpdateVariableHelmetIsOn(1, _DRIVER);
		
			if(chosenDrvMaleOrFemale == _MALE)
			{
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvMale + 1);
				// The label and the loaded helmet both use the chosen index of the current gender;
				// the label adds one for display.
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
			}//endif
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				txtArrows.text = "Helmet " + (chosenHelmetIndDrvFemale + 1);
				driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
			}//endif
			
			// The part index is reset after the load, and the sliders then read renderer 0 of the
			// new helmet.
			currentHeadPartInd = 0;
			InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			// Same as the driver branch, but for the passenger and its helmet menu.
			UpdateVariableHelmetIsOn(1, _PASSENGER);
		
			if(chosenPassMaleOrFemale == _MALE)
			{
				txtArrows.text = "Helmet " + (chosenHelmetIndPassMale + 1);
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassMale, chosenPassMaleOrFemale);
			}//endif
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				txtArrows.text = "Helmet " + (chosenHelmetIndPassFemale + 1);
				passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassFemale, chosenPassMaleOrFemale);
			}//endif
			
			currentHeadPartInd = 0;
			// The sliders read the first renderer of the passenger helmet that was just loaded.
			InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
		}//endelse if
		
		UpdatePartNumberBtns();	
		
	}//endfunc
 
 
    // BtnBody
	public virtual void BtnBody()
	{
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		// The guard checks the main part, not the character, so switching riders and then pressing
		// Body still reloads, as long as the body tab was not current.
		if(currentMainPartInd == _BODY)   // Some say: I am already selected -> do nothing func
			return;
		
		else
		{
			// Opening the body tab always starts on the upper sub-part.
			currentMainPartInd = _BODY;
			currentBodySubPartInd = _BODY_UPPER;
		}//endif
		
	
		// The body and upper buttons are selected, the other three body sub-buttons and the head
		// and no-helmet tabs are cleared, and the body sub-button row is shown.
		SetBtnSelected(_BTN_BODY); SetBtnSelected(_BTN_BODY_UPPER);
		SetBtnUnSelected(_BTN_BODY_LOWER); SetBtnUnSelected(_BTN_BODY_SOCKS); SetBtnUnSelected(_BTN_BODY_SHOES);
		SetBtnUnSelected(_BTN_HEAD); SetBtnUnSelected(_BTN_NO_HELMET);
		ShowBodySubBtns();  HideNoHelmetSubBtns();
		ShowArrows();
		
		// Driver
		if(currentCharacterInd == _DRIVER)
		{
			// Select first body part without clothes
			currentBodyUpperPartInd = 0;
			
			if(chosenDrvMaleOrFemale == _MALE)
			{
				// All four body menus are loaded at once. Upper and lower also take chosenCarInd;
				// socks and shoes take only the part index and gender.
				driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);

				// For example, chosenBodyUpperIndDrvMale = 2 shows "Upper 3".
				txtArrows.text = "Upper " + (chosenBodyUpperIndDrvMale + 1).ToString();
			}//endif
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);
				driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
				driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
				driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);

				txtArrows.text = "Upper " + (chosenBodyUpperIndDrvFemale + 1).ToString();
			}//endif
			
			
			// The sliders read the first renderer of the first sorted group of the upper menu, so
			// that menu needs at least one group with at least one renderer.
			InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			// Passenger: same reset and reload as the driver branch, using the passenger's chosen
			// indices and menus.
			currentBodyUpperPartInd = 0;
			
			if(chosenPassMaleOrFemale == _MALE)
			{
				passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassMale, chosenPassMaleOrFemale);
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassMale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassMale, chosenPassMaleOrFemale);

				txtArrows.text = "Upper " + (chosenBodyUpperIndPassMale + 1).ToString();
			}//endif
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassFemale, chosenPassMaleOrFemale);
				passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassFemale, chosenPassMaleOrFemale);
				passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
				passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassFemale, chosenPassMaleOrFemale);
				
				txtArrows.text = "Upper " + (chosenBodyUpperIndPassFemale + 1).ToString();
			}//endif
			
			// Read after the passenger menus are reloaded, from the first renderer of the first
			// upper group.
			InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
		}//endelse if
		
		
		// The part-number buttons are refreshed after the body menus and indices are set.
		UpdatePartNumberBtns();
			
	}//endfunc


	// BtnBodyUpper
	public virtual void BtnBodyUpper()
	{
		// No early return and no menu reload here, so the upper menu still holds whatever BtnBody
		// last loaded for this character.
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
	
		// The sub-part switches to upper and its part index goes back to 0; the main part is not
		// changed.
		currentBodySubPartInd = _BODY_UPPER; currentBodyUpperPartInd = 0;
		SetBtnSelected(_BTN_BODY_UPPER); SetBtnUnSelected(_BTN_BODY_LOWER); SetBtnUnSelected(_BTN_BODY_SOCKS); SetBtnUnSelected(_BTN_BODY_SHOES);
		
		
		// Driver
		if(currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
				txtArrows.text = "Upper " + (chosenBodyUpperIndDrvMale + 1).ToString();
			else if(chosenDrvMaleOrFemale == _FEMALE)
				txtArrows.text = "Upper " + (chosenBodyUpperIndDrvFemale + 1).ToString();

			// Seeds the sliders from the first renderer of the first upper group, to match part
			// index 0.
			InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
				txtArrows.text = "Upper " + (chosenBodyUpperIndPassMale + 1).ToString();
			else if(chosenPassMaleOrFemale == _FEMALE)
				txtArrows.text = "Upper " +  (chosenBodyUpperIndPassFemale + 1).ToString();

			// Passenger: same seeding, from the passenger upper menu.
			InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
		}//endelse if

		UpdatePartNumberBtns();
		
	}//endfunc


	// BtnBodyLower
	public virtual void BtnBodyLower()
	{
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		// Lower sub-part: the part index goes back to 0, and only the lower sub-button is
		// selected.
		currentBodySubPartInd = _BODY_LOWER;  currentBodyLowerPartInd = 0;
		SetBtnUnSelected(_BTN_BODY_UPPER); SetBtnSelected(_BTN_BODY_LOWER); SetBtnUnSelected(_BTN_BODY_SOCKS); SetBtnUnSelected(_BTN_BODY_SHOES);
		
		// Driver
		if(currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvMale + 1).ToString();
			else if(chosenDrvMaleOrFemale == _FEMALE)
				txtArrows.text = "Lower " + (chosenBodyLowerIndDrvFemale + 1).ToString();
				
			// Seeds the sliders from the first renderer of the first lower group.
			InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassMale + 1).ToString();
			else if(chosenPassMaleOrFemale == _FEMALE)
				txtArrows.text = "Lower " + (chosenBodyLowerIndPassFemale + 1).ToString();
				
			// Passenger lower menu: same first-group, first-renderer rule.
			InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
		}//endelse if

		UpdatePartNumberBtns();	
		
	}//endfunc


	// BtnBodySocks
	public virtual void BtnBodySocks()
	{
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		// Socks sub-part: the part index goes back to 0, and only the socks sub-button is
		// selected.
		currentBodySubPartInd = _BODY_SOCKS; currentBodySocksPartInd = 0;
		SetBtnUnSelected(_BTN_BODY_UPPER); SetBtnUnSelected(_BTN_BODY_LOWER); SetBtnSelected(_BTN_BODY_SOCKS); SetBtnUnSelected(_BTN_BODY_SHOES);
	
		// Driver
		if(currentCharacterInd == _DRIVER)
		{
			if(chosenDrvMaleOrFemale == _MALE)
			{ 
				// Socks index 0 is labelled "None". Other indices are shown without adding one, so
				// index 2 shows "Socks 2", unlike the +1 used for upper, lower and shoes.
				if(chosenBodySocksIndDrvMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvMale;
			}//endif
			else if(chosenDrvMaleOrFemale == _FEMALE)
			{
				if(chosenBodySocksIndDrvFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndDrvFemale;
			}//endif
				
			// For socks, the sliders read from the colourable groups list, not the sorted groups
			// list used for upper and lower.
			InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
			{
				// Passenger socks follow the same rule: 0 shows "None", any other index shows
				// "Socks n".
				if(chosenBodySocksIndPassMale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassMale;
			}//endif
			else if(chosenPassMaleOrFemale == _FEMALE)
			{
				if(chosenBodySocksIndPassFemale == 0)
					txtArrows.text = "None";
				else
					txtArrows.text = "Socks " + chosenBodySocksIndPassFemale;
			}//endif
				
			// Passenger socks also read from the colourable groups list.
			InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
		}//endelse if
		
		UpdatePartNumberBtns();
	
	}//endfunc
	

	// BtnBodyShoes
	public virtual void BtnBodyShoes()
	{
		UpdateWantedPlayerPrefs();   // Update passenger helmet/body and driver helmet/body
		
		// Shoes sub-part: the part index goes back to 0, and only the shoes sub-button is
		// selected.
		currentBodySubPartInd = _BODY_SHOES; currentBodyShoesPartInd = 0;
		SetBtnUnSelected(_BTN_BODY_UPPER); SetBtnUnSelected(_BTN_BODY_LOWER); SetBtnUnSelected(_BTN_BODY_SOCKS); SetBtnSelected(_BTN_BODY_SHOES);
		
		// Driver
		if(currentCharacterInd == _DRIVER)
		{
			// For example, shoes index 0 shows "Shoes 1".
			if(chosenDrvMaleOrFemale == _MALE)
				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvMale + 1).ToString();
			else if(chosenDrvMaleOrFemale == _FEMALE)
				txtArrows.text = "Shoes " + (chosenBodyShoesIndDrvFemale + 1).ToString();
				
			// Shoes use the flat renderer list, so the sliders come from listRends[0] rather than
			// from a group.
			InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
		}//endif
		
		// Passenger
		else if(currentCharacterInd == _PASSENGER)
		{
			if(chosenPassMaleOrFemale == _MALE)
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassMale + 1).ToString();
			else if(chosenPassMaleOrFemale == _FEMALE)
				txtArrows.text = "Shoes " + (chosenBodyShoesIndPassFemale + 1).ToString();
				
			// Passenger shoes: same flat-list seeding.
			InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
		}//endelse if
		
		// The part-number buttons are refreshed last, as in every tab handler here.
		UpdatePartNumberBtns();
	}//endfunc
	
}//endclass
