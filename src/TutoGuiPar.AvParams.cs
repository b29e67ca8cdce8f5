/*
 * Draws rows of Unity immediate-mode GUI controls that show and edit simulation parameters stored
 * on the shared glo object. Most rows are a caption button, a minus button, a value label and a
 * plus button, all laid out from dvv in units of glo.bs. Each editable row has three branches:
 * when glo.blockGUIF is set the controls are drawn but clicks do nothing; for product tags 3 and
 * 15 (and sometimes 10) clicks only set glo.purchaseNoticeF and play a sound; otherwise clicks
 * change the value in fixed steps, clamped to a range. The editing methods copy the value on entry
 * and compare it afterwards, so follow-up work such as simI resets or update flags runs only on a
 * pass where the value moved. The gstyle and gcont fields are shared scratch values that each
 * method overwrites before drawing.
 */
using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour   //parameter controls
{
  private void avRetro(Vector2 dvv)
  {
    bool bolba;
    // bbb is the control width, 8 units of glo.bs, and ccc its height: 2 units for tags 17 and 18
    // or level ids 60 and 71, otherwise 1 unit; with bs = 20 that gives 160 by 40 or 160 by 20.
    float bbb = 8 * glo.bs, ccc;
    if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
      ccc = 2 * glo.bs;
    else ccc = 1 * glo.bs;
    // The caption index follows the current glo.AVretroF state, so the text shows whether the
    // option is on or off.
    if(glo.AVretroF) gcont = new GUIContent(glo.guiName[96]);
    else gcont = new GUIContent(glo.guiName[95]);
    // When blocked, the control is drawn as a button whose click result is ignored, so it stays
    // visible but cannot change glo.AVretroF.
    if(glo.blockGUIF || glo.avBlockF)
    {
      if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
        gstyle = "mdt10iButton"; 
      else gstyle = "largeigcLabel2"; 
      // The rectangle is centred horizontally on dvv.x by moving it left by half its width.
      GUI.Button(new Rect(dvv.x - bbb/2, dvv.y, bbb, ccc), gcont, gstyle); 
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) //check version
    {
      gstyle = "largeigcLabel2";
      if(GUI.Button(new Rect(dvv.x - bbb/2, dvv.y, bbb, ccc), gcont, gstyle)) 
      {
        // On these tags the click never touches glo.AVretroF; it only raises glo.purchaseNoticeF
        // and plays snd2.
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
        gstyle = "mdt10Button";
      else if(glo.AVretroF) gstyle = "largeycButton";
      else gstyle = "largewycLabel";
      // bolba keeps the state from before the Toggle call, so a flip can be detected once
      // GUI.Toggle returns the new value; tutoA.actionAVretro then runs only on the pass where the
      // state changes.
      bolba = glo.AVretroF;
      glo.AVretroF = GUI.Toggle(new Rect(dvv.x - bbb/2, dvv.y, bbb, ccc), glo.AVretroF, gcont, gstyle);
      if(glo.AVretroF != bolba)
      {
        if(glo.sounds)
        {
          // snd2 plays when the option is switched on and snd3 when it is switched off.
          if(glo.AVretroF) mark.snd2.GetComponent<AudioSource>().Play();
          else mark.snd3.GetComponent<AudioSource>().Play();
        }
        tutoA.actionAVretro();
      }
    }
  }

  
  
  private void avRate(Vector2 dvv)
  {
    // The limits are read from glo on each call, so a change to glo.AVRateMin or glo.AVRateMax
    // applies on the next draw.
    float minn = glo.AVRateMin, maxx = glo.AVRateMax;
    float ddd = 1*glo.bs, delt = 5f;
    string ssss;
    float changg;
    // changg holds the rate before any click in this pass; the comparison at the end uses it to
    // tell whether simI needs the new value.
    changg = glo.AVRate;
    if(glo.blockGUIF)
    {
      if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
        gstyle = "mdt9iLabel"; 
      else gstyle = "largeigLabel"; 
      ssss = glo.guiName[361] + " (bpm)";
      // The empty body makes the caption inert while the GUI is blocked.
      if(GUI.Button(new Rect(dvv.x, dvv.y - .5f*glo.bs, 10*glo.bs, 2*glo.bs), ssss, gstyle)) { }
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) //check version
    {
      gstyle = "largeigLabel";
      ssss = glo.guiName[361] + " (bpm)";
      gcont = new GUIContent(ssss, glo.toolTipName[92]);
      if(GUI.Button(new Rect(dvv.x, dvv.y - .5f*glo.bs, 10*glo.bs, 2*glo.bs), gcont, gstyle))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
        gstyle = "mdt9Label";
      else gstyle = "largewyLabel2";
      ssss = glo.guiName[361] + " (bpm)";
      gcont = new GUIContent(ssss, glo.toolTipName[92]);
      if(GUI.Button(new Rect(dvv.x, dvv.y - .5f*glo.bs, 10*glo.bs, 2*glo.bs), gcont, gstyle))
      {
        // Clicking the caption restores glo.AVRateDef; snd3 marks a reset, and snd2 marks a step.
        glo.AVRate = glo.AVRateDef;
        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
      }
    }
    // The on/off toggle for glo.avF is drawn only when neither block flag is set and the tag is
    // not 3, 10 or 15.
    if(!glo.blockGUIF && !glo.avBlockF && glo.productTag != 3 && glo.productTag != 15 && glo.productTag != 10)
    {
      if(glo.avF) gcont = new GUIContent(toggleIcon_on);
      else gcont = new GUIContent(toggleIcon);
      bool bolba = glo.avF;
      glo.avF = GUI.Toggle(new Rect(dvv.x + 10*glo.bs, dvv.y, ddd, ddd), glo.avF, gcont, "rsqButton");
      if(glo.avF != bolba)
      {
        if(glo.sounds)
        {
          if(glo.avF) mark.snd2.GetComponent<AudioSource>().Play();
          else mark.snd3.GetComponent<AudioSource>().Play();
        }
        tutoA.actionAVrate();
        // Turning glo.avF on sets glo.noEscRhy and calls noEscRhythm. Turning it off calls
        // escRhythmPur only when glo.saF is also off.
        if(glo.avF) { glo.noEscRhy = true; noEscRhythm(); }
        else if(! glo.saF) { glo.escRhyPur = true; escRhythmPur(); }
      }
    }    
    gcont = new GUIContent(minusIcon);
    // The minus and plus buttons are inert while blocked or while glo.avF is off, so the rate can
    // be stepped only while glo.avF is on.
    if(glo.blockGUIF || !glo.avF)
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15) //check version
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else 
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton"))
      {
        // The step is 5 and the result is clamped at the minimum. For example, with a minimum of
        // 30, a rate of 33 becomes 28 and is then raised back to 30.
        glo.AVRate -= delt;
        if(glo.AVRate < minn) glo.AVRate = minn;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    // The rate is shown rounded to a whole number, so 72.4 is shown as 72.
    ssss = Mathf.RoundToInt(glo.AVRate).ToString();
    if(glo.blockGUIF || !glo.avF) 
    {
      if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
        gstyle = "mdt1Label"; 
      else gstyle = "largeigcLabel2";        
    }
    else if(glo.productTag == 3 || glo.productTag == 15) gstyle = "largeigcLabel2";
    else if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) 
      gstyle = "mdt1Label"; 
    else gstyle = "largeycLabel"; 
    GUI.Label(new Rect(dvv.x + 12*glo.bs, dvv.y, 4*glo.bs, 1*glo.bs), ssss, gstyle); 
    gcont = new GUIContent(plusIcon);
    if(glo.blockGUIF || !glo.avF)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, ddd, ddd), gcont, "rsqButton"))
      {
        glo.AVRate += delt;
        if(glo.AVRate > maxx) glo.AVRate = maxx;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    // Any nonzero change, whether from a step or from the caption reset, passes the new rate to
    // simI.modAVRate once in that pass.
    if(Mathf.Abs(glo.AVRate - changg) > 0f) simI.modAVRate(glo.AVRate);
  }
  
  
  
  
  private void avCV(Vector2 dvv)
  {
    // The velocity steps by .01 between .01 and 1; chang snapshots the value for the change check
    // at the end.
    float minn = .01f, maxx = 1f, delt = .01f, chang = glo.avCV;
    string sss;
    if(glo.blockGUIF) 
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[89] + " (m/s)"; 
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), sss, gstyle)) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 15) //check version
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[89] + " (m/s)"; 
      gcont = new GUIContent(sss, glo.toolTipName[93]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      gstyle = "largewyLabel2";
      sss = glo.guiName[89] + " (m/s)"; 
      gcont = new GUIContent(sss, glo.toolTipName[93]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        // The reset value comes from glo.CVDef[3], the same slot index that is written to glo.CV
        // and glo.restCVB after a change.
        glo.avCV = glo.CVDef[3];
        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
      }
    }
    gcont = new GUIContent(minusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 15) //check version
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    
    else
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.avCV -= delt;
        if(glo.avCV < minn) glo.avCV = minn;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    // The value is rounded to two decimals for display: 0.234 becomes 23 after scaling, and is
    // then shown as 0.23.
    sss = (Mathf.RoundToInt(glo.avCV*100)/100f).ToString();
    if(glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) gstyle = "largeigcLabel2";
    else gstyle = "largeycLabel";
    GUI.Label(new Rect(dvv.x + 12*glo.bs, dvv.y, 4*glo.bs, 1*glo.bs), sss, gstyle); 
    gcont = new GUIContent(plusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 15) //check version
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.avCV += delt;
        if(glo.avCV > maxx) glo.avCV = maxx;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    // glo.small is used as the tolerance instead of zero, so float noise from repeated .01 steps
    // does not count as a change.
    if(Mathf.Abs(glo.avCV - chang) > glo.small) 
    {
      // Both glo.AVarrF and glo.AVdepF are cleared on every velocity change, before any
      // pathology-specific handling.
      glo.AVarrF = false; glo.AVdepF = false;
      // For pathoId 7 with updates enabled, the avb2IdA/avb2IdV pair is chosen by band: up to .15
      // gives 4 and 2, between .15 and .2 gives 3 and 2, and .2 or more gives 2 and 1. For
      // example, .18 selects 3 and 2, and then simI.resetAVB2I is called.
      if(glo.pathoId == 7 && glo.avb2IupdateF)
      {
        if(glo.avCV > .15f && glo.avCV < .2f) 
        {
          glo.avb2IdA = 3; glo.avb2IdV = 2;
        }
        else if(glo.avCV >= .2f) 
        {
          glo.avb2IdA = 2; glo.avb2IdV = 1;
        }
        else if(glo.avCV <= .15f) 
        {
          glo.avb2IdA = 4; glo.avb2IdV = 2;
        }
        simI.resetAVB2I();
      }
      else if(glo.pathoId == 8 && glo.avb2IIupdateF)
      {
        if(glo.avCV > .15f && glo.avCV < .2f) 
        {
          glo.avb2IIdA = 2; glo.avb2IIdV = 1;
        }
        else if(glo.avCV >= .2f) 
        {
          glo.avb2IIdA = 2; glo.avb2IIdV = 1;
        }
        else if(glo.avCV <= .15f) 
        {
          glo.avb2IIdA = 3; glo.avb2IIdV = 1;
        }
        simI.resetAVB2II();
      }
      // The new value is copied into glo.CV[3], and glo.restCVB[3] is recomputed afterwards
      // through ini.calcRestCVB(3). The interval resets run after that.
      glo.CV[3] = glo.avCV;
      glo.restCVB[3] = ini.calcRestCVB(3);
      glo.updateAVF = true;    

      // The PR interval is reset only when P and R wave detection and the PR display are all
      // enabled. The RR reset needs only R detection and the RR display.
      if(glo.ecgPwaveDetectF && glo.ecgRwaveDetectF && glo.ecgPRshowF) 
        ini.resetPRinterval();   
      if(glo.ecgRwaveDetectF && glo.ecgRRshowF) 
        ini.resetRRinterval();     
    }
  }
  
  
  
  /// <summary>
  /// Display only: it draws a caption and the current glo.AVdelaySim, with no input handling.
  /// </summary>
  private void avDelay(Vector2 dvv)
  {
    string sss;
    if(glo.blockGUIF || glo.avBlockF || glo.productTag == 3 || glo.productTag == 15) 
      gstyle = "largeigLabel";
    else gstyle = "largewLabel";
    sss = glo.guiName[102] + " (ms)"; 
    GUI.Label(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), sss, gstyle); 
    if(glo.blockGUIF || glo.avBlockF || glo.productTag == 3 || glo.productTag == 15) 
      gstyle = "largeigcLabel2";
    else gstyle = "largeycLabel";
    // Zero or negative delays are shown as "..." instead of a number.
    if(glo.AVdelaySim <= 0f) sss = "...";
    else sss = glo.AVdelaySim.ToString();
    GUI.Label(new Rect(dvv.x + 12*glo.bs, dvv.y, 4*glo.bs, 1*glo.bs), sss, gstyle); 
  }
  
  
  
  /// <summary>
  /// def is the value the caption click restores and is supplied by the caller. The duration steps
  /// by 10 between 50 and 1000 ms, and chang snapshots glo.APDepi[3].
  /// </summary>
  private void avAPD(float def, Vector2 dvv)
  {
    float minn = 50f, maxx = 1000f, delt = 10f,
      chang = glo.APDepi[3];
    string sss;
    if(glo.blockGUIF) 
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[90] + " (ms)"; 
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), sss, gstyle)) {}
    } 
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15)
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[90] + " (ms)"; 
      gcont = new GUIContent(sss, glo.toolTipName[94]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      gstyle = "largewyLabel2";
      sss = glo.guiName[90] + " (ms)"; 
      gcont = new GUIContent(sss, glo.toolTipName[94]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        // The reset writes def straight into glo.APDepi[3]. The change check at the end still sees
        // it, so the reset triggers the same follow-up as a step.
        glo.APDepi[3] = def;
        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
      }
    }
    gcont = new GUIContent(minusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15)
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.APDepi[3] -= delt;
        // Clamping keeps the value in range; for example, 55 minus 10 gives 45, which is raised to
        // 50.
        if(glo.APDepi[3] < minn) glo.APDepi[3] = minn;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    if(glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10) gstyle = "largeigcLabel2";
    else gstyle = "largeycLabel";
    sss = Mathf.RoundToInt(glo.APDepi[3]).ToString();
    GUI.Label(new Rect(dvv.x + 12*glo.bs, dvv.y, 4*glo.bs, 1*glo.bs), sss, gstyle); 
    gcont = new GUIContent(plusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 15)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.APDepi[3] += delt;
        if(glo.APDepi[3] > maxx) glo.APDepi[3] = maxx;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    // For pathoId 8 with updates enabled, 300 ms or less selects 2 and 1, and anything above
    // selects 3 and 1. For example, 310 selects 3 and 1 before simI.resetAVB2II runs.
    if(Mathf.Abs(glo.APDepi[3] - chang) > glo.small) 
    {
      if(glo.pathoId == 8 && glo.avb2IIupdateF)
      {
        if(glo.APDepi[3] <= 300f) 
        {
          glo.avb2IIdA = 2; glo.avb2IIdV = 1;
        }
        else if(glo.APDepi[3] > 300f) 
        {
          glo.avb2IIdA = 3; glo.avb2IIdV = 1;
        }
        simI.resetAVB2II();
      }
      // glo.updateAVF is set on any duration change, whatever the pathology.
      glo.updateAVF = true;    
    }
  }
  
  
  
  /// <summary>
  /// Display only: the caption style follows glo.brightF, and a PR interval of zero or less is
  /// shown as "...".
  /// </summary>
  private void prInterval(Vector2 dvv)
  {
    string sss;
    if(glo.brightF) gstyle = "largebcLabel";
    else gstyle = "largewcLabel";
    sss = glo.guiName[245] + " ms"; 
    GUI.Label(new Rect(dvv.x, dvv.y, 6*glo.bs, 1*glo.bs), sss, gstyle); 
    if(glo.PRinterval <= 0) sss = "...";
    else sss = glo.PRinterval.ToString();
    GUI.Label(new Rect(dvv.x + 6*glo.bs, dvv.y, 1.5f*glo.bs, 1*glo.bs), sss, "largercLabel"); 
  }
  
  
  /// <summary>
  /// The stenosis steps by .1 between glo.ischStenMin and glo.ischStenMax. chang snapshots the
  /// value for the change check.
  /// </summary>
  private void iiStenosis(Vector2 dvv)
  {
    float chang, dt = .1f;
    chang = glo.ischStenosis;
    string sss;
    if(glo.blockGUIF) 
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[303] + ":";
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), sss, gstyle)) { }
    }
    else if(glo.productTag == 3 || glo.productTag == 15)
    {
      gstyle = "largeigLabel";
      sss = glo.guiName[303] + ":";
      gcont = new GUIContent (sss, glo.toolTipName[95]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else
    {
      gstyle = "largewyLabel2";
      sss = glo.guiName[303] + ":";
      gcont = new GUIContent (sss, glo.toolTipName[95]);
      if(GUI.Button(new Rect(dvv.x, dvv.y, 11*glo.bs, 1*glo.bs), gcont, gstyle))
      {
        glo.ischStenosis = glo.ischStenosisDef;
        if(glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
      }
    }
    gcont = new GUIContent (minusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 15) //check version
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else 
    {
      if(GUI.Button(new Rect(dvv.x + 11*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.ischStenosis -= dt;
        if(glo.ischStenosis < glo.ischStenMin) glo.ischStenosis = glo.ischStenMin;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    if(glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) gstyle = "largeigcLabel2";
    else gstyle = "largeycLabel";
    // The fraction is shown as a whole percentage: 0.35 becomes 35%.
    sss = Mathf.RoundToInt(glo.ischStenosis * 100).ToString() + "%";
    GUI.Label(new Rect(dvv.x + 12*glo.bs, dvv.y, 4*glo.bs, 1*glo.bs), sss, gstyle); 
    gcont = new GUIContent (plusIcon);
    if(glo.blockGUIF)
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton")) {}
    }
    else if(glo.productTag == 3 || glo.productTag == 15) //check version
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.purchaseNoticeF = true;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    else 
    {
      if(GUI.Button(new Rect(dvv.x + 16*glo.bs, dvv.y, 1*glo.bs, 1*glo.bs), gcont, "rsqButton"))
      {
        glo.ischStenosis += dt;
        if(glo.ischStenosis > glo.ischStenMax) glo.ischStenosis = glo.ischStenMax;
        if(glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
      }
    }
    if(Mathf.Abs(glo.ischStenosis - chang) > glo.small) 
    {
      // A change only raises glo.resetIschemia; nothing here recalculates the ischemia directly.
      glo.resetIschemia = true;
    }
  }
}
