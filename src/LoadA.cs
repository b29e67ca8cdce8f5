using UnityEngine;
using System.Collections;
using System.Threading;
using System.Text;
using System.Globalization;

[ExecuteInEditMode]
public class LoadA : MonoBehaviour {

	//01: DYNAMIC  FROM  FILE /////////////////////
	public int nC;  	//NO. OF CELLS IN NETWORK
	public Color col;  	//DEFAULT CELL COLOURS
	public Vector3[] cPos;	//CELL POSITIONS
	public Vector3[] cDir;	//CELL LONGITUDINAL DIRECTIONS
	public bool[] RA;	//RA FOR 'ACTIVE' CELLS (TRUE=3CELLS; FALSE=1CELL)
	public bool[] LA;	//LA FOR 'ACTIVE' CELLS
	public bool[] SA;	//SA FOR 'ACTIVE' CELLS
	public bool[] AV;	//AVN (NODE)
	public bool[] CT;	//CT (NODE)
	public bool[] FP;	//FP (NODE)
	public bool[] SP;	//SP (NODE)
	public bool[] CS;	//CS (NODE)
	public bool[] FO;	//FO (NODE)
	public bool[] SE;	//SO (NODE)
	public bool[] AA;	//AA (NODE)
	public bool[] B;	//B (NODE)
	public bool[] IS;	//IS (NODE)
	public bool[] AccPath;	//ACC PATH NODE
	public float[] cAP;	//CELL ACTION POTENTIALS//
	public float[] cAPpre;	//PREVIOUS CELL AP
	public float[] cAPmax;	//ARCHIVAL MAX CELL AP
	public float[] cSize;
	public Color[] cApCol; 	//CELL APD COLOUR
	public Color[] cIsoCol; 	//CELL ISOPOTENTIAL COLOUR-CODE
	public bool[] cIsoColF; 	//FLAG FOR USING CELL COLOUR OR NOT
	public Color[] cVoltCol;	//CELL VOLTAGE COLOUR-CODE
	public bool[] cVoltColF; 	//FLAG FOR USING CELL COLOUR OR NOT
	public bool[] aF;	//CELL RECEIVING ACTION POTENTIAL (TRUE/FALSE)
	public int[] aT; 	//CURRENT ACTION POTENTIAL COUNTER
	public int[] daT;	//ACTION POTENTIAL COUNTER OFFSET
	public int[] rT;	//CURRENT REFRACTORY (RECOVERY) COUNTER
	public int[] dT;	//COUNTER FOR DECREMENT SCROLLING PLOTS
	public float[] rtR;	//REFRACTORY FLAG RATIO
	public float[] apd;	//CELL APD
	public float[] apdR;	//CELL APD WITH REFRACTORINESS INCORPORATED
	public float[] apdRatio;	//APD DIFFERENCES RATIO
	public float[] cv;		//CELL CV
	public float[] cvR;		//CELL CV WITH REFRACTORINESS INCORPORATED
	public ArrayList cAPpreA = new ArrayList();	//CELL AP TSCROLL ARRAY
	public bool[] abe;	//ACTION POTENTIAL BEGUN FLAG
	public bool[] aba;	//ACTION POTENTIAL ENDED FLAG
	public bool[] apF;	//CELL APD FLAG
	public int[] R;		//NEIGHBOURING STATE
	public int[] Rprev;	//PREVIOUS NEIGHBOURING STATE
	public string res = "20";	//RESOLUTION CALC(S) + FILE LOAD(S)
	public float size = 4f;		//CELL DISPLAY SIZE
	public float maxD;	//MAX INTER-CELL DISTANCE (MM)
	public int SAc;		//NO. OF 'ACTIVE' SA  
	public int AVc;		//NO. OF 'ACTIVE' AVN
	public bool[] on;	//ACTIVE FLAG
	public bool[] thrF;	//THROWAWAY FLAG
	public int[] nearVa;	//THREE NEAREST ANTI-DIRECTED CELLS - ID 1
	public int[] nearVb;	//THREE NEAREST ANTI-DIRECTED CELLS - ID 2
	public int[] nearVc;	//THREE NEAREST ANTI-DIRECTED CELLS - ID 3
	public float[] nearVdistN;	//NEAREST ANTI-DIRECTED CELLS DISTANCE - NORMALISED
	public ArrayList csA;	//CELL SPECIFIC [Ca] ARRAY
	public ArrayList dA;	//INTER-CELL DISTANCE ARRAY
	public ArrayList iA;	//INTER-CELL NO. OF INTER-CELL JUNCTIONS ARRAY
	Global glo;	//GLOBAL VARIABLES CLASS
	LoadF loF;	//READ FILE CLASS
	//////////////////////////////////////////////

