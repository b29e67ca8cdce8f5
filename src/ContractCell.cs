/*
 * Drives each cell's contraction value by stepping through LoadAP's table conA over that cell's
 * duration, using per-cell timing arrays held in LoadV; a global flag asks for every cell to be
 * reset and is cleared once done.
 */
using UnityEngine;

public class ContractCell: MonoBehaviour {

	private Global glo;
	private LoadV lfV;
	private LoadAP lAP;
	
	private int c;

	void Awake (){
		glo = GameObject.Find("/Scr").GetComponent <Global>();
		lfV = GameObject.Find("/Fiber/V").GetComponent <LoadV>();
		lAP = GameObject.Find("/Fiber/cell").GetComponent <LoadAP>();
	}
	
	void Update (){
		if (glo.go) {
			if (glo.resetConCellF) {
				resetConCells ();
				glo.resetConCellF = false;
			}
		
			if (glo.conF && !glo.pauseS && glo.vF) {
				updateCONv();
			}
		}
	}
	
	void updateCONv() {
		c = 0;
		while (c < lfV.nC) {
			updateCellCONv(c);
			c ++;
		}
	}
	
	void updateCellCONv(int cc) {
		if (lfV.conF[cc]) {
			lfV.conDT[cc] = glo.T - lfV.conT[cc];
			if (lfV.conDT[cc] >= 0 && lfV.conDT[cc] < lfV.conDur[cc]) {
				// Maps elapsed time to a table index, clamped to the table; for example a duration
				// of 100, 50 samples and 30 elapsed give index 15.
				int i = Mathf.FloorToInt(lfV.conDT[cc]*lAP.conN/lfV.conDur[cc]);
				if (i > lAP.conN - 1) {
					i = lAP.conN - 1;
				}else if (i < 0) {
					i = 0;
				}
				lfV.conV[cc] = lAP.conA[i];
			}else{
				// Elapsed time outside the range from zero up to the duration, including a
				// negative one, ends the contraction.
				stopCellCONv(cc);
			}
		}
	}
	
	void stopCellCONv(int cc) {
		lfV.conF[cc] 		= false;
		lfV.conT[cc] 		= 0;
		lfV.conDT[cc] 		= 0;
		lfV.conV[cc] 		= 0;
		
		lfV.conDur[cc]	 = glo.conDur;
		lfV.conDelay[cc] = 0; 	
		lfV.conPlateau[cc] = 0;
	}
	
	void resetConCells() {
		c = 0;
		while (c < lfV.nC) {
			stopCellCONv(c);
			c ++;
		}
	}
}
