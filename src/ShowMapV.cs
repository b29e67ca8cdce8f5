/*
 * Colors the vertices of this object's shared mesh each frame from LoadV node data, using six node
 * indices per vertex that LoadVSH supplies. Awake caches the components and a color buffer with
 * one entry per vertex. While Global.go holds, LateUpdate first serves a one-shot clear request,
 * then rebuilds the buffer in the vVisF or ctVisF mode and writes it back. A vertex turns black if
 * any of its nodes is flagged in aba, or in abe while showABL is on; otherwise it averages its
 * nodes' map colors.
 */
using UnityEngine;

public class ShowMapV : MonoBehaviour {

	private GameObject	lV;
	private Global 		glo;
	private LoadV 		lfV;
	private LoadVSH 	lfVSH;
	private Mesh 		mesh;
	private Color[] 	cols;
	private int 		vN;
	private int 		v;
	private int 		h1;
	private int 		h2;
	private int 		h3;
	private int 		h4;
	private int 		h5;
	private int 		h6;
	/// <summary>
	/// Per-node colors for the current vertex; a node without a color is set to Color.clear, so all
	/// six still enter the average.
	/// </summary>
	private Color 		col1;
	private Color 		col2;
	private Color 		col3;
	private Color 		col4;
	private Color 		col5;
	private Color 		col6;

	//====================================

	void Awake() {
		glo  	= GameObject.Find("/Scr").GetComponent<Global>();
		lV 		= GameObject.Find("/Fiber/V");
		lfV     = lV.GetComponent<LoadV>();
		lfVSH   = lV.GetComponent<LoadVSH>();
		// sharedMesh is the mesh asset itself, so colors written to it appear on every object that
		// uses this mesh.
		mesh 	= GetComponent<MeshFilter>().sharedMesh;
		vN 		= mesh.vertexCount;

		// One color per mesh vertex; the LoadVSH arrays are indexed by the same vertex number, so
		// they need at least vN entries.
		cols   	= new Color[vN];
	}

	//====================================

