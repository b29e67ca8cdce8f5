/*
 * Builds and draws a vertical colour-scale legend for the map display, with the range labels
 * beside it. colBarInit sizes and places the bar from Global's layout values, product tag and
 * device model, then makes a fresh texture. colBarPrep paints one HSV ramp per row through
 * Col.HSVtoRGB, picked by which map mode is active. OnGUI draws the bar and, for some products,
 * two sliders that move the range ends and a click that cycles colour presets. Other code talks to
 * this class through the Global flags resetAPcolBarF and resetProductAPcolF, which Update handles
 * when go is set.
 */
using UnityEngine;

public class APcol : MonoBehaviour {
	
	private GameObject scr;
	private Global glo;
	private Col col;
	private Init ini;
	private Marker mark;
	
	/// <summary>
	/// Replaced on every colBarInit; colBarPixels is its pixel buffer, indexed row-major as
	/// posY*width+posX.
	/// </summary>
	private Texture2D colBarTex;
	private Vector2 colBarStart;
	private Rect colBarRect;
	private Vector2 colBarSize;
	private Color[] colBarPixels;
	
	void Awake() {
		scr=GameObject.Find("/Scr");
		glo=scr.GetComponent<Global>();
		col=scr.GetComponent<Col>();
		ini=scr.GetComponent<Init>();
		mark=GameObject.Find("/Marker").GetComponent<Marker>();
	}
	
	void Start () {
		resetAPcolBar();
	}
	
	void Update () {
		if(glo.go){
			// The bar rebuild is checked before the preset, so a preset applied here raises
			// resetAPcolBarF and is drawn on the next frame.
			if(glo.resetAPcolBarF){
				resetAPcolBar();
				glo.resetAPcolBarF=false;
			}
			if(glo.resetProductAPcolF){
				resetProductAPcol();
				glo.resetProductAPcolF=false;
			}
		}
	}
	
	void OnGUI(){
		GUI.skin = glo.epiSkin;
		GUI.depth=1;
		
		// The legend shows only when every one of these panel flags allows it and no full-screen
		// ECG or ECG test view is open.
		if(glo.go && glo.colBarF && glo.guiEP && glo.guiECGp && !glo.fullScreenECGF && !glo.ecgTestShowF && glo.guiF){
			colBarDraw();
		}
	}
	
