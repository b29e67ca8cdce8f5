/*
 * Drives the tutorial's pointer curves and highlight flags from the current tutorial page. Awake
 * looks up the shared scene objects once. markIndexR then reads the page id, the action or text
 * step and the paPESepg flag from the shared Global component. It writes target points into
 * Global's iTar fields and either asks MarkerIndex to draw an index curve from a stored iRe origin
 * to those targets or hides the curve. Many pages also raise or clear pa...HiF flags on Global;
 * nothing is returned, so every effect goes through Global and MarkerIndex.
 */
using UnityEngine;

public class Tuto10nav : MonoBehaviour
{
	/// <summary>
	/// Holds the camera's GameObject, not its Camera component; markIndexR fetches the component
	/// each time it projects a marker.
	/// </summary>
	GameObject cam;
	/// <summary>
	/// Shared state object: page and step ids are read from it, and target points and highlight
	/// flags are written back to it.
	/// </summary>
	Global glo;
	Marker mark;
	MarkerIndex markI;
	LoadA lfA;
	LoadCT lfCT;
	LoadV lfV;

	void Awake()
	{
		// Every reference is resolved by absolute hierarchy path. If a path matches nothing, Find
		// returns null and the chained GetComponent call throws, so these objects must exist
		// before Awake runs.
		glo=GameObject.Find("/Scr").GetComponent<Global>();
		// Marker and MarkerIndex sit on the same object: mark supplies the svc and ivc transforms,
		// and markI draws or hides the curves.
		mark=GameObject.Find("/Marker").GetComponent<Marker>();
		markI=GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		cam=GameObject.Find("/MainCamera/CamAt/Camera");
		lfA=GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfCT=GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
		lfV=GameObject.Find("/Fiber/V").GetComponent<LoadV>();
	}

	public void navigation()
	{
	}

