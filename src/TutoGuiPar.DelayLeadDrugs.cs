/*
 * Draws and handles Unity immediate-mode GUI controls for a tutorial screen: pacing-delay
 * steppers, a lead-position toggle, a vector selector, phrenic and stroke toggles, reset buttons
 * for four drugs, and defibrillator sync, charge and shock buttons. Unity calls these methods on
 * every GUI pass; each GUI.Button call both draws its control and returns true only on the pass
 * that registers the click. Many controls share one gate: with glo.blockGUIF set they draw but do
 * nothing, productTag 3 or 15 raises purchaseNoticeF, productTag 5 raises purchaseNoticePACF, and
 * any other product performs the action. Every bit of state lives in glo fields shared with other
 * code, so the drug methods rely on an order: a store*Params call snapshots the baseline, admin*
 * shifts values from it, and reset* writes the snapshot back. After each change, the matching cla
 * clamp runs before the ini rest-baseline recalculation, and an update flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TutoGuiPar : MonoBehaviour {

	/// <summary>
	/// Draws one row of four controls for delay index i: label, minus, value, plus. Nothing is
	/// drawn when i is -1 or less. f chooses whether the starting value and limits come from paPD
	/// or paSD. With bs = 40, fs = 420, so the minus button sits at x+420, the 80-wide value at
	/// x+460, and the plus button at x+540.
	/// </summary>
	void PADelay(int i, int j, int k, int l, Vector2 dvv, bool f, bool mppf){
		// Each click on minus or plus moves the delay by 5 ms.
		int inc = 5;
		int pad;
		int padmax;
		int padmin;
		string tStr;
		float fs;

		fs = glo.bs*10.5f;
		if (i>-1){
			// Label
			if (f){
				tStr = glo.guiName[169]+" (ms)";
				pad = glo.paPD[i];
				padmin = glo.paPDmin;
				padmax = glo.paPDmax;
			} else {
				tStr = glo.guiName[168]+" (ms)";
				pad = glo.paSD[i];
				padmin = glo.paSDmin;
				padmax = glo.paSDmax;
			}
			// The empty button body makes the control look like a label while blocked; clicks are
			// ignored.
			if (glo.blockGUIF){
				gstyle = "largeigLabel";
				if (GUI.Button (new Rect (dvv.x,dvv.y,fs,glo.bs), tStr, gstyle)) { }
			} else if (glo.productTag==3 || glo.productTag==15){
				gstyle = "largeigLabel";
				if (GUI.Button (new Rect (dvv.x,dvv.y,fs,glo.bs), tStr, gstyle)) { 
					glo.purchaseNoticeF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else if (glo.productTag==5){
				gstyle = "largeigLabel";
				if (GUI.Button (new Rect (dvv.x,dvv.y,fs,glo.bs), tStr, gstyle)) { 
					glo.purchaseNoticePACF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else {
				// mppf changes only the styles in this row, not the behaviour.
				if (mppf){
					gstyle = "lorritraButton1";
				} else {
					gstyle = "largewyLabel2";
				}
				if (GUI.Button (new Rect (dvv.x,dvv.y,fs,glo.bs), tStr, gstyle)) {
					// Clicking the label replaces pad with pac.calcPAdelay(i). This result is not
					// clamped to padmin..padmax here, but it is still saved below.
					pad = pac.calcPAdelay(i);
					if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
				}
			}
			// PAdelay_minus
			if (mppf){
				gcont = new GUIContent(minusIcon);
			} else {
				gcont = new GUIContent(minusIcon);
			}
			if (glo.blockGUIF){
				if (GUI.Button (new Rect (dvv.x+fs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) { }
			} else if (glo.productTag==3 || glo.productTag==15){
				if (GUI.Button (new Rect (dvv.x+fs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) { 
					glo.purchaseNoticeF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else if (glo.productTag==5){
				if (GUI.Button (new Rect (dvv.x+fs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) { 
					glo.purchaseNoticePACF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else {
				if (GUI.Button (new Rect (dvv.x+fs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) { 
					pad = pad - inc;
					// Clamps at the lower limit. For example, if pad is padmin+3, one minus click
					// gives padmin-2, which becomes padmin.
					if (pad < padmin) { pad = padmin; }
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			}
			// Delay_count
			tStr = pad.ToString ();
			if (mppf){
				gstyle = "sjmwcLabel";
			} else {
				gstyle = "largeycLabel";
			}
			GUI.Label(new Rect(dvv.x+fs+glo.bs,dvv.y, 2*glo.bs, glo.bs), tStr, gstyle);
			// PAdelay_plus
			if (mppf){
				gcont = new GUIContent(plusIcon);
			} else {
				gcont = new GUIContent(plusIcon);
			}
			if (glo.blockGUIF){
				if (GUI.Button (new Rect (dvv.x + fs + 3*glo.bs, dvv.y, glo.bs, glo.bs), 
					gcont, "rsqButton")) { }
			} else if (glo.productTag==3 || glo.productTag==15){
				if (GUI.Button (new Rect (dvv.x + fs + 3*glo.bs, dvv.y, glo.bs, glo.bs), 
					gcont, "rsqButton")) { 
					glo.purchaseNoticeF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else if (glo.productTag==5){
				if (GUI.Button (new Rect (dvv.x + fs + 3*glo.bs, dvv.y, glo.bs, glo.bs), 
					gcont, "rsqButton")) { 
					glo.purchaseNoticePACF = true;
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			} else {
				if (GUI.Button (new Rect (dvv.x + fs + 3*glo.bs, dvv.y, glo.bs, glo.bs), 
					gcont, "rsqButton")) { 
					pad = pad + inc;
					if (pad > padmax) { pad = padmax; }
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				}
			}
			// save adjusted delay
			glo.paPD[i] = pad;
			glo.paSD[i] = pad;
			if (j>-1){
				glo.paPD[j] = pad;
				glo.paSD[j] = pad;
			}
			if (k>-1){
				glo.paPD[k] = pad;
				glo.paSD[k] = pad;
			}
			if (l>-1){
				glo.paPD[l] = pad;
				glo.paSD[l] = pad;
			}
		}
	}
		
	/// <summary>
	/// The label shows guiName[252] while paLVLATPOSTF is set and guiName[251] otherwise. A click
	/// flips the flag, raises the show/hide request flags for the matching view, and moves the
	/// camera to the LAO view when the flag turns on or the AP view when it turns off.
	/// </summary>
	void PALVlead(Vector2 dvv){
		string tStr;

		if (glo.paLVLATPOSTF){
			tStr = glo.guiName[252];
		} else {
			tStr = glo.guiName[251];
		}
		gcont = new GUIContent(tStr, glo.toolTipName[102]);
		if (glo.blockGUIF){
			gstyle = "largeigLabel";
			// This branch passes tStr instead of gcont, so no tooltip appears here.
			GUI.Button (new Rect(dvv.x,dvv.y,7*glo.bs,glo.bs), tStr, gstyle);
		} else if (glo.productTag==3 || glo.productTag==15){
			gstyle = "largeigLabel";
			if (GUI.Button (new Rect(dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else if (glo.productTag==5){
			gstyle = "largeigLabel";
			if (GUI.Button (new Rect(dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticePACF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else {
			gstyle = "largewyLabel2";
			if (GUI.Button ( new Rect(dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)) {
				glo.paLVLATPOSTF = !glo.paLVLATPOSTF;
				if (glo.paLVLATPOSTF){
					glo.showPMW3post = true;
					glo.hidePMW3lat = true;
					// Level 55 switches paId[3] to the matching dist1 id. Level 56 instead
					// recomputes the vectors through pac.actionQVect.
					if (glo.tutoLevelId==55){
						glo.paId[3] = glo.paIdLVPOSTdist1;
					} else if (glo.tutoLevelId==56){
						pac.actionQVect(glo.paFFpac,false);
					}
					camCtrl.setLAOview(true);
				} else {
					glo.showPMW3lat = true;
					glo.hidePMW3post = true;
					if (glo.tutoLevelId==55){
						glo.paId[3] = glo.paIdLVLATdist1;
					} else if (glo.tutoLevelId==56){
						pac.actionQVect(glo.paFFpac,false);
					}
					camCtrl.setAPview(true);
				}
				// On level 56, paFFpac decides whether the pacing vectors are requested shown or
				// hidden.
				if (glo.tutoLevelId==56){
					if (glo.paFFpac){
						glo.showPacingVectors = true;
					} else {
						glo.hidePacingVectors = true;
					}
				}
				// As in the other toggles, snd2 plays when the flag turns on and snd3 when it
				// turns off.
				if (glo.sounds){
					if (glo.paLVLATPOSTF){
						mark.snd2.GetComponent<AudioSource>().Play();
					} else {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
			}
		}
	}

	/// <summary>
	/// Each active click moves paQcathode1 one step around 0..3 and maps it to paQvectId 9, 7, 4 or
	/// 0, then recomputes through pac.actionQVect. For example, 3 becomes 4, wraps to 0, and sets
	/// id 9.
	/// </summary>
	void setPAID(Vector2 dvv){
		if (glo.blockGUIF){
			gstyle = "largeigLabel";
			GUI.Button (new Rect (dvv.x,dvv.y,6.5f*glo.bs,glo.bs), glo.paQvectLabel, gstyle);
		} else if (glo.productTag==3 || glo.productTag==15){
			gstyle = "largeigLabel";
			gcont = new GUIContent (glo.paQvectLabel, glo.toolTipName[103]);
			if (GUI.Button (new Rect (dvv.x,dvv.y,6.5f*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else if (glo.productTag==5){
			gstyle = "largeigLabel";
			gcont = new GUIContent (glo.paQvectLabel, glo.toolTipName[103]);
			if (GUI.Button (new Rect (dvv.x,dvv.y,6.5f*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticePACF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else {
			gstyle = "largewyLabel2";
			gcont = new GUIContent (glo.paQvectLabel, glo.toolTipName[103]);
			if (GUI.Button (new Rect(dvv.x,dvv.y,6.5f*glo.bs,glo.bs),gcont, gstyle)) {
				glo.paQcathode1++;
				if (glo.paQcathode1>3) { glo.paQcathode1 = 0; }
				// A starting value below -1 still falls below 0 after the increment. No case then
				// matches, and paQvectId stays as it was.
				switch (glo.paQcathode1){
					case 0:
						glo.paQvectId = 9;
						break;
					case 1: 
						glo.paQvectId = 7;
						break;
					case 2:
						glo.paQvectId = 4;
						break;
					case 3:
						glo.paQvectId = 0;
						break;
				}
				pac.actionQVect(glo.paFFpac,false);
				if (glo.sounds){
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	/// <summary>
	/// This toggle has no blockGUIF or productTag gate, so it always acts. Only the style depends
	/// on brightF.
	/// </summary>
	void showPhrenic(Vector2 dvv){
		string tStr;

		if (glo.phrenicF){
			tStr = glo.guiName[113];
		} else {
			tStr = glo.guiName[114];
		}
		if (glo.brightF){
			gstyle = "largebcLabel";
		} else {
			gstyle = "largewcLabel";
		}
		if (GUI.Button (new Rect (dvv.x,dvv.y,7*glo.bs,glo.bs), tStr, gstyle)){
			glo.phrenicF = !glo.phrenicF;
			// The flag is flipped before actionPhrenic runs, so that method sees the new state.
			tutoA.actionPhrenic();
			if (glo.sounds){
				if (glo.phrenicF){
					mark.snd2.GetComponent<AudioSource>().Play();
				} else {
					mark.snd3.GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	void showStroke(Vector2 dvv){
		if (glo.blockGUIF){
			gstyle = "largeigcLabel2";
			GUI.Button (new Rect (dvv.x,dvv.y,7*glo.bs,glo.bs), glo.guiName[273], gstyle);
		} else if (glo.productTag==3 || glo.productTag==15){
			gstyle = "largeigcLabel2";
			gcont = new GUIContent (glo.guiName[273], glo.toolTipName[104]);
			if (GUI.Button (new Rect (dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else if (glo.productTag==5){
			gstyle = "largeigcLabel2";
			gcont = new GUIContent (glo.guiName[273], glo.toolTipName[104]);
			if (GUI.Button (new Rect (dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)) { 
				glo.purchaseNoticePACF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		} else {
			// The style reflects the current strokeF. The flag flips before actionStroke is
			// called.
			if (glo.strokeF){
				gstyle = "largeyLabel";
			} else {
				gstyle = "largewyLabel2";
			}
			gcont = new GUIContent (glo.guiName[273], glo.toolTipName[104]);
			if (GUI.Button (new Rect (dvv.x,dvv.y,7*glo.bs,glo.bs), gcont, gstyle)){
				glo.strokeF = !glo.strokeF;
				if (glo.sounds){
					if (glo.strokeF){
						mark.snd2.GetComponent<AudioSource>().Play();
					} else {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
				tutoA.actionStroke();
			}
		}
	}

	/// <summary>
	/// Sets CV[3] to an absolute target rather than stepping it. The clamp runs before calcRestCVB
	/// so the rest baseline uses the clamped value. avCV receives the unclamped target, and
	/// adenosineST records the start time from glo.T.
	/// </summary>
	public void adminAdenosine(){
		glo.adenosineF = true;
		glo.adenosineST = glo.T;
		glo.CV[3] = glo.adenosineCVtarget;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV = glo.adenosineCVtarget;
		glo.updateAVF = true;
	}
		
	/// <summary>
	/// Draws only the reset icon, two button widths right of dvv. A click resets the drug.
	/// </summary>
	public void adenosine(Vector2 dvv){
		gcont = new GUIContent (resetIcon, glo.toolTipName[51]);
		if (GUI.Button (new Rect(dvv.x+2*glo.bs,dvv.y,glo.bs,glo.bs), gcont, "rsqButton")) {
			if (glo.sounds){
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			resetAdenosine();
		}
	}

	/// <summary>
	/// Writes back adenosineCV3, which storeAdenosineParams captured. Without that earlier call,
	/// whatever adenosineCV3 holds is restored.
	/// </summary>
	public void resetAdenosine(){
		glo.adenosineGuiF = false;
		glo.adenosineF = false;
		glo.adenosineST = 0;
		glo.CV[3] = glo.adenosineCV3;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV = glo.adenosineCV3;
		glo.updateAVF = true;
	}

	/// <summary>
	/// Must run before adminAdenosine so the baseline is captured before CV[3] is overwritten.
	/// </summary>
	public void storeAdenosineParams(){
		glo.adenosineCV3 = glo.CV[3];
	}
		
	/// <summary>
	/// Applies five steps. SARate drops by 5*verapamilSARstep and is floored at SARateMin; for
	/// example, a drop that would land below the minimum stops at SARateMin. APDepi at 3, 27 and 28
	/// each rise by 5*verapamilAPDstep and are clamped.
	/// </summary>
	public void adminVerapamil(){
		glo.verapamilF = true; 
		glo.verapamilN = 5;
		glo.verapamilST = glo.T;
		glo.SARate -= glo.verapamilN*glo.verapamilSARstep;
		if (glo.SARate<glo.SARateMin){ glo.SARate = glo.SARateMin; }
		// The simulator receives the rate only after the floor has been applied.
		simI.modSARate(glo.SARate, true);
		glo.APDepi[3] += glo.verapamilN*glo.verapamilAPDstep;
		cla.clampAPDepi(3);
		glo.restAPDB[3] = ini.calcRestAPDB(3);
		glo.updateAVF = true;
		glo.APDepi[27] += glo.verapamilN*glo.verapamilAPDstep;
		cla.clampAPDepi(27);
		glo.restAPDB[27] = ini.calcRestAPDB(27);
		glo.APDepi[28] += glo.verapamilN*glo.verapamilAPDstep;
		cla.clampAPDepi(28);
		glo.restAPDB[28] = ini.calcRestAPDB(28);
		glo.APDModAP = true;
	}

	/// <summary>
	/// The reset icon sits five button widths right of dvv, the same place as the digoxin/diltiazem
	/// and flecainide resets.
	/// </summary>
	public void verapamil(Vector2 dvv){
		gcont = new GUIContent (resetIcon, glo.toolTipName[51]);
		if (GUI.Button (new Rect(dvv.x+5*glo.bs,dvv.y,glo.bs,glo.bs), gcont, "rsqButton")) {
			if (glo.sounds){
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			resetVerapamil();
		}
	}
		
	/// <summary>
	/// Restores every value saved by storeVerapamilParams, including CV[3] and avCV, which
	/// adminVerapamil does not change, and switches its button off as the other drugs' resets do.
	/// </summary>
	public void resetVerapamil(){
		glo.verapamilGuiF = false;
		glo.verapamilF = false;
		glo.verapamilST = 0;
		glo.verapamilN = 0;
		// The stored rate is written back directly, without the SARateMin check that the admin
		// step uses.
		glo.SARate = glo.verapamilSARate;
		simI.modSARate(glo.SARate, true);
		glo.APDepi[3] = glo.verapamilAPDepi3; 
		cla.clampAPDepi(3);
		glo.restAPDB[3] = ini.calcRestAPDB(3);
		glo.CV[3] = glo.verapamilCV3; 
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV = glo.verapamilCV3; 
		glo.updateAVF = true;
		glo.APDepi[27] = glo.verapamilAPDepi27;
		cla.clampAPDepi(27);
		glo.restAPDB[27] = ini.calcRestAPDB(27);
		glo.APDepi[28] = glo.verapamilAPDepi28;
		cla.clampAPDepi(28);
		glo.restAPDB[28] = ini.calcRestAPDB(28);
		glo.APDModAP = true;
	}
		
	/// <summary>
	/// Snapshots every value resetVerapamil restores. Call it before adminVerapamil.
	/// </summary>
	public void storeVerapamilParams(){
		glo.verapamilSARate = glo.SARate;
		glo.verapamilAPDepi3 = glo.APDepi[3];
		glo.verapamilCV3 = glo.CV[3];
		glo.verapamilAPDepi27 = glo.APDepi[27];
		glo.verapamilAPDepi28 = glo.APDepi[28];
	}

	/// <summary>
	/// Snapshots CV[3] for resetDigoxinDiltiazem. Call it before adminDigoxinDiltiazem.
	/// </summary>
	public void storeDigoxinDiltiazemParams(){
		glo.digoxinDiltiazemCV3 = glo.CV[3];
	}

	/// <summary>
	/// Sets the step count to 3 and the step to 0.02 on each call, so CV[3] falls by 0.06 before
	/// clamping; for example, 0.10 becomes 0.04. avCV falls by the same 0.06 without a clamp, so
	/// the two can differ when the clamp limits CV[3].
	/// </summary>
	public void adminDigoxinDiltiazem(){
		glo.digoxinDiltiazemF = true; 
		glo.digoxinDiltiazemST = glo.T;
		glo.digoxinDiltiazemN = 3;
		glo.digoxinDiltiazemCVstep = 0.02f;
		glo.CV[3] -= glo.digoxinDiltiazemN*glo.digoxinDiltiazemCVstep;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV -= glo.digoxinDiltiazemN*glo.digoxinDiltiazemCVstep;
		glo.updateAVF = true;
	}
		
	public void digoxinDiltiazem(Vector2 dvv){
		gcont = new GUIContent (resetIcon, glo.toolTipName[51]);
		if (GUI.Button (new Rect(dvv.x+5*glo.bs,dvv.y,glo.bs,glo.bs), gcont, "rsqButton")) {
			if (glo.sounds){
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			resetDigoxinDiltiazem();
		}
	}
		
	/// <summary>
	/// Clears the drug flags and counters, then restores CV[3] and avCV from the snapshot.
	/// </summary>
	public void resetDigoxinDiltiazem(){
		glo.digoxinDiltiazemGuiF = false;
		glo.digoxinDiltiazemF = false;
		glo.digoxinDiltiazemST = 0;
		glo.digoxinDiltiazemN = 0;
		glo.CV[3] = glo.digoxinDiltiazemCV3;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV = glo.digoxinDiltiazemCV3;
		glo.updateAVF = true;
	}
		
	/// <summary>
	/// With three steps, CV[0] falls by 1.2, CV[1] by 0.6 and CV[3] by 0.03. APDepi[0] and
	/// APDepi[1] rise by 300 ms each and APDepi[3] by 60 ms. Each value is clamped and its rest
	/// baseline is recomputed.
	/// </summary>
	public void adminFlecainide(){
		glo.flecainideF = true; 
		glo.flecainideN = 3;
		glo.flecainideRaCVstep = 0.4f;
		glo.flecainideLaCVstep = 0.2f;
		glo.flecainideAvCVstep = 0.01f;
		glo.flecainideAAPDstep = 100; // ms
		glo.flecainideAvAPDstep = 20; // ms
		glo.flecainideST = glo.T;
		glo.CV[0] -= glo.flecainideN*glo.flecainideRaCVstep;
		cla.clampCV(0);
		glo.restCVB[0] = ini.calcRestCVB(0);
		glo.CV[1] -= glo.flecainideN*glo.flecainideLaCVstep;
		cla.clampCV(1);
		glo.restCVB[1] = ini.calcRestCVB(1);
		glo.CV[3] -= glo.flecainideN*glo.flecainideAvCVstep;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		// avCV moves by the same 0.03 as CV[3] but is not clamped. CVModA and APDModA then flag
		// the changes.
		glo.avCV -= glo.flecainideN*glo.flecainideAvCVstep;
		glo.CVModA = true;
		glo.APDepi[0] += glo.flecainideN*glo.flecainideAAPDstep;
		cla.clampAPDepi(0);
		glo.restAPDB[0] = ini.calcRestAPDB(0);
		glo.APDepi[1] += glo.flecainideN*glo.flecainideAAPDstep;
		cla.clampAPDepi(1);
		glo.restAPDB[1] = ini.calcRestAPDB(1);
		glo.APDepi[3] += glo.flecainideN*glo.flecainideAvAPDstep;
		cla.clampAPDepi(3);
		glo.restAPDB[3] = ini.calcRestAPDB(3);
		glo.APDModA = true;
	}
		
	public void flecainide(Vector2 dvv){
		gcont = new GUIContent (resetIcon, glo.toolTipName[51]);
		if (GUI.Button (new Rect(dvv.x+5*glo.bs,dvv.y,glo.bs,glo.bs), gcont, "rsqButton")) {
			if (glo.sounds){
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			resetFlecainide();
		}
	}
		
	/// <summary>
	/// Restores the six values captured by storeFlecainideParams, using the same
	/// clamp-then-baseline order as the admin step.
	/// </summary>
	public void resetFlecainide(){
		glo.flecainideGuiF = false;
		glo.flecainideF = false; 
		glo.flecainideST = 0;
		glo.flecainideN = 0;
		glo.CV[0] = glo.flecainideRACV;
		cla.clampCV(0);
		glo.restCVB[0] = ini.calcRestCVB(0);
		glo.CV[1] = glo.flecainideLACV;
		cla.clampCV(1);
		glo.restCVB[1] = ini.calcRestCVB(1);
		glo.CV[3] = glo.flecainideAVCV;
		cla.clampCV(3);
		glo.restCVB[3] = ini.calcRestCVB(3);
		glo.avCV = glo.flecainideAVCV;
		glo.CVModA = true;
		glo.APDepi[0] = glo.flecainideRAAPD;
		cla.clampAPDepi(0);
		glo.restAPDB[0] = ini.calcRestAPDB(0);
		glo.APDepi[1] = glo.flecainideLAAPD;
		cla.clampAPDepi(1);
		glo.restAPDB[1] = ini.calcRestAPDB(1);
		glo.APDepi[3] = glo.flecainideAVAPD;
		cla.clampAPDepi(3);
		glo.restAPDB[3] = ini.calcRestAPDB(3);
		glo.APDModA = true;
	}
		
	/// <summary>
	/// Must run before adminFlecainide, or the reset restores stale values.
	/// </summary>
	public void storeFlecainideParams(){
		glo.flecainideRACV = glo.CV[0];
		glo.flecainideLACV = glo.CV[1];
		glo.flecainideAVCV = glo.CV[3];
		glo.flecainideRAAPD = glo.APDepi[0];
		glo.flecainideLAAPD = glo.APDepi[1];
		glo.flecainideAVAPD = glo.APDepi[3];
	}
		
	/// <summary>
	/// Draws three stacked buttons: sync, charge and shock. For productTag 17 or 18, or levels 60
	/// or 71, the stack runs upward at y-bs, y-2bs and y-3bs with the mdt styles. Otherwise it runs
	/// downward at y, y+bs and y+2bs.
	/// </summary>
	public void defibGUI(Vector2 dvv){
		string tStr;
		float yOff;

		tStr = glo.guiName[341]; 
		// When tFRid is 2, the sync button is drawn but does nothing.
		if (glo.tFRid == 2){
			if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				yOff = -glo.bs;
				gstyle = "mdt8Label";
			} else {
				gstyle = "largeigcLabel";
				yOff = 0;
			}
			if (GUI.Button(new Rect(dvv.x, dvv.y+yOff, 5*glo.bs, glo.bs), tStr, gstyle)){}
		} else {
			if (glo.defibSyncF){
				if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					yOff = -glo.bs;
					if (glo.brightF){
						gstyle = "mdt0Label";
					} else {
						gstyle = "mdt1Label";
					}
				} else {
					yOff = 0;
					gstyle = "largeycButton";
				}
			} else {
				if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					yOff = -glo.bs;
					gstyle = "mdt8Label";
				} else {
					yOff = 0;
					gstyle = "largewycLabel";
				}
			}
			if (GUI.Button(new Rect(dvv.x, dvv.y+yOff, 5*glo.bs, glo.bs), tStr, gstyle)){
				glo.defibSyncF = !glo.defibSyncF;
				if (glo.sounds){
					if (glo.defibSyncF){
						mark.snd2.GetComponent<AudioSource>().Play();
					} else {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
				// Turning sync on reinitialises R-wave tracking before enabling detection and
				// display. Turning it off also clears defibOnRwave.
				if (glo.defibSyncF){
					ecgG.initRwave();
					glo.ecgRwaveDetectF = true;
					glo.ecgRwaveShowF = true;
				} else {
					glo.ecgRwaveShowF = false;
					glo.ecgRwaveDetectF = false;
					glo.defibOnRwave = false;
				}
			}
		}
		// The charge button's text and style follow the state: charged first, then charging, then
		// idle.
		if (glo.defibChargedF){
			tStr = glo.guiName[105];
			if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				if (glo.brightF){
					gstyle = "mdt8Button";
				} else {
					gstyle = "largegcLabel";
				}
			} else {
				gstyle = "largegcLabel";
			}
		} else if (glo.defibChargingF){
			tStr = glo.guiName[106];
			if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				if (glo.brightF){
					gstyle = "mdt9Button";
				} else {
					gstyle = "largeycButton";
				}
			} else {
				gstyle = "largeycButton";
			}
		} else {
			tStr = glo.guiName[107];
			if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				if (glo.brightF){
					gstyle = "mdt1Button";
				} else {
					gstyle = "largewycLabel";
				}
			} else {
				gstyle = "largewycLabel";
			}
		}
		if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
			yOff = -2*glo.bs;
		} else {
			yOff = glo.bs;
		}
		if (GUI.Button (new Rect (dvv.x,dvv.y+yOff,5*glo.bs,glo.bs), tStr, gstyle)){
			// A click only requests a charge through defibChargeF. Clicks are ignored while
			// charging or already charged.
			if (!glo.defibChargingF && !glo.defibChargedF){
				glo.defibChargeF = true;
				if (glo.sounds){ mark.snd2.GetComponent<AudioSource>().Play(); }
			}
		}
		// While charged, the shock button's style follows defibShockFlash first and then
		// defibShockF.
		if (glo.defibChargedF){
			if (glo.defibShockFlash){
				if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					gstyle = "mdt8Button";
				} else {
					gstyle = "largegcLabel";
				}
			} else if (glo.defibShockF){
				if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					gstyle = "mdt8Button";
				} else {
					gstyle = "largercLabel";
				}
			} else {
				if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
					gstyle = "mdt9Button";
				} else {
					gstyle = "largeycButton";
				}
			}
		} else {
			if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
				if (glo.brightF){
					gstyle = "mdt1Button";
				} else {
					gstyle = "largewycLabel";
				}
			} else {
				gstyle = "largewycLabel";
			}		
		}
		if (glo.productTag==17 || glo.tutoLevelId==60 || glo.productTag==18 || glo.tutoLevelId==71){
			yOff = -3*glo.bs;
		} else {
			yOff = 2*glo.bs;
		}
		if (GUI.Button (new Rect (dvv.x,dvv.y+yOff,5*glo.bs,glo.bs), glo.guiName[108], gstyle)){
			// The shock request is raised only when a charge is present. Otherwise the click does
			// nothing.
			if (glo.defibChargedF){
				glo.defibShockF = true;
			}
		}
	}
}
