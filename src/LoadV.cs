/*
 * Loads a set of records from text resources and builds per-record state arrays for them, but only
 * when glo.loadDataF is set. Awake first reads the file named by fileVF plus res, which has one
 * header line and then rows of position, direction, two floats and eight 0/1 flags. It then reads
 * three files in the same row order, giving each record eight ints (iA), eight floats (csA) and
 * eight floats scaled by glo.conv (dA). Finally it allocates and fills the state arrays, derives a
 * normalised density from each dA row, and sets glo.loadedV last. It depends on the Global and
 * LoadF components on the object named Scr.
 */
using System.Collections;
using UnityEngine;
using System.Text;
using System.Threading;
using System.Globalization;

/// <summary>
/// ExecuteInEditMode makes Awake run in the editor as well, so the resources are parsed whenever
/// the component loads in edit mode.
/// </summary>
[ExecuteInEditMode]
public class LoadV : MonoBehaviour {
 
	/// <summary>
	/// Set from loF.noSamples on the first file. Every per-record array and list is sized or filled
	/// to nC, and every row loop in all four files runs nC times.
	/// </summary>
	public int nC;

	private Global glo;
	private LoadF loF;
	
	public Color col;
	/// <summary>
	/// Filled from the first file with x negated, because xScale is -1, so positions and directions
	/// are mirrored in x while y and z keep their sign.
	/// </summary>
	public Vector3[] cPos;
	public Vector3[] cDir;
	/// <summary>
	/// cD holds one minus the parsed column value, not the value as read.
	/// </summary>
	public float[] cA,cD;
	/// <summary>
	/// Each flag read from the file is true only when its column parses to exactly 1. RV, LV and SE
	/// may later be cleared in Awake by the precedence rules. RPa, LAPa, LPPa and AccPath are not
	/// read and start false.
	/// </summary>
	public bool[] RV,LV,SE,RP,LP,B,RPa,LAPa,LPPa,RPM,LPM,AccPath;
	/// <summary>
	/// Appended to all four file base names, so it picks which set of resources is loaded and must
	/// be set before Awake runs.
	/// </summary>
	public string res = "20";

	public bool[] ctTrig;
	public int[] ctHood;

	public float[] cAP,cAPpre,cAPmax;
	/// <summary>
	/// Holds one float[] of length glo.tScrollLength per record; resetTscroll fills each one with
	/// 1.
	/// </summary>
	public ArrayList cAPpreA= new ArrayList();

	public float size = 3;

	public int[] cSize;
	public Color[] cApCol,cIsoCol,cVoltCol;
	public bool[] cIsoColF,cVoltColF;

	/// <summary>
	/// Each list gets one array per record, in the row order of its file: float[] for csA and dA,
	/// int[] for iA. Each array has length glo.nHoodV, and only its first eight slots are filled.
	/// </summary>
	public ArrayList csA= new ArrayList();
	public ArrayList dA= new ArrayList();
	public ArrayList iA= new ArrayList();

	public bool[] aF;
	public int[] aT,daT,rT,dT;

	public float[] rtR;

	public float[] apd,apdR,apdRatio,cv,cvR;
	public bool[] abe,aba,apF;

	public int[] R,Rprev;
	public float[] dens,densPow;

	public bool[] conF;
	public int[] conT,conDT;
	public float[] conV,conDur,conDelay,conPlateau;

	public float[] bs;
	public bool[] on;
	public bool[] thrF;

	/// <summary>
	/// maxD is the largest scaled dA value over all records. minDens and maxDens are the extremes
	/// of raw density before normalisation. avHoodD is overwritten for each record, so it ends up
	/// holding the last record's mean.
	/// </summary>
	public float maxD,minDens,maxDens,avHoodD;

	public int[] nearAa,nearAb,nearAc;
	public float[] nearAdistN;
	
