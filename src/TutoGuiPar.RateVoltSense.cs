/*
 * These methods draw immediate-mode GUI controls for the rate (ppm), voltage (V) and sense (mV)
 * values stored at index i of the shared glo arrays. Each control is a title button, a minus
 * button, a value label and a plus button. With uF the title sits on its own row and the minus,
 * label and plus sit on a second row. Otherwise all four sit on one row. Each click is checked
 * against three gates in order: blockGUIF draws inert buttons, listed productTag values raise
 * purchase-notice flags instead of editing, and any other case resets or steps the value. After
 * drawing, a value that differs from the one read at entry is copied to the optional indices j, k
 * and l, which are skipped when negative. For rate, cycle durations, delays and total pace are
 * then recomputed through pac.
 */
using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour {

	/// <summary>
	/// With a negative i nothing is drawn. A click on the title resets the rate. Minus and plus
	/// step it by incr and clamp it to paRateMin..paRateMax. Each index that changes gets its cycle
	/// duration, delays and total pace recomputed.
	/// </summary>
	void PARate(int i,int j,int k,int l,Vector2 dvv,bool uF ){ // i and j very likely the same, k for PAS, l for PAT
		// Step size in ppm per click, so a rate of 60 becomes 65 on plus.
		float incr = 5f;
		if(i>-1){
			// Snapshot taken before any click this frame, compared at the end to decide whether
			// the pac recalculations must run.
			float rateTemp = glo.paRate[i]; // console logic (?)
		
			string tempX;
			float tempD;
			// The button is drawn but its body is empty, so clicks change nothing; a plain string
			// is passed, so no tooltip shows.
			if(glo.blockGUIF){	
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[376];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[99] + " (ppm)";
					tempD = 10 * glo.bs;
				}
				
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),tempX,gstyle)){
				}
			} else if(glo.productTag == 3 || glo.productTag == 5 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){	
				
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[376];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[99] + " (ppm)";
					tempD = 10 * glo.bs;
				}
				gcont = new GUIContent(tempX,glo.toolTipName[99]);
				// Product tag 5 raises purchaseNoticePACF, while the other listed tags raise
				// purchaseNoticeF.
				if(glo.productTag == 5){
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticePACF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				} else {
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticeF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				}
				
			} else {
				if(uF){
					// paRateHiF only swaps the title style to blc2Button; the click behaviour is
					// the same.
					if(glo.paRateHiF){
						gstyle = "blc2Button";
					} else {
						gstyle = "blcButton";
					}
					tempX = glo.guiName[376];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largewyLabel2";
					tempX = glo.guiName[99] + " (ppm)";
					tempD = 11 * glo.bs;
				}
				
				gcont = new GUIContent(tempX,glo.toolTipName[99]);
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					
					// Tutorial level 58 resets to 85 ppm instead of paRateDef.
					if(glo.tutoLevelId == 58){ 
						glo.paRate[i] = 85f; // Tuto Q5: start w/ fast PAC
					} else {
						glo.paRate[i] = glo.paRateDef;
					}	
				}
			}
				 

			// With uF the minus button starts the second row, one bs plus sp below dvv; otherwise
			// it sits 11 bs to the right on the same row.
			float dvvx,dvvy;
			if(uF){ 
				gcont = new GUIContent(minusIcon_b);
				dvvx = dvv.x;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(minusIcon);	
				dvvx = dvv.x + 11 * glo.bs;
				dvvy = dvv.y;
			}
			
			if(glo.blockGUIF){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(uF && (glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15)){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(uF && glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
				
			} else {		 
				// The two branches above require uF, so in the single-row layout this stepping
				// branch also runs for the listed product tags.
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					// Decreases play snd3, while increases and resets play snd2.
					if(glo.sounds){mark.snd3.GetComponent<AudioSource>().Play();}
					
					glo.paRate[i] -= incr;
					// A click that would take the rate below the minimum lands exactly on
					// paRateMin instead of going 5 below the current value.
					if(glo.paRate[i] < glo.paRateMin){
						glo.paRate[i] = glo.paRateMin;
					} 
				}
			}
			   

			if(uF){
				gstyle = "largeLabel";
				dvvx = dvv.x + glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
				tempD = 3.5f*glo.bs;
				// The rate is rounded to a whole number for display only; the stored float keeps
				// its value.
				tempX = (Mathf.RoundToInt(glo.paRate[i])).ToString() + "ppm";
			} else {
				gstyle = "largeycLabel";
				dvvx = dvv.x + 12 * glo.bs;
				dvvy = dvv.y;
				tempD = 4*glo.bs;
				tempX = (Mathf.RoundToInt(glo.paRate[i])).ToString();
			}
			GUI.Label(new Rect(dvvx,dvvy,tempD,glo.bs),tempX,gstyle);




			if(uF){ 
				gcont = new GUIContent(plusIcon_b);
				dvvx = dvv.x + 4 * glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(plusIcon);	
				dvvx = dvv.x + 16 * glo.bs;
				dvvy = dvv.y;
			}

			if(glo.blockGUIF){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(uF && (glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15)){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(uF && glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
				
			} else {		 
				// Like the minus branch, this also runs for the listed product tags when uF is
				// false.
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					
					glo.paRate[i] += incr;
					if(glo.paRate[i] > glo.paRateMax){ 
						glo.paRate[i] = glo.paRateMax;
					}
				}
			}
				   
			// An Abs difference above zero is the same as inequality. It catches a reset as well
			// as a step made during this call.
			if(Mathf.Abs(glo.paRate[i] - rateTemp) > 0){ // update durations if rate has changed
				// The cycle duration of each index is recalculated after its rate is copied, so
				// calcPAcycle sees the new rate.
				glo.paCycleDur[i] = pac.calcPAcycle(i);
				if(j > -1){
					glo.paRate[j] = glo.paRate[i];
					glo.paCycleDur[j] = pac.calcPAcycle(j);
				}	
				if(k > -1){
					glo.paRate[k] = glo.paRate[i];
					glo.paCycleDur[k] = pac.calcPAcycle(k);
				}
				if(l > -1){
					glo.paRate[l] = glo.paRate[i];
					glo.paCycleDur[l] = pac.calcPAcycle(l);
				}
				
				// paCIs1 is updated for i only, while both paSD and paPD are set from calcPAdelay
				// for every index that is present.
				glo.paCIs1[i] = pac.calcPAcycle(i);
				glo.paSD[i] = pac.calcPAdelay(i);
				glo.paPD[i] = pac.calcPAdelay(i);
				if(j > -1){
					glo.paSD[j] = pac.calcPAdelay(j);
					glo.paPD[j] = pac.calcPAdelay(j);
				}
				if(k > -1){
					glo.paSD[k] = pac.calcPAdelay(k);
					glo.paPD[k] = pac.calcPAdelay(k);
				}
				if(l > -1){
					glo.paSD[l] = pac.calcPAdelay(l);
					glo.paPD[l] = pac.calcPAdelay(l);
				}
				
				if(uF){
					// The second argument is false in the two-row layout and true in the
					// single-row one.
					pac.calcTotalPace(i,false);
					if(j > -1){pac.calcTotalPace(j,false);}
					if(k > -1){pac.calcTotalPace(k,false);}
					if(l > -1){pac.calcTotalPace(l,false);}
				} else { // update limits on SizeU
					pac.calcTotalPace(i,true);
					if(j > -1){pac.calcTotalPace(j,true);}
					if(k > -1){pac.calcTotalPace(k,true);}
					if(l > -1){pac.calcTotalPace(l,true);}
				}
			}
			if(uF && glo.tutoQ4F){
				// The rate is recorded even on frames with no change, as long as uF and tutoQ4F
				// are both set.
				glo.tutoTPWrateI = glo.paRate[i]; // for Tuto Q4 only, compare PACs from two tests
			}
		}
	}

	/// <summary>
	/// The value is stored in glo.paVV in a form that ini.convertNtoV with false turns into volts.
	/// Editing happens in volts and the result is converted back with convertVtoN, so reset, steps
	/// and clamping all work in V.
	/// </summary>
	void PAVolt(int i,int j,int k,int l,Vector2 dvv,bool uF ){
		// Step size in volts per click, so 2.5 V becomes 2.4 V on minus.
		float incr = 0.1f;// resolution

		// Declared outside the i check so the change test after the block can use it; that test
		// also requires i > -1.
		float voltTempN = 0f; // console logic (V)
		if(i>-1){
			voltTempN = glo.paVV[i];

			
			string tempX;
			float tempD;
			float dvvx,dvvy;
			float voltTempV = ini.convertNtoV(glo.paVV[i],false);
			
			if(glo.blockGUIF){	
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[377];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[100] + " (V)";
					tempD = 10 * glo.bs;
				}
				
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),tempX,gstyle)){
				}
			} else if(glo.productTag == 3 || glo.productTag == 5 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){	
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[377];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[100] + " (V)";
					tempD = 10 * glo.bs;
				}
				gcont = new GUIContent(tempX,glo.toolTipName[100]);
				if(glo.productTag == 5){
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticePACF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				} else {
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticeF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				}
				
		 	} else {
				if(uF){
					if(glo.paVolt1HiF){	
						gstyle = "blc2Button";
					} else {
						gstyle = "blcButton";
					}
					tempX = glo.guiName[377];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largewyLabel2";
					tempX = glo.guiName[100] + " (V)";
					tempD = 10 * glo.bs;
				}
				
				gcont = new GUIContent(tempX,glo.toolTipName[100]);
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					
					// Both the display value and the stored value are set from their own default
					// fields, with no conversion between them.
					voltTempV = glo.paVDef;
					glo.paVV[i] = glo.paVVDef;
				}
			}

			if(uF){ 
				// In the two-row layout, paPESu picks the _b icon and paPESc picks the plain one.
				if(glo.paPESu){
					gcont = new GUIContent(minusIcon_b);
				} else if(glo.paPESc){
					gcont = new GUIContent(minusIcon);	
				}
				dvvx = dvv.x;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(minusIcon);	
				dvvx = dvv.x + 10.5f * glo.bs;
				dvvy = dvv.y;
			}
			 

			
			if(glo.blockGUIF){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){
				// Unlike in PARate, product-tag gating here does not depend on uF, so stepping is
				// blocked for these tags in both layouts.
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else {		 
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					if(glo.sounds){mark.snd3.GetComponent<AudioSource>().Play();}
					
					voltTempV -= incr;
					// Clamping happens in volts before the conversion back, so a value a step
					// below paVMin is stored as paVMin.
					if(voltTempV < glo.paVMin){
						voltTempV = glo.paVMin;
					} 
					// The value is written to paVV right after the click, so the change test below
					// sees it in the same frame.
					glo.paVV[i] = ini.convertVtoN(voltTempV,false);
				}
			}
			  

			if(uF){ 
				if(glo.paPESu){
					gcont = new GUIContent(plusIcon_b);
				} else if(glo.paPESc){
					gcont = new GUIContent(plusIcon);	
				}
				dvvx = dvv.x + 4 * glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(plusIcon);	
				dvvx = dvv.x + 13.5f * glo.bs;
				dvvy = dvv.y;
			}
			
			if(glo.blockGUIF){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else {		 
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					
					voltTempV += incr;
					if(voltTempV > glo.paVMax){
						voltTempV = glo.paVMax;
					} 
					glo.paVV[i] = ini.convertVtoN(voltTempV,false);
				}
			}
			   
		
			// The value is rounded to one decimal for display; for example, 2.46 gives
			// RoundToInt(24.6) = 25, shown as 2.5.
			tempX = ((Mathf.RoundToInt(10*voltTempV))/10f).ToString();
			if(uF){
				if(glo.paPESu){
					gstyle = "largeLabel";
				} else if(glo.paPESc){
					gstyle = "largewcLabel";
				}
				tempX += "V";
				dvvx = dvv.x + glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
				tempD = 3 * glo.bs;
			} else {
				gstyle = "largeycLabel";
				dvvx = dvv.x + 11.5f * glo.bs;
				dvvy = dvv.y;
				tempD = 2 * glo.bs;
			}
			GUI.Label(new Rect(dvvx,dvvy,tempD,glo.bs),tempX,gstyle);
		}
		 
		// Unlike rate, a voltage change only copies the stored value to j, k and l and recomputes
		// no timing.
		if(i > -1 && Mathf.Abs(glo.paVV[i] - voltTempN) > 0){ // update limits on SizeU
			if(j > -1){
				glo.paVV[j] = glo.paVV[i];
			}
			if(k > -1){
				glo.paVV[k] = glo.paVV[i];
			}
			if(l > -1){
				glo.paVV[l] = glo.paVV[i];
			}
			// check with Insensitivity (CSP) Threshold
			if(glo.cspF && (glo.paVV[i] > glo.cspInsThresh)){ // just use PA voltage
				glo.cspInsThreshF = true;
			} else {
				glo.cspInsThreshF = false;
			}
		}
	}

	/// <summary>
	/// The sense value is stored in glo.paSV and converted with the true flag of convertNtoV and
	/// convertVtoN. The step depends on the current value: 0.1 mV below 3 mV and 1 mV from 3 mV up,
	/// with clamping to paSMin..paSMax.
	/// </summary>
	void PASense(int i,int j,int k,int l,Vector2 dvv,bool uF){
		// This starting value is overwritten by the minus and plus branches before use.
		float incr = 0.1f;// resolution

	
		float senseTempN = 0f; // console logic (V)
		if(i>-1){
			senseTempN = glo.paSV[i];
		
			string tempX;
			float tempD;
			float dvvx,dvvy;
			float senseTempV = ini.convertNtoV(glo.paSV[i],true);
			
			// PAS
			if(glo.blockGUIF){
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[378];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[101] + " (mV)";
					tempD = 10 * glo.bs;
				}
				
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),tempX,gstyle)){
				}
			} else if(glo.productTag == 3 || glo.productTag == 5 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){	
				if(uF){
					gstyle = "rlcgButton";
					tempX = glo.guiName[378];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largeigLabel";
					tempX = glo.guiName[101] + " (mV)";
					tempD = 10 * glo.bs;
				}
				gcont = new GUIContent(tempX,glo.toolTipName[101]);
				if(glo.productTag == 5){
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticePACF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				} else {
					if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
						glo.purchaseNoticeF = true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				}
				
			} else {
				if(uF){
					if(glo.paSensHiF){	
						gstyle = "blc2Button";
					} else {
						gstyle = "blcButton";
					}
					tempX = glo.guiName[378];
					tempD = 5 * glo.bs;
				} else {
					gstyle = "largewyLabel2";
					tempX = glo.guiName[101] + " (mV)";
					tempD = 10 * glo.bs;
				}
				
				gcont = new GUIContent(tempX,glo.toolTipName[101]);
				if(GUI.Button(new Rect(dvv.x,dvv.y,tempD,glo.bs),gcont,gstyle)){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					
					// The default in mV is converted to the stored form here, whereas PAVolt
					// writes a separate stored default.
					senseTempV = glo.paSDef;
					glo.paSV[i] = ini.convertVtoN(senseTempV,true);
				}
			}  
			
			if(uF){ 
				gcont = new GUIContent(minusIcon_b);
				dvvx = dvv.x;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(minusIcon);	
				dvvx = dvv.x + 10.5f * glo.bs;
				dvvy = dvv.y;
			}
			
			// In the two-row layout, paMode 4 or 6 makes both step buttons inert, just like
			// blockGUIF.
			if(glo.blockGUIF || (uF && (glo.paMode == 4 || glo.paMode == 6))){ // see PAC note in pac.cs
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else {		 
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					if(glo.sounds){mark.snd3.GetComponent<AudioSource>().Play();}
					// The step is chosen from the value before the click. At exactly 3.0 the step
					// is 1, so minus gives 2.0, while from 2.9 it is 0.1 and gives 2.8.
					if(senseTempV < 3f){
						incr = 0.1f;
					} else {
						incr = 1f;
					}
					senseTempV -= incr;
					if(senseTempV < glo.paSMin){
						senseTempV = glo.paSMin;
					} 
					glo.paSV[i] = ini.convertVtoN(senseTempV,true);
				}
			}
			  

			if(uF){ 
				gcont = new GUIContent(plusIcon_b);
				dvvx = dvv.x + 4 * glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
			} else {
				gcont = new GUIContent(plusIcon);	
				dvvx = dvv.x + 13.5f * glo.bs;
				dvvy = dvv.y;
			}
			if(glo.blockGUIF || (uF && (glo.paMode == 4 || glo.paMode == 6))){ // see PAC note in pac.cs
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
				}
			} else if(glo.productTag == 3 || glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 15){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticeF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else if(glo.productTag == 5){
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					glo.purchaseNoticePACF = true;
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
				} 
			} else {		 
				if(GUI.Button(new Rect(dvvx,dvvy,glo.bs,glo.bs),gcont,"rsqButton")){ 
					if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					// Crossing upward uses the smaller step: 2.9 gives 3.0, and the next plus
					// gives 4.0.
					if(senseTempV < 3f){
						incr = 0.1f;
					} else {
						incr = 1f;
					}
					senseTempV += incr;
					if(senseTempV > glo.paSMax){
						senseTempV = glo.paSMax;
					} 
					// The clamp is applied in mV, before the conversion back to the stored form.
					glo.paSV[i] = ini.convertVtoN(senseTempV,true);
				}
			}
			   
		
			// The value is rounded to one decimal for display; mV is appended only in the two-row
			// layout.
			tempX = ((Mathf.RoundToInt(10*senseTempV))/10f).ToString();
			if(uF){
				gstyle = "largeLabel";
				tempX += "mV";
				dvvx = dvv.x + glo.bs;
				dvvy = dvv.y + glo.bs + glo.sp;
				tempD = 3 * glo.bs;
			} else {
				gstyle = "largeycLabel";
				dvvx = dvv.x + 11.5f * glo.bs;
				dvvy = dvv.y;
				tempD = 2 * glo.bs;
			}
			GUI.Label(new Rect(dvvx,dvvy,tempD,glo.bs),tempX,gstyle);
		}	
		
		// Only the stored sense value is copied to j, k and l; nothing else is recomputed.
		if(i > -1 && Mathf.Abs(glo.paSV[i] - senseTempN) > 0){ // update limits on SizeU
			if(j > -1){
				glo.paSV[j] = glo.paSV[i];
			}
			if(k > -1){
				glo.paSV[k] = glo.paSV[i];
			}
			if(l > -1){
				glo.paSV[l] = glo.paSV[i];
			}

		}
	}
}
