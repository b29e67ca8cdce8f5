/*
 * Draws two draggable immediate-mode GUI windows, a catheter navigation panel and a parameter
 * panel, and turns clicks into changes on the shared glo state, sound cues from mark, and calls
 * into tutoA and simI. paramGUI hosts paramWF. paramWF picks a layout by tutoLevelId and
 * productTag and stacks rows by moving a Vector2 cursor down, handing each row to helpers such as
 * saOn, saRate and avOn. Both window functions end by clamping their rect to the screen and
 * storing a y-flipped copy that matches Input.mousePosition. paramGUI tests that copy on the next
 * frame to switch the camera off while the pointer is over the panel. saOn and avOn together keep
 * avF equal to !saF whenever the AV node is not blocked.
 */
using UnityEngine;

public partial class TutoGuiPar : MonoBehaviour
{
	//
	// cath nav window
	//

	public void cathNavWF(int id)
	{
		GUI.Box (new Rect (0f, 0f, glo.cathNavRect.width, glo.cathNavRect.height), "", "cepBox");
		// close button
		gcont = new GUIContent (closeIcon);
		// The close button sits one button size in from the right edge. A click clears cathNavF
		// and then lets tutoA.actionCathNavClose react.
		if (GUI.Button (new Rect (glo.cathNavRect.width - 2 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton")) {
			if (glo.sounds) {
				mark.snd3.GetComponent<AudioSource>().Play();
			}
			glo.cathNavF = false;
			tutoA.actionCathNavClose ();
		}
		// hide button
		if (glo.cathNavHideF) {
			gcont = new GUIContent (plusIcon);
		} else {
			gcont = new GUIContent (minusIcon);
		}
		// The hide button shows plus while hidden and minus while shown. Each click flips
		// cathNavHideF and raises resetRectF so the rect can be set up again for the new state.
		if (GUI.Button (new Rect (glo.cathNavRect.width - 3 * glo.bs, glo.bs, glo.bs, glo.bs), gcont, "rsqButton")) {
			glo.cathNavHideF = !glo.cathNavHideF;
			if (glo.sounds) {
				if( glo.cathNavHideF) { mark.snd3.GetComponent<AudioSource> ().Play (); }
				else { mark.snd2.GetComponent<AudioSource> ().Play (); }
			}
			glo.resetRectF = true;
		}
		
		string guiName;
		// dv is the row cursor, starting two button sizes in from the top-left and moving down
		// 1.5*bs per row. Label columns are 7 or 8 bs wide, with the value or toggle placed right
		// after them.
		Vector2 dv = new Vector2 (2 * glo.bs, 2 * glo.bs);
		
		guiName = glo.guiName [607];
		GUI.Label (new Rect (dv.x, dv.y, glo.cathNavRect.width - 4 * glo.bs, glo.bs), guiName, "largewcLabel");

		dv.y += 1.5f * glo.bs;
		guiName = glo.guiName [608];
		GUI.Label (new Rect (dv.x, dv.y, 7 * glo.bs, glo.bs), guiName, "largewcLabel");
		// The flags are checked in order, so the first set one decides the text, and "..." shows
		// when none is set.
		if (glo.EPwHRAcn) {guiName = glo.signalName [15]; }
		else if (glo.EPwHIScn) {guiName = "HIS"; }
		else if (glo.EPwCScn) {guiName = "CS"; }
		else if (glo.EPwRVAcn) {guiName = glo.signalName [33]; }		
		else if (glo.EPwABLcn) {guiName = "ABL"; }	
		else {guiName = "..."; }
		GUI.Label (new Rect (dv.x + 7 * glo.bs, dv.y, 2 * glo.bs, glo.bs), guiName, "largeycLabel");	

		dv.y += 1.5f * glo.bs;
		guiName = glo.guiName [609];
		GUI.Label (new Rect (dv.x, dv.y, 8 * glo.bs, glo.bs), guiName, "largewcLabel");
		if (glo.cathNavCollisionF) {
			gcont = new GUIContent (toggleIcon_on);
		} else {
			gcont = new GUIContent (toggleIcon);
		}
		// The old value is kept so the sound and tutoA.actionCathNavCollision run only on the
		// frame the toggle flips, not on every repaint of the window.
		bool cathNavCollisionF = glo.cathNavCollisionF;
		glo.cathNavCollisionF = GUI.Toggle (new Rect (dv.x + 8 * glo.bs, dv.y, glo.bs, glo.bs), glo.cathNavCollisionF, gcont, "rsqButton");	
		if (glo.cathNavCollisionF != cathNavCollisionF) {
			if (glo.sounds) {
				if( glo.cathNavCollisionF) { mark.snd2.GetComponent<AudioSource> ().Play (); }
				else { mark.snd3.GetComponent<AudioSource> ().Play (); }
			}
			tutoA.actionCathNavCollision();
		}
		
		dv.y += 1.5f * glo.bs;
		guiName = glo.guiName [610];
		GUI.Label (new Rect (dv.x, dv.y, 8 * glo.bs, glo.bs), guiName, "largewcLabel");
		if (glo.cathNavPenetrateF) {
			gcont = new GUIContent (toggleIcon_on);
		} else {
			gcont = new GUIContent (toggleIcon);
		}
		// The same local now holds the previous penetrate flag for the same change check.
		cathNavCollisionF = glo.cathNavPenetrateF;
		glo.cathNavPenetrateF = GUI.Toggle (new Rect (dv.x + 8 * glo.bs, dv.y, glo.bs, glo.bs), glo.cathNavPenetrateF, gcont, "rsqButton");	
		if (glo.cathNavPenetrateF != cathNavCollisionF) {
			if (glo.sounds) {
				if( glo.cathNavPenetrateF) { mark.snd2.GetComponent<AudioSource> ().Play (); }
				else { mark.snd3.GetComponent<AudioSource> ().Play (); }
			}
			// Tip collision is set equal to the new penetrate flag. initCathNavCatheterTriggersF
			// is raised so the catheter triggers are set up again with the new setting.
			if( glo.cathNavPenetrateF) {
				glo.cathNavCollisionTipF = true;
			} else {
				glo.cathNavCollisionTipF = false;
			}
			glo.initCathNavCatheterTriggersF = true;
		}
		

		// reset catheter
		dv.y += 1.5f * glo.bs;
		// The button is always drawn, and its style shows whether reset is enabled. A click raises
		// cathNavResetCathF only when cathNavResetCathEnableF is set.
		if (glo.cathNavResetCathEnableF) {
			gstyle = (GUIStyle)"blcButton";
		} else {
			gstyle = (GUIStyle)"blciButton";
		}
		guiName = glo.guiName [614];
		if (GUI.Button (new Rect (dv.x, dv.y, glo.cathNavRect.width - 4 * glo.bs, glo.bs), guiName, gstyle)) {
			if (glo.cathNavResetCathEnableF) {
				if (glo.sounds) {
					mark.snd3.GetComponent<AudioSource> ().Play ();
				}
				glo.cathNavResetCathF = true;
			}
		}
		
		GUI.DragWindow ();	
		// After a drag the rect is clamped so at most half the window leaves the left, top or
		// right edge, and its top stays at least 2*bs above the bottom. For example, a width of
		// 400 gives a minimum x of -200.
		if (glo.cathNavRect.x < -glo.cathNavRect.width / 2f) {
			glo.cathNavRect.x = -glo.cathNavRect.width / 2f;
		} 
		if (glo.cathNavRect.y < -glo.cathNavRect.height / 2f) {
			glo.cathNavRect.y = -glo.cathNavRect.height / 2f;
		} 
		if (glo.cathNavRect.x > glo.resX - glo.cathNavRect.width / 2f) {
			glo.cathNavRect.x = glo.resX - glo.cathNavRect.width / 2f;
		} 
		if (glo.cathNavRect.y > glo.resY - 2 * glo.bs) {
			glo.cathNavRect.y = glo.resY - 2 * glo.bs;
		} 
			
		// GUI rects count y downward from the top, while Input.mousePosition counts upward from
		// the bottom, so y is flipped. With resY 1080, y 100 and height 300, the stored y is
		// 1080-100-300 = 680.
		glo.cathNavRectG = new Rect (glo.cathNavRect.x, glo.resY - glo.cathNavRect.y - glo.cathNavRect.height, glo.cathNavRect.width, glo.cathNavRect.height);
	}

	//
	// parameter window
	//

	public void paramGUI ()
	{		
		// The returned rect carries drag moves back into glo.paramRect, which paramWF then clamps.
		glo.paramRect = GUI.Window (16, glo.paramRect, paramWF, "", "window");
		
		// paramRectG is the flipped rect stored by the last paramWF call. While the pointer is
		// over it, drag is flagged and the camera is switched off. Both flags are released only by
		// a mouse-up outside it.
		if (glo.paramRectG.Contains (Input.mousePosition)) {
			glo.paramDragF= true;
			glo.cameraOff= true;
		} else if(Event.current.type == EventType.MouseUp ) {
			glo.paramDragF = false;
			glo.cameraOff = false;
		}
	}
	
	public void paramWF(int id)
	{
		string guiName;
		Vector2 dv;
		GUIStyle gst;
		// Product tags 17 and 18 and levels 60 and 71 form one group. That group gets the mdt
		// styles here and in the row helpers, which also draw its toggles at double height.
		if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71)
		{
			gst = (GUIStyle)"mdt5Text";
		} 
		else 
		{
			gst = (GUIStyle)"sjmop1Box";
		}
		GUI.Box (new Rect (0f, 0f, glo.paramRect.width, glo.paramRect.height), "", gst);
		
		//
		// window title & close button
		//
		if( glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
			guiName = glo.guiName[484];
			gst = (GUIStyle)"mdt11Label";
		} else if (glo.guiEPp) {
			guiName = glo.guiName [484];
			gst = (GUIStyle)"bText";  
		} else {
			gst = (GUIStyle)"bText";  
			// Outside that group and guiEPp, levels 14, 47 and 52 to 56 get a different title
			// string from the rest.
			if (glo.tutoLevelId == 14 || glo.tutoLevelId == 47 ||
				(glo.tutoLevelId >= 52 && glo.tutoLevelId <= 56 ) ) {
				guiName = glo.guiName [394];
			} else {
				guiName = glo.guiName [484];
			}
		}
		GUI.Box (new Rect (glo.titleSize, 2 * glo.sp, glo.paramRect.width - 2 * glo.titleSize, glo.titleSize), guiName, gst);
		
		gcont = new GUIContent (closeIcon, glo.toolTipName [68]);
		if (GUI.Button (new Rect (glo.paramRect.width - 2 * glo.titleSize, 2 * glo.sp, glo.titleSize, glo.titleSize), gcont, "rsqButton")) {
			if (glo.sounds) {mark.snd3.GetComponent<AudioSource>().Play();}
			// Closing also clears the drag and camera-off flags that paramGUI set while the
			// pointer was over the window. tutoA.layout is called again only when setCamF is set.
			glo.tutoParamF = false;		
			glo.paramDragF= false;
			glo.cameraOff= false;
			if( glo.setCamF) {tutoA.layout (true, false); }
		}			
		
		dv = new Vector2 (glo.titleSize, glo.titleSize + 4 * glo.sp);
		GUI.Box (new Rect (dv.x, dv.y, glo.paramRect.width - 2 * glo.titleSize, 2), "", "sjmg3Box");	
		
		// x starts one button size in. Each branch below moves y per row, mostly by 1.5*bs, or by
		// 2*bs in the mdt group.
		dv = new Vector2 (0f, glo.titleSize + 4 * glo.sp);
		dv.x+= glo.bs;
		//
		// levels
		//
		if ( glo.tutoLevelId == 14) { //SA TUTO
			dv.y += glo.bs;
			selectEscapeRhythm(dv); 
		} else if( glo.tutoLevelId == 47) { // comboPatho
			dv.y+= glo.bs;
			comboPatho(dv);
		} else if (glo.tutoLevelId == 53) { //A tuto
			dv.y += glo.bs;
			// Level 53 passes 1 and then -1 for the other three index arguments of each PA call.
			// Level 54 passes 1 and 2, and levels 55 and 56 pass 1, 2 and 3.
			PAPace(1,-1,-1,-1,dv);
			dv.y += 1.5f*glo.bs;
			PARate (1, -1, -1, -1, dv, false);
			dv.y += 1.5f*glo.bs;
			PAVolt (1, -1, -1, -1, dv, false);
			dv.y += 1.5f*glo.bs;
			PASense (1, -1, -1, -1, dv, false);
		} else if (glo.tutoLevelId == 54) { // AVNRT Tuto
			dv.y += glo.bs;
			if (glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) {
				gst = (GUIStyle)"largeigLabel";  
			} else {
				gst = (GUIStyle)"largewLabel";  
			}
			guiName = glo.anatName [0];
			GUI.Label (new Rect (dv.x, dv.y, 5 * glo.bs, glo.bs), guiName, gst);	
			// saOn and avOn center their control on the given x. The cursor is moved 14*bs right
			// for the toggle and back again for the rate row below it.
			dv.x += 14 * glo.bs;
			saOn (dv);
			dv.x -= 14 * glo.bs;	
			
			dv.y += 1.5f * glo.bs;
			saRate(dv);

			dv.y +=  1.5f * glo.bs;		
			if (glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) {
				gst = (GUIStyle)"largeigLabel";  
			} else {
				gst = (GUIStyle)"largewLabel";  
			}
			guiName = glo.anatName [1];
			GUI.Label (new Rect (dv.x, dv.y, 5 * glo.bs, glo.bs), guiName, gst);
			dv.x += 14 * glo.bs;
			avOn (dv);
			dv.x -= 14 * glo.bs;	

			dv.y += 1.5f * glo.bs;
			avRate(dv);
			dv.y +=  1.5f * glo.bs;	
			
			dv.y +=  1.5f * glo.bs;
			
			PAPace(1,2,-1,-1,dv);
			dv.y +=  1.5f * glo.bs;
			PARate(1,2,-1,-1,dv,false);
			dv.y +=  1.5f * glo.bs;
			
			// The first bool given to PADelay is true only when paRate[1] is above the current SA
			// rate.
			if( glo.paRate[1] > glo.SARate) {	
				PADelay(1,2,-1,-1,dv,true,false);
			} else {
				PADelay(1,2,-1,-1,dv,false,false);
			}
		} else if (glo.tutoLevelId == 55) { // Typ Flutter Tuto
			
			dv.y += 0.5f * glo.bs;		
			PAPace(1,2,3,-1,dv);

			dv.y +=  1.5f * glo.bs;	
			PALVlead (dv);
			dv.y +=  1.5f * glo.bs;	
			
			PARate (1, 2, 3, -1, dv, false);
		} else if (glo.tutoLevelId == 56) {		
			dv.y += 0.5f * glo.bs;		
			PAPace(1,2,3,-1,dv);

			dv.y +=  1.5f * glo.bs;	
			setPAID (dv);
						
			dv.y +=  1.5f * glo.bs;	
			PALVlead (dv);
			
			dv.y +=  1.5f * glo.bs;	
			PARate (1, 2, 3, -1, dv, false);	
		}
		//
		// levels and winGui toggle for AV and SA block 
		//			
		else if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71)
		{	
			// sa
			dv.y += glo.bs;
			if (glo.blockGUIF) {
				gst = (GUIStyle)"mdt9iLabel";  
			} else {
				gst = (GUIStyle)"mdt9Label"; 
			}
			guiName = glo.anatName [0];
			GUI.Label (new Rect (dv.x, dv.y, 6 * glo.bs, glo.bs), guiName, gst);	
			dv.x += 14 * glo.bs;
			// Mdt toggles are 2*bs tall, so they are raised by sp, or 3*sp for the AV toggle,
			// through a temporary cursor while dv keeps the row position.
			var tmpDv = new Vector2 (dv.x, dv.y - glo.sp);
			saOn (tmpDv);
			dv.x -= 14 * glo.bs;	
			dv.y += 2 * glo.bs;	
			saRate(dv);
			
			// av
			dv.y += 2 * glo.bs;		
			if (glo.blockGUIF) {
				gst = (GUIStyle)"mdt9iLabel";  
			} else {
				gst = (GUIStyle)"mdt9Label"; 
			}
			guiName = glo.anatName [1];
			GUI.Label (new Rect (dv.x, dv.y, 6 * glo.bs, glo.bs), guiName, gst);
			dv.x += 14 * glo.bs;

			tmpDv = new Vector2 (dv.x, dv.y - glo.sp * 3);
			avOn (tmpDv);
			dv.y += 2 * glo.bs;	

			tmpDv = new Vector2 (dv.x, dv.y - glo.sp);
			avRetro(tmpDv);
			dv.x -= 14 * glo.bs;	
			dv.y += 2 * glo.bs;	
			avRate(dv);

			dv.y +=  2 * glo.bs;	
			escRhythmToggle(dv);
		} else {
			// sa
			dv.y+= glo.bs;
			// Labels turn grey when the GUI is blocked or for product tags 3 and 15, matching the
			// inert controls the helpers draw in those cases.
			if (glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) {
				gst = (GUIStyle)"largeigLabel";
			} else {
				gst = (GUIStyle)"largewLabel";  
			}
			guiName = glo.anatName [0];
			GUI.Label (new Rect (dv.x, dv.y, 5 * glo.bs, glo.bs), guiName, gst);	
			dv.x += 14 * glo.bs;
			saOn (dv);
			dv.x -= 14 * glo.bs;	
			dv.y += 1.5f * glo.bs;	
			saRate(dv);
			
			//av
			dv.y += 2 * glo.bs;		
			if (glo.blockGUIF || glo.productTag == 3 || glo.productTag == 15) {
				gst = (GUIStyle)"largeigLabel";  
			} else {
				gst = (GUIStyle)"largewLabel";
			}
			guiName = glo.anatName [1];
			GUI.Label (new Rect (dv.x, dv.y, 5 * glo.bs, glo.bs), guiName, gst);
			dv.x += 14 * glo.bs;
			avOn (dv);
			dv.y += 1.5f * glo.bs;
			avRetro (dv);
			dv.x -= 14 * glo.bs;
			dv.y += 1.5f * glo.bs;
			avRate(dv);
			
			dv.y += 1.5f * glo.bs;
			if (glo.tutoLevelId == 13) {
				avAPD (300f, dv);
			} else if (glo.tutoLevelId == 21) {
				avAPD (400f, dv);
			} else if (glo.tutoLevelId == 22) {
				avAPD (420f, dv);
			} else {
				avAPD (glo.APDepiDef [3], dv);
			}
			
			dv.y += 1.5f * glo.bs;
			avCV(dv);
			
			dv.y +=  1.5f * glo.bs;	
			dv.y +=  1.5f * glo.bs;	
			escRhythmToggle(dv);
			
			// At most one extra control follows, placed 3.5*bs below the escape rhythm toggle, and
			// the first matching condition decides which.
			if (glo.tutoLevelId == 2 && (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) ) {	
				dv.y +=  3.5f * glo.bs;	
				SinArr (dv);
			
			} else if (glo.tutoLevelId == 22 && !(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) ) {	
				dv.y +=  3.5f * glo.bs;	
				showStroke(dv);
				
			} else if (glo.tutoLevelId == 38 || glo.tutoLevelId == 39 || glo.tutoLevelId == 40) {
				dv.y +=  3.5f * glo.bs;	
				iiStenosis(dv);

			} else if (glo.tutoLevelId == 58 && glo.paFFmpp) {
				dv.y +=  3.5f * glo.bs;	
				PARate (1, 2, 3, 4, dv, false);
			}
		}

		// Clamping matches the catheter window except at the bottom, where half the height may
		// leave the screen. Then the flipped copy for paramGUI's mouse test is stored.
		GUI.DragWindow ();	
		if (glo.paramRect.x < - glo.paramRect.width / 2f) {
			glo.paramRect.x = - glo.paramRect.width / 2f;
		} 
		if (glo.paramRect.y < - glo.paramRect.height / 2f) {
			glo.paramRect.y = - glo.paramRect.height / 2f;
		} 
		if (glo.paramRect.x > glo.resX - glo.paramRect.width / 2f) {
			glo.paramRect.x = glo.resX - glo.paramRect.width / 2f;
		} 
		if (glo.paramRect.y > glo.resY - glo.paramRect.height / 2f) {
			glo.paramRect.y = glo.resY - glo.paramRect.height / 2f;
		} 

		glo.paramRectG = new Rect (glo.paramRect.x, glo.resY - glo.paramRect.y - glo.paramRect.height, glo.paramRect.width, glo.paramRect.height);
	}

