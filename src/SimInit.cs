using UnityEngine;

/// <summary>
/// Simulation set-up on /EP/SimC. Once, after Init has built the tables, it sets the SA and AV
/// clocks and every cell's APD and CV from the region tables; then, each frame, it takes the
/// APDMod*/CVMod* requests. The Sim* scripts call it for the AP stretch, the
/// neighbour delays, the activation direction and the cell colours, and Tuto0 for the Mobitz
/// block state. Times are in sim ms, distances in mm (file value × conv), CV in m/s = mm/ms, so a
/// neighbour delay is distance / CV.
/// </summary>
public class SimInit : MonoBehaviour {

	private Global glo;
	private Col col;
	private LoadA lfA;
	private LoadSAAV lSA;
	private LoadCT lfCT;
	private LoadV lfV;
	private LoadAP lAP;

	// AV entry cell active in the last frame, and whether this class has blocked the beat
	private bool avb2IaF, avb2IIaF;
	private bool avb2IblockF, avb2IIblockF;

	void Awake () {

		GameObject scr = GameObject.Find("/Scr");
		glo = scr.GetComponent<Global>();
		col = scr.GetComponent<Col>();

		GameObject lA = GameObject.Find("/Fiber/A");
		lfA = lA.GetComponent<LoadA>();
		lSA = lA.GetComponent<LoadSAAV>();

		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
	}

	void Update () {

		// The set-up waits for the loaded model and for Init's tables (initOnce cleared).
		if (glo.simInitOnce) {
			if (!glo.initOnce && glo.loadedAllParts && glo.loadedSAAV && glo.loadedAP) {
				modSARate(glo.SARate, false);
				modAVRate(glo.AVRate);
				initCells();
				glo.simInitOnce = false;
			}
			return;
		}

		// APD requests
		if (glo.APDModAll) {
			modCellsA(-1, true, false);
			modCellsCT(-1, true, false);
			modCellsV(-1, true, false);
			glo.APDModAll = false;
		}
		if (glo.APDMod) {
			modRegion(glo.AR, true, false);
			glo.APDMod = false;
		}
		if (glo.APDModA) {
			modCellsA(-1, true, false);
			glo.APDModA = false;
		}
		if (glo.APDModV) {
			modCellsV(-1, true, false);
			glo.APDModV = false;
		}
		if (glo.APDModAP) {
			// AV node and the two accessory-pathway regions
			modCellsA(3, true, false);
			modCellsA(27, true, false);
			modCellsV(28, true, false);
			glo.APDModAP = false;
		}
		if (glo.APDModPUR) {
			modCellsV(18, true, false);
			modCellsV(22, true, false);
			glo.APDModPUR = false;
		}

		// CV requests
		if (glo.CVModAll) {
			modCellsA(-1, false, true);
			modCellsCT(-1, false, true);
			modCellsV(-1, false, true);
			glo.CVModAll = false;
		}
		if (glo.CVMod) {
			modRegion(glo.AR, false, true);
			glo.CVMod = false;
		}
		if (glo.CVModA) {
			modCellsA(-1, false, true);
			glo.CVModA = false;
		}
		if (glo.CVModV) {
			modCellsV(-1, false, true);
			glo.CVModV = false;
		}
		if (glo.CVModPUR) {
			modCellsV(18, false, true);
			modCellsV(22, false, true);
			glo.CVModPUR = false;
		}

		// AV node parameters changed (drugs, AV CV edits)
		if (glo.updateAVF) {
			modCellsA(3, true, true);
			glo.updateAVF = false;
		}

		// a beat dropped by the second-degree block ends when the AV entry cell is back at rest
		if ((avb2IblockF || avb2IIblockF) && !lfA.aF[avEntry()]) {
			glo.avBlockF = false;
			avb2IblockF = false;
			avb2IIblockF = false;
		}
	}

	//------------------------------------------------------------------------------------
	// clocks

