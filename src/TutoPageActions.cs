/*
 * Computes how many pages the current tutorial level has, using settings and page tables held on a
 * shared Global component. Awake finds scene objects by absolute path and caches their components,
 * so glo is set before nofPages reads it. nofPages picks a base count from one of two per-level
 * tables, then subtracts pages when the quiz is off or a trial is running. A few levels use a
 * different deduction or none.
 */
using UnityEngine;
public partial class TutoPageActions : MonoBehaviour
{


    /// <summary>
    /// Root objects that carry most of the scripts this class talks to. Awake fills them once, so
    /// later code reads the cached components instead of searching the scene again.
    /// </summary>
    GameObject scr;
    GameObject scr2;
    /// <summary>
    /// Holds the tutorial level id, the page-count tables and the quiz, trial and product flags
    /// that nofPages reads.
    /// </summary>
    Global glo;
    Init ini;
    Pacing pac;
    Ablation abl;
    MarkerIndex markI;
    Timer tim;
    AccPath accP;
    WWWUser use;
    TutoGuiActions tutoA;
    TutoGuiPar tutoGP;
    CameraCtrl camCtrl;
    SimInit simI;



        // scriptin alustus
    void Awake ()
    {
        // A leading slash makes GameObject.Find match only a top-level object of that name. Find
        // returns null for a missing or inactive object, and the GetComponent call on the next
        // line would then throw. /Scr must exist and be active when Awake runs.
        scr = GameObject.Find ("/Scr");
        glo = scr.GetComponent <Global> ();
        ini = scr.GetComponent <Init> ();
        tim = scr.GetComponent <Timer> ();
        use = scr.GetComponent <WWWUser> ();

        // /Scr2 is a second root that carries a different set of components, so it is looked up on
        // its own.
        scr2 = GameObject.Find ("/Scr2");
        pac = scr2.GetComponent <Pacing> ();
        abl = scr2.GetComponent <Ablation> ();
        accP = scr2.GetComponent <AccPath> ();

        // Find and GetComponent are chained here without keeping the GameObject, so a missing
        // /Marker throws at this line.
        markI = GameObject.Find ("/Marker").GetComponent <MarkerIndex> ();

        // Both tutorial components are read from the same /Tuto object through two separate Find
        // calls.
        tutoA = GameObject.Find ("/Tuto").GetComponent <TutoGuiActions> ();
        tutoGP = GameObject.Find ("/Tuto").GetComponent <TutoGuiPar> ();

        // The path walks three levels below the root MainCamera object, and every name on the path
        // must match exactly.
        camCtrl = GameObject.Find ("/MainCamera/CamAt/Camera").GetComponent <CameraCtrl> ();

        simI = GameObject.Find ("/EP/SimC").GetComponent <SimInit> ();
    }