	void colBarInit(){
		// Width is half the button size, rounded down, and height is four button sizes; with bs=40
		// that gives a 20 by 160 bar.
		colBarSize=new Vector2(Mathf.FloorToInt(glo.bs/2f),glo.bs*4);
		
		// Every branch puts the bar's right side against resEPX and centres it on a height given
		// in multiples of bsL. On iPhone models it sits one more bsL to the left, unless a
		// tutorial flag in that branch's test is set.
		if(glo.productTag == 10){
			if(glo.tuto12ECGF||glo.tuto13EGMF||!glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*8.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*8.5f-colBarSize.y/2);
			}
		}else if(glo.productTag == 11){
			if(glo.tuto12ECGF||!glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*6.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*6.5f-colBarSize.y/2);
			}
		}else if(glo.productTag == 16){
			if(glo.tuto12ECGF||!glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*5.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*5.5f-colBarSize.y/2);
			}
		}else if(glo.productTag == 17 || glo.tutoLevelId == 60 || glo.productTag == 18 || glo.tutoLevelId == 71){
			if(glo.tuto12ECGF||!glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*5.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*5.5f-colBarSize.y/2);
			}
		}else if(glo.guiEPp){
			// In the guiEPp layout the bar also moves left by 3*bs, except in tuto12 mode or on an
			// iPhone.
			if(glo.tuto13EGMF){
				colBarStart=new Vector2(glo.sp+glo.resEPX-glo.bsL-3*glo.bs-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*7.5f-colBarSize.y/2);
			}else if(glo.tuto12ECGF){
				colBarStart=new Vector2(glo.sp+glo.resEPX-glo.bsL-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*7.5f-colBarSize.y/2);
			}else if(!glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-glo.bsL-3*glo.bs-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*7.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*7.5f-colBarSize.y/2);
			}
		}else{
			if(glo.tuto12ECGF || glo.tuto13EGMF || !glo.devModel.Contains("iPhone")){
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*11.5f-colBarSize.y/2);
			}else{
				colBarStart=new Vector2(glo.sp+glo.resEPX-(glo.bsL*2)-colBarSize.x-2*glo.sp,glo.titleSize+glo.sp*5+glo.bsL*11.5f-colBarSize.y/2);
			}
		}
		
		colBarRect=new Rect(colBarStart.x, colBarStart.y,colBarSize.x,colBarSize.y);
		// The texture size is colBarSize cut to whole pixels, so the pixel buffer read below
		// matches that width for the indexing in colBarPrep.
		colBarTex=new Texture2D((int)colBarSize.x,(int)colBarSize.y,TextureFormat.ARGB32,false);
		colBarPixels=colBarTex.GetPixels(0);
	}
	
	void colBarPrep(){
		int posX, posY;
		float hue=0.0f;
		float sat=1.0f;
		float val=1.0f;
		float posH=0.0f;
		
		for(posX=0;posX<colBarSize.x;posX++){
			for(posY=0;posY<colBarSize.y;posY++){
				if(glo.apMapF || glo.parAPF){
					// posH runs from 0 at row 0 to 1 at the last row; for a bar 160 rows high, row
					// 159 gives 1.
					posH=Mathf.Round((float) posY) / Mathf.Round(colBarSize.y-1);
					// Rows above apCMax take the depolarised colour and rows below apCMin the
					// resting one. Between them, monochrome mode keeps hue dH and fades saturation
					// from rS to dS. Colour mode keeps saturation dS and moves hue from rH to dH.
					if(glo.monoChromeF){
						if(posH>glo.apCMax){
							hue=glo.dH;
							sat=glo.dS;
						}else if(posH<glo.apCMin){
							hue=glo.dH;
							sat=glo.rS;
						}else{
							hue=glo.dH;
							sat=glo.rS+(posH-glo.apCMin)*(glo.dS-glo.rS)/(glo.apCMax-glo.apCMin);
						}
					}else{
						if(posH>glo.apCMax){
							hue=glo.dH;
							sat=glo.dS;
						}else if(posH<glo.apCMin){
							hue=glo.rH;
							sat=glo.rS;
						}else{
							// With rH=0, dH=310, apCMin=0.8182 and apCMax=0.9091, posH 0.8636 is
							// halfway through the range, giving hue 0+0.5*310=155.
							hue=glo.rH+(posH-glo.apCMin)*(glo.dH-glo.rH)/(glo.apCMax-glo.apCMin);
							sat=glo.dS;
						}
					}
					colBarPixels[posY*(int)colBarSize.x+posX]=col.HSVtoRGB(hue,sat,val);
				}else if(glo.isoMapGUIF){
					sat=1f;
					val=1f;
					posH=Mathf.Round((float) posY) / Mathf.Round(colBarSize.y-1);
					hue=glo.isoHmin+posH*(glo.isoHmax-glo.isoHmin);
					colBarPixels[posY*(int)colBarSize.x+posX]=col.HSVtoRGB(hue,sat,val);
				}else if(glo.voltMapGUIF){					
					sat=1f;
					val=1f;
					posH=Mathf.Round((float) posY) / Mathf.Round(colBarSize.y-1);
					hue=glo.voltHmin+posH*(glo.voltHmax-glo.voltHmin);
					colBarPixels[posY*(int)colBarSize.x+posX]=col.HSVtoRGB(hue,sat,val);
				}
			}
		}
		
		// When no map mode is set, no pixel is written and the buffer is uploaded as it was.
		colBarTex.SetPixels(colBarPixels,0);
		colBarTex.Apply();
	}
	
	void colBarDraw(){
		string label;
		int tempInt;
		float tempFloat=0f;
	
		GUI.DrawTexture(colBarRect,colBarTex);
			// The range sliders appear only for product tags outside this list and only in the
			// action-potential modes.
			if(glo.productTag != 3 && glo.productTag != 5 && glo.productTag != 6 && glo.productTag != 8 && glo.productTag != 15 && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.productTag != 18){
				if(glo.apMapF || glo.parAPF){
					float apCMinT=glo.apCMin;
					// The slider runs from 1 at the top to 0 at the bottom. After a move, the
					// minimum is kept at least 0.1 below the maximum, then the bar and the model
					// colours are rebuilt.
					glo.apCMin=GUI.VerticalSlider(new Rect(colBarStart.x-2*glo.sp,colBarStart.y,2*glo.sp,colBarSize.y),glo.apCMin,1.0f, 0.0f,"verticalslider","verticalsliderthumb");
					if(Mathf.Abs(apCMinT-glo.apCMin)>0){
						if(glo.apCMin > glo.apCMax-0.1f){
							glo.apCMin = glo.apCMax-0.1f;
						}
						colBarPrep();
						ini.initAPCol();
					}
					
					float apCMaxT = glo.apCMax;
					glo.apCMax=GUI.VerticalSlider(new Rect(colBarStart.x-4*glo.sp,colBarStart.y,2*glo.sp,colBarSize.y),glo.apCMax,1.0f, 0.0f,"verticalslider","verticalsliderthumb");
					if(Mathf.Abs(apCMaxT-glo.apCMax)>0){
						if(glo.apCMax < glo.apCMin+0.1f){
							glo.apCMax = glo.apCMin+0.1f;
						}
						colBarPrep();
						ini.initAPCol();
					}
					// Moves the mV labels left past the two sliders; it stays 0 when no sliders
					// are drawn.
					tempFloat=4*glo.sp;
				}
			}
		
			if(glo.apMapF || glo.parAPF){
				GUI.Label(new Rect(colBarStart.x-6*glo.bs,colBarStart.y-glo.bs,6*glo.bs,glo.bs),glo.guiName[269],"wLabel");
								
				// For products 3 and 15 the bar acts as a button that raises the purchase notice
				// instead of changing colours.
				if(glo.productTag == 3 || glo.productTag == 15){
					if(GUI.Button(new Rect(colBarStart.x,colBarStart.y,colBarSize.x,colBarSize.y),"","wLabel")){
						glo.purchaseNoticeF=true;
						if(glo.sounds){mark.snd2.GetComponent<AudioSource>().Play();}
					}
				}else{
					if(glo.productTag != 5 && glo.productTag != 6 && glo.productTag != 8 && glo.productTag != 10 && glo.productTag != 11 && glo.productTag != 16 && glo.productTag != 17 && glo.productTag != 18){
						if(GUI.Button(new Rect(colBarStart.x,colBarStart.y,colBarSize.x,colBarSize.y),"","wLabel")){
							// Each click moves to the next of the five presets, wrapping from 4 to
							// 0, and sets the CT hues to match. The monochrome presets leave rH
							// and CTrH as they were.
							glo.apColId=glo.apColId+1;
							if(glo.apColId>4){glo.apColId=0;}
							
							switch(glo.apColId){
								case 0 :
									glo.monoChromeF=false;
									glo.dH=310f;    glo.rH=0f;
									glo.CTdH=310f;  glo.CTrH=0f;
									break;
								case 1 :
									glo.monoChromeF=false;
									glo.dH=0f;      glo.rH=310f;
									glo.CTdH=0f;    glo.CTrH=310f;
									break;
								case 2 :
									glo.monoChromeF=true;
									glo.dH=20f;
									glo.CTdH=20f;
									break;
								case 3 :
									glo.monoChromeF=true;
									glo.dH=0f;
									glo.CTdH=0f;
									break;
								case 4 :
									glo.monoChromeF=true;
									glo.dH=40f;
									glo.CTdH=40f;
									break;
							}
							resetAPcolBar();
							if(glo.sounds){mark.snd3.GetComponent<AudioSource>().Play();}
						}
					}
				}
				// Maps the 0 to 1 range value to millivolts as -90+110*v: 0 gives -90mV, 1 gives
				// 20mV, 0.8182 gives 0mV and 0.9091 gives 10mV.
				tempInt=Mathf.RoundToInt(-90+(glo.apCMin*110));
				label=tempInt.ToString()+"mV";
				GUI.Label(new Rect(colBarStart.x-tempFloat-2*glo.bs,colBarStart.y+colBarSize.y-glo.bs,2*glo.bs,glo.bs),label,"wLabel");
				
				tempInt=Mathf.RoundToInt(-90+(glo.apCMax*110));
				label=tempInt.ToString()+"mV";
				GUI.Label(new Rect(colBarStart.x-tempFloat-2*glo.bs,colBarStart.y,2*glo.bs,glo.bs),label,"wLabel");
			}else if(glo.isoMapGUIF){
				GUI.Label(new Rect(colBarStart.x-4*glo.bs,colBarStart.y-glo.bs,4*glo.bs,glo.bs),"Isochronal Map","wLabel");
				// Isochronal labels run from 0ms at the bottom to the active chamber's map
				// duration at the top.
				if(glo.aIsoMapGUIF){
					label="0ms";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y+colBarSize.y-glo.bs,2*glo.bs,glo.bs),label,"wLabel");
					label=glo.aIsoMapDur.ToString()+"ms";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y,2*glo.bs,glo.bs),label,"wLabel");
				}else if(glo.vIsoMapGUIF){
					label="0ms";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y+colBarSize.y-glo.bs,2*glo.bs,glo.bs),label,"wLabel");
					label=glo.vIsoMapDur.ToString()+"ms";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y,2*glo.bs,glo.bs),label,"wLabel");
				}
			}else if(glo.voltMapGUIF){
				GUI.Label(new Rect(colBarStart.x-4*glo.bs,colBarStart.y-glo.bs,4*glo.bs,glo.bs),"Voltage Map","wLabel");
				// Voltage-map labels use the same apCMin and apCMax mapping to millivolts as the
				// action-potential legend.
				if(glo.aVoltMapGUIF){
					tempInt=Mathf.RoundToInt(-90+(glo.apCMin*110));
					label=tempInt.ToString()+"mV";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y+colBarSize.y-glo.bs,2*glo.bs,glo.bs),label,"wLabel");
				
					tempInt=Mathf.RoundToInt(-90+(glo.apCMax*110));
					label=tempInt.ToString()+"mV";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y,2*glo.bs,glo.bs),label,"wLabel");
				}else if(glo.vVoltMapGUIF){
					tempInt=Mathf.RoundToInt(-90+(glo.apCMin*110));
					label=tempInt.ToString()+"mV";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y+colBarSize.y-glo.bs,2*glo.bs,glo.bs),label,"wLabel");
				
					tempInt=Mathf.RoundToInt(-90+(glo.apCMax*110));
					label=tempInt.ToString()+"mV";
					GUI.Label(new Rect(colBarStart.x-2*glo.bs-glo.sp,colBarStart.y,2*glo.bs,glo.bs),label,"wLabel");
				}
			}
	}
	
	/// <summary>
	/// initAPCol is called only in the action-potential modes. colBarInit must run before
	/// colBarPrep because it makes the texture and the buffer that colBarPrep fills.
	/// </summary>
	void resetAPcolBar(){		
		if(glo.apMapF || glo.parAPF){
			ini.initAPCol();
		}
		
		colBarInit();
		colBarPrep();
	}
	
	/// <summary>
	/// Sets the default palette, hues and range for the current product tag; a guiEPp check picks
	/// between colour and monochrome for some tags. Unmatched tags get the full-range colour
	/// palette, with apCMin 0 and apCMax 1.
	/// </summary>
	void resetProductAPcol(){
		if(glo.productTag == 1 || glo.productTag == 2 || glo.productTag == 12){
			if(glo.guiEPp){
				glo.apColId=1;
				glo.dH=0f; glo.rH=310f;
				glo.CTdH=0f; glo.CTrH=310f;
				glo.apCMin=0.8182f; glo.apCMax=0.9091f;
				glo.monoChromeF=false;
			}else{
				glo.apColId=2;
				glo.dH=20f;
				glo.CTdH=20f;
				glo.apCMin=0.8182f; glo.apCMax=0.9091f;
				glo.monoChromeF=true;
			}
		}else if(glo.productTag == 5){
			glo.apColId=2;
			glo.dH=20f;
			glo.CTdH=20f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 6){
			glo.apColId=2;
			glo.dH=20f;
			glo.CTdH=20f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 7){
			if(glo.guiEPp){
				glo.apColId=1;
				glo.dH=0f; glo.rH=310f;
				glo.CTdH=0f; glo.CTrH=310f;
				glo.apCMin=0.0f; glo.apCMax=1.0f;
				glo.monoChromeF=false;
			}else{
				glo.apColId=2;
				glo.dH=20f;
				glo.CTdH=20f;
				glo.apCMin=0.8182f; glo.apCMax=0.9091f;
				glo.monoChromeF=true;
			}
		}else if(glo.productTag == 8){
			glo.apColId=2;
			glo.dH=20f;
			glo.CTdH=20f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 4 || glo.productTag == 9){
			if(glo.guiEPp){
				glo.apColId=1;
				glo.dH=0.0f; glo.rH=310f;
				glo.CTdH = 0.0f; glo.CTrH=310f;
				glo.apCMin=0.0f; glo.apCMax=1.0f;
				glo.monoChromeF=false;
			}else{
				glo.apColId=2;
				glo.dH=20f;
				glo.CTdH=20f;
				glo.apCMin=0.8182f; glo.apCMax=0.9091f;
				glo.monoChromeF=true;
			}
		}else if(glo.productTag == 15){
			glo.apColId=2;
			glo.dH=20f;
			glo.CTdH=20f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 10){
			glo.apColId=2;
			glo.dH=20f;
			glo.CTdH = 20f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 11){
			glo.apColId=1;
			glo.dH = 0f; 
			glo.CTdH = 0.0f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 16){
			glo.apColId=4;
			glo.dH = 40f; 
			glo.CTdH = 40f;
			glo.apCMin=0.8182f; glo.apCMax=0.9091f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 17){
			glo.apColId=2;
			glo.dH = 20f; 
			glo.CTdH = 20f;
			glo.apCMin=0.6f; glo.apCMax=0.9f;
			glo.monoChromeF=true;
		}else if(glo.productTag == 18){
			glo.apColId=2;
			glo.dH = 20f; 
			glo.CTdH = 20f;
			glo.apCMin=0.6f; glo.apCMax=0.9f;
			glo.monoChromeF=true;
		}else{
			glo.apColId=1;
			glo.dH=0.0f; glo.rH=310f;
			glo.CTdH = 0.0f; glo.CTrH=310f;
			glo.apCMin=0.0f; glo.apCMax=1.0f;
			glo.monoChromeF=false;
		}
		// The legend is rebuilt with these values on the next Update that sees this flag.
		glo.resetAPcolBarF=true;
	}
	
}
