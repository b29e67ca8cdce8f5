/*
 * Draws four draggable IMGUI windows: a two-option selector, a panel of four millisecond values, a
 * read-only measurement panel, and a sync panel with stepper controls and an on/off toggle. Each
 * of the three public GUI methods places its window with a fixed id and then tests the pointer
 * against a bottom-left-origin copy of the window rect. Each window function draws its contents,
 * handles its buttons, and clamps the window position. It then rebuilds that copy for the next
 * pointer test. State is shared through glo, and changes go out to pac.actionPAIDRV or to tutoA's
 * actionMPPmeasure and actionMPPsyncAV.
 */
using UnityEngine;
using System;

public partial class TutoGuiPar : MonoBehaviour {

	/// <summary>
	/// Window function for the selector; its two toggles act as radio buttons over glo.mppRVLF, and
	/// a close button clears the open and drag flags and re-enables the camera.
	/// </summary>
	private void mppRVLeadWF (int id)
	{
		GUI.Box (new Rect (0,0,glo.mppRVLeadRect.width,glo.mppRVLeadRect.height),"","sjmg1Box");
		GUI.Box (new Rect (0,0,glo.mppRVLeadRect.width,glo.bs),"","sjmg3Box");
		if (GUI.Button (new Rect (glo.mppRVLeadRect.width-glo.bs,0,glo.bs,glo.bs), new GUIContent (closeIcon), "rsqButton")) {
			glo.mppRVLeadF=false;
			glo.mppRVLeadDragF=false;
			glo.cameraOff=false;
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		string label = glo.guiName [199];
		GUI.Label (new Rect (0.5f*glo.bs, 0, 7*glo.bs, glo.bs), label, "sjmbLabel");

		label = glo.guiName [196];
		GUI.Label (new Rect (0.5f*glo.bs, glo.bs+2*glo.sp, 7*glo.bs, glo.bs), label, "sjmwbLabel");
		GUI.Box (new Rect (0.5f*glo.bs,2*glo.bs+2*glo.sp,7*glo.bs,2),"","sjmg3Box");

		// GUI.Toggle returns the flipped value on a click, so comparing with the old value detects
		// a click on this option whether it was on or off.
		bool toggleOld = glo.mppRVLF [0];
		label = glo.guiName [200];
		glo.mppRVLF [0] = GUI.Toggle (new Rect (0.5f*glo.bs,2*glo.bs+4*glo.sp,7*glo.bs,glo.bs),glo.mppRVLF[0],label,"lorritraButton1");
		int j;
		if (glo.mppRVLF [0] != toggleOld) {
			// Forcing the clicked option back to true keeps it selected. For example, with mppRVLF
			// = {true,false}, clicking option 0 returns false and is reset to true, yet
			// actionPAIDRV(2) and the sound still run.
			glo.mppRVLF [0] = true;
			// Clears every other flag up to mppRVLN, including any index past 1 that has no toggle
			// here.
			for (j = 0; j < glo.mppRVLN; j++) {if (j != 0) {glo.mppRVLF [j] = false;}}
			glo.paIdRVid = 0;
			pac.actionPAIDRV (2);
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}

		toggleOld = glo.mppRVLF [1];
		label = glo.guiName [201];
		glo.mppRVLF [1] = GUI.Toggle (new Rect (0.5f*glo.bs,3*glo.bs+5*glo.sp,7*glo.bs,glo.bs),glo.mppRVLF[1],label,"lorritraButton1");
		if (glo.mppRVLF [1] != toggleOld) {
			glo.mppRVLF [1] = true;
			for (j = 0; j < glo.mppRVLN; j++) {if (j != 1) {glo.mppRVLF [j] = false;}}
			// paIdRVid records the chosen index before actionPAIDRV is called, so the action sees
			// the new selection.
			glo.paIdRVid = 1;
			pac.actionPAIDRV (2);
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}
		// DragWindow comes after the controls, so the buttons and toggles drawn above get their
		// clicks before the window body takes the drag.
		GUI.DragWindow ();

		// The clamps let the window hang half its width off either side and half its height off
		// the bottom, but never above the top. With resX = 1920 and width = 400, x stays within
		// -200 to 1720.
		if (glo.mppRVLeadRect.x < -glo.mppRVLeadRect.width / 2) {
			glo.mppRVLeadRect.x = -glo.mppRVLeadRect.width / 2;
		}
		if (glo.mppRVLeadRect.y < 0) {
			glo.mppRVLeadRect.y = 0;
		}
		if (glo.mppRVLeadRect.x > glo.resX - glo.mppRVLeadRect.width / 2) {
			glo.mppRVLeadRect.x = glo.resX - glo.mppRVLeadRect.width / 2;
		}
		if (glo.mppRVLeadRect.y > glo.resY - glo.mppRVLeadRect.height / 2) {
			glo.mppRVLeadRect.y = glo.resY - glo.mppRVLeadRect.height / 2;
		}
		// Flips y from GUI space (top-down) to screen space (bottom-up) to match
		// Input.mousePosition. With resY = 1080, y = 100 and height = 300, the stored y is 680.
		glo.mppRVLeadRectG = new Rect (glo.mppRVLeadRect.x,glo.resY-glo.mppRVLeadRect.y-glo.mppRVLeadRect.height,glo.mppRVLeadRect.width,glo.mppRVLeadRect.height);
	}

	/// <summary>
	/// While the pointer is over the window, sets the drag flag and cameraOff. Once the pointer
	/// leaves, both are cleared only by a MouseDown event, so moving away without clicking leaves
	/// the camera off.
	/// </summary>
	public void mppRVLVGUI ()
	{
		glo.mppRVLVRect = GUI.Window (8,glo.mppRVLVRect,mppRVLVWF, "", "window");
		if (glo.mppRVLVRectG.Contains (Input.mousePosition)) {glo.mppRVLVDragF=true;glo.cameraOff=true;}
		else {
			if (Event.current.type == EventType.MouseDown) {glo.mppRVLVDragF=false; glo.cameraOff=false;}
		}
	}
	
	/// <summary>
	/// Window function for a fixed panel of four labelled millisecond values taken from
	/// glo.rvlvMPP.
	/// </summary>
	private void mppRVLVWF (int id)
	{
		GUI.Box (new Rect (0,0,glo.mppRVLVRect.width,glo.mppRVLVRect.height),"","sjmg1Box");
		GUI.Box (new Rect (0,0,glo.mppRVLVRect.width,glo.bs),"","sjmg3Box");
		if (GUI.Button (new Rect (glo.mppRVLVRect.width-glo.bs,0,glo.bs,glo.bs), new GUIContent (closeIcon), "rsqButton")) {
			glo.mppRVLVF=false;
			glo.mppRVLVDragF=false;
			glo.cameraOff=false;
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		string label = glo.guiName [199];
		GUI.Label (new Rect (0.5f*glo.bs,0, 11*glo.bs, glo.bs), label, "sjmbLabel");

		label = glo.guiName [197];
		GUI.Label (new Rect (0.5f*glo.bs,glo.bs+2*glo.sp, 11*glo.bs, glo.bs), label, "sjmwbLabel");
		GUI.Box (new Rect (0.5f*glo.bs,2*glo.bs+2*glo.sp,11*glo.bs,2),"","sjmg3Box");

		label = glo.guiName [214];
		GUI.Button (new Rect (0.5f*glo.bs,2*glo.bs+4*glo.sp,5.25f*glo.bs,glo.bs),label,"lorritraButton1");
		label = glo.guiName [215];
		GUI.Button (new Rect (6.25f*glo.bs,2*glo.bs+4*glo.sp,5.25f*glo.bs,glo.bs),label,"lorritraButton1");

		label = glo.guiName [109];
		GUI.Label (new Rect (1.125f*glo.bs,3*glo.bs+6*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");
		// The values are listed in reverse index order, so rvlvMPP[3] is on the top row and
		// rvlvMPP[0] on the bottom row, each followed by " ms".
		label = glo.rvlvMPP [3].ToString () +  " ms";
		GUI.Label (new Rect (6.875f*glo.bs,3*glo.bs+6*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");

		label = glo.guiName [110];
		GUI.Label (new Rect (1.125f*glo.bs,4*glo.bs+8*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");
		label = glo.rvlvMPP [2].ToString () +  " ms";
		GUI.Label (new Rect (6.875f*glo.bs,4*glo.bs+8*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");

		label = glo.guiName [111];
		GUI.Label (new Rect (1.125f*glo.bs,5*glo.bs+10*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");
		label = glo.rvlvMPP [1].ToString () +  " ms";
		GUI.Label (new Rect (6.875f*glo.bs,5*glo.bs+10*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");

		label = glo.guiName [112];
		GUI.Label (new Rect (1.125f*glo.bs,6*glo.bs+12*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");
		label = glo.rvlvMPP [0].ToString () +  " ms";
		GUI.Label (new Rect (6.875f*glo.bs,6*glo.bs+12*glo.sp, 4*glo.bs, glo.bs), label, "sjmwcLabel");

		GUI.DragWindow ();

		if (glo.mppRVLVRect.x < -glo.mppRVLVRect.width / 2) {
			glo.mppRVLVRect.x = -glo.mppRVLVRect.width / 2;
		}
		if (glo.mppRVLVRect.y < 0) {
			glo.mppRVLVRect.y = 0;
		}
		if (glo.mppRVLVRect.x > glo.resX - glo.mppRVLVRect.width / 2) {
			glo.mppRVLVRect.x = glo.resX - glo.mppRVLVRect.width / 2;
		}
		if (glo.mppRVLVRect.y > glo.resY - glo.mppRVLVRect.height / 2) {
			glo.mppRVLVRect.y = glo.resY - glo.mppRVLVRect.height / 2;
		}
		// Same clamping and y flip as the selector window, applied to this window's rects.
		glo.mppRVLVRectG = new Rect (glo.mppRVLVRect.x,glo.resY-glo.mppRVLVRect.y-glo.mppRVLVRect.height,glo.mppRVLVRect.width,glo.mppRVLVRect.height);
	}

	public void mppMeasureGUI ()
	{
		glo.mppMeasureRect = GUI.Window (9,glo.mppMeasureRect,mppMeasureWF, "", "window");
		if (glo.mppMeasureRectG.Contains (Input.mousePosition)) {glo.mppMeasureDragF=true;glo.cameraOff=true;}
		else {
			if (Event.current.type == EventType.MouseDown) {glo.mppMeasureDragF=false; glo.cameraOff=false;}
		}
	}

	/// <summary>
	/// Window function for a read-only panel with three lines of values; closing it also calls
	/// tutoA.actionMPPmeasure after clearing the flags.
	/// </summary>
	private void mppMeasureWF (int id)
	{
		GUI.Box (new Rect (0,0,glo.mppMeasureRect.width,glo.mppMeasureRect.height),"","sjmg1Box");
		GUI.Box (new Rect (0,0,glo.mppMeasureRect.width,glo.bs),"","sjmg3Box");
		if (GUI.Button (new Rect (glo.mppMeasureRect.width-glo.bs,0,glo.bs,glo.bs), new GUIContent (closeIcon), "rsqButton")) {
			glo.mppMeasureF=false;
			glo.mppMeasureDragF=false;
			glo.cameraOff=false;
			tutoA.actionMPPmeasure ();
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		string label = glo.guiName [199];
		GUI.Label (new Rect (0.5f*glo.bs,0, 11.5f*glo.bs, glo.bs), label, "sjmbLabel");

		label = glo.guiName [213];
		GUI.Label (new Rect (0.5f*glo.bs,glo.bs+2*glo.sp, 11.5f*glo.bs, glo.bs), label, "sjmwbLabel");
		GUI.Box (new Rect (0.5f*glo.bs,2*glo.bs+2*glo.sp,11.5f*glo.bs,2),"","sjmg3Box");

		// A slDelay below 40 shows the text guiName[186] in place of a number.
		if (glo.slDelay < 40) {
			label = glo.guiName [183] + " = " + glo.guiName [186];
		} else {label = glo.guiName [183] + " = " + glo.slDelay.ToString () + " ms";}
	
		GUI.Label (new Rect (0.5f*glo.bs, 2*glo.bs+4*glo.sp, 11.5f*glo.bs, glo.bs), label, "sjmwbLabel");

		// The value appears only when both conF and lvefF are set, and otherwise guiName[224] is
		// shown. A magnitude below 20 shows guiName[186]. Any other value is rounded to one
		// decimal: 55.27 becomes RoundToInt(552.7) = 553, then 55.3.
		if (glo.conF && glo.lvefF){
			if (Mathf.Abs (glo.lvef) < 20f) {label = glo.guiName [184] + " = " + glo.guiName [186];}
			else {label = glo.guiName [184] + " = " + (Mathf.RoundToInt (glo.lvef * 10f) / 10f) + " %";}
		} else {label = glo.guiName [184] + " = " + glo.guiName [224];}
		GUI.Label (new Rect (0.5f*glo.bs, 3*glo.bs+6*glo.sp, 11.5f*glo.bs, glo.bs), label, "sjmwbLabel");

		if (glo.conF && glo.lvefF) {
			// Uses the same gate as the line above. When paFFmpp is set, the value comes from
			// dPdtMPP[paQvectIdd+1], which needs paQvectIdd+1 to be inside the array; otherwise it
			// comes from dPdtMPP[0].
			if (Mathf.Abs (glo.lvef) < 20f) {label = glo.guiName [193] + " = " + glo.guiName [186];}
			else{if (glo.paFFmpp) {label = glo.guiName [193] + " = " + glo.dPdtMPP [glo.paQvectIdd+1] + " mmHg/s";} else {label = glo.guiName [193] + " = " + glo.dPdtMPP [0] + " mmHg/s";}}
		} else {label = glo.guiName [193] + " = " + glo.guiName [224];}
		GUI.Label (new Rect (0.5f*glo.bs, 4*glo.bs+8*glo.sp, 11.5f*glo.bs, glo.bs), label, "sjmwbLabel");
		
		GUI.DragWindow ();

		if (glo.mppMeasureRect.x < -glo.mppMeasureRect.width / 2) {
			glo.mppMeasureRect.x = -glo.mppMeasureRect.width / 2;
		}
		if (glo.mppMeasureRect.y < 0) {
			glo.mppMeasureRect.y = 0;
		}
		if (glo.mppMeasureRect.x > glo.resX - glo.mppMeasureRect.width / 2) {
			glo.mppMeasureRect.x = glo.resX - glo.mppMeasureRect.width / 2;
		}
		if (glo.mppMeasureRect.y > glo.resY - glo.mppMeasureRect.height / 2) {
			glo.mppMeasureRect.y = glo.resY - glo.mppMeasureRect.height / 2;
		}
		glo.mppMeasureRectG = new Rect (glo.mppMeasureRect.x,glo.resY-glo.mppMeasureRect.y-glo.mppMeasureRect.height,glo.mppMeasureRect.width,glo.mppMeasureRect.height);
	}

	public void mppSyncAVGUI ()
	{
		glo.mppSyncAVRect = GUI.Window (10,glo.mppSyncAVRect,mppSyncAVWF, "", "window");
		if (glo.mppSyncAVRectG.Contains (Input.mousePosition)) {glo.mppSyncAVDragF=true;glo.cameraOff=true;}
		else {
			if (Event.current.type == EventType.MouseDown) {glo.mppSyncAVDragF=false; glo.cameraOff=false;}
		}
	}

	/// <summary>
	/// Window function for the sync panel: a read-only interval, two bounded steppers, a PADelay
	/// row, and the toggle that turns sync on or off.
	/// </summary>
	public void mppSyncAVWF (int id)
	{
		GUI.Box (new Rect (0,0,glo.mppSyncAVRect.width,glo.mppSyncAVRect.height),"","sjmg1Box");
		GUI.Box (new Rect (0,0,glo.mppSyncAVRect.width,glo.bs),"","sjmg3Box");
		// syncAVf is cleared before actionMPPsyncAV runs, so closing the window applies the action
		// with sync off.
		if (GUI.Button (new Rect (glo.mppSyncAVRect.width-glo.bs,0,glo.bs,glo.bs), new GUIContent (closeIcon), "rsqButton")) {
			glo.mppSyncAVF=false;
			glo.mppSyncAVDragF=false;
			glo.cameraOff=false;
			glo.syncAVf=false;
			tutoA.actionMPPsyncAV ();
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		string label = glo.guiName [199];
		GUI.Label (new Rect (0.5f*glo.bs,0, 12.5f*glo.bs, glo.bs), label, "sjmbLabel");

		label = glo.guiName [247];
		GUI.Label (new Rect (0.5f*glo.bs,glo.bs+2*glo.sp, 12.5f*glo.bs, glo.bs), label, "sjmwbLabel");
		GUI.Box (new Rect (0.5f*glo.bs,2*glo.bs+2*glo.sp,12.5f*glo.bs,2),"","sjmg3Box");

		label = glo.guiName [246] + " ms";
		GUI.Label (new Rect (0.5f*glo.bs,2*glo.bs+4*glo.sp, 10*glo.bs, glo.bs), label, "sjmwbLabel");
		// A PRinterval of zero or less shows "..." in place of a number.
		if (glo.PRinterval <= 0) {label = "...";} else {label = glo.PRinterval.ToString ();}
		GUI.Label (new Rect (0.5f*glo.bs+10*glo.bs,2*glo.bs+4*glo.sp, 1.5f*glo.bs, glo.bs), label, "sjmwcLabel");

		// The value is captured before the reset and both step buttons, so the single comparison
		// after them catches a change from any of the three.
		int old = glo.syncAVdelta;
		label = glo.guiName [248] + " ms";
		if (GUI.Button (new Rect (0.5f*glo.bs,3*glo.bs+6*glo.sp, 8*glo.bs, glo.bs), label, "lorritraButton1")) {
			// The reset assigns the default directly, without the min and max clamps applied by
			// the step buttons.
			glo.syncAVdelta = glo.syncAVdeltaDef;
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		// Both steppers move by 5 ms. For example, with syncAVdelta at 12 and a minimum of 10, one
		// minus press gives 7, which is clamped up to 10.
		int i = 5;
		if (GUI.Button (new Rect (0.5f*glo.bs+9*glo.bs,3*glo.bs+6*glo.sp, glo.bs, glo.bs), new GUIContent(minusIcon), "rsqButton")) {
			glo.syncAVdelta-=i;
			if (glo.syncAVdelta < glo.syncAVdeltaMin) {glo.syncAVdelta=glo.syncAVdeltaMin;}
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}
		GUI.Label (new Rect (0.5f*glo.bs+10*glo.bs,3*glo.bs+6*glo.sp, 1.5f*glo.bs, glo.bs), glo.syncAVdelta.ToString(), "sjmwcLabel");
		if (GUI.Button (new Rect (0.5f*glo.bs+11.5f*glo.bs,3*glo.bs+6*glo.sp, glo.bs, glo.bs), new GUIContent(plusIcon), "rsqButton")) {
			glo.syncAVdelta+=i;
			if (glo.syncAVdelta > glo.syncAVdeltaMax) {glo.syncAVdelta=glo.syncAVdeltaMax;}
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}
		// A new delta is applied at once only while sync is on; when sync is off, it takes effect
		// through the toggle's call to actionMPPsyncAV.
		if (glo.syncAVdelta != old && glo.syncAVf) {tutoA.actionMPPsyncAV ();}

		// Same capture, reset, step and clamp pattern as above, using syncAVdelayMin and its own
		// bounds.
		int old2 = glo.syncAVdelayMin;
		label = glo.guiName [249] + " ms";
		if (GUI.Button (new Rect (0.5f*glo.bs,4*glo.bs+8*glo.sp, 8*glo.bs, glo.bs), label, "lorritraButton1")) {
			glo.syncAVdelayMin = glo.syncAVdelayMinDef;
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource> ().Play ();}
		}
		if (GUI.Button (new Rect (0.5f*glo.bs+9*glo.bs,4*glo.bs+8*glo.sp, glo.bs, glo.bs), new GUIContent(minusIcon), "rsqButton")) {
			glo.syncAVdelayMin-=i;
			if (glo.syncAVdelayMin < glo.syncAVdelayMinMin) {glo.syncAVdelayMin=glo.syncAVdelayMinMin;}
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}
		GUI.Label (new Rect (0.5f*glo.bs+10*glo.bs,4*glo.bs+8*glo.sp, 1.5f*glo.bs, glo.bs), glo.syncAVdelayMin.ToString (), "sjmwcLabel");
		if (GUI.Button (new Rect (0.5f*glo.bs+11.5f*glo.bs,4*glo.bs+8*glo.sp, glo.bs, glo.bs), new GUIContent(plusIcon), "rsqButton")) {
			glo.syncAVdelayMin+=i;
			if (glo.syncAVdelayMin > glo.syncAVdelayMinMax) {glo.syncAVdelayMin=glo.syncAVdelayMinMax;}
			if (glo.sounds) {mark.snd2.GetComponent<AudioSource> ().Play ();}
		}
		if (glo.syncAVdelayMin != old2 && glo.syncAVf) {tutoA.actionMPPsyncAV ();}

		Vector2 coordXY = new Vector2 (0.5f*glo.bs,5*glo.bs+10*glo.sp);
		// The two calls differ only in the sixth argument, which is true when paRate[1] exceeds
		// SARate.
		if (glo.paRate [1] > glo.SARate) {PADelay (1, 2, 3, 4, coordXY, true, true);}
		else {PADelay (1, 2, 3, 4, coordXY, false, true);}

		bool toggleOld = glo.syncAVf;
		// Turning the toggle either way calls actionMPPsyncAV; turning it on plays snd2 and
		// turning it off plays snd3.
		glo.syncAVf = GUI.Toggle (new Rect (0.5f*glo.bs,6*glo.bs+12*glo.sp,8*glo.bs,glo.bs),glo.syncAVf,glo.guiName [250],"lorritraButton1");
		if (glo.syncAVf != toggleOld) {
			tutoA.actionMPPsyncAV ();
			if (glo.sounds) {if (glo.syncAVf) {mark.snd2.GetComponent<AudioSource>().Play();}
				else {mark.snd3.GetComponent<AudioSource>().Play();}}
		}

		GUI.DragWindow ();

		if (glo.mppSyncAVRect.x < -glo.mppSyncAVRect.width / 2) {
			glo.mppSyncAVRect.x = -glo.mppSyncAVRect.width / 2;
		}
		if (glo.mppSyncAVRect.y < 0) {
			glo.mppSyncAVRect.y = 0;
		}
		if (glo.mppSyncAVRect.x > glo.resX - glo.mppSyncAVRect.width / 2) {
			glo.mppSyncAVRect.x = glo.resX - glo.mppSyncAVRect.width / 2;
		}
		if (glo.mppSyncAVRect.y > glo.resY - glo.mppSyncAVRect.height / 2) {
			glo.mppSyncAVRect.y = glo.resY - glo.mppSyncAVRect.height / 2;
		}
		// Same clamping and y flip as the other windows, so mppSyncAVGUI tests the pointer against
		// this window's current screen position.
		glo.mppSyncAVRectG = new Rect (glo.mppSyncAVRect.x,glo.resY-glo.mppSyncAVRect.y-glo.mppSyncAVRect.height,glo.mppSyncAVRect.width,glo.mppSyncAVRect.height);
	}
}
