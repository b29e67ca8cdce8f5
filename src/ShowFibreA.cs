/*
 * Shows each atrial cell as one particle placed at the cell's position, with its colour and
 * orientation taken from LoadA data. Each LateUpdate then recolours the particles from per-cell
 * flags. Init and hide requests are flags on the shared Global object, and this script resets each
 * one after a single run. Every pass needs the particle count to equal lfA.nC; if it does not, the
 * pass only logs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowFibreA : MonoBehaviour {

	Global glo;
	LoadA lfA;
	ParticleSystem pS;
	ParticleSystem.Particle[] cA;
	int maxP;
	int aP;

	void Awake() {
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		lfA = GameObject.Find ("/Fiber/A").GetComponent<LoadA>();
	}
	// Use this for initialization
	void Start () {
		initParticles();
	}

	void LateUpdate() { 

		if (glo.go) {
			if (glo.AparInitF) {
				initParticles();
				glo.AparInitF = false;
			}
			if (glo.aF && glo.aVisF && glo.parAPF) {
				processParticles ();
			} 
			if (glo.hideApar) {
				hideParticles ();
				glo.hideApar = false;
			} 

		}

	}


	void initParticles() {
		pS = GetComponent<ParticleSystem> ();
		// Emitting up to maxParticles and reading the particles back gives the live count aP,
		// which must match the cell count. The later methods reuse cA, so this method must run
		// first.
		maxP = pS.main.maxParticles;
		pS.Emit (maxP);
		cA = new ParticleSystem.Particle[maxP];
		aP = pS.GetParticles (cA);

		int i; float gamma; float beta; float alpha;

		if (aP != lfA.nC) {
			Debug.Log ("number of particles does not match number of cells in Atria");
		} else {
			for (i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)lfA.cApCol [i];
				cA [i].position = lfA.cPos [i];
				cA [i].axisOfRotation = Vector3.up; // Vector
				// Each angle is the arccos, in degrees, of one direction component, so cDir
				// (0,1,0) gives (90,0,90). A component outside -1..1 gives NaN.
				gamma = Mathf.Rad2Deg * Mathf.Acos (lfA.cDir [i].x); // X
				beta = Mathf.Rad2Deg * Mathf.Acos (lfA.cDir [i].y); // Y
				alpha = Mathf.Rad2Deg * Mathf.Acos (lfA.cDir [i].z); // Z
				cA [i].rotation3D = new Vector3 (gamma, beta, alpha);
			}
		}
		pS.SetParticles (cA, aP);
		pS.Emit (aP);
		pS.Play ();

	}

	void processParticles() {
		pS = GetComponent<ParticleSystem> ();
		aP = pS.GetParticles (cA);
		if (aP != lfA.nC) {
			Debug.Log ("number of particles does not match number of cells in Atria");
		} else {
			for (int i = 0; i < aP; i++) {
				// Cells whose apF is false keep their position but become fully transparent.
				if (lfA.apF [i]) {
					cA [i].startColor = (Color32)lfA.cApCol[i];
				} else {
					cA [i].startColor = (Color32)Color.clear;
				}
			}
		}
		pS.SetParticles (cA, aP);
		pS.Play ();
	} 



	void hideParticles() {
		pS = GetComponent<ParticleSystem> ();
		aP = pS.GetParticles (cA);
		if (aP != lfA.nC) {
			Debug.Log ("number of particles does not match number of cells in Atria");
		} else {
			for (int i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)Color.clear;
			}

		}
		pS.SetParticles (cA, aP);
		pS.Stop ();
	} 


}
