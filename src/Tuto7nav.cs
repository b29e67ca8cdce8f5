/*
 * Draws a three-row tutorial sub-menu and places index markers for the tutorial pages it leads to.
 * Awake caches components by hierarchy path, and navigation must run inside an OnGUI pass. All
 * state is exchanged through the shared Global. The rows open levels 30 to 32, or pass those
 * levels' pathologies to TutoGuiPar during combo selection. markIndexR positions the markers page
 * by page, while markIndex only hides them.
 */
using UnityEngine;
using UnityEngine.Audio;


public class Tuto7nav : MonoBehaviour 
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
	/// GameObject.Find returns null for a missing path, and the GetComponent call on that null then
	/// throws, leaving the remaining fields unset.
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
		Vector2 bsV = new Vector2(glo.bs * 16, 1.2f * glo.bs);
		Vector2 pos = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode * 1.2f * glo.bs + glo.titleSize + 4 * glo.sp);
		// A height of 3.6 bs fits three rows of 1.2 bs. The rectangle is rewritten for every tag,
		// even though the box is drawn only for productTag 1.
		glo.tutoSubMenuRect = new Rect (pos.x, pos.y, glo.bs * 16, 3.6f * glo.bs);
		gstyle = "sjmop2Box";
		if (glo.productTag == 1) GUI.Box (glo.tutoSubMenuRect, "", gstyle);

		//2st line
		if (!glo.blockGUIF) {
			// A row appears only when the GUI is unblocked and either productTag is 1 or lower or
			// combo selection is active. Otherwise nothing is drawn, but y still advances. Every
			// row uses ylButton regardless of whether its level is completed.
			if (glo.productTag <= 1 || glo.comboPathoSelectF) {
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y),  new GUIContent(glo.pathoName[20]), "ylButton")) {
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (30));}
					else {
						glo.tutoLevelId = 30;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		
		//3st line
		pos.y += bsV.y;
		if (!glo.blockGUIF) {
			if (glo.productTag <= 1 || glo.comboPathoSelectF) {
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[21]), "ylButton")) {
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (31));}
					else {
						glo.tutoLevelId = 31;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		//4st line
		pos.y += bsV.y;
		if (!glo.blockGUIF) {
			if (glo.productTag <= 1 || glo.comboPathoSelectF) {
				if (GUI.Button (new Rect (pos.x , pos.y, bsV.x, bsV.y), new GUIContent(glo.pathoName[22]), "ylButton")) {
					if (glo.comboPathoSelectF) {tutoGP.comboPathoSet (tutoPA.levelPatho (32));}
					else {
						glo.tutoLevelId = 32;
						tutoPA.tutoLevel();
					}
					if (glo.sounds) mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		}
	}


	/// <summary>
	/// Every page except 4 and 6 projects the V curve point at index apV to the screen as the first
	/// target. Pages with no case call nothing and leave the marker unchanged.
	/// </summary>
	public void markIndexR () {
		switch(glo.tutoPageId) {
		case 0: // add real ECG
			Vector3 ecg1pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
			glo.iTar1 = new Vector2 (ecg1pos.x, ecg1pos.y);
			
			if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
			else markI.hideIndexCurvePageNow();
			break;
			
		case 1: // change to RV D
			Vector3 ecg1pos1 = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
			glo.iTar1a1 = new Vector2 (ecg1pos1.x, ecg1pos1.y);
			// The second target is the centre of the ECG area, 2 sp below the base of the current
			// ECG set.
			glo.iTar1a2 =  new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

			if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
			else markI.hideIndexCurvePageNow();
			break;
			
		case 2: // add real ECG
			Vector3 ecg2pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
			glo.iTar1a1 = new Vector2 (ecg2pos.x, ecg2pos.y);
			glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			
			if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
			else markI.hideIndexCurvePageNow();
			break;
			
		case 3: // add real ECG
			Vector3 ecg3pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
			glo.iTar1a1 = new Vector2 (ecg3pos.x, ecg3pos.y);
			glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2,  glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			// Page 3 adds a third target on the A curve at index SAid, which feeds the
			// three-target curve.
			Vector3 ecg3apos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos[glo.SAid]); // curve pos
			glo.iTar1a3 = new Vector2 (ecg3apos.x, ecg3apos.y);
			
			if (glo.iTextId == 1) markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, 2 * glo.bs, 0, 3);
			else markI.hideIndexCurvePageNow();
			break;
			
		case 4: // animation mode
			markI.hideIndexCurvePageNow();
			break;
			
		case 5: // program mode
			Vector3 ecg4pos = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos[glo.apV]); // curve pos
			glo.iTar1 = new Vector2 (ecg4pos.x, ecg4pos.y);
		    // iTar2b keeps iTar2a's y and sits 0.75 bsL + 2 bs + sp to its left. With bsL 40, bs
		    // 20 and sp 5 that is 30 + 40 + 5 = 75 pixels.
		    glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 11.5f * glo.bsL);
			glo.iTar2b =  new Vector2(glo.iTar2a.x - 0.75f * glo.bsL - 2 * glo.bs - glo.sp, glo.iTar2a.y);
			// The third marker requires defibF as well as iActId == 2. When neither iTextId nor
			// iActId matches, the marker is hidden.
			if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
			else if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a,  glo.iTar2a, glo.bsL / 2, 0, 2);
			else if (glo.defibF && glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
			else markI.hideIndexCurvePageNow();
			break;
		
		case 6: //ecgs delete
			markI.hideIndexCurvePageNow();
			break;
		}
	}
	
	/// <summary>
	/// For every layer and page, this method only hides the marker.
	/// </summary>
	public void markIndex () {
		markI.hideIndexCurvePageNow();
	}
}
