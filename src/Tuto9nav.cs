/*
 * Draws a tutorial sub-menu of seven level buttons, and places on-screen index curves that point
 * at scene or panel positions for the current tutorial page. Awake looks up the shared Global
 * state, the marker components, three fiber loaders and the camera once. navigation, markIndexR
 * and markIndex then read and write fields on that Global object each time they run. navigation
 * must run inside an OnGUI pass because it calls GUI.Button. A live click writes glo.tutoLevelId
 * and then calls tutoPA.tutoLevel(). markIndex and markIndexR project world points through the
 * camera into 2D targets stored on glo, then pass them to MarkerIndex or tell it to hide its
 * curves.
 */
using UnityEngine;

/// <summary>
/// The class keeps only cached references and scratch fields that each method overwrites before
/// reading them. Every value that must outlive a call, such as curve targets and highlight flags,
/// is written to the Global component instead.
/// </summary>
public class Tuto9nav : MonoBehaviour {

    /// <summary>
    /// cam is the camera object used for every world-to-screen projection in this class. ili and
    /// jug are filled only in markIndex layer 5, page 3, with a fresh lookup on each call there, so
    /// they hold whatever that branch last found.
    /// </summary>
    GameObject cam, ili, jug;
    /// <summary>
    /// glo is the Global component on /Scr. It holds the size units bs, bsL and sp used for all
    /// layout here, the menu and tutorial ids, the product and user tags, and the iTar targets and
    /// highlight flags that this class writes.
    /// </summary>
    Global glo;
    Marker mark;
    MarkerIndex markI;
    /// <summary>
    /// Each loader exposes a cPos collection of world positions. markIndex indexes lfA, lfV and
    /// lfCT with ids kept on glo, or with the fixed index 70, so any id used must be a valid index
    /// into the cPos of the loader it is paired with.
    /// </summary>
    LoadA lfA;
    LoadCT lfCT;
    LoadV lfV;
    TutoPageActions tutoPA;

    /// <summary>
    /// Assigning a string here uses Unity's implicit conversion, which looks the style up by name
    /// in the active GUI skin. navigation uses the field for the frame box and again as the per-row
    /// button style.
    /// </summary>
    GUIStyle gstyle;

    /// <summary>
    /// Runs once when the component is loaded and caches the references that navigation, markIndexR
    /// and markIndex use without null checks. GameObject.Find with a leading slash matches a path
    /// from the scene root, and it returns null for a missing or inactive object. In that case the
    /// chained GetComponent call throws. Marker and MarkerIndex are both read from the same /Marker
    /// object.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        // tutoPA.tutoLevel() is called from navigation right after a live button writes
        // glo.tutoLevelId.
        tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();

        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();

