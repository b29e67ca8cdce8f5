/*
 * Steps the excitation model for the AV cells, which are the atrial cells listed in lSA.avidA, and
 * writes activation state, potential and colour back into the LoadA arrays. Each Update, while
 * glo.go and glo.aF are set and the view is not paused, it does one of three things: resets every
 * AV cell, depolarizes them all at once, or advances the model. Advancing means triggering from a
 * pathway end, the AV rate source or the CT, then aging each active cell's action potential and
 * applying pacing. Last, activation spreads to neighbours whose scheduled time has come. Request
 * flags in Global are cleared after one use, and LateUpdate only recolours cells while stored time
 * is being scrolled.
 */
using UnityEngine;

public class SimAV : MonoBehaviour
{
    /// <summary>
    /// scr is the /Scr object that carries Global and Timer, and lA is /Fiber/A, which carries both
    /// the atrial cell arrays and the AV index list.
    /// </summary>
    private GameObject scr, lA;
    private Global glo;
    private Timer tim;
    private Pacing pac;    
    private LoadA lfA;
    private LoadSAAV lSA;
    private LoadAP lAP;
    private LoadCT lfCT;
    private SimInit simI;   

/// <summary>
/// Every collaborator is found by absolute scene path. GameObject.Find returns null for a missing
/// or inactive object, and the GetComponent call that follows then throws, so all of these objects
/// must exist and be active when this Awake runs.
/// </summary>
void Awake()
    {
        scr = GameObject.Find("/Scr");
        glo = scr.GetComponent<Global>();
        tim = scr.GetComponent<Timer>();
        pac = GameObject.Find("/Scr2").GetComponent<Pacing>();   
        lA = GameObject.Find("/Fiber/A");                
        lfA = lA.GetComponent<LoadA>();
        lSA = lA.GetComponent<LoadSAAV>();
        lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();
    }    

