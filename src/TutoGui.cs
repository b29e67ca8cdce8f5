/*
 * Holds the textures for the tutorial GUI buttons, caches references to shared components in
 * Awake, and draws a tooltip window that follows the mouse. Awake looks up the scene objects /Scr,
 * /Scr2, /Marker and the camera by hierarchy path, so it must run before toolTip, which reads and
 * writes rectangles on the Global component. toolTip picks a style and size from the current
 * GUI.tooltip text, draws window 19, and then computes a new position that stays inside the screen
 * margins. WaitForKnob clears repeatKnobF after a delay when it is run as a coroutine.
 */
using System.Collections; 
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TutoGui : MonoBehaviour
{

	// Attributes
	//----------
	// Textures
	public Texture fsIcon_o, fsIcon_ob, fsIcon_c, fsIcon_cb, fsIcon_g; // start full screen
	public Texture gearIcon, gearIcon_g, gearIcon_on; // modes icon
	/// <summary>
	/// Public Texture fields are serialized by Unity and set in the Inspector; any field left
	/// unassigned stays null at runtime.
	/// </summary>
	public Texture pauseIcon, pauseIcon_b, playIcon, playIcon_b, // pause-resume
	   settingsIcon, settingsIcon_g, settingsIcon_on, // parameters
	   resetIcon, resetIcon_r, // reset
	   cameraIcon, cameraIcon_b, cameraIcon_on, setCamIcon, setCamIcon_on, // viewing properties
	   skeletonIcon, skeletonIcon_g, skeletonIcon_off, // skeleton icon
	   torsoIcon, torsoIcon_off, torsoDogIcon, torsoDogIcon_off, // torso
	   soundIcon, soundIcon_b, soundIcon_on, soundIcon_onR, // sound, legend & electrogram
	   closeIcon_b, closeIcon, // close
	   exportIcon, exportIcon_b, // export
	   expECGIcon_c, expECGIcon_cb, expECGIcon_o, expECGIcon_ob, expECGIcon_og, // export ECG
	   minusIcon, minusIcon_b, minusIcon_y, plusIcon, plusIcon_b, plusIcon_g, plusIcon_y, // -/+ buttons
	   nextUIcon, nextUIcon_g, prevDIcon, prevDIcon_g, // next/prev list unit
	   nextIcon, nextIcon_g, prevIcon, prevIcon_g, // next/prev procedure
	   leadIcon, leadIcon_g, leadIcon_on, leadDogIcon, leadDogIcon_g, leadDogIcon_on, // leads
	   ecgWaveIcon, ecgWaveIcon_g, ecgWaveIcon_on, // ecg wave
	   speedIcon, speedIcon_on, speedIcon_g, // speed
	   bgndIcon, bgndIcon_b, runinbgndIcon, runinbgndIcon_on, brightIcon, // background
	   atriaIcon, atriaIcon_off, atriaIcon_cs, atriaIcon_xr, atriaIcon_bw, // atria
	   ctIcon, ctIcon_off, // crista terminalis
	   ventriclesIcon, ventriclesIcon_off, ventriclesIcon_cs, ventriclesIcon_xr, ventriclesIcon_bw, // ventricles
	   coronariesIcon, coronariesIcon_off, // coronaries
	   fibreIcon, fibreIcon_g, fibreIcon_on, // fibres
	   schiLogo, epiLogo_w, mdtLogo_b, // logos
	   ecgPatientIcon, ecgPatientIcon_on, ecgPatientIcon_g, // ECG from cardiac model or from patient
	   ecg12Icon, ecg12Icon_on, ecg12Icon_g, ecg12Icon_b, ecg12Icon_r, // surface ECGs
	   ecgIcon, ecgIcon_on, ecgIcon_g, egmIcon, egmIcon_on, egmIcon_g, // surface ECG & EGM
	   pacemakerIcon, pacemakerIcon_g, pacemakerIcon_on, // pacemaker
	   pacemakerTPWIcon, pacemakerTPWIcon_on, pacemakerTPWIcon_g, // pacemaker TPW
	   pacemakerEPG53401Icon, pacemakerEPG53401Icon_on, pacemakerEPG53401Icon_g, // pacemaker EPG5340-1
	   pacemakerEPG5392Icon, pacemakerEPG5392Icon_on, pacemakerEPG5392Icon_g, // pacemaker EPG5392
	   defibIcon, defibIcon_g, defibIcon_on, // defibrillator
	   vesselsIcon, vesselsIcon_g, vesselsIcon_off, // vesselScholar
	   apcolIcon, apcolIcon_on, apcolIcon_g, // APcol
	   indexIcon, indexIcon_off, // index
	   graphIcon, graphIcon_g, graphIcon_on, // graph
	   conIcon, conIcon_g, conIcon_on, // connection
	   anatomyIcon, anatomyIcon_g, anatomyIcon_on, // anatomy
	   epIcon, epIcon_g, epIconTPW, epIconTPW_g, epIconAFib, epIconAFib_g, // electrophysiology
	   anatIcon, anatIcon_g, anatVETIcon, anatVETIcon_g, // anatomy
	   timeIcon, timeIcon_b, timeIcon_on, // time
	   kIcon, kIcon_on, kIcon_g, apIcon, apIcon_on, apIcon_g, // cell kinetics
	   caliperIcon, caliperIcon_on, caliperIcon_onR, caliperIcon_b, caliperIcon_g, // caliper
	   ecgSpeedIcon, ecgSpeedIcon_on, ecgSpeedIcon_g, // ecg speed
	   dualScreenIcon, dualScreenIcon_on, dualScreenIcon_g, // ecg dual-screen
	   magnIcon_plus, magnIcon_minus, autoCamIcon, autoCamIcon_on, autoCamContIcon_on, // auto camera
	   apmapIcon, apmapIcon_on, apmapIcon_g, isomapIcon, isomapIcon_on, isomapIcon_g, // apmap, isomap
	   voltmapIcon, voltmapIcon_on, voltmapIcon_g, pesIcon, pesIcon_on, pesIcon_g, // voltmap, pesmap
	   ablIcon, ablIcon_on, ablIcon_g, ectIcon, ectIcon_on, ectIcon_g, // ablation, ECT sites
	   accIcon, accIcon_on, accIcon_g, accArrIcon, accArrIcon_on, accArrIcon_g, // acc path
	   adenosineIcon, adenosineIcon_on, adenosineIcon_g, verapamilIcon, verapamilIcon_on, verapamilIcon_g, // adnosine, verapamil
	   digoxinDiltiazemIcon, digoxinDiltiazemIcon_on, digoxinDiltiazemIcon_g, felcainideIcon, felcainideIcon_on, felcainideIcon_g, // digoxin/diltiazem, felcainide-propanolol
	   caIcon, caIcon_on, caIcon_g, naIcon, naIcon_on, naIcon_g, // calcium, sodium
	   phrenicIcon, phrenicIcon_off, phrenicIcon_g, // phrenicologs
	   patho2Icon, patho2Icon_on, patho2Icon_g, // patho2 ecg
	   ecg12annotIcon_off, ecg12annotIcon_on, ecg12annotIcon_g, // 12-lead ecg annotation
	   lungsIcon, lungsIcon_off, lungsIcon_g, // lungs
	   mainMenuIcon_w, mainMenuIcon_b, mainMenuIcon_r, mainMenuIcon_y, mainMenuIcon_g, textIcon_w, textIcon_b, textIcon_r, textIcon_y, textIcon_g, loginIcon_w, loginIcon_b, loginIcon_r, loginIcon_y, loginIcon_g, cathNavIcon_g, cathNavIcon_on, cathNavIcon, // mdt menus
	   ablateAVicon, ablateAVicon_on, paceRVicon, paceRVicon_on, paceWireIcon_b, paceWireIcon_w, // mdtAlgoAV
	   emptyIcon, // empty
	   voiceIcon, voiceIcon_b, voiceIcon_y, voiceIcon_r, voiceIcon_g, // voice affirmation
	   mdtVoiceIcon_g, mdtVoiceIcon_w, mdtVoiceIcon_b, mdtVoiceIcon_y, // mdt sound
	   mdtAnatIcon_b, mdtAnatIcon_w, melvariaAtriaIcon_b, melvariaAtriaIcon_g, melvariaAtriaIcon_w, melvariaAtriaIcon_cs_b, melvariaAtriaIcon_cs_w, melvariaAtriaIcon_xr_b, melvariaAtriaIcon_xr_w, mdtBgndIcon_b, mdtBgndIcon_w, mdtCaliperIcon_b, mdtCaliperIcon_g, mdtCaliperIcon_w, mdtCloseIcon_b, mdtCloseIcon_w, mdtCloseIcon_y, mdtDefibIcon_b, mdtDefibIcon_g, mdtDefibIcon_w, mdtDownIcon_b, mdtDownIcon_w, mdt12Icon_b, mdt12Icon_g, mdt12Icon_w, mdtPacemakerIcon_blue, mdtPacemakerIcon_grey, mdtPacemakerIcon_white, mdtParamIcon_b, mdtParamIcon_w, mdtIndexIcon_b, mdtIndexIcon_g, mdtIndexIcon_w, mdtMinusIcon_b, mdtMinusIcon_w, mdtMenuIcon_b, mdtMenuIcon_g, mdtMenuIcon_w, mdtPauseIcon_b, mdtPauseIcon_w, mdtPlayIcon_b, mdtPlayIcon_w, mdtPlusIcon_b, mdtPlusIcon_w, mdtResetIcon_b, mdtResetIcon_w, mdtSettingsIcon_b, mdtSettingsIcon_w, mdtSoundIcon_b, mdtSoundIcon_g, mdtSoundIcon_w, mdtSpeedIcon_b, mdtSpeedIcon_w, mdtTextIcon_b, mdtTextIcon_g, mdtTextIcon_w, mdtTipIcon_b, mdtTipIcon_g, mdtTipIcon_w, mdtUpIcon_b, mdtUpIcon_w, melvariaTorsoIcon_b, melvariaTorsoIcon_g, melvariaTorsoIcon_w, melvariaVentIcon_b, melvariaVentIcon_g, melvariaVentIcon_w, melvariaVentIcon_cs_b, melvariaVentIcon_cs_w, melvariaVentIcon_xr_b, melvariaVentIcon_xr_w, mdtMagnPlusIcon_b, mdtMagnMinusIcon_b, // mdt textures
	   ecgLeftIcon_y, ecgLeftIcon_w, ecgCntIcon_y, ecgCntIcon_w, ecgRightIcon_y, ecgRightIcon_w, ecgRightIcon_g, // mdt ecg textures 
	   insertIcon, retractIcon, rotCWIcon, rotCCWIcon, flexIcon, extIcon, toggleIcon, toggleIcon_on, toggleIcon_g, cpdIcon; // catheter control

    /// <summary>
    /// These references are filled once in Awake and stay null until it has run.
    /// </summary>
    private GameObject scr, scr2, cam, AV;
    private GUIContent gcont;
    private GUIStyle gstyle;
    private Global glo;
    private Col col;
    private WWWUser use;
    private Marker mark;
    private MarkerIndex markI;
    private Init ini;
    private ClampParams cla;
    private Pacing pac;
    private Timer tim;
    private TutoGuiActions tutoA;
    private TutoPageActions tutoPA;
    private TutoGuiPar tutoGP;
    private CameraCtrl camCtrl;
    private AccPath accP;
    private Ablation abl;

    // bool
    private bool repeatKnobF;
    // float
    private float bDelayCN;

    //! Awake is called when the script instance is being loaded.
    void Awake()
    {

        // Attachment
        scr = GameObject.Find("/Scr");
        // GetComponent returns null when the component is absent, so a missing Global here fails
        // later on the first glo access, not at this line.
        glo = scr.GetComponent<Global>();
        col = scr.GetComponent<Col>();
        use = scr.GetComponent<WWWUser>();
        ini = scr.GetComponent<Init>();
        tim = scr.GetComponent<Timer>();

        // If GameObject.Find finds no root object named Scr2, it returns null and the GetComponent
        // call on the next line throws.
        scr2 = GameObject.Find("/Scr2");
        cla = scr2.GetComponent<ClampParams>();
        pac = scr2.GetComponent<Pacing>();
        accP = scr2.GetComponent<AccPath>();
        abl = scr2.GetComponent<Ablation>();

        // Both lookups search the scene for the same /Marker object, so Marker and MarkerIndex
        // must sit on that one object.
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();

        // The camera path is looked up twice: once to cache the GameObject and once to get its
        // CameraCtrl.
        cam = GameObject.Find("/MainCamera/CamAt/Camera");
        camCtrl = GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<CameraCtrl>();
        // These three components are read from this script's own GameObject, so they must be
        // attached alongside TutoGui.
        tutoA = GetComponent<TutoGuiActions>();
        tutoPA = GetComponent<TutoPageActions>();
        tutoGP = GetComponent<TutoGuiPar>();

        // Delay for WaitForSeconds in IEnumerator for catheter navigation
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The catheter-navigation delay is halved on Android and iOS (0.05 s) compared with
            // 0.1 s on every other platform.
            bDelayCN = 0.05f;
        }
        else
        {
            bDelayCN = 0.1f;
        }

    }

    // Waiting when a knob event occurs
    IEnumerator WaitForKnob(float tt)
    {
        // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 the wait does not
        // finish and the flag stays set.
        yield return new WaitForSeconds(tt);

        // The flag is cleared only when this runs through StartCoroutine; calling the method
        // directly only creates the iterator.
        repeatKnobF = false;
    }

    // Window to display the tooltip
    public void toolTip()
    {
        // v holds the candidate top-left corner of the tooltip in GUI coordinates, with the origin
        // at the top left and y growing downward.
        Vector2 v;
        GUIStyle gs;

        // These four productTag and tutoLevelId values switch the non-empty tooltip to the
        // mdt4Label style instead of tipLabel.
        if ((glo.productTag == 17) || (glo.tutoLevelId == 60) ||
        	(glo.productTag == 18) || (glo.tutoLevelId == 71))
        {
            // Assigning a string to a GUIStyle uses its implicit conversion, which looks the style
            // up by name in the current GUI.skin. An empty tooltip gets mdt1Label in both
            // branches.
            if (GUI.tooltip == "") gs = "mdt1Label";
            else gs = "mdt4Label";
        }
        else
        {
            if (GUI.tooltip == "") gs = "mdt1Label";
            else gs = "tipLabel";
        }

        /* Large or small tooltip according to length */
        if (GUI.tooltip.Length > 40)
        {
            // Only the width and height are copied. x and y are kept from the last call and are
            // recomputed below. For example, a 41-character tooltip gets the large size and a
            // 40-character one gets the small size.
            glo.toolTipRect.width = glo.toolTipRectLarge.width;
            glo.toolTipRect.height = glo.toolTipRectLarge.height;
        }
        else
        {
            glo.toolTipRect.width = glo.toolTipRectSmall.width;
            glo.toolTipRect.height = glo.toolTipRectSmall.height;
        }

        // The rect passed here holds the position computed on the previous call, because the new
        // position is set only after drawing. The window has no contents, since toolTipWF is
        // empty, so only the tooltip text is shown as its title.
        glo.toolTipRect = GUI.Window(19, glo.toolTipRect, toolTipWF, GUI.tooltip, gs);

        // Bringing window 19 to the front only when there is text keeps a visible tooltip above
        // the other GUI windows.
        if (GUI.tooltip != "") GUI.BringWindowToFront(19);

        /* To avoid window out of screen */
        /* Mouse position */
        v = new Vector2(Input.mousePosition.x, glo.resY - Input.mousePosition.y);

        /* Top left */
        if (v.x <= glo.resX / 2 && v.y <= glo.resY / 2)
        {
            // Mouse y is flipped from Unity's bottom-left origin. With resX=1920, resY=1080, sp=5
            // and a raw mouse position of (100, 1000), v starts at (100, 80). That point is
            // top-left, so v becomes (110, 90).
            v.x = v.x + 2 * glo.sp;
            v.y = v.y + 2 * glo.sp;
        }
        /* Bottom left */
        else if (v.x <= glo.resX / 2 && v.y > glo.resY / 2)
        {
            // In the bottom half, v.y moves up by only 2*sp. The window then hangs below that
            // point, and the y limit below pulls it back on screen.
            v.x = v.x + 2 * glo.sp;
            v.y = v.y - 2 * glo.sp;
        }
        /* Top right */
        else if (v.x > glo.resX / 2 && v.y <= glo.resY / 2)
        {
            // In the right half, the window is shifted left by its full width so that it ends to
            // the left of the cursor.
            v.x = v.x - glo.toolTipRect.width - 2 * glo.sp;
            v.y = v.y + 2 * glo.sp;
        }
        /* Bottom right */
        else if (v.x > glo.resX / 2 && v.y > glo.resY / 2)
        {
            // This is the bottom-right case: the x rule is the same as the top-right case and the
            // y rule is the same as the bottom-left case.
            v.x = v.x - glo.toolTipRect.width - 2 * glo.sp;
            v.y = v.y - 2 * glo.sp;

        }

        /* x limit */
        if (v.x < glo.bs)
        {
            // x is clamped to the range from bs to resX - width - bs. With resX=1920, bs=10 and
            // width=300, any x above 1610 becomes 1610.
            v.x = glo.bs;
        }
        else if (v.x > glo.resX - glo.toolTipRect.width - glo.bs)
        {
            v.x = glo.resX - glo.toolTipRect.width - glo.bs;
        }
        /* y limit */
        if (v.y < glo.titleSize + 4 * glo.sp + glo.bs)
        {
            // The top limit keeps the tooltip below a band of titleSize + 4*sp + bs. Because the
            // bottom check is an else-if, this floor wins when the window is too tall to fit both
            // limits.
            v.y = glo.titleSize + 4 * glo.sp + glo.bs;
        }
        else if (v.y > glo.resY - glo.toolTipRect.height - glo.bsL - glo.bs)
        {
            // The bottom limit leaves bsL + bs of space under the window.
            v.y = glo.resY - glo.toolTipRect.height - glo.bsL - glo.bs;
        }

        /* Final position */
        glo.toolTipRect.x = v.x;
        // The stored position takes effect when GUI.Window draws on the next call.
        glo.toolTipRect.y = v.y;

    }

    // tooltip window
    void toolTipWF(int id)
    {

    }

}