	void Awake(){
		
		string fileVF = "v/vf_";
		string fileVHDcs = "v/vhdCS_";
		string fileVHDd = "v/vhdD_";
		string fileVHDi = "v/vhdI_";

		float xScale = -1, yScale = 1, zScale = 1;

		int i,j, k;

		int ii,tL;
		int iI;
		float kK;

		int[] tem1;
		float[] tem2;

		// Setting the thread culture makes the int.Parse calls, which pass no culture, use en-US
		// rules. The float parses use the cloned culture, which has '.' forced as the decimal
		// separator.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		CultureInfo cultureInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
		cultureInfo.NumberFormat.NumberDecimalSeparator = ".";

		GameObject scrV = GameObject.Find("Scr");
		glo = scrV.GetComponent<Global>();
		loF=scrV.GetComponent<LoadF>();

		//Create vector
		if(glo.loadDataF){
		
			fileVF   +=res;
			fileVHDi +=res;
			fileVHDd +=res;
		 	fileVHDcs+=res;
 
			nC = loF.noSamples(fileVF);

			cPos = new Vector3[nC];
			cDir = new Vector3[nC];
			cA = new float[nC];
			cD = new float[nC];
			RV = new bool[nC];
			LV = new bool[nC];
			SE = new bool[nC];
			RPM = new bool[nC];
			LPM = new bool[nC];
			RP = new bool[nC];
			LP = new bool[nC];
			B = new bool[nC];

			// If the resource is missing, the as-cast yields null and .bytes throws, which aborts
			// Awake before glo.loadedV is set.
			TextAsset DataVTextAsset = Resources.Load(fileVF) as TextAsset;
			byte[] sbBytes = DataVTextAsset.bytes;

			int cF1 = 0;
			int cF1Count;
			int cF1Code;

			//header
			cF1Code = loF.nextNewLine(sbBytes,cF1);
			// Only this file has its first line skipped; the three neighbourhood files are read
			// from byte 0.
			cF1 += cF1Code;

			// Each nextSpace or nextNewLine result is used both as the byte length of the ASCII
			// token and as the step that advances cF1. Fields must therefore be read strictly in
			// column order, and the last column of a row uses nextNewLine so the next read starts
			// on the following row.
			for (ii=0;ii<nC;ii++){
			
				//x
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cPos[ii].x = xScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//y
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cPos[ii].y = yScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//z
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cPos[ii].z = zScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//dir x
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cDir[ii].x = xScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//dir y
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cDir[ii].y = yScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//dir z 
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cDir[ii].z = zScale*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//ap
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cA[ii] = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//dens
				cF1Code = loF.nextSpace(sbBytes,cF1);
				// For example, a column value of 0.25 is stored as 0.75.
				cD[ii] = 1.0f-float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				cF1 += cF1Code;
				//RV
				cF1Code = loF.nextSpace(sbBytes,cF1);
				// These flag tokens go through int.Parse with default styles, so they must be
				// plain integers. "1" gives true, while "0" or "2" give false.
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					RV[ii] = true;
				}else{
					RV[ii] = false;
				}
				cF1 += cF1Code;
				//LV
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					LV[ii] = true;
				}else{
					LV[ii] = false;
				}
				cF1 += cF1Code;
			
				//SE
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					SE[ii] = true;
				}else{
					SE[ii] = false;
				}
				cF1 += cF1Code;
				//RPM
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					 RPM[ii] = true;
				}else{
					 RPM[ii] = false;
				}
				cF1 += cF1Code;
			
				//LPM
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					 LPM[ii] = true;
				}else{
					 LPM[ii] = false;
				}
				cF1 += cF1Code;

				//RP
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					RP[ii] = true;
				}else{
					RP[ii] = false;
				}
				cF1 += cF1Code;
				//LP
				cF1Code = loF.nextSpace(sbBytes,cF1);
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					LP[ii] = true;
				}else{
					LP[ii] = false;
				}
				cF1 += cF1Code;
				//B
				cF1Code = loF.nextNewLine(sbBytes,cF1);
				
				cF1Count = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				if(cF1Count==1){
					B[ii] = true;
				}else{
					B[ii] = false;
				}
				cF1 += cF1Code;
		
			}
			
			// The ArrayList indexer can only replace existing entries, so placeholder zeros are
			// added first to make iA[ii] = tem1 valid. The same pattern is used for csA, dA and
			// cAPpreA.
			for (ii=0;ii<nC;ii++){
				iA.Add(0);
			}

			DataVTextAsset = Resources.Load(fileVHDi) as TextAsset;
			sbBytes = DataVTextAsset.bytes;

			cF1 = 0;

			for (ii=0;ii<nC;ii++){
			
				// Eight values are written whatever glo.nHoodV is, so nHoodV must be at least
				// eight. If it is larger, the extra slots stay 0 and still count in the mean taken
				// later from dA.
				tem1 = new int[glo.nHoodV];
			
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[0] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[1] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[2] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[3] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[4] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[5] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[6] = tL;
				cF1 += cF1Code;
				cF1Code = loF.nextNewLine(sbBytes,cF1);
				tL = int.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code));
				tem1[7] = tL;
				cF1 += cF1Code;
			
				iA[ii] = tem1;
			}
			
			for (ii=0;ii<nC;ii++){
				csA.Add(0);
			}

			DataVTextAsset = Resources.Load(fileVHDcs) as TextAsset;
			sbBytes = DataVTextAsset.bytes;

			cF1 = 0;

			for (ii=0;ii<nC;ii++){
				tem2 = new float[glo.nHoodV];

				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[0] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[1] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[2] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[3] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[4] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[5] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[6] = kK;
				cF1 += cF1Code;
				cF1Code = loF.nextNewLine(sbBytes,cF1);
				kK = float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[7] = kK;
				cF1 += cF1Code;

				csA[ii] = tem2;
			}


			for (ii=0;ii<nC;ii++){
				dA.Add(0);
			}


			DataVTextAsset = Resources.Load(fileVHDd) as TextAsset;
			sbBytes = DataVTextAsset.bytes;

			cF1 = 0;

			maxD = 0;

			for (ii=0;ii<nC;ii++){
				tem2 = new float[glo.nHoodV];
				cF1Code = loF.nextSpace(sbBytes,cF1);
				// Every value is multiplied by glo.conv before it is stored and compared, so dA
				// and maxD are both in the scaled units.
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[0] = kK;
				// Seeding maxD with record 0's first value keeps the maximum correct even when all
				// values are negative. The earlier assignment of 0 only remains when nC is 0.
				if(ii==0){
					maxD = kK;
				}
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[1] = kK;
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[2] = kK;
				if(maxD<kK){
					maxD = kK;
				}
	
				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[3] = kK;
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[4] = kK;
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[5] = kK;
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextSpace(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[6] = kK;
				if(maxD<kK){
					maxD = kK;
				}

				cF1 += cF1Code;
				cF1Code = loF.nextNewLine(sbBytes,cF1);
				kK = glo.conv*float.Parse(System.Text.Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				tem2[7] = kK;
				if(maxD<kK){
					maxD = kK;
				}
	
				cF1 += cF1Code;

				dA[ii] = tem2;
			}
		
			//loaded V
			//now generate initial values for V

			aF = new bool[nC];
			aT = new int[nC];
			daT = new int[nC];

			cAP = new float[nC];
			cAPmax = new float[nC];
			cAPpre = new float[nC];
			cSize = new int[nC];
			cApCol = new Color[nC];
			cIsoCol = new Color[nC];
			cIsoColF = new bool[nC];
			cVoltCol = new Color[nC];
			cVoltColF = new bool[nC];

			rT = new int[nC];
			rtR = new float[nC];
			dT = new int[nC];
			apd = new float[nC];
			apdR = new float[nC];
			apdRatio = new float[nC];
			cv = new float[nC];
			cvR = new float[nC];
			abe = new bool[nC];
			aba = new bool[nC];
			apF = new bool[nC];

			R = new int[nC];
			Rprev = new int[nC];
			dens = new float[nC];
			densPow = new float[nC];
			bs = new float[nC];
			RPa = new bool[nC];
			LAPa = new bool[nC];
			LPPa = new bool[nC];
			maxDens = 0.0f;
			minDens = 10000.0f;
			on = new bool[nC];
			AccPath = new bool[nC];

			conF = new bool[nC];
			conT = new int[nC];
			conDT = new int[nC];
			conV = new float[nC];
			conDur = new float[nC];
			conDelay = new float[nC];
			conPlateau = new float[nC];

			thrF = new bool[nC];

			ctTrig = new bool[nC];
			ctHood = new int[nC];

			nearAa  = new int[nC];
			nearAb  = new int[nC];
			nearAc  = new int[nC];
			nearAdistN = new float[nC];

			
			// Sets the starting state for each record. Most entries are given explicitly even
			// where they equal the allocation defaults; dT and ctHood start at -1.
			for (ii=0;ii<nC;ii++){
			
				cAP[ii] = 1.0f;
				cAPpre[ii] = 1.0f;
				cSize[ii] = (int) size;
				cAPmax[ii] = 1.0f;
			
				aF[ii] = false;
				aT[ii] = 0;
				daT[ii] = 0;
				rT[ii] = 0;
				rtR[ii] = 1.0f;
				dT[ii] = -1;
				
				apd[ii] = 0;
				apdR[ii] = 0;
				apdRatio[ii] = 1;
				cv[ii] = 0;
				cvR[ii] = 0;
				bs[ii]  = 1.0f;
				abe[ii] = false;
				aba[ii] = false;
				apF[ii] = false;
				RPa[ii] = false;
				LAPa[ii] = false;
				LPPa[ii] = false;

				on[ii] = true;
				AccPath[ii] = false;

				thrF[ii] = false;
				ctTrig[ii] = false;
				ctHood[ii] = -1;

				conF[ii] = false;
				conT[ii] = 0;
				conDT[ii] = 0;
				conV[ii] = 0;
				// Each record gets a copy of glo.conDur taken at load time, so later changes to
				// glo.conDur do not reach these entries.
				conDur[ii] = glo.conDur;
				conDelay[ii] = 0;
				conPlateau[ii] = 0;

				densPow[ii] = 1.0f;
				dens[ii] = 0.0f;
				tem2 = (float[])dA[ii];
				avHoodD = 0;
				// Raw density is the reciprocal of the mean over glo.nHoodV slots. For example,
				// with nHoodV 8 and values summing to 16, the mean is 2 and dens is 0.5. A mean of
				// 0 gives positive infinity.
				for (iI=0;iI<glo.nHoodV;iI++){
					kK    = tem2[iI];
					avHoodD += kK;
				}
				avHoodD /= glo.nHoodV;	
				dens[ii] = 1.0f/avHoodD;
				if(dens[ii]>maxDens){
					maxDens = dens[ii];
				}
				if(dens[ii]<minDens){
					minDens = dens[ii];
				}
			
				// RP or LP clears SE, RV and LV, and SE clears RV and LV. A row flagged with both
				// RV and SE therefore ends with only SE and gets R 14. If RV and LV both remain,
				// RV wins. A record with none of the five flags keeps R at 0 from allocation.
				if(RP[ii]){
				 	SE[ii] = false; RV[ii] = false; LV[ii] = false;
				}
				if(LP[ii]){
				 	SE[ii] = false; RV[ii] = false; LV[ii] = false;
				}
				if(SE[ii]){
				 	RV[ii] = false; LV[ii] = false;
				}
				if(RV[ii]){
				 	R[ii] = 12;
				}else if(LV[ii]){
				 	R[ii] =  13;
				}else if(SE[ii]){
				 	R[ii] =  14;
				}else if(RP[ii]){
				 	R[ii] =  18;
				}else if(LP[ii]){
				 	R[ii] =  22; 
				}
				 	

				// The colour checks SE first, then RP, LP, LV and RV. After the clearing above, a
				// row with both RP and LP set gets yellow and R 18, and a row with none of the
				// five flags takes col.
				if(SE[ii]){
					cApCol[ii]   = new Color(1,0.5f,0.5f,1);
				}else if(RP[ii]){
					cApCol[ii]   = Color.yellow;
				}else if(LP[ii]){
					cApCol[ii]   = Color.green;
				}else if(LV[ii]){
					cApCol[ii]   = Color.blue;
				}else if(RV[ii]){
					cApCol[ii]   = Color.red;
				}else{
					cApCol[ii]   = col;
				}

				cIsoCol[ii]  = Color.clear;
				cIsoColF[ii] = false;
				cVoltCol[ii]  = Color.clear;
				cVoltColF[ii] = false;
			
				nearAa[ii] = 0;
				nearAb[ii] = 0; 
				nearAc[ii] = 0; 
				nearAdistN[ii] = 0;
	
			}

			// This second pass is needed because normalisation uses the minimum and maximum over
			// all records. Rprev starts equal to R.
			for (ii=0;ii<nC;ii++){
				Rprev[ii] = R[ii];

				//normalize dens
				if(maxDens>minDens){
					// Maps maxDens to 0.1 and minDens to 1.0, which inverts the order. For
					// example, with min 0.2, max 1.0 and raw 0.6: 0.1 + 0.9*(-0.4)/(-0.8) = 0.55.
					// When all records have equal density, every dens is 1.
					dens[ii]=0.1f+0.9f*(dens[ii]-maxDens)/(minDens-maxDens);
				}else{
					dens[ii]=1.0f;
				}
			
				// For example, dens 0.55 with glo.cellDensPow 2 gives 0.3025.
				densPow[ii] = Mathf.Pow(dens[ii],glo.cellDensPow);
			
			}

			for (ii=0;ii<nC;ii++){
				cAPpreA.Add(0);
			}

			for (ii=0;ii<nC;ii++){
				// resetTscroll replaces these arrays straight away; it needs all nC entries to
				// exist already.
				cAPpreA[ii]=new float[glo.tScrollLength];
			}


			resetTscroll();

			// Set only after every file has been parsed and all state has been built.
			glo.loadedV = true;
		}
		
	}//close awake

 
	/// <summary>
	/// Replaces each record's history with a new array of length glo.tScrollLength filled with 1.0.
	/// Because new arrays are allocated, any reference to an old array held elsewhere keeps the old
	/// values. It assigns by index, so cAPpreA must already hold at least nC entries.
	/// </summary>
	public void resetTscroll(){
		int jJ,sS;
		float[] tem;
		for (sS=0;sS<nC;sS++){
			tem = new float[glo.tScrollLength];
			for (jJ=0;jJ<glo.tScrollLength;jJ++){
				tem[jJ] = 1.0f;
			}
			cAPpreA[sS] = tem;
		}

	}

}
