/*
 * Advances the simulation clock in fixed steps and keeps SA and AV cycle positions, the scroll
 * index and the optional breathing modulation of rates on the shared Global component. FixedUpdate
 * adds dT to the global time only while running, not paused and with the GUI not blocked, then
 * advances SA and AV cycle time when their flags are set. resetTime zeroes every counter, raises
 * the reposition and clear flags on Global, and hands wave, interval, spike, scroll and block
 * resets to other components. Awake must resolve the named scene objects before Start calls
 * resetTime.
 */
using UnityEngine;

public class Timer : MonoBehaviour // Advance time & display time

{
    private Global glo;
    private Init ini;
    private LoadSAAV lSA;
    private LoadA lfA;
    private LoadCT lfCT;
    private LoadV lfV;
    private SimInit simI;
    private WWWEcgGui ecgG;

    /// <summary>
    /// Components are found by absolute scene path, so renaming or moving those objects breaks
    /// every reset and the SA lookups below.
    /// </summary>
    private void Awake()
    {
        glo = GetComponent<Global>();
        ini = GetComponent<Init>();
        lSA = GameObject.Find("/Fiber/A").GetComponent<LoadSAAV>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();
        ecgG = GameObject.Find("/Scr2").GetComponent<WWWEcgGui>();
    }

    private void Start()
    {
        resetTime();
        // Unity then advances game time by a fixed 1/tFR per frame, whatever the real frame rate.
        Time.captureFramerate = glo.tFR;
    }

    private void FixedUpdate()
    {
        if (glo.go && !glo.pauseS && !glo.blockGUIF) {
            glo.T += glo.dT;
            if (glo.saF) {
                advSAtime();
                if (glo.breathWF) {
                    breathWaveSA();
                }
            }
            if (glo.avF) {
                advAVtime();
                if (glo.breathWF) {
                    breathWaveAV();
                }
            }
            if (glo.tScrollF) {
                glo.sT++;
                // The scroll index wraps, so with tScrollLength 100 it runs 0 to 99.
                if (glo.sT > glo.tScrollLength - 1) {
                    glo.sT = 0;
                }
            }
        }
    }

    /// <summary>
    /// Example: SAT 250 and SAcycleDur 100.5 give cycle 2, start 200 (the floored duration times
    /// the cycle) and in-cycle time 50. With a ratio of 0.5, the in-cycle time 50 becomes index 25
    /// into lSA.saPF. That index must stay inside the array.
    /// </summary>
    private void advSAtime() {
        glo.SAT += glo.dT;
        glo.SAcycleNo = Mathf.FloorToInt(glo.SAT / glo.SAcycleDur);
        glo.SAcST  = glo.SAcycleNo * Mathf.FloorToInt(glo.SAcycleDur);
        glo.SAcT = glo.SAT - glo.SAcST;
        glo.SAnCT = Mathf.FloorToInt(glo.SAcT * glo.SAcDurRatio);
        // The truncated time restarts at each cycle start. Otherwise it grows by dT where the saPF
        // entry is set and by SAsDT where it is not.
        if (glo.SAnCT == 0) {
            glo.SAnsCT = 0;   // Truncated time length in one SA cycle
        } else if (lSA.saPF[glo.SAnCT] == true) {
            glo.SAnsCT += glo.dT;   // Truncated time length in one SA cycle
        } else {
            glo.SAnsCT += glo.SAsDT;   // Truncated time length in one SA cycle
        }
        // Wraps the truncated time once it passes SAnCycleDur minus 1.
        if (glo.SAnsCT > glo.SAnCycleDur - 1) {
            glo.SAnsCT = 0;
        }
    }

    /// <summary>
    /// Same steps as advSAtime, applied to the AV fields with AVsDT as the step for unset entries.
    /// </summary>
    private void advAVtime() {
        glo.AVT += glo.dT;
        glo.AVcycleNo = Mathf.FloorToInt(glo.AVT / glo.AVcycleDur);
        glo.AVcST = glo.AVcycleNo * Mathf.FloorToInt(glo.AVcycleDur);
        glo.AVcT = glo.AVT - glo.AVcST;
        glo.AVnCT = Mathf.FloorToInt(glo.AVcT * glo.AVcDurRatio);
        if (glo.AVnCT == 0) {
            glo.AVnsCT = 0;   // Truncated time length in one AV cycle
        } else if (lSA.saPF[glo.AVnCT] == true) {
            glo.AVnsCT += glo.dT;   // Truncated time length in one AV cycle
        } else {
            glo.AVnsCT += glo.AVsDT;   // Truncated time length in one AV cycle
        }
        if (glo.AVnsCT > glo.AVnCycleDur - 1) {
            glo.AVnsCT = 0;
        }
    }

