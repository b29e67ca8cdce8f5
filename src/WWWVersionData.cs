/*
 * Checks for a newer release on request: when the shared Global component has go and
 * downloadVersionWWW set, Update starts one download coroutine and clears the request flag. The
 * coroutine picks a URL and local version by productTag, fetches the remote number and sets
 * Global's notice flags from the comparison.
 */
using System.Collections;
using UnityEngine.Networking;
using UnityEngine;

using System.Threading;
using System.Globalization;

//DOWNLOADING TEXT: THIS IS ONLY TO BE USED FOR UPDATES, NOT FOR ANY OTHER PURPOSE
public class WWWVersionData : MonoBehaviour
{

	string versionURL = "https://updates.example/version.txt"; 
	string versionΤPWURL = "https://updates.example/versionTPW.txt"; 
	string versionAFibURL = "https://updates.example/versionAFib.txt"; 
	string versionEHSURL = "https://updates.example/versionEHS.txt";
	string versionEPGURL = "https://updates.example/versionEPG.txt"; 
	string versionCSPURL = "https://updates.example/versionCSP.txt";


	Global glo;

	void Awake(){
		glo = GetComponent<Global> ();
	}

	void Update(){
		if ((glo.go) && (glo.downloadVersionWWW)) {
			StartCoroutine (downloadVersion ());
			// Clearing the flag keeps later frames from starting another download.
			glo.downloadVersionWWW = false;
		}
	}

	IEnumerator downloadVersion(){

		//Change Number format
		Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		// With "." as the decimal separator, "1.5" parses as 1.5 whatever the device locale.
		CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
		ci.NumberFormat.NumberDecimalSeparator = ".";

		string urlToUse;
		if (glo.productTag == 10) {
			urlToUse = versionEHSURL;
			glo.version = glo.versionEHS;
		} else if (glo.productTag == 11) {
			urlToUse = versionAFibURL;
			glo.version = glo.versionAFib;
		} else if (glo.productTag == 16) {
			urlToUse = versionΤPWURL;
			glo.version = glo.versionTPW;
		} else if (glo.productTag == 17) {
			urlToUse = versionEPGURL;
			glo.version = glo.versionEPG;
		} else if (glo.productTag == 18) {
			urlToUse = versionCSPURL;
			glo.version = glo.versionCSP;
		}
		else {
			urlToUse = versionURL;
			glo.version = glo.versionG;
		}
	
		UnityWebRequest w = UnityWebRequest.Get(urlToUse);
		yield return w.SendWebRequest ();
	
		if (w.result == UnityWebRequest.Result.Success) {
			// NumberStyles.Any allows surrounding whitespace, so a trailing newline still parses.
			glo.versionDownload = float.Parse(w.downloadHandler.text, NumberStyles.Any, ci);
		
			if (glo.versionDownload > glo.version) {
				glo.versionNoticeF = true;
				// Only tags 17 and 18 also raise newVersionF.
				if (glo.productTag == 17 || glo.productTag == 18) {
					glo.newVersionF = true;
				}
			} else {
				glo.versionNoticeF = false;
				glo.newVersionF = false;

			}
			w.Dispose ();
		}
		else{
			Debug.Log("" + w.error + " ... downloading Version");
			// newVersionF keeps its previous value on failure.
			glo.versionNoticeF = false;
			w.Dispose ();
		}
	}
}
