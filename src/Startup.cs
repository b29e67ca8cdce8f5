using UnityEngine;
using System.Collections;
using System.Threading;
using System;
using System.Globalization;

public class Startup : MonoBehaviour {
/////////////////////////////////////////////////////////////////////

	private GameObject					cam;
	private GameObject					dummyCam;
	private GameObject					orthoCam;
	private Global						glo;							// refers to Global class
	private Col							col;							// refers to Col class/script
	private WWWUser						use;							// refers to WWWUser class
	private TutoNames					nam;							// refers to TutoNames class
	private WWWTutoText					wwwTex;							// refers to WWWTutoText class


	// epi URLs
	private string						URLepi  = "webgl-host.example/epi/";
	private string						URLepiFD  = "webgl-host.example/fd/";
	private string						URLepiTest  = "webgl-host.example/test/";
	private string						URLschi = "webgl-host.example/talteren/";
	private string						URLbsc  = "webgl-host.example/zalbefen/";
	private string						URLmdtEPG  = "webgl-host.example/melvaria/epg/";
	private string						URLmdtEPG2  = "webgl-host.example/melvaria/epg2/";
	private string						URLmdtCSP  = "webgl-host.example/melvaria/csp/";


	// mobile scaling factors
	private float						iPhoneSc = 1.45f;
	private float						iPadSc = 1.3f;
	private float						andrSc = 1.3f;
	private int							webglBS = 20;
	private int							webglSP = 4;
	private float						webglFS = 0.8f;

	private GUIStyle					gstyle;							// contains all the GUI styles
	private float						iosSc;							// scaling factor iOS

/////////////////////////////////////////////////////////////////////

	void Awake() {
		// Fixing the culture to en-US keeps number parsing and formatting with a dot decimal
		// separator regardless of device locale.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");						// neccessary on portable

		// get the reference to the glo, col, TutoNames, and WWW script
		glo = GetComponent<Global> ();
		col = GetComponent<Col> ();
		wwwTex = GetComponent<WWWTutoText>();
		nam = GetComponent<TutoNames> ();
		use = GetComponent<WWWUser> ();
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");
		dummyCam = GameObject.Find ("/MainCamera/DummyCamera");
		orthoCam = GameObject.Find ("/MainCamera/OrthoCamera");

		// download external IP, international and US user licences
		StartCoroutine(use.readExternalIP());
		StartCoroutine(use.readIPLicences());
		StartCoroutine(use.readSULicences());
		StartCoroutine(use.readTULicences());
		StartCoroutine(use.readMULicences());
		StartCoroutine(use.readBULicences());

		// get device properties
		glo.devModel = SystemInfo.deviceModel;
		glo.CPU = SystemInfo.processorType;

		// if platform is iPhone / iPad
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			glo.gyroF = true;
			glo.indexF = true;
			glo.toolTipF = true;
			glo.speedCam45 = glo.speedCam45ep;
			glo.speedCam360 = glo.speedCam360ep;
			glo.setCamF = true;
			glo.autoCamF = false;
			glo.productTag = 17;

			// iOS Free app
			glo.userName = "iOS vEPG";
			glo.version = glo.versionEPG;

			// productTag was just set to 17, so only the first branch runs here; the others keep
			// the per-edition voice settings aligned with the WebGL branches.
			if(glo.productTag == 17) {
				glo.userTag = 0;
				// IGNORE voice
				glo.voiceAtStart = false;
				glo.voiceAtCPD = false;
				glo.singleECGloc = 0;
			} else if(glo.productTag == 18){
				glo.userTag = 0;
				// IGNORE voice
				glo.voiceAtStart = false;
				glo.voiceAtCPD = false;
				glo.singleECGloc = 0;
			} else {
				glo.userTag = 0;
				// acquisition
				glo.voiceAtStart = true;
				glo.voiceAtCPD = true;
				glo.singleECGloc = 1;
			}

			glo.lockTag = 1;
			glo.userLogin = "";

			glo.tutoLevelAccessF = false;
			glo.tutoMCQtestF = true;
			if(glo.devModel.Contains("iPhone")) {
				iosSc = iPhoneSc;
			} else if(glo.devModel.Contains("iPad")) {
				iosSc = iPadSc;
			} else {
				iosSc = iPadSc;
			}

			// iPad - zoomScale
			if(glo.devModel.Contains("iPad")) {
				glo.zoomScale = 10.0f;		// inset lerp distance % (x 1/10)
			} else {
				glo.zoomScale = 1.0f;
			}

		// if platform is Android
		} else if(Application.platform == RuntimePlatform.Android) {
			glo.gyroF = true;
			glo.indexF = true;
			glo.toolTipF = true;
			glo.speedCam45 = glo.speedCam45ep;
			glo.speedCam360 = glo.speedCam360ep;
			glo.setCamF = true;
			glo.autoCamF = false;
			glo.productTag = 17;

			// Android Free app
			glo.userName = "Android vEPG";
			glo.version = glo.versionEPG;

			if(glo.productTag == 17) {
				glo.userTag = 0;
				// IGNORE voice
				glo.voiceAtStart = false;
				glo.voiceAtCPD = false;
				glo.singleECGloc = 0;
			} else if(glo.productTag == 18){
				glo.userTag = 0;
				// IGNORE voice
				glo.voiceAtStart = false;
				glo.voiceAtCPD = false;
				glo.singleECGloc = 0;
			} else {
				glo.userTag = 0;
				// acquisition
				glo.voiceAtStart = true;
				glo.voiceAtCPD = true;
				glo.singleECGloc = 1;
			}

			glo.lockTag = 1;
			glo.userLogin = "";

			glo.tutoLevelAccessF = false;
			glo.tutoMCQtestF = true;
		
		// if platform is WebGL
		// set the appropriate variables depending on the current URL
		} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
			glo.gyroF = false;				// THIS IS NOT A GYRO DEVICE
			string url = Application.absoluteURL;

