/*
 * Places on-screen pointers for the pages of a tutorial. For the current page it projects 3D
 * positions from the scene into screen pixels and stores them in shared fields of the Global
 * component. It then asks the MarkerIndex component to draw one of its curve layouts toward those
 * points. Awake caches the Global, Marker, MarkerIndex, fiber loaders and camera once, and
 * markIndexR must run after that. Each call of markIndexR reads the page id, text id and action id
 * from Global. Targets come from fiber point arrays, renderer bounds, marker transforms, mesh
 * vertices or fixed layout sizes, and pages with nothing to point at hide the curves instead.
 */
using UnityEngine;

/// <summary>
/// Keeps no tutorial state of its own beyond cached references. markIndexR writes its screen
/// targets into Global fields (iTar1, iTar1a1 to iTar1a4, iTar2a to iTar2c), which are then passed
/// as arguments to the MarkerIndex calls.
/// </summary>
public class Tuto15nav : MonoBehaviour
{
    /// <summary>
    /// Scene objects looked up by hierarchy path inside the page cases of markIndexR. Each case
    /// calls GameObject.Find again before reading them, so a value left from an earlier page is not
    /// relied on.
    /// </summary>
    private GameObject cam, svc, ivc, pt, ll, rl, tv, pv, av, bv, aa, lipv, lspv, ripv, rspv;

    /// <summary>
    /// Components fetched once in Awake from fixed root paths. If a path is missing or its object
    /// is inactive, Find returns null and the chained GetComponent throws. So /Scr, /Marker,
    /// /Fiber/A, /Fiber/CT, /Fiber/V and the camera path must exist when this object wakes.
    /// </summary>
    private Global glo;
    private Marker mark;
    private MarkerIndex markI;
    private LoadA lfA;
    private LoadCT lfCT;
    private LoadV lfV;
    /// <summary>
    /// Vertex array read from the coronary tree mesh in pages 8 and 9. It is refilled on each of
    /// those calls, so it reflects the mesh as it was at the last call.
    /// </summary>
    private Vector3[] cav;


