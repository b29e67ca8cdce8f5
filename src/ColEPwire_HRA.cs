/*
 * Colours a wire mesh per vertex, with indices 547 to 564 and 571 to 649 black and the rest green.
 * While glo.animEPwHRA is set, it reveals vertices in index order as glo.T passes epWireHRAst +
 * floor(v * EPWdtHRA), leaves the rest transparent, and clears the flag after the last vertex's
 * time.
 */
using UnityEngine;

[ExecuteInEditMode]

public class ColEPwire_HRA : MonoBehaviour
{
  private Global glo;
  private Mesh mesh;
  private Color[] cols;
  private int vN;
  private int v;

	void Start ()
  {
    glo = GameObject.Find("/Scr").GetComponent<Global>();
    mesh = gameObject.GetComponent<MeshFilter>().sharedMesh;
    vN = mesh.vertexCount;
    cols = new Color[vN];
    for (v = 0; v < vN; v++)
    {
      if (
          (v >= 547 && v <= 564) || 
          (v >= 571 && v <= 649)
        )
      {
        cols[v] = Color.black;
      }
      else cols[v] = Color.green;
    }
    mesh.colors = cols;
  }

	
	void LateUpdate ()
  {
		if (glo.animEPwHRA)
    {
      for (v = 0; v < vN; v++)
      {
        // E.g. EPWdtHRA 0.25 delays vertex 6 by floor(1.5) = 1 step of T after epWireHRAst.
        if (glo.T >= glo.epWireHRAst + Mathf.FloorToInt(v * glo.EPWdtHRA))
        {
          if (
          (v >= 547 && v <= 564) || 
          (v >= 571 && v <= 649)
        )
        {
            cols[v] = Color.black;
          }
          else
            cols[v] = Color.green;
        }
        else
        {
          cols[v] = new Color(0f, 0f, 0f, 0f);
        }
      }
      if (glo.T > glo.epWireHRAst + Mathf.FloorToInt(vN * glo.EPWdtHRA)) glo.animEPwHRA = false;
      mesh.colors = cols;
    }
	}
}
