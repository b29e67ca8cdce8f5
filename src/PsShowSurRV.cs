/*
 * Tints a shell mesh every frame from per-fiber flags and colors in LoadV, using six-index lists
 * from PsLoadVSH for two shell sets, KCL and VH1. A hide request in PsGlobal blanks every vertex
 * once and is then reset. The vis flags are never reset here, so the recoloring repeats every
 * frame while they stay set. Both passes write into one shared cols buffer and upload it to the
 * mesh.
 */
using UnityEngine;
public class PsShowSurRV : MonoBehaviour
{
    Global glo;
    PsGlobal psGlo;
    LoadV lfV;//v fiber
    PsLoadVSH pslfVSH;//ps v fiber shell
    Mesh mesh;//
    Color[] cols;
    int vN;//v fiber shell vertex number
    int v;//ps v fiber shell vertex sv
    int h1,h2,h3,h4,h5,h6;//v fibers 6 vertex no.
    Color col1, col2, col3, col4, col5, col6;// v fiber 6 vertex col

    void Awake ()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        psGlo = GameObject.Find("/psScr").GetComponent<PsGlobal>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
        pslfVSH = GameObject.Find("/psFiber/psV").GetComponent<PsLoadVSH>();
        // sharedMesh is the mesh asset itself, so these color writes show on every object that
        // uses this mesh, not on a per-object copy.
        mesh = GetComponent<MeshFilter>().sharedMesh;
        vN = mesh.vertexCount;
        // mesh.colors only accepts an array whose length matches the vertex count, so the buffer
        // is sized from vertexCount once and then reused.
        cols = new Color[vN];
    }

    /// <summary>
    /// LateUpdate runs after every Update of the frame, so it sees apF and cApCol after any
    /// Update-time writes, such as the scar marking in PsSimControl.
    /// </summary>
    void LateUpdate ()
    {
        if (glo.go)
        {
            if (psGlo.psKCLhideRVap)//hide RV ap fibers & paint gray RV ap shell
            {
                for (v=0; v<vN; v++){cols[v]=Color.clear;}//clear color every vertex
                mesh.colors = cols;
                psGlo.psKCLhideRVap=false;
            }
            if (psGlo.psKCLVvisF)//position initiated, so I can re-paint color
            {
                // kclrvN must not exceed vN, the length of cols. Entries from kclrvN up to vN-1
                // keep whatever they last held.
                for (v=0; v<pslfVSH.kclrvN; v++){
                    h1=pslfVSH.kclrvP1[v];h2=pslfVSH.kclrvP2[v];h3=pslfVSH.kclrvP3[v];h4=pslfVSH.kclrvP4[v];h5=pslfVSH.kclrvP5[v];h6=pslfVSH.kclrvP6[v];
                    if (lfV.apF[h1]||lfV.apF[h2]||lfV.apF[h3]||lfV.apF[h4]||lfV.apF[h5]||lfV.apF[h6])
                    {
                        if (lfV.apF[h1]){col1=lfV.cApCol[h1];}else{col1=Color.clear;}
                        if (lfV.apF[h2]){col2=lfV.cApCol[h2];}else{col2=Color.clear;}
                        if (lfV.apF[h3]){col3=lfV.cApCol[h3];}else{col3=Color.clear;}
                        if (lfV.apF[h4]){col4=lfV.cApCol[h4];}else{col4=Color.clear;}
                        if (lfV.apF[h5]){col5=lfV.cApCol[h5];}else{col5=Color.clear;}
                        if (lfV.apF[h6]){col6=lfV.cApCol[h6];}else{col6=Color.clear;}
                        // Unflagged vertices count as clear and dilute the average. Two red
                        // (1,0,0,1) and four clear give about (0.33,0,0,0.33); six black scar
                        // vertices give opaque black.
                        cols[v]=(col1+col2+col3+col4+col5+col6)/6;
                    }
                    else {cols[v]=Color.clear;}
                }
                mesh.colors = cols;
            }

            if (psGlo.psVH1hideRVap)//hide RV ap fibers & paint gray VH1 shell
            {
                for (v=0; v<vN; v++){cols[v]=Color.clear;}//clear color every vertex
                mesh.colors = cols;
                psGlo.psVH1hideRVap=false;
            }
            if (psGlo.psVH1VvisF)//position initiated, so I can re-paint color
            {
                // This pass starts from the cols left by the KCL pass. When both vis flags are
                // set, only the first vh1rvN entries are overwritten, and the rest keep their KCL
                // colors in the second upload.
                for (v=0; v<pslfVSH.vh1rvN; v++){
                    h1=pslfVSH.vh1rvP1[v];h2=pslfVSH.vh1rvP2[v];h3=pslfVSH.vh1rvP3[v];h4=pslfVSH.vh1rvP4[v];h5=pslfVSH.vh1rvP5[v];h6=pslfVSH.vh1rvP6[v];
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
