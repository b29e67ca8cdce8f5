/*
 * Looks up shared scene objects once in Awake and, through markIndexR, clears the tutorial pointer
 * curve on this tutorial's pages. markIndexR reads the current page number from the shared Global
 * component. For every page id from 0 through 53 it makes the same call, hideIndexCurvePageNow on
 * the MarkerIndex component. An id outside that range matches no case, so whatever indicator is
 * already showing stays on screen. navigation has an empty body and draws nothing.
 */
using UnityEngine;

public class Tuto17nav : MonoBehaviour
{
    /// <summary>
    /// Camera child of the main camera rig, resolved once in Awake.
    /// </summary>
    GameObject cam;
    /// <summary>
    /// Shared state component; markIndexR reads its tutoPageId on every call, so the page must be
    /// set there before the call.
    /// </summary>
    Global glo;
    /// <summary>
    /// Marker and MarkerIndex are two components on the same root /Marker object, so both lookups
    /// in Awake depend on that one object existing.
    /// </summary>
    Marker mark;
    MarkerIndex markI;
    /// <summary>
    /// Runs once when the component is loaded, before Start or any GUI pass, so the references are
    /// ready before markIndexR can run. A path with a leading slash only matches from the hierarchy
    /// root. If an object is missing, Find returns null and the chained GetComponent throws, so
    /// these names and parent chains must not change.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
    }
    public void navigation()
    {

    }
    /// <summary>
    /// Worked cases: tutoPageId 12 enters case 12 and the curve is hidden at once. tutoPageId 54 or
    /// -1 matches no case and leaves the curve as it was. A page added beyond 53 needs its own case
    /// before its curve is hidden here.
    /// </summary>
    public void markIndexR()
    {
        // The page id is read fresh on each call, so calling this after a page change hides the
        // curve for the new page without any other state.
        switch (glo.tutoPageId)
        {
            case 0:
                markI.hideIndexCurvePageNow();
                break;
            case 1:
                markI.hideIndexCurvePageNow();
                break;
            case 2:
                markI.hideIndexCurvePageNow();
                break;
            case 3:
                markI.hideIndexCurvePageNow();
                break;
            case 4:
                markI.hideIndexCurvePageNow();
                break;
            case 5:
                markI.hideIndexCurvePageNow();
                break;
            case 6:
                markI.hideIndexCurvePageNow();
                break;
            case 7:
                markI.hideIndexCurvePageNow();
                break;
            case 8:
                markI.hideIndexCurvePageNow();
                break;
            case 9:
                markI.hideIndexCurvePageNow();
                break;
            case 10:
                markI.hideIndexCurvePageNow();
                break;
            case 11:
                markI.hideIndexCurvePageNow();
                break;
            case 12:
                markI.hideIndexCurvePageNow();
                break;
            case 13:
                markI.hideIndexCurvePageNow();
                break;
            case 14:
                markI.hideIndexCurvePageNow();
                break;
            case 15:
                markI.hideIndexCurvePageNow();
                break;
            case 16:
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
            case 23:
                markI.hideIndexCurvePageNow();
                break;
            case 24:
                markI.hideIndexCurvePageNow();
                break;
            case 25:
                markI.hideIndexCurvePageNow();
                break;
            case 26:
                markI.hideIndexCurvePageNow();
                break;
            case 27:
                markI.hideIndexCurvePageNow();
                break;
            case 28:
                markI.hideIndexCurvePageNow();
                break;
            case 29:
                markI.hideIndexCurvePageNow();
                break;
            case 30:
                markI.hideIndexCurvePageNow();
                break;
            case 31:
                markI.hideIndexCurvePageNow();
                break;
            case 32:
                markI.hideIndexCurvePageNow();
                break;
            case 33:
                markI.hideIndexCurvePageNow();
                break;
            case 34:
                markI.hideIndexCurvePageNow();
                break;
            case 35:
                markI.hideIndexCurvePageNow();
                break;
            case 36:
                markI.hideIndexCurvePageNow();
                break;
            case 37:
                markI.hideIndexCurvePageNow();
                break;
            case 38:
                markI.hideIndexCurvePageNow();
                break;
            case 39:
                markI.hideIndexCurvePageNow();
                break;
            case 40:
                markI.hideIndexCurvePageNow();
                break;
            case 41:
                markI.hideIndexCurvePageNow();
                break;
            case 42:
                markI.hideIndexCurvePageNow();
                break;
            case 43:
                markI.hideIndexCurvePageNow();
                break;
            case 44:
                markI.hideIndexCurvePageNow();
                break;
            case 45:
                markI.hideIndexCurvePageNow();
                break;
            case 46:
                markI.hideIndexCurvePageNow();
                break;
            case 47:
                markI.hideIndexCurvePageNow();
                break;
            case 48:
                markI.hideIndexCurvePageNow();
                break;
            case 49:
                markI.hideIndexCurvePageNow();
                break;
            case 50:
                markI.hideIndexCurvePageNow();
                break;
            case 51:
                markI.hideIndexCurvePageNow();
                break;
            case 52:
                markI.hideIndexCurvePageNow();
                break;
            case 53:
                markI.hideIndexCurvePageNow();
                break;
        }
    }
}
