/*
 * Builds per-vertex nearest-point tables for six surface meshes and, when asked, reads four
 * integer lists from text resources. Awake first gets Global and LoadF from the object named Scr
 * and LoadA from /Fiber/A. If Global.loadDataF is set and loadedASH is still false, it parses four
 * resources into the lvla, rvla, lvra and rvra arrays and then raises loadedASH. Separately, if
 * Global.calcHoodDataF is set, it runs six searches. Each search matches every vertex of one mesh
 * under EP/Sur against the points LoadA exposes as cPos and nC. LA, RA and CS get six ranked
 * neighbour arrays each, and their b variants get eight.
 */
using System.IO.Compression;
 
using UnityEngine;
 
using Vectrosity;
 
using System.Data;
using System.Data.Common;
 

/// <summary>
/// Because of this attribute Unity also calls Awake in Edit Mode, so the resource parsing and the
/// neighbour searches run in the editor as well as in Play Mode.
/// </summary>
[ExecuteInEditMode]
public class LoadASH : MonoBehaviour {

	// LA-hood
	public int[] laP1;
	/// <summary>
	/// laP1 through laP6 are parallel arrays sized to the LA mesh vertex count: entry i of laPn is
	/// the index into lfA.cPos of the n-th closest point to vertex i, filled by LAhood.
	/// </summary>
	public int[] laP2;
	public int[] laP3;
	public int[] laP4;
	public int[] laP5;
	public int[] laP6;
	
	// LAb-hood
	public int[] labP1;
	/// <summary>
	/// The LAb tables go two ranks further, to labP8; the rab and csb groups use the same
	/// eight-rank layout and are filled by RABhood and CSBhood.
	/// </summary>
	public int[] labP2;
	public int[] labP3;
	public int[] labP4;
	public int[] labP5;
	public int[] labP6;
	public int[] labP7;
	public int[] labP8;
		
	// RA-hood
	public int[] raP1;
	public int[] raP2;
	public int[] raP3;
	public int[] raP4;
	public int[] raP5;
	public int[] raP6;
	
	// RAb-hood
	public int[] rabP1;
	public int[] rabP2;
	public int[] rabP3;
	public int[] rabP4;
	public int[] rabP5;
	public int[] rabP6;
	public int[] rabP7;
	public int[] rabP8;

	// CS-hood
	public int[] csP1;
	public int[] csP2;
	public int[] csP3;
	public int[] csP4;
	public int[] csP5;
	public int[] csP6;

	// CSb-hood
	public int[] csbP1;
	public int[] csbP2;
	public int[] csbP3;
	public int[] csbP4;
	public int[] csbP5;
	public int[] csbP6;
	public int[] csbP7;
	public int[] csbP8;

	// LV-axis to LA-hood
	public int lvlaN;
	/// <summary>
	/// Element j is the integer on the (j+2)-th line of its resource, because the first line is
	/// skipped; the other three axis arrays use the same layout.
	/// </summary>
	public int[] lvlaP1;

	// RV-axis to LA-hood
	public int rvlaN;
	public int[] rvlaP1;

	// LV-axis to RA-hood
	public int lvraN;
	public int[] lvraP1;

	// RV-axis to RA-hood
	public int rvraN;
	public int[] rvraP1;
	
	// Ref.
	private Global glo;
	/// <summary>
	/// Supplies noSamples and nextNewLine, which drive every text parse in Awake.
	/// </summary>
	private LoadF loF;
	/// <summary>
	/// Source of the candidate points: all six searches read lfA.nC and lfA.cPos at call time, so
	/// LoadA must already hold them when this Awake runs.
	/// </summary>
	private LoadA lfA;

