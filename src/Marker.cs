/*
 * Finds and drives the marker objects, pacing-wire lines and lead mesh of the scene, using the
 * shared Global component as the place where requests and state meet. Awake looks up every marker
 * by absolute scene path. Start builds two pacing-wire line sets and a 3D lead line, then snaps
 * seven reference markers onto the nearest vertices of a ventricle mesh and publishes their
 * indices. Each frame, LateUpdate reads one-shot request flags on Global, runs the matching start,
 * show, hide, reset or animation routine, and clears the flag; other scripts ask for work by
 * raising flags. OnGUI then rebuilds the wire splines from projected 3D anchors and draws them and
 * the timed labels.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 *   \file     Marker.cs
 *   \brief    The Marker class. To use attach this class to the 'Scr' GameObject.
 */

using Vectrosity;

/** \brief The Marker class. */
public class Marker : MonoBehaviour {
	/** Cyan on black X-ray view material. */
	public Material cyanxM;
	/** AV node sphere. */
	public GameObject avM;
	/** SA node sphere. */
	public GameObject saM;
	/** Bachmann's bundle sphere. */
	public GameObject bbbM;
	public GameObject bbb2M;
	public GameObject ischM;
	/// <summary>
	/// Awake fills these from children of /ECG by name, so any value set in the Inspector is
	/// overwritten. A renamed node leaves the field null.
	/// </summary>
	public GameObject RA, LA, LH, N, V1, V2, V3, V4, V5, V6, CNT, L1, L2, L3;
	/// <summary>
	/// Filled in Awake from children of /Anatomy_VET/Dog/Dog_ECG. The two CNT fields map to nodes
	/// named CNTsvet and CNTpvet.
	/// </summary>
	public GameObject RAvet, LAvet, LHvet, Nvet, V1vet, V2vet, V3vet, V4vet, V5vet, V6vet, CNTsvet, CNTpvet;
	/** Axis marker. */
	public GameObject axis0;
	/// <summary>
	/// The axis, angle and arrow fields below are all replaced in Awake by lookups under /Marker
	/// with the same names as the fields.
	/// </summary>
	public GameObject axis0n;
	public GameObject axis40;
	public GameObject axis60;
	public GameObject axis90;
	public GameObject axis90n;
	public GameObject axis100;
	public GameObject axis150;
	public GameObject axis160;
	public GameObject axis_30;
	public GameObject axis_30n;
	public GameObject axis_90;
	/** Angle marker. */
	public GameObject angle45;
	public GameObject angle105;
	public GameObject angle120;
	public GameObject angle180b;
	public GameObject angle180g;
	/** Arrow showing the sinus beat direction. */
	public GameObject arrowSA1;
	public GameObject arrowSA2;
	/** Arrow marker of for available blocked sinus beats. */
	public GameObject arrowAVA;
	/** Arrow marker of for available refractory sinus beats. */
	public GameObject arrowAVR;
	/** Arrow marker for atrial flutter. */
	public GameObject arrowAF;
	/** Arrow marker for ventricular tachycardia. */
	public GameObject arrowVT;
	/** Arrow marker for antegrade atrial pacing. */
	public GameObject arrowAPante;
	/** Arrow marker for retrograde atrial pacing. */
	public GameObject arrowAPretro;
	/** Arrow marker for ventricular-atrial conduction. */
	public GameObject arrowVLR;
	/** Arrow marker for ventricular-atrial conduction. */
	public GameObject arrowVRL;
	/** Time and intervals marker. */
	public GameObject lineABL1;
	/** Pace vector 1 marker. */
	public GameObject paceVector1;
	/** Pace vector 2 marker. */
	public GameObject paceVector2;
	/** Pace vector 3lar marker. */
	public GameObject paceVector3lat;
	/** Pace vector 3post marker. */
	public GameObject paceVector3post;
	/** Pace vector 4 marker. */
	public GameObject paceVector4;
	/** Pace vector 5lat marker. */
	public GameObject paceVector5lat;
	/** Pace vector 5post marker. */
	public GameObject paceVector5post;
	/** Pace vector 6 marker. */
	public GameObject paceVector6;
	/** Pace vector 7 marker. */
	public GameObject paceVector7;
	/** Pace vector 8lat marker. */
	public GameObject paceVector8lat;
	/** Pace vector 8post marker. */
	public GameObject paceVector8post;
	/** Pace vector 9 marker. */
	public GameObject paceVector9;
	/** Pace vector 10lat marker. */
	public GameObject paceVector10lat;
	/** Pace vector 10post marker. */
	public GameObject paceVector10post;
	/** Initial forward flow vector R. */
	public GameObject bloodflowR11;
	/** Middle forward flow vector R. */
	public GameObject bloodflowR12;
	/** Final forward flow vector R. */
	public GameObject bloodflowR13;
	/** Backward flow vector R. */
	public GameObject bloodflowR14;
	/** Initial forward flow vector R. */
	public GameObject bloodflowR21;
	/** Middle forward flow vector R. */
	public GameObject bloodflowR22;
	/** Final forward flow vector R. */
	public GameObject bloodflowR23;
	/** Backward flow vector R. */
	public GameObject bloodflowR24;
	/** Initial forward flow vector R. */
	public GameObject bloodflowR31;
	/** Middle forward flow vector R. */
	public GameObject bloodflowR32;
	/** Final forward flow vector R. */
	public GameObject bloodflowR33;
	/** Backward flow vector R. */
	public GameObject bloodflowR34;
	/** Initial forward flow vector L. */
	public GameObject bloodflowL11;
	/** Middle forward flow vector L. */
	public GameObject bloodflowL12;
	/** Final forward flow vector L. */
	public GameObject bloodflowL13;
	/** Backward flow vector L. */
	public GameObject bloodflowL14;
	/** Initial forward flow vector L. */
	public GameObject bloodflowL21;
	/** Middle forward flow vector L. */
	public GameObject bloodflowL22;
	/** Final forward flow vector L. */
    public GameObject bloodflowL23;
	/** Backward flow vector L. */
    public GameObject bloodflowL24;
	/** Initial forward flow vector L. */
	public GameObject bloodflowL31;
	/** Middle forward flow vector L. */
	public GameObject bloodflowL32;
	/** Final forward flow vector L. */
    public GameObject bloodflowL33;
	/** Backward flow vector L. */
    public GameObject bloodflowL34;
	/** Initial forward flow vector L. */
	public GameObject bloodflowL41;
	/** Middle forward flow vector L. */
	public GameObject bloodflowL42;
	/** Final forward flow vector L. */
    public GameObject bloodflowL43;
	/** Backward flow vector L. */
    public GameObject bloodflowL44;
    /// <summary>
    /// Filled in Awake from /Marker nodes whose names differ from the field names
    /// (ant_axillary_plane1 and so on), so renaming a scene node means editing the lookup string,
    /// not the field.
    /// </summary>
    public GameObject ant_axil1;
    public GameObject ant_axil2;
	public GameObject mid_axil1;
	public GameObject mid_axil2;
	public GameObject mid_clav1;
	public GameObject mid_clav2;
	/// <summary>
	/// Looked up under /Marker in Awake with the field name as the node name.
	/// </summary>
	public GameObject clot;
	public GameObject clot_path;
	public GameObject stroke;
	/** Sound active object. */
	public GameObject snd1;
	/** Sound active object. */
	public GameObject snd2;
	/** Sound active object. */
	public GameObject snd3;
	/** Sound active object. */
	public GameObject snd4;
	/** Sound active object. */
	public GameObject snd5;
	/** Sound active object. */
	public GameObject snd6;
	/** Sound active object. */
	public GameObject snd7;
	/** Sound active object. */
	public GameObject snd8;
	/** Sound active object. */
	public GameObject snd9;
	/** Sound active object. */
	public GameObject snd10;
	/** Voice active object. */
	public GameObject voice;
	/** Pace markers array. @hideinitializer */
    public GameObject[] paM;
	/// <summary>
	/// These seven markers are moved in Start. setLVrefs places each one exactly on the vertex of
	/// /CON/Vb nearest to where it was authored, and stores that vertex index on Global.
	/// </summary>
	public GameObject slS;
	public GameObject slP;
	public GameObject slA;
	public GameObject slL1;
	public GameObject slL2;
	public GameObject slL3;
	public GameObject slL4;
	/** Thorax pace wire object. */
	public GameObject tpw1fl;
	/** Thorax pace wire object. */
	public GameObject tpw1fr;
	/** Thorax pace wire object. */
	public GameObject tpw2fl;
	/** Thorax pace wire object. */
	public GameObject tpw2fr;
	/** Thorax pace wire object. */
	public GameObject tpw3fl;
	/** Thorax pace wire object. */
	public GameObject tpw3fr;
	/** Thorax pace wire object. */
	public GameObject tpw4fl;
	/** Thorax pace wire object. */
	public GameObject tpw4fr;
	/** Thorax pace wire object. */
	public GameObject tpw5fl;
	/** Thorax pace wire object. */
	public GameObject tpw5fr;
	/** Thorax pace wire object. */
	public GameObject tpw6fl;
	/** Thorax pace wire object. */
	public GameObject tpw6fr;
	/** Thorax pace wire object. */
	public GameObject tpw7f;
	/** Thorax pace wire object. */
	public GameObject tpw8f;
	/** Thorax pace wire object. */
	public GameObject tpw9f;
	/** Thorax pace wire object. */
	public GameObject tpw10f;
	/** Thorax pace wire object. */
	public GameObject tpw11f;
	/** Thorax pace wire object. */
	public GameObject tpw1jl;
	/** Thorax pace wire object. */
	public GameObject tpw1jr;
	/** Thorax pace wire object. */
	public GameObject tpw2jl;
	/** Thorax pace wire object. */
	public GameObject tpw3jl;
	/** Thorax pace wire object. */
	public GameObject tpw4jl;
	/** Thorax pace wire object. */
	public GameObject tpw5jl;
	/** Thorax pace wire object. */
	public GameObject tpw6jl;
	/** Thorax pace wire object. */
	public GameObject tpw7j;
	/** Thorax pace wire object. */
	public GameObject tpw8j;
	/** Thorax pace wire object. */
	public GameObject tpw9j;
	/** Thorax pace wire object. */
	public GameObject tpw10j;
    /// <summary>
    /// The world positions of csp1 to csp8 become the first eight control points of the lead spline
    /// on every call of setCSPleadCurve. csp9 and csp10 are used only when no placement flag is
    /// set.
    /// </summary>
    public GameObject csp1;
    public GameObject csp2;
    public GameObject csp3;
    public GameObject csp4;
    public GameObject csp5;
    public GameObject csp6;
    public GameObject csp7;
    public GameObject csp8;
    public GameObject csp9;
    public GameObject csp10;
	/// <summary>
	/// Candidate tip positions for the lead. In setCSPleadCurve the first raised cspSet...Pf flag,
	/// in the order these fields are listed, picks which marker becomes the last control point.
	/// </summary>
	public GameObject cspLVS;
	public GameObject cspNSHB;
	public GameObject cspSHB;
	public GameObject cspNSRBB;
	public GameObject cspSRBB;
	public GameObject cspNSLBB;
	public GameObject cspSLBB;
	public GameObject cspNSLAF;
	public GameObject cspSLAF;
	public GameObject cspNSLPF;
	public GameObject cspSLPF;
	/// <summary>
	/// Unlike the other markers, these two are found under /Pacemaker. deformCSPlead rewrites
	/// cspLeadD's shared mesh and reads cspLeadR's mesh as the untouched reference shape.
	/// </summary>
	public GameObject cspLeadD;
	public GameObject cspLeadR;
	/// <summary>
	/// Found under /Marker in Awake. The ablation, catheter and vena cava markers that follow are
	/// looked up the same way.
	/// </summary>
	public GameObject apA;
	public GameObject apV;
	public GameObject apLPSa;
	public GameObject apLPSv;
	public GameObject apLPa;
	public GameObject apLPv;
	public GameObject apLLa;
	public GameObject apLLv;
	public GameObject apLALa;
	public GameObject apLALv;
	public GameObject apRASa;
	public GameObject apRASv;
	public GameObject apRAa;
	public GameObject apRAv;
	public GameObject apRLa;
	public GameObject apRLv;
	public GameObject apRPa;
	public GameObject apRPv;
	public GameObject abl1;
	public GameObject abl2;
	public GameObject abl3;
	public GameObject abl4;
	public GameObject tvc;
	public GameObject mvc;
	public GameObject hra;
	public GameObject rva;
	public GameObject his1;
	public GameObject his2;
	public GameObject his3;
	public GameObject cs12;
	public GameObject cs34;
	public GameObject cs56;
	public GameObject cs78;
	public GameObject cs910;
	public GameObject pviAblL;
	public GameObject pviAblR;
	public GameObject avAbl;
	public GameObject spot;
	public GameObject ivc;
	public GameObject svc;

