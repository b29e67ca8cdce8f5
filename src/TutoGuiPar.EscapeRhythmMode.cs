/*
 * Immediate-mode GUI code for a partial MonoBehaviour: it draws escape-rhythm, pacing-mode and
 * pacing on/off controls, and writes the user's choices into the shared glo state. The
 * escape-rhythm controls lead to noEscRhythm, escRhythmHis, escRhythmRBB and escRhythmPur. Those
 * setters switch off the other rhythm flags, configure pacing slot 5 in the glo arrays and then
 * call pac.calcTotalPace and pac.actionPAF. PAMode swaps paired values of glo.paMode and copies
 * slot i's mode flags onto slots j, k and l. The three PAPace methods turn pacing on or off
 * through pac and follow up with ECG rescaling, spike clearing and pacing-vector display requests.
 * Because they use UnityEngine.GUI calls, these methods must run inside an OnGUI pass.
 */
using UnityEngine;
using Vectrosity;

public partial class TutoGuiPar : MonoBehaviour
{
	//--------------------------------------------------
	private void selectEscapeRhythm(Vector2 dvv){

		// Draws four toggles stacked 1.5*bs apart (offsets 0, 1.5, 3 and 4.5). Each toggle keeps
		// its previous value so a click is seen as a change after GUI.Toggle returns. Switching an
		// option on calls its setter, which clears the other three flags, so the group acts like
		// radio buttons. Switching an option off only clears that flag. While blockGUIF is set,
		// plain labels are drawn and nothing can change.
		bool ererF,ereyF,eruyF,erupF;		
		string someStr = glo.guiName[253]+" "+glo.guiName[91];
		if (glo.blockGUIF){		
			gstyle = "largeigLabel";
			GUI.Label(new Rect(dvv.x,dvv.y,glo.bs*12,glo.bs),someStr,gstyle);
		} else {		
			if (glo.noEscRhy){
				gstyle = "largeyLabel";
			} else {
				gstyle = "largewyLabel2";
			}
			ererF = glo.noEscRhy;			
            gcont = new GUIContent(someStr, glo.toolTipName[96]);
			glo.noEscRhy = GUI.Toggle(new Rect(dvv.x,dvv.y,glo.bs*12,glo.bs),glo.noEscRhy,gcont,gstyle);
			// Only a change made this frame plays the sound or runs a setter; an unchanged toggle
			// leaves slot 5 untouched.
			if (glo.noEscRhy != ererF){				
				if (glo.noEscRhy){noEscRhythm();}			
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
			}
		}
		someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[92];
		if (glo.blockGUIF){		
			gstyle = "largeigLabel";
			GUI.Label(new Rect(dvv.x,dvv.y+1.5f*glo.bs,glo.bs*12,glo.bs),someStr,gstyle);
		} else {		
			if (glo.escRhyHis){
				gstyle = "largeyLabel";
			} else {
				gstyle = "largewyLabel2";
			}
			ereyF = glo.escRhyHis;			
			glo.escRhyHis = GUI.Toggle(new Rect(dvv.x,dvv.y+1.5f*glo.bs,glo.bs*12,glo.bs),glo.escRhyHis,someStr,gstyle);
			if (glo.escRhyHis != ereyF){				
				if (glo.escRhyHis){escRhythmHis();}			
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
			}
		}
		someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[93];
		if (glo.blockGUIF){		
			gstyle = "largeigLabel";
			GUI.Label(new Rect(dvv.x,dvv.y+3*glo.bs,glo.bs*12,glo.bs),someStr,gstyle);
		} else {		
			if (glo.escRhyRBB){
				gstyle = "largeyLabel";
			} else {
				gstyle = "largewyLabel2";
			}
			eruyF = glo.escRhyRBB;			
			glo.escRhyRBB = GUI.Toggle(new Rect(dvv.x,dvv.y+3*glo.bs,glo.bs*12,glo.bs),glo.escRhyRBB,someStr,gstyle);
			if (glo.escRhyRBB != eruyF){				
				if (glo.escRhyRBB){escRhythmRBB();}			
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
			}
		}				
		someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[94];
		if (glo.blockGUIF){		
			gstyle = "largeigLabel";
			GUI.Label(new Rect(dvv.x,dvv.y+4.5f*glo.bs,glo.bs*12,glo.bs),someStr,gstyle);
		} else {
			if (glo.escRhyPur){
				gstyle = "largeyLabel";
			} else {
				gstyle = "largewyLabel2";
			}
			erupF = glo.escRhyPur;			
			glo.escRhyPur = GUI.Toggle(new Rect(dvv.x,dvv.y+4.5f*glo.bs,glo.bs*12,glo.bs),glo.escRhyPur,someStr,gstyle);
			if (glo.escRhyPur != erupF){				
				if (glo.escRhyPur){escRhythmPur();}
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
			}
		}
		
      // Runs every frame, even under blockGUIF. When the user clears the active option, none of
      // the three rhythm flags is left set, so "none" is forced back on. Clicking "none" off while
      // it is the only choice therefore has no lasting effect: it is set true again in the same
      // frame.
      if (!glo.escRhyHis && !glo.escRhyRBB && !glo.escRhyPur){
            glo.noEscRhy = true;
            noEscRhythm();        
      }
						
	}
	
