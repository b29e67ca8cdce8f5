/*
 * Draws modal notices for feedback results, trial and normal quitting and an exceeded concurrency
 * limit, plus a side panel for a tutorial exercise, using Unity's immediate-mode GUI. Each method
 * draws its notice once per call, so it has to be called again on every GUI pass for as long as
 * the notice should stay visible. All state is in the shared glo object. Each modal notice sets
 * blockGUIF and clears the flags of the other notices so that only it is shown. The feedback and
 * quit notices clear their own flag when their button is clicked. Sizes are multiples of the block
 * size bs, and the style family comes from productTag and tutoLevelId.
 */
using UnityEngine;
using System.Linq;
using System.Globalization;
using Vectrosity;


public partial class TutoGui : MonoBehaviour
{

	/// <summary>
	/// Shows the user name and two fixed texts in a centred box. The GUI.Button result is never
	/// checked, so a click changes no state and nothing in this method closes the notice. Unlike
	/// the other modal notices, it neither hides the pace wires nor chooses its style by product.
	/// </summary>
	public void exceededConcurNotice ()
	{

		Vector2 wS; string tmpS;
		float wW = 20 * glo.bs;
		float wH = 12 * glo.bs;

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

		// Centres the box horizontally in the resEPX area, offset by sp, and vertically below the
		// title. For example, with bs=10, resEPX=800 and sp=5, wW is 200 and x is
		// 5+(800-200)/2=305.
		wS = new Vector2 (glo.sp + (glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);

		tmpS = glo.guiName [153] + ": " + glo.userName;
		tmpS += "\n";
		tmpS += "\n";
		tmpS += glo.guiName [288];
		tmpS += "\n";
		tmpS += "\n";
		tmpS = tmpS + glo.guiName [148] + " " + glo.guiName [277] + "  " + glo.guiName [278];

		GUI.Button (new Rect (wS.x, wS.y, wW, wH), tmpS, "sjmopR2Box");

	}



	/// <summary>
	/// Shown after a feedback attempt fails. Clicking sends the user back to the feedback form
	/// rather than closing feedback.
	/// </summary>
	public void feedbackErrorNotice ()
	{

		Vector2 wS; string tmpS;
		float wW = 26 * glo.bs;
		float wH = 14 * glo.bs;

		glo.blockGUIF = true;
		// While the notice covers the view, pace wires are hidden through their hide flags, but
		// only those whose paceWire flag is set. The dismiss branch sets the matching show flags
		// so the same wires come back.
		if (glo.paPESepg) {
			if (glo.paceWire1F) { glo.hidePaceWire1F = true; }
			if (glo.paceWire2F) { glo.hidePaceWire2F = true; }
		}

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

		// If the tutorial text window is open and not minimised, the notice is placed beside it
		// instead of centred. It goes on whichever side has more room, judged by whether the
		// window's centre is right of the screen centre. For example, with resX=1000, a window at
		// x=600 with width 300 has its centre at 750, which is greater than 500, so with bs=10 the
		// notice starts at 600-10-260=330.
		if (glo.tutoTextF && !glo.tutoTextMinF) {
			if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2f > glo.resX / 2f) {
				wS = new Vector2 (glo.tutoTextRect.x - glo.bs - wW, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			} else {
				wS = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			}
		} else {
			wS = new Vector2 (glo.sp + (glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
		}

		tmpS = glo.guiName [316];
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += glo.guiName [36];

		// These product tags and level ids use the "mdt" style family. Everything else uses the
		// "lorritra" styles. The same test is repeated in every notice and must stay in step.
		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt5Text";
		} else {
			gstyle = "sjmopR2Box";
		}

		// The empty box is drawn at full size, and the button is inset by bs on every side. The
		// whole inner area is therefore the click target, and the box frame shows around it.
		GUI.Box (new Rect (wS.x, wS.y, wW, wH), "", gstyle);
		if (GUI.Button (new Rect (wS.x + glo.bs, wS.y + glo.bs, wW - 2f * glo.bs, wH - 2f * glo.bs), tmpS, gstyle)) {
			// feedbackF is set to true and blockGUIF is left set, so control passes straight back
			// to the feedback form while the rest of the GUI stays blocked.
			glo.feedbackErrorNoticeF = false;
			glo.feedbackF = true;
			
			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			if (glo.paPESepg) {
				if (glo.paceWire1F) { glo.showPaceWire1F = true; }
				if (glo.paceWire2F) { glo.showPaceWire2F = true; }
			}

		}

	}



	/// <summary>
	/// Shown when uploading feedback fails. Unlike the error notice above, its click ends the
	/// feedback flow and unblocks the GUI.
	/// </summary>
	public void feedbackUploadErrorNotice ()
	{

		Vector2 wS; string tmpS;
		float wW = 28 * glo.bs;
		float wH = 14 * glo.bs;

		glo.blockGUIF = true;
		if (glo.paPESepg) {
			if (glo.paceWire1F) { glo.hidePaceWire1F = true; }
			if (glo.paceWire2F) { glo.hidePaceWire2F = true; }
		}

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

		if (glo.tutoTextF && !glo.tutoTextMinF) {
			if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2f > glo.resX / 2f) {
				wS = new Vector2 (glo.tutoTextRect.x - glo.bs - wW, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			} else {
				wS = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			}
		} else {
			wS = new Vector2 (glo.sp + (glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
		}

		tmpS = glo.guiName [387];
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += glo.guiName [36];

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt5Text";
		} else {
			gstyle = "sjmopR2Box";
		}

		GUI.Box (new Rect (wS.x, wS.y, wW, wH), "", gstyle);
		if (GUI.Button (new Rect (wS.x + glo.bs, wS.y + glo.bs, wW - 2f * glo.bs, wH - 2f * glo.bs), tmpS, gstyle)) {
			glo.feedbackUploadErrorNoticeF = false;
			// Clearing feedbackF together with blockGUIF returns the user to the normal GUI
			// instead of to the feedback form.
			glo.feedbackF = false;
			glo.blockGUIF = false;
			
			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			if (glo.paPESepg) {
				if (glo.paceWire1F) { glo.showPaceWire1F = true; }
				if (glo.paceWire2F) { glo.showPaceWire2F = true; }
			}

		}

	}



	/// <summary>
	/// Confirms that feedback was sent. Dismissing it unblocks the GUI and records the review as
	/// done.
	/// </summary>
	public void feedbackThankNotice ()
	{

		Vector2 wS; string tmpS;
		float wW = 28 * glo.bs;
		float wH = 14 * glo.bs;

		glo.blockGUIF = true;
		if (glo.paPESepg) {
			if (glo.paceWire1F) { glo.hidePaceWire1F = true; }
			if (glo.paceWire2F) { glo.hidePaceWire2F = true; }
		}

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

		if (glo.tutoTextF && !glo.tutoTextMinF) {
			if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2f > glo.resX / 2f) {
				wS = new Vector2 (glo.tutoTextRect.x - glo.bs - wW, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			} else {
				wS = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
			}
		} else {
			wS = new Vector2 (glo.sp + (glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f);
		}

		tmpS = glo.guiName [344];
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += glo.guiName [36];

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt5Text";
		} else {
			gstyle = "sjmopR2Box";
		}

		GUI.Box (new Rect (wS.x, wS.y, wW, wH), "", gstyle);
		if (GUI.Button (new Rect (wS.x + glo.bs, wS.y + glo.bs, wW - 2f * glo.bs, wH - 2f * glo.bs), tmpS, gstyle)) {
			
			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }

			glo.feedbackThankNoticeF = false;
			glo.blockGUIF = false;
			// reviewedF stays set after the notice closes, so other code reading it sees that
			// feedback has been given.
			glo.reviewedF = true;
			if (glo.paPESepg) {
				if (glo.paceWire1F) { glo.showPaceWire1F = true; }
				if (glo.paceWire2F) { glo.showPaceWire2F = true; }
			}

		}

	}



	/// <summary>
	/// Trial-end notice whose click quits the application. For products outside the listed tags and
	/// levels, it also draws a second button that opens a link. It does not clear trialQuitNoticeF
	/// itself and does not hide the pace wires.
	/// </summary>
	public void trialQuitNotice ()
	{

		Vector2 wS; string tmpS, tmpS1;
		float wW = 20 * glo.bs;
		float wH = 14 * glo.bs;

		glo.blockGUIF = true;
		glo.imgWindowF = false;
		glo.ecgWindowF = false;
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

		// Uses the same centring as the other notices, but is raised by 3 bs. This leaves room
		// under the box for the 1.5 bs link button drawn at wS.y+wH.
		wS = new Vector2 (glo.sp + (glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f - 3f * glo.bs);

		tmpS = glo.guiName [362];

		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "sjmopR2Box";
		} else {
			gstyle = "sjmop2Box";
		}

		// GUI.Button is evaluated first, so the button is always drawn. On a WebGL player the
		// platform test then makes a click do nothing, so quitting is never attempted there.
		if (GUI.Button (new Rect (wS.x, wS.y, wW, wH), tmpS, gstyle) && Application.platform != RuntimePlatform.WebGLPlayer) {
			
			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
				
			glo.quitF = true;
			Application.Quit ();

		}

		// This is the exact negation of the style test above. The link button therefore appears
		// only for products that use the sjmop2Box style.
		if (glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.tutoLevelId != 60 && glo.productTag != 18 && glo.tutoLevelId != 71) {

			tmpS1 = glo.guiName [17] + " " + glo.guiName [263];
			if (GUI.Button (new Rect (wS.x, wS.y + wH, wW, 1.5f * glo.bs), tmpS1, "ylcButton2")) {

				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }

				// Full-screen mode is turned off, and both reset flags are raised, before the link
				// is opened. This means the window is no longer full screen when the browser
				// appears.
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true; glo.resetScreen2 = true;
				}
				
				Application.OpenURL (glo.guiName [420]);
				
			}

		}

	}



