/*
 * Colours a wire mesh per vertex, with the listed index ranges black and the rest yellow. While
 * glo.animEPwHIS is set, it reveals vertices in index order, keeps those not yet reached fully
 * transparent, and clears the flag once glo.T passes the time of the last vertex. Writing to
 * sharedMesh changes the colours of every object that uses that mesh.
 */
using UnityEngine;

[ExecuteInEditMode]

public class ColEPwire_HIS : MonoBehaviour {

  private Global glo;
  private Mesh mesh;
  private Color[] cols;
  private int vN;
  private int v;

  // Use this for initialization
  void Start () {
    glo = GameObject.Find("/Scr").GetComponent<Global>();
    mesh = gameObject.GetComponent<MeshFilter>().sharedMesh;
    vN = mesh.vertexCount;
    cols = new Color[vN];
    for (v = 0; v < vN; v++)
    {
      if (
          (v >= 463 && v <= 480) ||     
          (v >= 487 && v <= 504) ||     
          (v >= 535 && v <= 552) ||     
          (v >= 559 && v <= 576) ||      
          (v >= 607 && v <= 624) || 
          (v >= 631 && v <= 709)
        )
      {
        cols[v] = Color.black;
      }
      else cols[v] = Color.yellow;
    }
    mesh.colors = cols;
  }


  // Update is called once per frame
  void LateUpdate () {
    if (glo.animEPwHIS)
    {
      for (v = 0; v < vN; v++)
      {
        if (glo.T >= glo.epWireHISst + Mathf.FloorToInt(v * glo.EPWdtHIS))
        {
          if (
          (v >= 463 && v <= 480) ||     
          (v >= 487 && v <= 504) ||     
          (v >= 535 && v <= 552) ||     
          (v >= 559 && v <= 576) ||      
          (v >= 607 && v <= 624) ||
          (v >= 631 && v <= 709)
        )
        {
            cols[v] = Color.black;
          }
          else
            cols[v] = Color.yellow;
        }
        else
        {
          cols[v] = new Color(0f, 0f, 0f, 0f);
        }
      }
      // The loop runs before this check, so the frame that clears the flag still writes the fully
      // revealed colours.
      if (glo.T > glo.epWireHISst + Mathf.FloorToInt(vN * glo.EPWdtHIS)) glo.animEPwHIS = false;
      mesh.colors = cols;
    }
  }
}
