/*
 * Keeps parameters stored on the shared Global component within allowed ranges by overwriting them
 * in place. Awake caches the Global on the /Scr object, so the clamp methods can only be called
 * after it has run. Most methods test one field, or one array element picked by the caller's
 * index, against Global's own min and max fields and replace it with whichever bound it crossed.
 * Some use literal limits instead, the CT methods tie one count's limit to another, and
 * clampECGset wraps around. Nothing is returned; callers read the corrected value back from
 * Global.
 */
using UnityEngine;

public class ClampParams : MonoBehaviour
{
  /// <summary>
  /// Shared parameter store that every method reads and overwrites; it is null until Awake has run.
  /// </summary>
  private Global glo;


  //Awake is called when the script instance is being loaded
  void Awake()
  {
    // GameObject.Find returns null when no object sits at that path, in which case this line
    // throws and no clamp method can work.
    glo = GameObject.Find("/Scr").GetComponent<Global>();
  }

  /// <summary>
  /// Bounds come from Global and at most one is applied per call; e.g. with dTMin 1 and dTMax 5, dT
  /// 7 becomes 5, dT 0.5 becomes 1 and dT 3 is left as it is.
  /// </summary>
  public void clampDT()
  {
    // clamps dT
    if (glo.dT > glo.dTMax) glo.dT = glo.dTMax;
    else if (glo.dT < glo.dTMin) glo.dT = glo.dTMin;
  }

  public void clampSA()
  {
    // clamps SA rate
    if (glo.SARate > glo.SARateMax) glo.SARate = glo.SARateMax;
    else if (glo.SARate < glo.SARateMin) glo.SARate = glo.SARateMin;
  }

  public void clampAV()
  {
    // clamps AV rate
    if (glo.AVRate > glo.AVRateMax) glo.AVRate = glo.AVRateMax;
    else if (glo.AVRate < glo.AVRateMin) glo.AVRate = glo.AVRateMin;
  }

  /// <summary>
  /// The caller's index picks one element of paDur and must be a valid index; every element is held
  /// to the same paDurMin and paDurMax.
  /// </summary>
  public void clampPADUR(int i)
  {
    // clamp paDur
    if (glo.paDur[i] > glo.paDurMax) glo.paDur[i] = glo.paDurMax;
    else if (glo.paDur[i] < glo.paDurMin) glo.paDur[i] = glo.paDurMin;
  }

  /// <summary>
  /// Each ar-indexed method uses one shared min and max pair for every element of its array, and ar
  /// must be a valid index into that array.
  /// </summary>
  public void clampDepoThresh(int ar)
  {
    // clamp deposit threshold
    if (glo.depoThresh[ar] > glo.depoThreshMax) glo.depoThresh[ar] = glo.depoThreshMax;
    else if (glo.depoThresh[ar] < glo.depoThreshMin) glo.depoThresh[ar] = glo.depoThreshMin;
  }

  public void clampNHood(int ar)
  {
    // clamp nhood
    if (glo.nHood[ar] > glo.nHoodMax) glo.nHood[ar] = glo.nHoodMax;
    else if (glo.nHood[ar] < glo.nHoodMin) glo.nHood[ar] = glo.nHoodMin;
  }

  /// <summary>
  /// The epi and endo arrays share the APDMin and APDMax limits, so changing those bounds affects
  /// both.
  /// </summary>
  public void clampAPDepi(int ar)
  {
    // clamp epi APD
    if (glo.APDepi[ar] > glo.APDMax) glo.APDepi[ar] = glo.APDMax;
    else if (glo.APDepi[ar] < glo.APDMin) glo.APDepi[ar] = glo.APDMin;
  }

