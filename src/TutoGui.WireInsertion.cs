// ******************************************************
// * TUTO: Controls all the tutorial GUIs
// ******************************************************
using Vectrosity;
using UnityEngine;

public partial class TutoGui : MonoBehaviour {

	// **************************************************************
	// * insertWireGUI
	// **************************************************************
	public void insertWireGUI() {
		Vector2 vect1 = new Vector2(0f, 0f);
		Vector2 vect2 = new Vector2(0f, 0f);
		// **** Single ****
		if (glo.paPESu == true || (glo.paPESepg == true && glo.epgSingleF == true)) {
			// Pace Wire GUI - PEEANT SINGLE
			if (glo.paPESu == true) {
				// For the surgical-panel case the square button of side 1.5*bsL is placed fully
				// above the panel top, with its right edge 0.5*bs inside the panel's right edge;
				// e.g. rect x=100, width=400, bsL=20, bs=30 gives x = 100+400-30-15 = 455 and y =
				// rect.y-30.
				vect1 = new Vector2(glo.paPESuRect.x + glo.paPESuRect.width - 1.5f*glo.bsL - 0.5f*glo.bs, glo.paPESuRect.y - 1.5f*glo.bsL);
			}
			else if (glo.paPESepg == true && glo.epgSingleF == true) {
				// In the single-chamber EPG case the button sits 2.5*bs+0.75*bsL in from the
				// panel's right edge and is lowered by glo.sp, so it overlaps the panel top by
				// that spacing.
				vect1 = new Vector2(glo.paPESepgRect.x + glo.paPESepgRect.width - 2.5f*glo.bs - 0.75f*glo.bsL, glo.paPESepgRect.y - 1.5f*glo.bsL + glo.sp);
			}
			// paceWire1F is tested first, so an inserted wire always shows the empty icon with
			// tooltip 161; otherwise paceWire1AF picks the _b icon over the _w icon, both with
			// tooltip 162.
			if (glo.paceWire1F == true) {
				gcont = new GUIContent(emptyIcon, glo.toolTipName[161]);
			} else if (glo.paceWire1AF == true) {
				gcont = new GUIContent(paceWireIcon_b, glo.toolTipName[162]);
			}
			else {
				gcont = new GUIContent(paceWireIcon_w, glo.toolTipName[162]);
			}
			// GUI.Button is true only on the frame the click completes, so the toggle below runs
			// once per click; like any GUI call it only draws when this method runs inside OnGUI.
			if (GUI.Button(new Rect(vect1.x, vect1.y, 1.5f*glo.bsL, 1.5f*glo.bsL), gcont, "rsqButton")) {
				// The sound and every state change below branch on the new value: true means the
				// wire was just inserted, false means it was just removed.
				glo.paceWire1F = !glo.paceWire1F;
				// * Sound *
				if (glo.sounds == true) {
					if (glo.paceWire1F == true) mark.snd2.GetComponent<AudioSource>().Play();
					else mark.snd3.GetComponent<AudioSource>().Play();
				}
				// *********
				if (glo.paceWire1F == true) {
					glo.startPaceWire1F = true;
					// Either the tpw or the epg mode flag is enough to mark the post-wire-1 step.
					if (glo.paFFtpw == true || glo.paFFepg == true) glo.paFFepgPostW1 = true;
					// The chosen entry route decides which vessel lines are shown: jugular shows
					// jugular and subclavian and hides iliac, femoral does the reverse; with
					// neither route flag set no vessel flag changes.
					if (glo.paceWireJugF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.showJugular = true; glo.setJugularTR = true;
						glo.showSubclavian = true; glo.setSubclavianTR = true;
						glo.hideIliac = true;
					} else if (glo.paceWireFemF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.hideJugular = true;
						glo.hideSubclavian = true;
						glo.showIliac = true; glo.setIliacTR = true;
					}
					// Tutorial?
					if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						// Slot 3*page is the first of the page's text slots (page 8 gives 24, page
						// 10 gives 30); veinWireEntryGUI sets slot 3*page+1 on page 8.
						if (glo.tutoPageId == 8) glo.tutoTextActF[3*glo.tutoPageId] = true;
						else if (glo.tutoPageId == 10) glo.tutoTextActF[3*glo.tutoPageId] = true;
					}
				}
				else {
					// Stop Pacing?
					if (glo.paPESu == true && glo.paFFtpw == true) pac.actionPace(6, -1, -1, -1, false, false);
					// Pacing is stopped only for the mode whose panel and mode flags are both on;
					// the two calls differ only in their last argument.
					if (glo.paPESepg == true && glo.paFFepg == true) pac.actionPace(6, -1, -1, -1, false, true);
					// Removal rescales the ECG, clears drawn spikes, resets all wire 1 state and
					// its placement label timer, and hides every vessel line, since single mode
					// has one wire only.
					ini.scaleECG(6, true);
					glo.clearAllSpikesF = true;
					glo.resetPaceWire1F = true;
					glo.paceWire1INF = false;
					glo.paceWire1ONF = false;
					glo.paceWirePlace1F = false;
					glo.paceWirePlaceLabel1F = false; glo.paceWirePlaceLabel1ST = 0f;
					glo.hideIliac = true;
					glo.hideJugular = true;
					glo.hideSubclavian = true;
				}
			}
		}
		// **** Dual ****
		else if (glo.paPESepg == true && glo.epgDualF == true) {
			// Pace Wire 1 GUI - PEEANT DUAL
			vect1 = new Vector2(glo.paPESepgRect.x + glo.paPESepgRect.width - 1.5f*glo.bsL - glo.bs, 
				glo.paPESepgRect.y - 1.5f*glo.bsL + 0.5f*glo.bs);
			// In dual mode wire 1 has no paceWire1AF variant: inserted shows the empty icon with
			// tooltip 165, otherwise the _w icon with tooltip 166; its right edge is bs inside the
			// panel's right edge and it overlaps the panel top by 0.5*bs.
			GUIContent wire1Content;
			if (glo.paceWire1F == true) {
				wire1Content = new GUIContent(emptyIcon, glo.toolTipName[165]);
			}
			else {
				wire1Content = new GUIContent(paceWireIcon_w, glo.toolTipName[166]);
			}
			if (GUI.Button(new Rect(vect1.x, vect1.y, 1.5f*glo.bsL, 1.5f*glo.bsL), wire1Content, "rsqButton")) {
				glo.paceWire1F = !glo.paceWire1F;
				// * Sound *
				if (glo.sounds == true) {
					if (glo.paceWire1F == true) mark.snd2.GetComponent<AudioSource>().Play();
					else mark.snd3.GetComponent<AudioSource>().Play();
				}
				// *********
				if (glo.paceWire1F == true) {
					glo.startPaceWire1F = true;
					// Unlike single mode, only the epg mode flag marks the post-wire-1 step here.
					if (glo.paFFepg == true) glo.paFFepgPostW1 = true;
					if (glo.paceWireJugF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.showJugular = true; glo.setJugularTR = true;
						glo.showSubclavian = true; glo.setSubclavianTR = true;
						glo.hideIliac = true;
					} else if (glo.paceWireFemF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.hideJugular = true;
						glo.hideSubclavian = true;
						glo.showIliac = true; glo.setIliacTR = true;
					}
					// Tutorial?
					if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						// Dual mode uses tutorial pages 46 and 47, giving slots 138 and 141.
						if (glo.tutoPageId == 46) glo.tutoTextActF[3*glo.tutoPageId] = true;
						else if (glo.tutoPageId == 47) glo.tutoTextActF[3*glo.tutoPageId] = true;
					}
				}
				else {
					// Stop Pacing?
					if (glo.paPESepg == true && glo.paFFepg == true) pac.actionPace(7, 6, -1, -1, false, true);
					// After the dual-mode stop call above, wire 1 is reset exactly as in single
					// mode.
					ini.scaleECG(6, true);
					glo.clearAllSpikesF = true;
					glo.resetPaceWire1F = true;
					glo.paceWire1INF = false;
					glo.paceWire1ONF = false;
					glo.paceWirePlace1F = false;
					glo.paceWirePlaceLabel1F = false; glo.paceWirePlaceLabel1ST = 0f;
					// Vessel lines are hidden only when wire 2 is also out, so removing one wire
					// keeps the route visible for the other.
					if (glo.paceWire2F == false) {
						glo.hideIliac = true;
						glo.hideJugular = true;
						glo.hideSubclavian = true;
					}
				}
			}
			// Pace Wire 2 GUI - PEEANT DUAL
			vect2 = new Vector2(glo.paPESepgRect.x + glo.bs, glo.paPESepgRect.y - 1.5f*glo.bsL + 0.5f*glo.bs);
			// Wire 2 sits bs in from the panel's left edge at the same height as wire 1 and uses
			// the _b icon with tooltips 163 and 164.
			GUIContent wire2Content;
			if (glo.paceWire2F == true) {
				wire2Content = new GUIContent(emptyIcon, glo.toolTipName[163]);
			}
			else {
				wire2Content = new GUIContent(paceWireIcon_b, glo.toolTipName[164]);
			}
			if (GUI.Button(new Rect(vect2.x, vect2.y, 1.5f*glo.bsL, 1.5f*glo.bsL), wire2Content, "rsqButton")) {
				// Wire 2 mirrors wire 1 with its own start, post-wire, reset, placement and label
				// flags; it shares tutorial pages 46 and 47, so either wire can complete that
				// step.
				glo.paceWire2F = !glo.paceWire2F;
				// * Sound *
				if (glo.sounds == true) {
					if (glo.paceWire2F == true) mark.snd2.GetComponent<AudioSource>().Play();
					else mark.snd3.GetComponent<AudioSource>().Play();
				}
				// *********
				if (glo.paceWire2F == true) {
					glo.startPaceWire2F = true;
					if (glo.paFFepg == true) glo.paFFepgPostW2 = true;
					if (glo.paceWireJugF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.showJugular = true; glo.setJugularTR = true;
						glo.showSubclavian = true; glo.setSubclavianTR = true;
						glo.hideIliac = true;
					} else if (glo.paceWireFemF == true) {
						// Line 89 (Internal Jugular / Subclavian)
						// Line 88 (Femoral)
						glo.hideJugular = true;
						glo.hideSubclavian = true;
						glo.showIliac = true; glo.setIliacTR = true;
					}
					// Tutorial?
					if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						if (glo.tutoPageId == 46) glo.tutoTextActF[3*glo.tutoPageId] = true;
						else if (glo.tutoPageId == 47) glo.tutoTextActF[3*glo.tutoPageId] = true;
					}
				}
				else {
					// Stop Pacing?
					if (glo.paPESepg == true && glo.paFFepg == true) pac.actionPace(7, 6, -1, -1, false, true);
					ini.scaleECG(6, true);
					glo.clearAllSpikesF = true;
					glo.resetPaceWire2F = true;
					glo.paceWire2INF = false;
					glo.paceWire2ONF = false;
					glo.paceWirePlace2F = false;
					glo.paceWirePlaceLabel2F = false; glo.paceWirePlaceLabel2ST = 0f;
					// Mirror of the wire 1 check: lines are hidden only once both wires are out.
					if (glo.paceWire1F == false) {
						glo.hideIliac = true;
						glo.hideJugular = true;
						glo.hideSubclavian = true;
					}
				}
			}
		}
	}

	// **************************************************************
	// * veinWireEntryGUI
	// **************************************************************
	public void veinWireEntryGUI() {
		// Each route button is 8*bs wide and bs high, centred horizontally on a vein marker's
		// screen position, with its top edge at that point.
		int w = 8*glo.bs;
		Vector2 vect1;
		Vector3 screenPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.svc.transform.position);
		// WorldToScreenPoint measures y from the bottom of the screen while GUI measures from the
		// top, so y is flipped; e.g. Screen.height 1080 and screenPos.y 300 give GUI y 780.
		vect1 =  new Vector2(screenPos.x, Screen.height - screenPos.y);
		// The selected route is highlighted: tutorial mode uses mdt12Button against mdt11Button,
		// otherwise largeycButton against largewycLabel.
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			if (glo.paceWireJugF == true) gstyle = "mdt12Button";
			else gstyle = "mdt11Button";
		} else {
			if (glo.paceWireJugF == true) gstyle = "largeycButton";
			else gstyle = "largewycLabel";
		}
		// Picking jugular clears the femoral flag, so after any click exactly one route flag is
		// set; clicking the selected route again just reapplies the same flags.
		if (GUI.Button(new Rect(vect1.x - w/2f, vect1.y, w, glo.bs), glo.guiName[498], gstyle)) {
			glo.paceWireJugF = true;
			glo.paceWireFemF = false;
			// * Sound *
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource>().Play();
			// *********
			// Back to normal state (Line 88, Line 89)
			// Line 89 (Internal Jugular / Subclavian)
			glo.showJugular = true; glo.setJugularTR = true;
			glo.showSubclavian = true; glo.setSubclavianTR = true;
			// Line 88 (Femoral)
			glo.hideIliac = true;
			// *********
			// Tutorial
			if (glo.productTag == 17 || glo.tutoLevelId == 60) {
				// Slot 3*page+1 is page 8's slot 25 or page 46's slot 139.
				if (glo.tutoPageId == 8) glo.tutoTextActF[3*glo.tutoPageId+1] = true; // Internal Jugular
				else if (glo.tutoPageId == 46) glo.tutoTextActF[3*glo.tutoPageId+1] = true; // Internal Jugular
			}
		}
		// The femoral button repeats the same layout at the ivc marker, labelled with guiName 497.
		screenPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.ivc.transform.position);
		vect1 =  new Vector2(screenPos.x, Screen.height - screenPos.y);
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			if (glo.paceWireFemF == true) gstyle = "mdt12Button";
			else gstyle = "mdt11Button";
		} else {
			if (glo.paceWireFemF == true) gstyle = "largeycButton";
			else gstyle = "largewycLabel";
		}
		if (GUI.Button(new Rect(vect1.x - w/2f, vect1.y, w, glo.bs), glo.guiName[497], gstyle)) {
			// Picking femoral clears the jugular flag and swaps the visible vessel lines to iliac
			// only.
			glo.paceWireFemF = true;
			glo.paceWireJugF = false;
			// * Sound *
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource>().Play();
			// *********
			// Back to normal state (Line 88, Line 89)
			// Line 89 (Internal Jugular / Subclavian)
			glo.hideJugular = true;
			glo.hideSubclavian = true;
			// Line 88 (Femoral)
			glo.showIliac = true; glo.setIliacTR = true;
			// *********
			// Tutorial
			if (glo.productTag == 17 || glo.tutoLevelId == 60) {
				// The same slots as the jugular choice are set, so either route completes the
				// page's step.
				if (glo.tutoPageId == 8) glo.tutoTextActF[3*glo.tutoPageId+1] = true; // Femoral
				else if (glo.tutoPageId == 46) glo.tutoTextActF[3*glo.tutoPageId+1] = true; // Femoral
			}
		}		
	}
}
