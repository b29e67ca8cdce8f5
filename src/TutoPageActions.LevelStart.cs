/*
 * Turns a tutorial level number into the global values the tutorial runs on, and clears per-page
 * state before a new page is shown. tutoLevel reads glo.tutoLevelId and records whether it is the
 * first or the last level. It then picks mode, tutoLayer, pathoId and pathoSelectedId from one
 * fixed table keyed by that number, and calls setAllFlags only after all of these are written.
 * resetPageFlags puts the text and action indexes, their timers, the highlight flags, the link
 * slots and the text scroll back to their start values. Neither method keeps state of its own;
 * both read and write shared glo fields.
 */
using UnityEngine;

public partial class TutoPageActions : MonoBehaviour {

	/// <summary>
	/// Expects glo.tutoLevelId to be set beforehand. Ids 0 to 71 each have a case; any other id
	/// matches none, so mode, layer and both patho ids keep the values the previous level left,
	/// while the first and last flags are still recomputed and setAllFlags still runs.
	/// </summary>
	public void tutoLevel() {
		// Level 0 is always the first level, whatever tutoLevelMax is.
		if (glo.tutoLevelId == 0) {glo.tutoLevelFirstF = true;} else {glo.tutoLevelFirstF = false;}
		// This is an equality test, so an id above tutoLevelMax is never marked last; if
		// tutoLevelMax is 0, level 0 is both first and last.
		if (glo.tutoLevelId == glo.tutoLevelMax) {glo.tutoLevelLastF = true;} else {glo.tutoLevelLastF = false;}

		// Every case writes all four values, so nothing from the previous level carries over.
		// Levels are grouped by mode, but mode numbers are not in level order: levels 52 to 58 use
		// mode 9, level 59 mode 14, 60 mode 10, 61 mode 16, then 62 to 70 go back to mode 14.
		// Within a group the layer counts up from 0.
		switch (glo.tutoLevelId)
        	{
	                case 0:
				// The opening level of a mode group usually has layer 0 with both patho ids 0.
				glo.mode = 0; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 1:
				glo.mode = 15; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 2:
				glo.mode = 1; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 3:
				glo.mode = 2; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 4:
				glo.mode = 3; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 5:
				glo.mode = 3; glo.tutoLayer = 1; glo.pathoId = 1; glo.pathoSelectedId = 1;
			        break;
			case 6:
				glo.mode = 3; glo.tutoLayer = 2; glo.pathoId = 2; glo.pathoSelectedId = 2;
			        break;
			case 7:
				glo.mode = 3; glo.tutoLayer = 3; glo.pathoId = 3; glo.pathoSelectedId = 3;
			        break;
			case 8:
				glo.mode = 3; glo.tutoLayer = 4; glo.pathoId = 4; glo.pathoSelectedId = 4;
			        break;
			case 9:
				glo.mode = 3; glo.tutoLayer = 5; glo.pathoId = 5; glo.pathoSelectedId = 5;
			        break;
			case 10:
				glo.mode = 4; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 11:
				glo.mode = 4; glo.tutoLayer = 1; glo.pathoId = 6; glo.pathoSelectedId = 6;
			        break;
			case 12:
				glo.mode = 4; glo.tutoLayer = 2; glo.pathoId = 7; glo.pathoSelectedId = 7;
			        break;
			case 13:
				glo.mode = 4; glo.tutoLayer = 3; glo.pathoId = 8; glo.pathoSelectedId = 8;
			        break;
			case 14:
				glo.mode = 4; glo.tutoLayer = 4; glo.pathoId = 9; glo.pathoSelectedId = 9;
			        break;
			case 15:
				glo.mode = 4; glo.tutoLayer = 5; glo.pathoId = 10; glo.pathoSelectedId = 10;
			        break;
			case 16:
				// Here pathoId and pathoSelectedId part ways: level 16 gives pathoId 36 but
				// pathoSelectedId 11, so the two must be edited separately rather than kept equal.
				glo.mode = 4; glo.tutoLayer = 6; glo.pathoId = 36; glo.pathoSelectedId = 11;
			        break;
			case 17:
				glo.mode = 4; glo.tutoLayer = 7; glo.pathoId = 37; glo.pathoSelectedId = 12;
			        break;
			case 18:
				glo.mode = 5; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 19:
				glo.mode = 5; glo.tutoLayer = 1; glo.pathoId = 11; glo.pathoSelectedId = 13;
			        break;
			case 20:
				glo.mode = 5; glo.tutoLayer = 2; glo.pathoId = 12; glo.pathoSelectedId = 14;
			        break;
			case 21:
				glo.mode = 5; glo.tutoLayer = 3; glo.pathoId = 13; glo.pathoSelectedId = 15;
			        break;
			case 22:
				glo.mode = 5; glo.tutoLayer = 4;
			        // The only case that depends on anything besides the level id: with productTag
			        // 4, 8 or 9 the level gets pathoId 14 and pathoSelectedId 16; any other
			        // productTag gives 0 and 0, while mode and layer stay the same.
			        if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
						{glo.pathoId = 14; glo.pathoSelectedId = 16;}
			        else
						{glo.pathoId = 0; glo.pathoSelectedId = 0;}
			break;
			case 23:
				// pathoId is set while pathoSelectedId stays 0; levels such as 27, 28, 37 and 40
				// follow the same pattern.
				glo.mode = 5; glo.tutoLayer = 5; glo.pathoId = 15; glo.pathoSelectedId = 0;
			break;
			case 24:
				glo.mode = 6; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 25:
				glo.mode = 6; glo.tutoLayer = 1; glo.pathoId = 16; glo.pathoSelectedId = 17;
			        break;
			case 26:
				glo.mode = 6; glo.tutoLayer = 2; glo.pathoId = 18; glo.pathoSelectedId = 18;
			        break;
			case 27:
				glo.mode = 6; glo.tutoLayer = 3; glo.pathoId = 17; glo.pathoSelectedId = 0;
			        break;
			case 28:
				glo.mode = 6; glo.tutoLayer = 4; glo.pathoId = 19; glo.pathoSelectedId = 0;
			break;
			case 29:
				// Levels 29 and 30 share pathoId 20 and pathoSelectedId 19 and differ only in
				// layer; levels 38 and 39 do the same with 31 and 26.
				glo.mode = 7; glo.tutoLayer = 0; glo.pathoId = 20; glo.pathoSelectedId = 19;
			        break;
			case 30:
				glo.mode = 7; glo.tutoLayer = 1; glo.pathoId = 20; glo.pathoSelectedId = 19;
			        break;
			case 31:
				glo.mode = 7; glo.tutoLayer = 2; glo.pathoId = 21; glo.pathoSelectedId = 20;
			        break;
			case 32:
				glo.mode = 7; glo.tutoLayer = 3; glo.pathoId = 22; glo.pathoSelectedId = 21;
			break;
			case 33:
				glo.mode = 8; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 34:
				glo.mode = 8; glo.tutoLayer = 1; glo.pathoId = 23; glo.pathoSelectedId = 23;
			        break;
			case 35:
				glo.mode = 8; glo.tutoLayer = 2; glo.pathoId = 38; glo.pathoSelectedId = 24;
			        break;
			case 36:
				glo.mode = 8; glo.tutoLayer = 3; glo.pathoId = 24; glo.pathoSelectedId = 25;
			        break;
			case 37:
				glo.mode = 8; glo.tutoLayer = 4; glo.pathoId = 25; glo.pathoSelectedId = 0;
			break;
			case 38:
				glo.mode = 11; glo.tutoLayer = 0; glo.pathoId = 31; glo.pathoSelectedId = 26;
			        break;
			case 39:
				glo.mode = 11; glo.tutoLayer = 1; glo.pathoId = 31; glo.pathoSelectedId = 26;
			        break;
			case 40:
				glo.mode = 11; glo.tutoLayer = 2; glo.pathoId = 32; glo.pathoSelectedId = 0;
			break;
			case 41:
				glo.mode = 12; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 42:
				glo.mode = 12; glo.tutoLayer = 1; glo.pathoId = 33; glo.pathoSelectedId = 27;
			        break;
			case 43:
				glo.mode = 12; glo.tutoLayer = 2; glo.pathoId = 40; glo.pathoSelectedId = 29;
			        break;
			case 44:
				glo.mode = 12; glo.tutoLayer = 3; glo.pathoId = 39; glo.pathoSelectedId = 28;
			        break;
			case 45:
				glo.mode = 12; glo.tutoLayer = 4; glo.pathoId = 34; glo.pathoSelectedId = 0;
			        break;
			case 46:
				glo.mode = 12; glo.tutoLayer = 5; glo.pathoId = 35; glo.pathoSelectedId = 0;
			break;
			case 47:
				glo.mode = 13; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 48:
				glo.mode = 13; glo.tutoLayer = 1; glo.pathoId = 41; glo.pathoSelectedId = 22;
			        break;
			case 49:
				glo.mode = 13; glo.tutoLayer = 2; glo.pathoId = 42; glo.pathoSelectedId = 0;
			        break;
			case 50:
				glo.mode = 13; glo.tutoLayer = 3; glo.pathoId = 43; glo.pathoSelectedId = 0;
			        break;
			case 51:
				glo.mode = 13; glo.tutoLayer = 4; glo.pathoId = 44; glo.pathoSelectedId = 0;
			break;
			case 52:
				// This mode 9 group reuses pathoSelectedId values that earlier groups already use
				// (9 and 1), so a selected id does not identify a single level.
				glo.mode = 9; glo.tutoLayer = 0; glo.pathoId = 9; glo.pathoSelectedId = 9;
			        break;
			case 53:
				glo.mode = 9; glo.tutoLayer = 1; glo.pathoId = 26; glo.pathoSelectedId = 9;
			        break;
			case 54:
				glo.mode = 9; glo.tutoLayer = 2; glo.pathoId = 27; glo.pathoSelectedId = 0;
			        break;
			case 55:
				glo.mode = 9; glo.tutoLayer = 3; glo.pathoId = 28; glo.pathoSelectedId = 1;
			        break;
			case 56:
				glo.mode = 9; glo.tutoLayer = 4; glo.pathoId = 29; glo.pathoSelectedId = 1;
			        break;
			case 57:
				glo.mode = 9; glo.tutoLayer = 5; glo.pathoId = 49; glo.pathoSelectedId = 0;
			        break;
			case 58:
				glo.mode = 9; glo.tutoLayer = 6; glo.pathoId = 47; glo.pathoSelectedId = 1;
			break;
			case 59:
				glo.mode = 14; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 60:
				glo.mode = 10; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 61:
				glo.mode = 16; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;
			case 62:
				glo.mode = 14; glo.tutoLayer = 1; glo.pathoId = 50; glo.pathoSelectedId = 0;
			        break;
			case 63:
				glo.mode = 14; glo.tutoLayer = 2; glo.pathoId = 51; glo.pathoSelectedId = 0;
			        break;
			case 64:
				glo.mode = 14; glo.tutoLayer = 3; glo.pathoId = 52; glo.pathoSelectedId = 15;
			        break;
			case 65:
				glo.mode = 14; glo.tutoLayer = 4; glo.pathoId = 53; glo.pathoSelectedId = 15;
			        break;
			case 66:
				glo.mode = 14; glo.tutoLayer = 5; glo.pathoId = 54; glo.pathoSelectedId = 16;
			        break;
			case 67:
				glo.mode = 14; glo.tutoLayer = 6; glo.pathoId = 55; glo.pathoSelectedId = 17;
			        break;
			case 68:
				glo.mode = 14; glo.tutoLayer = 7; glo.pathoId = 56; glo.pathoSelectedId = 0;
			        break;
			case 69:
				glo.mode = 14; glo.tutoLayer = 8; glo.pathoId = 57; glo.pathoSelectedId = 18;
			        break;
			case 70:
				glo.mode = 14; glo.tutoLayer = 9; glo.pathoId = 58; glo.pathoSelectedId = 23;
			break;
			case 71:
				// For this level to set tutoLevelLastF, tutoLevelMax must be 71.
				glo.mode = 17; glo.tutoLayer = 0; glo.pathoId = 0; glo.pathoSelectedId = 0;
			        break;

        	}

		// Runs after the switch, so anything it reads from these fields sees the new mode, layer,
		// patho ids and first/last flags; it also runs when no case matched.
		setAllFlags();
	}

