/*
 * Brings the shared tutorial state held in glo back to a baseline, then reapplies the defaults for
 * the current tutoLevelId and pathoId. setAllFlags first clears page-specific flags, quiz answers
 * (unless a review is pending), device panels, pacing tools, EPG/CSP chapters and EP maps, and
 * calls the matching tutoA, tutoGP, pac, ini, accP or simI method where a feature is switched off.
 * It then runs one level-specific branch for visibility, GUI panels and chapter page ranges,
 * redraws the page text through RootText or PText and actionPage, and picks the EP and single-ECG
 * mode, the text window and a camera flag. Pathology-specific overrides come last. The order
 * matters because later blocks read or overwrite flags that earlier blocks reset, such as
 * tutoSingleECGF, the camL flags, copyRemoveF and cpdNoticeF.
 */
using UnityEngine;

public partial class TutoPageActions : MonoBehaviour {

	// page actions (executed when forward or backward buttons are used)
	//------------------------------------------------------------------

	// set flags (number of flags is continuously increased)
	//------------------------------------------------------
	void setAllFlags(){
		// off all page-specific flags
		glo.blockGUIF = false;
		// copyRemoveF starts off on every call; only the level 60 and level 71 branches further
		// down switch it back on, so every other level leaves it false.
		glo.copyRemoveF = false;
		// All camL flags are cleared here, and the camera block near the end of this method then
		// sets at most one of them, chosen by tutoLevelId, productTag and tutoSingleECGF.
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
		// camShiftSc and zoomScale return to 1.0, and both side panels return to shown.
		glo.camShiftSc = 1.0f;
		glo.showRight = true;
		glo.showLeft = true;
		glo.zoomScale = 1.0f;
		glo.cameraOff = false;
		// cpdNoticeF is cleared here and raised again only by the level 22 and level 57 branches;
		// levels 60 and 71 clear it a second time.
		glo.cpdNoticeF = false;
		// resetRectF is raised rather than cleared. resetLeadsBody, resetIschemia,
		// resetPaceWire1F/2F, resetABLa and resetConAnatF/resetConCellF are handled the same way,
		// and none of them is read again in this method.
		glo.resetRectF = true;
		// tutoMCQp and tutoMCQscoreT are reset on every call, whereas the per-question scores
		// tutoMCQscoreQ1 to Q20 are cleared only inside the else branch below.
		glo.tutoMCQf = false;
		glo.tutoMCQp = 0;
		glo.tutoMCQsubmitF = false;
		glo.tutoScoreNoticeF = false;
		glo.tutoExerciseNoticeF = false;
		glo.tutoMCQscoreT = 0.0f;
		glo.checkEPGActF = false;
		glo.tutoTextActManualF = false;
		// reviewEPGF works as a one-shot guard. When it is set, this call consumes it and skips
		// the whole else block, so answers, MCQ scores, Q flags and text-activity flags survive
		// this one call; the next call finds it false and wipes them.
		if (glo.reviewEPGF) glo.reviewEPGF = false;
		else {
			// off all text activities flags (one for each individual parameter)
			for (int i=0;i<4;i++) glo.tutoQ1A[i] = false;
			// Each of the twenty tutoQnA arrays is cleared in slots 0 to 3 only, so each array
			// must hold at least four elements or the loop throws IndexOutOfRangeException; any
			// slot past index 3 keeps its value.
			for (int i=0;i<4;i++) glo.tutoQ2A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ3A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ4A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ5A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ6A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ7A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ8A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ9A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ10A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ11A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ12A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ13A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ14A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ15A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ16A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ17A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ18A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ19A[i] = false;
			for (int i=0;i<4;i++) glo.tutoQ20A[i] = false;
			// reset MCQ scores
			glo.tutoMCQscoreQ1 = 0.0f;
			// Scores for questions 1 to 20 go back to 0.0 in the same branch as the answers, so a
			// new pass through the quiz starts every question from zero.
			glo.tutoMCQscoreQ2 = 0.0f;
			glo.tutoMCQscoreQ3 = 0.0f;
			glo.tutoMCQscoreQ4 = 0.0f;
			glo.tutoMCQscoreQ5 = 0.0f;
			glo.tutoMCQscoreQ6 = 0.0f;
			glo.tutoMCQscoreQ7 = 0.0f;
			glo.tutoMCQscoreQ8 = 0.0f;
			glo.tutoMCQscoreQ9 = 0.0f;
			glo.tutoMCQscoreQ10 = 0.0f;
			glo.tutoMCQscoreQ11 = 0.0f;
			glo.tutoMCQscoreQ12 = 0.0f;
			glo.tutoMCQscoreQ13 = 0.0f;
			glo.tutoMCQscoreQ14 = 0.0f;
			glo.tutoMCQscoreQ15 = 0.0f;
			glo.tutoMCQscoreQ16 = 0.0f;
			glo.tutoMCQscoreQ17 = 0.0f;
			glo.tutoMCQscoreQ18 = 0.0f;
			glo.tutoMCQscoreQ19 = 0.0f;
			glo.tutoMCQscoreQ20 = 0.0f;
			// reset Q flags
			glo.tutoQ1F = false;
			// The Q flags are cleared alongside the answers and scores, so for each question flag,
			// answers and score are either all reset or all kept.
			glo.tutoQ2F = false;
			glo.tutoQ3F = false;
			glo.tutoQ4F = false;
			glo.tutoQ5F = false;
			glo.tutoQ6F = false;
			glo.tutoQ7F = false;
			glo.tutoQ8F = false;
			glo.tutoQ9F = false;
			glo.tutoQ10F = false;
			glo.tutoQ11F = false;
			glo.tutoQ12F = false;
			glo.tutoQ13F = false;
			glo.tutoQ14F = false;
			glo.tutoQ15F = false;
			glo.tutoQ16F = false;
			glo.tutoQ17F = false;
			glo.tutoQ18F = false;
			glo.tutoQ19F = false;
			// After the last Q flag, tutoTextActF is cleared for indices 0 to tutoTextN*3-1, three
			// entries per text: with tutoTextN = 5, entries 0 to 14 are cleared. The array must
			// have at least that many entries, and a tutoTextN of 0 clears nothing.
			glo.tutoQ20F = false;
			// off all text activities flags
			for (int i=0;i<(glo.tutoTextN*3);i++) glo.tutoTextActF[i] = false;
		}
		// The TPW exercise state is reset on every call, whatever reviewEPGF holds: the exercise
		// flag, the six score fields and the I, A and C values all return to zero, apart from
		// tutoTPWmodeC.
		glo.tutoTPWexerciseF = false;
		glo.tutoTPWrateScore = 0.0f;
		glo.tutoTPWmodeScore = 0.0f;
		glo.tutoTPWpthreshScore = 0.0f;
		glo.tutoTPWpoutScore = 0.0f;
		glo.tutoTPWsthreshScore = 0.0f;
		glo.tutoTPWpsenseScore = 0.0f;
		glo.tutoTPWrateI = 0.0f;
		glo.tutoTPWrateC = 0.0f;
		glo.tutoTPWmodeI = 0;
		// tutoTPWmodeC is the only TPW field given a non-zero default (3), while tutoTPWmodeI
		// starts at 0, so the two differ right after a reset.
		glo.tutoTPWmodeC = 3;
		glo.tutoTPWpthreshI = 0.0f;
		// The string fields tutoTPWpthreshIstr and tutoTPWsthreshIstr receive the text "0.0", the
		// same value their numeric counterparts get on the line before.
		glo.tutoTPWpthreshIstr = "0.0";
		glo.tutoTPWpthreshA = 0.0f;
		glo.tutoTPWpthreshC = 0.0f;
		glo.tutoTPWpoutI = 0.0f;
		glo.tutoTPWpoutC = 0.0f;
		glo.tutoTPWsthreshI = 0.0f;
		glo.tutoTPWsthreshIstr = "0.0";
		glo.tutoTPWsthreshA = 0.0f;
		glo.tutoTPWsthreshC = 0.0f;
		glo.tutoTPWpsenseI = 0.0f;
		glo.tutoTPWpsenseC = 0.0f;
		glo.tutoParamF = false;
		glo.paramDragF = false;
		glo.toolF = false;
		glo.visF = false;
		// The HR label and its flash state are cleared before tutoA.HRcalc() runs, so HRcalc
		// executes with the label off and the flash start time at 0.
		glo.HRlabelF = false;
		glo.HRlabelFlashF = false;
		glo.HRlabelFlashST = 0;
		tutoA.HRcalc();
		glo.simSpeedF = false;
		// productTag 4, 8 or 9 selects ECG speed id 3, and every other tag selects 2.
		// actionECGspeed is then called on every pass, not only when the id changes.
		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) glo.ecgSpeedId = 3;
		else glo.ecgSpeedId = 2;
		tutoA.actionECGspeed();
		// The three visibility flags aVisF, ctVisF and vVisF are turned on here without any action
		// call.
		glo.aVisF = true;
		glo.ctVisF = true;
		glo.vVisF = true;
		// defibF, graphF, tuto12ECGF, fullScreenECGF, phrenicF and ecgWavesShowF share one
		// pattern: the action method is called only if the feature was on, and the flag is cleared
		// first, so it already reads false while the method runs. A feature that is already off
		// triggers no call.
		if (glo.defibF){
			glo.defibF = false;
			tutoA.defibAction();
		}
		glo.ecgSpeedF = false;
		if (glo.graphF){
			glo.graphF = false;
			tutoA.actionGraph();
		}
		if (glo.tuto12ECGF){
			glo.tuto12ECGF = false;
			tutoA.actionTuto12ECG();
		}
		if (glo.fullScreenECGF){
			glo.fullScreenECGF = false;
			tutoA.actionFullScreenECG();
		}
		if (glo.phrenicF){
			glo.phrenicF = false;
			tutoA.actionPhrenic();
		}
		if (glo.ecgWavesShowF){
			glo.ecgWavesShowF = false;
			tutoA.actionECGwaves();
		}
		// The P, R and T wave detect/show flags and the PR and RR display flags are cleared
		// directly, with no action call.
		glo.ecgPwaveDetectF = false;
		glo.ecgPwaveShowF = false;
		glo.ecgRwaveDetectF = false;
		glo.ecgRwaveShowF = false;
		glo.ecgTwaveDetectF = false;
		glo.ecgTwaveShowF = false;
		glo.ecgPRshowF = false;
		glo.ecgRRshowF = false;
		glo.editPathoF = false;
		glo.tutoLevelF = false;
		glo.label3DAnatF = false;
		glo.noAxisAVF = false;
		glo.noAxisF = false;
		// hideAxisAll, lead12ECGf and hideECGplanes are set to true while the flags around them
		// are cleared.
		glo.hideAxisAll = true;
		glo.lead12ECGf = true;
		glo.ecgSim12F = false;
		glo.hideECGplanes = true;
		// Combined-pathology selection is cleared: the three slot flags go off and the three slot
		// ids go back to 0. comboPathoId itself is set to -1 further down in the EP block.
		glo.comboPathoSelectF = false;
		glo.comboPathoF1 = false;
		glo.comboPathoF2 = false;
		glo.comboPathoF3 = false;
		glo.comboPathoId1 = 0;
		glo.comboPathoId2 = 0;
		glo.comboPathoId3 = 0;
		// Leaving pause also restores ecgPaperF and hideScrollLines. The caliper is closed through
		// actionCaliper(true) only in that case; when the simulation was not paused, caliperF is
		// left as it is.
		if (glo.pauseS){
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if (glo.caliperF){
				glo.caliperF = false;
				tutoA.actionCaliper(true);
			}
		}
		// When voice output is on, every stop flag (CPD, text, act) is raised, and every start,
		// started and error flag and voiceNoAct are cleared. If voiceF is already off, none of
		// these fields is changed.
		if (glo.voiceF){
			glo.voiceF = false;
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
		// set tutorial value for contractility
		if (glo.tutoLevelId == 43){
			// Level 43 sets K to Kmax and level 44 sets it to Kmin, and both call actionAP after
			// clearing APf. Kf and applyAPCurve are set the same way in all three branches.
			glo.Kf = false;
			glo.K = glo.Kmax;
			glo.applyAPCurve = true;
			glo.APf = false;
			tutoA.actionAP();
		}
		else if (glo.tutoLevelId == 44){
			glo.Kf = false;
			glo.K = glo.Kmin;
			glo.applyAPCurve = true;
			glo.APf = false;
			tutoA.actionAP();
		}
		else {
			// Every other level restores Kdef and calls actionAP only when APf was on. Levels 43
			// and 44 make the call every time, even when APf was already off.
			glo.Kf = false;
			glo.K = glo.Kdef;
			glo.applyAPCurve = true;
			if (glo.APf){
				glo.APf = false;
				tutoA.actionAP();
			}
		}
		// manage display of graphs
		glo.colBarF = false;
		// actionColBar runs unconditionally after colBarF is cleared, unlike the guarded toggles
		// around it.
		tutoA.actionColBar();
		// manage display of ECG
		if (glo.strokeF){
			glo.strokeF = false;
			tutoA.actionStroke();
		}
		if (glo.leadF){
			glo.leadF = false;
			tutoA.actionLeads();
		}
		// The lead-device check and OK flags are cleared and resetLeadsBody is raised; stroke and
		// leads were closed above only if they were open.
		glo.leadFng = false;
		glo.resetLeadsDevice = false;
		glo.leadsDeviceCheckF = false;
		glo.leadsDeviceOKF = false;
		glo.resetLeadsBody = true;
		glo.sssF = false;
		// bloodflowDT returns to bloodflowDTdef on every call.
		glo.bloodflowDT = glo.bloodflowDTdef;
		// manage special pathology
		if (glo.pathoId != 18 && glo.pathoId != 20 && glo.pathoId != 21 && glo.pathoId != 22 && glo.accessoryF){
			// This branch is reached only when accessoryF is on and pathoId is none of 18, 20, 21
			// or 22, so for those four pathologies an existing accessory pathway survives the
			// call.
			glo.accessoryF = false;
			accP.clearAccPath();
		}
		// For pathoId 9 and 26 the escape-rhythm fields are left untouched here, and the pathology
		// block at the end switches on the His escape rhythm for exactly those two ids. Every
		// other pathology gets noEscRhy set and all three escape sources cleared before
		// tutoGP.noEscRhythm().
		if (glo.pathoId != 9 && glo.pathoId != 26){
			glo.noEscRhy = true;
			glo.escRhyRBB = false;
			glo.escRhyPur = false;
			glo.escRhyHis = false;
			tutoGP.noEscRhythm();
		}
		// manage special treatment
		if (glo.pathoId != 36){
			// pathoId 36 skips this block and keeps its SA and AV state. Every other pathology
			// gets saF on, avF and AVretroF closed through their actions if they were set, and
			// avBlockF cleared.
			glo.saF = true;
			if (glo.avF){
				glo.avF = false;
				tutoA.actionAVrate();
			}
			glo.avBlockF = false;
			if (glo.AVretroF){
				glo.AVretroF = false;
				tutoA.actionAVretro();
			}
			// simI.modAVRate is called only when the rate differs from AVRateDef, and only after
			// the field has been updated, so it receives the default value.
			if (glo.AVRate != glo.AVRateDef){
				glo.AVRate = glo.AVRateDef;
				simI.modAVRate(glo.AVRate);
			}
		}
	// CRT and electrograms
		glo.conF = false;
		// The connection flags are cleared and conFV, conLVA, conRVA and conDurS return to their
		// default fields.
		glo.conFF = false;
		glo.conLVF = false;
		glo.conRVF = false;
		glo.conFV = glo.conFVdef;
		glo.conLVA = glo.conLVAdef;
		glo.conRVA = glo.conRVAdef;
		glo.conDurS = glo.conDurSDef;
		glo.resetConAnatF = true;
		glo.resetConCellF = true;
		// manage saving functionality
		glo.ecgWindowF = false;
		glo.ecgDownloadF = false;
		Destroy (glo.ecgTexture);
		glo.ecgTexture = null;
		glo.ecgWindowMPPF = false;
		glo.ecgDownloadMPPF = false;
		Destroy (glo.ecgTextureMPP);
		glo.ecgTextureMPP = null;
		glo.imgWindowF = false;
		glo.imgWindowFa = false;
		glo.imgWindowFb = false;
		glo.imgWindowFc = false;
		glo.imgDownloadF = false;
		glo.imgTexture = null;
	// EPG
		// deactivate pacemaker but not with tutorial MPP
		if (glo.mode != 9 || glo.tutoLevelId == 57){
			glo.paIF = false;
			glo.pmF = false;
			glo.hidePacemaker = true;
		}
		// close pacing tools
		if (glo.paPESu){
			// An open paPESu tool closes only single pacing, while an open paPESepg tool closes
			// both single and dual pacing.
			glo.paPESu = false;
			pac.closeTemporarySinglePacing();
		}
		if (glo.paPESepg){
			glo.paPESepg = false;
			pac.closeTemporarySinglePacing();
			pac.closeTemporaryDualPacing();
		}
		// ini.resetPAall(true) runs on every call, after any temporary pacing tool above has been
		// closed.
		ini.resetPAall(true);
		// reset flags for flash functionality
		glo.paFFtpw = false;
		glo.paFFepg = false;
		glo.paFFcep = false;
		glo.paFFpac = false;
		glo.paFFmpp = false;
		glo.paIdRVid = 0;
		glo.paLVLATPOSTF = false;
		glo.paLAf = false;
		glo.paRAf = false;
		glo.paCTf = false;
		glo.paRVf = false;
		glo.paLVf = false;
		glo.phrenicCaptureF = false;
		ini.scaleECG(-1,true);
		// virtual pacing electrode 1
		glo.paceWire1F = false;
		glo.resetPaceWire1F = true;
		glo.paceWire1AnimSTin = 0.0f;
		glo.paceCable1AnimSTin = 0.0f;
		glo.startPaceWire1F = false;
		glo.showPaceWire1F = false;
		glo.hidePaceWire1F = false;
		glo.animPaceWire1INF = false; 
		glo.paceWire1INF = false; 
		glo.paceWire1ONF = false;
		glo.paceWirePlace1F = false;
		glo.paceWirePlaceLabel1F = false;
		glo.paceWirePlaceLabel1ST = 0.0f;
		glo.paceWire1AF = false;
		// virtual pacing electrode 2
		glo.paceWire2F = false;
		glo.resetPaceWire2F = true;
		glo.paceWire2AnimSTin = 0.0f;
		glo.paceCable2AnimSTin = 0.0f;
		glo.startPaceWire2F = false;
		glo.showPaceWire2F = false;
		glo.hidePaceWire2F = false;
		glo.animPaceWire2INF = false; 
		glo.paceWire2INF = false; 
		glo.paceWire2ONF = false;
		glo.paceWirePlace2F = false;
		glo.paceWirePlaceLabel2F = false;
		glo.paceWirePlaceLabel2ST = 0.0f;
		// The power-label flags and their timers follow the second electrode's fields and are
		// cleared on every call.
		glo.paceWirePowerLabelF = false;
		glo.paceWirePowerLabelST = 0.0f;
		glo.pacePowerLabelF = false;
		glo.pacePowerLabelST = 0.0f;
		// close MPP tutorial scene
		if (glo.tutoLevelId != 58) tutoA.closeMPP();
		// manage EPG/CSP
		glo.epgGuideF = true;
		// The closeMPP call above runs for every level except 58, which calls
		// tutoA.actionResetMPP(false) in its own branch instead. The EPG state restarts with the
		// guide and single-chamber chapters on and every other chapter off; chapter page ranges
		// are set only by the level 60 branch.
		glo.epgSingleF = true;
		glo.epgDualF = false;
		glo.epgOverviewF = false;
		glo.epgBasicF = false;
		glo.epgTroubleF = false;
		glo.epgRAPF = false;
		glo.epgCompF = false;
		glo.epgMaintF = false;
		glo.epgSummaryF = false;
		glo.epgKnowledgeF = false;
		// The rotation values paRateRot, paVVRot1, paVVRot2 and paSVRot return to 0, and the dual
		// lower menu returns to id 0.
		glo.paRateRot = 0;
		glo.paVVRot1 = 0;
		glo.paVVRot2 = 0;
		glo.paSVRot = 0;
		glo.epgDualLowerMenuId = 0;
		glo.epgDualASensF = false;
		glo.epgDualVSensF = false;
		glo.epgDualAVIntF = false;
		glo.epgDualUpperRF = false;
		glo.epgDualPVARPF = false;
		glo.epgDualATrackF = false;
		glo.epgDualRAPF = false;
		glo.epgDualRAPBackF = false;
		glo.epgDualModeF = false;
		glo.epgDualModeBackF = false;
		glo.epgDisclaimerF = false;
		glo.epgAboutF = false;
		glo.epgManualF = false;
		// The lock, low-battery and lock-message indicators are cleared together with their flash
		// timers.
		glo.paLockF = false;
		glo.paLockIndF = false;
		glo.paLockIndFlashF = false;
		glo.paLockIndFlashST = 0.0f;
		glo.paBattLowIndF = false;
		glo.paBattLowIndFlashF = false;
		glo.paBattLowIndFlashST = 0.0f;
		glo.paLockMsgF = false;
		glo.paLockMsgST = 0.0f;
		glo.epgNormalF = false;
		glo.epgAVB3F = false;
		glo.epgSSSF = false;
		glo.epgSBF = false;
		glo.paceWireRF = false;
		// The four enable flags for previous page, next page, KC and submit are cleared on every
		// call.
		glo.enablePrevPagef = false;
		glo.enableNextPagef = false;
		glo.enableKCf = false;
		glo.enableSubmitf = false;
		glo.KCnoticeF = false;
		glo.KCendNoticeF = false;
		glo.paPowerOFFcont = false;
		glo.paPowerOFFonce = false;
		glo.paPowerOFFST = 0.0f;
		glo.epgCasesF = false;
		glo.epgAdditionalF = false;
		glo.epgSingleChaptersF = false;
		glo.epgDualChaptersF = false;
		// cspF is cleared and actionResetCSP is called on every call. Level 71 later sets cspF
		// again and calls actionInitCSP, so for that level the reset always comes before the init
		// within the same call.
		glo.cspGuideF = true;
		glo.cspOverviewF = false;
		glo.cspLBBAPF = false;
		glo.cspToolsF = false;
		glo.cspImplantationF = false;
		glo.cspCaptureF = false;
		glo.cspPlacementF = false;
		glo.cspFixationF = false;
		glo.cspImpedanceF = false;
		glo.cspCOIF = false;
		glo.cspTestF = false;
		glo.cspLAFPF = false;
		glo.cspLPFPF = false;
		glo.cspCriteriaF = false;
		glo.cspKnowledgeF = false;
		glo.cspChaptersF = false;
		glo.cspDisclaimerF = false;
		glo.cspAboutF = false;
		glo.cspManualF = false;
		glo.cspAdditionalF = false;
		glo.cspF = false;
		tutoA.actionResetCSP();
		// manage electro-physiology (EP) functionality
		glo.pathoLabelF = true;
		// apMapMatF and apMapF are switched on together only when apMapMatF was off; if it was
		// already on, apMapF keeps its current value.
		if (!glo.apMapMatF){
			glo.apMapMatF = true;
			glo.apMapF = true;
		}
		// When the voltage-map GUI is open, both the A and the V map are closed, each through its
		// own action call. The isochronal-map block below does the same, and each block is skipped
		// entirely when its GUI flag is off.
		if (glo.voltMapGUIF){
			glo.voltMapGUIF = false;
			glo.aVoltMapGUIF = false;
			glo.aVoltMapF = false;
			tutoA.actionVoltAMap();
			glo.vVoltMapGUIF = false;
			glo.vVoltMapF = false;
			tutoA.actionVoltVMap();
		}
		if (glo.isoMapGUIF){
			glo.isoMapGUIF = false;
			glo.aIsoMapGUIF = false;
			glo.aIsoMapF = false;
			tutoA.actionIsoAMap();
			glo.vIsoMapGUIF = false;
			glo.vIsoMapF = false;
			tutoA.actionIsoVMap();
		}
		// The PES and ABL check boxes and catheter navigation are closed through their actions
		// only when they were open.
		if (glo.paPEScBox){
			glo.paPEScBox = false;
			tutoA.actionPEScBox();
		}
		if (glo.paABLcBox){
			glo.paABLcBox = false;
			tutoA.actionABLcBox();
		}
		if (glo.cathNavF){
			glo.cathNavF = false;
			tutoA.actionCathNavClose();
		}
		// EP wires are hidden only when they were on; otherwise hideEPwires keeps its value.
		if (glo.EPwiresF){
			glo.EPwiresF = false;
			glo.hideEPwires = true;
		}
		if (glo.ectopicF) glo.ectopicF = false;
		// comboPathoId goes to -1, while comboPathoId1 to 3 above go to 0.
		glo.comboPathoId = -1;
		glo.pathoSelectF2 = false;
		glo.pathoMenuF = false;
		// reset all medication parameters
		if (glo.adenosineGuiF) tutoGP.resetAdenosine();
		if (glo.verapamilGuiF) tutoGP.resetVerapamil();
		if (glo.flecainideGuiF) tutoGP.resetFlecainide();
		if (glo.digoxinDiltiazemGuiF) tutoGP.resetDigoxinDiltiazem();
		// deactivate ablation functionality
		glo.hidePVIabl = true;
		glo.hideAVabl = true;
		glo.ablateAVbtn = false;
		glo.ablateAVf = false;
		glo.paceRVbtn = false;
		glo.EPwABLf = false;
		glo.resetABLa = true;
		// manage breathing artefact functionality
		glo.breathWF = false;
		glo.breathSAst = 0;
		glo.breathAVst = 0;
		// manage physiological signal functionality
		if (glo.PSF){
			if (glo.psMatchF){
				glo.blindF = false;
				tutoA.actionBlind();
				glo.psMatchF = false;
			}
			glo.importedSigOffsetX = 0;
		}
	// default tutorial-specific states
		if (glo.tutoLevelId == 0) {
			// heart
			glo.crossFA = false;
			// In every level branch that sets heart views, crossFA, crossFV, visModeA and visModeV
			// are assigned before their action calls, so each action runs with the new value.
			// Level 0 uses mode 0 with both cross sections off.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// Level 0 keeps the coronary arteries on, as most branches do; levels 1, 3, 57, 60 and
			// 71 switch them off.
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			if (!glo.devModel.Contains("iPad5")){
				glo.torsoF = true;
				glo.showTorso = true;
			}
			// For level 0 the product tag chooses the panels. Tags 11, 16, 17 and 18 show the ECG
			// panel. Tags 10, 16, 17 and 18 force the pacemaker panel on and call actionPAC, and
			// any other tag closes it through actionPAC only if it was open. For example, tag 16
			// gets both panels, tag 11 only ECG and tag 10 only the pacemaker.
			if (glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18) glo.guiECGp = true;
			else glo.guiECGp = false;
			if (glo.productTag == 10 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18){
				glo.guiPACp = true;
				tutoA.actionPAC();
			}
			else if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// The frame rate id is restored to tFRidDef only when it differs, and only then does
			// actionFrameRate run; no other branch resets the frame rate.
			if (glo.tFRid != glo.tFRidDef) {
				glo.tFRid = glo.tFRidDef;
				tutoA.actionFrameRate();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 1) {
			// heart
			glo.crossFA = false;
			// Level 1 leaves crossFA off but turns crossFV on, and sets both vis modes to 2; it
			// also turns the coronary arteries off and opens vessels through actionVessels.
			tutoA.actionCrossSectionA();
			glo.visModeA = 2;
			tutoA.actionVisModeA();
			glo.crossFV = true;
			tutoA.actionCrossSectionV();
			glo.visModeV = 2;
			tutoA.actionVisModeV();
			// vessels
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// coronary arteries
			glo.coronaryF = false;
			tutoA.actionCO();
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// vessels
			glo.vesselsF = true;
			tutoA.actionVessels();
			// lungs
			glo.lungsF = true;
			// This block overrides the lungs settings set earlier in the same branch, so level 1
			// ends with lungsF true, after both hideLungs and showLungs have been set during this
			// call.
			glo.showLungs = true;
			// ECG
			glo.guiECGp = false;
			// gui EP
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// gui PAC
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// gui PHA
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 3) {
			// heart
			glo.crossFA = false;
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// coronary arteries
			glo.coronaryF = false;
			// Level 3 uses the level 0 heart defaults, except that the coronary arteries are
			// turned off and the torso is hidden without any device check.
			tutoA.actionCO();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 12 || glo.tutoLevelId == 13) {
			// heart
			glo.crossFA = false;
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
			// update patient data
			if (glo.tutoLevelId == 12){
				// Levels 12 and 13 share one branch. Only this final step differs: each raises its
				// own update flag and calls the matching simI reset.
				glo.avb2IupdateF = true;
				simI.resetAVB2I();
			}
			else if (glo.tutoLevelId == 13){
				glo.avb2IIupdateF = true;
				simI.resetAVB2II();
			}
		}
		else if (glo.tutoLevelId == 22) {
			// heart
			glo.crossFA = false;
			// Level 22 differs from the common defaults in two places: the ECG panel is shown only
			// for productTag 11, and cpdNoticeF is raised at the end.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			if (glo.productTag == 11) glo.guiECGp = true;
			else glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// special notice for tutorial step
			glo.cpdNoticeF = true;
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 26){
			// heart
			glo.crossFA = false;
			// Level 26 matches the common defaults and adds tutoGP.storeVerapamilParams() before
			// the camera and GUI flags are set.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage medication
			tutoGP.storeVerapamilParams();
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId >= 29 && glo.tutoLevelId <= 32){
			// heart
			glo.crossFA = false;
			// The branches for 29 to 32, 36, 48 and 52 to 56 assign the same values as the final
			// else branch, so any change to the common defaults has to be repeated in each of
			// them.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 36){
			// heart
			glo.crossFA = false;
			// Level 36 uses the common defaults; its special handling is the pathoId 36 check near
			// the top, which is independent of tutoLevelId.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId >= 38 && glo.tutoLevelId <= 40){
			// heart
			glo.crossFA = false;
			tutoA.actionCrossSectionA();
			// On IPhonePlayer or Android both vis modes become 0; on any other platform they
			// become 1.
			if (Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) glo.visModeA = 0;
			else glo.visModeA = 1;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			if (Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) glo.visModeV = 0;
			else glo.visModeV = 1;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// activate ischemia - left anterior descending artery (LEFT-4)
			glo.ischId = glo.ischLADid;
			// Ischemia was cleared earlier in this branch and is placed again here at ischLADid.
			// ischPlaceF ends true and resetIschemia is raised twice, so only these final values
			// count.
			glo.ischPlaceF = true;
			glo.resetIschemia = true;
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 43 || glo.tutoLevelId == 44){
			// heart
			glo.crossFA = false;
			// Levels 43 and 44 differ from the common defaults only in showing the ECG panel;
			// their contractility was already set by the K block near the top.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = true;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 48){
			// heart
			glo.crossFA = false;
			// Level 48 assigns exactly the common default values.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId >= 52 && glo.tutoLevelId <= 56){
			// heart
			glo.crossFA = false;
			// Levels 52 to 56 assign exactly the common default values.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 57) {
			// heart
			glo.crossFA = false;
			// Level 57 turns the coronary arteries off, and the pacemaker was already deactivated
			// for this level in the EPG section above.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// coronary arteries
			glo.coronaryF = false;
			tutoA.actionCO();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// vessels
			glo.showIliac = true;
			// Instead of hiding them, level 57 shows the iliac, jugular and subclavian vessels and
			// raises each of their setTR flags.
			glo.setIliacTR = true;
			glo.showJugular = true;
			glo.setJugularTR = true;
			glo.showSubclavian = true;
			glo.setSubclavianTR = true;
			// ECG
			if (glo.productTag == 16) glo.guiECGp = true;
			else glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			glo.guiPACp = true;
			// The pacemaker panel is forced on and actionPAC is called every time, whether or not
			// the panel was already open.
			tutoA.actionPAC();
			// special notice for tutorial step
			glo.cpdNoticeF = true;
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 58){
			// manage ecg
			glo.guiECGp = false;
			// manage pacemaker
			if (glo.guiPACp){
				// Level 58 only closes the ECG, pacemaker, EP and PHA panels and resets MPP; it
				// leaves heart, vessel and organ visibility as the shared block set them.
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage EP
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// manage Pathology/Physiology
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// manage MPP
			tutoA.actionResetMPP(false);
			// manage camera
			glo.autoCamF = false;
			// manage GUI
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 60) {
			// configure EPG tutorial chapter page ids
				// page id index start
				glo.epgGuideSP = 0;
				// Each SP/EP pair is contiguous with its neighbours: every SP value is one more
				// than the previous EP, from 0 up to 73. For example, the knowledge pair 53 to 73
				// covers 21 page ids, and single-page chapters such as summary use the same value
				// for both.
				glo.epgGuideEP = 2;
				glo.epgSingleSP = 3;
				glo.epgSingleEP = 3;
				glo.epgSOverviewSP = 4;
				glo.epgSOverviewEP = 8; 
				glo.epgSBasicSP = 9;
				glo.epgSBasicEP = 24;
				glo.epgTroubleSP = 25; 
				glo.epgTroubleEP = 32;
				glo.epgRAPSP = 33;
				glo.epgRAPEP = 34; 
				glo.epgCompSP = 35;
				glo.epgCompEP = 39;
				glo.epgMaintSP = 40;
				glo.epgMaintEP = 42; 
				glo.epgSummarySP = 43;
				glo.epgSummaryEP = 43;
				glo.epgDualSP = 44;
				glo.epgDualEP = 44;
				glo.epgDOverviewSP = 45;
				glo.epgDOverviewEP = 45; 
				glo.epgDBasicSP = 46;
				glo.epgDBasicEP = 52; 
				glo.epgKnowledgeSP = 53;
				glo.epgKnowledgeEP = 73;
			// heart
			glo.crossFA = false;
			tutoA.actionCrossSectionA();
			// Both vis modes become 0 on IPhonePlayer or Android and 2 on any other platform;
			// crossFV is turned on for this level.
			if (Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) glo.visModeA = 0;
			else glo.visModeA = 2;
			tutoA.actionVisModeA();
			glo.crossFV = true;
			tutoA.actionCrossSectionV();
			if (Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) glo.visModeV = 0;
			else glo.visModeV = 2;
			tutoA.actionVisModeV();
			// coronary arteries
			glo.coronaryF = false;
			tutoA.actionCO();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// vessels
			glo.hideIliac = true;
			// Level 60 hides the iliac, jugular and subclavian vessels but still raises their
			// setTR flags, which the common branches do not do.
			glo.setIliacTR = true;
			glo.hideJugular = true;
			glo.setJugularTR = true;
			glo.hideSubclavian = true;
			glo.setSubclavianTR = true;
			// ECG
			glo.guiECGp = true;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			glo.guiPACp = true;
			// The pacemaker panel is forced on, and the EPG single-chamber state is set after it,
			// with dual off and epgNormalF on.
			tutoA.actionPAC();
			// manage EPG/CSP
			glo.epgSingleF = true;
			glo.epgDualF = false;
			glo.epgNormalF = true;
			// manage notice
			glo.cpdNoticeF = false;
			// manage voice
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			// manage camera
			glo.autoCamF = false;
			// manage bright scene 
			glo.brightF = false;
			// actionBgnd runs after brightF is cleared, and this happens only in levels 60 and 71.
			tutoA.actionBgnd();
			// manage GUI
			glo.optionsF = false;
			// remove pacing lead from cable
			glo.paceWireRF = true;
			// Levels 60 and 71 are the only ones that turn copyRemoveF back on after the reset at
			// the top; level 60 also raises paceWireRF.
			glo.copyRemoveF = true;
		}
		else if (glo.tutoLevelId == 59 || 
				(glo.tutoLevelId >= 62 && glo.tutoLevelId <= 70)){
			// manage ecg
			glo.guiECGp = false;
			// manage Pathology/Physiology
			if (glo.guiPHAp){
				// Level 59 and levels 62 to 70 set no heart or visibility defaults. They close the
				// PHA and pacemaker panels if open, and open the EP panel with an unconditional
				// actionCEP call.
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// manage pacemaker
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage EP
			glo.guiEPp = true;
			tutoA.actionCEP();
			// manage camera
			glo.autoCamF = false;
			// manage GUI
			glo.optionsF = true;
		}
		else if (glo.tutoLevelId == 71) {
			// configure CSP tutorial chapter page ids
				// page id index start
				glo.cspGuideSP = 0;
				// The CSP pairs follow the same contiguous scheme, from 0 up to 53. For example,
				// placement covers 14 to 18 and test covers 23 to 27, while impedance, COI, LAFP,
				// LPFP and criteria each cover a single page.
				glo.cspGuideEP = 2;
				glo.cspOverviewSP = 3;
				glo.cspOverviewEP = 4; 
				glo.cspLBBAPSP = 5;
				glo.cspLBBAPEP = 7; 
				glo.cspToolsSP = 8;
				glo.cspToolsEP = 8; 
				glo.cspImplantationSP = 9;
				glo.cspImplantationEP = 11; 
				glo.cspCaptureSP = 12; 
				glo.cspCaptureEP = 13; 
				glo.cspPlacementSP = 14; 
				glo.cspPlacementEP = 18; 
				glo.cspFixationSP = 19; 
				glo.cspFixationEP = 20; 
				glo.cspImpedanceSP = 21; 
				glo.cspImpedanceEP = 21; 
				glo.cspCOISP = 22; 
				glo.cspCOIEP = 22; 
				glo.cspTestSP = 23; 
				glo.cspTestEP = 27; 
				glo.cspLAFPSP = 28; 
				glo.cspLAFPEP = 28; 
				glo.cspLPFPSP = 29; 
				glo.cspLPFPEP = 29; 
				glo.cspCriteriaSP = 30; 
				glo.cspCriteriaEP = 30;
				glo.cspKnowledgeSP = 31;
				glo.cspKnowledgeEP = 53;
			// heart
			glo.crossFA = false;
			tutoA.actionCrossSectionA();
			// Only visModeA depends on the platform here (0 on IPhonePlayer or Android, 1
			// elsewhere); visModeV is always 0 and crossFV is on.
			if (Application.platform == RuntimePlatform.IPhonePlayer || 
				Application.platform == RuntimePlatform.Android) glo.visModeA = 0;
			else glo.visModeA = 1;
			tutoA.actionVisModeA();
			glo.crossFV = true;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// coronary arteries
			glo.coronaryF = false;
			tutoA.actionCO();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// vessels
			glo.hideIliac = true;
			glo.setIliacTR = true;
			glo.hideJugular = true;
			glo.setJugularTR = true;
			// Level 71 shows the subclavian vessel but hides the iliac and jugular ones, and
			// raises all three setTR flags.
			glo.showSubclavian = true;
			glo.setSubclavianTR = true;
			// ECG
			glo.guiECGp = true;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage CSP
			glo.tuto15CSPF = true;
			// The 15-lead CSP view is activated first, then cspF is set and actionInitCSP is
			// called, after the actionResetCSP call made earlier in this method.
			tutoA.action15CSP();
			glo.cspF = true;
			tutoA.actionInitCSP();
			// manage notice
			glo.cpdNoticeF = false;
			// manage voice
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			// manage camera
			glo.autoCamF = false;
			// manage bright scene 
			glo.brightF = false;
			tutoA.actionBgnd();
			// manage GUI
			glo.optionsF = false;
			// manage copy/placement functionality for lead cable
			glo.copyRemoveF = true;
		}
		else {
			// heart
			glo.crossFA = false;
			// This fallback catches every level not matched above, for example 2, 4 to 11, 14 to
			// 21, 23 to 25, 27, 28, 33 to 35, 37, 41, 42, 45 to 47, 49 to 51 and 61, as well as
			// any value above 71.
			tutoA.actionCrossSectionA();
			glo.visModeA = 0;
			tutoA.actionVisModeA();
			glo.crossFV = false;
			tutoA.actionCrossSectionV();
			glo.visModeV = 0;
			tutoA.actionVisModeV();
			// vessels
			glo.hideAorticValve = true;
			glo.hidePulmonaryValve = true;
			glo.hideBicuspidValve = true;
			glo.hideTricuspidValve = true;
			glo.hideAorticArch = true;
			glo.hidePulmonaryTrunk = true;
			glo.hideFemoral = true;
			glo.hideIliac = true;
			glo.hideSubclavian = true;
			glo.hideJugular = true;
			glo.hideCarotid = true;
			glo.hideVenaCavaInf = true;
			glo.hidePulmonaryVeins = true;
			glo.hideDiaphragm = true;
			glo.hidePhrenic = true;
			// head
			glo.hideCerebrum = true;
			// lungs
			glo.lungsF = false;
			glo.hideLungs = true;
			// bones
			glo.bonesF = false;
			glo.hideBones = true;
			// coronary arteries
			glo.ischF = false;
			glo.ischPlaceF = false;
			glo.resetIschemia = true;
			glo.coronaryF = true;
			tutoA.actionCO();
			// torso
			glo.torsoF = false;
			glo.hideTorso = true;
			// ECG
			glo.guiECGp = false;
			// EP gui
			if (glo.guiEPp){
				glo.guiEPp = false;
				tutoA.actionCEP();
			}
			// PHA gui
			if (glo.guiPHAp){
				glo.guiPHAp = false;
				tutoA.actionPHA();
			}
			// PAC gui
			if (glo.guiPACp){
				glo.guiPACp = false;
				tutoA.actionPAC();
			}
			// manage camera
			glo.autoCamF = false;
			// manage gui
			glo.optionsF = true;
		}

		// closer special GUIs
		glo.tutoTmenuF = false;
		// The tutorial menu, main menu, language menu and med-info menu are closed, and
		// tutoMenuMode goes to -1, on every call.
		glo.tutoMenuMode = -1;
		glo.mainMenuF = false;
		glo.languageMenuF = false;
		glo.medInfoMenuF = false;

		// check tutorial text page
		glo.tutoPageId = 0;
		// tutoPageId is set to 0 before RootText or PText and actionPage run, so they execute with
		// page 0; tutoLayer 0 selects RootText and any other value selects PText.
		if (glo.tutoLayer == 0){ // root
			RootText();
		}
		else { // ECG explanation
			PText();
		}
		actionPage();

		// manage anatomy and electrophysiology
		if (glo.tutoLevelId == 1) {
			// Level 1 shows anatomy only: the EP GUI is turned off and hidden, and single-ECG mode
			// is switched off through its action.
			glo.showAnat = true;
			glo.guiEP = false;
			glo.hideEP = true;
			glo.tutoSingleECGF = false;
			tutoA.actionTutoSingleECG();
		}
		else {
			// general default settings
			glo.showAnat = true;
			glo.guiEP = true;
			glo.showEP = true;
			// Levels up to 58 and level 60 turn single-ECG mode on, and all others turn it off.
			// For example, level 59 and levels 61 and above get false, level 60 gets true. The
			// camera block below reads this flag, so this block must stay ahead of it.
			if (glo.tutoLevelId <= 58 || glo.tutoLevelId == 60){
				glo.tutoSingleECGF = true;
				tutoA.actionTutoSingleECG();
			}
			else {
				glo.tutoSingleECGF = false;
				tutoA.actionTutoSingleECG();
			}
			// reset EP (sets default rate, but will be overwritten by setting prepared later on)
			glo.resetOnLoad = true;
			// manage download of EP patho, AP and connectivity
			if (glo.onlinePathoF){
				// Exactly one load request is raised: an online download when onlinePathoF is set,
				// otherwise a local load. Level 1 raises neither.
				glo.downloadPathoWWW = true;
			}
			else {
				glo.loadLocalPatho = true;
			}
		}

		// manage gui for tutorial text
		if (!glo.tutoTextContF || glo.tutoLevelId == 61){
			// When continuous text is off, or for level 61, the window is closed only if it was
			// open. Otherwise level 59 with productTag 12 forces it closed, and every remaining
			// case forces it open; textWindowAction(false) follows each assignment.
			if (glo.tutoTextF){
				glo.tutoTextF = false;
				tutoA.textWindowAction(false);
			}
		}
		else if (glo.tutoLevelId == 59 && glo.productTag == 12){ // CareSim EP
			glo.tutoTextF = false;
			tutoA.textWindowAction(false);
		}
		else {
			glo.tutoTextF = true;
			tutoA.textWindowAction(false);
		}

	// camera view
		// start page
		if (glo.tutoLevelId == 0){
			// starting point depends on product tag
			if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
				// For level 0 with productTag 4, 8 or 9, the camera flag is camL7f when single-ECG
				// mode is on and camL7bf otherwise; the other tags use camL3f or camL3bf, but only
				// when devModel fails the substring check and the tag is not 17 or 18.
				if (glo.tutoSingleECGF) glo.camL7f = true;
				else glo.camL7bf = true;
			}
			else if (!glo.devModel.Contains("iPad5") && glo.productTag != 17 && 
				glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71){
				if (glo.tutoSingleECGF) glo.camL3f = true;
				else glo.camL3bf = true;
			}
			// reset camera (required for ios / android to get texts right)
			camCtrl.setAPview(true);
			// Every camera branch calls camCtrl.setAPview(true) and raises camZoomOut when
			// devModel passes the substring check; the branches differ only in which camL flag, if
			// any, they set.
			if (glo.devModel.Contains("iPad")) glo.camZoomOut = true;
		}
		// about anatomy
		else if (glo.tutoLevelId == 1){
			// Level 1 uses camL0f, as do level 59 and levels 62 to 70 in the next branch.
			glo.camL0f = true;
			// reset camera (required for ios / android to get texts right)
			camCtrl.setAPview(true);
			if (glo.devModel.Contains("iPad")) glo.camZoomOut = true;
		}
		// single ECG with EP
		else if (glo.tutoLevelId == 59 ||
				(glo.tutoLevelId >= 62 && glo.tutoLevelId <= 70)){
			glo.camL0f = true;
			// reset camera (required for ios / android to get texts right)
			camCtrl.setAPview(true);
			if (glo.devModel.Contains("iPad")) glo.camZoomOut = true;
		}
		// any other tutorial chapter
		else {
			// reset camera (required for ios / android to get texts right)
			camCtrl.setAPview(true);
			// Any other level gets no camL flag at all, so every camL flag stays false from the
			// reset at the top of this method.
			if (glo.devModel.Contains("iPad")) glo.camZoomOut = true;
		}

		// pathology-related automated settings
		if (glo.pathoId == 9){
			// pathoId 9 and 26 both switch on the His escape rhythm. The escape-rhythm reset near
			// the top was skipped for these ids, so this adds to their existing state rather than
			// replacing a cleared one.
			glo.escRhyHis = true;
			tutoGP.escRhythmHis();
		}
		else if (glo.pathoId == 11){
			glo.breathWF = true;
			// Both breathing start values take the current glo.T, so the artefact is timed from
			// the moment of this call.
			glo.breathSAst = glo.T;
			glo.breathAVst = glo.T;
		}
		else if (glo.pathoId == 24){
			// pathoId 24 and 31 both enable the ECG filter with setting 2.
			glo.ecgFilterF = true;
			glo.ecgFilterP = 2;
		}
		else if (glo.pathoId == 26){
			glo.escRhyHis = true;
			tutoGP.escRhythmHis();
		}
		else if (glo.pathoId == 31){
			glo.ecgFilterF = true;
			glo.ecgFilterP = 2;
		}
		else if (glo.pathoId == 39 || glo.pathoId == 40){
			// For pathoId 39 or 40, ecgVSF takes the value of ecgVSFK.
			glo.ecgVSF = glo.ecgVSFK;
		}
	}

}
