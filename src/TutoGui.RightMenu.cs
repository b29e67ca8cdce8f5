/*
 * Draws part of the tutorial screen's immediate-mode GUI: a language picker, a list of link
 * buttons that open URLs, the fullscreen and dual-screen toggles, and white boxes that fill space
 * around the ECG area. GUI.Button only works inside OnGUI, so these methods must run from there,
 * once per GUI event. They read and write the shared glo state. A click mostly sets flags, such as
 * languageId with the init flags or resetScreen, and other code acts on those flags later. Each
 * layout keeps a running point p and moves it down or sideways after every control it draws.
 */
using UnityEngine;
using Vectrosity;

public partial class TutoGui : MonoBehaviour {

	/// <summary>
	/// Draws a background box at (dx, dy) using glo.languageMenuRect's size, then stacks one button
	/// per language code downward. productTag and tutoLevelId decide which codes appear. For
	/// example, productTag 17 gives en, fr, it, es in that order, and productTag 18 with other
	/// level ids gives only en. Every branch makes the same state change, so a new language must
	/// copy the whole block.
	/// </summary>
	void languageMenu(float dx, float dy) {
		Vector2 bs = new Vector2 (glo.languageMenuRect.width, glo.titleSize);
		Vector2 p = new Vector2 (dx, dy);		

		gstyle = "invlButton";
		GUI.Box (new Rect (p.x, p.y, glo.languageMenuRect.width, glo.languageMenuRect.height), "", gstyle);

		Rect r0 = new Rect (p.x, p.y, bs.x, bs.y);
		gcont = new GUIContent ("en");
		// GUI.Button is evaluated before the languageId test, so the button is always drawn.
		// Clicking the language that is already active changes nothing.
		if (GUI.Button (r0, gcont, "ysqButton") && glo.languageId != 0) {
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			// Clearing the four init flags and raising the two change flags is what makes other
			// code rebuild texts for the new languageId. Closing both menus hides this picker on
			// the next frame.
			glo.languageId = 0;
			glo.initTipF = false;
			glo.initGUIF = false;
			glo.initTextF = false;
			glo.initMCQF = false;
			glo.updateAfterLanguageF = true;
				
			glo.changeLanguageF = true;
			glo.languageMenuF = false;
			glo.mainMenuF = false;
		}
		// p.y only advances when a button is drawn, so hidden languages leave no gaps.
		p.y += bs.y + glo.sp;

		if (glo.productTag == 17 || glo.tutoLevelId == 60){
			Rect r1 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("fr");
			if (GUI.Button (r1, gcont, "ysqButton") && glo.languageId != 1) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =1;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
			p.y += bs.y + glo.sp;
		}

		if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71){
			Rect r2 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("de");
			if (GUI.Button (r2, gcont, "ysqButton") && glo.languageId != 2) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =2;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
			p.y += bs.y + glo.sp;
		}

		if (glo.productTag == 17 || glo.tutoLevelId == 60){
			Rect r3 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("it");
			if (GUI.Button (r3, gcont, "ysqButton") && glo.languageId != 3) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =3;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
			p.y += bs.y + glo.sp;
	}

		if (glo.productTag != 18 && glo.tutoLevelId != 71){
			Rect r4 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("es");
			if (GUI.Button (r4, gcont, "ysqButton") && glo.languageId != 4) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =4;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
			p.y += bs.y + glo.sp;
		}

