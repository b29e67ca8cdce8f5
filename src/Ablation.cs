/*
 * Drives the ablation tool of the heart simulation. Update polls one-shot request flags on the
 * shared Global component, runs the matching action and clears the flag. OnGUI sends left-button
 * mouse events to pick, drag and drop the catheter tip marker. On drop, a chain of nearest-cell
 * searches fills slots 10 and 11 of egmIdA/B/C and sets one of ablAF, ablCTF or ablVF for the
 * tissue chosen, and ablate then marks those cells in the LoadA, LoadCT or LoadV arrays. Two
 * scripted sequences, PVI and AV ablation, reveal named marker objects one second apart using
 * counters kept in this class.
 */
using UnityEngine;

//00	ablCell / ablCapF
//01	ablCell / PVI ablation - sequential PVI ablation
//02	ablCell / AV blocking - via AV node ablation

public class Ablation : MonoBehaviour
{	
	/// <summary>
	/// Marker materials: blueM shows a captured target, cyanxM a tip being dragged or a failed
	/// drop, and redDarkM each ablation point spawned by ablate.
	/// </summary>
	public Material blackM;
	public Material blueM;
	public Material cyanxM;
	public Material redDarkM;

	private GameObject cam;
	/// <summary>
	/// Holds only the most recently spawned ablation point. resetLastABLa destroys just this one,
	/// while every point also lives under glo.ablMark so resetAllABLa can remove them all.
	/// </summary>
	private GameObject abli; //Ablated Cell

	private Global glo;
	private Init ini;
	private LoadA lfA;
	private LoadCT lfCT;
	private LoadV lfV;
	private Marker mark;
	private TutoGuiActions tutoA;
	private TutoGuiPar tutoGP;

	/// <summary>
	/// The marker the PVI and AV sequences are currently revealing. ablatePVIcell reads its
	/// position, so pviAblation must assign it before that call.
	/// </summary>
	private GameObject abl;
	
	/// <summary>
	/// 1-based step counters for the left PVI, right PVI and AV sequences. Each one names the next
	/// marker to reveal and also scales that step's delay from the sequence start time.
	/// </summary>
	private int iL;
	private int iR;
	private int iAV;
	