	/** Camera - independant origin. */
	private GameObject cam;
	/// <summary>
	/// Shared state holder. Almost every method here reads its flags, times and layout sizes, and
	/// several clear one-shot flags on it.
	/// </summary>
	private Global glo;
	/// <summary>
	/// Used for setMarkerPA when a wire starts and for scaleECG after a wire finishes in one-step
	/// pacing.
	/// </summary>
	private Init ini;
	/// <summary>
	/// Found on /Scr2, not /Scr. animPaceWire1IN calls its actionPace once the first wire's
	/// animation ends.
	/// </summary>
	private Pacing pac;
	/// <summary>
	/// Found on /Tuto. Its setPaDualMode is called once both wires are in place in dual mode.
	/// </summary>
	private TutoGuiPar tutoGP;
	private V v;
	/// <summary>
	/// Fade length in seconds for the camera rectangle. showCamRect computes alpha = elapsed / dur,
	/// so 0.0875 s after the start alpha is 0.5, and it reaches 1 at 0.175 s.
	/// </summary>
	private float dur = 0.175f;
	/// <summary>
	/// Delay added to the time passed to removeCamRect before the fade-out begins. Until then
	/// hideCamRect computes an alpha above 1.
	/// </summary>
	private float offDelay = 0.05f;
	/// <summary>
	/// Line widths passed to the VectorLine constructors: wireW for the thin wires, cableW for the
	/// thicker cables.
	/// </summary>
	private float wireW = 2f;
	private float cableW = 5f;
	/// <summary>
	/// Width given to the 3D lead line in initCSPlead.
	/// </summary>
	private float cspW = 100f;
	/// <summary>
	/// Five points, because MakeRect on a continuous line needs the first corner repeated to close
	/// the rectangle.
	/// </summary>
	private Vector2[] camRectPoints;
	private VectorLine camRectLine;
	/// <summary>
	/// True from the first camRect call after a hide until removeCamRect or hideCamRectNow. While
	/// it is true, further camRect calls do not redraw the rectangle.
	/// </summary>
	private bool camRectEnteredF;
	/// <summary>
	/// Time passed to camRect on entry; showCamRect measures its fade-in from here.
	/// </summary>
	private float camRectShowST;//start time
	/// <summary>
	/// Set by removeCamRect while a fade-out is pending; hideCamRect clears it once alpha has run
	/// down.
	/// </summary>
	private bool camRectHideF;
	/// <summary>
	/// Fade-out start, which is removeCamRect's time plus offDelay.
	/// </summary>
	private float camRectHideST;//start time
	/// <summary>
	/// Segment count for the first cable spline. The point array holds NP + 1 entries because
	/// MakeSpline writes one more point than segments.
	/// </summary>
	private int paceCable1CurveNP;
	private VectorLine paceCable1Curve;
	private Vector2[] paceCable1CurvePoints;
	/// <summary>
	/// Control point count; setPaceWire1 writes indices 0 to 3 on each call.
	/// </summary>
	private int paceCable1CurveCNP;
	private Vector2[] paceCable1CurveCPoints;
	/// <summary>
	/// The main wire spline uses 300 segments and 16 control points, indices 0 to 15, ending at
	/// marker paM[6].
	/// </summary>
	private int paceWire1CurveNP;
	private VectorLine paceWire1Curve;
	private Vector2[] paceWire1CurvePoints;
	private int paceWire1CurveCNP;
	private Vector2[] paceWire1CurveCPoints;
	/// <summary>
	/// Second, shorter wire drawn beside the main one. It has only five control points, so it stops
	/// near the first thorax anchor.
	/// </summary>
	private int paceWire1bCurveNP;
	private VectorLine paceWire1bCurve;
	private Vector2[] paceWire1bCurvePoints;
	private int paceWire1bCurveCNP;
	private Vector2[] paceWire1bCurveCPoints;
	/// <summary>
	/// Wire 2 mirrors the wire 1 fields with the same sizes. Its spline ends at marker paM[7].
	/// </summary>
	private int paceCable2CurveNP;
	private VectorLine paceCable2Curve;
	private Vector2[] paceCable2CurvePoints;
	private int paceCable2CurveCNP;
	private Vector2[] paceCable2CurveCPoints;
	private int paceWire2CurveNP;
	private VectorLine paceWire2Curve;
	private Vector2[] paceWire2CurvePoints;
	private int paceWire2CurveCNP;
	private Vector2[] paceWire2CurveCPoints;
	private int paceWire2bCurveNP;
	private VectorLine paceWire2bCurve;
	private Vector2[] paceWire2bCurvePoints;
	private int paceWire2bCurveCNP;
	private Vector2[] paceWire2bCurveCPoints;
    /// <summary>
    /// Point count of the 3D lead line, always cspLeadCurveNS + 1. deformCSPlead loops up to this
    /// bound.
    /// </summary>
    private int cspLeadCurveNP;
    /// <summary>
    /// Number of spline segments; with 72 segments, MakeSpline fills 73 points into points3.
    /// </summary>
    private int cspLeadCurveNS;
    private VectorLine cspLeadCurve;
    /// <summary>
    /// Vector3 points, so this line lives in world space and is drawn with Draw3DAuto rather than
    /// as screen pixels.
    /// </summary>
    private Vector3[] cspLeadCurvePoints;
    private int cspLeadCurveCNP;
    /// <summary>
    /// Ten control points: eight from csp1 to csp8 and two set per placement choice in
    /// setCSPleadCurve.
    /// </summary>
    private Vector3[] cspLeadCurveCPoints;
	/// <summary>
	/// Assigned from style names. The implicit string conversion looks the name up in the current
	/// GUI skin, which OnGUI sets to glo.epiSkin before any of these draws.
	/// </summary>
	private GUIStyle gstyle;

/** @fn  
 *  @brief Executed when script is loaded (before the ECG init)
 *         Gets components and gameobjects.
 */
	void Awake () {
		// Every lookup uses an absolute path. GameObject.Find returns null for a node that is
		// missing or inactive when Awake runs, so that field stays null and its first use throws.
		glo = GameObject.Find ("/Scr").GetComponent <Global> ();
		ini = GameObject.Find ("/Scr").GetComponent <Init> ();
		pac = GameObject.Find ("/Scr2").GetComponent <Pacing> ();
		tutoGP = GameObject.Find ("/Tuto").GetComponent <TutoGuiPar> ();
		v = GameObject.Find ("/Scr").GetComponent <V> ();
		// Only this camera is used for WorldToScreenPoint. Wire splines and labels therefore
		// follow whatever this camera views.
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");
		// Marker spheres found here replace any Inspector assignment of the same public fields.
		avM = GameObject.Find ("/Marker/avM");
		saM = GameObject.Find ("/Marker/saM");
		bbbM = GameObject.Find ("/Marker/bbbM");
		bbb2M = GameObject.Find ("/Marker/bbb2M");
		ischM = GameObject.Find ("/Marker/ischM");
		RA = GameObject.Find ("/ECG/RA");
		LA = GameObject.Find ("/ECG/LA");
		LH = GameObject.Find ("/ECG/LH");
		N = GameObject.Find ("/ECG/N");
		V1 = GameObject.Find ("/ECG/V1");
		V2 = GameObject.Find ("/ECG/V2");
		V3 = GameObject.Find ("/ECG/V3");
		V4 = GameObject.Find ("/ECG/V4");
		V5 = GameObject.Find ("/ECG/V5");
		V6 = GameObject.Find ("/ECG/V6");
		CNT = GameObject.Find ("/ECG/CNT");
		L1 = GameObject.Find ("/ECG/L1");
		L2 = GameObject.Find ("/ECG/L2");
		L3 = GameObject.Find ("/ECG/L3");
		// The vet ECG electrodes sit deeper in the hierarchy than the human ones under /ECG.
		RAvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/RAvet");
		LAvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/LAvet");
		LHvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/LHvet");
		Nvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/Nvet");
		V1vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V1vet");
		V2vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V2vet");
		V3vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V3vet");
		V4vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V4vet");
		V5vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V5vet");
		V6vet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/V6vet");
		CNTsvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/CNTsvet");
		CNTpvet = GameObject.Find ("/Anatomy_VET/Dog/Dog_ECG/CNTpvet");
		axis0 = GameObject.Find ("/Marker/axis0");
		axis0n = GameObject.Find ("/Marker/axis0n");
		axis40 = GameObject.Find ("/Marker/axis40");
		axis60 = GameObject.Find ("/Marker/axis60");
		axis90 = GameObject.Find ("/Marker/axis90");
		axis90n = GameObject.Find ("/Marker/axis90n");
		axis100 = GameObject.Find ("/Marker/axis100");
		axis150 = GameObject.Find ("/Marker/axis150");
		axis160 = GameObject.Find ("/Marker/axis160");
		axis_30 = GameObject.Find ("/Marker/axis_30");
		axis_30n = GameObject.Find ("/Marker/axis_30n");
		axis_90 = GameObject.Find ("/Marker/axis_90");
		angle45 = GameObject.Find ("/Marker/angle45");
		angle105 = GameObject.Find ("/Marker/angle105");
		angle120 = GameObject.Find ("/Marker/angle120");
		angle180b = GameObject.Find ("/Marker/angle180b");
		angle180g = GameObject.Find ("/Marker/angle180g");
		arrowSA1 = GameObject.Find ("/Marker/arrowSA1");
		arrowSA2 = GameObject.Find ("/Marker/arrowSA2");
		arrowAVA = GameObject.Find ("/Marker/arrowAVA");
		arrowAVR = GameObject.Find ("/Marker/arrowAVR");
		arrowAF = GameObject.Find ("/Marker/arrowAF");
		arrowVT = GameObject.Find ("/Marker/arrowVT");
		arrowAPante = GameObject.Find ("/Marker/arrowAPante");
		arrowAPretro = GameObject.Find ("/Marker/arrowAPretro");
		arrowVLR = GameObject.Find ("/Marker/arrowVLR");
		arrowVRL = GameObject.Find ("/Marker/arrowVRL");
		lineABL1 = GameObject.Find ("/Marker/lineABL1");
		paceVector1 = GameObject.Find ("/Marker/paceVector1");
		paceVector2 = GameObject.Find ("/Marker/paceVector2");
		paceVector3lat = GameObject.Find ("/Marker/paceVector3lat");
		paceVector3post = GameObject.Find ("/Marker/paceVector3post");
		paceVector4 = GameObject.Find ("/Marker/paceVector4");
		paceVector5lat = GameObject.Find ("/Marker/paceVector5lat");
		paceVector5post = GameObject.Find ("/Marker/paceVector5post");
		paceVector6 = GameObject.Find ("/Marker/paceVector6");
		paceVector7 = GameObject.Find ("/Marker/paceVector7");
		paceVector8lat = GameObject.Find ("/Marker/paceVector8lat");
		paceVector8post = GameObject.Find ("/Marker/paceVector8post");
		paceVector9 = GameObject.Find ("/Marker/paceVector9");
		paceVector10lat = GameObject.Find ("/Marker/paceVector10lat");
		paceVector10post = GameObject.Find ("/Marker/paceVector10post");
		bloodflowR11 = GameObject.Find ("/Marker/bloodflowR11");
		bloodflowR12 = GameObject.Find ("/Marker/bloodflowR12");
		bloodflowR13 = GameObject.Find ("/Marker/bloodflowR13");
		bloodflowR14 = GameObject.Find ("/Marker/bloodflowR14");
		bloodflowR21 = GameObject.Find ("/Marker/bloodflowR21");
		bloodflowR22 = GameObject.Find ("/Marker/bloodflowR22");
		bloodflowR23 = GameObject.Find ("/Marker/bloodflowR23");
		bloodflowR24 = GameObject.Find ("/Marker/bloodflowR24");
		bloodflowR31 = GameObject.Find ("/Marker/bloodflowR31");
		bloodflowR32 = GameObject.Find ("/Marker/bloodflowR32");
		bloodflowR33 = GameObject.Find ("/Marker/bloodflowR33");
		bloodflowR34 = GameObject.Find ("/Marker/bloodflowR34");
		bloodflowL11 = GameObject.Find ("/Marker/bloodflowL11");
		bloodflowL12 = GameObject.Find ("/Marker/bloodflowL12");
		bloodflowL13 = GameObject.Find ("/Marker/bloodflowL13");
		bloodflowL14 = GameObject.Find ("/Marker/bloodflowL14");
		bloodflowL21 = GameObject.Find ("/Marker/bloodflowL21");
		bloodflowL22 = GameObject.Find ("/Marker/bloodflowL22");
		bloodflowL23 = GameObject.Find ("/Marker/bloodflowL23");
		bloodflowL24 = GameObject.Find ("/Marker/bloodflowL24");
		bloodflowL31 = GameObject.Find ("/Marker/bloodflowL31");
		bloodflowL32 = GameObject.Find ("/Marker/bloodflowL32");
		bloodflowL33 = GameObject.Find ("/Marker/bloodflowL33");
		bloodflowL34 = GameObject.Find ("/Marker/bloodflowL34");
		bloodflowL41 = GameObject.Find ("/Marker/bloodflowL41");
		bloodflowL42 = GameObject.Find ("/Marker/bloodflowL42");
		bloodflowL43 = GameObject.Find ("/Marker/bloodflowL43");
		bloodflowL44 = GameObject.Find ("/Marker/bloodflowL44");
		// The sound and voice objects are children of the camera node, so they move with the view.
		snd1 = GameObject.Find ("/MainCamera/CamAt/Camera/snd1");
		snd2 = GameObject.Find ("/MainCamera/CamAt/Camera/snd2");
		snd3 = GameObject.Find ("/MainCamera/CamAt/Camera/snd3");
		snd4 = GameObject.Find ("/MainCamera/CamAt/Camera/snd4");
		snd5 = GameObject.Find ("/MainCamera/CamAt/Camera/snd5");
		snd6 = GameObject.Find ("/MainCamera/CamAt/Camera/snd6");
		snd7 = GameObject.Find ("/MainCamera/CamAt/Camera/snd7");
		snd8 = GameObject.Find ("/MainCamera/CamAt/Camera/snd8");
		snd9 = GameObject.Find ("/MainCamera/CamAt/Camera/snd9");
		snd10 = GameObject.Find ("/MainCamera/CamAt/Camera/snd10");
		voice = GameObject.Find ("/MainCamera/CamAt/Camera/voice");
		// The array length comes from glo.nPA, yet ten slots are written below. glo.nPA must be at
		// least 10 or these assignments throw. glo must also already be found, which the first
		// line of Awake does.
		paM = new GameObject [glo.nPA];
		paM [0] = GameObject.Find ("/Marker/paM0");
		paM [1] = GameObject.Find ("/Marker/paM1");
		paM [2] = GameObject.Find ("/Marker/paM2");
		paM [3] = GameObject.Find ("/Marker/paM3");
		paM [4] = GameObject.Find ("/Marker/paM4");
		paM [5] = GameObject.Find ("/Marker/paM5");
		paM [6] = GameObject.Find ("/Marker/paM6");
		paM [7] = GameObject.Find ("/Marker/paM7");
		paM [8] = GameObject.Find ("/Marker/paM8");
		paM [9] = GameObject.Find ("/Marker/paM9");
        // These seven reference markers are found here so that setLVrefs can move them in Start.
        slS = GameObject.Find("/Marker/slS");
        slP = GameObject.Find("/Marker/slP");
        slA = GameObject.Find("/Marker/slA");
        slL1 = GameObject.Find("/Marker/slL1");
        slL2 = GameObject.Find("/Marker/slL2");
        slL3 = GameObject.Find("/Marker/slL3");
        slL4 = GameObject.Find("/Marker/slL4");
        // Node names here are longer than the field names.
        ant_axil1 = GameObject.Find("/Marker/ant_axillary_plane1");
		ant_axil2 = GameObject.Find("/Marker/ant_axillary_plane2");
		mid_axil1 = GameObject.Find("/Marker/mid_axillary_plane1");
		mid_axil2 = GameObject.Find("/Marker/mid_axillary_plane2");
		mid_clav1 = GameObject.Find("/Marker/mid_clavicular_plane1");
		mid_clav2 = GameObject.Find("/Marker/mid_clavicular_plane2");
		tpw1fl = GameObject.Find ("/Marker/tpw1fl");
		tpw1fr = GameObject.Find ("/Marker/tpw1fr");
		tpw2fl = GameObject.Find ("/Marker/tpw2fl");
		tpw2fr = GameObject.Find ("/Marker/tpw2fr");
		tpw3fl = GameObject.Find ("/Marker/tpw3fl");
		tpw3fr = GameObject.Find ("/Marker/tpw3fr");
		tpw4fl = GameObject.Find ("/Marker/tpw4fl");
		tpw4fr = GameObject.Find ("/Marker/tpw4fr");
		tpw5fl = GameObject.Find ("/Marker/tpw5fl");
		tpw5fr = GameObject.Find ("/Marker/tpw5fr");
		tpw6fl = GameObject.Find ("/Marker/tpw6fl");
		tpw6fr = GameObject.Find ("/Marker/tpw6fr");
		tpw7f = GameObject.Find ("/Marker/tpw7f");
		tpw8f = GameObject.Find ("/Marker/tpw8f");
		tpw9f = GameObject.Find ("/Marker/tpw9f");
		tpw10f = GameObject.Find ("/Marker/tpw10f");
		tpw11f = GameObject.Find ("/Marker/tpw11f");
		tpw1jl = GameObject.Find ("/Marker/tpw1jl");
		tpw1jr = GameObject.Find ("/Marker/tpw1jr");
		tpw2jl = GameObject.Find ("/Marker/tpw2jl");
		tpw3jl = GameObject.Find ("/Marker/tpw3jl");
		tpw4jl = GameObject.Find ("/Marker/tpw4jl");
		tpw5jl = GameObject.Find ("/Marker/tpw5jl");
		tpw6jl = GameObject.Find ("/Marker/tpw6jl");
		tpw7j = GameObject.Find ("/Marker/tpw7j");
		tpw8j = GameObject.Find ("/Marker/tpw8j");
		tpw9j = GameObject.Find ("/Marker/tpw9j");
		tpw10j = GameObject.Find ("/Marker/tpw10j");
        csp1 = GameObject.Find("/Marker/csp1");
        csp2 = GameObject.Find("/Marker/csp2");
        csp3 = GameObject.Find("/Marker/csp3");
        csp4 = GameObject.Find("/Marker/csp4");
        csp5 = GameObject.Find("/Marker/csp5");
        csp6 = GameObject.Find("/Marker/csp6");
        csp7 = GameObject.Find("/Marker/csp7");
        csp8 = GameObject.Find("/Marker/csp8");
        csp9 = GameObject.Find("/Marker/csp9");
        csp10 = GameObject.Find("/Marker/csp10");
		cspLVS = GameObject.Find("/Marker/cspLVS");
		cspNSHB = GameObject.Find("/Marker/cspNSHB");
		cspSHB = GameObject.Find("/Marker/cspSHB");
		cspNSRBB = GameObject.Find("/Marker/cspNSRBB");
		cspSRBB = GameObject.Find("/Marker/cspSRBB");
		cspNSLBB = GameObject.Find("/Marker/cspNSLBB");
		cspSLBB = GameObject.Find("/Marker/cspSLBB");
		cspNSLAF = GameObject.Find("/Marker/cspNSLAF");
		cspSLAF = GameObject.Find("/Marker/cspSLAF");
		cspNSLPF = GameObject.Find("/Marker/cspNSLPF");
		cspSLPF = GameObject.Find("/Marker/cspSLPF");
		// The lead meshes are under /Pacemaker. deformCSPlead needs both of them.
		cspLeadD = GameObject.Find("/Pacemaker/cspLeadD");
		cspLeadR = GameObject.Find("/Pacemaker/cspLeadR");
		clot = GameObject.Find("/Marker/clot");
		clot_path = GameObject.Find("/Marker/clot_path");
		stroke = GameObject.Find("/Marker/stroke");
        apA = GameObject.Find("/Marker/apA");
		apV = GameObject.Find("/Marker/apV");
        apLPSa = GameObject.Find("/Marker/apLPSa");
        apLPSv = GameObject.Find("/Marker/apLPSv");
        apLPa = GameObject.Find("/Marker/apLPa");
        apLPv = GameObject.Find("/Marker/apLPv");
        apLLa = GameObject.Find("/Marker/apLLa");
        apLLv = GameObject.Find("/Marker/apLLv");
        apLALa = GameObject.Find("/Marker/apLALa");
        apLALv = GameObject.Find("/Marker/apLALv");
        apRASa = GameObject.Find("/Marker/apRASa");
        apRASv = GameObject.Find("/Marker/apRASv");
        apRAa = GameObject.Find("/Marker/apRAa");
        apRAv = GameObject.Find("/Marker/apRAv");
        apRLa = GameObject.Find("/Marker/apRLa");
        apRLv = GameObject.Find("/Marker/apRLv");
        apRPa = GameObject.Find("/Marker/apRPa");
        apRPv = GameObject.Find("/Marker/apRPv");
        abl1 = GameObject.Find("/Marker/abl1");
        abl2 = GameObject.Find("/Marker/abl2");
        abl3 = GameObject.Find("/Marker/abl3");
        abl4 = GameObject.Find("/Marker/abl4");
        tvc = GameObject.Find("/Marker/tvc");
        mvc = GameObject.Find("/Marker/mvc");
        hra = GameObject.Find("/Marker/hra");
        rva = GameObject.Find("/Marker/rva");
        his1 = GameObject.Find("/Marker/his1");
        his2 = GameObject.Find("/Marker/his2");
        his3 = GameObject.Find("/Marker/his3");
        cs12 = GameObject.Find("/Marker/cs12");
        cs34 = GameObject.Find("/Marker/cs34");
        cs56 = GameObject.Find("/Marker/cs56");
        cs78 = GameObject.Find("/Marker/cs78");
        cs910 = GameObject.Find("/Marker/cs910");
        // Nested path: the two ablation markers are children of /Marker/pviAbl.
        pviAblL = GameObject.Find("/Marker/pviAbl/pviL");
        pviAblR = GameObject.Find("/Marker/pviAbl/pviR");
        avAbl = GameObject.Find("/Marker/avAbl");
        spot = GameObject.Find("/Marker/spot");
        ivc = GameObject.Find("/Marker/ivc");
        svc = GameObject.Find("/Marker/svc");
		// The rectangle line is built in Awake, so it exists before any script's Start could call
		// camRect.
		initCamRectLines ();
	}

/** @fn
 *  @brief Executed when script is loaded (after the ECG init).
 */
	void Start () {
		// Start runs after every Awake, so glo, cam and the markers are already found. Each init
		// ends in a reset that leaves its lines transparent and inactive.
		initPaceWire1 ();
		initPaceWire2 ();
        // Must precede any LateUpdate, because setCSPleadCurve writes into the control arrays
        // created here.
        initCSPlead ();
		// Snaps the reference markers and stores their mesh vertex and cell indices on Global for
		// other scripts.
		setLVrefs ();
	}

/** @fn
 *  @brief Executed at the end of each frame.
 */
	void LateUpdate () {
		// Nothing here runs while glo.go is false. Raised flags stay set and are handled on the
		// first frame it becomes true.
		if (glo.go) {
			// One-shot request: the handler runs once and the flag is cleared right after, so a
			// request raised several times before this frame still runs only once.
			if (glo.startPaceWire1F) {
				startPaceWire1 ();
				glo.startPaceWire1F = false;
			}
			if (glo.showPaceWire1F) {
				showPaceWire1 ();
				glo.showPaceWire1F = false;
			}
			// Order within a frame is start, show, hide, animate, reset. If show and hide are both
			// raised in one frame, hide wins; a reset raised together with start undoes it in the
			// same frame.
			if (glo.hidePaceWire1F) {
				hidePaceWire1 ();
				glo.hidePaceWire1F = false;
			}
			// Not cleared here. animPaceWire1IN keeps being called each frame until it clears this
			// flag itself when the wire's animation time has passed.
			if (glo.animPaceWire1INF) {
				animPaceWire1IN ();
			}
			// Reset runs last, so it leaves the lines transparent and inactive whatever the
			// earlier steps of the frame did.
			if (glo.resetPaceWire1F) {
				resetPaceWire1 ();
				glo.resetPaceWire1F = false;
			}
			// Wire 2 follows the same order and flag rules as wire 1.
			if (glo.startPaceWire2F) {
				startPaceWire2 ();
				glo.startPaceWire2F = false;
			}
			if (glo.showPaceWire2F) {
				showPaceWire2 ();
				glo.showPaceWire2F = false;
			}
			if (glo.hidePaceWire2F) {
				hidePaceWire2 ();
				glo.hidePaceWire2F = false;
			}
			if (glo.animPaceWire2INF) {
				animPaceWire2IN ();
			}
			if (glo.resetPaceWire2F) {
				resetPaceWire2 ();
				glo.resetPaceWire2F = false;
			}
            // The lead handling runs only when glo.productTag is 18 or glo.tutoLevelId is 71.
            if (glo.productTag == 18 || glo.tutoLevelId == 71) {
                if (glo.showCSPleadF) {
                    // Toggles the renderer of the lead mesh, not the vector line.
                    cspLeadD.GetComponent <Renderer> ().enabled = true;
                    glo.showCSPleadF = false;
                }
                if (glo.hideCSPleadF) {
                    cspLeadD.GetComponent <Renderer> ().enabled = false;
                    glo.hideCSPleadF = false;
                }
                // The same overlay guard as in OnGUI. While it holds, the spline is recomputed
                // every frame, but the mesh is reshaped only when cspSetLeadF is raised.
                if (glo.guiEP && !glo.fullScreenECGF && !glo.aboutF && !glo.feedbackF
                        && !glo.quitNoticeF && !glo.mainMenuF) {
                    // Must run before deformCSPlead in the same frame, because the deformation
                    // reads cspLeadCurve.points3, which this call refreshes.
                    setCSPleadCurve ();
                    if (glo.cspSetLeadF) {
                        deformCSPlead ();
                        glo.cspSetLeadF = false;
                    }
                }
            }
		}
	}

/** @fn
 *  @brief Executed multiple times each frame.
 */
	void OnGUI () {
		// OnGUI can run several times per frame, once per GUI event. Each pass sets the skin,
		// rebuilds the splines and redraws them, so the wires track the camera every time.
		GUI.skin = glo.epiSkin;
		GUI.depth = 1;
		// Single-wire branch: used for paPESu, or for paPESepg in single mode. Only wire 1 is
		// built and drawn.
		if (glo.go && (glo.paPESu || (glo.paPESepg && glo.epgSingleF))) {
			if (glo.paceWirePlaceLabel1F) {
				showPaceWirePlaceLabel1 ();
			}
			if (glo.paceWirePowerLabelF) {
				showPaceWirePowerLabel ();
			}
			if (glo.pacePowerLabelF) {
				showPacePowerLabel ();
			}
			if (glo.guiEP && !glo.fullScreenECGF && !glo.aboutF && !glo.feedbackF
				&& !glo.quitNoticeF && !glo.mainMenuF && glo.paceWire1ONF) {
				// The set step must come first: Draw renders whatever points the line holds, which
				// would otherwise be from the previous camera pose.
				setPaceWire1 ();
				drawPaceWire1 ();
			}
		} else if (glo.go && glo.paPESepg && glo.epgDualF) {
			if (glo.paceWirePlaceLabel1F) {
				showPaceWirePlaceLabel1 ();
			}
			if (glo.paceWirePlaceLabel2F) {
				showPaceWirePlaceLabel2 ();
			}
			if (glo.paceWirePowerLabelF) {
				showPaceWirePowerLabel ();
			}
			if (glo.pacePowerLabelF) {
				showPacePowerLabel ();
			}
			if (glo.guiEP && !glo.fullScreenECGF && !glo.aboutF && !glo.feedbackF
				&& !glo.quitNoticeF && !glo.mainMenuF) {
				if (glo.paceWire1ONF) {
					setPaceWire1 ();
					drawPaceWire1 ();
				}
				if (glo.paceWire2ONF) {
					setPaceWire2 ();
					drawPaceWire2 ();
				}
			}
		}
	}

