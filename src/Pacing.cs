/*
 * Drives the stimulus output of the simulated pacing leads on each fixed physics step, and lets
 * the user drag lead tips onto model cells with the mouse. FixedUpdate picks the routine to run
 * from the mode flags that each setup method leaves set; each setup method sets its own flag and
 * clears the other six. Each routine writes a lead's paV either to its stimulus value paVV or to
 * zero, using window times, sense and pace stamps and AV delays shared through the Global
 * component. OnGUI sends left-button down, drag and up events to the pick, drag and drop handlers,
 * and a drop calls nearestCellPA to snap the tip to the closest eligible atrial, conduction or
 * ventricular cell. calcTotalPace and resetPAtime place the S1, S2 and S3 burst windows that
 * advPace1 to advPace3 then play out, so the windows must be placed before a lead starts.
 */
using UnityEngine;
using System;

public class Pacing : MonoBehaviour {

	/// <summary>
	/// Tip marker materials. Orange marks a lead that is captured with its output on, cyan a tip
	/// that is picked, dragged or captured with output off, and grey a drop that found no cell.
	/// </summary>
	public Material orangexM;

	public Material cyanxM;

	public Material greyxM;

	/// <summary>
	/// Scene references are resolved once in Awake. All pacing state lives in glo; this class keeps
	/// only these handles.
	/// </summary>
	private GameObject scr;

	private GameObject cam;

	private Global glo;

	private Init ini;

	private WWWEcgGui ecgG;

	private Marker mark;

	private Timer tim;

	private LoadA lfA;

	private LoadCT lfCT;

	private LoadV lfV;

	private TutoGuiActions tutoA;

	/// <summary>
	/// GameObject.Find with a leading slash matches a root-level hierarchy path. If any of these
	/// objects is missing, Find returns null and the chained GetComponent call throws a
	/// NullReferenceException here.
	/// </summary>
	void Awake() {

		scr = GameObject.Find ("/Scr");

		glo = scr.GetComponent<Global> ();

		ini = scr.GetComponent<Init> ();

		tim = scr.GetComponent<Timer> ();

		ecgG = GameObject.Find ("/Scr2").GetComponent<WWWEcgGui> ();

		// Only the GameObject is kept; the Camera component is fetched again on each pick, drag
		// and nearest-cell search.
		cam = GameObject.Find ("/MainCamera/CamAt/Camera");

		mark = GameObject.Find ("/Marker").GetComponent<Marker> ();

		lfA = GameObject.Find ("/Fiber/A").GetComponent<LoadA> ();

		lfCT = GameObject.Find ("/Fiber/CT").GetComponent<LoadCT> ();

		lfV = GameObject.Find ("/Fiber/V").GetComponent<LoadV> ();

		tutoA = GameObject.Find ("/Tuto").GetComponent<TutoGuiActions> ();

	}

