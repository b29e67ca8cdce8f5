/*
 * Runs a grid of cells held in the LoadA component, one simulation step per frame, and reads and
 * writes shared flags and parameters in the Global component. In Update, while glo.go and glo.aF
 * are set and the simulation is not paused, it does one of three things: it resets every cell, it
 * applies a defibrillating shock, or it runs cell2cellA. cell2cellA applies outside triggers,
 * updates each cell, applies pacing, then spreads activation to neighbours. Update and LateUpdate
 * also serve one-shot request flags set elsewhere, clearing each after use, and open and close the
 * recording windows for the isochrone and voltage maps by comparing glo.T with their Tmin/Tmax.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SimA : MonoBehaviour {

    private GameObject scr, lA;
    private Global glo;
    private Timer tim;
    private Pacing pac;
    private LoadA lfA;
    private LoadSAAV lSA;
    private LoadAP lAP;
    private SimInit simI;
    private Marker mark;

    /// <summary>
    /// Every absolute path must exist in the scene when Awake runs. lA is kept so that LoadA and
    /// LoadSAAV come from the same object.
    /// </summary>
    void Awake () {

        scr = GameObject.Find("/Scr");
        glo = scr.GetComponent<Global>();
        tim = scr.GetComponent<Timer>();
        pac = GameObject.Find("/Scr2").GetComponent<Pacing>();

        lA = GameObject.Find("/Fiber/A");
        lfA = lA.GetComponent<LoadA>();
        lSA = lA.GetComponent<LoadSAAV>();

        lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();

        simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();
    }

    void Update () {

        // Everything depends on glo.go, so request flags stay set until go becomes true.
        if (glo.go) {

            if (glo.aF && !glo.pauseS) {

                // A reset outranks a defibrillation in the same frame. If both are set, defibA is
                // not cleared and the shock runs on the next unpaused frame.
                if (glo.simAOnce || glo.repoAF) {
                    repolarizeA();
                    resetLandmarksA();
                    glo.simAOnce = false;
                    glo.repoAF = false;
                } else if (glo.defibA) {
                    defibrillateA();
                    glo.defibA = false;
                } else {
                    cell2cellA();
                }
            }

            // These one-shot jobs run whenever go is set, even while paused.
            if (glo.AcellColDefF) {
                colorAdef();
                glo.AcellColDefF = false;
            }

            if (glo.aIsoMapClearF) {
                isoMapAClear();
                glo.aIsoMapClearF = false;
            }

            if (glo.aVoltMapClearF) {
                voltMapAClear();
                glo.aVoltMapClearF = false;
            }
        }
    }

    void LateUpdate () {

        if (glo.go) {

            // While paused with scrolling enabled, every usable cell is recoloured each frame from
            // its current cAP.
            if (glo.aF && glo.pauseS && glo.tScrollF) {
                colorAap();
            }

            if (glo.resetScrollAF) {
                colorAap();
                glo.resetScrollAF = false;
            }

            if (glo.aF && !glo.pauseS) {

                /////////////////////////////////////////
                if (glo.aIsoMapF && glo.aIsoMapStartF) {
                        
                    // Example: with Tmin 100 and Tmax 300, T=150 sets the record flag that
                    // depolarizeCellA checks. T=301 closes the window, clears StartF and raises
                    // EndF, so this block is skipped until StartF is set again.
                    if (glo.T >= glo.aIsoMapTmin && glo.T <= glo.aIsoMapTmax) {
                        glo.aIsoMapRecordF = true;
                    } else if (glo.T > glo.aIsoMapTmax) {
                        glo.aIsoMapRecordF = false;
                        glo.aIsoMapStartF = false;
                        glo.aIsoMapEndF = true;
                        if (glo.sounds) {
                            mark.snd9.GetComponent<AudioSource>().Play();
                        }
                    }
                }
                /////////////////////////////////////////
                if (glo.aVoltMapF && glo.aVoltMapStartF) {
                        
                    // Inside the window each frame keeps a running maximum of cAP per cell. The
                    // first frame past Tmax turns those maxima into colours before the flags
                    // close.
                    if (glo.T >= glo.aVoltMapTmin && glo.T <= glo.aVoltMapTmax) {
                        glo.aVoltMapRecordF = true;
                        voltMapARecord();
                    } else if (glo.T > glo.aVoltMapTmax) {
                        voltMapACreate();
                        glo.aVoltMapRecordF = false;
                        glo.aVoltMapStartF = false;
                        glo.aVoltMapEndF = true;
                        if (glo.sounds) {
                            mark.snd9.GetComponent<AudioSource>().Play();
                        }
                    }
                }
                /////////////////////////////////////////
            }
        }
    }

    /// <summary>
    /// The two separate loops let every cell's cAP and pacing for this step settle before any
    /// propagation reads them. AV, abe, aba and switched-off cells are skipped throughout.
    /// </summary>
    private void cell2cellA() {
        
        if (glo.saF) {
            triggerFromSA();
        } 
        // Retrograde entry through the AV path is skipped while avBlockF is set.
        if (!glo.avBlockF && glo.AVretroF) {
            triggerFromAV();
        }
        if (glo.accessoryF) {
            triggerFromAccPath();
        }

        for (int i=0; i<lfA.nC; i++) {
            if (!lfA.AV[i] && lfA.on[i] && !lfA.abe[i] && !lfA.aba[i]) {
                updateCellA(i);
            }
        }

        if (glo.PAF) {
            paceCellA();
        }

        for (int i=0; i<lfA.nC; i++) {
            if (!lfA.AV[i] && lfA.on[i] && !lfA.abe[i] && !lfA.aba[i]) {
                propagateCellA(i);
                propagateHoodA(i);
            }
        }

        updateLandmarksA();
    }

    private void triggerFromSA() {
        
        float s0 = glo.depoThresh[2];
        // SA output is sampled at the floor of SAnsCT, so 12.7 reads saA[12]. It is compared with
        // the fixed threshold depoThresh[2]. The SA cell fires only when it is not already active.
        if (lSA.saA[Mathf.FloorToInt(glo.SAnsCT)] > s0 && !lfA.aF[glo.SAid] && !lfA.abe[glo.SAid] && !lfA.aba[glo.SAid]) {  
            depolarizeCellA(glo.SAid, -1, 0, glo.T);           
        }
    }

    private void triggerFromAV() {
        
        float thr;

        // AVFP takes priority. When both flags are set, only the FP branch is checked each step.
        if (glo.AVFP) {

            thr = glo.depoThresh[lfA.R[glo.AVstartFP]];
            // cAP carries an offset of +1, so 1f is rest. Subtracting 1 gives the value that is
            // compared with the region threshold.
            if (lfA.cAP[glo.AVstartFP] - 1f > thr && !lfA.aF[glo.FPend] && !lfA.abe[glo.FPend] && !lfA.aba[glo.FPend]) {  
                depolarizeCellA(glo.FPend, -1, 0, glo.T);
            }

        } else if (glo.AVSP) {

            thr = glo.depoThresh[lfA.R[glo.AVstartSP]];
            if (lfA.cAP[glo.AVstartSP] - 1f > thr && !lfA.aF[glo.SPend] && !lfA.abe[glo.SPend] && !lfA.aba[glo.SPend]) {  
                depolarizeCellA(glo.SPend, -1, 0, glo.T);
            } 
        }
    }

    //  accessory pathway
    private void triggerFromAccPath() {

        float thrAP;

        // Type 0 does both directions: antegrade detection, plus consuming a retrograde request.
        if (glo.accessoryFlowType == 0) {

            // antegrade to retrograde               
            if (!glo.apAnteGO) {

                thrAP = glo.depoThresh[lfA.R[glo.apA]];
                if (lfA.cAP[glo.apA] - 1f > thrAP) {
                    glo.apAnteGO = true;
                } else {
                    glo.apAnteGO = false;
                }
            }
            // The retrograde request is consumed even when apA is already active and no
            // depolarization happens.
            if (glo.apRetroGO) {
                if (!lfA.aF[glo.apA]) {
                    depolarizeCellA(glo.apA, -1, 0, glo.T);
                }
                glo.apRetroGO = false;
            }

        } else if (glo.accessoryFlowType == 1) {

            // retrograde             
            if (glo.apRetroGO) {
                if (!lfA.aF[glo.apA]) {
                    depolarizeCellA(glo.apA, -1, 0, glo.T);
                }
                glo.apRetroGO = false;
            }

        } else if (glo.accessoryFlowType == 2) {
        
            // antegrade               
            if (!glo.apAnteGO) {
                
                thrAP = glo.depoThresh[lfA.R[glo.apA]];
                if (lfA.cAP[glo.apA] - 1f > thrAP) {
                    glo.apAnteGO = true;
                } else {
                    glo.apAnteGO = false;
                }
            }
        }
    }
    
    /// <summary>
    /// Each pace channel k acts only when paF, paGO and paFA are all set and paId[k] names a usable
    /// cell. paDPF selects pacing-only mode. Otherwise paSOF selects sense-only mode, and paSPF
    /// with paINF selects inhibited dual mode.
    /// </summary>
    private void paceCellA() {
        
        int paIndx;
        float s1, s2;

        for (int k=0; k<glo.nPA; k++) {
              if (glo.paF[k] && glo.paGO[k] && glo.paFA[k]) {

                paIndx = glo.paId[k];
                if (paIndx > -1 && !lfA.AV[paIndx] && lfA.on[paIndx] && !lfA.abe[paIndx] && !lfA.aba[paIndx]) {    

                    if (glo.paDPF[k]) {
                        
                        // Without paINF the pulse fires even on an active cell, restarting it at
                        // aT = T.
                        if (!glo.paINF[k]) {    
                            if (glo.paV[k] > 0) {
                                // Example: with threshold 20 and paVrand 3, paV 25 fires and paV
                                // 22 does not. After firing, cAP is set to paV+1 to keep the +1
                                // offset.
                                s1 = glo.depoThresh[lfA.R[paIndx]] + glo.paVrand;
                                if (glo.paV[k] >= s1) {
                                    depolarizeCellA(paIndx, -1, 0, glo.T);
                                    lfA.cAP[paIndx] = glo.paV[k] + 1f;
                                    // Only the first non-embedded pace sets the spike flag and
                                    // time. Later paces leave them alone until the flag is
                                    // cleared.
                                    if (!glo.paEmbeded[k] && !glo.paSpikeApF) {
                                        glo.paSpikeApF = true;
                                        glo.paSpikeApST = glo.T;
                                    }
                                }
                            }
                        } else {
                            // With paINF the pulse only hits a resting cell. Its aT is backdated
                            // by APDfixA, so updateCellA starts reading the lAP table at index
                            // APDfixA.
                            if (glo.paV[k] > 0 && !lfA.aF[paIndx]) {    
                                s1 = glo.depoThresh[lfA.R[paIndx]] + glo.paVrand;
                                if (glo.paV[k] >= s1) {
                                    depolarizeCellA(paIndx, -1, 0, glo.T - glo.APDfixA); // set AP of length APDfix
                                    lfA.cAP[paIndx] = glo.paV[k] + 1f;
                                    if (!glo.paEmbeded[k] && !glo.paSpikeApF) {
                                        glo.paSpikeApF = true;
                                        glo.paSpikeApST = glo.T;
                                    }
                                }
                            }
                        }

                    } else {
                        
                        if (glo.paSOF[k]) {
                            
                            // A sense needs an active cell whose cAP-1 reaches paSV+paSrand. It
                            // stamps T only when paSDst or paSst has been cleared to -1.
                            if (lfA.aF[paIndx]) {
                                s2 = glo.paSV[k] + glo.paSrand;
                                if (lfA.cAP[paIndx] - 1f >= s2) {
                                    if (glo.paSDst[k] == -1 || glo.paSst[k] == -1) { 
                                        glo.paSDst[k] = glo.T;
                                        glo.paSst[k] = glo.T;
                                        if (!glo.paEmbeded[k] && !glo.paSpikeAsF) {
                                            glo.paSpikeAsF = true;
                                            glo.paSpikeAsST = glo.T;
                                        }
                                    }
                                }
                            }

                        } else if (glo.paSPF[k]) {
                            
                            // Inhibited dual mode: a sensed beat counts only outside paceBlank
                            // after the last pace, and a pace fires only outside senseBlank after
                            // the last sense. Each event stamps both timers; only without
                            // epgDualF does it also start the other event's AV delay.
                            if (glo.paINF[k]) {    
                                
                                s2 = glo.paSV[k] + glo.paSrand;
                                if (lfA.aF[paIndx] && lfA.cAP[paIndx] - 1f >= s2) {
                                    // Example: with paceBlank 50 and paPst 1000, a sense at T=1040
                                    // is ignored and one at T=1051 counts. It also stamps paPst,
                                    // which restarts the pace blanking.
                                    if ((glo.paSDst[k] == -1 || glo.paSst[k] == -1 ) && (glo.paPst[k] == -1 || (glo.paPst[k] > -1 && glo.T > glo.paPst[k] + glo.paceBlank))) { 
                                        glo.paSDst[k] = glo.T;
                                        glo.paSst[k] = glo.T;
                                        glo.paPst[k] = glo.T;
                                        if (!glo.epgDualF) {
                                            glo.paPDst[k] = glo.T;
                                        }
                                        if (!glo.paEmbeded[k] && !glo.paSpikeAsF) {
                                            glo.paSpikeAsF = true;
                                            glo.paSpikeAsST = glo.T;
                                        }
                                    }
                                } else if (glo.paV[k] > 0) {
                                    // The pace timers are stamped even when the cell is active or
                                    // paV is below threshold, so no depolarization follows.
                                    if (glo.paPDst[k] == -1 || glo.paPst[k] == -1) {
                                        if (glo.paSst[k] == -1 || (glo.paSst[k] > -1 && glo.T > glo.paSst[k] + glo.senseBlank)) {
                                            glo.paPDst[k] = glo.T;
                                            glo.paPst[k] = glo.T;
                                            glo.paSst[k] = glo.T;
                                            if (!glo.epgDualF) {
                                                glo.paSDst[k] = glo.T;
                                            }
                                            if (!lfA.aF[paIndx]) {
                                                s1 = glo.depoThresh[lfA.R[paIndx]] + glo.paVrand;
                                                if (glo.paV[k] >= s1) {
                                                    depolarizeCellA(paIndx, -1, 0, glo.T - glo.APDfixA); // set AP of length APDfix
                                                    lfA.cAP[paIndx] = glo.paV[k] + 1f;
                                                    if (!glo.paEmbeded[k] && !glo.paSpikeApF) {
                                                        glo.paSpikeApF = true;
                                                        glo.paSpikeApST = glo.T;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For an active cell, daT = T - aT indexes the lAP.apA table. Up to APDfixA the index steps
    /// 1:1, then it is scaled by apdRatio. Example: APDfixA 10, daT 30, ratio 1.5 gives ap = 10 +
    /// floor(20*1.5) = 40, clamped to [0, apN-1]. When daT leaves [0, apdR) the cell repolarizes.
    /// </summary>
    private void updateCellA(int cc) {

        int repoHoodN = glo.repoHoodN;
        
        if (lfA.aF[cc]) {

            //  repolarize by t >= apd
            lfA.daT[cc] = glo.T - lfA.aT[cc];   
            
            if (lfA.daT[cc] >= 0 && lfA.daT[cc] < lfA.apdR[cc]) {

                // get index for apd
                int ap;
                if (lfA.daT[cc] <= glo.APDfixA) {
                    ap = lfA.daT[cc];
                } else {
                    ap = glo.APDfixA + Mathf.FloorToInt((lfA.daT[cc] - glo.APDfixA)*lfA.apdRatio[cc]);
                }
                if (ap > lAP.apN - 1) {
                    ap = lAP.apN - 1;
                } else if (ap < 0) {
                    ap = 0;
                }
                // After the fixed phase, a cell can repolarize early once at least repoHoodN of
                // its usable neighbours are at rest.
                if (glo.repoHoodF && ap > glo.APDfixA && repoHoodCntA(cc) >= repoHoodN) {
                    repolarizeCellA(cc);
                } else {
                    lfA.cAPpre[cc] = lfA.cAP[cc];
                    lfA.cAP[cc] = lAP.apA[ap] + 1f;
                    colorCAP(cc);
                }
            } else {
                repolarizeCellA(cc);
            }
        } else {
            // A resting cell can also fire from its neighbourhood: this needs depoHoodN active
            // neighbours above their own thresholds.
            if (glo.depoHoodF) {
                if (depoHoodCntA(cc) >= glo.depoHoodN) {
                    depolarizeCellA(cc, -1, 0, glo.T);
                }
            }
        }
        
        // The value is stored after the update, so the scroll buffer holds this step's cAP.
        if (glo.tScrollF) {
            storeCAP(cc);
        }
    }

    private void propagateCellA(int cc) {

        int cL = 0;
        int[] iaN;
        int[] dtaN;

        float thr = glo.depoThresh[lfA.R[cc]];
        // thrF latches on the first threshold crossing, so neighbour delays are scheduled once per
        // activation. repolarizeCellA clears the latch.
        if (!lfA.thrF[cc] && lfA.cAP[cc] - 1f > thr) {
            
            lfA.thrF[cc] = true;
            iaN = (int[])lfA.iA[cc];  
            dtaN = (int[])glo.hoodTA[cc];
            
            for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {
                
                int nbc = iaN[i];
                // pIdA[cc] is excluded so the wave is not scheduled back into the cell that
                // activated cc.
                if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && glo.pIdA[cc] != nbc && !lfA.aF[nbc]) {
                    int nbDt = dtaN[i];
                    // The neighbour's dT is overwritten each time, so the last cell to schedule it
                    // decides when it fires.
                    lfA.dT[nbc] = lfA.aT[cc] + nbDt;
                    if (cL < glo.RL[lfA.R[cc]]) {
                        propagateCellA_L(nbc, lfA.dT[nbc], cL);
                    }
                }                
            }
        }
    }

    /// <summary>
    /// Chains delays outward: each eligible neighbour gets its parent's dt plus its own hoodTA
    /// offset. cL grows with every eligible neighbour in the loop, and that value is passed down,
    /// so RL caps neighbours and levels together.
    /// </summary>
    private void propagateCellA_L(int cc, int dt, int cL) {

        int[] iaN, dtaN;
        
        iaN = (int[])lfA.iA[cc];  
        dtaN = (int[])glo.hoodTA[cc];

        for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {
            
            int nbc = iaN[i];
            if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && glo.pIdA[cc] != nbc && !lfA.aF[nbc]) {
                
                int nbDt = dtaN[i];
                lfA.dT[nbc] = dt + nbDt;

                cL++;
                if (cL < glo.RL[lfA.R[cc]]) {
                    propagateCellA_L(nbc, lfA.dT[nbc], cL);
                }
            }                
        }
    }

    /// <summary>
    /// Fires neighbours whose scheduled dT has arrived (dT &gt; -1 and T &gt;= dT). It passes cc
    /// and the slot i as the source, then chains through propagateHoodA_L, so several rings can
    /// activate in one step.
    /// </summary>
    private void propagateHoodA(int cc) {

        int L = 0;
        int[] iaN;

        iaN = (int[])lfA.iA[cc];  
        for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {

            int nbc = iaN[i];
            if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && glo.pIdA[cc] != nbc && !lfA.aF[nbc]) {
                
                if (lfA.dT[nbc] > -1 && glo.T >= lfA.dT[nbc]) {
                    depolarizeCellA(nbc, cc, i, glo.T);
                    // L is never raised here, so this only checks that RL for the region is above
                    // zero.
                    if (L < glo.RL[lfA.R[cc]]) {
                        propagateHoodA_L(nbc, L);
                    }
                }
            }
        }
    }

    private void propagateHoodA_L(int cc, int hL) {

        int[] iaN;

        iaN = (int[])lfA.iA[cc];  
        for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {

            int nbc = iaN[i];
            if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && glo.pIdA[cc] != nbc && !lfA.aF[nbc]) {
                
                if (lfA.dT[nbc] > -1 && glo.T >= lfA.dT[nbc]) {
                    depolarizeCellA(nbc, cc, i, glo.T);

                    hL++;
                    if (hL < glo.RL[lfA.R[cc]]) {
                        propagateHoodA_L(nbc, hL);
                    }
                }
            }
        }
    }

    /// <summary>
    /// pi = -1 marks an outside trigger with no source cell. If the source is a CS cell, only
    /// another CS cell accepts the activation.
    /// </summary>
    private void depolarizeCellA(int ci, int pi, int k, int t) {

        if (pi > -1 && lfA.CS[pi]) {
            // do nothing if previous cell is cycling
            if (!lfA.CS[ci]) {
                return;
            }
        }

        if (!lfA.AV[ci] && !lfA.abe[ci] && !lfA.aba[ci] && lfA.on[ci]) {
        
            //  activate cell i
            lfA.aF[ci] = true;
            lfA.cAPpre[ci] = lfA.cAP[ci];
            lfA.cAP[ci] = 1f;
            lfA.aT[ci] = t;
            lfA.daT[ci] = 0;

            //  reset previous cycleT
            int ddi;
            // ddi is the interval since the last repolarization. rT == 0 falls back to SAcycleDur
            // - apd, which also happens after a reset done at T=0. Example: cycle 800 and apd 250
            // give ddi 550.
            if (lfA.rT[ci] == 0) {
                ddi = Mathf.RoundToInt(glo.SAcycleDur - lfA.apd[ci]);
            } else {    
                ddi = t - lfA.rT[ci];
            }
                
            //  reset downstream times
            lfA.dT[ci] = -1;

            //  calc restitution apd
            float addr;
            // Restitution is applied only when ddi > 0. The result is never allowed below APDfixA.
            if (ddi > 0) {
                addr = calcRestAPD(ci, lfA.apd[ci], ddi);
            } else {
                addr = lfA.apd[ci];
            } 
            if (addr < glo.APDfixA) {
                addr = glo.APDfixA;
            }
            // The new value is blended with the previous apdR using memWeight w. With w 0.3, old
            // 200 and new 180, the result is 60 + 126 = 186.
            lfA.apdR[ci] = calcMemAPD(ci, lfA.apdR[ci], addr);
            lfA.apdRatio[ci] = simI.calcAPDRatioA(lfA.apdR[ci]);
            
            //  calc restitution CVr
            if (ddi > 0) {
                lfA.cvR[ci] = calcRestCV(ci, lfA.cv[ci], ddi);
            } else {
                lfA.cvR[ci] = lfA.cv[ci];
            }
            //  reset hood k[ci] times
            simI.calcHoodCVA(ci, lfA.cvR[ci], true, pi, k);

            //  set previous cell pId
            glo.pIdA[ci] = pi;
            if (pi > -1) {
                // Only activation by a neighbour resets the SA timer, and only when that neighbour
                // is not the SA cell itself. Embedded pacers aimed at ci also have their timers
                // reset.
                if (pi != glo.SAid && ci == glo.SAid) {
                    tim.resetSAtime();
                }
                // check and reset pace cell time
                if (glo.PAF) {
                    for (int i=0; i<glo.nPA; i++) {
                        if (glo.paF[i] && glo.paEmbeded[i] && glo.paGO[i] && glo.paFA[i] && ci == glo.paId[i]) {
                            pac.resetPAtime(i, true);
                        }
                    }
                }
            }
    
            // color iso potential map
            if (glo.aIsoMapF && glo.aIsoMapRecordF && !lfA.cIsoColF[ci]) {
                lfA.cIsoCol[ci] = simI.colCellIsoA(lfA.aT[ci]);
                lfA.cIsoColF[ci] = true;
            }
        }
    }

    /// <summary>
    /// Example: apd 200, B 100, C -0.01 and ddi 100 give 200 - 100*e^-1 ≈ 163.2. With a negative C,
    /// longer intervals shrink the reduction.
    /// </summary>
    private float calcRestAPD(int ci, float apd, int ddi) {
        return apd - (glo.restAPDB[lfA.R[ci]] * Mathf.Exp(glo.restAPDC[lfA.R[ci]] * ddi));
    }
    
    private float calcRestCV(int ci, float cv, int ddi) {
        return cv - (glo.restCVB[lfA.R[ci]] * Mathf.Exp(glo.restCVC[lfA.R[ci]] * ddi));
    }

    private float calcMemAPD(int ci, float apd, float apdR) {
        return (glo.memWeight[lfA.R[ci]] * apd) + ((1f - glo.memWeight[lfA.R[ci]]) * apdR);
    }

    private void repolarizeA() {

        for (int i=0; i<lfA.nC; i++) {
            if (!lfA.AV[i] && !lfA.abe[i] && !lfA.aba[i] && lfA.on[i]) {
                repolarizeCellA(i);
            }
        }
    }
    
    /// <summary>
    /// rT is stamped with T for the next ddi calculation. cAP returns to the rest value 1f, and
    /// thrF is cleared so the next activation can schedule neighbours again.
    /// </summary>
    private void repolarizeCellA(int cc) {
        
        glo.actDirA[cc] = Vector3.zero;
        lfA.aF[cc] = false;
        lfA.aT[cc] = 0;
        lfA.daT[cc] = 0;
        lfA.cAPpre[cc] = lfA.cAP[cc];
        lfA.cAP[cc] = 1f;
        colorCAP(cc);
        lfA.rT[cc] = glo.T;
        lfA.dT[cc] = -1;

        //  reset threshold flag cc;
        lfA.thrF[cc] = false;
    }
    
    /// <summary>
    /// Counts usable neighbours that are currently at rest.
    /// </summary>
    private int repoHoodCntA(int cc) {

        int[] iaN;
        int rN = 0;

        iaN = (int[])lfA.iA[cc];  
        for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {
            int nbc = iaN[i];
            if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && !lfA.aF[nbc]) {
                rN++;
            }
        }
        return rN;
    }

    private int depoHoodCntA(int cc) {

        int[] iaN;
        int dN = 0;

        iaN = (int[])lfA.iA[cc];  
        for (int i=0; i<glo.nHood[lfA.R[cc]]; i++) {
            int nbc = iaN[i];
            // Empty slots (-1) get a dummy threshold so that depoThresh is never read through
            // R[-1].
            float thr = nbc > -1 ? glo.depoThresh[lfA.R[nbc]] : 0f;
            if (nbc > -1 && !lfA.AV[nbc] && !lfA.abe[nbc] && !lfA.aba[nbc] && lfA.on[nbc] && lfA.aF[nbc] && lfA.cAP[nbc] - 1f > thr) {   
                dN++;
            }
        }
        return dN;
    }

    private void colorAap() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.AV[cc] && !lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                colorCAP(cc);
            }
        }
    }

    /// <summary>
    /// apF is cleared first. A colour is written only for an active cell with cAP-1 above apCMin;
    /// otherwise cApCol keeps its previous value.
    /// </summary>
    private void colorCAP(int cc) {

        //  color according to action potentials, only if cAP above threshold
        lfA.apF[cc] = false;
        float acPot = lfA.cAP[cc] - 1f;
        if (acPot > glo.apCMin && lfA.aF[cc]) {
            lfA.apF[cc] = true;
            lfA.cApCol[cc] = simI.colCellApA(acPot);
        }
    }

    private void colorAdef() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.AV[cc] && !lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                lfA.cApCol[cc] = defColA(cc);
            }
        }
    }

    /// <summary>
    /// The first matching flag wins. For example, a cell marked both SA and CS gets red.
    /// </summary>
    private Color defColA(int cc) {  
        
        Color txCol;

        if (lfA.SA[cc]) {
            txCol = Color.red;
        } else if (lfA.AV[cc]) {
            txCol = Color.magenta;
        } else if (lfA.CT[cc]) {
            txCol = Color.yellow;
        } else if (lfA.IS[cc]) {
            txCol = Color.green;
        } else if (lfA.FP[cc]) {
            txCol = Color.blue;
        } else if (lfA.SP[cc]) {
            txCol = Color.cyan;
        } else if (lfA.SE[cc]) {
            txCol = new Color(1f, 0.5f, 0.5f, 1f);
        } else if (lfA.FO[cc]) {
            txCol = new Color(0f, 0.3f, 0f, 1f);
        } else if (lfA.CS[cc]) {
            txCol = new Color(1f, 1f, 0.5f, 1f);
        } else if (lfA.AA[cc]) {
            txCol = new Color(1f, 0.5f, 0f, 1f);
        } else {
            txCol = lfA.col;
        }

        return txCol;
    }

    /// <summary>
    /// Edge detection: SAdepT records only the rising crossing of the SA cell's region threshold.
    /// The flag drops when the value falls below it again.
    /// </summary>
    private void updateLandmarksA() {
        
        float thr = glo.depoThresh[lfA.R[glo.SAid]];
        if (!glo.SAdepF && lfA.cAP[glo.SAid] - 1f >= thr) {
            glo.SAdepT = glo.T;
            glo.SAdepF = true;
        } 

        if (glo.SAdepF && lfA.cAP[glo.SAid] - 1f < thr) {
            glo.SAdepF = false;
        }
    }

    private void resetLandmarksA() {

        glo.SAdepF = false;
        glo.SAdepT = 0;
    }

    /// <summary>
    /// Every usable cell is activated, then cAP is forced to 2f, one unit above rest.
    /// </summary>
    private void defibrillateA() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if(!lfA.AV[cc] && !lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                depolarizeCellA(cc, -1, 0, glo.T);
                lfA.cAP[cc] = 2f;
            }
        }
    }

    /// <summary>
    /// Writes into the per-cell buffer at index glo.sT. When tFRid is 2, it also fills the next
    /// slot if that slot is below tScrollLength.
    /// </summary>
    private void storeCAP(int cc) {
    
        int stMax;
        float[] sA = (float[])lfA.cAPpreA[cc];
    
        sA[glo.sT] = lfA.cAP[cc];
        
        if (glo.tFRid == 2) {
            stMax = glo.sT+1;
            if (stMax < glo.tScrollLength) {
                sA[stMax] = lfA.cAP[cc];
            }
        }

        lfA.cAPpreA[cc] = sA;
    }

    /// <summary>
    /// This loop, and the volt-map loops below, include AV cells, unlike the simulation loops.
    /// </summary>
    private void isoMapAClear() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                lfA.cIsoCol[cc] = Color.clear;
                lfA.cIsoColF[cc] = false;
            }
        }
    }

    private void voltMapAClear() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                // cAPmax starts at the rest value 1f, so the next recording's maximum can only
                // rise from rest.
                lfA.cAPmax[cc] = 1f;
                lfA.cVoltCol[cc] = Color.clear;
                lfA.cVoltColF[cc] = false;
            }
        }
    }

    private void voltMapARecord() {

        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                if (lfA.cAPmax[cc] < lfA.cAP[cc]) {
                    lfA.cAPmax[cc] = lfA.cAP[cc];
                }
            }
        }
    }

    private void voltMapACreate() {

        float cAPm;
        for (int cc=0; cc<lfA.nC; cc++) {
            if (!lfA.abe[cc] && !lfA.aba[cc] && lfA.on[cc]) {
                // The +1 offset is removed before the maximum is mapped to a colour.
                cAPm = lfA.cAPmax[cc] - 1f;
                lfA.cVoltCol[cc] = simI.colCellVoltA(cAPm);
                lfA.cVoltColF[cc] = true;
            }
        }
    }
}
