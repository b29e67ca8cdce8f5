/*
 * Colours the mesh's vertices once at start: indices 595–606 and 613 onward black, all others
 * white, written back to the shared mesh.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColPMwire2 : MonoBehaviour {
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
			if (v > 594 && v < 607) {
				cols[v] = Color.black;
			}else if (v > 612 && v < vN) {
				cols[v] = Color.black;
			}else{
				cols[v] = Color.white;
			}
			v ++;
		}
	
		mesh.colors = cols;
	}
}