	//--------------------------------------------------
	private void escRhythmToggle(Vector2 dvv){
		// Draws a single button that shows the current escape rhythm and advances it on each
		// click: none → Pur → His → RBB → none. When no flag is set, the label stays empty and a
		// click changes nothing.
		string someStr = "";
		bool ererF=false;
		bool fooTF = false;
		float widthF,heightF;
		// productTag 17 or 18, or tutoLevelId 60 or 71, gets the wider 20*bs button in the
		// "mdt10Button" style; all other cases use 18*bs.
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71){		
			gstyle = "mdt10Button"; 
			widthF = 20*glo.bs;
			heightF = 3*glo.bs;
		} else {
			widthF = 18*glo.bs; 
			heightF = 3*glo.bs;
			if ((glo.blockGUIF) || (glo.productTag == 3) || (glo.productTag == 15)){			
				gstyle = "blciButton"; 
			} else {			
				gstyle = "blcButton"; 
			}
		}
		// When several flags are set, the label follows this order of precedence: none, Pur, His,
		// RBB.
		if (glo.noEscRhy){		
			someStr = glo.guiName[253]+" "+glo.guiName[91];
		} else if (glo.escRhyPur){		
			someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[118];
		} else if (glo.escRhyHis){		
			someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[116];					
		} else if (glo.escRhyRBB){		
			someStr = glo.guiName[91]+" "+glo.guiName[189]+" "+glo.guiName[117];			
		}
		// For productTag 3 or 15 the button only raises purchaseNoticeF, and the rhythm is never
		// cycled.
		if ((glo.productTag == 3) || (glo.productTag == 15)){
			if (GUI.Button(new Rect(dvv.x,dvv.y,widthF,heightF),someStr,gstyle)){			
				glo.purchaseNoticeF = true;
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
			}
		} else {
			// fooTF is a local reset to false on every call, so GUI.Toggle returns true only on a
			// click; this makes the toggle behave as a push button.
			bool t = fooTF;			
			fooTF = GUI.Toggle(new Rect(dvv.x,dvv.y,widthF,heightF),fooTF,someStr,gstyle);
			if (fooTF != t){			
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				// Each branch sets the next flag before calling its setter, because the setters
				// clear the other flags but never set their own.
				if (glo.noEscRhy){				
					glo.escRhyPur = true;				
					escRhythmPur();
				} else if (glo.escRhyPur){				
					glo.escRhyHis = true;				
					escRhythmHis();
				} else if (glo.escRhyHis){				
					glo.escRhyRBB = true;				
					escRhythmRBB();
				} else if (glo.escRhyRBB){				
					glo.noEscRhy = true;				
					noEscRhythm();
				}
			}
		}
	}
	
	//--------------------------------------------------
	public void noEscRhythm(){
		// Clears the three rhythm flags but does not set glo.noEscRhy; each caller in this file
		// sets that flag itself. Slot 5 is then disabled (paF, paEmbeded and paGO false) before
		// pac.actionPAF applies the change.
		glo.escRhyHis = false;
		glo.escRhyRBB = false;
		glo.escRhyPur = false;
		glo.paS = 5;		
		glo.paF[glo.paS] = false;
		glo.paEmbeded[glo.paS] = false;
		glo.paGO[glo.paS]=false;		
		pac.actionPAF();
	}
	
	//--------------------------------------------------
	public void escRhythmHis(){		
		// Configures slot 5 with paId paIdHIS2a and paCIs1 1200, with paFCT on and paFV off.
		// calcTotalPace runs for the slot before actionPAF, and paGO is set only after both have
		// run; the other two setters keep the same order.
		glo.noEscRhy = false;
		glo.escRhyRBB = false;
		glo.escRhyPur = false;		
		glo.paS = 5;
		glo.paDPF[glo.paS] = true;
		glo.paSPF[glo.paS] = false;
		glo.paSOF[glo.paS] = false;
		glo.paINF[glo.paS] = true;
		glo.paF[glo.paS] = true;
		glo.paEmbeded[glo.paS] = true;
		glo.paId[glo.paS] = glo.paIdHIS2a;
		glo.paFA[glo.paS] = false;
		glo.paFCT[glo.paS] = true;
		glo.paFV[glo.paS] = false;
		glo.paS1[glo.paS] = true;
		glo.paCIs1[glo.paS] = 1200;
		glo.paNOBs1[glo.paS] = glo.paNOBs1DefD;
		pac.calcTotalPace(glo.paS,true);
		pac.actionPAF();
		glo.paGO[glo.paS]=true;
	}
	
	//--------------------------------------------------	
	private void escRhythmRBB(){		
		// Identical to escRhythmHis except that paId is paIdRBB and paCIs1 is 1333.
		glo.noEscRhy = false;
		glo.escRhyHis = false;		
		glo.escRhyPur = false;		
		glo.paS = 5;
		glo.paDPF[glo.paS] = true;
		glo.paSPF[glo.paS] = false;
		glo.paSOF[glo.paS] = false;
		glo.paINF[glo.paS] = true;
		glo.paF[glo.paS] = true;
		glo.paEmbeded[glo.paS] = true;
		glo.paId[glo.paS] = glo.paIdRBB;
		glo.paFA[glo.paS] = false;
		glo.paFCT[glo.paS] = true;
		glo.paFV[glo.paS] = false;
		glo.paS1[glo.paS] = true;
		glo.paCIs1[glo.paS] = 1333;
		glo.paNOBs1[glo.paS] = glo.paNOBs1DefD;
		pac.calcTotalPace(glo.paS,true);
		pac.actionPAF();
		glo.paGO[glo.paS]=true;
	}
	
	//--------------------------------------------------
	public void escRhythmPur(){		
		// Differs from the other two setters in paId (paIdLPur), in paCIs1 (1500) and in its
		// flags: paFCT is off and paFV is on.
		glo.noEscRhy = false;
		glo.escRhyHis = false;
		glo.escRhyRBB = false;		
		glo.paS = 5;
		glo.paDPF[glo.paS] = true;
		glo.paSPF[glo.paS] = false;
		glo.paSOF[glo.paS] = false;
		glo.paINF[glo.paS] = true;
		glo.paF[glo.paS] = true;
		glo.paEmbeded[glo.paS] = true;
		glo.paId[glo.paS] = glo.paIdLPur;
		glo.paFA[glo.paS] = false;
		glo.paFCT[glo.paS] = false;
		glo.paFV[glo.paS] = true;
		glo.paS1[glo.paS] = true;
		glo.paCIs1[glo.paS] = 1500;
		glo.paNOBs1[glo.paS] = glo.paNOBs1DefD;
		pac.calcTotalPace(glo.paS,true);
		pac.actionPAF();
		glo.paGO[glo.paS]=true;		
	}	
	
	//-------------------------------------------------------------- 
	private void PAMode(int i,int j,int k,int l,Vector2 dvv,bool uF){
      // i is the main pacing slot. j, k and l are extra slots, and -1 skips them. When uF is true,
      // one compact "MODE x" button is drawn at dvv with width 5*bs. Otherwise a caption label is
      // drawn and the value button sits 8.75*bs to the right with width 2*bs. clickF records a
      // mode click so the extra slots can reset their trackers below.
      string someStr = "";       
      bool clickF = false;
      if (i>-1){
            if (!uF){
						if (glo.blockGUIF){						
							gstyle = "largeigLabel";
						} else if ((glo.productTag == 3) || (glo.productTag == 5) || (glo.productTag == 15) || (glo.productTag == 10) || (glo.productTag == 11)){						
							gstyle = "largeigLabel";
						} else {
							gstyle = "largewcLabel";
						}
                  someStr = glo.guiName[323];
                  gcont = new GUIContent(someStr,glo.toolTipName[97]);						
						GUI.Label(new Rect(dvv.x,dvv.y,glo.bs*8,glo.bs),gcont,gstyle);					
			}
					// Maps paMode 0..7 to guiName[544..551]; for example, mode 5 gives
					// guiName[549]. Any other value keeps the previous paModeStr.
					switch (glo.paMode) {
						case 0:
						glo.paModeStr = glo.guiName[544];						
						break;
						case 1:							
						glo.paModeStr = glo.guiName[545];						
						break;
						case 2:						
						glo.paModeStr = glo.guiName[546];						
						break;
						case 3:					
						glo.paModeStr = glo.guiName[547];						
						break;
						case 4:					
						glo.paModeStr = glo.guiName[548];						
						break;
						case 5:					
						glo.paModeStr = glo.guiName[549];						
						break;
						case 6:					
						glo.paModeStr = glo.guiName[550];						
						break;
						case 7:
						glo.paModeStr = glo.guiName[551];		
						break;
					}
					float widthF,xF,yF;
					// Under blockGUIF the button is drawn but a click does nothing.
					if (glo.blockGUIF){
						if (uF){
							gstyle = "rlcgButton";
							someStr = "MODE "+glo.paModeStr;		
							xF = dvv.x;
							yF = dvv.y;
							widthF = 5*glo.bs;
						} else {
							gstyle = "largeigcLabel2";
							someStr = glo.paModeStr;		
							xF = dvv.x+8.75f*glo.bs;
							yF = dvv.y;
							widthF = 2*glo.bs;
						}
						if (GUI.Button(new Rect(xF,yF,widthF,glo.bs),someStr,gstyle)){
						}
					} else if ((glo.productTag == 3) || (glo.productTag == 5) || (glo.productTag == 10) || (glo.productTag == 11) || (glo.productTag == 15)){
						if (uF){
							gstyle = "rlcgButton";
							someStr = "MODE "+glo.paModeStr;		
							xF = dvv.x;
							yF = dvv.y;
							widthF = 5*glo.bs;
						} else {
							gstyle = "largeigcLabel2";
							someStr = glo.paModeStr;		
							xF = dvv.x+8.75f*glo.bs;
							yF = dvv.y;
							widthF = 2*glo.bs;
						}						
						if (glo.productTag == 5){
							if (GUI.Button(new Rect(xF,yF,widthF,glo.bs),someStr,gstyle)){
								glo.purchaseNoticePACF = true;
								if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}						
							}
						} else {
							if (GUI.Button(new Rect(xF,yF,widthF,glo.bs),someStr,gstyle)){
								glo.purchaseNoticeF = true;
								if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}						
							}
						}
					} else {
						if (uF){
						if (glo.paModeHiF){											
							gstyle = "blc2Button";
						} else {
							gstyle = "blcButton";
						}
							someStr = "MODE "+glo.paModeStr;		
							xF = dvv.x;
							yF = dvv.y;
							widthF = 5*glo.bs;
						} else {
							gstyle = "largewcLabel";
							someStr = glo.paModeStr;		
							xF = dvv.x+8.75f*glo.bs;
							yF = dvv.y;
							widthF = 2*glo.bs;
						}
						// A click swaps 3↔4 and 5↔6. Moving to odd mode 3 or 5 sets SPF and INF
						// and clears DPF. Moving to even mode 4 or 6 sets DPF and clears SPF and
						// INF. SOF is always cleared. For example, paMode 4 becomes 3 with
						// paDPF[i] false and paSPF[i] true. Modes 0, 1, 2 and 7 are not changed,
						// but the resets below still run.
						if (GUI.Button(new Rect(xF,yF,widthF,glo.bs),someStr,gstyle)){
							if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
							if (glo.paMode == 4){								
								glo.paMode = 3;
								glo.paDPF[i] = false;
								glo.paSPF[i] = true;
								glo.paSOF[i] = false;
								glo.paINF[i] = true;
							} else if (glo.paMode == 3){								
								glo.paMode = 4;
								glo.paDPF[i] = true;
								glo.paSPF[i] = false;
								glo.paSOF[i] = false;
								glo.paINF[i] = false;
							} else if (glo.paMode == 6){								
								glo.paMode = 5;
								glo.paDPF[i] = false;
								glo.paSPF[i] = true;
								glo.paSOF[i] = false;
								glo.paINF[i] = true;
							} else if (glo.paMode == 5){								
								glo.paMode = 6;
								glo.paDPF[i] = true;
								glo.paSPF[i] = false;
								glo.paSOF[i] = false;
								glo.paINF[i] = false;
							}							
							// Sets slot i's four tracker values to -1, turns both spike displays
							// on and clears the four spike state flags.
							glo.paSDst[i] = -1;
							glo.paPDst[i] = -1;
							glo.paPst[i] = -1;
							glo.paSst[i] = -1;
							clickF = true;
                       glo.paSpikeAshowF = true;
                       glo.paSpikeVshowF = true;
                       glo.paSpikeAsF = false;
                       glo.paSpikeApF = false;
                       glo.paSpikeVsF = false;
                       glo.paSpikeVpF = false;
						}
					}
		}
        // Slots j, k and l mirror slot i's mode flags every frame, even without a click, and their
        // trackers are reset when the mode is clicked.
        if (j>-1){	
            glo.paDPF[j] = glo.paDPF[i];
            glo.paSPF[j] = glo.paSPF[i];
            glo.paSOF[j] = glo.paSOF[i];
            glo.paINF[j] = glo.paINF[i];
            if (clickF){
                glo.paSDst[j] = -1;
                glo.paPDst[j] = -1;
                glo.paPst[j] = -1;
                glo.paSst[j] = -1;
            }
       }
		  if (k>-1){	
            glo.paDPF[k] = glo.paDPF[i];
            glo.paSPF[k] = glo.paSPF[i];
            glo.paSOF[k] = glo.paSOF[i];
            glo.paINF[k] = glo.paINF[i];
            if (clickF){
                glo.paSDst[k] = -1;
                glo.paPDst[k] = -1;
                glo.paPst[k] = -1;
                glo.paSst[k] = -1;
            }
       }
	  if (l>-1){	
            glo.paDPF[l] = glo.paDPF[i];
            glo.paSPF[l] = glo.paSPF[i];
            glo.paSOF[l] = glo.paSOF[i];
            glo.paINF[l] = glo.paINF[i];
            if (clickF){
                glo.paSDst[l] = -1;
                glo.paPDst[l] = -1;
                glo.paPst[l] = -1;
                glo.paSst[l] = -1;
            }
       }		 
		// In the compact form, with tutoQ4F set, the current mode is copied to tutoTPWmodeI on
		// every frame, not only on a click.
		if (uF){
			if (glo.tutoQ4F){
				glo.tutoTPWmodeI=glo.paMode;
			}
		}
   }

 	//--------------------------------------------------
	private void PAPace(int i,int j,int k,int l,Vector2 dvv){	
		// Toggles pacing for slots i, j, k and l through pac.actionPace. A switch-on plays snd2
		// and a switch-off plays snd3.
		string someStr;		
		float widthF = glo.bs*10;	
		if (glo.paFFpac){			
            gstyle = "largeyLabel";
			someStr = glo.guiName[98]+" "+glo.guiName[87];
		} else {			
            gstyle = "largewyLabel2";
			someStr = glo.guiName[98]+" "+glo.guiName[86];
		}
        gcont = new GUIContent(someStr,glo.toolTipName[98]);
		bool t = glo.paFFpac;		
		glo.paFFpac = GUI.Toggle(new Rect(dvv.x,dvv.y,widthF,glo.bs),glo.paFFpac,gcont,gstyle);
		if (glo.paFFpac != t){			
			if (glo.sounds){				
				if (glo.paFFpac){mark.snd2.GetComponent<AudioSource>().Play();} else {mark.snd3.GetComponent<AudioSource>().Play();}
			}
			// After any change, the ECG is rescaled for slot i only and a clear of all spikes is
			// requested.
			pac.actionPace(i,j,k,l,glo.paFFpac,false);
			ini.scaleECG(i,false);
			glo.clearAllSpikesF = true;			
			// Pacing vectors are shown only when pacing is switched on in tutoLevelId 56; every
			// other change requests that they be hidden.
			if (glo.paFFpac){				
				if (glo.tutoLevelId == 56){
					glo.showPacingVectors = true;
				} else {
					glo.hidePacingVectors = true;
				}
			} else {
				glo.hidePacingVectors = true;
			}
		}					
	}
	
 	//--------------------------------------------------
	public void PAPaceMPP(int i,int j,int k,int l,Vector2 dvv){	
		// Same toggle pattern as PAPace, but the change goes to pac.actionQVect rather than
		// actionPace.
		string someStr;		
		float widthF = glo.bs*8;	
		gstyle = "lorritraButton1";		
		if (glo.paFFmpp){		
			someStr = glo.guiName[98]+" "+glo.guiName[87];
		} else {		
			someStr = glo.guiName[98]+" "+glo.guiName[86];
		}
        gcont = new GUIContent(someStr,glo.toolTipName[98]);
		bool t = glo.paFFmpp;		
		glo.paFFmpp = GUI.Toggle(new Rect(dvv.x,dvv.y,widthF,glo.bs),glo.paFFmpp,gcont,gstyle);
		if (glo.paFFmpp != t){			
			if (glo.sounds){				
				if (glo.paFFmpp){mark.snd2.GetComponent<AudioSource>().Play();} 
				else {mark.snd3.GetComponent<AudioSource>().Play();}
			}
			pac.actionQVect(glo.paFFmpp,false);
			ini.scaleECG(i,false);
			glo.clearAllSpikesF = true;			
			// Switching on hides the torso, makes camL4f the only camera flag that is set, calls
			// camCtrl.setAPview(true) and shows pacing vectors. Switching off hides the vectors,
			// clears syncAVf and calls tutoA.actionMPPsyncAV.
			if (glo.paFFmpp){
				glo.torsoF = false;
				glo.hideTorso = true;
				glo.camL4f = true;
				glo.camL00f = false;
				glo.camL0f= false;
				glo.camL1f= false;
				glo.camL2f= false;
				glo.camL3f= false;
				glo.camL3bf= false;
				glo.camL7f= false;
				glo.camL7bf= false;
				camCtrl.setAPview(true);
				glo.showPacingVectors = true;
			} else {
				glo.hidePacingVectors = true;
				glo.syncAVf = false;
				tutoA.actionMPPsyncAV();
			}
			// If the MPP ECG window is open, a new ECG download is requested after either change.
			if (glo.ecgWindowMPPF){glo.ecgDownloadMPPF = true;}
		}					
	}	
	
	/// <summary>
	/// Draws two 2*bs buttons side by side, separated by glo.sp. The first, labelled guiName[87],
	/// sets paFFtpw false; the second, labelled guiName[86], sets it true. Both act only while
	/// paceWire1INF is set. Otherwise they start the power label by setting paceWirePowerLabelF and
	/// stamping Time.time.
	/// </summary>
	public void PAPaceU(int i,int j,int k,int l,Vector2 dvv){
		float widthF = glo.bs*2;	
		// t holds paFFtpw from before the first button, so the second button's style reflects the
		// state at the start of this frame even after the first button is clicked.
		bool t = glo.paFFtpw;
		if (!glo.paFFtpw){		
			gstyle = "largebycLabel";
		} else {		
			gstyle = "largebwycLabel";
		}		
        GUIContent gcont = new GUIContent(glo.guiName[87],glo.toolTipName[98]);			
		if (GUI.Button(new Rect(dvv.x,dvv.y,widthF,glo.bs),gcont,gstyle)){			
			if (glo.paceWire1INF){	
				if (glo.sounds){mark.snd3.GetComponent<AudioSource>().Play();}				
				glo.paFFtpw = false;
				pac.actionPace(i,j,k,l,glo.paFFtpw,false);
				ini.scaleECG(i,false);			
				glo.clearAllSpikesF = true;			
				// Switching off sets the wire-placement flag and starts its label with the current
				// Time.time.
				glo.paceWirePlace1F=true;
				glo.paceWirePlaceLabel1ST=Time.time;
				glo.paceWirePlaceLabel1F = true;
			} else {
				glo.paceWirePowerLabelST=Time.time;
				glo.paceWirePowerLabelF=true;
			}
		}
		if (t){		
			gstyle = "largebycLabel";
		} else {		
			gstyle = "largebwycLabel";
		}		
		string someStr;
		if (glo.paceWire1INF){
			someStr = glo.toolTipName[98];
		} else {
			someStr = "...";
		}
        // While the wire is not in, this button's tooltip is "..." rather than the usual text.
        gcont = new GUIContent(glo.guiName[86],someStr);			
		if (GUI.Button(new Rect(dvv.x+(widthF+glo.sp),dvv.y,widthF,glo.bs),gcont,gstyle)){
			if (glo.paceWire1INF){		
				if (glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
						glo.paFFtpw = true;
						pac.actionPace(i,j,k,l,glo.paFFtpw,false);				
						ini.scaleECG(i,false);			
						glo.clearAllSpikesF = true;			
						// Switching on clears the placement flag and its label, and sets the label
						// start time to 0.
						glo.paceWirePlace1F=false;
						glo.paceWirePlaceLabel1F = false;
						glo.paceWirePlaceLabel1ST=0;
			} else {
				glo.paceWirePowerLabelST=Time.time;
				glo.paceWirePowerLabelF=true;
			}
		}	
	}				
	
	//--------------------------------------------
}
