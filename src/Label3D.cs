/*
 * Each GUI pass, shows a name label over the atrial, conduction or ventricular point nearest the
 * mouse. In mode 2 it shows a selectable button in place of some bundle branch labels.
 * labelAnatomy does the same nearest-point search over the LoadA, LoadCT and LoadV point sets. It
 * then picks one mesh: CT first, otherwise whichever of A and V is closer. The show methods then
 * draw the label from glo.anatName, or a button from glo.pathoName that writes the choice into
 * glo.
 */
using UnityEngine;

// label anatomical areas on global epicardial mapping
public class Label3D : MonoBehaviour 
{
	GameObject cam;
	
	Global glo;
	
	LoadA lfA;
	LoadCT lfCT;
	LoadV lfV;
	
	Marker mark;
	
	Vector3 cPos;
	
	Vector2 cPosE;
	Vector2 mPos;
	
	/// <summary>
	/// Index of the winning point in each set, or -1 when that set has no points.
	/// </summary>
	int cMinA, cMinCT, cMinV;
	
	/// <summary>
	/// Screen position of each winning point, kept so the label can be drawn there after all three
	/// searches.
	/// </summary>
	Vector2 cMinAPosE, cMinCTPosE, cMinVPosE;
	
	/// <summary>
	/// Squared screen distance from the mouse to each winner, used to choose between meshes.
	/// </summary>
	float dA, dCT, dV;
	
	float dezMin;
	float dE, dEZ;
	float deMax;
	
