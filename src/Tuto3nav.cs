/*
 * Draws the tutorial submenu rows for levels 4 to 9 and places the animated pointing finger for
 * tutorial pages. Awake caches the scene components once. navigation() uses immediate-mode GUI
 * calls, so it must run during an OnGUI pass. It reads purchase, block and progress flags from
 * Global and either opens a level, routes the pick to the combo-pathology selector, or raises a
 * purchase notice. markIndexR() and markIndex() choose targets from glo.tutoLayer and
 * glo.tutoPageId, project 3D fiber points to screen pixels, write them into Global's iTar fields,
 * then ask MarkerIndex to draw or hide the finger curve.
 */
using UnityEngine;

public class Tuto3nav : MonoBehaviour
{
	/// <summary>
	/// Holds the camera GameObject; the Camera component is fetched with GetComponent on every
	/// projection rather than cached.
	/// </summary>
	private GameObject			cam;
	private Global				glo;
	private Marker				mark;
	private MarkerIndex			markI;
	private LoadCT				lfCT;
	private LoadV				lfV;
	private TutoPageActions		tutoPA;
	private TutoGuiPar			tutoGP;
	/// <summary>
	/// Reassigned per row from a style name; Unity's implicit string-to-GUIStyle conversion looks
	/// the name up in the current GUI skin.
	/// </summary>
	private GUIStyle			gstyle;

	//--------------------------

	void Awake ()
	{
		// Paths with a leading slash only match root-level objects; if any object is missing, Find
		// returns null and the chained GetComponent throws, so the scene hierarchy must match
		// these paths exactly.
		glo			= GameObject.Find("/Scr").GetComponent<Global>();
		mark		= GameObject.Find("/Marker").GetComponent<Marker>();
		markI		= GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA		= GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		tutoGP		= GameObject.Find("/Tuto").GetComponent<TutoGuiPar>();
		lfCT		= GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV			= GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		// Awake runs before navigation or markIndex can be called, so every method below relies on
		// these references already being set.
		cam			= GameObject.Find("/MainCamera/CamAt/Camera");
	}
	
