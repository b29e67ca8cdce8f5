/*
 * Draws one particle per inner CT cell, using LoadCT's positions, colours and directions, and then
 * recolours the particles per frame from each cell's apF flag. The shared Global object requests
 * re-init or hiding through flags that are cleared here once acted on. Recolouring runs only while
 * ctF, ctVisF and parAPF are all true. Each pass checks the particle count against lfCT.nIC and
 * only logs on a mismatch.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowFibreCT : MonoBehaviour {

	Global glo;
	LoadCT lfCT;
	ParticleSystem pS;
	ParticleSystem.Particle[] cA;
	int maxP;
	int aP;

	void Awake() {
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		lfCT = GameObject.Find ("/Fiber/CT").GetComponent<LoadCT>();
	}
	// Use this for initialization
	void Start () {
		initParticles();
	}

	void LateUpdate() { 
			
		if (glo.go) {
			if (glo.CTparInitF) {
				initParticles();
				glo.CTparInitF = false;
			}

			if (glo.ctF && glo.ctVisF && glo.parAPF) {
				processParticles ();
			} 
			if (glo.hideCTpar) {
				hideParticles ();
				glo.hideCTpar = false;
			} 

		}

	}



	void initParticles() {
		pS = GetComponent<ParticleSystem> ();
		// The system is filled to its cap and read back. The resulting count decides whether the
		// per-cell writes happen, and cA is kept for processParticles and hideParticles.
		maxP = pS.main.maxParticles;
		pS.Emit (maxP);
		cA = new ParticleSystem.Particle[maxP];
		aP = pS.GetParticles (cA);

		int i; float gamma; float beta; float alpha;

		if (aP != lfCT.nIC) {
			Debug.Log ("number of particles does not match number of inner cells in CT");
		} else {
			for (i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)lfCT.cCol [i];
				cA [i].position = lfCT.cPos [i];
				cA [i].axisOfRotation = Vector3.up; // Vector
				// The arccos of each unit-direction component gives that axis angle in degrees, so
				// a direction of (1,0,0) yields (0,90,90).
				gamma = Mathf.Rad2Deg * Mathf.Acos (lfCT.cDir [i].x); // X
				beta = Mathf.Rad2Deg * Mathf.Acos (lfCT.cDir [i].y); // Y
				alpha = Mathf.Rad2Deg * Mathf.Acos (lfCT.cDir [i].z); // Z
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
		if (aP != lfCT.nIC) {
			Debug.Log ("number of particles does not match number of inner cells in CT");
		} else {
			for (int i = 0; i < aP; i++) {
				if (lfCT.apF [i]) {
					cA [i].startColor = (Color32)lfCT.cCol[i];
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
		if (aP != lfCT.nIC) {
			Debug.Log ("number of particles does not match number of inner cells in CT");
		} else {
			for (int i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)Color.clear;
			}

		}
		pS.SetParticles (cA, aP);
		// After every particle is cleared, Stop halts the system; the Play in processParticles
		// restarts it.
		pS.Stop ();
	} 


}
