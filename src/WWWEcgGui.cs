using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Vectrosity;

public class WWWEcgGui : MonoBehaviour 
{
	//graph paper ecg materials
	public Material ecg12a;
	public Material ecg12b;
	public Material ecg12c;
	public Material ecg12La;
	public Material ecg12Lb;
	public Material ecg12Lc;
	public Material ecgS;
	public Material ecgW;
	public Material ecg13;
	public Material ecg15;
	//graph paper ecg objects
	private GameObject ecgPaper12;
	private GameObject ecgPaper12L;
	private GameObject ecgPaper13;
	private GameObject ecgPaper13L;
	private GameObject ecgPaper15;
	private GameObject scr;
	//handle to toggle icon texture
	public Texture toggleIcon;
	public Texture toggleIcon_on;
	public Texture toggleIcon_g;
	
	//custom scripts
	private Global glo;
	private Marker mark;
	private Timer tim;
	private Pacing pac;
	private LoadSAAV lSA;
	private TutoGuiActions tutoA;
		
	//graph general settings
	private int gBase = 0;
	/// <summary>
	/// Screen y of the bottom edge of each mode's drawing area. resetGraphData sets these from the
	/// screen size and the full-screen or dual-screen mode, and every row baseline is an offset
	/// above them.
	/// </summary>
	private int gBase12 = 0;
	private int gBase13e = 0;
	private int gBase13s = 0;
	private int gBase15 = 0;
	private int gTdur = 0;
	/// <summary>
	/// Simulation ticks one full sweep across a mode's trace lasts. graphTime folds glo.T by this
	/// value, so the trace restarts at the left edge every gTdur ticks.
	/// </summary>
	private int gTdur12 = 0;
	private int gTdur13e = 0;
	private int gTdur13s = 0;
	private int gTdur15 = 0;

	/// <summary>
	/// Sweep column each mode reached on the previous frame. Update saves it before computing the
	/// new column, and the calc and color methods fill every column between the old and new ones,
	/// so a frame that skips columns still leaves a continuous line.
	/// </summary>
	private int gTpre = 0;
	/// <summary>
	/// Extra sweep columns for the 12-lead traces that can run at a faster time scale (lead 6 on
	/// s1, lead 7 on s2, leads 2, 3 and 8 on s3). The pres values are their previous-frame columns
	/// and play the role gT12pre plays for the other leads.
	/// </summary>
	private int gT12s1 = 0;
	private int gT12s2 = 0;
	private int gT12s3 = 0;
	private int gT12pre = 0;
	private int gT12pres1 = 0;
	private int gT12pres2 = 0;
	private int gT12pres3 = 0;
	/// <summary>
	/// Previous-frame columns of the EGM panel and of the 3x4 format's long strip.
	/// </summary>
	private int gT13Epre = 0;
	private int gT13Spre = 0;
	private int gT15s1 = 0;
	private int gT15s2 = 0;
	private int gT15s3 = 0;
	private int gT15pre = 0;
	private int gT15pres1 = 0;
	private int gT15pres2 = 0;
	private int gT15pres3 = 0;
	/// <summary>
	/// Per-trace storage, indexed by trace number: gSpoints keeps the point arrays built with each
	/// line, gScols holds one Color32 per segment (point count minus one), and gS holds the
	/// VectorLine itself. The init coroutines fill each list with nulls so the reset methods can
	/// assign by index.
	/// </summary>
	private ArrayList gSpoints = new ArrayList ();
	private ArrayList gSpoints12 = new ArrayList ();
	private ArrayList gSpoints13e = new ArrayList ();
	private ArrayList gSpoints15 = new ArrayList ();
	private ArrayList gScols = new ArrayList ();
	private ArrayList gScols12 = new ArrayList ();
	private ArrayList gScols13e = new ArrayList ();
	private ArrayList gScols15 = new ArrayList ();
	private ArrayList gS = new ArrayList ();
	private ArrayList gS12 = new ArrayList ();
	/// <summary>
	/// Red overlay lines for imported signals: gS12i has one per 12-lead trace, gS13i one per
	/// imported EGM channel. They get entries only when glo.PSF is already set when the init
	/// coroutines run.
	/// </summary>
	private ArrayList gS12i = new ArrayList ();
	private ArrayList gS13e = new ArrayList ();
	private ArrayList gS13i = new ArrayList ();
	private ArrayList gS15 = new ArrayList ();

	/// <summary>
	/// Line widths in pixels. lw1 is used for the 12-lead, EGM and CSP traces outside WebGL, lw2
	/// for the single ECG and for those traces in WebGL builds, and lw3 for the scroll lines.
	/// </summary>
	private int lw1 = 2;
	private int lw2 = 2;
	private int lw3 = 2;
	/// <summary>
	/// Scroll-line colors: col1 is the default green, col2 the blue used by some tutorials and the
	/// CSP panel.
	/// </summary>
	private Color col1 = new Color (0.0f,0.6f,0.0f,1.0f);
	private Color col2 = new Color (0.0f,0.0f,0.7f,1.0f);
	/// <summary>
	/// Columns advanced per simulation tick for each mode. resetGraphData sets each to roughly the
	/// point count divided by gTdur, so one sweep exactly fills the trace width.
	/// </summary>
	private float timeScale = 1;
	private float timeScale12 = 1;
	private float timeScale13e = 1;
	private float timeScale13s = 1;
	private float timeScale15 = 1;
	/// <summary>
	/// Scratch multiplier for the fast 12-lead time scales, recomputed before each use in Update.
	/// </summary>
	private float cspTS = 1;
	/// <summary>
	/// Width in columns of the blank gap the color methods keep just ahead of the sweep cursor, so
	/// the old sweep's trace visibly gives way to the new one.
	/// </summary>
	private int timeLine = 5;
	
	/// <summary>
	/// Server endpoint that takes exported traces as form posts, and the two folders the importers
	/// download per-trace text files from.
	/// </summary>
	private string signalURL = "https://signals.example/cgi-bin/signal.pl";
	private string signal12path = "https://signals.example/cgi-data/s12/";
	private string signalEGMpath = "https://signals.example/cgi-data/sEGM/";
	
	//scroll bar
	private Vector2[] scrollLinePoints1;
	private VectorLine scrollLine1;
	private Vector2[] scrollLinePoints2;
	private VectorLine scrollLine2;
	private Vector2[] scrollLinePoints3;
	private VectorLine scrollLine3;

	/// <summary>
	/// Column range each color pass blanks this frame: from the current sweep column ST to ET = ST
	/// + timeLine, clamped to the last segment index.
	/// </summary>
	private int ST;
	private int ST12;
	private int ST13e;
	private int ST13s;
	private int ST15;
	private int ET;
	private int ET12;
	private int ET13e;
	private int ET13s;
	private int ET15;

	//file loader
	private LoadF loF;

	//gui style
	private GUIStyle gstyle;

	//gui content for toggle icon
	private GUIContent gcont;

	//functions
	///////////////////////////////////////////////////////////////////////////

	void Awake ()
	{
		//get reference to script containing single ecg variables and functions
		scr = GameObject.Find ("/Scr");
		// Each scene path looked up here must exist, because the component lookups use the result
		// of GameObject.Find directly.
		glo = scr.GetComponent<Global>();

		//file loader
		loF = scr.GetComponent<LoadF>();
		
		//timer
		tim = scr.GetComponent<Timer> ();
		
		//tutorial gui actions
		var scr4 = GameObject.Find ("/Tuto");
		tutoA = scr4.GetComponent<TutoGuiActions> ();
		
		//marker
		var scr5 = GameObject.Find ("/Marker");
		mark = scr5.GetComponent<Marker> ();
		
		//pacing
		var scr2 = GameObject.Find ("/Scr2");
		pac = scr2.GetComponent<Pacing> ();

		//load sa ok variables
		var scrSAAV = GameObject.Find ("/Fiber/A");
		lSA = scrSAAV.GetComponent<LoadSAAV> ();

		//ecg 6x2 or 12x1 paper
		ecgPaper12 = GameObject.Find ("/MainCamera/OrthoCamera/ecgPaper12");
		//ecg 6x2 large paper
		ecgPaper12L = GameObject.Find ("/MainCamera/OrthoCamera/ecgPaper12L");
		//ecg 13 intracardiac paper
		ecgPaper13 = GameObject.Find ("/MainCamera/OrthoCamera/ecgPaper13");
		//ecg 13 intracardiac large paper
		ecgPaper13L = GameObject.Find ("/MainCamera/OrthoCamera/ecgPaper13L");
		//ecg 15 csp paper
		ecgPaper15 = GameObject.Find("/MainCamera/OrthoCamera/ecgPaper15");

		// Unity runs a started coroutine synchronously up to its first yield, so every array and
		// list allocation in these coroutines happens before Awake returns; only their trailing
		// yield waits a frame. The base-point coroutines must have run before any reset, since the
		// reset methods replace list entries by index.
		StartCoroutine (initGsingle ());
		StartCoroutine (initG12 ());
		StartCoroutine (initG13e ());
		StartCoroutine (initG15 ());
		
		StartCoroutine (initBasePointsSingle ());
		StartCoroutine (initBasePoints12 ());
		StartCoroutine (initBasePoints13e ());
		StartCoroutine (initBasePoints15 ());

		StartCoroutine (initScrollLines ());
	}
	
	///////////////////////////////////////////////////////////////////////////

