using UnityEngine;
using System.Collections;

/// <summary>
/// Start-up and helper methods on /Scr. At Start it allocates and fills the per-region parameter
/// tables (from DefaultParams), the pacing-lead, EGM and ECG arrays and the screen rectangles;
/// once the model is loaded it builds the per-cell neighbour tables, lead weights and CT fire
/// cells and clears initOnce, which SimInit waits for. Each frame it takes the one-shot requests
/// that nothing else reads. Distances are in mm (file value × conv), CV in mm/ms, so a neighbour
/// delay is distance / CV in sim ms, as in SimInit.
/// </summary>
public class Init : MonoBehaviour {

	private Global glo;
	private DefaultParams dp;
	private Marker mark;
	private LoadA lfA;
	private LoadCT lfCT;
	private LoadV lfV;
	private LoadECGL lECGL;

	private bool tablesF;
	private bool egmAF, egmCTF, egmVF;	// far-field cells found per tissue
	private float[] cD0;				// base weights as loaded, before baseLimit

	// short labels of the region toggles (regions as LoadA, LoadCT, LoadV and DefaultParams number them)
	private string[] regName = {"RA","LA","SA","AV","CT","SP","FP","IS","SE","FO","AA","CS",
		"RV","LV","SEP","HIS","RBB","LBB","RPUR","allA","allV","allCT","LPUR","BR23","BR24","LAF","LPF","APa","APv"};

	// the stimulus and sensing dials follow n ~ v^0.6 over their ranges: the plainest law that meets
	// both default pairs (paVDef 6 V ~ paVVDef, paSDef 2 mV ~ paSVDef) within 0.002; a linear dial
	// would put the default 6 V below the capture threshold
	private const float dialPow = 0.6f;

	void Awake() {
		glo = GetComponent<Global>();
		dp = GameObject.Find("/Scr2").GetComponent<DefaultParams>();
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		lECGL = GameObject.Find("/ECG").GetComponent<LoadECGL>();
	}

	/// <summary>
	/// Runs after every Awake (DefaultParams needs its Global, the loaders their data), so all
	/// tables exist before the first frame.
	/// </summary>
	void Start() {
		if (glo.initOnce && !tablesF) {
			initRegions();
			initPacing();
			initEGMarrays();
			initECGarrays();
			initStates();
			tablesF = true;
		}
		if (glo.initVisOnce) {
			scaleFont();
			resetRect();
			glo.initVisOnce = false;
		}
		initCellsOnce();
	}

	void Update() {

		// the per-cell tables wait for the model
		if (glo.initOnce) {
			initCellsOnce();
		}
		if (glo.resetRectF) {
			resetRect();
			glo.resetRectF = false;
		}
		if (glo.scaleFontF) {
			scaleFont();
			glo.scaleFontF = false;
		}
		if (glo.egmInitF && !glo.initOnce) {
			initEGMsignals();
		}
		if (glo.purRangeSET && !glo.initOnce) {
			initCTfire();
			glo.purRangeSET = false;
		}
		if (glo.go && glo.conF && glo.lvefF && !glo.initOnce) {
			measureLV();
		}
		if (glo.lvefCaptureF) {
			// one beat ends when the next starts at the His cell: EF from the smallest volume of it
			if (glo.lvefESVmin < glo.lvefEDV) {
				glo.lvefESV = glo.lvefESVmin;
				glo.lvef = 100f * (glo.lvefEDV - glo.lvefESV) / glo.lvefEDV;
			}
			glo.lvefESVmin = 1000f;
			glo.lvefCaptureF = false;
		}
		if (glo.resetConAnatF) {
			// contraction off: the LV is back at its end-diastolic volume
			glo.lvefV = glo.lvefEDV;
			glo.resetConAnatF = false;
		}
	}

	//------------------------------------------------------------------------------------
	// start-up tables

	private void initRegions() {

		int n = glo.regN;
		glo.regF = new bool[n];
		glo.regStr = new string[n];
		glo.depoThresh = new float[n]; glo.depoThreshDef = new float[n]; glo.depoThreshDef2 = new float[n];
		glo.nHood = new int[n]; glo.nHoodDef = new int[n]; glo.nHoodDef2 = new int[n];
		glo.APDepi = new float[n]; glo.APDepiDef = new float[n]; glo.APDepiDef2 = new float[n];
		glo.APDendo = new float[n]; glo.APDendoDef = new float[n]; glo.APDendoDef2 = new float[n];
		glo.restAPDB = new float[n];
		glo.restAPDBf = new float[n]; glo.restAPDBfDef = new float[n]; glo.restAPDBfDef2 = new float[n];
		glo.restAPDC = new float[n]; glo.restAPDCDef = new float[n]; glo.restAPDCDef2 = new float[n];
		glo.CV = new float[n]; glo.CVDef = new float[n]; glo.CVDef2 = new float[n];
		glo.restCVB = new float[n];
		glo.restCVBf = new float[n]; glo.restCVBfDef = new float[n]; glo.restCVBfDef2 = new float[n];
		glo.restCVC = new float[n]; glo.restCVCDef = new float[n]; glo.restCVCDef2 = new float[n];
		glo.CVR = new float[n]; glo.CVRDef = new float[n]; glo.CVRDef2 = new float[n];
		glo.memWeight = new float[n]; glo.memWeightDef = new float[n]; glo.memWeightDef2 = new float[n];
		glo.RL = new int[n]; glo.RLDef = new int[n]; glo.RLDef2 = new int[n];

		for (int ar = 0; ar < n; ar++) {
			glo.regStr[ar] = ar < regName.Length ? regName[ar] : ar.ToString();
			glo.depoThresh[ar] = dp.defaultDepoThresh(ar);
			glo.nHood[ar] = dp.defaultNHood(ar);
			glo.APDepi[ar] = dp.defaultAPDepi(ar);
			glo.APDendo[ar] = dp.defaultAPDendo(ar);
			glo.restAPDBf[ar] = dp.defaultRestAPDBf(ar);
			glo.restAPDC[ar] = dp.defaultRestAPDC(ar);
			glo.CV[ar] = dp.defaultCV(ar);
			glo.restCVBf[ar] = dp.defaultRestCVBf(ar);
			glo.restCVC[ar] = dp.defaultRestCVC(ar);
			glo.CVR[ar] = dp.defaultCVR(ar);
			glo.memWeight[ar] = dp.defaultMemWeight(ar);
			glo.RL[ar] = (int)dp.defaultRL(ar);
			// B follows from the values above
			glo.restAPDB[ar] = calcRestAPDB(ar);
			glo.restCVB[ar] = calcRestCVB(ar);

			glo.depoThreshDef[ar] = glo.depoThreshDef2[ar] = glo.depoThresh[ar];
			glo.nHoodDef[ar] = glo.nHoodDef2[ar] = glo.nHood[ar];
			glo.APDepiDef[ar] = glo.APDepiDef2[ar] = glo.APDepi[ar];
			glo.APDendoDef[ar] = glo.APDendoDef2[ar] = glo.APDendo[ar];
			glo.restAPDBfDef[ar] = glo.restAPDBfDef2[ar] = glo.restAPDBf[ar];
			glo.restAPDCDef[ar] = glo.restAPDCDef2[ar] = glo.restAPDC[ar];
			glo.CVDef[ar] = glo.CVDef2[ar] = glo.CV[ar];
			glo.restCVBfDef[ar] = glo.restCVBfDef2[ar] = glo.restCVBf[ar];
			glo.restCVCDef[ar] = glo.restCVCDef2[ar] = glo.restCVC[ar];
			glo.CVRDef[ar] = glo.CVRDef2[ar] = glo.CVR[ar];
			glo.memWeightDef[ar] = glo.memWeightDef2[ar] = glo.memWeight[ar];
			glo.RLDef[ar] = glo.RLDef2[ar] = glo.RL[ar];
		}
	}

