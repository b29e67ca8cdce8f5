/*
 * Fills every vertex of this object's shared mesh with one fixed translucent tint in Start; this
 * component does not change it afterwards.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowSurColCerebR : MonoBehaviour {

	private Mesh 		mesh;
	private Color[] 	cols;
	private int 		vN;
	private int 		v;
	private Color 	col = new Color(0.62352943f, 0.57254905f, 0.5254902f, 0.39215687f);

	//==========================

	void Awake() {

		mesh 	= GetComponent<MeshFilter>().sharedMesh; 
		vN 		= mesh.vertexCount;
		cols   	= new Color[vN];
	}

	//==========================

	void Start () {

		for (v=0;v<vN;v++) {
			cols[v] = col;
		}
		mesh.colors = cols;
	}
}
