/*
 * Draws the tutorial's top menu with Unity's immediate-mode GUI and places the pointer curves that
 * link tutorial text and actions to targets on screen. Awake looks up shared components by scene
 * path. While glo.tutoTmenuF is set, navigationMain draws the menu column through tMenu, and it
 * clears the menu flags when a mouse press lands outside both menu rectangles. Nearly all state
 * lives on the shared Global object: hovering or clicking a row writes glo.tutoMenuMode, and rows
 * that start a level write glo.tutoLevelId and then call TutoPageActions.tutoLevel. markIndex
 * reads glo.tutoPageId, glo.iTextId and glo.iActId, writes target points into Global and hands
 * them to MarkerIndex, which draws or hides a curve.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using Vectrosity;

/// <summary>
/// Keeps no state of its own beyond cached component references; every branch reads or writes flags
/// on Global.
/// </summary>
public class Tuto0nav : MonoBehaviour {
    /// <summary>
    /// tuto is only used in Awake to fetch its components; cam is the camera object whose Camera
    /// projects world positions in markIndex.
    /// </summary>
    private GameObject tuto, cam;
    private Global glo;
    private Marker mark;
    private MarkerIndex markI;
    private TutoPageActions tutoPA;
    private TutoGui tutoG;  
    private LoadA lfA;
    /// <summary>
    /// Scratch style, overwritten by each menu row before its button is drawn, so it carries no
    /// meaning between rows or calls.
    /// </summary>
    private GUIStyle gstyle;

    /// <summary>
    /// Resolves every dependency by absolute hierarchy path. /Scr, /Tuto, /Marker,
    /// /MainCamera/CamAt/Camera and /Fiber/A must exist and be active when this runs.
    /// GameObject.Find returns null otherwise, and the chained GetComponent then throws. Both other
    /// methods depend on these references.
    /// </summary>
    void Awake () {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        tuto = GameObject.Find("/Tuto");
        tutoPA = tuto.GetComponent<TutoPageActions>();
        tutoG = tuto.GetComponent<TutoGui>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
    }

    /// <summary>
    /// Draws GUI controls and reads Event.current, so it has to run inside a GUI pass.
    /// </summary>
    public void navigationMain() {
        if (glo.tutoTmenuF){
            tMenu();    
            //klick ausserhalb schliesst das Menu
            if (Event.current.type == EventType.MouseDown && !glo.tutoMenuRect.Contains(Event.current.mousePosition) && !glo.tutoSubMenuRect.Contains(Event.current.mousePosition)){
                // The test runs after tMenu has drawn. A press on a menu button is therefore
                // handled by that button, and the rectangle check keeps the menu open. Mode -1
                // lies outside the row values 0–13 that tMenu writes.
                glo.tutoTmenuF = false;
                glo.mainMenuF = false;
                glo.tutoMenuMode = -1;
            }
        }
    }

    /// <summary>
    /// Lays the menu out as one column of equal rows, starting at the top-left corner of
    /// glo.tutoMenuRect. Each row repeats the same steps: build its rectangle, set glo.tutoMenuMode
    /// while the pointer is over it, pick a style, draw the button and act on a click, then move y
    /// down by one row height.
    /// </summary>
    private void tMenu() {
        Rect bRect;
        // Row size is in units of glo.bs. With bs = 40 each row is 560 wide and 48 high, so the
        // row at index 3 starts 144 below tutoMenuRect.y.
        Vector2 vSbaseDisp = new Vector2(14*glo.bs, 1.2f*glo.bs);
        // Running top-left corner of the next row. Only y changes as rows are added.
        Vector2 vSbaseTmp = new Vector2(glo.tutoMenuRect.x, glo.tutoMenuRect.y);


        // The backing box is drawn first so that the buttons appear on top of it.
        gstyle = GUI.skin.GetStyle("sjmop2Box");
        GUI.Box(glo.tutoMenuRect,"", gstyle);


        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        // Hovering alone selects a row. The mode is written on every GUI event while the pointer
        // is inside, so moving down the column switches the selection without a click. For this
        // row the click writes the same value.
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 0;      
        // Style rule shared by the group rows: rlgButton when the GUI is blocked or for product
        // tags 3, 10 and 15; glaButton once every level in the row's group is complete (here
        // levels 1–3); otherwise ylButton.
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[1] && glo.tutoLevelComplete[2] && glo.tutoLevelComplete[3]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.guiName[275]), gstyle)){
            glo.tutoMenuMode = 0;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 1;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[4] && glo.tutoLevelComplete[5] && glo.tutoLevelComplete[6] && glo.tutoLevelComplete[7] && glo.tutoLevelComplete[8] && glo.tutoLevelComplete[9]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[3]), gstyle)){
            glo.tutoMenuMode = 1;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 2;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[10] && glo.tutoLevelComplete[11] && glo.tutoLevelComplete[12] && glo.tutoLevelComplete[13] && glo.tutoLevelComplete[14] && glo.tutoLevelComplete[15] && glo.tutoLevelComplete[16] && glo.tutoLevelComplete[17]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[4]), gstyle)){
            glo.tutoMenuMode = 2;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 3;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[18] && glo.tutoLevelComplete[19] && glo.tutoLevelComplete[20] && glo.tutoLevelComplete[21] && glo.tutoLevelComplete[22]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[5]), gstyle)){
            glo.tutoMenuMode = 3;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        

        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 4;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[24] && glo.tutoLevelComplete[25] && glo.tutoLevelComplete[26]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[6]), gstyle)){
            glo.tutoMenuMode = 4;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        


        //proEMG
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        // Unlike the group rows, this row starts a single level (29) directly. With a blocked GUI
        // it draws an inert button. Product tags 3, 10 and 15 raise a purchase notice instead. For
        // all other products the style is glaButton when level 29 is done, ylaButton while it is
        // the current level, and ylButton otherwise.
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 5;      
        if(glo.blockGUIF){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[7]), GUI.skin.GetStyle("rlgButton"))){}
        } else if(glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[7]), GUI.skin.GetStyle("rlgButton"))){
                glo.purchaseNoticeF = true;
                if (glo.sounds){
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
        } else {
            if(glo.tutoLevelComplete[29])       gstyle = GUI.skin.GetStyle("glaButton");
            else if(glo.tutoLevelId==29)        gstyle = GUI.skin.GetStyle("ylaButton");
            else                                gstyle = GUI.skin.GetStyle("ylButton");
            // GUI.Button is evaluated before the comboPathoSelectF test, so the button is always
            // drawn and the flag only suppresses the launch. tutoLevel() takes no arguments, which
            // is why the level id is written to Global before it is called.
            if (GUI.Button (bRect, new GUIContent(glo.modeName[7]), gstyle) && !glo.comboPathoSelectF){
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                glo.tutoMenuMode = 5;
                glo.tutoLevelId = 29;
                tutoPA.tutoLevel();
            }
        }
        vSbaseTmp.y += vSbaseDisp.y;


        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 6;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[33] && glo.tutoLevelComplete[34] && glo.tutoLevelComplete[35] && glo.tutoLevelComplete[36]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[8]), gstyle)){
            glo.tutoMenuMode = 6;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        

        //proEMS
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 7;      
        // Same pattern for level 38. Product tag 8 also gets the inert button here, without a
        // purchase notice. The sound plays after tutoLevel() returns rather than before.
        if(glo.blockGUIF || glo.productTag==8){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[11]), GUI.skin.GetStyle("rlgButton"))){}
        } else if(glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[11]), GUI.skin.GetStyle("rlgButton"))){
                glo.purchaseNoticeF = true;
                if (glo.sounds){
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
        } else {
            if(glo.tutoLevelComplete[38])       gstyle = GUI.skin.GetStyle("glaButton");
            else if(glo.tutoLevelId==38)        gstyle = GUI.skin.GetStyle("ylaButton");
            else                                gstyle = GUI.skin.GetStyle("ylButton");
            if (GUI.Button (bRect, new GUIContent(glo.modeName[11]), gstyle) && !glo.comboPathoSelectF){
                glo.tutoMenuMode = 7;
                glo.tutoLevelId = 38;
                tutoPA.tutoLevel();
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        vSbaseTmp.y += vSbaseDisp.y;
        


        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 8;      
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[41] && glo.tutoLevelComplete[42] && glo.tutoLevelComplete[43] && glo.tutoLevelComplete[44]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[12]), gstyle)){
            glo.tutoMenuMode = 8;
        }       
        vSbaseTmp.y += vSbaseDisp.y;
        


        //proSENSE
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 9;      
        // A longer list of product tags gets the grey style here. A click still selects row 9 as a
        // submenu.
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==4 || glo.productTag==8 || glo.productTag==9 || glo.productTag==10 || glo.productTag==15){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[13]), GUI.skin.GetStyle("rlgButton"))){
                glo.tutoMenuMode = 9;
            }
        } else if(glo.productTag==1 && glo.tutoLevelId==47){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[13]), GUI.skin.GetStyle("ylaButton"))){
            }
        } else {
            if(glo.tutoLevelComplete[48]) gstyle = GUI.skin.GetStyle("glaButton");
            else                          gstyle = GUI.skin.GetStyle("ylButton");
            if (GUI.Button (bRect, new GUIContent(glo.modeName[13]), gstyle)){
                glo.tutoMenuMode = 9;
                // For other products a click only selects row 9. Only product tag 1 starts level
                // 47 directly, and only when no combo selection is open. Green depends on level 48
                // alone.
                if (glo.productTag==1 && !glo.comboPathoSelectF){
                    glo.tutoLevelId = 47;
                    tutoPA.tutoLevel();
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
        }
        vSbaseTmp.y += vSbaseDisp.y;
        


        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 10;      
        // Product tags 5 and 8 join the inert list for this row. It turns green once levels 52 to
        // 58 are all complete.
        if(glo.blockGUIF || glo.productTag==3 || glo.productTag==5 || glo.productTag==8 || glo.productTag==15 || glo.productTag==10){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[52] && glo.tutoLevelComplete[53] && glo.tutoLevelComplete[54] && glo.tutoLevelComplete[55] && glo.tutoLevelComplete[56] && glo.tutoLevelComplete[57] && glo.tutoLevelComplete[58]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[9]), gstyle)){
            glo.tutoMenuMode = 10;
        }       

        //proEPG
        if(glo.productTag==1 || glo.userTag==6){
            // This optional row takes the next slot only when it is shown. Its y advance happens
            // inside this block, and the unconditional advance after the block then steps past
            // whichever row was drawn last. With a row height of 48, the following row sits 48
            // below row 10 when this one is hidden and 96 below when it is shown.
            vSbaseTmp.y += vSbaseDisp.y;
            bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
            if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 12;      
            if(glo.productTag!=1 && glo.userTag!=6){
                if (GUI.Button (bRect, new GUIContent("MDT EPG"), GUI.skin.GetStyle("rlgButton"))){
                }
            } else if(glo.tutoLevelId==60){
                // Highlighted without any action while level 60 is current.
                if (GUI.Button (bRect, new GUIContent(glo.modeName[10]), GUI.skin.GetStyle("ylaButton"))){
                }
            } else {
                // A click starts level 60 and writes mode 11, not the 12 that hovering writes.
                if (GUI.Button (bRect, new GUIContent(glo.modeName[10]), GUI.skin.GetStyle("ylButton")) && !glo.comboPathoSelectF){
                    glo.tutoMenuMode = 11;
                    glo.tutoLevelId = 60;
                    tutoPA.tutoLevel();
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
        }
        vSbaseTmp.y += vSbaseDisp.y;
        


        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 11;      
        // Inert for a blocked GUI and for any product tag above 2 except 4, 7, 9 and 12. Green
        // once levels 59 and 62 are both complete.
        if(glo.blockGUIF || (glo.productTag>2 && glo.productTag!=4 && glo.productTag!=7 && glo.productTag!=9 && glo.productTag!=12)){
            gstyle = GUI.skin.GetStyle("rlgButton");
        } else if(glo.tutoLevelComplete[59] && glo.tutoLevelComplete[62]){
            gstyle = GUI.skin.GetStyle("glaButton");
        } else {
            gstyle = GUI.skin.GetStyle("ylButton");
        }
        if(GUI.Button(bRect, new GUIContent(glo.modeName[14]), gstyle)){
            glo.tutoMenuMode = 12;
        }       
        

        //PS Test
        vSbaseTmp.y += vSbaseDisp.y;
        bRect = new Rect(vSbaseTmp.x, vSbaseTmp.y, vSbaseDisp.x, vSbaseDisp.y);
        if(bRect.Contains(Event.current.mousePosition))  glo.tutoMenuMode = 13;      
        // The row is enabled only when glo.PSF is set and the product tag is at most 1. Otherwise
        // a click raises glo.rndNoticeF instead of starting level 61.
        if(!glo.PSF || glo.productTag>1){
            if (GUI.Button (bRect, new GUIContent(glo.modeName[16]), GUI.skin.GetStyle("rlgButton"))){
                    glo.rndNoticeF = true;
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        } else {
            // While level 61 is current the button is drawn highlighted and its click result is
            // discarded.
            if(glo.tutoLevelId==61){
                GUI.Button (bRect, new GUIContent(glo.modeName[16]), GUI.skin.GetStyle("ylaButton"));
            } else if (GUI.Button (bRect, new GUIContent(glo.modeName[16]), GUI.skin.GetStyle("ylButton")) && !glo.comboPathoSelectF){
                glo.tutoMenuMode = 13;
                glo.tutoLevelId = 61;
                tutoPA.tutoLevel();
                if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        
    }

    /// <summary>
    /// Places one index curve for the current tutorial page. Each case rebuilds its target points
    /// in Global from the current layout values and screen height, then draws a curve from the
    /// matching glo.iRe* start point. The text curve (iTextId == 1) wins over the action curves,
    /// action ids are tested in order, and anything unmatched hides the curve. Targets are
    /// recomputed on every call, so they follow camera and resolution changes.
    /// </summary>
    public void markIndex() {
        Vector3 scrPos;
        Vector2 scrPos2;
        // Page ids without a case fall through the switch and leave the curve MarkerIndex already
        // shows untouched.
        switch(glo.tutoPageId) {
           
            case 0:
                //ohne Tafel 
                markI.hideIndexCurvePageNow();
                break;

            case 1:
                //welligerBlauerpfeil
                scrPos = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1 = new Vector2(scrPos.x, scrPos.y);
                
                // Centres of three adjacent squares of side bsL, offset by 2*sp on both axes. With
                // sp = 5 and bsL = 60 they are (40,40), (100,40) and (160,40).
                glo.iTar2a = new Vector2(2*glo.sp + 0.5f*glo.bsL, 2*glo.sp + glo.bsL/2f);
                glo.iTar2b = new Vector2(2*glo.sp + 1.5f*glo.bsL, 2*glo.sp + glo.bsL/2f);
                glo.iTar2c = new Vector2(2*glo.sp + 2.5f*glo.bsL, 2*glo.sp + glo.bsL/2f);

        
                //Text-Linie grün
                if(glo.iTextId==1) {
                    markI.iCurvePage1(glo.iRe1, glo.iTar1, 5*glo.bs, 0, 2);
                }
                //Aktions-Linie rot tmenu
                else if(glo.iActId==1) {
                     markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL/2f, 0, 2);
                }
                //Aktions-Linie rot tmenu
                else if(glo.iActId==2) {
                     markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bsL/2f, 0, 2);
                }
                //Aktions-Linie rot tmenu
                else if(glo.iActId==3) {
                     markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bsL/2f, 0, 2);
                }
                else markI.hideIndexCurvePageNow();
                break;

            case 2:
                //HMD WahlButtons
                glo.iTar1a1 = new Vector2(glo.sp + glo.resEPX / 2f, glo.gSBase[glo.ecgSet].y + 2*glo.sp);
                glo.iTar2a = glo.iTar1a1;
                // iTar2b and iTar2c sit bs + 3*sp to the left of the base, bs above and bs below
                // it in y.
                glo.iTar2b = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs - 3*glo.sp, glo.gSBase[glo.ecgSet].y + glo.bs + 2*glo.sp);
                glo.iTar2c = new Vector2(glo.gSBase[glo.ecgSet].x - glo.bs - 3*glo.sp, glo.gSBase[glo.ecgSet].y - glo.bs + 2*glo.sp);


                // Right-column points. Product tags 11, 16, 17 and 18 leave a 3*sp margin under
                // the title, and others 5*sp. iTar1b subtracts one more bsL. With a screen height
                // of 1080, titleSize 60, sp 5 and bsL 60, the default iTar1a y is 845 and iTar1b y
                // is 785.
                if(glo.productTag==16 || glo.productTag==17 || glo.productTag==18) glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize -3*glo.sp - 2.5f*glo.bsL);
                else if(glo.productTag==11) glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 3*glo.sp - 2.5f*glo.bsL);
                else glo.iTar1a = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 5*glo.sp - 2.5f*glo.bsL);

                if(glo.productTag==11) glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 3*glo.sp - 3.5f*glo.bsL);
                else glo.iTar1b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 5*glo.sp - 3.5f*glo.bsL);

                //Text-Linie grün
                if(glo.iTextId==1) {
                    markI.iCurvePage1(glo.iRe1, glo.iTar1a1, 2*glo.bs, 0, 3);
                }
                //Aktions-Linie rot A3D1Gamecontrollereinstellungnav
                else if(glo.iActId==1) {
                     markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2*glo.bs, 0, 3);
                }
                //Aktions-Linie rot Spiele / Simulation einstellungnav5   
                else if(glo.iActId==2) {
                     // iCurvePage2 takes two targets; this action points at the pair beside the
                     // base.
                     markI.iCurvePage2(glo.iRe2b, glo.iTar2b, glo.iTar2c, 0.5f*glo.bs, 0, 3);
                }
                else if(glo.iActId==3) {
                     // Product tags 16 to 18 point at the single iTar1a. Other products get a
                     // two-target curve to iTar1a and iTar1b.
                     if(glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
                         markI.iCurvePage1(glo.iRe2c, glo.iTar1a, glo.bsL/2f, 0, 3);
                     }
                     else {
                         markI.iCurvePage2(glo.iRe2c, glo.iTar1a, glo.iTar1b, glo.bsL/2f, 0, 3);
                     }
                } else markI.hideIndexCurvePageNow();
                break;               

            case 3:
                //unten Optionen
                if(glo.tutoParamF) {
                    // Only shown while glo.tutoParamF is set. The target sits at paramRect's left
                    // edge, with y flipped against Screen.height to the rectangle's vertical
                    // middle. For example, a screen height of 1080 with y 900 and height 100 gives
                    // 130. All four curves end at this same point.
                    glo.iTar1 = new Vector2(glo.paramRect.x, Screen.height - glo.paramRect.y - glo.paramRect.height/2);
                    //blaue Linie text
                    if(glo.iTextId==1)       markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bsL/2f, 0, 2);
                    else if(glo.iActId==1) markI.iCurvePage1(glo.iRe2a, glo.iTar1, glo.bsL/2f, 0, 2);
                    else if(glo.iActId==2) markI.iCurvePage1(glo.iRe2b, glo.iTar1, glo.bsL/2f, 0, 2);
                    else if(glo.iActId==3) markI.iCurvePage1(glo.iRe2c, glo.iTar1, glo.bsL/2f, 0, 2);
                    
                    else markI.hideIndexCurvePageNow();
                } else markI.hideIndexCurvePageNow();
                break;

            case 4:
                // This page has action curves only, no text curve. iTar2a steps left from the
                // right side of resEPX by an amount that depends on the product: 2*bsL + 2*sp for
                // tag 10, bsL + sp for tags 11 and 16 to 18, and 5.5*bsL + 3*sp otherwise.
                // iTar2b's vertical offset also varies by product.
                if(glo.productTag==10) glo.iTar2a = new Vector2(glo.sp + glo.resEPX - 2*glo.bsL - 2*glo.sp, Screen.height - glo.titleSize - 3*glo.sp - 1*glo.bsL);
                else if(glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) glo.iTar2a = new Vector2(glo.sp + glo.resEPX - glo.bsL - glo.sp, Screen.height - glo.titleSize - 3*glo.sp - 1*glo.bsL);
                else glo.iTar2a = new Vector2(glo.sp + glo.resEPX - 5.5f*glo.bsL - 3*glo.sp, Screen.height - glo.titleSize - 3*glo.sp - 1*glo.bsL);

                if(glo.productTag==10) glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 5*glo.sp - 7.5f*glo.bsL);
                else if(glo.productTag==11) glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 3*glo.sp - 5.5f*glo.bsL);
                else if(glo.productTag==16 || glo.productTag==17 || glo.productTag==18) glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 3*glo.sp - 4.5f*glo.bsL);
                else glo.iTar2b = new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f*glo.bsL, Screen.height - glo.titleSize - 5*glo.sp - 10.5f*glo.bsL);

                if(glo.iActId==1) { // A3D2Autostartrechts
                    markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL, 0, 2);
                } else if(glo.iActId==2) { // A3D2Autostartlinks
                    markI.iCurvePage1(glo.iRe2b, glo.iTar2b, 0.5f*glo.bsL, 0, 3);
                } else markI.hideIndexCurvePageNow();
                break;
       
            case 5:
                //3D Kabeln Goal
                scrPos = cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.AVid]);
                glo.iTar1 = new Vector2(scrPos.x, scrPos.y);

                glo.iTar2a = new Vector2(glo.sp + glo.resEPX - 0.5f*glo.bsL - glo.sp, Screen.height - glo.titleSize - 5*glo.sp - 5.5f*glo.bsL);
                // iTar2b tracks whatever TutoGui.leadScreenPos() returns at call time. iTar2c has
                // iTar2a's height and lies 0.5*bsL + 0.5*bs further left.
                scrPos2 = tutoG.leadScreenPos();
                glo.iTar2b = new Vector2(scrPos2.x, scrPos2.y);
                glo.iTar2c = new Vector2(glo.sp + glo.resEPX - glo.bsL - glo.sp - 0.5f*glo.bs, Screen.height - glo.titleSize - 5*glo.sp - 5.5f*glo.bsL);

                //Text-Linie grün
                if(glo.iTextId==1)       markI.iCurvePage1(glo.iRe1, glo.iTar1, 5*glo.bs, 0, 2);
                //Aktions-Linie rot
                else if(glo.iActId==1) markI.iCurvePage1(glo.iRe2a, glo.iTar2a, glo.bsL/2f, 0, 2);
                else if(glo.iActId==2) markI.iCurvePage1(glo.iRe2b, glo.iTar2b, glo.bs, 0, 2);          //goal
                else if(glo.iActId==3) markI.iCurvePage1(glo.iRe2c, glo.iTar2c, glo.bs, 0, 2);
                else markI.hideIndexCurvePageNow();
                break;
                
           // Like page 0, this page shows no curve.
           case 6:
                markI.hideIndexCurvePageNow();
                break;
            
        }
    }
}
