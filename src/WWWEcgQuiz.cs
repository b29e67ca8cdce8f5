/*
 * Runs an ECG quiz window in two modes chosen by glo.productTag. With tag 1, a question is typed
 * and posted along with the current pathology ids. With any other tag, a posted question is
 * fetched and answered in free text; if none exists, a five-option multiple choice on a randomly
 * loaded pathology is shown instead. Everything is coordinated through flags on the shared Global
 * object: GUI buttons only set flags such as quizNewF, quizEndF and quizGetF, and Update acts on
 * them in a later frame by calling newQuiz or endQuiz, or by starting getQuiz. Network calls run
 * as coroutines against three fixed server URLs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.Networking;

public class WWWEcgQuiz : MonoBehaviour
{
  //scripts
  private Global glo;
  private Marker mark;
  private TutoGuiActions tutoA;
  private TutoPageActions tutoPA;
  private LoadF loF;
  //local variables
  GUIStyle gstyle;
  /// <summary>
  /// Number of answer options; sizes both arrays below and bounds every option loop.
  /// </summary>
  int quizMCQn = 5;
  /// <summary>
  /// Pathology ids shown as options, indexed by option position; glo.quizCid is the position
  /// holding the correct id.
  /// </summary>
  int[]  quizMCQid;
  /// <summary>
  /// Marks the option last clicked; at most one entry is true after a click.
  /// </summary>
  bool[] quizMCQf;
  /****************/
  /* urls of data */
  /****************/
  string quizSetURL    = "https://www.quizserver.example/cgi-bin/quiz_set.pl";
  string quizAnswerURL = "https://www.quizserver.example/cgi-bin/quiz_answer.pl";
  /// <summary>
  /// Base folder of the fetched quiz; getQuiz appends the user tag and quiz.txt.
  /// </summary>
  string quizGetURL    = "https://www.quizserver.example/cgi-data/u/quiz/";
  
  void Awake ()
  {
    /***********************/
    /* assign scripts here */
    /***********************/
    glo  = GameObject.Find ("/Scr").GetComponent<Global> ();
    loF  = GameObject.Find ("Scr").GetComponent<LoadF> ();
    mark = GameObject.Find ("/Marker").GetComponent<Marker> ();
    tutoA = GameObject.Find ("/Tuto").GetComponent<TutoGuiActions> ();
    tutoPA = GameObject.Find ("/Tuto").GetComponent<TutoPageActions> ();
    
    // Filled with 0..4 so the option arrays hold defined ids before newQuiz first runs.
    quizMCQid = new int[quizMCQn];
    quizMCQf  = new bool[quizMCQn];
    for (int i = 0; i < quizMCQn; ++i){
      quizMCQid[i] = i;
      quizMCQf[i] = false;
    }
  }
  
  /************/
  /* UPDATE() */
  /************/
  void Update ()
  {
    // Each flag is cleared right after it is handled, so each request runs once; the GUI code sets
    // them and this loop consumes them.
    if (glo.go){
      if (glo.quizNewF){
	newQuiz ();
	glo.quizNewF = false;
      }
      if (glo.quizEndF){
	endQuiz ();
	glo.quizEndF = false;
      }
      // In answer mode quizWF raises quizGetF on every GUI frame, so quizGetOnceF is what limits
      // the download to once; endQuiz and a submitted answer re-arm it.
      if (glo.quizGetF && glo.quizGetOnceF){
	StartCoroutine(getQuiz());
	glo.quizGetF = false;
	glo.quizGetOnceF = false;
      }

      // Second stage of a two-pathology quiz: getQuiz requests it, and once the first pathology
      // reports loaded, the cumulative load is triggered and both flags are cleared.
      if (glo.load2ndPathoAfter1st && glo.pathoLoaded){
	glo.loadCummulative = true;
	glo.load2ndPathoAfter1st = false;
	glo.pathoLoaded = false;
      }
      
    }
  }

  /*********/
  /* OnGUI */
  /*********/
  void OnGUI ()
  {
    GUI.skin = glo.epiSkin;
    GUI.depth = 1;
    if (glo.go){
      // The prize box replaces the quiz window while quizPrizeF is set.
      if (glo.quizF && !glo.quizPrizeF){
	quizGui ();
      }
      if (glo.quizPrizeF){
	quizPrizeGui ();
      }
    }
  }

  /**************/
  /* quizGui () */
  /**************/
  void quizGui ()
  {
    // GUI.Window returns the possibly dragged rectangle, so storing it back keeps the window's
    // position across frames.
    glo.quizRect = GUI.Window (15, glo.quizRect, quizWF, "", "window");
  }
  
  void quizWF (int id)
  {
    Vector2 p;
    int i, j;
    string s;

    // Tag 1 is the composing side; any other tag answers the quiz.
    if (glo.productTag == 1){
    
      p = new Vector2 (glo.bs, 1*glo.bs);
      gstyle = "largewLabel";
      s = "1. " + glo.guiName[330];
      GUI.Label (new Rect (p.x, p.y, 20*glo.bs, glo.bs), s, gstyle);
    
      p = new Vector2 (glo.bs, 3*glo.bs + glo.sp);
      gstyle = "largewLabel";
      s = "2. " + glo.guiName[331];
      GUI.Label (new Rect (p.x, p.y, 20*glo.bs, glo.bs), s, gstyle);
      
      p = new Vector2 (glo.quizRect.width/2f - 10*glo.bs, 4*glo.bs + 2*glo.sp);
      gstyle = "textarea";
      glo.quizQuestionStr = GUI.TextField (new Rect (p.x, p.y, 20*glo.bs, 5*glo.bs),
					   glo.quizQuestionStr, 500, gstyle);

      p = new Vector2 (glo.bs, 10*glo.bs + 3*glo.sp);
      gstyle = "largewyLabel2";
      s = "3. " + glo.guiName[315];
      if (GUI.Button (new Rect (p.x, p.y, 4*glo.bs, glo.bs), s, gstyle)){
	// Posts the typed question together with glo.pathoId and glo.comboPathoId, then closes the
	// window.
	StartCoroutine (setQuiz());
	glo.quizF = false;
	if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
      }
      p = new Vector2 (glo.quizRect.width - 5*glo.bs, 10*glo.bs + 3*glo.sp);
      gstyle = "largewyLabel2";
      if (GUI.Button (new Rect (p.x, p.y, 4*glo.bs, glo.bs), glo.guiName[328], gstyle)){
	glo.quizEndF = true;
	
	if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
      }
    }
    else {
      glo.quizGetF = true;
      
      // quizExistF comes from getQuiz: true when the quiz file downloaded and false when the
      // download failed, which falls back to the multiple choice below.
      if (glo.quizExistF){

	p = new Vector2 (glo.bs, 1*glo.bs);
	gstyle = "largewLabel";
	GUI.Label (new Rect (p.x, p.y, 20*glo.bs, glo.bs), glo.guiName[332], gstyle);
	
      
	p = new Vector2 (glo.bs, 2*glo.bs + glo.sp);
	gstyle = "largewLabel";
	GUI.Label (new Rect (p.x, p.y, 20*glo.bs, 5*glo.bs), glo.quizQuestionStr, gstyle);
	
	p = new Vector2 (glo.bs, 8*glo.bs + 2*glo.sp);
	gstyle = "largewLabel";
	GUI.Label (new Rect (p.x, p.y, 20*glo.bs, glo.bs), glo.guiName[324], gstyle);
	
	p = new Vector2 (glo.quizRect.width/2f - 10*glo.bs, 9*glo.bs + 3*glo.sp);
	gstyle = "textarea";
	
	glo.quizAnswerStr = GUI.TextField (new Rect (p.x, p.y, 20*glo.bs, 5*glo.bs), glo.quizAnswerStr, 500, gstyle);
	
	p = new Vector2 (glo.bs, 15*glo.bs + 4*glo.sp);
	gstyle = "largewyLabel2";
	if (GUI.Button (new Rect (p.x, p.y, 4*glo.bs, glo.bs), glo.guiName[315], gstyle)){
	  StartCoroutine (submitAnswer());
	  glo.quizF = false;
	  // Re-arms the fetch so the quiz is downloaded again the next time the window is shown.
	  glo.quizGetOnceF = true;
	  glo.quizGetF = false;
	  if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
	}
	p = new Vector2 (glo.quizRect.width - 5*glo.bs, 15*glo.bs + 4*glo.sp);
	gstyle = "largewyLabel2";
	if (GUI.Button (new Rect (p.x, p.y, 4*glo.bs, glo.bs), glo.guiName[328], gstyle)){
	  glo.quizEndF = true;
	  
	  if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
	}
      }
      else {//no existing quiz question
	p = new Vector2 (glo.bs, 3*glo.bs);
	// The heading reflects the last click: correct, wrong, or not yet answered.
	if (glo.quizCorrectF){
	  s = glo.guiName[325];
	  gstyle = "largegcLabel";
	}
	else if (glo.quizWrongF){
	  s = glo.guiName[326];
	  gstyle = "largeycLabel";
	}
	else {
	  s = glo.guiName[324];
	  gstyle = "largewcLabel";
	}
	GUI.Label (new Rect (p.x, p.y, 20*glo.bs, glo.bs), s, gstyle);
	if (glo.quizWrongF){
	  // After a wrong answer, a button names the correct pathology and opens its tutorial.
	  s = glo.guiName[327] + ": " + glo.pathoName[quizMCQid[glo.quizCid]];
	  gstyle = "glaButton";
	  if (GUI.Button (new Rect (p.x, p.y + 1*glo.bs, 20*glo.bs, glo.bs), s, gstyle)){
	    gotoCorrectAnswerTutorial ();
	    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play ();
	  }
	}
	
	p.y = p.y + 2*glo.bs;
	
	for (i=0; i < quizMCQn; ++i){
	  // Once answered, the correct option is drawn in glaButton; otherwise the clicked option gets
	  // ylaButton.
	  if ((glo.quizWrongF || glo.quizCorrectF) && i == glo.quizCid) gstyle = "glaButton";
	  else if (quizMCQf[i]) gstyle = "ylaButton";
	  else gstyle = "ylButton";
	  
	  s = i + ".  " + glo.pathoName[quizMCQid[i]];
	  if (GUI.Button (new Rect (p.x, p.y, 20*glo.bs, glo.bs), s, gstyle)){
	    // A wrong answer locks the options, and after a correct one quizPrizeF hides this window,
	    // so each question takes one scored click.
	    if (!glo.quizWrongF){
	      for (j=0; j < quizMCQn; ++j)
		quizMCQf[j] = false;
	      quizMCQf[i] = true;
	      if (i == glo.quizCid){
		glo.quizCorrectF = true;
		glo.quizPrizeF = true;
		glo.quizWrongF = false;
	      }
	      else {
		glo.quizCorrectF = false;
		glo.quizPrizeF = false;
		glo.quizWrongF = true;
	      }
	      if (glo.sounds){
		if (glo.quizCorrectF) mark.snd6.GetComponent<AudioSource>().Play ();
		else mark.snd8.GetComponent<AudioSource>().Play ();
	      }
	    }
	  }
	  p.y = p.y + glo.bs + glo.sp;
	}


	p.y = p.y + glo.bs - glo.sp;
	if (!glo.quizCorrectF && !glo.quizWrongF)
	  gstyle = "largeigcLabel";
	else
	  gstyle = "largewycLabel";

	// The next-question button only acts after an answer; before that it is drawn in a different
	// style and ignores clicks.
	if (GUI.Button (new Rect (p.x, p.y, 4*glo.bs, glo.bs), glo.guiName[329], gstyle)){
	  if (glo.quizCorrectF || glo.quizWrongF){
	    glo.quizNewF = true;
	    if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play ();
	  }
	}
	if (GUI.Button (new Rect (glo.quizRect.width - 5*glo.bs, p.y, 4*glo.bs, glo.bs), glo.guiName[328], "largewycLabel")){
	  glo.quizEndF = true;
	  if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
	}
      }
    }
  }

  /*******************/
  /* quizPrizeGui () */
  /*******************/
  void quizPrizeGui ()
  {
    // Centers a 20 by 10 bs box on the screen; clicking it dismisses the prize and asks Update for
    // a new question.
    Vector2 p = new Vector2 (glo.resX/2f - 10*glo.bs, glo.resY/2f - 7*glo.bs);
    
    string s = glo.guiName[285];
    s += "\n";
    s += "\n";
    s += "\n";
    s += "\n";
    s += glo.guiName[36];
      
    gstyle = "sjmopR2Box";
    if (GUI.Button (new Rect (p.x, p.y, 20*glo.bs, 10*glo.bs), s, gstyle)){
      if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play ();
      glo.quizPrizeF = false;
      glo.quizNewF = true;
    }
  }

  /********************/
  /* New and End Quiz */
  /********************/
  void newQuiz ()
  {
    // Clears the previous answer state before choosing a new correct pathology.
    glo.quizCorrectF = false;
    glo.quizWrongF = false;
    for (int i = 0; i < quizMCQn; ++i)
      quizMCQf[i] = false;
    
    // User tag 3 draws from the restricted id set of randomIdOXU.
    if (glo.userTag == 3) glo.pathoId = randomIdOXU ();
    else glo.pathoId = randomId ();
    // These flags hand the chosen pathology to the code that loads it, either online or from local
    // data.
    glo.resetOnLoad = true;

    if (glo.onlinePathoF)
      glo.downloadPathoWWW = true;
    else
      glo.loadLocalPatho = true;
    
    // Switches to single ECG display if another set is active.
    if (glo.ecgSet != 1){
      glo.ecgSet = 1;
      tutoA.actionSelectSingleECG ();
    }
    
    // The correct id starts at position 0, and positions 1 to 4 are redrawn until each differs
    // from all earlier ones, so the five options are distinct. With randomIdOXU only nine ids
    // exist, which is enough for five.
    quizMCQid[0] = glo.pathoId;
    for (int i = 1; i < quizMCQn; ++i){
      bool flag = false;
      while (!flag){
	if (glo.userTag == 3) quizMCQid[i] = randomIdOXU ();
	else quizMCQid[i] = randomId ();
	flag = true;
	int j;
	for (j = 0; j < i; ++j){
	  if (quizMCQid[j] == quizMCQid[i])
	    flag = false;
	}
      }
    }
    
    // Random.Range on floats includes 4, and rounding gives 0..4; the end values each cover half
    // the width of the others, e.g. 0 comes only from draws below 0.5.
    glo.quizCid = Mathf.RoundToInt (UnityEngine.Random.Range (0f, 4f));
    
    // Swaps the correct id from position 0 into position quizCid so it is not always listed first.
    if (glo.quizCid != 0){
      int swap = quizMCQid[glo.quizCid];
      quizMCQid[glo.quizCid] = quizMCQid[0];
      quizMCQid[0] = swap;
    }
  }

  void endQuiz ()
  {
    //option when coming from tutorial
    glo.tutoLevelId = 0;
    // Resets the tutorial to level 0 before clearing the quiz flags.
    tutoPA.tutoLevel ();
    //end quiz
    glo.comboPathoId = -1;
    glo.quizF = false;
    glo.quizCorrectF = false;
    glo.quizPrizeF = false;
    glo.quizWrongF = false;
    // Re-arms the quiz download for the next session.
    glo.quizGetOnceF = true;
    glo.quizGetF = false;
  }

  void gotoCorrectAnswerTutorial ()
  {
    glo.quizF = false;
    glo.quizCorrectF = false;
    glo.quizPrizeF = false;
    glo.quizWrongF = false;
    // Maps the correct pathology id to its tutorial level and opens that level.
    int p = tutoPA.pathoLevel (quizMCQid[glo.quizCid]);
    glo.tutoLevelId = p;
    tutoPA.tutoLevel ();
  }

  int randomId ()
  {
    // Starts at an excluded value so the loop draws at least once. Rounding Random.Range(0f, 41f)
    // gives 0..41, and any listed id is redrawn.
    int i = 15;
    while (
	      i == 15
	      || i == 17
	      || i == 19
	      || i == 25
	      || i == 26
	      || i == 27
	      || i == 28
	      || i == 29
	      || i == 30
	      || i == 31
	      || i == 32
	      || i == 34
	      || i == 35
	      )
      i = Mathf.RoundToInt (UnityEngine.Random.Range (0f, 41f));
    return i;
  }
  
  int randomIdOXU ()
  {
    // Starts at 0, which is outside the accepted set, so the loop draws until it hits one of the
    // nine listed ids.
    int i = 0;
    while (   i != 6
	      && i != 7
	      && i != 8
	      && i != 9
	      && i != 14
	      && i != 16
	      && i != 23
	      && i != 24
	      && i != 31
	      )
      i = Mathf.RoundToInt (UnityEngine.Random.Range (0f, 41f));
    return i;
  }

  /******************/
  /* SEND Quiz Data */
  /******************/

  IEnumerator setQuiz()
  {
    Dictionary<string, string> postData = new Dictionary<string, string>();
    postData.Add("usertag", glo.userTag.ToString());
    postData.Add("id1", glo.pathoId.ToString());
    postData.Add("id2", glo.comboPathoId.ToString());
    // An empty question is replaced with three dots before posting, and the replacement stays in
    // glo.quizQuestionStr.
    if (String.IsNullOrEmpty (glo.quizQuestionStr)) glo.quizQuestionStr = "...";
    postData.Add("question", glo.quizQuestionStr);
    UnityWebRequest w = UnityWebRequest.Post(quizSetURL, postData);
    yield return w.SendWebRequest();
    if (w.result != UnityWebRequest.Result.Success) {
      Debug.Log(w.error + " uploading Set Quiz form");
      w.Dispose();
    }
  }

  /******************/
  /* GET Quiz Data */
  /******************/

  IEnumerator getQuiz()
  {
    // The quiz file is stored per user tag; for example, user tag 2 reads quiz/2/quiz.txt under
    // quizGetURL.
    string url = quizGetURL + glo.userTag.ToString() + "/quiz.txt";
    
    UnityWebRequest w = UnityWebRequest.Get (url);
    yield return w.SendWebRequest();
    if (w.result != UnityWebRequest.Result.Success) {
      Debug.Log(w.error + " downloading Quiz data");
      glo.quizExistF = false;
      w.Dispose();
    }
    else {
      // Set before parsing; a malformed number makes Int32.Parse throw, which ends the coroutine
      // with the load flags below unset.
      glo.quizExistF = true;
      byte[] b = w.downloadHandler.data;
      int index  = 0;
      // Three newline-terminated lines are read in order: pathology id, second pathology id, and
      // question text. The return of nextNewLine is used as the line's byte count from index, and
      // index then skips that count plus the newline.
      int last = loF.nextNewLine (b, index);
      glo.pathoId = Int32.Parse (Encoding.ASCII.GetString (b, index, last));
      index += last + 1;
      
      last = loF.nextNewLine (b, index);
      glo.comboPathoId = Int32.Parse (Encoding.ASCII.GetString (b, index, last));
      index += last + 1;
      
      last = loF.nextNewLine (b, index);
      glo.quizQuestionStr = Encoding.ASCII.GetString (b, index, last); 
      index += last + 1;
      
      // A non-negative id loads the pathology from local data; pathoLoaded is cleared first so
      // Update waits for this load before starting a second one.
      if (glo.pathoId > -1){
	glo.pathoLoaded = false;
	glo.loadLocalPatho = true;
      }

      if (glo.comboPathoId > -1){
	glo.load2ndPathoAfter1st = true;
      }
      
      w.Dispose();
    }
  }

  /******************/
  /* SEND Quiz Answer */
  /******************/

  IEnumerator submitAnswer()
  {
    Dictionary<string, string> postData = new Dictionary<string, string>();
    // The answer is posted with the user tag and login, and nothing is read from the reply.
    postData.Add("usertag", glo.userTag.ToString());
    postData.Add("login", glo.userLogin);
    postData.Add("answer", glo.quizAnswerStr);
    UnityWebRequest w = UnityWebRequest.Post(quizAnswerURL, postData);
    yield return w.SendWebRequest();
    if (w.result != UnityWebRequest.Result.Success) {
      Debug.Log(w.error + " uploading Quiz Answer form");
      w.Dispose();
    }
  }
}
