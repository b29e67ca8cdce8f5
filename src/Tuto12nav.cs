/*
 * Draws a six-button tutorial submenu for levels 41 to 46 and sets up index curves for page 0 of
 * tutorial layers 1 to 5. Each button's behaviour depends on blockGUIF, productTag and
 * comboPathoSelectF. It can be shown but inert, raise a purchase or notice flag, feed a pathology
 * to combo selection, or open a level through TutoPageActions. All layout, progress and target
 * state lives in the shared Global component. navigation must be called during a GUI pass.
 */
using UnityEngine;

// Chapter_1_Select


public class Tuto12nav : MonoBehaviour {

	private Global glo;
	private Marker mark;
	private MarkerIndex markI;
	private TutoPageActions tutoPA;
	/// <summary>
	/// Used only to pass a level's pathology to comboPathoSet when combo selection is active.
	/// </summary>
	private TutoGuiPar tutoGP;
	private GUIStyle gstyle;

	private void Awake()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
	}

	public void navigation()
	{
		Vector2 bu = new Vector2(16 * glo.bs, 1.2f * glo.bs);
		// Same anchor formula as the two-button submenu, but the rect here is six button rows
		// tall.
		Vector2 bp = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode * 1.2f * glo.bs + glo.titleSize + 4 * glo.sp);
		glo.tutoSubMenuRect = new Rect(bp.x, bp.y, 16 * glo.bs, 6 * (1.2f * glo.bs));
		gstyle = "sjmop2Box";
		GUI.Box(glo.tutoSubMenuRect, "", (GUIStyle) gstyle);
		// While blockGUIF is set, each button is drawn in "rlgButton" style and its click result
		// is discarded by the empty statement.
		if (glo.blockGUIF)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.guiName[20], "rlgButton"))
			;
		}
		else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
		{
			// For productTag 3, 15 or 10, the first four buttons only raise purchaseNoticeF
			// instead of opening a level.
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.guiName[20], "rlgButton"))
			{
				glo.purchaseNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			// A completed level takes precedence over the current one: level 41, both complete and
			// current, gets "glaButton", not "ylaButton".
			if (glo.tutoLevelComplete[41])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 41)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			// Levels 41, 43 and 44 ignore clicks during combo selection, because the button is
			// drawn first and the flag is tested after it.
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.guiName[20], gstyle) && !glo.comboPathoSelectF)
			{
				glo.tutoLevelId = 41;
				tutoPA.tutoLevel();
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		// Each subsequent button is shifted down by exactly one button height.
		bp.y += bu.y;
		if (glo.blockGUIF)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[33], "rlgButton"))
			;
		}
		else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[33], "rlgButton"))
			{
				glo.purchaseNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			if (glo.tutoLevelComplete[42])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 42)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[33], gstyle))
			{
				// Levels 42, 45 and 46 behave differently in combo mode: the click sends
				// levelPatho(id) to comboPathoSet and leaves tutoLevelId unchanged.
				if (glo.comboPathoSelectF)
				{
					tutoGP.comboPathoSet(tutoPA.levelPatho(42));
				}
				else
				{
					glo.tutoLevelId = 42;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		bp.y += bu.y;
		if (glo.blockGUIF)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[40], "rlgButton"))
			;
		}
		else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[40], "rlgButton"))
			{
				glo.purchaseNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			if (glo.tutoLevelComplete[43])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 43)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[40], gstyle) && !glo.comboPathoSelectF)
			{
				glo.tutoLevelId = 43;
				tutoPA.tutoLevel();
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		bp.y += bu.y;
		if (glo.blockGUIF)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[39], "rlgButton"))
			;
		}
		else if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[39], "rlgButton"))
			{
				glo.purchaseNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			if (glo.tutoLevelComplete[44])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 44)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[39], gstyle) && !glo.comboPathoSelectF)
			{
				glo.tutoLevelId = 44;
				tutoPA.tutoLevel();
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		bp.y += bu.y;
		if (glo.blockGUIF)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[34], "rlgButton"))
			;
		}
		else if (glo.productTag > 1)
		{
			// The last two buttons are gated on productTag > 1 rather than the three specific tags
			// and raise rndNoticeF. With productTag 2, the first four buttons open levels while
			// these two show the notice.
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[34], "rlgButton"))
			{
				glo.rndNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			if (glo.tutoLevelComplete[45])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 45)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[34], gstyle))
			{
				if (glo.comboPathoSelectF)
				{
					tutoGP.comboPathoSet(tutoPA.levelPatho(45));
				}
				else
				{
					glo.tutoLevelId = 45;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		bp.y += bu.y;
		if (glo.blockGUIF)
		{
			// Unlike the other blocked buttons, there is no if here; the effect is the same, a
			// drawn button whose click does nothing.
			GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[35], "rlgButton");
		}
		else if (glo.productTag > 1)
		{
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[35], "rlgButton"))
			{
				glo.rndNoticeF = true;
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			if (glo.tutoLevelComplete[46])
			{
				gstyle = (GUIStyle) "glaButton";
			}
			else if (glo.tutoLevelId == 46)
			{
				gstyle = (GUIStyle) "ylaButton";
			}
			else
			{
				gstyle = (GUIStyle) "ylButton";
			}
			if (GUI.Button(new Rect(bp.x, bp.y, bu.x, bu.y), glo.pathoName[35], gstyle))
			{
				if (glo.comboPathoSelectF)
				{
					tutoGP.comboPathoSet(tutoPA.levelPatho(46));
				}
				else
				{
					glo.tutoLevelId = 46;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	/// <summary>
	/// Hides the curves on pages 0 and 1; any other page leaves them unchanged.
	/// </summary>
	public void markIndexR()
	{
		switch (glo.tutoPageId)
		{
		case 0:
			markI.hideIndexCurvePageNow();
			break;
		case 1:
			markI.hideIndexCurvePageNow();
			break;
		}
	}

	public void markIndex()
	{
		// Every layer from 1 to 5 runs identical code for page 0; other layers or pages leave the
		// curves untouched.
		switch (glo.tutoLayer)
		{
		case 1:
			if (glo.tutoPageId == 0)
			{
				// iTar1 is centred over the resEPX-wide area; iTar2a sits 1.5 bsL above the bottom
				// offset, e.g. height 800, bs 20, sp 5, bsL 40 gives y = 800-20-25-60 = 695.
				glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 1.5f * glo.bsL);
				if (glo.iTextId == 1)
				{
					// iTextId == 1 wins over iActId, so the action curve appears only once the
					// text curve is inactive.
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				}
				else if (glo.iActId == 1)
				{
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
				}
				else
				{
					markI.hideIndexCurvePageNow();
				}
			}
			break;
		case 2:
			if (glo.tutoPageId == 0)
			{
				glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 1.5f * glo.bsL);
				if (glo.iTextId == 1)
				{
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				}
				else if (glo.iActId == 1)
				{
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
				}
				else
				{
					markI.hideIndexCurvePageNow();
				}
			}
			break;
		case 3:
			if (glo.tutoPageId == 0)
			{
				glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 1.5f * glo.bsL);
				if (glo.iTextId == 1)
				{
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				}
				else if (glo.iActId == 1)
				{
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
				}
				else
				{
					markI.hideIndexCurvePageNow();
				}
			}
			break;
		case 4:
			if (glo.tutoPageId == 0)
			{
				glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 1.5f * glo.bsL);
				if (glo.iTextId == 1)
				{
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				}
				else if (glo.iActId == 1)
				{
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
				}
				else
				{
					markI.hideIndexCurvePageNow();
				}
			}
			break;
		case 5:
			if (glo.tutoPageId == 0)
			{
				glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
				glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 1.5f * glo.bsL);
				if (glo.iTextId == 1)
				{
					markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
				}
				else if (glo.iActId == 1)
				{
					markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
				}
				else
				{
					markI.hideIndexCurvePageNow();
				}
			}
			break;
		}
	}
}
