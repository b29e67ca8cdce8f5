using UnityEngine;

public class PlaceLeads : MonoBehaviour
{
	GameObject cam;
	GameObject torso; GameObject torsoDogVET;
	Global glo; Init ini; Marker mark; LoadECGL lECGL; TutoGuiActions tutoA;

	Mesh mesh;
	Vector3[] vertices;
	
	void Awake()
	{	
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		ini = GameObject.Find("/Scr").GetComponent<Init>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		lECGL = GameObject.Find("/ECG").GetComponent<LoadECGL>();

		torso = GameObject.Find("/Anatomy/S_Torso_Head");
		torsoDogVET = GameObject.Find("/Anatomy_VET/Dog/Dog_Torso");
		tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
	}
	
    void LateUpdate()
    {
		if (glo.go)
		{
			if (glo.setLeadsF)
			{
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
				{
					// Dog products (4, 8, 9) use the dog torso mesh; all others use the human
					// torso. The vertex copy is taken once per setLeadsF request, so a changed
					// mesh is not seen until the flag is set again.
					mesh = torsoDogVET.GetComponent<MeshFilter>().mesh;
				}
				else
				{
					mesh = torso.GetComponent<MeshFilter>().mesh;
				}

				vertices = mesh.vertices;
				glo.setLeadsF = false;
			}
			
			
			// Tuto
			if (glo.tutoLevelId == 1)
			{
				// Single-ECG tuto, page 2
				if (glo.tutoPageId == 21 || glo.tutoPageId == 27) 
				{
					// checkLeadPos only updates leadsDeviceOKF; both flags are cleared together
					// once the page has advanced, which stops the action from firing on later
					// frames.
					if (glo.leadsDeviceCheckF) // dummy flag to avoid many calls
					{
						checkLeadPos();
					}
				
					if (glo.leadsDeviceOKF)
					{	// Single-ECG tuto, page 3
						glo.tutoSingleECGF = true;
						tutoA.actionTutoSingleECG();
						if (glo.tutoPageId == 21)
						{
							// Page 21 selects the standard ECG set and page 27 the precordial one
							// (ecgSet 6), matching the ecgSet < 6 split in checkLeadPos.
							glo.ecgSet = 1;
							
						}
						else if (glo.tutoPageId == 27)
						{
							glo.ecgSet = 6;
						}
						tutoA.actionSelectSingleECG();
						glo.leadsDeviceOKF = false;
						glo.leadsDeviceCheckF = false;
						
					}
				}
				
			}
			

			
		}
    }
	
	void OnGUI()
	{
		GUI.skin = glo.epiSkin;
		
		if (glo.go && glo.placeLeads && glo.torsoF &&
			!glo.paPESu && !glo.ablateDefON && !glo.ischF &&
			glo.productTag != 10 && glo.productTag != 15 )
		{ 
			// Only the left mouse button picks, drags or drops markers; the conditions above
			// disable placement during other modes and for products 10 and 15.
			if (Event.current.button == 0)
			{
				// mouse down
				if ( Event.current . type == EventType . MouseDown )
				{
					pickLead();
				}

				// mouse drag
				if ( Event.current . type == EventType . MouseDrag )
				{
					dragLead();
				}
				
				// mouse up, drop lead
				if (Event.current.type == EventType.MouseUp )
				{
					dropLead();
				}
				
			}
		}
	}
	
    // get nearest point's (of vertices) index to mouse position during drag
    int nearestMeshPoint()
    {
        int i; int index = 0;
		Vector3 vec;
        Vector2 mousePos;
        float distance = Mathf.Infinity;

        // for comparing mouse position to the vertices
        mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		for (i = 0; i < vertices.Length; i++)
		{	// convert vertice's position to screen space
			vec = cam.GetComponent<Camera>().WorldToScreenPoint(vertices[i]);

			// calculate distance (2d) from obj (screen position) to mouse position
			float dist = (new Vector2(vec.x, vec.y) - mousePos).sqrMagnitude;

            // calc distance of obj to mouse position and compare to current distance
			float d = dist + vec.z;
			if (d < distance)
			{
                distance = d; index = i;
            }
		}

		return index;
    }
	
