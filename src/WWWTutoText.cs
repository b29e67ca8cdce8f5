/*
 * Loads four localized text streams (GUI labels, tooltips, multiple-choice quiz items, and
 * tutorial and pathology step texts) and parses them into arrays on the shared Global component.
 * Update watches flags on Global. When changeLanguageF is set, it starts one loader coroutine per
 * stream for glo.languageId: language 0 reads bundled Resources text assets without yielding, and
 * any other id downloads a .txt file with UnityWebRequest. Each loader keeps the raw bytes in its
 * own byte-array field and calls the matching read method, which walks the bytes with a running
 * offset using counts returned by the LoadF scanners. readText sets finishedLoadingLanguageF, and
 * Update waits for that flag before refreshing the title, the screen and the tutorial level.
 * readText sizes its pathology arrays from glo.pathoN, which readGUI writes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/* PURPOSE: load tutorial and technique overlay text var streams */

/* TOP-LVL-FUNCs:
 * Awake:           find governing scripts
 * Update:          check if language has changed and initiate loading of the streams */
/* SUB-LVL-FUNCs:
 * initTextEN:      attempt to load from local net stream TEXT file for English
 * initText(lId):   attempt to load from online  net stream TEXT file for lId-language
 * readText:        parse net stream TEXT text into language-dependent text arrays */
/* 
 * initGUIEN:       attempt to load from local net stream GUI file for English
 * initGUI(lId):    attempt to load from online  net stream GUI file for lId-language
 * readGUI:         parse net stream GUI text into language-dependent text arrays */
/* 
 * initTipEN:       attempt to load from local net stream TIP file for English
 * initTip(lId):    attempt to load from online  net stream TIP file for lId-language
 * readTip:         parse net stream TIP text into language-dependent text arrays */
/* 
 * initMCQEN:       attempt to load from local net stream MCQ file for English
 * initMCQ(lId):    attempt to load from online  net stream MCQ file for lId-language
 * readMCQ:         parse net stream MCQ text into language-dependent text arrays */

public class WWWTutoText : MonoBehaviour {
  
    // governing scripts
    private Global glo;
    /// <summary>
    /// Its nextNewLine, nextHash and nextSpace return the counts that every read method adds to its
    /// offset, so the parsing depends on exactly how those counts are measured.
    /// </summary>
    private LoadF loF;
    /// <summary>
    /// Used only once a language load has finished, to call initProductTitle.
    /// </summary>
    private Init ini;
    /// <summary>
    /// Found on a different root object than the other three; its tutoLevel is called in the same
    /// post-load step as initProductTitle.
    /// </summary>
    private TutoPageActions tutoPA;
	
    // remote online text value files
    private string guiURL = "https://texts.example/epicardio_gui";
    /// <summary>
    /// Base names for downloads. Each loader appends a language suffix and ".txt", so language 1
    /// requests this base plus "_fr.txt".
    /// </summary>
    private string tipURL = "https://texts.example/epicardio_tip";
    private string textURL = "https://texts.example/epicardio_text";
    private string mcqURL = "https://texts.example/epicardio_mcq";
	
    // locally stored text values
    private string localGUIFile = "tt/epicardio_gui";
    /// <summary>
    /// Resources paths take no file extension and are relative to a Resources folder, so the
    /// English loaders append only "_en" and, for some products, "_vet".
    /// </summary>
    private string localTIPFile = "tt/epicardio_tip";
    private string localTEXTFile = "tt/epicardio_text";
    private string localMCQFile = "tt/epicardio_mcq";

//##### MCQ VAR STREAM PARSING  ################################################
/* MCQ <10K BYTE ASCII VAR STREAM AS TEXT (type '.txt' FILE TO CREATE byte[] 
nQ
QID NQ nA
QTEXT [NQ Qs]
aCORRECT aTEXT [4A/Q]  */

    // MCQ var stream byte array
    private byte[] mba;
    
//##### GUI VAR STREAM PARSING  ################################################
/* GUI <3K BYTE ASCII VAR STREAM AS TEXT (type '.txt' FILE TO CREATE byte[] 
nMODE
nTYPE MODE0 [nMODE GUI TITLEs]
nTYPE PATHOLOGY1 [nPATHO GUI TITLEs]
nTYPE ANATOMY2 [nLAYER GUI NAMEs]
nTYPE GUI3 [nGUI GUI TEXTs]  */

    // GUI var stream byte array 
    private byte[] gba;

//##### TEXT VAR STREAM PARSING  ###############################################
/* TEXT <?K BYTE ASCII VAR STREAM AS TEXT (type '.txt' FILE TO CREATE byte[] 
nTUTORIALS
nSteps1 OFFSETs1 [TUT] <- for each tutorial
STEP1
    1 CONDITIONAL: NCONDITIONAL [CONDITIONs]
STEP2
...
EXPLAIN1 [n TUT EXPLAIN TEXTs]
...  */

    // TUT var stream byte array 
    private byte[] tba;

//##### TIP VAR STREAM PARSING  ################################################
/* TIP <10K BYTE ASCII VAR STREAM AS TEXT (type '.txt' FILE TO CREATE byte[] 
nT
T1 [nT]  */

    // TIP var stream byte array 
    private byte[] ttba;
    
//##### END VAR STREAM PARSING  ################################################

	void Awake () {
        // The three components all come from the root object "/Scr". GameObject.Find only returns
        // active objects, and GetComponent on a null result throws, so "/Scr" and "/Tuto" must
        // exist and be active when Awake runs. Because Awake runs before any Update, glo is set
        // before Update reads it.
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        loF = GameObject.Find("/Scr").GetComponent<LoadF>();
        ini = GameObject.Find("/Scr").GetComponent<Init>();
    	tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
    } // Awake

//##############################################################################

	void Update () {
        // input text when language loading flags are set
        if ( glo.go ) {
            // A language change restarts all four loaders with the current languageId. Nothing
            // cancels loaders still running from an earlier change, so an older download can
            // finish later and overwrite newer text.
            if ( glo.changeLanguageF ) {
                // Cleared before the loaders start, because readText sets it back to true once the
                // TEXT stream is parsed. For language 0, that happens inside the initText call
                // below, within this same Update.
                glo.finishedLoadingLanguageF = false;
                // StartCoroutine runs each method immediately up to its first yield. The English
                // branches never yield, so for language 0 the GUI, tips, quiz and text are parsed
                // in this order before Update continues, and readGUI has set pathoN before
                // readText uses it. Online loads are parsed in whatever order their downloads
                // complete.
                StartCoroutine ( initGUI ( glo.languageId ));
                StartCoroutine ( initTip ( glo.languageId ));
                StartCoroutine ( initMCQ ( glo.languageId ));
                StartCoroutine ( initText ( glo.languageId ));
                // Cleared after the four starts so each language change launches the loaders only
                // once.
                glo.changeLanguageF = false;
            
            }
            // initial title is slow to load and needs to be adjusted manually (hack)
            if ( glo.updateAfterLanguageF ) {
                // Waits across frames until readText has finished. For online languages, the
                // refresh below therefore runs in a later Update than the one that started the
                // downloads.
                if ( glo.finishedLoadingLanguageF ) {
                    // Runs only after the TEXT stream is fully parsed; the GUI stream has been
                    // parsed by then only if its loader finished first.
                    ini.initProductTitle();
                    glo.resetScreen = true;
                    // readGUI refills guiName for the new language, so index 369 is read again to
                    // pick up the translated string. The GUI stream must supply at least 370
                    // entries, or this index throws.
                    glo.feedbackStr = glo.guiName[369];
                    tutoPA.tutoLevel();
                    // Both flags are cleared so the refresh runs once per completed load. A later
                    // language change then has to set updateAfterLanguageF again to get another
                    // refresh.
                    glo.updateAfterLanguageF = false;
                    glo.finishedLoadingLanguageF = false;
                }
            }
        }
    } // Update


//############################################################################## 
//##### LOAD TEXT VARIABLES FUNCTIONS ##########################################
//##############################################################################

