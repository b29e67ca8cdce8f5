/*
 * Draws the tutorial's chained modal notices with Unity's immediate-mode GUI: the score notice,
 * the review prompt, the CPD notice and the CPD thank-you notice. Each method is given a visible
 * flag and called again on each GUI pass. Each one sets blockGUIF, clears a long list of other
 * notice flags so that only one notice shows, works out a rectangle from the layout values in glo,
 * and draws its boxes and buttons. A click clears the method's own flag and may raise another
 * notice's flag, so one notice leads to the next. All state is shared through glo. The text comes
 * from glo.guiName by index.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour
{

	//instances

	public void tutoScoreNotice ()
	{
		bool scoredF;
		string str;
		string yts;
		string rrs;
		string ssfs;
		float mw2;
		// Picks the scored flag for the current level. Level 22 reads scoredAF, 57 reads scoredTPW
		// and 60 reads scoredEPG; any other level falls back to scoredG.
		if (glo.tutoLevelId == 22) {
			scoredF = glo.scoredAF;
		} else if (glo.tutoLevelId == 57) {
			scoredF = glo.scoredTPW;
		} else if (glo.tutoLevelId == 60) {
			scoredF = glo.scoredEPG;
		} else {
			scoredF = glo.scoredG;
		}
		
		// Width follows the tutorial text panel plus 3 bsL, and height is 30 bs. For example, a
		// panel width of 300 with bsL 10 gives bbw 330.
		float bbw = glo.tutoTextRect.width + 3 * glo.bsL;
		float bbh = 30 * glo.bs;
		Vector2 bbp;
		// Blocks the rest of the GUI while the score notice is shown. Every exit button
		// below also clears blockGUIF, so no path leaves input blocked.
		glo.blockGUIF = true;
		// When the text panel is shown, the notice sits beside it, on the side nearer the screen
		// centre. If the panel's centre is right of resX/2, the notice goes to its left at x - bs
		// - bbw; otherwise it goes to its right. In every case the bottom edge ends sp above the
		// bottom of the area. With titleSize 40, sp 5, resEPY 600 and bbh 300, y = 40 + 10 + 600 -
		// 300 - 5 = 345.
		if (glo.tutoTextF) {
			if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2 > (float)glo.resX / 2) {
				bbp = new Vector2 (glo.tutoTextRect.x - glo.bs - bbw, glo.titleSize + 2 * glo.sp + (float)glo.resEPY - bbh - glo.sp);
			} else {
				bbp = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.titleSize + 2 * glo.sp + (float)glo.resEPY - bbh - glo.sp);
			}
		} else {
			// Without a text panel, the notice is centred across resEPX, shifted right by sp.
			bbp = new Vector2 (glo.sp + (glo.resEPX - bbw) / 2, glo.titleSize + 2 * glo.sp + (float)glo.resEPY - bbh - glo.sp);
		}
		
		// Clears the other notices so the score notice is the only one drawn, including any
		// pending review prompt. tutoScoreNoticeF itself is left set.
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
		glo.tutoExerciseNoticeF = false;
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
		// Three layouts follow: productTag 17 or level 60, productTag 18 or level 71, and all
		// remaining cases.
		if (glo.productTag == 17 || glo.tutoLevelId == 60) {
			str = glo.guiName [571];
			str += "\n";
			str += "\n";
			str += glo.guiName [572] + ": " + glo.tutoMCQscoreT.ToString() + "%";
			// scoredF, as chosen above, decides between two sets of closing lines (573 to 576, or
			// 578 to 580).
			if (scoredF) {
				str += "\n";
				str += "\n";
				str += glo.guiName [573];
				str += "\n";
				str += "\n";
				str += glo.guiName [574];
				str += "\n";
				str += "\n";
				str += glo.guiName [575];
				str += "\n";
				str += glo.guiName [576];	
			} else {
				str += "\n";
				str += "\n";
				str += glo.guiName [578];
				str += "\n";
				str += "\n";
				str += glo.guiName [579];
				str += "\n";
				str += "\n";
				str += glo.guiName [580];
			}
			// An empty outer box forms the frame, and an inner box inset by 2 bs on each side
			// holds the text. With bbw 330 and bs 10, the inner width is 290.
			gstyle = (GUIStyle)"mdt6Text";
			GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle);
			GUI.Box (new Rect (bbp.x + 2 * glo.bs, bbp.y + 2 * glo.bs, bbw - 4 * glo.bs, bbh - 4 * glo.bs), str, gstyle);
			// This test reads scoredEPG directly, not scoredF. It decides between showing the
			// three-part dash-joined code with a link and close button, or a retry button.
			if (glo.scoredEPG) {
				gstyle = (GUIStyle)"mdt10Label";
				ssfs = glo.scoredEPGcode1.ToString() + "-" + glo.scoredEPGcode2 + "-" + glo.scoredEPGcode3.ToString();
				GUI.Label (new Rect (bbp.x + bbw / 2 - 9 * glo.bs, bbp.y + bbh - 6 * glo.bs - 8 * glo.sp, (float)(18 * glo.bs), (float)(3 * glo.bs)), ssfs, gstyle);
				gstyle = (GUIStyle)"mdt10Button";
				yts = glo.guiName [581];
				// The button is centred, 10 bs wide, and sits 3 bs plus 4 sp above the box bottom.
				// Clicking it opens the URL held in guiName[584] but leaves the notice open.
				if (GUI.Button (new Rect (bbp.x + bbw / 2 - 5 * glo.bs, bbp.y + bbh - 3 * glo.bs - 4 * glo.sp, (float)(10 * glo.bs), (float)(3 * glo.bs)), yts, gstyle)) {
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}
					// On non-mobile platforms in full-screen mode, this clears fullScreenAppF and
					// raises both reset flags for screen handling elsewhere, all before OpenURL is
					// called.
					if (glo.fullScreenAppF && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
						glo.fullScreenAppF = false;
						glo.resetScreen = true;
						glo.resetScreen2 = true;
					}
					string f = glo.guiName [584];
					Application.OpenURL (f);
				}
				// A square close button of side titleSize sits 2 sp inside the top-right corner.
				// Closing hands on to the end notice through KCendNoticeF.
				if (GUI.Button (new Rect (bbp.x + bbw - (float)glo.titleSize - 2 * glo.sp, bbp.y + 2 * glo.sp, (float)glo.titleSize, (float)glo.titleSize), closeIcon, (GUIStyle)"rsqButton")) {
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource> ().Play ();
					}
					glo.tutoScoreNoticeF = false;
					glo.blockGUIF = false;
					glo.KCendNoticeF = true;
				}	
			} else {
				// Not scored: the button closes the notice, sets reviewEPGF and tutoLevelId 60,
				// then calls tutoLevel. The flags are set before the call so they are in place
				// when it runs.
				gstyle = (GUIStyle)"mdt10Button";
				yts = glo.guiName [582];
				if (GUI.Button (new Rect (bbp.x + bbw / 2 - 5 * glo.bs, bbp.y + bbh - 3 * glo.bs - 4 * glo.sp, (float)(10 * glo.bs), (float)(3 * glo.bs)), yts, gstyle)) {
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
					glo.tutoScoreNoticeF = false;
					glo.blockGUIF = false;
					glo.reviewEPGF = true;
					glo.tutoLevelId = 60;
					tutoPA.tutoLevel ();
				}
			}		
		} else if (glo.productTag == 18 || glo.tutoLevelId == 71) {
			// This layout shows only the heading text, with no score line, and then follows the
			// same link, close and retry pattern using the CSP flags and level 71.
			str = glo.guiName [571];
			gstyle = (GUIStyle)"mdt6Text";
			GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle); 
			GUI.Box (new Rect (bbp.x + 2 * glo.bs, bbp.y + 2 * glo.bs, bbw - 4 * glo.bs, bbh - 4 * glo.bs), str, gstyle);
			if (glo.scoredCSP) {
				gstyle = (GUIStyle)"mdt10Label";
				ssfs = glo.scoredCSPcode1.ToString () + "-" + glo.scoredCSPcode2 + "-" + glo.scoredCSPcode3.ToString ();
				GUI.Label (new Rect (bbp.x + bbw / 2 - 9 * glo.bs, bbp.y + bbh - 6 * glo.bs - 8 * glo.sp, (float)(18 * glo.bs), (float)(3 * glo.bs)), ssfs, gstyle);
				gstyle = (GUIStyle)"mdt10Button";
				yts = glo.guiName [581];
				if (GUI.Button (new Rect (bbp.x + bbw / 2 - 5 * glo.bs, bbp.y + bbh - 3 * glo.bs - 4 * glo.sp, (float)(10 * glo.bs), (float)(3 * glo.bs)), yts, gstyle)) {
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}
					if (glo.fullScreenAppF && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
						glo.fullScreenAppF = false;
						glo.resetScreen = true;
						glo.resetScreen2 = true;
					}
					string f = glo.guiName [584];
					Application.OpenURL (f);
				}				
				if (GUI.Button (new Rect (bbp.x + bbw - (float)glo.titleSize - 2 * glo.sp, bbp.y + 2 * glo.sp, (float)glo.titleSize, (float)glo.titleSize), closeIcon, (GUIStyle)"rsqButton")) {					
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource> ().Play ();
					}
					glo.tutoScoreNoticeF = false;
					glo.blockGUIF = false;
					glo.KCendNoticeF = true;
				}	
			} else {
				gstyle = (GUIStyle)"mdt10Button";
				yts = glo.guiName [582];
				if (GUI.Button (new Rect (bbp.x + bbw / 2 - 5 * glo.bs, bbp.y + bbh - 3 * glo.bs - 4 * glo.sp, (float)(10 * glo.bs), (float)(3 * glo.bs)), yts, gstyle)) {
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
					glo.tutoScoreNoticeF = false;
					glo.blockGUIF = false;
					glo.reviewCSPF = true;
					glo.tutoLevelId = 71;
					tutoPA.tutoLevel ();
				}
			}		
		} else {
			// The default layout has a heading and the total score with " %". If the score was not
			// reached, an extra line follows after three newlines.
			str = glo.guiName [379];
			str += "\n";
			str += "\n";
			str += glo.guiName [382] + ": " + glo.tutoMCQscoreT.ToString () + " %";
			if (!scoredF) {
				str += "\n";
				str += "\n";
				str += "\n";
				str += glo.guiName [485];
			}
			// Level 57 adds a breakdown of three question scores and seven parameter scores, each
			// out of 10. Wherever a parameter score is 0, the expected value and its tolerance are
			// appended in brackets.
			if (glo.tutoLevelId == 57) {
				str += "\n";
				str += "\n";
				str += glo.guiName [380] + " #1: " + glo.tutoMCQscoreQ1.ToString () + "/10";
				str += "\n";
				str += glo.guiName [380] + " #2: " + glo.tutoMCQscoreQ2.ToString () + "/10";
				str += "\n";
				str += glo.guiName [380] + " #3: " + glo.tutoMCQscoreQ3.ToString () + "/10";
				str += "\n";
				str += glo.guiName [480] + ": " + glo.tutoTPWtipScore.ToString () + "/10";
				if (glo.tutoTPWtipScore == 0) {
					str += "  (" + glo.guiName [391] + ": " + glo.guiName [481] + ")";
				}
				str += "\n";
				str += glo.guiName [99] + ": " + glo.tutoTPWrateScore.ToString () + "/10";
				if (glo.tutoTPWrateScore == 0) {
					// The expected rate is printed as stored, without the one-decimal rounding
					// used for the voltage and millivolt values below.
					str += "  (" + glo.guiName [391] + ": " + glo.tutoTPWrateC.ToString ()+" ±5ppm)";
				}
				str += "\n";
				str += glo.guiName [323] + ": " + glo.tutoTPWmodeScore.ToString () + "/10";
				if (glo.tutoTPWmodeScore == 0) {
					str += "  (" + glo.guiName [391] + ":  VVI)";
				}
				str += "\n";
				str += glo.guiName [389] + ": " + glo.tutoTPWpthreshScore.ToString () + "/10";
				// Rounds the expected value to one decimal place. For example, 2.37 becomes 23.7,
				// RoundToInt gives 24, and dividing by 10 gives 2.4.
				float ptc = (Mathf.RoundToInt (10 * glo.tutoTPWpthreshC)) / 10.0f;
				if (glo.tutoTPWpthreshScore == 0) {
					str += "  (" + glo.guiName [391] + ": " +ptc.ToString()+ " ±0.4V)";
				}
				str += "\n";
				str += glo.guiName [100] + ": " + glo.tutoTPWpoutScore.ToString () + "/10";
				ptc = (Mathf.RoundToInt (10 * glo.tutoTPWpoutC)) / 10.0f;
				if (glo.tutoTPWpoutScore == 0) {
					str += "  (" + glo.guiName [391] + ": " +ptc.ToString()+ " ±0.4V)";
				}
				str += "\n";
				str += glo.guiName [390] + ": " + glo.tutoTPWsthreshScore.ToString () + "/10";
				ptc = (Mathf.RoundToInt (10 * glo.tutoTPWsthreshC)) / 10.0f;
				if (glo.tutoTPWsthreshScore == 0) {
					str += "  (" + glo.guiName [391] + ": " + ptc.ToString()+ " ±2mV)";
				}
				str += "\n";
				str += glo.guiName [101] + ": " + glo.tutoTPWpsenseScore.ToString () + "/10";
				ptc = (Mathf.RoundToInt (10 * glo.tutoTPWpsenseC)) / 10.0f;
				if (glo.tutoTPWpsenseScore == 0) {
					str += "  (" + glo.guiName [391] + ": " + ptc.ToString()+ " ±2mV)";
				}
			}
			// This layout uses a different box style from the two product-specific layouts above.
			gstyle = (GUIStyle)"sjmopR1Box";
			GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle);
			GUI.Box (new Rect (bbp.x + 2 * glo.bs, bbp.y + 2 * glo.bs, bbw - 4 * glo.bs, bbh - 4 * glo.bs), str, gstyle);
			// Levels 57 and 22 get a 6 bs by 2 bs button centred 4 bs above the bottom. It leads
			// to one of three follow-on notices. Other levels get a continue button instead.
			if (glo.tutoLevelId == 57 || glo.tutoLevelId == 22) {
				if (scoredF) {
					// Scored, but productTag 15 or a trial: the button uses the "i" style and
					// tooltip 144, and clicking it raises the not-valid notice instead of the CPD
					// form.
					if (glo.productTag == 15 || glo.trialF) {
						gstyle = (GUIStyle)"lorritraButton1i";
						rrs = glo.guiName [444];
						gcont = new GUIContent (rrs, glo.toolTipName [144]);
						if (GUI.Button (new Rect (bbp.x + bbw / 2 - 3 * glo.bs, bbp.y + bbh - 4 * glo.bs, (float)(6 * glo.bs), (float)(2 * glo.bs)), gcont, gstyle)) {
							if (glo.sounds) {
								mark.snd3.GetComponent<AudioSource> ().Play ();
							}
							glo.cpdNotValidNoticeF = true;
							glo.blockGUIF = false;
							glo.tutoScoreNoticeF = false;		
						}
					} else {					
						// Scored and eligible: the button opens the CPD form through cpdGUIF. If
						// the text panel is open, it clears tutoTextF and then calls
						// textWindowAction(true).
						gstyle = (GUIStyle)"lorritraButton1";
						rrs = glo.guiName [444];
						gcont = new GUIContent (rrs, glo.toolTipName [143]);
						if (GUI.Button (new Rect (bbp.x + bbw / 2 - 3 * glo.bs, bbp.y + bbh - 4 * glo.bs, (float)(6 * glo.bs), (float)(2 * glo.bs)), gcont, gstyle)) {
							if (glo.sounds) {
								mark.snd2.GetComponent<AudioSource>().Play();
							}
							glo.cpdGUIF = true;
							glo.blockGUIF = false;
							glo.tutoScoreNoticeF = false;
							if (glo.tutoTextF) {
								glo.tutoTextF = false;
								tutoA.textWindowAction (true);
							}	
						}
					}		
				} else {
					// Not scored: the same label uses the "i" style, and clicking it raises the
					// bad-score notice.
					gstyle = (GUIStyle)"lorritraButton1i";
					rrs = glo.guiName [444];
					gcont = new GUIContent (rrs, glo.toolTipName [144]);
					if (GUI.Button (new Rect (bbp.x + bbw / 2 - 3 * glo.bs, bbp.y + bbh - 4 * glo.bs, (float)(6 * glo.bs), (float)(2 * glo.bs)), gcont, gstyle)) {
						if (glo.sounds) {
							mark.snd3.GetComponent<AudioSource> ().Play ();
						}
						glo.cpdBadScoreNoticeF = true;
						glo.blockGUIF = false;
						glo.tutoScoreNoticeF = false;	
					}
				}			
			} else {
				// Until the review prompt has been seen, the label gains a second line and the
				// button doubles to 8 bs, centred at bbw/2 - mw2/2. With bs 10, that puts the left
				// edge 40 left of centre.
				if (!glo.reviewedF) {
					yts = glo.guiName [328] + "\n" + glo.guiName [307];
					mw2 = 8 * glo.bs;
				} else {
					yts = glo.guiName [328];
					mw2 = 4 * glo.bs;
				}
				gcont = new GUIContent (yts);
				gstyle = (GUIStyle)"lorritraButton1";
				if (GUI.Button (new Rect (bbp.x + bbw / 2 - mw2 / 2, bbp.y + bbh - 4 * glo.bs, mw2, (float)(2 * glo.bs)), gcont, gstyle)) {
					if (glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}				
					glo.tutoScoreNoticeF = false;
					// When not yet reviewed, blockGUIF stays set because input moves straight on
					// to the review notice. Otherwise, input is released.
					if (!glo.reviewedF) {
						glo.reviewNoticeF = true;
					} else {
						glo.blockGUIF = false;
					}			
				}
			}	
		}	
	}
	/// <summary>
	/// Shows the review prompt, or for some products or levels goes straight to the feedback form;
	/// clicking opens a store URL or the feedback form.
	/// </summary>
	public void reviewNotice ()
	{
		// Blocks input and hides the image and ECG windows. The MPP flag is cleared before
		// actionECGwindowMPP runs.
		glo.blockGUIF = true;
		glo.imgWindowF = false;
		glo.ecgWindowF = false;
		if(glo.ecgWindowMPPF){
			glo.ecgWindowMPPF = false;
			tutoA.actionECGwindowMPP ();
		}
		
		// In paPESepg mode, each pace wire that exists is hidden through its own hide flag. The
		// matching show flags are raised when the prompt is clicked.
		if (glo.paPESepg) {
			if (glo.paceWire1F) {
				glo.hidePaceWire1F = true;
			}
			if (glo.paceWire2F) {
				glo.hidePaceWire2F = true;
			}
		}
		
		// Clears the other notices, including the score notice. reviewNoticeF itself is left set.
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
		glo.cpdGUIF = false;
		glo.cpdNoticeF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;
		string str;
		string nstr;
		float bbw;
		float bbh;	
		// For productTag 10, 11 and 16, iPhone gets text 425 and every other platform gets 424.
		// Beside an open, unminimised text panel, the width fills what remains of resEPX after the
		// panel and 5 bsL; otherwise it is 22 bs.
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			if (Application.platform == RuntimePlatform.Android) {
				str = glo.guiName [424];
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				str = glo.guiName [425];
			} else {
				str = glo.guiName [424];
			}
			if (glo.tutoTextF && !glo.tutoTextMinF) {			
				bbw = glo.resEPX - glo.tutoTextRect.width - 5 * glo.bsL;
			} else {
				bbw = 22 * glo.bs;
			}
			bbh = 16 * glo.bs;
			gstyle = (GUIStyle)"sjmopR2bBox";
		} else if (glo.productTag == 17 || glo.tutoLevelId == 60 ||glo.productTag == 18 || glo.tutoLevelId == 71) {
			str = glo.guiName [422];			
			bbw = 22 * glo.bs;
			bbh = 16 * glo.bs;
			gstyle = (GUIStyle)"sjmopR2Box";
			glo.reviewNoticeF = false;
			glo.feedbackStr = "";
			glo.feedbackF = true;
		} else {
			str = glo.guiName [422];
			bbw = 22 * glo.bs;
			bbh = 16 * glo.bs;
			gstyle = (GUIStyle)"sjmopR2Box";			
		} 
		
		// This is the negation of the test above, so only the first and last branches draw
		// anything.
		if (glo.productTag != 17 && glo.tutoLevelId != 60 &&glo.productTag != 18 && glo.tutoLevelId != 71) {
			Vector2 bbp;
			// The ECG, EGM and CSP tutorial views centre the prompt in the area. An open text
			// panel places it beside the panel and aligned to the panel's top. Otherwise it is
			// centred across resX.
			if (glo.tuto12ECGF || glo.tuto13EGMF || glo.tuto15CSPF) {
				bbp = new Vector2 (glo.sp + (float)glo.resEPX / 2 - bbw / 2, glo.titleSize + 2 * glo.sp + (float)glo.resEPY / 2 - bbh / 2);
			} else if (glo.tutoTextF && !glo.tutoTextMinF) {
				if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2 > (float)glo.resX / 2) {
					bbp = new Vector2 (glo.tutoTextRect.x - glo.bs - bbw, glo.tutoTextRect.y);
				} else {
					bbp = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
				}
			} else {
				bbp = new Vector2 ((float)(glo.resX - bbw) / 2, glo.titleSize + 2 * glo.sp + (float)(glo.resEPY - bbh) / 2);
			}
			GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle);
			// The whole inset area is one button, so a click anywhere on it dismisses the prompt.
			if (GUI.Button (new Rect (bbp.x + glo.bs, bbp.y + glo.bs, bbw - 2 * glo.bs, bbh - 2 * glo.bs), str, gstyle)) {
				if (glo.sounds) {
					mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				// productTag 10, 11 and 16 each mark the prompt as reviewed, release input and
				// open a platform-specific URL; Android and other non-iPhone platforms share the
				// first entry of each pair. Any other product opens the feedback form without
				// setting reviewedF or clearing blockGUIF.
				if (glo.productTag == 10) {
					glo.reviewNoticeF = false;
					glo.reviewedF = true;
					glo.blockGUIF = false;
					if (Application.platform == RuntimePlatform.Android) {
						nstr = glo.guiName [430];
					} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						nstr = glo.guiName [431];
					} else {
						nstr = glo.guiName [430];
					}
					Application.OpenURL (nstr);			
				} else if (glo.productTag == 11) {
					glo.reviewNoticeF = false;
					glo.reviewedF = true;
					glo.blockGUIF = false;
					if (Application.platform == RuntimePlatform.Android) {
						nstr = glo.guiName [428];
					} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						nstr = glo.guiName [429];
					} else {
						nstr = glo.guiName [428];
					}
					Application.OpenURL (nstr);	
				} else if (glo.productTag == 16) {
					glo.reviewNoticeF = false;
					glo.reviewedF = true;
					glo.blockGUIF = false;
					if (Application.platform == RuntimePlatform.Android) {
						nstr = glo.guiName [426];
					} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
						nstr = glo.guiName [427];
					} else {
						nstr = glo.guiName [426];
					}
					Application.OpenURL (nstr);	
				} else {
					glo.reviewNoticeF = false;
					glo.feedbackStr = "";
					glo.feedbackF = true;
				}
				
				// Shows again the pace wires that were hidden when the prompt opened.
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
	}
	/// <summary>
	/// Full-area CPD notice. It closes menus and windows, then closes the text panel, which the
	/// click may reopen.
	/// </summary>
	public void cpdNotice ()
	{
		string str;
		// Fills the area less 4 bsL in each direction. For example, a resEPX of 1000 with bsL 10
		// gives a width of 960.
		float bbw = glo.resEPX - 4 * glo.bsL;
		float bbh = glo.resEPY - 4 * glo.bsL;
		glo.blockGUIF = true;
		glo.pathoMenuF = false;
		glo.tutoTmenuF = false;
		// Resets tutoMenuMode to -1 along with hiding both menus.
		glo.tutoMenuMode = -1;
		glo.imgWindowF = false;
		glo.ecgWindowF = false;
		
		if(glo.ecgWindowMPPF){
			glo.ecgWindowMPPF = false;
			tutoA.actionECGwindowMPP ();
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
		glo.feedbackThankNoticeF = false;
		glo.aboutF = false;
		glo.incorrectLoginF = false;
		glo.reviewNoticeF = false;
		glo.cpdGUIF = false;
		glo.cpdErrorNoticeF = false;
		glo.cpdThankNoticeF = false;
		glo.cpdNotValidNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;
		
		// Closes the text panel with textWindowAction(false) so the notice can cover the area.
		if (glo.tutoTextF) {
			glo.tutoTextF = false;
			tutoA.textWindowAction (false);
		}

		// Centred across resX, and vertically within the area below the title.
		Vector2 bbp = new Vector2 ((float)(glo.resX - bbw) / 2, glo.titleSize + 2 * glo.sp + (float)(glo.resEPY - bbh) / 2);
		str = "\n";
		// The heading depends on product or level: productTag 16 or level 57, productTag 11 or
		// level 22, or else two pathoName entries joined with " & ".
		if (glo.productTag == 16 || glo.tutoLevelId == 57) {
			str += glo.guiName [322];
			str += "\n";
			str += "\n";
			str += glo.guiName [435];
		} else if (glo.productTag == 11 ||glo.tutoLevelId == 22) {
			str += glo.guiName [336];
			str += "\n";
			str += "\n";
			str += glo.guiName [434];
		} else {
			str += glo.pathoName [49] + " & " + glo.pathoName [14];
			str += "\n";
			str += "\n";
			str += glo.guiName [412];
		}
		str += "\n";
		str += "\n";
		str += "\n";
		str += glo.guiName [36];
		// The listed products and levels use the RL3 style; all others use R3.
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16 || glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
			gstyle = (GUIStyle)"sjmopRL3Box";
		} else {
			gstyle = (GUIStyle)"sjmopR3Box";
		}
		gcont = new GUIContent (str, cpdIcon);
		GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle);
		if (GUI.Button (new Rect (bbp.x + glo.bs, bbp.y + glo.bs, bbw - 2 * glo.bs, bbh - 2 * glo.bs), gcont, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			// On dismissal, the text panel reopens unless it is already open or the guiEPp or
			// tuto12ECGF view is active.
			if(!glo.tutoTextF && !glo.guiEPp && !glo.tuto12ECGF){
				glo.tutoTextF = true;
				tutoA.textWindowAction (true);
			}
			glo.cpdNoticeF = false;
			glo.blockGUIF = false;
			if (glo.productTag == 11 || glo.productTag == 16) {
				glo.voiceCPDStop = true;
			}
			// The follow-on notice is the not-valid notice for trials or productTag 15. It is the
			// scored-not-submitted notice when level 22 or 57 was scored but its result was not
			// submitted. Otherwise nothing follows and input is free.
			if (glo.trialF || glo.productTag == 15) {
				glo.cpdNotValidNoticeF = true;
			} else if ((glo.tutoLevelId == 22 && glo.scoredAF && !glo.submittedAF)||(glo.tutoLevelId == 57 && glo.scoredTPW && !glo.submittedTPW)){
				glo.cpdScoredNotSubmittedF = true;
			}
		}
		// This runs on every call, not only on click. For productTag 11 or 16, a pending
		// voiceAtCPD stops the text and action voices and starts the CPD voice once, because
		// voiceAtCPD is cleared straight after.
		if (glo.productTag == 11 || glo.productTag == 16) {
			if (glo.voiceAtCPD) {
				glo.voiceTextStop = true;
				glo.voiceActStop = true;
				glo.voiceCPDStart = true;
				glo.voiceAtCPD = false;
			}
		}
	}
	
	/// <summary>
	/// Thank-you notice after a CPD submission; clicking it leads to the review prompt if that has
	/// not yet been seen.
	/// </summary>
	public void cpdThankNotice ()
	{
		// Clears the other notices; cpdThankNoticeF itself is left set.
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
		glo.cpdNotValidNoticeF = false;
		glo.cpdBadScoreNoticeF = false;
		glo.cpdExistNoticeF = false;
		glo.cpdScoredNotSubmittedF = false;
		glo.resLimitNoticeF = false;

		string str;
		float bbw;
		float bbh;
		Vector2 bbp;
		// Beside an open, unminimised text panel, the width is what remains of resEPX after the
		// panel and 2 bsL, aligned to the panel's top. Otherwise the notice is 30 by 26 bs and
		// centred in the area.
		if (glo.tutoTextF && !glo.tutoTextMinF) {
			bbw = glo.resEPX - glo.tutoTextRect.width - 2 * glo.bsL;
			bbh = 26 * glo.bs;
			if (glo.tutoTextRect.x + glo.tutoTextRect.width / 2 > (float)glo.resX / 2) {
				bbp = new Vector2 (glo.tutoTextRect.x - glo.bs - bbw, glo.tutoTextRect.y);
			} else {
				bbp = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.bs, glo.tutoTextRect.y);
			} 
		} else {
			bbw = 30 * glo.bs;
			bbh = 26 * glo.bs;
			bbp = new Vector2 (glo.sp + (glo.resEPX - bbw) / 2, glo.titleSize + 2 * glo.sp + (glo.resEPY - bbh) / 2);
		}
		str = "\n";
		// The heading follows product or level. If none match, the text begins with only a
		// newline.
		if(glo.productTag == 11 || glo.tutoLevelId == 22){
			str += glo.guiName [336];
		} else if(glo.productTag == 16 || glo.tutoLevelId == 57){
			str += glo.guiName [322];
		} else if(glo.productTag == 17 || glo.tutoLevelId == 60){
			str += glo.guiName [483];
		} else if(glo.productTag == 18 || glo.tutoLevelId == 71){
			str += glo.guiName [616];
		}
		str += "\n";
		str += "\n";
		str += glo.guiName [436];
		str += "\n";
		str += "\n";
		str += "\n";
		str += glo.guiName [437];
		str += "\n";
		str += "\n";
		str += "\n";
		str += glo.guiName [36];
		// productTag 10, 11 and 16 use the R2b box style, as the review prompt does for them.
		if (glo.productTag == 10 || glo.productTag == 11 || glo.productTag == 16) {
			gstyle = (GUIStyle)"sjmopR2bBox";
		} else {
			gstyle = (GUIStyle)"sjmopR2Box";
		}
		GUI.Box (new Rect (bbp.x, bbp.y, bbw, bbh), "", gstyle);
		gcont = new GUIContent (str, cpdIcon);
		if (GUI.Button (new Rect (bbp.x + glo.bs, bbp.y + glo.bs, bbw - 2 * glo.bs, bbh - 2 * glo.bs), gcont, gstyle)) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			glo.cpdThankNoticeF = false;
			// Until reviewed, input stays blocked and moves on to the review prompt. Otherwise,
			// input is released.
			if (!glo.reviewedF) {
				glo.reviewNoticeF = true;
			} else {
				glo.blockGUIF = false;
			}
		}
	}
}
