using UnityEngine;


public partial class TutoGui: MonoBehaviour
{

	public void logoGui() {
	Vector2 pos0;
	
	float sx;
	float sy;
	
	// In this layout there is one logo at the top. Mobile subtracts 4*sp rather than 2*sp, so the
	// logo is smaller and sits lower. For example, with titleSize 40 and sp 4, mobile gives 148.8
	// x 24 at y 14, and desktop gives 198.4 x 32 at y 10.
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
	sx = 6.2f*(glo.titleSize-4*glo.sp);
	sy = glo.titleSize-4*glo.sp;
	// With the splash flag set, the logo is centred. Otherwise its right edge ends at resX/2,
	// where title() starts its text in this same layout.
	if (glo.starterSplashF) {
	pos0 = new Vector2((glo.resX-sx)/2, 3.5f*glo.sp);
	} else {
	pos0 = new Vector2(glo.resX/2-sx, 3.5f*glo.sp);
	}
	} else {
	sx = 6.2f*(glo.titleSize-2*glo.sp);
	sy = glo.titleSize-2*glo.sp;
	if (glo.starterSplashF) {
	pos0 = new Vector2((glo.resX-sx)/2, 2.5f*glo.sp);
	} else {
	pos0 = new Vector2(glo.resX/2-sx, 2.5f*glo.sp);
	}
	}
	gcont = new GUIContent(mdtLogo_b);
	if (GUI.Button(new Rect(pos0.x, pos0.y, sx, sy), gcont, "rlcButton")) {
	// On mobile the logo is still drawn as a button, but a press does nothing.
	if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
	if (glo.sounds) {mark.snd2.GetComponent<AudioSource>().Play ();}	
	// Full-screen mode is cleared and both reset flags are raised before the URL opens.
	if (glo.fullScreenAppF) {
	glo.fullScreenAppF = false;
	glo.resetScreen = true;
	glo.resetScreen2 = true;
	}
	Application.OpenURL (glo.guiName[583]); 
	}
	}
	
	} else {
	
	// The bottom logos are skipped while any full-screen ECG, 12-lead, EGM, ECG-panel or
	// navigation view flag is set.
	if (!glo.fullScreenECGF && !glo.tuto12ECGF && !glo.tuto13EGMF && !glo.guiECGp && !glo.cathNavF) {
	
	sx = 3*glo.bs;
	sy = 2*glo.bs;
	// x simplifies to resEPX-3*bs, so the 3*bs-wide logo ends exactly at resEPX. Its bottom sits
	// 2*sp above the bottom of the screen.
	pos0 = new Vector2(glo.sp+glo.resEPX-3*glo.bs-glo.sp, glo.resY-2*glo.bs-2*glo.sp);
	gcont = new GUIContent (epiLogo_w);
	// For productTag 10, 11 and 16 the logo is drawn as a plain label and cannot be clicked.
	if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
	GUI.Label(new Rect(pos0.x, pos0.y, sx, sy), gcont, "rlcButton");
	} else {
	if (GUI.Button(new Rect(pos0.x, pos0.y, sx, sy), gcont, "rlcButton")) {
	if (glo.sounds) {mark.snd2.GetComponent<AudioSource>().Play ();}	
	if (glo.fullScreenAppF) {
	glo.fullScreenAppF = false;
	glo.resetScreen = true;
	glo.resetScreen2 = true;
	}
	Application.OpenURL (glo.guiName[416]); 
	}
	}
	
	}
	
	if (glo.userTag == 1 && !glo.fullScreenECGF && !glo.tuto12ECGF && !glo.tuto13EGMF && !glo.guiECGp && !glo.cathNavF) {
	
	sx = 10.8f*glo.bs;
	sy = 2*glo.bs;
	// This right edge is resEPX-3*bs-sp, which places the second logo directly left of the first
	// with a gap of one sp.
	pos0 = new Vector2(glo.sp+glo.resEPX-3*glo.bs-10.8f*glo.bs-2*glo.sp, glo.resY-2*glo.bs-2*glo.sp);
	gcont = new GUIContent (schiLogo);
	if (glo.pathoVisF) {
	GUI.Label(new Rect(pos0.x, pos0.y, sx, sy), gcont, "rlcButton");
	} else {
	if (GUI.Button(new Rect(pos0.x, pos0.y, sx, sy), gcont, "rlcButton")) {
	if (glo.sounds) {mark.snd2.GetComponent<AudioSource>().Play ();}	
	if (glo.fullScreenAppF) {
	glo.fullScreenAppF = false;
	glo.resetScreen = true;
	glo.resetScreen2 = true;
	}
	Application.OpenURL (glo.guiName[417]); 
	}
	}
	
	}
	
	}
	}
	
	public void copyGui() { 
	string copyrightText;
	Vector2 pos0;
	Vector3 sPos;
	
	if (!glo.fullScreenECGF) {
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	// The 12*bs label is right-aligned to the EP panel at sp+resEPX. It sits just below the panel
	// bottom at titleSize+2*sp+resEPY.
	pos0 = new Vector2(glo.sp+glo.resEPX-12*glo.bs, glo.titleSize+2*glo.sp+glo.resEPY-glo.bs+glo.sp);
	copyrightText =  "Powered by Valrenor Simulation™";
	GUI.Label(new Rect(pos0.x, pos0.y, 12*glo.bs, glo.bs-glo.sp), copyrightText, "gcLabel2");
	} else {
	// The 24*bs label is centred on the EP panel's midpoint, sp+resEPX/2.
	pos0 = new Vector2(glo.sp+glo.resEPX/2-12*glo.bs, glo.titleSize+2*glo.sp+glo.resEPY-glo.bs+glo.sp);
	copyrightText =  "© Valrenor Ltd "+glo.pubYear+". All Rights Reserved.";
	GUI.Label(new Rect(pos0.x, pos0.y, 24*glo.bs, glo.bs-glo.sp), copyrightText, "gcLabel2");
	}
	} 
	
	// This label is centred over the ECG/EGM panel (18*bs wide, offset 9*bs left of the centre)
	// unless copyRemoveF is set.
	if (glo.tuto12ECGF || glo.tuto13EGMF) {
	if (!glo.copyRemoveF) {
	if (glo.fullScreenECGF) {
	pos0 = new Vector2(glo.resX/2-9*glo.bs, glo.titleSize+2*glo.sp+glo.resECGY/2-glo.bs);
	} else if (glo.tuto12ECGF) {
	pos0 = new Vector2(2*glo.sp+glo.resEPX+glo.resECGX/2-9*glo.bs, glo.titleSize+2*glo.sp+glo.resECGY/2);
	} else {
	pos0 = new Vector2(2*glo.sp+glo.resEPX+glo.resECGX/2-9*glo.bs, glo.titleSize+2*glo.sp+glo.resECGY/2-glo.bs);
	}
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	copyrightText =  "Powered by Valrenor Simulation™";
	} else {
	copyrightText =  "© Valrenor Ltd "+glo.pubYear+". All Rights Reserved.";
	} 
	GUI.Label(new Rect(pos0.x, pos0.y, 18*glo.bs, glo.bs), copyrightText, "gcLabel2");
	}
	}
	
	if (!glo.blockGUIF && !glo.fullScreenECGF && !glo.copyRemoveF && !glo.blindF) {
	// The anatomy object is looked up by path on every call, and its bounds centre is projected to
	// the screen. Screen y counts from the bottom while GUI y counts from the top, which is why
	// the next line uses resY-sPos.y.
	AV = GameObject.Find("/Anatomy/CT_AV");
	sPos = cam.GetComponent<Camera>().WorldToScreenPoint(AV.GetComponent<Renderer>().bounds.center);
	pos0 = new Vector2(sPos.x-5*glo.bs, glo.resY-sPos.y);
	copyrightText =  "© Valrenor Ltd "+glo.pubYear+".";
	GUI.Label(new Rect(pos0.x, pos0.y, 10*glo.bs, glo.bs), copyrightText, "gcLabel3");
	}
	}
	
	public void bbbNotice() { 
	string label1;
	Vector2 pos1 = new Vector2(glo.sp+glo.resEPX/2-12*glo.bs, glo.titleSize+2*glo.sp+glo.resEPY-2*glo.bs);
	
	label1 = "place a branch block by tapping on conduction pathway";
	GUI.Label(new Rect(pos1.x, pos1.y, 24*glo.bs, glo.bs), label1, "largewcLabel2");
	
	}
	
	public void cspNotice() { 
	string label0;
	Vector2 pos1;
	float sx1;
	
	// In the alternate layout the tag is right-aligned under the title. Otherwise it ends at the
	// left edge of paPESuRect, 2*bs above that rect's bottom.
	if (glo.productTag == 18 || glo.tutoLevelId == 71) {
	sx1 = 10*glo.bs;
	pos1 = new Vector2(glo.sp+glo.resEPX-sx1, glo.titleSize+3*glo.sp);
	} else {
	sx1 = 8*glo.bs;
	pos1 = new Vector2(glo.paPESuRect.x-sx1, glo.paPESuRect.y+glo.paPESuRect.height-2*glo.bs);
	}
	
	// Only the first flag that is set in this chain is shown. If none is set, an empty label is
	// still drawn.
	label0 = "";
	if (glo.cspNSHBPf) {label0 = label0+"NS-HBP";} else if (glo.cspSHBPf) {label0 = label0+"S-HBP";}
	else if (glo.cspNSRBBPf) {label0 = label0+"NS-RBBP";} else if (glo.cspSRBBPf) {label0 = label0+"S-RBBP";}
	else if (glo.cspNSLBBPf) {label0 = label0+"NS-LBBP";} else if (glo.cspSLBBPf) {label0 = label0+"S-LBBP";}
	else if (glo.cspNSLAFPf) {label0 = label0+"NS-LAFP";} else if (glo.cspSLAFPf) {label0 = label0+"S-LAFP";}
	else if (glo.cspNSLPFPf) {label0 = label0+"NS-LPFP";} else if (glo.cspSLPFPf) {label0 = label0+"S-LPFP";}
	else if (glo.cspLVSPf) {label0 = label0+"LVSP";}
	GUI.Label(new Rect(pos1.x, pos1.y, sx1, glo.bs), label0, "largewcLabel2");
	
	}
	
	public void ecgSpeedLabel() {
	string label1;
	Vector2 pos1;
	float laW1 = 12*glo.bs;
	
	// Only one of four placements is used, and the first matching mode wins. The first case needs
	// single-ECG mode, none of the paFF flags and not the alternate layout.
	if (glo.tutoSingleECGF && !glo.paFFtpw && !glo.paFFepg && !glo.paFFcep && !glo.paFFpac && !glo.paFFmpp && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
	// The gain is ecgVSF*10 rounded, so ecgVSF 1 shows "10 mm/mV" and 0.45 shows "5 mm/mV".
	label1 = glo.ecgSpeedStr+"  "+Mathf.RoundToInt(glo.ecgVSF*10).ToString ()+" mm/mV";
	// gSBase y is measured from the bottom, so resY-y converts it to GUI coordinates. The 0.5*bs
	// pushes the label just below that point.
	pos1 = new Vector2(glo.gSBase[glo.ecgSet].x, (glo.resY-glo.gSBase[glo.ecgSet].y+0.5f*glo.bs));
	gstyle = "gLabel";
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, gstyle); 
	} else if (glo.tuto12ECGF) {
	if (glo.fullScreenECGF) {
	pos1 = new Vector2((glo.resX-laW1)/2, (glo.titleSize+2*glo.sp+glo.resECGY-glo.bs+glo.sp));
	} else {
	pos1 = new Vector2(glo.sp+glo.resEPX+(glo.resECGX-laW1)/2, (glo.titleSize+2*glo.sp+glo.resECGY-glo.bs+glo.sp));
	}
	label1 = glo.ecgSpeedStr+"  "+Mathf.RoundToInt(glo.ecgVSF*10).ToString ()+" mm/mV";
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, "gcLabel2"); 
	} else if (glo.tuto13EGMF) {
	if (glo.fullScreenECGF) {
	pos1 = new Vector2((glo.resX-laW1)/2, (glo.resY-glo.bs-glo.sp));
	} else {
	pos1 = new Vector2(glo.sp+glo.resEPX+(glo.resECGX-laW1)/2, (glo.resY-glo.bs-glo.sp));
	}
	// The EGM case shows the speed only, with no gain, pinned one bs plus sp above the bottom of
	// the screen.
	label1 = glo.ecgSpeedStr;
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, "gcLabel2"); 
	} else if (glo.tuto15CSPF) {
	if (glo.fullScreenECGF) {
	// The 15CSP case aligns to the bottom of the EP panel (resEPY), not to resECGY.
	pos1 = new Vector2((glo.resX-laW1)/2, (glo.titleSize+2*glo.sp+glo.resEPY-glo.bs+glo.sp));
	} else {
	pos1 = new Vector2(glo.sp+glo.resEPX+(glo.resECGX-laW1)/2, (glo.titleSize+2*glo.sp+glo.resEPY-glo.bs+glo.sp));
	}
	label1 = glo.ecgSpeedStr+"  "+Mathf.RoundToInt(glo.ecgVSF*10).ToString ()+" mm/mV";
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, "gcLabel2"); 
	}
	
	}
	
	public void pathoLabel() {
	string label1;
	Vector2 pos1;
	float laW1 = 12*glo.bs;
	
	// Pathology ids 26-29 and 46-51 get an empty label. Any other id indexes pathoName directly.
	if (glo.pathoId >= 26 && glo.pathoId <= 29) {
	label1 = "";
	} else if (glo.pathoId >= 46 && glo.pathoId <= 51) {
	label1 = "";
	} else {
	label1 = glo.pathoName[glo.pathoId];
	}
	
	// This override applies to productTag 17 or level 60 only, not to 18/71. Unlisted ids fall
	// back to the same text as id 0. For productTag 10 nothing is drawn.
	if (glo.productTag == 17 || glo.tutoLevelId == 60) {
	gstyle = "mdt8Label";
	switch(glo.pathoId) {
	case 0:
	label1 = glo.guiName[523];
	break;
	case 9:
	label1 = glo.guiName[524];
	break;
	case 10:
	label1 = glo.guiName[525];
	break;
	case 37:
	label1 = glo.guiName[526];
	break;
	default:
	label1 = glo.guiName[523];
	break;
	}
	if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
	// The label is right-aligned with a titleSize margin and sits lower on mobile (3*sp against
	// 1.5*sp).
	pos1 = new Vector2(glo.resX-laW1-glo.titleSize, (3*glo.sp));
	} else {
	pos1 = new Vector2(glo.resX-laW1-glo.titleSize, (1.5f*glo.sp));
	}
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, gstyle);
	} else if (glo.productTag != 10) {
	gstyle = "gLabel";
	pos1 = new Vector2(glo.gSBase[glo.ecgSet].x, (glo.resY-glo.gSBase[glo.ecgSet].y+1.5f*glo.bs));
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.bs), label1, gstyle); 
	}	
	
	}
	
	public void title() { 
	string label1;
	Vector2 pos1;
	float laW1;
	
	// The alternate layout is 5*titleSize wide and starts at the screen middle, just right of the
	// logo drawn by logoGui. The default layout is 40*titleSize wide and centred on resX.
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	if (glo.brightF) {
	gstyle = "mdt1Label";
	} else {
	gstyle = "mdt12Label";
	}
	laW1 = 5*glo.titleSize;
	if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
	pos1 = new Vector2(glo.resX/2, 2*glo.sp);
	} else {
	pos1 = new Vector2(glo.resX/2+glo.sp, 1.5f*glo.sp);
	}
	} else {
	if (glo.brightF) {
	gstyle = "bcLabel";
	} else {
	gstyle = "wcLabel";
	}
	laW1 = 40*glo.titleSize;
	pos1 = new Vector2((glo.resX-laW1)/2, glo.sp);
	}
	
	if (glo.guiEP) {
	// The checks run in order, so the 1-51 range wins before the product checks. For example,
	// productTag 17 at level 10 shows the pathology name, not the fixed title.
	if (glo.tutoLevelId == 0) {
	label1 = "";
	} else if (glo.tutoLevelId > 0 && glo.tutoLevelId < 52) {
	label1 = glo.pathoName[glo.pathoId];
	} else if (glo.productTag == 17 || glo.tutoLevelId == 60) {
	label1 = glo.guiName[483];
	} else if (glo.productTag == 18 || glo.tutoLevelId == 71) {
	label1 = glo.guiName[616];
	} else {
	label1 = glo.tutoTextTitle;
	}
	} else {
	label1 = glo.anatName[12];
	}
	
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, glo.titleSize), label1, gstyle);
	
	}
	
	public void HRlabel() {
	Vector2 pos1;
	string label1 = "";
	float laW1 = 10*glo.bs;
	float laH1 = 2*glo.bs;
	// In 12-lead mode the rate is shown except for pathology ids 11, 13 and 14. HRcalc runs first
	// so that glo.HR is current when the string is built.
	if (glo.tuto12ECGF && glo.pathoId != 11 && glo.pathoId != 13 && glo.pathoId != 14) {
	if (glo.fullScreenECGF) {
	pos1 = new Vector2(glo.resX/2-laW1/2, 3*glo.bs+3*glo.sp);
	} else {
	// The label shares its centre and top with ecgNotice's label plus 2*bs, so it starts on that
	// notice's third line.
	pos1 = new Vector2(2*glo.sp+glo.resEPX+glo.resECGX/2-laW1/2, glo.titleSize+3*glo.sp+(glo.resEPY-glo.resECGY)/2+2*glo.bs);
	}
	tutoA.HRcalc ();
	gstyle = "gcLabel";
	
	label1 = glo.guiName[486]+" "+glo.HR.ToString ()+" bpm";
	
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, laH1), label1, gstyle);
	}
	
	// Above paPESuRect, a warning appears only when the computed rate is 0. Its style alternates
	// with HRlabelFlashF to make it flash.
	if (glo.paPESu) {
	pos1 = new Vector2(glo.paPESuRect.x+glo.paPESuRect.width/2-laW1/2, glo.paPESuRect.y-laH1-glo.sp);
	tutoA.HRcalc ();
	if (glo.HR == 0) {
	if (glo.HRlabelFlashF) {
	gstyle = "largercLabel";
	} else {
	gstyle = "largebycLabel";
	}
	label1 = glo.guiName[487];
	GUI.Label(new Rect(pos1.x, pos1.y, laW1, laH1), label1, gstyle);
	}
	}
	
	}
	
	public void ecgNotice(string pathoStr) {
	string noticeStr = "";
	Vector2 pos0;
	if (!glo.quizF && glo.tutoLevelId < 52) {
	noticeStr = noticeStr+pathoStr;
	// The combo pathology name goes on a second line only when a combo is selected (comboPathoId
	// above -1).
	if (glo.pathoSelectF2 && glo.comboPathoId > -1) {
	noticeStr = noticeStr+"\n"+glo.pathoName[glo.comboPathoId];
	}
	} else if (glo.tutoLevelId == 58 && glo.paFFmpp) {
	// paQvectIdd 0-1 shows only the first category-anomaly pair, 2-3 shows the second pair before
	// the first, and 4 and above shows the first before the second. Any other mode leaves the
	// label empty.
	if (glo.paQvectIdd < 2) {
	noticeStr = noticeStr+glo.paQcatLabel1+" - "+glo.paQanoLabel1;
	} else if (glo.paQvectIdd < 4) {
	noticeStr = noticeStr+glo.paQcatLabel2+" - "+glo.paQanoLabel2+" + "+glo.paQcatLabel1+" - "+glo.paQanoLabel1;
	} else {
	noticeStr = noticeStr+glo.paQcatLabel1+" - "+glo.paQanoLabel1+" + "+glo.paQcatLabel2+" - "+glo.paQanoLabel2;
	}
	}
	
	if (glo.fullScreenECGF) {
	pos0 = new Vector2(glo.resX/2-10*glo.bs, glo.titleSize+3*glo.sp);
	} else {
	pos0 = new Vector2(2*glo.sp+glo.resEPX+glo.resECGX/2-10*glo.bs, glo.titleSize+3*glo.sp+(glo.resEPY-glo.resECGY)/2);
	}
	
	GUI.Label(new Rect(pos0.x, pos0.y, 20*glo.bs, 3*glo.bs), noticeStr, "gcLabel"); //label display
	
	}
	
	public void pauseScrollGUI() {
	Vector2 pos0;
	int tScrollSliderPos01;
	float laH;
	
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	pos0 = new Vector2(glo.gSBase[glo.ecgSet].x, glo.resY-glo.gSBase[glo.ecgSet].y-glo.pauseHeight/2);
	laH = 2*glo.pauseHeight/3;
	} else {
	pos0 = new Vector2(glo.gSBase[glo.ecgSet].x, glo.resY-glo.gSBase[glo.ecgSet].y-glo.pauseHeight/2);
	laH = 2*glo.pauseHeight/3;
	}
	
	// While paused with the caliper active, the button has no tooltip and clicks are ignored.
	if (glo.pauseS) {
	if (glo.caliperF) {
	gcont = new GUIContent("", "");
	} else {
	gcont = new GUIContent("", glo.toolTipName[141]);
	}
	} else {
	gcont = new GUIContent("", glo.toolTipName[64]);
	}
	gstyle = "ecgButton";
	if (GUI.Button(new Rect(pos0.x, pos0.y, glo.gSize.x, laH), gcont, gstyle)) {
	if (!glo.caliperF) {
	glo.pauseS = !glo.pauseS;
	if (glo.sounds) {
	if (glo.pauseS) {
	mark.snd2.GetComponent<AudioSource>().Play ();
	} else {
	mark.snd3.GetComponent<AudioSource>().Play ();
	}
	}
	
	// Pausing with scrolling enabled resets the scroll to 0 and starts the slider at the current
	// time gT. It saves that value in tScrollSliderPos01 so it can be restored later, and switches
	// the camera speeds to their anatomy values.
	glo.ecgPaperF = true;
	if (glo.pauseS && glo.tScrollF) {
	glo.showScrollLines = true;
	glo.tScroll = 0;
	glo.tScrollSliderPos1 = glo.gT;
	glo.tScrollSliderPos01 = glo.tScrollSliderPos1;
	if (glo.ehvF && glo.leadF && !glo.tuto13EGMF) {
	glo.showEHVPextraDottedLines = true;
	}
	glo.speedCam45 = glo.speedCam45anat;
	glo.speedCam360 = glo.speedCam360anat;
	} else {
	// This branch runs on resume, and also on a pause when tScrollF is off. It restores the saved
	// slider position, raises every scroll reset flag, turns off the caliper through actionCaliper
	// and restores the EP camera speeds.
	glo.tScrollSliderPos1 = glo.tScrollSliderPos01;
	glo.resetScrollAF = true;
	glo.resetScrollAVF = true;
	glo.resetScrollCTF = true;
	glo.resetScrollPF = true;
	glo.resetScrollVF = true;
	glo.hideScrollLines = true;
	glo.hideEHVPextraDottedLines = true;
	if (glo.caliperF) {
	glo.caliperF = false;
	tutoA.actionCaliper(true);
	}
	glo.speedCam45 = glo.speedCam45ep;
	glo.speedCam360 = glo.speedCam360ep;
	}
	// actionTScroll runs after either branch, so it sees the updated pause and slider state.
	tutoA.actionTScroll();
	}
	}
	
	if (glo.pauseS && glo.tScrollF) {
	if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
	if (glo.brightF) {
	gstyle = "mdt0Label";
	} else {
	gstyle = "mdt1Label";
	}
	} else {
	gstyle = "yLabel";
	}
	gcont = new GUIContent("", glo.toolTipName[158]);
	// The local copy holds last frame's position. The slider result is rounded to an integer from
	// 0 to gSize.x-2*sp-1, for example 0-391 when gSize.x is 400 and sp is 4.
	tScrollSliderPos01 = (int)glo.tScrollSliderPos1;
	glo.tScrollSliderPos1 = Mathf.RoundToInt(GUI.HorizontalSlider(new Rect(pos0.x, pos0.y-glo.bs+3*glo.sp, glo.gSize.x-glo.sp, glo.bs), glo.tScrollSliderPos1, 0.0f, glo.gSize.x-2*(glo.sp)-1, "horizontalslider", "horizontalsliderthumb"));
	// tScrollSliderF is true only on frames where the slider actually moved, and actionTScroll
	// runs only on those frames.
	if (glo.tScrollSliderPos1 != tScrollSliderPos01) {
	tutoA.actionTScroll();
	glo.tScrollSliderF = true;
	} else {
	glo.tScrollSliderF = false;
	}
	// An empty-text label is laid over the slider to carry the scroll tooltip in the chosen style.
	GUI.Label(new Rect(pos0.x, pos0.y-0.5f*glo.bs, glo.gSize.x-glo.sp, glo.bs), gcont, gstyle);
	}
	}
    
}
