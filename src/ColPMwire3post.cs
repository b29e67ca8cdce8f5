/*
 * Colours the mesh's vertices once at start, setting indices 469–480, 571–588, 673–690 and 835
 * onward black and every other index white.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColPMwire3post : MonoBehaviour {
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
		
		// Both bounds are exclusive, so v > 468 && v < 481 covers 469 through 480.
		while (v < vN) {
			if (v > 468 && v < 481) {
				cols[v] = Color.black;
			}else if (v > 570 && v < 589) {
				cols[v] = Color.black;
			}else if (v > 672 && v < 691) {
				cols[v] = Color.black;
			}else if (v > 834 && v < vN) {
				cols[v] = Color.black;
			}else{
				cols[v] = Color.white;
			}
			v ++;
		}
	
		mesh.colors = cols;
	}
}
