/*
 * Computes per-vertex colors for this mesh each frame. Through the rabP1–rabP6 arrays of LoadASH
 * it links every vertex to six element indices, then reads those indices' flags and colors from
 * LoadA; both components live on /Fiber/A. Global on /Scr holds the controls. go enables the
 * script, hideRAbap asks for one reset to transparent, and aVisF enables the pass. apMapF,
 * aIsoMapF and aVoltMapF, tried in that order, select the colors used. The result is written into
 * the shared mesh.
 */
using UnityEngine;

public class ShowMapRAb : MonoBehaviour
{
    /// <summary>
    /// Looked up in Awake to reach both LoadA and LoadASH, which this code expects on the same
    /// object.
    /// </summary>
    private GameObject lA;

    private Global glo;
    private LoadA lfA;
    private LoadASH lfASH;

    private Mesh mesh;
    /// <summary>
    /// Length equals the vertex count at Awake; it is rewritten in place and passed whole to
    /// mesh.colors.
    /// </summary>
    private Color[] cols;

    private int vN;

    private int v;
    private int h1;
    private int h2;
    private int h3;
    private int h4;
    private int h5;
    private int h6;

    private Color col1;
    private Color col2;
    private Color col3;
    private Color col4;
    private Color col5;
    private Color col6;

    void Awake()
    {
        // If either root path is missing, Find returns null and the chained GetComponent throws,
        // so /Scr and /Fiber/A must exist at load.
        glo = GameObject.Find("/Scr").GetComponent<Global>();

        lA = GameObject.Find("/Fiber/A");
        lfA = lA.GetComponent<LoadA>();
        lfASH = lA.GetComponent<LoadASH>();

        // sharedMesh changes affect all objects referencing this mesh; the vertex count is read
        // only here.
        mesh = GetComponent<MeshFilter>().sharedMesh;
        vN = mesh.vertexCount;
        cols = new Color[vN];
    }