        // Only the GameObject is cached. Every projection later calls GetComponent<Camera>() on it
        // again.
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
    }

    /// <summary>
    /// Lays out a column of seven equal rows and picks one of four behaviours for each row, tested
    /// in a fixed order. The first test is glo.blockGUIF, then the product tags that set
    /// glo.purchaseNoticeF, then the tags that set glo.purchaseNoticePACF, and otherwise the row
    /// becomes a live level button. GUI.Button both draws a button and reports a click, and every
    /// branch calls it, so each row is always drawn and the column has no gaps. From top to bottom
    /// the rows map to tutorial levels 52, 57, 53, 54, 55, 56 and 58.
    /// </summary>
    public void navigation()
    {
        // v is the size of one row, 16 bs wide and 1.2 bs tall. With bs = 40 that is 640 by 48
        // pixels.
        Vector2 v = new Vector2(16 * glo.bs, 1.2f * glo.bs);
        // The column keeps the x already stored in glo.tutoSubMenuRect and moves down one row
        // height for each step of glo.tutoMenuMode above 3. Example: tutoMenuMode 5, bs 40,
        // titleSize 50 and sp 5 give y = 2 * 48 + 50 + 20 = 166. A mode below 3 gives a negative
        // offset and moves the column up.
        Vector2 p = new Vector2(glo.tutoSubMenuRect.x, (glo.tutoMenuMode - 3) * 1.2f * glo.bs + (glo.titleSize + 4 * glo.sp));
        // The stored rect is rewritten on every call. Its height of 8.400001 bs covers seven rows
        // of 1.2 bs (8.4 bs), so the box spans the seven buttons drawn below. Adding or removing a
        // row means changing this height to match.
        glo.tutoSubMenuRect = new Rect(p.x, p.y, 16 * glo.bs, 8.400001f * glo.bs);
        // This style name matters only for the GUI.Box on the next line. gstyle is overwritten
        // with a button style before each live row uses it.
        gstyle = "sjmop2Box";
        GUI.Box(glo.tutoSubMenuRect, "", gstyle);

        // While glo.blockGUIF is set, the row is drawn with the rlgButton style and a click has no
        // effect. This test comes before the product-tag tests, so it overrides them for every
        // row.
        if (glo.blockGUIF)
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.guiName[20]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            // For product tags 3, 15 and 10, a click only raises glo.purchaseNoticeF and may play
            // the click sound. The level is not opened, and this method never clears the flag.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.guiName[20]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                // The sound plays only when glo.sounds is on. The AudioSource on mark.snd2 is
                // fetched on every click rather than cached.
                if(glo.sounds)mark.snd2.GetComponent<AudioSource>().Play();
            }
            
        }
        else if ((glo.productTag == 5) || (glo.productTag == 8)) //pa only
        {
            // Tags 5 and 8 raise glo.purchaseNoticePACF, which is a separate flag from
            // purchaseNoticeF. From row five on, this set widens to tags 4, 5, 8 and 9.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.guiName[20]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // The style is chosen by priority. A completed level (tutoLevelComplete[52]) gets
            // glaButton even if it is also the current level. The current level otherwise gets
            // ylaButton, and any other level gets ylButton. Example: with level 52 current but not
            // complete, the row uses ylaButton.
            if (glo.tutoLevelComplete[52])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 52)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            // GUI.Button is evaluated before !glo.comboPathoSelectF, so the button is always drawn
            // and the flag only discards the click. Swapping the two operands would stop the
            // button from being drawn while that flag is set.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.guiName[20]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                // glo.tutoLevelId is written before tutoPA.tutoLevel() is called, so any read of
                // it inside that call sees 52. The same id makes this row pick ylaButton on later
                // frames until tutoLevelComplete[52] becomes true.
                glo.tutoLevelId = 52; tutoPA.tutoLevel();
            }
        }
        
        // Each following row moves down by one row height. With bs = 40, the seven rows start at
        // p.y, p.y + 48, and so on up to p.y + 288.
        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The second row follows the same four-way pattern, with glo.pathoName[49] as the
            // label and level 57. Only the live button adds the " (CPD)" suffix, so the label text
            // differs between the live state and the blocked states.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[49]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[49]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 5) || (glo.productTag == 8))
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[49]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Level 57's completion and current-level state select the style exactly as in the
            // first row.
            if (glo.tutoLevelComplete[57])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 57)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[49] + " (CPD)"), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                // As in every live row, the level id is stored before tutoLevel() runs, and the
                // sound plays before both steps.
                glo.tutoLevelId = 57; tutoPA.tutoLevel();
            }
        }
        
        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The third row uses label glo.pathoName[26] and level 53, with the same tag sets as
            // the first two rows.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[26]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[26]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 5) || (glo.productTag == 8))
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[26]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (glo.tutoLevelComplete[53])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 53)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[26]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                glo.tutoLevelId = 53; tutoPA.tutoLevel();
            }
        }

        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The fourth row uses label glo.pathoName[27] and level 54, again gated exactly as
            // rows one to three.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[27]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[27]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 5) || (glo.productTag == 8))
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[27]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (glo.tutoLevelComplete[54])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 54)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[27]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                glo.tutoLevelId = 54; tutoPA.tutoLevel();
            }
        }

        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The fifth row uses label glo.pathoName[28] and level 55.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[28]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[28]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 4) || (glo.productTag == 5) || (glo.productTag == 8) || (glo.productTag == 9))
        {
            // From this row on, tags 4 and 9 join 5 and 8 in raising glo.purchaseNoticePACF. A
            // product with tag 4 or 9 therefore gets live buttons in the first four rows only.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[28]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Level 55 uses the same three-way style choice: completed, then current, then
            // neither.
            if (glo.tutoLevelComplete[55])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 55)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[28]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                glo.tutoLevelId = 55; tutoPA.tutoLevel();
            }
        }

        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The sixth row uses label glo.pathoName[29] and level 56, gated the same way as the
            // fifth.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[29]), "rlgButton"))
            {
            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 15) || (glo.productTag == 10)) //blocked
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[29]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 4) || (glo.productTag == 5) || (glo.productTag == 8) || (glo.productTag == 9))
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[29]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (glo.tutoLevelComplete[56])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 56)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[29]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                glo.tutoLevelId = 56; tutoPA.tutoLevel();
            }
        }

        p.y += v.y;
        if (glo.blockGUIF)
        {
            // The seventh and last row uses label glo.pathoName[47] and level 58.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[47]), "rlgButton"))
            {

            }
        }
        else if ((glo.productTag == 3) || (glo.productTag == 10) || (((glo.productTag == 15) && (glo.userTag != 15)))) //blocked
        {
            // The blocked test differs here. Tag 15 blocks this row only when glo.userTag is not
            // 15. A tag-15 product with userTag 15 falls through, and because 15 is not in the
            // next set, it gets the live level 58 button. Tags 3 and 10 stay blocked whatever the
            // userTag.
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[47]), "rlgButton"))
            {
                glo.purchaseNoticeF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }

        }
        else if ((glo.productTag == 4) || (glo.productTag == 5) || (glo.productTag == 8) || (glo.productTag == 9))
        {
            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[47]), "rlgButton"))
            {
                glo.purchaseNoticePACF = true;
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Level 58 picks glaButton, ylaButton or ylButton by the same priority as the other
            // live rows.
            if (glo.tutoLevelComplete[58])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 58)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button(new Rect(p.x, p.y, v.x, v.y), new GUIContent(glo.pathoName[47]), gstyle) && !glo.comboPathoSelectF)
            {
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                // Level 58 is the last row drawn. The box height set above fits only as long as
                // there are exactly seven rows.
                glo.tutoLevelId = 58; tutoPA.tutoLevel();
            }
        }

    }

    /// <summary>
    /// Positions the index curve for the page given by glo.tutoPageId and does not look at
    /// glo.tutoLayer. Each handled page projects world positions to screen points with the cached
    /// camera and stores them in glo.iTar1a1 and glo.iTar1a2. It then draws a two-target curve when
    /// glo.iTextId is 1, and hides the curve otherwise. Pages other than 0 and 1 match no case, so
    /// nothing is projected, stored or hidden, and whatever MarkerIndex last drew stays as it was.
    /// </summary>
    public void markIndexR()
    {
        switch (glo.tutoPageId)
        {
            case 0:

                // WorldToScreenPoint returns pixel x and y measured from the bottom-left of the
                // screen, plus a depth in z. Only x and y are kept, so a point behind the camera
                // still produces a target. The world point is the lfCT position at index
                // glo.ctIdHIS.
                Vector3 r11 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.ctIdHIS]);
                glo.iTar1a1 = new Vector2(r11.x, r11.y);
                // The second target is a fixed screen point, not a projection. Its x is sp plus
                // half of glo.resEPX, and its y is 2 sp above the y of glo.gSBase for the current
                // glo.ecgSet. Example: sp 5, resEPX 800 and a base y of 300 give (405, 310).
                glo.iTar1a2 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                // Both targets are refreshed before this test, so glo.iTar1a1 and glo.iTar1a2 stay
                // current even while the curve is hidden.
                if (glo.iTextId == 1)
                {
                    // iCurvePage2 receives glo.iRe1, both targets, the scalar 1.5 bs, then 0 and
                    // 3. Page 1 below uses the same call shape but passes 1 as the last argument.
                    markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 3);
                }
                else
                {
                    markI.hideIndexCurvePageNow();
                }

                break;


            case 1:

                Vector3 r21; 
                // With glo.userTag 15, the first target is the bounds centre of glo.BSCPCM's
                // renderer; otherwise it is the bounds centre of glo.SJMPCM's renderer. Renderer
                // bounds are in world space, so the centre is projected like any other world
                // point.
                if (glo.userTag == 15)
                {
                    r21 = cam.GetComponent<Camera>().WorldToScreenPoint(glo.BSCPCM.GetComponent<Renderer>().bounds.center);
                }
                else
                {
                     r21 = cam.GetComponent<Camera>().WorldToScreenPoint(glo.SJMPCM.GetComponent<Renderer>().bounds.center);
                }
                // The target is raised by 0.5 bs in screen y, which points up in bottom-left
                // screen coordinates. Example: a projected y of 400 with bs 40 becomes 420.
                glo.iTar1a1 = new Vector2(r21.x, r21.y + 0.5f * glo.bs);
                // The second target is the lfV position at glo.paIdRVlatdist, the same point that
                // several markIndex pages use.
                Vector3 r22 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                glo.iTar1a2 = new Vector2(r22.x, r22.y);

                if (glo.iTextId == 1)
                {
                    markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 1);
                }
                else
                {
                    markI.hideIndexCurvePageNow();
                }
                break;
        }
        
    }

    /// <summary>
    /// Chooses the index curve for the current tutorial step, first by glo.tutoLayer (cases 1 to 6)
    /// and then by glo.tutoPageId. Each handled page computes its targets, stores them on glo, and
    /// ends in exactly one MarkerIndex call. That call is either a curve with one, two or four
    /// targets, or hideIndexCurvePageNow. Within a page, glo.iTextId == 1 is tested first and then
    /// glo.iActId values in ascending order, so a text index always wins over an action index. A
    /// layer or page with no case does nothing, which leaves the previous curve on screen.
    /// </summary>
    public void markIndex()
    {

        // plotId is read only in layer 4, page 1. If glo.paQcathode1 is outside 0 to 3, no case
        // sets it, and the lookup falls back to index 0 of lfV.cPos.
        int plotId = 0;
        switch (glo.tutoLayer)
        {
            case 1:

                switch (glo.tutoPageId)
                {
                    case 0:
                        // Layer 1, page 0 has a single target, the lfV position at
                        // glo.paIdRVlatdist. It is shown with iCurvePage1 only while the text
                        // index is active.
                        Vector3 ra0 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1 = new Vector2(ra0.x, ra0.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 1);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 1:

                        // Page 1 prepares three targets at once: the projected lfV position at
                        // glo.paId[1], the top-left corner of glo.paramRect, and the same fixed
                        // point used by markIndexR. Only one of them is drawn, chosen by iTextId
                        // first and then by iActId 1 or 2.
                        Vector3 ra1 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[1]]);
                        glo.iTar1 = new Vector2(ra1.x, ra1.y);
                        // Subtracting paramRect.y from Screen.height turns a top-down y into the
                        // bottom-up y that WorldToScreenPoint produces, so panel targets and
                        // projected targets share one space. Example: a screen height of 1080 and
                        // paramRect.y of 100 give y 980.
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);
                        glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            // Action 1 passes glo.bsL / 2 and action 2 passes 2 bs, both with 2 as
                            // the last argument. The text curve on this page passes glo.bs and 3.
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 2:

                        // Page 2 uses only fixed screen points. In iTar1a's x the two sp terms
                        // cancel, leaving resEPX - 0.5 bsL. Its y sits bs + 5 sp + 2.5 bsL below
                        // the screen height. Example: resEPX 800, bsL 60, height 1080, bs 40 and
                        // sp 5 give (770, 865).
                        glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                        glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL, Screen.height - glo.bs - 5 * glo.sp - 2.5f * glo.bsL);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar1a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 3:

                        // Page 3's text curve joins two targets: the projected lfV position at
                        // glo.paId[1] and the paramRect corner. Action 1 points at that corner
                        // alone and passes glo.iRe2b rather than glo.iRe2a.
                        Vector3 ra3 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[1]]);
                        glo.iTar1 = new Vector2(ra3.x, ra3.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1, glo.iTar2a, 1 * glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 4:

                        // Pages 4, 5 and 7 aim every action at the same paramRect corner. Action
                        // 1, 2 or 3 passes glo.iRe2a, iRe2b or iRe2c respectively. Page 4 handles
                        // only action 1 and page 7 handles actions 1 and 2; any other id hides the
                        // curve.
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 5:

                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 3)
                        {
                            markI.iCurvePage1(glo.iRe2c, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 6:

                        // Page 6 reuses page 1's projected target without the panel targets and
                        // shows it only for the text index.
                        Vector3 ra6 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[1]]);
                        glo.iTar1 = new Vector2(ra6.x, ra6.y);
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 7:

                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 8:

                        // Pages 8 and 9 both use the fixed lfA index 70 rather than an id from
                        // glo, so lfA.cPos must have an entry at 70. The two pages behave
                        // identically.
                        Vector3 ra8 = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[70]);
                        glo.iTar1 = new Vector2(ra8.x, ra8.y);
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 1);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 9:

                        Vector3 ra9 = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[70]);
                        glo.iTar1 = new Vector2(ra9.x, ra9.y);
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 1);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                }
                break;

            case 2:
                switch (glo.tutoPageId)
                {
                    case 0:

                        // Layer 2 pairs the lfA position at glo.paIdRA1 with the lfV position at
                        // glo.paIdRVlatdist on most of its pages, and draws both with iCurvePage2.
                        // Page 0 passes 0.5 bs, while the later two-target pages of this layer
                        // pass 1 bs.
                        Vector3 rb0a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb0a.x, rb0a.y);
                        Vector3 rb0b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb0b.x, rb0b.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 0.5f * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 1:

                        Vector3 rb1a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb1a.x, rb1a.y);
                        Vector3 rb1b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb1b.x, rb1b.y);
                        // On pages 1, 7 and 8, action 1 and, where present, action 2 both point at
                        // the paramRect corner and differ only in the iRe2 value passed.
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 1 * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 2:

                        // Pages 2 and 5 have a single target, the fixed point at glo.gSBase's y,
                        // and show it only for the text index.
                        glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 3:
                        Vector3 rb3a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb3a.x, rb3a.y);
                        Vector3 rb3b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb3b.x, rb3b.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 1 * glo.bs, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 4:
                        Vector3 rb4a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb4a.x, rb4a.y);
                        Vector3 rb4b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb4b.x, rb4b.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);
                        // Page 4 stores both a panel target and the fixed point. Action 2 aims at
                        // the fixed point with 2 bs and 3 as the last argument, unlike the panel
                        // curve for action 1.
                        glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);


                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 1 * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 2 * glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 5:

                        glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 6:

                        // Page 6 shows the text curve at the fixed point and the action 1 curve at
                        // the panel corner.
                        glo.iTar1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 2 * glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }


                        break;

                    case 7:

                        Vector3 rb7a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb7a.x, rb7a.y);
                        Vector3 rb7b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb7b.x, rb7b.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);


                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 1 * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 8:

                        Vector3 rb8a = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paIdRA1]);
                        glo.iTar1a = new Vector2(rb8a.x, rb8a.y);
                        Vector3 rb8b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1b = new Vector2(rb8b.x, rb8b.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);


                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a, glo.iTar1b, 1 * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 9:

                        // Page 9 always hides the curve, so no target on glo is refreshed while it
                        // is active.
                        markI.hideIndexCurvePageNow();

                        break;

                    case 10:

                        // Page 10 has no text curve. Only actions 1 and 2 point at the panel
                        // corner.
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }

                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }
                        break;

                }
                break;

            case 3:

                switch (glo.tutoPageId)
                {
                    case 0:

                        // Layer 3 pages 0, 3 and 5 only hide the curve. Pages 2, 4 and 6 choose
                        // between two sets of lfV ids with glo.paLVLATPOSTF: the POST ids when it
                        // is true and the LAT ids when it is false.
                        markI.hideIndexCurvePageNow();

                        break;

                    case 1:
                        // Page 1 shows a single curve to the lfV position at glo.paIdRVlatdist,
                        // which does not depend on glo.paLVLATPOSTF.
                        Vector3 rc1 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        glo.iTar1 = new Vector2(rc1.x, rc1.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 2:
                        Vector3 rc2a = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                        // Page 2 links the RVlatdist position to the dist1 position of whichever
                        // set is active. glo.iTar1a1 and glo.iTar1a2 are also written by
                        // markIndexR and by other pages, so whichever of them ran last decides
                        // their values.
                        glo.iTar1a1 = new Vector2(rc2a.x, rc2a.y);
                        Vector3 rc2b;
                        if (glo.paLVLATPOSTF)
                        {
                            rc2b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                        }
                        else
                        {
                            rc2b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                        }
                        glo.iTar1a2 = new Vector2(rc2b.x, rc2b.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2, 1.5f * glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 3:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 4:

                        Vector3 rc4;
                        // Pages 4 and 6 compute the same single target, the active set's dist1
                        // position, and both draw it with 1.5 bs.
                        if (glo.paLVLATPOSTF)
                        {
                            rc4 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                        }
                        else
                        {
                            rc4 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                        }
                        glo.iTar1 = new Vector2(rc4.x, rc4.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 1.5f * glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 5:

                        markI.hideIndexCurvePageNow();
                        break;

                    case 6:

                        Vector3 rc6;
                        if (glo.paLVLATPOSTF)
                        {
                            rc6 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                        }
                        else
                        {
                            rc6 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                        }
                        glo.iTar1 = new Vector2(rc6.x, rc6.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 1.5f * glo.bs, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                }
                break;

            case 4:

                switch (glo.tutoPageId)
                {
                    case 0:

                        // Page 0 collects four lfV positions in the fixed order prox4, mid3, mid2,
                        // dist1, from the POST or LAT set chosen by glo.paLVLATPOSTF, and shows
                        // them together with iCurvePage4. glo.paQcathode1 values 0 to 3 on page 1
                        // follow the same order, so position n here matches value n there.
                        Vector3 rd1a;
                        if (glo.paLVLATPOSTF)
                        {
                            rd1a = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTprox4]);
                        }
                        else
                        {
                            rd1a = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATprox4]);
                        }
                        glo.iTar1a1 = new Vector2(rd1a.x, rd1a.y);

                        Vector3 rd1b;
                        if (glo.paLVLATPOSTF)
                        {
                            rd1b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid3]);
                        }
                        else
                        {
                            rd1b = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid3]);
                        }
                        glo.iTar1a2 = new Vector2(rd1b.x, rd1b.y);

                        Vector3 rd1c;
                        if (glo.paLVLATPOSTF)
                        {
                            rd1c = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid2]);
                        }
                        else
                        {
                            rd1c = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid2]);
                        }
                        glo.iTar1a3 = new Vector2(rd1c.x, rd1c.y);
                        Vector3 rd1d;
                        if (glo.paLVLATPOSTF)
                        {
                            rd1d = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                        }
                        else
                        {
                            rd1d = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                        }
                        glo.iTar1a4 = new Vector2(rd1d.x, rd1d.y);
                        // The panel corner is stored even when the four-target text curve is shown
                        // instead of the action 1 curve.
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);


                        if (glo.iTextId == 1)
                        {
                            // iCurvePage4 receives the four targets in the order built above, from
                            // iTar1a1 to iTar1a4.
                            markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, 1 * glo.bs, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 1:

                        // Maps glo.paQcathode1 to one lfV id: 0 to prox4, 1 to mid3, 2 to mid2 and
                        // 3 to dist1, each taken from the POST or the LAT set. Example: value 2
                        // with paLVLATPOSTF false gives glo.paIdLVLATmid2.
                        switch (glo.paQcathode1)
                        {
                            case 0:
                                if (glo.paLVLATPOSTF)
                                {
                                    plotId = glo.paIdLVPOSTprox4;
                                }
                                else
                                {
                                    plotId = glo.paIdLVLATprox4;
                                }

                                break;

                            case 1:
                                if (glo.paLVLATPOSTF)
                                {
                                    plotId = glo.paIdLVPOSTmid3;
                                }
                                else
                                {
                                    plotId = glo.paIdLVLATmid3;
                                }

                                break;

                            case 2:
                                if (glo.paLVLATPOSTF)
                                {
                                    plotId = glo.paIdLVPOSTmid2;
                                }
                                else
                                {
                                    plotId = glo.paIdLVLATmid2;
                                }

                                break;

                            case 3:
                                if (glo.paLVLATPOSTF)
                                {
                                    plotId = glo.paIdLVPOSTdist1;
                                }
                                else
                                {
                                    plotId = glo.paIdLVLATdist1;
                                }
                                break;
                        }
                        // Projects the chosen lfV position and keeps only its x and y as the
                        // text-curve target.
                        Vector3 rd2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[plotId]);
                        glo.iTar1 = new Vector2(rd2.x, rd2.y);
                        glo.iTar2a = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y);
                        // iTar2c is a fixed point close to the bottom-left origin of screen space;
                        // with sp 5 and bsL 60 it is (100, 40). Action 3 points there, while
                        // actions 1 and 2 point at the paramRect corner.
                        glo.iTar2c = new Vector2(2 * glo.sp + 1.5f * glo.bsL, 2 * glo.sp + 0.5f * glo.bsL);


                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1(glo.iRe1, glo.iTar1, 1.5f * glo.bs, 0, 3);
                        }
                        else if (glo.iActId == 1)
                        {
                            // On this page every curve, text or action, passes 3 as the last
                            // argument. The paramRect curves on the other pages of layers 1 to 4
                            // pass 2.
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL / 2f, 0, 3);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bsL / 2f, 0, 3);
                        }
                        else if (glo.iActId == 3)
                        {
                            markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bsL / 2f, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 2:

                        markI.hideIndexCurvePageNow();
                        break;

                }

                break;

            case 5:

                switch (glo.tutoPageId)
                {
                    case 0:

                        // Layer 5 pages 0 and 16 to 22 only hide the curve. Most other pages in
                        // this layer depend on glo.paPESu: when it is false they hide the curve
                        // and leave the highlight flags unchanged, and when it is true they aim at
                        // glo.paPESuRect or at the scene.
                        markI.hideIndexCurvePageNow();

                        break;

                    case 1:

                        // Page 1 stores its fixed point in glo.iTar2a and draws it with the full
                        // glo.bsL and 3 as the last argument.
                        glo.iTar2a = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL, 0, 3);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 2:

                        // Targets are refreshed only while glo.paPESu is set. The test below also
                        // requires that flag, so stale values left in iTar2a and iTar2b are never
                        // drawn from this page.
                        if (glo.paPESu)
                        {
                            Vector3 re2;
                            // The loader for glo.paId[6] is the first of lfA, lfV and lfCT whose
                            // flag (glo.paFA[6], paFV[6], paFCT[6]) is true. If none is true, lfV
                            // is used, the same as when paFV[6] is set. Pages 4 and 5 repeat the
                            // same selection.
                            if (glo.paFA[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFV[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFCT[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.paId[6]]);
                            }
                            else
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }

                            glo.iTar2a = new Vector2(re2.x, re2.y);
                            // This target sits 2 bs below the top of glo.paPESuRect after its y is
                            // flipped to bottom-up space. Example: height 1080, rect y 200 and bs
                            // 40 give y 800.
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 2 * glo.bs);
                        }
                        if ((glo.iActId == 1) && glo.paPESu)
                        {
                            // The curve joins the projected point for glo.paId[6] and the point
                            // inside the rect, with the scalar 0.5 bsL.
                            markI.iCurvePage2(glo.iRe2a, glo.iTar2a, glo.iTar2b, 0.5f * glo.bsL, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 3:

                        // Page 3 looks up both objects on every call and stores them in ili and
                        // jug. GameObject.Find returns null for an absent or inactive object, and
                        // the GetComponent call then throws. The iliac target is the minimum
                        // corner of its world-space renderer bounds; the jugular target is the
                        // bounds centre.
                        ili = GameObject.Find("/Anatomy/V_Iliac");
                        Vector3 re3a = ili.GetComponent<Renderer>().bounds.min;
                        Vector3 re3b = cam.GetComponent<Camera>().WorldToScreenPoint(re3a);
                        glo.iTar2a = new Vector2(re3b.x, re3b.y);


                        jug = GameObject.Find("/Anatomy/V_Jugular");
                        Vector3 re3c = jug.GetComponent<Renderer>().bounds.center;
                        Vector3 re3d = cam.GetComponent<Camera>().WorldToScreenPoint(re3c);
                        glo.iTar2b = new Vector2(re3d.x, re3d.y);


                        if (glo.iTextId == 1)
                        {
                            // The text curve joins both anatomy targets, while actions 1 and 2
                            // each point at one of them alone.
                            markI.iCurvePage2(glo.iRe1, glo.iTar2a, glo.iTar2b, 0.5f * glo.bsL, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 0.5f * glo.bsL, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 0.5f * glo.bsL, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 4:

                        if (glo.paPESu)
                        {
                            Vector3 re2;
                            if (glo.paFA[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFV[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFCT[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.paId[6]]);
                            }
                            else
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }

                            glo.iTar2a = new Vector2(re2.x, re2.y);
                            // Page 4 shows only action 1. Page 5 below adds actions 2 and 3, all
                            // aimed at the same projected point with glo.bs.
                            if (glo.iActId == 1)
                            {
                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 5:

                        if (glo.paPESu)
                        {
                            Vector3 re2;
                            if (glo.paFA[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFV[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }
                            else if (glo.paFCT[6])
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[glo.paId[6]]);
                            }
                            else
                            {
                                re2 = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paId[6]]);
                            }

                            glo.iTar2a = new Vector2(re2.x, re2.y);
                            if (glo.iActId == 1)
                            {
                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 3)
                            {
                                markI.iCurvePage1(glo.iRe2c, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }


                        break;

                    case 6:

                        if (glo.paPESu)
                        {
                            // Page 6 marks four rows of glo.paPESuRect at 4, 7, 9.5 and 12 bs
                            // below its flipped top. Pages 9, 12, 15 and 7 pair those offsets with
                            // the Rate, Volt1, Sens and Mode highlight flags, so iTar1a1 to
                            // iTar1a4 line up with those four flags. Example: height 1080, rect y
                            // 200 and bs 40 give y values of 720, 600, 500 and 400.
                            glo.iTar1a1 = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);
                            glo.iTar1a2 = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 7 * glo.bs);
                            glo.iTar1a3 = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 9.5f * glo.bs);
                            glo.iTar1a4 = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);
                            // iTar2b sits 2 bs above the flipped bottom of the rect, at
                            // Screen.height - y - height + 2 bs. Example: height 1080, y 200, rect
                            // height 600 and bs 40 give 360.
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - glo.paPESuRect.height + 2 * glo.bs);

                            if (glo.iTextId == 1)
                            {
                                markI.iCurvePage4(glo.iRe1, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, 1 * glo.bs, 0, 2);
                                // All four highlight flags switch on together with the four-target
                                // curve, and all are cleared for action 2 or for no index, so on
                                // this page they follow the curve on every call. When glo.paPESu
                                // is false they are not touched and keep their last values.
                                glo.paRateHiF = true;
                                glo.paVolt1HiF = true;
                                glo.paSensHiF = true;
                                glo.paModeHiF = true;
                            }
                            else if (glo.iActId == 1)
                            {
                                // Action 1 draws the same four targets as the text curve but
                                // passes glo.iRe2a.
                                markI.iCurvePage4(glo.iRe2a, glo.iTar1a1, glo.iTar1a2, glo.iTar1a3, glo.iTar1a4, 1 * glo.bs, 0, 2);
                                glo.paRateHiF = true;
                                glo.paVolt1HiF = true;
                                glo.paSensHiF = true;
                                glo.paModeHiF = true;
                            }
                            else if (glo.iActId == 2)
                            {
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;

                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 7:

                        if (glo.paPESu)
                        {
                            // Page 7 points at the 12 bs row and switches only glo.paModeHiF. The
                            // other three flags are left as they are.
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);

                            if (glo.iActId == 1)
                            {
                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                                glo.paModeHiF = true;
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 8:

                        if (glo.paPESu)
                        {
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - glo.paPESuRect.height + 2 * glo.bs);
                            // Page 8 touches no highlight flag. Action 1 aims at the target near
                            // the bottom of the rect, and action 2 aims at the fixed point with
                            // glo.bsL and 3 as the last argument.
                            glo.iTar2b = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2 * glo.sp);

                            if (glo.iActId == 1)
                            {
                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bsL, 0, 3);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 9:

                        if (glo.paPESu)
                        {
                            // Page 9 has no text curve and no action 1. Only action 2 aims at the
                            // 4 bs row and raises glo.paRateHiF, which is cleared for any other
                            // action id.
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);

                            if (glo.iActId == 2)
                            {
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                                glo.paRateHiF = true;
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 10:

                        if (glo.paPESu)
                        {
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);
                            glo.iTar2c = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 7 * glo.bs);

                            // Pages 10 and 11 are identical. Each of actions 1 to 3 raises exactly
                            // one of the Mode, Rate or Volt1 flags and clears the other two, and
                            // any other action id clears all three. glo.paSensHiF is not touched
                            // on these pages.
                            if (glo.iActId == 1)
                            {
                                glo.paModeHiF = true;
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;

                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                glo.paRateHiF = true;
                                glo.paVolt1HiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 3)
                            {
                                glo.paVolt1HiF = true;
                                glo.paRateHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 11:

                        if (glo.paPESu)
                        {
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);
                            glo.iTar2c = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 7 * glo.bs);

                            if (glo.iActId == 1)
                            {
                                glo.paModeHiF = true;
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;

                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                glo.paRateHiF = true;
                                glo.paVolt1HiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 3)
                            {
                                glo.paVolt1HiF = true;
                                glo.paRateHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                                glo.paVolt1HiF = false;
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 12:

                        if (glo.paPESu)
                        {

                            // Page 12 keeps only the Volt1 row at 7 bs, shown for action 2, and
                            // clears glo.paVolt1HiF otherwise.
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 7 * glo.bs);

                            if (glo.iActId == 2)
                            {
                                glo.paVolt1HiF = true;
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else
                            {
                                glo.paVolt1HiF = false;
                                markI.hideIndexCurvePageNow();
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 13:

                        if (glo.paPESu)
                        {
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);
                            // Pages 13 and 14 swap the Volt1 row for the Sens row at 9.5 bs, so
                            // action 3 raises glo.paSensHiF. glo.paVolt1HiF is not touched on
                            // these pages.
                            glo.iTar2c = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 9.5f * glo.bs);

                            if (glo.iActId == 1)
                            {
                                glo.paModeHiF = true;
                                glo.paRateHiF = false;
                                glo.paSensHiF = false;

                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                glo.paRateHiF = true;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 3)
                            {
                                glo.paSensHiF = true;
                                glo.paRateHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 14:

                        if (glo.paPESu)
                        {
                            glo.iTar2a = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 12f * glo.bs);
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 4 * glo.bs);
                            glo.iTar2c = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 9.5f * glo.bs);

                            if (glo.iActId == 1)
                            {
                                glo.paModeHiF = true;
                                glo.paRateHiF = false;
                                glo.paSensHiF = false;

                                markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 2)
                            {
                                glo.paRateHiF = true;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else if (glo.iActId == 3)
                            {
                                glo.paSensHiF = true;
                                glo.paRateHiF = false;
                                glo.paModeHiF = false;

                                markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                            }
                            else
                            {
                                markI.hideIndexCurvePageNow();
                                glo.paRateHiF = false;
                                glo.paSensHiF = false;
                                glo.paModeHiF = false;
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 15:

                        if (glo.paPESu)
                        {
                            // Page 15 points action 2 at the Sens row alone and clears
                            // glo.paSensHiF for any other action id.
                            glo.iTar2b = new Vector2(glo.paPESuRect.x, Screen.height - glo.paPESuRect.y - 9.5f * glo.bs);

                            if (glo.iActId == 2)
                            {
                                glo.paSensHiF = true;
                                markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);
                            }
                            else
                            {
                                glo.paSensHiF = false;
                                markI.hideIndexCurvePageNow();
                            }
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow();
                        }

                        break;

                    case 16:

                        // Pages 16 to 22 only hide the curve and change no highlight flag, so any
                        // flag left on by an earlier page stays on.
                        markI.hideIndexCurvePageNow();

                        break;

                    case 17:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 18:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 19:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 20:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 21:

                        markI.hideIndexCurvePageNow();

                        break;

                    case 22:

                        markI.hideIndexCurvePageNow();

                        break;

                }

                break;

            case 6:

                switch (glo.tutoPageId)
                {

                    case 0:

                        // Layer 6 has a single page, 0, which hides the curve. Any other page in
                        // this layer does nothing.
                        markI.hideIndexCurvePageNow();

                        break;
                }

                break;

        }

    }

}