	/// <summary>
	/// Handles only the current glo.tutoPageId; ids outside 0 to 73 match no case and change
	/// nothing. Targets are recomputed on each call, so a curve aimed at a 3D marker follows the
	/// camera only if the caller calls this again after the view moves. Most branches that draw no
	/// curve call hideIndexCurvePageNow, so moving to such a step removes the earlier curve.
	/// </summary>
	public void markIndexR()
	{
		switch(glo.tutoPageId)
		{
		// Pages 0 to 7 have no pointer or highlight; they only hide any curve.
		case 0:
			markI.hideIndexCurvePageNow();
		break;
		case 1:
			markI.hideIndexCurvePageNow();
		break;
		case 2:
			markI.hideIndexCurvePageNow();
		break;
		case 3:
			markI.hideIndexCurvePageNow();
		break;
		case 4:
			markI.hideIndexCurvePageNow();
		break;
		case 5:
			markI.hideIndexCurvePageNow();
		break;
		case 6:
			markI.hideIndexCurvePageNow();
		break;
		case 7:
			markI.hideIndexCurvePageNow();
		break;
		case 8:
			// Targets are refreshed only while paPESepg is true. When it is false, earlier iTar
			// values stay in Global, but the fallback below hides the curve.
			if(glo.paPESepg==true)
			{
				// Screen.height minus the rect's y flips a top-down rect position into bottom-up
				// screen space, which is then shifted by bsL minus bs. Example: x=100, y=50,
				// width=300, bs=10, bsL=20, Screen.height=800 gives (100+300-25, 800-50+20-10) =
				// (375, 760), a point 2.5 bs inside the right edge.
				glo.iTar2a=new Vector2(glo.paPESepgRect.x+glo.paPESepgRect.width-2.5f*glo.bs,Screen.height-glo.paPESepgRect.y+glo.bsL-glo.bs);
				// WorldToScreenPoint returns pixel coordinates with depth in z; only x and y are
				// kept.
				glo.iTar2b=new Vector2(cam.GetComponent<Camera>().WorldToScreenPoint(mark.svc.transform.position).x,cam.GetComponent<Camera>().WorldToScreenPoint(mark.svc.transform.position).y);
				glo.iTar2c=new Vector2(cam.GetComponent<Camera>().WorldToScreenPoint(mark.ivc.transform.position).x,cam.GetComponent<Camera>().WorldToScreenPoint(mark.ivc.transform.position).y);
			}

			// Step 1 aims from iRe2a at the rect point. Step 2 passes iRe2b and both projected
			// marker points to iCurvePage2.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage2(glo.iRe2b,glo.iTar2b,glo.iTar2c,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 9:
			// Text step 1 with paPESepg set raises all nine panel flags together; any other state
			// clears the same nine, so the set is all or nothing.
			if(glo.iTextId==1 && glo.paPESepg==true)
			{
				glo.paPowerHiF=true;
				glo.paLockHiF=true;
				glo.paBattIndHiF=true;
				glo.paLockIndHiF=true;
				glo.paRateHiF=true;
				glo.paVolt1HiF=true;
				glo.paSensHiF=true;
				glo.paRAPdHiF=true;
				glo.paRAPHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paPowerHiF=false;
				glo.paLockHiF=false;
				glo.paRateHiF=false;
				glo.paVolt1HiF=false;
				glo.paSensHiF=false;
				glo.paRAPdHiF=false;
				glo.paRAPHiF=false;
				glo.paBattIndHiF=false;
				glo.paLockIndHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 10:
			if(glo.paPESepg==true)
			{
				// This is the same rect point that page 8 stores in iTar2a, here paired with
				// origin iRe2b.
				glo.iTar2b=new Vector2(glo.paPESepgRect.x+glo.paPESepgRect.width-2.5f*glo.bs,Screen.height-glo.paPESepgRect.y+glo.bsL-glo.bs);
			}

			// paPowerHiF is raised together with the curve and cleared with it in every other
			// state.
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paPowerHiF=true;
				markI.iCurvePage1(glo.iRe2b,glo.iTar2b,glo.bsL,0,2);
			}
			else
			{
				glo.paPowerHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 11:
			// Step 2 raises two flags without drawing any curve.
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paLockIndHiF=true;
				glo.paLockHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paLockHiF=false;
				glo.paLockIndHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 12:
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paRateHiF=true;
				glo.paLockHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paRateHiF=false;
				glo.paLockHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 13:
			if(glo.paPESepg==true)
			{
				// Both targets are offsets from the gSBase entry chosen by glo.ecgSet, so that
				// index must exist in gSBase. Example: base (50,40), gSize.x=200, sp=10, bsL=20
				// gives iTar2a = (50+200+10, 40+40) = (260,80), past the right edge, and iTar2b =
				// (50+100, 40+20) = (150,60), at mid-width.
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x+0.5f*glo.bsL,glo.gSBase[glo.ecgSet].y+4*glo.sp);
				glo.iTar2b=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}

			if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage2(glo.iRe2b,glo.iTar2a,glo.iTar2b,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 14:
			// Page 14 repeats page 13's targets and call unchanged.
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x+0.5f*glo.bsL,glo.gSBase[glo.ecgSet].y+4*glo.sp);
				glo.iTar2b=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}

			if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage2(glo.iRe2b,glo.iTar2a,glo.iTar2b,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 15:
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}

			// Both steps aim at the same point and differ only in origin, iRe2a or iRe2b.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2b,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				// Unlike page 16, this fallback also clears paPowerHiF.
				glo.paPowerHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 16:
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}

			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2b,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 17:
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paVolt1HiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paVolt1HiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 18:
			// The target is computed and the curve drawn without checking paPESepg, so steps 1 and
			// 2 show the pointer whatever that flag holds.
			glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			if(glo.iActId==1)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2)
			{
				markI.iCurvePage1(glo.iRe2b,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 19:
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				glo.paVolt1HiF=true;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paVolt1HiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paVolt1HiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 20:
			// As on page 18, paPESepg is not checked here; only step 2 draws.
			glo.iTar2b=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			if(glo.iActId==2)
			{
				markI.iCurvePage1(glo.iRe2b,glo.iTar2b,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 21:
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paSensHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paSensHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 22:
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}
			// Only step 1 draws here; step 2 and every other state hide the curve.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 23:
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			}
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				// Besides hiding the curve, this fallback clears paSensHiF and paRateHiF.
				glo.paSensHiF=false;
				glo.paRateHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 24:
			markI.hideIndexCurvePageNow();
		break;
		case 25:
			markI.hideIndexCurvePageNow();
		break;
		case 26:
			// This page is keyed on iTextId rather than iActId and uses origin iRe1 with target
			// iTar1a.
			glo.iTar1a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			if(glo.iTextId==1)
			{
				markI.iCurvePage1(glo.iRe1,glo.iTar1a,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 27:
			glo.iTar1a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			if(glo.iTextId==1)
			{
				markI.iCurvePage1(glo.iRe1,glo.iTar1a,glo.bsL,0,2);
			}
			else
			{
				// Besides hiding the curve, this fallback clears paSensHiF.
				glo.paSensHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 28:
			markI.hideIndexCurvePageNow();
		break;
		case 29:
			// Step 1 raises paRateHiF and paSensHiF. Steps 2 and 3 keep only paSensHiF, so
			// paRateHiF is cleared as the steps advance.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				glo.paRateHiF=true;
				glo.paSensHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paRateHiF=false;
				glo.paSensHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==3 && glo.paPESepg==true)
			{
				glo.paRateHiF=false;
				glo.paSensHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paRateHiF=false;
				glo.paSensHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 30:
			glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			if(glo.iActId==1)
			{
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2)
			{
				markI.iCurvePage1(glo.iRe2b,glo.iTar2a,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 31:
			markI.hideIndexCurvePageNow();
		break;
		case 32:
			glo.iTar2a=new Vector2(glo.gSBase[glo.ecgSet].x+glo.gSize.x/2,glo.gSBase[glo.ecgSet].y+2*glo.sp);
			// Step 1 draws without checking paPESepg, while steps 2 and 3 require it. Step 3 keeps
			// paVolt1HiF raised but hides the curve.
			if(glo.iActId==1)
			{
				glo.paRateHiF=true;
				glo.paVolt1HiF=true;
				markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paRateHiF=false;
				glo.paVolt1HiF=true;
				markI.iCurvePage1(glo.iRe2b,glo.iTar2a,glo.bsL,0,2);
			}
			else if(glo.iActId==3 && glo.paPESepg==true)
			{
				glo.paRateHiF=false;
				glo.paVolt1HiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paRateHiF=false;
				glo.paVolt1HiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 33:
			if(glo.iTextId==1 && glo.paPESepg==true)
			{
				// Text step 1 raises paRAPHiF and paRAPdHiF as a pair; any other state clears
				// both.
				glo.paRAPHiF=true;
				glo.paRAPdHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paRAPHiF=false;
				glo.paRAPdHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 34:
			// Each step raises one of paRAPHiF, paRateHiF or paRAPdHiF and clears the others along
			// with paPowerHiF. Steps 1 to 3 never call hideIndexCurvePageNow, so any curve already
			// drawn stays as it is; only the fallback hides it.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				glo.paRAPHiF=true;
				glo.paPowerHiF=false;
				glo.paRAPdHiF=false;
				glo.paRateHiF=false;
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paRateHiF=true;
				glo.paRAPHiF=false;
				glo.paRAPdHiF=false;
				glo.paPowerHiF=false;
			}
			else if(glo.iActId==3 && glo.paPESepg==true)
			{
				glo.paRAPdHiF=true;
				glo.paRateHiF=false;
				glo.paRAPHiF=false;
				glo.paPowerHiF=false;
			}
			else
			{
				glo.paRateHiF=false;
				glo.paRAPHiF=false;
				glo.paRAPdHiF=false;
				glo.paPowerHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 35:
			markI.hideIndexCurvePageNow();
		break;
		case 36:
			markI.hideIndexCurvePageNow();
		break;
		case 37:
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				// Steps 1 and 2 both raise paBattIndHiF, so it stays lit across both.
				glo.paBattIndHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paBattIndHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paBattIndHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 38:
			markI.hideIndexCurvePageNow();
		break;
		case 39:
			markI.hideIndexCurvePageNow();
		break;
		case 40:
			markI.hideIndexCurvePageNow();
		break;
		case 41:
			markI.hideIndexCurvePageNow();
		break;
		case 42:
			markI.hideIndexCurvePageNow();
		break;
		case 43:
			markI.hideIndexCurvePageNow();
		break;
		case 44:
			markI.hideIndexCurvePageNow();
		break;
		case 45:
			markI.hideIndexCurvePageNow();
		break;
		case 46:
			if(glo.paPESepg==true)
			{
				// Both rect points share one y and differ in x: x plus bsL near the left edge, and
				// x plus width minus 2.5 bs near the right.
				glo.iTar1a=new Vector2(glo.paPESepgRect.x+glo.bsL,Screen.height-glo.paPESepgRect.y+glo.bsL-glo.bs);
				glo.iTar1b=new Vector2(glo.paPESepgRect.x+glo.paPESepgRect.width-2.5f*glo.bs,Screen.height-glo.paPESepgRect.y+glo.bsL-glo.bs);
				glo.iTar2b=new Vector2(cam.GetComponent<Camera>().WorldToScreenPoint(mark.svc.transform.position).x,cam.GetComponent<Camera>().WorldToScreenPoint(mark.svc.transform.position).y);
				glo.iTar2c=new Vector2(cam.GetComponent<Camera>().WorldToScreenPoint(mark.ivc.transform.position).x,cam.GetComponent<Camera>().WorldToScreenPoint(mark.ivc.transform.position).y);
			}

			// Step 1 sends iRe2a with the two rect points to iCurvePage2. Step 2 uses iRe2b with
			// the two projected marker points, as on page 8.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				markI.iCurvePage2(glo.iRe2a,glo.iTar1a,glo.iTar1b,glo.bsL,0,2);
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				markI.iCurvePage2(glo.iRe2b,glo.iTar2b,glo.iTar2c,glo.bsL,0,2);
			}
			else
			{
				markI.hideIndexCurvePageNow();
			}
		break;
		case 47:
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				// paPowerHiF follows step 2 alone; no curve is drawn on this page.
				glo.paPowerHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paPowerHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 48:
			if(glo.paPESepg==true)
			{
				glo.iTar2a=new Vector2(glo.paPESepgRect.x+2*glo.bsL,Screen.height-glo.paPESepgRect.y-14*glo.bs);
			}
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				// Step 2 raises paLockHiF with no curve; every other state clears it.
				glo.paLockHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paLockHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 49:
			// Each step leaves one group raised: paRateHiF for step 1, paVolt1HiF with paVolt2HiF
			// for step 2, and paDOOHiF for step 3. The fallback clears all four.
			if(glo.iActId==1 && glo.paPESepg==true)
			{
				glo.paRateHiF=true;
				glo.paVolt1HiF=false;
				glo.paVolt2HiF=false;
				glo.paDOOHiF=false;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paVolt1HiF=true;
				glo.paVolt2HiF=true;
				glo.paRateHiF=false;
				glo.paDOOHiF=false;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==3 && glo.paPESepg==true)
			{
				glo.paDOOHiF=true;
				glo.paVolt1HiF=false;
				glo.paVolt2HiF=false;
				glo.paRateHiF=false;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paRateHiF=false;
				glo.paVolt1HiF=false;
				glo.paVolt2HiF=false;
				glo.paDOOHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		case 50:
			// Steps 2 and 3 raise the same three button flags; every other state clears them.
			if(glo.iActId==2 && glo.paPESepg==true)
			{
				glo.paEnterHiF=true;
				glo.paBUpHiF=true;
				glo.paBDownHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else if(glo.iActId==3 && glo.paPESepg==true)
			{
				glo.paEnterHiF=true;
				glo.paBUpHiF=true;
				glo.paBDownHiF=true;
				markI.hideIndexCurvePageNow();
			}
			else
			{
				glo.paEnterHiF=false;
				glo.paBUpHiF=false;
				glo.paBDownHiF=false;
				markI.hideIndexCurvePageNow();
			}
		break;
		// Pages 51 to 73 only hide the curve.
		case 51:
			markI.hideIndexCurvePageNow();
		break;
		case 52:
			markI.hideIndexCurvePageNow();
		break;
		case 53:
			markI.hideIndexCurvePageNow();
		break;
		case 54:
			markI.hideIndexCurvePageNow();
		break;
		case 55:
			markI.hideIndexCurvePageNow();
		break;
		case 56:
			markI.hideIndexCurvePageNow();
		break;
		case 57:
			markI.hideIndexCurvePageNow();
		break;
		case 58:
			markI.hideIndexCurvePageNow();
		break;
		case 59:
			markI.hideIndexCurvePageNow();
		break;
		case 60:
			markI.hideIndexCurvePageNow();
		break;
		case 61:
			markI.hideIndexCurvePageNow();
		break;
		case 62:
			markI.hideIndexCurvePageNow();
		break;
		case 63:
			markI.hideIndexCurvePageNow();
		break;
		case 64:
			markI.hideIndexCurvePageNow();
		break;
		case 65:
			markI.hideIndexCurvePageNow();
		break;
		case 66:
			markI.hideIndexCurvePageNow();
		break;
		case 67:
			markI.hideIndexCurvePageNow();
		break;
		case 68:
			markI.hideIndexCurvePageNow();
		break;
		case 69:
			markI.hideIndexCurvePageNow();
		break;
		case 70:
			markI.hideIndexCurvePageNow();
		break;
		case 71:
			markI.hideIndexCurvePageNow();
		break;
		case 72:
			markI.hideIndexCurvePageNow();
		break;
		case 73:
			markI.hideIndexCurvePageNow();
		break;
		}
	}
}