	/// <summary>
	/// Every lead starts from the tutorial defaults (the *Def fields), switched off and unplaced
	/// in time (-1 stamps), as the setups of Pacing expect.
	/// </summary>
	private void initPacing() {

		int n = glo.nPA;
		glo.paEmbeded = new bool[n]; glo.paSelF = new bool[n]; glo.paCapF = new bool[n]; glo.paGO = new bool[n];
		glo.paV = new float[n]; glo.paVV = new float[n]; glo.paSV = new float[n];
		glo.paDPF = new bool[n]; glo.paINF = new bool[n]; glo.paSPF = new bool[n]; glo.paSOF = new bool[n];
		glo.paSDst = new int[n]; glo.paSD = new int[n]; glo.paPDst = new int[n]; glo.paPD = new int[n];
		glo.paPst = new int[n]; glo.paSst = new int[n];
		glo.paRate = new float[n]; glo.paCycleDur = new float[n];
		glo.past1 = new int[n]; glo.past2 = new int[n]; glo.past3 = new int[n];
		glo.paet1 = new int[n]; glo.paet2 = new int[n]; glo.paet3 = new int[n];
		glo.paDurS1 = new int[n]; glo.paDurS2 = new int[n]; glo.paDurS3 = new int[n];
		glo.paLabelF = new bool[n]; glo.paF = new bool[n];
		glo.paFA = new bool[n]; glo.paFCT = new bool[n]; glo.paFV = new bool[n];
		glo.paId = new int[n]; glo.paDur = new int[n];
		glo.paS1 = new bool[n]; glo.paS2 = new bool[n]; glo.paS3 = new bool[n];
		glo.paCIs1 = new int[n]; glo.paCIs2 = new int[n]; glo.paCIs3 = new int[n];
		glo.paNOBs1 = new int[n]; glo.paNOBs2 = new int[n]; glo.paNOBs3 = new int[n];

		for (int i = 0; i < n; i++) {
			glo.paF[i] = glo.paFDef;
			glo.paFA[i] = glo.paFADef;
			glo.paFCT[i] = glo.paFCTDef;
			glo.paFV[i] = glo.paFVDef;
			glo.paId[i] = glo.paIdDef;
			glo.paDur[i] = glo.paDurDef;
			glo.paS1[i] = glo.paS1Def;
			glo.paS2[i] = glo.paS2Def;
			glo.paS3[i] = glo.paS3Def;
			glo.paCIs1[i] = glo.paCIs1Def;
			glo.paCIs2[i] = glo.paCIs2Def;
			glo.paCIs3[i] = glo.paCIs3Def;
			glo.paNOBs1[i] = glo.paNOBs1Def;
			glo.paNOBs2[i] = glo.paNOBs2Def;
			glo.paNOBs3[i] = glo.paNOBs3Def;
			glo.paRate[i] = glo.paRateDef;
			glo.paCycleDur[i] = Mathf.RoundToInt(60000f / glo.paRate[i]);
			glo.paSD[i] = glo.paSDdef;
			glo.paPD[i] = glo.paPDdef;
			glo.paSDst[i] = -1;
			glo.paPDst[i] = -1;
			glo.paPst[i] = -1;
			glo.paSst[i] = -1;
			glo.paVV[i] = convertVtoN(glo.paVDef, false);
			glo.paSV[i] = convertVtoN(glo.paSDef, true);
		}
	}

	private void initEGMarrays() {
		int n = glo.nEGM;
		glo.egmFA = new bool[n];
		glo.egmFCT = new bool[n];
		glo.egmFV = new bool[n];
		glo.egmIdA = new int[n];
		glo.egmIdB = new int[n];
		glo.egmIdC = new int[n];
		glo.egmLF = new bool[n];
	}

	/// <summary>
	/// Lead gains start at 1 (calcEHV sets its own per lead), and the scroll stores hold one
	/// tScrollLength trace per signal.
	/// </summary>
	private void initECGarrays() {
		int n = glo.nSignals;
		glo.ecgPsf = new float[n];
		glo.ecgCTQRSsf = new float[n];
		glo.ecgQRSsf = new float[n];
		glo.ecgTsf = new float[n];
		for (int si = 0; si < n; si++) {
			glo.ecgPsf[si] = 1f;
			glo.ecgCTQRSsf[si] = 1f;
			glo.ecgQRSsf[si] = 1f;
			glo.ecgTsf[si] = 1f;
		}
		glo.ecgVstore.Clear();
		for (int si = 0; si < n; si++) {
			glo.ecgVstore.Add(new float[glo.tScrollLength]);
		}
		glo.EHVstore = new Vector3[glo.tScrollLength];
		// one lead is on, as actionSelectSingleECG leaves it
		glo.ecgF = new bool[12];
		glo.ecgF[glo.ecgSet] = true;
	}

	/// <summary>
	/// One empty parameter set per pathology and one for the combination (slot pathoN), in the
	/// layout WWWPathoData reads: [0] loaded, [1] short name, 27-38 per-region arrays (28 and 29
	/// int) that readForm fills in place; the scalars are written before they are read.
	/// </summary>
	private void initStates() {
		for (int p = 0; p <= glo.pathoN; p++) {
			ArrayList al = new ArrayList();
			al.Add(false);
			al.Add("");
			for (int i = 2; i < glo.statePN; i++) {
				if (i == 28 || i == 29) al.Add(new int[glo.regN]);
				else if (i >= 27 && i < 39) al.Add(new float[glo.regN]);
				else al.Add(0);
			}
			glo.state.Add(al);
		}
	}

	/// <summary>
	/// Builds the per-cell tables once the three tissues are loaded, then clears initOnce.
	/// </summary>
	private void initCellsOnce() {
		if (glo.initOnce && tablesF && glo.loadedA && glo.loadedCT && glo.loadedV) {
			initCellsA();
			initCellsCT();
			initCellsV();
			calcLeadDistances();
			initCellDensPow();
			initBaseCells();
			initCTfire();
			glo.initOnce = false;
		}
	}

