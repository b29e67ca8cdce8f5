/*
 * Draws a tutorial submenu of level buttons with Unity's immediate-mode GUI and places index curve
 * markers for the current tutorial layer and page. Awake looks up the scene objects and components
 * that the other methods use, so it must run before navigation or markIndex. navigation must be
 * called during a GUI pass. It reads product, block and progress flags from Global and either
 * starts a tutorial level, sets a combo pathology or raises a purchase notice. markIndex
 * recomputes screen target points into Global fields on every call, then has MarkerIndex draw one
 * or two curves or hide them.
 */
using UnityEngine;

public class Tuto8nav : MonoBehaviour {

	private GameObject	cam;
	private Global		glo;
	private Marker 		mark;
	private MarkerIndex	markI;
	private LoadV		lfV;
	private TutoPageActions tutoPA;
	private TutoGuiPar	tutoGP;
	private GUIStyle	gstyle;

	/// <summary>
	/// Every lookup uses an absolute scene path. If an object is missing, Find returns null and the
	/// chained GetComponent call throws.
	/// </summary>
	void Awake(){
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");
	}

	/// <summary>
	/// Stacks the buttons down from p, one button height apart. Each button shows as inert, as a
	/// purchase prompt, or as a playable level, depending on Global flags.
	/// </summary>
	public void navigation(){

		Vector2 but1 = new Vector2(16*glo.bs, 1.2f*glo.bs);
		// x comes from the previous tutoSubMenuRect, so the x set elsewhere carries over. y skips
		// tutoMenuMode rows plus the title. With bs=40, tutoMenuMode=2, titleSize=50 and sp=5, y =
		// 96 + 50 + 20 = 166.
		Vector2 p = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode*1.2f*glo.bs + glo.titleSize + 4*glo.sp);
		int h;
		// 6*bs is five rows of 1.2*bs and 4.8*bs is four rows. Tag 1 gets room for the fifth
		// button drawn further down.
		if (glo.productTag == 1 ) {
			h = (int)(6 * glo.bs);
		} else {
			h = (int)(4.8f * glo.bs);
		}
		// The rect is written back to Global, which makes the next call read this x again.
		glo.tutoSubMenuRect = new Rect (p.x, p.y, 16 * glo.bs, h);
		gstyle = "sjmop2Box";
		GUI.Box ( glo.tutoSubMenuRect, "", gstyle);
		// When blockGUIF is set, clicking the button does nothing. Product tags 3, 15 and 10 only
		// set purchaseNoticeF. Every other tag gets a playable level button.
		if ( glo.blockGUIF) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.guiName [20]), "rlgButton")) { }
		} else if  (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.guiName [20]), "rlgButton")) {  glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); } }
		} else {
			// Style order: a completed level always shows "glaButton", even if it is the current
			// level. Otherwise the current tutoLevelId gets "ylaButton" and the rest get
			// "ylButton".
			if (glo.tutoLevelComplete [33]) {
				gstyle = "glaButton";
			} else {
				if (glo.tutoLevelId == 33) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
			}
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.guiName [20]), gstyle)) {
				// In combo-selection mode this first button does nothing, and it plays no sound
				// either. The other buttons pass their level's pathology to comboPathoSet instead.
				if (glo.comboPathoSelectF) {
				} else {
					// tutoLevelId must be set before tutoLevel() runs, because the level it starts
					// is taken from Global.
					glo.tutoLevelId = 33;
					tutoPA.tutoLevel ();
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play ();
					}
				}
			}
		}
		// Moves down one button height, so each button sits directly under the previous one.
		p.y = p.y + but1.y;
		if ( glo.blockGUIF) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[23]), "rlgButton")) { }
		} else if  (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[23]), "rlgButton")) {  glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); } }
		} else {
			if (glo.tutoLevelComplete [34]) {
				gstyle = "glaButton";
			} else {
				if (glo.tutoLevelId == 34) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
			}
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[23]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (34));
				} else {
					glo.tutoLevelId = 34;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); }
			}
		}
		p.y = p.y + but1.y;
		if ( glo.blockGUIF) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[38]), "rlgButton")) { }
		} else if  (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[38]), "rlgButton")) {  glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); } }
			} else {
			if (glo.tutoLevelComplete [35]) {
				gstyle = "glaButton";
			} else {
				if (glo.tutoLevelId == 35) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
			}
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[38]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho (35));
				} else {
					glo.tutoLevelId = 35;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); }
			}
		}
		p.y = p.y + but1.y;
		if ( glo.blockGUIF) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[24]), "rlgButton")) { }
		} else if  (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) {
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[24]), "rlgButton")) {  glo.purchaseNoticeF = true;
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); } }
		} else {
			if (glo.tutoLevelComplete [36]) {
				gstyle = "glaButton";
			} else {
				if (glo.tutoLevelId == 36) {
					gstyle = "ylaButton";
				} else {
					gstyle = "ylButton";
				}
			}
			if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[24]), gstyle)) {
				if (glo.comboPathoSelectF) {
					tutoGP.comboPathoSet (tutoPA.levelPatho ( 36));
				} else {
					glo.tutoLevelId = 36;
					tutoPA.tutoLevel ();
				}
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); }
			}
		}
		p.y = p.y + but1.y;
		// The fifth button, level 37, is drawn only when the GUI is not blocked and productTag is
		// at most 1. It has no inert or purchase variant; for other tags it is simply left out.
		if ( !glo.blockGUIF) {
			if ( glo.productTag <= 1) {
				if (glo.tutoLevelComplete [37]) {
					gstyle = "glaButton";
				} else {
					if (glo.tutoLevelId == 37) {
						gstyle = "ylaButton";
					} else {
						gstyle = "ylButton";
					}
				}
				if (GUI.Button (new Rect (p.x, p.y, but1.x, but1.y), new GUIContent (glo.pathoName[25]), gstyle)) {
					if (glo.comboPathoSelectF) {
						tutoGP.comboPathoSet (tutoPA.levelPatho (37));
					} else {
						glo.tutoLevelId = 37;
						tutoPA.tutoLevel ();
					}
					if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play (); }
				}
			}
		}
	}
		
	/// <summary>
	/// Hides the index curves only when the tutorial is on page 0. On any other page it does
	/// nothing.
	/// </summary>
	public void markIndexR(){
		if (glo.tutoPageId == 0) {
			markI.hideIndexCurvePageNow();
		}
	}

	/// <summary>
	/// Branches on tutoLayer, then tutoPageId. iTextId == 1 takes precedence over iActId. A
	/// layer/page pair with no case leaves whatever curves were drawn before.
	/// </summary>
	public void markIndex(){
		Vector3 stv,car;
		switch (glo.tutoLayer) {

		case 1:
			switch(glo.tutoPageId){

			case 0:
				// Target x is the middle of the resEPX-wide area offset by sp, and y is 2*sp below
				// the current ecgSet's gSBase entry. With sp=5 and resEPX=800, x = 405.
				glo.iTar1a1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 3);
				} else {
					markI.hideIndexCurvePageNow();
				}
				break;

			case 1:
				// Projects the centre of the arrow renderer's bounds into screen space. Only x and
				// y are kept; the depth is dropped.
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.arrowVT.transform.GetComponent<Renderer>().bounds.center);
				glo.iTar1a1 = new Vector2(stv.x, stv.y);
				glo.iTar1a2 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
				} else {
					markI.hideIndexCurvePageNow();
				}
				break;

			case 2:
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.arrowVT.transform.GetComponent<Renderer>().bounds.center);
				glo.iTar1a1 = new Vector2(stv.x, stv.y);
				glo.iTar2a = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
					} else {
						markI.hideIndexCurvePageNow();
					}
				}
				break;

			case 3:
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				// Both targets are in the right-hand column, measured up from the screen bottom.
				// iTar1b's y is one bsL smaller than iTar1a's.
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 2.5f*glo.bsL);
				glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 3.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				} else {
					if (glo.iActId == 1) {
						// Action curves pass bsL/2 as the fourth argument and 2 as the last
						// argument. Text curves pass 2*bs and 3.
						markI.iCurvePage2 (glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL/2f, 0, 2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;

			case 4:
				glo.iTar1 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage1 (glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;

			case 5:
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.arrowVT.transform.GetComponent<Renderer>().bounds.center);
				glo.iTar1a1 = new Vector2 (stv.x, stv.y);
				glo.iTar1a2 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				glo.iTar1a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 2.5f*glo.bsL);
				glo.iTar1b = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 3.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage2 (glo.iRe2a, glo.iTar1a, glo.iTar1b, glo.bsL/2f, 0, 2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;

			case 6:
				// On the last page of layer 1 the curves are always hidden.
				markI.hideIndexCurvePageNow ();
				break;
			}
			break;

		case 2:

			switch (glo.tutoPageId) {

			case 0:
				// The target follows the projected position of the cPos entry chosen by paId[0].
				// It is recomputed each call, so it stays correct as the camera moves.
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint(lfV.cPos [glo.paId[0]]);
				glo.iTar1a1 = new Vector2 (stv.x, stv.y);
				glo.iTar1a2 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 1.5f*glo.bsL);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL/2f, 0, 2);
					} else {
						markI.hideIndexCurvePageNow ();
					}
				}
				break;
			}
			break;

		case 3:
			
			switch (glo.tutoPageId) {
			case 0:
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint(lfV.cPos [glo.paIdRVlatdist]);
				car = cam.GetComponent<Camera> ().WorldToScreenPoint(lfV.cPos [glo.paIdLVLATdist1]);
				// Points at the screen midpoint of two projected positions. For example, (100,200)
				// and (300,260) give (200,230).
				glo.iTar1a1 = new Vector2 ((stv.x + car.x)/2f, (stv.y + car.y)/2f);
				glo.iTar1a2 = new Vector2 (glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2* glo.sp);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
				} else {
					markI.hideIndexCurvePageNow ();
				}
				break;
				
			case 1:
				stv = cam.GetComponent<Camera> ().WorldToScreenPoint(lfV.cPos [glo.paIdRVlatdist]);
				car = cam.GetComponent<Camera> ().WorldToScreenPoint(lfV.cPos [glo.paIdLVLATdist1]);
				glo.iTar1 = new Vector2 ((stv.x + car.x)/2f, (stv.y + car.y)/2f);
				// iTar2a sits 10.5 bsL up the right column. iTar1a1 is the same height, shifted
				// left by 0.75 bsL + 2 bs + sp.
				glo.iTar2a = new Vector2 (glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.bs - 5*glo.sp - 10.5f*glo.bsL);
				glo.iTar1a1 = new Vector2 (glo.iTar2a.x - 0.75f*glo.bsL - 2*glo.bs - glo.sp, glo.iTar2a.y);
				if (glo.iTextId == 1) {
					markI.iCurvePage2 (glo.iRe1, glo.iTar1, glo.iTar2a, glo.bsL/2f, 0, 3);
				} else {
					if (glo.iActId == 1) {
						markI.iCurvePage1 (glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
					} else {
						// The second action curve appears only when defibF is set and iActId == 2.
						// Every other combination hides the curves.
						if (glo.defibF) {
							if (glo.iActId == 2) {
								markI.iCurvePage1 (glo.iRe2b, glo.iTar1a1, glo.bs, 0, 2);
							} else {
								markI.hideIndexCurvePageNow ();
							}
						} else {
							markI.hideIndexCurvePageNow ();
						}
					}
				}
				break;
			}
			break;

		case 4:
			
			switch (glo.tutoPageId) {
			case 0:
				// Layer 4 page 0 shows no index curves.
				markI.hideIndexCurvePageNow ();
				break;
			}
			break;
		}
	}
}
