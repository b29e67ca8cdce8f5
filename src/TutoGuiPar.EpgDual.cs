/*
 * Draws and runs the dual-chamber pacing device panel as an IMGUI window body. It runs on every
 * GUI event and rebuilds the whole panel from the shared glo state each time. The DOO, power,
 * lock, Enter, menu up/down and pause buttons and the three knobs change glo flags and values.
 * They pass the fixed channel indices d1 and d2 to helpers such as setPaDualMode, setPaDualRate,
 * doo and pac.actionPace. The lower display then reads the same flags to choose a message or a
 * menu, so a value changed by a click shows within the same or the next pass. Held RepeatButtons
 * change a value by one step and set repeatKnobF, which blocks further steps until it is cleared.
 * Last, the window rectangle is kept at least half on screen and copied into a bottom-origin
 * rectangle.
 */
using UnityEngine;
using Vectrosity;

public partial class TutoGuiPar : MonoBehaviour
{
    /// <summary>
    /// Every rectangle in this method is relative to the window, and almost all sizes are multiples
    /// of glo.bs with glo.sp as the small gap, so the layout scales with glo.bs. Sections are
    /// handled in draw order from top to bottom. A click handled in one section changes glo flags
    /// that later sections read in the same pass. For example, power-on sets glo.paFFepg before the
    /// upper menu block tests it, so the knobs appear in the same frame.
    /// </summary>
    public void PESepgDualWF(int id) // Pac Electrode Par guiEpgRect
    {
        // Dual Excit
        Vector2 v;
        string s, str1, str2, str3;
        // Sensitivity values in mV for the two channels, starting at 0 on every call. They are
        // filled from glo.paSV only in the jog-knob block, when the matching edit flag is set, or
        // while the menu rows are drawn. The edit box for A or V Sensitivity shows whatever the
        // jog-knob block left in them during this pass.
        float sDUALa = 0;
        float sDUALv = 0;
        float dm;
        int j1, j2;
        int indSize, rowH, boxW, barLen;
        // Channel indices into glo.paVV and glo.paSV, passed as the first two arguments to every
        // helper called here. d1 feeds the atrial output and sensitivity, and d2 feeds the
        // ventricular ones. Changing either number moves the output, the sensitivity and all
        // helper calls for that channel together.
        int d1 = 7;
        int d2 = 6;

        // gstyle holds a style name. The (GUIStyle) cast looks that name up in the active GUI
        // skin, so each style named in this method must exist in the skin for the drawing to look
        // right.
        gstyle = "epg5392Box";
        GUI.Box(new Rect(0, 0, glo.paPESepgRect.width, glo.paPESepgRect.height), "", (GUIStyle)gstyle);


        // Background panels. The upper box and the lower menu box both use epgGrey2Box while
        // powered and epgGrey0Box otherwise, because the second GUI.Box reuses the gstyle chosen
        // here. The right-hand column behind the Lock, Enter, up, down and pause buttons always
        // uses epgGrey3Box.
        v = new Vector2(1.34f * glo.bs, 3.40f * glo.bs);
        if (glo.paFFepg) gstyle = "epgGrey2Box";
        else gstyle = "epgGrey0Box";
        GUI.Box(new Rect(v.x, v.y, 5.8f * glo.bs, 9.7f * glo.bs), "", (GUIStyle)gstyle);

        v = new Vector2(1.34f * glo.bs, 13.3f * glo.bs);
        GUI.Box(new Rect(v.x, v.y, 5.8f * glo.bs, 8f * glo.bs), "", (GUIStyle)gstyle);

        v = new Vector2(7.15f * glo.bs, 11.7f * glo.bs);
        GUI.Box(new Rect(v.x, v.y, 2.5f * glo.bs, 10.95f * glo.bs), "", "epgGrey3Box");


        // Doo
        v = new Vector2(3.25f * glo.bs, 1.57f * glo.bs);
        // Highlight pattern used for every control in this window. When the matching HiF flag is
        // set, an orange onIcon_or image is drawn as a button that is slightly larger than the
        // control and offset by a quarter of glo.bs. Its return value is ignored, so the ring is
        // only a visual cue drawn under the real control.
        if (glo.paDOOHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.25f * glo.bs, (v.y) - 0.25f * glo.bs, 3 * glo.bs, 3 * glo.bs), gcont, (GUIStyle)gstyle);
        }

        // The DOO icon shows the lit image while glo.paDOOF is set. That flag is turned on by this
        // button and turned off only by the Enter handler below.
        if (glo.paDOOF) gcont = new GUIContent(dooIcon_on);
        else gcont = new GUIContent(dooIcon);
        gstyle = "rlcButton";
        if (GUI.Button(new Rect((v.x), v.y, 3 * glo.bs, 2.2f * glo.bs), gcont, (GUIStyle)gstyle))
        {
            // DOO starts only when both wires report both flags, paceWire*F and paceWire*INF. It
            // then calls doo with true and, on tutorial page 49, marks that page's third flag.
            // Otherwise it stamps paceWirePowerLabelST with the current time and raises
            // paceWirePowerLabelF, the same blackout message used by power-on without wires.
            if (glo.paceWire1F && glo.paceWire1INF && glo.paceWire2F && glo.paceWire2INF)
            {
                glo.paDOOF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                doo(d1, d2, glo.paDOOF);
                // tutoTextActF holds three flags per tutorial page, at index tutoPageId * 3 + k.
                // Page 49 uses indices 147, 148 and 149. The rate knob sets 147, the output knobs
                // set 148, and this DOO press sets 149.
                if (glo.tutoPageId == 49)
                {
                    glo.tutoTextActF[glo.tutoPageId * 3 + 2] = true;
                }
            }
            else
            {
                // Blackout Message
                glo.paceWirePowerLabelST = Time.time;
                glo.paceWirePowerLabelF = true;
            }
        }

        // Power
        v = new Vector2(7.37f * glo.bs, 1.75f * glo.bs);
        // Power-button highlight ring, drawn the same way as the DOO ring but at 2.6 glo.bs square
        // for the smaller 2.1 glo.bs button.
        if (glo.paPowerHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.25f * glo.bs, (v.y) - 0.25f * glo.bs, 2.6f * glo.bs, 2.6f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        // The power icon is lit while powered or while the turn-off question is open, and is
        // yellow while paused. Pause powers the device off first, so in that branch paFFepg is
        // false. The plain icon shows only when the device is off and not paused.
        if (glo.paFFepg || glo.paOffMsgF) gcont = new GUIContent(powerIcon_on);
        else if (glo.paPauseF) gcont = new GUIContent(powerIcon_on_y);
        else gcont = new GUIContent(powerIcon);
        gstyle = "rlcButton";
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle))
        {
            // When locked, the power button does nothing except raise the LOCKED message and the
            // indicator flash. When unlocked, a press on a powered device never turns it off
            // directly. It only opens the turn-off question (paOffMsgF with a timestamp), and the
            // Enter handler carries out the power-down.
            if (!glo.paLockF)
            {
                if (glo.paFFepg)
                {
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    glo.paOffMsgF = true;
                    glo.paOffMsgST = Time.time;
                }
                else
                {
                    // Power-on path. The flag is set first, then resetDualSettings(d1, d2)
                    // restores the dual-chamber parameters before any later section of this pass
                    // reads them.
                    glo.paFFepg = true;
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                    {
                        resetDualSettings(d1, d2);
                        // For each wire that is inserted, its placement flag and placement label
                        // are cleared. If no wire is inserted, both PostW flags are set and the
                        // blackout label starts instead. The device still counts as powered in
                        // that case.
                        if (glo.paceWire1INF || glo.paceWire2INF)
                        {
                            if (glo.paceWire1INF)
                            {
                                glo.paceWirePlace1F = false;
                                glo.paceWirePlaceLabel1F = false;
                                glo.paceWirePlaceLabel1ST = 0;
                            }
                            if (glo.paceWire2INF)
                            {
                                glo.paceWirePlace2F = false;
                                glo.paceWirePlaceLabel2F = false;
                                glo.paceWirePlaceLabel2ST = 0;
                            }
                        }
                        else
                        {
                            // No wires
                            glo.paFFepgPostW1 = true;
                            glo.paFFepgPostW2 = true;
                            glo.paceWirePowerLabelST = Time.time;
                            glo.paceWirePowerLabelF = true;
                        }
                    }
                }
                // Tutorial page 47 marks index 142 on any unlocked power press, whether it powers
                // on or opens the turn-off question.
                if (glo.tutoPageId == 47)
                {
                    glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                }
            }
            else
            {
                // Locked
                glo.paLockMsgF = true;
                glo.paLockMsgST = Time.time;
                // Every locked branch in this method (power, Enter, up, down and pause) repeats
                // these fields. paLockMsgF and paLockMsgST drive the LOCKED box in the display.
                // paLockIndFlashF and paLockIndFlashST drive the lock-indicator flash.
                // paLockMsgBlankF is cleared.
                glo.paLockMsgBlankF = false;
                glo.paLockIndFlashF = true;
                glo.paLockIndFlashST = Time.time;
            }
        }

        // Bottom Indices
        v = new Vector2(1.34f * glo.bs, 3.40f * glo.bs);
        // Four status dots sit in the top strip of the upper box. For the A pair, the first dot
        // shows dotIcon_gr when paSpikeApF is set and the second shows dotIcon_bl when paSpikeAsF
        // is set. Each falls back to grey dotIcon_g. The buttons are drawn only for their images,
        // and their clicks are ignored.
        if (glo.paSpikeApF) gcont = new GUIContent(dotIcon_gr);
        else gcont = new GUIContent(dotIcon_g);
        GUI.Button(new Rect((v.x) + glo.sp, v.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, (GUIStyle)"rlcButton");
        GUI.Label(new Rect((v.x) + 2 * glo.sp + 0.75f * glo.bs, v.y, 0.3f * glo.bs, 0.75f * glo.bs), "A", (GUIStyle)"epgwLabel");
        if (glo.paSpikeAsF) gcont = new GUIContent(dotIcon_bl);
        else gcont = new GUIContent(dotIcon_g);
        GUI.Button(new Rect((v.x) + 3 * glo.sp + 1.05f * glo.bs, v.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, (GUIStyle)"rlcButton");

        if (glo.paSpikeVpF) gcont = new GUIContent(dotIcon_gr);
        else gcont = new GUIContent(dotIcon_g);
        // The V pair is placed by counting back from the right edge of the 5.8 glo.bs column. With
        // glo.bs = 40 and glo.sp = 4, the first V dot sits at 5.8*40 - 1.8*40 - 12 = 148 px from
        // v.x, the V label at 186 px and the second dot at 198 px. The last dot therefore ends 4
        // px inside the column.
        GUI.Button(new Rect((v.x) + 5.8f * glo.bs - 1.8f * glo.bs - 3 * glo.sp, v.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, (GUIStyle)"rlcButton");
        GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 1.05f * glo.bs - 2 * glo.sp, v.y, 0.3f * glo.bs, 0.75f * glo.bs), "V", (GUIStyle)"epgwLabel");
        if (glo.paSpikeVsF) gcont = new GUIContent(dotIcon_bl);
        else gcont = new GUIContent(dotIcon_g);
        GUI.Button(new Rect((v.x) + 5.8f * glo.bs - 0.75f * glo.bs - glo.sp, v.y, 0.75f * glo.bs, 0.75f * glo.bs), gcont, (GUIStyle)"rlcButton");


        // Menu
        if (glo.paFFepg)
        {
            // Rate
            v = new Vector2(1.34f * glo.bs, 4.55f * glo.bs);
            // Everything up to the end of the lock indicator is drawn only while powered. The knob
            // image is chosen from paRateRot as eight 45-degree positions, 0 to 7. Any value
            // outside 0–7 shows the plain knobIcon. The other three knobs use the same mapping.
            switch (glo.paRateRot)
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
            // The knob itself is a GUI.Box, so it takes no clicks. The decrease and increase
            // RepeatButtons are placed over its left and right halves at offsets 5.95 and 7.45
            // glo.bs.
            GUI.Box(new Rect((v.x) + 6.0f * glo.bs, (v.y) - 0.5f * glo.bs, 2.6f * glo.bs, 2.6f * glo.bs), gcont, (GUIStyle)gstyle);

            if (glo.paRateHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect((v.x) + 5.8f * glo.bs, (v.y) - 0.7f * glo.bs, 3.0f * glo.bs, 3.0f * glo.bs), gcont, (GUIStyle)gstyle);
            }

            // The rate buttons are hidden while locked and in mode 7, so no click can change the
            // rate in either state. A RepeatButton returns true on every event while it is held.
            // The repeatKnobF check inside turns that into single steps.
            if (!glo.paLockF && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 7.45f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    // Increase runs only while paRateBASE is below paRateMax and no step is
                    // pending. The step size comes from adjustRateStep(current rate, true), so it
                    // may depend on the current rate. The new value is clamped at paRateMax.
                    if (glo.paRateBASE < glo.paRateMax && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                        float step = adjustRateStep(glo.paRateBASE, true);
                        glo.paRateBASE = glo.paRateBASE + step;
                        if (glo.paRateBASE > glo.paRateMax) glo.paRateBASE = glo.paRateMax;
                        // In manual settings and modes 0–2, the new rate is checked with
                        // timingViolation(). On a violation, the block-point message is raised and
                        // the rate moves back two steps, one step below where it started. Example:
                        // 80 with step 5 becomes 85, then 75. After clamping, 178 with max 180
                        // becomes 180, then 170.
                        if (glo.epgDualModeId < 3 && glo.epgDualSettingsMF == true)
                        {
                            if (timingViolation() == true)
                            {
                                glo.epgDualBlockPointF = true;
                                glo.epgDualBlockPointST = Time.time;
                                glo.paRateBASE = glo.paRateBASE - 2 * step;
                            }
                        }
                        // setPaDualRate applies the rate to both channels. In automatic settings
                        // (epgDualSettingsMF false), setRateParams is called as well, so derived
                        // values follow the new rate. In manual settings those values are left as
                        // the user set them.
                        setPaDualRate(d1, d2, glo.paRateBASE);
                        if (glo.epgDualSettingsMF == false) setRateParams(d1, d2);

                        // The knob image turns one position forward and wraps from 7 back to 0. It
                        // turns even when a block point has just moved the rate back.
                        glo.paRateRot = (glo.paRateRot + 1);
                        if (glo.paRateRot > 7) glo.paRateRot = 0;

                        // Sets repeatKnobF and starts WaitForKnob with bDelayEPG, or with
                        // bDelayEPGp while glo.pauseS is set. Until the flag is cleared, further
                        // events from the held button change nothing.
                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));
                        if (glo.tutoPageId == 49)
                        {
                            glo.tutoTextActF[glo.tutoPageId * 3 + 0] = true;
                        }
                    }
                }
            }

            if (!glo.paLockF && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 5.95f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    // Whether decrease is allowed depends on paRAPeF. When it is set, the test is
                    // paRateRAP against paRateRAPmin. Otherwise it is paRateBASE against
                    // paRateMin. Either way, the value lowered below is paRateBASE, clamped at
                    // paRateMin.
                    if ((glo.paRAPeF && glo.paRateRAP > glo.paRateRAPmin) || (!glo.paRAPeF && glo.paRateBASE > glo.paRateMin))
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                            float step = adjustRateStep(glo.paRateBASE, false);
                            glo.paRateBASE = glo.paRateBASE - step;
                            if (glo.paRateBASE < glo.paRateMin) glo.paRateBASE = glo.paRateMin;
                            // This mirrors the increase check. On a timing violation, the rate
                            // moves two steps up and ends one step above its starting value.
                            // Example: 80 with step 5 becomes 75, then 85.
                            if (glo.epgDualModeId < 3 && glo.epgDualSettingsMF == true)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.paRateBASE = glo.paRateBASE + 2 * step;
                                }
                            }
                            setPaDualRate(d1, d2, glo.paRateBASE);
                            if (glo.epgDualSettingsMF == false) setRateParams(d1, d2);

                            // The knob turns one position backward and wraps from 0 to 7.
                            glo.paRateRot = (glo.paRateRot - 1);
                            if (glo.paRateRot < 0) glo.paRateRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                            if (glo.tutoPageId == 49)
                            {
                                glo.tutoTextActF[glo.tutoPageId * 3 + 0] = true;
                            }
                        }
                    }
                }
            }

            // The RATE title, the number and the ppm unit are hidden in mode 7 along with the
            // buttons. The number is paRateBASE itself, not the RAP rate.
            if (glo.epgDualModeId != 7)
            {
                s = "RATE";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 1.4f * glo.bs - glo.sp, (v.y) - 0.4f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), s, (GUIStyle)"epgb2Label");
                s = glo.paRateBASE.ToString();
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 3 * glo.bs - glo.sp, (v.y), 3 * glo.bs, 1.2f * glo.bs), s, (GUIStyle)"epgbLabel");
                s = "ppm";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 1.4f * glo.bs - glo.sp, (v.y) + 1.2f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), s, (GUIStyle)"epgb2Label");
            }


            // Voltage Atrium
            float curA = convertVoltNtoMA(glo.paVV[d1]);
            // The stored output glo.paVV[d1] is converted to mA for display and stepping. Below 5
            // mA it is rounded to tenths, and from 5 mA up to whole numbers. Example: 3.46 gives
            // 35/10 = 3.5, and 7.6 gives 8. The stored value stays unrounded until a button writes
            // the new mA value back.
            if (curA < 5) curA = Mathf.RoundToInt(10 * curA) / 10.0f;
            else curA = Mathf.RoundToInt(curA);

            // Voltage Ventricle
            float curV = convertVoltNtoMA(glo.paVV[d2]);
            // The same conversion and rounding applies to the ventricular output at glo.paVV[d2].
            // Example: 4.96 becomes 5.0, and 5.4 becomes 5.
            if (curV < 5) curV = Mathf.RoundToInt(10 * curV) / 10.0f;
            else curV = Mathf.RoundToInt(curV);

            // Voltage 1 Display
            v = new Vector2(1.34f * glo.bs, 7.15f * glo.bs);
            // The atrial output knob uses the same 0–7 image mapping as the rate knob, driven by
            // paVVRot1.
            switch (glo.paVVRot1)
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
            GUI.Box(new Rect((v.x) + 6.0f * glo.bs, (v.y) - 0.5f * glo.bs, 2.6f * glo.bs, 2.6f * glo.bs), gcont, (GUIStyle)gstyle);

            if (glo.paVolt1HiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect((v.x) + 5.8f * glo.bs, (v.y) - 0.7f * glo.bs, 3.0f * glo.bs, 3.0f * glo.bs), gcont, (GUIStyle)gstyle);
            }

            // The atrial output buttons are hidden while locked and in modes 5, 6 and 7. The
            // readout below uses the same mode test, so the whole atrial output control disappears
            // together.
            if (!glo.paLockF && glo.epgDualModeId != 5 && glo.epgDualModeId != 6 && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 7.45f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    // Increase accepts any curA up to and including paIMaxA. It adds
                    // adjustOutputStep(curA, true), clamps at paIMaxA, and stores the result
                    // through convertMAtoVoltN. The knob turns only if the new value is still
                    // below the maximum. Example: max 20, 19 + step 2 = 21, clamped to 20, so the
                    // knob does not turn.
                    if (curA <= glo.paIMaxA && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                        float step = adjustOutputStep(curA, true);
                        curA = curA + step;
                        if (curA > glo.paIMaxA) curA = glo.paIMaxA;
                        glo.paVV[d1] = convertMAtoVoltN(curA);
                        if (curA < glo.paIMaxA)
                        {
                            glo.paVVRot1 = (glo.paVVRot1 + 1);
                            if (glo.paVVRot1 > 7) glo.paVVRot1 = 0;
                        }
                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));

                        if (glo.tutoPageId == 49)
                        {
                            glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            if (!glo.paLockF && glo.epgDualModeId != 5 && glo.epgDualModeId != 6 && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 5.95f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    // Decrease subtracts adjustOutputStep(curA, false) and clamps at 0 before
                    // storing. The knob turns back only while the result is above 0. Example: 0.3
                    // - step 0.5 = -0.2, clamped to 0, so the knob stays.
                    if (curA >= 0 && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                        float step = adjustOutputStep(curA, false);
                        curA = curA - step;
                        if (curA < 0) curA = 0;
                        glo.paVV[d1] = convertMAtoVoltN(curA);
                        if (curA > 0)
                        {
                            glo.paVVRot1 = (glo.paVVRot1 - 1);
                            if (glo.paVVRot1 < 0) glo.paVVRot1 = 7;
                        }
                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));

                        if (glo.tutoPageId == 49)
                        {
                            glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            // The A OUTPUT readout shows only for a non-zero output in a mode that uses the atrial
            // channel. At 0 mA the area is left blank rather than showing 0.
            if (curA > 0 && glo.epgDualModeId != 5 && glo.epgDualModeId != 6 && glo.epgDualModeId != 7)
            {
                str1 = "A OUTPUT";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 3 * glo.bs - glo.sp, (v.y) - 0.4f * glo.bs, 3 * glo.bs, 0.5f * glo.bs), str1, (GUIStyle)"epgb2Label");
                str2 = curA.ToString();
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 3 * glo.bs - glo.sp, (v.y), 3 * glo.bs, 1.2f * glo.bs), str2, (GUIStyle)"epgbLabel");
                str3 = "mA";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 1.4f * glo.bs - glo.sp, (v.y) + 1.2f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), str3, (GUIStyle)"epgb2Label");
            }


            // Voltage 2 Display
            v = new Vector2(1.34f * glo.bs, 10.0f * glo.bs);
            // The ventricular output knob uses the same image mapping, driven by paVVRot2.
            switch (glo.paVVRot2)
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
            GUI.Box(new Rect((v.x) + 6.0f * glo.bs, (v.y) - 0.5f * glo.bs, 2.6f * glo.bs, 2.6f * glo.bs), gcont, (GUIStyle)gstyle);

            if (glo.paVolt2HiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect((v.x) + 5.8f * glo.bs, (v.y) - 0.7f * glo.bs, 3.0f * glo.bs, 3.0f * glo.bs), gcont, (GUIStyle)gstyle);
            }

            // The ventricular output buttons are hidden while locked and in modes 3, 4 and 7, the
            // mirror of the atrial test above.
            if (!glo.paLockF && glo.epgDualModeId != 3 && glo.epgDualModeId != 4 && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 7.45f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    // Same stepping as the atrial output, but bounded by paIMaxV and written to
                    // glo.paVV[d2]. Example: 9.5 + step 0.5 = 10.0 below a max of 20, stored and
                    // knob advanced one position.
                    if (curV <= glo.paIMaxV && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                        float step = adjustOutputStep(curV, true);
                        curV = curV + step;
                        if (curV > glo.paIMaxV) curV = glo.paIMaxV;
                        glo.paVV[d2] = convertMAtoVoltN(curV);
                        if (curV < glo.paIMaxV)
                        {
                            glo.paVVRot2 = (glo.paVVRot2 + 1);
                            if (glo.paVVRot2 > 7) glo.paVVRot2 = 0;
                        }
                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));

                        if (glo.tutoPageId == 49)
                        {
                            glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            if (!glo.paLockF && glo.epgDualModeId != 3 && glo.epgDualModeId != 4 && glo.epgDualModeId != 7)
            {
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 5.95f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    if (curV >= 0 && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                        float step = adjustOutputStep(curV, false);
                        curV = curV - step;
                        if (curV < 0) curV = 0;
                        glo.paVV[d2] = convertMAtoVoltN(curV);
                        if (curV > 0)
                        {
                            glo.paVVRot2 = (glo.paVVRot2 - 1);
                            if (glo.paVVRot2 < 0) glo.paVVRot2 = 7;
                        }
                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));

                        if (glo.tutoPageId == 49)
                        {
                            glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                        }
                    }
                }
            }

            // The V OUTPUT readout follows the same rule: a non-zero output in a mode that uses
            // the ventricular channel.
            if (curV > 0 && glo.epgDualModeId != 3 && glo.epgDualModeId != 4 && glo.epgDualModeId != 7)
            {
                str1 = "V OUTPUT";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 3 * glo.bs - glo.sp, (v.y) - 0.4f * glo.bs, 3 * glo.bs, 0.5f * glo.bs), str1, (GUIStyle)"epgb2Label");
                str2 = curV.ToString();
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 3 * glo.bs - glo.sp, (v.y), 3 * glo.bs, 1.2f * glo.bs), str2, (GUIStyle)"epgbLabel");
                str3 = "mA";
                GUI.Label(new Rect((v.x) + 5.8f * glo.bs - 1.4f * glo.bs - glo.sp, (v.y) + 1.2f * glo.bs, 1.4f * glo.bs, 0.5f * glo.bs), str3, (GUIStyle)"epgb2Label");
            }



            // Three square indicators share the 5.8 glo.bs width with four gaps. Example: glo.bs =
            // 40 and glo.sp = 4 give (232 - 16) / 3 = 72 px each.
            indSize = Mathf.RoundToInt((5.8f * glo.bs - 4 * glo.sp) / 3.0f);

            // Mode Ind
            v = new Vector2(1.34f * glo.bs, 13.1f * glo.bs - indSize);
            // The indicator row sits just above 13.1 glo.bs. The mode indicator shows the text in
            // glo.paModeStr. The battery indicator is a fixed image, and each indicator has its
            // own highlight ring.
            if (glo.paModeIndHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect(v.x, (v.y) - glo.sp, indSize + glo.sp, indSize + glo.sp), gcont, (GUIStyle)gstyle);
            }
            gcont = new GUIContent(glo.paModeStr);
            gstyle = "bcLabel";
            GUI.Label(new Rect(v.x + glo.sp, v.y, indSize + 0.1f * glo.bs, indSize), gcont, (GUIStyle)gstyle);

            // Battery Ind
            if (glo.paBattIndHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect((v.x) + indSize + glo.sp, (v.y) - glo.sp, indSize + glo.sp, indSize + glo.sp), gcont, (GUIStyle)gstyle);
            }
            gcont = new GUIContent(batteryIndIcon);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) + indSize + 2 * glo.sp, v.y, indSize, indSize), gcont, (GUIStyle)gstyle);

            //Lock Ind
            if (glo.paLockIndHiF)
            {
                gcont = new GUIContent(onIcon_or);
                gstyle = "rlcButton";
                GUI.Button(new Rect((v.x) + 2 * indSize + 2 * glo.sp, (v.y) - glo.sp, indSize + glo.sp, indSize + glo.sp), gcont, (GUIStyle)gstyle);
            }
            // When locked, the lock indicator is lit if paLockIndF is set while no LOCKED message
            // shows, or at any time while paLockIndFlashF is set. && binds tighter than ||, so the
            // flash flag alone is enough. When unlocked, it is always the grey image.
            if (glo.paLockF)
            {
                if (glo.paLockIndF && !glo.paLockMsgF || glo.paLockIndFlashF)
                {
                    gcont = new GUIContent(lockIndIcon);
                }
                else
                {
                    gcont = new GUIContent(lockIndIcon_g);

                }
            }
            else
            {
                gcont = new GUIContent(lockIndIcon_g);
            }
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) + 2 * indSize + 3 * glo.sp, v.y, indSize, indSize), gcont, (GUIStyle)gstyle);


        }


        // Lock
        v = new Vector2(7.4f * glo.bs, 11.75f * glo.bs);
        // The lock button is in the right-hand column and is drawn whether the device is on or
        // off.
        if (glo.paLockHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.2f * glo.bs, (v.y) - 0.2f * glo.bs, 2.5f * glo.bs, 2.5f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        if (glo.paLockF) gcont = new GUIContent(lockIcon_on, "...");
        else gcont = new GUIContent(lockIcon, "...");
        gstyle = "rlcButton";
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle))
        {
            // Lock toggles only while powered, so a click on an unpowered device does nothing.
            // Locking sets the indicator, the LOCKED message and the flash, all stamped with the
            // current time. Unlocking clears every one of them and zeroes both timestamps, so no
            // LOCKED box or flash remains.
            if (glo.paFFepg)
            {
                glo.paLockF = !glo.paLockF;
                if (glo.sounds)
                {
                    if (glo.paLockF) mark.snd2.GetComponent<AudioSource>().Play();
                    else mark.snd3.GetComponent<AudioSource>().Play();
                }

                if (glo.paLockF)
                {
                    glo.paLockIndF = true;
                    glo.paLockMsgF = true;
                    glo.paLockMsgST = Time.time;
                    glo.paLockMsgBlankF = false;
                    glo.paLockIndFlashF = true;
                    glo.paLockIndFlashST = Time.time;
                }
                else
                {
                    glo.paLockIndF = false;
                    glo.paLockIndFlashF = false;
                    glo.paLockIndFlashST = 0;
                    glo.paLockMsgF = false;
                    glo.paLockMsgST = 0;
                    glo.paLockMsgBlankF = false;
                }
                // Tutorial page 48 marks index 145 on either a lock or an unlock press.
                if (glo.tutoPageId == 48)
                {
                    glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                }
            }
        }

        // Enter
        v = new Vector2(7.4f * glo.bs, 13.4f * glo.bs);
        if (glo.paEnterHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.2f * glo.bs, (v.y) - 0.2f * glo.bs, 2.5f * glo.bs, 2.5f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        gcont = new GUIContent(enterIcon);
        gstyle = "rlcButton";
        // GUI.Button is evaluated before the && test, so Enter is always drawn and its click is
        // consumed. It only acts while powered.
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle) && glo.paFFepg)
        {
            // Enter works when unlocked, or while DOO is active even if locked, so DOO can always
            // be ended. The branches below are in priority order: end DOO, confirm power-off, RAP
            // submenu, dismiss block point, mode list, parameter menu.
            if (!glo.paLockF || glo.paDOOF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                if (glo.paDOOF)
                {
                    // Ending DOO takes priority over every other Enter action, so a pending
                    // turn-off question waits for a second Enter.
                    glo.paDOOF = false;
                    doo(d1, d2, glo.paDOOF);
                }
                else if (glo.paOffMsgF)
                {
                    // This confirms the turn-off question. The device is powered down and pacing
                    // is stopped through pac.actionPace with false. Each inserted wire is marked
                    // as placed again. Any running or pending RAP is stopped. The d2 trace is
                    // rescaled with ini.scaleECG, and glo.clearAllSpikesF asks for the spike marks
                    // to be cleared.
                    glo.paFFepg = false;
                    pac.actionPace(d1, d2, -1, -1, glo.paFFepg, true);
                    glo.paOffMsgF = false;
                    glo.paOffMsgST = 0;
                    if (glo.paceWire1INF)
                    {
                        glo.paceWirePlace1F = true;
                    }
                    if (glo.paceWire2INF)
                    {
                        glo.paceWirePlace2F = true;
                    }
                    if (glo.epgDualRAPF || glo.paRAPpredF || glo.paRAPdF) stopDualRAP(d1, d2);
                    if (glo.paDOOF)
                    {
                        glo.paDOOF = false;
                        doo(d1, d2, glo.paDOOF);
                    }
                    ini.scaleECG(d2, true);
                    glo.clearAllSpikesF = true;
                }
                else
                {
                    // Inside the RAP submenu, cursor 0 starts RAP or, if it is already pending,
                    // stops it. Starting sets the rate to paRateRAP, switches to mode 4 with
                    // setPaDualMode(..., false, false), and stamps paRAPdST. The timer block after
                    // the pause button later turns on delivery. Cursor 1 leaves the submenu, stops
                    // RAP, and returns the cursor to row 7.
                    if (glo.epgDualRAPF)
                    {
                        switch (glo.epgDualLowerMenuId)
                        {
                            case 0:
                                //RAP
                                if (!glo.paRAPpredF)
                                {
                                    setPaDualRate(d1, d2, glo.paRateRAP);
                                    glo.epgDualModeId = 4;
                                    setPaDualMode(d1, d2, glo.epgDualModeId, false, false);
                                    glo.paRAPpredF = true;
                                    glo.paRAPdF = false;
                                    glo.paRAPdST = Time.time;
                                }
                                else stopDualRAP(d1, d2);
                                break;
                            case 1:
                                //Back
                                glo.epgDualRAPF = false;
                                glo.epgDualRAPBackF = true;
                                stopDualRAP(d1, d2);
                                glo.epgDualLowerMenuId = 7;
                                break;
                        }
                    }
                    else
                    {
                        // While the block-point message is shown, Enter only dismisses it, and
                        // nothing else happens on that press.
                        if (glo.epgDualBlockPointF)
                        {
                            glo.epgDualBlockPointF = false;
                            glo.epgDualBlockPointST = 0;
                        }
                        else
                        {
                            // In the mode list, cursor positions 0–7 are the mode ids themselves,
                            // so the selected row becomes epgDualModeId. Cursor 8 (Back) keeps the
                            // current mode. Either way, the display returns to the parameter menu
                            // with the cursor on row 8, Mode Selection.
                            if (glo.epgDualModeF)
                            {
                                switch (glo.epgDualLowerMenuId)
                                {
                                    case 0:
                                        // DDD
                                        glo.epgDualModeId = 0;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 1:
                                        // DDI
                                        glo.epgDualModeId = 1;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 2:
                                        // DOO
                                        glo.epgDualModeId = 2;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 3:
                                        // AAI
                                        glo.epgDualModeId = 3;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 4:
                                        // AOO
                                        glo.epgDualModeId = 4;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 5:
                                        // VVI
                                        glo.epgDualModeId = 5;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 6:
                                        // VOO
                                        glo.epgDualModeId = 6;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 7:
                                        // OOO
                                        glo.epgDualModeId = 7;
                                        setPaDualMode(d1, d2, glo.epgDualModeId, false, true);
                                        break;
                                    case 8:
                                        // Back
                                        break;
                                }
                                glo.epgDualModeBackF = true;
                                glo.epgDualModeF = false;
                                glo.epgDualLowerMenuId = 8;
                                // Tutorial page 50 marks index 152 when the mode list is closed
                                // with Enter.
                                if (glo.tutoPageId == 50)
                                {
                                    glo.tutoTextActF[glo.tutoPageId * 3 + 2] = true;
                                }
                            }
                            else
                            {
                                // In the parameter menu, Enter on rows 0–6 opens that row's edit
                                // box, or closes it if it is already open. Opening one clears
                                // every other edit flag and the RAP and mode flags, so only one
                                // edit box is open at a time. The jog knob then edits whichever
                                // flag is set.
                                switch (glo.epgDualLowerMenuId)
                                {
                                    case 0:
                                        //A Sensitivity
                                        if (glo.epgDualASensF)
                                        {
                                            glo.epgDualASensF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualASensF = true;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 1:
                                        //V Sensitivity
                                        if (glo.epgDualVSensF)
                                        {
                                            glo.epgDualVSensF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualVSensF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 2:
                                        //A-V Interval
                                        if (glo.epgDualAVIntF)
                                        {
                                            glo.epgDualAVIntF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualAVIntF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 3:
                                        //Upper R.
                                        if (glo.epgDualUpperRF)
                                        {
                                            glo.epgDualUpperRF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualUpperRF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 4:
                                        //PVARP
                                        if (glo.epgDualPVARPF)
                                        {
                                            glo.epgDualPVARPF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualPVARPF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 5:
                                        //A Tracking
                                        if (glo.epgDualATrackF)
                                        {
                                            glo.epgDualATrackF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualATrackF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualSettingsF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    case 6:
                                        //Settings
                                        if (glo.epgDualSettingsF)
                                        {
                                            glo.epgDualSettingsF = false;
                                        }
                                        else
                                        {
                                            glo.epgDualSettingsF = true;
                                            glo.epgDualASensF = false;
                                            glo.epgDualVSensF = false;
                                            glo.epgDualAVIntF = false;
                                            glo.epgDualUpperRF = false;
                                            glo.epgDualPVARPF = false;
                                            glo.epgDualATrackF = false;
                                            glo.epgDualRAPF = false;
                                            glo.epgDualRAPBackF = false;
                                            glo.epgDualModeF = false;
                                            glo.epgDualModeBackF = false;
                                        }
                                        break;
                                    // Row 7 opens the RAP submenu with its cursor on 0 and closes
                                    // every edit box. After that, up and down wrap over two
                                    // positions only.
                                    case 7:
                                        //RAP
                                        glo.epgDualRAPF = true;
                                        glo.epgDualLowerMenuId = 0;
                                        glo.epgDualASensF = false;
                                        glo.epgDualVSensF = false;
                                        glo.epgDualAVIntF = false;
                                        glo.epgDualUpperRF = false;
                                        glo.epgDualPVARPF = false;
                                        glo.epgDualATrackF = false;
                                        glo.epgDualSettingsF = false;
                                        glo.epgDualRAPBackF = false;
                                        glo.epgDualModeF = false;
                                        glo.epgDualModeBackF = false;
                                        break;
                                    // Row 8 opens the mode list with the cursor on the current
                                    // mode, so an immediate Enter reselects it. Tutorial page 50
                                    // marks index 151 here.
                                    case 8:
                                        //Mode Selection
                                        glo.epgDualModeF = true;
                                        glo.epgDualLowerMenuId = glo.epgDualModeId;
                                        glo.epgDualASensF = false;
                                        glo.epgDualVSensF = false;
                                        glo.epgDualAVIntF = false;
                                        glo.epgDualUpperRF = false;
                                        glo.epgDualPVARPF = false;
                                        glo.epgDualATrackF = false;
                                        glo.epgDualSettingsF = false;
                                        glo.epgDualRAPF = false;
                                        glo.epgDualRAPBackF = false;
                                        glo.epgDualModeBackF = false;

                                        if (glo.tutoPageId == 50)
                                        {
                                            glo.tutoTextActF[glo.tutoPageId * 3 + 1] = true;
                                        }
                                        break;

                                }
                                // After any Enter in the parameter menu, the jog knob image
                                // returns to position 0.
                                glo.epgDualLowerKnobRot = 0;
                            }
                        }
                    }
                }
            }
            else
            {
                // Locked
                glo.paLockMsgF = true;
                glo.paLockMsgST = Time.time;
                glo.paLockMsgBlankF = false;
                glo.paLockIndFlashF = true;
                glo.paLockIndFlashST = Time.time;
            }
        }

        //BUp
        v = new Vector2(7.4f * glo.bs, 15.05f * glo.bs);
        // Up-button highlight ring, drawn the same way as the other column buttons.
        if (glo.paBUpHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.2f * glo.bs, (v.y) - 0.2f * glo.bs, 2.5f * glo.bs, 2.5f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        gcont = new GUIContent(bupIcon);
        gstyle = "rlcButton";
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle))
        {
            if (glo.paFFepg)
            {
                if (!glo.paLockF)
                {
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                    // Moves the parameter-menu cursor up by one, then skips rows hidden in the
                    // current mode. Rows are 0 A Sens, 1 V Sens, 2 A-V, 3 Upper R, 4 PVARP, 5 A
                    // Tracking, 6 Settings, 7 RAP, 8 Mode Selection. Modes 0 and 1 show every row,
                    // so no skip is needed.
                    glo.epgDualLowerMenuId = glo.epgDualLowerMenuId - 1;
                    if (!glo.epgDualModeF && !glo.epgDualRAPF)
                    {
                        if (glo.epgDualModeId >= 2)
                        {
                            if (glo.epgDualModeId == 2)
                            {
                                // In mode 2, rows 3–5 are hidden, so moving up from 6 lands on 5
                                // and jumps to 2.
                                if (glo.epgDualLowerMenuId == 5) glo.epgDualLowerMenuId = 2;
                            }
                            else if (glo.epgDualModeId == 3 || glo.epgDualModeId == 4)
                            {
                                // In modes 3 and 4, rows 1–5 are hidden, so moving up from 6 lands
                                // on 5 and jumps to 0.
                                if (glo.epgDualLowerMenuId == 5) glo.epgDualLowerMenuId = 0;
                            }
                            else if (glo.epgDualModeId == 5 || glo.epgDualModeId == 6)
                            {
                                // In modes 5 and 6, rows 0 and 2–5 are hidden. Moving up from 1
                                // reaches 0 and wraps to 8, and moving up from 6 reaches 5 and
                                // jumps to 1.
                                if (glo.epgDualLowerMenuId == 0) glo.epgDualLowerMenuId = 8;
                                if (glo.epgDualLowerMenuId == 5) glo.epgDualLowerMenuId = 1;
                            }
                            else if (glo.epgDualModeId == 7)
                            {
                                // In mode 7, only rows 6–8 are shown. Moving up from 6 reaches 5
                                // and jumps to 8, so the cursor cycles 8, 7, 6, 8.
                                if (glo.epgDualLowerMenuId == 5) glo.epgDualLowerMenuId = 8;
                            }
                        }
                    }
                    // Wrap below zero. The mode list and the parameter menu wrap to 8, and the
                    // two-row RAP submenu wraps to 1.
                    if (glo.epgDualModeF)
                    {
                        if (glo.epgDualLowerMenuId < 0) glo.epgDualLowerMenuId = 8;
                    }
                    else if (glo.epgDualRAPF)
                    {
                        if (glo.epgDualLowerMenuId < 0) glo.epgDualLowerMenuId = 1;
                    }
                    else
                    {
                        if (glo.epgDualLowerMenuId < 0) glo.epgDualLowerMenuId = 8;
                    }
                }
                else
                {
                    // Locked
                    glo.paLockMsgF = true;
                    glo.paLockMsgST = Time.time;
                    glo.paLockMsgBlankF = false;
                    glo.paLockIndFlashF = true;
                    glo.paLockIndFlashST = Time.time;
                }
            }
        }


        //BDown
        v = new Vector2(7.4f * glo.bs, 16.75f * glo.bs);
        // Down-button highlight ring.
        if (glo.paBDownHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.2f * glo.bs, (v.y) - 0.2f * glo.bs, 2.5f * glo.bs, 2.5f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        gcont = new GUIContent(bdownIcon);
        gstyle = "rlcButton";
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle))
        {
            if (glo.paFFepg)
            {
                if (!glo.paLockF)
                {
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                    // Moves the cursor down by one and skips hidden rows using the same per-mode
                    // rules as the up button, in reverse.
                    glo.epgDualLowerMenuId++;
                    if (!glo.epgDualModeF && !glo.epgDualRAPF)
                    {
                        if (glo.epgDualModeId >= 2)
                        {
                            if (glo.epgDualModeId == 2)
                            {
                                // In mode 2, moving down from 2 reaches 3 and jumps past the
                                // hidden rows to 6.
                                if (glo.epgDualLowerMenuId == 3) glo.epgDualLowerMenuId = 6;
                            }
                            else if (glo.epgDualModeId == 3 || glo.epgDualModeId == 4)
                            {
                                // In modes 3 and 4, moving down from 0 reaches 1 and jumps to 6.
                                if (glo.epgDualLowerMenuId == 1) glo.epgDualLowerMenuId = 6;
                            }
                            else if (glo.epgDualModeId == 5 || glo.epgDualModeId == 6)
                            {
                                // In modes 5 and 6, 0 becomes 1 and 2 becomes 6. Moving past 8
                                // returns to 1, the first shown row.
                                if (glo.epgDualLowerMenuId == 0) glo.epgDualLowerMenuId = 1;
                                if (glo.epgDualLowerMenuId == 2) glo.epgDualLowerMenuId = 6;
                                if (glo.epgDualLowerMenuId > 8) glo.epgDualLowerMenuId = 1;
                            }
                            else if (glo.epgDualModeId == 7)
                            {
                                // In mode 7, any step onto 0 or past 8 lands on 6. Example: from
                                // 8, down gives 9, then 6.
                                if (glo.epgDualLowerMenuId == 0) glo.epgDualLowerMenuId = 6;
                                if (glo.epgDualLowerMenuId > 8) glo.epgDualLowerMenuId = 6;
                            }
                        }
                    }
                    // Wrap past the end. The mode list wraps to 0 and the RAP submenu to 0. The
                    // parameter menu wraps to the first row shown for the mode: 1 for modes 5–6, 6
                    // for mode 7, otherwise 0.
                    if (glo.epgDualModeF)
                    {
                        if (glo.epgDualLowerMenuId > 8) glo.epgDualLowerMenuId = 0;
                    }
                    else if (glo.epgDualRAPF)
                    {
                        if (glo.epgDualLowerMenuId > 1) glo.epgDualLowerMenuId = 0;
                    }
                    else
                    {
                        if (glo.epgDualLowerMenuId > 8)
                        {
                            if (glo.epgDualModeId == 5 || glo.epgDualModeId == 6) glo.epgDualLowerMenuId = 1;
                            else if (glo.epgDualModeId == 7) glo.epgDualLowerMenuId = 6;
                            else glo.epgDualLowerMenuId = 0;

                        }
                    }
                }
                else
                {
                    // Locked
                    glo.paLockMsgF = true;
                    glo.paLockMsgST = Time.time;
                    glo.paLockMsgBlankF = false;
                    glo.paLockIndFlashF = true;
                    glo.paLockIndFlashST = Time.time;
                }
            }
        }


        // Jog Knob
        v = new Vector2(2.25f * glo.bs, 19f * glo.bs);
        // The jog knob shows the plain image while powered and locked, and its rotation image
        // otherwise, including while the device is off.
        if (glo.paFFepg && glo.paLockF) gcont = new GUIContent(knobIcon);
        else
        {
            switch (glo.epgDualLowerKnobRot)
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
        }
        gstyle = "rlcButton";
        GUI.Box(new Rect((v.x) + 5.0f * glo.bs, (v.y) - 0.5f * glo.bs, 2.6f * glo.bs, 2.6f * glo.bs), gcont, (GUIStyle)gstyle);

        if (glo.paLowerKnobHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) + 4.8f * glo.bs, (v.y) - 0.7f * glo.bs, 3.0f * glo.bs, 3.0f * glo.bs), gcont, (GUIStyle)gstyle);
        }


        // The jog knob's buttons exist only while powered and unlocked, and only when one edit
        // flag is open. A-V, Upper R and PVARP count only in manual settings, so in automatic
        // settings those edit boxes open but the knob has no buttons.
        if (glo.paFFepg && !glo.paLockF)
        {
            if (
                glo.epgDualASensF ||
                glo.epgDualVSensF ||
                (glo.epgDualAVIntF && glo.epgDualSettingsMF) ||
                (glo.epgDualUpperRF && glo.epgDualSettingsMF) ||
                (glo.epgDualPVARPF && glo.epgDualSettingsMF) ||
                glo.epgDualATrackF ||
                glo.epgDualSettingsF ||
                glo.epgDualRAPF
                )
            {
                // Only the channel being edited is read here, from glo.paSV through
                // ini.convertNtoV. Values below 3 mV are rounded to tenths, and others to whole
                // mV. Example: 1.46 gives 1.5, and 4.6 gives 5.
                if (glo.epgDualASensF)
                {
                    sDUALa = ini.convertNtoV(glo.paSV[d1], true);
                    if (sDUALa < 3) sDUALa = Mathf.RoundToInt(10 * sDUALa) / 10.0f;
                    else sDUALa = Mathf.RoundToInt(sDUALa);
                }
                else if (glo.epgDualVSensF)
                {
                    sDUALv = ini.convertNtoV(glo.paSV[d2], true);
                    if (sDUALv < 3) sDUALv = Mathf.RoundToInt(10 * sDUALv) / 10.0f;
                    else sDUALv = Mathf.RoundToInt(sDUALv);
                }


                // Right-hand button. The branches are tried in order and the first edit flag that
                // matches is handled. Each step also turns the knob image forward by one position.
                gstyle = "rsqButton";
                gcont = new GUIContent(incIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 6.45f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    //ASensF
                    if (glo.epgDualASensF && sDUALa > glo.paSMin && glo.epgDualModeId != 2 && glo.epgDualModeId != 4)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            float step = adjustSenseStep(sDUALa, false);
                            sDUALa = sDUALa - step;
                            if (sDUALa < glo.paSMin) sDUALa = glo.paSMin;

                            glo.paSV[d1] = ini.convertVtoN(sDUALa, true);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //VSensF
                    else if (glo.epgDualVSensF && sDUALv > glo.paSMin && glo.epgDualModeId != 2 && glo.epgDualModeId != 6)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            float step = adjustSenseStep(sDUALv, false);
                            sDUALv = sDUALv - step;
                            if (sDUALv < glo.paSMin) sDUALv = glo.paSMin;

                            glo.paSV[d2] = ini.convertVtoN(sDUALv, true);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualAVIntF
                    else if (glo.epgDualAVIntF && glo.epgDualSettingsMF && glo.epgDualPAV < glo.epgDualPAVMaxM)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            glo.epgDualPAV = glo.epgDualPAV + glo.epgDualPAVStep;
                            if (glo.epgDualModeId < 3)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.epgDualPAV = glo.epgDualPAV - 2 * glo.epgDualPAVStep;
                                }
                            }
                            setAVIntervalManual(d1, d2);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualUpperRF
                    else if (glo.epgDualUpperRF && glo.epgDualSettingsMF && glo.epgDualModeId == 0
                             && glo.epgDualUpperR < glo.epgDualUpperRMax)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            glo.epgDualUpperR = glo.epgDualUpperR + glo.epgDualUpperRStep;
                            if (glo.epgDualUpperR > glo.epgDualUpperRMax) glo.epgDualUpperR = glo.epgDualUpperRMax;

                            if (glo.epgDualModeId < 3)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.epgDualUpperR = glo.epgDualUpperR - 2 * glo.epgDualUpperRStep;
                                }
                            }

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //PVARPF
                    else if (glo.epgDualPVARPF && glo.epgDualSettingsMF && glo.epgDualModeId == 0
                             && glo.epgDualPVARP < glo.epgDualPVARPMax)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            glo.epgDualPVARP = glo.epgDualPVARP + glo.epgDualPVARPStep;
                            if (glo.epgDualPVARP > glo.epgDualPVARPMax) glo.epgDualPVARP = glo.epgDualPVARPMax;

                            if (glo.epgDualModeId < 3)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.epgDualPVARP = glo.epgDualPVARP - 2 * glo.epgDualPVARPStep;
                                }
                            }

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualATrackF
                    else if (glo.epgDualATrackF)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.epgDualModeId == 0)
                            {
                                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                                glo.epgDualATrackOnF = false;
                                glo.epgDualModeId = 1;
                                setPaDualMode(d1, d2, glo.epgDualModeId, false, true);

                                glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                                if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;
                            }
                            else if (glo.epgDualModeId == 1)
                            {
                                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                                glo.epgDualATrackOnF = true;
                                glo.epgDualModeId = 0;
                                setPaDualMode(d1, d2, glo.epgDualModeId, false, true);

                                glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                                if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;
                            }
                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualSettingsF
                    else if (glo.epgDualSettingsF)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                            if (glo.epgDualSettingsMF) glo.epgDualSettingsMF = false;
                            else glo.epgDualSettingsMF = true;
                            if (glo.epgDualSettingsMF == false) setRateParams(d1, d2);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                            if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualRAPF
                    else if (glo.epgDualRAPF && glo.paRateRAP < glo.paRateRAPmax && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

                        float step = 20;
                        glo.paRateRAP = glo.paRateRAP + step;
                        if (glo.paRateRAP > glo.paRateRAPmax) glo.paRateRAP = glo.paRateRAPmax;

                        if (glo.paRAPpredF && glo.paRAPdF)
                        {
                            setPaDualRate(d1, d2, glo.paRateRAP);
                            if (glo.epgDualSettingsMF == false) setRateParams(d1, d2);
                        }

                        glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot + 1;
                        if (glo.epgDualLowerKnobRot > 7) glo.epgDualLowerKnobRot = 0;

                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));
                    }
                }


                // Left-hand button. It mirrors the right-hand button branch for branch, and each
                // step turns the knob image back by one position.
                gstyle = "rsqButton";
                gcont = new GUIContent(decIcon);
                if (GUI.RepeatButton(new Rect((v.x) + 4.95f * glo.bs, (v.y) + 0.2f * glo.bs, 1.2f * glo.bs, 1.2f * glo.bs), gcont, (GUIStyle)gstyle))
                {
                    //ASensF
                    if (glo.epgDualASensF && sDUALa < glo.paSMax)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            float step = adjustSenseStep(sDUALa, true);
                            sDUALa = sDUALa + step;
                            if (sDUALa > glo.paSMax) sDUALa = glo.paSMax;

                            glo.paSV[d1] = ini.convertVtoN(sDUALa, true);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //VSensF
                    else if (glo.epgDualVSensF && sDUALv < glo.paSMax)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            float step = adjustSenseStep(sDUALv, true);
                            sDUALv = sDUALv + step;
                            if (sDUALv > glo.paSMax) sDUALv = glo.paSMax;

                            glo.paSV[d2] = ini.convertVtoN(sDUALv, true);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualAVIntF
                    else if (glo.epgDualAVIntF && glo.epgDualSettingsMF && glo.epgDualPAV > glo.epgDualPAVMinM)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            glo.epgDualPAV = glo.epgDualPAV - glo.epgDualPAVStep;
                            setAVIntervalManual(d1, d2);

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualUpperRF
                    else if (glo.epgDualUpperRF && glo.epgDualSettingsMF && glo.epgDualModeId == 0
                             && glo.epgDualUpperR > glo.epgDualUpperRMinM)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            glo.epgDualUpperR = glo.epgDualUpperR - glo.epgDualUpperRStep;
                            if (glo.epgDualUpperR < glo.epgDualUpperRMinM) glo.epgDualUpperR = glo.epgDualUpperRMinM;

                            if (glo.epgDualModeId < 3)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.epgDualUpperR = glo.epgDualUpperR + 2 * glo.epgDualUpperRStep;
                                }
                            }

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //PVARPF
                    else if (glo.epgDualPVARPF && glo.epgDualSettingsMF && glo.epgDualModeId == 0
                             && glo.epgDualPVARP > glo.epgDualPVARPMin)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            glo.epgDualPVARP = glo.epgDualPVARP - glo.epgDualPVARPStep;
                            if (glo.epgDualPVARP < glo.epgDualPVARPMin) glo.epgDualPVARP = glo.epgDualPVARPMin;

                            if (glo.epgDualModeId < 3)
                            {
                                if (timingViolation() == true)
                                {
                                    glo.epgDualBlockPointF = true;
                                    glo.epgDualBlockPointST = Time.time;
                                    glo.epgDualPVARP = glo.epgDualPVARP + 2 * glo.epgDualPVARPStep;
                                }
                            }

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualATrackF
                    else if (glo.epgDualATrackF)
                    {
                        if (!repeatKnobF)
                        {
                            if (glo.epgDualModeId == 0)
                            {
                                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                                glo.epgDualATrackOnF = false;
                                glo.epgDualModeId = 1;
                                setPaDualMode(d1, d2, glo.epgDualModeId, false, true);

                                glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                                if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;
                            }
                            else if (glo.epgDualModeId == 1)
                            {
                                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                                glo.epgDualATrackOnF = true;
                                glo.epgDualModeId = 0;
                                setPaDualMode(d1, d2, glo.epgDualModeId, false, true);

                                glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                                if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;
                            }
                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualSettingsF
                    else if (glo.epgDualSettingsF)
                    {
                        // Same manual/automatic switch as the right-hand button. Returning to
                        // automatic recomputes the rate parameters.
                        if (!repeatKnobF)
                        {
                            if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                            if (glo.epgDualSettingsMF) glo.epgDualSettingsMF = false;
                            else glo.epgDualSettingsMF = true;
                            if (glo.epgDualSettingsMF == false)
                            {
                                setRateParams(d1, d2);
                                glo.epgDualSettingsMF = false;
                            }

                            glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                            if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                            repeatKnobF = true;
                            if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                            else StartCoroutine(WaitForKnob(bDelayEPGp));
                        }
                    }
                    //epgDualRAPF
                    else if (glo.epgDualRAPF && glo.paRateRAP > glo.paRateRAPmin && !repeatKnobF)
                    {
                        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

                        float step = 20;
                        glo.paRateRAP = glo.paRateRAP - step;
                        if (glo.paRateRAP < glo.paRateRAPmin) glo.paRateRAP = glo.paRateRAPmin;

                        if (glo.paRAPpredF && glo.paRAPdF)
                        {
                            setPaDualRate(d1, d2, glo.paRateRAP);
                            if (glo.epgDualSettingsMF == false) setRateParams(d1, d2);
                        }

                        glo.epgDualLowerKnobRot = glo.epgDualLowerKnobRot - 1;
                        if (glo.epgDualLowerKnobRot < 0) glo.epgDualLowerKnobRot = 7;

                        repeatKnobF = true;
                        if (glo.pauseS == false) StartCoroutine(WaitForKnob(bDelayEPG));
                        else StartCoroutine(WaitForKnob(bDelayEPGp));
                    }
                }
            }

        }

        //Pause
        v = new Vector2(7.4f * glo.bs, 20.55f * glo.bs);
        // Pause-button highlight ring.
        if (glo.paPauseHiF)
        {
            gcont = new GUIContent(onIcon_or);
            gstyle = "rlcButton";
            GUI.Button(new Rect((v.x) - 0.2f * glo.bs, (v.y) - 0.2f * glo.bs, 2.5f * glo.bs, 2.5f * glo.bs), gcont, (GUIStyle)gstyle);
        }

        // The pause icon is lit only while paused after pausing from a powered state, which is
        // when paFFepgPre holds the saved power flag.
        if (glo.paPauseF && glo.paFFepgPre) gcont = new GUIContent(pauseIcon_on);
        else gcont = new GUIContent(pauseIcon);
        gstyle = "rlcButton";
        // GUI.Button is evaluated first, so pause is always drawn. A click acts only while powered
        // or already paused, so pause can still be released after it has powered the device off.
        if (GUI.Button(new Rect((v.x), v.y, 2.1f * glo.bs, 2.1f * glo.bs), gcont, (GUIStyle)gstyle) && (glo.paFFepg || glo.paPauseF))
        {
            if (!glo.paLockF)
            {
                // Pause needs power or an active pause (checked with the click) and an unlocked device.
                glo.paPauseF = !glo.paPauseF;
                if (glo.sounds)
                {
                    if (glo.paPauseF) mark.snd2.GetComponent<AudioSource>().Play();
                    else mark.snd3.GetComponent<AudioSource>().Play();
                }

                // Pausing saves the power state in paFFepgPre, turns the device off, stops pacing
                // through pac.actionPace with false, and shows the PAUSE message with a timestamp.
                if (glo.paPauseF)
                {
                    if (glo.paFFepg)
                    {
                        glo.paPauseMsgF = true;
                        glo.paPauseST = Time.time;
                        glo.paFFepgPre = glo.paFFepg;
                        glo.paFFepg = false;
                        pac.actionPace(d1, d2, -1, -1, glo.paFFepg, true);
                    }
                }
                else
                {
                    // Releasing pause restores power only if it was saved. Modes 0–2 restart
                    // pacing only with both wires inserted. Modes 3–4 need wire 2 and pace d1
                    // only. Modes 5–6 need wire 1 and pace d2 only. Mode 7 passes false. If the
                    // wires do not match the mode, the power flag is set but actionPace is not
                    // called.
                    glo.paPauseMsgF = false;
                    glo.paPauseST = 0;
                    if (glo.paFFepgPre)
                    {
                        glo.paFFepg = true;
                        glo.paFFepgPre = false;
                        if (glo.epgDualModeId < 3 && glo.paceWire1INF && glo.paceWire2INF)
                            pac.actionPace(d1, d2, -1, -1, glo.paFFepg, true);
                        else
                        {
                            if ((glo.epgDualModeId == 3 || glo.epgDualModeId == 4) && glo.paceWire2INF)
                                pac.actionPace(d1, -1, -1, -1, glo.paFFepg, true);
                            else if ((glo.epgDualModeId == 5 || glo.epgDualModeId == 6) && glo.paceWire1INF)
                                pac.actionPace(d2, -1, -1, -1, glo.paFFepg, true);
                            else if (glo.epgDualModeId == 7) pac.actionPace(d1, d2, -1, -1, false, true);

                        }
                    }
                }
            }
            else
            {
                // Locked
                glo.paLockMsgF = true;
                glo.paLockMsgST = Time.time;
                glo.paLockMsgBlankF = false;
                glo.paLockIndFlashF = true;
                glo.paLockIndFlashST = Time.time;
            }
        }


        // RAP runs in two phases from one start time, paRAPdST. Once paRAPdSTDUR has passed,
        // delivery begins. Without wire 2 the blackout label shows instead. If the device is off,
        // it is powered on in mode 4 with setPaDualMode(..., true, true). Setting paRAPdF first
        // makes this run only once per start.
        if (glo.paRAPpredF && glo.paRAPdF == false && Time.time > glo.paRAPdST + glo.paRAPdSTDUR)
        {
            glo.paRAPdF = true;
            if (!glo.paceWire2INF)
            {
                glo.paceWirePowerLabelST = Time.time;
                glo.paceWirePowerLabelF = true;
            }
            else if (glo.paFFepg == false)
            {
                glo.paceWirePlace2F = false;
                glo.paceWirePlaceLabel2F = false;
                glo.paceWirePlaceLabel2ST = 0;
                glo.paFFepg = true;
                glo.epgDualModeId = 4;
                setPaDualMode(d1, d2, glo.epgDualModeId, true, true);
            }
        }
        // Delivery stops once paRAPdDUR has passed from the same start time. Example: paRAPdSTDUR
        // = 2 and paRAPdDUR = 10 give delivery from second 2 to second 10, which is 8 seconds.
        if (glo.paRAPpredF && glo.paRAPdF && Time.time > glo.paRAPdST + glo.paRAPdDUR) stopDualRAP(d1, d2);


        // The lower display shows while powered, or while the PAUSE message holds the screen after
        // pause has powered the device off.
        if (glo.paFFepg || glo.paPauseMsgF)
        {
            // MenuDual

            v = new Vector2(1.34f * glo.bs, 13.3f * glo.bs);
            // dm is the row width inside the 5.8 glo.bs panel minus one gap per side. j1 and j2
            // are the left and top of the first row, and j2 moves down row by row below.
            dm = Mathf.RoundToInt(5.8f * glo.bs - 2 * glo.sp);
            j1 = Mathf.RoundToInt(v.x + glo.sp);
            j2 = Mathf.RoundToInt(v.y);



            // The messages are checked in priority order: pause, DOO, turn-off question, LOCKED,
            // blank, block point. Only the first one set is drawn, and any of them replaces the
            // whole menu.
            if (glo.paPauseMsgF)
            {
                str1 = "PAUSE";
                str1 = str1 + "\n";
                str1 = str1 + "";
                str1 = str1 + "\n";
                str1 = str1 + "Caution:";
                str1 = str1 + "\n";
                str1 = str1 + "All pacing";
                str1 = str1 + "\n";
                str1 = str1 + "is suspended";
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 8f * glo.bs), str1, (GUIStyle)"epgGrey2Box");
            }
            else if (glo.paDOOMsgF)
            {
                str1 = "ASYNCHRONOUS";
                str1 = str1 + "\n";
                str1 = str1 + "PACING";
                str1 = str1 + "\n";
                str1 = str1 + "";
                str1 = str1 + "\n";
                str1 = str1 + "To Resume";
                str1 = str1 + "\n";
                str1 = str1 + "synchronous";
                str1 = str1 + "\n";
                str1 = str1 + "pacing";
                str1 = str1 + "\n";
                str1 = str1 + "press ENTER";
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 8f * glo.bs), str1, (GUIStyle)"epgGrey2Box");
            }
            else if (glo.paOffMsgF)
            {
                str1 = "Turn Device OFF?";
                str1 = str1 + "\n";
                str1 = str1 + "";
                str1 = str1 + "\n";
                str1 = str1 + "Caution:";
                str1 = str1 + "\n";
                str1 = str1 + "All pacing";
                str1 = str1 + "\n";
                str1 = str1 + "will be stopped";
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 6f * glo.bs), str1, (GUIStyle)"epgGrey2Box");

                str1 = "Press ENTER";
                str1 = str1 + "\n";
                str1 = str1 + "to Turn Off";
                GUI.Box(new Rect((v.x), (v.y) + 6f * glo.bs, 5.8f * glo.bs, 2f * glo.bs), str1, (GUIStyle)"epgGrey2Box");
            }
            else if (glo.paLockMsgF)
            {
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 8f * glo.bs), "LOCKED", (GUIStyle)"epgGrey2Box");
            }
            else if (glo.paLockMsgBlankF)
            {
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 8f * glo.bs), "", (GUIStyle)"epgGrey2Box");
            }
            else if (glo.epgDualBlockPointF)
            {
                str1 = "PACEMAKER";
                str1 = str1 + "\n";
                str1 = str1 + "BLOCK POINT";
                str1 = str1 + "\n";
                str1 = str1 + "Adjust";
                str1 = str1 + "\n";
                str1 = str1 + "the following";
                str1 = str1 + "\n";
                str1 = str1 + "parameters";
                str1 = str1 + "\n";
                str1 = str1 + "to continue:";
                str1 = str1 + "\n";
                str1 = str1 + "RATE";
                str1 = str1 + "\n";
                str1 = str1 + "A-V Interv.";
                str1 = str1 + "\n";
                str1 = str1 + "Upper R.";
                str1 = str1 + "\n";
                str1 = str1 + "PVARP";
                GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 8f * glo.bs), str1, (GUIStyle)"epgGrey2Box");
            }
            else
            {
                // Nine rows and ten gaps fit the 8 glo.bs tall panel. Example: glo.bs = 40 and
                // glo.sp = 4 give (320 - 40) / 9 = 31.1, rounded to 31 px per row. boxW is the
                // width of the edit boxes that open over a row.
                rowH = Mathf.RoundToInt((8 * glo.bs - 10 * glo.sp) / 9.0f);
                boxW = Mathf.RoundToInt(7.14f * glo.bs - 5 * glo.sp);
                j2 = j2 + glo.sp;

                // In the mode list, the active mode uses epgb5Label, the cursor row epgb4Label and
                // the other rows epgb3Label. The active mode takes precedence, so the cursor is
                // not shown separately while it rests on the current mode.
                if (glo.epgDualModeF)
                {
                    // DDD

                    gcont = new GUIContent("DDD");
                    if (glo.epgDualModeId == 0) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 0) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // DDI

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("DDI");
                    if (glo.epgDualModeId == 1) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 1) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // DOO

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("DOO");
                    if (glo.epgDualModeId == 2) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 2) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);


                    // AAI

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("AAI");
                    if (glo.epgDualModeId == 3) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 3) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // AOO

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("AOO");
                    if (glo.epgDualModeId == 4) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 4) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);


                    // VVI

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("VVI");
                    if (glo.epgDualModeId == 5) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 5) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // VOO

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("VOO");
                    if (glo.epgDualModeId == 6) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 6) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // OOO

                    j2 = j2 + rowH + glo.sp;
                    gcont = new GUIContent("OOO");
                    if (glo.epgDualModeId == 7) gstyle = "epgb5Label";
                    else
                    {
                        if (glo.epgDualLowerMenuId == 7) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                    }
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);

                    // Back

                    j2 = j2 + rowH + glo.sp;
                    // Back is never the active mode, so it only uses the cursor style or the plain
                    // style.
                    gcont = new GUIContent("Back");
                    if (glo.epgDualLowerMenuId == 8) gstyle = "epgb4Label";
                    else gstyle = "epgb3Label";
                    GUI.Label(new Rect(j1, j2, dm, rowH), gcont, gstyle);
                }
                else
                {
                    // Params

                    if (glo.epgDualModeId < 5)
                    {
                        // The A Sensitivity row exists in modes 0–4. Its edit box opens only when
                        // the flag is set in a mode that senses the atrium. In modes 2 and 4 the
                        // row shows ASYNC instead of a value, and the knob handler refuses to
                        // lower it there.
                        if (glo.epgDualASensF && glo.epgDualModeId != 2 && glo.epgDualModeId != 4)
                        {
                            // ASensF A Sensitivity

                            gstyle = "epgGrey1Box";
                            // The edit box is centred on its row: it starts 1.5 rows above j2 and
                            // is three rows tall, so it covers the rows next to it.
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 3 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "A Sensitivity", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            // The value shown is the sDUALa that the jog-knob block filled in this
                            // same pass.
                            s = sDUALa.ToString() + "mV";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            s = "__________________";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            // The sensitivity bar is reversed: paSMin gives 18 underscores and
                            // paSMax gives 1. Example: min 0.5, max 10 and a value of 5 give 18 -
                            // 17 * 4.5 / 9.5 = 9.95, drawn as 10 underscores over the 18-character
                            // track.
                            barLen = Mathf.RoundToInt(18 - 17 * (sDUALa - glo.paSMin) / (glo.paSMax - glo.paSMin));
                            s = "";
                            for (int i = 1; i <= barLen; i++) s = s + "_";

                            // The same underscore string is drawn three times, 2 px apart
                            // vertically, to make the bar thicker than the track line.
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs - 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs + 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb3Label";
                            // The scale labels swap styles compared with the other edit boxes.
                            // paSMax uses epgb3Label and paSMin uses epgb7Label, which matches the
                            // reversed bar.
                            s = glo.paSMax.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            s = glo.paSMin.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // ASensor

                            if (glo.epgDualLowerMenuId == 0) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "A Sensitivity", (GUIStyle)gstyle);

                            // In modes 2 and 4 the row shows ASYNC instead of a value.
                            if (glo.epgDualModeId == 2 || glo.epgDualModeId == 4)
                            {
                                s = "ASYNC";
                                gstyle = "epgb7Label";
                                GUI.Label(new Rect(j1, j2, dm + 0.25f * glo.sp, rowH), s, (GUIStyle)gstyle);
                            }
                            else
                            {
                                // When the edit box is closed, the value is read again here from
                                // glo.paSV[d1] with the same rounding, so the row always shows the
                                // stored setting.
                                sDUALa = ini.convertNtoV(glo.paSV[d1], true);
                                if (sDUALa < 3) sDUALa = Mathf.RoundToInt(10 * sDUALa) / 10.0f;
                                else sDUALa = Mathf.RoundToInt(sDUALa);
                                s = sDUALa.ToString() + "mV";
                                gstyle = "epgb7Label";
                                GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                            }
                        }
                    }


                    // j2 moves down even when a row is not drawn, so each row keeps the screen
                    // position of its cursor index.
                    j2 = j2 + rowH + glo.sp;
                    // The V Sensitivity row exists in modes 0–2, 5 and 6. It shows ASYNC in modes
                    // 2 and 6.
                    if (glo.epgDualModeId < 3 || glo.epgDualModeId == 5 || glo.epgDualModeId == 6)
                    {
                        if (glo.epgDualVSensF && glo.epgDualModeId != 2 && glo.epgDualModeId != 6)
                        {
                            // VSensF

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 3 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "V Sensitivity", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            s = sDUALv.ToString() + "mV";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            s = "__________________";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            // The ventricular bar uses the same reversed formula. Example: min 1,
                            // max 10 and a value of 1 give 18 underscores.
                            barLen = Mathf.RoundToInt(18 - 17 * (sDUALv - glo.paSMin) / (glo.paSMax - glo.paSMin));
                            s = "";
                            for (int i = 1; i <= barLen; i++) s = s + "_";

                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs - 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs + 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb3Label";
                            s = glo.paSMax.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            s = glo.paSMin.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // VSensor

                            if (glo.epgDualLowerMenuId == 1) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "V Sensitivity", (GUIStyle)gstyle);

                            if (glo.epgDualModeId == 2 || glo.epgDualModeId == 6)
                            {
                                s = "ASYNC";
                                gstyle = "epgb7Label";
                                GUI.Label(new Rect(j1, j2, dm + 0.25f * glo.sp, rowH), s, (GUIStyle)gstyle);
                            }
                            else
                            {
                                sDUALv = ini.convertNtoV(glo.paSV[d2], true);
                                if (sDUALv < 3) sDUALv = Mathf.RoundToInt(10 * sDUALv) / 10.0f;
                                else sDUALv = Mathf.RoundToInt(sDUALv);
                                s = sDUALv.ToString() + "mV";
                                gstyle = "epgb7Label";
                                GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                            }
                        }
                    }


                    j2 = j2 + rowH + glo.sp;

                    // The A-V interval row exists in modes 0–2. A leading * on the value marks
                    // manual settings, here and in the Upper R and PVARP rows.
                    if (glo.epgDualModeId < 3)
                    {
                        if (glo.epgDualAVIntF)
                        {
                            // AV Interval

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 3 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "A-V Interv.", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualPAV.ToString() + "ms";
                            else s = glo.epgDualPAV.ToString() + "ms";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            s = "__________________";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            // This bar grows with the value, from 1 underscore at epgDualPAVMinM
                            // to 18 at epgDualPAVMaxM. Example: min 100, max 300 and a value of
                            // 200 give 1 + 8.5 = 9.5, drawn as 10 underscores.
                            barLen = Mathf.RoundToInt(1 + 17 * (glo.epgDualPAV - glo.epgDualPAVMinM) / (glo.epgDualPAVMaxM - glo.epgDualPAVMinM));
                            s = "";
                            for (int i = 1; i <= barLen; i++) s = s + "_";

                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs - 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs + 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb3Label";
                            s = glo.epgDualPAVMinM.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            s = glo.epgDualPAVMaxM.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // AV Interval

                            if (glo.epgDualLowerMenuId == 2) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "A-V Interv.", (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualPAV.ToString() + "ms";
                            else s = glo.epgDualPAV.ToString() + "ms";
                            GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                        }
                    }

                    j2 = j2 + rowH + glo.sp;

                    // In mode 7, the slot that the Upper R row uses in other modes shows NO PACING
                    // THERAPY, two rows tall.
                    if (glo.epgDualModeId == 7)
                    {
                        // Off

                        gstyle = "epgb3Label";
                        s = "NO PACING THERAPY";
                        GUI.Label(new Rect(j1, j2, dm, 2 * rowH), s, (GUIStyle)gstyle);
                    }

                    // The Upper R row exists only in modes 0 and 1. Its value is shown in ppm.
                    if (glo.epgDualModeId < 2)
                    {
                        if (glo.epgDualUpperRF)
                        {
                            // Upper Rate

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 3 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "Upper R.", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualUpperR.ToString() + "ppm";
                            else s = glo.epgDualUpperR.ToString() + "ppm";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            s = "__________________";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            // Example: min 80, max 180 and a value of 130 give 1 + 17 * 0.5 = 9.5,
                            // drawn as 10 underscores.
                            barLen = Mathf.RoundToInt(1 + 17 * (glo.epgDualUpperR - glo.epgDualUpperRMinM) / (glo.epgDualUpperRMax - glo.epgDualUpperRMinM));
                            s = "";
                            for (int i = 1; i <= barLen; i++) s = s + "_";

                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs - 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs + 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb3Label";
                            s = glo.epgDualUpperRMinM.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            s = glo.epgDualUpperRMax.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // Upper Rate

                            if (glo.epgDualLowerMenuId == 3) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "Upper R.", (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualUpperR.ToString() + "ppm";
                            else s = glo.epgDualUpperR.ToString() + "ppm";
                            GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                        }
                    }

                    j2 = j2 + rowH + glo.sp;

                    // The PVARP row exists only in modes 0 and 1. Its value is shown in ms.
                    if (glo.epgDualModeId < 2)
                    {
                        if (glo.epgDualPVARPF)
                        {
                            // PVARP

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 3 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "PVARP", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualPVARP.ToString() + "ms";
                            else s = glo.epgDualPVARP.ToString() + "ms";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            s = "__________________";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            barLen = Mathf.RoundToInt(1 + 17 * (glo.epgDualPVARP - glo.epgDualPVARPMin) / (glo.epgDualPVARPMax - glo.epgDualPVARPMin));
                            s = "";
                            for (int i = 1; i <= barLen; i++) s = s + "_";

                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs - 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 0.4f * glo.bs + 2, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb3Label";
                            s = glo.epgDualPVARPMin.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            s = glo.epgDualPVARPMax.ToString();
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH + 1.1f * glo.bs, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // PVARP

                            if (glo.epgDualLowerMenuId == 4) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "PVARP", (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            if (glo.epgDualSettingsMF) s = "*" + glo.epgDualPVARP.ToString() + "ms";
                            else s = glo.epgDualPVARP.ToString() + "ms";
                            GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                        }
                    }

                    j2 = j2 + rowH + glo.sp;

                    // The A Tracking row exists only in modes 0 and 1. It shows On or Off from
                    // epgDualATrackOnF. Its edit box is only two rows tall because there is no
                    // bar.
                    if (glo.epgDualModeId < 2)
                    {
                        if (glo.epgDualATrackF)
                        {
                            // A Tracking

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 2 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "A. Tracking", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            if (glo.epgDualATrackOnF) s = "On";
                            else s = "Off";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // A Tracking

                            if (glo.epgDualLowerMenuId == 5) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "A. Tracking", (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            if (glo.epgDualATrackOnF) s = "On";
                            else s = "Off";
                            GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                        }
                    }

                    j2 = j2 + rowH + glo.sp;

                    // The Settings row exists in every mode except 7. It shows Manual(*) or Auto
                    // from epgDualSettingsMF.
                    if (glo.epgDualModeId < 7)
                    {
                        if (glo.epgDualSettingsF)
                        {
                            // Settings

                            gstyle = "epgGrey1Box";
                            GUI.Box(new Rect(5 * glo.sp, j2 - 1.5f * rowH, boxW, 2 * rowH), "", (GUIStyle)gstyle);

                            gstyle = "epgb5Label";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), "Settings", (GUIStyle)gstyle);

                            gstyle = "epgb6Label";
                            if (glo.epgDualSettingsMF) s = "Manual(*)";
                            else s = "Auto";
                            GUI.Label(new Rect(6 * glo.sp, j2 - 1.5f * rowH, boxW - 2 * glo.sp, 1 * glo.bs), s, (GUIStyle)gstyle);
                        }
                        else
                        {
                            // Settings

                            if (glo.epgDualLowerMenuId == 6) gstyle = "epgb4Label";
                            else gstyle = "epgb3Label";
                            GUI.Label(new Rect(j1, j2, dm, rowH), "Settings", (GUIStyle)gstyle);

                            gstyle = "epgb7Label";
                            if (glo.epgDualSettingsMF) s = "Manual(*)";
                            else s = "Auto";
                            GUI.Label(new Rect(j1, j2, dm, rowH), s, (GUIStyle)gstyle);
                        }
                    }

                    // A dotted line under the Settings row separates the parameters from the RAP
                    // and Mode Selection rows.
                    gstyle = "epgb5Label";
                    s = "................................";
                    GUI.Label(new Rect(j1, j2 + 0.35f * glo.bs, boxW, 0.5f * glo.bs), s, (GUIStyle)gstyle);


                    j2 = j2 + rowH + glo.sp;

                    // While the RAP submenu is open, the menu area becomes a large RAP box over
                    // the parameter rows and a Back box below it. The highlighted style follows
                    // cursor 0 (RAP) or 1 (Back).
                    if (glo.epgDualRAPF)
                    {
                        // RAP

                        if (glo.epgDualLowerMenuId == 0) gstyle = "epgGrey2Box";
                        else if (glo.epgDualLowerMenuId == 1) gstyle = "epgGrey4Box";

                        str1 = "\n";
                        str1 = str1 + "\n";
                        str1 = str1 + "\n";
                        str1 = str1 + "\n";
                        str1 = str1 + "Hold ENTER";
                        str1 = str1 + "\n";
                        str1 = str1 + "to DELIVER";
                        str1 = str1 + "\n";
                        str1 = str1 + "rapid atrial pacing";
                        GUI.Box(new Rect((v.x), (v.y), 5.8f * glo.bs, 6f * glo.bs), str1, gstyle);


                        gstyle = "epgb5Label";
                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), "RAP", gstyle);

                        gstyle = "epgb6Label";
                        s = glo.paRateRAP.ToString() + "ppm";
                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);

                        gstyle = "epgb5Label";
                        s = "__________________";
                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp + 0.5f * glo.bs, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);

                        gstyle = "epgb5Label";
                        // The RAP bar spans 1 to 19 underscores, unlike the 1 to 18 of the other
                        // bars. Example: min 100, max 500 and a value of 300 give 1 + 9 = 10.
                        barLen = Mathf.RoundToInt(1 + 18 * (glo.paRateRAP - glo.paRateRAPmin) / (glo.paRateRAPmax - glo.paRateRAPmin));
                        s = "";
                        for (int i = 1; i <= barLen; i++) s = s + "_";

                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp + 0.5f * glo.bs - 2, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);
                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp + 0.5f * glo.bs, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);
                        GUI.Label(new Rect(v.x + glo.sp, v.y + glo.sp + 0.5f * glo.bs + 2, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);

                        gstyle = "epgb3Label";
                        s = glo.paRateRAPmin.ToString();
                        GUI.Label(new Rect(v.x + glo.sp, v.y + 1.5f * glo.bs + 2 * glo.sp, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);

                        gstyle = "epgb7Label";
                        s = glo.paRateRAPmax.ToString();
                        GUI.Label(new Rect(v.x + glo.sp, v.y + 1.5f * glo.bs + 2 * glo.sp, 5.8f * glo.bs - 2 * glo.sp, 1 * glo.bs), s, gstyle);

                        // Back
                        if (glo.epgDualLowerMenuId == 0) gstyle = "epgGrey4Box";
                        else if (glo.epgDualLowerMenuId == 1) gstyle = "epgGrey2Box";
                        // Back uses the opposite style pair to the RAP box, so exactly one of the
                        // two is highlighted.
                        GUI.Box(new Rect((v.x), (v.y) + 6f * glo.bs, 5.8f * glo.bs, 2f * glo.bs), "Back", gstyle);


                    }
                    else
                    {
                        // RAP

                        if (glo.epgDualLowerMenuId == 7) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                        // Outside the submenu, row 7 reads Rapid atrial pacing and row 8 reads
                        // Mode Selection, matching the cursor indices used by the up, down and
                        // Enter handlers.
                        GUI.Label(new Rect(j1, j2, dm, rowH), "Rapid atrial pacing", (GUIStyle)gstyle);

                        j2 = j2 + rowH + glo.sp;

                        // Mode Selection

                        if (glo.epgDualLowerMenuId == 8) gstyle = "epgb4Label";
                        else gstyle = "epgb3Label";
                        GUI.Label(new Rect(j1, j2, dm, rowH), "Mode Selection", (GUIStyle)gstyle);

                    }
                }

            }

        }

        // DragWindow is called after every control, so the window can be dragged from any area
        // that an earlier control did not take.
        GUI.DragWindow();
        // The window may move off screen by at most half its size on each side. Example: width 400
        // on a screen 1920 wide keeps x between -200 and 1720.
        if (glo.paPESepgRect.x < -glo.paPESepgRect.width / 2.0f) glo.paPESepgRect.x = -glo.paPESepgRect.width / 2.0f;
        if (glo.paPESepgRect.y < -glo.paPESepgRect.height / 2.0f) glo.paPESepgRect.y = -glo.paPESepgRect.height / 2.0f;
        if (glo.paPESepgRect.x > glo.resX - glo.paPESepgRect.width / 2.0f)
            glo.paPESepgRect.x = glo.resX - glo.paPESepgRect.width / 2.0f;
        if (glo.paPESepgRect.y > glo.resY - glo.paPESepgRect.height / 2.0f)
            glo.paPESepgRect.y = glo.resY - glo.paPESepgRect.height / 2.0f;

        // paPESepgRectG is the same rectangle with y measured from the bottom of the screen.
        // Example: resY 1080, y 100 and height 600 give 1080 - 100 - 600 = 380.
        glo.paPESepgRectG = new Rect(glo.paPESepgRect.x, glo.resY - glo.paPESepgRect.y - glo.paPESepgRect.height,
            glo.paPESepgRect.width, glo.paPESepgRect.height);
    }
}