	/// <summary>
	/// Per cell: activation direction (the fibre direction until a neighbour sets it), no parent
	/// (-1), and per neighbour slot the unit direction (hoodV*), the link CV along it (hoodCV*:
	/// the region CV, reduced by CVR across the fibre) and the delay distance / CV (hoodT*).
	/// </summary>
	private void initCellsA() {
		glo.actDirA = new Vector3[lfA.nC];
		glo.pIdA = new int[lfA.nC];
		glo.hoodTA.Clear(); glo.hoodVA.Clear(); glo.hoodCVA.Clear();
		for (int c = 0; c < lfA.nC; c++) {
			glo.actDirA[c] = lfA.cDir[c];
			glo.pIdA[c] = -1;
			addHood(lfA.cPos, lfA.cDir[c], (int[])lfA.iA[c], (float[])lfA.dA[c], c, glo.CV[lfA.R[c]], glo.CVR[lfA.R[c]], glo.hoodTA, glo.hoodVA, glo.hoodCVA);
		}
	}

	private void initCellsCT() {
		glo.actDirCT = new Vector3[lfCT.nC];
		glo.pIdCT = new int[lfCT.nC];
		glo.hoodTCT.Clear(); glo.hoodVCT.Clear(); glo.hoodCVCT.Clear();
		for (int c = 0; c < lfCT.nC; c++) {
			glo.actDirCT[c] = lfCT.cDir[c];
			glo.pIdCT[c] = -1;
			// no distance file for the conduction system: distances from the positions
			addHood(lfCT.cPos, lfCT.cDir[c], (int[])lfCT.iA[c], null, c, glo.CV[lfCT.R[c]], glo.CVR[lfCT.R[c]], glo.hoodTCT, glo.hoodVCT, glo.hoodCVCT);
		}
	}

	private void initCellsV() {
		glo.actDirV = new Vector3[lfV.nC];
		glo.pIdV = new int[lfV.nC];
		glo.hoodTV.Clear(); glo.hoodVV.Clear(); glo.hoodCVV.Clear();
		for (int c = 0; c < lfV.nC; c++) {
			glo.actDirV[c] = lfV.cDir[c];
			glo.pIdV[c] = -1;
			addHood(lfV.cPos, lfV.cDir[c], (int[])lfV.iA[c], (float[])lfV.dA[c], c, glo.CV[lfV.R[c]], glo.CVR[lfV.R[c]], glo.hoodTV, glo.hoodVV, glo.hoodCVV);
		}
	}

	private void addHood(Vector3[] cPos, Vector3 cDir, int[] iaN, float[] daN, int c, float cv, float cvr, ArrayList hoodT, ArrayList hoodV, ArrayList hoodCV) {

		int n = iaN.Length;
		int[] hT = new int[n];
		Vector3[] hV = new Vector3[n];
		float[] hCV = new float[n];
		Vector3 f = cDir.normalized;

		for (int i = 0; i < n; i++) {
			int nb = iaN[i];
			if (nb > -1) {
				Vector3 u = cPos[nb] - cPos[c];
				float d = daN != null ? daN[i] : glo.conv * u.magnitude;
				hV[i] = u.normalized;
				hCV[i] = Mathf.Max(cv * (cvr + (1f - cvr) * Mathf.Abs(Vector3.Dot(hV[i], f))), glo.CVMin);
				hT[i] = Mathf.RoundToInt(d / hCV[i]);
			}
		}
		hoodT.Add(hT);
		hoodV.Add(hV);
		hoodCV.Add(hCV);
	}

	//------------------------------------------------------------------------------------
	// region parameters

	/// <summary>
	/// Restitution amplitude B of a region: the slope factor restAPDBf times the region's APD, so
	/// that APD - B·e^(C·DI) falls by that fraction at a zero diastolic interval.
	/// </summary>
	public float calcRestAPDB(int region) {
		return glo.restAPDBf[region] * glo.APDepi[region];
	}

	/// <summary>
	/// As calcRestAPDB, for the conduction velocity: restCVBf times the region's CV.
	/// </summary>
	public float calcRestCVB(int region) {
		return glo.restCVBf[region] * glo.CV[region];
	}

	//------------------------------------------------------------------------------------
	// pacing

	/// <summary>
	/// Stimulus volts (sense false: paVMin..paVMax onto paVVMin..paVVMax) or sensing mV (sense true:
	/// paSMin..paSMax onto paSVMin..paSVMax) to the normalised threshold scale, increasing.
	/// </summary>
	public float convertVtoN(float volts, bool sense) {
		float vMin, vMax, nMin, nMax;
		if (sense) { vMin = glo.paSMin; vMax = glo.paSMax; nMin = glo.paSVMin; nMax = glo.paSVMax; }
		else { vMin = glo.paVMin; vMax = glo.paVMax; nMin = glo.paVVMin; nMax = glo.paVVMax; }
		float x = (volts - vMin) / (vMax - vMin);
		float y = (x < 0 ? -1f : 1f) * Mathf.Pow(Mathf.Abs(x), dialPow);
		return nMin + y * (nMax - nMin);
	}

	/// <summary>
	/// The inverse of convertVtoN.
	/// </summary>
	public float convertNtoV(float n, bool sense) {
		float vMin, vMax, nMin, nMax;
		if (sense) { vMin = glo.paSMin; vMax = glo.paSMax; nMin = glo.paSVMin; nMax = glo.paSVMax; }
		else { vMin = glo.paVMin; vMax = glo.paVMax; nMin = glo.paVVMin; nMax = glo.paVVMax; }
		float y = (n - nMin) / (nMax - nMin);
		float x = (y < 0 ? -1f : 1f) * Mathf.Pow(Mathf.Abs(y), 1f / dialPow);
		return vMin + x * (vMax - vMin);
	}

	/// <summary>
	/// First step of every pacing set-up: no lead outputs, leads not embedded in the pathology go
	/// back to the default output and sensitivity, and the beat-to-beat threshold variations are
	/// drawn again.
	/// </summary>
	public void initVoltage() {
		for (int i = 0; i < glo.nPA; i++) {
			glo.paV[i] = 0;
			if (!glo.paEmbeded[i]) {
				glo.paVV[i] = convertVtoN(glo.paVDef, false);
				glo.paSV[i] = convertVtoN(glo.paSDef, true);
			}
		}
		glo.paVrand = Random.Range(glo.paVrandMin, glo.paVrandMax);
		glo.paSrand = Random.Range(glo.paSrandMin, glo.paSrandMax);
	}

