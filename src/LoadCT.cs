/*
 * Builds the cell model of one conduction structure when glo.loadDataF is set. Interior cells come
 * from a text resource listing each cell's position, direction, neighbourhood values and branch
 * flags. Exterior cells are the vertices of a mesh, appended after the interior cells. Each
 * exterior cell inherits attributes from its nearest interior cell, and a four-slot neighbour
 * table in iA links the two groups. Every per-cell simulation array is then allocated and reset,
 * and glo.loadedCT is raised last, so other components should read these arrays only after that
 * flag is true.
 */
using System.Collections;
using System.Text;
using System.Globalization;

using System.Threading;
using UnityEngine;
using Vectrosity;


/// <summary>
/// Because of this attribute, Awake also runs in the editor, so the resources are parsed outside
/// play mode too.
/// </summary>
[ExecuteInEditMode]
public class LoadCT : MonoBehaviour
{

  Global          glo;
  LoadF           loF;
  LoadV           lfV;
 
  /// <summary>
  /// Total cell count nIC+nEC; interior cells occupy indices 0..nIC-1 and exterior cells nIC..nC-1
  /// in every per-cell array.
  /// </summary>
  public int        nC;
  public int        nIC;           // number of interior mesh vertices (cells)
  public int        nEC;           // number of exterior mesh vertices

  public Color      col;           // base color
  public float      size=3;        // base size

  public Vector3[]  cPos;
  public Vector3[]  cDir;

  public int[]      pHood;
  public int[]      vHood;
  public bool[]     vTrig;

  /// <summary>
  /// Branch membership flags: exterior cells copy them from their nearest interior cell, and in
  /// Awake they decide R and cCol.
  /// </summary>
  public bool[]     HI,RBB,LBB,LABB,LPBB;


  public float[]    cAP;                  // action potentials
  public float[]    cAPpre;               // action potential, prior to time t

  public float[]    cSize;                // time-varying size; 
  public Color[]    cCol;

  /// <summary>
  /// One float[glo.tScrollLength] per cell, which resetTscroll refills with ones.
  /// </summary>
  public ArrayList  cAPpreA=new ArrayList(); // action potential, time t-T, ... 

  public bool[]     aF;                   // activation flags
  public int[]      aT;                   // ap time [ms]
  public int[]      daT;                  // activation time difference dt [ms]
  public int[]      rT;                   // recovery time [ms]
  public int[]      dT;                   // diastolic time [ms]
  public float[]    rtR;                  // recovered? 0, partially 0<1 or fully 1
  public float[]    apd;                  // action potential duration [ms]
  public float[]    apdR;                 // apd rounded
  public float[]    apdRatio;             // ratio of apd at round n versus round n-1   
  public float[]    cv;                   // conduction velocity [cm/s]
  public float[]    cvR;                  // conduction velocity rounded 
  public int[]      R;                    // region index
  
  public bool[]     block;                // unexcitable due to block
  public bool[]     fire;                 // do fire APs
  public bool[]     aba;                  // activated by block?
  public bool[]     thrF;                 // activated trigger list
  public bool[]     apF;                  // AP at current timestep?
  public bool[]     NS;                   // NaV positive
  public bool[]     S;                    // SAAV positive
  public float      maxD;                 // maximum distance for displat

  /// <summary>
  /// For an interior cell this is the cell itself. For an exterior cell it is the nearest interior
  /// cell by squared distance, or -1 when there are no interior cells.
  /// </summary>
  public int[]      nearI;                // index of nearest interior neighbor

  public int[]      nearAa, nearAb, nearAc;    // search index of nearest activations
  public float[]    nearAdistN;           // distance normalized

  public int[]      nearVa, nearVb, nearVc;    // search index of nearest visited (activated)  elements
  public float[]    nearVdistN;           // visited components' d2/cv
  


  /// <summary>
  /// Neighbour table with one int[glo.nHoodCT] per cell, of which slots 0..3 are written; -1 marks
  /// a missing neighbour.
  /// </summary>
  public ArrayList  iA=new ArrayList();
  public string res = "20";

  
  /// <summary>
  /// Replaces every cell's history buffer with a fresh array filled with 1. cAPpreA must already
  /// hold nC entries, because the ArrayList indexer cannot append and throws for an index past
  /// Count.
  /// </summary>
  public void resetTscroll()
  {
    int     i, j;
    
    for(i=0;i<nC;i++)
    {
      float[] blah=new float[glo.tScrollLength];  
      for(j=0;j<glo.tScrollLength;j++) blah[j]=1;
      cAPpreA[i]=blah;
    }
  }


