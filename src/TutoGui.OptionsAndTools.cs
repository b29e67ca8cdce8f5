/*
 * Draws two immediate-mode Unity GUI button bars for a tutorial screen and turns clicks into
 * changes on shared flags held in glo. options() lays out a horizontal row at the bottom left,
 * stepping right by bsL per button. toolMenu() lays out a vertical column above it, stepping up by
 * bsL. Both pick icon variants from a repeated product/level test (productTag 17 or 18, or
 * tutoLevelId 60 or 71) and from brightF, and most toggles play snd2 when switched on and snd3
 * when switched off, only while glo.sounds is set. GUI.Button both draws and reports clicks, so
 * these methods take effect only when called from an OnGUI pass each frame.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour { 

  public void options() {

    // The row starts 2*sp from the left, with its bottom edge 2*sp above the screen bottom (GUI y
    // grows downward); e.g. resY=1080, bsL=100, sp=10 gives (20, 960).
    Vector2 buttonV = new Vector2( 2*glo.sp, glo.resY-glo.bsL-2*glo.sp);

    // While blockGUIF is set, a grey icon is drawn in the same slot and the empty click body
    // ignores presses, so the layout stays the same but the button is inert.
    if (glo.blockGUIF) {
      gcont = new GUIContent(settingsIcon_g);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
      }
    }
    else {
      // This product/level test recurs throughout both methods and selects the alternate icon set,
      // where brightF picks the blue or white variant and the icon no longer shows the on/off
      // state of the flag.
      if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
        if (glo.brightF) {
          gcont = new GUIContent(mdtSettingsIcon_b,glo.toolTipName[0]);            
        }
        else {
          gcont = new GUIContent(mdtSettingsIcon_w,glo.toolTipName[0]);
        }
      }
      else if (glo.toolF) {
        gcont = new GUIContent(settingsIcon_on,glo.toolTipName[0]);
      }
      else {
        gcont = new GUIContent(settingsIcon,glo.toolTipName[0]);
      }
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
        // Turning toolF on clears visF (and the anatomy button below does the reverse), so at most
        // one of the two panels is on after a click; turning either off leaves the other
        // unchanged.
        glo.toolF = ! glo.toolF;
        if (glo.sounds){
          if (glo.toolF)
            mark.snd2.GetComponent<AudioSource>().Play();
          else 
            mark.snd3.GetComponent<AudioSource>().Play();
        }
        if (glo.toolF) {
          glo.visF = false;
        }
        // resetRectF is raised on every click of this button, whether the panel opened or closed.
        glo.resetRectF = true;
      }
    }

    // The next button abuts the previous one, one bsL further right.
    buttonV.x += glo.bsL;
    if (glo.blockGUIF) {
      gcont = new GUIContent(anatomyIcon_g);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
      }
    }
    else {
      if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
        if (glo.brightF) {
          gcont = new GUIContent(mdtAnatIcon_b,glo.toolTipName[1]);
        }
        else {
          gcont = new GUIContent(mdtAnatIcon_w,glo.toolTipName[1]);
        }
      }
      else if (glo.visF)
        gcont = new GUIContent(anatomyIcon_on,glo.toolTipName[1]);
      else
        gcont = new GUIContent(anatomyIcon,glo.toolTipName[1]);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
        // Mirror of the settings toggle above: switching visF on forces toolF off.
        glo.visF = ! glo.visF;
        if (glo.sounds){
          if (glo.visF)
            mark.snd2.GetComponent<AudioSource>().Play();
          else 
            mark.snd3.GetComponent<AudioSource>().Play();
        }
        if (glo.visF) {
          glo.toolF = false;
        }
        glo.resetRectF = true;
      }

    }
    // In the alternate set the gear skips two slots, leaving a one-button gap; e.g. x moves from
    // 2*sp+bsL to 2*sp+3*bsL.
    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
      buttonV.x += 2*glo.bsL;
    }
    else {
      buttonV.x += glo.bsL;      
    }
    // The gear is also greyed and inert when guiEP is false, not only when the GUI is blocked.
    if (glo.blockGUIF || ! glo.guiEP) {
      gcont = new GUIContent(gearIcon_g);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
      }      
    }
    else {
      if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
        if (glo.brightF) {
          gcont = new GUIContent(mdtParamIcon_b,glo.toolTipName[157]);
        }
        else {
          gcont = new GUIContent(mdtParamIcon_w,glo.toolTipName[157]);
        }
      }
      else if (glo.guiEPp) {
        if (glo.tutoParamF) {
          gcont = new GUIContent(gearIcon_on,glo.toolTipName[157]);
        }
        else {
          gcont = new GUIContent(gearIcon,glo.toolTipName[157]);
        }
      }
      else {
        if (glo.tutoParamF) {
          gcont = new GUIContent(gearIcon_on,glo.toolTipName[2]);
        }
        else {
          gcont = new GUIContent(gearIcon,glo.toolTipName[2]);
        }
      }
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
        glo.tutoParamF = ! glo.tutoParamF;
        if (glo.sounds){
          if (glo.tutoParamF)
            mark.snd2.GetComponent<AudioSource>().Play();
          else 
            mark.snd3.GetComponent<AudioSource>().Play();
        }
        // refresh tuto parameter settings
        if(glo.setCamF) {
            // The layout refresh runs only while setCamF is on (toggled by the column button in
            // toolMenu); tutoParamF flips either way.
            tutoA.layout(true,true);
        }
      }
    }
    // Only the alternate set gets the defibrillator and ECG buttons, each one more bsL to the
    // right.
    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
      buttonV.x += glo.bsL;
      if (glo.blockGUIF) {
          gcont = new GUIContent(mdtDefibIcon_g,glo.toolTipName[58]);
          if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton")){
          }      
        }
        else {
          if (glo.brightF)
            gcont = new GUIContent(mdtDefibIcon_b,glo.toolTipName[58]);              
          else
            gcont = new GUIContent(mdtDefibIcon_w,glo.toolTipName[58]);        
          if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton")){
            // While pauseS is set, a click on the defibrillator does nothing at all, not even a
            // sound.
            if (! glo.pauseS) {
              glo.defibF = ! glo.defibF;
              if (glo.sounds){
                if (glo.defibF)
                  mark.snd2.GetComponent<AudioSource>().Play();
                else 
                  mark.snd3.GetComponent<AudioSource>().Play();
              }            
              tutoA.defibAction();
            }
          }
          // The defibrillator panel is redrawn every frame while defibF is on and not paused,
          // anchored one bs left of the defibrillator button; buttonV.x has not yet advanced here.
          if(glo.defibF && ! glo.pauseS) {
            Vector2 v = new Vector2(buttonV.x - glo.bs,buttonV.y);
            tutoGP.defibGUI(v);
          }          
        }           
      buttonV.x += glo.bsL;
      if (glo.blockGUIF) {
                gcont = new GUIContent(mdt12Icon_g,glo.toolTipName[47]);
                if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton")){
                }                      
      }
      else {
        if (glo.brightF)
          gcont = new GUIContent(mdt12Icon_b,glo.toolTipName[47]);              
        else
          gcont = new GUIContent(mdt12Icon_w,glo.toolTipName[47]);        
        if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton")){   
          // The same button serves two purposes: with productTag 18 or level 71 it toggles
          // tuto15CSPF and calls action15CSP, otherwise it toggles the 12-lead flag; the icon is
          // identical in both cases.
          if (glo.productTag == 18 || glo.tutoLevelId == 71) {
                  glo.tuto15CSPF = ! glo.tuto15CSPF;
                  if (glo.sounds){
                    if (glo.tuto15CSPF)
                      mark.snd2.GetComponent<AudioSource>().Play();
                    else 
                      mark.snd3.GetComponent<AudioSource>().Play();
                  }               
              tutoA.action15CSP();
          }
          else {
              glo.tuto12ECGF = ! glo.tuto12ECGF;
              if (glo.sounds){
                if (glo.tuto12ECGF)
                  mark.snd2.GetComponent<AudioSource>().Play();
                else 
                  mark.snd3.GetComponent<AudioSource>().Play();
              }               
              // 12 lead ECG
              tutoA.actionTuto12ECG();
          }
        }
      }                
    }
    // The pacemaker button exists only for productTag 17 or level 60, so with 18 or 71 the row
    // ends after the ECG button.
    if (glo.productTag == 17 || glo.tutoLevelId == 60) {
      buttonV.x += glo.bsL;

      if (glo.blockGUIF) {
        gcont = new GUIContent(mdtPacemakerIcon_grey,glo.toolTipName[37]);
        // The click result is discarded, so the grey pacemaker button is inert.
        GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton");
      }
      else {
        if (glo.brightF)
          gcont = new GUIContent(mdtPacemakerIcon_blue,glo.toolTipName[37]);        
        else
          gcont = new GUIContent(mdtPacemakerIcon_white,glo.toolTipName[37]);        
        if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),gcont,  "rsqButton")){
          
          glo.paPESepg = ! glo.paPESepg;
          if (glo.sounds){
            if (glo.paPESepg)
              mark.snd2.GetComponent<AudioSource>().Play();
            else 
              mark.snd3.GetComponent<AudioSource>().Play();
          }
          // Switching temporary pacing on first shuts down other pacing: the paEF path clears
          // paF[5] and calls actionPacingE(5), and the paIF path clears pmF and hides the
          // pacemaker.
          if (glo.paPESepg) {
            if (glo.paEF) {
              glo.paEF = false; glo.paF[5] = false; pac.actionPacingE(5);
            }
            if (glo.paIF) {
              glo.paIF = false;
              glo.pmF = false;glo.hidePacemaker = true;             
            }
            // epgSingleF takes precedence over epgDualF; if neither is set, no temporary pacing is
            // set up although paPESepg is now on.
            if (glo.epgSingleF)
              pac.setupTemporarySinglePacing();
            else if (glo.epgDualF)
              pac.setupTemporaryDualPacing();
          }
          else {
            // Turning off closes both single and dual temporary pacing regardless of which was
            // opened, then hides the iliac, jugular and subclavian sites.
            pac.closeTemporarySinglePacing();
            pac.closeTemporaryDualPacing();
            glo.hideIliac = true;glo.hideJugular = true; glo.hideSubclavian = true;
          }
          // The camera is switched to the AP view on every click, in both directions.
          camCtrl.setAPview(true);
        }
      }
    }
    
  }




  public void toolMenu() { 
    string s;
    // Bounds and step for the background brightness stepper, assigned below only in the
    // non-alternate branch.
    float ma, mi, sh;

    Vector2 buttonV;
    // On devices whose model string contains "iPhone" the column is shifted one bsL right; its
    // first button sits one slot above the options row, e.g. y = 1080-200-20 = 860.
    if (glo.devModel.Contains("iPhone")) {
      buttonV = new Vector2( 2*glo.sp+glo.bsL, glo.resY-2*glo.bsL-2*glo.sp);
    }
    else {
      buttonV = new Vector2( 2*glo.sp, glo.resY-2*glo.bsL-2*glo.sp);
    }
    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
      if (glo.sounds){
        if (glo.brightF)          
          gcont = new GUIContent(mdtSoundIcon_b,glo.toolTipName[3]);
        else
          gcont = new GUIContent(mdtSoundIcon_w,glo.toolTipName[3]);
      }
      else {
        gcont = new GUIContent(mdtSoundIcon_g,glo.toolTipName[3]);     
      }
    }
    else if (glo.sounds){    
      gcont = new GUIContent(soundIcon_on,glo.toolTipName[3]);
    }
    else {
      gcont = new GUIContent(soundIcon,glo.toolTipName[3]);
    }
    if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
        gcont, "rsqButton")){
      // Turning sound on plays snd2 after the flag is set; turning it off plays nothing.
      glo.sounds = ! glo.sounds;
      if (glo.sounds) { 
        mark.snd2.GetComponent<AudioSource>().Play();
      }
      else {
        // Disabling sound while voice is active resets the voice state: every start, started and
        // error flag is cleared and the CPD, text and action stop flags are raised.
        if (glo.voiceF) {
          // reset
          glo.voiceF = false;
          glo.voiceAtStart = false;      
          glo.voiceAtCPD = false;
          glo.voiceCPDStarted = false;
          glo.voiceCPDStart = false; glo.voiceCPDStop = true;
          glo.voiceTextStop = true; glo.voiceTextError = false; 
                glo.voiceTextStarted = false;  glo.voiceTextStart = false;                              
          glo.voiceActStop = true; glo.voiceActError = false; 
                glo.voiceActStarted = false;   glo.voiceActStart = false;            
          glo.voiceNoAct = false;   
        }               
      }
    }
    // Background, brightness, timer, snapshot, camera and run-in-background buttons exist only
    // outside the alternate set.
    if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
      buttonV.y -= glo.bsL;

      gcont = new GUIContent(bgndIcon,glo.toolTipName[4]);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont , "rsqButton")){
        // brightF is flipped before actionBgnd runs, and snd2 plays in both directions.
        glo.brightF = ! glo.brightF;
        tutoA.actionBgnd();
        if (glo.sounds){
          mark.snd2.GetComponent<AudioSource>().Play();
        }
      }

      buttonV.y -= glo.bsL;
      mi = 0.0f;
      ma = 0.9f;
      sh = 0.1f;
      gcont = new GUIContent(brightIcon,glo.toolTipName[5]);
      // The brightness icon itself does not change the value; it only plays snd3 and reapplies the
      // background.
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){
        if (glo.sounds){
          mark.snd3.GetComponent<AudioSource>().Play();
        }
        tutoA.actionBgnd();
      }
      gcont = new GUIContent(minusIcon);
      // The minus button is bs-sized, placed right of the icon and vertically centred in the bsL
      // slot: y = buttonV.y + bsL/2 - bs/2.
      if (GUI.Button(new Rect(buttonV.x+glo.bsL, 
          buttonV.y+glo.bsL/2.0f-0.5f*glo.bs, glo.bs, glo.bs),gcont, "rsqButton")) {
        if (glo.sounds){
          mark.snd2.GetComponent<AudioSource>().Play();
        }
        // V of the background HSV colour steps by 0.1 and is clamped to [0, 0.9]; e.g. 0.05 - 0.1
        // = -0.05 becomes 0, and 0.85 + 0.1 = 0.95 becomes 0.9, before the camera colour is
        // recomputed.
        glo.bgndHSV.z -=  sh;
        if(glo.bgndHSV.z < mi) glo.bgndHSV.z = mi;
          cam.GetComponent<Camera>().backgroundColor = col.HSVtoRGB(glo.bgndHSV.x,glo.bgndHSV.y,glo.bgndHSV.z);
      }
      // Rounds for display to one decimal, hiding float drift from repeated steps; e.g. 0.3000001
      // becomes RoundToInt(3.000001)/10 = 0.3.
      s =  (Mathf.RoundToInt(10f*glo.bgndHSV.z)/10.0f).ToString();
      gstyle = "largeycLabel";
      // Minus at bsL, label at bsL+bs spanning 1.5*bs, plus at bsL+2.5*bs, so the three controls
      // sit side by side without overlap.
      GUI.Label(new Rect(buttonV.x+glo.bsL+glo.bs, 
          buttonV.y+glo.bsL/2.0f-0.5f*glo.bs, glo.bs*1.5f, glo.bs), s, gstyle);  
      gcont = new GUIContent(plusIcon);
      if (GUI.Button(new Rect(buttonV.x+glo.bsL+2.5f*glo.bs, 
          buttonV.y+glo.bsL/2.0f-0.5f*glo.bs, glo.bs, glo.bs),gcont, "rsqButton")) {
        if (glo.sounds){
          mark.snd2.GetComponent<AudioSource>().Play();
        }
        glo.bgndHSV.z +=  sh;
        if(glo.bgndHSV.z > ma) glo.bgndHSV.z = ma;
            cam.GetComponent<Camera>().backgroundColor = col.HSVtoRGB(glo.bgndHSV.x,glo.bgndHSV.y,glo.bgndHSV.z);
      }  
      // productTag 10, 11 and 16 get no timer button; y only moves inside the test, so no gap is
      // left.
      if (glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16) {
        buttonV.y -= glo.bsL;
        if (glo.timeReportF)
          gcont = new GUIContent(timeIcon_on,glo.toolTipName[6]);
        else 
          gcont = new GUIContent(timeIcon,glo.toolTipName[6]);
        if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
            gcont, "rsqButton")){
          glo.timeReportF = ! glo.timeReportF;
          if (glo.sounds){
            if (glo.timeReportF)
              mark.snd2.GetComponent<AudioSource>().Play();
            else 
              mark.snd3.GetComponent<AudioSource>().Play();
          }
        }
      }
    }

    buttonV.y -= glo.bsL;
    // The index toggle appears in every variant; in the alternate set its off state uses the grey
    // icon.
    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
      if (glo.indexF) {
        if (glo.brightF) {
          gcont = new GUIContent(mdtIndexIcon_b,glo.toolTipName[7]);
        }
        else {
          gcont = new GUIContent(mdtIndexIcon_w,glo.toolTipName[7]);
        }
      }
      else {
        gcont = new GUIContent(mdtIndexIcon_g,glo.toolTipName[7]); 
      }
    }
    else if (glo.indexF)
      gcont = new GUIContent(indexIcon,glo.toolTipName[7]);
    else 
      gcont = new GUIContent(indexIcon_off,glo.toolTipName[7]);
    if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
        gcont, "rsqButton")){     
      glo.indexF = ! glo.indexF;
      if (glo.sounds){
        if (glo.indexF)
          mark.snd2.GetComponent<AudioSource>().Play();
        else 
          mark.snd3.GetComponent<AudioSource>().Play();
      }  
      // Switching the index off hides its curve page immediately rather than waiting for another
      // update.
      if(!glo.indexF) {
        markI.hideIndexCurvePageNow();
      }
    }   
  
    if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
      buttonV.y -= glo.bsL;
      if (glo.snapshotInfoF)
        gcont = new GUIContent(cameraIcon_on,glo.toolTipName[8]);
      else 
        gcont = new GUIContent(cameraIcon,glo.toolTipName[8]);
      if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
          gcont, "rsqButton")){     
        glo.snapshotInfoF = ! glo.snapshotInfoF;
        if (glo.sounds){
          if (glo.snapshotInfoF)
            mark.snd2.GetComponent<AudioSource>().Play();
          else 
            mark.snd3.GetComponent<AudioSource>().Play();
        }  
        // Switching snapshot info off also clears blockGUIF, which re-enables the greyed buttons
        // in options().
        if(!glo.snapshotInfoF) {
          glo.blockGUIF = false;
        }
      }   
      // This test also covers the set-camera button below, so productTag 10, 11 and 16 lose both
      // camera buttons.
      if (glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16) {
        buttonV.y -= glo.bsL;
        if (glo.autoCamF)
          gcont = new GUIContent(autoCamIcon_on,glo.toolTipName[9]);
        else if (glo.rotateCamF)
          gcont = new GUIContent(autoCamContIcon_on,glo.toolTipName[9]);
        else 
          gcont = new GUIContent(autoCamIcon,glo.toolTipName[9]);
        if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
            gcont, "rsqButton")){     
          if (glo.sounds){
            mark.snd2.GetComponent<AudioSource>().Play();
          }
          // For productTag 1 the button cycles three states, auto to rotate to off to auto, and
          // never leaves both flags set; other products only flip autoCamF and leave rotateCamF
          // untouched.
          if (glo.productTag == 1){
            if (glo.autoCamF) { // set to rotate
              glo.autoCamF = false;
              glo.rotateCamF = true;
            }
            else if (glo.rotateCamF) { // switch off
              glo.autoCamF = false;
              glo.rotateCamF = false;
            }
            else {// auto on
              glo.autoCamF = true;
              glo.rotateCamF = false;
            }
          }
          else {  
            glo.autoCamF = ! glo.autoCamF; 
          }
        }   
      buttonV.y -= glo.bsL;
              if (glo.setCamF)
                gcont = new GUIContent(setCamIcon_on,glo.toolTipName[170]);
              else 
                gcont = new GUIContent(setCamIcon,glo.toolTipName[170]);
              if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
                  gcont, "rsqButton")){     
                if (glo.sounds){
                  if (glo.setCamF)
                    mark.snd2.GetComponent<AudioSource>().Play();
                  else 
                    mark.snd3.GetComponent<AudioSource>().Play();
                } 
                // setCamF also gates the parameter layout refresh in options().
                glo.setCamF = ! glo.setCamF; 
              } 
      }
    }


    buttonV.y -= glo.bsL;
    // The tooltip button shows a text label from guiName[488] in every variant; its on/off state
    // is shown only through the style.
    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
      if (glo.toolTipF) {
        if (glo.brightF) {
          gcont = new GUIContent(glo.guiName[488],glo.toolTipName[10]);             
          gstyle = "mdt1Button";
        }
        else {
         gcont = new GUIContent(glo.guiName[488],glo.toolTipName[10]);             
         gstyle = "mdt0Button"; 
        }
      }
      else {
        gcont = new GUIContent(glo.guiName[488],glo.toolTipName[10]);             
        gstyle = "mdt4Button";
      }
    }
    else if (glo.toolTipF) {
      gcont = new GUIContent(glo.guiName[488],glo.toolTipName[10]);     
      gstyle = "rsqyButton";
    }
    else {
      gcont = new GUIContent(glo.guiName[488],glo.toolTipName[10]);     
      gstyle ="rsqButton";
    }
    if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
        gcont, gstyle)){
      glo.toolTipF = !  glo.toolTipF;
      if (glo.sounds){
        if (glo.toolTipF)
          mark.snd2.GetComponent<AudioSource>().Play();
        else 
          mark.snd3.GetComponent<AudioSource>().Play();
      }
    }    
    if (glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {     
      // Only productTag 1, 2, 12 and 4 get the run-in-background button.
      if (glo.productTag == 1 || glo.productTag == 2  || glo.productTag == 12 || glo.productTag == 4) {
        buttonV.y -= glo.bsL;
        if (glo.runInBgndF) {
          gcont = new GUIContent(runinbgndIcon_on,glo.toolTipName[151]); 
          gstyle = "rsqyButton";
        }     
        else {
          gcont = new GUIContent(runinbgndIcon,glo.toolTipName[151]); 
          gstyle = "rsqButton";
        } 
        if(GUI.Button(new Rect(buttonV.x, buttonV.y, glo.bsL, glo.bsL),
            gcont, gstyle)){      
          glo.runInBgndF = ! glo.runInBgndF;
                  // The flag is pushed straight into Application.runInBackground, which decides
                  // whether Unity keeps updating while the application is not focused.
                  Application.runInBackground = glo.runInBgndF;
          if (glo.sounds){
            if (glo.runInBgndF) 
              mark.snd2.GetComponent<AudioSource>().Play();            
            else 
              mark.snd3.GetComponent<AudioSource>().Play();
          } 
        }     
      }
    }
  }
}
