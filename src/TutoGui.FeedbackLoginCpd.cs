/*
 * Draws immediate-mode Unity GUI panels and toolbar buttons: a three-question feedback form, a
 * login box, a cpd details form, and toggle buttons for pacing and ablation. Each method reads and
 * writes flags and text on the shared glo object and must run inside an OnGUI pass on every frame
 * its panel is shown. Each panel clears its own visibility flag (feedbackF, loginF, cpdGUIF) when
 * it is closed or submitted, and hands the collected input to coroutines on use. Click sounds come
 * from mark and play only when glo.sounds is set.
 */
using System; 
using UnityEngine; 
using UnityEngine.Networking; 


public partial class TutoGui : MonoBehaviour {



   /// <summary>
   /// Lays out the panel top to bottom. mPos.y moves down after each row, so inserting or resizing
   /// a row shifts every row below it.
   /// </summary>
   public void feedbackGUI() {

        // Runs on every frame the panel is drawn, so the other tutorial menus stay closed for as
        // long as the feedback panel is open.
        glo.pathoMenuF = false ;
        glo.tutoTmenuF = false ;
        glo.tutoMenuMode = -1 ; 
        if ( glo.paPESepg ) {
            // Only wires that are currently on get a hide request. Nothing here clears the hide
            // flags; closing the panel sets the matching show flags instead.
            if ( glo.paceWire1F ) glo.hidePaceWire1F = true ;
            if ( glo.paceWire2F ) glo.hidePaceWire2F = true ;
        }

      Vector2 mPos ;
      bool tem ;
      GUIContent buttonCont ;
      GUIStyle labelStyle ;

      
      // Panel is 32 by 24 button units, centred horizontally and centred vertically in resEPY
      // below the title bar. Example: bs=20 and resX=1280 give 640x480 at x=320.
      float w_ = 32.0f*(float)glo.bs ;
      float h_ = 24.0f*(float)glo.bs ;
      mPos = new Vector2 ( (glo.resX - w_)/2.0f, glo.titleSize + 2*glo.sp + (glo.resEPY - h_)/2.0f ) ;

         // Product tags 17 and 18 and level ids 60 and 71 pick an alternate style set. The same
         // four-way test recurs for the title label and the submit button, while the close icon
         // checks only 17 and 60.
         if ( glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71 ) labelStyle = "mdt2Text" ; 
         else labelStyle = "sjmopR1Box" ; 
         GUI.Box ( new Rect ( mPos.x, mPos.y, w_, h_ ), "", labelStyle) ;

         if ( glo.productTag == 17 ||   glo.tutoLevelId == 60 )  buttonCont = new GUIContent ( mdtCloseIcon_y ) ; 
         else buttonCont = new GUIContent ( closeIcon ) ; 
         // The close button is a titleSize square in the top-right corner, inset by sp.
         if ( GUI.Button ( new Rect ( mPos.x + w_ - (float)glo.titleSize - glo.sp, mPos.y + glo.sp, (float)glo.titleSize, (float)glo.titleSize ), buttonCont, "rsqButton" ) ) { 
              if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ;
              
              // Closing also releases blockGUIF. The submit path below does not touch blockGUIF.
              glo.feedbackF = false ;
              glo.blockGUIF = false ;
              if ( glo.paPESepg ) {
                  if ( glo.paceWire1F ) glo.showPaceWire1F = true ;
                  if ( glo.paceWire2F ) glo.showPaceWire2F = true ;
              }
         }
        
         mPos.y += 0.5f*(float)glo.bs ;

         if ( glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71 ) labelStyle = "mdt9Label" ; 
         else labelStyle = "largewLabel" ;
         // Both the title and subtitle come from guiName by index, so the text follows whichever
         // strings are loaded there.
         GUI.Label ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 1.5f*(float)glo.bs ), glo.guiName[308], labelStyle ) ;
         mPos.y += 1.5f*(float)glo.bs + glo.sp ;
         GUI.Label ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 1.5f*(float)glo.bs ), glo.guiName[369], labelStyle ) ;

         mPos.y += 2*(float)glo.bs + glo.sp ;
         // Input is capped at 500 characters. The returned string is written back to glo every
         // frame, so text survives the panel being closed and reopened.
         glo.feedbackStr = GUI.TextField ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 5*(float)glo.bs ), glo.feedbackStr, 500, "textarea" ) ;
         
         mPos.y += 6*(float)glo.bs ;
         GUI.Label ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 1.5f*(float)glo.bs ), glo.guiName[309], "largewLabel" ) ;
         mPos.y += 1.5f*(float)glo.bs + glo.sp ;

         // tem keeps the pre-click state so that a change can be detected. The three toggles form
         // a radio group: selecting one clears the other two, and clicking the selected one again
         // leaves none selected. snd2 plays on select and snd3 on deselect.
         tem = glo.fq1a1 ;
         if ( glo.fq1a1 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;     
         // Answers sit at x offsets bs, 7bs and 13bs. Each is 5bs wide, leaving 1bs gaps, and they
         // share guiName 312 to 314 across all three questions.
         glo.fq1a1 = GUI.Toggle ( new Rect ( mPos.x + glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq1a1, glo.guiName[312], labelStyle ) ;
         if ( glo.fq1a1 != tem ) {
             if ( glo.sounds ) { if (  glo.fq1a1 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq1a1 ) { glo.fq1a2 = false ; glo.fq1a3 = false ; }
         }
         tem = glo.fq1a2 ;
         if ( glo.fq1a2 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq1a2 = GUI.Toggle ( new Rect ( mPos.x + 7*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq1a2, glo.guiName[313], labelStyle ) ; 
         if ( glo.fq1a2 != tem ) {
             if ( glo.sounds ) { if (  glo.fq1a2 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq1a2 ) { glo.fq1a1 = false ; glo.fq1a3 = false ; }
         }
         tem = glo.fq1a3 ;
         if ( glo.fq1a3 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq1a3 = GUI.Toggle ( new Rect ( mPos.x + 13*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq1a3, glo.guiName[314] , labelStyle ) ;
         if ( glo.fq1a3 != tem ) {
             if ( glo.sounds ) {  if (  glo.fq1a3 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq1a3 ) { glo.fq1a1 = false ; glo.fq1a2 = false ; }
         }

         mPos.y += 1.5f*(float)glo.bs + glo.sp ;
         // A 2-pixel-high box serves as a divider between questions.
         GUI.Box ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 2.0f ), "", "sjmg3Box" ) ;

         mPos.y += 1.0f*(float)glo.bs ;
         GUI.Label ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 1.5f*(float)glo.bs ), glo.guiName[310], "largewLabel" ) ;
         mPos.y += 1.5f*(float)glo.bs + glo.sp ;

         // Same radio-group pattern as question one, applied to the fq2 flags.
         tem = glo.fq2a1 ;
         if ( glo.fq2a1 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq2a1 = GUI.Toggle ( new Rect ( mPos.x + glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq2a1, glo.guiName[312] , labelStyle ) ;
         if ( glo.fq2a1 != tem ) {
             if ( glo.sounds ) { if (  glo.fq2a1 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq2a1 ) { glo.fq2a2 = false ; glo.fq2a3 = false ; }
         }
         tem = glo.fq2a2 ;
         if ( glo.fq2a2 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq2a2 = GUI.Toggle ( new Rect ( mPos.x + 7*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq2a2, glo.guiName[313], labelStyle ) ;
         if ( glo.fq2a2 != tem ) {
             if ( glo.sounds ) {  if (  glo.fq2a2 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq2a2 ) { glo.fq2a1 = false ; glo.fq2a3 = false ; }
         }
         tem = glo.fq2a3 ;
         if ( glo.fq2a3 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq2a3 = GUI.Toggle ( new Rect ( mPos.x + 13*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq2a3, glo.guiName[314] , labelStyle ) ;
         if ( glo.fq2a3 != tem ) {
             if ( glo.sounds ) { if (  glo.fq2a3 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq2a3 ) { glo.fq2a1 = false ; glo.fq2a2 = false ; }
         }
         
         mPos.y += 1.5f*(float)glo.bs + glo.sp ;
         GUI.Box ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 2.0f ), "", "sjmg3Box" ) ;

         mPos.y += 1.0f*(float)glo.bs ;
         GUI.Label ( new Rect ( mPos.x + glo.bs, mPos.y, w_ - 2*glo.bs, 1.5f*(float)glo.bs ), glo.guiName[311], "largewLabel" ) ;
         mPos.y += 1.5f*(float)glo.bs + glo.sp ;

         // Same radio-group pattern again, applied to the fq3 flags.
         tem = glo.fq3a1 ;
         if ( glo.fq3a1 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq3a1 = GUI.Toggle ( new Rect ( mPos.x + glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq3a1, glo.guiName[312], labelStyle ) ;
         if ( glo.fq3a1 != tem ) {
             if ( glo.sounds ) { if (  glo.fq3a1 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq3a1 ) { glo.fq3a2 = false ; glo.fq3a3 = false ; }
         }
         tem = glo.fq3a2 ;
         if ( glo.fq3a2 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq3a2 = GUI.Toggle ( new Rect ( mPos.x + 7*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq3a2, glo.guiName[313], labelStyle ) ;
         if ( glo.fq3a2 != tem ) {
             if ( glo.sounds ) {  if (  glo.fq3a2 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq3a2 ) { glo.fq3a1 = false ; glo.fq3a3 = false ; }
         }
         tem = glo.fq3a3 ;
         if ( glo.fq3a3 ) labelStyle = "largeycButton" ; 
         else labelStyle = "largewycLabel" ;  
         glo.fq3a3 = GUI.Toggle ( new Rect ( mPos.x + 13*(float)glo.bs, mPos.y, 5*(float)glo.bs, 1.5f*(float)glo.bs ), glo.fq3a3, glo.guiName[314], labelStyle ) ;
         if ( glo.fq3a3 != tem ) {
             if ( glo.sounds ) { if (  glo.fq3a3 ) mark.snd2.GetComponent<AudioSource>().Play() ; else mark.snd3.GetComponent<AudioSource>().Play() ; }
             if ( glo.fq3a3 ) { glo.fq3a1 = false ; glo.fq3a2 = false ; }
         }
       
          if ( glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71 ) labelStyle = "mdt10Button" ; 
         else labelStyle = "logyButton" ;
         // The submit button shares the row of the third question's answers. It is right-aligned:
         // with w_=32bs it spans 24bs to 30bs, clear of the answers, which end at 18bs.
         if ( GUI.Button ( new Rect ( mPos.x + w_ - 8*(float)glo.bs, mPos.y, 6*(float)glo.bs, 2*(float)glo.bs ), glo.guiName[315] , labelStyle ) ) {
             
             // Submits only when the text is non-empty and every question has one answer chosen.
             // Otherwise it sets feedbackErrorNoticeF instead.
             if ( !String.IsNullOrEmpty ( glo.feedbackStr ) && ( glo.fq1a1 || glo.fq1a2 || glo.fq1a3 ) && ( glo.fq2a1 || glo.fq2a2 || glo.fq2a3 ) && ( glo.fq3a1 || glo.fq3a2 || glo.fq3a3 )  ) { 
               if ( glo.sounds ) mark.snd2.GetComponent<AudioSource>().Play() ;
               StartCoroutine ( use.feedback() ) ;    
         
             }  else {
                 if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ;
                 glo.feedbackErrorNoticeF = true ;
             }

             // The panel closes whether or not the submission was valid. The text and answers stay
             // in glo.
             glo.feedbackF = false ;
             if ( glo.paPESepg ) {
                 if ( glo.paceWire1F ) glo.showPaceWire1F = true ;
                 if ( glo.paceWire2F ) glo.showPaceWire2F = true ;
             }

         }
      
    }

    /// <summary>
    /// Draws a 30 by 7 unit box, centred horizontally just under the title bar, holding a single
    /// login field.
    /// </summary>
    public void loginGUI() {

       Vector2 mPos ;
       GUIContent ourButton ;
       GUIStyle buttonStyle ;
    
        mPos = new Vector2 ( glo.resX/2.0f - 15.0f*(float)glo.bs, glo.titleSize + 4.0f*(float)glo.sp ) ;
        GUI.Box ( new Rect ( mPos.x, mPos.y, 30.0f*(float)glo.bs, 7.0f*(float)glo.bs ), "", "sjmopR1Box" ) ;

        ourButton = new GUIContent ( closeIcon ) ;
        // Close clears the typed login. It then unblocks the GUI if ipPassF is set, and otherwise
        // sets starterSplashF.
        if ( GUI.Button ( new Rect ( mPos.x + 30.0f*(float)glo.bs - (float)glo.bs - glo.sp, mPos.y + glo.sp, (float)glo.bs, (float)glo.bs ), ourButton, "rsqButton" ) ) { 
            if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ;
            glo.loginF = false ;
            glo.userLogin = "" ; 
            if ( glo.ipPassF ) glo.blockGUIF = false ;
            else glo.starterSplashF = true ;
       }
  
       GUI.Label( new Rect ( mPos.x + (float)glo.bs, mPos.y + 2.0f*(float)glo.bs, 7.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[297], "logLabel" ) ;
       glo.userLogin = GUI.TextField ( new Rect ( mPos.x + 8.0f*(float)glo.bs + 2.0f*(float)glo.sp, mPos.y + 2.0f*(float)glo.bs, 20.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.userLogin, "bField" ) ;

       // The button style switches from loggButton to logyButton once loadedAllUserLicences is
       // true.
       if ( !glo.loadedAllUserLicences ) buttonStyle = "loggButton" ; 
       else  buttonStyle = "logyButton" ;

       // A Return or keypad Enter key in the current event counts as a click. Because ||
       // short-circuits, GUI.Button is not called for that event once a key matches.
       if ( Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter || GUI.Button ( new Rect ( mPos.x + 30.0f*(float)glo.bs - 5.0f*(float)glo.bs, mPos.y + 4.25f*(float)glo.bs, 4.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[255], buttonStyle ) ) {
           // Proceeds only when licences have loaded or the login equals one of the two fixed
           // names. Otherwise the press does nothing and the panel stays open.
           if ( glo.loadedAllUserLicences || glo.userLogin == "standalone_user_1" || glo.userLogin == "standalone_user_2" ) {
                if ( glo.sounds ) mark.snd2.GetComponent<AudioSource>().Play() ; 
				// allowStandaloneF is recomputed on each accepted press, so it is true only for
				// those two names.
				if ( glo.userLogin == "standalone_user_1" || glo.userLogin == "standalone_user_2" )  glo.allowStandaloneF = true ; else  glo.allowStandaloneF = false ;
                // Validation runs as a coroutine, and loginF is cleared in the same pass, so the
                // panel is gone on the next frame while validation continues.
                StartCoroutine ( use.validateUser ( false ) ) ;
                glo.loginF = false ;
           }
       }
   }

   /// <summary>
   /// Sets blockGUIF on every frame it draws. If the tutorial text window is open, it closes it
   /// through tutoA.textWindowAction(true).
   /// </summary>
   public void cpdGUI() {

       Vector2 mPos ;
       GUIContent ourButton ;

       float w_, h_ ;

       glo.blockGUIF = true ;
       if ( glo.tutoTextF ) {
           glo.tutoTextF = false ; 
           tutoA.textWindowAction ( true ) ;
       }

       // Box is 30 by 25 units, centred horizontally and vertically within resEPY. Example: bs=20
       // gives 600x500.
       w_ = 30.0f*(float)glo.bs ;
       h_ = 25.0f*(float)glo.bs ;
       mPos = new Vector2 ( glo.resX/2.0f - w_/2.0f, glo.titleSize + 4.0f*(float)glo.sp + (glo.resEPY - h_)/2.0f  ) ;

       // gstyle is a class field shared with other drawing code and is overwritten here.
       gstyle = "sjmop1Box" ; 
       GUI.Box ( new Rect ( mPos.x, mPos.y, w_, h_ ), "", gstyle ) ;

       ourButton = new GUIContent ( closeIcon ) ;
       if ( GUI.Button ( new Rect ( mPos.x + w_ - (float)glo.bs - glo.sp, mPos.y + glo.sp, (float)glo.bs, (float)glo.bs ), ourButton, "rsqButton" ) ) { 
           glo.cpdGUIF = false ;
           glo.blockGUIF = false ;
           if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ; 
       }
    
       // The body text joins guiName entries 438 to 443 with blank lines between them, inserting
       // cpdActivityTitle and cpdPoints with spaces around them.
       string dumS ;
       dumS = glo.guiName[438] ;
       dumS += ( "\n" ) ;
       dumS += ( "\n" ) ;
       dumS += ( glo.guiName[439] + " " + glo.cpdActivityTitle ) ;
       dumS += ( "\n" ) ;
       dumS += ( "\n" ) ;
       dumS += ( glo.guiName[440] ) ;   
       dumS += ( "\n" ) ;
       dumS += ( "\n" ) ;
       dumS += ( glo.guiName[441] + " " + glo.cpdPoints + " " + glo.guiName[442] ) ;   
       dumS += ( "\n" ) ;
       dumS += ( "\n" ) ;
       dumS += ( glo.guiName[443] ) ; 
       GUI.Label ( new Rect ( mPos.x + (float)glo.bs, mPos.y + (float)glo.bs, w_ - 2.0f*(float)glo.bs, 16.0f*(float)glo.bs ), dumS, "largebycLabel" ) ;

       // The three labelled fields sit at rows 17, 19 and 21 units, each w_ minus 10 units wide.
       // They write back to cpdFname, cpdLname and cpdEmail.
       GUI.Label ( new Rect ( mPos.x + (float)glo.bs, mPos.y + 17.0f*(float)glo.bs, 7.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[294], "logLabel" ) ;
       glo.cpdFname = GUI.TextField ( new Rect ( mPos.x + 8.0f*(float)glo.bs + 2.0f*(float)glo.sp, mPos.y + 17.0f*(float)glo.bs, w_ - 10.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.cpdFname, "bField" ) ;
       GUI.Label ( new Rect ( mPos.x + (float)glo.bs, mPos.y + 19.0f*(float)glo.bs, 7.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[295], "logLabel" ) ;
       glo.cpdLname = GUI.TextField ( new Rect ( mPos.x + 8.0f*(float)glo.bs + 2.0f*(float)glo.sp, mPos.y + 19.0f*(float)glo.bs, w_ - 10.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.cpdLname, "bField" ) ;
       GUI.Label ( new Rect ( mPos.x + (float)glo.bs, mPos.y + 21.0f*(float)glo.bs, 7.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[296], "logLabel" ) ;
       glo.cpdEmail = GUI.TextField ( new Rect ( mPos.x + 8.0f*(float)glo.bs + 2.0f*(float)glo.sp, mPos.y + 21.0f*(float)glo.bs, w_ - 10.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.cpdEmail, "bField" ) ;

       if ( GUI.Button ( new Rect ( mPos.x + w_ - 7.0f*(float)glo.bs, mPos.y + 23.0f*(float)glo.bs, 6.0f*(float)glo.bs, 1.25f*(float)glo.bs ), glo.guiName[315], "logyButton" ) ) {
            if ( glo.cpdFname.IndexOf ( " " ) == -1 && !String.IsNullOrEmpty ( glo.cpdFname ) && glo.cpdLname.IndexOf ( " " ) == -1 && !String.IsNullOrEmpty ( glo.cpdLname ) && glo.cpdEmail.IndexOf ( " " ) == -1 && !String.IsNullOrEmpty ( glo.cpdEmail ) && glo.cpdEmail.IndexOf ( "@" ) != -1 && glo.cpdEmail.IndexOf ( "." ) != -1 ) {
                // On success the cpd coroutine starts and both flags clear. On failure only
                // cpdGUIF clears and cpdErrorNoticeF is raised, leaving blockGUIF as set.
                StartCoroutine ( use.cpd() ) ;
                glo.cpdGUIF = false ;
                glo.blockGUIF = false ;
            }  else {
                glo.cpdGUIF = false ;
                glo.cpdErrorNoticeF = true ;
            }
       }

       // A full-width button sits directly beneath the box. For any product tag and level id not
       // in the listed set, it leaves full screen before opening the address stored in
       // guiName[414].
       if ( GUI.Button ( new Rect ( mPos.x, mPos.y + h_, w_, 1.5f*(float)glo.bs ), glo.guiName[413], "ylcButton2" ) ) {
           if ( glo.sounds ) mark.snd2.GetComponent<AudioSource>().Play() ;
           if ( glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71 && glo.fullScreenAppF ) {glo.fullScreenAppF = false ; glo.resetScreen = true ; glo.resetScreen2 = true ; }  
           Application.OpenURL( glo.guiName[414] ) ;  
      }

     

   }

   /// <summary>
   /// Draws a 2 by 2 large-unit (bsL) toggle button whose icon and state follow paFFpac.
   /// </summary>
   public void paceRVGUI() {

       Vector2 mPos ;
       int w_, h_ ;

       w_ = 2*glo.bsL ;
       h_ = 2*glo.bsL ;
       // For product tag 11 the button sits at the right edge of the resEPX area, just below the
       // vertical middle, and iOS or Android shift it a further 0.5 bsL left. Other products place
       // it 2 bsL in from that edge, ending sp above the middle.
       if ( glo.productTag == 11 )  {
           if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) mPos = new Vector2 ( glo.sp + glo.resEPX - w_ - glo.sp - 0.5f*glo.bsL, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f + glo.bsL ) ;
           else mPos = new Vector2 ( (float)glo.sp + glo.resEPX - w_ - glo.sp, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f + glo.bsL ) ;
       }
       else mPos = new Vector2 ( (float)glo.sp + glo.resEPX - 2*glo.bsL - w_, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f - h_ - glo.sp ) ;

      // gcont is a class field reused by the other buttons in this class.
      if ( glo.paFFpac ) gcont = new GUIContent ( paceRVicon_on ) ;  
      else { 
           gcont = new GUIContent ( paceRVicon ) ;  
       }

       if ( GUI.Button ( new Rect ( mPos.x, mPos.y, w_, h_ ), gcont, "rsqButton" ) ) {
    
          glo.paFFpac = !glo.paFFpac ;
          // The else binds to the inner if, so snd3 plays only when sounds are on and pacing was
          // just turned off.
          if ( glo.sounds ) if ( glo.paFFpac ) mark.snd2.GetComponent<AudioSource>().Play() ; 
          else mark.snd3.GetComponent<AudioSource>().Play() ;
          // Passes the new paFFpac state to actionPace along with fixed arguments.
          pac.actionPace ( 1, -1, -1, -1, glo.paFFpac, true ) ;
                  
       }

    }
    
   /// <summary>
   /// Uses the same size and horizontal position as the pacing button. For product tag 11 it sits
   /// one button height plus sp lower; for other products its top is at the vertical middle, sp
   /// below the pacing button.
   /// </summary>
   public void ablateAVGUI() {

       Vector2 mPos ;
       int w_, h_ ;

       w_ = 2*glo.bsL ;
       h_ = 2*glo.bsL ;
       if ( glo.productTag == 11 )  {
           if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) mPos = new Vector2 ( glo.sp + glo.resEPX - w_ - glo.sp - 0.5f*glo.bsL, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f + h_ + glo.bsL + glo.sp ) ;
           else mPos = new Vector2 ( (float)glo.sp + glo.resEPX - w_ - glo.sp, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f + h_ + glo.bsL + glo.sp ) ;
       }
       else mPos = new Vector2 ( (float)glo.sp + glo.resEPX - 2*glo.bsL - w_, glo.titleSize + 2*glo.sp + glo.resEPY/2.0f ) ;

       // Both icons carry tooltip 83, so hovering shows the same text whether ablation is on or
       // off.
       if ( glo.ablateAVf ) gcont = new GUIContent ( ablateAVicon_on, glo.toolTipName[83] ) ; 
       else gcont = new GUIContent ( ablateAVicon, glo.toolTipName[83] ) ;    
       if ( GUI.Button ( new Rect ( mPos.x, mPos.y, w_, h_ ), gcont, "rsqButton" ) ) {

           glo.ablateAVf = !glo.ablateAVf ;
           // Turning on sets the ablation flags before calling actionDefAblation and then sets
           // ablApply. snd10 starts here and is stopped when ablation is turned off.
           if ( glo.ablateAVf ) { 
               glo.EPwABLf = true ; 
               glo.ablAF = true ; 
               glo.ablateDefON = true ;
               abl.actionDefAblation() ;
               glo.ablApply = true ;
               if ( glo.sounds ) mark.snd2.GetComponent<AudioSource>().Play() ; 
               if ( glo.sounds ) mark.snd10.GetComponent<AudioSource>().Play() ; 
           } 
           else { 
               // The off path clears EPwABLf, ablateDefON and ablApply but leaves ablAF set.
               glo.EPwABLf = false ; 
               glo.ablateDefON = false ; 
               abl.actionDefAblation() ;  
               glo.ablApply = false ;
               if ( glo.sounds ) mark.snd10.GetComponent<AudioSource>().Stop() ; 
               if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ; 
           }
                  
       }

       
       //reset ablation when done
       gcont = new GUIContent ( resetIcon, glo.toolTipName[85] ) ; 
       // A 1-unit reset button sits immediately left of the ablation button. It sets resetABLa and
       // clears avBlockF without changing ablateAVf.
       if ( GUI.Button ( new Rect ( mPos.x - glo.bs, mPos.y, glo.bs, glo.bs ), gcont, "rsqButton" ) ) {
           glo.resetABLa = true ;
           glo.avBlockF = false ;
           if ( glo.sounds ) mark.snd3.GetComponent<AudioSource>().Play() ; 
       }
       
       
  }


}
