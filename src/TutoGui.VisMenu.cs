/*
 * Draws the tutorial level's visibility menu with Unity's immediate-mode GUI, so it must run
 * inside an OnGUI pass for GUI.Button to draw and report clicks. It first places the camera panel
 * through camGUI, then a column of square toggle buttons whose icons mirror flags on glo. Each
 * click flips a glo flag, plays snd2 when turning on or snd3 when turning off if sounds are
 * enabled, and then either raises show/hide request flags on glo or calls a tutoA action. A
 * condition repeated throughout (productTag 17 or 18, or tutoLevelId 60 or 71) picks the alternate
 * icon set, ties CT to the ventricles button and leaves out the CT, coronary, vessels, skeleton,
 * phrenic and lungs rows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TutoGui : MonoBehaviour {

//	--------------------------------------------------------------------------
//	TUTO LEVEL MENU
//	--------------------------------------------------------------------------

	public void visMenu()
	{	
		// tmp is used twice: first as the position handed to camGUI, then as the top-left corner
		// of the current button row, with its y moved up one row at a time.
		Vector2 tmp;

		// iPhone models shift x right by one extra bsL. Example with bs=40, sp=5, bsL=60: other
		// devices get x = 120+15 = 135, iPhone gets 195.
		if (glo.devModel.Contains("iPhone")) {
			tmp = new Vector2 (3 * glo.bs + 3 * glo.sp + glo.bsL, glo.resY - 2 * glo.sp - glo.bsL - 3.5f * glo.bs - 3 * glo.sp);
		} else {
			tmp = new Vector2 (3 * glo.bs + 3 * glo.sp, glo.resY - 2 * glo.sp - glo.bsL - 3.5f * glo.bs - 3 * glo.sp);
		}
		// camGUI gets tmp before it is overwritten with the menu origin below.
		camGUI (tmp);	

		if (glo.devModel.Contains("iPhone")) {
			// The menu starts this far above the bottom, and later rows go up because GUI y grows
			// downward. Example with resY=1000, sp=5, bsL=60, bs=40: y = 1000-10-60-260-35 = 635,
			// and the next row is at 575.
			tmp = new Vector2 (2 * glo.sp + glo.bsL, glo.resY - 2 * glo.sp - glo.bsL - 6.5f * glo.bs - 7 * glo.sp);
		} else {
			tmp = new Vector2 (2 * glo.sp, glo.resY - 2 * glo.sp - glo.bsL - 6.5f * glo.bs - 7 * glo.sp);
		}

//		---------
		// AP icon

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			// The alternate set has three icon states: _g when off, and _b or _w when on, chosen
			// by brightF.
			if (glo.aVisF) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaAtriaIcon_b, glo.toolTipName [11]);
				} else {
					gcont = new GUIContent (melvariaAtriaIcon_w, glo.toolTipName [11]);
				}
			} else {
				gcont = new GUIContent (melvariaAtriaIcon_g, glo.toolTipName [11]);
			}
		} else if (glo.aVisF) {
			gcont = new GUIContent (atriaIcon, glo.toolTipName [11]);
		} else {
			gcont = new GUIContent (atriaIcon_off, glo.toolTipName [11]);
		}

		// GUI.Button returns true only in the pass where the click lands, so each toggle body runs
		// once per click.
		if(GUI.Button(new Rect(tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
		{
			// The flag is flipped first, and the branch below tests the new value.
			glo.aVisF = !glo.aVisF;

			if(glo.aVisF)
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();				
				// showAtria and hideAtria are request flags. This method only sets them and never
				// clears them.
				glo.showAtria = true;
			}
			else
			{
				if(glo.sounds)
					mark.snd3.GetComponent<AudioSource>().Play();
				glo.hideAtria = true;

				// In EP mode, hiding the atria also sends hide requests for the LA, RA and CS
				// ap/bap items and for Apar, so they do not stay on screen without their chamber.
				if(glo.guiEP)		// hide local APs, saves clicks
				{
					glo.hideLAap = true;
					glo.hideLAbap = true;
					glo.hideRAap = true;
					glo.hideRAbap = true;
					glo.hideCSap = true;
					glo.hideCSbap = true;

					glo.hideApar = true;
				}
			}
		}

		// atrial cross-section
		if (glo.aVisF) {
			// The two smaller side buttons are drawn only while the atria are visible. They sit on
			// the same row at 0.75*bsL size.
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaAtriaIcon_cs_b, glo.toolTipName [12]);
				} else {
					gcont = new GUIContent (melvariaAtriaIcon_cs_w, glo.toolTipName [12]);
				}
			} else {
				gcont = new GUIContent (atriaIcon_cs, glo.toolTipName [12]);
			}

			// With bsL=60 and sp=5, this button starts 65 px right of the main icon.
			if (GUI.Button(new Rect(tmp.x + glo.bsL + glo.sp, tmp.y, 0.75f * glo.bsL, 0.75f * glo.bsL), gcont, "rsqButton"))
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();
			
				// crossFA is flipped before actionCrossSectionA is called, so the action runs
				// after the new value is set.
				glo.crossFA = !glo.crossFA;
				tutoA.actionCrossSectionA();
			}
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaAtriaIcon_xr_b, glo.toolTipName [13]);
				} else {
					gcont = new GUIContent (melvariaAtriaIcon_xr_w, glo.toolTipName [13]);
				}
			} else {
				gcont = new GUIContent (atriaIcon_xr, glo.toolTipName [13]);
			}

			// With bsL=60 and sp=5, this button starts 60+45+10 = 115 px right of tmp.x, just past
			// the cross-section button.
			if (GUI.Button(new Rect(tmp.x + glo.bsL + 0.75f * glo.bsL + 2 * glo.sp, tmp.y, 0.75f * glo.bsL, 0.75f * glo.bsL), gcont, "rsqButton"))
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();
			
				// The mode cycles 0, 1, 2, 0: a value of 2 goes to 3 and wraps to 0 before
				// actionVisModeA runs.
				glo.visModeA++;
				if(glo.visModeA > 2)
					glo.visModeA = 0;
				tutoA.actionVisModeA();
			}
		}

//		---------
		// Ventricles icon

		tmp.y -= glo.bsL;
		// Ventricles row, one bsL above the atria row, with the same three-state icon logic.
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			if (glo.vVisF) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaVentIcon_b, glo.toolTipName [14]);
				} else {
					gcont = new GUIContent (melvariaVentIcon_w, glo.toolTipName [14]);
				}
			} else {
				gcont = new GUIContent (melvariaVentIcon_g, glo.toolTipName [14]);
			}
		} else if (glo.vVisF) {
			gcont = new GUIContent (ventriclesIcon, glo.toolTipName [14]);
		} else {
			gcont = new GUIContent (ventriclesIcon_off, glo.toolTipName [14]);
		}

		if(GUI.Button(new Rect(tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
		{
			glo.vVisF = !glo.vVisF;

			if(glo.vVisF)
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();
				
				glo.showVentricles = true;

				// The alternate set has no separate CT row, so showing the ventricles also sets
				// ctVisF and requests CT and EP display.
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
					glo.ctVisF = true;
					glo.showCT = true;
					glo.showEP = true;
				}
			}
			else
			{
				if(glo.sounds)
					mark.snd3.GetComponent<AudioSource>().Play();
				glo.hideVentricles = true;

				// Hiding the ventricles hides CT as well in the alternate set, so ctVisF stays
				// equal to vVisF there.
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
					glo.ctVisF = false;
					glo.hideCT = true;
				}

				if(glo.guiEP)		// hide local ventricular, saves clicks
				{
					glo.hideVap = true;
					glo.hideVbap = true;
					glo.hideVpar = true;
					// In EP mode the CT ap and par items are hidden here only in the alternate
					// set. In the standard set the CT button handles them.
					if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
						glo.hideCTap = true;
						glo.hideCTpar = true;
					}
				}
			}
		}

		// ventricular cross-section
		if (glo.vVisF) {
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaVentIcon_cs_b, glo.toolTipName [15]);
				} else {
					gcont = new GUIContent (melvariaVentIcon_cs_w, glo.toolTipName [15]);
				}
			} else {
				gcont = new GUIContent (ventriclesIcon_cs, glo.toolTipName [15]);
			}

			if (GUI.Button(new Rect(tmp.x + glo.bsL + glo.sp, tmp.y, 0.75f * glo.bsL, 0.75f * glo.bsL), gcont, "rsqButton"))
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();				

				glo.crossFV = !glo.crossFV;
				tutoA.actionCrossSectionV();
			}
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaVentIcon_xr_b, glo.toolTipName [16]);
				} else {
					gcont = new GUIContent (melvariaVentIcon_xr_w, glo.toolTipName [16]);
				}
			} else {
				gcont = new GUIContent (ventriclesIcon_xr, glo.toolTipName [16]);
			}

			if (GUI.Button(new Rect(tmp.x + glo.bsL + 0.75f * glo.bsL + 2 * glo.sp, tmp.y, 0.75f * glo.bsL, 0.75f * glo.bsL), gcont, "rsqButton"))
			{
				if(glo.sounds)
					mark.snd2.GetComponent<AudioSource>().Play();				
			
				glo.visModeV++;
				if(glo.visModeV > 2)
					glo.visModeV = 0;
				tutoA.actionVisModeV();
			}
		}

		// coronaries

		if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			// The CT, coronary and vessels rows exist only in the standard set. Each row moves
			// tmp.y up by bsL.
			tmp.y -= glo.bsL;

			if (glo.ctVisF)
				gcont = new GUIContent (ctIcon, glo.toolTipName [17]);
			else
				gcont = new GUIContent (ctIcon_off, glo.toolTipName [17]);

			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton")) {
				glo.ctVisF = !glo.ctVisF;

				if (glo.ctVisF) {
					if (glo.sounds)
						mark.snd2.GetComponent<AudioSource> ().Play ();

					glo.showCT = true;

					// EP display is requested with CT only when EP mode is on.
					if (glo.guiEP)
						glo.showEP = true;
				} else {
					if (glo.sounds)
						mark.snd3.GetComponent<AudioSource> ().Play ();
	
					glo.hideCT = true;

					if (glo.guiEP) {		// hide local APs, saves clicks
						glo.hideCTap = true;
						glo.hideCTpar = true;

						// Vap and Vbap are hidden here only when the ventricles are also hidden,
						// so they remain while the ventricles are shown.
						if (!glo.vVisF) {
							glo.hideVap = true;
							glo.hideVbap = true;
						}
					}
				}
			}
		

			tmp.y -= glo.bsL;

			if (glo.coronaryF)
				gcont = new GUIContent (coronariesIcon, glo.toolTipName [18]);
			else
				gcont = new GUIContent (coronariesIcon_off, glo.toolTipName [18]);

			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton")) {
				// Unlike the chamber rows, coronaries use no request flags: the flag is flipped
				// and actionCO is called directly.
				glo.coronaryF = !glo.coronaryF;

				if (glo.sounds) {
					if (glo.coronaryF)
						mark.snd2.GetComponent<AudioSource> ().Play ();
					else
						mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				tutoA.actionCO ();
			}

			tmp.y -= glo.bsL;

			if (glo.vesselsF)
				gcont = new GUIContent (vesselsIcon, glo.toolTipName [19]);
			else
				gcont = new GUIContent (vesselsIcon_off, glo.toolTipName [19]);

			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton")) {
				glo.vesselsF = !glo.vesselsF;

				if (glo.sounds) {
					if (glo.vesselsF)
						mark.snd2.GetComponent<AudioSource> ().Play ();
					else
						mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				tutoA.actionVessels ();

				// The same click also flips valvesF and calls actionValves. valvesF is flipped
				// rather than copied from vesselsF.
				glo.valvesF = !glo.valvesF;
				tutoA.actionValves ();
			}
		}

		// The torso row is drawn for every product. Its position depends on how many rows came
		// before it.
		tmp.y -= glo.bsL;

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			if (glo.torsoF) {
				if (glo.brightF) {
					gcont = new GUIContent (melvariaTorsoIcon_b, glo.toolTipName [20]);
				} else {
					gcont = new GUIContent (melvariaTorsoIcon_w, glo.toolTipName [20]);
				}
			} else {
				gcont = new GUIContent (melvariaTorsoIcon_g, glo.toolTipName [20]);
			}
		} else if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
			// productTag 4, 8 or 9 use the torsoDogIcon pair instead of the standard torso icons.
			if (glo.torsoF)
				gcont = new GUIContent (torsoDogIcon, glo.toolTipName [20]);
			else
				gcont = new GUIContent (torsoDogIcon_off, glo.toolTipName [20]);
		} else {
			if (glo.torsoF)
				gcont = new GUIContent (torsoIcon, glo.toolTipName [20]);
			else
				gcont = new GUIContent (torsoIcon_off, glo.toolTipName [20]);
		}

		if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton")) {
			glo.torsoF = !glo.torsoF;

			if (glo.torsoF) {
				if (glo.sounds)
					mark.snd2.GetComponent<AudioSource> ().Play ();
	
				glo.showTorso = true;

				// Turning the torso on leaves exactly one camL flag true, then applies it through
				// setAPview(true). For tags 4, 8 and 9 the choice is camL7f or camL7bf; otherwise
				// it is camL3f or camL3bf, chosen by tutoSingleECGF.
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					if (glo.tutoSingleECGF) {
						glo.camL7f = true;
						glo.camL7bf = false;
					} else {
						glo.camL7f = false;
						glo.camL7bf = true;
					}
					glo.camL00f = false;
					glo.camL0f = false;
					glo.camL1f = false;
					glo.camL2f = false;
					glo.camL3f = false;
					glo.camL3bf = false;
					camCtrl.setAPview (true);
				} else {
					if (glo.tutoSingleECGF) {
						glo.camL3f = true;		// single ECG layout 1:3
						glo.camL3bf = false;
					} else {
						glo.camL3f = false;		// dual ECG layout 1:2
						glo.camL3bf = true;
					}
					glo.camL00f = false;
					glo.camL0f = false;
					glo.camL1f = false;
					glo.camL2f = false;
					glo.camL7f = false;
					glo.camL7bf = false;
					camCtrl.setAPview (true);
				}
			}
			else
			{
				if(glo.sounds)
					mark.snd3.GetComponent<AudioSource>().Play();
				
				glo.hideTorso = true;

				// Turning the torso off changes the camera layout only when bones and lead are
				// also off. It then falls back to camL0f, except in EP mode with a single ECG,
				// where every layout flag set here ends false.
				if(!glo.bonesF && !glo.leadF)
				{
					glo.camL3f = false;
					glo.camL3bf = false;
					glo.camL7f = false;
					glo.camL7bf = false;
					if(glo.guiEP && glo.tutoSingleECGF)
						glo.camL0f = false;		// don't switch to Ann, since she was "disabled" in SensorEditor
					else
						glo.camL0f = true;
					camCtrl.setAPview(true);
				}
			}
		}

		if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
			tmp.y -= glo.bsL;
		
			if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
				gcont = new GUIContent (skeletonIcon_g);						// clicks have no function
			else if (glo.bonesF)
				gcont = new GUIContent (skeletonIcon, glo.toolTipName [21]);				// color
			else
				gcont = new GUIContent (skeletonIcon_off, glo.toolTipName [21]);			// no color

			// For tags 4, 8 and 9 the button is still drawn because GUI.Button is evaluated first,
			// but the tag test makes the click a no-op, and the icon has no tooltip.
			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton") && glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9) {
				glo.bonesF = !glo.bonesF;

				if (glo.bonesF) {
					if (glo.sounds)
						mark.snd2.GetComponent<AudioSource> ().Play ();
			
					glo.showBones = true;

					// Bones on selects the same 1:3 or 1:2 layout as torso on in the standard
					// branch.
					if (glo.tutoSingleECGF) {
						glo.camL3f = true;		// single ECG layout 1:3
						glo.camL3bf = false;
					} else {
						glo.camL3f = false;		// dual ECG layout 1:2
						glo.camL3bf = true;
					}
					glo.camL00f = false;
					glo.camL0f = false;
					glo.camL1f = false;
					glo.camL2f = false;
					glo.camL7f = false;
					glo.camL7bf = false;
					camCtrl.setAPview (true);
				} else {
					if (glo.sounds)
						mark.snd3.GetComponent<AudioSource> ().Play ();
			
					glo.hideBones = true;

					if (!glo.torsoF && !glo.leadF)	// don't change 12-View if case view was chosen (T or B active)
					{
						glo.camL3f = false;
						glo.camL3bf = false;
						glo.camL7f = false;
						glo.camL7bf = false;
						// Unlike torso off, bones off clears camL0f whenever EP mode is on,
						// whether or not a single ECG is used.
						if (glo.guiEP)
							glo.camL0f = false;		// don't switch to Ann, since she was disabled in SensorEditor
						else
							glo.camL0f = true;
						camCtrl.setAPview (true);
					}
				}
			}

			tmp.y -= glo.bsL;

			if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
				gcont = new GUIContent (phrenicIcon_g);							// clicks have no function
			else if (glo.phrenicF)
				gcont = new GUIContent (phrenicIcon, glo.toolTipName [22]);				// color
			else
				gcont = new GUIContent (phrenicIcon_off, glo.toolTipName [22]);			// no color

			// Same no-op guard for tags 4, 8 and 9 as the skeleton row.
			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton") && glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9) {
				glo.phrenicF = !glo.phrenicF;

				if (glo.sounds) {
					if (glo.phrenicF)
						mark.snd2.GetComponent<AudioSource> ().Play ();
					else
						mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				// actionPhrenic runs after the flag flip, and the sound plays before it.
				tutoA.actionPhrenic ();
			}

			tmp.y -= glo.bsL;

			if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
				gcont = new GUIContent (lungsIcon_g);							// clicks have no function
			else if (glo.lungsF)
				gcont = new GUIContent (lungsIcon, glo.toolTipName [23]);				// color
			else
				gcont = new GUIContent (lungsIcon_off, glo.toolTipName [23]);			// no color

			if (GUI.Button (new Rect (tmp.x, tmp.y, glo.bsL, glo.bsL), gcont, "rsqButton") && glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9) {
				glo.lungsF = !glo.lungsF;

				if (glo.sounds) {
					if (glo.lungsF)
						mark.snd2.GetComponent<AudioSource> ().Play ();
					else
						mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				// Lungs use request flags, like torso and bones, rather than a tutoA action.
				if (glo.lungsF)
					glo.showLungs = true;
				else
					glo.hideLungs = true;
			}
		}

	}	// visMenu

}	// class TutoGui
