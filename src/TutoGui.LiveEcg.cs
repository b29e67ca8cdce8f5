/*
 * Draws one pass of Unity immediate-mode GUI controls around the single live ECG trace: next and
 * previous lead buttons, the lead name, three trace-location buttons, a caliper toggle with its
 * ms/bpm mode button, and an ECG-wave toggle. Every position is derived from
 * glo.gSBase[glo.ecgSet], the button sizes glo.bs/glo.bsL and glo.resY, with y flipped so the
 * trace base is measured from the bottom of the screen. A control acts only on the pass where
 * GUI.Button returns true; it then changes shared flags in glo, plays mark.snd2 or mark.snd3 when
 * glo.sounds is set, and calls tutoA actions. The blocking flags, glo.productTag and
 * glo.tutoLevelId decide whether a control is live, greyed with an empty handler, or only raises
 * glo.purchaseNoticeF.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {

    public void liveECGgui()
    {
        // bPos is reused for each control, so each block recomputes it just before drawing. With
        // gSBase[ecgSet]=(200,300), bs=40 and resY=800, the next button lands at (120,420), the
        // label at (80,460), the previous button at (120,500) and the three location buttons at
        // y=540, x=80/120/160.
        Vector2 bPos;
        //set previous/ next ecg
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs * 2, glo.resY - glo.gSBase[glo.ecgSet].y - glo.bs * 2);

        // While the GUI is blocked or the trace is paused, the next button is drawn with the grey
        // icon and its click is ignored, so the lead cannot change.
        if (glo.blockGUIF || glo.pauseS)
        {
            gcont = new GUIContent(nextUIcon_g, glo.toolTipName[65]);
            if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
            {
            }
        }
        else
            if (glo.productTag == 3 || glo.productTag == 15)
            {
                // For productTag 3 or 15 the button also looks grey, but a click raises
                // purchaseNoticeF and plays the sound without touching ecgSet.
                gcont = new GUIContent(nextUIcon_g, glo.toolTipName[65]);
                if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                        mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                gcont = new GUIContent(nextUIcon, glo.toolTipName[65]);
                if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
                {
                    if (glo.sounds)
                        mark.snd2.GetComponent<AudioSource>().Play();
                    // ecgSet is incremented first, and cla.clampECGset runs before
                    // actionSelectSingleECG, so whatever bounds it applies affect the index the
                    // action and the rest of this pass read.
                    glo.ecgSet++;
                    cla.clampECGset();
                    tutoA.actionSelectSingleECG();
                    if (glo.pauseS)
                    {
                        glo.pauseS = false;
                        glo.ecgPaperF = true;
                        glo.hideScrollLines = true;

                        if (glo.caliperF)
                        { //hide measurements temporarily
                            glo.caliperF = false;
                            tutoA.actionCaliper(true);
                        }
                    }
                }
            }

        // The label style depends on the same four-way test of productTag 17/18 or tutoLevelId
        // 60/71 that later gates the right-location button, the caliper icons and the mode-button
        // layout; brightF then chooses between the two variants.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag==18 || glo.tutoLevelId == 71)
        {
            if (glo.brightF)
                gstyle = "mdt0Label";
            else
                gstyle = "mdt1Label";
        }
        else
            gstyle = "largewcLabel";

        
        //change name lead shown
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs * 3, glo.resY - glo.gSBase[glo.ecgSet].y - glo.bs);
        // A click on the next button earlier in this pass has already changed ecgSet, so the label
        // and every position below use the new lead at once.
        string lead = glo.signalName[glo.ecgSet];
        GUI.Label(new Rect(bPos.x, bPos.y, glo.bs * 3, glo.bs), lead, gstyle);


        //set previous/ next ecg
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs * 2, glo.resY - glo.gSBase[glo.ecgSet].y);

        // The previous button mirrors the next button one bs lower, with the same disabled and
        // purchase-notice cases.
        if (glo.blockGUIF || glo.pauseS)
        {
            gcont = new GUIContent(prevDIcon_g, glo.toolTipName[65]);
            if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
            {
            }
        }
        else
            if (glo.productTag == 3 || glo.productTag == 15)
            {
                gcont = new GUIContent(prevDIcon_g, glo.toolTipName[65]);
                if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                        mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                gcont = new GUIContent(prevDIcon, glo.toolTipName[65]);
                if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
                {
                    if (glo.sounds)
                        mark.snd2.GetComponent<AudioSource>().Play();
                    // Decrementing can take ecgSet below its first valid value, so clampECGset
                    // must run before the index is used again.
                    glo.ecgSet--;
                    cla.clampECGset();
                    tutoA.actionSelectSingleECG();
                    if (glo.pauseS)
                    {
                        glo.pauseS = false;
                        glo.ecgPaperF = true;
                        glo.hideScrollLines = true;

                        if (glo.caliperF)
                        { //hide measurements temporarily
                            glo.caliperF = false;
                            tutoA.actionCaliper(true);
                        }
                    }
                }
            }

        //set ecg location
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs * 3, glo.resY - glo.gSBase[glo.ecgSet].y + glo.bs);
        // The location button for the current singleECGloc shows the _y icon and the others show
        // _w, so the active choice stands out.
        if (glo.singleECGloc == 0)
            gcont = new GUIContent(ecgLeftIcon_y, glo.toolTipName[167]);
        else
            gcont = new GUIContent(ecgLeftIcon_w, glo.toolTipName[167]);
        // Clicking the already-selected location does nothing: no sound, no resetGraph and no
        // unpausing.
        if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
            if (glo.singleECGloc != 0)
            {
                if (glo.sounds)
                    mark.snd2.GetComponent<AudioSource>().Play();
                glo.singleECGloc = 0;
                // resetGraph is raised on every location change so the graph is rebuilt for the
                // new placement.
                glo.resetGraph = true;

                // Unlike the lead buttons, these location buttons stay live while paused, so
                // picking a new location resumes the trace: paper and scroll-line flags are set,
                // and an active caliper is switched off and actionCaliper(true) is called.
                if (glo.pauseS)
                {
                    glo.pauseS = false;
                    glo.ecgPaperF = true;
                    glo.hideScrollLines = true;

                    if (glo.caliperF)
                    { //hide measurements temporarily
                        glo.caliperF = false;
                        tutoA.actionCaliper(true);
                    }
                }
            }

        // Centre location: value 1, one bs to the right of the left button, same select-once
        // logic.
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs * 2, glo.resY - glo.gSBase[glo.ecgSet].y + glo.bs);
        if (glo.singleECGloc == 1)
            gcont = new GUIContent(ecgCntIcon_y, glo.toolTipName[168]);
        else
            gcont = new GUIContent(ecgCntIcon_w, glo.toolTipName[168]);
        if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
            if (glo.singleECGloc != 1)
            {
                if (glo.sounds)
                    mark.snd2.GetComponent<AudioSource>().Play();
                glo.singleECGloc = 1;
                glo.resetGraph = true;

                if (glo.pauseS)
                {
                    glo.pauseS = false;
                    glo.ecgPaperF = true;
                    glo.hideScrollLines = true;

                    if (glo.caliperF)
                    { //hide measurements temporarily
                        glo.caliperF = false;
                        tutoA.actionCaliper(true);
                    }
                }
            }

        bPos = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs, glo.resY - glo.gSBase[glo.ecgSet].y + glo.bs);
        // The right location (value 2) can only be chosen under the productTag 17/18 or
        // tutoLevelId 60/71 test.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag==18 || glo.tutoLevelId == 71)
        {
            if (glo.singleECGloc == 2)
                gcont = new GUIContent(ecgRightIcon_y, glo.toolTipName[169]);
            else
                gcont = new GUIContent(ecgRightIcon_w, glo.toolTipName[169]);

            if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton"))
                if (glo.singleECGloc != 2)
                {
                    if (glo.sounds)
                        mark.snd2.GetComponent<AudioSource>().Play();
                    glo.singleECGloc = 2;
                    glo.resetGraph = true;

                    if (glo.pauseS)
                    {
                        glo.pauseS = false;
                        glo.ecgPaperF = true;
                        glo.hideScrollLines = true;

                        if (glo.caliperF)
                        { //hide measurements temporarily
                            glo.caliperF = false;
                            tutoA.actionCaliper(true);
                        }
                    }
                }
        }
        else
        {
            // In every other case the button is drawn grey and its return value is discarded, so a
            // click has no effect.
            gcont = new GUIContent(ecgRightIcon_g, glo.toolTipName[169]);
            GUI.Button(new Rect(bPos.x, bPos.y, glo.bs, glo.bs), gcont, "rsqButton");
        }
        
        //set caliper
        bPos = new Vector2(glo.gSBase[glo.ecgSet].x + glo.gSize.x, glo.resY - glo.gSBase[glo.ecgSet].y - glo.bsL - glo.sp);
        // The caliper button sits right of the trace at x = gSBase.x + gSize.x, raised by bsL + sp
        // above the trace base. It only works while the trace is paused; unpaused, it is drawn
        // with the grey mdt icon and an empty handler.
        if (glo.pauseS == false)
        {
            gcont = new GUIContent(mdtCaliperIcon_g, glo.toolTipName[63]);
            if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
            {
            }
        }
        else
            if (glo.blockGUIF || glo.pauseS == false || glo.tuto12ECGF || glo.tuto13EGMF || glo.ecgWindowMPPF || glo.ecgWindowF || glo.ecgTestShowF)
            {
                // Even when paused, the caliper stays grey and inert while the GUI is blocked or
                // while the tuto12ECG, tuto13EGM, ecgWindowMPP, ecgWindow or ecgTestShow flags are
                // set.
                gcont = new GUIContent(caliperIcon_g, glo.toolTipName[63]);
                if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
                {
                }
            }
            else
                if (glo.productTag == 3 || glo.productTag == 15)
                {
                    gcont = new GUIContent(caliperIcon_g, glo.toolTipName[63]);
                    if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
                    {
                        glo.purchaseNoticeF = true;
                        if (glo.sounds)
                            mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    // Under the four-way test the icon follows brightF; otherwise it shows whether
                    // the caliper is on.
                    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag==18 || glo.tutoLevelId == 71)
                    {
                        if (glo.brightF)
                            gcont = new GUIContent(mdtCaliperIcon_b, glo.toolTipName[63]);
                        else
                            gcont = new GUIContent(mdtCaliperIcon_w, glo.toolTipName[63]);
                    }
                    else
                        if (glo.caliperF)
                            gcont = new GUIContent(caliperIcon_on, glo.toolTipName[63]);
                        else
                            gcont = new GUIContent(caliperIcon, glo.toolTipName[63]);

                    if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
                    {
                        // The flag is toggled before the sound is chosen, so snd2 plays when the
                        // caliper turns on and snd3 when it turns off. actionCaliper(true) then
                        // runs with the new state.
                        glo.caliperF = !glo.caliperF;
                        if (glo.sounds)
                            if (glo.caliperF)
                                mark.snd2.GetComponent<AudioSource>().Play();
                            else
                                mark.snd3.GetComponent<AudioSource>().Play();

                        tutoA.actionCaliper(true);

                        // Under productTag 17 or tutoLevelId 60, using the caliper on tutorial
                        // page 13 or 14 sets tutoTextActF[page*3+1], index 40 or 43.
                        if (glo.productTag == 17 || glo.tutoLevelId == 60)
                        {
                            if (glo.tutoPageId == 13)
                                glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                            else
                                if (glo.tutoPageId == 14)
                                    glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }

                    // The ms/bpm mode button exists only while the caliper is on. Its label shows
                    // the current mode ("bpm" when caliperModeF is true), and a click flips the
                    // mode.
                    if (glo.caliperF)
                    {
                        if (glo.caliperModeF)
                            gcont = new GUIContent("bpm", glo.toolTipName[66]);
                        else
                            gcont = new GUIContent("ms", glo.toolTipName[66]);

                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag==18 || glo.tutoLevelId == 71)
                        {
                            if (glo.brightF)
                                gstyle = "mdt1Button";
                            else
                                gstyle = "mdt0Button";

                            // This button is 2*bs wide and starts at bsL/2 - bs from the caliper's
                            // left edge, so both share a centre line, and it sits directly below.
                            // With bsL=60 and bs=40 it spans x offsets -10 to 70 around a centre
                            // of 30.
                            if (GUI.Button(new Rect(bPos.x + glo.bsL / 2f - glo.bs, bPos.y + glo.bsL, glo.bs * 2, glo.bs * 2), gcont, gstyle))
                            {
                                glo.caliperModeF = !glo.caliperModeF;
                                if (glo.sounds)
                                    if (glo.caliperModeF)
                                        mark.snd2.GetComponent<AudioSource>().Play();
                                    else
                                        mark.snd3.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            gstyle = "rsqyButton";
                            // In other layouts the mode button sits directly to the right of the
                            // caliper button, top-aligned with it.
                            if (GUI.Button(new Rect(bPos.x + glo.bsL, bPos.y, glo.bs * 2, glo.bs * 2), gcont, gstyle))
                            {
                                glo.caliperModeF = !glo.caliperModeF;
                                if (glo.sounds)
                                    if (glo.caliperModeF)
                                        mark.snd2.GetComponent<AudioSource>().Play();
                                    else
                                        mark.snd3.GetComponent<AudioSource>().Play();
                            }
                        }
                    }
                }

        //ecg wave
        if (glo.productTag != 11 && glo.productTag!=16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag!=18 && glo.tutoLevelId != 71)
        {
            // The wave button shares the caliper's column at the trace base, so the caliper sits
            // bsL + sp above it.
            bPos = new Vector2(glo.gSBase[glo.ecgSet].x + glo.gSize.x, glo.resY - glo.gSBase[glo.ecgSet].y);
            if (glo.blockGUIF)
            {
                // While blocked, the grey wave icon is drawn without a tooltip and the click is
                // discarded.
                gcont = new GUIContent(ecgWaveIcon_g);
                GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton");
            }
            else
                if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
                {
                    // productTag 10 joins 3 and 15 here, so for these tags a click only raises
                    // purchaseNoticeF.
                    gcont = new GUIContent(ecgWaveIcon_g, glo.toolTipName[67]);
                    if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
                    {
                        glo.purchaseNoticeF = true;
                        if (glo.sounds)
                            mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    if (glo.ecgWavesShowF)
                        gcont = new GUIContent(ecgWaveIcon_on, glo.toolTipName[67]);
                    else
                        gcont = new GUIContent(ecgWaveIcon, glo.toolTipName[67]);

                    if (GUI.Button(new Rect(bPos.x, bPos.y, glo.bsL, glo.bsL), gcont, "rsqButton"))
                    {
                        // ecgWavesShowF is toggled before the sound choice and before
                        // actionECGwaves, so both see the new state.
                        glo.ecgWavesShowF = !glo.ecgWavesShowF;
                        if (glo.sounds)
                        {
                            if (glo.ecgWavesShowF)
                                mark.snd2.GetComponent<AudioSource>().Play();
                            else
                                mark.snd3.GetComponent<AudioSource>().Play();
                        }
                        tutoA.actionECGwaves();
                    }
                }
        }
    }
}