  public void clampAPDendo(int ar)
  {
    // clamp endo APD
    if (glo.APDendo[ar] > glo.APDMax) glo.APDendo[ar] = glo.APDMax;
    else if (glo.APDendo[ar] < glo.APDMin) glo.APDendo[ar] = glo.APDMin;
  }
  public void clampAPDBf(int ar)
  {
    // clamp base APD
    if (glo.restAPDBf[ar] > glo.RestAPDBfMax) glo.restAPDBf[ar] = glo.RestAPDBfMax;
    else if (glo.restAPDBf[ar] < glo.RestAPDBfMin) glo.restAPDBf[ar] = glo.RestAPDBfMin;
  }
  public void clampAPDC(int ar)
  {
    // clamp APD coefficient
    if (glo.restAPDC[ar] > glo.RestAPDCMax) glo.restAPDC[ar] = glo.RestAPDCMax;
    else if (glo.restAPDC[ar] < glo.RestAPDCMin) glo.restAPDC[ar] = glo.RestAPDCMin;
  }


  public void clampCV(int ar)
  {
    // clamp CV
    if (glo.CV[ar] > glo.CVMax) glo.CV[ar] = glo.CVMax;
    else if (glo.CV[ar] < glo.CVMin) glo.CV[ar] = glo.CVMin;
  }

  public void clampIschStenosis()
  {
    // clamp ischemic stenosis
    if (glo.ischStenosis > glo.ischStenMax) glo.ischStenosis = glo.ischStenMax;
    else if (glo.ischStenosis < glo.ischStenMin) glo.ischStenosis = glo.ischStenMin;
  }

  public void clampCVBf(int ar)
  {
    // clamp base CV
    if (glo.restCVBf[ar] > glo.RestCVBfMax) glo.restCVBf[ar] = glo.RestCVBfMax;
    else if (glo.restCVBf[ar] < glo.RestCVBfMin) glo.restCVBf[ar] = glo.RestCVBfMin;
  }
  public void clampCVC(int ar)
  {
    // clamp CV coefficient
    if (glo.restCVC[ar] > glo.RestCVCMax) glo.restCVC[ar] = glo.RestCVCMax;
    else if (glo.restCVC[ar] < glo.RestCVCMin) glo.restCVC[ar] = glo.RestCVCMin;
  }
  public void clampCVR(int ar)
  {
    // clamp CV redundancy
    if (glo.CVR[ar] > glo.CVRMax) glo.CVR[ar] = glo.CVRMax;
    else if (glo.CVR[ar] < glo.CVRMin) glo.CVR[ar] = glo.CVRMin;
  }

  public void clampMemWeight(int ar)
  {
    // clamp memory weight
    if (glo.memWeight[ar] > glo.MemWeightMax) glo.memWeight[ar] = glo.MemWeightMax;
    else if (glo.memWeight[ar] < glo.MemWeightMin) glo.memWeight[ar] = glo.MemWeightMin;
  }

  public void clampRL(int ar)
  {
    // clamp myocyte resistance
    if (glo.RL[ar] > glo.RLMax) glo.RL[ar] = glo.RLMax;
    else if (glo.RL[ar] < glo.RLMin) glo.RL[ar] = glo.RLMin;
  }

  /// <summary>
  /// Fixed limits of 0.1 and 3 are written into the code rather than read from Global.
  /// </summary>
  public void clampMCellAPDPow()
  {
    // clamp slope parameter for restitution
    if (glo.mCellAPDPow > 3f) glo.mCellAPDPow = 3f;
    else if (glo.mCellAPDPow < 0.1f) glo.mCellAPDPow = 0.1f;
  }

