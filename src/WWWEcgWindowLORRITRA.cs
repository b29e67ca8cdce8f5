/*
 * Shows a downloaded ECG image in a draggable IMGUI window and lets the user step through images 0
 * to 6, zoom the window and switch a caliper tool on and off. Update watches a request flag on the
 * shared Global object and starts the downLoadECG coroutine. That coroutine clears and then sets
 * the shared loaded or failed flags and the texture. OnGUI reads those values each frame to choose
 * between the image and a status text. The window rectangle and all flags live on Global, so
 * whatever sets those flags opens, closes and restarts this window. Awake looks up the /Scr,
 * /Marker and /Tuto objects, and every later method depends on them.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class WWWEcgWindowLORRITRA : MonoBehaviour
{	
    public Texture closeIcon_b;

    public Texture nextLevelIcon_b;
    public Texture nextLevelIcon_g;
    public Texture prevLevelIcon_b;
    public Texture prevLevelIcon_g;

    public Texture caliperIcon_on;
    public Texture caliperIcon_b;

    public Texture magnIcon_plus_b;
    public Texture magnIcon_minus_b;

    /// <summary>
    /// Shared state object; every flag, rectangle and texture this window uses is read and written
    /// through it.
    /// </summary>
    Global glo;
    Marker mark;
    TutoGuiActions tutoA;
    
    /// <summary>
    /// Base address for the images; downLoadECG appends the file name to it.
    /// </summary>
    string mppURLbase = "https://ecg-files.example/mpp/";

    string ecgURL = "";
    /// <summary>
    /// Number of the image currently shown; Update sets its starting value and the level buttons
    /// keep it between 0 and 6.
    /// </summary>
    int id = 0;


    GUIContent gcont;

    void Awake ()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();

        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
    }

    void Update ()
    {
        // ecgDownloadMPPF is a one-shot request. It is cleared right after the coroutine starts,
        // so one request starts one download instead of one per frame.
        if (glo.go && glo.ecgDownloadMPPF)
        {
            if (!glo.paFFmpp)
            {
                id = 0;
            }
            else
            {
                // With paFFmpp set, the image is one past paQvectIdd, so paQvectIdd 2 gives image
                // 3; otherwise image 0 is shown.
                id = glo.paQvectIdd + 1;
            }

            StartCoroutine(downLoadECG(id));
      
            glo.ecgDownloadMPPF = false;
        }
    }

    void OnGUI ()
    {
        GUI.skin = glo.epiSkin;
        GUI.depth = 0;

        if (glo.go && glo.ecgWindowMPPF)
        {
            // Once loaded, the texture itself is the window content; until then the content is a
            // status text.
            if (glo.ecgLoadedMPPF)
            {
                glo.ecgRectMPP = GUI.Window(1, glo.ecgRectMPP, ecgWindowFunc, glo.ecgTextureMPP, "window");
            }
            else
            {
                //Checking if download failed
                if (glo.ecgFailedMPPF)
                {
                    //MelvaRia Progress Performance image cannot be downloaded.
                    //imgdownfail	1	50	09/09/2014	09/09/2014	La imagen no se pudo descargar.
                    gcont = new GUIContent(glo.guiName[50]);
                }
                else
                {
                    //PA image beening downloaded...
                    //PA_tit_descargando	1	40	09/09/2014	09/09/2014	Descargando...
                    gcont = new GUIContent(glo.guiName[40] + "...");
                }

                // Both calls use window id 1, so the image and the status text appear in the same
                // window at the same rectangle.
                glo.ecgRectMPP = GUI.Window (1, glo.ecgRectMPP, ecgWindowFunc, gcont, "window");
            }

            //keeping window visible
            if (glo.ecgRectMPP.x < -glo.ecgRectMPP.width / 2)
            {
                // The clamps keep at least half the window on screen on every side. For example, a
                // window 800 wide dragged to x = -500 is put back at x = -400.
                glo.ecgRectMPP.x = -glo.ecgRectMPP.width / 2;
            }
            if (glo.ecgRectMPP.y < -glo.ecgRectMPP.height / 2)
            {
                glo.ecgRectMPP.y = -glo.ecgRectMPP.height / 2;
            }
            if (glo.ecgRectMPP.x > glo.resX - glo.ecgRectMPP.width / 2)
            {
                glo.ecgRectMPP.x = glo.resX - glo.ecgRectMPP.width / 2;
            }
            if (glo.ecgRectMPP.y > glo.resY - glo.ecgRectMPP.height / 2)
            {
                glo.ecgRectMPP.y = glo.resY - glo.ecgRectMPP.height / 2;
            }
        }
    }

    // Make the window draggable
    void ecgWindowFunc (int windowID) 
    {
        // The background box fills the whole window, in window-local coordinates.
        GUI.Box(new Rect(0f, 0f, glo.ecgRectMPP.width, glo.ecgRectMPP.height), "", "sjmopR2Box");

        // The close button sits one button size from the top and two from the right edge.
        Vector2 v2 = new Vector2(glo.ecgRectMPP.width - 2 * glo.bs, glo.bs);
        //Close button
        if (GUI.Button(new Rect(v2.x, v2.y, glo.bs, glo.bs), new GUIContent(closeIcon_b), "rsqButton"))
        {
            // Clearing all four flags stops any new download, and the next opening starts from the
            // loading state.
            glo.ecgWindowMPPF = false;
            glo.ecgDownloadMPPF = false;
            glo.ecgFailedMPPF = false;
            glo.ecgLoadedMPPF = false;

            // The texture is destroyed, not only dropped, and the field is nulled so nothing draws
            // the destroyed object.
            Destroy (glo.ecgTextureMPP);
            glo.ecgTextureMPP = null;

            if (glo.caliperF)
            {
                // Switching the caliper off here is reported to the tutorial through the same
                // actionCaliper(true) call the caliper button makes.
                glo.caliperF = false;
                tutoA.actionCaliper(true);
            }

            if (glo.sounds)
            {
                mark.snd3.GetComponent<AudioSource>().Play();
            }
        }
    
        //Caliper tool
        v2 = new Vector2(glo.ecgRectMPP.width - 2.5f * glo.bs - glo.sp, glo.ecgRectMPP.height - 2.5f * glo.bs);

        // The icon shows whether the caliper is on.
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
            // actionCaliper is called with true whether the caliper has just been switched on or
            // off.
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
            // The factor is set to 1.1 before each use, so each click grows both sides by 10
            // percent, rounded down: 600 by 400 becomes 660 by 440.
            glo.ecgRectZoom = 1.1f;

            int legH = Mathf.FloorToInt(glo.ecgRectMPP.width * glo.ecgRectZoom);
            int legV = Mathf.FloorToInt(glo.ecgRectMPP.height * glo.ecgRectZoom);

            //keeping window within resEY limit
            if (legV < glo.resEPY)
            {
                // The step is taken only while the grown height stays under resEPY. The rectangle
                // is rebuilt centred horizontally and centred within resEPY below a strip of bs +
                // 2 sp, so any dragged position is lost.
                glo.ecgRectMPP = new Rect((glo.resX - legH) / 2f, (glo.bs + 2 * glo.sp) + (glo.resEPY - legV) / 2, legH, legV);
                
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

            // Shrinking divides by the same 1.1 and rounds down. The step is refused once the new
            // height would be 500 or less, and an accepted step is centred the same way as
            // growing.
            int legH = Mathf.FloorToInt(glo.ecgRectMPP.width / glo.ecgRectZoom);
            int legV = Mathf.FloorToInt(glo.ecgRectMPP.height / glo.ecgRectZoom);

            //keeping window within resY limit
            if (legV > 500)
            {
                glo.ecgRectMPP = new Rect((glo.resX - legH) / 2f, (glo.bs + 2 * glo.sp) + (glo.resEPY - legV) / 2, legH, legV);
        
                if (glo.sounds)
                {
                    mark.snd5.GetComponent<AudioSource>().Play();
                }
            }
        }

        //Title
        //'MelvaRia Progress Performance recording'
        //aboutMPP_title	1	225	09/09/2014	09/09/2014	Progress Performance
        GUI.Label(new Rect(1.5f * glo.bs + glo.sp, (2) * glo.bs, 7 * glo.bs, glo.bs), glo.guiName[225], "bLabel");

        //Previous level button
        if (id == 0)
        {
            // At image 0 the previous icon is drawn grey. The button still responds, but the clamp
            // below undoes the step.
            gcont = new GUIContent(prevLevelIcon_g);
        }
        else
        {
            gcont = new GUIContent(prevLevelIcon_b);
        }

        if (GUI.Button(new Rect(4 * glo.bs, 3 * glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
        {
            // A step below 0 is undone and starts no download. Any other step downloads the new
            // image, switches the caliper off and tells the tutorial.
            id--;

            if (id < 0)
            {
                id = 0;
            }
            else
            {
                StartCoroutine(downLoadECG(id));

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
        }

        //Next level button
        if (id == 6)
        {
            // 6 is the last image, so the next icon is grey there.
            gcont = new GUIContent(nextLevelIcon_g);
        }
        else
        {
            gcont = new GUIContent(nextLevelIcon_b);
        }

        if (GUI.Button(new Rect(5 * glo.bs + 2 * glo.sp, 3 * glo.bs, glo.bs, glo.bs), gcont, "rsqButton"))
        {
            // Mirrors the previous button, with 6 as the upper bound.
            id++;

            if (id > 6)
            {
                id = 6;
            }
            else
            {
                StartCoroutine(downLoadECG(id));

                if (glo.caliperF)
                {
                    glo.caliperF = false;
                    tutoA.actionCaliper(true);
                }
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
        }

        // The window can be dragged only while the caliper is off, so mouse drags inside it with
        // the caliper on do not move it.
        if (!glo.caliperF) 
        {
            GUI.DragWindow ();
        }
    }

    /// <summary>
    /// The parameter hides the id field, so the coroutine fetches the image it was started with
    /// even if the field changes while it waits.
    /// </summary>
    IEnumerator downLoadECG (int id)
    {
        // Clearing both flags and the old texture first makes OnGUI show the downloading text
        // until this request ends.
        glo.ecgFailedMPPF = false;
        glo.ecgLoadedMPPF = false;
        Destroy (glo.ecgTextureMPP);
        glo.ecgTextureMPP = null;
        
        // For example, id 3 gives mppURLbase + "lorritra_ecg_3m.png".
        ecgURL = mppURLbase + "lorritra_ecg_" + id + "m.png";
        UnityWebRequest w = UnityWebRequestTexture.GetTexture(ecgURL);
        yield return w.SendWebRequest();
        
        // Any result other than Success sets the failed flag and leaves the texture null.
        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("MPP ECG: " + id + " " + w.error + " downloading ECG image");
            glo.ecgFailedMPPF = true;
            w.Dispose();
        }
        else
        {
            // The request is disposed on both paths, after the texture has been taken from it.
            glo.ecgTextureMPP = DownloadHandlerTexture.GetContent(w);
            glo.ecgLoadedMPPF = true;
            w.Dispose();
        }
    }
}