    // online TUT
    public IEnumerator initText ( int lId ) {
        // Language 0 parses the bundled English asset and returns without ever yielding. Any other
        // id downloads the remote stream for that language.
        if ( lId == 0 ) { // English
            initTextEN();
        } else {
            string langStr;
            // The TEXT stream has its own suffix set: German is "_de_2" here, "_de" for GUI and
            // tips, and "_de_3" for the quiz. An id outside 1 to 6 gives an empty suffix, so the
            // bare base name plus ".txt" is requested.
            switch ( lId ) {
            case 1: langStr = "_fr";     break; // French
            case 2: langStr = "_de_2";   break; // German
            case 3: langStr = "_it";     break; // Italian
            case 4: langStr = "_sp_2";   break; // Spanish
            case 5: langStr = "_gr_2";   break; // Greek
            case 6: langStr = "_zh_2";   break; // Chinese
            default: 
                         langStr = "";   break; 
            }
            string url = textURL + langStr + ".txt";
            UnityWebRequest wwwTEXT = UnityWebRequest.Get( url );
            // Suspends the coroutine until the request completes; execution resumes here in a
            // later frame.
            yield return wwwTEXT.SendWebRequest();
            // Only a successful result is parsed. On any other result, the request is disposed and
            // the arrays and tutoTextError keep whatever values they already had.
            if ( wwwTEXT.result == UnityWebRequest.Result.Success ) {
                // The bytes are taken from the download handler before Dispose, because disposing
                // the request also releases its handler.
                tba = wwwTEXT.downloadHandler.data;
                if ( tba == null ) {
                    Debug.Log("empty TEXT bytes array");
                    glo.tutoTextError = true;
                    wwwTEXT.Dispose();
                } else {
                    glo.tutoTextError = false;
                    readText();
                    wwwTEXT.Dispose();
                }
            } else { // error
                wwwTEXT.Dispose();
            }
        } // languageId
    } // initText

    // local TUT EN
    private void initTextEN () {
        // The English asset name is "_en", extended to "_en_vet" when productTag is 4, 8 or 9. The
        // TEXT, GUI and MCQ loaders share this rule; the TIP loader does not.
        string langStr = "_en";
        if ( glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9 ) {
            langStr += "_vet";
        }

        // A missing asset gives null and sets tutoTextError. An asset of another type would make
        // the explicit cast throw InvalidCastException.
        var TEXTFile = (TextAsset) Resources.Load( localTEXTFile + langStr );
        if ( TEXTFile != null ) {
            tba = TEXTFile.bytes;
            if ( tba == null ) {
                Debug.Log("empty TEXT bytes array");
                glo.tutoTextError = true;
            } else {
                glo.tutoTextError = false;
                // Parsed synchronously, so the tutorial arrays are filled before this method
                // returns.
                readText();
            }
        } else {
            Debug.Log("error loading local TEXT ");
            glo.tutoTextError = true;
        }
    } // initTextEN
    
