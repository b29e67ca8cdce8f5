/*
 * Draws and runs one draggable immediate-mode GUI window that works as a single-channel pacing
 * control panel, with a power button, a lock, a RAP enable toggle with a press-and-hold RAP
 * delivery button, and three knob-style +/- controls for rate, output and sense. Every widget
 * reads and writes shared fields on glo, and changes reach the pacing model for channel index c
 * through calls such as setPaSingleRate, setAsync, setSync, stopSingleRAP, resetSingleSettings and
 * pac.actionPace. The method runs once per GUI event, so timed behaviour (the RAP delay,
 * hold-to-power-off, knob auto-repeat) is built by storing a start time and comparing it with
 * Time.time on later calls. Some actions also set tutoTextActF at index tutoPageId * 3 plus 0, 1
 * or 2 to mark tutorial steps. At the end the window position is clamped to the screen and
 * mirrored into a bottom-left-origin rect.
 */
using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour
{

//========================================================================================================================
// PACE CONTROL
//========================================================================================================================
   public void PESepgSingleWF(int id)
    {
        // va is reset at the start of each section and serves as its anchor; every rect below is
        // an offset from it in multiples of glo.bs, with glo.sp as a small spacing.
        Vector2 va;
        string szM = "", szHigh = "";
        float sKnob, vKnob, sV, vV;
        // c is the one channel index (6) passed to every pacing call and used to index paRate,
        // paVV and paSV throughout the method.
        int c = 6; // cath

        // The full-window background box is drawn first, so every later widget is layered over it.
        gstyle = "epg53401Box";
        GUI.Box(new Rect(0, 0, glo.paPESepgRect.width, glo.paPESepgRect.height), "", gstyle);
        va = new Vector2(2.34f * glo.bs, 4.44f * glo.bs);
        // The panel behind the knobs switches style with the power flag paFFepg.
        if (glo.paFFepg) gstyle = "epgGrey2Box";
        else gstyle = "epgGrey0Box";
        GUI.Box(new Rect(va.x, va.y, 2.75f * glo.bs, 9.4f * glo.bs), "", gstyle);
        GUI.Box(new Rect(va.x, va.y - 0.5f * glo.bs, 2.75f * glo.bs, 0.5f * glo.bs), "", "epgGreyBox");
        GUI.Label(new Rect(va.x, va.y - 0.5f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), "PACE", "epgwLabel");
        GUI.Label(new Rect(va.x + 1.26f * glo.bs, va.y - 0.5f * glo.bs, 1.6f * glo.bs, 0.5f * glo.bs), "SENSE", "epgwLabel");

        // The return values of these Buttons are ignored, so they act only as indicator lamps; the
        // PACE dot lights when either the atrial or ventricular paced-spike flag is set.
        if(glo.paSpikeApF || glo.paSpikeVpF) gcont = new GUIContent(dotIcon_gr);
        else gcont = new GUIContent(dotIcon_g);
        GUI.Button(new Rect(va.x + glo.sp, va.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, "rlcButton");
        // The SENSE dot lights blue when either sensed-spike flag is set.
        if(glo.paSpikeAsF || glo.paSpikeVsF) gcont = new GUIContent(dotIcon_bl);
        else gcont = new GUIContent(dotIcon_g);
        GUI.Button(new Rect(va.x + 2 * glo.bs - glo.sp, va.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, "rlcButton");
        
        // The RAP buttons are anchored to the horizontal centre of the window.
        va = new Vector2(glo.paPESepgRect.width / 2f, 2.65f * glo.bs);
        
        // The orange halo is drawn before the delivery button so it sits underneath it.
        if (glo.paRAPdHiF) // RAP progess indicator
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x - 1.35f * glo.bs - glo.sp, va.y - 0.1f * glo.bs, 1.6f * glo.bs, 1.6f * glo.bs), gcont, gstyle);
        }

        
        // RAP PRED Button
        if (Application.platform == RuntimePlatform.Android || Application.platform ==  RuntimePlatform.IPhonePlayer)
        {
            // A RAP delivery in progress is stopped when the hold ends: on Android or iPhone when
            // the single touch reaches Ended, elsewhere on any MouseUp event. This check comes
            // before the RepeatButton so that releasing stops delivery at once instead of waiting
            // for paRAPdDUR.
            if (glo.paRAPpredF && Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Setting paRAPstopF with a timestamp starts a cooldown; the RepeatButton
                    // below refuses to act until paRAPstopDUR has passed.
                    stopSingleRAP(c);
                    glo.paRAPstopF = true;
                    glo.paRAPstopST = Time.time;
                }
            }
        } 
        else if (glo.paRAPpredF && Event.current.type == EventType.MouseUp)
        {
            // Same stop and cooldown as the touch branch, for mouse input.
            stopSingleRAP(c);
            glo.paRAPstopF = true;
            glo.paRAPstopST = Time.time;
        }
        // The delivery icon shows whether a hold is currently in progress.
        if (glo.paRAPpredF) gcont = new GUIContent(rapdIcon_on);
        else gcont = new GUIContent(rapdIcon);
        gstyle = "rlcButton";
        // RepeatButton returns true on each GUI event while it is held; delivery proceeds only
        // with power on, RAP enabled and no cooldown. The first held event records paRAPdST once,
        // delivery starts once after paRAPdSTDUR, and it stops after paRAPdDUR from that same
        // start. Example: a press at Time.time 10 with paRAPdSTDUR 2 and paRAPdDUR 6 starts
        // delivery on the first held event after 12 and stops it on the first held event after 16.
        if (GUI.RepeatButton(new Rect(va.x - 1.2f * glo.bs - glo.sp, va.y, 1.4f * glo.bs, 1.4f * glo.bs), gcont, gstyle) && glo.paFFepg && glo.paRAPeF && !glo.paRAPstopF)
        {
            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            if (!glo.paRAPpredF) glo.paRAPpredF = true;
            if (glo.paRAPpredF && !glo.paRAPstartOnceF)
            {
                // paRAPstartOnceF keeps later held events from moving the start time forward.
                glo.paRAPdST = Time.time;
                glo.paRAPstartOnceF = true;
            }
            // paRAPdelOnceF makes the switch to asynchronous pacing at paRateRAP happen only once
            // per hold, not on every held event.
            if (glo.paRAPpredF && glo.paRAPstartOnceF && !glo.paRAPdelOnceF && Time.time > (glo.paRAPdST + glo.paRAPdSTDUR))
            {
                glo.paRAPdF = true;
                setAsync(c);
                setPaSingleRate(c, glo.paRateRAP);
                glo.paRAPdelOnceF = true; // for tuto
                // On tutorial page 34 this marks flag 34 * 3 + 2 = 104.
                if (glo.tutoPageId == 34) glo.tutoTextActF[glo.tutoPageId * 3 + 2] = true;
            }
            // Both durations are measured from paRAPdST, so paRAPdDUR includes the paRAPdSTDUR
            // delay rather than following it.
            if (glo.paRAPpredF && glo.paRAPdF && Time.time > (glo.paRAPdST + glo.paRAPdDUR))
            {
                stopSingleRAP(c);
                glo.paRAPstopF = true;
                glo.paRAPstopST = Time.time;
            }
        }
        // This runs on every event, held or not, so the cooldown always ends paRAPstopDUR after
        // the stop time.
        if (glo.paRAPstopF && Time.time > glo.paRAPstopST + glo.paRAPstopDUR)
        {
            glo.paRAPstopF = false;
        }

        
        // RAP 
        if (glo.paRAPHiF) // highlight
        {
            // Halo behind the RAP enable button, drawn first so the button covers its centre.
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x + 1.5f * glo.sp - 0.1f * glo.bs, va.y - 0.1f * glo.bs, 1.6f * glo.bs, 1.6f * glo.bs), gcont, gstyle);
        }
        // The enable icon reflects paRAPeF.
        if (glo.paRAPeF) gcont = new GUIContent(rapIcon_on);
        else gcont = new GUIContent(rapIcon);
        gstyle = "rlcButton";
        // The toggle only responds while powered. Enabling resets paRateRAP to 250 each time, so
        // an earlier knob setting is not kept; disabling stops any delivery and clears the
        // cooldown so the next enable is not blocked.
        if (GUI.Button(new Rect(va.x + 1.5f * glo.sp, va.y, 1.4f * glo.bs, 1.4f * glo.bs), gcont, gstyle) && glo.paFFepg)
        {
            glo.paRAPeF = !glo.paRAPeF;
            if (glo.sounds)
            {
                if (glo.paRAPeF) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
            if (glo.paRAPeF)
            {
                glo.paRateRAP = 250f;
                // Page 34 marks flag 102.
                if (glo.tutoPageId == 34) glo.tutoTextActF[glo.tutoPageId * 3] = true;
            }
            else
            {
                stopSingleRAP(c);
                glo.paRAPstopF = false;
            }
        }

        // Rate, output, sense and the battery/lock indicators are drawn only while powered; when
        // off, only the RAP, power and lock buttons remain.
        if (glo.paFFepg)
        {
            
            // RATE
            
            va = new Vector2(2.34f * glo.bs, 5.85f * glo.bs);
            // paRateRot picks one of eight knob images in 45-degree steps; any value outside 0..7
            // falls back to the plain knobIcon. The output and sense knobs use the same mapping.
            switch (glo.paRateRot) // knob rotation
            {
                case 0:
                    gcont = new GUIContent(knobIcon_0);
                    break;
                case 1:
                    gcont = new GUIContent(knobIcon_45);
                    break;
                case 2:
                    gcont = new GUIContent(knobIcon_90);
                    break;
                case 3:
                    gcont = new GUIContent(knobIcon_135);
                    break;
                case 4:
                    gcont = new GUIContent(knobIcon_180);
                    break;
                case 5:
                    gcont = new GUIContent(knobIcon_m135);
                    break;
                case 6:
                    gcont = new GUIContent(knobIcon_m90);
                    break;
                case 7:
                    gcont = new GUIContent(knobIcon_m45);
                    break;
                default:
                    gcont = new GUIContent(knobIcon);
                    break;
            }
            gstyle = "rlcButton";
            // The knob image is display only; values change through the + and - buttons below.
            GUI.Box(new Rect(va.x + 2.75f * glo.bs, va.y - 0.5f * glo.bs, 2.4f * glo.bs, 2.4f * glo.bs), gcont, gstyle);
            if (glo.paRateHiF) // highlight
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(va.x + 2.6f * glo.bs, va.y - 0.7f * glo.bs, 2.8f * glo.bs, 2.8f * glo.bs), gcont, gstyle);
            }
            // While paLockF is set the +/- buttons are not drawn at all, so locked settings cannot
            // be changed.
            if (!glo.paLockF)
            {
                // inc rate
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                // RepeatButton fires on every event while held; repeatKnobF lets only one step
                // through until it is false again, and a WaitForKnob coroutine is started with a
                // delay, which gives a paced auto-repeat while the button is held.
                if (GUI.RepeatButton(new Rect(va.x + 4.0f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // The knob edits the RAP rate when RAP is enabled and the base rate otherwise,
                    // and the button does nothing once the edited value is at its maximum.
                    if ( (glo.paRAPeF && (glo.paRateRAP < glo.paRateRAPmax)) || (!glo.paRAPeF && (glo.paRateBASE < glo.paRateMax)) )
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                            if (glo.paRAPeF)
                            {
                                sKnob = 20f;
                                // RAP rate steps by a fixed 20 and is clamped; if paRateRAPmax
                                // were 260, a value of 250 would step to 270 and be clamped to
                                // 260.
                                glo.paRateRAP = glo.paRateRAP + sKnob;
                                if (glo.paRateRAP > glo.paRateRAPmax) glo.paRateRAP = glo.paRateRAPmax;
                                // The new RAP rate is applied to the channel only during delivery;
                                // otherwise it is just stored for the next delivery.
                                if (glo.paRAPdF) setPaSingleRate(c, glo.paRateRAP);
                            }
                            else
                            {
                                // The step size is computed from paRate[c], the channel's stored
                                // rate, while the value changed is paRateBASE.
                                sKnob = adjustRateStep(glo.paRate[c], true);
                                glo.paRateBASE = glo.paRateBASE + sKnob;
                                if (glo.paRateBASE > glo.paRateMax) glo.paRateBASE = glo.paRateMax;
                                // With RAP disabled every base-rate step is applied to the channel
                                // immediately.
                                setPaSingleRate(c, glo.paRateBASE);
                            }
                            // The knob image advances one position per step and wraps from 7 to 0,
                            // independent of the actual value.
                            glo.paRateRot = glo.paRateRot + 1;
                            if (glo.paRateRot > 7) glo.paRateRot = 0;
                            repeatKnobF = true;
                            // pauseS selects which delay, bDelayEPGp or bDelayEPG, the repeat
                            // throttle waits for.
                            if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                            else StartCoroutine(WaitForKnob(bDelayEPG));
                            // Page 12 marks flag 37 and page 34 marks flag 103.
                            if (glo.tutoPageId == 12) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                            else if (glo.tutoPageId == 34) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            if (!glo.paLockF)
            {
                // dec rate
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect(va.x + 2.7f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // Mirrors the increment, using paRateRAPmin and paRateMin as lower limits.
                    if ( (glo.paRAPeF && (glo.paRateRAP > glo.paRateRAPmin)) || (!glo.paRAPeF && (glo.paRateBASE > glo.paRateMin)) )
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                            if (glo.paRAPeF)
                            {
                                sKnob = 20f;
                                glo.paRateRAP = glo.paRateRAP - sKnob;
                                if (glo.paRateRAP < glo.paRateRAPmin) glo.paRateRAP = glo.paRateRAPmin;
                                if (glo.paRAPdF) setPaSingleRate(c, glo.paRateRAP);
                            }
                            else
                            {
                                sKnob = adjustRateStep(glo.paRate[c], false);
                                glo.paRateBASE = glo.paRateBASE - sKnob;
                                if (glo.paRateBASE < glo.paRateMin) glo.paRateBASE = glo.paRateMin;
                                setPaSingleRate(c, glo.paRateBASE);
                            }
                            glo.paRateRot = glo.paRateRot - 1;
                            if (glo.paRateRot < 0) glo.paRateRot = 7;
                            repeatKnobF = true;
                            if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                            else StartCoroutine(WaitForKnob(bDelayEPG));
                            // Page 29 marks flag 87 only once the base rate has been stepped to 60
                            // or below.
                            if(glo.tutoPageId == 12) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                            else if ((glo.tutoPageId == 29) && (glo.paRateBASE <= 60f)) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                            else if(glo.tutoPageId == 34) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            // indicators & labels
            if (glo.paRAPeF) // RAP
            {
                // With RAP enabled a red dot appears and the small heading shows the other rate:
                // the base rate during delivery, since the large number then shows the RAP rate,
                // and the RAP rate otherwise.
                gcont = new GUIContent(dotIcon_r);
                GUI.Button(new Rect(va.x + 0.5f * glo.sp, va.y - 0.5f * glo.bs, 0.3f * glo.bs, 0.3f * glo.bs), gcont, "rlcButton");
                if (glo.paRAPdF) szM = "BASE " + glo.paRateBASE.ToString();
                else szM = "RAP " + glo.paRateRAP.ToString();
                GUI.Label(new Rect(va.x + 0.5f * glo.sp + 0.3f * glo.bs, va.y - 0.5f * glo.bs, 2.2f * glo.bs, 0.5f * glo.bs), szM, "epgb2Label");
                
            }
            else GUI.Label(new Rect(va.x + 1.35f * glo.bs - glo.sp, va.y - 0.5f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), "RATE", "epgb2Label");
            // The large number shows the RAP rate during delivery and the base rate at all other
            // times.
            if (glo.paRAPdF) szM = "" + glo.paRateRAP;
            else szM = "" + glo.paRateBASE;
            GUI.Label(new Rect(va.x + glo.sp, va.y, 2.75f * glo.bs - (2 * glo.sp), 1.17f * glo.bs), szM, "epgbLabel");
            GUI.Label(new Rect(va.x + 1.35f * glo.bs - glo.sp, va.y + 1.17f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), "ppm", "epgb2Label");


            // OUTPUT
            
            va = new Vector2(2.34f * glo.bs, 8.6f * glo.bs);
            // paVVRot1 selects the output knob image with the same eight-position mapping.
            switch (glo.paVVRot1) //  knob rotate voltage
            {
                case 0:
                    gcont = new GUIContent(knobIcon_0);
                    break;
                case 1:
                    gcont = new GUIContent(knobIcon_45);
                    break;
                case 2:
                    gcont = new GUIContent(knobIcon_90);
                    break;
                case 3:
                    gcont = new GUIContent(knobIcon_135);
                    break;
                case 4:
                    gcont = new GUIContent(knobIcon_180);
                    break;
                case 5:
                    gcont = new GUIContent(knobIcon_m135);
                    break;
                case 6:
                    gcont = new GUIContent(knobIcon_m90);
                    break;
                case 7:
                    gcont = new GUIContent(knobIcon_m45);
                    break;
                default:
                    gcont = new GUIContent(knobIcon);
                    break;
            }
            gstyle = "rlcButton";
            GUI.Box(new Rect(va.x + 2.75f * glo.bs, va.y - 0.5f * glo.bs, 2.4f * glo.bs, 2.4f * glo.bs), gcont, gstyle);
            if (glo.paVolt1HiF) // highlight
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(va.x + 2.6f * glo.bs, va.y - 0.7f * glo.bs, 2.8f * glo.bs, 2.8f * glo.bs), gcont, gstyle);
            }

            // Output is stored in paVV[c] in converted units; it is turned into mA for display and
            // stepping, rounded to one decimal below 5 and to a whole number above. Example: 3.46
            // becomes RoundToInt(34.6) = 35, then 3.5; 7.6 becomes 8.
            vV = convertVoltNtoMA(glo.paVV[c]); //  convert PVOltL to voltage mA
            if (vV < 5) vV = Mathf.RoundToInt(10 * vV) / 10f;
            else vV = Mathf.RoundToInt(vV);

            // inc volt
            if (!glo.paLockF)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect(va.x + 4.0f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // Steps use the rounded mA value, are sized by adjustOutputStep, clamp at
                    // paIMaxV and are converted back with convertMAtoVoltN, so paVV[c] is
                    // recomputed from the rounded value on each step.
                    if ((vV < glo.paIMaxV) && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                        vKnob = adjustOutputStep(vV, true);
                        vV = vV + vKnob;
                        if (vV > glo.paIMaxV) vV = glo.paIMaxV;
                        // convert vV back to PVoltL and paWF
                        glo.paVV[c] = convertMAtoVoltN(vV);
                        glo.paVVRot1++;
                        if (glo.paVVRot1 > 7) glo.paVVRot1 = 0;
                        repeatKnobF = true;
                        if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                        else StartCoroutine(WaitForKnob(bDelayEPG));
                        // Tutorial checks use the value after the step: page 17 marks flag 52,
                        // page 19 marks flag 58 at 4 mA or more, page 32 marks flag 97 at 2 mA or
                        // more.
                        if (glo.tutoPageId == 17) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                        else if ((glo.tutoPageId == 19) && (vV >= 4)) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        else if ((glo.tutoPageId == 32) && (vV >= 2)) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        // This is a separate if, so on page 32 a single step that reaches 4 mA
                        // marks both flag 97 and flag 98.
                        if ((glo.tutoPageId == 32) && (vV >= 4)) glo.tutoTextActF[glo.tutoPageId * 3 + 2] = true;
                    }
                }
            }

            // dec volt
            if (!glo.paLockF)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect(va.x + 2.7f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // The decrement is bounded below by paIMin and throttled in the same way as
                    // the increment.
                    if ((vV > glo.paIMin) && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                        vKnob = adjustOutputStep(vV, false);
                        vV = vV - vKnob;
                        if (vV < glo.paIMin) vV = glo.paIMin;
                        // convert vV back to voltL and dsW
                        glo.paVV[c] = convertMAtoVoltN(vV);
                        glo.paVVRot1--;
                        if (glo.paVVRot1 < 0) glo.paVVRot1 = 7;
                        repeatKnobF = true;
                        if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                        else StartCoroutine(WaitForKnob(bDelayEPG));
                        // Page 17 marks flag 52, page 19 marks flag 57 below 2 mA, and page 32
                        // marks flag 96 at 1 mA or less.
                        if (glo.tutoPageId == 17) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                        else if ((glo.tutoPageId == 19) && (vV < 2)) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                        else if ((glo.tutoPageId == 32) && (vV <= 1)) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    }
                }
            }

            // labels
            GUI.Label(new Rect(va.x + 0.75f * glo.bs - glo.sp, va.y - 0.5f * glo.bs, 2 * glo.bs, 0.5f * glo.bs), "OUTPUT", "epgb2Label");
            // vV already holds the new value if a button stepped it during this event, so the
            // display matches the stored value without waiting for the next event.
            szM = "" + vV;
            GUI.Label(new Rect(va.x + glo.sp, va.y, 2.75f * glo.bs - (2 * glo.sp), 1.17f * glo.bs), szM, "epgbLabel");
            GUI.Label(new Rect(va.x + 0.75f * glo.bs - glo.sp, va.y + 1.17f * glo.bs, 2 * glo.bs, 0.5f * glo.bs), "mA", "epgb2Label");
            

            // SENSE
            
            va = new Vector2(2.34f * glo.bs, 11.25f * glo.bs);
            // paSVRot selects the sense knob image with the same eight-position mapping.
            switch (glo.paSVRot) // knob rotation
            {
                case 0:
                    gcont = new GUIContent(knobIcon_0);
                    break;
                case 1:
                    gcont = new GUIContent(knobIcon_45);
                    break;
                case 2:
                    gcont = new GUIContent(knobIcon_90);
                    break;
                case 3:
                    gcont = new GUIContent(knobIcon_135);
                    break;
                case 4:
                    gcont = new GUIContent(knobIcon_180);
                    break;
                case 5:
                    gcont = new GUIContent(knobIcon_m135);
                    break;
                case 6:
                    gcont = new GUIContent(knobIcon_m90);
                    break;
                case 7:
                    gcont = new GUIContent(knobIcon_m45);
                    break;
                default:
                    gcont = new GUIContent(knobIcon);
                    break;
            }
            gstyle = "rlcButton";
            GUI.Box(new Rect(va.x + 2.75f * glo.bs, va.y - 0.5f * glo.bs, 2.4f * glo.bs, 2.4f * glo.bs), gcont, gstyle);
            if (glo.paSensHiF) // highlight
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(va.x + 2.6f * glo.bs, va.y - 0.7f * glo.bs, 2.8f * glo.bs, 2.8f * glo.bs), gcont, gstyle);
            }

            // Sense is stored in paSV[c] and converted to mV by ini.convertNtoV with true, then
            // rounded to one decimal below 3 and to a whole number above; 2.34 shows as 2.3 and
            // 5.7 as 6.
            sV = ini.convertNtoV(glo.paSV[c], true); // convert PSensL to sense mV;
            if (sV < 3) sV = Mathf.RoundToInt(10 * sV) / 10f;
            else sV = Mathf.RoundToInt(sV);

            // inc sense
            if (!glo.paLockF)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect(va.x + 4.0f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // The increment works below paSMax, and also at paSMax while still
                    // synchronous. A step that passes paSMax clamps to it and switches the channel
                    // to async, so the top of the sense range also serves as the async setting.
                    if ((sV < glo.paSMax) || !glo.paAsyncF)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                            sKnob = adjustSenseStep(sV, true);
                            sV = sV + sKnob;
                            if (sV > glo.paSMax)
                            {
                                sV = glo.paSMax;
                                // setAsync is called only when not already async, so holding + at
                                // the top does not call it repeatedly.
                                if (!glo.paAsyncF) setAsync(c);
                            }
                            // convert sV back to voltL and dsW
                            glo.paSV[c] = ini.convertVtoN(sV, true);
                            glo.paSVRot++;
                            if (glo.paSVRot > 7) glo.paSVRot = 0;
                            repeatKnobF = true;
                            if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                            else StartCoroutine(WaitForKnob(bDelayEPG));
                            // Page 21 marks flag 64, and page 29 marks flag 87 once sense reaches
                            // 20 or more.
                            if (glo.tutoPageId == 21) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                            else if ((glo.tutoPageId == 29) && (sV >= 20)) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                        }
                    }
                }
            }

            // dec sense
            if (!glo.paLockF)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect(va.x + 2.7f * glo.bs, va.y + 0.1f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, gstyle))
                {
                    // Any decrement that lands below paSMax calls setSync, which leaves async
                    // mode; this call is made on every such step, whether or not the channel was
                    // already synchronous.
                    if ((sV > glo.paSMin) && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                        sKnob = adjustSenseStep(sV, false);
                        sV = sV - sKnob;
                        if (sV < glo.paSMin) sV = glo.paSMin;
                        if (sV < glo.paSMax) setSync(c);
                        // convert sV back to voltL and dsW
                        glo.paSV[c] = ini.convertVtoN(sV, true);
                        glo.paSVRot--;
                        if (glo.paSVRot < 0) glo.paSVRot = 7;
                        repeatKnobF = true;
                        if (glo.pauseS) StartCoroutine(WaitForKnob(bDelayEPGp));
                        else StartCoroutine(WaitForKnob(bDelayEPG));
                        // These are separate ifs, so on page 29 one step down to 8 or below marks
                        // both flag 88 and flag 89.
                        if(glo.tutoPageId == 21) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true; // TUTO
                        if ((glo.tutoPageId == 29) && (sV <= 16)) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        if ((glo.tutoPageId == 29) && (sV <= 8)) glo.tutoTextActF[glo.tutoPageId * 3 + 2] = true;
                    }
                }
            }

            // labels
            if (glo.paAsyncF)
            {
                // In async mode a red dot appears, the heading reads ASYNC and the number is
                // replaced by "--".
                gcont = new GUIContent(dotIcon_r);
                GUI.Button(new Rect(va.x + 0.5f * glo.sp, va.y - 0.5f * glo.bs, 0.3f * glo.bs, 0.3f * glo.bs), gcont, "rlcButton");
            }
            if (glo.paAsyncF) szHigh = "ASYNC";
            else szHigh = "SENSE";
            GUI.Label(new Rect(va.x + 0.5f * glo.sp + 0.3f * glo.bs, va.y - 0.5f * glo.bs, 2 * glo.bs, 0.5f * glo.bs), szHigh, "epgb2Label");
            if (glo.paAsyncF) szM = "--";
            else szM = "" + sV;
            GUI.Label(new Rect(va.x + glo.sp, va.y, 2.75f * glo.bs - (2 * glo.sp), 1.17f * glo.bs), szM, "epgbLabel");
            GUI.Label(new Rect(va.x + 0.75f * glo.bs - glo.sp, va.y + 1.17f * glo.bs, 2 * glo.bs, 0.5f * glo.bs), "mV", "epgb2Label");
            

            // BATT - LOCK indicator
            va = new Vector2(2.34f * glo.bs, 13 * glo.bs);
            // Battery indicator: paBattLowIndF selects the low icon and paBattLowIndFlashF its red
            // variant; the orange halo is drawn beneath when highlighted.
            if (glo.paBattIndHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(va.x, va.y - 0.25f * glo.bs, 1.5f * glo.bs, 1.5f * glo.bs), gcont, gstyle);
            }
            if (glo.paBattLowIndF)
            {
                if (glo.paBattLowIndFlashF) gcont = new GUIContent(batteryIndIcon_low_red);
                else gcont = new GUIContent(batteryIndIcon_low);
            }
            else gcont = new GUIContent(batteryIndIcon);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x + 0.25f * glo.bs, va.y, 1 * glo.bs, 1 * glo.bs), gcont, gstyle);
            if (glo.paLockIndHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(va.x + 1.25f * glo.bs, va.y - 0.25f * glo.bs, 1.5f * glo.bs, 1.5f * glo.bs), gcont, gstyle);
            }
            // The lock lamp is lit only while locked and either the indicator is on with no
            // message showing, or the flash flag is set; otherwise it is grey.
            if (glo.paLockF)
            {
                if ((glo.paLockIndF && !glo.paLockMsgF) || glo.paLockIndFlashF) gcont = new GUIContent(lockIndIcon);
                else gcont = new GUIContent(lockIndIcon_g);
            }
            else gcont = new GUIContent(lockIndIcon_g);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x + 1.5f * glo.bs, va.y, 1 * glo.bs, 1 * glo.bs), gcont, gstyle);

        }
        
        // PWR
        va = new Vector2(1.65f * glo.bs, 14.22f * glo.bs);
        // Halo for the power button, drawn before it.
        if (glo.paPowerHiF) // highlight
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x - 0.25f * glo.bs, va.y - 0.25f * glo.bs, 2.25f * glo.bs, 2.25f * glo.bs), gcont, gstyle);
        }
        if (glo.paFFepg) gcont = new GUIContent(powerIcon_on);
        else gcont = new GUIContent(powerIcon);
        gstyle = "rlcButton";
        // When off, a single click on a plain Button powers on; when on, a RepeatButton must be
        // held for paPowerOFFDUR, so a brief touch cannot switch pacing off.
        if(!glo.paFFepg)
        {
            if (GUI.Button(new Rect(va.x, va.y, 1.75f * glo.bs, 1.75f * glo.bs), gcont, gstyle))
            {
                // While locked, power-on is refused and the lock message and lamp flash are
                // started with timestamps instead.
                if (!glo.paLockF)
                {
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                    glo.paFFepg = true;
                    // Settings for channel c are reset on every power-on, before any pacing
                    // action.
                    resetSingleSettings(c);
                    // With both wire flags set, pacing starts at once through pac.actionPace
                    // (passing -1 for three arguments), the ECG is rescaled with false, spikes are
                    // cleared and the wire-placement prompt flags are reset. Otherwise
                    // paFFepgPostW1 is set and a power label is timed instead of starting pacing
                    // here.
                    if (glo.paceWire1F && glo.paceWire1INF)
                    {
                        pac.actionPace(c, -1, -1, -1, glo.paFFepg, true);
                        ini.scaleECG(c, false);
                        glo.clearAllSpikesF = true;
                        glo.paceWirePlace1F = false; // reset
                        glo.paceWirePlaceLabel1F = false;
                        glo.paceWirePlaceLabel1ST = 0f;
                    }
                    else
                    {
                        glo.paFFepgPostW1 = true;
                        glo.paceWirePowerLabelST = Time.time;
                        glo.paceWirePowerLabelF = true;
                    }
                    // Page 10 marks flag 31; pages 13 to 17, 19 and 21 mark flag tutoPageId * 3,
                    // for example 51 for page 17.
                    if (glo.tutoPageId == 10) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                    else if (glo.tutoPageId == 13) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 14) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 15) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 16) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 17) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 19) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                    else if (glo.tutoPageId == 21) glo.tutoTextActF[glo.tutoPageId * 3] = true;
                }
                else
                {
                    glo.paLockMsgF = true;
                    glo.paLockMsgST = Time.time;
                    glo.paLockMsgBlankF = false;
                    glo.paLockIndFlashF = true;
                    glo.paLockIndFlashST = Time.time;
                }
            }
        }
        else
        {
            // Every held event sets paPowerOFFcont and the first records paPowerOFFST; any event
            // where the button is not held clears paPowerOFFcont, so only an unbroken hold counts.
            if (GUI.RepeatButton(new Rect(va.x, va.y, 1.75f * glo.bs, 1.75f * glo.bs), gcont, gstyle)) // repeat "button" to throw away all current highlighted buttons, must be actively clicked to disable pacing
            {
                if (!glo.paLockF)
                {
                    glo.paPowerOFFcont = true;
                    if (!glo.paPowerOFFonce)
                    {
                        glo.paPowerOFFST = Time.time;
                        glo.paPowerOFFonce = true;
                    }
                }
            }
            else glo.paPowerOFFcont = false;
            
            // power off
            if (glo.paPowerOFFcont && !glo.paLockF && Time.time > (glo.paPowerOFFST + glo.paPowerOFFDUR))
            {
                // After paPowerOFFDUR of holding, pacing is stopped, the ECG is rescaled with
                // true, spikes are cleared, the wire-placement prompt is raised again if a wire is
                // in, and RAP is stopped and disabled. The hold state is then reset, so a fresh
                // hold is needed next time.
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                glo.paFFepg = false;
                pac.actionPace(c, -1, -1, -1, glo.paFFepg, true);
                ini.scaleECG(c, true);
                glo.clearAllSpikesF = true;
                if (glo.paceWire1F && glo.paceWire1INF)
                {
                    glo.paceWirePlace1F = true;
                    glo.paceWirePlaceLabel1ST = Time.time;
                    glo.paceWirePlaceLabel1F = true;
                }
                if (glo.paRAPeF)
                {
                    stopSingleRAP(c);
                    // The cooldown is cleared so RAP starts clean at the next power-on.
                    glo.paRAPstopF = false;
                    glo.paRAPeF = false; // turn off rap
                }
                glo.paPowerOFFcont = false;
                glo.paPowerOFFonce = false;
                glo.paPowerOFFST = 0f;
            }
            if (glo.paPowerOFFonce && !glo.paLockF && Time.time > (glo.paPowerOFFST + glo.paPowerOFFDURs))
            {
                // The hold state is also cleared paPowerOFFDURs after the first press, held or
                // not; if still held, the next held event records a new start time.
                glo.paPowerOFFcont = false;
                glo.paPowerOFFonce = false;
                glo.paPowerOFFST = 0f;
            }
        }


        // LOCK
        va = new Vector2(5.2f * glo.bs, 14.22f * glo.bs);
        // Halo for the lock button.
        if (glo.paLockHiF) // highlight
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect(va.x - 0.35f * glo.bs, va.y - 0.25f * glo.bs, 2.25f * glo.bs, 2.25f * glo.bs), gcont, gstyle);
        }
        if (glo.paLockF) gcont = new GUIContent(lockIcon_on);
        else gcont = new GUIContent(lockIcon);
        gstyle = "rlcButton";
        // The lock toggles only while powered. Turning it on starts the message and lamp flash
        // timers; turning it off clears all lock indicator, message and flash state.
        if (GUI.Button(new Rect(va.x - 0.1f * glo.bs, va.y - 0.3f * glo.bs, 1.75f * glo.bs, 2.3f * glo.bs), gcont, gstyle) && glo.paFFepg)
        {
            glo.paLockF = !glo.paLockF;
            if (glo.sounds)
            {
                if (glo.paLockF) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
            // On turning off, page 12 marks flag 36; after either change, page 11 marks flag 34.
            if (glo.paLockF) // TURN ON
            {
                glo.paLockIndF = true;
                glo.paLockMsgF = true;
                glo.paLockMsgST = Time.time;
                glo.paLockMsgBlankF = false;
                glo.paLockIndFlashF = true;
                glo.paLockIndFlashST = Time.time;
            }
            else // TURN OFF
            {
                glo.paLockIndF = false;
                glo.paLockIndFlashF = false;
                glo.paLockIndFlashST = 0f;
                glo.paLockMsgF = false;
                glo.paLockMsgST = 0f;
                glo.paLockMsgBlankF = false;
                // tuto
                if (glo.tutoPageId == 12) glo.tutoTextActF[glo.tutoPageId * 3] = true;
            }
            // tuto
            if (glo.tutoPageId == 11) glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
        }
        
        // WINDOW DRAG CONSTRAINTS 
        GUI.DragWindow();
        // After DragWindow, the rect is clamped so at least half the window stays within 0..resX
        // and 0..resY; with width 400, x is kept between -200 and resX - 200.
        if (glo.paPESepgRect.x < -glo.paPESepgRect.width / 2) glo.paPESepgRect.x = -glo.paPESepgRect.width / 2;
        if (glo.paPESepgRect.y < -glo.paPESepgRect.height / 2) glo.paPESepgRect.y = -glo.paPESepgRect.height / 2;
        if (glo.paPESepgRect.x > glo.resX - glo.paPESepgRect.width / 2) glo.paPESepgRect.x = glo.resX - glo.paPESepgRect.width / 2;
        // The clamped rect is then copied into paPESepgRectG with y flipped to a bottom-left
        // origin; with resY 1080, y 100 and height 500 that y becomes 480.
        if (glo.paPESepgRect.y > glo.resY - glo.paPESepgRect.height / 2) glo.paPESepgRect.y = glo.resY - glo.paPESepgRect.height / 2;
        // window rect transposed to bottom-left origin
        glo.paPESepgRectG = new Rect(glo.paPESepgRect.x, glo.resY - glo.paPESepgRect.y - (glo.paPESepgRect.height), glo.paPESepgRect.width, glo.paPESepgRect.height);
    }
}