  /// <summary>
  /// If baseAPDmin exceeds baseAPD it is first pulled to 0.1 below it, and only then are both
  /// clamped to 0.1 to 3, each on its own; e.g. baseAPD 2 and baseAPDmin 2.5 give 1.9, while
  /// baseAPD 5 and baseAPDmin 6 give 4.9 and then both end at 3.
  /// </summary>
  public void clampBaseAPD()
  {
    // clamp base APD and APDdi
    if (glo.baseAPD - glo.baseAPDmin < 0) glo.baseAPDmin = glo.baseAPD - 0.1f;
    if (glo.baseAPD > 3f) glo.baseAPD = 3f;
    else if (glo.baseAPD < 0.1f) glo.baseAPD = 0.1f;
    if (glo.baseAPDmin > 3f) glo.baseAPDmin = 3f;
    else if (glo.baseAPDmin < 0.1f) glo.baseAPDmin = 0.1f;
    // The same ordering step for the di pair keeps a gap of 10; e.g. baseAPDdiMax 50 with
    // baseAPDdiMin 80 gives a min of 40. Afterwards the max is held to 10 to 1000 and the min to 0
    // to 1000.
    if (glo.baseAPDdiMax - glo.baseAPDdiMin < 0) glo.baseAPDdiMin = glo.baseAPDdiMax - 10f;
    if (glo.baseAPDdiMax > 1000f) glo.baseAPDdiMax = 1000f;
    else if (glo.baseAPDdiMax < 10f) glo.baseAPDdiMax = 10f;
    if (glo.baseAPDdiMin > 1000f) glo.baseAPDdiMin = 1000f;
    else if (glo.baseAPDdiMin < 0f) glo.baseAPDdiMin = 0f;
  }


  public void clampBaseLimit()
  {
    // clamp base limit
    if (glo.baseLimit > 1f) glo.baseLimit = 1f;
    else if (glo.baseLimit < 0f) glo.baseLimit = 0f;
  }


  /// <summary>
  /// The deactivation count is bounded first because it sets the upper limit for the fire count, so
  /// for a non-negative ctLAN the two together never exceed ctLAN; e.g. ctLAN 10, ctDeActLA 4 and
  /// ctFireLA 8 leave 4 and 6.
  /// </summary>
  public void clampCTfireLA()
  {
    // clamp LA beats and deactivation

    if (glo.ctDeActLA > glo.ctLAN) glo.ctDeActLA = glo.ctLAN;
    else if (glo.ctDeActLA < 0) glo.ctDeActLA = 0;
    if (glo.ctFireLA > glo.ctLAN - glo.ctDeActLA) glo.ctFireLA = glo.ctLAN - glo.ctDeActLA;
    else if (glo.ctFireLA < 0) glo.ctFireLA = 0;

  }

  /// <summary>
  /// Same two-step bound as the LA method, using ctLPN as the total.
  /// </summary>
  public void clampCTfireLP()
  {
    // clamp LP beats and deactivation
    if (glo.ctDeActLP > glo.ctLPN) glo.ctDeActLP = glo.ctLPN;
    else if (glo.ctDeActLP < 0) glo.ctDeActLP = 0;
    if (glo.ctFireLP > glo.ctLPN - glo.ctDeActLP) glo.ctFireLP = glo.ctLPN - glo.ctDeActLP;
    else if (glo.ctFireLP < 0) glo.ctFireLP = 0;
  }

  /// <summary>
  /// Same two-step bound, using ctRN as the total.
  /// </summary>
  public void clampCTfireR()
  {
    // clamp R beats and deactivation
    if (glo.ctDeActR > glo.ctRN) glo.ctDeActR = glo.ctRN;
    else if (glo.ctDeActR < 0) glo.ctDeActR = 0;
    if (glo.ctFireR > glo.ctRN - glo.ctDeActR) glo.ctFireR = glo.ctRN - glo.ctDeActR;
    else if (glo.ctFireR < 0) glo.ctFireR = 0;
  }

  public void clampCellDistPow()
  {
    // clamp cell distance power
    if (glo.cellDistPow > 4f) glo.cellDistPow = 4f;
    else if (glo.cellDistPow < 0.1f) glo.cellDistPow = 0.1f;
  }

  public void clampCellDensPow()
  {
    // clamp cell density power
    if (glo.cellDensPow > 4f) glo.cellDensPow = 4f;
    else if (glo.cellDensPow < 0.1f) glo.cellDensPow = 0.1f;
  }