	/// <summary>
	/// Nothing runs unless the simulation is started and not paused, and actionPAF has found at
	/// least one enabled lead. Leads 0 and 5 are advanced first on each step. After that, at most
	/// one implanted mode runs, tested in the order single, dual, biventricular, quadripolar, CEP,
	/// and at most one temporary mode runs.
	/// </summary>
	void FixedUpdate() {

		if (glo.go && !glo.pauseS) {

			if (glo.PAF) {

				embededPacing (0, 5);

				directPacing (5);

				if (glo.PASCF) {

					// Lead indices are fixed per mode and match what the setup methods configure:
					// 1 for single chamber, 1 and 2 for dual, 1 to 3 for biventricular, 1 to 4 for
					// quadripolar and 8 for CEP.
					singleChamberPacing (1);

				} else if (glo.PADCF) {

					dualChamberPacing (1, 2);

				} else if (glo.PABVF) {

					biVentricularPacing (1, 2, 3);

				} else if (glo.PAQPF) {

					quadripolarPacing (1, 2, 3, 4);

				} else if (glo.PACEPF) {

					cepPacing (8);

				}

				// The temporary chain is tested apart from the implanted one. It uses lead 6, or
				// lead 7 as the atrial lead with 6 as the ventricular lead in dual mode.
				if (glo.PATEMPSF) {

					temporarySinglePacing (6);

				} else if (glo.PATEMPDF) {

					temporaryDualPacing (7, 6);

				}
			}
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame with different event types, so each branch tests
	/// Event.current.type and calls at most one of pick, drag or drop for the event at hand.
	/// </summary>
	void OnGUI() {

		GUI.skin = glo.epiSkin; // This must be in OnGUI() to display

		// Tip 6 is draggable in the single temporary setup and in the single guide, tips 6 and 7
		// in the dual guide, and tip 5 under direct electrode pacing. A tip responds only after
		// its wire is placed and while it is selected and its lead enabled.
		if (glo.go) {

			int ip;

			if(glo.paPESu || (glo.paPESepg && glo.epgSingleF)) {

				if (glo.paceWirePlace1F) {

					ip = 6;

					if (glo.paSelF [ip] && glo.paF [ip]) {

						// Button 0 is the left mouse button; other buttons never move a tip.
						if (Event.current.button == 0) {

							if (Event.current.type == EventType.MouseDown) {

								pickPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseDrag) {

								dragPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseUp) {

								dropPaceTip (ip);

							}
						}
					}
				}


			} else if(glo.paPESepg && glo.epgDualF) {

				if (glo.paceWirePlace1F) {

					ip = 6;

					if (glo.paSelF [ip] && glo.paF [ip]) {

						if (Event.current.button == 0) {

							if (Event.current.type == EventType.MouseDown) {

								pickPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseDrag) {

								dragPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseUp) {

								dropPaceTip (ip);

							}
						}
					}
				}

				// Both tips receive the same event. Each pick tests its own distance, so a press
				// near only one tip latches and moves only that tip.
				if (glo.paceWirePlace2F) {

					ip = 7;

					if (glo.paSelF [ip] && glo.paF [ip]) {

						if (Event.current.button == 0) {

							if (Event.current.type == EventType.MouseDown) {

								pickPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseDrag) {

								dragPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseUp) {

								dropPaceTip (ip);

							}
						}
					}
				}

			} else if (glo.paEF) {

				if (glo.paceWirePlace1F) {

					ip = 5;

					if (glo.paSelF [ip] && glo.paF [ip]) {

						if (Event.current.button == 0) {

							if (Event.current.type == EventType.MouseDown) {

								pickPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseDrag) {

								dragPaceTip (ip);
							}

							if (Event.current.type == EventType.MouseUp) {

								dropPaceTip (ip);

							}
						}
					}
				}

			}
		}
	}



	/// <summary>
	/// Hit-tests the mouse press against the tip's projection on screen. WorldToScreenPoint returns
	/// pixels in x and y and the distance in front of the camera in z. A hit latches the tip's drag
	/// flag, stops its output, drops its capture and shows it cyan, so pacing resumes only after a
	/// successful drop.
	/// </summary>
	void pickPaceTip(int ip) {

		Vector3 posT;

		Vector2 posturg;

		// The threshold is compared with a squared pixel distance. An offset of 20 px gives 400
		// and is a hit; 23 px gives 529 and is a miss.
		float mindist = 500;

		posturg = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

		posT = cam.GetComponent<Camera> ().WorldToScreenPoint (mark.paM [ip].transform.position);

		Vector2 pt = new Vector2 (posT.x, posT.y);

		// The depth is stored on every press, hit or miss, so dragPaceTip can unproject the mouse
		// at the same camera distance.
		glo.paceTipZ = posT.z;

		if ((pt - posturg).sqrMagnitude < mindist) {

			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource> ().Play (); 
			}

			// Each tip has its own drag flag: 5 uses pickDragF, 6 uses pickPaceDrag1F and 7 uses
			// pickPaceDrag2F. Other indices latch nothing, so drag and drop ignore them.
			if (ip == 5) {
				glo.pickDragF = true;
			} else if(ip == 6) {
				glo.pickPaceDrag1F = true;
			} else if(ip == 7) {
				glo.pickPaceDrag2F = true;
			}

			// Output and capture are cleared as soon as the tip is picked, which keeps a lead from
			// pacing while its tip is moving.
			glo.paGO [ip] = false;
			glo.paCapF [ip] = false;

			mark.paM [ip].GetComponent<Renderer>().material = cyanxM;

		} else {

			// A miss clears the flag, so a drag that starts away from the tip never moves it.
			if (ip == 5) {
				glo.pickDragF = false;
			} else if(ip == 6) {
				glo.pickPaceDrag1F = false;
			} else if(ip == 7) {
				glo.pickPaceDrag2F = false;
			}
		}
	}



	/// <summary>
	/// Moves the tip only while its flag is latched. It places the tip where the mouse position
	/// meets the depth saved at pick time, so the tip slides at a constant distance from the
	/// camera.
	/// </summary>
	void dragPaceTip(int ip) {

		if (((ip == 5) && glo.pickDragF) || ((ip == 6) && glo.pickPaceDrag1F) || ((ip == 7) && glo.pickPaceDrag2F)) {

			mark.paM [ip].transform.position = cam.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, glo.paceTipZ));

			mark.paM [ip].GetComponent<Renderer>().material = cyanxM;
		}
	}



	/// <summary>
	/// When a latched tip is released, it is snapped to a cell or rejected. On success the cell id
	/// is stored, the marker is repositioned and capture is set. Output goes on, with an orange
	/// tip, only when paFFtpw is set; otherwise it stays off with a cyan tip. On failure, capture,
	/// output and the label are cleared and the tip turns grey.
	/// </summary>
	void dropPaceTip(int ip) {

		if (((ip == 5) && glo.pickDragF) || ((ip == 6) && glo.pickPaceDrag1F) || ((ip == 7) && glo.pickPaceDrag2F)) {

			int id;

			// nearestCellPA sets paFA, paFCT and paFV for this lead as a side effect, and it may
			// change paMode and the conduction-system flags. So the fibre flags and paId are both
			// set before ini.setMarkerPA is called.
			id = nearestCellPA (ip);

			if (id > -1) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play (); 
				}

				glo.paId [ip] = id;

				ini.setMarkerPA (ip);

				glo.paCapF [ip] = true;

				if (glo.paFFtpw) {
					glo.paGO [ip] = true;
					glo.paLabelF [ip] = true;
					mark.paM [ip].GetComponent<Renderer>().material = orangexM;
				} else {
					glo.paGO [ip] = false;
					glo.paLabelF [ip] = false;
					mark.paM [ip].GetComponent<Renderer>().material = cyanxM;
				}

			} else {

				if (glo.sounds) {
					mark.snd3.GetComponent<AudioSource> ().Play (); 
				}

				glo.paLabelF [ip] = false;

				glo.paGO [ip] = false;

				glo.paCapF [ip] = false;

				mark.paM [ip].GetComponent<Renderer>().material = greyxM;

			}

			tutoA.HRcalc (); // Important here ! When turning of RV Pacing by clicking on the pacing tip with the mouse, makes HR output turn to red.

			// The flag is cleared last, so the latched state gates the whole drop exactly once per
			// press.
			if (ip == 5) {
				glo.pickDragF = false;
			} else if(ip == 6) {
				glo.pickPaceDrag1F = false;
			} else if(ip == 7) {
				glo.pickPaceDrag2F = false;
			}

		} // Pick
	}

	/// <summary>
	/// Finds, for the atrial, conduction and ventricular fibres separately, the candidate cell with
	/// the lowest sum of squared screen distance and depth. It then picks the winning region by
	/// squared screen distance alone. It returns the cell id, or -1 when no region wins. As side
	/// effects it sets the lead's fibre flags, may swap paMode and sets the conduction-system
	/// pacing flags.
	/// </summary>
	int nearestCellPA(int ip) {

		int id;

		int imin = -1;

		int jmin = -1;

		int kmin = -1;

		Vector3 posT;

		Vector2 posturg;

		// Each region's minimum starts at infinity, so a region that was skipped or had no
		// eligible cell can never win the comparison at the end.
		float min1 = float.PositiveInfinity;

		float min2 = float.PositiveInfinity;

		float min3 = float.PositiveInfinity;
		float min;

		// This limit is in squared pixels, so the winning cell must project within about 70 pixels
		// of the mouse.
		float mindistref = 5000;

		float dist, dist3;

		posturg = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

		// Atrial cells need on set and abe clear. With both sides allowed any such cell qualifies;
		// with one side, the cell must carry one of that side's flags. When crossFA is set, B must
		// also be true. If neither paRAf nor paLAf is set, min1 stays infinite.
		if (glo.aF) {

			min = float.PositiveInfinity;

			if (glo.paRAf && glo.paLAf) {
				for (int i = 0; i < lfA.nC; i++) {
					if (lfA.on [i] && !lfA.abe [i]) {
						if ((glo.crossFA && lfA.B [i]) || (!glo.crossFA)) {

							posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [i]);

							dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

							// Depth is added to the ranking score, so among cells that project
							// near the mouse the one nearer the camera wins. For example, two
							// cells 10 px away (100) at depths 3 and 8 score 103 and 108. Only the
							// pure pixel distance is kept for the region comparison.
							dist3 = dist + posT.z;

							if (dist3 < min) {
								min = dist3;
								min1 = dist;
								imin = i;
							}
						}
					}
				}
			} else if (glo.paRAf && !glo.paLAf) {
				for (int i = 0; i < lfA.nC; i++) {
					if (lfA.on [i] && !lfA.abe [i]) {
						if (lfA.RA [i] || lfA.SA [i] || lfA.CT [i] || lfA.FO [i] || lfA.SE [i] || lfA.IS [i]) {
							if ((glo.crossFA && lfA.B [i]) || (!glo.crossFA)) {

								posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [i]);

								dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

								dist3 = dist + posT.z;

								if (dist3 < min) {
									min = dist3;
									min1 = dist;
									imin = i;
								}
							}
						}
					}
				}
			} else if (!glo.paRAf && glo.paLAf) {
				for (int i = 0; i < lfA.nC; i++) {
					if (lfA.on [i] && !lfA.abe [i]) {
						if (lfA.LA [i] || lfA.AV [i] || lfA.FP [i] || lfA.SP [i] || lfA.AA [i] || lfA.SE [i]) {
							if ((glo.crossFA && lfA.B [i]) || (!glo.crossFA)) {

								posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfA.cPos [i]);

								dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

								dist3 = dist + posT.z;

								if (dist3 < min) {
									min = dist3;
									min1 = dist;
									imin = i;
								}
							}
						}
					}
				}
			}
		}

		// Conduction cells have no on, abe or side filter; every one of the lfCT.nC cells is a
		// candidate when the region is enabled.
		if (glo.ctF && glo.paCTf) {

			min = float.PositiveInfinity;

			for (int i = 0; i < lfCT.nC; i++) {

				posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfCT.cPos [i]);

				dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

				dist3 = dist + posT.z;

				if (dist3 < min) {
					min = dist3;
					min2 = dist;
					jmin = i;
				}
			}
		}

		// Ventricular selection mirrors the atrial one, with crossFV in place of crossFA.
		if (glo.vF) {

			min = float.PositiveInfinity;

			if (glo.paRVf && glo.paLVf) {
				for (int i = 0; i < lfV.nC; i++) {
					if (lfV.on [i] && !lfV.abe [i]) {
						if ((glo.crossFV && lfV.B [i]) || (!glo.crossFV)) {

							posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos [i]);

							dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

							dist3 = dist + posT.z;

							if (dist3 < min) {
								min = dist3;
								min3 = dist;
								kmin = i;
							}
						}
					}
				}
			} else if (glo.paRVf && !glo.paLVf) {
				for (int i = 0; i < lfV.nC; i++) {
					if (lfV.on [i] && !lfV.abe [i]) {
						if (lfV.RV [i] || lfV.RP [i] || lfV.RPa [i] || lfV.RPM [i] || lfV.SE [i]) {
							// When only one ventricular side is allowed, cells also need cA equal
							// to 0; the branch for both sides does not test cA.
							if (lfV.cA [i] == 0) {
								if ((glo.crossFV && lfV.B [i]) || (!glo.crossFV)) {

									posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos [i]);

									dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

									dist3 = dist + posT.z;

									if (dist3 < min) {
										min = dist3;
										min3 = dist;
										kmin = i;
									}
								}
							}
						}
					}
				}
			} else if (!glo.paRVf && glo.paLVf) {
				for (int i = 0; i < lfV.nC; i++) {
					if (lfV.on [i] && !lfV.abe [i]) {
						if (lfV.LV [i] || lfV.LP [i] || lfV.LAPa [i] || lfV.LPPa [i] || lfV.LPM [i] || lfV.SE [i]) {
							if (lfV.cA [i] == 0) {
								if ((glo.crossFV && lfV.B [i]) || (!glo.crossFV)) {

									posT = cam.GetComponent<Camera> ().WorldToScreenPoint (lfV.cPos [i]);

									dist = (new Vector2 (posT.x, posT.y) - posturg).sqrMagnitude;

									dist3 = dist + posT.z;

									if (dist3 < min) {
										min = dist3;
										min3 = dist;
										kmin = i;
									}
								}
							}
						}
					}
				}
			}
		}

		// A region wins only if its distance is strictly below both others and below the limit.
		// For example, min1 400, min2 infinite and min3 900 choose atrial cell imin. Equal finite
		// distances in two regions return -1.
		if ((min1 < min2) && (min1 < min3) && (min1 < mindistref)) {

			id = imin;

			glo.paFA [ip] = true;
			glo.paFCT [ip] = false;
			glo.paFV [ip] = false;

			// Unless productTag is 17 or tutoLevelId is 60, landing on the atrium turns mode 6
			// (VOO) into 4 (AOO) and mode 5 (VVI) into 3 (AAI). Landing on a conduction or
			// ventricular cell does the reverse. Other modes are left alone.
			if ((glo.productTag != 17) && (glo.tutoLevelId != 60)) {
				if (glo.paMode == 6) {
					
					glo.paMode = 4;
					glo.paModeStr = "AOO";
				} else if (glo.paMode == 5) {
					
					glo.paMode = 3;
					glo.paModeStr = "AAI";
				}
			}

			// With cspF on, every conduction-system pacing flag is cleared and cspDV1 and
			// cspTimeScF return to 0 and 1, so an atrial site carries no such effect.
			if (glo.cspF) {

				glo.cspNSHBPf = false;
				glo.cspSHBPf = false;
				glo.cspNSRBBPf = false;
				glo.cspSRBBPf = false;
				glo.cspNSLBBPf = false;
				glo.cspSLBBPf = false;
				glo.cspNSLAFPf = false;
				glo.cspSLAFPf = false;
				glo.cspNSLPFPf = false;
				glo.cspSLPFPf = false;
				glo.cspLVSPf = false;
				glo.cspLVPf = false;
				glo.cspRVPf = false;
				glo.cspDV1 = 0;
				glo.cspTimeScF = 1;
			}

		} else if ((min2 < min1) && (min2 < min3) && (min2 < mindistref)) {

			id = jmin;

			glo.paFA [ip] = false;
			glo.paFCT [ip] = true;
			glo.paFV [ip] = false;

			if ((glo.productTag != 17) && (glo.tutoLevelId != 60)) {
				if (glo.paMode == 4) {
					
					glo.paMode = 6;
					glo.paModeStr = "VOO";
				} else if (glo.paMode == 3) {
					
					glo.paMode = 5;
					glo.paModeStr = "VVI";
				}
			}

			if (glo.cspF) {

				glo.cspNSHBPf = false;
				glo.cspSHBPf = false;
				glo.cspNSRBBPf = false;
				glo.cspSRBBPf = false;
				glo.cspNSLBBPf = false;
				glo.cspSLBBPf = false;
				glo.cspNSLAFPf = false;
				glo.cspSLAFPf = false;
				glo.cspNSLPFPf = false;
				glo.cspSLPFPf = false;
				glo.cspLVSPf = false;
				glo.cspLVPf = false;
				glo.cspRVPf = false;
				glo.cspDV1 = 0;
				glo.cspTimeScF = 1;

				// For a conduction cell, the NS or S flag is tested first, then the first matching
				// branch flag in the order HI, RBB, LBB, LABB, LPBB. That choice sets one flag
				// plus its offset and scale. For example, an S cell marked LBB sets cspSLBBPf with
				// cspDV1 50 and cspTimeScF 1.017. A cell with neither NS nor S keeps the reset
				// values.
				if (lfCT.NS [id]) {
					if (lfCT.HI [id]) {
						glo.cspNSHBPf = true;
						glo.cspDV1 = 0;
						glo.cspTimeScF = 1;
					} else if (lfCT.RBB [id]) {
						glo.cspNSRBBPf = true;
						glo.cspDV1 = 0;
						glo.cspTimeScF = 1;
					} else if (lfCT.LBB [id]) {
						glo.cspNSLBBPf = true;
						glo.cspDV1 = 30;
						glo.cspTimeScF = 1.007f;
					} else if (lfCT.LABB [id]) {
						glo.cspNSLAFPf = true;
						glo.cspDV1 = 35;
						glo.cspTimeScF = 1.01f;
					} else if (lfCT.LPBB [id]) {
						glo.cspNSLPFPf = true;
						glo.cspDV1 = 39;
						glo.cspTimeScF = 1.012f;
					}
				} else if (lfCT.S [id]) {
					if (lfCT.HI [id]) {
						glo.cspSHBPf = true;
						glo.cspDV1 = 0;
						glo.cspTimeScF = 1;
					} else if (lfCT.RBB [id]) {
						glo.cspSRBBPf = true;
						glo.cspDV1 = 0;
						glo.cspTimeScF = 1;
					} else if (lfCT.LBB [id]) {
						glo.cspSLBBPf = true;
						glo.cspDV1 = 50;
						glo.cspTimeScF = 1.017f;
					} else if (lfCT.LABB [id]) {
						glo.cspSLAFPf = true;
						glo.cspDV1 = 57;
						glo.cspTimeScF = 1.022f;
					} else if (lfCT.LPBB [id]) {
						glo.cspSLPFPf = true;
						glo.cspDV1 = 55;
						glo.cspTimeScF = 1.018f;
					}
				}
			}

		} else if ((min3 < min1) && (min3 < min2) && (min3 < mindistref)) {

			id = kmin;

			glo.paFA [ip] = false;
			glo.paFCT [ip] = false;
			glo.paFV [ip] = true;

			if ((glo.productTag != 17) && (glo.tutoLevelId != 60)) {
				if (glo.paMode == 4) {
					
					glo.paMode = 6;
					glo.paModeStr = "VOO";
				} else if (glo.paMode == 3) {
					
					glo.paMode = 5;
					glo.paModeStr = "VVI";
				}
			}

			if (glo.cspF) {

				glo.cspNSHBPf = false;
				glo.cspSHBPf = false;
				glo.cspNSRBBPf = false;
				glo.cspSRBBPf = false;
				glo.cspNSLBBPf = false;
				glo.cspSLBBPf = false;
				glo.cspNSLAFPf = false;
				glo.cspSLAFPf = false;
				glo.cspNSLPFPf = false;
				glo.cspSLPFPf = false;
				glo.cspLVSPf = false;
				glo.cspLVPf = false;
				glo.cspRVPf = false;
				glo.cspDV1 = 0;
				glo.cspTimeScF = 1;

				// For a ventricular cell, SE is tested before LV or LP, which are tested before RV
				// or RP. Only the SE case moves cspDV1 and cspTimeScF off their defaults.
				if (lfV.SE [id]) {
					glo.cspLVSPf = true;
					glo.cspDV1 = 25;
					glo.cspTimeScF = 1.005f;
				} else if (lfV.LV [id] || lfV.LP [id]) {
					glo.cspLVPf = true;
					glo.cspDV1 = 0;
					glo.cspTimeScF = 1;
				} else if (lfV.RV [id] || lfV.RP [id]) {
					glo.cspRVPf = true;
					glo.cspDV1 = 0;
					glo.cspTimeScF = 1;
				}
			}
		} else {

			id = -1;
		}

		return id;
	}//nearestCell





	/// <summary>
	/// Plays the S1 train inside the window from past1 up to, but not including, paet1. Pulses
	/// repeat every paCIs1, each starts delay after its period boundary, and each lasts paDur units
	/// of glo.T. For example, with past1 1000, paCIs1 600, delay 0 and paDur 2, at T 2201 n4 is
	/// 1201 and n2 is 2. The boundary is 1200, and 1201 lies in the range 1200 to 1202, so paV
	/// takes paVV.
	/// </summary>
	void advPace1(int i, int delay) {

		int n2, n4;

		glo.PAT1 = glo.T;

		if (((glo.PAT1 >= glo.past1 [i]) && (glo.PAT1 < glo.paet1 [i]))) {

			n4 = glo.PAT1 - glo.past1 [i];

			// A zero or negative interval keeps n2 at 0, which avoids dividing by zero and leaves
			// a single pulse at the window start plus delay.
			if (glo.paCIs1 [i] > 0) {
				n2 = Mathf.FloorToInt (n4 / glo.paCIs1 [i]); 
			} else {
				n2 = 0;
			}

			if ((n4 >= (Mathf.FloorToInt (n2 * glo.paCIs1 [i]) + delay)) && (n4 < (Mathf.FloorToInt (n2 * glo.paCIs1 [i]) + delay + glo.paDur [i]))) {
				glo.paV [i] = glo.paVV [i];
			} else {
				glo.paV [i] = 0;
			}
		} else {
			// Outside the window, leads 0 and 5 keep whatever paV they had, and any other lead is
			// forced to zero.
			if (i != 5 && i != 0) {
				glo.paV [i] = 0;
			}
		}

		// S1 ends the lead only when no S2 or S3 stage follows; those stages end it from their own
		// windows. Ending clears paGO. If a single run was armed, paPEScSE is cleared first, so
		// PEScSE takes its off branch.
		if (glo.PAT1 >= glo.paet1[i] && !glo.paS2 [i] && !glo.paS3 [i]) {
			glo.paGO [i] = false;

			if (glo.paPEScSE) {

				glo.paPEScSE = false;
				PEScSE (i);
			}

			glo.paPEScONFlashF = false;
			glo.paPEScONFlashST = 0;
		}
	} //advPace1

	/// <summary>
	/// Same scheme as advPace1 for the S2 window from past2 to paet2, with period paCIs2 and no
	/// delay. It ends the lead only when no S3 stage follows.
	/// </summary>
	void advPace2(int i) {

		int n2, n4;

		glo.PAT2 = glo.T;

		if (((glo.PAT2 >= glo.past2 [i]) && (glo.PAT2 < glo.paet2 [i]))) {

			n4 = glo.PAT2 - glo.past2 [i];

			if (glo.paCIs2 [i] > 0) {
				n2 = Mathf.FloorToInt (n4 / glo.paCIs2 [i]); 
			} else {
				n2 = 0;
			}

			if ((n4 >= Mathf.FloorToInt (n2 * glo.paCIs2 [i])) && (n4 < (Mathf.FloorToInt (n2 * glo.paCIs2 [i]) + glo.paDur [i]))) {
				glo.paV [i] = glo.paVV [i];
			} else {
				glo.paV [i] = 0;
			}
		} else {
			if (i != 5 && i != 0) {
				glo.paV [i] = 0;
			}
		}
		if (glo.PAT2 >= glo.paet2[i] && !glo.paS3 [i]) {
			glo.paGO [i] = false;

			if (glo.paPEScSE) {

				glo.paPEScSE = false;
				PEScSE (i);
			}

			glo.paPEScONFlashF = false;
			glo.paPEScONFlashST = 0;
		}
	} //advPace2

	/// <summary>
	/// Same scheme for the S3 window. As the last stage, it ends the lead once T reaches paet3.
	/// </summary>
	void advPace3(int i) {

		int n2, n4;

		glo.PAT3 = glo.T;

		if (((glo.PAT3 >= glo.past3 [i]) && (glo.PAT3 < glo.paet3 [i]))) {

			n4 = glo.PAT3 - glo.past3 [i];

			if (glo.paCIs3 [i] > 0) {
				n2 = Mathf.FloorToInt (n4 / glo.paCIs3 [i]); 
			} else {
				n2 = 0;
			}

			if ((n4 >= (Mathf.FloorToInt (n2 * glo.paCIs3 [i]))) && (n4 < (Mathf.FloorToInt (n2 * glo.paCIs3 [i]) + glo.paDur [i]))) {
				glo.paV [i] = glo.paVV [i];
			} else {
				glo.paV [i] = 0;
			}
		} else {
			if (i != 5 && i != 0) {
				glo.paV [i] = 0;
			}
		}
		if (glo.PAT3 >= glo.paet3[i]) {
			glo.paGO [i] = false;

			if (glo.paPEScSE) {

				glo.paPEScSE = false;
				PEScSE (i);
			}

			glo.paPEScONFlashF = false;
			glo.paPEScONFlashST = 0;
		}
	} //advPace3





	/// <summary>
	/// Sets each enabled stage's length to its interval times its beat count. A stage that follows
	/// an enabled earlier stage gets one extra interval, because resetPAtime starts it on the
	/// earlier stage's last pulse. For example, S1 at 600 with 8 beats gives 4800, and S2 at 300
	/// with 4 beats after it gives 1500: its first pulse coincides with the last S1 pulse, followed
	/// by four S2 beats.
	/// </summary>
	public void calcTotalPace(int i, bool f) {

		if (glo.paS1 [i]) {
			glo.paDurS1 [i] = (int)(glo.paCIs1 [i] * glo.paNOBs1 [i]);
		} else {
			glo.paDurS1 [i] = 0;
		}

		if (glo.paS2 [i]) {
			
			if (glo.paS1 [i]) {
				glo.paDurS2 [i] = (int)(glo.paCIs2 [i] * (glo.paNOBs2 [i] + 1));
			} else {
				glo.paDurS2 [i] = (int)(glo.paCIs2 [i] * glo.paNOBs2 [i]);
			}

		} else {
			glo.paDurS2 [i] = 0;
		}

		if (glo.paS3 [i]) {
			
			if (glo.paS1 [i] || glo.paS2 [i]) {
				glo.paDurS3 [i] = (int)(glo.paCIs3 [i] * (glo.paNOBs3 [i] + 1));
			} else {
				glo.paDurS3 [i] = (int)(glo.paCIs3 [i] * glo.paNOBs3 [i]);
			}

		} else {
			glo.paDurS3 [i] = 0;
		}

		// The windows are re-placed with the new lengths at once, so a length change takes effect
		// from now.
		resetPAtime (i, f);
	}//calcTotalPace



	/// <summary>
	/// Divides 60000 ms per minute by the cycle; a 600 ms cycle gives 100 ppm. The result is a
	/// float holding a rounded whole number.
	/// </summary>
	public float calcPArate(int i) {

		// Rate in ppm

		return (Mathf.RoundToInt (60000f / glo.paCycleDur [i]));

	}//calcPArate



	/// <summary>
	/// Inverse of calcPArate: 80 ppm gives 750 ms and 100 ppm gives 600 ms.
	/// </summary>
	public int calcPAcycle(int i) {

		// Cycle in ms

		return (Mathf.RoundToInt (60000f / glo.paRate [i]));

	}//calcPAcycle



	/// <summary>
	/// Same conversion for a rate not stored in glo.paRate; for example, 120 ppm gives 500 ms.
	/// </summary>
	public int calcInterval(float rate) {

		// rate in ppm
		// Cycle in ms

		return (Mathf.RoundToInt (60000f / rate));

	}//calcInterval



	/// <summary>
	/// Returns an AV delay in ms that shortens in linear pieces as rate rises: 250 below 30 ppm,
	/// 170 at 80, 100 at 120, then 50 from 200 up, so the pieces meet at their ends. For example,
	/// 100 ppm falls in the 80 to 120 piece: 170 + 20 × (−70) / 40 = 135.
	/// </summary>
	public int calcPAdelay(int i) {

		int pd = 0;

		if (glo.paRate [i] < 30) {
			
			pd = 250;
		} else if (glo.paRate [i] >= 30 && glo.paRate [i] < 80) {
			
			pd = Mathf.RoundToInt (250 + (glo.paRate [i] - 30) * -80 / 50);
		} else if (glo.paRate [i] >= 80 && glo.paRate [i] < 120) {
			
			pd = Mathf.RoundToInt (170 + (glo.paRate [i] - 80) * -70 / 40);
		} else if (glo.paRate [i]  >= 120 && glo.paRate [i] < 200) {
			
			pd = Mathf.RoundToInt (100 + (glo.paRate [i] - 120) * -50 / 80);
		} else if (glo.paRate [i] >= 200) {
			
			pd = 50;
		}

		return pd;

	}//calcPAdelay



	/// <summary>
	/// Places each enabled stage's start and end from the current T. In a single programmed run
	/// (paPEScSE), the first stage starts one of its intervals after T instead of at T. A later
	/// stage starts one interval of the preceding stage before that stage's end, which is on its
	/// last pulse; S3 chains to S2 if S2 is on, else to S1. Each placed stage raises its stetf
	/// flag, which cepPacing waits for.
	/// </summary>
	public void resetPAtime(int i, bool f) {

		if (glo.paPEScSE) {

			if (glo.paS1 [i]) {
				glo.past1 [i] = glo.T + glo.paCIs1 [i];
				glo.paet1 [i] = glo.past1 [i] + glo.paDurS1 [i];
				glo.paPEScS1stetf = true;
			}

			if (glo.paS2 [i]) {

				if (glo.paS1 [i]) {
					glo.past2 [i] = glo.paet1 [i] - glo.paCIs1 [i];	
				} else {
					glo.past2 [i] = glo.T + glo.paCIs2 [i];
				}

				glo.paet2 [i] = glo.past2 [i] + glo.paDurS2 [i];
				glo.paPEScS2stetf = true;
			}

			if (glo.paS3 [i]) {

				if (glo.paS1 [i] && !glo.paS2 [i]) {
					glo.past3 [i] = glo.paet1 [i] - glo.paCIs1 [i];
				} else if (glo.paS2 [i]) {
					glo.past3 [i] = glo.paet2 [i] - glo.paCIs2 [i];
				} else {
					glo.past3 [i] = glo.T + glo.paCIs3 [i];
				}

				glo.paet3 [i] = glo.past3 [i] + glo.paDurS3 [i];
				glo.paPEScS3stetf = true;
			}

		} else {

			if (glo.paS1 [i]) {
				glo.past1 [i] = glo.T;
				glo.paet1 [i] = glo.past1 [i] + glo.paDurS1 [i];
				glo.paPEScS1stetf = true;
			}

			if (glo.paS2 [i]) {

				if (glo.paS1 [i]) {
					glo.past2 [i] = glo.paet1 [i] - glo.paCIs1 [i];	
				} else {
					glo.past2 [i] = glo.T;
				}

				glo.paet2 [i] = glo.past2 [i] + glo.paDurS2 [i];
				glo.paPEScS2stetf = true;
			}

			if (glo.paS3 [i]) {

				if (glo.paS1 [i] && !glo.paS2 [i]) {
					glo.past3 [i] = glo.paet1 [i] - glo.paCIs1 [i];
				} else if (glo.paS2 [i]) {
					glo.past3 [i] = glo.paet2 [i] - glo.paCIs2 [i];
				} else {
					glo.past3 [i] = glo.T;
				}

				glo.paet3 [i] = glo.past3 [i] + glo.paDurS3 [i];
				glo.paPEScS3stetf = true;
			}

		}

		// With f set, the lead's sensed, paced and AV stamps return to -1, so demand timing
		// restarts as if no event had been seen.
		if (f) {
			glo.paPst [i] = -1;
			glo.paPDst [i] = -1;
			glo.paSst [i] = -1;
			glo.paSDst [i] = -1;
		}

	}//resetPAtime



	/// <summary>
	/// Arms the pause at the end of the run at the end time of the last enabled stage: S3, else S2,
	/// else S1. With no stage enabled, the pause is disarmed. cepPacing pauses once T passes this
	/// time plus paPauseAfterStimDur.
	/// </summary>
	public void setPauseAfterStim(int i) {
		
		if (glo.paS3 [i]) {
			
			glo.paPauseAfterStimST = glo.paet3 [i];
			glo.paPauseAfterStimF = true;
			
		} else if (glo.paS2 [i]) {
			
			glo.paPauseAfterStimST = glo.paet2 [i];
			glo.paPauseAfterStimF = true;

		} else if (glo.paS1 [i]) {
			
			glo.paPauseAfterStimST = glo.paet1 [i];
			glo.paPauseAfterStimF = true;

		} else {
			glo.paPauseAfterStimF = false;
			glo.paPauseAfterStimST = 0;
		}
	}//setPauseAfterStim






	/// <summary>
	/// Re-places every lead's windows at the current T and clears all stamps. It uses the stage
	/// lengths that calcTotalPace last computed.
	/// </summary>
	public void resetPAtimeAll() {
		
		int i;

		for (i = 0; i < glo.nPA; i++) {
			
			resetPAtime (i, true);

		}
	}//resetPAtimeAll