  void Awake ()
  { int     nn,mm,nh,rr,ll;
    byte[]  iBA;
    int     status;
    float   d;

    float   minD;
    // A read x of 2.5 is stored as -2.5 in both cPos and cDir, mirroring the geometry across the
    // YZ plane.
    float   fa = -1f, fb = 1f, fc = 1f; // change sign of individual coordinate(s)

    // The thread culture is changed for the whole thread, and parsing below uses ci with '.' as
    // decimal separator, so the resource text must use dots.
    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
    CultureInfo   ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
    ci.NumberFormat.NumberDecimalSeparator = ".";


    glo= GameObject.Find("Scr").GetComponent<Global>();
    loF= GameObject.Find("Scr").GetComponent<LoadF>();
    
    lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
    
    if(glo.loadDataF)
    {
      // CELLS
      // locate

      nIC=loF.noSamples("ct/ctf_6");

      // count



      Mesh  m=GameObject.Find("Fiber/CT_ex").GetComponent<MeshFilter>().sharedMesh;
      nEC=     m.vertexCount;

      Vector3[] vv=m.vertices;
     
      nC=      nIC+nEC;
      cPos=   new Vector3[nC];
      cDir=   new Vector3[nC];
      pHood=  new int[nC];
      vHood=  new int[nC];
      vTrig=  new bool[nC];
      HI=     new bool[nC];
      RBB=    new bool[nC];
      LBB=    new bool[nC];
      LABB=   new bool[nC];
      LPBB=   new bool[nC];
      nearI=  new int[nC];

      iBA=((TextAsset)Resources.Load("ct/ctf_6")).bytes;

      // status points at the newline that ends the count line. Each token read below starts with
      // its preceding delimiter, which the number parsers accept as leading white space.
      status=0;
      nn=loF.nextNewLine(iBA,status);
      status+=nn;

      // Each line holds twelve fields: position, direction, pHood, vHood and the HI, RBB, LABB and
      // LPBB flags, the last ending at the newline. Any flag value other than 1 gives false.
      for(ll=0;ll<nIC;ll++)
      {
        nn=loF.nextSpace(iBA,status);
        cPos[ll].x=  fa*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;
        nn=loF.nextSpace(iBA,status);
        cPos[ll].y=  fb*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;
        nn=loF.nextSpace(iBA,status);
        cPos[ll].z=  fc*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        cDir[ll].x=  fa*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;
        nn=loF.nextSpace(iBA,status);
        cDir[ll].y=  fb*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;
        nn=loF.nextSpace(iBA,status);
        cDir[ll].z=  fc*float.Parse(Encoding.ASCII.GetString(iBA,status,nn), NumberStyles.Any, ci);
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        pHood[ll]=   (int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        status+=nn;
        nn=loF.nextSpace(iBA,status);
        vHood[ll]=   (int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        if(int.Parse(Encoding.ASCII.GetString(iBA,status,nn))==1)   HI[ll]=true;
        else                                                        HI[ll]=false;
        status+=nn;
       
        nn=loF.nextSpace(iBA,status);
        if(int.Parse(Encoding.ASCII.GetString(iBA,status,nn))==1)   RBB[ll]=true;
        else                                                        RBB[ll]=false;
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        if(int.Parse(Encoding.ASCII.GetString(iBA,status,nn))==1)   LABB[ll]=true;
        else                                                        LABB[ll]=false;
        status+=nn;

        // This override runs before the exterior copy, so exterior cells nearest to cells 93 to 97
        // also inherit LBB.
        if(ll>=93 && ll<=97) {LBB[ll]=true; LABB[ll]=false;}  // included geometrically in LABB, but not physically
        else LBB[ll]=false;   

        nn=loF.nextNewLine(iBA,status);
        if(int.Parse(Encoding.ASCII.GetString(iBA,status,nn))==1)   LPBB[ll]=true;
        else                                                        LPBB[ll]=false;
        status+=nn;
        
        nearI[ll]=ll;  // initial value
      }

      // iA is padded with nC placeholders first, because its indexer can only replace existing
      // entries.
      for(ll=0;ll<nC;ll++)  
      {
        iA.Add(0);
      }

      // The neighbour file holds one line of four indices per interior cell and is read from byte
      // 0 with no count line; glo.nHoodCT must be at least 4.
      iBA=((TextAsset)Resources.Load("ct/cthdI_6")).bytes;
      status=0;
      
      for(ll=0;ll<nIC;ll++)
      { int[] blah=new int[glo.nHoodCT];

        nn=loF.nextSpace(iBA,status);
        nh=(int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        blah[0]=nh;
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        nh=(int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        blah[1]=nh;
        status+=nn;

        nn=loF.nextSpace(iBA,status);
        nh=(int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        blah[2]=nh;
        status+=nn;

        nn=loF.nextNewLine(iBA,status);
        nh=(int)int.Parse(Encoding.ASCII.GetString(iBA,status,nn));
        blah[3]=nh;
        status+=nn;

        iA[ll]=blah;
      }

                              // append EXTERIOR vertices positioned on mesh
      for(ll=0;ll<nEC;ll++)
      { int[] blah=new int[glo.nHoodCT];
        mm=ll+nIC;

        // Exterior cell mm = nIC+ll takes mesh vertex ll in the mesh's local coordinates. With nIC
        // = 100, vertex 0 becomes cell 100.
        cPos[mm]=vv[ll];

        nearI[mm]=-1;
        minD=Mathf.Infinity;
        // Linear search for the closest interior cell by squared distance; the strict '<' keeps
        // the lowest index on ties.
        for(rr=0; rr<nIC;rr++)
        {
          d=(cPos[mm]-cPos[rr]).sqrMagnitude;
          if(d<minD)
          {
            minD=d;
            nearI[mm]=rr;
          }
        }

        if(nearI[mm]>-1)
        { 
          pHood[  mm]=  pHood[  nearI[mm]];
          cDir[   mm]=  cDir[   nearI[mm]];
          HI[     mm]=  HI[     nearI[mm]];
          RBB[    mm]=  RBB[    nearI[mm]];
          LBB[    mm]=  LBB[    nearI[mm]];
          LABB[   mm]=  LABB[   nearI[mm]];
          LPBB[   mm]=  LPBB[   nearI[mm]];
        }
        else
        {
          pHood[  mm]= 0; 
          cDir[   mm]= Vector3.zero;
          HI[     mm]= false;
          RBB[    mm]= false;
          LBB[    mm]= false;
          LABB[   mm]= false;
          LPBB[   mm]= false;
        }

        // Exterior cells get no vHood value, and their neighbour slots stay -1 until the search
        // below.
        vHood[  mm]=  -1;

        blah[0]=-1; blah[1]=-1; blah[2]=-1; blah[3]=-1;
        iA[mm]=blah;
      }


      // For each exterior cell, three passes pick its three nearest other exterior cells, each
      // pass excluding the cell itself and earlier picks; slot 3 then links to the nearest
      // interior cell. Exclusion is by index, so a coincident vertex at distance zero can be
      // picked. With fewer than four exterior cells, later slots stay -1.
      for(mm=nIC; mm<nC; mm++)
      { int[] blah=(int[])iA[mm];

        nh=-1;    minD=Mathf.Infinity;
        for(rr=nIC; rr<nC; rr++)
        {
          if(rr!=mm)
          {
            d=(cPos[mm]-cPos[rr]).sqrMagnitude;
            if(d<minD)
            {
              minD=d;
              nh=rr;
            }
          }
        }
        blah[0]=nh; 

        nh=-1;    minD=Mathf.Infinity;
        for(rr=nIC; rr<nC; rr++)
        {
          if(rr!=mm && rr!=blah[0])
          {
            d=(cPos[mm]-cPos[rr]).sqrMagnitude;
            if(d<minD)
            {
              minD=d;
              nh=rr;
            }
          }
        }
        blah[1]=nh; 

        nh=-1;    minD=Mathf.Infinity;
        for(rr=nIC; rr<nC; rr++)
        {
          if(rr!=mm && rr!=blah[0] && rr!=blah[1])
          {
            d=(cPos[mm]-cPos[rr]).sqrMagnitude;
            if(d<minD)
            {
              minD=d;
              nh=rr;
            }
          }
        }
        blah[2]=nh;
        blah[3]=nearI[mm];

        iA[mm]=blah;    
        
      }
    
      // For interior cells, slot 3 read from the file is overwritten with the nearest exterior
      // cell, or -1 when nEC is 0. This links interior and exterior cells both ways.
      for(ll=0;ll<nIC;ll++)
      { int[] blah=(int[])iA[ll];
    
        nh=-1;    minD=Mathf.Infinity;
        for(mm=nIC; mm<nC; mm++)
        {
          d=(cPos[mm]-cPos[ll]).sqrMagnitude;
          if(d<minD)
          {
            minD=d;
            nh=mm;
          }
        }
        blah[3]=nh;    

        iA[ll]=blah;  
      }
     

      aF=new bool[nC];
      aT=new int[nC];
      daT=new int[nC];
      rT=new int[nC];
      rtR=new float[nC];
      dT=new int[nC];
      apd=new float[nC];
      apdR=new float[nC];
      apdRatio=new float[nC];
      cv=new float[nC];
      cvR=new float[nC];
      R=new int[nC];

      block=new bool[nC];
      fire=new bool[nC];
      aba=new bool[nC];
      apF=new bool[nC];
      cSize=new float[nC];
      cCol=new Color[nC];
      thrF=new bool[nC];
      cAP=new float[nC];
      cAPpre=new float[nC];

      NS=new bool[nC];
      S=new bool[nC];

      nearAa=new int[nC];
      nearAb=new int[nC];
      nearAc=new int[nC];
      nearAdistN=new float[nC];
      
      nearVa=new int[nC];
      nearVb=new int[nC];
      nearVc=new int[nC];
      nearVdistN=new float[nC];
              

      // Resting state: cAP, cAPpre, rtR and apdRatio start at 1, dT at -1, and the other timing
      // values at 0.
      for(ll=0;ll<nC;ll++)
      {
        cAP[ll]=1;
        cAPpre[ll]=1;
		    cSize[ll]=size;
		    cCol[ll]=col;
        aF[ll]=false;
        aT[ll]=0;
        daT[ll]=0;
        rT[ll]=0;
        dT[ll]=-1;
        rtR[ll]=1;
        apd[ll]=0;
        apdR[ll]=0;
        apdRatio[ll]=1;
        cv[ll]=0;
        cvR[ll]=0;
        block[ll]=false;
        fire[ll]=false;
        aba[ll]=false;
        apF[ll]=false;
        thrF[ll]=false;
        vTrig[ll]=false;

        // Region index by precedence HI, RBB, LBB, LABB, LPBB; a cell with none of these flags
        // keeps R = 0 from allocation.
        if(HI[ll])  R[ll]=15;
        else if(RBB[ll])  R[ll]=16;
        else if(LBB[ll])  R[ll]=17;
        else if(LABB[ll]) R[ll]=25;
        else if(LPBB[ll]) R[ll]=26;
     
        // Colour uses a different precedence from R, testing LABB and LPBB before LBB. LBB and
        // LPBB share cyan, and all other cells get the base colour col.
        if(HI[ll])        cCol[ll]=Color.magenta;
        else if(RBB[ll])  cCol[ll]=Color.yellow;
        else if(LABB[ll]) cCol[ll]=Color.green;
        else if(LPBB[ll]) cCol[ll]=Color.cyan;
        else if(LBB[ll])  cCol[ll]=Color.cyan;
        else              cCol[ll]=col;
            
 
        // Interior cells are marked S and exterior cells NS, so the two flags are always opposite.
        if(ll<nIC)  {S[ll]=true; NS[ll]=false;}
        else        {S[ll]=false;NS[ll]=true;}

        nearAa[ll]=0;
        nearAb[ll]=0;
        nearAc[ll]=0;
        nearAdistN[ll]=0;
        nearVa[ll]=0;
        nearVb[ll]=0;
        nearVc[ll]=0;
        nearVdistN[ll]=0;
      }

      
      // A limit just under 5 units scaled by glo.conv; with glo.conv = 2 this gives 9.98.
      maxD=4.99f*glo.conv;


      // nC entries are appended first so resetTscroll can assign by index. The arrays allocated on
      // the next line are then replaced by resetTscroll.
      for(ll=0;ll<nC;ll++) cAPpreA.Add(0);
      for(ll=0;ll<nC;ll++) cAPpreA[ll]=(float[])new float[glo.tScrollLength];
      resetTscroll();

      // Raised only after every array above is filled, so it serves as the ready signal.
      glo.loadedCT=true;
    }
  }
}
