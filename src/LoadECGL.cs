/*
 * Holds electrode positions and the unit lead-direction vectors derived from them, keeping scene
 * marker objects in sync. Awake reads marker positions into ecgL, computes a centre point, derives
 * limb and chest lead vectors, and zeroes the electrogram vectors. It then writes positions back
 * to the markers, prepares the per-signal lists in Global, and snapshots ecgL into ecgLref for
 * resetLeadsAndMarkers. When glo.productTag is 4, 8 or 9, the alternate marker set at indices 11
 * to 22 is used instead of indices 0 to 10.
 */
using System.Collections;

using UnityEngine;


[ExecuteInEditMode]
public class LoadECGL : MonoBehaviour
{ 
	Global	glo;
  Marker  mark;
  public int LN=47;

  /// <summary>
  /// ecgL has LN = 47 slots, of which indices 0 to 22 are tied to markers here.
  /// </summary>
  public Vector3[]		    ecgL,ecgLref;
  /// <summary>
  /// One entry per signal: entries 0 to 5 hold a single Vector3, entries 6 to 11 and 15 onward hold
  /// a Vector3[3], and entries 12 to 14 stay null.
  /// </summary>
  public ArrayList        ecgLVn= new ArrayList();

  void Awake ()
  { 
    int     i,j;
    
    glo= GameObject.Find("/Scr").GetComponent<Global>();
    mark=      GameObject.Find("/Marker").GetComponent<Marker>();

    ecgL=    new Vector3[LN];
    ecgLref=    new Vector3[LN];

    for(i=0;i<glo.nSignals;i++) ecgLVn.Add(null);
 
    for(i=6;i<12;i++) ecgLVn[i]=(Vector3[])new Vector3[3];
    for(i=15;i<glo.nSignals;i++) ecgLVn[i]=(Vector3[])new Vector3[3];

    // Order matters: the centre must be computed before the vector setters that subtract it.
    // setLeadMarkers then moves the centre marker onto the computed point.
    readLeadPositionsFromMarkers();
    setCNT();
    setStandardLeadVectors();
    setPrecordialLeadVectors();
    setEGMvectors();
    
    setLeadMarkers();

    glo.ecgV=  new float[glo.nSignals];
    for(i=0;i<glo.nSignals;i++) 
    {
      glo.ecgDA.   Add(null);
      glo.ecgDmaxA.Add(null);
      glo.ecgDCT.  Add(null);
      glo.ecgDmaxCT.Add(null);
      glo.ecgDV.   Add(null);
      glo.ecgDmaxV.Add(null);
    }
    glo.ecgEHV=new Vector3[glo.nSignals];
    for(j=0;j<glo.nSignals;j++) {glo.ecgV[j]=0;glo.ecgEHV[j]=Vector3.zero;}

    // The snapshot is taken after setCNT, so a reset restores the computed centre rather than the
    // marker's first position.
    for(i=0;i<LN;i++) ecgLref[i]=ecgL[i]; 

  }


  void readLeadPositionsFromMarkers()
  {
    ecgL[0]= mark.RA.transform.position;
    ecgL[1]= mark.LA.transform.position;
    ecgL[2]= mark.LH.transform.position;                
    ecgL[3]= mark.N.transform.position;
    ecgL[4]= mark.V1.transform.position;
    ecgL[5]= mark.V2.transform.position;
    ecgL[6]= mark.V3.transform.position;
    ecgL[7]= mark.V4.transform.position;
    ecgL[8]= mark.V5.transform.position;
    ecgL[9]= mark.V6.transform.position;
    ecgL[10]=mark.CNT.transform.position;  

    ecgL[11]= mark.RAvet.transform.position;
    ecgL[12]= mark.LAvet.transform.position;
    ecgL[13]= mark.LHvet.transform.position;                
    ecgL[14]= mark.Nvet.transform.position;
    ecgL[15]= mark.V1vet.transform.position;
    ecgL[16]= mark.V2vet.transform.position;
    ecgL[17]= mark.V3vet.transform.position;
    ecgL[18]= mark.V4vet.transform.position;
    ecgL[19]= mark.V5vet.transform.position;
    ecgL[20]= mark.V6vet.transform.position;
    
    ecgL[21]=mark.CNTsvet.transform.position;
    ecgL[22]=mark.CNTpvet.transform.position;

  }


