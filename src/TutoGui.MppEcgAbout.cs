/*
 * Draws, in Unity's immediate-mode GUI, a draggable pacing control window, the feature panels it
 * switches on, a row of ECG toolbar buttons along the top-right edge, and an about box. All state
 * is shared through glo flags. Each toggle keeps the flag's value from before the control,
 * compares it after, and on a change plays a click sound (snd2 for on, snd3 for off) and updates
 * dependent flags or calls a tutoA action. mppGUI draws the window through mppGuiWF, which also
 * rebuilds the screen-space rectangle mppGUI uses for its mouse hit test.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {




public void mppGUI () {
	// Window id 4 returns the rectangle, moved if the user dragged it; mppGuiWF draws the window's
	// contents.
	glo.mppGuiRect = GUI.Window(4, glo.mppGuiRect, mppGuiWF, "", "window");
	// mppGuiRectG is built at the end of mppGuiWF with y flipped to a bottom-left origin, so it
	// can be compared directly with Input.mousePosition.
	if ( glo.mppGuiRectG.Contains(Input.mousePosition) ) {
		glo.mppGuiDragF = true;
		// cameraOff follows the pointer: it is set while the pointer is over the window and
		// cleared otherwise, which overwrites any value set earlier in the same pass.
		glo.cameraOff = true;
	}
	else {
		glo.mppGuiDragF = false;
		glo.cameraOff = false;
	}
}

//=================================================
public void mppGUI_2L () {

	// Vector and delay panels draw whenever their flag is on; the other three panels also need no
	// tutorial, main or language menu open, and tutorial text either hidden or minimised.
	if ( glo.mppVectorF ) {
		tutoGP.mppVectorGUI ();
	}
	if ( glo.mppDelayF ) {
		tutoGP.mppDelayGUI ();
	}
	if ( glo.mppRVLVF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.languageMenuF ) {
		if ( !glo.tutoTextF || glo.tutoTextMinF ) {
			tutoGP.mppRVLVGUI ();
		}
	}
	if ( glo.mppMeasureF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.languageMenuF ) {
		if ( !glo.tutoTextF || glo.tutoTextMinF ) {
			tutoGP.mppMeasureGUI ();
		}
	}
	if ( glo.mppSyncAVF && !glo.tutoTmenuF && !glo.mainMenuF && !glo.languageMenuF ) {
		if ( !glo.tutoTextF || glo.tutoTextMinF ) {
			tutoGP.mppSyncAVGUI ();
		}
	}
}

public void mppGuiWF (int id) {
  // p is the running y offset inside the window. Each row adds bs+2*sp, for example 34 px when
  // bs=30 and sp=2.
  float p = 0.0f;
  
  GUI.Box(new Rect(0, p, glo.mppGuiRect.width,glo.mppGuiRect.height),"","sjmg1Box");
  GUI.Box(new Rect(0, p,glo.mppGuiRect.width,glo.titleSize),"","sjmg3Box" );
  string title = glo.guiName[199];    
  GUI.Label(new Rect(0.5f*glo.bs, 0, 8*glo.bs, glo.titleSize), title,"sjmbLabel" );  
  p = p+glo.titleSize+2*glo.sp;
  
// Pacing Setup
  Vector2	gStart = new Vector2 (0.5f*glo.bs, p);
  // Draws the pacing setup row at gStart, half a button width in from the left edge.
  tutoGP.PAPaceMPP (1, 2, 3, 4, gStart);
  p += glo.bs+2*glo.sp;
  
// Vector display
  bool lastF;
  // lastF holds the value before the toggle so a change can be detected this pass; the same
  // pattern repeats for each toggle below.
  lastF = glo.mppVectorF;
  glo.mppVectorF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.mppVectorF, glo.guiName[209], "lorritraButton1" );
  if ( glo.mppVectorF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.mppVectorF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }   
    // Switching on requests the pacing vectors to show when paFFmpp is set, and otherwise requests
    // them hidden.
    if ( glo.mppVectorF ) {
      if ( glo.paFFmpp && glo.mppVectorF ) {
        glo.showPacingVectors = true;
      } else {
        glo.hidePacingVectors = true;
        
      }
    } else {
      // Switching off clears the vector drag state and releases the camera so it is not left
      // blocked.
      glo.mppVectorDragF = false;
      glo.cameraOff = false;
    }
  }   
  p = p+glo.bs+2*glo.sp;
  
// dF/dt verification and Delay  
  lastF = glo.mppDelayF;
  glo.mppDelayF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.mppDelayF, glo.guiName[210], "lorritraButton1" );
  if ( glo.mppDelayF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.mppDelayF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    // Switching delay off clears LV1DF, LV2DF and the delay drag state.
    if ( !glo.mppDelayF ) {
      glo.LV1DF = false;
      glo.LV2DF = false;
      glo.mppDelayDragF = false;
      glo.cameraOff = false;
    }
  }   
  p = p+glo.bs+2*glo.sp;
  
// RVLV display
  lastF = glo.mppRVLVF;
  glo.mppRVLVF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.mppRVLVF, glo.guiName[212], "lorritraButton1" );
  if ( glo.mppRVLVF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.mppRVLVF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    // Switching on while tutorial text is open minimises that text to its title bar plus 4*sp,
    // flags the change, hides the index curve page and asks for rectangles to be reset. The
    // measure and syncAV toggles below repeat this.
    if ( glo.mppRVLVF ) {
      if ( glo.tutoTextF ) {
        glo.tutoTextMinF = true;
        glo.tutoTextRect.height = glo.titleSize+4*glo.sp;
        glo.tutoTextMinChangedF = true;
        markI.hideIndexCurvePageNow ();
        glo.resetRectF = true;
      }
    } else {
      glo.mppRVLVDragF = false;
      glo.cameraOff = false; 
    }
  }   
  p = p+glo.bs+2*glo.sp;
  
// Measure mode
  lastF = glo.mppMeasureF;
  glo.mppMeasureF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.mppMeasureF, glo.guiName[213], "lorritraButton1" );
  if ( glo.mppMeasureF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.mppMeasureF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    if ( glo.mppMeasureF ) {
      if ( glo.tutoTextF ) {
        glo.tutoTextMinF = true;
        glo.tutoTextRect.height = glo.titleSize+4*glo.sp;
        glo.tutoTextMinChangedF = true;
        markI.hideIndexCurvePageNow ();
        glo.resetRectF = true;
      }
    } else {
      glo.mppMeasureDragF = false;
      glo.cameraOff = false; 
    }
    // actionMPPmeasure runs on every change, on or off, after the flags above are updated.
    tutoA.actionMPPmeasure ();
  }   
  p = p+glo.bs+2*glo.sp;

// Recording window (WWWEcgWindowLORRITRA)
  lastF = glo.ecgWindowMPPF;
  glo.ecgWindowMPPF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.ecgWindowMPPF, glo.guiName[225], "lorritraButton1" );
  if ( glo.ecgWindowMPPF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.ecgWindowMPPF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    // The recording window is opened or closed by actionECGwindowMPP from the new ecgWindowMPPF
    // value.
    tutoA.actionECGwindowMPP ();
  }   
  p = p+glo.bs+2*glo.sp;

// syncAV
  lastF = glo.mppSyncAVF;
  // For product MPPWK2Y2T2, or when paFFmpp is off, syncAV is drawn as a button with the "i" style
  // whose click does nothing, and mppSyncAVF stays unchanged.
  if ( glo.productTag == PR.MPPWK2Y2T2 ) {   
    if ( GUI.Button( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.guiName[247], "lorritraButton1i" ) ) { }
  
  } else if ( !glo.paFFmpp ) {
    if ( GUI.Button( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.guiName[247], "lorritraButton1i" ) ) { }
  
  } else {
    gstyle = "lorritraButton1";  
    glo.mppSyncAVF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.mppSyncAVF, glo.guiName[247], gstyle );
    if ( glo.mppSyncAVF != lastF ) {
      if ( glo.sounds ) {
        if (  glo.mppSyncAVF ) {
          mark.snd2.GetComponent<AudioSource>().Play();
        } else {
          mark.snd3.GetComponent<AudioSource>().Play();
        }
      }  
      if ( glo.mppSyncAVF ) {
        if ( glo.tutoTextF ) {
          glo.tutoTextMinF = true;
          glo.tutoTextRect.height = glo.titleSize+4*glo.sp;
          glo.tutoTextMinChangedF = true;
          markI.hideIndexCurvePageNow ();
          glo.resetRectF = true;
        }
      } else {
        // Only switching off calls actionMPPsyncAV, after syncAVf and the drag state are cleared;
        // switching on only minimises tutorial text.
        glo.mppSyncAVDragF = false;
        glo.cameraOff = false; 
        glo.syncAVf = false;
        tutoA.actionMPPsyncAV ();
      }
    }
  }   
  p = p+glo.bs+2*glo.sp;

  //  LAO/PLAX or (LAT then POST)  
  if ( glo.paLVLATPOSTF ) {   
    // The label is picked from the state before the toggle: guiName[252] while set, guiName[251]
    // while clear.
    title = glo.guiName[252];
  } else {
    title = glo.guiName[251];
  }  
  lastF = glo.paLVLATPOSTF;  
   glo.paLVLATPOSTF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.paLVLATPOSTF, title, "lorritraButton1" );
   if ( glo.paLVLATPOSTF != lastF ) {
     if ( glo.sounds ) {
       if (  glo.paLVLATPOSTF ) {
         mark.snd2.GetComponent<AudioSource>().Play();
       } else {
         mark.snd3.GetComponent<AudioSource>().Play();
       }
     }  
     // Setting the flag shows the PMW3 post object, hides the lat object and moves the camera to
     // the LAO-CAU view. Clearing it does the reverse with the AP view.
     if ( glo.paLVLATPOSTF ) {
        glo.showPMW3post = true;
        glo.hidePMW3lat = true;
        camCtrl.setLAOCAUview(true);
      } else {
        glo.showPMW3lat = true;
        glo.hidePMW3post = true;
        camCtrl.setAPview(true);
      }
      // After either view change, actionQVect is called with the current paFFmpp.
      pac.actionQVect (glo.paFFmpp, false);
    }   
    p = p+glo.bs+2*glo.sp;
    
// Phrenic nerve on-off
  if ( glo.phrenicF ) {
    // As with the view toggle, the phrenic label reflects the state before the click.
    title = glo.guiName[113];
  } else {
    title = glo.guiName[114];
  }  
  lastF = glo.phrenicF;
  glo.phrenicF = GUI.Toggle( new Rect (0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.phrenicF, title, "lorritraButton1" );
  if ( glo.phrenicF != lastF ) {
    if ( glo.sounds ) {
      if (  glo.phrenicF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    tutoA.actionPhrenic ();
  }   
  p = p+glo.bs+2*glo.sp;

// Reset
  if ( GUI.Button( new Rect(0.5f*glo.bs, p, 8*glo.bs, glo.bs), glo.guiName[0], "lorritraButton1" ) ) {
    if ( glo.sounds ) {
      mark.snd3.GetComponent<AudioSource>().Play();
    }
    // Reset plays only the off sound and passes true to actionResetMPP.
    tutoA.actionResetMPP (true);
  }   

  // Called after all controls so they still receive their clicks; any other press in the window
  // drags it.
  GUI.DragWindow();
  
  // Clamping keeps at least half the window on screen horizontally and vertically, and the top
  // edge at or below 0. For width 300 and resX 1920, x stays within -150 to 1770.
  if (glo.mppGuiRect.x < -glo.mppGuiRect.width/2.0f) glo.mppGuiRect.x = -glo.mppGuiRect.width/2.0f;
  if (glo.mppGuiRect.y < 0) glo.mppGuiRect.y = 0;
  if (glo.mppGuiRect.x > (float)glo.resX-glo.mppGuiRect.width/2.0f) glo.mppGuiRect.x = (float)glo.resX-glo.mppGuiRect.width/2.0f;
  if (glo.mppGuiRect.y > (float)glo.resY-glo.mppGuiRect.height/2.0f) glo.mppGuiRect.y = (float)glo.resY-glo.mppGuiRect.height/2.0f;
  // Converts the GUI y (top-left origin) to screen y (bottom-left origin): resY 1080, y 100 and
  // height 400 give 580.
  glo.mppGuiRectG = new Rect (glo.mppGuiRect.x, glo.resY-glo.mppGuiRect.y-glo.mppGuiRect.height, glo.mppGuiRect.width, glo.mppGuiRect.height);
}

//=================================================
public void fullScreenECGgui () {
 
	// Buttons are placed right to left from the top-right corner, with gStart.x reduced before
	// each one.
	Vector2 gStart = new Vector2 (glo.resX-glo.titleSize-4*glo.sp, glo.sp);

    // brightF picks the bright-theme icon set; fullScreenECGF picks the collapse or expand icon.
    if ( glo.brightF ) {
      if ( glo.fullScreenECGF ) {
        gcont = new GUIContent( expECGIcon_cb, glo.toolTipName[60] );
      } else {
        gcont = new GUIContent( expECGIcon_ob, glo.toolTipName[60] );
      }
    } else {
      if ( glo.fullScreenECGF ) {
        gcont = new GUIContent( expECGIcon_c, glo.toolTipName[60] );
      } else {
        gcont = new GUIContent( expECGIcon_o, glo.toolTipName[60] );
      }
    }  	
	if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
		glo.fullScreenECGF = !glo.fullScreenECGF;
		if ( glo.sounds ) {
			if ( glo.fullScreenECGF ) {
				mark.snd2.GetComponent<AudioSource>().Play();
			} else {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
		}
 		tutoA.actionFullScreenECG ();
	}
  // In tuto13EGMF the snapshot, format and paper buttons are skipped and do not reduce gStart.x,
  // so the caliper sits right next to the full-screen button.
  if ( !glo.tuto13EGMF ) {
    //Snapshot   
  gStart.x -= glo.titleSize+glo.sp;
  if ( glo.brightF ) {
    gcont = new GUIContent( cameraIcon_b, glo.toolTipName[8] );
  } else {
    gcont = new GUIContent( cameraIcon, glo.toolTipName[8] );
  }
  if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
    // Product tag 1 takes the snapshot at once with snd7. Other products toggle the snapshot info
    // panel instead, and closing it clears blockGUIF.
    if ( glo.productTag == 1 ) {
      glo.snapshot = true;
      if ( glo.sounds ) {
        mark.snd7.GetComponent<AudioSource>().Play();
      }   
    } else {
      glo.snapshotInfoF = !glo.snapshotInfoF;
      if ( !glo.snapshotInfoF ) {
        glo.blockGUIF = false;
      } 
      if ( glo.sounds ) {
        if ( glo.snapshotInfoF ) {
          mark.snd2.GetComponent<AudioSource>().Play();
        } else {
          mark.snd3.GetComponent<AudioSource>().Play();
        } 
      }
    }
  }

 // ECG format
  gStart.x -= 2*glo.titleSize+glo.sp;
  if ( glo.ecg12Format == 0 ) {
    gcont = new GUIContent( glo.guiName[61], glo.toolTipName[61] );
  } else if ( glo.ecg12Format == 1 ) {
    gcont = new GUIContent( glo.guiName[62], glo.toolTipName[61] );
  } else if ( glo.ecg12Format == 2 ) {
    gcont = new GUIContent( glo.guiName[226], glo.toolTipName[61] );
  }
  if ( glo.brightF ) {
    gstyle = "rsqbButton"; 
  } else {
    gstyle = "rsqButton";
  }
  if ( GUI.Button( new Rect (gStart.x, gStart.y, 2*glo.titleSize, glo.titleSize), gcont, gstyle ) ) {
    if ( glo.sounds ) {
      mark.snd2.GetComponent<AudioSource>().Play();
    }  
    // Cycles 0, 1, 2, 0, so a press at 2 wraps back to 0 before actionECGFormat runs.
    glo.ecg12Format++;
    if ( glo.ecg12Format > 2 ) {
      glo.ecg12Format = 0;
    }
    tutoA.actionECGFormat ();
  }

  // watch paper
  gStart.x -= glo.titleSize+glo.sp;
  // The paper button is live only while paused. While running it shows a grey icon and its click
  // does nothing.
  if ( glo.pauseS ) {
    if ( glo.brightF ) {
      gcont = new GUIContent( plusIcon_b, glo.toolTipName[62] );
    } else {
      gcont = new GUIContent( plusIcon, glo.toolTipName[62] );
    }
  } else {    
    gcont = new GUIContent( plusIcon_g, glo.toolTipName[62] );
  }
  if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
    if ( glo.pauseS ) {
      glo.ecgPaperResF = true;
      if ( glo.sounds ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      }   
    }
  }
  } // !glo.tuto13EGMF
  
  // caliper
  gStart.x -= glo.titleSize+glo.sp;
  // Icon priority: grey while running, then the "on" icon while the caliper is active, then
  // variants that depend on tutorial and full-screen state.
  if ( !glo.pauseS ) {
    gcont = new GUIContent( caliperIcon_g, glo.toolTipName[63] );
  } else if ( glo.caliperF ) {
    gcont = new GUIContent( caliperIcon_on, glo.toolTipName[63] );
  } else if ( glo.tuto13EGMF ) {
    gcont = new GUIContent( caliperIcon, glo.toolTipName[63] );
  } else if ( glo.tuto12ECGF || glo.tuto15CSPF ) {
      if ( glo.fullScreenECGF ) {
        if ( glo.brightF ) {
          gcont = new GUIContent( caliperIcon_b, glo.toolTipName[63] );
        } else {
          gcont = new GUIContent( caliperIcon, glo.toolTipName[63] );
        }
      } else {
        gcont = new GUIContent( caliperIcon_b, glo.toolTipName[63] );
      }
  }
  // GUI.Button is evaluated first so the button is always drawn, but a click toggles the caliper
  // only while paused.
  if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) && glo.pauseS ) {
    glo.caliperF = !glo.caliperF;
    if ( glo.sounds ) {
      if ( glo.caliperF ) {
        mark.snd2.GetComponent<AudioSource>().Play();
      } else {
        mark.snd3.GetComponent<AudioSource>().Play();
      }
    }  
    tutoA.actionCaliper (true);  
  }
  if ( glo.caliperF ) { // caliper mode
    // The mode button is three icons wide and shows the current unit: "bpm" when caliperModeF is
    // set, "ms" otherwise.
    gStart.x -= 3*glo.titleSize+glo.sp;
    if ( glo.caliperModeF ) {
      gcont = new GUIContent( "bpm", glo.toolTipName[66] ); 
    } else {
      gcont = new GUIContent( "ms", glo.toolTipName[66] ); 
    } 
    gstyle = "largeycButton";  
    if ( GUI.Button( new Rect (gStart.x, gStart.y, 3*glo.titleSize, glo.titleSize), gcont, gstyle ) ) {
      glo.caliperModeF = !glo.caliperModeF;
      if ( glo.sounds ) {
        if ( glo.caliperModeF ) {
          mark.snd2.GetComponent<AudioSource>().Play();
        } else {
          mark.snd3.GetComponent<AudioSource>().Play();
        }
      }
    }
  }
  
// ECG play / pause
  gStart.x -= glo.titleSize+glo.sp;
  // While paused the button shows play with tooltip 141; while running it shows pause with tooltip
  // 64.
  if ( glo.tuto12ECGF || glo.tuto15CSPF ) {
    if ( glo.brightF ) {
      if ( glo.pauseS ) {
        gcont = new GUIContent( playIcon_b, glo.toolTipName[141]);
      } else {
        gcont = new GUIContent( pauseIcon_b, glo.toolTipName[64]);
      }
    } else {
      if ( glo.pauseS ) {
        gcont = new GUIContent( playIcon, glo.toolTipName[141]);
      } else {
        gcont = new GUIContent( pauseIcon, glo.toolTipName[64]);
      }
    }
  
    if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
      glo.pauseS = !glo.pauseS;
	  if ( glo.sounds ) {
	    if ( glo.pauseS ) {
		  mark.snd2.GetComponent<AudioSource>().Play();
	    } else {
		    mark.snd3.GetComponent<AudioSource>().Play();
	    }
	  }
	  glo.ecgPaperF = true; // to refresh paper reset in ecgshape.UpdateL
	  glo.hideScrollLines = true;	// scroll lines and stop if run
	  // Resuming turns an active caliper off and tells actionCaliper, since the caliper can only
	  // be switched on while paused.
	  if ( !glo.pauseS && glo.caliperF ) {
	    glo.caliperF = false;
	    tutoA.actionCaliper (true);
	  }
	}
	
  } else if ( glo.tuto13EGMF ) {
    if ( glo.brightF ) {
      if ( glo.pauseS ) {
        gcont = new GUIContent( playIcon_b, glo.toolTipName[141]);
      } else {
        gcont = new GUIContent( pauseIcon_b, glo.toolTipName[64]);
      }
    } else {
      if ( glo.pauseS ) {
        gcont = new GUIContent( playIcon, glo.toolTipName[141]);
      } else {
        gcont = new GUIContent( pauseIcon, glo.toolTipName[64]);
      }
    }
   
    if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
      glo.pauseS = !glo.pauseS;
	  if ( glo.sounds ) {
	    if ( glo.pauseS ) {
		  mark.snd2.GetComponent<AudioSource>().Play();
	    } else {
		    mark.snd3.GetComponent<AudioSource>().Play();
	    }
	  }
	  glo.ecgPaperF = true; // to refresh paper reset in ecgshape.UpdateL
      // Pausing with scrolling enabled shows the scroll lines, sets tScroll to 0, puts the slider
      // at gT13e, saves that position and switches to the anatomy camera speeds.
      if ( glo.pauseS && glo.tScrollF ) {
	    glo.showScrollLines = true;
	    glo.tScroll = 0;
  	    glo.tScrollSliderPos2 = glo.gT13e;   	    	
  	    glo.tScrollSliderPos02 = glo.tScrollSliderPos2;   	    
	    glo.speedCam45 = glo.speedCam45anat;
	    glo.speedCam360 = glo.speedCam360anat;
      } else {
        // Taken on resume, and also on a pause when tScrollF is off. It restores the saved slider
        // position, requests resets of all five scroll channels, hides the scroll and dotted
        // lines, drops the caliper, switches to the EP camera speeds and resets scroll time.
        glo.tScrollSliderPos2 = glo.tScrollSliderPos02;
        glo.resetScrollAF = true;
        glo.resetScrollAVF = true;
        glo.resetScrollCTF = true;
        glo.resetScrollPF = true;
        glo.resetScrollVF = true;
        glo.hideScrollLines = true;	// scroll lines and stop if run
        
        glo.hideEHVPextraDottedLines = true;	
        if ( glo.caliperF ) {
	      glo.caliperF = false;
	      tutoA.actionCaliper (true);
	    }
        
        glo.speedCam45 = glo.speedCam45ep;
        glo.speedCam360 = glo.speedCam360ep;
        
        tim.resetScrollTime ();
      }
      // actionTScrollEGM runs after every play/pause press, whichever branch was taken.
      tutoA.actionTScrollEGM (); 
	}
	if ( glo.pauseS && glo.tScrollF ) {
	  // The camera stays disabled for every pass in which the slider is shown.
	  glo.cameraOff = true;
      
      // Vector2.down lowers y, which moves up in GUI coordinates. With gStart13e (100,500), sp 2
      // and bs 30, sliderStart is (102,440), and the slider rectangle then starts at y 425.
      Vector2 sliderStart = glo.gStart13e + glo.sp*Vector2.right + 2*glo.bs*Vector2.down;
      int oldpos = (int) glo.tScrollSliderPos2;
  	  
  	   // The value is rounded to a whole pixel column in 0 to width-2*sp-1. A gSize13e.x of 600
  	   // with sp 2 gives 0 to 595.
  	   glo.tScrollSliderPos2 = Mathf.RoundToInt (GUI.HorizontalSlider( new Rect (sliderStart.x, sliderStart.y-0.5f*glo.bs, glo.gSize13e.x-2*glo.sp, glo.bs),glo.tScrollSliderPos2, 0, glo.gSize13e.x-2*glo.sp-1, "horizontalslider","horizontalsliderthumb" )); 
  	  
	   // tScrollSliderF is true only in a pass where the rounded position changed, and then
	   // actionTScrollEGM is also called.
	   if ( glo.tScrollSliderPos2 != oldpos ) {
  		 tutoA.actionTScrollEGM ();
         glo.tScrollSliderF = true;
  	   } else {
		   glo.tScrollSliderF = false;
	   }   	
  	   gcont = new GUIContent( "", glo.toolTipName[158] );
       // An empty label over the slider area carries tooltip 158 for the slider.
       GUI.Label( new Rect (sliderStart.x, sliderStart.y-0.5f*glo.bs, glo.gSize13e.x-glo.sp, glo.bs), gcont, "yLabel" );

	} else {
	  glo.cameraOff = false;	
	}
  } 
  
  if ( glo.tuto13EGMF ) {
    // Blind on off
    gStart.x -= glo.titleSize+glo.sp;
    // blindF set shows the plain anatomy icon with "Hide heart sim"; clear shows the "on" icon
    // with "Show heart sim".
    if ( glo.blindF ) {
      gcont = new GUIContent( anatomyIcon, "Hide heart sim");
    } else {
      gcont = new GUIContent( anatomyIcon_on, "Show heart sim");
    }
    if ( GUI.Button( new Rect (gStart.x, gStart.y, glo.titleSize, glo.titleSize), gcont, "rsqButton" ) ) {
	    glo.blindF = !glo.blindF;
	    if ( glo.sounds ) {
		    if ( glo.blindF ) {
			    mark.snd2.GetComponent<AudioSource>().Play();
		    } else {
		      mark.snd3.GetComponent<AudioSource>().Play();
	      }
 	    }
	    tutoA.actionBlind ();
	  }
	}
}

// ==================================================
public void about () {

  // Other GUI stays blocked while the about box is open. The image and ECG windows close, and the
  // MPP ECG window is closed through actionECGwindowMPP so its own action runs.
  glo.blockGUIF = true;
  glo.imgWindowF = false;
  glo.ecgWindowF = false;
  if ( glo.ecgWindowMPPF ) {
    glo.ecgWindowMPPF = false;
	tutoA.actionECGwindowMPP () ;
  }
  string s;
  float rwdt, hgt;
  // These three products never get the link button below, so their text box also takes the 1.5*bs
  // height that the button row would use.
  if ( glo.productTag == PR.PMWY2K7 || glo.productTag == PR.PMWY22 || glo.productTag == PR.MPPWK2Y9 ) {
    rwdt = glo.resEPX-2*glo.bsL;
    hgt = glo.resEPY-glo.bsL-3*glo.sp;
  } else {
    rwdt = glo.resEPX-2*glo.bsL;
    hgt = glo.resEPY-glo.bsL-1.5f*glo.bs-3*glo.sp;
  }    
  // (resEPX-rwdt)/2 equals bsL, so the box is centred horizontally, with an extra sp offset.
  Vector2 gStart = new Vector2 (glo.sp+(glo.resEPX-rwdt)/2.0f, glo.titleSize+4*glo.sp);
	
  // initProductTitle runs first so titleV holds the product title when it is read.
  ini.initProductTitle (); // title
  s = glo.titleV;
  // Outside WebGL the text gets blank spacer lines and user details. WebGL skips these and many
  // spacers below, which keeps the text shorter.
  if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
    s = s+"\n";
    s = s+"\n";
    if ( glo.productTag != PR.PMWY2K7 && glo.productTag != PR.PMWY22 && glo.productTag != PR.MPPWK2Y9 ) {
      s = s+glo.guiName[297]+": "+glo.userName;
    }
    // Login is appended only when it is not empty.
    if ( glo.userLogin != "" ) {
      s = s+"  Login: "+glo.userLogin;
    }
  }
  s = s+"\n"; 
  s = s+"\n"; 

  s = s+glo.guiName[17]+" "+glo.guiName[145]+" "+glo.guiName[31];
  s = s+"\n"; 
  s = s+glo.guiName[142]+" "+glo.guiName[31]+" "+glo.pubYear+". "+glo.guiName[143];
  s = s+"\n"; 
  s = s+glo.guiName[433];
  s = s+"\n"; 
  if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
    s = s+"\n"; 
  }  
  s = s+glo.guiName[218];
  s = s+"\n"; 
  s = s+glo.guiName[219];
  s = s+"\n"; 
  s = s+glo.guiName[221];
  s = s+"\n"; 
  s = s+glo.guiName[220];
  s = s+"\n"; 
  s = s+glo.guiName[243];
  s = s+"\n"; 
  s = s+glo.guiName[244];

  if ( glo.productTag != PR.PMWY2K7 && glo.productTag != PR.PMWY22 && glo.productTag != PR.MPPWK2Y9 ) {
    // Tutorial level 58 adds the guiName[267] line.
    if ( glo.tutoLevelId == 58 ) {
      if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
        s = s+"\n"; 
      }
      s = s+"\n";
      s = s+glo.guiName[267];
    }
    if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
      s = s+"\n"; 
    }
    s = s+"\n";
    s = s+glo.guiName[338];
    if ( glo.productTag == PR.PMWX3Q5 || glo.productTag == PR.MPPWK2Y2T2 ) {
      s = s+"\n";
      if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
        s = s+"\n"; 
      }
      s = s+glo.guiName[266];
      s = s+"\n";
      if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
        s = s+"\n"; 
      }
      s = s+glo.guiName[371];
      if ( Application.platform == RuntimePlatform.WebGLPlayer ) {
        s = s+"\n";
        s = s+glo.guiName[370];
      }
    }
    if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
      s = s+"\n"; 
    }
    s = s+"\n";
    // Exactly 1 day uses the word at guiName[188]; any other count, for example 0 or 30, uses
    // guiName[187].
    if ( glo.appLicenceDays == 1 ) {
      s = s+glo.guiName[259]+" "+glo.appLicenceDays.ToString()+" "+glo.guiName[188]+" "+glo.guiName[260];
    } else {
      s = s+glo.guiName[259]+" "+glo.appLicenceDays.ToString()+" "+glo.guiName[187]+" "+glo.guiName[260];
    }
  }

  if ( Application.platform != RuntimePlatform.WebGLPlayer ) {
    s = s+"\n"; 
  }
  s = s+"\n";
  s = s+glo.guiName[36];
  if ( glo.productTag == PR.PMWY2K7 || glo.productTag == PR.PMWY22 || glo.productTag == PR.MPPWK2Y9 ) {
    gstyle = "sjmopR3Box";
  } else {
    gstyle = "sjmop1Box";
  }
  
  
    
  // The whole text box is a button, so a click anywhere on it closes the about box and unblocks
  // the GUI.
  if ( GUI.Button( new Rect (gStart.x, gStart.y, rwdt, hgt), s, gstyle ) ) {
    if ( glo.sounds ) {
      mark.snd3.GetComponent<AudioSource>().Play();
    }
    glo.aboutF = false;
    glo.blockGUIF = false;
  }
  
  // The link button sits directly below the box and is left out for the listed products and
  // tutorial levels.
  if ( glo.productTag != PR.PMWY2K7 && glo.productTag != PR.PMWY22 && glo.productTag != PR.MPPWK2Y9 
      && glo.productTag != PR.PMWY2009 && glo.tutoLevelId != 60 && glo.productTag  != PR.RUTAOKJ
       && glo.tutoLevelId != 71 ) {
    s = glo.guiName[272];
    if ( GUI.Button( new Rect (gStart.x, gStart.y+hgt, rwdt, 1.5f*glo.bs), s, "ylcButton2" ) ) {
	    if ( glo.sounds ) {
		     mark.snd3.GetComponent<AudioSource>().Play();
	    }
      // On desktop platforms, full-screen mode is dropped through the reset flags before the link
      // in guiName[415] is opened.
      if ( glo.fullScreenAppF && Application.platform != RuntimePlatform.IPhonePlayer 
         && Application.platform != RuntimePlatform.Android ) {
        glo.fullScreenAppF = false;
        glo.resetScreen = true;
        glo.resetScreen2 = true;
      }
      Application.OpenURL(glo.guiName[415]);
    }   
  }
  
}

}
