/*
 * Moves sets of pathology parameters between four places: the running simulation, a per-id cache
 * in glo.state, a web server, and bundled Resources text files. Each frame, Update checks request
 * flags on glo, starts one coroutine for each flag that is raised, and clears it. Uploads run
 * extractState, which copies live values into the cache, and then send a POST form. Downloads and
 * local loads run readForm, which parses text into the cache; the apply paths then run applyState,
 * which copies the cache into the live values and calls re-initialisers on other components.
 * interpolateStates blends two cached entries into the slot at glo.pathoN and applies the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Networking;
using Text = System.Text;

/// <summary>
/// Holds only scratch strings, a GUI position and cached component references. Every parameter it
/// reads or writes lives on glo or on those components, so the scene must contain every object that
/// Awake looks up.
/// </summary>
public class WWWPathoData : MonoBehaviour
{
    private GameObject scr2;
    private Global glo;
    private LoadF loF;
    private Init ini;
    private Timer tim;
    private DefaultParams def;
    private Pacing pac;
    private WWWEcgGui ecgG;
    private AccPath accP;
    private Marker mark;
    private TutoGuiActions tutoA;
    private TutoGuiPar tutoGP;
    private LoadAP lAP;
    private SimInit simI;

    /// <summary>
    /// Endpoint that receives the POST form built in uploadPatho. The target file name travels
    /// inside the form's File field, not in this address.
    /// </summary>
    private string pathoURL = "https://patho.example/cgi-bin/patho_upload.pl";
    /// <summary>
    /// Base address for downloads. downloadApply and downloadState append
    /// patho_&lt;id&gt;_&lt;short name&gt;[_VET].txt, the same name pattern that uploadPatho sends,
    /// so a set uploaded under an id can be fetched back under that id.
    /// </summary>
    private string pathoPath = "https://patho.example/cgi-data/p/"; 
    /// <summary>
    /// These file-name fields are shared by every coroutine on this component. Each coroutine sets
    /// one and uses it before its next yield, so overlapping requests never read each other's
    /// names.
    /// </summary>
    private string upPathoFileName;
    private string downPathoFileName;
    private string localPathoFileName;
    /// <summary>
    /// str and dv are scratch values rebuilt on every OnGUI pass. str holds the two-line button
    /// caption and dv holds the button's top-left corner.
    /// </summary>
    private string str;
    private Vector2 dv;

    /// <summary>
    /// Caches components by scene name once. GameObject.Find returns null for a missing object, so
    /// a renamed object shows up as a NullReferenceException here or on first use. Awake runs
    /// before the first Update, so the flag polling always sees these references set.
    /// </summary>
    private void Awake()
    {
        glo = GameObject.Find("Scr").GetComponent<Global>();
        loF = GameObject.Find("Scr").GetComponent<LoadF>();
        ini = GameObject.Find("Scr").GetComponent<Init>();
        tim = GameObject.Find("Scr").GetComponent<Timer>();
        // scr2 is looked up once and reused for four components, while Scr is looked up again for
        // each component.
        scr2 = GameObject.Find("/Scr2");
        def = scr2.GetComponent<DefaultParams>();
        pac = scr2.GetComponent<Pacing>();
        accP = scr2.GetComponent<AccPath>();
        ecgG = scr2.GetComponent<WWWEcgGui>();
        tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
        tutoGP = GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
        simI = GameObject.Find("/EP/SimC").GetComponent<SimInit>();
    }

    /// <summary>
    /// Turns request flags raised elsewhere on glo into coroutines or a direct call. Each flag is
    /// cleared right after its work starts, so raising a flag once starts one run. Nothing prevents
    /// a second run of the same kind from starting while the first is still waiting. Until glo.go
    /// is true nothing runs and raised flags stay pending instead of being lost.
    /// </summary>
    private void Update()
    {
        if (glo.go)
        {
            if (glo.uploadPathoWWW)
            {
                // StartCoroutine runs uploadPatho up to its first yield at once. By the time this
                // line returns, extractState has already copied the live values into
                // glo.state[pathoId].
                StartCoroutine(uploadPatho(glo.pathoId));
                // When ablation is on, a separate ablation upload is requested through
                // glo.uploadABLWWW in the same frame as the parameter upload.
                if (glo.ablateF)
                {
                    glo.uploadABLWWW = true;
                }
                glo.uploadPathoWWW = false;
            }
            // Download-and-apply request. On a network failure the coroutine falls back to the
            // local path by itself, so callers only raise this one flag.
            if (glo.downloadPathoWWW)
            {
                StartCoroutine(downloadApply(glo.pathoId));
                glo.downloadPathoWWW = false;
            }
            // Download-only request for glo.loadStateId, not pathoId. It fills the cache without
            // applying anything to the simulation.
            if (glo.downloadStateWWW)
            {
                StartCoroutine(downloadState(glo.loadStateId));
                glo.downloadStateWWW = false;
            }
            // Local apply for pathoId. If the cache already holds the state, it is applied inside
            // this StartCoroutine call without waiting a frame.
            if (glo.loadLocalPatho)
            {
                StartCoroutine(loadLocalApply(glo.pathoId));
                glo.loadLocalPatho = false;
            }
            // The cumulative load uses glo.comboPathoId, so a second pathology can be layered over
            // the running one without changing pathoId.
            if(glo.loadCummulative)
            {
                StartCoroutine(loadLocalPathoCumm(glo.comboPathoId));
                glo.loadCummulative = false;
            }
            // Local cache fill for loadStateId. It does nothing if that state is already cached.
            if (glo.loadLocalState)
            {
                StartCoroutine(loadLocalState(glo.loadStateId));
                glo.loadLocalState = false;
            }
            // Interpolation runs synchronously within this frame, unlike the other requests. It
            // can still start load coroutines for states that are not yet cached.
            if (glo.iStateF)
            {
                interpolateStates(glo.iStateId1, glo.iStateId2);
                glo.iStateF = false;
            }
        }
    }

    /// <summary>
    /// Sets the skin and depth on every pass, then draws failure notices only while glo.go is true.
    /// The upload notice is drawn first and clears the local-load flag, so when both failures are
    /// pending only the upload notice shows. A download failure has no notice of its own and is
    /// cleared by either notice. Clicking a notice clears its flag and plays snd3 when glo.sounds
    /// is on.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = glo.epiSkin;
        GUI.depth = 0;
        if (glo.go)
        {
            if (glo.failPathoUpload)
            {
                // Layout is in glo units: a 12-unit-wide button centred horizontally, offset by
                // sp, four units down. Example: resEPX 1200, bs 40, sp 5 gives x = 600 − 240 + 5 =
                // 365 and y = 160 + 10 = 170.
                dv = new Vector2(glo.resEPX / 2 - 6 * glo.bs + glo.sp, 4 * glo.bs + 2 * glo.sp);
                glo.failPathoDownload = false;
                glo.failPathoLocalLoad = false;
                str = glo.guiName[162];
                str += "\n";
                str += glo.guiName[36];
                if (GUI.Button(new Rect(dv.x, dv.y, 12 * glo.bs, 2 * glo.bs), str, "rlcrButton"))
                {
                    glo.failPathoUpload = false;
                    if (glo.sounds)
                    {
                        mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (glo.failPathoLocalLoad)
            {
                // The local-load notice is 24 units wide and 3 tall, centred the same way. With
                // resEPX 1200, bs 40, sp 5 this gives x = 600 − 480 + 5 = 125 and y = 240 + 10 =
                // 250.
                dv = new Vector2(glo.resEPX / 2 - 12 * glo.bs + glo.sp, 6 * glo.bs + 2 * glo.sp);
                glo.failPathoUpload = false;
                glo.failPathoDownload = false;
                str = glo.guiName[164];
                str += "\n";
                str += glo.guiName[36];
                if (GUI.Button(new Rect(dv.x, dv.y, 24 * glo.bs, 3 * glo.bs), str, "ylcrButton"))
                {
                    glo.failPathoLocalLoad = false;
                    if (glo.sounds)
                    {
                        mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uploads the live parameter set as pathology pId. extractState first overwrites
    /// glo.state[pId] with the current simulation values and marks the entry as existing. The
    /// existence check below therefore always passes, and the upload always reflects what is
    /// running, not what was last loaded. Yielding the int result only defers the rest of the work
    /// to the next frame.
    /// </summary>
    IEnumerator uploadPatho(int pId)
    {
        var t = extractState(pId);
        yield return t;
        ArrayList al;
        float[] fl;
        int[] itl;
        int i;
        string s, sum;
        int win, r;
        Dictionary<string, string> form = new Dictionary<string, string>();
        al = (ArrayList)glo.state[pId];
        if ((bool)al[0] == true)
        {
            s = (string)al[1];
            // Ids 12, 13, 14 and 16 have separate files for the VET product tags 4, 8 and 9,
            // marked by a _VET suffix. Every other id uses one file for all products. The same
            // split appears in every load path so that names stay in step.
            if (pId == 12 || pId == 13 || pId == 14 || pId == 16)
            {
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
                {
                    upPathoFileName = ">../cgi-data/p/patho_" + pId + "_" + s + "_VET.txt";
                }
                else
                {
                    upPathoFileName = ">../cgi-data/p/patho_" + pId + "_" + s + ".txt";
                }
            }
            else
            {
                upPathoFileName = ">../cgi-data/p/patho_" + pId + "_" + s + ".txt";
            }
            // Name carries glo.pathoName[pId], while the file name uses al[1], which extractState
            // set from glo.pathoShortName.
            sum = glo.pathoName[pId];
            // Ids 18, 20, 21, 22 and 41 carry all glo.regN regions; every other id carries two
            // fewer. readForm, extractState and applyState use the same rule, so the per-region
            // counts match across write and read. Example: with regN 20, id 41 sends 20 values per
            // array and id 3 sends 18.
            if (pId == 18 || pId == 20 || pId == 21 || pId == 22 || pId == 41)
            {
                r = glo.regN;
            }
            else
            {
                r = glo.regN - 2;
            }
            // Form layout: File, Name and rgn (the region count), then a pn_i name and p_i value
            // for each index i. Per-region arrays add pn_i_k and p_i_k pairs for each k below rgn.
            // Dictionary.Add throws on a duplicate key, and every key here is unique because it
            // includes the index.
            form.Add("File", upPathoFileName);
            form.Add("Name", sum);
            form.Add("rgn", r.ToString());
            // Indices 2 to 26 are scalars. Convert.ToString with the invariant culture writes both
            // ints and floats with '.' as the decimal separator, which is what readForm expects
            // when it reads them back.
            for (i = 2; i < 27; i++)
            {
                s = "pn_" + i;
                form.Add(s, glo.parName[i]);
                s = "p_" + i;
                form.Add(s, System.Convert.ToString(al[i], CultureInfo.InvariantCulture));
            }
            for (i = 27; i < 39; i++)
            {
                s = "pn_" + i;
                form.Add(s, glo.parName[i]);
                // Indices 28 and 29 hold int arrays; 27 and 30 to 38 hold float arrays. This
                // matches the casts in readForm and extractState, so a wrong index here would
                // throw InvalidCastException.
                if (i == 28 || i == 29)
                {
                    itl = (int[])al[i];
                    fl = null;
                }
                else
                {
                    fl = (float[])al[i];
                    itl = null;
                }
                for (win = 0; win < r; win++)
                {
                    s = "pn_" + i + "_" + win;
                    // Each region value is paired with its label from glo.regStr, so glo.regStr
                    // must have at least r entries.
                    form.Add(s, glo.regStr[win]);
                    s = "p_" + i + "_" + win;
                    if (i == 28 || i == 29)
                    {
                        form.Add(s, itl[win].ToString());
                    }
                    else
                    {
                        // The floats are written with the invariant culture, matching readForm,
                        // which only accepts "." as the decimal separator.
                        form.Add(s, fl[win].ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            // Scalars from 39 up to glo.statePN are sent the same way as 2 to 26. Their count
            // follows statePN, while readForm parses a fixed list ending at index 86.
            for (i = 39; i < glo.statePN; i++)
            {
                s = "pn_" + i;
                form.Add(s, glo.parName[i]);
                s = "p_" + i;
                form.Add(s, System.Convert.ToString(al[i], CultureInfo.InvariantCulture));
            }
            UnityWebRequest w = UnityWebRequest.Post(pathoURL, form);
            // Waits for the POST to complete. A transport or HTTP error raises failPathoUpload,
            // which OnGUI shows as a notice until it is clicked.
            yield return w.SendWebRequest();
            if (w.result != UnityWebRequest.Result.Success)
            {
                glo.failPathoUpload = true;
                Debug.Log(w.error + " failed to upload Pathology Data");
                w.Dispose();
            }
            // For id 0 the defaults coroutine is started with true after the request. This happens
            // whether or not the upload succeeded.
            if (pId == 0)
            {
                StartCoroutine(def.setDefaults(true));
            }
        }
    }

    /// <summary>
    /// Fetches pathology pId from the server, caches it through readForm and applies it. Unlike
    /// loadLocalApply, it ignores any cached copy and always downloads, so the server version
    /// replaces the cache. On failure the whole job passes to loadLocalApply, which uses the cache
    /// if present and otherwise the bundled file.
    /// </summary>
    IEnumerator downloadApply(int pId)
    {
        // Clears the previous download failure. It is raised again below only if this request
        // fails.
        glo.failPathoDownload = false;
        // Same VET file-name split as uploadPatho, so a file uploaded from a VET product is
        // fetched back by a VET product.
        if (pId == 12 || pId == 13 || pId == 14 || pId == 16)
        {
            if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
            {
                downPathoFileName = pathoPath + "patho_" + pId + "_" + glo.pathoShortName[pId] + "_VET.txt";
            }
            else
            {
                downPathoFileName = pathoPath + "patho_" + pId + "_" + glo.pathoShortName[pId] + ".txt";
            }
        }
        else
        {
            downPathoFileName = pathoPath + "patho_" + pId + "_" + glo.pathoShortName[pId] + ".txt";
        }
        UnityWebRequest w = UnityWebRequest.Get(downPathoFileName);
        yield return w.SendWebRequest();
        // The fallback starts before failPathoDownload is raised. loadLocalApply runs
        // synchronously up to its first yield, so with a cached state it has already applied it by
        // the time the flag is set.
        if (w.result != UnityWebRequest.Result.Success)
        {
            StartCoroutine(loadLocalApply(pId));
            glo.failPathoDownload = true;
            Debug.Log(w.error + " failed to download pathology data, using local data");
            w.Dispose();
        }
        else
        {
            int k;
            byte[] results = w.downloadHandler.data;
            // readForm throws on a malformed number, which ends this coroutine before anything is
            // applied. By then the cache entry is already marked as existing and holds a mix of
            // old and new values.
            k = readForm(results, pId);
            yield return k;
            // These eight ids request a fresh ablation download with comboABLF cleared; every
            // other id only raises resetABLe. resetABLa is raised for every id either way.
            if (pId == 1 || pId == 13 || pId == 14 || pId == 23 || pId == 28 || pId == 29 || pId == 41 || pId == 47)
            {
                glo.comboABLF = false;
                glo.downloadABLWWW = true;
            }
            else
            {
                glo.resetABLe = true;
            }
            glo.resetABLa = true;
            // Any pending ablApply is cancelled along with its flash flag and flash start time,
            // before the new parameters are applied.
            if (glo.ablApply)
            {
                glo.ablApply = false;
                glo.ablApplyFlashF = false;
                glo.ablApplyFlashST = 0f;
            }
            // applyState runs in replace mode. Then an AP load for pId is requested through
            // downloadAPWWW with APIf false; interpolateStates uses the same flags with APIf true.
            applyState(pId, false);
            glo.APIf = false;
            glo.APIpid = pId;
            glo.downloadAPWWW = true;
            w.Dispose();
        }
        // On tutorial level 29, page 5, glo.pathoId is retargeted to 20 after any load, whether it
        // succeeded or fell back.
        if (glo.tutoLevelId == 29 && glo.tutoPageId == 5)
        {
            glo.pathoId = 20;
        }
    }

    /// <summary>
    /// Like downloadApply, but it only fills the cache: it applies nothing and raises no ablation
    /// or AP requests. interpolateStates uses it to fetch missing states. The fallback is
    /// loadLocalState, which reads the bundled file only while the cache entry is still empty.
    /// </summary>
    IEnumerator downloadState(int sId)
    {
        glo.failPathoDownload = false;
        if (sId == 12 || sId == 13 || sId == 14 || sId == 16)
        {
            if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
            {
                downPathoFileName = pathoPath + "patho_" + sId + "_" + glo.pathoShortName[sId] + "_VET.txt";
            }
            else
            {
                downPathoFileName = pathoPath + "patho_" + sId + "_" + glo.pathoShortName[sId] + ".txt";
            }
        }
        else
        {
            downPathoFileName = pathoPath + "patho_" + sId + "_" + glo.pathoShortName[sId] + ".txt";
        }
        UnityWebRequest w = UnityWebRequest.Get(downPathoFileName);
        yield return w.SendWebRequest();
        if (w.result != UnityWebRequest.Result.Success)
        {
            glo.failPathoDownload = true;
            Debug.Log(w.error + " failed to download pathology data, using local data");
            w.Dispose();
            StartCoroutine(loadLocalState(sId));
        }
        else
        {
            int k;
            byte[] results = w.downloadHandler.data;
            k = readForm(results, sId);
            yield return k;
            w.Dispose();
        }
    }

    /// <summary>
    /// Applies pathology pId without the network. A cached entry (al[0] true) is applied directly
    /// with no yield, so that path finishes inside the StartCoroutine call. Otherwise the bundled
    /// text asset is parsed into the cache first. The steps after loading match downloadApply,
    /// except that the local flags loadLocalABL and loadLocalAP are raised instead of the web ones.
    /// </summary>
    IEnumerator loadLocalApply(int pId)
    {
        glo.failPathoLocalLoad = false;
        // glo.state[pId] must already hold an ArrayList whose index 0 is a boxed bool; the casts
        // throw otherwise. This is the only point where a cached state skips file reading.
        if ((bool)((ArrayList)glo.state[pId])[0] == true)
        {
            if (pId == 1 || pId == 13 || pId == 14 || pId == 23 || pId == 28 || pId == 29 || pId == 41 || pId == 47)
            {
                glo.comboABLF = false;
                glo.loadLocalABL = true;
            }
            else
            {
                glo.resetABLe = true;
            }
            glo.resetABLa = true;
            if (glo.ablApply)
            {
                glo.ablApply = false;
                glo.ablApplyFlashF = false;
                glo.ablApplyFlashST = 0f;
            }
            applyState(pId, false);
            glo.APIf = false;
            glo.APIpid = pId;
            glo.loadLocalAP = true;
        }
        else
        {
            // Resources paths carry no .txt extension, unlike the download address, because
            // Resources.Load names assets without their extension.
            if (pId == 12 || pId == 13 || pId == 14 || pId == 16)
            {
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
                {
                    localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId] + "_VET";
                }
                else
                {
                    localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId];
                }
            }
            else
            {
                localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId];
            }
            // Resources.Load returns null when no asset exists at that path under a Resources
            // folder. That leads to the local-load failure notice instead of an exception.
            TextAsset ta = (TextAsset)Resources.Load(localPathoFileName);
            if (ta != null)
            {
                int k;
                byte[] bytes = ta.bytes;
                k = readForm(bytes, pId);
                yield return k; 
                if (pId == 1 || pId == 13 || pId == 14 || pId == 23 || pId == 28 || pId == 29 || pId == 41 || pId == 47)
                {
                    glo.comboABLF = false;
                    glo.loadLocalABL = true;
                }
                else
                {
                    glo.resetABLe = true;
                }
                glo.resetABLa = true;
                if (glo.ablApply)
                {
                    glo.ablApply = false;
                    glo.ablApplyFlashF = false;
                    glo.ablApplyFlashST = 0f;
                }
                applyState(pId, false);
                glo.APIf = false;
                glo.APIpid = pId;
                glo.loadLocalAP = true;
            }
            else
            {
                glo.failPathoLocalLoad = true;
                Debug.Log("failed to load local pathology data");
            }
        }
        if (glo.tutoLevelId == 29 && glo.tutoPageId == 5)
        {
            glo.pathoId = 20;
        }
    }

    /// <summary>
    /// Layers pathology pId over what is already running. It always parses the bundled file, even
    /// when the cache is filled, and then calls applyState in cumulative mode. There, flags can
    /// only be switched on and most numbers are averaged with the live ones. It has no network
    /// path, and it raises neither resetABLe, resetABLa nor an AP load.
    /// </summary>
    IEnumerator loadLocalPathoCumm(int pId)
    {
        glo.failPathoLocalLoad = false;
        if (pId == 12 || pId == 13 || pId == 14 || pId == 16)
        {
            if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
            {
                localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId] + "_VET";
            }
            else
            {
                localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId];
            }
        }
        else
        {
            localPathoFileName = "p/patho_" + pId + "_" + glo.pathoShortName[pId];
        }
        TextAsset ta = (TextAsset)Resources.Load(localPathoFileName);
        if (ta != null)
        {
            int k;
            byte[] bytes = ta.bytes;
            k = readForm(bytes, pId);
            yield return k;
            // For ablation-carrying ids comboABLF is set true here, whereas the replacing paths
            // clear it before raising the same loadLocalABL flag.
            if (pId == 1 || pId == 13 || pId == 14 || pId == 23 || pId == 28 || pId == 29 || pId == 41 || pId == 47)
            {
                glo.comboABLF = true;
                glo.loadLocalABL = true;
            }
            // Cumulative apply: the outcome depends on which pathologies were applied before, not
            // only on pId.
            applyState(pId, true);
        }
        else
        {
            glo.failPathoLocalLoad = true;
            Debug.Log("failed to load local pathology data");
        }
    }

    /// <summary>
    /// Fills the cache for sId from the bundled file only while the entry is still empty. An
    /// existing entry is left as it is, and nothing is applied to the simulation.
    /// </summary>
    IEnumerator loadLocalState(int sId)
    {
        glo.failPathoLocalLoad = false;
        // Inverse of the check in loadLocalApply: a cached state means there is nothing to do, so
        // no file is read and no notice appears.
        if ((bool)((ArrayList)glo.state[sId])[0] != true)
        {
            if (sId == 12 || sId == 13 || sId == 14 || sId == 16)
            {
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
                {
                    localPathoFileName = "p/patho_" + sId + "_" + glo.pathoShortName[sId] + "_VET";
                }
                else
                {
                    localPathoFileName = "p/patho_" + sId + "_" + glo.pathoShortName[sId];
                }
            }
            else
            {
                localPathoFileName = "p/patho_" + sId + "_" + glo.pathoShortName[sId];
            }
            TextAsset ta = (TextAsset)Resources.Load(localPathoFileName);
            if (ta != null)
            {
                int k;
                byte[] bytes = ta.bytes;
                k = readForm(bytes, sId);
                yield return k;
            }
            else
            {
                glo.failPathoLocalLoad = true;
                Debug.Log("failed to load local pathology data");
            }
        }
    }

    /// <summary>
    /// Parses a pathology text file into glo.state[pId] and always returns 0. The format is
    /// positional: three line advances of header; a label-value line for each scalar 2 to 26;
    /// twelve per-region blocks (27 to 38) of r label-value lines, each preceded by two line
    /// advances; then scalars 39 to 86. Labels are skipped, not checked, so a missing or extra line
    /// shifts every later value into the wrong slot.
    /// </summary>
    private int readForm(byte[] nByte, int pId)
    {
        ArrayList al;
        float[] fl;
        int[] itl;
        int i, w, r, v;
        // A clone of the current culture with '.' as the decimal separator, so floats written by
        // uploadPatho with the invariant culture parse the same on machines whose locale uses ','.
        // Cloning leaves CurrentCulture itself untouched.
        CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        ci.NumberFormat.NumberDecimalSeparator = ".";
        // Same region-count rule as uploadPatho. The cached arrays are filled in place, so they
        // must already be at least r long.
        if (pId == 18 || pId == 20 || pId == 21 || pId == 22 || pId == 41)
        {
            r = glo.regN;
        }
        else
        {
            r = glo.regN - 2;
        }
        al = (ArrayList)glo.state[pId];
        // The entry is marked as existing and named before parsing starts. An exception part way
        // through leaves it marked, with earlier indices new and later ones old.
        al[0] = true;//state exists
        al[1] = glo.pathoShortName[pId];
        i = 0;
        // Skips the header. Each loF call returns a byte count; i accumulates these counts, and
        // the last count also serves as the token length passed to GetString.
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        // Every scalar follows the same two steps: nextSpace moves i past the label, then
        // nextNewLine measures the value, which is decoded as ASCII and parsed. Example: for a
        // line 'pacedt 5' the label is skipped and the remaining bytes parse as the int 5.
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        // Integer slots use int.Parse with its default style. That allows surrounding whitespace
        // such as a trailing carriage return, but rejects a decimal point, so '5.0' in an int slot
        // throws FormatException.
        al[2] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//pacedt, pacing interval
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        // Float slots use NumberStyles.Any with the cloned culture, so '.' is read as the decimal
        // point and a value such as '72.5' becomes 72.5f.
        al[3] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//sarate, pacemaker rate
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[4] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//mCellAPDF, longQT
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[5] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//mCellAPDPow, m-cell exp
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[6] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//baseAPDF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[7] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//baseAPD
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[8] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//baseLimitF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[9] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//baseLimit
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[10] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//cellDistF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[11] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//cellDistPow
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[12] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//cellDensF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[13] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//cellDensPow
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[14] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//PurRangeRF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[15] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//purRangeR
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[16] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//purRangeLF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[17] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//purRangeLA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[18] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//purRangeLP
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[19] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//rBias
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[20] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//lBias
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[21] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctDeActR
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[22] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctFR
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[23] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctDeActLA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[24] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctFirLA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[25] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctDeActLP
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[26] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ctFirLP
        i += w;
        // Two line advances separate the last scalar from the first line of the depoThresh block.
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        // fl is the same array object stored in the cache, so each block overwrites values in
        // place. An array shorter than r throws IndexOutOfRangeException. Assigning fl back to
        // al[27] stores the same reference again.
        fl = (float[])al[27];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[27] = fl;//depoThresh
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        // The nHood and regLumen blocks (28 and 29) are read as ints, so a decimal value in these
        // lines throws.
        itl = (int[])al[28];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            itl[v] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));
            i += w;
        }
        al[28] = itl;//nHood
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        itl = (int[])al[29];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            itl[v] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));
            i += w;
        }
        al[29] = itl;//regLumen
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        // The blocks from 30 to 38 repeat the depoThresh pattern: two line advances, then r float
        // values, each written into the existing cached array.
        fl = (float[])al[30];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[30] = fl;//apdEpi
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[31];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[31] = fl;//apdendo
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[32];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[32] = fl;//restAPDBf
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[33];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[33] = fl;//restAPDC
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[34];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[34] = fl;//cv
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[35];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[35] = fl;//restCVBf
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[36];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[36] = fl;//restCVC
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[37];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[37] = fl;//cvr
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        i += w;
        fl = (float[])al[38];
        for (v = 0; v < r; v++)
        {
            w = loF.nextSpace(nByte, i);
            i += w;
            w = loF.nextNewLine(nByte, i);
            fl[v] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);
            i += w;
        }
        al[38] = fl;//memWeight
        // A single line advance ends the memWeight block before the label-value scalars resume at
        // index 39.
        w = loF.nextNewLine(nByte, i);
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        // Pacing values 39 to 53 are all read into the cache. applyState later decides which of
        // them reach the pacing slot.
        al[39] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[40] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paFA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[41] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paFCT
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[42] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paFV
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[43] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paId
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[44] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paDur
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[45] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paS1
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[46] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paS2
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[47] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paS3
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[48] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paCIs1
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[49] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paCIs2
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[50] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paCIs3
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[51] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paNOBs1
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[52] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paNOBs2
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[53] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//paNOBs3
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        // Flags are stored as ints. applyState treats any value above 0 as on, while
        // interpolateStates tests for exactly 1, so a stored 2 counts as on in one and off in the
        // other.
        al[54] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ablateF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[55] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//bbbF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[56] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//bbb2F
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[57] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//bbbId
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[58] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//bbb2Id
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[59] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//accessoryF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[60] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//accessoryId
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[61] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//accessoryFlowType
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[62] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ischF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[63] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//ischStenosis
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[64] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//ischId
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[65] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IupdateF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[66] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IdA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[67] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IdV
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[68] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IIupdateF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[69] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IIdA
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[70] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avb2IIdV
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[71] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//AVretroF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[72] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//saF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[73] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//avF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[74] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//AVRate
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[75] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//AVFP
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[76] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//AVSP
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[77] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//breathWF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[78] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w),NumberStyles.Any,ci);//breathWL
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[79] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);//breathWH
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[80] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);//baseAPDmin
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[81] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);//baseAPDdiMax
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[82] = float.Parse(Text.Encoding.ASCII.GetString(nByte, i, w), NumberStyles.Any, ci);//baseAPDdiMin
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[83] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//repoHoodF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[84] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//repoHoodN
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[85] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//depoHoodF
        i += w;
        w = loF.nextSpace(nByte, i);
        i += w;
        w = loF.nextNewLine(nByte, i);
        al[86] = int.Parse(Text.Encoding.ASCII.GetString(nByte, i, w));//depoHoodN
        i += w;
        // Stores the same ArrayList back into its slot; the cache already held these changes
        // through al.
        glo.state[pId] = al;
        return 0;
    }

    /// <summary>
    /// Snapshots the live parameters on glo into cache slot st, in the same layout readForm
    /// produces, so the slot can be uploaded or re-applied. Booleans become 1 or 0. Per-region
    /// arrays are copied element by element into the arrays already in the slot, so later changes
    /// to glo's arrays do not reach the snapshot. Pacing values come from index 0 of each pacing
    /// array, and the method always returns 0.
    /// </summary>
    private int extractState(int st)
    {
        ArrayList al;
        float[] fl;
        int[] itl;
        int r;
        if (st == 18 || st == 20 || st == 21 || st == 22 || st == 41)
        {
            r = glo.regN;
        }
        else
        {
            r = glo.regN - 2;
        }
        al = (ArrayList)glo.state[st];
        // Marking the slot as existing means later loadLocalState calls skip the file, and
        // loadLocalApply applies this snapshot instead of reading the bundled data.
        al[0] = true;//state exists
        al[1] = glo.pathoShortName[st];
        // Each slot must be boxed with exactly the type that readers unbox: applyState casts index
        // 2 with (int) and index 3 with (float). Storing, for example, a double in a float slot
        // would make those casts throw InvalidCastException.
        al[2] = glo.dT;
        al[3] = glo.SARate;
        al[4] = (glo.mCellAPDF) ? 1 : 0;
        al[5] = glo.mCellAPDPow;
        al[6] = (glo.baseAPDF) ? 1 : 0;
        al[7] = glo.baseAPD;
        al[8] = (glo.baseLimitF) ? 1 : 0;
        al[9] = glo.baseLimit;
        al[10] = (glo.cellDistF) ? 1 : 0;
        al[11] = glo.cellDistPow;
        al[12] = (glo.cellDensF) ? 1 : 0;
        al[13] = glo.cellDensPow;
        al[14] = (glo.purRangeRF) ? 1 : 0;
        al[15] = glo.purRangeR;
        al[16] = (glo.purRangeLF) ? 1 : 0;
        al[17] = glo.purRangeLA;
        al[18] = glo.purRangeLP;
        al[19] = glo.Rbias;
        al[20] = glo.Lbias;
        al[21] = glo.ctDeActR;
        al[22] = glo.ctFireR;
        al[23] = glo.ctDeActLA;
        al[24] = glo.ctFireLA;
        al[25] = glo.ctDeActLP;
        al[26] = glo.ctFireLP;
        // Only the first r entries are copied, using the same five-id rule; entries past r keep
        // whatever the slot held before.
        fl = (float[])al[27];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.depoThresh[w];
        }
        al[27] = fl;//depoThresh
        itl = (int[])al[28];
        for (int w = 0; w < r; w++)
        {
            itl[w] = glo.nHood[w];
        }
        al[28] = itl;//nHood
        itl = (int[])al[29];
        for (int w = 0; w < r; w++)
        {
            itl[w] = glo.RL[w];
        }
        al[29] = itl;//regLumen
        fl = (float[])al[30];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.APDepi[w];
        }
        al[30] = fl;//apdEpi
        fl = (float[])al[31];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.APDendo[w];
        }
        al[31] = fl;//apdendo
        fl = (float[])al[32];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.restAPDBf[w];
        }
        al[32] = fl;//restAPDBf
        fl = (float[])al[33];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.restAPDC[w];
        }
        al[33] = fl;//restAPDC
        fl = (float[])al[34];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.CV[w];
        }
        al[34] = fl;//cv
        fl = (float[])al[35];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.restCVBf[w];
        }
        al[35] = fl;//restCVBf
        fl = (float[])al[36];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.restCVC[w];
        }
        al[36] = fl;//restCVC
        fl = (float[])al[37];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.CVR[w];
        }
        al[37] = fl;//cvr
        fl = (float[])al[38];
        for (int w = 0; w < r; w++)
        {
            fl[w] = glo.memWeight[w];
        }
        al[38] = fl;//memWeight
        // Pacing flags and values are read from index 0 of each glo.pa* array and stored as 1/0
        // flags and plain ints.
        al[39] = (glo.paF[0]) ? 1 : 0;
        al[40] = (glo.paFA[0]) ? 1 : 0;
        al[41] = (glo.paFCT[0]) ? 1 : 0;
        al[42] = (glo.paFV[0]) ? 1 : 0;
        al[43] = glo.paId[0];
        al[44] = glo.paDur[0];
        al[45] = (glo.paS1[0]) ? 1 : 0;
        al[46] = (glo.paS2[0]) ? 1 : 0;
        al[47] = (glo.paS3[0]) ? 1 : 0;
        al[48] = glo.paCIs1[0];
        al[49] = glo.paCIs2[0];
        al[50] = glo.paCIs3[0];
        al[51] = glo.paNOBs1[0];
        al[52] = glo.paNOBs2[0];
        al[53] = glo.paNOBs3[0];
        al[54] = (glo.ablateF) ? 1 : 0;
        al[55] = (glo.bbbF) ? 1 : 0;
        al[56] = (glo.bbb2F) ? 1 : 0;
        al[57] = glo.bbbId;
        al[58] = glo.bbb2Id;
        al[59] = (glo.accessoryF) ? 1 : 0;
        al[60] = glo.accessoryId;
        al[61] = glo.accessoryFlowType;
        al[62] = (glo.ischF) ? 1 : 0;
        al[63] = glo.ischStenosis;
        al[64] = glo.ischId;
        al[65] = (glo.avb2IupdateF) ? 1 : 0;
        al[66] = glo.avb2IdA;
        al[67] = glo.avb2IdV;
        al[68] = (glo.avb2IIupdateF) ? 1 : 0;
        al[69] = glo.avb2IIdA;
        al[70] = glo.avb2IIdV;
        al[71] = (glo.AVretroF) ? 1 : 0;
        al[72] = (glo.saF) ? 1 : 0;
        al[73] = (glo.avF) ? 1 : 0;
        al[74] = glo.AVRate;
        al[75] = (glo.AVFP) ? 1 : 0;
        al[76] = (glo.AVSP) ? 1 : 0;
        al[77] = (glo.breathWF) ? 1 : 0;
        al[78] = glo.breathWL;
        al[79] = glo.breathWH;
        al[80] = glo.baseAPDmin;
        al[81] = glo.baseAPDdiMax;
        al[82] = glo.baseAPDdiMin;
        al[83] = (glo.repoHoodF) ? 1 : 0;
        al[84] = glo.repoHoodN;
        al[85] = (glo.depoHoodF) ? 1 : 0;
        al[86] = glo.depoHoodN;
        // The same reference is stored back; the return value 0 exists only so uploadPatho can
        // yield it.
        glo.state[st] = al;
        return 0;
    }

    /// <summary>
    /// Copies cache slot st into the live parameters on glo and triggers re-initialisation where
    /// values changed. With cummF false each value replaces the live one, and a value equal to its
    /// Def2 counterpart is swapped for its Def counterpart. With cummF true, flags can only be
    /// switched on; most numbers are averaged with the live value unless that value is still at its
    /// default, in which case the incoming value is taken. SARate and AVRate keep the larger value.
    /// Nothing happens if the slot is not marked as existing.
    /// </summary>
    private void applyState(int st, bool cummF)
    {
        ArrayList al;
        float[] fl;
        int[] itl;
        // Change flags are gathered while copying and acted on near the end. APD and CV changes
        // raise bulk-update flags on glo, modaF and modbF reset the avb2 models, upF rebuilds or
        // clears the accessory path, and modF, which is always set below, reruns initCTfire.
        bool APDmodF = false, CVmodF = false;
        bool modF = false, upF = false, modCF = false, modpF = false, modaF = false, modbF = false;
        al = (ArrayList)glo.state[st];
        if ((bool)al[0] == true)
        {
            int r;
            // Same region-count rule as readForm and extractState, so the loops below visit
            // exactly the entries those methods wrote.
            if (st == 18 || st == 20 || st == 21 || st == 22 || st == 41)
            {
                r = glo.regN;
            }
            else
            {
                r = glo.regN - 2;
            }
            int itmp;
            int itmp2;
            float rtmp;
            float rtmp2;
            bool btmp;

            // Flag rule, example with ablateF: in cumulative mode a stored 0 leaves the live flag
            // as it was. In replace mode a 0 clears it, and if the result equals ablateFDef2 it
            // becomes ablateFDef.
            itmp = (int)al[54];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.ablateF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.ablateF = true;
                }
                else
                {
                    glo.ablateF = false;
                }
                if (glo.ablateF == glo.ablateFDef2)
                {
                    glo.ablateF = glo.ablateFDef;
                }
            }
            // dTtmp keeps the old interval so a change can be detected. Cumulative example: live
            // dT 4 (not at its default) and incoming 9 give Mathf.RoundToInt(6.5) = 6, because
            // RoundToInt rounds halves to the even neighbour.
            itmp = glo.dT;
            int dTtmp = itmp;
            itmp = (int)al[2];
            if (cummF == true)
            {
                if (glo.dT == glo.dTDef)
                {
                    glo.dT = itmp;
                }
                else
                {
                    glo.dT = Mathf.RoundToInt((glo.dT + itmp) / 2f);
                }
            }
            else
            {
                glo.dT = itmp;
                if(glo.dT == glo.dTDef2)
                {
                    glo.dT = glo.dTDef;
                }
            }
            // A changed dT is pushed to SimInit and the three ECG wave set-ups are rerun. An
            // unchanged dT skips this work.
            if (glo.dT != dTtmp)
            {
                simI.modDT();
                ecgG.initPwave();
                ecgG.initRwave();
                ecgG.initTwave();
            }
            // In cumulative mode the larger rate wins: live 70 and incoming 90 give 90, and live
            // 90 with incoming 70 keeps 90. In replace mode the VET tags swap a file value equal
            // to SARateDef for SARateVET before the Def2 check.
            rtmp = glo.SARate;
            rtmp = (float)al[3];
            if (cummF == true)
            {
                if (glo.SARate == glo.SARateDef)
                {
                    glo.SARate = rtmp;
                }
                else
                {
                    if (glo.SARate < rtmp)
                    {
                        glo.SARate = rtmp;
                    }
                }
            }
            else
            {
                if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
                {
                    if (rtmp == glo.SARateDef)
                    {
                        glo.SARate = glo.SARateVET;
                    }
                    else
                    {
                        glo.SARate = rtmp;
                    }
                }
                else
                {
                    glo.SARate = rtmp;
                }
                if (glo.SARate == glo.SARateDef2)
                {
                    glo.SARate = glo.SARateDef;
                }
            }
            // btmp and rtmp hold the old flag and exponent; a change to either sets APDmodF.
            btmp = glo.mCellAPDF;
            itmp = (int)al[4];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.mCellAPDF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.mCellAPDF = true;
                }
                else
                {
                    glo.mCellAPDF = false;
                }
                if (glo.mCellAPDF == glo.mCellAPDFDef2)
                {
                    glo.mCellAPDF = glo.mCellAPDFDef;
                }
            }
            if (glo.mCellAPDF != btmp)
            {
                APDmodF = true;
            }
            rtmp = glo.mCellAPDPow;
            rtmp2 = (float)al[5];
            if (cummF == true)
            {
                if (glo.mCellAPDPow == glo.mCellAPDPowDef)
                {
                    glo.mCellAPDPow = rtmp2;
                }
                else
                {
                    // Cumulative averaging example: live mCellAPDPow 2 (not at its default) and
                    // incoming 4 give 3. A second cumulative load of 4 gives 3.5, so the result
                    // depends on how many loads came before.
                    glo.mCellAPDPow = (glo.mCellAPDPow + rtmp2) / 2f;
                }
            }
            else
            {
                glo.mCellAPDPow = rtmp2;
                if (glo.mCellAPDPow == glo.mCellAPDPowDef2)
                {
                    glo.mCellAPDPow = glo.mCellAPDPowDef;
                }
            }
            if (glo.mCellAPDPow != rtmp)
            {
                APDmodF = true;
            }
            itmp = (int)al[6];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.baseAPDF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.baseAPDF = true;
                }
                else
                {
                    glo.baseAPDF = false;
                }
                if (glo.baseAPDF == glo.baseAPDFDef2)
                {
                    glo.baseAPDF = glo.baseAPDFDef;
                }
            }
            // baseAPD and baseAPDF are stored without change detection; no flag or re-initialiser
            // follows from them here.
            rtmp = (float)al[7];
            if (cummF == true)
            {
                if (glo.baseAPD == glo.baseAPDDef)
                {
                    glo.baseAPD = rtmp;
                }
                else
                {
                    glo.baseAPD = (glo.baseAPD + rtmp) / 2f;
                }
            }
            else
            {
                glo.baseAPD = rtmp;
                if (glo.baseAPD == glo.baseAPDDef2)
                {
                    glo.baseAPD = glo.baseAPDDef;
                }
            }
            btmp = glo.baseLimitF;
            itmp = (int)al[8];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.baseLimitF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.baseLimitF = true;
                }
                else
                {
                    glo.baseLimitF = false;
                }
                if (glo.baseLimitF == glo.baseLimitFDef2)
                {
                    glo.baseLimitF = glo.baseLimitFDef;
                }
            }
            rtmp = glo.baseLimit;
            rtmp2 = (float)al[9];
            if (cummF == true)
            {
                if (glo.baseLimit == glo.baseLimitDef)
                {
                    glo.baseLimit = rtmp2;
                }
                else
                {
                    glo.baseLimit = (glo.baseLimit + rtmp2) / 2f;
                }
            }
            else
            {
                glo.baseLimit = rtmp2;
                if (glo.baseLimit == glo.baseLimitDef2)
                {
                    glo.baseLimit = glo.baseLimitDef;
                }
            }
            // initBaseCells runs once if either baseLimitF or baseLimit changed. It runs after
            // both are updated, so it sees the final pair.
            if (glo.baseLimitF != btmp || glo.baseLimit != rtmp)
            {
                ini.initBaseCells();
            }
            btmp = glo.cellDistF;
            itmp = (int)al[10];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.cellDistF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.cellDistF = true;
                }
                else
                {
                    glo.cellDistF = false;
                }
                if (glo.cellDistF == glo.cellDistFDef2)
                {
                    glo.cellDistF = glo.cellDistFDef;
                }
            }
            rtmp = glo.cellDistPow;
            rtmp2 = (float)al[11];
            if (cummF == true)
            {
                if (glo.cellDistPow == glo.cellDistPowDef)
                {
                    glo.cellDistPow = rtmp2;
                }
                else
                {
                    glo.cellDistPow = (glo.cellDistPow + rtmp2) / 2f;
                }
            }
            else
            {
                glo.cellDistPow = rtmp2;
                if (glo.cellDistPow == glo.cellDistPowDef2)
                {
                    glo.cellDistPow = glo.cellDistPowDef;
                }
            }
            // calcLeadDistances reruns when cellDistF or cellDistPow changed, again only after
            // both have their new values.
            if (glo.cellDistF != btmp || glo.cellDistPow != rtmp)
            {
                ini.calcLeadDistances();
            }
            btmp = glo.cellDensF;
            itmp = (int)al[12];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.cellDensF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.cellDensF = true;
                }
                else
                {
                    glo.cellDensF = false;
                }
                if (glo.cellDensF == glo.cellDensFDef2)
                {
                    glo.cellDensF = glo.cellDensFDef;
                }
            }
            rtmp = glo.cellDensPow;
            rtmp2 = (float)al[13];
            if (cummF == true)
            {
                if (glo.cellDensPow == glo.cellDensPowDef)
                {
                    glo.cellDensPow = rtmp2;
                }
                else
                {
                    glo.cellDensPow = (glo.cellDensPow + rtmp2) / 2f;
                }
            }
            else
            {
                glo.cellDensPow = rtmp2;
                if (glo.cellDensPow == glo.cellDensPowDef2)
                {
                    glo.cellDensPow = glo.cellDensPowDef;
                }
            }
            // initCellDensPow reruns when cellDensF or cellDensPow changed.
            if (glo.cellDensF != btmp || glo.cellDensPow != rtmp)
            {
                ini.initCellDensPow();
            }
            btmp = glo.purRangeRF;
            itmp = (int)al[14];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.purRangeRF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.purRangeRF = true;
                }
                else
                {
                    glo.purRangeRF = false;
                }
                if (glo.purRangeRF == glo.purRangeRFDef2)
                {
                    glo.purRangeRF = glo.purRangeRFDef;
                }
            }
            // The purRange values are fixed here instead of read from the state: R is 10, LA is 15
            // and LP is 20. Each is also written into its Def and Def2, so later default
            // comparisons treat these numbers as defaults. purRangeSET is raised after all three
            // are written.
            glo.purRangeR = 10;
            glo.purRangeRDef = glo.purRangeR;
            glo.purRangeRDef2 = glo.purRangeR;
            btmp = glo.purRangeLF;
            itmp = (int)al[16];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.purRangeLF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.purRangeLF = true;
                }
                else
                {
                    glo.purRangeLF = false;
                }
                if (glo.purRangeLF == glo.purRangeLFDef2)
                {
                    glo.purRangeLF = glo.purRangeLFDef;
                }
            }
            glo.purRangeLA = 15;
            glo.purRangeLADef = glo.purRangeLA;
            glo.purRangeLADef2 = glo.purRangeLA;
            glo.purRangeLP = 20;
            glo.purRangeLPDef = glo.purRangeLP;
            glo.purRangeLPDef2 = glo.purRangeLP;
            glo.purRangeSET = true;
            // Rbias and Lbias follow the averaging rule in cumulative mode. A change to either
            // triggers nothing in this method.
            rtmp = glo.Rbias;
            rtmp = (float)al[19];
            if (cummF == true)
            {
                if (glo.Rbias == glo.RbiasDef)
                {
                    glo.Rbias = rtmp;
                }
                else
                {
                    glo.Rbias = (glo.Rbias + rtmp) / 2f;
                }
            }
            else
            {
                glo.Rbias = rtmp;
                if (glo.Rbias == glo.RbiasDef2)
                {
                    glo.Rbias = glo.RbiasDef;
                }
            }
            rtmp = glo.Lbias;
            rtmp = (float)al[20];
            if (cummF == true)
            {
                if (glo.Lbias == glo.LbiasDef)
                {
                    glo.Lbias = rtmp;
                }
                else
                {
                    glo.Lbias = (glo.Lbias + rtmp) / 2f;
                }
            }
            else
            {
                glo.Lbias = rtmp;
                if (glo.Lbias == glo.LbiasDef2)
                {
                    glo.Lbias = glo.LbiasDef;
                }
            }
            // The ct counters are fixed to constants and made their own defaults in both slots,
            // like the purRange values. modF is then set unconditionally, so initCTfire always
            // runs near the end.
            glo.ctDeActR = 0;
            glo.ctDeActRDef = glo.ctDeActR;
            glo.ctDeActRDef2 = glo.ctDeActR;
            glo.ctFireR = 10;
            glo.ctFireRDef = glo.ctFireR;
            glo.ctFireRDef2 = glo.ctFireR;
            glo.ctDeActLA = 20;
            glo.ctDeActLADef = glo.ctDeActLA;
            glo.ctDeActLADef2 = glo.ctDeActLA;
            glo.ctFireLA = 20;
            glo.ctFireLADef = glo.ctFireLA;
            glo.ctFireLADef2 = glo.ctFireLA;
            glo.ctDeActLP = 0;
            glo.ctDeActLPDef = glo.ctDeActLP;
            glo.ctDeActLPDef2 = glo.ctDeActLP;
            glo.ctFireLP = 10;
            glo.ctFireLPDef = glo.ctFireLP;
            glo.ctFireLPDef2 = glo.ctFireLP;
            modF = true;
            // The per-region loops visit the first r regions. For depoThresh, cumulative mode
            // averages unless the region is still at its default, and replace mode maps Def2 to
            // Def for each region.
            fl = (float[])al[27];
            for (int w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.depoThresh[w] == glo.depoThreshDef[w])
                    {
                        glo.depoThresh[w] = rtmp;
                    }
                    else
                    {
                        glo.depoThresh[w] = (glo.depoThresh[w] + rtmp) / 2f;
                    }
                }
                else
                {
                    glo.depoThresh[w] = rtmp;
                    if (glo.depoThresh[w] == glo.depoThreshDef2[w])
                    {
                        glo.depoThresh[w] = glo.depoThreshDef[w];
                    }
                }
            }
            // itmp2 keeps the old nHood so a change in any region sets CVmodF. Cumulative example:
            // live 4 and incoming 7 give RoundToInt(5.5) = 6.
            itl = (int[])al[28];
            for (int w = 0; w < r; w++)
            {
                itmp2 = glo.nHood[w];
                itmp = (int)itl[w];
                if (cummF == true)
                {
                    if(glo.nHood[w] == glo.nHoodDef[w])
                    {
                        glo.nHood[w] = itmp;
                    }
                    else
                    {
                        glo.nHood[w] = Mathf.RoundToInt((glo.nHood[w] + itmp) / 2f);
                    }
                }
                else
                {
                    glo.nHood[w] = itmp;
                    if (glo.nHood[w] == glo.nHoodDef2[w])
                    {
                        glo.nHood[w] = glo.nHoodDef[w];
                    }
                    //set rigid septum hood to 6 for balance
                    if (w == 1)
                    {
                        // The override applies only in replace mode. Because it also rewrites both
                        // defaults for region 1, later cumulative loads treat 6 as the default and
                        // adopt the incoming value.
                        glo.nHood[w] = 6;
                        glo.nHoodDef[w] = glo.nHood[w];
                        glo.nHoodDef2[w] = glo.nHood[w];
                    }
                }
                if (glo.nHood[w] != itmp2)
                {
                    CVmodF = true;
                }
            }

            // RL changes raise no change flag. In replace mode three regions get fixed overrides
            // that also become both defaults: region 1 is always 2, region 3 is raised from 0 to
            // 1, and region 15 is always 5. Region 15 is reached only when r is above 15.
            itl = (int[])al[29];
            for (int w = 0; w < r; w++)
            {
                itmp = (int)itl[w];
                if (cummF == true)
                {
                    if (glo.RL[w] == glo.RLDef[w])
                    {
                        glo.RL[w] = itmp;
                    }
                    else
                    {
                        glo.RL[w] = Mathf.RoundToInt((glo.RL[w] + itmp) / 2f);
                    }
                }
                else
                {
                    glo.RL[w] = itmp;
                    if (glo.RL[w] == glo.RLDef2[w])
                    {
                        glo.RL[w] = glo.RLDef[w];
                    }
                    //set rigid septum lumen to 2 for balance
                    if (w == 1)
                    {
                        glo.RL[w] = 2;
                        glo.RLDef[w] = glo.RL[w];
                        glo.RLDef2[w] = glo.RL[w];
                    }
                    else if (w == 3 && glo.RL[w] == 0)
                    {
                        glo.RL[w] = 1;
                        glo.RLDef[w] = glo.RL[w];
                        glo.RLDef2[w] = glo.RL[w];
                    }
                    else if (w == 15)
                    {
                        glo.RL[w] = 5;
                        glo.RLDef[w] = glo.RL[w];
                        glo.RLDef2[w] = glo.RL[w];
                    }
                }
            }

            // A changed APDepi immediately recomputes restAPDB for that region through
            // ini.calcRestAPDB and marks APDmodF. In replace mode, region 3 at exactly 300 becomes
            // 250 and both defaults follow.
            fl = (float[])al[30];
            for (int w = 0; w < r; w++)
            {
                rtmp = glo.APDepi[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if(glo.APDepi[w] == glo.APDepiDef[w])
                    {
                        glo.APDepi[w] = rtmp2;
                    }
                    else
                    {
                        glo.APDepi[w] = (glo.APDepi[w] + rtmp2) / 2f;
                    }
                }
                else
                {
                    glo.APDepi[w] = rtmp2;
                    if (glo.APDepi[w] == glo.APDepiDef2[w])
                    {
                        glo.APDepi[w] = glo.APDepiDef[w];
                    }
                    if (w == 3 && glo.APDepi[w] == 300f)
                    {
                        glo.APDepi[w] = 250f;
                        glo.APDepiDef[w] = glo.APDepi[w];
                        glo.APDepiDef2[w] = glo.APDepi[w];
                    }
                }
                if (glo.APDepi[w] != rtmp)
                {
                    glo.restAPDB[w] = ini.calcRestAPDB(w);
                    APDmodF = true;
                }
            }
            fl = (float[])al[31];
            for (int w = 0; w < r; w++)
            {
                rtmp = glo.APDendo[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.APDendo[w] == glo.APDendoDef[w])
                    {
                        glo.APDendo[w] = rtmp2;
                    }
                    else
                    {
                        glo.APDendo[w] = (glo.APDendo[w] + rtmp2) / 2f;
                    }
                }
                else
                {
                    glo.APDendo[w] = rtmp2;
                    if (glo.APDendo[w] == glo.APDendoDef2[w])
                    {
                        glo.APDendo[w] = glo.APDendoDef[w];
                    }
                }
                if (glo.APDendo[w] != rtmp)
                {
                    APDmodF = true;
                }
            }
            // A changed restAPDBf also recomputes restAPDB for the region but does not set
            // APDmodF. A region whose APDepi and restAPDBf both changed is recomputed twice, the
            // second time with both new values.
            fl = (float[])al[32];
            for (int w = 0; w < r; w++)
            {
                rtmp = glo.restAPDBf[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if(glo.restAPDBf[w] == glo.restAPDBfDef[w])
                    {
                        glo.restAPDBf[w] = rtmp2;
                    }
                    else
                    {
                        glo.restAPDBf[w] = (glo.restAPDBf[w] + rtmp2) / 2f;
                    }
                }
                else
                {
                    glo.restAPDBf[w] = rtmp2;
                    if (glo.restAPDBf[w] == glo.restAPDBfDef2[w])
                    {
                        glo.restAPDBf[w] = glo.restAPDBfDef[w];
                    }
                }
                if (glo.restAPDBf[w] != rtmp)
                {
                    glo.restAPDB[w] = ini.calcRestAPDB(w);
                }
            }
            // restAPDC and memWeight are copied with no change detection and no follow-up call.
            fl = (float[])al[33];
            for (int w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.restAPDC[w] == glo.restAPDCDef[w])
                    {
                        glo.restAPDC[w] = rtmp;
                    }
                    else
                    {
                        glo.restAPDC[w] = (glo.restAPDC[w] + rtmp) / 2f;
                    }
                }
                else
                {
                    glo.restAPDC[w] = rtmp;
                    if (glo.restAPDC[w] == glo.restAPDCDef2[w])
                    {
                        glo.restAPDC[w] = glo.restAPDCDef[w];
                    }
                }
            }
            // CV has three paths. In cumulative mode every region is averaged, including region 3.
            // In replace mode, region 3 also sets glo.avCV; the VET tags substitute avCVvet when
            // the file holds CVDef, then Def2 maps to Def. All other regions are replaced, and
            // regions 1 and 11 are then forced to 2.
            fl = (float[])al[34];
            for (int w = 0; w < r; w++)
            {
                rtmp = (float)glo.CV[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.CV[w] == glo.CVDef[w])
                    {
                        glo.CV[w] = rtmp2;
                    }
                    else
                    {
                        glo.CV[w] = (glo.CV[w] + rtmp2) / 2f;
                    }
                }
                else if (w == 3)
                {
                    if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9)//VET
                    {
                        if (rtmp2 == glo.CVDef[w])
                        {
                            glo.CV[w] = glo.avCVvet;
                            glo.avCV = glo.avCVvet;
                        }
                        else
                        {
                            glo.CV[w] = rtmp2;
                            glo.avCV = rtmp2;
                        }
                    }
                    else
                    {
                        glo.CV[w] = rtmp2;
                        glo.avCV = rtmp2;
                    }
                    if (glo.CV[w] == glo.CVDef2[w])
                    {
                        glo.CV[w] = glo.CVDef[w];
                    }
                    // The comparison is exact on floats. A value parsed from '0.17' matches the
                    // literal 0.17f because both round to the same float, so such a file value
                    // becomes 0.2 and both defaults follow.
                    if(glo.CV[w] == 0.17f)
                    {
                        glo.CV[w] = 0.2f;
                        glo.avCV = glo.CV[w];
                        glo.CVDef[w] = glo.CV[w];
                        glo.CVDef2[w] = glo.CV[w];
                    }
                }
                else
                {
                    glo.CV[w] = rtmp2;
                    if (glo.CV[w] == glo.CVDef2[w])
                    {
                        glo.CV[w] = glo.CVDef[w];
                    }
                    //set rigid septum and rv CV to 2 for balance
                    if (w == 1)
                    {
                        glo.CV[w] = 2f;
                        glo.CVDef[w] = glo.CV[w];
                        glo.CVDef2[w] = glo.CV[w];
                    }
                    if (w == 11)
                    {
                        glo.CV[w] = 2f;
                        glo.CVDef[w] = glo.CV[w];
                        glo.CVDef2[w] = glo.CV[w];
                    }
                }
                // A changed CV recomputes restCVB for the region through ini.calcRestCVB and marks
                // CVmodF.
                if (glo.CV[w] != rtmp)
                {
                    glo.restCVB[w] = ini.calcRestCVB(w);
                    CVmodF = true;
                }
            }
            fl = (float[])al[35];
            for (int w = 0; w < r; w++)
            {
                rtmp = glo.restCVBf[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.restCVBf[w] == glo.restCVBfDef[w])
                    {
                        glo.restCVBf[w] = rtmp2;
                    }
                    else
                    {
                        glo.restCVBf[w] = (glo.restCVBf[w] + rtmp2) / 2f;
                    }
                }
                else
                {
                    glo.restCVBf[w] = rtmp2;
                    if (glo.restCVBf[w] == glo.restCVBfDef2[w])
                    {
                        glo.restCVBf[w] = glo.restCVBfDef[w];
                    }
                }
                // Like restAPDBf: a changed restCVBf recomputes restCVB but leaves CVmodF as it
                // is.
                if (glo.restCVBf[w] != rtmp)
                {
                    glo.restCVB[w] = ini.calcRestCVB(w);
                }
            }
            fl = (float[])al[36];
            for (int w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.restCVC[w] == glo.restCVCDef[w])
                    {
                        glo.restCVC[w] = rtmp;
                    }
                    else
                    {
                        glo.restCVC[w] = (glo.restCVC[w] + rtmp) / 2f;
                    }
                }
                else
                {
                    glo.restCVC[w] = rtmp;
                    if (glo.restCVC[w] == glo.restCVCDef2[w])
                    {
                        glo.restCVC[w] = glo.restCVCDef[w];
                    }
                }
            }
            // A change to CVR in any region sets CVmodF.
            fl = (float[])al[37];
            for (int w = 0; w < r; w++)
            {
                rtmp = (float)glo.CVR[w];
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.CVR[w] == glo.CVRDef[w])
                    {
                        glo.CVR[w] = rtmp2;
                    }
                    else
                    {
                        glo.CVR[w] = (glo.CVR[w] + rtmp2) / 2f;
                    }

                }
                else
                {
                    glo.CVR[w] = rtmp2;
                    if (glo.CVR[w] == glo.CVRDef2[w])
                    {
                        glo.CVR[w] = glo.CVRDef[w];
                    }
                }
                if (glo.CVR[w] != rtmp)
                {
                    CVmodF = true;
                }
            }
            // memWeight follows the averaging rule but triggers nothing.
            fl = (float[])al[38];
            for (int w = 0; w < r; w++)
            {
                rtmp2 = (float)fl[w];
                if (cummF == true)
                {
                    if (glo.memWeight[w] == glo.memWeightDef[w])
                    {
                        glo.memWeight[w] = rtmp2;
                    }
                    else
                    {
                        glo.memWeight[w] = (glo.memWeight[w] + rtmp2) / 2f;
                    }
                }
                else
                {
                    glo.memWeight[w] = rtmp2;
                    if (glo.memWeight[w] == glo.memWeightDef2[w])
                    {
                        glo.memWeight[w] = glo.memWeightDef[w];
                    }
                }
            }
            // Pacing settings go to one of two pacing slots: slot 5 for id 9 and slot 0 for every
            // other id. The slot not chosen has its paF cleared. cummF is ignored for every pacing
            // field: they are always replaced, with Def2 mapped to Def.
            int pro;
            if (st == 9)
            {
                pro = 5;
                glo.paF[0] = false;
            }
            else
            {
                pro = 0;
                glo.paF[5] = false;
            }
            btmp = glo.paF[pro];
            itmp = (int)al[39];
            if (itmp > 0)
            {
                glo.paF[pro] = true;
            }
            else
            {
                glo.paF[pro] = false;
            }
            if (glo.paF[pro] == glo.paFDef2)
            {
                glo.paF[pro] = glo.paFDef;
            }
            if (glo.paF[pro] != btmp)
            {
                modpF = true;
            }
            // paEmbeded mirrors the final paF of the chosen slot and decides below whether the
            // per-stage values are read from the state.
            if (glo.paF[pro])
            {
                glo.paEmbeded[pro] = true;
            }
            else
            {
                glo.paEmbeded[pro] = false;
            }
            btmp = glo.paFA[pro];
            itmp = (int)al[40];
            if (itmp > 0)
            {
                glo.paFA[pro] = true;
            }
            else
            {
                glo.paFA[pro] = false;
            }
            if (glo.paFA[pro] == glo.paFADef2)
            {
                glo.paFA[pro] = glo.paFADef;
            }
            if (glo.paFA[pro] != btmp)
            {
                modpF = true;
            }
            btmp = glo.paFCT[pro];
            itmp = (int)al[41];
            if (itmp > 0)
            {
                glo.paFCT[pro] = true;
            }
            else
            {
                glo.paFCT[pro] = false;
            }
            if (glo.paFCT[pro] == glo.paFCTDef2)
            {
                glo.paFCT[pro] = glo.paFCTDef;
            }
            if (glo.paFCT[pro] != btmp)
            {
                modpF = true;
            }
            btmp = glo.paFV[pro];
            itmp = (int)al[42];
            if (itmp > 0)
            {
                glo.paFV[pro] = true;
            }
            else
            {
                glo.paFV[pro] = false;
            }
            if (glo.paFV[pro] == glo.paFVDef2)
            {
                glo.paFV[pro] = glo.paFVDef;
            }
            if (glo.paFV[pro] != btmp)
            {
                modpF = true;
            }

            // paId and paDur are replaced unconditionally; any change sets modpF.
            itmp = glo.paId[pro];
            glo.paId[pro] = (int)al[43];
            if (glo.paId[pro] == glo.paIdDef2)
            {
                glo.paId[pro] = glo.paIdDef;
            }
            if (glo.paId[pro] != itmp)
            {
                modpF = true;
            }
            
            itmp = glo.paDur[pro];
            glo.paDur[pro] = (int)al[44];
            if (glo.paDur[pro] == glo.paDurDef2)
            {
                glo.paDur[pro] = glo.paDurDef;
            }
            if (glo.paDur[pro] != itmp)
            {
                modpF = true;
            }
            btmp = glo.paS1[pro];
            itmp = (int)al[45];
            if (itmp > 0)
            {
                glo.paS1[pro] = true;
            }
            else
            {
                glo.paS1[pro] = false;
            }
            if (glo.paS1[pro] == glo.paS1Def2)
            {
                glo.paS1[pro] = glo.paS1Def;
            }
            if (glo.paS1[pro] != btmp)
            {
                modpF = true;
            }
            btmp = glo.paS2[pro];
            itmp = (int)al[46];
            if (itmp > 0)
            {
                glo.paS2[pro] = true;
            }
            else
            {
                glo.paS2[pro] = false;
            }
            if (glo.paS2[pro] == glo.paS2Def2)
            {
                glo.paS2[pro] = glo.paS2Def;
            }
            if (glo.paS2[pro] != btmp)
            {
                modpF = true;
            }
            btmp = glo.paS3[pro];
            itmp = (int)al[47];
            if (itmp > 0)
            {
                glo.paS3[pro] = true;
            }
            else
            {
                glo.paS3[pro] = false;
            }
            if (glo.paS3[pro] == glo.paS3Def2)
            {
                glo.paS3[pro] = glo.paS3Def;
            }
            if (glo.paS3[pro] != btmp)
            {
                modpF = true;
            }
            // The paCIs and paNOBs value for each stage is taken from the state only when the
            // pacer is embedded and that stage is on; otherwise it falls back to its default.
            // Example: paF 1 with paS2 0 loads paCIs1 and paNOBs1 from the state, but resets
            // paCIs2 and paNOBs2 to their defaults.
            itmp = glo.paCIs1[pro];
            if (glo.paEmbeded[pro] && glo.paS1[pro])
            {
                glo.paCIs1[pro] = (int)al[48];
                if (glo.paCIs1[pro] == glo.paCIs1Def2)
                {
                    glo.paCIs1[pro] = glo.paCIs1Def;
                }
            }
            else
            {
                glo.paCIs1[pro] = glo.paCIs1Def;
            }
            if (glo.paCIs1[pro] != itmp)
            {
                modpF = true;
            }
            itmp = glo.paCIs2[pro];
            if (glo.paEmbeded[pro] && glo.paS2[pro])
            {
                glo.paCIs2[pro] = (int)al[49];
                if (glo.paCIs2[pro] == glo.paCIs2Def2)
                {
                    glo.paCIs2[pro] = glo.paCIs2Def;
                }
            }
            else
            {
                glo.paCIs2[pro] = glo.paCIs2Def;
            }
            if (glo.paCIs2[pro] != itmp)
            {
                modpF = true;
            }
            itmp = glo.paCIs3[pro];
            if (glo.paEmbeded[pro] && glo.paS3[pro])
            {
                glo.paCIs3[pro] = (int)al[50];
                if (glo.paCIs3[pro] == glo.paCIs3Def2)
                {
                    glo.paCIs3[pro] = glo.paCIs3Def;
                }
            }
            else
            {
                glo.paCIs3[pro] = glo.paCIs3Def;
            }
            if (glo.paCIs3[pro] != itmp)
            {
                modpF = true;
            }
            itmp = glo.paNOBs1[pro];
            if (glo.paEmbeded[pro] && glo.paS1[pro])
            {
                glo.paNOBs1[pro] = (int)al[51];
                if (glo.paNOBs1[pro] == glo.paNOBs1Def2)
                {
                    glo.paNOBs1[pro] = glo.paNOBs1Def;
                }
            }
            else
            {
                glo.paNOBs1[pro] = glo.paNOBs1Def;
            }
            if (glo.paNOBs1[pro] != itmp)
            {
                modpF = true;
            }
            itmp = glo.paNOBs2[pro];
            if (glo.paEmbeded[pro] && glo.paS2[pro])
            {
                glo.paNOBs2[pro] = (int)al[52];
                if (glo.paNOBs2[pro] == glo.paNOBs2Def2)
                {
                    glo.paNOBs2[pro] = glo.paNOBs2Def;
                }
            }
            else
            {
                glo.paNOBs2[pro] = glo.paNOBs2Def;
            }
            if (glo.paNOBs2[pro] != itmp)
            {
                modpF = true;
            }
            itmp = glo.paNOBs3[pro];
            if (glo.paEmbeded[pro] && glo.paS3[pro])
            {
                glo.paNOBs3[pro] = (int)al[53];
                if (glo.paNOBs3[pro] == glo.paNOBs3Def2)
                {
                    glo.paNOBs3[pro] = glo.paNOBs3Def;
                }
            }
            else
            {
                glo.paNOBs3[pro] = glo.paNOBs3Def;
            }
            if (glo.paNOBs3[pro] != itmp)
            {
                modpF = true;
            }
            // An embedded pacer is set up fresh. Its selection and label flags are cleared, its
            // marker renderer is hidden, and the paSpike and chamber flags are reset. Pacing then
            // recomputes through actionPAF and calcTotalPace for this slot before paGO is raised.
            if (glo.paEmbeded[pro])
            {
                glo.paDPF[pro] = true;
                glo.paSPF[pro] = false;
                glo.paSOF[pro] = false;
                glo.paINF[pro] = true;
                mark.paM[pro].GetComponent<Renderer>().enabled = false;
                glo.paSelF[pro] = false;
                glo.paLabelF[pro] = false;
                glo.paSpikeAsF = false;
                glo.paSpikeApF = false;
                glo.paSpikeVsF = false;
                glo.paSpikeVpF = false;
                glo.paLAf = false;
                glo.paRAf = false;
                glo.paRVf = false;
                glo.paLVf = false;
                pac.actionPAF();
                pac.calcTotalPace(pro, true);
                glo.paGO[pro] = true;
            }
            // The two bbb flags follow the flag rule. In cumulative mode bbbId and bbb2Id are
            // adopted only while the live id is still its default, so the first combined pathology
            // that sets one keeps it.
            itmp = (int)al[55];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.bbbF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.bbbF = true;
                }
                else
                {
                    glo.bbbF = false;
                }
                if (glo.bbbF == glo.bbbFDef2)
                {
                    glo.bbbF = glo.bbbFDef;
                }
            }
            itmp = (int)al[56];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.bbb2F = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.bbb2F = true;
                }
                else
                {
                    glo.bbb2F = false;
                }
                if (glo.bbb2F == glo.bbb2FDef2)
                {
                    glo.bbb2F = glo.bbb2FDef;
                }
            }
            itmp = (int)al[57];
            if (cummF == true)
            {
                if (glo.bbbId == glo.bbbIdDef)
                {
                    glo.bbbId = itmp;
                }
            }
            else
            {
                glo.bbbId = itmp;
                if (glo.bbbId == glo.bbbIdDef2)
                {
                    glo.bbbId = glo.bbbIdDef;
                }
            }
            itmp = (int)al[58];
            if (cummF == true)
            {
                if (glo.bbb2Id == glo.bbb2IdDef)
                {
                    glo.bbb2Id = itmp;
                }
            }
            else
            {
                glo.bbb2Id = itmp;
                if (glo.bbb2Id == glo.bbb2IdDef2)
                {
                    glo.bbb2Id = glo.bbb2IdDef;
                }
            }
            // setBBBf is raised on every apply, whether or not any bbb value changed.
            glo.setBBBf = true;
            // Any change to accessoryF, accessoryId or accessoryFlowType sets upF. At the end the
            // path is rebuilt with initAccPath when the flag is on, or cleared when it is off.
            btmp = glo.accessoryF;
            itmp = (int)al[59];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.accessoryF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.accessoryF = true;
                }
                else
                {
                    glo.accessoryF = false;
                }
                if (glo.accessoryF == glo.accessoryFDef2)
                {
                    glo.accessoryF = glo.accessoryFDef;
                }
            }
            if (glo.accessoryF != btmp)
            {
                upF = true;
            }
            itmp2 = glo.accessoryId;
            itmp = (int)al[60];
            if (cummF == true)
            {
                if (glo.accessoryId == glo.accessoryIdDef)
                {
                    glo.accessoryId = itmp;
                }
            }
            else
            {
                glo.accessoryId = itmp;
                if (glo.accessoryId == glo.accessoryIdDef2)
                {
                    glo.accessoryId = glo.accessoryIdDef;
                }
            }
            if (glo.accessoryId != itmp2)
            {
                upF = true;
            }
            // With the path off, an id of 0 is replaced by 2 after change detection, so this
            // substitution alone never sets upF.
            if (glo.accessoryF == false && glo.accessoryId == 0)
            {
                glo.accessoryId = 2;
            }
            itmp2 = glo.accessoryFlowType;
            itmp = (int)al[61];
            if (cummF == true)
            {
                if (glo.accessoryFlowType == glo.accessoryFlowTypeDef)
                {
                    glo.accessoryFlowType = itmp;
                }
            }
            else
            {
                glo.accessoryFlowType = itmp;
                if (glo.accessoryFlowType == glo.accessoryFlowTypeDef2)
                {
                    glo.accessoryFlowType = glo.accessoryFlowTypeDef;
                }
            }
            if (glo.accessoryFlowType != itmp2)
            {
                upF = true;
            }
            // ischF follows the flag rule. ischStenosis and ischId below are always replaced, even
            // in cumulative mode, with Def2 mapped to Def.
            btmp = glo.ischF;
            itmp = (int)al[62];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.ischF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.ischF = true;
                }
                else
                {
                    glo.ischF = false;
                }
                if (glo.ischF == glo.ischFDef2)
                {
                    glo.ischF = glo.ischFDef;
                }
            }
            if (glo.ischF != btmp)
            {
                modCF = true;
            }
            rtmp = glo.ischStenosis;
            glo.ischStenosis = (float)al[63];
            if (glo.ischStenosis == glo.ischStenosisDef2)
            {
                glo.ischStenosis = glo.ischStenosisDef;
            }
            if (glo.ischStenosis != rtmp)
            {
                modCF = true;
            }
            itmp = glo.ischId;
            glo.ischId = (int)al[64];
            if (glo.ischId == glo.ischIdDef2)
            {
                glo.ischId = glo.ischIdDef;
            }
            if (glo.ischId != itmp)
            {
                modCF = true;
            }
            // The avb2I group is always replaced for the two ids and follows the flag rule for the
            // update flag. Any change sets modaF, which leads to simI.resetAVB2I after all fields
            // are copied.
            btmp = glo.avb2IupdateF;
            itmp = (int)al[65];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.avb2IupdateF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.avb2IupdateF = true;
                }
                else
                {
                    glo.avb2IupdateF = false;
                }
                if (glo.avb2IupdateF == glo.avb2IupdateFDef2)
                {
                    glo.avb2IupdateF = glo.avb2IupdateFDef;
                }
            }
            if (glo.avb2IupdateF != btmp)
            {
                modaF = true;
            }
            itmp = glo.avb2IdA;
            glo.avb2IdA = (int)al[66];
            if (glo.avb2IdA == glo.avb2IdADef2)
            {
                glo.avb2IdA = glo.avb2IdADef;
            }
            if (glo.avb2IdA != itmp)
            {
                modaF = true;
            }
            itmp = glo.avb2IdV;
            glo.avb2IdV = (int)al[67];
            if (glo.avb2IdV == glo.avb2IdVDef2)
            {
                glo.avb2IdV = glo.avb2IdVDef;
            }
            if (glo.avb2IdV != itmp)
            {
                modaF = true;
            }
            // The avb2II group works the same way through modbF and simI.resetAVB2II.
            btmp = glo.avb2IIupdateF;
            itmp = (int)al[68];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.avb2IIupdateF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.avb2IIupdateF = true;
                }
                else
                {
                    glo.avb2IIupdateF = false;
                }
                if (glo.avb2IIupdateF == glo.avb2IIupdateFDef2)
                {
                    glo.avb2IIupdateF = glo.avb2IIupdateFDef;
                }
            }
            if (glo.avb2IIupdateF != btmp)
            {
                modbF = true;
            }
            itmp = glo.avb2IIdA;
            glo.avb2IIdA = (int)al[69];
            if (glo.avb2IIdA == glo.avb2IIdADef2)
            {
                glo.avb2IIdA = glo.avb2IIdADef;
            }
            if (glo.avb2IIdA != itmp)
            {
                modbF = true;
            }
            itmp = glo.avb2IIdV;
            glo.avb2IIdV = (int)al[70];
            if (glo.avb2IIdV == glo.avb2IIdVDef2)
            {
                glo.avb2IIdV = glo.avb2IIdVDef;
            }
            if (glo.avb2IIdV != itmp)
            {
                modbF = true;
            }
            // A change to AVretroF calls tutoA.actionAVretro at once, not at the end with the
            // other deferred actions.
            btmp = glo.AVretroF;
            itmp = (int)al[71];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.AVretroF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.AVretroF = true;
                }
                else
                {
                    glo.AVretroF = false;
                }
                if (glo.AVretroF == glo.AVretroFdef2)
                {
                    glo.AVretroF = glo.AVretroFdef;
                }
            }
            if (glo.AVretroF != btmp)
            {
                tutoA.actionAVretro();
            }
            // saF and avF only follow the flag rule; nothing is triggered by their changes here.
            itmp = (int)al[72];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.saF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.saF = true;
                }
                else
                {
                    glo.saF = false;
                }
                if (glo.saF == glo.saFdef2)
                {
                    glo.saF = glo.saFdef;
                }
            }
            itmp = (int)al[73];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.avF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.avF = true;
                }
                else
                {
                    glo.avF = false;
                }
                if (glo.avF == glo.avFdef2)
                {
                    glo.avF = glo.avFdef;
                }
            }
            // Like SARate, cumulative mode keeps the larger rate. Any change is passed straight to
            // simI.modAVRate.
            rtmp = glo.AVRate;
            rtmp2 = (float)al[74];
            if (cummF == true)
            {
                if (glo.AVRate == glo.AVRateDef)
                {
                    glo.AVRate = rtmp2;
                }
                else
                {
                    if(glo.AVRate < rtmp2)
                    {
                        glo.AVRate = rtmp2;
                    }
                }
            }
            else
            {
                glo.AVRate = rtmp2;
                if (glo.AVRate == glo.AVRateDef2)
                {
                    glo.AVRate = glo.AVRateDef;
                }
            }
            if (glo.AVRate != rtmp)
            {
                simI.modAVRate(glo.AVRate);
            }
            // AVFP and AVSP follow the flag rule with no follow-up call.
            itmp = (int)al[75];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.AVFP = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.AVFP = true;
                }
                else
                {
                    glo.AVFP = false;
                }
                if (glo.AVFP == glo.AVFPdef2)
                {
                    glo.AVFP = glo.AVFPdef;
                }
            }
            itmp = (int)al[76];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.AVSP = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.AVSP = true;
                }
                else
                {
                    glo.AVSP = false;
                }
                if (glo.AVSP == glo.AVSPdef2)
                {
                    glo.AVSP = glo.AVSPdef;
                }
            }
            // The breathW flag and the two breathW values follow the flag and averaging rules and
            // trigger nothing here.
            itmp = (int)al[77];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.breathWF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.breathWF = true;
                }
                else
                {
                    glo.breathWF = false;
                }
                if (glo.breathWF == glo.breathWFdef2)
                {
                    glo.breathWF = glo.breathWFdef;
                }
            }
            rtmp = glo.breathWL;
            rtmp = (float)al[78];
            if (cummF == true)
            {
                if (glo.breathWL == glo.breathWLdef)
                {
                    glo.breathWL = rtmp;
                }
                else
                {
                    glo.breathWL = (glo.breathWL + rtmp) / 2f;
                }
            }
            else
            {
                glo.breathWL = rtmp;
                if (glo.breathWL == glo.breathWLdef2)
                {
                    glo.breathWL = glo.breathWLdef;
                }
            }
            rtmp = glo.breathWH;
            rtmp = (float)al[79];
            if (cummF == true)
            {
                if (glo.breathWH == glo.breathWHdef)
                {
                    glo.breathWH = rtmp;
                }
                else
                {
                    glo.breathWH = (glo.breathWH + rtmp) / 2f;
                }
            }
            else
            {
                glo.breathWH = rtmp;
                if (glo.breathWH == glo.breathWHdef2)
                {
                    glo.breathWH = glo.breathWHdef;
                }
            }
            // baseAPDmin and the two baseAPDdi values are stored with the averaging rule and
            // trigger nothing here.
            rtmp = glo.baseAPDmin;
            rtmp = (float)al[80];
            if (cummF == true)
            {
                if (glo.baseAPDmin == glo.baseAPDminDef)
                {
                    glo.baseAPDmin = rtmp;
                }
                else
                {
                    glo.baseAPDmin = (glo.baseAPDmin + rtmp) / 2f;
                }
            }
            else
            {
                glo.baseAPDmin = rtmp;
                if (glo.baseAPDmin == glo.baseAPDminDef2)
                {
                    glo.baseAPDmin = glo.baseAPDminDef;
                }
            }
            rtmp = glo.baseAPDdiMax;
            rtmp = (float)al[81];
            if (cummF == true)
            {
                if (glo.baseAPDdiMax == glo.baseAPDdiMaxDef)
                {
                    glo.baseAPDdiMax = rtmp;
                }
                else
                {
                    glo.baseAPDdiMax = (glo.baseAPDdiMax + rtmp) / 2f;
                }
            }
            else
            {
                glo.baseAPDdiMax = rtmp;
                if (glo.baseAPDdiMax == glo.baseAPDdiMaxDef2)
                {
                    glo.baseAPDdiMax = glo.baseAPDdiMaxDef;
                }
            }
            rtmp = glo.baseAPDdiMin;
            rtmp = (float)al[82];
            if (cummF == true)
            {
                if (glo.baseAPDdiMin == glo.baseAPDdiMinDef)
                {
                    glo.baseAPDdiMin = rtmp;
                }
                else
                {
                    glo.baseAPDdiMin = (glo.baseAPDdiMin + rtmp) / 2f;
                }
            }
            else
            {
                glo.baseAPDdiMin = rtmp;
                if (glo.baseAPDdiMin == glo.baseAPDdiMinDef2)
                {
                    glo.baseAPDdiMin = glo.baseAPDdiMinDef;
                }
            }
            // repoHoodN and depoHoodN are averaged with round-half-to-even in cumulative mode:
            // live 3 and incoming 4 give RoundToInt(3.5) = 4, while live 2 and incoming 3 give
            // RoundToInt(2.5) = 2.
            itmp = (int)al[83];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.repoHoodF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.repoHoodF = true;
                }
                else
                {
                    glo.repoHoodF = false;
                }
                if (glo.repoHoodF == glo.repoHoodFdef2)
                {
                    glo.repoHoodF = glo.repoHoodFdef;
                }
            }
            itmp = glo.repoHoodN;
            itmp = (int)al[84];
            if (cummF == true)
            {
                if (glo.repoHoodN == glo.repoHoodNdef)
                {
                    glo.repoHoodN = itmp;
                }
                else
                {
                    glo.repoHoodN = Mathf.RoundToInt((glo.repoHoodN + itmp) / 2f);
                }
            }
            else
            {
                glo.repoHoodN = itmp;
                if (glo.repoHoodN == glo.repoHoodNdef2)
                {
                    glo.repoHoodN = glo.repoHoodNdef;
                }
            }
            itmp = (int)al[85];
            if (cummF == true)
            {
                if (itmp > 0)
                {
                    glo.depoHoodF = true;
                }
            }
            else
            {
                if (itmp > 0)
                {
                    glo.depoHoodF = true;
                }
                else
                {
                    glo.depoHoodF = false;
                }
                if (glo.depoHoodF == glo.depoHoodFdef2)
                {
                    glo.depoHoodF = glo.depoHoodFdef;
                }
            }
            itmp = glo.depoHoodN;
            itmp = (int)al[86];
            if (cummF == true)
            {
                if (glo.depoHoodN == glo.depoHoodNdef)
                {
                    glo.depoHoodN = itmp;
                }
                else
                {
                    glo.depoHoodN = Mathf.RoundToInt((glo.depoHoodN + itmp) / 2f);
                }
            }
            else
            {
                glo.depoHoodN = itmp;
                if (glo.depoHoodN == glo.depoHoodNdef2)
                {
                    glo.depoHoodN = glo.depoHoodNdef;
                }
            }
            // The deferred actions run after every field is copied, so each re-initialiser sees
            // the complete new parameter set, not a partial one.
            if (modaF == true)
            {
                simI.resetAVB2I();
            }
            if (modbF == true)
            {
                simI.resetAVB2II();
            }
            if (upF)
            {
                if (glo.accessoryF == true)
                {
                    accP.initAccPath(glo.accessoryId, true);
                }
                else
                {
                    accP.clearAccPath();
                }
            }
            if (APDmodF == true)
            {
                glo.APDModAll = true;
            }
            if (CVmodF == true)
            {
                glo.CVModAll = true;
            }
            if (modF == true)
            {
                ini.initCTfire();
            }
            // A one-shot request: when it is raised, the clock is reset, pacing times are reset
            // too if glo.PAF is on, and the flag is cleared, so only the next load resets time.
            if (glo.resetOnLoad == true)
            {
                tim.resetTime();
                if (glo.PAF)
                {
                    pac.resetPAtimeAll();
                }
                glo.resetOnLoad = false;
            }
            // resetLeadsBody is raised on every apply.
            glo.resetLeadsBody = true;
            // Id 0 also starts the defaults coroutine with false, after all values above are in
            // place. Its first section runs before this method returns.
            if (st == 0)
            {
                StartCoroutine(def.setDefaults(false));
            }
            // The five con and slSC values start from their defaults on every apply. Ids 1 to 5
            // and 20 to 22 then overwrite all five with fixed values, and every other id keeps the
            // defaults.
            glo.conFV = glo.conFVdef;
            glo.conLVA = glo.conLVAdef;
            glo.conRVA = glo.conRVAdef;
            glo.conDurS = glo.conDurSDef;
            glo.slSC = glo.slSCdef;
            if (st == 1)//N
            {
                glo.conFV = 1f;
                glo.conLVA = 8f;
                glo.conRVA = 5f;
                glo.conDurS = 0.8f;
                glo.slSC = 3.05f;
            }
            else if (st == 2)//HCM
            {
                glo.conFV = 1f;
                glo.conLVA = 13f;
                glo.conRVA = 4f;
                glo.conDurS = 0.8f;
                glo.slSC = 1f;
            }
            else if (st == 3)//AS
            {
                glo.conFV = 1f;
                glo.conLVA = 10f;
                glo.conRVA = 6f;
                glo.conDurS = 0.8f;
                glo.slSC = 1.3f;
            }
            else if (st == 4)//AI
            {
                glo.conFV = 1f;
                glo.conLVA = 10f;
                glo.conRVA = 6f;
                glo.conDurS = 0.8f;
                glo.slSC = 1f;
            }
            else if (st == 5)//MR
            {
                glo.conFV = 1f;
                glo.conLVA = 8f;
                glo.conRVA = 6f;
                glo.conDurS = 0.8f;
                glo.slSC = 1f;
            }
            else if (st >= 20 && st <= 22)//IHD, ichemia duration
            {
                glo.conFV = 1f;
                glo.conLVA = 10f;
                glo.conRVA = 6f;
                glo.conDurS = 0.8f;
                glo.slSC = 1f;
            }
            else if (st == 31 || st == 32)//10, 20 % stenosis
            {
                // Ids 31 and 32 force ischF on after the general ischF handling, whatever the
                // state held. They also clear ischPlaceF and request resetIschemia.
                glo.ischF = true;
                glo.ischPlaceF = false;//custom choice
                glo.resetIschemia = true;
            }
            // Exactly one escape-rhythm call is made per apply. Id 9 picks Pur for product tag 17
            // or tutorial level 60 and His otherwise, id 26 picks His, and every other id calls
            // noEscRhythm.
            if (st == 9)
            {
                if (glo.productTag == 17 || glo.tutoLevelId == 60)
                {
                    glo.escRhyPur = true;
                    tutoGP.escRhythmPur();
                }
                else
                {
                    glo.escRhyHis = true;
                    tutoGP.escRhythmHis();
                }
            }
            else if (st == 26)//imperfect VE
            {
                glo.escRhyHis = true;
                tutoGP.escRhythmHis();
            }
            else
            {
                glo.noEscRhy = true;
                tutoGP.noEscRhythm();
            }
            // Id 37 runs tutoA.actionSSS; every other id clears glo.sssF.
            if (st == 37) //SSS
            {
                tutoA.actionSSS();
            }
            else
            {
                glo.sssF = false;
            }
            // SARate is always pushed to SimInit last, whether or not it changed, and pathoLoaded
            // marks the apply as finished.
            simI.modSARate(glo.SARate, false);
            glo.pathoLoaded = true;
        }
    }

    /// <summary>
    /// Builds a blend of cached states sId1 and sId2 in slot glo.pathoN and applies it in replace
    /// mode. glo.iStateV is the weight of sId2: each blended number is (1 − iStateV)·a + iStateV·b,
    /// so 0 gives sId1 and 1 gives sId2. Missing states are only requested here. The blend runs
    /// only if both states were cached when this was called, so a first call may just start the
    /// loads and apply nothing.
    /// </summary>
    private void interpolateStates(int sId1, int sId2)
    {
        ArrayList al, ar,bl;
        float[] fl, flr, flb;
        int[] itl, itlr, itlb;
        int r, w, v;
        int itmp, itmp1;
        float rtmp, rtmp1;
        // Blends regN − 2 regions whichever ids are combined, including the five ids whose arrays
        // hold all regN regions.
        r = (glo.regN - 2);
        float ir = glo.iStateV;
        float ir1 = 1f - glo.iStateV;
        al = (ArrayList)glo.state[sId1];
        bool exists1 = (bool)al[0];
        if (exists1 == false)
        {
            if (glo.onlinePathoF)
            {
                StartCoroutine(downloadState(sId1));
            }
            else
            {
                StartCoroutine(loadLocalState(sId1));
            }
        }
        bl = (ArrayList)glo.state[sId2];
        bool exists2 = (bool)bl[0];
        if (exists2 == false)
        {
            if (glo.onlinePathoF)
            {
                StartCoroutine(downloadState(sId2));
            }
            else
            {
                StartCoroutine(loadLocalState(sId2));
            }
        }
        // The AP load for sId2 is requested with APIf true whether or not the blend happens. It
        // goes online or local according to glo.onlinePathoF.
        glo.APIf = true;
        glo.APIpid = sId2;
        if (glo.onlinePathoF)
        {
            glo.downloadAPWWW = true;
        }
        else
        {
            glo.loadLocalAP = true;
        }
        // Both existence flags were read before the loads above were started, so states fetched by
        // those loads count only on a later call.
        if (exists1 == true && exists2 == true)
        {
            // Slot glo.pathoN is overwritten on every blend, and its existing arrays are reused in
            // place. Its name joins both short names with ' + '.
            ar = (ArrayList)glo.state[glo.pathoN];
            ar[0] = true;//state exists
            ar[1] = glo.pathoShortName[sId1] + " + " + glo.pathoShortName[sId2];
            itmp = (int)al[2];
            itmp1 = (int)bl[2];
            // Example with iStateV 0.25: dT 4 and 8 give FloorToInt(0.75·4 + 0.25·8) = 5, and 5
            // and 8 give FloorToInt(5.75) = 5. Integers are floored, not rounded.
            ar[2] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            rtmp = (float)al[3];
            rtmp1 = (float)bl[3];
            ar[3] = (float)(ir1 * rtmp + ir * rtmp1);
            itmp = (int)al[4];
            itmp1 = (int)bl[4];
            // Flag-and-value pairs: the flag is on if either state has it at exactly 1. The value
            // is blended when both have the flag, taken from the one that has it, or reset to the
            // default when neither does. Example: mCellAPDF 1 and 0 with powers 2 and 5 give flag
            // 1 and power 2, whatever iStateV is.
            if (itmp == 1 || itmp1 == 1)
            {
                ar[4] = 1;
            }
            else
            {
                ar[4] = 0;
            }
            rtmp = (float)al[5];
            rtmp1 = (float)bl[5];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[5] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[5] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[5] = (float)rtmp1;
            }
            else
            {
                ar[5] = (float)glo.mCellAPDPowDef;
            }
            itmp = (int)al[6];
            itmp1 = (int)bl[6];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[6] = 1;
            }
            else
            {
                ar[6] = 0;
            }
            rtmp = (float)al[7];
            rtmp1 = (float)bl[7];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[7] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[7] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[7] = (float)rtmp1;
            }
            else
            {
                ar[7] = (float)glo.baseAPDDef;
            }
            itmp = (int)al[8];
            itmp1 = (int)bl[8];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[8] = 1;
            }
            else
            {
                ar[8] = 0;
            }
            rtmp = (float)al[9];
            rtmp1 = (float)bl[9];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[9] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[9] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[9] = (float)rtmp1;
            }
            else
            {
                ar[9] = (float)glo.baseLimitDef;
            }
            itmp = (int)al[10];
            itmp1 = (int)bl[10];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[10] = 1;
            }
            else
            {
                ar[10] = 0;
            }
            rtmp = (float)al[11];
            rtmp1 = (float)bl[11];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[11] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[11] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[11] = (float)rtmp1;
            }
            else
            {
                ar[11] = (float)glo.cellDistPowDef;
            }
            itmp = (int)al[12];
            itmp1 = (int)bl[12];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[12] = 1;
            }
            else
            {
                ar[12] = 0;
            }
            rtmp = (float)al[13];
            rtmp1 = (float)bl[13];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[13] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[13] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[13] = (float)rtmp1;
            }
            else
            {
                ar[13] = (float)glo.cellDensPowDef;
            }
            // The purRange pairs follow the same rule. v and w are used as plain int temporaries
            // here; w is reset by each loop further down.
            itmp = (int)al[14];
            itmp1 = (int)bl[14];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[14] = 1;
            }
            else
            {
                ar[14] = 0;
            }
            v = (int)al[15];
            w = (int)bl[15];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[15] = Mathf.FloorToInt(ir1 * v + ir * w);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[15] = v;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[15] = w;
            }
            else
            {
                ar[15] = (int)glo.purRangeRDef;
            }
            itmp = (int)al[16];
            itmp1 = (int)bl[16];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[16] = 1;
            }
            else
            {
                ar[16] = 0;
            }
            // Both LA and LP are governed by the single purRangeLF flag at index 16.
            v = (int)al[17];
            w = (int)bl[17];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[17] = Mathf.FloorToInt(ir1 * v + ir * w);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[17] = v;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[17] = w;
            }
            else
            {
                ar[17] = (int)glo.purRangeLADef;
            }
            v = (int)al[18];
            w = (int)bl[18];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[18] = Mathf.FloorToInt(ir1 * v + ir * w);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[18] = v;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[18] = w;
            }
            else
            {
                ar[18] = (int)glo.purRangeLPDef;
            }
            // The biases and the ct counters at 21 to 26 are blended without any flag, with the
            // ints floored.
            rtmp = (float)al[19];
            rtmp1 = (float)bl[19];
            ar[19] = (float)(ir1 * rtmp + ir * rtmp1);
            rtmp = (float)al[20];
            rtmp1 = (float)bl[20];
            ar[20] = (float)(ir1 * rtmp + ir * rtmp1);
            itmp = (int)al[21];
            itmp1 = (int)bl[21];
            ar[21] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            itmp = (int)al[22];
            itmp1 = (int)bl[22];
            ar[22] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            itmp = (int)al[23];
            itmp1 = (int)bl[23];
            ar[23] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            itmp = (int)al[24];
            itmp1 = (int)bl[24];
            ar[24] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            itmp = (int)al[25];
            itmp1 = (int)bl[25];
            ar[25] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            itmp = (int)al[26];
            itmp1 = (int)bl[26];
            ar[26] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            // Each result array is the one already in slot pathoN and is overwritten for the first
            // r regions. This assumes all three arrays are at least r long.
            fl = (float[])al[27];
            flr = (float[])bl[27];
            flb = (float[])ar[27];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[27] = flb;
            // The int blocks nHood and regLumen are blended and floored per region: 4 and 7 at
            // weight 0.5 give 5.
            itl = (int[])al[28];
            itlr = (int[])bl[28];
            itlb = (int[])ar[28];
            for (w = 0; w < r; w++)
            {
                itmp = (int)itl[w];
                itmp1 = (int)itlr[w];
                itlb[w] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            }
            ar[28] = itlb;
            itl = (int[])al[29];
            itlr = (int[])bl[29];
            itlb = (int[])ar[29];
            for (w = 0; w < r; w++)
            {
                itmp = (int)itl[w];
                itmp1 = (int)itlr[w];
                itlb[w] = Mathf.FloorToInt(ir1 * itmp + ir * itmp1);
            }
            ar[29] = itlb;
            fl = (float[])al[30];
            flr = (float[])bl[30];
            flb = (float[])ar[30];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[30] = flb;
            fl = (float[])al[31];
            flr = (float[])bl[31];
            flb = (float[])ar[31];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[31] = flb;
            fl = (float[])al[32];
            flr = (float[])bl[32];
            flb = (float[])ar[32];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[32] = flb;
            fl = (float[])al[33];
            flr = (float[])bl[33];
            flb = (float[])ar[33];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[33] = flb;
            fl = (float[])al[34];
            flr = (float[])bl[34];
            flb = (float[])ar[34];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[34] = flb;
            fl = (float[])al[35];
            flr = (float[])bl[35];
            flb = (float[])ar[35];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[35] = flb;
            fl = (float[])al[36];
            flr = (float[])bl[36];
            flb = (float[])ar[36];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[36] = flb;
            fl = (float[])al[37];
            flr = (float[])bl[37];
            flb = (float[])ar[37];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[37] = flb;
            fl = (float[])al[38];
            flr = (float[])bl[38];
            flb = (float[])ar[38];
            for (w = 0; w < r; w++)
            {
                rtmp = (float)fl[w];
                rtmp1 = (float)flr[w];
                flb[w] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            ar[38] = flb;
            // Pacing is not blended. Indices 40 to 53 all come from sId1 if its paF is 1,
            // otherwise from sId2 if its paF is 1, otherwise from the defaults with paF 0.
            itmp = (int)al[39];
            itmp1 = (int)bl[39];
            if (itmp == 1)
            {
                ar[39] = 1;
                ar[40] = (int)al[40];
                ar[41] = (int)al[41];
                ar[42] = (int)al[42];
                ar[43] = (int)al[43];
                ar[44] = (int)al[44];
                ar[45] = (int)al[45];
                ar[46] = (int)al[46];
                ar[47] = (int)al[47];
                ar[48] = (int)al[48];
                ar[49] = (int)al[49];
                ar[50] = (int)al[50];
                ar[51] = (int)al[51];
                ar[52] = (int)al[52];
                ar[53] = (int)al[53];
            }
            else if (itmp1 == 1)
            {
                ar[39] = 1;
                ar[40] = (int)bl[40];
                ar[41] = (int)bl[41];
                ar[42] = (int)bl[42];
                ar[43] = (int)bl[43];
                ar[44] = (int)bl[44];
                ar[45] = (int)bl[45];
                ar[46] = (int)bl[46];
                ar[47] = (int)bl[47];
                ar[48] = (int)bl[48];
                ar[49] = (int)bl[49];
                ar[50] = (int)bl[50];
                ar[51] = (int)bl[51];
                ar[52] = (int)bl[52];
                ar[53] = (int)bl[53];
            }
            else
            {
                ar[39] = 0;
                ar[40] = (glo.paFADef) ? 1 : 0;
                ar[41] = (glo.paFCTDef) ? 1 : 0;
                ar[42] = (glo.paFVDef) ? 1 : 0;
                ar[43] = glo.paIdDef;
                ar[44] = glo.paDurDef;
                ar[45] = (glo.paS1Def) ? 1 : 0;
                ar[46] = (glo.paS2Def) ? 1 : 0;
                ar[47] = (glo.paS3Def) ? 1 : 0;
                ar[48] = glo.paCIs1Def;
                ar[49] = glo.paCIs2Def;
                ar[50] = glo.paCIs3Def;
                ar[51] = glo.paNOBs1Def;
                ar[52] = glo.paNOBs2Def;
                ar[53] = glo.paNOBs3Def;
            }
            // The remaining on/off flags use the either-is-1 rule. The ids and values tied to a
            // flag are copied from the first state that has the flag, not blended.
            itmp = (int)al[54];
            itmp1 = (int)bl[54];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[54] = 1;
            }
            else
            {
                ar[54] = 0;
            }
            itmp = (int)al[55];
            itmp1 = (int)bl[55];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[55] = 1;
            }
            else
            {
                ar[55] = 0;
            }
            // itmp still holds the bbbF pair from index 55, so bbbId comes from the first state
            // with bbbF on.
            if (itmp == 1)
            {
                ar[57] = (int)al[57];
            }
            else if (itmp1 == 1)
            {
                ar[57] = (int)bl[57];
            }
            else
            {
                ar[57] = glo.bbbIdDef;
            }
            itmp = (int)al[56];
            itmp1 = (int)bl[56];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[56] = 1;
            }
            else
            {
                ar[56] = 0;
            }
            if (itmp == 1)
            {
                ar[58] = (int)al[58];
            }
            else if (itmp1 == 1)
            {
                ar[58] = (int)bl[58];
            }
            else
            {
                ar[58] = glo.bbb2IdDef;
            }
            // The accessory id and flow type both come from the first state with accessoryF on, or
            // from their defaults.
            itmp = (int)al[59];
            itmp1 = (int)bl[59];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[59] = 1;
            }
            else
            {
                ar[59] = 0;
            }
            if (itmp == 1)
            {
                ar[60] = (int)al[60];
            }
            else if (itmp1 == 1)
            {
                ar[60] = (int)bl[60];
            }
            else
            {
                ar[60] = glo.accessoryIdDef;
            }
            if (itmp == 1)
            {
                ar[61] = (int)al[61];
            }
            else if (itmp1 == 1)
            {
                ar[61] = (int)bl[61];
            }
            else
            {
                ar[61] = glo.accessoryFlowTypeDef;
            }
            itmp = (int)al[62];
            itmp1 = (int)bl[62];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[62] = 1;
            }
            else
            {
                ar[62] = 0;
            }
            // ischStenosis and ischId are taken whole from the first state with ischF on, never
            // blended.
            if (itmp == 1)
            {
                ar[63] = (float)al[63];
            }
            else if (itmp1 == 1)
            {
                ar[63] = (float)bl[63];
            }
            else
            {
                ar[63] = (float)glo.ischStenosisDef;
            }
            if (itmp == 1)
            {
                ar[64] = (int)al[64];
            }
            else if (itmp1 == 1)
            {
                ar[64] = (int)bl[64];
            }
            else
            {
                ar[64] = glo.ischIdDef;
            }
            itmp = (int)al[65];
            itmp1 = (int)bl[65];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[65] = 1;
            }
            else
            {
                ar[65] = 0;
            }
            if (itmp == 1)
            {
                ar[66] = (int)al[66];
            }
            else if (itmp1 == 1)
            {
                ar[66] = (int)bl[66];
            }
            else
            {
                ar[66] = glo.avb2IdADef;
            }
            if (itmp == 1)
            {
                ar[67] = (int)al[67];
            }
            else if (itmp1 == 1)
            {
                ar[67] = (int)bl[67];
            }
            else
            {
                ar[67] = glo.avb2IdVDef;
            }
            itmp = (int)al[68];
            itmp1 = (int)bl[68];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[68] = 1;
            }
            else
            {
                ar[68] = 0;
            }
            if (itmp == 1)
            {
                ar[69] = (int)al[69];
            }
            else if (itmp1 == 1)
            {
                ar[69] = (int)bl[69];
            }
            else
            {
                ar[69] = glo.avb2IIdADef;
            }
            if (itmp == 1)
            {
                ar[70] = (int)al[70];
            }
            else if (itmp1 == 1)
            {
                ar[70] = (int)bl[70];
            }
            else
            {
                ar[70] = glo.avb2IIdVDef;
            }
            itmp = (int)al[71];
            itmp1 = (int)bl[71];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[71] = 1;
            }
            else
            {
                ar[71] = 0;
            }
            itmp = (int)al[72];
            itmp1 = (int)bl[72];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[72] = 1;
            }
            else
            {
                ar[72] = 0;
            }
            itmp = (int)al[73];
            itmp1 = (int)bl[73];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[73] = 1;
            }
            else
            {
                ar[73] = 0;
            }
            // AVRate is paired with avF at index 73, the flag read just before it.
            rtmp = (float)al[74];
            rtmp1 = (float)bl[74];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[74] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[74] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[74] = (float)rtmp1;
            }
            else
            {
                ar[74] = (float)glo.AVRateDef;
            }
            itmp = (int)al[75];
            itmp1 = (int)bl[75];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[75] = 1;
            }
            else
            {
                ar[75] = 0;
            }
            itmp = (int)al[76];
            itmp1 = (int)bl[76];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[76] = 1;
            }
            else
            {
                ar[76] = 0;
            }
            itmp = (int)al[77];
            itmp1 = (int)bl[77];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[77] = 1;
            }
            else
            {
                ar[77] = 0;
            }
            // Both breathW values are paired with the breathWF flag at index 77.
            rtmp = (float)al[78];
            rtmp1 = (float)bl[78];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[78] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[78] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[78] = (float)rtmp1;
            }
            else
            {
                ar[78] = (float)glo.breathWLdef;
            }
            rtmp = (float)al[79];
            rtmp1 = (float)bl[79];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[79] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[79] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[79] = (float)rtmp1;
            }
            else
            {
                ar[79] = (float)glo.breathWHdef;
            }
            // baseAPDmin and the two baseAPDdi values reuse the baseAPDF flag at index 6, which is
            // reloaded here because itmp was overwritten.
            itmp = (int)al[6];
            itmp1 = (int)bl[6];
            rtmp = (float)al[80];
            rtmp1 = (float)bl[80];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[80] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[80] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[80] = (float)rtmp1;
            }
            else
            {
                ar[80] = (float)glo.baseAPDminDef;
            }
            rtmp = (float)al[81];
            rtmp1 = (float)bl[81];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[81] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[81] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[81] = (float)rtmp1;
            }
            else
            {
                ar[81] = (float)glo.baseAPDdiMaxDef;
            }
            rtmp = (float)al[82];
            rtmp1 = (float)bl[82];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[82] = (float)(ir1 * rtmp + ir * rtmp1);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[82] = (float)rtmp;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[82] = (float)rtmp1;
            }
            else
            {
                ar[82] = (float)glo.baseAPDdiMinDef;
            }
            // The repo and depo neighbourhood counts follow the flag-and-value rule, with the
            // blended ints floored.
            itmp = (int)al[83];
            itmp1 = (int)bl[83];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[83] = 1;
            }
            else
            {
                ar[83] = 0;
            }
            v = (int)al[84];
            w = (int)bl[84];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[84] = Mathf.FloorToInt(ir1 * v + ir * w);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[84] = v;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[84] = w;
            }
            else
            {
                ar[84] = (int)glo.repoHoodNdef;
            }
            itmp = (int)al[85];
            itmp1 = (int)bl[85];
            if (itmp == 1 || itmp1 == 1)
            {
                ar[85] = 1;
            }
            else
            {
                ar[85] = 0;
            }
            v = (int)al[86];
            w = (int)bl[86];
            if (itmp == 1 && itmp1 == 1)
            {
                ar[86] = Mathf.FloorToInt(ir1 * v + ir * w);
            }
            else if (itmp == 1 && itmp1 == 0)
            {
                ar[86] = v;
            }
            else if (itmp == 0 && itmp1 == 1)
            {
                ar[86] = w;
            }
            else
            {
                ar[86] = (int)glo.depoHoodNdef;
            }
            // The five AP curves in LoadAP are blended from the shared base ap0 toward apAi,
            // apAVi, apCTi, apPi and apVi by the same weight, using whatever those target arrays
            // hold at this moment.
            for (w = 0; w < lAP.apN; w++)
            {                
                lAP.apA[w] = (float)(ir1 * lAP.ap0[w] + ir * lAP.apAi[w]);
                lAP.apAV[w] = (float)(ir1 * lAP.ap0[w] + ir * lAP.apAVi[w]);
                lAP.apCT[w] = (float)(ir1 * lAP.ap0[w] + ir * lAP.apCTi[w]);
                lAP.apP[w] = (float)(ir1 * lAP.ap0[w] + ir * lAP.apPi[w]);
                lAP.apV[w] = (float)(ir1 * lAP.ap0[w] + ir * lAP.apVi[w]);
            }
            // ecgVSF is blended between ecgVSFdef and ecgVSFK by the same weight.
            glo.ecgVSF = (float)(ir1 * glo.ecgVSFdef + ir * glo.ecgVSFK);
            // Storing and then applying in replace mode means the Def2 mapping and the fixed
            // per-region overrides in applyState also act on the blended values.
            glo.state[glo.pathoN] = ar;
            applyState(glo.pathoN, false);
        }
    }
}
