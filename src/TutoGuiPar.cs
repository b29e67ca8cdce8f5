/*
 * Draws the tutorial's pacing controls with Unity's immediate-mode GUI: an inline editor for a
 * stimulation sequence of up to three stages (S1–S3), each with an interval in ms and a count, a
 * draggable single-pacing window, and a selector that opens a single or dual EPG window. All
 * values are read from and written to the shared Global component, and Pacing recalculates
 * whenever an entry changes. Awake must run first, since it looks up every collaborator by scene
 * path. GUI calls only work inside a GUI pass. While the pointer is over a window, glo.cameraOff
 * is raised so camera drag rotation pauses, and it is cleared on release.
 */
using UnityEngine;
using System;
using Vectrosity;
using System.Collections;

public partial class TutoGuiPar : MonoBehaviour {

	//MATERIALS AND TEXTURES

	//Materials
	public Material orangexM;
	public Material cyanxM;

	//Textures
	public Texture minusIcon;
	public Texture minusIcon_b;
	public Texture plusIcon;
	public Texture plusIcon_b;
	public Texture resetIcon;
	public Texture resetIcon_r;
	public Texture resetIcon_g;
	public Texture closeIcon;
	public Texture closeIcon_b;
	public Texture dotIcon_g;
	public Texture dotIcon_w;
	public Texture dotIcon_r;
	public Texture dotIcon_bl;
	public Texture dotIcon_gr;
	public Texture powerIcon_on;
	public Texture powerIcon_on_y;
	public Texture powerIcon;
	public Texture lockIcon_on;
	public Texture lockIcon;
	public Texture incIcon;
	public Texture decIcon;
	public Texture knobIcon;
	public Texture knobIcon_0;
	public Texture knobIcon_45;
	public Texture knobIcon_90;
	public Texture knobIcon_135;
	public Texture knobIcon_180;
	public Texture knobIcon_m45;
	public Texture knobIcon_m90;
	public Texture knobIcon_m135;
	public Texture onIcon_ye;
	public Texture onIcon_or;
	public Texture batteryIndIcon;
	public Texture batteryIndIcon_low;
	public Texture batteryIndIcon_low_red;
	public Texture lockIndIcon;
	public Texture lockIndIcon_g;
	public Texture rapIcon_on;
	public Texture rapIcon;
	public Texture rapdIcon_on;
	public Texture rapdIcon;
	public Texture dooIcon;
	public Texture dooIcon_on;
	public Texture enterIcon;
	public Texture enterIcon_on;
	public Texture bupIcon;
	public Texture bupIcon_on;
	public Texture bdownIcon;
	public Texture bdownIcon_on;
	public Texture pauseIcon;
	public Texture pauseIcon_on;
	public Texture toggleIcon;
	public Texture toggleIcon_on;
	public Texture kIcon;
	public Texture caIcon;
	public Texture naIcon;

	//MISC
	GameObject scr, scr2;
	Global glo;
	Init ini;
	WWWEcgGui ecgG;
	ClampParams cla;
	Pacing pac;
	Ablation abl;
	Marker mark;
	TutoGuiActions tutoA;
	CameraCtrl camCtrl;
	SimInit simI;
	GUIStyle gstyle;
	GUIContent gcont;
	/// <summary>
	/// Cleared by WaitForKnob once its delay has elapsed; nothing in this file sets it.
	/// </summary>
	bool repeatKnobF;