// Pacings ************************************************************************************************** !

	void embededPacing(int i, int j) {

		// Runs only S1, with no delay, for each of the two leads that is enabled, running and
		// flagged embedded; S2 and S3 are not used on this path.
		if (glo.paF [i]) {
			if (glo.paGO [i]) {
				if (glo.paEmbeded [i]) {
					if (glo.paS1 [i]) {
						
						advPace1 (i, 0);
					}
				}
			}
		}

		if (glo.paF [j]) {
			if (glo.paGO [j]) {
				if (glo.paEmbeded [j]) {
					if (glo.paS1 [j]) {
						
						advPace1 (j, 0);
					}
				}
			}
		}
	}//embededPacing




	/// <summary>
	/// Plays the stages of electrode lead i while paEF is set. When an earlier stage is enabled, S2
	/// and S3 start advancing only once T reaches their own start; without an earlier stage they
	/// advance at once.
	/// </summary>
	public void directPacing(int i) {

		if (glo.paEF) {
			if (glo.paF [i]) {
				if (glo.paGO [i]) {


					if (glo.paS1 [i]) {
						
						advPace1 (i, 0);
					}

					if (glo.paS2 [i]) {

						if (!glo.paS1 [i]) {
							
							advPace2 (i);
						} else if (glo.T >= glo.past2 [i]) {
							
							advPace2 (i);
						}
					}

					if (glo.paS3 [i]) {

						if (!glo.paS1 [i] && !glo.paS2 [i]) {
							
							advPace3 (i);
						} else if (glo.T >= glo.past3 [i]) {
							
							advPace3 (i);
						}
					}
				}
			}
		}
	}//directPacing




	/// <summary>
	/// Advances lead 8's stages only after resetPAtime has placed them, as shown by the stetf
	/// flags. A later stage is held until T reaches its start: lead 8 is zeroed outside each
	/// window, so advancing S2 earlier would overwrite the S1 pulse written on the same step.
	/// </summary>
	void cepPacing(int i) {

		if (glo.paF [i]) {
			if (glo.paGO [i]) {


				if (glo.paS1 [i] && glo.paPEScS1stetf) {
					
					advPace1 (i, 0);
				}

				if (glo.paS2 [i] && glo.paPEScS2stetf) {

					if (!glo.paS1 [i]) {
						
						advPace2 (i);
					} else if (glo.T >= glo.past2 [i]) {
						
						advPace2 (i);
					}
				}

				if (glo.paS3 [i] && glo.paPEScS3stetf) {

					if (!glo.paS1 [i] && !glo.paS2 [i]) {
						
						advPace3 (i);
					} else if (glo.T >= glo.past3 [i]) {
						
						advPace3 (i);
					}
				}
			}
		}

		// The pause check runs even when the lead is off, so a pause armed by PEScSE still fires
		// after the train has ended and paGO has dropped. It fires once, then disarms.
		if (glo.paPauseAfterStimF) {
			if (glo.T >= (glo.paPauseAfterStimST + glo.paPauseAfterStimDur)) {

				glo.pauseS = true;

				glo.ecgPaperF = true;

				glo.paPauseAfterStimF = false;
				glo.paPauseAfterStimST = 0;

				// The scroll view is set back to its start, the slider to gT13e and the camera
				// speeds to their anatomy values before actionTScrollEGM is called.
				if (glo.tScrollF) {
					
					// Scroll
					glo.showScrollLines = true;
					glo.tScroll = 0;

					glo.tScrollSliderPos2 = glo.gT13e;
					glo.tScrollSliderPos02 = glo.tScrollSliderPos2;

					glo.speedCam45 = glo.speedCam45anat;
					glo.speedCam360 = glo.speedCam360anat;

					tutoA.actionTScrollEGM (); // Must be set after tF !!!
				}

				if (glo.paPEScSE) {

					glo.paPEScSE = false;
					PEScSE (i);
				}
			}
		}
	}//cepPacing




	/// <summary>
	/// With paDPF set, sensing and inhibit off, the lead plays its fixed S1 train. With paDPF clear
	/// and sensing and inhibit on, it paces on escape: a pulse is due one cycle after the last
	/// sensed stamp (paSst) or paced stamp (paPst). That stamp is then consumed.
	/// </summary>
	void temporarySinglePacing(int i) {

		if (glo.paDPF [i]) {
			if (!glo.paSPF [i] && !glo.paINF [i]) {
				
				if (glo.paF [i]) {
					if (glo.paGO [i]) {
						
						advPace1 (i, 0);
					}
				}
			}
		} else if (!glo.paDPF [i]) {
			if (glo.paSPF [i] && glo.paINF [i]) {

				// A new activation of the sensing cell frees the sense stamp, so that the beat is
				// sensed and restarts the escape interval.
				freeSense (i);

				// The sensed stamp is tested first. For example, with paSst 1000 and a 600 ms
				// cycle, the pulse is due at T 1600. A stamp that is pending but not yet due holds
				// paV at zero.
				if (glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) {
					if (glo.paF [i] && glo.paGO [i]) {
						glo.paV [i] = glo.paVV [i];
					} else {
						glo.paV [i] = 0;
					}

					glo.paSst [i] = -1;

				} else if (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i])) {
					if (glo.paF [i] && glo.paGO [i]) {
						glo.paV [i] = glo.paVV [i];
					} else {
						glo.paV [i] = 0;
					}

					glo.paPst [i] = -1;

				} else if (glo.paSst [i] == -1 && glo.paPst [i] == -1) {
					if (glo.paF [i] && glo.paGO [i]) {
						glo.paV [i] = glo.paVV [i];
					} else {
						glo.paV [i] = 0;
					}
				} else {
					glo.paV [i] = 0;
				}

			}
		}
	}//temporarySinglePacing

	/// <summary>
	/// A new activation of lead i's cell after its last sense stamp is a sense: the stamp is
	/// freed, so that the Sim stamps the beat. A pace stamps it too, and its capture is back-dated
	/// before the stamp, so the paced beat is not sensed.
	/// </summary>
	void freeSense(int i) {
		// c is the lead's captured cell. Its activation flag and time are read from the fibre
		// named by paFA or paFCT, with the ventricle as the fallback.
		int c = glo.paId [i];
		if (glo.paSst [i] > -1 && c > -1) {
			// For example, paSst 1000 with aF set and aT 1180 clears the stamp; aT 950 keeps it.
			if (glo.paFA [i] ? lfA.aF [c] && lfA.aT [c] > glo.paSst [i] : glo.paFCT [i] ? lfCT.aF [c] && lfCT.aT [c] > glo.paSst [i] : lfV.aF [c] && lfV.aT [c] > glo.paSst [i]) {
				glo.paSst [i] = -1;
			}
		}
	}



	/// <summary>
	/// Dual temporary pacing: i is the atrial lead and k the ventricular one. Mode 0 times the
	/// atrium from its own sensed or paced events and paces the ventricle only one AV delay after
	/// them, sensed or paced. Mode 1 times both chambers and adds a ventricular pulse one paced AV
	/// delay after an atrial pace. Modes 2 to 6 stimulate a single chamber, or both with an
	/// offset. Mode 7 turns both outputs off.
	/// </summary>
	void temporaryDualPacing(int i, int k) {

		// Both leads' stamps are freed before any timing test, so an activation seen on this step
		// counts as a sense in any mode.
		freeSense (i);
		freeSense (k);

		if (glo.epgDualModeId == 0) {
			// RA Bipole timed on its own, RV Bipole one AV delay after it - DDD mode
			if (glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paSst [i] = -1;
			} else if (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i])) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
			} else if (glo.paSst [i] == -1 && glo.paPst [i] == -1) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}
			} else {
				glo.paV [i] = 0;
			}

			// The ventricular output is zeroed on each step before the AV test, so it is high only
			// on the step when the delayed pulse falls due.
			glo.paV [k] = 0;

			// The ventricle is paced only by the AV-delayed pulse. It only tests paGO, not paF. It
			// restarts the V timer, as in dualChamberPacing, so that the Sim stamps and captures it.
			if (glo.paSDst [i] > -1 && glo.T >= glo.paSDst [i] + glo.paSD [i]) {
				if (glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				// Consuming the AV stamp makes each atrial event yield one ventricular pulse. For
				// example, paSDst 2000 with paSD 150 fires at T 2150 and not again.
				glo.paSDst [i] = -1;
				glo.paPst [k] = -1;
			} else if (glo.paPDst [i] > -1 && glo.T >= glo.paPDst [i] + glo.paPD [i]) {
				if (glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paPDst [i] = -1;
				glo.paPst [k] = -1;
			}
		} else if (glo.epgDualModeId == 1) {
			// Single Chamber Pacing for both RA and RV Bipoles independantly - DDI mode
			if (glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paSst [i] = -1;
			} else if (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i])) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
			} else if (glo.paSst [i] == -1 && glo.paPst [i] == -1) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}
			} else {
				glo.paV [i] = 0;
			}

			// The ventricle keeps its own escape timing in this mode, but unlike the atrium it
			// does not pulse while both of its stamps are -1.
			if (glo.paSst [k] > -1 && glo.T >= (glo.paSst [k] + glo.paCycleDur [k])) {
				if (glo.paF [k] && glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paSst [k] = -1;
			} else if (glo.paPst [k] > -1 && glo.T >= (glo.paPst [k] + glo.paCycleDur [k])) {
				if (glo.paF [k] && glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paPst [k] = -1;
			} else {
				glo.paV [k] = 0;
			}

			// Only the paced AV stamp adds a ventricular pulse here; a sensed atrial event does
			// not. This test runs after the escape test, so it can raise an output that the escape
			// test just zeroed.
			if (glo.paPDst [i] > -1 && glo.T >= glo.paPDst [i] + glo.paPD [i]) {
				if (glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paPDst [i] = -1;
				glo.paPst [k] = -1;
			}
		} else if (glo.epgDualModeId == 2) {
			// Stim = A
			if (glo.paF [i]) {
				if (glo.paGO [i]) {
					
					advPace1 (i, 0);
				}
			}

			// Stim = V
			if (glo.paF [k]) {
				if (glo.paGO [k]) {
					
					// The ventricular train is offset from the atrial one by the atrial lead's
					// paced AV delay paPD[i], passed as advPace1's delay.
					advPace1 (k, glo.paPD [i]);
				}
			}
		} else if (glo.epgDualModeId == 3) {
			// Stim = A
			if (glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) {
				// Demand timing for the atrial lead alone; paV[k] is not written in this mode.
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paSst [i] = -1;
			} else if (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i])) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
			} else if (glo.paSst [i] == -1 && glo.paPst [i] == -1) {
				if (glo.paF [i] && glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}
			} else {
				glo.paV [i] = 0;
			}
		} else if (glo.epgDualModeId == 4) {
			// Stim = A
			if (glo.paF [i]) {
				if (glo.paGO [i]) {
					
					advPace1 (i, 0);
				}
			}
		} else if (glo.epgDualModeId == 5) {
			// Stim = V
			if (glo.paSst [k] > -1 && glo.T >= (glo.paSst [k] + glo.paCycleDur [k])) {
				// Demand timing for the ventricular lead alone; paV[i] is not written in this
				// mode.
				if (glo.paF [k] && glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paSst [k] = -1;
			} else if (glo.paPst [k] > -1 && glo.T >= (glo.paPst [k] + glo.paCycleDur [k])) {
				if (glo.paF [k] && glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paPst [k] = -1;
			} else if (glo.paSst [k] == -1 && glo.paPst [k] == -1) {
				if (glo.paF [k] && glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}
			} else {
				glo.paV [k] = 0;
			}
		} else if (glo.epgDualModeId == 6) {
			// Stim = V
			if (glo.paF [k]) {
				if (glo.paGO [k]) {
					
					advPace1 (k, 0);
				}
			}

		} else if (glo.epgDualModeId == 7) {
			// OFF
			glo.paV [i] = 0;
			glo.paV [k] = 0;
		}
	}//temporaryDualPacing




	/// <summary>
	/// Demand pacing for lead i while sensing and inhibit are on and paDPF is clear. A sense stamp
	/// expires at the sinus cycle minus 10 percent; for example, SAcycleDur 800 gives 720 ms. A
	/// paced stamp fires again after the lead's own cycle. Once both stamps are -1, paV is held at
	/// the stimulus value.
	/// </summary>
	void singleChamberPacing(int i) {

		// To avoid comp duplication during alterations for other cases
		float pdur = (10f * glo.SAcycleDur) / 100f;

		if (!glo.paDPF [i]) {
			if (glo.paSPF [i] && glo.paINF [i]) {

				if (glo.paSst [i] > -1) {
					if (glo.T >= (glo.paSst [i] + glo.SAcycleDur - pdur)) {
						glo.paSst [i] = -1;
					}
				}

				if (glo.paPst [i] > -1) {
					if (glo.T >= (glo.paPst [i] + glo.paCycleDur [i])) {
						if (glo.paF [i] && glo.paGO [i]) {
							glo.paV [i] = glo.paVV [i];
						} else {
							glo.paV [i] = 0;
						}

						glo.paPst [i] = -1;
					}
				}

				if (glo.paSst [i] == -1 && glo.paPst [i] == -1) {
					if (glo.paF [i] && glo.paGO [i]) {
						glo.paV [i] = glo.paVV [i];
					} else {
						glo.paV [i] = 0;
					}
				}

			}
		}
	}//singleChamberPacing




	/// <summary>
	/// Atrial lead i fires one cycle after its last sensed or paced stamp and consumes both.
	/// Ventricular lead j fires one AV delay after the atrial AV stamp, sensed (paSD) or paced
	/// (paPD), then clears all of j's stamps and both leads' AV stamps. For example, paPst 3000
	/// with a 750 ms cycle fires the atrium at 3750. Outputs depend on paGO alone, not on paF.
	/// </summary>
	void dualChamberPacing(int i, int j) {

		if (glo.paSPF [i]) {
			if ((glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) || (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i]))) {
				
				if (glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
				glo.paSst [i] = -1;

			} else {
				// Outside the due step the atrial output is zeroed, so each pulse lasts a single
				// fixed step.
				glo.paV [i] = 0;
			}
		}

		// The ventricular test needs sensing on both leads; if j does not sense, paV[j] is left as
		// it was.
		if (glo.paSPF [i] && glo.paSPF [j]) {
			if ((glo.paSDst [i] > -1 && glo.T >= glo.paSDst [i] + glo.paSD [i]) || (glo.paPDst [i] > -1 && glo.T >= glo.paPDst [i] + glo.paPD [i])) {
				
				if (glo.paGO [j]) {
					glo.paV [j] = glo.paVV [j];
				} else {
					glo.paV [j] = 0;
				}

				glo.paSDst [i] = -1;
				glo.paSDst [j] = -1;
				glo.paSst [j] = -1;
				glo.paPDst [i] = -1;
				glo.paPDst [j] = -1;
				glo.paPst [j] = -1;

			} else {
				
				glo.paV [j] = 0;
			}
		}

	}//dualChamberPacing




	/// <summary>
	/// Works like dualChamberPacing, except that the AV-delayed pulse drives leads j and k together
	/// on the same step. It needs sensing on all three leads and clears every stamp of j and k.
	/// </summary>
	void biVentricularPacing(int i, int j, int k) {

		if (glo.paSPF [i]) {
			if ((glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) || (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i]))) {
				
				if (glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
				glo.paSst [i] = -1;

			} else {
				glo.paV [i] = 0;
			}
		}

		if (glo.paSPF [i] && glo.paSPF [j] && glo.paSPF [k]) {
			if ((glo.paSDst [i] > -1 && glo.T >= glo.paSDst [i] + glo.paSD [i]) || (glo.paPDst [i] > -1 && glo.T >= glo.paPDst [i] + glo.paPD [i])) {
				
				if (glo.paGO [j]) {
					glo.paV [j] = glo.paVV [j];
				} else {
					glo.paV [j] = 0;
				}

				if (glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}

				glo.paSDst [i] = -1;
				glo.paPDst [i] = -1;
				glo.paSDst [j] = -1;
				glo.paPDst [j] = -1;
				glo.paPst [j] = -1;
				glo.paSst [j] = -1;
				glo.paSDst [k] = -1;
				glo.paPDst [k] = -1;
				glo.paPst [k] = -1;
				glo.paSst [k] = -1;

			} else {
				
				glo.paV [j] = 0;
				glo.paV [k] = 0;
			}
		}

	}//biVentricularPacing




	/// <summary>
	/// Chains three pulses after each atrial AV stamp. Lead k fires at the AV deadline lv1t, lead l
	/// paceDelay1 later, and lead j paceDelay2 after that. The lv1f, lv2f and rvf flags and times
	/// in glo carry the chain across steps. For example, AV stamp 5000 with paPD 140 and delays of
	/// 20 and 30 fires k at 5140, l at 5160 and j at 5190.
	/// </summary>
	void quadripolarPacing(int i, int j, int k, int l) {

		if (glo.paSPF [i]) {
			if ((glo.paSst [i] > -1 && glo.T >= (glo.paSst [i] + glo.paCycleDur [i])) || (glo.paPst [i] > -1 && glo.T >= (glo.paPst [i] + glo.paCycleDur [i]))) {
				
				if (glo.paGO [i]) {
					glo.paV [i] = glo.paVV [i];
				} else {
					glo.paV [i] = 0;
				}

				glo.paPst [i] = -1;
				glo.paSst [i] = -1;

			} else {
				glo.paV [i] = 0;
			}
		}

		if (glo.paSPF [i] && glo.paSPF [j] && glo.paSPF [k] && glo.paSPF [l]) {

			// A pending AV stamp rearms the chain and clears lv2f and rvf, so a new atrial event
			// replaces a chain still in progress. The sensed AV stamp takes priority over the
			// paced one.
			if (glo.paSDst [i] > -1 || glo.paPDst [i] > -1) {
				glo.lv1f = false;
				glo.lv2f = false;
				glo.rvf = false;
				if (glo.paSDst [i] > -1) {
					glo.lv1f = true;
					glo.lv1t = glo.paSDst [i] + glo.paSD [i];
				} else if( glo.paPDst [i] > -1) {
					glo.lv1f = true;
					glo.lv1t = glo.paPDst [i] + glo.paPD [i];
				} 
			} 
			if (glo.lv1f && glo.T >= glo.lv1t) {//// first(s) 
				if (glo.paGO [k]) {
					glo.paV [k] = glo.paVV [k];
				} else {
					glo.paV [k] = 0;
				}
				glo.lv1f = false;
				glo.lv2t = glo.T + glo.paceDelay1;
				glo.lv2f = true;
				glo.rvf = false;

				// The AV stamps are consumed at the first pulse; without this, the chain would be
				// rearmed again on the next step.
				glo.paSDst [i] = -1;
				glo.paPDst [i] = -1;
				glo.paSDst [k] = -1;
				glo.paPDst [k] = -1;

			} else {
				glo.paV [k] = 0;
			}

			if (glo.lv2f && glo.T >= glo.lv2t) {/// second(s)
				if (glo.paGO [l]) {
					glo.paV [l] = glo.paVV [l];
				} else {
					glo.paV [l] = 0;
				}
				glo.lv2f = false;
				// With tutoLevelId 58 and paQvectIdd below 2, rvt is set to now, so lead j fires
				// on the same step as lead l, with no paceDelay2.
				if (glo.tutoLevelId == 58 && glo.paQvectIdd < 2) {
					glo.rvt = glo.T;
				} else {
					glo.rvt = glo.T + glo.paceDelay2;
				}
				glo.rvf = true;

				glo.paSDst [l] = -1;
				glo.paPDst [l] = -1;
			} else {
				glo.paV [l] = 0;
			}

			if (glo.rvf && glo.T >= glo.rvt) {// last one
				if (glo.paGO [j]) {
					glo.paV [j] = glo.paVV [j];
				} else {
					glo.paV [j] = 0;
				}

				glo.rvf = false;

				glo.paSDst [j] = -1;
				glo.paPDst [j] = -1;

			} else {
				glo.paV [j] = 0;
			}
		}
	}
		

	/// <summary>
	/// Recomputes PAF as true when any of the nPA leads is enabled. FixedUpdate runs no pacing
	/// while PAF is false, so call this after changing any paF entry.
	/// </summary>
	public void actionPAF() {
		
		glo.PAF = false;

		for (int i = 0; i < glo.nPA; i++) {
			if (glo.paF [i]) {
				glo.PAF = true;
			}
		}
	}//actionPAF


	/// <summary>
	/// Turns electrode lead i on or off according to paF[i], which the caller sets beforehand. On
	/// clears every mode flag, makes the lead an asynchronous S1 train at 100 ppm (600 ms) with the
	/// default interval and beat count, shows and positions the tip, and enables placement. Off
	/// hides the tip, stops the output and disables placement. Both paths clear the spike flags,
	/// allow all five placement regions and recompute PAF.
	/// </summary>
	public void actionPacingE(int i) {

		if (glo.paF [i]) {
			
			glo.PASCF = false;
			glo.PADCF = false;
			glo.PABVF = false;
			glo.PAQPF = false;
			glo.PACEPF = false;
			glo.PATEMPSF = false;
			glo.PATEMPDF = false;

			glo.paDPF[i] = true; // DD by default
			glo.paSPF [i] = false;
			glo.paSOF [i] = false;
			glo.paINF [i] = true;

			mark.paM [i].GetComponent<Renderer>().enabled = true;
			ini.setMarkerPA (i);

			glo.paSelF[i] = true;
			glo.paceWirePlace1F = true;

			glo.paS1 [i] = true;
			glo.paS2 [i] = false;
			glo.paS3 [i] = false;

			glo.paRate [i] = 100;
			glo.paCycleDur [i] = calcPAcycle(i);

			glo.paCIs1 [i] = glo.paCIs1Def;
			glo.paNOBs1 [i] = glo.paNOBs1Def;
			// With f true, calcTotalPace also places the windows at the current T and clears the
			// lead's stamps.
			calcTotalPace (i, true);

			glo.paLabelF [i] = true;

			// Must stay here to apply waveform at first activation of CEP session
			glo.paPESe = true;

			ecgG.initSpike ();
			glo.paSpikeAshowF = true;
			glo.paSpikeVshowF = true;

		} else {

			glo.paLabelF [i] = false;
			mark.paM [i].GetComponent<Renderer>().enabled = false;

			glo.paGO [i] = false;

			glo.paSelF [i] = false;
			glo.paceWirePlace1F = false;

			// Must stay here to apply waveform at first activation of CEP session
			glo.paPESe = false;

		}
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		actionPAF ();

	}//actionPacingE



	/// <summary>
	/// Maps paIdRVid 0, 1 or 2 to the preset apex, septal or lateral-distal RV cell for lead pid.
	/// It raises the matching show flag and the hide flags for the other two; any other value
	/// changes nothing.
	/// </summary>
	public void actionPAIDRV(int pid) {
		
		if (glo.paIdRVid == 0) {
			glo.paId [pid] = glo.paIdRVapex;
			glo.showPMW1apex = true;
			glo.hidePMW1sept = true;
			glo.hidePMW1lat = true;
		} else if (glo.paIdRVid == 1) {
			glo.paId [pid] = glo.paIdRVsept;
			glo.hidePMW1apex = true;
			glo.showPMW1sept = true;
			glo.hidePMW1lat = true;
		} else if (glo.paIdRVid == 2) {
			glo.paId [pid] = glo.paIdRVlatdist;
			glo.hidePMW1apex = true;
			glo.hidePMW1sept = true;
			glo.showPMW1lat = true;
		}

	}


	/// <summary>
	/// Maps each cathode index 0 to 3 to the prox4, mid3, mid2 or dist1 preset LV cell, taken from
	/// the posterior set when paLVLATPOSTF is set and the lateral set otherwise. The first cathode
	/// goes to lead pid1 and the second to pid2; values outside 0 to 3 leave paId as it was.
	/// </summary>
	public void actionPAIDLV(int pid1, int pid2) {

		switch (glo.paQcathode1)
		{
		case 0: 
			if (glo.paLVLATPOSTF) {
				glo.paId [pid1] = glo.paIdLVPOSTprox4;
			} else {
				glo.paId [pid1] = glo.paIdLVLATprox4;
			}
			break;
		case 1: 
			if (glo.paLVLATPOSTF) {
				glo.paId [pid1] = glo.paIdLVPOSTmid3;
			} else {
				glo.paId [pid1] = glo.paIdLVLATmid3;
			}
			break;
		case 2: 
			if (glo.paLVLATPOSTF) {
				glo.paId [pid1] = glo.paIdLVPOSTmid2;
			} else {
				glo.paId [pid1] = glo.paIdLVLATmid2;
			}
			break;
		case 3:
			if (glo.paLVLATPOSTF) {
				glo.paId [pid1] = glo.paIdLVPOSTdist1;
			} else {
				glo.paId [pid1] = glo.paIdLVLATdist1;
			}
			break;
		}

		switch (glo.paQcathode2)
		{
		case 0:
			if (glo.paLVLATPOSTF) {
				glo.paId [pid2] = glo.paIdLVPOSTprox4;
			} else {
				glo.paId [pid2] = glo.paIdLVLATprox4;
			}
			break;
		case 1: 
			if (glo.paLVLATPOSTF) {
				glo.paId [pid2] = glo.paIdLVPOSTmid3;
			} else {
				glo.paId [pid2] = glo.paIdLVLATmid3;
			}
			break;
		case 2:
			if (glo.paLVLATPOSTF) {
				glo.paId [pid2] = glo.paIdLVPOSTmid2;
			} else {
				glo.paId [pid2] = glo.paIdLVLATmid2;
			}
			break;
		case 3: 
			if (glo.paLVLATPOSTF) {
				glo.paId [pid2] = glo.paIdLVPOSTdist1;
			} else {
				glo.paId [pid2] = glo.paIdLVLATdist1;
			}
			break;
		}

	}


	/// <summary>
	/// Applies quadripolar vector paQvectId. It sets cathode and anode indices and labels from
	/// guiName and the phrenic capture flag. For some vectors, when goF is set, it also sets CV[13]
	/// and its derived restCVB. It then assigns LV cells and starts or stops the leads through
	/// actionPace. Vectors with one cathode pass -1 for lead 4, so only leads 1 to 3 are restarted.
	/// </summary>
	public void actionQVect(bool goF, bool clearF) {

		switch (glo.paQvectId) {
		
		case 0:
			if (goF) {
				glo.CV [13] = 1.3f;
				glo.restCVB [13] = ini.calcRestCVB (13);
			}

			glo.paQcathode1 = 3;
			glo.paQcathode2 = 0;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [112];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " to " + glo.paQanoLabel1;

			glo.phrenicCaptureF = true;

			actionPAIDLV (3, 4);
			// With clearF, lead 4 is stopped by the clearing loop and, being passed as -1, is not
			// restarted.
			actionPace (1, 2, 3, -1, goF, clearF);
			break;

		case 1:
			glo.paQcathode1 = 2;
			glo.paQcathode2 = 3;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [111];
			glo.paQcatLabel2 = glo.guiName [112];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " - " + glo.paQanoLabel1 + " + " + glo.paQcatLabel2 + " - " + glo.paQanoLabel2;

			glo.phrenicCaptureF = true;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, 4, goF, clearF);
			break;

		case 2:
			glo.paQcathode1 = 1;
			glo.paQcathode2 = 3;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [110];
			glo.paQcatLabel2 = glo.guiName [112];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " - " + glo.paQanoLabel1 + " + " + glo.paQcatLabel2 + " - " + glo.paQanoLabel2;

			glo.phrenicCaptureF = true;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, 4, goF, clearF);
			break;

		case 3:
			if (goF) {
				glo.CV [13] = 1.7f;
				glo.restCVB [13] = ini.calcRestCVB (13);
			}

			glo.paQcathode1 = 0;
			glo.paQcathode2 = 3;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [109];
			glo.paQcatLabel2 = glo.guiName [112];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel2 + " - " + glo.paQanoLabel2 + " + " + glo.paQcatLabel1 + " - " + glo.paQanoLabel1;

			glo.phrenicCaptureF = true;

			// The cathodes are swapped when assigned to leads: cathode 1 goes to lead 4 and
			// cathode 2 to lead 3. The label lists cathode 2 first to match the firing order.
			actionPAIDLV (4, 3);
			actionPace (1, 2, 3, 4, goF, clearF);
			break;

		case 4:
			glo.paQcathode1 = 2;
			glo.paQcathode2 = 0;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [111];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " to " + glo.paQanoLabel1;

			glo.phrenicCaptureF = false;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, -1, goF, clearF);
			break;

		case 5:
			glo.paQcathode1 = 1;
			glo.paQcathode2 = 2;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [110];
			glo.paQcatLabel2 = glo.guiName [111];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " - " + glo.paQanoLabel1 + " + " + glo.paQcatLabel2 + " - " + glo.paQanoLabel2;

			glo.phrenicCaptureF = false;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, 4, goF, clearF);
			break;

		case 6:
			if (goF) {
				if (glo.elVF) {
					glo.CV [13] = 1.75f;
					glo.restCVB [13] = ini.calcRestCVB (13);
				} else {
					glo.CV [13] = 1.6f;
					glo.restCVB [13] = ini.calcRestCVB (13);
				}
			}

			glo.paQcathode1 = 0;
			glo.paQcathode2 = 2;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [109];
			glo.paQcatLabel2 = glo.guiName [111];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " - " + glo.paQanoLabel1 + " + " + glo.paQcatLabel2 + " - " + glo.paQanoLabel2;

			glo.phrenicCaptureF = false;

			// The lead order for this vector depends on elVF, matching the CV[13] value chosen
			// above.
			if (glo.elVF) {
				actionPAIDLV (3, 4);
			} else {
				actionPAIDLV (4, 3);
			}
			actionPace (1, 2, 3, 4, goF, clearF);

			break;

		case 7:
			glo.paQcathode1 = 1;
			glo.paQcathode2 = 0;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [110];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " to " + glo.paQanoLabel1;

			glo.phrenicCaptureF = false;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, -1, goF, clearF);
			break;

		case 8:
			if (goF) {
				if (glo.elVF) {
					glo.CV [13] = 3; // Specific spike scaling - 0.8 to 0.3mV considering the bigger dipole
					glo.restCVB [13] = ini.calcRestCVB (13);
				}
			}

			glo.paQcathode1 = 0;
			glo.paQcathode2 = 1;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [109];
			glo.paQcatLabel2 = glo.guiName [110];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQanoLabel2 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " - " + glo.paQanoLabel1 + " + " + glo.paQcatLabel2 + " - " + glo.paQanoLabel2;

			glo.phrenicCaptureF = false;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, 4, goF, clearF);
			break;

		case 9:
			if (goF) {
				glo.CV [13] = 1.5f;
				glo.restCVB [13] = ini.calcRestCVB (13);
			}

			glo.paQcathode1 = 0;
			glo.paQcathode2 = 0;
			glo.paQanode1 = 4;
			glo.paQanode2 = 4;

			glo.paQcatLabel1 = glo.guiName [109];
			glo.paQanoLabel1 = glo.guiName [122];
			glo.paQvectLabel = glo.paQcatLabel1 + " to " + glo.paQanoLabel1;

			glo.phrenicCaptureF = false;

			actionPAIDLV (3, 4);
			actionPace (1, 2, 3, -1, goF, clearF);

			break;
		}

		// Vectors are shown while pacing or when mppVectorF is set, and hidden otherwise.
		if (goF || glo.mppVectorF) {
			glo.showPacingVectors = true;
		} else {
			glo.hidePacingVectors = true;
		}

		glo.AR = 13; // This is not a typo !
		glo.CVMod = true;

		if(glo.ecgWindowMPPF)
		{
			glo.ecgDownloadMPPF = true;
		}

		// resetSL and resetLVEF are called only while those views are on, so they reflect the new
		// vector.
		if (glo.slF) {
			tim.resetSL ();
		}

		if(glo.lvefF)
		{
			tim.resetLVEF();
		}
	}



	/// <summary>
	/// For each lead index above -1, places its windows at now and clears its stamps. It then sets
	/// paGO to goF only if the lead is captured; an uncaptured lead stays off and its tip turns
	/// grey. It ends by recomputing PAF. For example, (1, 2, 3, -1, true, true) restarts leads 1 to
	/// 3 if captured and leaves lead 4 stopped.
	/// </summary>
	public void actionPace(int i, int j, int k, int l, bool goF, bool clearF) {
		
		if (clearF) {
			for (int xk = 0; xk < glo.nPA; xk++) {
				// Leads 0 and 5 are excluded from clearing, so embedded and electrode pacing keep
				// running across a vector or mode change.
				if (xk != 0 && xk != 5) {
					glo.paGO [xk] = false;
				}
			}
		}

		if (i > -1) {
			resetPAtime (i, true);
			if (glo.paCapF [i]) {
				glo.paGO [i] = goF;
				if (goF) {
					mark.paM [i].GetComponent<Renderer>().material = orangexM;
				} else {
					mark.paM [i].GetComponent<Renderer>().material = cyanxM;
				}
			} else {
				glo.paGO [i] = false;
				mark.paM [i].GetComponent<Renderer>().material = greyxM;
			}
		}

		if (j > -1) {
			resetPAtime (j, true);
			if (glo.paCapF [j]) {
				glo.paGO [j] = goF;
				if (goF) {
					mark.paM [j].GetComponent<Renderer>().material = orangexM;
				} else {
					mark.paM [j].GetComponent<Renderer>().material = cyanxM;
				}
			} else {
				glo.paGO [j] = false;
				mark.paM [j].GetComponent<Renderer>().material = greyxM;
			}
		}

		if (k > -1) {
			resetPAtime (k, true);
			if (glo.paCapF [k]) {
				glo.paGO [k] = goF;
				if (goF) {
					mark.paM [k].GetComponent<Renderer>().material = orangexM;
				} else {
					mark.paM [k].GetComponent<Renderer>().material = cyanxM;
				}
			} else {
				glo.paGO [k] = false;
				mark.paM [k].GetComponent<Renderer>().material = greyxM;
			}
		}

		if (l > -1) {
			resetPAtime (l, true);
			if (glo.paCapF [l]) {
				glo.paGO [l] = goF;
				if (goF) {
					mark.paM [l].GetComponent<Renderer>().material = orangexM;
				} else {
					mark.paM [l].GetComponent<Renderer>().material = cyanxM;
				}
			} else {
				glo.paGO [l] = false;
				mark.paM [l].GetComponent<Renderer>().material = greyxM;
			}
		}

		actionPAF ();

	}//pace





	/// <summary>
	/// Sets up lead 1 for demand pacing at the given rate and selects single-chamber mode. With
	/// scpF, the lead sits on the RV lateral-distal preset with the ventricular fibre flag, and
	/// placement is limited to the RV. Without it, the lead sits on cell 0 with no fibre flag, and
	/// all regions are allowed. Output starts off, but the lead is marked captured so actionPace
	/// can start it.
	/// </summary>
	public void setupSingleChamberPacing(float rate, bool scpF) {

		glo.PASCF = true;
		glo.PADCF = false;
		glo.PABVF = false;
		glo.PAQPF = false;
		glo.PACEPF = false;
		glo.PATEMPSF = false;
		glo.PATEMPDF = false;

		ini.initVoltage ();

		glo.paFFpac = false; // Stim OFF

		// RA or RV stim
		glo.paS = 1;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		if (scpF) {
			glo.paId [glo.paS] = glo.paIdRVlatdist;
			glo.paFA [glo.paS] = false;
			glo.paFCT [glo.paS] = false;
			glo.paFV [glo.paS] = true;
		} else {
			glo.paId [glo.paS] = 0; // RA
			glo.paFA [glo.paS] = false;
			glo.paFCT [glo.paS] = false;
			glo.paFV [glo.paS] = false;
		}

		glo.paS1 [glo.paS] = true;
		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		// The S1 interval equals the escape cycle; for example, 60 ppm gives 1000 ms for both.
		glo.paCIs1 [glo.paS] = calcPAcycle (glo.paS);
		glo.paNOBs1 [glo.paS] = glo.paNOBs1DefD;
		calcTotalPace (glo.paS, true);

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;
		glo.paCapF[glo.paS] = true;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVshowF = true;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		if (scpF) {
			glo.paLAf = false;
			glo.paRAf = false;
			glo.paCTf = false;
			glo.paRVf = true;
			glo.paLVf = false;
		} else {
			glo.paLAf = true;
			glo.paRAf = true;
			glo.paCTf = true;
			glo.paRVf = true;
			glo.paLVf = true;
		}

		actionPAF ();

	}//setupSingleChamberPacing End




	/// <summary>
	/// Sets up lead 1 as the atrial lead on paIdRA1 and lead 2 as the ventricular lead on the RV
	/// lateral-distal preset. Both sense and inhibit at the given rate, take their AV delays from
	/// calcPAdelay, have their stamps cleared, and start with output off. For example, at 60 ppm
	/// the cycle is 1000 ms and the AV delay is 250 + 30 × (−80) / 50 = 202 ms.
	/// </summary>
	public void setupDualChamberPacing(float rate) {

		glo.PADCF = true;
		glo.PASCF = false;
		glo.PABVF = false;
		glo.PAQPF = false;
		glo.PACEPF = false;
		glo.PATEMPSF = false;
		glo.PATEMPDF = false;

		ini.initVoltage ();

		glo.paFFpac = false; // Stim OFF

		// RA Stim
		glo.paS = 1;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paId [glo.paS] = glo.paIdRA1;
		glo.paFA [glo.paS] = true;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = false;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage V1
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V1

		// RV Stim
		glo.paS = 2;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		// actionPAIDRV writes paId[2] from paIdRVid, so setting the index to 2 selects the
		// lateral-distal site.
		glo.paIdRVid = 2;
		actionPAIDRV (glo.paS);
		// Force to LatDist

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v2
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		actionPAF ();

	}//setupDualChamberPacing






	/// <summary>
	/// Same as the dual setup for leads 1 and 2, plus lead 3 on the LV lateral dist1 preset. All
	/// three share rate and AV delays, and all three sense, which biVentricularPacing needs before
	/// it pulses.
	/// </summary>
	public void setupBiVentricularPacing(float rate) {

		glo.PABVF = true;
		glo.PASCF = false;
		glo.PADCF = false;
		glo.PAQPF = false;
		glo.PACEPF = false;
		glo.PATEMPSF = false;
		glo.PATEMPDF = false;

		ini.initVoltage ();

		glo.paFFpac = false; // Stim OFF

		// RA Stim
		glo.paS = 1;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paId [glo.paS] = glo.paIdRA1;
		glo.paFA [glo.paS] = true;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = false;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage V1
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V1

		// RV Stim
		glo.paS = 2;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paIdRVid = 2;
		actionPAIDRV (glo.paS);
		// Force to LatDist

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v2
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2


		glo.paS = 3;

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paId [glo.paS] = glo.paIdLVLATdist1;

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v3
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		actionPAF ();

	}//setupBiVentricularPacing



	/// <summary>
	/// Sets up leads 1 to 4 as in the biventricular setup, each marked captured. Leads 2 to 4 get
	/// no paId here; actionQVect assigns leads 3 and 4 through actionPAIDLV.
	/// </summary>
	public void setupQuadripolarPacing(float rate) {

		glo.PAQPF = true;
		glo.PASCF = false;
		glo.PADCF = false;
		glo.PABVF = false;
		glo.PACEPF = false;
		glo.PATEMPSF = false;
		glo.PATEMPDF = false;

		ini.initVoltage ();

		glo.paFFpac = false; // Stim OFF

		// ra1 =RAapp1 = RAd1 = HRA1 = CSd1
		glo.paS = 1;

		glo.paF [glo.paS] = true;
		// The implanted leads sit on their cells, so they are captured, as in
		// setupSingleChamberPacing; actionPace starts only captured leads.
		glo.paCapF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paId [glo.paS] = glo.paIdRA1;
		glo.paFA [glo.paS] = true;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = false;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage V1
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V1


		// lv1, LAPa = SE1 = LA1 = LV1
		glo.paS = 2;

		glo.paF [glo.paS] = true;
		glo.paCapF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v2
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2



		// lv2, LPa = SE2 =LP1 = SV2
		glo.paS = 3;

		glo.paF [glo.paS] = true;
		glo.paCapF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v3
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2


		// last one
		glo.paS = 4;

		glo.paF [glo.paS] = true;
		glo.paCapF [glo.paS] = true;

		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paFA [glo.paS] = false;
		glo.paFCT [glo.paS] = false;
		glo.paFV [glo.paS] = true;

		glo.paRate [glo.paS] = rate;
		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v4
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		actionPAF ();

	}//setupQuadripolarPacing





	/// <summary>
	/// Prepares lead 8 for CEP stimulation at EGM catheter pid, which is 1-based, so pid 1 reads
	/// index 0. It copies that catheter's cell and fibre flags, loads default S1, S2 and S3
	/// intervals and beat counts with every stage off, and derives the rate from the S1 interval.
	/// It then closes temporary and direct electrode pacing, so only CEP runs, and disarms the
	/// pause at the end of the run.
	/// </summary>
	public void setupCEPpacing(int pid, bool goF) {
		
		glo.PACEPF = true;
		glo.PASCF = false;
		glo.PADCF = false;
		glo.PABVF = false;
		glo.PAQPF = false;
		glo.PATEMPSF = false;
		glo.PATEMPDF = false;

		ini.initVoltage ();

		// CEP Calibration Stim
		glo.paS = 8;

		// Stim is turned off !!!
		glo.paFFcep = false;
		// The lead is stopped before its parameters are rebuilt. clearF also stops every lead
		// except 0 and 5.
		actionPace (glo.paS, -1, -1, -1, glo.paFFcep, true);

		glo.paF [glo.paS] = true;

		glo.paDPF [glo.paS] = true;
		glo.paSPF [glo.paS] = false;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = false;

		glo.paId [glo.paS] = glo.egmIdA [pid - 1];
		glo.paFA [glo.paS] = glo.egmFA [pid - 1];
		glo.paFCT [glo.paS] = glo.egmFCT [pid - 1];
		glo.paFV [glo.paS] = glo.egmFV [pid - 1];

		glo.paCIs1 [glo.paS] = glo.paCIs1Def;
		glo.paNOBs1 [glo.paS] = glo.paNOBs1Def;
		glo.paNOBs1Pre = glo.paNOBs1Def;

		glo.paCIs2 [glo.paS] = glo.paCIs2Def;
		glo.paNOBs2 [glo.paS] = glo.paNOBs2Def;

		glo.paCIs3 [glo.paS] = glo.paCIs3Def;
		glo.paNOBs3 [glo.paS] = glo.paNOBs3Def;

		// Off by default

		glo.paS1 [glo.paS] = false;
		glo.paS2 [glo.paS] = false;
		glo.paS3 [glo.paS] = false;

		// The cycle equals the S1 interval and the rate comes from it; 600 ms gives 100 ppm.
		glo.paCycleDur [glo.paS] = glo.paCIs1 [glo.paS];
		glo.paRate [glo.paS] = calcPArate (glo.paS);
		calcTotalPace (glo.paS, true);

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage V1
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V1

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLabelF [glo.paS] = true;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		// paGO follows goF, but with every stage off cepPacing has nothing to advance until
		// PEScCont or PEScSE enables a stage.
		glo.paGO [glo.paS] = goF;
		actionPAF ();

		if (glo.paPESu || glo.paPESepg) {
			glo.paPESu = false;
			glo.paPESepg = false;
			closeTemporarySinglePacing ();
			closeTemporaryDualPacing ();
		}

		// paF[5] is cleared before actionPacingE runs, so it takes its off branch and hides the
		// electrode tip.
		if (glo.paEF) {
			
			glo.paEF = false;
			glo.paF [5] = false;
			actionPacingE (5);

		}

		// Pause at the end of CEP
		glo.paPauseAfterStimF = false;
		glo.paPauseAfterStimST = 0;

	}//setupCEPpacing




	/// <summary>
	/// Stops lead 8 and sets ecgVSF back. It hides spikes and regions, and clears EGM labels,
	/// stimulation-site flags and scale factors. It then calls PEScCont and PEScSE with their flags
	/// cleared, so both take their off branches, which stop the lead and call ini.scaleECG with
	/// true. Drag flags and the camera lock are released.
	/// </summary>
	public void closeCEPpacing() {

		// CEP Calibration Stim
		glo.paS = 8;
		glo.PACEPF = false;

		glo.paFFcep = false;
		actionPace (glo.paS, -1, -1, -1, glo.paFFcep, true);

		// ecgVSF returns to ecgVSFmax when tFRid is 2 and to ecgVSFdef otherwise; the setup and
		// close methods share this rule.
		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}

		glo.paSpikeAshowF = false;
		glo.paSpikeVshowF = false;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLabelF [glo.paS] = false;
		glo.paLAf = false;
		glo.paRAf = false;
		glo.paCTf = false;
		glo.paRVf = false;
		glo.paLVf = false;

		glo.egmLabelsF = false;
		for (int ir = 0; ir < glo.nEGM; ir++) {
			glo.egmLF [ir] = false;
		}

		glo.epWirePid = 0;

		glo.EPwHRAstim = false;
		glo.EPwCS1stim = false;
		glo.EPwCS2stim = false;
		glo.EPwCS3stim = false;
		glo.EPwCS4stim = false;
		glo.EPwCS5stim = false;
		glo.EPwHIS1stim = false;
		glo.EPwHIS2stim = false;
		glo.EPwHIS3stim = false;
		glo.EPwRVAstim = false;
		glo.EPwABL1stim = false;
		glo.EPwABL2stim = false;

		glo.EPwHRAscf = 1f;
		glo.EPwHISscf = 1f;
		glo.EPwRVAscf = 1f;
		glo.ablSCF = 1f;

		glo.paPEScCont = false;
		PEScCont (glo.paS);

		glo.paPEScSE = false;
		PEScSE (glo.paS);

		glo.paPauseAfterStimF = false;
		glo.paPauseAfterStimST = 0;

		glo.pickPaceDrag1F = false;
		glo.pickPaceDrag2F = false;
		glo.pickDragF = false;

		glo.cameraOff = false;

		if (glo.setCamF) {
			tutoA.layout (true, false);
		}

	}//closeCEPpacing() End




	/// <summary>
	/// Starts or stops continuous CEP stimulation according to paPEScCont. On enables S1 alone,
	/// swaps its beat count to paNOBs1DefD while saving the old count in paNOBs1Pre, starts the
	/// lead and unpauses the simulation. Off disables all stages and restores the saved count. Both
	/// paths cancel any pending pause at the end of the run.
	/// </summary>
	public void PEScCont(int pid) {

		if (glo.paPEScCont) {

			glo.paS1 [pid] = true;
			glo.paS2 [pid] = false;
			glo.paS3 [pid] = false;

			glo.paNOBs1Pre = glo.paNOBs1 [pid];
			glo.paNOBs1 [pid] = glo.paNOBs1DefD;

			// calcTotalPace places the windows and raises the stage flags that cepPacing waits
			// for. With f false, the lead's stamps are kept.
			calcTotalPace (pid, false);

			glo.paGO [pid] = true;
			glo.paFFcep = true;

			ini.scaleECG (pid, false);

			// Unpausing also sets ecgPaperF, hides the scroll lines and closes the caliper through
			// tutoA.
			if (glo.pauseS) {
				glo.pauseS = false;
				glo.ecgPaperF = true;

				glo.hideScrollLines = true;

				if (glo.caliperF) {
					glo.caliperF = false;
					tutoA.actionCaliper (true);
				}
			}

			glo.paPauseAfterStimF = false;
			glo.paPauseAfterStimST = 0;

			glo.paPEScContFlashF = true;
			glo.paPEScContFlashST = Time.time;

			glo.paPEScONFlashF = true;
			glo.paPEScONFlashST = Time.time;

		} else {

			glo.paS1 [pid] = false;
			glo.paS2 [pid] = false;
			glo.paS3 [pid] = false;

			glo.paNOBs1 [pid] = glo.paNOBs1Pre;

			glo.paGO [pid] = false;
			glo.paFFcep = false;

			ini.scaleECG (pid, true);

			glo.paPauseAfterStimF = false;
			glo.paPauseAfterStimST = 0;

			glo.paPEScContFlashF = false;
			glo.paPEScContFlashST = 0;

			glo.paPEScONFlashF = false;
			glo.paPEScONFlashST = 0;

		}
	}//PEScCont() End




	/// <summary>
	/// Runs or stops a single programmed run according to paPEScSE, using the stages already
	/// enabled. On places the windows with the first stage one interval after now, starts the lead,
	/// unpauses and arms the pause at the end of the last stage. Off stops the lead and cancels the
	/// pause. After either path, the three stage flags and paPEScSEonceF are cleared.
	/// </summary>
	public void PEScSE(int pid) {

		if (glo.paPEScSE) {

			calcTotalPace (pid, false);
			glo.paGO [pid] = true;
			glo.paFFcep = true;

			ini.scaleECG (pid, false);

			if (glo.pauseS) {
				glo.pauseS = false;
				glo.ecgPaperF = true;

				glo.hideScrollLines = true;

				if (glo.caliperF) {
					glo.caliperF = false;
					tutoA.actionCaliper (true);
				}
			}

			setPauseAfterStim (pid);

			glo.paPEScSEFlashF = true;
			glo.paPEScSEFlashST = Time.time;

			glo.paPEScONFlashF = true;
			glo.paPEScONFlashST = Time.time;

		} else {
			
			glo.paGO [pid] = false;
			glo.paFFcep = false;

			ini.scaleECG (pid, true);

			glo.paPauseAfterStimF = false;
			glo.paPauseAfterStimST = 0;

			glo.paPEScSEFlashF = false;
			glo.paPEScSEFlashST = 0;

			glo.paPEScONFlashF = false;
			glo.paPEScONFlashST = 0;

		}

		glo.paPEScS1stetf = false;
		glo.paPEScS2stetf = false;
		glo.paPEScS3stetf = false;
		glo.paPEScSEonceF = false;

	}//PEScSE() End




	/// <summary>
	/// Selects temporary single pacing on lead 6. It resets the lead's cell through ini.resetPAId,
	/// stops the lead with both power flags off, and sets the base rate to 80 ppm under paPESepg or
	/// 100 otherwise. It then chooses asynchronous or demand flags by tutorial level and product
	/// tag. Wire placement, lock, paRAP and rotary control state are reset, and cspF is turned on.
	/// </summary>
	public void setupTemporarySinglePacing() {

		glo.PATEMPSF = true;
		glo.PATEMPDF = false;
		glo.PACEPF = false;
		glo.PASCF = false;
		glo.PADCF = false;
		glo.PABVF = false;
		glo.PAQPF = false;

		ini.initVoltage ();

		glo.paS = 6;
		ini.resetPAId (glo.paS);

		// Pace Electrode Combo, FFpack
		glo.paFFtpw = false;

		// Easy Pace Guide
		glo.paFFepg = false;

		// clearF is false, so other running leads keep pacing. This call runs before paCapF is set
		// below, so it acts on the capture state left from before.
		actionPace (glo.paS, -1, -1, -1, glo.paFFtpw, false);

		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}

		if (glo.paPESepg) {
			glo.paRate [glo.paS] = 80f;
		} else {
			glo.paRate [glo.paS] = 100f;
		}
		glo.paRateBASE = glo.paRate [glo.paS];

		// tutoLevelId 57 forces an asynchronous lead with mode 6 and VOO. productTag 17 or
		// tutoLevelId 60 sets demand flags but leaves paMode as it was. Any other case sets demand
		// with mode 5 and VVI.
		if (glo.tutoLevelId == 57) {
			
			// Specific for HRC level

			glo.paMode = 6;
			glo.paModeStr = "VOO";

			glo.paDPF [glo.paS] = true;
			glo.paSPF [glo.paS] = false;
			glo.paSOF [glo.paS] = false;
			glo.paINF [glo.paS] = false;


		} else if (glo.productTag == 17 || glo.tutoLevelId == 60) {

			glo.paDPF [glo.paS] = false;
			glo.paSPF [glo.paS] = true;
			glo.paSOF [glo.paS] = false;
			glo.paINF [glo.paS] = true;

		} else {
			
			glo.paMode = 5;
			glo.paModeStr = "VVI";

			glo.paDPF [glo.paS] = false;
			glo.paSPF [glo.paS] = true;
			glo.paSOF [glo.paS] = false;
			glo.paINF [glo.paS] = true;
		}

		glo.paF [glo.paS] = true;

		glo.paLabelF [glo.paS] = true;

		glo.paSelF [glo.paS] = true;

		glo.paCapF [glo.paS] = true;

		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paS1 [glo.paS] = true;
		// As in the other setups, the S1 interval equals the cycle; for example, 100 ppm gives 600
		// ms.
		glo.paCIs1 [glo.paS] = calcPAcycle (glo.paS);
		glo.paNOBs1 [glo.paS] = glo.paNOBs1DefD;
		calcTotalPace (glo.paS, true);

		glo.paGO [glo.paS] = false;

		glo.paSD [glo.paS] = calcPAdelay (glo.paS);
		glo.paPD [glo.paS] = calcPAdelay (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paceWire1F = false;
		glo.paceWirePlace1F = false;
		glo.paceWire1AnimSTin = 0;
		glo.paceCable1AnimSTin = 0;
		glo.paceWirePlaceLabel1F = false;
		glo.paceWirePlaceLabel1ST = 0;

		glo.paceWirePowerLabelF = false;
		glo.paceWirePowerLabelST = 0;

		glo.pacePowerLabelF = false;
		glo.pacePowerLabelST = 0;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		if (glo.paPESu) {
			
			glo.HRlabelF = true;
		}

		glo.paLockF = false;
		glo.paLockIndF = false;
		glo.paLockIndFlashF = false;
		glo.paLockIndFlashST = 0;

		glo.paLockMsgF = false;
		glo.paLockMsgBlankF = false;
		glo.paLockMsgST = 0;

		glo.paRAPeF = false;
		glo.paRAPdF = false;
		glo.paRAPpredF = false;
		glo.paRAPstartOnceF = false;
		glo.paRAPdelOnceF = false;
		glo.paRAPstopF = false;
		glo.paRAPdST = 0;

		glo.paAsyncF = false;

		glo.paRateRot = 0;

		glo.paVVRot1 = 0;
		glo.paVVRot2 = 0;
		glo.paSVRot = 0;

		glo.paceWireFemF = true;
		glo.paceWireJugF = false;

		glo.cspF = true;

		if (glo.setCamF) {
			tutoA.layout (true, true);
		}

	}//setupTemporarySinglePacing() End




	/// <summary>
	/// Selects temporary dual pacing with lead 7 as the atrial lead and lead 6 as the ventricular
	/// lead. Both sense at 80 ppm with S1 trains at the cycle length. It then derives the AV
	/// delays, upper rate and PVARP from the base rate and starts in DDD.
	/// </summary>
	public void setupTemporaryDualPacing() {

		glo.PATEMPDF = true;
		glo.PATEMPSF = false;
		glo.PACEPF = false;
		glo.PASCF = false;
		glo.PADCF = false;
		glo.PABVF = false;
		glo.PAQPF = false;

		ini.initVoltage ();

		// Pace Electrode Combo, FFpack
		glo.paFFepg = false;

		// Leads 7 and 6 are stopped, along with every lead except 0 and 5, before their parameters
		// are rebuilt.
		actionPace (7, 6, -1, -1, glo.paFFepg, true);

		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}

		glo.paS = 7;
		ini.resetPAId (glo.paS);

		glo.paF [glo.paS] = true;

		// VVI mode by default !!!
		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paRate [glo.paS] = 80f;
		glo.paRateBASE = glo.paRate [glo.paS];

		glo.paSelF [glo.paS] = true;

		glo.paCapF [glo.paS] = true;

		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paS1 [glo.paS] = true;
		glo.paCIs1 [glo.paS] = calcPAcycle (glo.paS);
		glo.paNOBs1 [glo.paS] = glo.paNOBs1DefD;
		calcTotalPace (glo.paS, true);

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v1
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V1

		glo.paS = 6;
		ini.resetPAId (glo.paS);

		glo.paF [glo.paS] = true;

		// VVI mode by default !!!
		glo.paDPF [glo.paS] = false;
		glo.paSPF [glo.paS] = true;
		glo.paSOF [glo.paS] = false;
		glo.paINF [glo.paS] = true;

		glo.paRate [glo.paS] = 80f;

		glo.paSelF [glo.paS] = true;

		glo.paCapF [glo.paS] = true;

		glo.paCycleDur [glo.paS] = calcPAcycle (glo.paS);

		glo.paSDst [glo.paS] = -1;
		glo.paPDst [glo.paS] = -1;

		glo.paPst [glo.paS] = -1;
		glo.paSst [glo.paS] = -1;

		glo.paLabelF [glo.paS] = true;

		glo.paGO [glo.paS] = false;

		glo.paS1 [glo.paS] = true;
		glo.paCIs1 [glo.paS] = calcPAcycle (glo.paS);
		glo.paNOBs1 [glo.paS] = glo.paNOBs1DefD;
		calcTotalPace (glo.paS, true);

		glo.paVV [glo.paS] = ini.convertVtoN (glo.paVDef, false); // Stim Voltage v2
		glo.paSV [glo.paS] = ini.convertVtoN (glo.paSDef, true); // Stim Shape V2


		// The paced AV delay falls linearly with the base rate. The slope is chosen by the device
		// model string or the runtime platform. For example, slope 2 at 80 ppm gives
		// epgDualPAVMaxM minus 160, which is then clamped to the range epgDualPAVMinA to
		// epgDualPAVMaxA.
		if (glo.devModel.Contains ("iPhone")) {
			glo.epgDualPAV = Mathf.RoundToInt (glo.epgDualPAVMaxM - 2.5f * glo.paRateBASE);
		} else if (glo.devModel.Contains ("iPad")) {
			glo.epgDualPAV = Mathf.RoundToInt (glo.epgDualPAVMaxM - 1.75f * glo.paRateBASE);
		} else if (Application.platform == RuntimePlatform.Android) {
			glo.epgDualPAV = Mathf.RoundToInt (glo.epgDualPAVMaxM - 2.6f * glo.paRateBASE);
		} else if (Application.platform == RuntimePlatform.WebGLPlayer) {
			glo.epgDualPAV = Mathf.RoundToInt (glo.epgDualPAVMaxM - 2f * glo.paRateBASE);
		} else {
			glo.epgDualPAV = Mathf.RoundToInt (glo.epgDualPAVMaxM - 2f * glo.paRateBASE);
		}

		if (glo.epgDualPAV < glo.epgDualPAVMinA) {
			glo.epgDualPAV = glo.epgDualPAVMinA;
		} else if (glo.epgDualPAV > glo.epgDualPAVMaxA) {
			glo.epgDualPAV = glo.epgDualPAVMaxA;
		}

		// The device starts in DDD, set before the sensed AV delay that depends on it.
		glo.epgDualModeId = 0;
		glo.paModeStr = "DDD";

		// In mode 0 the sensed AV delay is the paced one minus 30; other modes use the paced
		// value. The result is clamped to the same range.
		if (glo.epgDualModeId == 0) {
			glo.epgDualSAV = glo.epgDualPAV - 30;
		} else if (glo.epgDualModeId == 1) {
			glo.epgDualSAV = glo.epgDualPAV;
		} else {
			glo.epgDualSAV = glo.epgDualPAV;
		}

		if (glo.epgDualSAV < glo.epgDualPAVMinA) {
			glo.epgDualSAV = glo.epgDualPAVMinA;
		} else if (glo.epgDualSAV > glo.epgDualPAVMaxA) {
			glo.epgDualSAV = glo.epgDualPAVMaxA;
		}

		// Both leads get the same delays; temporaryDualPacing reads paPD and paSD of the atrial
		// lead 7.
		glo.paPD[7] = Mathf.RoundToInt (glo.epgDualPAV);
		glo.paSD[7] = Mathf.RoundToInt (glo.epgDualSAV);

		glo.paPD[6] = Mathf.RoundToInt (glo.epgDualPAV);
		glo.paSD[6] = Mathf.RoundToInt (glo.epgDualSAV);

		// The upper rate is the base rate plus 30, so 80 ppm gives 110, clamped between
		// epgDualUpperRMinA and epgDualUpperRMax.
		glo.epgDualUpperR = glo.paRateBASE + 30f;
		if (glo.epgDualUpperR > glo.epgDualUpperRMax) {
			glo.epgDualUpperR = glo.epgDualUpperRMax;
		} else if (glo.epgDualUpperR < glo.epgDualUpperRMinA) {
			glo.epgDualUpperR = glo.epgDualUpperRMinA;
		}

		// PVARP steps down as the base rate rises: 300 up to 100 ppm, 250 up to 150, 230 up to 180
		// and 200 above; 80 ppm gives 300.
		if (glo.paRateBASE <= 100f) {
			glo.epgDualPVARP = 300f;
		} else if (glo.paRateBASE > 100f && glo.paRateBASE <= 150f) {
			glo.epgDualPVARP = 250f;
		} else if (glo.paRateBASE > 150f && glo.paRateBASE <= 180f) {
			glo.epgDualPVARP = 230f;
		} else if (glo.paRateBASE > 180f) {
			glo.epgDualPVARP = 200f;
		}

		glo.epgDualBlockPointF = false;
		glo.epgDualBlockPointST = 0f;

		glo.paceWire1F = false;
		glo.paceWire1AnimSTin = 0;
		glo.paceCable1AnimSTin = 0;
		glo.paceWirePlace1F = false;
		glo.paceWirePlaceLabel1F = false;
		glo.paceWirePlaceLabel1ST = 0;

		glo.paceWire2F = false;
		glo.paceWire2AnimSTin = 0;
		glo.paceCable2AnimSTin = 0;
		glo.paceWirePlace2F = false;
		glo.paceWirePlaceLabel2F = false;
		glo.paceWirePlaceLabel2ST = 0;

		glo.paceWirePowerLabelF = false;
		glo.paceWirePowerLabelST = 0;

		glo.pacePowerLabelF = false;
		glo.pacePowerLabelST = 0;

		ecgG.initSpike ();
		glo.paSpikeAshowF = true;
		glo.paSpikeVshowF = true;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = true;
		glo.paRAf = true;
		glo.paCTf = true;
		glo.paRVf = true;
		glo.paLVf = true;

		glo.paLockF = false;
		glo.paLockIndF = false;
		glo.paLockIndFlashF = false;
		glo.paLockIndFlashST = 0;

		glo.paLockMsgF = false;
		glo.paLockMsgBlankF = false;
		glo.paLockMsgST = 0;

		glo.paRAPeF = false;
		glo.paRAPdF = false;
		glo.paRAPpredF = false;
		glo.paRAPstartOnceF = false;
		glo.paRAPdelOnceF = false;
		glo.paRAPstopF = false;
		glo.paRAPdST = 0;

		glo.paAsyncF = false;

		glo.paRateRot = 0;

		glo.paVVRot1 = 0;
		glo.paVVRot2 = 0;
		glo.paSVRot = 0;

		glo.epgDualASensF = false;
		glo.epgDualVSensF = false;
		glo.epgDualAVIntF = false;
		glo.epgDualUpperRF = false;
		glo.epgDualPVARPF = false;
		glo.epgDualATrackF = false;
		glo.epgDualATrackOnF = true;
		glo.epgDualSettingsF = false;
		glo.epgDualSettingsMF = false;
		glo.epgDualRAPF = false;

		glo.epgDualModeF = true;
		glo.epgDualModeBackF = false;

		glo.epgDualLowerMenuId = 0;

		glo.paceWireFemF = true;
		glo.paceWireJugF = false;

		glo.cspF = true;

		if (glo.setCamF) {
			tutoA.layout (true, true);
		}

	}//setupTemporaryDualPacing() End





	/// <summary>
	/// Stops lead ip, drops its capture and moves its marker back to the tpw11f marker position in
	/// cyan. The tip must then be picked and dropped again to capture.
	/// </summary>
	public void resetPaceTip(int ip) {

		glo.paGO [ip] = false;
		glo.paCapF [ip] = false;
		mark.paM [ip].transform.position = mark.tpw11f.transform.position;
		mark.paM [ip].GetComponent<Renderer>().material = cyanxM;

	}//resetPaceTip() End





	/// <summary>
	/// Shuts down temporary single pacing. It stops lead 6 with clearF false, sets ecgVSF back,
	/// hides and deselects the tip and drops its capture. It clears spike, region, highlight, lock,
	/// wire and drag state, sets clearAllSpikesF and resets conduction-system pacing through tutoA.
	/// </summary>
	public void closeTemporarySinglePacing() {

		glo.PATEMPSF = false;

		glo.paFFtpw = false;

		glo.paFFepg = false;
		glo.paFFepgPre = false;
		glo.paFFepgPostW1 = false;

		glo.paS = 6;
		actionPace (glo.paS, -1, -1, -1, glo.paFFepg, false);

		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}

		glo.paLabelF [glo.paS] = false;
		mark.paM [glo.paS].GetComponent<Renderer>().enabled = false;

		glo.paSelF [glo.paS] = false;

		glo.paCapF [glo.paS] = false;

		glo.paSpikeAshowF = false;
		glo.paSpikeVshowF = false;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = false;
		glo.paRAf = false;
		glo.paCTf = false;
		glo.paRVf = false;
		glo.paLVf = false;

		// With paPESu set and outside the tuto12ECGF and tuto13EGMF states, the HR label is hidden
		// and HRcalc is run again.
		if (glo.paPESu && !glo.tuto12ECGF && !glo.tuto13EGMF) {
			glo.HRlabelF = false;
			glo.HRlabelFlashF = false;
			tutoA.HRcalc ();
		}

		if (glo.tutoLevelId == 57 && glo.tutoPageId == 22) {
			glo.tutoTPWexerciseF = false;
			glo.tutoExerciseNoticeF = false;
		}

		// No Hi
		glo.paRateHiF = false;
		glo.paVolt1HiF = false;
		glo.paVolt2HiF = false;
		glo.paSensHiF = false;
		glo.paModeHiF = false;
		glo.paPowerHiF = false;
		glo.paLockHiF = false;
		glo.paBattIndHiF = false;
		glo.paLockIndHiF = false;
		glo.paRAPHiF = false;
		glo.paRAPdHiF = false;

		glo.paceWire1F = false;
		glo.paceWire1AnimSTin = 0;
		glo.paceCable1AnimSTin = 0;
		glo.paceWirePlace1F = false;
		glo.paceWirePlaceLabel1F = false;
		glo.paceWirePlaceLabel1ST = 0;
		glo.resetPaceWire1F = true;

		glo.paceWirePowerLabelF = false;
		glo.paceWirePowerLabelST = 0;

		glo.pacePowerLabelF = false;
		glo.pacePowerLabelST = 0;

		glo.paLockF = false;
		glo.paLockIndF = false;
		glo.paLockIndFlashF = false;
		glo.paLockIndFlashST = 0;

		glo.paLockMsgF = false;
		glo.paLockMsgBlankF = false;
		glo.paLockMsgST = 0;

		glo.paRAPeF = false;
		glo.paRAPdF = false;
		glo.paRAPpredF = false;
		glo.paRAPstartOnceF = false;
		glo.paRAPdelOnceF = false;
		glo.paRAPstopF = false;
		glo.paRAPdST = 0;

		glo.paAsyncF = false;

		glo.paRateRot = 0;

		glo.paVVRot1 = 0;
		glo.paVVRot2 = 0;
		glo.paSVRot = 0;

		// Power OFF Gesture
		glo.paPowerOFFcont = false;
		glo.paPowerOFFonce = false;
		glo.paPowerOFFST = 0;

		// Pace Electrode Combo
		glo.paPESuDragF = false;
		glo.paPESepgDragF = false;

		glo.cameraOff = false;

		glo.pickPaceDrag1F = false;
		glo.pickPaceDrag2F = false;
		glo.pickDragF = false;

		glo.clearAllSpikesF = true;

		glo.cspF = false;
		tutoA.actionResetCSP ();

		if (glo.setCamF) {
			tutoA.layout (true, false);
		}

	}//closeTemporarySinglePacing() End





	/// <summary>
	/// Mirror of closeTemporarySinglePacing for leads 7 and 6. clearF is true here, so every lead
	/// except 0 and 5 stops. It also resets the dual-mode menus, the block point and epgDualModeId
	/// back to 0.
	/// </summary>
	public void closeTemporaryDualPacing() {

		glo.PATEMPDF = false;

		glo.paFFepg = false;
		glo.paFFepgPre = false;
		glo.paFFepgPostW1 = false;
		glo.paFFepgPostW2 = false;
		actionPace (7, 6, -1, -1, glo.paFFepg, true);

		if (glo.tFRid == 2) {
			glo.ecgVSF = glo.ecgVSFmax;
		} else {
			glo.ecgVSF = glo.ecgVSFdef;
		}

		// Pr
		glo.paS = 7;
		glo.paLabelF [glo.paS] = false;
		mark.paM [glo.paS].GetComponent<Renderer>().enabled = false;

		glo.paSelF [glo.paS] = false;

		glo.paCapF [glo.paS] = false;

		// Pm
		glo.paS = 6;
		glo.paLabelF [glo.paS] = false;
		mark.paM [glo.paS].GetComponent<Renderer>().enabled = false;

		glo.paSelF [glo.paS] = false;

		glo.paCapF [glo.paS] = false;

		glo.paSpikeAshowF = false;
		glo.paSpikeVshowF = false;
		glo.paSpikeAsF = false;
		glo.paSpikeApF = false;
		glo.paSpikeVsF = false;
		glo.paSpikeVpF = false;

		glo.paLAf = false;
		glo.paRAf = false;
		glo.paCTf = false;
		glo.paRVf = false;
		glo.paLVf = false;

		glo.paRateHiF = false;
		glo.paVolt1HiF = false;
		glo.paVolt2HiF = false;
		glo.paSensHiF = false;
		glo.paModeHiF = false;
		glo.paPowerHiF = false;
		glo.paLockHiF = false;
		glo.paBattIndHiF = false;
		glo.paLockIndHiF = false;
		glo.paRAPHiF = false;
		glo.paRAPdHiF = false;

		glo.paceWire1F = false;
		glo.paceWire1AnimSTin = 0;
		glo.paceCable1AnimSTin = 0;
		glo.paceWirePlace1F = false;
		glo.paceWirePlaceLabel1F = false;
		glo.paceWirePlaceLabel1ST = 0;
		glo.resetPaceWire1F = true;

		glo.paceWire2F = false;
		glo.paceWire2AnimSTin = 0;
		glo.paceCable2AnimSTin = 0;
		glo.paceWirePlace2F = false;
		glo.paceWirePlaceLabel2F = false;
		glo.paceWirePlaceLabel2ST = 0;
		glo.resetPaceWire2F = true;

		glo.paceWirePowerLabelF = false;
		glo.paceWirePowerLabelST = 0;

		glo.pacePowerLabelF = false;
		glo.pacePowerLabelST = 0;

		glo.paLockF = false;
		glo.paLockIndF = false;
		glo.paLockIndFlashF = false;
		glo.paLockIndFlashST = 0;

		glo.paLockMsgF = false;
		glo.paLockMsgBlankF = false;
		glo.paLockMsgST = 0;

		glo.paRAPeF = false;
		glo.paRAPdF = false;
		glo.paRAPpredF = false;
		glo.paRAPstartOnceF = false;
		glo.paRAPdelOnceF = false;
		glo.paRAPstopF = false;
		glo.paRAPdST = 0;

		glo.paAsyncF = false;

		glo.paRateRot = 0;

		glo.paVVRot1 = 0;
		glo.paVVRot2 = 0;
		glo.paSVRot = 0;

		glo.epgDualBlockPointF = false;
		glo.epgDualBlockPointST = 0f;

		glo.epgDualLowerMenuId = 0;
		glo.epgDualASensF = false;
		glo.epgDualVSensF = false;
		glo.epgDualAVIntF = false;
		glo.epgDualUpperRF = false;
		glo.epgDualPVARPF = false;
		glo.epgDualATrackF = false;
		glo.epgDualATrackOnF = true;
		glo.epgDualSettingsF = false;
		glo.epgDualSettingsMF = false;
		glo.epgDualRAPF = false;
		glo.epgDualRAPBackF = false;

		glo.epgDualModeF = false;
		glo.epgDualModeBackF = false;
		glo.epgDualModeId = 0;

		glo.paPESepgDragF = false;

		glo.cameraOff = false;

		glo.pickPaceDrag1F = false;
		glo.pickPaceDrag2F = false;
		glo.pickDragF = false;

		glo.clearAllSpikesF = true;

		glo.cspF = false;
		tutoA.actionResetCSP ();

		if (glo.setCamF) {
			tutoA.layout (true, false);
		}

	}//closeTemporaryDualPacing() End


}