    // get nearest lead (marking point) index to mouse position during pick
	int nearestLead()
	{
        int i, j, k;
		int index = 0;
		Vector3 vec;
		Vector2 mousePos;
        float distance = Mathf.Infinity;
		float maxDist = 100f;
		float dist;
		int result = -1; // if none is picked >> false

		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
		{
			k = 11; j = 21;
		}
		else
		{
			k = 0; j = 10;	
		}		

		// for comparing mouse position to the lead marking points
        mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        for (i = k; i < j; i++)
        {   // first convert marking point's position (in world space) to screen space
            // Only the marker range of the active torso is tested: dog products use ecgL[11..20],
            // the others ecgL[0..9], so markers of the other model can never be picked.
            vec = cam.GetComponent<Camera>().WorldToScreenPoint(lECGL.ecgL[i]);
			
			// calculate distance (2d) from obj (screen position) to mouse position
			dist = (new Vector2(vec.x, vec.y) - mousePos).sqrMagnitude;

            // calc distance of obj to mouse position (z is depth of obj in screen space) and compare to current distance
            if (dist < distance) {
                distance = dist;
                index = i;
				// Depth of the current best candidate; after the loop it holds the depth of the
				// picked marker, which dragLead reuses so the marker slides in a plane parallel to
				// the screen.
				glo.sLeadZ = vec.z; // don't change depth during dragging
            }
        }

		// Squared screen distance, so a marker is only picked when the mouse is within 10 pixels
		// of it; otherwise -1 is returned and nothing is selected.
		if (distance < maxDist)
		{
			result = index;

		}
		

		return result;
	}
	

	void pickLead()
	{
		if (!glo.sLeadF)
		{
			int actLead = nearestLead();
			
			if (actLead > -1) // got one!
			{
				glo.sLead = actLead;
				glo.sLeadF = true;

				glo.pickDragF = true;
				glo.cameraOff = true;
				
				if (glo.sounds)
				{
					mark.snd5.GetComponent<AudioSource>().Play();
				}				
			}
			else
			{
				glo.sLead = -1;
				glo.sLeadF = false;
			}
		}
	}
	
	
	void dragLead()
	{
		if (glo.sLeadF && glo.sLead > -1)
		{
			// getting new marker position (in screen space)
			lECGL.ecgL[glo.sLead] = cam.GetComponent<Camera>().ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, glo.sLeadZ));
				
