/*
 * Colours a second atrial mesh in the same way, but each vertex's six cell indices come from
 * LoadASH's csbP1..csbP6 arrays. A vertex is black when a neighbouring cell is flagged in aba, or
 * in abe under showABL. Otherwise it is the average of the six cells' colours from the activation,
 * iso or voltage map, with uncoloured cells treated as clear. The hideCSbap request blanks the
 * whole mesh once.
 */
using UnityEngine;

public class ShowMapCSb : MonoBehaviour {
	GameObject lA;
	Global glo;
	LoadA lfA;
	LoadASH lfASH;

	Mesh mesh;
	Color[] cols;

	int vN;

	int v;
	int h1, h2, h3, h4, h5, h6;
	Color col1, col2, col3, col4, col5, col6;

	void Awake() {
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		lA = GameObject.Find ("/Fiber/A");
		lfA = lA.GetComponent<LoadA>();
		lfASH = lA.GetComponent<LoadASH>();

		// Writing to the shared mesh changes the colours for every renderer that uses this mesh
		// asset.
		mesh = GetComponent<MeshFilter>().sharedMesh;

		vN = mesh.vertexCount;
		// The colour buffer has vN entries and is reused every frame, so each csbP array needs at
		// least vN entries too.
		cols = new Color[vN];
	}

	// Update is called once per frame
	void Update () { 

		if (glo.go) {

			// Because the visible branch follows, the blanking lasts only while aVisF is false.
			if (glo.hideCSbap) {
				for (v = 0; v < vN; v++) {
					cols [v] = Color.clear;
				}

				mesh.colors = cols;
				glo.hideCSbap = false;
			}

			if (glo.aVisF) {

				for (v = 0; v < vN; v++) {

					h1 = lfASH.csbP1 [v];
					h2 = lfASH.csbP2 [v];
					h3 = lfASH.csbP3 [v];
					h4 = lfASH.csbP4 [v];
					h5 = lfASH.csbP5 [v];
					h6 = lfASH.csbP6 [v];

					// The modes are tried in order and the first true one wins. With no mode set,
					// the vertices are left unchanged.
					if (glo.apMapF) {

						if (glo.showABL) {
							// An abe cell marks the vertex black only when showABL is on, and
							// continue then bypasses every later test.
							if (lfA.abe [h1] || lfA.abe [h2] || lfA.abe [h3] || lfA.abe [h4] || lfA.abe [h5] || lfA.abe [h6]) {
								cols [v] = Color.black;
								continue;
							}
						}

						if (lfA.aba [h1] || lfA.aba [h2] || lfA.aba [h3] || lfA.aba [h4] || lfA.aba [h5] || lfA.aba [h6]) {
							cols [v] = Color.black;
						} else if (lfA.apF [h1] || lfA.apF [h2] || lfA.apF [h3] || lfA.apF [h4] || lfA.apF [h5] || lfA.apF [h6]) {
							if (lfA.apF [h1]) {col1 = lfA.cApCol [h1];} else {col1 = Color.clear;}
							if (lfA.apF [h2]) {col2 = lfA.cApCol [h2];} else {col2 = Color.clear;}
							if (lfA.apF [h3]) {col3 = lfA.cApCol [h3];} else {col3 = Color.clear;}
							if (lfA.apF [h4]) {col4 = lfA.cApCol [h4];} else {col4 = Color.clear;}
							if (lfA.apF [h5]) {col5 = lfA.cApCol [h5];} else {col5 = Color.clear;}
							if (lfA.apF [h6]) {col6 = lfA.cApCol [h6];} else {col6 = Color.clear;}
							// The sum is divided by six whatever the number of active cells. With
							// one active cell coloured (0,1,0,1), the vertex gets (0, 0.17, 0,
							// 0.17).
							cols [v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6f;
						} else {
							cols [v] = Color.clear;
						}
					} else if (glo.aIsoMapF) {

						if (glo.showABL) {
							if (lfA.abe [h1] || lfA.abe [h2] || lfA.abe [h3] || lfA.abe [h4] || lfA.abe [h5] || lfA.abe [h6]) {
								cols [v] = Color.black;
								continue;
							}
						}
						if (lfA.aba [h1] || lfA.aba [h2] || lfA.aba [h3] || lfA.aba [h4] || lfA.aba [h5] || lfA.aba [h6]) {
							cols [v] = Color.black;
						} else {
							// Missing iso colours count as clear, so a vertex with no coloured
							// cells averages to clear.
							if (lfA.cIsoColF [h1]) {col1 = lfA.cIsoCol [h1];} else {col1 = Color.clear;}
							if (lfA.cIsoColF [h2]) {col2 = lfA.cIsoCol [h2];} else {col2 = Color.clear;}
							if (lfA.cIsoColF [h3]) {col3 = lfA.cIsoCol [h3];} else {col3 = Color.clear;}
							if (lfA.cIsoColF [h4]) {col4 = lfA.cIsoCol [h4];} else {col4 = Color.clear;}
							if (lfA.cIsoColF [h5]) {col5 = lfA.cIsoCol [h5];} else {col5 = Color.clear;}
							if (lfA.cIsoColF [h6]) {col6 = lfA.cIsoCol [h6];} else {col6 = Color.clear;}
							cols [v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6f;
						}
					} else if (glo.aVoltMapF) {

						if (glo.showABL) {
							if (lfA.abe [h1] || lfA.abe [h2] || lfA.abe [h3] || lfA.abe [h4] || lfA.abe [h5] || lfA.abe [h6]) {
								cols [v] = Color.black;
								continue;
							}
						}
						if (lfA.aba [h1] || lfA.aba [h2] || lfA.aba [h3] || lfA.aba [h4] || lfA.aba [h5] || lfA.aba [h6]) {
							cols [v] = Color.black;
						} else {
							if (lfA.cVoltColF [h1]) {col1 = lfA.cVoltCol [h1];} else {col1 = Color.clear;}
							if (lfA.cVoltColF [h2]) {col2 = lfA.cVoltCol [h2];} else {col2 = Color.clear;}
							if (lfA.cVoltColF [h3]) {col3 = lfA.cVoltCol [h3];} else {col3 = Color.clear;}
							if (lfA.cVoltColF [h4]) {col4 = lfA.cVoltCol [h4];} else {col4 = Color.clear;}
							if (lfA.cVoltColF [h5]) {col5 = lfA.cVoltCol [h5];} else {col5 = Color.clear;}
							if (lfA.cVoltColF [h6]) {col6 = lfA.cVoltCol [h6];} else {col6 = Color.clear;}
							cols [v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6f;
						}
					}


				}
				mesh.colors = cols;
			}
		}
	}




}
