using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

/// <summary>
/// Shows the current case's recorded 12-lead ECG (patient or annotated) in IMGUI window 0. Global
/// flags drive it: a download request, then a loaded or failed state. The image comes from the ECG
/// image store, by pathoId, on the standard or the VET path.
/// </summary>
public class WWWEcgWindow : MonoBehaviour
{	
    public Texture closeIcon_b;

    public Texture caliperIcon_on;
    public Texture caliperIcon_b;

    public Texture magnIcon_plus_b;
    public Texture magnIcon_minus_b;

    Global glo;
    Marker mark;
    TutoGuiActions tutoA;
    
    string ecgPath    = "https://ecg-images.example/test/";
    string ecgVETPath = "https://ecg-images.example/testvet/";

    string ecgURL = "";


    GUIContent gcont;

    void Awake ()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();

        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
    }

    void Update ()
    {
        // The download request is one-shot, raised by the ECG column's button when it opens the
        // window. The flag is cleared after the coroutine starts.
        if (glo.go && glo.ecgDownloadF)
        {
            StartCoroutine(downLoadECG(glo.pathoId));
      
            glo.ecgDownloadF = false;
        }
    }

    void OnGUI ()
    {
        GUI.skin = glo.epiSkin;
        GUI.depth = 0;

        if (glo.go && glo.ecgWindowF)
        {
            if (glo.ecgLoadedF)
            {
                // Once loaded, the texture itself is the window content.
                glo.ecgRect = GUI.Window(0, glo.ecgRect, ecgWindowFunc, glo.ecgTexture, "window");
            }
            else
            {
                if (glo.ecgFailedF)
                {
                    //imgdownfail	1	50	La imagen no se pudo descargar.
                    gcont = new GUIContent(glo.guiName[50]);
                }
                else
                {
                    //PA_tit_descargando	1	40	Descargando...
                    gcont = new GUIContent(glo.guiName[40] + "...");
                }

                glo.ecgRect = GUI.Window (0, glo.ecgRect, ecgWindowFunc, gcont, "window");
            }

            //keeping window visible: at least half of it on screen
            if (glo.ecgRect.x < -glo.ecgRect.width / 2)
            {
                glo.ecgRect.x = -glo.ecgRect.width / 2;
            }
            if (glo.ecgRect.y < -glo.ecgRect.height / 2)
            {
                glo.ecgRect.y = -glo.ecgRect.height / 2;
            }
            if (glo.ecgRect.x > glo.resX - glo.ecgRect.width / 2)
            {
                glo.ecgRect.x = glo.resX - glo.ecgRect.width / 2;
            }
            if (glo.ecgRect.y > glo.resY - glo.ecgRect.height / 2)
            {
                glo.ecgRect.y = glo.resY - glo.ecgRect.height / 2;
            }
        }
    }

    // Make the window draggable
    void ecgWindowFunc (int windowID) 
    {
        GUI.Box(new Rect(0f, 0f, glo.ecgRect.width, glo.ecgRect.height), "", "sjmopR2Box");

        Vector2 v2 = new Vector2(glo.ecgRect.width - 2 * glo.bs, glo.bs);
        //Close button
        if (GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), new GUIContent(closeIcon_b), "rsqButton"))
        {
            glo.ecgWindowF = false;
            glo.ecgDownloadF = false;
            glo.ecgFailedF = false;
            glo.ecgLoadedF = false;

            Destroy (glo.ecgTexture);
            glo.ecgTexture = null;

            // Closing the window also switches the caliper off, so it never stays active without
            // a window.
            if (glo.caliperF)
            {
                glo.caliperF = false;
                tutoA.actionCaliper(true);
            }

            if (glo.sounds)
            {
                mark.snd3.GetComponent<AudioSource>().Play();
            }
        }
    
        //Caliper tool: ECGCalliper measures on ecgRect while the window is open
        v2 = new Vector2(glo.ecgRect.width - 2.5f * glo.bs - glo.sp, glo.ecgRect.height - 2.5f * glo.bs);

        if (glo.caliperF)
        {
            gcont = new GUIContent(caliperIcon_on);
        }
        else
        {
            gcont = new GUIContent(caliperIcon_b);
        }

        if (GUI.Button(new Rect(v2.x, v2.y, 2 * glo.bs, 2 * glo.bs), gcont, "rsqButton"))
        {
            glo.caliperF = !glo.caliperF;
            tutoA.actionCaliper(true);

            if (glo.sounds)
            {
                if (glo.caliperF)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
                else
                {
                    mark.snd3.GetComponent<AudioSource>().Play();
                }
            }
        }
        
        //Image plus
        v2.x = v2.x - (2 * glo.bs + glo.sp);
        if (GUI.Button(new Rect(v2.x, v2.y, 2 * glo.bs, 2 * glo.bs), new GUIContent(magnIcon_plus_b), "rsqButton"))
        {
            glo.ecgRectZoom = 1.1f;

            int legH = Mathf.FloorToInt(glo.ecgRect.width * glo.ecgRectZoom);
            int legV = Mathf.FloorToInt(glo.ecgRect.height * glo.ecgRectZoom);

            //keeping window within resEY limit
            if (legV < glo.resEPY)
            {
                glo.ecgRect = new Rect((glo.resX - legH) / 2f, (glo.bs + 2 * glo.sp) + (glo.resEPY - legV) / 2, legH, legV);
                
                if (glo.sounds)
                {
                    mark.snd5.GetComponent<AudioSource>().Play();
                }
            }
        }

        //Image minus
        v2.x = v2.x - (2 * glo.bs + glo.sp);
        if (GUI.Button(new Rect(v2.x, v2.y, 2 * glo.bs, 2 * glo.bs), new GUIContent(magnIcon_minus_b), "rsqButton"))
        {
            glo.ecgRectZoom = 1.1f;

            int legH = Mathf.FloorToInt(glo.ecgRect.width / glo.ecgRectZoom);
            int legV = Mathf.FloorToInt(glo.ecgRect.height / glo.ecgRectZoom);

            //keeping window within resY limit
            if (legV > 500)
            {
                glo.ecgRect = new Rect((glo.resX - legH) / 2f, (glo.bs + 2 * glo.sp) + (glo.resEPY - legV) / 2, legH, legV);
        
                if (glo.sounds)
                {
                    mark.snd5.GetComponent<AudioSource>().Play();
                }
            }
        }

        //Title: the case's name
        GUI.Label(new Rect(1.5f * glo.bs + glo.sp, (2) * glo.bs, 14 * glo.bs, glo.bs), glo.pathoName[glo.pathoId], "bLabel");

        // Dragging is disabled while the caliper is on, so caliper input does not move the window.
        if (!glo.caliperF) 
        {
            GUI.DragWindow ();
        }
    }

    /// <summary>
    /// The flags and texture are reset first, so OnGUI shows the downloading text while the
    /// request runs.
    /// </summary>
    IEnumerator downLoadECG (int id)
    {
        glo.ecgFailedF = false;
        glo.ecgLoadedF = false;
        Destroy (glo.ecgTexture);
        glo.ecgTexture = null;
        
        // Product tags 4, 8 and 9 load from the VET path, as the ECG test does.
        if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)
        {
            ecgURL = ecgVETPath + "vet_ecg_" + id + ".png";
        }
        else
        {
            ecgURL = ecgPath + "valrenor_ecg_" + id + ".png";
        }
        UnityWebRequest w = UnityWebRequestTexture.GetTexture(ecgURL);
        yield return w.SendWebRequest();
        
        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("ECG: " + id + " " + w.error + " downloading ECG image");
            glo.ecgFailedF = true;
            w.Dispose();
        }
        else
        {
            glo.ecgTexture = DownloadHandlerTexture.GetContent(w);
            glo.ecgLoadedF = true;
            w.Dispose();
        }
    }
}
