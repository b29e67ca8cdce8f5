/*
 * Draws a tutorial submenu of up to six level buttons and places on-screen index curves that point
 * at parts of the interface or at projected 3D objects. Awake caches the components found by scene
 * path, and both public drawing methods depend on those references. navigation uses Unity's
 * immediate-mode GUI calls, so it only works when called during an OnGUI pass. It reads and writes
 * layout and selection state held on the shared Global component. markIndex computes screen-space
 * target points into Global's iTar fields and then passes them to the MarkerIndex curve methods,
 * or hides the curve.
 */
using UnityEngine;

public class Tuto5nav : MonoBehaviour
{
	/// <summary>
	/// lipv, lspv, ripv, rspv, pviL and pviR are looked up again with GameObject.Find each time
	/// markIndex handles layer 4, page 3 or page 19. Only cam is resolved once, in Awake.
	/// </summary>
	private GameObject cam, lipv, lspv, ripv, rspv, pviL, pviR;
	private Global glo;
	private Marker mark;
	private MarkerIndex markI;
	private LoadA lfA;
	private TutoPageActions tutoPA;
	private TutoGuiPar tutoGP;
	/// <summary>
	/// Reassigned before every button. A string assigned to a GUIStyle converts implicitly through
	/// the current GUI skin's style lookup.
	/// </summary>
	private GUIStyle gstyle;

	
	/// <summary>
	/// Resolves every dependency by absolute hierarchy path. If a path is missing, Find returns
	/// null and the GetComponent call throws, so later navigation and markIndex calls fail as well.
	/// </summary>
	void Awake()
	{
		glo = GameObject.Find ("/Scr").GetComponent<Global> ();
		mark = GameObject.Find ("/Marker").GetComponent<Marker> ();
		markI = GameObject.Find ("/Marker").GetComponent<MarkerIndex> ();
		tutoPA = GameObject.Find ("/Tuto").GetComponent<TutoPageActions> ();
		tutoGP = GameObject.Find ("/Tuto").GetComponent<TutoGuiPar> ();
		lfA = GameObject.Find ("/Fiber/A").GetComponent<LoadA> ();
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");
	}


