/*
 * Reads two single-column number lists when glo.loadDataF is set: cell/vent into apA and
 * cell/ventC into conA, skipping one header line in each. It also records the index of the largest
 * value in apMaxT and conMaxT, and sets glo.loadedVC once both lists are read.
 */
using UnityEngine;
using System.Text;
using System.Threading;
using System.Globalization;

[ExecuteInEditMode]
public class LoadVC : MonoBehaviour {

	public int apN,apMaxT;
	public float[] apA;
	public int conN,conMaxT;
	public float[] conA;
	
	private Global glo;
	private LoadF loF;
	void Awake(){
		
		string fileV = "cell/vent";
		string fileVc = "cell/ventC";

		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		CultureInfo cultureInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
		cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
	
		GameObject scrV = GameObject.Find("Scr");
		glo = scrV.GetComponent<Global>();
		loF=scrV.GetComponent<LoadF>();
		//Create vector

		if(glo.loadDataF){
		
			apN = loF.noSamples(fileV);

			apA = new float[apN];
		
			TextAsset DataVTextAsset = Resources.Load(fileV) as TextAsset;
			byte[] sbBytes = DataVTextAsset.bytes;
	
			int cF1 = 0;
			int cF1Code;

			//header
			cF1Code = loF.nextNewLine(sbBytes,cF1);
			cF1 += cF1Code;

			// apMax starts at 0 and the comparison is strict, so the first maximum wins on ties,
			// and apMaxT stays 0 if no value exceeds 0. For example, values 0.2, 0.9, 0.9 give
			// apMaxT 1.
			float apMax = 0.0f;
			apMaxT = 0;	

			for (int ii=0;ii<apN;ii++){

				// Each row holds one value ended by a newline; the nextNewLine result gives both
				// the token length and the step to the next row.
				cF1Code = loF.nextNewLine(sbBytes,cF1);
				apA[ii]=float.Parse(Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				if(apMax<apA[ii]){
					apMax = apA[ii];
					apMaxT = ii;
				}
				cF1 += cF1Code;
			}


			conN = loF.noSamples(fileVc);
			conA = new float[conN];

			DataVTextAsset = Resources.Load(fileVc) as TextAsset;
			sbBytes = DataVTextAsset.bytes;

			cF1 = 0;
			//header
			cF1Code = loF.nextNewLine(sbBytes,cF1);
			cF1 += cF1Code;

    
			// Same rule as apMax: a strict comparison against a start of 0, so conMaxT is the
			// first index of the largest positive value, or 0.
			float conMax = 0.0f;
			conMaxT = 0;	

			for (int ii=0;ii<conN;ii++){

				cF1Code = loF.nextNewLine(sbBytes,cF1);
				conA[ii]=float.Parse(Encoding.ASCII.GetString(sbBytes,cF1,cF1Code),NumberStyles.Any,cultureInfo);
				if(conMax<conA[ii]){
					conMax = conA[ii];
					conMaxT = ii;
				}
				cF1 += cF1Code;
			}

			//loaded V

			glo.loadedVC = true;

		}//close loaddatafy
		
	}//close Awake

}
