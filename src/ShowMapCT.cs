/*
 * Colours the CT mesh's vertices from CT cell activation each frame while ctVisF is set, taking
 * six cell indices per vertex from LoadCTSH. Only the activation map is handled. A vertex touching
 * a blocked cell is black; otherwise it is the mean of the six cells' colours, with inactive cells
 * counted as clear.
 */
using UnityEngine;

public class ShowMapCT : MonoBehaviour {
	GameObject lCT;
	Global glo;
	LoadCT lfCT;
	LoadCTSH lfCTSH;

	Mesh mesh;
	Color[] cols;

	int vN;

	int v;
	int h1, h2, h3, h4, h5, h6;
	Color col1, col2, col3, col4, col5, col6;

	void Awake() {
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		lCT = GameObject.Find ("/Fiber/CT");
		lfCT = lCT.GetComponent<LoadCT>();
		lfCTSH = lCT.GetComponent<LoadCTSH>();

		mesh = GetComponent<MeshFilter>().sharedMesh;

		vN = mesh.vertexCount;
		cols = new Color[vN];
	}

	// Update is called once per frame
	void Update () {
		if (glo.go) {

			// Clears every vertex once and resets the flag. If ctVisF is true, the mesh is
			// repainted in the same frame.
			if (glo.hideCTap) {
				for (v = 0; v < vN; v++) {
					cols [v] = Color.clear;
				}

				mesh.colors = cols;
				glo.hideCTap = false;
			}

			if (glo.ctVisF) {

				for (v = 0; v < vN; v++) {

					h1 = lfCTSH.ctP1 [v];
					h2 = lfCTSH.ctP2 [v];
					h3 = lfCTSH.ctP3 [v];
					h4 = lfCTSH.ctP4 [v];
					h5 = lfCTSH.ctP5 [v];
					h6 = lfCTSH.ctP6 [v];

					// With apMapF false, no vertex is written and the previous colours stay.
					if (glo.apMapF) {
						if (lfCT.block [h1] || lfCT.block [h2] || lfCT.block [h3] || lfCT.block [h4] || lfCT.block [h5] || lfCT.block [h6]) {
							// Blocked cells are painted black only when quizF and guiEPp are both
							// off. Otherwise the vertex falls through to the normal colouring.
							if (!glo.quizF && !glo.guiEPp) {
								cols [v] = Color.black;
								continue;
							}
						}

						if (lfCT.apF [h1] || lfCT.apF [h2] || lfCT.apF [h3] || lfCT.apF [h4] || lfCT.apF [h5] || lfCT.apF [h6]) {
							if (lfCT.apF [h1]) {col1 = lfCT.cCol [h1];} else {col1 = Color.clear;}
							if (lfCT.apF [h2]) {col2 = lfCT.cCol [h2];} else {col2 = Color.clear;}
							if (lfCT.apF [h3]) {col3 = lfCT.cCol [h3];} else {col3 = Color.clear;}
							if (lfCT.apF [h4]) {col4 = lfCT.cCol [h4];} else {col4 = Color.clear;}
							if (lfCT.apF [h5]) {col5 = lfCT.cCol [h5];} else {col5 = Color.clear;}
							if (lfCT.apF [h6]) {col6 = lfCT.cCol [h6];} else {col6 = Color.clear;}
							// Dividing by six dims partly active vertices: three active cells of
							// one colour give half that colour's value and alpha.
							cols [v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6f;
						} else {
							cols [v] = Color.clear;
						}
					}
					// isochrone mapping not required

				}
				mesh.colors = cols;
			}

		}
	}
}
