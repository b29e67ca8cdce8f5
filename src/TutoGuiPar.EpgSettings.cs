/*
 * Manages the settings of a simulated pacing generator in single and dual modes, and keeps all of
 * its state in the shared glo object. The reset methods stop any running RAP, restore base rate
 * 80, put outputs back to 10 mA and sense back to 2.0 V, and zero the rotation values. The dual
 * path recomputes AV intervals, upper rate and PVARP through setRateParams, then applies a mode
 * through setPaDualMode. setPaDualMode sets four flags per channel and restarts pacing through
 * pac.actionPace only when both wire flags, paFFepg and onF are all set. The rate setters derive
 * cycle timing from 60000 divided by the rate, and PEScep draws the PES window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Vectrosity;
using System;
using System.Linq;

public partial class TutoGuiPar:MonoBehaviour{
  // global scripts object
  // par methods
  private void resetSingleSettings(int pid){
    // Stops when either flag is set, as the dual reset does.
    if(glo.paRAPpredF || glo.paRAPdF){
      // stopSingleRAP clears both flags, calls setSync and reapplies the current paRateBASE, so if
      // the base rate is not 80 the block below derives the timing a second time.
      stopSingleRAP(pid);
    }

    // The per-channel timing arrays are rebuilt only when the base rate actually changes. When it
    // already equals 80 they keep whatever setPaSingleRate last wrote.
    if(glo.paRateBASE != 80f){
      glo.paRateBASE = 80f;
      setPaSingleRate(pid, glo.paRateBASE);
    }

    // 10 mA is mapped onto the voltage scale and then into ini's N units with the false flag.
    // Sense is converted straight from volts with the true flag.
    glo.paVV[pid] = convertMAtoVoltN(10f);
    glo.paSV[pid] = ini.convertVtoN(2.0f, true);
    setSync(pid);
    glo.paRateRot = 0;
    glo.paVVRot1 = 0;
    glo.paSVRot = 0;
  }

  private void resetDualSettings(int pid1, int pid2){
    // Unlike the single reset, this one also stops on epgDualRAPF. stopDualRAP already applies
    // mode 0 through setPaDualMode, so the mode can be applied twice in one reset.
    if(glo.epgDualRAPF || glo.paRAPpredF || glo.paRAPdF){
      stopDualRAP(pid1, pid2);
    }

    // doo(false) puts both outputs back to 10 mA and applies mode 0.
    if(glo.paDOOF){
      glo.paDOOF = false;
      doo(pid1, pid2, glo.paDOOF);
    }

    if(glo.paRateBASE != 80f){
      glo.paRateBASE = 80f;
      setPaDualRate(pid1, pid2, glo.paRateBASE);
    }

    glo.paVV[pid1] = convertMAtoVoltN(10f);
    glo.paVV[pid2] = convertMAtoVoltN(10f);
    glo.paSV[pid1] = ini.convertVtoN(2.0f, true);
    glo.paSV[pid2] = ini.convertVtoN(2.0f, true);

    // Runs before setPaDualMode so the recomputed timing exists when timingViolation checks it. At
    // rate 80 this gives an upper rate of 110 (within its clamps) and a PVARP of 300.
    setRateParams(pid1, pid2);

    glo.paRateRot = 0;
    glo.paVVRot1 = 0;
    glo.paVVRot2 = 0;
    glo.paSVRot = 0;
    glo.epgDualLowerKnobRot = 0;
    glo.epgDualModeId = 0;
    setPaDualMode(pid1, pid2, glo.epgDualModeId, false, true);
  }

  // check epg timing for violations
  private bool timingViolation(){
    // All four checks run, each logs its own number, and any one of them makes the result true.
    // Example at base rate 80, where 60000/80 is 750: PAV 150 with PVARP 300 passes check 2 (480 ≤
    // 750) and check 3 (600 ≥ 70). Float division means a zero rate yields infinity instead of
    // throwing.
    bool violationF = false;
    if(glo.epgDualSAV + glo.epgDualPVARP > 60000f/glo.epgDualUpperR){
      violationF = true;
      Debug.Log("violation 1");
    }
    if(glo.epgDualPAV + glo.epgDualPVARP + 30f > 60000f/glo.paRateBASE){
      violationF = true;
      Debug.Log("violation 2");
    }
    if(60000f/glo.paRateBASE - glo.epgDualPAV < 70f){
      violationF = true;
      Debug.Log("violation 3");
    }
    if(glo.epgDualUpperR < glo.paRateBASE){
      violationF = true;
      Debug.Log("violation 4");
    }
    return violationF;
  }

  /// <summary>
  /// The two branches differ only at the band edges. Going up from 50, the step is 2; going down
  /// from 50, the step is 5. So 52 steps down to 50 and then to 45, while 45 steps up to 50 and
  /// then to 52. Negative rates fall to the final 5.
  /// </summary>
  private float adjustRateStep(float rate, bool incF){
    float step;
    if(incF){
      if(rate >= 0f && rate < 50f){
        step = 5f;
      }else if(rate >= 50f && rate < 100f){
        step = 2f;
      }else if(rate >= 100f && rate < 170f){
        step = 5f;
      }else{
        step = 5f;
      }
    }else{
      if(rate >= 0f && rate <= 50f){
        step = 5f;
      }else if(rate > 50f && rate <= 100f){
        step = 2f;
      }else if(rate > 100f && rate <= 170f){
        step = 5f;
      }else{
        step = 5f;
      }
    }

    return step;
  }

  /// <summary>
  /// Same edge rule as the rate step. At 0.4 an increase adds 0.2 while a decrease subtracts 0.1,
  /// and at 5 an increase adds 1.0 while a decrease subtracts 0.5.
  /// </summary>
  private float adjustOutputStep(float oo, bool f){
    float step;
    if(f){
      if(oo >= 0f && oo < 0.4f){
        step = 0.1f;
      }else if(oo >= 0.4f && oo < 1f){
        step = 0.2f;
      }else if(oo >= 1f && oo < 5f){
        step = 0.5f;
      }else{
        step = 1.0f;
      }
    }else{
      if(oo >= 0f && oo <= 0.4f){
        step = 0.1f;
      }else if(oo > 0.4f && oo <= 1f){
        step = 0.2f;
      }else if(oo > 1f && oo <= 5f){
        step = 0.5f;
      }else{
        step = 1.0f;
      }
    }

    return step;
  }

  /// <summary>
  /// At 3 an increase adds 1 while a decrease subtracts 0.5. Above 10 the step is 2 in both
  /// directions.
  /// </summary>
  private float adjustSenseStep(float ss, bool f){
    float step;
    if(f){
      if(ss >= 0f && ss < 1f){
        step = 0.2f;
      }else if(ss >= 1f && ss < 3f){
        step = 0.5f;
      }else if(ss >= 3f && ss < 10f){
        step = 1f;
      }else{
        step = 2f;
      }
    }else{
      if(ss >= 0f && ss <= 1f){
        step = 0.2f;
      }else if(ss > 1f && ss <= 3f){
        step = 0.5f;
      }else if(ss > 3f && ss <= 10f){
        step = 1f;
      }else{
        step = 2f;
      }
    }

    return step;
  }

  // sync methods - only applies to non-dual pacing modes
  public void setAsync(int pid){
    // paAsyncF is one shared flag, not per channel. Only the flag arrays for pid change.
    glo.paAsyncF = true;
    glo.paDPF[pid] = true;
    glo.paSPF[pid] = false;
    glo.paSOF[pid] = false;
    glo.paINF[pid] = false;
  }

  public void setSync(int pid){
    glo.paAsyncF = false;
    glo.paDPF[pid] = false;
    glo.paSPF[pid] = true;
    glo.paSOF[pid] = false;
    glo.paINF[pid] = true;
  }

  // doo method
  public void doo(int pid1, int pid2, bool f){
    // paFFepg is set before setPaDualMode because its pacing restart requires paFFepg. autoF true
    // clears epgDualSettingsMF, so the timing is recomputed. The atrial and ventricular maxima go
    // to pid1 and pid2 respectively.
    if(f){
      glo.paDOOMsgF = true;
      glo.paVV[pid1] = convertMAtoVoltN(glo.paIMaxA);
      glo.paVV[pid2] = convertMAtoVoltN(glo.paIMaxV);
      glo.paFFepg = true;
      glo.epgDualModeId = 2;
      setPaDualMode(pid1, pid2, glo.epgDualModeId, true, true);
      // The wire placement flags and label timers for both wires are cleared only after the mode
      // has been applied.
      glo.paceWirePlace1F = false;
      glo.paceWirePlaceLabel1F = false;
      glo.paceWirePlaceLabel1ST = 0f;
      glo.paceWirePlace2F = false;
      glo.paceWirePlaceLabel2F = false;
      glo.paceWirePlaceLabel2ST = 0f;
    }else{
      // The off path leaves paFFepg and the wire placement flags untouched.
      glo.paDOOMsgF = false;
      glo.paVV[pid1] = convertMAtoVoltN(10f);
      glo.paVV[pid2] = convertMAtoVoltN(10f);
      glo.epgDualModeId = 0;
      setPaDualMode(pid1, pid2, glo.epgDualModeId, true, true);
    }
  }

  // set pacing mode - dual only
  public void setPaDualMode(int pid1, int pid2, int dualMode, bool autoF, bool onF){
    // turn off epgDualSettingsMF if parameters adjusted by user
    if(autoF && glo.epgDualSettingsMF){
      glo.epgDualSettingsMF = false;
    }

    // turn off epgDualSettingsMF if timing violation
    if(timingViolation()){
      glo.epgDualSettingsMF = false;
    }

    // set default params if settings manually which is not from resetting device
    if(!glo.epgDualSettingsMF){
      setRateParams(pid1, pid2);
    }

    // set pace out
    if(glo.epgDualModeF){
      glo.epgDualLowerMenuId = dualMode;
    }
    // Per channel, the modes set the four flags as follows. DDD and DDI set SPF and INF on both
    // channels, DOO sets DPF on both, the A modes touch only pid1, the V modes touch only pid2,
    // and OOO clears everything. DDD differs from DDI only in epgDualATrackOnF.
    switch(dualMode){
      case 0: // pace mode - DDD
        glo.paModeStr = "DDD";
        glo.epgDualATrackOnF = true;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = true; glo.paSOF[pid1] = false; glo.paINF[pid1] = true;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = true; glo.paSOF[pid2] = false; glo.paINF[pid2] = true;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          // Dual-chamber modes pass both pids, and each single-chamber case passes its one active
          // pid with -1 in the remaining slots.
          pac.actionPace(pid1, pid2, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 1: // pace mode - DDI
        glo.paModeStr = "DDI";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = true; glo.paSOF[pid1] = false; glo.paINF[pid1] = true;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = true; glo.paSOF[pid2] = false; glo.paINF[pid2] = true;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid1, pid2, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 2: // pace mode - DOO
        glo.paModeStr = "DOO";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = true; glo.paSPF[pid1] = false; glo.paSOF[pid1] = false; glo.paINF[pid1] = false;
        glo.paDPF[pid2] = true; glo.paSPF[pid2] = false; glo.paSOF[pid2] = false; glo.paINF[pid2] = false;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid1, pid2, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 3: // pace mode - AAI
        glo.paModeStr = "AAI";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = true; glo.paSOF[pid1] = false; glo.paINF[pid1] = true;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = false; glo.paSOF[pid2] = false; glo.paINF[pid2] = false;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid1, -1, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid1, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 4: // pace mode - AOO
        glo.paModeStr = "AOO";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = true; glo.paSPF[pid1] = false; glo.paSOF[pid1] = false; glo.paINF[pid1] = false;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = false; glo.paSOF[pid2] = false; glo.paINF[pid2] = false;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid1, -1, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid1, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 5: // pace mode - VVI
        glo.paModeStr = "VVI";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = false; glo.paSOF[pid1] = false; glo.paINF[pid1] = false;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = true; glo.paSOF[pid2] = false; glo.paINF[pid2] = true;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid2, -1, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 6: // pace mode - VOO
        glo.paModeStr = "VOO";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = false; glo.paSOF[pid1] = false; glo.paINF[pid1] = false;
        glo.paDPF[pid2] = true; glo.paSPF[pid2] = false; glo.paSOF[pid2] = false; glo.paINF[pid2] = false;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          pac.actionPace(pid2, -1, -1, -1, glo.paFFepg, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, false);
          glo.clearAllSpikesF = true;
        }
        break;
      case 7: // pace mode - OOO
        glo.paModeStr = "OOO";
        glo.epgDualATrackOnF = false;
        glo.paDPF[pid1] = false; glo.paSPF[pid1] = false; glo.paSOF[pid1] = false; glo.paINF[pid1] = false;
        glo.paDPF[pid2] = false; glo.paSPF[pid2] = false; glo.paSOF[pid2] = false; glo.paINF[pid2] = false;
        if(glo.paceWire1INF && glo.paceWire2INF && glo.paFFepg && onF){
          // OOO passes false where the other modes pass paFFepg, and it is the only case that
          // calls scaleECG with true.
          pac.actionPace(pid1, pid2, -1, -1, false, true); // paceAction, spikeAction, 2 = atrial & 1 = both
          ini.scaleECG(pid2, true);
          glo.clearAllSpikesF = true;
        }
        break;
    }
  }

  // set pacing rate
  public void setPaSingleRate(int pid, float rate){
    // Example: rate 80 gives a CI of 750, a cycle duration of 750, and paDurS1 of 750 times
    // paNOBs1DefD. The S2 and S3 durations are zeroed.
    glo.paRate[pid] = rate;
    glo.paCIs1[pid] = Mathf.RoundToInt(60000f/glo.paRate[pid]);
    glo.paNOBs1[pid] = glo.paNOBs1DefD;
    glo.paCycleDur[pid] = glo.paCIs1[pid];
    glo.paDurS1[pid] = glo.paCIs1[pid]*glo.paNOBs1[pid];
    glo.paDurS2[pid] = 0;
    glo.paDurS3[pid] = 0;
  }

  /// <summary>
  /// Both channels receive identical values, the same as calling setPaSingleRate once for each pid.
  /// </summary>
  private void setPaDualRate(int pid1, int pid2, float rate){
    // set T rate
    glo.paRate[pid1] = rate;
    glo.paCIs1[pid1] = Mathf.RoundToInt(60000f/glo.paRate[pid1]);
    glo.paNOBs1[pid1] = glo.paNOBs1DefD;
    glo.paCycleDur[pid1] = glo.paCIs1[pid1];
    glo.paDurS1[pid1] = glo.paCIs1[pid1]*glo.paNOBs1[pid1];
    glo.paDurS2[pid1] = 0;
    glo.paDurS3[pid1] = 0;

    // set P dur parameters - set rate parameters
    glo.paRate[pid2] = rate;
    glo.paCIs1[pid2] = Mathf.RoundToInt(60000f/glo.paRate[pid2]);
    glo.paNOBs1[pid2] = glo.paNOBs1DefD;
    glo.paCycleDur[pid2] = glo.paCIs1[pid2];
    glo.paDurS1[pid2] = glo.paCIs1[pid2]*glo.paNOBs1[pid2];
    glo.paDurS2[pid2] = 0;
    glo.paDurS3[pid2] = 0;
  }

  // rate pace junk methods
  private void setRateParams(int pid1, int pid2){
    // The AV interval reads paRateBASE and epgDualModeId. The upper rate and PVARP read only
    // paRateBASE, so changing the mode id first changes SAV but nothing else.
    setAVIntervalAuto(pid1, pid2);
    setUpperRate();
    setPVARP();
  }

  public float convertMAtoVoltN(float ma){
    // A linear map from [paIMin, paIMaxV] onto [paVMin, paVMax]. The ventricular maximum is the
    // top of the scale even when doo passes paIMaxA. convertVoltNtoMA below applies the reverse
    // map.
    float volt = glo.paVMin + (ma - glo.paIMin)*(glo.paVMax - glo.paVMin)/(glo.paIMaxV - glo.paIMin);
    return ini.convertVtoN(volt, false);
  }

  public float convertVoltNtoMA(float vn){
    float volt = ini.convertNtoV(vn, false);
    return glo.paIMin + (volt - glo.paVMin)*(glo.paIMaxV - glo.paIMin)/(glo.paVMax - glo.paVMin);
  }

  // rapdyn methods
  public void stopSingleRAP(int pid){
    // turn off rap
    glo.paRAPpredF = false;
    // Clears both RAP flags, the once-flags and the timer, then returns the channel to sync at the
    // base rate.
    glo.paRAPdF = false;
    glo.paRAPstartOnceF = false;
    glo.paRAPdelOnceF = false;
    glo.paRAPdST = 0f;
    setSync(pid);
    setPaSingleRate(pid, glo.paRateBASE);
  }

  public void stopDualRAP(int pid1, int pid2){
    // turn off rap
    glo.paRAPpredF = false;
    glo.paRAPdF = false;
    glo.paRAPstartOnceF = false;
    glo.paRAPdelOnceF = false;
    glo.paRAPdST = 0f;
    // Always ends in mode 0 (DDD) with autoF false, so stored dual settings are kept unless the
    // timing now violates.
    setPaDualRate(pid1, pid2, glo.paRateBASE);
    glo.epgDualModeId = 0;
    setPaDualMode(pid1, pid2, glo.epgDualModeId, false, true);
  }

  private void setAVIntervalAuto(int pid1, int pid2){
    // The iPhone and iPad checks on devModel take precedence over the platform checks. The slope
    // per beat of base rate is 2.5, 1.75, 2.6 or 2. Example, last branch at rate 80: PAV is
    // epgDualPAVMaxM minus 160, before the clamp.
    if(glo.devModel.Contains("iPhone")){
      glo.epgDualPAV = Mathf.RoundToInt(glo.epgDualPAVMaxM - 2.5f*glo.paRateBASE);
    }else if(glo.devModel.Contains("iPad")){
      glo.epgDualPAV = Mathf.RoundToInt(glo.epgDualPAVMaxM - 1.75f*glo.paRateBASE);
    }else if(Application.platform == RuntimePlatform.Android){
      glo.epgDualPAV = Mathf.RoundToInt(glo.epgDualPAVMaxM - 2.6f*glo.paRateBASE);
    }else if(Application.platform == RuntimePlatform.WebGLPlayer){
      glo.epgDualPAV = Mathf.RoundToInt(glo.epgDualPAVMaxM - 2f*glo.paRateBASE);
    }else{
      glo.epgDualPAV = Mathf.RoundToInt(glo.epgDualPAVMaxM - 2f*glo.paRateBASE);
    }

    //PAV
    if(glo.epgDualPAV < glo.epgDualPAVMinA){
      glo.epgDualPAV = glo.epgDualPAVMinA;
    }else if(glo.epgDualPAV > glo.epgDualPAVMaxA){
      glo.epgDualPAV = glo.epgDualPAVMaxA;
    }

    // SAV
    if(glo.epgDualModeId == 0){
      glo.epgDualSAV = glo.epgDualPAV - 30f;
    }else if(glo.epgDualModeId == 1){
      glo.epgDualSAV = glo.epgDualPAV;
    }else{
      glo.epgDualSAV = glo.epgDualPAV;
    }

    if(glo.epgDualSAV < glo.epgDualPAVMinA){
      glo.epgDualSAV = glo.epgDualPAVMinA;
    }else if(glo.epgDualSAV > glo.epgDualPAVMaxA){
      glo.epgDualSAV = glo.epgDualPAVMaxA;
    }

    // Both channels store the same rounded PAV and SAV, and their paired st fields are reset to
    // -1.
    glo.paPD[pid1] = Mathf.RoundToInt(glo.epgDualPAV);
    glo.paPDst[pid1] = -1;
    glo.paSD[pid1] = Mathf.RoundToInt(glo.epgDualSAV);
    glo.paSDst[pid1] = -1;
    glo.paPD[pid2] = Mathf.RoundToInt(glo.epgDualPAV);
    glo.paPDst[pid2] = -1;
    glo.paSD[pid2] = Mathf.RoundToInt(glo.epgDualSAV);
    glo.paSDst[pid2] = -1;
  }

  /// <summary>
  /// Keeps the user's PAV and only clamps it to the M limits, then derives SAV by the same mode
  /// rule as the auto path.
  /// </summary>
  private void setAVIntervalManual(int pid1, int pid2){
    // PAV
    if(glo.epgDualPAV < glo.epgDualPAVMinM){
      glo.epgDualPAV = glo.epgDualPAVMinM;
    }else if(glo.epgDualPAV > glo.epgDualPAVMaxM){
      glo.epgDualPAV = glo.epgDualPAVMaxM;
    }

    // SAV
    if(glo.epgDualModeId == 0){
      glo.epgDualSAV = glo.epgDualPAV - 30f;
    }else if(glo.epgDualModeId == 1){
      glo.epgDualSAV = glo.epgDualPAV;
    }else{
      glo.epgDualSAV = glo.epgDualPAV;
    }

    if(glo.epgDualSAV < glo.epgDualPAVMinM){
      glo.epgDualSAV = glo.epgDualPAVMinM;
    }else if(glo.epgDualSAV > glo.epgDualPAVMaxM){
      glo.epgDualSAV = glo.epgDualPAVMaxM;
    }

    glo.paPD[pid1] = Mathf.RoundToInt(glo.epgDualPAV);
    glo.paPDst[pid1] = -1;
    glo.paSD[pid1] = Mathf.RoundToInt(glo.epgDualSAV);
    glo.paSDst[pid1] = -1;
    glo.paPD[pid2] = Mathf.RoundToInt(glo.epgDualPAV);
    glo.paPDst[pid2] = -1;
    glo.paSD[pid2] = Mathf.RoundToInt(glo.epgDualSAV);
    glo.paSDst[pid2] = -1;
  }

  private void setUpperRate(){
    // Example: base 80 gives 110, which is then clamped to the range from epgDualUpperRMinA to
    // epgDualUpperRMax.
    glo.epgDualUpperR = glo.paRateBASE + 30f;
    if(glo.epgDualUpperR > glo.epgDualUpperRMax){
      glo.epgDualUpperR = glo.epgDualUpperRMax;
    }else if(glo.epgDualUpperR < glo.epgDualUpperRMinA){
      glo.epgDualUpperR = glo.epgDualUpperRMinA;
    }
  }

  private void setPVARP(){
    // The bands are upper-inclusive: 100 gives 300, 101 gives 250, 180 gives 230, and anything
    // above 180 gives 200.
    if(glo.paRateBASE <= 100f){
      glo.epgDualPVARP = 300f;
    }else if(glo.paRateBASE > 100f && glo.paRateBASE <= 150f){
      glo.epgDualPVARP = 250f;
    }else if(glo.paRateBASE > 150f && glo.paRateBASE <= 180f){
      glo.epgDualPVARP = 230f;
    }else if(glo.paRateBASE > 180f){
      glo.epgDualPVARP = 200f;
    }
  }

  // pacing
  // PEScep - pace method
  public void PEScep(){
    // PES settings window
    glo.paPEScRect = GUI.Window(11, glo.paPEScRect, PESwf, "", "window");

    // camera toggle - drag drop window
    if(glo.paPEScRectG.Contains(Input.mousePosition)){
      glo.paPEScDragF = true;
      glo.cameraOff = true;
    }else{
      if(Event.current.type == EventType.MouseUp){
        glo.paPEScDragF = false;
        glo.cameraOff = false;
      }
    }
  }
}
