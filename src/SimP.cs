/*
 * Advances, once per frame, an excitation simulation for the lfV cells that belong to any of the
 * RPa, LAPa or LPPa sets, and keeps their display colors in step. Update picks one action per
 * frame from flags in the shared Global object: a full repolarization, a shock, or a normal step
 * through cell2cellP. A normal step activates cells from lfCT and from neighbouring lfV cells,
 * moves each active cell along the action-potential table in lAP, applies pacers, then schedules
 * and fires neighbour activations. All state lives in per-cell parallel arrays on lfV and in glo,
 * indexed by cell id, with potentials held as value plus one so that 1 means zero.
 */
using UnityEngine;
using Random=UnityEngine.Random;
using System;

public class SimP : MonoBehaviour
{
    /// <summary>
    /// References cached once in Awake from fixed scene paths; every method below reads and writes
    /// the shared per-cell arrays through them.
    /// </summary>
    private Global glo;
    private Pacing pac;
    private LoadCT lfCT;
    private LoadV lfV;
    private LoadAP lAP;
    private SimInit simI;

    /// <summary>
    /// Each lookup uses an absolute hierarchy path; if an object is absent, GameObject.Find returns
    /// null and the GetComponent call throws, so later frames would fail on null fields.
    /// </summary>
    void Awake()
    {
        glo=GameObject.Find("/Scr").GetComponent<Global>();
		pac=GameObject.Find("/Scr2").GetComponent<Pacing>();
        lfV=GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        lfCT=GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lAP=GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
        simI=GameObject.Find("/EP/SimC").GetComponent<SimInit>();
    }
	void Update()
	{
        // Nothing runs until glo.go is set; pauseS only stops the stepping block, so default
        // recoloring below still happens while paused.
        if (glo.go)
        {
            if (glo.ctF&&!glo.pauseS)
            {
                //repolarize nonActive ventricular cells
                if (glo.repoOffPCellsF)
                {
                    // Cells switched off are reset first, before the frame's main action, and the
                    // flag is cleared so the reset runs once per request.
                    repolarizeOffPCells();
                    glo.repoOffPCellsF=false;
                }
                // The three branches are exclusive: a repolarize request wins over a shock, and a
                // normal step only runs on frames with neither; each request flag is cleared so it
                // acts for one frame.
                if (glo.simPOnce||glo.repoPF)
                {
                    repolarizeP();
                    glo.simPOnce=false;
                    glo.repoPF=false;
                }
                else if (glo.defibP)
                {
                    defibrillateP();
                    glo.defibP=false;
                }
                else
                {
                    cell2cellP();
                }
            }
            // Overwrites cApCol with the fixed per-set colors; flag-driven so it runs once per
            // request.
            if (glo.PcellColDefF)
            {
                colorPdef();
                glo.PcellColDefF=false;
            }
        }
	}
    void LateUpdate()
    {
        if (glo.go)
        {
            // While paused and scrolling through stored time, colors are refreshed every frame
            // from the cAP values the scroll sets.
            if (glo.vF&&glo.pauseS&&glo.tScrollF)
            {
                colorPap();
            }
            if (glo.resetScrollPF)
            {
                colorPap();
                glo.resetScrollPF=false;
            }
        }
    }
    /// <summary>
    /// Order matters: cells triggered first get aT=T and daT=0, so updateCellP gives them table
    /// entry 0 in the same frame; pacing runs after the update so a paced cAP of paV+1 is not
    /// overwritten by the table, and propagation then sees it.
    /// </summary>
    void cell2cellP()
    {
        //activate cell from conduction tissue
        triggerFromCT();
        //activate cell from ventricle
        triggerFromV();
        //update active cells
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    updateCellP(cc);
                }
            }
        }
        //pace cells
        if (glo.PAF)
        {
            // Pacing is skipped entirely unless glo.PAF is set.
            paceCellP();
        }
        //propagate cell to cell
        for (int cc=0;cc<lfV.nC;cc++)
        {
            // Each cell first schedules its neighbours' activation times, then fires those that
            // are already due.
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    propagateCellP(cc);
                    propagateHoodP(cc);
                }
            }
        }
    }
    /// <summary>
    /// An lfCT cell that fires and whose potential (cAP minus the +1 offset) exceeds its region's
    /// threshold activates its single linked lfV cell pHood[c]; -1 means no link, and cells already
    /// active, blocked or switched off are left alone.
    /// </summary>
    void triggerFromCT()
    {
        int pc;
        for (int c=0;c<lfCT.nC;c++)
        {
            if (lfCT.fire[c] && (lfCT.cAP[c]-1f) > glo.depoThresh[lfCT.R[c]])
            {
                pc=lfCT.pHood[c];
                if (pc > -1 && !lfV.aF[pc] && !lfV.aba[pc] && lfV.on[pc])
                {
                    if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                    {
                        depolarizeCellP(pc,-1,0,glo.T,false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Works in the opposite direction to propagation: a resting cell in the three sets is
    /// activated when any neighbour that is outside all three sets, present, not abe or aba, and
    /// switched on, is above its region's threshold.
    /// </summary>
    void triggerFromV()
    {
        int[] cA;
        int c,pc;
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    if (!lfV.aF[cc])
                    {
                        // iA holds each cell's neighbour ids as an int array, with -1 in empty
                        // slots; nHood for the cell's region gives how many slots to read.
                        cA=(int[])lfV.iA[cc];
                        for (c=0;c<glo.nHood[lfV.R[cc]];c++)
                        {
                            pc=cA[c];
                            if (pc > -1 && !lfV.RPa[pc] && !lfV.LAPa[pc]  && !lfV.LPPa[pc] && !lfV.abe[pc] && !lfV.aba[pc] && lfV.on[pc] && (lfV.cAP[pc]-1f) > glo.depoThresh[lfV.R[pc]] )
                            {
                                depolarizeCellP(cc,-1,0,glo.T,false);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies each running pacer to its cell glo.paId[p], in one of four modes chosen by flags:
    /// plain stimulation (paDPF), interactive stimulation (paDPF with paINF), sensing only (paSOF),
    /// and interactive sense-then-pace (paSPF with paINF).
    /// </summary>
    void paceCellP()
    {
        int pc;
        float Vth;
        //start new pace
        for (int p=0;p<glo.nPA;p++)
        {
            if (glo.paF[p] && glo.paGO[p] && glo.paFV[p])
            {
                pc=glo.paId[p];
                if (pc > -1)
                {
                    if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                    {
                        if (lfV.on[pc]&&!lfV.aba[pc])
                        {
                            //within
                            if (glo.paDPF[p]&&!glo.paINF[p])
                            {
                                if (glo.paV[p] > 0f)
                                {
                                    // The capture threshold adds a per-cell term and a random term
                                    // to the region threshold, e.g. depoThresh 0.2, cD 0.5, paVvar
                                    // 0.4 and paVrand 0.05 give 0.45, so a pacer output of 0.4
                                    // does not capture.
                                    Vth=glo.depoThresh[lfV.R[pc]]+lfV.cD[pc]*glo.paVvar+glo.paVrand;
                                    // For one tutorial level id and pacer index, the computed
                                    // threshold is copied out to glo.tutoTPWpthreshA.
                                    if (glo.tutoLevelId == 57&&p == 6)
                                    {
                                        glo.tutoTPWpthreshA=Vth;
                                    }
                                    if (glo.paV[p] >= Vth)
                                    {
                                        depolarizeCellP(pc,-1,0,glo.T,false);
                                        // depolarizeCellP has just set cAP to 1, so this replaces
                                        // it with the pacer amplitude in the +1 offset form.
                                        lfV.cAP[pc]=glo.paV[p]+1f;
                                        // The spike marker is started by the first non-embedded
                                        // pacer to capture and stays set until something else
                                        // clears paSpikeVpF.
                                        if (!glo.paEmbeded[p] && !glo.paSpikeVpF)
                                        {
                                            glo.paSpikeVpF=true;
                                            glo.paSpikeVpST=glo.T;
                                        }
                                    }
                                }
                            }
                            //within interactive
                            else if (glo.paDPF[p]&&glo.paINF[p])
                            {
                                // Unlike plain stimulation, interactive stimulation never restarts
                                // a cell that is already active.
                                if (glo.paV[p] > 0f&&!lfV.aF[pc])
                                {
                                    Vth=glo.depoThresh[lfV.R[pc]]+lfV.cD[pc]*glo.paVvar+glo.paVrand;
                                    if (glo.tutoLevelId == 57 && p == 6)
                                    {
                                        glo.tutoTPWpthreshA=Vth;
                                    }
                                    if (glo.paV[p] >= Vth)
                                    {
                                        // The activation time is moved back by APDfixA, so
                                        // updateCellP starts this cell at table index APDfixA
                                        // instead of 0.
                                        depolarizeCellP(pc,-1,0,glo.T-glo.APDfixA,false);
                                        lfV.cAP[pc]=glo.paV[p]+1f;
                                        if (!glo.paEmbeded[p] && !glo.paSpikeVpF)
                                        {
                                            glo.paSpikeVpF=true;
                                            glo.paSpikeVpST=glo.T;
                                        }
                                    }
                                }
                            }
                            //outside spiral
                            else if (glo.paSOF[p])
                            {
                                // Sensing only: an active cell whose potential reaches paSV plus
                                // noise starts both sense timers, but only when one of them is
                                // idle (-1).
                                if (lfV.aF[pc])
                                {
                                    Vth=glo.paSV[p]+glo.paSrand;
                                    if (glo.tutoLevelId == 57 && p == 6)
                                    {
                                        glo.tutoTPWsthreshA=Vth;
                                    }
                                    if (lfV.cAP[pc]-1f >=  Vth)
                                    {
                                        if (glo.paSDst[p] == -1 || glo.paSst[p] == -1)
                                        {
                                            glo.paSDst[p]=glo.T;
                                            glo.paSst[p]=glo.T;
                                            if (!glo.paEmbeded[p] && !glo.paSpikeVsF)
                                            {
                                                glo.paSpikeVsF=true;
                                                glo.paSpikeVsST=glo.T;
                                            }
                                        }
                                    }
                                }
                            }
                            //outside spiral interactive
                            else if (glo.paSPF[p] && glo.paINF[p])
                            {
                                Vth=glo.paSV[p]+glo.paSrand;
                                if (glo.tutoLevelId == 57 && p == 6)
                                {
                                    glo.tutoTPWsthreshA=Vth;
                                }
                                if (lfV.aF[pc] && lfV.cAP[pc]-1f >=  Vth)
                                {
                                    // A sense event counts only when a sense timer is idle and
                                    // either no pace timer runs or the pace blanking time
                                    // paceBlank has passed since the last pace.
                                    if ((glo.paSDst[p] == -1 || glo.paSst[p] == -1) && (glo.paPst[p] == -1||(glo.paPst[p]  >  -1&&glo.T > glo.paPst[p] + glo.paceBlank)))
                                    {
                                        glo.paSDst[p]=glo.T;
                                        glo.paSst[p]=glo.T;
                                        // Sensing and pacing share one timer, so each event
                                        // restarts both; in dual mode it starts no paced AV delay.
                                        glo.paPst[p]=glo.T;
                                        if (!glo.epgDualF)
                                        {
                                            glo.paPDst[p]=glo.T;
                                        }
                                        if (!glo.paEmbeded[p] && !glo.paSpikeVsF)
                                        {
                                            glo.paSpikeVsF=true;
                                            glo.paSpikeVsST=glo.T;
                                        }
                                    }
                                }
                                else if (glo.paV[p] > 0f)
                                {
                                    if (glo.paPDst[p] == -1 || glo.paPst[p] == -1)
                                    {
                                        //if able to sense
                                        if (glo.paSst[p] == -1 || (glo.paSst[p] >  -1 && glo.T > glo.paSst[p] + glo.senseBlank))
                                        {
                                            glo.paPDst[p]=glo.T;
                                            glo.paPst[p]=glo.T;
                                            glo.paSst[p]=glo.T;
                                            // Outside dual mode a pace also starts the sense delay
                                            // timer, mirroring how a sense event starts the pace
                                            // delay timer above.
                                            if (!glo.epgDualF)
                                            {
                                                glo.paSDst[p]=glo.T;
                                            }
                                            // Pace timers start even when the cell is already
                                            // active; only the stimulus itself is skipped.
                                            if (!lfV.aF[pc])
                                            {
                                                Vth=glo.depoThresh[lfV.R[pc]]+lfV.cD[pc]*glo.paVvar+glo.paVrand;
                                                if (glo.tutoLevelId == 57 && p == 6)
                                                {
                                                    glo.tutoTPWpthreshA=Vth;
                                                }
                                                if (glo.paV[p] >= Vth)
                                                {
                                                    depolarizeCellP(pc,-1,0,glo.T-glo.APDfixA,false);
                                                    lfV.cAP[pc]=glo.paV[p]+1f;
                                                    if (!glo.paEmbeded[p] && !glo.paSpikeVpF)
                                                    {
                                                        glo.paSpikeVpF=true;
                                                        glo.paSpikeVpST=glo.T;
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
    /// Moves an active cell one frame along its action potential and ends it when its current
    /// duration apdR has elapsed; resting cells only have their value stored for time scrolling.
    /// </summary>
    void updateCellP(int cc)
    {
        int APDid;
        //depolarization advance
        if (lfV.aF[cc])
        {
            // daT is frames since activation; a negative value (aT in the future) falls through to
            // repolarization like an expired cell.
            lfV.daT[cc]=glo.T-lfV.aT[cc];
            if (lfV.daT[cc] >= 0 && lfV.daT[cc] < lfV.apdR[cc])
            {
                // The first APDfixA frames index the table directly, and later frames are scaled
                // by apdRatio, e.g. APDfixA 10, daT 30, ratio 1.5 give 10+floor(20*1.5)=40.
                if (lfV.daT[cc] <= glo.APDfixA)
                {
                    APDid=lfV.daT[cc];
                }
                else
                {
                    APDid=glo.APDfixA+Mathf.FloorToInt((lfV.daT[cc]-glo.APDfixA)*lfV.apdRatio[cc]);
                }
                // Clamped to the table range 0..apN-1 so a large ratio cannot read past the end.
                if (APDid > lAP.apN-1)
                {
                    APDid=lAP.apN-1;
                }
                else if (APDid < 0)
                {
                    APDid=0;
                }
                // Once past APDfixV, a cell with at least repoHoodN resting neighbours repolarizes
                // early instead of taking its next table value.
                if (glo.repoHoodF && APDid > glo.APDfixV && repoHoodCntP(cc) >= glo.repoHoodN)
                {
                    repolarizeCellP(cc);
                }
                else
                {
                    lfV.cAPpre[cc]=lfV.cAP[cc];
                    lfV.cAP[cc]=lAP.apP[APDid]+1f;
                    colorCAP(cc);
                }
            }
            else
            {
                repolarizeCellP(cc);
            }
        }
        // Stored every frame while scrolling is enabled, for resting and active cells alike.
        if (glo.tScrollF)
        {
            storeCAP(cc);
        }
    }
    /// <summary>
    /// Runs once per activation: thrF is set when the potential first crosses the region threshold
    /// and cleared only by repolarizeCellP; each eligible neighbour, excluding the cell that
    /// activated this one, gets a due time dT of this cell's activation time plus that slot's
    /// delay.
    /// </summary>
    void propagateCellP(int cc)
    {
        int cL=0;
        if (!lfV.thrF[cc] && (lfV.cAP[cc]-1f) > glo.depoThresh[lfV.R[cc]])
        {
            lfV.thrF[cc]=true;
            int[] cA=(int[])lfV.iA[cc];
            int[] hTV=(int[])glo.hoodTV[cc];
            int hood,pc;
            int RL=glo.RL[lfV.R[cc]];
            for (hood=0;hood<glo.nHood[lfV.R[cc]];hood++)
            {
                pc=cA[hood];
                if (pc > -1)
                {
                    if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                    {
                        if (!lfV.aba[pc] && lfV.on[pc] && glo.pIdV[cc]!=pc && !lfV.aF[pc])
                        {
                            // hoodTV holds a delay per neighbour slot, in the same order as iA.
                            int dpd=hTV[hood];
                            lfV.dT[pc]=lfV.aT[cc]+dpd;
                            // cL is still 0 here, so lookahead continues whenever the region's RL
                            // is above 0.
                            if (cL < RL)
                            {
                                propagateCellP_L(pc,lfV.dT[pc],cL);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Extends the schedule outward from cell cc, giving each eligible neighbour a due time of dt
    /// plus its slot delay and recursing while the count cL stays below RL.
    /// </summary>
    void propagateCellP_L(int cc,int dt,int cL)
    {
        int[] cA=(int[])lfV.iA[cc];
        int[] hTV=(int[])glo.hoodTV[cc];
        int hood,pc;
        int RL=glo.RL[lfV.R[cc]];
        for (hood=0;hood<glo.nHood[lfV.R[cc]];hood++)
		{
            pc=cA[hood];
            if (pc > -1)
            {
                if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                {
                    if (!lfV.aba[pc] && lfV.on[pc] && glo.pIdV[cc]!=pc && !lfV.aF[pc])
                    {
                        int dpd=hTV[hood];
                        lfV.dT[pc]=dt+dpd;
                        // cL grows for each neighbour scheduled here and is passed down, so later
                        // neighbours in the loop and deeper levels get a smaller remaining budget
                        // before RL stops the recursion.
                        cL++;
                        if (cL < RL)
                        {
                            propagateCellP_L(pc,lfV.dT[pc],cL);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fires the neighbours whose scheduled due time has arrived, recording cc as their parent,
    /// then follows on from each of them through propagateHoodP_L within the same frame.
    /// </summary>
    void propagateHoodP(int cc)
    {
        int hL=0;
        int[] cA;
        int hood,pc;
        int RL=glo.RL[lfV.R[cc]];
        cA=(int[])lfV.iA[cc];
        for (hood=0;hood<glo.nHood[lfV.R[cc]];hood++)
        {
            pc=cA[hood];
            if (pc > -1)
            {
                if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                {
                   
                    // dT of -1 means no pending activation; depolarizeCellP resets it to -1, so a
                    // due neighbour fires once.
                    if (!lfV.aba[pc] && lfV.on[pc] && glo.pIdV[cc]!=pc && !lfV.aF[pc] && lfV.dT[pc] > -1 && (glo.T>=lfV.dT[pc]))
                    {
                        depolarizeCellP(pc,cc,hood,glo.T,false);
                        if (hL<RL)
                        {
                            propagateHoodP_L(pc,hL);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Recursive form of propagateHoodP; hL is raised for each neighbour fired, and recursion stops
    /// once it reaches RL.
    /// </summary>
    void propagateHoodP_L(int cc,int hL)
    {
        int hood,pc;
        int RL=glo.RL[lfV.R[cc]];
        int[] cA=(int[])lfV.iA[cc];
        for (hood=0;hood<glo.nHood[lfV.R[cc]];hood++)
        {
            pc=cA[hood];
            if (pc > -1)
            {
                if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                {
               
                    // This level also skips neighbours flagged abe.
                    if (!lfV.abe[pc] && !lfV.aba[pc] && lfV.on[pc] && glo.pIdV[cc]!=pc && !lfV.aF[pc] && lfV.dT[pc] > -1 && (glo.T>=lfV.dT[pc]))
                    {
                        depolarizeCellP(pc,cc,hood,glo.T,false);
                        hL++;
                        if (hL<RL)
                        {
                            propagateHoodP_L(pc,hL);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Starts an action potential in cell ci at time t: it sets activation state, derives this
    /// beat's duration and conduction speed from the diastolic interval, rebuilds neighbour delays
    /// through simI, and updates pacing, contraction, timing and isochrone records; pi is the
    /// parent cell (-1 for external triggers) and k its neighbour slot.
    /// </summary>
    void depolarizeCellP(int ci,int pi,int k,int t,bool defibF)
    {
        if (lfV.RPa[ci]||lfV.LAPa[ci]||lfV.LPPa[ci])
        {
            if (!lfV.aba[ci] && lfV.on[ci])
            {
                lfV.aF[ci]=true;
                lfV.aT[ci]=t;
                lfV.daT[ci]=0;
                lfV.cAPpre[ci]=lfV.cAP[ci];
                lfV.cAP[ci]=1f;
                int di;
                // rT of 0 means the cell has not yet repolarized in this run, so the interval is
                // estimated as the cycle length minus the base duration.
                if (lfV.rT[ci]==0)
                {
                    di=Mathf.RoundToInt(glo.SAcycleDur-lfV.apd[ci]);
                }
                else
                {
                    di=t-lfV.rT[ci];
                }
                lfV.dT[ci]=-1;
                float apd,apdB;
                // Optional scaling by a factor interpolated linearly between baseAPDmin and
                // baseAPD over the interval range, e.g. min 0.8, max 1.0 and range 100..300 give
                // 0.9 at di 200, so apd 250 with cD 1 becomes 250*(1+(0.9-1))=225.
                if (glo.baseAPDF)
                {
                    float baseDi;
                    if (di>glo.baseAPDdiMax)
                    {
                        baseDi=glo.baseAPD;
                    }
                    else if (di<glo.baseAPDdiMin)
                    {
                        baseDi=glo.baseAPDmin;
                    }
                    else
                    {
                            baseDi=glo.baseAPDmin+((glo.baseAPD - glo.baseAPDmin)*(di - glo.baseAPDdiMin)/(glo.baseAPDdiMax - glo.baseAPDdiMin));
                    }
                    apdB=lfV.apd[ci]*(1f+lfV.cD[ci]*(baseDi-1f));
                }
                else
                {
                    apdB=lfV.apd[ci];
                }
                // Restitution applies only for a positive interval; zero or negative intervals
                // keep the base duration.
                if (di > 0)
                {
                    apd=calcRestAPD(ci,apdB,di);
                }
                else
                {
                    apd=apdB;
                }
                // The duration never falls below the fixed initial part APDfixA, which updateCellP
                // indexes directly.
                if (apd < glo.APDfixA)
                {
                    apd=glo.APDfixA;
                }
                // Blends the previous duration with the new one through the region's memory
                // weight.
                lfV.apdR[ci]=calcMemAPD(ci,lfV.apdR[ci],apd);
                lfV.apdRatio[ci]=simI.calcAPDRatioA(lfV.apdR[ci]);
                if (di > 0)
                {
                    lfV.cvR[ci]=calcRestCV(ci,lfV.cv[ci],di);
                }
                else
                {
                    lfV.cvR[ci]=lfV.cv[ci];
                }
                simI.calcHoodCVV(ci,lfV.cvR[ci],true,pi,k);
                // Stored so propagation never sends activation straight back to the parent cell.
                glo.pIdV[ci]=pi;
                //pacing post processs
                if (pi>-1 && glo.PAF)
                {
                    for (int p=0;p<glo.nPA;p++)
                    {
                        if (glo.paF[p] && glo.paEmbeded[p] && glo.paGO[p] && glo.paFV[p] && ci == glo.paId[p])
                        {
                            pac.resetPAtime(p,true);
                        }
                    }
                }
                // Contraction state restarts with each activation except a shock, with its length
                // tied to the new duration.
                if (glo.conF&&!defibF)
                {
                    lfV.conF[ci]=true;
                    lfV.conT[ci]=t;
                    lfV.conDT[ci]=0;
                    lfV.conV[ci]=0f;
                    lfV.conDur[ci]=glo.conDurS*lfV.apdR[ci];
                    lfV.conDelay[ci]=0f;
                    lfV.conPlateau[ci]=0f;
                }
                // Each reference cell's first activation time is recorded once; the flags block
                // later updates until they are cleared.
                if (glo.slF)
                {
                    if (!glo.slSf && ci == glo.slRefCS)
                    {
                        glo.slSt=t;
                        glo.slSf=true;
                    }
                    if (!glo.slL1f && ci == glo.slRefCL1)
                    {
                        glo.slL1t=t;
                        glo.slL1f=true;
                    }
                    if (!glo.slL2f && ci == glo.slRefCL2)
                    {
                        glo.slL2t=t;
                        glo.slL2f=true;
                    }
                    if (!glo.slL3f && ci == glo.slRefCL3)
                    {
                        glo.slL3t=t;
                        glo.slL3f=true;
                    }
                    if (!glo.slL4f && ci == glo.slRefCL4)
                    {
                        glo.slL4t=t;
                        glo.slL4f=true;
                    }
                }
                // A cell's isochrone color is fixed at its first recorded activation and not
                // recomputed after.
                if (glo.vIsoMapF && glo.vIsoMapRecordF && !lfV.cIsoColF[ci])
                {
                    lfV.cIsoCol[ci]=simI.colCellIsoV(lfV.aT[ci]);
                    lfV.cIsoColF[ci]=true;
                }
            }
        }
    }
    /// <summary>
    /// Restitution curve: the duration is reduced by B*exp(C*di) using the region's constants, e.g.
    /// B 100, C -0.01 and di 100 reduce it by about 36.8.
    /// </summary>
    float calcRestAPD(int ci,float apd,int ddi)
    {
        return apd-glo.restAPDB[lfV.R[ci]]*Mathf.Exp(glo.restAPDC[lfV.R[ci]]*ddi);
    }
    /// <summary>
    /// Same restitution form as calcRestAPD, applied to conduction velocity with the region's CV
    /// constants.
    /// </summary>
    float calcRestCV(int ci,float cv,int ddi)
    {
        return cv-glo.restCVB[lfV.R[ci]]*Mathf.Exp(glo.restCVC[lfV.R[ci]]*ddi);
    }
    /// <summary>
    /// Weighted mean with weight w on the stored duration, e.g. w 0.5, stored 200 and new 160 give
    /// 180.
    /// </summary>
    float calcMemAPD(int ci,float apd,float apdR)
    {
        float memAPD=(glo.memWeight[lfV.R[ci]]*apd)+((1f-glo.memWeight[lfV.R[ci]])*apdR);
        return memAPD;
    }
    /// <summary>
    /// Resets every switched-on cell in the three sets to rest and asks for contraction cells to be
    /// reset too.
    /// </summary>
    void repolarizeP()
    {
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    repolarizeCellP(cc);
                }
            }
        }
        if (glo.conF)
        {
            glo.resetConCellF=true;
        }
    }
    /// <summary>
    /// Resets the cells in the three sets that are switched off, so they hold no active state.
    /// </summary>
    void repolarizeOffPCells()
    {
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&!lfV.on[cc])
                {
                    repolarizeCellP(cc);
                }
            }
        }
    }
    /// <summary>
    /// Returns a cell to rest; rT records the time so the next activation can compute its diastolic
    /// interval, and clearing thrF lets propagateCellP run again on the next beat.
    /// </summary>
    void repolarizeCellP(int cc)
    {
        glo.actDirV[cc]=Vector3.zero;
        lfV.aF[cc]=false;
        lfV.aT[cc]=0;
        lfV.daT[cc]=0;
        lfV.cAPpre[cc]=lfV.cAP[cc];
        lfV.cAP[cc]=1f;
        colorCAP(cc);
        lfV.rT[cc]=glo.T;
        lfV.dT[cc]=-1;
        lfV.thrF[cc]=false;
    }
    /// <summary>
    /// Counts neighbours in the three sets that are present, switched on and not active;
    /// updateCellP compares the count with repoHoodN.
    /// </summary>
    int repoHoodCntP(int cc)
    {
        int[] cA;
        int hood, pc;
        int rCnt=0;
        cA=(int[])lfV.iA[cc];
        for (hood=0;hood<glo.nHood[lfV.R[cc]];hood++)
        {
            pc=cA[hood];
            if (pc > -1)
            {
                if (lfV.RPa[pc]||lfV.LAPa[pc]||lfV.LPPa[pc])
                {
                    if (!lfV.aba[pc] && lfV.on[pc] && !lfV.aF[pc])
                    {
                        rCnt++;
                    }
                }
            }
        }
        return rCnt;
    }
    /// <summary>
    /// Recolors every switched-on cell in the three sets from its current cAP.
    /// </summary>
    void colorPap()
    {
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    colorCAP(cc);
                }
            }
        }
    }
    /// <summary>
    /// Ischemic cells (bs below 1) are colored whether active or not; otherwise only active cells
    /// above apCMin get a color, and apF stays false with cApCol unchanged for the rest.
    /// </summary>
    void colorCAP(int cc)
    {
        float cAP=lfV.cAP[cc]-1f;
        lfV.apF[cc]=false;
        if (glo.ischF && lfV.bs[cc] < 1f)
        {
            lfV.apF[cc]=true;
            lfV.cApCol[cc]=simI.colCellIschV(cAP,lfV.bs[cc]);
        }
        else if (cAP > glo.apCMin && lfV.aF[cc])
        {
            lfV.apF[cc]=true;
            lfV.cApCol[cc]=simI.colCellApV(cAP);
        }
    }
    /// <summary>
    /// Assigns the fixed per-set color to each switched-on cell in the three sets.
    /// </summary>
    void colorPdef()
    {
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    lfV.cApCol[cc]=defColP(cc);
                }
            }
        }
        
    }
    /// <summary>
    /// Checked in RPa, LAPa, LPPa order, so a cell in more than one set takes the first match.
    /// </summary>
    Color defColP(int cc)
    {
        Color dcCol;
        if (lfV.RPa[cc])
        {
            dcCol=Color.yellow;
        }
        else if (lfV.LAPa[cc])
        {
            dcCol=Color.green;
        }
        else if (lfV.LPPa[cc])
        {
            dcCol=new Color(1.0f,0.5f,0f,1f);
        }
        else
        {
            dcCol=lfV.col;
        }
        return dcCol;
    }
    /// <summary>
    /// Activates every switched-on cell at once, skipping contraction setup, then sets each
    /// potential to 2, i.e. one in the offset form.
    /// </summary>
    void defibrillateP()
    {
        for (int cc=0;cc<lfV.nC;cc++)
        {
            if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc])
            {
                if (!lfV.aba[cc]&&lfV.on[cc])
                {
                    depolarizeCellP(cc,-1,0,glo.T,true);
                    lfV.cAP[cc]=2f;
                }
            }
        }
    }
    /// <summary>
    /// Writes the cell's potential into its time-scroll buffer at index sT; when tFRid is 2 it also
    /// fills the next slot if in range, e.g. sT 5 fills 5 and 6, while the last index fills only
    /// itself.
    /// </summary>
    void storeCAP(int cc)
    {
        int T;
		float[] cAPpreA=(float[])lfV.cAPpreA[cc];
		cAPpreA[glo.sT]=lfV.cAP[cc];
		if (glo.tFRid==2)
		{
			T=glo.sT+1;
			if (T<glo.tScrollLength)
			{
				cAPpreA[T]=lfV.cAP[cc];
			}
		}
        lfV.cAPpreA[cc]=cAPpreA;
    }
}
