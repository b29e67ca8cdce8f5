/*
 * Fills per-row index tables for a set of surface meshes, which other components read through this
 * class's public int arrays. Awake first resolves the Global, LoadV and LoadF components. If
 * Global.loadDataF is set, it parses five text resources whose rows each hold eight integers, and
 * then sets Global.loadedVSH. If Global.calcHoodDataF is set, it fills the remaining tables by
 * brute-force nearest-point searches from mesh vertices. Because of ExecuteInEditMode, this Awake
 * work also runs in the editor, not only in play mode.
 */
using UnityEngine;
using System.Text;

[ExecuteInEditMode]
public class LoadVSH : MonoBehaviour {
  /// <summary>
  /// Neighbour tables indexed by mesh vertex. vP1..vP6 hold, per vertex, the six nearest LoadV
  /// points in nearest-first order; vbP1..vbP8 hold eight. lvvP1 and rvvP1 hold one nearest
  /// axis-mesh vertex index each.
  /// </summary>
  public int[]
    vP1,vP2,vP3,vP4,vP5,vP6,
    vbP1,vbP2,vbP3,vbP4,vbP5,vbP6,vbP7,vbP8,
    lvvP1,
    rvvP1;
  
  public int w1N;
  public int[] w1P1,w1P2,w1P3,w1P4,w1P5,w1P6,w1P7,w1P8;

  /// <summary>
  /// Each group is a row count plus eight column arrays of that length; element c of P1..P8 holds
  /// the eight integers from data row c of the matching resource.
  /// </summary>
  public int w1aN;
  public int[] w1aP1,w1aP2,w1aP3,w1aP4,w1aP5,w1aP6,w1aP7,w1aP8;
  
  public int w1lN;
  public int[] w1lP1,w1lP2,w1lP3,w1lP4,w1lP5,w1lP6,w1lP7,w1lP8;

  public int w1sN;
  public int[] w1sP1,w1sP2,w1sP3,w1sP4,w1sP5,w1sP6,w1sP7,w1sP8;

  public int w3lN;
  public int[] w3lP1,w3lP2,w3lP3,w3lP4,w3lP5,w3lP6,w3lP7,w3lP8;

  public int w3pN;
  public int[] w3pP1,w3pP2,w3pP3,w3pP4,w3pP5,w3pP6,w3pP7,w3pP8;
  
  /// <summary>
  /// Resolved once in Awake; Vhood and VBhood read lfV.nC and lfV.cPos, so lfV must be set before
  /// they run.
  /// </summary>
  Global glo;
  LoadV lfV;
  LoadF loF;

