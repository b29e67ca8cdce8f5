/*
 * Turns GUI toggles into changes of shared state. Almost every public action first reads a flag
 * that the caller has already set on the Global component, then sets show, hide and reset
 * requests, other flags and camera view flags that other components act on later. Views and panels
 * are kept mutually exclusive: an action clears the other item's flag and then calls that item's
 * action, which then runs its closing branch, so the flag must always be set before the call. Many
 * actions end by resuming a paused ECG, closing the calipers and rerunning layout. The scroll
 * methods map a slider position into a ring buffer of stored samples and copy those samples back
 * into the loaders.
 */
using UnityEngine;
using System.Linq;
using System;


public class TutoGuiActions : MonoBehaviour {
		/// <summary>
		/// cam and camCtrl refer to the same scene object. cam is kept as a GameObject so that
		/// actionBgnd can recolour its Camera, while dummyCam only ever receives a background
		/// colour.
		/// </summary>
		GameObject cam, dummyCam, scr, scr2;
		/// <summary>
		/// glo holds nearly all the state that these actions read and write; the show, hide and
		/// reset requests set on it are picked up elsewhere.
		/// </summary>
		Global glo;
		Col col;
		Timer tim;
		Init ini;
		Marker mark;
		MarkerIndex markI;
		Pacing pac;
		WWWEcgGui ecgG;
		LoadA lfA;
		LoadCT lfCT;
		LoadV lfV;
		CameraCtrl camCtrl;
		SimInit simI;
		TutoGuiPar tutoGP;
		AccPath accP;
		Ablation abl;
		WWWUser use;
	
	/// <summary>
	/// Looks up every collaborator by absolute scene path. GameObject.Find returns null for a
	/// missing path, so a renamed or moved object fails here with a NullReferenceException on
	/// GetComponent. Because this runs in Awake, the references are in place before another
	/// script's Start or Update can call an action.
	/// </summary>
	void Awake(){
		scr = GameObject.Find("/Scr");
		glo = scr.GetComponent<Global>();
		col = scr.GetComponent<Col>();
		tim = scr.GetComponent<Timer>();
		ini = scr.GetComponent<Init>();
		use = scr.GetComponent<WWWUser>();

		scr2 = GameObject.Find("/Scr2");
		pac = scr2.GetComponent<Pacing>();
		accP = scr2.GetComponent<AccPath>();
		abl = scr2.GetComponent<Ablation>();
		ecgG = scr2.GetComponent<WWWEcgGui>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();

		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();

		camCtrl = GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<CameraCtrl>();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		dummyCam = GameObject.Find("/MainCamera/DummyCamera");

		simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();

		// TutoGuiPar must be on the same GameObject as this component. It is used for drug resets,
		// pacing rates, sync modes and the escape-rhythm reset.
		tutoGP = gameObject.GetComponent<TutoGuiPar>();
	}
	
