using UnityEngine;

public class SimV : MonoBehaviour {

	private GameObject scr;
	private Global glo;
	private Init ini;
	//
	private Pacing pac;
	//
	private LoadV lfV;
	private LoadCT lfCT;
	private LoadAP lAP;
	//
	private SimInit simI;
	private Marker mark;

   void Awake() {
      scr = GameObject.Find("/Scr");
      glo = scr.GetComponent<Global>();
      ini = scr.GetComponent<Init>();
      //
      pac = GameObject.Find("/Scr2").GetComponent<Pacing>();
      //
      lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
      lfCT = GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
      lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
      //
      simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();
      mark = GameObject.Find("/Marker").GetComponent<Marker>();
   }

	//                      Fluorescence map of Transmembrane potentials
	//

	void Update() {
		if (glo.go) {
			//
			if (glo.vF && !glo.pauseS) {
		         // re-polarization of off-V cells
					if (glo.repoOffVCellsF) {
						repolarizeOffVCells();
						glo.repoOffVCellsF = false;
					}   //
						// re-polarizaton of V cells
						if (glo.simVOnce || glo.repoVF) {
							repolarizeV();
							glo.simVOnce = false;
							glo.repoVF = false;
						}
	               // defibrillation of V cells
						else if (glo.defibV) {
		               defibrillateV(); 
		               glo.defibV = false;
						} 
	               // cell-to-cell propagation of V cells
						else {
							cell2cellV();
						}
					//
					// calculation of S1-S2
					// (must be here because only cell state is checked, not color setting)
					//
					// calculate S1-S2 when S seen and threshold Ls crossed
					// propagation velocity  = distance between Ls and S / (tLs - tS) 
					// calculate S1-S2 = Ls - S propagation time + S1-S2 delay time minus/plus Ls location S-cycle offset time
					//
					if (glo.slF) {
						calcSL();
					}
					//
			} // V flag and pauseS off
			//
			if (glo.VcellColDefF) {
			colorVdef();
			glo.VcellColDefF = false;
			} //
			// reset iso map
			//
			if (glo.vIsoMapClearF) {
				isoMapVClear();
				glo.vIsoMapClearF = false;
			}  //
			   // reset volt map
				if (glo.vVoltMapClearF) {
				voltMapVClear();
				glo.vVoltMapClearF = false;
			}
		} // go flag
	} //
	void LateUpdate() {
		if (glo.go) {
			//
			// V trace update
			//
			// scroll start from slider
			if (glo.vF && glo.pauseS && glo.tScrollF) {
				colorVap();
			}
			//
			// reset scrolling
			if (glo.resetScrollVF) {
				colorVap();
				glo.resetScrollVF = false;
			}
				//
				if (glo.aF && !glo.pauseS) {
					//
					// activation map
					if (glo.vIsoMapF && glo.vIsoMapStartF) {
						// Recording runs only inside the window. Passing its end closes the map
						// once and plays the sound.
						if (glo.T >= glo.vIsoMapTmin && glo.T <= glo.vIsoMapTmax) {
							glo.vIsoMapRecordF = true;
						}
						else if (glo.T > glo.vIsoMapTmax) {
							glo.vIsoMapRecordF = false;
							glo.vIsoMapStartF = false;
							glo.vIsoMapEndF = true;
					//
					if (glo.sounds) {
						mark.snd9.GetComponent<AudioSource>().Play();
					}
						}
					}
					//
					// excitation map
					if (glo.vVoltMapF && glo.vVoltMapStartF) {
						if (glo.T >= glo.vVoltMapTmin && glo.T <= glo.vVoltMapTmax) {
							glo.vVoltMapRecordF = true;
							voltMapVRecord();
						}
						else if (glo.T > glo.vVoltMapTmax) {
							// The peak map is coloured once, when the window ends, from peaks
							// gathered during it.
							voltMapVCreate();
							glo.vVoltMapRecordF = false;
							glo.vVoltMapStartF = false;
							glo.vVoltMapEndF = true;
						//
						if (glo.sounds) {
							mark.snd9.GetComponent<AudioSource>().Play();
						}
						}
					}
				} //
		} // go flag
	} //
	//
	//
	//             calculate S1-S2 when S seen and threshold Ls crossed
   //      propagation velocity  = distance between Ls and S / (tLs - tS) 
   //    calculate S1-S2 = Ls - S propagation time + S1-S2 delay time minus/plus Ls location S-cycle offset time
	//
	void calcSL() {
		//
		if (glo.slSf) {
			//
			if (glo.slL1f || glo.slL2f || glo.slL3f || glo.slL4f) {
			//
			// origin - Dist(S-L) - S1L2 delay + S-cycle
			//
			// find shortest/minimum Lt
			//
			int L = minLt();
			//
			// calculate dist
			//
			int dist;
			//
			if (L > 0) {
				// slSt and the L times are times, so dist is a conduction time despite its name.
				// An L time of 0 is treated as unset.
				dist = Mathf.Abs(L-glo.slSt);
			} else {
				dist = 0;
			}
			//
			//
			float cL;
			//
         if (glo.paFFtpw || glo.paFFepg || glo.paFFpac || glo.paFFmpp || glo.paFFcep) {
				cL = pac.calcPAcycle(1);
         } else {
				cL = simI.calcCycleDur(glo.SARate);
         } //
			//
         if ((float)(dist) > cL/2.0f) {
				dist = Mathf.RoundToInt(Mathf.Abs(cL-dist));
         } //
			// convert from time unit to distance in UI
			//
         glo.slDelay = Mathf.RoundToInt(dist*glo.slSC); //
			//
			//
			glo.slSf = false;    // reset SI1-S2 flag
			// Clearing all flags lets the next S and L activations latch fresh times in
			// depolarizeCellV.
			glo.slSt = 0;        // reset S time
			//
			glo.slL1f = false;
			glo.slL1t = 0;
         (glo.slL2f, glo.slL2t, glo.slL3f, glo.slL3t, glo.slL4f, glo.slL4t) = (false, 0, false, 0, false, 0);
			}
		} //
	} //
	/// <summary>
	/// Returns the earliest latched L time. It returns 1000000 when no L flag is set, but calcSL
	/// only calls it after at least one is set.
	/// </summary>
	int minLt() {
		int slLmin = 1000000;
		//
		if (glo.slL1f) {
			if (slLmin > glo.slL1t) {
				slLmin = glo.slL1t;
			}
		} 
		if (glo.slL2f) {
			if (slLmin > glo.slL2t) {
				slLmin = glo.slL2t;
			}
		} 
		if (glo.slL3f) {
			if (slLmin > glo.slL3t) {
				slLmin = glo.slL3t;
			}
		} 
		if (glo.slL4f) {
			if (slLmin > glo.slL4t) {
				slLmin = glo.slL4t;
			}
		} //
		return slLmin;
	} //
	//
	//                             cell-to-cell propagation of V cells
   //