    /// <summary>
    /// Runs before any Start, so markIndexR does not need to search the hierarchy for these
    /// references. The camera is kept as a GameObject, and its Camera component is fetched again at
    /// each projection.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        // The Camera on this object does all WorldToScreenPoint projections below, so its pose at
        // call time decides where each target lands.
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
    }

    public void navigation()
    {
    }

    /// <summary>
    /// Dispatches on glo.tutoPageId. Each case projects its targets to screen pixels (origin
    /// bottom-left), stores only x and y in glo and drops the depth in z, then picks one call. When
    /// a case checks iTextId, a value of 1 wins over iActId; otherwise iActId picks an action, and
    /// any unmatched value hides the curves. The digit in iCurvePage1 to iCurvePage4 matches the
    /// count of target points passed. Targets are computed anew on each call, so they follow a
    /// moving camera only if this is called again.
    /// </summary>
    public void markIndexR()
    {
        // Scratch vectors reused across cases. In later cases wTar, wRes, cTar and posStart all
        // hold raw WorldToScreenPoint results, whatever their names suggest.
        Vector3 wTar = new Vector3();
        Vector3 wRes = new Vector3();
        Vector3 cTar = new Vector3();
        Vector3 posStart; Vector3 pos1; Vector3 pos2; Vector3 pos3;
        // Page ids with no case here, such as 19 or any id above 41, reach default and leave the
        // current curve untouched. The listed empty pages hide it instead.
        switch (glo.tutoPageId)
        {
            case 0:
                // The glo ids index cPos directly, so each must lie within its fiber array or the
                // lookup throws.
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdHIS]);
                glo.iTar1 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdLA]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                glo.iTar1a2 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                glo.iTar1a3 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                glo.iTar1a4 = new Vector2(wTar.x, wTar.y);

                // The text step points at the single CT target with a size of 4 * bs. Action 1
                // links the two A fiber points, and action 2 links the two V fiber points.
                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar1, 4 * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage2(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage2(glo.iRe2b, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();

                break;
            // Targets on this page use bounds.center, the middle of each renderer's world-space
            // bounding box, rather than the transform position.
            case 1:
                svc = GameObject.Find("/Anatomy/V_Subclavian");
                ivc = GameObject.Find("/Anatomy/V_Vena_Cava_Inf");
                pt = GameObject.Find("/Anatomy/A_Pulmonary_Trunk");
                ll = GameObject.Find("/Anatomy/R_Lung_Left");
                rl = GameObject.Find("/Anatomy/R_Lung_Right");

                posStart = svc.GetComponent<Renderer>().bounds.center;
                // Moves from the center to a point near the lower edge of the box: x goes to 2
                // units short of the right extent, y drops by the full half-height, and z is
                // unchanged. With center (0, 5, 0) and extents (4, 3, 1), the point is (2, 2, 0).
                pos1 = new Vector3(svc.GetComponent<Renderer>().bounds.extents.x - 2, -1 * svc.GetComponent<Renderer>().bounds.extents.y, 0);
                pos2 = posStart + pos1;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(pos2);
                glo.iTar1a1 = new Vector2(pos3.x, pos3.y);

                posStart = ivc.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a2 = new Vector2(pos3.x, pos3.y);

                posStart = pt.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a3 = new Vector2(pos3.x, pos3.y);

                posStart = ll.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                // The two lung centers go into iTar2a and iTar2b, and on this page only action 3
                // uses them.
                glo.iTar2a = new Vector2(pos3.x, pos3.y);

                posStart = rl.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2b = new Vector2(pos3.x, pos3.y);

                // This page has no iTextId branch, so only iActId picks the curve. Action 2 points
                // at the single trunk target.
                if (glo.iActId == 1)
                    markI.iCurvePage2(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar1a3, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage2(glo.iRe2c, glo.iTar2a, glo.iTar2b, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();

                break;
            // Uses the same subclavian offset as page 1, but the result goes to iTar2a here.
            // iTar2c comes from the A fiber array rather than from a renderer.
            case 2:
                svc = GameObject.Find("/Anatomy/V_Subclavian");
                ivc = GameObject.Find("/Anatomy/V_Vena_Cava_Inf");

                posStart = svc.GetComponent<Renderer>().bounds.center;
                pos1 = new Vector3(svc.GetComponent<Renderer>().bounds.extents.x - 2, -1 * svc.GetComponent<Renderer>().bounds.extents.y, 0);
                pos2 = posStart + pos1;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(pos2);
                glo.iTar2a = new Vector2(pos3.x, pos3.y);

                posStart = ivc.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2b = new Vector2(pos3.x, pos3.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdCS2a]);
                glo.iTar2c = new Vector2(wTar.x, wTar.y);

                // The text step uses all three targets at once. Actions 1, 2 and 3 then each point
                // at one of them, in the order a, b, c.
                if (glo.iTextId == 1)
                    markI.iCurvePage3(glo.iRe1, glo.iTar2a, glo.iTar2b, glo.iTar2c, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage1(glo.iRe2c, glo.iTar2c, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();

                break;
            // Projects three renderer centers, one per action. There is no text step branch on
            // this page.
            case 3:
                tv = GameObject.Find("/Anatomy/H_Tricuspid_Valve");
                pv = GameObject.Find("/Anatomy/H_Pulmonary_Valve");
                pt = GameObject.Find("/Anatomy/A_Pulmonary_Trunk");
                posStart = tv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2a = new Vector2(pos3.x, pos3.y);
                posStart = pv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2b = new Vector2(pos3.x, pos3.y);
                posStart = pt.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2c = new Vector2(pos3.x, pos3.y);

                if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage1(glo.iRe2c, glo.iTar2c, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();

                break;
            // This page has nothing to point at, so it hides the curves at once.
            case 4: markI.hideIndexCurvePageNow(); break;
            // The four vein centers are stored in the order lipv, lspv, rspv, ripv, which differs
            // from the Find order, where ripv comes before rspv. The center of aa goes to iTar2b.
            case 5:
                lipv = GameObject.Find("/Anatomy/V_Pulmonary_Left_Inf");
                lspv = GameObject.Find("/Anatomy/V_Pulmonary_Left_Sup");
                ripv = GameObject.Find("/Anatomy/V_Pulmonary_Right_Inf");
                rspv = GameObject.Find("/Anatomy/V_Pulmonary_Right_Sup");
                aa = GameObject.Find("/Anatomy/A_Aortic_Arch");

                posStart = lipv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a1 = new Vector2(pos3.x, pos3.y);

                posStart = lspv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a2 = new Vector2(pos3.x, pos3.y);

                posStart = rspv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a3 = new Vector2(pos3.x, pos3.y);

                posStart = ripv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar1a4 = new Vector2(pos3.x, pos3.y);

                posStart = aa.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2b = new Vector2(pos3.x, pos3.y);

                // The text step and action 1 draw the same four-target curve over the veins and
                // differ only in the first argument taken from glo. Action 2 points at the aa
                // center with a size of 1.5 * bs.
                if (glo.iTextId == 1)
                    markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage4(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            // Projects a single renderer center, which only action 1 uses.
            case 6:
                av = GameObject.Find("/Anatomy/H_Aortic_Valve");
                posStart = av.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2a = new Vector2(pos3.x, pos3.y);

                if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            // Works the same way as page 6, but for the bv renderer.
            case 7:
                bv = GameObject.Find("/Anatomy/H_Bicuspid_Valve");
                posStart = bv.GetComponent<Renderer>().bounds.center;
                pos3 = cam.GetComponent<Camera>().WorldToScreenPoint(posStart);
                glo.iTar2a = new Vector2(pos3.x, pos3.y);

                if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 1.5f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 8:
                // Selected vertex positions are passed to WorldToScreenPoint exactly as stored in
                // the mesh. The four ids from glo must be valid vertex indices or the array access
                // throws.
                cav = GameObject.Find("/Anatomy/A_Coronary_Tree").GetComponent<MeshFilter>().mesh.vertices;
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLADid]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLCXid]);
                glo.iTar1a2 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischRCAid]);
                glo.iTar1a3 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLMCAid]);
                glo.iTar1a4 = new Vector2(wTar.x, wTar.y);

                // Both branches draw all four vessel points, and only their first argument
                // differs.
                if (glo.iTextId == 1)
                    markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage4(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;

            case 9:
                // Makes the same four projections as page 8. Here each action points at one vessel
                // point, and iTar1a4 appears only in the text step.
                cav = GameObject.Find("/Anatomy/A_Coronary_Tree").GetComponent<MeshFilter>().mesh.vertices;
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLADid]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLCXid]);
                glo.iTar1a2 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischRCAid]);
                glo.iTar1a3 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(cav[glo.ischLMCAid]);
                glo.iTar1a4 = new Vector2(wTar.x, wTar.y);

                if (glo.iTextId == 1)
                    markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar1a2, glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage1(glo.iRe2c, glo.iTar1a3, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            // Pages 10 to 15 have no targets and hide the curves.
            case 10: markI.hideIndexCurvePageNow(); break;
            case 11: markI.hideIndexCurvePageNow(); break;
            case 12: markI.hideIndexCurvePageNow(); break;
            case 13: markI.hideIndexCurvePageNow(); break;
            case 14: markI.hideIndexCurvePageNow(); break;
            case 15: markI.hideIndexCurvePageNow(); break;

            // Projects one CT fiber point, shown only in the text step with a size of 5 * bs; any
            // action hides the curves.
            case 16:
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdHIS]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 5 * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 17:
                // The point at SAid serves both the text step and action 1. Action 2 pairs the LA
                // and RA1 points.
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.SAid]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdLA]);
                glo.iTar1a2 = new Vector2(wTar.x, wTar.y);

                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                glo.iTar1a3 = new Vector2(wTar.x, wTar.y);

                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage2(glo.iRe2b, glo.iTar1a2, glo.iTar1a3, 2 * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 18:
                // Combines an A fiber point at AVid with the two CT points at ctIdLBB and ctIdRBB.
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                cTar = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLBB]);
                glo.iTar1a2 = new Vector2(cTar.x, cTar.y);

                wRes = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdRBB]);
                glo.iTar1a3 = new Vector2(wRes.x, wRes.y);

                // A fixed screen position derived from layout sizes, not from the scene. The two
                // sp terms cancel, so x = resEPX - bsL / 2, and y is measured down from the top
                // edge. With resEPX 800, bsL 60, bs 40, sp 10 and a 1080-pixel screen, it lands at
                // (770, 1080 - 40 - 50 - 390) = (770, 600).
                glo.iTar2c = new Vector2(glo.sp + glo.resEPX - glo.bsL / 2 - glo.sp, Screen.height - glo.bs - 5 * glo.sp - 6.5f * glo.bsL);

                if (glo.iTextId == 1)
                    markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, 1.5f * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage2(glo.iRe2b, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 20:
                // productTag 4, 8 or 9 switches each lookup on this page to the marker fields
                // ending in vet; otherwise the plain fields are used.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                else wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                glo.iTar1a1 = new Vector2(wTar.x, wTar.y);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                else wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                glo.iTar1a2 = new Vector2(wRes.x, wRes.y);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                else cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                glo.iTar1a3 = new Vector2(cTar.x, cTar.y);

                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.Nvet.transform.position);
                else posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.N.transform.position);
                glo.iTar1a4 = new Vector2(posStart.x, posStart.y);

                // The text step shows all four markers, action 1 the first three, and action 2
                // only the fourth.
                if (glo.iTextId == 1)
                    markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage3(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar1a4, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 21:
                // Reads mark.N for every productTag and shifts its screen point left by 2 * bs
                // pixels.
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.N.transform.position);
                glo.iTar1a1 = new Vector2(wTar.x - 2 * glo.bs, wTar.y);
                // One sp cancels, so x = resEPX - bsL - sp - 0.5 * bs. With resEPX 800, bsL 60, sp
                // 10, bs 40 and a 1080-pixel screen, the point is (710, 1080 - 330 - 40 - 50) =
                // (710, 660).
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.bsL - 2 * glo.sp - 0.5f * glo.bs,
                                   Screen.height - 5.5f * glo.bsL - glo.bs - 5 * glo.sp);

                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.2f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 22:
                // The target is the midpoint of the RA and LH markers, averaged after projection.
                // For example, (200, 300) and (400, 500) give (300, 400).
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                    glo.iTar1a1 = new Vector2((wTar.x + wRes.x) / 2, (wTar.y + wRes.y) / 2);
                }
                else
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                    glo.iTar1a1 = new Vector2((wTar.x + wRes.x) / 2, (wTar.y + wRes.y) / 2);
                }
                // This point lies at x = sp + resEPX / 2 and 2 * sp above the y of the gSBase
                // entry chosen by ecgSet, so ecgSet must be a valid index into gSBase.
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                if (glo.iTextId == 1)
                    markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar1a2, 2 * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;

            case 23:
                // Builds three midpoints, each between the CNT marker and one of LA, RA and LH;
                // the vet variants are used for productTag 4, 8 or 9. Here posStart holds a screen
                // point, not a world one.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.CNTsvet.transform.position);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                    cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                    posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                }
                else
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.CNT.transform.position);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                    cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                    posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                }
                // For example, CNT at (100, 100) and LA at (300, 200) give iTar1a1 = (200, 150).
                glo.iTar1a1 = new Vector2((wTar.x + wRes.x) / 2, (wTar.y + wRes.y) / 2);
                glo.iTar1a2 = new Vector2((wTar.x + cTar.x) / 2, (wTar.y + cTar.y) / 2);
                glo.iTar1a3 = new Vector2((wTar.x + posStart.x) / 2, (wTar.y + posStart.y) / 2);
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                // Action 1 points only at the CNT-RA midpoint, and action 2 points at the point
                // derived from gSBase with a size of 2 * bs.
                if (glo.iTextId == 1)
                    markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a2, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 24:
                // Projects the V1 to V4 markers, or their vet variants for productTag 4, 8 or 9,
                // into iTar1a1 to iTar1a4 in that order.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1vet.transform.position);
                    glo.iTar1a1 = new Vector2(wTar.x, wTar.y);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2vet.transform.position);
                    glo.iTar1a2 = new Vector2(wRes.x, wRes.y);
                    cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V3vet.transform.position);
                    glo.iTar1a3 = new Vector2(cTar.x, cTar.y);
                    posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4vet.transform.position);
                    glo.iTar1a4 = new Vector2(posStart.x, posStart.y);
                }
                else
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
                    glo.iTar1a1 = new Vector2(wTar.x, wTar.y);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2.transform.position);
                    glo.iTar1a2 = new Vector2(wRes.x, wRes.y);
                    cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V3.transform.position);
                    glo.iTar1a3 = new Vector2(cTar.x, cTar.y);
                    posStart = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4.transform.position);
                    glo.iTar1a4 = new Vector2(posStart.x, posStart.y);
                }
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                // The text step and action 1 draw all four markers. Action 2 pairs V1 with the
                // point derived from gSBase.
                if (glo.iTextId == 1)
                    markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage4(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage2(glo.iRe2b, glo.iTar1a1, glo.iTar2b, 2 * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 25:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1vet.transform.position);
                    glo.iTar1a1 = new Vector2(wTar.x, wTar.y);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2vet.transform.position);
                    glo.iTar1a2 = new Vector2(wRes.x, wRes.y);
                }
                else
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
                    glo.iTar1a1 = new Vector2(wTar.x, wTar.y);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2.transform.position);
                    glo.iTar1a2 = new Vector2(wRes.x, wRes.y);
                }
                // glo.angleLouis is a world position and is projected the same way as the marker
                // transforms.
                cTar = cam.GetComponent<Camera>().WorldToScreenPoint(glo.angleLouis);
                glo.iTar1a3 = new Vector2(cTar.x, cTar.y);

                // Action 1 uses only the third target, and action 2 only the first two.
                if (glo.iTextId == 1)
                    markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a3, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage2(glo.iRe2b, glo.iTar1a1, glo.iTar1a2, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 26:
                // For productTag 4, 8 or 9 this page shows nothing. The curves are hidden, and the
                // break leaves the switch before any projection.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
                {
                    markI.hideIndexCurvePageNow();
                    break;
                }
                else
                {
                    wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4.transform.position);
                    glo.iTar2a = new Vector2(wTar.x, wTar.y);
                    wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V5.transform.position);
                    glo.iTar2b = new Vector2(wRes.x, wRes.y);
                    cTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V6.transform.position);
                    glo.iTar2c = new Vector2(cTar.x, cTar.y);
                }
                // Reached only for other tags. Each action points at one of V4, V5 or V6, and
                // there is no text step branch.
                if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                else if (glo.iActId == 3)
                    markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            case 27:
                // Uses the V1 and V6 markers for every productTag, and the first target is their
                // screen midpoint.
                wTar = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
                wRes = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V6.transform.position);
                glo.iTar1a1 = new Vector2((wTar.x + wRes.x) / 2, (wTar.y + wRes.y) / 2);
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                // Repeats the fixed layout point of page 21; only action 2 uses it here.
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.bsL - 2 * glo.sp - 0.5f * glo.bs,
                                   Screen.height - 5.5f * glo.bsL - glo.bs - 5 * glo.sp);

                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar1a1, 2 * glo.bs, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 1.2f * glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;

            case 28:
                // Places two fixed targets, one bsL apart vertically, both at x = resEPX - bsL / 2
                // because sp cancels. With resEPX 800, bsL 60, bs 40, sp 10 and a height of 1080,
                // iTar2a is (770, 840) and iTar2b is (770, 780).
                glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL,
                                         Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL,
                                         Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);

                // On this page the size argument scales from bsL rather than bs.
                if (glo.iTextId == 1)
                    markI.iCurvePage1(glo.iRe1, glo.iTar2a, glo.bsL / 2, 0, 2);
                else if (glo.iActId == 1)
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2);
                else if (glo.iActId == 2)
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bsL / 2, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
            // Pages 29 to 41 have no targets and hide the curves.
            case 29: markI.hideIndexCurvePageNow(); break;
            case 30: markI.hideIndexCurvePageNow(); break;
            case 31: markI.hideIndexCurvePageNow(); break;
            case 32: markI.hideIndexCurvePageNow(); break;
            case 33: markI.hideIndexCurvePageNow(); break;
            case 34: markI.hideIndexCurvePageNow(); break;
            case 35: markI.hideIndexCurvePageNow(); break;
            case 36: markI.hideIndexCurvePageNow(); break;
            case 37: markI.hideIndexCurvePageNow(); break;
            case 38: markI.hideIndexCurvePageNow(); break;
            case 39: markI.hideIndexCurvePageNow(); break;
            case 40: markI.hideIndexCurvePageNow(); break;
            case 41: markI.hideIndexCurvePageNow(); break;

            default: break;

        }
    }

    /// <summary>
    /// Hides the curves without computing or writing any targets in glo.
    /// </summary>
    void markIndex()
    {
        markI.hideIndexCurvePageNow();
    }
}
