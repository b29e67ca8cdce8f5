/*
 * Shows each ventricular cell as a particle placed, tinted and rotated from LoadV, and refreshes
 * particle colours from LoadV's apF flags every LateUpdate. The refresh is gated on glo.aF, vVisF
 * and parAPF. Global flags ask for a rebuild or for hiding, and this script clears each of those
 * flags after handling it. A particle count that differs from lfV.nC leads only to a log message.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowFibreV : MonoBehaviour {
	Global glo;
	LoadV lfV;
	ParticleSystem pS;
	ParticleSystem.Particle[] cA;
	int maxP;
	int aP;

	void Awake() {
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		lfV = GameObject.Find ("/Fiber/V").GetComponent<LoadV>();
	}
	// Use this for initialization
	void Start () {
		initParticles();
	}

	void LateUpdate() { 

		if (glo.go) {
			if (glo.VparInitF) {
				initParticles();
				glo.VparInitF = false;
			}

			if (glo.aF && glo.vVisF && glo.parAPF) {
				processParticles ();
			} 
			if (glo.hideVpar) {
				hideParticles ();
				glo.hideVpar = false;
			} 

		}

	}


	void initParticles() {
		pS = GetComponent<ParticleSystem> ();
		// Emitting maxP and reading back sets aP, the number compared with lfV.nC. The cA array
		// sized here is reused later, so Start must run before any refresh.
		maxP = pS.main.maxParticles;
		pS.Emit (maxP);
		cA = new ParticleSystem.Particle[maxP];
		aP = pS.GetParticles (cA);

		int i; float gamma; float beta; float alpha;

		if (aP != lfV.nC) {
			Debug.Log ("number of particles does not match number of cells in Ventricles");
		} else {
			for (i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)lfV.cApCol [i];
				cA [i].position = lfV.cPos [i];
				cA [i].axisOfRotation = Vector3.up; // Vector
				// For a unit direction such as (0,0,1), the three arccos angles come out as
				// (90,90,0) degrees.
				gamma = Mathf.Rad2Deg * Mathf.Acos (lfV.cDir [i].x); // X
				beta = Mathf.Rad2Deg * Mathf.Acos (lfV.cDir [i].y); // Y
				alpha = Mathf.Rad2Deg * Mathf.Acos (lfV.cDir [i].z); // Z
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
		if (aP != lfV.nC) {
			Debug.Log ("number of particles does not match number of cells in Ventricles");
		} else {
			for (int i = 0; i < aP; i++) {
				// A cell without apF set gets Color.clear, so it is hidden rather than removed.
				if (lfV.apF [i]) {
					cA [i].startColor = (Color32)lfV.cApCol[i];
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
		if (aP != lfV.nC) {
			Debug.Log ("number of particles does not match number of cells in Ventricles");
		} else {
			for (int i = 0; i < aP; i++) {
				cA [i].startColor = (Color32)Color.clear;
			}

		}
		pS.SetParticles (cA, aP);
		pS.Stop ();
	} 


}