	void Awake () {			
		string fileP = "a/af_";			//FILE PREFIX - PATH
		string fileCS = "a/ahdCS_";		//FILE PREFIX - [Ca] (SPECIFIC CS STORE)
		string fileD = "a/ahdD_";		//FILE PREFIX - INTER-CELL DISTANCE
		string fileI = "a/ahdI_";		//FILE PREFIX - INTER-CELL NO. OF INTER-CELL JUNCTIONS
		// Only x is negated; y and z keep their sign. Positions and directions are both flipped,
		// so a direction stays consistent with its cell.
		float X = -1.0f;			//INVERT POSITIONS OUTPUT FROM MATLAB: THIS GIVES CORRECT ORIENTATION
		float Y = 1.0f;
		float Z = 1.0f;
		// Parsing and formatting on this thread follow en-US from here on, so later Parse calls
		// that pass no culture still read a dot as the decimal point.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");		
		byte[] buffer;
		int k;
		int i,j,n;
		int[] Ai;
		float[] As;
		int s,ii;
		float tmpF;
		// The parse culture is cloned and its decimal separator set to a dot, so coordinates read
		// the same whatever the machine's locale.
		CultureInfo _czIn = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
		_czIn.NumberFormat.NumberDecimalSeparator=".";
		
		// Both helpers come from the object named "Scr"; if that object or either component is
		// absent, Awake throws before any data is read.
		glo = GameObject.Find("Scr").GetComponent<Global>();//GLOBAL VARS
		loF = GameObject.Find("Scr").GetComponent<LoadF>();//READ FILE CLASS
		
		// With loadDataF false, nothing below runs: every array stays null, nC keeps its
		// serialized value and loadedA is never set.
		if(glo.loadDataF){		//IF TO LOAD DATA FROM FILE
		// The same res suffix goes on all four files, so all four must exist for one resolution
		// and list cells in the same order.
		fileP = fileP + res;		//FILE PATH
		fileD = fileD + res;		//FILE DISTANCE PATH
		fileI = fileI + res;		//FILE JUNCTIONS PATH
		fileCS = fileCS + res;		//FILE [Ca] PATH

		//1. LOAD:CELL ID/NO. & POSITIONS & LONGITUDINAL DIRECTIONS ////////////
		nC = loF.noSamples(fileP);	//RETRIEVE NO. OF CELLS	
		//DECLARE ARRAYS
		cPos = new Vector3[nC];
		cDir = new Vector3[nC];
		RA = new bool[nC];
		LA = new bool[nC];
		SA = new bool[nC];
		AV = new bool[nC];
		CT = new bool[nC];
		FP = new bool[nC];
		SP = new bool[nC];
		CS = new bool[nC];
		FO = new bool[nC];
		SE = new bool[nC];
		AA = new bool[nC];
		IS = new bool[nC];
		B = new bool[nC];
		//LOAD STUFF FROM FILE
		buffer = ((TextAsset)Resources.Load(fileP)).bytes;
		i = 0;
		// The first line of the path file is skipped as a header before any cell row is read.
		k = loF.nextNewLine(buffer, i);
		i = i+k;

		// Each row holds 6 floats, then 13 flags in the order RA, LA, SA, AV, CT, FP, SP, CS, FO,
		// IS, AA, SE, B. This order differs from the field declarations, and swapping two reads
		// would mislabel regions.
		for(j=0;j<nC;j++){

			k = loF.nextSpace(buffer, i);
			cPos[j].x = X*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;
			k = loF.nextSpace(buffer, i);
			cPos[j].y = Y*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;
			k = loF.nextSpace(buffer, i);
			cPos[j].z = Z*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;
			k = loF.nextSpace(buffer, i);
			cDir[j].x = X*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;
			k = loF.nextSpace(buffer, i);
			cDir[j].y = Y*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;
			k = loF.nextSpace(buffer, i);
			cDir[j].z = Z*(float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn));
			i=i+k;

			k = loF.nextSpace(buffer, i);
			// Only the value 1 sets a flag; 0, 2 or any other integer leaves it false. Text that
			// is not an integer throws.
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				RA[j] = true;
			}else{
				RA[j] = false;
			}
			i=i+k;

			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				LA[j] = true;
			}else{
				LA[j] = false;
			}
			i=i+k;

			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				SA[j] = true;
			}else{
				SA[j] = false;
			}
			i=i+k;

			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				AV[j] = true;
			}else{
				AV[j] = false;
			}
			i=i+k;
			
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				CT[j] = true;
			}else{
				CT[j] = false;
			}
			i=i+k;
			
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				FP[j] = true;
			}else{
				FP[j] = false;
			}
			i=i+k;
			
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				SP[j] = true;
			}else{
				SP[j] = false;
			}
			i=i+k;

			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				CS[j] = true;
			}else{
				CS[j] = false;
			}
			i=i+k;
			
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				FO[j] = true;
			}else{
				FO[j] = false;
			}
			i=i+k;
		
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				IS[j] = true;
			}else{
				IS[j] = false;
			}			
			i=i+k;

			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				AA[j] = true;
			}else{
				AA[j] = false;
			}
			i=i+k;
			
			k = loF.nextSpace(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				SE[j] = true;
			}else{
				SE[j] = false;
			}
			i=i+k;
			
			// The last field of a row ends at a newline, not a space, so the scan moves to the
			// next row.
			k = loF.nextNewLine(buffer, i);
			if(int.Parse(Encoding.ASCII.GetString(buffer,i,k)) == 1){
				B[j] = true;
			}else{
				B[j] = false;
			}
			i=i+k;
		}///END ARRAY LOAD
		///////////////////////////////////////////
		
		//2. LOAD:INTER-CELL NO. OF JUNCTIONS /////
		iA = new ArrayList();
		for(n=0;n<nC;n++){
			iA.Add(null);
		}
		buffer = ((TextAsset)Resources.Load(fileI)).bytes;
		// Unlike the path file, the junction file has no header line; reading starts at byte 0.
		i = 0;
		for(n=0;n<nC;n++){
			// Exactly 8 values are read per row, so glo.nHoodA must be at least 8, or Ai[7] is out
			// of range. Any extra slots stay 0.
			Ai = new int[glo.nHoodA];
			//SAVE NO. OF JUNCTIONS TO 1-D ARRAY
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[0] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[1] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[2] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[3] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[4] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[5] = s;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[6] = s;
			i=i+k;
			k = loF.nextNewLine(buffer, i);
			s = int.Parse(Encoding.ASCII.GetString(buffer,i,k));
			Ai[7] = s;
			i=i+k;
			// Rows match cells by order alone: row n belongs to cell n, with no ID checked.
			iA[n] = Ai;
		}//END ARRAY LOAD
		///////////////////////////////////////////
	
		//3. LOAD:ISOLATED CELL [Ca] //////////////
		csA = new ArrayList();
		for(ii=0;ii<nC;ii++){
			csA.Add(null);
		}
		buffer = ((TextAsset)Resources.Load(fileCS)).bytes;
		i = 0;

		for(n=0;n<nC;n++){
			As = new float[glo.nHoodA];
			//SAVE [Ca] OF NEIGHBOUR TO 1-D ARRAY
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[0] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[1] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[2] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[3] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[4] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[5] = tmpF;
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[6] = tmpF;
			i=i+k;
			k = loF.nextNewLine(buffer, i);
			// This last value is parsed with the thread culture, not _czIn; that still reads a dot
			// because of the culture set above.
			tmpF = float.Parse(Encoding.ASCII.GetString(buffer,i,k));
			As[7] = tmpF;
			i=i+k;
			csA[n] = As;
		}//END ARRAY LOAD
		///////////////////////////////////////////
		
		//4. LOAD:DISTANCE BETWEEN CELLS //////////
		dA = new ArrayList();
		for(n=0;n<nC;n++){
			dA.Add(null);
		}
		buffer = ((TextAsset)Resources.Load(fileD)).bytes;
		i = 0;
		// maxD is the largest converted distance over every cell and every slot. For example, with
		// conv 2 and a largest raw value of 1.5, maxD is 3.
		maxD = 0;

		for(n=0;n<nC;n++){
			As = new float[glo.nHoodA];
			//SAVE DISTANCE TO 1-D ARRAY
			k = loF.nextSpace(buffer, i);
			// Distances are scaled by glo.conv before they are stored, so dA and maxD are both in
			// converted units.
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[0] = tmpF;
			// The first value of the first row seeds maxD, so the maximum also holds when every
			// distance is zero or negative.
			if(n==0){
				maxD = tmpF;
			}
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[1] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[2] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[3] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[4] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[5] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextSpace(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[6] = tmpF;
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			k = loF.nextNewLine(buffer, i);
			tmpF = glo.conv*float.Parse(Encoding.ASCII.GetString(buffer,i,k),NumberStyles.Any, _czIn);
			As[7] = tmpF;//SAVE DISTANCE TO 1-D ARRAY
			if(maxD<tmpF){
				maxD = tmpF;
			}
			i=i+k;
			dA[n] = As;
		}//END ARRAY LOAD
		///////////////////////////////////////////
		
		//02: ALLOCATE ARRAY LENGTHS & INITIALISE VARIABLES ////////////////////
		aF = new bool[nC];	
		aT = new int[nC];
		daT = new int[nC];
		rT = new int[nC];
		rtR = new float[nC];	
		dT = new int[nC];
		apd = new float[nC];
		apdR = new float[nC];
		apdRatio = new float[nC];
		cv = new float[nC];
		cvR = new float[nC];
		R = new int[nC];
		Rprev = new int[nC];
		abe = new bool[nC];
		aba = new bool[nC];
		apF = new bool[nC];
		on = new bool[nC];
		AccPath = new bool[nC];
		thrF = new bool[nC];
		cAP = new float[nC];
		cAPpre = new float[nC];
		cAPmax = new float[nC];
		cSize = new float[nC];
		cApCol = new Color[nC];
		cIsoCol = new Color[nC];
		cIsoColF = new bool[nC];
		cVoltCol = new Color[nC];
		cVoltColF = new bool[nC];
		nearVa = new int[nC];
		nearVb = new int[nC];
		nearVc = new int[nC];
		nearVdistN = new float[nC];
		//03: NETWORK CELL COLOUR-CODING & INIT. VARIABLES
		for(n=0;n<nC;n++){
			// Every cell starts at AP 1.0 with counters cleared; dT starts at -1, not 0.
			cAP[n] = 1.0f;			
			cAPpre[n] = 1.0f;
			cAPmax[n] = 1.0f;
			cSize[n] = size;
			aF[n] = false;
			aT[n] = 0;
			daT[n] = 0;
			rT[n] = 0;
			dT[n] = -1;
			rtR[n] = 1f;
			apd[n] = glo.aAPD;
			apdR[n] = glo.aAPD;
			apdRatio[n] = 1f;
			cv[n] = glo.aCV;
			cvR[n] = glo.aCV;
			abe[n] = false;
			aba[n] = false;
			apF[n] = false;
			on[n] = true;
			AccPath[n] = false;
			thrF[n] = false;
			//NETWORK CELL TYPE COLOUR-CODING (META-CELL DELIMITATION)
			if(SA[n]){RA[n] = false;}
			if(AV[n]){RA[n] = false;SP[n] = false;FP[n] = false;}
			if(CT[n]){RA[n] = false;}
			if(SP[n]){RA[n] = false;}
			if(FP[n]){RA[n] = false;}
			// FO clears SE first, so the SE check that follows does nothing for FO cells.
			if(FO[n]){RA[n] = false;LA[n] = false;SE[n] = false;}
			if(SE[n]){RA[n] = false;LA[n] = false;}
			if(CS[n]){RA[n] = false;}
			if(IS[n]){RA[n] = false;}
			if(AA[n]){LA[n] = false;}
			// R records the first true flag in this priority order. A cell with no flag left keeps
			// the array default of 0, the same value as RA.
			if(RA[n]){
				R[n] = 0;
			}else if(LA[n]){
				R[n] = 1;
			}else if(SA[n]){
				R[n] = 2;
			}else if(AV[n]){
				R[n] = 3;
			}else if(CT[n]){
				R[n] = 4;
			}else if(SP[n]){
				R[n] = 5;
			}else if(FP[n]){
				R[n] = 6;
			}else if(IS[n]){
				R[n] = 7;
			}else if(SE[n]){
				R[n] = 8;
			}else if(FO[n]){
				R[n] = 9;
			}else if(AA[n]){
				R[n] = 10;
			}else if(CS[n]){
				R[n] = 11;
			}
			//SPECIFIC COLOUR-CODING OF NETWORK CELL TYPE
			if(SA[n]){
				cApCol[n] = Color.red;
			}else if(AV[n]){
				cApCol[n] = Color.magenta;		
			}else if(CT[n]){
				cApCol[n] = Color.yellow;		
			}else if(IS[n]){
				cApCol[n] = Color.green;
			}else if(FP[n]){
				cApCol[n] = Color.blue;		
			}else if(SP[n]){
				cApCol[n] = Color.cyan;
			}else if(SE[n]){
				cApCol[n] = new Color(1f,0.5f,0.5f,1f);
			}else if(FO[n]){
				cApCol[n] = new Color(0f,0.3f,0f,1f);
			}else if(CS[n]){
				cApCol[n] = new Color(1f,1f,0.5f,1f);
			}else if(AA[n]){
				cApCol[n] = new Color(1f,0.5f,0f,1f);
			}else{
				cApCol[n] = col;
			}
			//DEFAULTS
			cIsoCol[n] = Color.clear;
			cIsoColF[n] = false;
			cVoltCol[n] = Color.clear;
			cVoltColF[n] = false;
			nearVa[n] = 0;
			nearVb[n] = 0;
			nearVc[n] = 0;
			nearVdistN[n] = 0f;
		}
		// Rprev starts equal to R, so the first comparison of the two sees no change.
		for(n=0;n<nC;n++){
			Rprev[n] = R[n];
		}
		// The ArrayList must be filled to nC entries before it can be indexed. The placeholder 0s
		// are then replaced by arrays.
		for(n=0;n<nC;n++){
			cAPpreA.Add(0);
		}
		for(n=0;n<nC;n++){
			// These zero-filled arrays are replaced straight away by resetTscroll with arrays of
			// 1s.
			cAPpreA[n] = new float[glo.tScrollLength];
		}
		//EMPTY SCROLLING PLOT VARS
		resetTscroll();
		//04: SET LOADED DATA FLAG TRUE /////////////////////
		glo.loadedA = true;
		}
	}//END AWAKE
		
	/// <summary>
	/// This puts a fresh array of 1s, glo.tScrollLength long, in each cell's scroll history. It
	/// needs cAPpreA to already hold nC entries, or the index assignment throws.
	/// </summary>
	public void resetTscroll () { //RESET TEMPORAL SCROLL TO 1
		float[] a; //TEMP VAR
		int j;
		for(int i=0;i<nC;i++){
			a = new float[glo.tScrollLength];
			//ADD TO 1-D ARRAY FOR CELL n
			for(j=0;j<glo.tScrollLength;j++){
				a[j] = 1f;
			}
			cAPpreA[i] = a;
		}
	}//END RESET TSCROLL
	
}
