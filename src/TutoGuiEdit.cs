/* Generates all GUI elements (the GUI of the edit menus) */

using UnityEngine;
using System.IO;
using System;

/// <summary>
/// TutoGuiEdit draws the edit bar and its three submenus with Unity's immediate-mode GUI: region
/// picker, EP parameters and ECG parameters. It writes each edit straight into the shared Global
/// component. GUI calls only work inside an OnGUI pass, so the public drawing methods must be
/// called from one, on every GUI event. Which menu shows is held in glo flags (editPathoF, guiE,
/// guiS, guiC); opening one submenu closes the others. Most rows follow one pattern: snapshot the
/// old value, draw minus, text field, plus and reset, and if the value moved, clamp it and push it
/// on.
/// </summary>
public class TutoGuiEdit : MonoBehaviour {

    // icons // for reset, +, and -
    public Texture minusIcon;
    public Texture minusIcon_b; // inactive
    /// <summary>
    /// Drawn on every step-up button. The step size is set per row and runs from 0.001 for the
    /// rest-curve and CV factors up to 10 for the base APD DI limits.
    /// </summary>
    public Texture plusIcon;
    public Texture plusIcon_b;
    /// <summary>
    /// Drawn on every reset button. A click copies the matching ...Def default back into the value,
    /// and the row's usual change test then clamps and applies it like any other edit.
    /// </summary>
    public Texture resetIcon;
    // for standard path settings can_label
    public Texture editIcon;     // edit
    /// <summary>
    /// Replaces editIcon while editPathoF is true, so the button shows whether edit mode is on.
    /// </summary>
    public Texture editIcon_on;  // edit
    /// <summary>
    /// Drawn in place of the edit button when blockGUIF is set or guiEP is off. The button keeps
    /// its position, but a click changes nothing.
    /// </summary>
    public Texture editIcon_g;   // greyed out
    /// <summary>
    /// Used for the export toggle button, whose dropdown offers the server upload.
    /// </summary>
    public Texture exportIcon;   // Export to File / WWW
    /// <summary>
    /// Used twice: alone for the server import button, and together with guiName[58] as text for
    /// the wider local-file import button.
    /// </summary>
    public Texture importIcon;   // Import from File / WWW

    // ojects and components
    private GameObject scr;             // holds global variables
    /// <summary>
    /// Source of ClampParams, Pacing and WWWEcgGui. If any of them is absent, later calls through
    /// cla, pac or ecgG fail.
    /// </summary>
    private GameObject scr2;            // ECG
    /// <summary>
    /// Shared state read and written by every menu: layout sizes bs, bsL and sp, menu flags, and
    /// the per-region parameter arrays that are indexed by glo.AR.
    /// </summary>
    private Global      glo;             // constants etc
    /// <summary>
    /// Used to rebuild derived data after edits (rest APD/CV B values, base cells, lead distances,
    /// EGMs, CT fire cells) and to turn CT-fire highlighting on and off.
    /// </summary>
    private Init        ini;             //
    /// <summary>
    /// Clamp methods are called right after a value changes, before the value is pushed to SimInit
    /// or Init. Several are called per region index.
    /// </summary>
    private ClampParams cla;             //
    /// <summary>
    /// Only its AudioSources snd2, snd3, snd5 and snd8 are used here. They play for open,
    /// close/reset, step and action respectively, and only while glo.sounds is true.
    /// </summary>
    private Marker      mark;            //
    /// <summary>
    /// Its per-cell arrays R and cSize, with count nC and default size, are rewritten by the
    /// highlight methods. R holds the region index each cell is compared against.
    /// </summary>
    private LoadA       lfA;             //
    /// <summary>
    /// Same per-cell R, cSize, nC and size fields as lfA. They are highlighted for region indices
    /// 15–17, 21 and 23–26.
    /// </summary>
    private LoadCT      lfCT;            //
    /// <summary>
    /// Same per-cell fields as lfA. They are highlighted for indices 12–14, 18, 20, 22 and 28.
    /// </summary>
    private LoadV       lfV;             //
    /// <summary>
    /// Provides textWindowAction, used when entering edit mode, and actionAVretro, called once per
    /// AV retrograde toggle.
    /// </summary>
    private TutoGuiActions tutoA;        //
    /// <summary>
    /// Its PESedit(5) is drawn from pacingEditGUI on every pass while glo.paPESe is set.
    /// </summary>
    private TutoGuiPar tutoGP;           //
    /// <summary>
    /// Receives actionPacingE(5) and closeTemporarySinglePacing from the Re-entry button.
    /// </summary>
    private Pacing      pac;             //
    /// <summary>
    /// Receives the simulation-side updates: modDT, modSARate, modAVRate and the AVB2 resets. It
    /// also converts cycle durations to rates for the respiration display.
    /// </summary>
    private SimInit     simI;            //
    /// <summary>
    /// Its P, R and T wave data are rebuilt after a simulation-step change.
    /// </summary>
    private WWWEcgGui   ecgG;            //

    // more aux vars
    private string str, str1;
    /// <summary>
    /// Snapshots taken before a row is drawn. Comparing against them after the buttons and field
    /// shows whether the user changed the value during this GUI pass.
    /// </summary>
    private float preCV, preRate, preThresh;
    private int  preNHood, preDT, preRL;
    private float preAPD;
    private float preC, preBf, preMemW;
    /// <summary>
    /// hiSize 10 and loSize 2 are the cell sizes hiliteRegion writes for cells inside and outside
    /// the chosen region. preDur snapshots the pacing pulse duration.
    /// </summary>
    private int   preDur, hiSize = 10, loSize = 2;
    /// <summary>
    /// Holds one region toggle's state before GUI.Toggle redraws it, so a click can be told apart
    /// from an unchanged toggle.
    /// </summary>
    private bool preTog;
    /// <summary>
    /// prei, pref and preb are reused by many unrelated rows. Each row reloads its snapshot first,
    /// so nothing carries over from the row before.
    /// </summary>
    private int prei;
    private float pref, pref1, pref2;
    private bool preb, preb1, preb2;
    /// <summary>
    /// Float difference tested against glo.small in the region rows, so changes at or below that
    /// threshold are ignored.
    /// </summary>
    private float diff;
    /// <summary>
    /// Integer difference used for the recursion level, where any nonzero change counts.
    /// </summary>
    private int diffi;
    /// <summary>
    /// Holds the text field contents for whichever row is being drawn. It is rebuilt from the
    /// stored value every pass.
    /// </summary>
    private string txt;
    /// <summary>
    /// Loop index shared by the group-sync loops and the EGM refresh loop in both parameter menus.
    /// It is a field, not a local.
    /// </summary>
    int i;
    /// <summary>
    /// Button style picked per state. A string such as "rsqrButton" converts implicitly to the
    /// GUIStyle of that name in the active skin.
    /// </summary>
    private GUIStyle gstyle;
    /// <summary>
    /// Content for the edit button, rebuilt every pass with the icon that matches the current
    /// state.
    /// </summary>
    private GUIContent gcont;



    //------------------------------------------------------------  
    void Awake() {

        // Awake runs before any OnGUI pass, so these references are set before the drawing methods
        // use them. A leading slash makes Find match a root object. If Find returns null, the
        // following GetComponent call throws, so these objects must exist when this component
        // wakes.
        scr   = GameObject.Find("/Scr"); // holds global variables
        glo   = scr.GetComponent<Global>();
        ini   = scr.GetComponent<Init>();

        // A second root object; the clamp, pacing and ECG helpers are all taken from it.
        scr2  = GameObject.Find("/Scr2");
        cla   = scr2.GetComponent<ClampParams>();
        pac   = scr2.GetComponent<Pacing>();
        ecgG  = scr2.GetComponent<WWWEcgGui>();

        // The marker object supplies the click and toggle sounds used throughout the menus.
        mark  = GameObject.Find("/Marker").GetComponent<Marker>();

        // The three fiber loaders are children A, CT and V of the root Fiber object. Each keeps
        // the per-cell region indices and draw sizes.
        lfA   = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfCT  = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
        lfV   = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        // Both tutorial helpers live on the same /Tuto object.
        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
        tutoGP= GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
        // SimInit sits two levels down under EP.
        simI  = GameObject.Find("/EP/SimC").GetComponent<SimInit>();

    }


