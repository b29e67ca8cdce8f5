/*
 * Turns touch and mouse input, plus request flags held in the shared Global component, into moves
 * of a CameraSet and then places the scene camera from CameraSet's eye, at and upN each frame.
 * Update does nothing unless glo.go is set. It first turns input inside glo.camRectG into azR/elR
 * (rotate), dolly (zoom) and dragUU/dragUP (pan) calls. It then serves pending requests: readCam,
 * resetCamRect, preset views, zoom steps and automatic rotation. Preset views are queued by the
 * set...view methods and run either at once or as a timed move through fromToPrep and fromToGo;
 * updateCam always runs last.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour {
	/// <summary>
	/// cam is the rendering camera moved by updateCam; scr is the object that carries both the
	/// Global and CameraSet components.
	/// </summary>
	GameObject cam, scr;
	Global glo;
	CameraSet camS;
	LoadCT lfCT;
	/// <summary>
	/// Base look-at and eye points for preset views, picked anew each frame from the camL flags and
	/// optionally shifted along x before any preset uses them.
	/// </summary>
	Vector3 att, eyee;
	/// <summary>
	/// Progress of a smooth move, 0 when fromToPrep starts it and 1 once glo.smoothCamDUR seconds
	/// have passed.
	/// </summary>
	float tt;
	/// <summary>
	/// Pivot passed to every azR and elR call; it is assigned only in Awake, so later changes to
	/// lfCT.cPos or glo.ctIdHIS do not reach it.
	/// </summary>
	Vector3 rp;
	float dx, dy;
	/// <summary>
	/// Gains: scAE turns a drag measured in screen fractions into an azR/elR amount, scD does the
	/// same for panning, scWheel applies per scroll unit and scZoom per pixel of pinch change.
	/// </summary>
	private float scAE = 5f, scD = 550f, scWheel = 17f, scZoom = 1.75f;
    /// <summary>
    /// zoomD0 is the finger distance from the previous pinch frame; 0 means there is no previous
    /// sample, so the next pinch frame gives zero change.
    /// </summary>
    private float zoomD0, zoomD, zoomDelta;
    /// <summary>
    /// Base amount for one zoom-button step, multiplied by glo.zoomScale.
    /// </summary>
    private float zoomStep = 30f;
	/// <summary>
	/// Drag deltas divided by screen resolution, so the same physical fraction of the screen gives
	/// the same turn at any resolution.
	/// </summary>
	private Vector2 mds0 = Vector2.zero, mds1 = Vector2.zero;
    /// <summary>
    /// Preset angles in degrees; they are converted to radians only when passed to CameraSet.
    /// </summary>
    private float AZangle, ELangle, TWangle;

	/// <summary>
	/// Finds its collaborators by absolute scene path, so /Scr, /MainCamera/CamAt/Camera and
	/// /Fiber/CT must exist. lfCT.cPos must already hold an entry at glo.ctIdHIS when this runs.
	/// </summary>
	private void Awake(){
		scr = GameObject.Find ("/Scr");
		glo = scr.GetComponent<Global> ();
		camS = scr.GetComponent<CameraSet> ();
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");
		lfCT = GameObject.Find ("/Fiber/CT").GetComponent<LoadCT>();
		rp = lfCT.cPos [glo.ctIdHIS];
	}
	// Use this for initialization
	void Start () {
		// Clears every smooth-move flag so that no transition starts from leftover state.
		resetSmoothCam ();
	}

	// Update is called once per frame
	void Update () {
		// When glo.go is false, neither input nor requests are handled and updateCam does not run,
		// so the camera stays where it is.
		if (glo.go){
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
				// The stored orientation is only copied while it is non-landscape, so the first
				// landscape reading is taken and resetScreen raised once. A later switch between
				// the two landscape sides does not pass this test.
				if (glo.deviceOrientation == DeviceOrientation.Portrait || glo.deviceOrientation == DeviceOrientation.PortraitUpsideDown || glo.deviceOrientation == DeviceOrientation.Unknown || glo.deviceOrientation == DeviceOrientation.FaceUp || glo.deviceOrientation == DeviceOrientation.FaceDown) {
					if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight) {
						glo.deviceOrientation = Input.deviceOrientation;
						glo.resetScreen = true;
					}
				}
				// Any open window, menu or drag flag blocks all camera input; the desktop branch
				// below checks the same list.
				if (!glo.blockGUIF && !glo.cameraOff && !glo.imgWindowF && !glo.ecgWindowF && !glo.ecgWindowMPPF && !glo.ecgTestShowF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.pickPaceDrag1F && !glo.pickPaceDrag2F && !glo.pickDragF){
					if (Input.touchCount == 1){//rotation camera azel drag
						// A one-finger touch turns off gyro control.
						glo.gyroF = false;
						if (glo.camRectG.Contains(Input.GetTouch(0).position)){
							if (glo.autoCamF){glo.autoCamONF = false;}
							if (Input.GetTouch(0).phase == TouchPhase.Moved){
								// Example: a 54 px move on a 1080 px wide screen gives mds0.x =
								// 0.05, so azR receives 5 * 0.05 = 0.25.
								mds0 = new Vector2(Input.GetTouch(0).deltaPosition.x/glo.resX, Input.GetTouch(0).deltaPosition.y/glo.resY);
								camS.azR(rp,scAE*mds0.x);
								camS.elR(rp,-1*scAE*mds0.y);
								// A manual turn clears the preset view markers, because the view
								// no longer matches any named preset.
								resetViewFlags();
							}
						}
					} else if (Input.touchCount > 1){
						glo.gyroF = false;
						// Lifting either finger clears the stored distance, so the next pinch
						// begins with zero change instead of a jump.
						if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended) {
							zoomD0 = 0;
						}
						else if ((Input.GetTouch(0).phase == TouchPhase.Moved && glo.camRectG.Contains(Input.GetTouch(0).position)) || (Input.GetTouch(1).phase == TouchPhase.Moved && glo.camRectG.Contains(Input.GetTouch(1).position))){//zoom - camera dolly
							if (glo.autoCamF){glo.autoCamONF = false;}
							// Example: fingers 300 px apart after 280 px last frame give zoomDelta
							// 20, so dolly receives 1.75 * 20 = 35.
							zoomD = (Input.GetTouch (0).position - Input.GetTouch (1).position).magnitude;
							if (zoomD0 == 0){
								zoomDelta = 0;
							} else {
								zoomDelta = zoomD - zoomD0;
							}
							camS.dolly (scZoom * zoomDelta);
							zoomD0 = zoomD;
						}
						// Panning needs both fingers moving and both inside camRectG. It uses
						// their mean movement and can run in the same frame as the pinch zoom
						// above.
						if (Input.GetTouch(0).phase == TouchPhase.Moved){
							if (Input.GetTouch(1).phase == TouchPhase.Moved){
								if (glo.camRectG.Contains(Input.GetTouch(0).position)){
									if (glo.camRectG.Contains(Input.GetTouch(1).position)){
										if (glo.autoCamF){glo.autoCamONF = false;}
										dx = (Input.GetTouch (0).deltaPosition.x + Input.GetTouch (1).deltaPosition.x)/2;
										dy = (Input.GetTouch (0).deltaPosition.y + Input.GetTouch (1).deltaPosition.y)/2;
										mds1 = new Vector2(dx/glo.resX, dy/glo.resY);
										// Both pan amounts are negated before being passed on.
										camS.dragUU(-1*scD*mds1.x);
										camS.dragUP(-1*scD*mds1.y);
									}
								}
							}
						}
					} else {
						// With no touches, auto rotation is turned off and gyro control is turned
						// back on.
						if (glo.autoCamF){glo.autoCamONF = false;}
						glo.gyroF = true;
					}
				}
			} else if(!glo.blockGUIF && !glo.cameraOff && !glo.imgWindowF && !glo.ecgWindowF && !glo.ecgWindowMPPF && !glo.ecgTestShowF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.pickPaceDrag1F && !glo.pickPaceDrag2F && !glo.pickDragF){
				if (glo.autoCamF){glo.autoCamONF = true;}
				if (glo.camRectG.Contains(Input.mousePosition)){
					// Records the start point only on a frame where the left button alone goes
					// down, so that the first drag delta is measured from the press.
					if (Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(2)){
						glo.lastM0 = Input.mousePosition;
					}
					if (Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2)) {
						if (glo.autoCamF){glo.autoCamONF = false;}
						// lastM0 is moved to the cursor after each use, so deltaM0 is the movement
						// since the previous frame rather than since the press.
						glo.deltaM0 = (Vector2)Input.mousePosition-glo.lastM0;
						// In dual-screen mode the horizontal delta counts double.
						if (glo.dualScreenF){
							mds0 = new Vector2(2*glo.deltaM0.x/glo.resX, glo.deltaM0.y/glo.resY);
						} else {
							mds0 = new Vector2(glo.deltaM0.x/glo.resX, glo.deltaM0.y/glo.resY);
						}
						camS.azR(rp,scAE*mds0.x);
						camS.elR(rp,-1*scAE*mds0.y);
						resetViewFlags();
						glo.lastM0 = Input.mousePosition;
					} else {
						if (glo.autoCamF){glo.autoCamONF = true;}
					}
					if (Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(2)){
						glo.lastM1 = Input.mousePosition;
					} 
					// A right-button drag pans, using the same per-frame delta scheme as the left
					// button with lastM1.
					if (Input.GetMouseButton(1) && !Input.GetMouseButton(0) && !Input.GetMouseButton(2)) {
						if (glo.autoCamF){glo.autoCamONF = false;}
						glo.deltaM1 = (Vector2)Input.mousePosition-glo.lastM1;
						if (glo.dualScreenF){
							mds1 = new Vector2(2*glo.deltaM1.x/glo.resX, glo.deltaM1.y/glo.resY);
						} else {
							mds1 = new Vector2(glo.deltaM1.x/glo.resX, glo.deltaM1.y/glo.resY);
						}
						camS.dragUU(-1*scD*mds1.x);
						camS.dragUP(-1*scD*mds1.y);
						glo.lastM1 = Input.mousePosition;
					} else {
						if (glo.autoCamF){glo.autoCamONF = true;}
					}
					if (Input.mouseScrollDelta.y != 0) {//zoom - camera dolly
						// The wheel sign is inverted: one unit of upward scroll gives dolly(-17).
						camS.dolly (-1*scWheel*Input.mouseScrollDelta.y);
					}
				}
			}
			// Copies glo.Eye and glo.At into CameraSet before the preset and zoom steps, so values
			// written to Global elsewhere take effect in this frame. The flag is one-shot.
			if (glo.readCam) {
				readCam ();
				glo.readCam = false;
			}
			// Rebuilds the viewport and touch rectangles once and then clears the request.
			if (glo.resetCamRect) {
				resetCamRect ();
				glo.resetCamRect = false;
			}
			// The first camL flag that is set, in this order, picks the base pair; if none is set,
			// the AP0 pair is used.
			if (glo.camL00f){
				att = glo.AtAPshort;
				eyee = glo.EyeAPshort;
			} else if (glo.camL0f){
				att = glo.AtAPlong0;
				eyee = glo.EyeAPlong0; 
			} else if (glo.camL1f){
				att = glo.AtAPlong1;
				eyee = glo.EyeAPlong1;
			} else if (glo.camL2f){
				att = glo.AtAPlong2;
				eyee = glo.EyeAPlong2;
			} else if (glo.camL3f){
				att = glo.AtAPlong3;
				eyee = glo.EyeAPlong3; 
			} else if (glo.camL3bf){
				att = glo.AtAPlong3b;
				eyee = glo.EyeAPlong3b;
			} else if (glo.camL4f){
				att = glo.AtAPlong4;
				eyee = glo.EyeAPlong4;
			} else if (glo.camL5f){
				att = glo.AtAP1;
				eyee = glo.EyeAP1;
			} else if (glo.camL6f){
				att = glo.AtAPlong5;
				eyee = glo.EyeAPlong5;
			} else if (glo.camL7f){
				att = glo.AtAPlong7;
				eyee = glo.EyeAPlong7;
			} else if (glo.camL7bf){
				att = glo.AtAPlong7b;
				eyee = glo.EyeAPlong7b;
			} else {
				att = glo.AtAP0;
				eyee = glo.EyeAP0;
			}
			// Moves eye and at by the same x amount, so the view direction is kept and the view
			// slides sideways. Dual-screen mode uses a fraction of resEPX; for example, with
			// resEPX 1600 and camL1f, floor(1600 / 3.5) = 457. Other platforms multiply fixed
			// constants by camShiftSc. If both shift flags are set, only the left shift is
			// applied.
			if (glo.camShiftL){
				if (glo.dualScreenF){
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x - Mathf.FloorToInt (glo.resEPX / 2);
						eyee.x = eyee.x - Mathf.FloorToInt (glo.resEPX / 2);
					} else if (glo.camL1f){
						att.x = att.x - Mathf.FloorToInt (glo.resEPX / 3.5f);
						eyee.x = eyee.x - Mathf.FloorToInt (glo.resEPX / 3.5f);
					} else {
						att.x = att.x - Mathf.FloorToInt (glo.resEPX / 8);
						eyee.x = eyee.x - Mathf.FloorToInt (glo.resEPX / 8);
					}
				} else if (Application.platform == RuntimePlatform.WebGLPlayer) {
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x - 1108 * glo.camShiftSc;
						eyee.x = eyee.x - 1108 * glo.camShiftSc;
					} else if (glo.camL1f) {
						att.x = att.x - 448 * glo.camShiftSc;
						eyee.x = eyee.x - 448 * glo.camShiftSc;
					} else {
						att.x = att.x - 154 * glo.camShiftSc;
						eyee.x = eyee.x - 154 * glo.camShiftSc;
					}
				} else {
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x - 735 * glo.camShiftSc;
						eyee.x = eyee.x - 735 * glo.camShiftSc;
					} else if (glo.camL1f){
						att.x = att.x - 180 * glo.camShiftSc;
						eyee.x = eyee.x - 180 * glo.camShiftSc;
					} else {
						att.x = att.x - 180 * glo.camShiftSc;
						eyee.x = eyee.x - 180 * glo.camShiftSc;
					}
				}
			} else if (glo.camShiftR){
				if (glo.dualScreenF){
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x + Mathf.FloorToInt (glo.resEPX / 2);
						eyee.x = eyee.x + Mathf.FloorToInt (glo.resEPX / 2);
					} else if (glo.camL1f){
						att.x = att.x + Mathf.FloorToInt (glo.resEPX / 3.5f);
						eyee.x = eyee.x + Mathf.FloorToInt (glo.resEPX / 3.5f);
					} else {
						att.x = att.x + Mathf.FloorToInt (glo.resEPX / 8);
						eyee.x = eyee.x + Mathf.FloorToInt (glo.resEPX / 8);
					}
				} else if (Application.platform == RuntimePlatform.WebGLPlayer) {
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x + 1108 * glo.camShiftSc;
						eyee.x = eyee.x + 1108 * glo.camShiftSc;
					} else if (glo.camL1f) {
						att.x = att.x + 448 * glo.camShiftSc;
						eyee.x = eyee.x + 448 * glo.camShiftSc;
					} else {
						att.x = att.x + 154 * glo.camShiftSc;
						eyee.x = eyee.x + 154 * glo.camShiftSc;
					}
				} else {
					if (glo.camL3f || glo.camL3bf || glo.camL7f || glo.camL7bf) {
						att.x = att.x + 735 * glo.camShiftSc;
						eyee.x = eyee.x + 735 * glo.camShiftSc;
					} else if (glo.camL1f){
						att.x = att.x + 180 * glo.camShiftSc;
						eyee.x = eyee.x + 180 * glo.camShiftSc;
					} else {
						att.x = att.x + 180 * glo.camShiftSc;
						eyee.x = eyee.x + 180 * glo.camShiftSc;
					}
				}
			}
			// Every preset block follows the same pattern. Without smoothing it calls setCam, then
			// azR, elR and tw in radians, and clears its flag in the same frame. With smoothing,
			// fromToPrep runs once and sets smoothCamGo, so fromToGo already runs in that same
			// frame and continues each frame until the deadline.
			if (glo.setCamAP){
                // For productTag 4, 8 or 9 with camL7f or camL7bf the preset gets different
                // angles; every other case uses the plain angles.
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 0;
                        ELangle = 0;
                        TWangle = 10;
                    } else {
                        AZangle = 0;
                        ELangle = 0;
                        TWangle = 0;
                    }
                }else{
                    AZangle = 0;
                    ELangle = 0;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamAP = false;
                }
                if (glo.smoothCamGo){
                    // The frame that passes the deadline only resets state and clears the flag, so
                    // the pose left is the one from the last fromToGo call.
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamAP = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
                    }
                }
            }
			// The same pattern with a -180 degree azimuth, or -175 with a -10 twist in the camL7
			// case.
			if (glo.setCamPA){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = -175;
                        ELangle = 0;
                        TWangle = -10;
                    } else {
                        AZangle = -180;
                        ELangle = 0;
                        TWangle = 0;
                    }
                } else {
                    AZangle = -180;
                    ELangle = 0;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamPA = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamPA = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
                    }
                }
            }
            // The same pattern with a -40 degree azimuth; the camL7 case for productTag 4, 8 or 9
            // adds elevation 45 and twist -80.
            if (glo.setCamLAO){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = -90;
                        ELangle = 45;
                        TWangle = -80;
                    } else {
                        AZangle = -40;
                        ELangle = 0;
                        TWangle = 0;
                    }
                } else {
                    AZangle = -40;
                    ELangle = 0;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamLAO = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamLAO = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
			// Uses its own stored eye/at pair in place of the camL choice and shift, and applies
			// no angles; fromToGo receives zeros, so only camFT moves the camera.
			if (glo.setCamLAOL){
				att = glo.AtLAOlong;
				eyee = glo.EyeLAOlong;
				if (glo.smoothCamF) {
					if (glo.smoothCamInit) {
						fromToPrep(eyee,att);
					}
				} else {
					camS.setCam(eyee,att);
                    glo.setCamLAOL = false;
				}
				if (glo.smoothCamGo){
					if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamLAOL = false;
					} else {
						fromToGo(eyee,att,0,0,0);
					}
				}
			}
            // The same pattern with a 60 degree azimuth, or 90 with twist 80 in the camL7 case.
            if (glo.setCamRAO){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 90;
                        ELangle = 0;
                        TWangle = 80;
                    } else {
                        AZangle = 60;
                        ELangle = 0;
                        TWangle = 0;
                    }
                } else {
                    AZangle = 60;
                    ELangle = 0;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamRAO = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamRAO = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
                    }
                }
            }
			// Uses the stored RAOlong pair and no angles, like the LAOL block.
			if (glo.setCamRAOL){
				att = glo.AtRAOlong;
				eyee = glo.EyeRAOlong;
				camS.setCam(eyee,att);
				if (glo.smoothCamF) {
					if (glo.smoothCamInit) {
						fromToPrep(eyee,att);
					}
				} else {
					camS.setCam(eyee,att);
                    glo.setCamRAOL = false;
				}
				if (glo.smoothCamGo){
					if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamRAOL = false;
					} else {
						fromToGo(eyee,att,0,0,0);
					}
				}
			}
            // Elevation +45, with a 10 degree twist in the camL7 case.
            if (glo.setCamCRA){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 0;
                        ELangle = 45;
                        TWangle = 10;
                    } else {
                        AZangle = 0;
                        ELangle = 45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = 0;
                    ELangle = 45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamCRA = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamCRA = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
            // Elevation -45, with a 10 degree twist in the camL7 case.
            if (glo.setCamCAU){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 0;
                        ELangle = -45;
                        TWangle = 10;
                    } else {
                        AZangle = 0;
                        ELangle = -45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = 0;
                    ELangle = -45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamCAU = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamCAU = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
            // Azimuth 60 and elevation 45 in every branch.
            if (glo.setCamRAOCRA){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 60;
                        ELangle = 45;
                        TWangle = 0;
                    } else {
                        AZangle = 60;
                        ELangle = 45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = 60;
                    ELangle = 45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamRAOCRA = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamRAOCRA = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
            // Azimuth -40 and elevation 45 in every branch.
            if (glo.setCamLAOCRA){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = -40;
                        ELangle = 45;
                        TWangle = 0;
                    } else {
                        AZangle = -40;
                        ELangle = 45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = -40;
                    ELangle = 45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamLAOCRA = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamLAOCRA = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
            // Azimuth 60 and elevation -45 in every branch.
            if (glo.setCamRAOCAU){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = 60;
                        ELangle = -45;
                        TWangle = 0;
                    } else {
                        AZangle = 60;
                        ELangle = -45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = 60;
                    ELangle = -45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamRAOCAU = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamRAOCAU = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
            // Azimuth -40 and elevation -45 in every branch.
            if (glo.setCamLAOCAU){
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){
                    if (glo.camL7f || glo.camL7bf) {
                        AZangle = -40;
                        ELangle = -45;
                        TWangle = 0;
                    } else {
                        AZangle = -40;
                        ELangle = -45;
                        TWangle = 0;
                    }
                } else {
                    AZangle = -40;
                    ELangle = -45;
                    TWangle = 0;
                }
                if (glo.smoothCamF) {
                    if (glo.smoothCamInit) {
                        fromToPrep(eyee,att);
                    }
                } else {
                    camS.setCam(eyee,att);
                    camS.azR(rp,AZangle*Mathf.Deg2Rad);
                    camS.elR(rp,ELangle*Mathf.Deg2Rad);
                    camS.tw(TWangle*Mathf.Deg2Rad);
                    glo.setCamLAOCAU = false;
                }
                if (glo.smoothCamGo){
                    if (Time.time > glo.smoothCamST+glo.smoothCamDUR){
						resetSmoothCam ();
						glo.setCamLAOCAU = false;
					} else {
                        fromToGo(eyee,att,AZangle*Mathf.Deg2Rad,ELangle*Mathf.Deg2Rad,TWangle*Mathf.Deg2Rad);
					}
				}
			}
			// One-shot zoom step; for example, zoomScale 2 gives dolly(60) for zoom in and
			// dolly(-60) for zoom out.
			if (glo.camZoomIn){
				camS.dolly (glo.zoomScale*zoomStep);
				glo.camZoomIn = false;
			}
			if (glo.camZoomOut){
				camS.dolly (-1*glo.zoomScale*zoomStep);
				glo.camZoomOut = false;
			}
			// The amount follows cos(0.6 t), so the turning direction reverses about every 5.2 s.
			// Scaling by smoothDeltaTime keeps the speed roughly independent of frame rate. The
			// rotation is paused while blockGUIF is set.
			if (glo.autoCamF) {
				if (glo.autoCamONF && !glo.blockGUIF) {
					camS.azR (rp, glo.speedCam45*Time.smoothDeltaTime*Mathf.Cos (0.6f * Time.time));
				}
			}
			// Here the amount is speedCam360 times the total elapsed time, so every frame's turn
			// grows as the app keeps running.
			if (glo.rotateCamF) {
				camS.azR (rp, glo.speedCam360*Time.time);
			}
			// Runs after all other changes so that the frame renders the final CameraSet state.
			updateCam ();
		}
	}
	/// <summary>
	/// Places the camera at eye, looking at at with upN as up, then mirrors all three into Global
	/// for other readers. This is the reverse direction of readCam.
	/// </summary>
	public void updateCam(){
		cam.transform.position = camS.eye;
		cam.transform.LookAt (camS.at,camS.upN);
		glo.Eye = camS.eye;
		glo.At = camS.at;
		glo.UP = camS.upN;
	}
	/// <summary>
	/// Copies only eye and at; CameraSet's up vector is left unchanged.
	/// </summary>
	public void readCam(){
		camS.eye = glo.Eye;
		camS.at = glo.At;
	}
	/// <summary>
	/// Unity pixel rects start at the bottom left, so the viewport's top edge lies at resY -
	/// titleSize - 2*sp, under the title band. camRectG, the input area, is narrower by bsL + sp,
	/// and outside the two tutorial modes it also loses a band of 7*bs at its top.
	/// </summary>
	public void resetCamRect(){
		glo.camRect = new Rect (glo.sp,glo.resY-glo.titleSize-2*glo.sp-glo.resEPY,glo.resEPX,glo.resEPY);
		if (glo.tuto12ECGF || glo.tuto13EGMF){
			glo.camRectG = new Rect (glo.sp,glo.resY-glo.titleSize-2*glo.sp-glo.resEPY,glo.resEPX-glo.bsL-glo.sp,glo.resEPY);
		} else {
			glo.camRectG = new Rect (glo.sp,glo.resY-glo.titleSize-2*glo.sp-glo.resEPY,glo.resEPX-glo.bsL-glo.sp,glo.resEPY-7*glo.bs);
		}
		glo.guiRect = new Rect (0,0,glo.resX,glo.resY);
		cam.GetComponent<Camera> ().pixelRect = glo.camRect;
	}
	/// <summary>
	/// Records the start of a smooth move: the current at, vv and upN; the angle in radians between
	/// vv and the target direction at - eye; the angle between up and world up; the distance
	/// between the two at points; and the change in view length. It starts the clock, sets
	/// smoothCamGo and clears smoothCamInit so that it runs only once.
	/// </summary>
	public void fromToPrep(Vector3 eye, Vector3 at){
		glo.camAt = camS.at;
		glo.camVV = camS.vv;
		glo.camUP = camS.upN;
		glo.camAA = Mathf.Deg2Rad*Vector3.Angle(glo.camVV,at-eye);
		glo.camUPA = Mathf.Deg2Rad*Vector3.Angle(glo.camUP,Vector3.up);
		glo.camDA = Vector3.Distance (glo.camAt, at);
		glo.camDV = (at-eye).magnitude - glo.camVV.magnitude;
		glo.smoothCamST = Time.time;
		glo.smoothCamGo = true;
		glo.smoothCamInit = false;
	}
	/// <summary>
	/// Example: with smoothCamDUR 2 and 0.5 s elapsed, tt = 0.25. SmoothStep eases this to 3t² -
	/// 2t³ = 0.15625, so azR receives 0.15625 * aza. Angles that are zero are skipped, so the LAOL
	/// and RAOL moves rely on camFT alone.
	/// </summary>
	public void fromToGo(Vector3 eye, Vector3 at, float aza, float ela, float twa){
		tt = (Time.time - glo.smoothCamST) / glo.smoothCamDUR;
		camS.camFT(glo.camAt,at,glo.camVV,at-eye,glo.camUP,Vector3.up,glo.camDA,glo.camDV,glo.camAA,glo.camUPA,tt);
		if (aza != 0) {
			camS.azR (rp,Mathf.SmoothStep (0, aza, tt));
		}
		if (ela != 0) {
			camS.elR (rp,Mathf.SmoothStep (0, ela, tt));
		}
		if (twa != 0) {
			camS.tw (Mathf.SmoothStep (0, twa, tt));
		}
	}
	/// <summary>
	/// Clears the four smooth-move flags and the start time; smoothCamDUR is left as it is.
	/// </summary>
	public void resetSmoothCam(){
		glo.smoothCamST = 0f;
		glo.smoothCamGo = false;
		glo.smoothCamInit = false;
		glo.smoothCamF = false;
	}
	/// <summary>
	/// Clears only the ten view-marker flags; queued setCam requests remain pending.
	/// </summary>
	public void resetViewFlags(){
		glo.camAPf = false;
		glo.camPAf = false;
		glo.camLAOf = false;
		glo.camRAOf = false;
		glo.camCRAf = false;
		glo.camCAUf = false;
		glo.camLAOCAUf = false;
		glo.camLAOCRAf = false;
		glo.camRAOCAUf = false;
		glo.camRAOCRAf = false;
	}
	/// <summary>
	/// Public entry point: raises the AP marker and the request, which the next Update with glo.go
	/// serves. smoothF both chooses the timed move and triggers the one-time fromToPrep.
	/// </summary>
	public void setAPview(bool smoothF){
		resetViewFlags ();
		glo.camAPf = true;
		glo.setCamAP = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	/// <summary>
	/// Same as setAPview but for the PA preset.
	/// </summary>
	public void setPAview(bool smoothF){
		resetViewFlags ();
		glo.camPAf = true;
		glo.setCamPA = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setCRAview(bool smoothF){
		resetViewFlags ();
		glo.camCRAf = true;
		glo.setCamCRA = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setRAOview(bool smoothF){
		resetViewFlags ();
		glo.camRAOf = true;
		glo.setCamRAO = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	/// <summary>
	/// Sets no view marker, so after this call all ten markers are false.
	/// </summary>
	public void setRAOLview(bool smoothF){
		resetViewFlags ();
		glo.setCamRAOL = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setLAOview(bool smoothF){
		resetViewFlags ();
		glo.camLAOf = true;
		glo.setCamLAO = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	/// <summary>
	/// Like setRAOLview, this clears every marker and sets none.
	/// </summary>
	public void setLAOLview(bool smoothF){
		resetViewFlags ();
		glo.setCamLAOL = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setCAUview(bool smoothF){
		resetViewFlags ();
		glo.camCAUf = true;
		glo.setCamCAU = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setRAOCRAview(bool smoothF){
		resetViewFlags ();
		glo.camRAOCRAf = true;
		glo.setCamRAOCRA = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setLAOCRAview(bool smoothF){
		resetViewFlags ();
		glo.camLAOCRAf = true;
		glo.setCamLAOCRA = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setRAOCAUview(bool smoothF){
		resetViewFlags ();
		glo.camRAOCAUf = true;
		glo.setCamRAOCAU = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
	public void setLAOCAUview(bool smoothF){
		resetViewFlags ();
		glo.camLAOCAUf = true;
		glo.setCamLAOCAU = true;
		glo.smoothCamF = smoothF;
		glo.smoothCamInit = smoothF;
	}
}