	/// <summary>
	/// Public entry point, also called from Awake. It creates the rectangle as a fully transparent
	/// line, so nothing shows until showCamRect raises its alpha.
	/// </summary>
	public void initCamRectLines () {
		int i;
		Color cClear = new Color (1f, 1f, 1f, 0f);
		// All five points start at the origin; MakeRect overwrites them in camRect.
		camRectPoints = new Vector2 [5];
		for (i = 0; i < 5; i++) {
			camRectPoints [i] = new Vector2 (0f, 0f);
		}
		// SetLine creates and draws the line at once, which is why the colour must start with zero
		// alpha.
		camRectLine = VectorLine.SetLine (cClear, camRectPoints);
		camRectLine.lineWidth = 1f;
	}

	/// <summary>
	/// Shows the camera rectangle from glo.camRect; st is the time the fade-in counts from.
	/// </summary>
	public void camRect (float st) {
		// Flips y from GUI space (top-left origin) to screen space (bottom-left origin) used by
		// the line. With resY 1080 and camRect.y 100, the rectangle's y becomes 980.
		Rect rect = new Rect (glo.camRect.x, glo.resY - glo.camRect.y, glo.camRect.width, glo.camRect.height);
		// Both flags are true only when camRect ran again after removeCamRect while the fade-out
		// was still pending. The next call then hides the line at once, and the block below
		// redraws it with a fresh start time.
		if (camRectEnteredF && camRectHideF) {
			hideCamRectNow ();
		}
		// Only the first call after a hide builds and shows the rectangle. Later calls leave
		// camRectShowST unchanged, so the fade-in keeps its original timing.
		if (!camRectEnteredF) {
			camRectEnteredF = true;
			camRectLine.MakeRect (rect);
			camRectLine.active = true;
			camRectLine.Draw ();
			camRectShowST = st;
		}
	}