	/// <summary>
	/// Opens or closes the 12-lead view according to glo.tuto12ECGF. Opening closes the EGM view,
	/// the single strip and the stroke view by clearing their flags and calling their actions.
	/// Closing brings back the full-screen simulation, and also the single strip unless the EGM
	/// view or the EP panel is open. Both paths then close the AP curve, resume a paused ECG, and
	/// finish with layout and a screen reset.
	/// </summary>
	public void actionTuto12ECG () {
		if(glo.tuto12ECGF)	{
			glo.fullScreenSimF = false;		
			// actionEGM now takes its closing branch. Because tuto12ECGF is already true at that
			// point, it skips its own full-screen and camera restore, so the two views do not undo
			// each other's settings.
			if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();	
			}
			// The single strip is hidden whenever the 12 leads are shown. Its flag is cleared
			// before the call so that actionTutoSingleECG takes its hide branch.
			glo.tutoSingleECGF = false;
			actionTutoSingleECG();
			if(glo.strokeF) {
				glo.strokeF = false;
				actionStroke();	
			}
			glo.sim12ECGF = true;
			glo.showGraphPaper12ECG = true;
			glo.graphWhiteBoxesF = true;
			glo.show12ECGGraph = true;
			glo.setCaliperColF = true;
			glo.changeScrollLineCol = true;
			glo.toolF = false;
			glo.visF = false;
			glo.HRlabelF = true;
			glo.resetGraph = true;		
			// With the flag cleared, textWindowAction stops any voice output, hides the index
			// curve and reruns layout.
			if(glo.tutoTextF) {
				glo.tutoTextF = false;
				textWindowAction(true);
			}
			// While pacing is active the spike markers are switched on again and reset, so they
			// start fresh on the redrawn graph.
			if(glo.PAF) {
				glo.paSpikeAshowF = true;
				glo.paSpikeVshowF = true;
				tim.resetSpikes();
			}	
			// Camera view memory: an active L3 or L7 view is moved into its b flag so the closing
			// branch can restore it. With neither view active and L0 off, L0 is turned on instead.
			// Example: camL3f true becomes camL3bf true and camL3f false, and the AP view is
			// applied again.
			if(glo.camL3f) {
				glo.camL3f = false;
				glo.camL3bf = true;
				camCtrl.setAPview(true);	
			}
			else if(glo.camL7f) {
				glo.camL7f = false;
				glo.camL7bf = true;
				camCtrl.setAPview(true);	
			}
			else if(!glo.camL0f) {
				glo.camL0f = true;
				camCtrl.setAPview(true);	
			} 	
			glo.ecgNoticeF = true;
		}
		else {
			// If the EGM view is still open, the full-screen simulation stays off. Otherwise it
			// returns, and the single strip returns only when guiEPp is false.
			if(!glo.tuto13EGMF) {
				glo.fullScreenSimF = true;
				if(!glo.guiEPp) {
					glo.tutoSingleECGF = true;
					actionTutoSingleECG();
				}
			}
			glo.sim12ECGF = false;
			glo.hide12ECGGraph = true;
			glo.hideGraphPaper12ECG = true;
			glo.graphWhiteBoxesF = false;
			// While paPESu is set, the heart-rate label is left alone. Otherwise it is hidden and
			// HRcalc recomputes HR once from the current rhythm and pacing flags.
			if(!glo.paPESu) {
				glo.HRlabelF = false;
				glo.HRlabelFlashF = false;
				HRcalc ();
			}
			// The text window reopens only when it is closed, the EP panel is closed, and the
			// level is below 62 and not 59. At the excluded levels it stays as it is.
			if(!glo.tutoTextF && !glo.guiEPp && glo.tutoLevelId < 62 && glo.tutoLevelId != 59) {
				glo.tutoTextF = true;
				textWindowAction(true);
			} 	 				
			// The camera restore is skipped while the EGM view is open. The first stored b flag
			// found is restored; failing that, an active L0 is cleared.
			if(!glo.tuto13EGMF) {
				if(glo.camL3bf && !glo.guiEPp) {
					glo.camL3f = true;
					glo.camL3bf = false;
					camCtrl.setAPview(true);	
				}	
				else if(glo.camL7bf && !glo.guiEPp) {
					glo.camL7f = true;
					glo.camL7bf = false;
					camCtrl.setAPview(true);	
				} else if(glo.camL0f && !glo.guiEPp) {
					glo.camL0f = false;
					camCtrl.setAPview(true);	
				} 	
			}
			glo.ecgNoticeF = false;
		}
		// Shared tail: closes the AP curve and requests product AP colours when the colour bar is
		// on. If the ECG was paused, it resumes it and closes the calipers, since the graph has
		// just been reset.
		if(glo.APf) {
			glo.APf = false;
			actionAP();
		}	
		if(glo.colBarF) {
			glo.resetProductAPcolF = true;
		}		
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}		
		glo.changeColECGlineF = true;
		// layout(true, true) reloads the panel rects, recomputes the camera shift and applies the
		// AP view again; resetScreen then requests a full redraw.
		layout(true, true);
		glo.resetScreen = true;
	}

	/// <summary>
	/// Uses the same scheme as actionTuto12ECG for the EGM view, driven by glo.tuto13EGMF. Opening
	/// closes the 12-lead view and the single strip, marks channels 0 to nEGMs-1 for drawing and
	/// clears all L3/L7 view memory. Unless something sets those flags again in the meantime, the
	/// closing branch then ends by turning L0 on.
	/// </summary>
	public void actionEGM () {
		int c;
		if(glo.tuto13EGMF) {
			glo.fullScreenSimF = false;		
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			glo.tutoSingleECGF = false;
			actionTutoSingleECG();
			glo.ecgWindowF = false;
		
			glo.sim13EGMF = true;
			// gF13e needs at least nEGMs entries; each one is set to true to draw that channel.
			for(c = 0; c < glo.nEGMs; c++) {
				glo.gF13e[c] = true;
			}
			glo.show13EGMGraph = true;
			glo.setCaliperColF = true;
			glo.changeScrollLineCol = true;
			glo.toolF = false;
			glo.visF = false;
			glo.resetGraph = true;
			// On opening, the text window is hidden only at levels below 59 or for product tag 12.
			// The closing branch mirrors this: it reopens the window only at level 59 or levels 62
			// to 70, and only when the product tag is not 12.
			if(glo.tutoLevelId < 59 || glo.productTag == 12) {
				if(glo.tutoTextF) {
					glo.tutoTextF = false;
					textWindowAction(true);
				}
			}	
			
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);	
		}
		else {
			if(!glo.tuto12ECGF) {
				glo.fullScreenSimF = true;
				if(!glo.guiEPp) {
					glo.tutoSingleECGF = true;
					actionTutoSingleECG();
				}
			}
			glo.sim13EGMF = false;
			for(c = 0; c < glo.nEGMs; c++) {
				glo.gF13e[c] = false;
			}
			glo.hide13EGMGraph = true;
			if(!glo.tutoTextF && glo.productTag != 12) {
				if(glo.tutoLevelId == 59 || (glo.tutoLevelId >= 62 && glo.tutoLevelId <= 70)) {
					glo.tutoTextF = true;
					textWindowAction(true);
				}
			}			

			// While the 12-lead view is still open, that view keeps control of the camera, so no
			// view is stored or changed here.
			if(!glo.tuto12ECGF) {
				if(glo.camL3f) {
					glo.camL3f = false;
					glo.camL3bf = true;
					camCtrl.setAPview(true);	
				}	
				else if(glo.camL7f) {
					glo.camL7f = false;
					glo.camL7bf = true;
					camCtrl.setAPview(true);	
				}	
				else if(!glo.camL0f) {
					glo.camL0f = true;
					camCtrl.setAPview(true);	
				} 	
			} 
		}
		if(glo.APf) {
			glo.APf = false;
			actionAP();
		}	

		if(glo.colBarF) {
			glo.resetProductAPcolF = true;
		}	
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;		
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}	
		glo.changeColECGlineF = true;
		layout(true, true);	
		glo.resetScreen = true;
	}
	
	/// <summary>
	/// Opens or closes the CSP graph according to glo.tuto15CSPF. Opening closes only those of the
	/// 12-lead view, EGM view and single strip that are on, then clears all L3/L7 view memory.
	/// Closing always restores the full-screen simulation, and the single strip too unless the EP
	/// panel is open.
	/// </summary>
	public void action15CSP () {
		if(glo.tuto15CSPF)	{
			glo.fullScreenSimF = false;		
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();
			}
			if(glo.tutoSingleECGF) {
				glo.tutoSingleECGF = false;
				actionTutoSingleECG();
			}
			glo.ecgWindowF = false;
			
			glo.sim15CSPF = true;
			glo.show15CSPGraph = true;
			glo.setCaliperColF = true;
			glo.changeScrollLineCol = true;
			glo.toolF = false;
			glo.visF = false;
			glo.resetGraph = true;	

			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);	
		}
		else {
			glo.sim15CSPF = false;
			glo.hide15CSPGraph = true;
			glo.fullScreenSimF = true;
			if(!glo.guiEPp) {
				glo.tutoSingleECGF = true;
				actionTutoSingleECG();
			}
		}
			
		if(glo.APf) {
			glo.APf = false;
			actionAP();
		}	
		if(glo.colBarF) {
			glo.resetProductAPcolF = true;
		}	
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}		
		glo.changeColECGlineF = true;
		layout(true, true);	
		glo.resetScreen = true;
	}	

	/// <summary>
	/// Prepares a CSP session in a fixed order. Old CSP flags are cleared first, then the ECG is
	/// set to speed id 3 (ratio 2, 50 mm/s) and rescaled. EGM initialisation is requested for the
	/// CT part only if it has not run yet. Default HIS cells are found, single-chamber pacing is
	/// set up at 100, and only then are the CSP cells found and the lead requested.
	/// </summary>
	public void actionInitCSP () {
		actionResetCSP();
		// actionECGspeed runs only when the speed actually changes. This avoids its filter change,
		// unpause and tile rebuild when the speed is already 3.
		if(glo.ecgSpeedId != 3) {
			glo.ecgSpeedId = 3;
			actionECGspeed();
		}
		ini.scaleECG(0, true);
		if(!glo.egmInitialisedF) {
			glo.egmInitAF = false;
			glo.egmInitCTF = true;
			glo.egmInitVF = false;
			glo.egmInitF = true;
		}
		ini.findDefaultHIScells();
		glo.EPwHISf = true;
		pac.setupSingleChamberPacing(100f, false);

		ini.findCSPcells();
		glo.cspSetLeadF = true;
		glo.showCSPleadF = true;
	}

	/// <summary>
	/// Clears every CSP setup request (cspSet…) and every CSP state flag (csp…), zeroes cspDV1 and
	/// sets the CSP time scale back to 1, so a new session starts from neutral values.
	/// </summary>
	public void actionResetCSP () {
		glo.cspSetNSHBPf = false;
		glo.cspSetSHBPf = false;
		glo.cspSetNSRBBPf = false;
		glo.cspSetSRBBPf = false;
		glo.cspSetNSLBBPf = false;
		glo.cspSetSLBBPf = false;
		glo.cspSetNSLAFPf = false;
		glo.cspSetSLAFPf = false;
		glo.cspSetNSLPFPf = false;
		glo.cspSetSLPFPf = false;
		glo.cspSetLVSPf = false;
		glo.cspNSHBPf = false;
		glo.cspSHBPf = false;
		glo.cspNSRBBPf = false;
		glo.cspSRBBPf = false;
		glo.cspNSLBBPf = false;
		glo.cspSLBBPf = false;
		glo.cspNSLAFPf = false;
		glo.cspSLAFPf = false;
		glo.cspNSLPFPf = false;
		glo.cspSLPFPf = false;
		glo.cspLVSPf = false;
		glo.cspLVPf = false;
		glo.cspRVPf = false;
		glo.cspInsThreshF = false;
		glo.cspDV1 = 0;
		glo.cspTimeScF = 1f;	
	}

	/// <summary>
	/// Shows or hides the single-lead strip according to glo.tutoSingleECGF. Hiding clears only the
	/// drawing flags in gF; the ecgF entry set by actionSelectSingleECG stays set.
	/// </summary>
	public void actionTutoSingleECG () {
		if(glo.tutoSingleECGF) {
			glo.simSingleECGF = true;
			glo.showSingleECGGraph = true;
			actionSelectSingleECG();	
		}
		else {
			glo.simSingleECGF = false;
			glo.hideSingleECGGraph = true;
			glo.hideScrollLines = true;
			actionDeselectSingleECG();
		}
	}	
	
	/// <summary>
	/// Switches the graph to full screen according to glo.fullScreenECGF. Entering turns the 3D
	/// camera off, hides the single strip, puts an open 12-lead view into format 1 (4×4) and blinds
	/// the scene for an open EGM view. It also closes the editors, tool panels, leads and text
	/// window. Leaving turns the camera back on, sets format 2 (12×1) and unblinds.
	/// </summary>
	public void actionFullScreenECG () {
		if(glo.fullScreenECGF) {
			glo.cameraOff = true;
			if(glo.tutoSingleECGF) {
				glo.tutoSingleECGF = false;
				actionTutoSingleECG();
			}
			if(glo.tuto12ECGF) {
				glo.ecg12Format = 1;
				actionECGFormat();	
			}
			if(glo.tuto13EGMF) {
				glo.blindF = true;
				actionBlind();
			}
			glo.editPathoF = false;
			glo.optionsF = false;
			glo.tutoParamF = false;
			glo.paramDragF = false;
			glo.toolF = false;
			glo.visF = false;
			glo.label3DAnatF = false;
			glo.imgWindowF = false;
			if(glo.leadF) {
				glo.leadF = false;
				actionLeads();
			}
			if(glo.tutoTextF) {
				glo.tutoTextF = false;
				textWindowAction(true);
			}
			if(glo.PAF) {
				glo.paSpikeAshowF = true;
				glo.paSpikeVshowF = true;
				tim.resetSpikes();
			}	
		}
		else {
			glo.cameraOff = false;
			glo.optionsF = true;
			if(glo.tuto12ECGF) {
				glo.ecg12Format = 2;
				actionECGFormat();	
			}
			if(glo.tuto13EGMF) {
				glo.blindF = false;
				actionBlind();
			}
		}
		// Both directions request a redraw, graph paper for an open 12-lead view and new caliper
		// colours, and resume a paused strip.
		glo.resetScreen = true;	
		if(glo.tuto12ECGF) {
			glo.showGraphPaper12ECG = true;
		}
		glo.setCaliperColF = true;
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}
	}
	
	/// <summary>
	/// Maps glo.ecg12Format to the 12-lead grid: 0 gives 6×2, 1 gives 4×4 and 2 gives 12×1, so each
	/// layout holds 12 cells. Any other value leaves rows and columns unchanged but still resets
	/// the graph.
	/// </summary>
	public void actionECGFormat () {
		if(glo.ecg12Format == 0) {
			glo.ecg12Rows = 6;
			glo.ecg12Columns = 2;		
		}
		else if(glo.ecg12Format == 1) {
			glo.ecg12Rows = 4;
			glo.ecg12Columns = 4;	
		}
		else if(glo.ecg12Format == 2) {
			glo.ecg12Rows = 12;
			glo.ecg12Columns = 1;
		}
		glo.resetGraph = true;
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}	
	}
	
	/// <summary>
	/// Makes glo.ecgSet the only active lead in gF and ecgF. The loop clears 12 entries, so both
	/// arrays need at least 12, and ecgSet must lie in 0..11 or the two assignments throw. Wave,
	/// interval and spike state is reset so that marks from the previous lead are not carried over.
	/// </summary>
	public void actionSelectSingleECG () {
		int c;
		for (c = 0; c < 12; c++) {
			glo.gF[c] = false;
			glo.ecgF[c] = false;
		}
		glo.gF[glo.ecgSet] = true;
		glo.ecgF[glo.ecgSet] = true;
		if(glo.leadF) {
			glo.showLeads = true;	
		}
		tim.resetWavesAndIntervals();
		tim.resetSpikes();
		glo.resetGraph = true;	
	}		
	
	public void actionDeselectSingleECG () {
		for (int c = 0; c < 12; c++) {
			glo.gF[c] = false;
		}
	}		

	/// <summary>
	/// Turns the single-strip scroll slider into a ring-buffer index and loads that moment into the
	/// display. The slider is clamped to 0..gT, and its distance back from gT is converted to
	/// samples: round((pos − gT) × 10 / (dT × resECGsf × ecgSpeedR)), which is zero or negative.
	/// Example with dT, resECGsf and ecgSpeedR all 1: gT 500 and pos 460 give −400.
	/// </summary>
	public void actionTScroll () {
		if(glo.tScrollSliderPos1 < 0f) {
			glo.tScrollSliderPos1 = 0f;
		}
		if(glo.tScrollSliderPos1 > glo.gT) {
			glo.tScrollSliderPos1 = glo.gT;
		}
		glo.tScroll = Mathf.RoundToInt((glo.tScrollSliderPos1 - glo.gT) * 10f / (glo.dT * glo.resECGsf * glo.ecgSpeedR));
		// The scroll can go back at most tScrollLength − 1 samples. Beyond that, tScroll is pinned
		// and the slider is moved forward to match. Example: tScrollLength 300, gT 500, pos 400
		// gives −1000, pinned to −299, and the slider becomes floor(500 − 29.9) = 470.
		if(glo.tScroll < -(glo.tScrollLength-1)) {
			glo.tScroll = -(glo.tScrollLength-1);
			glo.tScrollSliderPos1 = Mathf.FloorToInt(glo.gT + glo.tScroll * glo.dT * glo.resECGsf * glo.ecgSpeedR / 10f);
		}
		// Screen x of the scroll line: graph start plus spacing plus slider position.
		glo.tScrollLinePosS1 = glo.gStart.x + glo.sp + glo.tScrollSliderPos1;
		// sT − 1 is the newest stored sample; adding the negative tScroll steps back from it, and
		// the checks bring the result into 0..tScrollLength−1. Example with tScrollLength 300: sT
		// 10 and tScroll −5 give 4 with no wrap. sT 3 and tScroll −5 give −3, plus 301, which is
		// 298.
		glo.sTp = glo.sT - 1 + glo.tScroll;
			if(glo.sTp < 0) {
				glo.sTp = glo.sTp + (glo.tScrollLength + 1);
				if(glo.sTp > glo.tScrollLength-1) {
					glo.sTp = glo.sTp - glo.tScrollLength;
				}
			}
			else if(glo.sTp > glo.tScrollLength-1) {
				glo.sTp = glo.sTp - glo.tScrollLength;
			}
		// retrieveScrollEHV reads tScrollLinePosS1, so the line position must be updated before
		// this call.
		retrieveScrollAP(glo.sTp);
		if(glo.ehvF) {
			retrieveScrollEHV(glo.sTp);
		}			
	}
	
	/// <summary>
	/// Same mapping as actionTScroll for the 12-lead graph, using gT12 and gStart12, but with
	/// FloorToInt instead of rounding, so a fractional offset moves one sample further back (−1.5
	/// becomes −2). In the 6×2 format a second line, S3, is placed for the right column, one graph
	/// width plus spacing further right.
	/// </summary>
	public void actionTScroll12 () {
		if(glo.tScrollSliderPos2 < 0f) {
			glo.tScrollSliderPos2 = 0f;
		}
		if(glo.tScrollSliderPos2 > glo.gT12) {
			glo.tScrollSliderPos2 = glo.gT12;
		}
		glo.tScroll = Mathf.FloorToInt((glo.tScrollSliderPos2 - glo.gT12) * 10f / (glo.dT * glo.resECGsf * glo.ecgSpeedR));
		if(glo.tScroll < -(glo.tScrollLength-1)) {
			glo.tScroll = -(glo.tScrollLength-1);
			glo.tScrollSliderPos2 = Mathf.FloorToInt(glo.gT12 + glo.tScroll * glo.dT * glo.resECGsf * glo.ecgSpeedR / 10f);
		}
		glo.tScrollLinePosS2 = glo.gStart12.x + glo.sp + glo.tScrollSliderPos2;
		if(glo.ecg12Format == 0) {
			glo.tScrollLinePosS3 = glo.gStart12.x + (glo.gSize12.x + glo.sp) + glo.tScrollSliderPos2;
		}
		glo.sTp = glo.sT - 1 + glo.tScroll;
			if(glo.sTp < 0) {
				glo.sTp = glo.sTp + (glo.tScrollLength + 1);
				if(glo.sTp > glo.tScrollLength-1) {
					glo.sTp = glo.sTp - glo.tScrollLength;
				}
			}
			else if(glo.sTp > glo.tScrollLength-1) {
				glo.sTp = glo.sTp - glo.tScrollLength;
			}
		retrieveScrollAP(glo.sTp);
		if(glo.ehvF) {
			retrieveScrollEHV(glo.sTp);
		}		
	}
	
	/// <summary>
	/// Same mapping for the EGM graph, using gT13e and gStart13e. Only the loader potentials are
	/// loaded; the EHV sample and the ECG scroll point are not refreshed here, even with ehvF set.
	/// </summary>
	public void actionTScrollEGM () {
		if(glo.tScrollSliderPos2 < 0f) {
			glo.tScrollSliderPos2 = 0f;
		}
		if(glo.tScrollSliderPos2 > glo.gT13e) {
			glo.tScrollSliderPos2 = glo.gT13e;
		}
		glo.tScroll = Mathf.FloorToInt((glo.tScrollSliderPos2 - glo.gT13e) * 10f / (glo.dT * glo.resECGsf * glo.ecgSpeedR));
		if(glo.tScroll < -(glo.tScrollLength-1)) {
			glo.tScroll = -(glo.tScrollLength-1);
			glo.tScrollSliderPos2 = Mathf.FloorToInt(glo.gT13e + glo.tScroll * glo.dT * glo.resECGsf * glo.ecgSpeedR / 10f);
		}
		glo.tScrollLinePosS2 = glo.gStart13e.x + glo.sp + glo.tScrollSliderPos2;
		glo.sTp = glo.sT - 1 + glo.tScroll;
			if(glo.sTp < 0) {
				glo.sTp = glo.sTp + (glo.tScrollLength + 1);
				if(glo.sTp > glo.tScrollLength-1) {
					glo.sTp = glo.sTp - glo.tScrollLength;
				}
			}
			else if(glo.sTp > glo.tScrollLength-1) {
				glo.sTp = glo.sTp - glo.tScrollLength;
			}
		retrieveScrollAP(glo.sTp);
	}		
	
	/// <summary>
	/// Same mapping for the CSP graph, using gT15 and gStart15. It then loads the loader potentials
	/// and, with ehvF set, the EHV sample.
	/// </summary>
	public void actionTScrollCSP () {
		if(glo.tScrollSliderPos2 < 0f) {
			glo.tScrollSliderPos2 = 0f;
		}
		if(glo.tScrollSliderPos2 > glo.gT15) {
			glo.tScrollSliderPos2 = glo.gT15;
		}
		glo.tScroll = Mathf.FloorToInt((glo.tScrollSliderPos2 - glo.gT15) * 10f / (glo.dT * glo.resECGsf * glo.ecgSpeedR));
		if(glo.tScroll < -(glo.tScrollLength-1)) {
			glo.tScroll = -(glo.tScrollLength-1);
			glo.tScrollSliderPos2 = Mathf.FloorToInt(glo.gT15 + glo.tScroll * glo.dT * glo.resECGsf * glo.ecgSpeedR / 10f);
		}
		glo.tScrollLinePosS2 = glo.gStart15.x + glo.sp + glo.tScrollSliderPos2;

		glo.sTp = glo.sT - 1 + glo.tScroll;
			if(glo.sTp < 0) {
				glo.sTp = glo.sTp + (glo.tScrollLength + 1);
				if(glo.sTp > glo.tScrollLength-1) {
					glo.sTp = glo.sTp - glo.tScrollLength;
				}
			}
			else if(glo.sTp > glo.tScrollLength-1) {
				glo.sTp = glo.sTp - glo.tScrollLength;
			}
		retrieveScrollAP(glo.sTp);
		if(glo.ehvF) {
			retrieveScrollEHV(glo.sTp);
		}		
	}		

	/// <summary>
	/// For the A, CT and V loaders, copies sample tt of each cell's stored history into its current
	/// value cAP and sets aF when that value exceeds 1. A and V cells are skipped unless on is set
	/// and abe and aba are both clear; CT cells are skipped only when aba is set. Skipped cells
	/// keep their present values. tt must lie within every stored array.
	/// </summary>
	void retrieveScrollAP (int tt) {
		int c;
		float[] cAPpreTemp;
		for(c = 0; c < lfA.nC; c++) {
			if(lfA.on[c] && !lfA.abe[c] && !lfA.aba[c]) {
				// cAPpreA holds one float array per cell without a static type, hence the cast; an
				// element of any other type throws InvalidCastException.
				cAPpreTemp = (float[])lfA.cAPpreA[c];
				lfA.cAP[c] = cAPpreTemp[tt];
				// The test is strict: a value of exactly 1 leaves aF false.
				if(lfA.cAP[c] > 1f) {
					lfA.aF[c] = true;
				}
				else {
					lfA.aF[c] = false;
				}
			}
		}						
		for(c = 0; c < lfCT.nC; c++) {
			if(!lfCT.aba[c]) {
				cAPpreTemp = (float[])lfCT.cAPpreA[c];
				lfCT.cAP[c] = cAPpreTemp[tt];
				if(lfCT.cAP[c] > 1f) {
					lfCT.aF[c] = true;
				}
				else {
					lfCT.aF[c] = false;
				}
			}
		}						
		for(c = 0; c < lfV.nC; c++) {
			if(lfV.on[c] && !lfV.abe[c] && !lfV.aba[c]) {
				cAPpreTemp = (float[])lfV.cAPpreA[c];
				lfV.cAP[c] = cAPpreTemp[tt];
				if(lfV.cAP[c] > 1f) {
					lfV.aF[c] = true;
				}
				else {
					lfV.aF[c] = false;
				}
			}
		}			
	}
	
	/// <summary>
	/// Loads EHV sample tt and, with leads shown, the selected lead's stored voltage. It then
	/// places ecgScrollPoint on the scroll line at y = round(base.y + stripeHalf × ecgVSF ×
	/// voltage). Example: base.y 200, stripeHalf 50, ecgVSF 1 and voltage 0.4 give y 220.
	/// </summary>
	void retrieveScrollEHV (int tt) {
			glo.EHV = glo.EHVstore[tt];
			if(glo.leadF) {
				float[] ecgVTemp = (float[])glo.ecgVstore[glo.ecgSet];
				glo.ecgV[glo.ecgSet] = ecgVTemp[tt];
				if(glo.tutoSingleECGF) {	
					glo.ecgScrollPoint = new Vector2(glo.tScrollLinePosS1, Mathf.RoundToInt(glo.gSBase[glo.ecgSet].y + glo.gStripeHalf * glo.ecgVSF * glo.ecgV[glo.ecgSet]));	
				}	
				else if(glo.tuto12ECGF) {
					// Per 12-lead format: 12×1 uses line S2, and 6×2 puts leads 0–5 on the left
					// line S2 and leads 6–11 on the right line S3. Format 1 (4×4) has no case
					// here, so the scroll point keeps its last value.
					if(glo.ecg12Format == 2) {
						glo.ecgScrollPoint = new Vector2(glo.tScrollLinePosS2, Mathf.RoundToInt(glo.gSBase12[glo.ecgSet].y + glo.gStripeHalf12 * glo.ecgVSF * glo.ecgV[glo.ecgSet]));	
					}	
					else if(glo.ecg12Format == 0) {
						if(glo.ecgSet < 6) {
							glo.ecgScrollPoint = new Vector2(glo.tScrollLinePosS2, Mathf.RoundToInt(glo.gSBase12[glo.ecgSet].y + glo.gStripeHalf12 * glo.ecgVSF * glo.ecgV[glo.ecgSet]));	
						}	
						else {
							glo.ecgScrollPoint = new Vector2(glo.tScrollLinePosS3, Mathf.RoundToInt(glo.gSBase12[glo.ecgSet].y + glo.gStripeHalf12 * glo.ecgVSF * glo.ecgV[glo.ecgSet]));	
						}
					}
				}
			}
	}

	/// <summary>
	/// Shows and places the leads according to glo.leadF; for any product tag other than 15 it also
	/// turns on both EHV displays. Opening the leads closes the con view through actionCon, and
	/// opening the con view closes the leads, so each side clears the other's flag before calling
	/// to stop the calls from coming back. Closing hides the leads and both EHV displays for every
	/// product.
	/// </summary>
	public void actionLeads () {	
		if(glo.leadF) {
			glo.showLeads = true;
			glo.placeLeads = true;
			if(glo.productTag != 15) {
				glo.ehvpF = true;	
				glo.showEHVP = true;		
				glo.ehvF = true;	
				glo.showEHV = true;		
			}	
			glo.resetLeadsBody = true;

			if(glo.conF) {
				glo.conF = false;
				actionCon();
			}
			glo.autoCamF = false;	
		}
		else {
			glo.hideLeads = true;
			glo.resetLeadsBody = true;
			glo.placeLeads = false;
			glo.ehvF = false;
			glo.hideEHV = true;
			glo.ehvpF = false;
			glo.hideEHVP = true;
		}
	}

	/// <summary>
	/// Turning the markers on restarts P, R and T detection from time 0, so old marks are not
	/// reused, and shows the PR and RR intervals. Turning them off also hides them.
	/// </summary>
	public void actionECGwaves () {
		if(glo.ecgWavesShowF) {
			glo.ecgPwaveDetectF = true;
			glo.ecgPwaveShowF = true;
			glo.ecgPwaveT = 0;
			ecgG.resetPwave();
			ecgG.resetPwaveF();
			glo.ecgRwaveDetectF = true;
			glo.ecgRwaveShowF = true;
			glo.ecgRwaveT = 0;
			ecgG.resetRwave();
			ecgG.resetRwaveF();
			glo.ecgTwaveDetectF = true;
			glo.ecgTwaveShowF = true;
			glo.ecgTwaveT = 0;
			ecgG.resetTwave();
			ecgG.resetTwaveF();
			glo.ecgPRshowF = true;
			glo.ecgRRshowF = true;
			ini.resetPRinterval();
			ini.resetRRinterval();
		}
		else {
			glo.ecgPwaveShowF = false;
			glo.ecgPwaveDetectF = false;
			glo.ecgRwaveShowF = false;
			glo.ecgRwaveDetectF = false;
			glo.ecgTwaveShowF = false;
			glo.ecgTwaveDetectF = false;
			glo.ecgPRshowF = false;
			glo.ecgRRshowF = false;
		}
	}
	
	/// <summary>
	/// With AVretroF set, element 3 of RL and CVR gets the fixed values 1 and 0.1; otherwise both
	/// are restored from RLDef and CVRDef. updateAVF requests that the change be applied.
	/// </summary>
	public void actionAVretro () {	
		if(glo.AVretroF) {	
			glo.RL[3] = 1;
			glo.CVR[3] = 0.1f;   		
		}
		else {
			glo.RL[3] = glo.RLDef[3];
			glo.CVR[3] = glo.CVRDef[3];		
		}	
		glo.updateAVF = true;
	}	
	
	/// <summary>
	/// Applies the same override as actionAVretro, but on release it restores the values that were
	/// in place before, not the defaults. preRL and preCVR hold the saved values, and zero means
	/// nothing is saved, so each saved value is restored once and then cleared. Example: RL[3] 4 is
	/// saved and set to 1; switching off sets it back to 4 and preRL to 0.
	/// </summary>
	public void actionAVrate () {	
		if(glo.avF) {		
			glo.preRL = glo.RL[3];			
			glo.RL[3] = 1;
			glo.preCVR = glo.CVR[3];
			glo.CVR[3] = 0.1f;						
		}
		else {
			if(glo.preRL > 0) {
				glo.RL[3] = glo.preRL;
				glo.preRL = 0;
			}		
			if(glo.preCVR > 0) {
				glo.CVR[3] = glo.preCVR;
				glo.preCVR = 0;
			}
		}										
		glo.updateAVF = true;
	}	
	
	/// <summary>
	/// Starts a beat phase at the current time T lasting sssBeatN cycles at SARate, then schedules
	/// the pause to follow it. The product is cast to int, which drops any fraction. Example:
	/// sssBeatN 3 and a cycle of 857.1 give 2571, and T 1000 puts the pause start at 3571.
	/// </summary>
	public void actionSSS () {
		glo.sssF = true;
		glo.sssBeatF = true;
		glo.sssPauseF = false;
		glo.sssBeatDur = (int)(glo.sssBeatN * simI.calcCycleDur(glo.SARate));
		glo.sssBeatST = glo.T;
		glo.sssPauseST = glo.sssBeatST + glo.sssBeatDur;
	}	
	
	/// <summary>
	/// Requests either a cross-section or the full model for the A side according to crossFA. In EP
	/// mode, showEP is requested again as well.
	/// </summary>
	public void actionCrossSectionA () {
		if(glo.crossFA) {
			glo.setCrossA = true;
		}
		else {
			glo.setFullA = true;
		}
		if(glo.guiEP) {
			glo.showEP = true;
		}	
	}		
	
	public void actionCrossSectionV () {
		if(glo.crossFV) {
			glo.setCrossV = true;
		}
		else {
			glo.setFullV = true;
		}
		if(glo.guiEP) {
			glo.showEP = true;
		}	
	}

	/// <summary>
	/// visModeA values 0, 1 and 2 each set one of three render requests; any other value sets none.
	/// actionVisModeV below does the same for the V side.
	/// </summary>
	public void actionVisModeA () {
		if(glo.visModeA == 0) {
			glo.setXrayA = true;	
		}	
		else if(glo.visModeA == 1) {
			glo.setOPbwA = true;	
		}	
		else if(glo.visModeA == 2) {
			glo.setOPcolA = true;	
		}
	}	
	
	public void actionVisModeV () {
		if(glo.visModeV == 0) {
			glo.setXrayV = true;	
		}	
		else if(glo.visModeV == 1) {
			glo.setOPbwV = true;	
		}	
		else if(glo.visModeV == 2) {
			glo.setOPcolV = true;	
		}
	}			

	/// <summary>
	/// Switches between EP mode (glo.guiEP true) and anatomy mode. EP mode removes extra anatomy,
	/// vessels and coronaries, shows both sides as full models, brings back the single strip,
	/// resets time, sorts out the PAC, PHA and CEP panels, then requests a pathology reload.
	/// Anatomy mode closes every EP view, panel and pacing item and brings the anatomy back. Both
	/// end with actionBgnd, since brightF may have changed.
	/// </summary>
	public void actionGUIEP () {
		if(glo.guiEP) {
			glo.hideExtraAnatomy = true;
			glo.torsoF = false;
			glo.hideTorso = true;		
			glo.vesselsF = false;
			actionVessels();
			glo.coronaryF = false;
			actionCO();
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			glo.crossFV = false;
			actionCrossSectionV();
			glo.visModeV = 0;
			actionVisModeV();
			glo.showRight = true;
			glo.showLeft = true;
			glo.showAnat = true;
			glo.showEP = true;
			if(!glo.tutoSingleECGF) {
				glo.tutoSingleECGF = true;
				actionTutoSingleECG();
			}
			if(glo.parAPF) {
				glo.showPAP = true;
			}
			else {
				glo.hidePAP = true;
			}
			tim.resetTime();
			// Only the first EP entry without pathoVisF closes the PAC, PHA and CEP panels.
			// Product tag 10 forces PAC open on each entry instead.
			if(glo.firstEP && !glo.pathoVisF) {
				glo.guiECGp = false;
				if(glo.productTag == 10) {
					glo.guiPACp = true;
					actionPAC();
				}
				else {
					if(glo.guiPACp) {
						glo.guiPACp = false;
						actionPAC();
					}
				}
				if(glo.guiPHAp) {
					glo.guiPHAp = false;
					actionPHA();
				} 
				if(glo.guiEPp) {
					glo.guiEPp = false;
					actionCEP();
				}	
				glo.firstEP = false;	
			}
			else {	
				if(glo.productTag == 10) {
					glo.guiPACp = true;
					actionPAC();
				}
			}
			// resetOnLoad, together with either the online or the local load request, makes the
			// pathology reload after the mode change.
			glo.resetOnLoad = true;
			if(glo.onlinePathoF) {
				glo.downloadPathoWWW = true;
			}
			else {
				glo.loadLocalPatho = true;
			}
			// Camera speeds switch to the EP set, and every view flag is cleared, so setAPview
			// applies the plain AP view.
			glo.speedCam45 = glo.speedCam45ep;
			glo.speedCam360 = glo.speedCam360ep;
			glo.camL0f = false;
			glo.camL00f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL4f = false;
			glo.camL5f = false;
			glo.camL6f = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);
		}
		else {
			glo.brightF = true;
			glo.showExtraAnatomy = true;
			glo.coronaryF = true;
			glo.showCoronaryA = true;
			glo.showCoronaryV = true;
			glo.setCoronaryTR = true;
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			glo.crossFV = false;
			actionCrossSectionV();
			glo.visModeV = 0;
			actionVisModeV();

			glo.showRight = true;
			glo.showLeft = true;
			glo.showAnat = true;
			glo.aVisF = true;
			glo.vVisF = true;
			glo.ctVisF = true;
			glo.showCT = true;
			glo.hideEP = true;
			// Each open item is closed through its own action after its flag is cleared, so that
			// action's hide branch runs. Only one of the 12-lead and EGM views is closed here,
			// because opening one already closes the other.
			if(glo.tutoSingleECGF) {
				glo.tutoSingleECGF = false;
				actionTutoSingleECG();
			}
			if(glo.paPESu) {
				glo.paPESu = false;
				pac.closeTemporarySinglePacing();
			}
			if(glo.leadF) {
				glo.leadF = false;
				actionLeads();
			}
			if(glo.ehvF) {
				glo.ehvF = false;
				glo.hideEHV = true;
			}
			if(glo.conF) {
				glo.conF = false;
				actionCon();
			}
			if(glo.APf) {
				glo.APf = false;
				actionAP();
			}
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			else if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();
			}
			if(glo.ecgWindowMPPF) {
				glo.ecgWindowMPPF = false;
				actionECGwindowMPP();	
			}
			if(glo.ecgWindowF) {
				glo.ecgWindowF = false;
			}
			glo.torsoF = true;
			glo.showTorso = true;
			glo.tutoParamF = false;
			glo.paramDragF = false;
			glo.colBarF = false;
			glo.guiECGp = false;
			if(glo.guiPACp) {
				glo.guiPACp = false;
				actionPAC();
			}
			if(glo.guiPHAp) {
				glo.guiPHAp = false;
				actionPHA();
			} 
			if(glo.guiEPp) {
				glo.guiEPp = false;
				actionCEP();
			}		
			glo.speedCam45 = glo.speedCam45anat;
			glo.speedCam360 = glo.speedCam360anat;
			// Product tags 4, 8 and 9 keep view L7 in its b flag; all other tags keep L3. The
			// graph views later restore that view when they open and close.
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
				glo.camL7f = false;
				glo.camL7bf = true;
				glo.camL0f = false;
				glo.camL00f = false;
				glo.camL1f = false;
				glo.camL2f = false;
				glo.camL3f = false;
				glo.camL3bf = false;
				glo.camL4f = false;
				glo.camL5f = false;
				glo.camL6f = false;
				camCtrl.setAPview(true);		
			}
			else {
				glo.camL3f = false;
				glo.camL3bf = true;
				glo.camL0f = false;
				glo.camL00f = false;
				glo.camL1f = false;
				glo.camL2f = false;
				glo.camL4f = false;
				glo.camL5f = false;
				glo.camL6f = false;
				glo.camL7f = false;
				glo.camL7bf = false;
				camCtrl.setAPview(true);	
			}		
			// Requests default colours for all five cell groups.
			glo.AcellColDefF = true;
			glo.AVcellColDefF = true;
			glo.CTcellColDefF = true;
			glo.PcellColDefF = true;
			glo.VcellColDefF = true;
			if(glo.parAPF) {
				glo.hidePAP = true;
			}
			if(glo.tutoTextF) {
				glo.tutoTextF = false;
				textWindowAction(true);
			}
		}
		actionBgnd();
	}

	/// <summary>
	/// Sets the backgrounds of the main and dummy cameras and stores the main colour as HSV in
	/// bgndHSV. Bright with whiteF picks one of 14 presets by whiteId (1 gives col4 … 14 gives
	/// col17); an id outside 1..14 keeps the main colour but still refreshes bgndHSV. Bright
	/// without whiteF uses col21 for product tags 17 and 18 and levels 60 and 71, and a darkened
	/// col5 otherwise. Dark mode uses col19 or col2 with the same split.
	/// </summary>
	public void actionBgnd () {
		if(glo.brightF) {
			if(glo.whiteF) {
				switch(glo.whiteId) {
					case 1:
						cam.GetComponent<Camera>().backgroundColor = glo.col4;
						break;
					case 2:
						cam.GetComponent<Camera>().backgroundColor = glo.col5;
						break;
					case 3:
						cam.GetComponent<Camera>().backgroundColor = glo.col6;
						break;
					case 4:
						cam.GetComponent<Camera>().backgroundColor = glo.col7;
						break;
					case 5:
						cam.GetComponent<Camera>().backgroundColor = glo.col8;
						break;
					case 6:
						cam.GetComponent<Camera>().backgroundColor = glo.col9;
						break;
					case 7:
						cam.GetComponent<Camera>().backgroundColor = glo.col10;
						break;
					case 8:
						cam.GetComponent<Camera>().backgroundColor = glo.col11;
						break;
					case 9:
						cam.GetComponent<Camera>().backgroundColor = glo.col12;
						break;
					case 10:
						cam.GetComponent<Camera>().backgroundColor = glo.col13;
						break;
					case 11:
						cam.GetComponent<Camera>().backgroundColor = glo.col14;
						break;
					case 12:
						cam.GetComponent<Camera>().backgroundColor = glo.col15;
						break;
					case 13:
						cam.GetComponent<Camera>().backgroundColor = glo.col16;
						break;
					case 14:
						cam.GetComponent<Camera>().backgroundColor = glo.col17;
						break;
				}
				// The dummy camera gets col10 for every whiteId.
				dummyCam.GetComponent<Camera>().backgroundColor = glo.col10;
				glo.bgndHSV = col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);
			}
			else if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				dummyCam.GetComponent<Camera>().backgroundColor = glo.col22;
				cam.GetComponent<Camera>().backgroundColor = glo.col21;
				glo.bgndHSV= col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);			
			}
			else {
				dummyCam.GetComponent<Camera>().backgroundColor = glo.col10;
				cam.GetComponent<Camera>().backgroundColor = glo.col5;
				glo.bgndHSV = col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);
				// Darkening lowers the HSV value by 0.2 and leaves hue and saturation as they are.
				// Example: V 0.9 becomes 0.7.
				glo.bgndHSV.z = glo.bgndHSV.z - 0.2f;
				cam.GetComponent<Camera>().backgroundColor = col.HSVtoRGB(glo.bgndHSV.x, glo.bgndHSV.y, glo.bgndHSV.z);
			}
		}
		else {
			if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				dummyCam.GetComponent<Camera>().backgroundColor = glo.col21;
				cam.GetComponent<Camera>().backgroundColor = glo.col19;
				glo.bgndHSV = col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);
			}
			else {
				dummyCam.GetComponent<Camera>().backgroundColor = glo.col3;
				cam.GetComponent<Camera>().backgroundColor = glo.col2;
				glo.bgndHSV = col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);
			}
		}
		// Requests that the scroll-line colour be worked out again against the new background.
		glo.changeScrollLineCol = true;
	}
	
	/// <summary>
	/// Blind mode (glo.blindF) empties the 3D scene: the camera goes off and the anatomy, EP
	/// colours, every AP map, all heart parts, coronaries, torso, bones, lungs, extra anatomy,
	/// parallel AP and catheter navigator are hidden. Each wire is hidden or shown only when its
	/// EPw…def flag is set. Unblinding shows the anatomy and EP again, but leaves the per-part
	/// visibility flags cleared above as they are.
	/// </summary>
	public void actionBlind () {
		if(glo.blindF) {
			glo.cameraOff = true;
			glo.hideAnat = true;						
			glo.hideEPvis = true;
			actionHideAPMap();	
			glo.aVisF = false;
			glo.hideAtria = true;
			glo.ctVisF = false;
			glo.hideCT = true;
			glo.vVisF = false;
			glo.hideVentricles = true;	
			glo.coronaryF = false;
			glo.hideCoronaryA = true;
			glo.hideCoronaryV = true;
			glo.torsoF = false;
			glo.hideTorso = true;
			glo.bonesF = false;
			glo.hideBones = true;
			glo.lungsF = false;
			glo.hideLungs = true;
			glo.hideExtraAnatomy = true;
			glo.parAPF = false;
			glo.hidePAP = true;
			if (glo.cathNavF) 
			{
				glo.cathNav.SetActive (false);
			}
			if (glo.EPwHRAdef) 
			{
				glo.hideEPwHRA = true;
			}
			if (glo.EPwHISdef) 
			{
				glo.hideEPwHIS = true;
			}
			if (glo.EPwCSdef) 
			{
				glo.hideEPwCS = true;
			}
			if (glo.EPwRVAdef) 
			{
				glo.hideEPwRVA = true;
			}
			// For the ablation wire, both markers are hidden directly through their renderers and
			// its label is switched off with a time stamp.
			if (glo.EPwABLdef) 
			{
				glo.showEPwABLvl = false;
				mark.abl1.GetComponent<Renderer>().enabled = false;
				mark.abl2.GetComponent<Renderer>().enabled = false;
				glo.ablWireLabelF = false;
				glo.ablWireLabelST = Time.time;
			}
			glo.hideABLmarkers = true;

		}
		else {
			glo.cameraOff = false;
			glo.showAnat = true;						
			glo.showEPvis = true;
			if (glo.cathNavF) 
			{
				glo.cathNav.SetActive (true);
			}
			if (glo.EPwHRAdef) 
			{
				glo.showEPwHRA = true;
			}
			if (glo.EPwHISdef) 
			{
				glo.showEPwHIS = true;
			}
			if (glo.EPwCSdef) 
			{
				glo.showEPwCS = true;
			}
			if (glo.EPwRVAdef) 
			{
				glo.showEPwRVA = true;
			}
			// The ablation wire is brought back by running the default ablation with ablateDefON
			// set.
			if (glo.EPwABLdef) 
			{
				glo.ablateDefON = true;
				abl.actionDefAblation();
			}
			glo.showABLmarkers = true;

			
		}
	}	

	/// <summary>
	/// vesselsF shows the aortic arch, pulmonary trunk and pulmonary veins. For product tags other
	/// than 4, 8 and 9 it also shows the subclavian, iliac, jugular and carotid vessels with their
	/// transforms set, and the cerebrum. Hiding hides all of them for every product.
	/// </summary>
	public void actionVessels () {
		if(glo.vesselsF) {
			glo.showAorticArch = true;
			glo.showPulmonaryTrunk = true;
			glo.showPulmonaryVeins = true;
			if(glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9) {
				glo.showSubclavian = true;
				glo.setSubclavianTR = true;
				glo.showIliac = true;
				glo.setIliacTR = true;
				glo.showJugular = true;
				glo.setJugularTR = true;
				glo.showCarotid = true;
				glo.setCarotidTR = true;
				glo.showCerebrum = true;

			}
		}
		else {
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideSubclavian = true;
			glo.hideIliac = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideCerebrum = true;
			glo.hidePulmonaryVeins = true;
		}
	}

	public void actionValves () {
		if(glo.valvesF) {
			glo.showAorticValve = true;
			glo.showPulmonaryValve = true;
			glo.showBicuspidValve = true;
			glo.showTricuspidValve = true;
		}
		else {
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
		}
	}

	public void actionLungs () {
		if(glo.lungsF) {
			glo.showLungs = true;
		}
		else {
			glo.hideLungs = true;
		}
	}
	
	public void actionCO () {
		if(glo.coronaryF) {
			glo.showCoronaryA = true;
			glo.showCoronaryV = true;
		}
		else {
			glo.hideCoronaryA = true;
			glo.hideCoronaryV = true;
		}
	}

	/// <summary>
	/// The con view (glo.conF) switches on the ventricular cross-section and closes coronaries,
	/// vessels, valves, torso, bones and leads. It also hides the CT, and in EP mode the CT AP
	/// colours and, when the ventricles are hidden, their AP colours. Switching off shows the CT
	/// and atria again and requests a reset of con anatomy and cells. Both directions reset time
	/// and re-arm pacing on channel 6 when temporary pacing is up.
	/// </summary>
	public void actionCon () {
		if(glo.conF) {
			glo.conFF = true;
			glo.conLVF = true;
			glo.conRVF = true;
			if(!glo.crossFV) {
				glo.crossFV = true;
				actionCrossSectionV();
			}
			if(glo.coronaryF) {
				glo.coronaryF = false;
				actionCO();
			}
			if(glo.vesselsF) {
				glo.vesselsF = false;
				actionVessels();
			}
			if(glo.valvesF) {
				glo.valvesF = false;
				actionValves();
			}
			if(glo.torsoF) {
				glo.torsoF = false;
				glo.hideTorso = true;
			}
			if(glo.bonesF) {
				glo.bonesF = false;
				glo.hideBones = true;
			}
			if(glo.leadF) {
				glo.leadF = false;
				actionLeads();
			}
			// The bicuspid and tricuspid valves are hidden even if valvesF was already off.
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.ctVisF = false;
			glo.hideCT = true;
			if(glo.guiEP) {
				glo.hideCTap = true;	
				if(!glo.vVisF) {
					glo.hideVap = true;	
					glo.hideVbap = true;
				}	
			}
			glo.camL0f = false;
			glo.camL00f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL4f = false;
			glo.camL5f = false;
			glo.camL6f = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);
		}
		else {
			glo.conFF = false;
			glo.conLVF = false;
			glo.conRVF = false;
			glo.ctVisF = true;
			glo.showCT = true;
			glo.camL00f = false;
			camCtrl.setAPview(true);
			glo.showAtria = true;
			glo.resetConAnatF = true;
			glo.resetConCellF = true;
		}
		// Time restarts in both directions; temporary pacing is then restarted through actionPace
		// with paFFtpw set.
		tim.resetTime();
		if(glo.paPESu) {
			glo.paFFtpw = true;
			pac.actionPace(6, -1, -1, -1, glo.paFFtpw, false);
		}		
	}

	/// <summary>
	/// graphF starts or stops the SL and LVEF measurements. Stopping clears their histories through
	/// Timer and also ends dragging and camera-off. actionMPPmeasure does the same, minus those
	/// last two steps.
	/// </summary>
	public void actionGraph () {
		if(glo.graphF) {
			glo.slF = true;
			glo.showSLm = true;
			glo.lvefF = true;
		}
		else {
			glo.slF = false;
			glo.hideSLm = true;
			tim.resetSL();
			glo.lvefF = false;
			tim.resetLVEF();
			glo.graphDragF = false;
			glo.cameraOff = false;
		}
	}	
	
	public void actionBloodflow () {
		if(glo.bloodflowF) {
			glo.showBloodflowL = true;
			glo.showBloodflowR = true;
		}
		else {
			glo.hideBloodflowL = true;
			glo.hideBloodflowR = true;
		}
	}	

	/// <summary>
	/// Sets the AP curve panel's position and size from the layout units: x = resEPX − sp − bsL −
	/// 9·bs, y = resY − titleSize − 3·sp − 9·bsL, size 8·bs × 6·bs. Example: resEPX 1000, sp 10,
	/// bsL 40 and bs 30 give x 680, width 240 and height 180. AR starts at 0, and Kf is switched on
	/// and off with the panel.
	/// </summary>
	public void actionAP () {
		if(glo.APf) {
			glo.AR = 0;
			glo.apBaseX = glo.sp + glo.resEPX - 2 * glo.sp - glo.bsL - 9 * glo.bs;
			glo.apBaseY = glo.resY - glo.titleSize - 3 * glo.sp - 9 * glo.bsL;		
			glo.apSizeX = 8 * glo.bs;		
			glo.apSizeY = 6 * glo.bs;		
			glo.showAPCurve = true;
			glo.Kf = true;
		}
		else {
			glo.hideAPCurve = true;
			glo.Kf = false;
		}
	}
	
	/// <summary>
	/// Shows the active calipers or hides all of them according to glo.caliperF, then resets them.
	/// With f true, closing also resumes a paused strip; every caller in this file passes true.
	/// </summary>
	public void actionCaliper (bool f) {
		if(glo.caliperF) {
			glo.showActiveCalipers = true;	
		}
		else {
			glo.hideAllCalipers = true;
			if(f && glo.pauseS) {
				glo.pauseS = false;
				glo.ecgPaperF = true;
				glo.hideScrollLines = true;
			}
		}
		glo.resetAllCalipers = true;
	}
	
	/// <summary>
	/// Maps ecgSpeedId 0..5 to a speed ratio, where 1 means 25 mm/s (0.5, 0.75, 1, 2, 4, 8), and to
	/// its label. Any other id leaves both unchanged. The filter is then chosen again for the new
	/// speed, a pause ends, and the ECG tiles are rebuilt.
	/// </summary>
	public void actionECGspeed () {
		switch (glo.ecgSpeedId) {
			case 0:
				glo.ecgSpeedR = 0.5f;
				glo.ecgSpeedStr = "12.5 mm/s";
				break;
			case 1:
				glo.ecgSpeedR = 0.75f;
				glo.ecgSpeedStr = "18.75 mm/s";
				break;
			case 2:
				glo.ecgSpeedR = 1f;
				glo.ecgSpeedStr = "25 mm/s";
				break;
			case 3:
				glo.ecgSpeedR = 2f;
				glo.ecgSpeedStr = "50 mm/s";
				break;
			case 4:
				glo.ecgSpeedR = 4f;
				glo.ecgSpeedStr = "100 mm/s";
				break;
			case 5:
				glo.ecgSpeedR = 8f;
				glo.ecgSpeedStr = "200 mm/s";
				break;
		}
		actionECGfilter();
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}

		glo.resetECGtiles = true;
	}	
	
	/// <summary>
	/// Chooses ECG and EGM filtering from the speed id, the frame-rate id tFRid and the platform.
	/// Ids 0 and 1, and ids 2 and 3 when tFRid is not 2, switch filtering off with parameter 1,
	/// except for pathoId 24 or 31. With tFRid 2, ids 2 and 3 use 10 and 20 on iPhone or Android
	/// and 7 and 15 elsewhere. Ids 4 and 5 always filter: 20 with tFRid 2, otherwise 10 and 15. Any
	/// other id changes nothing.
	/// </summary>
	void actionECGfilter () {
		switch (glo.ecgSpeedId) {
			case 0:
				glo.ecgFilterF = false;
				glo.ecgFilterP = 1;
				glo.egmFilterF = false;
				glo.egmFilterP = 1;
				// For these two pathologies both flags turn on but only ecgFilterP becomes 2;
				// egmFilterP stays 1.
				if(glo.pathoId == 24) {
					glo.ecgFilterF = true;
					glo.egmFilterF = true;
					glo.ecgFilterP = 2;
				}
				if(glo.pathoId == 31) {
					glo.ecgFilterF = true;
					glo.egmFilterF = true;
					glo.ecgFilterP = 2;
				}					
				break;
			case 1:
				glo.ecgFilterF = false;
				glo.ecgFilterP = 1;
				glo.egmFilterF = false;
				glo.egmFilterP = 1;
				if(glo.pathoId == 24) {
					glo.ecgFilterF = true;
					glo.egmFilterF = true;
					glo.ecgFilterP = 2;
				}					
				if(glo.pathoId == 31) {
					glo.ecgFilterF = true;
					glo.egmFilterF = true;
					glo.ecgFilterP = 2;
				}					
				break;
			case 2:
				if(glo.tFRid == 2) {
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 10;
						glo.egmFilterF = true;
						glo.egmFilterP = 10;
					}
					else {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 7;
						glo.egmFilterF = true;
						glo.egmFilterP = 7;
					}
				}
				else {
					glo.ecgFilterF = false;
					glo.ecgFilterP = 1;
					glo.egmFilterF = false;
					glo.egmFilterP = 1;
					if(glo.pathoId == 24) {
						glo.ecgFilterF = true;
						glo.egmFilterF = true;
						glo.ecgFilterP = 2;
					}					
					if(glo.pathoId == 31) {
						glo.ecgFilterF = true;
						glo.egmFilterF = true;
						glo.ecgFilterP = 2;
					}					
				}
				break;
			case 3:
				if(glo.tFRid == 2) {
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 20;
						glo.egmFilterF = true;
						glo.egmFilterP = 20;
					}
					else {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 15;
						glo.egmFilterF = true;
						glo.egmFilterP = 15;
					}			
				}
				else {
					glo.ecgFilterF = false;
					glo.ecgFilterP = 1;
					glo.egmFilterF = false;
					glo.egmFilterP = 1;
					if(glo.pathoId == 24) {
						glo.ecgFilterF = true;
						glo.egmFilterF = true;
						glo.ecgFilterP = 2;
					}					
					if(glo.pathoId == 31) {
						glo.ecgFilterF = true;
						glo.egmFilterF = true;
						glo.ecgFilterP = 2;
					}					
				}
				break;
			case 4:
				if(glo.tFRid == 2) {
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 20;
						glo.egmFilterF = true;
						glo.egmFilterP = 20;
					}
					else {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 20;
						glo.egmFilterF = true;
						glo.egmFilterP = 20;
					}
				}
				else {
					glo.ecgFilterF = true;
					glo.ecgFilterP = 10;
					glo.egmFilterF = true;
					glo.egmFilterP = 10;
				}
				break;
			case 5:
				if(glo.tFRid == 2) {
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 20;
						glo.egmFilterF = true;
						glo.egmFilterP = 20;
					}
					else {
						glo.ecgFilterF = true;
						glo.ecgFilterP = 20;
						glo.egmFilterF = true;
						glo.egmFilterP = 20;
					}
				}
				else {
					glo.ecgFilterF = true;
					glo.ecgFilterP = 15;
					glo.egmFilterF = true;
					glo.egmFilterP = 15;
				}
				break;
		}
	}
	
	/// <summary>
	/// Shows or hides the phrenic nerve, diaphragm and inferior vena cava. Capture is on only while
	/// they are shown and either tutoLevelId is 55 or paQvectId is below 4. Example: paQvectId 6 at
	/// any other level gives no capture.
	/// </summary>
	public void actionPhrenic () {
		if(glo.phrenicF) {
			glo.showPhrenic = true;
			glo.showDiaphragm = true;
			glo.showVenaCavaInf = true;
			if(glo.tutoLevelId == 55 || glo.paQvectId < 4) {
				glo.phrenicCaptureF = true;
			}
			else {
				glo.phrenicCaptureF = false;
			}
		}
		else {
			glo.hidePhrenic = true;
			glo.hideDiaphragm = true;
			glo.hideVenaCavaInf = true;
			glo.phrenicCaptureF = false;
		}
	}	
	
	/// <summary>
	/// Opening the MPP ECG window closes the image window and requests the download; closing
	/// withdraws the request.
	/// </summary>
	public void actionECGwindowMPP () {
		if(glo.ecgWindowMPPF) {
			glo.imgWindowF = false;
			glo.ecgDownloadMPPF = true;
		}
		else {
			glo.ecgDownloadMPPF = false;
		}
	}	
	
	public void actionMPPmeasure () {
		if(glo.mppMeasureF) {
			glo.slF = true;
			glo.showSLm = true;
			glo.lvefF = true;
		}
		else {
			glo.slF = false;
			glo.hideSLm = true;
			tim.resetSL();
			glo.lvefF = false;
			tim.resetLVEF();
		}
	}	
	
	/// <summary>
	/// With syncAVf set, delays 1–4 in both paPD and paSD become PRinterval + syncAVdelta, raised
	/// to syncAVdelayMin if lower. Example: PR 160, delta −40 and minimum 130 give 120, raised to
	/// 130. Without it, each index gets Pacing.calcPAdelay for that index, which is called once for
	/// each of the two arrays.
	/// </summary>
	public void actionMPPsyncAV () {
		if(glo.syncAVf) {
			int temp = glo.PRinterval + glo.syncAVdelta;
			if(temp < glo.syncAVdelayMin) {
				temp = glo.syncAVdelayMin;
			}
			glo.paPD[1] = temp;
			glo.paSD[1] = temp;					
			glo.paPD[2] = temp;
			glo.paSD[2] = temp;					
			glo.paPD[3] = temp;
			glo.paSD[3] = temp;					
			glo.paPD[4] = temp;
			glo.paSD[4] = temp;					
		}
		else {
			glo.paPD[1] = pac.calcPAdelay(1);
			glo.paSD[1] = pac.calcPAdelay(1);		
			glo.paPD[2] = pac.calcPAdelay(2);
			glo.paSD[2] = pac.calcPAdelay(2);		
			glo.paPD[3] = pac.calcPAdelay(3);
			glo.paSD[3] = pac.calcPAdelay(3);		
			glo.paPD[4] = pac.calcPAdelay(4);
			glo.paSD[4] = pac.calcPAdelay(4);		
		}
	}	
		
	/// <summary>
	/// Puts the MPP setup into its starting state in this order: pacemaker and leads shown, the
	/// third lead on the posterior or lateral site according to paLVLATPOSTF, SA rate 77 applied,
	/// quadripolar pacing at 85, RV id 0 through actionPAIDRV(2), and vector 6 with display vector
	/// 4. Then every MPP sub-panel, measurement and sync is closed, the delays go to their minimum,
	/// and the scene is reset to a ventricular cross-section with most extra anatomy hidden and the
	/// torso and subclavian shown. Time restarts; camF also places the camera.
	/// </summary>
	public void actionResetMPP (bool camF) {
		glo.pmF = true;
		glo.showPM = true;
		glo.showPMW1apex = true;
		glo.hidePMW1lat = true;
		glo.hidePMW1sept = true;
		glo.showPMW2 = true;
		if(glo.paLVLATPOSTF) {
			glo.showPMW3post = true;	
			glo.hidePMW3lat = true;	
		}
		else {
			glo.showPMW3lat = true;	
			glo.hidePMW3post = true;	
		}
		glo.SARate = 77f;
		simI.modSARate(glo.SARate, true);
		pac.setupQuadripolarPacing(85f);
		glo.paIdRVid = 0;
		glo.mppRVLF[glo.paIdRVid] = true;
		pac.actionPAIDRV(2);
		glo.paQvectIdd = 4;
		glo.paQvectId = 6;
		// mppVF needs at least mppVN entries and an index 4; afterwards only entry 4 is selected,
		// the same value as paQvectIdd.
		for(int c = 0; c < glo.mppVN; c++) {
			glo.mppVF[c] = false;
		}
		glo.mppVF[4] = true;
		glo.elVF = true;
		pac.actionQVect(false, false);
		glo.paFFmpp = false;
		glo.hidePacingVectors = true;
		glo.mppGUIF = true;
		glo.mppVectorF = false;
		glo.mppVectorDragF = false;
		glo.mppDelayF = false;
		glo.LV1DF = false;
		glo.LV2DF = false;
		glo.mppDelayDragF = false;
		glo.mppRVLeadF = false;
		glo.mppRVLeadDragF = false;
		glo.mppRVLVF = false;
		glo.mppRVLVDragF = false;
		glo.mppMeasureF = false;
		// These two run with their flags cleared, so measurement stops and the pacing delays go
		// back to calcPAdelay values.
		actionMPPmeasure();
		glo.mppMeasureDragF = false;
		glo.mppSyncAVF = false;
		glo.mppSyncAVDragF = false;
		glo.syncAVf = false;
		actionMPPsyncAV();
		glo.syncAVdelta = glo.syncAVdeltaDef;
		glo.syncAVdelayMin = glo.syncAVdelayMinDef;
		glo.paceDelay1 = glo.paceDelay1Min;
		glo.paceDelay2 = glo.paceDelay2Min;
		glo.crossFA = false;
		actionCrossSectionA();
		glo.visModeA = 0;
		actionVisModeA();
		glo.crossFV = true;
		actionCrossSectionV();
		glo.visModeV = 0;
		actionVisModeV();
		glo.coronaryF = false;
		actionCO();
		glo.hideAorticValve = true;
		glo.hidePulmonaryValve = true;
		glo.hideBicuspidValve = true;
		glo.hideTricuspidValve = true;
		glo.hideAorticArch = true;
		glo.hidePulmonaryTrunk = true;
		glo.hideFemoral = true;
		glo.hideIliac = true;
		glo.hideJugular = true;
		glo.hideCarotid = true;
		glo.hideVenaCavaInf = true;
		glo.hidePulmonaryVeins = true;
		glo.hideDiaphragm = true;
		glo.hidePhrenic = true;
		glo.hideCerebrum = true;
		glo.lungsF = false;
		glo.hideLungs = true;
		glo.bonesF = false;
		glo.hideBones = true;
		glo.ischF = false;
		glo.ischPlaceF = false;
		glo.resetIschemia = true;
		glo.torsoF = true;
		glo.showTorso = true;
		glo.showSubclavian = true;
		glo.setSubclavianTR = true;
		if(glo.ecgWindowMPPF) {
			glo.ecgWindowMPPF = false;
			actionECGwindowMPP();	
		}
		if(glo.tuto12ECGF) {
			glo.tuto12ECGF = false;
			actionTuto12ECG();	
		}
		if(!glo.brightF) {
			glo.brightF = true;
			actionBgnd();
		}
		glo.tutoParamF = false;
		glo.paramDragF = false;
		glo.toolF = false;
		glo.visF = false;
		if(glo.defibF) {
			glo.defibF = false;
			defibAction();
		}
		if(glo.conF) {
			glo.conF = false;
			actionCon();
		}
		glo.timeReportF = false;
		glo.imgWindowF = false;
		glo.autoCamF = false;
		glo.cameraOff = false;
		tim.resetTime();
		// If the text window's centre is right of mid-screen, the model shifts left at scale 1;
		// otherwise it shifts right at 0.55. Example: resX 1920, x 1300 and width 400 give centre
		// 1500, which is past 960, so it shifts left. View L7 (tags 4, 8, 9) or L3 becomes active
		// when the single strip is on; otherwise it is only remembered in its b flag.
		if(camF) {				
			if(glo.tutoTextF) {
				if(glo.tutoTextRect.x + glo.tutoTextRect.width / 2f > glo.resX / 2f) {	
					glo.camShiftL = true;
					glo.camShiftR = false;
					glo.camShiftSc = 1f;
				}
				else {
					glo.camShiftL = false;
					glo.camShiftR = true;
					glo.camShiftSc = 0.55f;
				}
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = false;
				glo.camShiftSc = 1f;
			}
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
				if(glo.tutoSingleECGF) {
					glo.camL7f = true;
					glo.camL7bf = false;
				}
				else {
					glo.camL7f = false;
					glo.camL7bf = true;
				}			
			}
			else {
				if(glo.tutoSingleECGF) {
					glo.camL3f = true;
					glo.camL3bf = false;
				}
				else {
					glo.camL3f = false;
					glo.camL3bf = true;
				}			
			}	
			glo.camL00f = false;
			glo.camL0f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL4f = false;
			camCtrl.setAPview(true);	
		}
	}
	
	/// <summary>
	/// Closes the MPP panel and all its sub-panels and drags, switches sync off so the delays go
	/// back to calcPAdelay values, stops measurement, and restores the delay minimums and slSC to
	/// their defaults.
	/// </summary>
	public void closeMPP () {
		glo.paFFmpp = false;
		glo.hidePacingVectors = true;
		glo.mppGUIF = false;
		glo.mppGuiDragF = false;
		glo.mppVectorF = false;
		glo.mppVectorDragF = false;
		glo.mppDelayF = false;
		glo.LV1DF = false;
		glo.LV2DF = false;
		glo.mppDelayDragF = false;
		glo.mppRVLeadF = false;
		glo.mppRVLeadDragF = false;
		glo.mppRVLVF = false;
		glo.mppRVLVDragF = false;
		glo.mppSyncAVF = false;
		glo.mppSyncAVDragF = false;
		glo.syncAVf = false;
		actionMPPsyncAV();
		glo.mppMeasureF = false;
		glo.mppMeasureDragF = false;
		actionMPPmeasure();
		glo.syncAVdelayMin = glo.syncAVdelayMinDef;
		glo.paceDelay1 = glo.paceDelay1Min;
		glo.paceDelay2 = glo.paceDelay2Min;
		glo.slSC = glo.slSCdef;
		glo.cameraOff = false;
	}		

	/// <summary>
	/// Works out an integer HR for the label from the rhythm and pacing flags; the first matching
	/// branch wins. Here pacing means any of the five paFF… flags. Without block or pacing, a set
	/// saF gives floor(SARate), and avF alone gives floor(AVRate). Escape rhythms give fixed rates
	/// in priority order: Pur 40, His 50, RBB 45. Any unmatched combination gives 0.
	/// </summary>
	public void HRcalc () {	
		int c; 
		if(glo.saF && !glo.avBlockF && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			glo.HR = Mathf.FloorToInt(glo.SARate);			
		}
		else if(glo.saF && glo.avF && !glo.avBlockF && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			if(glo.SARate > glo.AVRate) {
				glo.HR = Mathf.FloorToInt(glo.SARate);
			}
			else {
				glo.HR = Mathf.FloorToInt(glo.AVRate);
			}
		}
		else if(!glo.saF && glo.avF && !glo.avBlockF && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			glo.HR = Mathf.FloorToInt(glo.AVRate);
		}
		else if(!glo.saF && !glo.avF && !glo.avBlockF && (glo.escRhyPur || glo.escRhyHis || glo.escRhyRBB) && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			if(glo.escRhyPur) {				
				glo.HR = 40;
			}
			else if(glo.escRhyHis) {
				glo.HR = 50;
			}
			else if(glo.escRhyRBB) {
				glo.HR = 45;
			}
		}
		else if(glo.saF && !glo.avBlockF && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			glo.HR = Mathf.FloorToInt(glo.SARate);
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c] && glo.paRate[c] > glo.SARate) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(!glo.saF && glo.avF && !glo.avBlockF && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			glo.HR = Mathf.FloorToInt(glo.AVRate);
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c] && glo.paRate[c] > glo.AVRate) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(!glo.saF && !glo.avF && (glo.escRhyPur || glo.escRhyHis || glo.escRhyRBB) && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			if(glo.escRhyPur) {				
				glo.HR = 40;
			}
			else if(glo.escRhyHis) {
				glo.HR = 50;
			}
			else if(glo.escRhyRBB) {
				glo.HR = 45;
			}
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c] && glo.paRate[c] > glo.HR) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(glo.avBlockF && (glo.escRhyPur || glo.escRhyHis || glo.escRhyRBB) && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			if(glo.escRhyPur) {				
				glo.HR = 40;
			}
			else if(glo.escRhyHis) {
				glo.HR = 50;
			}
			else if(glo.escRhyRBB) {
				glo.HR = 45;
			}
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c] && glo.paRate[c] > glo.HR) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(glo.avBlockF && glo.noEscRhy && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			glo.HR = 0;
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c]) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(!glo.saF && !glo.avF && glo.noEscRhy && (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFcep || glo.paFFmpp)) {
			glo.HR = 0;
			for(c = 0; c < glo.nPA; c++) {
				if(glo.paGO[c]) {
					glo.HR = Mathf.FloorToInt(glo.paRate[c]);
				}
			}
		}
		else if(glo.avBlockF && glo.noEscRhy && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			glo.HR = 0;
		}
		else if(!glo.saF && !glo.avF && glo.noEscRhy && !glo.paFFtpw && !glo.paFFepg && !glo.paFFpac && !glo.paFFcep && !glo.paFFmpp) {
			glo.HR = 0;
		}
		else {
			glo.HR = 0;
		}
	}
	
	/// <summary>
	/// Opens or closes the CEP panel according to glo.guiEPp. Opening closes PAC, PHA, leads and
	/// EHV, sets cross-sections in render mode 0, hides most surrounding anatomy, opens the EGM
	/// view, selects lead index 1, hides the single strip, sets speed 3, darkens the background and
	/// switches to view L0. Closing removes wires, catheter navigator, pacing and ablation boxes,
	/// ablation, accessory path, the ectopic flag and the graph views. It then restores the bright
	/// background, full models, all parts, AP colours and the single strip, with speed 3 for tags
	/// 4, 8 and 9 and speed 2 otherwise.
	/// </summary>
	public void actionCEP () {
		if(glo.guiEPp) {
			if(glo.guiPACp) {
				glo.guiPACp = false;
				actionPAC();
			}
			if(glo.guiPHAp) {
				glo.guiPHAp = false;
				actionPHA();
			}
			if(glo.leadF) {
				glo.leadF = false;
				actionLeads();
			}
			if(glo.ehvF) {
				glo.ehvF = false;
				glo.hideEHV = true;
			}
			glo.crossFA = true;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			glo.crossFV = true;
			actionCrossSectionV();
			glo.visModeV = 0;
			actionVisModeV();		
			glo.coronaryF = false;
			actionCO();
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideIliac = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			glo.hideCerebrum = true;
			glo.lungsF = false;
			glo.hideLungs = true;
			glo.bonesF = false;
			glo.hideBones = true;
			glo.torsoF = false;
			glo.hideTorso = true;
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;

			glo.hideSubclavian = true;
			glo.hideJugular = true;

			glo.torsoF = false;
			glo.hideTorso = true;
			glo.hideFemoral = true;

			glo.tuto13EGMF = true;
			actionEGM();
			// Lead 1 is selected before the strip is hidden; hiding clears only gF, so ecgF still
			// marks lead 1.
			if(glo.ecgSet != 1) {
				glo.ecgSet = 1;
				actionSelectSingleECG();
			}
			glo.tutoSingleECGF = false;
			actionTutoSingleECG();
			if(glo.ecgSpeedId != 3) {
				glo.ecgSpeedId = 3;
				actionECGspeed();
			}
			if(glo.tutoLevelId < 59 || glo.productTag == 12) {
				if(glo.tutoTextF) {
					glo.tutoTextF = false;
					// Passing false closes the text window without applying the camera; the L0
					// view set below is applied once at the end.
					textWindowAction(false);
				}
			}
			if(glo.brightF) {
				glo.brightF = false;
				actionBgnd();
			}
			glo.autoCamF = false;
			glo.label3DAnatF = false;
			glo.camShiftSc = 1f;
			glo.camL0f = true;
			glo.camL00f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL4f = false;
			glo.camL5f = false;
			glo.camL6f = false;
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);	
		}
		else {
			// Wire flags are cleared both as defaults (…def) and as current state (…f), so
			// actionBlind and the collision reset find no wire to bring back.
			if (glo.EPwiresF) 
			{
				glo.EPwiresF = false;
				glo.hideEPwires = true;
			}
			glo.EPwHRAdef = false;
			glo.EPwHISdef = false;
			glo.EPwCSdef = false;
			glo.EPwRVAdef = false;
			glo.EPwABLdef = false;

			glo.EPwHRAf = false;
			glo.EPwCSf = false;
			glo.EPwHISf = false;
			glo.EPwRVAf = false;
			glo.EPwABLf = false;
			if (glo.cathNavF) 
			{
				glo.cathNavF = false;
				actionCathNavClose ();
			}
			if (glo.paPEScBox) 
			{
				glo.paPEScBox = false;
				actionPEScBox();
			}	
			if(glo.paABLcBox) {
				glo.paABLcBox = false;
				actionABLcBox();
			}
			if(glo.paPESc) {
				glo.paPESc = false;
				pac.closeCEPpacing();	
			}
			glo.resetABLa = true;
			glo.hideABLa = true;
			if(glo.ablateDefON) {
				glo.ablateDefON = false;
				abl.actionDefAblation();	
			}
			if(glo.accessoryF) {
				glo.accessoryF = false;
				accP.clearAccPath();	
			}
			if(glo.ectopicF) {
				glo.ectopicF = false;
			}
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			else if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();
			}
			if(!glo.brightF) {
				glo.brightF = true;
				actionBgnd();
			}
			if(glo.crossFA) {
				glo.crossFA = false;
				actionCrossSectionA();	
			}
			if(glo.visModeA != 0) {
				glo.visModeA = 0;
				actionVisModeA();	
			}
			if(glo.crossFV) {
				glo.crossFV = false;
				actionCrossSectionV();	
			}
			if(glo.visModeV != 0) {
				glo.visModeV = 0;
				actionVisModeV();	
			}
			if(!glo.aVisF) {
				glo.aVisF = true;
				glo.showAtria = true;	
			}	
			if(!glo.vVisF) {
				glo.vVisF = true;
				glo.showVentricles = true;	
			}
			if(!glo.ctVisF) {
				glo.ctVisF = true;
				glo.showCT = true;	
			}
			if(glo.colBarF) {
				glo.colBarF = false;
				actionColBar();	
			}
			if(!glo.apMapMatF) {
				glo.apMapMatF = true;
				glo.apMapF = true;	
			}
			if(glo.isoMapGUIF) {
				glo.isoMapGUIF = false;
				glo.aIsoMapF = false;
				glo.vIsoMapF = false;
				glo.aIsoMapGUIF = false;
				actionIsoAMap();
				glo.vIsoMapGUIF = false;
				actionIsoVMap();
			}
			if(glo.voltMapGUIF) {
				glo.voltMapGUIF = false;
				glo.aVoltMapF = false;
				glo.vVoltMapF = false;
				glo.aVoltMapGUIF = false;
				actionVoltAMap();
				glo.vVoltMapGUIF = false;
				actionVoltVMap();
			}
			// The 12-lead view was closed just above, so the strip is turned on here unless one of
			// the closing branches already did so.
			if(!glo.tutoSingleECGF && !glo.tuto12ECGF) {
				glo.tutoSingleECGF = true;
				actionTutoSingleECG();
			}	
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
				if(glo.ecgSpeedId != 3) {
					glo.ecgSpeedId = 3;
					actionECGspeed();
				}
			}
			else {
				if(glo.ecgSpeedId != 2) {
					glo.ecgSpeedId = 2;
					actionECGspeed();
				}
			}
			glo.camL0f = false;
			glo.camL00f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL4f = false;
			glo.camL5f = false;
			glo.camL6f = false;
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			camCtrl.setAPview(true);
		}
		glo.resetProductAPcolF = true;
	}	
	
	/// <summary>
	/// Opens or closes the PAC panel according to glo.guiPACp. Opening closes CEP and PHA and sets
	/// the product speed. It puts the single strip at location 2 for tags 17 and 18 and levels 60
	/// and 71, and at 0 otherwise. Closing shuts temporary single and dual pacing, an implant and
	/// MPP, resets all pacing through Init, clears the site flags and moves the strip to location
	/// 1. Both directions make sure the background is bright and end any pause.
	/// </summary>
	public void actionPAC () {
		if(glo.guiPACp) {
			if(glo.guiEPp) {
				glo.guiEPp = false;
				actionCEP();
			}
			if(glo.guiPHAp) {
				glo.guiPHAp = false;
				actionPHA();
			}
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
				if(glo.ecgSpeedId != 3) {
					glo.ecgSpeedId = 3;
					actionECGspeed();
				}
			}
			else {
				if(glo.ecgSpeedId != 2) {
					glo.ecgSpeedId = 2;
					actionECGspeed();
				}
			}
			glo.autoCamF = false;
			if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				glo.singleECGloc = 2;
			}
			else {
				glo.singleECGloc = 0;
			}
		}
		else {
			if(glo.paPESu) {
				glo.paPESu = false;
				pac.closeTemporarySinglePacing();	
			}	
			// Dual temporary pacing is shut down through both the single and the dual close calls.
			if(glo.paPESepg) {
				glo.paPESepg = false;
				pac.closeTemporarySinglePacing();	
				pac.closeTemporaryDualPacing();	
			}				
			if(glo.paIF) {
				glo.paIF = false;
				glo.pmF = false;
				glo.hidePacemaker = true;
			}	
			if(glo.mppGUIF) {
				closeMPP();
			}		
			ini.resetPAall(true);
			glo.paIdRVid = 0;
			glo.paLVLATPOSTF = false;
			glo.paLAf = false;
			glo.paRAf = false;
			glo.paCTf = false;
			glo.paRVf = false;
			glo.paLVf = false;
			glo.phrenicCaptureF = false;
			glo.singleECGloc = 1;
		}
		if(!glo.brightF) {
			glo.brightF = true;
			actionBgnd();
		}
		glo.resetProductAPcolF = true;
		glo.resetGraph = true;
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}
	}
	
	/// <summary>
	/// Opening the PHA panel closes PAC only, leaving CEP as it is; it sets the product speed, a
	/// camera shift scale of 0.55 and strip location 0. Closing resets any open drug panel through
	/// TutoGuiPar and returns to shift scale 1 and strip location 1. The AP view is applied again
	/// in both cases.
	/// </summary>
	public void actionPHA () {
		if(glo.guiPHAp) {
			if(glo.guiPACp) {
				glo.guiPACp = false;
				actionPAC();
			}
			if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
				if(glo.ecgSpeedId != 3) {
					glo.ecgSpeedId = 3;
					actionECGspeed();
				}
			}
			else {
				if(glo.ecgSpeedId != 2) {
					glo.ecgSpeedId = 2;
					actionECGspeed();
				}
			}
			glo.camShiftSc = 0.55f;
			glo.singleECGloc = 0;
		}
		else {
			if(glo.adenosineGuiF) {
				tutoGP.resetAdenosine();
			}
			if(glo.verapamilGuiF) {
				tutoGP.resetVerapamil();
			}
			if(glo.flecainideGuiF) {
				tutoGP.resetFlecainide();
			}
			if(glo.digoxinDiltiazemGuiF) {
				tutoGP.resetDigoxinDiltiazem();
			}
			glo.camShiftSc = 1f;
			glo.singleECGloc = 1;
		}
		glo.resetProductAPcolF = true;
		glo.resetGraph = true;
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}
		camCtrl.setAPview(true);
	}
	
	/// <summary>
	/// With no test active, this starts the ECG test: it pauses, hides EP colours, closes the graph
	/// views and the single strip, and requests the start and splash screens. In an active practice
	/// test, each call toggles ecgTestShowF: showing pauses and hides EP and the strip, and hiding
	/// resumes and brings the strip back on lead 1. The tail then closes temporary pacing, the
	/// defibrillator, images, calipers and every menu.
	/// </summary>
	public void ecgTestAction () {
		if(!glo.ecgTestActiveF) {
			glo.pauseS = true;
			glo.hideEP = true;
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			else if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();
			}
			glo.ecgTestStartF = true;
			glo.ecgTestSplashF = true;
			glo.tutoParamF = false;
			glo.paramDragF = false;
			glo.toolF = false;
			glo.tutoSingleECGF = false;
			actionTutoSingleECG();
			glo.autoCamF = false;
		}
		else {	
			if(glo.ecgTestPracticeF) {
				glo.ecgTestShowF = !glo.ecgTestShowF;
				if(glo.ecgTestShowF) {
					glo.pauseS = true;
					glo.hideEP = true;
					glo.tutoSingleECGF = false;
					actionTutoSingleECG();
				}
				else {
					glo.pauseS = false;
					glo.showEP = true;
					glo.tutoSingleECGF = true;
					actionTutoSingleECG();
					if(glo.ecgSet != 1) {
						glo.ecgSet = 1;
						actionSelectSingleECG();
					}
				}
			}
		}	
		if(glo.paPESu) {
			glo.paPESu = false;
			pac.closeTemporarySinglePacing();
		}
		if(glo.defibF) {
			glo.defibF = false;
			defibAction();
		}
		glo.imgWindowF = false;
		if(glo.caliperF) {
			glo.caliperF = false;
			actionCaliper(true);
		}
		glo.tutoTmenuF = false;
		glo.tutoMenuMode = -1;
		glo.mainMenuF = false;
		glo.pathoMenuF = false;
		glo.languageMenuF = false;
	}
	
	/// <summary>
	/// Starting a quiz (glo.quizF) forces EP mode, then brings the scene to a fixed state. Pacing
	/// of every kind, the graph views, defibrillator, axes, ischemia, stroke and leads are closed,
	/// avBlockF, sssF and the escape rhythm are reset, retrograde AV is restored, and vessels,
	/// wires, torso, bones and coronaries are hidden. Every camera view flag is cleared. Ending
	/// only sets quizEndF. Both directions close the menus.
	/// </summary>
	public void quizAction () {
		if(glo.quizF) {	
			if(!glo.guiEP) {
				glo.guiEP = true;
				actionGUIEP();
			}		
			glo.quizNewF = true;
			if(glo.paPESu) {
				glo.paPESu = false;
				pac.closeTemporarySinglePacing();					
			}	
			if(glo.paPESepg) {
				glo.paPESepg = false;
				pac.closeTemporarySinglePacing();	
				pac.closeTemporaryDualPacing();	
			}				
			if(glo.paPESc) {
				glo.paPESc = false;
				pac.closeCEPpacing();	
			}				
			if(glo.paIF) {
				glo.paIF = false;
				glo.pmF = false;
				glo.hidePacemaker = true;
			}
			if(glo.tuto12ECGF) {
				glo.tuto12ECGF = false;
				actionTuto12ECG();	
			}
			else if(glo.tuto13EGMF) {
				glo.tuto13EGMF = false;
				actionEGM();
			}
			if(glo.defibF) {
				glo.defibF = false;
				defibAction();					
			}
			glo.hideAxisAll = true;
			if(glo.ischF) {
				glo.ischF = false;
				glo.resetIschemia = true;	
			}	
			if(glo.strokeF) {
				glo.strokeF = false;
				actionStroke();					
			}
			if(glo.leadF) {
				glo.leadF = false;
				actionLeads();				
			}
			glo.avBlockF = false;
			glo.sssF = false;
			glo.noEscRhy = false;
			tutoGP.noEscRhythm();
			if(glo.AVretroF) {
				glo.AVretroF = false;
				actionAVretro();
			}
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			if (glo.EPwiresF) 
			{
				glo.EPwiresF = false;
				glo.hideEPwires = true;
			}			
			if(glo.torsoF) {
				glo.torsoF = false;
				glo.hideTorso = true;
			}
			if(glo.bonesF) {
				glo.bonesF = false;
				glo.hideBones = true;
			}
			if(glo.coronaryF) {
				glo.coronaryF = false;
				actionCO();				
			}
			glo.camL0f = false;
			glo.camL00f = false;
			glo.camL1f = false;
			glo.camL2f = false;
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL4f = false;
			glo.camL5f = false;
			glo.camL6f = false;	
			glo.camL7f = false;
			glo.camL7bf = false;
			glo.camShiftSc = 1f;
			camCtrl.setAPview(true);	
		}
		else {
			glo.quizEndF = true;	
		}
		glo.tutoTmenuF = false;
		glo.tutoMenuMode = -1;
		glo.mainMenuF = false;
		glo.pathoMenuF = false;
		glo.languageMenuF = false;
	}
	
	/// <summary>
	/// Reacts after glo.tutoTextF has changed. Showing only restores a minimised window. Hiding
	/// stops voice playback by setting the stop flags and clearing the start, started and error
	/// flags, and hides the index curve page. layout runs in both cases, and camF decides whether
	/// the camera view is applied again.
	/// </summary>
	public void textWindowAction (bool camF) {
		if(glo.tutoTextF) {
			if(glo.tutoTextMinF) {
				glo.tutoTextMinF = false;
				glo.tutoTextMinChangedF = true;
			}
		}
		else {
			glo.tutoTextDragF = false;
			glo.cameraOff = false;
			if(glo.voiceF) {
				glo.voiceF = false;
				glo.voiceAtStart = false;
				glo.voiceAtCPD = false;
				glo.voiceCPDStarted = false;
				glo.voiceCPDStart = false;
				glo.voiceCPDStop = true;
				glo.voiceTextStop = true;
				glo.voiceTextError = false;
				glo.voiceTextStarted = false;
				glo.voiceTextStart = false;
				glo.voiceActStop = true;
				glo.voiceActError = false;
				glo.voiceActStarted = false;
				glo.voiceActStart = false;
				glo.voiceNoAct = false;
			}	
			markI.hideIndexCurvePageNow();
		}
		layout(camF, true);	
		
	}

	/// <summary>
	/// Places the 3D model beside the open panels. First camShiftL or camShiftR is chosen by which
	/// half of the screen (resX / 2) the text window, pacing box or parameter panel lies on: a
	/// panel on the right half shifts the model left, and the reverse; dual screen always shifts
	/// right. Then camShiftSc is chosen from the same panels and the platform. resetF reloads the
	/// panel rects through Init first, so the positions tested are current.
	/// </summary>
	public void layout (bool camF, bool resetF) {
		float chkPACE = 1f;
		if(resetF) {
			ini.resetRect();
		}
		if(glo.dualScreenF) {
			glo.camShiftL = false;
			glo.camShiftR = true;
			glo.camShiftSc = 1f;
		}
		else if(glo.tutoTextF && glo.paPESepg) {
			// When the text window and the dual-pacing box lie on the same half, the model shifts
			// away from both; on opposite halves it stays centred. paceWireRF is true when the box
			// is on the left half. Example: resX 1920, text x 1200 and box x 1300 both lie right,
			// so the model shifts left and paceWireRF becomes false.
			if(glo.tutoTextRect.x > glo.resX / 2f && glo.paPESepgRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
				glo.paceWireRF = false;
			}
			else if(glo.tutoTextRect.x < glo.resX / 2f && glo.paPESepgRect.x < glo.resX / 2f) {
				glo.camShiftL = false;
				glo.camShiftR = true;	
				glo.paceWireRF = true;
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = false;	
				glo.camShiftSc = 1f;
				if(glo.paPESepgRect.x > glo.resX / 2f) {
					glo.paceWireRF = false;
				}
				else{
					glo.paceWireRF = true;
				}			
			}
		}
		else if(glo.tutoTextF && glo.paPESu) {
			// The two tests cover every x; a window exactly at mid-screen is treated as left, so
			// the model shifts right.
			if(glo.tutoTextRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
			}
			else if(glo.tutoTextRect.x <= glo.resX / 2f) {
				glo.camShiftL = false;
				glo.camShiftR = true;	
			}
		}	
		else if(glo.tutoTextF && !glo.paPESu && !glo.paPESepg && !glo.paPESc) {
			if(glo.guiEPp) {
				glo.camShiftL = false;
				glo.camShiftR = false;	
				glo.camShiftSc = 1f;
			}
			else if(glo.tutoTextRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = true;	
			}
		}
		else if(!glo.tutoTextF && glo.paPESu) {
			if(glo.tuto12ECGF) {
				glo.camShiftL = false;
				glo.camShiftR = false;	
				glo.paceWireRF = false;
			}
			else if(glo.paPESuRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = true;	
			}
		}
		else if((!glo.tutoTextF || glo.tutoTextMinF) && glo.paPESepg) {
			if(glo.tuto12ECGF) {
				if(glo.paPESepgRect.x > glo.resX / 2f) {
					glo.camShiftL = true;
					glo.camShiftR = false;	
					glo.paceWireRF = false;
				}
				else {
					glo.camShiftL = false;
					glo.camShiftR = true;	
					glo.paceWireRF = true;
				}			
			}
			else {
				if(glo.paPESepgRect.x > glo.resX / 2f) {
					glo.paceWireRF = false;
				}
				else{
					glo.paceWireRF = true;
				}
				glo.camShiftL = false;
				glo.camShiftR = false;	
				glo.camShiftSc = 1f;
			}
		}
		else if(glo.tutoTextF && glo.tutoParamF) {
			if(glo.tutoTextRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
			}
			else if(glo.tutoTextRect.x <= glo.resX / 2f) {
				glo.camShiftL = false;
				glo.camShiftR = true;	
			}
		}
		else if(!glo.tutoTextF && glo.tutoParamF) {
			if(glo.tuto12ECGF) {
				glo.camShiftL = false;
				glo.camShiftR = false;	
			}
			else if(glo.paramRect.x > glo.resX / 2f) {
				glo.camShiftL = true;
				glo.camShiftR = false;	
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = true;	
			}
		}
		// Second pass, for the shift scale. With the text window open: temporary pacing gives 0
		// with parameters, 0.1 on level 57 page 22, otherwise 0.45; level 58 gives 0.55. Dual
		// pacing without parameters uses a platform scale: WebGL 2.3, iPad 1.7, other mobile 2,
		// desktop 1.8. Parameters alone give 0.55, or 0.65 on mobile.
		if(glo.tutoTextF) {
			if(glo.paPESu) {
				if(glo.tutoParamF) {
					glo.camShiftSc = 0f;
				}
				else {
					if(glo.tutoLevelId == 57 && glo.tutoPageId == 22){
						glo.camShiftSc = 0.1f;
					}
					else {
						glo.camShiftSc = 0.45f;
					}
				}
			}
			else if(glo.tutoLevelId == 58) {
				glo.camShiftSc = 0.55f;
			}
			else if(glo.paPESepg) {
				if(glo.tutoParamF) {
					glo.camShiftSc = 0.55f;
				}
				else {
					if(Application.platform == RuntimePlatform.WebGLPlayer) {
						glo.camShiftSc = 2.3f;	
					}
					else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						if(glo.devModel.Contains("iPad")) {
							glo.camShiftSc = 1.7f;
						}
						else {
							glo.camShiftSc = 2f;
						}
					}
					else {
						glo.camShiftSc = 1.8f;
					}							
				}
			}
			else {
				if(glo.tutoParamF) {
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						glo.camShiftSc = 0.65f;
					}
					else {
						glo.camShiftSc = 0.55f;
					}
				}
				else {
					glo.camShiftSc = 1f;	
				}
			}
		}
		else {
			// Without the text window, the dual-pacing scale is multiplied by chkPACE, which is
			// 0.25 while the 12-lead view is open and 1 otherwise. Example: on desktop, 1.8
			// normally and 0.45 with the 12 leads.
			if(glo.tuto12ECGF) {
				if(glo.devModel.Contains("iPad")) {
					chkPACE = 0.25f;
				}	
				else {
					chkPACE = 0.25f;
				}
			}
			else {
				chkPACE = 1f;
			}
			if(glo.paPESepg) {
				if(glo.tutoParamF) {
					glo.camShiftSc = 0f;
				}
				else {
					if(Application.platform == RuntimePlatform.WebGLPlayer) {
						glo.camShiftSc = chkPACE * 2.3f;	
					}
					else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						if(glo.devModel.Contains("iPad")) {
							glo.camShiftSc = chkPACE * 1.8f;
						}
						else {
							glo.camShiftSc = chkPACE * 2f;
						}
					}			
					else {
						glo.camShiftSc = chkPACE * 1.8f;
					}							
				}
			}
			else if(glo.paPESu) {
				glo.camShiftSc = 1f;	
			}
		 	else if(glo.tutoParamF) {
				glo.camShiftSc = 1f;	
			}
			else {
				glo.camShiftL = false;
				glo.camShiftR = false;	
				glo.camShiftSc = 1f;
			}
		}
		if(camF) {
			camCtrl.setAPview(true);
		}
		// On iPad devices every layout run also requests a zoom-out.
		if(glo.devModel.Contains("iPad")) {
			glo.camZoomOut = true;	
		}
	}
	
	/// <summary>
	/// Turning the stroke view on takes the clot start time from T, shows the stroke anatomy and
	/// clot marker, and sets full models. It minimises an open text window and clears its index
	/// timers, then switches to the LAO view. Turning it off hides all of that and clears the
	/// timers. The AP view returns either through textWindowAction, which reruns layout, or
	/// directly.
	/// </summary>
	public void actionStroke () {
		if(glo.strokeF) {
			glo.clotST = glo.T;
			glo.clotSTf = true;
			glo.hideExtraAnatomy = true;
			glo.showStrokeAnatomy = true;
			mark.clot.GetComponent<Renderer>().enabled = true;
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			// The V side is reset only while the ventricles are shown.
			if(glo.vVisF) {
				glo.crossFV = false;
				actionCrossSectionV();
				glo.visModeV = 0;
				actionVisModeV();
			}
			if(glo.tutoTextF) {
				glo.tutoTextMinF = true;
				glo.tutoTextMinChangedF = true;
				markI.hideIndexCurvePageNow();
				glo.indexTextST = 0f;
				glo.indexTextOn = false;
				glo.indexActAST = 0f;
				glo.indexActAOn = false;		
				glo.indexActBST = 0f;
				glo.indexActBOn = false;		
				glo.indexActCST = 0f;
				glo.indexActCOn = false;		
				glo.resetRectF = true;
			}
			camCtrl.setLAOLview(true);	
		}
		else {
			glo.hideStrokeAnatomy = true;
			glo.hideStrokePatch = true;
			glo.showStrokePatch = false;
			glo.clotST = 0;
			glo.clotSTf = false;
			glo.strokeST = 0;
			glo.strokeSTf = false;
			mark.clot.GetComponent<Renderer>().enabled = false;
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			if(glo.vVisF) {
				glo.crossFV = false;
				actionCrossSectionV();
				glo.visModeV = 0;
				actionVisModeV();
			}
			if(glo.tutoParamF) {
				glo.camShiftSc = 0.55f;
			}
			glo.camL3f = false;
			glo.camL3bf = false;
			glo.camL7f = false;
			glo.camL7bf = false;
			if(glo.tutoTextF) {
				textWindowAction(true);
			}
			else {
				camCtrl.setAPview(true);
			}
		}	
	}

	/// <summary>
	/// Opening the defibrillator closes simulation speed (resetting its measurement), the colour
	/// bar and the AP curve, and turns Kf off. Closing clears charge, shock and sync state as well
	/// as R-wave detection and display. Both directions request that the panel rects be rebuilt.
	/// </summary>
	public void defibAction () {
		if(glo.defibF) {
			if(glo.simSpeedF) {
				glo.simSpeedF = false;
				resetSimSpeedParams();
			}
			if(glo.colBarF) {
				glo.colBarF = false;
				actionColBar();
			}
			if(glo.APf) {
				glo.APf = false;
				actionAP();
			}
			glo.Kf = false;
		}
		else {
			glo.defibShockF = false;
			glo.defibChargedF = false;
			glo.defibSyncF = false;
			glo.defibOnRwave = false;
			glo.ecgRwaveShowF = false;
			glo.ecgRwaveDetectF = false;
		}			
		glo.resetRectF = true;
	}
	
	/// <summary>
	/// Only opening does anything: the AP curve and defibrillator close, simulation speed goes off
	/// and the colour bar is reset. With colBarF false this call changes nothing.
	/// </summary>
	public void actionColBar () {
		if(glo.colBarF) {
			if(glo.APf) {
				glo.APf = false;
				actionAP();
			}
			glo.Kf = false;
			if(glo.defibF) {
				glo.defibF = false;
				defibAction();
			}
			glo.simSpeedF = false;
			glo.resetAPcolBarF = true;		
		}
	}	
	
	/// <summary>
	/// Clears the atrial iso map recording: start and end 0, ratio 1, maximum length of one cycle
	/// at SARate (floored), default length 100, and every phase flag off. With aIsoMapGUIF set, the
	/// view also switches to full atria in render mode 1 with the ventricles and CT hidden.
	/// </summary>
	public void actionIsoAMap () {
		glo.aIsoMapClearF = true;	
		glo.aIsoMapTmin = 0;
		glo.aIsoMapTmax = 0;
		glo.aIsoMapRatio = 1f;
		glo.aIsoMapDurMax = Mathf.FloorToInt(simI.calcCycleDur(glo.SARate));
		glo.aIsoMapDur = 100;
		glo.aIsoMapStartF = false;
		glo.aIsoMapRecordF = false;
		glo.aIsoMapEndF = false;
		if(glo.aIsoMapGUIF) {
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 1;
			actionVisModeA();
			glo.aVisF = true;
			glo.showAtria = true;			
			glo.hideVentricles = true;			
			glo.ctVisF = false;
			glo.hideCT = true;			
		}
	}		

	/// <summary>
	/// Starts recording at time T for aIsoMapDur steps. The ratio spreads the iso range over the
	/// window: (isoHmax − isoHmin) / floor(duration). Example: a range of 0.6 over 100 steps gives
	/// 0.006 per step. Mathf.Floor returns a float, so a duration of zero yields infinity or NaN
	/// rather than an exception.
	/// </summary>
	public void actionIsoAMapStart () {
		glo.aIsoMapClearF = true;	
		glo.aIsoMapTmin = glo.T;
		glo.aIsoMapTmax = glo.aIsoMapTmin + glo.aIsoMapDur;
		glo.aIsoMapRatio = (glo.isoHmax - glo.isoHmin) / Mathf.Floor(glo.aIsoMapTmax - glo.aIsoMapTmin);
		glo.aIsoMapRecordF = false;
		glo.aIsoMapEndF = false;
	}	

	/// <summary>
	/// Ventricular counterpart of actionIsoAMap: its view switch shows the ventricles and hides the
	/// atria and CT.
	/// </summary>
	public void actionIsoVMap () {
		glo.vIsoMapClearF = true;	
		glo.vIsoMapTmin = 0;
		glo.vIsoMapTmax = 0;
		glo.vIsoMapRatio = 1f;
		glo.vIsoMapDurMax = Mathf.FloorToInt(simI.calcCycleDur(glo.SARate));
		glo.vIsoMapDur = 100;
		glo.vIsoMapStartF = false;
		glo.vIsoMapRecordF = false;
		glo.vIsoMapEndF = false;
		if(glo.vIsoMapGUIF) {
			glo.crossFV = false;
			actionCrossSectionV();
			glo.visModeV = 1;
			actionVisModeV();
			glo.vVisF = true;
			glo.showVentricles = true;			
			glo.hideAtria = true;			
			glo.ctVisF = false;
			glo.hideCT = true;			
		}
	}		

	public void actionIsoVMapStart () {
		glo.vIsoMapClearF = true;	
		glo.vIsoMapTmin = glo.T;
		glo.vIsoMapTmax = glo.vIsoMapTmin + glo.vIsoMapDur;
		glo.vIsoMapRatio = (glo.isoHmax - glo.isoHmin) / Mathf.Floor(glo.vIsoMapTmax - glo.vIsoMapTmin);
		glo.vIsoMapRecordF = false;
		glo.vIsoMapEndF = false;
	}		

	/// <summary>
	/// Same reset as actionIsoAMap, using the atrial volt map fields.
	/// </summary>
	public void actionVoltAMap () {
		glo.aVoltMapClearF = true;	
		glo.aVoltMapTmin = 0;
		glo.aVoltMapTmax = 0;
		glo.aVoltMapRatio = 1f;
		glo.aVoltMapDurMax = Mathf.FloorToInt(simI.calcCycleDur(glo.SARate));
		glo.aVoltMapDur = 100;
		glo.aVoltMapStartF = false;
		glo.aVoltMapRecordF = false;
		glo.aVoltMapEndF = false;
		if(glo.aVoltMapGUIF) {
			glo.crossFA = false;
			actionCrossSectionA();
			glo.visModeA = 1;
			actionVisModeA();
			glo.aVisF = true;
			glo.showAtria = true;			
			glo.hideVentricles = true;			
			glo.ctVisF = false;
			glo.hideCT = true;			
		}
	}		

	/// <summary>
	/// Unlike the iso map, this ratio maps the AP range apCMin..apCMax onto the volt range and does
	/// not depend on the window length. Example: a volt range of 0.6 over an AP range of 120 gives
	/// 0.005.
	/// </summary>
	public void actionVoltAMapStart () {
		glo.aVoltMapClearF = true;	
		glo.aVoltMapTmin = glo.T;
		glo.aVoltMapTmax = glo.aVoltMapTmin + glo.aVoltMapDur;
		glo.aVoltMapRatio = (glo.voltHmax - glo.voltHmin) / (glo.apCMax - glo.apCMin);
		glo.aVoltMapRecordF = false;
		glo.aVoltMapEndF = false;
	}	

	public void actionVoltVMap () {
		glo.vVoltMapClearF = true;	
		glo.vVoltMapTmin = 0;
		glo.vVoltMapTmax = 0;
		glo.vVoltMapRatio = 1f;
		glo.vVoltMapDurMax = Mathf.FloorToInt(simI.calcCycleDur(glo.SARate));
		glo.vVoltMapDur = 100;
		glo.vVoltMapStartF = false;
		glo.vVoltMapRecordF = false;
		glo.vVoltMapEndF = false;
		if(glo.vVoltMapGUIF) {
			glo.crossFV = false;
			actionCrossSectionV();
			glo.visModeV = 1;
			actionVisModeV();
			glo.vVisF = true;
			glo.showVentricles = true;			
			glo.hideAtria = true;			
			glo.ctVisF = false;
			glo.hideCT = true;			
		}
	}		

	public void actionVoltVMapStart () {
		glo.vVoltMapClearF = true;	
		glo.vVoltMapTmin = glo.T;
		glo.vVoltMapTmax = glo.vVoltMapTmin + glo.vVoltMapDur;
		glo.vVoltMapRatio = (glo.voltHmax - glo.voltHmin) / (glo.apCMax - glo.apCMin);
		glo.vVoltMapRecordF = false;
		glo.vVoltMapEndF = false;
	}		
	
	/// <summary>
	/// Hides the AP colours of every chamber group without changing apMapF.
	/// </summary>
	public void actionHideAPMap () {
		glo.hideLAap = true;
		glo.hideLAbap = true;
		glo.hideRAap = true;
		glo.hideRAbap = true;
		glo.hideCSap = true;
		glo.hideCSbap = true;
		glo.hideCTap = true;
		glo.hideVap = true;
		glo.hideVbap = true;
	}

	/// <summary>
	/// Turning the AP map on closes the iso and volt maps if they are open, shows all chambers as
	/// cross-sections in mode 0, requests the AP material and opens the colour bar. Turning it off
	/// hides the AP colours; the colour bar call then has no effect, because actionColBar acts only
	/// on opening.
	/// </summary>
	public void actionAPmap () {
		if(glo.apMapF) {
			if(glo.isoMapGUIF) {
				glo.isoMapGUIF = false;
				glo.aIsoMapF = false;
				glo.vIsoMapF = false;
				glo.aIsoMapGUIF = false;
				actionIsoAMap();
				glo.vIsoMapGUIF = false;
				actionIsoVMap();
			}
			if(glo.voltMapGUIF) {
				glo.voltMapGUIF = false;
				glo.aVoltMapF = false;
				glo.vVoltMapF = false;
				glo.aVoltMapGUIF = false;
				actionVoltAMap();
				glo.vVoltMapGUIF = false;
				actionVoltVMap();
			}
				glo.aVisF = true;
				glo.showAtria = true;			
				glo.crossFA = true;
				actionCrossSectionA();
				glo.visModeA = 0;
				actionVisModeA();
				glo.vVisF = true;
				glo.showVentricles = true;			
				glo.crossFV = true;
				actionCrossSectionV();
				glo.visModeV = 0;
				actionVisModeV();
				glo.ctVisF = true;
				glo.showCT = true;			
			glo.apMapMatF = true;
			glo.resetProductAPcolF = true;
			glo.colBarF = true;
			actionColBar();	
		}
		else {	
			actionHideAPMap();
			glo.colBarF = false;
			actionColBar();
		}
	}
	
	/// <summary>
	/// Turning the iso map panel on closes the AP map, parallel AP and volt map, then starts iso
	/// maps for both sides. Only aIsoMapGUIF is set, so only the atrial call changes the view; the
	/// ventricular call just clears its recording state. Turning it off clears both maps and
	/// restores cross-sections in mode 0 with all parts shown.
	/// </summary>
	public void actionIsoMapGUI () {
		if(glo.isoMapGUIF) {
			if(glo.apMapF) {
				glo.apMapF = false;
				actionHideAPMap();
			}
			if(glo.parAPF) {
				glo.parAPF = false;
				glo.hidePAP = true;
			}
			if(glo.voltMapGUIF) {
				glo.voltMapGUIF = false;
				glo.aVoltMapF = false;
				glo.vVoltMapF = false;
				glo.aVoltMapGUIF = false;
				actionVoltAMap();
				glo.vVoltMapGUIF = false;
				actionVoltVMap();
			}
			glo.isoMapMatF = true;
			glo.aIsoMapF = true;
			glo.vIsoMapF = true;
			glo.aIsoMapGUIF = true;
			actionIsoAMap();
			glo.vIsoMapGUIF = false;
			actionIsoVMap();
			glo.resetProductAPcolF = true;
			glo.colBarF = true;
			actionColBar();	
		}
		else {	
			glo.aIsoMapF = false;
			glo.vIsoMapF = false;
			glo.aIsoMapGUIF = false;
			actionIsoAMap();
			glo.vIsoMapGUIF = false;
			actionIsoVMap();
			glo.aVisF = true;
			glo.showAtria = true;			
			glo.crossFA = true;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			glo.vVisF = true;
			glo.showVentricles = true;			
			glo.crossFV = true;
			actionCrossSectionV();
			glo.visModeV = 0;
			actionVisModeV();
			glo.ctVisF = true;
			glo.showCT = true;			
			glo.colBarF = false;
			actionColBar();
		}
	}
	
	/// <summary>
	/// Follows the same pattern as actionIsoMapGUI, using the volt map flags and actions.
	/// </summary>
	public void actionVoltMapGUI () {
		if(glo.voltMapGUIF) {
			if(glo.apMapF) {
				glo.apMapF = false;
				actionHideAPMap();
			}
			if(glo.parAPF) {
				glo.parAPF = false;
				glo.hidePAP = true;
			}
			if(glo.isoMapGUIF) {
				glo.isoMapGUIF = false;
				glo.aIsoMapF = false;
				glo.vIsoMapF = false;
				glo.aIsoMapGUIF = false;
				actionIsoAMap();
				glo.vIsoMapGUIF = false;
				actionIsoVMap();
			}
			glo.voltMapMatF = true;
			glo.aVoltMapF = true;
			glo.vVoltMapF = true;
			glo.aVoltMapGUIF = true;
			actionVoltAMap();
			glo.vVoltMapGUIF = false;
			actionVoltVMap();
			glo.resetProductAPcolF = true;
			glo.colBarF = true;
			actionColBar();	
		}
		else {	
			glo.aVoltMapF = false;
			glo.vVoltMapF = false;
			glo.aVoltMapGUIF = false;
			actionVoltAMap();
			glo.vVoltMapGUIF = false;
			actionVoltVMap();
			glo.aVisF = true;
			glo.showAtria = true;			
			glo.crossFA = true;
			actionCrossSectionA();
			glo.visModeA = 0;
			actionVisModeA();
			glo.vVisF = true;
			glo.showVentricles = true;			
			glo.crossFV = true;
			actionCrossSectionV();
			glo.visModeV = 0;
			actionVisModeV();
			glo.ctVisF = true;
			glo.showCT = true;			
			glo.colBarF = false;
			actionColBar();
		}
	}
	
	/// <summary>
	/// Collision testing is switched off first, while cathNavActive still holds a CollisionTest to
	/// reset. After that the catheters and targets are deactivated, the navigator is hidden, and
	/// its per-wire, drag and hide flags are cleared.
	/// </summary>
	public void actionCathNavClose () {
		if (glo.cathNavCollisionF) 
		{
			glo.cathNavCollisionF = false;
			actionCathNavCollision ();	
		}

		ini.deactivateCathNavCaths ();
		ini.deactivateCathNavTargets ();
		glo.cathNav.SetActive (false);
		glo.EPwHRAcn = false;
		glo.EPwHIScn = false;
		glo.EPwCScn = false;
		glo.EPwRVAcn = false;
		glo.EPwABLcn = false;
		glo.cathNavF = false;
		glo.cathNavDragF = false;
		glo.cathNavHideF = false;
		glo.cameraOff = false;
	}

	/// <summary>
	/// On: activates the collider object and requests wall colliders when its ColliderGenerator
	/// reports none yet. Off: clears the active catheter's collision state and last move,
	/// deactivates the collider, and clears each current wire flag whose default flag is off; for
	/// the ablation wire it also clears ablCapF.
	/// </summary>
	public void actionCathNavCollision () {
		if (glo.cathNavCollisionF) 
		{
			glo.cathNavCollider.SetActive (true);
			if (!glo.cathNavCollider.GetComponent<ColliderGenerator> ().collidersExist) 
			{
				glo.initCathNavWallCollidersF = true;
			}
		}
		else 
		{
			glo.cathNavActive.GetComponent<CollisionTest> ().wallColliding = false;
			glo.cathNavActive.GetComponent<CollisionTest> ().targetColliding = false;
			glo.cathNavActive.GetComponent<CollisionTest> ().LastMove = "";
			glo.cathNavCollider.SetActive (false);
			if (!glo.EPwHRAdef) {
				glo.EPwHRAf = false;
			}
			if (!glo.EPwHISdef) {
				glo.EPwHISf = false;
			}
			if (!glo.EPwCSdef) {
				glo.EPwCSf = false;
			}
			if (!glo.EPwRVAdef) {
				glo.EPwRVAf = false;
			}
			if (!glo.EPwABLdef) {
				glo.EPwABLf = false;
				glo.ablCapF = false;
			}
		}
	}	
	
	/// <summary>
	/// Opening starts CEP pacing only when a wire is chosen (epWirePid &gt; 0); with 0 the box
	/// opens without pacing. Closing stops dragging, turns the camera back on and closes pacing.
	/// Both clear the S1–S3 flags and the hide flag and request new rects.
	/// </summary>
	public void actionPEScBox() {
		if(glo.paPEScBox) {
			if(glo.epWirePid > 0) {	
				glo.paPESc = true;
				pac.setupCEPpacing(glo.epWirePid, false);				
			}
		}
		else {
			glo.paPEScDragF = false;
			glo.cameraOff = false;
			glo.paPESc = false;
			pac.closeCEPpacing();	
		}
		glo.paPEScS1stetf = false;
		glo.paPEScS2stetf = false;
		glo.paPEScS3stetf = false;
		glo.paPEScBoxHideF = false;
		glo.resetRectF = true;
	}		

	/// <summary>
	/// Only closing stops dragging and turns the camera back on; both directions clear the hide
	/// flag and request new rects.
	/// </summary>
	public void actionABLcBox() {
		if(!glo.paABLcBox) {
			glo.paABLcDragF = false;
			glo.cameraOff = false;
		}
		glo.paABLcBoxHideF = false;
		glo.resetRectF = true;
	}		
	
	/// <summary>
	/// Applies frame-rate mode tFRid. Setting Time.captureFramerate makes Unity advance game time
	/// by a fixed 1/tFR per frame, however long the frame really takes. Mode 0 uses 150 and mode 1
	/// uses 50, and both reload the pathology. Mode 2 uses 25 on iPhone or Android, 30 on WebGL and
	/// 40 elsewhere, sets the AV speed to 0.2 and recomputes its rest value without a reload. Any
	/// other id runs only the common tail.
	/// </summary>
	public void actionFrameRate()		{
		switch(glo.tFRid)	{
			case 0:
				glo.tFRstr = glo.guiName[601];
				glo.tFR = 150;
				Time.captureFramerate = glo.tFR;
				ini.scaleECG(-1, false);
				if(glo.onlinePathoF) {
					glo.downloadPathoWWW = true;
				}
				else {
					glo.loadLocalPatho = true;
				}
				glo.tScrollF = true;
				break;
			case 1:		
				glo.tFRstr = glo.guiName[602];
				glo.tFR = 50;
				Time.captureFramerate = glo.tFR;
				ini.scaleECG(-1, false);
				if(glo.onlinePathoF) {
					glo.downloadPathoWWW = true;
				}
				else {
					glo.loadLocalPatho = true;
				}
				glo.tScrollF = true;
				break;
			case 2:	
				glo.tFRstr = glo.guiName[603];
				if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					glo.tFR = 25;
					Time.captureFramerate = glo.tFR;
				}
				else if(Application.platform == RuntimePlatform.WebGLPlayer) {
					glo.tFR = 30;
					Time.captureFramerate = glo.tFR;
				}
				else {
					glo.tFR = 40;
					Time.captureFramerate = glo.tFR;
				}
				ini.scaleECG(-1, false);
				glo.avCV = 0.2f;
				glo.CV[3] = glo.avCV;
				glo.restCVB[3] = ini.calcRestCVB(3);
				glo.autoCamF = false;
				glo.tScrollF = true;
				break;
		}
		// Real-time ratio measurement restarts from the current time T. The filter is chosen again
		// because it depends on tFRid, and all spikes are cleared.
		glo.rtRF = false;
		glo.rtRST = glo.T;
		glo.rtR = 0;
		glo.rtRstartTsim = 0;
		glo.rtRstartTsys = 0;
		glo.rtRendTsim = 0;
		glo.rtRendTsys = 0;
		actionECGfilter();
		glo.clearAllSpikesF = true;
		if(glo.pauseS) {	
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				actionCaliper(true);
			}
		}
	}
	
	/// <summary>
	/// Same reset as the tail of actionFrameRate, except that the start time is set to 0 instead of
	/// T.
	/// </summary>
	public void resetSimSpeedParams()	{
			glo.rtRF = false;
			glo.rtRST = 0;
			glo.rtR = 0;
			glo.rtRstartTsim = 0;
			glo.rtRstartTsys = 0;
			glo.rtRendTsim = 0;
			glo.rtRendTsys = 0;
	}
	
	/// <summary>
	/// Only for tutoLevelId 60: sets up pacing channel 6 for the current tutoPageId, covering rate
	/// and base rate, sync mode, amplitude with its dial position, the wire site or the battery
	/// indicator. Pages 0, 17, 19, 20 and 21, and any page not listed, change nothing. Each pacing
	/// change also shows the power label with a time stamp unless paFFepg is set.
	/// </summary>
	public void actionIRE2a() {
		if(glo.tutoLevelId == 60) {
			switch(glo.tutoPageId) {
				case 0:
				case 17:
				case 19:
				case 20:
				case 21:
					break;
				// Page 15 resets channel 6 before setting rate 60.
				case 15:
					ini.resetPAId(6);
					tutoGP.setPaSingleRate(6, 60f);
					glo.paRateBASE = 60f;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 16:
					ini.resetPAId(6);
					tutoGP.setPaSingleRate(6, 72f);
					glo.paRateBASE = 72f;
					tutoGP.setSync(6);
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 18:
					glo.paVV[6] = tutoGP.convertMAtoVoltN(10f);
					glo.paVVRot1 = 0;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 22:
					tutoGP.setPaSingleRate(6, 60f);
					glo.paRateBASE = 60f;
					glo.paSV[6] = ini.convertVtoN(20f, true);
					glo.paSVRot = 3;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}	
					break;
				case 23:	
					tutoGP.setPaSingleRate(6, 75f);
					glo.paRateBASE = 75f;
					glo.paSV[6] = ini.convertVtoN(1f, true);
					glo.paSVRot = 7;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				// Page 30 moves channel 6 to paIdRA3, marks it for the A loader only, sets
				// startPaceWire1F and sets amplitude 1 with dial position 5.
				case 30:
					glo.paId[6] = glo.paIdRA3;
					glo.paFA[6] = true;
					glo.paFCT[6] = false;
					glo.paFV[6] = false;
					glo.startPaceWire1F = true;
					glo.paVV[6] = tutoGP.convertMAtoVoltN(1f);
					glo.paVVRot1 = 5;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 37:
					glo.paBattLowIndF = false;
					glo.paBattLowIndFlashF = false;
					glo.paBattLowIndFlashST = 0f;
					break;
			}	
		}
	}

	/// <summary>
	/// Alternative settings for the same level as actionIRE2a: rate 80 on pages 15 and 16 (page 16
	/// set asynchronous), amplitude 1 on page 18, rate 70 with amplitude 10 on page 20, a reset on
	/// page 30, and the battery indicator switched on and flashing on page 37. Page 20 acts here,
	/// while pages 22 and 23 do nothing.
	/// </summary>
	public void actionIRE2b() {
		if(glo.tutoLevelId == 60) {
			switch(glo.tutoPageId) {
				case 0:
				case 17:
				case 19:
					break;
				case 15:
					ini.resetPAId(6);
					tutoGP.setPaSingleRate(6, 80f);
					glo.paRateBASE = 80f;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 16:
					ini.resetPAId(6);
					tutoGP.setPaSingleRate(6, 80f);
					glo.paRateBASE = 80f;
					tutoGP.setAsync(6);
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 18:
					glo.paVV[6] = tutoGP.convertMAtoVoltN(1f);
					glo.paVVRot1 = 5;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 20:
					tutoGP.setPaSingleRate(6, 70f);
					glo.paRateBASE = 70f;
					glo.paVV[6] = tutoGP.convertMAtoVoltN(10f);
					glo.paVVRot1 = 0;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 30:
					ini.resetPAId(6);
					glo.startPaceWire1F = true;
					glo.paVV[6] = tutoGP.convertMAtoVoltN(1f);
					glo.paVVRot1 = 5;
					if(!glo.paFFepg) {
						glo.pacePowerLabelF = true;			
						glo.pacePowerLabelST = Time.time;
					}
					break;
				case 37:
					glo.paBattLowIndF = true;
					glo.paBattLowIndFlashF = true;
					glo.paBattLowIndFlashST = Time.time;
					break;
			}	
		}
	}

	public void actionIRE2c() {
		if(glo.tutoLevelId == 60) {
			switch(glo.tutoPageId) {
				case 0:
					break;
			}	
		}
	}
}