	//--------------------------
	public void navigation ()
	{
		// Button size shared by every row: 16 bs wide and 1.2 bs tall, e.g. bs = 40 gives 640 x 48
		// pixels.
		Vector2		scrBase		= new Vector2(16.0f * glo.bs,
											glo.bs + 0.2f * glo.bs);
		// X comes from the rect stored on the previous call, so the horizontal position is owned
		// by whoever else writes tutoSubMenuRect.x. Y skips tutoMenuMode rows of button height,
		// then the title and 4 sp; e.g. mode 2, bs 40, titleSize 50, sp 5 gives 96 + 50 + 20 =
		// 166.
		Vector2		subScrBase	= new Vector2(glo.tutoSubMenuRect.x, glo.tutoMenuMode *
											(glo.bs + 0.2f * glo.bs) + glo.titleSize + 4.0f * glo.sp);

		// The height 9 bs - 1.8 bs = 7.2 bs is exactly six rows of 1.2 bs, so the box frames all
		// six buttons drawn below; writing it back to glo keeps x for the next frame.
		glo.tutoSubMenuRect		=
			new Rect(subScrBase.x, subScrBase.y, 16.0f * glo.bs, 9.0f * glo.bs - 1.8f * glo.bs);
		// The box is drawn before the buttons so the buttons render on top of it.
		gstyle = "sjmop2Box";
		GUI.Box(glo.tutoSubMenuRect, "", gstyle);

		//--------
		if (glo.blockGUIF)
		{
			// When the GUI is blocked, the row is still drawn in the locked style, but a click
			// does nothing.
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.guiName[20]),"rlgButton"))
			{
			}
		}
		//------------- PURCHASE CHECK ------------
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			// For these product tags the row is shown locked; a click only raises the purchase
			// notice flag and plays the click sound, without changing the level.
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.guiName[20]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			// A completed level's style wins over the current-level style, so a finished level
			// that is also selected still shows as completed.
			if (glo.tutoLevelComplete[4])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 4)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			// GUI.Button sits on the left of &&, so it is always drawn; while combo pathology
			// selection is active, a click on this first row is ignored. The rows below handle
			// that mode instead.
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.guiName[20]), gstyle) &&
				!glo.comboPathoSelectF)
			{
				// Row one maps to tutorial level 4; each later row is one level higher, up to
				// level 9.
				glo.tutoLevelId			= 4;
				tutoPA.tutoLevel();
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		//--------
		subScrBase.y	+= scrBase.y;
		// Second row: label pathoName[1], level 5. The three-way lock, purchase and normal pattern
		// repeats for every row.
		if (glo.blockGUIF)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.pathoName[1]),"rlgButton"))
			{
			}
		}
		//------------- PURCHASE CHECK ------------
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[1]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			// Level indices here match the tutoLevelComplete and tutoLevelId checks, so the row's
			// style and its click stay tied to the same level.
			if (glo.tutoLevelComplete[5])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 5)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[1]), gstyle))
			{
				// In combo mode the click passes this level's pathology, from levelPatho(5), to
				// the combo selector instead of switching levels; the sound plays in both cases.
				if (glo.comboPathoSelectF)
					tutoGP.comboPathoSet(tutoPA.levelPatho(5));
				else
				{
					glo.tutoLevelId			= 5;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		//--------
		subScrBase.y	+= scrBase.y;
		// Third row: label pathoName[2], level 6.
		if (glo.blockGUIF)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.pathoName[2]),"rlgButton"))
			{
			}
		}
		//------------- PURCHASE CHECK ------------
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[2]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			if (glo.tutoLevelComplete[6])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 6)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[2]), gstyle))
			{
				if (glo.comboPathoSelectF)
					tutoGP.comboPathoSet(tutoPA.levelPatho(6));
				else
				{
					glo.tutoLevelId			= 6;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		//--------
		subScrBase.y	+= scrBase.y;
		// Fourth row: label pathoName[3], level 7.
		if (glo.blockGUIF)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
										new GUIContent(glo.pathoName[3]),"rlgButton"))
			{
			}
		}
		//------------- PURCHASE CHECK ------------
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[3]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			if (glo.tutoLevelComplete[7])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 7)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[3]), gstyle))
			{
				if (glo.comboPathoSelectF)
					tutoGP.comboPathoSet(tutoPA.levelPatho(7));
				else
				{
					glo.tutoLevelId			= 7;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		//--------
		subScrBase.y	+= scrBase.y;
		//------------- PURCHASE CHECK ------------
		if ( glo.blockGUIF ||
			glo.productTag == 4 ||
			glo.productTag == 8 ||
			glo.productTag == 9)
		{
			// Besides a blocked GUI, product tags 4, 8 and 9 also lock the fifth row (level 8)
			// with no action. This check comes before the purchase check, so these tags never get
			// the purchase notice here.
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[4]),"rlgButton"))
			{
			}
		}
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[4]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			if (glo.tutoLevelComplete[8])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 8)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[4]), gstyle))
			{
				if (glo.comboPathoSelectF)
					tutoGP.comboPathoSet(tutoPA.levelPatho(8));
				else
				{
					glo.tutoLevelId			= 8;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}

		//--------
		subScrBase.y	+= scrBase.y;
		//------------- PURCHASE CHECK ------------
		if (glo.blockGUIF || glo.productTag == 8)
		{
			// The sixth row (level 9) is locked for product tag 8 only, in addition to a blocked
			// GUI.
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[5]),"rlgButton"))
			{
			}
		}
		else if (glo.productTag == 3 ||
			glo.productTag == 15 ||
			glo.productTag == 10)
		{
			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[5]),"rlgButton"))
			{
				glo.purchaseNoticeF	= true;
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
		//-------------------
		else
		{
			if (glo.tutoLevelComplete[9])	gstyle = "glaButton";
			else
			if (glo.tutoLevelId == 9)	gstyle = "ylaButton";
			else						gstyle = "ylButton";

			if (GUI.Button
				(new Rect(subScrBase.x, subScrBase.y, scrBase.x, scrBase.y),
											new GUIContent(glo.pathoName[5]), gstyle))
			{
				if (glo.comboPathoSelectF)
					tutoGP.comboPathoSet(tutoPA.levelPatho(9));
				else
				{
					glo.tutoLevelId			= 9;
					tutoPA.tutoLevel();
				}
				if (glo.sounds)	mark.snd2.GetComponent<AudioSource>().Play();
			}
		}
	}


	//--------------------------
	public void markIndexR ()
	{
		// Pages 0 and 1 compute the same three fiber targets and differ only in the next-step
		// position stored in iTar2a. Any other page id leaves the glo targets and the finger
		// untouched.
		switch (glo.tutoPageId)
		{
			case 0:
				// Where will the finger point
				Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdHIS]);
				// WorldToScreenPoint returns pixel x and y plus depth in z; only x and y are kept
				// as the finger target.
				glo.iTar1a1		= new Vector2(bb.x, bb.y);
				bb				= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdRPUR]);
				glo.iTar1a2		= new Vector2(bb.x, bb.y);

				Vector3 bf		= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdLAPUR]);
				Vector3 bg		= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdLPPUR]);
				// The third target is the screen midpoint of two fiber points, e.g. (100,200) and
				// (140,260) give (120,230).
				glo.iTar1a3		= new Vector2((bf.x + bg.x) / 2.0f,
												(bf.y + bg.y) / 2.0f);

				// Stored before the finger branch, so it is updated even when the finger is
				// hidden.
				glo.iTar2a		= glo.tutoNextPagePos;
				// Only while text step 1 is active is the three-point curve drawn, sized 1.5 bs;
				// any other text id hides the finger at once.
				if (glo.iTextId == 1)
					markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
													glo.iTar1a3, 1.5f * glo.bs, 0, 3);
				//-------- hide finger
				else	markI.hideIndexCurvePageNow();

				break;
			// bb, bf and bg are declared in case 0, but the whole switch block is one scope, so
			// case 1 reuses them. It assigns them itself, because case 0's assignments do not run
			// when control jumps straight here.
			case 1:
				bb				= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdHIS]);
				glo.iTar1a1		= new Vector2(bb.x, bb.y);
				bb				= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdRPUR]);
				glo.iTar1a2		= new Vector2(bb.x, bb.y);

				bf				= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdLAPUR]);
				bg				= cam.GetComponent<Camera>().WorldToScreenPoint
													(lfCT.cPos[glo.ctIdLPPUR]);
				glo.iTar1a3		= new Vector2((bf.x + bg.x) / 2.0f,
												(bf.y + bg.y) / 2.0f);

				// Unlike page 0, this page points onward to the next-level position instead of the
				// next-page position.
				glo.iTar2a		= glo.tutoNextLevelPos;
				if (glo.iTextId == 1)
					markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
												glo.iTar1a3, 1.5f * glo.bs, 0, 3);
				//-------- hide finger
				else	markI.hideIndexCurvePageNow();

				break;
		}													// end switch
	}


	//--------------------------
	public void markIndex ()
	{
		// Dispatches on layer, then page. The usual pattern is: text step 1 points at fiber
		// targets, otherwise action step 1 points at the ECG strip or at two stacked screen
		// buttons, otherwise the finger is hidden. Unlisted layer or page values leave the finger
		// state as it was.
		switch (glo.tutoLayer)
		{
			case 1:
				switch (glo.tutoPageId)
				{
					case 0:
						// Where will the finger point
						
						Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.bbbId]);
						// First target is a CT fiber point; the second comes from the V fiber set,
						// so both loaders' cPos arrays must hold these ids.
						glo.iTar1a1		= new Vector2(bb.x, bb.y);
						bb				= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfV.cPos[glo.paIdRVlatdist]);
						glo.iTar1a2		= new Vector2(bb.x, bb.y);
						// ECG point: half the EP width from the left edge, 2 sp below the active
						// ECG strip's base. E.g. sp 5, resEPX 600, strip y 300 gives (305, 310).
						// ecgSet must be a valid index into gSBase.
						glo.iTar1a3		= new Vector2
								(glo.sp + glo.resEPX / 2.0f, glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						// The action-step finger reuses the ECG point, so both steps aim at the
						// same spot.
						glo.iTar2a		= glo.iTar1a3;
						if (glo.iTextId == 1)
							markI.iCurvePage3(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
												glo.iTar1a3, 2.0f * glo.bs, 0, 3);
						else
						//---------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage1(glo.iRe2a,
												glo.iTar2a, 2.0f * glo.bs, 0, 2);
						}
						else	markI.hideIndexCurvePageNow();             // hide finger
						break;
					case 1:
						// Where will the finger point
						bb				= cam.GetComponent<Camera>().WorldToScreenPoint
															(lfCT.cPos[glo.bbbId]);
						// Single-target curve with a size of one bs.
						glo.iTar1		= new Vector2(bb.x, bb.y);
						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
					case 2:
						glo.iTar1		= new Vector2
								(glo.sp + glo.resEPX / 2.0f, glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);
						// Two button targets one bsL apart vertically. The sp terms cancel, so x =
						// resEPX - 0.5 bsL. E.g. resEPX 600, bsL 60, Screen.height 800, bs 40, sp
						// 5 gives x 570 with y 585 and 525.
						glo.iTar1a		= new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL,
								Screen.height - glo.bs - 5.0f * glo.sp - 2.5f * glo.bsL);
						glo.iTar1b		= new Vector2(glo.sp + glo.resEPX - glo.sp - 0.5f * glo.bsL,
								Screen.height - glo.bs - 5.0f * glo.sp - 3.5f * glo.bsL);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, 2.0f * glo.bs, 0, 3);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							// The action step bounces between the two button positions with a
							// half-bsL curve.
							markI.iCurvePage2(glo.iRe2a,
								glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);

						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
				}													// end sub case 1 switch
				break;
			//------------------------------------
			case 2:
				// Each outer case holds its own inner switch block, so bb can be declared again
				// here without clashing with layer 1.
				switch (glo.tutoPageId)
				{
					case 0:
						// Where will the finger point
						Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.rbbbId]);
						glo.iTar1a1		= new Vector2(bb.x, bb.y);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1a1, glo.bs, 0, 3);
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();             // hide finger
						break;
					//--------------------------------
					case 1:
						Vector3	 bea		= cam.GetComponent<Camera>().
												WorldToScreenPoint(lfCT.cPos[glo.rbbbId]);
						// Same fiber point as page 0; here the action step adds an ECG target.
						glo.iTar1			= new Vector2(bea.x, bea.y);
						glo.iTar2a			= new Vector2
							(glo.sp + glo.resEPX / 2.0f, glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, glo.bs, 0, 3);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage1(glo.iRe2a, glo.iTar2a, 2.0f * glo.bs, 0, 2);

						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
					//--------------------------------
					case 2:
						// This page always hides the finger, whatever the text or action step.
						markI.hideIndexCurvePageNow();
						break;
					//------------------------------
					case 3:
						// Same ECG point and stacked button pair as layer 1, page 2.
						glo.iTar1			= new Vector2(glo.sp + glo.resEPX / 2.0f,
												glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						glo.iTar1a		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 2.5f * glo.bsL);
						glo.iTar1b		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 3.5f * glo.bsL);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, 2.0f * glo.bs, 0, 3);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage2(glo.iRe2a,
								glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
				}													// end sub case 2 switch
				break;
			//------------------------------------
			case 3:
				switch (glo.tutoPageId)
				{
					case 0:
						// Where will the finger point
						Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.labbbId]);
						// Two fiber points are projected and joined by one two-point curve in the
						// text step.
						Vector3	bc		= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.lpbbbId]);
						glo.iTar1a1		= new Vector2(bb.x, bb.y);
						glo.iTar1a2		= new Vector2(bc.x, bc.y);
						glo.iTar2a			= new Vector2
							(glo.sp + glo.resEPX / 2.0f, glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						if (glo.iTextId == 1)
							markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
													0.5f * glo.bs, 0, 2);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage1(glo.iRe2a,
												glo.iTar2a, 2.0f * glo.bs, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
					//----------------------
					case 1:
						// Where will the finger point
						bb				= cam.GetComponent<Camera>().WorldToScreenPoint
															(lfCT.cPos[glo.labbbId]);
						// The second target is the center of the angle45 marker renderer's world
						// bounding box, projected like the fiber points.
						Vector3	bd		= cam.GetComponent<Camera>().WorldToScreenPoint
															(mark.angle45.GetComponent<Renderer>().bounds.center);
						glo.iTar1a1		= new Vector2(bb.x, bb.y);
						glo.iTar1a2		= new Vector2(bd.x, bd.y);
						glo.iTar2a			= new Vector2
							(glo.sp + glo.resEPX / 2.0f, glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						if (glo.iTextId == 1)
							markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
													glo.bs, 0, 2);
						else
						//---------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage1(glo.iRe2a,
											glo.iTar2a, 2.0f * glo.bs, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();             // hide finger
						break;
					case 2:
						// Repeats the layer 1 page 2 targets: ECG point for text, stacked buttons
						// for action.
						glo.iTar1			= new Vector2(glo.sp + glo.resEPX / 2.0f,
													glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);
						glo.iTar1a		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 2.5f * glo.bsL);
						glo.iTar1b		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 3.5f * glo.bsL);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, 2.0f * glo.bs, 0, 3);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage2(glo.iRe2a,
								glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);

						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
				}													// end sub case 3 switch
				break;
			//------------------------------------
			case 4:
				switch (glo.tutoPageId)
				{
					case 0:
						// Where will the finger point
						Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
															(lfCT.cPos[glo.lpbbbId]);
						// Pairs a fiber point with the center of the angle105 marker's renderer
						// bounds.
						Vector3	bc		= cam.GetComponent<Camera>().WorldToScreenPoint
													(mark.angle105.GetComponent<Renderer>().bounds.center);
						glo.iTar1a1		= new Vector2(bb.x, bb.y);
						glo.iTar1a2		= new Vector2(bc.x, bc.y);
						glo.iTar2a		= new Vector2(glo.sp + glo.resEPX / 2.0f,
														glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						if (glo.iTextId == 1)
							markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
													glo.bs, 0, 2);
						else
						//---------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage1(glo.iRe2a,
											glo.iTar2a, 2.0f * glo.bs, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
					//--------------------------------
					case 1:
						// Where will the finger point
						bb			= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.lpbbbId]);
						glo.iTar1a1		= new Vector2(bb.x, bb.y);
						// In the text step, the ECG point is the second end of the fiber curve.
						// The button pair set below is used only by the action step.
						glo.iTar1a2		= new Vector2(glo.sp + glo.resEPX / 2.0f,
													glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						glo.iTar1a		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs - 5.0f *
													glo.sp - 2.5f * glo.bsL);
						glo.iTar1b		= new Vector2(glo.sp + glo.resEPX - glo.sp -
													0.5f * glo.bsL,
												Screen.height - glo.bs - 5.0f *
													glo.sp - 3.5f * glo.bsL);
						if (glo.iTextId == 1)
							markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
														2.0f * glo.bs, 0, 3);
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage2(glo.iRe2a,
								glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
				}													// end sub case 4 switch
				break;
			//------------------------------------
			case 5:
				switch (glo.tutoPageId)
				{
					case 0:
						// Where will the finger point
						Vector3 bb		= cam.GetComponent<Camera>().WorldToScreenPoint
														(lfCT.cPos[glo.rbbbId]);
						Vector3	bc		= cam.GetComponent<Camera>().WorldToScreenPoint
												(lfCT.cPos[glo.labbbId]);
						// Points at the screen midpoint between two fiber points with a 1.5 bs
						// curve.
						glo.iTar1			= new Vector2((bb.x + bc.x) / 2.0f,
																(bb.y + bc.y) / 2.0f);

						if (glo.iTextId == 1)
							markI.iCurvePage1(glo.iRe1, glo.iTar1, 1.5f * glo.bs, 0, 2);
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
					case 1:
						bb				= cam.GetComponent<Camera>().WorldToScreenPoint
															(lfCT.cPos[glo.rbbbId]);
						bc				= cam.GetComponent<Camera>().WorldToScreenPoint
															(lfCT.cPos[glo.labbbId]);
						// Same midpoint as page 0, now linked to the ECG point in the text step.
						glo.iTar1a1		= new Vector2((bb.x + bc.x) / 2.0f,
																(bb.y + bc.y) / 2.0f);
						glo.iTar1a2		= new Vector2(glo.sp + glo.resEPX / 2.0f,
													glo.gSBase[glo.ecgSet].y + 2.0f * glo.sp);

						glo.iTar1a		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 2.5f * glo.bsL);
						glo.iTar1b		= new Vector2(glo.sp + glo.resEPX -
													glo.sp - 0.5f * glo.bsL,
												Screen.height - glo.bs -
													5.0f * glo.sp - 3.5f * glo.bsL);
						// The action step then falls back to the stacked button pair; any other
						// step hides the finger.
						if (glo.iTextId == 1)
						{
							markI.iCurvePage2(glo.iRe1, glo.iTar1a1, glo.iTar1a2,
														2.0f * glo.bs, 0, 3);
						}
						else
						//--------------------------
						if (glo.iActId == 1)
						{
							markI.iCurvePage2(glo.iRe2a,
								glo.iTar1a, glo.iTar1b, glo.bsL / 2.0f, 0, 2);
						}
						//-------- hide finger
						else	markI.hideIndexCurvePageNow();
						break;
				}													// end sub case 5 switch
				break;
		}														// end top switch
	}															// end markIndex
}