	void cell2cellV() {
	// step 1.
	// if ap of pm cell is detected -> depolarize connected sa, if possible
	//
	triggerFromPUR();
	//
	//
	// step 2.
	// if excitation is detected from conduction block bundle -> depolarize other exit
	//
	if (glo.cspF) {
	triggerFromCT();
	} //
	//
	// step 3.
	// if accessory tract leads to AV node -> depolarize AV node
	// step 3-1.
	//
   if (glo.accessoryF) {
	triggerFromAccPath();
    } //
	//
	// step 4.
	// update AP of depolarized cells
	//
	for (int c=0;c<lfV.nC;c++) {
		//
		// active and possible cell update
		//
			if (!lfV.RPa[c]&&!lfV.LAPa[c]&&!lfV.LPPa[c]&&!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
			updateCellV(c);
         }
	} //
	// step 4-1.
	// pacing
	//
	if (glo.PAF) {
		paceCellV();
	} //
	//
	// step 5.
	// activation propagation 2-step
	// (1) detect propagation potential from neighboring cells
	// (2) depolarize possible cells accordingly
	// note: higher CDi depolarize faster
	//
	for (int c=0;c<lfV.nC;c++) {
		//
		// active and possible cell propagation
		//
			if (!lfV.RPa[c]&&!lfV.LAPa[c]&&!lfV.LPPa[c]&&!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
			//
			// detect for propagation from neighboring SA and trigger accordingly
			//
         propagateCellV(c);  
			propagateHoodV(c); //
				}
		} //
	} // cell2cellV
	//
	//
	//                               trigger SA cells from depolarized P cells  
   //