	/// <summary>
	/// Does nothing unless the rectangle is entered. Otherwise it schedules a fade-out that starts
	/// offDelay seconds after st and lets a later camRect rebuild it.
	/// </summary>
	public void removeCamRect (float st) {
		if (camRectEnteredF) {
			camRectHideST = st + offDelay;
			camRectHideF = true;
			camRectEnteredF = false;
		}
	}

	/// <summary>
	/// Ends any pending fade-out at once and resets both flags, so the next camRect starts from
	/// scratch.
	/// </summary>
	public void hideCamRectNow () {
		camRectLine.active = false;
		camRectEnteredF = false;
		camRectHideF = false;
	}

	public void showCamRect () {
		// The alpha is not clamped here. For example, with camRectShowST 10 and Time.time 10.0875,
		// alpha is 0.0875 / 0.175 = 0.5, and it keeps rising past 1 after 10.175.
		float alpha = (Time.time - camRectShowST) / dur;
		Color cCamRect = new Color (1f, 1f, 1f, alpha);
		camRectLine.SetColor (cCamRect);
	}

	public void hideCamRect () {
		// Fades from 1 to 0 over dur. With camRectHideST 10.05, alpha is 0.5 at 10.1375, and from
		// 10.225 the line is switched off. Before 10.05, alpha is above 1.
		float alpha = 1f - (Time.time - camRectHideST) / dur;
		Color cCamRect = new Color (1f, 1f, 1f, alpha);
		camRectLine.SetColor (cCamRect);
		// Deactivates the line and clears camRectHideF only after the fade time has fully passed,
		// so this must keep being called until then.
		if (Time.time > camRectHideST + dur) {
			camRectLine.active = false;
			camRectHideF = false;
		}
	}

	/** @fn
	 *  @brief Initialize the PA (bipolar wire) array and lines.
	 */
	void initPaceWire1 () {
		int i;

		// The cable uses 100 segments. The point array gets one extra slot, which is already zero
		// as a struct default.
		paceCable1CurveNP = 100;
		paceCable1CurvePoints = new Vector2 [paceCable1CurveNP + 1];
		for (i = 0; i < paceCable1CurveNP; i++) {
			paceCable1CurvePoints [i] = new Vector2 (0f, 0f);
		}
		// Null texture, cableW width, continuous line with filled joins. The list is copied from
		// the array, and MakeSpline later replaces its points.
		paceCable1Curve = new VectorLine ("", new List <Vector2> (paceCable1CurvePoints), null, cableW, LineType.Continuous, Joins.Fill);
		paceCable1Curve.drawDepth = 0;
		// Four control points: panel socket, a rise, a horizontal run, and the cable end where the
		// wires start.
		paceCable1CurveCNP = 4;
		paceCable1CurveCPoints = new Vector2 [paceCable1CurveCNP];
		for (i = 0; i < paceCable1CurveCNP; i++) {
			paceCable1CurveCPoints [i] = new Vector2 (0f, 0f);
		}
		// The main wire gets 300 segments because it runs the whole way from the cable end, along
		// the thorax anchors, to the marker.
		paceWire1CurveNP = 300;
		paceWire1CurvePoints = new Vector2 [paceWire1CurveNP + 1];
		for (i = 0; i < paceWire1CurveNP; i++) {
			paceWire1CurvePoints [i] = new Vector2 (0f, 0f);
		}
		paceWire1Curve = new VectorLine ("", new List <Vector2> (paceWire1CurvePoints), null, wireW, LineType.Continuous, Joins.Fill);
		paceWire1Curve.drawDepth = 0;
		// Sixteen control points, matching indices 0 to 15 written by setPaceWire1. Fewer would
		// make that method throw.
		paceWire1CurveCNP = 16;
		paceWire1CurveCPoints = new Vector2 [paceWire1CurveCNP];
		for (i = 0; i < paceWire1CurveCNP; i++) {
			paceWire1CurveCPoints [i] = new Vector2 (0f, 0f);
		}
		paceWire1bCurveNP = 100;
		paceWire1bCurvePoints = new Vector2 [paceWire1bCurveNP + 1];
		for (i = 0; i < paceWire1bCurveNP; i++) {
			paceWire1bCurvePoints [i] = new Vector2 (0f, 0f);
		}
		paceWire1bCurve = new VectorLine ("", new List <Vector2> (paceWire1bCurvePoints), null, wireW, LineType.Continuous, Joins.Fill);
		paceWire1bCurve.drawDepth = 0;
		// Five control points: two at the cable end and three near the first thorax anchor.
		paceWire1bCurveCNP = 5;
		paceWire1bCurveCPoints = new Vector2 [paceWire1bCurveCNP];
		for (i = 0; i < paceWire1bCurveCNP; i++) {
			paceWire1bCurveCPoints [i] = new Vector2 (0f, 0f);
		}

		// Leaves all three lines transparent and inactive, and clears the wire 1 flags on Global.
		resetPaceWire1 ();
	}

	/** @fn
	 *  @brief Initialize the PA (bipolar wire) array and lines.
	 */
	void initPaceWire2 () {
		int i;

		// Same sizes and structure as initPaceWire1, so setPaceWire2 writes the same index ranges.
		paceCable2CurveNP = 100;
		paceCable2CurvePoints = new Vector2 [paceCable2CurveNP + 1];
		for (i = 0; i < paceCable2CurveNP; i++) {
			paceCable2CurvePoints [i] = new Vector2 (0f, 0f);
		}
		paceCable2Curve = new VectorLine ("", new List <Vector2> (paceCable2CurvePoints), null, cableW, LineType.Continuous, Joins.Fill);
		paceCable2Curve.drawDepth = 0;
		paceCable2CurveCNP = 4;
		paceCable2CurveCPoints = new Vector2 [paceCable2CurveCNP];
		for (i = 0; i < paceCable2CurveCNP; i++) {
			paceCable2CurveCPoints [i] = new Vector2 (0f, 0f);
		}
		paceWire2CurveNP = 300;
		paceWire2CurvePoints = new Vector2 [paceWire2CurveNP + 1];
		for (i = 0; i < paceWire2CurveNP; i++) {
			paceWire2CurvePoints [i] = new Vector2 (0f, 0f);
		}
		paceWire2Curve = new VectorLine ("", new List <Vector2> (paceWire2CurvePoints), null, wireW, LineType.Continuous, Joins.Fill);
		paceWire2Curve.drawDepth = 0;
		paceWire2CurveCNP = 16;
		paceWire2CurveCPoints = new Vector2 [paceWire2CurveCNP];
		for (i = 0; i < paceWire2CurveCNP; i++) {
			paceWire2CurveCPoints [i] = new Vector2 (0f, 0f);
		}
		paceWire2bCurveNP = 100;
		paceWire2bCurvePoints = new Vector2 [paceWire2bCurveNP + 1];
		for (i = 0; i < paceWire2bCurveNP; i++) {
			paceWire2bCurvePoints [i] = new Vector2 (0f, 0f);
		}
		paceWire2bCurve = new VectorLine ("", new List <Vector2> (paceWire2bCurvePoints), null, wireW, LineType.Continuous, Joins.Fill);
		paceWire2Curve.drawDepth = 0;
		paceWire2bCurveCNP = 5;
		paceWire2bCurveCPoints = new Vector2 [paceWire2bCurveCNP];
		for (i = 0; i < paceWire2bCurveCNP; i++) {
			paceWire2bCurveCPoints [i] = new Vector2 (0f, 0f);
		}

		// Leaves wire 2 transparent and inactive, and clears its flags.
		resetPaceWire2 ();
	}

