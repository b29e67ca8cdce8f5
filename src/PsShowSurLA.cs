/*
 * Colours the vertices of this object's mesh each frame while glo.go is true. A one-shot request
 * clears every vertex, and while psKCLAvisF is true each listed vertex is recoloured. That colour
 * comes from six indices stored for the vertex in PsLoadASH: each index whose apF entry is set
 * adds its cApCol colour, each unset one adds clear, and the sum is divided by six.
 */
using UnityEngine;

public class PsShowSurLA : MonoBehaviour
{

    Global glo;
    PsGlobal psGlo;
    LoadA lfA;
    PsLoadASH pslfASH;

    Mesh mesh;

    Color[] cols;

    int vN, v, h1, h2, h3, h4, h5, h6;

    Color col1, col2, col3, col4, col5, col6;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        psGlo = GameObject.Find("/psScr").GetComponent<PsGlobal>();

        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        pslfASH = GameObject.Find("/psFiber/psA").GetComponent<PsLoadASH>();

        // sharedMesh is the mesh asset itself, so colours written here also show on every other
        // object that uses the same mesh.
        mesh = GetComponent<MeshFilter>().sharedMesh;
        vN = mesh.vertexCount;

        cols = new Color[vN];
    }

    void Update()
    {
        if (glo.go)
        {

            // One-shot: all vertices become clear, and the flag is reset so this happens once per
            // request.
            if (psGlo.psKCLhideLAap)
            {
                for (v = 0; v < vN; v++)
                {
                    cols[v] = Color.clear;
                }
                mesh.colors = cols;
                psGlo.psKCLhideLAap = false;
            }


            if (psGlo.psKCLAvisF)
            {
                // Loops over kcllaN rows rather than vN, so kcllaN must not exceed the vertex
                // count. Vertices past kcllaN keep whatever colour they had.
                for (v = 0; v < pslfASH.kcllaN; v++)
                {
                    h1 = pslfASH.kcllaP1[v];
                    h2 = pslfASH.kcllaP2[v];
                    h3 = pslfASH.kcllaP3[v];
                    h4 = pslfASH.kcllaP4[v];
                    h5 = pslfASH.kcllaP5[v];
                    h6 = pslfASH.kcllaP6[v];

                    if (lfA.apF[h1] || lfA.apF[h2] || lfA.apF[h3] || lfA.apF[h4] || lfA.apF[h5] || lfA.apF[h6])
                    {
                        if (lfA.apF[h1]) { col1 = lfA.cApCol[h1]; } else { col1 = Color.clear; }
                        if (lfA.apF[h2]) { col2 = lfA.cApCol[h2]; } else { col2 = Color.clear; }
                        if (lfA.apF[h3]) { col3 = lfA.cApCol[h3]; } else { col3 = Color.clear; }
                        if (lfA.apF[h4]) { col4 = lfA.cApCol[h4]; } else { col4 = Color.clear; }
                        if (lfA.apF[h5]) { col5 = lfA.cApCol[h5]; } else { col5 = Color.clear; }
                        if (lfA.apF[h6]) { col6 = lfA.cApCol[h6]; } else { col6 = Color.clear; }
                        // The divisor stays 6 even when some sources are off. For example, with
                        // only h1 set to (1,0,0,1), the result is (1/6,0,0,1/6).
                        cols[v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6f;
                    }
                    else
                    {
                        cols[v] = Color.clear;
                    }
                }
                mesh.colors = cols;
            }
        }
    }
}
