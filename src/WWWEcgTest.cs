/*
 * Runs a timed multiple-choice ECG quiz. Awake sizes the per-ECG answer tables in the shared
 * Global object. The Test button sets a start flag, and Update turns that flag into the startTest
 * coroutine, which draws a seeded random set of ECG ids and their answer choices. It then
 * downloads each ECG image as the user moves between questions. OnGUI draws a control panel with
 * choices, navigation and finish/stop buttons, plus a draggable image window. Finishing scores the
 * ticked answers and posts the score and duration to a web form. All state lives in glo, so other
 * components can read or set the same flags.
 */
using System.Collections; // needed for IEnumerator
using UnityEngine; // needed for all
using UnityEngine.Networking; // needed for UnityWebRequest

/// <summary>
/// Needs GameObjects named /Scr, /Marker and /Tuto in the scene; Awake looks them up by path and
/// stores no fallback.
/// </summary>
public class WWWEcgTest : MonoBehaviour
{
    /// <summary>
    /// Shared state for the whole quiz: flags, sizes, layout unit (bs), spacing (sp), localized
    /// strings and the per-ECG tables.
    /// </summary>
    private Global     glo; // needed for global variable
    /// <summary>
    /// Source of the click sounds snd2, snd3 and snd5 played throughout the GUI.
    /// </summary>
    private Marker     mark; // needed for snd
    /// <summary>
    /// Receives actionCaliper and the single-ECG actions whenever the caliper or the ECG view mode
    /// changes here.
    /// </summary>
    private TutoGuiActions tutoA;

    public Texture nextLevelIcon;
    public Texture prevLevelIcon;
    public Texture caliperIcon_on;
    public Texture caliperIcon_g;
    public Texture caliperIcon;
    public Texture magnIcon_plus;
    public Texture magnIcon_minus;

    /// <summary>
    /// Form endpoint that uploadECGTestResult posts the score and duration to.
    /// </summary>
    private string ecgTestFormURL = "https://ecg-results.example/cgi-bin/ecg_test.pl";
    /// <summary>
    /// Base folder for quiz images; downLoadECG appends a file name built from the ECG id.
    /// </summary>
    private string ecgPath        = "https://ecg-images.example/test/";
    /// <summary>
    /// Base folder used instead of ecgPath when productTag is 4, 8 or 9.
    /// </summary>
    private string ecgVETPath     = "https://ecg-images.example/testvet/";
    /// <summary>
    /// Set by downLoadECG just before each request.
    /// </summary>
    private string ecgURL;

    private GUIStyle gstyle; // needed for custom gui style
    private GUIContent gcont; // needed for tool-tip

    /// <summary>
    /// Scratch strings reused by the window drawing; testStr holds the "question x/N" caption.
    /// </summary>
    private string testStr, str;

    void Awake()
    {
        // Runs before Update and OnGUI, so glo is set before either reads it.
        glo = GameObject
            .Find("/Scr")
            .GetComponent<Global>();
        mark = GameObject
            .Find("/Marker")
            .GetComponent<Marker>();
        tutoA = GameObject
            .Find("/Tuto")
            .GetComponent<TutoGuiActions>();

        // Holds the correct pathology id of each quiz ECG, filled by generateNewECGTest.
        glo.ecgTestIdA = new int[glo.ecgTestN];
        // The two lists are indexed by ECG number below, so a placeholder is added for each slot
        // first; assigning by index to an empty list would fail.
        for (int n = 0; n < glo.ecgTestN; n++)
        {
            glo.ecgTestMCQI.Add(0);
        }

        for (int n = 0; n < glo.ecgTestN; n++)
        {
            glo.ecgTestMCQF.Add(0);
        }

        // Each ECG gets ecgTestMCQN choice ids and a matching row of tick flags; the casts in
        // MCQbox and calcScore rely on these exact array types.
        for (int n = 0; n < glo.ecgTestN; n++)
        {
            glo.ecgTestMCQI[n]          = new int [glo.ecgTestMCQN];
            glo.ecgTestMCQF[n]          = new bool[glo.ecgTestMCQN];
        }
    }

    void Update()
    {
        // Nothing runs until the global go flag is set; OnGUI checks the same flag.
        if (glo.go == true)
        {
            // ecgTestStartF is a one-shot request set by the Test button. It is cleared here after
            // launching startTest, so one click starts a single test. Re-arming ecgTestUploadOnceF
            // lets the new test's result be posted once.
            if (glo.ecgTestStartF == true)
            {
                StartCoroutine(startTest());
                glo.ecgTestUploadOnceF = true;
                glo.ecgTestStartF      = false;
            }

            // The clock runs only while a test is active and unfinished. It is measured against
            // ecgTestST, so it keeps counting while the window is hidden, and it stops at the last
            // value once the test is completed.
            if (glo.ecgTestActiveF == true &&
                glo.ecgTestCompletedF == false)
            {
                glo.ecgTestDur = Time.realtimeSinceStartup - glo.ecgTestST;
                timeHMS(glo.ecgTestDur);
            }

            // Lets other code request that the panel be rebuilt from the current bs, sp and
            // resEPY.
            if (glo.ecgTestResetLayoutF == true)
            {
                testLayout();
                glo.ecgTestResetLayoutF = false;
            }
        }
    }

