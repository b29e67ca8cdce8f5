/*
 * Draws a tutorial submenu of eight level buttons with Unity's immediate-mode GUI, and places the
 * index curves that point from tutorial text or action areas to targets on screen. Awake caches
 * scene components found by absolute path, and the other methods depend on those references.
 * navigation must run inside an OnGUI pass because it calls GUI.Box and GUI.Button; a click either
 * raises a purchase notice, starts a level through TutoPageActions, or hands a pathology to
 * TutoGuiPar. markIndexR and markIndex turn fiber positions and ECG points into screen targets,
 * store them in the iTar fields on Global, and pass them to MarkerIndex. All shared state lives on
 * Global, which is read and written on every call.
 */
using UnityEngine;


/// <summary>
/// Besides the cached references and a scratch style, this class keeps no state of its own, so any
/// target it computes is visible to other scripts only through Global.
/// </summary>
public class Tuto4nav : MonoBehaviour {

	/// <summary>
	/// Only the GameObject is kept, so each target lookup fetches its Camera component again with
	/// GetComponent.
	/// </summary>
	private GameObject cam;
	private Global glo;
	private Marker mark;
	/// <summary>
	/// Receives every draw and hide request that the markIndex methods make.
	/// </summary>
	private MarkerIndex markI;
	/// <summary>
	/// The cPos array of this loader is indexed by AVid or SAid to find fiber points to project
	/// onto the screen.
	/// </summary>
	private LoadA lfA;
	/// <summary>
	/// lfCT and lfV are read only by the escape-rhythm pages, through the indices paIdHIS3a,
	/// paIdRBB and paIdLPur.
	/// </summary>
	private LoadCT lfCT;
	private LoadV lfV;
	private TutoPageActions tutoPA;
	private TutoGuiPar tutoGP;

	/// <summary>
	/// Scratch style reused for each button; it is assigned from a string, and Unity resolves that
	/// name against the active GUI skin, which is one more reason these calls belong in OnGUI.
	/// </summary>
	private GUIStyle gstyle;



	/// <summary>
	/// If one of these paths is missing, Find returns null and the chained GetComponent throws, so
	/// the scene must contain /Scr, /Marker, /Tuto, /Fiber/A, /Fiber/CT, /Fiber/V and the camera
	/// path before this component wakes.
	/// </summary>
	void Awake () {
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
	}



	public void navigation(){
		
		// Button size is 16 bs wide and 1.2 bs high; with bs = 40 that gives 640 by 48 pixels.
		var bP = new Vector2 (16 *glo.bs, 1.2f*glo.bs);
		// x keeps the previous submenu x, and y drops one 1.2 bs row per tutoMenuMode below the
		// title, so the submenu opens beside the selected menu entry; with tutoMenuMode = 3, bs =
		// 40, titleSize = 50 and sp = 5, y = 144 + 50 + 20 = 214.
		var nP = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode*1.2f*glo.bs+glo.titleSize+4*glo.sp);
		// The rectangle is rebuilt on every call, and its height of 9.6 bs is exactly eight rows
		// of 1.2 bs, one row for each button below.
		glo.tutoSubMenuRect = new Rect(nP.x, nP.y, 16*glo.bs, 9.6f*glo.bs);
		gstyle = "sjmop2Box";
		// The box is drawn before the buttons so that the buttons render on top of it.
		GUI.Box(glo.tutoSubMenuRect," ",gstyle);


