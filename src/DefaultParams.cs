/*
 * Looks up per-region default settings and keeps two snapshot layers of settings in step, reading
 * and writing fields on the shared Global component. Each default* lookup tests a region index
 * against fixed sets of numbers and returns the matching Global field, or a fallback value when no
 * set matches. refreshDefaults copies live Global values into the Def fields, and refreshDefaults2
 * copies Def fields into the Def2 fields. setDefaults runs both in an order chosen by its flag.
 * Every method reads glo, so Awake must have run first.
 */
using UnityEngine;
using System.Collections;

public class DefaultParams : MonoBehaviour {

	private Global glo;


	void Awake(){
		// GameObject.Find returns null when no object exists at /Scr, so this line then throws and
		// glo stays unset.
		glo=GameObject.Find("/Scr").GetComponent<Global> ();
	}


	/// <summary>
	/// Groups are checked in order: 0–11, 19 and 27 take the a* value; 15–17, 21 and 23–26 take
	/// ct*; 18 and 22 take pur*; 12–14, 20 and 28 take v*. Any other index, such as -1 or 29,
	/// matches nothing and returns 0.
	/// </summary>
	public float defaultDepoThresh(int ar){

		float a = 0;
		
		// Ranges like ar>=18 && ar<=18 are single values, and && binds tighter than ||, so each
		// clause is a separate alternative.
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.aDepoThresh;}
		else if(ar>=15 && ar<=17 || ar>=23 && ar<=26 || ar==21) {a=glo.ctDepoThresh;}
		else if(ar>=18 && ar<=18 || ar>=22 && ar<=22 ) {a=glo.purDepoThresh;}
		else if(ar>=12 && ar<=14 || ar>=20 && ar<=20 || ar>=28 && ar<=28) {a=glo.vDepoThresh;}
		
