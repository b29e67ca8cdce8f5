/*
 * Colors the vertices of this object's shared mesh from LoadV node data, reading six node indices
 * per vertex from the vb arrays of LoadVSH. Awake caches the components and a color buffer sized
 * to the mesh. While Global.go holds, each LateUpdate serves a one-shot hideVbap clear, then
 * rebuilds the buffer if vVisF or else ctVisF is set and writes it back. A vertex goes black when
 * any of its nodes is flagged in aba, or in abe with showABL on; otherwise it averages its nodes'
 * map colors.
 */
using UnityEngine;

public class ShowMapVb : MonoBehaviour {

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
	/// Colors of the six nodes for the vertex being built; a node lacking a color contributes
	/// Color.clear so the divisor stays six.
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
		// Writing to sharedMesh changes the mesh asset, so every object sharing it shows these
		// colors.
		mesh 	= GetComponent<MeshFilter>().sharedMesh;
		vN 		= mesh.vertexCount;

		// Sized to the vertex count; the vb arrays of LoadVSH are read with the same index and
		// must cover vN vertices.
		cols   	= new Color[vN];
	}

	//====================================

	void LateUpdate () {

		if (glo.go) {
			//------------------------------
			if (glo.hideVbap) {

				//hide virtual brain  AS   visit
				for (v=0;v<vN;v++) {
					cols[v] = Color.clear;
				}
				mesh.colors = cols;
				// Clearing the flag makes this run once per request; when vVisF is also on, the
				// rebuild below replaces the cleared colors in the same frame.
				glo.hideVbap = false;
			}
			//------------------------------
			if (glo.vVisF)   {

				//virtual AS (brain) visit
				for (v=0;v<vN;v++) {
					// These arrays map vertex v to the six LoadV node indices blended into its
					// color.
					h1 = lfVSH.vbP1[v];
					h2 = lfVSH.vbP2[v];
					h3 = lfVSH.vbP3[v];
					h4 = lfVSH.vbP4[v];
					h5 = lfVSH.vbP5[v];
					h6 = lfVSH.vbP6[v];

					// With no map flag set, the vertex keeps its earlier color and the unchanged
					// buffer is still assigned.
					if (glo.apMapF) {
						// apmap
						if (glo.showABL) {
							// abe is checked only under showABL and wins over all other rules;
							// continue skips the remaining tests for this vertex.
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

							// A vertex with no apF node at all is cleared rather than blended.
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

								// The mean over all six slots fades partial coverage: two opaque
								// blue nodes (0,0,1,1) and four unflagged give about
								// (0,0,0.33,0.33).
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

							// There is no any-node check here; six uncolored nodes average to
							// clear anyway.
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
				// Assigning the buffer is what updates the mesh, so this happens every frame while
				// vVisF is on.
				mesh.colors = cols;
			}

			else if (glo.ctVisF) {
				
				//virtual AS (brain) visit
				for (v=0;v<vN;v++) {
					// Only reached while vVisF is off; under ctVisF just the apMapF case colors
					// vertices.
					h1 = lfVSH.vbP1[v];
					h2 = lfVSH.vbP2[v];
					h3 = lfVSH.vbP3[v];
					h4 = lfVSH.vbP4[v];
					h5 = lfVSH.vbP5[v];
					h6 = lfVSH.vbP6[v];

					if (glo.apMapF) {

						// All six nodes must each belong to RPa, LAPa or LPPa; a single node
						// outside all three clears the vertex.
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
