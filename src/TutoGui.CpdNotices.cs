/*
 * Draws the modal notice windows for the continuing professional development flow, the knowledge
 * check, the message of the day, new versions and the resolution limit, using Unity's
 * immediate-mode GUI. Every method runs during a GUI pass and draws its window again on each call.
 * Most of them first clear a long list of other notice flags in the shared glo object so only one
 * notice shows, and set glo.blockGUIF. They then work out a rectangle from glo's layout sizes and
 * build the text from glo.guiName entries. A click clears the notice's own flag and then either
 * hands on to another notice flag or clears blockGUIF.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {

	/////////////////////////////////////////////
	//                                         //
	// continuing professional development GUI //
	//                                         //
	/////////////////////////////////////////////
	
	public void cpdErrorNotice () {
		// turn off other GUI elements
		glo.blockGUIF = true;
		// Clearing these flags on every call keeps this notice the only one showing, even if
		// another flag was raised after it opened; cpdErrorNoticeF itself is left alone because it
		// is what keeps this notice up.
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
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;

		Vector2 notePos;
		string noticeText;
		float boxWidth;
		float boxHeight;

		// When the tutorial text panel is open and not minimised, the notice sits beside it and
		// fills the width left over: boxWidth = resEPX - panel width - 2*bsL. For example, resEPX
		// 980, panel width 300 and bsL 20 give 640.
		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			boxWidth = glo.resEPX - glo.tutoTextRect.width - (2 * glo.bsL);
			boxHeight = 20 * glo.bs;

			// The notice goes on whichever side the panel's centre is not on. With resX 1000,
			// panel x 680 and width 300, the centre is 830 > 500, so x = 680 - bs - 640 = 30 for
			// bs 10. It is top-aligned with the panel.
			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				notePos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.tutoTextRect.y);
			} else {
				notePos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
			}
		} else {
			boxWidth = 28 * glo.bs;
			boxHeight = 20 * glo.bs;

			// With no panel, a fixed 28*bs by 20*bs box is centred in the area below the title.
			// With sp 5, resEPX 980 and bs 10, x = 5 + (980 - 280)/2 = 355.
			notePos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		// The message is followed by three newlines, which leave two blank lines, and then
		// guiName[36] as the last line.
		noticeText = glo.guiName[301];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			// Tags 10, 11 and 16 get the alternate box style; every other tag gets the default
			// one.
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}

		// creating the error notice window and the close button
		if (GUI.Button(new Rect(notePos.x, notePos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			// The whole box is one button, so a click anywhere on it closes the notice. GUI.Button
			// only returns true in the pass where the click happens.
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// Control goes back to the CPD window. blockGUIF is left true, so input elsewhere
			// stays blocked while that window is shown.
			glo.cpdErrorNoticeF = false;
			glo.cpdGUIF = true;
		}
	}

	/// <summary>
	/// Follows the same layout and flag clearing as cpdErrorNotice, with a different message index
	/// and a different hand-off on close.
	/// </summary>
	public void cpdNotValidNotice () {
		// turning off other GUI elements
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
		glo.cpdThankNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;

		Vector2 notePos;
		string noticeText;
		float boxWidth;
		float boxHeight;

		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			boxWidth = glo.resEPX - glo.tutoTextRect.width - (2 * glo.bsL);
			boxHeight = 20 * glo.bs;

			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				notePos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.tutoTextRect.y);
			} else {
				notePos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
			}
		} else {
			boxWidth = 28 * glo.bs;
			boxHeight = 20 * glo.bs;

			notePos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		noticeText = glo.guiName[445];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}

		// creating the error notice window and the close button
		if (GUI.Button(new Rect(notePos.x, notePos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// Closing leads straight into the purchase notice. blockGUIF stays true, so the screen
			// stays blocked across the switch.
			glo.cpdNotValidNoticeF = false;
			glo.purchaseNoticeF = true;
		}
	}

	/// <summary>
	/// Shows the required score threshold for the current tutorial level. Closing leads to the
	/// review notice, or unblocks the GUI if a review was already done.
	/// </summary>
	public void cpdBadScoreNotice () {
		// turning off other GUI elements
		Vector2 notePos;
		string noticeText;
		float boxWidth;
		float boxHeight;
		// Stays 0 for any level other than 57 or 22, so those levels show "0%".
		float thresh = 0;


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
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;


		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			boxWidth = glo.resEPX - glo.tutoTextRect.width - (2 * glo.bsL);
			boxHeight = 20 * glo.bs;

			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				notePos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.tutoTextRect.y);
			} else {
				notePos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
			}
		} else {
			boxWidth = 28 * glo.bs;
			boxHeight = 20 * glo.bs;

			notePos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		// Only these two level ids have a threshold. Each one reads its own value from glo.
		if (glo.tutoLevelId == 57) { // tpw
			thresh = glo.scoreThreshTPW;
		} else if (glo.tutoLevelId == 22) { // af
			thresh = glo.scoreThreshAF;
		}
		// float.ToString drops a zero fraction, so a threshold of 80 gives guiName[446] + " 80%",
		// while 72.5 shows as "72.5%".
		noticeText = glo.guiName[446] + " " + thresh.ToString () + "%";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}

		// creating the error notice window and the close button
		if (GUI.Button(new Rect(notePos.x, notePos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// The GUI is only unblocked when no review notice follows. Otherwise the review notice
			// takes over with blockGUIF still set.
			glo.cpdBadScoreNoticeF = false;
			if (!glo.reviewedF) { // not reviewed yet - show review notice
				glo.reviewNoticeF = true;
			} else {
				glo.blockGUIF = false;
			}
		}
	}

	/// <summary>
	/// Uses the same layout and close branching as cpdBadScoreNotice, with a fixed message and no
	/// threshold.
	/// </summary>
	public void cpdExistNotice () {
		// turning off other GUI elements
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
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;

		Vector2 notePos;
		string noticeText;
		float boxWidth;
		float boxHeight;

		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			boxWidth = glo.resEPX - glo.tutoTextRect.width - (2 * glo.bsL);
			boxHeight = 20 * glo.bs;

			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				notePos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.tutoTextRect.y);
			} else {
				notePos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
			}
		} else {
			boxWidth = 28 * glo.bs;
			boxHeight = 20 * glo.bs;

			notePos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		noticeText = glo.guiName[447];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}

		// creating the error notice window and the close button
		if (GUI.Button(new Rect(notePos.x, notePos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// The close behaviour matches cpdBadScoreNotice: the review notice comes next if
			// reviewedF is false, and otherwise the GUI is unblocked.
			glo.cpdExistNoticeF = false;
			if (!glo.reviewedF) { // not reviewed yet - show review notice
				glo.reviewNoticeF = true;
			} else {
				glo.blockGUIF = false;
			}
		}
	}

	/// <summary>
	/// Unlike the other CPD notices, this one is always centred vertically when placed beside the
	/// tutorial panel. It uses sp rather than bs for the gap.
	/// </summary>
	public void cpdScoredNotSubmittedNotice () {
		// turning off other GUI elements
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
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.resLimitNoticeF = false;

		Vector2 notePos;
		string noticeText;
		float boxWidth;
		float boxHeight;

		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			// Width here takes away one bsL plus four sp. For example, 980 - 300 - 20 - 20 = 640
			// with bsL 20 and sp 5.
			boxWidth = glo.resEPX - glo.tutoTextRect.width - glo.bsL - (4 * glo.sp);
			boxHeight = 20 * glo.bs;

			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				// The y value is the same vertically centred expression as in the no-panel branch,
				// so the box does not follow the panel's top edge.
				notePos = new Vector2 (glo.tutoTextRect.x - glo.sp - boxWidth, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			} else {
				notePos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.sp, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			}
		} else {
			boxWidth = 28 * glo.bs;
			boxHeight = 20 * glo.bs;

			notePos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		noticeText = glo.guiName[449];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}

		// creating the error notice window and the close button
		if (GUI.Button(new Rect(notePos.x, notePos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// Returns to the CPD window, as cpdErrorNotice does, and leaves blockGUIF set.
			glo.cpdScoredNotSubmittedF = false;
			glo.cpdGUIF = true;
		}
	}

	/// <summary>
	/// Tells the user the knowledge check is not open yet. Its single button sends them back to the
	/// start of the tutorials. It does not clear other notice flags or set blockGUIF.
	/// </summary>
	public void KCnotice () {

		// window position/size
		Vector2 pos;
		string noticeText;
		// window size
		float boxWidth;
		float boxHeight;
		// window
		boxWidth = 24 * glo.bs;
		boxHeight = 20 * glo.bs;

		// While the notice is up, the pacing wires that are present are flagged to hide, on each
		// pass. The button handler below sets the matching show flags.
		if (glo.paPESepg) {
			if (glo.paceWire1F) {
				glo.hidePaceWire1F = true;
			}
			if (glo.paceWire2F) {
				glo.hidePaceWire2F = true;
			}
		}
			
		// Horizontal placement follows the tutorial-panel side rule, with a fixed 24*bs width.
		// Vertical placement is always centred below the title.
		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				pos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			} else {
				pos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			}
		} else {
			pos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		noticeText = "You must complete the tutorials and make sure that all action points are ticked before taking the knowledge check";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "You may click on Back on the tutorial window to visit previous pages";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "You may also click on Review Tutorials below to return to start";

		// window style
		gstyle = "mdt6Text";

		// creating the error notice window and the close button
		// outline
		GUI.Box (new Rect(pos.x, pos.y, boxWidth, boxHeight), "", gstyle);
		// notice
		GUI.Box (new Rect(pos.x + (2 * glo.bs), pos.y + (2 * glo.bs), boxWidth - (4 * glo.bs), boxHeight - (4 * glo.bs)), noticeText, gstyle);

		// close button style
		gstyle = "mdt10Button";
		//close button
		noticeText = "Review Tutorials";

		// The 10*bs wide button is centred horizontally: x = left + boxWidth/2 - 5*bs. Its bottom
		// edge sits 4*sp above the bottom of the outline box.
		if (GUI.Button(new Rect(pos.x + (boxWidth / 2) - (5 * glo.bs), pos.y + boxHeight - (3 * glo.bs) - (4 * glo.sp),
			10 * glo.bs, 3 * glo.bs), noticeText, gstyle)) {

			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// Closing clears the notice, unblocks the GUI and resets the knowledge-check flags
			// before switching to review mode.
			glo.KCnoticeF = false;
			glo.blockGUIF = false;
			glo.checkEPGActF = false;
			glo.enableKCf = false;
			glo.reviewEPGF = true;
			// The level id is assigned before tutoPA.tutoLevel() is called, so that call runs with
			// 60 already in glo.tutoLevelId.
			glo.tutoLevelId = 60;
			tutoPA.tutoLevel();
			// Only the wires whose presence flags are set get a show request, mirroring the hide
			// step at the top.
			if (glo.paPESepg) {
				if (glo.paceWire1F) {
					glo.showPaceWire1F = true;
				}
				if (glo.paceWire2F) {
					glo.showPaceWire2F = true;
				}
			}
		}
	}

	/// <summary>
	/// Shown after the knowledge check is passed. The inner text area is the close button. Closing
	/// also resumes a paused trace.
	/// </summary>
	public void KCendNotice () {

		// window position/size
		Vector2 pos;
		string noticeText;
		// window size
		float boxWidth;
		float boxHeight;
		// window
		boxWidth = 24 * glo.bs;
		// It is taller than KCnotice (28*bs against 20*bs) to fit the three ticked lines of
		// guidance and the closing line.
		boxHeight = 28 * glo.bs;
		if ((glo.tutoTextF) && (!glo.tutoTextMinF)) {
			if (glo.tutoTextRect.x + (glo.tutoTextRect.width / 2) > glo.resX / 2) {
				pos = new Vector2 (glo.tutoTextRect.x - glo.bs - boxWidth, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			} else {
				pos = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
			}
		} else {
			pos = new Vector2 (glo.sp + ((glo.resEPX - boxWidth) / 2), glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2));
		}

		noticeText = "Now that you have successfully completed the tutorials and knowledge check";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "you may continue exploring the rest of the content:";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "√  for Single or Dual chamber external pacemaker, choose Single or Dual on the main menu";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "√  for the various pathological cases, see under Pathologies on the main menu";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "√  for 12-lead ECG, intrinsic heart parameters and other settings, choose Settings on the main menu";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// window style
		gstyle = "mdt5Text";

		// creating the error notice window and the close button
		// outline
		GUI.Box (new Rect(pos.x, pos.y, boxWidth, boxHeight), "", gstyle);
		// notice
		if (GUI.Button(new Rect(pos.x + (2 * glo.bs), pos.y + (2 * glo.bs), boxWidth - (4 * glo.bs), boxHeight - (4 * glo.bs)), noticeText, gstyle)) {
			// The outline box drawn above has no click handling. Only the inset text area, 2*bs in
			// from each edge, closes the notice.
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			glo.KCendNoticeF = false;
			glo.blockGUIF = false;
			// Only a paused display is resumed. It sets the ECG paper and scroll-line flags as it
			// goes.
			if (glo.pauseS) {
				glo.pauseS = false;
				glo.ecgPaperF = true;
				glo.hideScrollLines = true;
				// The caliper flag is cleared first and then tutoA.actionCaliper(true) is called.
				if (glo.caliperF) {
					glo.caliperF = false;
					tutoA.actionCaliper (true);
				}
			}
		}
	}
		
	/// <summary>
	/// Shows glo.motd in a box pinned near the top right. A click dismisses it and unblocks the
	/// GUI.
	/// </summary>
	public void motdNotice () {
		// Set MOTD drop down notice box

		// window position/size
		string noticeText;
		// window size
		float boxWidth;
		float boxHeight;

		boxWidth = 24 * glo.bs;
		boxHeight = 12 * glo.bs;

		// Unlike the CPD notices, versionNoticeF is not in this clearing list.
		glo.blockGUIF = true;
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

		noticeText = glo.motd;
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];

		// set window background colour based on sub-menu colour
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			// This style test covers more cases than the CPD notices: tags 17 and 18 and levels 60
			// and 71 also get the alternate style.
			gstyle = "sjmopR2bBox";
		} else {
			gstyle = "sjmopR2Box";
		}
		// The box sits 2*sp in from the right edge and 3*sp below the title. With resX 1000, sp 5
		// and bs 10, x = 1000 - 10 - 240 = 750.
		if (GUI.Button (new Rect(glo.resX - (2 * glo.sp) - boxWidth, glo.titleSize + (3 * glo.sp), boxWidth, boxHeight), noticeText, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			glo.motdNoticeF = false;
			glo.blockGUIF = false;
		}
	}

	/// <summary>
	/// Tells the user about a newer version. Its button opens a link from guiName and then calls
	/// Application.Quit. This method never sets blockGUIF before the click.
	/// </summary>
	public void versionNotice () {
		// creating a new version notice window
		string noticeText;
		string displayText;
		// window position/size
		Vector2 pos;
		// window size
		float boxWidth;
		float boxHeight;

		// boxWidth and boxHeight are assigned inside the position expression, and C# assignment
		// yields the assigned value. With resX 1000 and bs 10, x = (1000 - 280)/2 = 360.
		pos = new Vector2 ((glo.resX - (boxWidth = 28 * glo.bs)) / 2, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - (boxHeight = 18 * glo.bs)) / 2));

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
		glo.incorrectLoginF = false;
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

		// Tags 17 and 18 share one layout: an outline, an inset text box and a separate button.
		// Their text differs only in the name index before the version number. All other tags take
		// the last branch.
		if (glo.productTag == 17) {
			noticeText = glo.guiName [280];
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + glo.guiName [483] + " v" + glo.versionDownload.ToString ();
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + glo.guiName [575];

			// creating the window
			// outline
			gstyle = "mdt5Text";
			GUI.Box (new Rect (pos.x, pos.y, boxWidth, boxHeight), "", gstyle);
			// display window notice
			GUI.Box (new Rect (pos.x + (2 * glo.bs), pos.y + (2 * glo.bs), boxWidth - (4 * glo.bs), boxHeight - (4 * glo.bs)), noticeText, gstyle);
			// display window button
			gstyle = "mdt10Button";
			displayText = glo.guiName [581];
			// The button is 10*bs wide and centred. Its bottom edge sits 1.5*bs above the bottom
			// of the outline box.
			if (GUI.Button (new Rect (pos.x + boxWidth / 2 - (5 * glo.bs), pos.y + boxHeight - (3 * glo.bs) - (1.5f * glo.bs), 10 * glo.bs, 3 * glo.bs), displayText, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}
				// Full-screen mode is switched off, and both reset flags are raised, before the
				// link opens.
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true;
				}
				Application.OpenURL (glo.guiName [584]);
				glo.versionNoticeF = false;
				// blockGUIF is set to true just before Application.Quit, so any GUI that is still
				// running stays blocked.
				glo.blockGUIF = true;
				Application.Quit ();
			}
		} else if (glo.productTag == 18) {
			noticeText = glo.guiName [280];
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + glo.guiName [616] + " v" + glo.versionDownload.ToString ();
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + glo.guiName [575];

			// creating the window
			// outline
			gstyle = "mdt5Text";
			GUI.Box (new Rect (pos.x, pos.y, boxWidth, boxHeight), "", gstyle);
			// display window notice
			GUI.Box (new Rect (pos.x + (2 * glo.bs), pos.y + (2 * glo.bs), boxWidth - (4 * glo.bs), boxHeight - (4 * glo.bs)), noticeText, gstyle);
			// display window button
			gstyle = "mdt10Button";
			displayText = glo.guiName [581];
			if (GUI.Button (new Rect (pos.x + boxWidth / 2 - (5 * glo.bs), pos.y + boxHeight - (3 * glo.bs) - (1.5f * glo.bs), 10 * glo.bs, 3 * glo.bs), displayText, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true;
				}
				Application.OpenURL (glo.guiName [584]);
				glo.versionNoticeF = false;
				glo.blockGUIF = true;
				Application.Quit ();
			}
		} else { // non device build
			// In this branch the whole box is the button. It uses a different link index (318)
			// from the tag 17 and 18 branches (584).
			noticeText = glo.guiName [280];
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + "v" + glo.versionDownload.ToString ();
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
			noticeText = noticeText + glo.guiName [282];

			// creating the window
			gstyle = "sjmop2Box";
			if (GUI.Button (new Rect (pos.x, pos.y, boxWidth, boxHeight), noticeText, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true;
				}
				Application.OpenURL (glo.guiName [318]);
				glo.versionNoticeF = false;
				glo.blockGUIF = true;
				Application.Quit ();
			}
		} 
	}

	/// <summary>
	/// Reports a resolution limit. It closes the menus as well as other notices. For most products
	/// it adds a link strip under the box.
	/// </summary>
	public void resLimitNotice () {
		// window position/size
		Vector2 pos;
		string noticeText = "";
		// window size
		float boxWidth;
		float boxHeight;
		// window
		boxWidth = 28 * glo.bs;
		boxHeight = 15 * glo.bs;

		// The box is centred below the title and then raised by 3*bs, which leaves room for the
		// 1.5*bs strip drawn under it.
		pos = new Vector2 ((glo.resX - boxWidth) / 2, glo.titleSize + (2 * glo.sp) + ((glo.resEPY - boxHeight) / 2) - (3 * glo.bs));
		glo.blockGUIF = true;
		// The pathology and tutorial menus are closed too, and tutoMenuMode is reset to -1, so no
		// menu shows behind the notice.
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

		// display notice window
		gstyle = "sjmop2Box";
		// The text is built from several guiName entries joined by blank lines. One of them
		// carries a literal " with " prefix.
		noticeText = glo.guiName[364] + " " + glo.guiName[264];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + " with " + glo.guiName[23];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[371];
		noticeText = noticeText + "\n";
		noticeText = noticeText + "\n";
		// The WebGL player gets one extra entry and its own blank lines before the final line.
		if (Application.platform == RuntimePlatform.WebGLPlayer) {
			noticeText = noticeText + glo.guiName[370];
			noticeText = noticeText + "\n";
			noticeText = noticeText + "\n";
		}
		noticeText = noticeText + "\n";
		noticeText = noticeText + glo.guiName[36];
		// The close button also clears blockGUIF. Unlike the other notices, the sound plays after
		// the flags change.
		if (GUI.Button (new Rect (pos.x, pos.y, boxWidth, boxHeight), noticeText, gstyle)) {
			glo.resLimitNoticeF = false;
			glo.blockGUIF = false;
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
		}
		// display cpd notice
		if ((glo.productTag != 10) && (glo.productTag != 11) && (glo.productTag != 16) && (glo.productTag != 17) && (glo.tutoLevelId != 60) && (glo.productTag != 18) && (glo.tutoLevelId != 71)) {
			// This test is the exact opposite of the alternate-style test in motdNotice. The strip
			// appears only for products that would get the default style there.
			noticeText = glo.guiName[17] + " " + glo.guiName[263];
			// The strip is drawn directly under the main box, at pos.y + boxHeight, and is as wide
			// as the box.
			if (GUI.Button (new Rect (pos.x, pos.y + boxHeight, boxWidth, 1.5f * glo.bs), noticeText, "ylcButton2")) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true;
				}
				// Opening the link leaves resLimitNoticeF and blockGUIF unchanged, so the notice
				// stays up after the link opens.
				Application.OpenURL (glo.guiName[420]);
			}
		}
	}
}