    // edit menu ------------------------------------------------------------------------------------------
    //
    public void editMenu() {

        // The edit button is placed one left-bar button (bsL) plus spacing to the right, under the
        // top bar: x = 3sp + bsL, y = bs + 3sp. The export, import and local import buttons then
        // each step right by bs from here.
        Vector2 pos = new Vector2(3f * glo.sp + glo.bsL, glo.bs + 3f * glo.sp);

        // When the GUI is blocked or the EP GUI is off, a greyed button is drawn in the same spot
        // and its click is ignored. The bar keeps its layout, and edit mode cannot be entered.
        if (glo.blockGUIF || !glo.guiEP) {
            gcont = new GUIContent(editIcon_g);
            if (GUI.Button(new Rect(pos.x, pos.y, glo.bs, glo.bs), gcont, "rsqButton")) {}
        } else {

            // The icon is chosen from editPathoF before the button is drawn, so on the pass the
            // state flips the old icon is still shown; the next pass shows the new one.
            if (glo.editPathoF) gcont = new GUIContent(editIcon_on);
            else gcont = new GUIContent(editIcon);
            if (GUI.Button(new Rect(pos.x, pos.y, glo.bs, glo.bs), gcont, "rsqButton")) {
                // The flag flips first, so the branch below runs the enter or leave actions for
                // the new state.
                glo.editPathoF = !glo.editPathoF;
                // Entering edit mode closes the tutorial step text, clears visF and raises
                // showABLe. Leaving raises hideABLe instead. This class sets these two flags to
                // true but never clears them.
                if (glo.editPathoF) {
                    glo.tutoTextF = false;                  // clear tuto step text window
                    tutoA.textWindowAction(false);
                    glo.visF = false;
                    glo.showABLe = true;
                    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                } else { // close submenus
                    // Leaving edit mode closes all three submenus. It also removes the CT-fire
                    // highlighting that the ECG menu turns on while open, so no highlight outlives
                    // the menu.
                    glo.guiE = false; glo.guiS = false; glo.guiC = false;
                    ini.unHiliteCTfire();
                    glo.hideABLe = true;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
            }
        }

        // Runs in the same pass that set editPathoF. The export and import buttons therefore
        // appear on the very pass the edit button is clicked.
        if (glo.editPathoF && glo.guiEP) {

            // open and close left side submenus:
            pos.x += glo.bs;
            // The export button sits one button right of the edit button.
            if (GUI.Button(new Rect(pos.x, pos.y, glo.bs, glo.bs), new GUIContent(exportIcon), "rsqButton")) {
                // Outside these two cases the export button is drawn but a click leaves every flag
                // as it was.
                if (glo.productTag == 1 || glo.tutoLevelId == 51) { // currently only local version or tuto
                    // Export, server import and local import are mutually exclusive. Each button
                    // clears the other two flags before flipping its own, so at most one dropdown
                    // row is shown under the bar.
                    glo.impPathoF = false; glo.impLocalPathoF = false; glo.expPathoF = !glo.expPathoF;
                    if (glo.sounds) {
                        if (glo.expPathoF) mark.snd2.GetComponent<AudioSource>().Play();
                        else mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (glo.expPathoF) {
                // The dropdown sits one row below its button and is 5.5 buttons wide. A click
                // raises uploadPathoWWW and closes the dropdown in the same pass; nothing in this
                // class clears the upload flag.
                if (GUI.Button(new Rect(pos.x, pos.y + glo.bs, 5.5f * glo.bs, glo.bs), glo.guiName[56], "rlcrButton")) { // Upload to server
                    glo.uploadPathoWWW = true; // trigger upload
                    glo.expPathoF = false;
                    if (glo.sounds) mark.snd8.GetComponent<AudioSource>().Play();
                }
            }

            pos.x += glo.bs;
            // The server import button is one more button to the right and follows the same
            // exclusive toggle rule as export.
            if (GUI.Button(new Rect(pos.x, pos.y, glo.bs, glo.bs), new GUIContent(importIcon), "rsqButton")) { // import from file/server
                glo.expPathoF = false;
                glo.impLocalPathoF = false;
                glo.impPathoF = !glo.impPathoF;
                if (glo.sounds) {
                    if (glo.impPathoF) mark.snd2.GetComponent<AudioSource>().Play();
                    else mark.snd3.GetComponent<AudioSource>().Play();
                }
            }

            if (glo.impPathoF) {
                // Download raises resetOnLoad together with downloadPathoWWW in one click, then
                // closes the dropdown. The load request therefore never exists without the reset
                // flag.
                if (GUI.Button(new Rect(pos.x, pos.y + glo.bs, 5.5f * glo.bs, glo.bs), glo.guiName[57], "rlcrButton")) { // Download from server
                    glo.resetOnLoad = true; // always reset when loading from file or server
                    glo.downloadPathoWWW = true; //
                    glo.impPathoF = false;
                    if (glo.sounds) mark.snd8.GetComponent<AudioSource>().Play();
                }
            }

            pos.x += glo.bs;
            // The local import button is two buttons wide and shows guiName[58] next to the import
            // icon. Its dropdown below is 7 buttons wide.
            if (GUI.Button(new Rect(pos.x, pos.y, 2 * glo.bs, glo.bs), new GUIContent(glo.guiName[58], importIcon), "rsqButton")) { // import from file
                glo.expPathoF = false;
                glo.impPathoF = false;
                glo.impLocalPathoF = !glo.impLocalPathoF;
                if (glo.sounds) {
                    if (glo.impLocalPathoF) mark.snd2.GetComponent<AudioSource>().Play();
                    else mark.snd3.GetComponent<AudioSource>().Play();
                }
            }

            if (glo.impLocalPathoF) {
                // Raises loadLocalPatho with resetOnLoad, like the server download, and closes the
                // dropdown.
                if (GUI.Button(new Rect(pos.x, pos.y + glo.bs, 7.0f * glo.bs, glo.bs), glo.guiName[59], "rlcrButton")) { // load from local:
                    glo.resetOnLoad = true; // always reset when loading from file or server
                    glo.loadLocalPatho = true;
                    glo.impLocalPathoF = false;
                    if (glo.sounds) mark.snd8.GetComponent<AudioSource>().Play();
                }
            }

            // The Edit label is placed from the EP view width: x = sp + resEPX/2 − bs. For
            // example, resEPX 800, bs 40 and sp 4 give x = 364, and pacingEditGUI places its
            // button to the left of that.
            pos = new Vector2(glo.sp + glo.resEPX / 2f - glo.bs, glo.bs + 3f * glo.sp);
            GUI.Label(new Rect(pos.x, pos.y, 2 * glo.bs, glo.bs), glo.guiName[60], "rLabel"); // Edit: 


        }
    } // EDIT EP PARAMETERS --------------------------
    //------------------------------------------------------------  



    //Pacing -----------------------------------------------------
    //
    public void pacingEditGUI() {
        // x works out to resEPX/2 − 3bs, so the two-button-wide Re-entry button ends one spacing
        // before the Edit label. With resEPX 800, bs 40 and sp 4, it spans 280 to 360 and the
        // label starts at 364.
        Vector2 pos = new Vector2((float)(glo.sp + glo.resEPX / 2f - glo.bs - 2 * glo.bs - glo.sp),
                                  (float)(glo.bs  + 3 * glo.sp));
        // The highlighted style is used while paEF is on, so the button shows the pacing state
        // without a separate icon.
        if (glo.paEF) gstyle = "rsqrButton"; else gstyle = "rsqButton";
        if (GUI.Button(new Rect(pos.x, pos.y, 2 * glo.bs, glo.bs), glo.guiName[75], gstyle)) { // Re-entry
            // paEF flips, and paF[5] copies it before actionPacingE(5) is called. The stored flag
            // is therefore already the new state when that call runs.
            glo.paEF = !glo.paEF;
            glo.paF[5] = glo.paEF;
            pac.actionPacingE(5);
            // Turning Re-entry on while paPESu is set clears paPESu and closes the temporary
            // single pacing, so the two modes are not left on together. Turning it off leaves
            // paPESu alone.
            if (glo.paEF && glo.paPESu) {
                glo.paPESu = false;
                pac.closeTemporarySinglePacing();
            }
            if (glo.sounds) {
                if (glo.paEF) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
        }
        // Drawn on every pass while paPESe is set, whether or not the Re-entry button was clicked
        // in this pass.
        if (glo.paPESe) tutoGP.PESedit(5);
    } // PACING   ------------------------------------------------
    //------------------------------------------------------------  



    //------------------------------------------------------------  
    public void regions() {
        // RE is the first of three 1.5-button-wide submenu buttons in the second row. EP follows
        // at 1.5bs + 3sp and ECG at 3bs + 4sp, matching the positions set in EPparams and
        // ECGparams.
        Vector2 pos = new Vector2(2 * glo.sp, 2 * glo.bs + 4f * glo.sp);
        if (GUI.Button(new Rect(pos.x, pos.y, 1.5f * glo.bs, glo.bs), "RE", "rsqButton")) {
            // Opening the region menu closes the EP and ECG menus and the pathology menu, and
            // removes CT-fire highlighting. Closing it only flips guiE.
            glo.guiE = !glo.guiE;
            if (glo.guiE) { glo.guiS = false; glo.guiC = false; glo.pathoMenuF = false; ini.unHiliteCTfire(); }
            if (glo.sounds) {
                if (glo.guiE) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
        }

        if (glo.guiE) {
            // Each region index below is given a fixed grid cell. Rows step by bs + sp and columns
            // by 2(bs + sp); for example, j = 3 gives x = 2sp + 2(bs + sp) and y = 3bs + 5sp, just
            // under the RE button.
            pos = new Vector2(0, 0);
            // Runs for indices 0 to regN − 1, so regStr and regF must hold at least regN entries.
            for (int j = 0; j < glo.regN; j++) {
                if (j >= 2 && j <= 3) { pos.x = 2 * glo.sp + 2 * (j - 2) * (glo.bs + glo.sp); pos.y = 3 * glo.bs + 5 * glo.sp; } // AR/AL
                else if (j == 19) { pos.x = 2 * glo.sp; pos.y = 4 * glo.bs + 6 * glo.sp; } // rA
                else if (j >= 0 && j <= 1) { pos.x = 2 * glo.sp + 2 * (j) * (glo.bs + glo.sp); pos.y = 5 * glo.bs + 7 * glo.sp; } // cSAN/rSAN
                else if (j >= 4 && j <= 7) { pos.x = 2 * glo.sp + 2 * (j - 4) * (glo.bs + glo.sp); pos.y = 6 * glo.bs + 8 * glo.sp; } // crAB/cLAB/rRAB/rLAB
                else if (j >= 8 && j <= 11) { pos.x = 2 * glo.sp + 2 * (j - 8) * (glo.bs + glo.sp); pos.y = 7 * glo.bs + 9 * glo.sp; } // lRAB/lLAB/rtRAB/rtLAB
                else if (j == 21) { pos.x = 2 * glo.sp; pos.y = 8 * glo.bs + 10 * glo.sp; } // lAC
                else if (j == 15) { pos.x = 2 * glo.sp; pos.y = 9 * glo.bs + 11 * glo.sp; } // cAC/dCT
                else if (j == 16) { pos.x = 2 * glo.bs + 4 * glo.sp; pos.y = 9 * glo.bs + 11 * glo.sp; } // rAC/dCT
                else if (j == 17) { pos.x = 4 * glo.bs + 6 * glo.sp; pos.y = 9 * glo.bs + 11 * glo.sp; } // LAC/dCT
                else if (j == 25) { pos.x = 6 * glo.bs + 8 * glo.sp; pos.y = 9 * glo.bs + 11 * glo.sp; } // RPC/dCT
                else if (j == 26) { pos.x = 8 * glo.bs + 10 * glo.sp; pos.y = 9 * glo.bs + 11 * glo.sp; } // LPC/dCT
                else if (j == 18) { pos.x = 2 * glo.sp; pos.y = 10 * glo.bs + 12 * glo.sp; } // rAF
                else if (j == 22) { pos.x = 2 * glo.bs + 4 * glo.sp; pos.y = 10 * glo.bs + 12 * glo.sp; } // lAF
                else if (j == 20) { pos.x = 2 * glo.sp; pos.y = 11 * glo.bs + 13 * glo.sp; } // rV
                else if (j >= 12 && j <= 14) { pos.x = 2 * glo.sp + 2 * (j - 12) * (glo.bs + glo.sp); pos.y = 12 * glo.bs + 14 * glo.sp; } // cRBB/lRBB/dVF
                else if (j >= 27 && j <= 28) { pos.x = 2 * glo.sp + 2 * (j - 27) * (glo.bs + glo.sp); pos.y = 13 * glo.bs + 15 * glo.sp; } // cRBBp/lRBBp
                // Indices 23 and 24 get no toggle, so they cannot be selected here.
                if (j != 23 && j != 24) {
                    // GUI.Toggle returns the new state. Comparing it with preTog turns a click
                    // into exactly one activate or deactivate call, which makes the toggles behave
                    // as radio buttons.
                    preTog = glo.regF[j];
                    glo.regF[j] = GUI.Toggle(new Rect(pos.x, pos.y, 2 * glo.bs, glo.bs), glo.regF[j], glo.regStr[j], "toggle");
                    if (glo.regF[j] != preTog) {
                        // Checking a different region goes through RBactivate, which turns every
                        // other flag off. Unchecking the active region clears all flags and sets
                        // AR to −1.
                        if (glo.regF[j]) RBactivate(j);
                        else RBdeactivate();
                        if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
    } // regions
    //------------------------------------------------------------------------------------
    public void RBactivate(int j) { // radio button

        // The old highlight is undone first so sizes from the previous region do not linger.
        // Switching from 5 to 20, for example, would otherwise leave atrial cells at 10 or 2,
        // because hiliteRegion(20) touches only V cells.
        unHiliteRegions();

        // AR is what EPparams reads to decide which region's rows to draw. j must lie between 0
        // and regN − 1 for the array writes to be valid.
        glo.AR = j; // active region index is AR
        // Clearing every other flag keeps exactly one regF entry true while AR is set.
        for (int i = 0; i < glo.regN; i++) { // deactivate others
            if (i != glo.AR) glo.regF[i] = false; // others are off
        }
        // Highlighting runs last, after AR and the flags are settled, using the same index.
        hiliteRegion(glo.AR);
    }
    //------------------------------------------------------------------------------------
    public void RBdeactivate() {

        // AR = −1 makes EPparams show the no-region label and stop before any region row.
        glo.AR = -1;
        unHiliteRegions();

        // Every flag is cleared, including the one just unchecked, so regF agrees with AR = −1.
        for (int j = 0; j < glo.regN; j++) {
            glo.regF[j] = false; // all are off
        }
    }
    //------------------------------------------------------------------------------------
    public void hiliteRegion(int ar) {

        int j;
        // For one atrial index, cells whose R equals it grow to hiSize (10) and all other atrial
        // cells shrink to loSize (2); V and CT cells keep the sizes unHiliteRegions gave them.
        // With ar = 5, a cell with R 5 gets 10 and one with R 4 gets 2.
        if ((ar >= 0 && ar <= 11) || ar == 27) { // atria
            for (j = 0; j < lfA.nC; j++) {       // hilite
                if (lfA.R[j] == ar) lfA.cSize[j] = hiSize;
                else lfA.cSize[j] = loSize;
            }
        }
        // Index 19 does no per-cell test: every atrial cell gets hiSize.
        if (ar == 19) { //atria
            for (j = 0; j < lfA.nC; j++) { // hilite
                lfA.cSize[j] = hiSize;
            }
        }
        // ventricles
        if (ar == 18 || ar == 22 || (ar >= 12 && ar <= 14) || ar == 28) {
            // The same in/out rule applied to V cells, for indices 12–14, 18, 22 and 28.
            for (j = 0; j < lfV.nC; j++) { // hilite
                if (lfV.R[j] == ar) lfV.cSize[j] = hiSize;
                else lfV.cSize[j] = loSize;
            }
        }
        // Index 20 enlarges every V cell, mirroring 19 for the atria.
        if (ar == 20) { // ventricle
            for (j = 0; j < lfV.nC; j++) { // hilite
                lfV.cSize[j] = hiSize;
            }
        }
        // CT
        if ((ar >= 15 && ar <= 17) || (ar >= 23 && ar <= 26)) { // CT
            for (j = 0; j < lfCT.nC; j++) { // hilite
                if (lfCT.R[j] == ar) lfCT.cSize[j] = hiSize;
                else lfCT.cSize[j] = loSize;
            }
        }
        // Index 21 has no per-cell test; every CT cell gets hiSize.
        if (ar == 21) { // LAC
            for (j = 0; j < lfCT.nC; j++) { // hilite
                lfCT.cSize[j] = hiSize;
            }
        }
    }
    //------------------------------------------------------------------------------------
    public void unHiliteRegions() {

        int j;
        // Each cell goes back to its fiber's own size rather than to hiSize or loSize. The V and
        // CT sizes pass through an int cast before being stored in cSize.
        for (j = 0; j < lfA.nC; j++) lfA.cSize[j] = lfA.size; // hilite depletes; so switch off

        for (j = 0; j < lfV.nC; j++) lfV.cSize[j] = (int)lfV.size; // hilite depletes; so switch off

        for (j = 0; j < lfCT.nC; j++) lfCT.cSize[j] = (int)lfCT.size; // hilite depletes; so switch off
    } //------------------------------------------------------------------------------------


    //
    public void EPparams() {

        Vector2 pos;
        // Column layout shared by most rows: a label w1 = 5bs wide, then minus at wp2, a 2bs text
        // field at wp3, plus at wp4 and reset at wp5. With bs 40 and sp 4 this gives wp1 8, wp2
        // 208, wp3 240, wp4 320, wp5 352 and a first row at ht 140.
        int w1 = 5 * glo.bs, w2 = glo.bs - 2 * glo.sp, 
            w4 = 2 * glo.bs, w5 = glo.bs - 2 * glo.sp, w6 = glo.bs - glo.sp,
            wp1 = 2 * glo.sp, wp2 = wp1 + w1, wp3 = wp2 + w2, wp4 = wp3 + w4, wp5 = wp4 + w5,
            ht = 3 * glo.bs + 5 * glo.sp;
        // CurrentCulture is read-only, so it is cloned before its decimal separator is changed.
        // Forcing "." lets float.TryParse accept a dot in every locale.
        System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
        ci.NumberFormat.NumberDecimalSeparator = ".";

        // The EP button sits right of RE in the same row.
        pos = new Vector2(1.5f * glo.bs + 3 * glo.sp, 2 * glo.bs + 4 * glo.sp);

        if (GUI.Button(new Rect(pos.x, pos.y, 1.5f * glo.bs, glo.bs), "EP", "rsqButton")) {
            // Opening the EP menu closes the region and ECG menus and the pathology menu, and
            // removes CT-fire highlighting.
            glo.guiS = !glo.guiS;
            if (glo.guiS) { glo.guiE = false; glo.guiC = false; glo.pathoMenuF = false; ini.unHiliteCTfire(); }
            if (glo.sounds) {
                if (glo.guiS) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
        }

        // Rows are drawn only while guiS is set. Each row advances ht by bs, so a row that is
        // skipped, such as the step or pacing row, moves every later row up.
        if (glo.guiS) {

            // DT
            if (glo.dF) { // start with Dt
                // preDT is taken before any control, so one comparison after reset catches minus,
                // plus, reset or typing in the same pass.
                preDT = glo.dT;
                // label
                GUI.Label(new Rect(wp1, ht, w1, w5), "Sim. Step (ms)", "wLabel");
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.dT -= 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.dT.ToString();
                // The field accepts at most 2 characters, so typed steps stay between −9 and 99
                // before clamping. An empty field keeps the old dT through parseInt.
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.dT = parseInt(txt, glo.dT);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.dT += 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.dT = glo.dTDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                
                // The clamp runs before modDT so the simulation receives the bounded step. The ECG
                // P, R and T wave data are rebuilt after that.
                if (glo.dT != preDT) { // if changed: maybe clamp, ...
                    cla.clampDT();
                    simI.modDT();
                    ecgG.initPwave(); ecgG.initRwave(); ecgG.initTwave(); // recalc as calculation of these quantities partly depends on cycle length

                }
                ht += glo.bs;
            }

            // SA RATE
            preb = glo.saF;
            // Only the toggle state gates the row. preb is written before it, but nothing here
            // reacts when the toggle itself changes.
            glo.saF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.saF, "SA Rate (bpm)", "toggle");
            if (glo.saF == true) {
                preRate = glo.SARate;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.SARate -= 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                // The field shows SARate rounded, and parsing writes that integer back, so a
                // fractional rate becomes whole as soon as the row draws. For example, 72.6 shows
                // "73", SARate becomes 73, and the 0.4 change triggers clampSA and modSARate.
                txt = Mathf.RoundToInt(glo.SARate).ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.SARate = parseInt(txt, Mathf.RoundToInt(glo.SARate));
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.SARate += 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.SARate = glo.SARateDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Any nonzero change counts here, including one caused by the rounding above.
                if (Mathf.Abs(glo.SARate - preRate) > 0) {
                    cla.clampSA();
                    simI.modSARate(glo.SARate, true); // rewrite scrA.sc.cycleDur_ms and APDSA if in sinus rhythm (params[0]==0)
                }
            }

            // AVBlock on/off
            ht += glo.bs;
            // Writes avBlockF only; nothing in this method reacts when it changes.
            glo.avBlockF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.avBlockF, "AV On/Off", "toggle");

            ht += glo.bs;
            // AV RATE
            preb = glo.avF;
            // Same layout and rounding behaviour as the SA row, one row further down.
            glo.avF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.avF, "AVN Rate (bpm)", "toggle");
            if (glo.avF == true) {
                preRate = glo.AVRate;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.AVRate -= 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = Mathf.RoundToInt(glo.AVRate).ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.AVRate = parseInt(txt, Mathf.RoundToInt(glo.AVRate));
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.AVRate += 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.AVRate = glo.AVRateDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // clampAV bounds the rate before modAVRate receives it, in the same order as the
                // SA row.
                if (Mathf.Abs(glo.AVRate - preRate) > 0) {
                    cla.clampAV();
                    simI.modAVRate(glo.AVRate);
                }
            }

            // AVretroF
            ht += glo.bs;
            preb = glo.AVretroF;
            // Only a change of state calls actionAVretro, so it runs once per click rather than
            // once per pass.
            glo.AVretroF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.AVretroF, "AVN Retro-grade", "toggle");
            if (glo.AVretroF != preb) {
                tutoA.actionAVretro();
            }

            
            // AVFP/AVSP
            wp1 += wp5 + w2 + 2 * glo.sp; wp2 += wp5 + w2 + 2 * glo.sp;
            // The AV pathway toggles go in a second column: wp1 and wp2 shift right by wp5 + w2 +
            // 2sp, and ht steps back one row. AVFP then sits beside AVN Rate and AVSP beside AVN
            // Retro-grade; with bs 40 and sp 4 the shift is 392, putting wp1 at 400.
            ht -= glo.bs;
            // AVFP
            preb = glo.AVFP;
            glo.AVFP = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.AVFP, "AVN Fast Pathway", "toggle");
            // Reset sits right after the toggle, at the shifted wp2. These two flags have no
            // minus, plus or text field.
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.AVFP = glo.AVFPdef;
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // AVSP
            ht += glo.bs;
            preb = glo.AVSP;
            glo.AVSP = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.AVSP, "AVN Slow Pathway", "toggle");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.AVSP = glo.AVSPdef;
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // Shifting back restores the first column before the pacing row. Any row added between
            // the two shifts would land in the second column.
            wp1 -= wp5 + w2 + 2 * glo.sp; wp2 -= wp5 + w2 + 2 * glo.sp;


            // PACING pulse duration
            ht += glo.bs;
            // paS picks which pacing slot's pulse duration is edited. The row appears only while
            // that slot's paF flag is on, and advances ht only then.
            if (glo.paF[glo.paS]) { // if for SA/AV pacing is on...
                preDur = glo.paDur[glo.paS];
                GUI.Label(new Rect(wp1, ht, w1, w5), "Pacing Pulse (ms)", "wLabel");
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.paDur[glo.paS]--; 
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.paDur[glo.paS].ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.paDur[glo.paS] = parseInt(txt, glo.paDur[glo.paS]);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.paDur[glo.paS]++; 
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.paDur[glo.paS] = glo.paDurDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Only the selected slot is clamped, through clampPADUR(paS).
                if (glo.paDur[glo.paS] != preDur) {
                    cla.clampPADUR(glo.paS);
                }
                ht += glo.bs;
            }

            // Ischaemia
            preb = glo.ischF; 
            // The ischaemia controls share one row, so wp1 walks right by each control's width
            // instead of using wp2 to wp5. It is reset after the block.
            glo.ischF = GUI.Toggle(new Rect(wp1, ht, 3 * glo.bs, w5), glo.ischF, "Ischaemia", "toggle");
            if (glo.ischF) { // if for ischaemia is on...
                pref = glo.ischStenosis;
                wp1 += 3 * glo.bs;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    // The step buttons keep the stenosis within ischStenMin to ischStenMax
                    // themselves; no ClampParams call follows in this block.
                    glo.ischStenosis -= 0.1f;
                    if (glo.ischStenosis < glo.ischStenMin) glo.ischStenosis = glo.ischStenMin;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.ischStenosis.ToString();
                wp1 += w2;
                txt = GUI.TextField(new Rect(wp1, ht, w4, w6), txt, 5, "textfield");
                // The dot-separator culture built above is passed in, so "0.5" parses the same way
                // in every locale.
                glo.ischStenosis = parseFloat(txt, glo.ischStenosis, ci);
                wp1 += w4;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.ischStenosis += 0.1f;
                    if (glo.ischStenosis > glo.ischStenMax) glo.ischStenosis = glo.ischStenMax;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                wp1 += w2;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.ischStenosis = glo.ischStenosisDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Nothing is pushed directly: any stenosis change larger than glo.small only
                // raises resetIschemia.
                diff = glo.ischStenosis - pref;
                if (Mathf.Abs(diff) > glo.small) glo.resetIschemia = true; /* action */
                preb1 = glo.ischAPDF;
                wp1 += w2 + glo.sp;
                // Flipping the APD toggle raises resetIschemia even when the scale value is
                // unchanged.
                glo.ischAPDF = GUI.Toggle(new Rect(wp1, ht, 2 * glo.bs, w5), glo.ischAPDF, "APD", "toggle");
                if (glo.ischAPDF != preb1) glo.resetIschemia = true; /* action */
                pref1 = glo.ischAPDSc;
                wp1 += 2 * glo.bs;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.ischAPDSc -= 0.1f;
                    // The APD and CV scales share one range, ischSCmin to ischSCmax, enforced here
                    // by the step buttons.
                    if (glo.ischAPDSc < glo.ischSCmin) glo.ischAPDSc = glo.ischSCmin;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.ischAPDSc.ToString();
                wp1 += w2;
                txt = GUI.TextField(new Rect(wp1, ht, w4, w6), txt, 5, "textfield");
                glo.ischAPDSc = parseFloat(txt, glo.ischAPDSc, ci);
                wp1 += w4;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.ischAPDSc += 0.1f;
                    if (glo.ischAPDSc > glo.ischSCmax) glo.ischAPDSc = glo.ischSCmax;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                wp1 += w2;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    // Both scale resets use the same default, ischScDef.
                    glo.ischAPDSc = glo.ischScDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                diff = glo.ischAPDSc - pref1;
                if (Mathf.Abs(diff) > glo.small) glo.resetIschemia = true; /* action */
                preb2 = glo.ischCVF;
                wp1 += w2 + glo.sp;
                glo.ischCVF = GUI.Toggle(new Rect(wp1, ht, 2 * glo.bs, w5), glo.ischCVF, "CV", "toggle");
                // The CV toggle and the CV scale below raise the same resetIschemia flag as the
                // APD controls.
                if (glo.ischCVF != preb2) glo.resetIschemia = true; /* action */
                pref2 = glo.ischCVSc;
                wp1 += 2 * glo.bs;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.ischCVSc -= 0.1f;
                    if (glo.ischCVSc < glo.ischSCmin) glo.ischCVSc = glo.ischSCmin;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.ischCVSc.ToString();
                wp1 += w2;
                txt = GUI.TextField(new Rect(wp1, ht, w4, w6), txt, 5, "textfield");
                glo.ischCVSc = parseFloat(txt, glo.ischCVSc, ci);
                wp1 += w4;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.ischCVSc += 0.1f;
                    if (glo.ischCVSc > glo.ischSCmax) glo.ischCVSc = glo.ischSCmax;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                wp1 += w2;
                if (GUI.Button(new Rect(wp1, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.ischCVSc = glo.ischScDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                diff = glo.ischCVSc - pref2;
                if (Mathf.Abs(diff) > glo.small) glo.resetIschemia = true; /* action */
            } // ----- if for ischaemia------------------------------------------------------------
            // wp1 returns to the left column, because the ischaemia row moved it all the way
            // across.
            wp1 = 2 * glo.sp; // x
            ht += glo.bs;

            // NOW HOOD SPECIFIC PARAMETERS
            if (glo.AR == -1) /* no region Active: */ {
                str = "NO REGION SELECTED";
                GUI.Label(new Rect(2 * glo.sp, ht, 6 * glo.bs, glo.bs), str, "wLabel");
                return;
            }

            // ar indexes every per-region array below; it comes from RBactivate and lies between 0
            // and regN − 1.
            int ar = glo.AR; // shorthand
            str = "SELECTED REGION: " + glo.regStr[ar];
            GUI.Label(new Rect(2 * glo.sp, ht, 8 * glo.bs, glo.bs), str, "wLabel");

            // DEP_THRESH
            ht += glo.bs;
            // preThresh keeps the stored unit value, so the change test below compares units, not
            // millivolts.
            preThresh = glo.depoThresh[ar];    // holds units
            float realDepolThresh = glo.depoThresh[ar] * 110f - 90; // realDepolThresh in mV (-90 to 20 mV)
            GUI.Label(new Rect(wp1, ht, w1, w5), "Dep. Thresh. (mV)", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                realDepolThresh--;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            // Rounding to whole millivolts and parsing back happens on every pass. Units 0.25 give
            // −62.5 mV, RoundToInt rounds halves to even to −62, and storing gives (−62 + 90)/110
            // ≈ 0.2545. That shift of about 0.0045 reaches the clamp and sync below only if it
            // exceeds glo.small.
            txt = Mathf.RoundToInt(realDepolThresh).ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
            realDepolThresh = parseInt(txt, Mathf.RoundToInt(realDepolThresh));
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                realDepolThresh++;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                // The reset default is stored in units, so it is converted to millivolts before
                // the shared write-back below.
                realDepolThresh = glo.depoThreshDef[ar] * 110f - 90;
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // This converts the edited millivolt value back to units with the inverse mapping. For
            // example, -35 mV gives (-35 + 90) / 110 = 0.5. The text field goes through RoundToInt
            // and Int32.TryParse, so the stored value always lands on a whole-millivolt step (a
            // multiple of 1/110 unit).
            glo.depoThresh[ar] = (realDepolThresh + 90) / 110.0f;        

            diff = glo.depoThresh[ar] - preThresh;
            // Sync and clamping run only when the threshold moved by more than glo.small.
            if (Mathf.Abs(diff) > glo.small) { 

                // keep regions in sync:
                cla.clampDepoThresh(ar);    // need to do it for Crista

                // Index 19 spreads its value to indices 0–11 except 2 and 3, clamping each under
                // its own index. Index 20 spreads to 12–14, and 21 to 15–17 plus 25 and 26. The
                // source is clamped first, so every copy starts from a bounded value.
                if (ar == 19) {                   // for all A (but pectinate for which it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {   // apart from PECt = 19
                            glo.depoThresh[i] = glo.depoThresh[ar];
                            cla.clampDepoThresh(i);
                        }
                    }
                }
                else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.depoThresh[i] = glo.depoThresh[ar];
                        cla.clampDepoThresh(i);
                    }
                }
                else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.depoThresh[i] = glo.depoThresh[ar];
                        cla.clampDepoThresh(i);
                    }
                    glo.depoThresh[25] = glo.depoThresh[ar]; // right Pur recess
                    cla.clampDepoThresh(25);
                    glo.depoThresh[26] = glo.depoThresh[ar]; // left  Pur recess
                    cla.clampDepoThresh(26);
                }
            }
            ht += glo.bs;

            // NHOOD
            preNHood = glo.nHood[ar];
            // The neighbourhood row is integer-valued, with a 2-character field.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Hood", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.nHood[ar] -= 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.nHood[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.nHood[ar] = parseInt(txt, glo.nHood[ar]);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.nHood[ar] += 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.nHood[ar] = glo.nHoodDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // Only the source index is clamped. Group copies take the clamped value without a
            // per-index clamp call.
            if (glo.nHood[ar] != preNHood) {
                cla.clampNHood(ar);
                if (ar == 19) {                  // for all A 
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.nHood[i] = glo.nHood[ar];
                        } // don't change for PECt (which will get the same as crA)
                    }
                    // An edit at 19, 20 or 21 raises CVModAll; an edit at any other index raises
                    // CVMod.
                    glo.CVModAll = true;
                }
                else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) glo.nHood[i] = glo.nHood[ar];
                    glo.CVModAll = true;
                }
                else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) glo.nHood[i] = glo.nHood[ar];
                    glo.nHood[25] = glo.nHood[ar]; // right Pur recess
                    glo.nHood[26] = glo.nHood[ar]; // left  Pur recess
                    glo.CVModAll = true;
                }
                else glo.CVMod = true;
            }
            ht += glo.bs;

            // RECUR_LEVEL
            preRL = glo.RL[ar];
            // Recursion level is integer-valued with a 2-character field, and diffi below catches
            // any nonzero change.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Recur. Level", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.RL[ar] -= 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.RL[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.RL[ar] = parseInt(txt, glo.RL[ar]);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.RL[ar] += 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.RL[ar] = glo.RLDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }

            diffi = glo.RL[ar] - preRL;
            if (diffi != 0) { 

                // keep regions in sync:
                cla.clampRL(ar);                      // need to do it for Crista

                // Same three groups as the threshold, with clampRL called under each copied index
                // after the source is clamped.
                if (ar == 19) {                       // for all A (but pectinate for which it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {       // apart from PECt = 19
                            glo.RL[i] = glo.RL[ar];
                            cla.clampRL(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.RL[i] = glo.RL[ar];
                        cla.clampRL(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.RL[i] = glo.RL[ar];
                        cla.clampRL(i);
                    }
                    glo.RL[25] = glo.RL[ar];            // right Pur recess
                    cla.clampRL(25);
                    glo.RL[26] = glo.RL[ar];            // left  Pur recess
                    cla.clampRL(26);
                }
            }
            ht += glo.bs;

            // APD
            preAPD = glo.APDepi[ar];
            wp1 = 2 * glo.sp; // x

            // different labels: APD epi for Pur apices
            if (ar == 12 || ar == 13) str1 = "APD epi (ms)";
            else str1 = "APD (ms)";
            // Indices 12 and 13 are labelled "APD epi" because they also get an APD endo row
            // below. Other indices show plain "APD".
            GUI.Label(new Rect(wp1, ht, w1, w5), str1, "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.APDepi[ar] -= 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.APDepi[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
            // The field shows APDepi unrounded. A fractional value such as "250.5" fails
            // Int32.TryParse, so the fallback RoundToInt(250.5) = 250 (half to even) is stored,
            // and the 0.5 change then clamps and recomputes.
            glo.APDepi[ar] = parseInt(txt, Mathf.RoundToInt(glo.APDepi[ar]));
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.APDepi[ar] += 1;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.APDepi[ar] = glo.APDepiDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.APDepi[ar] - preAPD;
            
            // restAPDB depends on the APD, so calcRestAPDB runs after the clamp, for the source
            // and again for every copied index.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampAPDepi(ar);
                glo.restAPDB[ar] = ini.calcRestAPDB(ar);

                // keep regions in sync:
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.APDepi[i] = glo.APDepi[ar];
                            cla.clampAPDepi(i);
                            glo.restAPDB[i] = ini.calcRestAPDB(i);
                        }
                    }
                    // As with Hood, group edits raise APDModAll and single-region edits raise
                    // APDMod.
                    glo.APDModAll = true;
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.APDepi[i] = glo.APDepi[ar];
                        cla.clampAPDepi(i);
                        glo.restAPDB[i] = ini.calcRestAPDB(i);
                    }
                    glo.APDModAll = true;
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.APDepi[i] = glo.APDepi[ar];
                        cla.clampAPDepi(i);
                        glo.restAPDB[i] = ini.calcRestAPDB(i);
                    }
                    glo.APDepi[25] = glo.APDepi[ar];
                    cla.clampAPDepi(25);
                    glo.restAPDB[25] = ini.calcRestAPDB(25);
                    glo.APDepi[26] = glo.APDepi[ar];
                    cla.clampAPDepi(26);
                    glo.restAPDB[26] = ini.calcRestAPDB(26);
                    glo.APDModAll = true;
                } else glo.APDMod = true;
            }
            ht += glo.bs;

            // APD_ENDO for Pur apices and AVN
            if (ar == 12 || ar == 13 || ar == 20) {
                // The endo row exists only for 12, 13 and 20. For other indices ht is not
                // advanced, so the rows below move up one row.
                preAPD = glo.APDendo[ar];
                GUI.Label(new Rect(wp1, ht, w1, w5), "APD endo (ms)", "wLabel");
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.APDendo[ar] -= 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.APDendo[ar].ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.APDendo[ar] = parseInt(txt, Mathf.RoundToInt(glo.APDendo[ar]));
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.APDendo[ar] += 1;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.APDendo[ar] = glo.APDendoDef[ar];
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                diff = glo.APDendo[ar] - preAPD;
                if (Mathf.Abs(diff) > glo.small) {
                    cla.clampAPDendo(ar);
                    // An edit at 20 is copied to 12 and 13, not 14, and restAPDB is recomputed for
                    // each copy before APDModAll is raised.
                    if (ar == 20) {                     // do it for AVN
                        for (i = 12; i <= 13; i++) {     // do it for septal Pur also for AVN
                            glo.APDendo[i] = glo.APDendo[ar];
                            cla.clampAPDendo(i);
                            glo.restAPDB[i] = ini.calcRestAPDB(i);
                        }
                        glo.APDModAll = true;
                    } else glo.APDMod = true;
                }
                ht += glo.bs;
            } // else, no endo


            // REST_APD B
            preBf = glo.restAPDBf[ar];
            // The rest APD B factor steps by 0.001; the field holds up to 6 characters.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Rest. APD B", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.restAPDBf[ar] -= 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.restAPDBf[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 6, "textfield");
            glo.restAPDBf[ar] = parseFloat(txt, glo.restAPDBf[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.restAPDBf[ar] += 0.001f;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.restAPDBf[ar] = glo.restAPDBfDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.restAPDBf[ar] - preBf;
            // A B change is clamped and then restAPDB is recomputed for the source and each group
            // member, matching the APD row's order.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampAPDBf(ar);
                glo.restAPDB[ar] = ini.calcRestAPDB(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.restAPDBf[i] = glo.restAPDBf[ar];
                            cla.clampAPDBf(i);
                            glo.restAPDB[i] = ini.calcRestAPDB(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.restAPDBf[i] = glo.restAPDBf[ar];
                        cla.clampAPDBf(i);
                        glo.restAPDB[i] = ini.calcRestAPDB(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.restAPDBf[i] = glo.restAPDBf[ar];
                        cla.clampAPDBf(i);
                        glo.restAPDB[i] = ini.calcRestAPDB(i);
                    }
                    glo.restAPDBf[25] = glo.restAPDBf[ar];
                    cla.clampAPDBf(25);
                    glo.restAPDB[25] = ini.calcRestAPDB(25);
                    glo.restAPDBf[26] = glo.restAPDBf[ar];
                    cla.clampAPDBf(26);
                    glo.restAPDB[26] = ini.calcRestAPDB(26);
                }
            }
            ht += glo.bs;


            // REST_APD C
            preC = glo.restAPDC[ar];
            // Rest APD C steps by 0.001 like B.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Rest. APD C", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.restAPDC[ar] -= 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.restAPDC[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 6, "textfield");
            glo.restAPDC[ar] = parseFloat(txt, glo.restAPDC[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.restAPDC[ar] += 0.001f;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.restAPDC[ar] = glo.restAPDCDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.restAPDC[ar] - preC;
            // A C change only clamps and copies to the group; unlike B, it triggers no restAPDB
            // recompute in this method.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampAPDC(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.restAPDC[i] = glo.restAPDC[ar];
                            cla.clampAPDC(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.restAPDC[i] = glo.restAPDC[ar];
                        cla.clampAPDC(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.restAPDC[i] = glo.restAPDC[ar];
                        cla.clampAPDC(i);
                    }
                    glo.restAPDC[25] = glo.restAPDC[ar];
                    cla.clampAPDC(25);
                    glo.restAPDC[26] = glo.restAPDC[ar];
                    cla.clampAPDC(26);
                }
            }
            ht += glo.bs;


            // CV
            preCV = glo.CV[ar];
            // CV is edited in m/s steps of 0.001, with a 6-character field.
            GUI.Label(new Rect(wp1, ht, w1, w5), "CV (m/s)", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.CV[ar] -= 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.CV[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 6, "textfield");
            glo.CV[ar] = parseFloat(txt, glo.CV[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.CV[ar] += 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.CV[ar] = glo.CVDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.CV[ar] - preCV;
            // After the clamp, restCVB is recomputed from the new CV, for the source and for each
            // group copy.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampCV(ar);
                glo.restCVB[ar] = ini.calcRestCVB(ar);

                // Index 3 also copies its CV into avCV. Being 3, it takes none of the group
                // branches.
                if (ar == 3) { // AVC u1CV
                    glo.avCV = glo.CV[ar];
                }
                else if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.CV[i] = glo.CV[ar];
                            cla.clampCV(i);
                            glo.restCVB[i] = ini.calcRestCVB(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.CV[i] = glo.CV[ar];
                        cla.clampCV(i);
                        glo.restCVB[i] = ini.calcRestCVB(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.CV[i] = glo.CV[ar];
                        cla.clampCV(i);
                        glo.restCVB[i] = ini.calcRestCVB(i);
                    }
                    glo.CV[25] = glo.CV[ar];
                    cla.clampCV(25);
                    glo.restCVB[25] = ini.calcRestCVB(25);
                    glo.CV[26] = glo.CV[ar];
                    cla.clampCV(26);
                    glo.restCVB[26] = ini.calcRestCVB(26);
                }
                // CVMod is raised for every CV change, whether a group or a single region was
                // edited.
                glo.CVMod = true; /* action */
            }
            ht += glo.bs;


            // REST_CV B
            preBf = glo.restCVBf[ar];
            // Rest CV B mirrors rest APD B: 0.001 steps, clamp, then a restCVB recompute.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Rest CV B", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.restCVBf[ar] -= 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.restCVBf[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 6, "textfield");
            glo.restCVBf[ar] = parseFloat(txt, glo.restCVBf[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.restCVBf[ar] += 0.001f;
                if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.restCVBf[ar] = glo.restCVBfDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.restCVBf[ar] - preBf;
            // The source is clamped and restCVB recomputed before the group copies, each of which
            // gets the same two steps.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampCVBf(ar);
                glo.restCVB[ar] = ini.calcRestCVB(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.restCVBf[i] = glo.restCVBf[ar];
                            cla.clampCVBf(i);
                            glo.restCVB[i] = ini.calcRestCVB(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.restCVBf[i] = glo.restCVBf[ar];
                        cla.clampCVBf(i);
                        glo.restCVB[i] = ini.calcRestCVB(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.restCVBf[i] = glo.restCVBf[ar];
                        cla.clampCVBf(i);
                        glo.restCVB[i] = ini.calcRestCVB(i);
                    }
                    glo.restCVBf[25] = glo.restCVBf[ar];
                    cla.clampCVBf(25);
                    glo.restCVB[25] = ini.calcRestCVB(25);
                    glo.restCVBf[26] = glo.restCVBf[ar];
                    cla.clampCVBf(26);
                    glo.restCVB[26] = ini.calcRestCVB(26);
                }
            }
            ht += glo.bs;


            // REST_CV C
            preC = glo.restCVC[ar];
            // Rest CV C steps by 0.001.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Rest CV C", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.restCVC[ar] -= 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.restCVC[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 6, "textfield");
            glo.restCVC[ar] = parseFloat(txt, glo.restCVC[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.restCVC[ar] += 0.001f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.restCVC[ar] = glo.restCVCDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.restCVC[ar] - preC;
            // A C change only clamps and copies, with no restCVB recompute here, matching rest APD
            // C.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampCVC(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.restCVC[i] = glo.restCVC[ar];
                            cla.clampCVC(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.restCVC[i] = glo.restCVC[ar];
                        cla.clampCVC(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.restCVC[i] = glo.restCVC[ar];
                        cla.clampCVC(i);
                    }
                    glo.restCVC[25] = glo.restCVC[ar];
                    cla.clampCVC(25);
                    glo.restCVC[26] = glo.restCVC[ar];
                    cla.clampCVC(26);
                }
            }
            ht += glo.bs;


            // CV_DIR/CVR
            preC = glo.CVR[ar];
            // CV dir steps by 0.1. Its 3-character field fits values such as "1.5" or "-.5".
            GUI.Label(new Rect(wp1, ht, w1, w5), "CV dir", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.CVR[ar] -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.CVR[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
            glo.CVR[ar] = parseFloat(txt, glo.CVR[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.CVR[ar] += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.CVR[ar] = glo.CVRDef[ar]; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.CVR[ar] - preC;
            // Only the source index is clamped. The copies are written unclamped, and CVModAll or
            // CVMod is raised as for Hood.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampCVR(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.CVR[i] = glo.CVR[ar];
                        }
                    }
                    glo.CVModAll = true;
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.CVR[i] = glo.CVR[ar];
                    }
                    glo.CVModAll = true;
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.CVR[i] = glo.CVR[ar];
                    }
                    glo.CVR[25] = glo.CVR[ar];
                    glo.CVR[26] = glo.CVR[ar];
                    glo.CVModAll = true;
                } else glo.CVMod = true;
            }
            ht += glo.bs;


            // // MemWeight / CellMemory
            preMemW = glo.memWeight[ar];
            // Cell Memory steps by 0.01 with a 5-character field.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Cell Memory", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.memWeight[ar] -= 0.01f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.memWeight[ar].ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 5, "textfield");
            glo.memWeight[ar] = parseFloat(txt, glo.memWeight[ar], ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.memWeight[ar] += 0.01f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.memWeight[ar] = glo.memWeightDef[ar];
                if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            diff = glo.memWeight[ar] - preMemW;
            // Each group copy is clamped under its own index after the source, as with the
            // rest-curve rows.
            if (Mathf.Abs(diff) > glo.small) {
                cla.clampMemWeight(ar);
                if (ar == 19) {            // for all A (but pectinate for it is set by crA
                    for (i = 0; i <= 11; i++) {
                        if (i != 2 && i != 3) {
                            glo.memWeight[i] = glo.memWeight[ar];
                            cla.clampMemWeight(i);
                        }
                    }
                } else if (ar == 20) {                  // for all V
                    for (i = 12; i <= 14; i++) {
                        glo.memWeight[i] = glo.memWeight[ar];
                        cla.clampMemWeight(i);
                    }
                } else if (ar == 21) {                  // for all CT
                    for (i = 15; i <= 17; i++) {
                        glo.memWeight[i] = glo.memWeight[ar];
                        cla.clampMemWeight(i);
                    }
                    glo.memWeight[25] = glo.memWeight[ar];
                    cla.clampMemWeight(25);
                    glo.memWeight[26] = glo.memWeight[ar];
                    cla.clampMemWeight(26);
                }
            }

            if (ar == 3) // AVC pathology 1st order AVB if present
            {
                // pathoId decides which pair of extra rows appears for index 3; other ids add
                // none.
                if (glo.pathoId == 7)
                {
                    // avb2I: N.B.: glo.avb2IdC!!! and glo.avb2IdU!!! (int)
                    ht += glo.bs;
                    // prei is reloaded before each of the four integer rows, so each comparison
                    // only sees its own field.
                    prei = glo.avb2IdA; // Id A avb2I

                    // label
                    GUI.Label(new Rect(wp1, ht, w1, w5), "AVB2I A Rate", "wLabel");

                    if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton"))
                    {
                        glo.avb2IdA--; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    txt = glo.avb2IdA.ToString();
                    txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                    glo.avb2IdA = parseInt(txt, glo.avb2IdA);
                    if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton"))
                    {
                        glo.avb2IdA++; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton"))
                    {
                        glo.avb2IdA = glo.avb2IdADef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    }
                    // Any change clamps the AVB2I values and resets that state through SimInit.
                    // The A and V rows use the same pair of calls.
                    if (glo.avb2IdA != prei)
                    {
                        cla.clampAVB2I();
                        simI.resetAVB2I();
                    }
                    ht += glo.bs;
                    prei = glo.avb2IdV; // Id U avb2I

                    // label
                    GUI.Label(new Rect(wp1, ht, w1, w5), "AVB2I V Rate", "wLabel");

                    if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton"))
                    {
                        glo.avb2IdV--; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    txt = glo.avb2IdV.ToString();
                    txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                    glo.avb2IdV = parseInt(txt, glo.avb2IdV);
                    if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton"))
                    {
                        glo.avb2IdV++; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton"))
                    {
                        glo.avb2IdV = glo.avb2IdVDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    }
                    if (glo.avb2IdV != prei)
                    {
                        cla.clampAVB2I();
                        simI.resetAVB2I();
                    }
                }

                // The AVB2II pair follows the same pattern with its own clamp and reset.
                if (glo.pathoId == 8)
                {
                    // avb2II:
                    ht += glo.bs;
                    prei = glo.avb2IIdA; // Id C avb2II
                    GUI.Label(new Rect(wp1, ht, w1, w5), "AVB2II A Rate", "wLabel");

                    if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton"))
                    {
                        glo.avb2IIdA--; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    txt = glo.avb2IIdA.ToString();
                    txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                    glo.avb2IIdA = parseInt(txt, glo.avb2IIdA);
                    if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton"))
                    {
                        glo.avb2IIdA++; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton"))
                    {
                        glo.avb2IIdA = glo.avb2IIdADef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    }
                    // clampAVB2II runs before resetAVB2II, so the reset works from bounded counts.
                    if (glo.avb2IIdA != prei)
                    {
                        cla.clampAVB2II();
                        simI.resetAVB2II();
                    }
                    ht += glo.bs;
                    prei = glo.avb2IIdV; // Id U avb2II
                    GUI.Label(new Rect(wp1, ht, w1, w5), "AVB2II V Rate", "wLabel");

                    if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton"))
                    {
                        glo.avb2IIdV--; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    txt = glo.avb2IIdV.ToString();
                    txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                    glo.avb2IIdV = parseInt(txt, glo.avb2IIdV);
                    if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton"))
                    {
                        glo.avb2IIdV++; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                    }
                    if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton"))
                    {
                        glo.avb2IIdV = glo.avb2IIdVDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                    }
                    // The V count follows the same clamp-then-reset order as the A count.
                    if (glo.avb2IIdV != prei)
                    {
                        cla.clampAVB2II();
                        simI.resetAVB2II();
                    }
                }
            }
        }
    }

    //
    public void ECGparams() {

        Vector2 pos;
        // Same column layout as the EP menu. ht is set only once the menu is open, since nothing
        // below the button uses it otherwise.
        int w1 = 5 * glo.bs, w2 = glo.bs - 2 * glo.sp,
            w4 = 2 * glo.bs, w5 = glo.bs - 2 * glo.sp, w6 = glo.bs - glo.sp,
            wp1 = 2 * glo.sp, wp2 = wp1 + w1, wp3 = wp2 + w2, wp4 = wp3 + w4, wp5 = wp4 + w5,
            ht;
        // The dot-separator culture is rebuilt on every pass here too, for the float rows below.
        System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
        ci.NumberFormat.NumberDecimalSeparator = ".";

        // The ECG button is the third in the row, right of EP.
        pos = new Vector2(3f * glo.bs + 4 * glo.sp, 2 * glo.bs + 4 * glo.sp);

        if (GUI.Button(new Rect(pos.x, pos.y, 1.5f * glo.bs, glo.bs), "ECG", "rsqButton")) {
            glo.guiC = !glo.guiC;
            // Opening the ECG menu highlights CT-fire cells through Init, and closing it removes
            // them. The other two menus only ever remove this highlight.
            if (glo.guiC) {
                glo.guiE = false; glo.guiS = false; glo.pathoMenuF = false;
                ini.hiliteCTfire();
            } else { 
                ini.unHiliteCTfire();
            }
            if (glo.sounds) {
                if (glo.guiC) mark.snd2.GetComponent<AudioSource>().Play();
                else mark.snd3.GetComponent<AudioSource>().Play();
            }
        }

        if (glo.guiC) {

            // mAPD
            preb = glo.mCellAPDF; // Pathology/Modifification File specified CM
            // The first ECG row starts at the same height as the first EP row.
            ht = 3 * glo.bs + 5 * glo.sp;
            glo.mCellAPDF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.mCellAPDF, "mCell APD", "toggle");
            if (glo.mCellAPDF) {
                // preRate serves as a general float snapshot in this method, not only for rates.
                preRate = glo.mCellAPDPow;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.mCellAPDPow -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.mCellAPDPow.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.mCellAPDPow = parseFloat(txt, glo.mCellAPDPow, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.mCellAPDPow += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.mCellAPDPow = glo.mCellAPDPowDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Any difference at all counts here, unlike the region rows, which ignore changes
                // up to glo.small.
                if (Mathf.Abs(glo.mCellAPDPow - preRate) > 0.0f) { // if changed
                    cla.clampMCellAPDPow();
                    glo.APDModAll = true;
                }
            }
            // Toggling the feature raises APDModAll even when the power is unchanged.
            if (glo.mCellAPDF != preb) { /* action */
                glo.APDModAll = true;
            }

            // baseLimit
            ht += glo.bs; preb = glo.baseLimitF;
            // Base Limit steps by 0.01 with a 5-character field.
            glo.baseLimitF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.baseLimitF, "Base Limit", "toggle");
            if (glo.baseLimitF) {
                preRate = glo.baseLimit;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.baseLimit -= 0.01f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.baseLimit.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 5, "textfield");
                glo.baseLimit = parseFloat(txt, glo.baseLimit, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.baseLimit += 0.01f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.baseLimit = glo.baseLimitDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Base cells are rebuilt from the clamped limit, and again whenever the toggle
                // flips.
                if (Mathf.Abs(glo.baseLimit - preRate) > 0.0f) { // if changed
                    cla.clampBaseLimit();
                    ini.initBaseCells();
                }
            }
            if (glo.baseLimitF != preb) { /* action */
                ini.initBaseCells();
            }

            // cell-Lead Distance
            ht += glo.bs; preb = glo.cellDistF;
            // Cell-lead distance power steps by 0.1.
            glo.cellDistF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.cellDistF, "Cell-Lead Dist", "toggle");
            if (glo.cellDistF) {
                preRate = glo.cellDistPow;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.cellDistPow -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.cellDistPow.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.cellDistPow = parseFloat(txt, glo.cellDistPow, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.cellDistPow += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.cellDistPow = glo.cellDistPowDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // A power change recomputes lead distances and then refreshes each of the nEGM
                // electrograms. Flipping the toggle only recomputes the distances.
                if (Mathf.Abs(glo.cellDistPow - preRate) > 0.0f) { // if changed
                    cla.clampCellDistPow();
                    ini.calcLeadDistances();
                    for (i = 0; i < glo.nEGM; i++) { ini.updateEGM(i); }
                }
            }
            if (glo.cellDistF != preb) { /* action */
                ini.calcLeadDistances();
            }

            // cellDens Pow
            ht += glo.bs; preb = glo.cellDensF;
            // Cell density power steps by 0.1. A value change or a toggle change both rerun
            // initCellDensPow.
            glo.cellDensF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.cellDensF, "Cell Density", "toggle");
            if (glo.cellDensF) {
                preRate = glo.cellDensPow;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.cellDensPow -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.cellDensPow.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.cellDensPow = parseFloat(txt, glo.cellDensPow, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.cellDensPow += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.cellDensPow = glo.cellDensPowDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // The clamp comes before initCellDensPow, so the rebuild uses the bounded power.
                if (Mathf.Abs(glo.cellDensPow - preRate) > 0.0f) { // if changed
                    cla.clampCellDensPow();
                    ini.initCellDensPow();
                }
            }
            if (glo.cellDensF != preb) { /* action */
                ini.initCellDensPow();
            }

            // PURrangeR, PURrangeLA, PURrangeLP
            ht += glo.bs; preb = glo.purRangeRF;
            // Purkinje range values are integers. A change, or a toggle flip, only raises
            // purRangeSET here.
            glo.purRangeRF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.purRangeRF, "Purkinje Range R", "toggle");
            if (glo.purRangeRF) {
                prei = glo.purRangeR;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.purRangeR -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.purRangeR.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.purRangeR = parseInt(txt, glo.purRangeR);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.purRangeR += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.purRangeR = glo.purRangeRDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.purRangeR != prei) { // if changed
                    cla.clampPurRangeR();
                    glo.purRangeSET = true;
                }
            }
            if (glo.purRangeRF != preb) { /* action */
                glo.purRangeSET = true;
            }

            // With this toggle on, two extra rows (LA and LP) appear beneath it and push later
            // rows down by 2bs. The second column's starting height accounts for this.
            ht += glo.bs; preb = glo.purRangeLF;
            glo.purRangeLF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.purRangeLF, "Purkinje Range L", "toggle");
            if (glo.purRangeLF) {
                ht += glo.bs;
                GUI.Label(new Rect(wp1, ht, w1, w5), "Purkinje Range LA", "wLabel");
                prei = glo.purRangeLA;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.purRangeLA -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.purRangeLA.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.purRangeLA = parseInt(txt, glo.purRangeLA);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.purRangeLA += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.purRangeLA = glo.purRangeLADef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Each L range value has its own clamp but shares the same purRangeSET flag.
                if (glo.purRangeLA != prei) { // if changed
                    cla.clampPurRangeLA();
                    glo.purRangeSET = true;
                }

                ht += glo.bs;
                GUI.Label(new Rect(wp1, ht, w1, w5), "Purkinje Range LP", "wLabel");
                prei = glo.purRangeLP;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.purRangeLP -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.purRangeLP.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.purRangeLP = parseInt(txt, glo.purRangeLP);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.purRangeLP += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.purRangeLP = glo.purRangeLPDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.purRangeLP != prei) { // if changed
                    cla.clampPurRangeLP();
                    glo.purRangeSET = true;
                }
            }
            // A toggle flip alone also raises purRangeSET.
            if (glo.purRangeLF != preb) { /* action */
                glo.purRangeSET = true;
            }

            // rBias
            ht += glo.bs;
            // The axis bias rows have no toggle and always show. They step by 0.1 with a
            // 5-character field.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Right Axis bias", "wLabel");
            pref = glo.Rbias;
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.Rbias -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.Rbias.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 5, "textfield");
            glo.Rbias = parseFloat(txt, glo.Rbias, ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.Rbias += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.Rbias = glo.RbiasDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // Bias changes are only clamped; nothing else is rebuilt in this method.
            if (Mathf.Abs(glo.Rbias - pref) > 0.0f) { // if changed
                cla.clampRbias();
            }

            // lBias
            ht += glo.bs;
            // The left bias mirrors the right bias row.
            GUI.Label(new Rect(wp1, ht, w1, w5), "Left Axis bias", "wLabel");
            pref = glo.Lbias;
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.Lbias -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.Lbias.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 5, "textfield");
            glo.Lbias = parseFloat(txt, glo.Lbias, ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.Lbias += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.Lbias = glo.LbiasDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            if (Mathf.Abs(glo.Lbias - pref) > 0.0f) { // if changed
                cla.clampLbias();
            }


            // CTfire preRateCT
            ht += glo.bs;
            // Each start or fire-cell change clamps its branch, rebuilds the CT fire data, then
            // re-highlights, so the highlight shown matches the new setting.
            prei = glo.ctDeActR;
            GUI.Label(new Rect(wp1, ht, w1, w5), "RB start", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctDeActR -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctDeActR.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctDeActR = parseInt(txt, glo.ctDeActR);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctDeActR += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctDeActR = glo.ctDeActRDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // clampCTfireR covers both R rows, so start and fire-cell edits share one clamp.
            if (glo.ctDeActR != prei) { // if changed
                cla.clampCTfireR();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            ht += glo.bs;
            prei = glo.ctFireR; // cell index
            GUI.Label(new Rect(wp1, ht, w1, w5), "RB fire cells", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctFireR -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctFireR.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctFireR = parseInt(txt, glo.ctFireR);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctFireR += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctFireR = glo.ctFireRDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // The fire-cell count takes the same three-step path as its start row.
            if (glo.ctFireR != prei) { // if changed
                cla.clampCTfireR();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            // fire delay CTfire LAC
            ht += glo.bs;
            prei = glo.ctDeActLA;
            GUI.Label(new Rect(wp1, ht, w1, w5), "LAB start", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctDeActLA -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctDeActLA.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctDeActLA = parseInt(txt, glo.ctDeActLA);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctDeActLA += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctDeActLA = glo.ctDeActLADef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // The LA branch uses clampCTfireLA, then the same rebuild and highlight calls as R.
            if (glo.ctDeActLA != prei) { // if changed
                cla.clampCTfireLA();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            ht += glo.bs;
            prei = glo.ctFireLA; // cell index
            GUI.Label(new Rect(wp1, ht, w1, w5), "LAB fire cells", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctFireLA -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctFireLA.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctFireLA = parseInt(txt, glo.ctFireLA);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctFireLA += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctFireLA = glo.ctFireLADef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // Same clamp, rebuild and highlight order for the LA fire cells.
            if (glo.ctFireLA != prei) { // if changed
                cla.clampCTfireLA();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            // fire delay CTfire LPC
            ht += glo.bs;
            prei = glo.ctDeActLP;
            GUI.Label(new Rect(wp1, ht, w1, w5), "LPB start", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctDeActLP -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctDeActLP.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctDeActLP = parseInt(txt, glo.ctDeActLP);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctDeActLP += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctDeActLP = glo.ctDeActLPDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // The LP branch repeats the pattern with clampCTfireLP.
            if (glo.ctDeActLP != prei) { // if changed
                cla.clampCTfireLP();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            ht += glo.bs;
            prei = glo.ctFireLP; // cell index
            GUI.Label(new Rect(wp1, ht, w1, w5), "LPB fire cells", "wLabel");
            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.ctFireLP -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.ctFireLP.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
            glo.ctFireLP = parseInt(txt, glo.ctFireLP);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.ctFireLP += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.ctFireLP = glo.ctFireLPDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // The last left-column row; the second column's ht is computed from the row count up
            // to here.
            if (glo.ctFireLP != prei) { // if changed
                cla.clampCTfireLP();
                ini.initCTfire();
                ini.hiliteCTfire();
            }

            // baseAPDmax
            wp1 += wp5 + w2 + 2 * glo.sp; wp2 += wp5 + w2 + 2 * glo.sp;
            wp3 += wp5 + w2 + 2 * glo.sp; wp4 += wp5 + w2 + 2 * glo.sp; wp5 += wp5 + w2 + 2 * glo.sp;
            // ht goes back to the menu's first row. The left column advanced 13 rows, or 15 when
            // the two Purkinje L rows showed, so Base APD Max sits beside mCell APD.
            if (glo.purRangeLF) ht -= 15 * glo.bs; else ht -= 13 * glo.bs;
            preb = glo.baseAPDF; // Pathology/Modifification File specified CM
            // Base APD Max gates all four base APD rows below, and its flip raises APDModAll.
            glo.baseAPDF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.baseAPDF, "Base APD Max", "toggle");
            if (glo.baseAPDF) {
                preRate = glo.baseAPD;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.baseAPD -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.baseAPD.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.baseAPD = parseFloat(txt, glo.baseAPD, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.baseAPD += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.baseAPD = glo.baseAPDDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // All four base APD rows call the same clampBaseAPD after any change.
                if (Mathf.Abs(glo.baseAPD - preRate) > 0.0f) { // if changed
                    cla.clampBaseAPD();
                }

                // baseAPDMin
                ht += glo.bs;
                preRate = glo.baseAPDmin; // Pathology/Modifification File specified CM
                GUI.Label(new Rect(wp1, ht, w1, w5), "Base APD Min", "wLabel");
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.baseAPDmin -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.baseAPDmin.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.baseAPDmin = parseFloat(txt, glo.baseAPDmin, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.baseAPDmin += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.baseAPDmin = glo.baseAPDminDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (Mathf.Abs(glo.baseAPDmin - preRate) > 0.0f) { // if changed
                    cla.clampBaseAPD();
                }

                // baseAPDdiMax
                ht += glo.bs; 
                preRate = glo.baseAPDdiMax; // Pathology/Modifification File specified CM
                GUI.Label(new Rect(wp1, ht, w1, w5), "Base APD DI Max", "wLabel");

                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    // The DI limits step by 10 even though they are floats. The 4-character field
                    // fits values up to "9999".
                    glo.baseAPDdiMax -= 10;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.baseAPDdiMax.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.baseAPDdiMax = parseFloat(txt, glo.baseAPDdiMax, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.baseAPDdiMax += 10;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.baseAPDdiMax = glo.baseAPDdiMaxDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // The DI max change uses the shared base APD clamp.
                if (Mathf.Abs(glo.baseAPDdiMax - preRate) > 0.0f) { // if changed
                    cla.clampBaseAPD();
                }

                // baseAPDdiMin
                ht += glo.bs;
                preRate = glo.baseAPDdiMin; // Pathology/Modifification File specified CM
                GUI.Label(new Rect(wp1, ht, w1, w5), "Base APD DI Min", "wLabel");

                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.baseAPDdiMin -= 10;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.baseAPDdiMin.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.baseAPDdiMin = parseFloat(txt, glo.baseAPDdiMin, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.baseAPDdiMin += 10;
                    if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.baseAPDdiMin = glo.baseAPDdiMinDef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // The DI min follows the same clamp path as the other three base APD rows.
                if (Mathf.Abs(glo.baseAPDdiMin - preRate) > 0.0f) { // if changed
                    cla.clampBaseAPD();
                }
            }
            // Flipping the toggle raises APDModAll regardless of the values.
            if (glo.baseAPDF != preb) { /* action */
                glo.APDModAll = true;
            }

            // respiration artefact
            ht += glo.bs;
            preb = glo.breathWF;
            // The respiration L value steps by 0.1; the H value below steps by 1.
            glo.breathWF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.breathWF, "Respiration Wave L", "toggle");
            if (glo.breathWF) {
                pref1 = glo.breathWL;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.breathWL -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.breathWL.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.breathWL = parseFloat(txt, glo.breathWL, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.breathWL += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.breathWL = glo.breathWLdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // Each respiration value has its own clamp.
                if (Mathf.Abs(glo.breathWL - pref1) > 0.0f) { // if changed
                    cla.clampBreathWL();
                }
                ht += glo.bs;
                pref2 = glo.breathWH;
                GUI.Label(new Rect(wp1, ht, w1, w5), "Respiration Wave H", "wLabel");
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.breathWH -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.breathWH.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield");
                glo.breathWH = parseFloat(txt, glo.breathWH, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.breathWH += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.breathWH = glo.breathWHdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                // H is clamped separately from L.
                if (Mathf.Abs(glo.breathWH - pref2) > 0.0f) { // if changed
                    cla.clampBreathWH();
                }

                ht += glo.bs;
                // display resulting settings
                if (glo.saF) {
                    // Shows the pacemaker rate from its cycle duration, and the respiration rate
                    // as rate × breathWL. For example, SARate 60 with breathWL 0.25 gives 15. With
                    // neither SA nor AV on, both lines show 0 behind a blank label.
                    str = "SAN Rate (bpm)  ";
                    // pref and pref1 are reused here as display values, not as snapshots.
                    pref = Mathf.RoundToInt(simI.calcRate(glo.SAcycleDur));
                    pref1 = glo.SARate * glo.breathWL;
                } else if (glo.avF) {
                    str = "AVN Rate (bpm)  ";
                    pref = Mathf.RoundToInt(simI.calcRate(glo.AVcycleDur));
                    pref1 = glo.AVRate * glo.breathWL;
                } else {
                    str = " ";
                    pref = 0;
                    pref1 = 0;
                }
                // The label is widened by 7 buttons so the text fits past the usual label column.
                GUI.Label(new Rect(wp1, ht, w1 + 7 * glo.bs, w5), str + pref.ToString(), "wLabel");
                ht += glo.bs;
                str = "Respiration Rate (bpm)  ";
                GUI.Label(new Rect(wp1, ht, w1 + 7 * glo.bs, w5), str + pref1.ToString(), "wLabel");
            }


            // repoHoodF
            ht += glo.bs; preb = glo.repoHoodF;
            // The repolarisation hood is integer-valued; only clamping reacts to a change.
            glo.repoHoodF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.repoHoodF, "Repo Wave Hood", "toggle");
            if (glo.repoHoodF) {
                prei = glo.repoHoodN;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.repoHoodN -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.repoHoodN.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.repoHoodN = parseInt(txt, glo.repoHoodN);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.repoHoodN += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.repoHoodN = glo.repoHoodNdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.repoHoodN != prei) { // if changed
                    cla.clampRepoHoodN();
                }
            }

            // depoHoodF
            ht += glo.bs; preb = glo.depoHoodF;
            // The depolarisation hood follows the same pattern.
            glo.depoHoodF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.depoHoodF, "Depo Wave Hood", "toggle");
            if (glo.depoHoodF) {
                prei = glo.depoHoodN;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.depoHoodN -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.depoHoodN.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 2, "textfield");
                glo.depoHoodN = parseInt(txt, glo.depoHoodN);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.depoHoodN += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.depoHoodN = glo.depoHoodNdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.depoHoodN != prei) { // if changed
                    cla.clampDepoHoodN();
                }
            }

            // ecgFilterFand NoiseF, and parameters
            ht += glo.bs; preb = glo.ecgFilterF;
            // Filter parameters are integers with 3-character fields; a change is only clamped.
            glo.ecgFilterF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.ecgFilterF, "ECG Filter", "toggle");
            if (glo.ecgFilterF) { // if for ECG Filter
                prei = glo.ecgFilterP;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.ecgFilterP -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.ecgFilterP.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield"); // ecgFilterP show value
                glo.ecgFilterP = parseInt(txt, glo.ecgFilterP);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.ecgFilterP += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.ecgFilterP = glo.ecgFilterPDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.ecgFilterP != prei) { // if changed
                    cla.clampECGFilterP();
                }
            } // if for ecgFilterF

            // egmFilterFand NoiseF, and parameters.
            ht += glo.bs; preb = glo.egmFilterF;
            // The EGM filter mirrors the ECG filter row.
            glo.egmFilterF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.egmFilterF, "EGM Filter", "toggle");
            if (glo.egmFilterF) { // if for EGM Filter
                prei = glo.egmFilterP;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.egmFilterP -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.egmFilterP.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 3, "textfield"); // egmFilterP show value
                glo.egmFilterP = parseInt(txt, glo.egmFilterP);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.egmFilterP += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.egmFilterP = glo.egmFilterPDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.egmFilterP != prei) { // if changed
                    cla.clampEGMFilterP();
                }
            } // if for egmFilterF

            // EcgNoise and parameters
            ht += glo.bs; preb = glo.ecgNoiseF;
            glo.ecgNoiseF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.ecgNoiseF, "ECG Noise", "toggle");
            if (glo.ecgNoiseF) { // if for ecg noise
                // ECG noise amplitude steps by 0.001, and a change is only clamped.
                pref = glo.ecgNoiseAmp;
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.ecgNoiseAmp -= 0.001f; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                txt = glo.ecgNoiseAmp.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 5, "textfield");
                glo.ecgNoiseAmp = parseFloat(txt, glo.ecgNoiseAmp, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.ecgNoiseAmp += 0.001f; if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.ecgNoiseAmp = glo.ecgNoiseAmpDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (glo.ecgNoiseAmp != pref) { // if changed
                    cla.clampECGNoiseAmp();
                }
            } // if for ecgNoiseF

            // Fcontraction
            ht += glo.bs; preb = glo.conFF;
            // F contraction steps by 0.1 with a 4-character field.
            glo.conFF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.conFF, "F Contraction", "toggle");
            if (glo.conFF) {
                pref = glo.conFV; // value
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.conFV -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.conFV.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.conFV = parseFloat(txt, glo.conFV, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.conFV += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.conFV = glo.conFVdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (Mathf.Abs(glo.conFV - pref) > 0.0f) { // if changed
                    cla.clampConFV();
                }
            }

            // LVcontraction
            ht += glo.bs; preb = glo.conLVF;
            // LV contraction steps by 0.1, with its own clamp.
            glo.conLVF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.conLVF, "LV Contraction", "toggle");
            if (glo.conLVF) {
                pref = glo.conLVA; // value
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.conLVA -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.conLVA.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.conLVA = parseFloat(txt, glo.conLVA, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.conLVA += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.conLVA = glo.conLVAdef;
                    if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (Mathf.Abs(glo.conLVA - pref) > 0.0f) { // if changed
                    cla.clampConLVA();
                }
            }

            // RVcontraction
            ht += glo.bs; preb = glo.conRVF;
            // RV contraction mirrors LV.
            glo.conRVF = GUI.Toggle(new Rect(wp1, ht, w1, w5), glo.conRVF, "RV Contraction", "toggle");
            if (glo.conRVF) {
                pref = glo.conRVA; // value
                if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                    glo.conRVA -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                txt = glo.conRVA.ToString();
                txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
                glo.conRVA = parseFloat(txt, glo.conRVA, ci);
                if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                    glo.conRVA += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
                }
                if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                    glo.conRVA = glo.conRVAdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
                }
                if (Mathf.Abs(glo.conRVA - pref) > 0.0f) { // if changed
                    cla.clampConRVA();
                }
            }

            // con duration
            ht += glo.bs;
            // Contraction duration has no toggle and always shows. It steps by 0.1.
            pref = glo.conDurS; // value
            GUI.Label(new Rect(wp1, ht, w1, w5), "Contraction Dur", "wLabel");

            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.conDurS -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.conDurS.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
            glo.conDurS = parseFloat(txt, glo.conDurS, ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.conDurS += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.conDurS = glo.conDurSDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            if (Mathf.Abs(glo.conDurS - pref) > 0.0f) { // if changed
                cla.clampConDurS();
            }



            // bloodflow DT
            ht += glo.bs;
            // Bloodflow DT is an integer with a 4-character field.
            prei = glo.bloodflowDT; // value

            // label
            GUI.Label(new Rect(wp1, ht, w1, w5), "Bloodflow DT", "wLabel");

            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.bloodflowDT -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.bloodflowDT.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
            glo.bloodflowDT = parseInt(txt, glo.bloodflowDT);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.bloodflowDT += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.bloodflowDT = glo.bloodflowDTdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            if (glo.bloodflowDT != prei) { // if changed
                cla.clampBloodflowDT();
            }

            // S-L scaling
            ht += glo.bs;
            // S-L scaling steps by 0.1.
            pref = glo.slSC; // value

            // label
            GUI.Label(new Rect(wp1, ht, w1, w5), "S-L scaling", "wLabel");

            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.slSC -= 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.slSC.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
            glo.slSC = parseFloat(txt, glo.slSC, ci);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.slSC += 0.1f; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.slSC = glo.slSCdef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            if (Mathf.Abs(glo.slSC - pref) > 0.0f) { // if changed
                cla.clampSLSC();
            }

            // fixed APD
            ht += glo.bs;
            // The fixed APD is an integer. Its reset default is APDfixDef.
            prei = glo.APDfixA; // value

            // label
            GUI.Label(new Rect(wp1, ht, w1, w5), "APD fixed", "wLabel");

            if (GUI.Button(new Rect(wp2, ht, w2, w5), new GUIContent(minusIcon), "rsqButton")) {
                glo.APDfixA -= 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            txt = glo.APDfixA.ToString();
            txt = GUI.TextField(new Rect(wp3, ht, w4, w6), txt, 4, "textfield");
            glo.APDfixA = parseInt(txt, glo.APDfixA);
            if (GUI.Button(new Rect(wp4, ht, w2, w5), new GUIContent(plusIcon), "rsqButton")) {
                glo.APDfixA += 1; if (glo.sounds) mark.snd5.GetComponent<AudioSource>().Play();
            }
            if (GUI.Button(new Rect(wp5, ht, w2, w5), new GUIContent(resetIcon), "rsqButton")) {
                glo.APDfixA = glo.APDfixDef; if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
            }
            // The last ECG row; a change is only clamped.
            if (glo.APDfixA != prei) { // if changed
                cla.clampAPDfixA();
            }


        }

    } // ECGparams

    // A field left empty or half typed ("", "-", ".") keeps the last value until it reads as a
    // number again.
    int parseInt(string txt, int last) {
        int val;
        // Int32.TryParse uses the current culture and integer style: a sign and surrounding spaces
        // pass, but a decimal point fails. For example, "12" gives 12, " -3 " gives −3, and "4.5"
        // or an overflowing value gives last.
        return System.Int32.TryParse(txt, out val) ? val : last;
    }

    /// <summary>
    /// Parses with the caller's culture, whose decimal separator is ".", under NumberStyles.Float.
    /// A sign, a decimal point, an exponent and surrounding spaces pass, but thousands separators
    /// do not. For example, "0.25" gives 0.25, "1e-2" gives 0.01, and "" or "-" gives last.
    /// </summary>
    float parseFloat(string txt, float last, System.Globalization.CultureInfo ci) {
        float val;
        return float.TryParse(txt, System.Globalization.NumberStyles.Float, ci, out val) ? val : last;
    }

}
