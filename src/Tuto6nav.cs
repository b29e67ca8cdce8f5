/*
 * Draws one tutorial sub-menu of immediate-mode buttons and places the index markers for the
 * tutorial pages those buttons lead to. Awake caches components found by hierarchy path.
 * navigation must then run inside an OnGUI pass because it uses GUI.Box and GUI.Button, and it
 * writes the menu rectangle and the chosen level back into the shared Global. Depending on
 * blockGUIF, productTag and comboPathoSelectF, a click starts a level through
 * TutoPageActions.tutoLevel, hands the level's pathology to TutoGuiPar, raises a notice flag, or
 * does nothing. markIndexR and markIndex read the tutorial layer and page from Global, store
 * marker targets there and tell MarkerIndex to show or hide its curves.
 */
using UnityEngine;
using UnityEngine.Audio;


public class Tuto6nav : MonoBehaviour 
{
	//menus
	private GameObject cam;
	private Global glo;
	private Marker mark;
	private MarkerIndex markI;
	private LoadA lfA;
	private LoadV lfV;
	private TutoPageActions tutoPA;
	private TutoGuiPar tutoGP;
	//local
	private GUIStyle gstyle;
	

	/// <summary>
	/// Each path must resolve when Awake runs. GameObject.Find returns null for a missing object,
	/// and the GetComponent call on that null then throws, which leaves the fields after it unset.
	/// </summary>
	void Awake () { 
		glo = GameObject.Find("/Scr").GetComponent<Global> ();
		mark = GameObject.Find("/Marker").GetComponent<Marker> ();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex> ();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA> ();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV> ();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
	}