	void Update()
	{
		// Nothing runs until glo.go is set. Each request flag below is one-shot: Update acts on it
		// and clears it in the same frame, so another script can set it at any moment and it is
		// handled once. Reset comes first, so clear, show and hide requests raised in the same
		// frame act on the rebuilt lines.
		if (glo.go)
		{
			if (glo.resetGraph)
			{
				reset();

				// After a reset the camera rectangle is asked to refit and the simulation clock
				// restarts from zero; paced atrial timing restarts too when glo.PAF is set.
				glo.resetCamRect = true;

				tim.resetTime ();
				if (glo.PAF)
				{
					pac.resetPAtimeAll ();
				}
				
				glo.resetGraph = false;
			}

			if (glo.clearGraph)
			{
				// A clear request only flattens the traces of the mode that is active; the other
				// modes' lines are left as they are.
				if (glo.simSingleECGF)
				{
					clearSingleECG();
				}
				else if (glo.sim12ECGF)
				{
					clear12ECG();
				}
				else if (glo.sim13EGMF)
				{
					clear13EGM();
				}
				else if (glo.sim15CSPF)
				{
					clear15CSP();
				}
				glo.clearGraph = false;
			}
			
			//single ecg simulation
			if (glo.showSingleECGGraph)
			{
				showSingleECGGraph();
				glo.showSingleECGGraph = false;
			}
			if (glo.hideSingleECGGraph)
			{
				hideSingleECGGraph();
				glo.hideSingleECGGraph = false;
			}

			//12 lead ecg simulation
			if (glo.show12ECGGraph)
			{
				show12ECGGraph();
				glo.show12ECGGraph = false;
			}
			if (glo.hide12ECGGraph)
			{
				hide12ECGGraph();
				glo.hide12ECGGraph = false;
			}

			//13 intracardiac signal simulation
			if (glo.show13EGMGraph)
			{
				show13EGMGraph();
				glo.show13EGMGraph = false;
			}
			if (glo.hide13EGMGraph)
			{
				hide13EGMGraph();
				glo.hide13EGMGraph = false;
			}

			//15 csp ecg simulation
			if (glo.show15CSPGraph)
			{
				show15CSPGraph();
				glo.show15CSPGraph = false;
			}
			if (glo.hide15CSPGraph)
			{
				hide15CSPGraph();
				glo.hide15CSPGraph = false;
			}

			//show 12 ecg paper
			if (glo.showGraphPaper12ECG)
			{
				showGraphPaper12ECG ();
				glo.showGraphPaper12ECG = false;
			}
			//hide 12 ecg paper
			if (glo.hideGraphPaper12ECG)
			{
				hideGraphPaper12ECG ();
				glo.hideGraphPaper12ECG = false;
			}

			//show 13 egm paper
			if (glo.showGraphPaper13EGM)
			{
				showGraphPaper13EGM ();
				glo.showGraphPaper13EGM = false;
			}
			//hide 13 egm paper
			if (glo.hideGraphPaper13EGM)
			{
				hideGraphPaper13EGM ();
				glo.hideGraphPaper13EGM = false;
			}

			//show 15 csp paper
			if (glo.showGraphPaper15CSP)
			{
				showGraphPaper15CSP ();
				glo.showGraphPaper15CSP = false;
			}
			//hide 15 csp paper
			if (glo.hideGraphPaper15CSP)
			{
				hideGraphPaper15CSP ();
				glo.hideGraphPaper15CSP = false;
			}

			//ecg paper
			if (glo.ecgPaperF)
			{
				swapECGPaper ();
				glo.ecgPaperF = false;
			}
			//ecg paper resolution
			if (glo.ecgPaperResF)
			{
				swapECGPaperRes ();
				glo.ecgPaperResF = false;
			}

			//scroll line
			if (glo.showScrollLines)
			{
				showScrollLines ();
				glo.showScrollLines = false;
			}
			if (glo.hideScrollLines)
			{
				hideScrollLines ();
				glo.hideScrollLines = false;
			}
			if (glo.changeScrollLineCol)
			{
				changeScrollLineCol ();
				glo.changeScrollLineCol = false;
			}
			
			//execute when not in main menu
			if (glo.guiEP)
			{
				//single ecg
				if (glo.simSingleECGF)
				{
					//new graph time
					gTpre = glo.gT;
					// When the sweep wraps, the new column is smaller than the saved one. Setting
					// gTpre equal to it makes the gap zero, so nothing is bridged across the wrap
					// and the calc methods write only the new column.
					glo.gT = graphTime (glo.T, gTdur, timeScale, glo.gPointsN);
					if (gTpre > glo.gT)
					{
						gTpre = glo.gT;
					}

					// Wave flags in the columns the sweep is about to enter are cleared before the
					// new column is drawn, so labels from the previous sweep disappear as the
					// trace under them is overwritten.
					if (glo.ecgPwaveDetectF)
					{
						removeOldPwaves (glo.gT, gTpre);
					}
					if (glo.ecgRwaveDetectF)
					{
						removeOldRwaves (glo.gT, gTpre);
					}
					if (glo.ecgTwaveDetectF)
					{
						removeOldTwaves (glo.gT, gTpre);
					}

					// Spike handling runs before the traces are computed, so a spike active this
					// frame is flagged at the current column.
					if (glo.paSpikeAshowF)
					{
						executeSpikesA (glo.gT, gTpre);
					}
					if (glo.paSpikeVshowF)
					{
						executeSpikesV (glo.gT, gTpre);
					}
					
					//check defib
					if (glo.defibShockSpikeF)
					{
						executeDefib ();
					}
					
					//calculate signal paths
					if (!glo.pauseS)
					{
						// While paused the traces freeze in place; if scrolling is on, only the
						// scroll line moves.
						calcSingleGraph ();
						colorSingleGraph ();
						drawSingleGraph ();
					}
					if (glo.pauseS && glo.tScrollF)
					{
						moveScrollLines ();
					}
				}
				
				//12 lead ecg
				else if (glo.sim12ECGF)
				{
					//new graph time
					gT12pre = glo.gT12;
					// Same wrap rule as the single ECG, applied to the 12-lead column.
					glo.gT12 = graphTime (glo.T, gTdur12, timeScale12, glo.gPointsN12);
					if (gT12pre > glo.gT12)
					{
						gT12pre = glo.gT12;
					}
					
					// The fast columns' previous values are saved before they are recomputed, so
					// calcGECG12 can bridge them the way it bridges the normal leads.
					gT12pres1 = gT12s1;
					gT12pres2 = gT12s2;
					gT12pres3 = gT12s3;
					
					//fft mode pacing spike
					if (glo.paFFtpw && glo.cspTimeScF != 1 && glo.T > glo.paSpikeVpST + glo.paSpikeDur * glo.dT && glo.T < glo.paSpikeVpST + glo.paCycleDur[6])
					{
						// Between the end of a ventricular pacing spike and glo.paCycleDur[6]
						// after its start, in the mode selected by glo.paFFtpw, three leads run at
						// stepped scales: the full glo.cspTimeScF, then 1 plus two thirds of its
						// excess over 1, then 1 plus half of it. With cspTimeScF = 4 the scales
						// are 4, 3 and 2.5 times timeScale12.
						cspTS = glo.cspTimeScF;
						gT12s1 = graphTime (glo.T, gTdur12, timeScale12 * cspTS, glo.gPointsN12);
						cspTS = 1 + 2 * (glo.cspTimeScF - 1) / 3;
						gT12s2 = graphTime (glo.T, gTdur12, timeScale12 * cspTS, glo.gPointsN12);
						cspTS = 1 + (glo.cspTimeScF - 1) / 2;
						gT12s3 = graphTime (glo.T, gTdur12, timeScale12 * cspTS, glo.gPointsN12);
					}
					else
					{
						// Outside that window all three fast columns follow glo.gT12, so every
						// lead moves together.
						gT12s1 = glo.gT12;
						gT12s2 = glo.gT12;
						gT12s3 = glo.gT12;
					}
					// Each fast column gets the same wrap rule as glo.gT12, so no bridge spans a
					// wrap.
					if (gT12pres1 > gT12s1)
					{
						gT12pres1 = gT12s1;
					}
					if (gT12pres2 > gT12s2)
					{
						gT12pres2 = gT12s2;
					}
					if (gT12pres3 > gT12s3)
					{
						gT12pres3 = gT12s3;
					}

					//long horizontal strip
					if (glo.ecg12Format == 1)
					{
						// The 3x4 format's long strip has its own width and sweep duration, so it
						// gets its own column and wrap rule.
						gT13Spre = glo.gT13s;
						glo.gT13s = graphTime (glo.T, gTdur13s, timeScale13s, glo.gPointsN13s);
						if (gT13Spre > glo.gT13s)
						{
							gT13Spre = glo.gT13s;
						}
					}
					
					//pacing spike
					if (glo.paSpikeAshowF)
					{
						executeSpikesA (glo.gT12, gT12pre);
					}
					if (glo.paSpikeVshowF)
					{
						executeSpikesV (glo.gT12, gT12pre);
					}
					//check defib
					if (glo.defibShockSpikeF)
					{
						executeDefib ();
					}
					
					//calculate signal paths
					if (!glo.pauseS)
					{
						calcGraph12 ();
						colorGraph12 ();
						drawGraph12 ();
					}
					if (glo.pauseS && glo.tScrollF)
					{
						moveScrollLines ();
					}

					//export wave to server
					if (glo.exportSig12F && glo.gT12 == (glo.gPointsN12 - 1))
					{
						// An export request waits until the sweep reaches the last column, so the
						// posted points are a complete trace; the request then clears and, with
						// sounds on, a confirmation sound plays.
						StartCoroutine ( exportSignal12 () );
						glo.exportSig12F = false;
						if (glo.sounds)
						{
							mark.snd8.GetComponent<AudioSource>().Play ();
						}
					}
					
					//import wave from server
					if (glo.PSF && glo.importedSig12F)
					{
						// Once an import has finished its first lead, the overlays are
						// re-activated and drawn every frame, paused or not.
						show12ECGGraphi ();
						drawGraph12i ();
					}
				}
				
				//13 intracardiac electrograms
				else if (glo.sim13EGMF)
				{
					//new graph time
					gT13Epre = glo.gT13e;
					glo.gT13e = graphTime (glo.T, gTdur13e, timeScale13e, glo.gPointsN13e);
					if (gT13Epre > glo.gT13e)
					{
						gT13Epre = glo.gT13e;
					}
					
					//pacing spike
					if (glo.paSpikeAshowF)
					{
						executeSpikesA (glo.gT13e, gT13Epre);
					}
					if (glo.paSpikeVshowF)
					{
						executeSpikesV (glo.gT13e, gT13Epre);
					}
					//check defib
					if (glo.defibShockSpikeF)
					{
						executeDefib ();
					}
					
					//calculate signal paths
					calcGraph13e ();
					// Unlike the other modes, the EGM branch calls its calc, color and draw steps
					// without checking glo.pauseS.
					colorGraph13e ();
					drawGraph13e ();
					if (glo.pauseS && glo.tScrollF)
					{
						moveScrollLines ();
					}
					
					//export egm signal to server
					if (glo.exportSigEGMF && glo.gT13e == (glo.gPointsN13e - 1))
					{
						StartCoroutine ( exportSignalEGM () );
						glo.exportSigEGMF = false;
						if (glo.sounds)
						{
							mark.snd8.GetComponent<AudioSource>().Play ();
						}
					}
					
					//import egm signal from server
					if (glo.PSF && glo.importedSigEGMF)
					{
						show13EGMGraphi ();
						drawGraph13i ();
					}
				}
				
				//15 csp ecgs
				else if (glo.sim15CSPF)
				{
					//new graph time
					gT15pre = glo.gT15;
					glo.gT15 = graphTime (glo.T, gTdur15, timeScale15, glo.gPointsN15);
					if (gT15pre > glo.gT15)
					{
						gT15pre = glo.gT15;
					}
					
						//pacing spike
					if (glo.paSpikeAshowF)
					{
						executeSpikesA (glo.gT15, gT15pre);
					}
					if (glo.paSpikeVshowF)
					{
						executeSpikesV (glo.gT15, gT15pre);
					}
					//check defib
					if (glo.defibShockSpikeF)
					{
						executeDefib ();
					}
					
					//calculate signal paths
					if (!glo.pauseS)
					{
						calcGraph15 ();
						colorGraph15 ();
						drawGraph15 ();
					}
					if (glo.pauseS && glo.tScrollF)
					{
						moveScrollLines ();
					}
				}

				//clear spikes
				if (glo.clearAllSpikesF)
				{
					// Spike flags are cleared after the mode's own spike handling, so a clear
					// request also removes any spike marked this frame.
					clearAllSpikes ();
					glo.clearAllSpikesF = false;
				}

				//import wave from server
				if (glo.PSF && glo.importSig12F)
				{
					// Imports continue over later frames as coroutines; their request flags clear
					// at once so each import starts only once.
					StartCoroutine ( importSignal12 () );
					glo.importSig12F = false;
				}
				
				//import egm from server
				if (glo.PSF && glo.importSigEGMF)
				{
					StartCoroutine ( importSignalEGM () );
					glo.importSigEGMF = false;
				}
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	void OnGUI()
	{
		// OnGUI runs for every GUI event, so the labels are emitted again on each repaint.
		GUI.skin = glo.epiSkin;
		GUI.depth = 1;

		if(glo.go)
		{
			//ecg signal labels
			if (glo.guiEP)
			{
				signalGUI ();
			}
			
			//offset imported signal with horizontal mouse movement
			if (glo.PSF)
			{
				if (glo.importedSig12F || glo.importedSigEGMF)
				{
					if (Event.current.shift && Event.current.type == EventType.MouseDrag)
					{
						// The drag must fall between the left panel edge plus three spacings and
						// the right screen edge minus one spacing. Each MouseDrag event moves the
						// overlay by that event's horizontal delta, so a long drag applies many
						// small shifts.
						if (Input.mousePosition.x > (glo.resEPX + 3*glo.sp) && 
						    Input.mousePosition.x < (glo.resX - glo.sp))
						{
							glo.importedSigOffsetX = (int)Event.current.delta.x;
							if (glo.importedSig12F)
							{
								offsetImportedSignal12 ();
							}
							else if (glo.importedSigEGMF)
							{
								offsetImportedSignalEGM ();
							}
						}
					}
				}
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	//reset
	private void reset()
	{
		// Layout data and every line are rebuilt first, and only then are the 12-lead baselines
		// placed for the current format. Outside full and dual screen, format 1 gets the 6x2
		// baseline layout; the EGM and CSP baselines are placed again for their tutorials.
		resetGraphData ();

		if (glo.tuto12ECGF) 
		{
			if (glo.fullScreenECGF || glo.dualScreenF)
			{
				if (glo.ecg12Format == 0) //6x2 format
				{
					resetGraph12ECG_Full6x2 ();
				}
				else if (glo.ecg12Format == 1) //3x4 215mm format
				{
					resetGraph12ECG_Full3x4 ();
				}
				else if (glo.ecg12Format == 2) //12x1 format
				{
					resetGraph12ECG_Full12x1 ();
				}
			} 
			else 
			{
				if (glo.ecg12Format == 0) //6x2 format
				{
					resetGraph12ECG_6x2 ();
				}
				else if (glo.ecg12Format == 1) //3x4 215mm format
				{
					resetGraph12ECG_6x2 ();
				}
				else if (glo.ecg12Format == 2) //12x1 format
				{
					resetGraph12ECG_12x1 ();
				}
			}
		}
		//reset 13 intracardiac egm
		else if (glo.tuto13EGMF) 
		{
			resetGraph13EGM ();
		}
		//reset 15 csp ecg
		else if (glo.tuto15CSPF) 
		{
			resetGraph15CSP ();
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	IEnumerator initGsingle ()
	{
		// glo.gF says which of the 12 single-ECG leads are computed and drawn; glo.gV holds each
		// lead's last screen y.
		glo.gF = new bool[12];
		glo.gV = new int[12];
		int i;
		for (i = 0; i < 12; i++)
		{
			glo.gF[i] = false;
			glo.gV[i] = 0;
		}

		yield return 0;
	}

	IEnumerator initG12 ()
	{
		// Thirteen entries: the 12 leads plus the long strip at index 12 that format 1 uses.
		glo.gV12 = new int[13];
		int i;
		for (i = 0; i < 13; i++)
		{
			glo.gV12[i] = 0;
		}

		yield return 0;
	}

	IEnumerator initG13e ()
	{
		// Sized by glo.nEGMs, the number of EGM panel traces; trace 0 shows the selected surface
		// lead and the rest read intracardiac channels (see calcGEGM13e).
		glo.gF13e = new bool[glo.nEGMs];
		glo.gV13e = new int[glo.nEGMs];

		int i;
		for (i = 0; i < glo.nEGMs; i++)
		{
			glo.gF13e[i] = false;
			glo.gV13e[i] = 0;
		}
		
		yield return 0;
	}

	IEnumerator initG15 ()
	{
		// One last screen y per CSP trace.
		glo.gV15 = new int[15];
		int i;
		for (i = 0; i < 15; i++)
		{
			glo.gV15[i] = 0;
		}
		
		yield return 0;
	}

	///////////////////////////////////////////////////////////////////////////
	//calculate graph time	
	private int graphTime (int t, int dur, float ts, int maxt)
	{
		// Folds a tick count into a sweep column: t minus whole multiples of dur gives the
		// position within the current sweep, ts turns it into columns, and the result is rounded
		// and clamped to 0..maxt-1. With t = 1250, dur = 500, ts = 0.8 and maxt = 400:
		// floor(1250/500) = 2, 1250 - 1000 = 250, 250 * 0.8 = 200. A position that rounds to 599
		// with maxt = 400 becomes 399.
		float gTemp = Mathf.RoundToInt (ts * ((float)t - (float)dur * Mathf.FloorToInt (Mathf.Floor ((float)t) / Mathf.Floor ((float)dur))));
		int zgTemp = (int)gTemp;
		if (zgTemp < 0)
		{
			zgTemp = 0;
		}
		if (zgTemp > (maxt - 1))
		{
			zgTemp = maxt - 1;
		}
		return zgTemp;
	}

	///////////////////////////////////////////////////////////////////////////
	//calculate sa signal
	private void calcGSA ()
	{
		// Writes the current column of trace 12 from the table lSA.saA, indexed by the floored
		// glo.SAnsCT; while glo.saF is off the trace stays on its baseline. This trace scales by
		// the full stripe height where the ECG leads use half.
		if (glo.saF)
		{
			glo.gV[12] = Mathf.RoundToInt (glo.gSBase[12].y + glo.gStripe * glo.ecgVSF * lSA.saA[Mathf.FloorToInt (glo.SAnsCT)]);
		}
		else
		{
			glo.gV[12] = (int)glo.gSBase[12].y;
		}

		VectorLine vLine = (VectorLine)gS[12];
		vLine.points2[glo.gT] = new Vector2 (glo.gSBase[12].x+glo.gT,(float)glo.gV[12]);
		// Columns skipped since the last frame are filled along a straight line between the
		// previous and new points, rounded to whole pixels. With gTpre = 10 at y 100 and gT = 13
		// at y 130, dp = 10 and columns 11 and 12 get 110 and 120. Only gaps of two or more
		// columns need this; both endpoints keep their values.
		if (glo.gT > (gTpre + 1))
		{
			//calculate interpolation
			float dp;
			int hpsy;
			dp = (vLine.points2[glo.gT].y - vLine.points2[gTpre].y) / (glo.gT - gTpre);
			int i;
			for (i = gTpre + 1; i < glo.gT; i++)
			{
				hpsy = Mathf.RoundToInt (vLine.points2[gTpre].y + (i - gTpre) * dp);
				vLine.points2[i] = new Vector2 (glo.gSBase[12].x+i, (float)hpsy);
			}
		}
		gS[12] = vLine;
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGPace (int i)
	{
		// Same scheme for trace 13 and pacing channel i: glo.paV[i] while glo.paF[i] is set, the
		// baseline otherwise.
		if (glo.paF[i])
		{
			glo.gV[13] = Mathf.RoundToInt (glo.gSBase[13].y + glo.gStripe * glo.ecgVSF * glo.paV[i]);
		}
		else
		{
			glo.gV[13] = (int)glo.gSBase[13].y;
		}

		VectorLine vLine = (VectorLine)gS[13];
		vLine.points2[glo.gT] = new Vector2 (glo.gSBase[13].x+glo.gT, (float)glo.gV[13]);
		if (glo.gT > (gTpre + 1))
		{
			//calculate interpolation
			float dp;
			int hpsy;
			dp = (vLine.points2[glo.gT].y - vLine.points2[gTpre].y) / (glo.gT - gTpre);
			int j;
			for (j = gTpre + 1; j < glo.gT; j++)
			{
				hpsy = Mathf.RoundToInt (vLine.points2[gTpre].y + (j - gTpre) * dp);
				vLine.points2[j] = new Vector2 (glo.gSBase[13].x+j, (float)hpsy);
			}
		}
		gS[13] = vLine;
	}

	///////////////////////////////////////////////////////////////////////////
	private void calcGECG (int si)
	{
		// Maps lead si to screen y: baseline plus half the stripe height times the vertical scale
		// glo.ecgVSF times glo.ecgV[si]. With baseline 300, gStripeHalf 40, ecgVSF 1 and a value
		// of 0.5, y = 320, rounded to a whole pixel.
		glo.gV[si] = Mathf.RoundToInt (glo.gSBase[si].y + glo.gStripeHalf * glo.ecgVSF * glo.ecgV[si]);
		VectorLine vLine = (VectorLine)gS[si];
		vLine.points2[glo.gT] = new Vector2 (glo.gSBase[si].x+glo.gT,(float)glo.gV[si]);
		// Here the bridge runs from gTpre through gT inclusive, rewriting both ends with their own
		// values, and starts as soon as gT is past gTpre.
		if (glo.gT > gTpre)
		{
			//calculate interpolation
			float dp;
			int hpsy;
			dp = (vLine.points2[glo.gT].y - vLine.points2[gTpre].y) / (glo.gT - gTpre);
			int j;
			for (j = gTpre; j <= glo.gT; j++)
			{
				hpsy = Mathf.RoundToInt (vLine.points2[gTpre].y + (j - gTpre) * dp);
				vLine.points2[j] = new Vector2 (glo.gSBase[si].x+j, (float)hpsy);
			}
		}
		
		// The filter redraws the last glo.ecgFilterP columns up to gT as one straight segment,
		// which flattens any detail shorter than that window. With ecgFilterP = 4 and gT = 20,
		// columns 16 to 20 become the line from column 16's y to column 20's; near the left edge
		// the start is held at column 0.
		if (glo.ecgFilterF)
		{
			int gTpre1 = glo.gT - glo.ecgFilterP;
			if (gTpre1 < 0)
			{
				gTpre1 = 0;
			}
			if (glo.gT > gTpre1)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glo.gT].y - vLine.points2[gTpre1].y) / (glo.gT - gTpre1);
				int j;
				for (j = gTpre1; j <= glo.gT; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[gTpre1].y + (j - gTpre1) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase[si].x+j, (float)hpsy);
				}
			}
		}

		gS[si] = vLine;
	}

	///////////////////////////////////////////////////////////////////////////
	private void calcGECG12 (int si)
	{
		// Same mapping for the 12-lead grid with the 12-lead stripe height, but each lead reads
		// the column pair of its own time base: leads 2, 3 and 8 use gT12s3, lead 7 gT12s2, lead 6
		// gT12s1, and the rest glo.gT12 with gT12pre.
		glo.gV12[si] = Mathf.RoundToInt (glo.gSBase12[si].y + glo.gStripeHalf12 * glo.ecgVSF * glo.ecgV[si]);
		VectorLine vLine = (VectorLine)gS12[si];
		
		int glocalit, glocalitpre;
		if (si == 2 || si == 3 || si == 8)
		{
			glocalit = gT12s3;
			glocalitpre = gT12pres3;
		}
		else
		{
			if (si == 7)
			{
				glocalit = gT12s2;
				glocalitpre = gT12pres2;
			}
			else
			{
				if (si == 6)
				{
					glocalit = gT12s1;
					glocalitpre = gT12pres1;
				}
				else
				{
					glocalit = glo.gT12;
					glocalitpre = gT12pre;
				}
			}
		}

		// Points run left to right from the lead's base x, one pixel per column, so column c sits
		// at base x + c.
		vLine.points2[glocalit] = new Vector2 (glo.gSBase12[si].x+glocalit,(float)glo.gV12[si]);
		if (glocalit > glocalitpre)
		{
			//calculate interpolation
			float dp;
			int hpsy;
			dp = (vLine.points2[glocalit].y - vLine.points2[glocalitpre].y) / (glocalit - glocalitpre);
			int j;
			for (j = glocalitpre; j <= glocalit; j++)
			{
				hpsy = Mathf.RoundToInt (vLine.points2[glocalitpre].y + (j - glocalitpre) * dp);
				vLine.points2[j] = new Vector2 (glo.gSBase12[si].x+j, (float)hpsy);
			}
		}
		
		// The filter window is counted back from the lead's own column, so a fast lead smooths the
		// columns its own cursor just covered.
		if (glo.ecgFilterF)
		{
			int gT12pre1 = glocalit - glo.ecgFilterP;
			if (gT12pre1 < 0)
			{
				gT12pre1 = 0;
			}
			if (glocalit > gT12pre1)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glocalit].y - vLine.points2[gT12pre1].y) / (glocalit - gT12pre1);
				int j;
				for (j = gT12pre1; j <= glocalit; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[gT12pre1].y + (j - gT12pre1) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase12[si].x+j, (float)hpsy);
				}
			}
		}

		gS12[si] = vLine;
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGEGM13e (int si)
	{
		// Trace 0 of the EGM panel follows the surface lead picked in glo.ecgSet, scaled by the
		// EGM half stripe, with the same bridge and ECG filter as the leads.
		if (si == 0)
		{
			glo.gV13e[si] = Mathf.RoundToInt (glo.gSBase13e[si].y + glo.gStripeHalf13e * glo.ecgVSF * glo.ecgV[glo.ecgSet]);
			VectorLine vLine = (VectorLine)gS13e[si];
			vLine.points2[glo.gT13e] = new Vector2 (glo.gSBase13e[si].x+glo.gT13e,(float)glo.gV13e[si]);
			if (glo.gT13e > gT13Epre)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glo.gT13e].y - vLine.points2[gT13Epre].y) / (glo.gT13e - gT13Epre);
				int j;
				for (j = gT13Epre; j <= glo.gT13e; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[gT13Epre].y + (j - gT13Epre) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase13e[si].x+j, (float)hpsy);
				}
			}
			if (glo.ecgFilterF)
			{
				int gT13Epre1 = glo.gT13e - glo.ecgFilterP;
				if (gT13Epre1 < 0)
				{
					gT13Epre1 = 0;
				}
				if (glo.gT13e > gT13Epre1)
				{
					//calculate interpolation
					float dp;
					int hpsy;
					dp = (vLine.points2[glo.gT13e].y - vLine.points2[gT13Epre1].y) / (glo.gT13e - gT13Epre1);
					int j;
					for (j = gT13Epre1; j <= glo.gT13e; j++)
					{
						hpsy = Mathf.RoundToInt (vLine.points2[gT13Epre1].y + (j - gT13Epre1) * dp);
						vLine.points2[j] = new Vector2 (glo.gSBase13e[si].x+j, (float)hpsy);
					}
				}
			}
			gS13e[si] = vLine;
		}
		else
		{
			// Trace si from 1 up reads every second channel from index 15: trace 1 reads ecgV[15],
			// trace 2 ecgV[17], trace 5 ecgV[23].
			float egmV = glo.ecgV[15 + 2*(si-1)];
			glo.gV13e[si] = Mathf.RoundToInt (glo.gSBase13e[si].y + glo.gStripeHalf13e * glo.ecgVSF * egmV);
			VectorLine vLine = (VectorLine)gS13e[si];
			vLine.points2[glo.gT13e] = new Vector2 (glo.gSBase13e[si].x+glo.gT13e,(float)glo.gV13e[si]);
			if (glo.gT13e > gT13Epre)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glo.gT13e].y - vLine.points2[gT13Epre].y) / (glo.gT13e - gT13Epre);
				int j;
				for (j = gT13Epre; j <= glo.gT13e; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[gT13Epre].y + (j - gT13Epre) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase13e[si].x+j, (float)hpsy);
				}
			}
			//filter
			if (glo.egmFilterF && si < 11)
			{
				// Intracardiac traces below index 11 use their own filter switch glo.egmFilterF
				// and window glo.egmFilterP; traces 11 and up are not filtered.
				int gT13Epre1 = glo.gT13e - glo.egmFilterP;
				if (gT13Epre1 < 0)
				{
					gT13Epre1 = 0;
				}
				if (glo.gT13e > gT13Epre1)
				{
					//calculate interpolation
					float dp;
					int hpsy;
					dp = (vLine.points2[glo.gT13e].y - vLine.points2[gT13Epre1].y) / (glo.gT13e - gT13Epre1);
					int j;
					for (j = gT13Epre1; j <= glo.gT13e; j++)
					{
						hpsy = Mathf.RoundToInt (vLine.points2[gT13Epre1].y + (j - gT13Epre1) * dp);
						vLine.points2[j] = new Vector2 (glo.gSBase13e[si].x+j, (float)hpsy);
					}
				}
			}
			gS13e[si] = vLine;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGECG13s ()
	{
		// Long rhythm strip, stored as entry 12 of the 12-lead lists and used by format 1. It
		// plots the selected lead glo.ecgSet on its own column glo.gT13s, with the same bridge and
		// filter steps as the leads; leadI is 1 and leaves the value unchanged.
		int leadI = 1;
		
		glo.gV12[12] = Mathf.RoundToInt (glo.gSBase12[12].y + glo.gStripeHalf13s * glo.ecgVSF * leadI * glo.ecgV[glo.ecgSet]);
		VectorLine vLine = (VectorLine)gS12[12];
		vLine.points2[glo.gT13s] = new Vector2 (glo.gSBase12[12].x+glo.gT13s,(float)glo.gV12[12]);
		if (glo.gT13s > gT13Spre)
		{
			//calculate interpolation
			float dp;
			int hpsy;
			dp = (vLine.points2[glo.gT13s].y - vLine.points2[gT13Spre].y) / (glo.gT13s - gT13Spre);
			int j;
			for (j = gT13Spre; j <= glo.gT13s; j++)
			{
				hpsy = Mathf.RoundToInt (vLine.points2[gT13Spre].y + (j - gT13Spre) * dp);
				vLine.points2[j] = new Vector2 (glo.gSBase12[12].x+j, (float)hpsy);
			}
		}
		if (glo.ecgFilterF)
		{
			int gT13Spre1 = glo.gT13s - glo.ecgFilterP;
			if (gT13Spre1 < 0)
			{
				gT13Spre1 = 0;
			}
			if (glo.gT13s > gT13Spre1)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glo.gT13s].y - vLine.points2[gT13Spre1].y) / (glo.gT13s - gT13Spre1);
				int j;
				for (j = gT13Spre1; j <= glo.gT13s; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[gT13Spre1].y + (j - gT13Spre1) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase12[12].x+j, (float)hpsy);
				}
			}
		}
		
		gS12[12] = vLine;
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGCSP15 (int si)
	{
		// CSP trace 12 shows ecgV[17] (HIS); traces 13 and 14 show ecgV[12] (Pace) and ecgV[13]
		// (COI), the channels their labels name; the others read ecgV at their own index.
		if (si == 12)
		{
			// This trace uses the plain 15-trace column glo.gT15 and bridges from gT15pre; the CSP
			// panel has no fast-scale columns.
			glo.gV15[si] = Mathf.RoundToInt (glo.gSBase15[si].y + glo.gStripeHalf15 * glo.ecgVSF * glo.ecgV[17]);
			VectorLine vLine = (VectorLine)gS15[si];
			
			int glocalit = glo.gT15;
			int glocalitpre = gT15pre;

			vLine.points2[glocalit] = new Vector2 (glo.gSBase15[si].x+glocalit,(float)glo.gV15[si]);
			if (glocalit > glocalitpre)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glocalit].y - vLine.points2[glocalitpre].y) / (glocalit - glocalitpre);
				int j;
				for (j = glocalitpre; j <= glocalit; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[glocalitpre].y + (j - glocalitpre) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase15[si].x+j, (float)hpsy);
				}
			}
			
			if (glo.ecgFilterF)
			{
				int gT12pre1 = glocalit - glo.ecgFilterP;
				if (gT12pre1 < 0)
				{
					gT12pre1 = 0;
				}
				if (glocalit > gT12pre1)
				{
					//calculate interpolation
					float dp;
					int hpsy;
					dp = (vLine.points2[glocalit].y - vLine.points2[gT12pre1].y) / (glocalit - gT12pre1);
					int j;
					for (j = gT12pre1; j <= glocalit; j++)
					{
						hpsy = Mathf.RoundToInt (vLine.points2[gT12pre1].y + (j - gT12pre1) * dp);
						vLine.points2[j] = new Vector2 (glo.gSBase15[si].x+j, (float)hpsy);
					}
				}
			}
			
			gS15[si] = vLine;
		}
		else
		{
			// Every other CSP trace takes the same path as trace 12: map, set the current column,
			// bridge from the previous frame's column, then optionally filter.
			glo.gV15[si] = Mathf.RoundToInt (glo.gSBase15[si].y + glo.gStripeHalf15 * glo.ecgVSF * glo.ecgV[si < 13 ? si : si - 1]);
			VectorLine vLine = (VectorLine)gS15[si];
			
			int glocalit = glo.gT15;
			int glocalitpre = gT15pre;

			vLine.points2[glocalit] = new Vector2 (glo.gSBase15[si].x+glocalit,(float)glo.gV15[si]);
			if (glocalit > glocalitpre)
			{
				//calculate interpolation
				float dp;
				int hpsy;
				dp = (vLine.points2[glocalit].y - vLine.points2[glocalitpre].y) / (glocalit - glocalitpre);
				int j;
				for (j = glocalitpre; j <= glocalit; j++)
				{
					hpsy = Mathf.RoundToInt (vLine.points2[glocalitpre].y + (j - glocalitpre) * dp);
					vLine.points2[j] = new Vector2 (glo.gSBase15[si].x+j, (float)hpsy);
				}
			}
			
			// The CSP filter reuses the ECG switch and window glo.ecgFilterP.
			if (glo.ecgFilterF)
			{
				int gT12pre1 = glocalit - glo.ecgFilterP;
				if (gT12pre1 < 0)
				{
					gT12pre1 = 0;
				}
				if (glocalit > gT12pre1)
				{
					//calculate interpolation
					float dp;
					int hpsy;
					dp = (vLine.points2[glocalit].y - vLine.points2[gT12pre1].y) / (glocalit - gT12pre1);
					int j;
					for (j = gT12pre1; j <= glocalit; j++)
					{
						hpsy = Mathf.RoundToInt (vLine.points2[gT12pre1].y + (j - gT12pre1) * dp);
						vLine.points2[j] = new Vector2 (glo.gSBase15[si].x+j, (float)hpsy);
					}
				}
			}
			
			gS15[si] = vLine;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	private void calcSingleGraph ()
	{
		// Only leads whose glo.gF flag is set are computed; the others keep their last points
		// until cleared or rebuilt.
		int i;
		for(i = 0; i < 12; i++)
		{
			if(glo.gF[i])
			{
				calcGECG (i);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	private void calcGraph12 ()
	{
		// All 12 leads are computed every frame whether or not their lines are active; the long
		// strip only in format 1.
		int i;
		for(i = 0; i < 12; i++)
		{
				calcGECG12 (i);
		}
		if (glo.ecg12Format == 1)
		{
			calcGECG13s ();
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGraph13e ()
	{
		// EGM traces follow their glo.gF13e flags, like the single-ECG leads.
		int i;
		for(i = 0; i < glo.nEGMs; i++)
		{
			if(glo.gF13e[i])
			{
				calcGEGM13e (i);
			}
		}
	}
	
	
	///////////////////////////////////////////////////////////////////////////
	private void calcGraph15 ()
	{
		// All 15 CSP traces are computed every frame.
		int i;
		for(i = 0; i < 15; i++)
		{
			calcGCSP15 (i);
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void clearSingleECG ()
	{
		// Flattens every single-ECG lead onto its baseline and repaints each segment in the trace
		// color. The color array holds one entry per segment, gPointsN - 1 of them, which is why
		// the color write stops one short of the point loop.
		int i, j;
		Color32[] cols32;
		VectorLine vLine;

		Color ecgSimTrace;
		// For the four listed glo.productTag and glo.tutoLevelId values the trace is blue on the
		// bright theme and white otherwise; in all other cases it is green. The same test chooses
		// colors in several methods below.
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
		{
			if (glo.brightF)
			{
				ecgSimTrace = Color.blue;
			}
			else
			{
				ecgSimTrace = Color.white;
			}
		}
		else
		{
			ecgSimTrace = Color.green;
		}

		for(i = 0; i < 12; i++)
		{
			cols32 = (Color32[])gScols[i];
			vLine = (VectorLine)gS[i];

			for(j = 0; j < glo.gPointsN; j++)
			{
				vLine.points2[j] = new Vector2 (glo.gSBase[i].x + j, glo.gSBase[i].y);
				if (j < (glo.gPointsN - 1))
				{
					cols32[j] = ecgSimTrace;
				}
			}

			gScols[i] = cols32;
			vLine.SetColors (new List<Color32>(cols32));
			gS[i] = vLine;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void clear12ECG ()
	{
		// Entry 12 is the long strip, which has glo.gPointsN13s points; the 12 leads have
		// glo.gPointsN12. All segments turn gray until the color pass repaints them behind the
		// cursor.
		int i;
		int gPointsN12Local = 0;
		
		for (i = 0; i < 13; i++)
		{
			if (i < 12)
			{
				gPointsN12Local = glo.gPointsN12;
			}
			else if (i == 12)
			{
				gPointsN12Local = glo.gPointsN13s;
			}

			int j;
			Color32[] cols32 = (Color32[])gScols12[i];
			VectorLine vLine = (VectorLine)gS12[i];
			
			for(j = 0; j < gPointsN12Local; j++)
			{
				vLine.points2[j] = new Vector2 (glo.gSBase12[i].x + j, glo.gSBase12[i].y);
				if (j < (gPointsN12Local - 1))
				{
					cols32[j] = Color.gray;
				}
			}
			
			gScols12[i] = cols32;
			vLine.SetColors (new List<Color32>(cols32));
			gS12[i] = vLine;
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void clear13EGM ()
	{
		// Same flattening for every EGM panel trace, segments gray.
		int i, j;
		
		for (i = 0; i < glo.nEGMs; i++)
		{
			Color32[] cols32 = (Color32[])gScols13e[i];
			VectorLine vLine = (VectorLine)gS13e[i];
			for(j = 0; j < glo.gPointsN13e; j++)
			{
				vLine.points2[j] = new Vector2 (glo.gSBase13e[i].x + j, glo.gSBase13e[i].y);
				if (j < (glo.gPointsN13e - 1))
				{
					cols32[j] = Color.gray;
				}
			}
			
			gScols13e[i] = cols32;
			vLine.SetColors (new List<Color32>(cols32));
			gS13e[i] = vLine;
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void clear15CSP ()
	{
		// Same flattening for all 15 CSP traces.
		int i;
		int gPointsN15Local = 0;
		
		for (i = 0; i < 15; i++)
		{
			gPointsN15Local = glo.gPointsN15;

			int j;
			Color32[] cols32 = (Color32[])gScols15[i];
			VectorLine vLine = (VectorLine)gS15[i];
			
			for(j = 0; j < gPointsN15Local; j++)
			{
				vLine.points2[j] = new Vector2 (glo.gSBase15[i].x + j, glo.gSBase15[i].y);
				if (j < (gPointsN15Local - 1))
				{
					cols32[j] = Color.gray;
				}
			}
			
			gScols15[i] = cols32;
			vLine.SetColors (new List<Color32>(cols32));
			gS15[i] = vLine;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	//signal gui
	private void signalGUI ()
	{
		// Draws the labels over the traces. GUI rectangles measure y from the top of the screen
		// while trace points measure from the bottom, so each position uses resY minus the trace's
		// y.
		int i, j;
		Vector2 vSi;
		string signalEGMlabel = "";

		if (glo.simSingleECGF)
		{
			// Single-ECG labels are suppressed while any notice, dialog or splash screen is up,
			// and while the main menu is open unless glo.singleECGloc is 2.
			if (!glo.aboutF && 
			    !glo.quitNoticeF && 
			    !glo.starterSplashF && 
			    !glo.cpdNoticeF && 
			    !glo.cpdGUIF && 
			    !glo.cpdThankNoticeF && 
			    !glo.tutoScoreNoticeF && 
			    !glo.feedbackF && 
			    !glo.feedbackThankNoticeF &&
			    !glo.feedbackErrorNoticeF &&
			    !glo.feedbackUploadErrorNoticeF &&
			    (!glo.mainMenuF || glo.singleECGloc == 2))
			{
				if (glo.paSpikeAshowF)
				{
					drawSpikeLabelA ();
				}
				if (glo.paSpikeVshowF)
				{
					drawSpikeLabelV ();
				}

				if (glo.ecgPwaveDetectF)
				{
					if (glo.ecgPwaveShowF)
					{
						if (glo.pathoId != 13 && glo.pathoId != 14 && glo.pathoId != 41)
						{
							drawPwave ();
						}
					}
				}
				if (glo.ecgRwaveDetectF)
				{
					if (glo.ecgRwaveShowF)
					{
						if (glo.pathoId != 24 && glo.pathoId != 41)
						{
							drawRwave ();
						}
					}
				}
				if (glo.ecgTwaveDetectF)
				{
					if (glo.ecgTwaveShowF)
					{
						if (glo.pathoId != 24 && glo.pathoId != 41)
						{
							drawTwave ();
						}
					}
				}
				// A PR dash needs both P and R detection, so the P and R flag arrays hold current
				// marks for drawPRinterval to pair.
				if (glo.ecgPRshowF)
				{
					if (glo.ecgPwaveDetectF && 
					    glo.ecgRwaveDetectF && 
					    glo.CV[3] > glo.small &&
					    glo.pathoId != 13 && glo.pathoId != 14 && glo.pathoId != 41)
					{
						drawPRinterval ();
					}
				}
				if (glo.ecgRwaveDetectF)
				{
					if (glo.ecgRRshowF)
					{
						if (glo.pathoId != 24 && glo.pathoId != 41)
						{
							drawRRinterval ();
						}
					}
				}
			}
		}
		else if (glo.sim12ECGF)
		{
			for(i = 0; i < 12; i++)
			{
				if (glo.fullScreenECGF)
				{
					// Full-screen labels sit above each trace, offset by the title height and two
					// spacings, with no toggles.
					vSi = new Vector2 (glo.gSBase12[i].x-glo.sp, glo.resY - glo.gSBase12[i].y - glo.titleSize - 2*glo.sp);
					signalEGMlabel = glo.signalName[i];
					GUI.Label(new Rect(vSi.x,vSi.y,1.5f * glo.bs,(float)glo.bs), signalEGMlabel, "bLabel");
				}
				else
				{
					if (glo.leadF)
					{
						// With glo.leadF each lead gets a toggle button above its label, which
						// places the label one button plus one spacing lower.
						vSi = new Vector2 (glo.gSBase12[i].x-glo.sp, glo.resY - glo.gSBase12[i].y - glo.bs - glo.sp);
					
						//toggle switch
						if(glo.ecgF[i])
						{
							gcont = new GUIContent(toggleIcon_on);
						}
						else
						{
							gcont = new GUIContent(toggleIcon);
						}
						// The toggles act as a radio group: any click, including one on the lit
						// toggle, lights the clicked lead, turns all others off, makes it
						// glo.ecgSet and informs the tutorial.
						bool ecgFpre = glo.ecgF[i];
						glo.ecgF[i] = GUI.Toggle(new Rect(vSi.x, vSi.y,(float)glo.bs, (float)glo.bs), glo.ecgF[i],gcont,"rsqButton");
						if (glo.ecgF[i] != ecgFpre)
						{
							if (glo.sounds)
							{
								mark.snd2.GetComponent<AudioSource>().Play ();
							}
							glo.ecgF[i] = true;
							for(j = 0; j < 12; j++)
							{
								if (j != i)
								{
									glo.ecgF[j] = false;
								}
							}
							glo.ecgSet = i;
							tutoA.actionSelectSingleECG ();
							
							// If the display was paused, choosing a lead also resumes it, asks for
							// the plain paper, hides the scroll lines and closes the caliper.
							if (glo.pauseS)
							{
								glo.pauseS = false;
								glo.ecgPaperF = true;
								glo.hideScrollLines = true;
								if (glo.caliperF)
								{
									glo.caliperF = false;
									tutoA.actionCaliper (true);
								}
							}
						}
						//signal label
						vSi.x -= glo.sp;
						vSi.y += glo.bs + glo.sp;
						signalEGMlabel = glo.signalName[i];
						GUI.Label(new Rect(vSi.x,vSi.y,1.5f * glo.bs,(float)glo.bs), signalEGMlabel, "bLabel");
					}
					else
					{
						vSi = new Vector2 (glo.gSBase12[i].x-glo.sp, glo.resY - glo.gSBase12[i].y - glo.bs);
						signalEGMlabel = glo.signalName[i];
						GUI.Label(new Rect(vSi.x,vSi.y,1.5f * glo.bs,(float)glo.bs), signalEGMlabel, "bLabel");
					}
				}
			}
			
			if (glo.ecg12Format == 1)
			{
				// Format 1's long strip is labelled with the selected lead's name, the lead
				// calcGECG13s plots.
				i = 12;
				signalEGMlabel = glo.signalName[glo.ecgSet];
				vSi = new Vector2 (glo.gSBase12[i].x-glo.sp, glo.resY - glo.gSBase12[i].y - glo.titleSize - 2*glo.sp);
				GUI.Label(new Rect(vSi.x,vSi.y,1.5f * glo.bs,(float)glo.bs), signalEGMlabel, "bLabel");
			}
		}
		else if (!glo.sim13EGMF && glo.sim15CSPF)
		{
			// CSP labels use the same channel mapping as calcGCSP15, so trace 12 is labelled with
			// name 17 and traces 13 and 14 with names 12 and 13.
			for(i = 0; i < 15; i++)
			{
				vSi = new Vector2 (glo.gSBase15[i].x-glo.sp, glo.resY - glo.gSBase15[i].y - glo.bs);

				if (i <= 11)
				{
					signalEGMlabel = glo.signalName[i];
				}
				else if (i == 12)
				{
					signalEGMlabel = glo.signalName[17];
				}
				else if (i == 13)
				{
					signalEGMlabel = glo.signalName[12];
				}
				else if (i == 14)
				{
					signalEGMlabel = glo.signalName[13];
				}
				GUI.Label(new Rect(vSi.x,vSi.y,1.5f * glo.bs,(float)glo.bs), signalEGMlabel, "bLabel");
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void resetGraphData ()
	{
		// Derives each panel's trace box from the grid square size glo.ecgSquareSC and the tile
		// counts: the single strip is ecgTilesXs squares wide and one of ecgSRows rows high, the
		// EGM and CSP panels split ecgTilesY among their rows, and a 12-lead cell is one of
		// ecg12Columns columns wide. With ecgSquareSC = 5, ecgTilesY = 60 and ecgSRows = 3,
		// gSize.y = 100.
		glo.gSize		= new Vector2 (glo.ecgSquareSC*(float)glo.ecgTilesXs, glo.ecgSquareSC*(float)glo.ecgTilesY / (float)glo.ecgSRows);
		// Stripe height leaves one spacing above and below the box; every panel copies this
		// single-strip stripe, so amplitude scaling is the same in all modes. With gSize.y = 100
		// and sp = 10, gStripe = 80 and gStripeHalf = 40.
		glo.gStripe		= (int)(glo.gSize.y - 2.0f * glo.sp);
		glo.gStripeHalf	= Mathf.RoundToInt (0.5f * glo.gStripe);

		glo.gSize13e	= new Vector2 (glo.ecgSquareSC*(float)glo.ecgTilesX, glo.ecgSquareSC*(float)glo.ecgTilesY / (float)glo.ecg13Rows);
		glo.gStripe13e		= glo.gStripe;
		glo.gStripeHalf13e	= Mathf.RoundToInt (0.5f * glo.gStripe13e);

		glo.gSize12		= new Vector2 (glo.ecgSquareSC*(float)glo.ecgTilesX / (float)glo.ecg12Columns, 
		                                       glo.ecgSquareSC*(float)glo.ecgTilesY / (float)glo.ecg12Rows);
		glo.gStripe12		= glo.gStripe;
		glo.gStripeHalf12	= Mathf.RoundToInt (0.5f * glo.gStripe12);

		// The long strip spans four 12-lead columns and keeps one row's height.
		glo.gSize13s		= new Vector2 (4.0f * glo.gSize12.x, glo.gSize12.y);
		glo.gStripe13s		= glo.gStripe;
		glo.gStripeHalf13s	= Mathf.RoundToInt (0.5f * glo.gStripe13s);
		
		glo.gSize15 = new Vector2 (glo.ecgSquareSC*(float)glo.ecgTilesX, glo.ecgSquareSC*(float)glo.ecgTilesY / (float)glo.ecg15Rows);
		glo.gStripe15		= glo.gStripe;
		glo.gStripeHalf15	= Mathf.RoundToInt (0.5f * glo.gStripe15);

		// Point counts are the box width minus one spacing on each side, one point per pixel; the
		// long strip loses four spacings on each side. With gSize12.x = 200 and sp = 10,
		// gPointsN12 = 180.
		glo.gPointsN = Mathf.FloorToInt(glo.gSize.x - 2.0f * glo.sp);
		glo.gPointsN13e = Mathf.FloorToInt(glo.gSize13e.x - 2.0f * glo.sp);
		glo.gPointsN12 = Mathf.FloorToInt(glo.gSize12.x - 2.0f * glo.sp);
		glo.gPointsN13s = Mathf.FloorToInt(glo.gSize13s.x - 8.0f * glo.sp);
		glo.gPointsN15 = Mathf.FloorToInt(glo.gSize15.x - 2.0f * glo.sp);

		// The single strip sits below the title with four spacings of margin.
		gBase = (int)(glo.resY - (float)glo.titleSize - 4.0f * glo.sp - glo.gSize.y);
		
		// glo.singleECGloc 0 places the strip at the left after a button width, 1 centers it in
		// the left panel width glo.resEPX, and any other value puts it at the right edge of that
		// width.
		if (glo.singleECGloc == 0)
		{
			glo.gStart = new Vector2((float)(5 * glo.sp + glo.bsL), (float)(glo.resY - gBase));
		}
		else if (glo.singleECGloc == 1)
		{
			glo.gStart = new Vector2((float)glo.sp+(glo.resEPX-glo.gSize.x)/2.0f, (float)(glo.resY - gBase));
		}
		else
		{
			glo.gStart = new Vector2((float)glo.sp + glo.resEPX - glo.gSize.x - (float)glo.bsL - 2.0f*(float)glo.sp, (float)(glo.resY - gBase));
		}

		// Full screen centers the panels horizontally on the whole screen; otherwise they are
		// centered in the area right of glo.resEPX and vertically within glo.resEPY. The CSP panel
		// starts two spacings right of resEPX instead of being centered.
		if (glo.fullScreenECGF)
		{
			if (glo.fullScreenAppF)
			{
				gBase12 = glo.resY - glo.titleSize - 2*glo.sp - glo.resECGY;
				glo.gStart12 = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase12));
				
				gBase13e = glo.resY - glo.titleSize - 2*glo.sp - glo.resECGY;
				glo.gStart13e = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase12));
				
				gBase15 = glo.resY - glo.titleSize - 2*glo.sp - glo.resECGY;
				glo.gStart15 = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase15));
			}
			else
			{
				gBase12 = glo.resY-glo.titleSize-2*glo.sp-glo.resECGY;
				glo.gStart12 = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase12));
				
				gBase13e = glo.resY-glo.titleSize-2*glo.sp-glo.resECGY;
				glo.gStart13e = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase12));
				
				gBase15 = glo.resY-glo.titleSize-2*glo.sp-glo.resECGY;
				glo.gStart15 = new Vector2((glo.resX-glo.resECGX)/2.0f, (float)(glo.resY - gBase15));
			}
		}
		else if (glo.dualScreenF)
		{
			gBase12 = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			float resXlocal12 = glo.resX - glo.resEPX - glo.sp;
			glo.gStart12 = new Vector2((float)glo.sp+glo.resEPX + resXlocal12/2.0f-glo.resECGX/2.0f, (float)(glo.resY - gBase12));

			gBase13e = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			float resXlocal13e = glo.resX - glo.resEPX - glo.sp;
			glo.gStart13e = new Vector2((float)glo.sp+glo.resEPX + resXlocal13e/2.0f-glo.resECGX/2.0f, (float)(glo.resY - gBase13e));

			gBase15 = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			glo.gStart15 = new Vector2((float)2.0f * glo.sp + glo.resEPX, (float)(glo.resY - gBase15));
		}
		else
		{
			gBase12 = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			float resXlocal12 = glo.resX - glo.resEPX - glo.sp;
			glo.gStart12 = new Vector2((float)glo.sp+glo.resEPX + resXlocal12/2.0f-glo.resECGX/2.0f, (float)(glo.resY - gBase12));

			gBase13e = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			float resXlocal13e = glo.resX - glo.resEPX - glo.sp;
			glo.gStart13e = new Vector2((float)glo.sp+glo.resEPX + resXlocal13e/2.0f-glo.resECGX/2.0f, (float)(glo.resY - gBase13e));

			gBase15 = (int)(glo.resY-glo.titleSize-2*glo.sp-glo.resEPY/2.0f-glo.resECGY/2.0f);
			glo.gStart15 = new Vector2((float)2.0f * glo.sp + glo.resEPX, (float)(glo.resY - gBase15));
		}

		// The long strip shares the 12-lead origin.
		gBase13s = gBase12;
		glo.gStart13s = glo.gStart12;

		// gTdur = floor(points * glo.magicN / ecgSquareSC) ticks per sweep, and timeScale = points
		// / gTdur columns per tick. With 480 points, magicN 10 and ecgSquareSC 5, gTdur = 960 and
		// timeScale = 0.5, so one sweep fills the width in 960 ticks. The panel modes take the
		// scale from the unfloored box width, so it can differ slightly from the point count over
		// gTdur.
		gTdur = Mathf.FloorToInt (glo.gPointsN * glo.magicN / (float)glo.ecgSquareSC);
		timeScale = Mathf.Floor ((float)glo.gPointsN) / Mathf.Floor ((float)gTdur);
		
		gTdur13e = Mathf.FloorToInt (glo.gPointsN13e * glo.magicN / (float)glo.ecgSquareSC);
		timeScale13e = (glo.gSize13e.x - 2.0f * glo.sp) / gTdur13e;

		gTdur12 = Mathf.FloorToInt (glo.gPointsN12 * glo.magicN / (float)glo.ecgSquareSC);
		timeScale12 = (glo.gSize12.x - 2.0f * glo.sp) / gTdur12;

		gTdur13s = Mathf.FloorToInt (glo.gPointsN13s * glo.magicN / (float)glo.ecgSquareSC);
		timeScale13s = (glo.gSize13s.x - 8.0f * glo.sp) / gTdur13s;

		gTdur15 = Mathf.FloorToInt (glo.gPointsN15 * glo.magicN / (float)glo.ecgSquareSC);
		timeScale15 = (glo.gSize15.x - 2.0f * glo.sp) / gTdur15;

		// Paper, base points and lines are rebuilt from the sizes above; the wave and spike flag
		// arrays are then resized to the new column counts, which drops every flag.
		resetGraphPaper ();

		resetGraphSingleECG ();
		resetGraph13EGM ();
		resetGraph15CSP ();

		resetGraphVectorLinesSingleECG ();
		resetGraphVectorLines12ECG ();
		resetGraphVectorLines13EGM ();
		resetGraphVectorLines15CSP ();
		// Overlay lines are rebuilt only when glo.PSF is set, matching the init coroutines that
		// gave their lists entries.
		if (glo.PSF)
		{
			resetGraphVectorLines13EGMi ();
		}
		if (glo.PSF)
		{
			resetGraphVectorLines12ECGi ();
		}

		initPwave ();
		initRwave ();
		initTwave ();

		initSpike ();
	}

	///////////////////////////////////////////////////////////////////////////

	IEnumerator initBasePointsSingle()
	{
		// Seeds each list with 12 nulls so later code can replace entries by index; no line exists
		// until resetGraphVectorLinesSingleECG runs.
		glo.gSBase = new Vector2[12];
		
		int i;
		for(i = 0; i < 12; i++)
		{
			gSpoints.Add (null);
		}
		for(i = 0; i < 12; i++)
		{
			gScols.Add (null);
		}
		for(i = 0; i < 12; i++)
		{
			gS.Add(null);
		}

		yield return 0;
	}

	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator initBasePoints12()
	{
		// Thirteen entries for the 12 leads and the long strip; the overlay list gets 12 entries
		// only if glo.PSF is set at this point.
		glo.gSBase12 = new Vector2[13];
		
		int i;
		for(i = 0; i < 13; i++)
		{
			gSpoints12.Add (null);
		}
		for(i = 0; i < 13; i++)
		{
			gScols12.Add (null);
		}
		for(i = 0; i < 13; i++)
		{
			gS12.Add(null);
		}
		if (glo.PSF)
		{
			for(i = 0; i < 12; i++)
			{
				gS12i.Add(null);
			}
		}
		
		yield return 0;
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator initBasePoints13e()
	{
		// One entry per EGM panel trace, plus one overlay entry per imported channel when glo.PSF
		// is set.
		glo.gSBase13e = new Vector2[glo.nEGMs];
		
		int i;
		for(i = 0; i < glo.nEGMs; i++)
		{
			gSpoints13e.Add (null);
		}
		for(i = 0; i < glo.nEGMs; i++)
		{
			gScols13e.Add (null);
		}
		for(i = 0; i < glo.nEGMs; i++)
		{
			gS13e.Add(null);
		}
		if (glo.PSF)
		{
			for(i = 0; i < glo.nEGM; i++)
			{
				gS13i.Add(null);
			}
		}
		
		yield return 0;
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator initBasePoints15()
	{
		// One entry per CSP trace.
		glo.gSBase15 = new Vector2[15];
		
		int i;
		for(i = 0; i < 15; i++)
		{
			gSpoints15.Add (null);
		}
		for(i = 0; i < 15; i++)
		{
			gScols15.Add (null);
		}
		for(i = 0; i < 15; i++)
		{
			gS15.Add(null);
		}
		
		yield return 0;
	}
	
	///////////////////////////////////////////////////////////////////////////

	IEnumerator initScrollLines ()
	{
		//scroll line single ecg
		scrollLinePoints1 = new Vector2[2];
		// Three two-point lines, both ends at the origin until moveScrollLines places them, all in
		// col1 at draw depth 0.
		scrollLinePoints1[0] = Vector2.zero;
		scrollLinePoints1[1] = Vector2.zero;
		scrollLine1 = VectorLine.SetLine (col1, new Vector2[2]{scrollLinePoints1[0],scrollLinePoints1[1]});
		scrollLine1.lineWidth = lw3;
		scrollLine1.drawDepth = 0;

		//scroll lines 12 ecg
		scrollLinePoints2 = new Vector2[2];
		scrollLinePoints2[0] = Vector2.zero;
		scrollLinePoints2[1] = Vector2.zero;
		scrollLine2 = VectorLine.SetLine (col1, new Vector2[2]{scrollLinePoints2[0],scrollLinePoints2[1]});
		scrollLine2.lineWidth = lw3;
		scrollLine2.drawDepth = 0;

		scrollLinePoints3 = new Vector2[2];
		scrollLinePoints3[0] = Vector2.zero;
		scrollLinePoints3[1] = Vector2.zero;
		scrollLine3 = VectorLine.SetLine (col1, new Vector2[2]{scrollLinePoints3[0],scrollLinePoints3[1]});
		scrollLine3.lineWidth = lw3;
		scrollLine3.drawDepth = 0;

		yield return 0;
	}

	///////////////////////////////////////////////////////////////////////////

	private void changeScrollLineCol ()
	{
		// Recolors the scroll lines to suit each tutorial's traces: 12-lead uses col2 for the four
		// listed tag and level values and col1 otherwise, EGM yellow, CSP col2, and the single ECG
		// col2 only on the bright theme of those values, yellow otherwise.
		if (glo.tuto12ECGF)
		{
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
			{
				scrollLine2.SetColor (col2);
				scrollLine3.SetColor (col2);
			}
			else
			{
				scrollLine2.SetColor (col1);
				scrollLine3.SetColor (col1);
			}
		}
		else if (glo.tuto13EGMF)
		{
			scrollLine2.SetColor (Color.yellow);
			scrollLine3.SetColor (Color.yellow);
		}
		else if (glo.tuto15CSPF)
		{
			scrollLine2.SetColor (col2);
			scrollLine3.SetColor (col2);
		}
		else
		{
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
			{
				if (glo.brightF)
				{
					scrollLine1.SetColor (col2);
				}
				else
				{
					scrollLine1.SetColor (Color.yellow);
				}
			}
			else
			{
				scrollLine1.SetColor (Color.yellow);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void resetGraphVectorLinesSingleECG ()
	{
		// Replaces each of the 12 single-ECG lines with a new one sized to glo.gPointsN, all
		// points at the origin and every segment in the trace color; the old line is destroyed
		// first so a reset leaves one line per trace.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
			
		Color ecgSimTrace;
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
		{
			if (glo.brightF)
			{
				ecgSimTrace = Color.blue;
			}
			else
			{
				ecgSimTrace = Color.white;
			}
		}
		else
		{
			ecgSimTrace = Color.green;
		}
		
		for(i = 0; i < 12; i++)
		{
			vLine = (VectorLine)gS[i];
			VectorLine.Destroy (ref vLine);

			v2 = new Vector2[glo.gPointsN];
			for(j = 0; j < glo.gPointsN; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints[i] = v2;

			cols32 = new Color32[glo.gPointsN-1];
			for(j = 0; j < glo.gPointsN-1; j++)
			{
				cols32[j] = ecgSimTrace;
			}
			gScols[i] = cols32;
			// Points start at zero; the calc methods fill them column by column, and
			// clearSingleECG lays them on the baseline.
			vLine = new VectorLine ("Signal_"+i, new List<Vector2>(v2), null, lw2, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS[i] = vLine;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void resetGraphVectorLines13EGM ()
	{
		// Same rebuild for the EGM panel, segments gray until colorSignal13e paints them behind
		// the cursor.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
			
		for(i = 0; i < glo.nEGMs; i++)
		{
			vLine = (VectorLine)gS13e[i];
			VectorLine.Destroy (ref vLine);

			v2 = new Vector2[glo.gPointsN13e];
			for(j = 0; j < glo.gPointsN13e; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints13e[i] = v2;

			cols32 = new Color32[glo.gPointsN13e-1];
			for(j = 0; j < glo.gPointsN13e-1; j++)
			{
				cols32[j] = Color.gray;
			}
			gScols13e[i] = cols32;
			string signalEGMname = "SignalEGM_"+i;
			int linewidthlocal;
			// WebGL builds take lw2; other platforms lw1.
			if(Application.platform == RuntimePlatform.WebGLPlayer)
			{
				linewidthlocal = lw2;
			}
			else
			{
				linewidthlocal = lw1;
			}
			vLine = new VectorLine (signalEGMname, new List<Vector2>(v2), null, linewidthlocal, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS13e[i] = vLine;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void resetGraphVectorLines13EGMi ()
	{
		// Builds one red overlay line per imported EGM channel, glo.nEGM of them, sized like the
		// panel traces.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
			
		for(i = 0; i < glo.nEGM; i++)
		{
			vLine = (VectorLine)gS13i[i];
			VectorLine.Destroy (ref vLine);

			v2 = new Vector2[glo.gPointsN13e];
			for(j = 0; j < glo.gPointsN13e; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints13e[i] = v2;

			cols32 = new Color32[glo.gPointsN13e-1];
			for(j = 0; j < glo.gPointsN13e-1; j++)
			{
				cols32[j] = Color.red;
			}
			gScols13e[i] = cols32;
			string signalEGMname = "SignalEGMi_"+i;
			int linewidthlocal;
			if(Application.platform == RuntimePlatform.WebGLPlayer)
			{
				linewidthlocal = lw2;
			}
			else
			{
				linewidthlocal = lw1;
			}
			vLine = new VectorLine (signalEGMname, new List<Vector2>(v2), null, linewidthlocal, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS13i[i] = vLine;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void resetGraphVectorLines12ECG ()
	{
		// Entry 12 is sized for the long strip and the rest for a 12-lead cell; all segments start
		// gray.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
		int gPointsN12Local = 0;
		
		for(i = 0; i < 13; i++)
		{
			vLine = (VectorLine)gS12[i];
			VectorLine.Destroy (ref vLine);

			if (i < 12)
			{
				gPointsN12Local = glo.gPointsN12;
			}
			else if (i == 12)
			{
				gPointsN12Local = glo.gPointsN13s;
			}

			v2 = new Vector2[gPointsN12Local];
			for(j = 0; j < gPointsN12Local; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints12[i] = v2;
			
			cols32 = new Color32[gPointsN12Local-1];
			for(j = 0; j < gPointsN12Local-1; j++)
			{
				cols32[j] = Color.gray;
			}
			gScols12[i] = cols32;
			string signalEGMname = "Signal12_"+i;
			int linewidthlocal;
			if(Application.platform == RuntimePlatform.WebGLPlayer)
			{
				linewidthlocal = lw2;
			}
			else
			{
				linewidthlocal = lw1;
			}
			vLine = new VectorLine (signalEGMname, new List<Vector2>(v2), null, linewidthlocal, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS12[i] = vLine;
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void resetGraphVectorLines12ECGi ()
	{
		// Builds 12 red overlay lines sized like the 12-lead cells, all points at the origin until
		// an import fills them.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
		int gPointsN12Local = 0;
		
		for(i = 0; i < 12; i++)
		{
			vLine = (VectorLine)gS12i[i];
			VectorLine.Destroy (ref vLine);
			
			gPointsN12Local = glo.gPointsN12;
			
			v2 = new Vector2[gPointsN12Local];
			for(j = 0; j < gPointsN12Local; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints12[i] = v2;
			
			cols32 = new Color32[gPointsN12Local-1];
			for(j = 0; j < gPointsN12Local-1; j++)
			{
				cols32[j] = Color.red;
			}
			gScols12[i] = cols32;
			string signalEGMname = "Signal12i_"+i;
			int linewidthlocal;
			if(Application.platform == RuntimePlatform.WebGLPlayer)
			{
				linewidthlocal = lw2;
			}
			else
			{
				linewidthlocal = lw1;
			}
			vLine = new VectorLine (signalEGMname, new List<Vector2>(v2), null, linewidthlocal, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS12i[i] = vLine;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void resetGraphVectorLines15CSP ()
	{
		// Same rebuild for the 15 CSP traces, segments gray.
		int i, j;
		Vector2[] v2;
		Color32[] cols32;
		VectorLine vLine;
		int gPointsN15Local = 0;
			
		for(i = 0; i < 15; i++)
		{
			vLine = (VectorLine)gS15[i];
			VectorLine.Destroy (ref vLine);
			
			gPointsN15Local = glo.gPointsN15;

			v2 = new Vector2[gPointsN15Local];
			for(j = 0; j < gPointsN15Local; j++)
			{
				v2[j] = Vector2.zero;
			}
			gSpoints15[i] = v2;
			
			cols32 = new Color32[gPointsN15Local-1];
			for(j = 0; j < gPointsN15Local-1; j++)
			{
				cols32[j] = Color.gray;
			}
			gScols15[i] = cols32;
			string signalEGMname = "Signal15_"+i;
			int linewidthlocal;
			if(Application.platform == RuntimePlatform.WebGLPlayer)
			{
				linewidthlocal = lw2;
			}
			else
			{
				linewidthlocal = lw1;
			}
			vLine = new VectorLine (signalEGMname, new List<Vector2>(v2), null, linewidthlocal, LineType.Continuous, Joins.Fill);
			vLine.SetColors (new List<Color32>(cols32));
			vLine.drawDepth = 0;
			gS15[i] = vLine;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	//single ecg base
	private void resetGraphSingleECG ()
	{
		// All 12 leads share one position: x one spacing right of the strip start and the baseline
		// halfway up the strip, so whichever lead is shown fills the same strip.
		for(int i = 0; i < 12; i++)
		{
			glo.gSBase[i].x = glo.gStart.x + glo.sp;
		}

		for(int i = 0; i < 12; i++)
		{
			glo.gSBase[i].y = Mathf.RoundToInt (0.5f * glo.gSize.y) + gBase;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	//13 intracardiac base
	private void resetGraph13EGM ()
	{
		// Thirteen rows stacked one row height apart, trace 0 at the top; each baseline sits a
		// quarter row above the bottom of its row, so trace 0 is at 12.25 rows and trace 12 at
		// 0.25 rows above gBase13e.
		glo.gSBase13e[0].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[0].y = Mathf.RoundToInt (12.25f * glo.gSize13e.y) + gBase13e;
		
		glo.gSBase13e[1].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[1].y = Mathf.RoundToInt (11.25f * glo.gSize13e.y) + gBase13e;
		
		glo.gSBase13e[2].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[2].y = Mathf.RoundToInt (10.25f * glo.gSize13e.y) + gBase13e;
		
		glo.gSBase13e[3].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[3].y = Mathf.RoundToInt (9.25f * glo.gSize13e.y) + gBase13e;
		
		glo.gSBase13e[4].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[4].y = Mathf.RoundToInt (8.25f * glo.gSize13e.y) + gBase13e;
		
		glo.gSBase13e[5].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[5].y = Mathf.RoundToInt (7.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[6].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[6].y = Mathf.RoundToInt (6.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[7].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[7].y = Mathf.RoundToInt (5.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[8].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[8].y = Mathf.RoundToInt (4.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[9].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[9].y = Mathf.RoundToInt (3.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[10].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[10].y = Mathf.RoundToInt (2.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[11].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[11].y = Mathf.RoundToInt (1.25f * glo.gSize13e.y) + gBase13e;

		glo.gSBase13e[12].x = glo.gStart13e.x + glo.sp;
		glo.gSBase13e[12].y = Mathf.RoundToInt (0.25f * glo.gSize13e.y) + gBase13e;
	}
	///////////////////////////////////////////////////////////////////////////
	//12 lead ecg 6x grid
	private void resetGraph12ECG_6x2 ()
	{
		// Two columns of six: leads 0 to 5 on the left and 6 to 11 one cell width to the right,
		// baselines from 5.25 down to 0.25 cell heights above gBase12.
		int cc;
		cc = glo.sp;

		glo.gSBase12[0].x = glo.gStart12.x + cc;
		glo.gSBase12[0].y = Mathf.RoundToInt (5.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[1].x = glo.gStart12.x + cc;
		glo.gSBase12[1].y = Mathf.RoundToInt (4.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[2].x = glo.gStart12.x + cc;
		glo.gSBase12[2].y = Mathf.RoundToInt (3.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[3].x = glo.gStart12.x + cc;
		glo.gSBase12[3].y = Mathf.RoundToInt (2.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[4].x = glo.gStart12.x + cc;
		glo.gSBase12[4].y = Mathf.RoundToInt (1.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[5].x = glo.gStart12.x + cc;
		glo.gSBase12[5].y = Mathf.RoundToInt (0.25f * glo.gSize12.y) + gBase12;

		glo.gSBase12[6].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[6].y = Mathf.RoundToInt (5.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[7].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[7].y = Mathf.RoundToInt (4.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[8].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[8].y = Mathf.RoundToInt (3.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[9].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[9].y = Mathf.RoundToInt (2.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[10].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[10].y = Mathf.RoundToInt (1.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[11].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[11].y = Mathf.RoundToInt (0.25f * glo.gSize12.y) + gBase12;
	}
	///////////////////////////////////////////////////////////////////////////
	//12 lead ecg 12x vertical grid
	private void resetGraph12ECG_12x1 ()
	{
		// One column of twelve, baselines from 11.25 down to 0.25 cell heights above gBase12.
		int cc;
		cc = glo.sp;

		glo.gSBase12[0].x = glo.gStart12.x + cc;
		glo.gSBase12[0].y = Mathf.RoundToInt (11.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[1].x = glo.gStart12.x + cc;
		glo.gSBase12[1].y = Mathf.RoundToInt (10.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[2].x = glo.gStart12.x + cc;
		glo.gSBase12[2].y = Mathf.RoundToInt (9.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[3].x = glo.gStart12.x + cc;
		glo.gSBase12[3].y = Mathf.RoundToInt (8.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[4].x = glo.gStart12.x + cc;
		glo.gSBase12[4].y = Mathf.RoundToInt (7.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[5].x = glo.gStart12.x + cc;
		glo.gSBase12[5].y = Mathf.RoundToInt (6.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[6].x = glo.gStart12.x  + cc;
		glo.gSBase12[6].y = Mathf.RoundToInt (5.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[7].x = glo.gStart12.x + cc;
		glo.gSBase12[7].y = Mathf.RoundToInt (4.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[8].x = glo.gStart12.x + cc;
		glo.gSBase12[8].y = Mathf.RoundToInt (3.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[9].x = glo.gStart12.x + cc;
		glo.gSBase12[9].y = Mathf.RoundToInt (2.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[10].x = glo.gStart12.x + cc;
		glo.gSBase12[10].y = Mathf.RoundToInt (1.25f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[11].x = glo.gStart12.x + cc;
		glo.gSBase12[11].y = Mathf.RoundToInt (0.25f * glo.gSize12.y) + gBase12;
	}
	///////////////////////////////////////////////////////////////////////////
	//fullscreen 12 lead ecg 6x grid
	private void resetGraph12ECG_Full6x2 ()
	{
		// Same 6x2 grid as the windowed layout, but baselines sit three quarters up each row.
		int cc;
		cc = glo.sp;
		
		glo.gSBase12[0].x = glo.gStart12.x + cc;
		glo.gSBase12[0].y = Mathf.RoundToInt (5.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[1].x = glo.gStart12.x + cc;
		glo.gSBase12[1].y = Mathf.RoundToInt (4.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[2].x = glo.gStart12.x + cc;
		glo.gSBase12[2].y = Mathf.RoundToInt (3.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[3].x = glo.gStart12.x + cc;
		glo.gSBase12[3].y = Mathf.RoundToInt (2.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[4].x = glo.gStart12.x + cc;
		glo.gSBase12[4].y = Mathf.RoundToInt (1.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[5].x = glo.gStart12.x + cc;
		glo.gSBase12[5].y = Mathf.RoundToInt (0.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[6].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[6].y = Mathf.RoundToInt (5.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[7].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[7].y = Mathf.RoundToInt (4.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[8].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[8].y = Mathf.RoundToInt (3.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[9].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[9].y = Mathf.RoundToInt (2.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[10].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[10].y = Mathf.RoundToInt (1.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[11].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[11].y = Mathf.RoundToInt (0.75f * glo.gSize12.y) + gBase12;
	}
	///////////////////////////////////////////////////////////////////////////
	//fullscreen 12 lead ecg 3x4 215mm grid
	private void resetGraph12ECG_Full3x4 ()
	{
		// Four columns of three leads with baselines at 3.5, 2.5 and 1.5 cell heights; the bottom
		// row holds the long strip, half a row above gBase13s.
		int cc;
		cc = glo.sp;
		
		glo.gSBase12[0].x = glo.gStart12.x + cc;
		glo.gSBase12[0].y = Mathf.RoundToInt (3.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[1].x = glo.gStart12.x + cc;
		glo.gSBase12[1].y = Mathf.RoundToInt (2.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[2].x = glo.gStart12.x + cc;
		glo.gSBase12[2].y = Mathf.RoundToInt (1.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[3].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[3].y = Mathf.RoundToInt (3.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[4].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[4].y = Mathf.RoundToInt (2.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[5].x = glo.gStart12.x + glo.gSize12.x + cc;
		glo.gSBase12[5].y = Mathf.RoundToInt (1.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[6].x = glo.gStart12.x + 2.0f*glo.gSize12.x + cc;
		glo.gSBase12[6].y = Mathf.RoundToInt (3.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[7].x = glo.gStart12.x + 2.0f*glo.gSize12.x + cc;
		glo.gSBase12[7].y = Mathf.RoundToInt (2.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[8].x = glo.gStart12.x + 2.0f*glo.gSize12.x + cc;
		glo.gSBase12[8].y = Mathf.RoundToInt (1.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[9].x = glo.gStart12.x + 3.0f*glo.gSize12.x + cc;
		glo.gSBase12[9].y = Mathf.RoundToInt (3.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[10].x = glo.gStart12.x + 3.0f*glo.gSize12.x + cc;
		glo.gSBase12[10].y = Mathf.RoundToInt (2.5f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[11].x = glo.gStart12.x + 3.0f*glo.gSize12.x + cc;
		glo.gSBase12[11].y = Mathf.RoundToInt (1.5f * glo.gSize12.y) + gBase12;

		glo.gSBase12[12].x = glo.gStart13s.x + cc;
		glo.gSBase12[12].y = Mathf.RoundToInt (0.5f * glo.gSize13s.y) + gBase13s;
	}
	///////////////////////////////////////////////////////////////////////////
	//fullscreen 12 lead ecg 12x vertical grid
	private void resetGraph12ECG_Full12x1 ()
	{
		// One column of twelve with baselines three quarters up each row.
		int cc;
		cc = glo.sp;
		
		glo.gSBase12[0].x = glo.gStart12.x + cc;
		glo.gSBase12[0].y = Mathf.RoundToInt (11.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[1].x = glo.gStart12.x + cc;
		glo.gSBase12[1].y = Mathf.RoundToInt (10.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[2].x = glo.gStart12.x + cc;
		glo.gSBase12[2].y = Mathf.RoundToInt (9.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[3].x = glo.gStart12.x + cc;
		glo.gSBase12[3].y = Mathf.RoundToInt (8.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[4].x = glo.gStart12.x + cc;
		glo.gSBase12[4].y = Mathf.RoundToInt (7.75f * glo.gSize12.y) + gBase12;

		glo.gSBase12[5].x = glo.gStart12.x + cc;
		glo.gSBase12[5].y = Mathf.RoundToInt (6.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[6].x = glo.gStart12.x + cc;
		glo.gSBase12[6].y = Mathf.RoundToInt (5.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[7].x = glo.gStart12.x + cc;
		glo.gSBase12[7].y = Mathf.RoundToInt (4.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[8].x = glo.gStart12.x + cc;
		glo.gSBase12[8].y = Mathf.RoundToInt (3.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[9].x = glo.gStart12.x + cc;
		glo.gSBase12[9].y = Mathf.RoundToInt (2.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[10].x = glo.gStart12.x + cc;
		glo.gSBase12[10].y = Mathf.RoundToInt (1.75f * glo.gSize12.y) + gBase12;
		
		glo.gSBase12[11].x = glo.gStart12.x + cc;
		glo.gSBase12[11].y = Mathf.RoundToInt (0.75f * glo.gSize12.y) + gBase12;
	}

	///////////////////////////////////////////////////////////////////////////
	//15 csp
	private void resetGraph15CSP ()
	{
		// Fifteen rows with baselines on whole multiples of the row height: trace 0 at 15 rows and
		// trace 14 at 1 row above gBase15.
		int cc;
		cc = glo.sp;
		
		glo.gSBase15[0].x = glo.gStart15.x + cc;
		glo.gSBase15[0].y = Mathf.RoundToInt (15.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[1].x = glo.gStart15.x + cc;
		glo.gSBase15[1].y = Mathf.RoundToInt (14.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[2].x = glo.gStart15.x + cc;
		glo.gSBase15[2].y = Mathf.RoundToInt (13.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[3].x = glo.gStart15.x + cc;
		glo.gSBase15[3].y = Mathf.RoundToInt (12.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[4].x = glo.gStart15.x + cc;
		glo.gSBase15[4].y = Mathf.RoundToInt (11.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[5].x = glo.gStart15.x + cc;
		glo.gSBase15[5].y = Mathf.RoundToInt (10.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[6].x = glo.gStart15.x + cc;
		glo.gSBase15[6].y = Mathf.RoundToInt (9.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[7].x = glo.gStart15.x + cc;
		glo.gSBase15[7].y = Mathf.RoundToInt (8.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[8].x = glo.gStart15.x + cc;
		glo.gSBase15[8].y = Mathf.RoundToInt (7.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[9].x = glo.gStart15.x + cc;
		glo.gSBase15[9].y = Mathf.RoundToInt (6.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[10].x = glo.gStart15.x + cc;
		glo.gSBase15[10].y = Mathf.RoundToInt (5.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[11].x = glo.gStart15.x + cc;
		glo.gSBase15[11].y = Mathf.RoundToInt (4.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[12].x = glo.gStart15.x + cc;
		glo.gSBase15[12].y = Mathf.RoundToInt (3.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[13].x = glo.gStart15.x + cc;
		glo.gSBase15[13].y = Mathf.RoundToInt (2.0f * glo.gSize15.y) + gBase15;
		
		glo.gSBase15[14].x = glo.gStart15.x + cc;
		glo.gSBase15[14].y = Mathf.RoundToInt (1.0f * glo.gSize15.y) + gBase15;
	}

	///////////////////////////////////////////////////////////////////////////
	
	private Color colCodeEGM (int si)
	{
		// Fixed color per EGM trace: 0 white, 1 green, 2 to 4 yellow, 5 to 9 cyan, 10 orange, 11
		// and above white.
		Color col = Color.white;
		Color colOrange = new Color (1.0f,0.6f,0.0f,1.0f);
		switch (si)
		{
		case 0:
			col = Color.white;
			break;
		case 1:
			col = Color.green;
			break;
		case 2:
			col = Color.yellow;
			break;
		case 3:
			col = Color.yellow;
			break;
		case 4:
			col = Color.yellow;
			break;
		case 5:
			col = Color.cyan;
			break;
		case 6:
			col = Color.cyan;
			break;
		case 7:
			col = Color.cyan;
			break;
		case 8:
			col = Color.cyan;
			break;
		case 9:
			col = Color.cyan;
			break;
		case 10:
			col = colOrange;
			break;
		case 11:
			col = Color.white;
			break;
		case 12:
			col = Color.white;
			break;
		default:
			col = Color.white;
			break;
		}
		return col;
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void colorSingleGraph ()
	{
		// ET is clamped to gPointsN - 2, the last segment index, so the gap narrows at the right
		// edge. With gPointsN = 480 and gT = 476, ST = 476 and ET = 478 rather than 481.
		ST = glo.gT;
		ET = ST + timeLine;
		if (ET > glo.gPointsN-2)
		{
			ET = glo.gPointsN-2;
		}

		int i;
		for(i = 0; i < 12; i++)
		{
			if(glo.gF[i])
			{
				colorSignal (i);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void colorGraph12 ()
	{
		// The long strip's gap range is computed every frame but applied only in format 1.
		ST12 = glo.gT12;
		ET12 = ST12 + timeLine;
		if (ET12 > glo.gPointsN12-2)
		{
			ET12 = glo.gPointsN12-2;
		}

		int i;
		for(i = 0; i < 12; i++)
		{
			colorSignal12 (i);
		}

		ST13s = glo.gT13s;
		ET13s = ST13s + timeLine;
		if (ET13s > glo.gPointsN13s-2)
		{
			ET13s = glo.gPointsN13s-2;
		}

		if (glo.ecg12Format == 1)
		{
			colorSignal13s ();
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void colorGraph13e ()
	{
		// Only EGM traces flagged in glo.gF13e are recolored.
		ST13e = glo.gT13e;
		ET13e = ST13e + timeLine;
		if (ET13e > glo.gPointsN13e-2)
		{
			ET13e = glo.gPointsN13e-2;
		}
		
		int i;
		for(i = 0; i < glo.nEGMs; i++)
		{
			if(glo.gF13e[i])
			{
				colorSignal13e (i);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	private void colorGraph15 ()
	{
		// Same gap range for the CSP panel; all 15 traces are recolored.
		ST15 = glo.gT15;
		ET15 = ST15 + timeLine;
		if (ET15 > glo.gPointsN15-2)
		{
			ET15 = glo.gPointsN15-2;
		}
		
		int i;
		for(i = 0; i < 15; i++)
		{
			colorSignal15 (i);
		}
	}

	///////////////////////////////////////////////////////////////////////////
	private void colorSignal (int si)
	{
		// Segments ST to ET turn transparent, opening the gap ahead of the cursor; the segment
		// ending at the new column, gT - 1, gets the trace color, as does each segment ending in a
		// column skipped since the last frame. With gTpre = 10, gT = 13 and timeLine 5, segments
		// 10 to 12 are painted and 13 to 18 cleared. At column 0 nothing is painted, as no segment
		// ends there.
		int i;
		Color32 cT;
		Color32[] cols32;
		
		Color ecgSimTrace;
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
		{
			if (glo.brightF)
			{
				ecgSimTrace = Color.blue;
			}
			else
			{
				ecgSimTrace = Color.white;
			}
		}
		else
		{
			ecgSimTrace = Color.green;
		}
		
		cols32 = (Color32[])gScols[si];
		for(i = ST; i <= ET; i++)
		{
			cT = Color.clear;
			cols32[i] = cT;
		}
		if (glo.gT > 0)
		{
			cols32[glo.gT-1] = ecgSimTrace;
		}
		if (glo.gT > (gTpre + 1))
		{
			int j;
			for(j = (gTpre + 1); j < glo.gT; j++)
			{
				cols32[j-1] = ecgSimTrace;
			}
		}
		
		gScols[si] = cols32;
		VectorLine scrollLine = (VectorLine)gS[si];
		scrollLine.SetColors (new List<Color32>(cols32));
		gS[si] = scrollLine;
	}

	///////////////////////////////////////////////////////////////////////////

	private void colorSignal12 (int si)
	{
		// 12-lead traces are blue for the four listed tag and level values and black otherwise;
		// the painted range follows glo.gT12 for every lead.
		int i;
		Color32 cT;
		Color32[] cols32;

		Color ecgSimTrace;
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
		{
			ecgSimTrace = Color.blue;
		}
		else
		{
			ecgSimTrace = Color.black;
		}

		cols32 = (Color32[])gScols12[si];
		for(i = ST12; i <= ET12; i++)
		{
			cT = Color.clear;
			cols32[i] = cT;
		}
		if (glo.gT12 > 0)
		{
			cols32[glo.gT12-1] = ecgSimTrace;
		}
		if (glo.gT12 > (gT12pre + 1))
		{
			int j;
			for(j = (gT12pre + 1); j < glo.gT12; j++)
			{
				cols32[j-1] = ecgSimTrace;
			}
		}
		
		gScols12[si] = cols32;
		VectorLine scrollLine = (VectorLine)gS12[si];
		scrollLine.SetColors (new List<Color32>(cols32));
		gS12[si] = scrollLine;
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void colorSignal13e (int si)
	{
		// Same painting with each EGM trace's color from colCodeEGM.
		int i;
		Color32 cT;
		Color32[] cols32;
		
		cols32 = (Color32[])gScols13e[si];
		for(i = ST13e; i <= ET13e; i++)
		{
			cT = Color.clear;
			cols32[i] = cT;
		}
		if (glo.gT13e > 0)
		{
			cols32[glo.gT13e-1] = colCodeEGM (si);
		}
		if (glo.gT13e > (gT13Epre + 1))
		{
			int j;
			for(j = (gT13Epre + 1); j < glo.gT13e; j++)
			{
				cols32[j-1] = colCodeEGM (si);
			}
		}
		
		gScols13e[si] = cols32;
		VectorLine scrollLine = (VectorLine)gS13e[si];
		scrollLine.SetColors (new List<Color32>(cols32));
		gS13e[si] = scrollLine;
	}
	
	///////////////////////////////////////////////////////////////////////////
	private void colorSignal13s ()
	{
		// The long strip is painted black along glo.gT13s.
		int i;
		Color32 cT;
		Color32[] cols32;
		
		cols32 = (Color32[])gScols12[12];
		for(i = ST13s; i <= ET13s; i++)
		{
			cT = Color.clear;
			cols32[i] = cT;
		}
		if (glo.gT13s > 0)
		{
			cols32[glo.gT13s-1] = Color.black;
		}
		if (glo.gT13s > (gT13Spre + 1))
		{
			int j;
			for(j = (gT13Spre + 1); j < glo.gT13s; j++)
			{
				cols32[j-1] = Color.black;
			}
		}
		
		gScols12[12] = cols32;
		VectorLine scrollLine = (VectorLine)gS12[12];
		scrollLine.SetColors (new List<Color32>(cols32));
		gS12[12] = scrollLine;
	}
	
	////////////////////////////////////////////////////////////////////////
	private void colorSignal15 (int si)
	{
		// CSP traces are always painted blue.
		int i;
		Color32 cT;
		Color32[] cols32;
		
		Color ecgSimTrace = Color.blue;

		cols32 = (Color32[])gScols15[si];
		for(i = ST15; i <= ET15; i++)
		{
			cT = Color.clear;
			cols32[i] = cT;
		}
		if (glo.gT15 > 0)
		{
			cols32[glo.gT15-1] = ecgSimTrace;
		}
		if (glo.gT15 > (gT15pre + 1))
		{
			int j;
			for(j = (gT15pre + 1); j < glo.gT15; j++)
			{
				cols32[j-1] = ecgSimTrace;
			}
		}
		
		gScols15[si] = cols32;
		VectorLine scrollLine = (VectorLine)gS15[si];
		scrollLine.SetColors (new List<Color32>(cols32));
		gS15[si] = scrollLine;
	}
	
	///////////////////////////////////////////////////////////////////////////

	//graph paper
	private void showGraphPaper12ECG ()
	{
		// Full and dual screen use the large paper object, otherwise the small one; showing one
		// hides the other.
		if (glo.fullScreenECGF || glo.dualScreenF)
		{
			ecgPaper12.GetComponent<Renderer>().enabled = false;
			ecgPaper12L.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			ecgPaper12.GetComponent<Renderer>().enabled = true;
			ecgPaper12L.GetComponent<Renderer>().enabled = false;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void hideGraphPaper12ECG ()
	{
		// Hides both 12-lead paper objects.
		ecgPaper12.GetComponent<Renderer>().enabled = false;
		ecgPaper12L.GetComponent<Renderer>().enabled = false;
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void showGraphPaper13EGM ()
	{
		// Same choice between large and small paper for the EGM panel.
		if (glo.fullScreenECGF || glo.dualScreenF)
		{
			ecgPaper13.GetComponent<Renderer>().enabled = false;
			ecgPaper13L.GetComponent<Renderer>().enabled = true;
		}
		else
		{
			ecgPaper13.GetComponent<Renderer>().enabled = true;
			ecgPaper13L.GetComponent<Renderer>().enabled = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void hideGraphPaper13EGM ()
	{
		// Hides both EGM paper objects.
		ecgPaper13.GetComponent<Renderer>().enabled = false;
		ecgPaper13L.GetComponent<Renderer>().enabled = false;
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void showGraphPaper15CSP ()
	{
		// The CSP panel has one paper object for every screen mode.
		ecgPaper15.GetComponent<Renderer>().enabled = true;
	}

	///////////////////////////////////////////////////////////////////////////

	private void hideGraphPaper15CSP ()
	{
		ecgPaper15.GetComponent<Renderer>().enabled = false;
	}

	///////////////////////////////////////////////////////////////////////////

	private void resetGraphPaper ()
	{
		// Scales and positions the paper quad of the active mode: the scale is the normalized size
		// times glo.resECGsf, using the large sizes for full and dual screen, and positions are
		// ten times the pixel offsets computed here, at z 1.
		if (glo.sim13EGMF)
		{
			if (glo.fullScreenECGF)
			{
				ecgPaper13L.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);

				// Full screen centers the paper horizontally; ey moves it down from screen center
				// by the title, two spacings and half the ECG area height.
				int ex = 0;
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resECGY/2.0f));
				ecgPaper13L.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else if (glo.dualScreenF)
			{
				ecgPaper13L.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);
								
				int ex = (int)(10.0f * ((float)glo.resEPX/2.0f));
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resEPY/2.0f));
				ecgPaper13L.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else
			{
				ecgPaper13.transform.localScale = new Vector3 (glo.resECGXn * glo.resECGsf, 1.0f, glo.resECGYn * glo.resECGsf);

				int ex = (int)(10.0f*((float)glo.sp + glo.resECGX/2.0f));
				int ey = (int)(10.0f * (((float)glo.resY-glo.resECGY)/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp));
				ecgPaper13.transform.localPosition = new Vector3 ((float)ex,(float)ey,1.0f);
			}
		}
		else if (glo.sim12ECGF)
		{
			if (glo.fullScreenECGF)
			{
				ecgPaper12L.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);
				
				int ex = 0;
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resECGY/2.0f));
				ecgPaper12L.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else if (glo.dualScreenF)
			{
				ecgPaper12L.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);
				
				int ex = (int)(10.0f * ((float)glo.resEPX/2.0f));
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resEPY/2.0f));
				ecgPaper12L.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else
			{
				ecgPaper12.transform.localScale = new Vector3 (glo.resECGXn * glo.resECGsf, 1.0f, glo.resECGYn * glo.resECGsf);

				int ex = (int)(10.0f * ((float)glo.resEPX/2.0f));
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resEPY/2.0f));
				ecgPaper12.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
		}
		else if (glo.sim15CSPF)
		{
			if (glo.fullScreenECGF)
			{
				ecgPaper15.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);

				int ex = 0;
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resECGY/2.0f));
				ecgPaper15.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else if (glo.dualScreenF)
			{
				ecgPaper15.transform.localScale = new Vector3 (glo.resECGXnl * glo.resECGsf, 1.0f, glo.resECGYnl * glo.resECGsf);
				
				int ex = (int)(10.0f * ((float)glo.resEPX/2.0f));
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resEPY/2.0f));
				ecgPaper15.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
			else
			{
				ecgPaper15.transform.localScale = new Vector3 (glo.resECGXn * glo.resECGsf, 1.0f, glo.resECGYn * glo.resECGsf);

				int ex = (int)(10.0f * ((float)glo.resEPX/2.0f));
				int ey = (int)(10.0f * ((float)glo.resY/2.0f - (float)glo.titleSize - 2.0f*(float)glo.sp - glo.resEPY/2.0f));
				ecgPaper15.transform.localPosition = new Vector3 ((float)ex,(float)ey,1);
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void swapECGPaper ()
	{
		// When paused, the 12-lead paper gets the grid material for glo.ecgPaperResId (0 plain, 1
		// to 3 the a, b and c grids), the EGM paper ecg13 and the CSP paper ecgW. When running,
		// every paper returns to its plain material.
		if (glo.pauseS)
		{
			if (glo.sim13EGMF)
			{
				ecgPaper13.GetComponent<Renderer>().material = ecg13;
				ecgPaper13L.GetComponent<Renderer>().material = ecg13;
			}
			else if (glo.sim15CSPF)
			{
				ecgPaper15.GetComponent<Renderer>().material = ecgW;
			}
			else if (glo.sim12ECGF)
			{
				if (glo.fullScreenECGF || glo.dualScreenF)
				{
					switch(glo.ecgPaperResId)
					{
					case 0:
						ecgPaper12L.GetComponent<Renderer>().material = ecgW;
						break;
					case 1:
						ecgPaper12L.GetComponent<Renderer>().material = ecg12La;
						break;
					case 2:
						ecgPaper12L.GetComponent<Renderer>().material = ecg12Lb;
						break;
					case 3:
						ecgPaper12L.GetComponent<Renderer>().material = ecg12Lc;
						break;
					}
				}
				else
				{
					switch(glo.ecgPaperResId)
					{
					case 0:
						ecgPaper12.GetComponent<Renderer>().material = ecgW;
						break;
					case 1:
						ecgPaper12.GetComponent<Renderer>().material = ecg12a;
						break;
					case 2:
						ecgPaper12.GetComponent<Renderer>().material = ecg12b;
						break;
					case 3:
						ecgPaper12.GetComponent<Renderer>().material = ecg12c;
						break;
					}
				}
			}
		}
		else
		{
			ecgPaper13.GetComponent<Renderer>().material = ecg13;
			ecgPaper13L.GetComponent<Renderer>().material = ecg13;
			ecgPaper12.GetComponent<Renderer>().material = ecgW;
			ecgPaper12L.GetComponent<Renderer>().material = ecgW;
			ecgPaper15.GetComponent<Renderer>().material = ecgW;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void swapECGPaperRes ()
	{
		// Each request moves to the next grid, wrapping from 3 back to 0, and only while paused;
		// only the 12-lead paper changes.
		if (glo.pauseS)
		{
			glo.ecgPaperResId++;
			if(glo.ecgPaperResId > 3)
			{
				glo.ecgPaperResId = 0;
			}
			if (glo.fullScreenECGF || glo.dualScreenF)
			{
				switch(glo.ecgPaperResId)
				{
				case 0:
					ecgPaper12L.GetComponent<Renderer>().material = ecgW;
					break;
				case 1:
					ecgPaper12L.GetComponent<Renderer>().material = ecg12La;
					break;
				case 2:
					ecgPaper12L.GetComponent<Renderer>().material = ecg12Lb;
					break;
				case 3:
					ecgPaper12L.GetComponent<Renderer>().material = ecg12Lc;
					break;
				}
			}
			else
			{
				switch(glo.ecgPaperResId)
				{
				case 0:
					ecgPaper12.GetComponent<Renderer>().material = ecgW;
					break;
				case 1:
					ecgPaper12.GetComponent<Renderer>().material = ecg12a;
					break;
				case 2:
					ecgPaper12.GetComponent<Renderer>().material = ecg12b;
					break;
				case 3:
					ecgPaper12.GetComponent<Renderer>().material = ecg12c;
					break;
				}
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	//drawing
	private void drawSingleGraph ()
	{
		// Only leads flagged in glo.gF are drawn.
		int i;
		for(i = 0; i < 12; i++)
		{
			if(glo.gF[i])
			{
				((VectorLine)gS[i]).Draw ();
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void drawGraph12 ()
	{
		// Only active lines are drawn, so hidden leads stay hidden even though calcGraph12 keeps
		// updating them.
		int i;
		VectorLine gS12localvline;
		for(i = 0; i < 12; i++)
		{
			gS12localvline = (VectorLine)gS12[i];
			if (gS12localvline.active)
			{
				gS12localvline.Draw ();
			}
		}
		if (glo.ecg12Format == 1)
		{
			gS12localvline = (VectorLine)gS12[12];
			if (gS12localvline.active)
			{
				gS12localvline.Draw ();
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void drawGraph12i ()
	{
		// Imported overlays are drawn only while active.
		for(int i = 0; i < 12; i++)
		{
			VectorLine gS12iVline = (VectorLine)gS12i[i];
			if (gS12iVline.active)
			{
				gS12iVline.Draw ();
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void drawGraph13e ()
	{
		// Only EGM traces flagged in glo.gF13e are drawn.
		int i;
		for(i = 0; i < glo.nEGMs; i++)
		{
			if(glo.gF13e[i])
			{
				((VectorLine)gS13e[i]).Draw ();
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	public void shiftGraph13e (int shiftT)
	{
		// Rotates each shown EGM trace by shiftT columns: a new line's point i copies the old
		// point i + shiftT, wrapping with a period of gPointsN13e - 1, and the old line is hidden
		// and destroyed. With gPointsN13e = 401 and shiftT = 5, point 398 takes old point 3; with
		// shiftT = -5, point 2 takes old point 397. Whole points are copied, x included, and the
		// new line's segments stay gray until colorSignal13e paints them.
		for (int si = 0; si < glo.nEGMs; si++)
		{
			if(glo.gF13e[si])
			{
				VectorLine vlOriginal = (VectorLine)gS13e[si];
				VectorLine vl;
				Vector2[] v2 = new Vector2[glo.gPointsN13e];
				for(int i = 0; i < glo.gPointsN13e; i++)
				{
					v2[i] = Vector2.zero;
				}
				
				Color32[] cols32 = new Color32[glo.gPointsN13e-1];
				for(int i = 0; i < glo.gPointsN13e-1; i++)
				{
					cols32[i] = Color.gray;
				}
				string signalEGMname = "SignalEGM_"+si;
				int lw;
				if(Application.platform == RuntimePlatform.WebGLPlayer)
				{
					lw = lw2;
				}
				else
				{
					lw = lw1;
				}
				vl = new VectorLine (signalEGMname, new List<Vector2>(v2), null, lw, LineType.Continuous, Joins.Fill);
				vl.SetColors (new List<Color32>(cols32));
				vl.drawDepth = 0;
				
				for(int i = 0; i < glo.gPointsN13e; i++)
				{
					int j = i + shiftT;
					if (j < 0)
					{
						j = (glo.gPointsN13e-1) + j;
					}
					else if (j > (glo.gPointsN13e-1))
					{
						j -= (glo.gPointsN13e-1);
					}
					vl.points2[i] = vlOriginal.points2[j];
					// Logs the first ten mappings of trace 0.
					if (si == 0 && i < 10)
					{
						Debug.Log (i.ToString () + " : " + j.ToString () + " : " + vl.points2[i].ToString ());
					}
				}
				gS13e[si] = vl;
				vl.active = true;
				vlOriginal.active = false;
				
				VectorLine.Destroy (ref vlOriginal);
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void drawGraph13i ()
	{
		// Overlay i belongs to panel trace i + 1, so it is drawn only while that trace is flagged.
		int i;
		for(i = 0; i < glo.nEGM; i++)
		{
			if(glo.gF13e[i+1])
			{
				((VectorLine)gS13i[i]).Draw ();
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////
	
	private void drawGraph15 ()
	{
		// Only active CSP lines are drawn.
		int i;
		VectorLine gS15localvline;
		for(i = 0; i < 15; i++)
		{
			gS15localvline = (VectorLine)gS15[i];
			if (gS15localvline.active)
			{
				gS15localvline.Draw ();
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	//toggle
	private void showSingleECGGraph ()
	{
		// Activates exactly the leads flagged in glo.gF; hideSingleECGGraph clears those flags, so
		// a show request after a hide shows nothing until flags are set again.
		int i;
		VectorLine vline;
		for (i = 0; i < 12; i++)
		{
			vline = (VectorLine)gS[i];
			vline.active = glo.gF[i];
			gS[i] = vline;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void hideSingleECGGraph ()
	{
		// Hides every lead and clears its flag, which also stops the calc and draw passes for it.
		int i;
		VectorLine vline;
		for (i = 0; i < 12; i++)
		{
			vline = (VectorLine)gS[i];
			vline.active = false;
			gS[i] = vline;
			glo.gF[i] = false;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void show12ECGGraph ()
	{
		// Shows all 12 leads, plus the long strip in format 1, and the overlays once an import has
		// happened.
		int i;
		VectorLine vline;
		for (i = 0; i < 12; i++)
		{
			vline = (VectorLine)gS12[i];
			vline.active = true;
			gS12[i] = vline;
		}
		if (glo.ecg12Format == 1)
		{
			vline = (VectorLine)gS12[12];
			vline.active = true;
			gS12[12] = vline;
		}

		if (glo.PSF && glo.importedSig12F)
		{
			show12ECGGraphi ();
		}
	}
	///////////////////////////////////////////////////////////////////////////
	private void show12ECGGraphi ()
	{
		// Activates all 12 overlays.
		int i;
		for (i = 0; i < 12; i++)
		{
			VectorLine vline = (VectorLine)gS12i[i];
			vline.active = true;
			gS12i[i] = vline;
		}
	}
	///////////////////////////////////////////////////////////////////////////

	private void hide12ECGGraph ()
	{
		// Hides all 13 lines, the long strip included, and the overlays once an import has
		// happened.
		int i;
		VectorLine vline;
		for (i = 0; i < 13; i++)
		{
			vline = (VectorLine)gS12[i];
			vline.active = false;
			gS12[i] = vline;
		}

		if (glo.PSF && glo.importedSig12F)
		{
			for (i = 0; i < 12; i++)
			{
				vline = (VectorLine)gS12i[i];
				vline.active = false;
				gS12i[i] = vline;
			}
		}
	}
	///////////////////////////////////////////////////////////////////////////
	
	private void show13EGMGraph ()
	{
		// Activates exactly the EGM traces flagged in glo.gF13e, plus the overlays once an import
		// has happened.
		int i;
		VectorLine vline;
		for (i = 0; i < glo.nEGMs; i++)
		{
			vline = (VectorLine)gS13e[i];
			vline.active = glo.gF13e[i];
			gS13e[i] = vline;
		}

		if (glo.PSF && glo.importedSigEGMF)
		{
			show13EGMGraphi ();
		}
	}
	///////////////////////////////////////////////////////////////////////////
	
	private void show13EGMGraphi ()
	{
		// Activates all glo.nEGM overlays.
		int i;
		for (i = 0; i < glo.nEGM; i++)
		{
			VectorLine vline = (VectorLine)gS13i[i];
			vline.active = true;
			gS13i[i] = vline;
		}
	}
	///////////////////////////////////////////////////////////////////////////

	private void hide13EGMGraph ()
	{
		// Hides every EGM trace, clears its flag, and hides the overlays once an import has
		// happened.
		int i;
		VectorLine vline;
		for (i = 0; i < glo.nEGMs; i++)
		{
			vline = (VectorLine)gS13e[i];
			vline.active = false;
			gS13e[i] = vline;
			glo.gF13e[i] = false;
		}

		if (glo.PSF && glo.importedSigEGMF)
		{
			for (i = 0; i < glo.nEGM; i++)
			{
				vline = (VectorLine)gS13i[i];
				vline.active = false;
				gS13i[i] = vline;
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void show15CSPGraph ()
	{
		// Shows all 15 CSP traces.
		int i;
		VectorLine vline;
		for (i = 0; i < 15; i++)
		{
			vline = (VectorLine)gS15[i];
			vline.active = true;
			gS15[i] = vline;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void hide15CSPGraph ()
	{
		// Hides all 15 CSP traces.
		int i;
		VectorLine vline;
		for (i = 0; i < 15; i++)
		{
			vline = (VectorLine)gS15[i];
			vline.active = false;
			gS15[i] = vline;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	//show scroll and caliper line
	private void showScrollLines ()
	{
		if (glo.tutoSingleECGF)
		{
			scrollLine1.active = true;
			scrollLine1.Draw ();
		}
		else if (glo.tuto12ECGF && !glo.fullScreenECGF)
		{
			scrollLine2.active = true;
			scrollLine2.Draw ();
			if (glo.ecg12Format == 0)
			{
				scrollLine3.active = true;
				scrollLine3.Draw ();
			}
		}
		else if (glo.tuto13EGMF)
		{
			scrollLine2.active = true;
			scrollLine2.Draw ();
		}
		else if (glo.tuto15CSPF && !glo.fullScreenECGF)
		{
			scrollLine2.active = true;
			scrollLine2.Draw ();
		}
	}

	///////////////////////////////////////////////////////////////////////////

	//hide scroll and caliper line
	private void hideScrollLines ()
	{
		// Hides all three lines, whichever mode showed them.
		scrollLine1.active = false;
		scrollLine2.active = false;
		scrollLine3.active = false;
	}

	///////////////////////////////////////////////////////////////////////////

	//move scroll and caliper line
	private void moveScrollLines ()
	{
		//single ecg scroll line
		if (glo.tutoSingleECGF)
		{
			// The single-ECG line is centered on the selected lead's baseline and glo.pauseHeight
			// tall.
			scrollLine1.points2[0] = new Vector2 (glo.tScrollLinePosS1, glo.gSBase[glo.ecgSet].y-glo.pauseHeight/2.0f);
			scrollLine1.points2[1] = new Vector2 (glo.tScrollLinePosS1, glo.gSBase[glo.ecgSet].y+glo.pauseHeight/2.0f);
			scrollLine1.Draw ();
		}
		//12 ecg scroll lines
		else if (glo.tuto12ECGF && !glo.fullScreenECGF)
		{
			// The panel lines span the ECG area: from half the spare height (resEPY - resECGY)/2
			// above the bottom of the panel region to the same margin below its top.
			scrollLine2.points2[0] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - glo.resEPY + (glo.resEPY-glo.resECGY)/2.0f);
			scrollLine2.points2[1] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - (glo.resEPY-glo.resECGY)/2.0f);
			scrollLine2.Draw ();
			if (glo.ecg12Format == 0)
			{
				scrollLine3.points2[0] = new Vector2 (glo.tScrollLinePosS3, glo.resY - glo.titleSize - 2.0f * glo.sp - glo.resEPY + (glo.resEPY-glo.resECGY)/2.0f);
				scrollLine3.points2[1] = new Vector2 (glo.tScrollLinePosS3, glo.resY - glo.titleSize - 2.0f * glo.sp - (glo.resEPY-glo.resECGY)/2.0f);
				scrollLine3.Draw ();
			}
		}
		//13 intracardiac egm scroll line
		else if (glo.tuto13EGMF)
		{
			if (glo.fullScreenECGF)
			{
				// In full-screen EGM the line runs from resECGY below the title margin up to the
				// title margin.
				scrollLine2.points2[0] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - (float)glo.resECGY);
				scrollLine2.points2[1] = new Vector2 (glo.tScrollLinePosS2, (float)(glo.resY - glo.titleSize - 2.0f * glo.sp));
			}
			else
			{
				scrollLine2.points2[0] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - glo.resEPY + (glo.resEPY-glo.resECGY)/2.0f);
				scrollLine2.points2[1] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - (glo.resEPY-glo.resECGY)/2.0f);
			}
			scrollLine2.Draw ();
		}
		//15 csp ecg scroll line
		else if (glo.tuto15CSPF && !glo.fullScreenECGF)
		{
			scrollLine2.points2[0] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - glo.resEPY + (glo.resEPY-glo.resECGY)/2.0f);
			scrollLine2.points2[1] = new Vector2 (glo.tScrollLinePosS2, glo.resY - glo.titleSize - 2.0f * glo.sp - (glo.resEPY-glo.resECGY)/2.0f);
			scrollLine2.Draw ();
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	//gps
	public void detectPwave ()
	{
		// Picks the largest positive value in the buffer glo.ecgPwaveA, with its tick from
		// glo.ecgPwaveTA, maps that tick to a column with the single-ECG graphTime and flags the
		// column. Only a strict maximum above 0 counts, so a buffer of zeros or negatives flags
		// nothing.
		glo.ecgPwaveTMax = -1;
		glo.ecgPwaveMax = 0;
		int i;
		for(i = 0; i < glo.ecgPwaveTSamples; i++)
		{
			if(glo.ecgPwaveMax <  glo.ecgPwaveA[i])
			{
				glo.ecgPwaveMax = glo.ecgPwaveA[i];
				glo.ecgPwaveTMax = glo.ecgPwaveTA[i];
			}
		}
		
		if (glo.ecgPwaveMax > 0 && glo.ecgPwaveTMax > -1)
		{
			int gs = graphTime (glo.ecgPwaveTMax, gTdur, timeScale, glo.gPointsN);
			
			//detect p wave
			glo.ecgPwaveFA[gs] = true;
			
			//removes duplicate
			removeDegeneratePwaves (gs);
		}
		
		// The buffer is zeroed either way, so the next call sees only values written after this
		// one.
		resetPwave ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeDegeneratePwaves (int gt)
	{
		// Thins P flags within the trailing window of glo.ecgPwaveTrail * glo.ecgSpeedR columns
		// before gt: for each earlier flag found, whichever of that column and gt has the larger
		// absolute screen y on the selected lead keeps its flag. With a window of 20 and gt = 100,
		// columns 80 to 99 are checked.
		int gts = (int)((float)gt - glo.ecgPwaveTrail * glo.ecgSpeedR);
		if (gts < 0)
		{
			gts = 0;
		}
		int gte = gt;
		for (int i = gts; i < gte; i++)
		{
			if (glo.ecgPwaveFA[i])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				if (Mathf.Abs (vline.points2[i].y) > Mathf.Abs (vline.points2[gt].y))
				{
					glo.ecgPwaveFA[gt] = false;
				}
				else
				{
					glo.ecgPwaveFA [i] = false;
				}
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeOldPwaves (int gt, int gtpre)
	{
		// Clears the flags in the gt - gtpre + 1 columns after gt, the stretch the sweep enters
		// next. With gt = 50 and gtpre = 47, columns 51 to 54 are cleared; columns at or past the
		// last index clear column 0 instead, which covers the wrap.
		for (int i = gt-gtpre+1, j = 1; j <= i; j++)
		{
			if (gt+j < (glo.ecgPwaveFSamples - 1))
			{
				glo.ecgPwaveFA[gt+j] = false;
			}
			else
			{
				glo.ecgPwaveFA[0] = false;
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	public void detectRwave ()
	{
		// Same peak search as detectPwave, over the R buffers.
		glo.ecgRwaveTMax = -1;
		glo.ecgRwaveMax = 0;
		int i;
		for(i = 0; i < glo.ecgRwaveTSamples; i++)
		{
			if(glo.ecgRwaveMax <  glo.ecgRwaveA[i])
			{
				glo.ecgRwaveMax = glo.ecgRwaveA[i];
				glo.ecgRwaveTMax = glo.ecgRwaveTA[i];
			}
		}
		
		if (glo.ecgRwaveMax > 0 && glo.ecgRwaveTMax > -1)
		{
			int gs = graphTime (glo.ecgRwaveTMax, gTdur, timeScale, glo.gPointsN);
			
			//detect r wave
			glo.ecgRwaveFA[gs] = true;
			
			//removes duplicate
			removeDegenerateRwaves (gs);
		}
		
		// The R buffer is zeroed after each call.
		resetRwave ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeDegenerateRwaves (int gt)
	{
		// Same trailing-window thinning for R flags, with the window glo.ecgRwaveTrail *
		// glo.ecgSpeedR.
		int gts = (int)((float)gt - glo.ecgRwaveTrail * glo.ecgSpeedR);
		if (gts < 0)
		{
			gts = 0;
		}
		int gte = gt;
		for (int i = gts; i < gte; i++)
		{
			if (glo.ecgRwaveFA[i])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				if (Mathf.Abs (vline.points2[i].y) > Mathf.Abs (vline.points2[gt].y))
				{
					glo.ecgRwaveFA[gt] = false;
				}
				else
				{
					glo.ecgRwaveFA [i] = false;
				}
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeOldRwaves (int gt, int gtpre)
	{
		// Clears R flags ahead of the cursor, as removeOldPwaves does for P.
		for (int i = gt-gtpre+1, j = 1; j <= i; j++)
		{
			if (gt+j < (glo.ecgRwaveFSamples - 1))
			{
				glo.ecgRwaveFA[gt+j] = false;
			}
			else
			{
				glo.ecgRwaveFA[0] = false;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	public void detectTwave ()
	{
		// Same peak search as detectPwave, over the T buffers.
		glo.ecgTwaveTMax = -1;
		glo.ecgTwaveMax = 0;
		int i;
		for(i = 0; i < glo.ecgTwaveTSamples; i++)
		{
			if(glo.ecgTwaveMax <  glo.ecgTwaveA[i])
			{
				glo.ecgTwaveMax = glo.ecgTwaveA[i];
				glo.ecgTwaveTMax = glo.ecgTwaveTA[i];
			}
		}
		
		if (glo.ecgTwaveMax > 0 && glo.ecgTwaveTMax > -1)
		{
			int gs = graphTime (glo.ecgTwaveTMax, gTdur, timeScale, glo.gPointsN);
			
			//detect t wave
			glo.ecgTwaveFA[gs] = true;
			
			//removes duplicate
			removeDegenerateTwaves (gs);
		}
		
		// The T buffer is zeroed after each call.
		resetTwave ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeDegenerateTwaves (int gt)
	{
		// Same trailing-window thinning for T flags, with the window glo.ecgTwaveTrail *
		// glo.ecgSpeedR.
		int gts = (int)((float)gt - glo.ecgTwaveTrail * glo.ecgSpeedR);
		if (gts < 0)
		{
			gts = 0;
		}
		int gte = gt;
		for (int i = gts; i < gte; i++)
		{
			if (glo.ecgTwaveFA[i])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				if (Mathf.Abs (vline.points2[i].y) > Mathf.Abs (vline.points2[gt].y))
				{
					glo.ecgTwaveFA[gt] = false;
				}
				else
				{
					glo.ecgTwaveFA [i] = false;
				}
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void removeOldTwaves (int gt, int gtpre)
	{
		// Clears T flags ahead of the cursor, as removeOldPwaves does for P.
		for (int i = gt-gtpre+1, j = 1; j <= i; j++)
		{
			if (gt+j < (glo.ecgTwaveFSamples - 1))
			{
				glo.ecgTwaveFA[gt+j] = false;
			}
			else
			{
				glo.ecgTwaveFA[0] = false;
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	private void drawPwave ()
	{
		// Labels each flagged column "P" just above the selected lead's point, unless an atrial
		// paced-spike flag lies in that column or the four before it, wrapping past column 0 to
		// the end of the array; such P marks are left out.
		int k;
		int n = 5;
		int m;
		for(k = 0; k < glo.ecgPwaveFSamples; k++)
		{
			bool pspikeNearF = false;
			for (m = 0; m < n; m++)
			{
				int im = k - m;
				if (im < 0)
				{
					im += glo.ecgPwaveFSamples;
				}
				if (glo.paSpikeApFa[im])
				{
					pspikeNearF = true;
				}
			}

			if(glo.ecgPwaveFA[k] && !pspikeNearF)
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-vline.points2[k].y-glo.bs, (float)glo.bs, (float)glo.bs), "P","label");
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void drawRwave ()
	{
		// Same as drawPwave for "R", skipped near ventricular paced-spike flags.
		int k;
		int n = 5;
		int m;
		for(k = 0; k < glo.ecgRwaveFSamples; k++)
		{
			bool spikeNearF = false;
			for (m = 0; m < n; m++)
			{
				int im = k - m;
				if (im < 0)
				{
					im += glo.ecgRwaveFSamples;
				}
				if (glo.paSpikeVpFa[im])
				{
					spikeNearF = true;
				}
			}

			if(glo.ecgRwaveFA[k] && !spikeNearF)
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-vline.points2[k].y-glo.bs, (float)glo.bs, (float)glo.bs), "R","label");
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void drawTwave ()
	{
		// Labels every flagged column "T", with no spike check.
		int k;
		for(k = 0; k < glo.ecgTwaveFSamples; k++)
		{
			if(glo.ecgTwaveFA[k])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-vline.points2[k].y-glo.bs, (float)glo.bs, (float)glo.bs), "T","label");
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void drawPRinterval ()
	{
		// Searches from glo.ecgPRsdt (or 0 once that start is at or past the cursor) up to the
		// current column for the first P flag, then the first R flag after it, storing their
		// columns in glo.ecgPRst and glo.ecgPRet and a label row just above the P point.
		int get = glo.gT;
		
		int gts;
		int gtp;
		
		if (glo.ecgPRsdt < get)
		{
			gtp = glo.ecgPRsdt;
		}
		else
		{
			gtp = 0;
		}
		
		gts = gtp;
		int c = 0;
		VectorLine vline;
		for(; gts < get; gts++)
		{
			if (c == 0)
			{
				if (glo.ecgPwaveFA[gts])
				{
					c++;
					glo.ecgPRst = gts;
					vline = (VectorLine)gS[glo.ecgSet];
					glo.ecgPRy = (int)(glo.resY-vline.points2[gts].y-glo.sp-2.0f);
				}
			}
			if (c == 1)
			{
				if (glo.ecgRwaveFA[gts])
				{
					if (glo.ecgPRst < gts)
					{
						c++;
						glo.ecgPRet = gts;
					}
				}
			}
		}
		// If the search finds nothing this frame, the values from earlier frames remain and are
		// drawn as long as both lie before the cursor and in order. The interval is drawn as a
		// dash at every column from start to end.
		if (glo.ecgPRst > -1 && glo.ecgPRet > -1 && glo.ecgPRst < get && glo.ecgPRet < get && glo.ecgPRst < glo.ecgPRet)
		{
			vline = (VectorLine)gS[glo.ecgSet];
			glo.ecgPRx = Mathf.FloorToInt ((vline.points2[glo.ecgPRst].x + vline.points2[glo.ecgPRet].x)/2);
			for(gts = glo.ecgPRst; gts <= glo.ecgPRet; gts++)
			{
				vline = (VectorLine)gS[glo.ecgSet];
				GUI.Label (new Rect (vline.points2[gts].x-glo.sp,glo.ecgPRy,2.0f * glo.sp,glo.sp), "-","rLabel");
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	private void drawRRinterval ()
	{
		// Same search for two R flags in different columns, stored in glo.ecgRRst and glo.ecgRRet
		// and drawn as a dashed RR interval.
		int get = glo.gT;
		
		int gts;
		int gtp;
		
		if (glo.ecgRRsdt < get)
		{
			gtp = glo.ecgRRsdt;
		}
		else
		{
			gtp = 0;
		}
		
		gts = gtp;
		int c = 0;
		VectorLine vline;
		for(; gts < get; gts++)
		{
			if (c == 0)
			{
				if (glo.ecgRwaveFA[gts])
				{
					c++;
					glo.ecgRRst = gts;
					vline = (VectorLine)gS[glo.ecgSet];
					glo.ecgRRy = (int)(glo.resY-vline.points2[gts].y-glo.sp-2.0f);
				}
			}
			if (c == 1)
			{
				if (gts != glo.ecgRRst)
				{
					if (glo.ecgRwaveFA[gts])
					{
						if (glo.ecgRRst < gts)
						{
							c++;
							glo.ecgRRet = gts;
						}
					}
				}
			}
		}
		if (glo.ecgRRst > -1 && glo.ecgRRet > -1 && glo.ecgRRst < get && glo.ecgRRet < get && glo.ecgRRst < glo.ecgRRet)
		{
			vline = (VectorLine)gS[glo.ecgSet];
			glo.ecgRRx = Mathf.FloorToInt ((vline.points2[glo.ecgRRst].x + vline.points2[glo.ecgRRet].x)/2);
			for(gts = glo.ecgRRst; gts <= glo.ecgRRet; gts++)
			{
				vline = (VectorLine)gS[glo.ecgSet];
				GUI.Label (new Rect (vline.points2[gts].x-glo.sp,glo.ecgRRy,2.0f * glo.sp,glo.sp), "-","rLabel");
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	//spikesA
	private void drawSpikeLabelA ()
	{
		// For every column flagged as an atrial sensed or paced spike, draws "AS" or "AP" a
		// quarter button height below the selected lead's baseline, centered on the column; a
		// column with both flags shows only "AS". The style is blcLabel on the bright theme of the
		// four listed tag and level values, ycLabel otherwise.
		int k;
		for(k = 0; k < glo.paSpikeSamples; k++)
		{
			if(glo.paSpikeAsFa[k])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
				{
					if (glo.brightF)
					{
						gstyle = "blcLabel";
					}
					else
					{
						gstyle = "ycLabel";
					}
				}
				else
				{
					gstyle = "ycLabel";
				}
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-glo.gSBase[glo.ecgSet].y+0.25f*(float)glo.bs, (float)glo.bs, (float)glo.bs), "AS",gstyle);
			}
			else if(glo.paSpikeApFa[k])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
				{
					if (glo.brightF)
					{
						gstyle = "blcLabel";
					}
					else
					{
						gstyle = "ycLabel";
					}
				}
				else
				{
					gstyle = "ycLabel";
				}
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-glo.gSBase[glo.ecgSet].y+0.25f*glo.bs, (float)glo.bs, (float)glo.bs), "AP",gstyle);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void removeOldSpikeA (int gt, int gtpre)
	{
		// Clears both atrial spike flags ahead of the cursor, on the same scheme as
		// removeOldPwaves.
		for (int i = gt-gtpre+1, j = 1; j <= i; j++)
		{
			if (gt+j < (glo.paSpikeSamples - 1))
			{
				glo.paSpikeAsFa[gt+j] = false;
				glo.paSpikeApFa[gt+j] = false;
			}
			else
			{
				glo.paSpikeAsFa[0] = false;
				glo.paSpikeApFa[0] = false;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////

	//spikesV
	private void drawSpikeLabelV ()
	{
		// Ventricular labels sit three quarters of a button height below the baseline, with the
		// same style choice as the atrial ones.
		int k;
		string pacedSpikeVLabel = "";
		for(k = 0; k < glo.paSpikeSamples; k++)
		{
			if(glo.paSpikeVsFa[k])
			{
				VectorLine vline = (VectorLine)gS[glo.ecgSet];
				
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
				{
					if (glo.brightF)
					{
						gstyle = "blcLabel";
					}
					else
					{
						gstyle = "ycLabel";
					}
				}
				else
				{
					gstyle = "ycLabel";
				}
				GUI.Label (new Rect (vline.points2[k].x-0.5f * glo.bs,glo.resY-glo.gSBase[glo.ecgSet].y+0.75f*(float)glo.bs, (float)glo.bs, (float)glo.bs), "VS",gstyle);
			}
			else if(glo.paSpikeVpFa[k])
			{
				// A paced spike's text depends on the tutorial level and pacing mode: "VP", "BP",
				// or for level 58 "BP" when either glo.mppVF flag is set and "MPp" otherwise. When
				// no case matches, the text from the previous paced column in this call is kept,
				// or empty if there was none.
				if (glo.tutoLevelId == 53 || glo.tutoLevelId == 54 || glo.tutoLevelId == 57 || glo.paPESu || glo.paPESepg || glo.paPESc || glo.paceRVbtn)
				{
					pacedSpikeVLabel = "VP";
				}
				else if (glo.tutoLevelId == 55 || glo.tutoLevelId == 56)
				{
					pacedSpikeVLabel = "BP";
				}
				else if (glo.tutoLevelId == 58)
				{
					if (glo.mppVF[0] || glo.mppVF[1])
					{
						pacedSpikeVLabel = "BP";
					}
					else
					{
						pacedSpikeVLabel = "MPp";
					}
				}
				VectorLine vline = (VectorLine)gS[glo.ecgSet];

				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
				{
					if (glo.brightF)
					{
						gstyle = "blcLabel";
					}
					else
					{
						gstyle = "ycLabel";
					}
				}
				else
				{
					gstyle = "ycLabel";
				}
				GUI.Label (new Rect (vline.points2[k].x-0.75f * glo.bs,glo.resY-glo.gSBase[glo.ecgSet].y+0.75f*(float)glo.bs, (float)glo.bs*1.5f, (float)glo.bs), pacedSpikeVLabel, gstyle);
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void removeOldSpikeV (int gt, int gtpre)
	{
		// Clears both ventricular spike flags ahead of the cursor, on the same scheme as
		// removeOldPwaves.
		for (int i = gt-gtpre+1, j = 1; j <= i; j++)
		{
			if (gt+j < (glo.paSpikeSamples - 1))
			{
				glo.paSpikeVsFa[gt+j] = false;
				glo.paSpikeVpFa[gt+j] = false;
			}
			else
			{
				glo.paSpikeVsFa[0] = false;
				glo.paSpikeVpFa[0] = false;
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	//spike label
	private void executeSpikesA (int gt, int gtpre)
	{
		// Runs once per frame while atrial spikes are shown. It first clears flags ahead of the
		// cursor. While a sensed spike (or else a paced one) is active, it flags the current
		// column unless that kind is already flagged in the trailing glo.paSpikeTrail *
		// glo.ecgSpeedR columns, so one spike yields one label however many frames it lasts.
		int gts = (int)((float)gt - glo.paSpikeTrail * glo.ecgSpeedR);
		if (gts < 0)
		{
			gts = 0;
		}
		int gte = gt;
		int i;

		removeOldSpikeA (gt, gtpre);

		bool spikeNearF;
		if(glo.paSpikeAsF)
		{
			spikeNearF = false;
			for(i = gts; i < gte; i++)
			{
				if(glo.paSpikeAsFa[i])
				{
					spikeNearF = true;
				}
			}
			if (!spikeNearF)
			{
				glo.paSpikeAsFa[gt] = true;			
			}
			// The active flag drops once glo.T passes the spike start plus glo.paSpikeDur times
			// glo.dT.
			if (glo.T > (glo.paSpikeAsST + glo.paSpikeDur * glo.dT))
			{
				glo.paSpikeAsF = false;
			}
		}
		else if(glo.paSpikeApF)
		{
			// A paced spike plays snd9 when sounds are on and the pacing rate is below 150:
			// glo.paRate[6] under glo.paPESu or single EPG mode, glo.paRate[1] or [6] in dual EPG
			// mode. The sound is started again on every frame the spike stays active.
			if (glo.paPESu && glo.paRate[6] < 150.0f)
			{
				if (glo.sounds)
				{
					mark.snd9.GetComponent<AudioSource>().Play ();
				}
			}
			else if (glo.paPESepg)
			{
				if (glo.epgSingleF && glo.paRate[6] < 150.0f)
				{
					if (glo.sounds)
					{
						mark.snd9.GetComponent<AudioSource>().Play ();
					}
				}
				else if (glo.epgDualF)
				{
					if (glo.paRate[1] < 150.0f || glo.paRate[6] < 150.0f)
					{
						if (glo.sounds)
						{
							mark.snd9.GetComponent<AudioSource>().Play ();
						}
					}
				}
			}
			
			spikeNearF = false;
			for(i = gts; i < gte; i++)
			{
				if(glo.paSpikeApFa[i])
				{
					spikeNearF = true;
				}
			}
			if (!spikeNearF)
			{
				glo.paSpikeApFa[gt] = true;			
			}
			if (glo.T > (glo.paSpikeApST + glo.paSpikeDur * glo.dT))
			{
				
				glo.paSpikeApF = false;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	//spike label
	private void executeSpikesV (int gt, int gtpre)
	{
		// Same flagging and timing as executeSpikesA, for the ventricular sensed and paced flags.
		int gts = (int)((float)gt - glo.paSpikeTrail * glo.ecgSpeedR);
		if (gts < 0)
		{
			gts = 0;
		}
		int gte = gt;
		int i;

		removeOldSpikeV (gt, gtpre);

		if(glo.paSpikeVsF)
		{
			bool spikeNearF = false;
			for(i = gts; i < gte; i++)
			{
				if(glo.paSpikeVsFa[i])
				{
					spikeNearF = true;
				}
			}
			if (!spikeNearF)
			{
				glo.paSpikeVsFa[gt] = true;			
			}
			if (glo.T > (glo.paSpikeVsST + glo.paSpikeDur * glo.dT))
			{
				glo.paSpikeVsF = false;
			}
		}
		else if(glo.paSpikeVpF)
		{
			if (glo.paPESu && glo.paRate[6] < 150.0f)
			{
				if (glo.sounds)
				{
					mark.snd9.GetComponent<AudioSource>().Play ();
				}
			}
			else if (glo.paPESepg)
			{
				if (glo.epgSingleF && glo.paRate[6] < 150.0f)
				{
					if (glo.sounds)
					{
						mark.snd9.GetComponent<AudioSource>().Play ();
					}
				}
				else if (glo.epgDualF)
				{
					if (glo.paRate[1] < 150.0f || glo.paRate[6] < 150.0f)
					{
						if (glo.sounds)
						{
							mark.snd9.GetComponent<AudioSource>().Play ();
						}
					}
				}
			}
			
			bool spikeNearF = false;
			for(i = gts; i < gte; i++)
			{
				if(glo.paSpikeVpFa[i])
				{
					spikeNearF = true;
				}
			}
			if (!spikeNearF)
			{
				glo.paSpikeVpFa[gt] = true;			
			}
			if (glo.T > (glo.paSpikeVpST + glo.paSpikeDur * glo.dT))
			{
				
				glo.paSpikeVpF = false;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	//clear spikes
	private void clearAllSpikes ()
	{
		// Clears all four spike flag arrays over the current column count.
		for (int i = 0; i < glo.paSpikeSamples; i++)
		{
			glo.paSpikeAsFa[i] = false;
			glo.paSpikeApFa[i] = false;
			glo.paSpikeVsFa[i] = false;
			glo.paSpikeVpFa[i] = false;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	private void executeDefib ()
	{
		// Once the shock's duration has passed, the shock marker stops and the five repo flags are
		// set together.
		if (glo.T > (glo.defibShockST + glo.defibShockDur * glo.dT))
		{
			glo.defibShockSpikeF = false;
			glo.repoAF = true;
			glo.repoAVF = true;
			glo.repoCTF = true;
			glo.repoPF = true;
			glo.repoVF = true;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator exportSignal12()
	{
		// Posts the 12 leads one after another, each as a form with the target file name, which
		// carries the pathology id, its short name and the lead index, the sample count sN, and
		// one field v0, v1, ... per column. Each post is awaited before the next; a failed post is
		// logged and the loop moves on to the next lead.
		int ss = 0;
		while (ss < 12)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			
			string file = ">s12/patho_"+glo.pathoId+"_"+glo.pathoShortName[glo.pathoId]+"_s"+ss+".txt";
			form.Add ("File", file);
			
			//write data N
			form.Add ("sN", glo.gPointsN12.ToString ());
			
			VectorLine signalLineLocal = (VectorLine)gS12[ss];
			
			// With baseline 300, gStripeHalf12 40, ecgVSF 1 and a point at y 320, the value sent
			// is 0.5.
			for (int i = 0; i < glo.gPointsN12; i++)
			{
				string v1 = "v"+i;
				// The inverse of the plotting scale, so the values sent are raw samples, written
				// with a dot as the import reads them.
				float hpos1 = ((signalLineLocal.points2[i].y-glo.gSBase12[ss].y)/(glo.gStripeHalf12*glo.ecgVSF));
				form.Add (v1, hpos1.ToString (CultureInfo.InvariantCulture));
			}
			
			UnityWebRequest w = UnityWebRequest.Post  (signalURL, form);
			yield return w.SendWebRequest ();
			if (w.result != UnityWebRequest.Result.Success)
			{
				Debug.Log (w.error + " failed to export 12 signal data");
				w.Dispose ();
			}

			ss++;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator exportSignalEGM()
	{
		// Same export for glo.nEGM intracardiac channels, read from panel traces 1 upward, so
		// channel ss is trace ss + 1 and trace 0 is not sent.
		int ss = 0;
		while (ss < glo.nEGM)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			
			string file = ">sEGM/patho_"+glo.pathoId+"_"+glo.pathoShortName[glo.pathoId]+"_s"+ss+".txt";
			form.Add ("File", file);
			
			//write data N
			form.Add ("sN", glo.gPointsN13e.ToString ());
			
			VectorLine signalLineLocal = (VectorLine)gS13e[ss+1];
			
			for (int i = 0; i < glo.gPointsN13e; i++)
			{
				string v1 = "v"+i;
				float hpos1 = ((signalLineLocal.points2[i].y-glo.gSBase13e[ss+1].y)/(glo.gStripeHalf13e*glo.ecgVSF));
				form.Add (v1, hpos1.ToString (CultureInfo.InvariantCulture));
			}
			
			UnityWebRequest w = UnityWebRequest.Post  (signalURL, form);
			yield return w.SendWebRequest ();
			if (w.result != UnityWebRequest.Result.Success)
			{
				Debug.Log (w.error + " failed to export EGM signal data");
			}

			ss++;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator importSignal12()
	{
		// Downloads one text file per lead, named from the selected target pathology's id and
		// short name plus "_s" and the lead index. glo.importedSig12F is cleared at the start and
		// set after the first lead, so Update starts drawing the overlay while later leads are
		// still loading.
		glo.importedSig12F = false;

		string pathStr = signal12path + "patho_"+glo.psTargetPathoMenuId[glo.psTargetPathoSelectedId]+"_"+glo.pathoShortName[glo.psTargetPathoMenuId[glo.psTargetPathoSelectedId]];

		int ss = 0;
		while (ss < 12)
		{
			string downSignalFileName = pathStr + "_s"+ss+".txt";
			UnityWebRequest w = UnityWebRequest.Get (downSignalFileName);
			yield return w.SendWebRequest ();
			if (w.result != UnityWebRequest.Result.Success)
			{
				// A failed download leaves that lead flat on its baseline; only lead 0's outcome
				// is logged. Yielding the int result runs the reader at once and then waits one
				// frame before the next download.
				yield return emptyForm12 (ss);
				glo.importedSig12F = true;
				if (ss == 0)
				{
					Debug.Log ("error importing: "+downSignalFileName);
				}
			}
			else
			{
				// Or retrieve results as binary data
				byte[] results = w.downloadHandler.data;
				
				yield return readForm12 (results,ss);
				glo.importedSig12F = true;
				if (ss == 0)
				{
					Debug.Log ("imported: "+downSignalFileName);
				}
			}

			ss++;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	IEnumerator importSignalEGM()
	{
		// Same download sequence for glo.nEGM EGM channels, setting glo.importedSigEGMF after the
		// first one.
		glo.importedSigEGMF = false;
		
		string pathStr = signalEGMpath + "patho_"+glo.psTargetPathoMenuId[glo.psTargetPathoSelectedId]+"_"+glo.pathoShortName[glo.psTargetPathoMenuId[glo.psTargetPathoSelectedId]];
		
		int ss = 0;
		while (ss < glo.nEGM)
		{
			string downSignalFileName = pathStr + "_s"+ss+".txt";
			UnityWebRequest w = UnityWebRequest.Get (downSignalFileName);
			yield return w.SendWebRequest ();
			if (w.result != UnityWebRequest.Result.Success)
			{
				yield return emptyFormEGM (ss);
				glo.importedSigEGMF = true;
				if (ss == 0)
				{
					Debug.Log ("error importing: "+downSignalFileName);
				}
			}
			else
			{
				// Or retrieve results as binary data
				byte[] results = w.downloadHandler.data;
				
				yield return readFormEGM (results,ss);
				glo.importedSigEGMF = true;
				if (ss == 0)
				{
					Debug.Log ("imported: "+downSignalFileName);
				}
			}
			
			ss++;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private int readForm12 (byte[] b, int ss)
	{
		// Parses the downloaded bytes as ASCII lines: the first gives the sample count, then one
		// value per line, each cut at the length loF.nextNewLine reports from the current offset.
		// The count is capped at the lead's point count, values are scaled back to screen y with
		// calcGECG12's formula, and columns past the count go on the baseline: with 150 values for
		// 180 points, columns 150 to 179 are flat.
		int i;
		// A copy of the current culture with a dot as decimal separator parses the values, so
		// dotted decimals parse whatever the user's culture is.
		CultureInfo myCIclone = (CultureInfo)CultureInfo.CurrentCulture.Clone();
		myCIclone.NumberFormat.NumberDecimalSeparator = ".";
		string str;
		int ptr = 0;
		
		int ls = loF.nextNewLine (b,ptr);
		
		str = System.Text.Encoding.ASCII.GetString (b, ptr, ls);
		int signalN = int.Parse (str);
		ptr = ptr + ls;
		
		VectorLine signalLine = (VectorLine)gS12i[ss];
		if (signalN > glo.gPointsN12)
		{
			signalN = glo.gPointsN12;
		}
		for (i = 0; i < signalN; i++)
		{
			ls = loF.nextNewLine (b,ptr);
			str = System.Text.Encoding.ASCII.GetString (b, ptr, ls);
			float sample = float.Parse (str, NumberStyles.Any, myCIclone);
			ptr = ptr + ls;
			signalLine.points2[i] = new Vector2 (glo.gSBase12[ss].x+i, Mathf.RoundToInt (glo.gSBase12[ss].y + glo.gStripeHalf12*glo.ecgVSF*sample));
		}
		
		if (signalN < glo.gPointsN12)
		{
			for (i = signalN; i < glo.gPointsN12; i++)
			{
				signalLine.points2[i] = new Vector2 (glo.gSBase12[ss].x+i, glo.gSBase12[ss].y);
			}
		}
		gS12i[ss] = signalLine;
		return 0;
	}
	///////////////////////////////////////////////////////////////////////////
	private int emptyForm12 (int ss)
	{
		// Lays every overlay point of lead ss on its baseline, used when that lead's download
		// fails.
		int i;
		
		VectorLine signalLine = (VectorLine)gS12i[ss];
		for (i = 0; i < glo.gPointsN12; i++)
		{
			signalLine.points2[i] = new Vector2 (glo.gSBase12[ss].x+i, glo.gSBase12[ss].y);
		}
		gS12i[ss] = signalLine;
		return 0;
	}

	///////////////////////////////////////////////////////////////////////////
	
	private int readFormEGM (byte[] b, int ss)
	{
		// Same parsing for an EGM channel; overlay ss is placed on panel trace ss + 1's base point
		// and scaled with the EGM half stripe.
		int i;
		CultureInfo myCIclone = (CultureInfo)CultureInfo.CurrentCulture.Clone();
		myCIclone.NumberFormat.NumberDecimalSeparator = ".";
		string str;
		int ptr = 0;
		
		int ls = loF.nextNewLine (b,ptr);
		
		str = System.Text.Encoding.ASCII.GetString (b, ptr, ls);
		int signalN = int.Parse (str);
		ptr = ptr + ls;
		
		VectorLine signalLine = (VectorLine)gS13i[ss];
		if (signalN > (glo.gPointsN13e))
		{
			signalN = glo.gPointsN13e;
		}
		for (i = 0; i < signalN; i++)
		{
			ls = loF.nextNewLine (b,ptr);
			str = System.Text.Encoding.ASCII.GetString (b, ptr, ls);
			float sample = float.Parse (str, NumberStyles.Any, myCIclone);
			ptr = ptr + ls;
			signalLine.points2[i] = new Vector2 (glo.gSBase13e[ss+1].x+i, Mathf.RoundToInt (glo.gSBase13e[ss+1].y + glo.gStripeHalf13e*glo.ecgVSF*sample));
		}
		
		if (signalN < glo.gPointsN13e)
		{
			for (i = signalN; i < glo.gPointsN13e; i++)
			{
				signalLine.points2[i] = new Vector2 (glo.gSBase13e[ss+1].x+i, glo.gSBase13e[ss+1].y);
			}
		}
		gS13i[ss] = signalLine;
		return 0;
	}
	///////////////////////////////////////////////////////////////////////////
	
	private int emptyFormEGM (int ss)
	{
		// Lays EGM overlay ss flat on panel trace ss + 1's baseline, used when its download fails.
		int i;
		
		VectorLine signalLine = (VectorLine)gS13i[ss];
		for (i = 0; i < glo.gPointsN13e; i++)
		{
			signalLine.points2[i] = new Vector2 (glo.gSBase13e[ss+1].x+i, glo.gSBase13e[ss+1].y);
		}
		gS13i[ss] = signalLine;
		return 0;
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void offsetImportedSignal12 ()
	{
		// Adds the latest drag delta to every overlay point's x, truncating x and y to whole
		// pixels; shifts add up over successive drag events until the overlay lines are rebuilt.
		int si;
		for (si = 0; si < 12; si++)
		{
			VectorLine vlOriginal = (VectorLine)gS12i[si];
			
			int i;
			for (i = 0; i < glo.gPointsN12; i++)
			{
				int xx = (int)(vlOriginal.points2[i].x + glo.importedSigOffsetX);
				int yy = (int)vlOriginal.points2[i].y;
				vlOriginal.points2[i] = new Vector2 ((float)xx, (float)yy);
			}
			gS12i[si] = vlOriginal;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void offsetImportedSignalEGM ()
	{
		// Same shift for every EGM overlay channel.
		int si;
		for (si = 0; si < glo.nEGM; si++)
		{
			VectorLine vlOriginal = (VectorLine)gS13i[si];
			
			int i;
			for (i = 0; i < glo.gPointsN13e; i++)
			{
				int xx = (int)(vlOriginal.points2[i].x + glo.importedSigOffsetX);
				int yy = (int)vlOriginal.points2[i].y;
				vlOriginal.points2[i] = new Vector2 ((float)xx, (float)yy);
			}
			gS13i[si] = vlOriginal;
		}
	}
	
	
	///////////////////////////////////////////////////////////////////////////
	
	public void initPwave ()
	{
		//wave detect
		glo.ecgPwaveTSamples = Mathf.FloorToInt (glo.ecgWaveSample / glo.dT);
		// The sample buffer holds glo.ecgWaveSample / glo.dT entries, floored, and the flag array
		// one entry per single-ECG column; with ecgWaveSample 0.1 and dT 0.002 that is 50 samples.
		// glo.ecgPwaveT restarts at 0.
		glo.ecgPwaveFSamples = glo.gPointsN;
		glo.ecgPwaveA = new float[glo.ecgPwaveTSamples];
		glo.ecgPwaveTA = new int[glo.ecgPwaveTSamples];
		glo.ecgPwaveFA = new bool[glo.ecgPwaveFSamples];
		glo.ecgPwaveT = 0;
		resetPwave ();
		resetPwaveF ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	public void initRwave ()
	{
		//wave detect
		glo.ecgRwaveTSamples = Mathf.FloorToInt (glo.ecgWaveSample / glo.dT);
		// Same sizing and clearing for the R buffers and flags.
		glo.ecgRwaveFSamples = glo.gPointsN;
		glo.ecgRwaveA = new float[glo.ecgRwaveTSamples];
		glo.ecgRwaveTA = new int[glo.ecgRwaveTSamples];
		glo.ecgRwaveFA = new bool[glo.ecgRwaveFSamples];
		glo.ecgRwaveT = 0;
		resetRwave ();
		resetRwaveF ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	public void initTwave ()
	{
		//wave detect
		glo.ecgTwaveTSamples = Mathf.FloorToInt (glo.ecgWaveSample / glo.dT);
		// Same sizing and clearing for the T buffers and flags.
		glo.ecgTwaveFSamples = glo.gPointsN;
		glo.ecgTwaveA = new float[glo.ecgTwaveTSamples];
		glo.ecgTwaveTA = new int[glo.ecgTwaveTSamples];
		glo.ecgTwaveFA = new bool[glo.ecgTwaveFSamples];
		glo.ecgTwaveT = 0;
		resetTwave ();
		resetTwaveF ();
	}

	///////////////////////////////////////////////////////////////////////////

	public void resetPwave ()
	{
		// Zeroes the P value and tick buffers.
		int i;
		for(i = 0; i < glo.ecgPwaveTSamples; i++)
		{
			glo.ecgPwaveA[i] = 0;
			glo.ecgPwaveTA[i] = 0;
		}
	}

	///////////////////////////////////////////////////////////////////////////

	public void resetPwaveF ()
	{
		// Clears every P column flag.
		int i;
		for(i = 0; i < glo.ecgPwaveFSamples; i++)
		{
			glo.ecgPwaveFA[i] = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	public void resetRwave ()
	{
		// Zeroes the R value and tick buffers.
		int i;
		for(i = 0; i < glo.ecgRwaveTSamples; i++)
		{
			glo.ecgRwaveA[i] = 0;
			glo.ecgRwaveTA[i] = 0;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	public void resetRwaveF ()
	{
		// Clears every R column flag.
		int i;
		for(i = 0; i < glo.ecgRwaveFSamples; i++)
		{
			glo.ecgRwaveFA[i] = false;
		}
	}

	///////////////////////////////////////////////////////////////////////////
	
	public void resetTwave ()
	{
		// Zeroes the T value and tick buffers.
		int i;
		for(i = 0; i < glo.ecgTwaveTSamples; i++)
		{
			glo.ecgTwaveA[i] = 0;
			glo.ecgTwaveTA[i] = 0;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	public void resetTwaveF ()
	{
		// Clears every T column flag.
		int i;
		for(i = 0; i < glo.ecgTwaveFSamples; i++)
		{
			glo.ecgTwaveFA[i] = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////

	//spikes
	public void initSpike ()
	{
		// Spike flag arrays get one entry per column of the active mode's traces; if no mode flag
		// is set, the previous glo.paSpikeSamples is reused.
		if (glo.simSingleECGF)
		{
			glo.paSpikeSamples = glo.gPointsN;
		}
		else if (glo.sim13EGMF)
		{
			glo.paSpikeSamples = glo.gPointsN13e;
		}
		else if (glo.sim12ECGF)
		{
			glo.paSpikeSamples = glo.gPointsN12;
		}
		else if (glo.sim15CSPF)
		{
			glo.paSpikeSamples = glo.gPointsN15;
		}

		glo.paSpikeAsFa = new bool[glo.paSpikeSamples];
		glo.paSpikeApFa = new bool[glo.paSpikeSamples];
		
		resetSpikeAs ();
		resetSpikeAp ();

		glo.paSpikeVsFa = new bool[glo.paSpikeSamples];
		glo.paSpikeVpFa = new bool[glo.paSpikeSamples];
		
		resetSpikeVs ();
		resetSpikeVp ();
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void resetSpikeAs ()
	{
		// Clears the atrial sensed flags.
		int i;
		for(i = 0; i < glo.paSpikeSamples; i++)
		{
			glo.paSpikeAsFa[i] = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void resetSpikeAp ()
	{
		// Clears the atrial paced flags.
		int i;
		for(i = 0; i < glo.paSpikeSamples; i++)
		{
			glo.paSpikeApFa[i] = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void resetSpikeVs ()
	{
		// Clears the ventricular sensed flags.
		int i;
		for(i = 0; i < glo.paSpikeSamples; i++)
		{
			glo.paSpikeVsFa[i] = false;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////
	
	private void resetSpikeVp ()
	{
		// Clears the ventricular paced flags.
		int i;
		for(i = 0; i < glo.paSpikeSamples; i++)
		{
			glo.paSpikeVpFa[i] = false;
		}
	}
}