	// sin arrhythmia
	void SinArr (Vector2 dvv)
	{
		// The toggle switches pathoId between 11 and 0 and asks for a reload with reset, by
		// download when onlinePathoF is set and from local data otherwise. Turning it on while
		// breathWF is set also restarts both breath start times at the current T.
		gstyle = (GUIStyle)"largewycLabel";
		bool sinarr = glo.sinarrF;
		glo.sinarrF = GUI.Toggle (new Rect (dvv.x - 4 * glo.bs, dvv.y, 8 * glo.bs, glo.bs), glo.sinarrF, glo.pathoName[11], gstyle);
		if (glo.sinarrF != sinarr) {
			if (glo.sinarrF) {
				glo.pathoId = 11;
				glo.resetOnLoad = true;
				if (glo.onlinePathoF) {
					glo.downloadPathoWWW = true;
				} else {
					glo.loadLocalPatho = true;
				}
				if( glo.breathWF) {
					glo.breathSAst = glo.T;
					glo.breathAVst = glo.T;				
				}
			} else {
				glo.pathoId = 0;
				glo.resetOnLoad = true;
				if (glo.onlinePathoF) {
					glo.downloadPathoWWW = true;
				} else {
					glo.loadLocalPatho = true;
				}
			}			
			if (glo.sounds) {
				if (glo.sinarrF) {mark.snd2.GetComponent<AudioSource> ().Play ();} else {mark.snd3.GetComponent<AudioSource> ().Play ();}
			}
		}
	}