	/** @fn
	 *  @brief Set black vector lines and set all flags to false.
	 */
	void resetPaceWire1 () {
		// Zero alpha hides every segment. animPaceWire1IN can then reveal the lines segment by
		// segment, starting from fully invisible.
		Color cCableBlack = new Color (255f, 255f, 255f, 0f);

		// With ONF false, OnGUI stops rebuilding and drawing wire 1. With INF false, dual-mode
		// code sees the wire as not yet in place.
		glo.paceWire1INF = false;
		glo.paceWire1ONF = false;
		glo.paceWire1AnimSTin = 0f;
		glo.paceCable1AnimSTin = 0f;
		paceWire1Curve.SetColor (cCableBlack);
		paceWire1Curve.active = false;
		paceWire1bCurve.SetColor (cCableBlack);
		paceWire1bCurve.active = false;
		paceCable1Curve.SetColor (cCableBlack);
		paceCable1Curve.active = false;
		// Hides the wire 1 end marker. startPaceWire1 shows it again.
		paM [6].GetComponent <Renderer> ().enabled = false;
	}

	/** @fn
	 *  @brief Set black vector lines and set all flags to false.
	 */
	void resetPaceWire2 () {
		// Zero alpha hides wire 2, as in resetPaceWire1.
		Color cCableBlack = new Color (133f / 255f, 194f / 255f, 240f / 255f, 0f);

		glo.paceWire2INF = false;
		glo.paceWire2ONF = false;
		glo.paceWire2AnimSTin = 0f;
		glo.paceCable2AnimSTin = 0f;
		paceWire2Curve.SetColor (cCableBlack);
		paceWire2Curve.active = false;
		paceWire2bCurve.SetColor (cCableBlack);
		paceWire2bCurve.active = false;
		paceCable2Curve.SetColor (cCableBlack);
		paceCable2Curve.active = false;
		// Wire 2's end marker is paM[7].
		paM [7].GetComponent <Renderer> ().enabled = false;
	}

