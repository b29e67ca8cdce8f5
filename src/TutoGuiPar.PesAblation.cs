/*
 * Draws two draggable IMGUI parameter windows, one for pre-stimulation pacing on chamber index 8
 * and one for ablation, and opens a third window through cathNavGUI. Every control reads and
 * writes shared state on glo, and clicks are passed on to pac, ini and tutoA. Each window function
 * ends the same way: it calls GUI.DragWindow, clamps the window rect to the screen, and stores a
 * copy in "G" fields with the y axis flipped. On the next GUI pass, the ABLcep and cathNavGUI
 * wrappers test those G rects against Input.mousePosition to raise or clear glo.cameraOff.
 */
using UnityEngine;
using Vectrosity;

public partial class TutoGuiPar : MonoBehaviour
{
	/// <summary>
	/// Window function with the GUI.Window callback signature; id is unused. All controls are
	/// placed relative to the window's own rect and sized in multiples of glo.bs.
	/// </summary>
	public void PESwf(int id)
	{
		string s;
		// chamID is fixed at 8, so every per-chamber array below (paGO, paS1..3, paCIs1..3,
		// paNOBs1..3) is read and written at index 8 only.
		int n, chamID = 8;
		Vector2 v2;
		
		// Background box covering the whole window, drawn first so the controls sit on top of it.
		GUI.Box(new Rect(0, 0, glo.paPEScRect.width, glo.paPEScRect.height), "", "cepBox");

		//close box
		gcont = new GUIContent(closeIcon, glo.toolTipName[68]);
		// Close button, two button widths in from the right edge. It clears paPEScBox and then
		// calls tutoA.actionPEScBox.
		if (GUI.Button(new Rect(glo.paPEScRect.width - 2 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paPEScBox = false;
			tutoA.actionPEScBox();
		}

		//hide box
		if (glo.paPEScBoxHideF)
			gcont = new GUIContent(plusIcon, glo.toolTipName[76]);
		else
			gcont = new GUIContent(minusIcon, glo.toolTipName[76]);

		// Hide toggle. The icon shows plus while hidden and minus while shown, and the sound pair
		// is the reverse of the other toggles. It raises resetRectF after flipping the flag.
		if (GUI.Button(new Rect(glo.paPEScRect.width - 3 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			glo.paPEScBoxHideF = !glo.paPEScBoxHideF;

			if (glo.sounds)
			{
				if (glo.paPEScBoxHideF)
					mark.snd3.GetComponent<AudioSource>().Play();
				else
					mark.snd2.GetComponent<AudioSource>().Play();
			}

			glo.resetRectF = true;
		}


		//title - PRE-STIMULATION-----------------------------
		GUI.Label(new Rect(glo.bs, 2 * glo.bs, 10 * glo.bs, glo.bs), glo.guiName[82], "largewcLabel");

		//-----------------
		//EP ID

		v2 = new Vector2(glo.paPEScRect.width / 2, 4 * glo.bs);

		// A pid of 0 means no wire is selected and shows "...". Otherwise the name comes from
		// signalName[(pid-1)*2+15]; for example, pid 3 reads index 19.
		if (glo.epWirePid == 0)
			s = "...";
		else
			s = glo.signalName[(glo.epWirePid - 1) * 2 + 15];

		GUI.Label(new Rect(v2.x - 4 * glo.bs - glo.sp, v2.y, 4 * glo.bs, glo.bs), s, "largeycLabel");

		//START INHIBITION
		if (glo.epWirePid > 0 && !glo.paPEScCont && !glo.paPEScSE)
		{
			// The start button looks active only with a wire selected and neither continuous nor
			// single-extra mode running. While paGO is on, it alternates between blcrButton and
			// blcButton according to paPEScONFlashF. Every branch uses the same label,
			// guiName[508].
			if (glo.paGO[chamID])
			{
				s = glo.guiName[508];

				if (glo.paPEScONFlashF)
					gstyle = "blcrButton";
				else
					gstyle = "blcButton";
			}
			else
			{
				s = glo.guiName[508];
				gstyle = "blcButton";
			}
		}
		else
		{
			s = glo.guiName[508];
			gstyle = "blciButton";
		}

		if (GUI.Button(new Rect(v2.x, v2.y, 4 * glo.bs, glo.bs), s, gstyle))
		{
			// The guard is checked again here because GUI.Button reports clicks whatever style it
			// was drawn with, including the inactive blciButton.
			if (glo.epWirePid > 0 && !glo.paPEScCont && !glo.paPEScSE) //only when EP and pacing is selected
			{
				// At least one of S1, S2 or S3 must be enabled, or the click is ignored and paGO
				// keeps its value.
				if (glo.paS1[chamID] || glo.paS2[chamID] || glo.paS3[chamID])
				{
					// resetPAtime runs before paGO is toggled, in both the on and the off
					// direction.
					pac.resetPAtime(chamID, false);

					glo.paGO[chamID] = !glo.paGO[chamID];

					if (glo.sounds)
					{
						if (glo.paGO[chamID])
							mark.snd2.GetComponent<AudioSource>().Play();
						else
							mark.snd3.GetComponent<AudioSource>().Play();
					}


					//**PRE-STIM ON
					if (glo.paGO[chamID])
					{
						//when first stimulus is delivered
						glo.paFFcep = true;

						// Turning on: if the display is paused, it is unpaused, the paper and
						// scroll-line flags are set, and an open caliper is switched off through
						// tutoA.actionCaliper(true).
						ini.scaleECG(chamID, false);

						//pause after stim when turn ON
						if (glo.pauseS)
						{
							glo.pauseS = false;
							glo.ecgPaperF = true;
							glo.hideScrollLines = true;

							if (glo.caliperF)
							{
								glo.caliperF = false;
								tutoA.actionCaliper(true);
							}
						}

						// Starts the pause-after-stimulus handling and the on-flash, stamping the
						// flash start with Time.time.
						pac.setPauseAfterStim(chamID);
						glo.paPEScONFlashF = true;
						glo.paPEScONFlashST = Time.time;
					}
					else
					{//**PRE-STIM OFF

						// Turning off: undoes the scaling with scaleECG(chamID, true) and zeroes
						// the pause-after-stimulus and flash state that was set when turning on.
						glo.paFFcep = false;
						ini.scaleECG(chamID, true);

						glo.paPauseAfterStimF = false;
						glo.paPauseAfterStimST = 0;
						glo.paPEScONFlashF = false;
						glo.paPEScONFlashST = 0;
					}
				}
			}
		}

		//-------------------
		//row 1 - CIs

		v2 = new Vector2(2 * glo.bs, 5 * glo.bs + 3 * glo.sp);

		// Row 1 toggle for S1, shown red while enabled.
		if (glo.paS1[chamID])
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";

		gcont = new GUIContent(glo.guiName[229], glo.toolTipName[77]);
		// GUI.Button is evaluated first, so the button is always drawn. The && only drops the
		// click while continuous mode is on.
		if (GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), gcont, gstyle) && !glo.paPEScCont)
		{
			glo.paS1[chamID] = !glo.paS1[chamID];

			if (glo.sounds)
			{
				if (glo.paS1[chamID])
					mark.snd2.GetComponent<AudioSource>().Play();
				else
					mark.snd3.GetComponent<AudioSource>().Play();
			}

			if (glo.paS1[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//step
		if (glo.paCIs1[chamID] >= 600)
			n = 50;
		else
			n = 10;

		// The interval step is chosen once per draw from the current value: 50 ms at or above 600,
		// otherwise 10. For example, 590 goes up to 600, and 600 goes down to 550; from 550 it
		// then steps by 10.
		gcont = new GUIContent(plusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			// Clamped to paCImax. The total is recalculated only while S1 is enabled, so editing a
			// disabled row changes only its stored value.
			glo.paCIs1[chamID] += n;

			if (glo.paCIs1[chamID] > glo.paCImax)
				glo.paCIs1[chamID] = glo.paCImax;

			if (glo.paS1[chamID])
				pac.calcTotalPace(chamID, false);
		}

		gcont = new GUIContent(minusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paCIs1[chamID] -= n;

			if (glo.paCIs1[chamID] < glo.paCImin)
				glo.paCIs1[chamID] = glo.paCImin;

			if (glo.paS1[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		s = glo.paCIs1[chamID].ToString() + " ms";

		// Interval label, placed between the toggle and the +/- pair at 4*bs.
		GUI.Label(new Rect(v2.x + glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		//step
		gcont = new GUIContent(plusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			// Count changes by 1 and is clamped to [paNOBmin, paNOBmax]. Only row 1 copies the new
			// value into paNOBs1Pre.
			glo.paNOBs1[chamID] += 1;

			if (glo.paNOBs1[chamID] > glo.paNOBmax)
				glo.paNOBs1[chamID] = glo.paNOBmax;

			glo.paNOBs1Pre = glo.paNOBs1[chamID];

			if (glo.paS1[chamID])
				pac.calcTotalPace(chamID, false);
		}

		gcont = new GUIContent(minusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paNOBs1[chamID] -= 1;

			if (glo.paNOBs1[chamID] < glo.paNOBmin)
				glo.paNOBs1[chamID] = glo.paNOBmin;

			glo.paNOBs1Pre = glo.paNOBs1[chamID];

			if (glo.paS1[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		if (glo.paNOBs1[chamID] > glo.paNOBmax) //maximal value
			s = "CONT";
		else
			s = glo.paNOBs1[chamID].ToString() + " " + glo.guiName[233];

		// Count label, placed between the interval +/- pair and the count +/- pair at 7.5*bs.
		GUI.Label(new Rect(v2.x + 4.5f * glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		// Moves down one row: one button height plus spacing.
		v2.y += glo.bs + glo.sp;

		//----------------
		//row 2 - CIs
		if (glo.paS2[chamID])
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";

		gcont = new GUIContent(glo.guiName[230], glo.toolTipName[80]);
		// Row 2 repeats row 1 with the paS2, paCIs2 and paNOBs2 arrays. It has no paNOBs1Pre-style
		// copy and no CONT display, and its tooltip index 80 is shared with row 3.
		if (GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), gcont, gstyle) && !glo.paPEScCont)
		{
			glo.paS2[chamID] = !glo.paS2[chamID];

			if (glo.sounds)
			{
				if (glo.paS2[chamID])
					mark.snd2.GetComponent<AudioSource>().Play();
				else
					mark.snd3.GetComponent<AudioSource>().Play();
			}

			if (glo.paS2[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//step
		if (glo.paCIs2[chamID] >= 600)
			n = 50;
		else
			n = 10;

		// Same 600 ms threshold and step sizes as row 1, applied to paCIs2.
		gcont = new GUIContent(plusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			glo.paCIs2[chamID] += n;

			if (glo.paCIs2[chamID] > glo.paCImax)
				glo.paCIs2[chamID] = glo.paCImax;

			if (glo.paS2[chamID])
				pac.calcTotalPace(chamID, false);
		}
		gcont = new GUIContent(minusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paCIs2[chamID] -= n;

			if (glo.paCIs2[chamID] < glo.paCImin)
				glo.paCIs2[chamID] = glo.paCImin;

			if (glo.paS2[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		s = glo.paCIs2[chamID].ToString() + " ms";

		GUI.Label(new Rect(v2.x + glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		//step
		gcont = new GUIContent(plusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			// Count clamps match row 1. pac.calcTotalPace runs only while S2 is enabled.
			glo.paNOBs2[chamID] += 1;

			if (glo.paNOBs2[chamID] > glo.paNOBmax)
				glo.paNOBs2[chamID] = glo.paNOBmax;

			if (glo.paS2[chamID])
				pac.calcTotalPace(chamID, false);
		}
		gcont = new GUIContent(minusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paNOBs2[chamID] -= 1;

			if (glo.paNOBs2[chamID] < glo.paNOBmin)
				glo.paNOBs2[chamID] = glo.paNOBmin;

			if (glo.paS2[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		s = glo.paNOBs2[chamID].ToString() + " " + glo.guiName[233];

		GUI.Label(new Rect(v2.x + 4.5f * glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		// Moves down one row to row 3.
		v2.y += glo.bs + glo.sp;

		//--------------
		//row 3 - CIs
		if (glo.paS3[chamID])
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";

		gcont = new GUIContent(glo.guiName[231], glo.toolTipName[80]);
		// Row 3 follows the same pattern with paS3, paCIs3 and paNOBs3.
		if (GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), gcont, gstyle) && !glo.paPEScCont)
		{
			glo.paS3[chamID] = !glo.paS3[chamID];

			if (glo.sounds)
			{
				if (glo.paS3[chamID])
					mark.snd2.GetComponent<AudioSource>().Play();
				else
					mark.snd3.GetComponent<AudioSource>().Play();
			}

			if (glo.paS3[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//step
		if (glo.paCIs3[chamID] >= 600)
			n = 50;
		else
			n = 10;

		gcont = new GUIContent(plusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			// Interval step uses n as computed for paCIs3 above, then clamps to paCImax.
			glo.paCIs3[chamID] += n;

			if (glo.paCIs3[chamID] > glo.paCImax)
				glo.paCIs3[chamID] = glo.paCImax;

			if (glo.paS3[chamID])
				pac.calcTotalPace(chamID, false);
		}

		gcont = new GUIContent(minusIcon, glo.toolTipName[78]);
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paCIs3[chamID] -= n;

			if (glo.paCIs3[chamID] < glo.paCImin)
				glo.paCIs3[chamID] = glo.paCImin;

			if (glo.paS3[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		s = glo.paCIs3[chamID].ToString() + " ms";

		GUI.Label(new Rect(v2.x + glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		//step
		gcont = new GUIContent(plusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd2.GetComponent<AudioSource>().Play();

			glo.paNOBs3[chamID] += 1;

			if (glo.paNOBs3[chamID] > glo.paNOBmax)
				glo.paNOBs3[chamID] = glo.paNOBmax;

			if (glo.paS3[chamID])
				pac.calcTotalPace(chamID, false);
		}

		gcont = new GUIContent(minusIcon, glo.toolTipName[79]);
		if (GUI.Button(new Rect(v2.x + 7.5f * glo.bs, v2.y + 0.5f * glo.bs, 0.5f * glo.bs, 0.5f * glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paNOBs3[chamID] -= 1;

			if (glo.paNOBs3[chamID] < glo.paNOBmin)
				glo.paNOBs3[chamID] = glo.paNOBmin;

			if (glo.paS3[chamID])
				pac.calcTotalPace(chamID, false);
		}

		//value
		s = glo.paNOBs3[chamID].ToString() + " " + glo.guiName[233];

		GUI.Label(new Rect(v2.x + 4.5f * glo.bs, v2.y, 3 * glo.bs, glo.bs), s, "largewcLabel2");

		// A larger gap, 1.5 button heights plus spacing, separates the extra-stimulus buttons from
		// the three rows.
		v2.y += glo.bs * 1.5f + glo.sp;

		//--------------------------
		//Extra Stimuli

		//continuous
		if (glo.paPEScCont)
		{
			// The continuous button flashes red and normal only while continuous mode is on.
			if (glo.paPEScContFlashF)
				gstyle = "blcrButton";
			else
				gstyle = "blcButton";
		}
		else
			gstyle = "blcButton";

		gcont = new GUIContent(glo.guiName[395], glo.toolTipName[81]);
		// Continuous mode needs a selected wire and no single-extra mode, but unlike the start
		// button it does not need S1..S3. pac.PEScCont is called after every toggle, on or off.
		if (GUI.Button(new Rect(v2.x, v2.y, 4 * glo.bs, glo.bs), gcont, gstyle) && glo.epWirePid > 0 && !glo.paPEScSE)
		{
			glo.paPEScCont = !glo.paPEScCont;

			if (glo.sounds)
			{
				if (glo.paPEScCont)
					mark.snd2.GetComponent<AudioSource>().Play();
				else
					mark.snd3.GetComponent<AudioSource>().Play();
			}

			pac.PEScCont(chamID);
		}
		//single premature extra stimuli
		if (glo.paPEScSE)
		{
			if (glo.paPEScSEFlashF)
				gstyle = "blcrButton";
			else
				gstyle = "blcButton";
		}
		else
			gstyle = "blcButton";

		gcont = new GUIContent(glo.guiName[396], glo.toolTipName[82]);
		// Single-extra mode needs a selected wire, continuous mode off, and at least one S row
		// enabled. Together with the guard above, this means continuous and single-extra mode are
		// never switched on at the same time from this window.
		if (GUI.Button(new Rect(v2.x + 4 * glo.bs + glo.sp, v2.y, 4 * glo.bs, glo.bs), gcont, gstyle) && glo.epWirePid > 0 && !glo.paPEScCont)
		{
			if (glo.paS1[chamID] || glo.paS2[chamID] || glo.paS3[chamID])
			{
				glo.paPEScSE = !glo.paPEScSE;

				if (glo.sounds)
				{
					if (glo.paPEScSE)
						mark.snd2.GetComponent<AudioSource>().Play();
					else
						mark.snd3.GetComponent<AudioSource>().Play();
				}

				pac.PEScSE(chamID);
			}
		}

		// DragWindow is called after the controls so they receive their clicks first. The checks
		// that follow keep at least half the window width on screen horizontally, at least half
		// its height above the top edge, and its top edge at least 2*bs above the bottom. For
		// example, with width 400 and resX 1920, x stays within [-200, 1720].
		GUI.DragWindow();	//window can be dragged from everywhere

		//** boundary - needed to move window
		if (glo.paPEScRect.x < -glo.paPEScRect.width / 2)
			glo.paPEScRect.x = -glo.paPEScRect.width / 2;
		if (glo.paPEScRect.y < -glo.paPEScRect.height / 2)
			glo.paPEScRect.y = -glo.paPEScRect.height / 2;
		if (glo.paPEScRect.x > glo.resX - glo.paPEScRect.width / 2)
			glo.paPEScRect.x = glo.resX - glo.paPEScRect.width / 2;
		if (glo.paPEScRect.y > glo.resY - 2 * glo.bs)
			glo.paPEScRect.y = glo.resY - 2 * glo.bs;

		// GUI rects use a top-left origin, while Input.mousePosition uses bottom-left, so y is
		// flipped. For example, resY 1080, y 100 and height 300 give a y of 680.
		glo.paPEScRectG = new Rect(glo.paPEScRect.x, glo.resY - glo.paPEScRect.y - glo.paPEScRect.height, glo.paPEScRect.width, glo.paPEScRect.height);
	}


	//==================================================================

	//ABL CONTINUOUS - PARAMETER BOX
	public void ABLcep()
	{
		// Window id 22 draws ABLwf, and the returned rect (moved by any drag) is stored back.
		glo.paABLcRect = GUI.Window(22, glo.paABLcRect, ABLwf, "", "window");

		// Hover uses the G rect last computed by ABLwf. The drag and camera flags are cleared only
		// on a MouseUp outside that rect, so a drag that leaves the window keeps the camera off
		// until the button is released.
		if (glo.paABLcRectG.Contains(Input.mousePosition))
		{
			glo.paABLcDragF = true;
			glo.cameraOff = true;
		}
		else if (Event.current.type == EventType.MouseUp)
		{
			glo.paABLcDragF = false;
			glo.cameraOff = false;
		}
	}

	/// <summary>
	/// Ablation window function, with the same frame, close, hide, drag and clamp handling as PESwf
	/// but different glo fields.
	/// </summary>
	public void ABLwf(int id)
	{
		GUI.Box(new Rect(0, 0, glo.paABLcRect.width, glo.paABLcRect.height), "", "cepBox");

		//close box
		gcont = new GUIContent(closeIcon, glo.toolTipName[68]);
		if (GUI.Button(new Rect(glo.paABLcRect.width - 2 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			if (glo.sounds)
				mark.snd3.GetComponent<AudioSource>().Play();

			glo.paABLcBox = false;
			// Clears paABLcBox before notifying tutoA.actionABLcBox, the same order as the pacing
			// window's close button.
			tutoA.actionABLcBox();
		}
		//hide box
		if (glo.paABLcBoxHideF)
			gcont = new GUIContent(plusIcon, glo.toolTipName[76]);
		else
			gcont = new GUIContent(minusIcon, glo.toolTipName[76]);

		if (GUI.Button(new Rect(glo.paABLcRect.width - 3 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			glo.paABLcBoxHideF = !glo.paABLcBoxHideF;

			if (glo.sounds)
			{
				if (glo.paABLcBoxHideF)
					mark.snd3.GetComponent<AudioSource>().Play();
				else
					mark.snd2.GetComponent<AudioSource>().Play();
			}

			glo.resetRectF = true;
		}


		//title
		GUI.Label(new Rect(2 * glo.bs, 2 * glo.bs, 8 * glo.bs, glo.bs), glo.guiName[76], "largewcLabel");

		// Layout origin for the indicator row and the apply row below it.
		Vector2 v2 = new Vector2(2 * glo.bs, 4 * glo.bs);

		//row 1
		if (glo.ablAF)
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";
		// A, CP and V act as indicators of ablAF, ablCTF and ablVF. Their GUI.Button results are
		// ignored, so clicking them changes nothing.
		GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), "A", gstyle);

		if (glo.ablCTF)
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";
		GUI.Button(new Rect(v2.x + glo.bs + 2 * glo.sp, v2.y, glo.bs, glo.bs), "CP", gstyle);

		if (glo.ablVF)
			gstyle = "blcrButton";
		else
			gstyle = "blcButton";
		GUI.Button(new Rect(v2.x + 2 * glo.bs + 4 * glo.sp, v2.y, glo.bs, glo.bs), "V", gstyle);

		//apply
		v2.y += 2 * glo.bs + 2 * glo.sp;

		// Apply looks active only when EPwABLcn or EPwABLdef is set, and flashes while ablApply is
		// on.
		if (glo.EPwABLcn || glo.EPwABLdef)
		{
			if (glo.ablApply)
			{
				if (glo.ablApplyFlashF)
					gstyle = "blcrButton";
				else
					gstyle = "blcButton";
			}
			else
				gstyle = "blcButton";
		}
		else
			gstyle = "blciButton";

		gcont = new GUIContent(glo.guiName[78], glo.toolTipName[83]);
		if (GUI.Button(new Rect(v2.x, v2.y, 5 * glo.bs, glo.bs), gcont, gstyle))
		{
			if (glo.EPwABLcn || glo.EPwABLdef)
			{
				// Switching on plays snd10 and starts the flash timer. Switching off stops snd10,
				// but only when sounds are enabled, and zeroes the flash state.
				glo.ablApply = !glo.ablApply;

				if (glo.ablApply)
				{
					if (glo.sounds)
						mark.snd10.GetComponent<AudioSource>().Play();
					glo.ablApplyFlashF = true;
					glo.ablApplyFlashST = Time.time;
				}
				else
				{
					if (glo.sounds)
						mark.snd10.GetComponent<AudioSource>().Stop();
					glo.ablApplyFlashF = false;
					glo.ablApplyFlashST = 0;
				}
			}
		}

		//-------
		//reset
		if (glo.EPwABLcn || glo.EPwABLdef)
			gcont = new GUIContent(resetIcon, glo.toolTipName[84]);
		else
			gcont = new GUIContent(resetIcon_g, glo.toolTipName[84]);

		// Reset sets the resetLastABLa request flag and default sets resetABLa. Both show the grey
		// icon and ignore clicks unless EPwABLcn or EPwABLdef is set.
		if (GUI.Button(new Rect(v2.x + 6 * glo.bs, v2.y, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			if (glo.EPwABLcn || glo.EPwABLdef)
			{
				glo.resetLastABLa = true;

				if (glo.sounds)
					mark.snd3.GetComponent<AudioSource>().Play();
			}
		}

		//default

		if (glo.EPwABLcn || glo.EPwABLdef)
			gcont = new GUIContent(resetIcon_r, glo.toolTipName[85]);
		else
			gcont = new GUIContent(resetIcon_g, glo.toolTipName[85]);

		if (GUI.Button(new Rect(v2.x + 7 * glo.bs, v2.y, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			if (glo.EPwABLcn || glo.EPwABLdef)
			{
				glo.resetABLa = true;

				if (glo.sounds)
					mark.snd3.GetComponent<AudioSource>().Play();
			}
		}

		// The drag, clamp ranges and flipped G rect below work the same way as in PESwf.
		GUI.DragWindow();	//window can be dragged from everywhere

		//** boundary - needed to move window
		if (glo.paABLcRect.x < -glo.paABLcRect.width / 2)
			glo.paABLcRect.x = -glo.paABLcRect.width / 2;
		if (glo.paABLcRect.y < -glo.paABLcRect.height / 2)
			glo.paABLcRect.y = -glo.paABLcRect.height / 2;
		if (glo.paABLcRect.x > glo.resX - glo.paABLcRect.width / 2)
			glo.paABLcRect.x = glo.resX - glo.paABLcRect.width / 2;
		if (glo.paABLcRect.y > glo.resY - 2 * glo.bs)
			glo.paABLcRect.y = glo.resY - 2 * glo.bs;

		// ABLcep reads this flipped rect on the next pass for its hover test.
		glo.paABLcRectG = new Rect(glo.paABLcRect.x, glo.resY - glo.paABLcRect.y - glo.paABLcRect.height, glo.paABLcRect.width, glo.paABLcRect.height);
	}

	//-----------------
	//Nav Code Window
	public void cathNavGUI()
	{
		// Window id 17 draws cathNavWF. The hover test and MouseUp release follow the same rule as
		// ABLcep, using cathNavRectG.
		glo.cathNavRect = GUI.Window(17, glo.cathNavRect, cathNavWF, "", "window");

		if (glo.cathNavRectG.Contains(Input.mousePosition))
		{
			glo.cathNavDragF = true;
			glo.cameraOff = true;
		}
		else
		{
			if (Event.current.type == EventType.MouseUp)
			{
				glo.cathNavDragF = false;
				glo.cameraOff = false;
			}
		}
	}
}
