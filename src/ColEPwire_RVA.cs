/*
 * Paints the mesh's vertices black or orange by fixed index ranges, then, while glo.animEPwRVA is
 * set, redraws them each frame so they appear in index order over time, clearing the flag once the
 * last is shown.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColEPwire_RVA : MonoBehaviour {

	private Global glo;
	private Mesh mesh;
 	private Color orange = new Color(1f, 0.5f, 0.0f, 1f);
	private Color[] cols;
	private int vN;
	private int v;
	
	// Use this for initialization
	void Start () {
		glo = GameObject.Find("/Scr").GetComponent <Global>();
		mesh = GetComponent<MeshFilter>().sharedMesh;
		vN = mesh.vertexCount;
		cols = new Color[vN];
		
		v = 0;
		while (v < vN) {
			if (((v >= 313 && v <= 324) || (v >= 331 && v <= 409))) {
				cols[v] = Color.black;
			}else{
				cols[v] = orange;
			}
			v ++;
		}
		mesh.colors = cols;
	}

	void LateUpdate () {
		if (glo.animEPwRVA) {
			v = 0;
			while (v < vN) {
				// Vertex v shows once glo.T reaches epWireRVAst plus floor(v*EPWdtRVA); with a
				// step of 0.5, vertex 10 appears at the start plus 5.
				if (glo.T >= glo.epWireRVAst + Mathf.FloorToInt(v*glo.EPWdtRVA)) {
					if (((v >= 313 && v <= 324) || (v >= 331 && v <= 409))) {
						cols[v] = Color.black;
					}else{
						cols[v] = orange;
					}
				}else{
					cols[v] = Color.clear;
				}
				v ++;
			}
			if (glo.T > glo.epWireRVAst + Mathf.FloorToInt(vN*glo.EPWdtRVA)) { glo.animEPwRVA = false; }
			mesh.colors = cols;
		}
	}
}