	/// <summary>
	/// Puts a lead back at its default cell and tissue, where the start put it (the screens'
	/// markers read its cell on every page); the temporary dual generator's atrial lead (7) at its
	/// atrial default.
	/// </summary>
	public void resetPAId(int paceId) {
		glo.paId[paceId] = glo.paIdDef;
		glo.paFA[paceId] = glo.paFADef;
		glo.paFCT[paceId] = glo.paFCTDef;
		glo.paFV[paceId] = glo.paFVDef;
		// the high right atrium, so that wire 2 starts apart from wire 1
		if (paceId == 7) {
			glo.paId[paceId] = glo.paIdRA1;
			glo.paFA[paceId] = true;
			glo.paFCT[paceId] = glo.paFV[paceId] = false;
		}
	}

	/// <summary>
	/// Stops every lead and puts it back at its default cell; with b the ectopic foci that a pathology embeds (paEmbeded)
	/// go on firing, as closing the pacing tools leaves the rhythm of the case.
	/// </summary>
	public void resetPAall(bool b) {
		for (int i = 0; i < glo.nPA; i++) {
			if (!b || !glo.paEmbeded[i]) {
				glo.paF[i] = false;
				glo.paGO[i] = false;
				glo.paV[i] = 0;
				glo.paEmbeded[i] = false;
				glo.paLabelF[i] = false;
				resetPAId(i);
			}
		}
	}

	/// <summary>
	/// Moves the lead's marker onto its cell, in the tissue its flags name.
	/// </summary>
	public void setMarkerPA(int paceId) {
		int c = glo.paId[paceId];
		if (c > -1) {
			if (glo.paFA[paceId]) {
				mark.paM[paceId].transform.position = lfA.cPos[c];
			} else if (glo.paFCT[paceId]) {
				mark.paM[paceId].transform.position = lfCT.cPos[c];
			} else if (glo.paFV[paceId]) {
				mark.paM[paceId].transform.position = lfV.cPos[c];
			}
		}
	}

