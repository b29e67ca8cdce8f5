/*
 * Handles licence access against a remote server. Coroutines GET plain-text tables of single,
 * trial, multi-seat, IP and blocked users into parallel arrays on the shared Global component.
 * validateUser or validateIP then matches the login or external IP, checks expiry dates, device
 * locks and seat counts, and sets the flags that other components read. Both validators expect
 * readSystemData and the relevant table readers to have finished first. Every validation path ends
 * with setUserLevel, setProductParams and setProductLevels in that order, and may start
 * uploadUserData once. Usage, tutorial-level, feedback and CPD forms are posted the same way.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

// Upload user, concurrent access and tutorial level
// access data to 3 database web sites (external access,
// validation, and usage-data collection

public class WWWUser : MonoBehaviour {

	/// <summary>
	/// Shared state holder. Almost every result here, from parsed licence tables to access flags
	/// and seat counts, is written into this component rather than returned, and callers read it
	/// from there.
	/// </summary>
	private Global glo;
	private Init ini;
	/// <summary>
	/// Supplies nextNewLine and nextSpace. The parsers treat the value they return as the byte
	/// length of the field starting at pos, then move past that field plus one separator byte.
	/// </summary>
	private LoadF loF;
	/// <summary>
	/// tutoA and simI are only used inside setProductParams. ini is also used there, for the
	/// product title and for recalculating a conduction value.
	/// </summary>
	private TutoGuiActions tutoA;
	private SimInit simI;
	/// <summary>
	/// Script endpoints. extIPURL is read with GET and its response body is taken as the caller's
	/// external address; the rest are only used as targets for UnityWebRequest.Post.
	/// </summary>
	private string extIPURL = "https://licence-server.example/cgi-bin/valrenor_ip.pl";
	private string lockURL = "https://licence-server.example/cgi-bin/valrenor_user_lock.pl";
	private string usageURL = "https://licence-server.example/cgi-bin/valrenor_usage_log.pl";
	private string userURL = "https://licence-server.example/cgi-bin/valrenor_user_log.pl";
	private string userAPPURL = "https://licence-server.example/cgi-bin/valrenor_ios_user_log.pl";
	private string concurURL = "https://licence-server.example/cgi-bin/valrenor_user_concur.pl";
	private string feedbackURL = "https://licence-server.example/cgi-bin/valrenor_fb.pl";
	private string feedbackIOSURL = "https://licence-server.example/cgi-bin/valrenor_fbios.pl";
	private string feedbackAndroidURL = "https://licence-server.example/cgi-bin/valrenor_fbandroid.pl";
	private string cpdURL = "https://licence-server.example/cgi-bin/valrenor_cpd.pl";
	/// <summary>
	/// Plain-text licence tables read with GET. Each one starts with a record-count line, as parsed
	/// by the matching read...Licences coroutine.
	/// </summary>
	private string ipURL = "https://licence-server.example/cgi-data/l/valrenor_ip.txt";
	private string tulURL = "https://licence-server.example/cgi-data/l/valrenor_tul.txt";
	private string sulURL = "https://licence-server.example/cgi-data/l/valrenor_sul.txt";
	private string mulURL = "https://licence-server.example/cgi-data/l/valrenor_mul.txt";
	private string bulURL = "https://licence-server.example/cgi-data/l/valrenor_bul.txt";
	/// <summary>
	/// Folder prefixes for per-key files. A lower-cased login, the matched IP entry, or an email
	/// plus an activity title is appended to one of them. A successful GET of the result is taken
	/// to mean the file exists.
	/// </summary>
	private string lockFileURL = "https://licence-server.example/cgi-data/u/lock/";
	private string concurFileURL = "https://licence-server.example/cgi-data/u/concur/";
	private string levelFileURL = "https://licence-server.example/cgi-data/u/level/";
	private string cpdFileURL = "https://licence-server.example/cgi-data/u/cpd/";
	/// <summary>
	/// G is the full address used to GET the seat count; L is the server-relative path posted as a
	/// form field. validateIP sets both and uploadUserData reuses them when logging out, so
	/// validateIP must have run first for the IP branch there.
	/// </summary>
	private string concurFileNameG;
	private string concurFileNameL;
	/// <summary>
	/// Set to 1 when the session was admitted by an IP entry with a seat limit, otherwise 0; it is
	/// sent as the ipF form field.
	/// </summary>
	private int ipF;

	// binary file reading

	private byte[] ba;
	/// <summary>
	/// Shared parse cursor over ba. Every parser resets pos to 0 after its download and then reads
	/// synchronously with no yield, so one parse never sees another's position.
	/// </summary>
	private int pos;
	/// <summary>
	/// Length of the current field as returned by loF, not counting its separator.
	/// </summary>
	private int step;

	/// <summary>
	/// Collaborators are found by scene path. Calling GetComponent on a missing object throws, so
	/// these objects must exist when this component wakes.
	/// </summary>
	void Awake (){

		// initial set-up

		glo = GameObject.Find ("/Scr").GetComponent<Global> ();
		loF = GameObject.Find ("Scr").GetComponent<LoadF> ();
		ini = GameObject.Find ("/Scr").GetComponent<Init> ();
		tutoA = GameObject.Find ("/Tuto").GetComponent<TutoGuiActions> ();
		simI = GameObject.Find ("/EP/SimC").GetComponent<SimInit> ();

	}

	/// <summary>
	/// Only desktop builds register the quit hook. uploadUserData also measures session duration
	/// differently for mobile and WebGL than for desktop.
	/// </summary>
	void Start () {
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WebGLPlayer) {

			Application.wantsToQuit += wantsToQuit;
		}
	}

	/// <summary>
	/// Returning false cancels this quit attempt and starts the usage upload, with quitUploadStartF
	/// and quitNoticeF raised. The app closes only on an attempt made once glo.quitF is true.
	/// </summary>
	bool wantsToQuit (){
		if (glo.quitF) {
			return true;
		}
		glo.quitUploadStartF = true;
		glo.quitNoticeF = true;
		StartCoroutine (uploadUserData ());
		return false;
	}

	// Upload form to licence server

	public IEnumerator uploadUserData(){

		// Filled below from the product tag and platform before the form is posted.
		string url = "";

		// if test-distribution user, continue

		if (glo.userLogin == "valrenor2024" || glo.userLogin == "bravabex" || glo.userLogin == "test12" || glo.userLogin == "test22" || glo.userLogin == "test55" || glo.userLogin == "test66" || glo.userLogin == "test77" || glo.userLogin == "test88" || glo.userLogin == "test99") { // test-distribution user or IP access

			// don't upload form if not quit-app event

			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WebGLPlayer) {
				// On desktop these logins return before any form is built. Clearing
				// quitUploadStartF here matches what a finished desktop upload does at the end. On
				// mobile and WebGL these logins are uploaded like any other user.
				glo.quitUploadStartF = false;
				yield break;
			}
		}

		// create data form

		Dictionary<string, string> userDataForm = new Dictionary<string, string> ();
		// Fields are added with Dictionary.Add, so each key appears exactly once.
		// UnityWebRequest.Post sends the dictionary as a URL-encoded form body.
		userDataForm.Add ("ProductTag", glo.productTag.ToString ());
		userDataForm.Add ("UserTag", glo.userTag.ToString ());
		userDataForm.Add ("UserLogin", glo.userLogin);
		userDataForm.Add ("UserName", glo.userName);

		// app duration

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WebGLPlayer) {	// mobile or WebGL
			// Mobile and WebGL measure from appSTw, which is reset below on every call, so each
			// upload reports only the time since the previous upload. Desktop measures from appST,
			// which covers the whole run.
			glo.appDUR = Time.realtimeSinceStartup - glo.appSTw;
		} else {	// desktop quit
			glo.appDUR = Time.realtimeSinceStartup - glo.appST;
		}
		glo.appSTw = Time.realtimeSinceStartup;
		// Splits seconds into hours, minutes and seconds by repeated flooring. For 3725.4 s:
		// 3725.4/3600 = 1.0348, so H is 1. Then 0.0348 × 60 = 2.09, so M is 2. Then 0.09 × 60 =
		// 5.4, so S is 5.
		glo.appDurH = Mathf.FloorToInt (glo.appDUR / 3600);
		glo.appDurM = Mathf.FloorToInt ((glo.appDUR / 3600 - glo.appDurH) * 60);
		glo.appDurS = Mathf.FloorToInt (((glo.appDUR / 3600 - glo.appDurH) * 60 - glo.appDurM) * 60);
		userDataForm.Add ("AppDurH", glo.appDurH.ToString ());
		userDataForm.Add ("AppDurM", glo.appDurM.ToString ());
		userDataForm.Add ("AppDurS", glo.appDurS.ToString ());

		// Tutorial progress as held in Global; setProductLevels resets it to 0 at every
		// validation.
		userDataForm.Add ("Progress", glo.tutoLevelProgress.ToString ());

		// concurrent user data 

		if (glo.ipPassF && glo.userConcurMax > 0) {	// IP Access
			ipF = 1;

			// get number of current concurrent users

			UnityWebRequest concurExist = UnityWebRequest.Get (concurFileNameG);
			yield return concurExist.SendWebRequest ();

			if (concurExist.result == UnityWebRequest.Result.Success) {

				// read number of concurrent users

				ba = concurExist.downloadHandler.data;
				pos = 0;

				step = loF.nextNewLine (ba, pos);
				// The first line of the seat file holds the current count. If the GET fails,
				// glo.ipUsers keeps the value left by validateIP and is still sent.
				glo.ipUsers = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				// decrement one for app log-out
				// but if already zero, then make zero

				glo.ipUsers -= 1;
				if (glo.ipUsers < 0) {
					glo.ipUsers = 0;
				}
				concurExist.Dispose ();
			}else {

				// donwload error

				Debug.Log(concurExist.error+" downloading concurrent users form");
				concurExist.Dispose();
			}
		} else {	// no IP access

			ipF = 0;
			// Without IP seat tracking, an empty file path and a count of 0 are sent.
			concurFileNameL = "";
			glo.ipUsers = 0;
		}
		userDataForm.Add ("ipF", ipF.ToString ());
		userDataForm.Add ("ipFile", concurFileNameL);
		userDataForm.Add ("ipUsers", glo.ipUsers.ToString ());

		// Always sent as "0", whatever the device.
		userDataForm.Add ("iPad", "0");

		userDataForm.Add ("SysDate", glo.sysDate);

		userDataForm.Add ("Title", glo.title);
		string ver= "v"+glo.version.ToString ();
		userDataForm.Add ("Version", ver);
		userDataForm.Add ("Year", glo.pubYear);

		userDataForm.Add ("DevUIDm", glo.devUID);
		userDataForm.Add ("DevName", glo.devName);
		userDataForm.Add ("DevModel", glo.devModel);

		userDataForm.Add ("OS", glo.OS);
		userDataForm.Add ("Platform", glo.Platform);
		userDataForm.Add ("CPU", glo.CPU);
		userDataForm.Add ("nCPU", glo.nCPU.ToString());
		userDataForm.Add ("Memory", glo.Memory.ToString());

		userDataForm.Add ("GDevice", glo.GD);
		userDataForm.Add ("GDMemory", glo.GDMemory.ToString ());
		userDataForm.Add ("GDVendor", glo.GDvendor);
		userDataForm.Add ("GDVersion", glo.GDversion);

		userDataForm.Add ("Language", glo.sysLanguage);

		// IP address

		userDataForm.Add ("IPext", glo.IPext);

		// Product tags 10, 11, 16, 17 and 18 post to the app address on iPhone and Android. Every
		// other product and platform posts to userURL.
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18) {
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				url = userAPPURL;
			} else {
				url = userURL;
			}
		} else {
			url = userURL;
		}

		// Post starts the request; yield waits for it to finish before the result is checked.
		UnityWebRequest w = UnityWebRequest.Post (url, userDataForm);
		yield return w.SendWebRequest ();
		// A failed post is only logged. There is no retry, and on desktop the quit flag below is
		// still cleared.
		if (w.result != UnityWebRequest.Result.Success) {
			Debug.Log (w.error + " uploading user data form");
			w.Dispose ();
		}

		// flag quitting app

		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.WebGLPlayer) {	// desktop quit
			// Cleared only on desktop, where wantsToQuit raised it. This happens whether or not
			// the post succeeded.
			glo.quitUploadStartF = false;
		}
	}

	// upload tutorial level access to licence server

	public IEnumerator uploadLevelAccess(){

		string fileName;

		// get tutorial-level file name (product access Id or IPext is included in username)

		if (string.IsNullOrEmpty (glo.userLogin) || glo.userLogin.IndexOf ("IP Access") != -1) {	// access by IP address (as username unknown - otherwise is device user)
			// The key is the external IP when there is no login or the login contains the text IP
			// Access. Otherwise it is the lower-cased login, which is also what
			// downloadLevelAccess uses to name the file it reads.
			fileName = glo.IPext.ToLower ();
		} else {
			fileName = glo.userLogin.ToLower ();
		}

		// create form

		Dictionary<string, string> logDataForm = new Dictionary<string, string> ();
		logDataForm.Add ("LevelFile", fileName);
		logDataForm.Add ("Level", glo.tutoLevelId.ToString ());
		// Elapsed level time, rounded to a whole number by Mathf.RoundToInt before it is sent.
		logDataForm.Add ("LevelTime", Mathf.RoundToInt(glo.tutoLevelET).ToString ());

		// upload form

		UnityWebRequest w = UnityWebRequest.Post (usageURL, logDataForm);
		yield return w.SendWebRequest ();
		if (w.result!= UnityWebRequest.Result.Success) {
			Debug.Log (w.error + " uploading tutorial level access");
			w.Dispose ();
		}
	}

	// download tutorial level access from licence server

	IEnumerator downloadLevelAccess(){

		// Runs only for named logins; an empty login skips the whole download.
		if (!string.IsNullOrEmpty (glo.userLogin)) {	// username not known if entering by IP address

			string fileName;
			int completeFileId;
			int n, i;

			// File name is the lower-cased login plus .txt inside the level folder.
			fileName = levelFileURL+glo.userLogin.ToLower ()+".txt";

			UnityWebRequest levelAccess = UnityWebRequest.Get(fileName);
			yield return levelAccess.SendWebRequest();

			if (levelAccess.result == UnityWebRequest.Result.Success) {

				ba = levelAccess.downloadHandler.data;
				pos = 0;

				// get number of level access records

				n = 0;
				// The first pass only counts lines, one per record, so the second pass knows how
				// many records to parse. The decoded strings are thrown away.
				while (pos < ba.Length) {
					step = loF.nextNewLine (ba, pos);
					Encoding.ASCII.GetString (ba, pos, step);
					pos += step + 1;
					n++;
				}

				// get tutorial levels complete

				pos = 0;
				for (i = 0; i < n; i++) {

					// Each record is an id, a space, then a second number. The id indexes
					// tutoLevelComplete, so it must be below glo.tutoLevelN, or an
					// IndexOutOfRangeException ends the coroutine.
					step = loF.nextSpace (ba, pos);
					completeFileId = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
					pos += step + 1;

					step = loF.nextNewLine (ba, pos);
					// The second value must still parse as an integer, but it is not stored.
					Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
					pos += step + 1;

					// set access as complete

					glo.tutoLevelComplete [completeFileId] = true;
				}

				// Disposed only after every record has been applied.
				levelAccess.Dispose ();

			} else {

				Debug.Log (levelAccess.error + " downloading tutorial level access");
				levelAccess.Dispose ();
			}
		}
	}

	// ------- validation calls

	public void readSystemData(){

		// Snapshots device details into Global for the upload form. It must run before validation,
		// because convertSystemDate fills the cDay, cMonth and cYear that dateValid and
		// licenceDays compare.
		glo.devUID = SystemInfo.deviceUniqueIdentifier;
		glo.devName = SystemInfo.deviceName;
		glo.devModel = SystemInfo.deviceModel;

		glo.OS = SystemInfo.operatingSystem;
		glo.Platform = Application.platform.ToString();
		glo.CPU = SystemInfo.processorType;
		glo.nCPU = SystemInfo.processorCount;
		glo.Memory = SystemInfo.systemMemorySize;

		glo.GD = SystemInfo.graphicsDeviceName;
		glo.GDMemory = SystemInfo.graphicsMemorySize;
		glo.GDvendor = SystemInfo.graphicsDeviceVendor;
		glo.GDversion = SystemInfo.graphicsDeviceVersion;

		glo.sysLanguage = Application.systemLanguage.ToString ();

		// DateTime.Now is written as text using the current culture, and convertSystemDate parses
		// it back with the same culture, so day and month keep their places in the round trip.
		glo.sysDate = Convert.ToString (DateTime.Now);
		convertSystemDate (glo.sysDate);
	}

	// convert system date to day, month and year

	void convertSystemDate(string date){

		// Every listed platform stores the same three fields. On any other platform, such as the
		// editor, cDay, cMonth and cYear are left as they were.
		DateTime Date = System.Convert.ToDateTime (date);

		if (Application.platform == RuntimePlatform.WebGLPlayer) {	// WebGL
			glo.cDay = Date.Day;
			glo.cMonth = Date.Month;
			glo.cYear = Date.Year;

		}else if (Application.platform == RuntimePlatform.OSXPlayer) {	// MAC OSX
			glo.cDay = Date.Day;
			glo.cMonth = Date.Month;
			glo.cYear = Date.Year;

		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {	// iOS
			glo.cDay = Date.Day;
			glo.cMonth = Date.Month;
			glo.cYear = Date.Year;

		} else if (Application.platform == RuntimePlatform.Android) {		// Android
			glo.cDay = Date.Day;
			glo.cMonth = Date.Month;
			glo.cYear = Date.Year;

		} else if (Application.platform == RuntimePlatform.WindowsPlayer) {	// PC
			glo.cDay = Date.Day;
			glo.cMonth = Date.Month;
			glo.cYear = Date.Year;
		}
	}

	// read external IP address

	public IEnumerator readExternalIP(){

		UnityWebRequest w = UnityWebRequest.Get(extIPURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {
			// The whole response body is kept. validateIP matches entries with IndexOf, so a
			// trailing newline or other text around the address does not stop a match.
			glo.IPext = w.downloadHandler.text;
			glo.extIPLoadedF = true;
			w.Dispose ();
		}else {

			// error

			Debug.Log(w.error+" accessing external IP address");
			// On failure IPext is emptied, so no IP entry can match it, and noInternetF is raised.
			glo.extIPLoadedF = false;
			glo.IPext = "";
			glo.noInternetF = true;
			w.Dispose();
		}
	}

	// Read Registered single user data

	public IEnumerator readSULicences (){

		// The file has a count line, then one line per user. Each line holds space-separated
		// login, password, product tag, user tag, lock tag, a date as dd/mm/yyyy, two name tokens
		// and a language id, followed by a country that runs to the end of the line.
		UnityWebRequest w = UnityWebRequest.Get(sulURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {

			glo.sulError = false;

			// read binary website file
			// two default logins and passwords + web licences

			ba = w.downloadHandler.data;
			pos = 0;

			// number of single users downloaded website file

			step = loF.nextNewLine (ba, pos);
			// A count or tag that is not numeric makes Int32.Parse throw. That ends the coroutine
			// before sulLoadedF is set.
			glo.userSN = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
			pos += step + 1;

			// add two default users

			glo.userSN += 2;

			// allocate array sizes

			glo.userLoginSA = new string[glo.userSN];
			glo.userPassSA = new string[glo.userSN];
			glo.productTagSA = new int[glo.userSN];
			glo.userTagSA = new int[glo.userSN];
			glo.lockTagSA = new int[glo.userSN];
			glo.userDaySA = new int[glo.userSN];
			glo.userMonthSA = new int[glo.userSN];
			glo.userYearSA = new int[glo.userSN];
			glo.userNameSA = new string[glo.userSN];
			glo.userLanguageSA = new int[glo.userSN];
			glo.userCountrySA = new string[glo.userSN];

			// set up two default users

			glo.userLoginSA [0] = "valrenor2024";
			glo.userPassSA [0] = "<default-password>";
			glo.productTagSA [0] = 2;	// norderel
			glo.userTagSA [0] = 0;		// valrenor Ltd
			glo.lockTagSA [0] = 0;		// movable
			glo.userDaySA [0] = 31;
			glo.userMonthSA [0] = 12;
			glo.userYearSA [0] = 2024;

			glo.userNameSA [0] = "Valrenor Ltd";
			glo.userLanguageSA [0] = 0;		
			glo.userCountrySA [0] = "UK";

			glo.userLoginSA [1] = "bravabex";
			glo.userPassSA [1] = "<default-password>";
			glo.productTagSA [1] = 7;	// norderel-vet with educator
			glo.userTagSA [1] = 21;		// Bravabex University
			glo.lockTagSA [1] = 0;		// movable
			glo.userDaySA [1] = 31;
			glo.userMonthSA [1] = 12;
			glo.userYearSA [1] = 2024;

			glo.userNameSA [1] = "Bravabex University";
			glo.userLanguageSA [1] = 0;
			glo.userCountrySA [1] = "Sweden";

			// add downloaded users

			for (int i = 2; i < glo.userSN; i++) {

				step = loF.nextSpace (ba, pos);
				glo.userLoginSA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.userPassSA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.productTagSA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.userTagSA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.lockTagSA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				// licence date

				step = loF.nextSpace (ba, pos);

				string str;

				// Only a date token of exactly 10 characters is used. Anything else, such as a
				// 9-character token with a one-digit day, is replaced by a fixed fallback in the
				// past, so dateValid reports that licence as expired.
				if (step==10) {
					str = Encoding.ASCII.GetString (ba, pos, step);
				} else {
					str="01/01/1900";
				}
				pos += step + 1;
				// Reads characters by position: day from 0–1, month from 3–4, year from 6–9. The
				// separators at positions 2 and 5 are skipped, so any separator character works.
				glo.userDaySA [i] =Int32.Parse(""+str[0]+str[1]);
				glo.userMonthSA [i] =Int32.Parse(""+str[3]+str[4]);
				glo.userYearSA [i]=Int32.Parse(""+str[6]+str[7]+str[8]+str[9]);

				step = loF.nextSpace (ba, pos);
				string str1 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				step = loF.nextSpace (ba, pos);
				string str2 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				// The name is stored as two space-free tokens, and they are rejoined here with one
				// space.
				glo.userNameSA [i] = str1 + " " + str2;

				step = loF.nextSpace (ba, pos);
				glo.userLanguageSA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextNewLine (ba, pos);
				// The country is read to the end of the line, so it may contain spaces.
				glo.userCountrySA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
			}

			// Set only after every row has parsed.
			glo.sulLoadedF = true;
			w.Dispose ();

		} else {

			// error

			glo.sulError = true;
			glo.sulLoadedF = false;
			glo.noInternetF = true;

			Debug.Log (w.error + " downloading single-user data");
			w.Dispose ();

			// set up two default users (already added if internet exists)

			glo.userSN =2;

			// allocate array sizes

			glo.userLoginSA = new string[glo.userSN];
			glo.userPassSA = new string[glo.userSN];
			glo.productTagSA = new int[glo.userSN];
			glo.userTagSA = new int[glo.userSN];
			glo.lockTagSA = new int[glo.userSN];
			glo.userDaySA = new int[glo.userSN];
			glo.userMonthSA = new int[glo.userSN];
			glo.userYearSA = new int[glo.userSN];
			glo.userNameSA = new string[glo.userSN];
			glo.userLanguageSA = new int[glo.userSN];
			glo.userCountrySA = new string[glo.userSN];

			// set up two default users

			glo.userLoginSA [0] = "valrenor2024";
			glo.userPassSA [0] = "<default-password>";
			glo.productTagSA [0] = 2;	// norderel
			glo.userTagSA [0] = 0;		// valrenor Ltd
			glo.lockTagSA [0] = 0;		// movable
			glo.userDaySA [0] = 31;
			glo.userMonthSA [0] = 12;
			glo.userYearSA [0] = 2024;

			glo.userNameSA [0] = "Valrenor Ltd";
			glo.userLanguageSA [0] = 0;		
			glo.userCountrySA [0] = "UK";

			glo.userLoginSA [1] = "bravabex";
			glo.userPassSA [1] = "<default-password>";
			glo.productTagSA [1] = 7;	// norderel-vet with educator
			glo.userTagSA [1] = 21;		// Bravabex University
			glo.lockTagSA [1] = 0;		// movable
			glo.userDaySA [1] = 31;
			glo.userMonthSA [1] = 12;
			glo.userYearSA [1] = 2024;

			glo.userNameSA [1] = "Bravabex University";
			glo.userLanguageSA [1] = 0;
			glo.userCountrySA [1] = "Sweden";
		}
	}

	// Read Registered trial user data

	public IEnumerator readTULicences (){

		UnityWebRequest w = UnityWebRequest.Get(tulURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {

			glo.tulError = false;

			// read binary website file (website data)

			ba = w.downloadHandler.data;
			pos = 0;

			step = loF.nextNewLine (ba, pos);
			// Same row layout as the single-user file, but without built-in entries, so the count
			// is used directly as the array size.
			glo.userTN = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
			pos += step + 1;

			glo.userLoginTA = new string[glo.userTN];
			glo.userPassTA = new string[glo.userTN];
			glo.productTagTA = new int[glo.userTN];
			glo.userTagTA = new int[glo.userTN];
			glo.lockTagTA = new int[glo.userTN];
			glo.userDayTA = new int[glo.userTN];
			glo.userMonthTA = new int[glo.userTN];
			glo.userYearTA = new int[glo.userTN];
			glo.userNameTA = new string[glo.userTN];
			glo.userLanguageTA = new int[glo.userTN];
			glo.userCountryTA = new string[glo.userTN];

			// Rows are read in file order into indexes 0 to userTN-1.
			for (int i = 0; i < glo.userTN; i++) {

				step = loF.nextSpace (ba, pos);
				glo.userLoginTA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.userPassTA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.productTagTA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.userTagTA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.lockTagTA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				// licence date

				step = loF.nextSpace (ba, pos);

				string str;

				if (step==10) {
					str = Encoding.ASCII.GetString (ba, pos, step);
				} else {
					str="01/01/1900";
				}
				pos += step + 1;
				glo.userDayTA [i] =Int32.Parse(""+str[0]+str[1]);
				glo.userMonthTA [i] =Int32.Parse(""+str[3]+str[4]);
				glo.userYearTA [i]=Int32.Parse(""+str[6]+str[7]+str[8]+str[9]);

				step = loF.nextSpace (ba, pos);
				string str1 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				step = loF.nextSpace (ba, pos);
				string str2 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				glo.userNameTA [i] = str1 + " " + str2;

				step = loF.nextSpace (ba, pos);
				glo.userLanguageTA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextNewLine (ba, pos);
				glo.userCountryTA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
			}

			// Set only after every row has parsed.
			glo.tulLoadedF = true;
			w.Dispose ();

		} else {

			// error

			glo.tulError = true;
			glo.tulLoadedF = false;
			glo.noInternetF = true;

			Debug.Log (w.error + " downloading trial-user data");

			// no trial users

			glo.userTN = 0;

			w.Dispose ();
		}
	}

	// Read Registered Multiple user data

	public IEnumerator readMULicences (){

		UnityWebRequest w = UnityWebRequest.Get(mulURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {

			glo.mulError = false;

			// read binary website file (website data)

			ba = w.downloadHandler.data;
			pos = 0;

			step = loF.nextNewLine (ba, pos);
			// The number of rows, not the number of accounts. Each row expands to several accounts
			// further down.
			int multiUserN = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
			pos += step + 1;

			int[] userN = new int[multiUserN];
			string[] userLogin = new string[multiUserN];
			string[] userPass = new string[multiUserN];
			int[] productTag = new int[multiUserN];
			int[] userTag = new int[multiUserN];
			int[] lockTag = new int[multiUserN];
			int[] userDay = new int[multiUserN];
			int[] userMonth = new int[multiUserN];
			int[] userYear = new int[multiUserN];
			string[] userName = new string[multiUserN];
			int[] userLanguage = new int[multiUserN];
			string[] userCountry = new string[multiUserN];

			int i, j;
			string str, str1, str2;

			for (i = 0; i < multiUserN; i++) {

				step = loF.nextSpace (ba, pos);
				// Each row begins with how many numbered accounts it stands for; the remaining
				// fields follow the single-user layout.
				userN [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				userLogin [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				userPass [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				productTag [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				userTag [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				lockTag [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				// licence date

				step = loF.nextSpace (ba, pos);

				if (step==10) {
					str = Encoding.ASCII.GetString (ba, pos, step);
				} else {
					str="01/01/1900";
				}
				pos += step + 1;
				userDay [i] =Int32.Parse(""+str[0]+str[1]);
				userMonth [i] =Int32.Parse(""+str[3]+str[4]);
				userYear [i]=Int32.Parse(""+str[6]+str[7]+str[8]+str[9]);

				step = loF.nextSpace (ba, pos);
				str1 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				step = loF.nextSpace (ba, pos);
				str2 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				userName [i] = str1 + " " + str2;

				step = loF.nextSpace (ba, pos);
				userLanguage [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextNewLine (ba, pos);
				userCountry [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
			}

			// total number of multi-users

			glo.userMN = 0;
			// The total number of accounts is the sum of the row counts. For example, rows with
			// counts 3 and 2 give userMN = 5.
			for (i = 0; i < multiUserN; i++) {
				glo.userMN += userN [i];
			}

			glo.userLoginMA = new string[glo.userMN];
			glo.userPassMA = new string[glo.userMN];
			glo.productTagMA = new int[glo.userMN];
			glo.userTagMA = new int[glo.userMN];
			glo.lockTagMA = new int[glo.userMN];
			glo.userDayMA = new int[glo.userMN];
			glo.userMonthMA = new int[glo.userMN];
			glo.userYearMA = new int[glo.userMN];
			glo.userNameMA = new string[glo.userMN];
			glo.userLanguageMA = new int[glo.userMN];
			glo.userCountryMA = new string[glo.userMN];

			// k is the start index of the current row's block in the flat arrays: 0 for the first
			// row, then 3 after a row with count 3.
			int k = 0;

			for (i = 0; i < multiUserN; i++) {
				for (j = 0; j < userN [i]; j++) {
					// The 0-based index is appended as text to both login and password. A row with
					// count 3, login ward and password pw gives ward0/pw0, ward1/pw1 and
					// ward2/pw2. A row with count 0 gives nothing.
					glo.userLoginMA [j + k] = userLogin [i] + j;
					glo.userPassMA [j + k] = userPass [i] + j;
					glo.productTagMA [j + k] = productTag [i];
					glo.userTagMA [j + k] = userTag [i];
					glo.lockTagMA [j + k] = lockTag [i];
					glo.userDayMA [j + k] = userDay [i];
					glo.userMonthMA [j + k] = userMonth [i];
					glo.userYearMA [j + k] = userYear [i];
					glo.userNameMA [j + k] = userName [i];
					glo.userLanguageMA [j + k] = userLanguage [i];
					glo.userCountryMA [j + k] = userCountry [i];
				}
				// Moves the block start past this row's accounts.
				k += userN [i];
			}

			glo.mulLoadedF = true;
			w.Dispose ();

		} else {

			// error

			glo.mulError = true;
			glo.mulLoadedF = false;
			glo.noInternetF = true;

			Debug.Log (w.error + " downloading multi-user data");

			// no multi-users

			glo.userMN = 0;

			w.Dispose ();
		}
	}

	// read IP user licences

	public IEnumerator readIPLicences (){

		UnityWebRequest w = UnityWebRequest.Get(ipURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {

			glo.ipError = false;

			// read binary website file (website data)

			ba = w.downloadHandler.data;
			pos = 0;

			step = loF.nextNewLine (ba, pos);
			// Each row holds an address entry, product tag, user tag, lock tag, a date, two name
			// tokens, a combined language/seat number, and a country to the end of the line.
			glo.ipN = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
			pos += step + 1;

			glo.ipA = new string[glo.ipN];
			glo.productTagIPA = new int[glo.ipN];
			glo.userTagIPA = new int[glo.ipN];
			glo.lockTagIPA = new int[glo.ipN];
			glo.dayIPA = new int[glo.ipN];
			glo.monthIPA = new int[glo.ipN];
			glo.yearIPA = new int[glo.ipN];
			glo.nameIPA = new string[glo.ipN];
			glo.concurIPA = new int[glo.ipN];
			glo.languageIPA = new int[glo.ipN];
			glo.countryIPA = new string[glo.ipN];

			for (int i = 0; i < glo.ipN; i++) {

				step = loF.nextSpace (ba, pos);
				glo.ipA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.productTagIPA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.userTagIPA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				step = loF.nextSpace (ba, pos);
				glo.lockTagIPA [i] = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				pos += step + 1;

				// licence date

				step = loF.nextSpace (ba, pos);

				string str;

				if (step==10) {
					str = Encoding.ASCII.GetString (ba, pos, step);
				} else {
					str="01/01/1900";
				}
				pos += step + 1;
				glo.dayIPA [i] =Int32.Parse(""+str[0]+str[1]);
				glo.monthIPA [i] =Int32.Parse(""+str[3]+str[4]);
				glo.yearIPA [i]=Int32.Parse(""+str[6]+str[7]+str[8]+str[9]);

				step = loF.nextSpace (ba, pos);
				string str1 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				step = loF.nextSpace (ba, pos);
				string str2 = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
				glo.nameIPA [i] = str1 + " " + str2;

				step = loF.nextSpace (ba, pos);
				// One field carries two meanings. Values below 10 are a language id with no seat
				// limit; values of 10 or more are a seat limit with language 0. For example, 3
				// gives language 3 with no seats, and 25 gives language 0 with 25 seats.
				int nLang = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
				if (nLang < 10) {
					glo.languageIPA [i] = nLang;
					glo.concurIPA [i] = 0;
				} else {
					glo.languageIPA [i] = 0;
					glo.concurIPA [i] = nLang;
				}
				pos += step + 1;

				step = loF.nextNewLine (ba, pos);
				glo.countryIPA [i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
			}

			glo.ipLoadedF = true;
			w.Dispose ();

		} else {

			// error

			glo.ipError = true;
			// Unlike the other readers, this one does not reset ipN, so validateIP keeps scanning
			// whatever IP tables were loaded before.
			glo.ipLoadedF = false;
			glo.noInternetF = true;

			Debug.Log (w.error + " downloading IP-user data");
			w.Dispose ();
		}
	}

	// read blocked user licences

	public IEnumerator readBULicences (){

		UnityWebRequest w = UnityWebRequest.Get(bulURL);
		yield return w.SendWebRequest();

		if (w.result == UnityWebRequest.Result.Success) {

			glo.bulError = false;

			// read binary website file (website data)

			ba = w.downloadHandler.data;
			pos = 0;

			step = loF.nextNewLine (ba, pos);
			// The file is a count line followed by one login per line.
			glo.userBN = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
			pos += step + 1;

			glo.userLoginBA = new string[glo.userBN];

			for (int i = 0; i < glo.userBN; i++) {

				// The whole line is taken as the login, so spaces are kept.
				step = loF.nextNewLine (ba, pos);
				glo.userLoginBA[i] = Encoding.ASCII.GetString (ba, pos, step);
				pos += step + 1;
			}

			glo.bulLoadedF = true;
			w.Dispose ();

		} else {

			// error

			glo.bulError = true;
			glo.bulLoadedF = false;
			glo.noInternetF = true;

			Debug.Log (w.error + " downloading blocked User data");
			w.Dispose ();
		}
	}

	// validate IP address

	public IEnumerator validateIP(){

		Dictionary<string, string> concurForm = new Dictionary<string, string> ();

		// match IP address

		glo.ipPassF = false;
		// Every entry is tested, and a later match overwrites an earlier one, so the last matching
		// entry wins. The test is a substring search for the entry within IPext, which already
		// covers the equality case, so a short entry matches every address that contains it.
		for (int i = 0; i < glo.ipN; i++) {
			if (glo.IPext.IndexOf (glo.ipA [i]) != -1 || glo.IPext == glo.ipA [i]) {
				glo.ipPassF = true;
				glo.userIP = glo.ipA [i];
				// Admission by IP replaces the login with this fixed marker rather than a real
				// user name.
				glo.userLogin = "IPAccess";
				glo.productTag = glo.productTagIPA [i];
				glo.userTag = glo.userTagIPA [i];
				glo.lockTag = glo.lockTagIPA [i];
				glo.userDay = glo.dayIPA [i];
				glo.userMonth = glo.monthIPA [i];
				glo.userYear = glo.yearIPA [i];
				glo.userName = glo.nameIPA [i];
				// Zero means no seat limit, so the seat check below is skipped.
				glo.userConcurMax = glo.concurIPA [i];
				glo.userLanguageId = glo.languageIPA [i];
				glo.userCountry = glo.countryIPA [i];
			}
		}

		// The date, seat and flag handling runs on desktop and WebGL, and on iPhone or Android
		// only for lock tag 2. On a mobile device with another lock tag, the steps after that
		// block still run and securityPassF is still set.
		if (glo.ipPassF) {

			// desktop or WebGL, or mobile with lock tag 2

			if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || ((Application.platform == RuntimePlatform.IPhonePlayer) && glo.lockTag == 2) || (Application.platform == RuntimePlatform.Android && glo.lockTag == 2)) {

				// date

				if (!dateValid ()) {
					// An expired licence turns into product tag 0, which the switch below maps to
					// the expired notice.
					glo.productTag = 0;
					glo.appLicenceDays = 0;
				} else {
					licenceDays ();
				}

				// concurrent user check if valid product tag and concurrent users allowed

				if (glo.productTag > 0 && glo.userConcurMax > 0) {

					// test file existence (first IP username is directory then IP number + producttag is file name)

					concurFileNameG = concurFileURL+glo.userIP;
					concurFileNameL = ">../cgi-data/u/concur/" + glo.userIP;

					UnityWebRequest concurExist = UnityWebRequest.Get(concurFileNameG);
					yield return concurExist.SendWebRequest();

					// Any failed GET, including a network error, is treated as a missing file, and
					// a new count of 1 is posted.
					if (concurExist.result != UnityWebRequest.Result.Success) {	// file doesn't exist, download error

						Debug.Log(concurExist.error+" downloading concurrent users form, adding new");

						concurForm.Add ("ConcurFile", concurFileNameL);
						glo.ipUsers = 1;
						concurForm.Add ("Users", glo.ipUsers.ToString ());
						concurExist.Dispose();

						// upload concurrent user form

						UnityWebRequest w2 = UnityWebRequest.Post (concurURL, concurForm);
						yield return w2.SendWebRequest ();
						if (w2.result != UnityWebRequest.Result.Success) {
							Debug.Log (w2.error + " uploading concurrent users form");
							w2.Dispose ();
						}

					} else {

						// read number of concurrent users

						ba = concurExist.downloadHandler.data;
						pos = 0;

						step = loF.nextNewLine (ba, pos);
						// The stored count plus this session is compared against the limit. With a
						// limit of 10, a stored 9 becomes 10 and is posted, while a stored 10
						// becomes 11 and the login is refused as tag -1.
						glo.ipUsers = Int32.Parse (Encoding.ASCII.GetString (ba, pos, step));
						pos += step + 1;

						// increment for app log-in
 
						glo.ipUsers += 1;

						// check if concurrent access limit exceeded

						if (glo.ipUsers > glo.userConcurMax) {

							// exceeded concurrent limit - flag aborted login

							glo.productTag = -1;

						} else {

							// upload to website concurrent user data form

							concurForm.Add ("ConcurFile", concurFileNameL);
							concurForm.Add ("Users", glo.ipUsers.ToString ());

							UnityWebRequest w = UnityWebRequest.Post (concurURL, concurForm);
							yield return w.SendWebRequest ();
							if (w.result != UnityWebRequest.Result.Success) {
								Debug.Log (w.error + " uploading concurrent users form");
								w.Dispose ();
							}
						}

						// Disposed after the optional post, on both the refusal and the accepted
						// path.
						concurExist.Dispose();
					}
				}

				// user access

				glo.expiredLicenceF = false;
				glo.exceededConcurLimitF = false;
				glo.blockGUIF = false;

				// Tags -1 and 0 block the GUI. Tags with no case here, such as 18, set none of
				// these flags.
				switch (glo.productTag) {
				case -1:	// exceeded concurrent limit
					glo.exceededConcurLimitF = true;
					glo.blockGUIF = true;
					break;
				case 0:		// date expired
					glo.expiredLicenceF = true;
					glo.blockGUIF = true;
					break;
				case 1:		// starter
					glo.starterSplashF = true;
					break;
				case 2:		// university + tutorials no valence display
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 3:		// University no tutorials (never occurs)
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 4:		// full clinical
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 5:		// clinical
				case 6:		// full device clinical
				case 7:		// full education
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 8:		// clinical
				case 9:		// full device clinical
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 10:	// font washing app
				case 11:	// font washing app
				case 16:	// font washing app
				case 17:	// font washing app
					glo.starterSplashF = true;
					break;
				case 12:	// norderel introduction + tutorials no valence display
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 13:	// norderel full no tutorials
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 14:	// norderel-cs (customer service)
					glo.starterSplashF = true;
					glo.firstAccess = true;
					break;
				case 15:	// norderel-ap (ablation planning)
					glo.starterSplashF = false;
					glo.disclaimerNoticeF = true;
					glo.firstAccess = true;
					break;
				}
			}

			// Order matters: setProductParams can override the tutoMCQtestF set by setUserLevel,
			// and setProductLevels then resets completion tracking for the final tag.
			setUserLevel ();
			setProductParams ();
			setProductLevels ();

			// passed IP address

			glo.securityPassF = true;
			// Uploads at most once per session through uploadOnceIP, and only for a positive
			// product tag.
			if (glo.productTag > 0 && glo.uploadOnceIP) {	// if no internet - don't log-in, and don't fully decrement for False product token
				StartCoroutine (uploadUserData ());
				glo.uploadOnceIP = false;
			}
		}

		// Set even when nothing matched, so it marks that the IP check has finished rather than
		// that it passed.
		glo.checkedIPF = true;
	}

	// validate user login and password

	public IEnumerator validateUser(bool passF){

		// initialise as error

		glo.productTag = -3;

		// search each user data list for a matching user login and password

		// query single user list

		for (int i = 0; i < glo.userSN; i++) {

			// check password if password is present

			if ((passF && glo.userLogin.ToLower () == glo.userLoginSA [i].ToLower () &&
			    glo.userPass.ToLower () == glo.userPassSA [i].ToLower ()) ||
			    (!passF && glo.userLogin.ToLower () == glo.userLoginSA [i].ToLower ())) {
				// The result starts at -3 (no match). Single, multi-seat, trial and blocked lists
				// are scanned in that order, and every match overwrites the previous one, so later
				// lists win. Login and password are both compared without regard to case; with
				// passF false, the login alone is enough.
				glo.productTag = glo.productTagSA [i];
				glo.userTag = glo.userTagSA [i];
				glo.lockTag = glo.lockTagSA [i];
				glo.userDay = glo.userDaySA [i];
				glo.userMonth = glo.userMonthSA [i];
				glo.userYear = glo.userYearSA [i];
				glo.userName = glo.userNameSA [i];
				glo.userLanguageId = glo.userLanguageSA [i];
				glo.userCountry = glo.userCountrySA [i];
			}
		}

		// query multi-user list

		for (int i = 0; i < glo.userMN; i++) {
			if ((passF && glo.userLogin.ToLower () == glo.userLoginMA [i].ToLower () &&
				glo.userPass.ToLower () == glo.userPassMA [i].ToLower ())||
				(!passF && glo.userLogin.ToLower () == glo.userLoginMA [i].ToLower ())) {
				// Multi-seat entries are checked after single users, so a login in both lists
				// takes its values from here.
				glo.productTag = glo.productTagMA [i];
				glo.userTag = glo.userTagMA [i];
				glo.lockTag = glo.lockTagMA [i];
				glo.userDay = glo.userDayMA [i];
				glo.userMonth = glo.userMonthMA [i];
				glo.userYear = glo.userYearMA [i];
				glo.userName = glo.userNameMA [i];
				glo.userLanguageId = glo.userLanguageMA [i];
				glo.userCountry = glo.userCountryMA [i];
			}
		}

		// query trial user list

		for (int i = 0; i < glo.userTN; i++) {

				if ((passF && glo.userLogin.ToLower () == glo.userLoginTA [i].ToLower () &&
					glo.userPass.ToLower () == glo.userPassTA [i].ToLower ())||
					(!passF && glo.userLogin.ToLower () == glo.userLoginTA [i].ToLower ())) {
				// Trial entries come last among the matching lists, so they win over single and
				// multi-seat entries with the same login.
				glo.productTag = glo.productTagTA [i];
				glo.userTag = glo.userTagTA [i];
				glo.lockTag = glo.lockTagTA [i];
				glo.userDay = glo.userDayTA [i];
				glo.userMonth = glo.userMonthTA [i];
				glo.userYear = glo.userYearTA [i];
				glo.userName = glo.userNameTA[i];
				glo.userLanguageId = glo.userLanguageTA [i];
				glo.userCountry = glo.userCountryTA [i];
			}
		}

		// query blocked user list

		for (int i = 0; i < glo.userBN; i++) {

			// The blocked list is checked last and case-insensitively, so it overrides any earlier
			// match with tag -1.
			if (glo.userLogin.ToLower () == glo.userLoginBA[i].ToLower ()) {
				glo.productTag = -1;
			}
		}

		// unlocked user (non-blocked and locked) and movable user and validate using platform

		if (glo.productTag != -1 && glo.productTag != -3) {

			// Device locking applies only to lock tag 1 outside WebGL. Lock tags 0 and 2 take the
			// movable path below, with a date check only.
			if (glo.lockTag==1 && Application.platform!= RuntimePlatform.WebGLPlayer) {	// it is locked user, doesn't apply to WebGL

				string lockFileName="";

				// test file existence

				string fileName = lockFileURL+glo.userLogin.ToLower ();

				// The per-login lock file records the first device that used this login.
				UnityWebRequest lockExist = UnityWebRequest.Get(fileName);
				yield return lockExist.SendWebRequest ();

				if (lockExist.result != UnityWebRequest.Result.Success) {	// file doesn't exist, download error

					// locked user, so add device unique Identifier to database

					Dictionary<string, string> lockForm = new Dictionary<string, string> ();
					// When the lock file is missing, including after any GET failure, this device
					// is registered by posting its name, unique id and model.
					lockFileName=">../cgi-data/u/lock/" + glo.userLogin.ToLower ();
					lockForm.Add ("LockFile", lockFileName);
					lockForm.Add ("DevName", glo.devName);
					lockForm.Add ("DevID", glo.devUID);
					lockForm.Add ("DevModel", glo.devModel);

					// upload locked user data form

					UnityWebRequest w = UnityWebRequest.Post (lockURL, lockForm);
					yield return w.SendWebRequest ();

					// date

					if (!dateValid ()) {
						// A newly registered device still has its expiry date checked before
						// access is granted.
						glo.productTag = 0;
						glo.appLicenceDays = 0;
					} else {
						licenceDays ();
					}

					// first access so upload data

					glo.firstAccess = true;

					// firstAccess was raised above because this is the first registration of the
					// login.
					lockExist.Dispose();

				} else {

					// file exists: read data

					ba = lockExist.downloadHandler.data;
					pos = 0;

	                // read repertoire name

	                step = loF.nextNewLine(ba, pos);
					// The lock file holds three lines: device name, unique id and model. The model
					// is read only to move the cursor on.
					string name = Encoding.ASCII.GetString(ba, pos, step);
	                pos += step + 1;

					string id;

	                // read unique Id

	                step = loF.nextNewLine(ba, pos);
	                id = Encoding.ASCII.GetString(ba, pos, step);
					pos += step + 1;

	                // read ...Model

	                step = loF.nextNewLine(ba, pos);
	                Encoding.ASCII.GetString(ba, pos, step);
	                pos += step + 1;

					// check name or Id match existing with local device

					if (Application.platform == RuntimePlatform.WindowsPlayer)	// PC
					{
						// Windows compares the device name, while macOS, iPhone and Android
						// compare the unique id. On any other platform none of these branches
						// runs, so the matched tag stands without a date check.
						if (name == glo.devName)
						{

							// date

							if (!dateValid()) {
								glo.productTag = 0;
								glo.appLicenceDays = 0;
							} else {
								licenceDays ();
							}

							glo.firstAccess = false;

						} else {

							// mismatch

							glo.productTag = -2;
						}
					}else if (Application.platform == RuntimePlatform.OSXPlayer)	// Mac OSX
					{
						// A mismatch sets tag -2, which the switch below reports as an invalid
						// machine id.
						if (id == glo.devUID)
						{

							// date

							if (!dateValid()) {
								glo.productTag = 0;
								glo.appLicenceDays = 0;
							} else {
								licenceDays ();
							}

							glo.firstAccess = false;

						} else {

							// mismatch

							glo.productTag = -2;
						}
					}else if (Application.platform == RuntimePlatform.IPhonePlayer)	// iPad OSX
					{
						if (id == glo.devUID)
						{

							// date

							if (!dateValid()) {
								glo.productTag = 0;
								glo.appLicenceDays = 0;
							} else {
								licenceDays ();
							}

							glo.firstAccess = false;

						} else {

							// mismatch

							glo.productTag = -2;
						}
					} else if (Application.platform == RuntimePlatform.Android)	// Android
					{
						if (id == glo.devUID)
						{

							// date

							if (!dateValid()) {
								glo.productTag = 0;
								glo.appLicenceDays = 0;
							} else {
								licenceDays ();
							}

							glo.firstAccess = false;

						} else {

							// mismatch

							glo.productTag = -2;
						}
					}

					lockExist.Dispose();
				}
			}else {	// movable user

				// date

				if (!dateValid ()) {
					// Movable users get only the date check, and are flagged as first access on
					// every login.
					glo.productTag = 0;
					glo.appLicenceDays = 0;
				} else {
					licenceDays ();
				}

				// first access so upload data

				glo.firstAccess = true;
			}
		}

		// user access

		glo.incorrectLoginF = false;
		// The outcome flags are cleared so that only the final tag's case raises any.
		glo.expiredLicenceF = false;
		glo.invalidMachineIdF = false;
		glo.blockedUserF = false;
		glo.blockGUIF = false;
		glo.onlinePathoF = false;

		switch (glo.productTag) {
		case -3:	// no match
			// A failed login blocks the GUI only when the session was not already admitted by IP,
			// so an IP-admitted session stays usable.
			if (!glo.ipPassF) {
				glo.blockGUIF = true;
			}
			glo.incorrectLoginF = true;
			glo.tutoLevelAccessF = false;
			break;
		case -2:	// machine ID mismatch
			glo.invalidMachineIdF = true;
			glo.blockGUIF = true;
			glo.tutoLevelAccessF = false;
			break;
		case -1:	// blocked user
			glo.blockedUserF = true;
			glo.blockGUIF = true;
			glo.tutoLevelAccessF = false;
			break;
		case 0:		// date expired
			glo.expiredLicenceF = true;
			glo.blockGUIF = true;
			glo.tutoLevelAccessF = false;
			break;
		case 1:		// starter
				// A successful named login drops any earlier IP admission, so the session counts
				// as a user login from here on.
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			break;
		case 2:		// university + tutorials no valence display
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = true;
			// downloadLevelAccess yields on its GET before touching tutoLevelComplete, so
			// setProductLevels below has already allocated the fresh array by the time completed
			// levels are marked.
			StartCoroutine (downloadLevelAccess ());
			glo.starterSplashF = true;
			break;
		case 3:		// University no tutorial
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			break;
		case 5:		// full clinical
		case 6:		// full device clinical
		case 7:		// full education
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = true;
			StartCoroutine (downloadLevelAccess ());
			glo.starterSplashF = true;
			break;
		case 4:		// full clinical
		case 8:		// full device clinical
		case 9:		// full education
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = true;
			StartCoroutine (downloadLevelAccess ());
			glo.starterSplashF = true;
			break;
		case 10:	// font washing app 
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			// Tags 10, 11, 16 and 15 show the disclaimer instead of the starter splash. Tag 18 has
			// no case here and sets no flags.
			glo.starterSplashF = false;
			glo.disclaimerNoticeF = true;
			break;
		case 11:	// font washing app
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = false;
			glo.disclaimerNoticeF = true;
			break;
		case 16:	// font washing app 
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = false;
			glo.disclaimerNoticeF = true;
			break;
		case 17:	// font washing app
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			break;
		case 12:		// norderel introduction + tutorials no valence display
				glo.starterSplashF = true;
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			break;
		case 13:	// Norderel full, no tutorials, SpecMed
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			break;
		case 14:	// Norderel-CS
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			break;
		case 15:	// Norderel-AP
				glo.loggedinF = true;
			if (glo.ipPassF) {
				glo.ipPassLoginF = false;
				glo.ipPassF = false;
			}
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = false;
			glo.disclaimerNoticeF = true;
			break;
		}

		// Runs for every outcome, including failures, so failed tags get the zero tutorial limits
		// from setProductLevels.
		setUserLevel ();
		setProductParams ();
		setProductLevels ();
		glo.securityPassF = true;

		// Uploads at most once per session through uploadOnceUser, and never for failed tags,
		// which are all 0 or below.
		if (glo.productTag > 0 && glo.uploadOnceUser) {	// not blocked or no match login
			StartCoroutine (uploadUserData ());
			glo.uploadOnceUser = false;
		}
	}

	// font washing

	public void validateFDUser(){

		// No lookup happens here. It applies whatever productTag and userTag Global already holds,
		// then uploads once through uploadOnceFD.
		setUserLevel ();
		setProductParams ();
		setProductLevels ();

		if (glo.uploadOnceFD) {	// not blocked or no match login
			StartCoroutine (uploadUserData ());
			glo.uploadOnceFD = false;
		}
	}

	public void validateMDTEPG(){

		setUserLevel ();
		setProductParams ();
		setProductLevels ();

		// A fixed expiry is written after setProductLevels has run, so the date only sets
		// expiredLicenceF and never changes the product tag or its tutorial limits.
		glo.userDay = 31;
		glo.userMonth = 8;
		glo.userYear = 2024;

		if (!dateValid ()) {
			glo.expiredLicenceF = true;
		}else{
			glo.expiredLicenceF = false;
		}

		// The upload happens only on desktop, and at most once through uploadOnceMDTEPG.
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer ) {	// desktop only
			if (glo.uploadOnceMDTEPG) {	// not blocked or no match login
				StartCoroutine (uploadUserData ());
				glo.uploadOnceMDTEPG = false;
			}
		}
	}

	public void validateMDTCSP(){

		setUserLevel ();
		setProductParams ();
		setProductLevels ();

		// Same pattern as validateMDTEPG with its own fixed expiry and its own once-only flag.
		glo.userDay = 31;
		glo.userMonth = 12;
		glo.userYear = 2024;

		if (!dateValid ()) {
			glo.expiredLicenceF = true;
		}else{
			glo.expiredLicenceF = false;
		}

		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer ) {	// desktop only
			if (glo.uploadOnceMDTCSP) {	// not blocked or no match login
				StartCoroutine (uploadUserData ());
				glo.uploadOnceMDTCSP = false;
			}
		}
	}

	public void validateApp(){

		setUserLevel ();
		setProductParams ();
		setProductLevels ();

		// Applies the current tags, and uploads once on desktop only.
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer ) {	// desktop only
			if (glo.uploadOnceApp) {	// not blocked or no match login
				StartCoroutine (uploadUserData ());
				glo.uploadOnceApp = false;
			}
		}
	}

	public void validateDefaultUser(){

		// open up levels for screencapture

		setUserLevel ();
		// Applies the current tags without any lookup, date check or upload.
		setProductParams ();
		setProductLevels ();
	}

	// submit cpd entry

	public IEnumerator cpd(){

		// test existence of file

		string fileName = cpdFileURL + glo.cpdEmail.ToLower ()+"_"+glo.cpdActivityShortTitle.ToLower();

		// Key is the lower-cased email and short activity title joined by an underscore. A
		// successful GET means this pair was already submitted.
		UnityWebRequest cpdExist = UnityWebRequest.Get(fileName);
		yield return cpdExist.SendWebRequest ();

		if (cpdExist.result == UnityWebRequest.Result.Success) {	// file exists

			// notice already completed

			glo.cpdExistNoticeF = true;

			cpdExist.Dispose();

		}else{

			// no such file for this email and activity combination

			glo.cpdExistNoticeF = false;

			// upload cpd form and create file

			string fn;

			Dictionary<string, string> cpdForm = new Dictionary<string, string> ();
			// Any failed GET, including a network error, is taken to mean no earlier submission,
			// so the form is posted.
			fn = ">../cgi-data/u/cpd/" + glo.cpdEmail.ToLower () + "_" + glo.cpdActivityShortTitle.ToLower ();
			cpdForm.Add ("fname", glo.cpdFname);
			cpdForm.Add ("lname", glo.cpdLname);
			cpdForm.Add ("email", glo.cpdEmail.ToLower ());
			cpdForm.Add ("title", glo.cpdActivityTitle);
			cpdForm.Add ("provider", glo.cpdProvider);
			cpdForm.Add ("date", glo.cpdDate);
			cpdForm.Add ("points", glo.cpdPoints.ToString());
			cpdForm.Add ("cpdFile", fn);

			// upload cpd form

			UnityWebRequest w = UnityWebRequest.Post (cpdURL, cpdForm);
			yield return w.SendWebRequest ();

			if (w.result != UnityWebRequest.Result.Success) {
				Debug.Log (w.error + " uploading cpd form");
				// A failed post raises the error notice instead of the thank-you notice.
				glo.cpdErrorNoticeF = true;  // cpd save error
				w.Dispose ();

			}else{

				// cpd thank-you notice

				glo.cpdThankNoticeF = true;

				// cpd complete by tutorial id

				if (glo.tutoLevelId==57) {
					// Only tutorial ids 57 and 22 record a submitted flag; other ids only get the
					// thank-you notice.
					glo.submittedTPW = true;
				} else if (glo.tutoLevelId==22) {
					glo.submittedAF = true;
				}

				w.Dispose ();
			}

			// finish get query

			cpdExist.Dispose();
		}
	}

	// set user tag

	private void setUserLevel(){	// glo.userTag user level

		// tutorial text show/hide as user level changes

		glo.tutoTextContF = true;

		// Only tutoMCQtestF depends on the user tag here. Tags 1 and 15 turn it off, and every
		// other value, listed or not, turns it on. setProductParams later turns it off again for
		// product tags 10 and 15.
		switch (glo.userTag) {
		case 0:		// user valrenor Ltd
			glo.tutoMCQtestF = true;
			break;
		case 1:		// user Research Lab
			glo.tutoMCQtestF = false;
			break;
		case 2:		// user Med
			glo.tutoMCQtestF = true;
			break;
		case 3:		// University
			glo.tutoMCQtestF = true;
			break;
		case 4:		// University
			glo.tutoMCQtestF = true;
			break;
		case 5:		// NHS Hospital
			glo.tutoMCQtestF = true;
			break;
		case 6:		// medical ecg device supplier
			glo.tutoMCQtestF = true;
			break;
		case 7:		// medical supplier
			glo.tutoMCQtestF = true;
			break;
		case 8:		// Health Board
			glo.tutoMCQtestF = true;
			break;
		case 9:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 10:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 11:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 12:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 13:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 14:		// NHS Health Board
			glo.tutoMCQtestF = true;
			break;
		case 15:		// Norderel Ltd
			glo.tutoMCQtestF = false;
			break;
		case 16:		// Norderel nursing staff
			glo.tutoMCQtestF = true;
			break;
		case 17:		// Norderel nursing staff
			glo.tutoMCQtestF = true;
			break;
		case 18:		// Norderel nursing staff
			glo.tutoMCQtestF = true;
			break;
		case 19:		// Norderel nursing staff
			glo.tutoMCQtestF = true;
			break;
		case 20:		// Norderel nursing staff
			glo.tutoMCQtestF = true;
			break;
		case 21:		// University staff
			glo.tutoMCQtestF = true;
			break;
		case 22:		// University staff
			glo.tutoMCQtestF = true;
			break;
		case 23:		// University staff
			glo.tutoMCQtestF = true;
			break;
		case 24:		// Norderel staff
			glo.tutoMCQtestF = true;
			break;
		case 25:		// Norderel staff
			glo.tutoMCQtestF = true;
			break;
		case 26:		// Norderel staff
			glo.tutoMCQtestF = true;
			break;
		case 27:		// regional staff
			glo.tutoMCQtestF = true;
			break;
		default:	// show tutorial MCQs
			glo.tutoMCQtestF = true;
			break;
		}
	}

	// set product parameters

	private void setProductParams(){    // product parameters

		// reset flags

		glo.timeReportF = false;
		// Resets timeReportF and brightF, then picks one branch by product tag to set the lead,
		// voice, camera and tooltip flags. Tags with no branch, such as 3, 6, 7, 13, 14 and all
		// failed tags, take the final branch.
		glo.brightF = true;

        // set leads

        glo.setLeadsF = true;

		// bbbPlaceF is set only for tags 1, 2 and 12; every other branch leaves it as it was.
		if (glo.productTag == 1 || glo.productTag == 2) {	// starter app || university app
			glo.ecgSchi12F = true;
			glo.ecgVET12F = false;
			glo.bbbPlaceF = true;
			glo.toolTipF = true;
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			glo.setCamF = false;
		
		}else if (glo.productTag == 5) {	// clinical app
			glo.ecgSchi12F = true;
			glo.ecgVET12F = false;
			glo.toolTipF = true;
			glo.voiceAtStart = true;
			glo.voiceAtCPD = true;
			glo.setCamF = true;

		} else if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {	// full version || device clinical
			// Tags 4, 8 and 9 also reset the ECG speed, the rate and conduction value index 3
			// through the tutorial, simulation and init components.
			glo.ecgSpeedId = 3;
			glo.ecgSpeedIdDef = 3;
			tutoA.actionECGspeed ();
			glo.ecgSchi12F = false;
			glo.ecgVET12F = true;
			glo.SARate = 90;
			simI.modSARate (glo.SARate, false);
			glo.avCV = 0.2f;
			// CV[3] is written before calcRestCVB(3) is called.
			glo.CV [3] = glo.avCV;
			glo.restCVB [3] = ini.calcRestCVB (3);
			glo.resetLeadsBody = true;
			glo.toolTipF = true;

			if (glo.productTag == 4) {
				glo.voiceAtStart = false;	// university app
			} else {
				glo.voiceAtStart = true;	// device-clinical app
			}

			glo.voiceAtCPD = false;

			if (glo.productTag == 4) {	// university app or device-clinical app
				glo.setCamF = false;
			} else {
				glo.setCamF = true;
			}

		} else if (glo.productTag == 12) {	// introduction app
			glo.ecgSchi12F = true;
			glo.ecgVET12F = false;
			glo.bbbPlaceF = true;
			glo.toolTipF = true;
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			glo.setCamF = false;
		
		} else if (glo.productTag == 10) {	// fluid washing app
			// This overrides the tutoMCQtestF chosen by setUserLevel, which is why setUserLevel
			// must run first.
			glo.tutoMCQtestF = false;
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = true;
            glo.voiceAtCPD = false;
			glo.setCamF = true;
		
		} else if (glo.productTag == 11) {	// full device clinical fluid washing app
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = true;
            glo.voiceAtCPD = true;
			glo.setCamF = true;
		
		} else if (glo.productTag == 15) {	// Research 12 LD lead app
			glo.tutoMCQtestF = false;
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = true;
			glo.voiceAtCPD = false;
			glo.setCamF = true;
		
		} else if (glo.productTag == 16) {	// full device clinical fluid washing app
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = true;
			glo.voiceAtCPD = true;
			glo.setCamF = true;
		
		} else if (glo.productTag == 17) {	// full device clinical fluid washing app
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			// Only tags 17 and 18 turn brightF off; every other tag keeps the true set at the top.
			glo.brightF = false;
			glo.setCamF = true;
		} else if (glo.productTag == 18) {	// full device clinical fluid washing app
			glo.ecgSchi12F = false;
			glo.ecgVET12F = false;
			ini.initProductTitle ();
			glo.toolTipF = true;
			glo.voiceAtStart = false;
			glo.voiceAtCPD = false;
			glo.brightF = false;
			glo.setCamF = true;
		} else {	// norderel full
			// The fallback branch for every product tag not listed above.
			glo.ecgSchi12F = true;
			glo.ecgVET12F = false;
			glo.toolTipF = true;
			glo.voiceAtStart = true;
			glo.voiceAtCPD = true;
			glo.setCamF = true;
		}
		// Applied after every branch, whichever tag was chosen.
		tutoA.actionBgnd ();
		glo.resetProductAPcolF = true;

		// match GUI language to access product user

		if (glo.sysLanguageId == 0 && glo.userLanguageId != glo.sysLanguageId) {
			glo.languageId = glo.userLanguageId;
		}

	    // reset screen

	    glo.resetScreen = true;
        // Both reset flags are raised after every call.
        glo.resetScreen2 = true;
	}

	// set product level limits of access

	private void setProductLevels(){

		// completion tracking

		glo.tutoLevelProgress = 0;
		// Clears progress and allocates a fresh all-false completion array of tutoLevelN entries.
		// This discards any earlier marks, so it must run before downloadLevelAccess parses its
		// records.
		glo.tutoLevelCount = 0;
		glo.tutoLevelComplete = new bool[glo.tutoLevelN];
		for (int i = 0; i < glo.tutoLevelN; i++) {
			glo.tutoLevelComplete [i] = false;
		}

		// Sets the highest reachable level and the tutorial total for each tag. A tag not listed
		// leaves both at their earlier values.
		switch (glo.productTag) { // product tag

		case -3:
			glo.tutoLevelMax = 0;	// level 0 to...
			glo.tutoLevelTotal=0;   // total tutorials in product
			break;
		case -2:
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=0;
			break;
		case -1:
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=0;
			break;
		case 0:
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=0;
			break;
		case 1:	// starter
			glo.tutoLevelMax = 71;
			// The starter product counts every tutorial level in its total.
			glo.tutoLevelTotal=glo.tutoLevelN;
			break;
		case 2:	// University + level 63
			glo.tutoLevelMax = 63;
			glo.tutoLevelTotal=47;
			break;
		case 3:	// University no tutorial
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 4:	// full clinical
			glo.tutoLevelMax = 58;
			glo.tutoLevelTotal=43;
			break;
		case 5:	// clinical
			glo.tutoLevelMax = 48;
			glo.tutoLevelTotal=36;
			break;
		case 6:	// full device clinical
			glo.tutoLevelMax = 58;
			glo.tutoLevelTotal=43;
			break;
		case 7:	// full educational
			glo.tutoLevelMax = 63;
			glo.tutoLevelTotal=47;
			break;
		case 8:	// clinical
			glo.tutoLevelMax = 48;
			glo.tutoLevelTotal=36;
			break;
		case 9:	// full device clinical
			glo.tutoLevelMax = 58;
			glo.tutoLevelTotal=43;
			break;
		case 10:	// font washing app
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 11:	// device clinical font-washing app
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 12:	// full educational
			glo.tutoLevelMax = 63;
			glo.tutoLevelTotal=47;
			break;
		case 13:	// 12LD
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 14:	// 12LD
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 15:	// 12LD
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 16:	// font washing app
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 17:	// device clinical font-washing app
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		case 18:	// device clinical font-washing app
			glo.tutoLevelMax = 0;
			glo.tutoLevelTotal=1;
			break;
		}
	}

	// check todays date against licence expire date

	bool dateValid(){

		bool dateF = false;

		// Compares year, then month, then day against the expiry, and the expiry day itself is
		// still valid. An expiry of day 31 month 12 in year Y is valid through that day and
		// invalid on day 1 of month 1 in year Y+1.
		if (glo.cYear < glo.userYear) {	// year is valid
			dateF = true;
		} else if (glo.cYear > glo.userYear) {	// year not valid
			dateF = false;
		} else if (glo.cYear == glo.userYear) {	// year valid, check month
			if (glo.cMonth < glo.userMonth) {	// month valid
				dateF = true;
			} else if (glo.cMonth > glo.userMonth) {	// month not valid
				dateF = false;
			} else if (glo.cMonth == glo.userMonth) {	// month valid, check day
				if (glo.cDay <= glo.userDay) {	// day valid
					dateF = true;
				} else {	// day not valid
					dateF = false;
				}
			}
		} 

		return dateF;
	}

	// count down days to licence expire date

	void licenceDays(){

		// Counts days left including both today and the expiry day. For example, cDay 10 and
		// expiry day 20 in the same month gives 20-10+1 = 11. On the expiry day itself the result
		// stays 0.
		int i = 0;
		int j = 0;
		int days = 0;	// due

		if (glo.cYear == glo.userYear) {	// this year
			if (glo.cMonth == glo.userMonth) {	// this month
				if (glo.cDay < glo.userDay) {	// remainder of license
					days = glo.userDay - glo.cDay+1;	// days to expiry
				}
			} else if (glo.cMonth < glo.userMonth) {	// not this month
				// Same year, later month: the rest of this month, then each full month in between,
				// then the expiry day number. From day 25 of month 1 to day 5 of month 3 in a
				// non-leap year, this gives 7 + 28 + 5 = 40.
				days = monthDays (glo.cMonth, glo.cYear) - glo.cDay+1;
				j = glo.cMonth + 1;
				for (; j < glo.userMonth; j++) {	// add remaining months
					days += monthDays (j, glo.cYear);
				}
				days += glo.userDay;	// days to expiry
			}
		} else if (glo.cYear < glo.userYear) {	// not this year
			// Later year: the rest of this month, the months to the end of the year, whole years
			// in between, the months of the expiry year, then the expiry day. From day 30 of month
			// 12 to day 2 of month 1 the next year, this gives 2 + 0 + 0 + 0 + 2 = 4.
			days = monthDays (glo.cMonth, glo.cYear) - glo.cDay+1;
			j = glo.cMonth + 1;
			for (; j <= 12; j++) {	// add remaining months to end of this year
				days += monthDays (j, glo.cYear);
			}
			i = glo.cYear + 1;
			for (; i < glo.userYear; i++) {	// add days in intervening years
				days += yearDays (i);
			}
			j = 1;
			for (; j < glo.userMonth; j++) {	// add days from start of expiry year to expiry month
				days += monthDays (j, glo.userYear);
			}
			days += glo.userDay;	// days to expiry
		}

		// halt licence at licence month and year

		glo.appLicenceDays = days;
	}

	// month day count

	int monthDays (int m, int y)
	{
		// A month number outside 1 to 12 returns 0.
		int monthDays = 0;

		switch (m) {
		case 1:
			monthDays = 31;
			break;
		case 2:
			// February has 29 days exactly when yearDays reports a leap year.
			if (yearDays (y) == 366) {
				monthDays = 29;
			} else {
				monthDays = 28;
			}
			break;
		case 3:
			monthDays = 31;
			break;
		case 4:
			monthDays = 30;
			break;
		case 5:
			monthDays = 31;
			break;
		case 6:
			monthDays = 30;
			break;
		case 7:
			monthDays = 31;
			break;
		case 8:
			monthDays = 31;
			break;
		case 9:
			monthDays = 30;
			break;
		case 10:
			monthDays = 31;
			break;
		case 11:
			monthDays = 30;
			break;
		case 12:
			monthDays = 31;
			break;
		}

		return monthDays;
	}

	// year day count

	int yearDays (int y)
	{
		int yearDays = 0;

		// Gregorian leap rule checked from the most specific case down: 400 → 366, 300 → 365, 8 →
		// 366, 7 → 365.
		if (y % 400 == 0) {	// leap year
			yearDays = 366;
		} else if (y % 100 == 0) {	// non-leap year
			yearDays = 365;
		} else if (y % 4 == 0) {	// leap year
			yearDays = 366;
		} else {	// non-leap year
			yearDays = 365;
		}

		return yearDays;
	}

	// feedback upload

	public IEnumerator feedback(){

		string url = "";

		// select iOS or Android

		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.productTag == 18) {
			// Product tags 10, 11, 16, 17 and 18 post to a platform-specific address on iPhone or
			// Android. Every other case posts to feedbackURL.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				url = feedbackIOSURL;
			} else if (Application.platform == RuntimePlatform.Android){
				url = feedbackAndroidURL;
			} else {
				url = feedbackURL;
			}
		} else {
			url = feedbackURL;
		}

		// feedback form

		Dictionary<string, string> fbDataForm = new Dictionary<string, string> ();

		fbDataForm.Add ("UserLogin", glo.userLogin);
		fbDataForm.Add ("UserName", glo.userName);
		fbDataForm.Add ("UserTag", glo.userTag.ToString ());
		fbDataForm.Add ("ProductTag", glo.productTag.ToString ());
		fbDataForm.Add ("TutorialId", glo.tutoLevelId.ToString ());
		fbDataForm.Add ("comment", glo.feedbackStr);

		int num;

		// Each question's text comes from the GUI name table, and each of its three answers is
		// sent as 1 or 0 from the matching bool.
		fbDataForm.Add ("Q1",glo.guiName[309]);
		if (glo.fq1a1) {
			// num is reassigned before every field, so no earlier answer carries into the next
			// one.
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq1a1", num.ToString ());
		if (glo.fq1a2) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq1a2", num.ToString ());
		if (glo.fq1a3) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq1a3", num.ToString ());
	
		fbDataForm.Add ("Q2",glo.guiName[310]);
		if (glo.fq2a1) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq2a1", num.ToString ());
		if (glo.fq2a2) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq2a2", num.ToString ());
		if (glo.fq2a3) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq2a3", num.ToString ());

		fbDataForm.Add ("Q3",glo.guiName[311]);
		if (glo.fq3a1) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq3a1", num.ToString ());
		if (glo.fq3a2) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq3a2", num.ToString ());
		if (glo.fq3a3) {
			num = 1;
		} else {
			num = 0;
		}
		fbDataForm.Add ("fq3a3", num.ToString ());

		// upload feedback form

		UnityWebRequest w = UnityWebRequest.Post (url, fbDataForm);
		yield return w.SendWebRequest ();

		if (w.result != UnityWebRequest.Result.Success) {
			Debug.Log (w.error + " uploading feedback form");
			// A failed upload raises only the error notice; reviewedF stays unchanged.
			glo.feedbackUploadErrorNoticeF = true;
			w.Dispose ();

		}else{

			// reviewed

			glo.reviewedF = true;

			// feedback thank-you notice

			glo.feedbackThankNoticeF = true;
			// reviewedF and the thank-you notice are set only after the server accepts the post.
			w.Dispose ();
		}
	}
}
