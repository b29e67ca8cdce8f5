/*
 * Draws a two-button tutorial submenu with IMGUI and places the index curves that point from
 * tutorial text to screen targets. Awake caches the scene components by hierarchy path, so it must
 * run before the other methods. navigation calls GUI.Box and GUI.Button, so it only works inside a
 * GUI pass. markIndexR projects coronary mesh vertices and marker objects into screen space and
 * writes the targets into shared Global fields. It then asks MarkerIndex to draw or hide curves
 * according to tutoPageId, iTextId and iActId.
 */
using UnityEngine;

// Chapter_1_Select

public class Tuto11nav : MonoBehaviour {

	/// <summary>
	/// Camera object whose Camera component projects world points in markIndexR.
	/// </summary>
	private GameObject cam;
	private Global glo;
	private Marker mark;
	private MarkerIndex markI;
	private TutoPageActions tutoPA;
	private GUIStyle gstyle;
	/// <summary>
	/// Coronary tree vertices, read again from the mesh on every markIndexR call.
	/// </summary>
	private Vector3[] cav;

	/// <summary>
	/// Each lookup uses an absolute hierarchy path; a missing object makes GameObject.Find return
	/// null, and the chained GetComponent call then throws.
	/// </summary>
	private void Awake()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		cam = (GameObject) GameObject.Find("/MainCamera/CamAt/Camera");
	}

	public void navigation()
	{
		// bu is the button size and by its top-left corner; y stacks below tutoMenuMode rows of
		// 1.2 bs plus the title and 4 sp, e.g. bs=20, tutoMenuMode=3, titleSize=40, sp=5 gives y =
		// 72+40+20 = 132.
		Vector2 bu = new Vector2(16 * glo.bs, 1.2f * glo.bs);
		Vector2 by = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode * 1.2f * glo.bs + glo.titleSize + 4 * glo.sp);
		// The submenu rect is rewritten on every GUI pass with the current x and a height of two
		// button rows, so readers of tutoSubMenuRect see the live layout.
		glo.tutoSubMenuRect = new Rect(by.x, by.y, 16 * glo.bs, 2 * (1.2f * glo.bs));
		gstyle = "sjmop2Box";
		// The background box appears only for productTag 1, while the buttons below appear for any
		// productTag up to 1.
		if (glo.productTag == 1)
		{
			GUI.Box(glo.tutoSubMenuRect, "", (GUIStyle) gstyle);
		}
		if (!glo.blockGUIF && glo.productTag <= 1)
		{
			// GUI.Button is evaluated first, so the button is still drawn in combo-selection mode;
			// only the click is ignored there.
			if (GUI.Button(new Rect(by.x, by.y, bu.x, bu.y), glo.pathoName[31], "ylButton") && !glo.comboPathoSelectF)
			{
				glo.tutoLevelId = 39;
				tutoPA.tutoLevel();
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		by.y += bu.y;
		// The second button sits one row lower because by.y has been advanced by the button
		// height.
		if (!glo.blockGUIF && glo.productTag <= 1)
		{
			if (GUI.Button(new Rect(by.x, by.y, bu.x, bu.y), glo.pathoName[32], "ylButton") && !glo.comboPathoSelectF)
			{
				glo.tutoLevelId = 40;
				tutoPA.tutoLevel();
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	public void markIndexR()
	{
		cav =  ((MeshFilter)GameObject.Find("/Anatomy/A_Coronary_Tree").GetComponent<MeshFilter>()).mesh.vertices;
		// The ischemia ids index into cav, and an id outside the vertex array throws;
		// WorldToScreenPoint returns pixel x and y plus depth in z.
		Vector3 ist = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLADid]);
		Vector3 isc = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLCXid]);
		Vector3 ir = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischRCAid]);
		Vector3 id = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischPDAid]);
		Vector3 icalIst;
		// iTextId == 1 takes precedence over any iActId branch. A page id with no case leaves the
		// curves as they were, because nothing is hidden.
		switch (glo.tutoPageId)
		{
		case 0:
			glo.iTar1a1 = new Vector2(ist.x, ist.y);
			glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage2(glo.iRe1, glo.iTar1a2, glo.iTar1a1, 2 * glo.bs, 0, 3);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 1:
			glo.iTar1a1 = new Vector2(ist.x, ist.y);
			glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			glo.iTar2a = new Vector2(ist.x, ist.y);
			// paramRect.y is subtracted from Screen.height so it is measured from the bottom, like
			// the projected points.
			glo.iTar2b = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage2(glo.iRe1, glo.iTar1a2, glo.iTar1a1, 2 * glo.bs, 0, 3);
			}
			else if (glo.iActId == 1)
			{
				markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 3);
			}
			else if (glo.iActId == 2)
			{
				markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 0.5f * glo.bsL, 0, 2);
			}
			else if (glo.iActId == 3)
			{
				markI.iCurvePage1(glo.iRe2c, glo.iTar2a, 2 * glo.bs, 0, 3);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 2:
			// This page targets the V1 and V4 marker objects rather than mesh vertices, and
			// icalIst is reused for each projection.
			icalIst = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
			glo.iTar1a1 = new Vector2(icalIst.x, icalIst.y);
			icalIst = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4.transform.position);
			glo.iTar1a2 = new Vector2(icalIst.x, icalIst.y);
			glo.iTar1a3 = new Vector2(ist.x, ist.y);
			// iTar1a and iTar1b share x = resEPX - 0.5 bsL and sit one bsL apart; with height 800,
			// bs 20, sp 5 and bsL 40, y is 655 and 615.
			glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
			glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 3);
			}
			else if (glo.iActId == 1)
			{
				markI.iCurvePage2(glo.iRe2a, glo.iTar1a, glo.iTar1b, 0.5f * glo.bsL, 0, 2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 3:
			icalIst = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V5.transform.position);
			glo.iTar1a1 = new Vector2(icalIst.x, icalIst.y);
			icalIst = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V6.transform.position);
			glo.iTar1a2 = new Vector2(icalIst.x, icalIst.y);
			glo.iTar1a3 = new Vector2(isc.x, isc.y);
			// iTar2b and iTar2c sit 0.5 bs + 2 sp left of the gSBase point for the current ecgSet,
			// one bs above and one bs below it.
			glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs);
			glo.iTar2c = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs);
			glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
			glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 3);
			}
			else if (glo.iActId == 1)
			{
				markI.iCurvePage2(glo.iRe2a, glo.iTar2b, glo.iTar2c, 0.5f * glo.bs, 0, 2);
			}
			else if (glo.iActId == 2)
			{
				markI.iCurvePage2(glo.iRe2b, glo.iTar1a, glo.iTar1b, 0.5f * glo.bsL, 0, 2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 4:
			// Pages 4 and 5 aim a single-target curve at the RCA vertex and the PDA vertex
			// respectively.
			glo.iTar1 = new Vector2(ir.x, ir.y);
			glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
			glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
			glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs);
			glo.iTar2c = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
			}
			else if (glo.iActId == 1)
			{
				markI.iCurvePage2(glo.iRe2a, glo.iTar2b, glo.iTar2c, 0.5f * glo.bs, 0, 2);
			}
			else if (glo.iActId == 2)
			{
				markI.iCurvePage2(glo.iRe2b, glo.iTar1a, glo.iTar1b, 0.5f * glo.bsL, 0, 2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 5:
			glo.iTar1 = new Vector2(id.x, id.y);
			glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
			glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
			glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs);
			glo.iTar2c = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 1);
			}
			else if (glo.iActId == 1)
			{
				markI.iCurvePage2(glo.iRe2a, glo.iTar2b, glo.iTar2c, 0.5f * glo.bs, 0, 2);
			}
			else if (glo.iActId == 2)
			{
				markI.iCurvePage2(glo.iRe2b, glo.iTar1a, glo.iTar1b, 0.5f * glo.bsL, 0, 2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 6:
			glo.iTar1a1 = new Vector2(ist.x, ist.y);
			glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			if (glo.iTextId == 1)
			{
				markI.iCurvePage2(glo.iRe1, glo.iTar1a2, glo.iTar1a1, 2 * glo.bs, 0, 3);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		case 7:
			// Page 7 ignores iTextId and draws only the action curve.
			glo.iTar2a = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
			if (glo.iActId == 1)
			{
				markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
			break;
		}
	}

	/// <summary>
	/// Hides the index curves unconditionally, whatever the page.
	/// </summary>
	public void markIndex()
	{
		markI.hideIndexCurvePageNow();
	}
}
