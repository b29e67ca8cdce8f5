/*
 * Advances the CT cell model by one step per frame and keeps its display state in step with it.
 * While Global's run and CT flags are set and the model is not paused, Update does one of three
 * things: it resets every cell and clears the His landmarks, it fires all cells at once, or it
 * runs a normal step. A normal step collects triggers from the AV flag, the PUR interface cells,
 * ventricle requests and pacing episodes. It then advances each cell's action potential from the
 * shared AP table and schedules and fires neighbours. All model state is kept in arrays on LoadCT
 * and LoadV and in flags on Global; this class holds only references to those components.
 */
using UnityEngine;

public class SimCT : MonoBehaviour {

    // reference additional scripts
    private Global glo;
    private Pacing pac;
    private LoadCT lfCT;
    private LoadV lfV;
    private LoadAP lAP;
    private SimInit simI;
    private TutoGuiActions tutoA;


    // Use this for initialization
    void Awake () {
        // GameObject.Find returns null for a missing path, so a missing object throws right here
        // in Awake. A missing component instead leaves a null field that fails on first use.
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        pac = GameObject.Find("/Scr2").GetComponent<Pacing>();
        lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
        simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();
    }
	
	// Update is called once per frame
	void Update () {

        if(glo.go) {
            if(glo.ctF && !glo.pauseS) {
                // The branches are ranked: a repolarize request beats defibrillation, and
                // defibrillation beats a normal step. So at most one of them runs per frame, and
                // each request flag is cleared so it acts only once.
                if(glo.simCTOnce || glo.repoCTF) {
                    repolarizeCT();
                    resetLandmarksCT();
                    glo.simCTOnce = false;
                    glo.repoCTF = false;
                }
                else if(glo.defibCT) {
                    defibrillateCT();
                    glo.defibCT = false;
                }
                else {
                    cell2cellCT();
                }
            }
            // Default colouring is requested separately and runs even while paused or when the CT
            // flag is off.
            if(glo.CTcellColDefF) {
            colorCTdef();
            glo.CTcellColDefF = false;
            }
        }

    }
    void LateUpdate() {
        if(glo.go) {
            // While paused with time scrolling, colours are redrawn from the current cAP values
            // without advancing the model.
            if (glo.ctF && glo.pauseS && glo.tScrollF) {
                colorCTap();
            }
            if(glo.resetScrollCTF) {
                colorCTap();
                glo.resetScrollCTF = false;
            }
        }
    }
    /// <summary>
    /// Triggers run before the update loop, so cells they start (with aT = T) are advanced in the
    /// same step. Pacing runs after the update, so the cAP it writes is the value propagateCellCT
    /// tests this step. Every cell is updated before any cell propagates, so neighbours compare
    /// current-step values.
    /// </summary>
    private void cell2cellCT () {
         if(!glo.avBlockF) {
            triggerFromAV();
        }
        triggerFromPUR();
        if(glo.cspF) {
            triggerFromV();
        }
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                updateCellCT(cc);
            }
        }
        if(glo.PAF) {
            paceCellCT();
        }
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                propagateCellCT(cc);
                propagateHoodCT(cc);
            }
        }
        updateLandmarksCT();
    }
    private void triggerFromAV() {
        if(glo.AVdepF) {
            // Cell 0 is the AV entry point. The AV request is consumed even when that cell is
            // already active or ablated, so it does not wait for a later frame.
            if(!lfCT.aF[0] && !lfCT.aba[0]) {
                depolarizeCellCT(0,-1,0,glo.T);
            }
            glo.AVdepF = false;
        }
    }
    private void triggerFromPUR() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(lfCT.fire[cc] && !lfCT.aF[cc] && !lfCT.aba[cc]) { // if Purkinje cell of CT attempts depolarization
                int vi = lfCT.pHood[cc]; // get index of PUR cell that CT attempts to trigger
                if(vi > -1) { // if among the interface cells
                    if(!lfV.abe[vi] && !lfV.aba[vi] && lfV.on[vi]) { // if cell not ablated or turned OFF
                        if(lfV.RPa[vi] || lfV.LAPa[vi] || lfV.LPPa[vi]) { // if PUR cell is displaying an action potential
                            // cAP is stored offset by +1: rest is 1 (see repolarizeCellCT), which
                            // is why 1 is subtracted before comparing with the PUR cell's region
                            // threshold.
                            if(lfV.cAP[vi] - 1 > glo.depoThresh[lfV.R[vi]]) { // if the PUR action potential magnitude is over the depolarization threshold
                                depolarizeCellCT(cc,-1,0,glo.T); // depolarize cell
                            }
                        }
                    }
                }
            }
        }
    }
    private void triggerFromV() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            int vi = lfCT.vHood[cc];
            // The request is cleared whenever the mapping exists, even if the CT cell is ablated.
            // Because aF is not checked, an active cell restarts its AP and takes the V cell's
            // amplitude.
            if(vi > -1 && lfV.ctTrig[vi]) {
                if(!lfCT.aba[cc]) {
                    depolarizeCellCT(cc,-1,0,glo.T);
                    lfCT.cAP[cc] = lfV.cAP[vi];
                }
                lfV.ctTrig[vi] = false;
            }
        }
    }
    private void paceCellCT() {
        // Three pacing modes exist. paDPF without paINF captures whenever the amplitude reaches
        // threshold, even in an active cell. paDPF with paINF captures only a resting cell.
        // Otherwise paSOF senses only, and paSPF with paINF senses first and paces when nothing is
        // sensed.
        for(int pn=0;pn<glo.nPA;pn++) { // cycle through pacing episodes
            if(glo.paF[pn] && glo.paGO[pn] && glo.paFCT[pn]) { // if pacing location was set true from GUI, is GO, and is corresponds with this model region
                int cc = glo.paId[pn]; // get cell location of pacing episode pn
                if(cc > -1 && !lfCT.aba[cc]) {
                    if(glo.paDPF[pn] && !glo.paINF[pn]) {
                        if(glo.paV[pn] > 0) {
                            // The capture threshold is the region threshold plus the random
                            // offset. For example, with a threshold of 20 and paVrand of 3, paV 22
                            // fails and paV 23 captures.
                            float threshV = glo.depoThresh[lfCT.R[cc]] + glo.paVrand;
                            // For tutorial level 57, episode 6, the threshold is copied to a
                            // Global field; the copy does not affect the capture decision.
                            if(glo.tutoLevelId == 57 && pn == 6) {
                                glo.tutoTPWpthreshA = threshV;
                            }
                            if(glo.paV[pn] >= threshV) {
                                depolarizeCellCT(cc,-1,0,glo.T);
                                lfCT.cAP[cc] = glo.paV[pn] + 1;
                                if(glo.cspF && glo.cspInsThreshF) {
                                    lfCT.vTrig[cc] = true;
                                }
                                if(!glo.paEmbeded[pn] && !glo.paSpikeVpF) {
                                    glo.paSpikeVpF = true;
                                    glo.paSpikeVpST = glo.T;
                                }
                            }
                        }
                    }
                    else if(glo.paDPF[pn] && glo.paINF[pn]) {
                        if(glo.paV[pn] > 0 && !lfCT.aF[cc]) {
                            float threshV = glo.depoThresh[lfCT.R[cc]] + glo.paVrand;
                            if(glo.tutoLevelId == 57 && pn == 6) {
                                glo.tutoTPWpthreshA = threshV;
                            }
                            if(glo.paV[pn] >= threshV) {
                                // The start time is set back by APDfixA so the cell skips the
                                // fixed first part of the AP table. With APDfixA 10 and T 100, aT
                                // is 90, so at T 101 daT is 11 and the table index is 10 plus the
                                // scaled excess.
                                depolarizeCellCT(cc,-1,0,glo.T - glo.APDfixA);
                                lfCT.cAP[cc] = glo.paV[pn] + 1;
                                if(glo.cspF && glo.cspInsThreshF) {
                                    lfCT.vTrig[cc] = true;
                                }
                                if(!glo.paEmbeded[pn] && !glo.paSpikeVpF) {
                                    glo.paSpikeVpF = true;
                                    glo.paSpikeVpST = glo.T;
                                }
                            }
                        }
                    }
                    else {
                        if(glo.paSOF[pn]) {
                            if(lfCT.aF[cc]) {
                                float threshV = glo.paSV[pn] + glo.paSrand;
                                if(glo.tutoLevelId == 57 && pn == 6) {
                                    glo.tutoTPWsthreshA = threshV;
                                }
                                if(lfCT.cAP[cc] - 1 >= threshV) {
                                    // A value of -1 marks an unset timestamp. After the first
                                    // sense stamps both fields, further senses are ignored until
                                    // they return to -1.
                                    if(glo.paSDst[pn] == -1 || glo.paSst[pn] == -1) {
                                        glo.paSDst[pn] = glo.T;
                                        glo.paSst[pn] = glo.T;
                                        if(!glo.paEmbeded[pn] && !glo.paSpikeVsF) {
                                            glo.paSpikeVsF = true;
                                            glo.paSpikeVsST = glo.T;
                                        }
                                    }
                                }
                            }
                        }
                        else if(glo.paSPF[pn] && glo.paINF[pn]) {
                            float threshV = glo.paSV[pn] + glo.paSrand;
                            if(glo.tutoLevelId == 57 && pn == 6) {
                                glo.tutoTPWsthreshA = threshV;
                            }
                            if(lfCT.aF[cc] && lfCT.cAP[cc] - 1 >= threshV) {
                                // A sense counts only if no sense is pending and the blanking time
                                // after the last pace has passed. With paPst 100 and paceBlank 20,
                                // a sense at T 120 is ignored and one at T 121 is accepted.
                                if((glo.paSDst[pn]==-1 || glo.paSst[pn]==-1) && (glo.paPst[pn]==-1 || (glo.paPst[pn]>-1 && glo.T > glo.paPst[pn] + glo.paceBlank))) { // if sense occurs and is greater than blanking period
                                    glo.paSDst[pn] = glo.T;
                                    glo.paSst[pn] = glo.T;
                                    // A sense also restarts the pace timer, so pace and sense
                                    // share one timing cycle; in dual mode it starts no paced AV
                                    // delay.
                                    glo.paPst[pn] = glo.T;
                                    if(!glo.epgDualF) {
                                        glo.paPDst[pn] = glo.T;
                                    }
                                    if(!glo.paEmbeded[pn] && !glo.paSpikeVsF) {
                                        glo.paSpikeVsF = true;
                                        glo.paSpikeVsST = glo.T;
                                    }
                                }
                            }
                            else if(glo.paV[pn] > 0) {
                                if(glo.paPDst[pn]==-1 || glo.paPst[pn]==-1) { // if paced output has not been dispatched (so that output does not overwrite sense)
                                    if(glo.paSst[pn]==-1 || (glo.paSst[pn]>-1 && glo.T > glo.paSst[pn] + glo.senseBlank)) { // if blanking period has passed since the previous sense event.
                                        glo.paPDst[pn] = glo.T;
                                        glo.paPst[pn] = glo.T;
                                        glo.paSst[pn] = glo.T;
                                        if(!glo.epgDualF) {
                                            glo.paSDst[pn] = glo.T;
                                        }
                                        if(!lfCT.aF[cc]) { // if cell is not active
                                            threshV = glo.depoThresh[lfCT.R[cc]] + glo.paVrand;
                                            if(glo.tutoLevelId == 57 && pn == 6) {
                                                glo.tutoTPWpthreshA = threshV;
                                            }
                                            if(glo.paV[pn] >= threshV) { // if the pace amplitude is over the depolarization threshold
                                                depolarizeCellCT(cc,-1,0,glo.T - glo.APDfixA);
                                                lfCT.cAP[cc] = glo.paV[pn] + 1;
                                                // vTrig asks the ventricle side to follow this beat.
                                                // It is set only when the csp flag is on and either
                                                // cspInsThreshF or the cell's NS flag holds;
                                                // otherwise it is cleared explicitly.
                                                if(glo.cspF) {
                                                    if(glo.cspInsThreshF || lfCT.NS[cc]) {
                                                        lfCT.vTrig[cc] = true;
                                                    }
                                                    else {
                                                        lfCT.vTrig[cc] = false;
                                                    }
                                                }
                                                else {
                                                    lfCT.vTrig[cc] = false;
                                                }
                                                if(!glo.paEmbeded[pn] && !glo.paSpikeVpF) {
                                                    glo.paSpikeVpF = true;
                                                    glo.paSpikeVpST = glo.T;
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
    /// The AP position is daT, the time since activation. The first APDfixA steps map one to one
    /// onto the table, and later steps are scaled by apdRatio. For example, with APDfixA 10, daT 30
    /// and ratio 0.5, the index is 10 + floor(20 × 0.5) = 20, clamped to the table bounds.
    /// </summary>
    private void updateCellCT (int cc) {
        if(lfCT.aF[cc]) { // if cell cc is under simulation and is therefore actively depolarized
            lfCT.daT[cc] = glo.T - lfCT.aT[cc];
            // A negative daT (aT later than T) also takes the repolarize branch, just like
            // reaching apdR does.
            if (lfCT.daT[cc] >= 0 && lfCT.daT[cc] < lfCT.apdR[cc]) { // cell cc undergoes an action potential until the predetermined memory APD is reached
                int pdId;
                if(lfCT.daT[cc] <= glo.APDfixA) {
                    pdId = lfCT.daT[cc];
                }
                else {
                    pdId = glo.APDfixA + Mathf.FloorToInt((lfCT.daT[cc] - glo.APDfixA) * lfCT.apdRatio[cc]);
                }
                if(pdId>lAP.apN-1) {
                    pdId  = lAP.apN - 1;
                }
                else if (pdId < 0) {
                    pdId = 0;
                }
                lfCT.cAPpre[cc] = lfCT.cAP[cc];
                lfCT.cAP[cc] = lAP.apCT[pdId] + 1;
                colorCAP(cc);
            }
            else { // if cell cc has passed its predetermined memory APD
                repolarizeCellCT(cc);
            }
        }
        // While scrolling, the history is recorded for every non-ablated cell, whether or not it
        // is active.
        if(glo.tScrollF) {
            storeCAP(cc);
        }
    }
    private void propagateCellCT (int cc) {
        int cL = 0;
        // Only a cell above its depolarization threshold schedules neighbours. Each eligible
        // neighbour gets dT = the cell's aT + the per-direction delay, skipping the cell that
        // triggered this one.
        if(lfCT.cAP[cc] - 1 > glo.depoThresh[lfCT.R[cc]]) {
            int[] cIA = (int[]) lfCT.iA[cc];
            int[] cHoodT = (int[]) glo.hoodTCT[cc];
            int id, i;
            int RL = glo.RL[lfCT.R[cc]];
            for(i=0;i<glo.nHood[lfCT.R[cc]];i++) { // cycle through neighboring cells
                id = cIA[i];
                if(id > -1 && !lfCT.block[id] && !lfCT.aba[id] && glo.pIdCT[cc] != id && !lfCT.aF[id]) {
                    int cT = cHoodT[i];
                    // dT is overwritten rather than minimised, so the last path in this pass that
                    // reaches a cell sets its time.
                    lfCT.dT[id] = lfCT.aT[cc] + cT;
                    if(cL<RL) {
                        propagateCellCT_L(id,lfCT.dT[id],cL);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The budget cL rises once for each accepted neighbour within a call, not once per depth. With
    /// RL 2, the first neighbour recurses with 1 and then stops one level deeper, while later
    /// neighbours in the same loop reach 2 and do not recurse.
    /// </summary>
    private void propagateCellCT_L (int cc, int dt, int cL) { // level propagation - "+" radiation is the first level of the loop (neighbors only), and the "x" radiation is second level
        int[] cIA = (int[]) lfCT.iA[cc];
        int[] cHoodT = (int[]) glo.hoodTCT[cc];
        int i, id;
        int RL = glo.RL[lfCT.R[cc]];
        for(i=0;i<glo.nHood[lfCT.R[cc]];i++) { // cycle through neighboring elements
            id = cIA[i];
            if(id > -1 && !lfCT.block[id] && !lfCT.aba[id] && glo.pIdCT[cc] != id && !lfCT.aF[id]) { // if cell does exists, is not blocked by ablation, is not the preceding cell that triggered this one, and is not already active
                int cT = cHoodT[i];
                lfCT.dT[id] = dt + cT;
                cL++;
                if(cL<RL) {
                    propagateCellCT_L(id,lfCT.dT[id],cL);
                }
            }
        }
    }
    /// <summary>
    /// Fires neighbours whose scheduled time has arrived (dT set and T ≥ dT). It passes cc as the
    /// parent and i as the direction index so the activation direction can be recorded. Its
    /// recursion uses the same budget pattern as propagateCellCT_L.
    /// </summary>
    private void propagateHoodCT (int cc) {
        int hL = 0;
        int[] cIA = (int[]) lfCT.iA[cc];
        int i, id;
        int RL = glo.RL[lfCT.R[cc]];
        for(i=0;i<glo.nHood[lfCT.R[cc]];i++) { // cycle through neighboring elements
            id = cIA[i];
            if(id > -1 && !lfCT.block[id] && !lfCT.aba[id] && glo.pIdCT[cc] != id && !lfCT.aF[id] && lfCT.dT[id] > -1 && glo.T >= lfCT.dT[id]) {
                depolarizeCellCT(id,cc,i,glo.T);
                if(hL<RL) {
                    propagateHoodCT_L(id,hL);
                }
            }
        }
    }
    private void propagateHoodCT_L (int cc, int hL) {
        int[] cIA = (int[]) lfCT.iA[cc];
        int i, id;
        int RL = glo.RL[lfCT.R[cc]];
        for(i=0;i<glo.nHood[lfCT.R[cc]];i++) {
            id = cIA[i];
            if(id > -1 && !lfCT.block[id] && !lfCT.aba[id] && glo.pIdCT[cc] != id && !lfCT.aF[id] && lfCT.dT[id] > -1 && glo.T >= lfCT.dT[id]) {
                depolarizeCellCT(id,cc,i,glo.T);
                hL++;
                if(hL<RL) {
                    propagateHoodCT_L(id,hL);
                }
            }
        }
    }
    /// <summary>
    /// Blocked or ablated cells are left untouched. The LVEF capture check below sits outside that
    /// guard, so it still runs for cell 0.
    /// </summary>
    private void depolarizeCellCT(int ci, int pi, int k, int t) {
        if(!lfCT.block[ci] && !lfCT.aba[ci]) {
            lfCT.aF[ci] = true; // make cell active
            lfCT.daT[ci] = 0;
            lfCT.aT[ci] = t; // record time
            lfCT.cAPpre[ci] = lfCT.cAP[ci]; // record previous time step progress of action potential (AP) for cell
            lfCT.cAP[ci] = 1;
            // determine rest time since last action potential
            int ri;
            // rT of 0 means the cell has no recorded rest onset. In that case the rest interval is
            // estimated as the SA cycle length minus the base APD.
            if(lfCT.rT[ci] == 0) {
                ri = Mathf.RoundToInt(glo.SAcycleDur -  lfCT.apd[ci]);
            }
            else {
                ri = t - lfCT.rT[ci]; 
            }
            // Clearing dT cancels any pending schedule, so propagateHoodCT will not fire this cell
            // again.
            lfCT.dT[ci] = -1;
            // adjust memory APD
            float apd;
            if(ri > 0) {
                apd = calcRestAPD(ci,lfCT.apd[ci],ri);
            }
            else {
                apd = lfCT.apd[ci];
            }
            if(apd < glo.APDfixA) {
                apd = glo.APDfixA;
            }
            // The memory APD blends the old apdR with the new restituted APD, using memWeight on
            // the old value. With weight 0.7, old 300 and new 250, it becomes 210 + 75 = 285.
            lfCT.apdR[ci] = calcMemAPD(ci,lfCT.apdR[ci],apd);
            lfCT.apdRatio[ci] = simI.calcAPDRatioA(lfCT.apdR[ci]);
            // adjust memory CV
            if(ri > 0) {
                // Conduction velocity gets restitution but no memory blend; it is recomputed from
                // the base cv on each activation.
                lfCT.cvR[ci] = calcRestCV(ci,lfCT.cv[ci],ri);
            }
            else {
                lfCT.cvR[ci] = lfCT.cv[ci];
            }
            if(pi > -1) {
                Vector3[] cVect = (Vector3[]) glo.hoodVCT[pi];
                glo.actDirCT[ci] = cVect[k];
            }
            glo.pIdCT[ci] = pi;
            // reset pacing timing if originated from a virtual cell paced nearby
            if(pi > -1 && glo.PAF) {
                for(int pn=0;pn<glo.nPA;pn++) { // cycle through pacing episodes
                    if(glo.paF[pn] && glo.paEmbeded[pn] && glo.paGO[pn] && glo.paFCT[pn] && ci == glo.paId[pn]) {
                        pac.resetPAtime(pn,true);
                    }
                }
            }
        }
        if(ci == 0 && glo.lvefF) { // if is SA node start of AP in CT
            glo.lvefCaptureF = true; // capture LVEF value
        }
    }
    private float calcRestAPD(int ci, float apd, int ddi) {
        // Restitution subtracts B·exp(C·ri) for the cell's region. With B 50, C -0.01 and ri 100,
        // APD 300 becomes about 300 − 18.4 = 281.6.
        return apd - glo.restAPDB[lfCT.R[ci]] * Mathf.Exp(glo.restAPDC[lfCT.R[ci]] * ddi);
    }
    private float calcRestCV(int ci, float cv, int ddi) {
        return cv - glo.restCVB[lfCT.R[ci]] * Mathf.Exp(glo.restCVC[lfCT.R[ci]] * ddi);
    }
    private float calcMemAPD(int ci, float apd, float apdR) {
        return glo.memWeight[lfCT.R[ci]] * apd + (1-glo.memWeight[lfCT.R[ci]]) * apdR;
    }
    private void repolarizeCT() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                repolarizeCellCT(cc);
            }
        }
    }
    /// <summary>
    /// rT records the rest onset that the next depolarizeCellCT uses. Resetting dT and vTrig drops
    /// any pending activation or ventricle request.
    /// </summary>
    private void repolarizeCellCT(int cc) {
        lfCT.aF[cc] = false; // make inactive
        lfCT.aT[cc] = 0; // make inactive
        lfCT.daT[cc] = 0;
        lfCT.cAPpre[cc] = lfCT.cAP[cc]; // record previous time step progress of action potential (AP) for cell
        lfCT.cAP[cc] = 1;
        colorCAP(cc);
        lfCT.rT[cc] = glo.T; // record onset of rest state
        lfCT.dT[cc] = -1;
        lfCT.vTrig[cc] = false;
    }
    private void colorCTap() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                colorCAP(cc);
            }
        }
    }
    /// <summary>
    /// apF and cCol are set only for an unblocked active cell whose amplitude exceeds apCMin.
    /// Otherwise apF is false and cCol keeps its old value.
    /// </summary>
    private void colorCAP(int cc) {
        lfCT.apF[cc] = false;
        if(lfCT.block[cc]) {
            lfCT.apF[cc] = false;
        }
        else {
            float cAPc = lfCT.cAP[cc] - 1;
            if(cAPc > glo.apCMin && lfCT.aF[cc]) {
                lfCT.apF[cc] = true;
                lfCT.cCol[cc] = simI.colCellApCT(cAPc);
            }
        }
    }
    private void colorCTdef() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                lfCT.cCol[cc] = defColCT(cc);
            }
        }
    }
    /// <summary>
    /// The checks are ordered, so a cell with several flags takes the first match; LPBB and LBB
    /// share cyan.
    /// </summary>
    private Color defColCT (int cc) {
        Color col;
        if(lfCT.HI[cc]) {
            col = Color.magenta;
        }
        else if(lfCT.RBB[cc]) {
            col = Color.yellow;
        }
        else if(lfCT.LABB[cc]) {
            col = Color.green;
        }
        else if(lfCT.LPBB[cc]) {
            col = Color.cyan;
        }
        else if(lfCT.LBB[cc]) {
            col = Color.cyan;
        }
        else {
            col = lfCT.col;
        }
        return col;
    }
    private void updateLandmarksCT() {
        float depoT = glo.depoThresh[lfCT.R[0]];
        // HIS arrival
        if(!glo.hisArrF && lfCT.cAP[0] - 1 >= depoT) {
            glo.hisArrT = glo.T;
            glo.hisArrF = true;
            // For tutorial level 58 with AV sync, the interval is measured from episode 1's paced
            // dispatch time when that timestamp exists and paFFmpp is set.
            if(glo.tutoLevelId == 58 && glo.syncAVf) { // single pace episode for SA->AV in Titration sub-study
                if(glo.paFFmpp && glo.paPDst[1] > -1) {
                    glo.PRinterval = glo.hisArrT - glo.paPDst[1]; // fixed PP sets AV pace as PR interval, until AV self-beats
                }
                else {
                    glo.PRinterval = glo.hisArrT - glo.SAdepT;
                }
                tutoA.actionMPPsyncAV();
            } 
            else {
                glo.PRinterval = glo.hisArrT - glo.SAdepT;
            }
        }
        if(glo.hisArrF && lfCT.cAP[0] - 1 < depoT) {
            glo.hisArrF = false;
        }
    }
    private void resetLandmarksCT() {
        glo.hisArrF = false;
        glo.hisArrT = 0;
    }
    /// <summary>
    /// Every non-ablated cell starts an AP at the same T with no parent, so no direction is
    /// recorded. Blocked cells stay inactive in depolarizeCellCT but still get cAP 2, which is
    /// amplitude 1 after the offset.
    /// </summary>
    private void defibrillateCT() {
        for(int cc=0;cc<lfCT.nC;cc++) {
            if(!lfCT.aba[cc]) {
                depolarizeCellCT(cc,-1,0,glo.T);
                lfCT.cAP[cc] = 2;
            }
        }
    }
    private void storeCAP(int cc) {
        float[] cAPpreA = (float[]) lfCT.cAPpreA[cc];
        // The per-cell history is indexed by the scroll step sT. When tFRid is 2, the next slot is
        // filled too, but only inside tScrollLength.
        cAPpreA[glo.sT] = lfCT.cAP[cc];
        if(glo.tFRid==2) {
            int si = glo.sT + 1;
            if(si < glo.tScrollLength) {
                cAPpreA[si] = lfCT.cAP[cc];
            }
        }
        lfCT.cAPpreA[cc] = cAPpreA;
    }
}