	void triggerFromPUR() {
	for (int cc=0;cc<lfV.nC;cc++) {
			if (lfV.RPa[cc]||lfV.LAPa[cc]||lfV.LPPa[cc]) {
				//
				// cell is excited and active
				//
				if (!lfV.aba[cc] && lfV.on[cc] && ((lfV.cAP[cc]-1.0f) > glo.depoThresh[lfV.R[cc]])) {
					//
					int cc_hood,k; //
					int [] na_a=(int [])lfV.iA[cc];
					//
					// SA neighbors detection (only 6 directions up,dn,l,r,u,d in case of P cell)
					//
					for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
						k=na_a[cc_hood];
						//
						if (k>-1 && !lfV.RPa[k] && !lfV.LAPa[k] && !lfV.LPPa[k] && !lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && !lfV.aF[k]) {
							//
							depolarizeCellV(k,-1,0,glo.T,false);
		} //
	 } //
				} //
			} //
		} //
	} //
	//																				
	// if ap of conduction is detected -> depolarize connected excitable cell, if possible
	//
	void triggerFromCT() {
	for (int c=0;c<lfCT.nC;c++) {
		int cv = lfCT.vHood[c];
		//
		if (cv>-1 && lfCT.vTrig[c]) {
			//
			if (!lfV.RPa[cv]&&!lfV.LAPa[cv]&&!lfV.LPPa[cv]&&!lfV.abe[cv] && !lfV.aba[cv] && lfV.on[cv]) {
         		depolarizeCellV(cv,-1,0,glo.T,false);
					// The triggered cell takes the CT cell's voltage instead of starting at rest.
					lfV.cAP[cv] = lfCT.cAP[c];
				} //
         // Each CT trigger is consumed once, whether or not the target could fire.
         lfCT.vTrig[c] = false;
		} //
	 } //
	} //
	//
	void triggerFromAccPath() {
		if (glo.accessoryFlowType == 0) { //
			// FromAVN to SA only
		//
		if (glo.apAnteGO) {
			if (!lfV.aF[glo.apV]) {
				depolarizeCellV(glo.apV,-1,0,glo.T,false);}
			glo.apAnteGO = false;
		} //
		//
		// conduction time decay from SA only
		//
		if (!glo.apRetroGO) {
			// apRetroGO is set only while the accessory-pathway cell is above threshold, and is
			// re-checked each step until it is raised.
			if ((float)(lfV.cAP[glo.apV]-1.0f)>glo.depoThresh[lfV.R[glo.apV]]) {
				glo.apRetroGO = true;}
			else {
				glo.apRetroGO = false;}
		}
      } //
		//
		// step 3-2.
		// if accessory tract leads to SA -> depolarize AV node both from SA and from AVN
		//
		else if (glo.accessoryFlowType == 1) { //
			// FromSA to AVN only
		// conduction time decay from SA only
		//
		if (!glo.apRetroGO) {
			if ((lfV.cAP[glo.apV]-1.0f)>glo.depoThresh[lfV.R[glo.apV]]) {
				glo.apRetroGO = true;}
			else {
				glo.apRetroGO = false;}
		}
      } //
		//
		// step 3-3.
		// if accessory tract leads to AVN only -> depolarize AV node only from SA, no retrograde
		//                                         (Dual-physiology)
		//
		else if (glo.accessoryFlowType == 2) { 
		//
		// FromAVN to SA only
		//
				if (glo.apAnteGO) {
			if (!lfV.aF[glo.apV]) {
				depolarizeCellV(glo.apV,-1,0,glo.T,false);}
			glo.apAnteGO = false;
		} //
		} // cases
	} //
	//                                      pacing
   //

	void paceCellV() {
	for (int p=0;p<glo.nPA;p++) {
		//
	if (glo.paF[p]) {
		if (glo.paGO[p]) {
			if (glo.paFV[p]) {
				//
				int cc = glo.paId[p];
				//
				if (cc>-1 && !lfV.RPa[cc]&&!lfV.LAPa[cc]&&!lfV.LPPa[cc]&&!lfV.abe[cc] && !lfV.aba[cc] && lfV.on[cc]) {
					//
			//
			// pacing on depolarized cells
			//
			if (glo.paDPF[p] && !glo.paINF[p]) {
				//
				// depolarize only when stimulated above the threshold
				//
				if (glo.paV[p] > 0) {
				// set V var threshold
					float vthresh = glo.depoThresh[lfV.R[cc]]+lfV.cD[cc]*glo.paVvar+glo.paVrand;
	            // use for tutorial v threshold
					if (glo.tutoLevelId == 57 && p == 6) {
		            glo.tutoTPWpthreshA = vthresh;
					} //
				// The threshold rises with cD and the random term, so the same paV can capture one
				// cell and not another.
				if (glo.paV[p] >= vthresh) {
					//
					depolarizeCellV(cc,-1,0,glo.T,false);
					//
					lfV.cAP[cc] = glo.paV[p] + 1.0f;
					//
					// passing the pacing ap down to the cs
					//
					if (glo.cspF && glo.cspInsThreshF) {
               lfV.ctTrig[cc] = true;
					} //
                  // re-polarizing from epg detection
						//
						if (!glo.paEmbeded[p] && !glo.paSpikeVpF) {
							glo.paSpikeVpF = true;
							glo.paSpikeVpST = glo.T;
						}
					} //
				} // positive v
			} // paDPF && !INF
			//
			// depolarize from in-direct stimulation
			//
			else if (glo.paDPF[p] && glo.paINF[p]) {
				//
				// depolarize only when stimulated above the threshold and dormant
				//
				if (glo.paV[p] > 0 && !lfV.aF[cc]) {
					// set V var threshold
					float vthresh = glo.depoThresh[lfV.R[cc]]+lfV.cD[cc]*glo.paVvar+glo.paVrand;
					 // use for tutorial v threshold
					if (glo.tutoLevelId == 57 && p == 6) {
            glo.tutoTPWpthreshA = vthresh;
					} //
				if (glo.paV[p] >= vthresh) {
					//
					// subtract an offset for indirect method
					//
					depolarizeCellV(cc,-1,0,glo.T-glo.APDfixA,false);
					//
					lfV.cAP[cc] = glo.paV[p] + 1.0f;
					
					// passing the pacing ap down to the cs
					//
					if (glo.cspF && glo.cspInsThreshF) {
               lfV.ctTrig[cc] = true;
					} //
                  // re-polarizing from epg detection
						//
						if (!glo.paEmbeded[p] && !glo.paSpikeVpF) {
							glo.paSpikeVpF = true;
							glo.paSpikeVpST = glo.T;
						}
					} //
				} // positive v
			} // paDPF && INF
			//
			// Pacing on dormant and active cells
			//
			else {
				//
			//
			// in case pacing is on S only
			//
			if (glo.paSOF[p]) {
				//
					// pace only dormant and active cells
					//
					if (lfV.aF[cc]) {
				// set V var threshold
					float vthresh = glo.paSV[p]+glo.paSrand;
					// use for tutorial v threshold
					if (glo.tutoLevelId == 57 && p == 6) {
            glo.tutoTPWsthreshA = vthresh;
					} //
					// Sensing stamps only when a stamp is empty (-1), so one sensed beat records a
					// single time.
					if ((lfV.cAP[cc]-1.0f)>=vthresh && (glo.paSDst[p] == -1 || glo.paSst[p] == -1)) {
						glo.paSDst[p] = glo.T;
						glo.paSst[p] = glo.T;
						//
						// detect pacing block, if pacing on S only
						//
						if (!glo.paEmbeded[p] && !glo.paSpikeVsF) {
							glo.paSpikeVsF = true;
							glo.paSpikeVsST = glo.T;
						}
						//
					}
					}
				}
			//
			// in case pacing is on either S or P
			//
			else if (glo.paSPF[p] && glo.paINF[p]) {
					// set S threshold
					float sthresh = glo.paSV[p]+glo.paSrand;
					 // use for tutorial v threshold
					if (glo.tutoLevelId == 57 && p == 6) {
            glo.tutoTPWsthreshA = sthresh;
					} //
						//
						if (lfV.aF[cc] && ((lfV.cAP[cc]-1.0f)>=sthresh)) {
						// A sensed event is ignored inside paceBlank after the last paced stamp.
						if ((glo.paSDst[p] == -1 || glo.paSst[p] == -1) && (glo.paPst[p] == -1 || (glo.paPst[p] > -1 && glo.T > (glo.paPst[p]+glo.paceBlank)))) {
							glo.paSDst[p] = glo.T;
							glo.paSst[p] = glo.T;
							glo.paPst[p] = glo.T;
                  //
						// In dual mode a sense restarts the pace timer but starts no paced AV delay.
						if (!glo.epgDualF) {
							glo.paPDst[p] = glo.T;
						} //
						// detect pacing block, if pacing on S only
						//
						if (!glo.paEmbeded[p] && !glo.paSpikeVsF) {
							glo.paSpikeVsF = true;
							glo.paSpikeVsST = glo.T;
							//
							}
						}
						}
						//
						// pacing on P
						//
						else if (glo.paV[p] > 0) {
						// A paced event waits senseBlank after the last sensed stamp. S and P stamps
						// are set together; in dual mode a pace starts no sensed AV delay.
						if ((glo.paPDst[p] == -1 || glo.paPst[p] == -1) && (glo.paSst[p] == -1 || (glo.paSst[p] > -1 && glo.T > glo.paSst[p]+glo.senseBlank))) {
							//
							glo.paPDst[p] = glo.T;
							glo.paPst[p] = glo.T;
							glo.paSst[p] = glo.T;
							//
						if (!glo.epgDualF) {
							glo.paSDst[p] = glo.T;
						}
							//
							// depolarize only dormant cell
							//
						if (!lfV.aF[cc]) {
				// set V var threshold
					float vthresh = glo.depoThresh[lfV.R[cc]]+lfV.cD[cc]*glo.paVvar+glo.paVrand;
					// use for tutorial v threshold
					if (glo.tutoLevelId == 57 && p == 6) {
            glo.tutoTPWpthreshA = vthresh;
					} //
							if (glo.paV[p] >= vthresh) {
								//
								// subtract an offset for indirect method
								//
								depolarizeCellV(cc,-1,0,glo.T-glo.APDfixA,false);
								//
								lfV.cAP[cc] = glo.paV[p] + 1.0f;
								//
								// passing the pacing ap down to the cs
								// (evokes on apd in INF case)
								//
					if (glo.cspF) {
					// The pacing excitation is handed down only where the cell has a CT neighbour.
					if (glo.cspInsThreshF && lfV.ctHood[cc] != -1) {
               lfV.ctTrig[cc] = true;
				} else {
               lfV.ctTrig[cc] = false;
				}
					} else {
				lfV.ctTrig[cc] = false;
					}
								// re-polarizing from epg detection
						//
						if (!glo.paEmbeded[p] && !glo.paSpikeVpF) {
							glo.paSpikeVpF = true;
							glo.paSpikeVpST = glo.T;
						}
					} //
						} //
					} //
				} // 
			} //
			} // pacing on dormant or active cells
			} // valid cell
		  } // paFV
		} // paGO
		} // paF
	}
	}
	//
	//                                   update voltage 
   //

	void updateCellV(int cc) {
	if (lfV.aF[cc]) {
		//
		lfV.daT[cc] = glo.T-lfV.aT[cc];
		//
		if (lfV.daT[cc] >= 0 && lfV.daT[cc] < lfV.apdR[cc]) {
			//
			int r; //
			//
			// update normal state cells
			//
			if (lfV.daT[cc] <= glo.APDfixA) {
				// During the upstroke (daT up to APDfixA) the AP table is read at real time. After
				// that, time is scaled by apdRatio. For example, APDfixA 20, daT 120 and ratio 0.5
				// give index 70.
				r = lfV.daT[cc];
			} else {
				r = glo.APDfixA + Mathf.FloorToInt((float)(lfV.daT[cc]-glo.APDfixA)*lfV.apdRatio[cc]);
			}
			//
			if (r > lAP.apN-1) {
				r = lAP.apN-1;
				} 
			else if (r < 0) {
			r = 0;
			}
			//
			// depo-to-repo hood algorithm without f_-i propagation
			//
			if (glo.repoHoodF && r > glo.APDfixA && repoHoodCntV(cc) >= glo.repoHoodN) {
			repolarizeCellV(cc);
			} else {
				//
				// cellular AP update
				//
				lfV.cAPpre[cc] = lfV.cAP[cc];
				//
			lfV.cAP[cc] = lAP.apV[r] + 1.0f;
			//  APD ends at r vs r+1
			//
			colorCAP(cc); //
			}
		}
		else {
			//
			repolarizeCellV(cc);
		}
	} //
	//
	// depo-to-repo hood algorithm without f_-i propagation
	//
	else if (glo.depoHoodF && depoHoodCntV(cc) >= glo.depoHoodN) {
	depolarizeCellV(cc,-1,0,glo.T,false);
	} //
	//
	   // store cell ap in an array for trace scrolling
	   //
	if (glo.tScrollF) {
		storeCAP(cc);
	} //
	} //
	//
	//
	//                           cell to cell propagation 
   //

	void propagateCellV(int cc) {
	int cL = 0;
	// thrF makes a cell schedule its neighbours once per activation, on the first step above
	// threshold. repolarizeCellV clears it.
	if (!lfV.thrF[cc] && ((float)(lfV.cAP[cc]-1.0f)>glo.depoThresh[lfV.R[cc]])) {
		//
	lfV.thrF[cc] = true;
	int[] na_a=(int[])lfV.iA[cc];
	int[] d_hood_a=(int[])glo.hoodTV[cc];
	int cc_hood,k,d_hood;
	int maxL = glo.RL[lfV.R[cc]];
	for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
		k=na_a[cc_hood];
		//
		if (k>-1 && !lfV.RPa[k] && !lfV.LAPa[k] && !lfV.LPPa[k] && !lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && glo.pIdV[cc] != k && !lfV.aF[k]) {
					//
					// prevent propagation opposite directinoally
					//
					if (!lfV.LV[cc] || !lfV.RV[k]) {
					if (!lfV.RV[cc] || !lfV.LV[k]) {
						//
						// one step only
						//
						d_hood = d_hood_a[cc_hood];
					//
					lfV.dT[k]=lfV.aT[cc] + d_hood;
					//
					// propagate more cell by cell
					//
					if (cL < maxL) {
					propagateCellV_L(k,lfV.dT[k],cL);
					} // //
			}
			}
		}
	}
  }
   } // cell2cell
	//
	void propagateCellV_L(int cc, int dt, int cL) {
	//
	int[] na_a=(int[])lfV.iA[cc];
	int[] d_hood_a=(int[])glo.hoodTV[cc];
	int cc_hood,k,d_hood;
	// prevent recurrent propagation
	// listing up volume iFace of cc
	int maxL = glo.RL[lfV.R[cc]];
	for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
		k=na_a[cc_hood];
		//
		if (k>-1 && !lfV.RPa[k] && !lfV.LAPa[k] && !lfV.LPPa[k] && !lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && glo.pIdV[cc] != k && !lfV.aF[k]) {
			//
					// prevent propagation in opposite direction
					//
					if (!lfV.LV[cc] || !lfV.RV[k]) {
					if (!lfV.RV[cc] || !lfV.LV[k]) {
						//
						// only hood cell of the initiator cell
						// set propagation potential; face 1 (c0)
						//
						d_hood = d_hood_a[cc_hood];
						//
						// propagation cleft can be added
						//
						lfV.dT[k]=dt + d_hood;
						// // //
						// more times
						//
						cL++;
						//
						if (cL < maxL) { 
						propagateCellV_L(k,lfV.dT[k],cL);
						} //
			}
			}
		}
	} //
	} //
	//
	// pay-attention to set the algorithm not to exceed the domain and also not to confuse with cells that has dT=-1
	//
	void propagateHoodV(int cc) {
	int hL = 0;
	//
	int[] na_a=(int[])lfV.iA[cc];
	int cc_hood,k;
	int maxL = glo.RL[lfV.R[cc]];
	//
		// listing up volume iFace of cc
		for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
			k=na_a[cc_hood];
			//
		if (k>-1 && !lfV.RPa[k] && !lfV.LAPa[k] && !lfV.LPPa[k] && !lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && glo.pIdV[cc] != k && !lfV.aF[k]) { 
					//
					// prevent propagation in opposite direction
					//
					if (!lfV.LV[cc] || !lfV.RV[k]) {
					if (!lfV.RV[cc] || !lfV.LV[k]) {
					//
						if (lfV.dT[k]>-1 && glo.T>=lfV.dT[k]) {
							depolarizeCellV(k,cc,cc_hood,glo.T,false);
							//
							if (hL < maxL) {
					propagateHoodV_L(k,hL);
							} //
						}
					}
					}
		}
	}
	}
	//
	void propagateHoodV_L(int cc, int hL) {
		//
	int[] na_a=(int[])lfV.iA[cc];
	int cc_hood,k;
	// for propagated upon depolarization
	int maxL = glo.RL[lfV.R[cc]];
	//
		// listing up volume iFace of cc
		for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
			k=na_a[cc_hood];
			//
			if (k>-1 && !lfV.RPa[k] && !lfV.LAPa[k] && !lfV.LPPa[k] && !lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && glo.pIdV[cc] != k && !lfV.aF[k]) {
					//
					// prevent propagation in opposite direction
					//
					if (!lfV.LV[cc] || !lfV.RV[k]) {
					if (!lfV.RV[cc] || !lfV.LV[k]) {
				//
					if (lfV.dT[k] > -1 && glo.T>=lfV.dT[k]) {
						depolarizeCellV(k,cc,cc_hood,glo.T,false);
						//
						hL++;
						//
						if (hL < maxL) {
							propagateHoodV_L(k,hL);
						} //
					} //
				} //
					}
				} // hL criteria

	} //
	} //
	//
	//                 cell depolarization, with dT=-1; dAP must be calculated soon
   //

	void depolarizeCellV(int ci, int pi, int k, int t, bool defibF) {
	//
	// backward conduction blocked by prior passive electrotonic activity
	//
	if ((pi <= -1 || !lfV.LV[pi] || !lfV.RV[ci]) 
  && (pi <= -1 || !lfV.RV[pi] || !lfV.LV[ci])) {
		//
		// pm cell cannot be activated or de-activated
		//
	if (!lfV.RPa[ci]&&!lfV.LAPa[ci]&&!lfV.LPPa[ci]&&!lfV.abe[ci] && !lfV.aba[ci] && lfV.on[ci]) {
	lfV.aF[ci] = true;
	//
	lfV.aT[ci] = t;
	//
	lfV.daT[ci] = 0;
	//
	lfV.cAPpre[ci] = lfV.cAP[ci];
	//
	// assume prior potential divergence as 1.0f
	lfV.cAP[ci] = 1.0f;
	//
	// action potential should be start from here!!!!!
	//
	int RT; //
	//
	if (lfV.rT[ci] == 0) {
		// rT of 0 means the cell has not yet repolarized, so the diastolic interval is estimated
		// from the sinus cycle. For example, a cycle of 800 and an apd of 300 gives RT 500.
		RT = Mathf.RoundToInt(glo.SAcycleDur - lfV.apd[ci]);
	} else {
    // The diastolic interval is the time since this cell last repolarized, because repolarizeCellV
    // stamps rT with glo.T.
    RT = t - lfV.rT[ci];
	} // 
	// state reset
	//
	lfV.dT[ci] = -1;
					//
					float pApd,apdt;
					//
				// baseAPD adaptation
					if (glo.baseAPDF) {
						//
						float apdtmax; // apd upper limit
						//
						if (RT > glo.baseAPDdiMax) {
							apdtmax = glo.baseAPD;
						} else if (RT < glo.baseAPDdiMin) {
							apdtmax = glo.baseAPDmin;
						} else {
					// Linear blend of the APD limit across the interval range. With baseAPDmin
					// 0.8, baseAPD 1.0, a range of 100..300 and RT 200, the limit is 0.9.
					apdtmax = glo.baseAPDmin + (glo.baseAPD-glo.baseAPDmin)*(float)(RT-glo.baseAPDdiMin)/(glo.baseAPDdiMax-glo.baseAPDdiMin);
						} //
						//
					apdt = lfV.apd[ci]*(1.0f + lfV.cD[ci]*(apdtmax-1.0f));
					} else {
					apdt = lfV.apd[ci]; 
					}
				//
		// restitution
		if (RT > 0) {
					// Restitution only applies to a positive interval. A zero or negative RT, such
					// as a re-trigger in the same step, keeps the unrestituted APD.
					pApd = calcRestAPD(ci,apdt,RT);
				} else { 
					pApd = apdt;
					}
				//
				if (pApd < glo.APDfixA) {
					// The APD never drops below the fixed upstroke length, so updateCellV's index
					// mapping always has a plateau phase to scale.
					pApd = glo.APDfixA;
				} //
         // pre-apd (from: Evidence%20for%20the%20Presence%20of%... )
			//
					lfV.apdR[ci] = calcMemAPD(ci, lfV.apdR[ci], pApd);
					//
					// apd ratio at once
					//
				lfV.apdRatio[ci] = simI.calcAPDRatioA(lfV.apdR[ci]); 
					//
				if (RT > 0) { 
					// pApd is reused here for the restituted conduction velocity, not an APD.
					pApd = calcRestCV(ci,lfV.cv[ci],RT);
				} else {
					pApd = lfV.cv[ci];
					} //
					//
					lfV.cvR[ci] = pApd;
					//
					simI.calcHoodCVV(ci,lfV.cvR[ci],true,pi,k); //
					//
				// set cell-source connection unless continuous propagation
					//
					glo.pIdV[ci] = pi;
					//
					// reset pacing source
					if (pi > -1 && glo.PAF) {
						for (int p=0;p<glo.nPA;p++) {
							if (glo.paF[p] && glo.paEmbeded[p] && glo.paGO[p] && glo.paFV[p]) {
								if (ci == glo.paId[p]) {
									pac.resetPAtime(p,true);
								}
							}
						}
					} //
					//
					//
				if (glo.conF && !defibF) {
					lfV.conF[ci] = true;
					lfV.conT[ci] = t;
					lfV.conDT[ci] = 0;
					lfV.conV[ci] = 0;
					lfV.conDur[ci] = glo.conDurS*lfV.apdR[ci];
					lfV.conDelay[ci] = 0;
					lfV.conPlateau[ci] = 0; 
				} //
					// //
				// catch spike info for S1-S2 calculation
				//
				if (glo.slF) {
					//
					if (!glo.slSf && ci == glo.slRefCS) {
						glo.slSt = t;
						glo.slSf = true;
					} //
					//
					if (!glo.slL1f && ci == glo.slRefCL1) {
						glo.slL1t = t;
						glo.slL1f = true;
					}
					if (!glo.slL2f && ci == glo.slRefCL2) {
						glo.slL2t = t;
						glo.slL2f = true;
					}
					if (!glo.slL3f && ci == glo.slRefCL3) {
						glo.slL3t = t;
						glo.slL3f = true;
					}
					if (!glo.slL4f && ci == glo.slRefCL4) {
						glo.slL4t = t;
						glo.slL4f = true;
					}
					//
				} // slF //
	//
	if (glo.vIsoMapF
		&& glo.vIsoMapRecordF 
		&& !lfV.cIsoColF[ci]) {
		//
		lfV.cIsoCol[ci] = simI.colCellIsoV(lfV.aT[ci]);
		lfV.cIsoColF[ci] = true;
	} // existing color or not
	} // bulk of cell stabilize
	} // not state pass
	} // f / b flow exception
	
	//
	//                              calculate rest, memory APD, and rest, memory CV
   //

	float calcRestAPD(int ci, float APD, int DI) {
    return APD - glo.restAPDB[lfV.R[ci]]*Mathf.Exp(glo.restAPDC[lfV.R[ci]]*DI);
	} //

	float calcRestCV(int ci, float CV, int DI) {
    return CV - glo.restCVB[lfV.R[ci]]*Mathf.Exp(glo.restCVC[lfV.R[ci]]*DI);
	} //

	float calcMemAPD(int ci, float APD, float dAPD) {
    return glo.memWeight[lfV.R[ci]]*APD + (1.0f-glo.memWeight[lfV.R[ci]])*dAPD;
	} //
	//
	//
	//                  re-polarization (all cells and off-cells)
   //

	void repolarizeV() {
	for (int c=0; c<lfV.nC; c++) {
		//
			if (!lfV.RPa[c]&&!lfV.LAPa[c]&&!lfV.LPPa[c]&&!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
			repolarizeCellV(c);
		} //
	} //
	} //
	//
	void repolarizeOffVCells() {
	for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.RPa[c]&&!lfV.LAPa[c]&&!lfV.LPPa[c]&&!lfV.abe[c] && !lfV.aba[c] && !lfV.on[c]) {
			repolarizeCellV(c);
		} //
	} //
	} //
	//
	//                         cell de-activtion (un-depolarization or re-polarization)
   //
	void repolarizeCellV(int cc) {
		//
		glo.actDirV[cc] = Vector3.zero;
		//
		lfV.aF[cc] = false; 
		//
		lfV.aT[cc] = 0;
		lfV.daT[cc] = 0;
		lfV.cAPpre[cc] = lfV.cAP[cc];
		// set default color ap level
		lfV.cAP[cc]= 1.0f;
	  // set iface AP level
    //
	  colorCAP(cc);
	  //
		lfV.rT[cc] = glo.T;
		//
		// state reset
		//
		lfV.dT[cc] = -1;
		//
		lfV.thrF[cc] = false;
		//
		lfV.ctTrig[cc] = false; //
	} //
	//
	//                    neighbouring cell algorgorithm on depo-repo hood
   //
	int repoHoodCntV(int cc) {
	int[] na_a;
	int cc_hood,k;
	//
	int hoodCnt = 0;
	//
		// SA atrium
		na_a=(int[])lfV.iA[cc];
		for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
			k=na_a[cc_hood];
			if (k>-1 && !lfV.RPa[k]&&!lfV.LAPa[k]&&!lfV.LPPa[k]&&!lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && !lfV.aF[k]) {
			hoodCnt++;
		} } //
	//
		return hoodCnt;
	} //
	//
	int depoHoodCntV(int cc) {
	int[] na_a;
	int cc_hood,k;
	//
	int hoodCnt = 0;
	//
		// SA atrium
		na_a=(int[])lfV.iA[cc];
		for (cc_hood=0;cc_hood<glo.nHood[lfV.R[cc]];cc_hood++) {
			k=na_a[cc_hood];
			if (k>-1 && !lfV.RPa[k]&&!lfV.LAPa[k]&&!lfV.LPPa[k]&&!lfV.abe[k] && !lfV.aba[k] && lfV.on[k] && lfV.aF[k] && (float)(lfV.cAP[k]-1.0f) > glo.depoThresh[lfV.R[k]]) {
			hoodCnt++;
		} } //
	//
		return hoodCnt;
	} //
	//
	//
	//                              cell color update
   //
   
	void colorVap() {
	for (int cc=0;cc<lfV.nC;cc++) {
		//
		if (!lfV.RPa[cc]&&!lfV.LAPa[cc]&&!lfV.LPPa[cc]&&!lfV.abe[cc] && !lfV.aba[cc] && lfV.on[cc]) {
			colorCAP(cc);
		} //
	} //
	} //
	//
	void colorCAP(int cc) {
	float cAP_cc = (float)(lfV.cAP[cc]-1.0f);
	//
	// show ap of V cells only; nric without V vs S cells
	//
	lfV.apF[cc] = false;
	// ischemic cells
	if (glo.ischF && lfV.bs[cc] < 1.0f) {
	lfV.apF[cc] = true;
	lfV.cApCol[cc] = simI.colCellIschV(cAP_cc,lfV.bs[cc]);
	}
	// all other cells
	else if (cAP_cc > glo.apCMin && lfV.aF[cc]) {
	//
	lfV.apF[cc] = true;
	//
	lfV.cApCol[cc] = simI.colCellApV(cAP_cc);
	} // color change
	} //
	//
	//                                  default colors
   //
   
	void colorVdef() {
	for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.RPa[c]&&!lfV.LAPa[c]&&!lfV.LPPa[c]&&!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
			// default color
		lfV.cApCol[c] = defColV(c);
		//
		}
	} //
	} //
	//
	Color defColV(int cc) {
	Color defColor;
			if (lfV.SE[cc]) {
			defColor = new Color(1.0f,0.5f,0.5f,1.0f);}
		else if (lfV.RP[cc]) { 
			defColor = Color.yellow;}
		else if (lfV.LP[cc]) { 
			defColor = Color.green;}
		else if (lfV.LV[cc]) {
			defColor = Color.blue;}
		else if (lfV.RV[cc]) {
			defColor = Color.red;}
		else {
		defColor = lfV.col;}
	return defColor;
	} //
	//                         defibrillation
   //

	void defibrillateV() {
		//
	for (int cc=0;cc<lfV.nC;cc++) {
		//
		if (!lfV.RPa[cc] && !lfV.LAPa[cc] && !lfV.LPPa[cc] && !lfV.abe[cc] && !lfV.aba[cc] && lfV.on[cc]) {
		depolarizeCellV(cc,-1,0,glo.T,true); 
		// After the shock every eligible cell is set to potential 1.0 above rest.
		lfV.cAP[cc] = 1.0f + 1.0f;
		} //
	} //
	} //
	//
	void storeCAP(int cc) {
		//
		int id2;
		//
		float[] cAPpre_cc=(float[])lfV.cAPpreA[cc];
		// The trace buffer is indexed by the scroll slot sT.
		cAPpre_cc[glo.sT] = lfV.cAP[cc]; //
		//
		// duplicate current spike to previous spike in std tAll = 2.0 sec flat
		//
		if (glo.tFRid == 2) {
			//
		id2 = glo.sT + 1;
		if (id2 < glo.tScrollLength) {
			cAPpre_cc[id2] = lfV.cAP[cc];
		} //
		} //
		//
	lfV.cAPpreA[cc] = cAPpre_cc;
	} //
	//
	//
	//                                 iso map and clear
   //
   
	void isoMapVClear() {
		for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
	        lfV.cIsoCol[c] = Color.clear;
	        lfV.cIsoColF[c] = false;
		} } // !abe
	} //
	//
	void voltMapVClear() {
		for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
		        //
				lfV.cAPmax[c] = 1.0f;
		        //
		        lfV.cVoltCol[c] = Color.clear;
		        lfV.cVoltColF[c] = false;
		} } // !abe
	} //
	//
	//                       excitation map
   //
   
	void voltMapVRecord() {
		for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.abe[c] && !lfV.aba[c] && lfV.on[c] && lfV.cAPmax[c] < lfV.cAP[c]) {
				lfV.cAPmax[c] = lfV.cAP[c];
		} }
	} //
   //
	void voltMapVCreate() {
		for (int c=0; c<lfV.nC; c++) {
		//
		if (!lfV.abe[c] && !lfV.aba[c] && lfV.on[c]) {
		//
		float APmax = lfV.cAPmax[c]-1.0f;
		//
		lfV.cVoltCol[c] = simI.colCellVoltV(APmax);
		lfV.cVoltColF[c] = true;
		} }
	} //
}; //
