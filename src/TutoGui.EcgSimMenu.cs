/*
 * Draws the right-hand column of square buttons for the ECG simulation menu, and is re-run on
 * every immediate-mode GUI pass. Most controls are read from and written to the shared state in
 * glo. The x position comes from the screen width, the product and the device, and each later
 * shown section adds one bsL to spY, so a hidden section lets the buttons below it move up. Each
 * button has up to three forms: an inert form while blockGUIF is set, a greyed form whose click
 * raises a purchase-notice flag, and a live toggle. The live toggle flips a glo flag, plays snd2
 * when it turns on or snd3 when it turns off, and then calls the matching tutoA action. Some
 * sections draw extra plus, minus, reset or label controls to the left of their button while that
 * button is on, and several toggles switch each other off.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {

	/// <summary>
	/// Button clicks are seen only on the pass where GUI.Button returns true, so each toggle flips
	/// its flag there and the icon picked before the call shows the new state on the next pass. The
	/// order of the sections matters because they all share the running spY, and moving or removing
	/// one section shifts every section drawn after it.
	/// </summary>
	public void ECGsimMenu() {

		// spX and spY give the top-left corner of the current bsL-sized slot in the column. spX2
		// and spY2 place the smaller bs-sized controls drawn beside a slot.
		float spX, spY;
		float spX2, spY2;

		spX = glo.sp;
		// The column starts below the title plus two bsL-high slots and five sp gaps. For example,
		// with titleSize 40, sp 5 and bsL 60 this gives 40 + 10 + 120 + 15 = 185.
		spY = glo.titleSize + 2*glo.sp + 2*glo.bsL + 3*glo.sp;

		// Sets the x offset from the right edge of the resEPX width. Products 11 and 16 also move
		// the column up by sp. On iPhone the column sits two bsL widths in, otherwise one. With sp
		// 5, resEPX 1000 and bsL 60, the iPhone case gives 5 + 875 = 880 and the plain case gives
		// 5 + 935 = 940. In the guiEPp branch only tuto13EGMF changes the result, moving the
		// column a further 3 bs to the left.
		if((glo.productTag== 11 || glo.productTag == 16) && glo.devModel.Contains ("iPhone")){ spX+=  (glo.resEPX-2*glo.bsL-glo.sp); spY-= glo.sp;}
		else if((glo.productTag== 11 || glo.productTag == 16)){ spX+= (glo.resEPX-glo.bsL-glo.sp); spY-= glo.sp;}
		else if(glo.devModel.Contains ("iPhone") && !glo.tuto12ECGF && !glo.tuto13EGMF){ spX+=  (glo.resEPX-2*glo.bsL-glo.sp);}
		else if(glo.guiEPp) {if(glo.tuto13EGMF){ spX+= (glo.resEPX-glo.bsL-3*glo.bs-glo.sp);} else if(glo.tuto12ECGF){ spX+= (glo.resEPX-glo.bsL-glo.sp);} else{ spX+= (glo.resEPX-glo.bsL-glo.sp);}}
		else spX+= (glo.resEPX-glo.bsL-glo.sp);

		// The 12-lead ECG button is drawn at the starting spY without advancing it, so the next
		// section's first increment places that section one slot lower. The whole section is
		// skipped for products 17 and 18 and for tutorial levels 60 and 71.
		if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			// When the GUI is blocked the button is still drawn, with no tooltip, and its click
			// runs an empty body, so it shows but does nothing.
			if(glo.blockGUIF) {
				gcont = new GUIContent(ecg12Icon_g);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				// For products 3 and 15 the greyed icon keeps its tooltip, and a click only raises
				// purchaseNoticeF with the on sound.
				gcont = new GUIContent(ecg12Icon_g,glo.toolTipName[47]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				// The icon is chosen from the flag before the click is tested, so a click that
				// flips tuto12ECGF shows its new icon on the next pass.
				if(glo.tuto12ECGF) gcont = new GUIContent(ecg12Icon_on,glo.toolTipName[47]);
				else gcont = new GUIContent(ecg12Icon,glo.toolTipName[47]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					// The flag is flipped before actionTuto12ECG runs, so that action reads the
					// new value, and the sound played matches that new value.
					glo.tuto12ECGF = !glo.tuto12ECGF;
					if(glo.sounds) {
						if(glo.tuto12ECGF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionTuto12ECG();
				}
			}
		}

		// The ECG window button is also left out for product 16 and whenever guiEPp is set. It is
		// the first section here that moves spY down one slot.
		if (glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && !glo.guiEPp) {
			// Products 10 and 11 have their own rules for this button. For them it depends only on
			// ecgSim12A for the current pathology, and there is no purchase branch.
			if(glo.productTag == 10 || glo.productTag == 11) {
				spY+= glo.bsL;
				// The button is greyed when the GUI is blocked, during a quiz, or when ecgSim12A
				// is false at pathoId. pathoId is used as an index here, so it must lie inside
				// that array.
				if(glo.blockGUIF || glo.quizF || !glo.ecgSim12A[glo.pathoId]) {
					gcont = new GUIContent(ecg12annotIcon_g,glo.toolTipName[48]);
					if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
				}
				else  {
					if(glo.ecgWindowF) {
                        // The patient icon and tooltip 49 replace the annotation icon on tutorial
                        // level 22. This happens on page 10 for products 4, 8 and 9, and on page
                        // 21 for any product. Everywhere else the annotated 12-lead icon with
                        // tooltip 48 is shown.
                        if((glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) && (glo.tutoLevelId == 22 && glo.tutoPageId == 10)) gcont = new GUIContent(ecgPatientIcon_on,glo.toolTipName[49]);
                        else if(glo.tutoLevelId == 22 && glo.tutoPageId == 21) gcont = new GUIContent(ecgPatientIcon_on,glo.toolTipName[49]);
						else gcont = new GUIContent(ecg12annotIcon_on,glo.toolTipName[48]);
					}
					else {
                        if((glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) && (glo.tutoLevelId == 22 && glo.tutoPageId == 10)) gcont = new GUIContent(ecgPatientIcon,glo.toolTipName[49]);
						else if(glo.tutoLevelId == 22 && glo.tutoPageId == 21) gcont = new GUIContent(ecgPatientIcon,glo.toolTipName[49]);
						else gcont = new GUIContent(ecg12annotIcon_off,glo.toolTipName[48]);
					}
					if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
						// Toggling the ECG window sets ecgDownloadF to the same new value. If the
						// caliper is active, it is switched off and actionCaliper(true) is called.
						glo.ecgWindowF = !glo.ecgWindowF;
						if(glo.sounds) {
							 if(glo.ecgWindowF) mark.snd2.GetComponent<AudioSource>().Play();
							 else mark.snd3.GetComponent<AudioSource>().Play();
						}
                        if(glo.ecgWindowF) glo.ecgDownloadF = true;
                        else glo.ecgDownloadF = false;
						// The caliper flag is cleared before actionCaliper runs, so the action
						// sees it off.
						if(glo.caliperF) { glo.caliperF = false; tutoA.actionCaliper(true); }
					}
				}
			}
			else {
				// This branch covers every product other than 10 and 11 that reaches this section.
				spY+= glo.bsL;
				// The button is greyed when the GUI is blocked, during a quiz, when none of
				// ecgSim12A, ecgSchi12A or ecgVET12A holds the current pathology, or on tutorial
				// level 47 or any level from 52 up. This test comes before the purchase branch, so
				// products 3 and 15 get no purchase notice in these cases.
				if(glo.blockGUIF || glo.quizF || ((!glo.ecgSim12A[glo.pathoId] && !glo.ecgSchi12A[glo.pathoId] && !glo.ecgVET12A[glo.pathoId]) || (glo.tutoLevelId==47 || glo.tutoLevelId >= 52))) {
					// The greyed form uses the annotation icon on tutorial levels 0 and 22 and the
					// patient icon on all other levels.
					if(glo.tutoLevelId == 0 || glo.tutoLevelId == 22) gcont = new GUIContent(ecg12annotIcon_g,glo.toolTipName[48]);
					else gcont = new GUIContent(ecgPatientIcon_g,glo.toolTipName[49]);
					if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
				}
				else if(glo.productTag == 3 || glo.productTag == 15) {
					// For products 3 and 15 the greyed patient icon raises purchaseNoticeF instead
					// of opening the window.
					gcont = new GUIContent(ecgPatientIcon_g,glo.toolTipName[49]);
					if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
						glo.purchaseNoticeF = true;
						if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
				else {
					// The tutorial-page overrides come first. After them, the annotation icon is
					// used on levels 0 and 22 or when the pathology has neither an ecgSchi12A nor
					// an ecgVET12A entry, and the patient icon is used otherwise. The same rules
					// pick the off-state icons in the else branch.
					if(glo.ecgWindowF) {
                        if((glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) && (glo.tutoLevelId == 22 && glo.tutoPageId == 10)) gcont = new GUIContent(ecgPatientIcon_on,glo.toolTipName[49]);
                        else if(glo.tutoLevelId == 22 && glo.tutoPageId == 21) gcont = new GUIContent(ecgPatientIcon_on,glo.toolTipName[49]);
						else if(glo.tutoLevelId == 0 || glo.tutoLevelId == 22 || (!glo.ecgSchi12A[glo.pathoId] && !glo.ecgVET12A[glo.pathoId])) gcont = new GUIContent(ecg12annotIcon_on,glo.toolTipName[48]);
						else gcont = new GUIContent(ecgPatientIcon_on,glo.toolTipName[49]);
					}
					else {
                        if((glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) && (glo.tutoLevelId == 22 && glo.tutoPageId == 10)) gcont = new GUIContent(ecgPatientIcon,glo.toolTipName[49]);
						else if(glo.tutoLevelId == 22 && glo.tutoPageId == 21) gcont = new GUIContent(ecgPatientIcon,glo.toolTipName[49]);
						else if(glo.tutoLevelId == 0 || glo.tutoLevelId == 22 || (!glo.ecgSchi12A[glo.pathoId] && !glo.ecgVET12A[glo.pathoId])) gcont = new GUIContent(ecg12annotIcon_off,glo.toolTipName[48]);
						else gcont = new GUIContent(ecgPatientIcon,glo.toolTipName[49]);
					}
					if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
						// This click handling is the same as in the products 10 and 11 branch: it
						// flips the window, mirrors the flag into ecgDownloadF, and closes an
						// active caliper.
						glo.ecgWindowF = !glo.ecgWindowF;
						if(glo.sounds) {
							 if(glo.ecgWindowF) mark.snd2.GetComponent<AudioSource>().Play();
							 else mark.snd3.GetComponent<AudioSource>().Play();
						}
                        if(glo.ecgWindowF) glo.ecgDownloadF = true;
                        else glo.ecgDownloadF = false;
						if(glo.caliperF) { glo.caliperF = false; tutoA.actionCaliper(true); }
					}
				}
			}
		}

		// The EGM button appears only in the guiEPp layout, which skipped the ECG window slot
		// above.
		if(glo.guiEPp) {
			spY+= glo.bsL;
			// This blocked form has no tooltip, unlike the other blocked icons in this section.
			if(glo.blockGUIF) {
				gcont = new GUIContent(egmIcon_g);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(egmIcon_g,glo.toolTipName[41]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.tuto13EGMF) gcont = new GUIContent(egmIcon_on,glo.toolTipName[41]);
				else gcont = new GUIContent(egmIcon,glo.toolTipName[41]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					// The EGM flag is flipped first, so actionEGM and the sound both follow the
					// new value.
					glo.tuto13EGMF = !glo.tuto13EGMF;
					if(glo.sounds) {
						if(glo.tuto13EGMF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionEGM();
				}
			}
		}

		// The ECG speed section is left out for products 11, 16, 17 and 18 and for tutorial levels
		// 60 and 71.
		if(glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {

			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(ecgSpeedIcon_g,glo.toolTipName[50]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				gcont = new GUIContent(ecgSpeedIcon_g,glo.toolTipName[50]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.ecgSpeedF) gcont = new GUIContent(ecgSpeedIcon_on,glo.toolTipName[50]);
				else gcont = new GUIContent(ecgSpeedIcon,glo.toolTipName[50]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.ecgSpeedF = !glo.ecgSpeedF;
					if(glo.sounds) {
						if(glo.ecgSpeedF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
			}

			// While ecgSpeedF is set, two rows of small controls are drawn to the left of the
			// button without moving spY. The first row at spY2 holds the scroll speed and the
			// second row, bs + sp lower, holds the vertical scale. In each row the reset button is
			// at -bs, plus at -2bs, the 4bs-wide label at -6bs and minus at -7bs from spX2.
			if(glo.ecgSpeedF) {

				spX2 = spX;
				spY2 = spY;

				// reset (ecg scrolling speed)
				gcont = new GUIContent(resetIcon,glo.toolTipName[51]);
	            if(GUI.Button(new Rect(spX2-glo.bs,spY2,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
					// Reset sets the speed index to 3 for products 4, 8 and 9 and to 2 for all
					// others. actionECGspeed is called only when the index actually changes.
					if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
						if(glo.ecgSpeedId != 3) { glo.ecgSpeedId = 3; tutoA.actionECGspeed(); }
					}
					else {
						if(glo.ecgSpeedId != 2) { glo.ecgSpeedId = 2; tutoA.actionECGspeed(); }
					}
	            }
				// plus (ecg scrolling speed)
	            gcont = new GUIContent(plusIcon);
	            if(GUI.Button(new Rect(spX2-2*glo.bs,spY2,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Plus raises the index and clamps it to ecgSpeedIdMax. actionECGspeed is
			        // still called when the index was already at the maximum: with a maximum of 4,
			        // an index of 4 becomes 5 and is clamped back to 4.
			        glo.ecgSpeedId++;
			        if(glo.ecgSpeedId > glo.ecgSpeedIdMax) glo.ecgSpeedId = glo.ecgSpeedIdMax;
			        tutoA.actionECGspeed();
	            }
				// show (ecg scrolling speed)
				GUI.Label(new Rect(spX2-6*glo.bs,spY2,4*glo.bs,glo.bs),glo.ecgSpeedStr,"largeycLabel");
				// minus (ecg scrolling speed)
	            gcont = new GUIContent(minusIcon);
	            if(GUI.Button(new Rect(spX2-7*glo.bs,spY2,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Minus lowers the index and clamps it to ecgSpeedIdMin before calling
			        // actionECGspeed.
			        glo.ecgSpeedId--;
			        if(glo.ecgSpeedId < glo.ecgSpeedIdMin) glo.ecgSpeedId = glo.ecgSpeedIdMin;
			        tutoA.actionECGspeed();
	             }

				// reset (ecg vertical scale)
				gcont = new GUIContent(resetIcon,glo.toolTipName[51]);
	            if(GUI.Button(new Rect(spX2-glo.bs,spY2+glo.bs+glo.sp,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        // Resetting the vertical scale restores ecgVSFdef directly. No tutoA action is
			        // called for the scale.
			        glo.ecgVSF = glo.ecgVSFdef;
	            }
				// plus (ecg vertical scale)
	            gcont = new GUIContent(plusIcon);
	            if(GUI.Button(new Rect(spX2-2*glo.bs,spY2+glo.bs+glo.sp,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Plus adds one ecgVSFstep and clamps to ecgVSFmax. The label beside it shows
			        // ecgVSF times ten as whole mm/mV, so 1.0 shows as 10. Mathf.RoundToInt rounds
			        // halves to even, so 1.25 gives 12.5 and is shown as 12.
			        glo.ecgVSF+= glo.ecgVSFstep;
			        if(glo.ecgVSF > glo.ecgVSFmax) glo.ecgVSF = glo.ecgVSFmax;
	            }
				// show (ecg vertical scale)
				GUI.Label(new Rect(spX2-6*glo.bs,spY2+glo.bs+glo.sp,4*glo.bs,glo.bs),(Mathf.RoundToInt(glo.ecgVSF*10)).ToString()+" mm/mV","largeycLabel");
				// minus (ecg vertical scale)
	            gcont = new GUIContent(minusIcon);
	            if(GUI.Button(new Rect(spX2-7*glo.bs,spY2+glo.bs+glo.sp,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Minus subtracts one ecgVSFstep and clamps to ecgVSFmin.
			        glo.ecgVSF-= glo.ecgVSFstep;
			        if(glo.ecgVSF < glo.ecgVSFmin) glo.ecgVSF = glo.ecgVSFmin;
	            }
			}
		}

		// The lead section is left out of the guiEPp layout as well as for products 11, 16, 17 and
		// 18 and for levels 60 and 71.
		if(glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && !glo.guiEPp) {

			spY+= glo.bsL;
			if(glo.blockGUIF) {

				// Products 4, 8 and 9 use the leadDog icon set. Their blocked icon has no tooltip.
				if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) gcont = new GUIContent(leadDogIcon_g);
				else gcont = new GUIContent(leadIcon_g,glo.toolTipName[52]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				gcont = new GUIContent(leadIcon_g,glo.toolTipName[52]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					if(glo.leadF) gcont = new GUIContent(leadDogIcon_on,glo.toolTipName[52]);
					else gcont = new GUIContent(leadDogIcon,glo.toolTipName[52]);
				}
				else {
					if(glo.leadF) gcont = new GUIContent(leadIcon_on,glo.toolTipName[52]);
					else gcont = new GUIContent(leadIcon,glo.toolTipName[52]);
				}
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.leadF = !glo.leadF;
					if(glo.sounds) {
						if(glo.leadF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// actionLeads runs right after the flip. The camera flags, torso flags and
					// notice timer are set after it.
					tutoA.actionLeads();
					if(glo.leadF) {
						// Turning leads on picks one camera flag for the product set. Products 4,
						// 8 and 9 use camL7f for a single ECG and camL7bf otherwise, and other
						// products use camL3f or camL3bf in the same way. Every other listed
						// camera flag is cleared.
						if((glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)) {
							if(glo.tutoSingleECGF) { glo.camL7f = true; glo.camL7bf = false; }
							else { glo.camL7f = false; glo.camL7bf = true; }
							glo.camL00f = false; glo.camL0f = false; glo.camL1f = false; glo.camL2f = false; glo.camL3f = false; glo.camL3bf = false;
						}
						else {
							if(glo.tutoSingleECGF) { glo.camL3f = true; glo.camL3bf = false; }
							else { glo.camL3f = false; glo.camL3bf = true; }
							glo.camL00f = false; glo.camL0f = false; glo.camL1f = false; glo.camL2f = false; glo.camL7f = false; glo.camL7bf = false;
						}
						// showTorso is set along with torsoF. leadNoticeST records the current
						// time, which starts the lead notice shown further down.
						glo.torsoF = true; glo.showTorso = true;
						glo.leadNoticeST = Time.time;
					}
					else {
						// Turning leads off hides the torso and clears all four L3 and L7 camera
						// flags. It sets camL0f only when tutoSingleECGF is false. Setting
						// leadNoticeST to 0 switches the notice off.
						glo.torsoF = false; glo.hideTorso = true;
						glo.camL3f = false; glo.camL3bf = false; glo.camL7f = false; glo.camL7bf = false;
						if(glo.tutoSingleECGF) glo.camL0f = false; else glo.camL0f = true;
						glo.leadNoticeST = 0;
					}
					// A lead toggle during pause resumes the simulation, sets ecgPaperF and
					// hideScrollLines, and closes an active caliper.
					if(glo.pauseS) {
						glo.pauseS = false;
						glo.ecgPaperF = true;
						glo.hideScrollLines = true;
						if(glo.caliperF) { glo.caliperF = false; tutoA.actionCaliper(true); }
					}
					// setAPview(true) is called after every lead toggle, whether the leads were
					// turned on or off.
					camCtrl.setAPview( true );
				}
			}

			// While leads are on, a reset button and a timed notice are drawn to the left of the
			// lead button. This needs ischF to be false and the product not to be 10, and it also
			// repeats the section's own product and level exclusions.
			if(glo.leadF && !glo.ischF && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
				if(glo.productTag == 3 || glo.productTag == 15) {
					gcont = new GUIContent(resetIcon,glo.toolTipName[51]);
					// The reset button is one bs wide and centred vertically on the bsL slot, at
					// spY + bsL/2 - bs/2.
					if(GUI.Button(new Rect(spX-glo.bs,spY+glo.bsL/2-0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
						glo.purchaseNoticeF = true;
						if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
				else {
					gcont = new GUIContent(resetIcon,glo.toolTipName[51]);
					if(GUI.Button(new Rect(spX-glo.bs,spY+glo.bsL/2-0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
						if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
						// On tutorial level 1, pages 21 and 27, reset asks for a lead device reset
						// and a new device check. It clears leadsDeviceOKF, switches off the
						// single ECG, and calls actionTutoSingleECG. Everywhere else it only sets
						// resetLeadsBody.
						if(glo.tutoLevelId==1 && (glo.tutoPageId==21 || glo.tutoPageId==27)) {
							glo.resetLeadsDevice = true; glo.leadsDeviceCheckF = true; glo.leadsDeviceOKF = false; glo.tutoSingleECGF = false; tutoA.actionTutoSingleECG();
						}
						else glo.resetLeadsBody = true;
					}
				}
				// The notice shows for leadNoticeDur seconds after leadNoticeST, unless leadFng is
				// set. For example, with ST 12 and Dur 5 it shows while Time.time is strictly
				// between 12 and 17. An ST of 0 keeps it hidden.
				if(!glo.leadFng && glo.leadNoticeST > 0 && Time.time > glo.leadNoticeST && Time.time < glo.leadNoticeST+glo.leadNoticeDur) {
					if(glo.productTag == 3 || glo.productTag == 15) gstyle = "largeigcLabel2"; else gstyle = "largeycLabel";
					GUI.Label(new Rect(spX-15*glo.bs-glo.sp,spY+glo.bsL/2-0.5f*glo.bs,14*glo.bs,glo.bs),glo.guiName[132],gstyle);
				}
			}
		}

        // The conF toggle section adds product 10 and the guiEPp layout to the usual exclusions.
        if(glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && !glo.guiEPp) {
			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(conIcon_g,glo.toolTipName[53]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) {
				gcont = new GUIContent(conIcon_g,glo.toolTipName[53]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.conF) gcont = new GUIContent(conIcon_on,glo.toolTipName[53]);
				else gcont = new GUIContent(conIcon,glo.toolTipName[53]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.conF = !glo.conF;
					if(glo.sounds) {
						if(glo.conF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// actionCon runs after the flip and reads the new conF.
					tutoA.actionCon();
				}
			}
		}

        // The graph section has the same exclusions as the conF section above.
        if(glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && !glo.guiEPp) {
			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(graphIcon_g,glo.toolTipName[54]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) {
				gcont = new GUIContent(graphIcon_g,glo.toolTipName[54]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.graphF) gcont = new GUIContent(graphIcon_on,glo.toolTipName[54]);
				else gcont = new GUIContent(graphIcon,glo.toolTipName[54]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.graphF = !glo.graphF;
					if(glo.sounds) {
						if(glo.graphF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionGraph();
					// Turning the graph on switches off an active AP view through actionAP. It
					// clears Kf without calling any action, and stops sim speed through
					// resetSimSpeedParams.
					if(glo.graphF) {
						if(glo.APf) { glo.APf = false; tutoA.actionAP(); }
						glo.Kf = false;
						if(glo.simSpeedF) { glo.simSpeedF = false; tutoA.resetSimSpeedParams(); }
					}
				}
				// graphGUI is drawn on every pass while graphF is set, not only on the pass when
				// the button is clicked. This only happens in the live branch.
				if(glo.graphF) tutoGP.graphGUI();
			}
		}

		float ssX,ssY; // activation menu position for x_speed: RHS of the bottom GUI
		string ss;
		// spY moves down one slot before the visibility test, so this slot stays reserved in the
		// column even when the speed button is hidden or drawn elsewhere.
		spY+= glo.bsL;
		// Products 17 and 18 and levels 60 and 71 show this section only while optionsF is set.
		// Every other case shows it unconditionally.
		if((((glo.productTag== 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) && glo.optionsF) || (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71))) {

			// specific RHS advanced options menu display when bottom GUI fully unfolded
			if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) { ssX = 2*glo.sp+2*glo.bsL; ssY = glo.resY-glo.bsL-2*glo.sp;}
			else { ssX = spX; ssY = spY;}

			if(glo.blockGUIF) {
				gcont = new GUIContent(speedIcon_g,glo.toolTipName[55]);
				if(GUI.Button(new Rect(ssX,ssY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				gcont = new GUIContent(speedIcon_g,glo.toolTipName[55]);
				if(GUI.Button(new Rect(ssX,ssY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				// The bottom-menu modes choose their icon from brightF, not from simSpeedF, so
				// that icon does not show the on or off state.
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					if(glo.brightF) gcont = new GUIContent(mdtSpeedIcon_b,glo.toolTipName[55]);
					else gcont = new GUIContent(mdtSpeedIcon_w,glo.toolTipName[55]);
				}
				else {
					if(glo.simSpeedF) gcont = new GUIContent(speedIcon_on,glo.toolTipName[55]);
					else gcont = new GUIContent(speedIcon,glo.toolTipName[55]);
				}
				if(GUI.Button(new Rect(ssX,ssY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					// Turning sim speed on switches off the graph, AP, colour bar and
					// defibrillator, each with its own action, then applies the frame-rate setting
					// through actionFrameRate. Turning it off calls resetSimSpeedParams.
					// resetRectF is set in both cases.
					glo.simSpeedF = !glo.simSpeedF;
					if(glo.sounds) {
						if(glo.simSpeedF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					if(glo.simSpeedF) {
						if(glo.graphF) { glo.graphF = false ; tutoA.actionGraph(); }
						if(glo.APf) { glo.APf = false; tutoA.actionAP(); }
						if(glo.colBarF) { glo.colBarF = false; tutoA.actionColBar(); }
					    if(glo.defibF) { glo.defibF = false; tutoA.defibAction();}
						tutoA.actionFrameRate();
					}
					else tutoA.resetSimSpeedParams();
					glo.resetRectF = true;
				}
			}

			// While sim speed is on, a reset button, plus and minus buttons, the tFRstr label and
			// a measured-rate label are drawn. They sit 2bs above the bottom anchor in the
			// bottom-menu modes, or to the left of the column slot otherwise.
			if(glo.simSpeedF) {

				//rest
				ss = glo.toolTipName[51]+" "+glo.toolTipName[55];
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					if(glo.brightF) gcont = new GUIContent(mdtResetIcon_b,ss);
					else gcont = new GUIContent(mdtResetIcon_w,ss);
				}
				else gcont = new GUIContent(resetIcon,ss);
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) { 
					// In the bottom-menu modes the controls move right by one bsL when visF is
					// set, and by one more bsL on iPhone.
					if(glo.visF) {if(glo.devModel.Contains ("iPhone")) spX2= ssX+2*glo.bsL; else spX2= ssX+glo.bsL;}
					else {if(glo.devModel.Contains ("iPhone")) spX2= ssX+glo.bsL; else spX2= ssX;}
					spY2= ssY-2*glo.bs;
				}
				else { spX2= spX-glo.bs; spY2= spY+glo.bsL/2-glo.bs;}
	            // GUI.Button is the left operand, so the button is drawn and consumes clicks on
	            // every pass. The reset only acts, with sound, when tFRid differs from tFRidDef.
	            if(GUI.Button(new Rect(spX2,spY2,glo.bs,glo.bs),gcont,"rsqButton") && glo.tFRid != glo.tFRidDef) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        glo.tFRid = glo.tFRidDef; tutoA.actionFrameRate();
	            }

				//plus
				ss = glo.toolTipName[159]+" "+glo.toolTipName[55];
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					if(glo.brightF) gcont = new GUIContent(mdtPlusIcon_b,ss);
					else gcont = new GUIContent(mdtPlusIcon_w,ss);
				}
				else gcont = new GUIContent(plusIcon,ss);
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) { 
					if(glo.visF) {if(glo.devModel.Contains ("iPhone")) spX2= ssX+7*glo.bs+2*glo.bsL; else spX2= ssX+7*glo.bs+glo.bsL;}
					else {if(glo.devModel.Contains ("iPhone")) spX2= ssX+7*glo.bs+glo.bsL; else spX2= ssX+7*glo.bs;}
					spY2= ssY-2*glo.bs;
				}
				else { spX2= spX-2*glo.bs; spY2= spY+glo.bsL/2-glo.bs;}
				// The frame-rate index stays within 0 to 2. Plus acts only below 2, and minus
				// below acts only above 0.
				if(GUI.Button(new Rect(spX2,spY2,glo.bs,glo.bs),gcont,"rsqButton") && glo.tFRid < 2) {
        			if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        glo.tFRid++;
			        if(glo.tFRid > 2) glo.tFRid = 2;
			        tutoA.actionFrameRate();
			    }

				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					if(glo.visF) {if(glo.devModel.Contains ("iPhone")) spX2= ssX+2*glo.bs+2*glo.bsL; else spX2= ssX+2*glo.bs+glo.bsL;}
					else{if(glo.devModel.Contains ("iPhone")) spX2= ssX+2*glo.bs+glo.bsL; else spX2= ssX+2*glo.bs;}
					spY2= ssY-2*glo.bs;
				}
				else { spX2= spX-7*glo.bs; spY2= spY+glo.bsL/2-glo.bs;}
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					if(glo.brightF) gstyle = "mdt0Label"; else gstyle = "mdt1Label";
				}
				else gstyle = "largeycLabel";
				// The label shows tFRstr and is 5bs wide. Its style follows brightF in the
				// bottom-menu modes.
				GUI.Label(new Rect(spX2,spY2,5*glo.bs,glo.bs),glo.tFRstr,gstyle);

				//minus
				ss = glo.toolTipName[160]+" "+glo.toolTipName[55];
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {if(glo.brightF) gcont = new GUIContent(mdtMinusIcon_b,ss); else gcont = new GUIContent(mdtMinusIcon_w,ss);}
				else gcont = new GUIContent(minusIcon,ss);
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) { 
					if(glo.visF) {if(glo.devModel.Contains ("iPhone")) spX2= ssX+glo.bs+2*glo.bsL; else spX2= ssX+glo.bs+glo.bsL;}
					else {if(glo.devModel.Contains ("iPhone")) spX2= ssX+glo.bs+glo.bsL; else spX2= ssX+glo.bs;}
					spY2= ssY-2*glo.bs;
				}
				else { spX2= spX-8*glo.bs; spY2= spY+glo.bsL/2-glo.bs;}
	            // At 0 the minus click only draws, with no sound and no change.
	            if(GUI.Button(new Rect(spX2,spY2,glo.bs,glo.bs),gcont,"rsqButton") && glo.tFRid > 0) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        glo.tFRid--;
			        if(glo.tFRid < 0) glo.tFRid = 0;
			        tutoA.actionFrameRate();
	            }

				//measured frame rate
				if(!glo.rtRF && glo.T >= glo.rtRST+glo.rtRInterval) {
					glo.rtRstartTsim = glo.T;
					glo.rtRstartTsys = 1000*Time.realtimeSinceStartup;
					glo.rtRF = true;
				}
				else if(glo.rtRF && glo.T >= glo.rtRstartTsim+glo.rtRDur) {
					glo.rtRendTsim = glo.T;
					glo.rtRendTsys = 1000*Time.realtimeSinceStartup;
					int rtTsim; float rtTsys;
					rtTsim = glo.rtRendTsim-glo.rtRstartTsim; rtTsys = glo.rtRendTsys-glo.rtRstartTsys;
					if(rtTsim > rtTsys) glo.rtR = 100; else glo.rtR = 100f*rtTsim/rtTsys;
					glo.rtRF = false;
					glo.rtRST = glo.T;
				}
				// rtR keeps the last measured value between measurements. The label shows "..."
				// only while no positive rate has been measured yet.
				if(glo.rtR > 0) ss = (Mathf.RoundToInt(glo.rtR)).ToString(); else ss = "...";
				ss+= " "+glo.guiName[489];
				if(glo.productTag == 17 || glo.tutoLevelId == 60 || (glo.productTag == 18 || glo.tutoLevelId == 71)) {
					spX2 = ssX+glo.bs; spY2= ssY-glo.bs;
					if(glo.brightF) gstyle = "mdt0Label"; else gstyle = "mdt1Label";
				}
				else { spX2= spX-8*glo.bs; spY2= spY+glo.bsL/2;gstyle = "largeycLabel";}
				GUI.Label(new Rect(spX2,spY2,7*glo.bs,glo.bs),ss,gstyle);
			}
		}

		// The AP section has the same exclusions as the graph section.
		if(glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && !glo.guiEPp) {
			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(apIcon_g,glo.toolTipName[56]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) {
				gcont = new GUIContent(apIcon_g,glo.toolTipName[56]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.APf) gcont = new GUIContent(apIcon_on,glo.toolTipName[56]);
				else gcont = new GUIContent(apIcon,glo.toolTipName[56]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.APf = !glo.APf;
					if(glo.sounds) {
						if(glo.APf) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionAP();
					// Turning AP on closes the graph, defibrillator, colour bar and sim speed,
					// each with its action or reset. actionAP itself has already run.
					if(glo.APf) {
						if(glo.graphF) { glo.graphF = false ; tutoA.actionGraph(); }
						if(glo.defibF) { glo.defibF = false; tutoA.defibAction();}
						if(glo.colBarF) { glo.colBarF = false; tutoA.actionColBar(); }
						if(glo.simSpeedF) { glo.simSpeedF = false; tutoA.resetSimSpeedParams(); }
					}
				}
				// When Kf is set, KGUI is drawn at a point 8.5 bs plus sp left of the column and
				// just below this slot.
				if(glo.Kf) {
					Vector2 pos; // activation menu position for K curve or window: RHS of last button: x_speed
					pos = new Vector2 (spX-8.5f*glo.bs-glo.sp, spY+glo.bsL+3*glo.sp);
					tutoGP.KGUI(pos);}
			}
		}

		if(glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			spY+= glo.bsL;
			// The defibrillator is greyed while paused as well as when blocked. Its click is also
			// checked against pauseS a second time.
			if(glo.blockGUIF || glo.pauseS) {
				gcont = new GUIContent(defibIcon_g,glo.toolTipName[58]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				gcont = new GUIContent(defibIcon_g,glo.toolTipName[58]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.defibF) gcont = new GUIContent(defibIcon_on,glo.toolTipName[58]);
				else gcont = new GUIContent(defibIcon,glo.toolTipName[58]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton") && !glo.pauseS) {
					glo.defibF = !glo.defibF;
					if(glo.sounds) {
						if(glo.defibF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.defibAction();
				}
				// defibGUI is drawn each pass while the defibrillator is on and not paused, at a
				// point 5bs left of the slot.
				if(glo.defibF && !glo.pauseS ) {
					Vector2 pos;
					pos = new Vector2 (spX-5*glo.bs, spY); // x-position centered for defib_3output menu
					tutoGP.defibGUI(pos);
	            }
			}
		}

		// The colour-bar section adds only product 11, product 16, product 17, product 18 and
		// levels 60 and 71 to its exclusions, so it also appears in the guiEPp layout.
		if(glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			spY+= glo.bsL;
			// The colour bar is greyed unless at least one of apMapF, parAPF, isoMapGUIF or
			// voltMapGUIF is on. This test comes before the purchase branch.
			if(glo.blockGUIF || (!glo.apMapF && !glo.parAPF && !glo.isoMapGUIF && !glo.voltMapGUIF)) {
				gcont = new GUIContent(apcolIcon_g,glo.toolTipName[57]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag == 3 || glo.productTag == 15) {
				gcont = new GUIContent(apcolIcon_g,glo.toolTipName[57]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else if(!glo.guiEP) {
				gcont = new GUIContent(apcolIcon_g,glo.toolTipName[57]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else {
				if(glo.colBarF) gcont = new GUIContent(apcolIcon_on,glo.toolTipName[57]);
				else gcont = new GUIContent(apcolIcon,glo.toolTipName[57]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.colBarF = !glo.colBarF;
					if(glo.sounds) {
						if(glo.colBarF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionColBar();
				}
			}
		}

		// The parAPF section is left out for products 10, 11, 16, 17 and 18 and for levels 60 and
		// 71.
		if(glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(fibreIcon_g,glo.toolTipName[59]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(fibreIcon_g,glo.toolTipName[59]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.parAPF) gcont = new GUIContent(fibreIcon_on,glo.toolTipName[59]);
				else gcont = new GUIContent(fibreIcon,glo.toolTipName[59]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.parAPF = !glo.parAPF;
					if(glo.sounds) {
						if(glo.parAPF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// Turning parAPF on sets showPAP and apMapMatF, and turning it off sets
					// hidePAP. No tutoA action is called.
					if(glo.parAPF) {glo.showPAP = true; glo.apMapMatF = true;}
					else glo.hidePAP = true;
				}
			}
		}

		// map 2D GUIs
		if(glo.guiEPp) {
			// The guiEPp layout adds six slots in turn: AP map, isochrone map, voltage map,
			// accessory, PES and ABL. Each uses the same product set for its purchase branch.
			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(apmapIcon_g,glo.toolTipName[152]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(apmapIcon_g,glo.toolTipName[152]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.apMapF) {
					gcont = new GUIContent(apmapIcon_on,glo.toolTipName[152]);
					gstyle = "rsqButton";
				}
				else {
					gcont = new GUIContent(apmapIcon,glo.toolTipName[152]);
					gstyle = "rsqButton";
				}
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,gstyle)) {
					glo.apMapF = !glo.apMapF;
					if(glo.sounds) {
						if(glo.apMapF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// actionAPmap runs after the flip and reads the new apMapF.
					tutoA.actionAPmap();
				}
			}

			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(isomapIcon_g,glo.toolTipName[153]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(isomapIcon_g,glo.toolTipName[153]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.isoMapGUIF) {
					gcont = new GUIContent(isomapIcon_on,glo.toolTipName[153]);
					gstyle = "rsqButton";
				}
				else {
					gcont = new GUIContent(isomapIcon,glo.toolTipName[153]);
					gstyle = "rsqButton";
				}
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,gstyle)) {
					glo.isoMapGUIF = !glo.isoMapGUIF;
					if(glo.sounds) {
						if(glo.isoMapGUIF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionIsoMapGUI();
				}
			}
			
			// The isochrone panel is drawn only while its map button is on, the GUI is not blocked
			// and the pathology menu is closed.
			if(glo.isoMapGUIF && !glo.blockGUIF && !glo.pathoMenuF) {

				// The A and V buttons use the highlighted button style when selected and a label
				// style when not.
				if(glo.aIsoMapGUIF) gstyle = "largeycButton"; else gstyle = "largewcLabel";
				gcont = new GUIContent("A",glo.toolTipName[171]);
	            if(GUI.Button(new Rect(spX-4.5f*glo.bs-2*glo.sp,spY-0.5f*glo.bs,glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // A and V exclude each other. Each click sets one flag true and the other
			        // false, and calls both actions so each sees its final value.
			        glo.aIsoMapGUIF = true; tutoA.actionIsoAMap(); glo.vIsoMapGUIF = false; tutoA.actionIsoVMap();
	            }
				if(glo.vIsoMapGUIF) gstyle = "largeycButton"; else gstyle = "largewcLabel";
				gcont = new GUIContent("V",glo.toolTipName[172]);
	            if(GUI.Button(new Rect(spX-3.5f*glo.bs,spY-0.5f*glo.bs,glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        glo.vIsoMapGUIF = true; tutoA.actionIsoVMap(); glo.aIsoMapGUIF = false; tutoA.actionIsoAMap();
	            }
				gcont = new GUIContent(minusIcon);
	            if(GUI.Button(new Rect(spX-6*glo.bs-glo.sp,spY+0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        // Minus lowers the selected duration by 50, with a floor of 0. For example, 30
			        // becomes -20 and is clamped to 0. If neither A nor V is selected, only the
			        // sound plays.
			        if(glo.aIsoMapGUIF) { glo.aIsoMapDur-= 50; if(glo.aIsoMapDur < 0) glo.aIsoMapDur = 0; }
					else if(glo.vIsoMapGUIF) { glo.vIsoMapDur-= 50; if(glo.vIsoMapDur < 0) glo.vIsoMapDur = 0; }
	             }
				// The label shows the selected map's duration, or "0 ms" when neither is selected.
				if(glo.aIsoMapGUIF) ss = glo.aIsoMapDur+" ms"; else if(glo.vIsoMapGUIF) ss = glo.vIsoMapDur+" ms"; else ss = "0 ms";
				gstyle = "largeycLabel";
				GUI.Label(new Rect(spX-5*glo.bs-glo.sp,spY+0.5f*glo.bs,3*glo.bs,glo.bs),ss,gstyle);
	            gcont = new GUIContent(plusIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs-glo.sp,spY+0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Plus raises the selected duration by 50, up to its own maximum.
			        if(glo.aIsoMapGUIF) { glo.aIsoMapDur+= 50; if(glo.aIsoMapDur > glo.aIsoMapDurMax) glo.aIsoMapDur = glo.aIsoMapDurMax; }
					else if(glo.vIsoMapGUIF) { glo.vIsoMapDur+= 50; if(glo.vIsoMapDur > glo.vIsoMapDurMax) glo.vIsoMapDur = glo.vIsoMapDurMax; }
	            }

				if(glo.aIsoMapStartF || glo.vIsoMapStartF) { gcont = new GUIContent(glo.guiName[502],glo.toolTipName[155]); gstyle = "largeycButton"; }
				else { gcont = new GUIContent(glo.guiName[502],glo.toolTipName[155]); gstyle = "largewcLabel"; }
	            if(GUI.Button(new Rect(spX-7*glo.bs-glo.sp,spY+1.5f*glo.bs+glo.sp,7*glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Start sets the start flag for the selected map and calls its start action.
			        // With neither A nor V selected, the click does nothing beyond the sound.
			        if(glo.aIsoMapGUIF) { glo.aIsoMapStartF = true; tutoA.actionIsoAMapStart(); }
					else if(glo.vIsoMapGUIF) { glo.vIsoMapStartF = true; tutoA.actionIsoVMapStart(); }
	            }
				// The status line shows guiName[503] while a start flag is set and guiName[504]
				// once an end flag is set. Start takes precedence over end, and the line is empty
				// when neither is set.
				if(glo.aIsoMapStartF || glo.vIsoMapStartF) { ss = glo.guiName[503]; gstyle = "largercLabel";}
				else if(glo.aIsoMapEndF || glo.vIsoMapEndF) { ss = glo.guiName[504]; gstyle = "largegcLabel";}
				else { ss = ""; gstyle = "largercLabel";}
				GUI.Label(new Rect(spX-7*glo.bs-glo.sp,spY+2.5f*glo.bs+glo.sp,7*glo.bs,glo.bs),ss,gstyle);
			}

			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(voltmapIcon_g,glo.toolTipName[154]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(voltmapIcon_g,glo.toolTipName[154]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.voltMapGUIF) {
					gcont = new GUIContent(voltmapIcon_on,glo.toolTipName[154]);
					gstyle = "rsqButton";
				}
				else {
					gcont = new GUIContent(voltmapIcon,glo.toolTipName[154]);
					gstyle = "rsqButton";
				}
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,gstyle)) {
					glo.voltMapGUIF = !glo.voltMapGUIF;
					if(glo.sounds) {
						if(glo.voltMapGUIF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					tutoA.actionVoltMapGUI();
				}
			}
			
			// The voltage-map panel repeats the isochrone panel's layout and rules, using the Volt
			// flags, durations and actions.
			if(glo.voltMapGUIF && !glo.blockGUIF && !glo.pathoMenuF) {

				if(glo.aVoltMapGUIF) gstyle = "largeycButton"; else gstyle = "largewcLabel";
				gcont = new GUIContent("A",glo.toolTipName[171]);
	            if(GUI.Button(new Rect(spX-4.5f*glo.bs-2*glo.sp,spY-0.5f*glo.bs,glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // As with the isochrone map, A and V exclude each other, and both actions are
			        // called after each change.
			        glo.aVoltMapGUIF = true; tutoA.actionVoltAMap(); glo.vVoltMapGUIF = false; tutoA.actionVoltVMap();
	            }
				if(glo.vVoltMapGUIF) gstyle = "largeycButton"; else gstyle = "largewcLabel";
				gcont = new GUIContent("V",glo.toolTipName[172]);
	            if(GUI.Button(new Rect(spX-3.5f*glo.bs,spY-0.5f*glo.bs,glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        glo.vVoltMapGUIF = true; tutoA.actionVoltVMap(); glo.aVoltMapGUIF = false; tutoA.actionVoltAMap();
	            }
				gcont = new GUIContent(minusIcon);
	            if(GUI.Button(new Rect(spX-6*glo.bs-glo.sp,spY+0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        // Durations move in steps of 50 between 0 and aVoltMapDurMax or
			        // vVoltMapDurMax.
			        if(glo.aVoltMapGUIF) { glo.aVoltMapDur-= 50; if(glo.aVoltMapDur < 0) glo.aVoltMapDur = 0; }
					else if(glo.vVoltMapGUIF) { glo.vVoltMapDur-= 50; if(glo.vVoltMapDur < 0) glo.vVoltMapDur = 0; }
	             }
				if(glo.aVoltMapGUIF) ss = glo.aVoltMapDur+" ms"; else if(glo.vVoltMapGUIF) ss = glo.vVoltMapDur+" ms"; else ss = "0 ms";
				gstyle = "largeycLabel";
				GUI.Label(new Rect(spX-5*glo.bs-glo.sp,spY+0.5f*glo.bs,3*glo.bs,glo.bs),ss,gstyle);
	            gcont = new GUIContent(plusIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs-glo.sp,spY+0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        if(glo.aVoltMapGUIF) { glo.aVoltMapDur+= 50; if(glo.aVoltMapDur > glo.aVoltMapDurMax) glo.aVoltMapDur = glo.aVoltMapDurMax; }
					else if(glo.vVoltMapGUIF) { glo.vVoltMapDur+= 50; if(glo.vVoltMapDur > glo.vVoltMapDurMax) glo.vVoltMapDur = glo.vVoltMapDurMax; }
	            }

				if(glo.aVoltMapStartF || glo.vVoltMapStartF) { gcont = new GUIContent(glo.guiName[502],glo.toolTipName[155]); gstyle= "largeycButton";}
				else { gcont = new GUIContent(glo.guiName[502],glo.toolTipName[155]); gstyle = "largewcLabel";}
	            if(GUI.Button(new Rect(spX-7*glo.bs-glo.sp,spY+1.5f*glo.bs+glo.sp,7*glo.bs,glo.bs),gcont,gstyle)) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // Start acts only when A or V is selected.
			        if(glo.aVoltMapGUIF) { glo.aVoltMapStartF = true; tutoA.actionVoltAMapStart(); }
					else if(glo.vVoltMapGUIF) { glo.vVoltMapStartF = true; tutoA.actionVoltVMapStart(); }
	            }
				if(glo.aVoltMapStartF || glo.vVoltMapStartF) { ss = glo.guiName[503]; gstyle = "largercLabel";}
				else if(glo.aVoltMapEndF || glo.vVoltMapEndF) { ss = glo.guiName[504]; gstyle = "largegcLabel";}
				else { ss = ""; gstyle = "largercLabel";}
				GUI.Label(new Rect(spX-7*glo.bs-glo.sp,spY+2.5f*glo.bs+glo.sp,7*glo.bs,glo.bs),ss,gstyle);
			}

			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(accIcon_g,glo.toolTipName[42]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(accIcon_g,glo.toolTipName[42]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.accessoryF) {gcont = new GUIContent(accIcon_on,glo.toolTipName[42]); gstyle = "rsqButton";}
				else {gcont = new GUIContent(accIcon,glo.toolTipName[42]); gstyle = "rsqButton";}
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,gstyle)) {
					glo.accessoryF = !glo.accessoryF;
					if(glo.sounds) {
						if(glo.accessoryF) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// Turning the accessory on builds the path for the current accessoryId, and
					// turning it off calls clearAccPath.
					if(glo.accessoryF) accP.initAccPath(glo.accessoryId,true);
					else accP.clearAccPath();
				}
			}
			
			// The accessory panel is also hidden while the voltage-map panel is open.
			if(glo.accessoryF && !glo.blockGUIF && !glo.pathoMenuF && !glo.voltMapGUIF) {

				// show arrow flag
				if(glo.apArrowShowF) gcont = new GUIContent(accArrIcon_on,glo.toolTipName[173]); else gcont = new GUIContent(accArrIcon);
	            if(GUI.Button(new Rect(spX-glo.bs,spY+0.5f*glo.bsL-0.5f*glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
					glo.apArrowShowF = !glo.apArrowShowF;
			        if(glo.sounds) { if(glo.apArrowShowF) mark.snd2.GetComponent<AudioSource>().Play(); else mark.snd3.GetComponent<AudioSource>().Play();}
			        // Showing arrows rebuilds the accessory path. Hiding them sets hideArrowAPante
			        // and hideArrowAPretro instead.
			        if(glo.apArrowShowF) accP.initAccPath(glo.accessoryId,true); else {glo.hideArrowAPante = true; glo.hideArrowAPretro = true;}
	            }
				// next accessory type_id
				gcont = new GUIContent(nextUIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs,spY-glo.bs,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // accessoryId wraps around within 0 to accessoryIdN - 1. With accessoryIdN 8,
			        // 7 becomes 0 going up and 0 becomes 7 going down. Each change rebuilds the
			        // path.
			        glo.accessoryId++;
			        if(glo.accessoryId > glo.accessoryIdN-1) glo.accessoryId = 0;
			        accP.initAccPath(glo.accessoryId,true);
	            }
				// prev accessory type_id
				gcont = new GUIContent(prevDIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs,spY,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        glo.accessoryId--;
			        if(glo.accessoryId < 0) glo.accessoryId = glo.accessoryIdN-1;
			        accP.initAccPath(glo.accessoryId,true);
	            }
				// Only ids 0 to 7 have a label, so any other id shows an empty string.
				switch(glo.accessoryId) {
				case 0:	ss = glo.guiName[397]+": "+glo.guiName[398];break;
				case 1:	ss = glo.guiName[397]+": "+glo.guiName[399];break;
				case 2:	ss = glo.guiName[397]+": "+glo.guiName[400];break;
				case 3:	ss = glo.guiName[397]+": "+glo.guiName[401];break;
				case 4:	ss = glo.guiName[397]+": "+glo.guiName[402];break;
				case 5:	ss = glo.guiName[397]+": "+glo.guiName[403];break;
				case 6:	ss = glo.guiName[397]+": "+glo.guiName[404];break;
				case 7:	ss = glo.guiName[397]+": "+glo.guiName[405];break;
				default: ss = ""; break;
				}
				GUI.Label(new Rect(spX-12*glo.bs-2*glo.bs,spY-0.5f*glo.bs,12*glo.bs,glo.bs),ss,"largeyrLabel");

				// next flow_id
				gcont = new GUIContent(nextUIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs,spY+glo.bs+glo.sp,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			        // The flow type wraps around within 0 to 2, and each change rebuilds the
			        // accessory path for the current accessoryId.
			        glo.accessoryFlowType++;
			        if(glo.accessoryFlowType > 2) glo.accessoryFlowType = 0;
			        accP.initAccPath(glo.accessoryId,true);
	            }
				// prev flow_id
				gcont = new GUIContent(prevDIcon);
	            if(GUI.Button(new Rect(spX-2*glo.bs,spY+2*glo.bs+glo.sp,glo.bs,glo.bs),gcont,"rsqButton")) {
			        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
			        glo.accessoryFlowType--;
			        if(glo.accessoryFlowType < 0) glo.accessoryFlowType = 2;
			        accP.initAccPath(glo.accessoryId,true);
				}
				switch(glo.accessoryFlowType) {
				case 0:	ss = glo.guiName[406]+": "+glo.guiName[407];break;
				case 1:	ss = glo.guiName[406]+": "+glo.guiName[408];break;
				case 2:	ss = glo.guiName[406]+": "+glo.guiName[409];break;
				default: ss = ""; break;
				}
				// This label is right-aligned beside the flow buttons, one row below the
				// accessory-type label.
				GUI.Label(new Rect(spX-9*glo.bs-2*glo.bs,spY+1.5f*glo.bs+glo.sp,9*glo.bs,glo.bs),ss,"largeyrLabel");
			}


			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(pesIcon_g,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(pesIcon_g,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				// The PES and ABL buttons both use tooltip 43.
				if(glo.paPEScBox) gcont = new GUIContent(pesIcon_on,glo.toolTipName[43]);
				else gcont = new GUIContent(pesIcon,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.paPEScBox = !glo.paPEScBox;
					if(glo.sounds) {
						if(glo.paPEScBox) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// actionPEScBox runs after paPEScBox is flipped.
					tutoA.actionPEScBox();
				}
			}

			spY+= glo.bsL;
			if(glo.blockGUIF) {
				gcont = new GUIContent(ablIcon_g,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {}
			}
			else if(glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4 && glo.productTag != 7 && glo.productTag != 9) {
				gcont = new GUIContent(ablIcon_g,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeCEPF = true;
					if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
			else {
				if(glo.paABLcBox) gcont = new GUIContent(ablIcon_on,glo.toolTipName[43]);
				else gcont = new GUIContent(ablIcon,glo.toolTipName[43]);
				if(GUI.Button(new Rect(spX,spY,glo.bsL,glo.bsL),gcont,"rsqButton")) {
					glo.paABLcBox = !glo.paABLcBox;
					if(glo.sounds) {
						if(glo.paABLcBox) mark.snd2.GetComponent<AudioSource>().Play();
						else mark.snd3.GetComponent<AudioSource>().Play();
					}
					// actionABLcBox runs after paABLcBox is flipped. This is the last slot in the
					// guiEPp column.
					tutoA.actionABLcBox();
				}
			}

		}
	}
}