			// The level id is parsed from the lid value up to the next '&' or '#'; a non-numeric
			// value gives level 0.
			if(url.IndexOf("?lid=") != -1) {
				string lid = url.Substring(url.IndexOf("?lid=")+5).Split('&', '#')[0];
				int lidVal;
				glo.tutoLevelIDfromURL = int.TryParse(lid, NumberStyles.Integer, CultureInfo.InvariantCulture, out lidVal) ? lidVal : 0;
			} else {
				glo.tutoLevelIDfromURL = 0;
			}
			Debug.Log("tutorial level = " + glo.tutoLevelIDfromURL.ToString());

			// Each branch sets the edition from the hosting path; a URL matching none leaves the
			// values from Global untouched, and checkPirate later flags it.
			if(isHostedAt(url, URLepi) || isHostedAt(url, URLepiTest)) {
				glo.productTag = 3;
				glo.userTag = 0;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "WebGL User";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = true;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionG;
				glo.singleECGloc = 1;

			} else if(isHostedAt(url, URLepiFD)) {
				glo.productTag = 15;
				glo.userTag = 0;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "FreeDemo User";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = true;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionG;
				glo.singleECGloc = 1;

			} else if(isHostedAt(url, URLschi)) {
				glo.productTag = 15;
				glo.userTag = 1;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "DistributorA User";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = true;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionG;
				glo.singleECGloc = 1;
			} else if(isHostedAt(url, URLbsc)) {
				glo.productTag = 15;
				glo.userTag = 15;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "DistributorB User";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = true;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionG;
				glo.singleECGloc = 1;
			} else if(isHostedAt(url, URLmdtEPG) || isHostedAt(url, URLmdtEPG2)) {
				glo.productTag = 17;
				glo.userTag = 0;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "WebGL vEPG";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = false;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionEPG;
				glo.singleECGloc = 2;		// glo.melvariaHR-true else false
			} else if(isHostedAt(url, URLmdtCSP)) {
				glo.productTag = 18;
				glo.userTag = 0;
				glo.lockTag = 1;
				glo.userLogin = "";
				glo.userName = "WebGL vCSP";
				glo.indexF = true;
				glo.toolTipF = true;
				glo.autoCamF = false;
				glo.setCamF = true;
				glo.voiceAtStart = false;
				glo.tutoLevelAccessF = false;		// part-specific levels
				glo.version = glo.versionCSP;
				glo.singleECGloc = 2;		// glo.melvariaHR-true else false
			}
		} else {
			glo.indexF = true;
			glo.gyroF = false;				// THIS IS NOT A GYRO DEVICE
			glo.toolTipF = true;
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			glo.version = glo.versionG;		// App name and version
			glo.singleECGloc = 1;
			glo.setCamF = false;
			glo.autoCamF = false;

			// REPLAY ONLY SET values
			if(glo.pathoVisF) {								// action tagged as partner user (productTag = 7)
				glo.productTag = 7;
				glo.userTag = 1;							// legacy partner tag
				glo.lockTag = 1;							// LOCKING tag
			} else {
				glo.productTag = 3;							// Test Application Tag
				glo.userTag = 0;							// User Tag, 0 Replay
				glo.lockTag = 1;							// Replay lock 0 unlocked, 1 locked
			}
			glo.userLogin = "";								// user login is defined externally

			if(glo.pathoVisF) {
				glo.userName = "4D-ECG Test";
			} else if(Application.platform == RuntimePlatform.OSXPlayer) {
				glo.userName = "macOS User";
			} else if(Application.platform == RuntimePlatform.WindowsPlayer) {
				glo.userName = "WINDOWS User";
			} else {
				glo.userName = "Base User";
			}

			glo.speedCam45 = glo.speedCam45ep;
			glo.speedCam360 = glo.speedCam360ep;

			glo.downloadVersionWWW = true;

		}

		glo.userDay = 0;
		glo.userMonth = 0;
		glo.userYear = 0;
		glo.appLicenceDays = 0;
		glo.userCountry = "";

		glo.tutoLevelId = 0;
		glo.tutoLevelMax = 0;
		glo.tutoLevelTotal = 1;

		glo.guiF = true;
	}

