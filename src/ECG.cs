/*
 * Turns the current state of the atrial, CT and ventricular cell grids into simulated surface ECG
 * leads and bipolar intracardiac electrograms, and writes each sample into the shared Global
 * object. Update uses the display-mode flags to pick which channels to compute, then calls
 * calcSignal for each one. For surface leads, calcSignal projects the lead-weighted heart vector
 * from calcEHV onto a lead vector. For electrograms, it builds the value from local activation
 * differences via calcBipolarAP, calcDelta, calcDeltaCT and calcHoodAP. Pacing spikes, shock
 * spikes and noise are then layered onto the sample. Limb channels 3-5 are combined from channels
 * 0 and 1, so those two must be computed earlier in the same frame.
 */
using System;
using UnityEngine;
using Vectrosity;


public class ECG : MonoBehaviour
{

    /// <summary>
    /// Shared simulation state. Flags, counters and every buffer this class writes (ecgV, ecgEHV,
    /// wave-detection arrays, scrolling stores) live here rather than in this component.
    /// </summary>
    Global glo;
    /// <summary>
    /// Receives detectPwave, detectRwave and detectTwave calls each time a detection window of
    /// samples has been filled.
    /// </summary>
    WWWEcgGui ecgG;
    /// <summary>
    /// Only used to call resetPAtime(8, false) when a stimulating electrogram channel first exceeds
    /// 0.1 in magnitude.
    /// </summary>
    Pacing pac;
    /// <summary>
    /// The three cell grids. Each exposes per-cell values cAP, read throughout as cAP - 1, along
    /// with activity flags, a region index R, neighbour lists iA and nearest-cell tables into the
    /// other grids.
    /// </summary>
    LoadA lfA;
    LoadCT lfCT;
    LoadV lfV;
    /// <summary>
    /// Supplies ecgLVn, the lead vectors: a single Vector3 for each of channels 0-2 and a Vector3
    /// array for each of channels 6-11, of which only element 0 is used.
    /// </summary>
    LoadECGL lECGL;


    // Use this for initialization
    void Awake()
    {
        // Components are found by absolute scene paths. Each of these objects must exist when the
        // scene loads; otherwise GetComponent is called on null and Awake throws, leaving the
        // fields null for later frames.
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        ecgG = GameObject.Find("/Scr2").GetComponent<WWWEcgGui>();
        pac = GameObject.Find("/Scr2").GetComponent<Pacing>();
        lECGL = GameObject.Find("/ECG").GetComponent<LoadECGL>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is computed unless the simulation runs, the EP GUI is active and the display is
        // not paused; in that case every buffer keeps its last values.
        if ((glo.go) && (glo.guiEP) && (glo.pauseS == false))
        {
            if (glo.simSingleECGF)
            {
                // In the single-ECG view only the selected channel ecgSet is computed, and only
                // while its gF flag is set.
                if (glo.gF[glo.ecgSet])
                {
                    // Channels 3-5 are built from ecgV[0] and ecgV[1], so those two are computed
                    // first in this frame. In this case wave-detection samples are taken on
                    // channel 1, not on the displayed lead.
                    if ((glo.ecgSet >= 3) && (glo.ecgSet < 6))
                    {
                        calcSignal(0, false, 0);
                        if ((glo.ecgPwaveDetectF) || (glo.ecgRwaveDetectF) || (glo.ecgTwaveDetectF))
                        {
                            calcSignal(1, true, glo.T);
                        }
                        else
                        {
                            calcSignal(1, false, 0);
                        }
                        calcSignal(glo.ecgSet, false, 0);
                    }
                    else if ((glo.ecgPwaveDetectF) || (glo.ecgRwaveDetectF) || (glo.ecgTwaveDetectF))
                    {
                        // With detection on, calcEHV records this channel's P, R and T magnitudes
                        // at the current detection indices and tags them with glo.T.
                        calcSignal(glo.ecgSet, true, glo.T);
                    }
                    else
                    {
                        calcSignal(glo.ecgSet, false, 0);
                    }

                    // Each detection counter advances only after calcEHV has written at its
                    // current index, so the buffer fills indices 0 to Samples - 1. Example with
                    // ecgPwaveTSamples = 100: after index 99 is written the counter becomes 100,
                    // wraps to 0, and detectPwave runs on the full window.
                    if (glo.ecgPwaveDetectF)
                    {
                        glo.ecgPwaveT += 1;
                        if (glo.ecgPwaveT > (glo.ecgPwaveTSamples - 1))
                        {
                            glo.ecgPwaveT = 0;
                            ecgG.detectPwave();
                        }
                    }
                    if (glo.ecgRwaveDetectF)
                    {
                        glo.ecgRwaveT += 1;
                        if (glo.ecgRwaveT > (glo.ecgRwaveTSamples - 1))
                        {
                            glo.ecgRwaveT = 0;
                            ecgG.detectRwave();
                        }
                    }
                    if (glo.ecgTwaveDetectF)
                    {
                        glo.ecgTwaveT += 1;
                        if (glo.ecgTwaveT > (glo.ecgTwaveTSamples - 1))
                        {
                            glo.ecgTwaveT = 0;
                            ecgG.detectTwave();
                        }
                    }
                }//gF[ecgSet]
            }
            else
            {
                //12 leads
                if (glo.sim12ECGF)
                {
                    // Ascending order matters here: channels 0 and 1 are finished before the
                    // derived leads 3-5 read them.
                    for (int i = 0; i < 12; i++)
                    {
                        calcSignal(i, false, 0);
                    }
                }
                //13 EGM
                else if (glo.sim13EGMF)
                {
                    // gF13e[0] gates the single surface lead shown in the 13-EGM view. It follows
                    // the same rule of computing 0 and 1 first, but does no wave detection.
                    if (glo.gF13e[0])
                    {
                        if ((glo.ecgSet >= 3) && (glo.ecgSet < 6))
                        {
                            calcSignal(0, false, 0);
                            calcSignal(1, false, 0);
                            calcSignal(glo.ecgSet, false, 0);
                        }
                        else
                        {
                            calcSignal(glo.ecgSet, false, 0);
                        }
                    }

                    // Electrogram channels start at 15 and come in pairs that share one gF13e
                    // flag: kk = floor((i - 15) / 2), so 15 and 16 map to 0, 17 and 18 to 1, and
                    // 38 to 11. Only the odd channel of each pair produces a signal in calcSignal.
                    for (int i = 15; i < glo.nSignals; i++)
                    {
                        int kk = Mathf.FloorToInt((float)(i - 15) / (float)2);
                        if (glo.gF13e[kk])
                        {
                            calcSignal(i, false, 0);
                        }
                    }
                }
                //15 channels
                else if (glo.sim15CSPF)
                {
                    // The 15-channel view computes the 12 surface leads, then channels 12 and 13,
                    // then channel 17, which is electrode slot 1 in calcBipolarAP.
                    for (int i = 0; i < 12; i++)
                    {
                        calcSignal(i, false, 0);
                    }

                    calcSignal(12, false, 0);//22 EPw1
                    calcSignal(13, false, 0);//21 RVA
                    // gF13e[1] is the same flag index kk that the 13-EGM view uses for channels 17
                    // and 18.
                    glo.gF13e[1] = true;
                    calcSignal(17, false, 0);//11 HIS2
                }
            }//15 chan
        }//go==true
    }

