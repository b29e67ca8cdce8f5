/*
 * Shows the licence agreement as a two-part scrollable panel and records the player's accept or
 * cancel choice, driven entirely by flags on the shared Global component. Update turns request
 * flags into work: licenceWWW lays out the panel rects and loads both text halves from Resources,
 * and cancelLicenceWWW posts a cancellation form. OnGUI then draws whichever notice or panel the
 * flags select. The Accept button only appears once the text has been scrolled near its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Profiling;

// attached to global
public class WWWLicenceData : MonoBehaviour {
	/// <summary>
	/// Shared state holder on the same GameObject; every request, result and layout value passes
	/// through its fields.
	/// </summary>
	Global glo;
 
	Marker mark;
	TutoPageActions tutoPA ;
	/// <summary>
	/// Endpoint that receives the cancellation form posted by uploadCancelForm.
	/// </summary>
	string licenceFormURL = "https://licence-forms.example/cgi-bin/eula_form.pl";
	string licencePDF = "https://eula-files.example/EULA.pdf";
    /// <summary>
    /// Resources paths, without extension, for the two halves of the agreement text; both must load
    /// or the error notice is shown instead.
    /// </summary>
    string localLicenceFile1 = "l/Valrenor_EULA1";
    string localLicenceFile2 = "l/Valrenor_EULA2";

	string licenceText1 = "";
	string licenceText2 = "";

	/// <summary>
	/// Kept across OnGUI calls so the scroll offset persists between frames; it also decides when
	/// Accept is offered.
	/// </summary>
	Vector2 scrollPosition = Vector2.zero;

	GUIStyle gstyle ;

	/// <summary>
	/// Lookups run in Awake so Start, Update and OnGUI can rely on them; a missing /Marker or /Tuto
	/// object throws here.
	/// </summary>
	void Awake () {
		glo = GetComponent<Global>();
		
		mark = GameObject.Find("/Marker").GetComponent<Marker>();
		tutoPA = GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
	}
	
	void Start () {
		// Builds the rects once so they exist before any draw; they are rebuilt on each licence
		// request from the current resX, resY and bs.
		setLicenceRect ();
	}

	void Update () {
		if (glo.go) {
			// Each flag is cleared right after acting so the request runs once; cancelLicence, set
			// by the Cancel button, is reset here as well.
			if (glo.cancelLicenceWWW) {
				StartCoroutine (uploadCancelForm ());
				glo.cancelLicence = false;
				glo.cancelLicenceWWW = false;
			}
			if (glo.licenceWWW) {
				// Layout is rebuilt before loading, because getLicenceText sets showLicence and
				// the panel is drawn from these rects on the next OnGUI.
				setLicenceRect ();
				getLicenceText();
				glo.licenceWWW = false;
			}

		}
	}


	void OnGUI () {
		GUI.skin = glo.epiSkin;
		GUI.depth = 1;

		if (glo.go && glo.loadingLicenceF) {
			loadingNotice ();
		}

		if (glo.go && glo.licenceError){
			noEULANotice();
            // On desktop only, the keyboard combination given to Event.KeyboardEvent dismisses the
            // error and marks the licence accepted without showing the text.
            if (Application.platform != RuntimePlatform.IPhonePlayer
                 && Application.platform != RuntimePlatform.Android && Event.current.type == EventType.KeyDown && Event.current.Equals(Event.KeyboardEvent("^#e")))
            {
                if (glo.sounds)
                {
                    mark.snd8.GetComponent<AudioSource>().Play();
                }
                glo.licenceError = false;
                glo.acceptLicence = true;
            }
         
		}

		if (glo.go && glo.cancelLicenceLabel) {
			cancelEULANotice ();
		}
		
		
		if (glo.go && glo.showLicence) {
			// Set while the panel is open; only the Accept path below clears it, and only when
			// loggedinF or ipPassF is true.
			glo.blockGUIF = true;
			// Backing frame reaches 2 bs left and 1 bs above the scroll area, and extends 3.5 bs
			// below it so the button row sits inside it.
			GUI.Box (new Rect(glo.licenceSV.x - (2 * glo.bs), glo.licenceSV.y - glo.bs, glo.licencePW + glo.bs + 2*glo.sp , glo.licencePH + 3.5f * glo.bs), "","sjmopR1Box");

			// A licencePH-tall window onto licenceVH of content; only the vertical scrollbar is
			// forced on.
			scrollPosition = GUI.BeginScrollView (glo.licencePosRect, scrollPosition, glo.licenceViewRect, false, true);
			gstyle = "licenceTextw";

                // Each half of the text gets half the content height, so the second half starts at
                // licenceVH/2.
                GUI.Box(new Rect(glo.licenceSV.x, glo.licenceSV.y,
				glo.licenceVW, glo.licenceVH/2), licenceText1, gstyle);
				GUI.Box(new Rect(glo.licenceSV.x, glo.licenceSV.y + glo.licenceVH /2,
				glo.licenceVW, glo.licenceVH /2), licenceText2, gstyle);
			
			// With bs 10 and licenceVH 2500 the threshold is 1500, so Accept appears once the
			// offset passes 1500 and hides again if scrolled back up.
			if (scrollPosition.y > glo.licenceVH - (100 * glo.bs)) {
				glo.licenceEnd = true;
			} else {
				glo.licenceEnd = false;
			}

			GUI.EndScrollView ();

			gstyle = "lorritraButton1";
            // The PDF link button is left out on iPhone and Android.
            if (Application.platform != RuntimePlatform.IPhonePlayer
                 && Application.platform != RuntimePlatform.Android)
            {
                 // All buttons share one row starting just below the scroll window, whose bottom
                 // edge is at resY/2 + licencePH/2.
                 if (GUI.Button(new Rect(glo.licenceSV.x,
                    glo.resY / 2 + glo.licencePH / 2 + 0.5f * glo.bs + glo.sp, 8 * glo.bs, glo.bs), glo.guiName[172], gstyle))
                 {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play();
                }

				Application.OpenURL (licencePDF);
                }
            }
           
			
			if (GUI.Button (new Rect(glo.licenceSV.x + 8 * glo.bs + glo.sp,
				glo.resY / 2 + glo.licencePH / 2 + 0.5f * glo.bs + glo.sp, 6 * glo.bs, glo.bs), glo.guiName[37], gstyle)) {
				if (glo.sounds) {
					mark.snd3.GetComponent<AudioSource>().Play();
				}

				glo.showLicence = false;
				glo.cancelLicence = true;
				glo.cancelLicenceLabel= true;
			}
			
			if (glo.licenceEnd) {
				if (GUI.Button (new Rect(glo.licenceSV.x + 14* glo.bs + 2* glo.sp,
					glo.resY / 2 + glo.licencePH / 2 + 0.5f * glo.bs + glo.sp, 6 * glo.bs, glo.bs), glo.guiName[38], gstyle)) {
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}

					glo.showLicence = false;
					glo.acceptLicence = true;

					// Without a login or ipPassF the panel closes and acceptLicence is set, but
					// blockGUIF stays true and no tutorial level is chosen.
					if (glo.loggedinF || glo.ipPassF) {

					
					glo.blockGUIF = false;
					// The starting tutorial level is picked by platform first, then productTag,
					// otherwise 0.
					if (Application.platform == RuntimePlatform.WebGLPlayer) {
						glo.tutoLevelId = glo.tutoLevelIDfromURL;
					} else if (glo.productTag == 12) {	
						glo.tutoLevelId = 59;	
					} else {
						glo.tutoLevelId = 0;
					}
					// set language and load new language resource and tip strings return making new resources for other scenes 
					if ((glo.languageId != 0) || (glo.productTag == 4)|| (glo.productTag == 8)|| (glo.productTag == 9)) {
					glo.initTipF = false;
					glo.initGUIF = false;
					glo.initTextF = false;
					glo.initMCQF = false;
						glo.updateAfterLanguageF = true;
						glo.changeLanguageF = true;
					} else {
						// just go to tuto
						tutoPA.tutoLevel ();
					}
					}
				}
			} else { 
				// Until the end is reached, a label takes the Accept button's place.
				GUI.Label (new Rect(glo.licenceSV.x + 14* glo.bs + 2* glo.sp,
					glo.resY / 2 + glo.licencePH / 2 + 0.5f * glo.bs + glo.sp, 16 * glo.bs, glo.bs), glo.guiName[158], "ycLabel");
			}
		}
	}

	void noEULANotice() {
		Vector2 depPos;
		string noticeString;


		int nw = 20 * glo.bs;
		int nh = 10 * glo.bs;

		glo.blockGUIF = true;

					// Anchored top right and inset by 2 bsL, while cancelEULANotice insets by bs.
					depPos = new Vector2 (glo.resX - nw - 2 * glo.bsL, 2 * glo.bsL);
					// Any languageId outside 0 to 6 falls to default and shows an empty box.
					switch (glo.languageId) {
					case 0:
						noticeString = "Unable to download the Valrenor EULA due to no internet connection.  Please make sure you are connected to the internet and restart the app";
						break;
					case 1:
						noticeString = "Impossible de télécharger le CLUF Valrenor en raison de l'absence de connexion Internet. Veuillez vous assurer que vous êtes connecté à Internet et redémarrer l'application";
						break;
					case 2:
						noticeString = "Das Valrenor EULA kann nicht heruntergeladen werden, da keine Internetverbindung besteht.  Stellen Sie sicher, dass Sie mit dem Internet verbunden sind, und starten Sie die App neu";
						break;
					case 3:
						noticeString = "Impossibile scaricare l'EULA Valrenor a causa della mancanza di connessione Internet. Assicurati di essere connesso a Internet e riavvia l'app";
						break;
					case 4:
						noticeString = "No se puede descargar el EULA de Valrenor debido a que no hay conexión a internet.  Asegúrese de estar conectado a internet y reinicie la aplicación";
						break;
					case 5:
						noticeString = "Δεν εὶναι δυνατὴ η πρὸσβαση στο Valrenor EULA λὸγω μη σὺνδεσης στο internet.  Παρακαλὼ συνδεθεὶτε στο internet και επανεκινὴστε την εφαρμογὴ";
						break;
					case 6:
						noticeString = "无法加载Valrenor最终用户许可协议。 请连接到互联网，然后再试一次";
						break;
					default:
						noticeString = "";
						break;
					}

					// Drawn as a button for its box style only; the click result is ignored, so
					// the notice stays until licenceError is cleared.
					GUI.Button (new Rect (depPos.x, depPos.y, nw, nh), noticeString, "sjmg2Box");
			
	}

	void cancelEULANotice() {
		Vector2 depPos;
		string noticeString;
		
		
		int nw = 20 * glo.bs;
		int nh = 8 * glo.bs;
		
		glo.blockGUIF = true;
		
		depPos = new Vector2 (glo.resX - nw - 2 * glo.bs, 2 * glo.bs);

					// Built from guiName entries separated by blank lines, so those indices must
					// exist in guiName.
					noticeString = glo.guiName[159] ;
					noticeString += "\n";
					noticeString += "\n";
					noticeString += glo.guiName[148] + " " + glo.guiName[35] + " " + glo.guiName[160]  ;
					noticeString += "\n";
					noticeString += "\n";
					noticeString += glo.guiName[149] ;			
			

		GUI.Button(new Rect(depPos.x, depPos.y, nw, nh), noticeString, "sjmg2Box");


	}

	/// <summary>
	/// Posts user, title, version prefixed with "v", publication year and a cancelled marker; a
	/// failure is only logged.
	/// </summary>
	IEnumerator uploadCancelForm() {
		Dictionary<string, string> form = new Dictionary<string, string>();
		form.Add ("User", glo.userName);
		form.Add ("Title", glo.title);
		string ver = "v" + (glo.version).ToString ();
		form.Add ("Version", ver);
		form.Add ("Year",glo.pubYear);
		form.Add ("EULA", "cancelled");
		
		// Post with a dictionary sends the fields as a URL-encoded form.
		var w = UnityWebRequest.Post(licenceFormURL, form);
		yield return w.SendWebRequest();
		
		if (w.result != UnityWebRequest.Result.Success) {
			Debug.Log(w.error + " uploading licence cancellation");
			w.Dispose();
		}
	}

	/// <summary>
	/// With bs 10 at 1280x720 off WebGL: view 300x2500, panel 310x200, start (490, 260), so the
	/// scroll window is centred on screen.
	/// </summary>
	void setLicenceRect() {

        // WebGL gets a taller content area to hold the same text.
        if (Application.platform == RuntimePlatform.WebGLPlayer)
			{
			glo.licenceVW = 30 * glo.bs;
            glo.licenceVH = 300 * glo.bs;
		}
			else
			{
			glo.licenceVW = 30 * glo.bs;
            glo.licenceVH = 250 * glo.bs;
			}

		glo.licencePW = glo.licenceVW + glo.bs;
		glo.licencePH = 20 * glo.bs;

		glo.licenceSV = new Vector2 (glo.resX / 2f - glo.licenceVW / 2f, glo.resY / 2f - glo.licencePH / 2f);
		glo.licenceViewRect = new Rect (glo.licenceSV.x, glo.licenceSV.y, glo.licenceVW, glo.licenceVH);
		glo.licencePosRect = new Rect (glo.licenceSV.x - glo.bs, glo.licenceSV.y, glo.licencePW, glo.licencePH);

		
	}

	void getLicenceText()
	{
		// Both halves are required; a missing asset gives null and takes the error path below.
		TextAsset mytxtData1 =(TextAsset)Resources.Load (localLicenceFile1);
		TextAsset mytxtData2 =(TextAsset)Resources.Load (localLicenceFile2);

		if (mytxtData1 != null && mytxtData2 != null)
		{
			licenceText1 = mytxtData1.text;
			licenceText2 = mytxtData2.text;

			glo.licenceError = false;
			glo.loadingLicenceF = false;
			glo.showLicence = true;
		}
		else
		{
			print("failed to load local EULA");
			glo.licenceError = true;
			glo.loadingLicenceF = false;
			glo.showLicence = false;
		}

	}

	/// <summary>
	/// Centred label 6 bs wide, shown while loadingLicenceF is true; getLicenceText clears that
	/// flag on either outcome.
	/// </summary>
	void loadingNotice() {
		string loadingString;
		
		loadingString = glo.guiName[155]  + " EULA ...";
		
		GUI.Label (new Rect(glo.resX / 2f - 3 *glo.bs, glo.resY / 2f - glo.bs , 6 * glo.bs, glo.bs), loadingString, "wcLabel");

    }

}