  public void setLeadMarkers()
  {
    mark.RA.transform.position=   ecgL[0];
    mark.LA.transform.position=   ecgL[1];
    mark.LH.transform.position=   ecgL[2];
    mark.N.transform.position=    ecgL[3];
    mark.V1.transform.position=   ecgL[4];
    mark.V2.transform.position=   ecgL[5];
    mark.V3.transform.position=   ecgL[6];
    mark.V4.transform.position=   ecgL[7];
    mark.V5.transform.position=   ecgL[8];
    mark.V6.transform.position=   ecgL[9];
    mark.CNT.transform.position=  ecgL[10];

    mark.RAvet.transform.position=    ecgL[11];
    mark.LAvet.transform.position=    ecgL[12];
    mark.LHvet.transform.position=    ecgL[13];                
    mark.Nvet.transform.position=     ecgL[14];
    mark.V1vet.transform.position=    ecgL[15];
    mark.V2vet.transform.position=    ecgL[16];
    mark.V3vet.transform.position=    ecgL[17];
    mark.V4vet.transform.position=    ecgL[18];
    mark.V5vet.transform.position=    ecgL[19];
    mark.V6vet.transform.position=    ecgL[20];

    mark.CNTsvet.transform.position=  ecgL[21];
    mark.CNTpvet.transform.position=  ecgL[22];

  }


  /// <summary>
  /// Restores ecgL and every marker from ecgLref; lead vectors are not recomputed here.
  /// </summary>
  public void resetLeadsAndMarkers()
  {
    for(int i=0;i<LN;i++) ecgL[i]=ecgLref[i];
      
    mark.RA.transform.position=   ecgLref[0];
    mark.LA.transform.position=   ecgLref[1];
    mark.LH.transform.position=   ecgLref[2];
    mark.N.transform.position=    ecgLref[3];
    mark.V1.transform.position=   ecgLref[4];
    mark.V2.transform.position=   ecgLref[5];
    mark.V3.transform.position=   ecgLref[6];
    mark.V4.transform.position=   ecgLref[7];
    mark.V5.transform.position=   ecgLref[8];
    mark.V6.transform.position=   ecgLref[9];
    mark.CNT.transform.position=  ecgLref[10];

    mark.RAvet.transform.position=    ecgLref[11];
    mark.LAvet.transform.position=    ecgLref[12];
    mark.LHvet.transform.position=    ecgLref[13];                
    mark.Nvet.transform.position=     ecgLref[14];
    mark.V1vet.transform.position=    ecgLref[15];
    mark.V2vet.transform.position=    ecgLref[16];
    mark.V3vet.transform.position=    ecgLref[17];
    mark.V4vet.transform.position=    ecgLref[18];
    mark.V5vet.transform.position=    ecgLref[19];
    mark.V6vet.transform.position=    ecgLref[20];

    mark.CNTsvet.transform.position=  ecgLref[21];
    mark.CNTpvet.transform.position=  ecgLref[22];

  }