	/// <summary>
	/// Asks the user to confirm quitting, with a quit button and a button that cancels the quit.
	/// While the user is in one of the locked-out states tested below, the cancel button is drawn
	/// disabled, so quitting is the only way out. It clears more flags than the other notices,
	/// including the image, ECG and KC windows.
	/// </summary>
	public void quitNotice ()
	{

		Vector2 wS; string tmpS;

		float wW = 20 * glo.bs;
		float wH = 14 * glo.bs;

		glo.blockGUIF = true;
		if (glo.paPESepg) {
			if (glo.paceWire1F) { glo.hidePaceWire1F = true; }
			if (glo.paceWire2F) { glo.hidePaceWire2F = true; }
		}

		glo.imgWindowF = false;
		glo.ecgWindowF = false;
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
		glo.feedbackErrorNoticeF = false;
		glo.feedbackUploadErrorNoticeF = false;
		glo.feedbackThankNoticeF = false;
		glo.aboutF = false;
		glo.incorrectLoginF = false;
		glo.trialQuitNoticeF = false;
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
		glo.KCnoticeF = false;

		// When the ECG is full screen, the box is centred over the whole width resX and the ECG
		// height resECGY. Otherwise it uses the resEPX by resEPY area. In both cases it is lifted
		// by 3 bs.
		if (glo.fullScreenECGF) {
			wS = new Vector2 ((glo.resX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resECGY - wH) / 2f - 3f * glo.bs);
		} else {
			wS = new Vector2 ((glo.resEPX - wW) / 2f, glo.titleSize + 2f * glo.sp + (glo.resEPY - wH) / 2f - 3f * glo.bs);
		}

		// The eight trailing newlines leave blank lines after the message inside the box. The quit
		// and cancel buttons are drawn over that space.
		tmpS = glo.guiName [234];
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";
		tmpS += "\n";

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt5Text";
			GUI.Box (new Rect (wS.x, wS.y, wW, wH), tmpS, gstyle);
		} else {
			gstyle = "sjmopR2Box";
			GUI.Box (new Rect (wS.x, wS.y, wW, wH), tmpS, gstyle);
		}

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt10Button";
		} else {
			gstyle = "lorritraButton1";
		}

		// The quit button is 6 bs wide, centred at wW/2-3bs, and sits 1 bs above the box's middle.
		// For example, with bs=10 and wW=200 it starts at 70 and ends at 130. A click is ignored
		// while quitUploadStartF is set, though the button is still drawn.
		if (GUI.Button (new Rect (wS.x + wW / 2f - 3f * glo.bs, wS.y + wH / 2f - 1f * glo.bs, 6 * glo.bs, 2 * glo.bs), glo.guiName [290], gstyle) && !glo.quitUploadStartF) {
			
			if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }

			glo.quitNoticeF = false;
			glo.blockGUIF = false;
			glo.quitF = true;
			Application.Quit ();
			
		}

		// In any of these states, the cancel button is drawn only in the inactive style, with no
		// click handling. The method then returns so the working cancel button below is never
		// drawn, and the user cannot back out of quitting.
		if (glo.blockedUserF || glo.expiredLicenceF || glo.invalidMachineIdF || glo.incorrectLoginF || glo.exceededConcurLimitF || glo.trialQuitNoticeF || glo.newVersionF) {
			if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
				gstyle = "mdt10iButton";
			} else {
				gstyle = "lorritraButton1i";
			}
			// The inactive button uses the same rectangle as the working one, 14 bs wide and
			// centred 3 bs below the box's middle. This keeps the layout the same in both states.
			GUI.Button (new Rect (wS.x + wW / 2f - 7 * glo.bs, wS.y + wH / 2f + 3f * glo.bs, 14 * glo.bs, 2 * glo.bs), glo.guiName [36], gstyle);
			return;
		}

		if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = "mdt10Button";
		} else {
			gstyle = "lorritraButton1";
		}

		if (GUI.Button (new Rect (wS.x + wW / 2f - 7 * glo.bs, wS.y + wH / 2f + 3f * glo.bs, 14 * glo.bs, 2 * glo.bs), glo.guiName [36], gstyle)) {

			if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }

			// quitF is reset here because other paths, such as the trial quit notice, may have set
			// it before the user chose to stay.
			glo.quitF = false;
			glo.quitNoticeF = false;
			glo.blockGUIF = false;
			if (glo.paPESepg) {
				if (glo.paceWire1F) { glo.showPaceWire1F = true; }
				if (glo.paceWire2F) { glo.showPaceWire2F = true; }
			}

		}

	}
	
	

	
	/// <summary>
	/// Draws a side panel with two threshold text fields and a checkbox. Ticking the checkbox
	/// parses both fields and opens the tutorial text window. The panel sets no blockGUIF and
	/// leaves its own flag alone, so it stays up next to the working GUI.
	/// </summary>
	public void tutoExerciseNotice ()
	{

		Vector2 wS;
		float wW = 10 * glo.bs;
		float wH = glo.paPESuRect.height;
		bool tmpF;
		float tmpFl;
		// A cloned current culture with the decimal separator forced to ".", so a value like "0.5"
		// converts to 0.5 in every locale.
		CultureInfo invC = (CultureInfo)CultureInfo.CurrentCulture.Clone ();
		invC.NumberFormat.NumberDecimalSeparator = ".";

		glo.versionNoticeF = false;
		glo.motdNoticeF = false;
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
		glo.tutoScoreNoticeF = false;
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

		// The panel sits left of paPESuRect with a gap of sp and matches that rectangle's height
		// and top edge.
		wS = new Vector2 (glo.paPESuRect.x - wW - glo.sp, glo.paPESuRect.y);

		GUI.Box (new Rect (wS.x, wS.y, wW, wH), "", "sjmopR1Box");
		GUI.Label (new Rect (wS.x + 0.5f * glo.bs, wS.y + 0.5f * glo.bs, wW - 1f * glo.bs, 7f * glo.bs), glo.guiName[388] , "largewLabel");
		GUI.Label (new Rect (wS.x + 0.5f * glo.bs, wS.y + 8f * glo.bs, 7f * glo.bs, 2f * glo.bs), glo.guiName[389] , "largewLabel");
		// TextField returns the edited string each pass. The raw text is kept in the Istr strings
		// and is converted to numbers only when the checkbox is ticked.
		glo.tutoTPWpthreshIstr = GUI.TextField (new Rect (wS.x + 7.5f * glo.bs, wS.y + 8f * glo.bs, 2f * glo.bs, 2f * glo.bs), glo.tutoTPWpthreshIstr, "bField");
		GUI.Label (new Rect (wS.x + 0.5f * glo.bs, wS.y + 10.5f * glo.bs, 7f * glo.bs, 2f * glo.bs), glo.guiName[390] , "largewLabel");
		glo.tutoTPWsthreshIstr = GUI.TextField (new Rect (wS.x + 7.5f * glo.bs, wS.y + 10.5f * glo.bs, 2f * glo.bs, 2f * glo.bs), glo.tutoTPWsthreshIstr, "bField");

		if (glo.tutoQ4F) {
			gstyle = "largebycLabel";
		} else {
			gstyle = "largebwycLabel";
		}
		// The old toggle value is saved so that a change made this pass can be told apart from a
		// checkbox that was already set. The parse-and-open work then runs only on the transition
		// to ticked.
		tmpF = glo.tutoQ4F;
		glo.tutoQ4F = GUI.Toggle (new Rect (wS.x + wW - 7.5f * glo.bs, wS.y + 14 * glo.bs, 7f * glo.bs, glo.bs), glo.tutoQ4F, glo.guiName [479], gstyle);
		if (glo.tutoQ4F != tmpF) {
			if (glo.tutoQ4F) {
				if (glo.sounds) { mark.snd2.GetComponent<AudioSource>().Play(); }
				// A field is accepted only if it is non-empty and passes TryParse. The stored
				// value then comes from Parse with the dot-decimal culture and NumberStyles.Any.
				if (!string.IsNullOrEmpty(glo.tutoTPWpthreshIstr) && float.TryParse(glo.tutoTPWpthreshIstr, out tmpFl)) {
					glo.tutoTPWpthreshI = float.Parse(glo.tutoTPWpthreshIstr, NumberStyles.Any, invC);
				} else {
					glo.tutoTPWpthreshI  = 0f;
					glo.tutoTPWpthreshIstr = "0.0";
					// If either field fails, that threshold is reset to 0 and its text to "0.0",
					// and the checkbox is unticked again. Both fields are still checked, so a bad
					// first field does not skip the second.
					glo.tutoQ4F = false;
				}
				if (!string.IsNullOrEmpty(glo.tutoTPWsthreshIstr) && float.TryParse(glo.tutoTPWsthreshIstr, out tmpFl)) {
					glo.tutoTPWsthreshI = float.Parse(glo.tutoTPWsthreshIstr, NumberStyles.Any, invC);
				} else {
					glo.tutoTPWsthreshI  = 0f;
					glo.tutoTPWsthreshIstr = "0.0";
					glo.tutoQ4F = false;
				}
				// The text window is opened or restored even when a parse failure above has just
				// unticked the checkbox, because this step does not test tutoQ4F again.
				if (!glo.tutoTextF) {
					glo.tutoTextF = true;
					tutoA.textWindowAction (true);
				} else {
					// A minimised window is restored by setting its height back to resTextY and
					// raising tutoTextMinChangedF, which lets other code react to the size change.
					if (glo.tutoTextMinF) {
						glo.tutoTextMinF = false;
						glo.tutoTextMinChangedF = true;
						glo.tutoTextRect.height = glo.resTextY;
					}
				}
			} else {
				if (glo.sounds) { mark.snd3.GetComponent<AudioSource>().Play(); }
			}
		}

	}
	



}
