/*
 * Tints a mesh and, during a stroke, moves a clot marker along a path mesh and blackens vertices
 * within a radius of it that grows over strokeDUR. animateClot records the stroke start once the
 * clot has travelled long enough; hideStrokePatch restores the tint once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowSurColCerebL : MonoBehaviour {

	private Global 			glo;
	private Marker 			mark;
	private Mesh 			mesh;
	private Color[] 		cols;
	private Vector3[] 		vert;
	private int 			vN;
	private int 			v;
	private float 			strokePatchDmax = 65.0f;
	private float 			strokePatchD;
	private Vector3			dv;
	private Color 			col = new Color(0.62352943f, 0.57254905f, 0.5254902f, 0.39215687f);

	private Mesh 			clotPathMesh;
	private Vector3[] 		clotPathVert;
	private int 			clotPathNv;
	private int 			clotPathNp;

	void Awake() {

		glo				= GameObject.Find("/Scr").GetComponent<Global>();
		mark 			= GameObject.Find("/Marker").GetComponent<Marker>();
		mesh 			= GetComponent<MeshFilter>().sharedMesh; 
		vN 				= mesh.vertexCount;
		vert 			= mesh.vertices;
		cols   			= new Color[vN];

		clotPathMesh 	= GameObject.Find("/Marker/clot_path").GetComponent<MeshFilter>().sharedMesh; 	
		clotPathVert 	= clotPathMesh.vertices;
		clotPathNv 		= clotPathMesh.vertexCount;
		// Three vertices per path point, so 30 vertices give 10 points and point k sits at vertex
		// 3k.
		clotPathNp 		= Mathf.FloorToInt(clotPathNv / 3.0f);		// path points  (vert has 3x that)
	}

	//==========================

	void Start () {

		for (v=0;v<vN;v++) {
			cols[v] = col;
		}
		mesh.colors = cols;
	}
	
	//==========================

	void Update () {

		if (glo.go) {

			//------------
			if (glo.strokeF && glo.clotSTf) {	// within the simulation time-frame
				animateClot();
			}

			//------------
			if (glo.showStrokePatch && glo.T >= glo.strokeST && glo.T < glo.strokeST + glo.strokeDUR) {
				// The radius grows linearly from 0 to strokePatchDmax over strokeDUR, so halfway
				// through it is 32.5; blackened vertices stay black after the window ends.
				strokePatchD = strokePatchDmax * (glo.T - glo.strokeST)/glo.strokeDUR;
				for (v=0;v<vN;v++) {
					dv = vert[v] - mark.clot.transform.position;
					if (dv.magnitude < strokePatchD) {
						cols[v] = Color.black;
					}
				}
				mesh.colors = cols;
			}

			//---------
			if (glo.hideStrokePatch) {
				for (v=0;v<vN;v++) {
					cols[v] = col;
				}
				mesh.colors = cols;
				glo.hideStrokePatch = false;
			}
		}
	}

	//==============================

	void animateClot() {

		int 	i;
		int 	k;
		int 	delay = 150; 							// starting to show stroke patch

		// One path point per 10 time units: T - clotST = 25 gives k = 2 and vertex 6; past the
		// last point the clot stays there and clotSTf stops the animation.
		k = Mathf.FloorToInt(0.1f * (glo.T - glo.clotST));

		if (k < 0) {
			i=0;
		}
		else if (k>=0 && k < clotPathNp) {
			i = 3*k;
		}
		else {
			i = 3*(clotPathNp-1);
			glo.clotSTf = false;
		}
		mark.clot.transform.position = clotPathVert[i];

		// k must exceed 150, which means T - clotST of at least 1510, and strokeSTf makes this
		// fire only once.
		if (k > delay && !glo.strokeSTf) {
			glo.strokeST 			= glo.T;
			glo.showStrokePatch 	= true;
			glo.strokeSTf 			= true;
		}
	}
}