    // parse TUT var stream
    private void readText () {
        // tutCt indexes tutorials, condCt indexes pathologies, i indexes steps within the current
        // block, and nN holds the latest count returned by a LoadF scanner.
        int tutCt, condCt;
        string tutStr;
        int i;
        // k is the running byte offset into tba. Every field read advances it, so fields must be
        // read in exactly the order they appear in the stream; one mis-sized field shifts every
        // later read.
        int k = 0;
        int nN;
        // reinit on load
        if ( glo.initTextF ) {
            // Holds three flags per tutoTextN entry, all starting false. This array is only
            // allocated here, never read or written by the parser.
            glo.tutoTextActF = new bool[glo.tutoTextN * 3];
            for ( i = 0; i < glo.tutoTextN * 3; i ++ ) {
                glo.tutoTextActF[i] = false;
            }
            // Each tutorial gets 80 slot pairs (a step text and a step action text), each array
            // indexed by tutorial number. tutoTextOP holds one closing text per tutorial, and
            // tutoTextPN holds its step count.
            glo.tutoTextP1 = new string[glo.tutoN];
            glo.tutoTextP1act = new string[glo.tutoN];
            glo.tutoTextP2 = new string[glo.tutoN];
            glo.tutoTextP2act = new string[glo.tutoN];
            glo.tutoTextP3 = new string[glo.tutoN];
            glo.tutoTextP3act = new string[glo.tutoN];
            glo.tutoTextP4 = new string[glo.tutoN];
            glo.tutoTextP4act = new string[glo.tutoN];
            glo.tutoTextP5 = new string[glo.tutoN];
            glo.tutoTextP5act = new string[glo.tutoN];
            glo.tutoTextP6 = new string[glo.tutoN];
            glo.tutoTextP6act = new string[glo.tutoN];
            glo.tutoTextP7 = new string[glo.tutoN];
            glo.tutoTextP7act = new string[glo.tutoN];
            glo.tutoTextP8 = new string[glo.tutoN];
            glo.tutoTextP8act = new string[glo.tutoN];
            glo.tutoTextP9 = new string[glo.tutoN];
            glo.tutoTextP9act = new string[glo.tutoN];
            glo.tutoTextP10 = new string[glo.tutoN];
            glo.tutoTextP10act = new string[glo.tutoN];
            glo.tutoTextP11 = new string[glo.tutoN];
            glo.tutoTextP11act = new string[glo.tutoN];
            glo.tutoTextP12 = new string[glo.tutoN];
            glo.tutoTextP12act = new string[glo.tutoN];
            glo.tutoTextP13 = new string[glo.tutoN];
            glo.tutoTextP13act = new string[glo.tutoN];
            glo.tutoTextP14 = new string[glo.tutoN];
            glo.tutoTextP14act = new string[glo.tutoN];
            glo.tutoTextP15 = new string[glo.tutoN];
            glo.tutoTextP15act = new string[glo.tutoN];
            glo.tutoTextP16 = new string[glo.tutoN];
            glo.tutoTextP16act = new string[glo.tutoN];
            glo.tutoTextP17 = new string[glo.tutoN];
            glo.tutoTextP17act = new string[glo.tutoN];
            glo.tutoTextP18 = new string[glo.tutoN];
            glo.tutoTextP18act = new string[glo.tutoN];
            glo.tutoTextP19 = new string[glo.tutoN];
            glo.tutoTextP19act = new string[glo.tutoN];
            glo.tutoTextP20 = new string[glo.tutoN];
            glo.tutoTextP20act = new string[glo.tutoN];
            glo.tutoTextP21 = new string[glo.tutoN];
            glo.tutoTextP21act = new string[glo.tutoN];
            glo.tutoTextP22 = new string[glo.tutoN];
            glo.tutoTextP22act = new string[glo.tutoN];
            glo.tutoTextP23 = new string[glo.tutoN];
            glo.tutoTextP23act = new string[glo.tutoN];
            glo.tutoTextP24 = new string[glo.tutoN];
            glo.tutoTextP24act = new string[glo.tutoN];
            glo.tutoTextP25 = new string[glo.tutoN];
            glo.tutoTextP25act = new string[glo.tutoN];
            glo.tutoTextP26 = new string[glo.tutoN];
            glo.tutoTextP26act = new string[glo.tutoN];
            glo.tutoTextP27 = new string[glo.tutoN];
            glo.tutoTextP27act = new string[glo.tutoN];
            glo.tutoTextP28 = new string[glo.tutoN];
            glo.tutoTextP28act = new string[glo.tutoN];
            glo.tutoTextP29 = new string[glo.tutoN];
            glo.tutoTextP29act = new string[glo.tutoN];
            glo.tutoTextP30 = new string[glo.tutoN];
            glo.tutoTextP30act = new string[glo.tutoN];
            glo.tutoTextP31 = new string[glo.tutoN];
            glo.tutoTextP31act = new string[glo.tutoN];
            glo.tutoTextP32 = new string[glo.tutoN];
            glo.tutoTextP32act = new string[glo.tutoN];
            glo.tutoTextP33 = new string[glo.tutoN];
            glo.tutoTextP33act = new string[glo.tutoN];
            glo.tutoTextP34 = new string[glo.tutoN];
            glo.tutoTextP34act = new string[glo.tutoN];
            glo.tutoTextP35 = new string[glo.tutoN];
            glo.tutoTextP35act = new string[glo.tutoN];
            glo.tutoTextP36 = new string[glo.tutoN];
            glo.tutoTextP36act = new string[glo.tutoN];
            glo.tutoTextP37 = new string[glo.tutoN];
            glo.tutoTextP37act = new string[glo.tutoN];
            glo.tutoTextP38 = new string[glo.tutoN];
            glo.tutoTextP38act = new string[glo.tutoN];
            glo.tutoTextP39 = new string[glo.tutoN];
            glo.tutoTextP39act = new string[glo.tutoN];
            glo.tutoTextP40 = new string[glo.tutoN];
            glo.tutoTextP40act = new string[glo.tutoN];
            glo.tutoTextP41 = new string[glo.tutoN];
            glo.tutoTextP41act = new string[glo.tutoN];
            glo.tutoTextP42 = new string[glo.tutoN];
            glo.tutoTextP42act = new string[glo.tutoN];
            glo.tutoTextP43 = new string[glo.tutoN];
            glo.tutoTextP43act = new string[glo.tutoN];
            glo.tutoTextP44 = new string[glo.tutoN];
            glo.tutoTextP44act = new string[glo.tutoN];
            glo.tutoTextP45 = new string[glo.tutoN];
            glo.tutoTextP45act = new string[glo.tutoN];
            glo.tutoTextP46 = new string[glo.tutoN];
            glo.tutoTextP46act = new string[glo.tutoN];
            glo.tutoTextP47 = new string[glo.tutoN];
            glo.tutoTextP47act = new string[glo.tutoN];
            glo.tutoTextP48 = new string[glo.tutoN];
            glo.tutoTextP48act = new string[glo.tutoN];
            glo.tutoTextP49 = new string[glo.tutoN];
            glo.tutoTextP49act = new string[glo.tutoN];
            glo.tutoTextP50 = new string[glo.tutoN];
            glo.tutoTextP50act = new string[glo.tutoN];
            glo.tutoTextP51 = new string[glo.tutoN];
            glo.tutoTextP51act = new string[glo.tutoN];
            glo.tutoTextP52 = new string[glo.tutoN];
            glo.tutoTextP52act = new string[glo.tutoN];
            glo.tutoTextP53 = new string[glo.tutoN];
            glo.tutoTextP53act = new string[glo.tutoN];
            glo.tutoTextP54 = new string[glo.tutoN];
            glo.tutoTextP54act = new string[glo.tutoN];
            glo.tutoTextP55 = new string[glo.tutoN];
            glo.tutoTextP55act = new string[glo.tutoN];
            glo.tutoTextP56 = new string[glo.tutoN];
            glo.tutoTextP56act = new string[glo.tutoN];
            glo.tutoTextP57 = new string[glo.tutoN];
            glo.tutoTextP57act = new string[glo.tutoN];
            glo.tutoTextP58 = new string[glo.tutoN];
            glo.tutoTextP58act = new string[glo.tutoN];
            glo.tutoTextP59 = new string[glo.tutoN];
            glo.tutoTextP59act = new string[glo.tutoN];
            glo.tutoTextP60 = new string[glo.tutoN];
            glo.tutoTextP60act = new string[glo.tutoN];
            glo.tutoTextP61 = new string[glo.tutoN];
            glo.tutoTextP61act = new string[glo.tutoN];
            glo.tutoTextP62 = new string[glo.tutoN];
            glo.tutoTextP62act = new string[glo.tutoN];
            glo.tutoTextP63 = new string[glo.tutoN];
            glo.tutoTextP63act = new string[glo.tutoN];
            glo.tutoTextP64 = new string[glo.tutoN];
            glo.tutoTextP64act = new string[glo.tutoN];
            glo.tutoTextP65 = new string[glo.tutoN];
            glo.tutoTextP65act = new string[glo.tutoN];
            glo.tutoTextP66 = new string[glo.tutoN];
            glo.tutoTextP66act = new string[glo.tutoN];
            glo.tutoTextP67 = new string[glo.tutoN];
            glo.tutoTextP67act = new string[glo.tutoN];
            glo.tutoTextP68 = new string[glo.tutoN];
            glo.tutoTextP68act = new string[glo.tutoN];
            glo.tutoTextP69 = new string[glo.tutoN];
            glo.tutoTextP69act = new string[glo.tutoN];
            glo.tutoTextP70 = new string[glo.tutoN];
            glo.tutoTextP70act = new string[glo.tutoN];
            glo.tutoTextP71 = new string[glo.tutoN];
            glo.tutoTextP71act = new string[glo.tutoN];
            glo.tutoTextP72 = new string[glo.tutoN];
            glo.tutoTextP72act = new string[glo.tutoN];
            glo.tutoTextP73 = new string[glo.tutoN];
            glo.tutoTextP73act = new string[glo.tutoN];
            glo.tutoTextP74 = new string[glo.tutoN];
            glo.tutoTextP74act = new string[glo.tutoN];
            glo.tutoTextP75 = new string[glo.tutoN];
            glo.tutoTextP75act = new string[glo.tutoN];
            glo.tutoTextP76 = new string[glo.tutoN];
            glo.tutoTextP76act = new string[glo.tutoN];
            glo.tutoTextP77 = new string[glo.tutoN];
            glo.tutoTextP77act = new string[glo.tutoN];
            glo.tutoTextP78 = new string[glo.tutoN];
            glo.tutoTextP78act = new string[glo.tutoN];
            glo.tutoTextP79 = new string[glo.tutoN];
            glo.tutoTextP79act = new string[glo.tutoN];
            glo.tutoTextP80 = new string[glo.tutoN];
            glo.tutoTextP80act = new string[glo.tutoN];
            glo.tutoTextOP = new string[glo.tutoN];
            // tutoTextPN is filled from the stream and bounds the step loop below, so every stored
            // step count comes from the data, not from the 80 available slots.
            glo.tutoTextPN = new int[glo.tutoN];
            
            // Pathology arrays are sized by glo.pathoN, which readGUI writes. Each pathology has
            // 30 slot pairs plus a closing text and a step count.
            glo.pathoTextP1 = new string[glo.pathoN];
            glo.pathoTextP1act = new string[glo.pathoN];
            glo.pathoTextP2 = new string[glo.pathoN];
            glo.pathoTextP2act = new string[glo.pathoN];
            glo.pathoTextP3 = new string[glo.pathoN];
            glo.pathoTextP3act = new string[glo.pathoN];
            glo.pathoTextP4 = new string[glo.pathoN];
            glo.pathoTextP4act = new string[glo.pathoN];
            glo.pathoTextP5 = new string[glo.pathoN];
            glo.pathoTextP5act = new string[glo.pathoN];
            glo.pathoTextP6 = new string[glo.pathoN];
            glo.pathoTextP6act = new string[glo.pathoN];
            glo.pathoTextP7 = new string[glo.pathoN];
            glo.pathoTextP7act = new string[glo.pathoN];
            glo.pathoTextP8 = new string[glo.pathoN];
            glo.pathoTextP8act = new string[glo.pathoN];
            glo.pathoTextP9 = new string[glo.pathoN];
            glo.pathoTextP9act = new string[glo.pathoN];
            glo.pathoTextP10 = new string[glo.pathoN];
            glo.pathoTextP10act = new string[glo.pathoN];
            glo.pathoTextP11 = new string[glo.pathoN];
            glo.pathoTextP11act = new string[glo.pathoN];
            glo.pathoTextP12 = new string[glo.pathoN];
            glo.pathoTextP12act = new string[glo.pathoN];
            glo.pathoTextP13 = new string[glo.pathoN];
            glo.pathoTextP13act = new string[glo.pathoN];
            glo.pathoTextP14 = new string[glo.pathoN];
            glo.pathoTextP14act = new string[glo.pathoN];
            glo.pathoTextP15 = new string[glo.pathoN];
            glo.pathoTextP15act = new string[glo.pathoN];
            glo.pathoTextP16 = new string[glo.pathoN];
            glo.pathoTextP16act = new string[glo.pathoN];
            glo.pathoTextP17 = new string[glo.pathoN];
            glo.pathoTextP17act = new string[glo.pathoN];
            glo.pathoTextP18 = new string[glo.pathoN];
            glo.pathoTextP18act = new string[glo.pathoN];
            glo.pathoTextP19 = new string[glo.pathoN];
            glo.pathoTextP19act = new string[glo.pathoN];
            glo.pathoTextP20 = new string[glo.pathoN];
            glo.pathoTextP20act = new string[glo.pathoN];
            glo.pathoTextP21 = new string[glo.pathoN];
            glo.pathoTextP21act = new string[glo.pathoN];
            glo.pathoTextP22 = new string[glo.pathoN];
            glo.pathoTextP22act = new string[glo.pathoN];
            glo.pathoTextP23 = new string[glo.pathoN];
            glo.pathoTextP23act = new string[glo.pathoN];
            glo.pathoTextP24 = new string[glo.pathoN];
            glo.pathoTextP24act = new string[glo.pathoN];
            glo.pathoTextP25 = new string[glo.pathoN];
            glo.pathoTextP25act = new string[glo.pathoN];
            glo.pathoTextP26 = new string[glo.pathoN];
            glo.pathoTextP26act = new string[glo.pathoN];
            glo.pathoTextP27 = new string[glo.pathoN];
            glo.pathoTextP27act = new string[glo.pathoN];
            glo.pathoTextP28 = new string[glo.pathoN];
            glo.pathoTextP28act = new string[glo.pathoN];
            glo.pathoTextP29 = new string[glo.pathoN];
            glo.pathoTextP29act = new string[glo.pathoN];
            glo.pathoTextP30 = new string[glo.pathoN];
            glo.pathoTextP30act = new string[glo.pathoN];
            glo.pathoTextOP = new string[glo.pathoN];
            glo.pathoTextPN = new int[glo.pathoN];
        }
        // TUT var file parsing
        // TUTORIALS
        // nSteps1 [TUT]
        // STEP1
        //  NC: NCONDITIONAL [CONDITIONs]
        // STEP2...
        // EXPLAIN1 [n TUT EXPLAIN TEXTs]...
        k = 0;
        // Each tutorial block reads: a newline-delimited piece that is skipped, a
        // newline-delimited step count, a hash-delimited lead-in that is skipped, then a text
        // field and an action field for each step, and finally one closing field.
        for ( tutCt = 0; tutCt < glo.tutoN; tutCt ++ ) {
            // This first count is consumed without decoding: k simply moves past it.
            nN = loF.nextNewLine ( tba, k );
            k += nN;
            nN = loF.nextNewLine ( tba, k );
            // Decoded as an ASCII integer. int.Parse throws FormatException if these bytes are not
            // a number, which aborts the whole parse and leaves finishedLoadingLanguageF false, so
            // Update never runs its refresh.
            glo.tutoTextPN[tutCt] = int.Parse ( System.Text.Encoding.ASCII.GetString ( tba, k, nN )); // nSteps
            k += nN;

            // k advances by the returned count plus one more byte, so the step loop starts on the
            // boundary of the first step field.
            nN = loF.nextHash  ( tba, k );
            k += nN + 1;
            for ( i = 0; i < glo.tutoTextPN[tutCt]; i ++ ) {
                nN = loF.nextHash  ( tba, k );
                // A field skips the byte at k and decodes the next nN - 1 bytes. For example, with
                // k = 100 and nN = 12, bytes 101 to 111 are decoded and k becomes 113. A returned
                // count of 0 would give a length of -1, and GetString would throw.
                tutStr =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 ); // step text
                k += nN + 1;
                // The step index i selects which slot array receives the text. Indices 80 and up
                // match no case, so those steps are still read and skipped, which keeps k aligned
                // with the stream.
                switch ( i ) {
                case  0: glo.tutoTextP1[tutCt] =  tutStr; break;
                case  1: glo.tutoTextP2[tutCt] =  tutStr; break;
                case  2: glo.tutoTextP3[tutCt] =  tutStr; break;
                case  3: glo.tutoTextP4[tutCt] =  tutStr; break;
                case  4: glo.tutoTextP5[tutCt] =  tutStr; break;
                case  5: glo.tutoTextP6[tutCt] =  tutStr; break;
                case  6: glo.tutoTextP7[tutCt] =  tutStr; break;
                case  7: glo.tutoTextP8[tutCt] =  tutStr; break;
                case  8: glo.tutoTextP9[tutCt] =  tutStr; break;
                case  9: glo.tutoTextP10[tutCt] =  tutStr; break;
                case 10: glo.tutoTextP11[tutCt] =  tutStr; break;
                case 11: glo.tutoTextP12[tutCt] =  tutStr; break;
                case 12: glo.tutoTextP13[tutCt] =  tutStr; break;
                case 13: glo.tutoTextP14[tutCt] =  tutStr; break;
                case 14: glo.tutoTextP15[tutCt] =  tutStr; break;
                case 15: glo.tutoTextP16[tutCt] =  tutStr; break;
                case 16: glo.tutoTextP17[tutCt] =  tutStr; break;
                case 17: glo.tutoTextP18[tutCt] =  tutStr; break;
                case 18: glo.tutoTextP19[tutCt] =  tutStr; break;
                case 19: glo.tutoTextP20[tutCt] =  tutStr; break;
                case 20: glo.tutoTextP21[tutCt] =  tutStr; break;
                case 21: glo.tutoTextP22[tutCt] =  tutStr; break;
                case 22: glo.tutoTextP23[tutCt] =  tutStr; break;
                case 23: glo.tutoTextP24[tutCt] =  tutStr; break;
                case 24: glo.tutoTextP25[tutCt] =  tutStr; break;
                case 25: glo.tutoTextP26[tutCt] =  tutStr; break;
                case 26: glo.tutoTextP27[tutCt] =  tutStr; break;
                case 27: glo.tutoTextP28[tutCt] =  tutStr; break;
                case 28: glo.tutoTextP29[tutCt] =  tutStr; break;
                case 29: glo.tutoTextP30[tutCt] =  tutStr; break;
                case 30: glo.tutoTextP31[tutCt] =  tutStr; break;
                case 31: glo.tutoTextP32[tutCt] =  tutStr; break;
                case 32: glo.tutoTextP33[tutCt] =  tutStr; break;
                case 33: glo.tutoTextP34[tutCt] =  tutStr; break;
                case 34: glo.tutoTextP35[tutCt] =  tutStr; break;
                case 35: glo.tutoTextP36[tutCt] =  tutStr; break;
                case 36: glo.tutoTextP37[tutCt] =  tutStr; break;
                case 37: glo.tutoTextP38[tutCt] =  tutStr; break;
                case 38: glo.tutoTextP39[tutCt] =  tutStr; break;
                case 39: glo.tutoTextP40[tutCt] =  tutStr; break;
                case 40: glo.tutoTextP41[tutCt] =  tutStr; break;
                case 41: glo.tutoTextP42[tutCt] =  tutStr; break;
                case 42: glo.tutoTextP43[tutCt] =  tutStr; break;
                case 43: glo.tutoTextP44[tutCt] =  tutStr; break;
                case 44: glo.tutoTextP45[tutCt] =  tutStr; break;
                case 45: glo.tutoTextP46[tutCt] =  tutStr; break;
                case 46: glo.tutoTextP47[tutCt] =  tutStr; break;
                case 47: glo.tutoTextP48[tutCt] =  tutStr; break;
                case 48: glo.tutoTextP49[tutCt] =  tutStr; break;
                case 49: glo.tutoTextP50[tutCt] =  tutStr; break;
                case 50: glo.tutoTextP51[tutCt] =  tutStr; break;
                case 51: glo.tutoTextP52[tutCt] =  tutStr; break;
                case 52: glo.tutoTextP53[tutCt] =  tutStr; break;
                case 53: glo.tutoTextP54[tutCt] =  tutStr; break;
                case 54: glo.tutoTextP55[tutCt] =  tutStr; break;
                case 55: glo.tutoTextP56[tutCt] =  tutStr; break;
                case 56: glo.tutoTextP57[tutCt] =  tutStr; break;
                case 57: glo.tutoTextP58[tutCt] =  tutStr; break;
                case 58: glo.tutoTextP59[tutCt] =  tutStr; break;
                case 59: glo.tutoTextP60[tutCt] =  tutStr; break;
                case 60: glo.tutoTextP61[tutCt] =  tutStr; break;
                case 61: glo.tutoTextP62[tutCt] =  tutStr; break;
                case 62: glo.tutoTextP63[tutCt] =  tutStr; break;
                case 63: glo.tutoTextP64[tutCt] =  tutStr; break;
                case 64: glo.tutoTextP65[tutCt] =  tutStr; break;
                case 65: glo.tutoTextP66[tutCt] =  tutStr; break;
                case 66: glo.tutoTextP67[tutCt] =  tutStr; break;
                case 67: glo.tutoTextP68[tutCt] =  tutStr; break;
                case 68: glo.tutoTextP69[tutCt] =  tutStr; break;
                case 69: glo.tutoTextP70[tutCt] =  tutStr; break;
                case 70: glo.tutoTextP71[tutCt] =  tutStr; break;
                case 71: glo.tutoTextP72[tutCt] =  tutStr; break;
                case 72: glo.tutoTextP73[tutCt] =  tutStr; break;
                case 73: glo.tutoTextP74[tutCt] =  tutStr; break;
                case 74: glo.tutoTextP75[tutCt] =  tutStr; break;
                case 75: glo.tutoTextP76[tutCt] =  tutStr; break;
                case 76: glo.tutoTextP77[tutCt] =  tutStr; break;
                case 77: glo.tutoTextP78[tutCt] =  tutStr; break;
                case 78: glo.tutoTextP79[tutCt] =  tutStr; break;
                case 79: glo.tutoTextP80[tutCt] =  tutStr; break;
                }
                
                // Each step's action field follows its text field directly and is decoded the same
                // way, skipping the leading byte.
                nN = loF.nextHash  ( tba, k );
                tutStr =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 ); // step action text
                k += nN + 1;
                // Uses the same index-to-array mapping as the text switch, so the text and action
                // for step i always land in the pair P(i+1) and P(i+1)act.
                switch ( i ) {
                case  0: glo.tutoTextP1act[tutCt] =  tutStr; break;
                case  1: glo.tutoTextP2act[tutCt] =  tutStr; break;
                case  2: glo.tutoTextP3act[tutCt] =  tutStr; break;
                case  3: glo.tutoTextP4act[tutCt] =  tutStr; break;
                case  4: glo.tutoTextP5act[tutCt] =  tutStr; break;
                case  5: glo.tutoTextP6act[tutCt] =  tutStr; break;
                case  6: glo.tutoTextP7act[tutCt] =  tutStr; break;
                case  7: glo.tutoTextP8act[tutCt] =  tutStr; break;
                case  8: glo.tutoTextP9act[tutCt] =  tutStr; break;
                case  9: glo.tutoTextP10act[tutCt] =  tutStr; break;
                case 10: glo.tutoTextP11act[tutCt] =  tutStr; break;
                case 11: glo.tutoTextP12act[tutCt] =  tutStr; break;
                case 12: glo.tutoTextP13act[tutCt] =  tutStr; break;
                case 13: glo.tutoTextP14act[tutCt] =  tutStr; break;
                case 14: glo.tutoTextP15act[tutCt] =  tutStr; break;
                case 15: glo.tutoTextP16act[tutCt] =  tutStr; break;
                case 16: glo.tutoTextP17act[tutCt] =  tutStr; break;
                case 17: glo.tutoTextP18act[tutCt] =  tutStr; break;
                case 18: glo.tutoTextP19act[tutCt] =  tutStr; break;
                case 19: glo.tutoTextP20act[tutCt] =  tutStr; break;
                case 20: glo.tutoTextP21act[tutCt] =  tutStr; break;
                case 21: glo.tutoTextP22act[tutCt] =  tutStr; break;
                case 22: glo.tutoTextP23act[tutCt] =  tutStr; break;
                case 23: glo.tutoTextP24act[tutCt] =  tutStr; break;
                case 24: glo.tutoTextP25act[tutCt] =  tutStr; break;
                case 25: glo.tutoTextP26act[tutCt] =  tutStr; break;
                case 26: glo.tutoTextP27act[tutCt] =  tutStr; break;
                case 27: glo.tutoTextP28act[tutCt] =  tutStr; break;
                case 28: glo.tutoTextP29act[tutCt] =  tutStr; break;
                case 29: glo.tutoTextP30act[tutCt] =  tutStr; break;
                case 30: glo.tutoTextP31act[tutCt] =  tutStr; break;
                case 31: glo.tutoTextP32act[tutCt] =  tutStr; break;
                case 32: glo.tutoTextP33act[tutCt] =  tutStr; break;
                case 33: glo.tutoTextP34act[tutCt] =  tutStr; break;
                case 34: glo.tutoTextP35act[tutCt] =  tutStr; break;
                case 35: glo.tutoTextP36act[tutCt] =  tutStr; break;
                case 36: glo.tutoTextP37act[tutCt] =  tutStr; break;
                case 37: glo.tutoTextP38act[tutCt] =  tutStr; break;
                case 38: glo.tutoTextP39act[tutCt] =  tutStr; break;
                case 39: glo.tutoTextP40act[tutCt] =  tutStr; break;
                case 40: glo.tutoTextP41act[tutCt] =  tutStr; break;
                case 41: glo.tutoTextP42act[tutCt] =  tutStr; break;
                case 42: glo.tutoTextP43act[tutCt] =  tutStr; break;
                case 43: glo.tutoTextP44act[tutCt] =  tutStr; break;
                case 44: glo.tutoTextP45act[tutCt] =  tutStr; break;
                case 45: glo.tutoTextP46act[tutCt] =  tutStr; break;
                case 46: glo.tutoTextP47act[tutCt] =  tutStr; break;
                case 47: glo.tutoTextP48act[tutCt] =  tutStr; break;
                case 48: glo.tutoTextP49act[tutCt] =  tutStr; break;
                case 49: glo.tutoTextP50act[tutCt] =  tutStr; break;
                case 50: glo.tutoTextP51act[tutCt] =  tutStr; break;
                case 51: glo.tutoTextP52act[tutCt] =  tutStr; break;
                case 52: glo.tutoTextP53act[tutCt] =  tutStr; break;
                case 53: glo.tutoTextP54act[tutCt] =  tutStr; break;
                case 54: glo.tutoTextP55act[tutCt] =  tutStr; break;
                case 55: glo.tutoTextP56act[tutCt] =  tutStr; break;
                case 56: glo.tutoTextP57act[tutCt] =  tutStr; break;
                case 57: glo.tutoTextP58act[tutCt] =  tutStr; break;
                case 58: glo.tutoTextP59act[tutCt] =  tutStr; break;
                case 59: glo.tutoTextP60act[tutCt] =  tutStr; break;
                case 60: glo.tutoTextP61act[tutCt] =  tutStr; break;
                case 61: glo.tutoTextP62act[tutCt] =  tutStr; break;
                case 62: glo.tutoTextP63act[tutCt] =  tutStr; break;
                case 63: glo.tutoTextP64act[tutCt] =  tutStr; break;
                case 64: glo.tutoTextP65act[tutCt] =  tutStr; break;
                case 65: glo.tutoTextP66act[tutCt] =  tutStr; break;
                case 66: glo.tutoTextP67act[tutCt] =  tutStr; break;
                case 67: glo.tutoTextP68act[tutCt] =  tutStr; break;
                case 68: glo.tutoTextP69act[tutCt] =  tutStr; break;
                case 69: glo.tutoTextP70act[tutCt] =  tutStr; break;
                case 70: glo.tutoTextP71act[tutCt] =  tutStr; break;
                case 71: glo.tutoTextP72act[tutCt] =  tutStr; break;
                case 72: glo.tutoTextP73act[tutCt] =  tutStr; break;
                case 73: glo.tutoTextP74act[tutCt] =  tutStr; break;
                case 74: glo.tutoTextP75act[tutCt] =  tutStr; break;
                case 75: glo.tutoTextP76act[tutCt] =  tutStr; break;
                case 76: glo.tutoTextP77act[tutCt] =  tutStr; break;
                case 77: glo.tutoTextP78act[tutCt] =  tutStr; break;
                case 78: glo.tutoTextP79act[tutCt] =  tutStr; break;
                case 79: glo.tutoTextP80act[tutCt] =  tutStr; break;
                }
            } // i (number of instructions)
            // After the last step, one more field gives the tutorial's closing text. It is read
            // even when the step count is 0.
            nN = loF.nextHash  ( tba, k );
            glo.tutoTextOP[tutCt] =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 );
            k += nN + 1;
        } // tutCt (tutorial steps)
        // PATHOLOGIES
        // nSteps1 [TUT] OFFSETs1 [TUT] <- for each tutorial
        // STEP1
        //  NC: NCONDITIONAL [CONDITIONs]
        // STEP2...
        // EXPLAIN1 [n TUT EXPLAIN TEXTs]...
        for ( condCt = 1; condCt < glo.pathoN; condCt ++ ) {
            nN = loF.nextNewLine ( tba, k );
            k += nN;
            nN = loF.nextNewLine ( tba, k );
            // The same FormatException rule applies. The parsed count may exceed 30, since it also
            // controls how many fields are consumed.
            glo.pathoTextPN[condCt] = int.Parse ( System.Text.Encoding.ASCII.GetString ( tba, k, nN )); // nSteps
            k += nN;

            nN = loF.nextHash  ( tba, k );
            k += nN + 1;
            for ( i = 0; i < glo.pathoTextPN[condCt]; i ++ ) {
                nN = loF.nextHash  ( tba, k );
                tutStr =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 ); // step text
                k += nN + 1;
                // Only the first 30 steps are stored. Later steps are read and discarded so k
                // stays on field boundaries.
                switch ( i ) {
                case  0: glo.pathoTextP1[condCt] =  tutStr; break;
                case  1: glo.pathoTextP2[condCt] =  tutStr; break;
                case  2: glo.pathoTextP3[condCt] =  tutStr; break;
                case  3: glo.pathoTextP4[condCt] =  tutStr; break;
                case  4: glo.pathoTextP5[condCt] =  tutStr; break;
                case  5: glo.pathoTextP6[condCt] =  tutStr; break;
                case  6: glo.pathoTextP7[condCt] =  tutStr; break;
                case  7: glo.pathoTextP8[condCt] =  tutStr; break;
                case  8: glo.pathoTextP9[condCt] =  tutStr; break;
                case  9: glo.pathoTextP10[condCt] =  tutStr; break;
                case 10: glo.pathoTextP11[condCt] =  tutStr; break;
                case 11: glo.pathoTextP12[condCt] =  tutStr; break;
                case 12: glo.pathoTextP13[condCt] =  tutStr; break;
                case 13: glo.pathoTextP14[condCt] =  tutStr; break;
                case 14: glo.pathoTextP15[condCt] =  tutStr; break;
                case 15: glo.pathoTextP16[condCt] =  tutStr; break;
                case 16: glo.pathoTextP17[condCt] =  tutStr; break;
                case 17: glo.pathoTextP18[condCt] =  tutStr; break;
                case 18: glo.pathoTextP19[condCt] =  tutStr; break;
                case 19: glo.pathoTextP20[condCt] =  tutStr; break;
                case 20: glo.pathoTextP21[condCt] =  tutStr; break;
                case 21: glo.pathoTextP22[condCt] =  tutStr; break;
                case 22: glo.pathoTextP23[condCt] =  tutStr; break;
                case 23: glo.pathoTextP24[condCt] =  tutStr; break;
                case 24: glo.pathoTextP25[condCt] =  tutStr; break;
                case 25: glo.pathoTextP26[condCt] =  tutStr; break;
                case 26: glo.pathoTextP27[condCt] =  tutStr; break;
                case 27: glo.pathoTextP28[condCt] =  tutStr; break;
                case 28: glo.pathoTextP29[condCt] =  tutStr; break;
                case 29: glo.pathoTextP30[condCt] =  tutStr; break;
                }
                // The action field is read for every step, including steps beyond 30, so each step
                // always consumes exactly two fields.
                nN = loF.nextHash  ( tba, k );
                tutStr =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 ); // step action text
                k += nN + 1;
                switch ( i ) {
                case  0: glo.pathoTextP1act[condCt] =  tutStr; break;
                case  1: glo.pathoTextP2act[condCt] =  tutStr; break;
                case  2: glo.pathoTextP3act[condCt] =  tutStr; break;
                case  3: glo.pathoTextP4act[condCt] =  tutStr; break;
                case  4: glo.pathoTextP5act[condCt] =  tutStr; break;
                case  5: glo.pathoTextP6act[condCt] =  tutStr; break;
                case  6: glo.pathoTextP7act[condCt] =  tutStr; break;
                case  7: glo.pathoTextP8act[condCt] =  tutStr; break;
                case  8: glo.pathoTextP9act[condCt] =  tutStr; break;
                case  9: glo.pathoTextP10act[condCt] =  tutStr; break;
                case 10: glo.pathoTextP11act[condCt] =  tutStr; break;
                case 11: glo.pathoTextP12act[condCt] =  tutStr; break;
                case 12: glo.pathoTextP13act[condCt] =  tutStr; break;
                case 13: glo.pathoTextP14act[condCt] =  tutStr; break;
                case 14: glo.pathoTextP15act[condCt] =  tutStr; break;
                case 15: glo.pathoTextP16act[condCt] =  tutStr; break;
                case 16: glo.pathoTextP17act[condCt] =  tutStr; break;
                case 17: glo.pathoTextP18act[condCt] =  tutStr; break;
                case 18: glo.pathoTextP19act[condCt] =  tutStr; break;
                case 19: glo.pathoTextP20act[condCt] =  tutStr; break;
                case 20: glo.pathoTextP21act[condCt] =  tutStr; break;
                case 21: glo.pathoTextP22act[condCt] =  tutStr; break;
                case 22: glo.pathoTextP23act[condCt] =  tutStr; break;
                case 23: glo.pathoTextP24act[condCt] =  tutStr; break;
                case 24: glo.pathoTextP25act[condCt] =  tutStr; break;
                case 25: glo.pathoTextP26act[condCt] =  tutStr; break;
                case 26: glo.pathoTextP27act[condCt] =  tutStr; break;
                case 27: glo.pathoTextP28act[condCt] =  tutStr; break;
                case 28: glo.pathoTextP29act[condCt] =  tutStr; break;
                case 29: glo.pathoTextP30act[condCt] =  tutStr; break;
                }
            } // i (number of instructions)
            // The closing text for this pathology goes into pathoTextOP at the same condCt index
            // as its steps.
            nN = loF.nextHash  ( tba, k );
            glo.pathoTextOP[condCt] =  System.Text.Encoding.UTF8.GetString ( tba, k + 1, nN - 1 );
            k += nN + 1;
        } // condCt (conditional steps)
        // Reached only when the whole TEXT stream parses without throwing. Update polls this flag
        // before refreshing the screen.
        glo.finishedLoadingLanguageF = true;
        // Cleared here together with the completion flag; nothing in this class sets it to true.
        glo.loadingLanguageF = false;
    }

    // online GUI
    public IEnumerator initGUI ( int lId ) {
        // Same structure as initText: the English branch has no yield, so it completes within
        // StartCoroutine; other ids download a file.
        if ( lId == 0 ) { // English
            initGUIEN();
        } else {
            string langStr;
            // GUI and TIP share plain two-letter suffixes. An unknown id again requests the bare
            // base name plus ".txt".
            switch ( lId ) {
            case 1: langStr = "_fr";     break; // French
            case 2: langStr = "_de";     break; // German
            case 3: langStr = "_it";     break; // Italian
            case 4: langStr = "_sp";     break; // Spanish
            case 5: langStr = "_gr";     break; // Greek
            case 6: langStr = "_zh";     break; // Chinese
            default: 
                         langStr = "";   break; 
            }
            string url = guiURL + langStr + ".txt";
            UnityWebRequest wwwGUI = UnityWebRequest.Get( url );
            yield return wwwGUI.SendWebRequest();
            if ( wwwGUI.result == UnityWebRequest.Result.Success ) {
                // Read before Dispose; the GUI arrays are updated only on a successful, non-null
                // download.
                gba = wwwGUI.downloadHandler.data;
                if ( gba == null ) {
                    Debug.Log("empty GUI bytes array");
                    // On a null byte array the flag is set and the request is released without
                    // parsing, so the previous GUI arrays stay in place.
                    glo.tutoGuiError = true;
                    wwwGUI.Dispose();
                } else {
                    glo.tutoGuiError = false;
                    readGUI();
                    wwwGUI.Dispose();
                }
            } else { // error
                wwwGUI.Dispose();
            }
        } // languageId
    } // initGUI

    // local GUI EN
    private void initGUIEN () {
        string langStr = "_en";
        // Same "_vet" rule as the TEXT and MCQ loaders, keyed on productTag values 4, 8 and 9.
        if ( glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9 ) {
            langStr += "_vet";
        }

        // A null result sets tutoGuiError and skips parsing. As with initTextEN, a non-TextAsset
        // asset would make the cast throw.
        var GUIFile = (TextAsset) Resources.Load( localGUIFile + langStr );
        if ( GUIFile != null ) {
            gba = GUIFile.bytes;
            if ( gba == null ) {
                Debug.Log("empty GUI bytes array");
                glo.tutoGuiError = true;
            } else {
                glo.tutoGuiError = false;
                readGUI();
            }
        } else {
            Debug.Log("error loading local GUI");
            glo.tutoGuiError = true;
        }
    } // initGUIEN

    // parse GUI var stream
    private void readGUI () {
        // parse GUI var file
        // nMODE
        // nTYPE
        // nTYPE MODE0 [nMODE GUI TITLEs]
        // nTYPE PATHOLOGY1 [nPATHO GUI TITLEs]
        // nTYPE ANATOMY2 [nLAYER GUI names]
        // nTYPE GUI3 [nGUI GUI TEXTs]
        int n;
        // k runs through four sections laid out back to back: modes, pathologies, anatomy names
        // and GUI texts. Each section starts with a count line.
        int k = 0;
        int nN = loF.nextNewLine ( gba, k );
        // The leading count line becomes glo.modeN and sets how many mode entries follow.
        int nS = int.Parse ( System.Text.Encoding.ASCII.GetString ( gba, k, nN )); // nMODE
        k += nN;
        // nTYPE MODE0
        glo.modeN = nS;
        // reinit on load
        if ( glo.initGUIF ) {
            // Reallocated only when initGUIF is set. Otherwise, the existing array must already
            // hold at least nS entries, or the loop throws IndexOutOfRangeException.
            glo.modeName = new string[glo.modeN];
        }
        // For each entry, k advances by the nextSpace count, then the name is the nN - 1 bytes
        // after k, and k skips one more byte. For example, with k = 40, a space count of 3 and a
        // newline count of 9: k becomes 43, bytes 44 to 51 form the name, and k ends at 53.
        for ( n = 0; n < nS; n ++ ) {
            nN = loF.nextSpace ( gba, k );
            k += nN;
            nN = loF.nextNewLine ( gba, k );
            glo.modeName[n] =  System.Text.Encoding.UTF8.GetString ( gba, k + 1, nN - 1 ); // GUI
            k += nN + 1;
        }
        // nTYPE PATHOLOGY1
        nN = loF.nextNewLine ( gba, k );
        // The pathology section starts right after the last mode entry. Its count becomes
        // glo.pathoN, which also sizes readText's pathology arrays and bounds its pathology loop.
        nS = int.Parse ( System.Text.Encoding.ASCII.GetString ( gba, k, nN )); // nPATHOLOGY
        k += nN;
        // PATHOLOGY GUI
        glo.pathoN = nS;
        // reinit on load
        if ( glo.initGUIF ) {
            // Same rule as the mode array: without initGUIF, the old array is reused and must be
            // long enough for the new count.
            glo.pathoName = new string[glo.pathoN];
        }
        for ( n = 0; n < nS; n ++ ) {
            nN = loF.nextSpace ( gba, k );
            k += nN;
            nN = loF.nextNewLine ( gba, k );
            glo.pathoName[n] =  System.Text.Encoding.UTF8.GetString ( gba, k + 1, nN - 1 ); // GUI
            k += nN + 1;
        }
        // nTYPE ANATOMY2
        nN = loF.nextNewLine ( gba, k );
        // The anatomy count becomes glo.anatNameN, and its entries use the same space-then-newline
        // layout.
        nS = int.Parse ( System.Text.Encoding.ASCII.GetString ( gba, k, nN )); // nLAYERs
        k += nN;
        // nLAYERs
        glo.anatNameN = nS;
        // reinit on load
        if ( glo.initGUIF ) {
            glo.anatName = new string[glo.anatNameN];
        }
        for ( n = 0; n < nS; n ++ ) {
            nN = loF.nextSpace ( gba, k );
            k += nN;
            nN = loF.nextNewLine ( gba, k );
            glo.anatName[n] =  System.Text.Encoding.UTF8.GetString ( gba, k + 1, nN - 1 ); // GUI
            k += nN + 1;
        }
        // nTYPE GUI3
        nN = loF.nextNewLine ( gba, k );
        // The final section's count becomes glo.guiNameN, the size of the guiName array that the
        // rest of the interface indexes.
        nS = int.Parse ( System.Text.Encoding.ASCII.GetString ( gba, k, nN )); // nGUI
        k += nN;
        glo.guiNameN = nS;
        // reinit on load
        if ( glo.initGUIF ) {
            // With initGUIF clear, the existing guiName array is reused, so a stream with fewer
            // entries leaves the older trailing entries in place.
            glo.guiName = new string[glo.guiNameN];
        }
        for ( n = 0; n < nS; n ++ ) {
            nN = loF.nextSpace ( gba, k );
            k += nN;
            nN = loF.nextNewLine ( gba, k );
            glo.guiName[n] =  System.Text.Encoding.UTF8.GetString ( gba, k + 1, nN - 1 ); // GUI
            k += nN + 1;
        }
        // feedbackStr is set as soon as the GUI stream is parsed; Update assigns it again after
        // the whole language load. If the stream has fewer than 370 entries, this throws after all
        // names have been stored.
        glo.feedbackStr = glo.guiName[369];
    } // readGUI

    // online TIP
    public IEnumerator initTip ( int lId ) {
        // Same pattern as initText and initGUI, but it writes tutoTipError and the tooltip array.
        if ( lId == 0 ) { // English
            initTipEN();
        } else {
            string langStr;
            switch ( lId ) {
            case 1: langStr = "_fr";     break; // French
            case 2: langStr = "_de";     break; // German
            case 3: langStr = "_it";     break; // Italian
            case 4: langStr = "_sp";     break; // Spanish
            case 5: langStr = "_gr";     break; // Greek
            case 6: langStr = "_zh";     break; // Chinese
            default: 
                         langStr = "";   break; 
            }
            string url = tipURL + langStr + ".txt";
            UnityWebRequest wwwTIP = UnityWebRequest.Get( url );
            // The coroutine resumes here after the download completes. On failure, only the
            // request is disposed.
            yield return wwwTIP.SendWebRequest();
            if ( wwwTIP.result == UnityWebRequest.Result.Success ) {
                ttba = wwwTIP.downloadHandler.data;
                if ( ttba == null ) {
                    Debug.Log("empty TIP bytes array");
                    glo.tutoTipError = true;
                    wwwTIP.Dispose();
                } else {
                    glo.tutoTipError = false;
                    readTip();
                    wwwTIP.Dispose();
                }
            } else { // error
                wwwTIP.Dispose();
            }
        } // languageId
    } // initTip

    // local TIP EN
    private void initTipEN () {
        // Tooltips have a single English asset: no "_vet" variant, unlike the other three streams.
        string langStr = "_en";

        // A missing asset sets tutoTipError, and the existing tooltip names stay as they were.
        var TIPFile = (TextAsset) Resources.Load( localTIPFile + langStr );
        if ( TIPFile != null ) {
            ttba = TIPFile.bytes;
            if ( ttba == null ) {
                Debug.Log("empty TIP bytes array");
                glo.tutoTipError = true;
            } else {
                glo.tutoTipError = false;
                readTip();
            }
        } else {
            Debug.Log("error loading local TIP");
            glo.tutoTipError = true;
        }
    } // initTipEN

    // parse TIP var stream
    private void readTip () {
        // Same layout as one GUI section: a count line, then one entry per line with a
        // space-delimited prefix that is skipped. The count becomes glo.nToolTips.
        int k = 0;
        int nT = loF.nextNewLine ( ttba, k );
        glo.nToolTips = int.Parse ( System.Text.Encoding.ASCII.GetString ( ttba, k, nT )); // nT
        k += nT;
        // Without initTipF, the existing toolTipName array is reused and must hold at least
        // nToolTips entries.
        if ( glo.initTipF ) {
            glo.toolTipName = new string[glo.nToolTips];
        }
        for ( int n = 0; n < glo.nToolTips; n ++ ) {
            nT = loF.nextSpace ( ttba, k );
            k += nT;
            nT = loF.nextNewLine ( ttba, k );
            // Decoded like the GUI names: the byte at k is skipped, nT - 1 bytes are taken, and k
            // then skips one extra byte.
            glo.toolTipName[n] =  System.Text.Encoding.UTF8.GetString ( ttba, k + 1, nT - 1 ); // GUI
            k += nT + 1;
        }
    } // readTip