	/// <summary>
	/// Draws a column of buttons for tutorial levels 18 to 23. Each row is newP.y high, and a click
	/// either selects a level, picks a pathology for a combination, or only raises a notice flag,
	/// depending on the global flags and productTag.
	/// </summary>
	public void navigation()
	{
		// newP is the size of every button. For example, bs = 40 gives 640 × 48 pixels.
		Vector2 newP = new Vector2 (16*glo.bs, 1.2f*glo.bs);
		// The x position is taken from the previous tutoSubMenuRect, so the menu keeps its
		// horizontal position between frames. The y position sits tutoMenuMode rows of 1.2·bs
		// below the title plus 4 spacings. For example, tutoMenuMode = 2, bs = 40, titleSize = 60
		// and sp = 5 give 96 + 60 + 20 = 176.
		Vector2 newP0 = new Vector2 (glo.tutoSubMenuRect.x, glo.tutoMenuMode*1.2f*glo.bs+glo.titleSize+4*glo.sp);
		int sIndex;
		// sIndex is the background height. 7.2·bs fits exactly six rows of 1.2·bs, and 6·bs fits
		// five rows.
		if (glo.productTag == 1) {
			sIndex = (int)(7.2f*glo.bs);
		} else {
			sIndex = (int)(6*glo.bs);
		}
		
		glo.tutoSubMenuRect = new Rect (newP0.x, newP0.y, 14*glo.bs, sIndex);
		
		gstyle = "sjmop2Box";
		// The box is drawn before the buttons so that the buttons render on top of it.
		GUI.Box (glo.tutoSubMenuRect, "", gstyle);
			
		// Each row repeats three cases. When blockGUIF is set, a button with the "rlgButton" style
		// is drawn and its click is ignored. For productTag 3, 15 or 10, a click only sets
		// purchaseNoticeF and plays a sound. Otherwise the button uses a state-coloured style and
		// selects the level.
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.guiName [20]), "rlgButton")) {
			}
		} else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.guiName [20]), "rlgButton")) {
				// Only raises the flag. Nothing in this method clears it.
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			// A completed level takes precedence over the current one. For example, if level 18 is
			// both completed and current, the style is "glaButton"; if it is current but not
			// completed, the style is "ylaButton".
			if (glo.tutoLevelComplete [18])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 18)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.guiName [20]), gstyle)) {
				// Unlike the rows below it, this first row does nothing while comboPathoSelectF is
				// set: no level change and no sound.
				if (!glo.comboPathoSelectF) {
					// tutoLevelId is written before tutoLevel is called, and every row keeps that
					// order.
					glo.tutoLevelId = 18;
					tutoPA.tutoLevel ();
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource> ().Play ();
					}
				}
			}
		}
		
		// The row offset accumulates, so row k sits k·1.2·bs below the start. With bs = 40 that is
		// 48 pixels per row.
		newP0.y += newP.y;
		if (glo.blockGUIF) {
			// Rows 2 to 6 are labelled with pathoName[11] to pathoName[15] and map to level ids 19
			// to 23, which is the name index plus 8.
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [11]), "rlgButton")) {
			}
		} else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [11]), "rlgButton")) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			if (glo.tutoLevelComplete [19])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 19)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [11]), gstyle)) {
				// While comboPathoSelectF is set, the click passes levelPatho(19) to comboPathoSet
				// and leaves tutoLevelId unchanged. The sound still plays in both branches.
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (19));
				} else {
					glo.tutoLevelId = 19;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		newP0.y += newP.y;
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [12]), "rlgButton")) {
			}
		} else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [12]), "rlgButton")) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			if (glo.tutoLevelComplete [20])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 20)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [12]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (20));
				} else {
					glo.tutoLevelId = 20;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		
		newP0.y += newP.y;
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [13]), "rlgButton")) {
			}
		} else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [13]), "rlgButton")) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			if (glo.tutoLevelComplete [21])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 21)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [13]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (21));
				} else {
					glo.tutoLevelId = 21;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		
		newP0.y += newP.y;
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [14]), "rlgButton")) {
			}
		} else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [14]), "rlgButton")) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			if (glo.tutoLevelComplete [22])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 22)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			// The " (CPD)" suffix is added only in the selectable case. The blocked and productTag
			// 3/15/10 cases show the bare name.
			string content = glo.pathoName [14] + " (CPD)";

			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (content), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (22));
				} else {
					glo.tutoLevelId = 22;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		
		newP0.y += newP.y;
		// The sixth row exists only when the GUI is not blocked and productTag <= 1. It has no
		// inert or notice variant, so in every other case the row is simply absent.
		if (!glo.blockGUIF && glo.productTag <= 1) {
			if (glo.tutoLevelComplete [23])
				gstyle = "glaButton";
			else if (glo.tutoLevelId == 23)
				gstyle = "ylaButton";
			else
				gstyle = "ylButton";
			if (GUI.Button (new Rect (newP0.x, newP0.y, newP.x, newP.y), new GUIContent (glo.pathoName [15]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (23));
				} else {
					glo.tutoLevelId = 23;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
	}


	/// <summary>
	/// Hides the index curve only when tutoPageId is 0. On any other page the call has no effect.
	/// </summary>
	public void markIndexR ()
	{
		if (glo.tutoPageId == 0) {
			markI.hideIndexCurvePageNow ();
			return;
		}
	}

	
	/// <summary>
	/// Dispatches on tutoLayer and then tutoPageId. Each page first writes screen-space targets
	/// into glo, then shows one curve. An iTextId of 1 takes priority over iActId values, and the
	/// fallback is hideIndexCurvePageNow. Layer and page values with no case reach the break and
	/// leave the current curve as it is. Targets are recomputed on every call.
	/// </summary>
	public void markIndex()
	{
		int tutoLayer = glo.tutoLayer; 
		switch(tutoLayer)
		{
		case 1: // menu
			switch (glo.tutoPageId) {
			case 0:
				// This target recurs on many pages: halfway across the resEPX width plus sp, and
				// 2·sp below gSBase[ecgSet].y. For example, sp = 5 and resEPX = 800 give x = 405.
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp); 
				if (glo.iTextId == 1) {
					// Across the document, the third argument of the curve methods varies between
					// 2·bs, bs, bsL and bsL/2, and the last argument is 1, 2 or 3.
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 1:
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp); 
				// iTar1a and iTar1b share x and are exactly one bsL apart vertically, measured up
				// from Screen.height. The pair is passed together to iCurvePage2.
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 2.5f*glo.bsL); 
				glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 3.5f*glo.bsL); 
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //"reference values"
					markI.iCurvePage2 (glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL / 2f, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			}
			break;
			
		case 2: // signal reading
			switch (glo.tutoPageId) {
			case 0:
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp); 
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 1:
				// Only the pair is computed on this page. iTar1 keeps whatever value it held
				// before, but this case never uses it.
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 2.5f*glo.bsL); 
				glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 3.5f*glo.bsL); 
				if (glo.iActId == 1) { //"reference values"
					markI.iCurvePage2 (glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL / 2f, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			}
			break;
			
		case 3: // parameters
			switch (glo.tutoPageId) {				
			case 0:
				// WorldToScreenPoint returns pixel coordinates with the origin at the bottom left.
				// Only x and y are kept, and the depth in z is discarded.
				Vector3 s0 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.arrowAF.GetComponent<Renderer>().bounds.center);
				glo.iTar1 = new Vector2(s0.x, s0.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2*glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 1:
				Vector3 s1 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.arrowAF.GetComponent<Renderer>().bounds.center);
				glo.iTar1a1 = new Vector2(s1.x, s1.y);
				glo.iTar1a2 = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				glo.iTar1a3 = new Vector2(glo.sp+glo.resEPX-glo.sp-0.5f*glo.bsL,Screen.height-glo.bs-5*glo.sp-2.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bsL/2f, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 2: 
				glo.iTar1 = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				glo.iTar1a = new Vector2(glo.sp+glo.resEPX-glo.sp-0.5f*glo.bsL,Screen.height-glo.bs-5*glo.sp-2.5f*glo.bsL);
				glo.iTar1b = new Vector2(glo.sp+glo.resEPX-glo.sp-0.5f*glo.bsL,Screen.height-glo.bs-5*glo.sp-3.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2*glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //"reference values"
					markI.iCurvePage2(glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL/2f, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 3: 
				glo.iTar1 = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				// Subtracting from Screen.height turns the top-left GUI y of paramRect into the
				// bottom-left screen y that WorldToScreenPoint also uses.
				glo.iTar2a = new Vector2(glo.paramRect.x,Screen.height-glo.paramRect.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2*glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //"continue"
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL/2f, 0, 2);
					return;
				} else if (glo.iActId == 2) { //if you want to stop the exercise, click on the first button
					markI.iCurvePage1(glo.iRe2b, glo.iTar1, 2*glo.bs, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 4: 
				glo.iTar1 = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				glo.iTar2a = new Vector2(glo.paramRect.x,Screen.height-glo.paramRect.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2*glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //"continue"
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL/2f, 0, 2);
					return;
				} else if (glo.iActId == 2) { //if you want to stop the exercise, click on the first button
					markI.iCurvePage1(glo.iRe2b, glo.iTar1, 2*glo.bs, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 5: 
				glo.iTar1 = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2*glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 6: 
				markI.hideIndexCurvePageNow();
				return;
			case 7: //P-V Loop
				// The target is the projected centre of lineABL1's renderer bounds.
				Vector3 s4 = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.lineABL1.GetComponent<Renderer> ().bounds.center);
				glo.iTar1 = new Vector2 (s4.x, s4.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 8: //length and intraventricular pressure
				markI.hideIndexCurvePageNow ();
				return;
			}
			break;
			
		case 4:
			switch (glo.tutoPageId) { //atrial fibrillation
			case 0: //general introduction
				// productTag 4, 8 and 9 share a separate path on most layer 4 pages. On pages 0,
				// 1, 4, 5, 8, 11, 12, 13 and 14 it only hides the curve.
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				glo.iTar2a = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				if (glo.iActId == 1) {
					markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 1: //slow motion
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				markI.hideIndexCurvePageNow ();
				return;
			case 2: // SA node
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					glo.iTar1a1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
					// cPos is indexed with SAid. The cast to Vector2 drops the depth of the
					// projected point.
					Vector2 s1a2 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.SAid]);
					glo.iTar1a2 = new Vector2 (s1a2.x, s1a2.y);
					glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 3 * glo.sp - 2.5f * glo.bsL);
					glo.iTar2b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 3 * glo.sp - 3.5f * glo.bsL);
					if (glo.iTextId == 1) {
						markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
						return;
					} else if (glo.iActId == 1) { //launches the cut-down sinusal activity again
						markI.iCurvePage2 (glo.iRe2a, glo.iTar2a, glo.iTar2b, glo.bsL / 2f, 0, 2);
						return;
					} else {
						markI.hideIndexCurvePageNow ();
						return;
					}
				}
				glo.iTar1a1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				Vector2 s2a2 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.SAid]);
				glo.iTar1a2 = new Vector2 (s2a2.x, s2a2.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //Zoom
					// The zoom curve points only at the projected SA position, and the return
					// prompt points only at the ECG point.
					markI.iCurvePage1 (glo.iRe2a, glo.iTar1a2, 2 * glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 2) { //would you like to return?
					markI.iCurvePage1 (glo.iRe2b, glo.iTar1a1, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 3: //PV-Pv note
				// The four vein objects are found again by path on each call. If any is absent,
				// the GetComponent on the following lines throws.
				lipv = GameObject.Find ("/Anatomy/V_Pulmonary_Left_Inf");
				lspv = GameObject.Find ("/Anatomy/V_Pulmonary_Left_Sup");
				ripv = GameObject.Find ("/Anatomy/V_Pulmonary_Right_Inf");
				rspv = GameObject.Find ("/Anatomy/V_Pulmonary_Right_Sup");
				Vector3 s30 = lipv.GetComponent<Renderer> ().bounds.center;
				Vector2 s31 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s30);
				glo.iTar1a1 = new Vector2 (s31.x, s31.y);
				s30 = lspv.GetComponent<Renderer> ().bounds.center;
				s31 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s30);
				glo.iTar1a2 = new Vector2 (s31.x, s31.y);
				s30 = rspv.GetComponent<Renderer> ().bounds.center;
				s31 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s30);
				glo.iTar1a3 = new Vector2 (s31.x, s31.y);
				s30 = ripv.GetComponent<Renderer> ().bounds.center;
				s31 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s30);
				glo.iTar1a4 = new Vector2 (s31.x, s31.y);
				// The average of the four projected vein centres gives one point for the iActId 2
				// curve. For example, x values 100, 200, 300 and 400 average to 250.
				glo.iTar2b = (glo.iTar1a1 + glo.iTar1a2 + glo.iTar1a3 + glo.iTar1a4) / 4f;
				// For productTag 4, 8 and 9 only the text curve is offered. The zoom and iActId 2
				// curves appear only for other tags.
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					if (glo.iTextId == 1) {
						markI.iCurvePage4 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
						return;
					} else {
						markI.hideIndexCurvePageNow ();
						return;
					}
				} else if (glo.iTextId == 1) {
					markI.iCurvePage4 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
					return;
				} else if (glo.iActId == 1) { //Zoom
					markI.iCurvePage4 (glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
					return;
				} else if (glo.iActId == 2) { //these structures are real
					markI.iCurvePage1 (glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 4: //Back to atrial activation
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				// Three anatomical points are projected from cPos using the SAid, LAAid and AVid
				// indices. The fourth target is the ECG point.
				Vector2 s40 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.SAid]);
				glo.iTar1a1 = new Vector2 (s40.x, s40.y);
				Vector2 s41 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.LAAid]);
				glo.iTar1a2 = new Vector2 (s41.x, s41.y);
				Vector2 s42 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);
				glo.iTar1a3 = new Vector2 (s42.x, s42.y);
				glo.iTar1a4 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage3 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //Zoom
					markI.iCurvePage1 (glo.iRe2a, glo.iTar1a2, glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 2) { //would you like to return?
					// The return prompt draws a two-target curve, linking the AV node position to
					// the ECG point.
					markI.iCurvePage2 (glo.iRe2b, glo.iTar1a3, glo.iTar1a4, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 5: //atrial contraction
				  //atrium contraction or not
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
				if (glo.productTag == 11) {
					// When productTag is 11 and devModel starts with "iPhone", both targets move
					// one extra bsL to the left (1.5·bsL instead of 0.5·bsL). Every other case
					// uses 0.5·bsL.
					if (glo.devModel.StartsWith ("iPhone")) {
						glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 1.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 2.5f * glo.bsL); 
						glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 1.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL);
					} else {
						glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 2.5f * glo.bsL); 
						glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL);
					}
				} else {
					glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 2.5f * glo.bsL); 
					glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL);
				}
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //"reference values"
					markI.iCurvePage2 (glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL / 2f, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 6: //action potential
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					// Screen.height − y − height is the bottom edge of paramRect in bottom-left
					// coordinates, and 4.5·bs moves the target up from there.
					glo.iTar2a = new Vector2 (glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height + 4.5f * glo.bs);
					glo.iTar2b = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp);
					if (glo.iActId == 1) { //"continue"
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
						return;
					} else if (glo.iActId == 2) { //if you want to stop the exercise, click on the first button
						markI.iCurvePage1 (glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 3);
						return;
					} else {
						markI.hideIndexCurvePageNow ();
						return;
					}
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 7: //ablation
				markI.hideIndexCurvePageNow ();
				return;
			case 8: //ablation LA
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				Vector2 s8ML = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.LAAid]);
				glo.iTar1 = new Vector2 (s8ML.x, s8ML.y);
				glo.iTar2a = new Vector2 (glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height + 1.5f * glo.bs);
				// While strokeF is set, page 8 shows no curve whatever the text and action ids
				// are.
				if (!glo.strokeF) { 
					if (glo.iTextId == 1) {
						markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 1);
						return;
					} else if (glo.iActId == 1) { //"continue"
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
						return;
					} else {
						markI.hideIndexCurvePageNow ();
						return;
					}
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 9: //on/off ablation
				markI.hideIndexCurvePageNow ();
				return;
			case 10: //ablation AV node
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 3 * glo.sp - 3.5f * glo.bsL);
					if (glo.iActId == 1) { //"continue"
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
						return;
					} else {
						markI.hideIndexCurvePageNow ();
						return;
					}
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			case 11: //stop the activity
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				markI.hideIndexCurvePageNow ();
				return;
			case 12: //change view
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				markI.hideIndexCurvePageNow ();
				return;
			case 13: //camera reset
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				markI.hideIndexCurvePageNow ();
				return;
			case 14: //clear the ablations
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					markI.hideIndexCurvePageNow ();
					return;
				}
				markI.hideIndexCurvePageNow ();
				return;
			//atrial flutter
			case 15:
				// productTag 11 places the target 3·bsL from the right edge and one bsL above the
				// base. Other tags use 5·bsL + bs horizontally and 5·bsL vertically.
				if (glo.productTag == 11) {
					glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - 3*glo.bsL - glo.sp), (float)(Screen.height - glo.bs - 3*glo.sp - glo.bsL)); 
				} else {
					glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - 5*glo.bsL - glo.bs - glo.sp), (float)(Screen.height - glo.bs - 3*glo.sp - 5*glo.bsL)); 
				}
				glo.iTar2b = new Vector2 (glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				if (glo.iActId == 1) {
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL, 0, 3);
					return;
				} else if (glo.iActId == 2) { //if you want to stop the exercise, click on the first button
					markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2*glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 16:
				markI.hideIndexCurvePageNow();
				return;
			case 17: 
				if (glo.productTag == 11) {
					// Two bsL higher than page 15 for tag 11 (3·bsL versus 1·bsL), and likewise
					// two bsL higher for other tags (7·bsL versus 5·bsL).
					glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - 3*glo.bsL - glo.sp), (float)(Screen.height - glo.bs - 3*glo.sp - 3*glo.bsL)); 
				} else {
					glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - 5*glo.bsL - glo.bs - glo.sp), (float)(Screen.height - glo.bs - 3*glo.sp -  7*glo.bsL)); 
				}
				glo.iTar2b = new Vector2(glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				if (glo.iActId == 1) { //begin the exerciseee
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL, 0, 3);
					return;
				} else if (glo.iActId == 2) { //if you want to stop the exercise, click on the first button
					markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2*glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			//defibrillation
			case 18:
				if (glo.productTag == 11) {
					if (glo.devModel.StartsWith ("iPhone")) {
						// The iPhone case repeats the 1.5·bsL horizontal offset seen on page 5.
						// For tags other than 11, the target sits much higher, at 10.5·bsL and
						// 5·sp.
						glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - glo.sp - 1.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 5.5f * glo.bsL);  //defi explications
					} else {
						glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 5.5f * glo.bsL); 
					}
				} else {
					glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 5 * glo.sp - 10.5f * glo.bsL);  //defi explications
				}

				// Three action targets stack one bs apart, starting half a bs above iTar1, all
				// shifted left by 0.75·bsL + 2·bs + sp. For example, iTar1.y = 300 and bs = 40
				// give y values of 320, 280 and 240.
				glo.iTar2a = new Vector2 (glo.iTar1.x - 0.75f * glo.bsL - 2*glo.bs - glo.sp, glo.iTar1.y + 0.5f * glo.bs); 
				glo.iTar2b = new Vector2 (glo.iTar1.x - 0.75f * glo.bsL - 2*glo.bs - glo.sp, glo.iTar1.y - 0.5f * glo.bs);
				glo.iTar2c = new Vector2 (glo.iTar1.x - 0.75f * glo.bsL - 2*glo.bs - glo.sp, glo.iTar1.y - 1.5f * glo.bs);

				if (glo.iTextId == 1) {     //defi explications
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, glo.bsL / 2f, 0, 2);
					return;
				} else if (glo.defibF && glo.iActId == 1) { //defibrillate
					markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
					return;
				} else if (glo.defibF && glo.iActId == 2) { //left minus
					markI.iCurvePage1 (glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
					return;
				} else if (glo.defibF && glo.iActId == 3) { // right minus
					markI.iCurvePage1 (glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}

			case 19: //P-VPB Loop
				// The curve links the projected centres of two marker objects. Each is found by
				// path on every call, and a missing object makes GetComponent throw.
				pviL = GameObject.Find ("/Marker/pviAbl/pviL/pviL1");
				pviR = GameObject.Find ("/Marker/pviAbl/pviR/pviR1");
				Vector3 s19a0 = pviL.GetComponent<Renderer> ().bounds.center;
				Vector2 s19a1 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s19a0);
				glo.iTar1a1 = new Vector2 (s19a1.x, s19a1.y);
				Vector3 s19b0 = pviR.GetComponent<Renderer> ().bounds.center;
				Vector2 s19b1 = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (s19b0);
				glo.iTar1a2 = new Vector2 (s19b1.x, s19b1.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.bs, 0, 2);
					return;
				} else if (glo.iActId == 1) { //"left" explication
					markI.iCurvePage2 (glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.bs, 0, 2);
					return;
				} else if (glo.iActId == 2) { //"right" explication
					markI.iCurvePage2 (glo.iRe2b, glo.iTar1a1, glo.iTar1a2, glo.bs, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			//premature ventricular contraction
			case 20: //AV node
				// The iTextId curve points at the projected AV node position.
				Vector2 s20AV = (Vector2)cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [glo.AVid]);
				glo.iTar1 = new Vector2 (s20AV.x, s20AV.y);
				if (glo.productTag == 11) {
					if (glo.devModel.StartsWith ("iPhone")) {
						// For productTag 11, both the iTar2a and iTar2b targets sit 2·bsL and
						// 4·bsL + sp below half of resEPY. For other tags they sit bsL + sp above
						// that line and bsL below it.
						glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - 1.5f * glo.bsL - glo.sp, Screen.height - glo.bs - 2*glo.sp - glo.resEPY / 2f - 2 * glo.bsL);
					} else {
						glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - glo.bsL - glo.sp), Screen.height - glo.bs - 2*glo.sp - glo.resEPY / 2f - 2 * glo.bsL);
					}
				} else {
					glo.iTar2a = new Vector2 ((float)(glo.sp + glo.resEPX - 2 * glo.bsL - glo.bsL), Screen.height - glo.bs -  2*glo.sp - glo.resEPY / 2f + glo.bsL + glo.sp); 
				}
				if (glo.productTag == 11) {
					if (glo.devModel.StartsWith ("iPhone")) {
						glo.iTar2b = new Vector2 (glo.sp + glo.resEPX - 1.5f * glo.bsL - glo.sp, Screen.height - glo.bs - 2*glo.sp - glo.resEPY / 2f - 4 * glo.bsL - glo.sp);
					} else {
						glo.iTar2b = new Vector2 ((float)(glo.sp + glo.resEPX - glo.bsL - glo.sp), Screen.height - glo.bs - 2*glo.sp - glo.resEPY / 2f - 4 * glo.bsL - glo.sp); 
					}
				} else {
					glo.iTar2b = new Vector2 ((float)(glo.sp + glo.resEPX - 2 * glo.bsL - glo.bsL), Screen.height - glo.bs -  2*glo.sp - glo.resEPY / 2f - glo.bsL); 
				}
				// The third action target is the shared ECG point.
				glo.iTar2c = new Vector2 (glo.sp+glo.resEPX/2f, glo.gSBase[glo.ecgSet].y+2*glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
					return;
				} else if (glo.iActId == 1) { //spontaneous activity
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL, 0, 3);
					return;
				} else if (glo.iActId == 2) { //to launch the arrhythmia
					markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bsL, 0, 3);
					return;
				} else if (glo.iActId == 3) { //escape pace maker AV node launched
					markI.iCurvePage1(glo.iRe2c, glo.iTar2c, 2*glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow();
					return;
				}
			case 21: //wait and see the arrhythmia
				if (glo.productTag == 11) {
					if (glo.devModel.StartsWith ("iPhone")) {
						// The iPhone case shifts this target one extra bsL to the left, as on
						// pages 5 and 18.
						glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 1.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL); 
					} else {
						glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL); 
					}
				} else {
					glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.titleSize - 3 * glo.sp - 3.5f * glo.bsL); 
				}
				if (glo.iActId == 1) {
					markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			// Pages 22 to 25 only hide the curve and set no targets.
			case 22: //new P-VPB Loop
				markI.hideIndexCurvePageNow ();
				return;
			case 23: //AV completly blocked
				markI.hideIndexCurvePageNow ();
				return;
			case 24: //AV blocked launched
				markI.hideIndexCurvePageNow ();
				return;
			case 25: //new P-VPB Loop
				markI.hideIndexCurvePageNow ();
				return;
			}
			break;
			
		case 5:
			// Layer 5 handles only page 0. Any other page reaches the break with no change to the
			// curve.
			switch (glo.tutoPageId) //USB
			{ 
			case 0:
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase [glo.ecgSet].y + 2 * glo.sp); 
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
					return;
				} else {
					markI.hideIndexCurvePageNow ();
					return;
				}
			}
			break;
			
		} // switch tutoLayer
		
	}
	
} // class