	void Awake()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		
		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
	}
	
	void OnGUI()
	{
		GUI.skin = glo.epiSkin;
		
		// Labels are suppressed while any listed window, menu or edit mode is active.
		if (glo.go && glo.label3DAnatF && !glo.blockGUIF && !glo.ablateDefON && !glo.editPathoF && !glo.tutoTmenuF 
			&& !glo.ecgWindowF && !glo.imgWindowF && !glo.ecgTestActiveF)
		{
			labelAnatomy();
		}
	}
	
	// label anatomical areas
	void labelAnatomy ()
	{
		// This limit applies to squared distance, so a point must lie within 10 pixels of the
		// mouse to be labelled.
		deMax = 100f;
		
		mPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		// AT mesh
		cPos = cam.GetComponent<Camera>().WorldToScreenPoint(mark.avM.transform.position);
		cPosE = new Vector2(cPos.x, cPos.y);
		
		// detect nearest AT point (on mesh)
		cMinA = -1;
		dA = Mathf.Infinity;
		dezMin = Mathf.Infinity;
		
		// Scores each point by squared screen distance plus screen depth, so among points near the
		// mouse the one nearer the camera wins.
		for (int i = 0; i < lfA.nC; i++)
		{
			cPos = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[i]);
			cPosE = new Vector2(cPos.x, cPos.y);
			
			dE = (cPosE - mPos).sqrMagnitude;
			dEZ = dE + cPos.z;
			
			if (dEZ < dezMin)
			{
				dezMin = dEZ;
				dA = dE;
				cMinA = i;
				cMinAPosE = cPosE;
			}
		}
		
		// detect nearest CT point (on mesh)
		cMinCT = -1;
		dCT = Mathf.Infinity;
		dezMin = Mathf.Infinity;
		
		for (int i = 0; i < lfCT.nC; i++)
		{
			cPos = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[i]);
			cPosE = new Vector2(cPos.x, cPos.y);
			
			dE = (cPosE - mPos).sqrMagnitude;
			dEZ = dE + cPos.z;
			
			if (dEZ < dezMin)
			{
				dezMin = dEZ;
				dCT = dE;
				cMinCT = i;
				cMinCTPosE = cPosE;
			}
		}
		
		// detect nearest V point (on mesh)
		cMinV = -1;
		dV = Mathf.Infinity;
		dezMin = Mathf.Infinity;
		
		for (int i = 0; i < lfV.nC; i++)
		{
			cPos = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[i]);
			cPosE = new Vector2(cPos.x, cPos.y);
			
			dE = (cPosE - mPos).sqrMagnitude;
			dEZ = dE + cPos.z;
			
			if (dEZ < dezMin)
			{
				dezMin = dEZ;
				dV = dE;
				cMinV = i;
				cMinVPosE = cPosE;
			}
		}
		
		// evaluate across mesh type
		if (dCT < deMax && cMinCT > -1 && glo.ctVisF)
		{
			if (lfCT.HI[cMinCT])
			{
				showHIS(cMinCTPosE, cMinCT);
			}
			else if (lfCT.RBB[cMinCT])
			{
				showRBB(cMinCTPosE, cMinCT);
			}
			else if (lfCT.LABB[cMinCT])
			{
				showLABB(cMinCTPosE, cMinCT);
			}
			else if (lfCT.LPBB[cMinCT])
			{
				showLPBB(cMinCTPosE, cMinCT);
			}
			else if (lfCT.LBB[cMinCT] && !lfCT.LABB[cMinCT] && !lfCT.LPBB[cMinCT])
			{
				showLBB(cMinCTPosE, cMinCT);
			}
		}
		else if (dA < dV && dA < deMax && cMinA > -1 && glo.aVisF)
		{
			if (lfA.AV[cMinA])
			{
				showAV(cMinAPosE);
			}
			else if (lfA.SA[cMinA])
			{
				showSA(cMinAPosE);
			}
			
			// This test is separate from the AV/SA one, so a point can show both a node label and
			// a chamber label at the same spot.
			if (lfA.LA[cMinA] || lfA.CS[cMinA] || lfA.AA[cMinA] || lfA.SE[cMinA] || lfA.FO[cMinA])
			{
				showLA(cMinAPosE);
			}
			else if (lfA.RA[cMinA] || lfA.CT[cMinA] || lfA.IS[cMinA] || lfA.FP[cMinA] || lfA.SP[cMinA])
			{
				showRA(cMinAPosE);
			}
		}
		else if (dV < dA && dV < deMax && cMinV > -1 && glo.vVisF)
		{
			if (lfV.LV[cMinV] || lfV.LP[cMinV])
			{
				showLV(cMinVPosE);
			}
			else if (lfV.RV[cMinV] || lfV.RP[cMinV])
			{
				showRV(cMinVPosE);
			}
			else if (lfV.SE[cMinV])
			{
				showVSE(cMinVPosE);
			}
		}
	}
	
	/// <summary>
	/// GUI coordinates start at the top of the screen, so the y value is flipped. Example: bs 20,
	/// point (300, 200), screen height 600 give Rect(220, 390, 160, 20), centred on (300, 400).
	/// </summary>
	void showHIS(Vector2 pos, int bid)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[2], "wcLabel");
	}
	
	/// <summary>
	/// In mode 2 with 3D selection on and no edit in progress, a button replaces the label.
	/// Clicking it stores this point in glo.bbbId and sets pathoId and tutoLayer to 2.
	/// </summary>
	void showRBB(Vector2 pos, int bid)
	{
		if (glo.select3DpathoF && glo.mode == 2 && !glo.editPathoF)
		{
			GUIContent gl = new GUIContent(glo.pathoName[2]);
			
			if (GUI.Button(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), gl, "rsqButton")) 
			{
				glo.bbbId = bid;
				glo.pathoId = 2;
				glo.tutoLayer = 2;
				
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}	
		}
		else
		{
			GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[3], "wcLabel");
		}
	}
	
	/// <summary>
	/// Same as showRBB, but the button sets pathoId and tutoLayer to 1.
	/// </summary>
	void showLBB(Vector2 pos, int bid)
	{
		if (glo.select3DpathoF && glo.mode == 2 && !glo.editPathoF)
		{
			if (GUI.Button(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.pathoName[1], "rsqButton")) 
			{
				glo.bbbId = bid;
				glo.pathoId = 1;
				glo.tutoLayer = 1;
				
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}	
		}
		else
		{
			GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[4], "wcLabel");
		}
	}
	
	/// <summary>
	/// Same as showRBB, but the button sets pathoId and tutoLayer to 3.
	/// </summary>
	void showLABB(Vector2 pos, int bid)
	{
		if (glo.select3DpathoF && glo.mode == 2 && !glo.editPathoF)
		{
			GUIContent gl = new GUIContent(glo.pathoName[3]);
			
			if (GUI.Button(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), gl, "rsqButton")) 
			{
				glo.bbbId = bid;
				glo.pathoId = 3;
				glo.tutoLayer = 3;
				
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}	
		}
		else
		{
			GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[5], "wcLabel");
		}
	}
	
	/// <summary>
	/// Same as showRBB, but the button sets pathoId and tutoLayer to 4.
	/// </summary>
	void showLPBB(Vector2 pos, int bid)
	{
		if (glo.select3DpathoF && glo.mode == 2 && !glo.editPathoF)
		{
			GUIContent gl = new GUIContent(glo.pathoName[4]);
			
			if (GUI.Button(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), gl, "rsqButton")) 
			{
				glo.bbbId = bid;
				glo.pathoId = 4;
				glo.tutoLayer = 4;
				
				if (glo.sounds)
				{
					mark.snd2.GetComponent<AudioSource>().Play();
				}
			}
		}
		else
		{
			GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[6], "wcLabel");
		}
	}
	
	/// <summary>
	/// Node labels use a narrower box, 4 bs wide and centred on the point.
	/// </summary>
	void showSA(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 2 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 4 * (glo.bs), (glo.bs)), glo.anatName[0], "wcLabel");
	}
	
	void showAV(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 2 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 4 * (glo.bs), (glo.bs)), glo.anatName[1], "wcLabel");
	}
	
	void showLA(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[7], "wcLabel");
	}
	
	void showRA(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[8], "wcLabel");
	}
	
	void showLV(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[9], "wcLabel");
	}
	
	void showRV(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[10], "wcLabel");
	}
	
	void showVSE(Vector2 pos)
	{
		GUI.Label(new Rect(pos.x - 4 * (glo.bs), Screen.height - pos.y - 0.5f * (glo.bs), 8 * (glo.bs), (glo.bs)), glo.anatName[11], "wcLabel");
	}
}