  // Use this for initialization
  void Awake() {
    // Resources.Load paths, relative to a Resources folder and given without a file extension.
    string wire1apex = "v/wire_1_apex_vhood";
    string wire1lat = "v/wire_1_lat_vhood";
    string wire1sept = "v/wire_1_sept_vhood";
    string wire3lat = "v/wire_3_lat_vhood";
    string wire3post = "v/wire_3_post_vhood";

    // GameObject.Find returns null when no active object has the name, so a missing "Scr" or
    // "/Fiber/V" object makes GetComponent throw here, before any flag is checked.
    glo = GameObject.Find("Scr").GetComponent<Global>();
    lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
    loF = GameObject.Find("Scr").GetComponent<LoadF>();

    if (glo.loadDataF) {
      // The row count comes from LoadF.noSamples; the loop below assumes the file holds at least
      // that many data rows after its first line.
      w1aN = loF.noSamples(wire1apex);
      w1aP1 = new int[w1aN]; w1aP2 = new int[w1aN]; w1aP3 = new int[w1aN]; w1aP4 = new int[w1aN];
      w1aP5 = new int[w1aN]; w1aP6 = new int[w1aN]; w1aP7 = new int[w1aN]; w1aP8 = new int[w1aN];
      // A missing resource makes the cast yield null, so reading .bytes throws.
      byte[] b = ((TextAsset)Resources.Load(wire1apex)).bytes;
      // The first line is skipped as a header: nextNewLine gives the byte count to step over, and
      // start then points at the first data row.
      int c, start = 0, num = loF.nextNewLine(b, start);
      start += num;
      for(c=0;c<w1aN;c++){
        // Each field is read the same way. The returned count is both the length of the slice
        // decoded as ASCII and the amount start advances, so start always lands where the next
        // field begins. int.Parse throws on any non-integer text, which aborts the rest of Awake.
        num = loF.nextSpace(b,start);
        w1aP1[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP2[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP3[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP4[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP5[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP6[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1aP7[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        // The eighth field ends at the line break rather than a space, so nextNewLine is used here
        // to carry start onto the next row.
        num = loF.nextNewLine(b,start);
        w1aP8[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
      }

      // The same header-skip and eight-column parse is repeated for each remaining resource; b and
      // start are reset so each file is parsed from its own start.
      w1lN = loF.noSamples(wire1lat);
      w1lP1 = new int[w1lN]; w1lP2 = new int[w1lN]; w1lP3 = new int[w1lN]; w1lP4 = new int[w1lN];
      w1lP5 = new int[w1lN]; w1lP6 = new int[w1lN]; w1lP7 = new int[w1lN]; w1lP8 = new int[w1lN];
      b = ((TextAsset)Resources.Load(wire1lat)).bytes;
      start = 0;num = loF.nextNewLine(b,start);
      start += num;
      for(c=0;c<w1lN;c++){
        num = loF.nextSpace(b,start);
        w1lP1[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP2[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP3[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP4[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP5[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP6[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1lP7[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextNewLine(b,start);
        w1lP8[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
      }

      w1sN = loF.noSamples(wire1sept);
      w1sP1 = new int[w1sN]; w1sP2 = new int[w1sN]; w1sP3 = new int[w1sN]; w1sP4 = new int[w1sN];
      w1sP5 = new int[w1sN]; w1sP6 = new int[w1sN]; w1sP7 = new int[w1sN]; w1sP8 = new int[w1sN];
      b = ((TextAsset)Resources.Load(wire1sept)).bytes;
      start = 0;num = loF.nextNewLine(b,start);
      start += num;
      for(c=0;c<w1sN;c++){
        num = loF.nextSpace(b,start);
        w1sP1[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP2[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP3[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP4[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP5[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP6[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w1sP7[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextNewLine(b,start);
        w1sP8[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
      }

      w3lN = loF.noSamples(wire3lat);
      w3lP1 = new int[w3lN]; w3lP2 = new int[w3lN]; w3lP3 = new int[w3lN]; w3lP4 = new int[w3lN];
      w3lP5 = new int[w3lN]; w3lP6 = new int[w3lN]; w3lP7 = new int[w3lN]; w3lP8 = new int[w3lN];
      b = ((TextAsset)Resources.Load(wire3lat)).bytes;
      start = 0;num = loF.nextNewLine(b,start);
      start += num;
      for(c=0;c<w3lN;c++){
        num = loF.nextSpace(b,start);
        w3lP1[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP2[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP3[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP4[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP5[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP6[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3lP7[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextNewLine(b,start);
        w3lP8[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
      }

      w3pN = loF.noSamples(wire3post);
      w3pP1 = new int[w3pN]; w3pP2 = new int[w3pN]; w3pP3 = new int[w3pN]; w3pP4 = new int[w3pN];
      w3pP5 = new int[w3pN]; w3pP6 = new int[w3pN]; w3pP7 = new int[w3pN]; w3pP8 = new int[w3pN];
      b = ((TextAsset)Resources.Load(wire3post)).bytes;
      start = 0;num = loF.nextNewLine(b,start);
      start += num;
      for(c=0;c<w3pN;c++){
        num = loF.nextSpace(b,start);
        w3pP1[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP2[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP3[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP4[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP5[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP6[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextSpace(b,start);
        w3pP7[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
        num = loF.nextNewLine(b,start);
        w3pP8[c] = int.Parse(Encoding.ASCII.GetString(b,start,num));
        start += num;
      }

      // Set only after all five files are parsed; an exception in any earlier parse leaves it
      // unset.
      glo.loadedVSH = true;
    }
    // Independent of loadDataF: the neighbour tables can be computed with or without the file
    // data.
    if(glo.calcHoodDataF){
      Vhood();
      VBhood();
      LVaxisHood();
      RVaxisHood();
    }

  } 
  
  /// <summary>
  /// For every vertex of the mesh on "EP/Sur/V", picks the six nearest LoadV points by repeated
  /// selection. Each pass rescans all nC points and skips those already chosen, so the cost is
  /// about 6 × vertexCount × nC distance tests.
  /// </summary>
  void Vhood(){
    // sharedMesh.vertices are the mesh's local coordinates, and no transform is applied, so the
    // distances compare them directly with lfV.cPos values.
    Mesh epiMesh = GameObject.Find("EP/Sur/V").GetComponent<MeshFilter>().sharedMesh;
    int noVertices1 = epiMesh.vertexCount, t,j,minpos;
    float mindis,dis;
    Vector3[] vs1 = epiMesh.vertices; Vector3 v, w;
    vP1 = new int[noVertices1]; vP2 = new int[noVertices1]; vP3 = new int[noVertices1];
    vP4 = new int[noVertices1]; vP5 = new int[noVertices1]; vP6 = new int[noVertices1];
    for(t=0;t<noVertices1;t++){
      v=vs1[t];
      // Squared distance gives the same order as true distance without a square root; for example,
      // distances 1, 2 and 3 compare as 1, 4 and 9. Strict < keeps the lowest index on ties.
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      // The first nC entries of lfV.cPos are searched; with nC of zero, every slot stays 0.
      vP1[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      // Excluding earlier picks keeps the indices distinct while enough points remain. With nC =
      // 3, vP1..vP3 get the three points, but no candidate passes the filter for later passes, so
      // vP4..vP6 keep the reset value 0.
      for(j=0;j<lfV.nC;j++)if(j!=vP1[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vP2[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vP1[t] && j!=vP2[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vP3[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vP1[t] && j!=vP2[t]  && j!=vP3[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vP4[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vP1[t] && j!=vP2[t]  && j!=vP3[t] && j!=vP4[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vP5[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vP1[t] && j!=vP2[t]  && j!=vP3[t] && j!=vP4[t] && j!=vP5[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vP6[t]=minpos;
    }
  }

  /// <summary>
  /// The same selection as Vhood, run on the "EP/Sur/Vb" mesh with eight nearest LoadV points per
  /// vertex, filling vbP1..vbP8 nearest first. The same rule holds for small nC: once fewer than
  /// eight candidates remain, the extra slots are 0.
  /// </summary>
  void VBhood(){
    Mesh epiMesh = GameObject.Find("EP/Sur/Vb").GetComponent<MeshFilter>().sharedMesh;
    int noVertices1 = epiMesh.vertexCount, t,j,minpos;
    float mindis,dis;
    Vector3[] vs1 = epiMesh.vertices; Vector3 v, w;
    vbP1 = new int[noVertices1]; vbP2 = new int[noVertices1]; vbP3 = new int[noVertices1];
    vbP4 = new int[noVertices1]; vbP5 = new int[noVertices1]; vbP6 = new int[noVertices1];
    vbP7 = new int[noVertices1]; vbP8 = new int[noVertices1];
    for(t=0;t<noVertices1;t++){
      v=vs1[t];
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP1[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP2[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP3[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t]  && j!=vbP3[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP4[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t]  && j!=vbP3[t] && j!=vbP4[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP5[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t]  && j!=vbP3[t] && j!=vbP4[t] && j!=vbP5[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP6[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t] && j!=vbP3[t] && j!=vbP4[t] && j!=vbP5[t] && j!=vbP6[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP7[t]=minpos;
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<lfV.nC;j++)if(j!=vbP1[t] && j!=vbP2[t] && j!=vbP3[t] && j!=vbP4[t] && j!=vbP5[t] && j!=vbP6[t] && j!=vbP7[t]){
        w=lfV.cPos[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      vbP8[t]=minpos;
    }
  }
  
  /// <summary>
  /// For each "EP/Sur/Vb" vertex, stores the index of the nearest vertex of the "CON/LV_axis" mesh,
  /// compared in raw local coordinates.
  /// </summary>
  void LVaxisHood(){
    Mesh epiMesh = GameObject.Find("EP/Sur/Vb").GetComponent<MeshFilter>().sharedMesh;
    int noVertices1 = epiMesh.vertexCount, t,j,minpos;
    float mindis,dis;
    Vector3[] vs1 = epiMesh.vertices; Vector3 v, w;
    Mesh apexMesh = GameObject.Find("CON/LV_axis").GetComponent<MeshFilter>().sharedMesh;
    int noVertices2 = apexMesh.vertexCount;
    Vector3[] vs2 = apexMesh.vertices;
    lvvP1 = new int[noVertices1];
    for(t=0;t<noVertices1;t++){
      v=vs1[t];
      minpos=0;mindis=Mathf.Infinity;
      // This is a single nearest-point pass. If the axis mesh has no vertices, every entry is 0.
      for(j=0;j<noVertices2;j++){
        w=vs2[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      lvvP1[t]=minpos;
    }
  }

  /// <summary>
  /// Mirrors LVaxisHood against the "CON/RV_axis" mesh; both loop over the same Vb vertices, so
  /// lvvP1 and rvvP1 have equal length and share vertex indexing.
  /// </summary>
  void RVaxisHood(){
    Mesh epiMesh = GameObject.Find("EP/Sur/Vb").GetComponent<MeshFilter>().sharedMesh;
    int noVertices1 = epiMesh.vertexCount, t,j,minpos;
    float mindis,dis;
    Vector3[] vs1 = epiMesh.vertices; Vector3 v, w;
    Mesh apexMesh = GameObject.Find("CON/RV_axis").GetComponent<MeshFilter>().sharedMesh;
    int noVertices2 = apexMesh.vertexCount;
    Vector3[] vs2 = apexMesh.vertices;
    rvvP1 = new int[noVertices1];
    for(t=0;t<noVertices1;t++){
      v=vs1[t];
      minpos=0;mindis=Mathf.Infinity;
      for(j=0;j<noVertices2;j++){
        w=vs2[j];
        dis=(v-w).sqrMagnitude;
        if(dis<mindis){mindis=dis;minpos=j;}
      }
      // On equal distances, the lowest axis-vertex index is kept.
      rvvP1[t]=minpos;
    }
  }


}