			fitLeads();
		}
	}
	
	void dropLead()
	{
		if (glo.sLeadF)
		{
			// nearestMeshPoint never returns -1 (index starts at 0), so with a non-empty vertex
			// array this branch always runs and snaps the marker to a vertex.
			int mPointIndex = nearestMeshPoint();
			if (mPointIndex > -1)
			{
				// finally fix new marker position
				lECGL.ecgL[glo.sLead] = vertices[mPointIndex];
				
				glo.pickDragF = false;
				glo.cameraOff = false;
				
				if (glo.sounds)
				{
					mark.snd5.GetComponent<AudioSource>().Play();
				}
			}
			
			// Refitting and recomputing distances happen after the snap so the displays reflect
			// the final surface position, not the last drag point.
			fitLeads();
			
			ini.calcLeadDistances();

			glo.sLeadF = false;
		}
		
	}
	
	void fitLeads()
	{
		// CNT is refit first because the lead vectors set below are built from it.
		lECGL.setCNT(); // first refit CNT
	
		// Refit every vector
		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
		{
			// In the dog set, markers 11..13 feed the standard leads; in the other set markers
			// 0..2 do. Moving any other marker only changes precordial vectors, so the standard
			// set is skipped.
			if (glo.sLead < 14)
			{
				lECGL.setStandardLeadVectors();
			}
			lECGL.setPrecordialLeadVectors();
		}
		else
		{		
			if (glo.sLead < 3)
			{
				lECGL.setStandardLeadVectors();
			}
			lECGL.setPrecordialLeadVectors();
		}
					
		//finally refit lead markers
		lECGL.setLeadMarkers();
		
		glo.updateLeads = true; // this will fit leads in DrawLeads
		
		if (glo.ehvpF)
		{
			glo.updateEHVP = true;
		}		
	}
	
	void checkLeadPos()
	{
		// Threshold on squared distance to the reference spot, i.e. about 173 units. Standard sets
		// check the first four markers of the active range, precordial sets the last six.
		float dCk = 30000; // dist square check
		
		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
		{
			float l1 = (lECGL.ecgL[11] - lECGL.ecgLref[11]).sqrMagnitude;
			float l2 = (lECGL.ecgL[12] - lECGL.ecgLref[12]).sqrMagnitude;
			float l3 = (lECGL.ecgL[13] - lECGL.ecgLref[13]).sqrMagnitude;
			float l4 = (lECGL.ecgL[14] - lECGL.ecgLref[14]).sqrMagnitude;
			float l5 = (lECGL.ecgL[15] - lECGL.ecgLref[15]).sqrMagnitude;
			float l6 = (lECGL.ecgL[16] - lECGL.ecgLref[16]).sqrMagnitude;
			float l7 = (lECGL.ecgL[17] - lECGL.ecgLref[17]).sqrMagnitude;
			float l8 = (lECGL.ecgL[18] - lECGL.ecgLref[18]).sqrMagnitude;
			float l9 = (lECGL.ecgL[19] - lECGL.ecgLref[19]).sqrMagnitude;
			float l10 = (lECGL.ecgL[20] - lECGL.ecgLref[20]).sqrMagnitude;
			
			if (glo.ecgSet < 6) // standard ECG
			{
				if (l1 < dCk && l2 < dCk && l3 < dCk && l4 < dCk)
				{
					glo.leadsDeviceOKF = true;
				}
				else { glo.leadsDeviceOKF = false; }
			}
			else // precordial's
			{			
				if (l5 < dCk && l6 < dCk && l7 < dCk && l8 < dCk && l9 < dCk && l10 < dCk)
				{
					glo.leadsDeviceOKF = true;
				}
				else { glo.leadsDeviceOKF = false; }
			}
		}
		else
		{
			float l1 = (lECGL.ecgL[0] - lECGL.ecgLref[0]).sqrMagnitude;
			float l2 = (lECGL.ecgL[1] - lECGL.ecgLref[1]).sqrMagnitude;
			float l3 = (lECGL.ecgL[2] - lECGL.ecgLref[2]).sqrMagnitude;
			float l4 = (lECGL.ecgL[3] - lECGL.ecgLref[3]).sqrMagnitude;
			float l5 = (lECGL.ecgL[4] - lECGL.ecgLref[4]).sqrMagnitude;
			float l6 = (lECGL.ecgL[5] - lECGL.ecgLref[5]).sqrMagnitude;
			float l7 = (lECGL.ecgL[6] - lECGL.ecgLref[6]).sqrMagnitude;
			float l8 = (lECGL.ecgL[7] - lECGL.ecgLref[7]).sqrMagnitude;
			float l9 = (lECGL.ecgL[8] - lECGL.ecgLref[8]).sqrMagnitude;
			float l10 = (lECGL.ecgL[9] - lECGL.ecgLref[9]).sqrMagnitude;
			
			if (glo.ecgSet < 6) // standard ECG
			{
				if (l1 < dCk && l2 < dCk && l3 < dCk && l4 < dCk)
				{
					glo.leadsDeviceOKF = true;
				}
				else { glo.leadsDeviceOKF = false; }
			}
			else // precordial's
			{			
				if (l5 < dCk && l6 < dCk && l7 < dCk && l8 < dCk && l9 < dCk && l10 < dCk)
				{
					glo.leadsDeviceOKF = true;
				}
				else { glo.leadsDeviceOKF = false; }
			}
		}
		
	}
	
}