		// While the GUI is blocked, each button is drawn in the inactive style and its click has
		// an empty body, so it does nothing.
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.guiName[20]), "rlgButton")){}
		}
		else{
			// For product tags 3, 15 and 10 a click only sets purchaseNoticeF and plays a sound;
			// no level is started.
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.guiName[20]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				// Style precedence: a completed level is shown with glaButton even when it is the
				// current one; otherwise the current level gets ylaButton and any other gets
				// ylButton.
				if (glo.tutoLevelComplete [10]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 10) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				// GUI.Button is evaluated first, so the button is still drawn while
				// comboPathoSelectF is set, but its click is then dropped; the rows below instead
				// route such clicks to the combo selection.
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.guiName[20]), gstyle) && !glo.comboPathoSelectF){
					// The id is stored on Global before tutoLevel is called, and the style checks
					// on later frames use it to mark this row as current.
					glo.tutoLevelId = 10;
					tutoPA.tutoLevel ();
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		// Each row starts exactly one button height below the one before, so the eight rows fill
		// the 9.6 bs box with no gap.
		nP.y  += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[6]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[6]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				// Level ids run from 11 to 17 down the remaining rows, while their labels use
				// pathoName indices 6 to 10 and then 36 and 37.
				if (glo.tutoLevelComplete [11]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 11) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[6]), gstyle)){
					// In combo-selection mode the click adds the level's pathology through
					// comboPathoSet and leaves tutoLevelId unchanged; otherwise it switches level
					// as the first row does.
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (11));
					} else {
						glo.tutoLevelId = 11;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[7]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[7]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [12]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 12) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[7]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (12));
					} else {
						glo.tutoLevelId = 12;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[8]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[8]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [13]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 13) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[8]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (13));
					} else {
						glo.tutoLevelId = 13;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[9]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[9]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [14]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 14) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[9]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (14));
					} else {
						glo.tutoLevelId = 14;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[10]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[10]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [15]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 15) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[10]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (15));
					} else {
						glo.tutoLevelId = 15;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			// The label index jumps to 36 here, while the level id stays consecutive at 16.
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[36]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[36]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [16]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 16) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[36]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (16));
					} else {
						glo.tutoLevelId = 16;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}


		nP.y += bP.y;
		if(glo.blockGUIF){
			if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[37]), "rlgButton")){}
		}
		else{
			if(glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10){
				if(GUI.Button(new Rect(nP.x, nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[37]), "rlgButton")){
					glo.purchaseNoticeF =true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			} 
			else{
				if (glo.tutoLevelComplete [17]) {
					gstyle = "glaButton";
				} else if (glo.tutoLevelId == 17) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
				if(GUI.Button(new Rect(nP.x,nP.y, bP.x, bP.y), new GUIContent(glo.pathoName[37]), gstyle)){
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (17));
					} else {
						glo.tutoLevelId = 17;
						tutoPA.tutoLevel ();
					}
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				}
			}
		}



	}




	// navig with markIndexR after rot
	public void markIndexR (){
		
		// Dispatches on tutoPageId alone and ignores tutoLayer; for a page id outside 0 to 2, no
		// MarkerIndex call is made.
		switch (glo.tutoPageId) {
		case 0: // rhythm lines
			// WorldToScreenPoint returns pixel coordinates with a bottom-left origin plus a depth
			// in z, and only x and y are kept.
			var resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
			glo.iTar1 = new Vector2 (resTarPo1.x, resTarPo1.y);	
			// On this page there is only a text curve; any other iTextId hides the curve at once.
			if (glo.iTextId == 1) {
				markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs,0,3);
			} else {
				markI.hideIndexCurvePageNow();
			}
			break;
		case 1: // ECG conv E
			// An ecgPRx of -1 or less means there is no recorded ECG point, so the fixed fallback
			// target below is used instead.
			if(glo.ecgPRx  > -1){
				// The stored y is flipped against Screen.height so that it shares the bottom-up y
				// of the projected fiber targets.
				glo.iTar1 = new Vector2 ((float)glo.ecgPRx, (float)(Screen.height -glo.ecgPRy));	
			}else{
				// The fallback is the horizontal centre of the ECG area, offset 2 sp from the y of
				// the current ECG set's base; with sp = 5 and resEPX = 800, x = 405.
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
			}
			// The action curve reuses the text target, so both curves point at the same ECG spot.
			glo.iTar2a = glo.iTar1;
			// The text curve takes precedence; the action curve is drawn only when no text curve
			// is active.
			if (glo.iTextId == 1) {
				markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs,0,3);
			} else if (glo.iActId == 1) {
				markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs,0,2);
			} else {
				markI.hideIndexCurvePageNow ();
			}
			break;
		case 2: // ECG follow E2E3
			// Same flow as page 1, but it uses the recorded RR point instead of the PR point.
			if(glo.ecgRRx  > -1){
				glo.iTar1 = new Vector2 ((float)glo.ecgRRx, (float)(Screen.height -glo.ecgRRy));	
			}else{
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
			}
			glo.iTar2a = glo.iTar1;
			if (glo.iTextId == 1) {
				markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs,0,3); 
			} else if (glo.iActId == 1) {
				markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs,0,2);
			} else {
				markI.hideIndexCurvePageNow ();
			}
			break;
		}

	}


	// Nav with markIndex after zoom and move when not rotation
	public void markIndex (){
		// Zeroed first, so if no branch below assigns it, a target built from it falls back to
		// (0,0).
		var resTarPo1 = new Vector3(0.0f, 0.0f, 0.0f);
		// Dispatch is two-level, first on tutoLayer and then on tutoPageId; a combination that is
		// not listed makes no MarkerIndex call.
		switch (glo.tutoLayer) {
		case 1:
			switch (glo.tutoPageId) {
			case 0: //rythm lines
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1 = new Vector2 (resTarPo1.x, resTarPo1.y);	

				// On this page the ECG point feeds the action curve, while the fiber projection
				// above feeds the text curve.
				if(glo.ecgPRx  > -1){
					glo.iTar2a = new Vector2 ((float)glo.ecgPRx, (float)(Screen.height -glo.ecgPRy));	
				}else{
					glo.iTar2a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				}
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs,0,3);
				} else {
					if(glo.iActId == 1){
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow();
					}
				}
				break;
			// This text curve has two endpoints, the ECG point in iTar1a and the projected fiber
			// point in iTar1b, and is drawn with iCurvePage2.
			case 1: // ECG2fiber
				if(glo.ecgPRx  > -1){
					glo.iTar1a = new Vector2 ((float)glo.ecgPRx, (float)(Screen.height -glo.ecgPRy));	
				}else{
					glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				}
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	

				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
			case 2: // Fiber2Set
				if(glo.ecgPRx  > -1){
					glo.iTar1a = new Vector2 ((float)glo.ecgPRx, (float)(Screen.height -glo.ecgPRy));	
				}else{
					glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp );
				}
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				// Points at the corner of the parameter rectangle, with its y flipped to bottom-up
				// like the other targets.
				glo.iTar2a = new Vector2 (glo.paramRect.x, Screen.height -glo.paramRect.y);
				// iTar2b and iTar2c share x = resEPX - 0.5 bsL (the two sp terms cancel) and are
				// one bsL apart in y; with Screen.height = 1000, bs = 40, sp = 5 and bsL = 60 they
				// sit at y = 785 and y = 725.
				glo.iTar2b = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -2.5f*glo.bsL);
				glo.iTar2c = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -3.5f*glo.bsL);

				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3);
				} else {
					if (glo.iActId == 1) {
						// Curves aimed at these side controls use a size of 0.5 bsL rather than
						// the 2 bs used for text curves.
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 0.5f*glo.bsL,0,2);
					} else if (glo.iActId ==2 ){
						markI.iCurvePage2 (glo.iRe2b, glo.iTar2b,glo.iTar2c, 0.5f*glo.bsL,0,2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			}
			break;

		// Pages in this layer always use the fixed ECG fallback point and never the recorded PR or
		// RR coordinates.
		case 2: // ECGHold
			switch (glo.tutoPageId) {
			case 0: // Follow E2E3
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
			case 1: // StopE1O
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				if (glo.iTextId == 1) {
					markI.iCurvePage2(glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3); 
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
			case 2: // Mem2CB
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2b = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -2.5f*glo.bsL);
				glo.iTar2c = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -3.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3);
				} else {
					if (glo.iActId ==1 ){
						markI.iCurvePage2 (glo.iRe2a, glo.iTar2b,glo.iTar2c, 0.5f*glo.bsL,0,2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 3: // CBReset
				// This page shows no index, so any curve is hidden on each call.
				markI.hideIndexCurvePageNow ();
				break;
			}
			break;


		case 3: // ECGEvo
			switch (glo.tutoPageId) {
			case 0: // ECGreset
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
			case 1: //StopE1O Ond2FAST
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2b = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -2.5f*glo.bsL);
				glo.iTar2c = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -3.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2(glo.iRe1, glo.iTar1a,glo.iTar1b, 2 * glo.bs,0,3); 
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage2 (glo.iRe2a, glo.iTar2b,glo.iTar2c, 0.5f*glo.bsL,0,2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 2: // Fast2Real
				// Only a single-target text curve exists here, pointing at the ECG fallback point.
				glo.iTar1 =new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1,2 * glo.bs, 0,3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
			}
			break;
		case 4: //escape rhythm
			switch (glo.tutoPageId) {
			case 0: // Screen2MarkPus/His/RBB			BundleBranche
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				// Flags are checked in order His, RBB, then Purkinje, so His wins if several are
				// set; if none is set, resTarPo1 stays zero and the target becomes (0,0).
				if(glo.escRhyHis){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdHIS3a]);	// Select near A wave in fiberstrib
				} else if (glo.escRhyRBB){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdRBB]);		// Select near A wave in fiberstrib
				} else if(glo.escRhyPur){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.paIdLPur]);	// Select near A wave in fiberstrib
				}
				glo.iTar2b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1,2 * glo.bs,0,3);
				} else {
					// The action curve appears only when an escape rhythm exists and iActId is 2;
					// an iActId of 1 hides the curve here.
					if (!glo.noEscRhy && glo.iActId == 2) {
						markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f*glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 1: // LandingZone
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				if(glo.escRhyHis){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdHIS3a]);	// Select near A wave in fiberstrib
				} else if (glo.escRhyRBB){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdRBB]);		// Select near A wave in fiberstrib
				} else if(glo.escRhyPur){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.paIdLPur]);	// Select near A wave in fiberstrib
				}
				glo.iTar2b = new Vector2 (resTarPo1.x, resTarPo1.y);	
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1,2 * glo.bs,0,3);
				} else {
					if (!glo.noEscRhy && glo.iActId == 2) {
						markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f*glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 2: // EscRhyPacemaker
				if(glo.escRhyHis){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdHIS3a]);	// Select near A wave in fiberstrib
				} else if (glo.escRhyRBB){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdRBB]);		// Select near A wave in fiberstrib
				} else if(glo.escRhyPur){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.paIdLPur]);	// Select near A wave in fiberstrib
				}
				// On the pacemaker pages the text curve and the action curve both aim at the
				// projected pacemaker point, drawn at a size of 1.5 bs.
				glo.iTar1 = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2b = glo.iTar1;
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1,1.5f*glo.bs,0,3); 
				} else {
					if (!glo.noEscRhy && glo.iActId == 2) {
						markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f*glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 3: // Pacemaker
				if(glo.escRhyHis){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdHIS3a]);	// Select near A wave in fiberstrib
				} else if (glo.escRhyRBB){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdRBB]);		// Select near A wave in fiberstrib
				} else if(glo.escRhyPur){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.paIdLPur]);	// Select near A wave in fiberstrib
				}
				glo.iTar1 = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2b = glo.iTar1;
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1,1.5f*glo.bs,0,3); 
				} else {
					if (!glo.noEscRhy && glo.iActId == 2) {
						markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f*glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 4: // StopIndex
				if(glo.escRhyHis){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdHIS3a]);	// Select near A wave in fiberstrib
				} else if (glo.escRhyRBB){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos[glo.paIdRBB]);		// Select near A wave in fiberstrib
				} else if(glo.escRhyPur){
					resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.paIdLPur]);	// Select near A wave in fiberstrib
				}
				glo.iTar1 = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2b = glo.iTar1;
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1,1.5f*glo.bs,0,3);
				} else {
					if (!glo.noEscRhy && glo.iActId == 2) {
						markI.iCurvePage1(glo.iRe2b, glo.iTar2b,1.5f*glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			}
			break;
		
		
		case 5: // Conclusion
			switch (glo.tutoPageId) {
			
			case 0: // EndSetFiber
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = glo.iTar1;
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs,0,3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs,0,2);
					}else{
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			case 1: // EndSetParam
				// This page has no text curve, so only iActId decides whether the two-target
				// action curve is drawn.
				glo.iTar1a = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -2.5f*glo.bsL);
				glo.iTar1b = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -3.5f*glo.bsL);
				if (glo.iActId == 1) {
					markI.iCurvePage2 (glo.iRe2a, glo.iTar1a,glo.iTar1b, 0.5f*glo.bsL,0,2);
				}else{
					markI.hideIndexCurvePageNow ();
				}
				break;
			}
			break;

		case 6: // ClassMemb
			// Only page 0 is handled in this layer; any other page id leaves MarkerIndex
			// untouched.
			if(glo.tutoPageId == 0){
				glo.iTar1a1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);	// Select near A wave in fiber
				glo.iTar1a2 = new Vector2 (resTarPo1.x, resTarPo1.y);	
				// This target is one bsL lower than the 2.5 bsL spot used on other pages, since it
				// uses 1.5 bsL.
				glo.iTar2a = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -1.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1,glo.iTar1a2, 2 * glo.bs,0,3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 0.5f*glo.bsL,0,2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
			}
			break;

		case 7: // MembPur
			if(glo.tutoPageId == 0){ // Strib
				glo.iTar1a1 = new Vector2 (glo.sp + glo.resEPX / 2, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				// Unlike the other pages, this projection uses the SAid element of the A fiber
				// rather than AVid.
				resTarPo1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.SAid]);	// Select near SA sink in fiber
				glo.iTar1a2 = new Vector2 (resTarPo1.x, resTarPo1.y);	
				glo.iTar2a = new Vector2 (glo.sp +glo.resEPX -glo.sp -0.5f*glo.bsL, Screen.height -glo.bs -5*glo.sp -1.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1,glo.iTar1a2, 2 * glo.bs,0,3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 0.5f*glo.bsL,0,2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
			}
			break;
		}
	}
}
