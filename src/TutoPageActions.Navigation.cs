using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Text;

public partial class TutoPageActions : MonoBehaviour {
	// 0 no specific mode
	// 1 EPG Single
	// 2 EPG Dual
	// 3 ART Element
	// 4 ART Indication
	// 5 ART CI with LANKU 
	// 6 ART Ruleset 
	// 7 ART Ssnap
	// 8 ART RAP
	// 9 ART Decoder
	// 10 Sessions 
	// 11 SpecialTest
	// 12 ST Element
	// 13 ST Zones
	// 14 EE IRT
	// 15 EE Method
	// 16 EE Results
	// 17 NRI & AS
	public int levelMode (int levelId) {
		int levelMode =0;
		switch (levelId) {
		case 0:
			levelMode 	= 0;
			break;
		case 1:
			levelMode 	= 15;
			break;
		case 2:
			levelMode 	= 1;
			break;
		case 3:
			levelMode 	= 2;
			break;
		case 4:
			levelMode 	= 3;
			break;
		case 5:
			levelMode 	= 3;
			break;
		case 6:
			levelMode 	= 3;
			break;
		case 7:
			levelMode 	= 3;
			break;
		case 8:
			levelMode 	= 3;
			break;
		case 9:
			levelMode 	= 3;
			break;
		case 10:
			levelMode 	= 4;
			break;
		case 11:
			levelMode 	= 4;
			break;
		case 12:
			levelMode 	= 4;
			break;
		case 13:
			levelMode 	= 4;
			break;
		case 14:
			levelMode 	= 4;
			break;
		case 15:
			levelMode 	= 4;
			break;
		case 16:
			levelMode 	= 4;
			break;
		case 17:
			levelMode 	= 4;
			break;
		case 18:
			levelMode 	= 5;
			break;
		case 19:
			levelMode 	= 5;
			break;
		case 20:
			levelMode 	= 5;
			break;
		case 21:
			levelMode 	= 5;
			break;
		case 22:
			levelMode 	= 5;
			break;
		case 23:
			levelMode 	= 5;
			break;
		case 24:
			levelMode	= 6;
			break;
		case 25:
			levelMode 	= 6;
			break;
		case 26:
			levelMode 	= 6;
			break;
		case 27:
			levelMode 	= 6;
			break;
		case 28:
			levelMode 	= 6;
			break;
		case 29:
			levelMode 	= 7;
			break;
		case 30:
			levelMode 	= 7;
			break;
		case 31:
			levelMode 	= 7;
			break;
		case 32:
			levelMode 	= 7;
			break;
		case 33:
			levelMode	= 8;
			break;
		case 34:
			levelMode	= 8;
			break;
		case 35:
			levelMode	= 8;
			break;
		case 36:
			levelMode	= 8;
			break;
		case 37:
			levelMode 	= 8;
			break;
		case 38:
			levelMode	= 11;
			break;
		case 39:
			levelMode	= 11;
			break;
		case 40:
			levelMode	= 11;
			break;
		case 41:
			levelMode	= 12;
			break;
		case 42:
			levelMode	= 12;
			break;
		case 43:
			levelMode	= 12;
			break;
		case 44:
			levelMode	= 12;
			break;
		case 45:
			levelMode	= 12;
			break;
		case 46:
			levelMode	= 12;
			break;
		case 47:
			levelMode	= 13;
			break;
		case 48:
			levelMode	= 13;
			break;
		case 49:
			levelMode	= 13;
			break;
		case 50:
			levelMode	= 13;
			break;
		case 51:
			levelMode	= 13;
			break;
		case 52:
			levelMode	= 9;
			break;
		case 53:
			levelMode	= 9;
			break;
		case 54:
			levelMode	= 9;
			break;
		case 55:
			levelMode	= 9;
			break;
		case 56:
			levelMode	= 9;
			break;
		case 57:
			levelMode	= 9;
			break;
		case 58:
			levelMode	= 9;
			break;
		case 59:
			levelMode	= 14;
			break;
		case 60:
			levelMode 	= 10;
			break;
		case 61:
			levelMode 	= 16;
			break;
		case 62:
			levelMode	= 14;
			break;
		case 63:
			levelMode	= 14;
			break;
		case 64:
			levelMode	= 14;
			break;
		case 65:
			levelMode	= 14;
			break;
		case 66:
			levelMode	= 14;
			break;
		case 67:
			levelMode	= 14;
			break;
		case 68:
			levelMode	= 14;
			break;
		case 69:
			levelMode	= 14;
			break;
		case 70:
			levelMode	= 14;
			break;
		case 71:
			levelMode	= 17;
			break;
		}
		return levelMode;
	}
	/// <summary>
	/// Maps a level id to its case scenario id. Levels with no case scenario, and ids not listed,
	/// give 0. The numbering is not in order: level 16 gives 36 and level 26 gives 18.
	/// </summary>
	public int levelPatho (int levelId) {
		int levelPatho =0;
		switch (levelId) {
		case 0:
			levelPatho 	= 0;
			break;
		case 1:
			levelPatho 	= 0;
			break;
		case 2:
			levelPatho 	= 0;
			break;
		case 3:
			levelPatho 	= 0;
			break;
		case 4:
			levelPatho 	= 0;
			break;
		case 5:
			levelPatho 	= 1;
			break;
		case 6:
			levelPatho 	= 2;
			break;
		case 7:
			levelPatho 	= 3;
			break;
		case 8:
			levelPatho 	= 4;
			break;
		case 9:
			levelPatho 	= 5;
			break;
		case 10:
			levelPatho 	= 0;
			break;
		case 11:
			levelPatho 	= 6;
			break;
		case 12:
			levelPatho 	= 7;
			break;
		case 13:
			levelPatho 	= 8;
			break;
		case 14:
			levelPatho 	= 9;
			break;
		case 15:
			levelPatho 	= 10;
			break;
		case 16:
			levelPatho 	= 36;
			break;
		case 17:
			levelPatho 	= 37;
			break;
		case 18:
			levelPatho 	= 0;
			break;
		case 19:
			levelPatho 	= 11;
			break;
		case 20:
			levelPatho 	= 12;
			break;
		case 21:
			levelPatho 	= 13;
			break;
		case 22:
			levelPatho 	= 14;
			break;
		case 23:
			levelPatho 	= 15;
			break;
		case 24:
			levelPatho 	= 0;
			break;
		case 25:
			levelPatho 	= 16;
			break;
		case 26:
			levelPatho 	= 18;
			break;
		case 27:
			levelPatho 	= 17;
			break;
		case 28:
			levelPatho 	= 19;
			break;
		case 29:
			levelPatho 	= 20;
			break;
		case 30:
			levelPatho 	= 20;
			break;
		case 31:
			levelPatho 	= 21;
			break;
		case 32:
			levelPatho 	= 22;
			break;
		case 33:
			levelPatho 	= 0;
			break;
		case 34:
			levelPatho 	= 23;
			break;
		case 35:
			levelPatho 	= 38;
			break;
		case 36:
			levelPatho 	= 24;
			break;
		case 37:
			levelPatho 	= 25;
			break;
		case 38:
			levelPatho	= 31;
			break;
		case 39:
			levelPatho	= 31;
			break;
		case 40:
			levelPatho	= 32;
			break;
		case 41:
			levelPatho	= 0;
			break;
		case 42:
			levelPatho	= 33;
			break;
		case 43:
			levelPatho	= 40;
			break;
		case 44:
			levelPatho	= 39;
			break;
		case 45:
			levelPatho	= 34;
			break;
		case 46:
			levelPatho	= 35;
			break;
		case 47:
			levelPatho	= 0;
			break;
		case 48:
			levelPatho	= 41;
			break;
		case 49:
			levelPatho	= 42;
			break;
		case 50:
			levelPatho	= 43;
			break;
		case 51:
			levelPatho	= 44;
			break;
		case 52:
			levelPatho	= 0;
			break;
		case 53:
			levelPatho	= 26;
			break;
		case 54:
			levelPatho	= 27;
			break;
		case 55:
			levelPatho	= 28;
			break;
		case 56:
			levelPatho	= 29;
			break;
		case 57:
			levelPatho	= 49;
			break;
		case 58:
			levelPatho	= 47;;
			break;
		case 59:
			levelPatho	= 0;
			break;
		case 60:
			levelPatho 	= 0;
			break;
		case 61:
			levelPatho 	= 0;
			break;
		case 62:
			levelPatho	= 50;
			break;
		case 63:
			levelPatho	= 51;
			break;
		case 64:
			levelPatho	= 52;
			break;
		case 65:
			levelPatho	= 53;
			break;
		case 66:
			levelPatho	= 54;
			break;
		case 67:
			levelPatho	= 55;
			break;
		case 68:
			levelPatho	= 56;
			break;
		case 69:
			levelPatho	= 57;
			break;
		case 70:
			levelPatho	= 58;
			break;
		case 71:
			levelPatho	= 0;
			break;
		}
		return levelPatho;
	}
	/// <summary>
	/// Maps a case scenario id back to a level id. Any id not listed gives 0, which is level 0 and
	/// not an error value. pId 0 gives 2, although levelPatho returns 0 for many levels. Ids 20, 21
	/// and 22 all give 29, so this is not an exact inverse of levelPatho.
	/// </summary>
	public int pathoLevel (int pId) {
		int pathoLevel =0;
		switch (pId) {
		case 0:
			pathoLevel 	= 2;
			break;
		case 1:
			pathoLevel 	= 5;
			break;
		case 2:
			pathoLevel 	= 6;
			break;
		case 3:
			pathoLevel 	= 7;
			break;
		case 4:
			pathoLevel 	= 8;
			break;
		case 5:
			pathoLevel 	= 9;
			break;
		case 6:
			pathoLevel 	= 11;
			break;
		case 7:
			pathoLevel 	= 12;
			break;
		case 8:
			pathoLevel 	= 13;
			break;
		case 9:
			pathoLevel 	= 14;
			break;
		case 10:
			pathoLevel 	= 15;
			break;
		case 36:
			pathoLevel 	= 16;
			break;
		case 37:
			pathoLevel 	= 17;
			break;
		case 11:
			pathoLevel 	= 19;
			break;
		case 12:
			pathoLevel 	= 20;
			break;
		case 13:
			pathoLevel 	= 21;
			break;
		case 14:
			pathoLevel	= 22;
			break;
		case 15:
			pathoLevel	= 23;
			break;
		case 16:
			pathoLevel	= 25;
			break;
		case 17:
			pathoLevel 	= 27;
			break;
		case 18:
			pathoLevel 	= 26;
			break;
		case 19:
			pathoLevel	= 28;
			break;
		case 20:
			pathoLevel 	= 29;
			break;
		case 21:
			pathoLevel 	= 29;
			break;
		case 22:
			pathoLevel 	= 29;
			break;
		case 23:
			pathoLevel 	= 34;
			break;
		case 38:
			pathoLevel 	= 35;
			break;
		case 24:
			pathoLevel 	= 36;
			break;
		case 25:
			pathoLevel 	= 37;
			break;
		case 31:
			pathoLevel	= 38;
			break;
		case 33:
			pathoLevel	= 42;
			break;
		case 40:
			pathoLevel	= 43;
			break;
		case 39:
			pathoLevel	= 44;
			break;
		case 34:
			pathoLevel	= 45;
			break;
		case 35:
			pathoLevel	= 46;
			break;
		case 41:
			pathoLevel	= 48;
			break;
		case 42:
			pathoLevel	= 49;
			break;
		case 43:
			pathoLevel	= 50;
			break;
		case 44:
			pathoLevel	= 51;
			break;
		}
		return pathoLevel;
	}
	/// <summary>
	/// Steps back one page, then undoes the level 1 skip and rebuilds the chapter tracker for the
	/// new page, all before anything is drawn. If tutoPageId falls below 0 it goes back to 0 and
	/// nothing is rendered, so the current page stays on screen.
	/// </summary>
	public void actionPrevPage() {
		glo.tutoPageId = glo.tutoPageId - 1;
		if (glo.tutoLevelId == 1) {
			// Reverse of the skip in actionNextPage: when neither productTag nor userTag is 1,
			// stepping back from 42 would land on 41, so it jumps to 28 instead. This keeps the
			// pages between 29 and 41 hidden in both directions.
			if (glo.productTag != 1 && glo.userTag != 1) {
				if (glo.tutoPageId ==41) {
					glo.tutoPageId = 28;
				}
			}
		} else if (glo.tutoLevelId == 60) {
			// initialise EPG Guide tracker
			glo.epgSingleF = false;
			glo.epgDualF = false;
			glo.epgGuideF = false;
			glo.epgSingleTF = false;
			glo.epgDualTF = false;
			glo.epgOverviewF = false;
			glo.epgBasicF = false;
			glo.epgTroubleF = false;
			glo.epgRAPF = false;
			glo.epgCompF = false;
			glo.epgMaintF = false;
			glo.epgSummaryF = false;
			glo.epgKnowledgeF = false;

			// The branches are tested in order and the first range containing the page wins. If
			// the SP/EP ranges overlap, the branch order decides the chapter, so reordering them
			// can change the tracker. epgSingleSP is matched on its own page only. The Dual
			// chapters set epgDualF rather than epgSingleF.
			if (glo.tutoPageId >= glo.epgGuideSP && glo.tutoPageId <= glo.epgGuideEP) {
				glo.epgGuideF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId == glo.epgSingleSP) {
				glo.epgSingleTF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSOverviewSP && glo.tutoPageId <= glo.epgSOverviewEP) {
				glo.epgSingleTF = true;
				glo.epgOverviewF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSBasicSP && glo.tutoPageId <= glo.epgSBasicEP) {
				glo.epgSingleTF = true;
				glo.epgBasicF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgTroubleSP && glo.tutoPageId <= glo.epgTroubleEP) {
				glo.epgSingleTF = true;
				glo.epgTroubleF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgRAPSP && glo.tutoPageId <= glo.epgRAPEP) {
				glo.epgSingleTF = true;
				glo.epgRAPF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgCompSP && glo.tutoPageId <= glo.epgCompEP) {
				glo.epgSingleTF = true;
				glo.epgCompF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgMaintSP && glo.tutoPageId <= glo.epgMaintEP) {
				glo.epgSingleTF = true;
				glo.epgMaintF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSummarySP && glo.tutoPageId <= glo.epgSummaryEP) {
				glo.epgSingleTF = true;
				glo.epgSummaryF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgDualSP && glo.tutoPageId <= glo.epgDualEP) {
				glo.epgDualTF = true;
				glo.epgDualF = true;
			} else if (glo.tutoPageId >= glo.epgDOverviewSP && glo.tutoPageId <= glo.epgDOverviewEP) {
				glo.epgDualTF = true;
				glo.epgOverviewF = true;
				glo.epgDualF = true;
			} else if (glo.tutoPageId >= glo.epgDBasicSP && glo.tutoPageId <= glo.epgDBasicEP) {
				glo.epgDualTF = true;
				glo.epgBasicF = true;
				glo.epgDualF = true;
			}  else if (glo.tutoPageId >= glo.epgKnowledgeSP && glo.tutoPageId <= glo.epgKnowledgeEP) {
				glo.epgKnowledgeF = true;
				glo.epgSingleF = true;
			}
		} else if (glo.tutoLevelId == 71) {
			// initialise CSP tracker
			glo.cspGuideF = false;
			glo.cspOverviewF = false;
			glo.cspLBBAPF = false;
			glo.cspToolsF = false;
			glo.cspImplantationF = false;
			glo.cspCaptureF = false;
			glo.cspPlacementF = false;
			glo.cspFixationF = false;
			glo.cspImpedanceF = false;
			glo.cspCOIF = false;
			glo.cspTestF = false;
			glo.cspLAFPF = false;
			glo.cspLPFPF = false;
			glo.cspCriteriaF = false;
			glo.cspKnowledgeF = false;

			// Same rule as the EPG tracker: the first matching range wins. A page outside every
			// range leaves all CSP flags false.
			if (glo.tutoPageId >= glo.cspGuideSP && glo.tutoPageId <= glo.cspGuideEP) {
				glo.cspGuideF = true;
			} else if (glo.tutoPageId >= glo.cspOverviewSP && glo.tutoPageId <= glo.cspOverviewEP) {
				glo.cspOverviewF = true;
			} else if (glo.tutoPageId >= glo.cspLBBAPSP && glo.tutoPageId <= glo.cspLBBAPEP) {
				glo.cspLBBAPF = true;
			} else if (glo.tutoPageId >= glo.cspToolsSP && glo.tutoPageId <= glo.cspToolsEP) {
				glo.cspToolsF = true;
			} else if (glo.tutoPageId >= glo.cspImplantationSP && glo.tutoPageId <= glo.cspImplantationEP) {
				glo.cspImplantationF = true;
			} else if (glo.tutoPageId >= glo.cspCaptureSP && glo.tutoPageId <= glo.cspCaptureEP) {
				glo.cspCaptureF = true;
			} else if (glo.tutoPageId >= glo.cspPlacementSP && glo.tutoPageId <= glo.cspPlacementEP) {
				glo.cspPlacementF = true;
			} else if (glo.tutoPageId >= glo.cspFixationSP && glo.tutoPageId <= glo.cspFixationEP) {
				glo.cspFixationF = true;
			} else if (glo.tutoPageId >= glo.cspImpedanceSP && glo.tutoPageId <= glo.cspImpedanceEP) {
				glo.cspImpedanceF = true;
			} else if (glo.tutoPageId >= glo.cspCOISP && glo.tutoPageId <= glo.cspCOIEP) {
				glo.cspCOIF = true;
			} else if (glo.tutoPageId >= glo.cspTestSP && glo.tutoPageId <= glo.cspTestEP) {
				glo.cspTestF = true;
			} else if (glo.tutoPageId >= glo.cspLAFPSP && glo.tutoPageId <= glo.cspLAFPEP) {
				glo.cspLAFPF = true;
			} else if (glo.tutoPageId >= glo.cspLPFPSP && glo.tutoPageId <= glo.cspLPFPEP) {
				glo.cspLPFPF = true;
			} else if (glo.tutoPageId >= glo.cspCriteriaSP && glo.tutoPageId <= glo.cspCriteriaEP) {
				glo.cspCriteriaF = true;
			}  else if (glo.tutoPageId >= glo.cspKnowledgeSP && glo.tutoPageId <= glo.cspKnowledgeEP) {
				glo.cspKnowledgeF = true;
			}
		}

		// Below zero means there is no earlier page. Only the id is reset, and
		// RootText/PText/actionPage are not called.
		if (glo.tutoPageId >= 0) {
			if (glo.tutoLayer == 0) {
				// root page
				RootText();
			} else {
				// roots images
				PText();
			}
			// navigate the right page
			actionPage();
		} else {
			glo.tutoPageId = 0;
		}
	}
	/// <summary>
	/// Moves forward one page, applying the level 1 skips and the chapter trackers.
	/// </summary>
	public void actionNextPage() {
		// The page count is read before the id changes and is used as the exclusive upper bound
		// further down.
		int pageNr = nofPages ();
		glo.tutoPageId = glo.tutoPageId + 1;
		if (glo.tutoLevelId == 1) {
			// no display of medic mode page if not medic mode
			if (glo.productTag != 1 && glo.userTag != 1) {
				// For productTag 4, 8 or 9 with no MCQ test, a forward step into the hidden block
				// at 29 goes back to 28, so 28 becomes the last reachable page.
				if (glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9) {
					if(!glo.tutoMCQtestF && glo.tutoPageId == 29) {
						glo.tutoPageId = 28;
					}
				} else {
					// For other products the hidden block starts at 29. With the MCQ test it is
					// skipped to 42; without it the step goes back to 28, so 28 becomes the last
					// reachable page.
					if (glo.tutoPageId == 29) {
						if (glo.tutoMCQtestF) {
							glo.tutoPageId = 42;
						} else {
							glo.tutoPageId = 28;
						}
					}
				}
			}
		} else if (glo.tutoLevelId == 60) {
			// initialise EPG Guide tracker
			glo.epgSingleF = false;
			glo.epgDualF = false;
			glo.epgGuideF = false;
			glo.epgSingleTF = false;
			glo.epgDualTF = false;
			glo.epgOverviewF = false;
			glo.epgBasicF = false;
			glo.epgTroubleF = false;
			glo.epgRAPF = false;
			glo.epgCompF = false;
			glo.epgMaintF = false;
			glo.epgSummaryF = false;
			glo.epgKnowledgeF = false;

			if (glo.tutoPageId >= glo.epgGuideSP && glo.tutoPageId <= glo.epgGuideEP) {
				glo.epgGuideF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId == glo.epgSingleSP) {
				glo.epgSingleTF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSOverviewSP && glo.tutoPageId <= glo.epgSOverviewEP) {
				glo.epgSingleTF = true;
				glo.epgOverviewF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSBasicSP && glo.tutoPageId <= glo.epgSBasicEP) {
				glo.epgSingleTF = true;
				glo.epgBasicF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgTroubleSP && glo.tutoPageId <= glo.epgTroubleEP) {
				glo.epgSingleTF = true;
				glo.epgTroubleF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgRAPSP && glo.tutoPageId <= glo.epgRAPEP) {
				glo.epgSingleTF = true;
				glo.epgRAPF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgCompSP && glo.tutoPageId <= glo.epgCompEP) {
				glo.epgSingleTF = true;
				glo.epgCompF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgMaintSP && glo.tutoPageId <= glo.epgMaintEP) {
				glo.epgSingleTF = true;
				glo.epgMaintF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgSummarySP && glo.tutoPageId <= glo.epgSummaryEP) {
				glo.epgSingleTF = true;
				glo.epgSummaryF = true;
				glo.epgSingleF = true;
			} else if (glo.tutoPageId >= glo.epgDualSP && glo.tutoPageId <= glo.epgDualEP) {
				glo.epgDualTF = true;
				glo.epgDualF = true;
			} else if (glo.tutoPageId >= glo.epgDOverviewSP && glo.tutoPageId <= glo.epgDOverviewEP) {
				glo.epgDualTF = true;
				glo.epgOverviewF = true;
				glo.epgDualF = true;
			} else if (glo.tutoPageId >= glo.epgDBasicSP && glo.tutoPageId <= glo.epgDBasicEP) {
				glo.epgDualTF = true;
				glo.epgBasicF = true;
				glo.epgDualF = true;
			}  else if (glo.tutoPageId >= glo.epgKnowledgeSP && glo.tutoPageId <= glo.epgKnowledgeEP) {
				glo.epgKnowledgeF = true;
				glo.epgSingleF = true;
			}
		} else if (glo.tutoLevelId == 71) {
			// initialise CSP tracker
			glo.cspGuideF = false;
			glo.cspOverviewF = false;
			glo.cspLBBAPF = false;
			glo.cspToolsF = false;
			glo.cspImplantationF = false;
			glo.cspCaptureF = false;
			glo.cspPlacementF = false;
			glo.cspFixationF = false;
			glo.cspImpedanceF = false;
			glo.cspCOIF = false;
			glo.cspTestF = false;
			glo.cspLAFPF = false;
			glo.cspLPFPF = false;
			glo.cspCriteriaF = false;
			glo.cspKnowledgeF = false;

			if (glo.tutoPageId >= glo.cspGuideSP && glo.tutoPageId <= glo.cspGuideEP) {
				glo.cspGuideF = true;
			} else if (glo.tutoPageId >= glo.cspOverviewSP && glo.tutoPageId <= glo.cspOverviewEP) {
				glo.cspOverviewF = true;
			} else if (glo.tutoPageId >= glo.cspLBBAPSP && glo.tutoPageId <= glo.cspLBBAPEP) {
				glo.cspLBBAPF = true;
			} else if (glo.tutoPageId >= glo.cspToolsSP && glo.tutoPageId <= glo.cspToolsEP) {
				glo.cspToolsF = true;
			} else if (glo.tutoPageId >= glo.cspImplantationSP && glo.tutoPageId <= glo.cspImplantationEP) {
				glo.cspImplantationF = true;
			} else if (glo.tutoPageId >= glo.cspCaptureSP && glo.tutoPageId <= glo.cspCaptureEP) {
				glo.cspCaptureF = true;
			} else if (glo.tutoPageId >= glo.cspPlacementSP && glo.tutoPageId <= glo.cspPlacementEP) {
				glo.cspPlacementF = true;
			} else if (glo.tutoPageId >= glo.cspFixationSP && glo.tutoPageId <= glo.cspFixationEP) {
				glo.cspFixationF = true;
			} else if (glo.tutoPageId >= glo.cspImpedanceSP && glo.tutoPageId <= glo.cspImpedanceEP) {
				glo.cspImpedanceF = true;
			} else if (glo.tutoPageId >= glo.cspCOISP && glo.tutoPageId <= glo.cspCOIEP) {
				glo.cspCOIF = true;
			} else if (glo.tutoPageId >= glo.cspTestSP && glo.tutoPageId <= glo.cspTestEP) {
				glo.cspTestF = true;
			} else if (glo.tutoPageId >= glo.cspLAFPSP && glo.tutoPageId <= glo.cspLAFPEP) {
				glo.cspLAFPF = true;
			} else if (glo.tutoPageId >= glo.cspLPFPSP && glo.tutoPageId <= glo.cspLPFPEP) {
				glo.cspLPFPF = true;
			} else if (glo.tutoPageId >= glo.cspCriteriaSP && glo.tutoPageId <= glo.cspCriteriaEP) {
				glo.cspCriteriaF = true;
			}  else if (glo.tutoPageId >= glo.cspKnowledgeSP && glo.tutoPageId <= glo.cspKnowledgeEP) {
				glo.cspKnowledgeF = true;
			}
		}

		// The page count is exclusive. Example: with pageNr 30, page 29 is drawn, but a step to 30
		// is clamped back to 29 and nothing is redrawn.
		if (glo.tutoPageId < pageNr) {
			// navigation page
			if (glo.tutoLayer == 0 ) {
				// root page
				// root page texts
				RootText();
			} else {
				// roots images
				PText();
			}
			// navigate the right page
			actionPage();
		} else {
			glo.tutoPageId = pageNr-1;
		}
	}
	/// <summary>
	/// The page step that every page change, level entry and chapter jump runs after RootText or
	/// PText: it clears the old page's state, then raises the quiz, level-button, link, image,
	/// action and exercise flags that belong to the new page (tutoLevelId, tutoPageId).
	/// </summary>
	public void actionPage() {
		// voice restart, index markers, highlights, link slots and text scroll of the old page
		resetPageFlags();

		// The quiz pages are the level's last pages, the ones nofPages drops when the quiz is off
		// or in trial mode, so the count without them marks the first one (no quiz page when they
		// are dropped already). Quiz page p shows question p; on level 60 that is page
		// epgKnowledgeSP+p, which the Next gating of WWWTextWindow expects.
		int pageNr = nofPages();
		bool mcqTestF = glo.tutoMCQtestF;
		glo.tutoMCQtestF = false;
		int mcqSP = nofPages();
		glo.tutoMCQtestF = mcqTestF;
		if (glo.tutoPageId >= mcqSP && glo.tutoPageId < pageNr) {
			glo.tutoMCQf = true;
			glo.tutoMCQp = glo.tutoPageId - mcqSP + 1;
		} else {
			glo.tutoMCQf = false;
			glo.tutoMCQp = 0;
		}

		// The last page has no Next button; Submit or the level buttons take its slot. Level 1
		// ends on page 28 when actionNextPage hides its medic pages and no quiz follows them.
		if (glo.tutoPageId >= pageNr - 1 || (glo.tutoLevelId == 1 && glo.tutoPageId == 28 && glo.productTag != 1 && glo.userTag != 1 && !glo.tutoMCQtestF)) {
			glo.tutoLevelF = true;
		} else {
			glo.tutoLevelF = false;
		}

		// The TPW exercise is level 57's fourth quiz page, the text page of the quiz (page 22,
		// where Pacing and TutoGuiActions.layout look for it): its notice takes the thresholds
		// and ticks tutoQ4F, and Submit scores it.
		if (glo.tutoLevelId == 57 && glo.tutoMCQf && glo.tutoMCQp == 4) {
			glo.tutoTPWexerciseF = true;
			glo.tutoExerciseNoticeF = true;
		} else {
			glo.tutoTPWexerciseF = false;
			glo.tutoExerciseNoticeF = false;
		}

		// Level 22's AV node pages: from page 20, whose rows A and B Tuto5nav points at the pace RV
		// and ablate AV buttons, up to the quiz.
		if (glo.tutoLevelId == 22 && glo.tutoPageId >= 20 && !glo.tutoMCQf) {
			glo.paceRVbtn = true;
			glo.ablateAVbtn = true;
		} else {
			glo.paceRVbtn = false;
			glo.ablateAVbtn = false;
		}

		// Level 22's page 19, whose pointers show the pviAbl markers, runs the pulmonary vein
		// isolation, and page 20 (the AV node) the AV node ablation; leaving the page ends its
		// sequence, as a level change does (setAllFlags).
		if (glo.tutoLevelId == 22 && glo.tutoPageId == 19) {
			if (!glo.pviAblF) glo.showPVIabl = true;
		} else if (glo.pviAblF) {
			glo.hidePVIabl = true;
		}
		if (glo.tutoLevelId == 22 && glo.tutoPageId == 20) {
			if (glo.ablateAVST == 0) glo.showAVabl = true;
		} else if (glo.ablateAVST > 0) {
			glo.hideAVabl = true;
		}

		// A prompt that is a web address is the link of its row.
		if (glo.tutoTextActA.StartsWith("http")) {
			glo.iRe2aURLf = true; glo.iRe2aURL = glo.tutoTextActA;
		}
		if (glo.tutoTextActB.StartsWith("http")) {
			glo.iRe2bURLf = true; glo.iRe2bURL = glo.tutoTextActB;
		}
		if (glo.tutoTextActC.StartsWith("http")) {
			glo.iRe2cURLf = true; glo.iRe2cURL = glo.tutoTextActC;
		}

		// Images on the pages for which WWWImgWindow picks one; where it offers two (its a and b
		// choice) they go on rows A and B. Level 58 is left out: its image has no source there.
		if (glo.tutoLevelId == 1) {
			switch (glo.tutoPageId) {
			case 13: case 14: case 15: case 29: case 30: case 35: case 36: case 37: case 38:
			case 39: case 40: case 41:
				glo.iRe2aIMGf = true;
				break;
			}
		} else if (glo.tutoLevelId == 56) {
			if (glo.tutoPageId == 2) {
				glo.iRe2aIMGf = true;
			}
		} else if (glo.tutoLevelId == 60) {
			switch (glo.tutoPageId) {
			case 3: case 24: case 43:
				glo.iRe2aIMGf = true;
				glo.iRe2bIMGf = true;
				break;
			case 8: case 35: case 36: case 38: case 39: case 44: case 46: case 50: case 51:
				glo.iRe2aIMGf = true;
				break;
			case 22: case 23:
				// row A of these pages is a page action
				glo.iRe2bIMGf = true;
				break;
			}
			// Actions on the pages that actionIRE2a/b/c list, the no-op ones too: there a click
			// only ticks the row, which Next needs.
			switch (glo.tutoPageId) {
			case 0:
				glo.iRe2aACTf = true;
				glo.iRe2bACTf = true;
				glo.iRe2cACTf = true;
				break;
			case 15: case 16: case 17: case 18: case 19: case 20: case 30: case 37:
				glo.iRe2aACTf = true;
				glo.iRe2bACTf = true;
				break;
			case 21: case 22: case 23:
				glo.iRe2aACTf = true;
				break;
			}
		}
	}
	/// <summary>
	/// Changes the level only; tutoPageId is left as it is. The skips mirror actionNextLevel so
	/// that going back retraces the forward path.
	/// </summary>
	public void actionPrevLevel() {
		// no change of page id
		// not medic mode level skip back has specific actions
		glo.tutoLevelId = glo.tutoLevelId - 1;

		// For productTag above 1, each skipped level maps to the nearest level that is shown.
		// Example: stepping back from 24 gives 23, which becomes 22. Only one branch runs, so the
		// new value is not tested again.
		if (glo.productTag >1) { 
			// if res mode 
			// skip certain sttep
			if (glo.tutoLevelId == 23) {
				// from rsp 5 back
				glo.tutoLevelId =  22;
			} else if (glo.tutoLevelId == 28) {
				// from rsp 11 back
				glo.tutoLevelId =  26;
			} else if (glo.tutoLevelId == 32) {
				// from sbs 5 back
				glo.tutoLevelId =  29;
			} else if (glo.tutoLevelId == 37) {
				glo.tutoLevelId =  36;
			} else if (glo.tutoLevelId == 40) {
				// from dbs 7 back
				glo.tutoLevelId =  38;
			} else if (glo.tutoLevelId == 47) {
				// from d > ex 6 back
				glo.tutoLevelId =  44;
			} else if (glo.tutoLevelId == 51) {
				// from exdx2 32 back
				glo.tutoLevelId =  48;
			} else if (glo.tutoLevelId == 52 ) {
				// from exs to start 57 back
				glo.tutoLevelId =  57;
			} else if (glo.tutoLevelId == 56 ) {
				// from rap 1 to exs 52 back
				glo.tutoLevelId =  52;
			} else if (glo.tutoLevelId == 57 ) {
				// from start  to rap  56 back
				glo.tutoLevelId =  56;
			} else if (glo.tutoLevelId == 61 ) {
				// from epg overview to intro
				glo.tutoLevelId =  59;
			}
		} else if (glo.productTag == 1) {
			// With productTag 1, only level 61 is skipped, so stepping back from 62 lands on 60.
			if (glo.tutoLevelId == 61) {
				// from CSP overview to epg intro
				glo.tutoLevelId =  60;
			}
		}

		// Below zero, the id returns to 0 and tutoLevel is not called.
		if (glo.tutoLevelId >=0) {
			tutoLevel();
		} else {
			glo.tutoLevelId = 0;
		}
	}
	/// <summary>
	/// Forward counterpart of actionPrevLevel; the skip table has to stay the exact inverse of the
	/// one there.
	/// </summary>
	public void actionNextLevel() {
		glo.tutoLevelId = glo.tutoLevelId + 1;

		// An else-if chain, so only one replacement is made per call. This matters for 53→57: if
		// it were tested again, 57 would go on to 58.
		if (glo.productTag >1) { 
			// if res mode 
			// skip certain sttep
			if (glo.tutoLevelId == 23) {
				glo.tutoLevelId =  24;
			} else if (glo.tutoLevelId == 27 ) {
				glo.tutoLevelId =  29;
			} else if (glo.tutoLevelId == 30 ) {
				glo.tutoLevelId =  33;
			} else if (glo.tutoLevelId == 37) {
				glo.tutoLevelId =  38;
			} else if(glo.tutoLevelId == 39) {
				glo.tutoLevelId =  41;
			} else if(glo.tutoLevelId == 45) {
				glo.tutoLevelId =  48;
			} else if(glo.tutoLevelId == 49) {
				glo.tutoLevelId =  52;
			} else if(glo.tutoLevelId == 53) {
				// start > exs
				glo.tutoLevelId =  57;
			} else if(glo.tutoLevelId == 58) {
				// exs to  rap 1
				glo.tutoLevelId =  53;
			} else if(glo.tutoLevelId == 57) {
				glo.tutoLevelId =  58;
			} else if (glo.tutoLevelId == 60 ) {
				// intro to  epg overview
				glo.tutoLevelId =  62;
			}
		} else if (glo.productTag == 1) {
			// With productTag 1, only level 61 is skipped; 60 is still shown.
			if (glo.tutoLevelId == 61) {
				glo.tutoLevelId =  62;
			}
		}

		// tutoLevelMax is inclusive. A step past it keeps the level at the maximum and does not
		// reload it.
		if (glo.tutoLevelId <= glo.tutoLevelMax) {
			tutoLevel();
		} else {
			glo.tutoLevelId = glo.tutoLevelMax;
		}
	}
}
