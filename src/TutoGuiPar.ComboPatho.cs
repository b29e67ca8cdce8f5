/*
 * Draws two immediate-mode panels whose buttons write straight into the shared Global object glo:
 * stepped rows for glo.K, glo.Ca and glo.Na, and three pathology slots with a clear button.
 * Unity's GUI.Button reports a click only on the frame it is drawn, so KGUI and comboPatho must be
 * redrawn on every GUI pass. Apart from the direct tutoA.actionAP call on the K row, their effects
 * are raised as flags in glo, such as applyAPCurve, iStateF, downloadPathoWWW and loadLocalPatho,
 * rather than acted on here. comboPatho opens one slot for choosing, and comboPathoSet then fills
 * the open slot and closes the selection.
 */
using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour
{



	private float bDelayEPG = 1.0f, bDelayEPGp = 3.0f;

	// This function creates the K, Ca and Na spinners
	public void KGUI(Vector2 dvv)
	{
		// ca is reused as the dot counter in all three rows, and ia holds the index of the dot to
		// highlight.
		int ca, ia;
		// Eleven dots cover five steps either side of zero, with index 5 as the zero mark; the K
		// row's labels rely on indices 0, 5 and 10.
		int nd = 11;

		// Lowers K by one step and clamps it at Kmin, then records the change in the iState fields
		// and raises iStateF and applyAPCurve; the AP view is refreshed at once only while APf is
		// set.
		if (GUI.Button(new Rect(dvv.x, dvv.y, glo.bs, glo.bs), new GUIContent(minusIcon), "rsqButton"))
		{
			glo.K -= glo.Kstep;
			if (glo.K < glo.Kmin) { glo.K = glo.Kmin; }
			glo.iStateId1 = glo.pathoId;
			// The sign of K picks the state id, 40 for zero or above and 39 below, while iStateV
			// carries only the magnitude; for K = -2.5 that gives id 39 and value 2.5.
			if (glo.K >= 0.0f) { glo.iStateId2 = 40; } else { glo.iStateId2 = 39; }
			glo.iStateV = Mathf.Abs(glo.K);
			glo.iStateF = true;
			glo.applyAPCurve = true;
			if (glo.APf) { tutoA.actionAP(); }

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
		for (ca = 0; ca < nd; ca++)
		{
			// Maps K to a dot: with Kstep 0.5 and K = -1.0, ia = 5 + floor(-2) = 3, so the fourth
			// dot turns green; a value more than five steps from zero gives an ia outside 0..10
			// and no dot is lit.
			ia = 5 + Mathf.FloorToInt(glo.K / glo.Kstep);
			if (ca == ia) { gcont = new GUIContent(dotIcon_g); } else { gcont = new GUIContent(dotIcon_w); }
			// Dots are half a button wide and start one button in, so the eleventh ends at dvv.x +
			// 6.5 * bs, exactly where the plus button sits; the 0.25 * bs offset centres them
			// vertically in the row.
			float xp = dvv.x + glo.bs + ca * 0.5f * glo.bs, yp = dvv.y + 0.25f * glo.bs;
			// The click result is discarded, so the dots only show the position.
			GUI.Button(new Rect(xp, yp, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton");
			if (ca == 0) { GUI.Label(new Rect(xp - 0.25f * glo.bs, yp - glo.bs, glo.bs, glo.bs), "min", "label"); }
			if (ca == 5) { GUI.Label(new Rect(xp - 0.25f * glo.bs, yp - glo.bs, glo.bs, glo.bs), "0", "label"); }
			if (ca == 10) { GUI.Label(new Rect(xp - 0.25f * glo.bs, yp - glo.bs, glo.bs, glo.bs), "max", "label"); }
		}
		// Mirrors the minus button, clamping at Kmax and playing snd2 instead of snd3.
		if (GUI.Button(new Rect(dvv.x + 6.5f * glo.bs, dvv.y, glo.bs, glo.bs), new GUIContent(plusIcon), "rsqButton"))
		{
			glo.K += glo.Kstep;
			if (glo.K > glo.Kmax) { glo.K = glo.Kmax; }
			glo.iStateId1 = glo.pathoId;
			if (glo.K >= 0.0f) { glo.iStateId2 = 40; } else { glo.iStateId2 = 39; }
			glo.iStateV = Mathf.Abs(glo.K);
			glo.iStateF = true;
			glo.applyAPCurve = true;
			if (glo.APf) { tutoA.actionAP(); }

			if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
		}
		gcont = new GUIContent(kIcon, glo.toolTipName[51]);
		if (GUI.Button(new Rect(dvv.x + 7.5f * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			// Unlike the step buttons, reset writes state id 40 without testing the sign.
			glo.K = glo.Kdef;
			glo.iStateId1 = glo.pathoId;
			glo.iStateId2 = 40;
			glo.iStateV = Mathf.Abs(glo.K);
			glo.iStateF = true;
			glo.applyAPCurve = true;
			if (glo.APf) { tutoA.actionAP(); }

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
		// CA
		Vector2 dvv2 = dvv;
		// The Ca and Na rows reuse the K layout, each one row height (bs + sp) lower, but they
		// only change their own value and play a sound; they set no iState fields and do not
		// refresh the AP view.
		dvv2.y += glo.bs + glo.sp;
		if (GUI.Button(new Rect(dvv2.x, dvv2.y, glo.bs, glo.bs), new GUIContent(minusIcon), "rsqButton"))
		{
			glo.Ca -= glo.Castep;
			if (glo.Ca < glo.Camin) { glo.Ca = glo.Camin; }

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
		for (ca = 0; ca < nd; ca++)
		{
			ia = 5 + Mathf.FloorToInt(glo.Ca / glo.Castep);
			if (ca == ia) { gcont = new GUIContent(dotIcon_g); } else { gcont = new GUIContent(dotIcon_w); }
			float xp = dvv2.x + glo.bs + ca * 0.5f * glo.bs, yp = dvv2.y + 0.25f * glo.bs;
			GUI.Button(new Rect(xp, yp, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton");
		}
		if (GUI.Button(new Rect(dvv2.x + 6.5f * glo.bs, dvv2.y, glo.bs, glo.bs), new GUIContent(plusIcon), "rsqButton"))
		{
			glo.Ca += glo.Castep;
			if (glo.Ca > glo.Camax) { glo.Ca = glo.Camax; }

			if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
		}
		// reset CA
		if (GUI.Button(new Rect(dvv2.x + 7.5f * glo.bs, dvv2.y, glo.bs, glo.bs), new GUIContent(caIcon), "rsqButton"))
		{
			glo.Ca = glo.Cadef;

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
		// NA
		dvv2.y += glo.bs + glo.sp;
		if (GUI.Button(new Rect(dvv2.x, dvv2.y, glo.bs, glo.bs), new GUIContent(minusIcon), "rsqButton"))
		{
			glo.Na -= glo.Nastep;
			if (glo.Na < glo.Namin) { glo.Na = glo.Namin; }

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
		for (ca = 0; ca < nd; ca++)
		{
			ia = 5 + Mathf.FloorToInt(glo.Na / glo.Nastep);
			if (ca == ia) { gcont = new GUIContent(dotIcon_g); } else { gcont = new GUIContent(dotIcon_w); }
			float xp = dvv2.x + glo.bs + ca * 0.5f * glo.bs, yp = dvv2.y + 0.25f * glo.bs;
			GUI.Button(new Rect(xp, yp, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton");
		}
		if (GUI.Button(new Rect(dvv2.x + 6.5f * glo.bs, dvv2.y, glo.bs, glo.bs), new GUIContent(plusIcon), "rsqButton"))
		{
			glo.Na += glo.Nastep;
			if (glo.Na > glo.Namax) { glo.Na = glo.Namax; }

			if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
		}
		// reset NA
		if (GUI.Button(new Rect(dvv2.x + 7.5f * glo.bs, dvv2.y, glo.bs, glo.bs), new GUIContent(naIcon), "rsqButton"))
		{
			glo.Na = glo.Nadef;

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
	}

	public void comboPatho(Vector2 dvv)
	{
		// Each slot spans 11 buttons, with slots 1.5 * bs apart, and shows its current pathology
		// name from pathoName; it uses the highlighted style while that slot is open.
		string strr = "#1 " + glo.pathoName[glo.comboPathoId1];
		if (glo.comboPathoF1) { gstyle = "largeyLabel"; }
		else { gstyle = "largewyLabel2"; }
		if (GUI.Button(new Rect(dvv.x, dvv.y, 11 * glo.bs, glo.bs), strr, gstyle))
		{
			// Opening a slot closes the other two, so these buttons leave at most one slot flag
			// set, and comboPathoSelectF tracks whether any slot is open; clicking the open slot
			// closes it.
			glo.comboPathoF1 = !glo.comboPathoF1;
			if (glo.comboPathoF1)
			{
				glo.comboPathoSelectF = true;
				glo.comboPathoF2 = false;
				glo.comboPathoF3 = false;

				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
			else
			{
				glo.comboPathoSelectF = false;

				if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			}
		}
		strr = "#2 " + glo.pathoName[glo.comboPathoId2];
		if (glo.comboPathoF2) { gstyle = "largeyLabel"; }
		else { gstyle = "largewyLabel2"; }
		if (GUI.Button(new Rect(dvv.x, dvv.y + 1.5f * glo.bs, 11 * glo.bs, glo.bs), strr, gstyle))
		{
			glo.comboPathoF2 = !glo.comboPathoF2;
			if (glo.comboPathoF2)
			{
				glo.comboPathoSelectF = true;
				glo.comboPathoF1 = false;
				glo.comboPathoF3 = false;

				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
			else
			{
				glo.comboPathoSelectF = false;

				if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			}
		}
		strr = "#3 " + glo.pathoName[glo.comboPathoId3];
		if (glo.comboPathoF3) { gstyle = "largeyLabel"; }
		else { gstyle = "largewyLabel2"; }
		if (GUI.Button(new Rect(dvv.x, dvv.y + 3.0f * glo.bs, 11 * glo.bs, glo.bs), strr, gstyle))
		{
			glo.comboPathoF3 = !glo.comboPathoF3;
			if (glo.comboPathoF3)
			{
				glo.comboPathoSelectF = true;
				glo.comboPathoF1 = false;
				glo.comboPathoF2 = false;

				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
			}
			else
			{
				glo.comboPathoSelectF = false;

				if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			}
		}
		gstyle = "largewyLabel2";
		// Closes every slot, sets all three slot ids, comboPathoId and pathoId to 0, and clears
		// comboABLF and resetOnLoad; it then requests a pathology load from the web or from local
		// storage, depending on onlinePathoF.
		if (GUI.Button(new Rect(dvv.x, dvv.y + 4.5f * glo.bs, 4 * glo.bs, glo.bs), glo.guiName[115], gstyle))
		{
			glo.comboPathoSelectF = false;
			glo.comboPathoF1 = false;
			glo.comboPathoF2 = false;
			glo.comboPathoF3 = false;
			glo.comboABLF = false;

			glo.comboPathoId1 = 0;
			glo.comboPathoId2 = 0;
			glo.comboPathoId3 = 0;

			glo.comboPathoId = 0;
			glo.pathoId = 0;
			glo.resetOnLoad = false;

			if (glo.onlinePathoF) { glo.downloadPathoWWW = true; }
			else { glo.loadLocalPatho = true; }

			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
		}
	}

	public void comboPathoSet(int pId)
	{
		// The chosen id goes to the first open slot in the order 1, 2, 3; if no slot is open, only
		// comboPathoId changes.
		if (glo.comboPathoF1) { glo.comboPathoId1 = pId; }
		else if (glo.comboPathoF2) { glo.comboPathoId2 = pId; }
		else if (glo.comboPathoF3) { glo.comboPathoId3 = pId; }
		glo.comboPathoId = pId;
		// Unlike the clear button, a pick raises resetOnLoad together with loadCummulative.
		glo.resetOnLoad = true;
		glo.loadCummulative = true;
		// close
		glo.comboPathoSelectF = false;
		// All slot flags are cleared, so comboPatho draws every slot in the plain style on the
		// next pass.
		glo.comboPathoF1 = false;
		glo.comboPathoF2 = false;
		glo.comboPathoF3 = false;
		glo.tutoTmenuF = false; glo.tutoMenuMode = -1;
	}
}
