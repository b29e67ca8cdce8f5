/*
 * Drives the tutorial menu for three levels and the on-screen pointer curves for the pages of a
 * level. navigation is an immediate-mode GUI routine that draws three stacked level buttons in a
 * box under the tutorial menu. For each button it picks between a blocked look, a purchase prompt,
 * or a selectable level that writes glo.tutoLevelId and then calls TutoPageActions.tutoLevel.
 * markIndex reads glo.tutoPageId, glo.iTextId and glo.iActId. It converts world positions from the
 * LoadA and LoadCT fiber components, and GUI rectangles, into screen points, stores them in shared
 * Global target fields, and passes them to MarkerIndex to draw the curve or hide it. Awake must
 * have run before either method is called.
 */
using UnityEngine;

public class Tuto1nav : MonoBehaviour
{
    GameObject cam;
    Global glo;
    Marker mark;
    MarkerIndex markI;
    /// <summary>
    /// Fiber components whose cPos arrays give world positions, indexed by ids kept in Global such
    /// as SAid, AVid and the ctId fields.
    /// </summary>
    LoadA lfA;
    LoadCT lfCT;
    /// <summary>
    /// Receives control after a level button changes glo.tutoLevelId.
    /// </summary>
    TutoPageActions tutoPA;
    /// <summary>
    /// Style reused by navigation for the box and the buttons. Assigning a string looks the named
    /// style up in the active GUI skin.
    /// </summary>
    GUIStyle gstyle;
    /// <summary>
    /// Resolves every reference once from fixed root paths. A missing object makes Find return null
    /// and the chained GetComponent throw, so the scene hierarchy must keep these names.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
        tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
    }
    /// <summary>
    /// Calls GUI.Box and GUI.Button, so it must run during a GUI pass. The box keeps its current x
    /// from glo.tutoSubMenuRect, and only y and size are recomputed. y moves down 1.2 bs per menu
    /// mode, below the title. Example: bs 20, tutoMenuMode 2, titleSize 40 and sp 5 give y = 48 +
    /// 40 + 20 = 108, buttons 320 by 24, and a box 320 by 72, exactly three buttons tall.
    /// </summary>
    public void navigation()
    {
        Vector2 buttonSize = new Vector2(16 * glo.bs, 1.2f * glo.bs);
        Vector2 scTarMT = new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode * 1.2f * glo.bs + glo.titleSize + 4*glo.sp);
        glo.tutoSubMenuRect = new Rect(scTarMT.x, scTarMT.y, 16 * glo.bs, 3.6f * glo.bs);
        gstyle = "sjmop2Box";
        GUI.Box(glo.tutoSubMenuRect, "", gstyle);
        // While blockGUIF is set, the button is still drawn so the layout does not shift, but a
        // click changes nothing.
        if (glo.blockGUIF)
        {
            if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[15]), "rlgButton")) ;
        }
        else
        {
            // Product tags 3, 15 and 10 draw the button in rlgButton style. A click only raises
            // purchaseNoticeF and plays the sound; the level is left unchanged.
            if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
            {
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[15]), "rlgButton"))
                { glo.purchaseNoticeF = true; if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
            else
            {
                // Style reflects progress. glaButton is used once tutoLevelComplete[1] is set,
                // ylaButton for the level currently selected, and ylButton otherwise. Completion
                // takes priority over selection.
                if (glo.tutoLevelComplete[1]) { gstyle = "glaButton"; }
                else { if (glo.tutoLevelId == 1) { gstyle = "ylaButton"; } else { gstyle = "ylButton"; } }
                // GUI.Button is evaluated first, so the button is drawn even while
                // comboPathoSelectF is set; that flag only stops a click from switching level.
                // tutoLevelId is written before tutoLevel() is called.
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[15]), gstyle) && !glo.comboPathoSelectF)
                { glo.tutoLevelId = 1; tutoPA.tutoLevel(); if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
        }
        // Each following button sits one button height lower, filling the 3.6 bs box.
        scTarMT.y += buttonSize.y;
        if (glo.blockGUIF)
        {
            if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[1]), "rlgButton")) ;
        }
        else
        {
            if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
            {
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[1]), "rlgButton"))
                { glo.purchaseNoticeF = true; if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
            else
            {
                // Same rules as the first button, here for level 2 with the label modeName[1].
                // Label index and level number differ on each button: 15 for 1, 1 for 2, 2 for 3.
                if (glo.tutoLevelComplete[2]) { gstyle = "glaButton"; }
                else { if (glo.tutoLevelId == 2) { gstyle = "ylaButton"; } else { gstyle = "ylButton"; } }
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[1]), gstyle) && !glo.comboPathoSelectF)
                { glo.tutoLevelId = 2; tutoPA.tutoLevel(); if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
        }
        scTarMT.y += buttonSize.y;
        if (glo.blockGUIF)
        {
            GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[2]), "rlgButton");
        }
        else
        {
            if (glo.productTag == 3 || glo.productTag == 15 || glo.productTag == 10)
            {
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[2]), "rlgButton"))
                { glo.purchaseNoticeF = true; if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
            else
            {
                // Third button, level 3, label modeName[2]; completion is read from
                // tutoLevelComplete[3].
                if (glo.tutoLevelComplete[3]) { gstyle = "glaButton"; }
                else { if (glo.tutoLevelId == 3) { gstyle = "ylaButton"; } else { gstyle = "ylButton"; } }
                if (GUI.Button(new Rect(scTarMT.x, scTarMT.y, buttonSize.x, buttonSize.y), new GUIContent(glo.modeName[2]), gstyle) && !glo.comboPathoSelectF)
                { glo.tutoLevelId = 3; tutoPA.tutoLevel(); if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); } }
            }
        }
    }
    /// <summary>
    /// Each call recomputes the targets from the current camera, so the points match the view at
    /// that moment. iTextId == 1 is checked first and takes priority over the iActId branches. Any
    /// combination without a matching branch hides the curve. Page ids outside 0 to 12 match no
    /// case and leave the current curve unchanged.
    /// </summary>
    public void markIndex()
    {
        Vector3 localSp;
        switch (glo.tutoPageId)
        {
            case 0:
                // WorldToScreenPoint gives pixel coordinates with the origin at the bottom-left.
                // Only x and y are kept, and the depth in z is dropped.
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.SAid]);
                glo.iTar1 = new Vector2(localSp.x, localSp.y);
                // paramRect is a GUI rectangle measured from the top, so Screen.height - y -
                // height / 2 flips it into bottom-left screen space and aims at the middle of its
                // left edge. Example: Screen.height 800, y 100 and height 200 give 800 - 100 - 100
                // = 600. The targets are refreshed only while tutoParamF is set, and the branches
                // that use them check the same flag.
                if (glo.tutoParamF) { glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height / 2); glo.iTar2b = glo.iTar2a; }
                // Target on the active ECG graph: x is sp plus half of resEPX, y is
                // gSBase[ecgSet].y plus two spacings.
                glo.iTar2c = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3); }
                else
                {
                    if (glo.iActId == 1 && glo.tutoParamF)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 3); }
                    else
                    {

                        if (glo.iActId == 2 && glo.tutoParamF)
                        { markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bsL / 2, 0, 3); }
                        else
                        {

                            if (glo.iActId == 3)
                            { markI.iCurvePage1(glo.iRe2c, glo.iTar2c, 2 * glo.bs, 0, 3); }
                            else
                            { markI.hideIndexCurvePageNow(); }
                        }
                    }
                }
                break;
            case 1:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.SAid]);
                glo.iTar1 = new Vector2(localSp.x, localSp.y);
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3); }
                else { markI.hideIndexCurvePageNow(); }
                break;
            case 2:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.SAid]);
                // Page 2 aims the opening text at two points at once, the SAid fiber position and
                // the ECG graph point. iTar2b then reuses that graph point for action 2.
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                if (glo.tutoParamF) { glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height / 2); }
                glo.iTar2b = glo.iTar1a2;
                if (glo.iTextId == 1)
                { markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3); }
                else
                { if (glo.iActId == 1 && glo.tutoParamF)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2); }
                    else { if (glo.iActId == 2) { markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 3); } else { markI.hideIndexCurvePageNow(); } }
                }
                break;
            case 3:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1 = new Vector2(localSp.x, localSp.y);
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);}
                else { markI.hideIndexCurvePageNow(); }
                break;
            case 4:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                // A negative ecgPRx selects the fixed graph position as a fallback. Otherwise the
                // recorded point is used, with its y flipped against Screen.height like the GUI
                // rectangles.
                if (glo.ecgPRx > -1) { glo.iTar1a2 = new Vector2((float)glo.ecgPRx, (float)(Screen.height - glo.ecgPRy)); } else { glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp); }
                // iTar2c copies the parameter-panel target so actions 1 and 3 point at the same
                // spot. Both branches require tutoParamF, so they never read a value that was
                // skipped.
                if (glo.tutoParamF) { glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height / 2); glo.iTar2c = glo.iTar2a; }
                glo.iTar2b = glo.iTar1a2;
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 3); }
                else
                {
                    if (glo.iActId == 1 && glo.tutoParamF)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2); }
                    else
                    {

                        if (glo.iActId == 2)
                        { markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2); }
                        else
                        {

                            if (glo.iActId == 3 && glo.tutoParamF)
                            { markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bsL / 2, 0, 2); }
                            else
                            { markI.hideIndexCurvePageNow(); }
                        }
                    }
                }
                break;
            case 5:
                // Same targets as page 4, but only the opening text draws a curve, to both the
                // AVid position and the ECG point.
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                if (glo.ecgPRx > -1) { glo.iTar1a2 = new Vector2((float)glo.ecgPRx, (float)(Screen.height - glo.ecgPRy)); } else { glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp); }
                if (glo.iTextId == 1)
                {
                    markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 2 * glo.bs, 0, 3);
                }
                else { markI.hideIndexCurvePageNow(); }
                break;
            case 6:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                if (glo.ecgPRx > -1) { glo.iTar1a2 = new Vector2((float)glo.ecgPRx, (float)(Screen.height - glo.ecgPRy)); } else { glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp); }
                if (glo.tutoParamF) { glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height / 2); glo.iTar2c = glo.iTar2a; }
                glo.iTar2b = glo.iTar1a2;
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2 * glo.bs, 0, 3); }
                else
                {
                    if (glo.iActId == 1 && glo.tutoParamF)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2); }
                    else
                    {

                        if (glo.iActId == 2)
                        { markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2); }
                        else
                        {

                            if (glo.iActId == 3 && glo.tutoParamF)
                            { markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bsL / 2, 0, 2); }
                            else
                            { markI.hideIndexCurvePageNow(); }
                        }
                    }
                }
                break;
            case 7:
                // Page 7 points at three LoadCT positions chosen by ctIdHIS, ctIdLBB and ctIdRBB,
                // all drawn in one three-target curve.
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdHIS]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                // localSp2 and localSp3 are declared inside this case. All switch sections share
                // one scope, so later cases assign them without declaring them again.
                Vector3 localSp2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLBB]);
                glo.iTar1a2 = new Vector2(localSp2.x, localSp2.y);
                Vector3 localSp3 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdRBB]);
                glo.iTar1a3 = new Vector2(localSp3.x, localSp3.y);
                if (glo.iTextId == 1)
                { markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, 0.5f * glo.bs, 0, 2); }
                else { markI.hideIndexCurvePageNow(); }
                break;
            case 8:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLAF]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                localSp2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLPF]);
                glo.iTar1a2 = new Vector2(localSp2.x, localSp2.y);
                // The locals are reused for a second group of fiber points. Here iTar2a to iTar2c
                // hold LoadCT positions rather than panel or graph points, overwriting what other
                // pages stored there.
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLAPUR]);
                glo.iTar2a = new Vector2(localSp.x, localSp.y);
                localSp2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLPPUR]);
                glo.iTar2b = new Vector2(localSp2.x, localSp2.y);
                localSp3 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdRPUR]);
                glo.iTar2c = new Vector2(localSp3.x, localSp3.y);
                if (glo.iTextId == 1)
                { markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 0.5f * glo.bs, 0, 2); }
                else
                {
                    if (glo.iActId == 1)
                    { markI.iCurvePage3(glo.iRe2a, glo.iTar2a, glo.iTar2b, glo.iTar2c, glo.bs, 0, 2); }
                    else
                    { markI.hideIndexCurvePageNow(); }
                }
                break;
            case 9:
                localSp = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLAPUR]);
                glo.iTar1a1 = new Vector2(localSp.x, localSp.y);
                localSp2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdLPPUR]);
                glo.iTar1a2 = new Vector2(localSp2.x, localSp2.y);
                localSp3 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdRPUR]);
                glo.iTar1a3 = new Vector2(localSp3.x, localSp3.y);
                // On page 9, iTar2a holds the ECG graph point used by action 1, while the text
                // curve covers the three fiber points.
                glo.iTar2a = new Vector2(glo.sp + glo.resEPX / 2, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                if (glo.iTextId == 1)
                { markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.bs, 0, 3); }
                else
                {
                    if (glo.iActId == 1)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2 * glo.bs, 0, 2); }
                    else
                    { markI.hideIndexCurvePageNow(); }
                }
                break;
            case 10:
                // The sp terms cancel, leaving x = resEPX - 0.5 bsL for both targets, and the two
                // y values differ by one bsL. Example: Screen.height 800, bs 20, sp 5 and bsL 40
                // give y 655 for iTar2a and 615 for iTar2b.
                glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
                if (glo.iTextId == 1)
                { markI.iCurvePage1(glo.iRe1, glo.iTar2a, glo.bsL / 2, 0, 2); }
                else
                {
                    if (glo.iActId == 1)
                    {
                        // Product tags 16, 17 and 18 get a single-target curve to iTar2a. Every
                        // other tag gets a two-target curve to both points.
                        if (glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18)
                        { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2); }
                        else
                        { markI.iCurvePage2(glo.iRe2a, glo.iTar2a, glo.iTar2b, glo.bsL / 2, 0, 2); }
                    }
                    else
                    { markI.hideIndexCurvePageNow(); }
                }
                break;
            case 11:
                glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);
                glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 3.5f * glo.bsL);
                // Page 11 has no iTextId branch, so only action 1 shows a curve. Tag 11 joins 16
                // to 18 here in getting the single-target curve.
                if (glo.iActId == 1)
                {
                    if (glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18)
                    { markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2, 0, 2); }
                    else
                    { markI.iCurvePage2(glo.iRe2a, glo.iTar2a, glo.iTar2b, glo.bsL / 2, 0, 2); }
                }
                else
                { markI.hideIndexCurvePageNow(); }
                break;
            case 12:
                // Page 12 shows no curve for any text or action.
                markI.hideIndexCurvePageNow();
                break;
        }
    }
}