	/** @fn
	 *  @brief Set the vector line for PA (bipolar wire).
	 */
	void setPaceWire1 () {
		// Builds all three wire 1 splines in screen pixels. It starts at a socket on the pacing
		// panel, runs along the cable and ends at marker paM[6].
		Vector2 v2 = new Vector2 (0f, 0f);

		if (glo.paPESu) {
			// Socket point for paPESu, with y flipped from the GUI rectangle. With x 100, width
			// 200, bsL 20, bs 10, y 50 and resY 1080, the point is (275, 1025).
			v2 = new Vector2 (glo.paPESuRect.x + glo.paPESuRect.width - glo.bsL - 0.5f * glo.bs, glo.resY - glo.paPESuRect.y - 0.5f * glo.bs);
		} else if (glo.paPESepg) {
			if (glo.epgSingleF) {
				// The epg socket sits 2.2 bs in from the right edge in single mode and 2.5 bs in
				// dual mode.
				v2 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width - 2.2f * glo.bs, glo.resY - glo.paPESepgRect.y - 0.5f * glo.bs);
			} else if (glo.epgDualF) {
				v2 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width - 2.5f * glo.bs, glo.resY - glo.paPESepgRect.y - 0.5f * glo.bs);
			}
		}

		paceCable1CurveCPoints [0] = v2;
		// The right-hand routing is used only when paceWireRF is set and paPESu is not, so paPESu
		// always routes to the left.
		if (glo.paceWireRF && !glo.paPESu) {
			paceCable1CurveCPoints [1] = v2 + (new Vector2 (0f, 2f * glo.bs));
			paceCable1CurveCPoints [2] = v2 + (new Vector2 (4f * glo.bs, 2f * glo.bs));
			// If neither paceWireJugF nor paceWireFemF is set, control point 3 and wire points 0
			// and 1 keep the values from the previous call.
			if (glo.paceWireJugF) {
				paceCable1CurveCPoints [3] = v2 + (new Vector2 (5f * glo.bs, 2f * glo.bs));
				// Only for product tag 17 or tutorial level 60. A connector box image is drawn,
				// chosen by paceWire1AF.
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					if (glo.paceWire1AF) {
						gstyle = "epgCableAjugRBox";
					} else {
						gstyle = "epgCableVjugRBox";
					}
					// GUI.Box takes GUI coordinates, so it works from paPESepgRect directly, while
					// the control points use the flipped screen y.
					GUI.Box (new Rect (glo.paPESepgRect.x + glo.paPESepgRect.width + 2f * glo.bs, glo.paPESepgRect.y - 3.5f * glo.bs, 3f * glo.bs, 4f * glo.bs), "", gstyle);
				}
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					// With the connector box, the wire starts one bs right and half a bs up from
					// the cable end, so it leaves the box rather than the cable tip.
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (glo.bs, 0.5f * glo.bs));
				} else {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3];
				}
				paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (2f * glo.bs, 0f));
				// The second wire starts half a bs below the cable end. The two wires run in
				// parallel, one bs apart.
				paceWire1bCurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (glo.bs, -0.5f * glo.bs));
				paceWire1bCurveCPoints [1] = paceWire1bCurveCPoints [0] + (new Vector2 (2f * glo.bs, 0f));
			} else if (glo.paceWireFemF) {
				// For the femoral route the cable drops 7 bs; screen y grows upward, so a negative
				// y goes down the screen.
				paceCable1CurveCPoints [3] = v2 + (new Vector2 (4f * glo.bs, -7f * glo.bs));
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					if (glo.paceWire1AF) {
						gstyle = "epgCableAfemBox";
					} else {
						gstyle = "epgCableVfemBox";
					}
					float sBox;

					// The box shift differs by mode: 0.5 sp in single mode and 0.4 bs in dual
					// mode.
					if (glo.epgSingleF) {
						sBox = 0.5f * glo.sp;
					} else {
						sBox = 0.4f * glo.bs;
					}
					GUI.Box (new Rect (glo.paPESepgRect.x + glo.paPESepgRect.width - sBox, glo.paPESepgRect.y + 6f * glo.bs, 4f * glo.bs, 3f * glo.bs), "", gstyle);
				}
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (-0.3f * glo.bs, -glo.bs));
				} else {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (0.25f * glo.sp, 0.5f * glo.bs));
				}
				paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (0f, -2f * glo.bs));
				paceWire1bCurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (0.25f * glo.bs, -glo.bs));
				paceWire1bCurveCPoints [1] = paceWire1bCurveCPoints [0] + (new Vector2 (0f, -2f * glo.bs));
			}
		} else {
			// Left routing: the cable rises 3 bs, then runs 10 bs to the left of the socket.
			paceCable1CurveCPoints [1] = v2 + (new Vector2 (0f, 3f * glo.bs));
			paceCable1CurveCPoints [2] = v2 + (new Vector2 (-10f * glo.bs, 3f * glo.bs));
			if (glo.paceWireJugF) {
				paceCable1CurveCPoints [3] = v2 + (new Vector2 (-12f * glo.bs, 3f * glo.bs));
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					if (glo.paceWire1AF) {
						gstyle = "epgCableAjugLBox";
					} else {
						gstyle = "epgCableVjugLBox";
					}
					float sBox;

					if (glo.epgSingleF) {
						sBox = 7f * glo.bs;
					} else {
						sBox = 6.5f * glo.bs;
					}
					GUI.Box (new Rect (glo.paPESepgRect.x - sBox, glo.paPESepgRect.y - 4.5f * glo.bs, 3f * glo.bs, 4f * glo.bs), "", gstyle);
				}
				// Both variants start at the cable end. They differ only in whether the main wire
				// bends up by 0.75 bs.
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3];
					paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (-2f * glo.bs, 0.75f * glo.bs));
				} else {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3];
					paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (-2f * glo.bs, 0f));
				}
				paceWire1bCurveCPoints [0] = paceCable1CurveCPoints [3];
				paceWire1bCurveCPoints [1] = paceWire1bCurveCPoints [0] + (new Vector2 (-2f * glo.bs, -0.75f * glo.bs));
			} else if (glo.paceWireFemF) {
				// Left femoral cable end: 10 bs left and 7 bs down from the socket.
				paceCable1CurveCPoints [3] = v2 + (new Vector2 (-10f * glo.bs, -7f * glo.bs));
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					if (glo.paceWire1AF) {
						gstyle = "epgCableAfemBox";
					} else {
						gstyle = "epgCableVfemBox";
					}
					float sBox;

					if (glo.epgSingleF) {
						sBox = 5.71f * glo.bs;
					} else {
						sBox = 4.1f * glo.bs;
					}
					GUI.Box (new Rect (glo.paPESepgRect.x - sBox, glo.paPESepgRect.y + 6.5f * glo.bs, 4f * glo.bs, 3f * glo.bs), "", gstyle);
				}
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3];
					paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (-0.3f * glo.bs, -glo.bs));
				} else {
					// Without the box, the main wire starts a quarter sp left of the cable end and
					// half a bs up.
					paceWire1CurveCPoints [0] = paceCable1CurveCPoints [3] + (new Vector2 (-0.25f * glo.sp, 0.5f * glo.bs));
					paceWire1CurveCPoints [1] = paceWire1CurveCPoints [0] + (new Vector2 (-0.25f * glo.sp, -2f * glo.bs));
				}
				paceWire1bCurveCPoints [0] = paceCable1CurveCPoints [3];
				paceWire1bCurveCPoints [1] = paceWire1bCurveCPoints [0] + (new Vector2 (0.25f * glo.bs, -glo.bs));
			}
		}
		Vector3 v3;

		// Points 2 to 4 come from the first thorax anchor, using the jr or fr variant on the right
		// route and jl or fl otherwise.
		if (glo.paceWireJugF) {
			if (glo.paceWireRF && !glo.paPESu) {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1jr.transform.position);
			} else {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1jl.transform.position);
			}
			// WorldToScreenPoint already gives bottom-left pixel coordinates, the same space as
			// the lines, so z is dropped and no y flip is needed, unlike for the panel points.
			v2 = new Vector2 (v3.x, v3.y);
			if (glo.paceWireRF && !glo.paPESu) {
				paceWire1CurveCPoints [2] = v2 + (new Vector2 (-4f * glo.bs, 1f * glo.bs));
				paceWire1CurveCPoints [3] = v2 + (new Vector2 (-1f * glo.bs, 0f));
				paceWire1CurveCPoints [4] = v2;
				paceWire1bCurveCPoints [2] = v2 + (new Vector2 (-4f * glo.bs, 1f * glo.bs));
				paceWire1bCurveCPoints [3] = v2 + (new Vector2 (-1f * glo.bs, 0f));
				paceWire1bCurveCPoints [4] = v2;
			} else {
				paceWire1CurveCPoints [2] = v2 + (new Vector2 (4f * glo.bs, 0f));
				paceWire1CurveCPoints [3] = v2 + (new Vector2 (1f * glo.bs, 0f));
				paceWire1CurveCPoints [4] = v2;
				paceWire1bCurveCPoints [2] = v2 + (new Vector2 (4f * glo.bs, 0f));
				paceWire1bCurveCPoints [3] = v2 + (new Vector2 (1f * glo.bs, 0f));
				paceWire1bCurveCPoints [4] = v2;
			}
		} else if (glo.paceWireFemF) {
			if (glo.paceWireRF && !glo.paPESu) {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1fr.transform.position);
			} else {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1fl.transform.position);
			}
			v2 = new Vector2 (v3.x, v3.y);
			if (glo.paceWireRF && !glo.paPESu) {
				paceWire1CurveCPoints [2] = v2 + (new Vector2 (-1f * glo.bs, -1f * glo.bs));
				paceWire1CurveCPoints [3] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.bs));
				paceWire1CurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
				paceWire1bCurveCPoints [2] = v2 + (new Vector2 (-1f * glo.bs, -1f * glo.bs));
				paceWire1bCurveCPoints [3] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.bs));
				paceWire1bCurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
			} else {
				paceWire1CurveCPoints [2] = v2 + (new Vector2 (1f * glo.bs, -1f * glo.bs));
				paceWire1CurveCPoints [3] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.bs));
				paceWire1CurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
				paceWire1bCurveCPoints [2] = v2 + (new Vector2 (1f * glo.bs, -1f * glo.bs));
				paceWire1bCurveCPoints [3] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.bs));
				paceWire1bCurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
			}
		}
		// Points 5 to 13 follow anchors 2 to 10. On the jugular route, anchors 2 to 6 always come
		// from the jl set, whatever the side; only the femoral route switches between fr and fl.
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2jl.transform.position);
		} else if (glo.paceWireRF && !glo.paPESu) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		// Every anchor point is shifted half an sp to the left. Wire 2 uses the opposite shift, so
		// the two wires do not overlap.
		paceWire1CurveCPoints [5] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3jl.transform.position);
		} else if (glo.paceWireRF && !glo.paPESu) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [6] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4jl.transform.position);
		} else if (glo.paceWireRF && !glo.paPESu) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [7] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5jl.transform.position);
		} else if (glo.paceWireRF && !glo.paPESu) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [8] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6jl.transform.position);
		} else if (glo.paceWireRF && !glo.paPESu) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [9] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		// Anchors 7 to 10 have one variant per route and no side variant.
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw7j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw7f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [10] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw8j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw8f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [11] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw9j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw9f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [12] = v2 + (new Vector2 (-0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw10j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw10f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [13] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.bs));
		// The wire ends on the projected position of marker paM[6].
		v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (paM [6].transform.position);
		v2 = new Vector2 (v3.x, v3.y);
		paceWire1CurveCPoints [14] = v2;
		// Point 15 sits 0.1 px from point 14. The last stretch of the spline is then almost zero
		// length, and the wire ends on the marker.
		paceWire1CurveCPoints [15] = v2 + new Vector2 (0.1f, 0.1f);
		// Recomputes 301 points from 16 control points on every call. The second wire uses only
		// its 5 control points, so it ends near the first anchor.
		paceWire1Curve.MakeSpline (paceWire1CurveCPoints, paceWire1CurveNP, 0, false);
		paceWire1bCurve.MakeSpline (paceWire1bCurveCPoints, paceWire1bCurveNP, 0, false);
		paceCable1Curve.MakeSpline (paceCable1CurveCPoints, paceCable1CurveNP, 0, false);
	}

	/** @fn
	 *  @brief Set the vector line for PA (bipolar wire).
	 */
	void setPaceWire2 () {
		// Only dual mode calls this. Wire 2's socket is 2.5 bs in from the left edge of the epg
		// panel, where wire 1's is near the right edge.
		Vector2 v2 = new Vector2 (glo.paPESepgRect.x + 2.5f * glo.bs, glo.resY - glo.paPESepgRect.y - 0.5f * glo.bs);
		paceCable2CurveCPoints [0] = v2;
		// Unlike wire 1, this checks paceWireRF alone, without the paPESu condition.
		if (glo.paceWireRF) {
			paceCable2CurveCPoints [1] = v2 + (new Vector2 (0f, 3f * glo.bs));
			paceCable2CurveCPoints [2] = v2 + (new Vector2 (13f * glo.bs, 3f * glo.bs));
			if (glo.paceWireJugF) {
				paceCable2CurveCPoints [3] = v2 + (new Vector2 (13.5f * glo.bs, 3f * glo.bs));

				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					// Wire 2 always uses the A connector images; there is no choice based on
					// paceWire1AF.
					gstyle = "epgCableAjugRBox";
					GUI.Box (new Rect (glo.paPESepgRect.x + glo.paPESepgRect.width + 5f * glo.bs, glo.paPESepgRect.y - 4.5f * glo.bs, 3f * glo.bs, 4f * glo.bs), "", gstyle);
				}
				paceWire2CurveCPoints [0] = paceCable2CurveCPoints [3] + (new Vector2 (glo.bs, 0.5f * glo.bs));
				paceWire2CurveCPoints [1] = paceWire2CurveCPoints [0] + (new Vector2 (2f * glo.bs, 0f));
				paceWire2bCurveCPoints [0] = paceCable2CurveCPoints [3] + (new Vector2 (glo.bs, -0.5f * glo.bs));
				paceWire2bCurveCPoints [1] = paceWire2bCurveCPoints [0] + (new Vector2 (2f * glo.bs, 0f));
			} else {
				paceCable2CurveCPoints [3] = v2 + (new Vector2 (13f * glo.bs, -7f * glo.bs));
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						gstyle = "epgCableAfemBox";
						GUI.Box (new Rect (glo.paPESepgRect.x + glo.paPESepgRect.width + 3.2f * glo.bs, glo.paPESepgRect.y + 6f * glo.bs, 4f * glo.bs, 3f * glo.bs), "", gstyle);
				}
				paceWire2CurveCPoints [0] = paceCable2CurveCPoints [3] + (new Vector2 (-0.25f * glo.bs, -glo.bs));
				paceWire2CurveCPoints [1] = paceWire2CurveCPoints [0] + (new Vector2 (0f, -2f * glo.bs));
				paceWire2bCurveCPoints [0] = paceCable2CurveCPoints [3] + (new Vector2 (0.25f * glo.bs, -glo.bs));
				paceWire2bCurveCPoints [1] = paceWire2bCurveCPoints [0] + (new Vector2 (0f, -2f * glo.bs));
			}
		} else {
			// Left routing for wire 2 rises only 2 bs and runs 3 bs left, a shorter cable than
			// wire 1's.
			paceCable2CurveCPoints [1] = v2 + (new Vector2 (0f, 2f * glo.bs));
			paceCable2CurveCPoints [2] = v2 + (new Vector2 (-3f * glo.bs, 2f * glo.bs));
			if (glo.paceWireJugF) {
				paceCable2CurveCPoints [3] = v2 + (new Vector2 (-4f * glo.bs, 2f * glo.bs));

				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					gstyle = "epgCableAjugLBox";
					GUI.Box (new Rect (glo.paPESepgRect.x - 3.5f * glo.bs, glo.paPESepgRect.y - 3.5f * glo.bs, 3f * glo.bs, 4f * glo.bs), "", gstyle);
				}
				paceWire2CurveCPoints [0] = paceCable2CurveCPoints [3];
				paceWire2CurveCPoints [1] = paceWire2CurveCPoints [0] + (new Vector2 (-2f * glo.bs, 0.5f * glo.bs));
				paceWire2bCurveCPoints [0] = paceCable2CurveCPoints [3];
				paceWire2bCurveCPoints [1] = paceWire2bCurveCPoints [0] + (new Vector2 (-2f * glo.bs, -0.5f * glo.bs));
			} else {
				paceCable2CurveCPoints [3] = v2 + (new Vector2 (-3.5f * glo.bs, -7f * glo.bs));
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
						gstyle = "epgCableAfemBox";
						GUI.Box (new Rect (glo.paPESepgRect.x - 3f * glo.bs, glo.paPESepgRect.y + 6f * glo.bs, 4f * glo.bs, 3f * glo.bs), "", gstyle);
				}
				paceWire2CurveCPoints [0] = paceCable2CurveCPoints [3];
				paceWire2CurveCPoints [1] = paceWire2CurveCPoints [0] + (new Vector2 (-0.5f * glo.bs, -2f * glo.bs));
				paceWire2bCurveCPoints [0] = paceCable2CurveCPoints [3];
				paceWire2bCurveCPoints [1] = paceWire2bCurveCPoints [0] + (new Vector2 (0.5f * glo.bs, -2f * glo.bs));
			}
		}
		Vector3 v3;
		// Points 2 to 4 use the first thorax anchor with extra offsets of half an sp, placing wire
		// 2 on the other side of wire 1 at the anchor.
		if (glo.paceWireJugF) {
			if (glo.paceWireRF) {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1jr.transform.position);
				v2 = new Vector2 (v3.x, v3.y);
				paceWire2CurveCPoints [2] = v2 + (new Vector2 (-4f * glo.bs, glo.bs - 0.5f * glo.sp));
				paceWire2CurveCPoints [3] = v2 + (new Vector2 (-1f * glo.bs, -0.5f * glo.sp));
				paceWire2CurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.sp));
				paceWire2bCurveCPoints [2] = v2 + (new Vector2 (-4f * glo.bs, glo.bs - 0.5f * glo.sp));
				paceWire2bCurveCPoints [3] = v2 + (new Vector2 (-1f * glo.bs, -0.5f * glo.sp));
				paceWire2bCurveCPoints [4] = v2 + (new Vector2 (-0.5f * glo.sp, -0.5f * glo.sp));
			} else {
				v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1jl.transform.position);
				v2 = new Vector2 (v3.x, v3.y);
				paceWire2CurveCPoints [2] = v2 + (new Vector2 (4f * glo.bs, -0.5f * glo.sp));
				paceWire2CurveCPoints [3] = v2 + (new Vector2 (1f * glo.bs, -0.5f * glo.sp));
				paceWire2CurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.sp));
				paceWire2bCurveCPoints [2] = v2 + (new Vector2 (4f * glo.bs, -0.5f * glo.sp));
				paceWire2bCurveCPoints [3] = v2 + (new Vector2 (1f * glo.bs, -0.5f * glo.sp));
				paceWire2bCurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.sp));
			}
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1fr.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [2] = v2 + (new Vector2 (-1f * glo.bs + 0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2CurveCPoints [3] = v2 + (new Vector2 (0.5f * glo.sp, -0.25f * glo.bs));
			paceWire2CurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
			paceWire2bCurveCPoints [2] = v2 + (new Vector2 (-1f * glo.bs + 0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2bCurveCPoints [3] = v2 + (new Vector2 (0.5f * glo.sp, -0.25f * glo.bs));
			paceWire2bCurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw1fl.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [2] = v2 + (new Vector2 (1f * glo.bs + 0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2CurveCPoints [3] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2CurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
			paceWire2bCurveCPoints [2] = v2 + (new Vector2 (1f * glo.bs + 0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2bCurveCPoints [3] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.bs));
			paceWire2bCurveCPoints [4] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		}
		// Anchors 2 to 10 follow the same jl, fr and fl choice as in setPaceWire1, but shifted
		// right by half an sp.
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2jl.transform.position);
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw2fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [5] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3jl.transform.position);
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw3fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [6] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4jl.transform.position);
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw4fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		// Point 7 is shifted only a quarter sp, and points 8 and 9 are also lowered by half an sp.
		paceWire2CurveCPoints [7] = v2 + (new Vector2 (0.25f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5jl.transform.position);
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw5fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [8] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.sp));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6jl.transform.position);
		} else if (glo.paceWireRF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6fr.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw6fl.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [9] = v2 + (new Vector2 (0.5f * glo.sp, -0.5f * glo.sp));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw7j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw7f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [10] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw8j.transform.position);
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw8f.transform.position);
		}
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [11] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		// On the jugular route, points 12 and 13 are lifted by 0.5 and 0.25 bs; on the femoral
		// route, only point 13 is lifted, by 0.5 bs.
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw9j.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [12] = v2 + (new Vector2 (0.5f * glo.sp, 0.5f * glo.bs));
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw9f.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [12] = v2 + (new Vector2 (0.5f * glo.sp, 0f));
		}
		if (glo.paceWireJugF) {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw10j.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [13] = v2 + (new Vector2 (0.5f * glo.sp, 0.25f * glo.bs));
		} else {
			v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (tpw10f.transform.position);
			v2 = new Vector2 (v3.x, v3.y);
			paceWire2CurveCPoints [13] = v2 + (new Vector2 (0.5f * glo.sp, 0.5f * glo.bs));
		}
		// The wire ends on the projected position of paM[7]. Point 15 is offset by 0.1 px so the
		// spline closes there, as for wire 1.
		v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (paM [7].transform.position);
		v2 = new Vector2 (v3.x, v3.y);
		paceWire2CurveCPoints [14] = v2;
		paceWire2CurveCPoints [15] = v2 + new Vector2 (0.1f, 0.1f);
		paceWire2Curve.MakeSpline (paceWire2CurveCPoints, paceWire2CurveNP, 0, false);
		paceWire2bCurve.MakeSpline (paceWire2bCurveCPoints, paceWire2bCurveNP, 0, false);
		paceCable2Curve.MakeSpline (paceCable2CurveCPoints, paceCable2CurveNP, 0, false);
	}

	/** @fn
	 *  @brief Colour vector lines from black to PA (bipolar wire) coulors.
	 */
	void animPaceWire1IN () {
		// Called every frame while animPaceWire1INF is set. It paints the cable and then the wires
		// from their start toward their end, growing over time.
		int nr;
		Color cCableWhite = new Color (255f, 255f, 255f, 1f);
		Color cWireGrey = new Color (210f / 255f, 210f / 255f, 210f / 255f, 1f);
		Color cCableBlue = new Color (133f / 255f, 194f / 255f, 240f / 255f, 1f);
		Color cCable;

		// The cable colour depends on paceWire1AF: blue when it is set, white otherwise. The wires
		// are always grey.
		if (glo.paceWire1AF) {
			cCable = cCableBlue;
		} else {
			cCable = cCableWhite;
		}
		// Number of segments revealed so far. With NP 100, paceCable1AnimDUR 2 and 0.5 s elapsed,
		// nr = 25, so segments 0 to 25 become opaque. A negative nr, before the start, or nr of NP
		// or more, after the end, changes nothing.
		nr = Mathf.FloorToInt (paceCable1CurveNP * (Time.time - glo.paceCable1AnimSTin) / glo.paceCable1AnimDUR);
		if (nr >= 0 && nr < paceCable1CurveNP) {
			paceCable1Curve.SetColor (cCable, 0, nr);
		}
		// The wire uses its own start time, which startPaceWire1 sets after the cable's start by
		// the cable duration rounded to whole seconds. For example, a cable duration of 1.6 gives
		// a 2 s gap.
		nr = Mathf.FloorToInt (paceWire1CurveNP * (Time.time - glo.paceWire1AnimSTin) / glo.paceWire1AnimDUR);
		if (nr >= 0 && nr < paceWire1CurveNP) {
			paceWire1Curve.SetColor (cWireGrey, 0, nr);
		}
		// The second wire is painted with the same timing as the main wire, but only where it is
		// drawn at all.
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			nr = Mathf.FloorToInt (paceWire1bCurveNP * (Time.time - glo.paceWire1AnimSTin) / glo.paceWire1AnimDUR);
			if (nr >= 0 && nr < paceWire1bCurveNP) {
				paceWire1bCurve.SetColor (cWireGrey, 0, nr);
			}
		}
		// Completion depends only on the wire's end time. Until then this method keeps being
		// called; after it, the animation flag is cleared and the wire counts as in place.
		if (Time.time > glo.paceWire1AnimSTin + glo.paceWire1AnimDUR) {
			glo.animPaceWire1INF = false;
			glo.paceWire1INF = true;
			// In one-step mode, the label is skipped and pacing is set up directly. paFFepgPostW1
			// is cleared and the method returns.
			if (glo.paFFepgPostW1) {
				if (glo.paPESu) {
					glo.paFFtpw = true;
					// For paPESu the call passes marker index 6 and the paFFtpw flag, then scales
					// the ECG and asks for all spikes to be cleared.
					pac.actionPace (6, -1, -1, -1, glo.paFFtpw, false);
					ini.scaleECG (6, false);
					glo.clearAllSpikesF = true;
				} else if (glo.paPESepg) {
					if (glo.epgSingleF) {
						glo.paFFepg = true;
						pac.actionPace (6, -1, -1, -1, glo.paFFepg, true);
						ini.scaleECG (6, false);
						glo.clearAllSpikesF = true;
					} else if (glo.epgDualF && glo.paceWire2INF) {
						tutoGP.setPaDualMode (7, 6, glo.epgDualModeId, false, true);
					}
				}
				glo.paFFepgPostW1 = false;
				return;
			} else {
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					// For product tag 17 or tutorial level 60, on tutorial pages 13 to 15 or from
					// epgKnowledgeSP onward, the place label is turned off instead of shown.
					if (glo.tutoPageId == 13 || glo.tutoPageId == 14 || glo.tutoPageId == 15 || glo.tutoPageId >= glo.epgKnowledgeSP) {
						glo.paceWirePlace1F = false;
						glo.paceWirePlaceLabel1ST = 0f;
						glo.paceWirePlaceLabel1F = false;
						return;
					}
				}
				// Starts the timed place label. showPaceWirePlaceLabel1 draws it until
				// paceWirePlaceLabel1DUR has passed.
				glo.paceWirePlace1F = true;
				glo.paceWirePlaceLabel1ST = Time.time;
				glo.paceWirePlaceLabel1F = true;
			}
		}
	}

	/** @fn
	 *  @brief Colour vector lines from black to PA (bipolar wire) coulors.
	 */
	void animPaceWire2IN () {
		// Same reveal scheme as animPaceWire1IN, but the cable is always blue.
		int nr;
		Color cCableBlue = new Color (133f / 255f, 194f / 255f, 240f / 255f, 1f);
		Color cWireGrey = new Color (210f / 255f, 210f / 255f, 210f / 255f, 1f);
		nr = Mathf.FloorToInt (paceCable2CurveNP * (Time.time - glo.paceCable2AnimSTin) / glo.paceCable2AnimDUR);
		if (nr >= 0 && nr < paceCable2CurveNP) {
			paceCable2Curve.SetColor (cCableBlue, 0, nr);
		}
		nr = Mathf.FloorToInt (paceWire2CurveNP * (Time.time - glo.paceWire2AnimSTin) / glo.paceWire2AnimDUR);
		if (nr >= 0 && nr < paceWire2CurveNP) {
			paceWire2Curve.SetColor (cWireGrey, 0, nr);
		}
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			nr = Mathf.FloorToInt (paceWire2bCurveNP * (Time.time - glo.paceWire2AnimSTin) / glo.paceWire2AnimDUR);
			if (nr >= 0 && nr < paceWire2bCurveNP) {
				paceWire2bCurve.SetColor (cWireGrey, 0, nr);
			}
		}
		if (Time.time > glo.paceWire2AnimSTin + glo.paceWire2AnimDUR) {
			glo.animPaceWire2INF = false;
			glo.paceWire2INF = true;
			if (glo.paFFepgPostW2) {
				// In dual mode the pair is configured only if wire 1 is already in. Otherwise the
				// end of wire 1's animation does it.
				if (glo.epgDualF && glo.paceWire1INF) {
					tutoGP.setPaDualMode (7, 6, glo.epgDualModeId, false, true);
				}
				glo.paFFepgPostW2 = false;
			} else { 
				if (glo.productTag == 17 || glo.tutoLevelId == 60) {
					// From epgKnowledgeSP onward, both place labels are cleared, not only wire
					// 2's.
					if (glo.tutoPageId >= glo.epgKnowledgeSP) {
						glo.paceWirePlace1F = false;
						glo.paceWirePlaceLabel1ST = 0f;
						glo.paceWirePlaceLabel1F = false;
						glo.paceWirePlace2F = false;
						glo.paceWirePlaceLabel2ST = 0f;
						glo.paceWirePlaceLabel2F = false;
						return;
					}
				}
				// Wire 2's label has its own flag and start time, drawn by
				// showPaceWirePlaceLabel2.
				glo.paceWirePlace2F = true;
				glo.paceWirePlaceLabel2ST = Time.time;
				glo.paceWirePlaceLabel2F = true;
			}
		}
	}

	/** @fn
	 *  @brief Draw vector lines.
	 */
	void drawPaceWire1 () {
		// Called from OnGUI right after setPaceWire1, so Draw uses the points just rebuilt for
		// this camera pose.
		paceWire1Curve.active = true;
		paceWire1Curve.Draw ();
		// The second wire is drawn only for product tag 17 or tutorial level 60. Elsewhere it
		// stays inactive, although it is still rebuilt.
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire1bCurve.active = true;
			paceWire1bCurve.Draw ();
		}
		paceCable1Curve.active = true;
		paceCable1Curve.Draw ();
	}

	/** @fn
	 *  @brief Draw vector lines.
	 */
	void drawPaceWire2 () {
		paceWire2Curve.active = true;
		paceWire2Curve.Draw ();
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire2bCurve.active = true;
			paceWire2bCurve.Draw ();
		}
		paceCable2Curve.active = true;
		paceCable2Curve.Draw ();
	}

	/** @fn
	 *  @brief Draw 'RA or LA' label near PA (bipolar wire) object.
	 */
	void showPaceWirePlaceLabel1 () {
		// Draws while the label's time window is open. After it, the flag is cleared, so OnGUI
		// stops calling this.
		if (Time.time < glo.paceWirePlaceLabel1ST + glo.paceWirePlaceLabel1DUR) {
			// The label is centred under marker paM[6]. With the marker at screen (500, 300), resY
			// 1080 and bs 10, the rectangle starts at GUI (450, 790).
			Vector3 v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (paM [6].transform.position);
			// Both place labels show the same entry, glo.guiName[368].
			string str = glo.guiName [368];

			gstyle = "mdt4Label";
			GUI.Label (new Rect (v3.x - 5f * glo.bs, glo.resY - v3.y + glo.bs, 10f * glo.bs, 4f * glo.bs), str, gstyle);
		} else {
			glo.paceWirePlaceLabel1F = false;
			glo.paceWirePlaceLabel1ST = 0f;
		}
	}

	/** @fn
	 *  @brief Draw 'RA or LA' label near PA (bipolar wire) object.
	 */
	void showPaceWirePlaceLabel2 () {
		// Same as the wire 1 label, but anchored to paM[7] and timed by the wire 2 fields.
		if (Time.time < glo.paceWirePlaceLabel2ST + glo.paceWirePlaceLabel2DUR) {
			Vector3 v3 = cam.GetComponent <Camera> ().WorldToScreenPoint (paM [7].transform.position);
			string str = glo.guiName [368];

			gstyle = "mdt4Label";
			GUI.Label (new Rect (v3.x - 5f * glo.bs, glo.resY - v3.y + glo.bs, 10f * glo.bs, 4f * glo.bs), str, gstyle);
		} else {
			glo.paceWirePlaceLabel2F = false;
			glo.paceWirePlaceLabel2ST = 0f;
		}
	}

	/** @fn
	 *  @brief Draw 'Electricity 1 or 2' label near PA (bipolar wire) object.
	 */
	void showPaceWirePowerLabel () {
		// A Vector2 assigned to a Vector3 gets z = 0. Only x and y are used for the label
		// rectangle.
		Vector3 v3 = new Vector2 (0f, 0f);
		string str = "";

		str = glo.guiName [569];
		if (Time.time < glo.paceWirePowerLabelST + glo.paceWirePowerLabelDUR) {
			// paPESu puts the label 12 bs left of and 2 bs above its panel. Both epg modes use the
			// same spot beside the panel's right edge.
			if (glo.paPESu) {
				v3 = new Vector2 (glo.paPESuRect.x - 12f * glo.bs, glo.paPESuRect.y - 2f * glo.bs);
			} else if (glo.paPESepg && glo.epgSingleF) {
				v3 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width + glo.sp, glo.paPESepgRect.y - glo.bs);
			} else if (glo.paPESepg && glo.epgDualF) {
				v3 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width + glo.sp, glo.paPESepgRect.y - glo.bs);
			}
			gstyle = "mdt4Label";
			GUI.Label (new Rect (v3.x, v3.y, 8f * glo.bs, 4f * glo.bs), str, gstyle);
		} else {
			// When the time is up, the flag and start time are reset, and OnGUI stops calling
			// this.
			glo.paceWirePowerLabelF = false;
			glo.paceWirePowerLabelST = 0f;
		}
	}

	/** @fn
	 *  @brief Draw 'Miliamps' label near PA (bipolar wire) object.
	 */
	void showPacePowerLabel () {
		Vector3 v3 = new Vector2 (0f, 0f);
		string str = "";

		// Uses glo.guiName[570]. The position follows the same mode rules as the power label,
		// except that single mode centres it on the panel's height.
		str = glo.guiName [570];
		if (Time.time < glo.pacePowerLabelST + glo.pacePowerLabelDUR) {
			if (glo.paPESu) {
				v3 = new Vector2 (glo.paPESuRect.x - 12f * glo.bs, glo.paPESuRect.y - 2f * glo.bs);
			} else if (glo.paPESepg && glo.epgSingleF) {
				v3 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width + glo.sp, glo.paPESepgRect.y + glo.paPESepgRect.height / 2f);
			} else if (glo.paPESepg && glo.epgDualF) {
				v3 = new Vector2 (glo.paPESepgRect.x + glo.paPESepgRect.width + glo.sp, glo.paPESepgRect.y + glo.bs);
			}
			gstyle = "mdt4Label";
			GUI.Label (new Rect (v3.x, v3.y, 8f * glo.bs, 4f * glo.bs), str, gstyle);
		} else {
			// Ends the label when its time window closes.
			glo.pacePowerLabelF = false;
			glo.pacePowerLabelST = 0f;
		}
	}

	/// <summary>
	/// Handles the start request from LateUpdate. Within one frame it shows the marker, turns the
	/// wire on for OnGUI, and sets the animation timing.
	/// </summary>
	void startPaceWire1 () {
		// The end marker switches to the cyan X-ray material before it is shown.
		paM [6].GetComponent <Renderer> ().material = cyanxM;
		paM [6].GetComponent <Renderer> ().enabled = true;
		// Passes marker index 6, the same paM slot that setPaceWire1 uses as the wire's end point.
		ini.setMarkerPA (6);
		glo.paceWire1ONF = true;
		// The cable starts revealing now. The wire starts after the cable duration rounded to
		// whole seconds, so the wire appears to come out of the cable.
		glo.paceCable1AnimSTin = Time.time;
		glo.paceWire1AnimSTin = Time.time + Mathf.RoundToInt (glo.paceCable1AnimDUR);
		// From the next LateUpdate, animPaceWire1IN runs each frame until the wire's time is over.
		glo.animPaceWire1INF = true;
	}

	/// <summary>
	/// Only switches visibility back on; colours, timing and the Global flags stay as they were,
	/// unlike resetPaceWire1.
	/// </summary>
	void showPaceWire1 () {
		paM [6].GetComponent <Renderer> ().enabled = true;
		paceWire1Curve.active = true;
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire1bCurve.active = true;
		}
		paceCable1Curve.active = true;
	}

	/// <summary>
	/// Hides without changing colours or flags. showPaceWire1 can restore the same state.
	/// </summary>
	void hidePaceWire1 () {
		paM [6].GetComponent <Renderer> ().enabled = false;
		paceWire1Curve.active = false;
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire1bCurve.active = false;
		}
		paceCable1Curve.active = false;
	}

	/// <summary>
	/// Same sequence as startPaceWire1, for wire 2.
	/// </summary>
	void startPaceWire2 () {
		paM [7].GetComponent <Renderer> ().material = cyanxM;
		paM [7].GetComponent <Renderer> ().enabled = true;
		// Wire 2 uses pace marker index 7 for its renderer, its screen end point and setMarkerPA.
		ini.setMarkerPA (7);
		glo.paceWire2ONF = true;
		glo.paceCable2AnimSTin = Time.time;
		glo.paceWire2AnimSTin = Time.time + Mathf.RoundToInt (glo.paceCable2AnimDUR);
		glo.animPaceWire2INF = true;
	}

	void showPaceWire2 () {
		paM [7].GetComponent <Renderer> ().enabled = true;
		paceWire2Curve.active = true;
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire2bCurve.active = true;
		}
		paceCable2Curve.active = true;
	}

	void hidePaceWire2 () {
		paM [7].GetComponent <Renderer> ().enabled = false;
		paceWire2Curve.active = false;
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			paceWire2bCurve.active = false;
		}
		paceCable2Curve.active = false;
	}

    /// <summary>
    /// Builds the 3D lead line as a world-space Vector3 line and leaves it inactive. The lead mesh
    /// itself is handled by LateUpdate and deformCSPlead.
    /// </summary>
    void initCSPlead () {
        int i;

        // 72 segments give 73 points. deformCSPlead's vertex indexing, with six vertices per
        // point, depends on this count.
        cspLeadCurveNS = 72;
        cspLeadCurveNP = cspLeadCurveNS + 1;
        cspLeadCurvePoints = new Vector3 [cspLeadCurveNP];
        for (i = 0; i < cspLeadCurveNP; i++) {
            cspLeadCurvePoints [i] = new Vector3 (0f, 0f, 0f);
        }
        // Joins.None with width cspW. The points are world positions, not pixels.
        cspLeadCurve = new VectorLine ("", new List <Vector3> (cspLeadCurvePoints), null, cspW, LineType.Continuous, Joins.None);
        cspLeadCurve.drawDepth = 0;
        // Ten control points, matching indices 0 to 9 written by setCSPleadCurve.
        cspLeadCurveCNP = 10;
        cspLeadCurveCPoints = new Vector3 [cspLeadCurveCNP];
        for (i = 0; i < cspLeadCurveCNP; i++) {
            cspLeadCurveCPoints [i] = new Vector3 (0f, 0f, 0f);
        }
        resetCSPlead ();
    }

