/*
 * Colours the mesh's vertices once at start: indices 523–534 and 541 onward black, all others
 * white, written back to the shared mesh.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColPMwire1_apex : MonoBehaviour {
	private Mesh mesh;
	private Color[] cols;
	private int vN;
	private int v;
	
	// Use this for initialization
	void Start () {
		mesh = GetComponent<MeshFilter>().sharedMesh;
		vN = mesh.vertexCount;
		cols = new Color[vN];
		
		v = 0;
		while (v < vN) {
			if (v > 522 && v < 535) {
				cols[v] = Color.black;
			}else if (v > 540 && v < vN) {
				cols[v] = Color.black;
			}else{
				cols[v] = Color.white;
			}
			v ++;
		}
	
		mesh.colors = cols;
	}
}