    /// <summary>
    /// Returns the page count for glo.tutoLevelId and depends on no other state. Ids 0 to 71 each
    /// have a case, and any other id returns 0 because nothing assigns a.
    /// </summary>
    public int nofPages ()
    {

        // Stays 0 when no case matches, which is how unknown level ids give an empty page count.
        int a = 0;
        // Both indices are computed on every call, although each case reads only one of them. The
        // tutoTextPN cases use tLevelM and the pathoTextPN cases use tLevelP. Each index must fall
        // inside its table, or the lookup throws.
        int tLevelM = levelMode( glo.tutoLevelId );
        int tLevelP = levelPatho( glo.tutoLevelId );

        // Most cases follow one pattern: read a base count, then subtract 3 quiz pages when
        // tutoMCQtestF is false or trialF is true. For example, id 5 with pathoTextPN[tLevelP] =
        // 12 and the quiz off returns 9, and with the quiz on it returns 12. No lower bound is
        // applied, so a base smaller than the deduction gives a negative count.
        switch( glo.tutoLevelId ) {
        case 0: // FullReview
            // Level 0 ignores the quiz and trial flags and only depends on productTag.
            a = glo.tutoTextPN[ tLevelM ];
            // For these five product tags two pages are dropped. For example, tutoTextPN[tLevelM]
            // = 10 with productTag 16 gives 8, and with productTag 12 it gives 10.
            if( glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18 ) { // AVJ, AVJ2, AVRe, AVRe2, VA
                a -= 2;
            }
            break;
        case 1: // Tbasi
            a = glo.tutoTextPN[ tLevelM ];
            // The test is true when the quiz is disabled or when a trial is running, so a trial
            // drops the quiz pages even if the quiz flag is on.
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 2: // Tbasi-act
            a = glo.tutoTextPN[ tLevelM ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 3: // Tbasi-res
            a = glo.tutoTextPN[ tLevelM ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 4: // Teng
            // Takes the full tutoTextPN count whatever the quiz and trial flags are. Ids 10, 18,
            // 24, 33, 41, 47, 52 and 61 behave the same way.
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 5: // Tcase-act
            // From here the cases mostly read pathoTextPN through tLevelP instead of tutoTextPN.
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 6: // Tcase-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 7: // Tlims-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 8: // Tlims-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 9: // Tble
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;


        case 10: // Te-reg
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 11: // Tcase-reg
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 12: // To-reg-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 13: // Tt-reg-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 14: // Tjs-reg-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 15: // Tf-reg-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 16: // To-knd-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 17: // Tjs-knd-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 18: // Te-blk
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 19: // Tcase-blk
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 20: // To-blk-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 21: // Tt-blk-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 22: // Tjs-blk-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 23: // Tf-blk-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 24: // Te-wm
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 25: // Tcase-wm
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 26: // To-wm-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 27: // Tt-wm-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 28: // Tjs-wm-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;


        case 29: // Te-ss
            // Unlike the other tutoTextPN cases near it, this level removes 3 quiz pages under the
            // usual flag test. Id 38 does the same.
            a = glo.tutoTextPN[ tLevelM ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 30: // Tcase-ss
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 31: // Tt-ss-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 32: // Tjs-ss-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 33: // Te-lat
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 34: // Tcase-lat
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 35: // Tt-lat-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 36: // Tjs-lat-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 37: // Tf-lat-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 38: // Te-hole
            a = glo.tutoTextPN[ tLevelM ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 39: // Tcase-hole
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 40: // Tjs-hole-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;

        case 41: // Te-reen
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 42: // Tcase-reen
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 43: // Tv-reen-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 44: // Ts-reen-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 45: // Tt-reen-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 46: // Tjs-reen-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;


        case 47: // Te-Sts
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 48: // Tcase-Sts
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 49: // To-Sts-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 50: // Tt-Sts-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 51: // Tjs-Sts-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 52: // Te-Sta
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 53: // Tcase-Sta
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 54: // Tt-Sta-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 55: // Tjs-Sta-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 56: // Tf-Sta-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 57: // Tc-Sta-res
            a = glo.pathoTextPN[ tLevelP ];
            // This level drops 4 pages instead of 3 under the same flag test. For example, a base
            // of 14 gives 10 when the quiz is skipped.
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 4;
            } // ei kysytä
            break;
        // Returns the full pathoTextPN count with no flag test. Id 59 does the same with
        // tutoTextPN.
        case 58: // Td-Sta
            a = glo.pathoTextPN[ tLevelP ];
            break;
        case 59: // Te-rrt
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 60: // Te-rrt
            a = glo.tutoTextPN[ tLevelM ];
            // Removes 20 pages when the quiz is off or a trial runs. For example, a base of 30
            // gives 10, so the table entry must be at least 20 for the result to stay
            // non-negative.
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 20;
            } // ei kysytä
            break;
        case 61: // Te-bps
            a = glo.tutoTextPN[ tLevelM ];
            break;
        case 62: // Tcase-Sta
            a = glo.pathoTextPN[ tLevelP ];
            // Subtracts 3 with no flag test, so these pages are dropped even when the quiz is on
            // and no trial runs. Id 63 does the same.
            a -= 3;
            break;
        case 63: // Te-iso
            // Reads pathoTextPN through tLevelP, like the case-study levels around it, and always
            // subtracts 3.
            a = glo.pathoTextPN[ tLevelP ];
            a -= 3;
            break;
        case 64: // Tcase-iso
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 65: // To-iso-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 66: // Tt-iso-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 67: // Tjs-iso-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 68: // Tf-iso-res
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 69: // Tcase-iso
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;
        case 70: // To-iso-act
            a = glo.pathoTextPN[ tLevelP ];
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 3;
            } // ei kysytä
            break;


        case 71: // Te-pmt
            a = glo.tutoTextPN[ tLevelM ];
            // The largest deduction in the method: 22 pages go when the quiz is off or a trial
            // runs. For example, a base of 40 gives 18.
            if( glo.tutoMCQtestF == false || glo.trialF ) {
                a -= 22;
            } // ei kysytä
            break;


        }




        // Returns the count exactly as computed, with no clamping or further adjustment. A
        // negative or zero value therefore reaches the caller unchanged.
        return a;

    }











}
