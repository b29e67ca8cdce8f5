/*
 * Drives tutorial-level behaviour on top of a shared state object, glo. Awake caches that object
 * and the other scene components by hierarchy path. While glo.go is set, Update runs per-frame
 * timers that turn state flags on and off: frame-rate setup, pacing pause and lock messages,
 * blinking indicators, drug expiry, and the AV block and SA stop-start sequences. OnGUI draws the
 * active tutorial's index marker for the current mode and layer, handles keyboard shortcuts on
 * non-mobile platforms, then draws panels and notices through TutoGui, TutoGuiEdit and TutoGuiPar,
 * and ends with the tutorial navigation menu. Most actions here only set flags that other
 * components then act on.
 */
using UnityEngine;
using System;


public class Tuto0 : MonoBehaviour {

	/// <summary>
	/// Scene objects and components cached once in Awake. Update and OnGUI read through them every
	/// call without null checks, so all of them must resolve at start-up.
	/// </summary>
	private GameObject  tuto;
	private GameObject  tuto2;
	/// <summary>
	/// glo holds nearly all shared state. Apart from these references, this class keeps no fields
	/// of its own and reads and writes glo's fields instead.
	/// </summary>
	private Global      glo;
	private Init        ini;
	private SimInit     simI;
	private Marker      mark;
	private MarkerIndex markI;
	private CameraCtrl  camCtrl;
	private TutoGui     tutoG;
	private TutoGuiEdit tutoGE;
	private TutoGuiPar  tutoGP;
	private TutoGuiActions  tutoA;
	private TutoPageActions tutoPA;
	private Pacing      pac;

	/// <summary>
	/// Per-tutorial navigation components, all taken from /Tuto2. OnGUI selects one of them by
	/// glo.mode or glo.tutoMenuMode.
	/// </summary>
	private Tuto0nav    tuto0n;
	private Tuto1nav    tuto1n;
	private Tuto2nav    tuto2n;
	private Tuto3nav    tuto3n;
	private Tuto4nav    tuto4n;
	private Tuto5nav    tuto5n;
	private Tuto6nav    tuto6n;
	private Tuto7nav    tuto7n;
	private Tuto8nav    tuto8n;
	private Tuto9nav    tuto9n;
	private Tuto10nav   tuto10n;
	private Tuto11nav   tuto11n;
	private Tuto12nav   tuto12n;
	private Tuto13nav   tuto13n;
	private Tuto14nav   tuto14n;
	private Tuto15nav   tuto15n;
	private Tuto17nav   tuto17n;

	/// <summary>
	/// Looks objects up by absolute hierarchy path. GameObject.Find returns null for a missing
	/// path, and the GetComponent call chained on it would then throw. The scene therefore needs
	/// /Scr, /Scr2, /EP/SimC, /Marker, the camera path, /Tuto and /Tuto2 before this component
	/// wakes.
	/// </summary>
	void Awake () {
		glo      = GameObject.Find ("/Scr").GetComponent<Global>();
		ini      = GameObject.Find ("/Scr").GetComponent<Init>();
		pac      = GameObject.Find ("/Scr2").GetComponent<Pacing>();
		simI     = GameObject.Find ("/EP/SimC").GetComponent<SimInit>();
		mark     = GameObject.Find ("/Marker").GetComponent<Marker>();
		markI    = GameObject.Find ("/Marker").GetComponent<MarkerIndex>();
		camCtrl  = GameObject.Find ("/MainCamera/CamAt/Camera").GetComponent<CameraCtrl>();

		tuto     = GameObject.Find ("/Tuto");
		tutoG    = tuto.GetComponent<TutoGui>();
		tutoGE   = tuto.GetComponent<TutoGuiEdit>();
		tutoGP   = tuto.GetComponent<TutoGuiPar>();
		tutoA    = tuto.GetComponent<TutoGuiActions>();
		tutoPA   = tuto.GetComponent<TutoPageActions>();

		tuto2    = GameObject.Find ("/Tuto2");
		tuto0n   = tuto2.GetComponent<Tuto0nav>();
		tuto1n   = tuto2.GetComponent<Tuto1nav>();
		tuto2n   = tuto2.GetComponent<Tuto2nav>();
		tuto3n   = tuto2.GetComponent<Tuto3nav>();
		tuto4n   = tuto2.GetComponent<Tuto4nav>();
		tuto5n   = tuto2.GetComponent<Tuto5nav>();
		tuto6n   = tuto2.GetComponent<Tuto6nav>();
		tuto7n   = tuto2.GetComponent<Tuto7nav>();
		tuto8n   = tuto2.GetComponent<Tuto8nav>();
		tuto9n   = tuto2.GetComponent<Tuto9nav>();
		tuto10n  = tuto2.GetComponent<Tuto10nav>();
		tuto11n  = tuto2.GetComponent<Tuto11nav>();
		tuto12n  = tuto2.GetComponent<Tuto12nav>();
		tuto13n  = tuto2.GetComponent<Tuto13nav>();
		tuto14n  = tuto2.GetComponent<Tuto14nav>();
		tuto15n  = tuto2.GetComponent<Tuto15nav>();
		tuto17n  = tuto2.GetComponent<Tuto17nav>();
	}

