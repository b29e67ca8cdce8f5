/*
 * Downloads a message-of-the-day text once per request and stores it on the shared Global
 * component. Update starts the coroutine when downloadMOTDWWW is set and clears that flag. The
 * coroutine picks one of two URLs by productTag and sets motd together with the downloaded and
 * notice flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Profiling;

// attached to global
// downloads the message of the day
public class WWWMOTD : MonoBehaviour {
	Global glo;
	
	Marker mark;

	string motdURL = "https://motd-files.example/motd.txt";
	string motdIOSURL = "https://motd-files.example/motdios.txt";
	string url;

	void Awake () {
		glo = GetComponent<Global>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
	}
	
	
	void Update () {
		if (glo.go) {
			if (glo.downloadMOTDWWW) {
				StartCoroutine (downloadMOTD ());
				glo.downloadMOTDWWW = false;
			}
		}
	}

	
	IEnumerator downloadMOTD() {
		// productTag 10, 11, 16, 17 and 18 use the second URL; any other value uses the first.
		if (glo.productTag == 10) {
			url = motdIOSURL;
		} else if (glo.productTag == 11) {
			url = motdIOSURL;
		} else if (glo.productTag == 16) {
			url = motdIOSURL;
		} else if (glo.productTag == 17) {
			url = motdIOSURL;
		} else if (glo.productTag == 18) {
			url = motdIOSURL;
		} else {
			url = motdURL;
		}

		var w = UnityWebRequest.Get(url);
		yield return w.SendWebRequest();
		
		// On failure both flags are cleared and glo.motd keeps its previous value.
		if (w.result != UnityWebRequest.Result.Success) {
			glo.motdDownloadedF = false;
			glo.motdNoticeF = false;
			w.Dispose();
		} else {
			glo.motd = w.downloadHandler.text;
			
			glo.motdDownloadedF = true;
			glo.motdNoticeF = true;
			w.Dispose();
		}
	}


}
