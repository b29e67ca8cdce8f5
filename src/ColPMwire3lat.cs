/*
 * Colours the mesh's vertices once at start, setting indices 409–420, 463–480, 547–564 and 769
 * onward black and every other index white.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColPMwire3lat : MonoBehaviour {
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
		
		// Both bounds are exclusive, so v > 408 && v < 421 covers 409 through 420.
		while (v < vN) {
			if (v > 408 && v < 421) {
				cols[v] = Color.black;
			}else if (v > 462 && v < 481) {
				cols[v] = Color.black;
			}else if (v > 546 && v < 565) {
				cols[v] = Color.black;
			}else if (v > 768 && v < vN) {
				cols[v] = Color.black;
			}else{
				cols[v] = Color.white;
			}
			v ++;
		}
	
		mesh.colors = cols;
	}
}