/////////////////////////////////////////////////////////////////////

	void Start() {
		setBgnd ();
///////////// Language managemement /////////////////////

		use.readSystemData();
		// readSystemData must run before this test because it decides noInternetF; offline falls
		// back to language 0 with default names.
		if(glo.noInternetF) {
			glo.sysLanguageId = 0;
			glo.languageId = 0;		// If there is no internet..
									// make sure we simply load text
									// with nam.default (language Id) = 0
									// without any GUI, default button names
		} else {

			// internet is available, read SYSTEM LANGUAGE
			glo.sysLanguage = Application.systemLanguage.ToString();

			// French and Italian are offered only for productTag 17, Chinese for any tag except
			// 16; everything else unlisted falls back to 0.
			if(glo.sysLanguage == "French" && glo.productTag == 17) {
				glo.sysLanguageId = 1;
				glo.languageId = 1;
			} else if(glo.sysLanguage == "Italian" && glo.productTag == 17) {
				glo.sysLanguageId = 3;
				glo.languageId = 3;
			} else if(glo.sysLanguage == "Spanish") {
				glo.sysLanguageId = 4;
				glo.languageId = 4;
			} else if(glo.sysLanguage == "German") {
				glo.sysLanguageId = 2;
				glo.languageId = 2;
			} else if(glo.sysLanguage == "Greek") {
				glo.sysLanguageId = 5;
				glo.languageId = 5;
			} else if((glo.sysLanguage == "Chinese" || glo.sysLanguage == "ChineseSimplified" || glo.sysLanguage == "ChineseTraditional") && (glo.productTag != 16)) {
				glo.sysLanguageId = 6;
				glo.languageId = 6;
			} else {
				glo.sysLanguageId = 0;
				glo.languageId = 0;
			}
		}
		glo.loadingLanguageF = true;
		glo.initTipF = true;
		glo.initGUIF = true;
		glo.initTextF = true;
		glo.initMCQF = true;
		glo.updateAfterLanguageF = false;
		glo.finishedLoadingLanguageF = false;
		// These flags mark the loads as pending; finishedLoadingLanguageF gates the go step in
		// Update until the text coroutines complete.
		StartCoroutine(wwwTex.initGUI(glo.languageId));
		StartCoroutine(wwwTex.initTip(glo.languageId));
		StartCoroutine(wwwTex.initMCQ(glo.languageId));

		// 2. TEXT
		StartCoroutine(wwwTex.initText(glo.languageId));

		// 3. Update Default Names - IN ENGLISH 
		nam.initNames();


////////////// resets everything ////////////////////////////
// including zooming, togglebuttons, ortho camera, GUI and ECG layouts

		StartCoroutine(resetScreen());

		glo.downloadMOTDWWW = true;
///////////// Application run in background /////////////////////

		glo.runInBgndF = false;
		Application.runInBackground = glo.runInBgndF;


///////////// FULL Screen toggle managemement /////////////////////

		glo.fullScreenM = Screen.fullScreenMode;
		
	}


