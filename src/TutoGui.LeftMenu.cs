/*
 * Draws a horizontal row of square toolbar buttons at the top-left during an IMGUI pass: main
 * menu, text window, an optional login button, an optional purchase button, voice, language, and a
 * trailing label. A single cursor `cor` moves right by one button width plus spacing before each
 * later slot, so the slots that appear decide where the following ones sit. Each button reads and
 * toggles flags on the shared `glo` object and plays `mark.snd2` or `mark.snd3` when it opens or
 * closes something. Open menus are drawn by calling mainMenu and languageMenu in the same pass,
 * and they close on a mouse-down outside their stored rectangles. While blocking flags are set,
 * most buttons are drawn with grey icons and their clicks do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class TutoGui : MonoBehaviour {

	/// <summary>
	/// Uses GUI.Button and Event.current, so it must run inside an OnGUI pass; it is redrawn and
	/// re-evaluated on every GUI event.
	/// </summary>
	public void leftMenuGUI() {

		// The page count is only used by the voice slot, to work out `oh`, the page index below
		// which the voice toggle is offered.
		int	np = tutoPA.nofPages();
		int	oh = 0;
		
		Vector2 cor;

		// On iPhone models the row starts two button widths further right; with sp=10 and
		// titleSize=40, x is 130 instead of 50.
		if (glo.devModel.Contains("iPhone")) {
			cor	= new Vector2(glo.sp + 3*glo.titleSize, glo.sp);
		} else {
			cor = new Vector2(glo.sp + glo.titleSize, glo.sp);
		}
		
		// While the GUI is blocked, or an ECG test or quiz is showing, the main-menu slot is a
		// grey button whose click is ignored. It is drawn only when productTag is neither 17 nor
		// 18 and tutoLevelId is neither 60 nor 71.
		if (glo.blockGUIF || glo.ecgTestShowF || glo.quizF) {
			if (glo.productTag != 17 &&	glo.tutoLevelId != 60) {
				if (glo.productTag != 18 && glo.tutoLevelId != 71) {
					gcont = new GUIContent(mainMenuIcon_g, glo.toolTipName[146]);
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
					}
				}
			}
		} else {
			
			// For product 17 or 18 or level 60 or 71, the icon follows only brightF. Otherwise a
			// highlighted variant marks the open menu.
			if (glo.productTag == 17 ||	glo.tutoLevelId == 60  ||
				glo.productTag == 18 ||         glo.tutoLevelId == 71) {
				
				if (glo.brightF) {
					gcont = new GUIContent(mdtMenuIcon_w, glo.toolTipName[146]);
				} else {
					gcont = new GUIContent(mdtMenuIcon_b, glo.toolTipName[146]);
				}

			} else {
				if (glo.mainMenuF) {
					if (glo.brightF) {
						gcont = new GUIContent(mainMenuIcon_r, glo.toolTipName[146]);
					} else {
						gcont = new GUIContent(mainMenuIcon_y, glo.toolTipName[146]);
					}
				} else {
					if (glo.brightF) {
						gcont = new GUIContent(mainMenuIcon_b, glo.toolTipName[146]);
					} else {
						gcont = new GUIContent(mainMenuIcon_w, glo.toolTipName[146]);
					}
				}
			}
			if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				
				glo.mainMenuF = !glo.mainMenuF;
				
				if (glo.sounds) {
					if (glo.mainMenuF) {
						mark.snd2.GetComponent<AudioSource>().Play();
					} else {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
				
				// Opening the main menu closes the language, pathology and tutorial menus. With
				// paPESepg set, each active pace wire is asked to hide, and the closing branch
				// below asks it to show again.
				if (glo.mainMenuF) {
					glo.languageMenuF	= false;
					glo.pathoMenuF      = false;
					
					glo.tutoTmenuF		= false;
					glo.tutoMenuMode	= -1;
					
					if (glo.paPESepg) {
						if (glo.paceWire1F) {
							glo.hidePaceWire1F = true;
						}
						if (glo.paceWire2F) {
							glo.hidePaceWire2F = true;
						}
					}
					
				} else {
					glo.medInfoMenuF	= false;
					
					glo.tutoTmenuF		= false;
					glo.tutoMenuMode	= -1;
					
					glo.languageMenuF = false;
					glo.epgSingleChaptersF = false;
					glo.epgDualChaptersF = false;
					glo.epgCasesF = false;
					glo.epgAdditionalF = false;
					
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
		// The menu body is skipped while any random or purchase notice is up, but the
		// outside-click check below still runs and can close the menu.
		if (glo.mainMenuF) {
			if (!glo.rndNoticeF &&
				!glo.purchaseNoticeF &&
				!glo.purchaseNoticePACF &&
				!glo.purchaseNoticeCEPF &&
				!glo.purchaseNoticePROF) {
				
				mainMenu();
			}
			
			if (glo.productTag == 17 ||	glo.tutoLevelId == 60   ||
				glo.productTag == 18 ||         glo.tutoLevelId == 71) {
			
				// In this product group only the main-menu rectangle counts, so a mouse-down
				// anywhere else closes the menu and its EPG submenus and re-shows active pace
				// wires.
				if (Event.current.type == EventType.MouseDown) {
					if (!glo.mainMenuRect.Contains(Event.current.mousePosition)) {
						glo.mainMenuF = false;
						
						glo.languageMenuF = false;
						glo.epgSingleChaptersF = false;
						glo.epgDualChaptersF = false;
						glo.epgCasesF = false;
						glo.epgAdditionalF = false;
						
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
			} else {
				// For products 11 and 16, clicks inside the language or med-info rectangles also
				// keep the menus open. A click outside all three closes the main, language and
				// med-info menus together.
				if (glo.productTag == 11 || glo.productTag == 16) {
				
					if (Event.current.type == EventType.MouseDown) {
						if (!glo.mainMenuRect.Contains(Event.current.mousePosition)		&&
							!glo.languageMenuRect.Contains(Event.current.mousePosition)		&&
							!glo.medInfoMenuRect.Contains(Event.current.mousePosition)) {
							
							glo.mainMenuF = false;
							
							glo.languageMenuF = false;
							glo.medInfoMenuF = false;
						}
					}
				} else {
					// The remaining products also treat both tutorial-menu rectangles as inside.
					// Closing here also resets tutoMenuMode to -1.
					if (Event.current.type == EventType.MouseDown) {
						if (!glo.mainMenuRect.Contains(Event.current.mousePosition) &&
							!glo.languageMenuRect.Contains(Event.current.mousePosition) &&
							!glo.medInfoMenuRect.Contains(Event.current.mousePosition) &&
							!glo.tutoMenuRect.Contains(Event.current.mousePosition) &&
							!glo.tutoSubMenuRect.Contains(Event.current.mousePosition)) {
								
							glo.mainMenuF = false;
							
							glo.languageMenuF = false;
							glo.medInfoMenuF = false;
							
							glo.tutoTmenuF		= false;
							glo.tutoMenuMode	= -1;
						}
					}
				}
			}
		}
		
		// The cursor advances even when the main-menu slot drew nothing, so the text button keeps
		// its position and an empty gap is left.
		cor.x += (glo.titleSize + glo.sp);
		
		// Besides the general blocking flags, the text button is also greyed when guiEPp is set on
		// levels below 59.
		if (glo.blockGUIF || glo.ecgTestShowF || glo.quizF ||
		    (glo.guiEPp && glo.tutoLevelId < 59)) {

			if (glo.productTag != 17 &&	glo.tutoLevelId != 60) {
				if (glo.productTag != 18 && glo.tutoLevelId != 71) {
					gcont = new GUIContent(textIcon_g, glo.toolTipName[145]);
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
					}
				}
			}
		} else {
			if (glo.productTag == 17 ||	glo.tutoLevelId == 60  ||
				glo.productTag == 18 ||         glo.tutoLevelId == 71) {
				
				if (glo.brightF) {
					gcont = new GUIContent(mdtTextIcon_w, glo.toolTipName[145]);
				} else {
					gcont = new GUIContent(mdtTextIcon_b, glo.toolTipName[145]);
				}
			} else {
				if (glo.tutoTextF) {
					if (glo.brightF) {
						gcont = new GUIContent(textIcon_r, glo.toolTipName[145]);
					} else {
						gcont = new GUIContent(textIcon_y, glo.toolTipName[145]);
					}
				} else {
					if (glo.brightF) {
						gcont = new GUIContent(textIcon_b, glo.toolTipName[145]);
					} else {
						gcont = new GUIContent(textIcon_w, glo.toolTipName[145]);
					}
				}
			}
			if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
				
				glo.tutoTextF = !glo.tutoTextF;
					
				if (glo.sounds) {
					if (glo.tutoTextF) {
						mark.snd2.GetComponent<AudioSource>().Play();
					} else {
						mark.snd3.GetComponent<AudioSource>().Play();
					}
				}
					
				// After tutoTextF flips, textWindowAction(true) is called.
				tutoA.textWindowAction(true);
			}
		}

		// The login slot exists only with ipPassF or product 15. It is shown on macOS, Windows and
		// WebGL players, and on iPhone or Android only when lockTag is 2. The cursor advances only
		// when this slot is shown.
		if (glo.ipPassF || glo.productTag == 15) {
			if (Application.platform == RuntimePlatform.OSXPlayer  ||
				Application.platform == RuntimePlatform.WindowsPlayer  ||
				Application.platform == RuntimePlatform.WebGLPlayer  ||
				(Application.platform == RuntimePlatform.IPhonePlayer && glo.lockTag == 2) ||
				(Application.platform == RuntimePlatform.Android  && glo.lockTag == 2)) {
				
				cor.x += (glo.titleSize + glo.sp);
					
				if (glo.blockGUIF) {
					gcont = new GUIContent(loginIcon_g, glo.toolTipName[147]);
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize),
								   gcont, "rsqButton")) {
					}
				} else {
					if (glo.starterSplashF) {
						if (glo.brightF) {
							gcont = new GUIContent(loginIcon_r, glo.toolTipName[147]);
						} else {
							gcont = new GUIContent(loginIcon_y, glo.toolTipName[147]);
						}
					} else {
						if (glo.brightF) {
							gcont = new GUIContent(loginIcon_b, glo.toolTipName[147]);
						} else {
							gcont = new GUIContent(loginIcon_w, glo.toolTipName[147]);
						}
					}
					// This button plays only the opening sound, because it never toggles a flag
					// off.
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
							
						if (glo.sounds) {
							mark.snd2.GetComponent<AudioSource>().Play();
						}
	
						// ipPassF wins over product 15: it requests the IP-pass login instead of
						// clearing loggedinF. Both paths raise starterSplashF, which also switches
						// this icon to its highlighted variant.
						if (glo.ipPassF) {
							glo.ipPassLoginF = true;
						} else if (glo.productTag == 15) {
							glo.loggedinF = false;
						}
						glo.starterSplashF = true;
					}
				}
			}
		}
		
		// The purchase slot appears only for product 1 and shows the text "$" in every state,
		// whatever inAppGuiF or brightF hold.
		if (glo.productTag == 1) {
				
			cor.x += (glo.titleSize + glo.sp);
				
			if (glo.blockGUIF) {
				gcont = new GUIContent("$", glo.toolTipName[156]);
				if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize),
							   gcont, "rsqButton")) {
				}
			} else {
				if (glo.inAppGuiF) {
					if (glo.brightF) {
						gcont = new GUIContent("$", glo.toolTipName[156]);
					} else {
						gcont = new GUIContent("$", glo.toolTipName[156]);
					}
				} else {
					if (glo.brightF) {
						gcont = new GUIContent("$", glo.toolTipName[156]);
					} else {
						gcont = new GUIContent("$", glo.toolTipName[156]);
					}
				}
				if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
					glo.inAppGuiF = !glo.inAppGuiF;
						
					// Closing the purchase GUI calls resetInApp before the sound plays.
					if (!glo.inAppGuiF) {
						resetInApp();
					}
						
					if (glo.sounds) {
						if (glo.inAppGuiF) {
							mark.snd2.GetComponent<AudioSource>().Play();
						} else {
							mark.snd3.GetComponent<AudioSource>().Play();
						}
					}
				}
			}
		}
			
		// The voice slot needs languageId 0 and an internet connection. In this product group the
		// cursor advances even when blockGUIF hides the button, leaving a gap.
		if (glo.productTag == 17 ||	glo.tutoLevelId == 60  ||
			glo.productTag == 18 ||         glo.tutoLevelId == 71) {
			
			if (glo.languageId == 0 && !glo.noInternetF) {
				cor.x += (glo.titleSize + glo.sp);
				if (!glo.blockGUIF) {
					if (!glo.sounds) {
						gcont = new GUIContent(mdtVoiceIcon_g, glo.toolTipName[142]);
						gstyle = "rsqButton";
						if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle)) {
						}
					} else {
						// The toggle is drawn only for a non-empty text body and a page below
						// `oh`. For product 17 or level 60, `oh` is np-20, so np=30 offers voice
						// on pages 0 to 9; other pages draw nothing in this slot.
						if (glo.tutoTextBody != "") {
							if (glo.productTag == 17 || glo.tutoLevelId == 60) {
								oh = np - 20;
							} else {
								oh = np;
							}
							if (glo.tutoPageId < oh) {
								// voiceAtStart turns voice on at the first qualifying draw, asks
								// the action and CPD voices to stop and the text voice to start,
								// then clears itself so this runs once per setting.
								if (glo.voiceAtStart) {
									glo.voiceF = true;
									glo.voiceActStop = true;
									glo.voiceCPDStop = true;
									glo.voiceTextStart = true;
									glo.voiceAtStart = false;
								}
								if (glo.voiceF) {
									gcont = new GUIContent(mdtVoiceIcon_y, glo.toolTipName[142]);
								} else {
									gcont = new GUIContent(mdtVoiceIcon_b, glo.toolTipName[142]);
								}
								gstyle = "rsqButton";
								if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle)) {
										
									glo.voiceF = !glo.voiceF;
									if (glo.voiceF) {
										mark.snd2.GetComponent<AudioSource>().Play();
									} else {
										mark.snd3.GetComponent<AudioSource>().Play();
									}
									// Any toggle stops the text and action voices, and text speech
									// restarts only when voice was switched on, so turning voice
									// on restarts reading from the current text.
									glo.voiceTextStop = true;
									glo.voiceActStop = true;
									if (glo.voiceF) {
										glo.voiceTextStart = true;
									}
								}
							}
						}
					}
				}
			}
		} else {
			if (glo.languageId == 0 && !glo.noInternetF) {
				cor.x += (glo.titleSize + glo.sp);
				if (glo.blockGUIF || glo.ecgTestShowF || glo.quizF || !glo.sounds || glo.languageId != 0) {
					gcont = new GUIContent(voiceIcon_g, glo.toolTipName[142]);
					gstyle = "rsqButton";
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle)) {
					}
				} else {
					// Only levels 0, 2, 57 and 58 and, outside products 4, 8 and 9, level 22 get a
					// working voice toggle; every other level shows a grey inert button.
					if (glo.tutoLevelId == 0  ||                glo.tutoLevelId == 2  ||
						(glo.tutoLevelId == 22 &&
							glo.productTag != 4 &&
							glo.productTag != 8 &&
							glo.productTag != 9) ||
						 glo.tutoLevelId == 57  ||         glo.tutoLevelId == 58) {
							
						if (glo.tutoTextBody != "") {
							// `oh` trims trailing pages per level. With np=12 on level 57, `oh` is
							// 8, so pages 0 to 7 and the last page 11 show the toggle and pages 8
							// to 10 draw nothing in this slot.
							if (glo.tutoLevelId == 0) {
								oh = np;
							} else if (glo.tutoLevelId == 2) {
								oh = np-3;
							} else if (glo.tutoLevelId == 22) {
								oh = np-3;
							} else if (glo.tutoLevelId == 57) {
								oh = np-4;
							} else if (glo.tutoLevelId == 58) {
								oh = np;
							}
							if ((glo.tutoPageId < oh) || 
								(glo.tutoLevelId == 57 && glo.tutoPageId == (np - 1))) {
							
								if (glo.voiceAtStart) {
									glo.voiceF = true;
									glo.voiceActStop = true;
									glo.voiceCPDStop = true;
									glo.voiceTextStart = true;
									glo.voiceAtStart = false;
								}
								if (glo.voiceF) {
									if (glo.brightF) {
										gcont = new GUIContent(voiceIcon_r, glo.toolTipName[142]);
									} else {
										gcont = new GUIContent(voiceIcon_y, glo.toolTipName[142]);
									}
								} else {
									if (glo.brightF) {
										gcont = new GUIContent(voiceIcon_b, glo.toolTipName[142]);
									} else {
										gcont = new GUIContent(voiceIcon, glo.toolTipName[142]);
									}
								}
								gstyle = "rsqButton";
								
								if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), 
											   gcont, gstyle)) {
										
									glo.voiceF = !glo.voiceF;
									if (glo.voiceF) {
										mark.snd2.GetComponent<AudioSource>().Play();
									} else {
										mark.snd3.GetComponent<AudioSource>().Play();
									}
									glo.voiceTextStop = true;
									glo.voiceActStop = true;
									if (glo.voiceF) {
										glo.voiceTextStart = true;
									}
								}
							}
						} else {
							// An empty text body gives a grey button whose return value is
							// discarded.
							gcont = new GUIContent(voiceIcon_g, glo.toolTipName[142]);
							gstyle = "rsqButton";
							GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle);
						}
					} else {
						gcont = new GUIContent(voiceIcon_g, glo.toolTipName[142]);
						gstyle = "rsqButton";
						GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle);
					}
				}
					
			}
		}

		// The language slot is hidden for the two listed login names, for products 4, 8 and 9, and
		// when there is no internet.
		if (glo.userLogin != "clinicuser2024" &&
		    glo.userLogin != "siteuser" && 
			glo.productTag != 4 && 
			glo.productTag != 8 && 
			glo.productTag != 9 && !glo.noInternetF) {
			
			cor.x += (glo.titleSize + glo.sp);

			// The button shows a two-letter code for the current language, and any unknown id
			// falls back to "en".
			switch (glo.languageId) {
				case 0	: gcont = new GUIContent("en", glo.toolTipName[183]); break;
				case 1	: gcont = new GUIContent("fr", glo.toolTipName[183]); break;
				case 2	: gcont = new GUIContent("de", glo.toolTipName[183]); break;
				case 3	: gcont = new GUIContent("it", glo.toolTipName[183]); break;
				case 4	: gcont = new GUIContent("es", glo.toolTipName[183]); break;
				case 5	: gcont = new GUIContent("el", glo.toolTipName[183]); break;
				case 6	: gcont = new GUIContent("zh", glo.toolTipName[183]); break;
				default	: gcont = new GUIContent("en", glo.toolTipName[183]); break;
			}

			// While blocked, the language button is drawn inert outside the product 17/18 and
			// level 60/71 group and not drawn at all inside it; the cursor has already advanced
			// either way.
			if (glo.blockGUIF) {
				if (glo.productTag != 17 &&	glo.tutoLevelId != 60  &&
					glo.productTag != 18 && glo.tutoLevelId != 71) {
					if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, "rsqbButton")) {
					}
				}
			} else {
		
				if (glo.productTag == 17 ||	glo.tutoLevelId == 60  ||
					glo.productTag == 18 ||         glo.tutoLevelId == 71) {
					
					gstyle = "mdt13Button";
				} else {
					gstyle = "rsqbButton";
				}
				
				if (GUI.Button(new Rect(cor.x, cor.y, glo.titleSize, glo.titleSize), gcont, gstyle)) {
					
					glo.languageMenuF = !glo.languageMenuF;
					
					if (glo.sounds) {
						if (glo.languageMenuF) {
							mark.snd2.GetComponent<AudioSource>().Play();
						} else {
							mark.snd3.GetComponent<AudioSource>().Play();
						}
					}
				}
			}
		
			// The language menu opens just below its button, one button height plus two spacings
			// down. A mouse-down outside languageMenuRect closes it, and the notice flags suppress
			// only its drawing.
			if (glo.languageMenuF) {
				if (!glo.rndNoticeF &&
					!glo.purchaseNoticeF &&
					!glo.purchaseNoticePACF &&
					!glo.purchaseNoticeCEPF &&
					!glo.purchaseNoticePROF) {
					
					languageMenu(cor.x, cor.y + glo.titleSize + 2*glo.sp);
				}

				if (Event.current.type == EventType.MouseDown) {
					if (!glo.languageMenuRect.Contains(Event.current.mousePosition)) {
						glo.languageMenuF = false;
					}
				}
			}
		}
		
		// In full-screen or dual-screen mode a label 18 button widths wide follows the last slot,
		// lowered half a spacing. Its style depends on the product group and brightF.
		if (glo.fullScreenAppF || glo.dualScreenF) {
			cor.x += (glo.titleSize + glo.sp);
			if (glo.productTag == 17 || glo.tutoLevelId == 60  ||
				glo.productTag == 18 || glo.tutoLevelId == 71) {
				
				if (glo.brightF) {
					gstyle = "mdt1Label";
				} else {
					gstyle = "mdt8Label";
				}
			} else {
				if (glo.brightF) {
					gstyle = "bcLabel";
				} else {
					gstyle = "wcLabel";
				}
			}
			GUI.Label(new Rect(cor.x, cor.y + 0.5f*glo.sp, 18*glo.titleSize, glo.titleSize), glo.guiName[615], gstyle);
		}
	}
}