	void LateUpdate () {

		if (glo.go) {
			//------------------------------

			if (glo.hideVap) {

				//hide virtual AS   visit
				for (v=0;v<vN;v++) {
					cols[v] = Color.clear;
				}
				mesh.colors = cols;
				// Resetting the flag makes the clear a one-shot request; if vVisF is also set, the
				// loop below repaints the buffer in this same frame.
				glo.hideVap = false;
			}
			//------------------------------
			if (glo.vVisF)   {

				//virtual AS (vessel) visit
				for (v=0;v<vN;v++) {
					// For vertex v, these six arrays give the indices of the LoadV nodes whose
					// flags and colors decide its color.
					h1 = lfVSH.vP1[v];
					h2 = lfVSH.vP2[v];
					h3 = lfVSH.vP3[v];
					h4 = lfVSH.vP4[v];
					h5 = lfVSH.vP5[v];
					h6 = lfVSH.vP6[v];

					// If none of the three map flags is set, cols[v] keeps its value from an
					// earlier frame and is written back unchanged.
					if (glo.apMapF) {
						// apmap
						if (glo.showABL) {
							// With showABL on, a node flagged in abe forces black and skips the
							// rest of this vertex, so abe outranks every other rule.
							if (lfV.abe[h1] || lfV.abe[h2] || lfV.abe[h3] || 
								lfV.abe[h4] || lfV.abe[h5] || lfV.abe[h6]) {

								cols[v] = Color.black;
								continue;
							}
						}

						if (lfV.aba[h1] || lfV.aba[h2] || lfV.aba[h3] || 
							lfV.aba[h4] || lfV.aba[h5] || lfV.aba[h6]) {

							cols[v] = Color.black;
						}
						else {

							// Only vertices with at least one apF node are blended; with none the
							// vertex is cleared.
							if (lfV.apF[h1] || lfV.apF[h2] || lfV.apF[h3] || lfV.apF[h4] || lfV.apF[h5] || lfV.apF[h6]) {

								if (lfV.apF[h1]) {
									col1 = lfV.cApCol[h1];
								}
								else {
									col1 = Color.clear;
								}

								if (lfV.apF[h2]) {
									col2 = lfV.cApCol[h2];
								}
								else {
									col2 = Color.clear;
								}

								if (lfV.apF[h3]) {
									col3 = lfV.cApCol[h3];
								}
								else {
									col3 = Color.clear;
								}

								if (lfV.apF[h4]) {
									col4 = lfV.cApCol[h4];
								}
								else {
									col4 = Color.clear;
								}

								if (lfV.apF[h5]) {
									col5 = lfV.cApCol[h5];
								}
								else {
									col5 = Color.clear;
								}

								if (lfV.apF[h6]) {
									col6 = lfV.cApCol[h6];
								}
								else {
									col6 = Color.clear;
								}

								// Dividing by six with clear for unflagged nodes makes sparse
								// coverage darker and more transparent: three opaque red nodes
								// (1,0,0,1) and three unflagged ones give (0.5,0,0,0.5).
								cols[v] = (col1 + col2 + col3 + col4 + col5 + col6)/6.0f;
							}
							else {
								cols[v] = Color.clear;
							}
						}
					}
					else if (glo.vIsoMapF) {
						// isomap
						if (glo.showABL) {
							if (lfV.abe[h1] || lfV.abe[h2] || lfV.abe[h3] || 
								lfV.abe[h4] || lfV.abe[h5] || lfV.abe[h6]) {

								cols[v] = Color.black;
								continue;
							}
						}

						if (lfV.aba[h1] || lfV.aba[h2] || lfV.aba[h3] || 
							lfV.aba[h4] || lfV.aba[h5] || lfV.aba[h6]) {

							cols[v] = Color.black;
						}
						else {

							// No any-node test comes first here; a vertex whose six nodes all lack
							// an iso color still ends up clear, as the mean of six clears.
							if (lfV.cIsoColF[h1]) {
								col1 = lfV.cIsoCol[h1];
							}
							else {
								col1 = Color.clear;
							}

							if (lfV.cIsoColF[h2]) {
								col2 = lfV.cIsoCol[h2];
							}
							else {
								col2 = Color.clear;
							}

							if (lfV.cIsoColF[h3]) {
								col3 = lfV.cIsoCol[h3];
							}
							else {
								col3 = Color.clear;
							}

							if (lfV.cIsoColF[h4]) {
								col4 =lfV.cIsoCol[h4];
							}
							else {
								col4 = Color.clear;
							}

							if (lfV.cIsoColF[h5]) {
								col5 = lfV.cIsoCol[h5];
							}
							else {
								col5 = Color.clear;
							}

							if (lfV.cIsoColF[h6]) {
								col6 = lfV.cIsoCol[h6];
							}
							else {
								col6 = Color.clear;
							}

							cols[v] = (col1 + col2 + col3 + col4 + col5 + col6)/6.0f;
						}
					}
					else if (glo.vVoltMapF) {
						// voltmap
						if (glo.showABL) {
							if (lfV.abe[h1] || lfV.abe[h2] || lfV.abe[h3] || 
								lfV.abe[h4] || lfV.abe[h5] || lfV.abe[h6]) {

								cols[v] = Color.black;
								continue;
							}
						}

						if (lfV.aba[h1] || lfV.aba[h2] || lfV.aba[h3] || 
							lfV.aba[h4] || lfV.aba[h5] || lfV.aba[h6]) {

							cols[v] = Color.black;
						}
						else {

							if (lfV.cVoltColF[h1]) {
								col1 = lfV.cVoltCol[h1];
							}
							else {
								col1 = Color.clear;
							}

							if (lfV.cVoltColF[h2]) {
								col2 = lfV.cVoltCol[h2];
							}
							else {
								col2 = Color.clear;
							}

							if (lfV.cVoltColF[h3]) {
								col3 = lfV.cVoltCol[h3];
							}
							else {
								col3 = Color.clear;
							}

							if (lfV.cVoltColF[h4]) {
								col4 =lfV.cVoltCol[h4];
							}
							else {
								col4 = Color.clear;
							}

							if (lfV.cVoltColF[h5]) {
								col5 = lfV.cVoltCol[h5];
							}
							else {
								col5 = Color.clear;
							}

							if (lfV.cVoltColF[h6]) {
								col6 = lfV.cVoltCol[h6];
							}
							else {
								col6 = Color.clear;
							}

							cols[v] = (col1 + col2 + col3 + col4 + col5 + col6)/6.0f;
						}
					}
				}
				// The buffer must be assigned back for the mesh to show it, so this runs every
				// frame while vVisF holds.
				mesh.colors = cols;
			}

			else if (glo.ctVisF) {
				
				//virtual AS (vessel) visit
				for (v=0;v<vN;v++) {
					// Reached only while vVisF is false; this mode reads the same six node indices
					// but colors vertices only under apMapF.
					h1 = lfVSH.vP1[v];
					h2 = lfVSH.vP2[v];
					h3 = lfVSH.vP3[v];
					h4 = lfVSH.vP4[v];
					h5 = lfVSH.vP5[v];
					h6 = lfVSH.vP6[v];

					//apmap
					if (glo.apMapF) {
						// A vertex is drawn only if each of its six nodes is in at least one of
						// RPa, LAPa or LPPa; otherwise it is cleared below.
						if ((lfV.RPa[h1] || lfV.LAPa[h1] || lfV.LPPa[h1])    &&     
							(lfV.RPa[h2] || lfV.LAPa[h2] || lfV.LPPa[h2])    &&     
							(lfV.RPa[h3] || lfV.LAPa[h3] || lfV.LPPa[h3])    &&     
							(lfV.RPa[h4] || lfV.LAPa[h4] || lfV.LPPa[h4])    &&     
							(lfV.RPa[h5] || lfV.LAPa[h5] || lfV.LPPa[h5])    &&
							(lfV.RPa[h6] || lfV.LAPa[h6] || lfV.LPPa[h6])) {
							
							if (glo.showABL) {
								if (lfV.abe[h1] || lfV.abe[h2] || lfV.abe[h3] || 
									lfV.abe[h4] || lfV.abe[h5] || lfV.abe[h6]) {

									cols[v] = Color.black;
									continue;
								}
							}

							if (lfV.aba[h1] || lfV.aba[h2] || lfV.aba[h3] || 
								lfV.aba[h4] || lfV.aba[h5] || lfV.aba[h6]) {

								cols[v] = Color.black;
								continue;
							}

							if (lfV.apF[h1] || lfV.apF[h2] || lfV.apF[h3] || lfV.apF[h4] || lfV.apF[h5] || lfV.apF[h6]) {

								if (lfV.apF[h1]) {
									col1 = lfV.cApCol[h1];
								}
								else {
									col1 = Color.clear;
								}

								if (lfV.apF[h2]) {
									col2 = lfV.cApCol[h2];
								}
								else {
									col2 = Color.clear;
								}

								if (lfV.apF[h3]) {
									col3 = lfV.cApCol[h3];
								}
								else {
									col3 = Color.clear;
								}

								if (lfV.apF[h4]) {
									col4 = lfV.cApCol[h4];
								}
								else {
									col4 = Color.clear;
								}

								if (lfV.apF[h5]) {
									col5 = lfV.cApCol[h5];
								}
								else {
									col5 = Color.clear;
								}

								if (lfV.apF[h6]) {
									col6 = lfV.cApCol[h6];
								}
								else {
									col6 = Color.clear;
								}

								cols[v] = (col1 + col2 + col3 + col4 + col5 + col6)/6.0f;
							}
							else {
								cols[v] = Color.clear;
							}
						}
						else {
							cols[v] = Color.clear;
						}
					}
				}
				mesh.colors = cols;
			}
		}
	}
}