/////////////////////////////////////////////////////////////////////


	void Update() {
		// SET loadedAllParts
		if(!glo.loadedAllParts) {
			if(glo.loadedA && glo.loadedCT && glo.loadedV) {
					glo.loadedAllParts = true;
			}
		}
		
		// SET loadedAllData
		if(!glo.loadedAllData) {
			if(glo.loadedSAAV && glo.loadedAP && glo.loadedASH && glo.loadedCTSH && glo.loadedVSH && glo.loadedCA) {
				glo.loadedAllData = true;
			}
		}
		
		// SET LICENCES
		if(!glo.loadedAllUserLicences) {
			if(glo.sulLoadedF && glo.mulLoadedF && glo.tulLoadedF && glo.bulLoadedF && glo.ipLoadedF) {
					glo.loadedAllUserLicences = true;
			}
		}

		// ACTIVATE noInternet flag
		if(glo.sulError || glo.mulError || glo.tulError || glo.bulError || glo.ipError || glo.extIPError) {
			if(!glo.allowStandaloneF) {
				glo.noInternetF = true;
				glo.noInternetNoticeF = true;
			}
		}

		// GO through if
		if(!glo.go) {
			if(glo.loadedAllParts && glo.loadedAllData && glo.finishedLoadingLanguageF) {
	
//////////////////////////////////////////////////////////////////////

/////// check the hosting URL on WebGL
					if(Application.platform == RuntimePlatform.WebGLPlayer) {
						// Checked once, after parts, data and language texts are loaded, because
						// pirateNotice reads glo.guiName and needs the loaded GUI texts.
						if(!glo.checkedPirateF) {
							checkPirate();
							glo.checkedPirateF = true;
						}
					} else {
						glo.pirateF = false;
					}
	
//////////////////////// PROCEED BUTTON ////////////////////////////

					// NO STAT
					if(!glo.pirateF) {
						if(glo.acceptLicence) {
							// appST is taken only at the first accepted pass, so elapsed-time
							// uploads and the trial limit all count from licence acceptance, not
							// from app launch.
							if(!glo.appSTF) {
								glo.appSTF = true;
								glo.appST = Time.realtimeSinceStartup;
								glo.appSTw = glo.appST;
								glo.tutoLevelST = glo.appST;
							}

							// MOBILE
							if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
								if(glo.productTag == 17) {
									use.validateMDTEPG();
								} else if(glo.productTag == 18) {
									use.validateMDTCSP();
								} else {
									use.validateApp();
								}
								glo.securityPassF = true;
								glo.starterSplashF = true;

							
							// STANDALONE
							} else {
								if(glo.pathoVisF) {			// 4D-ECG User
									glo.securityPassF = true;
									if(Application.platform == RuntimePlatform.WebGLPlayer) {
										glo.resetScreen = true;			// SPECIAL RESET
									}

								} else {					// REGULAR USERS
									if(glo.productTag == 15) {				// FREE DEMO User
										use.validateFDUser();
										glo.securityPassF = true;
										if(Application.platform == RuntimePlatform.WebGLPlayer) {
											glo.resetScreen = true;			// SPECIAL RESET
										}
										glo.disclaimerNoticeF = true;
									} else if(glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {				// MELVARIA
										use.validateApp();
										glo.securityPassF = true;
										if(Application.platform == RuntimePlatform.WebGLPlayer) {
											glo.resetScreen = true;			// SPECIAL RESET
										}
										glo.starterSplashF = true;
									} else if(glo.productTag == 17) {		// EPG User
										use.validateMDTEPG();
										glo.securityPassF = true;
										if(Application.platform == RuntimePlatform.WebGLPlayer) {
											glo.resetScreen = true;			// SPECIAL RESET
										}
										glo.starterSplashF = true;
									} else if(glo.productTag == 18) {		// CSP User
										use.validateMDTCSP();
										glo.securityPassF = true;
										if(Application.platform == RuntimePlatform.WebGLPlayer) {
											glo.resetScreen = true;			// SPECIAL RESET
										}
										glo.starterSplashF = true;
									// ALL STANDALONE USERS
									} else {
										use.validateDefaultUser();
										glo.securityPassF = true;
										if(Application.platform == RuntimePlatform.WebGLPlayer) {
											glo.resetScreen = true;			// SPECIAL RESET
										}
										glo.starterSplashF = true;
									}
								}

							// here close the standalone else..
							}

							glo.go = true;

						} else if(glo.cancelLicence) {					// already set false by licence button
							glo.cancelLicenceWWW = true;
						}
					}										
	
	
//////////////////////////////////////////////////////////////////////
			// close loaded parts if here
			}
		// close go if here
		} else {

//////////////////////////////////////////////////////////////////////


			if(glo.appSTF && Time.realtimeSinceStartup > glo.appST) {
			
				if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					if(glo.productTag == 10 && !glo.checkedIPF) {		// only check for MELVARIA
						if(glo.ipLoadedF && glo.extIPLoadedF) {
							StartCoroutine(use.validateIP());
						}
					}

					// Uploads when the elapsed whole seconds are a multiple of iOSDataDur;
					// uploadAppR is re-armed on any other second, so each multiple triggers one
					// upload even though Update runs many times within that second. A zero
					// iOSDataDur would throw on the modulo.
					if(Mathf.FloorToInt(Time.realtimeSinceStartup - glo.appST) % glo.iOSDataDur == 0) {
						if(glo.uploadAppR) {
							StartCoroutine(use.uploadUserData());
							glo.uploadAppR = false;
						}
					} else {
						glo.uploadAppR = true;
					}

				} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
					if(!glo.checkedIPF) {
						if(glo.ipLoadedF && glo.extIPLoadedF) {
							StartCoroutine(use.validateIP());
						}
					}
					// Same one-upload-per-period latch as on mobile, keyed on webGLDataDur, e.g.
					// with 60 uploads happen at 0, 60, 120 s after acceptance.
					if(Mathf.FloorToInt(Time.realtimeSinceStartup - glo.appST) % glo.webGLDataDur == 0) {
						if(glo.uploadWebGLR) {
							StartCoroutine(use.uploadUserData());
							glo.uploadWebGLR = false;
						}
					} else {
						glo.uploadWebGLR = true;
					}
					if(glo.trialF || glo.productTag == 3 || glo.productTag == 15) {
						// uploadOnceTrial makes the trial-end upload and notice fire only once,
						// after trialQuitDur seconds from licence acceptance.
						if(Time.realtimeSinceStartup - glo.appST > glo.trialQuitDur && glo.uploadOnceTrial) {
							StartCoroutine(use.uploadUserData());
							glo.trialQuitNoticeF = true;
							glo.uploadOnceTrial = false;
						}
					}

				} else {
					if(!glo.checkedIPF) {
						if(glo.ipLoadedF && glo.extIPLoadedF) {
							StartCoroutine(use.validateIP());
						}
					}
					if(glo.trialF || glo.productTag == 3 || glo.productTag == 15) {
						if(Time.realtimeSinceStartup - glo.appST > glo.trialQuitDur && glo.uploadOnceTrial) {
							StartCoroutine(use.uploadUserData());
							glo.trialQuitNoticeF = true;
							glo.uploadOnceTrial = false;
						}
					}
				}
			}



			if(glo.resetScreen) {
				glo.resetScreen = false;				// one time only
				StartCoroutine(resetScreen());			// required for WebPlayer if License accepted prior resetScren()
			}

			// extra resetScreen
			if(glo.resetScreen2) {
				glo.resetScreen2 = false;				// one time only
				StartCoroutine(delayedReset());			// required for WebPlayer if License accepted prior resetScren()
			}

			// update ECGtiles
			if(glo.resetECGtiles) {
				resetECGtiles();
				glo.resetECGtiles = false;			// always set false after being processed once
			}

			/////////////// TOGGLE FULL SCREEN managemement

			if(Application.platform == RuntimePlatform.WebGLPlayer) {

				// Only the transition from full-screen window back to windowed triggers the reset,
				// and the second delayed reset re-reads the size after the browser has settled,
				// one second later.
				if(glo.fullScreenM != Screen.fullScreenMode && glo.fullScreenM == FullScreenMode.FullScreenWindow && Screen.fullScreenMode == FullScreenMode.Windowed) {
					glo.fullScreenAppF = false;

					// delayed reset
					glo.resetScreen = true;
					glo.resetScreen2 = true;

					// when full screen mode was left
					// manipulate pause screen to make scrollLines visible
					if(glo.pauseS) {
						glo.pauseS = false;
						glo.ecgPaperF = true;
						glo.hideScrollLines = true;
					}


				}
			}

		}

	}