	/// <summary>
	/// Resolves collaborators by absolute hierarchy path. If an object is missing, Find returns
	/// null and the following GetComponent call throws, so the paths must match the scene.
	/// </summary>
	void Awake() {
		scr = GameObject.Find("/Scr");
		glo = scr.GetComponent<Global>();
		ini = scr.GetComponent<Init>();
		scr2 = GameObject.Find("/Scr2");
		pac = scr2.GetComponent<Pacing>();
		abl = scr2.GetComponent<Ablation>();
		cla = scr2.GetComponent<ClampParams>();
		ecgG = scr2.GetComponent<WWWEcgGui>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
		camCtrl = GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<CameraCtrl>();
		simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();

		// Touch platforms get EPG delays half as long as desktop: 0.5 s and 1.5 s against 1 s and
		// 3 s.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			bDelayEPG = 0.5f;
			bDelayEPGp = 1.5f;
		} else {
			bDelayEPG = 1f;
			bDelayEPGp = 3f;
		}
	}

	/// <summary>
	/// Coroutine that must be started with StartCoroutine. For example, with tt = 0.3 the flag
	/// turns false about 0.3 s later.
	/// </summary>
	IEnumerator WaitForKnob(float tt){
		yield return new WaitForSeconds(tt);
		repeatKnobF = false;
	}