    /// <summary>
    /// Global time and all phases restart together. The five reposition flags and clearGraph ask
    /// other components to redraw from zero.
    /// </summary>
    public void resetTime() {
        glo.T = 0;
        resetSAtime();
        resetAVtime();
        glo.clearGraph = true;
        // Scroll time is reset only once all parts have loaded, since it calls into the loaders.
        if (glo.tScrollF && glo.loadedAllParts) {
            resetScrollTime();
        }
        glo.repoAF = true;
        glo.repoAVF = true;
        glo.repoCTF = true;
        glo.repoPF = true;
        glo.repoVF = true;
        resetSL();
        resetLVEF();
        if (glo.conF) {
            glo.resetConCellF = true;
        }
        resetWavesAndIntervals();
        resetSpikes();
        // Block counters are reset only for pathology 7 or 8, and only when their update flag is
        // on.
        if (glo.pathoId == 7 && glo.avb2IupdateF) {
            simI.resetAVB2I();
        }
        if (glo.pathoId == 8 && glo.avb2IIupdateF) {
            simI.resetAVB2II();
        }
        if (glo.accessoryF) {
            glo.apRetroGO = false;
            glo.apAnteGO = false;
        }
    }

    public void resetWavesAndIntervals() {
        if (glo.ecgPwaveDetectF) {
            glo.ecgPwaveT = 0;
            ecgG.resetPwave();
            ecgG.resetPwaveF();
        }
        if (glo.ecgRwaveDetectF) {
            glo.ecgRwaveT = 0;
            ecgG.resetRwave();
            ecgG.resetRwaveF();
        }
        if (glo.ecgTwaveDetectF) {
            glo.ecgTwaveT = 0;
            ecgG.resetTwave();
            ecgG.resetTwaveF();
        }
        // The PR interval needs both P and R detection. The RR interval needs only R detection.
        if (glo.ecgPwaveDetectF && glo.ecgRwaveDetectF && glo.ecgPRshowF) {
            ini.resetPRinterval();
        }
        if (glo.ecgRwaveDetectF && glo.ecgRRshowF) {
            ini.resetRRinterval();
        }
    }

    public void resetSpikes() {
        if (glo.paSpikeAshowF || glo.paSpikeVshowF) {
            ecgG.initSpike();
        }
    }

    public void resetSAtime() {
        glo.SAT = 0;
        glo.SAcycleNo = 0;
        glo.SAcST = 0;
        glo.SAcT = 0;
        glo.SAnCT = 0;
        glo.SAnsCT = 0;   // Truncated time length in one SA cycle
    }

    public void resetAVtime() {
        glo.AVT = 0;
        glo.AVcycleNo = 0;
        glo.AVcST = 0;
        glo.AVcT = 0;
        glo.AVnCT = 0;
        glo.AVnsCT = 0;
    }

    public void resetScrollTime() {
        glo.sT = 0;
        glo.sTp = 0;
        glo.tScroll = 0;
        lfA.resetTscroll();
        lfCT.resetTscroll();
        lfV.resetTscroll();
        // EHV scroll positions are reset only when EHV is enabled.
        if (glo.ehvF) {
            ini.resetEHVTscroll();
            ini.resetEHVPTscroll();
        }
    }

    public void resetSL() {
        glo.slDelay = 0;
        glo.slSf = false;
        glo.slSt = 0;
        glo.slL1f = false;
        glo.slL1t = 0;
        glo.slL2f = false;
        glo.slL2t = 0;
        glo.slL3f = false;
        glo.slL3t = 0;
        glo.slL4f = false;
        glo.slL4t = 0;
    }

    public void resetLVEF() {
        glo.lvef = 0;
        glo.lvefV = 0;
        glo.lvefESV = 1000;
        glo.lvefESVmin = 1000;
    }

    /// <summary>
    /// Runs at most once per SA cycle duration after the last update. Example: SARate 60, breathWH
    /// 5, breathWL 0.5 and cycle 1 give 60 + 5·sin(π/2) = 65, clamped to 40–80. The result is
    /// written back to SARate, so each offset adds to the previous rate.
    /// </summary>
    private void breathWaveSA() {
        if (glo.T > glo.breathSAst + glo.SAcycleDur) {
            float breathSAR = glo.breathWH * Mathf.Sin(glo.breathWL * Mathf.PI * glo.SAcycleNo);
            glo.breathSARate = Mathf.RoundToInt(glo.SARate + breathSAR);
            if (glo.breathSARate < 40) {
                glo.breathSARate = 40;
            } else if (glo.breathSARate > 80) {
                glo.breathSARate = 80;
            }
            glo.SARate = glo.breathSARate;
            simI.modSARate(glo.SARate, true);
            glo.breathSAst = glo.T;
        }
    }

    /// <summary>
    /// Same rule as breathWaveSA, but it uses the AV cycle number and clamps to 30–70.
    /// </summary>
    private void breathWaveAV() {
        if (glo.T > glo.breathAVst + glo.AVcycleDur) {
            float breathAVR = glo.breathWH * Mathf.Sin(glo.breathWL * Mathf.PI * glo.AVcycleNo);
            glo.breathAVRate = Mathf.RoundToInt(glo.AVRate + breathAVR);
            if (glo.breathAVRate < 30) {
                glo.breathAVRate = 30;
            } else if (glo.breathAVRate > 70) {
                glo.breathAVRate = 70;
            }
            glo.AVRate = glo.breathAVRate;
            simI.modAVRate(glo.AVRate);
            glo.breathAVst = glo.T;
        }
    }
}
