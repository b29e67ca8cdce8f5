/*
 * Shows an editable curve panel. Seven control points are sampled from one of five LoadAP arrays,
 * chosen by glo.APCurveId, and splined into a thick line drawn over a thin reference line built
 * the same way from lAP.ap0, inside a frame rectangle with a horizontal threshold line. The
 * panel's buttons and other scripts set one-shot flags on Global, and LateUpdate consumes them to
 * show, reset, apply, hide or export, then redraws the active lines each frame. OnGUI turns
 * left-mouse down, drag and up into picking, moving and dropping an interior control point.
 * Applying resamples the edited line back into the selected LoadAP array as heights normalised by
 * glo.apSizeY.
 */
using Vectrosity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AP : MonoBehaviour
{
	private GameObject	cam;
	private Global		glo;
	private Marker		mark;
	private LoadAP		lAP;

	/// <summary>
	/// Number of spline control points. setAPCurve fills indices 0 to 6, and only 1 to 5 can be
	/// picked and dragged, so 0 and 6 stay fixed ends.
	/// </summary>
	private int			apSplinePointsN = 7;

	/// <summary>
	/// Vertex count of both splined lines, taken from lAP.apN so that vertex j of apCurve lines up
	/// with sample j of the LoadAP arrays in applyAPCurve.
	/// </summary>
	private int			apCurvePointsN;
	private Vector2[]	apCurvePoints;
	/// <summary>
	/// One colour per segment, hence apCurvePointsN - 1 entries, reapplied by setAPCurveCols every
	/// drawn frame.
	/// </summary>
	private Color32[]	apCurvePointsC;
	private VectorLine	apCurve;
	/// <summary>
	/// Editable control points in screen pixels with the origin at bottom-left, the same space as
	/// Input.mousePosition. Dragging writes here, and drawAPCurve re-splines from them.
	/// </summary>
	private Vector2[]	apSplinePoints;

	private Vector2[]	apCurve0Points;
	private VectorLine	apCurve0;
	/// <summary>
	/// Reference control points, recomputed by each setAPCurve. resetAPCurve copies them back into
	/// apSplinePoints.
	/// </summary>
	private Vector2[]	apSpline0Points;

	/// <summary>
	/// Frame corners, leaving a margin of 2*bs left of and below the plot area and bs right of and
	/// above it.
	/// </summary>
	private Vector2		BL, TR;
	private Vector2[]	rectPoints;
	private VectorLine	rect;

	private Vector2[]	threshLinePoints;
	private VectorLine	threshLine;

	/// <summary>
	/// step is the pixel tolerance applyAPCurve uses to match a curve vertex to a sample's x
	/// position.
	/// </summary>
	private float		lw1, lw2, step;
	private Color		col0 = new Color(0.6f, 0.6f, 0.6f, 1.0f);
	private Color		col1 = new Color(0.3f, 1.0f, 0.3f, 1.0f);
	private Color		col2 = new Color(1.0f, 0.3f, 0.3f, 1.0f);
	private Color		col3 = new Color(1.0f, 1.0f, 0.3f, 1.0f);
	private Color		col4 = new Color(0.6f, 0.6f, 1.0f, 1.0f);
	private GUIStyle	gstyle;



	/// <summary>
	/// Objects are looked up by scene path. A missing one makes Find return null, and the
	/// GetComponent call on it throws.
	/// </summary>
	void Awake()
	{
		glo					= GameObject.Find("/Scr").GetComponent<Global>();
		mark				= GameObject.Find("/Marker").GetComponent<Marker>();
		lAP					= GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
		cam					= GameObject.Find("/MainCamera/CamAt/Camera");
	}
	void Start()
	{
		lw1					= 3.0f;		// line width
		lw2					= 1.0f;
		step				= 1.0f;

		// Runs in Start, after every Awake has set the references. The line arrays are sized here
		// from lAP.apN and are never resized.
		initAPCurve();
	}
	void OnGUI()
	{
		GUI.skin			= glo.epiSkin;
		GUI.depth			= 1;

		if (glo.go && glo.APf && glo.guiF) {
			if (glo.setAPCurveGUI) { setAPCurveGUI(); }

			// Editing is off for productTag 3 and 4 and for any button but the left. carryCP and
			// placeCP act only after a MouseDown has set selectedCPf through pickCP.
			if (!(glo.productTag == 3 || glo.productTag == 4) && Event.current.button == 0) {
				if (Event.current.type == EventType.MouseDown)	pickCP();
				if (Event.current.type == EventType.MouseDrag)	carryCP();
				if (Event.current.type == EventType.MouseUp)	placeCP();
			}
		}
	}
	void LateUpdate()
	{
		if (glo.go) {
			// Each flag is cleared once served. showAPCurve activates the lines one frame later,
			// so an apply requested in the same frame as a first show finds the curve inactive.
			if (glo.showAPCurve)	{ StartCoroutine(showAPCurve(glo.APCurveId)); glo.showAPCurve = false; }
			if (glo.resetAPCurve)	{ resetAPCurve(glo.APCurveId); glo.resetAPCurve = false; }
			if (glo.applyAPCurve)	{ applyAPCurve(glo.APCurveId); glo.applyAPCurve = false; }
			if (glo.hideAPCurve)	{ hideAPCurve(); glo.hideAPCurve = false; }

			if (glo.exportAPCurve)	{ exportAPCurve(); glo.exportAPCurve = false; }

			// Both lines are refreshed every frame while shown, so changes to depoThresh, glo.AR
			// or dragged points appear without a new show request.
			if (threshLine.active)	resetThreshLine();
			if (apCurve.active)		drawAPCurve();
		}
	}



	/// <summary>
	/// Builds the four Vectrosity lines with zeroed placeholder points and leaves them inactive.
	/// Real positions come later from setAPCurve and resetThreshLine.
	/// </summary>
	private void initAPCurve()
	{
		// ___ APS Line ___ //
		apCurvePointsN			= lAP.apN;
		apCurvePoints			= new Vector2[apCurvePointsN];
		for (int i = 0; i < apCurvePointsN; i++)	apCurvePoints[i] = new Vector2(0, 0);

		apCurve					= new VectorLine("AP", new List<Vector2>(apCurvePoints), null, lw1, LineType.Continuous, Joins.Weld);

		apCurvePointsC			= new Color32[apCurvePointsN-1];
		for (int i = 0; i < apCurvePointsN-1; i++)	apCurvePointsC[i] = col1;
		apCurve.SetColors(new List<Color32>(apCurvePointsC));

		apCurve.drawDepth		= 0;
		apCurve.active			= false;

		// ___ Spline ___ //
		apSplinePoints			= new Vector2[apSplinePointsN];
		for (int i = 0; i < apSplinePointsN; i++)	apSplinePoints[i] = new Vector2(0, 0);

		// ___ APS Line 0 ___ //
		apCurve0Points			= new Vector2[apCurvePointsN];
		for (int i = 0; i < apCurvePointsN; i++)	apCurve0Points[i] = new Vector2(0, 0);

		apCurve0				= new VectorLine("AP0", new List<Vector2>(apCurve0Points), null, lw2, LineType.Continuous, Joins.Weld);
		apCurve0.SetColor(col4);

		apCurve0.drawDepth		= 0;
		apCurve0.active			= false;

		// ___ Spline 0 ___ //
		apSpline0Points			= new Vector2[apSplinePointsN];
		for (int i = 0; i < apSplinePointsN; i++)	apSpline0Points[i] = new Vector2(0, 0);

		// ___ Rect ___ //
		rectPoints				= new Vector2[5];
		for (int i = 0; i < 5; i++)	rectPoints[i] = new Vector2(0, 0);

		// Five points so the continuous outline can close back on its first corner.
		rect					= new VectorLine("Rect", new List<Vector2>(rectPoints), null, lw2, LineType.Continuous, Joins.Weld);

		rect.drawDepth			= 0;
		rect.SetColor(col0);
		rect.active				= false;

		// ___ Thresh Line ___ //
		threshLinePoints		= new Vector2[2];
		for (int i = 0; i < 2; i++)	threshLinePoints[i] = new Vector2(0, 0);

		threshLine				= new VectorLine("Thresh", new List<Vector2>(threshLinePoints), null, lw2, LineType.Continuous, Joins.Weld);

		threshLine.drawDepth	= 0;
		threshLine.SetColor(col3);
		threshLine.active		= false;
	}



	/// <summary>
	/// Uses fixed sample indices 0, 7, 20, 30, 128, 166 and 199, placed at 0, 0.28, 0.8, 1.2, 5.12,
	/// 6.64 and 8.0 times glo.bs right of apBaseX. Height is apBaseY + apSizeY * value: apBaseY
	/// 100, apSizeY 200 and value 0.25 give y 150. The arrays need at least 200 entries. The method
	/// always returns 0.
	/// </summary>
	private int setAPCurve(int id)
	{
		int i;
		float x, y, z;

		int j		= 0;
		i			= 0;
		y			= 0;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		// Ids outside 0 to 4 fall back to apA, here and in reset and apply alike.
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 1;
		i			= 7;
		y			= 0.28f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 2;
		i			= 20;
		y			= 0.8f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 3;
		i			= 30;
		y			= 1.2f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 4;
		i			= 128;
		y			= 5.12f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 5;
		i			= 166;
		y			= 6.64f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		j			= 6;
		i			= 199;
		y			= 8.0f * glo.bs;
		z			= glo.apSizeY * lAP.ap0[i];
		apSpline0Points[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);
		switch (id)
		{
		case 0:		x	= lAP.apA[i];	break;
		case 1:		x	= lAP.apAV[i];	break;
		case 2:		x	= lAP.apCT[i];	break;
		case 3:		x	= lAP.apP[i];	break;
		case 4:		x	= lAP.apV[i];	break;
		default:	x	= lAP.apA[i];	break;
		}
		z			= glo.apSizeY * x;
		apSplinePoints[j] = new Vector2(glo.apBaseX + y, glo.apBaseY + z);

		// false keeps each spline open. Each line keeps the vertex count it was built with in
		// initAPCurve.
		apCurve0.MakeSpline(apSpline0Points, false);
		apCurve.MakeSpline(apSplinePoints, false);

		BL			= new Vector2(glo.apBaseX - 2 * glo.bs, glo.apBaseY - 2 * glo.bs);
		TR			= new Vector2(glo.apBaseX + glo.apSizeX + glo.bs, glo.apBaseY + glo.apSizeY + glo.bs);
		rect.MakeRect(BL, TR);

		return 0;
	}
	/// <summary>
	/// Overwrites the whole selected array with the ap0 template. It then puts the control points
	/// back on the reference positions from the latest setAPCurve.
	/// </summary>
	private void resetAPCurve(int id)
	{
		for (int i = 0; i < lAP.apN; i++)
		{
			switch(id)
			{
			case 0:		lAP.apA[i] = lAP.ap0[i];	break;
			case 1:		lAP.apAV[i] = lAP.ap0[i];	break;
			case 2:		lAP.apCT[i] = lAP.ap0[i];	break;
			case 3:		lAP.apP[i] = lAP.ap0[i];	break;
			case 4:		lAP.apV[i] = lAP.ap0[i];	break;
			default:	lAP.apA[i] = lAP.ap0[i];	break;
			}
		}
		for (int i = 0; i < apSplinePointsN; i++)	apSplinePoints[i] = apSpline0Points[i];

		glo.modifiedAPCurve = false;
	}
	/// <summary>
	/// Draws a horizontal line at the depoThresh height for the current glo.AR, spanning the same x
	/// range as the frame.
	/// </summary>
	private void resetThreshLine()
	{
		float x	= glo.apSizeX;
		float z	= glo.apSizeY * glo.depoThresh[glo.AR];
		threshLine.points2[0] = new Vector2(glo.apBaseX - 2 * glo.bs, glo.apBaseY + z);
		threshLine.points2[1] = new Vector2(glo.apBaseX + x + glo.bs, glo.apBaseY + z);
	}
	/// <summary>
	/// GUI coordinates run down from the top, so every screen y is flipped as Screen.height - y
	/// before placing a label.
	/// </summary>
	private void setAPCurveGUI()
	{
		GUI.Label(new Rect(apSplinePoints[0].x - 1.75f * glo.bs, Screen.height - apSplinePoints[0].y - 0.5f * glo.bs, 1.75f * glo.bs, glo.bs), "-90mV", "label");
		GUI.Label(new Rect(apSplinePoints[0].x - 1.75f * glo.bs, Screen.height - apSplinePoints[1].y - 0.5f * glo.bs, 1.75f * glo.bs, glo.bs), "20mV", "label");
		// Maps the 0 to 1 threshold onto the label scale of -90 to 20. A value of 0.5 gives 55 -
		// 90 = -35, shown as "-35mV".
		int i	= Mathf.RoundToInt(glo.depoThresh[glo.AR] * 110f - 90f);
		string s= i.ToString() + "mV";
		GUI.Label(new Rect(apSplinePoints[0].x - 1.75f * glo.bs,
			Screen.height - (glo.apBaseY + glo.apSizeY * glo.depoThresh[glo.AR]) - 0.5f * glo.bs,
			1.75f * glo.bs,
			glo.bs),
			s,
			"label");
		GUI.Label(new Rect(apSplinePoints[0].x - 0.75f * glo.bs, Screen.height - apSplinePoints[0].y, 1.5f * glo.bs, glo.bs), "0ms", "label");
		GUI.Label(new Rect(apSplinePoints[6].x - 1.0f * glo.bs, Screen.height - apSplinePoints[6].y, 2 * glo.bs, glo.bs), "200ms", "label");

		i = 0;
		// Letters a to g name the control points. Only 1 to 5 get a dot, matching the points
		// nearestCP can pick.
		GUI.Label(new Rect(apSplinePoints[i].x + glo.sp, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "a", "label");
		i = 1;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 1.0f * glo.bs, glo.bs, glo.bs), "b", "label");
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "•", "largeocLabel");
		i = 2;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.0f * glo.bs, glo.bs, glo.bs), "c", "label");
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "•", "largeocLabel");
		i = 3;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.0f * glo.bs, glo.bs, glo.bs), "d", "label");
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "•", "largeocLabel");
		i = 4;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.0f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "e", "label");
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "•", "largeocLabel");
		i = 5;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.0f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "f", "label");
		GUI.Label(new Rect(apSplinePoints[i].x - 0.5f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "•", "largeocLabel");
		i = 6;
		GUI.Label(new Rect(apSplinePoints[i].x - 0.0f * glo.bs, Screen.height - apSplinePoints[i].y - 0.5f * glo.bs, glo.bs, glo.bs), "g", "label");

		// Cycles APCurveId through 0 to 4 and wraps to 0, then requests a show so both lines are
		// rebuilt from the newly chosen array.
		if (GUI.Button(new Rect(glo.apBaseX - 2 * glo.bs, Screen.height - glo.apBaseY + glo.bs, glo.bs, glo.bs), glo.APCurveIdStr, "rlcButton"))
		{
			glo.APCurveId++;
			if (glo.APCurveId > 4) { glo.APCurveId = 0; }
			i				= glo.APCurveId;
			switch(i)
			{
			case 0:		glo.APCurveIdStr = "A";		break;
			case 1:		glo.APCurveIdStr = "AV";	break;
			case 2:		glo.APCurveIdStr = "CT";	break;
			case 3:		glo.APCurveIdStr = "P";		break;
			case 4:		glo.APCurveIdStr = "V";		break;
			default:	glo.APCurveIdStr = "A";		break;
			}
			glo.showAPCurve	= true;
			if (glo.sounds)	mark.snd5.GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(glo.apBaseX - 1 * glo.bs, Screen.height - glo.apBaseY + glo.bs, 2.5f * glo.bs, glo.bs), glo.guiName[0], "largewycLabel"))
		{
			glo.resetAPCurve = true;
			if (glo.sounds)	mark.snd3.GetComponent<AudioSource>().Play();
		}
		// The apply button is highlighted only after a drop has marked the curve modified. Apply
		// or reset clears that mark.
		if (glo.modifiedAPCurve)	gstyle			= "largeycButton";
		else						gstyle			= "largewycLabel";
		if (GUI.Button(new Rect(glo.apBaseX + 1.5f * glo.bs, Screen.height - glo.apBaseY + glo.bs, 2.5f * glo.bs, glo.bs), glo.guiName[222], gstyle))
		{
			glo.applyAPCurve = true;
			if (glo.sounds)	mark.snd5.GetComponent<AudioSource>().Play();
		}
		// Export is clickable only for productTag 1. Otherwise the same button is drawn in a label
		// style and its click result is ignored.
		if (glo.productTag == 1) {	gstyle			= "largeycButton";
			if (GUI.Button(new Rect(glo.apBaseX + 4 * glo.bs, Screen.height - glo.apBaseY + glo.bs, 2.5f * glo.bs, glo.bs), glo.guiName[223], gstyle))
			{
				glo.exportAPCurve	= true;
				if (glo.sounds)	mark.snd8.GetComponent<AudioSource>().Play();
			}
		}
		else {	gstyle			= "largeigcLabel2";
			GUI.Button(new Rect(glo.apBaseX + 4 * glo.bs, Screen.height - glo.apBaseY + glo.bs, 2.5f * glo.bs, glo.bs), glo.guiName[223], gstyle);
		}
	}



	private void setAPCurveCols()
	{
		for (int i = 0; i < apCurvePointsN - 1; i++)	apCurvePointsC[i] = col1;
		apCurve.SetColors(new List<Color32>(apCurvePointsC));
	}
	/// <summary>
	/// setAPCurve runs at once. Yielding its int waits one frame before the lines and the GUI flag
	/// are switched on.
	/// </summary>
	private IEnumerator showAPCurve(int id)
	{
		int i = setAPCurve(id);
		yield return i;

		apCurve.active		= true;
		apCurve0.active		= true;
		rect.active			= true;
		threshLine.active	= true;
		glo.setAPCurveGUI	= true;
	}
	private void hideAPCurve()
	{
		apCurve.active		= false;
		apCurve0.active		= false;
		rect.active			= false;
		threshLine.active	= false;
		glo.setAPCurveGUI	= false;
	}
	/// <summary>
	/// Re-splines from apSplinePoints every frame so drags show at once, then reapplies the segment
	/// colours.
	/// </summary>
	private void drawAPCurve()
	{
		apCurve0.Draw();
		rect.Draw();
		apCurve.MakeSpline(apSplinePoints, false);
		setAPCurveCols();
		apCurve.Draw();
		threshLine.Draw();
	}
	/// <summary>
	/// For each sample j, the first and last samples read curve vertices 0 and apN-1 directly.
	/// Every other sample takes the height of the last interior vertex within step pixels of its x.
	/// If no vertex is that close, it keeps the previous sample's value, starting from 0.
	/// </summary>
	private void applyAPCurve(int id)
	{
		int i, j;
		float x, y;
		float z = 0;
		// Only a showing curve is applied: before the panel was ever opened its points are the
		// zero placeholders (and apSizeY is 0), so a level start's request keeps the template.
		if (!apCurve.active) return;
		for (j = 0; j < lAP.apN; j++)
		{
			// Sample x offset from apBaseX: with bsDef 40 and bs 60, sample 20 lands 20 / 40 * 60
			// = 30 pixels right.
			x	= Mathf.Floor(j) / Mathf.Floor(glo.bsDef) * glo.bs;
			y	= glo.apBaseX + x;
			if (j == 0 || j == lAP.apN - 1) { z = (apCurve.points2[j].y - glo.apBaseY) / glo.apSizeY; }
			else
			{
				for (i = 1; i < apCurvePointsN - 1; i++)
				{
					if (Mathf.Abs(apCurve.points2[i].x - y) <= step) { z = (apCurve.points2[i].y - glo.apBaseY) / glo.apSizeY; }
				}
			}

			switch(id)
			{
			case 0:		lAP.apA[j] = z;	break;
			case 1:		lAP.apAV[j] = z;	break;
			case 2:		lAP.apCT[j] = z;	break;
			case 3:		lAP.apP[j] = z;	break;
			case 4:		lAP.apV[j] = z;	break;
			default:	lAP.apA[j] = z;	break;
			}
		}
		glo.modifiedAPCurve		= false;
	}



	/// <summary>
	/// A successful pick sets cameraOff and pickDragF on Global. placeCP clears both on mouse up.
	/// </summary>
	private void pickCP()
	{
		glo.selectedCP	= nearestCP();

		if (glo.selectedCP > -1)
		{
			glo.selectedCPf	= true;
			glo.pickDragF	= true;
			glo.cameraOff	= true;
			if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
		}
	}
	private void carryCP()
	{
		if (glo.selectedCPf)
		{
			Vector2	v	= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			float x;
			// Keeps a horizontal gap to both neighbours, 8 pixels for points 1 to 3 and 20 for 4
			// and 5, so points cannot cross. Only indices 1 to 5 arrive here, so the -1 and +1
			// neighbours stay in range.
			if (glo.selectedCP < 4) { x = 8.0f; }
			else { x = 20.0f; }
			if (v.x < apSplinePoints[glo.selectedCP - 1].x + x) { v.x = apSplinePoints[glo.selectedCP - 1].x + x; }
			if (v.x > apSplinePoints[glo.selectedCP + 1].x - x) { v.x = apSplinePoints[glo.selectedCP + 1].x - x; }
			// Clamps height to the plot area, which keeps the normalised values applied later
			// between 0 and 1.
			if (v.y < glo.apBaseY)	{ v.y	= glo.apBaseY; }
			if (v.y > glo.apBaseY + glo.apSizeY)	{ v.y	= glo.apBaseY + glo.apSizeY; }

			// Point 1 moves only sideways. Its height stays where setAPCurve or a reset put it.
			if (glo.selectedCP == 1)	{ apSplinePoints[glo.selectedCP].x = v.x; }
			else						{ apSplinePoints[glo.selectedCP] = v; }
		}
	}
	private void placeCP()
	{
		if (glo.selectedCPf)
		{
			glo.modifiedAPCurve	= true;

			glo.selectedCPf		= false;
			glo.pickDragF		= false;
			glo.cameraOff		= false;
			if (glo.sounds)	mark.snd3.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Returns the interior point (1 to 5) nearest the mouse, or -1. Squared pixel distance is
	/// compared with glo.bs itself, so with bs 36 a point is picked only within 6 pixels. On ties
	/// the lower index wins, since only a strictly smaller distance replaces the best.
	/// </summary>
	private int nearestCP()
	{
		int i;
		int I		= 0;

		Vector2	m;
		float d		= float.PositiveInfinity;
		float D		= glo.bs;

		float r;
		int R		= -1;

		m			= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		for (i = 1; i < apSplinePointsN - 1; i++)
		{
			r	= (apSplinePoints[i] - m).sqrMagnitude;
			if (r < d) { d = r; I = i; }
		}
		if (d < D)	R	= I;

		return R;
	}



	/// <summary>
	/// Only raises glo.uploadAPWWW. The export itself happens wherever that flag is read.
	/// </summary>
	private void exportAPCurve()
	{
		glo.uploadAPWWW	= true;
	}
}
