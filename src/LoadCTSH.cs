/*
 * Maps each vertex of a second mesh to its six nearest exterior cells of the LoadCT component,
 * when glo.calcHoodDataF is set. It reads lfCT.nIC, nC and cPos, so LoadCT must have loaded its
 * cells before this Awake runs. glo.loadedCTSH is raised afterwards.
 */
using UnityEngine;
using Vectrosity;


[ExecuteInEditMode]
public class LoadCTSH : MonoBehaviour
{
  Global            glo; 
  LoadCT            lfCT;

  /// <summary>
  /// For each mesh vertex, ctP1 to ctP6 hold the nearest through sixth-nearest exterior cell index
  /// (nIC..nC-1). A slot is -1 when fewer candidates exist.
  /// </summary>
  public int[]      ctP1;                  // cell indices, The six closest in CT
  public int[]      ctP2; 
  public int[]      ctP3; 
  public int[]      ctP4; 
  public int[]      ctP5; 
  public int[]      ctP6; 
    

  void Awake ()
  { Mesh  m;
    int   i,mm;
    float d;
    
    glo =    GameObject.Find("Scr").GetComponent<Global>();
    lfCT=    GameObject.Find     ("/Fiber/CT").GetComponent<LoadCT>();

    if(glo.calcHoodDataF)
    { 
      m=GameObject.Find("EP/Sur/CT").GetComponent<MeshFilter>().sharedMesh;
      int nVc=         m.vertexCount;
      Vector3[] vv=    m.vertices;
      Vector3 v2, v4;

      float dd;

      ctP1= new int[nVc];
      ctP2= new int[nVc];
      ctP3= new int[nVc];
      ctP4= new int[nVc];
      ctP5= new int[nVc];
      ctP6= new int[nVc];

      // Six successive linear passes each find the minimum squared distance among exterior cells
      // not chosen in earlier slots, so the slots run nearest first. Mesh vertices and cPos are
      // compared as raw coordinates.
      for(i=0;i<nVc;i++)
      {
        v2=vv[i];


        int   bH1;
        float dH1;


        bH1=-1;
        dH1=Mathf.Infinity;
        // Only exterior cells are searched; the strict '<' keeps the lowest index on ties.
        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        {
          v4=lfCT.cPos[mm];
        
          dd=(v2-v4).sqrMagnitude;
          if(dd<dH1)
          {
            dH1=dd;
            bH1=mm;
          }
        }
        ctP1[i]=bH1;


        int   bH2;
        float dH2;

        bH2=-1;
        dH2=Mathf.Infinity;

        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        { 
          if(mm!=ctP1[i])
          {
            v4=lfCT.cPos[mm];
        
            d=(v2-v4).sqrMagnitude;
            if(d<dH2)
            {
              dH2=d;
              bH2=mm;
            }
          }
        }
        ctP2[i]=bH2;

    
        int   bH3;
        float dH3;

        bH3=-1;
        dH3=Mathf.Infinity;

        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        { 
          if(mm!=ctP1[i] && mm!=ctP2[i])
          {
            v4=lfCT.cPos[mm];
        
            d=(v2-v4).sqrMagnitude;
            if(d<dH3)
            {
              dH3=d;
              bH3=mm;
            }
          }
        }
        ctP3[i]=bH3;


        int   bH4;
        float dH4;

        bH4=-1;
        dH4=Mathf.Infinity;

        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        { 
          if(mm!=ctP1[i] && mm!=ctP2[i] && mm!=ctP3[i])
          {
            v4=lfCT.cPos[mm];
        
            d=(v2-v4).sqrMagnitude;
            if(d<dH4)
            {
              dH4=d;
              bH4=mm;
            }
          }
        }
        ctP4[i]=bH4;


        int   bH5;
        float dH5;

        bH5=-1;
        dH5=Mathf.Infinity;

        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        { 
          if(mm!=ctP1[i] && mm!=ctP2[i] && mm!=ctP3[i] && mm!=ctP4[i])
          {
            v4=lfCT.cPos[mm];
        
            d=(v2-v4).sqrMagnitude;
            if(d<dH5)
            {
              dH5=d;
              bH5=mm;
            }
          }
        }
        ctP5[i]=bH5;


        int   bH6;
        float dH6;

        bH6=-1;
        dH6=Mathf.Infinity;

        for(mm=lfCT.nIC; mm<lfCT.nC; mm++)
        { 
          // Exclusion is by index, so a -1 in an earlier slot excludes nothing, and two cells at
          // the same position can both be chosen.
          if(mm!=ctP1[i] && mm!=ctP2[i] && mm!=ctP3[i] && mm!=ctP4[i] && mm!=ctP5[i])
          {
            v4=lfCT.cPos[mm];
        
            d=(v2-v4).sqrMagnitude;
            if(d<dH6)
            {
              dH6=d;
              bH6=mm;
            }
          }
        }
        ctP6[i]=bH6;
         

      }
   
      // Set only inside the flag check, so it stays unset when the computation is skipped.
      glo.loadedCTSH=true;
    }
  }
}