	public void navigation ()
	{
		// Each row is 16 bs wide and 1.2 bs high. With bs = 20 a row is 320 by 24 pixels.
		Vector2 bsV = new Vector2(glo.bs * 16, 1.2f * glo.bs);
		// The x coordinate comes from the rectangle stored on the previous call, so it carries
		// over between frames. The y coordinate places the menu below the title and tutoMenuMode
		// main-menu rows. For example, tutoMenuMode 3, bs 20, titleSize 40 and sp 5 give 72 + 40 +
		// 20 = 132.
		Vector2 pos = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode * 1.2f * glo.bs + glo.titleSize + 4 * glo.sp);
		// A height of 6 bs holds five rows of 1.2 bs. The 4.8 bs used for other product tags holds
		// four.
		int h = (int) (6 * glo.bs);
		if (glo.productTag != 1) h = (int) (4.8f * glo.bs);
		glo.tutoSubMenuRect = new Rect (pos.x, pos.y, glo.bs * 16, h);
		// Assigning a string looks up the style by that name in the active GUI skin.
		gstyle = "sjmop2Box";
		GUI.Box (glo.tutoSubMenuRect, "", gstyle);
		
		
		//3st line
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (pos.x, pos.y, bsV.x, bsV.y), new GUIContent (glo.guiName[20]), "rlgButton")) { //real life ecg
			}
		} else {
			// For these product tags a click never opens the level. It only raises the purchase
			// notice and plays the click sound.
			if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
				if (GUI.Button (new Rect (pos.x, pos.y, bsV.x, bsV.y),  new GUIContent(glo.guiName[20]), "rlgButton")) { //real life ecg
					glo.purchaseNoticeF = true;
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			} else {
				// A completed level takes precedence over the current selection when choosing the
				// style.
				if(glo.tutoLevelComplete[24]) gstyle = "glaButton";
				else if (glo.tutoLevelId == 24) gstyle = "ylaButton";
				else gstyle = "ylButton";

				// GUI.Button is the left operand of &&, so the button is drawn even during combo
				// selection and only its click is ignored. This row has no combo branch.
				if (GUI.Button (new Rect (pos.x, pos.y, bsV.x, bsV.y), new GUIContent(glo.guiName[20]), gstyle) && !glo.comboPathoSelectF) { //real life ecg (durchwahl levl incl.)
					glo.tutoLevelId = 24;
					tutoPA.tutoLevel();
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		//4st line
		pos.y += bsV.y;
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (pos.x , pos.y , bsV.x, bsV.y),  new GUIContent(glo.pathoName[16]), "rlgButton")) { //norm Para
			}
		} else {
			if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
				if (GUI.Button (new Rect (pos.x , pos.y , bsV.x, bsV.y), new GUIContent(glo.pathoName[16]), "rlgButton")) { //norm Para
					glo.purchaseNoticeF = true;
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			} else {
				if(glo.tutoLevelComplete[25]) gstyle = "glaButton";
				else if (glo.tutoLevelId == 25) gstyle = "ylaButton";
				else gstyle = "ylButton";
				
				if (GUI.Button (new Rect (pos.x , pos.y , bsV.x, bsV.y), new GUIContent(glo.pathoName[16]), gstyle)) { //norm Para
					// During combo selection the level's pathology goes to TutoGuiPar, and
					// tutoLevelId stays unchanged.
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (25));}
					else {
						glo.tutoLevelId = 25;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		//5st line
		pos.y += bsV.y;
		if (glo.blockGUIF) {
			if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[18]), "rlgButton")) { //VT
			}
		} else {
			if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[18]), "rlgButton")) { //VT
					glo.purchaseNoticeF = true;
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			} else {
				if(glo.tutoLevelComplete[26]) gstyle = "glaButton";
				else if (glo.tutoLevelId == 26) gstyle = "ylaButton";
				else gstyle = "ylButton";

				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[18]), gstyle)) { //VT
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (26));}
					else {
						glo.tutoLevelId = 26;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		

		//6st line
		pos.y += bsV.y;
		if (glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9) { // should not be android or amazon !!!
			if (glo.blockGUIF) {
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[17]), "rlgButton")) { //artf
				}
			} else {
				// Once the excluded tags above are filtered out, any tag above 1 gets the
				// rndNoticeF flag instead of the level. The branch after this is reached only for
				// productTag 1 or lower.
				if (glo.productTag > 1) {
					if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[17]), "rlgButton")) { //artf
						glo.rndNoticeF = true;
						if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
					}
				} else {
					if(glo.tutoLevelComplete[27]) gstyle = "glaButton";
					else if (glo.tutoLevelId == 27) gstyle = "ylaButton";
					else gstyle = "ylButton";
					
					if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[17]), gstyle)) { //artf
						if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (27));}
						else {
							glo.tutoLevelId = 27;
							tutoPA.tutoLevel();
						}
						if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
					}
				}
			}
		}
		
		//7ste line
		pos.y += bsV.y;
		// The y coordinate has already advanced even if the previous row was skipped, so this row
		// keeps its own slot. It is drawn only for productTag 1 or lower, the same tags that get
		// the taller box.
		if (glo.productTag <= 1) {
			if (glo.blockGUIF) {
				// The return value is discarded, so a blocked row is visible but inert.
				GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[19]), "rlgButton");
			} else {
			
				if(glo.tutoLevelComplete[28]) gstyle = "glaButton";
				else if (glo.tutoLevelId == 28) gstyle = "ylaButton";
				else gstyle = "ylButton";
				
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[19]), gstyle)) { //poi
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (28));}
					else {
						glo.tutoLevelId = 28;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
	}


	/// <summary>
	/// On page 0 the target is the horizontal centre of the ECG area (sp + resEPX / 2), 2 sp below
	/// the base of the current ECG set. The curve shows only while iTextId is 1. Page 1 hides the
	/// marker, and any other page calls nothing, leaving the marker as it was.
	/// </summary>
	public void markIndexR () {
		switch(glo.tutoPageId) {
		case 0:
			glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
			else markI.hideIndexCurvePageNow();
			break;
		case 1:
			markI.hideIndexCurvePageNow();
			break;
		}
	}


	/// <summary>
	/// Selects marker targets by tutoLayer first, then by tutoPageId. Within a page, iTextId == 1
	/// is checked before any iActId test, and if neither matches the marker is hidden. A layer or
	/// page with no case calls nothing.
	/// </summary>
	public void markIndex () {
		switch(glo.tutoLayer) {
		case 1:
			switch(glo.tutoPageId) {
				case 0: // ecg on curve rf
					markI.hideIndexCurvePageNow();
					break;
				case 1: // add real ECG
					// WorldToScreenPoint projects the 3D curve point into pixel coordinates. Only
					// x and y are kept as the target.
					Vector3 ecgpos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos[glo.LAPVid]);
					glo.iTar1a1 = new Vector2 (ecgpos.x, ecgpos.y); // curve pos
					glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				    // iTar1a and iTar1b share x = resEPX - 0.5 bsL and differ by one bsL in y, so
				    // the two-target curve joins two stacked spots.
				    glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
				    glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);

					if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
					else if (glo.iActId == 1) markI.iCurvePage2(glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL / 2, 0, 2);
					else markI.hideIndexCurvePageNow();
				break;
			}
		break;
		case 2:
			switch(glo.tutoPageId) {
				case 0: // diagnosis on curve lf
					// The A curve is indexed here by AVid, while layer 1 page 1 uses LAPVid.
					Vector3 ecg1pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos[glo.AVid]); // curve pos
					glo.iTar1a1 = new Vector2 (ecg1pos.x, ecg1pos.y);

					if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 3);
					else markI.hideIndexCurvePageNow();
				break;	
				case 1: // add ECG
					Vector3 vpos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
					glo.iTar1a1 = new Vector2 (vpos.x, vpos.y);
					glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

					if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
					else markI.hideIndexCurvePageNow();
				break;	
				case 2: // real ECG
					Vector3 vpos1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
					glo.iTar1a1 = new Vector2 (vpos1.x, vpos1.y);
					Vector3 ecgpos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos[glo.AVid]); // curve pos
					glo.iTar1a2 = new Vector2 (ecgpos.x, ecgpos.y);
				    glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
				    glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);

					if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
					else if (glo.iActId == 1) markI.iCurvePage2(glo.iRe2a, glo.iTar1a,  glo.iTar1b, glo.bsL / 2, 0, 2);
					else markI.hideIndexCurvePageNow();
				break;
				case 3: // change diagnosis
					Vector3 v1pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
					glo.iTar1a1 = new Vector2 (v1pos.x, v1pos.y);
					Vector3 ecg1pos1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos[glo.AVid]); // curve pos
					glo.iTar1a2 = new Vector2 (ecg1pos1.x, ecg1pos1.y);
					glo.iTar1a3 =  new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				    // iTar2a lies 5 bsL + bs + sp left of the right end of the ECG area. Its y
				    // offset from the screen height includes 1 bsL.
				    glo.iTar2a =  new Vector2(glo.sp + glo.resEPX - 5*glo.bsL - glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - 1 * glo.bsL);

					if (glo.iTextId == 1) markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, 2 * glo.bs, 0, 3);
					else if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a,  glo.iTar2a, glo.bsL, 0, 2);
					else if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar1a3, 2 * glo.bs, 0, 3);
					else markI.hideIndexCurvePageNow();
				break;
				
				case 4: // difference
				    // Same x as the page 3 iTar2a, but the y offset includes 3 bsL instead of 1
				    // bsL.
				    glo.iTar2a =  new Vector2(glo.sp + glo.resEPX - 5*glo.bsL - glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - 3 * glo.bsL);
					glo.iTar2b =  new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
					if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a,  glo.iTar2a, glo.bsL, 0, 2);
					else if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 3);
					else markI.hideIndexCurvePageNow();
				break;
				
				case 5: // diagnoses delete
					glo.iTar1a =  new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
				    glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
					if (glo.iActId == 1)  markI.iCurvePage2(glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL / 2, 0, 2);
					else markI.hideIndexCurvePageNow();
				break;
				
				case 6: //ecgs delete
					markI.hideIndexCurvePageNow();
				break;
			}
		break;
		// Layers 3 and 4 handle only page 0, and that page hides the marker.
		case 3:
			switch(glo.tutoPageId) {
				case 0: // more guidelines
					markI.hideIndexCurvePageNow();
				break;
			}
		break;
		
		case 4:
			switch(glo.tutoPageId) {
				case 0: // guide
					markI.hideIndexCurvePageNow();
				break;
			}
		break;
		}
	}
}