  /// <summary>
  /// This wraps instead of saturating: with productTag 8 the range is 0 to 5, otherwise 0 to 11.
  /// Any value above the top becomes 0 and any negative value becomes the top, so stepping down
  /// from 0 gives 5 or 11.
  /// </summary>
  public void clampECGset()
  {
    // clamp ECG set
    if (glo.productTag == 8)
    {
      if (glo.ecgSet > 5) glo.ecgSet = 0;
      else if (glo.ecgSet < 0) glo.ecgSet = 5;
    }
    else
    {
      if (glo.ecgSet > 11) glo.ecgSet = 0;
      else if (glo.ecgSet < 0) glo.ecgSet = 11;
    }
  }

  public void clampRbias()
  {
    if (glo.Rbias > 10f) glo.Rbias = 10f;
    else if (glo.Rbias < 0f) glo.Rbias = 0f;
  }

  public void clampLbias()
  {
    if (glo.Lbias > 10f) glo.Lbias = 10f;
    else if (glo.Lbias < 0f) glo.Lbias = 0f;
  }

  public void clampPurRangeLA()
  {
    if (glo.purRangeLA > 99) glo.purRangeLA = 99;
    else if (glo.purRangeLA < 0) glo.purRangeLA = 0;
  }

  public void clampPurRangeLP()
  {
    if (glo.purRangeLP > 99) glo.purRangeLP = 99;
    else if (glo.purRangeLP < 0) glo.purRangeLP = 0;
  }

  public void clampPurRangeR()
  {
    if (glo.purRangeR > 99) glo.purRangeR = 99;
    else if (glo.purRangeR < 0) glo.purRangeR = 0;
  }


  public void clampCellStep()
  {
    // clamp cell display step
    if (glo.cellStep > 20) glo.cellStep = 20;
    else if (glo.cellStep < 1) glo.cellStep = 1;
  }


  /// <summary>
  /// The A and V values are each held to 1 to 5, independently of each other.
  /// </summary>
  public void clampAVB2I()
  {
    // clamp magnitudes of AVB
    if (glo.avb2IdA > 5) glo.avb2IdA = 5;
    else if (glo.avb2IdA < 1) glo.avb2IdA = 1;
    if (glo.avb2IdV > 5) glo.avb2IdV = 5;
    else if (glo.avb2IdV < 1) glo.avb2IdV = 1;
  }
  
  public void clampAVB2II()
  {
    // clamp magnitudes of AVB
    if (glo.avb2IIdA > 5) glo.avb2IIdA = 5;
    else if (glo.avb2IIdA < 1) glo.avb2IIdA = 1;
    if (glo.avb2IIdV > 5) glo.avb2IIdV = 5;
    else if (glo.avb2IIdV < 1) glo.avb2IIdV = 1;
  }


  /// <summary>
  /// Only the upper bound comes from Global, borrowed from nHoodMax; the lower bound is fixed at 1.
  /// </summary>
  public void clampRepoHoodN()
  {
    // clamp magnitude of retrograde conduction
    if (glo.repoHoodN > glo.nHoodMax) glo.repoHoodN = glo.nHoodMax;
    else if (glo.repoHoodN < 1) glo.repoHoodN = 1;
  }

  /// <summary>
  /// Shares nHoodMax as its upper bound with repoHoodN and the nHood elements.
  /// </summary>
  public void clampDepoHoodN()
  {
    // clamp magnitude of anterograde potentials
    if (glo.depoHoodN > glo.nHoodMax) glo.depoHoodN = glo.nHoodMax;
    else if (glo.depoHoodN < 1) glo.depoHoodN = 1;
  }

