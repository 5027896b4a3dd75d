/*
 * Handles the clicks on the no-helmet tabs and on the male/female toggle of the rider paint menu.
 * These switch the active rider between a helmet view and a bare-head view built from head, hair,
 * hat and glasses menus. Each handler first calls UpdateWantedPlayerPrefs, then changes the shared
 * tab state (currentMainPartInd, currentNoHelmetSubPartInd) and the button highlights, and ends
 * with UpdatePartNumberBtns, except where a guard returns early. currentCharacterInd picks the
 * driver or the passenger, and each rider keeps separate male and female choices, so most branches
 * appear four times. Hair and hat share one slot, chosen by a per-rider, per-sex flag (0 hair, 1
 * hat) that is saved to PlayerPrefs and decides which of the two menus stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuPaintRiders : MonoBehaviour
{
	/// <summary>
	/// Opens the bare-head view for the current rider on its Head sub-tab and shows that rider's
	/// saved choices for the current sex.
	/// </summary>
	public virtual void BtnNoHelmet() { // Clicking NoHelmet BtnTop
		UpdateWantedPlayerPrefs ();

		// Re-clicking the open tab returns at once, so the sub-tab, sliders and part number
		// buttons are left exactly as they were.
		if(currentMainPartInd == _NO_HELMET) return;
		else {
			if(currentCharacterInd == _DRIVER) {
				HideHelmet(_DRIVER);
				ShowNoHelmet(_DRIVER);
			}
			else if(currentCharacterInd == _PASSENGER) {
				HideHelmet(_PASSENGER);
				ShowNoHelmet(_PASSENGER);
			}
			// Whatever sub-tab was last used under No Helmet, entering the tab always starts on
			// Head, which matches the button highlights set next.
			currentMainPartInd = _NO_HELMET;
			currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
			SetBtnUnSelected(_BTN_HEAD);
			SetBtnUnSelected(_BTN_BODY);
			SetBtnSelected(_BTN_NO_HELMET);
			SetBtnSelected(_BTN_NO_HELMET_HEAD);
			SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
			SetBtnUnSelected(_BTN_NO_HELMET_HAT);
			SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			// Body sub-buttons give way to the no-helmet sub-buttons, and arrows are hidden
			// because the Head sub-tab uses sliders only here.
			HideBodySubBtns();
			ShowNoHelmetSubBtns();
			HideArrows();
			
			if(currentCharacterInd == _DRIVER) {
				// 0 marks the helmet as off, the same convention BtnMaleOrFemale tests with
				// helmetIsOn...== 0 when it rebuilds the view after a sex switch.
				UpdateVariableHelmetIsOn(0, _DRIVER);
				currentNoHelmetHeadPartInd = 0;
				if(chosenDrvMaleOrFemale == _MALE) {			
					// All four bare-head menus are refreshed from the stored indices of the
					// current sex, so the view shows what was picked before rather than defaults.
					driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
					// A flag of 0 keeps hair and hides the hat, and 1 does the reverse. Any other
					// value hides neither menu.
					if(hairOrHatIsOnDrvMale == 0) driverNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnDrvMale == 1) driverNoHelmetHairMenu.Hide();
				}
				else if(chosenDrvMaleOrFemale == _FEMALE) {			
					driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
					if(hairOrHatIsOnDrvFemale == 0) driverNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnDrvFemale == 1) driverNoHelmetHairMenu.Hide();				
				} 
				// The sliders start from the colour of the head menu's first renderer, so
				// listRends must hold at least one entry here.
				InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
			}
			else if(currentCharacterInd == _PASSENGER) {
				// Passenger branch, the same steps as the driver one but on the passenger menus
				// and fields.
				UpdateVariableHelmetIsOn(0, _PASSENGER);
				currentNoHelmetHeadPartInd = 0;
				if(chosenPassMaleOrFemale == _MALE) {
					passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale);
					if(hairOrHatIsOnPassMale == 0) passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassMale == 1) passengerNoHelmetHairMenu.Hide();
				}
				else if(chosenPassMaleOrFemale == _FEMALE) {
					passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale);
					if(hairOrHatIsOnPassFemale == 0) passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassFemale == 1) passengerNoHelmetHairMenu.Hide();
				}
				// Same slider reset as for the driver, taken from the passenger head menu's first
				// renderer.
				InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
			}
		}

		// Runs after the tab state is final, so the number buttons reflect the Head sub-tab.
		UpdatePartNumberBtns();
	}
	
	/// <summary>
	/// Selects the Head sub-tab. There is no early-return guard, so clicking it again still resets
	/// the sliders. The hair/hat flag and menu visibility are left alone.
	/// </summary>
	public virtual void BtnNoHelmetHead() { // Clicking NoHelmet > Head BtnSub
		UpdateWantedPlayerPrefs ();

		currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
		
		SetBtnSelected(_BTN_NO_HELMET_HEAD);
		SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
		SetBtnUnSelected(_BTN_NO_HELMET_HAT);
		SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
		// Head has no arrow selector, unlike hair, hat and glasses, which all call ShowArrows.
		HideArrows();
		
		if(currentCharacterInd == _DRIVER) {
			// Slider handles are re-read from the current head colour of the active rider.
			InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
		}
		else if(currentCharacterInd == _PASSENGER) {
			InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
		}

		UpdatePartNumberBtns();
	}
	
	/// <summary>
	/// Switches the hair/hat slot to hair for the current rider and sex, saves that choice, and
	/// points the arrows at the hair index.
	/// </summary>
	public virtual void BtnNoHelmetHair() { // Clicking NoHelmet > Hair BtnSub
		UpdateWantedPlayerPrefs ();

		// If Hair is already selected it returns before the slider reset and UpdatePartNumberBtns,
		// unlike the Head, Hat and Glasses handlers, which have no such guard.
		if(currentNoHelmetSubPartInd == _NO_HELMET_HAIR) return;
		else {
			currentNoHelmetSubPartInd = _NO_HELMET_HAIR;
			SetBtnUnSelected(_BTN_NO_HELMET_HEAD);
			SetBtnSelected(_BTN_NO_HELMET_HAIR);
			SetBtnUnSelected(_BTN_NO_HELMET_HAT);
			SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
			ShowArrows();
			
			if(currentCharacterInd == _DRIVER) {
				if(chosenDrvMaleOrFemale == _MALE) {
					// The flag and its PlayerPrefs key are written together, so BtnNoHelmet and a
					// sex switch later hide the hat menu for this rider and sex.
					hairOrHatIsOnDrvMale = 0;
					PlayerPrefs.SetInt("HairOrHatIsOnDrvMale", 0);
					driverNoHelmetHairMenu.Show();
					driverNoHelmetHatMenu.Hide();
					// The label is one-based: a stored hair index of 0 shows "Hair 1", and 3 shows
					// "Hair 4".
					txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvMale + 1);
				}
				else if(chosenDrvMaleOrFemale == _FEMALE) {
					hairOrHatIsOnDrvFemale = 0;
					PlayerPrefs.SetInt("HairOrHatIsOnDrvFemale", 0);
					driverNoHelmetHairMenu.Show();
					driverNoHelmetHatMenu.Hide();
					txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvFemale + 1);
				}
				// Taken from the hair menu whatever the sex branch did, so the sliders edit the
				// hair colour just shown.
				InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
			}
			else if(currentCharacterInd == _PASSENGER) {
				// Passenger mirror of the driver branch, with its own flag and PlayerPrefs key per
				// sex.
				if(chosenPassMaleOrFemale == _MALE) {
					hairOrHatIsOnPassMale = 0;
					PlayerPrefs.SetInt("HairOrHatIsOnPassMale", 0);
					passengerNoHelmetHairMenu.Show();
					passengerNoHelmetHatMenu.Hide();
					txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassMale + 1);
				}
				else if(chosenPassMaleOrFemale == _FEMALE) {
					hairOrHatIsOnPassFemale = 0;
					PlayerPrefs.SetInt("HairOrHatIsOnPassFemale", 0);
					passengerNoHelmetHairMenu.Show();
					passengerNoHelmetHatMenu.Hide();
					txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassFemale + 1);
				}
				// Same slider reset as for the driver, from the passenger hair menu.
				InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
			}
		}
		
		UpdatePartNumberBtns();
	}
	
	/// <summary>
	/// Switches the shared slot to a hat. This mirrors BtnNoHelmetHair with flag 1, but has no
	/// guard against re-clicking.
	/// </summary>
	public virtual void BtnNoHelmetHat() { // Clicking NoHelmet > Hat BtnSub
		UpdateWantedPlayerPrefs ();

		currentNoHelmetSubPartInd = _NO_HELMET_HAT;
		SetBtnUnSelected(_BTN_NO_HELMET_HEAD);
		SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
		SetBtnSelected(_BTN_NO_HELMET_HAT);
		SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
		ShowArrows();
		
		if(currentCharacterInd == _DRIVER) {
			if(chosenDrvMaleOrFemale == _MALE) {
				// Setting 1 here is what makes BtnNoHelmet and BtnMaleOrFemale hide the hair menu
				// later for this rider and sex.
				hairOrHatIsOnDrvMale = 1;
				PlayerPrefs.SetInt("HairOrHatIsOnDrvMale", 1);
				driverNoHelmetHatMenu.Show();
				driverNoHelmetHairMenu.Hide();
				// One-based like the hair label: hat index 0 reads "Hat 1".
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvMale + 1);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE) {
				hairOrHatIsOnDrvFemale = 1;
				PlayerPrefs.SetInt("HairOrHatIsOnDrvFemale", 1);
				driverNoHelmetHatMenu.Show();
				driverNoHelmetHairMenu.Hide();
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvFemale + 1);
			}
			// The sliders now edit the hat colour, taken from the hat menu's first renderer.
			InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
		}
		else if(currentCharacterInd == _PASSENGER) {
			// Passenger mirror, writing the passenger flag and key for the current sex.
			if(chosenPassMaleOrFemale == _MALE) {
				hairOrHatIsOnPassMale = 1;
				PlayerPrefs.SetInt("HairOrHatIsOnPassMale", 1);
				passengerNoHelmetHatMenu.Show();
				passengerNoHelmetHairMenu.Hide();
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassMale + 1);
			}
			else if(chosenPassMaleOrFemale == _FEMALE) {
				hairOrHatIsOnPassFemale = 1;
				PlayerPrefs.SetInt("HairOrHatIsOnPassFemale", 1);
				passengerNoHelmetHatMenu.Show();
				passengerNoHelmetHairMenu.Hide();
				txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassFemale + 1);
			}
			// Same slider reset as for the driver, from the passenger hat menu.
			InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
		}
		
		UpdatePartNumberBtns();
	}
	
	/// <summary>
	/// Selects the Glasses sub-tab. It only updates the arrow label and sliders and does not touch
	/// the hair/hat flag or which menus are shown.
	/// </summary>
	public virtual void BtnNoHelmetGlasses() { // Clicking NoHelmet > Glasses BtnSub
		UpdateWantedPlayerPrefs ();

		currentNoHelmetSubPartInd = _NO_HELMET_GLASSES;
		SetBtnUnSelected(_BTN_NO_HELMET_HEAD);
		SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
		SetBtnUnSelected(_BTN_NO_HELMET_HAT);
		SetBtnSelected(_BTN_NO_HELMET_GLASSES);
		ShowArrows();
		
		if(currentCharacterInd == _DRIVER) {
			if(chosenDrvMaleOrFemale == _MALE) {
				// Index 0 means no glasses and reads "None". Other indices are shown as stored,
				// not plus one, so index 2 reads "Glasses 2".
				if(chosenNoHelmetGlassesIndDrvMale == 0) txtArrows.text = "None";
				else txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvMale;
			}
			else if(chosenDrvMaleOrFemale == _FEMALE) {
				if(chosenNoHelmetGlassesIndDrvFemale == 0) txtArrows.text = "None";
				else txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvFemale;
			}
			// Slider handles come from the glasses menu's first renderer even when no glasses are
			// chosen.
			InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);
		}
		else if(currentCharacterInd == _PASSENGER) {
			// Passenger mirror with the same "None" rule for index 0.
			if(chosenPassMaleOrFemale == _MALE) {
				if(chosenNoHelmetGlassesIndPassMale == 0) txtArrows.text = "None";
				else txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassMale;
			}
			else if(chosenPassMaleOrFemale == _FEMALE) {
				if(chosenNoHelmetGlassesIndPassFemale == 0) txtArrows.text = "None";
				else txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassFemale;
			}
			// Same slider reset as for the driver, from the passenger glasses menu.
			InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);
		}
		
		UpdatePartNumberBtns();
	}
	
	/// <summary>
	/// Flips the current rider between male and female, saves it, and rebuilds the head area and
	/// body from the choices stored for the new sex. Whatever tab was open, including Body, the
	/// view lands on Head or No Helmet.
	/// </summary>
	public virtual void BtnMaleOrFemale() { // Clicking Male or Female BtnTop
		UpdateWantedPlayerPrefs ();

		if(currentCharacterInd == _DRIVER) { // Driver
			if(chosenDrvMaleOrFemale == _MALE) {
				// The button label shows the sex just switched to. The field is updated before the
				// menu calls below, so passing chosenDrvMaleOrFemale hands them the new sex.
				btnMaleOrFemaleText.text = "Female";
				chosenDrvMaleOrFemale = _FEMALE;
				PlayerPrefs.SetInt("MaleOrFemaleDriver", _FEMALE);
				
				// Each sex keeps its own helmet flag, so switching can move the view between
				// helmet and bare head. Nonzero means the helmet is on.
				if(helmetIsOnDrvFemale != 0) {
					driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvFemale, chosenDrvMaleOrFemale);
					ShowHelmet (_DRIVER);
					HideNoHelmet (_DRIVER);
					HideNoHelmetSubBtns ();
					HideBodySubBtns ();
					SetBtnUnSelected (_BTN_BODY);
					ShowArrows ();
					SetBtnSelected (_BTN_HEAD);
					SetBtnUnSelected (_BTN_NO_HELMET);
					// Only the main tab is set here. currentNoHelmetSubPartInd keeps its last
					// value, but its buttons are hidden.
					currentMainPartInd = _HEAD;
				}
				else if(helmetIsOnDrvFemale == 0) {
					// The new sex already has its helmet flag at 0, so the bare-head menus are
					// only refreshed, without calling UpdateVariableHelmetIsOn.
					driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
					
					HideHelmet(_DRIVER);
					ShowNoHelmet(_DRIVER);
					ShowNoHelmetSubBtns();
					HideBodySubBtns();
					SetBtnUnSelected(_BTN_BODY);
					HideArrows();
					SetBtnUnSelected(_BTN_HEAD);
					SetBtnSelected(_BTN_NO_HELMET);
					SetBtnSelected(_BTN_NO_HELMET_HEAD);
					SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
					SetBtnUnSelected(_BTN_NO_HELMET_HAT);
					SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
					currentMainPartInd = _NO_HELMET;
					currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
					
					// The new sex's hair/hat flag decides which menu to hide, with the same 0/1
					// rule as BtnNoHelmet.
					if(hairOrHatIsOnDrvFemale == 0) driverNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnDrvFemale == 1) driverNoHelmetHairMenu.Hide();
				}
					
					// Body parts are refreshed in both the helmet and bare-head cases. Upper and
					// lower also take chosenCarInd, while socks and shoes do not.
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvFemale, chosenDrvMaleOrFemale);
					driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvFemale, chosenDrvMaleOrFemale);
					driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvFemale, chosenDrvMaleOrFemale);
					driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvFemale, chosenDrvMaleOrFemale);
			}
			else if(chosenDrvMaleOrFemale == _FEMALE) {
				// Female to male for the driver, the same steps reading the male fields.
				btnMaleOrFemaleText.text = "Male";
				chosenDrvMaleOrFemale = _MALE;
				PlayerPrefs.SetInt("MaleOrFemaleDriver", _MALE);
				
				// Helmet view if the male helmet flag is nonzero, otherwise the bare-head view
				// below.
				if(helmetIsOnDrvMale != 0) {
					driverHelmetMenu.UpdateHelmet(chosenHelmetIndDrvMale, chosenDrvMaleOrFemale);
					ShowHelmet (_DRIVER);
					HideNoHelmet (_DRIVER);
					HideNoHelmetSubBtns ();
					HideBodySubBtns ();
					SetBtnUnSelected (_BTN_BODY);
					ShowArrows ();
					SetBtnSelected (_BTN_HEAD);
					SetBtnUnSelected (_BTN_NO_HELMET);
					currentMainPartInd = _HEAD;
				}
				else if(helmetIsOnDrvMale == 0) {
					// Re-applies the stored male bare-head choices with the sex already switched
					// to male.
					driverNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
					driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
					
					HideHelmet(_DRIVER);
					ShowNoHelmet(_DRIVER);
					ShowNoHelmetSubBtns();
					HideBodySubBtns();
					SetBtnUnSelected(_BTN_BODY);
					HideArrows();
					SetBtnUnSelected(_BTN_HEAD);
					SetBtnSelected(_BTN_NO_HELMET);
					SetBtnSelected(_BTN_NO_HELMET_HEAD);
					SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
					SetBtnUnSelected(_BTN_NO_HELMET_HAT);
					SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
					currentMainPartInd = _NO_HELMET;
					currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
					
					// The male driver's own hair/hat flag picks which menu to hide.
					if(hairOrHatIsOnDrvMale == 0) driverNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnDrvMale == 1) driverNoHelmetHairMenu.Hide();
				}
					
					// Male body choices, again with chosenCarInd only for upper and lower.
					driverBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndDrvMale, chosenDrvMaleOrFemale);
					driverBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndDrvMale, chosenDrvMaleOrFemale);
					driverBodySocksMenu.UpdateBodySocks(chosenBodySocksIndDrvMale, chosenDrvMaleOrFemale);
					driverBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndDrvMale, chosenDrvMaleOrFemale);
			}
		}
		
		else if(currentCharacterInd == _PASSENGER) { // Passenger
			// Passenger branch, the same flip and rebuild on the passenger fields and the
			// MaleOrFemalePassenger key.
			if(chosenPassMaleOrFemale == _MALE) {
				btnMaleOrFemaleText.text = "Female";
				chosenPassMaleOrFemale = _FEMALE;
				PlayerPrefs.SetInt("MaleOrFemalePassenger", _FEMALE);
				
				// Uses the passenger's female helmet flag, kept apart from the driver's.
				if(helmetIsOnPassFemale != 0) {
					passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassFemale, chosenPassMaleOrFemale);
					ShowHelmet (_PASSENGER);
					HideNoHelmet (_PASSENGER);
					HideNoHelmetSubBtns ();
					HideBodySubBtns ();
					SetBtnUnSelected (_BTN_BODY);
					ShowArrows ();
					SetBtnSelected (_BTN_HEAD);
					SetBtnUnSelected (_BTN_NO_HELMET);
					currentMainPartInd = _HEAD;
				}
				else if(helmetIsOnPassFemale == 0) {
					// Bare-head case for a female passenger, refreshing all four menus from her
					// stored indices.
					passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale);
					
					HideHelmet(_PASSENGER);
					ShowNoHelmet(_PASSENGER);
					ShowNoHelmetSubBtns();
					HideBodySubBtns();
					SetBtnUnSelected(_BTN_BODY);
					HideArrows();
					SetBtnUnSelected(_BTN_HEAD);
					SetBtnSelected(_BTN_NO_HELMET);
					SetBtnSelected(_BTN_NO_HELMET_HEAD);
					SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
					SetBtnUnSelected(_BTN_NO_HELMET_HAT);
					SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
					currentMainPartInd = _NO_HELMET;
					currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
					
					if(hairOrHatIsOnPassFemale == 0) passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassFemale == 1) passengerNoHelmetHairMenu.Hide();
				}
					
					// Female passenger body parts, refreshed whichever head view was chosen.
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassFemale, chosenPassMaleOrFemale);
					passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassFemale, chosenPassMaleOrFemale);
					passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassFemale, chosenPassMaleOrFemale);
					passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassFemale, chosenPassMaleOrFemale);
			}
			else if(chosenPassMaleOrFemale == _FEMALE) {
				// Female to male for the passenger.
				btnMaleOrFemaleText.text = "Male";
				chosenPassMaleOrFemale = _MALE;
				PlayerPrefs.SetInt("MaleOrFemalePassenger", _MALE);
				
				// Helmet view if the male passenger's helmet flag is nonzero.
				if(helmetIsOnPassMale != 0) {
					passengerHelmetMenu.UpdateHelmet(chosenHelmetIndPassMale, chosenPassMaleOrFemale);
					ShowHelmet (_PASSENGER);
					HideNoHelmet (_PASSENGER);
					HideNoHelmetSubBtns ();
					HideBodySubBtns ();
					SetBtnUnSelected (_BTN_BODY);
					ShowArrows ();
					SetBtnSelected (_BTN_HEAD);
					SetBtnUnSelected (_BTN_NO_HELMET);
					currentMainPartInd = _HEAD;
				}
				else if(helmetIsOnPassMale == 0) {
					// Bare-head case for a male passenger.
					passengerNoHelmetHeadMenu.UpdateNoHelmetHead(chosenNoHelmetHeadIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale);
					passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale);
					
					HideHelmet(_PASSENGER);
					ShowNoHelmet(_PASSENGER);
					ShowNoHelmetSubBtns();
					HideBodySubBtns();
					SetBtnUnSelected(_BTN_BODY);
					HideArrows();
					SetBtnUnSelected(_BTN_HEAD);
					SetBtnSelected(_BTN_NO_HELMET);
					SetBtnSelected(_BTN_NO_HELMET_HEAD);
					SetBtnUnSelected(_BTN_NO_HELMET_HAIR);
					SetBtnUnSelected(_BTN_NO_HELMET_HAT);
					SetBtnUnSelected(_BTN_NO_HELMET_GLASSES);
					currentMainPartInd = _NO_HELMET;
					currentNoHelmetSubPartInd = _NO_HELMET_HEAD;
					
					if(hairOrHatIsOnPassMale == 0) passengerNoHelmetHatMenu.Hide();
					else if(hairOrHatIsOnPassMale == 1) passengerNoHelmetHairMenu.Hide();
				}
					
					// Male passenger body parts, with chosenCarInd only for upper and lower.
					passengerBodyUpperMenu.UpdateBodyUpper(chosenCarInd, chosenBodyUpperIndPassMale, chosenPassMaleOrFemale);
					passengerBodyLowerMenu.UpdateBodyLower(chosenCarInd, chosenBodyLowerIndPassMale, chosenPassMaleOrFemale);
					passengerBodySocksMenu.UpdateBodySocks(chosenBodySocksIndPassMale, chosenPassMaleOrFemale);
					passengerBodyShoesMenu.UpdateBodyShoes(chosenBodyShoesIndPassMale, chosenPassMaleOrFemale);
			}
		}
		
		// Called last, once currentMainPartInd and the sub-tab are final, so the arrow label and
		// sliders match the tab the switch landed on.
		UpdateTxtArrowsAndInitSliderHandleValues();
		UpdatePartNumberBtns();
	}
}
