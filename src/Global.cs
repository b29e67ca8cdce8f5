/*
 * Holds the simulator's shared state in one Unity component: public fields for login and licence
 * checks, screen and camera layout, cardiac tissue parameters, pacing, ECG and EGM display,
 * tutorials, quizzes, CPD and in-app purchases. Start is its only method, and it copies the
 * EyeAP0/AtAP0 camera preset into the live Eye and At vectors. Every field is public, so any
 * script holding this component can read or change it, and nothing in the class checks ranges or
 * keeps related fields in step. Unity serializes public fields, so a value saved with the scene or
 * prefab overrides the initializer written here.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using Vectrosity;

/// <summary>
/// With this attribute Unity also runs the component's messages in the editor. Start therefore
/// fires when the scene is opened or scripts reload there, and it puts Eye and At back on the
/// preset even without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class Global : MonoBehaviour {

	//------------------global parameters--------------------------------------------------------------------
	// general
	void Start() { 
		// Vector3 is a struct, so these two assignments copy the preset values; moving the camera
		// later by changing Eye or At leaves EyeAP0 and AtAP0 intact for the next reset. Before
		// Start runs, Eye and At hold whatever the scene saved, or Vector3.zero if nothing was
		// saved.
		Eye = EyeAP0;
		At  = AtAP0;
	}
	/// <summary>
	/// title and titleV start as empty strings rather than null, so length checks and concatenation
	/// on them work before any text is assigned.
	/// </summary>
	public string   title      = "";
	public string   titleV     = ""; // short title with versions for difference menus and activities
	public string   pubYear    = "2024";
	/// <summary>
	/// version and versionDownload have no initializer and read 0 until assigned, while the
	/// per-product versionX fields below hold literals. Being floats, these values order as
	/// decimals: 4.3 counts as newer than 4.24, and 4.10 is the same number as 4.1.
	/// </summary>
	public float    version;
	public float    versionDownload;
	public float    versionG   = 4.24f;      // remember to update!
	public float    versionTPW = 4.00f;      // remember to update!
	public float    versionAFib= 5.00f;      // remember to update!
	public float    versionEHS = 4.00f;      // remember to update!
	public float    versionEPG = 2.00f;      // remember to update!
	public float    versionCSP = 1.00f;      // remember to update!
	/// <summary>
	/// All four prefs flags in this statement start false. The same holds for every comma-separated
	/// bool list in the class unless a member carries its own initializer.
	/// </summary>
	public bool     readPrefs,resetPrefs,writePrefs,savedPrefs;
	public bool     pathoVisOnceF = true;
	public bool     pathoVisF;
	public bool     onlinePathoF;
	public bool     aboutF;
	public bool     sounds = true;
	public bool     pirateF,checkedPirateF;
	public float    small      = 1e-05f; // to avoid instability
	public bool     go;
	public bool     loginF,loggedinF,allowStandaloneF;
	public bool     cancelLicenceWWW,licenceWWW,showLicence,acceptLicence,cancelLicence,licenceError,cancelLicenceLabel;
	public bool     loadingLicenceF,licenceEnd,ipLicence,tulError,sulError,mulError,ipError,bulError,extIPError;
	public bool     uploadPathoWWW,downloadPathoWWW,downloadStateWWW,loadLocalPatho,loadLocalState,loadCummulative,resetOnLoad;
	public bool     uploadABLWWW,downloadABLWWW,loadLocalABL;
	public bool     uploadAPWWW,downloadAPWWW,loadLocalAP,APIf;
	public int      APIpid;
	public bool     downloadVersionWWW,versionNoticeF,newVersionF;
	public string   motd;
	public bool     downloadMOTDWWW,motdDownloadedF,motdNoticeF;
	public bool     failPathoUpload,failPathoDownload,failPathoLocalLoad;
	public bool     failABLUpload,failABLDownload,failABLLocalLoad;
	public float    quickClick = 0.5f;
	public bool     urlLevelF,urlNoLevelF,urlUserF,urlNoUserF;
	/// <summary>
	/// These run-once flags start true, the opposite of the plain flags around them, which start
	/// false. Setting one back to true returns it to its starting state.
	/// </summary>
	public bool     initOnce=true;
	public bool     simInitOnce=true;
	public bool     simAOnce=true;
	public bool     simAVOnce=true;
	public bool     simCTOnce=true;
	public bool     simPOnce=true;
	public bool     simVOnce=true;
	public bool     initVisOnce=true;
	public string   userLogin = "";
	public string   userPass = "";
	public string   userName = "";
	public string   userCountry = "";
	public string   userIP = "";
	/// <summary>
	/// The user arrays come in groups by suffix: TA, SA and MA each have name, login, password,
	/// date, language, country and tag arrays, while BA has only a login array and the BN count.
	/// None of these arrays is allocated here, so indexing one before it is filled throws.
	/// </summary>
	public int      userTN,userSN,userMN,userBN;
	public string[] userNameTA,userNameSA,userNameMA;
	public string[] userLoginTA,userLoginSA,userLoginMA,userLoginBA;
	public string[] userPassTA,userPassSA,userPassMA;
	public int[]    userDayTA,userDaySA,userDayMA,userMonthTA,userMonthSA,userMonthMA,userYearTA,userYearSA,userYearMA,userLanguageTA,userLanguageSA,userLanguageMA;
	public string[] userCountryTA,userCountrySA,userCountryMA;
	public int[]    productTagTA,productTagSA,productTagMA,userTagTA,userTagSA,userTagMA,lockTagTA,lockTagSA,lockTagMA;
	/// <summary>
	/// If read in seconds, as their comments give, these are half a minute and five minutes, with
	/// IPcheckDur's 60 one minute between them.
	/// </summary>
	public int      iOSIPcheckDur1 = 30; // check ip address again after store x sec in iOS
	public int      iOSIPcheckDur2 = 300; // check ip address again after store x sec in iOS
	public int      IPcheckDur   = 60;  // check ip address again after 60 sec
	/// <summary>
	/// In the same seconds, baseDur and trialQuitDur are 15 minutes each, the 1200 below is 20
	/// minutes, and the iOS and WebGL data windows are 5 minutes each. trialDur, which has no unit
	/// comment, is 180.
	/// </summary>
	public int      baseDur      = 900; // secure dur;
	public int      iOSDataDur   = 300; // if iOS release data within x sec.
	public int      webGLDataDur = 300; // if WebGL release data within x sec.
	public int      trialDur     = 180;
	public int      trialQuitDur = 900; // secure dur;
	public int      reviewDur    = 1200; // secure dur;
	public int      userDay,userMonth,userYear,userConcurMax,productTag,userTag,lockTag;
	public bool     firstAccess;
	/// <summary>
	/// statePN is a plain count kept next to the state list. state starts as an empty ArrayList, so
	/// it is not null at construction, and its untyped entries need a cast when they are read back.
	/// </summary>
	public int      statePN      = 87;
	public System.Collections.ArrayList state=new System.Collections.ArrayList();
	public bool     sulLoadedF,tulLoadedF,mulLoadedF,bulLoadedF,ipLoadedF;
	public bool     invalidMachineIdF,blockedUserF,blockGUIF;
	public int      ipN;
	public string[] ipA;
	public int[]    productTagIPA,userTagIPA,lockTagIPA,dayIPA,monthIPA,yearIPA;
	public string[] nameIPA;
	public int[]    concurIPA,languageIPA;
	public string[] countryIPA;
	public bool     extIPLoadedF;
	public bool     ipPassF,ipPassLoginF,checkedIPF;
	public int      ipUsers;
	public bool     securityCheckF,securityPassF;
	public bool     expiredLicenceF;
	public bool     incorrectLoginF;
	public bool     noInternetF,noInternetNoticeF;
	public bool     exceededConcurLimitF;
	public bool     iOSIPcheckDurF;
	public int      loadStateId;
	public int      iStateId1,iStateId2;
	public bool     iStateF;
	public float    iStateV;
	public string[] parName;
	/// <summary>
	/// epiSkin, like every GameObject and Texture2D field further down, is a reference that stays
	/// null until the scene or a script assigns it.
	/// </summary>
	public GUISkin  epiSkin;
	/// <summary>
	/// Colors use Unity's 0–1 float channels, and the three-argument constructor sets alpha to 1.
	/// Multiplying a channel by 255 gives its byte value; col0's red, for example, is 0.07058824 ×
	/// 255 = 18.
	/// </summary>
	public Color    col0  = new Color(0.07058824f,0.09411765f,0.20392157f); // panels (dark blue)
	public Color    col1  = new Color(0.69019608f,0.78431374f,0.78431374f); // ex_save_bg
	public Color    col2  = new Color(0.11764706f,0.11764706f,0.11764706f); // ex_bg1
	/// <summary>
	/// col3 holds exactly the same RGB values as col2. The two only differ once one of them is
	/// changed in code or in the Inspector.
	/// </summary>
	public Color    col3  = new Color(0.11764706f,0.11764706f,0.11764706f); // ex_bg2
	public Color    col4  = new Color(0.17254902f,0.2784314f,0.44705883f);  // ex_bg3
	public Color    col5  = new Color(0.48627451f,0.55686275f,0.71372549f); // ex_bg4
	public Color    col6  = new Color(0.5882353f,0.73333335f,1f);           // ex_bg5
	public Color    col7  = new Color(0.75686276f,0.81568629f,0.90588236f); // silver - left panel background
	public Color    col8  = new Color(0.8f,0.88235295f,1f);                 // steel blue background panels
	public Color    col9  = new Color(0.83529412f,0.90588236f,1f);          // main menu bg
	public Color    col10 = new Color(0.70196078f,0.75294118f,0.78823529f); // baby blue - user guide graph
	public Color    col11 = new Color(0.57647059f,0.63137255f,0.73333333f); // user guide background
	public Color    col12 = new Color(0.29019608f,0.34901962f,0.43921569f); // user guide panel bg
	public Color    col13 = new Color(0.54509804f,0.57647059f,0.6509804f);  // Graph Grid (Dark blue-purple)
	public Color    col14 = new Color(1f,1f,1f);                            // text boxes
	public Color    col15 = new Color(0.93333334f,0.9490196f,0.99215686f);  // Break2 - white
	public Color    col16 = new Color(0.88235295f,0.90196079f,0.91764706f); // Break1
	public Color    col17 = new Color(0.95686275f,0.95294118f,0.97254902f); // Break3
	public Color    col18 = new Color(0.78431374f,0.78431374f,0.78431374f); // grey text labels
	public Color    col19 = new Color(0.05882353f,0.05490196f,0.14901961f); // start splash
	public Color    col20 = new Color(0.11372549f,0.28627452f,0.50980395f); // user guide title bar
	public Color    col21 = new Color(0.82352941f,0.82352941f,0.82352941f); // right panel background
	public Color    col22 = new Color(0.08627451f,0.05882353f,0.30588236f); // background panels (dark blue-purple)
	public bool     simSingleECGF = true;
	// camera system
	public Vector3  Eye,At;
	/// <summary>
	/// Each Eye/At pair is a camera position and its look-at target. When the two share x and y,
	/// the view runs straight along the z axis. For this pair At − Eye = (0, 0, −1176), so the
	/// camera stands 1176 units from its target.
	/// </summary>
	public Vector3  EyeAP0   = new Vector3(-60f,-24f,1200f);  // AP skirt setting
	public Vector3  AtAP0    = new Vector3(-60f,-24f,24f);
	public Vector3  EyeAP1   = new Vector3(-130f,-24f,1200f);   // AP torso/bones setting PT
	public Vector3  AtAP1    = new Vector3(-130f,-24f,24f);
	/// <summary>
	/// The short preset keeps EyeAP0's target but stands 776 units away instead of 1176, which
	/// gives a closer view along the same line.
	/// </summary>
	public Vector3  EyeAPshort= new Vector3(-60f,-24f,800f);  // AP skirt setting
	public Vector3  AtAPshort= new Vector3(-60f,-24f,24f);
	/// <summary>
	/// Distances along z for the straight-on long presets, each being Eye.z − At.z: long0 1176,
	/// long1 1876, long2 2776, long4 1426, long5 1476. Each keeps its own x and y on both ends, so
	/// only the distance and the framing height change between them.
	/// </summary>
	public Vector3  EyeAPlong0= new Vector3(-60f,-100f,1200f);  // AP too low
	public Vector3  AtAPlong0= new Vector3(-60f,-100f,24f);
	public Vector3  EyeAPlong1= new Vector3(-60f,0f,1900f);      // AP apex on heart base, to high stroke anatomy
	public Vector3  AtAPlong1= new Vector3(-60f,0f,24f);
	public Vector3  EyeAPlong2= new Vector3(-60f,-300f,2800f);     // full patient PT
	public Vector3  AtAPlong2= new Vector3(-60f,-300f,24f);
	/// <summary>
	/// long3 and long3b share the 6276-unit distance and differ only in height, y = 230 against y =
	/// −200. Switching between them therefore pans 430 units vertically with no zoom.
	/// </summary>
	public Vector3  EyeAPlong3= new Vector3(0f,230f,6300f);           // full patient ANT
	public Vector3  AtAPlong3= new Vector3(0f,230f,24f);
	public Vector3  EyeAPlong3b= new Vector3(0f,-200f,6300f);          // full patient ANT (-200)
	public Vector3  AtAPlong3b= new Vector3(0f,-200f,24f);
	public Vector3  EyeAPlong4= new Vector3(-87f,82f,1450f);     // full patient PHANTOM
	public Vector3  AtAPlong4= new Vector3(-87f,82f,24f);
	public Vector3  EyeAPlong5= new Vector3(-60f,-24f,1500f);   // AP atrial atlas
	public Vector3  AtAPlong5= new Vector3(-60f,-24f,24f);
	/// <summary>
	/// The RAO pair is not axis-aligned: At − Eye = (−1048, 0, −605), so the camera looks
	/// diagonally across the x–z plane with no change in height.
	/// </summary>
	public Vector3  EyeRAOlong= new Vector3(994f,-8f,611f);     // RAO
	public Vector3  AtRAOlong= new Vector3(-54f,-8f,6f);
	public Vector3  EyeLAOlong= new Vector3(-2120f,516f,2444f);  // LAO
	/// <summary>
	/// The z of 1697 is an int literal that C# converts to float. For this pair At − Eye is (628,
	/// 0, −747), looking toward +x and −z, again with no change in height.
	/// </summary>
	public Vector3  AtLAOlong= new Vector3(-1492f,516f,1697);
	/// <summary>
	/// The chest pairs look upward in y while moving into the scene: At − Eye is (404, 1173, −4719)
	/// for this pair and (404, 1410, −5573) for the 7b pair below.
	/// </summary>
	public Vector3  EyeAPlong7= new Vector3(-717f,-1937f,7171f);    // chest
	public Vector3  AtAPlong7= new Vector3(-313f,-764f,2452f);
	public Vector3  EyeAPlong7b= new Vector3(-717f,-2174f,6700f);  // chest - to low view
	public Vector3  AtAPlong7b= new Vector3(-313f,-764f,1127f);
	/// <summary>
	/// UP starts as a copy of Vector3.up, (0, 1, 0). Because Vector3 is a struct, code that changes
	/// UP leaves Vector3.up as it is.
	/// </summary>
	public Vector3  UP = Vector3.up;
	public float    camShiftSc = 1f;
	public float    zoomScale  = 1f;
	public bool     readCam    = true;
	/// <summary>
	/// For each view type the 360 speed is far below the 45 speed: 0.00001 against 0.05 for ep is
	/// 5000 times smaller, and 0.000005 against 0.005 for anat is 1000 times smaller.
	/// </summary>
	public float    speedCam360ep   = 0.00001f;
	public float    speedCam360anat = 0.000005f;
	public float    speedCam45ep    = 0.05f;
	public float    speedCam45anat  = 0.005f;
	public float    smoothCamDUR    = 1.5f;
	/// <summary>
	/// Every setCam and cam flag in these lists starts false, and there is one flag for each named
	/// preset above.
	/// </summary>
	public bool     setCamF,setCamAP,camAPf,camAPPAf,camL00f,camL0f,camL1f,camL2f,camL3f,camL3bf,camL4f,camL5f,camL6f,camL7f,camL7bf;
	public bool     camShiftL,camShiftR;
	public bool     setCamPA,camPAf,setCamLAO,camLAOf,setCamLAOL,setCamRAO,camRAOf,setCamRAOL;
	public bool     setCamCRA,camCRAf,setCamCAU,camCAUf;
	public bool     setCamLAOCRA,camLAOCRAf,setCamRAOCRA,camRAOCRAf,setCamLAOCAU,camLAOCAUf,setCamRAOCAU,camRAOCAUf;
	public bool     camZoomIn,camZoomOut,resetCamRect;
	public Rect     camRect,camRectG,guiRect;
	public bool     guiF;
	public bool     autoCamF,autoCamONF,cameraOff,rotateCamF;
	public float    speedCam360,speedCam45;
	public bool     smoothCamF,smoothCamInit,smoothCamGo;
	public float    smoothCamST;
	public Vector3  camAt,camVV,camUP;
	public float    camAA,camDA,camDV,camUPA;
	public bool     gyroF;

	public float    resZoom          = 0.95f;
	/// <summary>
	/// 1.7777 is 16/9 cut to four decimals. The web size below matches it: 1200 / 675 ≈ 1.7778.
	/// </summary>
	public float    resAR            = 1.7777f;
	public float    resARweb         = 1.7777f;
	public float    resARstand       = 1.7777f;
	public int      resWebX          = 1200; // 1280 - 5% scrollbar = 1216 - 1% margin = 1200
	public int      resWebY          = 675;  //  720 - 5% footer - 3% - margin - 1% margin = ca 675
	/// <summary>
	/// resECGXnCSP at 273 is almost exactly half of resECGXn at 547, and both are used against the
	/// same resECGYn of 563.
	/// </summary>
	public int      resECGXn         = 547;
	public int      resECGXnCSP      = 273;
	public int      resECGYn         = 563;
	public int      resECGYnMerlin   = 225;
	public float    resECGNratio     = 0.97158f; // no ECGs, 547/563
	public float    resECGNratioMerlin = 2.4311f; // no ECGs dual screen 2197+732+534=3463
	/// <summary>
	/// This ratio is resECGXnCSP over resECGYn: 273 / 563 ≈ 0.4849. The dual-screen ratio above
	/// follows the same pattern, resECGXn over the 225-pixel height declared before it: 547 / 225 ≈
	/// 2.4311.
	/// </summary>
	public float    resECGNratioCSP  = 0.4849f;  // dual screen with ECGs in dual-monitors
	public int      resECGXnl        = 1099;    // large ecg window width
	public int      resECGYnl        = 612;     // large ecg window height
	/// <summary>
	/// This is the large window's width over its height: 1099 / 612 ≈ 1.79575. All these ratios are
	/// literals, so changing a width or height here leaves each ratio to be recomputed by hand.
	/// </summary>
	public float    resECGLratio     = 1.79575f;
	public float    resTextX,resTextY,resTextYt,resTextYa;
	public float    resECGsf;
	public int      resX;
	public int      resY;
	public int      resEPX,resEPY;
	public int      resECGX,resECGY;
	public int      resXmax          = 3500; // for 4K use 3500 instead, else 3250
	public bool     resLimitNoticeF;
	public bool     fullScreenAppF;
	public bool     fullScreenSimF   = true;
	/// <summary>
	/// With no initializer this holds FullScreenMode's zero value, ExclusiveFullScreen, until
	/// something assigns it.
	/// </summary>
	public FullScreenMode fullScreenM;
	public bool     fullScreenECGF;
	public bool     dualScreenF;
	public bool     resetScreen;
	public bool     resetScreen2;
	public bool     resetECGtiles;
	/// <summary>
	/// bs and sp each have a Def copy that holds the same starting number, and bsL starts equal to
	/// bs.
	/// </summary>
	public int      bsDef            = 25;
	public int      bs               = 25; // Grid split
	public int      bsL              = 25; // Large size
	public int      spDef            = 5;
	public int      sp               = 5;  // Split
	public float    fontS            = 1f;
	public int      titleSize;
	public bool     scaleFontF; // For largee monitors
	public bool     initFontOnceF;
	public int[]    fontSize;
	public int      nofSimControls   = 15;
	public bool     resetRectF; // after change of screen resolution
	// general
	public bool     pickDragF;
	public bool     guiECGp,guiPACp,guiEPp,guiPHAp;
	public bool     guiEP,guiE,guiS,guiC;
	public bool     brightF          = true;
	public bool     snapshot,snapshotInfoF;
	public int      snapshotId,snapshotIdDef;
	public bool     whiteF;
	public int      whiteId;
	public bool     showEP,hideEP,showEPvis,hideEPvis;
	public bool     showPAP,hidePAP;
	public bool     graphWhiteBoxesF;
	public float    indexDUR         = 1f;
	public bool     optionsF,toolF,indexF,indexTextOn,indexActAOn,indexActBOn,indexActCOn;
	public float    indexTextST,indexActAST,indexActBST,indexActCST;
	public Vector3  bgndHSV;
	/// <summary>
	/// In this statement showRight and showLeft carry their own initializers and start true, while
	/// visF has none and starts false.
	/// </summary>
	public bool     visF,showRight=true,showLeft=true;
	public int      visModeA,visModeV;
	public bool     setXrayA,setXrayV,setOPbwA,setOPbwV,setOPcolA,setOPcolV,setCrossA,setCrossV,crossFA,crossFV,setFullA,setFullV;
	public bool     showAnat,hideAnat,showAtria,hideAtria,showSAAV,hideSAAV,showCS,hideCS,showCT,hideCT,showVentricles,hideVentricles,torsoF;
	public bool     showTorso,hideTorso,bonesF,showBones,hideBones;
	public bool     coronaryF,showCoronaryA,hideCoronaryA,showCoronaryV,hideCoronaryV,setCoronaryAP,setCoronaryOP,setCoronaryTR;
	public bool     showExtraAnatomy,hideExtraAnatomy;
	public bool     showStrokeAnatomy,hideStrokeAnatomy,showStrokePatch,hideStrokePatch;
	public bool     strokeF;
	public int      strokeDUR        = 3000;
	public int      strokeST;
	public bool     strokeSTf;
	public int      clotST;
	public bool     clotSTf;
	public bool     vesselsF;
	public bool     setAorticArchOP,setAorticArchTR,showAorticArch,hideAorticArch;
	public bool     setPulmonaryTrunkOP,setPulmonaryTrunkTR,showPulmonaryTrunk,hidePulmonaryTrunk;
	public bool     setSubclavianOP,setSubclavianTR,showSubclavian,hideSubclavian;
	public bool     setJugularOP,setJugularTR,showJugular,hideJugular;
	public bool     setFemoralOP,setFemoralTR,showFemoral,hideFemoral;
	public bool     setIliacOP,setIliacTR,showIliac,hideIliac;
	public bool     setCarotidOP,setCarotidTR,showCarotid,hideCarotid;
	public bool     setPulmonaryVeinsOP,setPulmonaryVeinsTR,showPulmonaryVeins,hidePulmonaryVeins;
	public bool     setVenaCavaInfOP,setVenaCavaInfTR,showVenaCavaInf,hideVenaCavaInf;
	public bool     showCerebrum,hideCerebrum;
	public bool     valvesF,setValveOP,setValveTR,showAorticValve,hideAorticValve,showPulmonaryValve,hidePulmonaryValve,showBicuspidValve,hideBicuspidValve,showTricuspidValve,hideTricuspidValve;
	public bool     lungsF,showLungs,hideLungs,showDiaphragm,hideDiaphragm,showPhrenic,hidePhrenic,phrenicF,phrenicCaptureF;
	public bool     select3DpathoF,label3DAnatF;
 	public bool     showSingleECGGraph,hideSingleECGGraph,showSingleGraphPaper,hideSingleGraphPaper;
	public bool     show12ECGGraph,hide12ECGGraph,showGraphPaper12ECG,hideGraphPaper12ECG;
	public bool     show13EGMGraph,hide13EGMGraph,showGraphPaper13EGM,hideGraphPaper13EGM;
	public bool     egmInitF,egmInitAF,egmInitCTF,egmInitVF,egmInitialisedF;
	public bool[]   egmFA,egmFCT,egmFV;
	public int[]    egmIdA,egmIdB,egmIdC;
	public bool[]   egmLF;
	public int      singleECGloc     = 1;
	/// <summary>
	/// nEGM and nEGMs differ by one, 12 against 13, and both are plain literals that nothing here
	/// derives from each other.
	/// </summary>
	public int      nEGM             = 12;
	public int      nEGMs            = 13;
	public int      epWirePid;
	public int      epWireSid;
	public bool     EPwHRAf,EPwCSf,EPwHISf,EPwRVAf,EPwABLf,EPwHRAdef,EPwCSdef,EPwHISdef,EPwRVAdef,EPwABLdef;
	public bool     EPwHRAcn,EPwCScn,EPwHIScn,EPwRVAcn,EPwABLcn;
	public bool     EPwHRAstim,EPwCS1stim,EPwCS2stim,EPwCS3stim,EPwCS4stim,EPwCS5stim,EPwHIS1stim,EPwHIS2stim,EPwHIS3stim,EPwRVAstim,EPwABL1stim,EPwABL2stim;
	public int      epWireHRAst,epWireCSst,epWireHISst,epWireRVAst;
	/// <summary>
	/// Each of the four catheters (HRA, CS, HIS, RVA) has its own scale factor starting at 1 and
	/// its own EPWdt starting at 0.5.
	/// </summary>
	public float    EPwHRAscf        = 1f;
	public float    EPwCSscf         = 1f;
	public float    EPwHISscf        = 1f;
	public float    EPwRVAscf        = 1f;
	public float    EPWdtHRA         = 0.5f;
	public float    EPWdtCS          = 0.5f;
	public float    EPWdtHIS         = 0.5f;
	public float    EPWdtRVA         = 0.5f;
	public bool     animEPwHRA,animEPwCS,animEPwHIS,animEPwRVA;
	public bool     showEPwHRA,hideEPwHRA,showEPwCS,hideEPwCS,showEPwHIS,hideEPwHIS,showEPwRVA,hideEPwRVA,showEPwABLvl;
	public bool     ablWireLabelF;
	public float    ablWireLabelST;
	public float    ablWireLabelDUR  = 5f;
	public bool     egmLabelsF;
	public bool     showEGMmarkers,hideEGMmarkers,EPwiresF,hideEPwires;
	public bool     cathNavF,cathNavDragF,cathNavHideF,cathNavCollisionF,cathNavCollisionTipF,cathNavResetCathF,cathNavResetCathEnableF,cathNavPenetrateF,cathNavInsertTipF;
	public Rect     cathNavRect,cathNavRectG;
	public GameObject cathNav,cathNavCollider,cathNavActive,cathNavHRA,cathNavHIS,cathNavCS,cathNavRVA,cathNavABL,cathNavEntrance;
	public GameObject cathNavRed,cathNavGreen,cathNavBlue,cathNavYellow,cathNavBlack;
	public bool     initCathNavHRAonceF,initCathNavHISonceF,initCathNavCSonceF,initCathNavRVAonceF,initCathNavABLonceF;
	public bool     initCathNavWallCollidersF,initCathNavCatheterTriggersF;
	public int      pathoMenuN  = 30; // FIBRE removed
	public int[]    pathoMenuId;
	public int      pathoSelectedId;
	public int      pathoSelectedId2;
	public bool     pathoSelectF2;
	public bool     pathoMenuF;
	public Vector2  lastM0  = Vector2.zero;
	public Vector2  lastM1  = Vector2.zero;
	public Vector2  lastM2  = Vector2.zero;
	public Vector2  deltaM0 = Vector2.zero;
	public Vector2  deltaM1 = Vector2.zero;
	public Vector2  deltaM2 = Vector2.zero;
	public float    conv    = 0.32f;
	// real-time monitor
	public int      T;
	/// <summary>
	/// dT starts at 5, as do both of its default copies. That lies inside the span from dTMin,
	/// which has no initializer and reads 0, up to dTMax at 20.
	/// </summary>
	public int      dT          = 5;
	public int      dTDef       = 5;
	public int      dTDef2      = 5;
	public int      dTMax       = 20;
	public int      dTMin;
	public bool     dF = true;
	public bool     rtRF;
	public int      rtRST;
	public int      rtRInterval = 400; // if set to 320 (100 BPM) some timing issues in Unity
	public int      rtRDur      = 200;
	public float    rtR;
	public int      rtRstartTsim,rtRendTsim;
	public float    rtRstartTsys,rtRendTsys;
	public int      tFR         = 50;  // display time using the time from the last frame 
	public int      tFRid       = 1;   // hi-Fi sim
	public int      tFRidDef    = 1;   // hi-Fi sim
	/// <summary>
	/// tFRstr is a literal label kept beside tFRid, so changing tFRid does not change the text.
	/// </summary>
	public string   tFRstr      = "Hi-Fi Sim";
	public bool     tFRinitF;
	public float    tFRinitDur  = 4f;
	public bool     speedMonitorF;
	public bool     appSTF;
	public float    appST,appSTw,appDUR;
	public int      appDurH,appDurM,appDurS;
	public int      appLicenceDays;
	public bool     timeReportF;
	public bool     simSpeedF;
	public bool     pauseS;
	public float    pauseHeight;
	public bool     tScrollF    = true;
	public int      tScrollLength = 700;    // for speed monitor plot
	public float    tScrollLinePosS1,tScrollLinePosS2,tScrollLinePosS3,tScrollSliderPos1,tScrollSliderPos2,tScrollSliderPos01,tScrollSliderPos02;
	public bool     showScrollLines,hideScrollLines,resetScrollAF,resetScrollAVF,resetScrollCTF,resetScrollPF,resetScrollVF;
	public int      tScroll;
	public int      sT,sTp;
	public bool     changeScrollLineCol;
	public bool     tScrollSliderF;
	public bool     anepF,blindF,aF,ctF,vF;
	public bool     aVisF,ctVisF,vVisF;
	public bool     hideLAap,hideLAbap,hideRAap,hideRAbap,hideCSap,hideCSbap,hideApar;
	public bool     hideCTap,hideCTpar;
	public bool     hideVap,hideVbap,hideVpar;
	public bool     parAPF,AparInitF,CTparInitF,VparInitF;
	public bool     AcellColDefF,AVcellColDefF,CTcellColDefF,PcellColDefF,VcellColDefF;
	public bool     repoAF,repoAVF,repoCTF,repoPF,repoVF,repoOffVCellsF,repoOffPCellsF;
	public bool     avBlockF;
	// voltage map
	public bool     apMapF,apMapMatF;
	public bool     voltMapGUIF,voltMapMatF;
	/// <summary>
	/// voltHmin starts at 310, and isoHmin below does too. The matching Hmax fields have no
	/// initializer and read 0 until assigned.
	/// </summary>
	public float    voltHmin     = 310f;
	public float    voltHmax;
	public bool     aVoltMapGUIF,aVoltMapF;
	public bool     aVoltMapStartF,aVoltMapRecordF,aVoltMapEndF,aVoltMapClearF;
	public int      aVoltMapTmin,aVoltMapTmax;
	/// <summary>
	/// The atrial and ventricular voltage maps, and the isochrone maps further down, all use the
	/// same set of fields: start, record, end and clear flags, a Tmin/Tmax window, a duration of
	/// 100 with its own DurMax, and a ratio of 1.
	/// </summary>
	public int      aVoltMapDur  = 100;
	public int      aVoltMapDurMax;
	public float    aVoltMapRatio= 1f;
	public bool     vVoltMapGUIF,vVoltMapF;
	public bool     vVoltMapStartF,vVoltMapRecordF,vVoltMapEndF,vVoltMapClearF;
	public int      vVoltMapTmin,vVoltMapTmax;
	public int      vVoltMapDur  = 100;
	public int      vVoltMapDurMax;
	public float    vVoltMapRatio= 1f;
	public bool     isoMapGUIF,isoMapMatF;
	public float    isoHmin      = 310f;
	public float    isoHmax;
	public bool     aIsoMapGUIF,aIsoMapF;
	public bool     aIsoMapStartF,aIsoMapRecordF,aIsoMapEndF,aIsoMapClearF;
	public int      aIsoMapTmin,aIsoMapTmax;
	public int      aIsoMapDur   = 100;
	public int      aIsoMapDurMax;
	public float    aIsoMapRatio = 1f;
	public bool     vIsoMapGUIF,vIsoMapF;
	public bool     vIsoMapStartF,vIsoMapRecordF,vIsoMapEndF,vIsoMapClearF;
	public int      vIsoMapTmin,vIsoMapTmax;
	public int      vIsoMapDur   = 100;
	public int      vIsoMapDurMax;
	public float    vIsoMapRatio = 1f;
	/// <summary>
	/// avF and its two default copies start false, while saF and its copies below start true.
	/// </summary>
	public bool     avF;
	public bool     avFdef;
	public bool     avFdef2;
	public float    preCVR;
	public int      preRL;
	public bool     sinarrF;
	public bool     saF          = true;
	public bool     saFdef       = true;
	public bool     saFdef2      = true;
	/// <summary>
	/// ApMax and ApMin span 110 (20 − (−90)). The depolarization thresholds further down are −75
	/// normed on that span: (20 − (−75)) / 110 = 95 / 110 ≈ 0.8636364.
	/// </summary>
	public float    ApMax        = 20f;
	public float    ApMin        = -90f;
	/// <summary>
	/// depoThreshMin reads 0 and depoThreshMax is 1, so together they bracket normed thresholds
	/// such as 0.8636364.
	/// </summary>
	public float    depoThreshMin;
	public float    depoThreshMax= 1f;
	/// <summary>
	/// APDMin reads 0 and APDMax is 2000. The fixed APDs below start at 40, inside the 0 to 200
	/// range set by APDfixMin and APDfixMax.
	/// </summary>
	public int      APDMin;
	public int      APDMax       = 2000;
	public int      APDfixMin;
	public int      APDfixA      = 40;
	public int      APDfixV      = 40;
	public int      APDfixDef    = 40;
	public int      APDfixMax    = 200;
	public bool     APDMod,APDModAll,APDModA,APDModV,APDModAP,APDModPUR;
	/// <summary>
	/// CV runs from 0.001 to 20 and CVR from 0 to 1. The steady-state values further on, such as
	/// aCV 4, vCV 10 and purCV 10, fall inside the first range.
	/// </summary>
	public float    CVMin        = 0.001f;
	public float    CVRMin;
	public float    CVRMax       = 1f;
	public float    CVMax        = 20f;
	public bool     CVMod,CVModAll,CVModA,CVModV,CVModPUR;
	public bool     resetAPF     = true;
	/// <summary>
	/// Every restitution and membrane-weight range here is symmetric, from −5 to 5. The per-tissue
	/// slopes later, for example aRestAPDBf 0.2 and aRestAPDC −0.03, lie well inside these ranges.
	/// </summary>
	public float    RestAPDBfMin = -5f;
	public float    RestAPDBfMax = 5f;
	public float    RestAPDCMin  = -5f;
	public float    RestAPDCMax  = 5f;
	public float    RestCVBfMin  = -5f;
	public float    RestCVBfMax  = 5f;
	public float    RestCVCMin   = -5f;
	public float    RestCVCMax   = 5f;
	public float    MemWeightMin = -5f;
	public float    MemWeightMax = 5f;
	/// <summary>
	/// Refractory limits run from 0 to 20. The tissue values later in the file (aRL 5, ctRL 10,
	/// purRL 5, vRL 6) all sit inside that range.
	/// </summary>
	public int      RLMin;
	public int      RLMax        = 20;
	/// <summary>
	/// Neighbourhood sizes run from 1 to 8. nHoodA, nHoodPUR and nHoodV use the top value 8, and
	/// nHoodCT uses 4.
	/// </summary>
	public int      nHoodMin     = 1;
	public int      nHoodMax     = 8;
	public bool[]   regF;
	public string[] regStr;
	/// <summary>
	/// None of the per-region arrays is allocated here, so indexing one before it is filled throws.
	/// Most come in threes, a live array plus Def and Def2 copies, and the restAPDB and restCVB
	/// groups also carry a separate Bf array.
	/// </summary>
	public float[]  depoThresh,depoThreshDef,depoThreshDef2;
	public int[]    nHood,nHoodDef,nHoodDef2;
	public float[]  APDepi,APDepiDef,APDepiDef2;
	public float[]  APDendo,APDendoDef,APDendoDef2;
	public float[]  restAPDB,restAPDBf,restAPDBfDef,restAPDBfDef2;
	public float[]  restAPDC,restAPDCDef,restAPDCDef2;
	public float[]  CV,CVDef,CVDef2;
	public float[]  restCVB,restCVBf,restCVBfDef,restCVBfDef2;
	public float[]  restCVC,restCVCDef,restCVCDef2;
	public float[]  CVR,CVRDef,CVRDef2;
	public float[]  memWeight,memWeightDef,memWeightDef2;
	public int[]    RL,RLDef,RLDef2;
	// AP
	public int      cellStep     = 1;
	public int      cellStepDef  = 1;
	public int      AR           = -1; // prevents early AV action potentials in the first few hundred steps
	public int      SAT; // Timed action potential, recording start time if starts from -1
	public int      regN         = 29; // remember to update!
	// accessory-pathway regions of the region tables (DefaultParams: 27 atrial, 28 ventricular)
	public enum eRA { PathwayOG_A = 27 }
	/// <summary>
	/// Each enum holds a single named value, and casting it gives a region index:
	/// (int)eRA.PathwayOG_A is 27 and (int)eRV.PathwayOG_V is 28. With regN at 29 these are the
	/// last two indices from 0 to 28, and raising regN does not move them.
	/// </summary>
	public enum eRV { PathwayOG_V = 28 }
	// SAN
	public int      SAid         = 1;
	/// <summary>
	/// SARateVET starts at 90, above the 70 of SARate and its copies, and all of them lie inside
	/// the 30 to 150 limits below.
	/// </summary>
	public float    SARate       = 70f;
	public float    SARateVET    = 90f;
	public float    SARateDef    = 70f; // just for tutorial use
	public float    SARateDef2   = 70f; // just for tutorial use
	public float    SARateMin    = 30f;
	public float    SARateMax    = 150f;
	public float    SAcycleDur   = 800f;      // sim time, real cycle dur after autoCorrect in Process()
	public float    SAnCycleDur  = 800f;      // dur for nCT
	public float    SAnsCycleDur = 800f; 
	public float    SAcycleDurSys;            // actual cyclel clock time
	public int      SAcycleNo;
	public float    SAsDT;                    // actual clock time, dT in ms set in Process(), used for speed monitor
	/// <summary>
	/// SAsimSteps at 160 is lower than AVsimSteps, which is 250.
	/// </summary>
	public int      SAsimSteps   = 160;
	public float    SAcDurRatio  = 1f;
	public float    saCV         = 3f;
	public float    SARestCVBf   = 0.98f;
	public int      SAcST;
	public int      SAcT;
	public int      SAnCT;       // nurmerical CT
	public float    SAnsCT;      // target
	public bool     SAdepF;
	public int      SAdepT;
	public int      HR           = 70; // used in sinusATF
	public bool     HRlabelF;
	public int      HRlabelFlashST;
	public bool     HRlabelFlashF;
	// AVN
	public float    AVRate       = 50f;
	public float    AVRateDef    = 50f; // just for tutorial use
	public float    AVRateDef2   = 50f; // just for tutorial use
	public float    AVRateMin    = 30f;
	public float    AVRateMax    = 150f;
	public float    AVcycleDur;               // sim time, real cycle dur after autoCorrect in Process()
	public float    avRL;                     // refractory limit hack
	public float    avCV         = 0.2f;
	public float    avCVvet      = 0.2f;
	public bool     AVarrF;
	public bool     AVdepF;
	public int      AVarrT;
	public float    AVarrTsys;
	public int      AVdepT;
	public int      AVstartFP    = 53;
	public int      AVstartSP    = 59;
	public int      AVend        = 48;
	public float    AVdepTsys;
	public int      AVT;
	public int      AVid         = 70; // will not work with cNet2A master cells!
	public int      AVcycleNo;
	public float    AVcDurRatio  = 0.64f;
	public int      AVcST;
	public int      AVcT;
	public int      AVnCT;       // nurmerical CT
	public float    AVnCycleDur  = 800f;      // dur for nCT
	public float    AVnsCycleDur = 800f;      // dur for nCT
	public float    AVnsCT;      // target
	public float    AVsDT;       // actual clock time, dT in ms set in Process(), used for speed monitor
	public float    AVdelaySim,AVdelaySys;
	public int      PRinterval;
	public int      AVsimSteps   = 250; // only for calibration time measurement
	public float    AVAPDMax     = 700f; // deactivation time
	public bool     updateAVF;
	public bool     AVretroF;
	public bool     AVretroFdef;
	public bool     AVretroFdef2;
	/// <summary>
	/// AVFP and its copies start true, while AVSP and its copies start false, so by default only
	/// the FP flag is on. AVretroF and its copies also start false.
	/// </summary>
	public bool     AVFP         = true;
	public bool     AVFPdef      = true;
	public bool     AVFPdef2     = true;
	public bool     AVSP;
	public bool     AVSPdef;
	public bool     AVSPdef2;
	public int      nHoodA       = 8;
	public int      nHoodAt      = 8;
	/// <summary>
	/// This holds the same normed value as the CT, Purkinje and ventricular thresholds. Being a
	/// literal, it does not follow ApMax or ApMin: changing the range needs all four recomputed by
	/// hand, for example ApMin −80 would give 95 / 100 = 0.95.
	/// </summary>
	public float    aDepoThresh  = 0.8636364f; // default -75.0 mV in mV normed to Vm
	public float    aAPD         = 200f;      // steady state Luo-Rudy APD
	public float    aRestAPDB;
	public float    aRestAPDBf   = 0.2f;      // slope of APD change per DI
	public float    aRestAPDC    = -0.03f;    // slope of change of slope of APD change per DI
	public float    aCV          = 4f;        // steady state CV
	public float    aRestCVB;
	public float    aRestCVBf    = 0.8f;      // slope of CV change per DI
	public float    aRestCVC     = -0.16f;    // slope of change of slope of CV per DI
	/// <summary>
	/// aCVR and aCVRcs both start at 0.5, while aCVRav has no initializer and reads 0.
	/// </summary>
	public float    aCVR         = 0.5f;
	public float    aCVRav;
	public float    aCVRcs       = 0.5f;      // normal atrial cellular CVR
	public float    aMemWeight;
	public int      FPend        = 130;
	public int      SPend        = 358;
	public int      aRL          = 5;        // refractoriness limit
	public int      LAid         = 2212;
	/// <summary>
	/// LAAid holds 3778, the same cell index as paIdLA further down. The two are separate literals,
	/// so changing one leaves the other as it is.
	/// </summary>
	public int      LAAid        = 3778;
	public int      LAPVid       = 4082;
	// CT
	public int      nHoodCT      = 4;
	public float    ctDepoThresh = 0.8636364f; // default -75.0 mV in mV normed to Vm
	public float    ctRestAPDBf  = 0.3f;      // slope of APD change per DI
	public float    ctRestAPDC   = -0.05f;    // slope of change of slope of APD change per DI
	public float    ctRestCVBf   = 0.4f;      // slope of CV change per DI
	public float    ctRestCVC    = -0.05f;    // slope of change of slope of CV per DI
	public float    ctCVR        = 1f;        // CVR for non-CT cells
	public int      ctRL         = 10;        // refract limit
	/// <summary>
	/// hisAPD and brAPD are both 100, and hisCV and brCV are both 5.
	/// </summary>
	public float    hisAPD       = 100f;      // Bachmann bundle (floppy atrial pacemaker)
	public float    hisCV        = 5f;        // Bachmann bundle (floppy atrial pacemaker)
	public float    brAPD        = 100f;      // other atrial elements
	public float    brCV         = 5f;        // other atrial elements
	public int      ctIdHIS      = 4;
	public int      ctIdRBB      = 20;
	public int      ctIdLBB      = 96;     // 95 is first bundle cell
	public int      ctIdLAF      = 110;    // upper crista terminalis LA
	public int      ctIdLPF      = 186;    // upper crista terminalis LP
	public int      ctIdLAPUR    = 146;    // Left posterior tip at crista terminalis discontinuity
	public int      ctIdLPPUR    = 222;    // lowest anterior tip at crista terminalis discontinuity
	public int      ctIdRPUR     = 57;     // RA Purkinje; needed for timing LAA2
	public int      ctLAN        = 49;     // LAF
	public int      ctLPN        = 46;     // LPF
	public int      ctRN         = 50;     // RPur
	/// <summary>
	/// lastCTLA, lastCTLP and lastCTR repeat the values of ctIdLAPUR (146), ctIdLPPUR (222) and
	/// ctIdRPUR (57). Each pair is two separate literals, so moving one id does not move the other.
	/// </summary>
	public int      lastCTLA     = 146;    // LAPUR
	public int      lastCTLP     = 222;    // LPPUR
	public int      lastCTR      = 57;     // RPUR last CT RA cell
	/// <summary>
	/// The CT timing fields come in threes, a live value plus Def and Def2. ctDeActR, ctDeActLP and
	/// their copies have no initializer and start at 0, unlike the LA values, which start at 20.
	/// </summary>
	public int      ctFireR      = 10;
	public int      ctFireRDef   = 10;
	public int      ctFireRDef2  = 10;
	public int      ctDeActLA    = 20;     // time after AP start that LA can be deactivated by SA (~ctDeActR)
	public int      ctDeActLADef = 20;     // time after AP start that LA can be deactivated by SA (~ctDeActR)
	public int      ctDeActLADef2= 20;     // time after AP start that LA can be deactivated by SA (~ctDeActR)
	public int      ctDeActR;              // time after AP start that RA can be deactivated by SA (below 2:1 in SVT)
	public int      ctDeActRDef;           // time after AP start that RA can be deactivated by SA (~ctDeActR)
	public int      ctDeActRDef2;          // time after AP start that RA can be deactivated by SA (~ctDeActR)
	public int      ctDeActLP;             // time after AP start that LPA can be deactivated by SA (~ctDeActR)
	public int      ctDeActLPDef;          // time after AP start that LPA can be deactivated by SA (~ctDeActR)
	public int      ctDeActLPDef2;         // time after AP start that LPA can be deactivated by SA (~ctDeActR)
	public int      ctFireLA     = 20;     // time after AP start that LA can fire spontaneously
	public int      ctFireLADef  = 20;     // time after AP start that LA can fire spontaneously
	public int      ctFireLADef2 = 20;     // time after AP start that LA can fire spontaneously
	public int      ctFireLP     = 5;      // time after AP start that LPA can fire spontaneously
	public int      ctFireLPDef  = 5;      // time after AP start that LPA can fire spontaneously
	public int      ctFireLPDef2 = 5;      // time after AP start that LPA can fire spontaneously
	public bool     hisArrF;
	public int      hisArrT;
	public int      nHoodPUR     = 8;
	public float    purDepoThresh= 0.8636364f; // default -75.0 mV in mV normed to Vm
	/// <summary>
	/// The right Purkinje APD of 260 is 20 below the left one at 280.
	/// </summary>
	public float    rpurAPD      = 260f;
	public float    lpurAPD      = 280f;
	public float    purCV        = 10f;    // Purkinje cross over from SA
	public float    purCVR;
	public int      purRL        = 5;        // refract limit
	public bool     purRangeSET;
	/// <summary>
	/// purRangeRF, purRangeLF and their copies start true, and each range (R, LA, LP) starts at 10
	/// in all three copies.
	/// </summary>
	public bool     purRangeRF   = true;
	public bool     purRangeRFDef= true;
	public bool     purRangeRFDef2=true;
	public int      purRangeR    = 10;
	public int      purRangeRDef = 10;
	public int      purRangeRDef2= 10;
	public bool     purRangeLF   = true;
	public bool     purRangeLFDef= true;
	public bool     purRangeLFDef2=true;
	public int      purRangeLA   = 10;
	public int      purRangeLADef= 10;
	public int      purRangeLADef2=10;
	public int      purRangeLP   = 10;
	public int      purRangeLPDef= 10;
	public int      purRangeLPDef2=10;
	// V
	public int      nHoodV       = 8;
	public int      nHoodVt      = 8;
	public float    vDepoThresh  = 0.8636364f; // default -75.0 mV in mV normed to Vm
	/// <summary>
	/// In each region the endocardial APD starts above the epicardial one: RV 280 against 276, LV
	/// 284 against 280, septum 307 against 281.
	/// </summary>
	public float    rvAPDepi     = 276f;      // starting times in principle
	public float    lvAPDepi     = 280f;
	public float    vseAPDepi    = 281f;
	public float    rvAPDendo    = 280f;
	public float    lvAPDendo    = 284f;
	public float    vseAPDendo   = 307f;
	/// <summary>
	/// RV restitution uses steeper slopes (0.8 and −0.1) than LV and septum, which share 0.3 and
	/// −0.05.
	/// </summary>
	public float    rvRestAPDBf  = 0.8f;      // slope of APD change per DI
	public float    rvRestAPDC   = -0.1f;     // slope of change of slope of APD change per DI
	public float    lvRestAPDBf  = 0.3f;      // slope of APD change per DI
	public float    lvRestAPDC   = -0.05f;    // slope of change of slope of APD change per DI
	public float    vseRestAPDBf = 0.3f;      // slope of APD change per DI
	public float    vseRestAPDC  = -0.05f;    // slope of change of slope of APD change per DI
	public float    vCV          = 10f;       // steady state overall CV
	public float    vRVCVR       = 0.1f;      // CVR for RV cells
	public float    vLVCVR       = 0.1f;      // CVR for RV cells
	public float    vSECVR       = 0.1f;      // CVR for RV cells
	public float    vRestAPDB,vRestCVB;       // slope of CV change per DI
	public float    vRestCVBf    = 0.8f;      // slope of CV change per DI
	public float    vRestCVC     = -0.1f;     // slope of change of slope of CV per DI
	public int      vRL          = 6;         // refract limit
	// pacing and sensing
	public float    paPowerOFFDUR = 3f;
	public float    paPowerOFFDURs= 4f;
	public int      nPA          = 10;
	/// <summary>
	/// paMode at 6 has to stay at or below paModeMax at 13. paModeStr is a separate literal, so
	/// setting paMode alone leaves the text at VOO.
	/// </summary>
	public int      paMode       = 6;        // VOO
	public int      paModeMax    = 13;       // MNM: DDDR
	public string   paModeStr    = "VOO";
	/// <summary>
	/// Each default lies inside its limits: rate 100 within 30–200, paVDef 6 within 0.1–15, paIDef
	/// 10 below both maxima (20 atrial, 25 ventricular), and paSDef 2 within 0.4–20.
	/// </summary>
	public float    paRateDef    = 100f;     // just for tutorial use
	public float    paRateMin    = 30f;
	public float    paRateMax    = 200f;
	public float    paVVDef      = 0.8818f;  // just for tutorial use
	public float    paVVMin      = 0.8181f;
	public float    paVVMax      = 0.9272f;  // safety
	/// <summary>
	/// The random-variation bounds below span 0.01 − (−0.01) = 0.02, the same width as paVvar. The
	/// paSrand bounds further down use the same ±0.01.
	/// </summary>
	public float    paVvar       = 0.02f;    // required variation in secs
	public float    paVrandMin   = -0.01f;   // minimum variation in VA/VV interval
	public float    paVrandMax   =  0.01f;   // maximum variation in VA/VV interval
	public float    paVDef       = 6f;       // just for tutorial use
	public float    paVMin       = 0.1f;
	public float    paVMax       = 15f;
	public float    paVcorr      = -4f;     // VA refractoriness correction (ms)
	public float    paIDef       = 10f;     // just for tutorial use
	public float    paIMin       = 0.1f;
	public float    paIMaxA      = 20f;
	public float    paIMaxV      = 25f;
	public float    paSDef       = 2f;       // just for tutorial use
	public float    paSMin       = 0.4f;     // remember to update where safety checks are made
	public float    paSMax       = 20f;
	public float    paSVDef      = 0.9545f;  // just for tutorial use
	public float    paSVMin      = 0.91818f;
	public float    paSVMax      = 1.0909f;  // safety
	public float    paSrandMin   = -0.01f;   // minimum variation in SA/VS interval
	public float    paSrandMax   =  0.01f;   // maximum variation in SA/VS interval
	/// <summary>
	/// paSDdef and paPDdef both start at 45, inside their 10 to 400 limits.
	/// </summary>
	public int      paSDdef      = 45;       // just for tutorial use (must both be >=20)
	public int      paSDmin      = 10;
	public int      paSDmax      = 400;
	public int      paPDdef      = 45;       // just for tutorial use (must both be >=20)
	public int      paPDmin      = 10;
	public int      paPDmax      = 400;
	public int      paceBlank    = 200;
	public int      senseBlank   = 120;
	public float    paPauseDUR   = 20f;
	/// <summary>
	/// This list has no initializers, so every highlight flag starts false.
	/// </summary>
	public bool     paRateHiF,paVolt1HiF,paVolt2HiF,paSensHiF,paModeHiF,paPowerHiF,paLockHiF,paBattIndHiF,paLockIndHiF,paRAPHiF,paRAPdHiF,paDOOHiF,paModeIndHiF,paEnterHiF,paBUpHiF,paBDownHiF,paPauseHiF,paLowerKnobHiF;
	public bool     paPowerOFFonce,paPowerOFFcont;
	public float    paPowerOFFST;
	public bool     pmF,showPM,hidePM;
	public bool     showPMW1apex,hidePMW1apex,showPMW1lat,hidePMW1lat,showPMW1sept,hidePMW1sept,showPMW2,hidePMW2,showPMW3lat,hidePMW3lat,showPMW3post,hidePMW3post;
	public bool     hidePacemaker;
	public float    paceTipZ;
	public bool     showPacingVectors,hidePacingVectors;
	public int      PAT1,PAT2,PAT3;
	public bool     PAF,PASCF,PADCF,PABVF,PAQPF,PACEPF,PATEMPSF,PATEMPDF;
	public int      paRateRot;
	public bool     paRateRotACWf,paRateRotCWf;
	public int      paVVRot1,paVVRot2;
	public float    paVrand;
	public float    paScorr,paScorrA,paScorrV;
	public int      paSVRot;
	public bool     paSVRotACWf,paSVRotCWf;
	public bool     paAsyncF;
	public float    paSrand;
	public bool     paDOOF,paDOOMsgF;
	public bool     paEnterF,paBUpF,paBDownF;
	public bool     paPauseF;
	public float    paPauseST;
	public bool     paPauseMsgF;
	public bool     paLockF,paLockIndF,paLockIndFlashF;
	public float    paLockIndFlashST;
	public bool     paLockMsgF;
	public float    paLockMsgST;
	public bool     paLockMsgBlankF;
	public bool     paBattLowIndF,paBattLowIndFlashF;
	public float    paBattLowIndFlashST;
	public bool     paOffMsgF;
	public float    paOffMsgST;
	public bool     paRAPeF,paRAPpredF,paRAPdF,paRAPstartOnceF,paRAPdelOnceF,paRAPstopF;
	public float    paRAPdST,paRAPstopST;
	// pacing labels
	public float    paLockIndFlashDUR    = 2f;
	public float    paLockMsgDUR         = 15f;
	public float    paBattLowIndFlashDUR = 2f;
	public float    paOffMsgDUR          = 20f;
	public float    paRAPdSTDUR          = 4f;
	public float    paRAPdDUR            = 120f;
	public float    paRAPstopDUR         = 4f;
	// spikes
	public int      paSpikeSamples;
	public float    paSpikePsize = 0.4f;
	public int      paSpikeTrail = 40;  // remember to update!!!!!
	public int      paSpikeDur   = 5;
	public bool     paSpikeAshowF,paSpikeAsF,paSpikeApF;
	public int      paSpikeAsST,paSpikeApST;
	public bool[]   paSpikeAsFa,paSpikeApFa;
	public bool     paSpikeVshowF,paSpikeVsF,paSpikeVpF;
	public int      paSpikeVsST,paSpikeVpST;
	public bool[]   paSpikeVsFa,paSpikeVpFa;
	public float    paSpikeSsize;
	public bool     clearAllSpikesF;
	// rapid atrial pacing
	public float    paRateBASE   = 80f;    // pacing rate during RAP to overcome default rate
	public float    paRateRAP    = 250f;   // automatically increased during RAP up to 250 BPM
	public float    paRateRAPmin = 80f;    // automatically increased during RAP up to 250 BPM
	public float    paRateRAPmax = 800f;   // automatically increased during RAP up to 250 BPM
	public int      paPauseAfterStimDur = 200;
	public bool     paRVf,paLVf,paRAf,paLAf,paCTf;
	/// <summary>
	/// None of the per-channel arrays is allocated in this class, and no code here ties their
	/// length to nPA.
	/// </summary>
	public bool[]   paEmbeded,paSelF,paCapF,paGO;
	public float[]  paV,paVV;
	public bool[]   paDPF,paINF,paSPF,paSOF;
	public float[]  paSV;
	public int[]    paSDst,paSD,paPDst,paPD,paPst,paSst;
	public float[]  paRate,paCycleDur;
	public int[]    past1,past2,past3,paet1,paet2,paet3;
	public int[]    paDurS1,paDurS2,paDurS3;
	public bool     paPauseAfterStimF;
	public int      paPauseAfterStimST;
	public string[] paLabel;
	public bool[]   paLabelF;
	public Vector2  paceLoc;
	public bool[]   paF;
	public bool     paFDef,paFDef2;
	public bool[]   paFA;
	public bool     paFADef,paFADef2;
	public bool[]   paFCT;
	public bool     paFCTDef,paFCTDef2;
	public bool[]   paFV;
	// pacing catheter location and configuration
 	public bool     paFVDef      = true;
	public bool     paFVDef2     = true;
	public int[]    paId;
	/// <summary>
	/// paIdDef and paIdDef2 hold 6971, the same value as paIdLVapex, and paIdRVa likewise repeats
	/// paIdRVapex (1190). Each of these is its own literal.
	/// </summary>
	public int      paIdDef      = 6971;
	public int      paIdDef2     = 6971;
	public int      paIdLA       = 3778; // CSdist
	public int      paIdRA1      = 1740;
	public int      paIdRA2      = 305;
	public int      paIdRA3,paIdRAa,paIdRAb,paIdRAc;
	public int      paIdCS5a,paIdCS5b,paIdCS5c,paIdCS4a,paIdCS4b,paIdCS4c,paIdCS3a,paIdCS3b,paIdCS3c,paIdCS2a,paIdCS2b,paIdCS2c,paIdCS1a,paIdCS1b,paIdCS1c;
	public int      paIdHIS1a;
	/// <summary>
	/// The HIS electrode indices step by one and overlap: 1a to 1c are 0, 1 and 2, 2a to 2c are 2,
	/// 3 and 4, and 3a to 3c are 5, 6 and 7. As a result 1c and 2a share index 2.
	/// </summary>
	public int      paIdHIS1b    = 1;
	public int      paIdHIS1c    = 2;
	public int      paIdHIS2a    = 2;
	public int      paIdHIS2b    = 3;
	public int      paIdHIS2c    = 4;
	public int      paIdHIS3a    = 5;
	public int      paIdHIS3b    = 6;
	public int      paIdHIS3c    = 7;
	public int      paIdABL1a,paIdABL1b,paIdABL1c,paIdABL2a,paIdABL2b,paIdABL2c;
	public int      paIdRVid,paIdRVc;
	public int      paIdRBB      = 35;
	public int      paIdLPur     = 6723;
	public int      paIdRVlatprox= 1742;
	public int      paIdRVlatdist= 1657;
	public int      paIdRVapex   = 1190;
	public int      paIdRVsept   = 404;
	public int      paIdRVa      = 1190; // RV apex coil
	public int      paIdRVb      = 2059; // RV ICD coil
	public int      paIdLVapex   = 6971;
	public int      paIdLVendo   = 6195;
	public int      paIdLVLATprox4=7755;
	public int      paIdLVLATmid3= 7499;
	public int      paIdLVLATmid2= 7498;
	public int      paIdLVLATdist1=7467;
	public int      paIdLVPOSTprox4=7469;
	public int      paIdLVPOSTmid3=7512;
	public int      paIdLVPOSTmid2=7911;
	public int      paIdLVPOSTdist1=7470;
	public bool     paLVLATPOSTF;
	/// <summary>
	/// paQcathode1 starts at 1 and both anodes at 4, while paQcathode2 has no initializer and reads
	/// 0.
	/// </summary>
	public int      paQcathode1  = 1;
	public int      paQcathode2;
	public int      paQanode1    = 4;
	public int      paQanode2    = 4;
	public int      paQvectN     = 10;
	public int      paQvectId    = 7; // Mid3
	public int      paQvectIdd;
	public string   paQcatLabel1 = "Mid3";
	public string   paQcatLabel2 = "Dist1"; // = paIdLVLATdist1 = 7467
	public string   paQanoLabel1 = "RV coil";
	public string   paQanoLabel2 = "RV coil";
	/// <summary>
	/// This label reads as paQcatLabel1 and paQanoLabel1 joined by "to", but it is its own literal.
	/// Changing the cathode or anode label therefore leaves it as it is.
	/// </summary>
	public string   paQvectLabel = "Mid3 to RV coil";
	public bool     paQstartF,paQvectorF;
	public bool     paFFtpw,paFFmpp,paFFcep,paFFpac,paFFepg,paFFepgPre,paFFepgPostW1,paFFepgPostW2;
	// pacing pulse train
	// cat = cathode = +ve electrode on wire
	// ano = anode = -ve electrode on can or wire
	// ECG axis is defined by cat to ano !!!
	public int      paDurDef     = 15;  // in msec - dur and amp both both required for strength !!
	/// <summary>
	/// Both default durations of 15 lie within the range from paDurMin, which reads 0, to paDurMax
	/// at 100.
	/// </summary>
	public int      paDurDef2    = 15;  // in msec - dur and amp both both required for strength !!
	public int      paDurMax     = 100;
	public int      paS;
	public int[]    paDur;
	public bool     paS1Def      = true;
	public bool     paS1Def2     = true;
	public bool[]   paS1;
	/// <summary>
	/// The coupling-interval defaults fall from S1 to S3, 600, 400 and 300, all within paCImin 250
	/// and paCImax 1500. By default the S1 flag is on and the S2 and S3 flags are off.
	/// </summary>
	public int      paCIs1Def    = 600;
	public int      paCIs1Def2   = 600;
	public int      paCIs2Def    = 400;
	public int      paCIs2Def2   = 400;
	public int      paCIs3Def    = 300;
	public int      paCIs3Def2   = 300;
	public int      paCImax      = 1500;
	public int      paCImin      = 250;
	public int      paDurMin;
	public bool[]   paS2;
	public bool     paS2Def,paS2Def2;
	public bool[]   paS3;
	public bool     paS3Def,paS3Def2;
	public int[]    paCIs1;
	public int[]    paCIs2;
	public int[]    paCIs3;
	public int      paNOBs1Def   = 8;
	public int      paNOBs1Def2  = 8;
	public int      paNOBs1DefD  = 1000000;// may be a single variation
	public int      paNOBs1Pre;							 // to store previous value
	public int      paNOBs2Def   = 1;
	public int      paNOBs2Def2  = 1;
	public int      paNOBs3Def   = 1;
	public int      paNOBs3Def2  = 1;
	/// <summary>
	/// Beat counts run from 1 to 20. S1's default of 8 and the S2 and S3 defaults of 1 all fall
	/// inside that range.
	/// </summary>
	public int      paNOBmax     = 20;
	public int      paNOBmin     = 1;
	public int[]    paNOBs1;
	public int[]    paNOBs2;
	public int[]    paNOBs3;
	public bool     paIF,paEF;
	// pacing wire end animation
	public bool     paceWireFemF;
	public bool     paceWireJugF;
	public bool     paceWireRF;
	public bool     paceWire1F;
	public float    paceWire1AnimSTin;
	/// <summary>
	/// The wire insert animation takes 3 and the cable animation 2, and wire 2 uses the same two
	/// values.
	/// </summary>
	public float    paceWire1AnimDUR = 3f;
	public float    paceCable1AnimSTin;
	public float    paceCable1AnimDUR= 2f;
	public bool     startPaceWire1F,showPaceWire1F,animPaceWire1INF,resetPaceWire1F,hidePaceWire1F,paceWire1INF,paceWire1ONF,paceWire1AF;
	public bool     paceWire2F;
	public float    paceWire2AnimSTin;
	public float    paceWire2AnimDUR = 3f;
	public float    paceCable2AnimSTin;
	public float    paceCable2AnimDUR= 2f;
	public bool     startPaceWire2F,showPaceWire2F,animPaceWire2INF,resetPaceWire2F,hidePaceWire2F,paceWire2INF,paceWire2ONF;
	public bool     paceWirePlace1F,paceWirePlaceLabel1F;
	public float    paceWirePlaceLabel1ST;
	public float    paceWirePlaceLabel1DUR = 8f;
	public bool     paceWirePlace2F,paceWirePlaceLabel2F;
	public float    paceWirePlaceLabel2ST;
	public float    paceWirePlaceLabel2DUR = 8f;
	public bool     paceWirePowerLabelF;
	public float    paceWirePowerLabelST;
	public float    paceWirePowerLabelDUR = 8f;
	public bool     pacePowerLabelF;
	public float    pacePowerLabelST;
	public float    pacePowerLabelDUR = 8f;
	// drag pacing wire tips
	public bool     pickPaceDrag1F;
	public bool     pickPaceDrag2F;
	// insert
	public GameObject SJMPCM,BSCPCM;
	public bool     paPESe;  // PES in electrophysiology
	public bool     paPESu;
	public Rect     paPESuRect,paPESuRectG;
	public bool     paPESuDragF;
	public bool     paPESc;  // PES in cath lab
	public bool     paPEScBox,paPEScBoxHideF;
	public Rect     paPEScRect,paPEScRectG;
	public bool     paPEScDragF;
	public bool     paPEScS1stetf,paPEScS2stetf,paPEScS3stetf;
	public bool     paPEScCont,paPEScContFlashF;
	/// <summary>
	/// Only this flash start time has an explicit 0f, which is the same value every other float
	/// field without an initializer gets.
	/// </summary>
	public float    paPEScContFlashST         = 0f;
	public bool     paPEScSE,paPEScSEFlashF;
	public float    paPEScSEFlashST;
	public bool     paPEScSEonceF,paPEScONFlashF;
	public float    paPEScONFlashST;
	public bool     paABLc;  // PES in cath lab
	public bool     paABLcBox,paABLcBoxHideF;
	public Rect     paABLcRect,paABLcRectG;
	public bool     paABLcDragF;
	public bool     paPESepg;  // PES in cath lab
	public Rect     paPESepgRect,paPESepgRectG;
	public bool     paPESepgDragF;
	// ecg single vector
	public float    ecgRectZoom  = 1.1f;
	/// <summary>
	/// Row counts differ per layout: 6 for the single view, then 12, 13 and 16 for the larger ones.
	/// </summary>
	public int      ecgSRows     = 6;
	public int      ecg13Rows    = 13;
	public int      ecg15Rows    = 16;
	public int      ecg12Rows    = 12;
	public int      ecg12Columns = 1;
	public int      ecg12Format  = 2;
	// egm/ECG wave detection
	public int      ecgPwaveTrail = 40;  // remember to update!!!!!
	public int      ecgRwaveTrail = 40;  // remember to update!!!!!
	public int      ecgTwaveTrail = 40;  // remember to update!!!!!
	public float    ecgWaveSample = 400f;
	/// <summary>
	/// These interval markers start at −1 instead of the 0 an int field would otherwise hold. sLead
	/// further down starts at the same −1.
	/// </summary>
	public int      ecgPRst    = -1;
	public int      ecgPRet    = -1;
	public int      ecgPRx     = -1;
	public int      ecgPRy     = -1;
	public int      ecgRRst    = -1;
	public int      ecgRRet    = -1;
	public int      ecgRRx     = -1;
	public int      ecgRRy     = -1;
	// leads
	public int      sLead      = -1;
	public float    leadNoticeST;
	public float    leadNoticeDur = 4f;
	// action potential settings
	public bool     cellDensF    = true;  // GENERAL APD MANE CHANGE FOR ALL SETTINGS !!!
	public bool     cellDensFDef = true;
	public bool     cellDensFDef2= true;
	public float    cellDensPow  = 1f;
	public float    cellDensPowDef = 1f;
	public float    cellDensPowDef2= 1f;
	public bool     cellDistF    = true;
	public bool     cellDistFDef = true;
	public bool     cellDistFDef2= true;
	public float    cellDistPow  = 3f;
	public float    cellDistPowDef = 3f;
	public float    cellDistPowDef2= 3f;
	public bool     baseLimitF   = true;
	public bool     baseLimitFDef = true;
	public bool     baseLimitFDef2= true;
	public float    baseLimit    = 1f;
	public float    baseLimitDef = 1f;
	public float    baseLimitDef2= 1f;
	public bool     baseAPDF     = true;
	public bool     baseAPDFDef  = true;
	public bool     baseAPDFDef2 = true;
	/// <summary>
	/// baseAPD at 1.7 sits above baseAPDmin at 1, and the di bounds run from 100 to 300 in every
	/// copy.
	/// </summary>
	public float    baseAPD      = 1.7f;
	public float    baseAPDDef   = 1.7f;
	public float    baseAPDDef2  = 1.7f;
	public float    baseAPDmin   = 1f;
	public float    baseAPDminDef= 1f;
	public float    baseAPDminDef2= 1f;
	public float    baseAPDdiMax = 300f;
	public float    baseAPDdiMaxDef = 300f;
	public float    baseAPDdiMaxDef2= 300f;
	public float    baseAPDdiMin = 100f;
	public float    baseAPDdiMinDef = 100f;
	public float    baseAPDdiMinDef2= 100f;
	public bool     mCellAPDF    = true;
	public bool     mCellAPDFDef = true;
	public bool     mCellAPDFDef2= true;
	public float    mCellAPDPow  = 1.3f;
	public float    mCellAPDPowDef = 1.3f;
	public float    mCellAPDPowDef2= 1.3f;
	/// <summary>
	/// Lbias starts at 1 and Rbias at 0.5, each with two equal default copies.
	/// </summary>
	public float    Lbias        = 1f;
	public float    LbiasDef     = 1f;
	public float    LbiasDef2    = 1f;
	public float    Rbias        = 0.5f;
	public float    RbiasDef     = 0.5f;
	public float    RbiasDef2    = 0.5f;
	/// <summary>
	/// The noise flag starts true, and ecgNoiseTh 0.02 and ecgNoiseAmp 0.015 each have one default
	/// copy.
	/// </summary>
	public bool     ecgNoiseF    = true;
	public float    ecgNoiseTh   = 0.02f;
	public float    ecgNoiseThDef= 0.02f;
	public float    ecgNoiseAmp  = 0.015f;
	public float    ecgNoiseAmpDef=0.015f;
	/// <summary>
	/// The ECG and EGM filter settings have the same shape: value and default 1, limits 1 to 20.
	/// </summary>
	public int      ecgFilterP   = 1;
	public int      ecgFilterPDef= 1;
	public int      ecgFilterPmin= 1;
	public int      ecgFilterPmax= 20;
	public int      egmFilterP   = 1;
	public int      egmFilterPDef= 1;
	public int      egmFilterPmin= 1;
	public int      egmFilterPmax= 20;
	public int      gSetDef      = 1;
	public int      ecgSet       = 1;
	public int      ecgSetDef    = 1;
	// old for ventricles
	public float    ecgVSF       = 1f;     // ECG voltage scale factor
	/// <summary>
	/// The voltage scale spans 0.1 to 2.5 in steps of 0.1, which is (2.5 − 0.1) / 0.1 = 24 steps or
	/// 25 positions. The default 1 sits at position 9, counting from 0.
	/// </summary>
	public float    ecgVSFdef    = 1f;     // ECG voltage scale factor
	public float    ecgVSFmin    = 0.1f;   // min limit for sl min
	public float    ecgVSFmax    = 2.5f;   // max limit for sl min
	public float    ecgVSFstep   = 0.1f;   // slider adjustment step
	public float    ecgVSFK      = 1.3f;      // voltage factor for ECG traces for Purkinje to cardiac tissue ratios
	// tools
	public float    ecgSquare    = 20f;    // ecg square size in pixels
	public float    ecgSquareSC;
	public int      nSignals     = 39; // remember to update!!!!!
	/// <summary>
	/// ecgTilesX and ecgTilesY have no initializer and read 0 until assigned.
	/// </summary>
	public float    ecgTilesX,ecgTilesY;
	public float    ecgTilesXs,ecgXs,ecgTilesYs;
	public string[] signalName;
	public Vector3[] ecgEHV;
	public Vector3  EHV;
	public Vector3[] EHVstore;
	/// <summary>
	/// ecgV and the other plain arrays here are not allocated. The ArrayLists below start empty and
	/// take untyped entries, so a read needs a cast to whatever type was stored.
	/// </summary>
	public float[]  ecgV;      // current ECG values
	public System.Collections.ArrayList ecgVstore=new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDA    =new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDCT   =new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDV    =new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDmaxA =new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDmaxCT=new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgDmaxV =new System.Collections.ArrayList();
	public float[]  ecgPsf;
	public float[]  ecgCTQRSsf;
	public float[]  ecgQRSsf;
	public float[]  ecgTsf;
	public bool[]   ecgF;
	public bool     ecgSpeedF;
	public bool     initECG      = true;
	public int      ecgSpeedIdMin;
	/// <summary>
	/// ecgSpeedId 2 lies within 0 to 5 and starts equal to its default. ecgSpeedStr is a separate
	/// literal that does not follow the id, and ecgSpeedR starts at 1.
	/// </summary>
	public int      ecgSpeedId   = 2;
	public int      ecgSpeedIdDef= 2;
	public int      ecgSpeedIdMax= 5;
	public float    ecgSpeedR    = 1f;
	public string   ecgSpeedStr  = "25 mm/s";
	// graph paper background
	public Vector2  gSize, gSize12,gSize13e,gSize13s,gSize15; 	// graph size 
	/// <summary>
	/// gSBase has no 13s variant, unlike gSize and gStart.
	/// </summary>
	public Vector2[]gSBase, gSBase12,gSBase13e,gSBase15; 			// spot set size
	public Vector2  gStart, gStart12,gStart13e,gStart13s,gStart15;	// starting point
	public int      gPointsN,gPointsN12,gPointsN13e,gPointsN13s,gPointsN15;	// total number of points in display trace
	public int      gStripe,gStripe12,gStripe13e,gStripe13s,gStripe15;				// animation <= gStipe speed
	public int      gStripeHalf,gStripeHalf12,gStripeHalf13e,gStripeHalf13s,gStripeHalf15; // as gStripe but half
	public bool     sim13EGMF,sim12ECGF,sim15CSPF,stat12ECGF; // switch between display 1-lead, 12-lead, 13-EGM
	public bool[]   ecgSim12A;
	public bool[]   ecgSchi12A;
	public bool[]   ecgVET12A;
	public int[]    ecgVETN12A;
	public bool     ecgSim12F;
	public bool     ecgSchi12F;
	public bool     ecgSchi12LogoF;
	public bool     ecgVET12F;
	public bool     ecgWatermark12F;
	public bool[]   ecg12F;
	public bool     ecgWindowF;
	public Texture2D ecgTexture;
	public bool     ecgLoadedF,ecgDownloadF,ecgFailedF;
	public Rect     ecgRect;
	public bool     ecgWindowMPPF;
	public Texture2D ecgTextureMPP;
	public bool     ecgLoadedMPPF,ecgDownloadMPPF,ecgFailedMPPF;
	public Rect     ecgRectMPP;
	public bool     ecgPaperF,ecgPaperResF;
	public int      ecgPaperResId;
	public bool     lead12ECGf;
	public int      ecgPwaveTSamples,ecgRwaveTSamples,ecgTwaveTSamples,ecgPwaveFSamples,ecgRwaveFSamples,ecgTwaveFSamples,ecgPwaveT,ecgRwaveT,ecgTwaveT;
	public float    ecgPwaveMax,ecgRwaveMax,ecgTwaveMax;
	public int      ecgPwaveTMax,ecgRwaveTMax,ecgTwaveTMax;
	public float[]  ecgPwaveA,ecgRwaveA,ecgTwaveA;
	public int[]    ecgPwaveTA,ecgRwaveTA,ecgTwaveTA;
	public bool[]   ecgPwaveFA,ecgRwaveFA,ecgTwaveFA;
	public bool     ecgPwaveDetectF,ecgRwaveDetectF,ecgTwaveDetectF,ecgPwaveShowF,ecgRwaveShowF,ecgTwaveShowF,ecgWavesShowF;
	public int      ecgPRsdt;
	public bool     ecgPRshowF;
	public int      ecgRRsdt;
	public bool     ecgRRshowF;
	// 12/15-lead ECG 	
	public bool     leadF,leadFng;
	public bool     showLeads,hideLeads,resetLeadsBody,resetLeadsDevice,leadsDeviceCheckF,leadsDeviceOKF,updateLeads,updateLeadsCont,setLeadsF;
	public bool     placeLeads;
	// single-lead
	public bool     sLeadF;
	public float    sLeadZ;
	public bool     ehvF,showEHV,hideEHV,updateEHVcont;
	public bool     ehvpF,showEHVP,hideEHVP,showEHVPextraDottedLines,hideEHVPextraDottedLines,updateEHVP,updateEHVPcont;
	public Vector2  ecgScrollPoint;
	public bool     changeColECGlineF;
	public bool     ecgFilterF;
	public bool     egmFilterF;
	public bool     clearGraph,resetGraph;
	public bool     colBarF;
	public bool     resetAPcolBarF;
	public bool     resetProductAPcolF;
	/// <summary>
	/// The gT counters follow the same suffixes. gF has only a 13e variant besides the plain one,
	/// and gV has no 13s variant.
	/// </summary>
	public int      gT,gT12,gT13e,gT13s,gT15;
	public bool[]   gF,gF13e;
	public int[]    gV,gV12,gV13e,gV15; // current g values graph 2D array
	public int      shiftGT;
	// heart/AP colour
	public bool     SAPA;
	public int      apColId;  // 1 normal, 2 NSOP
	public bool     monoChromeF;
	public float    rH,rS;
	public float    CTrH,CTrS;
	/// <summary>
	/// apCMin and its default read 0, while apCMax and its default are 1, giving a 0–1 span. dH and
	/// CTdH start at 300, and dS and CTdS at 1.
	/// </summary>
	public float    apCMin,apCMinDef;
  public float    deltaCAP;   // col_brightness
	public float    deltaH;     // hue_range
  public float    ratioH,deltaS; // saturation_range
	public float    ratioS;     // saturation_base
	public float    dH          =300f;  // hue_range
	public float    dS          =1f;    // saturation_range
  public float    deltaCTH;   // col_brightness
	public float    CTdH        =300f;  // hue_range
  public float    ratioCTH;
	public float    ratioCTS;   // saturation_base
  public float    deltaCTS;   // col_brightness
	public float    CTdS        =1f;    // saturation_range
	public float    apCMax      =1f;
	public float    apCMaxDef   =1f;
	// bundle branch block
  public bool     setBBBf,bbbActF,bbbPlaceF;
	public bool     bbbF,bbbFDef,bbbFDef2;
	public bool     bbb2F,bbb2FDef,bbb2FDef2;
	public int      bbb2Id,bbb2IdDef,bbb2IdDef2;
	/// <summary>
	/// rbbbId equals ctIdRBB (20), and lbbbId (95) sits one below ctIdLBB (96). bbbId and its
	/// copies also start at 95.
	/// </summary>
	public int      rbbbId = 20; // offset for calling values from ctIdRBB to lbbbId etc
	public int      lbbbId = 95; // offset for calling values from ctIdRBB to lbbbId etc
	public int      labbbId= 107;// beyond bundle/ground point !!!!!!
	public int      lpbbbId= 182;// beyond bundle/ground point !!!!!!
	public int      bbbId  = 95;
	public int      bbbIdDef= 95; // bbbId
	public int      bbbIdDef2= 95; // bbbId
	public int      avb2Is;
	public int      avb2IeA;
	public int      avb2IeV;
	/// <summary>
	/// The second-degree block ids start at 3 and 2 for the first type and at 2 and 1 for the
	/// second, each with two equal copies. The start and end fields have no initializer.
	/// </summary>
	public int      avb2IdA = 3;
	public int      avb2IdADef = 3;
	public int      avb2IdADef2= 3;
	public int      avb2IdV = 2;
	public int      avb2IdVDef = 2;
	public int      avb2IdVDef2= 2;
	public float    avb2IapdR,avb2IcvR; // normed refractoriness of non-conducted beat
	public bool     avb2IupdateF,avb2IupdateFDef,avb2IupdateFDef2;
	public int      avb2IIs;
	public int      avb2IIeA;
	public int      avb2IIeV;
	public int      avb2IIdA = 2;  // standard variables needed to make pathological scenarios
	public int      avb2IIdADef = 2;  // standard variables needed to make pathological scenarios
	public int      avb2IIdADef2= 2;  // standard variables needed to make pathological scenarios
	public int      avb2IIdV = 1;  // standard variables needed to make pathological scenarios
	public int      avb2IIdVDef = 1;  // standard variables needed to make pathological scenarios
	public int      avb2IIdVDef2= 1;  // standard variables needed to make pathological scenarios
	public bool     avb2IIupdateF,avb2IIupdateFDef,avb2IIupdateFDef2;
	/// <summary>
	/// Only noEscRhy carries an initializer, so it starts true and the three escape flags before it
	/// start false.
	/// </summary>
	public bool     escRhyHis,escRhyRBB,escRhyPur,noEscRhy = true;
	// accessory
  public bool     accessoryF,accessoryFDef,accessoryFDef2;
	public int      accessoryIdN = 8;
  public int      accessoryFlowType,accessoryFlowTypeDef,accessoryFlowTypeDef2;
	/// <summary>
	/// accessoryId and its copies start at 2, below accessoryIdN at 8.
	/// </summary>
	public int      accessoryId = 2;
	public int      accessoryIdDef = 2;
	public int      accessoryIdDef2= 2;
	// arrowhead
  public bool     apRetroGO,apAnteGO,apArrowShowF;
	public int      apV; // valve labels in atria7
	public int      apA; // appendage labels
	public int      apLPSa, apLPSv; // skirt
	public int      apLPa, apLPv;
	public int      apLLa, apLLv;
	public int      apLALa, apLALv;
	public int      apRASa, apRASv;   // cavo-cavo
	public int      apRAa,  apRAv;    // only RA free wall
	public int      apRLa, apRLv;
	public int      apRPa, apRPv;
  // ischemia
	public bool     resetIschemia,setIschemiaCACol,setDefaultCACol,ischF,ischFDef,ischFDef2,ischCVF,ischPlaceF;
	public float    ischStenMin;
	public float    ischStenMax  = 1f; // dur of ischaemia
	public float    ischSCmax    = 2f; // APD steep
	public float    ischSCmin    = 0.1f; // CV shallow
	public float    ischTscf     = 1f;  // time scale factor
	/// <summary>
	/// ischId and its copies hold 537, the same value as ischLADid below.
	/// </summary>
	public int      ischId = 537; // default
	public int      ischIdDef  = 537;       // LAD-PSA remote (child)
	public int      ischIdDef2 = 537;       // LAD-PSA remote (child)
	/// <summary>
	/// ischStenosis at 0.5 lies halfway between ischStenMin (0) and ischStenMax (1).
	/// </summary>
	public float    ischStenosis = 0.5f;
	public float    ischStenosisDef = 0.5f; // default
	public float    ischStenosisDef2= 0.5f;
	public bool     ischAPDF     = true;
	public float    ischAPDSc    = 1f;
	public float    ischCVSc     = 1f;
	public float    ischScDef    = 1f;
	public int      ischLADid    = 537;     // left anterior descending artery
	public int      ischLCXid    = 55;     // left circumflex artery
	public int      ischRCAid    = 942;     // right coronary artery
	public int      ischPDAid    = 1463;    // posterior descending artery
	public int      ischLMCAid   = 20;     // left main coronary artery
	// defibrillation
	public bool     defibF;
	public bool     defibChargeF,defibChargingF,defibChargedF;
	public int      defibChargeST;
	public int      defibChargeDUR = 300; // 30 sec
	public bool     defibShockF;
	/// <summary>
	/// In this declaration only defibShockDur gets the 5; defibShockST starts at 0.
	/// </summary>
	public int      defibShockST,defibShockDur = 5;
	public bool     defibShockSpikeF;
	public float    defibSpikeSize = 0.4f;
	public bool     defibShockFlash;
	public int      defibShockFlashST;
	public bool     defibSyncF,defibOnRwave;           // sync shock with detected R-wave in VET
	public bool     defibA,defibAV,defibCT,defibP,defibV;
	public float    defibShockThresh= 0.6f;
	public bool     defibShakeAnatomy;                // shake anatomy after shock
	public bool     defibShakeEP;                     // shake EP after shock
	/// <summary>
	/// The two shake amplitudes are both 0.01.
	/// </summary>
	public float    defibShakeDT = 0.01f;             // amplitude of shake after shock
	public float    twichShakeDT = 0.01f;             // amplitude of shake after shock
	// ablation
	public bool     ablateDefON;
	// ablation ep catheter labels
	public bool     ablAF,ablCTF,ablVF;
	public bool     ablCapF;                          // ablation capture
	public bool     ablApply;                         // ablation delivered
	public Vector3  ablDV = new Vector3(5f,5f,-5f);   // ablation circle radia
	public float    ablSCF = 1f;                      // ablation scale factor
	public bool     showABLe,hideABLe,showABLa,hideABLa;
	public bool     showABLmarkers,hideABLmarkers;
	public bool     resetABLe,resetABLa,resetLastABLa;
	public float    ablTipZ;
	public GameObject ablMark;
	public bool     ablApplyFlashF;
	public float    ablApplyFlashST;
	public bool     showPVIabl,hidePVIabl;
	public bool     pviAblF,pviAblLF,pviAblRF;
	public float    pviAblST;
	public float    pviAblStepDUR = 2f;
	public bool     showAVabl,hideAVabl;
	public bool     ablateAVbtn;
	public bool     ablateAVf;
	public bool     ablateAVonF;
	public float    ablateAVST;
	public float    ablateAVStepDUR = 2f;
	public bool     showABL;
	public bool     paceRVbtn;
	public bool     ablateF;
	public bool     ablateFDef,ablateFDef2;
	public bool     ectopicF; // ectopic
	// breath asynchrony
	public float    breathSARate;
	public int      breathSAst;
	public float    breathAVRate;
	public int      breathAVst;
	/// <summary>
	/// breathWL at 0.2 falls within 0 to breathWLmax 10, and breathWH at 10 within 0 to breathWHmax
	/// 30. breathWLmin and breathWHmin have no initializer.
	/// </summary>
	public float    breathWLmax    = 10f;
	public float    breathWHmax    = 30f;
	public float    breathWLmin;
	public float    breathWL       = 0.2f;
	public float    breathWLdef    = 0.2f;
	public float    breathWLdef2   = 0.2f;
	public float    breathWH       = 10f;
	public float    breathWHdef    = 10f;
	public float    breathWHdef2   = 10f;
	public float    breathWHmin;
	public bool     breathWF,breathWFdef,breathWFdef2;
	// SSS
	public bool     sssF;
	public bool     sssBeatF;
	public int      sssBeatST;
	/// <summary>
	/// sssBeatDur has no initializer and reads 0, while sssPauseDur further down is set to 2000.
	/// </summary>
	public int      sssBeatN       = 3;
	public int      sssBeatDur;
	public bool     sssPauseF;
	public int      sssPauseST;
	public int      sssPauseDur    = 2000;
	// repolarization arrhtyhmias
	public bool     repoHoodF      = true;    // Boltzmann of adjacent APDs
	public bool     repoHoodFdef   = true;    // Boltzmann of adjacent APDs
	public bool     repoHoodFdef2  = true;    // Boltzmann of adjacent APDs
	/// <summary>
	/// repoHoodN at 4 and depoHoodN at 6 each come with two equal default copies, and both matching
	/// flags start true.
	/// </summary>
	public int      repoHoodN      = 4;
	public int      repoHoodNdef   = 4;
	public int      repoHoodNdef2  = 4;
	// depolarization arrhythmia trigger
	public bool     depoHoodF      = true;    // Boltzmann of adjacent depo times
	public bool     depoHoodFdef   = true;    // Boltzmann of adjacent depo times
	public bool     depoHoodFdef2  = true;    // Boltzmann of adjacent depo times
	public int      depoHoodN      = 6;
	public int      depoHoodNdef   = 6;
	public int      depoHoodNdef2  = 6;
	// pharma
	public int      adenosineDUR   = 4000;
	public int      adenosineDOSE  = 18;
	/// <summary>
	/// adenosineST, verapamilST, digoxinDiltiazemST and flecainideST all start at an explicit 0, as
	/// do the two step counters.
	/// </summary>
	public int      adenosineST    = 0;
	public float    adenosineCV3; // to mimic 2:1 AVN conduction
	public float    adenosineCVtarget = 0.001f;
	public bool     adenosineF;
	public bool     adenosineGuiF;
	public int      verapamilDUR   = 2000;
	/// <summary>
	/// With the values here, a full run of verapamilMaxN = 5 steps adds up to 5 × 20 = 100 for APD
	/// and 5 × 5 = 25 for SAR.
	/// </summary>
	public int      verapamilMaxN  = 5;
	public int      verapamilDOSE  = 5;
	public int      verapamilST    = 0;
	public int      verapamilN     = 0;
	public int      verapamilAPDstep = 20;
	public int      verapamilSARstep = 5;
	public float    verapamilSARate;
	public float    verapamilAPDepi3;
	public float    verapamilAPDepi27;
	public float    verapamilAPDepi28;
	public float    verapamilCV3;
	public bool     verapamilF;
	public bool     verapamilGuiF;
	public int      digoxinDiltiazemDUR = 3000;
	/// <summary>
	/// Three digoxinDiltiazemCVstep increments of 0.02 add up to 0.06.
	/// </summary>
	public int      digoxinDiltiazemMaxN= 3;
	public int      digoxinDiltiazemST  = 0;
	public int      digoxinDiltiazemN   = 0;
	public float    digoxinDiltiazemCVstep = 0.02f;
	public float    digoxinDiltiazemCV3; // to mimic 2:1 AVN conduction
	public bool     digoxinDiltiazemF;
	public bool     digoxinDiltiazemGuiF;
	public int      flecainideDUR       = 3000;
	public int      flecainideMaxN      = 3;
	public int      flecainideST        = 0;
	public int      flecainideN         = 0;
	/// <summary>
	/// Over flecainideMaxN = 3 steps the totals are 1.2 for RA CV, 0.6 for LA CV, 0.06 for AV CV,
	/// 300 for atrial APD and 90 for AV APD.
	/// </summary>
	public float    flecainideRaCVstep  = 0.4f; // cm/s
	public float    flecainideLaCVstep  = 0.2f; // cm/s
	public float    flecainideAvCVstep  = 0.02f; // cm/s
	public float    flecainideAAPDstep  = 100f;
	public float    flecainideAvAPDstep = 30f;
	public float    flecainideRACV;
	public float    flecainideLACV;
	public float    flecainideAVCV;
	public float    flecainideRAAPD;
	public float    flecainideLAAPD;
	public float    flecainideAVAPD;
	public bool     flecainideF;
	public bool     flecainideGuiF;
	// combo
	public bool     comboPathoSelectF;    // no combo patho
	public bool     comboPathoF1,comboPathoF2,comboPathoF3,comboABLF;    // no combo patho
	/// <summary>
	/// Only comboPathoId gets −1; comboPathoId1 to comboPathoId3 start at 0.
	/// </summary>
	public int      comboPathoId1,comboPathoId2,comboPathoId3,comboPathoId = -1;
	// tutorials
	public bool     pathoLoaded,load2ndPathoAfter1st;
	/// <summary>
	/// In this statement only modeN receives 18, so mode and modeDef start at 0.
	/// </summary>
	public int      mode,modeDef,modeN = 18;  // VIS, TPW, EPG, PME, CSP
	public string[] modeName;
	public int      tutoN = 18;  // 0-EXP..18-ADD
	public int      tutoLayer;
	public int      pathoId;
	public int      tutoMenuMode = -1;
	public int      tutoPageId;
	public int      tutoLevelId;
	public int      tutoLevelIDfromURL;
	/// <summary>
	/// tutoLevelMax equals tutoLevelN − 1, so levels index from 0 to 71. The two literals have to
	/// change together.
	/// </summary>
	public int      tutoLevelN = 72; // Remember to update this !!!!
	public int      tutoLevelMax = 71; // Remember to update this !!!!
	public int      tutoLevelTotal;
	public float    tutoLevelCount;
	public bool[]   tutoLevelComplete;
	public float    tutoLevelProgress;
	public bool     tutoLevelF,tutoLevelFirstF,tutoLevelLastF,tutoLevelAccessF;
	public float    tutoLevelST,tutoLevelET;
	public Vector2  tutoNextLevelPos,tutoNextPagePos,tutoPrevPagePos;
	public bool     tutoParamF,tutoParamPreF,paramDragF;
	public Rect     paramRect,paramRectG;
	public bool     tutoSingleECGF,tuto12ECGF,tuto12ECGFpre,tuto13EGMF,tuto13EGMFpre,tuto15CSPF,tuto15CSPFpre;
	public int      pathoN = 59;  // remember to update !!!!
	public int[]    pathoIdA;
	public string[] pathoName;
	public string[] pathoShortName;
	public int      anatNameN        = 13;
	public string[] anatName;
	public int      guiNameN         = 483;
	public string[] guiName;
	public bool     tutoTextF,tutoTextMinF,tutoTextMinChangedF,tutoTextContF;
	public bool     tutoTextError,tutoGuiError;
	/// <summary>
	/// The pass thresholds are 100 for the G, AF and TPW scores and 80 for EPG.
	/// </summary>
	public float    scoreThreshG     = 100f;
	public float    scoreThreshAF    = 100f;
	public float    scoreThreshTPW   = 100f;
	public float    scoreThreshEPG   = 80f;
	public Rect     tutoTextRect,tutoTextRectG,tutoTextTopRectG;
	public bool     tutoTextDragF;
	public Vector2  textScrollPosition;
	public bool     tutoTextScrollSetF;
	public string   tutoTextTitle;
	public string   tutoTextBody;
	public string   tutoTextAct;
	public string   tutoTextActA,tutoTextActB,tutoTextActC;
	public bool[]   tutoTextActF;
	public bool     tutoTextActManualF;
	public bool     firstEP          = true;
	public int      tutoTextN        = 80; // remember to update !!!!!!!!!
	/// <summary>
	/// tutoTextN matches the number of page pairs declared here, tutoTextP1 to tutoTextP80, each a
	/// text array followed by a matching act array.
	/// </summary>
	public string[] tutoTextP1;
	public string[] tutoTextP1act;
	public string[] tutoTextP2;
	public string[] tutoTextP2act;
	public string[] tutoTextP3;
	public string[] tutoTextP3act;
	public string[] tutoTextP4;
	public string[] tutoTextP4act;
	public string[] tutoTextP5;
	public string[] tutoTextP5act;
	public string[] tutoTextP6;
	public string[] tutoTextP6act;
	public string[] tutoTextP7;
	public string[] tutoTextP7act;
	public string[] tutoTextP8;
	public string[] tutoTextP8act;
	public string[] tutoTextP9;
	public string[] tutoTextP9act;
	public string[] tutoTextP10;
	public string[] tutoTextP10act;
	public string[] tutoTextP11;
	public string[] tutoTextP11act;
	public string[] tutoTextP12;
	public string[] tutoTextP12act;
	public string[] tutoTextP13;
	public string[] tutoTextP13act;
	public string[] tutoTextP14;
	public string[] tutoTextP14act;
	public string[] tutoTextP15;
	public string[] tutoTextP15act;
	public string[] tutoTextP16;
	public string[] tutoTextP16act;
	public string[] tutoTextP17;
	public string[] tutoTextP17act;
	public string[] tutoTextP18;
	public string[] tutoTextP18act;
	public string[] tutoTextP19;
	public string[] tutoTextP19act;
	public string[] tutoTextP20;
	public string[] tutoTextP20act;
	public string[] tutoTextP21;
	public string[] tutoTextP21act;
	public string[] tutoTextP22;
	public string[] tutoTextP22act;
	public string[] tutoTextP23;
	public string[] tutoTextP23act;
	public string[] tutoTextP24;
	public string[] tutoTextP24act;
	public string[] tutoTextP25;
	public string[] tutoTextP25act;
	public string[] tutoTextP26;
	public string[] tutoTextP26act;
	public string[] tutoTextP27;
	public string[] tutoTextP27act;
	public string[] tutoTextP28;
	public string[] tutoTextP28act;
	public string[] tutoTextP29;
	public string[] tutoTextP29act;
	public string[] tutoTextP30;
	public string[] tutoTextP30act;
	public string[] tutoTextP31;
	public string[] tutoTextP31act;
	public string[] tutoTextP32;
	public string[] tutoTextP32act;
	public string[] tutoTextP33;
	public string[] tutoTextP33act;
	public string[] tutoTextP34;
	public string[] tutoTextP34act;
	public string[] tutoTextP35;
	public string[] tutoTextP35act;
	public string[] tutoTextP36;
	public string[] tutoTextP36act;
	public string[] tutoTextP37;
	public string[] tutoTextP37act;
	public string[] tutoTextP38;
	public string[] tutoTextP38act;
	public string[] tutoTextP39;
	public string[] tutoTextP39act;
	public string[] tutoTextP40;
	public string[] tutoTextP40act;
	public string[] tutoTextP41;
	public string[] tutoTextP41act;
	public string[] tutoTextP42;
	public string[] tutoTextP42act;
	public string[] tutoTextP43;
	public string[] tutoTextP43act;
	public string[] tutoTextP44;
	public string[] tutoTextP44act;
	public string[] tutoTextP45;
	public string[] tutoTextP45act;
	public string[] tutoTextP46;
	public string[] tutoTextP46act;
	public string[] tutoTextP47;
	public string[] tutoTextP47act;
	public string[] tutoTextP48;
	public string[] tutoTextP48act;
	public string[] tutoTextP49;
	public string[] tutoTextP49act;
	public string[] tutoTextP50;
	public string[] tutoTextP50act;
	public string[] tutoTextP51;
	public string[] tutoTextP51act;
	public string[] tutoTextP52;
	public string[] tutoTextP52act;
	public string[] tutoTextP53;
	public string[] tutoTextP53act;
	public string[] tutoTextP54;
	public string[] tutoTextP54act;
	public string[] tutoTextP55;
	public string[] tutoTextP55act;
	public string[] tutoTextP56;
	public string[] tutoTextP56act;
	public string[] tutoTextP57;
	public string[] tutoTextP57act;
	public string[] tutoTextP58;
	public string[] tutoTextP58act;
	public string[] tutoTextP59;
	public string[] tutoTextP59act;
	public string[] tutoTextP60;
	public string[] tutoTextP60act;
	public string[] tutoTextP61;
	public string[] tutoTextP61act;
	public string[] tutoTextP62;
	public string[] tutoTextP62act;
	public string[] tutoTextP63;
	public string[] tutoTextP63act;
	public string[] tutoTextP64;
	public string[] tutoTextP64act;
	public string[] tutoTextP65;
	public string[] tutoTextP65act;
	public string[] tutoTextP66;
	public string[] tutoTextP66act;
	public string[] tutoTextP67;
	public string[] tutoTextP67act;
	public string[] tutoTextP68;
	public string[] tutoTextP68act;
	public string[] tutoTextP69;
	public string[] tutoTextP69act;
	public string[] tutoTextP70;
	public string[] tutoTextP70act;
	public string[] tutoTextP71;
	public string[] tutoTextP71act;
	public string[] tutoTextP72;
	public string[] tutoTextP72act;
	public string[] tutoTextP73;
	public string[] tutoTextP73act;
	public string[] tutoTextP74;
	public string[] tutoTextP74act;
	public string[] tutoTextP75;
	public string[] tutoTextP75act;
	public string[] tutoTextP76;
	public string[] tutoTextP76act;
	public string[] tutoTextP77;
	public string[] tutoTextP77act;
	public string[] tutoTextP78;
	public string[] tutoTextP78act;
	public string[] tutoTextP79;
	public string[] tutoTextP79act;
	public string[] tutoTextP80;
	public string[] tutoTextP80act;
	public string[] tutoTextOP;
	public int[]    tutoTextPN;
	/// <summary>
	/// Thirty pathology page pairs follow, using the same text and act pattern as the tutorial
	/// pages.
	/// </summary>
	public string[] pathoTextP1;
	public string[] pathoTextP1act;
	public string[] pathoTextP2;
	public string[] pathoTextP2act;
	public string[] pathoTextP3;
	public string[] pathoTextP3act;
	public string[] pathoTextP4;
	public string[] pathoTextP4act;
	public string[] pathoTextP5;
	public string[] pathoTextP5act;
	public string[] pathoTextP6;
	public string[] pathoTextP6act;
	public string[] pathoTextP7;
	public string[] pathoTextP7act;
	public string[] pathoTextP8;
	public string[] pathoTextP8act;
	public string[] pathoTextP9;
	public string[] pathoTextP9act;
	public string[] pathoTextP10;
	public string[] pathoTextP10act;
	public string[] pathoTextP11;
	public string[] pathoTextP11act;
	public string[] pathoTextP12;
	public string[] pathoTextP12act;
	public string[] pathoTextP13;
	public string[] pathoTextP13act;
	public string[] pathoTextP14;
	public string[] pathoTextP14act;
	public string[] pathoTextP15;
	public string[] pathoTextP15act;
	public string[] pathoTextP16;
	public string[] pathoTextP16act;
	public string[] pathoTextP17;
	public string[] pathoTextP17act;
	public string[] pathoTextP18;
	public string[] pathoTextP18act;
	public string[] pathoTextP19;
	public string[] pathoTextP19act;
	public string[] pathoTextP20;
	public string[] pathoTextP20act;
	public string[] pathoTextP21;
	public string[] pathoTextP21act;
	public string[] pathoTextP22;
	public string[] pathoTextP22act;
	public string[] pathoTextP23;
	public string[] pathoTextP23act;
	public string[] pathoTextP24;
	public string[] pathoTextP24act;
	public string[] pathoTextP25;
	public string[] pathoTextP25act;
	public string[] pathoTextP26;
	public string[] pathoTextP26act;
	public string[] pathoTextP27;
	public string[] pathoTextP27act;
	public string[] pathoTextP28;
	public string[] pathoTextP28act;
	public string[] pathoTextP29;
	public string[] pathoTextP29act;
	public string[] pathoTextP30;
	public string[] pathoTextP30act;
	public string[] pathoTextOP;
	public int[]    pathoTextPN;
	// main menu
	public bool     mainMenuF;
	public Rect     mainMenuRect;
	public int      languageId;
	public int      sysLanguageId;
	public int      userLanguageId;
	public bool     changeLanguageF;
	public bool     languageMenuF;
	public Rect     languageMenuRect;
	public bool     loadingLanguageF,finishedLoadingLanguageF,updateAfterLanguageF;
	public bool     initTextF,initMCQF,initTipF,initGUIF;
	public bool     medInfoMenuF;
	public Rect     medInfoMenuRect;
	public bool     tutoTmenuF;
	public Rect     tutoMenuRect,tutoSubMenuRect;
	public string   errorStr;
	public bool     errorF;
	public bool     quitF,quitNoticeF,quitUploadStartF;
	public bool     feedbackF;
	public string   feedbackStr;
	public bool     feedbackErrorNoticeF,feedbackUploadErrorNoticeF,feedbackThankNoticeF;
	public bool     fq1a1,fq1a2,fq1a3,fq2a1,fq2a2,fq2a3,fq3a1,fq3a2,fq3a3;
	public bool     reviewNoticeF,reviewedF;
	public bool     exportSig12F,exportSigEGMF;
	public bool     importSig12F,importSigEGMF;
	public bool     importedSig12F,importedSigEGMF;
	public int      importedSigOffsetX;
	public bool     editPathoF;
	public bool     expPathoF;
	public bool     impPathoF;
	public bool     impLocalPathoF;
	public int      iTextId,iActId;
	public Rect     iRe1,iRe2a,iRe2b,iRe2c;
	public Vector2  iTar1,iTar1a,iTar1a1,iTar1a2,iTar1a3,iTar1a4,iTar1b,iTar1b1,iTar1b2,iTar1b3,iTar1b4,iTar2,iTar2a,iTar2b,iTar2c;
	public bool     iRe2aURLf,iRe2bURLf,iRe2cURLf;
	public string   iRe2aURL,iRe2bURL,iRe2cURL;
	public bool     iRe2aIMGf,iRe2bIMGf,iRe2cIMGf;
	public bool     iRe2aACTf,iRe2bACTf,iRe2cACTf;
	// MCQ
	public string[] tutoQ;
	public string[] tutoA;
	public int[]    tutoAc;
	public bool     tutoMCQerror;
	public bool     tutoScoreNoticeF;
	public bool     tutoExerciseNoticeF;
	/// <summary>
	/// The question flags, answer arrays and scores share one numbering from 1 to 25, and
	/// tutoMCQscoreT is the one extra score field.
	/// </summary>
	public bool     tutoQ1F,tutoQ2F,tutoQ3F,tutoQ4F,tutoQ5F,tutoQ6F,tutoQ7F,tutoQ8F,tutoQ9F,tutoQ10F,tutoQ11F,tutoQ12F,tutoQ13F,tutoQ14F,tutoQ15F,tutoQ16F,tutoQ17F,tutoQ18F,tutoQ19F,tutoQ20F,tutoQ21F,tutoQ22F,tutoQ23F,tutoQ24F,tutoQ25F;
	public bool     tutoMCQsubmitF;
	public bool     tutoMCQf;
	public int      tutoMCQp;
	public bool     tutoMCQtestF;
	public bool[]   tutoQ1A,tutoQ2A,tutoQ3A,tutoQ4A,tutoQ5A,tutoQ6A,tutoQ7A,tutoQ8A,tutoQ9A,tutoQ10A,tutoQ11A,tutoQ12A,tutoQ13A,tutoQ14A,tutoQ15A,tutoQ16A,tutoQ17A,tutoQ18A,tutoQ19A,tutoQ20A,tutoQ21A,tutoQ22A,tutoQ23A,tutoQ24A,tutoQ25A;
	public bool     scoredG   = false;
	public bool     scoredAF  = false;
	public bool     submittedAF = false;
	public bool     scoredTPW = false;
	public bool     submittedTPW = false;
	/// <summary>
	/// Several members share this line. The string code starts empty rather than null, and the two
	/// int codes start at 0.
	/// </summary>
	public bool     scoredEPG = false; public int scoredEPGcode1; public string scoredEPGcode2=""; public int scoredEPGcode3;
	public bool     reviewEPGF = false;
	public bool     checkEPGActF = false;
	public bool     submittedEPG = false;
	public bool     scoredCSP = false; public int scoredCSPcode1; public string scoredCSPcode2=""; public int scoredCSPcode3;
	public bool     reviewCSPF = false;
	public bool     checkCSPActF = false;
	public bool     submittedCSP = false;
	public float    tutoMCQscoreQ1,tutoMCQscoreQ2,tutoMCQscoreQ3,tutoMCQscoreQ4,tutoMCQscoreQ5,tutoMCQscoreQ6,tutoMCQscoreQ7,tutoMCQscoreQ8,tutoMCQscoreQ9,tutoMCQscoreQ10,tutoMCQscoreQ11,tutoMCQscoreQ12,tutoMCQscoreQ13,tutoMCQscoreQ14,tutoMCQscoreQ15,tutoMCQscoreQ16,tutoMCQscoreQ17,tutoMCQscoreQ18,tutoMCQscoreQ19,tutoMCQscoreQ20,tutoMCQscoreQ21,tutoMCQscoreQ22,tutoMCQscoreQ23,tutoMCQscoreQ24,tutoMCQscoreQ25,tutoMCQscoreT;
	public Rect     tutoMCQRect0,tutoMCQRect1,tutoMCQRect2,tutoMCQRect3,tutoMCQRect4;
	// TPW tutorial exercise
	public bool     tutoTPWexerciseF;
	public float    tutoTPWrateScore,tutoTPWmodeScore,tutoTPWpthreshScore,tutoTPWpoutScore,tutoTPWsthreshScore,tutoTPWpsenseScore,tutoTPWtipScore;
	public float    tutoTPWrateI,tutoTPWrateC;
	/// <summary>
	/// Only tutoTPWmodeC gets 3 here; tutoTPWmodeI starts at 0.
	/// </summary>
	public int      tutoTPWmodeI,tutoTPWmodeC = 3;
	public float    tutoTPWpthreshI,tutoTPWpthreshC,tutoTPWpthreshA;
	/// <summary>
	/// The threshold input strings start as the text 0.0, apart from their float fields, which
	/// start at 0.
	/// </summary>
	public string   tutoTPWpthreshIstr = "0.0";
	public float    tutoTPWpoutI,tutoTPWpoutC;
	public float    tutoTPWsthreshI,tutoTPWsthreshA,tutoTPWsthreshC;
	public string   tutoTPWsthreshIstr = "0.0";
	public float    tutoTPWpsenseI,tutoTPWpsenseC;
	// axes
	public Vector3  angleLouis = new Vector3(-13, 126, 174); // default ecg EHV axis
	public bool     noAxisAVF,noAxisF;
	public bool     hideAxisAll;
	public bool     showAxis0,hideAxis0,showAxis0n,hideAxis0n;
	public bool     showAxis60,hideAxis60;
	public bool     showAxis90,hideAxis90,showAxis90n,hideAxis90n;
	public bool     showAxis150,hideAxis150;
	public bool     showAxis_30,hideAxis_30,showAxis_30n,hideAxis_30n;
	public bool     showAxis_90,hideAxis_90;
	public bool     showAxis40,hideAxis40,showAxis100,hideAxis100,showAxis160,hideAxis160;
	public bool     showAngle45,hideAngle45,showAngle105,hideAngle105,showAngle120,hideAngle120,showAngle180b,hideAngle180b,showAngle180g,hideAngle180g;
	public bool     showArrowSA,hideArrowSA;
	public bool     showArrowAVA,hideArrowAVA,showArrowAVR,hideArrowAVR,showArrowAF,hideArrowAF,showArrowVT,hideArrowVT;
	public bool     showArrowAPante,hideArrowAPante,showArrowAPretro,hideArrowAPretro;
	public bool     showArrowVLR,hideArrowVLR,showArrowVRL,hideArrowVRL;
	public bool     showLineABL1,hideLineABL1;
	public bool     showECGplanes,hideECGplanes;
	// test
	public bool     ecgTestResetLayoutF;
	public bool     ecgTestStartF;
	/// <summary>
	/// ecgTestF starts true, the only flag in this group with an initializer.
	/// </summary>
	public bool     ecgTestF = true;
	public bool     ecgTestActiveF;
	public bool     ecgTestCompletedF;
	public bool     ecgTestShowF;
	public int      ecgTestN = 10;
	public int[]    ecgTestIdA;
	public int      ecgTestCid;
	public float    ecgTestScore;
	public int      ecgTestMCQN = 5;
	/// <summary>
	/// ecgTestN at 10 and ecgTestMCQN at 5 are plain counts, and the two MCQ lists start empty.
	/// </summary>
	public System.Collections.ArrayList ecgTestMCQI=new System.Collections.ArrayList();
	public System.Collections.ArrayList ecgTestMCQF=new System.Collections.ArrayList();
	public float    ecgTestST,ecgTestDur;
	public int      ecgTestDurH,ecgTestDurM,ecgTestDurS;
	public Rect     ecgTestRect,ecgTestMCQRect,ecgTestSpaceRect;
	public bool     ecgTestSplashF;
	public bool     ecgTestPracticeF;
	public bool     ecgTestReviewF;
	public Texture2D ecgTestTexture;
	public bool     ecgTestLoadedF,ecgTestFailedF;
	public bool     ecgTestUploadOnceF;
	// quiz
	public bool     quizF,quizNewF,quizEndF,quizCorrectF,quizPrizeF,quizWrongF;
	public Rect     quizRect;
	/// <summary>
	/// The quiz strings start empty. quizGetOnceF starts true, and quizGetF starts false
	/// explicitly.
	/// </summary>
	public string   quizQuestionStr = "";
	public string   quizAnswerStr = "";
	public int      quizCid;
	public bool     quizGetF = false;
	public bool     quizGetOnceF=true;
	public bool     quizExistF = false;
	// sub-licence
	public bool     copyRemoveF;
	public bool     purchaseNoticeF,purchaseNoticePACF,purchaseNoticeCEPF,purchaseNoticePROF;
	public Rect     purchaseRect;
	public bool     rndNoticeF;
	public Rect     rndRect;
	/// <summary>
	/// The once flags for iOS and for each upload kind start true, and so do uploadWebGLR and
	/// uploadAppR.
	/// </summary>
	public bool     iOSonce=true;
	public bool     uploadOnceIP=true;
	public bool     uploadOnceUser=true;
	public bool     uploadOnceTrial=true;
	public bool     uploadOnceFD=true;
	public bool     uploadOnceApp=true;
	public bool     uploadOnceMDTEPG=true;
	public bool     uploadOnceMDTCSP=true;
	public bool     uploadWebGLR=true;
	public bool     uploadAppR=true;
	public bool     disclaimerNoticeF;
	public bool     trialF;
	public bool     trialQuitNoticeF;
	public bool     starterSplashF;
	public bool     ecgNoticeF;
	// CPD
	public bool     cpdGUIF;
	/// <summary>
	/// The CPD strings all start empty, so length checks on them work before the form is filled.
	/// </summary>
	public string   cpdFname="",cpdLname="",cpdEmail="",cpdDate="",cpdActivityTitle="",cpdActivityShortTitle="",cpdProvider="";
	public bool     cpdNoticeF,cpdErrorNoticeF,cpdThankNoticeF,cpdNotValidNoticeF,cpdBadScoreNoticeF,cpdExistNoticeF;
	public bool     cpdScoredNotSubmittedF;
	public int      cpdPoints;
	// image
	public bool     imgWindowF,imgWindowFa,imgWindowFb,imgWindowFc;
	public bool     imgDownloadF;
	public Texture2D imgTexture;
	public bool     imgLoadedF,imgFailedF;
	public Rect     imgWrect,imgRect;
	// contraction
	public bool     graphF;
	public bool     conF;
	public bool     resetConAnatF,resetConCellF;
	public bool     conFF;
	/// <summary>
	/// Each contraction setting has a default equal to its start value inside a 1 to 20 range:
	/// radial 5, LV 13 and RV 6. The duration scale conDurS at 1 lies within 0.1 to 10.
	/// </summary>
	public float    conFV        = 5f;
	public float    conFVdef     = 5f;
	public float    conFVmin     = 1f; // minim radial contraction limit
	public float    conFVmax     = 20f; // max radial contraction limit
	public bool     conLVF;
	public float    conLVA       = 13f;
	public float    conLVAdef    = 13f;
	public float    conLVAmin    = 1f; // minim contraction limit
	public float    conLVAmax    = 20f; // max contraction limit
	public bool     conRVF;
	public float    conRVA       = 6f;
	public float    conRVAdef    = 6f;
	public float    conRVAmin    = 1f; // minim contraction limit
	public float    conRVAmax    = 20f; // max contraction limit
	public float    conDurS      = 1f;
	public float    conDurSDef   = 1f;
	public float    conDurSmin   = 0.1f; // minim contraction limit
	public float    conDurSmax   = 10f; // max contraction limit
	public float    conDur       = 200f; // 40% duration
	public int      conLVRefSept = 5180; // SB LVLEYSEP
	/// <summary>
	/// conLVRefLat (5409) is the same cell index as slRefPL3, but the two are separate literals.
	/// </summary>
	public int      conLVRefLat  = 5409; // 9H LVLEYLAT
	public int      conLVRefPost = 207;  // LVLAYPOST
	public int      conLVRefApex = 89;   // LVAPE
	public Rect     graphRect,graphRectG;
	public bool     graphDragF;
	// LVEF
	public bool     lvefF,lvefCaptureF;
	public float    lvef;
	public float    conLVEF;
	public Vector3  lvefCNT;
	public float    lvefV;
	public float    lvefR1,lvefR2,lvefR3;
	public float    lvefEDV      = 116.86f;
	public float    lvefESV      = 1000f;
	/// <summary>
	/// lvefESV and lvefESVmin both start at 1000, above the 116.86 of lvefEDV.
	/// </summary>
	public float    lvefESVmin   = 1000f;
	public float[]  lvefMPP;
	public float    ellipsoidVol = 0.0146607673f;
	// SL apex
	public bool     slF;
	public bool     showSLm,hideSLm;
	public int      slDelay;
	/// <summary>
	/// slSC and slSCdef both start at 1, within the 0.1 to 5 limits.
	/// </summary>
	public float    slSC         = 1f;
	public float    slSCdef      = 1f;
	public float    slSCmin      = 0.1f;
	public float    slSCmax      = 5f;
	public int      slRefCS;
	public bool     slSf;
	public int      slSt;
	public int      slRefCL1;
	public bool     slL1f;
	public int      slL1t;
	public int      slRefCL2;
	public bool     slL2f;
	public int      slL2t;
	public int      slRefCL3;
	public bool     slL3f;
	public int      slL3t;
	public int      slRefCL4;
	public bool     slL4f;
	public int      slL4t;
	public int      slRefPS      = 5333;
	public int      slRefPL1     = 5371;
	public int      slRefPL2     = 5261;
	public int      slRefPL3     = 5409;
	public int      slRefPL4     = 5173;
	public int[]    slDelayMPP;
	public int[]    dPdtMPP;
	public int[]    rvlvMPP;
	// S-L delay
	public bool     elVF;
	public bool     lv1f;
	public int      lv1t;
	public bool     lv2f;
	public int      lv2t;
	public bool     rvf;
	public int      rvt;
	public bool     LV1DF,LV2DF;
	/// <summary>
	/// Only the Max members get 80 here. paceDelay1, its Def and its Min start at 0, and the same
	/// goes for paceDelay2.
	/// </summary>
	public int      paceDelay1,paceDelay1Def,paceDelay1Min,paceDelay1Max=80;
	public int      paceDelay2,paceDelay2Def,paceDelay2Min,paceDelay2Max=80;
	public int      mppVN=7;
	/// <summary>
	/// The array sizes are the literals 7 and 3, equal to mppVN and mppRVLN but not read from them,
	/// so a count change means editing both. The bools start false.
	/// </summary>
	public bool[]   mppVF = new bool[7];
	public int      mppRVLN=3;
	public bool[]   mppRVLF = new bool[3];
	public bool     mppResetF,mppGUIF,mppVectorF,mppDelayF,mppRVLeadF,mppMeasureF,mppRVLVF,mppSyncAVF;
	public Rect     mppGuiRect,mppGuiRectG;
	public bool     mppGuiDragF;
	public Rect     mppVectorRect,mppVectorRectG;
	public bool     mppVectorDragF;
	public Rect     mppDelayRect,mppDelayRectG;
	public bool     mppDelayDragF;
	public Rect     mppRVLeadRect,mppRVLeadRectG;
	public bool     mppRVLeadDragF;
	public Rect     mppRVLVRect,mppRVLVRectG;
	public bool     mppRVLVDragF;
	public Rect     mppMeasureRect,mppMeasureRectG;
	public bool     mppMeasureDragF;
	public Rect     mppSyncAVRect,mppSyncAVRectG;
	public bool     mppSyncAVDragF;
	// states
	public int[]    pIdA;
	public int[]    pIdCT;
	public int[]    pIdV;
	// MEDSIM 
	public bool     loadedA;
	public bool     loadedCT;
	public bool     loadedV;
	public bool     loadedSAAV;
	// AP portal
	public bool     loadedASH=true,loadedCTSH=true,loadedVSH=true;
	// EP portal
	public bool     loadedAP;
	public bool     loadedCA;
	public bool     loadedVC;
	// calculate hood data
	public bool     calcHoodDataF;
	/// <summary>
	/// Nine neighbourhood lists, a CV, T and V list for each of A, CT and V, start empty.
	/// </summary>
	public System.Collections.ArrayList hoodCVA =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodTA  =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodVA  =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodCVCT=new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodTCT =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodVCT =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodCVV =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodTV  =new System.Collections.ArrayList();
	public System.Collections.ArrayList hoodVV  =new System.Collections.ArrayList();
	/// <summary>
	/// These three load flags start with an explicit false.
	/// </summary>
	public bool     loadedAllParts = false;
	public bool     loadedAllData = false;
	public bool     loadedAllUserLicences = false;
	//-------section: epg guide noise reduction-------------------------------
	// EP guide
	public bool     epgGuideF;
	/// <summary>
	/// Each guide section pairs a flag with SP and EP ints that start at 0.
	/// </summary>
	public int      epgGuideSP;
	public int      epgGuideEP;
	// Core studies
	public bool     epgSingleF;
	public bool     epgSingleTF;
	public int      epgSingleSP;
	public int      epgSingleEP;
	public bool     epgDualF;
	public bool     epgDualTF;
	public int      epgDualSP;
	public int      epgDualEP;
	// Overviews
	public bool     epgOverviewF;
	public int      epgSOverviewSP;
	public int      epgSOverviewEP;
	public int      epgDOverviewSP;
	public int      epgDOverviewEP;
	// Basic EP
	public bool     epgBasicF;
	public int      epgSBasicSP;
	public int      epgSBasicEP;
	public int      epgDBasicSP;
	public int      epgDBasicEP;
	// Troubleshooting
	public bool     epgTroubleF;
	public int      epgTroubleSP;
	public int      epgTroubleEP;
	// Clinical applications
	public bool     epgRAPF;
	public int      epgRAPSP;
	public int      epgRAPEP;
	// Complications
	public bool     epgCompF;
	public int      epgCompSP;
	public int      epgCompEP;
	// Maintenance
	public bool     epgMaintF;
	public int      epgMaintSP;
	public int      epgMaintEP;
	// SUmmary
	public bool     epgSummaryF;
	public int      epgSummarySP;
	public int      epgSummaryEP;
	// Knowledge check
	public bool     epgKnowledgeF;
	public int      epgKnowledgeSP;
	public int      epgKnowledgeEP;
	// chapters and manual
	public bool     epgSingleChaptersF;
	public bool     epgDualChaptersF;
	public bool     epgCasesF;
	public bool     epgAdditionalF;
	public bool     epgDisclaimerF;
	public bool     epgManualF;
	public bool     epgAboutF;
	// Epg Single parameter setting: mode =14
	public bool     epgSingleStatementOnce;
	// Epg Dual Parameter setting: mode = 15
	public bool     epgDualStatementOnce;
	public int      epgDualLowerMenuId;
	public int      epgDualLowerKnobRot;
	public bool     epgDualASensF;
	public bool     epgDualVSensF;
	public bool     epgDualAVIntF;
	public float    epgDualSAV;
	/// <summary>
	/// epgDualPAV at 170 fits both limit sets, 20 to 300 and 50 to 250. At a step of 10 the
	/// narrower set gives (250 − 50) / 10 = 20 steps.
	/// </summary>
	public float    epgDualPAV        = 170f;
	public float    epgDualPAVMinM    = 20f;
	public float    epgDualPAVMinA    = 50f;
	public float    epgDualPAVMaxM    = 300f;
	public float    epgDualPAVMaxA    = 250f;
	public float    epgDualPAVStep    = 10f;
	public bool     epgDualUpperRF;
	public bool     epgDualPVARPF;
	/// <summary>
	/// The upper rate starts at its A minimum of 110. From 110 to 230 in steps of 5 makes 24 steps,
	/// while the M minimum of 80 allows 30.
	/// </summary>
	public float    epgDualUpperR     = 110f;
	public float    epgDualUpperRMinA = 110f;
	public float    epgDualUpperRMinM = 80f;
	public float    epgDualUpperRMax  = 230f;
	public float    epgDualUpperRStep = 5f;
	/// <summary>
	/// PVARP at 300 lies within 150 to 500, which at steps of 10 makes 35 steps.
	/// </summary>
	public float    epgDualPVARP      = 300f;
	public float    epgDualPVARPMin   = 150f;
	public float    epgDualPVARPMax   = 500f;
	public float    epgDualPVARPStep  = 10f;
	public bool     epgDualATrackF;
	public bool     epgDualATrackOnF;
	public bool     epgDualSettingsF;
	public bool     epgDualSettingsMF;
	public bool     epgDualBlockPointF;
	public float    epgDualBlockPointST;
	public float    epgDualBlockPointDUR = 30f;
	public bool     epgDualRAPF;
	public bool     epgDualRAPBackF;
	public bool     epgDualModeF;
	public bool     epgDualModeBackF;
	public int      epgDualModeId;
	public bool     pathoLabelF;
	// Normal
	public bool     epgNormalF;
	// AVB3 - nCCA
	public bool     epgAVB3F;
	// SSS
	public bool     epgSSSF;
	// SB
	public bool     epgSBF;
	// kc
	public bool     enablePrevPagef,enableNextPagef,enableKCf,KCnoticeF,KCendNoticeF;
	// submit
	public bool     enableSubmitf;
	//-------end section: epg guide noise reduction-------------------------------
	// CSP
	public bool     cspF;
	public float    cspTimeScF    = 1f;
	public bool     cspSetNSHBPf,cspSetSHBPf,cspSetNSRBBPf,cspSetSRBBPf,cspSetNSLBBPf,cspSetSLBBPf,cspSetNSLAFPf,cspSetSLAFPf,cspSetNSLPFPf,cspSetSLPFPf,cspSetLVSPf;
	public bool     cspSetLeadF;
	public bool     cspNSHBPf,cspSHBPf,cspNSRBBPf,cspSRBBPf,cspNSLBBPf,cspSLBBPf,cspNSLAFPf,cspSLAFPf,cspNSLPFPf,cspSLPFPf,cspLVSPf,cspLVPf,cspRVPf;
	public int      cspNSHBid;
	public int      cspSHBid;
	public int      cspNSRBBid;
	public int      cspSRBBid;
	public int      cspNSLBBid;
	public int      cspSLBBid;
	public int      cspNSLAFid;
	public int      cspSLAFid;
	public int      cspNSLPFid;
	public int      cspSLPFid;
	public int      cspLVSid;
	public int      cspDV1;
	public bool     cspInsThreshF;
	public float    cspInsThresh  = 0.94f;
	// CScg Selection
	public bool     cspGuideF;
	public int      cspGuideSP;
	public int      cspGuideEP;
	// Practice casesell selection
	public bool     cspOverviewF;
	public int      cspOverviewSP;
	public int      cspOverviewEP;
	// Background
	public bool     cspLBBAPF;
	public int      cspLBBAPSP;
	public int      cspLBBAPEP;
	// Tools
	public bool     cspToolsF;
	public int      cspToolsSP;
	public int      cspToolsEP;
	// Imnplantation
	public bool     cspImplantationF;
	public int      cspImplantationSP;
	public int      cspImplantationEP;
	public bool     cspCaptureF;
	public int      cspCaptureSP;
	public int      cspCaptureEP;
	public bool     cspPlacementF;
	public int      cspPlacementSP;
	public int      cspPlacementEP;
	public bool     cspFixationF;
	public int      cspFixationSP;
	public int      cspFixationEP;
	public bool     cspImpedanceF;
	public int      cspImpedanceSP;
	public int      cspImpedanceEP;
	public bool     cspCOIF;
	public int      cspCOISP;
	public int      cspCOIEP;
	public bool     cspTestF;
	public int      cspTestSP;
	public int      cspTestEP;

	public bool     cspLAFPF;
	public int      cspLAFPSP;
	public int      cspLAFPEP;
	public bool     cspLPFPF;
	public int      cspLPFPSP;
	public int      cspLPFPEP;
	// Criteria
	public bool     cspCriteriaF;
	public int      cspCriteriaSP;
	public int      cspCriteriaEP;
	// Knowldge Check
	public bool     cspKnowledgeF;
	public int      cspKnowledgeSP;
	public int      cspKnowledgeEP;
	// chapters and manual
	public bool     cspChaptersF;
	public bool     cspAdditionalF;
	public bool     cspDisclaimerF;
	public bool     cspManualF;
	public bool     cspAboutF;
	// single-lead
	public bool     show15CSPGraph,hide15CSPGraph,showGraphPaper15CSP,hideGraphPaper15CSP;
	public bool     showCSPleadF,hideCSPleadF,resetCSPleadF;
	public bool     syncAVf;
	/// <summary>
	/// syncAVdelta starts at an explicit 0 within −100 to 100, and syncAVdeltaDef reads 0 as well.
	/// </summary>
	public int      syncAVdelta   = 0;
	public int      syncAVdeltaDef;
	public int      syncAVdeltaMin=-100;
	public int      syncAVdeltaMax= 100;
	/// <summary>
	/// Each of the four members here gets its own initializer. The value and its default sit at the
	/// 70 minimum of a 70 to 200 range.
	/// </summary>
	public int      syncAVdelayMin = 70,syncAVdelayMinDef = 70,syncAVdelayMinMin = 70,syncAVdelayMinMax = 200;
	public bool     caliperF;
	public bool     caliperModeF;
	public bool     setCaliperLabels;
	/// <summary>
	/// calN is 5 and aCal is 1, and the caliper arrays have no initializer.
	/// </summary>
	public int      calN          = 5;
	public int      aCal          = 1;
	public bool     showActiveCalipers,hideAllCalipers,hideInActiveCalipers,resetAllCalipers,setCaliperColF;
	public int      iCal;
	public bool[]   caliperPos1F,caliperPos2F,caliperPos1LabelF,caliperPos2LabelF;
	public Vector2[]caliperPos1,caliperPos2,caliperLabelPos;
	public int[]    caliperLms,caliperLpx;
	/// <summary>
	/// bloodflowDT and its first default are 50, the second default is 300, and all of them lie
	/// inside 0 to 500.
	/// </summary>
	public int      bloodflowDT   = 50;
	public int      bloodflowDTdef= 50;
	public int      bloodflowDTdef2=300;
	public int      bloodflowDTmax= 500;
	public int      bloodflowDTmin;
	public bool     bloodflowF    = false;
	public bool     bloodflowLF;
	public bool     showBloodflowL,hideBloodflowL;
	public bool     bloodflowRF;
	public bool     showBloodflowR,hideBloodflowR;
	public bool     Kf;
	public float    K   = 0;
	public float    Kdef= 0;
	/// <summary>
	/// Kmin/Kmax, Camin/Camax and Namin/Namax each span −1 to 1 with a step of 0.2, which gives 11
	/// positions including both ends. Each default is 0, the middle position.
	/// </summary>
	public float    Kmin=-1;
	public float    Kmax= 1;
	public float    Kstep=0.2f;
	public bool     Caf;
	public float    Ca   =0;
	public float    Cadef=0;
	public float    Camin=-1;
	public float    Camax= 1;
	public float    Castep=0.2f;
	public bool     Naf;
	public float    Na   =0;
	public float    Nadef=0;
	public float    Namin=-1;
	public float    Namax= 1;
	public float    Nastep=0.2f;
	// AP model
	public bool     APf;
	public bool     showAPCurve,hideAPCurve,resetAPCurve,applyAPCurve,exportAPCurve,setAPCurveGUI,modifiedAPCurve;
	/// <summary>
	/// APCurveId and its default are 4. APCurveIdStr is a separate literal that does not follow the
	/// id.
	/// </summary>
	public int      APCurveId   = 4;
	public int      APCurveIdDef= 4;
	public string   APCurveIdStr= "V";
	public float    apBaseX,apBaseY,apSizeX,apSizeY;
	public int      selectedCP;
	public bool     selectedCPf;
	// device finger printing
	public string   sysDate;
	public string   devName;
	public string   devModel;
	public string   devUID;
	public string   IPext;
	public string   OS;
	public string   Platform;
	public string   CPU;
	public int      nCPU;
	public int      Memory;
	public string   GD;
	public int      GDMemory;
	public string   GDvendor;
	public string   GDversion;
	public string   sysLanguage;
	public int      cDay;	// current day number from 1-31
	public int      cMonth;	// current month from January = 1 to December = 12
	public int      cYear;	// current year eg. 2009
	public Vector3[]actDirA;
	public Vector3[]actDirCT;
	public Vector3[]actDirV;
	public Rect     licenceViewRect;
	public Rect     licencePosRect;
	public int      licenceVW;
	public int      licenceVH;
	public int      licencePW;
	public int      licencePH;
	public Vector2  licenceSV;
	/// <summary>
	/// With no initializer this holds the enum's zero value, DeviceOrientation.Unknown.
	/// </summary>
	public DeviceOrientation deviceOrientation;
	// tooltips
	public bool     toolTipF;
	public string[] toolTipName;
	public int      nToolTips        = 145; // remember to update !!!!!!
	public bool     tutoTipError;
	public Rect     toolTipRectSmall;
	public Rect     toolTipRectLarge;
	public Rect     toolTipRect;
	// read speech
	public bool     voiceAtStart,voiceAtCPD;
	public bool     voiceF;
	public bool     voiceCPDStart,voiceCPDStarted,voiceCPDStop;
	public bool     voiceTextStarted,voiceTextStop,voiceTextStart,voiceTextError;
	public bool     voiceActStarted,voiceActStop,voiceActStart,voiceActError;
	public bool     voiceNoAct;
	// inApps
	// main tutorial menu
	public bool     inAppGuiF;
	public bool     inAppCancelF,inAppSubmitF;
	public bool     runInBgndF;
	// packages
	public int      inAppPackageId;
	public bool     inAppPackageF;
	public bool     inAppECGF;
	public bool     inAppPACF;
	public bool     inAppCEPF;
	public bool     inAppPROF;
	public bool     inAppVETeF;
	public bool     inAppVETaF;
	public bool     inAppVETPROF;
	public bool     inAppBundleF;
	// therapy modes
	public bool     inAppBF;
	public bool     inAppCAF;
	public bool     inAppAVBF;
	public bool     inAppAAF;
	public bool     inAppSVTF;
	public bool     inAppWPWF;
	public bool     inAppVAF;
	// cardiomyopathy
	public bool     inAppIIF;
	// equipment and emr
	public bool     inAppMiscF;
	// titels in purchase portal
	public int      inAppTutorialId;
	public int      inAppTutorialGrouplId;
	// Process scene
	public bool     PSF;
	// Transfer soluiton
	public bool     psTF;
	public bool     startLoadPSScene;
	public bool     psLoadedASH;
	public bool     psLoadedVSH;
	public bool     resetPS;
	public int[]    psTargetPathoMenuId;
	public int      psTargetPathoSelectedId = 5; // standard patho to be loaded later dominant MI
	public bool     psMatchF;
	public float    magicN       = 200f;
	/// <summary>
	/// loadDataF starts true, while magicN above is 200.
	/// </summary>
	public bool     loadDataF    = true;
} // section-Global