		return a;
		
	}


	/// <summary>
	/// Uses the same grouping as defaultDepoThresh, but an index outside every group returns 8
	/// rather than 0, because a starts at 8.
	/// </summary>
	public int defaultNHood(int ar){

		int a = 8;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.nHoodAt;}
		else if(ar>=15 && ar<=17 || ar>=23 && ar<=26 || ar==21) {a=glo.nHoodCT;}
		else if(ar>=18 && ar<=18 || ar>=22 && ar<=22 ) {a=glo.nHoodPUR;}
		else if(ar>=12 && ar<=14 || ar>=20 && ar<=20 || ar>=28 && ar<=28) {a=glo.nHoodVt;}
		
		return a;
		
	}

	/// <summary>
	/// Uses the same grouping, except that region 3 in the first group takes avRL: ar=3 returns
	/// glo.avRL, while ar=4 returns glo.aRL.
	/// </summary>
	public float defaultRL(int ar){

		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {
			if(ar==3) {a=glo.avRL;}
			else {a=glo.aRL;}
		}
		else if(ar>=15 && ar<=17 || ar>=23 && ar<=26 || ar==21) {a=glo.ctRL;}
		else if(ar>=18 && ar<=18 || ar>=22 && ar<=22 ) {a=glo.purRL;}
		else if(ar>=12 && ar<=14 || ar>=20 && ar<=20 || ar>=28 && ar<=28) {a=glo.vRL;}
		
		return a;
		
	}

	/// <summary>
	/// Outside the first group each index has its own branch. 12 and 20 share rvAPDepi, 13 and 28
	/// share lvAPDepi, and 14 takes vseAPDendo. 18 and 22 take separate pur values, 15 and 21 take
	/// hisAPD, and 16, 17 and 23–26 take brAPD. Unmatched indices return 0.
	/// </summary>
	public float defaultAPDepi(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.aAPD;}
		else if(ar==12) {a=glo.rvAPDepi;}
		else if(ar==13) {a=glo.lvAPDepi;}
		else if(ar==14) {a=glo.vseAPDendo;}
		else if(ar==20) {a=glo.rvAPDepi;}
		else if(ar==28) {a=glo.lvAPDepi;}
		else if(ar==18) {a=glo.rpurAPD;}
		else if(ar==22) {a=glo.lpurAPD;}
		else if(ar==15) {a=glo.hisAPD;}
		else if(ar==16) {a=glo.brAPD;}
		else if(ar==23) {a=glo.brAPD;}
		else if(ar==24) {a=glo.brAPD;}
		else if(ar==17) {a=glo.brAPD;}
		else if(ar==25) {a=glo.brAPD;}
		else if(ar==26) {a=glo.brAPD;}
		else if(ar==21) {a=glo.hisAPD;}
		
		
		return a;
		
	}

	/// <summary>
	/// Only 12, 13, 14, 20 and 28 read a Global field here; every other index, including the whole
	/// first group, returns 0 through the else branch.
	/// </summary>
	public float defaultAPDendo(int ar){
		
		float a = 0;
		
		if(ar==12) {a=glo.rvAPDendo;}
		else if(ar==13) {a=glo.lvAPDendo;}
		else if(ar==14) {a=glo.vseAPDendo;}
		else if(ar==20) {a=glo.rvAPDendo;}
		else if(ar==28) {a=glo.lvAPDendo;}
		else  {a=0;}
		
		return a;
		
	}

	/// <summary>
	/// Here 18 and 22 fall in the ct group (15–18 and 22–26), while 21 matches no branch and
	/// returns 0.
	/// </summary>
	public float defaultRestAPDBf(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.aRestAPDBf;}
		else if(ar>=15 && ar<=18 || ar>=22 && ar<=26) {a=glo.ctRestAPDBf;}
		else if(ar==12) {a=glo.rvRestAPDBf;}
		else if(ar==13) {a=glo.lvRestAPDBf;}
		else if(ar==14) {a=glo.vseRestAPDBf;}
		else if(ar==20) {a=glo.rvRestAPDBf;}
		else if(ar==28) {a=glo.lvRestAPDBf;}
		
		return a;
		
	}

	/// <summary>
	/// Follows the same index-to-field pattern as defaultRestAPDBf, so region 21 and any index
	/// outside 0–28 return 0.
	/// </summary>
	public float defaultRestAPDC(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.aRestAPDC;}
		else if(ar>=15 && ar<=18 || ar>=22 && ar<=26) {a=glo.ctRestAPDC;}
		else if(ar==12) {a=glo.rvRestAPDC;}
		else if(ar==13) {a=glo.lvRestAPDC;}
		else if(ar==14) {a=glo.vseRestAPDC;}
		else if(ar==20) {a=glo.rvRestAPDC;}
		else if(ar==28) {a=glo.lvRestAPDC;}
		
		return a;
		
	}


	/// <summary>
	/// In the first group, 2 takes saCV and 3 takes avCV. The indices 12–14, 20 and 28 all share
	/// vCV, 15 and 21 take hisCV, and 16, 17 and 23–26 take brCV.
	/// </summary>
	public float defaultCV(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {
			if(ar==2) {a=glo.saCV;}
			else if(ar==3) {a=glo.avCV;}
			else {a=glo.aCV;}
		}
		else if(ar==12 || ar==13 || ar==14 || ar==20 || ar==28) {a=glo.vCV;}
		else if(ar==18) {a=glo.purCV;}
		else if(ar==22) {a=glo.purCV;}
		else if(ar==15) {a=glo.hisCV;}
		else if(ar==16) {a=glo.brCV;}
		else if(ar==23) {a=glo.brCV;}
		else if(ar==24) {a=glo.brCV;}
		else if(ar==17) {a=glo.brCV;}
		else if(ar==25) {a=glo.brCV;}
		else if(ar==26) {a=glo.brCV;}
		else if(ar==21) {a=glo.hisCV;}
		
		
		return a;
		
	}

	/// <summary>
	/// Region 2 alone takes SARestCVBf. The ct range here is 15–18 plus 21–26, so 18, 21 and 22 all
	/// get ctRestCVBf.
	/// </summary>
	public float defaultRestCVBf(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {
			if(ar==2) {a=glo.SARestCVBf;}
			else  {a=glo.aRestCVBf;}
		}
		else if(ar>=15 && ar<=18 || ar>=21 && ar<=26) {a=glo.ctRestCVBf;}
		else if(ar>=12 && ar<=14 || ar>=20 && ar<=20 || ar>=28 && ar<=28) {a=glo.vRestCVBf;}
		else {a=0;}
		
		return a;
		
	}

	/// <summary>
	/// Uses the same ranges as defaultRestCVBf without the region 2 case, so an index outside 0–28
	/// returns 0.
	/// </summary>
	public float defaultRestCVC(int ar){
		
		float a = 0;
		
		if(ar>=0 && ar<=11 || ar==19 || ar==27) {a=glo.aRestCVC;}
		else if(ar>=15 && ar<=18 || ar>=21 && ar<=26) {a=glo.ctRestCVC;}
		else if(ar>=12 && ar<=14 || ar>=20 && ar<=20 || ar>=28 && ar<=28) {a=glo.vRestCVC;}
		else {a=0;}
		
		return a;
		
	}

	/// <summary>
	/// In 0–11, region 3 takes aCVRav and region 11 takes aCVRcs. Regions 19 and 27 are tested
	/// separately but also get aCVR. 12/20 and 13/28 share values per pair, 14 has its own, 18 and
	/// 22 take purCVR, and 15–17, 21 and 23–26 take ctCVR.
	/// </summary>
	public float defaultCVR(int ar){

		float a = 0;
		
		if(ar>=0 && ar<=11) {
			if(ar==3) {a=glo.aCVRav;}
			else if(ar==11) {a=glo.aCVRcs;}
			else  {a=glo.aCVR;}
		}
		else if(ar==19) {a=glo.aCVR;}
		else if(ar==27) {a=glo.aCVR;}
		else if(ar==12) {a=glo.vRVCVR;}
		else if(ar==13) {a=glo.vLVCVR;}
		else if(ar==14) {a=glo.vSECVR;}
		else if(ar==20) {a=glo.vRVCVR;}
		else if(ar==28) {a=glo.vLVCVR;}
		else if(ar==18 || ar==22) {a=glo.purCVR;}
		else if(ar>=15 && ar<=17 || ar>=23 && ar<=26) {a=glo.ctCVR;}
		else if(ar==21) {a=glo.ctCVR;}
		else  {a=0;}
		
		return a;
		
	}

	public float defaultMemWeight(int ar){
		
		// Ignores ar, so every region index gets the same value.
		return glo.aMemWeight; //change this if other regions than atrial are to be added to the simulation
		
	}

	/// <summary>
	/// Copies each Def field into its Def2 twin, including the first regN entries of every
	/// per-region array. Those arrays need at least regN entries or the loop throws. Returns 0 so
	/// that setDefaults can yield the result.
	/// </summary>
	int refreshDefaults2 () {
		
		glo.dTDef2=glo.dTDef;
		glo.SARateDef2=glo.SARateDef;
		
		glo.mCellAPDPowDef2=glo.mCellAPDPowDef;
		glo.mCellAPDFDef2=glo.mCellAPDFDef;
		
		glo.baseAPDFDef2=glo.baseAPDFDef;
		glo.baseAPDDef2=glo.baseAPDDef;
		
		glo.baseLimitFDef2=glo.baseLimitFDef;
		glo.baseLimitDef2=glo.baseLimitDef;
		
		glo.cellDistFDef2=glo.cellDistFDef;
		glo.cellDistPowDef2=glo.cellDistPowDef;
		
		glo.cellDensFDef2=glo.cellDensFDef;
		glo.cellDensPowDef2=glo.cellDensPowDef;
		
		glo.purRangeRFDef2=glo.purRangeRFDef;
		
		glo.purRangeRDef2=glo.purRangeRDef;
		glo.purRangeLFDef2=glo.purRangeLFDef;
		glo.purRangeLADef2=glo.purRangeLADef;
		glo.purRangeLPDef2=glo.purRangeLPDef;
		
		glo.RbiasDef2=glo.RbiasDef;
		glo.LbiasDef2=glo.LbiasDef;
		
		glo.ctDeActRDef2=glo.ctDeActRDef;
		glo.ctFireRDef2=glo.ctFireRDef;
		glo.ctDeActLADef2=glo.ctDeActLADef;
		glo.ctFireLADef2=glo.ctFireLADef;
		glo.ctDeActLPDef2=glo.ctDeActLPDef;
		glo.ctFireLPDef2=glo.ctFireLPDef;
		
		
		for (int i=0; i<glo.regN; i++) {
			glo.depoThreshDef2[i]=glo.depoThreshDef[i];
			glo.nHoodDef2[i]=glo.nHoodDef[i];
			glo.RLDef2[i]=glo.RLDef[i];
			glo.APDepiDef2[i]=glo.APDepiDef[i];
			glo.APDendoDef2[i]=glo.APDendoDef[i];
			glo.restAPDBfDef2[i]=glo.restAPDBfDef[i];
			glo.restAPDCDef2[i]=glo.restAPDCDef[i];
			glo.CVDef2[i]=glo.CVDef[i];
			glo.restCVBfDef2[i]=glo.restCVBfDef[i];
			glo.restCVCDef2[i]=glo.restCVCDef[i];
			glo.CVRDef2[i]=glo.CVRDef[i];
			glo.memWeightDef2[i]=glo.memWeightDef[i];
		}
		
		glo.paFDef2=glo.paFDef;
		glo.paFADef2=glo.paFADef;
		glo.paFCTDef2=glo.paFCTDef;
		glo.paFVDef2=glo.paFVDef;
		
		glo.paIdDef2=glo.paIdDef;
		glo.paDurDef2=glo.paDurDef;
		
		glo.paS1Def2=glo.paS1Def;
		glo.paS2Def2=glo.paS2Def;
		glo.paS3Def2=glo.paS3Def;
		
		glo.paCIs1Def2=glo.paCIs1Def;
		glo.paCIs2Def2=glo.paCIs2Def;
		glo.paCIs3Def2=glo.paCIs3Def;
		
		glo.paNOBs1Def2=glo.paNOBs1Def;
		glo.paNOBs2Def2=glo.paNOBs2Def;
		glo.paNOBs3Def2=glo.paNOBs3Def;
		
		glo.ablateFDef2=glo.ablateFDef;
		
		glo.bbbFDef2=glo.bbbFDef;
		glo.bbb2FDef2=glo.bbb2FDef;
		glo.bbbIdDef2=glo.bbbIdDef;
		glo.bbb2IdDef2=glo.bbb2IdDef;
		
		glo.accessoryFDef2=glo.accessoryFDef;
		glo.accessoryIdDef2=glo.accessoryIdDef;
		glo.accessoryFlowTypeDef2=glo.accessoryFlowTypeDef;
		
		glo.ischFDef2=glo.ischFDef;
		glo.ischStenosisDef2=glo.ischStenosisDef;
		glo.ischIdDef2=glo.ischIdDef;
		
		glo.avb2IupdateFDef2=glo.avb2IupdateFDef;
		glo.avb2IdADef2=glo.avb2IdADef;
		glo.avb2IdVDef2=glo.avb2IdVDef;
		
		glo.avb2IIupdateFDef2=glo.avb2IIupdateFDef;
		glo.avb2IIdADef2=glo.avb2IIdADef;
		glo.avb2IIdVDef2=glo.avb2IIdVDef;
		
		glo.AVretroFdef2=glo.AVretroFdef;
		glo.saFdef2=glo.saFdef;
		glo.avFdef2=glo.avFdef;
		glo.AVRateDef2=glo.AVRateDef;
		glo.AVFPdef2=glo.AVFPdef;
		glo.AVSPdef2=glo.AVSPdef;
		
		glo.breathWFdef2=glo.breathWFdef;
		glo.breathWLdef2=glo.breathWLdef;
		glo.breathWHdef2=glo.breathWHdef;
		
		glo.baseAPDminDef2=glo.baseAPDminDef;
		glo.baseAPDdiMaxDef2=glo.baseAPDdiMaxDef;
		glo.baseAPDdiMinDef2=glo.baseAPDdiMinDef;
		
		glo.repoHoodFdef2=glo.repoHoodFdef;
		glo.repoHoodNdef2=glo.repoHoodNdef;
		
		glo.depoHoodFdef2=glo.depoHoodFdef;
		glo.depoHoodNdef2=glo.depoHoodNdef;
		
		return 0;
		
	}

	/// <summary>
	/// Captures the current live settings into the Def fields, using the same field list as
	/// refreshDefaults2.
	/// </summary>
	int refreshDefaults () {
		
		glo.dTDef=glo.dT;
		glo.SARateDef=glo.SARate;
		
		glo.mCellAPDPowDef=glo.mCellAPDPow;
		glo.mCellAPDFDef=glo.mCellAPDF;
		
		glo.baseAPDFDef=glo.baseAPDF;
		glo.baseAPDDef=glo.baseAPD;
		
		glo.baseLimitFDef=glo.baseLimitF;
		glo.baseLimitDef=glo.baseLimit;
		
		glo.cellDistPowDef=glo.cellDistPow;
		glo.cellDistFDef=glo.cellDistF;
		
		glo.cellDensFDef=glo.cellDensF;
		glo.cellDensPowDef=glo.cellDensPow;
		
		glo.purRangeRFDef=glo.purRangeRF;
		
		glo.purRangeRDef=glo.purRangeR;
		glo.purRangeLFDef=glo.purRangeLF;
		glo.purRangeLADef=glo.purRangeLA;
		glo.purRangeLPDef=glo.purRangeLP;
		
		glo.RbiasDef=glo.Rbias;
		glo.LbiasDef=glo.Lbias;
		
		glo.ctDeActRDef=glo.ctDeActR;
		glo.ctFireRDef=glo.ctFireR;
		glo.ctDeActLADef=glo.ctDeActLA;
		glo.ctFireLADef=glo.ctFireLA;
		glo.ctDeActLPDef=glo.ctDeActLP;
		glo.ctFireLPDef=glo.ctFireLP;
		
		
		for (int i=0; i<glo.regN; i++) {
			glo.depoThreshDef[i]=glo.depoThresh[i];
			glo.nHoodDef[i]=glo.nHood[i];
			glo.RLDef[i]=glo.RL[i];
			glo.APDepiDef[i]=glo.APDepi[i];
			glo.APDendoDef[i]=glo.APDendo[i];
			glo.restAPDBfDef[i]=glo.restAPDBf[i];
			glo.restAPDCDef[i]=glo.restAPDC[i];
			glo.CVDef[i]=glo.CV[i];
			glo.restCVBfDef[i]=glo.restCVBf[i];
			glo.restCVCDef[i]=glo.restCVC[i];
			glo.CVRDef[i]=glo.CVR[i];
			glo.memWeightDef[i]=glo.memWeight[i];
		}
		
		// Only element 0 of each pa* array is kept as its default, so any later elements are not
		// captured.
		glo.paFDef=glo.paF[0];
		glo.paFADef=glo.paFA[0];
		glo.paFCTDef=glo.paFCT[0];
		glo.paFVDef=glo.paFV[0];
		
		glo.paIdDef=glo.paId[0];
		glo.paDurDef=glo.paDur[0];
		
		glo.paS1Def=glo.paS1[0];
		glo.paS2Def=glo.paS2[0];
		glo.paS3Def=glo.paS3[0];
		
		glo.paCIs1Def=glo.paCIs1[0];
		glo.paCIs2Def=glo.paCIs2[0];
		glo.paCIs3Def=glo.paCIs3[0];
		
		glo.paNOBs1Def=glo.paNOBs1[0];
		glo.paNOBs2Def=glo.paNOBs2[0];
		glo.paNOBs3Def=glo.paNOBs3[0];
		
		glo.ablateFDef=glo.ablateF;
		
		glo.bbbFDef=glo.bbbF;
		glo.bbb2FDef=glo.bbb2F;
		glo.bbbIdDef=glo.bbbId;
		glo.bbb2IdDef=glo.bbb2Id;
		
		glo.accessoryFDef=glo.accessoryF;
		glo.accessoryIdDef=glo.accessoryId;
		glo.accessoryFlowTypeDef=glo.accessoryFlowType;
		
		glo.ischFDef=glo.ischF;
		glo.ischStenosisDef=glo.ischStenosis;
		glo.ischIdDef=glo.ischId;
		
		glo.avb2IupdateFDef=glo.avb2IupdateF;
		glo.avb2IdADef=glo.avb2IdA;
		glo.avb2IdVDef=glo.avb2IdV;
		
		glo.avb2IIupdateFDef=glo.avb2IIupdateF;
		glo.avb2IIdADef=glo.avb2IIdA;
		glo.avb2IIdVDef=glo.avb2IIdV;
		
		glo.AVretroFdef=glo.AVretroF;
		glo.saFdef=glo.saF;
		glo.avFdef=glo.avF;
		glo.AVRateDef=glo.AVRate;
		glo.AVFPdef=glo.AVFP;
		glo.AVSPdef=glo.AVSP;
		
		glo.breathWFdef=glo.breathWF;
		glo.breathWLdef=glo.breathWL;
		glo.breathWHdef=glo.breathWH;
		
		glo.baseAPDminDef=glo.baseAPDmin;
		glo.baseAPDdiMaxDef=glo.baseAPDdiMax;
		glo.baseAPDdiMinDef=glo.baseAPDdiMin;
		
		glo.repoHoodFdef=glo.repoHoodF;
		glo.repoHoodNdef=glo.repoHoodN;
		
		glo.depoHoodFdef=glo.depoHoodF;
		glo.depoHoodNdef=glo.depoHoodN;
		
		return 0;
		
	}

	/// <summary>
	/// With dF true, Def2 first takes the existing Def values and Def then takes the live values,
	/// so Def2 keeps the previous defaults. With dF false, Def takes the live values first and Def2
	/// then copies them, so both end up equal to the live settings. Run as a Unity coroutine, the
	/// yielded int makes the second call happen on the next frame.
	/// </summary>
	public IEnumerator setDefaults(bool dF){
		
		if(dF) {
			
			yield return refreshDefaults2();
			refreshDefaults();
			
		}
		else {
			
			yield return refreshDefaults();
			refreshDefaults2();
			
		}
		
	}
	
}
