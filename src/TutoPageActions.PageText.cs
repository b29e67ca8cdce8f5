/*
 * Loads the tutorial title, body text and action text for the current tutorial page into Global.
 * RootText and PText pick the row from the level id and the column from the page id. RootText uses
 * the mode tables and has 80 pages. PText uses the pathology tables and has 30 pages. Both end by
 * handing the chosen action text to parseTextAct. parseTextAct splits that text into up to three
 * separate action strings, tutoTextActA, tutoTextActB and tutoTextActC. Anything that shows these
 * Global strings must read them only after one of the two page methods has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Vectrosity;

public partial class TutoPageActions : MonoBehaviour
{
    /// <summary>
    /// Fills tutoTextTitle, tutoTextBody and tutoTextAct from the mode tables, then splits the
    /// action text. Each page has its own pair of arrays, tutoTextPn and tutoTextPnact. All of
    /// these arrays, and modeName, are indexed by the same k. A new page therefore needs a new pair
    /// of arrays in Global of the same length, plus a new case below.
    /// </summary>
    public void RootText()
    {
        int k;
        
        // levelMode turns the tutorial level id into the row index k. The same k is used for
        // modeName and for every page array, so k must be a valid index in all of them. Otherwise
        // the lookup throws IndexOutOfRangeException.
        k = levelMode(glo.tutoLevelId);

        // The title depends only on k and not on the page, so every page of the same level shows
        // the same title.
        glo.tutoTextTitle = glo.modeName[k];

        // This only ever sets ecgNoticeF to true and never clears it. A notice raised on one page
        // stays raised when the page changes, until other code resets it.
        if (glo.tuto12ECGF)
        {
            glo.ecgNoticeF = true;
        }
        

        // Page ids start at zero but the array names start at one. Page id n reads tutoTextP(n+1).
        // If tutoPageId is outside 0 to 79, no case matches. Body and action text then keep the
        // previous page's values, and parseTextAct splits that old action text again.
        switch (glo.tutoPageId)
        {
                // First page: tutoPageId 0 reads tutoTextP1[k] and tutoTextP1act[k].
                case 0:
                    glo.tutoTextBody = glo.tutoTextP1[k];
                    glo.tutoTextAct = glo.tutoTextP1act[k];
                    break;
                case 1:
                    glo.tutoTextBody = glo.tutoTextP2[k];
                    glo.tutoTextAct = glo.tutoTextP2act[k];
                    break;
                case 2:
                    glo.tutoTextBody = glo.tutoTextP3[k];
                    glo.tutoTextAct = glo.tutoTextP3act[k];
                    break;
                case 3:
                    glo.tutoTextBody = glo.tutoTextP4[k];
                    glo.tutoTextAct = glo.tutoTextP4act[k];
                    break;
                case 4:
                    glo.tutoTextBody = glo.tutoTextP5[k];
                    glo.tutoTextAct = glo.tutoTextP5act[k];
                    break;
                case 5:
                    glo.tutoTextBody = glo.tutoTextP6[k];
                    glo.tutoTextAct = glo.tutoTextP6act[k];
                    break;
                case 6:
                    glo.tutoTextBody = glo.tutoTextP7[k];
                    glo.tutoTextAct = glo.tutoTextP7act[k];
                    break;
                case 7:
                    glo.tutoTextBody = glo.tutoTextP8[k];
                    glo.tutoTextAct = glo.tutoTextP8act[k];
                    break;
                case 8:
                    glo.tutoTextBody = glo.tutoTextP9[k];
                    glo.tutoTextAct = glo.tutoTextP9act[k];
                    break;
                // Example of the off-by-one mapping: tutoPageId 9 reads tutoTextP10[k] and
                // tutoTextP10act[k].
                case 9:
                    glo.tutoTextBody = glo.tutoTextP10[k];
                    glo.tutoTextAct = glo.tutoTextP10act[k];
                    break;
                case 10:
                    glo.tutoTextBody = glo.tutoTextP11[k];
                    glo.tutoTextAct = glo.tutoTextP11act[k];
                    break;
                case 11:
                    glo.tutoTextBody = glo.tutoTextP12[k];
                    glo.tutoTextAct = glo.tutoTextP12act[k];
                    break;
                case 12:
                    glo.tutoTextBody = glo.tutoTextP13[k];
                    glo.tutoTextAct = glo.tutoTextP13act[k];
                    break;
                case 13:
                    glo.tutoTextBody = glo.tutoTextP14[k];
                    glo.tutoTextAct = glo.tutoTextP14act[k];
                    break;
                case 14:
                    glo.tutoTextBody = glo.tutoTextP15[k];
                    glo.tutoTextAct = glo.tutoTextP15act[k];
                    break;
                case 15:
                    glo.tutoTextBody = glo.tutoTextP16[k];
                    glo.tutoTextAct = glo.tutoTextP16act[k];
                    break;
                case 16:
                    glo.tutoTextBody = glo.tutoTextP17[k];
                    glo.tutoTextAct = glo.tutoTextP17act[k];
                    break;
                case 17:
                    glo.tutoTextBody = glo.tutoTextP18[k];
                    glo.tutoTextAct = glo.tutoTextP18act[k];
                    break;
                case 18:
                    glo.tutoTextBody = glo.tutoTextP19[k];
                    glo.tutoTextAct = glo.tutoTextP19act[k];
                    break;
                case 19:
                    glo.tutoTextBody = glo.tutoTextP20[k];
                    glo.tutoTextAct = glo.tutoTextP20act[k];
                    break;
                case 20:
                    glo.tutoTextBody = glo.tutoTextP21[k];
                    glo.tutoTextAct = glo.tutoTextP21act[k];
                    break;
                case 21:
                    glo.tutoTextBody = glo.tutoTextP22[k];
                    glo.tutoTextAct = glo.tutoTextP22act[k];
                    break;
                case 22:
                    glo.tutoTextBody = glo.tutoTextP23[k];
                    glo.tutoTextAct = glo.tutoTextP23act[k];
                    break;
                case 23:
                    glo.tutoTextBody = glo.tutoTextP24[k];
                    glo.tutoTextAct = glo.tutoTextP24act[k];
                    break;
                case 24:
                    glo.tutoTextBody = glo.tutoTextP25[k];
                    glo.tutoTextAct = glo.tutoTextP25act[k];
                    break;
                case 25:
                    glo.tutoTextBody = glo.tutoTextP26[k];
                    glo.tutoTextAct = glo.tutoTextP26act[k];
                    break;
                case 26:
                    glo.tutoTextBody = glo.tutoTextP27[k];
                    glo.tutoTextAct = glo.tutoTextP27act[k];
                    break;
                case 27:
                    glo.tutoTextBody = glo.tutoTextP28[k];
                    glo.tutoTextAct = glo.tutoTextP28act[k];
                    break;
                case 28:
                    glo.tutoTextBody = glo.tutoTextP29[k];
                    glo.tutoTextAct = glo.tutoTextP29act[k];
                    break;
                case 29:
                    glo.tutoTextBody = glo.tutoTextP30[k];
                    glo.tutoTextAct = glo.tutoTextP30act[k];
                    break;
                case 30:
                    glo.tutoTextBody = glo.tutoTextP31[k];
                    glo.tutoTextAct = glo.tutoTextP31act[k];
                    break;
                case 31:
                    glo.tutoTextBody = glo.tutoTextP32[k];
                    glo.tutoTextAct = glo.tutoTextP32act[k];
                    break;
                case 32:
                    glo.tutoTextBody = glo.tutoTextP33[k];
                    glo.tutoTextAct = glo.tutoTextP33act[k];
                    break;
                // tutoPageId 33 reads the P34 arrays. Body and action always come from arrays with
                // the same page number, so the two texts stay paired.
                case 33:
                    glo.tutoTextBody = glo.tutoTextP34[k];
                    glo.tutoTextAct = glo.tutoTextP34act[k];
                    break;
                case 34:
                    glo.tutoTextBody = glo.tutoTextP35[k];
                    glo.tutoTextAct = glo.tutoTextP35act[k];
                    break;
                case 35:
                    glo.tutoTextBody = glo.tutoTextP36[k];
                    glo.tutoTextAct = glo.tutoTextP36act[k];
                    break;
                case 36:
                    glo.tutoTextBody = glo.tutoTextP37[k];
                    glo.tutoTextAct = glo.tutoTextP37act[k];
                    break;
                case 37:
                    glo.tutoTextBody = glo.tutoTextP38[k];
                    glo.tutoTextAct = glo.tutoTextP38act[k];
                    break;
                case 38:
                    glo.tutoTextBody = glo.tutoTextP39[k];
                    glo.tutoTextAct = glo.tutoTextP39act[k];
                    break;
                case 39:
                    glo.tutoTextBody = glo.tutoTextP40[k];
                    glo.tutoTextAct = glo.tutoTextP40act[k];
                    break;
                case 40:
                    glo.tutoTextBody = glo.tutoTextP41[k];
                    glo.tutoTextAct = glo.tutoTextP41act[k];
                    break;
                case 41:
                    glo.tutoTextBody = glo.tutoTextP42[k];
                    glo.tutoTextAct = glo.tutoTextP42act[k];
                    break;
                case 42:
                    glo.tutoTextBody = glo.tutoTextP43[k];
                    glo.tutoTextAct = glo.tutoTextP43act[k];
                    break;
                case 43:
                    glo.tutoTextBody = glo.tutoTextP44[k];
                    glo.tutoTextAct = glo.tutoTextP44act[k];
                    break;
                case 44:
                    glo.tutoTextBody = glo.tutoTextP45[k];
                    glo.tutoTextAct = glo.tutoTextP45act[k];
                    break;
                case 45:
                    glo.tutoTextBody = glo.tutoTextP46[k];
                    glo.tutoTextAct = glo.tutoTextP46act[k];
                    break;
                case 46:
                    glo.tutoTextBody = glo.tutoTextP47[k];
                    glo.tutoTextAct = glo.tutoTextP47act[k];
                    break;
                case 47:
                    glo.tutoTextBody = glo.tutoTextP48[k];
                    glo.tutoTextAct = glo.tutoTextP48act[k];
                    break;
                case 48:
                    glo.tutoTextBody = glo.tutoTextP49[k];
                    glo.tutoTextAct = glo.tutoTextP49act[k];
                    break;
                case 49:
                    glo.tutoTextBody = glo.tutoTextP50[k];
                    glo.tutoTextAct = glo.tutoTextP50act[k];
                    break;
                case 50:
                    glo.tutoTextBody = glo.tutoTextP51[k];
                    glo.tutoTextAct = glo.tutoTextP51act[k];
                    break;
                case 51:
                    glo.tutoTextBody = glo.tutoTextP52[k];
                    glo.tutoTextAct = glo.tutoTextP52act[k];
                    break;
                case 52:
                    glo.tutoTextBody = glo.tutoTextP53[k];
                    glo.tutoTextAct = glo.tutoTextP53act[k];
                    break;
                case 53:
                    glo.tutoTextBody = glo.tutoTextP54[k];
                    glo.tutoTextAct = glo.tutoTextP54act[k];
                    break;
                case 54:
                    glo.tutoTextBody = glo.tutoTextP55[k];
                    glo.tutoTextAct = glo.tutoTextP55act[k];
                    break;
                case 55:
                    glo.tutoTextBody = glo.tutoTextP56[k];
                    glo.tutoTextAct = glo.tutoTextP56act[k];
                    break;
                case 56:
                    glo.tutoTextBody = glo.tutoTextP57[k];
                    glo.tutoTextAct = glo.tutoTextP57act[k];
                    break;
                case 57:
                    glo.tutoTextBody = glo.tutoTextP58[k];
                    glo.tutoTextAct = glo.tutoTextP58act[k];
                    break;
                case 58:
                    glo.tutoTextBody = glo.tutoTextP59[k];
                    glo.tutoTextAct = glo.tutoTextP59act[k];
                    break;
                case 59:
                    glo.tutoTextBody = glo.tutoTextP60[k];
                    glo.tutoTextAct = glo.tutoTextP60act[k];
                    break;
                case 60:
                    glo.tutoTextBody = glo.tutoTextP61[k];
                    glo.tutoTextAct = glo.tutoTextP61act[k];
                    break;
                case 61:
                    glo.tutoTextBody = glo.tutoTextP62[k];
                    glo.tutoTextAct = glo.tutoTextP62act[k];
                    break;
                case 62:
                    glo.tutoTextBody = glo.tutoTextP63[k];
                    glo.tutoTextAct = glo.tutoTextP63act[k];
                    break;
                case 63:
                    glo.tutoTextBody = glo.tutoTextP64[k];
                    glo.tutoTextAct = glo.tutoTextP64act[k];
                    break;
                case 64:
                    glo.tutoTextBody = glo.tutoTextP65[k];
                    glo.tutoTextAct = glo.tutoTextP65act[k];
                    break;
                case 65:
                    glo.tutoTextBody = glo.tutoTextP66[k];
                    glo.tutoTextAct = glo.tutoTextP66act[k];
                    break;
                case 66:
                    glo.tutoTextBody = glo.tutoTextP67[k];
                    glo.tutoTextAct = glo.tutoTextP67act[k];
                    break;
                case 67:
                    glo.tutoTextBody = glo.tutoTextP68[k];
                    glo.tutoTextAct = glo.tutoTextP68act[k];
                    break;
                case 68:
                    glo.tutoTextBody = glo.tutoTextP69[k];
                    glo.tutoTextAct = glo.tutoTextP69act[k];
                    break;
                case 69:
                    glo.tutoTextBody = glo.tutoTextP70[k];
                    glo.tutoTextAct = glo.tutoTextP70act[k];
                    break;
                case 70:
                    glo.tutoTextBody = glo.tutoTextP71[k];
                    glo.tutoTextAct = glo.tutoTextP71act[k];
                    break;
                case 71:
                    glo.tutoTextBody = glo.tutoTextP72[k];
                    glo.tutoTextAct = glo.tutoTextP72act[k];
                    break;
                case 72:
                    glo.tutoTextBody = glo.tutoTextP73[k];
                    glo.tutoTextAct = glo.tutoTextP73act[k];
                    break;
                case 73:
                    glo.tutoTextBody = glo.tutoTextP74[k];
                    glo.tutoTextAct = glo.tutoTextP74act[k];
                    break;
                case 74:
                    glo.tutoTextBody = glo.tutoTextP75[k];
                    glo.tutoTextAct = glo.tutoTextP75act[k];
                    break;
                case 75:
                    glo.tutoTextBody = glo.tutoTextP76[k];
                    glo.tutoTextAct = glo.tutoTextP76act[k];
                    break;
                case 76:
                    glo.tutoTextBody = glo.tutoTextP77[k];
                    glo.tutoTextAct = glo.tutoTextP77act[k];
                    break;
                case 77:
                    glo.tutoTextBody = glo.tutoTextP78[k];
                    glo.tutoTextAct = glo.tutoTextP78act[k];
                    break;
                case 78:
                    glo.tutoTextBody = glo.tutoTextP79[k];
                    glo.tutoTextAct = glo.tutoTextP79act[k];
                    break;
                // Last page for the mode tables: tutoPageId 79 reads tutoTextP80. Page ids 80 and
                // above fall through unchanged.
                case 79:
                    glo.tutoTextBody = glo.tutoTextP80[k];
                    glo.tutoTextAct = glo.tutoTextP80act[k];
                    break;
        }
        
        
        // Must run after the switch, because it reads the tutoTextAct that was just assigned. A
        // null action string here throws NullReferenceException inside parseTextAct when Split is
        // called on it.
        parseTextAct(glo.tutoTextAct);
    }
    /// <summary>
    /// Same steps as RootText, but it reads the pathology tables: pathoName and the pathoTextPn and
    /// pathoTextPnact pairs. There are only 30 pages. The results still go into the shared tutoText
    /// fields, so whichever of the two methods ran last decides what those fields hold.
    /// </summary>
    public void PText()
    {
        int k;
        // levelPatho gives the row k for this level id. The same k indexes pathoName and every
        // pathoText array, so it must be in range for all of them.
        k = levelPatho(glo.tutoLevelId);
        glo.tutoTextTitle = glo.pathoName[k];

        // Same behaviour as in RootText: ecgNoticeF is only ever raised here, never cleared.
        if (glo.tuto12ECGF)
        {
            glo.ecgNoticeF = true;
        }

        // The mapping is again page id n to array n+1. Ids outside 0 to 29 change neither body nor
        // action, so the previous texts stay and are parsed again below.
        switch (glo.tutoPageId)
        {
            // tutoPageId 0 reads pathoTextP1[k] and pathoTextP1act[k].
            case 0:
                glo.tutoTextBody = glo.pathoTextP1[k];
                glo.tutoTextAct = glo.pathoTextP1act[k];
                break;
            case 1:
                glo.tutoTextBody = glo.pathoTextP2[k];
                glo.tutoTextAct = glo.pathoTextP2act[k];
                break;
            case 2:
                glo.tutoTextBody = glo.pathoTextP3[k];
                glo.tutoTextAct = glo.pathoTextP3act[k];
                break;
            case 3:
                glo.tutoTextBody = glo.pathoTextP4[k];
                glo.tutoTextAct = glo.pathoTextP4act[k];
                break;
            case 4:
                glo.tutoTextBody = glo.pathoTextP5[k];
                glo.tutoTextAct = glo.pathoTextP5act[k];
                break;
            case 5:
                glo.tutoTextBody = glo.pathoTextP6[k];
                glo.tutoTextAct = glo.pathoTextP6act[k];
                break;
            case 6:
                glo.tutoTextBody = glo.pathoTextP7[k];
                glo.tutoTextAct = glo.pathoTextP7act[k];
                break;
            case 7:
                glo.tutoTextBody = glo.pathoTextP8[k];
                glo.tutoTextAct = glo.pathoTextP8act[k];
                break;
            case 8:
                glo.tutoTextBody = glo.pathoTextP9[k];
                glo.tutoTextAct = glo.pathoTextP9act[k];
                break;
            case 9:
                glo.tutoTextBody = glo.pathoTextP10[k];
                glo.tutoTextAct = glo.pathoTextP10act[k];
                break;
            case 10:
                glo.tutoTextBody = glo.pathoTextP11[k];
                glo.tutoTextAct = glo.pathoTextP11act[k];
                break;
            case 11:
                glo.tutoTextBody = glo.pathoTextP12[k];
                glo.tutoTextAct = glo.pathoTextP12act[k];
                break;
            case 12:
                glo.tutoTextBody = glo.pathoTextP13[k];
                glo.tutoTextAct = glo.pathoTextP13act[k];
                break;
            case 13:
                glo.tutoTextBody = glo.pathoTextP14[k];
                glo.tutoTextAct = glo.pathoTextP14act[k];
                break;
            case 14:
                glo.tutoTextBody = glo.pathoTextP15[k];
                glo.tutoTextAct = glo.pathoTextP15act[k];
                break;
            case 15:
                glo.tutoTextBody = glo.pathoTextP16[k];
                glo.tutoTextAct = glo.pathoTextP16act[k];
                break;
            case 16:
                glo.tutoTextBody = glo.pathoTextP17[k];
                glo.tutoTextAct = glo.pathoTextP17act[k];
                break;
            case 17:
                glo.tutoTextBody = glo.pathoTextP18[k];
                glo.tutoTextAct = glo.pathoTextP18act[k];
                break;
            case 18:
                glo.tutoTextBody = glo.pathoTextP19[k];
                glo.tutoTextAct = glo.pathoTextP19act[k];
                break;
            case 19:
                glo.tutoTextBody = glo.pathoTextP20[k];
                glo.tutoTextAct = glo.pathoTextP20act[k];
                break;
            case 20:
                glo.tutoTextBody = glo.pathoTextP21[k];
                glo.tutoTextAct = glo.pathoTextP21act[k];
                break;
            case 21:
                glo.tutoTextBody = glo.pathoTextP22[k];
                glo.tutoTextAct = glo.pathoTextP22act[k];
                break;
            case 22:
                glo.tutoTextBody = glo.pathoTextP23[k];
                glo.tutoTextAct = glo.pathoTextP23act[k];
                break;
            case 23:
                glo.tutoTextBody = glo.pathoTextP24[k];
                glo.tutoTextAct = glo.pathoTextP24act[k];
                break;
            case 24:
                glo.tutoTextBody = glo.pathoTextP25[k];
                glo.tutoTextAct = glo.pathoTextP25act[k];
                break;
            case 25:
                glo.tutoTextBody = glo.pathoTextP26[k];
                glo.tutoTextAct = glo.pathoTextP26act[k];
                break;
            case 26:
                glo.tutoTextBody = glo.pathoTextP27[k];
                glo.tutoTextAct = glo.pathoTextP27act[k];
                break;
            case 27:
                glo.tutoTextBody = glo.pathoTextP28[k];
                glo.tutoTextAct = glo.pathoTextP28act[k];
                break;
            case 28:
                glo.tutoTextBody = glo.pathoTextP29[k];
                glo.tutoTextAct = glo.pathoTextP29act[k];
                break;
            // Last pathology page: tutoPageId 29 reads pathoTextP30. Unlike RootText, id 30
            // already hits no case.
            case 29:
                glo.tutoTextBody = glo.pathoTextP30[k];
                glo.tutoTextAct = glo.pathoTextP30act[k];
                break;
        }



        // Splits the pathology action text just chosen. The order matters in the same way as in
        // RootText.
        parseTextAct(glo.tutoTextAct);
    }

    public void parseTextAct(string scr)
    {
        char[] delimiterChars = { '\n' };
        string[] lines;
        // Split with no options keeps empty pieces, and a trailing newline adds one more. For
        // example, "a\n\nb" gives {"a", "", "b"}, which sets A to "a" and B to "b". "a\n\nb\n"
        // gives four pieces, takes the same branch and gives the same result. On any non-null
        // string Split returns at least one piece, so an empty string gives {""}.
        lines = scr.Split(delimiterChars);
        // All three fields are reset first. Otherwise a page with fewer action lines would still
        // show the previous page's B or C text.
        glo.tutoTextActA = "";
        glo.tutoTextActB = "";
        glo.tutoTextActC = "";

        // With one or two pieces only the first can be an action. With "a\nb", the "b" sits at
        // position 1 and is dropped.
        if (lines.Length >= 1 && lines.Length <= 2)
        {
            // An empty first line leaves A as the empty string set above.
            if (!String.IsNullOrEmpty(lines[0]))
            {
                glo.tutoTextActA = lines[0];
            }
            
        }
        else if (lines.Length >= 3 && lines.Length <= 4)
        {
            if (!String.IsNullOrEmpty(lines[0]))
            {
                glo.tutoTextActA = lines[0];
            }
            // An empty line at position 2 leaves B empty. It does not move a later line up into B.
            if (!String.IsNullOrEmpty(lines[2]))
            {
                glo.tutoTextActB = lines[2];
            }
        }
        else if (lines.Length >= 5 && lines.Length <= 6)
        {
            if (!String.IsNullOrEmpty(lines[0]))
            {
                glo.tutoTextActA = lines[0];
            }
            if (!String.IsNullOrEmpty(lines[2]))
            {
                glo.tutoTextActB = lines[2];
            }
            // C is only ever set in this branch. Text with three action lines needs at least five
            // pieces: the lines must sit at positions 0, 2 and 4.
            if (!String.IsNullOrEmpty(lines[4]))
            {
                glo.tutoTextActC = lines[4];
            }

        }

    }

}