		if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71){
			Rect r5 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("el");
			if (GUI.Button (r5, gcont, "ysqButton") && glo.languageId != 5) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =5;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
			p.y += bs.y + glo.sp;
		}

		// zh is the last row, so nothing advances p.y after it.
		if (glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71){
			Rect r6 = new Rect (p.x, p.y, bs.x, bs.y);
			gcont = new GUIContent ("zh");
			if (GUI.Button (r6, gcont, "ysqButton") && glo.languageId != 6) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				glo.languageId =6;
				glo.initTipF = false;
				glo.initGUIF = false;
				glo.initTextF = false;
				glo.initMCQF = false;
				glo.updateAfterLanguageF = true;
				
				glo.changeLanguageF = true;
				glo.languageMenuF = false;
				glo.mainMenuF = false;
			}
		}
	}

	/// <summary>
	/// Builds up to seven link buttons. Strings come in pairs from glo.guiName: each even-numbered
	/// s is a button label and the next one is the URL that Application.OpenURL opens.
	/// </summary>
	void medInfoMenu (float dy) {

		string s0 = "";
		string s1 = "";
		string s2 = "";
		string s3 = "";
		string s4 = "";
		string s5 = "";
		string s6 = "";
		string s7 = "";
		string s8 = "";
		string s9 = "";
		string s10 = "";
		string s11 = "";
		string s12 = "";
		string s13 = "";

		// bs and p read glo.medInfoMenuRect before the branches below replace it. Buttons
		// therefore use the width stored on the previous call, and a changed width shows one frame
		// later.
		Vector2 bs = new Vector2 (glo.medInfoMenuRect.width, 1.2f * glo.bs);

		Vector2 p = new Vector2 (glo.medInfoMenuRect.x, dy);

		// This style only applies to the background box. The buttons below switch to ylButton.
		if (glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 
		    || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "invlButton";
		} else if (glo.guiEPp == true) {
			gstyle = "sjmop2Box";
		} else {
			gstyle = "sjmop2Box";
		}
		
			// These branches choose the string set and size the background box. When no branch
			// matches, the strings keep their initial values and no box is drawn.
			if (glo.productTag == 11 || glo.tutoLevelId == 22) {
				s0 = glo.guiName[457];
				s1 = glo.guiName[458];
				s2 = glo.guiName[459];
				s3 = glo.guiName[460];
				s4 = glo.guiName[461];
				s5 = glo.guiName[462];
				s6 = glo.guiName[463];
				s7 = glo.guiName[464];

				glo.medInfoMenuRect = new Rect (p.x, p.y, 38 * glo.bs, 6 * glo.bs);
				GUI.Box (glo.medInfoMenuRect, "", gstyle);
				
			} else if (glo.productTag == 16 || glo.tutoLevelId == 57 || glo.productTag == 17 || glo.tutoLevelId == 60 
			           || glo.productTag == 18 || glo.tutoLevelId == 71) {
				s0 = glo.guiName[465];
				s1 = glo.guiName[466];
				s2 = glo.guiName[467];
				s3 = glo.guiName[468];
				s4 = glo.guiName[469];
				s5 = glo.guiName[470];
				s6 = glo.guiName[471];
				s7 = glo.guiName[472];
				s8 = glo.guiName[473];
				s9 = glo.guiName[474];
				s10 = glo.guiName[475];
				s11 = glo.guiName[476];
				s12 = glo.guiName[477];
				s13 = glo.guiName[478];

				glo.medInfoMenuRect = new Rect (p.x, p.y, 30 * glo.bs, 9.6f * glo.bs);
				GUI.Box (glo.medInfoMenuRect, "", gstyle);

			} else if (glo.tutoLevelId == 2) {
				s0 = glo.guiName[451];
				s1 = glo.guiName[452];
				s2 = glo.guiName[453];
				s3 = glo.guiName[454];
				s4 = glo.guiName[455];
				s5 = glo.guiName[456];
			
				glo.medInfoMenuRect = new Rect (p.x, p.y, 25 * glo.bs, 4.8f * glo.bs);
				GUI.Box (glo.medInfoMenuRect, "", gstyle);
				
			}
		
		
		// Button rows are bs.y (1.2 * glo.bs) tall and stacked with no spacing. Each click leaves
		// app fullscreen first, clearing fullScreenAppF and raising both resetScreen flags, then
		// opens the URL and closes both menus.
		Rect r1 = new Rect (p.x, p.y, bs.x, bs.y);
		gstyle = "ylButton";
		if (GUI.Button (r1, new GUIContent (s0), gstyle)) {
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			if (glo.fullScreenAppF == true) {
				glo.fullScreenAppF = false;
				glo.resetScreen = true;
				glo.resetScreen2 = true;
			}
			Application.OpenURL (s1);
			glo.mainMenuF = false;
			glo.medInfoMenuF = false;
		}		
		p.y += bs.y;
		
		Rect r2 = new Rect (p.x, p.y, bs.x, bs.y);
		gstyle = "ylButton";
		if (GUI.Button (r2, new GUIContent (s2), gstyle)) {
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			if (glo.fullScreenAppF == true) {
				glo.fullScreenAppF = false;
				glo.resetScreen = true;
				glo.resetScreen2 = true;
			}
			Application.OpenURL (s3);
			glo.mainMenuF = false;
			glo.medInfoMenuF = false;
		}
		p.y += bs.y;
	
		Rect r3 = new Rect (p.x, p.y, bs.x, bs.y);
		gstyle = "ylButton";
		if (GUI.Button (r3, new GUIContent (s4), gstyle)) {
			if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			if (glo.fullScreenAppF == true) {
				glo.fullScreenAppF = false;
				glo.resetScreen = true;
				glo.resetScreen2 = true;
			}
			Application.OpenURL (s5);
			glo.mainMenuF = false;
			glo.medInfoMenuF = false;
		}
		p.y += bs.y;
		
		// The fourth row depends on its own condition, not on the branch that chose the strings,
		// and pathoId 14 also enables it.
		if (glo.pathoId == 14 || glo.tutoLevelId == 22 || glo.tutoLevelId == 57 || glo.productTag == 11 
		    || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18
		    || glo.tutoLevelId == 71) {
			Rect r4 = new Rect (p.x, p.y, bs.x, bs.y);
			gstyle = "ylButton";
			if (GUI.Button (r4, new GUIContent (s6), gstyle)) {
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
				if (glo.fullScreenAppF == true) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true;
				}
				Application.OpenURL (s7);
				glo.mainMenuF = false;
				glo.medInfoMenuF = false;
			}
			p.y += bs.y;
			
			// Rows five to seven use s8 to s13, which only the fourteen-string branch fills.
			if (glo.tutoLevelId == 57 || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 
			    || glo.productTag == 18 || glo.tutoLevelId == 71) {
				Rect r5 = new Rect (p.x, p.y, bs.x, bs.y);
				gstyle = "ylButton";
				if (GUI.Button (r5, new GUIContent (s8), gstyle)) {
					if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
					if (glo.fullScreenAppF == true) {
						glo.fullScreenAppF = false;
						glo.resetScreen = true;
						glo.resetScreen2 = true;
					}
					Application.OpenURL (s9);
					glo.mainMenuF = false;
					glo.medInfoMenuF = false;
				}
				p.y += bs.y;
				
				Rect r6 = new Rect (p.x, p.y, bs.x, bs.y);
				gstyle = "ylButton";
				if (GUI.Button (r6, new GUIContent (s10), gstyle)) {
					if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
					if (glo.fullScreenAppF == true) {
						glo.fullScreenAppF = false;
						glo.resetScreen = true;
						glo.resetScreen2 = true;
					}
					Application.OpenURL (s11);
					glo.mainMenuF = false;
					glo.medInfoMenuF = false;
				}
				p.y += bs.y;
				
				Rect r7 = new Rect (p.x, p.y, bs.x, bs.y);
				gstyle = "ylButton";
				if (GUI.Button (r7, new GUIContent (s12), gstyle)) {
					if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
					if (glo.fullScreenAppF == true) {
						glo.fullScreenAppF = false;
						glo.resetScreen = true;
						glo.resetScreen2 = true;
					}
					Application.OpenURL (s13);
					glo.mainMenuF = false;
					glo.medInfoMenuF = false;
				}
			}
		}
	}