    /// <summary>
    /// Computes one sample for channel si into glo.ecgV[si]. Channels 0-2 and 6-11 take the dot
    /// product of calcEHV's vector with the lead vector. Channels 3-5 combine channels 0 and 1,
    /// channel 13 reads the CSP tip tissue, and odd channels 15-37 are bipolar electrograms. waveF
    /// and t are only passed through to calcEHV. Afterwards, surface leads update the R-wave sync
    /// flag and the scrolling store.
    /// </summary>
    void calcSignal(int si, bool waveF, int t)
    {
        if (si == 0)
        {
            glo.ecgEHV[si] = calcEHV(si, 0, waveF, t);
            // Channels 0-2 are single limb electrodes. ecgEHV keeps the unprojected vector so the
            // derived leads can reuse it.
            glo.ecgV[si] = Vector3.Dot(glo.ecgEHV[si], (Vector3)lECGL.ecgLVn[si]);//just left arm;  
            addSpikes(si, 1.0f);
        }
        else if (si == 1)
        {
            glo.ecgEHV[si] = calcEHV(si, 0, waveF, t);
            glo.ecgV[si] = Vector3.Dot(glo.ecgEHV[si], (Vector3)lECGL.ecgLVn[si]);//just right arm;  
            addSpikes(si, 1.0f);
        }
        else if (si == 2)
        {
            glo.ecgEHV[si] = calcEHV(si, 0, waveF, t);
            glo.ecgV[si] = Vector3.Dot(glo.ecgEHV[si], (Vector3)lECGL.ecgLVn[si]);//just left leg;  
            addSpikes(si, 1.0f);
        }
        else if (si == 3)
        {
            // The derived leads mix channels 0 and 1 as computed this frame, including the spikes
            // already added to them. Example: ecgV[0] = 1 and ecgV[1] = 0.4 give -0.7 here, 0.8
            // for channel 4 and -0.1 for channel 5.
            glo.ecgV[si] = -0.5f * (glo.ecgV[0] + glo.ecgV[1]);//I               
            // The derived channels have no vector of their own, so they carry channel 0's vector.
            glo.ecgEHV[si] = glo.ecgEHV[0];
            addSpikes(si, 1.0f);

        }
        else if (si == 4)
        {
            glo.ecgV[si] = glo.ecgV[0] - 0.5f * glo.ecgV[1];//II              
            glo.ecgEHV[si] = glo.ecgEHV[0];
            addSpikes(si, 1.0f);
        }
        else if (si == 5)
        {
            glo.ecgV[si] = -0.5f * glo.ecgV[0] + glo.ecgV[1];//III               
            glo.ecgEHV[si] = glo.ecgEHV[0];
            addSpikes(si, 1.0f);
        }
        else if ((si >= 6) && (si < 12))
        {
            //V1-6  12 chamberSeg
            if (glo.productTag == 8)
            {
                //ECGusher                 
                glo.ecgV[si] = 0;
                // With productTag 8 the precordial channels carry only pacing spikes on a zero
                // baseline.
                addSpikes(si, 1.0f);
            }
            //sim15chan
            else if ((glo.productTag == 4) || (glo.productTag == 9))
            {
                //axial only
                glo.ecgEHV[si] = calcEHV(si, 0, waveF, t);
                // Only the first of the lead's vectors takes part in the projection.
                Vector3[] v = (Vector3 [])lECGL.ecgLVn[si];
                glo.ecgV[si] = Vector3.Dot(glo.ecgEHV[si], v[0]);
                addSpikes(si, 1.0f);
            }
            else
            {
                //normal
                glo.ecgEHV[si] = calcEHV(si, 0, waveF, t);
                Vector3[] v = (Vector3 [])lECGL.ecgLVn[si];
                glo.ecgV[si] = Vector3.Dot(glo.ecgEHV[si], v[0]);
                addSpikes(si, 1.0f);
            }
        }
        else if (si == 12)
        {
            //Atip chamberPos                         
            glo.ecgV[si] = 0;
            // Channel 12 is a flat zero baseline plus pacing spikes, scaled up by 1.2.
            addSpikes(si, 1.2f);
        }
        else if (si == 13)
        {
            //Vtip chamberPos
            // The CSP lead's tip (lead 1) in the conduction system or the ventricle records the
            // potential of the tissue round it: the current of injury of the COI row.
            glo.ecgV[si] = (glo.paFCT[1] || glo.paFV[1]) ? calcHoodAP(glo.paFCT[1] ? 1 : 2, glo.paId[1]) : 0;
        }
        else if ((si >= 15) && (si <= 38))
        {
            // Each odd channel maps to electrode slot ss = (si - 15) / 2: 15 is slot 0, 17-21 are
            // slots 1-3, 23-31 are slots 4-8, 33 is slot 9, and 35 and 37 are slots 10 and 11.
            // These match the scale groups in calcBipolarAP. A channel whose window flag is off
            // reads 0 and gets no spikes.
            switch (si)
            {
                case 15:
                    if (glo.EPwHRAf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        // Applies when this electrode is the stimulating one and pacing timer 8 is
                        // running. The first sample whose magnitude exceeds 0.1 resets that timer.
                        // paPEScSEonceF then blocks further resets from any channel for as long as
                        // it stays set.
                        if (glo.EPwHRAstim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        // Spikes are added after the reset check, so a pacing spike on this sample
                        // cannot itself trigger the reset.
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 17:
                    if (glo.EPwHISf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwHIS1stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 19:
                    if (glo.EPwHISf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwHIS2stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 21:
                    if (glo.EPwHISf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwHIS3stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 23:
                    if (glo.EPwCSf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwCS1stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 25:
                    if (glo.EPwCSf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwCS2stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 27:
                    if (glo.EPwCSf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwCS3stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 29:
                    if (glo.EPwCSf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwCS4stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 31:
                    if (glo.EPwCSf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwCS5stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 33:
                    if (glo.EPwRVAf)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwRVAstim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;                
                case 35:
                    //EP Window
                    if (glo.EPwABLf && glo.ablCapF)
                    {
                        // Ablation channels also require ablCapF. Noise is added after the spikes:
                        // full amplitude while ablApply is set, half otherwise.
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwABL1stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                        if (glo.ablApply)
                        {
                            //full noise                            
                            addNoise(si, 1.0f);
                        }
                        else
                        {
                            //half noise                            
                            addNoise(si, 0.5f);
                        }
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;
                case 37:
                    //EP Window
                    if (glo.EPwABLf && glo.ablCapF)
                    {
                        glo.ecgV[si] = calcBipolarAP(Mathf.FloorToInt((float)(si - 15) / (float)2));
                        if (glo.EPwABL2stim && glo.paPEScSE && !glo.paPEScSEonceF && glo.paGO[8] && Mathf.Abs(glo.ecgV[si]) > 0.1f)
                        {
                            pac.resetPAtime(8, false);
                            glo.paPEScSEonceF = true;
                        }
                        addSpikes(si, 1.2f);
                        if (glo.ablApply)
                        {
                            //full noise                            
                            addNoise(si, 1.0f);
                        }
                        else
                        {
                            //half noise                            
                            addNoise(si, 0.5f);
                        }
                    }
                    else
                    {
                        glo.ecgV[si] = 0;
                    }
                    break;
                // Even channels 16-38 land here and stay at 0.
                default:
                    glo.ecgV[si] = 0;
                    break;
            }//signalSel
        }//channels       

        // Every computed surface lead rewrites defibOnRwave; the last one in the frame decides. The
        // EGM channels (the 13-EGM view computes them last, the even ones always 0) leave it alone.
        if (glo.defibSyncF && (si < 12))
        {
            // The threshold is 0.5 in magnitude, so a sample of -0.6 counts as on the R wave and
            // 0.4 does not.
            if (Mathf.Abs(glo.ecgV[si]) > 0.5f)
            {
                glo.defibOnRwave = true;
            }
            else
            {
                glo.defibOnRwave = false;
            }
        }


        // The scrolling history keeps one sample per surface lead at the shared write index sT;
        // electrogram channels are not stored here.
        if (glo.tScrollF && (si < 12))
        {
            //for scrolling time axis    
            float[] vt = (float [])glo.ecgVstore[si];
            vt[glo.sT] = glo.ecgV[si];
            glo.ecgVstore[si] = vt;
        }
    }

    /// <summary>
    /// Adds a non-negative random offset of up to sc * ecgNoiseAmp, but only while the sample's
    /// magnitude is below ecgNoiseTh, so large deflections are left as they are. Example: amplitude
    /// 0.2 with sc 0.5 adds between 0 and 0.1.
    /// </summary>
    void addNoise(int si, float sc)
    {
        if (glo.ecgNoiseF && (Mathf.Abs(glo.ecgV[si]) < glo.ecgNoiseTh))
        {
            glo.ecgV[si] += sc * glo.ecgNoiseAmp * UnityEngine.Random.value;
        }
    }

    /// <summary>
    /// Adds sense and pace spike heights to ecgV[si] when the spike flags are set at the current
    /// time index. Each view reads its own index (gT, gT12, gT13e, gT15), so the same spike arrays
    /// are sampled at the position that view is drawing. A shock spike overrides everything at the
    /// end.
    /// </summary>
    void addSpikes(int si, float sc)
    {
        if (glo.simSingleECGF)
        {
            // A sensed spike from either chamber adds paSpikeSsize once, even when both are set.
            // The paced test adds paSpikePsize independently, so one sample can carry both.
            if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT]))
            {
                glo.ecgV[si] += sc * glo.paSpikeSsize;
            }
            if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT]))
            {
                glo.ecgV[si] += sc * glo.paSpikePsize;
            }
        }
        else if (glo.sim12ECGF)
        {
            if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT12]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT12]))
            {
                glo.ecgV[si] += sc * glo.paSpikeSsize;
            }
            if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT12]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT12]))
            {
                glo.ecgV[si] += sc * glo.paSpikePsize;
            }
        }
        else if (glo.sim13EGMF)
        {
            // In the EGM view an electrode shows spikes only while it is the stimulating one. HRA
            // shows only atrial spikes and RVA only ventricular ones, both at full height.
            if (si == 15)//HRA
            {
                if (glo.EPwHRAstim)
                {
                    if (glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e])
                    {
                        glo.ecgV[si] += sc * glo.paSpikeSsize;
                    }
                    if (glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e])
                    {
                        glo.ecgV[si] += sc * glo.paSpikePsize;
                    }
                }
            }
            else if ((si >= 17)&&(si <= 21))//HIS
            {
                // HIS and CS channels show both chambers' spikes at half height while any
                // electrode of their catheter stimulates.
                if (glo.EPwHIS1stim || glo.EPwHIS2stim || glo.EPwHIS3stim)
                {
                    if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e]))
                    {
                        glo.ecgV[si] += 0.5f * sc * glo.paSpikeSsize;
                    }
                    if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e]))
                    {
                        glo.ecgV[si] += 0.5f * sc * glo.paSpikePsize;
                    }
                }
            }
            else if ((si >= 23) && (si <= 31))//CS
            {
                if (glo.EPwCS1stim || glo.EPwCS2stim || glo.EPwCS3stim || glo.EPwCS4stim || glo.EPwCS5stim)
                {
                    if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e]))
                    {
                        glo.ecgV[si] += 0.5f * sc * glo.paSpikeSsize;
                    }
                    if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e]))
                    {
                        glo.ecgV[si] += 0.5f * sc * glo.paSpikePsize;
                    }
                }
            }
            else if (si == 33)//RVA
            {
                if (glo.EPwRVAstim)
                {
                    if (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e])
                    {
                        glo.ecgV[si] += sc * glo.paSpikeSsize;
                    }
                    if (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e])
                    {
                        glo.ecgV[si] += sc * glo.paSpikePsize;
                    }
                }
            }
            else if (si == 35)//EP 11 Entraining (or DC)
            {
                // The ablation electrode shows atrial spikes when ablation is atrial or its slot
                // sits in the atrium, and otherwise ventricular spikes when it is in the
                // ventricle. If both hold, the atrial test wins.
                if (glo.EPwABL1stim)
                {
                    if (glo.ablAF || glo.egmFA[10])
                    {
                        //EP 11 in atria
                        if (glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikeSsize;
                        }
                        if (glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikePsize;
                        }
                    }
                    else if (glo.ablVF || glo.egmFV[10])
                    {
                        //EP 11 in ventricle
                        if (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikeSsize;
                        }
                        if (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikePsize;
                        }
                    }
                }
            }
            else if (si == 37)//EP 12 Entraining (or DC)
            {
                if (glo.EPwABL2stim)
                {
                    if (glo.ablAF || glo.egmFA[11])
                    {
                        //EP 12 in atria
                        if (glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikeSsize;
                        }
                        if (glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikePsize;
                        }
                    }
                    else if (glo.ablVF || glo.egmFV[11])
                    {
                        //EP 12 in ventricle
                        if (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikeSsize;
                        }
                        if (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e])
                        {
                            glo.ecgV[si] += sc * glo.paSpikePsize;
                        }
                    }
                }
            }
            else
            {
                // Other channels in this view, such as the surface leads, take both chambers'
                // spikes without any stimulation check.
                if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT13e]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT13e]))
                {
                    glo.ecgV[si] += sc * glo.paSpikeSsize;
                }
                if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT13e]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT13e]))
                {
                    glo.ecgV[si] += sc * glo.paSpikePsize;
                }
            }
        }
        else if (glo.sim15CSPF)
        {
            // In the 15-channel view only channels 0-11, 12 and 17 get spikes, each taking both
            // chambers' spikes at full height.
            if (si <= 11)//X
            {
                if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT15]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikeSsize;
                }
                if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT15]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikePsize;
                }
            }
            else if (si == 12)//22
            {
                if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT15]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikeSsize;
                }
                if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT15]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikePsize;
                }
            }
            else if (si == 17)//11
            {
                if ((glo.paSpikeAsF && glo.paSpikeAsFa[glo.gT15]) || (glo.paSpikeVsF && glo.paSpikeVsFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikeSsize;
                }
                if ((glo.paSpikeApF && glo.paSpikeApFa[glo.gT15]) || (glo.paSpikeVpF && glo.paSpikeVpFa[glo.gT15]))
                {
                    glo.ecgV[si] += sc * glo.paSpikePsize;
                }
            }
        }

        if (glo.defibShockSpikeF)
        {
            // A shock replaces the sample rather than adding to it, so the computed signal and
            // spikes are lost for that sample. Ablation-channel noise is still added afterwards.
            glo.ecgV[si] = glo.defibSpikeSize;
        }
    }

    /// <summary>
    /// Builds a bipolar electrogram for electrode slot ss (0-11). The electrode's chamber is the
    /// first of egmFA, egmFCT, egmFV that is set, and its cells egmIdA/B/C give the local term eU.
    /// A far-field term from neighbouring grids, found through their nearest-cell tables, is mixed
    /// in, and the result is scaled by the catheter's factor.
    /// </summary>
    float calcBipolarAP(int ss)
    {
        float e = 0;
        int chid = 0;
        // If none of the three chamber flags is set, chid stays 0 for eU, but no mixing branch
        // runs and the result is 0.
        if (glo.egmFA[ss])
        {
            chid = 0;
        }
        else if (glo.egmFCT[ss])
        {
            chid = 1;
        }
        else if (glo.egmFV[ss])
        {
            chid = 2;
        }
        int aa = glo.egmIdA[ss];
        int bb = glo.egmIdB[ss];
        int cc = glo.egmIdC[ss];
        float eU;
        // The CT grid uses a two-cell raw difference, while the atrial and ventricular grids use
        // three neighbourhood-averaged cells.
        if (chid == 1)
        {
            eU = calcDeltaCT(aa, bb);
        }
        else
        {
            eU = calcDelta(chid, aa, bb, cc);
        }

        if (glo.egmFA[ss])
        {
            chid = 2; //V              
            aa = glo.egmIdA[ss];
            bb = lfA.nearVa[aa];
            cc = lfA.nearVb[aa];
            int dd=lfA.nearVc[aa];
            // The far-field ventricle contribution fades with normalised distance: nearVdistN 0.2
            // keeps 80%. Example: calcDelta 0.5 gives eV 0.4, and with eU 1 the mix is 0.7 + 0.16
            // = 0.86 before catheter scaling.
            float eV = (1 - lfA.nearVdistN[aa]) * calcDelta(chid, bb, cc, dd);
            e = 0.7f * eU + 0.4f* eV;
        }
        else if (glo.egmFCT[ss])
        {
            aa = glo.egmIdA[ss];
            chid = 0; //A              
            bb = lfCT.nearAa[aa];
            cc = lfCT.nearAb[aa];
            int dd=lfCT.nearAc[aa];
            float eA = (1 - lfCT.nearAdistN[aa]) * calcDelta(chid, bb, cc, dd);
            chid = 2; //V
            bb = lfCT.nearVa[aa];
            cc = lfCT.nearVb[aa];
            int ee=lfCT.nearVc[aa];
            float eV = calcDelta(chid, bb, cc, ee);
            // CT electrodes pick up both neighbours: the atrium weighted by distance and the
            // ventricle at full strength. The weights 0.5, 0.3 and 0.4 do not sum to 1.
            e = 0.5f * eA + 0.3f * eU + 0.4f* eV;
        }//CT
        else if (glo.egmFV[ss])
        {
            chid = 0; //A
            aa = glo.egmIdA[ss];
            bb = lfV.nearAa[aa];
            cc = lfV.nearAb[aa];
            int dd=lfV.nearAc[aa];
            float eA = (1 - lfV.nearAdistN[aa]) * calcDelta(chid, bb, cc, dd);
            // Ventricular electrodes get a distance-weighted atrial term and no CT term.
            e = 0.2f * eA + 0.6f* eU;
        }

        //adjust
        switch (ss)
        {
            // Slots are grouped by catheter, and any slot outside 0-11 returns 0.
            case 0:
                e *= glo.EPwHRAscf;
                break;
            case 1:
            case 2:
            case 3:
                e *= glo.EPwHISscf;
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                e *= glo.EPwCSscf;
                break;
            case 9:
                e *= glo.EPwRVAscf;
                break;
            case 10:
            case 11:
                e *= glo.ablSCF;
                break;
            default:
                e = 0;
                break;
        }//adjust

        return e;
    }

    /// <summary>
    /// Computes a local bipolar value from three cells of grid chid (0 atrium, 2 ventricle). Each
    /// cell's neighbourhood average is taken, and values below 0.85 become 0. Of the three pairwise
    /// differences, each computed only when both cells are nonzero, the largest in magnitude is
    /// kept. Small values are boosted, and a per-chamber gain then reshapes the result.
    /// </summary>
    float calcDelta(int chid, int aa, int bb, int cc)
    {
        float yA;
        float yB;
        float yC;
        float yD;
        float yE;
        float yF;
        float yU = 0;

        yA = calcHoodAP(chid, aa);
        yB = calcHoodAP(chid, bb);
        yC = calcHoodAP(chid, cc);
        // Cutting everything below 0.85 means only cells near full depolarisation count, so a
        // difference appears only where two or more such cells are present.
        if (yA < 0.85f)
        {
            yA = 0;
        }
        if (yB < 0.85f)
        {
            yB = 0;
        }
        if (yC < 0.85f)
        {
            yC = 0;
        }

        // A pair in which either cell is 0 yields 0, so a single active cell produces no signal.
        if ((yA > 0) && (yB > 0))
        {
            yD = yB - yA;
        }
        else
        {
            yD = 0;
        }
        if ((yB > 0) && (yC > 0))
        {
            yE = yC - yB;
        }
        else
        {
            yE = 0;
        }
        if ((yA > 0) && (yC > 0))
        {
            yF = yA - yC;
        }
        else
        {
            yF = 0;
        }

        //peak
        if ((Mathf.Abs(yD) >= Mathf.Abs(yE)) && (Mathf.Abs(yD) >= Mathf.Abs(yF)))
        {
            // Ties go to yD, then yE. Example: yA 0.95, yB 0.90 and yC 0.5 give yC 0, yD -0.05, yE
            // 0 and yF 0, so yU = -0.05.
            yU = yD;
        }
        else if ((Mathf.Abs(yE) >= Mathf.Abs(yD)) && (Mathf.Abs(yE) >= Mathf.Abs(yF)))
        {
            yU = yE;
        }
        else if ((Mathf.Abs(yF) >= Mathf.Abs(yD)) && (Mathf.Abs(yF) >= Mathf.Abs(yE)))
        {
            yU = yF;
        }

        //scale                  
        if (Mathf.Abs(yU) < 0.009f)
        {
            // The boost keeps small differences visible: 0.005 becomes 0.5, and the -0.05 from the
            // example above becomes -0.5 in the next branch.
            yU *=100;
        }
        else if (Mathf.Abs(yU) < 0.09f)
        {
            yU *= 10;
        }

        // Atrium: positive values below 0.3 are multiplied by 1.25 and negatives shrink to 30%, so
        // -0.5 ends at -0.15. Ventricle: values above 0.5 are halved and the rest, negatives
        // included, are scaled by 0.8. CT passes through unchanged.
        if (chid == 0)//A
        {
            if (yU > 0)
            {
                if (yU < 0.3f)
                {
                    yU *= 1.25f;
                }
            }
            else
            {
                yU *= 0.3f;
            }
        }
        else if (chid == 1)//CT
        {
            //no check
        }
        else if (chid == 2)//V
        {
            if (yU > 0.5f)
            {
                yU *= 0.5f;
            }
            else
            {
                yU *= 0.8f;
            }
        }

        return yU;
    }

    /// <summary>
    /// Computes a two-cell difference on the CT grid from raw cell values, without neighbourhood
    /// averaging. The difference A - B is shrunk to 20% when negative and boosted when small and
    /// positive.
    /// </summary>
    float calcDeltaCT(int aa, int bb)
    {
        float yA;
        float yB;
        float yC;

        yA = lfCT.cAP[aa] -1;//cAPS
        yB = lfCT.cAP[bb] -1;//cAPS
        // Only the sub-threshold band from 0 up to 0.85 is zeroed; a value below 0 is kept as it
        // is.
        if ((yA >=0)&&(yA < 0.85f))
        {
            yA = 0;
        }
        if ((yB >=0)&&(yB < 0.85f))
        {
            yB = 0;
        }

        yC = yA - yB;
        // Branch order matters: negatives take the 0.2 factor first and are never boosted, and an
        // exact 0 falls into the ×10 branch and stays 0. Example: 0.9 and 0.85 give 0.05, which
        // becomes 0.5.
        if (yC < 0)
        {
            yC *= 0.2f;
        }
        else if ((yC > 0) && (yC < 0.009f))
        {
            yC *= 100;
        }
        else if (yC < 0.09f)
        {
            yC *= 10;
        }
        return yC;
    }

    /// <summary>
    /// Averages cAP - 1 over a cell plus every cell reachable within three steps along its
    /// neighbour lists, on the atrial (chid 0) or ventricular (chid 2) grid. CT (chid 1) returns
    /// the single cell's value, and any other chid returns 0. A cell counts only when aF and on are
    /// set and abe and aba are clear. A centre cell with aba set returns 0 at once.
    /// </summary>
    float calcHoodAP(int chid, int cid)
    {
        float yA = 0;

        if (chid == 0)//A
        {
            if (!lfA.aba[cid])
            {
                float yC1in = 0;
                float yC = 0;
                // The centre adds itself only when it is active; its neighbours are still averaged
                // without it.
                if ((lfA.on[cid]) && (!lfA.abe[cid]) && lfA.aF[cid])
                {
                    yC1in = lfA.cAP[cid] - 1;//cAPS
                    yC = 1;
                }
                int[] jA = (int [])lfA.iA[cid];
                // Each list iA[c] is read for nHood[R[c]] entries, so the cell's region sets how
                // many neighbours are scanned, and entries of -1 are empty slots. A cell reachable
                // by several paths is added once per path, which weights well-connected cells
                // more.
                for (int i = 0; i < glo.nHood[lfA.R[cid]]; i++)
                {
                    int j = jA[i];
                    if ((j > -1) && (lfA.aF[j]))
                    {
                        if ((!lfA.abe[j]) && (!lfA.aba[j]) && (lfA.on[j]))
                        {
                            yC1in += lfA.cAP[j] - 1;//cAPS
                            yC++;
                            int[] jB = (int [])lfA.iA[j];
                            for (int h = 0; h < glo.nHood[lfA.R[j]]; h++)
                            {
                                int k = jB[h];
                                if ((k > -1) && (lfA.aF[k]))
                                {
                                    if ((!lfA.abe[k]) && (!lfA.aba[k]) && (lfA.on[k]))
                                    {
                                        yC1in += lfA.cAP[k] - 1;//cAPS
                                        yC++;
                                        int[] jC = (int [])lfA.iA[k];
                                        for (int d = 0; d < glo.nHood[lfA.R[k]]; d++)
                                        {
                                            int l = jC[d];
                                            if ((l > -1) && (lfA.aF[l]))
                                            {
                                                if ((!lfA.abe[l]) && (!lfA.aba[l]) && (lfA.on[l]))
                                                {
                                                    yC1in += lfA.cAP[l] - 1;//cAPS
                                                    yC++;
                                                }//on
                                            }//aF
                                        }//d
                                    }//aba
                                }//aF
                            }//h
                        }//00
                    }//aF
                }//i  
                // Divides by the number of additions. Example: a centre of 0.9 with two neighbours
                // at 0.9 and 0.1 averages to 0.633. If nothing was counted the result is 0.
                if (yC > 0)
                {
                    yA = yC1in / yC;
                }
                else
                {
                    yA = 0;
                }
            }//aba[cid]
            else
            {
                yA = 0;
            }//aba[cid]
        }//chid
        else if (chid == 1)//CT
        {
            yA = lfCT.cAP[cid] -1;//cAPS
        }
        else if (chid == 2)//V
        {
            // Same three-step averaging as the atrial branch, on the ventricular grid.
            if (!lfV.aba[cid])
            {
                float yC1in = 0;
                float yC = 0;
                if ((lfV.on[cid]) && (!lfV.abe[cid]) && lfV.aF[cid])
                {
                    yC1in = lfV.cAP[cid] - 1;//cAPS
                    yC = 1;
                }
                int[] jA = (int [])lfV.iA[cid];
                for (int i = 0; i < glo.nHood[lfV.R[cid]]; i++)
                {
                    int j = jA[i];
                    if ((j > -1) && (lfV.aF[j]))
                    {
                        if ((!lfV.abe[j]) && (!lfV.aba[j]) && (lfV.on[j]))
                        {
                            yC1in += lfV.cAP[j] - 1;//cAPS
                            yC++;
                            int[] jB = (int [])lfV.iA[j];
                            for (int h = 0; h < glo.nHood[lfV.R[j]]; h++)
                            {
                                int k = jB[h];
                                if ((k > -1) && (lfV.aF[k]))
                                {
                                    if ((!lfV.abe[k]) && (!lfV.aba[k]) && (lfV.on[k]))
                                    {
                                        yC1in += lfV.cAP[k] - 1;//cAPS
                                        yC++;
                                        int[] jC = (int [])lfV.iA[k];
                                        for (int d = 0; d < glo.nHood[lfV.R[k]]; d++)
                                        {
                                            int l = jC[d];
                                            if ((l > -1) && (lfV.aF[l]))
                                            {
                                                if ((!lfV.abe[l]) && (!lfV.aba[l]) && (lfV.on[l]))
                                                {
                                                    yC1in += lfV.cAP[l] - 1;//cAPS
                                                    yC++;
                                                }//on
                                            }//aF
                                        }//d
                                    }//aba
                                }//aF
                            }//h
                        }//00
                    }//aF
                }//i  
                if (yC > 0)
                {
                    yA = yC1in / yC;
                }
                else
                {
                    yA = 0;
                }
            }//aba[cid]
            else
            {
                yA = 0;
            }
        }
        else
        {
            yA = 0;
        }

        return yA;
    }


    /// <summary>
    /// Builds lead-weighted and unweighted heart vectors for channel si from all three grids. Each
    /// active cell above its region's depolarisation threshold adds k times its activation
    /// direction. The lead's per-cell weight arrays and per-lead factors produce the weighted
    /// parts. The unweighted sum goes to glo.EHV, and the weighted sum is returned for calcSignal
    /// to project. With waveF set, P, R and T magnitudes go into the detection buffers.
    /// </summary>
    Vector3 calcEHV(int si, int id, bool waveF, int t)
    {        
        Vector3 fHV;
        Vector3 pHV;
        Vector3 tHV;

        //select EHVa from signals
        float[] fAL = new float [1];
        // These are length-1 placeholders. Only channels 0-2, 6-11 and 15-38 replace them with
        // per-cell weight arrays indexed by cell id.
        float[] fCL = new float [1];
        float[] fVL = new float [1];

        //default multipliers
        float AL = 0.2f;
        // Fixed gains for the unweighted heart vector: AL for the atrium, pL for CT, KL for the
        // ventricle and tL for the recovery part.
        float pL = 0.2f;
        float KL = 0.4f;
        float tL = 3.0f;

        //setup scalings  
        switch (si)
        {
            //12 in
            case 0:
                //limb
                //default                 
                glo.ecgPsf[si] = 0.002f;
                glo.ecgCTQRSsf[si] = 0.01f;
                glo.ecgQRSsf[si] = 0.04f;
                glo.ecgTsf[si] = 0.8f;
                // productTag 4, 8 and 9 use a different gain set for this lead. All four factors
                // are rewritten on every call, so any other value stored in these glo arrays is
                // replaced here.
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    //sim lead 0.8 (or ECGUSher is too high)                     
                    glo.ecgCTQRSsf[si] = 0.01f;
                    glo.ecgQRSsf[si] = 0.03f;
                }
                break;
            case 1:
                //limb
                //default                 
                glo.ecgPsf[si] = 0.007f;
                glo.ecgCTQRSsf[si] = 0.01f;
                glo.ecgQRSsf[si] = 0.14f;
                glo.ecgTsf[si] = 0.5f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    //sim lead 0.15 (or ECGUSher is too high)                     
                    glo.ecgCTQRSsf[si] = 0.01f;
                    glo.ecgQRSsf[si] = 0.1f;
                    glo.ecgTsf[si] = 0.3f;
                }
                break;
            case 2:
                //limb
                //default                 
                glo.ecgPsf[si] = 0.015f;
                glo.ecgCTQRSsf[si] = 0.01f;
                glo.ecgQRSsf[si] = 0.08f;
                glo.ecgTsf[si] = 0.2f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    //sim lead 0.12 (or ECGUSher is too high)                     
                    glo.ecgCTQRSsf[si] = 0.01f;
                    glo.ecgQRSsf[si] = 0.06f;
                    glo.ecgTsf[si] = 0.2f;
                }
                break;
            // Derived and non-projected channels get neutral factors of 1.
            case 3: //I
                glo.ecgPsf[si] = 1f;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 4: //II
                glo.ecgPsf[si] = 1f;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 5: //III
                glo.ecgPsf[si] = 1f;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 6:
                //V1
                //default                 
                glo.ecgPsf[si] = 0.003f;
                glo.ecgCTQRSsf[si] = 0.001f;
                glo.ecgQRSsf[si] = 0.007f;
                glo.ecgTsf[si] = 0.06f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    //sim lead 0.07 (or ECGUSher is too high)                     
                    glo.ecgPsf[si] = 0.002f;
                    glo.ecgCTQRSsf[si] = 0.001f;
                    glo.ecgQRSsf[si] = 0.01f;
                    glo.ecgTsf[si] = 0.06f;
                }
                break;
            case 7:
            case 8:
            case 11:
                //V2, V3, V6
                glo.ecgPsf[si] = 0.001f;
                glo.ecgCTQRSsf[si] = 0.001f;
                glo.ecgQRSsf[si] = 0.007f;
                glo.ecgTsf[si] = 0.06f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    glo.ecgPsf[si] = 0.002f;
                    glo.ecgCTQRSsf[si] = 0.001f;
                    glo.ecgQRSsf[si] = 0.01f;
                    glo.ecgTsf[si] = 0.06f;
                }
                break;
            case 9:
                //V4
                glo.ecgPsf[si] = 0.001f;
                glo.ecgCTQRSsf[si] = 0.001f;
                glo.ecgQRSsf[si] = 0.01f;
                glo.ecgTsf[si] = 0.06f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    glo.ecgPsf[si] = 0.002f;
                    glo.ecgCTQRSsf[si] = 0.001f;
                    glo.ecgQRSsf[si] = 0.01f;
                    glo.ecgTsf[si] = 0.06f;
                }
                break;
            case 10:
                //V5
                glo.ecgPsf[si] = 0.001f;
                glo.ecgCTQRSsf[si] = 0.001f;
                glo.ecgQRSsf[si] = 0.005f;
                glo.ecgTsf[si] = 0.06f;
                if ((glo.productTag == 4) || (glo.productTag == 8) || (glo.productTag == 9))
                {
                    glo.ecgPsf[si] = 0.002f;
                    glo.ecgCTQRSsf[si] = 0.001f;
                    glo.ecgQRSsf[si] = 0.01f;
                    glo.ecgTsf[si] = 0.06f;
                }
                break;
            case 12:
                //Atip
                //no atrial EHV, only V
                glo.ecgPsf[si] = 1f;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 13:
                //Vtip
                //no atrial EHV, only V
                glo.ecgPsf[si] = 1f;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 14:
                //A-RV sep
                //no atrial EPwdelay
                glo.ecgPsf[si] = 1;
                glo.ecgCTQRSsf[si] = 1f;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
                //bipolar intracardiac
                glo.ecgPsf[si] = 1;
                glo.ecgCTQRSsf[si] = 1;
                glo.ecgQRSsf[si] = 1f;
                glo.ecgTsf[si] = 1f;
                break;
        }

        //assignments of atrial and vent depend                              
        if (si < 3)
        {
            //limb
            fAL = (float [])glo.ecgDA[si];
            // Limb channels hold one float[] each, while precordial and electrode channels hold an
            // ArrayList of them that is indexed by id.
            fCL = (float [])glo.ecgDCT[si];
            fVL = (float [])glo.ecgDV[si];
        }
        else if ((si >= 6) && (si < 12))
        {
            //V 1-6
            if ((glo.productTag != 4) && (glo.productTag != 9))
            {
                //normal 
                fAL = (float [])((System.Collections.ArrayList)glo.ecgDA[si])[id];
                // Every call in this class passes id 0, so only the first weight array of each
                // list is read.
                fCL = (float [])((System.Collections.ArrayList)glo.ecgDCT[si])[id];
                fVL = (float [])((System.Collections.ArrayList)glo.ecgDV[si])[id];
            }
            else
            {
                //sim15chan V 1-6
                fAL = (float [])((System.Collections.ArrayList)glo.ecgDA[si])[id];
                fCL = (float [])((System.Collections.ArrayList)glo.ecgDCT[si])[id];
                fVL = (float [])((System.Collections.ArrayList)glo.ecgDV[si])[id];
            }
        }
        else if ((si >= 15) && (si <= 38))
        {
            fAL = (float[])((System.Collections.ArrayList)glo.ecgDA[si])[id];
            fCL = (float[])((System.Collections.ArrayList)glo.ecgDCT[si])[id];
            fVL = (float[])((System.Collections.ArrayList)glo.ecgDV[si])[id];
        }

        //calc atrial component
        pHV = Vector3.zero;
        fHV = Vector3.zero;
        float k;
        // For the atrial component, k = cAP - 1 must exceed depoThresh for the cell's region R.
        // Example: cAP 1.9 gives k 0.9, which passes a threshold of 0.85 and adds 0.9 ×
        // actDirA[i].
        if (glo.aF)
        {
            for (int i = 0; i < lfA.nC; i++)
            {
                if (lfA.aF[i])
                {
                    k = lfA.cAP[i] -1;//cAPS
                    if (k > glo.depoThresh[lfA.R[i]])
                    {
                        // fHV sums the unweighted contribution for glo.EHV, while pHV weights the
                        // same vector by the lead's atrial factor for this cell.
                        Vector3 r = k * glo.actDirA[i];
                        fHV += r;
                        pHV +=fAL[i] * r;                        
                    }
                }
            }
        }

        //combine
        pHV *= glo.ecgPsf[si];
        // Example: pHV (0.5, 0, 0) with lead 0's default ecgPsf of 0.002 becomes (0.001, 0, 0),
        // and fHV is scaled by 0.2.
        fHV *= AL;

        if (waveF)
        {
            if (glo.ecgPwaveDetectF)
            {
                // The squared magnitude is stored, so the detector sees energy rather than sign.
                // The slot is the counter that Update advances after this call.
                glo.ecgPwaveA[glo.ecgPwaveT] = pHV.sqrMagnitude;
                glo.ecgPwaveTA[glo.ecgPwaveT] = t;
            }
        }

        //calc CT QRS
        Vector3 qsHV = Vector3.zero,
                fsHV = Vector3.zero;
        // The CT component mirrors the atrial loop, using the lead's CT weights.
        if (glo.ctF)
        {
            for (int i = 0; i < lfCT.nC; i++)
            {
                if (lfCT.aF[i])
                {
                    k = lfCT.cAP[i] - 1;//cAPS
                    if (k > glo.depoThresh[lfCT.R[i]])
                    {
                        Vector3 r = k * glo.actDirCT[i];
                        fsHV += r;
                        qsHV += fCL[i] * r;
                    }
                }
            }
        }

        //combine
        qsHV *= glo.ecgCTQRSsf[si];
        fsHV *= pL;

        //calc V components
        Vector3 qHV = Vector3.zero,
                fqHV = Vector3.zero;	//Q
        tHV = Vector3.zero;
        Vector3 upHV = Vector3.zero;	//upstroke
        if (glo.vF)
        {
            for (int i = 0; i < lfV.nC; i++)
            {
                if (lfV.aF[i])
                {
                    k = lfV.cAP[i] - 1;//cAPS
                    if (k > glo.depoThresh[lfV.R[i]])
                    {
                        Vector3 r = k * glo.actDirV[i];
                        // Ventricular cells are scaled by Rbias or Lbias according to their side
                        // flags; a cell with neither flag keeps full weight.
                        if (lfV.RV[i] || lfV.RP[i])
                        {
                            r *= glo.Rbias;
                        }
                        else if (lfV.LV[i] || lfV.SE[i] || lfV.LP[i])
                        {
                            r *= glo.Lbias;
                        }
                        fqHV += r;
                        // With cellDensF set, each cell's lead weight is multiplied by its
                        // densPow.
                        float ts = fVL[i];
                        if (glo.cellDensF)
                        {
                            ts *= lfV.densPow[i];
                        }
                        qHV += ts * r;
                    }
                    // The recovery term is computed for channels below 15 only. A cell well below
                    // threshold whose predecessor pIdV is active but lower still contributes pk -
                    // k, which is negative, so the term points against the cell's activation
                    // direction. It feeds tHV, which ecgTsf scales and the T-wave detector reads.
                    if (si < 15)
                    {
                        //upstroke                   
                        if (k < (glo.depoThresh[lfV.R[i]] - 0.1f))
                        {
                            // A pid of -1 means the cell has no predecessor and adds nothing.
                            int pid = glo.pIdV[i];
                            if ((pid > -1) && lfV.aF[pid])
                            {
                                float pk = lfV.cAP[pid] - 1;//cAPS
                                if (k > pk)
                                {
                                    Vector3 r = (pk - k) * glo.actDirV[i];
                                    upHV += r;
                                    float ts = fVL[i];
                                    if (glo.cellDensF)
                                    {
                                        ts *= lfV.densPow[i];
                                    }
                                    tHV += ts * r;
                                }
                            }
                        }
                    }//upstroke
                }
            }
        }

        //combine
        qHV *= glo.ecgQRSsf[si];
        fqHV *= KL;

        tHV *= glo.ecgTsf[si];
        //scale T wave for ischemia              
        if (glo.ischF)
        {
            // Ischemia scales only the precordial T part, by ischTscf + ischStenosis; for example,
            // 1.2 + 0.3 gives a factor of 1.5.
            if ((si>=6)&&(si<=11))
            {
                tHV *= (glo.ischTscf + glo.ischStenosis);
            }
        }

        // The unweighted recovery vector is tripled before it goes into glo.EHV.
        upHV *= tL;

        if (waveF)
        {
            //combine QRS
            if (glo.ecgRwaveDetectF)
            {
                glo.ecgRwaveA[glo.ecgRwaveT] = qHV.sqrMagnitude;
                glo.ecgRwaveTA[glo.ecgRwaveT] = t;
            }
            if (glo.ecgTwaveDetectF)
            {
                glo.ecgTwaveA[glo.ecgTwaveT] = tHV.sqrMagnitude;
                glo.ecgTwaveTA[glo.ecgTwaveT] = t;
            }
        }

        // glo.EHV holds only the latest call's unweighted sum, so after a frame it reflects the
        // last channel computed. With tScrollF set, it is also kept at index sT.
        glo.EHV = fHV + fsHV + fqHV + upHV;
        if (glo.tScrollF)
        {
            glo.EHVstore[glo.sT] = glo.EHV;
        }

        // The returned vector is already lead-weighted; calcSignal takes its dot product with the
        // lead vector to get the sample.
        return pHV + qsHV + qHV + tHV;
    }
}
