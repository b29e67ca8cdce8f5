/*
 * Draws draggable IMGUI windows: a graph window that reports a delay and a percentage value, a
 * window of mutually exclusive vector choices, a window of delay settings for those choices, and
 * the host for window 7. Each window follows one pattern: a ...GUI method calls GUI.Window with
 * its ...WF callback, then tests the pointer against a y-flipped copy of the window rectangle to
 * set a drag flag and cameraOff. Each callback draws its controls, allows dragging, clamps the
 * window to the screen and rebuilds that flipped rectangle for the next test. Choosing a vector
 * stores a code in paQvectIdd. qVectorID turns that code into paQvectId and elVF and calls
 * pac.actionQVect, and the delay window reads the same code to decide whether to show one delay or
 * two.
 */
using System;

using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour
{
	//Graph Window #13 *************************************************************************************************
	public void graphGUI()
	{
		// The window's contents come from graphWF, and the returned rectangle carries any drag
		// made inside it.
		glo.graphRect = GUI.Window(13, glo.graphRect, graphWF, "", "window");
		// graphRectG is graphRect with y flipped to match Input.mousePosition's bottom-left
		// origin. It is rebuilt at the end of graphWF, so this test uses the position from the
		// latest graphWF call.
		if (glo.graphRectG.Contains(Input.mousePosition))
		{
			glo.graphDragF = true;
			glo.cameraOff = true;
		}
		else
		{
			// The flags are cleared only by a mouse-up outside the window, so a drag that carries
			// the pointer past the edge keeps them set until the button is released.
			if (Event.current.type == (EventType.MouseUp))
			{
				glo.graphDragF = false;
				glo.cameraOff = false;
			}
		}
	}

	public void graphWF(int id)
	{
		GUI.Box(new Rect(0, 0, glo.graphRect.width, glo.graphRect.height), "", "sjmg1Box");
		GUI.Box(new Rect(0, 0, glo.graphRect.width, glo.bs), "", "sjmg3Box");
		string str = glo.guiName[213];
		GUI.Label(new Rect(0.5f * glo.bs, 0 * glo.bs, 9 * glo.bs, glo.bs), str, "sjmbLabel");
		//
		gcont = new GUIContent(closeIcon, glo.toolTipName[68]);

		// Closing clears the drag and camera flags here too. The pointer is still over the window
		// at that moment, so graphGUI's clearing branch would not be reached.
		if (GUI.Button(new Rect(glo.graphRect.width - glo.bs, 0 * glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
		{
			glo.graphF = false;
			glo.graphDragF = false;
			glo.cameraOff = false;
			tutoA.actionGraph();
			if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
		}

		// A zero delay shows guiName[186] in place of a number. Any other value is shown with its
		// unit, e.g. 120 becomes "= 120 ms".
		if (glo.slDelay == 0)
			str = glo.guiName[183] + " " + glo.guiName[186];
		else
			str = glo.guiName[183] + " = " + glo.slDelay.ToString() + " ms";
		gcont = new GUIContent(str, glo.toolTipName[105]);
		GUI.Label(new Rect(0.5f * glo.bs, 2 * glo.bs, 9 * glo.bs, glo.bs), gcont, "sjmwLabel");
		//
		if (glo.conF && glo.lvefF)
		{
			// A number is shown only when conF and lvefF are both set and the magnitude exceeds
			// 10. It is rounded to one decimal: 55.37 → RoundToInt(553.7) = 554 → 55.4%. Values
			// from -10 to 10 fall back to guiName[186], and unset flags fall back to guiName[224].
			if (Mathf.Abs(glo.lvef) > 10)
				str = glo.guiName[184] + " = " + (Mathf.RoundToInt(glo.lvef * 10) / 10.0f).ToString() + "%";
			else
				str = glo.guiName[184] + " " + glo.guiName[186];
		}
		else
			str = glo.guiName[184] + " = " + glo.guiName[224];
		gcont = new GUIContent(str, glo.toolTipName[106]);
		GUI.Label(new Rect(0.5f * glo.bs, 3 * glo.bs + 2 * glo.sp, 9 * glo.bs, glo.bs), gcont, "sjmwLabel");
		//
		GUI.DragWindow();
		// The clamp keeps at least half the width on screen and the top edge in view. With width
		// 400 and resX 1920, x stays within -200..1720, and y stays within 0..resY - height/2.
		if (glo.graphRect.x < -glo.graphRect.width / 2) glo.graphRect.x = -glo.graphRect.width / 2;
		if (glo.graphRect.y < 0) glo.graphRect.y = 0;
		if (glo.graphRect.x > glo.resX - glo.graphRect.width / 2) glo.graphRect.x = glo.resX - glo.graphRect.width / 2;
		if (glo.graphRect.y > glo.resY - glo.graphRect.height / 2) glo.graphRect.y = glo.resY - glo.graphRect.height / 2;
		// This is rebuilt after clamping so graphGUI tests the final position. With resY 1080, y
		// 100 and height 300, the bottom edge lands at 680 in mouse coordinates, and the rectangle
		// covers 680..980.
		glo.graphRectG = new Rect(glo.graphRect.x, glo.resY - glo.graphRect.y - glo.graphRect.height, glo.graphRect.width, glo.graphRect.height);
	}

	//Automatic virtual pacing vector Window #5 ************************************************************************
	public void mppVectorGUI()
	{
		glo.mppVectorRect = GUI.Window(5, glo.mppVectorRect, mppVectorWF, "", "window");
		// Same pointer handling as graphGUI, with this window's own drag flag but the cameraOff
		// flag shared with the other windows.
		if (glo.mppVectorRectG.Contains(Input.mousePosition))
		{
			glo.mppVectorDragF = true;
			glo.cameraOff = true;
		}
		else
		{
			if (Event.current.type == (EventType.MouseUp))
			{
				glo.mppVectorDragF = false;
				glo.cameraOff = false;
			}
		}
	}

	/// <summary>
	/// Seven toggles act as radio buttons over mppVF. Any change, including a click on the one
	/// already on, clears the first mppVN flags and sets the clicked one again, so only that entry
	/// stays selected. Each click also reruns qVectorID.
	/// </summary>
	public void mppVectorWF(int id)
	{
		GUI.Box(new Rect(0, 0, glo.mppVectorRect.width, glo.mppVectorRect.height), "", "sjmg1Box");
		GUI.Box(new Rect(0, 0, glo.mppVectorRect.width, glo.bs), "", "sjmg3Box");
		//
		if (GUI.Button(new Rect(glo.mppVectorRect.width - glo.bs, 0 * glo.bs, glo.bs, glo.bs), new GUIContent(closeIcon), "rsqButton"))
		{
			glo.mppVectorF = false;
			glo.mppVectorDragF = false;
			glo.cameraOff = false;
			if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
		}
		//
		string str = glo.guiName[199];
		GUI.Label(new Rect(0.5f * glo.bs, 0 * glo.bs, 11 * glo.bs, glo.bs), str, "sjmbLabel");
		//
		str = glo.guiName[194];
		GUI.Label(new Rect(0.5f * glo.bs, 1 * glo.bs + 2 * glo.sp, 11 * glo.bs, glo.bs), str, "sjmwbLabel");
		// This two-pixel-high box serves as a divider line under the heading.
		GUI.Box(new Rect(0.5f * glo.bs, 2 * glo.bs + 2 * glo.sp, 11 * glo.bs, 2), "", "sjmg3Box");
		str = glo.guiName[190];
		GUI.Label(new Rect(0.5f * glo.bs, 2 * glo.bs + 4 * glo.sp, 11 * glo.bs, glo.bs), str, "sjmwbLabel");
		//
		str = glo.guiName[112] + " - " + glo.guiName[122];
		// bb holds the state before drawing. GUI.Toggle returns the new state, so a difference
		// means this toggle was clicked in this pass.
		bool bb = glo.mppVF[0];
		glo.mppVF[0] = GUI.Toggle(new Rect(0.5f * glo.bs, 3 * glo.bs + 5 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[0], str, "lorritraButton1");
		if (glo.mppVF[0] != bb)
		{
			// mppVN must not exceed the length of mppVF, or this loop indexes past the array.
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[0] = true;
			//
			glo.paQvectIdd = 0;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[109] + " - " + glo.guiName[122];
		bb = glo.mppVF[1];
		glo.mppVF[1] = GUI.Toggle(new Rect(0.5f * glo.bs, 4 * glo.bs + 6 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[1], str, "lorritraButton1");
		if (glo.mppVF[1] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[1] = true;
			//
			glo.paQvectIdd = 1;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[191];
		GUI.Label(new Rect(0.5f * glo.bs, 5 * glo.bs + 8 * glo.sp, 11 * glo.bs, glo.bs), str, "sjmwbLabel");
		//
		str = glo.guiName[111] + " - " + glo.guiName[122] + " + " + glo.guiName[109] + " - " + glo.guiName[122];
		// Toggle slots and choice codes differ here: mppVF[3] selects code 2, and mppVF[2] below
		// selects code 3. A toggle index therefore cannot be used in place of paQvectIdd.
		bb = glo.mppVF[3];
		glo.mppVF[3] = GUI.Toggle(new Rect(0.5f * glo.bs, 6 * glo.bs + 9 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[3], str, "lorritraButton1");
		if (glo.mppVF[3] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[3] = true;
			//
			glo.paQvectIdd = 2;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[112] + " - " + glo.guiName[122] + " + " + glo.guiName[109] + " - " + glo.guiName[122];
		bb = glo.mppVF[2];
		glo.mppVF[2] = GUI.Toggle(new Rect(0.5f * glo.bs, 7 * glo.bs + 10 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[2], str, "lorritraButton1");
		if (glo.mppVF[2] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[2] = true;
			//
			glo.paQvectIdd = 3;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[192];
		GUI.Label(new Rect(0.5f * glo.bs, 8 * glo.bs + 12 * glo.sp, 11 * glo.bs, glo.bs), str, "sjmwbLabel");
		//
		str = glo.guiName[109] + " - " + glo.guiName[122] + " + " + glo.guiName[110] + " - " + glo.guiName[122];
		// Likewise mppVF[5] selects code 5 and mppVF[4] selects code 4, with mppVF[5] drawn first.
		bb = glo.mppVF[5];
		glo.mppVF[5] = GUI.Toggle(new Rect(0.5f * glo.bs, 9 * glo.bs + 13 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[5], str, "lorritraButton1");
		if (glo.mppVF[5] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[5] = true;
			//
			glo.paQvectIdd = 5;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[109] + " - " + glo.guiName[122] + " + " + glo.guiName[111] + " - " + glo.guiName[122];
		bb = glo.mppVF[4];
		glo.mppVF[4] = GUI.Toggle(new Rect(0.5f * glo.bs, 10 * glo.bs + 14 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[4], str, "lorritraButton1");
		if (glo.mppVF[4] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[4] = true;
			//
			glo.paQvectIdd = 4;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		str = glo.guiName[110] + " - " + glo.guiName[122] + " / " + glo.guiName[111] + " - " + glo.guiName[122];
		bb = glo.mppVF[6];
		glo.mppVF[6] = GUI.Toggle(new Rect(0.5f * glo.bs, 11 * glo.bs + 15 * glo.sp, 11 * glo.bs, glo.bs), glo.mppVF[6], str, "lorritraButton1");
		if (glo.mppVF[6] != bb)
		{
			for (int ii = 0; ii < glo.mppVN; ii++) glo.mppVF[ii] = false;
			glo.mppVF[6] = true;
			//
			glo.paQvectIdd = 6;
			qVectorID();
			//
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		//
		GUI.DragWindow();
		// Same clamp as in graphWF. It runs before mppVectorRectG is rebuilt, so mppVectorGUI's
		// next pointer test sees the clamped position.
		if (glo.mppVectorRect.x < -glo.mppVectorRect.width / 2) glo.mppVectorRect.x = -glo.mppVectorRect.width / 2;
		if (glo.mppVectorRect.y < 0) glo.mppVectorRect.y = 0;
		if (glo.mppVectorRect.x > glo.resX - glo.mppVectorRect.width / 2) glo.mppVectorRect.x = glo.resX - glo.mppVectorRect.width / 2;
		if (glo.mppVectorRect.y > glo.resY - glo.mppVectorRect.height / 2) glo.mppVectorRect.y = glo.resY - glo.mppVectorRect.height / 2;
		glo.mppVectorRectG = new Rect(glo.mppVectorRect.x, glo.resY - glo.mppVectorRect.y - glo.mppVectorRect.height, glo.mppVectorRect.width, glo.mppVectorRect.height);
	}

	/// <summary>
	/// Maps the choice code in paQvectIdd to paQvectId and elVF, then applies the result through
	/// pac.actionQVect with paFFmpp. Codes 2 and 4 both give paQvectId 6 and differ only in elVF. A
	/// code outside 0..6 leaves both fields unchanged but still makes the call.
	/// </summary>
	void qVectorID()
	{
		switch (glo.paQvectIdd)
		{
			case 0: glo.paQvectId = 0; glo.elVF = false; break;
			case 1: glo.paQvectId = 9; glo.elVF = false; break;
			case 2: glo.paQvectId = 6; glo.elVF = false; break;
			case 3: glo.paQvectId = 3; glo.elVF = false; break;
			case 4: glo.paQvectId = 6; glo.elVF = true; break;
			case 5: glo.paQvectId = 8; glo.elVF = true; break;
			case 6: glo.paQvectId = 5; glo.elVF = true; break;
		}
		pac.actionQVect(glo.paFFmpp, false);
	}

	//Second Intermediate Beat Delay for the Automatic virtual pacing vector Window #6 *************************************
	public void mppDelayGUI()
	{
		// Same pointer handling as the other windows, using the mppDelay fields.
		glo.mppDelayRect = GUI.Window(6, glo.mppDelayRect, mppDelayWF, "", "window");
		if (glo.mppDelayRectG.Contains(Input.mousePosition))
		{
			glo.mppDelayDragF = true;
			glo.cameraOff = true;
		}
		else
		{
			if (Event.current.type == (EventType.MouseUp))
			{
				glo.mppDelayDragF = false;
				glo.cameraOff = false;
			}
		}
	}

	/// <summary>
	/// Shows one delay stepper when paQvectIdd is 0 or 1, and two when it is 2 or higher. The
	/// layout therefore follows the last choice made in the vector window.
	/// </summary>
	public void mppDelayWF(int id)
	{
		GUI.Box(new Rect(0, 0, glo.mppDelayRect.width, glo.mppDelayRect.height), "", "sjmg1Box");
		GUI.Box(new Rect(0, 0, glo.mppDelayRect.width, glo.bs), "", "sjmg3Box");
		//
		if (GUI.Button(new Rect(glo.mppDelayRect.width - glo.bs, 0 * glo.bs, glo.bs, glo.bs), new GUIContent(closeIcon), "rsqButton"))
		{
			// Closing also clears both LV toggles, so neither remains selected after the window
			// closes.
			glo.mppDelayF = false;
			glo.mppDelayDragF = false;
			glo.cameraOff = false;
			glo.LV1DF = false;
			glo.LV2DF = false;
			if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
		}

		string str = glo.guiName[199];
		GUI.Label(new Rect(0.5f * glo.bs, 0 * glo.bs, 13 * glo.bs, glo.bs), str, "sjmbLabel");
		//
		str = glo.guiName[195];
		GUI.Label(new Rect(0.5f * glo.bs, 1 * glo.bs + 2 * glo.sp, 13 * glo.bs, glo.bs), str, "sjmwbLabel");
		GUI.Box(new Rect(0.5f * glo.bs, 2 * glo.bs + 2 * glo.sp, 13 * glo.bs, 2), "", "sjmg3Box");
		//
		if (glo.paQvectIdd < 2)
			str = glo.guiName[227];
		else
			str = glo.guiName[185];
		GUI.Button(new Rect(4f * glo.bs, 2 * glo.bs + 4 * glo.sp, 6f * glo.bs, glo.bs), str, "lorritraButton1");
		str = glo.guiName[203];
		GUI.Label(new Rect(1.5f * glo.bs, 3 * glo.bs + 6 * glo.sp, 1.5f * glo.bs, glo.bs), str, "sjmwbLabel");
		// The middle column heading appears only when a second delay exists.
		if (glo.paQvectIdd > 1)
		{
			str = glo.guiName[204];
			GUI.Label(new Rect(6.5f * glo.bs, 3 * glo.bs + 6 * glo.sp, 1.5f * glo.bs, glo.bs), str, "sjmwbLabel");
		}
		str = glo.guiName[205];
		GUI.Label(new Rect(11.5f * glo.bs, 3 * glo.bs + 6 * glo.sp, 1.5f * glo.bs, glo.bs), str, "sjmwbLabel");
		// Codes 2 and 3 swap the label pairs: the first toggle shows pair 2 and the second shows
		// pair 1. Every other code puts pair 1 first, so the two toggles never show the same pair.
		if (glo.paQvectIdd == 2 || glo.paQvectIdd == 3)
			str = glo.paQcatLabel2 + " - " + glo.paQanoLabel2;
		else
			str = glo.paQcatLabel1 + " - " + glo.paQanoLabel1;
		bool bb = glo.LV1DF;
		glo.LV1DF = GUI.Toggle(new Rect(0.5f * glo.bs, 4 * glo.bs + 6 * glo.sp, 4 * glo.bs, 2 * glo.bs), glo.LV1DF, str, "lorritraButton1");
		// LV1DF and LV2DF form a radio pair: a click on either sets it and clears the other.
		// Clicking the one already on leaves it on.
		if (glo.LV1DF != bb)
		{
			glo.LV1DF = true;
			glo.LV2DF = false;
			if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
		}
		// The second toggle exists only for codes above 1. With codes 0 and 1, LV2DF can be
		// cleared by a click on the first toggle but never set here.
		if (glo.paQvectIdd > 1)
		{
			if (glo.paQvectIdd == 2 || glo.paQvectIdd == 3)
				str = glo.paQcatLabel1 + " - " + glo.paQanoLabel1;
			else
				str = glo.paQcatLabel2 + " - " + glo.paQanoLabel2;
			bb = glo.LV2DF;
			glo.LV2DF = GUI.Toggle(new Rect(5f * glo.bs, 4 * glo.bs + 6 * glo.sp, 4 * glo.bs, 2 * glo.bs), glo.LV2DF, str, "lorritraButton1");
			if (glo.LV2DF != bb)
			{
				glo.LV2DF = true;
				glo.LV1DF = false;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		str = glo.guiName[208];
		GUI.Button(new Rect(9.5f * glo.bs, 4 * glo.bs + 6 * glo.sp, 4 * glo.bs, 2 * glo.bs), str, "lorritraButton1");

		if (glo.paQvectIdd > 1)
		{
			str = glo.guiName[206] + " ms";
			GUI.Label(new Rect(3f * glo.bs, 6 * glo.bs + 7 * glo.sp, 4 * glo.bs, glo.bs), str, "sjmwbLabel");
			str = glo.guiName[207] + " ms";
			GUI.Label(new Rect(8f * glo.bs, 6 * glo.bs + 7 * glo.sp, 4 * glo.bs, glo.bs), str, "sjmwbLabel");
		}
		else
		{
			str = glo.guiName[228] + " ms";
			GUI.Label(new Rect(5f * glo.bs, 6 * glo.bs + 7 * glo.sp, 4 * glo.bs, glo.bs), str, "sjmwbLabel");
		}
		if (glo.paQvectIdd > 1)
		{
			gcont = new GUIContent(minusIcon);
			if (GUI.Button(new Rect(2.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				// Each stepper moves its delay by 5 and clamps it to its own Min/Max. For example,
				// paceDelay1 at 12 with paceDelay1Min 10 drops to 7 and is raised back to 10.
				glo.paceDelay1 -= 5;
				if (glo.paceDelay1 < glo.paceDelay1Min)
					glo.paceDelay1 = glo.paceDelay1Min;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
			GUI.Label(new Rect(3.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, 2 * glo.bs, glo.bs), glo.paceDelay1.ToString(), "sjmwcLabel");
			gcont = new GUIContent(plusIcon);
			if (GUI.Button(new Rect(5.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				glo.paceDelay1 += 5;
				if (glo.paceDelay1 > glo.paceDelay1Max)
					glo.paceDelay1 = glo.paceDelay1Max;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}

			gcont = new GUIContent(minusIcon);
			if (GUI.Button(new Rect(7.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				// paceDelay2 has its own limits, independent of paceDelay1's.
				glo.paceDelay2 -= 5;
				if (glo.paceDelay2 < glo.paceDelay2Min)
					glo.paceDelay2 = glo.paceDelay2Min;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
			GUI.Label(new Rect(8.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, 2 * glo.bs, glo.bs), glo.paceDelay2.ToString(), "sjmwcLabel");
			gcont = new GUIContent(plusIcon);
			if (GUI.Button(new Rect(10.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				glo.paceDelay2 += 5;
				if (glo.paceDelay2 > glo.paceDelay2Max)
					glo.paceDelay2 = glo.paceDelay2Max;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			// With a single delay, only paceDelay1 is shown, centred. paceDelay2 keeps whatever
			// value it had.
			gcont = new GUIContent(minusIcon);
			if (GUI.Button(new Rect(4.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				glo.paceDelay1 -= 5;
				if (glo.paceDelay1 < glo.paceDelay1Min)
					glo.paceDelay1 = glo.paceDelay1Min;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
			GUI.Label(new Rect(5.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, 2 * glo.bs, glo.bs), glo.paceDelay1.ToString(), "wcLabel");
			gcont = new GUIContent(plusIcon);
			if (GUI.Button(new Rect(7.5f * glo.bs, 7 * glo.bs + 7 * glo.sp, glo.bs, glo.bs), gcont, "rsqButton"))
			{
				glo.paceDelay1 += 5;
				if (glo.paceDelay1 > glo.paceDelay1Max)
					glo.paceDelay1 = glo.paceDelay1Max;
				if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
			}
		}


		//
		GUI.DragWindow();
		// Same clamp and y-flip as in graphWF, applied to mppDelayRect for mppDelayGUI's next
		// pointer test.
		if (glo.mppDelayRect.x < -glo.mppDelayRect.width / 2) glo.mppDelayRect.x = -glo.mppDelayRect.width / 2;
		if (glo.mppDelayRect.y < 0) glo.mppDelayRect.y = 0;
		if (glo.mppDelayRect.x > glo.resX - glo.mppDelayRect.width / 2) glo.mppDelayRect.x = glo.resX - glo.mppDelayRect.width / 2;
		if (glo.mppDelayRect.y > glo.resY - glo.mppDelayRect.height / 2) glo.mppDelayRect.y = glo.resY - glo.mppDelayRect.height / 2;
		glo.mppDelayRectG = new Rect(glo.mppDelayRect.x, glo.resY - glo.mppDelayRect.y - glo.mppDelayRect.height, glo.mppDelayRect.width, glo.mppDelayRect.height);
	}

	//Start Script for the Automatic virtual pacing vector Window #7 ************************************************************
	private void mppRVLeadGUI()
	{
		// Hosts window 7 with the same pointer test as the other windows, using the mppRVLead drag
		// flag and the shared cameraOff.
		glo.mppRVLeadRect = GUI.Window(7, glo.mppRVLeadRect, mppRVLeadWF, "", "window");
		if (glo.mppRVLeadRectG.Contains(Input.mousePosition))
		{
			glo.mppRVLeadDragF = true;
			glo.cameraOff = true;
		}
		else
		{
			if (Event.current.type == (EventType.MouseUp))
			{
				glo.mppRVLeadDragF = false;
				glo.cameraOff = false;
			}
		}
	}
}