    void OnGUI()
    {
        // The skin is set before every draw, because the custom style names used below
        // ("ylcButton", "wcLabel" and others) must be found in it.
        GUI.skin = glo.epiSkin;

        if (glo.go == true)
        {
            if (glo.ecgTestShowF == true)
            {
                // Both the panel and the image window are drawn during an active test and in
                // review mode.
                if (glo.ecgTestActiveF == true ||
                    glo.ecgTestReviewF == true)
                {
                    MCQbox();
                    windowGUI();
                }
            }
        }
    }

    // ////////////////////////////////////////////////
    void windowGUI()
    {
        // Priority order: splash, then the finished result, then the loaded image, then a failed
        // download, then a "loading #n ..." caption. Example: with splash off and not completed, a
        // loaded texture wins even if an old failure flag is set.
        if (glo.ecgTestSplashF == true)
        {
            gcont = new GUIContent("");
        }
        else
        if (glo.ecgTestCompletedF == true &&
            glo.ecgTestReviewF    == false)
        {
            gcont = new GUIContent(glo.guiName[39]);
        }
        else
        if (glo.ecgTestLoadedF == true)
        {
            gcont = new GUIContent("", glo.ecgTestTexture);
        }
        else
        if (glo.ecgTestFailedF == true)
        {
            gcont = new GUIContent(glo.guiName[50]);
        }
        else
        {
            // The ECG index is zero-based, so the caption shows ecgTestCid + 1, e.g. "#1" for the
            // first ECG.
            gcont = new GUIContent(glo.guiName[40]
                                       + " #"
                                       + (glo.ecgTestCid + 1).ToString()
                                       + " ...");
        }

        // GUI.Window returns the rect after any drag, so storing it back keeps the user's position
        // between frames.
        glo.ecgTestRect = GUI.Window(2, glo.ecgTestRect, ecgTestWindowFunc, gcont, "sjmopR2Box");
        // The left edge is held at 16*bs+sp, which is where the panel ends (testLayout places it
        // at x = sp with width 16*bs). The window therefore cannot be dragged over the choices.
        if (glo.ecgTestRect.x <
            16 * glo.bs + glo.sp)
        {
            glo.ecgTestRect.x = 16 * glo.bs + glo.sp;
        }

        // The top is held just below the first bs-high strip and its two spacings, the same top as
        // the panel.
        if (glo.ecgTestRect.y <
            glo.bs + 2 * glo.sp)
        {
            glo.ecgTestRect.y = glo.bs + 2 * glo.sp;
        }

        // Keeps the right edge at least sp from the screen's right side (resX).
        if (glo.ecgTestRect.x >
            glo.resX - glo.sp - glo.ecgTestRect.width)
        {
            glo.ecgTestRect.x = glo.resX - glo.sp - glo.ecgTestRect.width;
        }

        // Bottom clamp: the window may reach down to the panel's top plus resEPY, the panel height
        // set in testLayout.
        if (glo.ecgTestRect.y >
                glo.bs + 2 * glo.sp + glo.resEPY -
                    glo.ecgTestRect.height)
        {
            glo.ecgTestRect.y =
                glo.bs + 2 * glo.sp + glo.resEPY - glo.ecgTestRect.height;
        }
    }