//WINDOWS

	public void PESedit(int i) {
		// Draws the stage editor for pacing slot i. It has a title row with a GO button, then one
		// row per stage holding a toggle, an interval field and a count field. Each value is
		// captured before its widgets run, so an edit can be detected within the same frame.
		string s;
		int parsed;

		// The block is anchored 15 button sizes left of the right edge of the EP area.
		Vector2 tul = new Vector2(glo.sp + glo.resEPX - 15 * glo.bs, 5 * glo.bs + 4 * glo.sp);

		GUI.Label(new Rect(tul.x, tul.y, 7 * glo.bs, glo.bs), glo.guiName[82], "label");
		tul.x += 9 * glo.bs;

		// The GO button shows the "rsqrButton" style while paGO[i] marks the sequence as armed.
		if (glo.paGO[i]) {
			gstyle = "rsqrButton";
		} else {
			gstyle = "rsqButton";
		}
		// GO always recalculates the sequence, but it arms the sequence only when S1 is enabled.
		if (GUI.Button(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), glo.guiName[98], gstyle)) {
			pac.calcTotalPace(i, true);
			if (glo.paS1[i]) {
				glo.paGO[i] = true;
			}
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		// Moves back to the row start before stepping down one row.
		tul.x -= 9 * glo.bs;
		tul.y += glo.bs + glo.sp;

		bool b1 = glo.paS1[i];
		glo.paS1[i] = GUI.Toggle(new Rect(tul.x, tul.y, 1.5f * glo.bs, glo.bs), glo.paS1[i], glo.guiName[229], "toggle");
		tul.x += 2 * glo.bs + glo.sp;

		string s1 = glo.guiName[232] + " ms";
		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s1, "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int1 = glo.paCIs1[i];
		s = glo.paCIs1[i].ToString();
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 4, "textfield");
		// TryParse fails on empty or non-numeric text, which leaves the stored value unchanged.
		// The field therefore shows the old number again on the next frame.
		if (int.TryParse(s, out parsed)) {
			glo.paCIs1[i] = parsed;
		}
		// Clamping runs every frame, before the change check. If paCImin were 200, typing 150
		// would store 200. Had the value already been 200, no change would register.
		if (glo.paCIs1[i] < glo.paCImin) {
			glo.paCIs1[i] = glo.paCImin;
		}
		if (glo.paCIs1[i] > glo.paCImax) {
			glo.paCIs1[i] = glo.paCImax;
		}
		tul.x += 2 * glo.bs + glo.sp;

		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), glo.guiName[233], "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int2 = glo.paNOBs1[i];
		s = glo.paNOBs1[i].ToString();
		// Counts are limited to 3 characters, while intervals allow 4.
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 3, "textfield");
		if (int.TryParse(s, out parsed)) {
			glo.paNOBs1[i] = parsed;
		}
		if (glo.paNOBs1[i] < glo.paNOBmin) {
			glo.paNOBs1[i] = glo.paNOBmin;
		}
		if (glo.paNOBs1[i] > glo.paNOBmax) {
			glo.paNOBs1[i] = glo.paNOBmax;
		}
		// Any change to S1 disarms the sequence, so GO must be pressed again before it runs.
		if (b1 != glo.paS1[i] || int1 != glo.paCIs1[i] || int2 != glo.paNOBs1[i]) {
			pac.calcTotalPace(i, true);
			glo.paGO[i] = false;
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		tul.y += glo.bs + glo.sp;
		// Each row advances x by 2·bs+sp four times, so subtracting 8·bs+4·sp returns to the
		// toggle column.
		tul.x -= 8 * glo.bs + 4 * glo.sp;

		bool b2 = glo.paS2[i];
		glo.paS2[i] = GUI.Toggle(new Rect(tul.x, tul.y, 1.5f * glo.bs, glo.bs), glo.paS2[i], glo.guiName[230], "toggle");

		//S1 is start condition for S2
		if (glo.paS2[i] == true && glo.paS1[i] == false) {
			// Because this reset happens before the change check, clicking S2 while S1 is off
			// turns it on and straight back off, and nothing registers as changed.
			glo.paS2[i] = false;
		}
			
		tul.x += 2 * glo.bs + glo.sp;

		s1 = glo.guiName[232] + " ms";
		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s1, "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int3 = glo.paCIs2[i];
		s = glo.paCIs2[i].ToString();
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 4, "textfield");
		if (int.TryParse(s, out parsed)) {
			glo.paCIs2[i] = parsed;
		}
		if (glo.paCIs2[i] < glo.paCImin) {
			glo.paCIs2[i] = glo.paCImin;
		}
		if (glo.paCIs2[i] > glo.paCImax) {
			glo.paCIs2[i] = glo.paCImax;
		}
		tul.x += 2 * glo.bs + glo.sp;

		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), glo.guiName[233], "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int4 = glo.paNOBs2[i];
		s = glo.paNOBs2[i].ToString();
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 3, "textfield");
		if (int.TryParse(s, out parsed)) {
			glo.paNOBs2[i] = parsed;
		}
		if (glo.paNOBs2[i] < glo.paNOBmin) {
			glo.paNOBs2[i] = glo.paNOBmin;
		}
		if (glo.paNOBs2[i] > glo.paNOBmax) {
			glo.paNOBs2[i] = glo.paNOBmax;
		}
		if (b2 != glo.paS2[i] || int3 != glo.paCIs2[i] || int4 != glo.paNOBs2[i]) {
			pac.calcTotalPace(i, true);
			glo.paGO[i] = false;
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		tul.y += glo.bs + glo.sp;
		tul.x -= 8 * glo.bs + 4 * glo.sp;

		bool b3 = glo.paS3[i];
		glo.paS3[i] = GUI.Toggle(new Rect(tul.x, tul.y, 1.5f * glo.bs, glo.bs), glo.paS3[i], glo.guiName[231], "toggle");

		//S2 is start condition for S3
		if (glo.paS3[i] == true && glo.paS2[i] == false) {
			glo.paS3[i] = false;
		}
			
		tul.x += 2 * glo.bs + glo.sp;

		s1 = glo.guiName[232] + " ms";
		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s1, "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int5 = glo.paCIs3[i];
		s = glo.paCIs3[i].ToString();
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 4, "textfield");
		if (int.TryParse(s, out parsed)) {
			glo.paCIs3[i] = parsed;
		}
		if (glo.paCIs3[i] < glo.paCImin) {
			glo.paCIs3[i] = glo.paCImin;
		}
		if (glo.paCIs3[i] > glo.paCImax) {
			glo.paCIs3[i] = glo.paCImax;
		}
		tul.x += 2 * glo.bs + glo.sp;

		GUI.Label(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), glo.guiName[233], "label");
		tul.x += 2 * glo.bs + glo.sp;


		int int6 = glo.paNOBs3[i];
		s = glo.paNOBs3[i].ToString();
		s = GUI.TextField(new Rect(tul.x, tul.y, 2 * glo.bs, glo.bs), s, 3, "textfield");
		if (int.TryParse(s, out parsed)) {
			glo.paNOBs3[i] = parsed;
		}
		if (glo.paNOBs3[i] < glo.paNOBmin) {
			glo.paNOBs3[i] = glo.paNOBmin;
		}
		if (glo.paNOBs3[i] > glo.paNOBmax) {
			glo.paNOBs3[i] = glo.paNOBmax;
		}
		if (b3 != glo.paS3[i] || int5 != glo.paCIs3[i] || int6 != glo.paNOBs3[i]) {
			pac.calcTotalPace(i, true);
			glo.paGO[i] = false;
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		tul.y += glo.bs + glo.sp;
		tul.x -= 8 * glo.bs + 4 * glo.sp;

		// Footer text spanning the width of the block.
		GUI.Label(new Rect(tul.x, tul.y, 12 * glo.bs, glo.bs), glo.guiName[83], "label");

	}


	//single pacing window
	public void PESu() {
		// Window id 14. GUI.Window returns the rectangle as dragged, and it is stored back so the
		// position persists across frames.
		glo.paPESuRect = GUI.Window(14, glo.paPESuRect, PESuWF, "", "window");

		//suppress drag rotation
		if (glo.paPESuRectG.Contains(Input.mousePosition)) {
			glo.paPESuDragF = true;
			glo.cameraOff = true;
		} else {
			// The flags are cleared only on a mouse-up outside the window. While the pointer stays
			// inside they remain set on every call.
			if(Event.current.type == EventType.MouseUp) {
				glo.paPESuDragF = false;
				glo.cameraOff = false;
			}
		}
	}
	//
	public void PESuWF(int id) {
		int ptn = 6;		//pacing tag nr of electrode 0 [RA], electrode ELSpu[1] = LA
		Vector2 pos;

		//background box
		GUI.Box(new Rect(0, 0, glo.paPESuRect.width, glo.paPESuRect.height), "", "tpwBox");

		//close window
		gcont = new GUIContent(closeIcon, glo.toolTipName[68]);
		// Closing the window ends temporary single pacing, hides the iliac, jugular and subclavian
		// vessels, and returns the camera to the AP view.
		if (GUI.Button(new Rect(glo.paPESuRect.width - 2 * glo.bs, (0.25f) * glo.bs, glo.bs, glo.bs), gcont, "rsqButton")) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			glo.paPESu = false;
			pac.closeTemporarySinglePacing();
			
			glo.hideIliac = true;
			glo.hideJugular = true;
			glo.hideSubclavian = true;
			camCtrl.setAPview(true);
		}

		pos = new Vector2(glo.paPESuRect.width / 2, (1.5f) * glo.bs);

		//pace and sense labels
		GUI.Label(new Rect(pos.x - 4.5f * glo.bs, pos.y, 4 * glo.bs, glo.bs), glo.guiName[236], "largewLabel");
		// The indicators turn red while an atrial or ventricular pace spike flag is set (or a
		// sense flag, for the second one). The buttons serve only as lamps, and their clicks are
		// ignored.
		if (glo.paSpikeApF || glo.paSpikeVpF) {
			gcont = new GUIContent(dotIcon_r);
		} else {
			gcont = new GUIContent(dotIcon_g);
		}
		GUI.Button(new Rect(pos.x - 2 * glo.bs, pos.y, glo.bs, glo.bs), gcont, "rsqButton");
		GUI.Label(new Rect(pos.x, pos.y, 4 * glo.bs, glo.bs), glo.guiName[235], "largewLabel");
		if (glo.paSpikeAsF || glo.paSpikeVsF) {
			gcont = new GUIContent(dotIcon_r);
		} else {
			gcont = new GUIContent(dotIcon_g);
		}
		GUI.Button(new Rect(pos.x + 3 * glo.bs, pos.y, glo.bs, glo.bs), gcont, "rsqButton");

		// The control column starts 3 button sizes left of center. Each block below is 2.5·bs+sp
		// tall.
		pos = new Vector2(glo.paPESuRect.width / 2 - 3 * glo.bs, 3 * glo.bs);

		//Rate
		PARate(ptn, -1, -1, -1, pos, true);	//skip polarity
		pos.y += 2.5f * glo.bs + glo.sp;

		//Volt
		PAVolt(ptn, -1, -1, -1, pos, true);	//skip polarity
		pos.y += 2.5f * glo.bs + glo.sp;

		//Sense
		PASense(ptn, -1, -1, -1, pos, true); //skip polarity
		pos.y += 2.5f * glo.bs + glo.sp;

		//Mode
		PAMode(ptn, -1, -1, -1, pos, true);	//skip polarity

		//Pace
		pos = new Vector2(glo.bs, glo.paPESuRect.height - 2.5f * glo.bs);
		// The pace control is anchored to the bottom-left corner of the window.
		PAPaceU(ptn, -1, -1, -1, pos); //skip polarity

		// DragWindow without arguments makes the whole window a drag handle. It is called after
		// the controls so that they receive clicks first.
		GUI.DragWindow();

		//limit window bounds
		if (glo.paPESuRect.x < -glo.paPESuRect.width / 2) {
			glo.paPESuRect.x = -glo.paPESuRect.width / 2;
		}

		if (glo.paPESuRect.y < - glo.paPESuRect.height / 2) {
			glo.paPESuRect.y = - glo.paPESuRect.height / 2;
		}

		if (glo.paPESuRect.x > glo.resX - glo.paPESuRect.width / 2) {
			glo.paPESuRect.x = glo.resX - glo.paPESuRect.width / 2;
		}
		if (glo.paPESuRect.y > glo.resY - glo.paPESuRect.height / 2) {
			glo.paPESuRect.y = glo.resY - glo.paPESuRect.height / 2;
		}
		// Converts the GUI rectangle, which has a top-left origin, into screen space with a
		// bottom-left origin, matching Input.mousePosition and touch positions. For example, with
		// resY=768, y=100 and height=300, the screen y is 368.
		glo.paPESuRectG = new Rect(glo.paPESuRect.x, glo.resY - glo.paPESuRect.y - glo.paPESuRect.height, 
			glo.paPESuRect.width, glo.paPESuRect.height);
	}

	/// <summary>
	/// Both EPG variants share window id 18, and single takes precedence if both flags are set. If
	/// neither is set, no window is drawn, yet the drag check below still tests the last stored
	/// rectangle.
	/// </summary>
	public void PESepg() {
		//select single or dual EPG
		if (glo.epgSingleF) {
			glo.paPESepgRect = GUI.Window(18, glo.paPESepgRect, PESepgSingleWF, "", "window");
		} else if (glo.epgDualF) {
			glo.paPESepgRect = GUI.Window(18, glo.paPESepgRect, PESepgDualWF, "", "window");
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			//suppress drag rotation
			if (Input.touchCount == 1) {
				if (glo.paPESepgRectG.Contains(Input.GetTouch(0).position)) {
					glo.paPESepgDragF = true;
					glo.cameraOff = true;

				} else if (Input.GetTouch(0).phase == TouchPhase.Ended && glo.paPESepgDragF == true) {
					glo.paPESepgDragF = false;
					glo.cameraOff = false;

					if (glo.setCamF) {
						tutoA.layout(true, false);
					}
				}
			}

		} else {

			//suppress drag rotation
			if (glo.paPESepgRectG.Contains(Input.mousePosition)) {
				glo.paPESepgDragF = true;
				glo.cameraOff = true;

			} else if(Event.current.type == EventType.MouseUp && glo.paPESepgDragF == true) {
				glo.paPESepgDragF = false;
				glo.cameraOff = false;

				if (glo.setCamF) {
					tutoA.layout(true, false);
				}
			}
		}
	}

}
