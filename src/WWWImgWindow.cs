/*
 * Opens one draggable image window, window id 3, for tutorial pages and product screens, and
 * downloads its picture from one of four image servers. Update turns a request flag on the shared
 * Global object into an image number, a title, a credit line and one of four source flags, all
 * chosen by tutorial level and page, then starts downLoadIMG. The coroutine builds the address
 * from the source flag and fits the picture to the screen while keeping its aspect ratio. It then
 * writes the window rectangle, texture and loaded or failed flag back to Global. OnGUI and
 * imgWindowFunc read those values each frame to draw the title, credit link, picture or status
 * text and a close button. The fields set in Update persist between requests, so a case that sets
 * nothing reuses the previous choice.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class WWWImgWindow : MonoBehaviour
{	
    public Texture closeIcon;
    public Texture closeIcon_b;
    public Texture closeIcon_y;

    /// <summary>
    /// Shared state. The request, visible, loaded and failed flags, the texture and the window
    /// rectangle all live here, so other components can open and close the window.
    /// </summary>
    Global glo;
    Marker mark;

    /// <summary>
    /// Base addresses for the four sources. downLoadIMG picks one by whichever of epF, scF, mdtepgF
    /// or mdtcspF is set, tested in that order.
    /// </summary>
    string epiURLbase = "https://img-files.example/epi/";
    string schiURLbase = "https://img-files.example/schi/";
    string mdtepgURLbase = "https://img-files.example/melvaria/epg/";
    string mdtcspURLbase = "https://img-files.example/melvaria/csp/";

    /// <summary>
    /// Full address of the last request, built in downLoadIMG.
    /// </summary>
    string imgURL;
    /// <summary>
    /// Image number appended to the file name; it keeps its value between requests when a case
    /// leaves it unset.
    /// </summary>
    int id;
    /// <summary>
    /// Title and credit text; an empty string hides the matching label or button in imgWindowFunc.
    /// </summary>
    string titleStr;
    string cprStr;

    /// <summary>
    /// Reused for both the window style and the label styles; the string assignments convert to a
    /// GUIStyle by name from the active skin.
    /// </summary>
    GUIStyle gstyle = null;
    GUIContent gcont;
    int size;
    /// <summary>
    /// Source flags; each case in Update sets at most one of them to true.
    /// </summary>
    bool scF = false;
    bool epF = false;
    bool mdtepgF = false; 
    bool mdtcspF = false;

    void Awake ()
    {
        // These lookups by absolute path need the objects to exist in the scene; every other
        // method uses glo.
        glo = GameObject.Find("/Scr").GetComponent<Global>();

        mark = GameObject.Find("/Marker").GetComponent<Marker>();
    }

    void Update ()
    {
        // imgDownloadF is a one-shot request, cleared after the coroutine starts so each request
        // downloads once.
        if (glo.go && glo.imgDownloadF)
        { 
            // The level is checked first, then the page, to decide which image is wanted.
            switch (glo.tutoLevelId)
            {
                case 1:
                    //15. Fase 1.5 Explicacion Steered ECG y Root Mean square
                    //32. Fase 4.1 Explicacion POint-by-point, Root Mean Square, Peak-to-Peak amplitude y Pseudovectores
                    //33. Fase 4.2 Explicacion del Mean pseudovector
                    //34. Fase 4.3 Explicacion Spatial Ventricular gradient
                    switch (glo.tutoPageId)
                    {
                        // Pages 31 to 34 of level 1 change nothing, so the download repeats the
                        // previous image number and source.
                        case 31:
                            break;
                        case 32:
                            break;
                        case 33:
                            break;
                        case 34:
                            break;
                        // Pages 13, 14 and 15 all show image 3 from the scF source, with the same
                        // title and credit.
                        case 13:
                            id = 3;
                            titleStr = glo.guiName[181];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;
                        case 14:
                            id = 3;
                            titleStr = glo.guiName[181];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 15:
                            id = 3;
                            titleStr = glo.guiName[181];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;
                        // Pages 29 and 30 share a title but use images 6 and 7.
                        case 29:  
                            id = 6;
                            titleStr = glo.guiName[176];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 30: 
                            id = 7;
                            titleStr = glo.guiName[176];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        // Pages 35 and 36 share image 5, and pages 37 and 38 share image 4. Pages
                        // 39 to 41 share a title and use images 7, 10 and 9.
                        case 35:  
                            id = 5;
                            titleStr = glo.guiName[177];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 36: 
                            id = 5;
                            titleStr = glo.guiName[177];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 37:  
                            id = 4;
                            titleStr = glo.guiName[178];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 38:  
                            id = 4;
                            titleStr = glo.guiName[178];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break; 

                        case 39:  
                            id = 7;
                            titleStr = glo.guiName[179];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 40:  
                            id = 10;
                            titleStr = glo.guiName[179];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;

                        case 41: 
                            id = 9;
                            titleStr = glo.guiName[179];
                            cprStr = glo.guiName[166];
                            scF = true;
                            epF = false;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;
                    }
                    break;

                // Level 56 has one image, on page 2, from the epF source. Its credit line is
                // joined from three text entries.
                case 56:
                    switch (glo.tutoPageId)
                    {
                        case 2: 
                            id = 2;
                            titleStr = glo.guiName[180];
                            cprStr = glo.guiName[142] + " " + glo.guiName[31] + ". " + glo.guiName[143];
                            scF = false;
                            epF = true;
                            mdtepgF = false; 
                            mdtcspF = false;
                            break;
                    }
                    break;

                case 58:
                    // The image number follows the same rule as the ECG window: paQvectIdd + 1
                    // when paFFmpp is set, otherwise 0.
                    if (glo.paFFmpp)
                    {
                        id = glo.paQvectIdd + 1;
                    }
                    else
                    {
                        id = 0;
                    }
                    titleStr = "...";
                    cprStr = glo.guiName[216];
                    // All four source flags are cleared for this level.
                    scF = false;
                    epF = false;
                    mdtepgF = false; 
                    mdtcspF = false;
                    break;

                case 60:
                    // In level 60 the disclaimer flag wins over the about flag, and either one
                    // wins over the page switch. Both use the mdtepgF source, with images 8 and
                    // 10.
                    if (glo.epgDisclaimerF)
                    {
                        id = 8;
                        titleStr = "";
                        cprStr = "";
                        scF = false;
                        epF = false;
                        mdtepgF = true;
                        mdtcspF = false; 
                    }
                    else if (glo.epgAboutF)
                    {
                        id = 10;
                        titleStr = "";
                        cprStr = "";
                        scF = false;
                        epF = false;
                        mdtepgF = true;
                        mdtcspF = false; 
                    }
                    else
                    {
                        switch (glo.tutoPageId)
                        {
                            case 3: 
                                // Pages 3 and 43 pick image 8 or 9 by whichever of imgWindowFa and
                                // imgWindowFb is set, testing Fa first. The flag used is cleared,
                                // so it applies to this one request only. With neither flag set,
                                // id keeps its previous value.
                                if (glo.imgWindowFa)
                                {
                                    id = 8;
                                    glo.imgWindowFa = false;
                                }
                                else if (glo.imgWindowFb)
                                {
                                    id = 9;
                                    glo.imgWindowFb = false;
                                }
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            // The other level-60 pages each map one page to one image, all from
                            // the mdtepgF source with no title or credit; page 22, for example,
                            // gives image 14.
                            case 8: 
                                id = 1;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 22: 
                                id = 14;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 23: 
                                id = 15;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 24: 
                                // Page 24 uses the same Fa/Fb choice, with images 2 and 3.
                                if (glo.imgWindowFa)
                                {
                                    id = 2;
                                    glo.imgWindowFa = false;
                                }
                                else if (glo.imgWindowFb)
                                {
                                    id = 3;
                                    glo.imgWindowFb = false;
                                }
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 35: 
                                id = 4;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 36:  
                                id = 5;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 38: 
                                id = 6;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 39: 
                                id = 7;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 43: 
                                if (glo.imgWindowFa)
                                {
                                    id = 8;
                                    glo.imgWindowFa = false;
                                }
                                else if (glo.imgWindowFb)
                                {
                                    id = 9;
                                    glo.imgWindowFb = false;
                                }
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            // Page 44 always gives image 8, with no flag test.
                            case 44: 
                                id = 8;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 46: 
                                id = 11;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 50: 
                                id = 12;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;

                            case 51: 
                                id = 13;
                                titleStr = "";
                                cprStr = "";
                                scF = false;
                                epF = false;
                                mdtepgF = true;
                                mdtcspF = false; 
                                break;
                        }
                    }
                    break;

                case 71:
                    // Level 71 follows level 60 for the mdtcspF source: the disclaimer gives image
                    // 1 and the about flag gives image 2.
                    if (glo.cspDisclaimerF)
                    {
                        id = 1;
                        titleStr = ""; 
                        cprStr = "";
                        scF = false;
                        epF = false;
                        mdtepgF = false;
                        mdtcspF = true; 
                    }
                    else if (glo.cspAboutF)
                    {
                        id = 2;
                        titleStr = "";
                        cprStr = "";
                        scF = false;
                        epF = false;
                        mdtepgF = false;
                        mdtcspF = true; 
                    }
                    else if (glo.tutoPageId == 0)
                    {
                        // On page 0 with neither flag set, every source flag is cleared and id is
                        // left as it was.
                        scF = false;
                        epF = false;
                        mdtepgF = false;
                        mdtcspF = false;
                    }
                    break;

                // The command panel levels 4, 57 and 59 set nothing and reuse the previous choice.
                case 4:
                    //command panel LORRITRA
                    break;

                case 57:
                    //command panel MelvaRia
                    break;

                case 59:
                    //command panel CSP
                    break;

            }
            // The download starts for every request, including the cases above that set nothing.
            StartCoroutine(downLoadIMG(id));
            
            glo.imgDownloadF = false;
        }
    }

    void OnGUI ()
    {
        // The skin is set before the visibility test, so it applies even on frames when the window
        // is hidden.
        GUI.skin = glo.epiSkin;

        if (glo.go && glo.imgWindowF)
        {
            // MelvaRia products and levels 60 and 71 share one window style. The same test decides
            // the sizing and placement in downLoadIMG.
            if (glo.productTag == 17                           //MelvaRia epg
                || glo.tutoLevelId == 60
                || glo.productTag == 18                        //MelvaRia csp
                || glo.tutoLevelId == 71)
            {
                // The same four-way test on productTag and tutoLevelId appears twice in
                // downLoadIMG. Changing one copy alone makes the style disagree with the size and
                // placement.
                gstyle = "melvaria5Text";
            }
            else
            {
                gstyle = "sjmopR2Box";
            }
            // The window gets no caption text; imgWindowFunc draws the title inside it.
            glo.imgWrect = GUI.Window(3, glo.imgWrect, imgWindowFunc, "", gstyle);
            // Bringing window 3 to the front every frame keeps it above the other windows.
            GUI.BringWindowToFront(3);

            //keeping window visible
            if (glo.imgWrect.x < -glo.imgWrect.width / 2)
            {
                // The clamps keep at least half the window on screen on every side. For example, a
                // window 1000 tall moved to y = -700 is put back at y = -500.
                glo.imgWrect.x = -glo.imgWrect.width / 2;
            }
            if (glo.imgWrect.y < -glo.imgWrect.height / 2)
            {
                glo.imgWrect.y = -glo.imgWrect.height / 2;
            }
            if (glo.imgWrect.x > glo.resX - glo.imgWrect.width / 2)
            {
                glo.imgWrect.x = glo.resX - glo.imgWrect.width / 2;
            }
            if (glo.imgWrect.y > glo.resY - glo.imgWrect.height / 2)
            {
                glo.imgWrect.y = glo.resY - glo.imgWrect.height / 2;
            }
        }
    }

    // Make the window draggable
    void imgWindowFunc (int windowID) 
    {
        //Window title
        if (titleStr != "")
        {
            // The title label is 22 button sizes wide, centred horizontally, 2 sp below the top.
            gstyle = "largewcLabel";
            size = 22 * glo.bs;
            Vector2 v2 = new Vector2(glo.imgWrect.width / 2 - size / 2f, 2 * glo.sp);
            GUI.Label(new Rect(v2.x, v2.y, size, glo.bs), titleStr, gstyle);
        }

        //Link to www
        if (cprStr != "")
        {
            gstyle = "wcLabel";
            size = 22 * glo.bs;
            // The credit line sits one button height plus sp above the bottom edge, centred like
            // the title.
            Vector2 v2 = new Vector2(glo.imgWrect.width / 2 - size / 2f, glo.imgWrect.height - glo.bs - glo.sp);
            // GUI.Button runs first, so the credit is drawn on every platform, but a click acts
            // only outside the iPhone and Android players.
            if (GUI.Button(new Rect(v2.x, v2.y, size, glo.bs), cprStr, gstyle) && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
            {
                if (glo.sounds)
                {
                    mark.snd5.GetComponent<AudioSource>().Play();
                }

                // If the app is full screen, it is marked as windowed and both reset flags are
                // raised before the page opens.
                if (glo.fullScreenAppF)
                {
                    glo.fullScreenAppF = false;
                    glo.resetScreen =  true;
                    glo.resetScreen2 = true;
                }

                // Only the epF and scF sources have a link. For the MelvaRia sources the click
                // only plays the sound.
                if (epF)
                {
                    Application.OpenURL("https://vendor.example");
                }
                else if (scF)
                {
                    Application.OpenURL("https://partner.example");
                }
            }
        }

        //image
        if (glo.imgLoadedF)
        {
            // The picture and the status text use the same rectangle, the window inset by
            // titleSize on every side, written to glo.imgRect each frame.
            glo.imgRect = new Rect(glo.titleSize, glo.titleSize, glo.imgWrect.width - 2 * glo.titleSize, glo.imgWrect.height - 2 * glo.titleSize);
            GUI.Box (glo.imgRect, glo.imgTexture, "melvaria5Text");
        
        }
        else
        {
            //checking if failed
            if (glo.imgFailedF)
            {
                //The image cannot be downloaded from the server
                //imageDownloadFailed_txt 1	175	08/07/2014	08/07/2014  The image cannot be downloaded from the server.
                gcont = new GUIContent(glo.guiName[175]);
            }
            else
            {
                //Image beening downloaded...
                //imageDownloading_txt	1	174	08/07/2014	08/07/2014	Image while being downloaded...
                gcont = new GUIContent(glo.guiName[174] + "...");
            }

            glo.imgRect = new Rect(glo.titleSize, glo.titleSize, glo.imgWrect.width - 2 * glo.titleSize, glo.imgWrect.height - 2 * glo.titleSize);
            GUI.Box (glo.imgRect, gcont, "melvaria5Text");
        }

        // The close button is a titleSize square in the top-right corner, sp in from the edges.
        if (GUI.Button (new Rect(glo.imgWrect.width - glo.titleSize - glo.sp, glo.sp, glo.titleSize, glo.titleSize), closeIcon_y, "rsqButton"))
        {
            if (glo.sounds)
            {
                mark.snd3.GetComponent<AudioSource>().Play();
            }
            // Closing clears the request, visible, failed and loaded flags and drops the texture
            // reference. It also clears the epg disclaimer and about flags, so the next level-60
            // request goes through the page switch.
            glo.imgWindowF = false;
            glo.imgDownloadF = false;
            glo.imgFailedF = false;
            glo.imgLoadedF = false;
            glo.imgTexture = null;
            glo.epgDisclaimerF = false;
            glo.epgAboutF = false;
        }

        // This window can always be dragged; no tool blocks it.
        GUI.DragWindow();
    }

    IEnumerator downLoadIMG(int i)
    {
        // Clearing the flags and the texture first makes the window show the downloading text
        // until this request ends.
        glo.imgFailedF = false;
        glo.imgLoadedF = false;
        glo.imgTexture = null;
        
        // The flags are tested in this fixed order, so if more than one were set epF would win.
        // For example, epF with i = 2 requests epiURLbase + "valrenor_img_2.png".
        if (epF)
        {
            imgURL = epiURLbase + "valrenor_img_" + i.ToString() + ".png";
        }
        else if (scF)
        {
            imgURL = schiURLbase + "norderel_img_" + i.ToString() + ".png";
        }
        else if (mdtepgF)
        {
            imgURL = mdtepgURLbase + "mdtepg_img_" + i.ToString() + ".png";
        }
        else if (mdtcspF)
        {
            imgURL = mdtcspURLbase + "mdtcsp_img_" + i.ToString() + ".png";
        }
        
        UnityWebRequest w = UnityWebRequestTexture.GetTexture(imgURL);
        yield return w.SendWebRequest();
        
        // Any non-Success result sets the failed flag and leaves the texture null and the window
        // rectangle unchanged.
        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log("image " + i + " "+ w.error +" downloading image");
            
            glo.imgFailedF = true;
            w.Dispose();
        }
        else
        {
            glo.imgTexture = DownloadHandlerTexture.GetContent(w);
            
            //calculate w and h to with windows fixed height
            float h, v;
            // ratio is width over height; the fit below keeps it for whichever side is limited.
            float ratio = (float)glo.imgTexture.width / glo.imgTexture.height;
            float maxW, maxY;

            if (glo.productTag == 17          //MelvaRia epg
                || glo.tutoLevelId == 60
                || glo.productTag == 18       //MelvaRia csp
                || glo.tutoLevelId == 71)
            {
                // MelvaRia windows may span the whole width less 4 sp. Otherwise the width left of
                // the tutorial text is excluded.
                maxW = glo.resX - 4 * glo.sp;
            }
            else
            {
                maxW = glo.resX - glo.tutoTextRect.width - 5 * glo.sp;
            }
            
            // The height limit leaves room for the title strip and 5 sp of margin.
            maxY = glo.resY - glo.titleSize - 5 * glo.sp;
            
            // Landscape pictures start from the full width and shrink if too tall; portrait or
            // square ones start from the full height and shrink if too wide. For example, in the
            // product branch with resX 1920, resY 1080, sp 10 and titleSize 40, maxW is 1880 and
            // maxY is 990. A 1600 by 900 picture first gets 1880 by 1057.5, which is too tall, so
            // it becomes 1760 by 990.
            if (glo.imgTexture.width > glo.imgTexture.height)
            {
                h = maxW;
                v = h / ratio;

                //Correct height if too big
                if (v > maxY)
                {
                    v = maxY;
                    h = v * ratio;
                }
            }
            else
            {
                v = maxY;
                h = v * ratio;

                //Correct width if too big
                if (h > maxW)
                {
                    h = maxW;
                    v = h / ratio;
                }
            }
            
            float x, y;
            if (glo.productTag == 17           //MelvaRia epg
                || glo.tutoLevelId == 60
                || glo.productTag == 18        //MelvaRia csp
                || glo.tutoLevelId == 71)
            {
                // MelvaRia windows are centred horizontally. Vertically, every window is centred
                // in resEPY below the title strip.
                x = (glo.resX - h) / 2;
                y = glo.titleSize + 2 * glo.sp + ((glo.resEPY - v) / 2);
            }
            else
            {
                // Other windows start sp to the right of the tutorial text rectangle.
                x = glo.tutoTextRect.x + glo.tutoTextRect.width + glo.sp;
                y = glo.titleSize + 2 * glo.sp + ((glo.resEPY - v) / 2);
            }
            
            // h and v are the width and height. The new rectangle replaces any position the window
            // was dragged to.
            glo.imgWrect = new Rect(x, y, h, v);
            
            // The loaded flag is set after the rectangle, so the first frame that draws the
            // picture already has its final size.
            glo.imgLoadedF = true;
            w.Dispose();
        }
    }
}