  /// <summary>
  /// Places the centre at the incentre of the three limb electrodes, weighting each vertex by the
  /// length of the opposite side. For (0,0,0), (4,0,0), (0,3,0): magA = 4, magB = 5, magC = 3, sum
  /// = 12, and the centre is (5A+3B+4C)/12 = (1,1,0). When all three coincide, sum is 0 and the
  /// plain mean is used.
  /// </summary>
  public void setCNT()
  { float magA,magB,magC,  sum;

    if(glo.productTag==4 || glo.productTag==8 || glo.productTag==9)
    {
      magA=(ecgL[12]-ecgL[11]).magnitude;
      magB=(ecgL[13]-ecgL[12]).magnitude;
      magC=(ecgL[11]-ecgL[13]).magnitude;   

      sum=magA+magB+magC;
      if(sum>0) ecgL[21]=(magB*ecgL[11]+magC*ecgL[12]+magA*ecgL[13])/sum;
      else      ecgL[21]=(ecgL[11]+ecgL[12]+ecgL[13])/3f;
    }
    else
    {
      magA=(ecgL[1]-ecgL[0]).magnitude;
      magB=(ecgL[2]-ecgL[1]).magnitude;
      magC=(ecgL[0]-ecgL[2]).magnitude;   

      sum=magA+magB+magC;
      if(sum>0) ecgL[10]=(magB*ecgL[0]+magC*ecgL[1]+magA*ecgL[2])/sum;
      else      ecgL[10]=(ecgL[0]+ecgL[1]+ecgL[2])/3f;
    }
  }


  /// <summary>
  /// Entries 0 to 2 are unit vectors between pairs of limb electrodes, and entries 3 to 5 point
  /// from the centre toward each limb electrode.
  /// </summary>
  public void setStandardLeadVectors()
  { 
  
    if(glo.productTag==4  || glo.productTag==8 || glo.productTag==9)
    {
      ecgLVn[0]= (ecgL[12]-ecgL[11]).normalized;
      ecgLVn[1]= (ecgL[13]-ecgL[11]).normalized;
      ecgLVn[2]= (ecgL[13]-ecgL[12]).normalized;
      ecgLVn[3]= (ecgL[11]-ecgL[21]).normalized;
      ecgLVn[4]= (ecgL[12]-ecgL[21]).normalized;
      ecgLVn[5]= (ecgL[13]-ecgL[21]).normalized;
    }
    else
    {
      ecgLVn[0]= (ecgL[1]-ecgL[0]).normalized;
      ecgLVn[1]= (ecgL[2]-ecgL[0]).normalized;
      ecgLVn[2]= (ecgL[2]-ecgL[1]).normalized;
      ecgLVn[3]= (ecgL[0]-ecgL[10]).normalized;
      ecgLVn[4]= (ecgL[1]-ecgL[10]).normalized;
      ecgLVn[5]= (ecgL[2]-ecgL[10]).normalized;
    }
  }

  /// <summary>
  /// Chest leads 6 to 11 point from the centre to electrodes 4 to 9 (i-2). In the alternate set
  /// they point from ecgL[22] to electrodes 15 to 20 (i+9); ecgL[22] comes from its marker and is
  /// not computed. All three components get the same vector.
  /// </summary>
  public void setPrecordialLeadVectors()
  { int i;

    if(glo.productTag==4  || glo.productTag==8 || glo.productTag==9)
    {
      for(i=6;i<12;i++)
      { Vector3[] blah=(Vector3[])ecgLVn[i];

        blah[0]= (ecgL[i+9]-ecgL[22]).normalized;
        blah[1]=blah[0];
        blah[2]=blah[0];
        ecgLVn[i]=blah;
      }
    }
    else
    {
      for(i=6;i<12;i++)
      { Vector3[] blah=(Vector3[])ecgLVn[i];

        blah[0]= (ecgL[i-2]-ecgL[10]).normalized;
        blah[1]=blah[0];
        blah[2]=blah[0];
        ecgLVn[i]=blah;
      }
    }

  }

  /// <summary>
  /// Sets entries 15 onward to three zero vectors.
  /// </summary>
  void setEGMvectors()
  {
    for(int j=15;j<glo.nSignals;j++)
    { 
      Vector3[] blah=(Vector3[])ecgLVn[j];
      blah[0]=Vector3.zero; 
      blah[1]=Vector3.zero; 
      blah[2]=Vector3.zero; 
      ecgLVn[j]=blah;
    }
  }


}