    /// <summary>
    /// The branches have a fixed precedence: a reset request wins over a defibrillation request,
    /// which wins over normal stepping. On a reset or defibrillation frame no triggering, pacing or
    /// propagation happens.
    /// </summary>
    void Update()
    {           
        // EP simulation
        if (glo.go)
        {
            if (glo.aF && !glo.pauseS)
            {
                if (glo.simAVOnce || glo.repoAVF) // force AV repolarization - for quick sim if prev data not available
                {
                    repolarizeAV();
                    resetLandmarksAV();
                    // Both request flags are cleared together, so one reset answers either
                    // request.
                    glo.simAVOnce = false;
                    glo.repoAVF = false;
                }
                else if (glo.defibAV)
                {
                    defibrillateAV();
                    glo.defibAV = false;
                }
                else
                {
                    cell2cellAV();                    
                }
            }

            // color all cells 
            if (glo.AVcellColDefF)
            {
                // This check sits outside the aF and pause test, so the default colour is applied
                // even while the simulation is paused or the atria are off.
                colorAVdef();
                glo.AVcellColDefF = false;
            }           
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the colours it sets come from cAP values
    /// that were already written this frame.
    /// </summary>
    void LateUpdate()
    {
        if (glo.go)
        {
            // color all cells for moving bar
            if (glo.aF && glo.pauseS && glo.tScrollF)
            {
                // Update skips stepping while paused, so during scrolling the cells are recoloured
                // here from whatever cAP currently holds.
                colorAVap();
            }            

            if (glo.resetScrollAVF)
            {
                colorAVap();
                glo.resetScrollAVF = false;
            }
        }
    }

    // cell-to-cell
    void cell2cellAV()
    {
        // check if conduction block is on
        if(glo.ablateAVf)
        {            
            // With ablation enabled, any ablated AV cell sets avBlockF. Nothing in this class
            // clears the flag, so the triggers below stay off until other code resets it.
            for (int i = 0; i < lSA.avidA.Length; i++) if (lfA.aba[lSA.avidA[i]]) glo.avBlockF = true;
        }

        // propagate AV
        if (!glo.avBlockF)
        {
            // The triggers run before aging. A start cell depolarized here has aT equal to T, so
            // updateCellAV sees daT 0 in the same frame and loads the first entry of the AP table.
            triggerFromA();
            if (glo.avF) triggerFromAVrate();
            if (glo.AVretroF) triggerFromCT();
        }        

        // Only cells that are on and not ablated are aged. The same filter guards every loop over
        // avidA in this class.
        for (int i = 0; i < lSA.avidA.Length; i++)
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])
                updateCellAV(lSA.avidA[i]);

        // possible pacing
        if (glo.PAF) paceCellAV();
        
        // Propagation comes after pacing, so a cell paced this frame can already schedule its
        // neighbours and fire those that are due. propagateCellAV schedules dT values first, and
        // propagateHoodAV then depolarizes the neighbours whose time has been reached.
        for (int i = 0; i < lSA.avidA.Length; i++)
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])
            {
                propagateCellAV(lSA.avidA[i]);
                propagateHoodAV(lSA.avidA[i]);
            }   

        updateLandmarksAV();
    }
   
    // trigger AV from A
    void triggerFromA()
    {
        // Only one pathway feeds the AV node: the FPend cell when AVFP is set, otherwise the SPend
        // cell when AVSP is set. cAP is stored with an offset of 1, so cAP - 1 is the potential
        // compared with the threshold of the end cell's region R.
        if (glo.AVFP)
        {
            // The start cell is triggered only while it is resting and not ablated. Parent -1
            // marks an external trigger, which still resets the AV timer and the embedded pacing
            // times in depolarizeCellAV.
            if (lfA.cAP[glo.FPend] - 1f > glo.depoThresh[lfA.R[glo.FPend]] && !lfA.aF[glo.AVstartFP]
                 && !lfA.abe[glo.AVstartFP] && !lfA.aba[glo.AVstartFP])
                depolarizeCellAV(glo.AVstartFP, -1, 0, glo.T);
        }
        else if (glo.AVSP)
        {
            if (lfA.cAP[glo.SPend] - 1f > glo.depoThresh[lfA.R[glo.SPend]] && !lfA.aF[glo.AVstartSP]
                && !lfA.abe[glo.AVstartSP] && !lfA.aba[glo.AVstartSP])
                depolarizeCellAV(glo.AVstartSP, -1, 0, glo.T);
        }
    }

    // trigger AV from AV rate model
    void triggerFromAVrate()
    {
        // The rate source is read from lSA.saA at index floor(AVnsCT). It is compared with
        // threshold row 3, not with the start cell's own region.
        if (lSA.saA[Mathf.FloorToInt(glo.AVnsCT)] > glo.depoThresh[3] && !lfA.aF[glo.AVstartFP]
            && !lfA.abe[glo.AVstartFP] && !lfA.aba[glo.AVstartFP])
        {            
            // Parent -2 makes depolarizeCellAV skip its timer and pacing resets, because those run
            // only when pi > -2.
            depolarizeCellAV(glo.AVstartFP, -2, 0, glo.T);
        }
    }

    // trigger AV from CT
    //  - test for SAVI; the timing of the AV triggered from CT will be different from CT triggered AV
    void triggerFromCT()
    {
        // This is the retrograde trigger. When CT cell 0 rises above its threshold, the AVend cell
        // is activated, so activation can enter the AV cells from the far end.
        if (lfCT.cAP[0] - 1f > glo.depoThresh[lfCT.R[0]] && !lfA.aF[glo.AVend]
            && !lfA.abe[glo.AVend] && !lfA.aba[glo.AVend])
        {
            depolarizeCellAV(glo.AVend, -1, 0, glo.T);
        }
    }

    // AV pacing
    void paceCellAV()
    {
        // A channel p acts only if it is enabled, running and on the atria (paF, paGO, paFA). Its
        // target paId must be an AV cell that is on and not ablated, and -1 means no cell. Direct
        // mode without IN stimulates every frame, while direct mode with IN stimulates only a
        // resting cell. Non-direct mode either records senses only (paSOF) or senses and paces
        // with blanking windows.
        for (int p = 0; p < glo.nPA; p++)
        {
            if (glo.paF[p] && glo.paGO[p] && glo.paFA[p])
            {
                int cc = glo.paId[p];
                if (cc > -1 && lfA.AV[cc] && lfA.on[cc] && !lfA.abe[cc] && !lfA.aba[cc])
                {                    
                    // direct & threshold &  in = 1A
                    if (glo.paDPF[p] && !glo.paINF[p])
                    {
                        if (glo.paV[p] > 0f)
                        {
                            // The effective threshold is the region threshold plus the random
                            // offset paVrand. For example, a threshold of 0.3 with paVrand 0.05
                            // needs paV >= 0.35.
                            float th = glo.depoThresh[lfA.R[cc]] + glo.paVrand;
                            if (glo.paV[p] >= th)
                            {
                                // This branch does not check aF, so an active cell is restarted
                                // every frame in which paV stays above threshold. cAP is then
                                // overwritten with paV + 1, so the cell starts at the stimulus
                                // amplitude.
                                depolarizeCellAV(cc, -1, 0, glo.T);
                                lfA.cAP[cc] = glo.paV[p] + 1f;

                                // set AP spike
                                if (!glo.paEmbeded[p] && !glo.paSpikeApF)
                                {
                                    // paSpikeApF is one flag shared by all channels. The first
                                    // channel to pace records its start time, and later channels
                                    // leave that time unchanged while the flag stays set.
                                    glo.paSpikeApF = true;
                                    glo.paSpikeApST = glo.T;
                                }
                            }
                        }
                    }
                    // direct & threshold & IN = 5A
                    else if (glo.paDPF[p] && glo.paINF[p])
                    {
                        if (glo.paV[p] > 0f)
                        {
                            if (!lfA.aF[cc]) // no depolarization
                            {
                                float th = glo.depoThresh[lfA.R[cc]] + glo.paVrand;
                                if (glo.paV[p] >= th)
                                {                                    
                                    // The activation time is backdated by APDfixA, so daT starts
                                    // at APDfixA and the AP table is read from the end of its
                                    // fixed linear part. For example, T 1000 with APDfixA 50 gives
                                    // aT 950, and the first index is 50.
                                    depolarizeCellAV(cc, -1, 0, glo.T - glo.APDfixA);                                    
                                    lfA.cAP[cc] = glo.paV[p] + 1f;

                                    // set AP spike
                                    if (!glo.paEmbeded[p] && !glo.paSpikeApF)
                                    {
                                        glo.paSpikeApF = true;
                                        glo.paSpikeApST = glo.T;
                                    }
                                }
                            }
                        }
                    }
                    // not direct...
                    else
                    {
                        // set off
                        if (glo.paSOF[p])
                        {
                            // Sense-only mode stamps both sense times once, when an active cell's
                            // potential reaches paSV + paSrand. A value of -1 means not yet
                            // stamped, and the stamps stay until other code sets them back to -1.
                            if (lfA.aF[cc])
                            {
                                float th = glo.paSV[p] + glo.paSrand;
                                if (lfA.cAP[cc] - 1f >= th && (glo.paSDst[p] == -1 || glo.paSst[p] == -1))
                                {
                                    glo.paSDst[p] = glo.T;
                                    glo.paSst[p] = glo.T;

                                    // set AS spike
                                    if (!glo.paEmbeded[p] && !glo.paSpikeAsF)
                                    {
                                        glo.paSpikeAsF = true;
                                        glo.paSpikeAsST = glo.T;
                                    }
                                }
                            }
                        }
                        // on
                        else if (glo.paSPF[p] && glo.paINF[p])
                        {
                            // Sense-and-pace mode: a sensed beat takes precedence over pacing, and
                            // each event stamps the other event's timers so that neither repeats.
                            float th = glo.paSV[p] + glo.paSrand;

                            // sense
                            if (lfA.aF[cc] && lfA.cAP[cc] - 1f >= th)
                            {
                                // sense sensed, pace is delivered
                                if ((glo.paSDst[p] == -1 || glo.paSst[p] == -1)
                                    && (glo.paPst[p] == -1 || (glo.paPst[p] > -1 && glo.T > glo.paPst[p] + glo.paceBlank)))
                                {
                                    // sense stimulus
                                    glo.paSDst[p] = glo.T;
                                    // A sense counts only if its times are not yet stamped and
                                    // either no pace is stamped or paceBlank has passed since it.
                                    // For example, paPst 1000 with paceBlank 100 ignores senses up
                                    // to T 1100.
                                    glo.paSst[p] = glo.T;
                                    glo.paPst[p] = glo.T; // no repeat of pacing

                                    // no refpeat of pace
                                    if (!glo.epgDualF)
                                    {
                                        // Outside dual mode a sense also stamps the paced AV
                                        // delay; in dual mode it starts only the sensed one.
                                        glo.paPDst[p] = glo.T; // no pacing
                                    }

                                    // set AS spike
                                    if (!glo.paEmbeded[p] && !glo.paSpikeAsF)
                                    {
                                        glo.paSpikeAsF = true;
                                        glo.paSpikeAsST = glo.T;
                                    }
                                }                                
                            }                            
                            // pace
                            else if (glo.paV[p] > 0f)
                            {   // for not sense
                                // The pace path runs while either pace timer is still -1 and any
                                // sense stamp is older than senseBlank. It stamps every timer, but
                                // in dual mode it leaves paSDst open.
                                if (glo.paPDst[p] == -1 || glo.paPst[p] == -1)
                                {
                                                                        
                                    if (glo.paSst[p] == -1 || (glo.paSst[p] > -1 && glo.T > glo.paSst[p] + glo.senseBlank))
                                    {
                                        // paced regardless
                                        glo.paPDst[p] = glo.T;
                                        glo.paPst[p] = glo.T;
                                        glo.paSst[p] = glo.T; // no repeat of sensing
                                        // no repeat sensing
                                        if (!glo.epgDualF)
                                        {
                                            glo.paSDst[p] = glo.T; // no sensing
                                        }




                                        // pace if no depo
                                        if (!lfA.aF[cc])
                                        {
                                            // th, declared for the sense test above, is reused
                                            // here for the depolarization threshold.
                                            th = glo.depoThresh[lfA.R[cc]] + glo.paVrand;
                                            if (glo.paV[p] >= th)
                                            {
                                                // As in the IN branch, the activation time is
                                                // backdated by APDfixA so the paced AP starts past
                                                // its fixed linear part.
                                                depolarizeCellAV(cc, -1, 0, glo.T - glo.APDfixA);
                                                lfA.cAP[cc] = glo.paV[p] + 1f;

                                                // set AP spike
                                                if (!glo.paEmbeded[p] && !glo.paSpikeApF)
                                                {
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

    // update AV cell - repolarize
    void updateCellAV(int cc)
    {
        // For an active cell, daT is the time since activation and apdR is its current AP
        // duration. Once daT leaves the range 0 to apdR, the cell repolarizes.
        if (lfA.aF[cc])
        {
            lfA.daT[cc] = glo.T - lfA.aT[cc];
            float iLimit = lfA.apdR[cc];             
            if (lfA.daT[cc] >= 0 && lfA.daT[cc] < iLimit)
            {
                // The table index advances one step per tick up to APDfixA. After that, apdRatio
                // scales it, so a different apdR stretches or compresses the tail. For example,
                // APDfixA 50, apdRatio 0.5 and daT 90 give 50 + floor(40 × 0.5) = 70.
                int apI;
                // linear time for fixed apd 
                if (lfA.daT[cc] <= glo.APDfixA)
                    apI = lfA.daT[cc];
                else // increased/decreased rate of change
                    apI = glo.APDfixA + Mathf.FloorToInt((float)(lfA.daT[cc] - glo.APDfixA) * lfA.apdRatio[cc]);

                // The scaled index can pass either end of the table, so it is clamped to the range
                // 0 to apN - 1.
                if (apI > lAP.apN - 1) apI = lAP.apN - 1;
                else if (apI < 0) apI = 0;

                // The previous potential is kept in cAPpre before the new value from the table,
                // with the offset of 1 added, replaces it.
                lfA.cAPpre[cc] = lfA.cAP[cc];
                lfA.cAP[cc] = lAP.apAV[apI] + 1f;

                // color cell
                colorCAP(cc);
            }
            else
            {
                repolarizeCellAV(cc);
            }
        }

        // cell vol- forward - during pause only to reduce lags
        if (glo.tScrollF)
        {
            // The store also runs for resting cells, so while scrolling the record holds a value
            // for each listed cell at every step.
            storeCAP(cc);
        }
    }

    // propagation
    void propagateCellAV(int cc)
    {
        int ii = 0;
        // Only a cell above its own threshold schedules its neighbours. Each neighbour j that is
        // an AV cell, resting, not ablated and not this cell's parent gets dT = aT(cc) plus its
        // hoodTA offset. Scheduling then recurses outward, up to RL layers.
        if (lfA.cAP[cc] - 1f > glo.depoThresh[lfA.R[cc]])
        {
            // hood
            int[] iccloc = (int[])lfA.iA[cc];
            int[] hdTloc = (int[])glo.hoodTA[cc];            
            int hdTmp, j, hdId;
            // RL is read per region, so the recursion depth depends on the region of the cell
            // being expanded.
            int RL = glo.RL[lfA.R[cc]]; // recursion limit

            // loop
            for (hdTmp = 0; hdTmp < glo.nHood[lfA.R[cc]]; hdTmp++)
            {
                j = iccloc[hdTmp];
                if (j > -1 && lfA.AV[j] && !lfA.abe[j] && !lfA.aba[j] && glo.pIdA[cc] != j && !lfA.aF[j])
                {
                    hdId = hdTloc[hdTmp];
                    lfA.dT[j] = lfA.aT[cc] + hdId;
                    if (ii < RL)
                        propagateCellAV_L(j, lfA.dT[j], ii);
                }
            }
        }
    }

    // propagation layer
    void propagateCellAV_L(int cc, int dt, int cL)
    {
        // Schedules the neighbours of an already scheduled cell from its time dt. cL is
        // incremented inside the loop, so each neighbour that gets scheduled raises the layer
        // count for the siblings after it.
        int[] iccloc, hdTloc;
        int hdTmp, j;
        int RL = glo.RL[lfA.R[cc]]; // recursion limit

        // hood
        iccloc = (int[])lfA.iA[cc];
        hdTloc = (int[])glo.hoodTA[cc];        

        // loop
        for (hdTmp = 0; hdTmp < glo.nHood[lfA.R[cc]]; hdTmp++)
        {
            j = iccloc[hdTmp];
            if (j > -1 && lfA.AV[j] && !lfA.abe[j] && !lfA.aba[j] && glo.pIdA[cc] != j && !lfA.aF[j])
            {
                int hdTL = hdTloc[hdTmp];
                lfA.dT[j] = dt + hdTL;
                cL++;
                if (cL < RL)
                {
                    propagateCellAV_L(j, lfA.dT[j], cL);
                }
            }
        }
    }

    // hood propagation
    void propagateHoodAV(int cc)
    {
        // Depolarizes each neighbour whose schedule is set (dT > -1) and has been reached. It
        // passes cc as the parent and the hood slot hdTmp, then recurses into the newly activated
        // cell's own neighbours.
        int hL = 0;
        int[] iccloc;
        int hdTmp, j;
        int RL = glo.RL[lfA.R[cc]]; // recursion limit

        // hood
        iccloc = (int[])lfA.iA[cc];
        for (hdTmp = 0; hdTmp < glo.nHood[lfA.R[cc]]; hdTmp++)
        {
            j = iccloc[hdTmp];
            if (j > -1 && lfA.AV[j] && !lfA.abe[j] && !lfA.aba[j] && glo.pIdA[cc] != j && !lfA.aF[j] && lfA.dT[j] > -1 && glo.T >= lfA.dT[j])
            {
                depolarizeCellAV(j, cc, hdTmp, glo.T);
                if (hL < RL) propagateHoodAV_L(j, hL);                
            }
        }
    }

    // hood propagation layer
    void propagateHoodAV_L(int cc, int hL)
    {
        // Same test as propagateHoodAV. hL grows with every activation in the loop, so later
        // siblings may stop recursing before earlier ones.
        int[] iccloc;
        int hdTmp, j;
        int RL = glo.RL[lfA.R[cc]]; // recursion limit

        // hood
        iccloc = (int[])lfA.iA[cc];
        for (hdTmp = 0; hdTmp < glo.nHood[lfA.R[cc]]; hdTmp++)
        {
            j = iccloc[hdTmp];
            if (j > -1 && lfA.AV[j] && !lfA.abe[j] && !lfA.aba[j] && glo.pIdA[cc] != j && !lfA.aF[j] && lfA.dT[j] > -1 && glo.T >= lfA.dT[j])
            {
                depolarizeCellAV(j, cc, hdTmp, glo.T);
                hL++;
                if (hL < RL)
                {                    
                    propagateHoodAV_L(j, hL);
                }
            }
        }
    }

    // biophysical depolarization
    void depolarizeCellAV(int ci, int pi, int k, int t)
    {   
        // The AV and ablation flags are checked again here, so every caller, including pacing and
        // defibrillation, is filtered the same way.
        if(lfA.AV[ci] && !lfA.abe[ci] && !lfA.aba[ci])
        {  
            lfA.aF[ci] = true;
            lfA.cAPpre[ci] = lfA.cAP[ci];
            lfA.cAP[ci] = 1f;
            lfA.aT[ci] = t;
            lfA.daT[ci] = 0;

            // dyn CV and APD
            int di;
            // rT 0 is treated as never repolarized. In that case the resting interval is estimated
            // as SAcycleDur minus apd; otherwise it is the time since the last repolarization.
            if (lfA.rT[ci] == 0)
            {
                di = Mathf.RoundToInt((glo.SAcycleDur - lfA.apd[ci])); 
            }
            else
            {
                di = t - lfA.rT[ci];
            }                        
            // Setting dT to -1 clears any pending schedule, so propagateHoodAV will not fire this
            // cell again while it is active.
            lfA.dT[ci] = -1;

            float apd1;
            // if cell has been resting (i.e., during the previous cycle), calc apdR
            if (di > 0)
            {
                // A positive resting interval applies restitution. A zero or negative one, meaning
                // activation came before repolarization, keeps the stored apd.
                apd1 = calcRestAPD(ci, lfA.apd[ci], di);
            }
            else // use current apd
            {
                apd1 = lfA.apd[ci];
            }

            // prevent apdR from falling below lower limit
            if (apd1 < glo.APDfixA) apd1 = glo.APDfixA;

            // calc memory apd
            lfA.apdR[ci] = calcMemAPD(ci, lfA.apdR[ci], apd1);

            // prevent apdR from exceeding upper limit - for AV
            if (lfA.apdR[ci] > glo.AVAPDMax) lfA.apdR[ci] = glo.AVAPDMax;

            // calc apdRatio
            lfA.apdRatio[ci] = simI.calcAPDRatioA(lfA.apdR[ci]);

            // dyn cv
            if (di > 0)
            {
                // Conduction velocity gets the same restitution treatment, with its own region
                // coefficients.
                lfA.cvR[ci] = calcRestCV(ci, lfA.cv[ci], di);
            }
            else // use normal cv
            { 
                lfA.cvR[ci] = lfA.cv[ci];
            }
            // This call takes the new cvR, the parent pi and the hood slot k, so cvR must be set
            // before it.
            simI.calcHoodCVA(ci, lfA.cvR[ci], true, pi, k); // overwrite hood CV, dT

            // set parent id
            glo.pIdA[ci] = pi;

            // reset focal & entrances time
            if (pi > -2)
            {
                // av
                if (glo.avF)
                    tim.resetAVtime();

                // ectopics - entrances
                if (glo.PAF)                                        
                    for(int p = 0; p < glo.nPA; p++)
                        if (glo.paF[p] && glo.paEmbeded[p] && glo.paGO[p] && glo.paFA[p] && ci == glo.paId[p])
                            pac.resetPAtime(p, true);                
            }

            // isoMaps
            if (glo.aIsoMapF)
            {
                if (glo.aIsoMapRecordF && !lfA.cIsoColF[ci])
                {
                    lfA.cIsoCol[ci] = simI.colCellIsoA(lfA.aT[ci]);
                    lfA.cIsoColF[ci] = true;
                }
            }            
        }
    }

    // calc dyn apd
    float calcRestAPD(int ci, float apd, int ddi)
    {
        // Restitution lowers apd by restAPDB × exp(restAPDC × interval) for the cell's region. For
        // example, B 20, C -0.01 and an interval of 100 give apd - 20 × e^-1, about apd - 7.4.
        return apd - glo.restAPDB[lfA.R[ci]] * Mathf.Exp(glo.restAPDC[lfA.R[ci]] * ddi);
    }

    // calc dyn cv
    float calcRestCV(int ci, float cv, int ddi)
    {
        // Same form as calcRestAPD, using the CV coefficients restCVB and restCVC.
        return cv - glo.restCVB[lfA.R[ci]] * Mathf.Exp(glo.restCVC[lfA.R[ci]] * ddi);
    }

    // calc mem apd
    float calcMemAPD(int ci, float apd, float apdR)
    {
        // Blends the stored apdR, passed here as apd, with the new value by memWeight. For
        // example, weight 0.8, stored 200 and new 150 give 0.8 × 200 + 0.2 × 150 = 190.
        return glo.memWeight[lfA.R[ci]] * apd + (1f - glo.memWeight[lfA.R[ci]]) * apdR;
    }

    // repolarize AV
    void repolarizeAV()
    {
        for (int i = 0; i < lSA.avidA.Length; i++)
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])            
                repolarizeCellAV(lSA.avidA[i]);
    }

    // biophysical repolarization
    void repolarizeCellAV(int cc)
    {
        // Restores the resting values, with cAP 1 meaning potential 0 after the offset.
        glo.actDirA[cc] = Vector3.zero;
        lfA.aF[cc] = false;
        lfA.aT[cc] = 0; // activation time
        lfA.daT[cc] = 0;
        lfA.cAPpre[cc] = lfA.cAP[cc];
        lfA.cAP[cc] = 1f;
        colorCAP(cc);
        // rT is stamped so that the next depolarization measures its resting interval from this
        // moment.
        lfA.rT[cc] = glo.T; // repolarize time
        lfA.dT[cc] = -1;        
    }

    // color AV - moving bar
    void colorAVap()
    {
        for (int i = 0; i < lSA.avidA.Length; i++)
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])
                colorCAP(lSA.avidA[i]);
    }

    // color cell AP
    void colorCAP(int cc)
    {
        // apF records whether the cell shows an AP colour. Only active cells above apCMin get a
        // new cApCol; other cells keep their previous colour.
        lfA.apF[cc] = false;
        float cAPl = lfA.cAP[cc] - 1f;
        if (cAPl > glo.apCMin && lfA.aF[cc])
        {
            lfA.apF[cc] = true;
            lfA.cApCol[cc] = simI.colCellApA(cAPl);
        }
    }

    // color cell AP - default
    void colorAVdef()
    {
        for (int i = 0; i < lSA.avidA.Length; i++)
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])
                lfA.cApCol[lSA.avidA[i]] = Color.magenta;
    }

    // update EP landmarks - AV
    void updateLandmarksAV()
    {
        // FP arrival
        float th = glo.depoThresh[lfA.R[glo.AVstartFP]];
        // Arrival is latched on the first frame the FP start cell is active and cleared once its
        // potential drops below threshold, so each beat records one arrival. The time is kept both
        // in simulation ticks and in wall-clock milliseconds.
        if (!glo.AVarrF && lfA.aF[glo.AVstartFP])
        {
            glo.AVarrF = true;
            glo.AVarrT = glo.T;
            glo.AVarrTsys = 1000f * Time.realtimeSinceStartup;
        }
        if (glo.AVarrF && lfA.cAP[glo.AVstartFP] - 1f < th)
            glo.AVarrF = false;

        // max depolarization (rested parts)
        th = glo.depoThresh[lfA.R[glo.AVend]]; 
        // Depolarization of AVend is latched the same way, and the AV delay is taken at that
        // moment in both clocks. For example, arrival at T 1000 and depolarization at T 1120 give
        // AVdelaySim 120.
        if (!glo.AVdepF && lfA.cAP[glo.AVend] - 1f >= th)
        {
            glo.AVdepF = true;
            glo.AVdepT = glo.T;
            glo.AVdepTsys = 1000f * Time.realtimeSinceStartup;

            // delays
            glo.AVdelaySim = glo.AVdepT - glo.AVarrT;
            glo.AVdelaySys = glo.AVdepTsys - glo.AVarrTsys;
        }
        if (glo.AVdepF && lfA.cAP[glo.AVend] - 1f < th)
            glo.AVdepF = false;
    }

    // reset EP landmarks - AV
    void resetLandmarksAV()
    {
        // Clears the latches so the next arrival and depolarization are recorded fresh after a
        // forced repolarization.
        glo.AVarrF = false;
        glo.AVarrT = 0;
        glo.AVarrTsys = 0f;

        glo.AVdepF = false;
        glo.AVdepT = 0;
        glo.AVdepTsys = 0f;

        glo.AVdelaySim = 0f; 
        glo.AVdelaySys = 0f;
    }

    // defibrillate AV
    void defibrillateAV()
    {
        for (int i = 0; i < lSA.avidA.Length; i++)
        {
            if (!lfA.abe[lSA.avidA[i]] && !lfA.aba[lSA.avidA[i]] && lfA.on[lSA.avidA[i]])
            {
                int cc = lSA.avidA[i];
                depolarizeCellAV(cc, -1, 0, glo.T);
                // After depolarizeCellAV sets cAP to 1, it is raised to 2, which is potential 1
                // after the offset.
                lfA.cAP[cc] = 2f;
            }
        }
    }

    // store cAP for time series
    void storeCAP(int cc)
    {
        // Writes cAP into the cell's series at slot sT. When tFRid is 2, the next slot is filled
        // too, within tScrollLength.
        int sT1;
        float[] cAPa = (float[])lfA.cAPpreA[cc];
        cAPa[glo.sT] = lfA.cAP[cc];
        if (glo.tFRid == 2) // store double time
        {
            sT1 = glo.sT + 1;
            if (sT1 < glo.tScrollLength)
                cAPa[sT1] = lfA.cAP[cc];
        }
        // The same array is stored back in cAPpreA, since the writes above modify it in place.
        lfA.cAPpreA[cc] = cAPa;
    }    
}