	void Awake () {
		string ls, rs, lin, rout;

		// Paths are relative to a Resources folder and leave out the file extension, as
		// Resources.Load expects.
		ls = "a/LV_axis_lahood";
		rs = "a/RV_axis_lahood";
		lin = "a/LV_axis_rahood";
		rout = "a/RV_axis_rahood";

		// GameObject.Find returns null when nothing matches, so a missing Scr or /Fiber/A makes
		// the chained GetComponent throw and Awake stops before loading anything; the leading
		// slash limits that second lookup to a root object named Fiber.
		glo = GameObject.Find ("Scr").GetComponent <Global>() as Global;
		loF = GameObject.Find ("Scr").GetComponent <LoadF>() as LoadF;
		lfA = GameObject.Find ("/Fiber/A").GetComponent <LoadA>() as LoadA;

		// loadedASH on the shared Global stops the four files from being parsed again once a load
		// has finished; with the flag already set, the four axis arrays keep whatever they
		// currently hold.
		if (glo.loadDataF && !glo.loadedASH) {
			// LV-axis to LA-hood
			lvlaN = loF.noSamples (ls);
			lvlaP1 = new int[lvlaN];
			// If the resource is missing, Resources.Load returns null, the as cast stays null, and
			// reading bytes throws.
			byte[] lb = (UnityEngine.Resources.Load (ls) as TextAsset).bytes;
			int lj;
			int llen = 0;
			// The first span nextNewLine reports is only added to the offset, never parsed, so the
			// loop starts on the second line.
			int tlen = loF.nextNewLine (lb, llen);
			llen += tlen;
			for (lj = 0; lj < lvlaN; lj++) {
				// Each value is the tlen bytes starting at llen; if that span carries the line
				// ending, int.Parse still accepts it because its default style allows trailing
				// white space, so "42\n" gives 42, while non-numeric text throws FormatException
				// and leaves loadedASH false.
				tlen = loF.nextNewLine (lb, llen);
				lvlaP1[lj] = int.Parse (System.Text.Encoding.ASCII.GetString (lb, llen, tlen));
				llen += tlen;
			}
		
			// RV-axis to LA-hood
			rvlaN = loF.noSamples (rs);
			rvlaP1 = new int[rvlaN];
			lb = (UnityEngine.Resources.Load (rs) as TextAsset).bytes;
			// The offset restarts at zero for each new byte array, while lj, lb and tlen are
			// reused across the four blocks.
			llen = 0;
			tlen = loF.nextNewLine (lb, llen);
			llen += tlen;
			for (lj = 0; lj < rvlaN; lj++) {
				tlen = loF.nextNewLine (lb, llen);
				rvlaP1[lj] = int.Parse (System.Text.Encoding.ASCII.GetString (lb, llen, tlen));
				llen += tlen;
			}
		
			// LV-axis to RA-hood
			lvraN = loF.noSamples (lin);
			lvraP1 = new int[lvraN];
			lb = (UnityEngine.Resources.Load (lin) as TextAsset).bytes;
			llen = 0;
			tlen = loF.nextNewLine (lb, llen);
			llen += tlen;
			for (lj = 0; lj < lvraN; lj++) {
				tlen = loF.nextNewLine (lb, llen);
				lvraP1[lj] = int.Parse (System.Text.Encoding.ASCII.GetString (lb, llen, tlen));
				llen += tlen;
			}
		
			// RV-axis to RA-hood
			rvraN = loF.noSamples (rout);
			rvraP1 = new int[rvraN];
			lb = (UnityEngine.Resources.Load (rout) as TextAsset).bytes;
			llen = 0;
			tlen = loF.nextNewLine (lb, llen);
			llen += tlen;
			for (lj = 0; lj < rvraN; lj++) {
				tlen = loF.nextNewLine (lb, llen);
				rvraP1[lj] = int.Parse (System.Text.Encoding.ASCII.GetString (lb, llen, tlen));
				llen += tlen;
			}

			// Reached only after all four arrays parse without an exception, so a failed load is
			// tried again on the next Awake.
			glo.loadedASH = true;
		}

		// This branch does not depend on the load branch and recomputes all six tables on every
		// Awake while calcHoodDataF is set; the six calls write separate fields and read only
		// meshes and lfA, so their order does not change the results.
		if (glo.calcHoodDataF) {
			// all ash
			LAhood();

			LABhood();

			RAhood();

			RABhood();

			CShood();

			CSBhood();

		}
	}

	/// <summary>
	/// Fills laP1..laP6 for the EP/Sur/LA mesh by repeated exclusion: pass n scans all lfA.nC
	/// points, skips the n-1 indices already chosen for this vertex, and keeps the closest point
	/// that remains.
	/// </summary>
	void LAhood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		// sharedMesh is read rather than mesh, so no per-instance copy is made; vertices stay in
		// the mesh's local coordinates and are compared with cPos without any transform.
		mesh = GameObject.Find ("EP/Sur/LA").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		// Mesh.vertices returns a new array on each access, so it is fetched once here and not
		// inside the loop.
		vec = mesh.vertices;
			
		// Each array is reallocated on every call, which drops any earlier contents.
		laP1 = new int[vertexCount];
		laP2 = new int[vertexCount];
		laP3 = new int[vertexCount];
		laP4 = new int[vertexCount];
		laP5 = new int[vertexCount];
		laP6 = new int[vertexCount];