	/// <summary>
	/// Collaborators are found by absolute scene path. If a path does not exist, Find returns null
	/// and the GetComponent call on it throws.
	/// </summary>
	void Awake()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		ini = GameObject.Find("/Scr").GetComponent<Init>();

		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		
		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		
		tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
		tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
	}
	
	void Update()
	{
		// Each request flag below is one-shot: the action runs and the flag is cleared in the same
		// frame. When several are raised at once they run in this order, so the resets come before
		// any show or hide.
		if(glo.go)
		{
			//GUI Stuff Here
			if(glo.resetLastABLa)
			{
				resetLastABLa();
				glo.resetLastABLa = false;
			}
			
			if(glo.resetABLa)
			{
				resetAllABLa();
				glo.resetABLa = false;
			}
			
			if(glo.resetABLe)
			{
				resetAllABLe();
				glo.resetABLe = false;
			}
			
			if(glo.showABLa)
			{
				showABLa();
				glo.showABLa = false;
			}
			
			if(glo.hideABLa)
			{
				hideABLa();
				glo.hideABLa = false;
			}
			
			if(glo.showABLe)
			{
				showABLe();
				glo.showABLe = false;
			}
			
			if(glo.hideABLe)
			{
				hideABLe();
				glo.hideABLe = false;
			}
			
			if(glo.showABLmarkers)
			{
				glo.ablMark.SetActive(true);
				glo.showABLmarkers = false;
			}
			
			if(glo.hideABLmarkers)
			{
				glo.ablMark.SetActive(false);
				glo.hideABLmarkers = false;
			}
			
			// ablApply is not cleared here, so ablate runs every frame while both flags hold. Its
			// guard on aba of the first cell keeps it from re-marking the same target.
			if(glo.ablApply && glo.ablCapF)
			{
				ablate();
			}
			
			//------------------------------
			if(glo.showPVIabl)
			{
				pviAblationPrep();
				glo.showPVIabl = false;
			}
				
			// pviAblF stays set for the whole sequence, and pviAblation decides from the clock
			// when to take each step. Once both sides have finished, the call does nothing until
			// endPVIablation clears the flag.
			if(glo.pviAblF)
			{
				pviAblation();
			}
			
			if(glo.hidePVIabl)
			{
				endPVIablation();
				glo.hidePVIabl = false;
			}
			
			//------------------------------
			if(glo.showAVabl)
			{
				avAblationPrep();
				glo.showAVabl = false;
			}
				
			// avAblation clears ablateAVonF itself after its fourth step.
			if(glo.ablateAVonF)
			{
				avAblation();
			}
			
			if(glo.hideAVabl)
			{
				endAVablation();
				glo.hideAVabl = false;
			}
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, once per event, so the tip control acts on
	/// Event.current.type and reacts only to left-button events while ablateDefON is set.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = glo.epiSkin;
		
		if(glo.go)
		{
			//Ablation Tip Control
			if(glo.ablateDefON && Event.current.button == 0)
			{			
				if(Event.current.type == EventType.MouseDown)
				{
					pickAblTip();
				}
				
				if(Event.current.type == EventType.MouseDrag)
				{
					dragAblTip();
				}
				
				if(Event.current.type == EventType.MouseUp)
				{
					dropAblTip();
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a drag only when the mouse is within the square root of 300 pixels (about 17.3) of
	/// abl1's screen position. For example, a tip at (110,110) and a mouse at (100,100) give 200
	/// &lt; 300, so the tip is picked.
	/// </summary>
	void pickAblTip()
	{
		Vector3 v3;
		Vector2 m;
		float ds = 300f; //Distance Squared
		
		m = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		v3 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl1.transform.position);
		Vector2 c = new Vector2(v3.x, v3.y);
		// The screen depth is stored so that dragAblTip keeps the tip at the same distance from
		// the camera while it follows the mouse.
		glo.ablTipZ = v3.z;
		
		if((c-m).sqrMagnitude < ds)
		{
			glo.pickDragF = true;
			glo.cameraOff = true;
			// Clearing ablCapF while the tip is held stops ablate until a later drop captures a
			// target again.
			glo.ablCapF = false;
			mark.abl1.GetComponent<Renderer>().material = cyanxM;
			mark.abl2.GetComponent<Renderer>().material = cyanxM;
			
			if(glo.sounds)
			{
				mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			glo.pickDragF = false;
		}
	}
	
	/// <summary>
	/// abl1 follows the mouse at the depth recorded at pick time, and abl2 is placed 10 world units
	/// from abl1 along the direction toward abl3.
	/// </summary>
	void dragAblTip()
	{
		if(glo.pickDragF)
		{
			mark.abl1.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, glo.ablTipZ));
			
			// If abl1 coincides with abl3, normalized yields a zero vector, and abl2 then sits on
			// abl1.
			Vector3 vw = (mark.abl3.transform.position - mark.abl1.transform.position).normalized;

			glo.ablDV = 10f*vw;
			
			mark.abl2.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, glo.ablTipZ)) + glo.ablDV;
			mark.abl1.GetComponent<Renderer>().material = cyanxM;
			mark.abl2.GetComponent<Renderer>().material = cyanxM;
		}
	}
	
	/// <summary>
	/// Runs the six nearest-cell searches in a fixed order, each excluding the ids found before it.
	/// Slot 10 of egmIdA/B/C gets the triple around the tip and slot 11 the triple seeded from
	/// abl2. Any search returning -1 ends the chain with snd3, cyan markers and ablCapF false.
	/// </summary>
	void dropAblTip()
	{
		if(glo.pickDragF)
		{
			//Find Nearest Cell ID - Hot Cell 0
			int cid1a = nearestCellABL1a();
			
			// cid1a is -1 when no cell lies close enough on screen. A non-negative result means
			// nearestCellABL1a has also set exactly one tissue flag.
			if(cid1a > -1)
			{
				glo.egmIdA[10] = cid1a;
				
				if(glo.ablAF)
				{
					glo.egmFA[10] = true;
					glo.egmFCT[10] = false;
					glo.egmFV[10] = false;
					
					// Snaps the tip onto the chosen cell and re-derives abl2 from it, so the
					// markers show the cell actually targeted rather than the raw drop point.
					mark.abl1.transform.position = lfA.cPos[cid1a];
					
					Vector3 v3 = (mark.abl3.transform.position - mark.abl1.transform.position).normalized;

					glo.ablDV = 10f*v3;
					
					mark.abl2.transform.position = mark.abl1.transform.position + glo.ablDV;
				}
				else if(glo.ablCTF)
				{
					glo.egmFA[10] = false;
					glo.egmFCT[10] = true;
					glo.egmFV[10] = false;
					
					mark.abl1.transform.position = lfCT.cPos[cid1a];
					
					Vector3 v3 = (mark.abl3.transform.position - mark.abl1.transform.position).normalized;

					glo.ablDV = 10f*v3;
					
					mark.abl2.transform.position = mark.abl1.transform.position + glo.ablDV;
				}
				else if(glo.ablVF)
				{
					glo.egmFA[10] = false;
					glo.egmFCT[10] = false;
					glo.egmFV[10] = true;
					
					mark.abl1.transform.position = lfV.cPos[cid1a];
					
					Vector3 v3 = (mark.abl3.transform.position - mark.abl1.transform.position).normalized;

					glo.ablDV = 10f*v3;
					
					mark.abl2.transform.position = mark.abl1.transform.position + glo.ablDV;
				}
				else
				{
					glo.egmFA[10] = false;
					glo.egmFCT[10] = false;
					glo.egmFV[10] = false;
				}
				
				// The later searches branch on the tissue flag set by nearestCellABL1a. For CT
				// they derive ids by index arithmetic or reuse earlier ids instead of searching.
				int cid1b = nearestCellABL1b(cid1a);
				
				if(cid1b > -1)
				{
					glo.egmIdB[10] = cid1b;
					
					int cid1c = nearestCellABL1c(cid1a, cid1b);
					
					if(cid1c > -1)
					{
						glo.egmIdC[10] = cid1c;
						
						int cid2a = nearestCellABL2a(cid1a, cid1b, cid1c);
						
						if(cid2a > -1)
						{
							glo.egmIdA[11] = cid2a;
							
							if(glo.ablAF)
							{
								glo.egmFA[11] = true;
								glo.egmFCT[11] = false;
								glo.egmFV[11] = false;
							}
							else if(glo.ablCTF)
							{
								glo.egmFA[11] = false;
								glo.egmFCT[11] = true;
								glo.egmFV[11] = false;
							}
							else if(glo.ablVF)
							{
								glo.egmFA[11] = false;
								glo.egmFCT[11] = false;
								glo.egmFV[11] = true;
							}
							else
							{
								glo.egmFA[11] = false;
								glo.egmFCT[11] = false;
								glo.egmFV[11] = false;
							}
							
							int cid2b = nearestCellABL2b(cid1a, cid1b, cid1c, cid2a);
						
							if(cid2b > -1)
							{
								glo.egmIdB[11] = cid2b;
								
								int cid2c = nearestCellABL2c(cid1a, cid1b, cid1c, cid2a, cid2b);
						
								if(cid2c > -1)
								{
									glo.egmIdC[11] = cid2c;
									
									if(glo.sounds)
									{
										mark.snd2.GetComponent<AudioSource>().Play();
									}
									
									// Only this branch, reached when all six ids are found, arms
									// ablation. Update then calls ablate while ablApply is set.
									glo.ablCapF = true;
								
									mark.abl1.GetComponent<Renderer>().material = blueM;
									mark.abl2.GetComponent<Renderer>().material = blueM;
								}
								else
								{
									if(glo.sounds)
									{
										mark.snd3.GetComponent<AudioSource>().Play();
									}
									
									glo.ablCapF = false;
								
									mark.abl1.GetComponent<Renderer>().material = cyanxM;
									mark.abl2.GetComponent<Renderer>().material = cyanxM;
								}
							}
							else
							{
								if(glo.sounds)
								{
									mark.snd3.GetComponent<AudioSource>().Play();
								}
								
								glo.ablCapF = false;
								
								mark.abl1.GetComponent<Renderer>().material = cyanxM;
								mark.abl2.GetComponent<Renderer>().material = cyanxM;
							}
						}
						else
						{
							if(glo.sounds)
							{
								mark.snd3.GetComponent<AudioSource>().Play();
							}
							
							glo.ablCapF = false;
								
							mark.abl1.GetComponent<Renderer>().material = cyanxM;
							mark.abl2.GetComponent<Renderer>().material = cyanxM;
						}
					}
					else
					{
						if(glo.sounds)
						{
							mark.snd3.GetComponent<AudioSource>().Play();
						}
						
						glo.ablCapF = false;
							
						mark.abl1.GetComponent<Renderer>().material = cyanxM;
						mark.abl2.GetComponent<Renderer>().material = cyanxM;
					}
				}
				else
				{
					if(glo.sounds)
					{
						mark.snd3.GetComponent<AudioSource>().Play();
					}
					
					glo.ablCapF = false;
						
					mark.abl1.GetComponent<Renderer>().material = cyanxM;
					mark.abl2.GetComponent<Renderer>().material = cyanxM;
				}
			}
			else
			{
				if(glo.sounds)
				{
					mark.snd3.GetComponent<AudioSource>().Play();
				}
				
				glo.ablCapF = false;
					
				mark.abl1.GetComponent<Renderer>().material = cyanxM;
				mark.abl2.GetComponent<Renderer>().material = cyanxM;
			}
		
			// These are cleared in every outcome, which ends the drag and hands the mouse back to
			// the camera.
			glo.pickDragF = false;
			glo.cameraOff = false;
		}
	}
	
	/// <summary>
	/// Chooses the first cell from whichever tissues are shown. Within a tissue the score is
	/// squared pixel distance plus camera depth z. Across tissues only the winners' squared pixel
	/// distances are compared, and the winner must be under 5000 (about 70.7 px).
	/// </summary>
	int nearestCellABL1a()
	{
		int cid1a = -1;

		int i;
		
		Vector3 v3;
		Vector2 c;
		
		Vector3 v3w;
		
		int cidA = -1;
		int cidCT = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dCT = Mathf.Infinity;
		float dV = Mathf.Infinity;
		float d;
		float mdsq = 5000f; //Minimum Distance Squared
		
		v3 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl1.transform.position);
		
		c = new Vector2(v3.x, v3.y);
		
		if(glo.aF)
		{
			d = Mathf.Infinity;
			
			for(i=0; i<lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i])
				{
					// With crossFA set, only cells whose B entry is true are candidates. Otherwise
					// every on cell that is not in abe is a candidate.
					if((glo.crossFA && lfA.B[i]) || !glo.crossFA)
					{
						v3w = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[i]);
						
						Vector2 m = new Vector2(v3w.x, v3w.y);
						
						float ads = (m-c).sqrMagnitude;
						// Adding depth favours cells nearer the camera. For example, a cell 30 px
						// off at depth 40 scores 900+40 = 940 and beats one 20 px off at depth
						// 600, which scores 400+600 = 1000.
						float zws = ads + v3w.z;
					
						if(zws < d)
						{
							d = zws;
							dA = ads;
							cidA = i;			
						}
					}
				}
			}
		}
		
		if(glo.ctF)
		{
			d = Mathf.Infinity;
			
			// CT cells are not filtered by on, abe or B.
			for(i=0; i<lfCT.nC; ++i)
			{
				v3w = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[i]);
				
				Vector2 m = new Vector2(v3w.x, v3w.y);
				
				float ads = (m-c).sqrMagnitude;
				float zws = ads + v3w.z;
			
				if(zws < d)
				{
					d = zws;
					dCT = ads;
					cidCT = i;			
				}
			}
		}
		
		if(glo.vF)
		{
			d = Mathf.Infinity;
			
			for(i=0; i<lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i])
				{
					if((glo.crossFV && lfV.B[i]) || !glo.crossFV)
					{
						// Ventricular cells flagged LV or LP are never chosen as the first cell.
						if(!lfV.LV[i] && !lfV.LP[i])
						{
							v3w = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[i]);
							
							Vector2 m = new Vector2(v3w.x, v3w.y);
							
							float ads = (m-c).sqrMagnitude;
							float zws = ads + v3w.z;
						
							if(zws < d)
							{
								d = zws;
								dV = ads;
								cidV = i;			
							}
						}
					}
				}
			}
		}
		
		// Comparisons are strict, so two tissues tied at exactly the same distance both fail and
		// nothing is chosen. A tissue that is hidden or has no candidate keeps Infinity and cannot
		// win.
		if(dA < dCT && dA < dV && dA < mdsq)
		{
			cid1a = cidA;
			glo.ablAF = true;
			glo.ablCTF = false;
			glo.ablVF = false;
		}
		else if(dCT < dA && dCT < dV && dCT < mdsq)
		{
			cid1a = cidCT;
			glo.ablAF = false;
			glo.ablCTF = true;
			glo.ablVF = false;
		}
		else if(dV < dA && dV < dCT && dV < mdsq)
		{
			cid1a = cidV;
			glo.ablAF = false;
			glo.ablCTF = false;
			glo.ablVF = true;
		}
		else
		{
			glo.ablAF = false;
			glo.ablCTF = false;
			glo.ablVF = false;
		}
		
		return cid1a;
	}
	
	/// <summary>
	/// Finds the second cell around cid1a in world space: the nearest on, non-abe cell of the same
	/// tissue whose squared distance is above a floor of 1000 for A or 800 for V. The floor keeps
	/// the pick from landing on practically the same spot.
	/// </summary>
	int nearestCellABL1b(int cid1a)
	{
		int i;
		int cid1b = -1;
		
		Vector3 v3;
		
		int cidA = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dV = Mathf.Infinity;
		
		float mindACTV = 1000f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um; 5² - 7,906 um)
		float mindV = 800f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um)
		
		float d;
		
		if(glo.ablAF)
		{
			v3 = lfA.cPos[cid1a];

			for(i=0; i < lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i] && i != cid1a)
				{
					d = (v3 - lfA.cPos[i]).sqrMagnitude;
					// Because of the floor, a neighbour at squared distance 900 (30 units) is
					// skipped in the atria but accepted in the ventricles.
					if(d < dA && d > mindACTV)
					{
						dA = d;
						cidA = i;
					}
				}
			}
			
			cid1b = cidA;
		}
		else if(glo.ablCTF)
		{
			// For CT the id is cid1a+7, clamped to the last index. For example, with nC 50 and
			// cid1a 45, 52 becomes 49.
			cid1b = cid1a + 7;
			
			if(cid1b > lfCT.nC - 1)
			{
				cid1b = lfCT.nC - 1;
			}
		}
		else if(glo.ablVF)
		{
			v3 = lfV.cPos[cid1a];
			
			for(i=0; i < lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i] && i != cid1a)
				{
					d = (v3 - lfV.cPos[i]).sqrMagnitude;
					if(d < dV && d > mindV)
					{
						dV = d;
						cidV = i;
					}
				}
			}
			
			cid1b = cidV;
		}
		
		return cid1b;
	}
	
	/// <summary>
	/// Runs the same search as nearestCellABL1b and also excludes cid1b, so for A and V it returns
	/// the next qualifying cell around cid1a. For CT it repeats cid1b.
	/// </summary>
	int nearestCellABL1c(int cid1a, int cid1b)
	{
		int i;
		int cid1c = -1;
		
		Vector3 v3;
		
		int cidA = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dV = Mathf.Infinity;
		
		float mindACTV = 1000f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um; 5² - 7,906 um)
		float mindV = 800f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um)
		
		float d;
		
		if(glo.ablAF)
		{
			v3 = lfA.cPos[cid1a];

			for(i=0; i < lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i] && i != cid1a && i != cid1b)
				{
					d = (v3 - lfA.cPos[i]).sqrMagnitude;
					if(d < dA && d > mindACTV)
					{
						dA = d;
						cidA = i;
					}
				}
			}
			
			cid1c = cidA;
		}
		else if(glo.ablCTF)
		{
			cid1c = cid1b;
		}
		else if(glo.ablVF)
		{
			v3 = lfV.cPos[cid1a];
			
			for(i=0; i < lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i] && i != cid1a && i != cid1b)
				{
					d = (v3 - lfV.cPos[i]).sqrMagnitude;
					if(d < dV && d > mindV)
					{
						dV = d;
						cidV = i;
					}
				}
			}
			
			cid1c = cidV;
		}
		
		return cid1c;
	}
	
	/// <summary>
	/// Seeds the second triple from abl2, 10 units behind the tip. It compares whole screen-space
	/// vectors, depth included, with no distance cap, so it returns -1 only when no candidate
	/// remains. For CT it reuses cid1a.
	/// </summary>
	int nearestCellABL2a(int cid1a, int cid1b, int cid1c)
	{
		int i;
		int cid2a = -1;
		
		Vector3 v3w;
		
		int cidA = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dV = Mathf.Infinity;
		
		float d;
		Vector3 v3w2 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl2.transform.position);
		
		if(glo.ablAF)
		{
			for(i=0; i < lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i] && i != cid1a && i != cid1b && i != cid1c)
				{
					v3w = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[i]);
					
					// Depth counts fully here. A cell at the same pixel as abl2 but 5 units deeper
					// scores 25.
					d = (v3w2 - v3w).sqrMagnitude;
					
					if(d < dA)
					{
						dA = d;
						cidA = i;
					}
				}
			}
			
			cid2a = cidA;
		}
		else if(glo.ablCTF)
		{
			cid2a = cid1a;
		}
		else if(glo.ablVF)
		{
			for(i=0; i < lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i] && i != cid1a && i != cid1b && i != cid1c)
				{
					v3w = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[i]);
					
					d = (v3w2 - v3w).sqrMagnitude;
					
					if(d < dV)
					{
						dV = d;
						cidV = i;
					}
				}
			}
			
			cid2a = cidV;
		}
		
		
		return cid2a;
	}
	
	/// <summary>
	/// Works like nearestCellABL1b but is centred on cid2a and excludes all four earlier ids, with
	/// the same 1000 and 800 floors. For CT it reuses cid1b.
	/// </summary>
	int nearestCellABL2b(int cid1a, int cid1b, int cid1c, int cid2a)
	{
		int i;
		int cid2b = -1;
		
		Vector3 v3;
		
		int cidA = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dV = Mathf.Infinity;
		
		float mindACTV = 1000f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um; 5² - 7,906 um)
		float mindV = 800f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um)
		
		float d;
		
		if(glo.ablAF)
		{
			v3 = lfA.cPos[cid2a];

			for(i=0; i < lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i] && i != cid1a && i != cid1b && i != cid1c && i != cid2a)
				{
					d = (v3 - lfA.cPos[i]).sqrMagnitude;
					if(d < dA && d > mindACTV)
					{
						dA = d;
						cidA = i;
					}
				}
			}
			
			cid2b = cidA;
		}
		else if(glo.ablCTF)
		{
			cid2b = cid1b;
		}
		else if(glo.ablVF)
		{
			v3 = lfV.cPos[cid2a];
			
			for(i=0; i < lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i] && i != cid1a && i != cid1b && i != cid1c && i != cid2a)
				{
					d = (v3 - lfV.cPos[i]).sqrMagnitude;
					if(d < dV && d > mindV)
					{
						dV = d;
						cidV = i;
					}
				}
			}
			
			cid2b = cidV;
		}
		
		return cid2b;
	}

	/// <summary>
	/// Centred on cid2a and excluding the five earlier ids, with the same floors. For CT it repeats
	/// cid1c.
	/// </summary>
	int nearestCellABL2c(int cid1a, int cid1b, int cid1c, int cid2a, int cid2b)
	{
		int i;
		int cid2c = -1;
		
		Vector3 v3;
		
		int cidA = -1;
		int cidV = -1;
		
		float dA = Mathf.Infinity;
		float dV = Mathf.Infinity;

		float mindACTV = 1000f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um; 5² - 7,906 um)
		float mindV = 800f; //Minimum Distance between two Ablation Cells x10 (10² - 31,623 um)
		
		float d;
		
		if(glo.ablAF)
		{
			v3 = lfA.cPos[cid2a];

			for(i=0; i < lfA.nC; ++i)
			{
				if(lfA.on[i] && !lfA.abe[i] && i != cid1a && i != cid1b && i != cid1c && i != cid2a && i != cid2b)
				{
					d = (v3 - lfA.cPos[i]).sqrMagnitude;
					if(d < dA && d > mindACTV)
					{
						dA = d;
						cidA = i;
					}
				}
			}
			
			cid2c = cidA;
		}
		else if(glo.ablCTF)
		{
			cid2c = cid1c;
		}
		else if(glo.ablVF)
		{
			v3 = lfV.cPos[cid2a];
			
			for(i=0; i < lfV.nC; ++i)
			{
				if(lfV.on[i] && !lfV.abe[i] && i != cid1a && i != cid1b && i != cid1c && i != cid2a && i != cid2b)
				{
					d = (v3 - lfV.cPos[i]).sqrMagnitude;
					if(d < dV && d > mindV)
					{
						dV = d;
						cidV = i;
					}
				}
			}
			
			cid2c = cidV;
		}
		
		return cid2c;
	}
	
	/// <summary>
	/// Applies the captured target for the tissue flagged by the last drop. For A and V it sets
	/// aba, blackens both colour arrays and sets apF on the egmIdA and egmIdB cells of slots 10 and
	/// 11. The egmIdC ids are not marked here. With no tissue flag set, nothing happens.
	/// </summary>
	void ablate()
	{
		if(glo.ablAF)
		{
			// The guard tests only egmIdA[10], so once that cell is in aba, later per-frame calls
			// leave everything unchanged.
			if(!lfA.abe[glo.egmIdA[10]] && !lfA.aba[glo.egmIdA[10]])
			{
				//Atria
				lfA.aba[glo.egmIdA[10]] = true;
				lfA.cApCol[glo.egmIdA[10]] = Color.black;
				lfA.cIsoCol[glo.egmIdA[10]] = Color.black;
				lfA.apF[glo.egmIdA[10]] = true;
				
				lfA.aba[glo.egmIdB[10]] = true;
				lfA.cApCol[glo.egmIdB[10]] = Color.black;
				lfA.cIsoCol[glo.egmIdB[10]] = Color.black;
				lfA.apF[glo.egmIdB[10]] = true;
				
				lfA.aba[glo.egmIdA[11]] = true;
				lfA.cApCol[glo.egmIdA[11]] = Color.black;
				lfA.cIsoCol[glo.egmIdA[11]] = Color.black;
				lfA.apF[glo.egmIdA[11]] = true;
				
				lfA.aba[glo.egmIdB[11]] = true;
				lfA.cApCol[glo.egmIdB[11]] = Color.black;
				lfA.cIsoCol[glo.egmIdB[11]] = Color.black;
				lfA.apF[glo.egmIdB[11]] = true;
				
				//Ablation Point
				abli = Instantiate(mark.abl1, glo.ablMark.transform) as GameObject;
				abli.transform.parent = glo.ablMark.transform;
				abli.transform.position = lfA.cPos[glo.egmIdA[10]];
				abli.transform.localScale = new Vector3(15f,15f,15f);
				abli.GetComponent<Renderer>().material = redDarkM;
				abli.GetComponent<Renderer>().enabled = true;
				
				//Tutorial
				if(glo.egmIdA[10] == glo.SAid || glo.egmIdB[10] == glo.SAid || glo.egmIdA[11] == glo.SAid || glo.egmIdB[11] == glo.SAid)
				{				
					if(!glo.avBlockF && !glo.avF)
					{
						glo.avF = true; //AV Ablation tutorial
						tutoA.actionAVrate();
					}
							
					if(!glo.AVretroF)
					{
						glo.AVretroF = true; //AV Retrograde tutorial
						tutoA.actionAVretro();
					}
				}
				
				// Marking any of the AV ids counts as AV block. An open AV rate prompt has avF
				// cleared before actionAVrate is called again, and the escape rhythm prompt is
				// shown.
				if(glo.egmIdA[10] == glo.AVid || glo.egmIdA[10] == glo.AVstartFP || glo.egmIdA[10] == glo.AVstartSP || glo.egmIdA[10] == glo.AVend ||
				   glo.egmIdB[10] == glo.AVid || glo.egmIdB[10] == glo.AVstartFP || glo.egmIdB[10] == glo.AVstartSP || glo.egmIdB[10] == glo.AVend ||
				   glo.egmIdA[11] == glo.AVid || glo.egmIdA[11] == glo.AVstartFP || glo.egmIdA[11] == glo.AVstartSP || glo.egmIdA[11] == glo.AVend ||
				   glo.egmIdB[11] == glo.AVid || glo.egmIdB[11] == glo.AVstartFP || glo.egmIdB[11] == glo.AVstartSP || glo.egmIdB[11] == glo.AVend)
				{
					glo.avBlockF = true;
					
					if(glo.avF)
					{
						glo.avF = false;
						tutoA.actionAVrate();
					}
				
					glo.escRhyPur = true; //AV Ablation with escape rhythm tutorial
					tutoGP.escRhythmPur();
				}
			}	
		}
		else if(glo.ablCTF)
		{
			// CT marks only the first cell, and it uses the single cCol array instead of the two
			// colour arrays.
			if(!lfCT.aba[glo.egmIdA[10]])
			{
				//Atria
				lfCT.aba[glo.egmIdA[10]] = true;
				lfCT.cCol[glo.egmIdA[10]] = Color.black;
				lfCT.apF[glo.egmIdA[10]] = true;
				
				//Ablation Point
				abli = Instantiate(mark.abl1, glo.ablMark.transform) as GameObject;
				abli.transform.parent = glo.ablMark.transform;
				abli.transform.position = lfCT.cPos[glo.egmIdA[10]];
				abli.transform.localScale = new Vector3(15f,15f,15f);
				abli.GetComponent<Renderer>().material = redDarkM;
				abli.GetComponent<Renderer>().enabled = true;
			}
		}
		else if(glo.ablVF)
		{
			if(!lfV.abe[glo.egmIdA[10]] && !lfV.aba[glo.egmIdA[10]])
			{
				//Ventricles
				lfV.aba[glo.egmIdA[10]] = true;
				lfV.cApCol[glo.egmIdA[10]] = Color.black;
				lfV.cIsoCol[glo.egmIdA[10]] = Color.black;
				lfV.apF[glo.egmIdA[10]] = true;
				
				lfV.aba[glo.egmIdB[10]] = true;
				lfV.cApCol[glo.egmIdB[10]] = Color.black;
				lfV.cIsoCol[glo.egmIdB[10]] = Color.black;
				lfV.apF[glo.egmIdB[10]] = true;
				
				lfV.aba[glo.egmIdA[11]] = true;
				lfV.cApCol[glo.egmIdA[11]] = Color.black;
				lfV.cIsoCol[glo.egmIdA[11]] = Color.black;
				lfV.apF[glo.egmIdA[11]] = true;
				
				lfV.aba[glo.egmIdB[11]] = true;
				lfV.cApCol[glo.egmIdB[11]] = Color.black;
				lfV.cIsoCol[glo.egmIdB[11]] = Color.black;
				lfV.apF[glo.egmIdB[11]] = true;
				
				//Ablation Point
				abli = Instantiate(mark.abl1, glo.ablMark.transform) as GameObject;
				abli.transform.parent = glo.ablMark.transform;
				abli.transform.position = lfV.cPos[glo.egmIdA[10]];
				abli.transform.localScale = new Vector3(15f,15f,15f);
				abli.GetComponent<Renderer>().material = redDarkM;
				abli.GetComponent<Renderer>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Undoes the last ablation using whatever ids and tissue flag the latest drop left behind. It
	/// clears aba and apF only; the colour arrays keep the values ablate set. Only the abli point
	/// is destroyed.
	/// </summary>
	void resetLastABLa()
	{
		if(glo.ablAF)
		{
			//Atria
			lfA.aba[glo.egmIdA[10]] = false;
			lfA.apF[glo.egmIdA[10]] = false;
			lfA.aba[glo.egmIdB[10]] = false;
			lfA.apF[glo.egmIdB[10]] = false;
			lfA.aba[glo.egmIdA[11]] = false;
			lfA.apF[glo.egmIdA[11]] = false;
			lfA.aba[glo.egmIdB[11]] = false;
			lfA.apF[glo.egmIdB[11]] = false;
		}
		else if(glo.ablCTF)
		{
			lfCT.aba[glo.egmIdA[10]] = false;
			lfCT.apF[glo.egmIdA[10]] = false;
		}
		else if(glo.ablVF)
		{
			lfV.aba[glo.egmIdA[10]] = false;
			lfV.apF[glo.egmIdA[10]] = false;
			lfV.aba[glo.egmIdB[10]] = false;
			lfV.apF[glo.egmIdB[10]] = false;
			lfV.aba[glo.egmIdA[11]] = false;
			lfV.apF[glo.egmIdA[11]] = false;
			lfV.aba[glo.egmIdB[11]] = false;
			lfV.apF[glo.egmIdB[11]] = false;
		}
		Destroy(abli);
	}
	
	/// <summary>
	/// Clears every aba cell in all three tissues. It then destroys the ablMark parent along with
	/// every spawned point and creates a fresh empty one, so later Instantiate calls still have a
	/// parent.
	/// </summary>
	void resetAllABLa()
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.aba[i])
			{
				lfA.aba[i] = false;
				lfA.apF[i] = false;
			}
		}

		for(i=0; i<lfCT.nC; ++i)
		{
			if(lfCT.aba[i])
			{
				lfCT.aba[i] = false;
				lfCT.apF[i] = false;
			}
		}

		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.aba[i])
			{
				lfV.aba[i] = false;
				lfV.apF[i] = false;
			}
		}
		
		Destroy(abli);
		Destroy(glo.ablMark);
		
		glo.ablMark = new GameObject("ABL");
		
		//Reset AV Block
		glo.avBlockF = false;

		if(glo.pathoId != 36) //Outside of AV Block case
		{
			// Each tutorial flag set by ablate is cleared and its prompt called again. If the
			// escape rhythm prompt was shown, the no-escape-rhythm prompt is raised after it.
			if(glo.avF)
			{
				glo.avF = false;
				tutoA.actionAVrate();
			}
							
			if(glo.AVretroF)
			{
				glo.AVretroF = false;
				tutoA.actionAVretro();
			}
			
			if(glo.escRhyPur)
			{
				glo.noEscRhy = true;
				tutoGP.noEscRhythm();
			}
		}
	}
	
	/// <summary>
	/// Clears abe and apF on A and V cells only. When ablateF is set, it requests a reload by
	/// raising downloadABLWWW or loadLocalABL, depending on onlinePathoF.
	/// </summary>
	void resetAllABLe()
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{		
			if(lfA.abe[i])
			{
				//Atria
				lfA.abe[i] = false;
				lfA.apF[i] = false;
			}
		}

		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.abe[i])
			{
				//Ventricles
				lfV.abe[i] = false;
				lfV.apF[i] = false;
			}
		}
		
		if(glo.ablateF)
		{
			//Load new one
			if(glo.onlinePathoF)
			{
				glo.downloadABLWWW = true;
			}
			else
			{
				glo.loadLocalABL = true;
			}
		}
	}		
	
	/// <summary>
	/// Sets apF on every aba cell in all three tissues. hideABLa clears apF on the same cells and
	/// leaves aba intact, so the two can toggle without losing the ablation.
	/// </summary>
	void showABLa() //Shows ablation
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.aba[i])
			{
				lfA.apF[i] = true;
			}
		}

		for(i=0; i<lfCT.nC; ++i)
		{
			if(lfCT.aba[i])
			{
				lfCT.apF[i] = true;
			}
		}

		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.aba[i])
			{
				lfV.apF[i] = true;
			}
		}
	}

	void hideABLa() //Hides ablation
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.aba[i])
			{
				lfA.apF[i] = false;
			}
		}

		for(i=0; i<lfCT.nC; ++i)
		{
			if(lfCT.aba[i])
			{
				lfCT.apF[i] = false;
			}
		}

		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.aba[i])
			{
				lfV.apF[i] = false;
			}
		}
	}

	/// <summary>
	/// Mirrors showABLa for abe cells, in A and V only. hideABLe clears apF on those same cells.
	/// </summary>
	void showABLe() //Shows exit block
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{		
			if(lfA.abe[i])
			{
				lfA.apF[i] = true;
			}
		}
		
		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.abe[i])
			{
				lfV.apF[i] = true;
			}
		}
	}
	
	void hideABLe() //Hides Exit block
	{
		int i;
		
		for(i=0; i<lfA.nC; ++i)
		{		
			if(lfA.abe[i])
			{
				lfA.apF[i] = false;
			}
		}

		for(i=0; i<lfV.nC; ++i)
		{
			if(lfV.abe[i])
			{
				lfV.apF[i] = false;
			}
		}
	}
	
	/// <summary>
	/// Toggles the tip tool from ablateDefON. When it is turned on, ablCapF is set with no tissue
	/// flag, so ablate does nothing until a drop sets one. Markers and the wire label appear only
	/// outside the fullscreen ECG view.
	/// </summary>
	public void actionDefAblation()
	{
		if(glo.ablateDefON)
		{
			glo.ablCapF = true;
			glo.ablAF = false;
			glo.ablCTF = false;
			glo.ablVF = false;

			// ablMark is created on demand, because resetAllABLa and ablate both expect a parent
			// object to exist.
			if(glo.ablMark == null)
			{ 
				glo.ablMark = new GameObject("ABL");
			}
		
			if(!glo.fullScreenECGF)
			{
				glo.showEPwABLvl = true;
				mark.abl1.GetComponent<Renderer>().enabled = true;
				mark.abl2.GetComponent<Renderer>().enabled = true;
				mark.abl1.GetComponent<Renderer>().material = blueM;
				mark.abl2.GetComponent<Renderer>().material = blueM;	

				//Active Ablation Wire
				glo.ablWireLabelF = true;
				glo.ablWireLabelST = Time.time;
			}

			//Find Cells around hot cells
			ini.findDefaultABLcells();
		}
		else
		{
			// Turning the tool off stops the step sound, disarms capture and apply, hides the
			// markers and ends any tip or pacing drag that is in progress.
			if(glo.sounds)
			{
				mark.snd10.GetComponent<AudioSource>().Stop();
			}
			
			glo.ablCapF = false;
			glo.ablApply = false;
			
			glo.ablAF = false;
			glo.ablCTF = false;
			glo.ablVF = false;
		
			glo.showEPwABLvl = false;
			mark.abl1.GetComponent<Renderer>().enabled = false;
			mark.abl2.GetComponent<Renderer>().enabled = false;
			mark.abl1.GetComponent<Renderer>().material = cyanxM;
			mark.abl2.GetComponent<Renderer>().material = cyanxM;

			//Deactive Ablation Wire
			glo.ablWireLabelF = false;
			glo.ablWireLabelST = Time.time;
			
			glo.pickPaceDrag1F = false;
			glo.pickPaceDrag2F = false;
			glo.pickDragF = false;
		}
	}
	
	//--------------------------------------------------------------------
	void pviAblationPrep()
	{
		mark.pviAblL.SetActive(true);
		
		int i;
		string s;
		
		for (i=1; i<=24; ++i)
		{		
			s = "/Marker/pviAbl/pviL/pviL" + i.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = false;
		}
		
		mark.pviAblR.SetActive(true);
		
		for (i=1; i<=30; ++i)
		{		
			s = "/Marker/pviAbl/pviR/pviR" + i.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = false;
		}
	
		// The counters start at 1, so the first marker appears one step interval after the start
		// time.
		iL = 1;
		iR = 1;
		
		glo.pviAblStepDUR = 1f; //Dur between the PVI ablation steps in s
		glo.pviAblST = Time.time;
		
		glo.pviAblF = true;
		glo.pviAblLF = true;
	}
	
	/// <summary>
	/// Marks the on, not-yet-ablated, non-abe atrial cell whose screen projection, depth included,
	/// is nearest the current marker abl. It then marks 8 more cells around it through
	/// ablateHoodCellPVI.
	/// </summary>
	void ablatePVIcell()
	{
		int i;
		Vector3 v3mark, v3wcell;
		float dmin = Mathf.Infinity;
		float d;
		int c = -1;

		v3mark = cam.GetComponent<Camera>().WorldToScreenPoint(abl.transform.position);
		
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
			{
				v3wcell = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[i]);
				
				d = (v3mark - v3wcell).sqrMagnitude;
				
				if(d < dmin)
				{
					dmin = d;
					c = i;
				}
			}
		}
		
		if(c > -1)
		{
			//Atria
			lfA.aba[c] = true;
			lfA.cApCol[c] = Color.black;
			lfA.cIsoCol[c] = Color.black;
			lfA.apF[c] = true;
		}

		ablateHoodCellPVI(c, 8);
	}

	/// <summary>
	/// Each level marks the remaining non-aba cell nearest cid in world space and recurses with
	/// nR-1. Cells already marked are excluded, so nR 8 marks the 8 nearest free neighbours, one
	/// per level, with calls for 8, 7, down to 1.
	/// </summary>
	void ablateHoodCellPVI(int cid, int nR)
	{
		int i;
		int nc = -1;
		float d;
		float dmin = Mathf.Infinity;
		
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.on[i] && !lfA.abe[i] && i != cid && !lfA.aba[i])
			{
				d = (lfA.cPos[cid] - lfA.cPos[i]).sqrMagnitude;
				
				if(d < dmin)
				{
					dmin = d;
					nc = i;
				}
			}
		}
		
		if(nc > -1)
		{
			//Atria
			lfA.aba[nc] = true;
			lfA.cApCol[nc] = Color.black;
			lfA.cIsoCol[nc] = Color.black;
			lfA.apF[nc] = true;
		}
		
		nR--;
		if(nR > 0)
		{
			ablateHoodCellPVI(cid, nR);
		}
	}
	
	/// <summary>
	/// Left step k fires once Time.time passes pviAblST + k seconds. With a start at t=10, pviL1 to
	/// pviL24 appear at about t=11 to 34. Update runs once per frame, so each side takes at most
	/// one step per frame and catches up after a stall.
	/// </summary>
	void pviAblation()
	{
		string s;
			
		//Left PVI
		if(glo.pviAblLF && Time.time > glo.pviAblST + iL*glo.pviAblStepDUR)
		{			
			s = "/Marker/pviAbl/pviL/pviL" + iL.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = true;
			ablatePVIcell();
			
			iL++;
			
			// After pviL24 the counter reaches 25, the clock restarts and the right side takes
			// over. It then runs pviR1 to pviR30 the same way until its counter reaches 31.
			if(iL == 25)
			{
				glo.pviAblST = Time.time;
				glo.pviAblLF = false;
				glo.pviAblRF = true;
				
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Stop();
				}
			}
			else
			{
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Play();
				}
			}
		}
		
		//Right PVI
		if(glo.pviAblRF && Time.time > glo.pviAblST + iR*glo.pviAblStepDUR)
		{			
			s = "/Marker/pviAbl/pviR/pviR" + iR.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = true;
			ablatePVIcell();
			
			iR++;
			
			if(iR == 31)
			{
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Stop();
				}
				
				glo.pviAblRF = false;
			}
			else
			{
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Play();
				}
			}
		}
	}
	
	/// <summary>
	/// Stops both sides, hides the groups and clears aba and apF on every atrial cell. This
	/// includes cells marked through the tip tool.
	/// </summary>
	void endPVIablation()
	{
		glo.pviAblF = false;
		glo.pviAblLF = false;
		glo.pviAblRF = false;
		glo.pviAblST = 0;
		
		mark.pviAblL.SetActive(false);
		mark.pviAblR.SetActive(false);
		
		if(glo.sounds)
		{
			mark.snd10.GetComponent<AudioSource>().Stop();
		}
		
		int i;
		for(i=0; i<lfA.nC; ++i)
		{
			if(lfA.aba[i])
			{
				lfA.aba[i] = false;
				lfA.apF[i] = false;
			}
		}
	}
	
	//--------------------------------------------------------------------
	void avAblationPrep()
	{
		mark.avAbl.SetActive(true);
		
		int i;
		string s;
		
		for (i=1; i<5; ++i)
		{		
			s = "/Marker/avAbl/avAbl" + i.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = false;
		}

		iAV = 1;
		
		glo.ablateAVStepDUR = 1f; //Dur between the AV ablation steps in s
		glo.ablateAVST = Time.time;
	
		glo.ablateAVonF = true;
	}
	
	/// <summary>
	/// Only reveals markers. After the fourth one iAV reaches 5, the sequence stops and the block
	/// is signalled through avBlockF alone, with no cell arrays changed.
	/// </summary>
	void avAblation()
	{
		if(Time.time > glo.ablateAVST + iAV*glo.ablateAVStepDUR)
		{			
			string s = "/Marker/avAbl/avAbl" + iAV.ToString();
			abl = GameObject.Find(s);
			abl.GetComponent<Renderer>().enabled = true;
			
			iAV++;
			
			if(iAV == 5)
			{
				glo.ablateAVonF = false;
				
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Stop();
				}
				
				glo.avBlockF = true;
			}
			else
			{
				if(glo.sounds)
				{
					mark.snd10.GetComponent<AudioSource>().Play();
				}
			}
		}
	}
	
	/// <summary>
	/// Resetting the counter and clearing avBlockF means cancelling also removes the block this
	/// sequence signalled.
	/// </summary>
	void endAVablation()
	{		
		iAV = 1;
		glo.ablateAVonF = false;
		glo.ablateAVST = 0;
		mark.avAbl.SetActive(false);
		glo.avBlockF = false;
		
		if(glo.sounds)
		{
			mark.snd10.GetComponent<AudioSource>().Stop();
		}
	}
	//--------------------------------------------------------------------
}
