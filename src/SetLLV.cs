/*
 * Draws screen-space overlays for a 3D scene and switches the visibility of many marker objects.
 * The overlays are twelve lead lines named ECGline_0 to ECGline_11, a white mean vector, its
 * projection onto the selected lead, five helper lines and text labels. The script also cycles
 * blood-flow materials. Other scripts request work through boolean flags on the shared Global
 * component; while glo.go is set, LateUpdate checks them in a fixed order, runs the matching
 * method and clears one-shot flags. Continuous flags (updateLeadsCont, updateEHVcont,
 * updateEHVPcont, bloodflowLF, bloodflowRF) repeat their method every frame until a hide method
 * clears them. Line ends are world positions from LoadECGL.ecgL projected through the scene camera
 * each time, and OnGUI draws labels over the same projected positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

public class SetLLV : MonoBehaviour {
    /// <summary>
    /// The four materials are assigned in the Unity inspector. bloodflowL paints one column of left
    /// segments at a time with bloodAM and resets all of them to bloodAXM at the end of each cycle;
    /// bloodflowR does the same with bloodVM and bloodVXM.
    /// </summary>
    public Material bloodAM; // for blood flow
    public Material bloodAXM; // for blood flow
    public Material bloodVM; // for blood flow
    public Material bloodVXM; // for blood flow
    /// <summary>
    /// Scene objects found once in Awake by hierarchy path. The Camera on cam does every
    /// world-to-screen projection in this script, and the wire objects have their Renderer switched
    /// directly from LateUpdate and hideEPwires.
    /// </summary>
    GameObject cam;
    GameObject epwHRA;
    GameObject epwCS;
    GameObject epwHIS;
    GameObject epwRVA;
    GameObject epwABL;

    /// <summary>
    /// glo carries every request flag and shared value this script reads or writes. lECGL holds the
    /// ecgL world positions the lead and vector lines are built from. mark holds the marker objects
    /// whose renderers are toggled, lfV supplies cPos positions for pacing labels, and ini
    /// recomputes lead distances after a reset.
    /// </summary>
    Global glo;
    Init ini;
    Marker mark;
    LoadV lfV;
    LoadECGL lECGL;

    /// <summary>
    /// Two screen points: the start is the projected reference point and the end is that point plus
    /// glo.EHV. updateEHV rewrites both, and updateEHVP reads them afterwards.
    /// </summary>
    VectorLine ehvLine;
    Vector2[] ehvLinePoints;

    /// <summary>
    /// Each of these is a two-point line whose points2 list is overwritten in updateEHVP. The
    /// Points arrays only seed the lines when they are created.
    /// </summary>
    VectorLine ehvpLine;
    Vector2[] ehvpLinePoints;
    VectorLine ehvpDottedLine1;
    Vector2[] ehvpDottedLine1Points;
    VectorLine ehvpDottedLine2;
    Vector2[] ehvpDottedLine2Points;
    VectorLine ehvpDottedLine3;
    Vector2[] ehvpDottedLine3Points;
    VectorLine ehvpDottedLine4;
    Vector2[] ehvpDottedLine4Points;
    VectorLine ehvpDottedLine5;
    Vector2[] ehvpDottedLine5Points;

    /// <summary>
    /// Twelve VectorLine objects and their seed arrays, indexed by lead number 0 to 11. The same
    /// index selects ends in startPoint/endPoint and colour in leadColor. Entries are stored as
    /// object, so every read needs a cast.
    /// </summary>
    ArrayList leadLines = new ArrayList();
    ArrayList leadLinePoints = new ArrayList();

    /// <summary>
    /// Unit screen direction of the selected lead, from its start to its end point; updateEHVP
    /// recomputes it on every call before using it.
    /// </summary>
    Vector2 ehvpDir;

    /// <summary>
    /// EHVsf multiplies the world-space glo.EHV before projection, so 1.0 keeps its world length.
    /// EHVPsf turns glo.ecgV values into screen pixels: a value of 0.4 gives a 60-pixel projection
    /// line.
    /// </summary>
    float EHVsf = 1.0f; // scale factor for mean vector length
    float EHVPsf = 150.0f; // scale factor for mean vector length
    /// <summary>
    /// Offset in screen pixels added to a lead's midpoint, so the projection line for those leads
    /// sits 5 px off the lead line in x and y rather than on top of it.
    /// </summary>
    Vector2 shiftV = new Vector2(5.0f, 5.0f);

    /// <summary>
    /// Scratch reference shared by the lead methods. It holds whichever lead line was handled last,
    /// and no method depends on its value from an earlier call.
    /// </summary>
    VectorLine vl;

    /// <summary>
    /// Label style picked per EGM label in showEGMLabels; it is reassigned before every use, so a
    /// value left from a previous label never carries over.
    /// </summary>
    GUIStyle gstyle;

    float lw1 = 8.0f;
    float lw2 = 4.0f;
    float lw3 = 2.0f;
    float lw4 = 1.0f;

    /// <summary>
    /// Resolves every dependency by absolute hierarchy path. GameObject.Find returns null for a
    /// path that does not exist, so a renamed or moved object makes the GetComponent call on that
    /// line throw. Awake runs before Start, so Start can build lines from cam and lECGL.
    /// </summary>
    void Awake() {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        ini = GameObject.Find("/Scr").GetComponent<Init>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        lECGL = GameObject.Find("/ECG").GetComponent<LoadECGL>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();

        cam = GameObject.Find("/MainCamera/CamAt/Camera");
        epwHRA = GameObject.Find("/EPwire/HRA");
        epwCS = GameObject.Find("/EPwire/CS");
        epwHIS = GameObject.Find("/EPwire/HIS");
        epwRVA = GameObject.Find("/EPwire/RVA");
        epwABL = GameObject.Find("/EPwire/ABL");
    }

    /// <summary>
    /// All lines are created inactive, so nothing shows until a show flag arrives. Start runs
    /// before the first LateUpdate, so ehvLine already exists when updateEHVP first copies its
    /// points.
    /// </summary>
    void Start() {
        initLeads();
        initEHV();
        initEHVP();
    }

    /// <summary>
    /// Runs once per frame after every Update. Within one pass a show block runs before its hide
    /// block, so an item whose show and hide flags are both set ends up hidden. A show method that
    /// turns on a continuous flag gets its first update later in this same pass, because the
    /// continuous checks come after it.
    /// </summary>
    void LateUpdate() {
        if (glo.go) {
            // Resets run first, so any show or update later in this frame uses the new lead
            // positions. Both reset methods also re-project the lead lines themselves.
            if (glo.resetLeadsBody) {
                resetLeadsBody();
                glo.resetLeadsBody = false;
            }
            if (glo.resetLeadsDevice) {
                resetLeadsDevice();
                glo.resetLeadsDevice = false;
            }
            if (glo.showLeads) {
                showLeads();
                glo.showLeads = false;
            }
            if (glo.hideLeads) {
                hideLeads();
                glo.hideLeads = false;
            }
            // When the one-shot and continuous flags are both set, updateLeads runs twice in this
            // frame with identical inputs. The second pass recomputes the same points and changes
            // nothing.
            if (glo.updateLeads) {
                updateLeads();
                glo.updateLeads = false;
            }
            // showLeads sets this flag and hideLeads clears it. While it is set, the lead lines
            // are re-projected every frame and follow camera movement.
            if (glo.updateLeadsCont) {
                updateLeads();
            }

            if (glo.showEHV) {
                showEHV();
                glo.showEHV = false;
            }
            if (glo.hideEHV) {
                hideEHV();
                glo.hideEHV = false;
            }
            if (glo.updateEHVcont) {
                updateEHV();
            }

            // showEHVP sets updateEHVPcont, so the continuous block below draws the projection
            // within this same pass.
            if (glo.showEHVP) {
                showEHVP();
                glo.showEHVP = false;
            }
            if (glo.hideEHVP) {
                hideEHVP();
                glo.hideEHVP = false;
            }
            // The active settings made here last only until the next updateEHVP call. That call
            // turns helpers 3 to 5 on only while glo.pauseS is set and glo.tuto13EGMF is clear.
            if (glo.showEHVPextraDottedLines) {
                showEHVPextraDottedLines();
                glo.showEHVPextraDottedLines = false;
            }
            if (glo.hideEHVPextraDottedLines) {
                hideEHVPextraDottedLines();
                glo.hideEHVPextraDottedLines = false;
            }
            if (glo.updateEHVP) {
                updateEHVP();
                glo.updateEHVP = false;
            }
            // This flag stays set between frames, so the projection line follows the lead, camera
            // and glo.ecgV changes every frame until hideEHVP clears it.
            if (glo.updateEHVPcont) {
                updateEHVP();
            }
            if (glo.changeColECGlineF) {
                changeColECGline();
                glo.changeColECGlineF = false;
            }

            // hideAxisAll also clears paQvectorF, bloodflowRF and bloodflowLF. Because it runs
            // before the blood-flow blocks further down, no material step happens this frame. A
            // show flag checked later in this same pass can still switch an item back on.
            if (glo.hideAxisAll) {
                hideAxisAll();
                glo.hideAxisAll = false;
            }

            // Each axis, angle, arrow and line marker has a show/hide flag pair whose handler
            // switches Renderer components only. For axes that carry text, showLeadandAxisLabels
            // reads the same Renderer to decide whether to draw the degree label.
            if (glo.showAxis0) {
                showAxis0();
                glo.showAxis0 = false;
            }
            if (glo.hideAxis0) {
                hideAxis0();
                glo.hideAxis0 = false;
            }

            if (glo.showAxis0n) {
                showAxis0n();
                glo.showAxis0n = false;
            }
            if (glo.hideAxis0n) {
                hideAxis0n();
                glo.hideAxis0n = false;
            }

            if (glo.showAxis40) {
                showAxis40();
                glo.showAxis40 = false;
            }
            if (glo.hideAxis40) {
                hideAxis40();
                glo.hideAxis40 = false;
            }

            if (glo.showAxis60) {
                showAxis60();
                glo.showAxis60 = false;
            }
            if (glo.hideAxis60) {
                hideAxis60();
                glo.hideAxis60 = false;
            }

            if (glo.showAxis90) {
                showAxis90();
                glo.showAxis90 = false;
            }
            if (glo.hideAxis90) {
                hideAxis90();
                glo.hideAxis90 = false;
            }

            if (glo.showAxis90n) {
                showAxis90n();
                glo.showAxis90n = false;
            }
            if (glo.hideAxis90n) {
                hideAxis90n();
                glo.hideAxis90n = false;
            }

            if (glo.showAxis100) {
                showAxis100();
                glo.showAxis100 = false;
            }
            if (glo.hideAxis100) {
                hideAxis100();
                glo.hideAxis100 = false;
            }

            if (glo.showAxis150) {
                showAxis150();
                glo.showAxis150 = false;
            }
            if (glo.hideAxis150) {
                hideAxis150();
                glo.hideAxis150 = false;
            }

            if (glo.showAxis160) {
                showAxis160();
                glo.showAxis160 = false;
            }
            if (glo.hideAxis160) {
                hideAxis160();
                glo.hideAxis160 = false;
            }

            if (glo.showAxis_30) {
                showAxis_30();
                glo.showAxis_30 = false;
            }
            if (glo.hideAxis_30) {
                hideAxis_30();
                glo.hideAxis_30 = false;
            }

            if (glo.showAxis_30n) {
                showAxis_30n();
                glo.showAxis_30n = false;
            }
            if (glo.hideAxis_30n) {
                hideAxis_30n();
                glo.hideAxis_30n = false;
            }

            if (glo.showAxis_90) {
                showAxis_90();
                glo.showAxis_90 = false;
            }
            if (glo.hideAxis_90) {
                hideAxis_90();
                glo.hideAxis_90 = false;
            }

            if (glo.showAngle45) {
                showAngle45();
                glo.showAngle45 = false;
            }
            if (glo.hideAngle45) {
                hideAngle45();
                glo.hideAngle45 = false;
            }

            if (glo.showAngle105) {
                showAngle105();
                glo.showAngle105 = false;
            }
            if (glo.hideAngle105) {
                hideAngle105();
                glo.hideAngle105 = false;
            }

            if (glo.showAngle120) {
                showAngle120();
                glo.showAngle120 = false;
            }
            if (glo.hideAngle120) {
                hideAngle120();
                glo.hideAngle120 = false;
            }

            if (glo.showAngle180b) {
                showAngle180b();
                glo.showAngle180b = false;
            }
            if (glo.hideAngle180b) {
                hideAngle180b();
                glo.hideAngle180b = false;
            }

            if (glo.showAngle180g) {
                showAngle180g();
                glo.showAngle180g = false;
            }
            if (glo.hideAngle180g) {
                hideAngle180g();
                glo.hideAngle180g = false;
            }

            if (glo.showArrowSA) {
                showArrowSA();
                glo.showArrowSA = false;
            }
            if (glo.hideArrowSA) {
                hideArrowSA();
                glo.hideArrowSA = false;
            }

            if (glo.showArrowAVA) {
                showArrowAVA();
                glo.showArrowAVA = false;
            }

            if (glo.hideArrowAVA) {
                hideArrowAVA();
                glo.hideArrowAVA = false;
            }

            if (glo.showArrowAVR) {
                showArrowAVR();
                glo.showArrowAVR = false;
            }

            if (glo.hideArrowAVR) {
                hideArrowAVR();
                glo.hideArrowAVR = false;
            }

            if (glo.showArrowAF) {
                showArrowAF();
                glo.showArrowAF = false;
            }

            if (glo.hideArrowAF) {
                hideArrowAF();
                glo.hideArrowAF = false;
            }

            if (glo.showArrowVT) {
                showArrowVT();
                glo.showArrowVT = false;
            }

            if (glo.hideArrowVT) {
                hideArrowVT();
                glo.hideArrowVT = false;
            }

            if (glo.showArrowAPante) {
                showArrowAPante();
                glo.showArrowAPante = false;
            }

            if (glo.hideArrowAPante) {
                hideArrowAPante();
                glo.hideArrowAPante = false;
            }

            if (glo.showArrowAPretro) {
                showArrowAPretro();
                glo.showArrowAPretro = false;
            }

            if (glo.hideArrowAPretro) {
                hideArrowAPretro();
                glo.hideArrowAPretro = false;
            }

            if (glo.showArrowVLR) {
                showArrowVLR();
                glo.showArrowVLR = false;
            }

            if (glo.hideArrowVLR) {
                hideArrowVLR();
                glo.hideArrowVLR = false;
            }

            if (glo.showArrowVRL) {
                showArrowVRL();
                glo.showArrowVRL = false;
            }

            if (glo.hideArrowVRL) {
                hideArrowVRL();
                glo.hideArrowVRL = false;
            }

            if (glo.showLineABL1) {
                showLineABL1();
                glo.showLineABL1 = false;
            }

            if (glo.hideLineABL1) {
                hideLineABL1();
                glo.hideLineABL1 = false;
            }

            // showPacingVectors hides every pacing vector before enabling the chosen ones. A
            // repeated show request therefore replaces the previous selection rather than adding
            // to it.
            if (glo.showPacingVectors) {
                showPacingVectors();
                glo.showPacingVectors = false;
            }

            if (glo.hidePacingVectors) {
                hidePacingVectors();
                glo.hidePacingVectors = false;
            }

            if (glo.showSLm) {
                showSLmarkers();
                glo.showSLm = false;
            }

            if (glo.hideSLm) {
                hideSLmarkers();
                glo.hideSLm = false;
            }

            // The show methods also set bloodflowLF or bloodflowRF. The material stepping further
            // down therefore starts in this same pass.
            if (glo.showBloodflowL) {
                showBloodflowL();
                glo.showBloodflowL = false;
            }

            if (glo.hideBloodflowL) {
                hideBloodflowL();
                glo.hideBloodflowL = false;
            }

            if (glo.showBloodflowR) {
                showBloodflowR();
                glo.showBloodflowR = false;
            }

            if (glo.hideBloodflowR) {
                hideBloodflowR();
                glo.hideBloodflowR = false;
            }

            // These flags stay set between frames. Each call picks its material step from the
            // current glo.T, so the animation speed follows however glo.T advances.
            if (glo.bloodflowRF) {
                bloodflowR();
            }

            if (glo.bloodflowLF) {
                bloodflowL();
            }

            if (glo.showECGplanes) {
                showECGplanes();
                glo.showECGplanes = false;
            }

            if (glo.hideECGplanes) {
                hideECGplanes();
                glo.hideECGplanes = false;
            }

            // hideEPwires sets glo.hideEGMmarkers, and the block just below handles it in this
            // same pass, so the EGM markers go off in the same frame as the wires.
            if (glo.hideEPwires) {
                hideEPwires();
                glo.hideEPwires = false;
            }
            if (glo.showEGMmarkers) {
                showEGMmarkers();
                glo.showEGMmarkers = false;
            }
            if (glo.hideEGMmarkers) {
                hideEGMmarkers();
                glo.hideEGMmarkers = false;
            }

            // The per-wire toggles switch the wire Renderer directly. Unlike hideEPwires, they
            // leave the glo.animEPw flags and the EGM flags unchanged.
            if (glo.showEPwHRA) {
                epwHRA.GetComponent<Renderer>().enabled = true;
                glo.showEPwHRA = false;
            }

            if (glo.hideEPwHRA) {
                epwHRA.GetComponent<Renderer>().enabled = false;
                glo.hideEPwHRA = false;
            }

            if (glo.showEPwCS) {
                epwCS.GetComponent<Renderer>().enabled = true;
                glo.showEPwCS = false;
            }

            if (glo.hideEPwCS) {
                epwCS.GetComponent<Renderer>().enabled = false;
                glo.hideEPwCS = false;
            }

            if (glo.showEPwHIS) {
                epwHIS.GetComponent<Renderer>().enabled = true;
                glo.showEPwHIS = false;
            }

            if (glo.hideEPwHIS) {
                epwHIS.GetComponent<Renderer>().enabled = false;
                glo.hideEPwHIS = false;
            }

            if (glo.showEPwRVA) {
                epwRVA.GetComponent<Renderer>().enabled = true;
                glo.showEPwRVA = false;
            }

            if (glo.hideEPwRVA) {
                epwRVA.GetComponent<Renderer>().enabled = false;
                glo.hideEPwRVA = false;
            }
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, so every label position is recomputed from current
    /// projections on each call. Casting style names such as "label", "yLabel" and "wLabel" to
    /// GUIStyle looks them up in the active skin, which is why the skin is assigned before any
    /// label is drawn.
    /// </summary>
    void OnGUI() {
        GUI.skin = glo.epiSkin;
        GUI.depth = 1; // sets priority, lower value means higher priority
        if (glo.go) {
            // Pacing labels are skipped while glo.camL3f is set, and EGM labels while
            // glo.fullScreenECGF is set. SL labels depend only on glo.slF.
            if (glo.leadF) {
                showLeadandAxisLabels();
            }

            if (glo.paQvectorF && !glo.camL3f) {
                showPacingVectorLabels();
            }

            if (glo.egmLabelsF && !glo.fullScreenECGF) {
                showEGMLabels();
            }

            if (glo.slF) {
                showSLLabels();
            }
        }
    }

    /// <summary>
    /// Maps lead index s to the world point where its line starts, projects that point with the
    /// scene camera and keeps x and y. glo.productTag 4, 8 or 9 selects the upper block of ecgL
    /// (indices 11 to 22); any other tag selects the lower block (0 to 10). Leads 0 and 1 share a
    /// start, as do leads 3 to 5 and leads 6 to 11. Example: s = 4 starts at ecgL[10], or at
    /// ecgL[21] with those tags. An s outside 0 to 11 leaves p at zero, so the world origin is
    /// projected.
    /// </summary>
    Vector2 startPoint(int s) {
        Vector3 p = new Vector3(0.0f, 0.0f, 0.0f);
        switch (s) {
            case 0:
            case 1:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[11];
                } else {
                    p = lECGL.ecgL[0];
                }
                break;
            case 2:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[12];
                } else {
                    p = lECGL.ecgL[1];
                }
                break;
            case 3:
            case 4:
            case 5:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[21];
                } else {
                    p = lECGL.ecgL[10];
                }
                break;
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[22];
                } else {
                    p = lECGL.ecgL[10];
                }
                break;
        }
        // WorldToScreenPoint returns pixels measured from the bottom-left with z as depth. Only x
        // and y are kept, which matches the 2D points used by VectorLine.
        Vector3 pp = cam.GetComponent<Camera>().WorldToScreenPoint(p);
        Vector2 startP; startP.x = pp.x; startP.y = pp.y;
        return (startP);
    }

    /// <summary>
    /// Gives the end of each lead, with the same block switch as startPoint. Lead 0 ends at
    /// ecgL[1], leads 1 and 2 at ecgL[2], leads 3 to 5 at ecgL[0], [1] and [2], and leads 6 to 11
    /// at ecgL[4] through ecgL[9]. Each index is raised by 11 for tags 4, 8 and 9. Example: s = 8
    /// without those tags runs from ecgL[10] to ecgL[6]. An s outside 0 to 11 projects the world
    /// origin.
    /// </summary>
    Vector2 endPoint(int s) {
        Vector3 p = new Vector3(0.0f, 0.0f, 0.0f);
        switch (s) {
            case 0:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[12];
                } else {
                    p = lECGL.ecgL[1];
                }
                break;
            case 1:
            case 2:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[13];
                } else {
                    p = lECGL.ecgL[2];
                }
                break;
            case 3:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[11];
                } else {
                    p = lECGL.ecgL[0];
                }
                break;
            case 4:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[12];
                } else {
                    p = lECGL.ecgL[1];
                }
                break;
            case 5:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[13];
                } else {
                    p = lECGL.ecgL[2];
                }
                break;
            case 6:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[15];
                } else {
                    p = lECGL.ecgL[4];
                }
                break;
            case 7:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[16];
                } else {
                    p = lECGL.ecgL[5];
                }
                break;
            case 8:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[17];
                } else {
                    p = lECGL.ecgL[6];
                }
                break;
            case 9:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[18];
                } else {
                    p = lECGL.ecgL[7];
                }
                break;
            case 10:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[19];
                } else {
                    p = lECGL.ecgL[8];
                }
                break;
            case 11:
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                    p = lECGL.ecgL[20];
                } else {
                    p = lECGL.ecgL[9];
                }
                break;
        }
        Vector3 pp = cam.GetComponent<Camera>().WorldToScreenPoint(p);
        Vector2 endP; endP.x = pp.x; endP.y = pp.y;
        return (endP);
    }

    /// <summary>
    /// Lead colours by index: 0 to 5 cyan, 6 red, 7 yellow, 8 green, 9 the RGB value (0.396, 0.224,
    /// 0), 10 black and 11 magenta. Any other index falls back to black. showLeads uses these for
    /// the selected lead and grey for the other leads.
    /// </summary>
    Color leadColor(int s) {
        Color c = Color.black;
        switch (s) {
            case 0:
            case 1:
            case 2:
                c = Color.cyan; break;
            case 3:
            case 4:
            case 5:
                c = Color.cyan; break;
            case 6:
                c = Color.red; break;
            case 7:
                c = Color.yellow; break;
            case 8:
                c = Color.green; break;
            case 9:
                c = new Color(0.39607844f, 0.22352941f, 0.0f); break;
            case 10:
                c = Color.black; break;
            case 11:
                c = Color.magenta; break;
        }
        return (c);
    }

    /// <summary>
    /// Builds the twelve lead lines once. An ArrayList indexer cannot grow the list, so both lists
    /// are first padded with twelve placeholder entries; without that padding the indexed
    /// assignments below would throw ArgumentOutOfRangeException.
    /// </summary>
    void initLeads() {
        for (int j = 0; j < 12; j++) {
            leadLines.Add(0);
        } // must be same number of VECs as there are leads, so some are wasted

        for (int j = 0; j < 12; j++) {
            leadLinePoints.Add(0);
        }

        for (int j = 0; j < 12; j++) {
            // The seed array stays in leadLinePoints, while the VectorLine gets a new List copied
            // from it. Later changes go through the line's points2, so they do not reach this
            // array.
            leadLinePoints[j] = new Vector2[2];
            Vector2[] d = (Vector2[])leadLinePoints[j];
            d[0] = startPoint(j);
            d[1] = endPoint(j);
            leadLinePoints[j] = d;

            Color c = leadColor(j);

            string iname = "ECGline_" + j.ToString();
            // Each line is named ECGline_ plus its index, uses width lw2 and starts inactive, so
            // nothing appears until showLeads.
            vl = new VectorLine(iname, new List<Vector2>(d), null, lw2, LineType.Continuous, Joins.Fill);
            vl.SetColor(c);
            vl.active = false;
            leadLines[j] = vl;
        }
    }

    /// <summary>
    /// Re-projects both ends of every lead line so they track camera movement and any change to
    /// ecgL. Only active lines are redrawn. Inactive lines still get fresh points, so they are
    /// correct when they are next shown.
    /// </summary>
    void updateLeads() {
        for (int j = 0; j < 12; j++) {
            vl = (VectorLine)leadLines[j];
            vl.points2[0] = startPoint(j);
            vl.points2[1] = endPoint(j);
            if (vl.active) {
                vl.Draw();
            }
            leadLines[j] = vl;
        }
    }

    /// <summary>
    /// Recomputes lead geometry through lECGL: a reset of its leads and markers comes first, then
    /// the listed steps run in order, and ini.calcLeadDistances runs last. The lines are
    /// re-projected afterwards so they match the new positions, and the projection line is updated
    /// as well when glo.ehvpF is set.
    /// </summary>
    void resetLeadsBody() {
        lECGL.resetLeadsAndMarkers();
        lECGL.setCNT();
        lECGL.setStandardLeadVectors();
        lECGL.setPrecordialLeadVectors();
        lECGL.setLeadMarkers();
        ini.calcLeadDistances();

        updateLeads();
        if (glo.ehvpF) {
            updateEHVP();
        }
    }

    /// <summary>
    /// Puts the electrode points at fixed world coordinates and writes each one into both halves of
    /// ecgL, so lead ends are the same whichever half glo.productTag selects. Trace: indices 0 to 3
    /// at x = 850, 770, 690, 610 with y = -475; indices 4 to 6 at x = 650, 570, 490 with y = -150;
    /// indices 7 to 9 at x = 650, 570, 490 with y = -250. z is 200 for every point, and ecgL[10]
    /// and ecgL[21] are left as they were.
    /// </summary>
    void resetLeadsDevice() {
        Vector3 pos = new Vector3(850.0f, -475.0f, 200.0f);

        lECGL.ecgL[0] = pos;
        lECGL.ecgL[11] = pos; // same pos as lead I in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[1] = pos;
        lECGL.ecgL[12] = pos; // same pos as lead II in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[2] = pos;
        lECGL.ecgL[13] = pos; // same pos as lead III in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[3] = pos;
        lECGL.ecgL[14] = pos; // same pos as aVR in two places

        pos = new Vector3(650.0f, -150.0f, 200.0f);
        lECGL.ecgL[4] = pos;
        lECGL.ecgL[15] = pos; // same pos as aVL in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[5] = pos;
        lECGL.ecgL[16] = pos; // same pos as aVF in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[6] = pos;
        lECGL.ecgL[17] = pos; // same pos as V1 in two places

        // Moving x by +160 after two steps of -80 returns x to 650, and y drops by 100, which
        // starts the third row of points below the second.
        pos.x = pos.x + 160.0f; pos.y = pos.y - 100.0f;
        lECGL.ecgL[7] = pos;
        lECGL.ecgL[18] = pos; // same pos as V2 in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[8] = pos;
        lECGL.ecgL[19] = pos; // same pos as V3 in two places

        pos.x = pos.x - 80.0f;
        lECGL.ecgL[9] = pos;
        lECGL.ecgL[20] = pos; // same pos as V4 in two places

        // must now do some of the other stuff performed by ECGcontrol.cs
        lECGL.setCNT();
        // From setCNT onward this is the same sequence as resetLeadsBody, without the initial
        // resetLeadsAndMarkers call. The lines, and the projection when glo.ehvpF is set, are
        // re-projected afterwards.
        lECGL.setStandardLeadVectors();
        lECGL.setPrecordialLeadVectors();
        lECGL.setLeadMarkers();
        ini.calcLeadDistances();

        updateLeads();
        if (glo.ehvpF) {
            updateEHVP();
        }
    }

    /// <summary>
    /// Chooses which lead lines show and in what colour, starting with every line inactive. With
    /// glo.ehvpF set, only the group that contains glo.ecgSet shows, with the selected lead in its
    /// own colour and the others grey; for example ecgSet 7 shows leads 6 to 11 with lead 7 yellow.
    /// For ecgSet 0 to 5, leads 0 to 2 show, and leads 3 to 5 also show unless glo.noAxisAVF is
    /// set. Without ehvpF, all twelve show in their own colours. glo.noAxisF hides every line in
    /// both modes.
    /// </summary>
    void showLeads() {
        for (int j = 0; j < 12; j++) {
            vl = (VectorLine)leadLines[j];
            vl.active = false;
            if (glo.ehvpF) {
                Color c;
                if (j == glo.ecgSet) {
                    c = leadColor(j);
                } else {
                    c = Color.grey;
                }
                vl.SetColor(c);
                if (glo.ecgSet > 5) { // if precordial
                    if (j > 5 && !glo.noAxisF) { // if precordial
                        vl.active = true;
                    } else {
                        vl.active = false;
                    }
                } else {
                    if (j < 3 && !glo.noAxisF) { // if limb
                        vl.active = true;
                    } else if (j > 2 && j < 6 && !glo.noAxisF && !glo.noAxisAVF) { // if augmented limb
                        vl.active = true;
                    } else {
                        vl.active = false;
                    }
                }
            } else if (!glo.noAxisF) {
                Color c = leadColor(j);
                vl.SetColor(c);
                vl.active = true;
            }
            if (vl.active) {
                vl.Draw();
            }
            leadLines[j] = vl;
        }
        // leadMarkersOn picks markers by glo.ecgSet and glo.productTag. Setting updateLeadsCont
        // makes LateUpdate re-project these lines later in this pass and in every frame after.
        leadMarkersOn();
        glo.updateLeadsCont = true;
    }

    /// <summary>
    /// Marks every lead line inactive without redrawing it and stops the per-frame re-projection.
    /// It then switches off all lead marker renderers, including the CNT ones that leadMarkersOn
    /// never enables.
    /// </summary>
    void hideLeads() {
        for (int j = 0; j < 12; j++) {
            vl = (VectorLine)leadLines[j];
            vl.active = false;
            leadLines[j] = vl;
        }
        glo.updateLeadsCont = false;
        leadMarkersOff();
    }

    /// <summary>
    /// Both points start at zero and the line is white, width lw1 and inactive. updateEHV fills in
    /// real points once updateEHVcont is set.
    /// </summary>
    void initEHV() {
        ehvLinePoints = new Vector2[2];
        ehvLinePoints[0] = new Vector2(0.0f, 0.0f);
        ehvLinePoints[1] = new Vector2(0.0f, 0.0f);

        string iname = "EHV";
        ehvLine = new VectorLine(iname, new List<Vector2>(ehvLinePoints), null, lw1, LineType.Continuous, Joins.Fill);
        ehvLine.SetColor(Color.white);
        ehvLine.active = false;
    }

    /// <summary>
    /// The start is the reference point, ecgL[22] for tags 4, 8 and 9 or ecgL[10] otherwise. The
    /// end is that point plus glo.EHV times EHVsf, added in world space before projection, so the
    /// drawn direction depends on the camera view. Example: a reference at the origin and EHV = (0,
    /// 30, 0) give a world end at (0, 30, 0), which is then projected. Draw is called every time,
    /// whether or not the line is active.
    /// </summary>
    void updateEHV() {
        Vector3 pA;
        Vector3 tmp00;
        Vector3 wndc;
        Vector3 pA_;

        if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
            pA = lECGL.ecgL[22];
        } else {
            pA = lECGL.ecgL[10];
        }
        wndc = cam.GetComponent<Camera>().WorldToScreenPoint(pA);
        Vector2 startP = new Vector2(wndc.x, wndc.y);
        tmp00 = glo.EHV * EHVsf;
        pA_ = pA + tmp00;
        wndc = cam.GetComponent<Camera>().WorldToScreenPoint(pA_);
        Vector2 endP = new Vector2(wndc.x, wndc.y);

        ehvLine.points2[0] = startP;
        ehvLine.points2[1] = endP;
        ehvLine.Draw();
    }

    /// <summary>
    /// Setting updateEHVcont makes LateUpdate call updateEHV later in this same pass and every
    /// frame after, until hideEHV clears the flag.
    /// </summary>
    void showEHV() {
        ehvLine.active = true;
        glo.updateEHVcont = true;
    }

    void hideEHV() {
        ehvLine.active = false;
        glo.updateEHVcont = false;
    }

    void initEHVP() {
        // main EHVP vector

        ehvpLinePoints = new Vector2[2];
        ehvpLinePoints[0] = new Vector2(0.0f, 0.0f);
        ehvpLinePoints[1] = new Vector2(0.0f, 0.0f);

        string iname = "EHVPline";
        ehvpLine = new VectorLine(iname, new List<Vector2>(ehvpLinePoints), null, lw1, LineType.Continuous, Joins.Fill);
        ehvpLine.SetColor(Color.white);
        ehvpLine.active = false;

        // dotted line to original EHV start point

        ehvpDottedLine1Points = new Vector2[2];
        ehvpDottedLine1Points[0] = new Vector2(0.0f, 0.0f);
        ehvpDottedLine1Points[1] = new Vector2(0.0f, 0.0f);

        iname = "EHVPDottedLine1";
        ehvpDottedLine1 = new VectorLine(iname, new List<Vector2>(ehvpDottedLine1Points), null, lw3, LineType.Continuous, Joins.Fill);
        ehvpDottedLine1.SetColor(Color.grey);
        ehvpDottedLine1.active = false;

        // dotted line to original EHV end point

        ehvpDottedLine2Points = new Vector2[2];
        ehvpDottedLine2Points[0] = new Vector2(0.0f, 0.0f);
        ehvpDottedLine2Points[1] = new Vector2(0.0f, 0.0f);

        iname = "EHVPDottedLine2";
        ehvpDottedLine2 = new VectorLine(iname, new List<Vector2>(ehvpDottedLine2Points), null, lw3, LineType.Continuous, Joins.Fill);
        ehvpDottedLine2.SetColor(Color.grey);
        ehvpDottedLine2.active = false;

        // dotted line to EHVP origin

        ehvpDottedLine3Points = new Vector2[2];
        ehvpDottedLine3Points[0] = new Vector2(0.0f, 0.0f);
        ehvpDottedLine3Points[1] = new Vector2(0.0f, 0.0f);

        iname = "EHVPDottedLine3";
        ehvpDottedLine3 = new VectorLine(iname, new List<Vector2>(ehvpDottedLine3Points), null, lw4, LineType.Continuous, Joins.Fill);
        ehvpDottedLine3.SetColor(Color.grey);
        ehvpDottedLine3.active = false;

        // dotted line to EHVP end point

        ehvpDottedLine4Points = new Vector2[2];
        ehvpDottedLine4Points[0] = new Vector2(0.0f, 0.0f);
        ehvpDottedLine4Points[1] = new Vector2(0.0f, 0.0f);

        iname = "EHVPDottedLine4";
        ehvpDottedLine4 = new VectorLine(iname, new List<Vector2>(ehvpDottedLine4Points), null, lw4, LineType.Continuous, Joins.Fill);
        ehvpDottedLine4.SetColor(Color.grey);
        ehvpDottedLine4.active = false;

        // dotted line from EHVP end to ECG scroll point

        ehvpDottedLine5Points = new Vector2[2];
        ehvpDottedLine5Points[0] = new Vector2(0.0f, 0.0f);
        ehvpDottedLine5Points[1] = new Vector2(0.0f, 0.0f);

        iname = "EHVPDottedLine5";
        ehvpDottedLine5 = new VectorLine(iname, new List<Vector2>(ehvpDottedLine5Points), null, lw1, LineType.Continuous, Joins.Fill);
        ehvpDottedLine5.SetColor(Color.white);
        ehvpDottedLine5.active = false;
    }

    /// <summary>
    /// Draws the selected lead's projection of the mean vector. A and B are the projected ends of
    /// lead glo.ecgSet. For leads 0 to 2 and 6 to 11 the line starts at the lead's midpoint plus
    /// shiftV; for leads 3 to 5 it starts at A. It runs along the lead's direction for
    /// glo.ecgV[ecgSet] times EHVPsf pixels. Example: A = (100, 100), B = (300, 100) and ecgV = 0.4
    /// give dir = (1, 0), S = (205, 105) and D = (265, 105).
    /// </summary>
    void updateEHVP() {
        Vector2 D, A, B, S; // A is the the start of the lead vector; B is the end of the lead vector, S is the start of EHVP
        A = startPoint(glo.ecgSet);
        B = endPoint(glo.ecgSet);
        ehvpDir = (B - A).normalized;
        if (glo.ecgSet < 3 || glo.ecgSet > 5) {
            S = (A + B) / 2.0f + shiftV; // it is limb lead
        } else {
            S = A; // it is an augmented lead
        }
        // A negative ecgV value makes D point back toward A. If A equals B, the normalized
        // direction is zero and D equals S, so the line shrinks to a point.
        D = S + ehvpDir * glo.ecgV[glo.ecgSet] * EHVPsf;

        ehvpLine.points2[0] = S;
        ehvpLine.points2[1] = D;
        ehvpLine.Draw();

        // Helper 1 joins the mean vector's start to the projection's start, only for ecgSet 0 to
        // 2. It uses ehvLine's points as last set by updateEHV, which stay at zero if updateEHV
        // has never run.
        if (glo.ecgSet < 3) {
            ehvpDottedLine1.points2[0] = ehvLine.points2[0];
            ehvpDottedLine1.points2[1] = ehvpLine.points2[0];
            ehvpDottedLine1.active = true;
            ehvpDottedLine1.Draw();
        } else {
            ehvpDottedLine1.active = false;
        }

        // Helper 2 joins the two vectors' end points for ecgSet 0 to 5. For ecgSet 6 to 11,
        // helpers 1 and 2 are both switched off.
        if (glo.ecgSet < 6) {
            ehvpDottedLine2.points2[0] = ehvLine.points2[1];
            ehvpDottedLine2.points2[1] = ehvpLine.points2[1];
            ehvpDottedLine2.active = true;
            ehvpDottedLine2.Draw();
        } else {
            ehvpDottedLine2.active = false;
        }

        // While glo.pauseS is set and glo.tuto13EGMF is clear, helpers 3 to 5 link the projection
        // to the ECG display. Helper 3 runs from the projection start to the lead's baseline at
        // the scroll line, helper 4 from the projection end to glo.ecgScrollPoint, and helper 5
        // between those two display points. In any other state all three are turned off, which
        // also cancels showEHVPextraDottedLines.
        if (glo.pauseS && !glo.tuto13EGMF) {
            ehvpDottedLine3.points2[0] = ehvpLine.points2[0];

            // The target's x is the scroll-line position for the active layout and its y is the
            // stored baseline for this lead. 12-lead format 0 uses tScrollLinePosS2 for sets 0 to
            // 5 and tScrollLinePosS3 for sets 6 to 11, while format 2 uses tScrollLinePosS2 for
            // every set. If no tutorial flag matches, or the format is any other value, the end
            // keeps its previous position.
            if (glo.tutoSingleECGF) {
                ehvpDottedLine3.points2[1] = new Vector2(glo.tScrollLinePosS1, glo.gSBase[glo.ecgSet].y);
            } else if (glo.tuto12ECGF) {
                if (glo.ecg12Format == 2) {
                    ehvpDottedLine3.points2[1] = new Vector2(glo.tScrollLinePosS2, glo.gSBase12[glo.ecgSet].y);
                } else if (glo.ecg12Format == 0) {
                    if (glo.ecgSet < 6) {// limb leads
                        ehvpDottedLine3.points2[1] = new Vector2(glo.tScrollLinePosS2, glo.gSBase12[glo.ecgSet].y);
                    } else {// precordial leads
                        ehvpDottedLine3.points2[1] = new Vector2(glo.tScrollLinePosS3, glo.gSBase12[glo.ecgSet].y);
                    }
                }
            }
            ehvpDottedLine3.active = true;
            ehvpDottedLine3.Draw();

            ehvpDottedLine4.points2[0] = ehvpLine.points2[1];
            // glo.ecgScrollPoint is used as given, so it is expected to already be in the same
            // screen-pixel space as the projected points.
            ehvpDottedLine4.points2[1] = glo.ecgScrollPoint;
            ehvpDottedLine4.active = true;
            ehvpDottedLine4.Draw();

            // Helper 5 copies both of its ends from helpers 3 and 4, so it has to be set after
            // them. It spans from the baseline point to the scroll point.
            ehvpDottedLine5.points2[0] = ehvpDottedLine3.points2[1];
            ehvpDottedLine5.points2[1] = ehvpDottedLine4.points2[1];
            ehvpDottedLine5.active = true;
            ehvpDottedLine5.Draw();
        } else { // display is running so ECG line start dotted line not required
            ehvpDottedLine3.active = false;
            ehvpDottedLine4.active = false;
            ehvpDottedLine5.active = false;
        }
    }

    /// <summary>
    /// Activates the projection line, plus helpers 1 and 2 when the current set uses them. Helpers
    /// 3 to 5 are left to updateEHVP, which runs in this same pass because updateEHVPcont is set
    /// here. If ecgSet changes later, updateEHVP decides helpers 1 and 2 again on every call.
    /// </summary>
    void showEHVP() {
        ehvpLine.active = true;
        if (glo.ecgSet < 3) {
            ehvpDottedLine1.active = true;
        }

        if (glo.ecgSet < 6) {
            ehvpDottedLine2.active = true;
        }

        glo.updateEHVPcont = true;
    }

    /// <summary>
    /// Hides the projection line and all five helpers and stops the per-frame update. Nothing is
    /// redrawn here.
    /// </summary>
    void hideEHVP() {
        ehvpLine.active = false;
        ehvpDottedLine1.active = false;
        ehvpDottedLine2.active = false;
        ehvpDottedLine3.active = false;
        ehvpDottedLine4.active = false;
        ehvpDottedLine5.active = false;

        glo.updateEHVPcont = false;
    }

    /// <summary>
    /// Only sets the active flags and draws nothing. While updateEHVPcont is on, the next
    /// updateEHVP overrides these settings according to glo.pauseS and glo.tuto13EGMF.
    /// </summary>
    void showEHVPextraDottedLines() {
        ehvpDottedLine3.active = true;
        ehvpDottedLine4.active = true;
        ehvpDottedLine5.active = true;
    }

    void hideEHVPextraDottedLines() {
        ehvpDottedLine3.active = false;
        ehvpDottedLine4.active = false;
        ehvpDottedLine5.active = false;
    }

    /// <summary>
    /// glo.tutoSingleECGF gives white and glo.tuto12ECGF gives green. The first flag wins when both
    /// are set, and when neither is set the colour stays as it was.
    /// </summary>
    void changeColECGline() {
        if (glo.tutoSingleECGF) {
            ehvpDottedLine5.SetColor(Color.white);
        } else if (glo.tuto12ECGF) {
            ehvpDottedLine5.SetColor(Color.green);
        }
    }

    /// <summary>
    /// Switches off every lead marker renderer in both families, the plain ones and the vet ones,
    /// along with CNT, CNTsvet and CNTpvet.
    /// </summary>
    void leadMarkersOff() {
        mark.RA.GetComponent<Renderer>().enabled = false;
        mark.LA.GetComponent<Renderer>().enabled = false;
        mark.LH.GetComponent<Renderer>().enabled = false;
        mark.N.GetComponent<Renderer>().enabled = false;
        mark.V1.GetComponent<Renderer>().enabled = false;
        mark.V2.GetComponent<Renderer>().enabled = false;
        mark.V3.GetComponent<Renderer>().enabled = false;
        mark.V4.GetComponent<Renderer>().enabled = false;
        mark.V5.GetComponent<Renderer>().enabled = false;
        mark.V6.GetComponent<Renderer>().enabled = false;
        mark.CNT.GetComponent<Renderer>().enabled = false;
        mark.RAvet.GetComponent<Renderer>().enabled = false;
        mark.LAvet.GetComponent<Renderer>().enabled = false;
        mark.LHvet.GetComponent<Renderer>().enabled = false;
        mark.Nvet.GetComponent<Renderer>().enabled = false;
        mark.V1vet.GetComponent<Renderer>().enabled = false;
        mark.V2vet.GetComponent<Renderer>().enabled = false;
        mark.V3vet.GetComponent<Renderer>().enabled = false;
        mark.V4vet.GetComponent<Renderer>().enabled = false;
        mark.V5vet.GetComponent<Renderer>().enabled = false;
        mark.V6vet.GetComponent<Renderer>().enabled = false;
        mark.CNTsvet.GetComponent<Renderer>().enabled = false;
        mark.CNTpvet.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Shows one family of markers for the group that glo.ecgSet belongs to. For ecgSet 6 to 11 it
    /// shows the six V markers, the vet ones for tags 4, 8 and 9 and the plain ones otherwise, and
    /// hides all eight RA, LA, LH and N markers. For ecgSet 0 to 5 it shows the four markers of the
    /// matching family and hides all twelve V markers. The other family's markers in the shown
    /// group are not touched, so they keep whatever state earlier calls left.
    /// </summary>
    void leadMarkersOn() {
        if (glo.ecgSet > 5) { // if precordial
            if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                mark.V1vet.GetComponent<Renderer>().enabled = true;
                mark.V2vet.GetComponent<Renderer>().enabled = true;
                mark.V3vet.GetComponent<Renderer>().enabled = true;
                mark.V4vet.GetComponent<Renderer>().enabled = true;
                mark.V5vet.GetComponent<Renderer>().enabled = true;
                mark.V6vet.GetComponent<Renderer>().enabled = true;
            } else {
                mark.V1.GetComponent<Renderer>().enabled = true;
                mark.V2.GetComponent<Renderer>().enabled = true;
                mark.V3.GetComponent<Renderer>().enabled = true;
                mark.V4.GetComponent<Renderer>().enabled = true;
                mark.V5.GetComponent<Renderer>().enabled = true;
                mark.V6.GetComponent<Renderer>().enabled = true;
            }
            mark.RA.GetComponent<Renderer>().enabled = false;
            mark.LA.GetComponent<Renderer>().enabled = false;
            mark.LH.GetComponent<Renderer>().enabled = false;
            mark.N.GetComponent<Renderer>().enabled = false;
            mark.RAvet.GetComponent<Renderer>().enabled = false;
            mark.LAvet.GetComponent<Renderer>().enabled = false;
            mark.LHvet.GetComponent<Renderer>().enabled = false;
            mark.Nvet.GetComponent<Renderer>().enabled = false;
        } else {
            if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
                mark.RAvet.GetComponent<Renderer>().enabled = true;
                mark.LAvet.GetComponent<Renderer>().enabled = true;
                mark.LHvet.GetComponent<Renderer>().enabled = true;
                mark.Nvet.GetComponent<Renderer>().enabled = true;
            } else {
                mark.RA.GetComponent<Renderer>().enabled = true;
                mark.LA.GetComponent<Renderer>().enabled = true;
                mark.LH.GetComponent<Renderer>().enabled = true;
                mark.N.GetComponent<Renderer>().enabled = true;
            }
            mark.V1.GetComponent<Renderer>().enabled = false;
            mark.V2.GetComponent<Renderer>().enabled = false;
            mark.V3.GetComponent<Renderer>().enabled = false;
            mark.V4.GetComponent<Renderer>().enabled = false;
            mark.V5.GetComponent<Renderer>().enabled = false;
            mark.V6.GetComponent<Renderer>().enabled = false;
            mark.V1vet.GetComponent<Renderer>().enabled = false;
            mark.V2vet.GetComponent<Renderer>().enabled = false;
            mark.V3vet.GetComponent<Renderer>().enabled = false;
            mark.V4vet.GetComponent<Renderer>().enabled = false;
            mark.V5vet.GetComponent<Renderer>().enabled = false;
            mark.V6vet.GetComponent<Renderer>().enabled = false;
        }
    }

    /// <summary>
    /// Draws text for visible lead markers, the lead names between them and the axis degree labels.
    /// GUI rects measure y down from the top, so each projected y is flipped as Screen.height - y.
    /// Marker labels are centred by subtracting bs/2 from x and are raised by bs + sp above the
    /// marker.
    /// </summary>
    void showLeadandAxisLabels() {
        Vector3 wndc;
        Vector3 RAndc, LAndc, LHndc, Nndc, V1ndc, V2ndc, V3ndc, V4ndc, V5ndc, V6ndc;
        // RA, LA and LH start at zero. If a marker's renderer is off, its point stays zero and the
        // midpoints used for the lead names below are computed with the screen origin.
        RAndc = new Vector3(0.0f, 0.0f, 0.0f);
        LAndc = new Vector3(0.0f, 0.0f, 0.0f);
        LHndc = new Vector3(0.0f, 0.0f, 0.0f);
        Vector3 p;
        // p is the shared start of leads 3 to 5 as startPoint chooses it, so these lead names sit
        // midway between the line's start and each marker.
        if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
            p = cam.GetComponent<Camera>().WorldToScreenPoint(lECGL.ecgL[21]);
        } else {
            p = cam.GetComponent<Camera>().WorldToScreenPoint(lECGL.ecgL[10]);
        }

        if (glo.ecgSet < 6) {
            // The plain and vet variants are each checked. If both were enabled, the later check's
            // position would be the one used for the midpoints.
            if (mark.RA.GetComponent<Renderer>().enabled) {
                RAndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RA.transform.position);
                GUI.Label(new Rect(RAndc.x - 0.5f * glo.bs, Screen.height - RAndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "RA", "label");
            }

            if (mark.RAvet.GetComponent<Renderer>().enabled) {
                RAndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.RAvet.transform.position);
                GUI.Label(new Rect(RAndc.x - 0.5f * glo.bs, Screen.height - RAndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "RA", "label");
            }

            if (mark.LA.GetComponent<Renderer>().enabled) {
                LAndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LA.transform.position);
                GUI.Label(new Rect(LAndc.x - 0.5f * glo.bs, Screen.height - LAndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "LA", "label");
            }

            if (mark.LAvet.GetComponent<Renderer>().enabled) {
                LAndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LAvet.transform.position);
                GUI.Label(new Rect(LAndc.x - 0.5f * glo.bs, Screen.height - LAndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "LA", "label");
            }

            if (mark.LH.GetComponent<Renderer>().enabled) {
                LHndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LH.transform.position);
                GUI.Label(new Rect(LHndc.x - 0.5f * glo.bs, Screen.height - LHndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "LL", "label");
            }

            if (mark.LHvet.GetComponent<Renderer>().enabled) {
                LHndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.LHvet.transform.position);
                GUI.Label(new Rect(LHndc.x - 0.5f * glo.bs, Screen.height - LHndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "LL", "label");
            }

            if (mark.N.GetComponent<Renderer>().enabled) {
                Nndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.N.transform.position);
                GUI.Label(new Rect(Nndc.x - 0.5f * glo.bs, Screen.height - Nndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "N", "label");
            }

            if (mark.Nvet.GetComponent<Renderer>().enabled) {
                Nndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.Nvet.transform.position);
                GUI.Label(new Rect(Nndc.x - 0.5f * glo.bs, Screen.height - Nndc.y - glo.bs - glo.sp, glo.bs, glo.bs), "N", "label");
            }

            // Lead names 0 to 2 go at the midpoint of each marker pair, nudged by fractions of bs.
            // Example: RA at (100, 400) and LA at (300, 400) put signalName[0] at x = 200 - bs/2
            // and y = Screen.height - 400 - bs. glo.noAxisF and glo.noAxisAVF skip the same names
            // whose lines showLeads hides.
            if (!glo.noAxisF) {
                GUI.Label(new Rect((RAndc.x + LAndc.x) / 2.0f - 0.5f * glo.bs, Screen.height - (RAndc.y + LAndc.y) / 2.0f - glo.bs, glo.bs, glo.bs), glo.signalName[0], "label");
                GUI.Label(new Rect((RAndc.x + LHndc.x) / 2.0f - 1.0f * glo.bs, Screen.height - (RAndc.y + LHndc.y) / 2.0f - 0.5f * glo.bs, glo.bs, glo.bs), glo.signalName[1], "label");
                GUI.Label(new Rect((LAndc.x + LHndc.x) / 2.0f - 0.0f * glo.bs, Screen.height - (LAndc.y + LHndc.y) / 2.0f - 0.5f * glo.bs, glo.bs, glo.bs), glo.signalName[2], "label");
                if (!glo.noAxisAVF) {
                    GUI.Label(new Rect((RAndc.x + p.x) / 2.0f - 0.0f * glo.bs, Screen.height - (RAndc.y + p.y) / 2.0f - glo.bs, 1.5f * glo.bs, glo.bs), glo.signalName[3], "label");
                    GUI.Label(new Rect((LAndc.x + p.x) / 2.0f - 0.0f * glo.bs, Screen.height - (LAndc.y + p.y) / 2.0f - 0.0f * glo.bs, 1.5f * glo.bs, glo.bs), glo.signalName[4], "label");
                    GUI.Label(new Rect((LHndc.x + p.x) / 2.0f - 1.0f * glo.bs, Screen.height - (LHndc.y + p.y) / 2.0f - glo.bs, 1.5f * glo.bs, glo.bs), glo.signalName[5], "label");
                }
            }
        } else {
            // For ecgSet 6 to 11, each V marker label takes its text from signalName[6] to
            // signalName[11], and plain and vet markers share the same text.
            if (mark.V1.GetComponent<Renderer>().enabled) {
                V1ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1.transform.position);
                GUI.Label(new Rect(V1ndc.x - 0.5f * glo.bs, Screen.height - V1ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[6], "label");
            }

            if (mark.V1vet.GetComponent<Renderer>().enabled) {
                V1ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V1vet.transform.position);
                GUI.Label(new Rect(V1ndc.x - 0.5f * glo.bs, Screen.height - V1ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[6], "label");
            }

            if (mark.V2.GetComponent<Renderer>().enabled) {
                V2ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2.transform.position);
                GUI.Label(new Rect(V2ndc.x - 0.5f * glo.bs, Screen.height - V2ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[7], "label");
            }

            if (mark.V2vet.GetComponent<Renderer>().enabled) {
                V2ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V2vet.transform.position);
                GUI.Label(new Rect(V2ndc.x - 0.5f * glo.bs, Screen.height - V2ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[7], "label");
            }

            if (mark.V3.GetComponent<Renderer>().enabled) {
                V3ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V3.transform.position);
                GUI.Label(new Rect(V3ndc.x - 0.5f * glo.bs, Screen.height - V3ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[8], "label");
            }

            if (mark.V3vet.GetComponent<Renderer>().enabled) {
                V3ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V3vet.transform.position);
                GUI.Label(new Rect(V3ndc.x - 0.5f * glo.bs, Screen.height - V3ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[8], "label");
            }

            if (mark.V4.GetComponent<Renderer>().enabled) {
                V4ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4.transform.position);
                GUI.Label(new Rect(V4ndc.x - 0.5f * glo.bs, Screen.height - V4ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[9], "label");
            }

            if (mark.V4vet.GetComponent<Renderer>().enabled) {
                V4ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V4vet.transform.position);
                GUI.Label(new Rect(V4ndc.x - 0.5f * glo.bs, Screen.height - V4ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[9], "label");
            }

            if (mark.V5.GetComponent<Renderer>().enabled) {
                V5ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V5.transform.position);
                GUI.Label(new Rect(V5ndc.x - 0.5f * glo.bs, Screen.height - V5ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[10], "label");
            }

            if (mark.V5vet.GetComponent<Renderer>().enabled) {
                V5ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V5vet.transform.position);
                GUI.Label(new Rect(V5ndc.x - 0.5f * glo.bs, Screen.height - V5ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[10], "label");
            }

            if (mark.V6.GetComponent<Renderer>().enabled) {
                V6ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V6.transform.position);
                GUI.Label(new Rect(V6ndc.x - 0.5f * glo.bs, Screen.height - V6ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[11], "label");
            }

            if (mark.V6vet.GetComponent<Renderer>().enabled) {
                V6ndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.V6vet.transform.position);
                GUI.Label(new Rect(V6ndc.x - 0.5f * glo.bs, Screen.height - V6ndc.y - glo.bs - glo.sp, glo.bs, glo.bs), glo.signalName[11], "label");
            }
        }

        // Axis labels depend only on whether the axis marker's renderer is on, not on ecgSet. Most
        // are anchored at the projected centre of the marker's world bounds.
        if (mark.axis0.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis0.GetComponent<Renderer>().bounds;
            Vector3 c = bnd.center;
            wndc = cam.GetComponent<Camera>().WorldToScreenPoint(c);
            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - glo.bs, glo.bs, glo.bs), "0°", "label");
        }

        if (mark.axis40.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis40.GetComponent<Renderer>().bounds;
            Vector3 c = bnd.center;
            wndc = cam.GetComponent<Camera>().WorldToScreenPoint(c);
            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y, 1.5f * glo.bs, glo.bs), "+40°", "label");
        }

        if (mark.axis60.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis60.GetComponent<Renderer>().bounds;
            Vector3 c = bnd.center;
            wndc = cam.GetComponent<Camera>().WorldToScreenPoint(c);
            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y, 1.5f * glo.bs, glo.bs), "+60°", "label");
        }

        // This label and those for +150°, -30° and -90° are anchored at projected corners of the
        // bounds (bnd.max, bnd.min) rather than at the centre. The +100° label mixes the centre's
        // x with the min corner's y.
        if (mark.axis90.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis90.GetComponent<Renderer>().bounds;
            Vector3 wndc_Max = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.max);
            Vector3 wndc_Min = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.min);
            GUI.Label(new Rect(wndc_Max.x, Screen.height - wndc_Min.y, 1.5f * glo.bs, glo.bs), "+90°", "label");
        }

        if (mark.axis100.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis100.GetComponent<Renderer>().bounds;
            Vector3 c = bnd.center;
            wndc = cam.GetComponent<Camera>().WorldToScreenPoint(c);
            Vector3 wndc_Min = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.min);
            GUI.Label(new Rect(wndc.x, Screen.height - wndc_Min.y, 1.5f * glo.bs, glo.bs), "+100°", "label");
        }

        if (mark.axis150.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis150.GetComponent<Renderer>().bounds;
            Vector3 wndc_Max = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.max);
            Vector3 wndc_Min = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.min);
            GUI.Label(new Rect(wndc_Max.x + glo.sp, Screen.height - wndc_Min.y - glo.sp, 1.5f * glo.bs, glo.bs), "+150°", "label");
        }

        if (mark.axis160.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis160.GetComponent<Renderer>().bounds;
            Vector3 c = bnd.center;
            wndc = cam.GetComponent<Camera>().WorldToScreenPoint(c);
            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y, 1.5f * glo.bs, glo.bs), "+160°", "label");
        }

        if (mark.axis_30.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis_30.GetComponent<Renderer>().bounds;
            Vector3 wndc_Max = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.max);
            Vector3 wndc_Min = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.min);
            GUI.Label(new Rect(wndc_Min.x, Screen.height - wndc_Max.y, 1.5f * glo.bs, glo.bs), "-30°", "label");
        }

        if (mark.axis_90.GetComponent<Renderer>().enabled) {
            Bounds bnd = mark.axis_90.GetComponent<Renderer>().bounds;
            Vector3 wndc_Max = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.max);
            Vector3 wndc_Min = cam.GetComponent<Camera>().WorldToScreenPoint(bnd.min);
            GUI.Label(new Rect(wndc_Max.x, Screen.height - wndc_Max.y - glo.sp, 1.5f * glo.bs, glo.bs), "-90°", "label");
        }
    }

    /// <summary>
    /// Labels each EGM marker whose glo.egmLF entry is set. Entry k pairs with wire id k + 1; its
    /// text is signalName[15] for k = 0 and signalName[23], [25] and so on up to [33] for k = 4 to
    /// 9. Entries 1 to 3 get no label here. While glo.paPESc is set, a label uses the yellow style
    /// when its id equals glo.epWirePid or glo.epWireSid. Example: egmLF[6] set, paPESc set and
    /// epWireSid = 7 draw signalName[27] in yellow beside cs56.
    /// </summary>
    void showEGMLabels() {
        if (glo.egmLF[0]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.hra.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 1) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 1) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            // The rect starts at the projected point and is raised by half a box height, so the
            // text sits to the right of the marker and is centred on it vertically.
            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[15], gstyle);
        }

        if (glo.egmLF[4]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.cs910.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 5) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 5) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[23], gstyle);
        }

        if (glo.egmLF[5]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.cs78.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 6) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 6) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[25], gstyle);
        }

        if (glo.egmLF[6]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.cs56.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 7) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 7) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[27], gstyle);
        }

        if (glo.egmLF[7]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.cs34.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 8) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 8) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[29], gstyle);
        }

        if (glo.egmLF[8]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.cs12.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 9) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 9) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[31], gstyle);
        }

        if (glo.egmLF[9]) {
            Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.rva.transform.position);
            gstyle = (GUIStyle)"label"; // default style
            if (glo.paPESc) {
                if (glo.epWirePid == 10) {
                    gstyle = (GUIStyle)"yLabel"; // yellow pacing
                } else if (glo.epWireSid == 10) {
                    gstyle = (GUIStyle)"yLabel"; // yellow PES
                } else {
                    gstyle = (GUIStyle)"label"; // default style
                }
            }

            GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[33], gstyle);
        }

        // The two ABL labels, signalName[35] and [37], appear only while glo.ablateDefON is set,
        // and they always use the default style.
        if (glo.ablateDefON) {
            if (glo.egmLF[10]) {
                Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl1.transform.position);
                gstyle = (GUIStyle)"label"; // default style

                GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[35], gstyle);
            }

            if (glo.egmLF[11]) {
                Vector3 wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl2.transform.position);
                gstyle = (GUIStyle)"label"; // default style

                GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, 2 * glo.bs, glo.bs), glo.signalName[37], gstyle);
            }
        }
    }

    /// <summary>
    /// Enables only the markers whose flag is set and never disables any. A marker whose flag is
    /// clear keeps its current state, so hideEGMmarkers has to run first for the shown set to match
    /// the flags exactly.
    /// </summary>
    void showEGMmarkers() {
        if (glo.egmLF[0]) {
            mark.hra.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[1]) {
            mark.his1.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[2]) {
            mark.his2.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[3]) {
            mark.his3.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[4]) {
            mark.cs910.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[5]) {
            mark.cs78.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[6]) {
            mark.cs56.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[7]) {
            mark.cs34.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[8]) {
            mark.cs12.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[9]) {
            mark.rva.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[10]) {
            mark.abl1.GetComponent<Renderer>().enabled = true;
        }
        if (glo.egmLF[11]) {
            mark.abl2.GetComponent<Renderer>().enabled = true;
        }
    }

    /// <summary>
    /// Switches off all twelve EGM markers, whatever glo.egmLF holds.
    /// </summary>
    void hideEGMmarkers() {
        mark.hra.GetComponent<Renderer>().enabled = false;
        mark.his1.GetComponent<Renderer>().enabled = false;
        mark.his2.GetComponent<Renderer>().enabled = false;
        mark.his3.GetComponent<Renderer>().enabled = false;
        mark.cs910.GetComponent<Renderer>().enabled = false;
        mark.cs78.GetComponent<Renderer>().enabled = false;
        mark.cs56.GetComponent<Renderer>().enabled = false;
        mark.cs34.GetComponent<Renderer>().enabled = false;
        mark.cs12.GetComponent<Renderer>().enabled = false;
        mark.rva.GetComponent<Renderer>().enabled = false;
        mark.abl1.GetComponent<Renderer>().enabled = false;
        mark.abl2.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Clears glo.egmLF entries 0 to glo.nEGM - 1, so showEGMmarkers and showEGMLabels then find
    /// nothing to show. It asks for hideEGMmarkers through its flag, which LateUpdate handles later
    /// in this same pass. It also turns off label drawing and the four wire renderers and clears
    /// their animation flags.
    /// </summary>
    void hideEPwires() {
        for (int j = 0; j < glo.nEGM; j++) {
            glo.egmLF[j] = false;
        }
        glo.hideEGMmarkers = true;

        glo.egmLabelsF = false;

        epwHRA.GetComponent<Renderer>().enabled = false;
        epwCS.GetComponent<Renderer>().enabled = false;
        epwHIS.GetComponent<Renderer>().enabled = false;
        epwRVA.GetComponent<Renderer>().enabled = false;

        glo.animEPwHRA = false;
        glo.animEPwHIS = false;
        glo.animEPwCS = false;
        glo.animEPwRVA = false;
    }

    /// <summary>
    /// Each axis, angle, arrow and line toggle from here on switches a single Renderer. The label
    /// code checks the same Renderer, so the text follows the marker's visibility from the next
    /// OnGUI call.
    /// </summary>
    void showAxis0() {
        mark.axis0.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis0() {
        mark.axis0.GetComponent<Renderer>().enabled = false;
    }

    void showAxis0n() {
        mark.axis0n.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis0n() {
        mark.axis0n.GetComponent<Renderer>().enabled = false;
    }

    void showAxis40() {
        mark.axis40.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis40() {
        mark.axis40.GetComponent<Renderer>().enabled = false;
    }

    void showAxis60() {
        mark.axis60.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis60() {
        mark.axis60.GetComponent<Renderer>().enabled = false;
    }

    void showAxis90() {
        mark.axis90.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis90() {
        mark.axis90.GetComponent<Renderer>().enabled = false;
    }

    void showAxis90n() {
        mark.axis90n.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis90n() {
        mark.axis90n.GetComponent<Renderer>().enabled = false;
    }

    void showAxis100() {
        mark.axis100.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis100() {
        mark.axis100.GetComponent<Renderer>().enabled = false;
    }

    void showAxis150() {
        mark.axis150.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis150() {
        mark.axis150.GetComponent<Renderer>().enabled = false;
    }

    void showAxis160() {
        mark.axis160.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis160() {
        mark.axis160.GetComponent<Renderer>().enabled = false;
    }

    void showAxis_30() {
        mark.axis_30.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis_30() {
        mark.axis_30.GetComponent<Renderer>().enabled = false;
    }

    void showAxis_30n() {
        mark.axis_30n.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis_30n() {
        mark.axis_30n.GetComponent<Renderer>().enabled = false;
    }

    void showAxis_90() {
        mark.axis_90.GetComponent<Renderer>().enabled = true;
    }

    void hideAxis_90() {
        mark.axis_90.GetComponent<Renderer>().enabled = false;
    }

    void showAngle45() {
        mark.angle45.GetComponent<Renderer>().enabled = true;
    }

    void hideAngle45() {
        mark.angle45.GetComponent<Renderer>().enabled = false;
    }

    void showAngle105() {
        mark.angle105.GetComponent<Renderer>().enabled = true;
    }

    void hideAngle105() {
        mark.angle105.GetComponent<Renderer>().enabled = false;
    }

    void showAngle120() {
        mark.angle120.GetComponent<Renderer>().enabled = true;
    }

    void hideAngle120() {
        mark.angle120.GetComponent<Renderer>().enabled = false;
    }

    void showAngle180b() {
        mark.angle180b.GetComponent<Renderer>().enabled = true;
    }

    void hideAngle180b() {
        mark.angle180b.GetComponent<Renderer>().enabled = false;
    }

    void showAngle180g() {
        mark.angle180g.GetComponent<Renderer>().enabled = true;
    }

    void hideAngle180g() {
        mark.angle180g.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// SA is the only arrow built from two marker objects, and both are switched together.
    /// </summary>
    void showArrowSA() {
        mark.arrowSA1.GetComponent<Renderer>().enabled = true;
        mark.arrowSA2.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowSA() {
        mark.arrowSA1.GetComponent<Renderer>().enabled = false;
        mark.arrowSA2.GetComponent<Renderer>().enabled = false;
    }

    void showArrowAVA() {
        mark.arrowAVA.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowAVA() {
        mark.arrowAVA.GetComponent<Renderer>().enabled = false;
    }

    void showArrowAVR() {
        mark.arrowAVR.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowAVR() {
        mark.arrowAVR.GetComponent<Renderer>().enabled = false;
    }

    void showArrowAF() {
        mark.arrowAF.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowAF() {
        mark.arrowAF.GetComponent<Renderer>().enabled = false;
    }

    void showArrowVT() {
        mark.arrowVT.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowVT() {
        mark.arrowVT.GetComponent<Renderer>().enabled = false;
    }

    void showArrowAPante() {
        mark.arrowAPante.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowAPante() {
        mark.arrowAPante.GetComponent<Renderer>().enabled = false;
    }

    void showArrowAPretro() {
        mark.arrowAPretro.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowAPretro() {
        mark.arrowAPretro.GetComponent<Renderer>().enabled = false;
    }

    void showArrowVLR() {
        mark.arrowVLR.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowVLR() {
        mark.arrowVLR.GetComponent<Renderer>().enabled = false;
    }

    void showArrowVRL() {
        mark.arrowVRL.GetComponent<Renderer>().enabled = true;
    }

    void hideArrowVRL() {
        mark.arrowVRL.GetComponent<Renderer>().enabled = false;
    }

    void showLineABL1() {
        mark.lineABL1.GetComponent<Renderer>().enabled = true;
    }

    void hideLineABL1() {
        mark.lineABL1.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Clears glo.paQvectorF, which stops showPacingVectorLabels from being called, and hides every
    /// pacing vector marker. This includes vectors 1, 2, 4, 6, 7 and 9, which showPacingVectors
    /// never turns on.
    /// </summary>
    void hidePacingVectors() {
        glo.paQvectorF = false;
        mark.paceVector1.GetComponent<Renderer>().enabled = false;
        mark.paceVector2.GetComponent<Renderer>().enabled = false;
        mark.paceVector3lat.GetComponent<Renderer>().enabled = false;
        mark.paceVector3post.GetComponent<Renderer>().enabled = false;
        mark.paceVector4.GetComponent<Renderer>().enabled = false;
        mark.paceVector5lat.GetComponent<Renderer>().enabled = false;
        mark.paceVector5post.GetComponent<Renderer>().enabled = false;
        mark.paceVector6.GetComponent<Renderer>().enabled = false;
        mark.paceVector7.GetComponent<Renderer>().enabled = false;
        mark.paceVector8lat.GetComponent<Renderer>().enabled = false;
        mark.paceVector8post.GetComponent<Renderer>().enabled = false;
        mark.paceVector9.GetComponent<Renderer>().enabled = false;
        mark.paceVector10lat.GetComponent<Renderer>().enabled = false;
        mark.paceVector10post.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Starts from all hidden, then enables vectors by glo.paQvectId: 0 gives 3; 1 gives 3 and 5; 2
    /// gives 3 and 8; 3 gives 3 and 10; 4 gives 5; 5 gives 5 and 8; 6 gives 5 and 10; 7 gives 8; 8
    /// gives 8 and 10; 9 gives 10. glo.paLVLATPOSTF picks the post variant of each vector,
    /// otherwise the lat variant. Any other id leaves every vector hidden while paQvectorF stays
    /// true.
    /// </summary>
    void showPacingVectors() {
        hidePacingVectors();
        glo.paQvectorF = true;
        switch (glo.paQvectId) {
            case 0: // PPV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector3post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector3lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 1: // MPV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector3post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector5post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector3lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector5lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 2: // LPV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector3post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector8post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector3lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector8lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 3: // ILPV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector3post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector3lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 4: // PMV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector5post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector5lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 5: // LMV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector5post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector8post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector5lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector8lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 6: // ILMV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector5post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector5lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 7: // LLV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector8post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector8lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 8: // ILLV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector8post.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector8lat.GetComponent<Renderer>().enabled = true;
                    mark.paceVector10lat.GetComponent<Renderer>().enabled = true;
                }
                break;
            case 9: // ILV
                if (glo.paLVLATPOSTF) {
                    mark.paceVector10post.GetComponent<Renderer>().enabled = true;
                } else {
                    mark.paceVector10lat.GetComponent<Renderer>().enabled = true;
                }
                break;
        }
    }

    /// <summary>
    /// Places pacing labels at lfV.cPos entries whose indices glo stores, chosen by glo.paQvectId
    /// and glo.paLVLATPOSTF. Each anchor is moved right by sp and its y is flipped into GUI space.
    /// Ids 0, 4, 7 and 9 draw paQcatLabel1 and paQanoLabel1, with the second raised by 4 sp. The
    /// other ids add paQcatLabel2 at a second position and raise paQanoLabel1 by 5 sp instead.
    /// </summary>
    void showPacingVectorLabels() {
        Vector3 wndc;
        Vector2 P1, P2, P3;

        switch (glo.paQvectId) {
            case 0: // PPV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                }

                /* simplest check would show all four labels at the same time, but would overlap labels. Best to 
                 * do an independent check of each label individually, but that needs four complex blocks of code.
                 * Choose a simpler method of displaying both labels at the same time if both are visible.
                 * Can still have overlap when axis fade occurs if some move off-screen and others do not. Tough luck
                 * because very rare and doesn't look too bad every so often.
                 */

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                // Every case anchors paQanoLabel1 at cPos[glo.paIdRVlatdist]. Only the vertical
                // lift changes, which keeps it apart from the other labels.
                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 4 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 1: // MPV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid2]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid2]);
                }

                // Example: an anchor projected to (400, 300) on a 1080-pixel-high screen with sp =
                // 4 gives P1 = (404, 1080 - 300 - 4) = (404, 776).
                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 2: // LPV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid3]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid3]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 3: // ILPV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTprox4]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATprox4]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTdist1]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 4: // PMV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid2]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid2]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 4 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 5: // LMV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid3]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid3]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid2]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid2]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 6: // ILMV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTprox4]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATprox4]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid2]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid2]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 7: // LLV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid3]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid3]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 4 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 8: // ILLV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTprox4]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATprox4]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTmid3]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATmid3]);
                }

                P2 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 5 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P2.x, P2.y, 4 * glo.bs, glo.bs), glo.paQcatLabel2, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;
            case 9: // ILV
                if (glo.paLVLATPOSTF) {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVPOSTprox4]);
                } else {
                    wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATprox4]);
                }

                P1 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - glo.sp);

                wndc = cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);
                P3 = new Vector2(wndc.x + glo.sp, Screen.height - wndc.y - 4 * glo.sp);

                GUI.Label(new Rect(P1.x, P1.y, 4 * glo.bs, glo.bs), glo.paQcatLabel1, "wLabel");
                GUI.Label(new Rect(P3.x, P3.y, 4 * glo.bs, glo.bs), glo.paQanoLabel1, "wLabel");
                break;        }
    }

    /// <summary>
    /// Draws the S and L labels at slS and slL3 whenever glo.slF is set, without checking whether
    /// those markers' renderers are on.
    /// </summary>
    void showSLLabels() {
        Vector3 wndc;
        wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.slS.transform.position);
        GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, glo.bs, glo.bs), "S", "label");

        wndc = cam.GetComponent<Camera>().WorldToScreenPoint(mark.slL3.transform.position);
        GUI.Label(new Rect(wndc.x, Screen.height - wndc.y - 0.5f * glo.bs, glo.bs, glo.bs), "L", "label");
    }

    /// <summary>
    /// Shows all four SL markers together, though only slS and slL3 get text in showSLLabels.
    /// </summary>
    void showSLmarkers() {
        mark.slS.GetComponent<Renderer>().enabled = true;
        mark.slP.GetComponent<Renderer>().enabled = true;
        mark.slA.GetComponent<Renderer>().enabled = true;
        mark.slL3.GetComponent<Renderer>().enabled = true;
    }

    void hideSLmarkers() {
        mark.slS.GetComponent<Renderer>().enabled = false;
        mark.slP.GetComponent<Renderer>().enabled = false;
        mark.slA.GetComponent<Renderer>().enabled = false;
        mark.slL3.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Steps the left blood-flow materials through a cycle of m = 5 × bloodflowDT ticks of glo.T,
    /// split into five windows of bloodflowDT ticks each. Windows 1 to 4 paint column 1, 2, 3 or 4
    /// of the four rows with bloodAM, and window 5 resets all sixteen segments to bloodAXM. Painted
    /// columns stay painted until that reset, so the flow builds up column by column.
    /// </summary>
    void bloodflowL() {
        int m = 5 * glo.bloodflowDT;
        // Example: bloodflowDT = 10 and T = 123 give m = 50 and FB2 = 2 × 50 + 1 = 101. The
        // windows are 101 to 110, 111 to 120, 121 to 130 and so on, so column 3 is painted. A T
        // that is an exact multiple of m lies before FB2, and that frame changes nothing.
        int FB2 = Mathf.FloorToInt(glo.T / m) * m + 1;
        int LB2 = FB2 + glo.bloodflowDT - 1;
        int FB1 = LB2 + 1;
        int LB1 = FB1 + glo.bloodflowDT - 1;
        int FIB2 = LB1 + 1;
        int LIB2 = FIB2 + glo.bloodflowDT - 1;
        int FIB1 = LIB2 + 1;
        int LIB1 = FIB1 + glo.bloodflowDT - 1;
        int FA = LIB1 + 1;
        int LA = FA + glo.bloodflowDT - 1;

        if (glo.T >= FB2 && glo.T <= LB2) {
            mark.bloodflowL11.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL21.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL31.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL41.GetComponent<Renderer>().material = bloodAM;
        } else if (glo.T >= FB1 && glo.T <= LB1) {
            mark.bloodflowL12.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL22.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL32.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL42.GetComponent<Renderer>().material = bloodAM;
        } else if (glo.T >= FIB2 && glo.T <= LIB2) {
            mark.bloodflowL13.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL23.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL33.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL43.GetComponent<Renderer>().material = bloodAM;
        } else if (glo.T >= FIB1 && glo.T <= LIB1) {
            mark.bloodflowL14.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL24.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL34.GetComponent<Renderer>().material = bloodAM;
            mark.bloodflowL44.GetComponent<Renderer>().material = bloodAM;
        } else if (glo.T >= FA && glo.T <= LA) {
            // The fifth window replaces every segment's material, which clears the columns painted
            // earlier so the next cycle starts from the bloodAXM look.
            mark.bloodflowL11.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL12.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL13.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL14.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL21.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL22.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL23.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL24.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL31.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL32.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL33.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL34.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL41.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL42.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL43.GetComponent<Renderer>().material = bloodAXM;
            mark.bloodflowL44.GetComponent<Renderer>().material = bloodAXM;
        }
    }

    /// <summary>
    /// Setting bloodflowLF makes LateUpdate run bloodflowL each frame. All sixteen segments are
    /// shown with whatever material they last had until the cycle reaches them.
    /// </summary>
    void showBloodflowL() {
        glo.bloodflowLF = true;
        mark.bloodflowL11.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL12.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL13.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL14.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL21.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL22.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL23.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL24.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL31.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL32.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL33.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL34.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL41.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL42.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL43.GetComponent<Renderer>().enabled = true;
        mark.bloodflowL44.GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// Clearing bloodflowLF stops the material stepping, and the segments are hidden with their
    /// last materials still in place.
    /// </summary>
    void hideBloodflowL() {
        glo.bloodflowLF = false;
        mark.bloodflowL11.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL12.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL13.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL14.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL21.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL22.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL23.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL24.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL31.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL32.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL33.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL34.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL41.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL42.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL43.GetComponent<Renderer>().enabled = false;
        mark.bloodflowL44.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Uses the same five-window cycle as bloodflowL for three rows, with bloodVM for columns 1 to
    /// 4 and bloodVXM to reset all twelve segments. Example: bloodflowDT = 4 gives m = 20. T = 20
    /// lies before the first window (21 to 24) and changes nothing, while T = 29 falls in 29 to 32
    /// and paints column 3.
    /// </summary>
    void bloodflowR() {
        int m = 5 * glo.bloodflowDT;
        int FVC = Mathf.FloorToInt(glo.T / m) * m + 1;
        int LVC = FVC + glo.bloodflowDT - 1;
        int FPV = LVC + 1;
        int LPV = FPV + glo.bloodflowDT - 1;
        int FFRC = LPV + 1;
        int LFRC = FFRC + glo.bloodflowDT - 1;
        int FLOV = LFRC + 1;
        int LLOV = FLOV + glo.bloodflowDT - 1;
        int FA = LLOV + 1;
        int LA = FA + glo.bloodflowDT - 1;

        if (glo.T >= FVC && glo.T <= LVC) {
            mark.bloodflowR11.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR21.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR31.GetComponent<Renderer>().material = bloodVM;
        } else if (glo.T >= FPV && glo.T <= LPV) {
            mark.bloodflowR12.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR22.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR32.GetComponent<Renderer>().material = bloodVM;
        } else if (glo.T >= FFRC && glo.T <= LFRC) {
            mark.bloodflowR13.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR23.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR33.GetComponent<Renderer>().material = bloodVM;
        } else if (glo.T >= FLOV && glo.T <= LLOV) {
            mark.bloodflowR14.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR24.GetComponent<Renderer>().material = bloodVM;
            mark.bloodflowR34.GetComponent<Renderer>().material = bloodVM;
        } else if (glo.T >= FA && glo.T <= LA) {
            mark.bloodflowR11.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR12.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR13.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR14.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR21.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR22.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR23.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR24.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR31.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR32.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR33.GetComponent<Renderer>().material = bloodVXM;
            mark.bloodflowR34.GetComponent<Renderer>().material = bloodVXM;
        }
    }

    /// <summary>
    /// Sets bloodflowRF so LateUpdate calls bloodflowR every frame, and shows all twelve right-side
    /// segments.
    /// </summary>
    void showBloodflowR() {
        glo.bloodflowRF = true;
        mark.bloodflowR11.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR12.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR13.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR14.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR21.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR22.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR23.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR24.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR31.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR32.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR33.GetComponent<Renderer>().enabled = true;
        mark.bloodflowR34.GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// Clearing bloodflowRF stops bloodflowR from running, and the segments are hidden with their
    /// materials left at their last values.
    /// </summary>
    void hideBloodflowR() {
        glo.bloodflowRF = false;
        mark.bloodflowR11.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR12.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR13.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR14.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR21.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR22.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR23.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR24.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR31.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR32.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR33.GetComponent<Renderer>().enabled = false;
        mark.bloodflowR34.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Hides every axis, angle, arrow, ABL line, pacing vector and blood-flow marker. Lead, EGM, SL
    /// and ECG-plane markers are left alone. Through the pacing and blood-flow hide calls it also
    /// clears glo.paQvectorF, glo.bloodflowRF and glo.bloodflowLF.
    /// </summary>
    void hideAxisAll() {
        hideAxis0();
        hideAxis0n();
        hideAxis40();
        hideAxis60();
        hideAxis90();
        hideAxis90n();
        hideAxis100();
        hideAxis150();
        hideAxis160();
        hideAxis_30();
        hideAxis_30n();
        hideAxis_90();
        hideAngle45();
        hideAngle105();
        hideAngle120();
        hideAngle180b();
        hideAngle180g();
        hideArrowSA();
        hideArrowAVA();
        hideArrowAVR();
        hideArrowAF();
        hideArrowVT();
        hideArrowAPante();
        hideArrowAPretro();
        hideArrowVLR();
        hideArrowVRL();
        hideLineABL1();
        hidePacingVectors();
        hideBloodflowR();
        hideBloodflowL();
    }

    /// <summary>
    /// Switches the six plane markers on together; hideECGplanes switches the same six off, and
    /// nothing else in this script reads their state.
    /// </summary>
    void showECGplanes() {
        mark.ant_axil1.GetComponent<Renderer>().enabled = true;
        mark.ant_axil2.GetComponent<Renderer>().enabled = true;
        mark.mid_axil1.GetComponent<Renderer>().enabled = true;
        mark.mid_axil2.GetComponent<Renderer>().enabled = true;
        mark.mid_clav1.GetComponent<Renderer>().enabled = true;
        mark.mid_clav2.GetComponent<Renderer>().enabled = true;
    }

    void hideECGplanes() {
        mark.ant_axil1.GetComponent<Renderer>().enabled = false;
        mark.ant_axil2.GetComponent<Renderer>().enabled = false;
        mark.mid_axil1.GetComponent<Renderer>().enabled = false;
        mark.mid_axil2.GetComponent<Renderer>().enabled = false;
        mark.mid_clav1.GetComponent<Renderer>().enabled = false;
        mark.mid_clav2.GetComponent<Renderer>().enabled = false;
    }
}