	public float calcCycleDur(float rateBpm) {
		return 60000f / rateBpm;
	}

	public float calcRate(float cycleDur) {
		return 60000f / cycleDur;
	}

	/// <summary>
	/// SA clock for a rate in bpm. The cycle is rounded to whole ms, so the cycle start in
	/// Timer.advSAtime does not drift. SAnCT walks the cell/SA waveform once per cycle (SAcDurRatio)
	/// and so does SAnsCT: at dT in the positive phase, at SAsDT in the diastolic phase.
	/// b (callers give no meaning; the plainest use): keep the phase of the running cycle, as for a
	/// change while beating; false before a reset.
	/// </summary>
	public void modSARate(float rate, bool b) {

		float preDur = glo.SAcycleDur;

		glo.SAcycleDur = Mathf.Round(calcCycleDur(rate));
		glo.SAcDurRatio = lSA.saA.Length / glo.SAcycleDur;
		glo.SAnCycleDur = lSA.saA.Length;
		glo.SAnsCycleDur = lSA.saA.Length;
		glo.SAsDT = calcSlowDT(glo.SAcycleDur);

		if (b && preDur > 0f) {
			int cT = glo.SAT - glo.SAcycleNo * Mathf.FloorToInt(preDur);
			glo.SAT = glo.SAcycleNo * Mathf.FloorToInt(glo.SAcycleDur) + Mathf.FloorToInt(cT * glo.SAcycleDur / preDur);
		}
	}

	/// <summary>
	/// AV junction clock, as the SA clock (Timer.advAVtime, SimAV.triggerFromAVrate).
	/// </summary>
	public void modAVRate(float rate) {

		glo.AVcycleDur = Mathf.Round(calcCycleDur(rate));
		glo.AVcDurRatio = lSA.saA.Length / glo.AVcycleDur;
		glo.AVnCycleDur = lSA.saA.Length;
		glo.AVnsCycleDur = lSA.saA.Length;
		glo.AVsDT = calcSlowDT(glo.AVcycleDur);
	}

	/// <summary>
	/// The sim step changed: both clocks are rebuilt for it.
	/// </summary>
	public void modDT() {
		modSARate(glo.SARate, false);
		modAVRate(glo.AVRate);
	}

	/// <summary>
	/// Diastolic step of a clock of cycle dur: a fraction saPN/n of the steps is positive phase and
	/// advances by dT, the rest by the returned step, so that one cycle walks n waveform samples.
	/// It is dT when dur equals n.
	/// </summary>
	private float calcSlowDT(float dur) {
		float n = lSA.saA.Length;
		float p = lSA.saPN;
		return glo.dT * (n * n - dur * p) / (dur * (n - p));
	}

	//------------------------------------------------------------------------------------
	// AP

	/// <summary>
	/// Stretch of the AP template past the first APDfixA steps, so that the template index
	/// reaches its end (apN - 1) as the elapsed time reaches apdR.
	/// </summary>
	public float calcAPDRatioA(float apdR) {
		return (lAP.apN - 1 - glo.APDfixA) / Mathf.Max(apdR - glo.APDfixA, 1f);
	}

	// Once: every cell's APD and CV from the region tables, and the restitution and memory values
	// start from them. The neighbour delays are Init's, from the same region CVs.
	private void initCells() {

		int c;
		modCellsA(-1, true, true);
		modCellsCT(-1, true, true);
		modCellsV(-1, true, true);
		for (c = 0; c < lfA.nC; c++) {
			lfA.apdR[c] = lfA.apd[c];
			lfA.apdRatio[c] = calcAPDRatioA(lfA.apdR[c]);
			lfA.cvR[c] = lfA.cv[c];
		}
		for (c = 0; c < lfCT.nC; c++) {
			lfCT.apdR[c] = lfCT.apd[c];
			lfCT.apdRatio[c] = calcAPDRatioA(lfCT.apdR[c]);
			lfCT.cvR[c] = lfCT.cv[c];
		}
		for (c = 0; c < lfV.nC; c++) {
			lfV.apdR[c] = lfV.apd[c];
			lfV.apdRatio[c] = calcAPDRatioA(lfV.apdR[c]);
			lfV.cvR[c] = lfV.cv[c];
		}
	}