	/// <summary>
	/// Clears per-page display state and writes none of the fields tutoLevel sets.
	/// </summary>
	private void resetPageFlags() {
		// The three voice flags are set only when voiceF is true; with voiceF false they keep
		// their earlier values.
		if (glo.voiceF) {
			glo.voiceTextStop = true; glo.voiceActStop = true; glo.voiceTextStart = true;
		}
		markI.hideIndexCurvePageNow();
		// Text and action indexes restart at 0 for the new page.
		glo.iTextId = 0; glo.iActId = 0;
		// Each index slot (the text slot and action slots A, B and C) gets start value 0 and its
		// on flag false, so none stays active from the previous page.
		glo.indexTextST = 0.0f; glo.indexTextOn = false;
		glo.indexActAST = 0.0f; glo.indexActAOn = false;
		glo.indexActBST = 0.0f; glo.indexActBOn = false;
		glo.indexActCST = 0.0f; glo.indexActCOn = false;
		// Every pa...HiF flag goes back to false, so no highlight carries over to the next page.
		glo.paRateHiF = false; glo.paVolt1HiF = false; glo.paVolt2HiF = false; glo.paSensHiF = false; glo.paModeHiF = false;
		glo.paPowerHiF = false; glo.paLockHiF = false; glo.paBattIndHiF = false; glo.paLockIndHiF = false; glo.paRAPHiF = false; 
		glo.paRAPdHiF = false; glo.paDOOHiF = false; glo.paModeIndHiF = false; glo.paEnterHiF = false;
		glo.paBUpHiF = false; glo.paBDownHiF = false; glo.paPauseHiF = false; 
	    // For link slots a, b and c the URL flags become false and their strings empty; the IMG
	    // and ACT flags of the same slots are cleared below and have no string to reset.
	    glo.iRe2aURLf = false; glo.iRe2aURL = "";
	    glo.iRe2bURLf = false; glo.iRe2bURL = "";
	    glo.iRe2cURLf = false; glo.iRe2cURL = "";
	    glo.iRe2aIMGf = false;
	    glo.iRe2bIMGf = false;
	    glo.iRe2cIMGf = false;
	    glo.iRe2aACTf = false;
	    glo.iRe2bACTf = false;
	    glo.iRe2cACTf = false;
		// Raises tutoTextScrollSetF and returns textScrollPosition to the (0,0) start offset.
		glo.tutoTextScrollSetF = true; glo.textScrollPosition = Vector2.zero;
	}
}
