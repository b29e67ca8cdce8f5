/*
 * Draws a boxed column of ten tutorial-level buttons and drives an on-screen index curve that runs
 * from a text or action element to a target point on the current tutorial page. All shared state
 * lives in the Global component found in Awake. navigation() reads the menu mode, product tag,
 * completion flags and block flags, then writes back the sub-menu rect, the chosen tutorial level
 * id and notice flags before calling TutoPageActions.tutoLevel(). markIndex() reads the tutorial
 * layer, page and active text or action, stores target points in Global, and has MarkerIndex
 * either draw a curve to them or hide it. Awake must run before either public method, and
 * navigation() uses GUI.Button and GUI.Box, which Unity allows only during an OnGUI pass.
 */
using UnityEngine;

public class Tuto14nav : MonoBehaviour
{
    /// <summary>
    /// Camera object under /MainCamera/CamAt. markIndex projects marker world positions through its
    /// Camera component on every call.
    /// </summary>
    private GameObject cam;
    /// <summary>
    /// Every layout value, flag, level id and target point used by both public methods is read from
    /// or written to this shared component.
    /// </summary>
    private Global glo;
    private Marker mark;
    /// <summary>
    /// Draws or hides the index curve. markIndex only computes targets and chooses which iCurvePage
    /// call to make.
    /// </summary>
    private MarkerIndex markI;
    private LoadA lfA;
    private LoadCT lfCT;
    private LoadV lfV;
    /// <summary>
    /// Its tutoLevel() is called right after a button click has changed glo.tutoLevelId.
    /// </summary>
    private TutoPageActions tutoPA;
 
    /// <summary>
    /// Reassigned from a style name before each use. A string converts to the GUIStyle of that name
    /// in the active GUI skin.
    /// </summary>
    private GUIStyle gstyle;

    /// <summary>
    /// Looks up every collaborator once, by absolute hierarchy path. GameObject.Find returns null
    /// for a missing or inactive object, so a renamed or disabled object makes the GetComponent
    /// call on that line throw here at load, not later in the menu.
    /// </summary>
    private void Awake()
    {
        glo  = GameObject.Find ("/Scr").GetComponent<Global> ();        
        mark  = GameObject.Find ("/Marker").GetComponent<Marker> ();
        // Marker and MarkerIndex are separate components on the same object. Marker supplies the
        // snd2 sound object and the abl1 object, and MarkerIndex draws the curve.
        markI = GameObject.Find ("/Marker").GetComponent<MarkerIndex> ();
        tutoPA = GameObject.Find ("/Tuto").GetComponent<TutoPageActions> ();

        lfA  = GameObject.Find ("/Fiber/A").GetComponent<LoadA> ();  
        lfCT  = GameObject.Find ("/Fiber/CT").GetComponent<LoadCT> ();
        lfV  = GameObject.Find ("/Fiber/V").GetComponent<LoadV> ();        

        cam = GameObject.Find ("/MainCamera/CamAt/Camera");
    }