/////////////////////////////////////////////////////////////////////

	void OnGUI() {
		GUI.skin = glo.epiSkin;
		if(Application.platform == RuntimePlatform.WebGLPlayer) {
			if(glo.pirateF) {
				pirateNotice ();
			}
		}

		if(glo.loadingLanguageF) {
			languageNotice();
		}


		if(glo.go) {
			if(glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18) {
				if(glo.iOSonce) {
					// must be SET as soon as we can hold the device !!
					glo.deviceOrientation = Input.deviceOrientation;
					glo.iOSonce = false;
				}
			}
		}
	}

/////////////////////////////////////////////////////////////////////


	IEnumerator delayedReset() {
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(resetScreen());
	}


	IEnumerator resetScreen() {


		// GLO

		////// for ALL MOBILE

		if(Application.platform == RuntimePlatform.IPhonePlayer) {

			glo.resX = Screen.currentResolution.width;		// full resolution
			glo.resY = Screen.currentResolution.height;		//
			// Floor keeps the ratio a float division, e.g. 2436/1125 ≈ 2.17.
			glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);

			// portrait..
			if(Screen.currentResolution.height > Screen.currentResolution.width) {
				// Button size scales from a 1080-pixel short side, e.g. bsDef 20 at iosSc 1.45 on
				// a 1125-wide portrait screen gives round(1.45*20*1125/1080) = 30.
				glo.bs = Mathf.RoundToInt(iosSc * glo.bsDef * glo.resX / 1080);
				glo.sp = Mathf.RoundToInt(iosSc * glo.spDef * glo.resX / 1080);
			// landscape..
			} else {
				glo.bs = Mathf.RoundToInt(iosSc * glo.bsDef * glo.resY / 1080);
				glo.sp = Mathf.RoundToInt(iosSc * glo.spDef * glo.resY / 1080);
			}
		} else if(Application.platform == RuntimePlatform.Android) {

			glo.resX = Screen.currentResolution.width;		// full resolution
			glo.resY = Screen.currentResolution.height;		//
			glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);

			// portrait..
			if(Screen.currentResolution.height > Screen.currentResolution.width) {
				glo.bs = Mathf.RoundToInt(andrSc * glo.bsDef * glo.resX / 1080);
				glo.sp = Mathf.RoundToInt(andrSc * glo.spDef * glo.resX / 1080);
				// landscape..
			} else {
				glo.bs = Mathf.RoundToInt(andrSc * glo.bsDef * glo.resY / 1080);
				glo.sp = Mathf.RoundToInt(andrSc * glo.spDef * glo.resY / 1080);
			}

		} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
			
			// calc effective screen resolution
			glo.resX = Screen.width;
			glo.resY = Screen.height;
			glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);
			// WebGL sizes scale with canvas height against resWebY, e.g. 20*900/1080 rounds to 17
			// when resWebY is 1080.
			glo.bs = Mathf.RoundToInt(webglBS * glo.resY / glo.resWebY);
			glo.sp = Mathf.RoundToInt(webglSP * glo.resY / glo.resWebY);

		} else if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer) {

			glo.bs = Mathf.RoundToInt(glo.bsDef * Screen.currentResolution.height/1080f);
			glo.sp = Mathf.RoundToInt(glo.spDef * Screen.currentResolution.height/1080f);

			if(glo.fullScreenAppF) {			// it was free full screen, glo.dualScreenF should always be false
				glo.resX = Screen.currentResolution.width;
				glo.resY = Screen.currentResolution.height;
				glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);
			} else if(glo.dualScreenF) {		// full-windowed screen
				// Dual screen spans two monitor widths minus a border of one bs on each side.
				glo.resX = 2 * Screen.currentResolution.width - (2 * glo.bs);
				glo.resY = Screen.currentResolution.height - (2 * glo.bs);
				glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);
			} else {							// full-windowed full screen
				glo.resX = Screen.currentResolution.width - (2 * glo.bs);
				// Windowed mode leaves 2 bs horizontally and 6 bs vertically for borders and
				// window chrome.
				glo.resY = Screen.currentResolution.height - (6 * glo.bs);
				glo.resAR = Mathf.Floor(glo.resX)/Mathf.Floor(glo.resY);
				// For logged-in users outside the listed editions the width is capped at resXmax,
				// and the height follows the aspect ratio so the shape is kept.
				if(glo.loggedinF && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.productTag != 18 && glo.productTag != 1 && glo.productTag != 2 && glo.productTag != 12 && glo.productTag != 4) {
					if(glo.resX > glo.resXmax) {
						glo.resX = glo.resXmax;
						glo.resY = Mathf.FloorToInt(Mathf.Floor(glo.resX)/glo.resAR);
						glo.resLimitNoticeF = true;
					}
				}
			}
		}

		// SCALE FONT
		setFontScale();
		glo.tutoTextScrollSetF = true;

		// set applicaton resolution must be done after reading REZ_X etc.
		// if applicationResolution is changed, we run it at any rate..
		if(glo.fullScreenAppF) {
			Screen.SetResolution(glo.resX, glo.resY, FullScreenMode.FullScreenWindow);
		} else if(glo.dualScreenF) {
			Screen.SetResolution(glo.resX, glo.resY, FullScreenMode.Windowed);
		} else if(Application.platform != RuntimePlatform.WebGLPlayer){
			Screen.SetResolution(glo.resX, glo.resY, FullScreenMode.Windowed);
		}
		glo.fullScreenM = Screen.fullScreenMode;

		// CAMERA - set ortho camera to automatically match screen space
		// now that we know the actual screen resolution
		float rectPosX = orthoCam.GetComponent<Camera>().rect.position.x;
		float rectPosY = orthoCam.GetComponent<Camera>().rect.position.y;
		// The ortho camera rect width is set to the aspect ratio itself and its orthographic size
		// to half of resY*10, so one screen pixel maps to ten world units vertically.
		float rectSizeX = glo.resAR;
		float rectSizeY = orthoCam.GetComponent<Camera>().rect.height;
		orthoCam.GetComponent<Camera>().rect = new Rect(rectPosX, rectPosY, rectSizeX, rectSizeY);

		orthoCam.GetComponent<Camera>().orthographicSize = glo.resY * 10f / 2f;

		/////// layout and resources

		StartCoroutine(resetLayout());
		yield return new WaitForEndOfFrame();
	}