	/// <summary>
	/// One region (glo.AR) in whichever tissue holds it; the group regions 19, 20 and 21 stand
	/// for all atria, all ventricles and the whole conduction system.
	/// </summary>
	private void modRegion(int ar, bool apdF, bool cvF) {

		if (ar == 19) {
			modCellsA(-1, apdF, cvF);
		} else if (ar == 20) {
			modCellsV(-1, apdF, cvF);
		} else if (ar == 21) {
			modCellsCT(-1, apdF, cvF);
		} else if (ar > -1) {
			modCellsA(ar, apdF, cvF);
			modCellsCT(ar, apdF, cvF);
			modCellsV(ar, apdF, cvF);
		}
	}

	// base APD and CV of the cells of region ar (-1: all cells of the tissue)
	private void modCellsA(int ar, bool apdF, bool cvF) {

		for (int c = 0; c < lfA.nC; c++) {
			if (ar == -1 || lfA.R[c] == ar) {
				if (apdF) {
					lfA.apd[c] = glo.APDepi[lfA.R[c]];
				}
				if (cvF) {
					lfA.cv[c] = Mathf.Max(glo.CV[lfA.R[c]], glo.CVMin);
				}
			}
		}
	}

	private void modCellsCT(int ar, bool apdF, bool cvF) {

		for (int c = 0; c < lfCT.nC; c++) {
			if (ar == -1 || lfCT.R[c] == ar) {
				if (apdF) {
					lfCT.apd[c] = glo.APDepi[lfCT.R[c]];
				}
				if (cvF) {
					lfCT.cv[c] = Mathf.Max(glo.CV[lfCT.R[c]], glo.CVMin);
					// SimCT reads fixed delays, so they follow the CV here
					calcHoodCVCT(c, lfCT.cv[c]);
				}
			}
		}
	}

	/// <summary>
	/// Ventricular APD runs from APDendo (cA 0) to APDepi (cA 1) across the wall, shaped by
	/// mCellAPDPow when mCellAPDF is on; regions with no endo value (Purkinje) take APDepi.
	/// Ischaemic cells scale APD and CV by bs^ischAPDSc and bs^ischCVSc. The code gives neither
	/// law; these are the plainest that fit the ranges (cA, bs 0..1; scales 0.1..2).
	/// </summary>
	private void modCellsV(int ar, bool apdF, bool cvF) {

		int r;
		float w;
		for (int c = 0; c < lfV.nC; c++) {
			r = lfV.R[c];
			if (ar == -1 || r == ar) {
				if (apdF) {
					lfV.apd[c] = glo.APDepi[r];
					if (glo.APDendo[r] > 0f) {
						w = Mathf.Clamp01(lfV.cA[c]);
						if (glo.mCellAPDF) {
							w = Mathf.Pow(w, glo.mCellAPDPow);
						}
						lfV.apd[c] = glo.APDendo[r] + w * (glo.APDepi[r] - glo.APDendo[r]);
					}
					if (glo.ischF && glo.ischAPDF) {
						lfV.apd[c] *= Mathf.Pow(lfV.bs[c], glo.ischAPDSc);
					}
				}
				if (cvF) {
					lfV.cv[c] = glo.CV[r];
					if (glo.ischF && glo.ischCVF) {
						lfV.cv[c] *= Mathf.Pow(lfV.bs[c], glo.ischCVSc);
					}
					lfV.cv[c] = Mathf.Max(lfV.cv[c], glo.CVMin);
				}
			}
		}
	}

	//------------------------------------------------------------------------------------
	// neighbour delays

