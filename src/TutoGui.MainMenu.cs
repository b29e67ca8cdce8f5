/*
 * Draws the main menu with Unity's immediate-mode GUI and turns hovers and clicks into changes of
 * shared state on glo, plus calls into tutoPA, tutoA and pac that load tutorial levels and pages,
 * open the text window or switch pacing modes. The layout is chosen from glo.productTag and
 * glo.tutoLevelId: products 0xb and 0x10 get extra shortcut rows, product 0x11 or level 0x3c get a
 * chaptered menu with hover flyouts, product 0x12 or level 0x47 get a second chaptered menu, and
 * every other case gets a standard button list. Rows stack downward from glo.mainMenuRect by
 * advancing one running position, and flyouts hang to the right of the row that opened them. Most
 * actions end by clearing glo.mainMenuF.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using Vectrosity;

public partial class TutoGui : MonoBehaviour
{
    /// <summary>
    /// Lays out and handles the whole menu in one pass and returns nothing; its results are the glo
    /// flags it sets and the calls it makes. GUI.Button and GUI.Toggle only work while Unity is
    /// processing GUI events, and Unity runs GUI handling once per event (layout, repaint, mouse),
    /// so every hover test below runs again on each of those events rather than once per frame.
    /// </summary>
    private void mainMenu()
    {
        // Reused for every row and flyout item; each block rebuilds it before drawing or
        // hit-testing, so a rectangle left over from the previous row is never tested.
        Rect rect;
        string text;
        // Standard row size: full menu width by one and a half base units. With glo.bs = 20 each
        // standard row is 30 tall. Flyout items in the chaptered menus also use this size.
        Vector2 position = new Vector2(glo.mainMenuRect.width, 1.5f * (float)glo.bs);
        // Taller row size, two base units high, used only for the top-level rows of the two
        // chaptered menus; with glo.bs = 20 these rows are 40 tall.
        Vector2 position2 = new Vector2(glo.mainMenuRect.width, 2 * glo.bs);
        // Running top-left corner of the next top-level row. It starts at the menu rectangle's
        // corner, and each block draws there and then moves it down.
        Vector2 vector2 = new Vector2(glo.mainMenuRect.x, glo.mainMenuRect.y);
        // Running corner of the next flyout item; whenever a flyout is drawn it is reset beside
        // the row that owns it.
        Vector2 vector3 = new Vector2(0f, 0f);
        // The background box is drawn only for the standard layouts; the two chaptered layouts
        // (product 0x11 or 0x12, level 0x3c or 0x47) draw their rows without it. The condition
        // matches the one that guards the trailing rows at the end of the method.
        if (glo.productTag != 17 && glo.tutoLevelId != 0x3c && glo.productTag != 0x12 && glo.tutoLevelId != 0x47)
        {
            // Products 0xb and 0x10 use a different box style name from every other standard
            // layout. Style names here and below are looked up in the active GUI skin.
            if ((glo.productTag == 0xb) || (glo.productTag == 0x10))
            {
                this.gstyle = "invlButton";
                GUI.Box(glo.mainMenuRect, "", this.gstyle);
            }
            else
            {
                this.gstyle = "sjmop2Box";
                GUI.Box(glo.mainMenuRect, "", this.gstyle);
            }
        }
        // The first row appears in every layout except products 0x11 and 0x12. A level of 0x3c or
        // 0x47 alone does not hide it, so under another product the row still shows, styled to
        // match the chaptered menus.
        if ((glo.productTag != 0x11) && (glo.productTag != 0x12))
        {
            // The first row is placed one standard row below the menu's top edge, leaving a
            // one-row gap at the top: with mainMenuRect.y = 100 and bs = 20 the row starts at y =
            // 130.
            vector2.y += position.y;
            // The label joins the first mode name and the first GUI name with " + ".
            text = glo.modeName[0] + " + " + glo.guiName[0];
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            // A hover test, not a click: just pointing at this row closes the tutorial flyout,
            // sets its mode to -1 and closes the medical-info flyout. Most standard rows repeat
            // this reset so that only the flyout of the row under the pointer stays open.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            // While glo.blockGUIF is set the row is still drawn, in the rlgButton style and with
            // an empty click body, so the menu keeps its shape but a click does nothing. Most rows
            // below repeat this inert variant.
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                }
            }
            else
            {
                // Under level 0x3c or 0x47 the row borrows the chaptered menus' mdt3Button style.
                if ((glo.tutoLevelId == 0x3c) || (glo.tutoLevelId == 0x47))
                {
                    this.gstyle = "mdt3Button";
                }
                else
                {
                    this.gstyle = "ylButton";
                }
                // GUI.Button reports true once, on the event that completes a click, so this body
                // runs once per click.
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                    // The click sound plays only when glo.sounds is on; the same guard wraps every
                    // menu sound below.
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Returns to level 0 through tutoPA.tutoLevel. The id is written first and
                    // tutoLevel called after, the order every level switch in this method follows.
                    glo.tutoLevelId = 0;
                    tutoPA.tutoLevel();
                    // Besides closing the menu, this row raises glo.resetScreen; the other
                    // level-switch rows below do not.
                    glo.resetScreen = true;
                    glo.mainMenuF = false;
                }
            }
            // Moves past the first row. When the first row is hidden this step is skipped too, so
            // the next block starts at the menu's top edge with no gap.
            vector2.y += position.y;
        }

        // Product 0xb gets two extra rows: one that loads level 0x16, and one that opens a fixed
        // page of that level with the text window showing.
        if (glo.productTag == 0xb)
        {
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                // This row's label comes from glo.pathoName rather than glo.guiName.
                if (GUI.Button(rect, new GUIContent(glo.pathoName[14]), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.pathoName[14]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Switches to level 0x16 and reloads it on every click, even when that level
                    // is already current; the second row checks first.
                    glo.tutoLevelId = 0x16;
                    tutoPA.tutoLevel();
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                // The label is "CPD " followed by guiName[120], the same label product 0x10's
                // second row uses.
                text = "CPD " + glo.guiName[120];
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                text = "CPD " + glo.guiName[120];
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Level 0x16 is loaded only when it is not already current, so a click inside
                    // that level keeps it and only changes the page. In this branch PText runs
                    // before tutoLevel as well as after.
                    if (glo.tutoLevelId != 0x16)
                    {
                        glo.tutoLevelId = 0x16;
                        tutoPA.PText();
                        tutoPA.tutoLevel();
                    }
                    // The target page depends on the product: 0xc for products 4, 8 and 9,
                    // otherwise 0x17.
                    if (((glo.productTag == 4) || (glo.productTag == 8)) || (glo.productTag == 9))
                    {
                        glo.tutoPageId = 0xc;
                    }
                    else
                    {
                        glo.tutoPageId = 0x17;
                    }
                    // The page id is stored before PText and actionPage run, then the page is
                    // applied.
                    tutoPA.PText();
                    tutoPA.actionPage();
                    // The score and exercise notices are switched off as the page opens.
                    glo.tutoScoreNoticeF = false;
                    glo.tutoExerciseNoticeF = false;
                    // Opens the text window when it is closed or minimised and skips both steps
                    // when it is open and not minimised. For example tutoTextF = true with
                    // tutoTextMinF = true gives !(true && false) = true, so the window is
                    // re-opened.
                    if (!(glo.tutoTextF && !glo.tutoTextMinF))
                    {
                        glo.tutoTextF = true;
                        tutoA.textWindowAction(true);
                    }
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
        }
        else if (glo.productTag == 0x10)
        {
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.pathoName[0x31]), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.pathoName[0x31]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // As with product 0xb, the first row reloads its level on every click.
                    glo.tutoLevelId = 0x39;
                    tutoPA.tutoLevel();
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                text = "CPD " + glo.guiName[120];
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                text = "CPD " + glo.guiName[120];
                if (GUI.Button(rect, new GUIContent(text), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Same guard as product 0xb: level 0x39 is reloaded only when not current;
                    // unlike that branch, no PText runs before the reload.
                    if (glo.tutoLevelId != 0x39)
                    {
                        glo.tutoLevelId = 0x39;
                        tutoPA.tutoLevel();
                    }
                    // The page id is fixed at 0x12 here, with no product check.
                    glo.tutoPageId = 0x12;
                    tutoPA.PText();
                    tutoPA.actionPage();
                    glo.tutoScoreNoticeF = false;
                    glo.tutoExerciseNoticeF = false;
                    if (!(glo.tutoTextF && !glo.tutoTextMinF))
                    {
                        glo.tutoTextF = true;
                        tutoA.textWindowAction(true);
                    }
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
        }
        else if ((glo.productTag == 0x11) || (glo.tutoLevelId == 0x3c))
        {
            // glo.checkEPGActF is cleared on every pass through this layout.
            glo.checkEPGActF = false;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            // Hovering the guide row closes all four flyouts: single chapters, dual chapters,
            // cases and additional.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = false;
                glo.epgDualChaptersF = false;
                glo.epgCasesF = false;
                glo.epgAdditionalF = false;
            }
            text = glo.guiName[0x1fd];
            this.gstyle = "mdt3Button";
            // The toggle pattern used in both chaptered menus: flag keeps the old value,
            // GUI.Toggle returns the possibly flipped value, which is stored both in glo and in
            // flag2, and the handler runs only when the two differ, that is on the event where
            // this toggle was clicked.
            bool flag = glo.epgGuideF;
            bool flag2 = glo.epgGuideF = GUI.Toggle(rect, glo.epgGuideF, text, this.gstyle);
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                // Any temporary dual pacing is closed before temporary single pacing is set up;
                // the dual row does the same with the roles swapped, so within this menu epgDualF
                // is cleared before epgSingleF is set and the other way round.
                if (glo.epgDualF)
                {
                    glo.epgDualF = false;
                    pac.closeTemporaryDualPacing();
                }
                // paPESepg and resetRectF are raised alongside the pacing setup; the page id is
                // read from glo.epgGuideSP, so page numbers come from glo rather than being
                // written here.
                glo.paPESepg = true;
                glo.epgSingleF = true;
                pac.setupTemporarySinglePacing();
                glo.resetRectF = true;
                glo.tutoPageId = glo.epgGuideSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                // Forces the text window open and clears every other section flag so that only
                // this row stays marked. epgGuideF keeps whatever GUI.Toggle returned, so clicking
                // a guide row that is already on leaves it unmarked while still reopening the
                // page.
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                glo.epgSingleTF = false;
                glo.epgDualTF = false;
                glo.epgOverviewF = false;
                glo.epgBasicF = false;
                glo.epgTroubleF = false;
                glo.epgRAPF = false;
                glo.epgCompF = false;
                glo.epgMaintF = false;
                glo.epgSummaryF = false;
                glo.epgKnowledgeF = false;
                glo.mainMenuF = false;
            }
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            // Hovering the single row opens the single-chapters flyout and closes the other three.
            // The flyout lies right of every top-level row, and Rect.Contains excludes the right
            // edge, so moving into the flyout hits no top-level rectangle and it stays open until
            // another row is hovered or an item is chosen.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = true;
                glo.epgDualChaptersF = false;
                glo.epgCasesF = false;
                glo.epgAdditionalF = false;
            }
            text = glo.guiName[0x1fe];
            this.gstyle = "mdt3Button";
            flag = glo.epgSingleTF;
            // epgSingleTF is both this row's selected state and the flag that every single-chapter
            // item sets when chosen, so the row stays marked while one of its chapters is open.
            flag2 = glo.epgSingleTF = GUI.Toggle(rect, glo.epgSingleTF, text, this.gstyle);
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                if (glo.epgDualF)
                {
                    glo.epgDualF = false;
                    pac.closeTemporaryDualPacing();
                }
                glo.paPESepg = true;
                glo.epgSingleF = true;
                pac.setupTemporarySinglePacing();
                glo.resetRectF = true;
                // Opens the single section's root page from glo.epgSingleSP with RootText and then
                // actionPage; the product 0xb and 0x10 shortcuts use PText instead of RootText.
                glo.tutoPageId = glo.epgSingleSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                glo.epgGuideF = false;
                glo.epgDualTF = false;
                glo.epgOverviewF = false;
                glo.epgBasicF = false;
                glo.epgTroubleF = false;
                glo.epgRAPF = false;
                glo.epgCompF = false;
                glo.epgMaintF = false;
                glo.epgSummaryF = false;
                glo.epgKnowledgeF = false;
                glo.mainMenuF = false;
            }
            // The single-chapters flyout is drawn only while its flag is set, starting level with
            // the single row and one row-width to its right. Items use the shorter standard size
            // and step down by position.y - 1, so neighbours share a one-pixel border; with bs =
            // 20 items sit 0, 29, 58, 87 and so on below the row's top.
            if (glo.epgSingleChaptersF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x201];
                this.gstyle = "mdt2Button";
                flag = glo.epgOverviewF;
                flag2 = glo.epgOverviewF = GUI.Toggle(rect, glo.epgOverviewF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Each chapter item sets its own flag back to true after the toggle, so
                    // clicking an item that is already on reselects it instead of clearing it, and
                    // it also sets the parent row's flag.
                    glo.epgOverviewF = true;
                    glo.epgSingleTF = true;
                    // The overview page differs between the single and dual flyouts
                    // (epgSOverviewSP here, epgDOverviewSP there).
                    glo.tutoPageId = glo.epgSOverviewSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    // The flyout and the menu are closed as the last step, after the page has
                    // opened.
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                // The next item sits one standard row lower, less the shared pixel.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x202];
                this.gstyle = "mdt2Button";
                flag = glo.epgBasicF;
                flag2 = glo.epgBasicF = GUI.Toggle(rect, glo.epgBasicF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgBasicF = true;
                    // The test only guards a write; epgSingleTF ends up true whether or not it was
                    // set before.
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    glo.tutoPageId = glo.epgSBasicSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x203];
                this.gstyle = "mdt2Button";
                flag = glo.epgTroubleF;
                flag2 = glo.epgTroubleF = GUI.Toggle(rect, glo.epgTroubleF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgTroubleF = true;
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    // The page ids for this item and the RAP, comp, maint and summary items below
                    // have no single/dual variant, since these chapters appear only in the single
                    // flyout.
                    glo.tutoPageId = glo.epgTroubleSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgBasicF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x204];
                this.gstyle = "mdt2Button";
                flag = glo.epgRAPF;
                flag2 = glo.epgRAPF = GUI.Toggle(rect, glo.epgRAPF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgRAPF = true;
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    // Same item body as the chapters above, using glo.epgRAPSP as the page.
                    glo.tutoPageId = glo.epgRAPSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x206];
                this.gstyle = "mdt2Button";
                flag = glo.epgCompF;
                flag2 = glo.epgCompF = GUI.Toggle(rect, glo.epgCompF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgCompF = true;
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    // Same item body, using glo.epgCompSP as the page.
                    glo.tutoPageId = glo.epgCompSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x207];
                this.gstyle = "mdt2Button";
                flag = glo.epgMaintF;
                flag2 = glo.epgMaintF = GUI.Toggle(rect, glo.epgMaintF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgMaintF = true;
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    // Same item body, using glo.epgMaintSP as the page.
                    glo.tutoPageId = glo.epgMaintSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
                // The summary item is the seventh and last single chapter; with bs = 20 it sits 6
                // × 29 = 174 below the single row's top.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[520];
                this.gstyle = "mdt2Button";
                flag = glo.epgSummaryF;
                flag2 = glo.epgSummaryF = GUI.Toggle(rect, glo.epgSummaryF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgSummaryF = true;
                    if (!glo.epgSingleTF)
                    {
                        glo.epgSingleTF = true;
                    }
                    glo.tutoPageId = glo.epgSummarySP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgSingleChaptersF = false;
                    glo.mainMenuF = false;
                }
            }
            // The dual row is one taller row below the single row, less the shared pixel. When the
            // single flyout hangs down beside this and later rows, it stays right of them, so
            // pointing at its lower items does not trigger these rows' hover resets.
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = false;
                glo.epgDualChaptersF = true;
                glo.epgCasesF = false;
                glo.epgAdditionalF = false;
            }
            text = glo.guiName[0x1ff];
            this.gstyle = "mdt3Button";
            flag = glo.epgDualTF;
            flag2 = glo.epgDualTF = GUI.Toggle(rect, glo.epgDualTF, text, this.gstyle);
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                // Mirrors the single row: temporary single pacing is closed before temporary dual
                // pacing is set up, then the dual root page from glo.epgDualSP is opened.
                if (glo.epgSingleF)
                {
                    glo.epgSingleF = false;
                    pac.closeTemporarySinglePacing();
                }
                glo.paPESepg = true;
                glo.epgDualF = true;
                pac.setupTemporaryDualPacing();
                glo.resetRectF = true;
                glo.tutoPageId = glo.epgDualSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                // epgSingleTF is cleared along with the section flags, while epgDualTF keeps the
                // value GUI.Toggle returned.
                glo.epgGuideF = false;
                glo.epgSingleTF = false;
                glo.epgOverviewF = false;
                glo.epgBasicF = false;
                glo.epgTroubleF = false;
                glo.epgRAPF = false;
                glo.epgCompF = false;
                glo.epgMaintF = false;
                glo.epgSummaryF = false;
                glo.epgKnowledgeF = false;
                glo.mainMenuF = false;
            }
            // The dual flyout has only overview and basic items; each sets epgDualTF so the dual
            // row stays marked.
            if (glo.epgDualChaptersF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x201];
                this.gstyle = "mdt2Button";
                flag = glo.epgOverviewF;
                // Same item pattern as the single flyout, using the dual overview page id.
                flag2 = glo.epgOverviewF = GUI.Toggle(rect, glo.epgOverviewF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgOverviewF = true;
                    if (!glo.epgDualTF)
                    {
                        glo.epgDualTF = true;
                    }
                    glo.tutoPageId = glo.epgDOverviewSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgBasicF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgDualChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x202];
                this.gstyle = "mdt2Button";
                flag = glo.epgBasicF;
                flag2 = glo.epgBasicF = GUI.Toggle(rect, glo.epgBasicF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgBasicF = true;
                    if (!glo.epgDualTF)
                    {
                        glo.epgDualTF = true;
                    }
                    // The basic item reads glo.epgDBasicSP, the dual counterpart of epgSBasicSP.
                    glo.tutoPageId = glo.epgDBasicSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.epgGuideF = false;
                    glo.epgOverviewF = false;
                    glo.epgTroubleF = false;
                    glo.epgRAPF = false;
                    glo.epgCompF = false;
                    glo.epgMaintF = false;
                    glo.epgSummaryF = false;
                    glo.epgKnowledgeF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgDualChaptersF = false;
                    glo.mainMenuF = false;
                }
            }
            // The knowledge row has no flyout; hovering it closes all four flyouts.
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = false;
                glo.epgDualChaptersF = false;
                glo.epgCasesF = false;
                glo.epgAdditionalF = false;
            }
            text = glo.guiName[0x209];
            this.gstyle = "mdt3Button";
            flag = glo.epgKnowledgeF;
            flag2 = glo.epgKnowledgeF = GUI.Toggle(rect, glo.epgKnowledgeF, text, this.gstyle);
            // Choosing knowledge leaves pacing alone (no pac call) and clears both pacing rows'
            // marks before opening glo.epgKnowledgeSP.
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                glo.epgKnowledgeF = true;
                glo.epgSingleTF = false;
                glo.epgDualTF = false;
                glo.tutoPageId = glo.epgKnowledgeSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                glo.epgGuideF = false;
                glo.epgOverviewF = false;
                glo.epgBasicF = false;
                glo.epgTroubleF = false;
                glo.epgRAPF = false;
                glo.epgCompF = false;
                glo.epgMaintF = false;
                glo.epgSummaryF = false;
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                glo.epgDualChaptersF = false;
                glo.mainMenuF = false;
            }
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            // Hovering the cases row opens the cases flyout and closes the other three.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = false;
                glo.epgDualChaptersF = false;
                glo.epgCasesF = true;
                glo.epgAdditionalF = false;
            }
            text = glo.guiName[0x20a];
            this.gstyle = "mdt3Button";
            // The toggle's result is stored but triggers no handler, so clicking the cases row
            // only flips whether its flyout is shown.
            bool epgCasesF = glo.epgCasesF = GUI.Toggle(rect, glo.epgCasesF, text, this.gstyle);
            // Each case item stores a pathology id pair and then raises glo.downloadPathoWWW or
            // glo.loadLocalPatho depending on glo.onlinePathoF; this method only raises the
            // request and does no loading itself. The normal, AVB3, SB and SSS flags form their
            // own one-of-four group, apart from the section flags.
            if (glo.epgCasesF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x20b];
                this.gstyle = "mdt2Button";
                flag = glo.epgNormalF;
                flag2 = glo.epgNormalF = GUI.Toggle(rect, glo.epgNormalF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgNormalF = true;
                    // The normal case stores 0 in both ids.
                    glo.pathoId = 0;
                    glo.pathoSelectedId = 0;
                    if (glo.onlinePathoF)
                    {
                        glo.downloadPathoWWW = true;
                    }
                    else
                    {
                        glo.loadLocalPatho = true;
                    }
                    glo.epgSSSF = false;
                    glo.epgAVB3F = false;
                    glo.epgSBF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgCasesF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                // " (beta)" is appended to this label and to the two labels that follow.
                text = glo.guiName[0x20c] + " (beta)";
                this.gstyle = "mdt2Button";
                flag = glo.epgAVB3F;
                flag2 = glo.epgAVB3F = GUI.Toggle(rect, glo.epgAVB3F, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgAVB3F = true;
                    // Stores 9 in both ids.
                    glo.pathoId = 9;
                    glo.pathoSelectedId = 9;
                    if (glo.onlinePathoF)
                    {
                        glo.downloadPathoWWW = true;
                    }
                    else
                    {
                        glo.loadLocalPatho = true;
                    }
                    glo.epgNormalF = false;
                    glo.epgSSSF = false;
                    glo.epgSBF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgCasesF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x20d] + " (beta)";
                this.gstyle = "mdt2Button";
                flag = glo.epgSBF;
                flag2 = glo.epgSBF = GUI.Toggle(rect, glo.epgSBF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgSBF = true;
                    // Stores 10 in both ids.
                    glo.pathoId = 10;
                    glo.pathoSelectedId = 10;
                    if (glo.onlinePathoF)
                    {
                        glo.downloadPathoWWW = true;
                    }
                    else
                    {
                        glo.loadLocalPatho = true;
                    }
                    glo.epgNormalF = false;
                    glo.epgAVB3F = false;
                    glo.epgSSSF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgCasesF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x20e] + " (beta)";
                this.gstyle = "mdt2Button";
                flag = glo.epgSSSF;
                flag2 = glo.epgSSSF = GUI.Toggle(rect, glo.epgSSSF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.epgSSSF = true;
                    // Here the two ids differ: pathoId is 0x25 and pathoSelectedId is 12.
                    glo.pathoId = 0x25;
                    glo.pathoSelectedId = 12;
                    if (glo.onlinePathoF)
                    {
                        glo.downloadPathoWWW = true;
                    }
                    else
                    {
                        glo.loadLocalPatho = true;
                    }
                    glo.epgNormalF = false;
                    glo.epgAVB3F = false;
                    glo.epgSBF = false;
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.epgCasesF = false;
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            // Hovering the additional row opens a flyout of disclaimer, manual, notice, options
            // and about items, and closes the other three flyouts.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.epgSingleChaptersF = false;
                glo.epgDualChaptersF = false;
                glo.epgCasesF = false;
                glo.epgAdditionalF = true;
            }
            text = glo.guiName[0x20f];
            this.gstyle = "mdt3Button";
            bool epgAdditionalF = glo.epgAdditionalF = GUI.Toggle(rect, glo.epgAdditionalF, text, this.gstyle);
            if (glo.epgAdditionalF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x210];
                this.gstyle = "mdt2Button";
                flag = glo.epgDisclaimerF;
                flag2 = glo.epgDisclaimerF = GUI.Toggle(rect, glo.epgDisclaimerF, text, this.gstyle);
                // The sound depends on direction: snd2 when the toggle turns on, snd3 when it
                // turns off. The notice, options and about items use the same pair.
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.epgDisclaimerF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    // Turning the disclaimer on requests the image window and its download;
                    // turning it off closes the window, clears the failed and loaded flags and
                    // drops the texture reference.
                    if (glo.epgDisclaimerF)
                    {
                        glo.imgWindowF = true;
                        glo.imgDownloadF = true;
                    }
                    else
                    {
                        glo.imgWindowF = false;
                        glo.imgDownloadF = false;
                        glo.imgFailedF = false;
                        glo.imgLoadedF = false;
                        glo.imgTexture = null;
                    }
                    glo.epgAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x211];
                this.gstyle = "mdt2Button";
                // The manual toggle acts as a one-shot button: whenever it reads true, the string
                // at guiName[0x249] is opened with Application.OpenURL and the flag is cleared in
                // the same pass, so it never stays on.
                epgAdditionalF = glo.epgManualF = GUI.Toggle(rect, glo.epgManualF, text, this.gstyle);
                if (glo.epgManualF)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    text = glo.guiName[0x249];
                    Application.OpenURL(text);
                    glo.epgManualF = false;
                    glo.epgAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x133];
                this.gstyle = "mdt2Button";
                flag = glo.reviewNoticeF;
                // This toggle shares glo.reviewNoticeF with the standard menu's button of the same
                // label; here it can also switch the notice off.
                flag2 = glo.reviewNoticeF = GUI.Toggle(rect, glo.reviewNoticeF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.reviewNoticeF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    glo.epgAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0xef];
                this.gstyle = "mdt2Button";
                flag = glo.optionsF;
                flag2 = glo.optionsF = GUI.Toggle(rect, glo.optionsF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.optionsF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    // Switching options off also clears the tool and vis flags; if set, simulation
                    // speed is reset through tutoA.resetSimSpeedParams and defibF is cleared
                    // before tutoA.defibAction runs.
                    if (!glo.optionsF)
                    {
                        glo.toolF = false;
                        glo.visF = false;
                        if (glo.simSpeedF)
                        {
                            glo.simSpeedF = false;
                            tutoA.resetSimSpeedParams();
                        }
                        if (glo.defibF)
                        {
                            glo.defibF = false;
                            tutoA.defibAction();
                        }
                    }
                    // resetRectF is raised whichever way the options toggle flips.
                    glo.resetRectF = true;
                    glo.epgAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[30];
                this.gstyle = "mdt2Button";
                flag = glo.epgAboutF;
                // About uses the same image-window request as the disclaimer, with its own flag.
                // Unlike the other additional items, it leaves epgAdditionalF as it is while still
                // clearing glo.mainMenuF.
                flag2 = glo.epgAboutF = GUI.Toggle(rect, glo.epgAboutF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.epgAboutF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    if (glo.epgAboutF)
                    {
                        glo.imgWindowF = true;
                        glo.imgDownloadF = true;
                    }
                    else
                    {
                        glo.imgWindowF = false;
                        glo.imgDownloadF = false;
                        glo.imgFailedF = false;
                        glo.imgLoadedF = false;
                        glo.imgTexture = null;
                    }
                    glo.mainMenuF = false;
                }
            }
        }
        else if ((glo.productTag == 0x12) || (glo.tutoLevelId == 0x47))
        {
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                // Hovering the guide row closes both flyouts.
                glo.cspChaptersF = false;
                glo.cspAdditionalF = false;
            }
            text = glo.guiName[0x1fd];
            this.gstyle = "mdt3Button";
            bool flag = glo.cspGuideF;
            bool flag2 = glo.cspGuideF = GUI.Toggle(rect, glo.cspGuideF, text, this.gstyle);
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                // Clears all fifteen section flags, including its own, and then sets its own back
                // to true, so the row stays selected after any click, even one that GUI.Toggle
                // reported as turning it off.
                glo.cspGuideF = false;
                glo.cspOverviewF = false;
                glo.cspLBBAPF = false;
                glo.cspToolsF = false;
                glo.cspImplantationF = false;
                glo.cspCaptureF = false;
                glo.cspPlacementF = false;
                glo.cspFixationF = false;
                glo.cspImpedanceF = false;
                glo.cspCOIF = false;
                glo.cspTestF = false;
                glo.cspLAFPF = false;
                glo.cspLPFPF = false;
                glo.cspCriteriaF = false;
                glo.cspKnowledgeF = false;
                glo.cspGuideF = true;
                // Page ids in this menu come from glo fields named after each section.
                glo.tutoPageId = glo.cspGuideSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                glo.cspAdditionalF = false;
                glo.mainMenuF = false;
            }
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            // Hovering the chapters row opens its flyout and closes the additional flyout.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.cspChaptersF = true;
                glo.cspAdditionalF = false;
            }
            text = glo.guiName[0x200];
            this.gstyle = "mdt3Button";
            // The old value is not kept and no handler runs; a click only flips whether the
            // chapters flyout is shown.
            glo.cspChaptersF = GUI.Toggle(rect, glo.cspChaptersF, text, this.gstyle);
            if (glo.cspChaptersF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                // Flyout labels in this menu are fixed English strings rather than entries looked
                // up in glo.guiName.
                text = "Procedure overview";
                this.gstyle = "mdt2Button";
                flag = glo.cspOverviewF;
                // Thirteen chapter items follow, all with this body: sound, clear all fifteen
                // section flags, set its own, store its page id, run RootText then actionPage,
                // force the text window open, and close both the flyout and the menu.
                flag2 = glo.cspOverviewF = GUI.Toggle(rect, glo.cspOverviewF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspOverviewF = true;
                    glo.tutoPageId = glo.cspOverviewSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                // Same step as in the other chaptered menu: one standard row height less the
                // shared pixel.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Left Bundle Branch Area Pacing";
                this.gstyle = "mdt2Button";
                flag = glo.cspLBBAPF;
                flag2 = glo.cspLBBAPF = GUI.Toggle(rect, glo.cspLBBAPF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspLBBAPF = true;
                    glo.tutoPageId = glo.cspLBBAPSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                // With bs = 20 the third item, Tools, sits 2 × 29 = 58 below the chapters row's
                // top.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Tools";
                this.gstyle = "mdt2Button";
                flag = glo.cspToolsF;
                flag2 = glo.cspToolsF = GUI.Toggle(rect, glo.cspToolsF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspToolsF = true;
                    glo.tutoPageId = glo.cspToolsSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Implantation steps";
                this.gstyle = "mdt2Button";
                flag = glo.cspImplantationF;
                flag2 = glo.cspImplantationF = GUI.Toggle(rect, glo.cspImplantationF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspImplantationF = true;
                    glo.tutoPageId = glo.cspImplantationSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                // With bs = 20 this fifth item sits 4 × 29 = 116 below the chapters row's top.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Types of capture";
                this.gstyle = "mdt2Button";
                flag = glo.cspCaptureF;
                flag2 = glo.cspCaptureF = GUI.Toggle(rect, glo.cspCaptureF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspCaptureF = true;
                    glo.tutoPageId = glo.cspCaptureSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Lead placement";
                this.gstyle = "mdt2Button";
                flag = glo.cspPlacementF;
                flag2 = glo.cspPlacementF = GUI.Toggle(rect, glo.cspPlacementF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspPlacementF = true;
                    glo.tutoPageId = glo.cspPlacementSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Lead fixation";
                this.gstyle = "mdt2Button";
                flag = glo.cspFixationF;
                flag2 = glo.cspFixationF = GUI.Toggle(rect, glo.cspFixationF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspFixationF = true;
                    glo.tutoPageId = glo.cspFixationSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                // Impedance is the eighth item: 7 × 29 = 203 below the row's top with bs = 20.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Impedance";
                this.gstyle = "mdt2Button";
                flag = glo.cspImpedanceF;
                flag2 = glo.cspImpedanceF = GUI.Toggle(rect, glo.cspImpedanceF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspImpedanceF = true;
                    glo.tutoPageId = glo.cspImpedanceSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Current of injury";
                this.gstyle = "mdt2Button";
                flag = glo.cspCOIF;
                flag2 = glo.cspCOIF = GUI.Toggle(rect, glo.cspCOIF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspCOIF = true;
                    glo.tutoPageId = glo.cspCOISP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Target test";
                this.gstyle = "mdt2Button";
                flag = glo.cspTestF;
                flag2 = glo.cspTestF = GUI.Toggle(rect, glo.cspTestF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspTestF = true;
                    glo.tutoPageId = glo.cspTestSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                // Item labels LAFP and LPFP are used as they stand.
                text = "LAFP";
                this.gstyle = "mdt2Button";
                flag = glo.cspLAFPF;
                flag2 = glo.cspLAFPF = GUI.Toggle(rect, glo.cspLAFPF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspLAFPF = true;
                    glo.tutoPageId = glo.cspLAFPSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "LPFP";
                this.gstyle = "mdt2Button";
                flag = glo.cspLPFPF;
                flag2 = glo.cspLPFPF = GUI.Toggle(rect, glo.cspLPFPF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspLPFPF = true;
                    glo.tutoPageId = glo.cspLPFPSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
                // Success criteria is the last of the thirteen items, 12 × 29 = 348 below the
                // chapters row's top when bs = 20, so this flyout reaches well below the row it
                // hangs from.
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = "Success criteria";
                this.gstyle = "mdt2Button";
                flag = glo.cspCriteriaF;
                flag2 = glo.cspCriteriaF = GUI.Toggle(rect, glo.cspCriteriaF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.cspGuideF = false;
                    glo.cspOverviewF = false;
                    glo.cspLBBAPF = false;
                    glo.cspToolsF = false;
                    glo.cspImplantationF = false;
                    glo.cspCaptureF = false;
                    glo.cspPlacementF = false;
                    glo.cspFixationF = false;
                    glo.cspImpedanceF = false;
                    glo.cspCOIF = false;
                    glo.cspTestF = false;
                    glo.cspLAFPF = false;
                    glo.cspLPFPF = false;
                    glo.cspCriteriaF = false;
                    glo.cspKnowledgeF = false;
                    glo.cspCriteriaF = true;
                    glo.tutoPageId = glo.cspCriteriaSP;
                    tutoPA.RootText();
                    tutoPA.actionPage();
                    glo.tutoTextF = true;
                    tutoA.textWindowAction(true);
                    glo.cspChaptersF = false;
                    glo.mainMenuF = false;
                }
            }
            // The knowledge row comes next, below the chapters row; hovering it closes both
            // flyouts.
            vector2.y += position2.y - 1f;
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.cspChaptersF = false;
                glo.cspAdditionalF = false;
            }
            text = glo.guiName[0x209];
            this.gstyle = "mdt3Button";
            flag = glo.cspKnowledgeF;
            flag2 = glo.cspKnowledgeF = GUI.Toggle(rect, glo.cspKnowledgeF, text, this.gstyle);
            if (flag2 != flag)
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                glo.cspGuideF = false;
                glo.cspOverviewF = false;
                glo.cspLBBAPF = false;
                glo.cspToolsF = false;
                glo.cspImplantationF = false;
                glo.cspCaptureF = false;
                glo.cspPlacementF = false;
                glo.cspFixationF = false;
                glo.cspImpedanceF = false;
                glo.cspCOIF = false;
                glo.cspTestF = false;
                glo.cspLAFPF = false;
                glo.cspLPFPF = false;
                glo.cspCriteriaF = false;
                glo.cspKnowledgeF = false;
                // Same clear-all-then-set order as the guide row; this handler closes the
                // additional flyout rather than the chapters one.
                glo.cspKnowledgeF = true;
                glo.tutoPageId = glo.cspKnowledgeSP;
                tutoPA.RootText();
                tutoPA.actionPage();
                glo.tutoTextF = true;
                tutoA.textWindowAction(true);
                glo.cspAdditionalF = false;
                glo.mainMenuF = false;
            }
            vector2.y += position2.y - 1f;
            // Hovering the additional row opens its flyout and closes the chapters flyout.
            rect = new Rect(vector2.x, vector2.y, position2.x, position2.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.cspChaptersF = false;
                glo.cspAdditionalF = true;
            }
            text = glo.guiName[0x20f];
            this.gstyle = "mdt3Button";
            // As with the chapters row, a click only flips the flyout flag.
            bool cspAdditionalF = glo.cspAdditionalF = GUI.Toggle(rect, glo.cspAdditionalF, text, this.gstyle);
            if (glo.cspAdditionalF)
            {
                vector3.x = vector2.x + position2.x;
                vector3.y = vector2.y;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                // The disclaimer item mirrors the one in the other chaptered menu but uses
                // glo.cspDisclaimerF; both menus set and clear the same glo.img fields.
                text = glo.guiName[0x210];
                this.gstyle = "mdt2Button";
                flag = glo.cspDisclaimerF;
                flag2 = glo.cspDisclaimerF = GUI.Toggle(rect, glo.cspDisclaimerF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.cspDisclaimerF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    if (glo.cspDisclaimerF)
                    {
                        glo.imgWindowF = true;
                        glo.imgDownloadF = true;
                    }
                    else
                    {
                        glo.imgWindowF = false;
                        glo.imgDownloadF = false;
                        glo.imgFailedF = false;
                        glo.imgLoadedF = false;
                        glo.imgTexture = null;
                    }
                    glo.cspAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x211];
                this.gstyle = "mdt2Button";
                // The same one-shot manual button as in the other chaptered menu, using the same
                // string index.
                cspAdditionalF = glo.cspManualF = GUI.Toggle(rect, glo.cspManualF, text, this.gstyle);
                if (glo.cspManualF)
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    text = glo.guiName[0x249];
                    Application.OpenURL(text);
                    glo.cspManualF = false;
                    glo.cspAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0x133];
                this.gstyle = "mdt2Button";
                flag = glo.reviewNoticeF;
                // Shares glo.reviewNoticeF with both other layouts.
                flag2 = glo.reviewNoticeF = GUI.Toggle(rect, glo.reviewNoticeF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.reviewNoticeF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    glo.cspAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[0xef];
                this.gstyle = "mdt2Button";
                flag = glo.optionsF;
                // Same effect as the other chaptered menu's options item, since both act on the
                // same glo flags.
                flag2 = glo.optionsF = GUI.Toggle(rect, glo.optionsF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.optionsF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    if (!glo.optionsF)
                    {
                        glo.toolF = false;
                        glo.visF = false;
                        if (glo.simSpeedF)
                        {
                            glo.simSpeedF = false;
                            tutoA.resetSimSpeedParams();
                        }
                        if (glo.defibF)
                        {
                            glo.defibF = false;
                            tutoA.defibAction();
                        }
                    }
                    glo.resetRectF = true;
                    glo.cspAdditionalF = false;
                    glo.mainMenuF = false;
                }
                vector3.y += position.y - 1f;
                rect = new Rect(vector3.x, vector3.y, position.x, position.y);
                text = glo.guiName[30];
                this.gstyle = "mdt2Button";
                flag = glo.cspAboutF;
                // The about item; unlike its counterpart in the other chaptered menu, this one
                // also closes the additional flyout.
                flag2 = glo.cspAboutF = GUI.Toggle(rect, glo.cspAboutF, text, this.gstyle);
                if (flag2 != flag)
                {
                    if (glo.sounds)
                    {
                        if (glo.cspAboutF)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    if (glo.cspAboutF)
                    {
                        glo.imgWindowF = true;
                        glo.imgDownloadF = true;
                    }
                    else
                    {
                        glo.imgWindowF = false;
                        glo.imgDownloadF = false;
                        glo.imgFailedF = false;
                        glo.imgLoadedF = false;
                        glo.imgTexture = null;
                    }
                    glo.cspAdditionalF = false;
                    glo.mainMenuF = false;
                }
            }
        }
        else
        {
            // No top gap is added before this row, since the first row's block already moved the
            // position past it.
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            // This row's hover closes only the medical-info flyout; it leaves tutoTmenuF alone,
            // since this row is the one that opens that flyout.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.medInfoMenuF = false;
            }
            // Inert while the GUI is blocked, an ECG test is showing or a quiz is running.
            if (((glo.blockGUIF || glo.ecgTestShowF) || glo.quizF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x12]), this.gstyle))
                {
                }
            }
            else
            {
                // When the row is active, pointing at it is enough to open the tutorial flyout; a
                // click does the same and adds the sound, and the menu stays open.
                if (rect.Contains(Event.current.mousePosition))
                {
                    glo.tutoTmenuF = true;
                }
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x12]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.tutoTmenuF = true;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            // The ECG test row is inert during a block, on level 0x3a, during a quiz or while
            // glo.guiEPp is set.
            if (((glo.blockGUIF || (glo.tutoLevelId == 0x3a)) || (glo.quizF || glo.guiEPp)))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x13]), this.gstyle))
                {
                }
            }
            else if (((glo.productTag == 3) || (glo.productTag == 10)) || ((glo.productTag == 15) || glo.trialF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x13]), this.gstyle))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x13]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Starts the ECG test through tutoA and closes the menu.
                    tutoA.ecgTestAction();
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            // Mirrors the ECG test row but becomes inert while an ECG test shows rather than
            // during a quiz, so each of the two disables the other's row.
            if (((glo.blockGUIF || (glo.tutoLevelId == 0x3a)) || (glo.ecgTestShowF || glo.guiEPp)))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x101]), this.gstyle))
                {
                }
            }
            else if (((glo.productTag == 3) || (glo.productTag == 10)) || ((glo.productTag == 15) || glo.trialF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x101]), this.gstyle))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x101]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // quizF is set before tutoA.quizAction runs.
                    glo.quizF = true;
                    tutoA.quizAction();
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            // Only a GUI block makes this row inert; it has no purchase check.
            if ((glo.blockGUIF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x15]), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x15]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // If the app is in its own full-screen mode, that mode is left and both
                    // screen-reset flags are raised before the string at guiName[0x1a5] is opened
                    // with Application.OpenURL.
                    if (glo.fullScreenAppF)
                    {
                        glo.fullScreenAppF = false;
                        glo.resetScreen = true;
                        glo.resetScreen2 = true;
                    }
                    Application.OpenURL(glo.guiName[0x1a5]);
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
        }
        // Trailing rows for every layout that is not chaptered, products 0xb and 0x10 included:
        // CPD notice, medical info, notice and about. vector2 carries on from where the branch
        // above left it, so these rows follow straight after.
        if (((glo.productTag != 0x11) && (glo.tutoLevelId != 0x3c)) && ((glo.productTag != 0x12) && (glo.tutoLevelId != 0x47)))
        {
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x1b0]), this.gstyle))
                {
                }
            }
            else if (((glo.productTag == 3) || (glo.productTag == 10)) || ((glo.productTag == 15) || glo.trialF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x1b0]), this.gstyle))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x1b0]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Only raises the CPD notice flag and closes the menu.
                    glo.cpdNoticeF = true;
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            // Hovering the medical-info row closes the tutorial flyout but, unlike the
            // neighbouring rows, leaves medInfoMenuF alone, so the medical-info flyout stays open
            // while the pointer is on its own row.
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
            }
            // The purchase check comes before the block check here, so for products 3, 10 and 15
            // or in trial mode a click raises the purchase notice even while blockGUIF is set.
            if (((glo.productTag == 3) || (glo.productTag == 10)) || ((glo.productTag == 15) || glo.trialF))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[5]), this.gstyle))
                {
                    glo.purchaseNoticeF = true;
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                }
            }
            else if (glo.blockGUIF || (((glo.productTag != 0xb) && (glo.productTag != 0x10)) && ((glo.tutoLevelId != 2) && (glo.tutoLevelId != 0x16) && (glo.tutoLevelId != 0x39))))
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[5]), this.gstyle))
                {
                }
            }
            else
            {
                // Like the tutorial row, an active row opens its flyout on hover as well as on
                // click.
                if (rect.Contains(Event.current.mousePosition))
                {
                    glo.medInfoMenuF = true;
                }
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[5]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    glo.medInfoMenuF = true;
                }
            }
            // medInfoMenu gets this row's top edge, read before the running position moves on. It
            // is called on every pass while the flag is set, even if the row itself is inert.
            float y = vector2.y;
            if (glo.medInfoMenuF)
            {
                this.medInfoMenu(y);
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x133]), this.gstyle))
                {
                }
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[0x133]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // Raises the same notice flag that the chaptered menus toggle.
                    glo.reviewNoticeF = true;
                    glo.mainMenuF = false;
                }
            }
            vector2.y += position.y;
            rect = new Rect(vector2.x, vector2.y, position.x, position.y);
            if (rect.Contains(Event.current.mousePosition))
            {
                glo.tutoTmenuF = false;
                glo.tutoMenuMode = -1;
                glo.medInfoMenuF = false;
            }
            if (glo.blockGUIF)
            {
                this.gstyle = "rlgButton";
                // This inert button has no if around it; its result is ignored, which has the same
                // effect as the empty bodies above.
                GUI.Button(rect, new GUIContent(glo.guiName[30]), this.gstyle);
            }
            else
            {
                this.gstyle = "ylButton";
                if (GUI.Button(rect, new GUIContent(glo.guiName[30]), this.gstyle))
                {
                    if (glo.sounds)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    // The standard menu uses glo.aboutF, a different flag from epgAboutF and
                    // cspAboutF in the chaptered menus, and opens no image window here.
                    glo.aboutF = true;
                    glo.mainMenuF = false;
                }
            }
        }
    }

}
