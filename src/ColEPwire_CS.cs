/*
 * Colours the CS wire mesh per vertex and animates it appearing in vertex-index order. Start
 * paints every vertex: indices above 1098 transparent, the listed index ranges black and all
 * others cyan. While glo.animEPwCS is set, LateUpdate repeats that painting only for vertices
 * whose time has come and leaves the rest fully transparent. It then clears the flag once glo.T
 * passes the time of the last vertex. Colours are written to sharedMesh, so every object using
 * that mesh shows them, and ExecuteInEditMode makes the callbacks run in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]

public class ColEPwire_CS : MonoBehaviour {

	private Global glo;
	private Mesh mesh;
  private Color[] cols;
  private int vN;
  private int v;

	void Start () {
    glo = GameObject.Find("/Scr").GetComponent<Global>();
    mesh = gameObject.GetComponent<MeshFilter>().sharedMesh;
    vN = mesh.vertexCount;
    cols = new Color[vN];
    for (v = 0; v < vN; v++) 
    {
      if (v > 1098)  // base of SA ring illdefined
      {
        cols[v] = Color.clear;
      }
      else if (
        (v >= 763 && v <= 774) ||       // 2r3s1 
        (v >= 781 && v <= 792) ||       // 2r3s2
        (v >= 853 && v <= 864) ||       // 2r3s3 
        (v >= 871 && v <= 882) ||       // 2r3s4
        (v >= 925 && v <= 936) ||       // 2r3s5
        (v >= 943 && v <= 954) ||       // 2r3s6 
        (v >= 997 && v <= 1008) ||       // 2r3s7 
        (v >= 1015 && v <= 1026) ||       // 2r3s8
        (v >= 1069 && v <= 1080) ||       // 2r3s9 
        (v >= 1087 && v <= 1098)      // 2r3s10
      ) cols[v] = Color.black;
      else cols[v] = Color.cyan;
    }
    mesh.colors = cols;
  }
	
	// Update is called once per frame
	void LateUpdate () {
		if (glo.animEPwCS)
    {
      for (v = 0; v < vN; v++)
      {
        if (v > 1098)  // base of SA ring illdefined
        {
          cols[v] = Color.clear;
        }
        else if (glo.T >= glo.epWireCSst + Mathf.FloorToInt(v * glo.EPWdtCS))
        {
          if (
            (v >= 763 && v <= 774) ||       // 2r3s1 
            (v >= 781 && v <= 792) ||       // 2r3s2
            (v >= 853 && v <= 864) ||       // 2r3s3 
            (v >= 871 && v <= 882) ||       // 2r3s4
            (v >= 925 && v <= 936) ||       // 2r3s5
            (v >= 943 && v <= 954) ||       // 2r3s6 
            (v >= 997 && v <= 1008) ||       // 2r3s7 
            (v >= 1015 && v <= 1026) ||       // 2r3s8
            (v >= 1069 && v <= 1080) ||       // 2r3s9 
            (v >= 1087 && v <= 1098)      // 2r3s10
          ) cols[v] = Color.black;
          else cols[v] = Color.cyan;
        }
        else
        {
          cols[v] = new Color(0f, 0f, 0f, 0f);
        }
      }
      if (glo.T > glo.epWireCSst + Mathf.FloorToInt(vN * glo.EPWdtCS)) glo.animEPwCS = false;
      mesh.colors = cols;
    }
	}
}
