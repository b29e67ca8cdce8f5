/*
 * When glo.loadDataF is set, collects the indices of cells flagged SA and AV in the LoadA
 * component on the same object, and loads a sampled waveform from the cell/SA resource.
 * glo.loadedSAAV is raised at the end.
 */
using System.Text;
using System.Globalization;

using System.Threading;
using UnityEngine;


[ExecuteInEditMode]
public class LoadSAAV : MonoBehaviour
{
  Global          glo;
  LoadA           lfA;
  LoadF           loF;
 

  public int[]    saidA;                // cell indices in Sinoatrial region
  public float[]  saA;                  // action potentials of SA at current timestep 
  public bool[]   saPF;                 // whether sa is in the positive phase at this timestep
  public int      saPN;                 // number of positive phase cells at this timestep   

  public int[]    avidA;                // cell indices in atrioventricular node

 
  void Awake ()
  { int     i,ai, n, n2;
    int     status;

    string  fn="cell/SA";

    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
    CultureInfo   ci2 = (CultureInfo)CultureInfo.CurrentCulture.Clone();
    ci2.NumberFormat.NumberDecimalSeparator = ".";
   
    glo= GameObject.Find("Scr").GetComponent<Global>();
    loF=      GameObject.Find("Scr").GetComponent<LoadF>();
    lfA=      this.GetComponent<LoadA>();
    
    if(glo.loadDataF)
    {  byte[]  iBA;


      n=0;
      // Two passes over lfA.SA: the first counts to size saidA, the second fills it with indices
      // in ascending order.
      for(i=0;i<lfA.nC;i++)
        if(lfA.SA[i]) n++;

      saidA=    new int[n];
      ai=0;
      for(i=0;i<lfA.nC;i++)
        if(lfA.SA[i]) 
        {
          saidA[ai]=i;
          ai++;
        }
    
 
      n=loF.noSamples(fn);
      saA=new float[n];
      
      saPF=new bool[n];
      saPN=0;

      iBA=((TextAsset)Resources.Load(fn)).bytes;
      status=0;
      n2=loF.nextNewLine(iBA,status);
      status+=n2;

      // Each line after the count holds one value v. saA stores (1+v)/2, so -1 becomes 0 and 0.5
      // becomes 0.75, while the phase flag compares the raw v with glo.aDepoThresh.
      for(ai=0;ai<n;ai++)
      { 
        n2=loF.nextNewLine(iBA,status);
        float blah=float.Parse(Encoding.ASCII.GetString(iBA,status,n2), NumberStyles.Any, ci2);
        saA[ai]=(1+blah)/2;
        if(blah>glo.aDepoThresh)
        {
          saPF[ai]=true;
          saPN++;
        }
        else
        {
          saPF[ai]=false;
        }
        status+=n2;
      }


      // The same two-pass collection, applied to AV cells.
      n=0;
      for(i=0;i<lfA.nC;i++)
        if(lfA.AV[i]) n++;

      avidA=    new int[n];
      ai=0;
      for(i=0;i<lfA.nC;i++)
        if(lfA.AV[i]) 
        {
          avidA[ai]=i;
          ai++;
        }
      
      glo.loadedSAAV=true;
    }
  }  
}