// end of menu -----------------------------------------------------

	// GUI RIGHT MENU
	public void rightMenuGUI(){

		// The toggles start from an anchor. With guiEPp they begin at x = 5*sp + 5*titleSize and
		// run rightward; otherwise they begin at resX - 2*titleSize - sp and run leftward.
		// Example: resX 1000, titleSize 30, sp 5 puts fullscreen at x 935 and the double-width
		// dual-screen button at 870, leaving an sp gap.
		Vector2 p;
		
		if (glo.guiEPp == true) {
			p = new Vector2 ((5 * glo.sp + 5 * glo.titleSize) ,glo.sp);
		} else {
			p = new Vector2 ((glo.resX - 2*glo.titleSize - glo.sp), glo.sp);
		}

		// toggle Fullscreen
		if (glo.blockGUIF == true || glo.ecgTestShowF == true || glo.dualScreenF == true) {
			// While GUI is blocked, an ECG test is showing or dual screen is on, a grey icon with
			// no tooltip is drawn and a click does nothing. Together with the matching test below,
			// this stops fullscreen and dual screen from being switched on together from this
			// menu.
			gcont = new GUIContent (fsIcon_g);
			if (GUI.Button (new Rect (p.x, p.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
			}
		} else if (glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4) {
			// Products other than 1, 2, 12 and 4 get a grey icon whose click only raises
			// purchaseNoticePROF.
			gcont = new GUIContent (fsIcon_g, glo.toolTipName[74]);
			if (GUI.Button (new Rect (p.x, p.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				glo.purchaseNoticePROF = true;
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			}
		} else {
			// The icon is picked from the theme (brightF) and the current fullscreen state, giving
			// four variants.
			if (glo.brightF == false) {
				if (glo.fullScreenAppF == false) {
					gcont = new GUIContent (fsIcon_o, glo.toolTipName[74]);
				} else {
					gcont = new GUIContent (fsIcon_c, glo.toolTipName[74]);
				}
			} else {
				if (glo.fullScreenAppF == false) {
					gcont = new GUIContent (fsIcon_ob, glo.toolTipName[74]);
				} else {
					gcont = new GUIContent (fsIcon_cb, glo.toolTipName[74]);
				}
			}
			if (GUI.Button (new Rect (p.x, p.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				// Entering plays snd2 and leaving plays snd3. Both resetScreen flags are raised
				// for code that rebuilds the layout.
				glo.fullScreenAppF = !glo.fullScreenAppF;
				if (glo.sounds == true) {
					if (glo.fullScreenAppF == true) {
						mark.snd2.GetComponent<AudioSource> ().Play ();
					} else {
						mark.snd3.GetComponent<AudioSource> ().Play ();
					}
				}
				glo.resetScreen = true;
				glo.resetScreen2 = true;

				// Toggling ends a pause: the paper restarts, scroll lines hide, and an active
				// caliper is cleared through tutoA.actionCaliper(true).
				if (glo.pauseS == true) { // pause off if Fullscreen
					glo.pauseS = false;
					glo.ecgPaperF = true;
					glo.hideScrollLines = true;
					if (glo.caliperF == true) {
						glo.caliperF = false;
						tutoA.actionCaliper (true);
					}
				}

				camCtrl.setAPview (true);
			}				
		}
			
		// toggle Dual Screen
		if (glo.guiEPp == true) {
			// The dual-screen button is 2*titleSize wide, so the leftward layout steps back by its
			// full width plus sp. The rightward layout steps past the one-square fullscreen
			// button.
			p.x += glo.titleSize + glo.sp;
		} else {
			p.x -= 2*glo.titleSize + glo.sp;
		}
		if (glo.blockGUIF == true || glo.ecgTestShowF == true || glo.fullScreenAppF == true) {
			gcont = new GUIContent (dualScreenIcon_g);
			GUI.Button (new Rect (p.x, p.y, 2*glo.titleSize, glo.titleSize), gcont, "rsqButton");
			
		} else if (glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4) {
			gcont = new GUIContent (dualScreenIcon_g, glo.toolTipName[75]);
			if (GUI.Button (new Rect (p.x, p.y, 2*glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				glo.purchaseNoticePROF = true;
				if (glo.sounds == true) mark.snd2.GetComponent<AudioSource> ().Play ();
			}
		} else {
			if (glo.dualScreenF == false) {
				gcont = new GUIContent (dualScreenIcon, glo.toolTipName[75]);
			} else {
				gcont = new GUIContent (dualScreenIcon_on, glo.toolTipName[75]);
			}
			if (GUI.Button (new Rect (p.x, p.y, 2*glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				glo.dualScreenF = !glo.dualScreenF;
				if (glo.sounds == true) {
					if (glo.dualScreenF == true) {
						mark.snd2.GetComponent<AudioSource> ().Play ();
					} else {
						mark.snd3.GetComponent<AudioSource> ().Play ();
					}
				}
				if (glo.pauseS == true) { // pause off if Dual Screen
					glo.pauseS = false;
					glo.ecgPaperF = true;
					glo.hideScrollLines = true;
					if (glo.caliperF == true) {
						glo.caliperF = false;
						tutoA.actionCaliper (true);
					}
				}
				// The camera shift flags change only when tutoTextF is false. Turning dual screen
				// on shifts right, and turning it off clears both shifts.
				if (glo.dualScreenF == true) {
					if (glo.tutoTextF == false) {
						glo.camShiftL = false;
						glo.camShiftR = true;
					}
				} else {
					if (glo.tutoTextF == false) {
						glo.camShiftL = false;
						glo.camShiftR = false;
					}
				}

				// At most one tutorial action runs: the 12-lead ECG one if tuto12ECGF is set,
				// otherwise the EGM one if tuto13EGMF is set. It runs before the AP view reset and
				// the screen reset flags.
				if (glo.tuto12ECGF == true) {
					tutoA.actionTuto12ECG();
				} else if (glo.tuto13EGMF == true) {
					tutoA.actionEGM();
				}
				
				camCtrl.setAPview (true);
				
				glo.resetScreen = true;
				glo.resetScreen2 = true;
			}			
		}
	}

	/// <summary>
	/// Paints wBox rectangles over the space the ECG image leaves empty. In fullscreen the boxes go
	/// at the sides and below; in windowed mode they go above and below the ECG inside the EP area.
	/// </summary>
	public void ecgWhiteBoxes () {
		// ECG WHITE BOXES
		// FULLSCREEN
		float a;
		float b;
		if (glo.fullScreenECGF == true) {
			if (glo.resECGX < glo.resX - 2*glo.sp) {
				// Side boxes split the spare width evenly. Example: resX 1000, sp 5, resECGX 800
				// gives a = 95, with boxes at x 6 and 900, both resECGY tall and starting under
				// the title row.
				a = (glo.resX - glo.resECGX - 2 * glo.sp) / 2f;
				b = glo.resECGY;
				GUI.Box (new Rect (glo.sp + 1, glo.titleSize + 2 * glo.sp, a, b), "", "wBox");
				GUI.Box (new Rect (glo.resX - glo.sp - a, glo.titleSize + 2 * glo.sp, a, b), "", "wBox");
			} 
			// Bottom strip. Example: resY 700, titleSize 30, sp 5, resECGY 500 gives b = 155,
			// starting at y 540 and spanning resX - 2*sp.
			if (glo.resECGY < glo.resY - glo.titleSize - 3 * glo.sp) {
				a = glo.resX - 2 * glo.sp;
				b = glo.resY - glo.titleSize - 3 * glo.sp - glo.resECGY;
				GUI.Box (new Rect (glo.sp, glo.titleSize + 2 * glo.sp + glo.resECGY, a, b), "", "wBox");
			}
			// WINDOW	
		} else {										
			// Each box is half the height difference, so the ECG sits centred vertically. Example:
			// resEPY 600, resECGY 400 gives b = 100, with the second box at offset 499; the -1
			// overlaps the ECG edge by one pixel. Both boxes are right-aligned at resX - 1.5*sp -
			// resECGX.
			if (glo.resEPY > glo.resECGY) {
				a = glo.resECGX;
				b = (glo.resEPY - glo.resECGY) / 2f;
				GUI.Box (new Rect (glo.resX - 1.5f * glo.sp - glo.resECGX, glo.titleSize + 2 * glo.sp, a, b), "", "wBox");
				GUI.Box (new Rect (glo.resX - 1.5f*glo.sp - glo.resECGX, glo.titleSize + 2 * glo.sp + glo.resECGY + b - 1, a, b), "", "wBox");
			}
		}
	}	


}