		// Work grows as vertexCount times nC times the rank count, since every rank rescans all
		// points.
		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			// Squared magnitude keeps the same ordering as true distance without a square root;
			// starting at Infinity lets the first finite distance win, and the strict comparison
			// keeps the lower index on ties.
			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			laP1[i] = theNeighbor;

			// theNeighbor is reset to 0 before each rank, so a rank with every candidate excluded
			// gets 0. Example: squared distances 9, 1, 4, 1 for points 0..3 give laP1 = 1 (the tie
			// with 3 goes to the lower index), laP2 = 3, laP3 = 2, laP4 = 0, and laP5 and laP6
			// fall back to 0.
			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				// The exclusion test reads the value already stored for this vertex, so each rank
				// must be written before the next pass begins.
				if (j != laP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			laP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != laP1[i]) && (j != laP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			laP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != laP1[i]) && (j != laP2[i]) && (j != laP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			laP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != laP1[i]) && (j != laP2[i]) && (j != laP3[i]) && (j != laP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			laP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != laP1[i]) && (j != laP2[i]) && (j != laP3[i]) && (j != laP4[i]) && (j != laP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			laP6[i] = theNeighbor;
		}
	}

	/// <summary>
	/// Same ranked search as LAhood, run on EP/Sur/LAb and carried to eight ranks; the exclusion
	/// list grows by one index per pass, so the eighth pass tests seven indices per candidate.
	/// </summary>
	void LABhood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		mesh = GameObject.Find ("EP/Sur/LAb").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		vec = mesh.vertices;
			
		// This class assigns the eight lab arrays only here, so they stay unset until
		// calcHoodDataF triggers this method.
		labP1 = new int[vertexCount];
		labP2 = new int[vertexCount];
		labP3 = new int[vertexCount];
		labP4 = new int[vertexCount];
		labP5 = new int[vertexCount];
		labP6 = new int[vertexCount];
		labP7 = new int[vertexCount];
		labP8 = new int[vertexCount];

		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			labP1[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if (j != labP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i]) && (j != labP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i]) && (j != labP3[i]) && (j != labP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i]) && (j != labP3[i]) && (j != labP4[i]) && (j != labP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP6[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i]) && (j != labP3[i]) && (j != labP4[i]) && (j != labP5[i]) && (j != labP6[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP7[i] = theNeighbor;

			// When there are fewer than eight points, the last ranks fall back to index 0 in the
			// same way as in LAhood.
			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != labP1[i]) && (j != labP2[i]) && (j != labP3[i]) && (j != labP4[i]) && (j != labP5[i]) && (j != labP6[i]) && (j != labP7[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			labP8[i] = theNeighbor;
		}
	}

	/// <summary>
	/// Six-rank search for the EP/Sur/RA mesh, using the same method as LAhood; raPn[i] is the n-th
	/// closest cPos index to RA vertex i.
	/// </summary>
	void RAhood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		// Find with a path such as EP/Sur/RA walks the hierarchy by child names; a missing object
		// or MeshFilter makes this line throw, so the searches after it in Awake do not run.
		mesh = GameObject.Find ("EP/Sur/RA").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		vec = mesh.vertices;
			
		raP1 = new int[vertexCount];
		raP2 = new int[vertexCount];
		raP3 = new int[vertexCount];
		raP4 = new int[vertexCount];
		raP5 = new int[vertexCount];
		raP6 = new int[vertexCount];

		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			// raP1 is final before the second pass starts, and that pass reads it to exclude the
			// index.
			raP1[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if (j != raP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			raP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != raP1[i]) && (j != raP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			raP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != raP1[i]) && (j != raP2[i]) && (j != raP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			raP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != raP1[i]) && (j != raP2[i]) && (j != raP3[i]) && (j != raP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			raP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != raP1[i]) && (j != raP2[i]) && (j != raP3[i]) && (j != raP4[i]) && (j != raP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			raP6[i] = theNeighbor;
		}
	}

	/// <summary>
	/// Eight-rank search on EP/Sur/RAb, filling rabP1..rabP8 in the same way LABhood fills the lab
	/// arrays.
	/// </summary>
	void RABhood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		mesh = GameObject.Find ("EP/Sur/RAb").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		vec = mesh.vertices;
			
		rabP1 = new int[vertexCount];
		rabP2 = new int[vertexCount];
		rabP3 = new int[vertexCount];
		rabP4 = new int[vertexCount];
		rabP5 = new int[vertexCount];
		rabP6 = new int[vertexCount];
		rabP7 = new int[vertexCount];
		rabP8 = new int[vertexCount];

		// Every rank for vertex i depends only on that vertex and cPos, so vertices could be
		// handled in any order with the same output.
		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			rabP1[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if (j != rabP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != rabP1[i]) && (j != rabP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != rabP1[i]) && (j != rabP2[i]) && (j != rabP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != rabP1[i]) && (j != rabP2[i]) && (j != rabP3[i]) && (j != rabP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != rabP1[i]) && (j != rabP2[i]) && (j != rabP3[i]) && (j != rabP4[i]) && (j != rabP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP6[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != rabP1[i]) && (j != rabP2[i]) && (j != rabP3[i]) && (j != rabP4[i]) && (j != rabP5[i]) && (j != rabP6[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP7[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				// The final pass excludes the seven earlier picks; with at least eight points at
				// finite distances it always finds an eighth distinct index.
				if ((j != rabP1[i]) && (j != rabP2[i]) && (j != rabP3[i]) && (j != rabP4[i]) && (j != rabP5[i]) && (j != rabP6[i]) && (j != rabP7[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			rabP8[i] = theNeighbor;
		}
	}

	/// <summary>
	/// Six-rank search for the EP/Sur/CS mesh, writing csP1..csP6 with the same exclusion passes as
	/// LAhood.
	/// </summary>
	void CShood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		mesh = GameObject.Find ("EP/Sur/CS").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		vec = mesh.vertices;
			
		// A mesh with zero vertices yields six empty arrays and skips the loop below.
		csP1 = new int[vertexCount];
		csP2 = new int[vertexCount];
		csP3 = new int[vertexCount];
		csP4 = new int[vertexCount];
		csP5 = new int[vertexCount];
		csP6 = new int[vertexCount];

		// Index i here matches the vertex order of the shared CS mesh, so any later edit to that
		// mesh changes what each entry refers to.
		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			csP1[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if (j != csP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csP1[i]) && (j != csP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csP1[i]) && (j != csP2[i]) && (j != csP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csP1[i]) && (j != csP2[i]) && (j != csP3[i]) && (j != csP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csP1[i]) && (j != csP2[i]) && (j != csP3[i]) && (j != csP4[i]) && (j != csP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csP6[i] = theNeighbor;
		}
	}

	/// <summary>
	/// Eight-rank search on EP/Sur/CSb, the last of the six calls Awake makes.
	/// </summary>
	void CSBhood() {
		Mesh mesh;
		Vector3[] vec;
		Vector3 meshVec, cVec;
		int vertexCount;
		int i, j, theNeighbor;
		float dist, neighborDist;

		mesh = GameObject.Find ("EP/Sur/CSb").GetComponent<MeshFilter>().sharedMesh;
		vertexCount = mesh.vertexCount;

		vec = mesh.vertices;
			
		csbP1 = new int[vertexCount];
		csbP2 = new int[vertexCount];
		csbP3 = new int[vertexCount];
		csbP4 = new int[vertexCount];
		csbP5 = new int[vertexCount];
		csbP6 = new int[vertexCount];
		csbP7 = new int[vertexCount];
		csbP8 = new int[vertexCount];

		// With V vertices and nC points this loop evaluates up to 8·V·nC squared distances; for V
		// = 1000 and nC = 500 that is four million.
		for (i=0; i<vertexCount; i++) {
			meshVec = vec [i];

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				cVec = lfA.cPos [j];
				dist = (meshVec - cVec).sqrMagnitude;
				if (dist < neighborDist) {
					neighborDist = dist;
					theNeighbor = j;
				}
			}
			csbP1[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if (j != csbP1[i]) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP2[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP3[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i]) && (j != csbP3[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP4[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i]) && (j != csbP3[i]) && (j != csbP4[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP5[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i]) && (j != csbP3[i]) && (j != csbP4[i]) && (j != csbP5[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP6[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i]) && (j != csbP3[i]) && (j != csbP4[i]) && (j != csbP5[i]) && (j != csbP6[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP7[i] = theNeighbor;

			theNeighbor = 0;
			neighborDist = Mathf.Infinity;
			for (j=0; j<lfA.nC; j++) {
				if ((j != csbP1[i]) && (j != csbP2[i]) && (j != csbP3[i]) && (j != csbP4[i]) && (j != csbP5[i]) && (j != csbP6[i]) && (j != csbP7[i])) {
					cVec = lfA.cPos[j];
					dist = (meshVec - cVec).sqrMagnitude;
					if (dist < neighborDist) {
						neighborDist = dist;
						theNeighbor = j;
					}	
				}
			}
			csbP8[i] = theNeighbor;
		}
	}
						
}
