/*
 * Lets a short left click pick a vertex of the coronary tree mesh as the ischemia site, then flags
 * the coronary points affected by it and recomputes the per-point values in LoadV's bs array.
 * OnGUI times each click and calls pickIschPoint, which stores the vertex in glo.ischId, then
 * resetIschemia. Update also runs resetIschemia when glo.resetIschemia is set, then clears that
 * flag. resetIschemia depends on caV, filled in Start, and on the point, branch and neighbour
 * tables held by LoadCA.
 */
using UnityEngine;

// creates global ischemia
public class Ischemia : MonoBehaviour
{
	GameObject cam;
	GameObject lV;
	
	Global glo;
	
	LoadCA lCA;
	LoadV lfV;
	
	Marker mark;
	
	Vector3[] caV;
	
	/// <summary>
	/// Holds the press time on mouse down and the press duration after mouse up.
	/// </summary>
	float clickDT;
	
	int pStartId, pEndId, pBrId;
	
	int[] arrI;
	float[] arrF;
	
	float f;
	
	void Awake()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		
		lV = GameObject.Find("/Fiber/V");
		
		lCA = lV.GetComponent<LoadCA>();
		
		lfV = lV.GetComponent<LoadV>();
	}
	
	void Start()
	{
		caV = GameObject.Find("/Anatomy/A_Coronary_Tree").GetComponent<MeshFilter>().mesh.vertices;
	}
	
	void Update()
	{
		if (glo.go)
		{
			// resetIschemia
			if (glo.resetIschemia)
			{
				resetIschemia();
				glo.resetIschemia = false;
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = glo.epiSkin;
		
		if (glo.go && glo.ischPlaceF && !glo.PAF && !glo.ablateDefON && !glo.placeLeads && !glo.bbbF && glo.productTag != 3 && glo.productTag != 4)
		{
			// click detection 
			if (Event.current.button == 0 && Event.current.type == EventType.MouseDown)
			{
				clickDT = Time.time;
			}
			
			if (Event.current.button == 0 && Event.current.type == EventType.MouseUp)
			{
				clickDT = Time.time - clickDT;
				
				// Only a press shorter than glo.quickClick counts as a pick, so a longer hold does
				// not move the site.
				if (clickDT < glo.quickClick)
				{
					pickIschPoint();
					resetIschemia();
				}
			}
		}
	}
	
	/// <summary>
	/// Scores each vertex by squared screen distance to the mouse plus its screen depth and keeps
	/// the lowest score. Example: a vertex 6 px away at depth 20 scores 56 and beats one 2 px away
	/// at depth 60, which scores 64.
	/// </summary>
	int nearestMeshPointCA()
	{
		int i, j = 0;
		
		float dMin = Mathf.Infinity;
		float dezMin = Mathf.Infinity;
		
		float dMax = 100f;
		
		float dez, de;
		
		int jOut = -1;
		
		Vector3 cPos;
		
		Vector2 mPos;
        mPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		for (i = 0; i < caV.Length; i++)
		{
			cPos = cam.GetComponent<Camera>().WorldToScreenPoint(caV[i]);
			de = (new Vector2(cPos.x, cPos.y) - mPos).sqrMagnitude;
			dez = de + cPos.z;
			
			if (dez < dezMin)
			{
				dezMin = dez;
				dMin = de;
				j = i;
			}
		}
		
		// The test is on squared distance, so the winner must lie within 10 pixels of the mouse;
		// otherwise, or for an empty mesh, -1 is returned.
		if (dMin < dMax)
		{
			jOut = j;
		}
		
		return jOut;
	}
	
	void pickIschPoint()
	{
		int s = nearestMeshPointCA();
		
		if (s > -1)
		{
			glo.ischId = s;
			
			if (glo.sounds)
			{
				mark.snd5.GetComponent<AudioSource>().Play();
			}
		}
	}
	
	// mark/unmark points in causal coronary tree
	void resetIschemia()
	{
		int i = 0;
		
		// reset CA mesh
		for (i = 0; i < lCA.nPnt; i++)
		{
			lCA.caPntF[i] = false;
		}
		
		// reset vc visiblitiy
		for (i = 0; i < lfV.nC; i++)
		{
			lfV.bs[i] = 1f;
		}
		
		if (glo.ischF)
		{
			// Integer division happens before the cast, so ischId 7 gives point 2.
			pStartId = Mathf.FloorToInt((float)(glo.ischId / 3));
			pBrId = lCA.caPnt[pStartId];
			
			arrI = (int[])lCA.caPrim[pBrId];
			pEndId = arrI[1];
			
			// Flags only from the picked point to the end of its branch, as caPrim entry 1 gives
			// that end.
			for (i = pStartId; i <= pEndId; i++)
			{
				lCA.caPntF[i] = true;
			}
			
			childBranches(pBrId, pStartId);
			
			// loop over virtual cathRFTips/VCs -> mark partially irradiated VCs
			for (i = 0; i < lfV.nC; i++)
			{
				arrI = (int[])lCA.vcCAid[i];
				arrF = (float[])lCA.vcCAnd[i];
				
				lfV.bs[i] = 0f;
				
				if (lCA.nNP > 1)
				{
					for (int k = 0; k < lCA.nNP; k++)
					{
						f = arrF[k];
						
						if (lCA.caPntF[arrI[k]] == true)
						{
							lfV.bs[i] += (1f - f) * (1f - glo.ischStenosis);
						}
						else
						{
							lfV.bs[i] += (1f - f);
						}
					}
					
					lfV.bs[i] = lfV.bs[i] / (lCA.nNP - 1);
				}
				else
				{
					if (lCA.caPntF[arrI[0]] == true)
					{
						lfV.bs[i] = 1f - glo.ischStenosis;
					}
					else
					{
						lfV.bs[i] = 1f;
					}
				}
				
				// Clamps the result to the range 0 to 1.
				if (lfV.bs[i] > 1f)
				{
					lfV.bs[i] = 1f;
				}
				else if (lfV.bs[i] < 0f)
				{
					lfV.bs[i] = 0f;
				}
			}
			
			// place ischemia marker
			if (glo.ischPlaceF)
			{
				mark.ischM.transform.position = caV[glo.ischId];
				mark.ischM.GetComponent<Renderer>().enabled = true;
			}
			else
			{
				mark.ischM.GetComponent<Renderer>().enabled = false;
			}
		}
		else
		{
			mark.ischM.GetComponent<Renderer>().enabled = false;
		}
		
		//update AT/APD/CV
		glo.APDModV = true;
		glo.CVModV = true;
		
		if (glo.ischF)
		{
			glo.setIschemiaCACol = true;
		}
		else
		{
			glo.setDefaultCACol = true;
		}
	}
	
	/// <summary>
	/// Flags every child branch whose caPrim entry 2 is at or beyond psid, then recurses with that
	/// child's start point. caHie holds nCH slots, and -1 marks an empty one.
	/// </summary>
	void childBranches(int pid, int psid)
	{
		int i;
		
		int[] childIDs;
		int[] prIDs;
		
		childIDs = (int[])lCA.caHie[pid];
		
		for (i = 0; i < lCA.nCH; i++)
		{
			if (childIDs[i] > -1)
			{
				prIDs = (int[])lCA.caPrim[childIDs[i]];
				
				if (prIDs[2] >= psid)
				{
					int s = prIDs[0];
					int e = prIDs[1];
					int k;
					
					for (k = s; k <= e; k++)
					{
						lCA.caPntF[k] = true;
					}
					
					childBranches(childIDs[i], s);
				}
			}
		}
	}
}
