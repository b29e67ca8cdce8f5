/*
 * Runs a defibrillator state machine each frame on flags in the shared Global component, only
 * while glo.go is set. A charge request starts a timed charge, and a finished charge makes the
 * flash flag toggle. A shock request then fires, either at once or, in sync mode, only when
 * defibOnRwave is set. Firing raises the defib effect flags and, for the listed pathology ids,
 * resets the id to 0 and requests a reload.
 */
using UnityEngine;


public class Defibrillator : MonoBehaviour {

	private Global glo;
	private Marker mark;

	// Update is called once per frame
	void Update () {

		if(glo.go) {

			if(!glo.defibChargedF && glo.defibChargeF){
				
				startCharging();
				glo.defibChargeF=false;
				
			}
			
			// Charging ends once simulation time T passes defibChargeDUR after the start, not
			// after a number of frames.
			if(!glo.defibChargedF && glo.defibChargingF && glo.T>glo.defibChargeST+glo.defibChargeDUR){
				
				glo.defibChargedF=true;
				glo.defibShockFlashST=glo.T;
				glo.defibChargingF=false;
				
			}
			
			// While charged, defibShockFlash flips each time more than five time steps of dT have
			// passed.
			if(glo.defibChargedF && glo.T>glo.defibShockFlashST+5.0f*glo.dT){
				
				glo.defibShockFlash=!glo.defibShockFlash;
				glo.defibShockFlashST=glo.T;
				
			}
			
			if(glo.defibChargedF && glo.defibShockF){
				
				// In sync mode the shock request stays pending across frames until defibOnRwave
				// becomes true.
				if(glo.defibSyncF){
					if(glo.defibOnRwave){
						
						defibrillate();
						
						glo.defibShockF=false;
						glo.defibChargedF=false;
						glo.defibOnRwave=false;
						
					}
				}
				else {
					
					defibrillate();
					glo.defibShockF=false;
					glo.defibChargedF=false;
					
				}
				
			}

		}

	}

	void Awake(){
		glo=GameObject.Find("/Scr").GetComponent<Global> ();
		mark=GameObject.Find("/Marker").GetComponent<Marker> ();
	}

	void startCharging(){
		
		if(glo.sounds){mark.snd4.GetComponent<AudioSource>().Play();}
		glo.defibChargeST=glo.T;
		glo.defibChargingF=true;
		
	}

	void defibrillate(){
		
		if(glo.sounds){mark.snd6.GetComponent<AudioSource>().Play();}

		glo.defibShockST=glo.T;
		glo.defibShockSpikeF=true;
		glo.defibA=true;
		glo.defibAV=true;
		glo.defibCT=true;
		glo.defibP=true;
		glo.defibV=true;
		glo.defibShakeAnatomy=true;
		glo.defibShakeEP=true;
		
		if(glo.pathoId==13 || glo.pathoId==14 || glo.pathoId==24 || glo.pathoId==41) { //VT/VF custom patho, repopulate sinus rhythm

			glo.pathoId=0;
			glo.pathoSelectedId=0;
			
			if(glo.onlinePathoF) {
				
				glo.downloadPathoWWW=true;
				
			}
			else {
				
				glo.loadLocalPatho=true;

			}

		}
		
	}
	
}