    public void navigation()
    {         
        // One row is 18 × glo.bs wide and 1.2 × glo.bs tall. The ten stacked rows total 12 × bs,
        // exactly the height of the box drawn below, so adding or removing a row means changing
        // the box height to match.
        Vector2 mrSize = new Vector2 (18 * glo.bs, 1.2f * glo.bs);

        // The vertical start moves down one row for each step of tutoMenuMode above 7. Example
        // with bs 40, titleSize 60, sp 5: mode 8 gives 1 × 1.2 × 40 + 60 + 20 = 128, and mode 7
        // gives 80. The x position is taken unchanged from the previous rect.
        Vector2 lCustPos = new Vector2 (glo.tutoSubMenuRect.x, (glo.tutoMenuMode - 7) * 1.2f * glo.bs + glo.titleSize + 4 * glo.sp);
        // The rect is written back to Global on each call, so other code reading tutoSubMenuRect
        // sees the position from the latest draw. Its width is one row wide and its height is ten
        // rows tall.
        glo.tutoSubMenuRect = new Rect (lCustPos.x , lCustPos.y, 18 * glo.bs, 12 * glo.bs);            

        gstyle = "sjmop2Box";
        // The background is drawn first, so the buttons drawn after it render on top.
        GUI.Box (glo.tutoSubMenuRect, "", gstyle);   

        // Every row follows the same three-way split: blocked GUI, an unlocked product tag, or a
        // locked one. In the blocked case the first five rows are drawn with the fixed rlgButton
        // style and their clicks do nothing.
        if (glo.blockGUIF)
        {
            // The button is still drawn and still returns true when clicked. The empty body simply
            // discards the click.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.guiName [20]), "rlgButton"))
            { }
        }
        else if (glo.productTag == 1 || glo.productTag == 2 || glo.productTag == 12 || glo.productTag == 4 || glo.productTag == 7 || glo.productTag == 9)
        {
            // Product tags 1, 2, 4, 7, 9 and 12 unlock the first three rows. Style priority: a
            // completed level comes before the current selection, so a finished level keeps
            // glaButton even while it is selected. Otherwise the selected level gets ylaButton and
            // all others get ylButton.
            if (glo.tutoLevelComplete [59])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 59)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            // GUI.Button is evaluated first, so the row is always drawn. comboPathoSelectF only
            // stops the click from acting; it does not hide the row.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.guiName [20]), gstyle) && !glo.comboPathoSelectF)
            {  
                // The id is written before tutoLevel() runs, so anything that call reads from
                // glo.tutoLevelId already holds 59. On the next frame this same id makes the row
                // pick ylaButton.
                glo.tutoLevelId = 59;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    // The click sound plays only while glo.sounds is on. Its AudioSource is
                    // fetched from snd2 at each click.
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                        
            } 
        }
        else
        {
            // For any other product tag, the row is drawn locked. A click raises
            // purchaseNoticeCEPF instead of selecting a level, and comboPathoSelectF does not gate
            // this click.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.guiName [20]), "rlgButton"))
            {
                // This method only ever sets the flag to true. Clearing it is left to whatever
                // code reacts to it.
                glo.purchaseNoticeCEPF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        // Advance by one row. Rows are placed in the order of this method, not by label index, so
        // pathoName[57] sits between pathoName[52] and pathoName[53].
        lCustPos.y += mrSize.y;
        
        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [50]), "rlgButton"))
            { }
        }
        else if (glo.productTag == 1 || glo.productTag == 2 || glo.productTag == 12 || glo.productTag == 4 || glo.productTag == 7 || glo.productTag == 9)
        {
            // pathoName[50] maps to level 62. From here on, each pathoName index plus 12 gives the
            // level id (51→63, 52→64, 57→69, 53→65, 54→66, 55→67, 56→68, 58→70). guiName[20] above
            // maps to 59.
            if (glo.tutoLevelComplete [62])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 62)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [50]), gstyle) && !glo.comboPathoSelectF)
            {  
                // Same select, tutoLevel and sound sequence as the first row, using id 62.
                glo.tutoLevelId = 62;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            }
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [50]), "rlgButton"))
            {
                glo.purchaseNoticeCEPF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [51]), "rlgButton"))
            { }
        }
        else if (glo.productTag == 1 || glo.productTag == 2 || glo.productTag == 12 || glo.productTag == 4 || glo.productTag == 7 || glo.productTag == 9)
        {
            if (glo.tutoLevelComplete [63])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 63)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [51]), gstyle) && !glo.comboPathoSelectF)
            {  
                // Last row of the group that the wider product-tag set unlocks.
                glo.tutoLevelId = 63;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                      
            } 
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [51]), "rlgButton"))
            {
                glo.purchaseNoticeCEPF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        // The rows below use a narrower unlock rule.
        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [52]), "rlgButton"))
            { }
        }
        else if (glo.productTag < 2)
        {
            // Only product tags below 2 unlock the remaining seven rows. Tag 1 is the only tag
            // that unlocks all ten, while tags 2, 4, 7, 9 and 12 unlock only the first three.
            if (glo.tutoLevelComplete [64])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 64)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [52]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 64;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            } 
        }
        else
        {
            // Locked rows in this lower group raise rndNoticeF rather than purchaseNoticeCEPF.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [52]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [57]), "rlgButton"))
            { }
        }
        else if (glo.productTag < 2)
        {
            if (glo.tutoLevelComplete [69])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 69)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [57]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 69;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                      
            }
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [57]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            // From this row on, the blocked branch is not inert. A click sets rndNoticeF and plays
            // the sound, just as in the locked branch, so blockGUIF silences only the first five
            // rows.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [53]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            } 
        }
        else if (glo.productTag < 2)
        {
            // Completion is read by level id. The indices used in this method need
            // tutoLevelComplete to hold at least 71 entries, pathoName at least 59 and guiName at
            // least 21.
            if (glo.tutoLevelComplete [65])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 65)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [53]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 65;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                      
            } 
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [53]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [54]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }   
        }
        else if (glo.productTag < 2)
        {
            // Same three-style choice, keyed on level 66.
            if (glo.tutoLevelComplete [66])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 66)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [54]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 66;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            }   
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [54]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }   
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [55]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }
        else if (glo.productTag < 2)
        {
            // Same three-style choice, keyed on level 67.
            if (glo.tutoLevelComplete [67])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 67)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [55]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 67;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            }
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [55]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [56]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }   
        }
        else if (glo.productTag < 2)
        {
            // Same three-style choice, keyed on level 68.
            if (glo.tutoLevelComplete [68])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 68)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [56]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 68;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            }   
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [56]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }   
        }

        lCustPos.y += mrSize.y;

        if (glo.blockGUIF)
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [58]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }
        else if (glo.productTag < 2)
        {
            if (glo.tutoLevelComplete [70])
            {
                gstyle = "glaButton";
            }
            else if (glo.tutoLevelId == 70)
            {
                gstyle = "ylaButton";
            }
            else
            {
                gstyle = "ylButton";
            }

            // Final row, level 70. Its bottom edge lands exactly on the bottom of the 12 × bs box.
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [58]), gstyle) && !glo.comboPathoSelectF)
            {  
                glo.tutoLevelId = 70;
                tutoPA.tutoLevel ();                    

                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }                                     
            }
        }
        else
        {
            if (GUI.Button (new Rect (lCustPos.x, lCustPos.y , mrSize.x, mrSize.y), 
                new GUIContent (glo.pathoName [58]), "rlgButton"))
            {
                glo.rndNoticeF = true;
                    
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource> ().Play ();                        
                }
            }
        }
    }

    /// <summary>
    /// Hides the index curve on page 0 of any layer and leaves every other page alone. markIndex
    /// differs here: on layer 2 page 0 it can still draw a curve.
    /// </summary>
    public void markIndexR()
    {
        if (glo.tutoPageId == 0)
        {
            markI.hideIndexCurvePageNow ();
        }
    }


    /// <summary>
    /// Picks the curve for the current tutorial layer and page. For each page that has a curve, it
    /// first stores target points in Global. It then picks a source from iRe1, iRe2a, iRe2b or
    /// iRe2c, checking iTextId == 1 before iActId, and passes source, target and the fixed trailing
    /// arguments to MarkerIndex. If nothing matches, it hides the curve. A layer or page with no
    /// case leaves the marker in its previous state.
    /// </summary>
    public void markIndex()
    {
        switch (glo.tutoLayer)
        {            
            case 1: // Etape 08

                switch (glo.tutoPageId)
                {
                    // Pages 0 to 5 of this layer never show a curve.
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 1:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 2:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 3:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 4:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 5:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 6:
                        // Targets are screen points counted from the bottom. Subtracting a
                        // top-down distance from Screen.height flips the GUI y axis, which matches
                        // the bottom-left origin of Camera.WorldToScreenPoint used on other pages
                        // that feed the same calls.
                        glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - 3 * glo.bs - 2 * glo.sp - 0.5f * glo.bsL, 
                            Screen.height - glo.titleSize - 5 * glo.sp - 3.5f * glo.bsL);
                        
                        // Only action 1 has a target on this page. iTextId is not checked, so with
                        // an active text and no action 1 the curve is hidden.
                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;


                    case 7:
                        glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - 0.5f * glo.bs,
                            Screen.height - glo.titleSize - 2 * glo.sp - 2 * glo.bsL);
                        
                        // paPEScRect is measured from the top. Screen.height - y - height gives
                        // its bottom edge counted from the bottom, and adding 3 × bs moves the
                        // point up by that amount. Example: screen 1080, y 600, height 200, bs 40
                        // gives 1080 - 600 - 200 + 120 = 400.
                        glo.iTar2b = new Vector2 (glo.paPEScRect.x, Screen.height - glo.paPEScRect.y - 
                            glo.paPEScRect.height + 3 * glo.bs);

                        glo.iTar2c = new Vector2 (glo.sp + glo.resEPX - glo.sp - 5 * glo.bsL - 5 * glo.bs, 
                            Screen.height - glo.titleSize - 3 * glo.sp - glo.bsL/2.0f);

                        // Text 1 takes precedence over any action. Text 1 and action 1 both aim at
                        // iTar1, but start from different sources.
                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe1, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1 (glo.iRe2b, glo.iTar2b,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 3)
                        {
                            markI.iCurvePage1 (glo.iRe2c, glo.iTar2c,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;
                }

                break;


            case 2: // Etape 09

                switch (glo.tutoPageId)
                {
                    case 0:
                        glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - 3 * glo.bs - 2 * glo.sp - 0.5f * glo.bsL, 
                            Screen.height - glo.titleSize - 5 * glo.sp - 3.5f * glo.bsL);
                        
                        if (glo.iActId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;

                    case 1:
                        // The cast truncates, dropping any fraction left by the two halves.
                        // Example: screen 1080, bs 40, sp 5, resEPY 301, resECGY 100 gives 1080 -
                        // 40 - 10 - 150.5 - 50 = 829.5, stored as 829.
                        var eIQw1 = (int)(Screen.height - glo.bs - 2 * glo.sp - 
                            glo.resEPY / 2.0f - glo.resECGY / 2.0f);

                        // RoundToInt rounds 1.25 × gSize13e.y before the other terms are added, so
                        // a height of 101 gives 126.25, then 126. iTar2a below uses the same
                        // expression, so text 1 and action 1 point at the same spot.
                        glo.iTar1a = new Vector2 (glo.gStart13e.x - 1.5f * glo.bs, 
                            Mathf.RoundToInt (1.25f * glo.gSize13e.y) + eIQw1 + 0.5f * glo.bs + glo.sp);

                        glo.iTar2a = new Vector2 (glo.gStart13e.x - 1.5f * glo.bs, 
                            Mathf.RoundToInt (1.25f * glo.gSize13e.y) + eIQw1 + 0.5f * glo.bs + glo.sp);

                        // Projects abl1 into screen pixels through the camera found in Awake. Only
                        // x and y are kept, so depth, including whether the point is behind the
                        // camera, is lost. Because this runs on every call, the target follows the
                        // object as the camera moves.
                        var eIQw2 = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.abl1.transform.position);
                        glo.iTar2b = new Vector2 (eIQw2.x, eIQw2.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe1, glo.iTar1a,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar2a,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1 (glo.iRe2b, glo.iTar2b,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;

                    case 2:
                        // Same rect-bottom conversion as layer 1 page 7, applied to paABLcRect.
                        glo.iTar1a = new Vector2 (glo.paABLcRect.x, 
                            Screen.height - glo.paABLcRect.y - glo.paABLcRect.height + 3 * glo.bs);

                        var eIQw3 = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.abl1.transform.position);
                        glo.iTar1b = new Vector2 (eIQw3.x, eIQw3.y);

                        if (glo.iTextId == 1)
                        {
                            // For text 1, iCurvePage2 receives both targets: the rect point and
                            // the projected abl1 point. Each action gets a single-target curve to
                            // one of them.
                            markI.iCurvePage2 (glo.iRe1, glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar1a, glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1 (glo.iRe2b, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;

                    case 3:
                        // Same base height as page 1, but x is 7 × bs + sp to the right of
                        // gStart13e instead of 1.5 × bs to its left.
                        var eIQw4 = (int)(Screen.height - glo.bs - 2 * glo.sp - 
                            glo.resEPY / 2.0f - glo.resECGY / 2.0f);

                        glo.iTar1 = new Vector2 (glo.gStart13e.x + 7.0f * glo.bs + glo.sp, 
                            Mathf.RoundToInt (1.25f * glo.gSize13e.y) + eIQw4 + 0.5f * glo.bs + glo.sp);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe1, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;

                    case 4:
                        // Like page 2, but 4 × bs above the rect's bottom edge.
                        glo.iTar1a = new Vector2 (glo.paABLcRect.x, 
                            Screen.height - glo.paABLcRect.y - glo.paABLcRect.height + 4 * glo.bs);

                        var eIQw5 = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.abl1.transform.position);
                        glo.iTar1b = new Vector2 (eIQw5.x, eIQw5.y);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage2 (glo.iRe1, glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 1)
                        {
                            // The action mapping is the reverse of page 2: action 1 goes to the
                            // projected abl1 point and action 2 to the rect point.
                            markI.iCurvePage1 (glo.iRe2a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
                        }
                        else if (glo.iActId == 2)
                        {
                            markI.iCurvePage1 (glo.iRe2b, glo.iTar1a, glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;

                    case 5:
                        // x equals iTar2c of layer 1 page 7, since the two sp terms cancel and
                        // leave resEPX - 5 × bsL - 5 × bs. y starts from bs instead of titleSize.
                        glo.iTar1 = new Vector2 (glo.sp + glo.resEPX - glo.sp - 5 * glo.bsL - 5 * glo.bs, 
                            Screen.height - glo.bs - 3 * glo.sp - glo.bsL/2.0f);

                        if (glo.iTextId == 1)
                        {
                            markI.iCurvePage1 (glo.iRe1, glo.iTar1,
                                glo.bsL / 2.0f, 0, 2);
                        }
                        else
                        {
                            markI.hideIndexCurvePageNow ();
                        }
                        break;
                }

                break;

            // Every listed page of this layer hides the curve. A page above 11 leaves the marker
            // as it was.
            case 3: // Etape 10
            {
                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 1:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 2:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 3:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 4:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 5:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 6:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 7:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 8:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 9:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 10:
                        markI.hideIndexCurvePageNow ();
                        break;

                    case 11:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;
            }

            case 4: // Etape 11

                // Layers 4 to 9 each handle only page 0, where they hide the curve. Their later
                // pages keep the marker's previous state.
                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;           
                }

                break;


            case 5: // Etape 12a

                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;


            case 6: // Etape 12b

                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;

            case 7: // Etape 13

                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;

            case 8: // Etape 14

                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;            

            // Last handled layer. A tutoLayer of 0, a negative value or one above 9 matches no
            // case and changes nothing.
            case 9: // Etape 15
                
                switch (glo.tutoPageId)
                {
                    case 0:
                        markI.hideIndexCurvePageNow ();
                        break;
                }

                break;
        }
    }
}
