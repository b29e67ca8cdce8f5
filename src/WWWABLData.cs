/*
 * Moves the list of ablated cell indices between the abe flag arrays of the A and V fiber
 * components and a line-based text format. Update polls Global request flags and starts an upload,
 * a web download or a local resource load as a coroutine. Upload first collects the flags with
 * storeABL and posts them as form fields. Download and local load parse the bytes with readForm,
 * then apply them with retrieveABL. A failed or invalid download falls back to the local resource.
 * All coroutines share the fields pos, step, ablAN, ablVN, ablA and ablV.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using System.Text;
public class WWWABLData : MonoBehaviour
{
    Global glo;
    LoadA lfA;
    LoadV lfV;
    LoadF loF;
    string ablURL = "https://abl-data.example/cgi-bin/abl_upload.pl";
    string ablPath = "https://abl-data.example/cgi-data/abl/";
    string upABLFileName, downABLFileName, localABLFileName;
    TextAsset tex;
    byte[] wb, lb;
    int pos, step;
    string str;
    int ablAN, ablVN;
    int[] ablA, ablV;
    //------------------------------------------------------------------
    void Awake()
    {
        // Awake finds these objects by name. Each of them must exist when the component wakes, or
        // GetComponent is called on null and throws.
        glo = GameObject.Find("Scr").GetComponent<Global>();
        loF = GameObject.Find("Scr").GetComponent<LoadF>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();

    }
    //-------------------------------------------------------------------
    void Update()
    {
        // No request is started until glo.go is set. Request flags raised before that stay set and
        // are served later.
        if (glo.go)
        {
            if (glo.uploadABLWWW)
            {
                
                StartCoroutine(uploadABL(glo.pathoId));
                // The flag is cleared in the same frame the coroutine starts, so the next Update
                // does not start a second upload.
                glo.uploadABLWWW = false;
            }
            if (glo.downloadABLWWW)
            {
                // When comboABLF is set, the combo pathology id picks the file instead of pathoId.
                // The same choice is made for the local load below.
                if(glo.comboABLF) {
                    StartCoroutine(downloadABL(glo.comboPathoId));
                } else {
                    StartCoroutine(downloadABL(glo.pathoId));
                }
                glo.downloadABLWWW = false;
                
            }
            if (glo.loadLocalABL)
            {
                if(glo.comboABLF) {
                    StartCoroutine(loadLocalABL(glo.comboPathoId));
                } else {
                    StartCoroutine(loadLocalABL(glo.pathoId));
                }
                glo.loadLocalABL = false;
                
            }
        }

    }

    
    //-------------------------------------------------------------------
    IEnumerator uploadABL(int pId)
    {
        // Collects the current abe flags into ablAN, ablV and the other shared fields before the
        // form is built. Yielding the int only pauses the coroutine until a later frame.
        int returnValue = storeABL();
        yield return returnValue;
        int i;
        Dictionary<string, string> form = new Dictionary<string, string>();

        // The remote file name is built from the id and the short name. For example, pId 3 with
        // short name "X" gives ">abl/patho_3_X_abl.txt".
        upABLFileName = ">abl/patho_" + pId + "_" + glo.pathoShortName[pId] + "_abl.txt";
        form.Add("File", upABLFileName);
        form.Add("Name", glo.pathoName[pId]);
        form.Add("ablAN", ablAN.ToString());
        form.Add("ablVN", ablVN.ToString());
        // One field per ablated index, named by position. With ablA {1, 3} this sends ca0=1 and
        // ca1=3. ablAN and ablVN are sent first, so the reader knows how many ca and cv fields to
        // expect.
        for (i = 0; i < ablAN; i++) {
            str = "ca"+i.ToString();
            form.Add(str, ablA[i].ToString());
        }
        for (i = 0; i < ablVN; i++) {
            str = "cv"+i.ToString();
            form.Add(str, ablV[i].ToString());
        }
        
        using (UnityWebRequest w = UnityWebRequest.Post(ablURL, form))
        {
            yield return w.SendWebRequest();
            // A failed upload only sets failABLUpload and logs the error. There is no retry and no
            // fallback.
            if (w.result != UnityWebRequest.Result.Success)
            {
                Debug.Log (w.error + " uploading Ablation data");
                glo.failABLUpload = true;
            }
        }
    }
    //---------------------------------------------------------------
    IEnumerator downloadABL(int pId)
    {
        downABLFileName = ablPath + "patho_" + pId + "_" + glo.pathoShortName[pId] + "_abl.txt";
        using (UnityWebRequest w = UnityWebRequest.Get(downABLFileName))
        {
            yield return w.SendWebRequest();
            
            if (w.result != UnityWebRequest.Result.Success)
            {
                glo.failABLDownload = true;
                Debug.Log(w.error + " downloading Ablation Data, using local data");
                // On a network error, the bundled local file for the same id is loaded instead.
                // failABLDownload stays set even if that local load succeeds.
                StartCoroutine(loadLocalABL(pId));

            }
            else
            {
                wb = w.downloadHandler.data;
                int returnValue = readForm(wb);
                yield return returnValue;
                // readForm returns -1 when the counts are out of range. In that case the abe flags
                // are left untouched and the local data is tried instead.
                if (returnValue != 0)
                {
                    glo.failABLDownload = true;
                    Debug.Log("invalid Ablation Data downloaded, using local data");
                    StartCoroutine(loadLocalABL(pId));
                    yield break;
                }
                // The parsed indices reach the abe arrays only here, after parsing has succeeded.
                returnValue = retrieveABL();
                yield return returnValue;
                // After a download, showABLe can only be raised here, never cleared. The local
                // load below sets it either way.
                if (glo.editPathoF) {
                    glo.showABLe = true;
                }
            }

        }
    }
    IEnumerator loadLocalABL(int pId)
    {
        localABLFileName = "abl/patho_" + pId + "_" + glo.pathoShortName[pId] + "_abl";
        // Resources.Load takes the path without its extension and returns null if no asset
        // matches. That null case is handled by the else branch.
        tex = (TextAsset)Resources.Load(localABLFileName);
        if (tex != null)
        {
            lb = tex.bytes;
            int returnValue = readForm(lb);
            yield return returnValue;
            if (returnValue != 0)
            {
                glo.failABLLocalLoad = true;
                Debug.Log("invalid local Ablation Data");
                yield break;
            }
            returnValue = retrieveABL();
            yield return returnValue;
            if(glo.editPathoF) {
                glo.showABLe = true;
            } else {
                glo.showABLe = false;
            }
            
        }
        else
        {
            glo.failABLLocalLoad = true;
            Debug.Log("failed to load local Ablation Data");
        }

    }
    //------------------------------------------------------------
    int readForm(byte[] b)
    {
        // read ablation iA and iV data
        pos = 0;
        // Expected layout: three header lines, then the ablAN line and the ablVN line, then one
        // skipped line, then ablAN index lines, then one skipped line, then ablVN index lines.
        // Each step value from nextNewLine is used both as the byte count to parse and as the
        // amount to advance pos.
        step = loF.nextNewLine(b, pos);  // need to read out/skip 3 header lines
        pos += step;
        step = loF.nextNewLine(b, pos);
        pos += step;
        step = loF.nextNewLine(b, pos);
        pos += step;
        step = loF.nextNewLine(b, pos);  // ablAN
        // int.Parse throws on text that is not a number. A malformed count line therefore stops
        // the coroutine instead of returning -1.
        ablAN = int.Parse(Encoding.ASCII.GetString(b, pos, step));
        pos += step;
        step = loF.nextNewLine(b, pos);  // ablVN
        ablVN = int.Parse(Encoding.ASCII.GetString(b, pos, step));
        pos += step;
        // Each count must be between 0 and the component's nC. Out of range, the arrays are
        // emptied and -1 is returned, so retrieveABL is never reached with bad sizes.
        if (ablAN < 0 || ablAN > lfA.nC || ablVN < 0 || ablVN > lfV.nC)
        {
            ablAN = 0;
            ablVN = 0;
            ablA = new int[0];
            ablV = new int[0];
            return -1;
        }
        ablA = new int[ablAN];
        ablV = new int[ablVN];
        // Skips the one line between the counts and the A indices. The file must keep that line,
        // or the first index would be read from the wrong place.
        step = loF.nextNewLine(b, pos); 
        pos += step;
        for (int i = 0; i < ablAN; i++)
        {
            step = loF.nextNewLine(b, pos);  // read chamber IDs
            ablA[i] = int.Parse(Encoding.ASCII.GetString(b, pos, step));
            pos += step;
        }
        // Skips the line that separates the A indices from the V indices.
        step = loF.nextNewLine(b, pos);
        pos += step;
        for (int i = 0; i < ablVN; i++)
        {
            step = loF.nextNewLine(b, pos);  // read chamber IDs
            ablV[i] = int.Parse(Encoding.ASCII.GetString(b, pos, step));
            pos += step;
        }
        return 0;
    }
    //------------------------------------------------------------
    int storeABL()
    {
        // Uses two passes: the first counts the set flags to size the array, the second fills it.
        // Indices come out in ascending order. For example, abe {F, T, F, T} gives ablAN 2 and
        // ablA {1, 3}.
        ablAN = 0;
        for (int i = 0; i < lfA.nC; i++) {
            if(lfA.abe[i]) {
                ablAN++;
            }
        }
        ablA = new int[ablAN];
        int j = 0;
        for(int i = 0; i<lfA.nC; i++) {
            if(lfA.abe[i]) {
                ablA[j] = i;
                j++;
            }
        }
        ablVN = 0;
        for (int i = 0; i < lfV.nC; i++) {
            if(lfV.abe[i]) {
                ablVN++;
            }
        }
        ablV = new int[ablVN];
        j = 0;
        for(int i = 0; i<lfV.nC; i++) {
            if(lfV.abe[i]) {
                ablV[j] = i;
                j++;
            }
        }
        return 0;
    }
    //------------------------------------------------------------
    int retrieveABL()
    {
        // Without combo mode, all A flags are cleared first, so the file replaces the current set.
        // In combo mode the existing flags stay and the file's indices are added to them.
        if(!glo.comboABLF) {
            for(int i = 0; i<lfA.nC; i++) {
                lfA.abe[i] = false;
            }
        }
        for(int i = 0; i<ablAN; i++) {
            // An index outside 0 to nC-1 is skipped instead of throwing, so a stray value in the
            // file is ignored.
            if (ablA[i] >= 0 && ablA[i] < lfA.nC) {
                lfA.abe[ablA[i]] = true;
            }
        }
        // V is handled like A: it is cleared unless in combo mode, then marked from ablV.
        if(!glo.comboABLF) {
            for(int i = 0; i<lfV.nC; i++) {
                lfV.abe[i] = false;
            }
        }
        for(int i = 0; i<ablVN; i++) {
            if (ablV[i] >= 0 && ablV[i] < lfV.nC) {
                lfV.abe[ablV[i]] = true;
            }
        }
        return 0;
    }
}