    /// <summary>
    /// Window body: either the splash text, or the ECG caption plus a small caliper toolbox in the
    /// top-right corner.
    /// </summary>
    void ecgTestWindowFunc(int windowID)
    {
        if (glo.ecgTestSplashF == true)
        {
            ecgTestSplash();
        }
        else
        {
            // Caption such as "<label> 3/10", built from the zero-based ecgTestCid.
            testStr = glo.guiName[19] + " "
                          + (glo.ecgTestCid + 1).ToString() + "/" +
                          glo.ecgTestN.ToString();
            GUI.Label(new Rect(glo.ecgTestRect.width / 2 - 3 * glo.bs, glo.bs,
                               6 *                                    glo.bs,
                               1 * glo.bs), testStr, "wcLabel");

            // For productTag values other than 4, 8 and 9, a centered notice with the publication
            // year is drawn over the middle of the window.
            if (glo.productTag != 4 &&
                glo.productTag != 8 &&
                glo.productTag != 9)
            {
                str = glo.guiName[142] + " "  + glo.guiName[31] + " " +
                      glo.pubYear      + ". " + glo.guiName[143];
                GUI.Label(new Rect(glo.ecgTestRect.width                     / 2 - 7 * glo.bs,
                                   glo.ecgTestRect.height                   / 2 + glo.bs,
                                   14 * glo.bs, 1 * glo.bs), str, "gcLabel");
            }

            // test toolbox ...................        
            Vector2 pos =
                new Vector2(glo.ecgTestRect.width - 2 * glo.bs - glo.sp, 0.5f * glo.bs);

            // caliper
            if (glo.productTag == 4 ||
                glo.productTag == 8 ||
                glo.productTag == 9)
            {
                // For productTag 4, 8 or 9 the button shows caliperIcon_g and its click changes
                // nothing.
                gcont = new GUIContent(caliperIcon_g);
                if (GUI.Button(new Rect(pos.x, pos.y, 2 * glo.bs, 2 * glo.bs), gcont,
                               "rsqButton"))
                {
                }
            }
            else
            {
                // The icon reflects the current caliper state, so the button acts as a toggle.
                if (glo.caliperF == true)
                {
                    gcont = new GUIContent(caliperIcon_on, glo.toolTipName[63]);
                }
                else
                {
                    gcont = new GUIContent(caliperIcon, glo.toolTipName[63]);
                }

                if (GUI.Button(new Rect(pos.x, pos.y, 2 * glo.bs, 2 * glo.bs), gcont,
                               "rsqButton"))
                {
                    // After flipping the flag, the tutorial component is told about the new
                    // caliper state; sound 2 plays on switching on and sound 3 on switching off.
                    glo.caliperF = !glo.caliperF;
                    tutoA.actionCaliper(true);
                    if (glo.sounds == true)
                    {
                        if (glo.caliperF == true)
                        {
                            mark.snd2.GetComponent<AudioSource>()
                                .Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>()
                                .Play();
                        }
                    }
                }
            }

            // mode
            pos.x -= 1.5f * glo.bs;

            // The label shows the current caliper unit, "bpm" when caliperModeF is true and "ms"
            // otherwise; clicking flips it.
            if (glo.caliperModeF == true)
            {
                gcont = new GUIContent("bpm", glo.toolTipName[66]);
            }
            else
            {
                gcont = new GUIContent("ms", glo.toolTipName[66]);
            }

            if (GUI.Button(new Rect(pos.x, pos.y, 1.5f * glo.bs, 1.5f * glo.bs),
                           gcont, "rsqyButton"))
            {
                glo.caliperModeF = !glo.caliperModeF;
                if (glo.sounds == true)
                {
                    if (glo.caliperModeF == true)
                    {
                        mark.snd2.GetComponent<AudioSource>()
                            .Play();
                    }
                    else
                    {
                        mark.snd3.GetComponent<AudioSource>()
                            .Play();
                    }
                }
            }

            // test toolbox ..................... 
        }

        // Dragging is allowed only with the caliper off, so clicks and drags on the ECG reach the
        // caliper instead of moving the window.
        if (glo.caliperF == false)
        {
            GUI.DragWindow();
        }
    }