	// SA on (block)
	void saOn (Vector2 dvv)
	{
		// The control is 5*bs wide and centered on dvv.x. A blocked GUI draws an inert button and
		// returns early. Tags 3 and 15 get a button whose click only raises purchaseNoticeF. In
		// all other cases a toggle edits saF.
		bool SAF;
		float width = 5 * glo.bs;
		float height;
		if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
			height = 2 * glo.bs;
		} else {
			height = glo.bs;
		}
		if (glo.blockGUIF ){
			if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt10iButton";
			} else {
				gstyle = (GUIStyle)"blciButton";
				
			}
			GUI.Button (new Rect (dvv.x - width / 2, dvv.y, width, height), glo.guiName [86], gstyle);	
			return;
		} 
		if ((glo.productTag == 3 || glo.productTag == 15) ) {
			gstyle = (GUIStyle)"blciButton";	
			
			gcont = new GUIContent (glo.guiName [86], glo.toolTipName [88]);
			if (GUI.Button (new Rect (dvv.x - width / 2, dvv.y, width, height), gcont, gstyle)) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}
			}
		} else {
			if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt10Button";
			} else if (glo.saF) {
				gstyle = (GUIStyle)"blcrButton";
			} else {
				gstyle = (GUIStyle)"blcButton";
			}
			if (glo.saF) {
				gcont = new GUIContent (glo.guiName [86], glo.toolTipName [88]);
			} else {
				gcont = new GUIContent (glo.guiName [87], glo.toolTipName [88]);
			}			
			SAF = glo.saF;
			glo.saF = GUI.Toggle (new Rect (dvv.x - width / 2, dvv.y, width, height), glo.saF, gcont, gstyle);
			if (glo.saF != SAF) {
				if (glo.sounds) {
					if (glo.saF) {mark.snd2.GetComponent<AudioSource> ().Play ();} else {mark.snd3.GetComponent<AudioSource> ().Play ();}
				}
				// Turning SA on with AV unblocked clears avF and raises noEscRhy before calling
				// noEscRhythm. Turning it off sets avF again, so with AV unblocked avF ends equal
				// to !saF. tutoA.actionAVrate runs only when avF actually changes.
				if (glo.saF) {	
					if( !glo.avBlockF && glo.avF) {
						glo.avF = false;
						tutoA.actionAVrate();
					}
					if(!glo.avBlockF) {				
						glo.noEscRhy = true;
						noEscRhythm ();
					}
				} else {	
					if( !glo.avBlockF && !glo.avF) {
						glo.avF = true;
						tutoA.actionAVrate();	
					}	
				}
			}			
		}
	}

	// SA rate
	void saRate(Vector2 dvv)
	{
		// The rate moves in 5 bpm steps and is clamped to SARateMin..SARateMax. rateC keeps the
		// starting value so simI is only told about a real change.
		float rateMin = glo.SARateMin;
		float rateMax = glo.SARateMax;
		float rateStep = 5f;
		float rateC = glo.SARate;
		string guiName;
		// With the GUI blocked or SA off, the label and both step buttons are drawn but ignore
		// clicks. For tags 3 and 15, clicks only raise the purchase notice.
		if (glo.blockGUIF || !glo.saF) {
			if( glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt9iLabel";
			} else {
				gstyle = (GUIStyle)"largeigLabel";
			
			}
			guiName = glo.guiName [88] + " (bpm)";
			if( GUI.Button (new Rect (dvv.x, dvv.y, 11 * glo.bs, glo.bs), guiName, gstyle)) {} //nothing
		} else if (glo.productTag == 3 || glo.productTag == 15) {
			gstyle = (GUIStyle)"largeigLabel";
			guiName = glo.guiName [88] + " (bpm)";
			if( GUI.Button (new Rect (dvv.x, dvv.y, 11 * glo.bs, glo.bs), guiName, gstyle)) {} //nothing
		} else {			
			if( glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt9Label";
			} else {
				gstyle = (GUIStyle)"largewyLabel2";
			}
			guiName = glo.guiName [88] + " (bpm)";
			gcont = new GUIContent (guiName, glo.toolTipName [89]);
			// Clicking the label itself restores the default rate: 77 on level 58 and SARateDef on
			// every other level.
			if( GUI.Button (new Rect (dvv.x, dvv.y, 11 * glo.bs, glo.bs), gcont, gstyle)) {	//default
					
				if ( glo.tutoLevelId == 58) {
					glo.SARate = 77f;
				} else {
					glo.SARate = glo.SARateDef;
				}	
				if (glo.sounds) {
					mark.snd3.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		gcont = new GUIContent (minusIcon);
		if (glo.blockGUIF || !glo.saF ) {
			if (GUI.Button (new Rect (dvv.x + 11 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {} //nothing
		} else if (glo.productTag == 3 || glo.productTag == 15) {
			if (GUI.Button (new Rect (dvv.x + 11 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {	
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}	
			}
		} else {
			if (GUI.Button (new Rect (dvv.x + 11 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {			
				// For example, SARate 62 with a minimum of 60 drops to 57 and is clamped back to
				// 60.
				glo.SARate -= rateStep;
				if (glo.SARate < rateMin) {
					glo.SARate = rateMin;
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}				
			}
		}
		
		// The shown value is rounded to a whole number, so 72.4 shows as 72, while SARate itself
		// keeps its fraction.
		guiName = Mathf.RoundToInt (glo.SARate).ToString ();

		if (glo.blockGUIF || !glo.saF ) {
			if( glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt1Label";
			} else {
				gstyle = (GUIStyle)"largeigcLabel2";			
			}
		} else if (glo.productTag == 3 || glo.productTag == 15) {
			gstyle = (GUIStyle)"largeigcLabel2";
		} else if( glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
			gstyle = (GUIStyle)"mdt1Label";
		} else {
			gstyle = (GUIStyle)"largeycLabel";
		}
		GUI.Label (new Rect (dvv.x + 12 * glo.bs, dvv.y, 4 * glo.bs, glo.bs), guiName, gstyle);						

		gcont = new GUIContent (plusIcon);
		if (glo.blockGUIF || !glo.saF ) {
			if (GUI.Button (new Rect (dvv.x + 16 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {} //nothing
		} else if (glo.productTag == 3 || glo.productTag == 15) {
			if (GUI.Button (new Rect (dvv.x + 16 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {	
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}	
			}
		} else {
			if (GUI.Button (new Rect (dvv.x + 16 * glo.bs, dvv.y, glo.bs, glo.bs), gcont, "rsqButton")) {			
				glo.SARate += rateStep;
				if (glo.SARate > rateMax) {
					glo.SARate = rateMax;
				}
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}				
			}
		}

		// Any change from the starting value, including a reset to the default, is pushed into the
		// simulation through simI.modSARate.
		if (Mathf.Abs (glo.SARate - rateC) > 0f) {
			simI.modSARate (glo.SARate, true);
		}
	}

	// AV on (block)
	void avOn (Vector2 dvv)
	{
		// The control is 8*bs wide and centered on dvv.x. A blocked GUI, and tags 3 and 15, show
		// the current block state as a button without changing it. For tags 3 and 15 a click
		// raises the purchase notice.
		bool tmpF;
		string guiName;
		float width = 8 * glo.bs;
		float height;
		if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
			height = 2 * glo.bs;
		} else {
			height = glo.bs;
		}
		if (glo.blockGUIF ) {
			if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt10iButton";
			} else {
				gstyle = (GUIStyle)"largeigcLabel2";
			}
			if (glo.avBlockF) {guiName = glo.guiName[506];} else {guiName = glo.guiName[507];}
			GUI.Button (new Rect (dvv.x - width / 2, dvv.y, width, height), guiName, gstyle);
			return;
		} 
		if ((glo.productTag == 3 || glo.productTag == 15) ) {
			gstyle = (GUIStyle)"largeigcLabel2";
			if (glo.avBlockF) {guiName = glo.guiName[506];} else {guiName = glo.guiName[507];}
			
			gcont = new GUIContent (guiName, glo.toolTipName [90]);
			if (GUI.Button (new Rect (dvv.x - width / 2, dvv.y, width, height), gcont, gstyle)) {
				glo.purchaseNoticeF = true;
				if (glo.sounds) {
					mark.snd2.GetComponent<AudioSource> ().Play ();
				}	
			}
		} else {
			// The toggle is inverted: it is checked when avBlockF is false, so the new toggle
			// value is negated back into avBlockF.
			bool f = !glo.avBlockF; 		
			if (f) {guiName = glo.guiName[507];} else {guiName = glo.guiName[506];}
			if (glo.productTag == 17 ||glo.tutoLevelId == 60 ||glo.productTag == 18 ||glo.tutoLevelId == 71) {
				gstyle = (GUIStyle)"mdt10Button";
			} else if (glo.avBlockF) {
				gstyle = (GUIStyle)"largeycButton";
			} else {
				gstyle = (GUIStyle)"largewycLabel";
			}
			
			gcont = new GUIContent (guiName, glo.toolTipName [90]);
			tmpF = f;
			f = GUI.Toggle (new Rect (dvv.x - width / 2, dvv.y, width, height), f, gcont, gstyle);
			if (f != tmpF) {
				if (glo.sounds) {
					if (f) {mark.snd2.GetComponent<AudioSource> ().Play ();} else {mark.snd3.GetComponent<AudioSource> ().Play ();}
				}
				glo.avBlockF = !f;
				// Blocking forces avF off and calls escRhythmPur with escRhyPur raised. Unblocking
				// calls noEscRhythm and sets avF to !saF, the same rule saOn keeps. In both cases
				// tutoA.actionAVrate follows.
				if (glo.avBlockF) {
					glo.avF = false;
					tutoA.actionAVrate();
					
					glo.escRhyPur = true;
					escRhythmPur ();
				} else {						
					glo.noEscRhy = true;				
					noEscRhythm ();
					if (!glo.saF) {
						glo.avF = true;
					} else {
						glo.avF = false;
					}
					tutoA.actionAVrate();
				}
			}
		}
	}
}
