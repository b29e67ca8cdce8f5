/*
 * Shows the tutorial GUI's blocking licence, login, purchase and connectivity notices with Unity's
 * immediate-mode GUI, and acts on clicks on them. Each notice method raises glo.blockGUIF and
 * lowers most of the other notice flags. It builds its text by joining localized strings from
 * glo.guiName with blank lines, then places the box from glo's screen measures (resX,
 * resEPX/resEPY, titleSize, sp, bs/bsL). A click is read from the bool GUI.Button returns;
 * handlers play a sound, clear their own flag and usually blockGUIF, and often set glo.tutoLevelId
 * before calling tutoPA.tutoLevel. Purchase and rnd notices draw through GUI.Window callbacks, the
 * others directly on screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TutoGui : MonoBehaviour {

    /// <summary>
    /// Draws the disclaimer as one large clickable text box; the click decides which tutorial level
    /// to enter or whether a licence must be loaded first. The notice's own flag and blockGUIF are
    /// cleared only inside the click handler, so until then the notice keeps blocking the rest of
    /// the GUI.
    /// </summary>
    public void disclaimerNotice() {
      // Lowers every other notice flag listed here on each call, so this disclaimer is the only
      // one of these notices still raised while it is shown.
      glo.blockGUIF = true;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      string msg;
      float SizeX, SizeY;
      Vector2 pos;
      // tutoLevelId 58 is tested before productTag, so that level gets the three-part message and
      // the sjmopR1Box style whatever the product. Every other case shows only guiName[338] and
      // [339].
      if (glo.tutoLevelId == 58) {
        SizeX = glo.resEPX - 4*glo.bsL;
        SizeY = glo.resEPY - 4*glo.bsL;
        // Centres the box horizontally and within the area below the title. For example,
        // resX=1000, resEPX=800, resEPY=600 and bsL=10 give SizeX=760, SizeY=560 and pos.x=120,
        // with a 20-pixel gap under titleSize+2*sp.
        pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f);
        msg = glo.guiName[267];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[338];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[339];
        // gstyle is a member shared by every notice in the class, so each notice sets it before
        // drawing.
        gstyle = "sjmopR1Box";
      } else if (glo.productTag==10 || glo.productTag==11 || glo.productTag==16) {
        SizeX = glo.resEPX - 4*glo.bsL;
        SizeY = glo.resEPY - 4*glo.bsL;
        pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f);
        msg = glo.guiName[338];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[339];
        gstyle = "sjmopRL2Box";
      } else {
        SizeX = glo.resEPX - 4*glo.bsL;
        SizeY = glo.resEPY - 4*glo.bsL;
        pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f);
        msg = glo.guiName[338];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[339];
        gstyle = "sjmopRL2Box";
      }
      GUI.Box(new Rect(pos.x, pos.y, SizeX, SizeY), "", gstyle);
      // The button is inset 3*bs on each side inside the background box, and the whole text area
      // is the clickable surface.
      if (GUI.Button(new Rect(pos.x+3*glo.bs, pos.y+3*glo.bs, SizeX-6*glo.bs, SizeY-6*glo.bs), msg, gstyle)) {
          if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
          // The branches are tested in order and only the first match runs. productTag 10, 11 and
          // 16 map straight to levels 0, 22 and 57, ahead of the tutoLevelId 58 test below.
          if (glo.productTag==10) {
            glo.tutoLevelId = 0;
            tutoPA.tutoLevel();
          } else if (glo.productTag==11) {
            glo.tutoLevelId = 22;
            tutoPA.tutoLevel();
          } else if (glo.productTag==16) {
            glo.tutoLevelId = 57;
            tutoPA.tutoLevel();
          } else if (glo.tutoLevelId==58 && glo.productTag!=15) {
            glo.tutoLevelId = 58;
            tutoPA.tutoLevel();
          } else if (glo.productTag==15) {
            // For productTag 15, userTag 15 selects level 58 and any other userTag selects level
            // 0.
            if (glo.userTag==15) glo.tutoLevelId = 58;
            else glo.tutoLevelId = 0;
            tutoPA.tutoLevel();
          } else if (glo.ipPassF) {
            // On first access no level is loaded. Instead, licence download flags are raised with
            // acceptLicence reset. ipLicence is also set, which later makes the loggedinF branch
            // skip its own licence load.
            if (glo.firstAccess) {
              glo.licenceWWW = true;
              glo.acceptLicence = false;
              glo.loadingLicenceF = true;
              glo.ipLicence = true;
            } else {
              // A WebGL build enters the level taken from the page URL; every other platform
              // enters level 0.
              if (Application.platform==RuntimePlatform.WebGLPlayer) { 
                glo.tutoLevelId = glo.tutoLevelIDfromURL;
              } else {
                glo.tutoLevelId = 0;
              }
              tutoPA.tutoLevel();
            }
          } else if (glo.loggedinF) {
            // A licence is fetched here only on first access and only when the ipPassF path has
            // not already raised ipLicence.
            if (glo.firstAccess && !glo.ipLicence) {
              glo.licenceWWW = true;
              glo.acceptLicence = false;
              glo.loadingLicenceF = true;
            } else {
              if (Application.platform==RuntimePlatform.WebGLPlayer) {
                glo.tutoLevelId = glo.tutoLevelIDfromURL;
              } else if (glo.productTag==12) {
                glo.tutoLevelId = 59;
              } else {
                glo.tutoLevelId = 0;
              }
              // For a non-zero languageId or productTag 4, 8 or 9, the level is not loaded here.
              // The init flags are reset and a language change is requested, leaving tutoLevelId
              // already set. For example, languageId 0, productTag 12, not WebGL: tutoLevelId
              // becomes 59 and tutoLevel runs at once.
              if (glo.languageId!=0 || glo.productTag==4 || glo.productTag==8 || glo.productTag==9) {
                glo.initTipF = false;
                glo.initGUIF = false;
                glo.initTextF = false;
                glo.initMCQF = false;
                glo.updateAfterLanguageF = true;
                glo.changeLanguageF = true;
              } else {
                tutoPA.tutoLevel();
              }
            }
          }
          // These run after every branch, including the licence-loading ones, so the disclaimer
          // always closes on a click.
          glo.disclaimerNoticeF = false;
          glo.blockGUIF = false;
          // A click with user licences not fully loaded swaps the disclaimer for the no-internet
          // notice.
          if (!glo.loadedAllUserLicences) glo.noInternetNoticeF = true;
      }
    }

    /// <summary>
    /// Reports a failed login; clicking it wipes the entered credentials and reopens the login
    /// form.
    /// </summary>
    public void incorrectLoginNotice() {
      Vector2 pos;
      string msg;
      float SizeX = 26*glo.bs;
      float SizeY = 14*glo.bs;
      glo.blockGUIF = true;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      // Centred like the disclaimer but raised by 3*bs; with bs=20 the 520x280 box sits 60 pixels
      // above the vertical centre.
      pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f-3*glo.bs);
      msg = glo.guiName[151];
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[148] + " " + glo.guiName[152];
      msg = msg + "\n" + "\n";
      msg = msg + "\n" + glo.guiName[36];
      // Unlike the other notices here, this handler leaves blockGUIF raised and only switches the
      // view back to the login.
      if (GUI.Button(new Rect(pos.x, pos.y, SizeX, SizeY), msg, "sjmopR2Box")) {
        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
        glo.incorrectLoginF = false;
        // Credentials are cleared so the login form does not show the rejected login and password
        // again.
        glo.userLogin = "";
        glo.userPass = "";
        glo.loginF = true;
      }
    }

    /// <summary>
    /// Shows the login name with a fixed explanatory text. The button's return value is not used,
    /// so a click changes no state and nothing in this method closes the notice.
    /// </summary>
    public void invalidMachineIdNotice() {
      Vector2 pos;
      string msg;
      float SizeX = 26*glo.bs;
      float SizeY = 14*glo.bs;
      glo.blockGUIF = true;
      glo.versionNoticeF = false;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f-3*glo.bs);
      // Starts with the label guiName[153] followed by the current login, as in the blocked-user
      // and expired-licence notices.
      msg = glo.guiName[153]+": "+glo.userLogin;
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[147];
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[148] + " " + glo.guiName[277] + "  " + glo.guiName[278];
      GUI.Button(new Rect(pos.x, pos.y, SizeX, SizeY), msg, "sjmopR2Box");
    }

    /// <summary>
    /// Chooses among three layouts: productTag 17 and 18 get a text box with a button that opens a
    /// page and quits; all other products get a static message, plus a purchase link unless
    /// productTag is 10, 11 or 16.
    /// </summary>
    public void expiredLicenceNotice() {
      Vector2 pos;
      string msg,buttonTxt;
      float SizeX = 26*glo.bs;
      float SizeY = 18*glo.bs;
      glo.blockGUIF = true;
      glo.versionNoticeF = false;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f);
      // Products 17 and 18 share this layout and differ only in the first string, guiName[483]
      // against guiName[616].
      if (glo.productTag==17) {
        msg = glo.guiName[483] + " " + glo.guiName[373];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[575];
        gstyle = "mdt5Text";
        GUI.Box(new Rect(pos.x, pos.y, SizeX, SizeY), "", gstyle);
        GUI.Box(new Rect(pos.x+2*glo.bs, pos.y+2*glo.bs, SizeX-4*glo.bs, SizeY-4*glo.bs), msg, gstyle);
        gstyle = "mdt10Button";
        buttonTxt = glo.guiName[581];
        // The button is 10*bs wide, centred, and its bottom edge sits 2*bs above the box's bottom.
        // With bs=20 and SizeY=360, it spans y offsets 260 to 320.
        if (GUI.Button(new Rect(pos.x+SizeX/2f-5*glo.bs, pos.y+SizeY-3*glo.bs-2*glo.bs, 10*glo.bs, 3*glo.bs), buttonTxt, gstyle)) {
            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            // Leaves app fullscreen mode and raises both resetScreen flags before the external
            // page is opened.
            if(glo.fullScreenAppF) {
                glo.fullScreenAppF = false;
                glo.resetScreen = true;
                glo.resetScreen2 = true;
            }
            Application.OpenURL(glo.guiName[584]);
            glo.versionNoticeF = false;
            glo.blockGUIF = true;
            // Returns right after the quit request so nothing more is drawn or changed in this
            // pass.
            Application.Quit();
            return;
        }
      } else if (glo.productTag==18) {
        msg = glo.guiName[616] + " " + glo.guiName[373];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[575];
        gstyle = "mdt5Text";
        GUI.Box(new Rect(pos.x, pos.y, SizeX, SizeY), "", gstyle);
        GUI.Box(new Rect(pos.x+2*glo.bs, pos.y+2*glo.bs, SizeX-4*glo.bs, SizeY-4*glo.bs), msg, gstyle);
        gstyle = "mdt10Button";
        buttonTxt = glo.guiName[581];
        if (GUI.Button(new Rect(pos.x+SizeX/2f-5*glo.bs, pos.y+SizeY-3*glo.bs-2*glo.bs, 10*glo.bs, 3*glo.bs), buttonTxt, gstyle)) {
            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            if(glo.fullScreenAppF) {
                glo.fullScreenAppF = false;
                glo.resetScreen = true;
                glo.resetScreen2 = true;
            }
            Application.OpenURL(glo.guiName[584]);
            glo.versionNoticeF = false;
            glo.blockGUIF = true;
            Application.Quit();
            return;
        }
      } else {
        // The main message is the same for all remaining products; only the platform decides which
        // extra lines follow.
        msg = glo.guiName[153]+": "+glo.userLogin;
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[154];
        if (Application.platform==RuntimePlatform.WebGLPlayer) {
          msg = msg + "\n" + "\n";
          msg = msg + glo.guiName[371];
          msg = msg + "\n" + "\n";
          msg = msg + glo.guiName[370];
        } else if ((Application.platform!=RuntimePlatform.IPhonePlayer
                    && Application.platform!=RuntimePlatform.Android)
                    || ((Application.platform==RuntimePlatform.IPhonePlayer
                    || Application.platform==RuntimePlatform.Android)
                    && glo.ipPassF)) {
          msg = msg + "\n" + "\n";
          msg = msg + glo.guiName[371];
        }
        // productTag 10, 11 and 16 use the R-style box and also get no purchase link below.
        if (glo.productTag==10 || glo.productTag==11 || glo.productTag==16) gstyle = "sjmopR2Box";
        else gstyle = "sjmop2Box";
        // The message button's click result is ignored, so only the purchase link below reacts to
        // input.
        GUI.Button(new Rect(pos.x, pos.y, SizeX, SizeY), msg, gstyle);
        if (glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16) {
          msg = glo.guiName[17] + " " + glo.guiName[263];
          // The link is 1.5*bs tall and is placed directly under the message box at pos.y+SizeY,
          // outside it.
          if (GUI.Button(new Rect(pos.x, pos.y+SizeY, SizeX, 1.5f*glo.bs), msg, "ylcButton2")) {
              if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
              if(glo.fullScreenAppF) {
                  glo.fullScreenAppF = false;
                  glo.resetScreen = true;
                  glo.resetScreen2 = true;
              }
              Application.OpenURL(glo.guiName[420]); // purchase website
          }
        }
      }
    }

    /// <summary>
    /// Same layout as the invalid-machine notice, with guiName[276] as the body. The button's
    /// result is ignored, so a click does nothing here.
    /// </summary>
    public void blockedUserNotice() {
      Vector2 pos;
      string msg;
      float SizeX = 26*glo.bs;
      float SizeY = 14*glo.bs;
      glo.blockGUIF = true;
      glo.versionNoticeF = false;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      pos = new Vector2((glo.resX-SizeX)/2f, glo.titleSize+2*glo.sp+(glo.resEPY-SizeY)/2f-3*glo.bs);
      msg = glo.guiName[153]+": "+glo.userLogin;
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[276];
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[148] + " " + glo.guiName[277] + "  " + glo.guiName[278];
      GUI.Button(new Rect(pos.x, pos.y, SizeX, SizeY), msg, "sjmopR2Box");
    }

    /// <summary>
    /// Opens the purchase window and closes the pathology and tutorial menus. The PAC/CEP/PRO
    /// purchase flags are left alone because purchaseWF reads them to pick its text.
    /// </summary>
    public void purchaseNotice() {
      // Stores the rect GUI.Window returns, so the window keeps any move between passes. Window id
      // 20 must differ from the rnd notice's 21.
      glo.purchaseRect = GUI.Window(20, glo.purchaseRect, purchaseWF, "", "window");
      glo.blockGUIF = true;
      glo.pathoMenuF = false;
      glo.tutoTmenuF = false;
      glo.tutoMenuMode = -1;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
    }

    /// <summary>
    /// Window callback for the purchase notice; it builds a product-dependent message and closes
    /// the notice on click.
    /// </summary>
    public void purchaseWF(int id) {
      string msg;
      // Products 10, 11 and 16 get a fixed text and no purchase link; the others get a purchase
      // text that depends on which purchase variant flag is set.
      if (glo.productTag==10 || glo.productTag==11 || glo.productTag==16) {
        gstyle = "sjmop4Box";
        msg = glo.guiName[337];
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[482];
        msg = msg + "\n"; msg += "\n";
        msg = msg + "\n" + glo.guiName[36];
      } else {
        gstyle = "sjmop4Box";
        msg = glo.guiName[262] + " " + glo.guiName[264];
        // Checked in order, so with several flags set PAC's wording wins. With none set, no "with
        // ..." line is added.
        if (glo.purchaseNoticePACF) {
          msg = msg + "\n" + "\n";
          msg = msg + "with " + glo.guiName[26] + ", " + glo.guiName[27] + " or " + glo.guiName[23];
        }
        else if (glo.purchaseNoticeCEPF) {
          msg = msg + "\n" + "\n";
          msg = msg + "with " + glo.guiName[26] + " or " + glo.guiName[23];
        }
        else if (glo.purchaseNoticePROF) {
          msg = msg + "\n" + "\n";
          msg = msg + "with " + glo.guiName[23];
        }
        msg = msg + "\n" + "\n";
        msg = msg + glo.guiName[371];
        msg = msg + "\n" + "\n";
        // The extra guiName[370] line appears only in WebGL builds, matching the WebGL lines of
        // the expired-licence notice.
        if (Application.platform==RuntimePlatform.WebGLPlayer) {
          msg = msg + glo.guiName[370];
          msg = msg + "\n" + "\n";
        }
        msg = msg + "\n" + glo.guiName[36];
      }
      // The message button leaves 1.5*bs at the bottom of the window for the purchase link.
      // Clicking it clears every purchase flag and unblocks the GUI. Inside the window callback
      // coordinates are window-local, so both buttons start at the window's own origin.
      if (GUI.Button(new Rect(0, 0, glo.purchaseRect.width, glo.purchaseRect.height-1.5f*glo.bs), msg, gstyle)) {
        glo.purchaseNoticeF = false;
        glo.purchaseNoticePACF = false;
        glo.purchaseNoticeCEPF = false;
        glo.purchaseNoticePROF = false;
        glo.blockGUIF = false;
        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
      }
      // Shown for the same products that get the purchase text above; it fills the 1.5*bs strip
      // left free under the message button.
      if (glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16) {
        msg = glo.guiName[17] + " " + glo.guiName[263];
        if (GUI.Button(new Rect(0, glo.purchaseRect.height-1.5f*glo.bs, glo.purchaseRect.width, 1.5f*glo.bs), msg, "ylcButton2")) {
            if (glo.sounds) mark.snd2.GetComponent<AudioSource>().Play();
            if(glo.fullScreenAppF) {
                glo.fullScreenAppF = false;
                glo.resetScreen = true;
                glo.resetScreen2 = true;
            }
            Application.OpenURL(glo.guiName[420]); // purchase website
        }
      }
    }

    /// <summary>
    /// Opens the rnd window with id 21 and closes the menus and the other notices, including all
    /// four purchase flags.
    /// </summary>
    public void rndNotice() {
      glo.rndRect = GUI.Window(21, glo.rndRect, rndWF, "", "window");
      // When guiEPp is set the rest of the GUI stays usable behind this window; rndWF also shows a
      // different message in that case.
      if (!glo.guiEPp) glo.blockGUIF = true;
      glo.pathoMenuF = false;
      glo.tutoTmenuF = false;
      glo.tutoMenuMode = -1;
      glo.motdNoticeF = false;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
    }

    /// <summary>
    /// Window callback whose single full-size button shows the message and closes the notice on
    /// click.
    /// </summary>
    public void rndWF(int id) {
      gstyle = "sjmop4Box";
      string msg;
      if (glo.guiEPp) msg = glo.guiName[372];
      else msg = glo.guiName[265];
      msg = msg + "\n" + "\n";
      msg = msg + glo.guiName[160] + " " + glo.guiName[277] + "  " + glo.guiName[278];
      msg = msg + "\n" + "\n";
      msg = msg + "\n" + glo.guiName[36];
      // The button fills the whole window, so any click inside it dismisses the notice and
      // releases blockGUIF.
      if (GUI.Button(new Rect(0, 0, glo.rndRect.width, glo.rndRect.height), msg, gstyle)) {
        if (glo.sounds) mark.snd3.GetComponent<AudioSource>().Play();
        glo.rndNoticeF = false;
        glo.blockGUIF = false;
      }
    }

    /// <summary>
    /// Shows a small no-internet message in the lower right and decides on click whether to
    /// continue offline.
    /// </summary>
    public void noInternetNotice() {
      Vector2 pos;
      string msg;
      float SizeX = 20*glo.bs;
      float SizeY = 6*glo.bs;
      // Products 17 and 18 do not block the rest of the GUI; every other product does.
      if (glo.productTag!=17 && glo.productTag!=18) glo.blockGUIF = true;
      glo.tutoScoreNoticeF = false;
      glo.tutoExerciseNoticeF = false;
      glo.purchaseNoticeF = false;
      glo.purchaseNoticePACF = false;
      glo.purchaseNoticeCEPF = false;
      glo.purchaseNoticePROF = false;
      glo.rndNoticeF = false;
      glo.disclaimerNoticeF = false;
      glo.trialQuitNoticeF = false;
      glo.feedbackErrorNoticeF = false;
      glo.feedbackUploadErrorNoticeF = false;
      glo.feedbackThankNoticeF = false;
      glo.aboutF = false;
      glo.incorrectLoginF = false;
      glo.reviewNoticeF = false;
      glo.cpdGUIF = false;
      glo.cpdNoticeF = false;
      glo.cpdErrorNoticeF = false;
      glo.cpdThankNoticeF = false;
      glo.cpdNotValidNoticeF = false;
      glo.cpdBadScoreNoticeF = false;
      glo.cpdExistNoticeF = false;
      glo.cpdScoredNotSubmittedF = false;
      glo.resLimitNoticeF = false;
      // Anchors the box right and bottom. With resX=1000, bs=20 and sp=5, SizeX=400 gives
      // pos.x=590, and the bottom edge ends bs above the bottom of the resEPY area.
      pos = new Vector2((glo.resX-SizeX-2*glo.sp), glo.titleSize+2*glo.sp+(glo.resEPY-SizeY-glo.bs));
      // The text is hard-coded per language instead of taken from guiName, apart from the closing
      // guiName[36] line. Each case repeats the same test: the two fixed logins and products 10,
      // 11, 16, 17 and 18 get the limited-functionality wording.
      switch (glo.languageId) {
        case 0: // english
          // Both wordings in English: users matching this test are told they can continue with
          // limited functionality, and everyone else is asked to reconnect and restart.
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "You are not connected to the internet";
            msg = msg + "\n";
            msg = msg + "You will experience limited functionality";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Please make sure you are connected to the internet and restart the app";
          }
          break;
        case 1: // french
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 ||  glo.productTag==17 || glo.productTag==18) {
            msg = "Vous n'êtes pas connecté à Internet";
            msg = msg + "\n";
            msg = msg + "Vous rencontrerez des fonctionnalités limitées";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Veuillez vous assurer que vous êtes connecté à Internet et redémarrer l'application";
          }
          break;
        case 3: // italian
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "Non sei connesso a Internet";
            msg = msg + "\n";
            msg = msg + "Sperimenterai funzionalità limitate";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Assicurati di essere connesso a Internet e riavvia l'app";
          }
          break;
        case 2: // german
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "Sie sind nicht mit dem Internet verbunden";
            msg = msg + "\n";
            msg = msg + "Sodass die Funktionalität eingeschränkt ist";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Es besteht nur limitiert Zugriff auf die Inhalte";
          }
          break;
        case 4: // spanish
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "No estas conectada a internet";
            msg = msg + "\n";
            msg = msg + "experimentará una funcionalidad limitada";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Asegúrese de estar conectado a Internet y reinicie la aplicación";
          }
          break;
        case 5: // greek
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "Δεν ὲχετε σὺνδεση με το ὶντερνετ";
            msg = msg + "\n";
            msg = msg + "Θα ὲχετε μειωμὲνη πρὸσβαση στην εφαρμογὴ";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "Παρακαλὼ συνδεθεὶτε στο ὶντερνετ και επανεκινὴστε την εφαρμογὴ";
          }
          break;
        case 6: // chinese
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
            msg = "您没有连接到互联网";
            msg = msg + "\n";
            msg = msg + "因此您将体验有限的功能";
            msg = msg + "\n";
            msg = msg + glo.guiName[36];
          } else {
            msg = "请确保您已连接到互联网并重新启动应用程序";
          }
          break;
        // Any languageId without a case, such as 7, leaves the button with an empty label.
        default:
          msg = "";
          break;
      }
      // Products 17 and 18 use the same mdt5Text style as their expired-licence notice.
      if (glo.productTag==17 || glo.productTag==18) gstyle = "mdt5Text";
      else gstyle = "sjmopR2Box";
      GUI.Box(new Rect(pos.x, pos.y, SizeX, SizeY), "", gstyle);
      // The button is inset bs on each side of the background box.
      if (GUI.Button(new Rect(pos.x+glo.bs, pos.y+glo.bs, SizeX-2*glo.bs, SizeY-2*glo.bs), msg, gstyle)) {
        // Only the users given the limited-functionality text can go on offline. For anyone else a
        // click just sets allowStandaloneF false and leaves the notice and blockGUIF raised.
        if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic" || glo.productTag==10 || glo.productTag==11 || glo.productTag==16 || glo.productTag==17 || glo.productTag==18) {
          glo.allowStandaloneF = true;
          glo.noInternetNoticeF = false;
          glo.blockGUIF = false;
          // The fixed logins are tested before productTag, so for example guestclinic with
          // productTag 17 enters level 0, not 60.
          if (glo.userLogin=="demoaccount2024" || glo.userLogin=="guestclinic") {
            glo.tutoLevelId = 0;
            tutoPA.tutoLevel();
          } else if (glo.productTag==10) {
            glo.tutoLevelId = 0;
            tutoPA.tutoLevel();
          } else if (glo.productTag==11) {
            glo.tutoLevelId = 22;
            tutoPA.tutoLevel();
          } else if (glo.productTag==16) {
            glo.tutoLevelId = 57;
            tutoPA.tutoLevel();
          } else if (glo.productTag==17) {
            glo.tutoLevelId = 60;
            tutoPA.tutoLevel();
          } else if (glo.productTag==18) {
            glo.tutoLevelId = 71;
            tutoPA.tutoLevel();
          }
        } else glo.allowStandaloneF = false;
      }
    }

}
