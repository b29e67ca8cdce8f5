/*
 * Draws and handles one frame of the immediate-mode panel for the EGM signal rows: a signal
 * selector at the top, then rows for HRA, HIS, CS, RVA and ABL. Each row has up to three toggles
 * (beat detector, default wire, stimulation), a name label and, on its first row, a pair of scale
 * buttons. Every control reads and writes fields on the shared glo object, and each change is
 * pushed to the ini, tutoA, abl and cla helpers or to cathNav scene objects within the same frame.
 * A change is spotted by keeping a toggle's old value in defb and comparing it with what
 * GUI.Toggle returns.
 */
using UnityEngine;

	/// <summary>
	/// Tutorial gui for EGM signals.
	/// </summary>
	public partial class TutoGui : MonoBehaviour 
	{
        /// <summary>
        /// Must be called from the GUI pass every frame, because GUI.Button and GUI.Toggle only
        /// report a click in the frame that draws them. Rows are placed at glo.resY minus
        /// glo.gSBase13e[i].y minus one glo.bs, with i running 0..12. Across each row the columns
        /// sit at gStart13e.x minus 3, 2 and 1 bs for the I, D and P toggles, at gStart13e.x for
        /// the name and at plus 2 bs for the scale buttons.
        /// </summary>
        public void
		EGMgui()
		{
			// Scratch label text; it holds the selected signal name until the initialising banner
			// overwrites it further down.
			string slab;
			Vector2 posG;
			// Step applied by every scale button; the results are clamped to the range 0.1 to 3.0.
			float decF = 0.3f;

            // The next button sits 2.5 bs right of gStart13e.x, just past the 1.5 bs wide name
            // label drawn at plus 1 bs.
            posG = new Vector2(glo.gStart13e.x+glo.bs+1.5f*glo.bs, glo.resY-glo.gSBase13e[0].y-glo.bs);
            // While glo.pauseS is set, a greyed icon is drawn and a click is ignored, so the
            // selected signal cannot change during a pause.
            if( glo.pauseS ) // next EGM button
            {
                gcont = new GUIContent(nextIcon_g,glo.toolTipName[65]);
                if( GUI.Button(new Rect(posG.x, posG.y, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") ) 
                {
                }
            }
            else
            {
                gcont = new GUIContent(nextIcon,glo.toolTipName[65]);
                if( GUI.Button(new Rect(posG.x, posG.y, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") ) 
                {
                    // Clicks play snd2 when sounds are enabled; snd3 is used elsewhere for
                    // switching off or hitting a limit.
                    if( glo.sounds )
                    {mark.snd2.GetComponent<AudioSource>().Play();}
                    // The index is stepped first and then passed through cla.clampECGset, so the
                    // signalName lookup below and actionSelectSingleECG see the clamped value in
                    // this same frame.
                    glo.ecgSet++;
                    cla.clampECGset();
                    tutoA.actionSelectSingleECG();
                }
            }

            // The name of the current glo.ecgSet sits between the previous button (at plus 0.25
            // bs) and the next button.
            posG = new Vector2(glo.gStart13e.x+glo.bs, glo.resY-glo.gSBase13e[0].y-glo.bs);
            slab = glo.signalName[glo.ecgSet];
            GUI.Label( new Rect(posG.x, posG.y, 1.5f*glo.bs, glo.bs), slab, "label" );
            // Mirror of the next button: 0.75 bs wide and ending where the name label starts.
            posG = new Vector2(glo.gStart13e.x+glo.bs-0.75f*glo.bs, glo.resY-glo.gSBase13e[0].y-glo.bs);
            if( glo.pauseS ) // previous EGM button
            {
                gcont = new GUIContent(prevIcon_g,glo.toolTipName[65]);
                if( GUI.Button(new Rect(posG.x, posG.y, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") ) 
                {
                }
            }
            else
            {
                gcont = new GUIContent(prevIcon,glo.toolTipName[65]);
                if( GUI.Button(new Rect(posG.x, posG.y, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") ) 
                {
                    if( glo.sounds )
                    {mark.snd2.GetComponent<AudioSource>().Play();}
                    // Same order as the next button: decrement, clamp, then tell tutoA to select
                    // the single signal.
                    glo.ecgSet--;
                    cla.clampECGset();
                    tutoA.actionSelectSingleECG();
                }
            }

            // Column headings one row above row 1, reusing the tooltips 174, 175 and 176 that the
            // I, D and P toggles use in every row.
            gcont = new GUIContent("I", glo.toolTipName[174]);
            GUI.Label( new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[1].y-2*glo.bs, glo.bs, glo.bs), gcont, "label" );
            gcont = new GUIContent("D", glo.toolTipName[175]);
            GUI.Label( new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[1].y-2*glo.bs, glo.bs, glo.bs), gcont, "label" );
            gcont = new GUIContent("P", glo.toolTipName[176]);
            GUI.Label( new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[1].y-2*glo.bs, glo.bs, glo.bs), gcont, "label" );
			// The detector toggle is live only for productTag 1 or 12; any other value draws the
			// grey icon.
			if( (glo.productTag == 1) || (glo.productTag == 12) ) // EPwHRA beat detector
			{
				if( glo.EPwHRAcn ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[174]);}
				else {gcont = new GUIContent(toggleIcon,glo.toolTipName[174]);}
			}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[174]);}
			// Old value kept so that a click can be told apart from an unchanged frame after
			// GUI.Toggle returns.
			bool defb = glo.EPwHRAcn;
			// The flag is written back for any product tag, so a click on the greyed toggle still
			// flips EPwHRAcn; only the side effects below depend on the tag.
			glo.EPwHRAcn = GUI.Toggle(new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[1].y-glo.bs, glo.bs, glo.bs), glo.EPwHRAcn, gcont, "rsqButton");
			if( glo.EPwHRAcn != defb )
			{
                if( (glo.productTag == 1) || (glo.productTag == 12) )
				{
					if( glo.EPwHRAcn )
					{
						if (glo.sounds)
						{mark.snd2.GetComponent<AudioSource>().Play();}
                        // If the EGM signals are not yet initialised, turning a detector on raises
                        // the four init requests. The same block repeats in every detector-on and
                        // default-on branch.
                        if( !glo.egmInitialisedF )
						{
                            glo.egmInitAF = true;
                            glo.egmInitCTF = true;
                            glo.egmInitVF = true;
                            glo.egmInitF = true;
						}
                        // The detector toggles are exclusive: turning HRA on clears the HIS, CS,
                        // RVA and ABL detector flags.
                        glo.EPwHIScn = false;
                        glo.EPwCScn = false;
                        glo.EPwRVAcn = false;
                        glo.EPwABLcn = false;
						// activate cathnav
						if (!glo.cathNavF)
						{
							// The shared cathNav object is switched on only the first time, and
							// cathNavF records that it is already active.
							glo.cathNavF = true;
							glo.cathNav.SetActive(true);
						}
						// All targets are deactivated before this row's green entrance and HRA
						// target are enabled, so the HRA pair is the one left active and stored in
						// cathNavEntrance and cathNavActive.
						ini.deactivateCathNavTargets();
						glo.cathNavGreen.SetActive(true);
						glo.cathNavEntrance = glo.cathNavGreen;
						glo.cathNavHRA.SetActive(true);
						glo.cathNavActive = glo.cathNavHRA;
						// Raised on every switch to a new target, not only the first.
						glo.cathNavResetCathEnableF = true;
						if( !glo.initCathNavHRAonceF )
						{
                            // findRP and StartingPosition run only on the first activation of the
                            // HRA target; later activations keep its last position because
                            // initCathNavHRAonceF stays set.
                            glo.cathNavActive.GetComponent<RevisedRH>().findRP();	// activate and initialise RHinput
                            glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();	// SetPosition only done on first use...
                            glo.initCathNavHRAonceF = true;
						}
						if (!glo.cathNavCollisionF)
						{
							// The collision action is started once across all five rows, since
							// each row checks and sets the same cathNavCollisionF.
							glo.cathNavCollisionF = true;
							tutoA.actionCathNavCollision();
						}
						// if needed ...
						if( glo.EPwHRAdef ) {glo.EPwHRAdef=false; glo.EPwHRAf=false; glo.egmLF[0]=false; glo.hideEPwHRA=true; glo.animEPwHRA=false;}
					}
					else
					{
						// Switching the detector off only clears the cathNav targets; cathNav
						// itself and cathNavF stay on.
						if (glo.sounds)
						{mark.snd3.GetComponent<AudioSource>().Play();}
						ini.deactivateCathNavTargets();
					}
				}
			}

			// The default-wire toggle has no product-tag check, so it works for every product.
			if( glo.EPwHRAdef ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[175]);}
			else {gcont = new GUIContent(toggleIcon,glo.toolTipName[175]);}
			defb = glo.EPwHRAdef;
			glo.EPwHRAdef = GUI.Toggle(new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[1].y-glo.bs, glo.bs, glo.bs), glo.EPwHRAdef, gcont, "rsqButton");
			// On, the HRA window is enabled; off, it is hidden. The detector and default modes of
			// a row switch each other off, as each on branch clears the other.
			if( glo.EPwHRAdef != defb )
			{
				if( glo.EPwHRAdef )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					GUI.Label( new Rect(glo.gStart13e.x+5*glo.bs, glo.resY-glo.gSBase13e[1].y-glo.bs, 20*glo.bs, glo.bs), slab, "label" );
                    // The same init request as the detector branch, so either way of enabling a
                    // row can start initialisation.
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
					// egmLF[0] is the label flag for the HRA row; HIS uses 1 to 3, CS 4 to 8 and
					// RVA 9.
					glo.EPwHRAf = true;
					glo.EPwiresF = true;
                    glo.egmLabelsF = true;
                    glo.egmLF[0] = true;
					// Records the current glo.T in epWireHRAst at the same moment animEPwHRA is
					// raised.
					glo.epWireHRAst = glo.T;
					glo.animEPwHRA = true;
                    // In full-screen ECG mode the wire is enabled but showEPwHRA is left as it is.
                    if( !glo.fullScreenECGF ) { glo.showEPwHRA = true; }
					// After choosing the default cells, the detector flag and cathNav targets are
					// cleared, which ends any detector mode on this row.
					ini.findDefaultHRAcells();
					glo.EPwHRAcn = false;
					ini.deactivateCathNavTargets();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					// Turning the default off hides the window but leaves EPwiresF and egmLabelsF
					// set, since other rows may still use them.
					glo.EPwHRAf = false;
                    glo.egmLF[0] = false;
                    glo.hideEPwHRA = true;
					glo.animEPwHRA = false;
				}
			}

			// The stimulation toggle is grey unless the HRA window flag EPwHRAf is on.
			if( glo.EPwHRAf ) 
			{if( glo.EPwHRAstim ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwHRAstim;
			glo.EPwHRAstim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[1].y-glo.bs, glo.bs, glo.bs), glo.EPwHRAstim, gcont, "rsqButton");
			// A stimulation change only takes effect while the row's window is on; otherwise the
			// flag flips but nothing else happens.
			if( (glo.EPwHRAstim != defb) && glo.EPwHRAf )
			{
				if( glo.EPwHRAstim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					// Stimulation is one-of-twelve: turning HRA on clears all eleven other stim
					// flags, so from these toggles at most one stays on.
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Wire ids run 1 for HRA, 2 to 4 for HIS1 to HIS3, 5 to 9 for CS5 down to CS1,
					// 10 for RVA, and 11 and 12 for ABL1 and ABL2.
					glo.epWirePid = 1;
					// paPEScBox is set before actionPEScBox, which is called both when opening and
					// when closing the box.
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					// Turning stimulation off closes the box but does not reset epWirePid.
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
            // Row name comes from signalName[15]; later rows use odd indexes 17 to 37.
            GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[1].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[15], "label" );

			// The minus button sits at 0.75 bs below the row base and the plus button at 1.5 bs,
			// so plus is drawn above minus.
			gcont = new GUIContent(minusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[1].y-0.75f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
                if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				// Example: from 0.3, one press gives about 0.0, which is below 0.1, so the value
				// is set to 0.1 and snd3 also plays after snd2.
				glo.EPwHRAscf -= decF;
				if( glo.EPwHRAscf < 0.1f)
				{
					glo.EPwHRAscf = 0.1f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			gcont = new GUIContent(plusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[1].y-1.5f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				// Example: from 2.8, one press gives about 3.1, which is clamped to 3.0 with the
				// extra snd3.
				glo.EPwHRAscf += decF;
				if( glo.EPwHRAscf > 3.0f)
				{
					glo.EPwHRAscf = 3.0f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			// While glo.egmInitialisedF is false, a banner is drawn to the right of row 1 every
			// frame.
			if( !glo.egmInitialisedF )
			{
				// banner here
				slab = "... initialising EGM signals ...";
				GUI.Label( new Rect(glo.gStart13e.x+5*glo.bs, glo.resY-glo.gSBase13e[1].y-glo.bs, 20*glo.bs, glo.bs), slab, "label" );
			}

//HIS EPwindow
			if( (glo.productTag == 1) || (glo.productTag == 12) ) // EPwHIS beat detector
			{
				// HIS detector: same tag rule as HRA (1 or 12), drawn on row 2.
				if( glo.EPwHIScn ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[174]);}
				else {gcont = new GUIContent(toggleIcon,glo.toolTipName[174]);}
			}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[174]);}
			defb = glo.EPwHIScn;
			glo.EPwHIScn = GUI.Toggle(new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[2].y-glo.bs, glo.bs, glo.bs), glo.EPwHIScn, gcont, "rsqButton");
			if( glo.EPwHIScn != defb )
			{
                if( (glo.productTag == 1) || (glo.productTag == 12) )
				{
					if( glo.EPwHIScn )
					{
						if (glo.sounds)
						{mark.snd2.GetComponent<AudioSource>().Play();}
                        if( !glo.egmInitialisedF )
						{
                            glo.egmInitAF = true;
                            glo.egmInitCTF = true;
                            glo.egmInitVF = true;
                            glo.egmInitF = true;
						}
                        // Turning HIS on clears the other four detector flags.
                        glo.EPwHRAcn = false;
                        glo.EPwCScn = false;
                        glo.EPwRVAcn = false;
                        glo.EPwABLcn = false;
						// activate cathnav
						if (!glo.cathNavF)
						{
							glo.cathNavF = true;
							glo.cathNav.SetActive(true);
						}
						ini.deactivateCathNavTargets();
						// The yellow entrance and HIS target become the active cathNav pair; the
						// HIS first-use set-up has its own once flag.
						glo.cathNavYellow.SetActive(true);
						glo.cathNavEntrance = glo.cathNavYellow;
						glo.cathNavHIS.SetActive(true);
						glo.cathNavActive = glo.cathNavHIS;
						glo.cathNavResetCathEnableF = true;
						if( !glo.initCathNavHISonceF )
						{
                            glo.cathNavActive.GetComponent<RevisedRH>().findRP();	// activate and initialise RHinput
                            glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();	// SetPosition only done on first use...
                            glo.initCathNavHISonceF = true;
						}
						if (!glo.cathNavCollisionF)
						{
							glo.cathNavCollisionF = true;
							tutoA.actionCathNavCollision();
						}
						// if needed ...
						if( glo.EPwHISdef ) 
						{glo.EPwHISdef = false; glo.EPwHISf=false; 
							// Turning the detector on while the HIS default is active switches off
							// all three HIS label flags and hides the HIS window.
							glo.egmLF[1] = false; glo.egmLF[2] = false; glo.egmLF[3] = false; glo.hideEPwHIS=true; 
							glo.animEPwHIS=false;}
					}
					else
					{
						if (glo.sounds)
						{mark.snd3.GetComponent<AudioSource>().Play();}
						ini.deactivateCathNavTargets();
					}
				}
			}

			// The HIS default drives three signal rows, 2 to 4, through one window flag, EPwHISf.
			if( glo.EPwHISdef ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[175]);}
			else {gcont = new GUIContent(toggleIcon,glo.toolTipName[175]);}
			defb = glo.EPwHISdef;
			glo.EPwHISdef = GUI.Toggle(new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[2].y-glo.bs, glo.bs, glo.bs), glo.EPwHISdef, gcont, "rsqButton");
			if( glo.EPwHISdef != defb )
			{
				if( glo.EPwHISdef )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
					glo.EPwHISf = true;
					glo.EPwiresF = true;
                    glo.egmLabelsF = true;
                    // Three label flags for HIS1 to HIS3, matching the three stimulation toggles
                    // below.
                    glo.egmLF[1] = true;
                    glo.egmLF[2] = true;
                    glo.egmLF[3] = true;
					glo.epWireHISst = glo.T;
					glo.animEPwHIS = true;
                    if(!glo.fullScreenECGF){glo.showEPwHIS=true;}
					ini.findDefaultHIScells();
					glo.EPwHIScn = false;
					ini.deactivateCathNavTargets();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.EPwHISf = false;
                    glo.egmLF[1] = false;
                    glo.egmLF[2] = false;
                    glo.egmLF[3] = false;
                    glo.hideEPwHIS = true;
					glo.animEPwHIS = false;
				}
			}

			// HIS1 stimulation on row 2; all three HIS stim toggles depend on EPwHISf.
			if( glo.EPwHISf ) 
			{if( glo.EPwHIS1stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwHIS1stim;
			glo.EPwHIS1stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[2].y-glo.bs, glo.bs, glo.bs), glo.EPwHIS1stim, gcont, "rsqButton");
			if( (glo.EPwHIS1stim != defb) && glo.EPwHISf )
			{
				if( glo.EPwHIS1stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Id 2 for HIS1; the other eleven stim flags are cleared first.
					glo.epWirePid = 2;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
            slab = glo.signalName[17] + "1"; // "HIS1"
            GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[2].y-glo.bs, 2*glo.bs, glo.bs), slab, "label" );

			// The HIS scale buttons appear only on row 2, and EPwHISscf is shared by all three HIS
			// rows.
			gcont = new GUIContent(minusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[2].y-0.75f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
                if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwHISscf -= decF;
				if( glo.EPwHISscf < 0.1f)
				{
					glo.EPwHISscf = 0.1f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			gcont = new GUIContent(plusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[2].y-1.5f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwHISscf += decF;
				if( glo.EPwHISscf > 3.0f)
				{
					glo.EPwHISscf = 3.0f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}

			// HIS2 on row 3 has a toggle and a label but no detector, default or scale control.
			if( glo.EPwHISf ) 
			{if( glo.EPwHIS2stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwHIS2stim;
			glo.EPwHIS2stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[3].y-glo.bs, glo.bs, glo.bs), glo.EPwHIS2stim, gcont, "rsqButton");
			if( (glo.EPwHIS2stim != defb) && glo.EPwHISf )
			{
				if( glo.EPwHIS2stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Id 3 for HIS2.
					glo.epWirePid = 3;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[3].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[19], "label" );

			// HIS3 on row 4, same pattern as HIS2.
			if( glo.EPwHISf ) 
			{if( glo.EPwHIS3stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwHIS3stim;
			glo.EPwHIS3stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[4].y-glo.bs, glo.bs, glo.bs), glo.EPwHIS3stim, gcont, "rsqButton");
			if( (glo.EPwHIS3stim != defb) && glo.EPwHISf )
			{
				if( glo.EPwHIS3stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Id 4 for HIS3.
					glo.epWirePid = 4;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[4].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[21], "label" );
		
//CS EPwindow
			if( glo.productTag == 1 ) // EPwCS beat detector
			{
				// For CS the detector only works when productTag is exactly 1; tag 12 gets the
				// grey icon.
				if( glo.EPwCScn ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[174]);}
				else {gcont = new GUIContent(toggleIcon,glo.toolTipName[174]);}
			}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[174]);}
			defb = glo.EPwCScn;
			glo.EPwCScn = GUI.Toggle(new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[5].y-glo.bs, glo.bs, glo.bs), glo.EPwCScn, gcont, "rsqButton");
			// The tag check is part of the change test here, so on other tags the flag flips with
			// no effect.
			if( (glo.EPwCScn != defb) && (glo.productTag == 1) )
			{
				if( glo.EPwCScn )
				{
					if (glo.sounds)
                    {mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
                    // Turning CS on clears the other four detector flags.
                    glo.EPwHRAcn = false;
                    glo.EPwHIScn = false;
                    glo.EPwRVAcn = false;
                    glo.EPwABLcn = false;
					// activate cathnav
					if (!glo.cathNavF)
					{
						glo.cathNavF = true;
						glo.cathNav.SetActive(true);
					}
					ini.deactivateCathNavTargets();
					// The blue entrance and CS target become the active pair, with a CS-only once
					// flag for first-use positioning.
					glo.cathNavBlue.SetActive(true);
					glo.cathNavEntrance = glo.cathNavBlue;
					glo.cathNavCS.SetActive(true);
					glo.cathNavActive = glo.cathNavCS;
					glo.cathNavResetCathEnableF = true;
					if( !glo.initCathNavCSonceF )
					{
                        glo.cathNavActive.GetComponent<RevisedRH>().findRP();	// activate and initialise RHinput
                        glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();	// SetPosition only done on first use...
                        glo.initCathNavCSonceF = true;
					}
					if (!glo.cathNavCollisionF)
					{
						glo.cathNavCollisionF = true;
						tutoA.actionCathNavCollision();
					}
					// if needed ...
					if( glo.EPwCSdef ) 
					{glo.EPwCSdef = false; glo.EPwCSf=false; 
						// Turning the CS detector on while the CS default is active clears label
						// flags 4 to 8 and hides the CS window.
						glo.egmLF[4] = false; glo.egmLF[5] = false; glo.egmLF[6] = false; 
						glo.egmLF[7] = false; glo.egmLF[8] = false; 
						glo.hideEPwCS=true; glo.animEPwCS=false;}
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					ini.deactivateCathNavTargets();
				}
			}

			// The CS default has no tag check, unlike the CS detector.
			if( glo.EPwCSdef ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[175]);}
			else {gcont = new GUIContent(toggleIcon,glo.toolTipName[175]);}
			defb = glo.EPwCSdef;
			glo.EPwCSdef = GUI.Toggle(new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[5].y-glo.bs, glo.bs, glo.bs), glo.EPwCSdef, gcont, "rsqButton");
			if( glo.EPwCSdef != defb )
			{
				if( glo.EPwCSdef )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
					glo.EPwCSf = true;
					glo.EPwiresF = true;
                    glo.egmLabelsF = true;
                    // Five label flags, 4 to 8, one for each CS row.
                    glo.egmLF[4] = true;
                    glo.egmLF[5] = true;
                    glo.egmLF[6] = true;
                    glo.egmLF[7] = true;
                    glo.egmLF[8] = true;
					glo.epWireCSst = glo.T;
					glo.animEPwCS = true;
                    if(!glo.fullScreenECGF){glo.showEPwCS=true;}
					ini.findDefaultCScells();
					glo.EPwCScn = false;
					ini.deactivateCathNavTargets();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.EPwCSf = false;
                    glo.egmLF[4] = false;
                    glo.egmLF[5] = false;
                    glo.egmLF[6] = false;
                    glo.egmLF[7] = false;
                    glo.egmLF[8] = false;
                    glo.hideEPwCS = true;
                    glo.animEPwCS = false;
				}
			}

			// CS rows run in reverse: CS5 on row 5 down to CS1 on row 9.
			if( glo.EPwCSf ) 
			{if( glo.EPwCS5stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwCS5stim;
			glo.EPwCS5stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[5].y-glo.bs, glo.bs, glo.bs), glo.EPwCS5stim, gcont, "rsqButton");
			if( (glo.EPwCS5stim != defb) && glo.EPwCSf )
			{
				if( glo.EPwCS5stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Id 5 for CS5.
					glo.epWirePid = 5;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[5].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[23], "label" );

			// Scale buttons for EPwCSscf on row 5 only; they apply to all five CS rows.
			gcont = new GUIContent(minusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[5].y-0.75f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwCSscf -= decF;
				if( glo.EPwCSscf < 0.1f)
				{
					glo.EPwCSscf = 0.1f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			gcont = new GUIContent(plusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[5].y-1.5f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwCSscf += decF;
				if( glo.EPwCSscf > 3.0f)
				{
					glo.EPwCSscf = 3.0f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}

			if( glo.EPwCSf ) 
			{if( glo.EPwCS4stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			// CS4 on row 6, id 6.
			defb = glo.EPwCS4stim;
			glo.EPwCS4stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[6].y-glo.bs, glo.bs, glo.bs), glo.EPwCS4stim, gcont, "rsqButton");
			if( (glo.EPwCS4stim != defb) && glo.EPwCSf )
			{
				if( glo.EPwCS4stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					glo.epWirePid = 6;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[6].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[25], "label" );

			if( glo.EPwCSf ) 
			{if( glo.EPwCS3stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			// CS3 on row 7, id 7.
			defb = glo.EPwCS3stim;
			glo.EPwCS3stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[7].y-glo.bs, glo.bs, glo.bs), glo.EPwCS3stim, gcont, "rsqButton");
			if( (glo.EPwCS3stim != defb) && glo.EPwCSf )
			{
				if( glo.EPwCS3stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					glo.epWirePid = 7;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[7].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[27], "label" );

			if( glo.EPwCSf ) 
			{if( glo.EPwCS2stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			// CS2 on row 8, id 8.
			defb = glo.EPwCS2stim;
			glo.EPwCS2stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[8].y-glo.bs, glo.bs, glo.bs), glo.EPwCS2stim, gcont, "rsqButton");
			if( (glo.EPwCS2stim != defb) && glo.EPwCSf )
			{
				if( glo.EPwCS2stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					glo.epWirePid = 8;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[8].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[29], "label" );

			if( glo.EPwCSf ) 
			{if( glo.EPwCS1stim ){gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			// CS1 on row 9, id 9, the last CS row.
			defb = glo.EPwCS1stim;
			glo.EPwCS1stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[9].y-glo.bs, glo.bs, glo.bs), glo.EPwCS1stim, gcont, "rsqButton");
			if( (glo.EPwCS1stim != defb) && glo.EPwCSf )
			{
				if( glo.EPwCS1stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					glo.epWirePid = 9;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[9].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[31], "label" );

//RVA EPwindow
            if ((glo.productTag == 1) || (glo.productTag == 12)) // EPwRVA beat detector
			{
				// RVA detector on row 10, live for tag 1 or 12.
				if( glo.EPwRVAcn ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[174]);}
				else {gcont = new GUIContent(toggleIcon,glo.toolTipName[174]);}
			}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[174]);}
			defb = glo.EPwRVAcn;
			glo.EPwRVAcn = GUI.Toggle(new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[10].y-glo.bs, glo.bs, glo.bs), glo.EPwRVAcn, gcont, "rsqButton");
			if( glo.EPwRVAcn != defb )
			{
                if ((glo.productTag == 1) || (glo.productTag == 12))
				{
					if( glo.EPwRVAcn )
					{
						if (glo.sounds)
                    {mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
						{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
						}
                    // Turning RVA on clears the other four detector flags.
                    glo.EPwHRAcn = false;
                    glo.EPwHIScn = false;
                    glo.EPwCScn = false;
                    glo.EPwABLcn = false;
						// activate cathnav
						if (!glo.cathNavF)
						{
							glo.cathNavF = true;
							glo.cathNav.SetActive(true);
						}
						ini.deactivateCathNavTargets();
						// The red entrance and RVA target become the active pair.
						glo.cathNavRed.SetActive(true);
						glo.cathNavEntrance = glo.cathNavRed;
						glo.cathNavRVA.SetActive(true);
						glo.cathNavActive = glo.cathNavRVA;
						glo.cathNavResetCathEnableF = true;
						if( !glo.initCathNavRVAonceF )
						{
                            glo.cathNavActive.GetComponent<RevisedRH>().findRP();	// activate and initialise RHinput
                            glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();	// SetPosition only done on first use...
                            glo.initCathNavRVAonceF = true;
						}
						if (!glo.cathNavCollisionF)
						{
							glo.cathNavCollisionF = true;
							tutoA.actionCathNavCollision();
						}
						// if needed ...
						if( glo.EPwRVAdef ) {glo.EPwRVAdef=false; glo.EPwRVAf=false; glo.egmLF[9]=false; glo.hideEPwRVA=true; glo.animEPwRVA=false;}
					}
					else
					{
						if (glo.sounds)
						{mark.snd3.GetComponent<AudioSource>().Play();}
						ini.deactivateCathNavTargets();
					}
				}
			}

			// The RVA default uses the single label flag egmLF[9].
			if( glo.EPwRVAdef ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[175]);}
			else {gcont = new GUIContent(toggleIcon,glo.toolTipName[175]);}
			defb = glo.EPwRVAdef;
			glo.EPwRVAdef = GUI.Toggle(new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[10].y-glo.bs, glo.bs, glo.bs), glo.EPwRVAdef, gcont, "rsqButton");
			if( glo.EPwRVAdef != defb )
			{
				if( glo.EPwRVAdef )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
					glo.EPwRVAf = true;
					glo.EPwiresF = true;
                    glo.egmLabelsF = true;
                    glo.egmLF[9] = true;
					// Records glo.T in epWireRVAst with animEPwRVA, as the other rows do.
					glo.epWireRVAst = glo.T;
					glo.animEPwRVA = true;
                    if( !glo.fullScreenECGF ) { glo.showEPwRVA = true; }
					ini.findDefaultRVAcells();
					glo.EPwRVAcn = false;
					ini.deactivateCathNavTargets();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.EPwRVAf = false;
                    glo.egmLF[9] = false;
                    glo.hideEPwRVA = true;
					glo.animEPwRVA = false;
				}
			}

			// RVA stimulation on row 10 needs EPwRVAf.
			if( glo.EPwRVAf ) 
			{if( glo.EPwRVAstim ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwRVAstim;
			glo.EPwRVAstim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[10].y-glo.bs, glo.bs, glo.bs), glo.EPwRVAstim, gcont, "rsqButton");
			if( (glo.EPwRVAstim != defb) && glo.EPwRVAf )
			{
				if( glo.EPwRVAstim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwABL1stim = false;
					glo.EPwABL2stim = false;
					// Id 10 for RVA.
					glo.epWirePid = 10;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[10].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[33], "label" );

			// EPwRVAscf gets the same 0.3 step and 0.1 to 3.0 range as the other rows.
			gcont = new GUIContent(minusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[10].y-0.75f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
                if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwRVAscf -= decF;
				if( glo.EPwRVAscf < 0.1f)
				{
					glo.EPwRVAscf = 0.1f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			gcont = new GUIContent(plusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[10].y-1.5f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.EPwRVAscf += decF;
				if( glo.EPwRVAscf > 3.0f)
				{
					glo.EPwRVAscf = 3.0f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}

//ABLATE EPwindow
			if( !glo.fullScreenECGF )
			{
                // The ABL detector toggle is drawn only outside full-screen ECG mode; while
                // hidden, EPwABLcn cannot change here.
                if ((glo.productTag == 1) || (glo.productTag == 12))
				{
					if( glo.EPwABLcn ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[174]);}
					else {gcont = new GUIContent(toggleIcon,glo.toolTipName[174]);}
				}
				else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[174]);}
				defb = glo.EPwABLcn;
				glo.EPwABLcn = GUI.Toggle(new Rect(glo.gStart13e.x-3*glo.bs, glo.resY-glo.gSBase13e[11].y-glo.bs, glo.bs, glo.bs), glo.EPwABLcn, gcont, "rsqButton");
				if( glo.EPwABLcn != defb )
				{
                    if ((glo.productTag == 1) || (glo.productTag == 12))
					{
						if( glo.EPwABLcn )
						{
							if (glo.sounds)
                        {mark.snd2.GetComponent<AudioSource>().Play();}
                        if( !glo.egmInitialisedF )
							{
                            glo.egmInitAF = true;
                            glo.egmInitCTF = true;
                            glo.egmInitVF = true;
                            glo.egmInitF = true;
							}
                        // Turning ABL on clears the other four detector flags.
                        glo.EPwHRAcn = false;
                        glo.EPwHIScn = false;
                        glo.EPwCScn = false;
                        glo.EPwRVAcn = false;
							// activate cathnav
							if (!glo.cathNavF)
							{
								glo.cathNavF = true;
								glo.cathNav.SetActive(true);
							}
							ini.deactivateCathNavTargets();
							// The black entrance and ABL target become the active pair.
							glo.cathNavBlack.SetActive(true);
							glo.cathNavEntrance = glo.cathNavBlack;
							glo.cathNavABL.SetActive(true);
							glo.cathNavActive = glo.cathNavABL;
							glo.cathNavResetCathEnableF = true;
						if( !glo.initCathNavABLonceF )
							{
                                glo.cathNavActive.GetComponent<RevisedRH>().findRP();	// activate and initialise RHinput
                                glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();	// SetPosition only done on first use...
                                glo.initCathNavABLonceF = true;
							}
							if (!glo.cathNavCollisionF)
							{
								glo.cathNavCollisionF = true;
								tutoA.actionCathNavCollision();
							}
							// Unlike the other detectors, turning ABL on also opens the ABL
							// control box through tutoA.actionABLcBox.
							glo.paABLcBox = true;
							tutoA.actionABLcBox();
							// if needed ...
							if( glo.EPwABLdef ) {glo.EPwABLdef=false; glo.EPwABLf=false; if(glo.ablateDefON)
								{glo.ablateDefON=false; abl.actionDefAblation();}}
						}
						else
						{
							// Off: clears targets, closes the ABL box and, if default ablation is
							// on, turns it off through abl.actionDefAblation.
							if (glo.sounds)
							{mark.snd3.GetComponent<AudioSource>().Play();}
							ini.deactivateCathNavTargets();
							glo.paABLcBox = false;
							tutoA.actionABLcBox();
							if( glo.ablateDefON )
							{glo.ablateDefON = false; abl.actionDefAblation();}
						}
					}
				}
			}

			// The ABL default toggle is drawn even in full-screen mode and uses no egmLF label
			// flag.
			if( glo.EPwABLdef ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[175]);}
			else {gcont = new GUIContent(toggleIcon,glo.toolTipName[175]);}
			defb = glo.EPwABLdef;
			glo.EPwABLdef = GUI.Toggle(new Rect(glo.gStart13e.x-2*glo.bs, glo.resY-glo.gSBase13e[11].y-glo.bs, glo.bs, glo.bs), glo.EPwABLdef, gcont, "rsqButton");
			if( glo.EPwABLdef != defb )
			{
				if( glo.EPwABLdef )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
                    if( !glo.egmInitialisedF )
					{
                        glo.egmInitAF = true;
                        glo.egmInitCTF = true;
                        glo.egmInitVF = true;
                        glo.egmInitF = true;
					}
					// ablateDefON is set before actionDefAblation, and paABLcBox before
					// actionABLcBox; each call reads its flag as just set.
					glo.EPwABLf = true;
					glo.EPwiresF = true;
					glo.ablateDefON = true;
					abl.actionDefAblation();
					glo.paABLcBox = true;
					tutoA.actionABLcBox();
					glo.EPwABLcn = false;
					ini.deactivateCathNavTargets();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					// Off: clears the window flag and default ablation, then closes the ABL box.
					// The detector flag is left as it is.
					glo.EPwABLf = false;
					glo.ablateDefON = false;
					abl.actionDefAblation();
					glo.paABLcBox = false;
					tutoA.actionABLcBox();
				}
			}

			// ABL1 stimulation on row 11 needs EPwABLf.
			if( glo.EPwABLf ) 
			{if( glo.EPwABL1stim ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwABL1stim;
			glo.EPwABL1stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[11].y-glo.bs, glo.bs, glo.bs), glo.EPwABL1stim, gcont, "rsqButton");
			if( (glo.EPwABL1stim != defb) && glo.EPwABLf )
			{
				if( glo.EPwABL1stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL2stim = false;
					// Id 11 for ABL1.
					glo.epWirePid = 11;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[11].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[35], "label" );

			// ABL scale buttons change glo.ablSCF, clamped to 0.1 to 3.0 like the others.
			gcont = new GUIContent(minusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[11].y-0.75f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
                if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.ablSCF -= decF;
				if( glo.ablSCF < 0.1f)
				{
					glo.ablSCF = 0.1f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}
			gcont = new GUIContent(plusIcon_y,glo.toolTipName[140]);
			if( GUI.Button(new Rect(glo.gStart13e.x+2*glo.bs, glo.resY-glo.gSBase13e[11].y-1.5f*glo.bs, 0.75f*glo.bs, 0.75f*glo.bs), gcont, "rsqButton") )
			{
				if( glo.sounds )
				{mark.snd2.GetComponent<AudioSource>().Play();}
				glo.ablSCF += decF;
				if( glo.ablSCF > 3.0f)
				{
					glo.ablSCF = 3.0f;
					if( glo.sounds )
					{mark.snd3.GetComponent<AudioSource>().Play();}            
				}
			}

			// ABL2 on row 12, the last row, with only a stim toggle and a label.
			if( glo.EPwABLf ) 
			{if( glo.EPwABL2stim ) {gcont = new GUIContent(toggleIcon_on,glo.toolTipName[176]);} else {gcont = new GUIContent(toggleIcon,glo.toolTipName[176]);}}
			else {gcont = new GUIContent(toggleIcon_g,glo.toolTipName[176]);}
			defb = glo.EPwABL2stim;
			glo.EPwABL2stim = GUI.Toggle(new Rect(glo.gStart13e.x-glo.bs, glo.resY-glo.gSBase13e[12].y-glo.bs, glo.bs, glo.bs), glo.EPwABL2stim, gcont, "rsqButton");
			if( (glo.EPwABL2stim != defb) && glo.EPwABLf )
			{
				if( glo.EPwABL2stim )
				{
					if (glo.sounds)
					{mark.snd2.GetComponent<AudioSource>().Play();}
					glo.EPwHRAstim = false;
					glo.EPwCS1stim = false;
					glo.EPwCS2stim = false;
					glo.EPwCS3stim = false;
					glo.EPwCS4stim = false;
					glo.EPwCS5stim = false;
					glo.EPwHIS1stim = false;
					glo.EPwHIS2stim = false;
					glo.EPwHIS3stim = false;
					glo.EPwRVAstim = false;
					glo.EPwABL1stim = false;
					// Id 12 for ABL2.
					glo.epWirePid = 12;
					glo.paPEScBox = true;
					tutoA.actionPEScBox();
				}
				else
				{
					if (glo.sounds)
					{mark.snd3.GetComponent<AudioSource>().Play();}
					glo.paPEScBox = false;
					tutoA.actionPEScBox();
				}
			}
			// The row 12 label closes the panel; nothing is returned, because all results live in
			// glo.
			GUI.Label( new Rect(glo.gStart13e.x, glo.resY-glo.gSBase13e[12].y-glo.bs, 2*glo.bs, glo.bs), glo.signalName[37], "label" );
		}
	}