	/// <summary>
	/// Does nothing until glo.go is set. Each block compares a clock (Time.time, or glo.T for
	/// simulation-timed items) with a stored start time plus a duration, then updates the flags
	/// that the GUI and simulation read.
	/// </summary>
	void Update () {
		if (glo.go) {

			// delayed frame rate initialisation

			if (!glo.tFRinitF) {
			// The delayed frame-rate setting applies on Android, iPhone and WebGL players, and
			// when glo.CPU contains either of the two listed CPU model strings. It waits until
			// glo.tFRinitDur seconds after glo.appST. For example, appST 1.0 with tFRinitDur 5
			// applies it on the first frame after 6.0 s.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || 
				    Application.platform == RuntimePlatform.WebGLPlayer || glo.CPU.Contains ("Intel(R) Core(TM) i3") ||
				    glo.CPU.Contains ("Intel(R) Core(TM) i5")) {

					if (Time.time > glo.appST + glo.tFRinitDur) {

						// The default and current ids are both set to 2 before
						// tutoA.actionFrameRate is called. tFRinitF is set last so the block runs
						// at most once.
						glo.tFRidDef = 2;  
						glo.tFRid = glo.tFRidDef;
						tutoA.actionFrameRate ();
						glo.tFRinitF = true;
					}
				} else {
					// On other platforms and CPUs the flag is set at once, so the frame-rate id is
					// left as it is and this check stops.
					glo.tFRinitF = true;
				}
			}

			// restore paceWire1F and paceWire2F
			// after pause on pace passenger wire insert and EPG virtual catheter insert

			if (glo.productTag == 17 || glo.tutoLevelId == 60) {
				// This block runs only for productTag 17 or tutorial level 60. Once the pause time
				// ends, the pause and its message flag are both cleared in the same frame.
				if (glo.paPauseF && Time.time > glo.paPauseST + glo.paPauseDUR) {
					glo.paPauseF = false;
					glo.paPauseMsgF = false;

					// paFFepgPre carries an EPG request through the pause, so the request only
					// takes effect when the pause ends. It is cleared straight away so the
					// promotion happens once.
					if (glo.paFFepgPre) {
						glo.paFFepg = true;
						glo.paFFepgPre = false;

						// change pacing parameters as required with current wire
						// NB: expected block level for 1 wire pacing is 5,6,7 (glo.AVDP unknown) 

						if (glo.paMode < 3 && glo.paceWire1INF && glo.paceWire2INF) {
							// Modes below 3 with both wires in restart pacing with 1 and 6 as the
							// first two arguments. The remaining two arguments are -1.
							pac.actionPace (1, 6, -1, -1, glo.paFFepg, true);

						} else if ((glo.paMode == 3 || glo.paMode == 4) && glo.paceWire2INF) {
							// Modes 3 and 4 need only wire 2 and pass 1 alone.
							pac.actionPace (1, -1, -1, -1, glo.paFFepg, true);

						} else if ((glo.paMode == 5 || glo.paMode == 6) && glo.paceWire1INF) {
							// Modes 5 and 6 need only wire 1 and pass 6 alone.
							pac.actionPace (6, -1, -1, -1, glo.paFFepg, true);

						} else if (glo.paMode == 7) {
							// Mode 7 restarts without checking either wire, and passes false where
							// the other branches pass paFFepg. If no branch matches, paFFepg stays
							// true but actionPace is not called.
							pac.actionPace (1, 6, -1, -1, false, true);
						}
					}
				}

				// pacing lock 

				if (glo.paLockF && glo.paLockMsgF) {

					// user message

					if (Time.time > glo.paLockMsgST + glo.paLockMsgDUR) {
						// The lock message lasts paLockMsgDUR seconds. Ending it zeroes its start
						// time and raises paLockMsgBlankF.
						glo.paLockMsgF  = false;
						glo.paLockMsgST = 0f;
						glo.paLockMsgBlankF = true;
					}

					// indicator flash

					if (glo.paLockIndFlashF) {
						// Two-phase blinker. Each phase lasts paLockIndFlashDUR, and the start
						// time resets to now on every switch, so a DUR of 0.5 gives 0.5 s on and
						// 0.5 s off. It only advances while paLockMsgF holds, because the
						// enclosing test needs it.
						if (Time.time > glo.paLockIndFlashST + glo.paLockIndFlashDUR) {
							glo.paLockIndFlashF  = false;
							glo.paLockIndFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.paLockIndFlashST + glo.paLockIndFlashDUR) {
							glo.paLockIndFlashF  = true;
							glo.paLockIndFlashST = Time.time;
						}
					}
				} 

				// pacing requested when pacing already on, user message ('already on')

				if (glo.paOffMsgF && Time.time > glo.paOffMsgST + glo.paOffMsgDUR) {
					// When the 'already on' message times out, its start time is zeroed and
					// paFFepg is set true again.
					glo.paOffMsgF  = false;
					glo.paOffMsgST = 0f;
					glo.paFFepg    = true; 
				}

				// pacing device battery low flash indicator

				if (glo.paBattLowIndF) {
					// Same on/off blinker pattern as the lock indicator. It uses
					// paBattLowIndFlashDUR for each phase and runs for as long as paBattLowIndF is
					// set.
					if (glo.paBattLowIndFlashF) {
						if (Time.time > glo.paBattLowIndFlashST + glo.paBattLowIndFlashDUR) {
							glo.paBattLowIndFlashF  = false;
							glo.paBattLowIndFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.paBattLowIndFlashST + glo.paBattLowIndFlashDUR) {
							glo.paBattLowIndFlashF  = true;
							glo.paBattLowIndFlashST = Time.time;
						}
					}
				} 

				// EPG mode, dual catheter block indicator

				if (glo.epgDualBlockPointF) {
					// The dual-catheter block indicator is one-shot. It clears after
					// epgDualBlockPointDUR and its start time returns to 0.
					if (Time.time > glo.epgDualBlockPointST + glo.epgDualBlockPointDUR) {
						glo.epgDualBlockPointF  = false;
						glo.epgDualBlockPointST = 0f;
					}
				}
			}

			// pacing electrical capture flashing indicator

			if (glo.paPEScBox) {
				// Each capture indicator flips every 0.25 s of Time.time, a 0.5 s on/off cycle,
				// while its source flag holds. When the source drops, the flash flag keeps
				// whatever value it last had.
				if (glo.paGO [8]) {  // PA on
					if (glo.paPEScONFlashF) {
						if (Time.time > glo.paPEScONFlashST + 0.25f) {
							glo.paPEScONFlashF  = false;
							glo.paPEScONFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.paPEScONFlashST + 0.25f) {
							glo.paPEScONFlashF  = true;
							glo.paPEScONFlashST = Time.time;
						}
					}
				}

				// Same 0.25 s toggle, driven by paPEScCont and using its own start time.
				if (glo.paPEScCont) {
					if (glo.paPEScContFlashF) {
						if (Time.time > glo.paPEScContFlashST + 0.25f) {
							glo.paPEScContFlashF  = false;
							glo.paPEScContFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.paPEScContFlashST + 0.25f) {
							glo.paPEScContFlashF  = true;
							glo.paPEScContFlashST = Time.time;
						}
					}
				}

				// Same 0.25 s toggle, driven by paPEScSE and using its own start time.
				if (glo.paPEScSE) {
					if (glo.paPEScSEFlashF) {
						if (Time.time > glo.paPEScSEFlashST + 0.25f) {
							glo.paPEScSEFlashF  = false;
							glo.paPEScSEFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.paPEScSEFlashST + 0.25f) {
							glo.paPEScSEFlashF  = true;
							glo.paPEScSEFlashST = Time.time;
						}
					}
				}
			}

			// ablation in progress flashing indicator

			if (glo.paABLcBox) {
				// The ablation indicator uses the same 0.25 s toggle, but only while both the
				// ablation box is shown and ablApply is set.
				if (glo.ablApply) {
					if (glo.ablApplyFlashF) {
						if (Time.time > glo.ablApplyFlashST + 0.25f) {
							glo.ablApplyFlashF  = false;
							glo.ablApplyFlashST = Time.time;
						}
					} else {
						if (Time.time > glo.ablApplyFlashST + 0.25f) {
							glo.ablApplyFlashF  = true;
							glo.ablApplyFlashST = Time.time;
						}
					}
				}
			}

			// flashing HR zero indicator

			if (glo.HRlabelF) {
				// Uses glo.T and glo.dT rather than Time.time. The flag flips once glo.T is more
				// than 10 steps past the last flip; if dT were 0.005, it would flip every 0.05 s.
				// A nonzero HR forces the flag off and zeroes the start time.
				if (glo.HR == 0) {
					if (glo.T > glo.HRlabelFlashST + 10 * glo.dT) { // 20 Hz flash
						glo.HRlabelFlashF  = !glo.HRlabelFlashF;
						glo.HRlabelFlashST = glo.T;
					}
				} else {
					glo.HRlabelFlashF  = false;
					glo.HRlabelFlashST = 0;
				}
			}

			// check drug decay

			if (glo.adenosineF && (glo.T > glo.adenosineST + glo.adenosineDUR)) {
				// Adenosine expires after one adenosineDUR. The reset call clears the drug's
				// state, and snd1 plays as an audible cue when sounds are on.
				tutoGP.resetAdenosine();

				if (glo.sounds) {
					// GetComponent is called on every play, so snd1 must carry an AudioSource.
					mark.snd1.GetComponent<AudioSource>().Play();
				}
			}

			// Verapamil's lifetime is scaled by its count, verapamilN. With N 2 and DUR 30, the
			// reset comes 60 units of glo.T after verapamilST.
			if (glo.verapamilF && (glo.T > glo.verapamilST + (glo.verapamilN * glo.verapamilDUR))) {
				tutoGP.resetVerapamil();

				if (glo.sounds) {
					mark.snd1.GetComponent<AudioSource>().Play();
				}
			}

			// Flecainide expires the same way, after flecainideN times flecainideDUR.
			if (glo.flecainideF && (glo.T > glo.flecainideST + (glo.flecainideN * glo.flecainideDUR))) {
				tutoGP.resetFlecainide();

				if (glo.sounds) {
					mark.snd1.GetComponent<AudioSource>().Play();
				}
			}

			// Digoxin/diltiazem uses the same count-scaled expiry.
			if (glo.digoxinDiltiazemF && (glo.T > glo.digoxinDiltiazemST + (glo.digoxinDiltiazemN * glo.digoxinDiltiazemDUR))) {
				tutoGP.resetDigoxinDiltiazem();

				if (glo.sounds) {
					mark.snd1.GetComponent<AudioSource>().Play();
				}
			}

			// update AVBII (epg)

			if (glo.pathoId == 7 || glo.comboPathoId1 == 7 || glo.comboPathoId2 == 7 || glo.comboPathoId3 == 7) {
				// updateAVB2I runs on every frame where avb2IupdateF is set and pathology 7 is
				// active, either as the main pathology or in any of the three combo slots.
				if (glo.avb2IupdateF) {
					simI.updateAVB2I();
				}
			}

			// update AVBII (epg)

			if (glo.pathoId == 8 || glo.comboPathoId1 == 8 || glo.comboPathoId2 == 8 || glo.comboPathoId3 == 8) {
				// Same pattern for pathology 8, gated by avb2IIupdateF and calling updateAVB2II.
				if (glo.avb2IIupdateF) {
					simI.updateAVB2II();
				}
			}

			// update SA stop-start signal sequence (epg)

			if (glo.pathoId == 37 || glo.comboPathoId1 == 37 || glo.comboPathoId2 == 37 || glo.comboPathoId3 == 37) {
				// Alternates beat and pause windows on glo.T. When a pause ends, the beat starts
				// now and the next pause is scheduled after it, and the reverse when a beat ends.
				// For example, with beat 2 and pause 3 starting at T 10: beat 10 to 12, pause 12
				// to 15, beat 15 to 17.
				if (glo.sssF) {
					if (!glo.sssBeatF && glo.T >= (glo.sssPauseST + glo.sssPauseDur)) {
						glo.sssBeatST  = glo.T;
						glo.sssPauseST = glo.sssBeatST + glo.sssBeatDur;
						glo.sssBeatF   = true;
						glo.sssPauseF  = false;
					} 

					// Checked after the beat-start step, so a window that begins on this frame can
					// also end on it if its duration is 0.
					if (!glo.sssPauseF && glo.T >= (glo.sssBeatST + glo.sssBeatDur)) {
						glo.sssPauseST = glo.T;
						glo.sssBeatST  = glo.sssPauseST + glo.sssPauseDur;
						glo.sssBeatF   = false;
						glo.sssPauseF  = true;
					} 

					// saF follows the current window. It is true through each beat and false
					// through each pause, and it is only written while one of the windows covers
					// glo.T.
					if (glo.sssBeatF && glo.T >= glo.sssBeatST && glo.T < (glo.sssBeatST + glo.sssBeatDur)) {
						glo.saF = true;
					}

					if (glo.sssPauseF && glo.T >= glo.sssPauseST && glo.T < (glo.sssPauseST + glo.sssPauseDur)) {
						glo.saF = false;
					}
				}
			}	
		}
	}

	/// <summary>
	/// Unity calls OnGUI once or more per frame, once for each GUI event. The skin and depth are
	/// set before the go check, so every control drawn below uses them.
	/// </summary>
	void OnGUI() {

		GUI.skin = glo.epiSkin;
		// Controls drawn at a lower GUI.depth appear on top, so these draw under any GUI script
		// that uses depth 0.
		GUI.depth = 1;  // 0 = default

		// Nothing is drawn before glo.go is set, or for modes outside 0 to glo.tutoN minus 1.
		if (glo.go && glo.mode >= 0 && glo.mode < glo.tutoN) {

			int i;
			int j;

			// For each tutorial mode and layer, the index marker is drawn only when indexF and
			// tutoTextF are set and no ECG window is open; otherwise the index curve is hidden at
			// once. Modes 0 to 2 call markIndex on layer 0, while the other modes use markIndexR
			// there. Mode 16, and layers without a case, draw nothing.
			switch (glo.mode) {
			case 0:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto0n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 1:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto1n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 2:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto2n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 3:
				// On layer 0 the R variant is used; layers 1 to 5 use markIndex.
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto3n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto3n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 4:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto4n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 5:    // input SVPEH ECG
				case 6:
				case 7:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto4n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 4:
					// Rebuilds the page text, appends one line for the first escape-rhythm flag
					// that is set, taken from glo.guiName entries, then parses the result. With
					// none of the flags set, nothing is appended. This happens on every OnGUI call
					// while this layer is shown.
					tutoPA.PText ();

					if (glo.escRhyHis) {
						glo.tutoTextAct += "\n" + glo.guiName[91] + " " + glo.guiName[189] + " " + glo.guiName[116];
					} else if (glo.escRhyRBB) {
						glo.tutoTextAct += "\n" + glo.guiName[91] + " " + glo.guiName[189] + " " + glo.guiName[117];
					} else if (glo.escRhyPur) {
						glo.tutoTextAct += "\n" + glo.guiName[91] + " " + glo.guiName[189] + " " + glo.guiName[118];
					} else if (glo.noEscRhy) {
						glo.tutoTextAct += "\n" + glo.guiName[253] + " " + glo.guiName[91];
					}

					// Parsing runs after the append, so the extra line is part of the parsed page.
					tutoPA.parseTextAct (glo.tutoTextAct);

					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto4n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;	
				}
				break;
			case 5:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto5n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto5n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 6:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto6n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto6n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 7:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto7n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto7n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 8:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto8n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto8n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 9:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto9n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto9n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 10:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto10n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 11:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto11n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto11n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 12:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto12n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto12n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 13:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto13n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto13n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 14:
				switch (glo.tutoLayer) {
				case 0:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto14n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto14n.markIndex ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
					break;
				}
				break;
			case 15:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto15n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 17:
				if (glo.tutoLayer == 0) {
					if (glo.indexF && glo.tutoTextF && !glo.ecgWindowF) {
						tuto17n.markIndexR ();
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			}

			// Shortcuts are read only on non-mobile platforms and only for KeyDown events, so a
			// press acts once even though OnGUI runs several times per frame. In the KeyboardEvent
			// strings, ^# means Ctrl+Shift.
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && 
				Event.current.type == EventType.KeyDown) {

				// development

				if (glo.productTag == 1) {  // Epidemic (not trial)

					// Logs the camera Eye and At vectors, component by component.
					if (Event.current.Equals (Event.KeyboardEvent ("^#c"))) {
						Debug.Log ("Eye: " + glo.Eye.x.ToString () + " " + glo.Eye.y.ToString () + " " + glo.Eye.z.ToString ());
						Debug.Log ("At: " + glo.At.x.ToString () + " " + glo.At.y.ToString () + " " + glo.At.z.ToString ());
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#o"))) {  // ctrl+O
						// Logs paId for every index from 0 to nPA minus 1.
						for (i = 0; i < glo.nPA; i++) {
							Debug.Log ("Pacing Id: " + i.ToString () + " " + glo.paId [i].ToString());
						}
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#b"))) {  // ctrl+B
						// The flag is flipped before actionBlind is called, so the action sees the
						// new value.
						glo.blindF = !glo.blindF;
						tutoA.actionBlind ();
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#w"))) {  // ctrl+W 
						// Each press moves whiteId up by one. Ids 1 to 14 turn on the white and
						// bright background, select camera L6 only, and close the text window. The
						// press after 14 wraps to 0 and restores the normal background and AP
						// camera view. actionBgnd runs after either branch, and copyGui below is
						// drawn only when whiteId is 0.
						glo.whiteId++;
						if (glo.whiteId > 14) {
							glo.whiteId = 0;
							glo.whiteF = false;
							glo.brightF = false;
							glo.camShiftL = false;
							glo.camShiftR = false;
							glo.camL6f = false;
							camCtrl.setAPview (false);
							glo.setSubclavianOP = true;  // used by Init.spheresSketchlines
						} else {
							glo.whiteF = true;
							glo.brightF = true;
							glo.camL0f = false;
							glo.camL00f = false;
							glo.camL1f = false;
							glo.camL2f = false;
							glo.camL3f = false;
							glo.camL5f = false;
							glo.camL6f = true;
							glo.tutoTextF = false;
							tutoA.textWindowAction (true);
							glo.hideIliac = true;
							glo.setSubclavianTR = true;  // used by Init.spheresSketchlines
						}
						tutoA.actionBgnd();
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#m"))) {  // ctrl+M 
						// Toggles the flag that makes speedMonitor draw further down, provided
						// guiEP is also set.
						glo.speedMonitorF = !glo.speedMonitorF;
					}

					if (Event.current.Equals (Event.KeyboardEvent ("=")) || Event.current.Equals (Event.KeyboardEvent ("+"))) {
						// Raises glo.tFR by one and applies it as Time.captureFramerate. A nonzero
						// value makes Unity advance time by 1/tFR per frame, for example 1/30 s at
						// 30. All the real-time ratio fields are then cleared, and the measurement
						// restarts from glo.T.
						glo.tFR++;
						Time.captureFramerate = glo.tFR;
						glo.rtRF = false;
						glo.rtRST = glo.T;
						glo.rtR = 0f;
						glo.rtRstartTsim = 0;
						glo.rtRstartTsys = 0f;
						glo.rtRendTsim = 0;
						glo.rtRendTsys = 0f;
					}

					if (Event.current.Equals (Event.KeyboardEvent ("-")) || Event.current.Equals (Event.KeyboardEvent ("_"))) {
						// Lowers glo.tFR but never below 0. A value of 0 returns Unity to
						// real-time stepping, and the ratio fields are reset as above.
						glo.tFR--;
						if (glo.tFR < 0)
							glo.tFR = 0;

						Time.captureFramerate = glo.tFR;
						glo.rtRF = false;
						glo.rtRST = glo.T;
						glo.rtR = 0f;
						glo.rtRstartTsim = 0;
						glo.rtRstartTsys = 0f;
						glo.rtRendTsim = 0;
						glo.rtRendTsys = 0f;
					}

					if (Event.current.Equals (Event.KeyboardEvent ("0")) || Event.current.Equals (Event.KeyboardEvent (")"))) {
						// Selects frame-rate id 1 and applies it through actionFrameRate.
						glo.tFRid = 1;
						tutoA.actionFrameRate ();
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#r"))) {  // ctrl+R
						glo.rotateCamF = !glo.rotateCamF;
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#g"))) {  // ctrl+G
						glo.copyRemoveF = !glo.copyRemoveF;
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#a"))) {  // ctrl+A
						glo.showABL = !glo.showABL;
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#x"))) {  
						// Flips paceWireRF. In passenger-wire or EPG pacing it also starts
						// inserting wire 1, plus wire 2 when dual EPG is on. These start flags are
						// set whichever way paceWireRF went.
						glo.paceWireRF = !glo.paceWireRF;

						// insert pace wire(s) after refractory period in pacing mode

						if (glo.paPESu || glo.paPESepg) {
							glo.paceWire1F = true;
							glo.startPaceWire1F = true;
						}

						if (glo.paPESepg && glo.epgDualF) {
							glo.paceWire2F = true;
							glo.startPaceWire2F = true;
						}
					} 
				}

				if (glo.productTag == 1 || glo.productTag == 2 || glo.productTag == 12 || glo.productTag == 4) {  
					// Epidemic, Anatognosis, Physiology, 4 chamber
					// some intracardiac abnormalities (e.g. BBB) can not be simulated without intracardiac heart

					if (Event.current.Equals (Event.KeyboardEvent ("^#k"))) {  
						// While bbbActF is set, bbbNotice is drawn further down.
						glo.bbbActF = !glo.bbbActF;
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#j"))) {  
						// Clears both BBB flags and raises setBBBf as a request.
						glo.bbbF = false;
						glo.bbb2F = false;
						glo.setBBBf = true;
					}

					// show/hide navigator colliders

					if (Event.current.Equals (Event.KeyboardEvent ("^#q"))) { 
						// Skipped when navigator collisions are off or the walls collection is
						// null. Each wall's MeshRenderer is flipped on its own, so walls that
						// start out of step stay out of step.
						if (glo.cathNavCollisionF && glo.cathNavCollider.GetComponent<ColliderGenerator> ().walls != null) {
							foreach (GameObject wall in glo.cathNavCollider.GetComponent<ColliderGenerator> ().walls) {
								if (wall.GetComponent<MeshRenderer> ().enabled) {
									wall.GetComponent<MeshRenderer> ().enabled = false;
								} else {
									wall.GetComponent<MeshRenderer> ().enabled = true;
								}
							}
						}
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#e"))) { 
						// Toggles ehvF and raises either showEHV or hideEHV to match. Neither
						// request flag is cleared here.
						glo.ehvF = !glo.ehvF;

						if (glo.ehvF) {
							glo.showEHV = true;
						} else {
							glo.hideEHV = true;
						}
					} 
				}

				if (glo.productTag == 17 || glo.tutoLevelId == 60) {

					if (Event.current.Equals (Event.KeyboardEvent ("^#v"))) {
						// Sets all tutoTextN times 3 page-activation flags; the next shortcut
						// clears them. For example, tutoTextN 10 touches 30 entries, so
						// tutoTextActF must be at least that long.
						for (i = 0; i < (glo.tutoTextN * 3); i++) {
							glo.tutoTextActF[i] = true;
						}
					}

					if (Event.current.Equals (Event.KeyboardEvent ("^#z"))) {
						for (i = 0; i < (glo.tutoTextN * 3); i++) {
							glo.tutoTextActF[i] = false;
						}
					}

					// toggle between automatic and manual page activation update

					if (Event.current.Equals (Event.KeyboardEvent ("^#n"))) {  
						// Switches page activation between automatic and manual update.
						glo.tutoTextActManualF = !glo.tutoTextActManualF;
					} 
				}

				// camera orientation adjust
				// NB: fitted in TutoGuiActions.actionDualScreenIn() for display on large screens

				if (glo.cspF || glo.productTag == 18 || glo.tutoLevelId == 71) {

					// Ctrl+Shift with either character raises cspTimeScF by 0.01, capped at 1.5.
					// The next shortcut lowers it with a floor of 0.5, and the one after resets it
					// to 1. Each change is logged.
					if (Event.current.Equals (Event.KeyboardEvent ("^#>")) || Event.current.Equals (Event.KeyboardEvent ("^#."))) {  
						glo.cspTimeScF += 0.01f;
						if (glo.cspTimeScF > 1.5F) {
							glo.cspTimeScF = 1.5F;
						}
						Debug.Log ("timeScF = " + glo.cspTimeScF.ToString());
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#<")) || Event.current.Equals (Event.KeyboardEvent ("^#,"))) {  
						glo.cspTimeScF -= 0.01f;
						if (glo.cspTimeScF < 0.5F) {
							glo.cspTimeScF = 0.5F;
						}
						Debug.Log ("timeScF = " + glo.cspTimeScF.ToString());
					} 

					if (Event.current.Equals (Event.KeyboardEvent ("^#?")) || Event.current.Equals (Event.KeyboardEvent ("^#/"))) {  
						glo.cspTimeScF = 1F;
						Debug.Log ("timeScF = " + glo.cspTimeScF.ToString());
					} 
				}

				// toggle through available configs for CSP generation on LV
				// NB: calibration of CSP effects, paId[] fields contain dV and eV parameters

				if (glo.cspF || glo.productTag == 18 || glo.tutoLevelId == 71) {
					// Each press moves one step through a fixed cycle: LVSP, NSLBBP, SLBBP,
					// NSLAFP, SLAFP, NSLPFP, SLPFP, NSHBP, SHBP, NSRBBP, SRBBP, then cleared. The
					// first cspSet flag found in that order picks the step. With none set, the
					// cycle starts at LVSP, so twelve presses make a full round.
					if (Event.current.Equals (Event.KeyboardEvent ("^#p")) || Event.current.Equals (Event.KeyboardEvent ("^#P"))) {
						if (glo.cspSetLVSPf) {   // Set up LVSP
							glo.cspSetLVSPf = false;
							glo.cspLVSPf = false;

							glo.cspSetNSLBBPf = true;
							glo.cspNSLBBPf = true;
							// Every step writes a cspDV1 value, places a config id in paId[1], and
							// sets paFA, paFCT and paFV at index 1. It then requests a lead
							// update, restarts pacing on channel 1, rescales ECG 1 and asks for
							// all spikes to be cleared, in that order.
							glo.cspDV1 = 36;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspNSLBBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;

						} else if (glo.cspSetNSLBBPf) {  // Set up NSLBBP
							glo.cspSetNSLBBPf = false;
							glo.cspNSLBBPf = false;

							glo.cspSetSLBBPf = true;
							glo.cspSLBBPf = true;
							glo.cspDV1 = 59;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspSLBBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetSLBBPf) {  // Set up SLBBP
							glo.cspSetSLBBPf = false;
							glo.cspSLBBPf = false;

							glo.cspSetNSLAFPf = true;
							glo.cspNSLAFPf = true;
							glo.cspDV1 = 41;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspNSLAFid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetNSLAFPf) {  // Set up NSLAFP
							glo.cspSetNSLAFPf = false;
							glo.cspNSLAFPf = false;

							glo.cspSetSLAFPf = true;
							glo.cspSLAFPf = true;
							glo.cspDV1 = 63;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspSLAFid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetSLAFPf) {  // Set up SLAFP
							glo.cspSetSLAFPf = false;
							glo.cspSLAFPf = false;

							glo.cspSetNSLPFPf = true;
							glo.cspNSLPFPf = true;
							glo.cspDV1 = 44;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspNSLPFid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetNSLPFPf) {  // Set up NSLPFP
							glo.cspSetNSLPFPf = false;
							glo.cspNSLPFPf = false;

							glo.cspSetSLPFPf = true;
							glo.cspSLPFPf = true;
							glo.cspDV1 = 65;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspSLPFid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetSLPFPf) {  // Set up SLPFP
							glo.cspSetSLPFPf = false;
							glo.cspSLPFPf = false;

							glo.cspSetNSHBPf = true;
							glo.cspNSHBPf = true;
							glo.cspDV1 = 0;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspNSHBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetNSHBPf) {  // Set up NSHBP
							glo.cspSetNSHBPf = false;
							glo.cspNSHBPf = false;

							glo.cspSetSHBPf = true;
							glo.cspSHBPf = true;
							glo.cspDV1 = 0;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspSHBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetSHBPf) {  // Set up SHBP
							glo.cspSetSHBPf = false;
							glo.cspSHBPf = false;

							glo.cspSetNSRBBPf = true;
							glo.cspNSRBBPf = true;
							glo.cspDV1 = 0;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspNSRBBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetNSRBBPf) {  // Set up NSRBBP
							glo.cspSetNSRBBPf = false;
							glo.cspNSRBBPf = false;

							glo.cspSetSRBBPf = true;
							glo.cspSRBBPf = true;
							glo.cspDV1 = 0;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspSRBBid;
							glo.paFA [1] = false;
							glo.paFCT [1] = true;
							glo.paFV [1] = false;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else if (glo.cspSetSRBBPf) {  // Clear SRBBP
							glo.cspSetSRBBPf = false;
							glo.cspSRBBPf = false;

							// The clear step puts 0 in paId[1], sets every index-1 flag false, and
							// calls actionPace with paFFpac false. With no cspSet flag left, the
							// next press falls to the LVSP branch.
							glo.cspDV1 = 0;
							glo.cspSetLeadF = true;
							glo.paId[1] = 0;
							glo.paFA [1] = false;
							glo.paFCT [1] = false;
							glo.paFV [1] = false;
							glo.paFFpac = false;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						} else {  // Set up LVSP
							glo.cspSetLVSPf = true;
							glo.cspLVSPf = true;

							// LVSP is the only step that sets paFV[1] rather than paFCT[1].
							glo.cspDV1 = 29;
							glo.cspSetLeadF = true;
							glo.paId[1] = glo.cspLVSid;
							glo.paFA [1] = false;
							glo.paFCT [1] = false;
							glo.paFV [1] = true;
							glo.paFFpac = true;
							pac.actionPace (1, -1, -1, -1, glo.paFFpac, false);
							ini.scaleECG (1, false);
							glo.clearAllSpikesF = true;
						}
					}
				}

				// fullscreen escape

				if (glo.fullScreenAppF && Application.platform != RuntimePlatform.WebGLPlayer) { // not supported on WebGL
					// Escape plays snd3, leaves fullscreen and raises both reset flags rather than
					// changing the screen mode here. When dual screen is also on, the same press
					// exits it in the block below.
					if (Event.current.keyCode == KeyCode.Escape) {
						if (glo.sounds) {
							mark.snd3.GetComponent<AudioSource>().Play();
						}
						glo.fullScreenAppF = false;

						glo.resetScreen = true;   //  redraw screen ready for screen mode change
						glo.resetScreen2 = true;
					}
				}	

				// dual screen escape

				if (glo.dualScreenF && Application.platform != RuntimePlatform.WebGLPlayer) { // not supported on WebGL
					// Only the first active half-screen view, checked as 12-lead, then EGM, then
					// CSP, has its action called before the reset flags are raised.
					if (Event.current.keyCode == KeyCode.Escape) {
						if (glo.sounds) {
							mark.snd3.GetComponent<AudioSource>().Play();
						}

						glo.dualScreenF = false;

						// before redraw, we must restore sketchlines and projective plane back to full scale
						// ready for screen change below, becuase changeCamView may not be called in the next update 

						if (glo.tuto12ECGF) {
							tutoA.actionTuto12ECG ();
						} else if (glo.tuto13EGMF) {
							tutoA.actionEGM ();
						} else if (glo.tuto15CSPF) {
							tutoA.action15CSP ();
						}

						glo.resetScreen = true;   //  redraw screen ready for screen mode change
						glo.resetScreen2 = true;

						// tutorial camera views do not use changeCamView, so restore camera here

						if (!glo.tutoTextF) {
							// Camera shift is cleared only when the tutorial text window is
							// closed, but the AP view is restored in every case.
							glo.camShiftL = false;
							glo.camShiftR = false;
						}
						camCtrl.setAPview (true);
					}
				}

				// dual screen scrollbar control

				if (glo.pauseS && glo.tScrollF) {
					// The casts compare with KeyCode values: 275 is RightArrow, 276 LeftArrow, 273
					// UpArrow and 274 DownArrow. The arrows act on one target only, chosen in
					// priority order: paused scroll, tutorial pages, pace delay 1, then pace delay
					// 2.
					if ((int)Event.current.keyCode == 275) {  // right arrow
						if (glo.tutoSingleECGF) {
							// The single ECG uses slider 1. The 12-lead, EGM and CSP views share
							// slider 2, and each has its own scroll action.
							glo.tScrollSliderPos1++;
							tutoA.actionTScroll();
						} else if (glo.tuto12ECGF) {
							glo.tScrollSliderPos2++;
							tutoA.actionTScroll12();
						} else if (glo.tuto13EGMF) {
							glo.tScrollSliderPos2++;
							tutoA.actionTScrollEGM();
						} else if (glo.tuto15CSPF) {
							glo.tScrollSliderPos2++;
							tutoA.actionTScrollCSP();
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					} else if ((int)Event.current.keyCode == 276) {  // left arrow
						if (glo.tutoSingleECGF) {
							glo.tScrollSliderPos1--;
							tutoA.actionTScroll();
						} else if (glo.tuto12ECGF) {
							glo.tScrollSliderPos2--;
							tutoA.actionTScroll12();
						} else if (glo.tuto13EGMF) {
							glo.tScrollSliderPos2--;
							tutoA.actionTScrollEGM();
						} else if (glo.tuto15CSPF) {
							glo.tScrollSliderPos2--;
							tutoA.actionTScrollCSP();
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					}
				} else if (glo.tutoTextF) {
					// overlay page control

					if ((int)Event.current.keyCode == 275) {  // right arrow
						// The page id moves first and is then checked against nofPages. Past the
						// last page it is set back to j minus 1, with no redraw and no sound. For
						// example, with 5 pages on page 4, a right arrow gives 5, which becomes 4
						// again.
						glo.tutoPageId++;
						j = tutoPA.nofPages ();

						if (glo.tutoPageId < j) {
							if (glo.tutoLayer == 0) {
								// Layer 0 rebuilds root text and deeper layers rebuild page text,
								// before actionPage applies the new page.
								tutoPA.RootText ();
							} else {
								tutoPA.PText ();
							}
							tutoPA.actionPage ();

							if (glo.sounds) {
								mark.snd5.GetComponent<AudioSource>().Play();
							}
						} else {
							glo.tutoPageId = j-1;
						}
					} else if ((int)Event.current.keyCode == 276) {  // left arrow
						// Going below 0 resets the id to 0, again with no redraw and no sound.
						glo.tutoPageId--;
						if (glo.tutoPageId >= 0) {
							if (glo.tutoLayer == 0) {
								tutoPA.RootText ();
							} else {
								tutoPA.PText ();
							}
							tutoPA.actionPage ();

							if (glo.sounds) {
								mark.snd5.GetComponent<AudioSource>().Play();
							}
						} else {
							glo.tutoPageId = 0;
						}
					}

				} else if (glo.LV1DF) {  // pace TPW selected

					if ((int)Event.current.keyCode == 273) {  // up arrow
						// Up and down change paceDelay1 in steps of 5 and keep it between
						// paceDelay1Min and paceDelay1Max. For example, at Max minus 3, up gives
						// Max. The sound plays even when the value is clamped.
						glo.paceDelay1 += 5;
						if (glo.paceDelay1 > glo.paceDelay1Max) {
							glo.paceDelay1 = glo.paceDelay1Max;
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					} else if ((int)Event.current.keyCode == 274) {  // down arrow
						glo.paceDelay1 -= 5;
						if (glo.paceDelay1 < glo.paceDelay1Min) {
							glo.paceDelay1 = glo.paceDelay1Min;
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					}					

				} else if (glo.LV2DF) {  // pace TPW selected

					if ((int)Event.current.keyCode == 273) {  // up arrow
						// The same stepping applies to paceDelay2, but only when LV1DF is not set.
						glo.paceDelay2 += 5;
						if (glo.paceDelay2 > glo.paceDelay2Max) {
							glo.paceDelay2 = glo.paceDelay2Max;
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					} else if ((int)Event.current.keyCode == 274) {  // down arrow
						glo.paceDelay2 -= 5;
						if (glo.paceDelay2 < glo.paceDelay2Min) {
							glo.paceDelay2 = glo.paceDelay2Min;
						}

						if (glo.sounds) {
							mark.snd5.GetComponent<AudioSource>().Play();
						}
					}
				}
			}

			// The logo is drawn in every state, while copyGui is drawn only when the
			// white-background cycle is at 0.
			tutoG.logoGui ();

			if (glo.whiteId == 0) {
				tutoG.copyGui ();
			}

			// The pathoVisF branch replaces every panel in the else branch. The first call loads
			// pathology 0, brightens the background, opens the EP GUI and shows atria, ventricles
			// and CT, then clears pathoVisOnceF so this setup runs once.
			if (glo.pathoVisF) {  // visualise 3D model at below default parameters

				if (glo.pathoVisOnceF) {
					glo.pathoId = 0;
					glo.resetOnLoad = true;
					glo.loadLocalPatho = true;
					glo.brightF = true;
					tutoA.actionBgnd();

					glo.showAnat = true;
					glo.guiEP = true;
					tutoA.actionGUIEP ();

					glo.aVisF = true;
					glo.showAtria = true;
					glo.vVisF = true;
					glo.showVentricles = true;
					glo.ctVisF = true;
					glo.showCT = true;

					glo.pathoVisOnceF = false;
				}

				// 3D model rotation control

				if (glo.visF) {
					tutoG.visMenu ();
				}
			} else {

				// Editor panels appear only for productTag 1 on platforms other than Android,
				// iPhone and WebGL. The edit menu has its own condition, while regions, EP
				// parameters, ECG parameters and the pacing editor share one and draw in that
				// order.
				if (glo.productTag == 1 && Application.platform != RuntimePlatform.Android  && 
					Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.WebGLPlayer) {
					// base editor menu

					if (!glo.tutoTmenuF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF) {
						tutoGE.editMenu ();
					}

					// base editor regions selector

					if (glo.guiEP && glo.editPathoF && !glo.tutoTmenuF && !glo.visF) {
						tutoGE.regions ();
					}

					// base editor EP tissue parameter sliders

					if (glo.guiEP && glo.editPathoF && !glo.tutoTmenuF && !glo.visF) {
						tutoGE.EPparams ();
					}

					// base editor ECG parameter sliders

					if (glo.guiEP && glo.editPathoF && !glo.tutoTmenuF && !glo.visF) {
						tutoGE.ECGparams ();
					}

					// base editor pacing: the Re-entry button (direct stimulation) and its PES editor

					if (glo.guiEP && glo.editPathoF && !glo.tutoTmenuF && !glo.visF) {
						tutoGE.pacingEditGUI ();
					}
				}

				// show white boxes

				if (glo.graphWhiteBoxesF) {
					// White boxes are drawn before the menus, so the menus drawn after them appear
					// over them.
					tutoG.ecgWhiteBoxes ();
				}
					
				// left menu GUI

				if (!glo.fullScreenECGF) {
					tutoG.leftMenuGUI ();
				}
	
				// title

				if (!glo.fullScreenECGF && !glo.ecgTestShowF && !glo.quizF && !glo.guiEPp && !glo.starterSplashF && 
					!glo.loginF && !glo.disclaimerNoticeF && !glo.showLicence) {
					tutoG.title ();
				}

				// tutorial navigation menu

				if (!glo.fullScreenECGF) {
					// Called for every mode, unlike the per-mode index markers above.
					tuto0n.navigationMain ();  // current tutorial (if any)
				}

				// left and right menu GUI

				if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer) {
					// The right menu appears only in standalone Windows and macOS players, and not
					// in full-screen ECG or for the listed product tags and tutorial levels.
					if (!glo.fullScreenECGF && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && 
						glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
						tutoG.rightMenuGUI ();
					}
				}

				// login/signup GUI

				if (glo.loginF && !glo.quitNoticeF && !glo.versionNoticeF && !glo.motdNoticeF) {
					// Login is hidden while the quit, version or message-of-the-day notices are
					// up.
					tutoG.loginGUI ();
				}

				// starter splash GUI

				if (glo.starterSplashF && !glo.quitNoticeF && !glo.versionNoticeF && !glo.motdNoticeF && !glo.resLimitNoticeF && !glo.expiredLicenceF) {
					tutoG.starterSplash ();
				}

				// timing display

				if (glo.timeReportF && !glo.quitNoticeF) {
					// The clock, progress and licence-days labels share one condition.
					tutoG.tutoClock ();
					tutoG.tutoProgress ();
					tutoG.licenceDaysLabel ();
				}

				// simulation menu 

				if (!glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && !glo.motdNoticeF) {
					tutoG.simMenu ();
				}

				// ECG menu (collapsing menu from simMenu)

				if (glo.guiECGp && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF 
					&& !glo.motdNoticeF) {
					// The four collapsing menus are each gated by their own guiXXXp flag. Only the
					// EP menu is also hidden when the main or tutorial menu is open.
					tutoG.ECGsimMenu ();
				}

				// EP menu (collapsing menu from simMenu)

				if (glo.guiEPp && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && 
					!glo.mainMenuF && !glo.tutoTmenuF && !glo.motdNoticeF) {
					tutoG.EPsimMenu ();
				}

				// PAC menu (collapsing menu from simMenu)

				if (glo.guiPACp && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && !glo.motdNoticeF) {
					tutoG.PACsimMenu ();
				}

				// PHA menu (collapsing menu from simMenu)

				if (glo.guiPHAp && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && !glo.motdNoticeF) {
					tutoG.PHAsimMenu ();
				}

				// HR zero indicator

				if (glo.guiEP && glo.HRlabelF && !glo.ecgTestShowF && !glo.whiteF && !glo.quizF && !glo.guiEPp) {
					tutoG.HRlabel ();
				}

				// ECG Speed label

				if (glo.guiEP && !glo.aboutF && !glo.cpdNoticeF && !glo.feedbackF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.starterSplashF && 
					!glo.loginF && !glo.showLicence && !glo.disclaimerNoticeF) {
					tutoG.ecgSpeedLabel ();
				}

				// single ECG

				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
					// For productTag 17 or 18, or levels 60 or 71, the single ECG uses a shorter
					// condition. It can still show with the main menu open when singleECGloc is 2.
					// Elsewhere, many overlays hide it. In both cases the pause/scroll control is
					// skipped while pickDragF is set.
					if (glo.guiEP && glo.tutoSingleECGF && !glo.aboutF && !glo.feedbackF && (!glo.mainMenuF || glo.singleECGloc == 2)) {

						if (!glo.pickDragF) {  // ignore while picking colliders
							tutoG.pauseScrollGUI ();
						}
						tutoG.liveECGgui ();
					}
				} else {
					if (glo.guiEP && glo.tutoSingleECGF && !glo.guiEPp && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF && 
						!glo.cpdNoticeF && !glo.mainMenuF && !glo.tutoTmenuF && !glo.feedbackF && !glo.disclaimerNoticeF && 
						!glo.starterSplashF && !glo.loginF && !glo.inAppGuiF && !glo.showLicence) {

						if (!glo.pickDragF) {  // ignore while picking colliders
							tutoG.pauseScrollGUI ();
						}
						tutoG.liveECGgui ();
					}
				}

				// half screen ECGs (hides small ECG)

				if (glo.guiEP && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF) {
					// Any of the three half-screen views draws the half-screen ECG panel.
					if (glo.tuto12ECGF || glo.tuto13EGMF || glo.tuto15CSPF) {
						tutoG.halfScreenECGgui ();
					}
				}

				// options

				if (glo.optionsF && !glo.ecgTestShowF && !glo.fullScreenECGF && !glo.starterSplashF) {
					tutoG.options ();
				}

				// visualisation control

				if (glo.visF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && 
					!glo.tutoTmenuF && !glo.mainMenuF && !glo.editPathoF && !glo.aboutF && !glo.feedbackF) {
					tutoG.visMenu ();
				}

				// tools

				if (glo.toolF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.whiteF && 
					!glo.tutoTmenuF && !glo.mainMenuF && !glo.editPathoF && !glo.aboutF && !glo.feedbackF) {
					tutoG.toolMenu ();
				}

				// full screen ecg

				if (glo.fullScreenECGF && !glo.ecgTestShowF) {
					tutoG.fullScreenECGgui ();
				}

				// multi-ECG

				if (glo.tutoLevelId == 58) {
					// Only tutorial level 58 draws the multi-ECG panels. The two-line panel does
					// not need mppGUIF.
					if (glo.mppGUIF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.starterSplashF && !glo.aboutF) {
						tutoG.mppGUI ();
					}

					if (!glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
						tutoG.mppGUI_2L ();
					}
				}

				// about

				if (glo.aboutF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.about ();
				}

				// feedback menu 

				if (glo.feedbackF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.feedbackGUI ();
				}

				// CPD 

				if (glo.cpdGUIF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdGUI ();
				}

				// snapshot

				if (glo.snapshotInfoF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.snapshotInfo ();
				}

				// pacing passenger wire (epg) page handle GUI

				if (glo.paPESu && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF && 
					!glo.reviewNoticeF && !glo.cpdNoticeF && !glo.tutoScoreNoticeF && !glo.cpdGUIF && 
					!glo.cpdThankNoticeF && !glo.cpdExistNoticeF && !glo.cpdScoredNotSubmittedF && 
					!glo.cpdBadScoreNoticeF && !glo.cpdNotValidNoticeF && !glo.quitNoticeF) {
					// Passenger-wire pacing draws its parameter panel and then the wire insertion
					// control. Vein entry is drawn only before paFFtpw is set.
					tutoGP.PESu ();
					tutoG.insertWireGUI ();

					if (!glo.paFFtpw) {
						tutoG.veinWireEntryGUI ();
					}
				}

				// pacing EPG catheter page handle GUI

				if (glo.paPESepg && !glo.aboutF && !glo.feedbackF && !glo.feedbackThankNoticeF && !glo.feedbackErrorNoticeF && 
					!glo.feedbackUploadErrorNoticeF && !glo.quitNoticeF) {

					// In EPG pacing the handle panels are skipped while the main menu is open.
					// Vein entry is drawn until paFFepg is set.
					if (!glo.mainMenuF) {
						tutoGP.PESepg ();
						tutoG.insertWireGUI ();
					}

					if (!glo.paFFepg) {
						tutoG.veinWireEntryGUI ();
					}
				}

				// pacing electrical capture threshold calculator

				if (glo.paPEScBox && !glo.ecgTestShowF && !glo.aboutF) {
					// The capture threshold calculator is drawn for as long as its box flag is
					// set, even in full-screen ECG.
					tutoGP.PEScep ();
				}

				// pacing ablation lesion calculator

				if (glo.paABLcBox && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
					tutoGP.ABLcep ();
				}

				// pacing tutorial parameter page handle GUI

				if (glo.tutoParamF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF && !glo.feedbackF) {
					tutoGP.paramGUI ();
				}

				// inAppGui

				if (glo.inAppGuiF && !glo.quitNoticeF && !glo.versionNoticeF && !glo.motdNoticeF) {
					tutoG.inAppGUI ();
				}

				// simulation speed monitor

				if (glo.guiEP && glo.speedMonitorF) {
					tutoG.speedMonitor ();
				}

				// ablate AV button

				if (glo.ablateAVbtn) {
					tutoG.ablateAVGUI ();
				}

				// pace RV button

				if (glo.paceRVbtn) {
					tutoG.paceRVGUI ();
				}

				// pathology label

				if (glo.pathoLabelF && !glo.quizF && glo.productTag != 18 && glo.tutoLevelId != 71 ) {
					if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						
						tutoG.pathoLabel ();
					} else if (glo.tutoSingleECGF && glo.guiEP && !glo.aboutF && !glo.feedbackF && !glo.tutoTmenuF && !glo.mainMenuF && 
						!glo.disclaimerNoticeF && !glo.cpdNoticeF && !glo.starterSplashF && !glo.loginF && !glo.showLicence &&
						!glo.paFFtpw && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {

						tutoG.pathoLabel ();
					}
				}

				// 13.0 EGM window

				if (glo.sim13EGMF && glo.guiEP && !glo.tutoTmenuF && !glo.aboutF && !glo.cpdNoticeF && 
					!glo.starterSplashF && !glo.loginF) {
					tutoG.EGMgui ();
				}

				// simulated catheter navigation control GUI

				if (glo.cathNavF && !glo.fullScreenECGF && !glo.tutoTmenuF && !glo.ecgTestShowF && 
					!glo.aboutF && !glo.cpdNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					// Two catheter navigation panels from different components share one
					// condition, and the parameter panel is drawn first.
					tutoGP.cathNavGUI ();
				}

				if (glo.cathNavF && !glo.fullScreenECGF && !glo.tutoTmenuF && !glo.ecgTestShowF && 
					!glo.aboutF && !glo.cpdNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cathNavGUI ();
				}

				// in app notices

				if (glo.disclaimerNoticeF && !glo.noInternetNoticeF && !glo.starterSplashF && !glo.quitNoticeF && !glo.versionNoticeF && !glo.motdNoticeF) {
					// Notices are drawn in call order. In immediate-mode GUI, later controls at
					// the same depth cover earlier ones. Most notices are also suppressed while
					// the quit notice is up.
					tutoG.disclaimerNotice ();
				}

				if (glo.noInternetNoticeF && !glo.starterSplashF && !glo.quitNoticeF) {
					tutoG.noInternetNotice ();
				}

				if (glo.trialQuitNoticeF && !glo.starterSplashF && !glo.quitNoticeF) {
					tutoG.trialQuitNotice ();
				}

				if (glo.exceededConcurLimitF && !glo.quitNoticeF) {
					tutoG.exceededConcurNotice ();
				}

				if (glo.quitNoticeF) {
					tutoG.quitNotice ();
				}

				// The message of the day is held back while the version notice is shown.
				if (glo.motdNoticeF && !glo.versionNoticeF) {
					tutoG.motdNotice ();
				}

				if (glo.versionNoticeF) {
					tutoG.versionNotice ();
				}

				if (glo.incorrectLoginF && !glo.quitNoticeF) {
					tutoG.incorrectLoginNotice ();
				}

				if (glo.invalidMachineIdF && !glo.quitNoticeF) {
					tutoG.invalidMachineIdNotice ();
				}

				if (glo.expiredLicenceF  && !glo.quitNoticeF) {
					tutoG.expiredLicenceNotice ();
				}

				if (glo.blockedUserF && !glo.quitNoticeF) {
					tutoG.blockedUserNotice ();
				}

				// Any of the four purchase flags shows the same purchase notice, unless the
				// splash, login or quit screen is up.
				if (glo.purchaseNoticeF || glo.purchaseNoticePACF || glo.purchaseNoticeCEPF || glo.purchaseNoticePROF) {
					if (!glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
						tutoG.purchaseNotice ();
					}
				}

				if (glo.rndNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.rndNotice ();
				}

				if (glo.feedbackErrorNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.feedbackErrorNotice ();
				}

				if (glo.feedbackUploadErrorNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.feedbackUploadErrorNotice ();
				}

				if (glo.feedbackThankNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.feedbackThankNotice ();
				}

				if (glo.reviewNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.reviewNotice ();
				}

				if (glo.cpdNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF && !glo.motdNoticeF && !glo.versionNoticeF) {
					tutoG.cpdNotice ();
				}

				if (glo.cpdThankNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdThankNotice ();
				}

				if (glo.cpdErrorNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdErrorNotice ();
				}

				if (glo.cpdNotValidNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdNotValidNotice ();
				}

				if (glo.cpdBadScoreNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdBadScoreNotice ();
				}

				if (glo.cpdExistNoticeF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdExistNotice ();
				}

				if (glo.cpdScoredNotSubmittedF && !glo.starterSplashF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.cpdScoredNotSubmittedNotice ();
				}

				if (glo.tutoScoreNoticeF) {
					tutoG.tutoScoreNotice ();
				}

				if (glo.tutoExerciseNoticeF) {
					tutoG.tutoExerciseNotice ();
				}

				if (glo.resLimitNoticeF && !glo.loginF && !glo.quitNoticeF) {
					tutoG.resLimitNotice ();
				}

				if (glo.ecgNoticeF) {
					// The notice receives the current pathology's name, so pathoId must be a valid
					// index into pathoName.
					tutoG.ecgNotice (glo.pathoName [glo.pathoId]);
				}

				if (glo.KCnoticeF) {
					tutoG.KCnotice ();
				}

				if (glo.KCendNoticeF) {
					tutoG.KCendNotice ();
				}

				if (glo.bbbActF) {
					tutoG.bbbNotice ();
				}

				if ((glo.productTag == 18 || glo.tutoLevelId == 71) && glo.paFFpac || glo.paPESu) {
					tutoG.cspNotice ();
				}

				// tooltip

				if (glo.toolTipF) {
					tutoG.toolTip();
				}
			}

			// Tutorial menu navigation is picked by tutoMenuMode, which maps to navigators in its
			// own order; for example, 7 gives tuto11n and 10 gives tuto9n. Values 12 to 14, and
			// any other value, draw nothing. This runs after both pathoVisF branches.
			switch (glo.tutoMenuMode) {

			case 0:
				tuto1n.navigation ();
				break;
			case 1:
				tuto3n.navigation ();
				break;
			case 2:
				tuto4n.navigation ();
				break;
			case 3:
				tuto5n.navigation ();
				break;
			case 4:
				tuto6n.navigation ();
				break;
			case 5:
				tuto7n.navigation ();
				break;
			case 6:
				tuto8n.navigation ();
				break;
			case 7:
				tuto11n.navigation ();
				break;
			case 8:
				tuto12n.navigation ();
				break;
			case 9:
				tuto13n.navigation ();
				break;
			case 10:
				tuto9n.navigation ();
				break;
			case 11:
				tuto14n.navigation ();
				break;
			case 12:
			case 13:
			case 14:
				break;
			}
		}
	}
}
