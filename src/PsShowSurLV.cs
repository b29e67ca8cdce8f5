using UnityEngine;
/// <summary>
/// Colours the LV shell mesh each frame by averaging the activation colours of the six fibre
/// vertices mapped to each shell vertex, for the KCL and VH1 electrode sets.
/// </summary>
public class PsShowSurLV : MonoBehaviour
{
    Global glo;
    PsGlobal psGlo;
    LoadV lfV;//lv fiber
    PsLoadVSH pslfVSH;//ps lv fiber shell
    Mesh mesh;//
    Color[] cols;
    int vN;//lv fiber shell vertex number
    int v;//v=lv fiber shell psala sv
    int h1,h2,h3,h4,h5,h6;//fiber 6 vertex no. of fiber 6 vertex
    Color col1, col2, col3, col4, col5, col6;//vertex 6 color (6 vertex coupled to make a fiber)

    void Awake ()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        psGlo = GameObject.Find("/psScr").GetComponent<PsGlobal>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        pslfVSH = GameObject.Find("/psFiber/psV").GetComponent<PsLoadVSH>();
        // sharedMesh is edited in place, so every object using this mesh shows the same colours.
        mesh = GetComponent<MeshFilter>().sharedMesh;
        vN = mesh.vertexCount;
        cols = new Color[vN];
    }

    void LateUpdate ()
    {
        if (glo.go)
        {
            if (psGlo.psKCLhideLVap)//hide LV ap fibers & paint gray LV ap shell
            {
                // One-shot clear: the flag is reset below, so the shell is wiped once per request
                // and not every frame.
                for (v=0; v<vN; v++){cols[v]=Color.clear;}//clear color every vertex
                mesh.colors = cols;
                psGlo.psKCLhideLVap=false;
            }
            if (psGlo.psKCLVvisF)//position initiated, so I can re-paint color
            {
                // Only the first kcllvN shell vertices are repainted; any vertex past that count
                // keeps its last colour until a clear runs.
                for (v=0; v<pslfVSH.kcllvN; v++){
                    h1=pslfVSH.kcllvP1[v];h2=pslfVSH.kcllvP2[v];h3=pslfVSH.kcllvP3[v];h4=pslfVSH.kcllvP4[v];h5=pslfVSH.kcllvP5[v];h6=pslfVSH.kcllvP6[v];
                    // If none of the six fibre vertices is active the shell vertex goes clear, so
                    // resting tissue stays invisible.
                    if (lfV.apF[h1]||lfV.apF[h2]||lfV.apF[h3]||lfV.apF[h4]||lfV.apF[h5]||lfV.apF[h6])
                    {
                        if (lfV.apF[h1]){col1=lfV.cApCol[h1];}else{col1=Color.clear;}
                        if (lfV.apF[h2]){col2=lfV.cApCol[h2];}else{col2=Color.clear;}
                        if (lfV.apF[h3]){col3=lfV.cApCol[h3];}else{col3=Color.clear;}
                        if (lfV.apF[h4]){col4=lfV.cApCol[h4];}else{col4=Color.clear;}
                        if (lfV.apF[h5]){col5=lfV.cApCol[h5];}else{col5=Color.clear;}
                        if (lfV.apF[h6]){col6=lfV.cApCol[h6];}else{col6=Color.clear;}
                        // Inactive members count as clear, so partial activation fades the colour.
                        // Example: 3 of 6 active red (1,0,0,1) gives (0.5,0,0,0.5).
                        cols[v]=(col1+col2+col3+col4+col5+col6)/6;
                    }
                    else {cols[v]=Color.clear;}
                }
                // Mesh.colors takes a copy of the array, so it must be assigned again after each
                // repaint.
                mesh.colors = cols;
            }

            // The VH1 block runs after KCL and writes the same cols and mesh, so when both are
            // visible the VH1 paint is what shows.
            if (psGlo.psVH1hideLVap)//hide LV ap fibers & paint gray VH1 shell
            {
                for (v=0; v<vN; v++){cols[v]=Color.clear;}//clear color every vertex
                mesh.colors = cols;
                psGlo.psVH1hideLVap=false;
            }
            if (psGlo.psVH1VvisF)//position initiated, so I can re-paint color
            {
                for (v=0; v<pslfVSH.vh1lvN; v++){
                    h1=pslfVSH.vh1lvP1[v];h2=pslfVSH.vh1lvP2[v];h3=pslfVSH.vh1lvP3[v];h4=pslfVSH.vh1lvP4[v];h5=pslfVSH.vh1lvP5[v];h6=pslfVSH.vh1lvP6[v];
                    if (lfV.apF[h1]||lfV.apF[h2]||lfV.apF[h3]||lfV.apF[h4]||lfV.apF[h5]||lfV.apF[h6])
                    {
                        if (lfV.apF[h1]){col1=lfV.cApCol[h1];}else{col1=Color.clear;}
                        if (lfV.apF[h2]){col2=lfV.cApCol[h2];}else{col2=Color.clear;}
                        if (lfV.apF[h3]){col3=lfV.cApCol[h3];}else{col3=Color.clear;}
                        if (lfV.apF[h4]){col4=lfV.cApCol[h4];}else{col4=Color.clear;}
                        if (lfV.apF[h5]){col5=lfV.cApCol[h5];}else{col5=Color.clear;}
                        if (lfV.apF[h6]){col6=lfV.cApCol[h6];}else{col6=Color.clear;}
                        cols[v]=(col1+col2+col3+col4+col5+col6)/6;
                    }
                    else {cols[v]=Color.clear;}
                }
                mesh.colors = cols;
            }
        }
    }
}
