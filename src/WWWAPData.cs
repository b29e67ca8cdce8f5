/*
 * Moves action-potential curve samples between the LoadAP component and either a remote server or
 * bundled Resources text files. Update watches three request flags on Global, starts the matching
 * coroutine and clears that flag. uploadAP posts one selected curve as form fields. downloadAP
 * fetches up to five curve files and hands each to readForm, falling back to loadLocalAP only when
 * none arrive. readForm parses the common text layout, resets lAP.apN and writes into whichever
 * array set glo.APIf selects.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

public class WWWAPData : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake from the "Scr" and "/Fiber/cell" objects and used by Update and every
    /// coroutine, so those objects must exist when this component wakes.
    /// </summary>
    private Global glo;
    private LoadAP lAP;
    private LoadF loF;

    /// <summary>
    /// Upload endpoint for the form built in uploadAP; apPath is the base URL that downloadAP
    /// appends "patho_&lt;id&gt;_&lt;short name&gt;_ap_&lt;curve&gt;.txt" to.
    /// </summary>
    string apURL = "https://apdata.example/cgi-bin/ap_upload.pl";
    string apPath = "https://apdata.example/cgi-data/cell/";

    string upAPFileName;
    string downAPFileName;
    string localAPFileName;
    TextAsset tex;
    /// <summary>
    /// wb holds the last downloaded file and lb the last Resources file; each is passed to readForm
    /// straight away.
    /// </summary>
    byte[] wb;
    byte[] lb;
    /// <summary>
    /// Read cursor and current line length for readForm; as fields they are shared by every call,
    /// which is why readForm resets pos to 0 first.
    /// </summary>
    int pos;
    int step;

    void Awake()
    {
        glo = GameObject.Find("Scr").GetComponent<Global>();
        loF = GameObject.Find("Scr").GetComponent<LoadF>();
        lAP = GameObject.Find("/Fiber/cell").GetComponent<LoadAP>();
    }
    void Update()
    {
        // Nothing starts until glo.go is set; each flag is cleared in the same frame its coroutine
        // starts, so a request raised once runs once even if the coroutine spans several frames.
        if (glo.go)
        {
            if (glo.uploadAPWWW) { StartCoroutine(uploadAP()); glo.uploadAPWWW = false; }
            if (glo.downloadAPWWW) { StartCoroutine(downloadAP()); glo.downloadAPWWW = false; }
            if (glo.loadLocalAP) { StartCoroutine(loadLocalAP()); glo.loadLocalAP = false; }
        }
    }

    IEnumerator uploadAP()
    {
        string b;
        int i;
        float apV;
        // Upload file name, e.g. pathoId 2, short name "X" and APCurveIdStr "CT" give
        // ">cell/patho_2_X_ap_CT.txt".
        b = "_ap_" + glo.APCurveIdStr + ".txt";
        Dictionary<string, string> fm = new Dictionary<string, string>() { };
        upAPFileName = ">cell/patho_" + glo.pathoId.ToString() + "_" + glo.pathoShortName[glo.pathoId] + b;
        fm.Add("File", upAPFileName);
        fm.Add("Name", glo.pathoName[glo.pathoId]);
        fm.Add("apN", lAP.apN.ToString());
        // One field per sample, named c0, c1 and so on, taken from the array chosen by
        // glo.APCurveId; an id outside 0 to 4 sends zeros. Invariant culture keeps the decimal
        // separator a dot.
        for (i = 0; i < lAP.apN; i++)
        {
            b = "c" + i.ToString();
            switch (glo.APCurveId)
            {
                case 0: apV = lAP.apA[i]; break;
                case 1: apV = lAP.apAV[i]; break;
                case 2: apV = lAP.apCT[i]; break;
                case 3: apV = lAP.apP[i]; break;
                case 4: apV = lAP.apV[i]; break;
                default: apV = 0; break;
            }
            fm.Add(b, apV.ToString(CultureInfo.InvariantCulture));
        }
        // Only a failed post is logged; nothing in this class reads the response.
        var w = UnityWebRequest.Post(apURL, fm);
        yield return w.SendWebRequest();
        if (w.result != UnityWebRequest.Result.Success)
        {
            Debug.Log(w.error + " uploading AP data");
            w.Dispose();
        }
    }
    IEnumerator downloadAP()
    {
        bool existF = false;
        string pathStr, b;
        int id;
        // With glo.APIf set, files for glo.APIpid are fetched and readForm fills the arrays with
        // the i suffix; otherwise glo.pathoId and the plain arrays are used.
        if (glo.APIf)
        {
            pathStr = apPath + "patho_" + glo.APIpid.ToString() + "_" + glo.pathoShortName[glo.APIpid];
        }
        else
        {
            pathStr = apPath + "patho_" + glo.pathoId.ToString() + "_" + glo.pathoShortName[glo.pathoId];
        }

        // The five curves are requested one after another in id order 0 to 4 (A, AV, CT, P, V);
        // the id tells readForm which array to fill. A failed request leaves that curve's array as
        // it was.
        b = "_ap_A.txt"; id = 0;
        downAPFileName = pathStr + b;
        var w = UnityWebRequest.Get(downAPFileName);
        yield return w.SendWebRequest();
        if (w.result == UnityWebRequest.Result.Success)
        {
            wb = w.downloadHandler.data;
            // readForm parses synchronously when this expression is evaluated; yielding its int
            // result only pauses the coroutine until the next frame.
            yield return readForm(wb, id);
            existF = true;
        }
        else { w.Dispose(); }

        b = "_ap_AV.txt"; id = 1;
        downAPFileName = pathStr + b;
        w = UnityWebRequest.Get(downAPFileName);
        yield return w.SendWebRequest();
        if (w.result == UnityWebRequest.Result.Success)
        {
            wb = w.downloadHandler.data;
            yield return readForm(wb, id);
            existF = true;
        }
        else { w.Dispose(); }

        b = "_ap_CT.txt"; id = 2;
        downAPFileName = pathStr + b;
        w = UnityWebRequest.Get(downAPFileName);
        yield return w.SendWebRequest();
        if (w.result == UnityWebRequest.Result.Success)
        {
            wb = w.downloadHandler.data;
            yield return readForm(wb, id);
            existF = true;
        }
        else { w.Dispose(); }

        b = "_ap_P.txt"; id = 3;
        downAPFileName = pathStr + b;
        w = UnityWebRequest.Get(downAPFileName);
        yield return w.SendWebRequest();
        if (w.result == UnityWebRequest.Result.Success)
        {
            wb = w.downloadHandler.data;
            yield return readForm(wb, id);
            existF = true;
        }
        else { w.Dispose(); }

        b = "_ap_V.txt"; id = 4;
        downAPFileName = pathStr + b;
        w = UnityWebRequest.Get(downAPFileName);
        yield return w.SendWebRequest();
        if (w.result == UnityWebRequest.Result.Success)
        {
            wb = w.downloadHandler.data;
            yield return readForm(wb, id);
            existF = true;
        }
        else { w.Dispose(); }

        // The local files are tried only when all five downloads failed; a single success skips
        // them, so curves that failed to download keep their old values.
        if (!existF) { StartCoroutine(loadLocalAP()); }
    }
    /// <summary>
    /// Loads the same five curves from Resources, where paths carry no .txt extension. A missing
    /// file is replaced by a copy of lAP.ap0, written into the i arrays when glo.APIf is set.
    /// </summary>
    IEnumerator loadLocalAP()
    {
        string pathStr, b;
        int id;
        if (glo.APIf) { pathStr = "cell/patho_" + glo.APIpid.ToString() + "_" + glo.pathoShortName[glo.APIpid]; }
        else { pathStr = "cell/patho_" + glo.pathoId.ToString() + "_" + glo.pathoShortName[glo.pathoId]; }
        int i;

        b = "_ap_A"; id = 0;
        localAPFileName = pathStr + b;
        tex = Resources.Load(localAPFileName) as TextAsset;
        if (tex != null)
        {
            lb = tex.bytes;
            yield return readForm(lb, id);
        }
        else
        {
            // The bound lAP.apN is the count set by the last readForm call in this coroutine, or
            // its earlier value if none ran; ap0 and the target array must be at least that long.
            for (i = 0; i < lAP.apN; i++)
            {
                if (glo.APIf) { lAP.apAi[i] = lAP.ap0[i]; }
                else { lAP.apA[i] = lAP.ap0[i]; }
            }
        }

        b = "_ap_AV"; id = 1;
        localAPFileName = pathStr + b;
        tex = Resources.Load(localAPFileName) as TextAsset;
        if (tex != null)
        {
            lb = tex.bytes;
            yield return readForm(lb, id);
        }
        else
        {
            for (i = 0; i < lAP.apN; i++)
            {
                if (glo.APIf) { lAP.apAVi[i] = lAP.ap0[i]; }
                else { lAP.apAV[i] = lAP.ap0[i]; }
            }
        }

        b = "_ap_CT"; id = 2;
        localAPFileName = pathStr + b;
        tex = Resources.Load(localAPFileName) as TextAsset;
        if (tex != null)
        {
            lb = tex.bytes;
            yield return readForm(lb, id);
        }
        else
        {
            for (i = 0; i < lAP.apN; i++)
            {
                if (glo.APIf) { lAP.apCTi[i] = lAP.ap0[i]; }
                else { lAP.apCT[i] = lAP.ap0[i]; }
            }
        }

        b = "_ap_P"; id = 3;
        localAPFileName = pathStr + b;
        tex = Resources.Load(localAPFileName) as TextAsset;
        if (tex != null)
        {
            lb = tex.bytes;
            yield return readForm(lb, id);
        }
        else
        {
            for (i = 0; i < lAP.apN; i++)
            {
                if (glo.APIf) { lAP.apPi[i] = lAP.ap0[i]; }
                else { lAP.apP[i] = lAP.ap0[i]; }
            }
        }

        b = "_ap_V"; id = 4;
        localAPFileName = pathStr + b;
        tex = Resources.Load(localAPFileName) as TextAsset;
        if (tex != null)
        {
            lb = tex.bytes;
            yield return readForm(lb, id);
        }
        else
        {
            for (i = 0; i < lAP.apN; i++)
            {
                if (glo.APIf) { lAP.apVi[i] = lAP.ap0[i]; }
                else { lAP.apV[i] = lAP.ap0[i]; }
            }
        }

    }

    /// <summary>
    /// Parses one curve file: three header lines are skipped, the fourth holds the sample count,
    /// and each following line holds one value. The step from loF.nextNewLine serves both as the
    /// byte count passed to GetString and as the advance to the next line. E.g. lines comment,
    /// name, path, "3", "0.5", "1.25", "-2" set lAP.apN to 3 and fill a new three-element array
    /// with 0.5, 1.25, -2. A malformed number throws and ends the calling coroutine. The result is
    /// always 0.
    /// </summary>
    int readForm(byte[] b, int id)
    {
        int i;
        float value;

        // Copy of the current culture with a dot as decimal separator, so "0.5" is read as one
        // half in any user locale.
        var ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        ci.NumberFormat.NumberDecimalSeparator = ".";

        //header
        pos = 0;
        step = loF.nextNewLine(b, pos);
        pos += step;//comment
        step = loF.nextNewLine(b, pos);
        pos += step;//path name
        step = loF.nextNewLine(b, pos);
        pos += step;//full path
        step = loF.nextNewLine(b, pos);
        // The count overwrites the shared lAP.apN, which the fill loop below and later copy loops
        // use as the length.
        lAP.apN = int.Parse(Encoding.ASCII.GetString(b, pos, step));
        pos += step;//number of samples

        // The target gets a fresh array of the new length before filling, so a file whose count
        // differs resizes only this curve; the other arrays keep their lengths.
        switch (id)
        {
            case 0:
                if (glo.APIf) { lAP.apAi = new float[lAP.apN]; }
                else { lAP.apA = new float[lAP.apN]; }
                break;
            case 1:
                if (glo.APIf) { lAP.apAVi = new float[lAP.apN]; }
                else { lAP.apAV = new float[lAP.apN]; }
                break;
            case 2:
                if (glo.APIf) { lAP.apCTi = new float[lAP.apN]; }
                else { lAP.apCT = new float[lAP.apN]; }
                break;
            case 3:
                if (glo.APIf) { lAP.apPi = new float[lAP.apN]; }
                else { lAP.apP = new float[lAP.apN]; }
                break;
            case 4:
                if (glo.APIf) { lAP.apVi = new float[lAP.apN]; }
                else { lAP.apV = new float[lAP.apN]; }
                break;
            default: break;
        }

        for (i = 0; i < lAP.apN; i++)
        {
            step = loF.nextNewLine(b, pos);
            value = float.Parse(Encoding.ASCII.GetString(b, pos, step), NumberStyles.Any, ci);
            pos += step;//data line
            switch (id)
            {
                case 0:
                    if (glo.APIf) { lAP.apAi[i] = value; }
                    else { lAP.apA[i] = value; }
                    break;
                case 1:
                    if (glo.APIf) { lAP.apAVi[i] = value; }
                    else { lAP.apAV[i] = value; }
                    break;
                case 2:
                    if (glo.APIf) { lAP.apCTi[i] = value; }
                    else { lAP.apCT[i] = value; }
                    break;
                case 3:
                    if (glo.APIf) { lAP.apPi[i] = value; }
                    else { lAP.apP[i] = value; }
                    break;
                case 4:
                    if (glo.APIf) { lAP.apVi[i] = value; }
                    else { lAP.apV[i] = value; }
                    break;
                default: break;
            }
        }
        return (0);
    }
}