	/// <summary>
	/// Display gains: the ECG gain of the frame rate (as closeCEPpacing sets it), and the EGM
	/// gains. While an EP-catheter electrode stimulates (lead 8, reset false) its own channel runs
	/// at half gain, the plainest cut for the stimulus artefact; a reset or id -1 puts all EGM
	/// gains back to 1.
	/// </summary>
	public void scaleECG(int id, bool b) {

		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}
		if (b || id < 0) {
			glo.EPwHRAscf = 1f;
			glo.EPwHISscf = 1f;
			glo.EPwCSscf = 1f;
			glo.EPwRVAscf = 1f;
			glo.ablSCF = 1f;
		} else if (id == 8) {
			// epWirePid: HRA 1, HIS 2-4, CS 5-9, RVA 10, ABL 11-12
			int p = glo.epWirePid;
			if (p == 1) glo.EPwHRAscf = 0.5f;
			else if (p >= 2 && p <= 4) glo.EPwHISscf = 0.5f;
			else if (p >= 5 && p <= 9) glo.EPwCSscf = 0.5f;
			else if (p == 10) glo.EPwRVAscf = 0.5f;
			else if (p >= 11 && p <= 12) glo.ablSCF = 0.5f;
		}
	}

	//------------------------------------------------------------------------------------
	// EGM electrodes

	/// <summary>
	/// EGM electrode slot (0 HRA, 1-3 HIS, 4-8 CS, 9 RVA, 10-11 ABL) at a catheter point: the
	/// nearest cell of any tissue within one electrode spacing (10, as dropAblTip spaces abl1 and
	/// abl2). Returns false when no cell is that close.
	/// </summary>
	public bool findCathTipCell(int catheter, Vector3 pos) {

		int tissue;
		int c = nearestCell(pos, out tissue);
		if (c > -1) {
			Vector3 p = tissue == 0 ? lfA.cPos[c] : (tissue == 1 ? lfCT.cPos[c] : lfV.cPos[c]);
			if ((p - pos).sqrMagnitude <= 100f) {
				setEGM(catheter, tissue, c);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// HRA at its default site: the atrial pacing cell paIdRA1 and its neighbours.
	/// </summary>
	public void findDefaultHRAcells() {
		glo.paIdRAa = glo.paIdRA1;
		setEGM(0, 0, glo.paIdRAa);
		glo.paIdRAb = glo.egmIdB[0];
		glo.paIdRAc = glo.egmIdC[0];
	}

	/// <summary>
	/// HIS 1-3 on the default conduction-system cells paIdHIS1a..paIdHIS3c.
	/// </summary>
	public void findDefaultHIScells() {
		setEGMcells(1, 1, glo.paIdHIS1a, glo.paIdHIS1b, glo.paIdHIS1c);
		setEGMcells(2, 1, glo.paIdHIS2a, glo.paIdHIS2b, glo.paIdHIS2c);
		setEGMcells(3, 1, glo.paIdHIS3a, glo.paIdHIS3b, glo.paIdHIS3c);
	}

	/// <summary>
	/// CS 1 (distal, slot 8) at the coronary-sinus cell nearest paIdLA (CS distal), CS 2-5 (slots
	/// 7..4) at evenly spaced CS cells going proximal, ordered by distance from CS 1.
	/// </summary>
	public void findDefaultCScells() {

		ArrayList cs = new ArrayList();
		for (int c = 0; c < lfA.nC; c++) {
			if (lfA.CS[c]) cs.Add(c);
		}
		if (cs.Count == 0) {
			for (int c = 0; c < lfA.nC; c++) cs.Add(c);
		}
		Vector3 pd = lfA.cPos[glo.paIdLA];
		int d1 = (int)cs[0];
		for (int i = 1; i < cs.Count; i++) {
			if ((lfA.cPos[(int)cs[i]] - pd).sqrMagnitude < (lfA.cPos[d1] - pd).sqrMagnitude) d1 = (int)cs[i];
		}
		float[] dist = new float[cs.Count];
		int[] ids = new int[cs.Count];
		for (int i = 0; i < cs.Count; i++) {
			ids[i] = (int)cs[i];
			dist[i] = (lfA.cPos[ids[i]] - lfA.cPos[d1]).sqrMagnitude;
		}
		System.Array.Sort(dist, ids);
		int step = System.Math.Max(ids.Length / 5, 1);
		for (int j = 0; j < 5; j++) {
			int c = ids[System.Math.Min(j * step, ids.Length - 1)];
			setEGM(8 - j, 0, c);
		}
		glo.paIdCS1a = glo.egmIdA[8]; glo.paIdCS1b = glo.egmIdB[8]; glo.paIdCS1c = glo.egmIdC[8];
		glo.paIdCS2a = glo.egmIdA[7]; glo.paIdCS2b = glo.egmIdB[7]; glo.paIdCS2c = glo.egmIdC[7];
		glo.paIdCS3a = glo.egmIdA[6]; glo.paIdCS3b = glo.egmIdB[6]; glo.paIdCS3c = glo.egmIdC[6];
		glo.paIdCS4a = glo.egmIdA[5]; glo.paIdCS4b = glo.egmIdB[5]; glo.paIdCS4c = glo.egmIdC[5];
		glo.paIdCS5a = glo.egmIdA[4]; glo.paIdCS5b = glo.egmIdB[4]; glo.paIdCS5c = glo.egmIdC[4];
	}

	/// <summary>
	/// RVA at the RV apex coil cell paIdRVa.
	/// </summary>
	public void findDefaultRVAcells() {
		setEGM(9, 2, glo.paIdRVa);
	}

	/// <summary>
	/// The ablation pair at its marker (abl1, the tip, and abl2): the nearest cell of any tissue,
	/// then the nearest cell of the same tissue to abl2 for the proximal pair. The tissue flags
	/// follow the tip cell and the markers move onto it, as a dropped tip does.
	/// </summary>
	public void findDefaultABLcells() {

		int tissue;
		int c = nearestCell(mark.abl1.transform.position, out tissue);
		if (c > -1) {
			setEGM(10, tissue, c);
			glo.ablAF = tissue == 0;
			glo.ablCTF = tissue == 1;
			glo.ablVF = tissue == 2;
			Vector3[] cPos = tissue == 0 ? lfA.cPos : (tissue == 1 ? lfCT.cPos : lfV.cPos);
			mark.abl1.transform.position = cPos[c];
			mark.abl2.transform.position = cPos[c] + glo.ablDV;

			int c2 = -1;
			float dmin = Mathf.Infinity;
			for (int i = 0; i < cPos.Length; i++) {
				if (i != glo.egmIdA[10] && i != glo.egmIdB[10] && i != glo.egmIdC[10]) {
					float d = (cPos[i] - mark.abl2.transform.position).sqrMagnitude;
					if (d < dmin) { dmin = d; c2 = i; }
				}
			}
			if (c2 > -1) setEGM(11, tissue, c2);
		}
	}

	/// <summary>
	/// Conduction-system pacing sites: the selective (S) site is the branch cell (His ctIdHIS,
	/// RBB ctIdRBB, LBB ctIdLBB, LAF ctIdLAF, LPF ctIdLPF), the non-selective (NS) site the
	/// exterior cell next to it (neighbour slot 3); LVS the septal V cell nearest the LBB cell.
	/// </summary>
	public void findCSPcells() {

		glo.cspSHBid = ctCell(glo.ctIdHIS);
		glo.cspNSHBid = ctOuter(glo.cspSHBid);
		glo.cspSRBBid = ctCell(glo.ctIdRBB);
		glo.cspNSRBBid = ctOuter(glo.cspSRBBid);
		glo.cspSLBBid = ctCell(glo.ctIdLBB);
		glo.cspNSLBBid = ctOuter(glo.cspSLBBid);
		glo.cspSLAFid = ctCell(glo.ctIdLAF);
		glo.cspNSLAFid = ctOuter(glo.cspSLAFid);
		glo.cspSLPFid = ctCell(glo.ctIdLPF);
		glo.cspNSLPFid = ctOuter(glo.cspSLPFid);

		Vector3 p = lfCT.cPos[glo.cspSLBBid];
		int lvs = -1, any = -1;
		float dS = Mathf.Infinity, dAny = Mathf.Infinity;
		for (int c = 0; c < lfV.nC; c++) {
			float d = (lfV.cPos[c] - p).sqrMagnitude;
			if (d < dAny) { dAny = d; any = c; }
			if (lfV.SE[c] && d < dS) { dS = d; lvs = c; }
		}
		glo.cspLVSid = lvs > -1 ? lvs : any;
	}

	private int ctCell(int c) {
		return System.Math.Max(0, System.Math.Min(c, lfCT.nC - 1));
	}

	private int ctOuter(int c) {
		int o = ((int[])lfCT.iA[c])[3];
		return o > -1 ? o : c;
	}

	/// <summary>
	/// Re-picks the bipolar partner cells of an electrode around its cell (after a change of the
	/// distance weighting).
	/// </summary>
	public void updateEGM(int egmIndex) {
		int tissue = glo.egmFA[egmIndex] ? 0 : (glo.egmFCT[egmIndex] ? 1 : (glo.egmFV[egmIndex] ? 2 : -1));
		if (tissue > -1) {
			setEGM(egmIndex, tissue, glo.egmIdA[egmIndex]);
		}
	}

	// electrode slot s on cell c of tissue t (0 A, 1 CT, 2 V), with its two partner cells
	private void setEGM(int s, int t, int c) {
		int b, cc;
		if (t == 1) {
			// as the ablation tip does in the conduction system
			b = System.Math.Min(c + 7, lfCT.nC - 1);
			cc = b;
		} else {
			int[] ia = t == 0 ? (int[])lfA.iA[c] : (int[])lfV.iA[c];
			b = -1; cc = -1;
			for (int i = 0; i < ia.Length; i++) {
				if (ia[i] > -1) {
					if (b < 0) b = ia[i];
					else if (cc < 0) { cc = ia[i]; break; }
				}
			}
			if (b < 0) b = c;
			if (cc < 0) cc = b;
		}
		setEGMcells(s, t, c, b, cc);
	}

	private void setEGMcells(int s, int t, int a, int b, int c) {
		glo.egmIdA[s] = a;
		glo.egmIdB[s] = b;
		glo.egmIdC[s] = c;
		glo.egmFA[s] = t == 0;
		glo.egmFCT[s] = t == 1;
		glo.egmFV[s] = t == 2;
	}

	// nearest live cell of any tissue (tissue 0 A, 1 CT, 2 V), or -1
	private int nearestCell(Vector3 pos, out int tissue) {
		int best = -1;
		float dmin = Mathf.Infinity;
		tissue = -1;
		for (int c = 0; c < lfA.nC; c++) {
			if (lfA.on[c] && !lfA.abe[c]) {
				float d = (lfA.cPos[c] - pos).sqrMagnitude;
				if (d < dmin) { dmin = d; best = c; tissue = 0; }
			}
		}
		for (int c = 0; c < lfCT.nC; c++) {
			float d = (lfCT.cPos[c] - pos).sqrMagnitude;
			if (d < dmin) { dmin = d; best = c; tissue = 1; }
		}
		for (int c = 0; c < lfV.nC; c++) {
			if (lfV.on[c] && !lfV.abe[c]) {
				float d = (lfV.cPos[c] - pos).sqrMagnitude;
				if (d < dmin) { dmin = d; best = c; tissue = 2; }
			}
		}
		return best;
	}

	/// <summary>
	/// The EGM signals' far fields: per requested tissue, the three nearest cells of the other
	/// tissues (A: V; CT: A and V; V: A) and their distance normalised to the largest one.
	/// </summary>
	private void initEGMsignals() {
		if (glo.egmInitAF) {
			nearCells(lfA.cPos, lfV.cPos, lfA.nearVa, lfA.nearVb, lfA.nearVc, lfA.nearVdistN);
			egmAF = true;
		}
		if (glo.egmInitCTF) {
			nearCells(lfCT.cPos, lfA.cPos, lfCT.nearAa, lfCT.nearAb, lfCT.nearAc, lfCT.nearAdistN);
			nearCells(lfCT.cPos, lfV.cPos, lfCT.nearVa, lfCT.nearVb, lfCT.nearVc, lfCT.nearVdistN);
			egmCTF = true;
		}
		if (glo.egmInitVF) {
			nearCells(lfV.cPos, lfA.cPos, lfV.nearAa, lfV.nearAb, lfV.nearAc, lfV.nearAdistN);
			egmVF = true;
		}
		glo.egmInitAF = false;
		glo.egmInitCTF = false;
		glo.egmInitVF = false;
		glo.egmInitF = false;
		glo.egmInitialisedF = egmAF && egmCTF && egmVF;
	}

	private void nearCells(Vector3[] from, Vector3[] to, int[] a, int[] b, int[] c, float[] dN) {

		float dMax = 0;
		for (int i = 0; i < from.Length; i++) {
			float d1 = Mathf.Infinity, d2 = Mathf.Infinity, d3 = Mathf.Infinity;
			int j1 = 0, j2 = 0, j3 = 0;
			Vector3 p = from[i];
			for (int j = 0; j < to.Length; j++) {
				float d = (to[j] - p).sqrMagnitude;
				if (d < d3) {
					if (d < d1) { d3 = d2; j3 = j2; d2 = d1; j2 = j1; d1 = d; j1 = j; }
					else if (d < d2) { d3 = d2; j3 = j2; d2 = d; j2 = j; }
					else { d3 = d; j3 = j; }
				}
			}
			a[i] = j1; b[i] = j2; c[i] = j3;
			dN[i] = Mathf.Sqrt(d1);
			if (dN[i] > dMax) dMax = dN[i];
		}
		if (dMax > 0) {
			for (int i = 0; i < from.Length; i++) dN[i] /= dMax;
		}
	}

	//------------------------------------------------------------------------------------
	// catheter navigation

	public void deactivateCathNavCaths() {
		glo.cathNavHRA.SetActive(false);
		glo.cathNavHIS.SetActive(false);
		glo.cathNavCS.SetActive(false);
		glo.cathNavRVA.SetActive(false);
		glo.cathNavABL.SetActive(false);
	}

	/// <summary>
	/// The coloured entrance targets, one per catheter.
	/// </summary>
	public void deactivateCathNavTargets() {
		glo.cathNavRed.SetActive(false);
		glo.cathNavGreen.SetActive(false);
		glo.cathNavBlue.SetActive(false);
		glo.cathNavYellow.SetActive(false);
		glo.cathNavBlack.SetActive(false);
	}

	//------------------------------------------------------------------------------------
	// conduction system and ventricles

	/// <summary>
	/// CT fire cells per branch (R, LA, LP): ctFire* cells ending ctDeAct* cells before the branch
	/// tip (lastCT*), inside its ctRN/ctLAN/ctLPN cells. Each fire cell's Purkinje cell (pHood) is
	/// active (RPa/LAPa/LPPa), with the Purkinje cells of its side (RP or LP) up to purRange*
	/// neighbour rings, or all of them connected when the range flag is off.
	/// </summary>
	public void initCTfire() {
		for (int c = 0; c < lfCT.nC; c++) lfCT.fire[c] = false;
		for (int c = 0; c < lfV.nC; c++) {
			lfV.RPa[c] = false;
			lfV.LAPa[c] = false;
			lfV.LPPa[c] = false;
		}
		setCTfire(glo.lastCTR, glo.ctRN, glo.ctDeActR, glo.ctFireR, lfV.RPa, lfV.RP, glo.purRangeRF, glo.purRangeR);
		setCTfire(glo.lastCTLA, glo.ctLAN, glo.ctDeActLA, glo.ctFireLA, lfV.LAPa, lfV.LP, glo.purRangeLF, glo.purRangeLA);
		setCTfire(glo.lastCTLP, glo.ctLPN, glo.ctDeActLP, glo.ctFireLP, lfV.LPPa, lfV.LP, glo.purRangeLF, glo.purRangeLP);
	}

	private void setCTfire(int last, int n, int deAct, int fire, bool[] pa, bool[] pur, bool rangeF, int range) {
		for (int i = 0; i < fire; i++) {
			int c = last - deAct - i;
			if (c <= last - n || c < 0 || c >= lfCT.nC) break;
			lfCT.fire[c] = true;
			int pc = lfCT.pHood[c];
			if (pc > -1) {
				markPurkinje(pc, pa, pur, rangeF ? range : lfV.nC);
			}
		}
	}

	// breadth-first over the V neighbours of the Purkinje side, up to the given rings
	private void markPurkinje(int pc, bool[] pa, bool[] pur, int rings) {
		ArrayList ring = new ArrayList();
		pa[pc] = true;
		ring.Add(pc);
		for (int r = 0; r < rings && ring.Count > 0; r++) {
			ArrayList next = new ArrayList();
			foreach (int c in ring) {
				int[] ia = (int[])lfV.iA[c];
				for (int i = 0; i < ia.Length; i++) {
					int nb = ia[i];
					if (nb > -1 && pur[nb] && !pa[nb]) {
						pa[nb] = true;
						next.Add(nb);
					}
				}
			}
			ring = next;
		}
	}

	/// <summary>
	/// Shows the CT fire cells white; SimCT's default colours (CTcellColDefF) take them back.
	/// </summary>
	public void hiliteCTfire() {
		for (int c = 0; c < lfCT.nC; c++) {
			if (lfCT.fire[c]) lfCT.cCol[c] = Color.white;
		}
	}

	public void unHiliteCTfire() {
		glo.CTcellColDefF = true;
	}

	/// <summary>
	/// Base cells: the per-cell base weight cD of the ventricles (baseAPD adaptation in SimP and
	/// SimV), as loaded, capped at baseLimit while baseLimitF is on.
	/// </summary>
	public void initBaseCells() {
		if (cD0 == null) cD0 = (float[])lfV.cD.Clone();
		for (int c = 0; c < lfV.nC; c++) {
			lfV.cD[c] = glo.baseLimitF ? Mathf.Min(cD0[c], glo.baseLimit) : cD0[c];
		}
	}

	/// <summary>
	/// Per-cell density weight of the ventricular ECG terms: dens^cellDensPow, or 1 with
	/// cellDensF off.
	/// </summary>
	public void initCellDensPow() {
		for (int c = 0; c < lfV.nC; c++) {
			lfV.densPow[c] = glo.cellDensF ? Mathf.Pow(lfV.dens[c], glo.cellDensPow) : 1f;
		}
	}

	// LV volume from the mean contraction of the LV cells (conLVA % radial shortening at full
	// contraction), as an ellipsoid scaled from the end-diastolic volume
	private void measureLV() {
		float s = 0;
		int n = 0;
		for (int c = 0; c < lfV.nC; c++) {
			if (lfV.LV[c]) {
				s += lfV.conV[c];
				n++;
			}
		}
		float r = 1f - glo.conLVA / 100f * (n > 0 ? s / n : 0f);
		glo.lvefV = glo.lvefEDV * r * r * r;
		if (glo.lvefV < glo.lvefESVmin) glo.lvefESVmin = glo.lvefV;
	}

	//------------------------------------------------------------------------------------
	// ECG

	/// <summary>
	/// Per-cell lead weights of the surface leads that calcEHV reads (0-2 limb, 6-11 chest): the
	/// potential falls with distance, so a cell weighs (dRef / d)^cellDistPow (1 with cellDistF off),
	/// d its distance to the lead's electrode and dRef 1.5 times the shortest electrode-cell distance
	/// of all these leads: lead II's R wave is then about 1 mV, as the 10 mm/mV display and the
	/// 0.5 mV sync threshold expect. The far limb electrodes thus see the heart weaker than the
	/// chest ones, as the lead gains of calcEHV (1 limb, 0.04-0.14 chest) expect. Limb channels 0,
	/// 1, 2 sit at the left arm, right arm and left leg (ECG.calcSignal), the chest channels at
	/// V1-V6; products 4, 8 and 9 use the alternative electrode set, as LoadECGL does.
	/// </summary>
	public void calcLeadDistances() {

		bool alt = glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9;
		int[] e = new int[12];
		for (int si = 0; si < 12; si++) {
			if (si == 0) e[si] = alt ? 12 : 1;
			else if (si == 1) e[si] = alt ? 11 : 0;
			else if (si == 2) e[si] = alt ? 13 : 2;
			else if (si >= 6) e[si] = alt ? si + 9 : si - 2;
			else e[si] = -1;
		}
		float dRef = Mathf.Infinity;
		for (int si = 0; si < 12; si++) {
			if (e[si] > -1) {
				Vector3 p = lECGL.ecgL[e[si]];
				dRef = Mathf.Min(dRef, minDist(lfA.cPos, p));
				dRef = Mathf.Min(dRef, minDist(lfCT.cPos, p));
				dRef = Mathf.Min(dRef, minDist(lfV.cPos, p));
			}
		}
		dRef *= 1.5f;
		for (int si = 0; si < 12; si++) {
			if (e[si] < 0) continue;
			Vector3 p = lECGL.ecgL[e[si]];
			float[] wA = leadWeights(lfA.cPos, p, dRef);
			float[] wCT = leadWeights(lfCT.cPos, p, dRef);
			float[] wV = leadWeights(lfV.cPos, p, dRef);
			if (si < 3) {
				glo.ecgDA[si] = wA;
				glo.ecgDCT[si] = wCT;
				glo.ecgDV[si] = wV;
			} else {
				ArrayList a = new ArrayList(); a.Add(wA);
				ArrayList ct = new ArrayList(); ct.Add(wCT);
				ArrayList v = new ArrayList(); v.Add(wV);
				glo.ecgDA[si] = a;
				glo.ecgDCT[si] = ct;
				glo.ecgDV[si] = v;
			}
		}
	}

	private float minDist(Vector3[] cPos, Vector3 p) {
		float d = Mathf.Infinity;
		for (int c = 0; c < cPos.Length; c++) d = Mathf.Min(d, (cPos[c] - p).magnitude);
		return d;
	}

	private float[] leadWeights(Vector3[] cPos, Vector3 p, float dRef) {
		float[] w = new float[cPos.Length];
		for (int c = 0; c < cPos.Length; c++) {
			float d = Mathf.Max((cPos[c] - p).magnitude, glo.small);
			w[c] = glo.cellDistF ? Mathf.Pow(Mathf.Min(dRef / d, 1f), glo.cellDistPow) : 1f;
		}
		return w;
	}

	/// <summary>
	/// Clears the scrolled heart-vector history.
	/// </summary>
	public void resetEHVTscroll() {
		for (int i = 0; i < glo.EHVstore.Length; i++) {
			glo.EHVstore[i] = Vector3.zero;
		}
	}

	/// <summary>
	/// Redraws the heart-vector projection (SetLLV) from the cleared history.
	/// </summary>
	public void resetEHVPTscroll() {
		if (glo.ehvpF) {
			glo.updateEHVP = true;
		}
	}

	public void resetPRinterval() {
		glo.ecgPRst = -1;
		glo.ecgPRet = -1;
		glo.ecgPRx = -1;
		glo.ecgPRy = -1;
		glo.ecgPRsdt = 0;
	}

	public void resetRRinterval() {
		glo.ecgRRst = -1;
		glo.ecgRRet = -1;
		glo.ecgRRx = -1;
		glo.ecgRRy = -1;
		glo.ecgRRsdt = 0;
	}

	//------------------------------------------------------------------------------------
	// colours, titles and screen

	/// <summary>
	/// Derived colour-map terms of the AP colours from their range (apCMin..apCMax) and hue and
	/// saturation ends: the spans and their change per unit of potential.
	/// </summary>
	public void initAPCol() {
		glo.deltaCAP = glo.apCMax - glo.apCMin;
		glo.deltaH = glo.dH - glo.rH;
		glo.ratioH = glo.deltaH / glo.deltaCAP;
		glo.deltaS = glo.dS - glo.rS;
		glo.ratioS = glo.deltaS / glo.deltaCAP;
		glo.deltaCTH = glo.CTdH - glo.CTrH;
		glo.ratioCTH = glo.deltaCTH / glo.deltaCAP;
		glo.deltaCTS = glo.CTdS - glo.CTrS;
		glo.ratioCTS = glo.deltaCTS / glo.deltaCAP;
	}

	/// <summary>
	/// The title sent with the forms and the short title with the version for the menus. No
	/// product name is in the code, so the title is the plain one.
	/// </summary>
	public void initProductTitle() {
		glo.title = "Cardiac Simulator";
		glo.titleV = glo.title + " v" + glo.version.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
	}

	// font sizes scaled by fontS; nothing in the code reads them, so the base sizes are the plainest set
	private void scaleFont() {
		int[] baseSize = {10, 12, 14, 16, 20, 24};
		glo.fontSize = new int[baseSize.Length];
		for (int i = 0; i < baseSize.Length; i++) {
			glo.fontSize[i] = Mathf.RoundToInt(baseSize[i] * glo.fontS);
		}
	}

	/// <summary>
	/// The rectangles of the menus, tooltip, text window, quiz answers and the windows, from the
	/// layout units (bs, sp, bsL, titleSize, resX/resY, resText*). Menus drop below the top bar
	/// where TutoGui draws their buttons; the windows start inside the EP area, sized in bs for
	/// their rows (the plainest sizes: nothing else sets them).
	/// </summary>
	public void resetRect() {

		float bs = glo.bs;
		float sp = glo.sp;
		float ts = glo.titleSize;
		float top = ts + 2 * sp;

		// main menu under its button (first of the top bar), tutorial menu beside it
		float x0 = glo.devModel != null && glo.devModel.Contains("iPhone") ? sp + 3 * ts : sp + ts;
		glo.mainMenuRect = new Rect(x0, top, 14 * bs, 20 * 1.5f * bs);
		// Tuto0nav draws fourteen groups, rows of 1.2 bs
		glo.tutoMenuRect = new Rect(glo.mainMenuRect.xMax, top, 14 * bs, 14 * 1.2f * bs);
		// submenus beside it: each Tuto*nav keeps this x and sets its own y and size
		glo.tutoSubMenuRect.x = glo.tutoMenuRect.xMax;

		// language menu under the language button: its place in the top bar, as TutoGui counts it
		int k = 2;
		if ((glo.ipPassF || glo.productTag == 15) &&
			(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer ||
			 Application.platform == RuntimePlatform.WebGLPlayer ||
			 (Application.platform == RuntimePlatform.IPhonePlayer && glo.lockTag == 2) ||
			 (Application.platform == RuntimePlatform.Android && glo.lockTag == 2))) k++;
		if (glo.productTag == 1) k++;
		if (glo.languageId == 0 && !glo.noInternetF) k++;
		glo.languageMenuRect = new Rect(x0 + k * (ts + sp), sp + ts + 2 * sp, ts, 7 * (ts + sp));

		glo.toolTipRectSmall = new Rect(0, 0, 16 * bs, 1.5f * bs);
		glo.toolTipRectLarge = new Rect(0, 0, 24 * bs, 3 * bs);

		// text window at the right (a bar while minimised), its text body and the three action rows,
		// these inside the window (WWWTextWindow draws them in it, MarkerIndex adds its origin)
		glo.tutoTextRect = new Rect(glo.resX - glo.resTextX - sp, glo.bsL + 3 * sp, glo.resTextX, glo.tutoTextMinF ? ts + 4 * sp : glo.resTextY);
		float tx = sp;
		float tw = glo.resTextX - 2 * sp;
		glo.iRe1 = new Rect(tx, ts + 2 * sp, tw, glo.resTextYt);
		// the rows end above the page and level buttons (up to 2 bs high) at the bottom of the window
		float ah = (glo.resTextYa - 2 * bs - 2 * sp) / 3f;
		glo.iRe2a = new Rect(tx, glo.iRe1.yMax + sp, tw, ah - sp);
		glo.iRe2b = new Rect(tx, glo.iRe2a.y + ah, tw, ah - sp);
		glo.iRe2c = new Rect(tx, glo.iRe2b.y + ah, tw, ah - sp);

		// quiz: question and four answers, inside the text window
		glo.tutoMCQRect0 = new Rect(2 * sp, ts + 2 * sp, glo.resTextX - 4 * sp, 3 * bs);
		glo.tutoMCQRect1 = new Rect(2 * sp, glo.tutoMCQRect0.yMax + sp, glo.resTextX - 4 * sp, 2 * bs);
		glo.tutoMCQRect2 = new Rect(2 * sp, glo.tutoMCQRect1.yMax + sp, glo.resTextX - 4 * sp, 2 * bs);
		glo.tutoMCQRect3 = new Rect(2 * sp, glo.tutoMCQRect2.yMax + sp, glo.resTextX - 4 * sp, 2 * bs);
		glo.tutoMCQRect4 = new Rect(2 * sp, glo.tutoMCQRect3.yMax + sp, glo.resTextX - 4 * sp, 2 * bs);

		// windows inside the EP area
		float ex = 2 * sp;
		float ey = top + glo.bsL + sp;
		// the parameter panel's rows reach 19 bs (AV toggle, escape toggle, the + buttons)
		glo.paramRect = new Rect(ex, ey, 20 * bs, 24 * bs);
		// the pacing unit's window leaves 12 bs on its left for what is drawn beside it (level 57's
		// exercise notice, 10 bs; Marker's output labels, 12 bs)
		glo.paPESuRect = new Rect(ex + 12 * bs, ey, 12 * bs, 16 * bs);
		glo.paPEScRect = new Rect(ex, ey, 12 * bs, 16 * bs);
		glo.paABLcRect = new Rect(ex, ey, 12 * bs, 8 * bs);
		// the dual EPG's pause key and its ring reach 22.85 bs (the single EPG's lock key 16.22 bs)
		glo.paPESepgRect = new Rect(ex, ey, 12 * bs, 23 * bs);
		glo.cathNavRect = new Rect(ex, ey, 12 * bs, 10 * bs);
		glo.graphRect = new Rect(ex, ey, 16 * bs, 10 * bs);
		// the MPP panel: the title and ten rows of bs + 2 sp
		glo.mppGuiRect = new Rect(ex, ey, 14 * bs, 16 * bs);
		// the vector list's seven rows reach 12 bs + 15 sp, the delay window's arrows 8 bs + 7 sp
		glo.mppVectorRect = new Rect(ex, ey, 14 * bs, 12 * bs + 16 * sp);
		glo.mppDelayRect = new Rect(ex, ey, 14 * bs, 8 * bs + 8 * sp);
		glo.mppRVLeadRect = new Rect(ex, ey, 12 * bs, 8 * bs);
		glo.mppRVLVRect = new Rect(ex, ey, 14 * bs, 10 * bs);
		glo.mppMeasureRect = new Rect(ex, ey, 14 * bs, 10 * bs);
		// the sync AV window's toggle reaches 7 bs + 12 sp, its AV delay row's + key 15.5 bs
		glo.mppSyncAVRect = new Rect(ex, ey, 16 * bs, 7 * bs + 13 * sp);

		// centred windows: notices, image, ECG and test windows
		glo.purchaseRect = centred(24 * bs, 12 * bs);
		glo.rndRect = centred(24 * bs, 12 * bs);
		glo.imgWrect = centred(30 * bs, 20 * bs);
		glo.ecgRect = centred(glo.resECGXnl, glo.resECGYnl);
		glo.ecgRectMPP = centred(glo.resECGXnl, glo.resECGYnl);
		glo.ecgTestRect = centred(40 * bs, 30 * bs);
		// quiz: WWWEcgQuiz draws its rows 20 bs wide from x = bs and down to 16 bs + 4 sp
		glo.quizRect = centred(22 * bs, 17 * bs + 5 * sp);
	}

	private Rect centred(float w, float h) {
		return new Rect((glo.resX - w) / 2f, (glo.resY - h) / 2f, w, h);
	}
}