/////////////////////////////////////////////////////////////////////

	IEnumerator resetLayout() {

		// FOR ALL DEVICE
		glo.bsL = Mathf.FloorToInt((glo.resY - (3 * glo.bs))/glo.nofSimControls);

		// sizes - WINDOWS
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			glo.titleSize = glo.bsL - (2 * glo.sp);
		} else {
			glo.titleSize = glo.bs;
		}
		if(glo.fullScreenSimF) {
			glo.resEPX = glo.resX - (2 * glo.sp);
		} else if(glo.tuto15CSPF) {
			glo.resEPX = Mathf.FloorToInt(3f * (glo.resX - (3 * glo.sp)) / 4f);
		} else {
			glo.resEPX = Mathf.FloorToInt((glo.resX - (3 * glo.sp))/2f);
		}
		glo.resEPY = glo.resY - glo.titleSize - (3 * glo.sp);

		// ECG TEXT
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			glo.resTextX = 21 * glo.bs;
			if(glo.devModel.Contains("iPhone")) {
				glo.resTextYt = 9 * glo.bs;
			} else {
				glo.resTextYt = 10 * glo.bs;
			}
			glo.resTextYa = 11.5f * glo.bs;
			glo.resTextY = glo.resTextYt + glo.resTextYa + glo.titleSize + (4 * glo.sp);
		} else {
			glo.resTextX = 22 * glo.bs;
			glo.resTextYt = 11.5f * glo.bs;
			glo.resTextYa = 11.5f * glo.bs;
			glo.resTextY = glo.resTextYt + glo.resTextYa + glo.titleSize + (4 * glo.sp);
		}


		// ALL ECG resources areas
		if(glo.fullScreenECGF) {		// FULL SCREEN ECG
			if(glo.tuto13EGMF) {
				glo.resECGX = glo.resX - (6 * glo.bs) - (2 * glo.sp);
			} else {
				glo.resECGX = glo.resX - (4 * glo.bs) - (2 * glo.sp);
			}
			// ECG area keeps its aspect ratio; if the height from width overflows the space it is
			// clamped and the width recomputed from height, e.g. width 1600 at ratio 2 gives 800,
			// capped to 700 gives width 1400.
			glo.resECGY = Mathf.FloorToInt(Mathf.Floor(glo.resECGX)/glo.resECGLratio);
			if(glo.resECGY > glo.resY - glo.titleSize - glo.bs - (4 * glo.sp)) {
				glo.resECGY = glo.resY - glo.titleSize - glo.bs - (4 * glo.sp);
				glo.resECGX = Mathf.FloorToInt(Mathf.Floor(glo.resECGY) * glo.resECGLratio);
			}
			// resECGsf is the ratio of the drawn ECG width to its reference width and scales the
			// grid squares below.
			glo.resECGsf = Mathf.Floor(glo.resECGX)/Mathf.Floor(glo.resECGXnl);

		} else if(glo.dualScreenF) {	// DUAL SCREEN ECG
			glo.resECGX = glo.resEPX;
			glo.resECGY = Mathf.FloorToInt(Mathf.Floor(glo.resECGX)/glo.resECGLratio);
			if(glo.resECGY > glo.resEPY) {
				glo.resECGY = glo.resEPY;
				glo.resECGX = Mathf.FloorToInt(Mathf.Floor(glo.resECGY) * glo.resECGLratio);
			}
			glo.resECGsf = Mathf.Floor(glo.resECGX)/Mathf.Floor(glo.resECGXnl);
		} else {						// NORMAL WINDOWED
			if(glo.tuto15CSPF) {
				glo.resECGX = Mathf.FloorToInt((1f) * (glo.resX - (3 * glo.sp))/4);
				glo.resECGY = Mathf.FloorToInt(Mathf.Floor(glo.resECGX)/glo.resECGNratioCSP);
			} else {
				glo.resECGX = glo.resEPX;
				glo.resECGY = Mathf.FloorToInt(Mathf.Floor(glo.resECGX)/glo.resECGNratio);
			}
			if(glo.resECGY > glo.resEPY) {
				glo.resECGY = glo.resEPY;
				if(glo.tuto15CSPF) {
					glo.resECGX = Mathf.FloorToInt(Mathf.Floor(glo.resECGY) * glo.resECGNratioCSP);
				} else {
					glo.resECGX = Mathf.FloorToInt(Mathf.Floor(glo.resECGY) * glo.resECGNratio);
				}
			}
			if(glo.tuto15CSPF) {
				glo.resECGsf = Mathf.Floor(glo.resECGX)/Mathf.Floor(glo.resECGXnCSP);
			} else {
				glo.resECGsf = Mathf.Floor(glo.resECGX)/Mathf.Floor(glo.resECGXn);
			}
		}


		// update ECG Tiles
		glo.ecgSquareSC = glo.ecgSquare * glo.resECGsf * glo.ecgSpeedR;
		// Tile counts are fractional: the ECG area divided by the scaled grid square, whose size
		// also tracks the paper speed ratio.
		glo.ecgTilesX = glo.resECGX / glo.ecgSquareSC;
		glo.ecgTilesY = glo.resECGY / glo.ecgSquareSC;

		// set panel horizontal shift for compatibility with fullScreenMode
		// iPhone has the shortest available resolution (320 x 480) landscape, we need a larger shift 
		// PADs have a larger available resolution
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if(glo.devModel.Contains("iPhone")) {
				glo.ecgXs = (glo.resEPX / 2f) - (5 * glo.bsL);
			} else {
				glo.ecgXs = (glo.resEPX / 2f) - (3 * glo.bsL);
			}
		} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
			glo.ecgXs = (glo.resEPX / 2f) - (2 * glo.bsL);
		} else {
			glo.ecgXs = (glo.resEPX / 2f) - (glo.bsL);
		}
		glo.ecgTilesXs = glo.ecgXs / glo.ecgSquareSC;

		glo.pauseHeight = 5 * glo.bs;