//##############################################################################
//##### END VAR STREAM PARSING  ################################################
//##############################################################################

    // online MCQ
    public IEnumerator initMCQ ( int lId ) {
        // The English branch parses synchronously; other languages download with the quiz's own
        // suffix set.
        if ( lId == 0 ) { // English
            initMCQEN();
        } else {
            string langStr;
            // Quiz suffixes use "_3" for German, Spanish, Greek and Chinese, while French and
            // Italian keep the plain suffix shared with the other streams.
            switch ( lId ) {
            case 1: langStr = "_fr";     break; // French
            case 2: langStr = "_de_3";   break; // German
            case 3: langStr = "_it";     break; // Italian
            case 4: langStr = "_sp_3";   break; // Spanish
            case 5: langStr = "_gr_3";   break; // Greek
            case 6: langStr = "_zh_3";   break; // Chinese
            default: 
                         langStr = "";   break; 
            }
            string url = mcqURL + langStr + ".txt";
            UnityWebRequest wwwMCQ = UnityWebRequest.Get( url );
            yield return wwwMCQ.SendWebRequest();
            if ( wwwMCQ.result == UnityWebRequest.Result.Success ) {
                // The quiz arrays are rewritten only after a successful, non-null download.
                mba = wwwMCQ.downloadHandler.data;
                if ( mba == null ) {
                    Debug.Log("empty MCQ bytes array");
                    glo.tutoMCQerror = true;
                    wwwMCQ.Dispose();
                } else {
                    glo.tutoMCQerror = false;
                    readMCQ();
                    wwwMCQ.Dispose();
                }
            } else { // error
                wwwMCQ.Dispose();
            }
        }
    } // initMCQ

    // local MCQ EN
    private void initMCQEN () {
        string langStr = "_en";
        // Same "_vet" rule as the TEXT and GUI loaders.
        if ( glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9 ) {
            langStr += "_vet";
        }

        // A missing asset sets tutoMCQerror and leaves the previous quiz text untouched.
        var MCQFile = (TextAsset) Resources.Load( localMCQFile + langStr );
        if ( MCQFile != null ) {
            mba = MCQFile.bytes;
            if ( mba == null ) {
                Debug.Log("empty MCQ byte array");
                glo.tutoMCQerror = true;
            } else {
                glo.tutoMCQerror = false;
                readMCQ();
            }
        } else {
            Debug.Log("error loading local MCQ");
            glo.tutoMCQerror = true;
        }
    } // initMCQEN

    // parse MCQ var stream
    private void readMCQ () {
        // MCQ
        // nQ
        // QID NQ nA [nQ] <- for each quiz
        // Q0
        // aCORRECT aTEXT [4A/Q]
        int i, j, k, aCorrect;
        // qStr holds one question and aStr one answer text; aCorrect is the number that precedes
        // each answer.
        string aStr, qStr;
        // nQ counts quiz blocks, nQL counts the questions in the current block, nA is the answer
        // index from 0 to 3, and nQA holds the answer-array size.
        int nQ, nQL, nA, nQA;
        // nQA1 is the question capacity, nQA2 is the slot of the current question, and nQA3 is the
        // slot of the current answer.
        int nQA1, nQA2, nQA3;
        // k0 only reads the header count; k then walks the quiz blocks from where k0 stopped.
        int k0 = 0;
        int nN = loF.nextNewLine ( mba, k0 );
        // nQ is the number of quiz blocks in the stream, not the number of questions. Each block
        // holds several questions.
        nQ = int.Parse ( System.Text.Encoding.ASCII.GetString ( mba, k0, nN )); // nQ
        k0 += nN;
        // nQ [Q[4A]] -- MULTIPLE QUIZZES
        if ( glo.initMCQF ) {
            // Question capacity is 3 * tutoLevelN + 36, with four answer slots per question. For
            // example, tutoLevelN = 25 gives 111 question slots and 444 answer slots.
            nQA1 = 3*glo.tutoLevelN + 17 + 19;
            glo.tutoQ = new string[nQA1];
            nQA = 4 * nQA1;
            glo.tutoA = new string[nQA];
            glo.tutoAc = new int [nQA];
            // quiz tutorial
            glo.tutoQ1A = new bool[4];
            glo.tutoQ2A = new bool[4];
            glo.tutoQ3A = new bool[4];
            glo.tutoQ4A = new bool[4];
            glo.tutoQ5A = new bool[4];
            glo.tutoQ6A = new bool[4];
            glo.tutoQ7A = new bool[4];
            glo.tutoQ8A = new bool[4];
            glo.tutoQ9A = new bool[4];
            glo.tutoQ10A = new bool[4];
            glo.tutoQ11A = new bool[4];
            glo.tutoQ12A = new bool[4];
            glo.tutoQ13A = new bool[4];
            glo.tutoQ14A = new bool[4];
            glo.tutoQ15A = new bool[4];
            glo.tutoQ16A = new bool[4];
            glo.tutoQ17A = new bool[4];
            glo.tutoQ18A = new bool[4];
            glo.tutoQ19A = new bool[4];
            glo.tutoQ20A = new bool[4];
            glo.tutoQ21A = new bool[4];
            glo.tutoQ22A = new bool[4];
            glo.tutoQ23A = new bool[4];
            glo.tutoQ24A = new bool[4];
            glo.tutoQ25A = new bool[4];
        }
        // k continues from the end of the header line; every block is read back to back from here.
        k = k0;
        // Each block starts with a line whose first space-delimited token is qID; the rest of that
        // line is skipped.
        for ( i = 0; i < nQ; i ++ ) {
            // read qID, skip rest of the line
            nN = loF.nextSpace ( mba, k );
            // qID is decoded straight from k with no leading byte skipped, and int.Parse throws
            // FormatException if the token is not a number.
            int qID = int.Parse ( System.Text.Encoding.ASCII.GetString ( mba, k, nN )); // qID
            k += nN;
            nN = loF.nextNewLine ( mba, k );
            // k moves past the rest of the header line plus one more byte, landing on the first
            // question.
            k += nN + 1;
            // for each quiz
            if ( qID == 60 ) {
                nQL = 20;
            } else if ( qID == 71 ) {
                nQL = 22;
            } else {
                nQL = 3;
            }
            for ( j = 0; j < nQL; j ++ ) {
                // Question
                nN = loF.nextNewLine ( mba, k );
                // The question text is decoded starting at k itself, with no leading byte skipped,
                // unlike the answer texts below.
                qStr = System.Text.Encoding.UTF8.GetString ( mba, k, nN ); // QTEXT
                k += nN;
                // For qID up to 60, the slot is 3 * qID + j, so qID 5 fills slots 15 to 17 and qID
                // 60 fills 180 to 199. Larger ids add 17, so qID 61 starts at 200 and qID 71 fills
                // 230 to 251. Every slot must be below the allocated capacity, or the store
                // throws.
                if ( qID <= 60 ) {
                    nQA2 = 3 * qID + j;
                } else {
                    nQA2 = 3 * qID + j + 17;
                }
                glo.tutoQ[nQA2] = qStr;
                // possible answers
                for ( nA = 0; nA < 4; nA ++ ) {
                    nN = loF.nextSpace ( mba, k );
                    // The number before the first space is parsed as an ASCII integer; malformed
                    // input throws FormatException and stops the quiz parse.
                    aCorrect = int.Parse ( System.Text.Encoding.ASCII.GetString ( mba, k, nN )); // aCorrect
                    k += nN;
                    nN = loF.nextNewLine ( mba, k );
                    // As with the GUI entries, the answer text skips the byte at k and takes nN -
                    // 1 bytes; k then skips one extra byte.
                    aStr = System.Text.Encoding.UTF8.GetString ( mba, k + 1, nN - 1 ); // aTEXT
                    k += nN + 1; 
                    // The answer slot is 4 times the question slot plus the answer index, so
                    // question slot 15 uses answer slots 60 to 63.
                    nQA3 = 4 * nQA2 + nA;
                    glo.tutoA[nQA3] = aStr;            
                    // The correctness value is stored exactly as parsed, with no range check,
                    // alongside the answer text at the same index.
                    glo.tutoAc[nQA3] = aCorrect;            
                }
            } // nQL
        } // nQ
    } // readMCQ
} // WWWTutoText
