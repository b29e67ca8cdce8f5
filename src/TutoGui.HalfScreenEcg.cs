/*
 * Draws the control strip of the half-screen trace panel and the time-scroll slider, and gives the
 * screen position of one lead marker. The active panel is picked from glo flags: tuto12ECGF first,
 * then tuto13EGMF, and the third panel otherwise. The header buttons are laid out right to left by
 * moving v2.x leftwards after each button. Each click changes shared glo flags and then calls a
 * tutoA action so the change takes effect. This is immediate-mode GUI, so the method must run on
 * every GUI pass, and GUI.Button returns true only on the pass that sees the click.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour
{







	public void halfScreenECGgui() {
		Vector2 v2;
		if(glo.tuto12ECGF){
			// Puts the first button one button width plus one gap in from the panel's right edge
			// (start x + resECGX). It sits at y = titleSize + 3*sp, the header row shared by all
			// three panels.
			v2 = new Vector2(glo.gStart12.x+glo.resECGX-glo.titleSize-glo.sp, (float)(glo.titleSize+3*glo.sp));
		}
		else if(glo.tuto13EGMF){
			v2 = new Vector2(glo.gStart13e.x+glo.resECGX-glo.titleSize-glo.sp, (float)(glo.titleSize+3*glo.sp));
		}
		else{
			v2 = new Vector2(glo.gStart15.x+glo.resECGX-glo.titleSize-glo.sp, (float)(glo.titleSize+3*glo.sp));
		}

		// productTag 18 and tutoLevelId 71 get no close button. Inside this block the inner test
		// can therefore only pass through productTag 17 or tutoLevelId 60.
		if(glo.productTag != 18 && glo.tutoLevelId != 71){
			if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				gcont = new GUIContent(mdtCloseIcon_b, (string)glo.toolTipName[68]);
			}
			else{
				if(	glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
					gcont = new GUIContent(closeIcon_b, (string)glo.toolTipName[68]);
				}
				else{
					gcont = new GUIContent(closeIcon, (string)glo.toolTipName[68]);
				}
			}
			if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
				if(glo.sounds) {
					(mark.snd3.GetComponent("AudioSource") as AudioSource).Play();
				}
				// The flag is cleared before its tutoA action runs. These tests go in a different
				// order from the position choice above, so tuto13EGMF wins here if more than one
				// flag is set.
				if(glo.tuto13EGMF){
					glo.tuto13EGMF = false;
					tutoA.actionEGM();
				}
				else if(glo.tuto12ECGF){
					glo.tuto12ECGF = false;
					tutoA.actionTuto12ECG();
				}
				else if(glo.tuto15CSPF){
					glo.tuto15CSPF = false;
					tutoA.action15CSP();
				}
			}
			// Steps one button width plus gap to the left, so the next button sits beside this one
			// without overlap.
			v2.x -= (glo.titleSize+glo.sp);
		}

		if(glo.editPathoF){
			if(	glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
				gcont = new GUIContent(exportIcon_b, (string)glo.toolTipName[69]);
			}
			else{
				gcont = new GUIContent(exportIcon, (string)glo.toolTipName[69]);
			}

			// Export does not write anything here; it only raises a request flag for the 12-lead
			// or EGM panel. The third panel sets no flag.
			if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
				if(glo.sounds) {
					(mark.snd8.GetComponent("AudioSource") as AudioSource).Play();
				}
				if(glo.tuto12ECGF){
					glo.exportSig12F = true;
				}
				else if(glo.tuto13EGMF){
					glo.exportSigEGMF = true;
				}
			}
			v2.x -= (glo.titleSize+glo.sp);
		}

		if(	glo.productTag!=17 && glo.tutoLevelId!=60 && glo.productTag!=18 && glo.tutoLevelId!=71){
			// While the GUI is blocked or dual-screen mode is on, the button is still drawn to
			// keep the layout, but it has no tooltip and ignores clicks.
			if(glo.blockGUIF || glo.dualScreenF){
				gcont = new GUIContent(expECGIcon_og);
				if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
				}
			}
			else if(glo.productTag!=1 && glo.productTag!=2 && glo.productTag!=12 && glo.productTag!=4){
				gcont = new GUIContent(expECGIcon_og, (string)glo.toolTipName[70]);
				if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
					glo.purchaseNoticePROF = true;
					if(glo.sounds) {
						(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
					}
				}
			}
			else{
				// The icon shows the current full-screen state: the closed variant when
				// fullScreenECGF is set, the open one otherwise. The _b variants are used in
				// bright mode and on the 12-lead and CSP panels.
				if(	glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
					if(glo.fullScreenECGF){
						gcont = new GUIContent(expECGIcon_cb, (string)glo.toolTipName[70]);
					}
					else{
						gcont = new GUIContent(expECGIcon_ob, (string)glo.toolTipName[70]);
					}
				}
				else if(glo.fullScreenECGF){
					gcont = new GUIContent(expECGIcon_c, (string)glo.toolTipName[70]);
				}
				else{
					gcont = new GUIContent(expECGIcon_o, (string)glo.toolTipName[70]);
				}

				if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
					glo.fullScreenECGF = !glo.fullScreenECGF;
					if(glo.sounds) {
						if(glo.fullScreenECGF){
							(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
						}
						else{
							(mark.snd3.GetComponent("AudioSource") as AudioSource).Play();
						}
					}
					tutoA.actionFullScreenECG();
				}
			}
			if(!glo.tuto13EGMF){
				// Steps two button widths left, because the format button can be 2*titleSize wide
				// (see the wider rect below).
				v2.x -= (2*glo.titleSize+glo.sp);
				// Only ecg12Format values 0, 1 and 2 set a label. Any other value leaves gcont as
				// it was from the previous button.
				if(glo.ecg12Format==0){
					gcont = new GUIContent(glo.guiName[61], (string)glo.toolTipName[61]);
				}
				else if(glo.ecg12Format==1){
					gcont = new GUIContent(glo.guiName[62], (string)glo.toolTipName[61]);
				}
				else if(glo.ecg12Format==2){
					gcont = new GUIContent(glo.guiName[226], (string)glo.toolTipName[61]);
				}
				// This list excludes 1, 2 and 4 but not 12, unlike the full-screen test above.
				// Products outside the list get a single-width button that opens the purchase
				// notice.
				if(glo.productTag!=1 && glo.productTag!=2 && glo.productTag!=4){
					if(	glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
						gstyle = "rsqbButton";
					}
					else{
						gstyle = "rsqButton";
					}
					if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, gstyle)) {
						glo.purchaseNoticePROF = true;
						if(glo.sounds) {
							(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
						}
					}
				}
				else{
					if(	glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
						gstyle = "rsqbButton";
					}
					else{
						gstyle = "rsqButton";
					}
					if(GUI.Button(new Rect(v2.x, v2.y, (float)(2*glo.titleSize), (float)glo.titleSize), gcont, gstyle)) {
						if(glo.sounds) {
							(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
						}
						// Cycles the format while skipping 1. From 0 it goes to 1, which becomes
						// 2; from 2 it goes to 3, which wraps to 0. A click therefore alternates 0
						// → 2 → 0.
						glo.ecg12Format ++;
						if(glo.ecg12Format==1){
							glo.ecg12Format = 2;
						}
						if(glo.ecg12Format>2){
							glo.ecg12Format = 0;
						}
						tutoA.actionECGFormat();
					}
				}
				// The plus button always draws, with a blue icon when paused and grey otherwise. A
				// click only sets ecgPaperResF while paused.
				v2.x -= (glo.titleSize+glo.sp);
				if(glo.pauseS){
					gcont = new GUIContent(plusIcon_b, (string)glo.toolTipName[62]);
				}
				else{
					gcont = new GUIContent(plusIcon_g, (string)glo.toolTipName[62]);
				}

				if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
					if(glo.pauseS){
						glo.ecgPaperResF = true;
						if(glo.sounds) {
							(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
						}
					}
				}
			}
			// Leaves v2.x at the slot where the pause button is drawn next.
			v2.x -= (glo.titleSize+glo.sp);
		}

		// pause button
		if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){ // mdt
			if(glo.pauseS){
				gcont = new GUIContent(mdtPlayIcon_b, (string)glo.toolTipName[141]);
			}
			else{
				gcont = new GUIContent(mdtPauseIcon_b, (string)glo.toolTipName[64]);
			}
		}
		else{
			if(glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF){
				if(glo.pauseS){
					gcont = new GUIContent(playIcon_b, (string)glo.toolTipName[141]);
				}
				else{
					gcont = new GUIContent(pauseIcon_b, (string)glo.toolTipName[64]);
				}
			}
			else{
				if(glo.pauseS){
					gcont = new GUIContent(playIcon, (string)glo.toolTipName[141]);
				}
				else{
					gcont = new GUIContent(pauseIcon, (string)glo.toolTipName[64]);
				}
			}
		}

		// While the tutorial menu, about or feedback screens are open, the pause button draws but
		// its click is ignored.
		if(glo.tutoTmenuF || glo.aboutF || glo.feedbackF){
			if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
			}
		}
		else if(GUI.Button(new Rect(v2.x, v2.y, (float)glo.titleSize, (float)glo.titleSize), gcont, "rsqButton")) {
			glo.pauseS = !glo.pauseS;
			if(glo.sounds) {
				if(glo.pauseS){
					(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
				}
				else{
					(mark.snd3.GetComponent("AudioSource") as AudioSource).Play();
				}
			}
			// Set on every pause or resume click, whatever the direction.
			glo.ecgPaperF = true;

			// On pausing with time scroll enabled, the slider jumps to the panel's current trace
			// time (gT12, gT13e or gT15). That value is also saved in tScrollSliderPos02, and the
			// camera speeds switch to the anat set.
			if(glo.pauseS && glo.tScrollF){
				glo.showScrollLines = true;
				glo.tScroll = 0;
				if(glo.tuto12ECGF){
					glo.tScrollSliderPos2 = glo.gT12;
					glo.tScrollSliderPos02 = glo.tScrollSliderPos2;
					if(glo.ehvF && glo.leadF){
						glo.showEHVPextraDottedLines = true;
					};
				}
				else if(glo.tuto13EGMF){
					glo.tScrollSliderPos2 = glo.gT13e;
					glo.tScrollSliderPos02 = glo.tScrollSliderPos2;
				}
				else if(glo.tuto15CSPF){
					glo.tScrollSliderPos2 = glo.gT15;
					glo.tScrollSliderPos02 = glo.tScrollSliderPos2;
					if(glo.ehvF && glo.leadF){
						glo.showEHVPextraDottedLines = true;
					};
				}
				glo.speedCam45 = glo.speedCam45anat;
				glo.speedCam360 = glo.speedCam360anat;
			}
			else{
				// This runs on resume, or on pause when tScrollF is off. It restores the saved
				// slider position, asks every scroll view to reset, hides the extra lines, and
				// switches off an active caliper through actionCaliper. The camera speeds go back
				// to the ep set.
				glo.tScrollSliderPos2 = glo.tScrollSliderPos02;
				glo.resetScrollAF = true;
				glo.resetScrollAVF = true;
				glo.resetScrollCTF = true;
				glo.resetScrollPF = true;
				glo.resetScrollVF = true;
				glo.hideScrollLines = true;
				glo.hideEHVPextraDottedLines = true;
				if(glo.caliperF){
					glo.caliperF = false;
					tutoA.actionCaliper(true);
				}
				glo.speedCam45 = glo.speedCam45ep;
				glo.speedCam360 = glo.speedCam360ep;
			}
			if(glo.tuto12ECGF){
				tutoA.actionTScroll12();
			}
			else if(glo.tuto13EGMF){
				tutoA.actionTScrollEGM();
			}
			else if(glo.tuto15CSPF){
				tutoA.actionTScrollCSP();
			}
			// Cleared after every pause toggle, in both directions.
			glo.shiftGT = 0;
		}

		// time scroll slider ==================================================================
		if(glo.pauseS && glo.tScrollF){
			// Records the slider value before drawing, so a user drag can be detected after the
			// slider returns.
			int i = (int)glo.tScrollSliderPos2;
			if(glo.tuto12ECGF){
				// Format 0 lifts the slider three bs above the panel start and format 2 lifts it
				// two. Format 1 sets no new position, so v2 keeps the header position.
				if(glo.ecg12Format==0){
					v2 = new Vector2(glo.gStart12.x+glo.sp, glo.gStart12.y - 3*glo.bs);
				}
				else if(glo.ecg12Format==2){
					v2 = new Vector2(glo.gStart12.x+glo.sp, glo.gStart12.y - 2*glo.bs);
				}
				// The slider covers one integer step per pixel column of the panel's inner width.
				// For example, gSize12.x = 600 and sp = 5 give a range of 0..589. The result is
				// rounded, so the slider value stays whole.
				glo.tScrollSliderPos2 = Mathf.RoundToInt(GUI.HorizontalSlider(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize12.x-2*glo.sp, glo.bs), glo.tScrollSliderPos2, 0, glo.gSize12.x-2*glo.sp-1, "horizontalslider", "horizontalsliderthumb"));
				if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					gstyle = "mdt2Label";
				}
				else{
					gstyle = "greenLabel";
				}
				gcont = new GUIContent("", (string)glo.toolTipName[158]);
				// An empty label over the slider, drawn only to carry the tooltip.
				GUI.Label(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize12.x-2*glo.sp, glo.bs), gcont, gstyle);
			}
			else if(glo.tuto13EGMF){
				v2 = new Vector2(glo.gStart13e.x+glo.sp, glo.gStart13e.y - 2*glo.bs);
				glo.tScrollSliderPos2 = Mathf.RoundToInt(GUI.HorizontalSlider(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize13e.x-2*glo.sp, glo.bs), glo.tScrollSliderPos2, 0, glo.gSize13e.x-2*glo.sp-1, "horizontalslider", "horizontalsliderthumb"));
				gcont = new GUIContent("", (string)glo.toolTipName[158]);
				GUI.Label(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize13e.x-glo.sp, glo.bs), gcont, "yLabel");
			}
			else if(glo.tuto15CSPF){
				v2 = new Vector2(glo.gStart15.x+glo.sp, glo.gStart15.y - glo.bs);
				glo.tScrollSliderPos2 = Mathf.RoundToInt(GUI.HorizontalSlider(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize15.x-2*glo.sp, glo.bs), glo.tScrollSliderPos2, 0, glo.gSize15.x-2*glo.sp-1, "horizontalslider", "horizontalsliderthumb"));
				gstyle = "mdt2Label";
				gcont = new GUIContent("", (string)glo.toolTipName[158]);
				GUI.Label(new Rect(v2.x, v2.y - 0.5f*glo.bs, glo.gSize15.x-2*glo.sp, glo.bs), gcont, gstyle);
			}

			// Re-runs the panel's scroll action only on passes where the slider moved.
			// tScrollSliderF stays true just for those passes.
			if(glo.tScrollSliderPos2 != i){
				if(glo.tuto12ECGF){
					tutoA.actionTScroll12();
				}
				else if(glo.tuto13EGMF){
					tutoA.actionTScrollEGM();
				}
				else if(glo.tuto15CSPF){
					tutoA.actionTScrollCSP();
				}
				glo.tScrollSliderF = true;
			}
			else{
				glo.tScrollSliderF = false;
			}
		}

		// caliper button ======================================================================
		// calculate position
		float f;
		// The caliper button is titleSize square on the CSP panel and bsL square elsewhere.
		if(glo.tuto15CSPF){
			f = glo.titleSize;
		}
		else{
			f = glo.bsL;
		}
		if(glo.tuto12ECGF){
			// Right-aligned like the header buttons, one row lower: 2*titleSize + 4*sp is the
			// header row's y plus one button height and one gap.
			v2 = new Vector2(glo.gStart12.x+glo.resECGX-f-glo.sp, 2*glo.titleSize+4*glo.sp);
		}
		else if(glo.tuto13EGMF){
			v2 = new Vector2(glo.gStart13e.x+glo.resECGX-f-glo.sp, 2*glo.titleSize+4*glo.sp);
		}
		else{
			v2 = new Vector2(glo.gStart15.x+glo.resECGX-f-glo.sp, 2*glo.titleSize+4*glo.sp);
		}
		// While the trace is running, the grey icon is drawn and its click result is discarded, so
		// the caliper can only be toggled when paused.
		if(!glo.pauseS){ // grey caliper icon
			if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){ // mdt
				gcont = new GUIContent(mdtCaliperIcon_g, (string)glo.toolTipName[63]);
			}
			else{
				gcont = new GUIContent(caliperIcon_g, (string)glo.toolTipName[63]);
			}
			GUI.Button(new Rect(v2.x, v2.y, f, f), gcont, "rsqButton");
		}
		else{ // caliper button
			if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){ // mdt
				gcont = new GUIContent(mdtCaliperIcon_b, (string)glo.toolTipName[63]);
			}
			else{
				if(glo.caliperF){
					if(glo.tuto13EGMF){
						gcont = new GUIContent(caliperIcon_on, (string)glo.toolTipName[63]);
					}
					else{
						gcont = new GUIContent(caliperIcon_onR, (string)glo.toolTipName[63]);
					}
				}
				else{
					if(glo.tuto13EGMF){
						gcont = new GUIContent(caliperIcon, (string)glo.toolTipName[63]);
					}
					else{
						gcont = new GUIContent(caliperIcon_b, (string)glo.toolTipName[63]);
					}
				}
			}
			if(GUI.Button(new Rect(v2.x, v2.y, f, f), gcont, "rsqButton") && glo.pauseS) {
				glo.caliperF = !glo.caliperF;
				if(glo.sounds) {
					if(glo.caliperF){
						(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
					}
					else{
						(mark.snd3.GetComponent("AudioSource") as AudioSource).Play();
					}
				}
				// The same call the resume path uses to switch the caliper off; here it follows
				// either toggle direction.
				tutoA.actionCaliper(true);
			}
			// caliper mode
			if(glo.caliperF){
				// Shows the caliper's current unit, bpm when caliperModeF is set and ms otherwise.
				// A click flips it.
				if(glo.caliperModeF){
					gcont = new GUIContent("bpm", (string)glo.toolTipName[66]);
				}
				else{
					gcont = new GUIContent("ms", (string)glo.toolTipName[66]);
				}
				if(	glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){ // mdt
					gstyle = "mdt1Button";
				}
				else if(glo.tuto13EGMF){
					gstyle = "rsqyButton";
				}
				else{
					gstyle = "rsqrButton";
				}
				// The mode button is 2f wide and starts f to the left, so its right edge lines up
				// with the caliper button's right edge (v2.x - f + 2f = v2.x + f). It sits one
				// button height plus a gap below.
				if(GUI.Button(new Rect(v2.x-f, v2.y+f+glo.sp, 2*f, f), gcont, gstyle)) {
					glo.caliperModeF = !glo.caliperModeF;
					if(glo.sounds) {
						if(glo.caliperModeF){
							(mark.snd2.GetComponent("AudioSource") as AudioSource).Play();
						}
						else{
							(mark.snd3.GetComponent("AudioSource") as AudioSource).Play();
						}
					}
				}
			}
		}
	}



	/// <summary>
	/// Returns the camera screen position of a lead marker. ecgSet values below 6 use the RA marker
	/// (RAvet for product tags 4, 8 and 9), and higher sets use V1. WorldToScreenPoint gives x and
	/// y in pixels from the bottom-left and z as the distance in front of the camera.
	/// </summary>
	public Vector3 leadScreenPos(){
		Vector3 screenPos;
		if(glo.ecgSet < 6){
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
				screenPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
			}
			else{
				screenPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
			}
		}
		else{
			screenPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
		}
		return screenPos;
	}
}