/////				CALL FOR RECT UPDATE FIRST FRAME

		glo.resetRectF = true;
		glo.resetGraph = true;
		glo.resetAPcolBarF = true;
		if(glo.ecgTestActiveF) {			// ALLOWS ECG TEST BARS TO BE REDRAWN..
			glo.ecgTestResetLayoutF = true;
		}

		// gets the menu back on the screen (if license previously done)
		if(!glo.acceptLicence) {
			glo.licenceWWW = false;
			glo.acceptLicence = true;
		}

		yield return 0;

	}



	/// <summary>
	/// Recomputes only the tile grid and horizontal shift without changing the layout sizes;
	/// non-iPhone mobiles use 2 bsL here but 3 bsL in resetLayout.
	/// </summary>
	void resetECGtiles() {

		// ALL ECG resources areas

		// update ECG Tiles
		glo.ecgSquareSC = glo.ecgSquare * glo.resECGsf * glo.ecgSpeedR;
		glo.ecgTilesX = glo.resECGX / glo.ecgSquareSC;
		glo.ecgTilesY = glo.resECGY / glo.ecgSquareSC;

		// set panel horizontal shift for compatibility with fullScreenMode
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if(glo.devModel.Contains("iPhone")) {
				glo.ecgXs = (glo.resEPX / 2f) - (5 * glo.bsL);
			} else {
				glo.ecgXs = (glo.resEPX / 2f) - (2 * glo.bsL);
			}
		} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
			glo.ecgXs = (glo.resEPX / 2f) - (2 * glo.bsL);
		} else {
			glo.ecgXs = (glo.resEPX / 2f) - (glo.bsL);
		}
		glo.ecgTilesXs = glo.ecgXs / glo.ecgSquareSC;

		glo.pauseHeight = 5 * glo.bs;
		glo.resetGraph = true;
	}



/////////////////////////////////////////////////////////////////////

	void setBgnd() {
		// set background colour
		dummyCam.GetComponent<Camera>().backgroundColor = glo.col19;
		cam.GetComponent<Camera>().backgroundColor = glo.col19;
		glo.bgndHSV = col.RGBtoHSV(cam.GetComponent<Camera>().backgroundColor);
	}
