/*
 * Draws an immediate-mode purchase selection dialog with two groups of checkboxes, packages and
 * tutorial bundles, and only one group can be on at a time. inAppGUI runs on every GUI pass while
 * the dialog is open. It reads and writes the selection straight into shared flags on glo, and it
 * holds other notices and the tutorial text window off while it draws. Close and Cancel go through
 * resetInApp, which clears every selection and restarts the text window. Submit needs a group and
 * one of its items; it then sets inAppSubmitF and calls applyInApp, which turns the selection into
 * glo.productTag or glo.tutoLevelId, and speedMonitor separately draws a frame-rate label.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {




	// 'inAppGUI()' tutorial menustuffup box

	public void inAppGUI(){

		// The dialog is 24 button sizes wide and centered on glo.resEPX; e.g. with glo.bs = 20,
		// glo.sp = 10 and glo.resEPX = 1000, bp is 480 and the box's left edge is 10 + 500 - 240 =
		// 270.
		float bp = 24 * glo.bs;

		// The height fills the vertical extent less one button size and one spacing; Cancel and
		// Submit are placed from boxh, so they follow the box's bottom edge.
		float boxh = (float)(glo.resEPY - glo.bs - glo.sp);

		string str;

		Vector2 appPos;
		float height;
		// Holds each checkbox's value from before GUI.Toggle, so a false-to-true change can be
		// told apart from a box that was already on.
		bool toggle;

		// Unterdrueckt Mehrfachloeschung

		glo.blockGUIF = true;

		// Setzt Ruecksprungmarker

		glo.pathoMenuF = false;
		glo.tutoTmenuF = false;
		glo.tutoMenuMode = -1;

		// Tutorial Text wird gestoppt

		if (glo.tutoTextF) {
			// Testing tutoTextF first means textWindowAction(false) is called once when the dialog
			// opens, not on every redraw; resetInApp starts the window again.
			glo.tutoTextF = false;
			tutoA.textWindowAction(false);
		}

		// Daten

		glo.motdNoticeF = false;
		// These notice flags are forced to false on each pass while the dialog is drawn, so a
		// notice raised elsewhere is cleared again before the next redraw.
		glo.tutoScoreNoticeF = false;
		glo.tutoExerciseNoticeF = false;
		glo.purchaseNoticeF = false;
		glo.rndNoticeF = false;
		glo.disclaimerNoticeF = false;
		glo.trialQuitNoticeF = false;
		glo.feedbackErrorNoticeF = false;
		glo.feedbackUploadErrorNoticeF = false;
		glo.feedbackThankNoticeF = false;
		glo.aboutF = false;
		glo.incorrectLoginF = false;

		// Review

		glo.reviewNoticeF = false;

		// CPD

		glo.cpdGUIF = false;
		glo.cpdNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;

		// Limits

		glo.resLimitNoticeF = false;

		// Zeichnet das box

		appPos = new Vector2(glo.sp + glo.resEPX / 2f - bp / 2, glo.titleSize + 3 * glo.sp);
	
		gstyle = "sjmop2Box";
		str = "";

		GUI.Box(new Rect(appPos.x, appPos.y, bp, boxh), str, gstyle);

		// close button

		gcont = new GUIContent(closeIcon);

		// The close button sits inside the top-right corner, one button size plus one spacing in
		// from the right edge; with the numbers above its left edge is 270 + 480 - 20 - 10 = 720.
		if (GUI.Button(new Rect(appPos.x + bp - glo.bs - glo.sp, appPos.y + glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			// Reset In App Tutorials

			resetInApp();
			
			// Unblockiert Mehrfachloeschung

			glo.blockGUIF = false;
			
			// Leert Flag

			glo.inAppGuiF = false;

			if(glo.sounds)
			{
				mark.snd3.GetComponent<AudioSource>().Play();
			}
		}

		// height is the running top of the next row; a normal row advances it by one button size
		// plus one spacing.
		height = appPos.y;
		height += glo.bs + glo.sp;

		// Package Checkbox

		toggle = glo.inAppPackageF;
		// Only the two group header checkboxes are always drawn; item checkboxes below a header
		// appear only while that group is on.
		glo.inAppPackageF = GUI.Toggle(new Rect(appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppPackageF, "", "toggle");

		// Switching the package group on turns the bundle group off but leaves the bundle's item
		// flags as they are; Submit and applyInApp test inAppPackageF first, so leftover bundle
		// items are not read while packages are on.
		if(glo.inAppPackageF != toggle && glo.inAppPackageF)
		{
			glo.inAppBundleF = false;
		}

		// Package Label

		str = "Select an Valrenor Package";
		// The header label keeps one fixed style whatever its checkbox state; only the item labels
		// below it change style.
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, "largewyLabel2");

		// change label color

		if(glo.inAppPackageF)
		{
			// The style chosen here is reused for every package item label, so those labels switch
			// style together with the header checkbox.
			gstyle = "largewyLabel2";
		}
		else
		{
			gstyle = "largeigLabel";
		}
		
		height += glo.bs + glo.sp;

		// ECG Checkbox

		if (glo.inAppPackageF) {

			toggle = glo.inAppECGF;
			glo.inAppECGF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppECGF, "", "toggle"); 

			// The other six package flags are cleared only when this box has just been switched
			// on, which gives radio-button behaviour within the group.
			if (glo.inAppECGF != toggle && glo.inAppECGF) {

				glo.inAppPACF = false;
				glo.inAppCEPF = false;
				glo.inAppPROF = false;
				glo.inAppVETeF = false;
				glo.inAppVETaF = false;
				glo.inAppVETPROF = false;
			}
		}

		// ECG Label

		str = "ECG";
		// Item labels are drawn even while the group is off and their checkboxes are hidden, so
		// the list stays visible but cannot be picked.
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// PACING Checkbox

		if (glo.inAppPackageF) {
			toggle = glo.inAppPACF;
			glo.inAppPACF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppPACF, "", "toggle"); 

			// Example: with ECG on, clicking PACING changes inAppPACF from false to true, which
			// clears ECG and the other five; clicking a box that is already on turns it off and
			// leaves no package item chosen.
			if (glo.inAppPACF != toggle && glo.inAppPACF) {

				glo.inAppECGF = false;
				glo.inAppCEPF = false;
				glo.inAppPROF = false;
				glo.inAppVETeF = false;
				glo.inAppVETaF = false;
				glo.inAppVETPROF = false;
			}
		}

		// PACING Label

		str = "PACING (inc. ECG)";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// CARDIAC EP Checkbox

		if (glo.inAppPackageF) {
			toggle = glo.inAppCEPF;
			glo.inAppCEPF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppCEPF, "", "toggle"); 

			if (glo.inAppCEPF != toggle && glo.inAppCEPF) {

				glo.inAppECGF = false;
				glo.inAppPACF = false;
				glo.inAppPROF = false;
				glo.inAppVETeF = false;
				glo.inAppVETaF = false;
				glo.inAppVETPROF = false;
			}
		}

		// CARDIAC EP Label

		str = "CARDIAC EP (inc. ECG & PACING)";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// EDUCATOR/PRO Checkbox

		if (glo.inAppPackageF) {

			toggle = glo.inAppPROF;
			glo.inAppPROF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppPROF, "", "toggle"); 

			if (glo.inAppPROF != toggle && glo.inAppPROF) {

				glo.inAppECGF = false;
				glo.inAppPACF = false;
				glo.inAppCEPF = false;
				glo.inAppVETeF = false;
				glo.inAppVETaF = false;
				glo.inAppVETPROF = false;
			}
		}

		// EDUCATOR/PRO label

		str = "EDUCATOR/PRO (inc. ECG, PACING & CARDIAC EP)";
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		// Twice the usual step leaves one empty row between the first four package items and the
		// three VET items.
		height += 2 * glo.bs + glo.sp;

		// VET ENTRY Checkbox

		if (glo.inAppPackageF) {

			toggle = glo.inAppVETeF;
			glo.inAppVETeF = GUI.Toggle(new Rect(appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppVETeF, "", "toggle"); 

			if (glo.inAppVETeF != toggle && glo.inAppVETeF) {

				glo.inAppECGF = false;
				glo.inAppPACF = false;
				glo.inAppCEPF = false;
				glo.inAppPROF = false;
				glo.inAppVETaF = false;
				glo.inAppVETPROF = false;
			}
		}

		// VET ENTRY label

		str = "VET Entry Level";
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// VET ADVANCED Checkbox

		if (glo.inAppPackageF) {

			toggle = glo.inAppVETaF;
			glo.inAppVETaF = GUI.Toggle(new Rect(appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppVETaF, "", "toggle"); 

			if (glo.inAppVETaF != toggle && glo.inAppVETaF) {

				glo.inAppECGF = false;
				glo.inAppPACF = false;
				glo.inAppCEPF = false;
				glo.inAppPROF = false;
				glo.inAppVETeF = false;
				glo.inAppVETPROF = false;
			}
		}

		// VET ADVANCED label

		str = "VET Advanced Level";
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// VET EDUCATOR/PRO Checkbox

		if (glo.inAppPackageF) {

			toggle = glo.inAppVETPROF;
			glo.inAppVETPROF = GUI.Toggle(new Rect(appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppVETPROF, "", "toggle"); 

			if (glo.inAppVETPROF != toggle && glo.inAppVETPROF) {

				glo.inAppECGF = false;
				glo.inAppPACF = false;
				glo.inAppCEPF = false;
				glo.inAppPROF = false;
				glo.inAppVETaF = false;
				glo.inAppVETeF = false;
			}
		}

		// VET EDUCATOR/PRO Label

		str = "VET EDUCATOR/PRO (inc. VET Entry & Advanced)";
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		// The step of three button sizes plus spacing leaves a wider gap between the last package
		// item and the bundle group header.
		height += 3 * glo.bs + glo.sp;

		// Tutorial Bundle Checkbox

		toggle = glo.inAppBundleF;
		glo.inAppBundleF = GUI.Toggle(new Rect(appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppBundleF, "", "toggle");

		// Mirrors the package header: switching the bundle group on turns the package group off,
		// leaving its item flags untouched.
		if(glo.inAppBundleF != toggle && glo.inAppBundleF)
		{
			glo.inAppPackageF = false;
		}

		// Tutorial Bundle Label

		str = "Select an Valrenor Tutorial Bundle";
		GUI.Label(new Rect(appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, "largewyLabel2");

		// change label color

		if(glo.inAppBundleF)
		{
			gstyle = "largewyLabel2";
		}
		else
		{
			gstyle = "largeigLabel";
		}

		// The bundle item labels below use the style picked just above, as the package item labels
		// do.
		height += glo.bs + glo.sp;

		// Basics Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppBF;
			glo.inAppBF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppBF, "", "toggle"); 

			// Each of the nine bundle items clears the other eight when it is newly switched on,
			// the same pattern as the package items.
			if (glo.inAppBF != toggle && glo.inAppBF) {

				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// Basics Label

		str = "Basics";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// Conduction Abnormalitie Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppCAF;
			glo.inAppCAF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppCAF, "", "toggle"); 

			if (glo.inAppCAF != toggle && glo.inAppCAF) {

				glo.inAppBF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// Conduction Abnormalitie Label

		str = "Conduction Abnormalities";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// AV Blocks and Bradycardias Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppAVBF;
			glo.inAppAVBF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppAVBF, "", "toggle"); 

			if (glo.inAppAVBF != toggle && glo.inAppAVBF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// AV Blocks and Bradycardias Label

		str = "AV Blocks and Bradycardias";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// Atroal Arrhythmias Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppAAF;
			glo.inAppAAF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppAAF, "", "toggle"); 

			if (glo.inAppAAF != toggle && glo.inAppAAF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// Atroal Arrhythmias Label

		str = "Atrial Arrhythmias";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// SVT Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppSVTF;
			glo.inAppSVTF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppSVTF, "", "toggle"); 

			if (glo.inAppSVTF != toggle && glo.inAppSVTF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// SVT Label

		str = "Supraventricular Tachycardias";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// WPW Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppWPWF;
			glo.inAppWPWF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppWPWF, "", "toggle"); 

			if (glo.inAppWPWF != toggle && glo.inAppWPWF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// WPW Label

		str = "Wolff - Parkinson - White Syndrome";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// Ventricular Arrhythmias Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppVAF;
			glo.inAppVAF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppVAF, "", "toggle"); 

			if (glo.inAppVAF != toggle && glo.inAppVAF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppIIF = false;
				glo.inAppMiscF = false;
			}
		}

		// Ventricular Arrhythmias Label

		str = "Ventricular Arrhythmias";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;

		// Ischaemie & Infarction Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppIIF;
			glo.inAppIIF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppIIF, "", "toggle"); 

			if (glo.inAppIIF != toggle && glo.inAppIIF) {

				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppMiscF = false;
			}
		}

		// Ischaemie & Infarction Label

		str = "Ischaemia & Infarction";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);

		height += glo.bs + glo.sp;
		
		// Miscellaneous Abnormalities Checkbox

		if (glo.inAppBundleF) {

			toggle = glo.inAppMiscF;
			glo.inAppMiscF = GUI.Toggle (new Rect (appPos.x + glo.bs, height, glo.bs, glo.bs), glo.inAppMiscF, "", "toggle"); 

			if (glo.inAppMiscF != toggle && glo.inAppMiscF) {
				glo.inAppBF = false;
				glo.inAppCAF = false;
				glo.inAppAVBF = false;
				glo.inAppAAF = false;
				glo.inAppSVTF = false;
				glo.inAppWPWF = false;
				glo.inAppVAF = false;
				glo.inAppIIF = false;
			}
		}

		// Miscellaneous Abnormalities Label

		str = "Misc Abnormalities & Pathology Combinations";
		GUI.Label (new Rect (appPos.x + 2 * glo.bs + glo.sp, height, 21 * glo.bs, glo.bs), str, gstyle);
	
		// CANCEL BUTTON

		gstyle = "lorritraButton1";
		str = "CANCEL";

		// Cancel spans from 7 to 1 button sizes left of the box center and Submit from 1 to 7
		// right of it, leaving a two-button gap between them; both tops sit 2 * bs + sp above the
		// box bottom.
		if (GUI.Button(new Rect(appPos.x + bp / 2 - 7 * glo.bs, appPos.y + boxh - 2 * glo.bs - glo.sp, 6 * glo.bs, 2 * glo.bs), str, gstyle)) 
		{
			// Reset In App Tutorials
			
			resetInApp();
			
			// Unblockiert Mehrfachloeschung
			
			glo.blockGUIF = false;
			
			// Leert Flag
			
			glo.inAppGuiF = false;
			
			if(glo.sounds)
			{
				mark.snd3.GetComponent<AudioSource>().Play();
			}
		}

		// SUBMIT BUTTON

		gstyle = "lorritraButton1";
		str = "SUBMIT";
		
		if (GUI.Button(new Rect(appPos.x + bp / 2 + glo.bs, appPos.y + boxh - 2 * glo.bs - glo.sp, 6 * glo.bs, 2 * glo.bs), str, gstyle)) 
		{
			// The package group is tested before the bundle group; with neither group on, Submit
			// only plays snd9 and the dialog stays open.
			if(glo.inAppPackageF)
			{
				// Controls

				if(glo.inAppECGF || glo.inAppPACF || glo.inAppCEPF || glo.inAppPROF || glo.inAppVETeF || glo.inAppVETaF || glo.inAppVETPROF)
				{
					// inAppSubmitF must be set before applyInApp is called, because applyInApp
					// does nothing unless it is true.
					glo.inAppSubmitF = true;
					applyInApp();

					// Unblockiert Mehrfachloeschung
				
					glo.blockGUIF = false;
				
					// Leert Flag
				
					glo.inAppGuiF = false;

					if(glo.sounds)
					{
						mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
				else
				{
					// The package group is on but no item is chosen, so nothing is applied and the
					// dialog stays open for the next pass.
					if(glo.sounds)
					{
						mark.snd9.GetComponent<AudioSource>().Play();
					}
				}
			}
			else if(glo.inAppBundleF)
			{
				// Controls

				if(glo.inAppBF || glo.inAppCAF || glo.inAppAVBF || glo.inAppAAF || glo.inAppSVTF || glo.inAppWPWF || glo.inAppVAF || glo.inAppIIF || glo.inAppMiscF)
				{
					// As for packages: the flag is set first so that applyInApp acts, and the
					// dialog then closes.
					glo.inAppSubmitF = true;
					applyInApp();

					// Unblockiert Mehrfachloeschung
					
					glo.blockGUIF = false;
					
					// Leert Flag
					
					glo.inAppGuiF = false;
					
					if(glo.sounds)
					{
						mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
				else
				{
					if(glo.sounds)
					{
						mark.snd9.GetComponent<AudioSource>().Play();
					}
				}
			}
			else
			{
				if(glo.sounds)
				{
					mark.snd9.GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	/// <summary>
	/// Clears every selection flag and sets the three ids to zero, then restarts the tutorial text
	/// window if it is not running. Here it is called only from Close and Cancel, so after a Submit
	/// the chosen flags stay set.
	/// </summary>
	private void resetInApp()
	{
		glo.inAppSubmitF = false;
		glo.inAppCancelF = false;

		glo.inAppPackageId = 0;
		glo.inAppTutorialId = 0;
		glo.inAppTutorialGrouplId = 0;

		// Packages

		glo.inAppPackageF = false;
		glo.inAppECGF = false;
		glo.inAppPACF = false;
		glo.inAppCEPF = false;
		glo.inAppPROF = false;
		glo.inAppVETeF = false;
		glo.inAppVETaF  = false;
		glo.inAppVETPROF = false;

		// Tutorial Bundle

		glo.inAppBundleF = false;
		glo.inAppBF = false;
		glo.inAppCAF = false;
		glo.inAppAVBF = false;
		glo.inAppAAF = false;
		glo.inAppSVTF = false;
		glo.inAppWPWF = false;
		glo.inAppVAF = false;
		glo.inAppIIF = false;
		glo.inAppMiscF = false;
		
		// start blinking Text

		if(!glo.tutoTextF)
		{
			glo.tutoTextF = true;
			tutoA.textWindowAction(true);
		}
	}

	/// <summary>
	/// Maps the chosen item of the active group to a value. A package item sets glo.productTag and
	/// raises starterSplashF, and a bundle item sets glo.tutoLevelId and calls tutoPA.tutoLevel.
	/// Each else-if chain takes the first set flag in drawing order, which decides the result only
	/// if more than one flag is set.
	/// </summary>
	private void applyInApp(){

		if(glo.inAppSubmitF)
		{
			if(glo.inAppPackageF)
			{
				if(glo.inAppECGF)
				{
					glo.productTag = 5;
				}
				else if(glo.inAppPACF)
				{
					glo.productTag = 6;
				}
				else if(glo.inAppCEPF)
				{
					glo.productTag = 7;
				}
				else if(glo.inAppPROF)
				{
					glo.productTag = 2;
				}
				else if(glo.inAppVETeF)
				{
					glo.productTag = 8;
				}
				else if(glo.inAppVETaF)
				{
					glo.productTag = 9;
				}
				else if(glo.inAppVETPROF)
				{
					glo.productTag = 4;
				}

				// Raised for any package submit; if no package item flag matches, productTag is
				// left at whatever value it already had.
				glo.starterSplashF = true;
			}
			else if(glo.inAppBundleF)
			{
				// Choose Tutorial Level

				if(glo.inAppBF)
				{
					// Introduction

					glo.tutoLevelId = 1;
				}
				else if(glo.inAppCAF)
				{
					// Conduction Abnormalities

					glo.tutoLevelId = 4;
				}
				else if(glo.inAppAVBF)
				{
					// AV Blocks and Bradycardias

					glo.tutoLevelId = 10;
				}
				else if(glo.inAppAAF)
				{
					// Atrial Arrhythmias

					glo.tutoLevelId = 18;
				}
				else if(glo.inAppSVTF)
				{
					// SVT

					glo.tutoLevelId = 24;
				}
				else if(glo.inAppWPWF)
				{
					// WPW

					glo.tutoLevelId = 29;
				}
				else if(glo.inAppVAF)
				{
					// VA

					glo.tutoLevelId = 33;
				}
				else if(glo.inAppIIF)
				{
					// II

					glo.tutoLevelId = 38;
				}
				else if(glo.inAppMiscF)
				{
					// Miscellaneous Abnormalities

					glo.tutoLevelId = 41;
				}
				
				// Called for every bundle submit after tutoLevelId is set; if no bundle item
				// matched, it sees the id that was already there.
				tutoPA.tutoLevel();
			}
		}
	}

	// 'speedMonitorGUI()' real frames per seond bottom left

	public void speedMonitor(){

		Vector2 appPos;
		string str;

		// The label is 12 button sizes wide and starts 6 left of the horizontal center, so it is
		// centered; its top is two button sizes above titleSize + 2 * sp + resEPY, near the bottom
		// of the drawing area.
		appPos = new Vector2(glo.sp + glo.resEPX / 2f - 6 * glo.bs, glo.titleSize + 2 * glo.sp + glo.resEPY - 2 * glo.bs);
		// The text is entry 499 of glo.guiName, then the current glo.tFR value and a
		// frames-per-second unit, rebuilt on every call.
		str = glo.guiName[499] + " = " + glo.tFR + " fr/s";
		GUI.Label(new Rect(appPos.x, appPos.y, 12 * glo.bs, glo.bs), str, "wcLabel");
	}
	
}
