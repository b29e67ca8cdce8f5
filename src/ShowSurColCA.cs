/*
 * Paints this mesh red on one-shot requests from Global: an ischemia coloring that darkens
 * LoadCA-flagged points by the stenosis level, or plain default red; each request runs once and
 * resets its flag.
 */
using UnityEngine;

public class ShowSurColCA : MonoBehaviour {
	
	private Global 		glo;
	private LoadCA 		lCA;
	private Mesh 		mesh;
	private Color[] 	cols;
	private int 		vN;
	private int 		v;
	private int 		h;
	private float 		grey;
	
	//===============================

	void Awake() {
		glo  	= GameObject.Find("/Scr").GetComponent<Global>();
		lCA  	= GameObject.Find("/Fiber/V").GetComponent<LoadCA>();
		mesh 	= GetComponent<MeshFilter>().sharedMesh;
		vN 		= mesh.vertexCount;

		cols	= new Color[vN];
	}
	
	//===============================

	void LateUpdate () {
		
		if (glo.go) {
			//------------------------------

			if (glo.setIschemiaCACol) {			
				setIschemiaCACol();
				glo.setIschemiaCACol = false; 	// once
			}
			//------------------------------

			if (glo.setDefaultCACol) {			
				setDefaultCACol();
				glo.setDefaultCACol = false; 	// once
			}
		}
	}
	//===============================

	void setIschemiaCACol() {
		// A stenosis of 0.25 gives grey 0.75, so flagged points get red 0.645 instead of 0.86.
		grey = 1.0f - glo.ischStenosis;
		// Only the first nSPnt entries are written; caSPnt maps each to the LoadCA point whose
		// flag picks its color.
		for (v=0;v<lCA.nSPnt;v++) {
			h = lCA.caSPnt[v];
			if (lCA.caPntF[h]) {
				cols[v] = new Color(0.86f*grey, 0.0f, 0.0f);
			}
			else {
				cols[v] = new Color(0.86f, 0.0f, 0.0f);
			}
		}
		mesh.colors = cols;
	}

	//===============================
	
	void setDefaultCACol() {
		for (v=0;v<lCA.nSPnt;v++) {
			cols[v] = new Color(0.86f, 0.0f, 0.0f);
		}
		mesh.colors = cols;
	}
}