    // ////////////////////////////////////////////////
    void MCQbox()
    {
        GUI.Box(glo.ecgTestMCQRect,
                "",
                "box"
               );

        gcont = new GUIContent(glo.guiName[121]); // splash
        // The splash button toggles ecgTestSplashF, which windowGUI and ecgTestWindowFunc use to
        // show the instructions in place of the ECG.
        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 - 2 * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 -
                          9 * glo.bs - 8 * glo.sp, 4 * glo.bs, 1 * glo.bs),
                 gcont, "ylcButton"))
        {
            glo.ecgTestSplashF = !glo.ecgTestSplashF;
            if (glo.sounds == true)
            {
                mark.snd5.GetComponent<AudioSource>()
                    .Play();
            }
        }

        
        // The "r" style marks the currently selected mode button.
        if (glo.ecgTestPracticeF == true) { gstyle = "ylcrButton"; }
        else { gstyle = "ylcButton"; }
        gcont = new GUIContent(glo.guiName[119], glo.toolTipName[120]); // practice
        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 - 6.5f * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 -
                          8 * glo.bs - 7 * glo.sp, 5 * glo.bs, 1 * glo.bs),
                 gcont, gstyle))
        {
            // Practice only switches modes; it does not set ecgTestStartF, so no new test is
            // generated.
            glo.ecgTestPracticeF   = true;
            glo.ecgTestF = false;
            glo.ecgTestReviewF     = false;
            if (glo.sounds == true)
            {
                mark.snd5.GetComponent<AudioSource>()
                    .Play();
            }
        }

        if (glo.ecgTestF == true) { gstyle = "ylcrButton"; }
        else { gstyle = "ylcButton"; }
        gcont = new GUIContent(glo.guiName[120], glo.toolTipName[121]); // test
        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 - 1.5f * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 -
                          8 * glo.bs - 7 * glo.sp, 3 * glo.bs, 1 * glo.bs),
                 gcont, gstyle))
        {
            // Setting ecgTestStartF makes Update run startTest on the next frame, so each click
            // regenerates the quiz and restarts the clock.
            glo.ecgTestF           = true;
            glo.ecgTestPracticeF   = false;
            glo.ecgTestReviewF     = false;
            glo.ecgTestStartF      = true;
            if (glo.sounds == true)
            {
                mark.snd5.GetComponent<AudioSource>()
                    .Play();
            }
        }

        // During a running test or in practice the review button uses the "blci" style. The click
        // is ignored until the test is completed.
        if ((glo.ecgTestF     == true && glo.ecgTestCompletedF == false) ||
            glo.ecgTestPracticeF == true
           ) { gstyle = "blciButton"; }
        else if (glo.ecgTestReviewF == true) { gstyle = "ylcrButton"; }
        else { gstyle = "ylcButton"; }
        gcont = new GUIContent(glo.guiName[173],
                               glo.toolTipName[122]); // review
        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 + 1.5f * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 -
                          8 * glo.bs - 7 * glo.sp, 5 * glo.bs, 1 * glo.bs),
                 gcont, gstyle))
        {
            if (glo.ecgTestCompletedF == true)
            {
                // Review toggles, so a second click returns to the results view.
                glo.ecgTestReviewF     = !glo.ecgTestReviewF;
                glo.ecgTestF = false;
                glo.ecgTestPracticeF   = false;
                if (glo.sounds == true)
                {
                    mark.snd5.GetComponent<AudioSource>()
                        .Play();
                }
            }
        }


        // After completion, outside review, the choices are replaced by the score and the frozen
        // duration.
        if (glo.ecgTestCompletedF == true &&
            glo.ecgTestReviewF    == false)
        {
            string resStr = glo.guiName[42];

            resStr += "\n";
            // Example with a score of 70 and a duration of 3725 s: the label reads "<score> = 70
            // %" and "<time> = 1h : 2m : 5s".
            resStr = resStr + "\n" + glo.guiName[43] + " = "   +
                     glo.ecgTestScore.ToString()     + " %";
            resStr += "\n";
            resStr = resStr + "\n" + glo.guiName[44] + " = "    +
                     glo.ecgTestDurH.ToString() + "h : " +
                     glo.ecgTestDurM.ToString() + "m : " +
                     glo.ecgTestDurS.ToString() + "s";
            GUI.Label(new Rect(glo.ecgTestMCQRect.x         +
                               glo.ecgTestMCQRect.width / 2 - 4.5f * glo.bs,
                               glo.ecgTestMCQRect.y         +
                               glo.ecgTestMCQRect.height / 2 -
                               3.5f * glo.bs -
                               4 * glo.sp, 9 * glo.bs, 7 *
                               glo.bs), resStr, "wcLabel");
        }
        else
        {
            if (glo.ecgTestReviewF == false)
            {
                // While answering, the running clock is shown; Update refreshes ecgTestDurH/M/S
                // every frame.
                string questStr = glo.guiName[45] + "  " +
                                  glo.ecgTestDurH.ToString() + "h : " +
                                  glo.ecgTestDurM.ToString() + "m : " +
                                  glo.ecgTestDurS.ToString() + "s";
                GUI.Label(new Rect(glo.ecgTestMCQRect.x         +
                                   glo.ecgTestMCQRect.width / 2 - 4.5f *
                                   glo.bs,
                                   glo.ecgTestMCQRect.y         +
                                   glo.ecgTestMCQRect.height / 2 -
                                   7 * glo.bs -
                                   6 * glo.sp, 9 * glo.bs, 1 * glo.bs),
                          questStr, "wcLabel");
                questStr = glo.guiName[46];
                GUI.Label(new Rect(glo.ecgTestMCQRect.x         +
                                   glo.ecgTestMCQRect.width / 2 - 4 *
                                   glo.bs,
                                   glo.ecgTestMCQRect.y         +
                                   glo.ecgTestMCQRect.height / 2 -
                                   5 * glo.bs -
                                   4 * glo.sp, 8 * glo.bs, 1 * glo.bs),
                          questStr, "wcLabel");
            }


            string str;
            // These are the same array objects stored in the lists, so toggling ans[] edits the
            // stored answers directly.
            int[]  MCQ = (int[])glo.ecgTestMCQI[glo.ecgTestCid];
            bool[] ans = (bool[])glo.ecgTestMCQF[glo.ecgTestCid];

            int n, j;
            bool f;

            // In review mode this id marks the correct choice.
            int i =
                glo
                    .ecgTestIdA[glo.ecgTestCid]; // for this ECG the right patho Id

            for (n = 0; n < glo.ecgTestMCQN; n++)
            {
                // Each row shows its number and the pathology name for that choice id, e.g. "1. "
                // + pathoName[MCQ[0]].
                str = (n + 1).ToString() + ". " + glo.pathoName[MCQ[n]];

                // Review styles: the correct choice uses "glaButton", a wrong pick "wlaButton",
                // and the rest "ylButton". An answer that is both picked and correct shows as
                // correct.
                if (glo.ecgTestReviewF == true)
                {
                    if (MCQ[n] == i) { gstyle = "glaButton"; }
                    else if (ans[n] == true) { gstyle = "wlaButton"; }
                    else { gstyle = "ylButton"; }
                    // Row n sits at center + (n-4)*bs + (n-2)*sp. For example, row 0 is 4*bs +
                    // 2*sp above the center, and each further row is bs + sp lower.
                    GUI.Label(new Rect(glo.ecgTestMCQRect.x + glo.sp,
                                       glo.ecgTestMCQRect.y         +
                                       glo.ecgTestMCQRect.height / 2 +
                                       (n - 4) *                        glo.bs +
                                       (n - 2) *                        glo.sp,
                                       glo.ecgTestMCQRect.width - 2 * glo.sp, 1 *
                                       glo.bs), str, gstyle);
                }
                else
                {
                    // The old value is kept so a change can be detected after GUI.Toggle returns.
                    f = ans[n];
                    ans[n] = GUI.Toggle(new Rect(glo.ecgTestMCQRect.x + glo.sp,
                                                 glo.ecgTestMCQRect.y +
                                                 glo.ecgTestMCQRect.height / 2 +
                                                 (n - 4) * glo.bs +
                                                 (n - 2) *  glo.sp,
                                                 glo.ecgTestMCQRect.width -
                                                 2 * glo.sp, 1 *    glo.bs),
                                        ans[n], str, "ylButton");

                    if (ans[n] != f)
                    {
                        // Ticking a choice clears every other choice of the same ECG, so at most
                        // one answer per ECG is ticked. Unticking leaves none ticked.
                        if (ans[n] == true)
                        {
                            for (j = 0; j < glo.ecgTestMCQN; j++)
                            {
                                if (j != n)
                                {
                                    ans[j] = false;
                                }
                            }

                            if (glo.sounds == true)
                            {
                                mark.snd2.GetComponent<AudioSource>()
                                    .Play();
                            }
                        }
                        else
                        {
                            if (glo.sounds == true)
                            {
                                mark.snd3.GetComponent<AudioSource>()
                                    .Play();
                            }
                        }
                    }
                }
            }

            // This writes back the same array that was edited in place.
            glo.ecgTestMCQF[glo.ecgTestCid] = ans;


            gcont = new GUIContent(glo.guiName[552],
                                   prevLevelIcon,
                                   glo.toolTipName[123]);
            if (GUI.Button
                    (new Rect(glo.ecgTestMCQRect.x         +
                              glo.ecgTestMCQRect.width / 2 - 5 * glo.bs -
                              glo.sp,
                              glo.ecgTestMCQRect.y         +
                              glo.ecgTestMCQRect.height / 2 +
                              2 * glo.bs                   +
                              5 * glo.sp, 5 * glo.bs, 2 * glo.bs), gcont,
                     "ylcButton"))
            {
                // prevTest and nextTest clamp at the ends and reload the image only when the index
                // actually moves. The caliper is switched off so it does not carry over to the
                // next ECG.
                prevTest();

                if (glo.caliperF == true)
                {
                    glo.caliperF = false;
                    tutoA.actionCaliper(true);
                }

                if (glo.sounds == true)
                {
                    mark.snd3.GetComponent<AudioSource>()
                        .Play();
                }
            }

            gcont = new GUIContent(glo.guiName[271],
                                   nextLevelIcon,
                                   glo.toolTipName[124]);
            if (GUI.Button
                    (new Rect(glo.ecgTestMCQRect.x         +
                              glo.ecgTestMCQRect.width / 2 + glo.sp,
                              glo.ecgTestMCQRect.y         +
                              glo.ecgTestMCQRect.height / 2 +
                              2 * glo.bs                   +
                              5 * glo.sp,
                              5 * glo.bs, 2 * glo.bs), gcont, "ylcButton"))
            {
                nextTest();

                if (glo.caliperF == true)
                {
                    glo.caliperF = false;
                    tutoA.actionCaliper(true);
                }

                if (glo.sounds == true)
                {
                    mark.snd2.GetComponent<AudioSource>()
                        .Play();
                }
            }
        }


        str = glo.guiName[47];
        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 - 6 * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 +
                          4 * glo.bs + 6 * glo.sp, 12 * glo.bs, 2 * glo.bs),
                 str, "ylcButton"))
        {
            // ecgTestUploadOnceF is set in Update when a test starts and cleared here. Further
            // Finish clicks therefore neither recompute the score nor post again until a new test
            // is started.
            if (glo.ecgTestUploadOnceF == true)
            {
                finishTest();
                glo.ecgTestUploadOnceF = false;
            }

            if (glo.caliperF == true)
            {
                glo.caliperF = false;
                tutoA.actionCaliper(true);
            }

            if (glo.sounds == true)
            {
                mark.snd3.GetComponent<AudioSource>()
                    .Play();
            }
        }

        // The stop button's label differs before and after completion, but both cases call
        // stopTest.
        if (glo.ecgTestCompletedF == true)
        {
            str = glo.guiName[48];
        }
        else
        {
            str = glo.guiName[49];
        }

        if (GUI.Button
                (new Rect(glo.ecgTestMCQRect.x         +
                          glo.ecgTestMCQRect.width / 2 - 4 * glo.bs,
                          glo.ecgTestMCQRect.y         +
                          glo.ecgTestMCQRect.height / 2 +
                          6 * glo.bs + 7 * glo.sp, 8 * glo.bs, 2 * glo.bs),
                 str, "ylcButton"))
        {
            // stopTest hides the quiz and returns to the single-ECG view; the caliper is also
            // switched off here.
            stopTest();

            if (glo.caliperF == true)
            {
                glo.caliperF = false;
                tutoA.actionCaliper(true);
            }

            if (glo.sounds == true)
            {
                mark.snd3.GetComponent<AudioSource>()
                    .Play();
            }
        }
    }

    /// <summary>
    /// Fills ecgTestIdA with distinct ECG ids, then builds each ECG's choices: the correct id in
    /// one slot and distinct random ids in the rest, all unticked. Always returns 0.
    /// </summary>
    int generateNewECGTest()
    {
        // Seeding from glo.T makes the quiz reproducible: the same T gives the same ECGs and the
        // same choice order.
        Random.InitState(glo.T);

        int n, j, k, m;
        bool f;


        // Redraws until the id differs from all earlier ones, so there must be at least ecgTestN
        // allowed ids or this loop keeps drawing.
        for (n = 0; n < glo.ecgTestN; n++)
        {
            f = false;
            while (f == false)
            {
                glo.ecgTestIdA[n] = randomId();
                f                 = true;
                for (j = 0; j < n; j++)
                {
                    if (glo.ecgTestIdA[n] == glo.ecgTestIdA[j]) { f = false; }
                }
            }
        }

        for (n = 0; n < glo.ecgTestN; n++)
        {
            int[]  MCQ = (int[])glo.ecgTestMCQI[n];
            bool[] ans = (bool[])glo.ecgTestMCQF[n];
            // Every slot starts at -1, which randomId never returns, so empty slots cannot clash
            // in the duplicate check below.
            for (j = 0; j < glo.ecgTestMCQN; j++)
            {
                MCQ[j] = -1;
            }

            // Rounding Range(0,4) gives a slot from 0 to 4, so this needs ecgTestMCQN of at least
            // 5. Slots 0 and 4 come up half as often as 1 to 3.
            j           = Mathf.RoundToInt(Random.Range(0f, 4f));
            MCQ[j] = glo.ecgTestIdA[n];

            // Each distractor is compared against every other slot, including the correct id and
            // earlier distractors. The choices of one ECG are therefore all different, but a
            // distractor may equal another ECG's correct id.
            for (k = 0; k < glo.ecgTestMCQN; k++)
            {
                if (k != j)
                {
                    f = false;
                    while (f == false)
                    {
                        MCQ[k] = randomId();
                        f      = true;
                        for (m = 0; m < glo.ecgTestMCQN; m++)
                        {
                            if (k != m && MCQ[k] == MCQ[m]) { f = false; }
                        }
                    }
                }

                // Ticks are cleared for every slot, including the correct one, so a regenerated
                // test starts unanswered.
                ans[k] = false;
            }

            glo.ecgTestMCQI[n] = MCQ;
            glo.ecgTestMCQF[n] = ans;
        }

        return 0;
    }

    /// <summary>
    /// Returns a random id from 0 to 40 after rounding; any value in the branch's exclusion list is
    /// redrawn until it passes.
    /// </summary>
    int randomId()
    {
        int x = 15;

        // For productTag 4, 8 or 9 a different exclusion list applies, and 40 can be returned.
        if (glo.productTag == 4 ||
            glo.productTag == 8 ||
            glo.productTag == 9)
        {
            x = Mathf.RoundToInt(Random.Range(0f, 40f));

            while (x == 4  ||
                   x == 21 ||
                   x == 22 ||
                   x == 15 ||
                   x == 17 ||
                   x == 19 ||
                   x == 25 ||
                   x == 26 ||
                   x == 27 ||
                   x == 28 ||
                   x == 29 ||
                   x == 30 ||
                   x == 31 ||
                   x == 32 ||
                   x == 34 ||
                   x == 35 ||
                   x == 39)
            {
                x = Mathf.RoundToInt(Random.Range(0f, 40f));
            }
        }
        else
        {

            // In this branch 40 is excluded, so results range from 0 to 39.
            x = Mathf.RoundToInt(Random.Range(0f, 40f));

            while (x == 15 ||
                   x == 17 ||
                   x == 19 ||
                   x == 25 ||
                   x == 26 ||
                   x == 27 ||
                   x == 28 ||
                   x == 29 ||
                   x == 30 ||
                   x == 31 ||
                   x == 32 ||
                   x == 34 ||
                   x == 35 ||
                   x == 39 ||
                   x == 40)
            {
                x = Mathf.RoundToInt(Random.Range(0f, 40f));
            }
        }

        return x;
    }


    /// <summary>
    /// Sets the panel at x = sp, top bs + 2*sp, width 16*bs and height resEPY; windowGUI's clamps
    /// rely on these same values.
    /// </summary>
    void testLayout()
    {
        // layout ...........
        int y = glo.resEPY;

        glo.ecgTestMCQRect =
            new Rect(1 * glo.sp, glo.bs + 2 * glo.sp, 16 * glo.bs, y);
    }

    /// <summary>
    /// Builds a new test, waits one frame, then marks it active, resets the clock and question
    /// index, and loads the first ECG.
    /// </summary>
    IEnumerator startTest()
    {
        testLayout();

        int n = generateNewECGTest();
        // Yielding an int makes the coroutine resume on the next frame.
        yield return n;

        glo.ecgTestActiveF   = true;
        glo.ecgTestShowF     = true;
        glo.ecgTestCompletedF    = false;
        // The index is reset to the first ECG so navigation and the download start from question
        // 1.
        glo.ecgTestCid       = 0;

        glo.ecgTestDur       = 0f;
        // The timer start is realtime, so Update's duration is unaffected by time scaling.
        glo.ecgTestST        = Time.realtimeSinceStartup;

        StartCoroutine(
            downLoadECG(glo.ecgTestIdA[glo.ecgTestCid]));
    }

    /// <summary>
    /// Closes the quiz: clears all quiz flags and frees the image. ecgTestF is left true, so Test
    /// is the selected mode when the panel next opens. Then the single-ECG tutorial view is
    /// restored.
    /// </summary>
    void stopTest()
    {
        glo.ecgTestActiveF     = false;
        glo.ecgTestCompletedF      = false;
        glo.ecgTestSplashF     = false;
        glo.ecgTestPracticeF   = false;
        glo.ecgTestF = true;
        glo.ecgTestShowF       = false;
        glo.ecgTestLoadedF     = false;
        glo.ecgTestFailedF     = false;
        // The downloaded texture belongs to this component, so it is destroyed before the
        // reference is dropped.
        Destroy(glo.ecgTestTexture);
        glo.ecgTestTexture = null;
        glo.pauseS             = false;
        glo.showEP             = true;

        glo.tutoSingleECGF = true;
        tutoA.actionTutoSingleECG();
        // Only switches the ECG set when it is not already 1, so the selection action is not
        // repeated.
        if (glo.ecgSet != 1) { glo.ecgSet = 1; tutoA.actionSelectSingleECG(); }
    }

    /// <summary>
    /// Moves back one ECG. At 0 it stays there and does not reload the current image.
    /// </summary>
    void prevTest()
    {
        glo.ecgTestCid -= 1;
        if (glo.ecgTestCid        <
            0)
        {
            glo.ecgTestCid = 0;
        }
        else
        if (glo.ecgTestCid <
            glo.ecgTestN)
        {
            StartCoroutine(
                downLoadECG(glo.ecgTestIdA[glo.ecgTestCid]));
        }
    }

    /// <summary>
    /// Moves forward one ECG. At the last one it stays there and does not reload.
    /// </summary>
    void nextTest()
    {
        glo.ecgTestCid += 1;
        if (glo.ecgTestCid >=
            glo.ecgTestN)
        {
            glo.ecgTestCid = glo.ecgTestN - 1;
        }
        else
        {
            StartCoroutine(
                downLoadECG(glo.ecgTestIdA[glo.ecgTestCid]));
        }
    }
    
    /// <summary>
    /// The score is computed before the upload starts, because uploadECGTestResult sends
    /// glo.ecgTestScore. The test is marked completed at once, without waiting for the network.
    /// </summary>
    void finishTest()
    {
        calcScore();
        StartCoroutine(uploadECGTestResult());

        glo.ecgTestCompletedF = true;
    }

    /// <summary>
    /// Counts one point per ECG whose ticked choice is the correct id; single selection keeps this
    /// to at most one point each. Example: 7 correct out of ecgTestN = 10 gives 70.
    /// </summary>
    void calcScore()
    {
        int n, j;
        int[]  MCQ;
        bool[] ans;
        float score = 0f;
        for (n = 0; n < glo.ecgTestN; n++)
        {
            int i =
                glo
                    .ecgTestIdA[
                        n]; // for this ECG the right patho Id ; //in the test order
            MCQ = (int[])glo.ecgTestMCQI[n];
            ans = (bool[])glo.ecgTestMCQF[n];
            for (j = 0; j < glo.ecgTestMCQN; j++)
            {
                if (ans[j] == true && MCQ[j] == i) { score++; }
            }
        }

        // Converting to a percentage here lets the panel show the score with " %" directly.
        glo.ecgTestScore = 100f * (score / glo.ecgTestN);
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds. Example: 3725 s gives tH 1.0347, so H = 1;
    /// tM = 0.0347*60 = 2.083, so M = 2; tS = 0.083*60 = 5, so S = 5.
    /// </summary>
    void timeHMS(float t)
    {
        float tH = t / 3600;
        glo.ecgTestDurH = Mathf.FloorToInt(tH);

        float tM = (tH - glo.ecgTestDurH) * 60;
        glo.ecgTestDurM = Mathf.FloorToInt(tM);

        float tS = (tM - glo.ecgTestDurM) * 60;
        // Seconds are rounded while hours and minutes are floored.
        glo.ecgTestDurS = Mathf.RoundToInt(tS);
    }

    /// <summary>
    /// Posts user identity, title, version, year, score and the raw duration in seconds as form
    /// fields. Failures are only logged.
    /// </summary>
    IEnumerator uploadECGTestResult()
    {
        string str;
        var dict = new System.Collections.Generic.Dictionary<string, string>
        ();

        dict.Add("UserTag", glo.userTag.ToString());
        dict.Add("User", glo.userLogin);
        dict.Add("Title", glo.title);
        // The version is sent with a "v" prefix, e.g. "v3" for version 3.
        str = "v" + glo.version.ToString();
        dict.Add("Version", str);
        dict.Add("Year", glo.pubYear);
        
        str = glo.ecgTestScore.ToString();
        dict.Add("Score", str);
        
        str = glo.ecgTestDur.ToString();
        dict.Add("Duration", str);

        // UnityWebRequest.Post with a dictionary sends the fields as a URL-encoded form.
        UnityWebRequest w = UnityWebRequest.Post(ecgTestFormURL, dict);

        yield return w.SendWebRequest();

        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(w.error + " uploading test result");
            w.Dispose();
        }
    }
    
    /// <summary>
    /// Loads one quiz image by id. The load and fail flags are cleared first, so windowGUI shows
    /// the loading caption until the request ends.
    /// </summary>
    IEnumerator downLoadECG(int id)
    {
        glo.ecgTestLoadedF  = false;
        glo.ecgTestFailedF  = false;
        // The previous image is freed before the new request, so moving between ECGs does not
        // accumulate textures.
        Destroy(glo.ecgTestTexture);
        glo.ecgTestTexture  = null;

        if (glo.productTag == 4 ||
            glo.productTag == 8 ||
            glo.productTag == 9)
        {
            // Example: id 12 gives ecgVETPath + "vet_ecg_12.png".
            ecgURL = ecgVETPath + "vet_ecg_" + id.ToString() + ".png";
        }
        else
        {
            // Example: id 12 gives ecgPath + "valrenor_ecg_12.png".
            ecgURL = ecgPath + "valrenor_ecg_" + id.ToString() + ".png";
        }


        UnityWebRequest w = UnityWebRequestTexture.GetTexture(ecgURL);
        yield return w.SendWebRequest();
        // On failure, ecgTestFailedF makes windowGUI show the failure title in place of an image.
        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(id.ToString() + " " + w.error + " downloading test ECG");
            glo.ecgTestFailedF = true;
            w.Dispose();
        }
        else
        {
            // The texture is stored before ecgTestLoadedF is set, so windowGUI never sees the
            // loaded flag without an image.
            glo.ecgTestTexture = DownloadHandlerTexture.GetContent (w);

            glo.ecgTestLoadedF = true;
            w.Dispose();
        }
    }

    /// <summary>
    /// Draws the instructions as one large button filling the window; clicking anywhere on it plays
    /// sound 3 and closes the splash.
    /// </summary>
    void ecgTestSplash()
    {
        string resStr = glo.guiName[136] 
            + " " + glo.guiName[17] + " " + glo.guiName[19];

        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[354];
        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[355];
        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[356];
        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[357];
        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[358];
        resStr += "\n";
        resStr = resStr + glo.guiName[359];
        resStr += "\n";
        resStr += "\n";
        resStr = resStr + glo.guiName[36];
        if (GUI.Button(new Rect(2 * glo.sp, 2 * glo.sp,
                                    glo.ecgTestRect.width  - 4 * glo.sp,
                                    glo.ecgTestRect.height - 4 * glo.sp),
                       resStr, "bText"))
        {
            if (glo.sounds == true)
            {
                mark.snd3.GetComponent<AudioSource>().Play();
            }

            glo.ecgTestSplashF = false;
        }
    }
}
