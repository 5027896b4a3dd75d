/*
 * Handles the arrow, preset and navigation buttons of the rider paint menu. The two arrow buttons
 * branch on the selected character, main part and sub-part, then call a LoadPrev or LoadNext
 * method. That method steps a selection index kept separately per character and per gender, clamps
 * it at the ends of the range, and shows the new variation on the matching sub-menu. It then
 * re-reads the colour sliders from that sub-menu's first renderer and refreshes the arrow label
 * and part number buttons. The preset buttons apply the default or Ex1 colour set to whichever
 * part is selected. The rest spawns and pins the bike preview, leaves the scene after recording
 * preferences, and scales GUI styles by the screen ratios.
 */
using System;
using UnityEngine;

public partial class MenuPaintRiders : MonoBehaviour {

    /// <summary>
    /// Steps the no-helmet glasses index down by one for the gender currently chosen for the given
    /// character. Glasses index 0 is the "no glasses" slot, so the label shows "None" there and
    /// otherwise shows the raw index with no +1. For example, going from 1 to 0 calls
    /// UpdateNoHelmetGlasses(0, gender) and sets the label to "None". If the gender matches neither
    /// constant, no index changes, but UpdatePartNumberBtns still runs at the end.
    /// </summary>
    public virtual void LoadPrevGlasses(int _currentCharacterInd) {
        if (_currentCharacterInd == _DRIVER) {
            if (chosenDrvMaleOrFemale == _MALE) {
                // Decrement first and check afterwards: stepping down from 0 gives -1, which the
                // next line catches.
                chosenNoHelmetGlassesIndDrvMale--;
                if (chosenNoHelmetGlassesIndDrvMale < 0) {
                    // Stepping down at the lower end restores 0 and returns at once, so no menu
                    // update, slider re-read, label change or UpdatePartNumberBtns call happens
                    // for that press.
                    chosenNoHelmetGlassesIndDrvMale = 0;
                    return;
                } else {
                    // The sub-menu gets both the new index and the gender, because male and female
                    // variations are counted separately.
                    driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
                    // Sliders are reset from the first renderer only after the variation is
                    // swapped, so they show the colour of the newly shown model; listRends must
                    // hold at least one entry here.
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);

                    // Only the previous direction needs this check, since stepping down is the
                    // only way back to slot 0.
                    if (chosenNoHelmetGlassesIndDrvMale == 0) {
                        txtArrows.text = "None";
                    } else {
                        txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvMale;
                    }
                }
            } else if (chosenDrvMaleOrFemale == _FEMALE) {
                chosenNoHelmetGlassesIndDrvFemale--;
                if (chosenNoHelmetGlassesIndDrvFemale < 0) {
                    chosenNoHelmetGlassesIndDrvFemale = 0;
                    return;
                } else {
                    driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);

                    if (chosenNoHelmetGlassesIndDrvFemale == 0) {
                        txtArrows.text = "None";
                    } else {
                        txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvFemale;
                    }
                }
            }
        } else if (_currentCharacterInd == _PASSENGER) {
            // The passenger branches mirror the driver ones but use the passenger's gender,
            // indices and sub-menu, so both riders keep independent selections.
            if (chosenPassMaleOrFemale == _MALE) {
                chosenNoHelmetGlassesIndPassMale--;
                if (chosenNoHelmetGlassesIndPassMale < 0) {
                    chosenNoHelmetGlassesIndPassMale = 0;
                    return;
                } else {
                    passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);

                    if (chosenNoHelmetGlassesIndPassMale == 0) {
                        txtArrows.text = "None";
                    } else {
                        txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassMale;
                    }
                }
            } else if (chosenPassMaleOrFemale == _FEMALE) {
                chosenNoHelmetGlassesIndPassFemale--;
                if (chosenNoHelmetGlassesIndPassFemale < 0) {
                    chosenNoHelmetGlassesIndPassFemale = 0;
                    return;
                } else {
                    passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);

                    if (chosenNoHelmetGlassesIndPassFemale == 0) {
                        txtArrows.text = "None";
                    } else {
                        txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassFemale;
                    }
                }
            }
        }
        // Reached after every successful step and when the gender matches neither constant, but
        // never after a clamp, which returns earlier.
        UpdatePartNumberBtns();
    }

    /// <summary>
    /// Steps the hair index up for the given character's current gender, capped at maxVariations -
    /// 1 of that character's hair sub-menu. The label is one-based: index 2 shows "Hair 3". With
    /// maxVariations 4, stepping from 3 gives 4, which is pulled back to 3 and returns without
    /// refreshing anything.
    /// </summary>
    public virtual void LoadNextHair(int _currentCharacterInd) {
        if (_currentCharacterInd == _DRIVER) {
            if (chosenDrvMaleOrFemale == _MALE) {
                chosenNoHelmetHairIndDrvMale++;
                // The upper bound comes from the sub-menu's maxVariations, and the same count is
                // used for both genders.
                if (chosenNoHelmetHairIndDrvMale > driverNoHelmetHairMenu.maxVariations - 1) {
                    // At the cap the index is written back and the method returns, so
                    // UpdatePartNumberBtns is skipped on that press.
                    chosenNoHelmetHairIndDrvMale = driverNoHelmetHairMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvMale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);

                    // The +1 turns the zero-based index into a one-based number; hair has no empty
                    // slot, unlike glasses.
                    txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvMale + 1);
                }
            } else if (chosenDrvMaleOrFemale == _FEMALE) {
                chosenNoHelmetHairIndDrvFemale++;
                if (chosenNoHelmetHairIndDrvFemale > driverNoHelmetHairMenu.maxVariations - 1) {
                    chosenNoHelmetHairIndDrvFemale = driverNoHelmetHairMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndDrvFemale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);

                    txtArrows.text = "Hair " + (chosenNoHelmetHairIndDrvFemale + 1);
                }
            }
        } else if (_currentCharacterInd == _PASSENGER) {
            if (chosenPassMaleOrFemale == _MALE) {
                chosenNoHelmetHairIndPassMale++;
                if (chosenNoHelmetHairIndPassMale > passengerNoHelmetHairMenu.maxVariations - 1) {
                    chosenNoHelmetHairIndPassMale = passengerNoHelmetHairMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassMale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);

                    txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassMale + 1);
                }
            } else if (chosenPassMaleOrFemale == _FEMALE) {
                chosenNoHelmetHairIndPassFemale++;
                if (chosenNoHelmetHairIndPassFemale > passengerNoHelmetHairMenu.maxVariations - 1) {
                    chosenNoHelmetHairIndPassFemale = passengerNoHelmetHairMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetHairMenu.UpdateNoHelmetHair(chosenNoHelmetHairIndPassFemale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);

                    txtArrows.text = "Hair " + (chosenNoHelmetHairIndPassFemale + 1);
                }
            }
        }
        UpdatePartNumberBtns();
    }

    /// <summary>
    /// Steps the hat index up for the given character and gender using the same pattern as hair.
    /// The index is clamped to maxVariations - 1 of that character's hat sub-menu, with an early
    /// return at the cap. The label is one-based, so index 0 shows "Hat 1".
    /// </summary>
    public virtual void LoadNextHat(int _currentCharacterInd) {
        if (_currentCharacterInd == _DRIVER) {
            if (chosenDrvMaleOrFemale == _MALE) {
                chosenNoHelmetHatIndDrvMale++;
                // With maxVariations 3, valid indices are 0 to 2; stepping from 2 to 3 trips this
                // check.
                if (chosenNoHelmetHatIndDrvMale > driverNoHelmetHatMenu.maxVariations - 1) {
                    chosenNoHelmetHatIndDrvMale = driverNoHelmetHatMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvMale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);

                    // After the swap the sliders and label follow the newly shown hat.
                    txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvMale + 1);
                }
            } else if (chosenDrvMaleOrFemale == _FEMALE) {
                chosenNoHelmetHatIndDrvFemale++;
                if (chosenNoHelmetHatIndDrvFemale > driverNoHelmetHatMenu.maxVariations - 1) {
                    chosenNoHelmetHatIndDrvFemale = driverNoHelmetHatMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndDrvFemale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);

                    txtArrows.text = "Hat " + (chosenNoHelmetHatIndDrvFemale + 1);
                }
            }
        } else if (_currentCharacterInd == _PASSENGER) {
            if (chosenPassMaleOrFemale == _MALE) {
                chosenNoHelmetHatIndPassMale++;
                if (chosenNoHelmetHatIndPassMale > passengerNoHelmetHatMenu.maxVariations - 1) {
                    chosenNoHelmetHatIndPassMale = passengerNoHelmetHatMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassMale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);

                    txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassMale + 1);
                }
            } else if (chosenPassMaleOrFemale == _FEMALE) {
                chosenNoHelmetHatIndPassFemale++;
                if (chosenNoHelmetHatIndPassFemale > passengerNoHelmetHatMenu.maxVariations - 1) {
                    chosenNoHelmetHatIndPassFemale = passengerNoHelmetHatMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetHatMenu.UpdateNoHelmetHat(chosenNoHelmetHatIndPassFemale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);

                    txtArrows.text = "Hat " + (chosenNoHelmetHatIndPassFemale + 1);
                }
            }
        }
        UpdatePartNumberBtns();
    }

    /// <summary>
    /// Steps the glasses index up, clamped to maxVariations - 1 of the glasses sub-menu, with an
    /// early return at the cap. Since the index cannot be below 0 before the increment, the result
    /// here is at least 1, so this direction never needs the "None" label. Stepping from 0 gives 1,
    /// shown as "Glasses 1".
    /// </summary>
    public virtual void LoadNextGlasses(int _currentCharacterInd) {
        if (_currentCharacterInd == _DRIVER) {
            if (chosenDrvMaleOrFemale == _MALE) {
                chosenNoHelmetGlassesIndDrvMale++;
                // maxVariations counts the "None" slot at index 0 as well: with maxVariations 3
                // the reachable glasses are 1 and 2.
                if (chosenNoHelmetGlassesIndDrvMale > driverNoHelmetGlassesMenu.maxVariations - 1) {
                    chosenNoHelmetGlassesIndDrvMale = driverNoHelmetGlassesMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvMale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);

                    // No +1 here, because index 0 is "None" and real glasses start at 1; this
                    // keeps the numbering the same as LoadPrevGlasses.
                    txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvMale;
                }
            } else if (chosenDrvMaleOrFemale == _FEMALE) {
                chosenNoHelmetGlassesIndDrvFemale++;
                if (chosenNoHelmetGlassesIndDrvFemale > driverNoHelmetGlassesMenu.maxVariations - 1) {
                    chosenNoHelmetGlassesIndDrvFemale = driverNoHelmetGlassesMenu.maxVariations - 1;
                    return;
                } else {
                    driverNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndDrvFemale, chosenDrvMaleOrFemale);
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);

                    txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndDrvFemale;
                }
            }
        } else if (_currentCharacterInd == _PASSENGER) {
            if (chosenPassMaleOrFemale == _MALE) {
                chosenNoHelmetGlassesIndPassMale++;
                if (chosenNoHelmetGlassesIndPassMale > passengerNoHelmetGlassesMenu.maxVariations - 1) {
                    chosenNoHelmetGlassesIndPassMale = passengerNoHelmetGlassesMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassMale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);

                    txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassMale;
                }
            } else if (chosenPassMaleOrFemale == _FEMALE) {
                chosenNoHelmetGlassesIndPassFemale++;
                if (chosenNoHelmetGlassesIndPassFemale > passengerNoHelmetGlassesMenu.maxVariations - 1) {
                    chosenNoHelmetGlassesIndPassFemale = passengerNoHelmetGlassesMenu.maxVariations - 1;
                    return;
                } else {
                    passengerNoHelmetGlassesMenu.UpdateNoHelmetGlasses(chosenNoHelmetGlassesIndPassFemale, chosenPassMaleOrFemale);
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);

                    txtArrows.text = "Glasses " + chosenNoHelmetGlassesIndPassFemale;
                }
            }
        }
        UpdatePartNumberBtns();
    }

    /// <summary>
    /// Applies the default colour set to the selected part of the selected character and re-reads
    /// the colour sliders from that part. UpdatePartNumberBtns runs first, before any branch, so it
    /// runs even when no branch matches.
    /// </summary>
    public virtual void BtnOriginal() {
        UpdatePartNumberBtns();

        if (currentCharacterInd == _DRIVER) {
            if (currentMainPartInd == _HEAD) {
                driverHelmetMenu.SetColorsToDft();
                InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
            } else if (currentMainPartInd == _BODY) {
                // Upper and lower body read their slider colour from the first renderer of the
                // first sorted group, not from listRends.
                if (currentBodySubPartInd == _BODY_UPPER) {
                    driverBodyUpperMenu.SetColorsToDft();
                    InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    driverBodyLowerMenu.SetColorsToDft();
                    InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    // Socks read from the colourable group list, so the slider follows a renderer
                    // that the colour controls act on.
                    driverBodySocksMenu.SetColorsToDft();
                    InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    // Shoes, the helmet and the no-helmet parts all read from listRends[0].
                    driverBodyShoesMenu.SetColorsToDft();
                    InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
                }
            } else if (currentMainPartInd == _NO_HELMET) {
                // Head, hair, hat and glasses each have their own sub-menu, so a reset touches
                // only the sub-part being edited.
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    driverNoHelmetHeadMenu.SetColorsToDft();
                    InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    driverNoHelmetHairMenu.SetColorsToDft();
                    InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    driverNoHelmetHatMenu.SetColorsToDft();
                    InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    driverNoHelmetGlassesMenu.SetColorsToDft();
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);
                }
            }
        } else if (currentCharacterInd == _PASSENGER) {
            if (currentMainPartInd == _HEAD) {
                passengerHelmetMenu.SetColorsToDft();
                InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
            } else if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    passengerBodyUpperMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    passengerBodyLowerMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    passengerBodySocksMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    passengerBodyShoesMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
                }
            } else if (currentMainPartInd == _NO_HELMET) {
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    passengerNoHelmetHeadMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    passengerNoHelmetHairMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    passengerNoHelmetHatMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    passengerNoHelmetGlassesMenu.SetColorsToDft();
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);
                }
            }
        }
    }

    /// <summary>
    /// Applies the Ex1 colour set in the same way BtnOriginal applies the default set. It uses the
    /// same branching and picks the same renderer for the slider re-read in each case, so the two
    /// buttons stay interchangeable per part.
    /// </summary>
    public virtual void BtnEx1() {
        UpdatePartNumberBtns();

        if (currentCharacterInd == _DRIVER) {
            if (currentMainPartInd == _HEAD) {
                driverHelmetMenu.SetColorsToEx1();
                InitSliderHandleValues(driverHelmetMenu.listRends[0].color);
            } else if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    driverBodyUpperMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    driverBodyLowerMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    driverBodySocksMenu.SetColorsToEx1();
                    // As in BtnOriginal, socks take the slider colour from the colourable group
                    // list.
                    InitSliderHandleValues(driverBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    driverBodyShoesMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverBodyShoesMenu.listRends[0].color);
                }
            } else if (currentMainPartInd == _NO_HELMET) {
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    driverNoHelmetHeadMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverNoHelmetHeadMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    driverNoHelmetHairMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverNoHelmetHairMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    driverNoHelmetHatMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverNoHelmetHatMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    driverNoHelmetGlassesMenu.SetColorsToEx1();
                    InitSliderHandleValues(driverNoHelmetGlassesMenu.listRends[0].color);
                }
            }
        } else if (currentCharacterInd == _PASSENGER) {
            if (currentMainPartInd == _HEAD) {
                passengerHelmetMenu.SetColorsToEx1();
                InitSliderHandleValues(passengerHelmetMenu.listRends[0].color);
            } else if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    passengerBodyUpperMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerBodyUpperMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    passengerBodyLowerMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerBodyLowerMenu.listGroupsOfRendsSorted[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    passengerBodySocksMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerBodySocksMenu.listGroupsOfRendsSortedColorable[0][0].color);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    passengerBodyShoesMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerBodyShoesMenu.listRends[0].color);
                }
            } else if (currentMainPartInd == _NO_HELMET) {
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    passengerNoHelmetHeadMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerNoHelmetHeadMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    passengerNoHelmetHairMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerNoHelmetHairMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    passengerNoHelmetHatMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerNoHelmetHatMenu.listRends[0].color);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    passengerNoHelmetGlassesMenu.SetColorsToEx1();
                    InitSliderHandleValues(passengerNoHelmetGlassesMenu.listRends[0].color);
                }
            }
        }
    }

    /// <summary>
    /// Resets all four no-helmet sub-menus of one character to their default colours in one call.
    /// Unlike BtnOriginal, it does not touch the sliders or the part number buttons. A value that
    /// matches neither character constant does nothing.
    /// </summary>
    public virtual void SetColorsToDftNoHelmetAll(int ind) {
        if (ind == _DRIVER) {
            driverNoHelmetHeadMenu.SetColorsToDft();
            driverNoHelmetHairMenu.SetColorsToDft();
            driverNoHelmetHatMenu.SetColorsToDft();
            driverNoHelmetGlassesMenu.SetColorsToDft();
        } else if (ind == _PASSENGER) {
            passengerNoHelmetHeadMenu.SetColorsToDft();
            passengerNoHelmetHairMenu.SetColorsToDft();
            passengerNoHelmetHatMenu.SetColorsToDft();
            passengerNoHelmetGlassesMenu.SetColorsToDft();
        }
    }

    /// <summary>
    /// Applies the Ex1 colour set to all four no-helmet sub-menus of one character. Like its
    /// default counterpart, it leaves sliders and part number buttons untouched, and an unknown
    /// index does nothing.
    /// </summary>
    public virtual void SetColorsToEx1NoHelmetAll(int ind) {
        if (ind == _DRIVER) {
            driverNoHelmetHeadMenu.SetColorsToEx1();
			driverNoHelmetHairMenu.SetColorsToEx1();
			driverNoHelmetHatMenu.SetColorsToEx1();
			driverNoHelmetGlassesMenu.SetColorsToEx1();
        } else if (ind == _PASSENGER) {
            passengerNoHelmetHeadMenu.SetColorsToEx1();
			passengerNoHelmetHairMenu.SetColorsToEx1();
			passengerNoHelmetHatMenu.SetColorsToEx1();
			passengerNoHelmetGlassesMenu.SetColorsToEx1();
        }
    }

    /// <summary>
    /// Sends a "previous" press to the LoadPrev method for the selected character, main part and
    /// sub-part. UpdateWantedPlayerPrefs runs first, so whatever it records reflects the selection
    /// as it was before this press changes any index.
    /// </summary>
    public virtual void BtnArrowPrev() {
        UpdateWantedPlayerPrefs();

        if (currentCharacterInd == _DRIVER) {
            // Body sub-parts each have their own previous-loader, while the helmet head part has a
            // single one.
            if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    LoadPrevBodyUpper(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    LoadPrevBodyLower(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    LoadPrevBodySocks(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    LoadPrevBodyShoes(_DRIVER);
                }
            } else if (currentMainPartInd == _HEAD) {
                LoadPrevHelmet(_DRIVER);
            } else if (currentMainPartInd == _NO_HELMET) {
                // This check comes before the hair, hat and glasses checks, so the no-helmet head
                // sub-part ends the press with nothing changed.
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    return; //because no model is available to transition to
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    LoadPrevHair(_DRIVER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    LoadPrevHat(_DRIVER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    LoadPrevGlasses(_DRIVER);
                }
            }
        } else if (currentCharacterInd == _PASSENGER) {
            if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    LoadPrevBodyUpper(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    LoadPrevBodyLower(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    LoadPrevBodySocks(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    LoadPrevBodyShoes(_PASSENGER);
                }
            } else if (currentMainPartInd == _HEAD) {
                LoadPrevHelmet(_PASSENGER);
            } else if (currentMainPartInd == _NO_HELMET) {
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    return; //because no model is available to transition to
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    LoadPrevHair(_PASSENGER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    LoadPrevHat(_PASSENGER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    LoadPrevGlasses(_PASSENGER);
                }
            }
        }
    }

    /// <summary>
    /// Forward counterpart of BtnArrowPrev, with the same ordering: preferences are updated first,
    /// then one LoadNext method runs based on the selected character and part.
    /// </summary>
    public virtual void BtnArrowNext() {
        UpdateWantedPlayerPrefs();

        if (currentCharacterInd == _DRIVER) {
            if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    LoadNextBodyUpper(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    LoadNextBodyLower(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    LoadNextBodySocks(_DRIVER);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    LoadNextBodyShoes(_DRIVER);
                }
            } else if (currentMainPartInd == _HEAD) {
                LoadNextHelmet(_DRIVER);
            } else if (currentMainPartInd == _NO_HELMET) {
                // As with the previous arrow, the no-helmet head sub-part ends the press before
                // any loader runs.
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    return; //because no model is available to transition to
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    LoadNextHair(_DRIVER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    LoadNextHat(_DRIVER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    LoadNextGlasses(_DRIVER);
                }
            }
        } else if (currentCharacterInd == _PASSENGER) {
            if (currentMainPartInd == _BODY) {
                if (currentBodySubPartInd == _BODY_UPPER) {
                    LoadNextBodyUpper(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_LOWER) {
                    LoadNextBodyLower(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_SOCKS) {
                    LoadNextBodySocks(_PASSENGER);
                } else if (currentBodySubPartInd == _BODY_SHOES) {
                    LoadNextBodyShoes(_PASSENGER);
                }
            } else if (currentMainPartInd == _HEAD) {
                LoadNextHelmet(_PASSENGER);
            } else if (currentMainPartInd == _NO_HELMET) {
                if (currentNoHelmetSubPartInd == _NO_HELMET_HEAD) {
                    return; //because no model is available to transition to
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAIR) {
                    LoadNextHair(_PASSENGER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_HAT) {
                    LoadNextHat(_PASSENGER);
                } else if (currentNoHelmetSubPartInd == _NO_HELMET_GLASSES) {
                    LoadNextGlasses(_PASSENGER);
                }
            }
        }
    }

    /// <summary>
    /// Spawns the chosen bike prefab as the paint-menu preview and collects the references the menu
    /// uses later. The driver is the bike's first child, and the passenger is looked up by the
    /// child name "PassengerPos0". The bike is placed at x -5 and then pinned so that physics can
    /// only move it along Y and rotate it about Z.
    /// </summary>
    public virtual void InstantiateAndActivate(int chosenCarInd) {
        // chosenCarInd indexes listBikes directly, so it must lie in 0 to Count - 1 of that list.
        car = (GameObject)Instantiate(ResourceBikePrefabs.Instance.listBikes[chosenCarInd], Vector3.zero, Quaternion.identity);
		carScript = (CarScript)car.GetComponent(typeof(CarScript));

		// The driver reference depends on child order: whatever sits at child 0 of the prefab is
		// treated as the driver.
		driver = car.transform.GetChild(0).gameObject;
		passenger = car.transform.Find("PassengerPos0").gameObject;

		// Default preview height is -0.3. Bicycles sit lower at -0.5, so for a bicycle the
		// position becomes (-5, -0.5, 0).
		Vector3 pos = new Vector3(-5, -0.3f, 0);
		if (carScript.vehicleType == VehicleType.Bicycle) {
			pos = new Vector3(-5, -0.5f, 0);
		}
		car.transform.position = pos;

        // The key is built from the index, for example "CarInd2SuspRotationZ" for index 2.
        // GetFloat returns 0 when the key is absent, which leaves z at 0.
        float suspRotZ = PlayerPrefs.GetFloat("CarInd" + chosenCarInd + "SuspRotationZ");
        Quaternion rot = car.transform.rotation;
        // The stored float goes straight into the quaternion's z component rather than being
        // converted from an angle, so the saved value must be in that same form.
        rot.z = suspRotZ;
        car.transform.rotation = rot;

		// heads chooses whether the passenger is shown: 1 hides it and 2 shows it. Any other value
		// leaves the passenger in whatever active state the prefab had.
		if (heads == 1) {
			passenger.SetActive(false);
		} else if (heads == 2) {
			passenger.SetActive(true);
		}

        // The bike is activated after positioning and passenger setup, so it becomes active
        // already placed.
        car.SetActive(true);
        // Freezing X and Z position and X and Y rotation leaves only vertical movement and
        // rotation about Z free, so the preview can settle on its suspension without drifting or
        // tipping sideways.
        car.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ
                                    | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
    }

    /// <summary>
    /// Only raises the info-window flag; nothing is drawn in this method.
    /// </summary>
    public virtual void BtnInfo() {
        drawInfoWindow = true;
    }

    /// <summary>
    /// Sets the loading flag, records preferences, forces a garbage collection, and then loads the
    /// scene named "MenuSelectBike". Preferences are written before the scene change, so the load
    /// happens after they are recorded.
    /// </summary>
    public virtual void BtnBack() {
        drawLoadingWindow = true;
        UpdateWantedPlayerPrefs();
        GC.Collect();
        Application.LoadLevel("MenuSelectBike");
    }

    /// <summary>
    /// Same sequence as BtnBack, but the target scene name is the integer stored under
    /// "ChosenTrack" turned into a string. If that key is absent the default 0 is used, so the
    /// scene named "0" is loaded.
    /// </summary>
    public virtual void BtnNext() {
        drawLoadingWindow = true;
        UpdateWantedPlayerPrefs();
        GC.Collect();
        // A stored value of 3 loads the scene named "3", so the track scenes must be named by
        // number.
        Application.LoadLevel(PlayerPrefs.GetInt("ChosenTrack", 0).ToString());
    }

    /// <summary>
    /// Scales the slider, handle and info GUI styles by the screen ratios. Widths and the info font
    /// size use scaleRatioX, and heights use scaleRatioY. The base sizes are read from the styles
    /// at the start of each call, so each call multiplies whatever sizes the styles hold at that
    /// moment.
    /// </summary>
    public virtual void InitGUIStyleObjects() {
        // The unscaled sizes are stored in fields before they are overwritten below.
        styleSliderFixedWidth = GUIStyleSlider.fixedWidth;
        styleSliderFixedHeight = GUIStyleSlider.fixedHeight;
        styleHandleFixedWidth = GUIStyleHandle.fixedWidth;
        styleHandleFixedHeight = GUIStyleHandle.fixedHeight;
        styleInfoFixedWidth = GUIStyleInfo.fixedWidth;
        styleInfoFixedHeight = GUIStyleInfo.fixedHeight;
        styleInfoFont = GUIStyleInfo.fontSize;

        // For example, a base fixedWidth of 200 with scaleRatioX 1.5 becomes 300.
        GUIStyleSlider.fixedWidth = styleSliderFixedWidth * scaleRatioX;
        GUIStyleSlider.fixedHeight = styleSliderFixedHeight * scaleRatioY;
        GUIStyleHandle.fixedWidth = styleHandleFixedWidth * scaleRatioX;
        GUIStyleHandle.fixedHeight = styleHandleFixedHeight * scaleRatioY;
        GUIStyleInfo.fixedWidth = styleInfoFixedWidth * scaleRatioX;
        GUIStyleInfo.fixedHeight = styleInfoFixedHeight * scaleRatioY;
        // The cast truncates toward zero: a font size of 15 with scaleRatioX 1.25 gives 18.75,
        // which becomes 18.
        GUIStyleInfo.fontSize = (int)(styleInfoFont * scaleRatioX);
    }
}