	/// <summary>
	/// Neighbour delays of atrial (and AV) cell ci from its CV cvR: distance / CV, where CV falls
	/// from cvR along the fibre (cDir) to cvR·CVR across it. b recomputes the delays; a parent pi
	/// (> -1) gives the activation direction from its neighbour slot k, as SimCT does.
	/// </summary>
	public void calcHoodCVA(int ci, float cvR, bool b, int pi, int k) {

		if (b) {
			calcHoodT(lfA.cPos, lfA.cDir[ci], (int[])lfA.iA[ci], (float[])lfA.dA[ci], (int[])glo.hoodTA[ci], (float[])glo.hoodCVA[ci], ci, cvR, glo.CVR[lfA.R[ci]]);
		}
		if (pi > -1) {
			glo.actDirA[ci] = ((Vector3[])glo.hoodVA[pi])[k];
		}
	}

	public void calcHoodCVV(int ci, float cvR, bool b, int pi, int k) {

		if (b) {
			calcHoodT(lfV.cPos, lfV.cDir[ci], (int[])lfV.iA[ci], (float[])lfV.dA[ci], (int[])glo.hoodTV[ci], (float[])glo.hoodCVV[ci], ci, cvR, glo.CVR[lfV.R[ci]]);
		}
		if (pi > -1) {
			glo.actDirV[ci] = ((Vector3[])glo.hoodVV[pi])[k];
		}
	}

	// the conduction system has no distance file: distances come from the positions
	private void calcHoodCVCT(int ci, float cv) {
		calcHoodT(lfCT.cPos, lfCT.cDir[ci], (int[])lfCT.iA[ci], null, (int[])glo.hoodTCT[ci], (float[])glo.hoodCVCT[ci], ci, cv, glo.CVR[lfCT.R[ci]]);
	}

	// per neighbour slot: the link CV (hCV) and the delay distance / link CV (hT), as Init builds them
	private void calcHoodT(Vector3[] cPos, Vector3 cDir, int[] iaN, float[] daN, int[] hT, float[] hCV, int ci, float cv, float cvr) {

		int nb;
		float d;
		Vector3 u;
		Vector3 f = cDir.normalized;

		for (int i = 0; i < iaN.Length; i++) {
			nb = iaN[i];
			if (nb > -1) {
				u = cPos[nb] - cPos[ci];
				d = daN != null ? daN[i] : glo.conv * u.magnitude;
				hCV[i] = Mathf.Max(cv * (cvr + (1f - cvr) * Mathf.Abs(Vector3.Dot(u.normalized, f))), glo.CVMin);
				hT[i] = Mathf.RoundToInt(d / hCV[i]);
			}
		}
	}

	//------------------------------------------------------------------------------------
	// AV block, second degree: of every avb2*dA atrial beats at the AV entry, the first avb2*dV
	// conduct and the rest are blocked (avBlockF for that beat only). Mobitz I also slows the AV
	// node on each conducted beat so that PR grows until the drop: CV × 1/beat, the plainest
	// factor (the code gives none).

	public void resetAVB2I() {

		glo.avb2Is = glo.T;
		glo.avb2IeA = 0;
		glo.avb2IeV = 0;
		if (glo.avb2IcvR != 1f) {
			glo.avb2IcvR = 1f;
			modCellsA(3, false, true);
		}
		if (avb2IblockF) {
			glo.avBlockF = false;
			avb2IblockF = false;
		}
		avb2IaF = lfA.aF[avEntry()];
	}

	public void resetAVB2II() {

		glo.avb2IIs = glo.T;
		glo.avb2IIeA = 0;
		glo.avb2IIeV = 0;
		if (avb2IIblockF) {
			glo.avBlockF = false;
			avb2IIblockF = false;
		}
		avb2IIaF = lfA.aF[avEntry()];
	}