    void Update()
    {
        if (glo.go)
        {
            // Sets every vertex transparent and uploads, then clears the flag so this happens once
            // per request. Running before the aVisF block lets a same-frame repaint overwrite it.
            if (glo.hideRAbap)
            {
                v = 0;

                while (v < vN)
                {
                    cols[v] = Color.clear;
                    v++;
                }

                mesh.colors = cols;
                glo.hideRAbap = false;
            }
            if (glo.aVisF)
            {
                // Position v of rabP1–rabP6 gives the six indices, so those arrays need vN entries
                // with values inside the LoadA arrays, else an IndexOutOfRangeException is thrown.
                // If no mode flag is set, cols[v] stays as it was.
                for (v = 0; v < vN; v++)
                {
                    h1 = lfASH.rabP1[v];
                    h2 = lfASH.rabP2[v];
                    h3 = lfASH.rabP3[v];
                    h4 = lfASH.rabP4[v];
                    h5 = lfASH.rabP5[v];
                    h6 = lfASH.rabP6[v];

                    // abe hits give black only with showABL on; aba hits give black always. After
                    // that, any apF hit averages cApCol, and no hit clears the vertex.
                    if (glo.apMapF)
                    {
                        if (glo.showABL && (lfA.abe[h1] || lfA.abe[h2] || lfA.abe[h3] || lfA.abe[h4] || lfA.abe[h5] || lfA.abe[h6]))
                        {
                            cols[v] = Color.black;
                        }
                        else if (lfA.aba[h1] || lfA.aba[h2] || lfA.aba[h3] || lfA.aba[h4] || lfA.aba[h5] || lfA.aba[h6])
                        {
                            cols[v] = Color.black;
                        }
                        else if (lfA.apF[h1] || lfA.apF[h2] || lfA.apF[h3] || lfA.apF[h4] || lfA.apF[h5] || lfA.apF[h6])
                        {
                            if (lfA.apF[h1])
                                col1 = lfA.cApCol[h1];
                            else
                                col1 = Color.clear;

                            if (lfA.apF[h2])
                                col2 = lfA.cApCol[h2];
                            else
                                col2 = Color.clear;

                            if (lfA.apF[h3])
                                col3 = lfA.cApCol[h3];
                            else
                                col3 = Color.clear;

                            if (lfA.apF[h4])
                                col4 = lfA.cApCol[h4];
                            else
                                col4 = Color.clear;

                            if (lfA.apF[h5])
                                col5 = lfA.cApCol[h5];
                            else
                                col5 = Color.clear;

                            if (lfA.apF[h6])
                                col6 = lfA.cApCol[h6];
                            else
                                col6 = Color.clear;

                            // The divisor is fixed at 6, so clear inputs lower both color and
                            // alpha. Six flagged indices all at (0,0,1,1) keep (0,0,1,1), while
                            // one alone gives about (0,0,0.17,0.17).
                            cols[v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6;
                        }
                        else
                            cols[v] = Color.clear;
                    }

                    else if (glo.aIsoMapF)
                    {
                        if (glo.showABL && (lfA.abe[h1] || lfA.abe[h2] || lfA.abe[h3] || lfA.abe[h4] || lfA.abe[h5] || lfA.abe[h6]))
                        {
                            cols[v] = Color.black;
                        }
                        else if (lfA.aba[h1] || lfA.aba[h2] || lfA.aba[h3] || lfA.aba[h4] || lfA.aba[h5] || lfA.aba[h6])
                        {
                            cols[v] = Color.black;
                        }
                        else
                        {
                            // With no any-flag test before averaging, six unset cIsoColF entries
                            // produce six clear terms and a transparent vertex.
                            if (lfA.cIsoColF[h1])
                                col1 = lfA.cIsoCol[h1];
                            else
                                col1 = Color.clear;

                            if (lfA.cIsoColF[h2])
                                col2 = lfA.cIsoCol[h2];
                            else
                                col2 = Color.clear;

                            if (lfA.cIsoColF[h3])
                                col3 = lfA.cIsoCol[h3];
                            else
                                col3 = Color.clear;

                            if (lfA.cIsoColF[h4])
                                col4 = lfA.cIsoCol[h4];
                            else
                                col4 = Color.clear;

                            if (lfA.cIsoColF[h5])
                                col5 = lfA.cIsoCol[h5];
                            else
                                col5 = Color.clear;

                            if (lfA.cIsoColF[h6])
                                col6 = lfA.cIsoCol[h6];
                            else
                                col6 = Color.clear;

                            cols[v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6;
                        }
                    }

                    else if (glo.aVoltMapF)
                    {
                        if (glo.showABL && (lfA.abe[h1] || lfA.abe[h2] || lfA.abe[h3] || lfA.abe[h4] || lfA.abe[h5] || lfA.abe[h6]))
                        {
                            cols[v] = Color.black;
                        }
                        else if (lfA.aba[h1] || lfA.aba[h2] || lfA.aba[h3] || lfA.aba[h4] || lfA.aba[h5] || lfA.aba[h6])
                        {
                            cols[v] = Color.black;
                        }
                        else
                        {
                            // Same scheme as the Iso branch, reading cVoltColF and cVoltCol
                            // instead.
                            if (lfA.cVoltColF[h1])
                                col1 = lfA.cVoltCol[h1];
                            else
                                col1 = Color.clear;

                            if (lfA.cVoltColF[h2])
                                col2 = lfA.cVoltCol[h2];
                            else
                                col2 = Color.clear;

                            if (lfA.cVoltColF[h3])
                                col3 = lfA.cVoltCol[h3];
                            else
                                col3 = Color.clear;

                            if (lfA.cVoltColF[h4])
                                col4 = lfA.cVoltCol[h4];
                            else
                                col4 = Color.clear;

                            if (lfA.cVoltColF[h5])
                                col5 = lfA.cVoltCol[h5];
                            else
                                col5 = Color.clear;

                            if (lfA.cVoltColF[h6])
                                col6 = lfA.cVoltCol[h6];
                            else
                                col6 = Color.clear;

                            cols[v] = (col1 + col2 + col3 + col4 + col5 + col6) / 6;
                        }
                    }
                }

                // Applied after the loop, so the mesh receives the full array every frame aVisF is
                // set.
                mesh.colors = cols;
            }
        }
    }
}
