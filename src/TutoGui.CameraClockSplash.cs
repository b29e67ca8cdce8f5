/*
 * Draws, with Unity's immediate-mode GUI, a camera orientation pad, three status labels (elapsed
 * time, progress, licence days), a starter splash window and a snapshot hint box. Each method must
 * run on every GUI pass while its element should be visible, because nothing persists between
 * passes. All state lives in fields of glo. Buttons either flip glo flags or call into camCtrl,
 * tutoPA, tutoA and ini. Layout comes from glo.bs, glo.sp, glo.bsL and the screen sizes.
 * starterSplash and snapshotInfo set glo.blockGUIF on every call, which makes camGUI ignore
 * clicks. In this class only some of their dismiss paths clear that flag again.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour 
{
	/// <summary>
	/// dvv is the centre of the pad, and every button is placed relative to it. With bs = 40 and sp
	/// = 5, AP/PA spans x from dvv.x-30 to dvv.x+30. RAO spans from dvv.x-110 to dvv.x-30 and LAO
	/// from dvv.x+30 to dvv.x+110. Cranial and caudal sit 45 above and below, and the zoom pair
	/// sits 90 below. The button style is kept in the shared gstyle field and reassigned before
	/// each button.
	/// </summary>
	private void camGUI (Vector2 dvv)
	{
		string classicTag;

		//camera anatomical plane
		//camera anatomical plane menu selection
		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {		
			// Whichever of camAPf or camPAf is set picks the label. When neither is set, the AP
			// label is shown in the inactive style.
			if(glo.camAPf) {
				gstyle = "rsqyButton";
				classicTag = "VD";			
			}
			else if (glo.camPAf) {
				gstyle = "rsqyButton";
				classicTag = "DV";			
			}
			else {
				gstyle = "ysqButton";
				classicTag = "VD";			
			}
		}
		else {
			if(glo.camAPf) {
				classicTag = glo.guiName[69];
				gstyle = "rsqyButton";
			}
			else if (glo.camPAf) {
				classicTag = glo.guiName[254];
				gstyle = "rsqyButton";
			}
			else {
				classicTag = glo.guiName[69];
				// Products 17 and 18, and tutorial levels 60 and 71, switch to mdt1Button when
				// glo.brightF is set. The same test is repeated for each button below.
				if (glo.productTag == 17 || 
					glo.tutoLevelId == 60 || 
				    glo.productTag == 18 || 
				   	glo.tutoLevelId == 71) {
					if (glo.brightF) {
						gstyle = "mdt1Button"; 
					} 
					else {
						gstyle = "ysqButton";
					}
				}
				else {
					gstyle = "ysqButton";
				}
			}			
		}				
					
		gcont = new GUIContent (classicTag, glo.toolTipName[24]);					
		// GUI.Button is evaluated before the block check, so the button is still drawn while
		// glo.blockGUIF is set and only its click is ignored. Swapping the operands would hide the
		// button whenever input is blocked.
		if (GUI.Button(new Rect(dvv.x - 0.75f * glo.bs, dvv.y, 1.5f * glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF) {							
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
			// The click toggles between AP and PA using camAPPAf alone, not camAPf or camPAf. If
			// camAPPAf starts false, the first click sets it true and calls setAPview.
			glo.camAPPAf = !glo.camAPPAf;			
			if (glo.camAPPAf) {
				camCtrl.setAPview(true);
			}
			else {
				camCtrl.setPAview(true);
			}
		}			
		if(glo.camCRAf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		
		// The cranial button is 3*bs wide and centred one row (bs + sp) above the AP/PA row.
		gcont = new GUIContent(glo.guiName[70], glo.toolTipName[25]);		
		if (GUI.Button(new Rect(dvv.x - 1.5f * glo.bs, dvv.y - glo.bs - glo.sp, 3 * glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF) {							
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
			camCtrl.setCRAview(true);
		}				
		
		if(glo.camCAUf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		gcont = new GUIContent(glo.guiName[71], glo.toolTipName[26]);		
		// The caudal button mirrors cranial, one row below the AP/PA row.
		if (GUI.Button(new Rect(dvv.x - 1.5f * glo.bs, dvv.y + glo.bs + glo.sp, 3 * glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			camCtrl.setCAUview(true);
		}				

		//camera left or right anatomical orientation
		string leftTag;
		// The label and style for the right-side button are chosen first. leftTag is filled in the
		// same way for the left-side button further down.
		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
			classicTag = "R";
			if (glo.camRAOf) {
				gstyle = "rsqyButton";
			}
			else {
				gstyle = "ysqButton";
			}			
		}
		else {
			classicTag = glo.guiName[72];
			if (glo.camRAOf) {
				gstyle = "rsqyButton";
			}
			else {
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
					if (glo.brightF) {
						gstyle = "mdt1Button"; 					
					}
					else {
						gstyle = "ysqButton"; 					
					}
				}
				else {
 					gstyle = "ysqButton"; 					
				}
			}			
		}						
		gcont = new GUIContent(classicTag, glo.toolTipName[27]);		
		// The RAO button is 2*bs wide, so its right edge lands exactly on the left edge of the
		// AP/PA button at dvv.x-0.75*bs.
		if (GUI.Button(new Rect(dvv.x - 2.75f * glo.bs, dvv.y, 2 * glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF) {							
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
			camCtrl.setRAOview(true);
		}						

		if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
			leftTag = "L";
			if (glo.camLAOf) {
				gstyle = "rsqyButton";
			}
			else {
				gstyle = "ysqButton";
			}			
		}
		else {
			leftTag = glo.guiName[73];
			if (glo.camLAOf) {
				gstyle = "rsqyButton";
			}
			else {
				if (glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71) {
					if (glo.brightF) {
						gstyle = "mdt1Button"; 					
					}
					else {
						gstyle = "ysqButton"; 					
					}
				}
				else {
 					gstyle = "ysqButton"; 					
				}
			}			
		}						
		gcont = new GUIContent(leftTag, glo.toolTipName[28]);		
		// The LAO button starts at the right edge of the AP/PA button and extends 2*bs to the
		// right.
		if (GUI.Button(new Rect(dvv.x + 0.75f * glo.bs, dvv.y, 2 * glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF) {						
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}
			camCtrl.setLAOview(true);
		}						

		//camera right/left pivited 45 degree
		if(glo.camRAOCRAf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		gcont = new GUIContent(glo.guiName[74], glo.toolTipName[29]);		
		// The four corner buttons share label guiName[74] and tooltip 29. Besides the block check,
		// they also ignore clicks while glo.camL7f is set.
		if (GUI.Button(new Rect(dvv.x - 2.25f * glo.bs, dvv.y - glo.bs - glo.sp, glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF && 
			!glo.camL7f
		    ) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			camCtrl.setRAOCRAview(true);
		}				

		if(glo.camLAOCRAf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		gcont = new GUIContent(glo.guiName[74], glo.toolTipName[29]);		
		// Upper right corner: x = dvv.x+1.75*bs, level with the cranial row.
		if (GUI.Button(new Rect(dvv.x + 1.75f * glo.bs, dvv.y - glo.bs - glo.sp, glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF && 
			!glo.camL7f
		    ) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			camCtrl.setLAOCRAview(true);
		}				

		if(glo.camRAOCAUf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		gcont = new GUIContent(glo.guiName[74], glo.toolTipName[29]);		
		// Lower left corner, level with the caudal row.
		if (GUI.Button(new Rect(dvv.x - 2.25f * glo.bs, dvv.y + glo.bs + glo.sp, glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF && 
			!glo.camL7f
		    ) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			camCtrl.setRAOCAUview(true);
		}				

		if(glo.camLAOCAUf) {
			gstyle = "rsqyButton";
		}
		else {
			if (glo.productTag == 17 || 
				glo.tutoLevelId == 60 || 
			    glo.productTag == 18 || 
			   	glo.tutoLevelId == 71) {
				if (glo.brightF) {
					gstyle = "mdt1Button"; 
				} 
				else {
					gstyle = "ysqButton";
				}
			}
			else {
				gstyle = "ysqButton";
			}
		}				
		gcont = new GUIContent(glo.guiName[74], glo.toolTipName[29]);		
		// Lower right corner, level with the caudal row.
		if (GUI.Button(new Rect(dvv.x + 1.75f * glo.bs, dvv.y + glo.bs + glo.sp, glo.bs, glo.bs), gcont, gstyle) && 
			!glo.blockGUIF && 
			!glo.camL7f
		    ) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			camCtrl.setLAOCAUview(true);
		}				
		
		//camera zoons
		if (glo.productTag == 17 || 
			glo.tutoLevelId == 60 || 
		    glo.productTag == 18 || 
		    glo.tutoLevelId == 71) {
			if (glo.brightF) {
		        gcont = new GUIContent(mdtMagnMinusIcon_b, glo.toolTipName[30]);
			}
			else {
		        gcont = new GUIContent(magnIcon_minus, glo.toolTipName[30]);	
			}	
		}
		else {
			gcont = new GUIContent(magnIcon_minus, glo.toolTipName[30]);
		}
		// RepeatButton returns true on every GUI pass while it is held. camZoomOut is therefore
		// set repeatedly, and the click sound plays each time. This method only ever sets the zoom
		// flags to true and never clears them.
		if (GUI.RepeatButton(new Rect(dvv.x - 1.5f * glo.bs - glo.sp, dvv.y + 2 * glo.bs + 2 * glo.sp, 1.5f * glo.bs, 1.5f * glo.bs), gcont, "rsqButton") && 
		    !glo.blockGUIF) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			glo.camZoomOut = true;
		}		
		if (glo.productTag == 17 || 
			glo.tutoLevelId == 60 || 
		    glo.productTag == 18 || 
		    glo.tutoLevelId == 71) {
			if (glo.brightF) {
		        gcont = new GUIContent(mdtMagnPlusIcon_b, glo.toolTipName[31]);
			}
			else {
		        gcont = new GUIContent(magnIcon_plus, glo.toolTipName[31]);	
			}	
		}
		else {
			gcont = new GUIContent(magnIcon_plus, glo.toolTipName[31]);
		}
		// The zoom-in button sits sp to the right of centre and mirrors zoom-out, which ends sp to
		// the left of centre.
		if (GUI.RepeatButton(new Rect(dvv.x + glo.sp, dvv.y + 2 * glo.bs + 2 * glo.sp, 1.5f * glo.bs, 1.5f * glo.bs), gcont, "rsqButton") && 
		    !glo.blockGUIF) {
			if (glo.sounds) {
				mark.snd2.GetComponent<AudioSource>().Play();
			}		
			glo.camZoomIn = true;
		}						
	}			
	
	/// <summary>
	/// The elapsed real time since glo.appST is split into hours, minutes and seconds through the
	/// fractional hour. For appDUR = 5400: 5400/3600 = 1.5, so H = 1. Then 0.5*60 = 30, so M = 30,
	/// and the remainder 0 gives S = 0. The label reads "01 : 30 : 00".
	/// </summary>
	public void tutoClock () 
	{		
		//actual tutorial duration		
        glo.appDUR = Time.realtimeSinceStartup - glo.appST;
        glo.appDurH = Mathf.FloorToInt(glo.appDUR/3600f);
        glo.appDurM = Mathf.FloorToInt((glo.appDUR/3600f - glo.appDurH)*60f);
        glo.appDurS = Mathf.FloorToInt(((glo.appDUR/3600f - glo.appDurH)*60f - glo.appDurM)*60f);		
		string tutoDurationStr;
		string appH;
		string appM;
		string appS;
		// Values below 10 get a leading zero. Hours of 100 or more print with three digits, which
		// widens the label.
		if (glo.appDurH < 10) {
			appH = "0" + glo.appDurH.ToString();
		}
		else {
			appH = glo.appDurH.ToString();
		}
		if (glo.appDurM < 10) {
			appM = "0" + glo.appDurM.ToString();
		}
		else {
			appM = glo.appDurM.ToString();
		}
		if (glo.appDurS < 10) {
			appS = "0" + glo.appDurS.ToString();
		}
		else {
			appS = glo.appDurS.ToString();
		}
		tutoDurationStr = glo.guiName[80] + " " + appH + " : " + appM + " : " + appS;

		// The clock, progress and licence labels share the same x. Their y steps down by glo.bs
		// each: clock at the base, progress at +bs, licence days at +2bs.
		Vector2 positionTutoDUR = new Vector2 (3 * glo.sp + glo.bsL, glo.resY - 5 * glo.bsL - 2 * glo.bs - glo.sp);
		gstyle = "largewLabel";			
		GUI.Label(new Rect(positionTutoDUR.x, positionTutoDUR.y, glo.bs * 8, (glo.bs - glo.sp)), tutoDurationStr, gstyle);				
	}	
	
	
	public void tutoProgress () 
	{		

		//tutorial progress
		
		string tutoProgressStr = glo.guiName[81] + " " + glo.tutoLevelProgress.ToString() + "%";
		
		Vector2 positionTutoPRO = new Vector2 (3 * glo.sp + glo.bsL, glo.resY - 5 * glo.bsL - 2 * glo.bs - glo.sp + glo.bs);
		gstyle = "largewLabel";			
		GUI.Label(new Rect(positionTutoPRO.x, positionTutoPRO.y, glo.bs * 6, (glo.bs - glo.sp)), tutoProgressStr, gstyle);				

	}	

	
	public void licenceDaysLabel () 
	{		
		//license days message
		
		string licenseDaysStr;
		// Exactly 1 uses the singular text guiName[188]. Every other value, including 0, uses
		// guiName[187].
		if (glo.appLicenceDays == 1) {
			licenseDaysStr = glo.appLicenceDays.ToString () + " " + glo.guiName[188];
		}
		else {
			licenseDaysStr = glo.appLicenceDays.ToString () + " " + glo.guiName[187];
		}
		Vector2 positionLicenceDaysLabel = new Vector2 (3 * glo.sp + glo.bsL, glo.resY - 5 * glo.bsL - 2 * glo.bs - glo.sp + 2 * glo.bs);
		gstyle = "largewLabel";			
		GUI.Label(new Rect(positionLicenceDaysLabel.x, positionLicenceDaysLabel.y, glo.bs * 6, (glo.bs - glo.sp)), licenseDaysStr, gstyle);				
	
	}	

	
	/// <summary>
	/// The first branch that matches decides the window: product 17, then 18, then 10, 11 or 16,
	/// then level 58 (except products 15 and -3), then an IP pass that is not logged in, then
	/// loggedinF, then a fallback with a login button. Every branch assigns width, height and
	/// winPos, which the footer link below relies on.
	/// </summary>
	public void starterSplash () 
	{
		// Set on every pass, so the camera pad stays inert for as long as the splash is drawn.
		glo.blockGUIF = true;

		// The tutoTextF guard means textWindowAction(false) runs only once, not on every pass.
		if(glo.tutoTextF) {
			glo.tutoTextF = false;			
			tutoA.textWindowAction (false);
		}

		string starterSplashStr;
		float width;
		float height;
		Vector2 winPos;
		
		if (glo.productTag == 17) {
			// With resEPX = 1000 and bsL = 50, the window is 600 wide, centred horizontally and
			// placed within the area below the title bar.
			width = glo.resEPX - 8 * glo.bsL;
			height = glo.resEPY - 8 * glo.bsL;
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f);									
			starterSplashStr = glo.guiName[590]; 				
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[591];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[592];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[593];			
			gstyle = "mdt2Text";	
	        // The outer box adds a 2*bs frame around the inner text box, using the same style.
	        GUI.Box(new Rect(winPos.x - 2 * glo.bs, winPos.y - 2 * glo.bs, width + 4 * glo.bs, height + 4 * glo.bs), "", gstyle);									
	        GUI.Box(new Rect(winPos.x, winPos.y, width, height), starterSplashStr, gstyle);				
			gstyle = "mdt10Button";	
			if (GUI.Button (new Rect (winPos.x + width - 6 * glo.bs, winPos.y + height - 2 * glo.bs, 6 * glo.bs, 2 * glo.bs),
			                glo.guiName [599], gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}					
				// tutoLevelId is set to 60 before tutoPA.tutoLevel() is called, and 60 also turns
				// on the bright styling in camGUI. glo.blockGUIF is left set on this path.
				glo.starterSplashF = false;
				glo.tutoLevelId = 60;
				tutoPA.tutoLevel ();
			}
		}
		else if (glo.productTag == 18) {
			width = glo.resEPX - 8 * glo.bsL;
			height = glo.resEPY - 8 * glo.bsL;
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f);									
			starterSplashStr = glo.guiName[590]; 				
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "...";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "...";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[593];			
			gstyle = "mdt2Text";	
	        GUI.Box(new Rect(winPos.x - 2 * glo.bs, winPos.y - 2 * glo.bs, width + 4 * glo.bs, height + 4 * glo.bs), "", gstyle);									
	        GUI.Box(new Rect(winPos.x, winPos.y, width, height), starterSplashStr, gstyle);				
			gstyle = "mdt10Button";	
			if (GUI.Button (new Rect (winPos.x + width - 6 * glo.bs, winPos.y + height - 2 * glo.bs, 6 * glo.bs, 2 * glo.bs),
			                glo.guiName [599], gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}					
				glo.starterSplashF = false;
				// Same flow as product 17, but starting level 71.
				glo.tutoLevelId = 71;
				tutoPA.tutoLevel ();
			}
		}
		else if (glo.productTag == 10 ||
		         glo.productTag == 11 ||
		         glo.productTag == 16) {
			// The window is larger here (4*bsL margin instead of 8*bsL). The whole inner area is
			// one button, so a click anywhere dismisses it and moves on to the disclaimer.
			width = glo.resEPX - 4 * glo.bsL;
			height = glo.resEPY - 4 * glo.bsL;
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f);						
			starterSplashStr = glo.guiName[134];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			// The product title is rebuilt before glo.titleV is read, and this happens on every
			// pass.
			ini.initProductTitle();
			starterSplashStr += glo.titleV;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[342];
			// Only these five platforms add a platform text. Any other platform gets none.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				starterSplashStr += " " + glo.guiName[490];
			}
			else if (Application.platform == RuntimePlatform.Android) {
				starterSplashStr += " " + glo.guiName[491];
			}
			else if (Application.platform == RuntimePlatform.WebGLPlayer) {
				starterSplashStr += " " + glo.guiName[492];
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer) {
				starterSplashStr += " " + glo.guiName[493];
			}
			else if (Application.platform == RuntimePlatform.WindowsPlayer) {
				starterSplashStr += " " + glo.guiName[494];
			}
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[198] + " " + glo.guiName[31];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[36];
			gstyle = "sjmopR2bBox";	
	        GUI.Box(new Rect(winPos.x, winPos.y, width, height), "", gstyle);				
	        if (GUI.Button (new Rect (winPos.x + glo.bs, winPos.y + glo.bs, width - 2 * glo.bs, height - 2 * glo.bs), starterSplashStr, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}									
	            glo.starterSplashF = false;			
	            glo.disclaimerNoticeF = true;	
			}						
		}
		else if(glo.tutoLevelId == 58 && glo.productTag != 15 && glo.productTag != -3)
		{
			// Same size and click-anywhere behaviour as the previous branch. The text adds the
			// user name and the pathology name selected by glo.pathoId.
			width = glo.resEPX - 4 * glo.bsL;
			height = glo.resEPY - 4 * glo.bsL;
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f);									
			starterSplashStr = glo.guiName[283] + " " + glo.userName;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[134] + " " + glo.titleV;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[135];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[198] + " " + glo.guiName[31];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[258] + ": " + glo.pathoName[glo.pathoId];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[36];
			gstyle = "sjmopR2Box";	
	        GUI.Box(new Rect(winPos.x, winPos.y, width, height), "", gstyle);									
	        if (GUI.Button (new Rect (winPos.x + glo.bs, winPos.y + glo.bs, width - 2 * glo.bs, height - 2 * glo.bs), starterSplashStr, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}									
				glo.starterSplashF = false;			
				glo.disclaimerNoticeF = true;	
			}						
		}
		else if(glo.ipPassF && !glo.ipPassLoginF)
		{
			// A fixed window of 28 by 15 buttons, centred and then lifted by 4*bs.
			width = 28 * glo.bs;
			height = 15 * glo.bs;	
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f - 4 * glo.bs);
			starterSplashStr = glo.guiName[283] + " " + glo.userName;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[134] + " " + glo.titleV;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[135];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[198] + " " + glo.guiName[31];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[36];
			gstyle = "sjmop2Box";					
	        if (GUI.Button (new Rect (winPos.x, winPos.y, width, height), starterSplashStr, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}				
				glo.starterSplashF = false;			
				glo.disclaimerNoticeF = true;	
			}						
		}
		else if(glo.loggedinF)
		{
			width = 28 * glo.bs;
			height = 15 * glo.bs;
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f - 4 * glo.bs);									
			starterSplashStr = glo.guiName[283] + " " + glo.userName;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[134];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			ini.initProductTitle();
			starterSplashStr += glo.titleV;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[198] + " " + glo.guiName[31];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[36];
			gstyle = "sjmop2Box";					
	        if (GUI.Button (new Rect (winPos.x, winPos.y, width, height), starterSplashStr, gstyle)) {
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}				
				glo.starterSplashF = false;		
				// Product 15 skips the disclaimer and unblocks input immediately. Every other
				// product goes on to the disclaimer with input still blocked.
				if (glo.productTag == 15) {
					glo.blockGUIF = false;					
				}
				else {
					glo.disclaimerNoticeF = true;	
				}
			}						
		}
		else 
		{
			// Here the text is a plain box, so clicking it does nothing. It closes only through
			// the close icon (product 15, or an IP pass that is logged in) or through the login
			// button. winPos is computed after the text but before drawing.
			width = 28 * glo.bs;
			height = 20 * glo.bs;			
			starterSplashStr  = glo.guiName[283] + " " + glo.userName;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[134] + " " + glo.titleV;
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[135];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += glo.guiName[198] + " " + glo.guiName[31];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";  
			starterSplashStr += glo.guiName[317];
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n";
			starterSplashStr += "\n"; 			
			winPos = new Vector2 ((glo.resX - width) / 2f, glo.titleSize + 2 * glo.sp + (glo.resEPY - height) / 2f - 4 * glo.bs);												
			gstyle = "sjmop2Box";	
	        GUI.Box(new Rect(winPos.x, winPos.y, width, height), starterSplashStr, gstyle);															
			if (glo.productTag == 15) {
				// The close icon sits in the top-right corner. It unblocks input, reopens the text
				// window closed at the start, and plays snd3 instead of snd2.
				gcont = new GUIContent(closeIcon);			
				if (GUI.Button (new Rect (winPos.x + width - glo.bs - glo.sp, winPos.y + glo.sp, glo.bs, glo.bs), gcont, "rsqButton")) {
		            glo.starterSplashF = false;
					glo.blockGUIF = false;
					if(!glo.tutoTextF) {
						glo.tutoTextF = true;			
						tutoA.textWindowAction (true);		
					}					
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource>().Play();
					}					
				}
			}
			else if(glo.ipPassF && glo.ipPassLoginF) {
				gcont = new GUIContent(closeIcon);			
				if (GUI.Button (new Rect (winPos.x + width - glo.bs - glo.sp, winPos.y + glo.sp, glo.bs, glo.bs), gcont, "rsqButton")) {
		            glo.starterSplashF = false;
					glo.blockGUIF = false;
					// Also clears the IP pass login state, so the next splash takes the
					// not-logged-in branch if glo.ipPassF is still set.
					glo.ipPassLoginF = false;
					if(!glo.tutoTextF) {
						glo.tutoTextF = true;			
						tutoA.textWindowAction (true);		
					}
					if (glo.sounds) {
						mark.snd3.GetComponent<AudioSource>().Play();
					}					
				}
			}
				
			gcont = new GUIContent(glo.guiName[255], glo.toolTipName[73]);
			// The login button is 6*bs wide and centred near the bottom. It clears the stored
			// login and password and hides the splash, while glo.blockGUIF stays set.
			if (GUI.Button (new Rect (winPos.x + (width / 2) - 3 * glo.bs, winPos.y + height - 4 * glo.bs, 6 * glo.bs, 2 * glo.bs), gcont, "lorritraButton1")) {
				glo.loginF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}					
				glo.userLogin = "";
				glo.userPass = "";
	            glo.starterSplashF = false;
			}
		}							
		
		// Every product outside 10, 11, 16, 17 and 18 gets a link bar 1.5*bs high just under the
		// window. Fullscreen is left first by raising the reset flags, then the address in
		// guiName[416] is opened.
		if (glo.productTag != 10 && 
			glo.productTag != 11 && 
			glo.productTag != 16 && 
			glo.productTag != 17 && 
			glo.productTag != 18) {
			if (GUI.Button (new Rect (winPos.x, winPos.y + height, width, 1.5f * glo.bs), glo.guiName[146], "ylcButton2")) {						
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource>().Play();
				}					
				if (glo.fullScreenAppF) {
					glo.fullScreenAppF = false;
					glo.resetScreen = true;
					glo.resetScreen2 = true; // fullscreen OSX fix					
				}
				Application.OpenURL(glo.guiName[416]);	            
			}
		}			
	}
	
	/// <summary>
	/// Shows a platform-specific hint box that closes on a click anywhere inside it. Input is
	/// blocked on every call, and the click clears both glo.blockGUIF and glo.snapshotInfoF.
	/// </summary>
	public void snapshotInfo()
	{		
		
		string infoStr;
		Vector2 snapshotPosition;
		
		float width = 28 * glo.bs;
		float height;

		glo.blockGUIF = true;

		// iPhone and macOS use text 347. Android uses 348 and Windows 349, all 12 or 24 buttons
		// high. Other platforms show 347 and 349 together at 24 high.
		if(Application.platform == RuntimePlatform.IPhonePlayer || 
		   Application.platform == RuntimePlatform.OSXPlayer) {
			height = 12 * glo.bs;
			infoStr = glo.guiName[347];
			infoStr += "\n";
			infoStr += "\n";
			infoStr += "\n";
			infoStr += glo.guiName[36];
		}
		else if(Application.platform == RuntimePlatform.Android) {
			height = 12 * glo.bs;
			infoStr = glo.guiName[348];
			infoStr += "\n";
			infoStr += "\n";
			infoStr += "\n";
			infoStr += glo.guiName[36];
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer) {
			height = 24 * glo.bs;
			infoStr = glo.guiName[349];
			infoStr += "\n";
			infoStr += "\n";
			infoStr += "\n";
			infoStr += glo.guiName[36];
		}
		else {
			height = 24 * glo.bs;
			infoStr = glo.guiName[347];
			infoStr += "\n";
			infoStr += "\n";
			infoStr += glo.guiName[349];
			infoStr += "\n";
			infoStr += "\n";
			infoStr += "\n";
			infoStr += glo.guiName[36];
		}
			
		//last tutorial text window position control
		if(glo.tutoTextF && 
		   !glo.tutoTextMinF) {										
			// The box goes on the side of the open text window that faces the wider part of the
			// screen. With resX = 1600 and a window at x 1000 of width 400, the window's centre is
			// 1200, which is past 800. The box is therefore placed at x = 1000 - sp - width, on
			// the window's left.
			if(glo.tutoTextRect.x + glo.tutoTextRect.width / 2 > glo.resX / 2f) {				
				snapshotPosition = new Vector2 (glo.tutoTextRect.x - glo.sp - width, glo.titleSize + 2 * glo.sp + 2 * glo.bsL );						
			}		
			else { 
				snapshotPosition = new Vector2 (glo.tutoTextRect.x + glo.tutoTextRect.width + glo.sp, glo.titleSize + 2 * glo.sp + 2 * glo.bsL );						
			}
		}		
		else { 
			// When the text window is closed or minimised, the box is centred on screen and lifted
			// by 3*bs.
			snapshotPosition = new Vector2 (glo.resX / 2f - width / 2f, glo.titleSize + 2 * glo.sp + glo.resEPY / 2f - height / 2f - 3 * glo.bs);												
		}
		
		if (GUI.Button (new Rect (snapshotPosition.x, snapshotPosition.y, width, height), infoStr, "sjmopR1Box")) {						
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}					
			glo.blockGUIF = false;			
			glo.snapshotInfoF = false;						
		}
	}
}