	public void updateAVB2I() {

		bool aF = lfA.aF[avEntry()];

		if (aF && !avb2IaF) {
			// new atrial beat at the AV node
			glo.avb2IeA++;
			if (glo.avb2IeA > glo.avb2IdA) {
				glo.avb2Is = glo.T;
				glo.avb2IeA = 1;
				glo.avb2IeV = 0;
			}
			if (glo.avb2IeV < glo.avb2IdV) {
				glo.avb2IeV++;
				glo.avb2IcvR = 1f / glo.avb2IeV;
				for (int i = 0; i < lSA.avidA.Length; i++) {
					lfA.cv[lSA.avidA[i]] = Mathf.Max(glo.CV[lfA.R[lSA.avidA[i]]] * glo.avb2IcvR, glo.CVMin);
				}
			} else {
				glo.avBlockF = true;
				avb2IblockF = true;
			}
		}
		avb2IaF = aF;
	}

	public void updateAVB2II() {

		bool aF = lfA.aF[avEntry()];

		if (aF && !avb2IIaF) {
			glo.avb2IIeA++;
			if (glo.avb2IIeA > glo.avb2IIdA) {
				glo.avb2IIs = glo.T;
				glo.avb2IIeA = 1;
				glo.avb2IIeV = 0;
			}
			if (glo.avb2IIeV < glo.avb2IIdV) {
				glo.avb2IIeV++;
			} else {
				glo.avBlockF = true;
				avb2IIblockF = true;
			}
		}
		avb2IIaF = aF;
	}

	// atrial cell that feeds the AV node (SimAV.triggerFromA)
	private int avEntry() {
		return glo.AVFP || !glo.AVSP ? glo.FPend : glo.SPend;
	}

	//------------------------------------------------------------------------------------
	// colours, as the colour bar of apCol: hue from rH to dH (or one hue dH and saturation from rS
	// to dS in monochrome) over apCMin..apCMax

	public Color colCellApA(float ap) {
		return colAP(ap, glo.rH, glo.rS, glo.dH, glo.dS, 1f);
	}

	public Color colCellApCT(float ap) {
		return colAP(ap, glo.CTrH, glo.CTrS, glo.CTdH, glo.CTdS, 1f);
	}

	public Color colCellApV(float ap) {
		return colAP(ap, glo.rH, glo.rS, glo.dH, glo.dS, 1f);
	}

	// ischaemic cells: the AP colour darkened by the blood supply bs (0..1)
	public Color colCellIschV(float ap, float bs) {
		return colAP(ap, glo.rH, glo.rS, glo.dH, glo.dS, bs);
	}

	private Color colAP(float ap, float rH, float rS, float dH, float dS, float val) {

		float hue, sat;
		float r = Mathf.Clamp01((ap - glo.apCMin) / (glo.apCMax - glo.apCMin));

		if (glo.monoChromeF) {
			hue = dH;
			sat = rS + r * (dS - rS);
		} else {
			hue = rH + r * (dH - rH);
			sat = ap < glo.apCMin ? rS : dS;
		}
		return col.HSVtoRGB(hue, sat, val);
	}

	// activation time in the recording window to hue isoHmin..isoHmax
	public Color colCellIsoA(int aT) {
		return col.HSVtoRGB(glo.isoHmin + (aT - glo.aIsoMapTmin) * glo.aIsoMapRatio, 1f, 1f);
	}

	public Color colCellIsoV(int aT) {
		return col.HSVtoRGB(glo.isoHmin + (aT - glo.vIsoMapTmin) * glo.vIsoMapRatio, 1f, 1f);
	}

	// peak potential (apCMin..apCMax) to hue voltHmin..voltHmax
	public Color colCellVoltA(float v) {
		return col.HSVtoRGB(glo.voltHmin + (Mathf.Clamp(v, glo.apCMin, glo.apCMax) - glo.apCMin) * glo.aVoltMapRatio, 1f, 1f);
	}

	public Color colCellVoltV(float v) {
		return col.HSVtoRGB(glo.voltHmin + (Mathf.Clamp(v, glo.apCMin, glo.apCMax) - glo.apCMin) * glo.vVoltMapRatio, 1f, 1f);
	}
}
