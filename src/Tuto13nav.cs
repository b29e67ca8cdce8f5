/*
 * Draws a tutorial sub-menu of up to four buttons with Unity's immediate-mode GUI and places index
 * markers on the tutorial page. Awake caches components found by scene path, and the other methods
 * read and write shared state on Global. navigation uses GUI.Box and GUI.Button, so it must be
 * called from OnGUI; a click stores a level id in glo.tutoLevelId and then calls tutoPA.tutoLevel.
 * markIndex projects fiber points from LoadA and LoadV to screen space, saves them on Global, and
 * passes them to MarkerIndex to draw curves, or hides them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tuto13nav : MonoBehaviour {

	GameObject cam;
	Global glo;
	Marker mark;
	MarkerIndex markI;
	LoadA lfA;
	LoadV lfV;
	TutoPageActions tutoPA;
	GUIStyle gstyle;

	/// <summary>
	/// Uses absolute hierarchy paths, so GameObject.Find returns null if an object is renamed or
	/// moved, and the GetComponent call on that null then throws.
	/// </summary>
	void Awake(){
		glo=GameObject.Find("/Scr").GetComponent<Global>();
		mark=GameObject.Find("/Marker").GetComponent<Marker>();
		markI=GameObject.Find("/Marker").GetComponent<MarkerIndex>();
		tutoPA=GameObject.Find("/Tuto").GetComponent<TutoPageActions>();
		lfA=GameObject.Find("/Fiber/A").GetComponent<LoadA>();
		lfV=GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		cam=GameObject.Find("/MainCamera/CamAt/Camera");
	}
	
	public void navigation(){
		Vector2 bsH=new Vector2(16*glo.bs,1.2f*glo.bs);
		// Places the menu below the title, skipping tutoMenuMode rows. For example, tutoMenuMode
		// 2, bs 10, titleSize 30 and sp 5 give y = 24 + 30 + 20 = 74. x is reused from the
		// previous rect.
		Vector2 eSLUBt=new Vector2(glo.tutoSubMenuRect.x,glo.tutoMenuMode*1.2f*glo.bs+glo.titleSize+4*glo.sp);
		int h;
		// Only productTag 1 sizes the box for four rows (4 × 1.2 bs). Every other tag gets one
		// row.
		if(glo.productTag==1){h=(int)(4.8f*glo.bs);}else{h=(int)(1.2f*glo.bs);}
		glo.tutoSubMenuRect=new Rect(eSLUBt.x,eSLUBt.y,16*glo.bs,h);
		gstyle=(GUIStyle)"sjmop2Box";
		GUI.Box(glo.tutoSubMenuRect,"",gstyle);
		// Blocked GUI or tags 4, 8 and 9 draw an inert button. Tags 3, 10 and 15 raise the
		// purchase notice instead of opening level 48.
		if(glo.blockGUIF || glo.productTag==4 || glo.productTag==8 || glo.productTag==9){
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[41]),(GUIStyle)"rlgButton"))){} // News and Update
				}else{
				if(glo.productTag==3 || glo.productTag==15 || glo.productTag==10){
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[41]),(GUIStyle)"rlgButton"))){glo.purchaseNoticeF=true;
				if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}}
				}else{
				// Green when the level is complete, highlighted when it is the current level,
				// plain otherwise.
				if(glo.tutoLevelComplete[48]){gstyle=(GUIStyle)"glaButton";}else if(glo.tutoLevelId==48){gstyle=(GUIStyle)"ylaButton";}else{gstyle=(GUIStyle)"ylButton";}
				// GUI.Button is evaluated first, so the button is still drawn while
				// comboPathoSelectF is set, but its click is ignored.
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[41]),gstyle)) && !glo.comboPathoSelectF){glo.tutoLevelId=48;
				tutoPA.tutoLevel(); // News and Update
				if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}}}}
		// Advances one row even when the next button is hidden, so each button keeps a fixed slot.
		eSLUBt.y+=bsH.y;
		if(!glo.blockGUIF && glo.productTag<=1){
			if(glo.tutoLevelComplete[49]){gstyle=(GUIStyle)"glaButton";}else{gstyle=(GUIStyle)"ylButton";}
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[42]),gstyle)) && !glo.comboPathoSelectF){glo.tutoLevelId=49;
				tutoPA.tutoLevel(); // Software Support
				if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}}}		
		eSLUBt.y+=bsH.y;
		if(!glo.blockGUIF && glo.productTag<=1){
			if(glo.tutoLevelComplete[50]){gstyle=(GUIStyle)"glaButton";}else{gstyle=(GUIStyle)"ylButton";}
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[43]),gstyle)) && !glo.comboPathoSelectF){glo.tutoLevelId=50;
				tutoPA.tutoLevel(); // Frequently Asked Questions
				if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}}}
		eSLUBt.y+=bsH.y;
		if(!glo.blockGUIF && glo.productTag<=1){
			if(glo.tutoLevelComplete[51]){gstyle=(GUIStyle)"glaButton";}else{gstyle=(GUIStyle)"ylButton";}
				if((GUI.Button(new Rect(eSLUBt.x,eSLUBt.y,bsH.x,bsH.y),new GUIContent(glo.pathoName[44]),gstyle)) && !glo.comboPathoSelectF){glo.tutoLevelId=51;
				tutoPA.tutoLevel(); // Register your product
				if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}}}
	}

	public void markIndexR(){if(glo.tutoPageId==0){markI.hideIndexCurvePageNow();}}

	public void markIndex(){
	switch(glo.tutoLayer){
		case 1:
		switch(glo.tutoPageId){
			case 0:
			// WorldToScreenPoint measures y from the bottom of the screen.
			Vector3 p;p=cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.apV]);glo.iTar1a1=new Vector2(p.x,p.y); // Total length
			// Assigning to Vector2 drops the depth component.
			Vector2 p0,p1;p0=cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.SAid]);p1=cam.GetComponent<Camera>().WorldToScreenPoint(lfA.cPos[glo.LAid]);
			// Aims at the screen midpoint between the two fiber points.
			glo.iTar1a2=new Vector2((p0.x+p1.x)/2f,(p0.y+p1.y)/2f); // Short and Long Term Minimum Sheath Allowance
			p0=cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdRVlatdist]);p1=cam.GetComponent<Camera>().WorldToScreenPoint(lfV.cPos[glo.paIdLVLATdist1]);
			glo.iTar1a3=new Vector2((p0.x+p1.x)/2f,(p0.y+p1.y)/2f); // Short and Long Term Fiber Minimum Length
			// The two sp terms cancel, so x equals resEPX − 0.5 bsL.
			glo.iTar2a=new Vector2(glo.sp+glo.resEPX-glo.sp-0.5f*glo.bsL,Screen.height-glo.bs-5*glo.sp-10.5f*glo.bsL);
			glo.iTar2b=new Vector2(glo.iTar2a.x-0.75f*glo.bsL-2*glo.bs-glo.sp,glo.iTar2a.y);
			// iTextId 1 takes priority over iActId. Patient Data is shown only when defibF is set.
			if(glo.iTextId==1){markI.iCurvePage3(glo.iRe1,glo.iTar1a1,glo.iTar1a2,glo.iTar1a3,glo.bs,0,2);} // Fiber Length Evaluation
			else{if(glo.iActId==1){markI.iCurvePage1(glo.iRe2a,glo.iTar2a,glo.bsL/2f,0,2);} // Software Systems
			else{if(glo.defibF && glo.iActId==2){markI.iCurvePage1(glo.iRe2b,glo.iTar2b,glo.bs,0,2);} // Patient Data
			else{markI.hideIndexCurvePageNow();}}}break;
			// In layer 1, page ids other than 0 and 1 leave the markers unchanged.
			case 1: /*no index*/ markI.hideIndexCurvePageNow();break;
		}break;
		case 2: /*no index*/ markI.hideIndexCurvePageNow();break;
		case 3: /*no index*/ markI.hideIndexCurvePageNow();break;
		case 4: /*no index*/ markI.hideIndexCurvePageNow();break;
	}
	} // markIndex
}