  /// <summary>
  /// From here on the two checks are separate ifs rather than else-if, so if the min field were
  /// above the max field the value would end at the min; e.g. min 4, max 3 and value 5 gives 3,
  /// then 4.
  /// </summary>
  public void clampBreathWL()
  {
    // clamp breathing low limit
    if (glo.breathWL > glo.breathWLmax) glo.breathWL = glo.breathWLmax;
    if (glo.breathWL < glo.breathWLmin) glo.breathWL = glo.breathWLmin;
  } 
  
  public void clampBreathWH()
  {
    // clamp breathing high limit
    if (glo.breathWH > glo.breathWHmax) glo.breathWH = glo.breathWHmax;
    if (glo.breathWH < glo.breathWHmin) glo.breathWH = glo.breathWHmin;
  }

  public void clampECGFilterP()
  {
    // clamp ecg filter position
    if (glo.ecgFilterP > glo.ecgFilterPmax) glo.ecgFilterP = glo.ecgFilterPmax;
    if (glo.ecgFilterP < glo.ecgFilterPmin) glo.ecgFilterP = glo.ecgFilterPmin;
  }

  public void clampEGMFilterP()
  {
    // clamp egm filter position
    if (glo.egmFilterP > glo.egmFilterPmax) glo.egmFilterP = glo.egmFilterPmax;
    if (glo.egmFilterP < glo.egmFilterPmin) glo.egmFilterP = glo.egmFilterPmin;
  }


  /// <summary>
  /// Fixed limits of 0 and 0.1 rather than Global fields.
  /// </summary>
  public void clampECGNoiseAmp()
    {
    // clamp ecg noise amplitude
    if (glo.ecgNoiseAmp > 0.1f) glo.ecgNoiseAmp = 0.1f;
    if (glo.ecgNoiseAmp < 0f) glo.ecgNoiseAmp = 0f;
    }

    public void clampConFV()
    {
    // clamp concealed conduction firing rule
    if (glo.conFV > glo.conFVmax) glo.conFV = glo.conFVmax;
    if (glo.conFV < glo.conFVmin) glo.conFV = glo.conFVmin;
    }

    public void clampConLVA()
    {
    // clamp concealed conduction level versus APD
    if (glo.conLVA > glo.conLVAmax) glo.conLVA = glo.conLVAmax;
    if (glo.conLVA < glo.conLVAmin) glo.conLVA = glo.conLVAmin;
    }

    public void clampConRVA()
    {
    // clamp concealed conduction remaining versus APD
    if (glo.conRVA > glo.conRVAmax) glo.conRVA = glo.conRVAmax;
    if (glo.conRVA < glo.conRVAmin) glo.conRVA = glo.conRVAmin;
    }

    public void clampConDurS()
    {
    // clamp spatial progress in concealed conduction
    if (glo.conDurS > glo.conDurSmax) glo.conDurS = glo.conDurSmax;
    if (glo.conDurS < glo.conDurSmin) glo.conDurS = glo.conDurSmin;
    }

    public void clampBloodflowDT()
    {
    // clamp timing resolution for perfusion/ P-wave animation
    if (glo.bloodflowDT > glo.bloodflowDTmax) glo.bloodflowDT = glo.bloodflowDTmax;
    if (glo.bloodflowDT < glo.bloodflowDTmin) glo.bloodflowDT = glo.bloodflowDTmin;
    }

    public void clampSLSC()
    {
    // clamp SL and SC
    if (glo.slSC > glo.slSCmax) glo.slSC = glo.slSCmax;
    if (glo.slSC < glo.slSCmin) glo.slSC = glo.slSCmin;
    }

    /// <summary>
    /// Uses the same two-separate-ifs form as the breathing and filter clamps above.
    /// </summary>
    public void clampAPDfixA()
    {
    // clamp APDfix ablation
    if (glo.APDfixA > glo.APDfixMax) glo.APDfixA = glo.APDfixMax;
    if (glo.APDfixA < glo.APDfixMin) glo.APDfixA = glo.APDfixMin;
    }



}
