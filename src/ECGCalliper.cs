/*
 * Lets the user lay up to glo.calN measuring calipers over an ECG trace and reads each one out as
 * a time in ms or a rate in bpm. Each caliper is one horizontal segment and two vertical lines,
 * drawn as Vectrosity lines, and all of its state lives in arrays on the shared Global object.
 * OnGUI handles Shift+X (reset all), Shift+Z (clear the active caliper) and Shift+A (add or
 * cycle), moves unplaced endpoints with the mouse, places them on clicks and drags placed
 * calipers. LateUpdate carries out one-shot request flags that other code sets on Global, then
 * redraws the lines. Awake must run initCalipers before any of this, because every other method
 * indexes the arrays it allocates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

public class ECGCalliper : MonoBehaviour
{
    /// <summary>
    /// Found by scene path in Awake; glo holds all caliper state and mode flags, and mark provides
    /// the click sounds.
    /// </summary>
    private Global glo;
    private Marker mark;
    private TutoGuiActions tutoA;

    /// <summary>
    /// One VectorLine per caliper index, from 0 to glo.calN-1, created in initCalipers; index i in
    /// all three lists and in the Global arrays is the same caliper.
    /// </summary>
    ArrayList hline = new ArrayList();
    ArrayList vline1 = new ArrayList();
    ArrayList vline2 = new ArrayList();

    /// <summary>
    /// Two-point templates; each VectorLine is built from its own List copy of these, so the lines
    /// do not share point storage.
    /// </summary>
    Vector2[] hlinePoints;
    Vector2[] vline1Points;
    Vector2[] vline2Points;

    /// <summary>
    /// Bounds of the area where calipers respond, in mouse coordinates (origin bottom-left, y up),
    /// set by resetCaliperLimits for the current display mode.
    /// </summary>
    int caliperXmin;
    int caliperXmax;
    int caliperYmin;
    int caliperYmax;

    GUIStyle gstyle;
    /// <summary>
    /// Loop index kept as a field; setCaliperLineLabel declares its own local of the same name.
    /// </summary>
    int ii;
    /// <summary>
    /// Pixel tolerance: a drag within dx of the second line moves only that line, and a segment
    /// drag must start more than dx short of it.
    /// </summary>
    int dx;
    /// <summary>
    /// Scales mouse drag deltas by monitor height relative to 1080; a 1440-pixel-high display gives
    /// 1440/1080 ≈ 1.33.
    /// </summary>
    float sx;

    float lw;
    /// <summary>
    /// col0 is used for sim13EGMF mode, col2 for the tutorial, full-screen and window modes, and
    /// col1 otherwise; see setCaliperCol.
    /// </summary>
    Color col0 = new Color(1f, 1f, 1f, 1f);
    Color col1 = new Color(1.0f, 0.5f, 0.0f, 1f);
    Color col2 = new Color(0.8f, 0.3f, 0.8f, 1f);
    string cross = "+";
    string dot = "•";
    /// <summary>
    /// Width of each length label; centring subtracts it so the label's middle sits midway between
    /// the two lines.
    /// </summary>
    float labelW;

    /// <summary>
    /// Set when Shift+A adds a caliper and cleared when that caliper's second endpoint is placed,
    /// so one Shift+A press is taken until a caliper is completed.
    /// </summary>
    bool updateCalF;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();

        // dx and lw are in pixels, and labelW depends on glo.bs, so glo must be found first;
        // initCalipers also needs glo.calN.
        dx = 20;
        sx = 1f * Screen.currentResolution.height / 1080f;
        lw = 2f;
        labelW = 8f * glo.bs;
        initCalipers();
    }

    /// <summary>
    /// OnGUI runs once per GUI event, several times a frame, so each branch below checks the event
    /// type it handles.
    /// </summary>
    void OnGUI()
    {

        GUI.skin = glo.epiSkin;
        GUI.depth = 0;

        if (glo.go && glo.caliperF)
        {
            // The three key branches below all sit inside this KeyDown test; "#" in a Unity
            // keyboard-event string means Shift.
            if (Event.current.type == EventType.KeyDown)
            if (Event.current.Equals(Event.KeyboardEvent("#x")))
            {
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    // resetAllCalipers also sets iCal 0 and aCal 1; hideInActiveCalipers then
                    // hides every caliper from index 1 upward.
                    glo.iCal = 0;
                    glo.aCal = 1;
                    resetAllCalipers();
                    hideInActiveCalipers();
                }
                else if (Event.current.Equals(Event.KeyboardEvent("#z")))
                {
                    resetSeg(glo.iCal);
                }
                else if (Event.current.Equals(Event.KeyboardEvent("#a")) && !updateCalF)
                {
                    // Adds a caliper until calN is reached, after which each press cycles the
                    // active index. With calN 3 and aCal 1: press gives aCal 2, iCal 1; next gives
                    // aCal 3, iCal 2; next gives aCal 4, clamped to 3, and iCal 3, which wraps to
                    // 0.
                    glo.aCal += 1;
                if (glo.aCal > glo.calN)
                    {
                        glo.aCal = glo.calN;
                        glo.iCal += 1;
                    }
                    else
                    {
                        glo.iCal = glo.aCal - 1;
                    }
                if (glo.iCal >= glo.calN)
                    {
                        glo.iCal = 0;
                    }
                // Also recomputes the area limits and colours before the new caliper's lines are
                // activated.
                showActiveCalipers();
                    updateCalF = true;
                }

            // Strict bounds, so a pointer exactly on an edge of the area is outside and nothing
            // below runs except the length labels.
            if (Input.mousePosition.x > caliperXmin && Input.mousePosition.x < caliperXmax && Input.mousePosition.y > caliperYmin && Input.mousePosition.y < caliperYmax)
            {
                setCaliperPosLabel();
                // LateUpdate does not draw Vectrosity lines in these window modes, so the caliper
                // is shown with GUI glyphs: crosses at its ends and a dotted line between them.
                if (glo.ecgWindowMPPF || glo.ecgWindowF || glo.ecgTestShowF)
                {
                    if (glo.caliperPos1LabelF[glo.iCal]) setCaliperPos1Label(glo.iCal);
                    if (glo.caliperPos2LabelF[glo.iCal]) setCaliperPos2Label(glo.iCal);
                    if (glo.caliperPos1LabelF[glo.iCal]) setCaliperLineLabel(glo.iCal);
                }

                // Any endpoint not yet placed follows the mouse; with neither placed, both sit on
                // the cursor and the length reads 0.
                if (!glo.caliperPos1F[glo.iCal] && !glo.caliperPos2F[glo.iCal])
                {
                    carryLine1(glo.iCal);
                    carryLine2(glo.iCal);
                }
                else if (glo.caliperPos1F[glo.iCal] && !glo.caliperPos2F[glo.iCal])
                {
                    carryLine2(glo.iCal);
                }
                else if (!glo.caliperPos1F[glo.iCal] && glo.caliperPos2F[glo.iCal])
                {
                    carryLine1(glo.iCal);
                }

                // The first click places the first endpoint, the second click places the second
                // and releases the Shift+A lock; a completed caliper ignores this block.
                if (Event.current.button == 0 && Event.current.type == EventType.MouseDown)
                {
                    if (!glo.caliperPos1F[glo.iCal] && !glo.caliperPos2F[glo.iCal])
                    {
                        setLine1(glo.iCal);
                    }
                    else if (glo.caliperPos1F[glo.iCal] && !glo.caliperPos2F[glo.iCal])
                    {
                        setLine2(glo.iCal);
                        updateCalF = false;
                    }
                }

                // The same click then selects the last active caliper whose x span contains the
                // pointer, moves its horizontal line to the click height and recentres its label.
                if (Event.current.button == 0 && Event.current.type == EventType.MouseDown)
                {
                    for (ii = 0; ii < glo.aCal; ii++)
                    {
                        if (glo.caliperPos1[ii].x <= glo.caliperPos2[ii].x && Input.mousePosition.x >= glo.caliperPos1[ii].x && Input.mousePosition.x <= glo.caliperPos2[ii].x)
                        {
                            glo.iCal = ii;
                            glo.caliperPos1[glo.iCal].y = Input.mousePosition.y;

                            // Label x centres labelW on the midpoint: x1 100, x2 300, labelW 80
                            // gives 160, so the label spans 160–240. The y is flipped to GUI
                            // coordinates and raised 1.5·bs above the line.
                            glo.caliperLabelPos[glo.iCal] = new Vector2(((glo.caliperPos1[glo.iCal].x + glo.caliperPos2[glo.iCal].x) - labelW) / 2, glo.resY - glo.caliperPos1[glo.iCal].y - 1.5f * glo.bs);
                        }
                        else if (glo.caliperPos1[ii].x > glo.caliperPos2[ii].x && Input.mousePosition.x <= glo.caliperPos1[ii].x && Input.mousePosition.x >= glo.caliperPos2[ii].x)
                        {
                            glo.iCal = ii;
                            glo.caliperPos1[glo.iCal].y = Input.mousePosition.y;

                            glo.caliperLabelPos[glo.iCal] = new Vector2(((glo.caliperPos1[glo.iCal].x + glo.caliperPos2[glo.iCal].x) - labelW) / 2, glo.resY - glo.caliperPos1[glo.iCal].y - 1.5f * glo.bs);
                        }
                    }
                }

                // Drags in the bottom 4·bs pixels are ignored.
                if (Event.current.button == 0 && Event.current.type == EventType.MouseDrag && Input.mousePosition.y > 4 * glo.bs)
                {
                    if (glo.caliperPos1[glo.iCal].x <= glo.caliperPos2[glo.iCal].x && Input.mousePosition.x >= glo.caliperPos1[glo.iCal].x && Input.mousePosition.x < glo.caliperPos2[glo.iCal].x - dx)
                    {
                        dragSeg(glo.iCal);
                    }
                    else if (glo.caliperPos1[glo.iCal].x > glo.caliperPos2[glo.iCal].x && Input.mousePosition.x <= glo.caliperPos1[glo.iCal].x && Input.mousePosition.x > glo.caliperPos2[glo.iCal].x + dx)
                    {
                        dragSeg(glo.iCal);
                    }

                    else if (Mathf.Abs(Input.mousePosition.x - glo.caliperPos2[glo.iCal].x) < dx)
                    {
                        dragLine2(glo.iCal);
                    }
                }
            }

            // Length labels are drawn for every active caliper on every GUI event, even when the
            // pointer is outside the area.
            setCaliperLengthLabels();
        }
    }

    /// <summary>
    /// Each request flag is cleared once handled; if show and hide-all are both set in one frame,
    /// hide-all runs later and wins.
    /// </summary>
    void LateUpdate()
    {
        if (glo.go)
        {
            if (glo.showActiveCalipers)
            {
                showActiveCalipers();
                glo.showActiveCalipers = false;
            }

            if (glo.hideAllCalipers)
            {
                hideAllCalipers();
                glo.hideAllCalipers = false;
            }

            if (glo.hideInActiveCalipers)
            {
                hideInActiveCalipers();
                glo.hideInActiveCalipers = false;
            }

            if (glo.resetAllCalipers)
            {
                resetAllCalipers();
                glo.resetAllCalipers = false;
            }

            // Lines are recoloured and drawn only outside the window modes; inside them OnGUI
            // draws the glyphs instead.
            if (!glo.ecgWindowMPPF && !glo.ecgWindowF && !glo.ecgTestShowF)
            {
                if (glo.setCaliperColF)
                {
                    setCaliperCol();
                    glo.setCaliperColF = false;
                }
                if (glo.caliperF)
                {
                    drawActiveCalipers();
                }
            }
        }
    }

    /// <summary>
    /// Allocates every per-caliper array on Global with length calN; later code assumes calN does
    /// not change after this.
    /// </summary>
    private void initCalipers()
    {
        glo.caliperPos1F = new bool[glo.calN];
        glo.caliperPos2F = new bool[glo.calN];
        glo.caliperPos1LabelF = new bool[glo.calN];
        glo.caliperPos2LabelF = new bool[glo.calN];
        glo.caliperPos1 = new Vector2[glo.calN];
        glo.caliperPos2 = new Vector2[glo.calN];
        glo.caliperLabelPos = new Vector2[glo.calN];
        glo.caliperLms = new int[glo.calN];
        glo.caliperLpx = new int[glo.calN];

        hlinePoints = new Vector2[2];
        hlinePoints[0] = new Vector2(0, 0);
        hlinePoints[1] = new Vector2(0, 0);

        // The lists are filled with nulls first so the next loop can assign each slot by index.
        for (int i = 0; i < glo.calN; i++)
        {
            hline.Add(null);
        }
        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline = new VectorLine("hline", new List<Vector2>(hlinePoints), null, lw, LineType.Continuous, Joins.Fill);
            tline.drawDepth = 0;
            // Lines start hidden; showActiveCalipers activates them.
            tline.active = false;
            tline.SetColor(col1);
            hline[i] = tline;
        }

        vline1Points = new Vector2[2];
        vline1Points[0] = new Vector2(0, 0);
        vline1Points[1] = new Vector2(0, 0);
        for (int i = 0; i < glo.calN; i++)
        {
            vline1.Add(null);
        }
        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline = new VectorLine("vline1", new List<Vector2>(vline1Points), null, lw, LineType.Continuous, Joins.Fill);
            tline.drawDepth = 0;
            tline.active = false;
            tline.SetColor(col1);
            vline1[i] = tline;
        }

        vline2Points = new Vector2[2];
        vline2Points[0] = new Vector2(0, 0);
        vline2Points[1] = new Vector2(0, 0);
        for (int i = 0; i < glo.calN; i++)
        {
            vline2.Add(null);
        }
        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline = new VectorLine("vline2", new List<Vector2>(vline2Points), null, lw, LineType.Continuous, Joins.Fill);
            tline.drawDepth = 0;
            tline.active = false;
            tline.SetColor(col1);
            vline2[i] = tline;
        }

        for (int i = 0; i < glo.calN; i++)
        {
            glo.caliperLabelPos[i] = new Vector2(0f, 0f);
        }
    }

    /// <summary>
    /// Limits are recomputed first because the caliper area depends on the current display mode.
    /// </summary>
    private void showActiveCalipers()
    {
        resetCaliperLimits();
        setCaliperCol();

        if (!glo.ecgWindowMPPF && !glo.ecgWindowF && !glo.ecgTestShowF)
        {
            // Activates only indices below aCal; higher indices keep their current visibility.
            for (int i = 0; i < glo.aCal; i++)
            {
                VectorLine tline;

                tline = (VectorLine)hline[i];
                tline.active = true;
                hline[i] = tline;

                tline = (VectorLine)vline1[i];
                tline.active = true;
                vline1[i] = tline;

                tline = (VectorLine)vline2[i];
                tline.active = true;
                vline2[i] = tline;
            }
        }
    }

    /// <summary>
    /// Hides only the calipers counted in aCal.
    /// </summary>
    private void hideActiveCalipers()
    {
        for (int i = 0; i < glo.aCal; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.active = false;
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.active = false;
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.active = false;
            vline2[i] = tline;
        }
    }

    private void hideAllCalipers()
    {
        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.active = false;
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.active = false;
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.active = false;
            vline2[i] = tline;
        }
    }

    /// <summary>
    /// Hides indices from aCal up to calN-1, so calipers not yet added stay invisible.
    /// </summary>
    private void hideInActiveCalipers()
    {
        for (int i = glo.aCal; i < glo.calN; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.active = false;
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.active = false;
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.active = false;
            vline2[i] = tline;
        }
    }

    /// <summary>
    /// Zeroes the line points, clears the placed and label flags, parks both endpoints at the
    /// area's top-right corner and puts the label at the pointer. The corner comes from the limits
    /// last computed by resetCaliperLimits.
    /// </summary>
    private void resetAllCalipers()
    {
        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.points2[0] = new Vector2(0, 0);
            tline.points2[1] = new Vector2(0, 0);
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.points2[0] = new Vector2(0, 0);
            tline.points2[1] = new Vector2(0, 0);
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.points2[0] = new Vector2(0, 0);
            tline.points2[1] = new Vector2(0, 0);
            vline2[i] = tline;

            glo.caliperPos1F[i] = false;
            glo.caliperPos1LabelF[i] = false;
            glo.caliperPos2F[i] = false;
            glo.caliperPos2LabelF[i] = false;
            glo.caliperPos1[i] = new Vector2(caliperXmax, caliperYmax);
            glo.caliperPos2[i] = new Vector2(caliperXmax, caliperYmax);
            glo.caliperLabelPos[i] = new Vector2(Input.mousePosition.x, glo.resY - Input.mousePosition.y - 1.5f * glo.bs);
            glo.caliperLms[i] = 0;
            glo.caliperLpx[i] = 0;
        }

        // Leaves one active caliper, index 0, with no endpoints placed.
        glo.iCal = 0;
        glo.aCal = 1;
    }

    /// <summary>
    /// Mode flags are tested in a fixed priority order, so when several are set the earliest branch
    /// decides the area.
    /// </summary>
    private void resetCaliperLimits()
    {
        if (glo.fullScreenECGF)
        {
            caliperXmin = (int)(glo.gStart12.x + glo.sp);
            caliperXmax = caliperXmin + glo.resECGX - 2 * glo.sp;
            // Y is counted up from the bottom: the top sits titleSize + 2·sp below the screen top,
            // and the area is resECGY high.
            caliperYmin = glo.resY - (glo.titleSize + 2 * glo.sp) - glo.resECGY;
            caliperYmax = glo.resY - (glo.titleSize + 2 * glo.sp);
        }
        else if (glo.ecgWindowMPPF)
        {
            caliperXmin = (int)glo.ecgRectMPP.xMin;
            caliperXmax = (int)glo.ecgRectMPP.xMax;
            caliperYmin = (int)glo.ecgRectMPP.yMin;
            caliperYmax = (int)glo.ecgRectMPP.yMax;
        }
        else if (glo.ecgWindowF)
        {
            caliperXmin = (int)glo.ecgRect.xMin;
            caliperXmax = (int)glo.ecgRect.xMax;
            caliperYmin = (int)glo.ecgRect.yMin;
            caliperYmax = (int)glo.ecgRect.yMax;
        }
        else if (glo.ecgTestShowF)
        {
            caliperXmin = (int)glo.ecgTestRect.xMin;
            caliperXmax = (int)glo.ecgTestRect.xMax;
            caliperYmin = (int)glo.ecgTestRect.yMin;
            caliperYmax = (int)glo.ecgTestRect.yMax;
        }
        else if (glo.tuto12ECGF)
        {
            caliperXmin = (int)(glo.gStart12.x + glo.sp);
            caliperXmax = caliperXmin + glo.resECGX - glo.bsL - 2 * glo.sp;
            // The trace band of height resECGY is centred in a panel of height resEPY; with resEPY
            // 600 and resECGY 400 the band is inset 100 pixels at top and bottom.
            caliperYmin = (int)(glo.resY - glo.titleSize - 2 * glo.sp - glo.resEPY + (glo.resEPY - glo.resECGY) / 2f);
            caliperYmax = (int)(glo.resY - glo.titleSize - 2 * glo.sp - (glo.resEPY - glo.resECGY) / 2f);
        }
        else if (glo.tuto13EGMF)
        {
            caliperXmin = (int)(glo.gStart13e.x + glo.sp);
            caliperXmax = caliperXmin + glo.resECGX - glo.bsL - 2 * glo.sp;
            caliperYmin = (int)(glo.resY - glo.titleSize - 2 * glo.sp - glo.resEPY + (glo.resEPY - glo.resECGY) / 2f);
            caliperYmax = (int)(glo.resY - glo.titleSize - 2 * glo.sp - (glo.resEPY - glo.resECGY) / 2f);
        }
        else if (glo.tuto15CSPF)
        {
            caliperXmin = (int)(glo.gStart15.x + glo.sp);
            caliperXmax = caliperXmin + glo.resECGX - 2 * glo.sp;
            caliperYmin = (int)(glo.resY - glo.titleSize - 2 * glo.sp - glo.resEPY + (glo.resEPY - glo.resECGY) / 2f);
            caliperYmax = (int)(glo.resY - glo.titleSize - 2 * glo.sp - (glo.resEPY - glo.resECGY) / 2f);
        }
        else
        {
            caliperXmin = (int)glo.gSBase[glo.ecgSet].x;
            caliperXmax = (int)(glo.gSBase[glo.ecgSet].x + glo.gSize.x - 2 * glo.sp);
            // Default area is a band of pauseHeight centred on the set's base y; pauseHeight 101
            // floors to 50, giving y−50 to y+50.
            caliperYmin = (int)glo.gSBase[glo.ecgSet].y - Mathf.FloorToInt(glo.pauseHeight / 2f);
            caliperYmax = (int)glo.gSBase[glo.ecgSet].y + Mathf.FloorToInt(glo.pauseHeight / 2f);
        }
    }

    /// <summary>
    /// Picks one colour and applies it to all calN lines, hidden ones included.
    /// </summary>
    private void setCaliperCol()
    {
        Color td;
        if (glo.sim13EGMF)
        {
            td = col0;
        }
        else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
        {
            td = col2;
        }
        else if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
        {
            if (glo.brightF)
            {
                td = col2;
            }
            else
            {
                td = col1;
            }
        }
        else
        {
            td = col1;
        }

        for (int i = 0; i < glo.calN; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.SetColor(td);
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.SetColor(td);
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.SetColor(td);
            vline2[i] = tline;
        }
    }

    /// <summary>
    /// The horizontal segment runs at the first endpoint's height to the second's x; both vertical
    /// lines span the full area height from caliperYmin to caliperYmax.
    /// </summary>
    private void drawActiveCalipers()
    {
        for (int i = 0; i < glo.aCal; i++)
        {
            VectorLine tline;

            tline = (VectorLine)hline[i];
            tline.points2[0] = glo.caliperPos1[i];
            tline.points2[1] = new Vector2(glo.caliperPos2[i].x, glo.caliperPos1[i].y);
            tline.Draw();
            hline[i] = tline;

            tline = (VectorLine)vline1[i];
            tline.points2[0] = new Vector2(glo.caliperPos1[i].x, caliperYmax);
            tline.points2[1] = new Vector2(glo.caliperPos1[i].x, caliperYmin);
            tline.Draw();
            vline1[i] = tline;

            tline = (VectorLine)vline2[i];
            tline.points2[0] = new Vector2(glo.caliperPos2[i].x, caliperYmax);
            tline.points2[1] = new Vector2(glo.caliperPos2[i].x, caliperYmin);
            tline.Draw();
            vline2[i] = tline;
        }
    }

    /// <summary>
    /// Draws a 20×20 cross centred on the pointer; y is flipped from mouse to GUI coordinates with
    /// resY.
    /// </summary>
    private void setCaliperPosLabel()
    {
        // Unlike setCaliperCol, the productTag and tutoLevelId test comes first here, so it
        // overrides sim13EGMF for the style.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
        {
            if (glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF)
            {
                gstyle = "mdt0Label";
            }
            else
            {
                gstyle = "mdt1gLabel";
            }
        }
        else if (glo.sim13EGMF)
        {
            gstyle = "ecgoLabel";
        }
        else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
        {
            gstyle = "ecgpLabel";
        }
        else
        {
            gstyle = "ecgoLabel";
        }

        GUI.Label(new Rect(Input.mousePosition.x - 10, glo.resY - Input.mousePosition.y - 10, 20, 20), cross.ToString(), gstyle);
    }

    private void setCaliperPos1Label(int id)
    {
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
        {
            if (glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF)
            {
                gstyle = "mdt0Label";
            }
            else
            {
                gstyle = "mdt1gLabel";
            }
        }
        else if (glo.sim13EGMF)
        {
            gstyle = "ecgoLabel";
        }
        else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
        {
            gstyle = "ecgpLabel";
        }
        else
        {
            gstyle = "ecgoLabel";
        }

        GUI.Label(new Rect(glo.caliperPos1[id].x - 10, glo.resY - glo.caliperPos1[id].y - 10, 20, 20), cross.ToString(), gstyle);
    }

    private void setCaliperPos2Label(int id)
    {
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
        {
            if (glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF)
            {
                gstyle = "mdt0Label";
            }
            else
            {
                gstyle = "mdt1gLabel";
            }
        }
        else if (glo.sim13EGMF)
        {
            gstyle = "ecgoLabel";
        }
        else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
        {
            gstyle = "ecgpLabel";
        }
        else
        {
            gstyle = "ecgoLabel";
        }

        GUI.Label(new Rect(glo.caliperPos2[id].x - 10, glo.resY - glo.caliperPos2[id].y - 10, 20, 20), cross.ToString(), gstyle);
    }

    /// <summary>
    /// Draws a dot every px pixels strictly between the two endpoints. With x1 100 and x2 155, lim
    /// is floor(55/10) = 5, so dots fall at 110, 120, 130 and 140, each shifted by lx to centre the
    /// glyph.
    /// </summary>
    private void setCaliperLineLabel(int id)
    {
        int px = 10;
        int lx = 5;
        int lim = Mathf.FloorToInt(Mathf.Abs(glo.caliperPos2[id].x - glo.caliperPos1[id].x) / px);

        // When the span is 20 pixels or less, lim is at most 2 and one dot or none is drawn.
        for (int ii = 1; ii < lim; ii++)
        {
            Vector2 pos;
            if (glo.caliperPos2[id].x > glo.caliperPos1[id].x)
            {
                pos = new Vector2(glo.caliperPos1[id].x + (ii * px) - lx, glo.resY - glo.caliperPos1[id].y - lx);
            }
            else
            {
                pos = new Vector2(glo.caliperPos1[id].x - (ii * px) - lx, glo.resY - glo.caliperPos1[id].y - lx);
            }

            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
            {
                if (glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF)
                {
                    gstyle = "mdt0Label";
                }
                else
                {
                    gstyle = "mdt1gLabel";
                }
            }
            else if (glo.sim13EGMF)
            {
                gstyle = "ecgoLabel";
            }
            else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
            {
                gstyle = "ecgpLabel";
            }
            else
            {
                gstyle = "ecgoLabel";
            }

            GUI.Label(new Rect(pos.x, pos.y, px, px), dot.ToString(), gstyle);
        }
    }

    /// <summary>
    /// Converts each active caliper's horizontal pixel span to milliseconds, optionally to bpm, and
    /// draws it at the stored label position.
    /// </summary>
    private void setCaliperLengthLabels()
    {
        for (int i = 0; i < glo.aCal; i++)
        {
            glo.caliperLpx[i] = Mathf.Abs(Mathf.FloorToInt(glo.caliperPos2[i].x - glo.caliperPos1[i].x));

            float td = 0;
            if (glo.ecgWindowF)
            {
                // Window modes use 40/5.5 ≈ 7.27 ms per pixel at 1500 pixels wide or more, scaled
                // up for narrower rects: a width of 1000 gives 1.5 × 7.27 ≈ 10.9 ms per pixel.
                if (glo.ecgRect.width >= 1500f)
                {
                    td = 40f / 5.5f;
                }
                else
                {
                    td = 1500f / glo.ecgRect.width * 40f / 5.5f;
                }
                // Example at full width: a 110-pixel span gives round(7.27 × 110) = 800 ms.
                glo.caliperLms[i] = Mathf.RoundToInt(td * glo.caliperLpx[i]);
            }
            else if (glo.ecgTestShowF)
            {
                if (glo.ecgTestRect.width >= 1500f)
                {
                    td = 40f / 5.5f;
                }
                else
                {
                    td = 1500f / glo.ecgTestRect.width * 40f / 5.5f;
                }
                glo.caliperLms[i] = Mathf.RoundToInt(td * glo.caliperLpx[i]);
            }
            else
            {
                // Otherwise ms = 10 · pixels / (resECGsf · ecgSpeedR); a divisor product of 2
                // turns 100 pixels into 500 ms.
                glo.caliperLms[i] = Mathf.RoundToInt(10f * glo.caliperLpx[i] / (glo.resECGsf * glo.ecgSpeedR));
            }

            float tb;
            // A zero-length caliper shows 0 bpm rather than dividing by zero; 800 ms gives
            // 60000/800 = 75 bpm.
            if (glo.caliperLms[i] > 0)
            {
                tb = Mathf.RoundToInt(60000f / glo.caliperLms[i]);
            }
            else
            {
                tb = 0f;
            }

            string ts;
            if (glo.caliperModeF)
            {
                ts = tb.ToString() + "bpm";
            }
            else
            {
                ts = glo.caliperLms[i].ToString() + "ms";
            }

            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71)
            {
                if (glo.brightF || glo.tuto12ECGF || glo.tuto15CSPF)
                {
                    gstyle = "mdt2Label";
                }
                else
                {
                    gstyle = "mdt1gLabel";
                }
            }
            else if (glo.iCal == i)
            {
                gstyle = "ecgoLabel";
            }
            else if (glo.sim13EGMF)
            {
                gstyle = "largewcLabel2";
            }
            else if (glo.tuto12ECGF || glo.tuto15CSPF || glo.fullScreenECGF || glo.ecgWindowF || glo.ecgTestShowF)
            {
                gstyle = "ecgpLabel";
            }
            else
            {
                gstyle = "ecgoLabel";
            }

            GUI.Label(new Rect(glo.caliperLabelPos[i].x, glo.caliperLabelPos[i].y, labelW, glo.bs), ts, gstyle);
        }
    }

    /// <summary>
    /// With only one endpoint placed, the label sits at that endpoint instead of being centred.
    /// </summary>
    private void carryLine1(int id)
    {
        glo.caliperPos1[id] = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        glo.caliperLabelPos[id] = new Vector2(glo.caliperPos1[id].x, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    /// <summary>
    /// The label is recentred between both ends as the second end follows the mouse.
    /// </summary>
    private void carryLine2(int id)
    {
        glo.caliperPos2[id] = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        glo.caliperLabelPos[id] = new Vector2(((glo.caliperPos1[id].x + glo.caliperPos2[id].x) - labelW) / 2, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    /// <summary>
    /// Moves both ends by the same scaled delta; if either would leave [caliperXmin, caliperXmax],
    /// the whole move is undone, so the caliper keeps its width and never crosses the edge. Only x
    /// changes.
    /// </summary>
    private void dragSeg(int id)
    {
        glo.caliperPos1[id].x += sx * Event.current.delta.x;
        glo.caliperPos2[id].x += sx * Event.current.delta.x;
        if (glo.caliperPos1[id].x < caliperXmin || glo.caliperPos2[id].x < caliperXmin)
        {
            glo.caliperPos1[id].x -= sx * Event.current.delta.x;
            glo.caliperPos2[id].x -= sx * Event.current.delta.x;
        }
        else if (glo.caliperPos1[id].x > caliperXmax || glo.caliperPos2[id].x > caliperXmax)
        {
            glo.caliperPos1[id].x -= sx * Event.current.delta.x;
            glo.caliperPos2[id].x -= sx * Event.current.delta.x;
        }
        glo.caliperLabelPos[id] = new Vector2(((glo.caliperPos1[id].x + glo.caliperPos2[id].x) - labelW) / 2, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    /// <summary>
    /// Same limit rule as dragSeg, applied to the second line alone; the first line stays put, so
    /// the span and reading change.
    /// </summary>
    private void dragLine2(int id)
    {
        glo.caliperPos2[id].x += sx * Event.current.delta.x;
        if (glo.caliperPos2[id].x < caliperXmin)
        {
            glo.caliperPos2[id].x -= sx * Event.current.delta.x;
        }
        else if (glo.caliperPos2[id].x > caliperXmax)
        {
            glo.caliperPos2[id].x -= sx * Event.current.delta.x;
        }
        glo.caliperLabelPos[id] = new Vector2(((glo.caliperPos1[id].x + glo.caliperPos2[id].x) - labelW) / 2, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    /// <summary>
    /// Locks the first endpoint at the click and turns on its cross and dotted-line markers.
    /// </summary>
    private void setLine1(int id)
    {
        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

        glo.caliperPos1[id] = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        glo.caliperPos1F[id] = true;
        glo.caliperPos1LabelF[id] = true;
        glo.caliperLabelPos[id] = new Vector2(glo.caliperPos1[id].x, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    private void setLine2(int id)
    {
        if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();

        // The second endpoint takes the first one's y, so the measuring segment stays horizontal
        // whatever the click height.
        glo.caliperPos2[id] = new Vector2(Input.mousePosition.x, glo.caliperPos1[id].y);
        glo.caliperPos2F[id] = true;
        glo.caliperPos2LabelF[id] = true;
        glo.caliperLabelPos[id] = new Vector2(((glo.caliperPos1[id].x + glo.caliperPos2[id].x) - labelW) / 2, glo.resY - glo.caliperPos1[id].y - 1.5f * glo.bs);
    }

    /// <summary>
    /// Clears only the flags: positions stay, but both ends then follow the mouse again, and the
    /// next two clicks place them afresh. aCal and updateCalF are left unchanged.
    /// </summary>
    private void resetSeg(int id)
    {
        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();

        glo.caliperPos1F[id] = false;
        glo.caliperPos1LabelF[id] = false;

        glo.caliperPos2F[id] = false;
        glo.caliperPos2LabelF[id] = false;
    }
}
