using UnityEngine;
/// <summary>
/// Same averaging as the LV shell for the RA shell, KCL set only; this one runs in Update, not
/// LateUpdate.
/// </summary>
public class PsShowSurRA : MonoBehaviour
{
    Global glo;
    PsGlobal psGlo;
    LoadA lfA;//ra fiber
    PsLoadASH pslfASH;//ps ra fiber shell
    Mesh mesh;//
    Color[] cols;
    int vN;//ra fiber shell vertex number
    int v;//ps ra fiber shell vertex sv
    int h1,h2,h3,h4,h5,h6;//v fibers 6 vertex no.
    Color col1, col2, col3, col4, col5, col6;// v fiber 6 vertex col

    void Awake ()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        psGlo = GameObject.Find("/psScr").GetComponent<PsGlobal>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        pslfASH = GameObject.Find("/psFiber/psA").GetComponent<PsLoadASH>();
        mesh = GetComponent<MeshFilter>().sharedMesh;
        vN = mesh.vertexCount;
        cols = new Color[vN];
    }

    void Update ()
    {
        if (glo.go)
        {
            if (psGlo.psKCLhideRAap)//hide RA ap fibers & paint gray RA ap shell
            {
                for (v=0; v<vN; v++){cols[v]=Color.clear;}//clear color every vertex
                mesh.colors = cols;
                psGlo.psKCLhideRAap=false;
            }
            if (psGlo.psKCLAvisF)//position initiated, so I can re-paint color
            {
                // Reads the atrial fibre state in lfA, not the ventricular lfV.
                for (v=0; v<pslfASH.kclraN; v++){
                    h1=pslfASH.kclraP1[v];h2=pslfASH.kclraP2[v];h3=pslfASH.kclraP3[v];h4=pslfASH.kclraP4[v];h5=pslfASH.kclraP5[v];h6=pslfASH.kclraP6[v];
                    if (lfA.apF[h1]||lfA.apF[h2]||lfA.apF[h3]||lfA.apF[h4]||lfA.apF[h5]||lfA.apF[h6])
                    {
                        if (lfA.apF[h1]){col1=lfA.cApCol[h1];}else{col1=Color.clear;}
                        if (lfA.apF[h2]){col2=lfA.cApCol[h2];}else{col2=Color.clear;}
                        if (lfA.apF[h3]){col3=lfA.cApCol[h3];}else{col3=Color.clear;}
                        if (lfA.apF[h4]){col4=lfA.cApCol[h4];}else{col4=Color.clear;}
                        if (lfA.apF[h5]){col5=lfA.cApCol[h5];}else{col5=Color.clear;}
                        if (lfA.apF[h6]){col6=lfA.cApCol[h6];}else{col6=Color.clear;}
                        // Dividing by 6 always, not by the active count, dims vertices where only
                        // a few fibres are active.
                        cols[v]=(col1+col2+col3+col4+col5+col6)/6;
                    }
                    else {cols[v]=Color.clear;}
                }
                mesh.colors = cols;
            }
        }
    }
}
