using UnityEngine;
using System.Threading;
using System.Text;
using System.Globalization;

[ExecuteInEditMode]
public class LoadAP : MonoBehaviour {
	
	//01: DYNAMIC  FROM  FILE /////////////////////////////////
	public int apN;  	//NO. OF APD SAMPLES
	public float[] ap0; 	//DEFINED FITTED SINGLE CELL AP
	public int apMaxT;	//MAX AP INDEX
	public float[] apA;	//AP - CLONED ARRAY FOR ATRIAL CELL
	public float[] apAV;	//AP - CLONED ARRAY FOR ATRIO-VENTRICULAR JUNCTION CELL
	public float[] apCT;	//AP - CLONED ARRAY FOR CRISTA-TERMINALIS CELL
	public float[] apP;	//AP - CLONED ARRAY FOR PURKINJE CELL
	public float[] apV;	//AP - CLONED ARRAY FOR VENTRICULAR CELL
	public float[] apAi;	//AP - CLONED ARRAY FOR ATRIAL CELL - ISOPOTENTIAL
	public float[] apAVi;	//AP - CLONED ARRAY FOR ATRIO-VENTRICULAR JUNCTION CELL - ISOPOTENTIAL
	public float[] apCTi;	//AP - CLONED ARRAY FOR CRISTA-TERMINALIS CELL - ISOPOTENTIAL
	public float[] apPi;	//AP - CLONED ARRAY FOR PURKINJE CELL - ISOPOTENTIAL
	public float[] apVi;	//AP - CLONED ARRAY FOR VENTRICULAR CELL - ISOPOTENTIAL
	
	public int conN;	//NO. OF CONDUCTION SAMPLES
	public float[] conA; 	//DEFINED FITTED CONDUCTION AP
	public float[] conA0; 	//DEFINED DEFAULT FITTED CONDUCTION AP
	public int conMaxT;	//MAX CON INDEX
	Global glo;	//GLOBAL VARIABLES CLASS
	LoadF loF;	//READ FILE CLASS
	//////////////////////////////////////////////

	void Awake () {
		string fileA = "cell/ap0";
		string fileB = "cell/con2";

		// This sets the thread culture to en-US for all later code on the thread, not just for
		// this loader.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");	
		byte[] buffer;
		int j,n,k;
		float tmpF;
		CultureInfo _czIn = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
		_czIn.NumberFormat.NumberDecimalSeparator=".";
		
		glo = GameObject.Find("Scr").GetComponent<Global>();//GLOBAL VARS
		loF = GameObject.Find("Scr").GetComponent<LoadF>();//READ FILE CLASS
		
		// With loadDataF false, the curve arrays stay null and loadedAP is never set.
		if(glo.loadDataF){		//IF TO LOAD DATA FROM FILE

		//1. LOAD:ACTION POTENTIALS ////////////
		apN = loF.noSamples(fileA);	//RETRIEVE NO. OF AP SAMPLES
		//DECLARE ARRAYS
		ap0 = new float[apN];
		apA = new float[apN];
		apAV = new float[apN];
		apCT = new float[apN];
		apP = new float[apN];
		apV = new float[apN];
		apAi = new float[apN];
		apAVi = new float[apN];
		apCTi = new float[apN];
		apPi = new float[apN];
		apVi = new float[apN];
		//LOAD STUFF FROM FILE
		buffer = ((TextAsset)Resources.Load(fileA)).bytes;
		j = 0;
		//READ FIRST LINE AND BUFFER TO NEXT LINE
		k = loF.nextNewLine(buffer, j);
		j = j+k;
		//CYCLE RESIDUAL LINES AND SAVE ACTION POTENTIAL SAMPLES
		for(n=0;n<apN;n++){
			k = loF.nextNewLine(buffer, j);
			ap0[n] = float.Parse(Encoding.ASCII.GetString(buffer,j,k),NumberStyles.Any, _czIn);
			j=j+k;
		}
		//ARRAY INDEX OF MAXIMUM AP VALUE
		apMaxT = 0;
		tmpF = 0;
		for(n=0;n<apN;n++){
			if(tmpF<ap0[n]){
				tmpF = ap0[n];
				apMaxT = n;
			}
		}
		//CLONE LOADED ACTION POTENTIAL TO FITTED AP ARRAYS
		for(n=0;n<apN;n++){
			apA[n] = ap0[n];
			apAV[n] = ap0[n];
			apCT[n] = ap0[n];
			apP[n] = ap0[n];
			apV[n] = ap0[n];
			apAi[n] = ap0[n];
			apAVi[n] = ap0[n];
			apCTi[n] = ap0[n];
			apPi[n] = ap0[n];
			apVi[n] = ap0[n];
		}///END AP ARRAY LOAD////
		/////////////////////////

		//2. LOAD:CONDUCTION POTENTIAL /////////
		conN = loF.noSamples(fileB);	//RETRIEVE NO. OF CONDUCTION SAMPLES
		//DECLARE ARRAYS
		conA = new float[conN];
		conA0 = new float[conN];
		//LOAD STUFF FROM FILE
		buffer = ((TextAsset)Resources.Load(fileB)).bytes;
		j = 0;
		//READ FIRST LINE AND BUFFER TO NEXT LINE
		k = loF.nextNewLine(buffer, j);
		j = j+k;
		//CYCLE RESIDUAL LINES AND SAVE CONDUCTION POTENTIAL SAMPLES
		for(n=0;n<conN;n++){
			k = loF.nextNewLine(buffer, j);
			conA[n] = float.Parse(Encoding.ASCII.GetString(buffer,j,k),NumberStyles.Any, _czIn);
			j=j+k;
		}
		//ARRAY INDEX OF MAXIMUM CON VALUE
		conMaxT = 0;
		tmpF = 0;
		for(n=0;n<conN;n++){
			if(tmpF<conA[n]){
				tmpF = conA[n];
				conMaxT = n;
			}
		}
		//CLONE LOADED CONDUCTION POTENTIAL TO FITTED CON ARRAY
		for(n=0;n<conN;n++){
			conA0[n] = conA[n];
		}///END CON ARRAY LOAD////
		/////////////////////////
		
		//05: SET LOADED DATA FLAG TRUE /////////////////////
		glo.loadedAP = true;
		}
	}//END AWAKE
		
}//END SCRIPT
