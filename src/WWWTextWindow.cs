/*
 * Draws and drives the draggable tutorial text window. Each OnGUI pass shows it with GUI.Window
 * unless one of many overlay flags is set. textWindowFunc then renders one of three bodies: the
 * page text with up to three action boxes, a one-question-per-page multiple-choice quiz, or
 * level-jump buttons, together with the title, close, minimise, page navigation, counter and
 * submit controls. Almost all state sits in the shared Global component found in Awake, so OnGUI
 * and Update talk through its flags. OnGUI raises tutoTextMinChangedF for Update to act on once,
 * and stores the hovered control's tooltip in hoverStr for Update to turn into timed highlight
 * state. Submitting the quiz calls calcSubmitTutoMCQscore, which scores the answers, sets pass and
 * progress values, and starts a coroutine that posts the score and then sets tutoMCQsubmitF.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class WWWTextWindow : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned icons for the minimise button, shown while the window is expanded. The _y
    /// variant is drawn for productTag 17 or 18 or level 60 or 71, and the plain one for everything
    /// else.
    /// </summary>
    public Texture minusIcon;
    public Texture minusIcon_b;
    public Texture minusIcon_y;
    /// <summary>
    /// Icons for the same button while the window is minimised. Clicking it restores the window,
    /// and the same _y versus plain choice applies.
    /// </summary>
    public Texture plusIcon;
    public Texture plusIcon_b;
    public Texture plusIcon_y;
    /// <summary>
    /// Close button icons. closeIcon_y is used inside the productTag 17 or 18 or level 60 or 71
    /// group and closeIcon outside it.
    /// </summary>
    public Texture closeIcon;
    public Texture closeIcon_b;
    public Texture closeIcon_y;
    /// <summary>
    /// Arrow icons for the small one-bs page buttons drawn outside the group. The group uses wide
    /// text buttons instead.
    /// </summary>
    public Texture nextIcon;
    public Texture nextIcon_b;
    public Texture prevIcon;
    public Texture prevIcon_b;
    public Texture toggleIcon;
    public Texture toggleIcon_on;
    /// <summary>
    /// Marker icons at the right edge of each action box in the group. mdtActionIcon_on shows once
    /// that box's flag in tutoTextActF is set, and mdtActionIcon_e shows before that.
    /// </summary>
    public Texture mdtActionIcon;
    public Texture mdtActionIcon_on;
    public Texture mdtActionIcon_e;
    /// <summary>
    /// Shared Global component holding nearly every flag, layout size, text table and quiz array
    /// this window reads or writes. Other scripts coordinate with this one only through it.
    /// </summary>
    private Global glo;
    /// <summary>
    /// Used only in scoring, where convertNtoV turns the level 57 exercise values into comparable
    /// numbers.
    /// </summary>
    private Init ini;
    /// <summary>
    /// Supplies the AudioSource objects snd2, snd3 and snd8 played on clicks, and the paM[6] marker
    /// whose position the level 57 tip check measures.
    /// </summary>
    private Marker mark;
    /// <summary>
    /// Its hideIndexCurvePageNow is called when the window is minimised.
    /// </summary>
    private MarkerIndex markI;
    /// <summary>
    /// Receives layout requests, the close action, the held-back stroke action and the three
    /// action-box handlers actionIRE2a, actionIRE2b and actionIRE2c.
    /// </summary>
    private TutoGuiActions tutoA;
    /// <summary>
    /// Provides the page count and performs page and level navigation: actionPrevPage,
    /// actionNextPage, actionPrevLevel, actionNextLevel and tutoLevel.
    /// </summary>
    private TutoPageActions tutoPA;
    /// <summary>
    /// Its uploadLevelAccess coroutine is started after a quiz submission when tutoLevelAccessF is
    /// set.
    /// </summary>
    private WWWUser use;
    /// <summary>
    /// Its cPos array provides the target point at index paIdRVapex for the tip-distance check.
    /// </summary>
    private LoadV lfV;

    /// <summary>
    /// Reused style slot that each control sets just before drawing. A string assigned here
    /// converts implicitly to the GUIStyle of that name in the current GUI.skin, which OnGUI sets
    /// to glo.epiSkin first.
    /// </summary>
    private GUIStyle gstyle;
    /// <summary>
    /// Reused content slot. Where its tooltip is one of the tags textbox, actboxa, actboxb or
    /// actboxc, hovering that control feeds the highlight logic in Update.
    /// </summary>
    private GUIContent gcont;
    /// <summary>
    /// Address that uploadTutoMCQresult posts the score form to.
    /// </summary>
    private string tutoMCQformURL = "https://tutorials.example/cgi-bin/tuto_quiz.pl";
    /// <summary>
    /// Copy of GUI.tooltip taken at the end of textWindowFunc. Update compares it with the four box
    /// tags on the next frame. Any other tooltip, or an empty one, matches nothing and lets the
    /// running highlight expire.
    /// </summary>
    private string hoverStr;

    /// <summary>
    /// Width and height of the scroll view's content rectangle, set by setTextScrollRect. The body
    /// text box is drawn with exactly this size.
    /// </summary>
    private float textVW;
    private float textVH;
    /// <summary>
    /// Width and height of the visible scroll area inside the window, set by setTextScrollRect from
    /// glo.resTextX and glo.resTextYt.
    /// </summary>
    private float textPW;
    private float textPH;
    /// <summary>
    /// Top-left corner shared by the visible area and the content rectangle, just below the title
    /// bar.
    /// </summary>
    private Vector2 textSV;
    private Rect textViewRect;
    private Rect textPosRect;

    // Use this for initialization
    void Awake () {
        // Looks up collaborators by absolute scene path. GameObject.Find returns null for a
        // missing object, and calling GetComponent on that throws, so /Scr, /Marker, /Tuto and
        // /Fiber/V must exist when this loads. Awake runs before Start, so glo is ready when Start
        // writes to it.
        glo = GameObject.Find ("/Scr").GetComponent<Global> ();
        ini = GameObject.Find ("/Scr").GetComponent<Init> ();
        use = GameObject.Find ("/Scr").GetComponent<WWWUser> ();
        mark = GameObject.Find ("/Marker").GetComponent<Marker> ();
        markI = GameObject.Find ("/Marker").GetComponent<MarkerIndex> ();
        tutoA = GameObject.Find ("/Tuto").GetComponent<TutoGuiActions> ();
        tutoPA = GameObject.Find ("/Tuto").GetComponent<TutoPageActions> ();
        lfV = GameObject.Find ("/Fiber/V").GetComponent<LoadV> ();
    }
    
    // Use this for initialization
    void Start () {
        // Resets the shared scroll offset so the window starts at the top of its text.
        glo.textScrollPosition = Vector2.zero;
    }
    
    // Update is called once per frame
    void Update () {
        // Everything waits for glo.go. Update does the work OnGUI only flags: rebuilding the
        // scroll rectangles, turning the hovered tooltip into timed highlight state, and reacting
        // once to a minimise toggle.
        if (glo.go) {
            // tutoTextScrollSetF is a one-shot request. It is cleared right after
            // setTextScrollRect runs, so the rectangles are not recomputed every frame.
            if (glo.tutoTextScrollSetF) {
                setTextScrollRect ();
                glo.tutoTextScrollSetF = false;
            }

            // Highlighting works only while the window is open, expanded and indexF is set. While
            // the pointer stays on a box, its hover method runs every frame and pushes that box's
            // start time to Time.time. Its countdown therefore begins only after the pointer moves
            // off.
            if (glo.tutoTextF && !glo.tutoTextMinF && glo.indexF) {
                if (hoverStr == "textbox") {
                    hoverTextBox ();
                }
                else if (hoverStr == "actboxa") {
                    hoverActBoxA ();
                }
                else if (hoverStr == "actboxb") {
                    hoverActBoxB ();
                }
                else if (hoverStr == "actboxc") {
                    hoverActBoxC ();
                }
                // Each highlight expires indexDUR seconds after its last refresh. Example: with
                // indexDUR 2 and indexTextST last set at 10.0, hoverOFF runs on the first frame
                // after 12.0. The hover methods keep at most one of the four On flags true, so at
                // most one of these checks fires.
                if (glo.indexTextOn) {
                    if (Time.time > glo.indexTextST+glo.indexDUR) {
                        hoverOFF ();
                        glo.indexTextOn = false;
                    }
                }
                // Same expiry rule for action box A, measured from indexActAST.
                if (glo.indexActAOn) {
                    if (Time.time > glo.indexActAST+glo.indexDUR) {
                        hoverOFF ();
                        glo.indexActAOn = false;
                    }
                }
                // Same expiry rule for action box B, measured from indexActBST.
                if (glo.indexActBOn) {
                    if (Time.time > glo.indexActBST+glo.indexDUR) {
                        hoverOFF ();
                        glo.indexActBOn = false;
                    }
                }
                // Same expiry rule for action box C, measured from indexActCST.
                if (glo.indexActCOn) {
                    if (Time.time > glo.indexActCST+glo.indexDUR) {
                        hoverOFF ();
                        glo.indexActCOn = false;
                    }
                }
            }

            // Handles a minimise or restore click once. The button in textWindowFunc only flips
            // tutoTextMinF and raises this flag, and the flag is cleared at the end of this block.
            if (glo.tutoTextMinChangedF) {
                if (glo.tutoTextMinF) {
                    // On minimise, the index curve is hidden and all four highlight timers and
                    // flags are cleared. Nothing stays lit behind the collapsed window, and the
                    // expiry checks above find nothing to do.
                    markI.hideIndexCurvePageNow ();
                    glo.indexTextST = 0f;
                    glo.indexTextOn = false;
                    glo.indexActAST = 0f;
                    glo.indexActAOn = false;
                    glo.indexActBST = 0f;
                    glo.indexActBOn = false;
                    glo.indexActCST = 0f;
                    glo.indexActCOn = false;
                    // Minimising on quiz page 4 of level 57, the page that shows text instead of a
                    // question, sets camShiftL and clears camShiftR.
                    if (glo.tutoLevelId == 57 && glo.tutoMCQf && glo.tutoMCQp == 4) {
                        glo.camShiftL = true;
                        glo.camShiftR = false;
                    }
                }
                else {
                    // On restore, a stroke action held back with strokeF runs now. The flag is
                    // cleared before the call, so it runs only once.
                    if (glo.strokeF) {
                        glo.strokeF = false;
                        tutoA.actionStroke ();
                    }
                }
                // Both directions relayout with layout(true, true). The flag is then cleared, so
                // this block runs once per click.
                tutoA.layout (true, true);
                glo.tutoTextMinChangedF = false;
            }
        }
    }
    /// <summary>
    /// Applies the shared skin first so style names resolve against it; GUI.depth 0 sets this
    /// script's drawing order relative to other OnGUI scripts. The window is shown only while the
    /// tutorial text is on and none of the listed menus, notices or dialogs is open, so any one of
    /// them hides it. It also tracks whether the pointer is over the window, so camera input can be
    /// suspended during drags and scrolls.
    /// </summary>
    void OnGUI () {
        GUI.skin = glo.epiSkin;
        GUI.depth = 0;
        if (glo.go && glo.tutoTextF && !glo.aboutF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.quizF && !glo.ecgTestShowF && !glo.feedbackF && !glo.feedbackThankNoticeF && !glo.feedbackErrorNoticeF && !glo.feedbackUploadErrorNoticeF && !glo.disclaimerNoticeF && !glo.quitNoticeF && !glo.purchaseNoticeF && !glo.purchaseNoticePACF && !glo.purchaseNoticeCEPF && !glo.purchaseNoticePROF && !glo.rndNoticeF) {
            // Window id 12 must not be used by another GUI.Window call. The returned rectangle is
            // written back to glo.tutoTextRect, so drags made through GUI.DragWindow inside
            // textWindowFunc carry over to the next frame.
            glo.tutoTextRect = GUI.Window (12, glo.tutoTextRect, textWindowFunc, "", "window");

            // Touch builds read Input.GetTouch and other builds read Input.mousePosition. Both use
            // a bottom-left origin, which is why these tests use glo.tutoTextRectG, the y-flipped
            // copy built at the end of textWindowFunc, instead of tutoTextRect.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
                // Only a single touch is handled. With zero or several touches the drag and camera
                // flags keep their previous values.
                if (Input.touchCount == 1) {
                    // A touch anywhere inside the window marks a drag and sets cameraOff, so the
                    // camera controls ignore that touch.
                    if (glo.tutoTextRectG.Contains (Input.GetTouch (0).position)) {
                        glo.tutoTextDragF = true;
                        glo.cameraOff = true;
                    }
                    else {
                        // A drag ends only when a touch ends outside the window rectangle. The
                        // camera is then released, and when setCamF is set the layout is
                        // recomputed with a second argument of false.
                        if ((Input.GetTouch (0).phase == TouchPhase.Ended) && glo.tutoTextDragF) {
                            glo.tutoTextDragF = false;
                            glo.cameraOff = false;
                            if (glo.setCamF) {
                                tutoA.layout (true, false);
                            }
                        }
                    }
                    // A finger moving over the text area scrolls the text by three quarters of its
                    // vertical movement: moving up 40 pixels adds 30 to the offset. The return
                    // skips the rest of this OnGUI pass for that event.
                    if (glo.tutoTextTopRectG.Contains (Input.GetTouch (0).position)) {
                        if (Input.GetTouch (0).phase == TouchPhase.Moved) {
                            glo.textScrollPosition.y += 0.75f*Input.GetTouch (0).deltaPosition.y;
                            return;
                        }
                    }
                }
            }
            else {
                // Desktop version of the drag test: the pointer being over the window is enough to
                // mark a drag and turn the camera off.
                if (glo.tutoTextRectG.Contains (Input.mousePosition)) {
                    glo.tutoTextDragF = true;
                    glo.cameraOff = true;
                }
                else {
                    // On desktop the drag ends on a MouseUp event while the pointer is outside the
                    // window, followed by the same optional relayout as on touch.
                    if (Event.current.type == EventType.MouseUp && glo.tutoTextDragF) {
                        glo.tutoTextDragF = false;
                        glo.cameraOff = false;
                        if (glo.setCamF) {
                            tutoA.layout (true, false);
                        }
                    }                    
                }
            }
        }
    }
    /// <summary>
    /// Window body, called through GUI.Window with coordinates relative to the window. It draws, in
    /// order, the background and title, the close and minimise buttons, and then, unless minimised,
    /// one of three bodies: page text with action boxes, the level 0 page 6 jump buttons, or the
    /// current quiz question. Page navigation, the counter and the level and submit buttons follow.
    /// Finally it records the hovered tooltip, makes the window draggable and clamps it onto the
    /// screen.
    /// </summary>
    void textWindowFunc (int windowID) {
        // Page count for the current level. It decides whether the back and next buttons are drawn
        // and is used by the counter and the progress bar.
        int nPages = tutoPA.nofPages ();

        // The test for productTag 17 or 18 or level 60 or 71 recurs throughout. It selects the
        // mdt-named styles and the _y icons, and for tag 17 or level 60 it also selects the
        // stricter page rules further down.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            gstyle = "mdt5Text";
        }
        else {
            gstyle = "blText";
        }
        // Background box over the whole client area, drawn before everything else so every later
        // control sits on top of it.
        GUI.Box (new Rect (0, 0, glo.tutoTextRect.width, glo.tutoTextRect.height), "", gstyle);
        
        string title;
        // For productTag 17 or level 60 the title comes from two independent flag chains, one
        // picking a section name and one a subsection name. They are joined with a spaced dash
        // only when the second is non-empty. Example: epgGuideF with epgBasicF gives guiName[509]
        // + " - " + guiName[514]; with no section flag the title starts with the dash.
        if (glo.productTag == 17 || glo.tutoLevelId == 60) {             
            if (glo.epgGuideF) {
                title = glo.guiName [509];
            }
            else if (glo.epgSingleTF) {
                title = glo.guiName [510];
            }
            else if (glo.epgDualTF) {
                title = glo.guiName [511];
            }
            else if (glo.epgKnowledgeF) {
                title = glo.guiName [521];
            }
            else {
                title = "";
            }
            string title2;
            // Subsection chain. The first true flag in this order wins, and an empty result leaves
            // the title as the section name alone.
            if (glo.epgOverviewF) {
                title2 = glo.guiName [513];
            }
            else if (glo.epgBasicF) {
                title2 = glo.guiName [514];
            }
            else if (glo.epgTroubleF) {
                title2 = glo.guiName [515];
            }
            else if (glo.epgRAPF) {
                title2 = glo.guiName [517];
            }
            else if (glo.epgCompF) {
                title2 = glo.guiName [518];
            }
            else if (glo.epgMaintF) {
                title2 = glo.guiName [519];
            }
            else if (glo.epgSummaryF) {
                title2 = glo.guiName [520];
            }
            else {
                title2 = "";
            }
            if (title2 != "") {
                title += " - " + title2;
            }
        }
        else if (glo.productTag == 18 || glo.tutoLevelId == 71) {
            // For productTag 18 or level 71 only a section name is used, chosen by cspGuideF or
            // cspKnowledgeF, or left empty.
            if (glo.cspGuideF) {
                title = glo.guiName [509];
            }
            else if (glo.cspKnowledgeF) {
                title = glo.guiName [521];
            }
            else {
                title = "";
            }
        }
        else if (glo.tutoLevelId == 22 || glo.tutoLevelId == 57) {
            // Levels 22 and 57 append guiName[495] to the level title after a space. Level 0 joins
            // guiName[0] with a plus sign, and every other level shows tutoTextTitle alone.
            title = glo.tutoTextTitle + " " + glo.guiName [495];
        }
        else if (glo.tutoLevelId == 0) {
            title = glo.tutoTextTitle + " + " + glo.guiName [0];
        }
        else {
            title = glo.tutoTextTitle;
        }
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            gstyle = "mdt11Label";
        }
        else {
            gstyle = "bText";
        }
        // The title strip starts one titleSize in from the left and ends one titleSize before the
        // right edge, leaving the corner for the buttons.
        GUI.Box (new Rect (glo.titleSize, 2 * glo.sp, glo.tutoTextRect.width - 2 * glo.titleSize, glo.titleSize), title, gstyle);
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            gstyle = "bText";
            // The group adds a rule 2 pixels high just under the title strip.
            GUI.Box (new Rect (glo.titleSize, glo.titleSize + 4 * glo.sp, glo.tutoTextRect.width - 2 * glo.titleSize, 2), "", gstyle);
        }

        float x;
        // x for the close button. The group reserves one button width at the right edge and other
        // products two. Example: width 400, titleSize 30, sp 4 puts it at 366 in the group and 336
        // elsewhere.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            x = glo.tutoTextRect.width - glo.titleSize - glo.sp;
        }
        else {
            x = glo.tutoTextRect.width - 2 * glo.titleSize - glo.sp;
        }
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            gcont = new GUIContent (closeIcon_y, glo.toolTipName [68]);
        }
        else {
            gcont = new GUIContent (closeIcon, glo.toolTipName [68]);
        }
        // Close plays snd3, clears tutoTextF and calls textWindowAction(true). With tutoTextF
        // false, OnGUI stops opening the window from its next pass.
        if (GUI.Button (new Rect (x, 2 * glo.sp, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
            if (glo.sounds) {
                mark.snd3.GetComponent<AudioSource>().Play ();
            }
            glo.tutoTextF = false;
            tutoA.textWindowAction (true);
        }
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            // The minimise button sits one titleSize left of the close button: 336 in the group
            // and 306 elsewhere for the example above.
            x = glo.tutoTextRect.width - 2 * glo.titleSize - glo.sp;
        }
        else {
            x = glo.tutoTextRect.width - 3 * glo.titleSize - glo.sp;
        }
        // The icon shows the action a click will take: plus while minimised, minus while expanded.
        if (glo.tutoTextMinF) {
            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                gcont = new GUIContent (plusIcon_y, glo.toolTipName [111]);
            }
            else {
                gcont = new GUIContent (plusIcon, glo.toolTipName [111]);
            }
        }
        else {
            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                gcont = new GUIContent (minusIcon_y, glo.toolTipName [111]);
            }
            else {
                gcont = new GUIContent (minusIcon, glo.toolTipName [111]);
            }
        }
        // The click only flips tutoTextMinF and raises tutoTextMinChangedF; Update does the
        // cleanup and relayout. Minimising plays snd3 and restoring plays snd2.
        if (GUI.Button (new Rect (x, 2 * glo.sp, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
            glo.tutoTextMinF = !glo.tutoTextMinF;
            if (glo.sounds) {
                if (glo.tutoTextMinF) {
                    mark.snd3.GetComponent<AudioSource>().Play ();
                }
                else {
                    mark.snd2.GetComponent<AudioSource>().Play ();
                }
            }
            glo.tutoTextMinChangedF = true;
        }

        // While minimised, everything from here to the level buttons is skipped, so only the
        // title, close and minimise controls remain.
        if (!glo.tutoTextMinF) {
            // screen area
            if (!glo.tutoMCQf || (glo.tutoMCQf && glo.tutoLevelId == 57 && glo.tutoMCQp == 4)) {
                // content
                glo.textScrollPosition = GUI.BeginScrollView (textPosRect, glo.textScrollPosition, textViewRect, false, false);
                // The body text uses mdt1Text in the group and blText elsewhere.
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt1Text";
                }
                else {
                    gstyle = "blText";
                }
                // The body box is drawn at textSV with the content size, so it fills textViewRect
                // exactly. The scroll range is textVH minus the visible height. For short text
                // textVH is textPH minus 2*sp, which is smaller than the visible height, so
                // nothing scrolls.
                GUI.Box (new Rect (textSV.x, textSV.y, textVW, textVH), glo.tutoTextBody, gstyle);
                // Closes the scroll view opened above. Every BeginScrollView must be matched
                // before further controls are drawn.
                GUI.EndScrollView ();

                // Invisible button over glo.iRe1 whose only job is to carry the textbox tooltip,
                // so hovering the text area can be detected. Its click result is ignored.
                gcont = new GUIContent ("", "textbox");
                gstyle = "rlcButton";
                GUI.Button (glo.iRe1, gcont, gstyle);
                gstyle = "bText";
                // Rule under the text area. Its y is the title height plus 4*sp plus resTextYt,
                // less one sp.
                GUI.Box (new Rect (glo.titleSize, glo.titleSize + 4 * glo.sp + glo.resTextYt - glo.sp, glo.tutoTextRect.width - 2 * glo.titleSize, 2), "", gstyle);
                
                // On level 0 page 6, for every product tag except 10, 11, 16, 17 and 18, a heading
                // and three level-jump buttons replace the action boxes.
                if (glo.tutoLevelId == 0 && glo.tutoPageId == 6 && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.productTag != 18) {                    
                    // Positions are measured down from the title bar: the heading sits one bs
                    // below the text area, 1.5*bs tall and nearly the full window width.
                    float yy = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.bs;
                    float ww = glo.tutoTextRect.width - 2 * glo.sp;                    
                    gcont = new GUIContent (glo.guiName [386]);
                    GUI.Label (new Rect (glo.tutoTextRect.width/2-ww/2, yy, ww, 1.5f*glo.bs), gcont, "largeycLabel");

                    yy = glo.titleSize + 4 * glo.sp + glo.resTextYt + 3*glo.bs;
                    // Three buttons 6*bs wide are centred as one row with 2*sp gaps. Example:
                    // width 400, bs 20, sp 4 gives ww 120 and x positions 12, 140 and 268.
                    ww = 6*glo.bs;
                    gcont = new GUIContent (glo.guiName [383], glo.toolTipName [112]);
                    // For product tags 3 and 15 the first button only raises the purchase notice.
                    // Otherwise it sets level 1 and calls tutoPA.tutoLevel.
                    if (glo.productTag == 3 || glo.productTag == 15) {
                        gstyle = "rlcgButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2 - ww - 2*glo.sp, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.purchaseNoticeF = true;
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                    else {
                        gstyle = "blcButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2 - ww - 2*glo.sp, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.tutoLevelId = 1;
                            tutoPA.tutoLevel ();
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                    gcont = new GUIContent (glo.guiName [384], glo.toolTipName [113]);
                    // The second button is gated for tags 3, 5, 8 and 15. Otherwise it jumps to
                    // level 52 the same way.
                    if (glo.productTag == 3 || glo.productTag == 5 || glo.productTag == 8 || glo.productTag == 15) {
                        gstyle = "rlcgButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.purchaseNoticeF = true;
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                    else {
                        gstyle = "blcButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.tutoLevelId = 52;
                            tutoPA.tutoLevel ();
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                    gcont = new GUIContent (glo.guiName [385], glo.toolTipName [114]);
                    // The third button uses the same gating as the second. Otherwise it jumps to
                    // level 58.
                    if (glo.productTag == 3 || glo.productTag == 5 || glo.productTag == 8 || glo.productTag == 15) {
                        gstyle = "rlcgButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2 + ww + 2*glo.sp, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.purchaseNoticeF = true;
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                    else {
                        gstyle = "blcButton";
                        if (GUI.Button (new Rect (glo.tutoTextRect.width / 2 - ww/2 + ww + 2*glo.sp, yy, ww, 1.5f*glo.bs), gcont, gstyle)) {
                            glo.tutoLevelId = 58;
                            tutoPA.tutoLevel ();
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                        }
                    }
                }
                else {
                    string col1str;
                    bool manualF;
                    // Markers inside tutoTextActA decide box A. If it contains nnn, the box is
                    // emptied and manual mode starts: box B then shows guiName[496] instead of
                    // tutoTextActB, and boxes A and B are exempt from the done check. If it
                    // contains $, the box is just emptied. Otherwise the text is shown as is.
                    if (glo.tutoTextActA.IndexOf ("nnn") != -1) {
                        col1str = "";
                        manualF = true;
                    }
                    else if (glo.tutoTextActA.IndexOf ("$") != -1) {
                        col1str = "";
                        manualF = false;
                    }
                    else {
                        col1str = glo.tutoTextActA;
                        manualF = false;
                    }
                    
                    gcont = new GUIContent (col1str, "actboxa");
                    // Box A looks like a button only when a link, image or action is attached.
                    // Otherwise it gets a label style but is still a GUI.Button, and clicking it
                    // does nothing because none of the three flags is set.
                    if (glo.iRe2aURLf || glo.iRe2aIMGf || glo.iRe2aACTf) {
                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                            gstyle = "mdt5Button";
                        }
                        else {
                            gstyle = "ylcrButton";
                        }
                    }
                    else {
                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                            gstyle = "mdt9Label";
                        }
                        else {
                            gstyle = "brText";
                        }
                    }
                    // The attachment kinds are tested in the order URL, image, action, so if
                    // several flags are set only the first acts. Every acting click marks the
                    // page's A flag at 3*tutoPageId, for example slot 12 on page 4.
                    if (GUI.Button (glo.iRe2a, gcont, gstyle)) {
                        if (glo.iRe2aURLf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
				            // Application.OpenURL hands the link to the platform. The click counts
				            // as done as soon as the link is passed on.
				            Application.OpenURL (glo.iRe2aURL);
                            glo.tutoTextActF [3*glo.tutoPageId] = true;
                        }
                        else if (glo.iRe2aIMGf) {
                            // The image box toggles the shared image window. The test is
                            // imgWindowF, which any of the three boxes can set. So clicking A
                            // while another box's image is open closes that window and clears its
                            // download, load and texture state instead of switching images.
                            if (glo.imgWindowF) {
                                if (glo.sounds) {
                                    mark.snd3.GetComponent<AudioSource>().Play ();
                                }
                                glo.imgWindowF = false;
                                glo.imgWindowFa = false;
                                glo.imgWindowF = false;
                                glo.imgDownloadF = false;
                                glo.imgFailedF = false;
                                glo.imgLoadedF = false;
                                glo.imgTexture = null;
                                glo.epgDisclaimerF = false;
                                glo.epgAboutF = false;
                            }
                            else {
                                if (glo.sounds) {
                                    mark.snd2.GetComponent<AudioSource>().Play ();
                                }
                                // Opening marks A as the opener with imgWindowFa and raises
                                // imgDownloadF. Fetching the image is left to whatever reads that
                                // flag.
                                glo.imgWindowFa = true;
                                glo.imgWindowF = true;
                                glo.imgDownloadF = true;
                            }
                            glo.tutoTextActF [3*glo.tutoPageId] = true;
                        }
                        else if (glo.iRe2aACTf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                            // The action kind hands off to tutoA.actionIRE2a and marks the box
                            // done right away.
                            tutoA.actionIRE2a ();
                            glo.tutoTextActF [3*glo.tutoPageId] = true;
                        }
                    }

                    // In the group, a marker icon sits at the right of each action box: _on once
                    // the box's flag is set and _e before that.
                    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                        // Only a box with visible text, outside manual mode and not on pages 5 or
                        // 44, takes part. Every other box has its flag forced true, so it never
                        // blocks the next-page check for that page.
                        if (!manualF && !string.IsNullOrEmpty (col1str) && glo.tutoPageId != 5 && glo.tutoPageId != 44) {
                            if (glo.tutoTextActF [3*glo.tutoPageId]) {
                                gcont = new GUIContent (mdtActionIcon_on);
                            }
                            else {
                                gcont = new GUIContent (mdtActionIcon_e);
                            }
                            bool checkedF;
                            // With tutoTextActManualF the marker is a toggle the user can set or
                            // clear by hand, with snd2 on a change. Without it the marker is a
                            // plain label that only reflects clicks on the box.
                            if (glo.tutoTextActManualF) {
                                checkedF = glo.tutoTextActF [3*glo.tutoPageId];
                                // The marker is a bs square 2*sp in from the right edge, 0.75*bs
                                // below the top of box A's rectangle.
                                bool newF = GUI.Toggle (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2a.y + 0.75f*glo.bs, glo.bs, glo.bs), glo.tutoTextActF [3*glo.tutoPageId], gcont, "rsqButton");
                                if (newF!= checkedF) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    glo.tutoTextActF [3*glo.tutoPageId] = newF;
                                }
                            }
                            else {
                                GUI.Label (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2a.y + 0.75f*glo.bs, glo.bs, glo.bs), gcont, "bLabel");
                            }
                        }
                        else {
                            glo.tutoTextActF [3*glo.tutoPageId] = true;
                        }
                    }
                    
                    // In manual mode box B shows guiName[496] in place of its own text, still
                    // tagged actboxb for hovering.
                    if (manualF) {
                        gcont = new GUIContent (glo.guiName [496], "actboxb");
                    }
                    else {
                        gcont = new GUIContent (glo.tutoTextActB, "actboxb");
                    }
                    if (glo.iRe2bURLf || glo.iRe2bIMGf || glo.iRe2bACTf) {
                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                            gstyle = "mdt5Button";
                        }
                        else {
                            gstyle = "ylcrButton";
                        }
                    }
                    else {
                        // With nothing attached, box B uses its own label styles in manual mode
                        // and the same styles as box A otherwise.
                        if (manualF) {
                            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                                gstyle = "mdt9iLabel";
                            }
                            else {
                                gstyle = "blText";
                            }
                        }
                        else {
                            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                                gstyle = "mdt9Label";
                            }
                            else {
                                gstyle = "brText";
                            }
                        }
                    }
                    // Box B mirrors box A and records its flag at 3*tutoPageId+1, for example slot
                    // 13 on page 4.
                    if (GUI.Button (glo.iRe2b, gcont, gstyle)) {
                        if (glo.iRe2bURLf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
				            Application.OpenURL (glo.iRe2bURL);
                            glo.tutoTextActF [3*glo.tutoPageId+1] = true;
                        }
                        else if (glo.iRe2bIMGf) {
                            // Same shared-window toggle as box A, with imgWindowFb marking B as
                            // the opener when it opens.
                            if (glo.imgWindowF) {
                                if (glo.sounds) {
                                    mark.snd3.GetComponent<AudioSource>().Play ();
                                }
                                glo.imgWindowF = false;
                                glo.imgWindowFb = false;
                                glo.imgDownloadF = false;
                                glo.imgFailedF = false;
                                glo.imgLoadedF = false;
                                glo.imgTexture = null;
                                glo.epgDisclaimerF = false;
                                glo.epgAboutF = false;
                            }
                            else {
                                if (glo.sounds) {
                                    mark.snd2.GetComponent<AudioSource>().Play ();
                                }
                                glo.imgWindowFb = true;
                                glo.imgWindowF = true;
                                glo.imgDownloadF = true;
                            }
                            glo.tutoTextActF [3*glo.tutoPageId+1] = true;
                        }
                        else if (glo.iRe2bACTf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                            // The action kind calls tutoA.actionIRE2b and marks B done.
                            tutoA.actionIRE2b ();
                            glo.tutoTextActF [3*glo.tutoPageId+1] = true;
                        }
                    }
                    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                        // Same exemption rule as box A, based on tutoTextActB being non-empty,
                        // manual mode, and pages 5 and 44.
                        if (!manualF && !string.IsNullOrEmpty (glo.tutoTextActB) && glo.tutoPageId != 5 && glo.tutoPageId != 44) {
                            if (glo.tutoTextActF [3*glo.tutoPageId+1]) {
                                gcont = new GUIContent (mdtActionIcon_on);
                            }
                            else {
                                gcont = new GUIContent (mdtActionIcon_e);
                            }
                            bool checkedF;
                            if (glo.tutoTextActManualF) {
                                checkedF = glo.tutoTextActF [3*glo.tutoPageId+1];
                                bool newF = GUI.Toggle (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2b.y + 0.75f*glo.bs, glo.bs, glo.bs), glo.tutoTextActF [3*glo.tutoPageId+1], gcont, "rsqButton");
                                if (newF!= checkedF) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    glo.tutoTextActF [3*glo.tutoPageId+1] = newF;
                                }
                            }
                            else {
                                GUI.Label (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2b.y + 0.75f*glo.bs, glo.bs, glo.bs), gcont, "bLabel");
                            }
                        }
                        else {
                            glo.tutoTextActF [3*glo.tutoPageId+1] = true;
                        }
                    }

                    // Box C always shows tutoTextActC; the nnn and $ markers apply only to box A.
                    gcont = new GUIContent (glo.tutoTextActC, "actboxc");
                    if (glo.iRe2cURLf || glo.iRe2cIMGf || glo.iRe2cACTf) {
                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                            gstyle = "mdt5Button";
                        }
                        else {
                            gstyle = "ylcrButton";
                        }
                    }
                    else {
                        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                            gstyle = "mdt9Label";
                        }
                        else {
                            gstyle = "brText";
                        }
                    }
                    // Box C records its flag at 3*tutoPageId+2, for example slot 14 on page 4. Its
                    // link, image and action handling matches box A.
                    if (GUI.Button (glo.iRe2c, gcont, gstyle)) {
                        if (glo.iRe2cURLf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
				            Application.OpenURL (glo.iRe2cURL);
                            glo.tutoTextActF [3*glo.tutoPageId+2] = true;
                        }
                        else if (glo.iRe2cIMGf) {
                            if (glo.imgWindowF) {
                                if (glo.sounds) {
                                    mark.snd3.GetComponent<AudioSource>().Play ();
                                }
                                glo.imgWindowF = false;
                                glo.imgWindowFc = false;
                                glo.imgDownloadF = false;
                                glo.imgFailedF = false;
                                glo.imgLoadedF = false;
                                glo.imgTexture = null;
                                glo.epgDisclaimerF = false;
                                glo.epgAboutF = false;
                            }
                            else {
                                if (glo.sounds) {
                                    mark.snd2.GetComponent<AudioSource>().Play ();
                                }
                                glo.imgWindowFc = true;
                                glo.imgWindowF = true;
                                glo.imgDownloadF = true;
                            }
                            glo.tutoTextActF [3*glo.tutoPageId+2] = true;
                        }
                        else if (glo.iRe2cACTf) {
                            if (glo.sounds) {
                                mark.snd2.GetComponent<AudioSource>().Play ();
                            }
                            // The action kind calls tutoA.actionIRE2c and marks C done.
                            tutoA.actionIRE2c ();
                            glo.tutoTextActF [3*glo.tutoPageId+2] = true;
                        }
                    }
                    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                        // Unlike A and B, box C's test ignores manual mode and page 44. Only page
                        // 5 or empty text exempts it and forces its flag true.
                        if (!string.IsNullOrEmpty (glo.tutoTextActC) && glo.tutoPageId != 5) {
                            if (glo.tutoTextActF [3*glo.tutoPageId+2]) {
                                gcont = new GUIContent (mdtActionIcon_on);
                            }
                            else {
                                gcont = new GUIContent (mdtActionIcon_e);
                            }
                            bool checkedF;
                            if (glo.tutoTextActManualF) {
                                checkedF = glo.tutoTextActF [3*glo.tutoPageId+2];
                                bool newF = GUI.Toggle (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2c.y + 0.75f*glo.bs, glo.bs, glo.bs), glo.tutoTextActF [3*glo.tutoPageId+2], gcont, "rsqButton");
                                if (newF!= checkedF) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    glo.tutoTextActF [3*glo.tutoPageId+2] = newF;
                                }
                            }
                            else {
                                GUI.Label (new Rect (glo.tutoTextRect.width - glo.bs - 2*glo.sp, glo.iRe2c.y + 0.75f*glo.bs, glo.bs, glo.bs), gcont, "bLabel");
                            }
                        }
                        else {
                            glo.tutoTextActF [3*glo.tutoPageId+2] = true;
                        }
                    }
                
                }
            }
            else if (glo.tutoMCQp == 1) {
                // Quiz page 1 reads question slot 3*level, moved 17 further past level 60. Level
                // 60 fills slots 180 to 199, so the shift puts level 61's first slot at 200.
                // Example: level 22 reads question 66, and level 71 reads question 230.
                int iQ;
                if (glo.tutoLevelId <= 60) {
                    iQ = 3 * glo.tutoLevelId;
                }
                else {
                    iQ = 3 * glo.tutoLevelId + 17;
                }
                
                // In the group, the question turns mdt0Text after submission if it scored and
                // mdt4Text if not, and shows mdt1Text before submission. Other products keep
                // blText and mark the correct option instead.
                string col1str = glo.tutoQ [iQ];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ1 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                }
                else {
                    gstyle = "blText";
                }
                GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 

                // The four options occupy four consecutive slots from 4*iQ. Level 22 page 1 reads
                // 264 to 267; level 57 reads 684 to 687.
                int iA = 4 * iQ;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    // Outside the group, the correct option is highlighted with lorritraButton5 once
                    // the result has been submitted.
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                // The options act like radio buttons. Turning one on clears the other three;
                // turning the chosen one off leaves none chosen. Comparing with the value before
                // the toggle limits this to the frame of the click, and any change plays snd2.
                bool originalActionF = glo.tutoQ1A [0];
                glo.tutoQ1A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ1A [0], col1str, gstyle);
                if (glo.tutoQ1A [0] != originalActionF) {
                    if (glo.tutoQ1A [0]) {
                        glo.tutoQ1A [1] = false;
                        glo.tutoQ1A [2] = false;
                        glo.tutoQ1A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                // Options 2 to 4 take the next three slots, each in its own fixed rectangle,
                // tutoMCQRect2 to tutoMCQRect4.
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ1A [1];
                glo.tutoQ1A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ1A [1], col1str, gstyle);
                if (glo.tutoQ1A [1] != originalActionF) {
                    if (glo.tutoQ1A [1]) {
                        glo.tutoQ1A [0] = false;
                        glo.tutoQ1A [2] = false;
                        glo.tutoQ1A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ1A [2];
                glo.tutoQ1A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ1A [2], col1str, gstyle);
                if (glo.tutoQ1A [2] != originalActionF) {
                    if (glo.tutoQ1A [2]) {
                        glo.tutoQ1A [0] = false;
                        glo.tutoQ1A [1] = false;
                        glo.tutoQ1A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ1A [3];
                glo.tutoQ1A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ1A [3], col1str, gstyle);
                if (glo.tutoQ1A [3] != originalActionF) {
                    if (glo.tutoQ1A [3]) {
                        glo.tutoQ1A [0] = false;
                        glo.tutoQ1A [1] = false;
                        glo.tutoQ1A [2] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }

                // tutoQ1F is recomputed every frame as whether any option is chosen. The next-page
                // rule for page epgKnowledgeSP+1 and every submit rule read it.
                glo.tutoQ1F = false;
                for (int i = 0; i < 4; i++) {
                    if (glo.tutoQ1A [i]) {
                        glo.tutoQ1F = true;
                    }
                }
            }
            else if (glo.tutoMCQp == 2) {
                // Page 2 uses slot 3*level+1. Level 22 reads question 67 with options 268 to 271;
                // level 57 reads question 172 with options 688 to 691.
                int iQ;
                if (glo.tutoLevelId <= 60) {
                    iQ = 3 * glo.tutoLevelId + 1;
                }
                else {
                    iQ = 3 * glo.tutoLevelId + 1 + 17;
                }
                
                string col1str = glo.tutoQ [iQ];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ2 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                }
                else {
                    gstyle = "blText";
                }
                GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 

                int iA = 4 * iQ;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                // Same radio behaviour on tutoQ2A. Only question 2's answers change here, so
                // answers on other pages survive paging.
                bool originalActionF = glo.tutoQ2A [0];
                glo.tutoQ2A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ2A [0], col1str, gstyle);
                if (glo.tutoQ2A [0] != originalActionF) {
                    if (glo.tutoQ2A [0]) {
                        glo.tutoQ2A [1] = false;
                        glo.tutoQ2A [2] = false;
                        glo.tutoQ2A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ2A [1];
                glo.tutoQ2A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ2A [1], col1str, gstyle);
                if (glo.tutoQ2A [1] != originalActionF) {
                    if (glo.tutoQ2A [1]) {
                        glo.tutoQ2A [0] = false;
                        glo.tutoQ2A [2] = false;
                        glo.tutoQ2A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ2A [2];
                glo.tutoQ2A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ2A [2], col1str, gstyle);
                if (glo.tutoQ2A [2] != originalActionF) {
                    if (glo.tutoQ2A [2]) {
                        glo.tutoQ2A [0] = false;
                        glo.tutoQ2A [1] = false;
                        glo.tutoQ2A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ2A [3];
                glo.tutoQ2A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ2A [3], col1str, gstyle);
                if (glo.tutoQ2A [3] != originalActionF) {
                    if (glo.tutoQ2A [3]) {
                        glo.tutoQ2A [0] = false;
                        glo.tutoQ2A [1] = false;
                        glo.tutoQ2A [2] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                // tutoQ2F gates next on page epgKnowledgeSP+2 and is required by every submit
                // rule.
                glo.tutoQ2F = false;
                for (int i = 0; i < 4; i++) {
                    if (glo.tutoQ2A [i]) {
                        glo.tutoQ2F = true;
                    }
                }
            }
            else if (glo.tutoMCQp == 3) {
                // Page 3 uses slot 3*level+2. Level 22 reads question 68 with options 272 to 275;
                // level 60 reads question 182 with options 728 to 731.
                int iQ;
                if (glo.tutoLevelId <= 60) {
                    iQ = 3 * glo.tutoLevelId + 2;
                }
                else {
                    iQ = 3 * glo.tutoLevelId + 2 + 17;
                }
                
                string col1str = glo.tutoQ [iQ];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ3 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                }
                else {
                    gstyle = "blText";
                }
                GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 

                int iA = 4 * iQ;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                // Same radio behaviour on tutoQ3A.
                bool originalActionF = glo.tutoQ3A [0];
                glo.tutoQ3A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ3A [0], col1str, gstyle);
                if (glo.tutoQ3A [0] != originalActionF) {
                    if (glo.tutoQ3A [0]) {
                        glo.tutoQ3A [1] = false;
                        glo.tutoQ3A [2] = false;
                        glo.tutoQ3A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ3A [1];
                glo.tutoQ3A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ3A [1], col1str, gstyle);
                if (glo.tutoQ3A [1] != originalActionF) {
                    if (glo.tutoQ3A [1]) {
                        glo.tutoQ3A [0] = false;
                        glo.tutoQ3A [2] = false;
                        glo.tutoQ3A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ3A [2];
                glo.tutoQ3A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ3A [2], col1str, gstyle);
                if (glo.tutoQ3A [2] != originalActionF) {
                    if (glo.tutoQ3A [2]) {
                        glo.tutoQ3A [0] = false;
                        glo.tutoQ3A [1] = false;
                        glo.tutoQ3A [3] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }
                
                iA ++;
                col1str = glo.tutoA [iA];
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    gstyle = "mdt7Button";
                }
                else {
                    if (glo.tutoMCQsubmitF && glo.tutoAc [iA] == 1) {
                        gstyle = "lorritraButton5";
                    }
                    else {
                        gstyle = "lorritraButton6";
                    }
                }
                originalActionF = glo.tutoQ3A [3];
                glo.tutoQ3A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ3A [3], col1str, gstyle);
                if (glo.tutoQ3A [3] != originalActionF) {
                    if (glo.tutoQ3A [3]) {
                        glo.tutoQ3A [0] = false;
                        glo.tutoQ3A [1] = false;
                        glo.tutoQ3A [2] = false;
                    }
                    if (glo.sounds) {
                        mark.snd2.GetComponent<AudioSource>().Play ();
                    }
                }

                // tutoQ3F is the last flag the three-question submit outside the group needs.
                glo.tutoQ3F = false;
                for (int i = 0; i < 4; i++) {
                    if (glo.tutoQ3A [i]) {
                        glo.tutoQ3F = true;
                    }
                }
            }
            else if (glo.tutoMCQp != 4 || glo.tutoLevelId != 57) {
                // Level 57's page 4 is taken by the text branch, so it never reaches this chain.
                // At any level other than 60 and 71, a page number from 4 up matches nothing below
                // and the body stays empty.
                if (glo.tutoMCQp == 4 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Pages 4 to 20 exist only at levels 60 and 71, in slots 3*level+page-1 (+17 past
                    // level 60, as on pages 1 to 3). Page 4 reads question 183 and options 732 to
                    // 735 at level 60, question 233 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 3 + (glo.tutoLevelId > 60 ? 17 : 0);
                    // Pages from 4 on draw only at levels 60 and 71, so the mdt styles are used
                    // without a product test. After submission the question turns mdt0Text if
                    // tutoMCQscoreQ4 is above zero.
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ4 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Same radio behaviour as pages 1 to 3, applied to tutoQ4A.
                    bool originalActionF = glo.tutoQ4A [0];
                    glo.tutoQ4A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ4A [0], col1str, gstyle);
                    if (glo.tutoQ4A [0] != originalActionF) {
                        if (glo.tutoQ4A [0]) {
                            glo.tutoQ4A [1] = false;
                            glo.tutoQ4A [2] = false;
                            glo.tutoQ4A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ4A [1];
                    glo.tutoQ4A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ4A [1], col1str, gstyle);
                    if (glo.tutoQ4A [1] != originalActionF) {
                        if (glo.tutoQ4A [1]) {
                            glo.tutoQ4A [0] = false;
                            glo.tutoQ4A [2] = false;
                            glo.tutoQ4A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ4A [2];
                    glo.tutoQ4A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ4A [2], col1str, gstyle);
                    if (glo.tutoQ4A [2] != originalActionF) {
                        if (glo.tutoQ4A [2]) {
                            glo.tutoQ4A [0] = false;
                            glo.tutoQ4A [1] = false;
                            glo.tutoQ4A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ4A [3];
                    glo.tutoQ4A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ4A [3], col1str, gstyle);
                    if (glo.tutoQ4A [3] != originalActionF) {
                        if (glo.tutoQ4A [3]) {
                            glo.tutoQ4A [0] = false;
                            glo.tutoQ4A [1] = false;
                            glo.tutoQ4A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ4F gates next on page epgKnowledgeSP+4 and is needed by the group
                    // submit and by the level 57 submit.
                    glo.tutoQ4F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ4A [i]) {
                            glo.tutoQ4F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 5 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 5 reads question 184 with options 736 to 739 at level 60, and question
                    // 234 with options 936 to 939 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 4 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ5 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ5A: turning option 1 on clears options 2 to 4, and
                    // any change plays snd2.
                    bool originalActionF = glo.tutoQ5A [0];
                    glo.tutoQ5A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ5A [0], col1str, gstyle);
                    if (glo.tutoQ5A [0] != originalActionF) {
                        if (glo.tutoQ5A [0]) {
                            glo.tutoQ5A [1] = false;
                            glo.tutoQ5A [2] = false;
                            glo.tutoQ5A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ5A [1];
                    glo.tutoQ5A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ5A [1], col1str, gstyle);
                    if (glo.tutoQ5A [1] != originalActionF) {
                        if (glo.tutoQ5A [1]) {
                            glo.tutoQ5A [0] = false;
                            glo.tutoQ5A [2] = false;
                            glo.tutoQ5A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ5A [2];
                    glo.tutoQ5A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ5A [2], col1str, gstyle);
                    if (glo.tutoQ5A [2] != originalActionF) {
                        if (glo.tutoQ5A [2]) {
                            glo.tutoQ5A [0] = false;
                            glo.tutoQ5A [1] = false;
                            glo.tutoQ5A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ5A [3];
                    glo.tutoQ5A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ5A [3], col1str, gstyle);
                    if (glo.tutoQ5A [3] != originalActionF) {
                        if (glo.tutoQ5A [3]) {
                            glo.tutoQ5A [0] = false;
                            glo.tutoQ5A [1] = false;
                            glo.tutoQ5A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ5F gates next on page epgKnowledgeSP+5 and is one of the twenty flags
                    // the group submit needs.
                    glo.tutoQ5F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ5A [i]) {
                            glo.tutoQ5F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 6 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 6 reads question 185 with options 740 to 743 at level 60, and question
                    // 235 with options 940 to 943 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 5 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ6 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ6A, with the score test for the question style taken
                    // from tutoMCQscoreQ6.
                    bool originalActionF = glo.tutoQ6A [0];
                    glo.tutoQ6A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ6A [0], col1str, gstyle);
                    if (glo.tutoQ6A [0] != originalActionF) {
                        if (glo.tutoQ6A [0]) {
                            glo.tutoQ6A [1] = false;
                            glo.tutoQ6A [2] = false;
                            glo.tutoQ6A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ6A [1];
                    glo.tutoQ6A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ6A [1], col1str, gstyle);
                    if (glo.tutoQ6A [1] != originalActionF) {
                        if (glo.tutoQ6A [1]) {
                            glo.tutoQ6A [0] = false;
                            glo.tutoQ6A [2] = false;
                            glo.tutoQ6A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ6A [2];
                    glo.tutoQ6A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ6A [2], col1str, gstyle);
                    if (glo.tutoQ6A [2] != originalActionF) {
                        if (glo.tutoQ6A [2]) {
                            glo.tutoQ6A [0] = false;
                            glo.tutoQ6A [1] = false;
                            glo.tutoQ6A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ6A [3];
                    glo.tutoQ6A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ6A [3], col1str, gstyle);
                    if (glo.tutoQ6A [3] != originalActionF) {
                        if (glo.tutoQ6A [3]) {
                            glo.tutoQ6A [0] = false;
                            glo.tutoQ6A [1] = false;
                            glo.tutoQ6A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ6F gates next on page epgKnowledgeSP+6 and is one of the twenty flags
                    // the group submit needs.
                    glo.tutoQ6F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ6A [i]) {
                            glo.tutoQ6F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 7 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 7 reads question 186 with options 744 to 747 at level 60, and question
                    // 236 with options 944 to 947 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 6 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ7 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ7A, the same pattern as the earlier pages.
                    bool originalActionF = glo.tutoQ7A [0];
                    glo.tutoQ7A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ7A [0], col1str, gstyle);
                    if (glo.tutoQ7A [0] != originalActionF) {
                        if (glo.tutoQ7A [0]) {
                            glo.tutoQ7A [1] = false;
                            glo.tutoQ7A [2] = false;
                            glo.tutoQ7A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ7A [1];
                    glo.tutoQ7A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ7A [1], col1str, gstyle);
                    if (glo.tutoQ7A [1] != originalActionF) {
                        if (glo.tutoQ7A [1]) {
                            glo.tutoQ7A [0] = false;
                            glo.tutoQ7A [2] = false;
                            glo.tutoQ7A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ7A [2];
                    glo.tutoQ7A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ7A [2], col1str, gstyle);
                    if (glo.tutoQ7A [2] != originalActionF) {
                        if (glo.tutoQ7A [2]) {
                            glo.tutoQ7A [0] = false;
                            glo.tutoQ7A [1] = false;
                            glo.tutoQ7A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ7A [3];
                    glo.tutoQ7A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ7A [3], col1str, gstyle);
                    if (glo.tutoQ7A [3] != originalActionF) {
                        if (glo.tutoQ7A [3]) {
                            glo.tutoQ7A [0] = false;
                            glo.tutoQ7A [1] = false;
                            glo.tutoQ7A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ7F gates next on page epgKnowledgeSP+7 and is required by the group
                    // submit.
                    glo.tutoQ7F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ7A [i]) {
                            glo.tutoQ7F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 8 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 8 reads question 187 with options 748 to 751 at level 60, and question
                    // 237 with options 948 to 951 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 7 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ8 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ8A. Turning the chosen option off leaves tutoQ8F
                    // false below.
                    bool originalActionF = glo.tutoQ8A [0];
                    glo.tutoQ8A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ8A [0], col1str, gstyle);
                    if (glo.tutoQ8A [0] != originalActionF) {
                        if (glo.tutoQ8A [0]) {
                            glo.tutoQ8A [1] = false;
                            glo.tutoQ8A [2] = false;
                            glo.tutoQ8A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ8A [1];
                    glo.tutoQ8A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ8A [1], col1str, gstyle);
                    if (glo.tutoQ8A [1] != originalActionF) {
                        if (glo.tutoQ8A [1]) {
                            glo.tutoQ8A [0] = false;
                            glo.tutoQ8A [2] = false;
                            glo.tutoQ8A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ8A [2];
                    glo.tutoQ8A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ8A [2], col1str, gstyle);
                    if (glo.tutoQ8A [2] != originalActionF) {
                        if (glo.tutoQ8A [2]) {
                            glo.tutoQ8A [0] = false;
                            glo.tutoQ8A [1] = false;
                            glo.tutoQ8A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ8A [3];
                    glo.tutoQ8A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ8A [3], col1str, gstyle);
                    if (glo.tutoQ8A [3] != originalActionF) {
                        if (glo.tutoQ8A [3]) {
                            glo.tutoQ8A [0] = false;
                            glo.tutoQ8A [1] = false;
                            glo.tutoQ8A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ8F gates next on page epgKnowledgeSP+8 and is required by the group
                    // submit.
                    glo.tutoQ8F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ8A [i]) {
                            glo.tutoQ8F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 9 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 9 reads question 188 with options 752 to 755 at level 60, and question
                    // 238 with options 952 to 955 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 8 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ9 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ9A.
                    bool originalActionF = glo.tutoQ9A [0];
                    glo.tutoQ9A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ9A [0], col1str, gstyle);
                    if (glo.tutoQ9A [0] != originalActionF) {
                        if (glo.tutoQ9A [0]) {
                            glo.tutoQ9A [1] = false;
                            glo.tutoQ9A [2] = false;
                            glo.tutoQ9A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ9A [1];
                    glo.tutoQ9A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ9A [1], col1str, gstyle);
                    if (glo.tutoQ9A [1] != originalActionF) {
                        if (glo.tutoQ9A [1]) {
                            glo.tutoQ9A [0] = false;
                            glo.tutoQ9A [2] = false;
                            glo.tutoQ9A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ9A [2];
                    glo.tutoQ9A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ9A [2], col1str, gstyle);
                    if (glo.tutoQ9A [2] != originalActionF) {
                        if (glo.tutoQ9A [2]) {
                            glo.tutoQ9A [0] = false;
                            glo.tutoQ9A [1] = false;
                            glo.tutoQ9A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ9A [3];
                    glo.tutoQ9A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ9A [3], col1str, gstyle);
                    if (glo.tutoQ9A [3] != originalActionF) {
                        if (glo.tutoQ9A [3]) {
                            glo.tutoQ9A [0] = false;
                            glo.tutoQ9A [1] = false;
                            glo.tutoQ9A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ9F gates next on page epgKnowledgeSP+9 and is required by the group
                    // submit.
                    glo.tutoQ9F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ9A [i]) {
                            glo.tutoQ9F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 10 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 10 reads question 189 with options 756 to 759 at level 60, and question
                    // 239 with options 956 to 959 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 9 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ10 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ10A.
                    bool originalActionF = glo.tutoQ10A [0];
                    glo.tutoQ10A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ10A [0], col1str, gstyle);
                    if (glo.tutoQ10A [0] != originalActionF) {
                        if (glo.tutoQ10A [0]) {
                            glo.tutoQ10A [1] = false;
                            glo.tutoQ10A [2] = false;
                            glo.tutoQ10A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ10A [1];
                    glo.tutoQ10A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ10A [1], col1str, gstyle);
                    if (glo.tutoQ10A [1] != originalActionF) {
                        if (glo.tutoQ10A [1]) {
                            glo.tutoQ10A [0] = false;
                            glo.tutoQ10A [2] = false;
                            glo.tutoQ10A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ10A [2];
                    glo.tutoQ10A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ10A [2], col1str, gstyle);
                    if (glo.tutoQ10A [2] != originalActionF) {
                        if (glo.tutoQ10A [2]) {
                            glo.tutoQ10A [0] = false;
                            glo.tutoQ10A [1] = false;
                            glo.tutoQ10A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ10A [3];
                    glo.tutoQ10A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ10A [3], col1str, gstyle);
                    if (glo.tutoQ10A [3] != originalActionF) {
                        if (glo.tutoQ10A [3]) {
                            glo.tutoQ10A [0] = false;
                            glo.tutoQ10A [1] = false;
                            glo.tutoQ10A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ10F gates next on page epgKnowledgeSP+10 and is required by the group
                    // submit.
                    glo.tutoQ10F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ10A [i]) {
                            glo.tutoQ10F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 11 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 11 reads question 190 with options 760 to 763 at level 60, and question
                    // 240 with options 960 to 963 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 10 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ11 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ11A.
                    bool originalActionF = glo.tutoQ11A [0];
                    glo.tutoQ11A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ11A [0], col1str, gstyle);
                    if (glo.tutoQ11A [0] != originalActionF) {
                        if (glo.tutoQ11A [0]) {
                            glo.tutoQ11A [1] = false;
                            glo.tutoQ11A [2] = false;
                            glo.tutoQ11A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ11A [1];
                    glo.tutoQ11A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ11A [1], col1str, gstyle);
                    if (glo.tutoQ11A [1] != originalActionF) {
                        if (glo.tutoQ11A [1]) {
                            glo.tutoQ11A [0] = false;
                            glo.tutoQ11A [2] = false;
                            glo.tutoQ11A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ11A [2];
                    glo.tutoQ11A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ11A [2], col1str, gstyle);
                    if (glo.tutoQ11A [2] != originalActionF) {
                        if (glo.tutoQ11A [2]) {
                            glo.tutoQ11A [0] = false;
                            glo.tutoQ11A [1] = false;
                            glo.tutoQ11A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ11A [3];
                    glo.tutoQ11A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ11A [3], col1str, gstyle);
                    if (glo.tutoQ11A [3] != originalActionF) {
                        if (glo.tutoQ11A [3]) {
                            glo.tutoQ11A [0] = false;
                            glo.tutoQ11A [1] = false;
                            glo.tutoQ11A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ11F gates next on page epgKnowledgeSP+11 and is required by the group
                    // submit.
                    glo.tutoQ11F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ11A [i]) {
                            glo.tutoQ11F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 12 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 12 reads question 191 with options 764 to 767 at level 60, and question
                    // 241 with options 964 to 967 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 11 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ12 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ12A.
                    bool originalActionF = glo.tutoQ12A [0];
                    glo.tutoQ12A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ12A [0], col1str, gstyle);
                    if (glo.tutoQ12A [0] != originalActionF) {
                        if (glo.tutoQ12A [0]) {
                            glo.tutoQ12A [1] = false;
                            glo.tutoQ12A [2] = false;
                            glo.tutoQ12A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ12A [1];
                    glo.tutoQ12A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ12A [1], col1str, gstyle);
                    if (glo.tutoQ12A [1] != originalActionF) {
                        if (glo.tutoQ12A [1]) {
                            glo.tutoQ12A [0] = false;
                            glo.tutoQ12A [2] = false;
                            glo.tutoQ12A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ12A [2];
                    glo.tutoQ12A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ12A [2], col1str, gstyle);
                    if (glo.tutoQ12A [2] != originalActionF) {
                        if (glo.tutoQ12A [2]) {
                            glo.tutoQ12A [0] = false;
                            glo.tutoQ12A [1] = false;
                            glo.tutoQ12A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ12A [3];
                    glo.tutoQ12A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ12A [3], col1str, gstyle);
                    if (glo.tutoQ12A [3] != originalActionF) {
                        if (glo.tutoQ12A [3]) {
                            glo.tutoQ12A [0] = false;
                            glo.tutoQ12A [1] = false;
                            glo.tutoQ12A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ12F gates next on page epgKnowledgeSP+12 and is required by the group
                    // submit.
                    glo.tutoQ12F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ12A [i]) {
                            glo.tutoQ12F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 13 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 13 reads question 192 with options 768 to 771 at level 60, and question
                    // 242 with options 968 to 971 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 12 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ13 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ13A.
                    bool originalActionF = glo.tutoQ13A [0];
                    glo.tutoQ13A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ13A [0], col1str, gstyle);
                    if (glo.tutoQ13A [0] != originalActionF) {
                        if (glo.tutoQ13A [0]) {
                            glo.tutoQ13A [1] = false;
                            glo.tutoQ13A [2] = false;
                            glo.tutoQ13A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ13A [1];
                    glo.tutoQ13A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ13A [1], col1str, gstyle);
                    if (glo.tutoQ13A [1] != originalActionF) {
                        if (glo.tutoQ13A [1]) {
                            glo.tutoQ13A [0] = false;
                            glo.tutoQ13A [2] = false;
                            glo.tutoQ13A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ13A [2];
                    glo.tutoQ13A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ13A [2], col1str, gstyle);
                    if (glo.tutoQ13A [2] != originalActionF) {
                        if (glo.tutoQ13A [2]) {
                            glo.tutoQ13A [0] = false;
                            glo.tutoQ13A [1] = false;
                            glo.tutoQ13A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ13A [3];
                    glo.tutoQ13A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ13A [3], col1str, gstyle);
                    if (glo.tutoQ13A [3] != originalActionF) {
                        if (glo.tutoQ13A [3]) {
                            glo.tutoQ13A [0] = false;
                            glo.tutoQ13A [1] = false;
                            glo.tutoQ13A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ13F gates next on page epgKnowledgeSP+13 and is required by the group
                    // submit.
                    glo.tutoQ13F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ13A [i]) {
                            glo.tutoQ13F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 14 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 14 reads question 193 with options 772 to 775 at level 60, and question
                    // 243 with options 972 to 975 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 13 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ14 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ14A.
                    bool originalActionF = glo.tutoQ14A [0];
                    glo.tutoQ14A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ14A [0], col1str, gstyle);
                    if (glo.tutoQ14A [0] != originalActionF) {
                        if (glo.tutoQ14A [0]) {
                            glo.tutoQ14A [1] = false;
                            glo.tutoQ14A [2] = false;
                            glo.tutoQ14A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ14A [1];
                    glo.tutoQ14A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ14A [1], col1str, gstyle);
                    if (glo.tutoQ14A [1] != originalActionF) {
                        if (glo.tutoQ14A [1]) {
                            glo.tutoQ14A [0] = false;
                            glo.tutoQ14A [2] = false;
                            glo.tutoQ14A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ14A [2];
                    glo.tutoQ14A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ14A [2], col1str, gstyle);
                    if (glo.tutoQ14A [2] != originalActionF) {
                        if (glo.tutoQ14A [2]) {
                            glo.tutoQ14A [0] = false;
                            glo.tutoQ14A [1] = false;
                            glo.tutoQ14A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ14A [3];
                    glo.tutoQ14A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ14A [3], col1str, gstyle);
                    if (glo.tutoQ14A [3] != originalActionF) {
                        if (glo.tutoQ14A [3]) {
                            glo.tutoQ14A [0] = false;
                            glo.tutoQ14A [1] = false;
                            glo.tutoQ14A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ14F gates next on page epgKnowledgeSP+14 and is required by the group
                    // submit.
                    glo.tutoQ14F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ14A [i]) {
                            glo.tutoQ14F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 15 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 15 reads question 194 with options 776 to 779 at level 60, and question
                    // 244 with options 976 to 979 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 14 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ15 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ15A.
                    bool originalActionF = glo.tutoQ15A [0];
                    glo.tutoQ15A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ15A [0], col1str, gstyle);
                    if (glo.tutoQ15A [0] != originalActionF) {
                        if (glo.tutoQ15A [0]) {
                            glo.tutoQ15A [1] = false;
                            glo.tutoQ15A [2] = false;
                            glo.tutoQ15A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ15A [1];
                    glo.tutoQ15A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ15A [1], col1str, gstyle);
                    if (glo.tutoQ15A [1] != originalActionF) {
                        if (glo.tutoQ15A [1]) {
                            glo.tutoQ15A [0] = false;
                            glo.tutoQ15A [2] = false;
                            glo.tutoQ15A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ15A [2];
                    glo.tutoQ15A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ15A [2], col1str, gstyle);
                    if (glo.tutoQ15A [2] != originalActionF) {
                        if (glo.tutoQ15A [2]) {
                            glo.tutoQ15A [0] = false;
                            glo.tutoQ15A [1] = false;
                            glo.tutoQ15A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ15A [3];
                    glo.tutoQ15A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ15A [3], col1str, gstyle);
                    if (glo.tutoQ15A [3] != originalActionF) {
                        if (glo.tutoQ15A [3]) {
                            glo.tutoQ15A [0] = false;
                            glo.tutoQ15A [1] = false;
                            glo.tutoQ15A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ15F gates next on page epgKnowledgeSP+15 and is required by the group
                    // submit.
                    glo.tutoQ15F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ15A [i]) {
                            glo.tutoQ15F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 16 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 16 reads question 195 with options 780 to 783 at level 60, and question
                    // 245 with options 980 to 983 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 15 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ16 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ16A.
                    bool originalActionF = glo.tutoQ16A [0];
                    glo.tutoQ16A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ16A [0], col1str, gstyle);
                    if (glo.tutoQ16A [0] != originalActionF) {
                        if (glo.tutoQ16A [0]) {
                            glo.tutoQ16A [1] = false;
                            glo.tutoQ16A [2] = false;
                            glo.tutoQ16A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ16A [1];
                    glo.tutoQ16A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ16A [1], col1str, gstyle);
                    if (glo.tutoQ16A [1] != originalActionF) {
                        if (glo.tutoQ16A [1]) {
                            glo.tutoQ16A [0] = false;
                            glo.tutoQ16A [2] = false;
                            glo.tutoQ16A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ16A [2];
                    glo.tutoQ16A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ16A [2], col1str, gstyle);
                    if (glo.tutoQ16A [2] != originalActionF) {
                        if (glo.tutoQ16A [2]) {
                            glo.tutoQ16A [0] = false;
                            glo.tutoQ16A [1] = false;
                            glo.tutoQ16A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ16A [3];
                    glo.tutoQ16A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ16A [3], col1str, gstyle);
                    if (glo.tutoQ16A [3] != originalActionF) {
                        if (glo.tutoQ16A [3]) {
                            glo.tutoQ16A [0] = false;
                            glo.tutoQ16A [1] = false;
                            glo.tutoQ16A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ16F gates next on page epgKnowledgeSP+16 and is required by the group
                    // submit.
                    glo.tutoQ16F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ16A [i]) {
                            glo.tutoQ16F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 17 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 17 reads question 196 with options 784 to 787 at level 60, and question
                    // 246 with options 984 to 987 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 16 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ17 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ17A.
                    bool originalActionF = glo.tutoQ17A [0];
                    glo.tutoQ17A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ17A [0], col1str, gstyle);
                    if (glo.tutoQ17A [0] != originalActionF) {
                        if (glo.tutoQ17A [0]) {
                            glo.tutoQ17A [1] = false;
                            glo.tutoQ17A [2] = false;
                            glo.tutoQ17A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ17A [1];
                    glo.tutoQ17A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ17A [1], col1str, gstyle);
                    if (glo.tutoQ17A [1] != originalActionF) {
                        if (glo.tutoQ17A [1]) {
                            glo.tutoQ17A [0] = false;
                            glo.tutoQ17A [2] = false;
                            glo.tutoQ17A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ17A [2];
                    glo.tutoQ17A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ17A [2], col1str, gstyle);
                    if (glo.tutoQ17A [2] != originalActionF) {
                        if (glo.tutoQ17A [2]) {
                            glo.tutoQ17A [0] = false;
                            glo.tutoQ17A [1] = false;
                            glo.tutoQ17A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ17A [3];
                    glo.tutoQ17A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ17A [3], col1str, gstyle);
                    if (glo.tutoQ17A [3] != originalActionF) {
                        if (glo.tutoQ17A [3]) {
                            glo.tutoQ17A [0] = false;
                            glo.tutoQ17A [1] = false;
                            glo.tutoQ17A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ17F gates next on page epgKnowledgeSP+17 and is required by the group
                    // submit.
                    glo.tutoQ17F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ17A [i]) {
                            glo.tutoQ17F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 18 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 18 reads question 197 with options 788 to 791 at level 60. At level 71
                    // the page offset and the level shift are both 17, giving 213 + 17 + 17 = 247,
                    // with options 988 to 991.
                    int iQ = 3 * glo.tutoLevelId + 17 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ18 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ18A.
                    bool originalActionF = glo.tutoQ18A [0];
                    glo.tutoQ18A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ18A [0], col1str, gstyle);
                    if (glo.tutoQ18A [0] != originalActionF) {
                        if (glo.tutoQ18A [0]) {
                            glo.tutoQ18A [1] = false;
                            glo.tutoQ18A [2] = false;
                            glo.tutoQ18A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ18A [1];
                    glo.tutoQ18A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ18A [1], col1str, gstyle);
                    if (glo.tutoQ18A [1] != originalActionF) {
                        if (glo.tutoQ18A [1]) {
                            glo.tutoQ18A [0] = false;
                            glo.tutoQ18A [2] = false;
                            glo.tutoQ18A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ18A [2];
                    glo.tutoQ18A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ18A [2], col1str, gstyle);
                    if (glo.tutoQ18A [2] != originalActionF) {
                        if (glo.tutoQ18A [2]) {
                            glo.tutoQ18A [0] = false;
                            glo.tutoQ18A [1] = false;
                            glo.tutoQ18A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ18A [3];
                    glo.tutoQ18A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ18A [3], col1str, gstyle);
                    if (glo.tutoQ18A [3] != originalActionF) {
                        if (glo.tutoQ18A [3]) {
                            glo.tutoQ18A [0] = false;
                            glo.tutoQ18A [1] = false;
                            glo.tutoQ18A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ18F gates next on page epgKnowledgeSP+18 and is required by the group
                    // submit.
                    glo.tutoQ18F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ18A [i]) {
                            glo.tutoQ18F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 19 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 19 reads question 198 with options 792 to 795 at level 60, and question
                    // 248 with options 992 to 995 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 18 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ19 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ19A.
                    bool originalActionF = glo.tutoQ19A [0];
                    glo.tutoQ19A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ19A [0], col1str, gstyle);
                    if (glo.tutoQ19A [0] != originalActionF) {
                        if (glo.tutoQ19A [0]) {
                            glo.tutoQ19A [1] = false;
                            glo.tutoQ19A [2] = false;
                            glo.tutoQ19A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ19A [1];
                    glo.tutoQ19A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ19A [1], col1str, gstyle);
                    if (glo.tutoQ19A [1] != originalActionF) {
                        if (glo.tutoQ19A [1]) {
                            glo.tutoQ19A [0] = false;
                            glo.tutoQ19A [2] = false;
                            glo.tutoQ19A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ19A [2];
                    glo.tutoQ19A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ19A [2], col1str, gstyle);
                    if (glo.tutoQ19A [2] != originalActionF) {
                        if (glo.tutoQ19A [2]) {
                            glo.tutoQ19A [0] = false;
                            glo.tutoQ19A [1] = false;
                            glo.tutoQ19A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ19A [3];
                    glo.tutoQ19A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ19A [3], col1str, gstyle);
                    if (glo.tutoQ19A [3] != originalActionF) {
                        if (glo.tutoQ19A [3]) {
                            glo.tutoQ19A [0] = false;
                            glo.tutoQ19A [1] = false;
                            glo.tutoQ19A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ19F gates next on page epgKnowledgeSP+19 and is required by the group
                    // submit.
                    glo.tutoQ19F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ19A [i]) {
                            glo.tutoQ19F = true;
                        }
                    }
                }
                else if (glo.tutoMCQp == 20 && (glo.tutoLevelId == 60 || glo.tutoLevelId == 71)) {
                    // Page 20 is the last quiz page this window can draw. It reads question 199
                    // with options 796 to 799 at level 60, and question 249 with options 996 to
                    // 999 at level 71.
                    int iQ = 3 * glo.tutoLevelId + 19 + (glo.tutoLevelId > 60 ? 17 : 0);
                    string col1str = glo.tutoQ [iQ];
                    if (!glo.tutoMCQsubmitF) {
                        gstyle = "mdt1Text";
                    }
                    else {
                        if (glo.tutoMCQscoreQ20 > 0) {
                            gstyle = "mdt0Text";
                        }
                        else {
                            gstyle = "mdt4Text";
                        }
                    }
                    GUI.Box (glo.tutoMCQRect0, col1str, gstyle); 
                    
                    int iA = 4 * iQ;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    // Radio behaviour on tutoQ20A.
                    bool originalActionF = glo.tutoQ20A [0];
                    glo.tutoQ20A [0] = GUI.Toggle (glo.tutoMCQRect1, glo.tutoQ20A [0], col1str, gstyle);
                    if (glo.tutoQ20A [0] != originalActionF) {
                        if (glo.tutoQ20A [0]) {
                            glo.tutoQ20A [1] = false;
                            glo.tutoQ20A [2] = false;
                            glo.tutoQ20A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ20A [1];
                    glo.tutoQ20A [1] = GUI.Toggle (glo.tutoMCQRect2, glo.tutoQ20A [1], col1str, gstyle);
                    if (glo.tutoQ20A [1] != originalActionF) {
                        if (glo.tutoQ20A [1]) {
                            glo.tutoQ20A [0] = false;
                            glo.tutoQ20A [2] = false;
                            glo.tutoQ20A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ20A [2];
                    glo.tutoQ20A [2] = GUI.Toggle (glo.tutoMCQRect3, glo.tutoQ20A [2], col1str, gstyle);
                    if (glo.tutoQ20A [2] != originalActionF) {
                        if (glo.tutoQ20A [2]) {
                            glo.tutoQ20A [0] = false;
                            glo.tutoQ20A [1] = false;
                            glo.tutoQ20A [3] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }
                    
                    iA ++;
                    col1str = glo.tutoA [iA];
                    gstyle = "mdt7Button";
                    originalActionF = glo.tutoQ20A [3];
                    glo.tutoQ20A [3] = GUI.Toggle (glo.tutoMCQRect4, glo.tutoQ20A [3], col1str, gstyle);
                    if (glo.tutoQ20A [3] != originalActionF) {
                        if (glo.tutoQ20A [3]) {
                            glo.tutoQ20A [0] = false;
                            glo.tutoQ20A [1] = false;
                            glo.tutoQ20A [2] = false;
                        }
                        if (glo.sounds) {
                            mark.snd2.GetComponent<AudioSource>().Play ();
                        }
                    }

                    // tutoQ20F gates next on page epgKnowledgeSP+20, the highest page the
                    // next-page rule pairs with a question, and completes the group submit's
                    // twenty flags.
                    glo.tutoQ20F = false;
                    for (int i = 0; i < 4; i++) {
                        if (glo.tutoQ20A [i]) {
                            glo.tutoQ20F = true;
                        }
                    }
                }
            }

            // Geometry shared by the back, next, submit and level buttons, each computed just
            // before its button is drawn.
            float bw;
            float bh;
            float y;
            // page back
            if (nPages > 1) {
                // The back button is drawn only when there are two or more pages. In the group it
                // is a wide text button that is disabled on the first page or while blockGUIF is
                // set. Elsewhere it is a bs-square arrow left of centre, disabled only on the
                // first page.
                if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                    if (glo.tutoPageId == 0 || glo.blockGUIF) {
                        glo.enablePrevPagef = false;
                        gstyle = "mdt10iButton";
                    }
                    else {
                        glo.enablePrevPagef = true;
                        gstyle = "mdt10Button";
                    }
                    gcont = new GUIContent (glo.guiName [552], glo.toolTipName [116]);
                    bw = 4 * glo.bs;
                    bh = 2 * glo.bs;
                    x = 2 * glo.sp;
                    // Buttons sit at the bottom of the text and action area, whose lower edge is
                    // titleSize + 4*sp + resTextYt + resTextYa. Example: titleSize 30, sp 4,
                    // resTextYt 200, resTextYa 100 and bh 40 give y = 346 - 40 - 8 = 298.
                    y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                }
                else {
                    if (glo.tutoPageId > 0) {
                        glo.enablePrevPagef = true;
                    }
                    else {
                        glo.enablePrevPagef = false;
                    }
                    gstyle = "rsqButton";
                    gcont = new GUIContent (prevIcon, glo.toolTipName [116]);
                    bw = 1 * glo.bs;
                    bh = 1 * glo.bs;
                    // Outside the group the arrows flank the centre. With width 400 and bs 20 the
                    // back arrow sits at 160 and the next arrow at 220, leaving room for the
                    // counter between them.
                    x = glo.tutoTextRect.width / 2 - bw - 1 * glo.bs;
                    y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                }
                // The button is always drawn, but a click acts only when enablePrevPagef is set
                // and blockGUIF is clear. Leaving the knowledge-check start page backwards clears
                // KCnoticeF, checkEPGActF and enableKCf, so the scan of earlier pages runs again
                // when the user returns.
                if (GUI.Button (new Rect (x, y, bw, bh), gcont, gstyle)) {
                    if (!glo.blockGUIF && glo.enablePrevPagef) {
                        if (glo.sounds) {
                            mark.snd3.GetComponent<AudioSource>().Play ();
                        }
                        if (glo.tutoPageId == glo.epgKnowledgeSP) {
                            glo.KCnoticeF = false;
                            glo.checkEPGActF = false;
                            glo.enableKCf = false;
                        }
                        tutoPA.actionPrevPage (); 
                    }
                }

                // page next
                if (glo.productTag == 17 || glo.tutoLevelId == 60) {
                    // For productTag 17 or level 60, next is gated page by page. The last page or
                    // blockGUIF disables it. Before epgKnowledgeSP all three action flags of the
                    // page must be set. On epgKnowledgeSP every earlier page's flags must be set,
                    // and after it the page's question must be answered.
                    if (glo.tutoPageId >= nPages - 1 || glo.blockGUIF) {
                        gstyle = "mdt10iButton";
                        glo.enableNextPagef = false;
                    }
                    else if (glo.tutoPageId < glo.epgKnowledgeSP) {
                        // Example: on page 4, slots 12, 13 and 14 of tutoTextActF must all be true
                        // before next lights up.
                        if (glo.tutoTextActF [3*glo.tutoPageId] && glo.tutoTextActF [3*glo.tutoPageId+1] && glo.tutoTextActF [3*glo.tutoPageId+2]) {
                            gstyle = "mdt10Button";
                            glo.enableNextPagef = true;
                        }
                        else {
                            gstyle = "mdt10iButton";
                            glo.enableNextPagef = false;
                        }
                    }
                    else if (glo.tutoPageId == glo.epgKnowledgeSP) {
                        // The scan over earlier pages runs once per visit, guarded by
                        // checkEPGActF, and its result decides both enableKCf and the KC notice.
                        // Example: with epgKnowledgeSP 10 it checks slots 0 to 29, and one false
                        // slot keeps next disabled and the notice up.
                        if (!glo.checkEPGActF) {
                            glo.enableKCf = true;
                            for (int i = 0; i < glo.epgKnowledgeSP; i++) {
                                if (!glo.tutoTextActF [3*i] || !glo.tutoTextActF [3 * i + 1] || !glo.tutoTextActF [3 * i + 2]) {
                                    glo.enableKCf = false;
                                }
                            }
                            glo.checkEPGActF = true;
                        }
                        if (glo.enableKCf) {
                            glo.KCnoticeF = false;
                            glo.enableNextPagef = true;
                            gstyle = "mdt10Button";
                        }
                        else {
                            glo.KCnoticeF = true;
                            glo.enableNextPagef = false;
                            gstyle = "mdt10iButton";
                        }
                    }
                    else if (glo.tutoPageId > glo.epgKnowledgeSP) {
                        // Page epgKnowledgeSP+k is paired with question k, so this rule needs that
                        // question's flag from the quiz pages above. Any page beyond
                        // epgKnowledgeSP+20 matches no pair and stays disabled.
                        if ((glo.tutoPageId == glo.epgKnowledgeSP+1 && glo.tutoQ1F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+2 && glo.tutoQ2F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+3 && glo.tutoQ3F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+4 && glo.tutoQ4F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+5 && glo.tutoQ5F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+6 && glo.tutoQ6F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+7 && glo.tutoQ7F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+8 && glo.tutoQ8F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+9 && glo.tutoQ9F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+10 && glo.tutoQ10F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+11 && glo.tutoQ11F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+12 && glo.tutoQ12F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+13 && glo.tutoQ13F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+14 && glo.tutoQ14F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+15 && glo.tutoQ15F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+16 && glo.tutoQ16F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+17 && glo.tutoQ17F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+18 && glo.tutoQ18F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+19 && glo.tutoQ19F) ||
                            (glo.tutoPageId == glo.epgKnowledgeSP+20 && glo.tutoQ20F)
                        ) {
                            gstyle = "mdt10Button";
                            glo.enableNextPagef = true;
                        }
                        else {
                            gstyle = "mdt10iButton";
                            glo.enableNextPagef = false;
                        }
                    }
                    // The group's next button is a 4*bs by 2*bs text button at the right, 2*sp in
                    // from the edge.
                    gcont = new GUIContent (glo.guiName [271], glo.toolTipName [115]);
                    bw = 4 * glo.bs;
                    bh = 2 * glo.bs;
                    x = glo.tutoTextRect.width - bw - 2 * glo.sp;
                    y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                }
                else if (glo.productTag == 18 || glo.tutoLevelId == 71) {
                    // For productTag 18 or level 71 this branch sets enableNextPagef
                    // unconditionally. Only the draw test below hides the button on the last page.
                    glo.enableNextPagef = true;
                    gstyle = "mdt10Button";
                    gcont = new GUIContent (glo.guiName [271], glo.toolTipName [115]);
                    bw = 4 * glo.bs;
                    bh = 2 * glo.bs;
                    x = glo.tutoTextRect.width - bw - 2 * glo.sp;
                    y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                }
                else {
                    // Outside the group, next is a bs-square arrow one bs right of centre.
                    gstyle = "rsqButton";
                    gcont = new GUIContent (nextIcon, glo.toolTipName [115]);
                    bw = 1 * glo.bs;
                    bh = 1 * glo.bs;
                    x = glo.tutoTextRect.width / 2 + glo.bs;
                    y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                    if (glo.tutoPageId < nPages) {
                        glo.enableNextPagef = true;
                    }
                    else {
                        glo.enableNextPagef = false;
                    }
                }
                // Next is drawn only before the last page; with 12 pages it shows on page indexes
                // 0 to 10. On the productTag 17 or level 60 path, a click from epgKnowledgeSP
                // onward also needs enableKCf, which only the scan above sets.
                if (glo.tutoPageId < nPages-1) {
                    if (GUI.Button (new Rect (x, y, bw, bh), gcont, gstyle)) {
                        if (!glo.blockGUIF) {
                            if (glo.productTag == 17 || glo.tutoLevelId == 60) {
                                if (glo.tutoPageId < glo.epgKnowledgeSP) {
                                    if (glo.enableNextPagef) {
                                        if (glo.sounds) {
                                            mark.snd2.GetComponent<AudioSource>().Play ();
                                        }
                                        tutoPA.actionNextPage ();
                                    }
                                }
                                else if (glo.tutoPageId >= glo.epgKnowledgeSP) {
                                    if (glo.enableNextPagef) {
                                        if (glo.enableKCf) {
                                            if (glo.sounds) {
                                                mark.snd2.GetComponent<AudioSource>().Play ();
                                            }
                                            tutoPA.actionNextPage ();
                                        }
                                    }
                                }
                            }
                            else if (glo.productTag == 18 || glo.tutoLevelId == 71) {
                                if (glo.enableNextPagef) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    tutoPA.actionNextPage ();
                                }
                            }
                            else {
                                if (glo.enableNextPagef) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    tutoPA.actionNextPage ();
                                }
                            }
                        }
                    }
                }
            }
            
            // page counter
            if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                // The counter shows the 1-based page over the page count, for example 4/12 on page
                // index 3. In the group it sits one bs higher than elsewhere to leave room for the
                // progress bar.
                gstyle = "wsLabel";

                string str = (glo.tutoPageId + 1).ToString () + "/" + nPages.ToString ();
                GUI.Label (new Rect (glo.tutoTextRect.width / 2 - 1 * glo.bs, glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - 2 * glo.bs - 2 * glo.sp, 2 * glo.bs, 1 * glo.bs), str, gstyle);
                
                gstyle = "epgb3Label";
                // The group's progress bar is a 25-underscore track in epgb3Label with a run of q
                // underscores drawn over it in mdt13Label, both in the same 10*bs rectangle.
                str = "_________________________";
                GUI.Label (new Rect (glo.tutoTextRect.width/2 - 5*glo.bs, glo.titleSize + 4*glo.sp + glo.resTextYt + glo.resTextYa - 1.5f*glo.bs - 2*glo.sp, 10*glo.bs, 1*glo.bs), str, gstyle);
                gstyle = "mdt13Label";
                // q grows linearly from 1 on the first page to 25 on the last. Example: 5 pages at
                // index 2 gives 1 + 24*2/4 = 13 underscores. The float literal keeps the division
                // fractional until RoundToInt.
                int q = Mathf.RoundToInt (1f + 24f * glo.tutoPageId / (nPages-1));
                str = "";
                for (int i = 1; i <= q; i++) {
                    str += "_";
                }
                GUI.Label (new Rect (glo.tutoTextRect.width/2 - 5*glo.bs, glo.titleSize + 4*glo.sp + glo.resTextYt + glo.resTextYa - 1.5f*glo.bs - 2*glo.sp, 10*glo.bs, 1*glo.bs), str, gstyle);
            }
            else {
                // Outside the group only the counter is drawn, centred between the arrows.
                gstyle = "wsLabel";
                string str = (glo.tutoPageId + 1).ToString () + "/" + nPages.ToString ();
                GUI.Label (new Rect (glo.tutoTextRect.width / 2 - 1 * glo.bs, glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - 1 * glo.bs - 2 * glo.sp, 2 * glo.bs, 1 * glo.bs), str, gstyle);
            }

            // The submit and next-level buttons share the bottom-right slot, 6*bs by 2*bs. The
            // previous-level button takes the same size at the bottom left.
            if (glo.tutoLevelF) {
                bw = 6 * glo.bs;
                bh = 2 * glo.bs;
                x = glo.tutoTextRect.width - bw - 2 * glo.sp;
                y = glo.titleSize + 4 * glo.sp + glo.resTextYt + glo.resTextYa - bh - 2 * glo.sp;
                
                // For the level 57 quiz outside trial mode, the fourth option rectangle becomes a
                // status line before submission. It shows guiName[392] until questions 1 to 4 are
                // all answered and guiName[393] after that, and submit is enabled only then.
                if (glo.tutoLevelId == 57 && glo.tutoMCQf && !glo.trialF) {
                    if (!glo.tutoMCQsubmitF) {
                        if (!glo.tutoQ1F || !glo.tutoQ2F || !glo.tutoQ3F || !glo.tutoQ4F) {
                            GUI.Label (glo.tutoMCQRect4, glo.guiName [392], "lorritraButton6");
                            gstyle = "blciButton";
                            glo.enableSubmitf = false;
                        }
                        else {
                            GUI.Label (glo.tutoMCQRect4, glo.guiName [393], "lorritraButton6");
                            gstyle = "blcrButton";
                            glo.enableSubmitf = true;
                        }
                        gcont = new GUIContent (glo.guiName [315], glo.toolTipName [117]);
                        if (GUI.Button (new Rect (x, y, bw, bh), gcont, gstyle)) {
                            if (glo.enableSubmitf) {
                                if (glo.sounds) {
                                    mark.snd8.GetComponent<AudioSource>().Play ();
                                }
                                // A valid submit plays snd8 and scores immediately. The button
                                // remains until the upload coroutine sets tutoMCQsubmitF.
                                calcSubmitTutoMCQscore ();
                            }
                        }
                    }
                }
                else {
                    // The group submit needs all twenty question flags. It has no trial-mode
                    // check, unlike the other two submit paths.
                    if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
                        if (glo.tutoMCQf && !glo.tutoMCQsubmitF) {
                            gcont = new GUIContent (glo.guiName [315], glo.toolTipName [117]);
                            if (!glo.tutoQ1F || !glo.tutoQ2F || !glo.tutoQ3F || !glo.tutoQ4F || !glo.tutoQ5F || !glo.tutoQ6F || !glo.tutoQ7F || !glo.tutoQ8F || !glo.tutoQ9F || !glo.tutoQ10F || !glo.tutoQ11F || !glo.tutoQ12F || !glo.tutoQ13F || !glo.tutoQ14F || !glo.tutoQ15F || !glo.tutoQ16F || !glo.tutoQ17F || !glo.tutoQ18F || !glo.tutoQ19F || !glo.tutoQ20F) {
                                gstyle = "mdt10iButton";
                                glo.enableSubmitf = false;
                            }
                            else {
                                gstyle = "mdt10Button";
                                glo.enableSubmitf = true;
                            }
                            if (GUI.Button (new Rect (x, y, bw, bh), gcont, gstyle)) {
                                if (glo.enableSubmitf) {
                                    if (glo.sounds) {
                                        mark.snd8.GetComponent<AudioSource>().Play ();
                                    }
                                    calcSubmitTutoMCQscore ();
                                }
                            }
                        }
                    }
                    else {
                        // Other products need the three question flags, and trial mode hides their
                        // submit entirely.
                        if (glo.tutoMCQf && !glo.trialF && !glo.tutoMCQsubmitF) {
                            gcont = new GUIContent (glo.guiName [315], glo.toolTipName [117]);
                            if (!glo.tutoQ1F || !glo.tutoQ2F || !glo.tutoQ3F) {
                                gstyle = "blciButton";
                                glo.enableSubmitf = false;
                            }
                            else {
                                gstyle = "blcrButton";
                                glo.enableSubmitf = true;
                            }
                            if (GUI.Button (new Rect (x, y, bw, bh), gcont, gstyle)) {
                                if (glo.enableSubmitf) {
                                    if (glo.sounds) {
                                        mark.snd8.GetComponent<AudioSource>().Play ();
                                    }
                                    calcSubmitTutoMCQscore ();
                                }
                            }
                        }
                    }
                    // Level buttons appear when there is no quiz or in trial mode, and never for
                    // product tags 11, 16, 17 or 18 or levels 60 and 71. For tags 3 and 15 both
                    // show guiName[63] and do nothing on click. An open ECG test also blocks the
                    // click.
                    if ((!glo.tutoMCQf || glo.trialF) && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {
                        if (!glo.tutoLevelFirstF) {
                            if (glo.productTag == 3 || glo.productTag == 15) {
                                gcont = new GUIContent (glo.guiName [63], glo.toolTipName [119]);
                            }
                            else {
                                gcont = new GUIContent (glo.guiName [65], glo.toolTipName [119]);
                            }
                            if (GUI.Button (new Rect (2 * glo.sp, y, bw, bh), gcont, "blcButton")) {
                                if (glo.productTag != 3 && glo.productTag != 15 && !glo.ecgTestShowF && !glo.tutoLevelFirstF) {
                                    if (glo.sounds) {
                                        mark.snd3.GetComponent<AudioSource>().Play ();
                                    }
                                    tutoPA.actionPrevLevel ();
                                }
                            }
                        }
                        // Next level is offered unless this is the last level. The click rechecks
                        // the same conditions before calling actionNextLevel with snd2.
                        if (!glo.tutoLevelLastF) {
                            if (glo.productTag == 3 || glo.productTag == 15) {
                                gcont = new GUIContent (glo.guiName [63], glo.toolTipName [118]);
                            }
                            else {
                                gcont = new GUIContent (glo.guiName [67], glo.toolTipName [118]);
                            }
                            if (GUI.Button (new Rect (x, y, bw, bh), gcont, "blcButton")) {
                                if (glo.productTag != 3 && glo.productTag != 15 && !glo.ecgTestShowF && !glo.tutoLevelLastF) {
                                    if (glo.sounds) {
                                        mark.snd2.GetComponent<AudioSource>().Play ();
                                    }
                                    tutoPA.actionNextLevel ();
                                }
                            }
                        }
                    }
                }
            }
        }

        // hover
        if (!glo.tutoTextMinF && glo.indexF) {
            // Inside a window, GUI.tooltip holds the tooltip of the control under the pointer.
            // Update reads this copy on the next frame. Controls tagged textbox or actbox a, b or
            // c start highlights, and any other tooltip lets them expire.
            hoverStr = GUI.tooltip;
        }

        // DragWindow with no rectangle makes the whole window a drag handle. Calling it after
        // every other control lets buttons and toggles take their clicks first.
        GUI.DragWindow ();

        // The clamps keep part of the window reachable. Up to two thirds may leave the left edge,
        // a third of the width stays on screen at the right, the top stays below the bsL bar plus
        // 3*sp, and a quarter of the height stays above the bottom. Example: width 300 and resX
        // 1280 keep x between -200 and 1180.
        if (glo.tutoTextRect.x < -2*glo.tutoTextRect.width/3) {
            glo.tutoTextRect.x = -2*glo.tutoTextRect.width/3;
        }
        if (glo.tutoTextRect.y < glo.bsL + 3*glo.sp) {
            glo.tutoTextRect.y = glo.bsL + 3*glo.sp;
        }
        if (glo.tutoTextRect.x > glo.resX - glo.tutoTextRect.width/3) {
            glo.tutoTextRect.x = glo.resX - glo.tutoTextRect.width/3;
        }
        if (glo.tutoTextRect.y > glo.resY - glo.tutoTextRect.height/4) {
            glo.tutoTextRect.y = glo.resY - glo.tutoTextRect.height/4;
        }
        // Screen-space copy with y flipped for bottom-left input coordinates: y' = resY - y -
        // height. Example: resY 720, y 100 and height 400 give y' = 220.
        glo.tutoTextRectG = new Rect (glo.tutoTextRect.x, glo.resY - glo.tutoTextRect.y - glo.tutoTextRect.height, glo.tutoTextRect.width, glo.tutoTextRect.height);
        // This copy covers only the text area: resTextYt tall, starting titleSize + 4*sp below the
        // window top, and 4*sp narrower than the window. Touches moving inside it scroll rather
        // than drag.
        glo.tutoTextTopRectG = new Rect (glo.tutoTextRect.x, glo.resY - glo.tutoTextRect.y - glo.resTextYt - glo.titleSize - 4 * glo.sp, glo.tutoTextRect.width - 4 * glo.sp, glo.resTextYt);
    }

    /// <summary>
    /// Marks the text area as the highlighted element: iTextId 1 and no action id. It restarts the
    /// text timer and clears the three action timers, so only one highlight is active at a time.
    /// </summary>
    void hoverTextBox () {
        glo.iTextId = 1;
        glo.iActId = 0;
        glo.indexTextST = Time.time;
        glo.indexTextOn = true;
        glo.indexActAST = 0f;
        glo.indexActAOn = false;
        glo.indexActBST = 0f;
        glo.indexActBOn = false;
        glo.indexActCST = 0f;
        glo.indexActCOn = false;
    }

    /// <summary>
    /// Marks action box A as highlighted with iActId 1, restarting its timer and clearing the text,
    /// B and C timers.
    /// </summary>
    void hoverActBoxA () {
        glo.iTextId = 0;
        glo.iActId = 1;
        glo.indexTextST = 0f;
        glo.indexTextOn = false;
        glo.indexActAST = Time.time;
        glo.indexActAOn = true;
        glo.indexActBST = 0f;
        glo.indexActBOn = false;
        glo.indexActCST = 0f;
        glo.indexActCOn = false;
    }

    /// <summary>
    /// Marks action box B as highlighted with iActId 2, clearing the other three timers.
    /// </summary>
    void hoverActBoxB () {
        glo.iTextId = 0;
        glo.iActId = 2;
        glo.indexTextST = 0f;
        glo.indexTextOn = false;
        glo.indexActAST = 0f;
        glo.indexActAOn = false;
        glo.indexActBST = Time.time;
        glo.indexActBOn = true;
        glo.indexActCST = 0f;
        glo.indexActCOn = false;
    }
    
    /// <summary>
    /// Marks action box C as highlighted with iActId 3, clearing the other three timers.
    /// </summary>
    void hoverActBoxC () {
        glo.iTextId = 0;
        glo.iActId = 3;
        glo.indexTextST = 0f;
        glo.indexTextOn = false;
        glo.indexActAST = 0f;
        glo.indexActAOn = false;
        glo.indexActBST = 0f;
        glo.indexActBOn = false;
        glo.indexActCST = Time.time;
        glo.indexActCOn = true;
    }
    
    /// <summary>
    /// Clears both ids and all four timers and flags. Update calls this when a highlight outlives
    /// indexDUR.
    /// </summary>
    void hoverOFF () {
        glo.iTextId = 0;
        glo.iActId = 0;
        glo.indexTextST = 0f;
        glo.indexTextOn = false;
        glo.indexActAST = 0f;
        glo.indexActAOn = false;
        glo.indexActBST = 0f;
        glo.indexActBOn = false;
        glo.indexActCST = 0f;
        glo.indexActCOn = false;
    }

    /// <summary>
    /// Scores the submitted quiz and records the outcome. A question adds points only when its
    /// chosen option's tutoAc entry is 1, and the toggles keep at most one option chosen, so each
    /// question adds at most once. Level 57 adds seven exercise checks to its three questions. The
    /// rounded total is compared with a per-level threshold, then the upload starts, the score
    /// notice is raised, the level time is logged, and a first completion updates progress.
    /// </summary>
    void calcSubmitTutoMCQscore () {
        int iQ, iA;
        float d;
        // Tolerances for the level 57 exercise. r is the tip distance limit and m the rate offset
        // above SARate, with nAF as the rate window. thresh and vthresh are the ±0.4 windows for
        // the pacing threshold and output, and ssense and vsense the ±2 windows for the two
        // sensing values.
        float r = 25f;
        float m = 10f;
        float nAF = 5f;
        float thresh = 0.4f;
        float vthresh = 0.4f;
        float vsense = 2f;
        float ssense = 2f;
        // Points per correct answer are dmax (100/3) for ordinary three-question levels, vmel (10)
        // for level 57 and vmelAF (5) for the twenty-question levels 60 and 71. Three correct ordinary answers add to about
        // 100 and round to 100; two add to 66.67 and round to 67.
        float dmax = 100f / 3f;
        float vmel = 10f;
        float vmelAF = 5f;

        // The total and each question score are reset before summing, so a repeated submit starts
        // again from zero.
        glo.tutoMCQscoreT = 0;
        iQ = 0;
        glo.tutoMCQscoreQ1 = 0;
        if (glo.tutoLevelId <= 60) {
            iQ = 3 * glo.tutoLevelId + iQ;
        }
        else {
            iQ = 3 * glo.tutoLevelId + iQ + 17;
        }
        // Question 1 example at level 22: options 264 to 267 are checked. If tutoAc[265] is 1 and
        // the second option was chosen, Q1 scores 100/3.
        for (int i = 0; i < 4; i++) {
            iA = 4 * iQ + i;
            if (glo.tutoAc [iA] == 1) {
                if (glo.tutoQ1A [i]) {
                    if (glo.tutoLevelId == 57) {
                        glo.tutoMCQscoreQ1 = vmel;
                    }
                    else if (glo.tutoLevelId == 60 || glo.tutoLevelId == 71) {
                        glo.tutoMCQscoreQ1 = vmelAF;
                    }
                    else {
                        glo.tutoMCQscoreQ1 = dmax;
                    }
                    glo.tutoMCQscoreT += glo.tutoMCQscoreQ1;
                }
            }
        }
        // Question 2 uses slot 3*level+1 and question 3 slot 3*level+2, the same slots the quiz
        // pages displayed.
        iQ = 1;
        glo.tutoMCQscoreQ2 = 0;
        if (glo.tutoLevelId <= 60) {
            iQ = 3 * glo.tutoLevelId + iQ;
        }
        else {
            iQ = 3 * glo.tutoLevelId + iQ + 17;
        }
        for (int i = 0; i < 4; i++) {
            iA = 4 * iQ + i;
            if (glo.tutoAc [iA] == 1) {
                if (glo.tutoQ2A [i]) {
                    if (glo.tutoLevelId == 57) {
                        glo.tutoMCQscoreQ2 = vmel;
                    }
                    else if (glo.tutoLevelId == 60 || glo.tutoLevelId == 71) {
                        glo.tutoMCQscoreQ2 = vmelAF;
                    }
                    else {
                        glo.tutoMCQscoreQ2 = dmax;
                    }
                    glo.tutoMCQscoreT += glo.tutoMCQscoreQ2;
                }
            }
        }
        iQ = 2;
        glo.tutoMCQscoreQ3 = 0;
        if (glo.tutoLevelId <= 60) {
            iQ = 3 * glo.tutoLevelId + iQ;
        }
        else {
            iQ = 3 * glo.tutoLevelId + iQ + 17;
        }
        for (int i = 0; i < 4; i++) {
            iA = 4 * iQ + i;
            if (glo.tutoAc [iA] == 1) {
                if (glo.tutoQ3A [i]) {
                    if (glo.tutoLevelId == 57) {
                        glo.tutoMCQscoreQ3 = vmel;
                    }
                    else if (glo.tutoLevelId == 60 || glo.tutoLevelId == 71) {
                        glo.tutoMCQscoreQ3 = vmelAF;
                    }
                    else {
                        glo.tutoMCQscoreQ3 = dmax;
                    }
                    glo.tutoMCQscoreT += glo.tutoMCQscoreQ3;
                }
            }
        }
        // Questions 4 to 20 are scored only for the productTag 17/18 and level 60/71 group. They
        // always count vmelAF and take the slots the display reads (+17 past level 60), so at
        // level 60 question 4 reads slot 183 and question 20 reads slot 199. Twenty correct
        // answers at 5 points give 100.
        if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
            iQ = 3;
            glo.tutoMCQscoreQ4 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ4A [i]) {
                        glo.tutoMCQscoreQ4 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ4;
                    }
                }
            }
            // Question 5 reads options 736 to 739 at level 60 and 936 to 939 at level 71.
            iQ = 4;
            glo.tutoMCQscoreQ5 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ5A [i]) {
                        glo.tutoMCQscoreQ5 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ5;
                    }
                }
            }
            iQ = 5;
            glo.tutoMCQscoreQ6 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ6A [i]) {
                        glo.tutoMCQscoreQ6 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ6;
                    }
                }
            }
            iQ = 6;
            glo.tutoMCQscoreQ7 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ7A [i]) {
                        glo.tutoMCQscoreQ7 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ7;
                    }
                }
            }
            iQ = 7;
            glo.tutoMCQscoreQ8 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ8A [i]) {
                        glo.tutoMCQscoreQ8 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ8;
                    }
                }
            }
            iQ = 8;
            glo.tutoMCQscoreQ9 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ9A [i]) {
                        glo.tutoMCQscoreQ9 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ9;
                    }
                }
            }
            // Question 10 reads options 756 to 759 at level 60 and 956 to 959 at level 71.
            iQ = 9;
            glo.tutoMCQscoreQ10 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ10A [i]) {
                        glo.tutoMCQscoreQ10 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ10;
                    }
                }
            }
            iQ = 10;
            glo.tutoMCQscoreQ11 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ11A [i]) {
                        glo.tutoMCQscoreQ11 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ11;
                    }
                }
            }
            iQ = 11;
            glo.tutoMCQscoreQ12 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ12A [i]) {
                        glo.tutoMCQscoreQ12 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ12;
                    }
                }
            }
            iQ = 12;
            glo.tutoMCQscoreQ13 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ13A [i]) {
                        glo.tutoMCQscoreQ13 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ13;
                    }
                }
            }
            iQ = 13;
            glo.tutoMCQscoreQ14 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ14A [i]) {
                        glo.tutoMCQscoreQ14 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ14;
                    }
                }
            }
            // Question 15 reads options 776 to 779 at level 60 and 976 to 979 at level 71.
            iQ = 14;
            glo.tutoMCQscoreQ15 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ15A [i]) {
                        glo.tutoMCQscoreQ15 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ15;
                    }
                }
            }
            iQ = 15;
            glo.tutoMCQscoreQ16 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ16A [i]) {
                        glo.tutoMCQscoreQ16 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ16;
                    }
                }
            }
            iQ = 16;
            glo.tutoMCQscoreQ17 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ17A [i]) {
                        glo.tutoMCQscoreQ17 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ17;
                    }
                }
            }
            iQ = 17;
            glo.tutoMCQscoreQ18 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ18A [i]) {
                        glo.tutoMCQscoreQ18 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ18;
                    }
                }
            }
            iQ = 18;
            glo.tutoMCQscoreQ19 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ19A [i]) {
                        glo.tutoMCQscoreQ19 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ19;
                    }
                }
            }
            iQ = 19;
            glo.tutoMCQscoreQ20 = 0;
            iQ = 3 * glo.tutoLevelId + iQ + (glo.tutoLevelId > 60 ? 17 : 0);
            for (int i = 0; i < 4; i++) {
                iA = 4 * iQ + i;
                if (glo.tutoAc [iA] == 1) {
                    if (glo.tutoQ20A [i]) {
                        glo.tutoMCQscoreQ20 = vmelAF;
                        glo.tutoMCQscoreT += glo.tutoMCQscoreQ20;
                    }
                }
            }
        }

        // The level 57 exercise is scored only when tutoTPWexerciseF is set. Each of its seven
        // checks adds 10 or nothing, so three questions plus seven checks reach 100.
        if (glo.tutoLevelId == 57 && glo.tutoTPWexerciseF) {
            // Tip check: the distance from marker paM[6] to the cPos point at paIdRVapex must be
            // under 25, and paFFtpw must be set.
            d = (mark.paM [6].transform.position - lfV.cPos [glo.paIdRVapex]).magnitude;
            glo.tutoTPWtipScore = 0;
            if (glo.paFFtpw && d < r) {
                glo.tutoTPWtipScore = vmel;
            }
            glo.tutoMCQscoreT += glo.tutoTPWtipScore;

            // Rate check: the expected rate is SARate + 10, accepted within ±5. Example: SARate 60
            // expects 70, so paRate[6] from 65 to 75 passes.
            glo.tutoTPWrateC = glo.SARate + m;
            glo.tutoTPWrateI = glo.paRate [6];
            glo.tutoTPWrateScore = 0;
            if (glo.tutoTPWrateI >= glo.tutoTPWrateC - nAF && glo.tutoTPWrateI <= glo.tutoTPWrateC + nAF) {
                glo.tutoTPWrateScore = vmel;
            }
            glo.tutoMCQscoreT += glo.tutoTPWrateScore;

            // Mode check: paMode must equal 5 exactly.
            glo.tutoTPWmodeC = 5;
            glo.tutoTPWmodeI = glo.paMode;
            if (glo.tutoTPWmodeI == glo.tutoTPWmodeC) {
                glo.tutoTPWmodeScore = vmel;
            }
            else {
                glo.tutoTPWmodeScore = 0;
            }
            glo.tutoMCQscoreT += glo.tutoTPWmodeScore;

            // Pacing threshold: the expected value is tutoTPWpthreshA converted with
            // convertNtoV(..., false), and tutoTPWpthreshI must be within ±0.4 of it. A zero or
            // negative tutoTPWpthreshA sets the expected value to 0 and gives no points.
            glo.tutoTPWpthreshScore = 0;
            if (glo.tutoTPWpthreshA > 0) {
                glo.tutoTPWpthreshC = ini.convertNtoV (glo.tutoTPWpthreshA, false);
                if (glo.tutoTPWpthreshI >= glo.tutoTPWpthreshC - thresh && glo.tutoTPWpthreshI <= glo.tutoTPWpthreshC + thresh) {
                    glo.tutoTPWpthreshScore = vmel;
                }
            }
            else {
                glo.tutoTPWpthreshC = 0;
            }
            glo.tutoMCQscoreT += glo.tutoTPWpthreshScore;

            glo.tutoTPWpoutScore = 0;
            // Output check: the expected value is twice the expected threshold, compared with
            // paVV[6] converted the same way. Example: threshold 1.0 expects 2.0, accepting 1.6 to
            // 2.4. With no threshold this check also scores 0, so it depends on the previous one.
            if (glo.tutoTPWpthreshC > 0) {
                glo.tutoTPWpoutC = 2.0f * glo.tutoTPWpthreshC;
                glo.tutoTPWpoutI = ini.convertNtoV (glo.paVV [6], false);
                if (glo.tutoTPWpoutI >= glo.tutoTPWpoutC - vthresh && glo.tutoTPWpoutI <= glo.tutoTPWpoutC + vthresh) {
                    glo.tutoTPWpoutScore = vmel;
                }
            }
            else {
                glo.tutoTPWpoutC = 0;
            }
            glo.tutoMCQscoreT += glo.tutoTPWpoutScore;

            glo.tutoTPWsthreshScore = 0;
            // Sensing threshold: tutoTPWsthreshA is converted with convertNtoV(..., true), and
            // tutoTPWsthreshI must be within ±2 of the result. A zero or negative tutoTPWsthreshA
            // gives no points.
            if (glo.tutoTPWsthreshA > 0) {
                glo.tutoTPWsthreshC = ini.convertNtoV (glo.tutoTPWsthreshA, true);
                if (glo.tutoTPWsthreshI >= glo.tutoTPWsthreshC - ssense && glo.tutoTPWsthreshI <= glo.tutoTPWsthreshC + ssense) {
                    glo.tutoTPWsthreshScore = vmel;
                }
            }
            else {
                glo.tutoTPWsthreshC = 0;
            }
            glo.tutoMCQscoreT += glo.tutoTPWsthreshScore;

            glo.tutoTPWpsenseScore = 0;
            // Sensing check: the expected value is half the sensing threshold, the converted
            // paSV[6] is halved too, and the two must agree within ±2. Example: a threshold of 6
            // expects 3, so a converted paSV[6] from 2 to 10 passes.
            if (glo.tutoTPWsthreshC > 0) {
                glo.tutoTPWpsenseC = glo.tutoTPWsthreshC / 2f;
                glo.tutoTPWpsenseI = ini.convertNtoV (glo.paSV [6], true) / 2f;
                if (glo.tutoTPWpsenseI >= glo.tutoTPWpsenseC - vsense && glo.tutoTPWpsenseI <= glo.tutoTPWpsenseC + vsense) {
                    glo.tutoTPWpsenseScore = vmel;
                }
            }
            else {
                glo.tutoTPWpsenseC = 0;
            }
            glo.tutoMCQscoreT += glo.tutoTPWpsenseScore;
        }

        // Rounded to a whole number before the threshold tests and the upload. Example: level 57
        // with three right answers and five passing checks gives 30 + 50 = 80.
        glo.tutoMCQscoreT = Mathf.RoundToInt (glo.tutoMCQscoreT);
        // A level 57 pass sets scoredTPW and fills the cpd fields: activity title, short title, 2
        // points, a date joined from cDay, cMonth and cYear with slashes, and provider. A fail
        // only clears scoredTPW and leaves any earlier cpd values in place.
        if (glo.tutoLevelId == 57) {
            if (glo.tutoMCQscoreT >= glo.scoreThreshTPW) {
                glo.scoredTPW = true;
                glo.cpdActivityTitle = glo.guiName [322] + " " + glo.guiName [448] + " - A030777"; 
                glo.cpdActivityShortTitle = "TPW"; 
                glo.cpdPoints = 2; 
                glo.cpdDate = glo.cDay.ToString () + "/" + glo.cMonth.ToString () + "/" + glo.cYear.ToString ();
                glo.cpdProvider = glo.guiName [31] + " - 014354"; 
            } 
            else { 
                glo.scoredTPW = false; 
            }
        }
        else if (glo.tutoLevelId == 22) {
            // Level 22 follows the same pattern with scoreThreshAF and scoredAF.
            if (glo.tutoMCQscoreT >= glo.scoreThreshAF) {
                glo.scoredAF = true;
                glo.cpdActivityTitle = glo.guiName [336] + " " + glo.guiName [448] + " - A030776"; 
                glo.cpdActivityShortTitle = "AF"; 
                glo.cpdPoints = 2; 
                glo.cpdDate = glo.cDay.ToString () + "/" + glo.cMonth.ToString () + "/" + glo.cYear.ToString ();
                glo.cpdProvider = glo.guiName [31] + " - 014354"; 
            } 
            else { 
                glo.scoredAF = false; 
            }
        }
        else if (glo.tutoLevelId == 60) {
            // A level 60 pass creates two three-digit codes after seeding Unity's Random from the
            // whole seconds since startup. The int overload of Random.Range excludes its maximum,
            // so each code is from 100 to 998. Reseeding also changes the shared Random sequence
            // for any later caller.
            if (glo.tutoMCQscoreT >= glo.scoreThreshEPG) {
                glo.scoredEPG = true;
                Random.InitState (Mathf.FloorToInt (Time.realtimeSinceStartup));
                glo.scoredEPGcode1 = Mathf.RoundToInt (Random.Range (100, 999));
                glo.scoredEPGcode3 = Mathf.RoundToInt (Random.Range (100, 999));
                glo.scoredEPGcode2 = "MDT";
            }
            else {
                glo.scoredEPG = false; 
            }
        }
        else { 
            // Every other level, level 71 included, uses scoreThreshG and scoredG.
            if (glo.tutoMCQscoreT >= glo.scoreThreshG) {
                glo.scoredG = true;
            }
            else { 
                glo.scoredG = false; 
            }
        }
        // The upload runs as a coroutine on this component and sets tutoMCQsubmitF only when the
        // request finishes. Until then the submit button is still drawn and results are not
        // highlighted.
        StartCoroutine (uploadTutoMCQresult ());

        glo.tutoScoreNoticeF = true;

        // Level time is measured from tutoLevelST with realtimeSinceStartup, then the start is
        // reset, so the next measurement begins now.
        glo.tutoLevelET = Time.realtimeSinceStartup - glo.tutoLevelST;
        glo.tutoLevelST = Time.realtimeSinceStartup;
        if (glo.tutoLevelAccessF) {
            StartCoroutine (use.uploadLevelAccess ());
        }

        // Progress is recomputed only on a level's first completion: count the true entries below
        // tutoLevelN and take the rounded percentage of tutoLevelTotal. Example: 6 of 24 gives 25.
        if (!glo.tutoLevelComplete [glo.tutoLevelId]) {
            glo.tutoLevelComplete [glo.tutoLevelId] = true;
            glo.tutoLevelCount = 0;
            for (int i = 0; i < glo.tutoLevelN; i++) {
                if (glo.tutoLevelComplete [i]) {
                    glo.tutoLevelCount++;
                }
            }
            glo.tutoLevelProgress = Mathf.RoundToInt (100 * glo.tutoLevelCount / glo.tutoLevelTotal);
        }
    }

    /// <summary>
    /// Posts the quiz result as a form with fields UserTag, User, Title, Version (prefixed with v),
    /// Year, Tutorial (the level id) and Score (the rounded total).
    /// </summary>
    IEnumerator uploadTutoMCQresult () {
        string str;
        Dictionary<string, string> form = new Dictionary<string, string> ();
        form.Add ("UserTag", glo.userTag.ToString ());
        // An empty login falls back to userName for the User field.
        if (glo.userLogin == "") {
            str = glo.userName;
        }
        else {
            str = glo.userLogin;
        }
        form.Add ("User", str);
        str = glo.title;
        form.Add ("Title", str);
        str = "v" + glo.version.ToString ();
        form.Add ("Version", str);
        form.Add ("Year", glo.pubYear);
        form.Add ("Tutorial", glo.tutoLevelId.ToString ());
        form.Add ("Score", glo.tutoMCQscoreT.ToString ());

        // UnityWebRequest.Post with a dictionary sends it as form fields. The yield waits for the
        // response across frames without blocking the game.
        UnityWebRequest www = UnityWebRequest.Post (tutoMCQformURL, form);
        yield return www.SendWebRequest ();
        // A failed request is only logged and not retried, and the submitted flag below is still
        // set.
        if (www.result != UnityWebRequest.Result.Success) {
            Debug.Log (www.error + " uploading tuto MCQ result");
            www.Dispose ();
        }

        // Setting tutoMCQsubmitF hides the submit buttons and switches the quiz pages to their
        // result styles.
        glo.tutoMCQsubmitF = true;
    }

    /// <summary>
    /// Sizes the scroll view from the length of the body text. Text shorter than n1 characters gets
    /// a view that fits inside the visible area, text longer than 1200 gets the full height h2, and
    /// lengths in between are interpolated linearly. Touch and WebGL builds use n1 90 and a taller
    /// h2 than desktop.
    /// </summary>
    void setTextScrollRect () {
        int n = glo.tutoTextBody.Length;
        
        float n1;
        float h2;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            // Per-platform maximum view heights: 67*bs on touch, 57*bs on WebGL and 53*bs
            // elsewhere. Desktop also waits until 120 characters before growing.
            h2 = 67 * glo.bs;
            n1 = 90f;
        }
        else if (Application.platform == RuntimePlatform.WebGLPlayer) {
            h2 = 57 * glo.bs;
            n1 = 90f;
        }
        else {
            h2 = 53 * glo.bs;
            n1 = 120f;
        }
        float n2 = 1200f;

        // The visible area starts below the title bar at titleSize + 5*sp, is resTextX - sp wide
        // and resTextYt - 4*sp tall. Its minimum content height h1 is 2*sp less than that.
        textSV = new Vector2 (0, glo.titleSize + 5*glo.sp);
        textPW = glo.resTextX - glo.sp;
        textPH = glo.resTextYt - 4*glo.sp;
        textPosRect = new Rect (textSV.x, textSV.y, textPW, textPH);
        float h1 = textPH - 2*glo.sp;
        // Example on desktop with h1 150 and h2 530: 660 characters is halfway between 120 and
        // 1200, so textVH = 150 + 0.5*380 = 340.
        if (n < n1) {
            textVH = h1;
        }
        else if (n > n2) {
            textVH = h2;
        }
        else {
            textVH = h1 + (h2-h1)*(float)(n-n1)/(float)(n2-n1);
        }
        // The content is 4*sp narrower than the visible area, so the view never needs horizontal
        // scrolling.
        textVW = textPW - 4*glo.sp;
        textViewRect = new Rect (textSV.x, textSV.y, textVW, textVH);
    }

}