/////////////////////////////////////////////////////////////////////

	void checkPirate() {
		string url = Application.absoluteURL;

		// Starts as flagged and is cleared only when the page URL matches one of the known hosts,
		// so an unmatched or unreadable URL stays flagged.
		glo.pirateF = true;

		if(isHostedAt(url, URLepi)
			|| isHostedAt(url, URLepiTest)
			|| isHostedAt(url, URLepiFD) 
		    || isHostedAt(url, URLschi) 
		    || isHostedAt(url, URLbsc) 
		    || isHostedAt(url, URLmdtEPG) 
		    || isHostedAt(url, URLmdtEPG2) 
		    || isHostedAt(url, URLmdtCSP)
		) {
			glo.pirateF = false;
		}
	}

	// true if the url's host is the given host (or a subdomain of it) and its path starts with the given path
	private bool isHostedAt(string url, string hostAndPath) {
		Uri uri;
		// Empty or relative URLs never match, so on a local file or editor run every hosted check
		// is false.
		if(string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) {
			return false;
		}
		// With no slash the path defaults to "/", which every absolute path starts with, so only
		// the host is checked.
		int slash = hostAndPath.IndexOf('/');
		string host = slash < 0 ? hostAndPath : hostAndPath.Substring(0, slash);
		string path = slash < 0 ? "/" : hostAndPath.Substring(slash);
		bool hostMatch = uri.Host.Equals(host, StringComparison.OrdinalIgnoreCase)
			|| uri.Host.EndsWith("." + host, StringComparison.OrdinalIgnoreCase);
		return hostMatch && uri.AbsolutePath.StartsWith(path, StringComparison.Ordinal);
	}

	void pirateNotice() {
		string txt = glo.guiName[333];
		GUI.Button(new Rect(glo.resX-24*glo.bs-glo.bs, glo.bs, 24*glo.bs, 10*glo.bs), txt, "sjmopR2Box");
	}

	void languageNotice() {
			string txt;
			Vector2 pos;
			float width = 12*glo.bs;

			// GUI field language
			txt = "... loading text ...";
			pos = new Vector2((Screen.width - width) / 2, Screen.height / 2f);

			if(glo.productTag == 17) {
				gstyle = (GUIStyle)"melvaria3Label";			// adjust font for MELVARIA Measure
			} else if(glo.productTag == 18) {
				gstyle = (GUIStyle)"melvaria3Label";			// adjust font for MELVARIA Measure
			} else {
				gstyle = (GUIStyle)"wcLabel";
			}
			GUI.Label(new Rect(pos.x, pos.y, width, glo.bs), txt, gstyle);
	}




	void setFontScale() {

		if(Application.platform == RuntimePlatform.IPhonePlayer) {

			// iPhone portrait, window width is set as the reference width
			if(Screen.currentResolution.height > Screen.currentResolution.width) {
				if(Screen.currentResolution.width > 1080) {
					// Above 1080 the scale rises linearly by 0.5 up to 1600, e.g. 1340 gives 1.25
					// before the platform factor.
					glo.fontS = iosSc * (1.0f + ((Screen.currentResolution.width - 1080f) * 0.5f / (1600f - 1080f)));
				} else {
					// At or below 1080 it runs linearly from 0.64 at 720 to 1.0 at 1080, e.g. 900
					// gives 0.82; below 720 it keeps falling and can reach zero or less.
					glo.fontS = iosSc * (0.64f + ((Screen.currentResolution.width - 720f) * 0.36f / (1080f - 720f)));
				}
			// iPhone / iPad landscape, window height is set as the reference width
			} else {
				if(Screen.currentResolution.height > 1080) {
					glo.fontS = iosSc * (1.0f + ((Screen.currentResolution.height - 1080f) * 0.5f / (1600f - 1080f)));
				} else {
					glo.fontS = iosSc * (0.64f + ((Screen.currentResolution.height - 720f)  * 0.36f / (1080f - 720f)));
				}
			}

		} else if(Application.platform == RuntimePlatform.Android) {

			// Android portrait, window width is set as the reference width
			if(Screen.currentResolution.height > Screen.currentResolution.width) {
				if(Screen.currentResolution.width > 1080) {
					glo.fontS = andrSc * (1.0f + ((Screen.currentResolution.width - 1080f) * 0.5f / (1600f - 1080f)));
				} else {
					glo.fontS = andrSc * (0.64f + ((Screen.currentResolution.width - 720f) * 0.36f / (1080f - 720f)));
				}
				// Android landscape, window height is set as the reference width
			} else {
				if(Screen.currentResolution.height > 1080) {
					glo.fontS = andrSc * (1.0f + ((Screen.currentResolution.height - 1080f) * 0.5f / (1600f - 1080f)));
				} else {
					glo.fontS = andrSc * (0.64f + ((Screen.currentResolution.height - 720f)  * 0.36f / (1080f - 720f)));
				}
			}

		} else if(Application.platform == RuntimePlatform.WebGLPlayer) {
			// WebGL font scale is proportional to canvas height, e.g. 0.8*900/1080 = 0.67 when
			// resWebY is 1080.
			glo.fontS = webglFS * Screen.height / glo.resWebY;
		} else {
			if(Screen.currentResolution.height > 1080) {
				glo.fontS = 1.0f + ((Screen.currentResolution.height - 1080f) * 0.5f / (1600f - 1080f));
			} else {
				glo.fontS = 0.64f + ((Screen.currentResolution.height - 720f)  * 0.36f / (1080f - 720f));
			}
		}
		glo.scaleFontF = true;

	}


}