/** @fn
 *  @brief Set the vector line for CSP.
 */
    void resetCSPlead () {
        // Opaque cyan and inactive: the line is ready to show but not drawn.
        Color cCSPleadCyan = new Color (0f, 255f, 255f, 1f);
        cspLeadCurve.SetColor (cCSPleadCyan);
        cspLeadCurve.active = false;
    }

    void showCSPlead () {
        cspLeadCurve.active = true;
    }

    void hideCSPlead () {
        cspLeadCurve.active = false;
    }

    /// <summary>
    /// Draw3DAuto makes the line redraw itself each frame in 3D, so it does not need a per-frame
    /// Draw call.
    /// </summary>
    void drawCSPlead () {
		cspLeadCurve.active = true;
		cspLeadCurve.Draw3DAuto ();
    }

    /// <summary>
    /// Rebuilds the lead path from marker positions. It runs every frame from LateUpdate while the
    /// overlay guard holds.
    /// </summary>
    void setCSPleadCurve () {
        cspLeadCurveCPoints [0] = csp1.transform.position;
        cspLeadCurveCPoints [1] = csp2.transform.position;
        cspLeadCurveCPoints [2] = csp3.transform.position;
        cspLeadCurveCPoints [3] = csp4.transform.position;
        cspLeadCurveCPoints [4] = csp5.transform.position;
        cspLeadCurveCPoints [5] = csp6.transform.position;
        cspLeadCurveCPoints [6] = csp7.transform.position;
        cspLeadCurveCPoints [7] = csp8.transform.position;// cspRA
        Vector3 cspPos;

        // The first raised placement flag wins, in this order. Point 9 is placed on the chosen
        // target, and point 8 is placed 2 sp beside it, so the end bends in from one side.
        if (glo.cspSetLVSPf) {
            cspPos = cspLVS.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            // Offset from the tip for these targets. For example, with sp 0.5 and the target at
            // (1, 2, 3), point 8 is (2, 1.5, 3).
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetNSHBPf) {
            cspPos = cspNSHB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetSHBPf) {
            cspPos = cspSHB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetNSRBBPf) {
            cspPos = cspNSRBB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetSRBBPf) {
            cspPos = cspSRBB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetNSLBBPf) {
            cspPos = cspNSLBB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetSLBBPf) {
            cspPos = cspSLBB.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, -1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetNSLAFPf) {
            cspPos = cspNSLAF.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            // These two targets use an upward y offset instead of a downward one.
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, 1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetSLAFPf) {
            cspPos = cspSLAF.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, 1f * glo.sp, 0f);// cspRA
        } else if (glo.cspSetNSLPFPf) {
            cspPos = cspNSLPF.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            // These two targets use a purely horizontal offset.
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, 0f, 0f);// cspRA
        } else if (glo.cspSetSLPFPf) {
            cspPos = cspSLPF.transform.position;
            cspLeadCurveCPoints [9] = cspPos;
            cspLeadCurveCPoints [8] = cspPos + new Vector3 (2f * glo.sp, 0f, 0f);// cspRA
        } else {
            // With no placement flag raised, the end follows the csp9 and csp10 markers.
            cspLeadCurveCPoints [8] = csp9.transform.position;
            cspLeadCurveCPoints [9] = csp10.transform.position;
        }
        // Writes 73 world points into points3. deformCSPlead reads them later in the same
        // LateUpdate.
        cspLeadCurve.MakeSpline (cspLeadCurveCPoints, cspLeadCurveNS, false);
    }

    /// <summary>
    /// Reshapes the lead mesh so that its curved end follows the spline. Each curve point owns a
    /// ring of six vertices, which is moved so its centre sits on that point.
    /// </summary>
    void deformCSPlead () {
        // Writing to sharedMesh changes the mesh for every renderer that uses it, not just
        // cspLeadD.
        Mesh cspLeadDm = cspLeadD.GetComponent <MeshFilter> ().sharedMesh;//mesh we wish to deform
        Vector3[] meshDmV = cspLeadDm.vertices;//vertices of the deformed mesh we wish to change
        Vector3[] meshRmV = cspLeadR.GetComponent <MeshFilter>().sharedMesh.vertices;//vertices of the reference mesh that is used to build deformed cspLeadD

        // Only curve points 52 to 72 are applied. This needs at least 6 × 73 = 438 vertices, laid
        // out in curve order in both meshes.
        for (int i = 52; i < cspLeadCurveNP; i++) {//i = 0 left end of the lead and i<52 straight part
            Vector3 cspCurvePointGlobal = cspLeadCurve.points3 [i]; //i-th point on the curve of the right end of the cspLead
            int v6i = 6 * i;//6 vertices belong to each point on the curve
            int v6i_1 = v6i + 5;
            Vector3 cspCurvePointLocal = Vector3.zero; //local cspLeadD position vector used during deformation

            // The average of the ring's six reference vertices gives the ring centre in mesh
            // space.
            for (int v=v6i; v<=v6i_1; v++) {
                cspCurvePointLocal += meshRmV [v];//assume that the pivot point of the model is at the local origin
            }
            cspCurvePointLocal /= 6f;

            // Every vertex in the ring moves by the same offset, so the ring keeps its shape. With
            // the centre at (0, 0, 1) and the curve point at (0.2, 0, 1.5), all six shift by (0.2,
            // 0, 0.5).
            Vector3 diff = cspCurvePointGlobal - cspCurvePointLocal;
            for (int v=v6i; v<=v6i_1; v++) {
                meshDmV [v] = meshRmV[v] + diff;
            }
        }
        // Without this assignment the edits stay in the local array; the vertices property returns
        // a copy.
        cspLeadDm.vertices = meshDmV;
    }

	/// <summary>
	/// For each reference marker, finds the nearest vertex of /CON/Vb, moves the marker onto that
	/// vertex, and stores the index on Global. The septal and four L markers also store the cell
	/// index for that vertex.
	/// </summary>
	void setLVrefs () {
		int i;
		float _dist;
		// The vertices are in the mesh's local space, yet they are compared with and copied to
		// world positions directly. This lines up when that object's transform is the identity.
		Mesh LV = GameObject.Find ("/CON/Vb").GetComponent <MeshFilter> ().sharedMesh;
		Vector3[] LVVertices = LV.vertices;
		int nVertices = LV.vertexCount;
		// The S-L delay (SimV/SimP) waits for cells: the cell under each vertex comes from the
		// surface-to-cell table of the same mesh.
		int[] vbP1 = GameObject.Find ("/Fiber/V").GetComponent <LoadVSH> ().vbP1;
		int vertexFound;
		float minDist;
		Vector3 _slPosRef;

		// Linear search. The squared distance keeps the same order as the distance without a
		// square root, and strict < keeps the lowest index on ties; with distances 4, 1, 1 the
		// result is index 1. An empty mesh leaves index 0.
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slS.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		// The septal vertex is stored twice, as conLVRefSept and slRefPS, and its cell index comes
		// from vbP1.
		glo.conLVRefSept = vertexFound;
		glo.slRefPS = vertexFound;
		glo.slRefCS = vbP1 [vertexFound];
		// The marker is snapped onto the vertex, so later reads of its position give the exact
		// mesh point.
		slS.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slP.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		// The posterior and apex references store only the vertex index; there is no cell lookup.
		glo.conLVRefPost = vertexFound;
		slP.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slA.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		glo.conLVRefApex = vertexFound;
		slA.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slL1.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		// L1 to L4 each store both the vertex index (P) and the cell index (C) from vbP1.
		glo.slRefPL1 = vertexFound;
		glo.slRefCL1 = vbP1 [vertexFound];
		slL1.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slL2.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		glo.slRefPL2 = vertexFound;
		glo.slRefCL2 = vbP1 [vertexFound];
		slL2.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slL3.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		glo.slRefPL3 = vertexFound;
		glo.slRefCL3 = vbP1 [vertexFound];
		// The L3 vertex is also published as the lateral reference.
		glo.conLVRefLat = vertexFound;
		slL3.transform.position = LVVertices [vertexFound];
		vertexFound = 0;
		minDist = Mathf.Infinity;
		_slPosRef = slL4.transform.position;
		for (i = 0; i < nVertices; i++) {
			_dist = (LVVertices [i] - _slPosRef).sqrMagnitude;
			if (_dist < minDist) {
				minDist = _dist;
				vertexFound = i;
			}
		}
		glo.slRefPL4 = vertexFound;
		glo.slRefCL4 = vbP1 [vertexFound];
		slL4.transform.position = LVVertices [vertexFound];
	}
}
