/*
 * Projects scene markers into screen space and asks MarkerIndex to draw or hide the tutorial
 * pointer curve for the current tutorial page. Awake looks up the Global, Marker, MarkerIndex,
 * fiber loader and camera objects by absolute scene path. markIndex reads the page id, productTag,
 * iTextId and iActId from Global and converts marker positions or layout offsets into pixel
 * targets. It writes those targets back into Global's iTar fields and then calls iCurvePage1,
 * iCurvePage2 or iCurvePage3 with the matching iRe origin. Awake must run before markIndex, since
 * every field it uses starts out null.
 */
using UnityEngine;

public class Tuto2nav : MonoBehaviour
{
    /// <summary>
    /// Camera GameObject; each projection below fetches its Camera component again through
    /// GetComponent rather than caching it.
    /// </summary>
    private GameObject cam;

    // Scripts
    private Global glo;
    private Marker mark;
    private MarkerIndex markI;
    private LoadA lfA;
    private LoadCT lfCT;
    private LoadV lfV;

    /// <summary>
    /// Every lookup is by absolute hierarchy path, so renaming or moving any of these objects makes
    /// GameObject.Find return null and the GetComponent call throw. Because Awake runs before any
    /// Start or Update, callers of markIndex from those see the fields set.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        // Marker and MarkerIndex live on the same scene object, so both are read from one path.
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
    }

    public void navigation()
    {
    }

    /// <summary>
    /// Each page case first computes its screen targets and stores them in Global, then chooses one
    /// curve to draw. iTextId == 1 takes priority; otherwise iActId chooses the target, and any
    /// other value hides the curve. A page id outside 0 to 13 matches no case, so the previous
    /// curve and targets stay as they were.
    /// </summary>
    public void markIndex()
    {
        // These zero vectors are fresh on every call. They only survive into a target when a case
        // skips every projection, as pages 9, 11 and 12 can when no fiber flag is set.
        Vector3 markL = new Vector3(0, 0, 0);
        Vector3 markR = new Vector3(0, 0, 0);

        switch (glo.tutoPageId)
        {
            // Pages 0, 1 and 13 show no pointer at all.
            case 0: markI.hideIndexCurvePageNow(); break;
            case 1: markI.hideIndexCurvePageNow(); break;
            case 2:
                // For productTag 4, 8 or 9 the "vet" variant of each marker is projected instead
                // of the plain one; every projection in this method repeats the same test.
                // WorldToScreenPoint returns pixel x and y plus depth in z, and only x and y are
                // kept.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                glo.iTar1a1 = new Vector2(markL.x, markL.y);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a2 = new Vector2(markL.x, markL.y);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                glo.iTar1a3 = new Vector2(markL.x, markL.y);
                // Page 2 passes glo.bs as the size argument, while page 3 passes 1.5 times that
                // for the same three-target call.
                if (glo.iTextId == 1) markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 3:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                // Midpoint of two projected markers, for example RA at (100, 200) and LA at (300,
                // 240) give (200, 220).
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                glo.iTar1a2 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                glo.iTar1a3 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                // Both action targets sit left of the ECG strip chosen by ecgSet, one bs above and
                // one bs below its base. With base (500, 300), bs 40 and sp 5: x = 500 - 20 - 10 =
                // 470, and y = 340 and 260.
                glo.iTar2a = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs);
                glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs);

                // Text mode points at three midpoints; action 1 instead forks to the two
                // strip-side points computed above.
                if (glo.iTextId == 1) markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage2(glo.iRe2a, glo.iTar2a, glo.iTar2b, 0.5f * glo.bs, 0, 2);
                    else markI.hideIndexCurvePageNow();
                }
                break;
            case 4:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                // Horizontal centre of the resEPX-wide area offset by sp, raised 2 * sp above the
                // strip base. With sp 10 and resEPX 1000, x = 510.
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                // Uses the centre of the renderer's bounds rather than the transform position, so
                // axis0 needs a Renderer component.
                markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.axis0.GetComponent<Renderer>().bounds.center);
                glo.iTar2a = new Vector2(markL.x, markL.y);
                // Vector2 is a struct, so this copies the value; later changes to iTar1a2 do not
                // move iTar2b.
                glo.iTar2b = glo.iTar1a2;

                // On pages 4 to 7 each mode draws a single curve, so only one target is used at a
                // time.
                if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 5:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                // Page 5 points at the angle180g renderer's centre, and action 1 reuses that same
                // point.
                markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.angle180g.GetComponent<Renderer>().bounds.center);
                glo.iTar1a2 = new Vector2(markR.x, markR.y);

                glo.iTar2a = glo.iTar1a2;
                // Action 2 on page 5 targets the same strip-centre point that pages 4 and 6 store
                // as iTar1a2.
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 6:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                // Page 6 pairs RA with LH, where pages 4 and 5 use RA with LA.
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.axis60.GetComponent<Renderer>().bounds.center);
                glo.iTar2a = new Vector2(markL.x, markL.y);
                glo.iTar2b = glo.iTar1a2;

                if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 7:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                // Page 7 writes to iTar1 rather than iTar1a1, and its text curve reads from iTar1.
                glo.iTar1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.angle180b.GetComponent<Renderer>().bounds.center);
                glo.iTar2a = new Vector2(markL.x, markL.y);

                glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                if (glo.iTextId == 1) markI.iCurvePage1(glo.iRe1, glo.iTar1, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 8:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                glo.iTar1a2 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                // The angle120 renderer centre becomes the third text target, and action 1 points
                // at it through iTar2a.
                markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.angle120.GetComponent<Renderer>().bounds.center);
                glo.iTar1a3 = new Vector2(markL.x, markL.y);

                glo.iTar2a = glo.iTar1a3;

                // Only the first two midpoints feed the text curve; iTar1a3 is stored but not
                // drawn in text mode.
                if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else markI.hideIndexCurvePageNow();
                }
                break;
            case 9:
                // Slot 6's flags are checked in the order A, V, CT, and paId[6] indexes that
                // loader's cPos list. If no flag is set, markL keeps its zero start and the target
                // becomes screen origin.
                if (glo.paFA[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paId[6]]);
                else if (glo.paFV[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                else if (glo.paFCT[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.paId[6]]);
                glo.iTar1 = new Vector2(markL.x, markL.y);

                // Top-right panel anchor, measured from the right edge of the resEPX area and the
                // top of the screen. With sp 10, resEPX 1000, bsL 60, bs 40 and Screen.height 800:
                // x = 10 + 1000 - 270 - 80 - 10 = 650, and y = 800 - 40 - 30 - 60 = 670.
                glo.iTar2a = new Vector2(glo.sp + glo.resEPX - 4.5f * glo.bsL - 2 * glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - glo.bsL);

                if (glo.iTextId == 1)
                {
                    // When paPESu is set, the text pointer forks to both the conduction point and
                    // the top-right panel. Otherwise a single curve is drawn to the conduction
                    // point in iTar1.
                    if (glo.paPESu) markI.iCurvePage2(glo.iRe1, glo.iTar1, glo.iTar2a, 0.75f * glo.bsL, 0, 2);
                    else markI.iCurvePage1(glo.iRe1, glo.iTar1, 0.75f * glo.bsL, 0, 2);
                }
                else
                {
                    // Action 1 on page 9 points at the top-right panel with the larger bsL-based
                    // size.
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.75f * glo.bsL, 0, 2);
                    else markI.hideIndexCurvePageNow();
                }
                break;
            case 10:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a1 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                // Strip-centre point; action 1 reuses it, so text and action 1 share one target
                // here.
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                glo.iTar2a = glo.iTar1a2;
                // Same top-right panel anchor as page 9; action 2 draws to it at 0.75 * bsL.
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - 4.5f * glo.bsL - 2 * glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - glo.bsL);

                // Text mode forks to the RA/LA midpoint and the strip-centre point.
                if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 0.75f * glo.bsL, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 11:
                // The slot 6 point from the V fiber set, once a lead is placed there (as page 9 and
                // 12 check its flags); no lead leaves markL at (0, 0, 0).
                if (glo.paFV[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                // If paFV[6] is false, this target is screen origin from the zero default.
                glo.iTar1a1 = new Vector2(markL.x, markL.y);

                // markL is overwritten here, so the slot 6 point survives only in iTar1a1.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else markL = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else markR = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a2 = new Vector2((markL.x + markR.x) / 2, (markL.y + markR.y) / 2);

                glo.iTar2a = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                // Same panel anchor as pages 9 and 10.
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - 4.5f * glo.bsL - 2 * glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - glo.bsL);

                // The text curve forks to the slot 6 fiber point and the RA/LA midpoint.
                if (glo.iTextId == 1) markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2);
                    else
                    {
                        if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 0.75f * glo.bsL, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            case 12:
                // Same slot 6 lookup as page 9, including the zero fallback when no flag is set.
                if (glo.paFA[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paId[6]]);
                else if (glo.paFV[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                else if (glo.paFCT[6]) markL = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.paId[6]]);
                glo.iTar1 = new Vector2(markL.x, markL.y);

                // Same pair of strip-side points as page 3.
                glo.iTar2a = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs);
                glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - 0.5f * glo.bs - 2 * glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs);

                // iTar1a1 holds the same point as iTar1; neither is drawn by this page's choices
                // below.
                glo.iTar1a1 = new Vector2(markL.x, markL.y);
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX - 4.5f * glo.bsL - 2 * glo.bs - glo.sp, Screen.height - glo.bs - 3 * glo.sp - glo.bsL);

                // iTar2c is written only on this page and is the target for action 3.
                glo.iTar2c = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                // Page 12 never checks iTextId; iActId alone chooses among the forked strip-side
                // pair (1), the top-right panel (2) and the strip centre (3).
                if (glo.iActId == 1) markI.iCurvePage2(glo.iRe2a, glo.iTar2a, glo.iTar2b, 0.5f * glo.bs, 0, 2);
                else
                {
                    if (glo.iActId == 2) markI.iCurvePage1(glo.iRe2b, glo.iTar1a2, 0.75f * glo.bsL, 0, 2);
                    else
                    {
                        if (glo.iActId == 3) markI.iCurvePage1(glo.iRe2c, glo.iTar2c, 2 * glo.bs, 0, 2);
                        else markI.hideIndexCurvePageNow();
                    }
                }
                break;
            // The last page hides the pointer, so no curve carries over after the tutorial ends.
            case 13: markI.hideIndexCurvePageNow(); break;
        }
    }
}
