/*
 * Draws, with Unity's immediate-mode GUI, the controls in the simulation's title row: a view
 * toggle with a three-row sub-menu and an ECG button, a temporary pacing button, and a pathology
 * picker with a combo switch. Each method rebuilds its button rectangles on every GUI pass from
 * the shared layout values in glo (sp, bs, bsL, resEPX, titleSize). Apart from gcont and gstyle,
 * which are reassigned before each use, the only state carried between passes is the glo flags.
 * For each control, the product tag, the tutorial level and blockGUIF decide whether it is hidden,
 * drawn inert, turned into a purchase-notice button or made a working toggle. A toggle flips its
 * glo flag, plays snd2 when the flag turns on and snd3 when it turns off, then calls tutoA, pac or
 * camCtrl so the scene follows the new value.
 */
using UnityEngine;
public partial class TutoGui : MonoBehaviour
{
    /// <summary>
    /// Draws the top square toggle for glo.guiEP. While guiEP is on, it also draws a three-row text
    /// column to the left of that toggle and an ECG icon button below it.
    /// </summary>
    public void simMenu()
    {
        // Right-aligned slot: x = sp+resEPX-bsL-sp = resEPX-bsL, so a bsL-wide button ends exactly
        // at resEPX. For example, resEPX=1000 and bsL=64 give x=936; y sits 3*sp below the title
        // height.
        Vector2 pos=new Vector2(glo.sp+glo.resEPX-glo.bsL-glo.sp,glo.titleSize+3*glo.sp);
        
        // This unbraced if governs the whole if below it. The top toggle is skipped for product
        // tags 11, 16, 17 and 18, for tutorial levels 60 and 71, and while guiEPp is on. It is
        // also skipped whenever blockGUIF is set, because no inert version of it is drawn.
        if(glo.productTag!=11&&glo.productTag!=16&&glo.productTag!=17&&glo.tutoLevelId!=60&&glo.productTag!=18&&glo.tutoLevelId!=71&&(!glo.guiEPp))
        if(!glo.blockGUIF)
        {
            // The icon depends on the current guiEP value. With guiEP on, the anatomy icon is
            // used, or its separate variant for tags 4, 8 and 9. Otherwise a tag-specific icon is
            // used, with epIcon as the fallback. Every variant carries tooltip 32.
            if(glo.guiEP)
            {
                if(glo.productTag==4||glo.productTag==8||glo.productTag==9)
                {
                    gcont=new GUIContent(anatVETIcon,glo.toolTipName[32]);
                }
                else
                {
                    gcont=new GUIContent(anatIcon,glo.toolTipName[32]);
                }
            }
            else
            if(glo.productTag==10)
            {
                gcont=new GUIContent(epIcon,glo.toolTipName[32]);
            }
            else
            if(glo.productTag==11)
            {
                gcont=new GUIContent(epIconAFib,glo.toolTipName[32]);
            }
            else
            if(glo.productTag==16)
            {
                gcont=new GUIContent(epIconTPW,glo.toolTipName[32]);
            }
			else
			if(glo.productTag==17||glo.tutoLevelId==60)
			{
				gcont=new GUIContent(epIconTPW,glo.toolTipName[32]);
			}
			else
			if(glo.productTag==18||glo.tutoLevelId==71)
			{
				gcont=new GUIContent(epIconTPW,glo.toolTipName[32]);
			}
            else
            {
                gcont=new GUIContent(epIcon,glo.toolTipName[32]);
            }
            
            // GUI.Button returns true only in the pass where the click lands, so guiEP flips
            // exactly once per click.
            if(GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton"))
            {
                glo.guiEP=!glo.guiEP;
                
                // Sound rule used throughout the file: snd2 plays when a flag has just turned on,
                // and snd3 when it has just turned off.
                if(glo.sounds)
                {
                    if(glo.guiEP)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
                
                // Called after the flip, so actionGUIEP sees the new guiEP value.
                tutoA.actionGUIEP();
            }
        }
        
        if(glo.guiEP)
        {
            // The text column is drawn only for product tags other than 10, 11, 15, 16, 17 and 18
            // and for tutorial levels other than 60 and 71. It is also skipped while mppVectorF is
            // set.
            if(glo.productTag!=10&&glo.productTag!=11&&glo.productTag!=15&&glo.productTag!=16&&glo.productTag!=17&&glo.tutoLevelId!=60&&glo.productTag!=18&&glo.tutoLevelId!=71)
            {
                // The column's left edge is resEPX-4.5*bsL-bs-sp. Every row is 3.5*bsL wide and bs
                // tall, and the rows are stacked at y, y+bs and y+2*bs in the same order in every
                // branch below.
                pos=new Vector2(glo.sp+glo.resEPX-4.5f*glo.bsL-glo.bs-2*glo.sp,glo.titleSize+3*glo.sp);
                if(!glo.mppVectorF)
                {
                    // While blockGUIF is set, all three rows are drawn as inert labels. The click
                    // results are ignored, so pressing them does nothing.
                    if(glo.blockGUIF)
                    {
                        gstyle=(GUIStyle)"largeigcLabel2";
                        GUI.Button(new Rect(pos.x,pos.y,3.5f*glo.bsL,glo.bs),glo.guiName[27],gstyle); 
                        GUI.Button(new Rect(pos.x,pos.y+glo.bs,3.5f*glo.bsL,glo.bs),glo.guiName[26],gstyle); 
                        if(GUI.Button(new Rect(pos.x,pos.y+2*glo.bs,3.5f*glo.bsL,glo.bs),glo.guiName[334],gstyle))
                        {
                            
                        }
                    }
                    else
                    {
                        // Each row takes one of three forms: inert on listed tutorial levels, a
                        // purchase-notice button for product tags outside an allowed set, or a
                        // working toggle. The first row is inert on tutorial levels 52 to 58.
                        if((glo.tutoLevelId>=52&&glo.tutoLevelId<=58)||glo.tutoLevelId==60)
                        {
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[27],glo.toolTipName[33]);
                            if(GUI.Button(new Rect(pos.x,pos.y,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                
                            }
                        }
                        else if(glo.productTag!=1&&glo.productTag!=2&&glo.productTag!=12&&glo.productTag!=4&&glo.productTag!=7&&glo.productTag!=9)
                        {
                            // Product tags other than 1, 2, 4, 7, 9 and 12 get a button that only
                            // sets purchaseNoticePROF and plays snd2. The guiEPp toggle is kept
                            // for those six tags.
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[27],glo.toolTipName[33]);
                            if(GUI.Button(new Rect(pos.x,pos.y,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                glo.purchaseNoticePROF=true;
                                if(glo.sounds) 
                                mark.snd2.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            // The style shows the flag's state: largeycButton when guiEPp is on
                            // and largewycLabel when it is off. Rows two and three follow the same
                            // pattern with their own flags.
                            if(glo.guiEPp)
                            {
                                gstyle=(GUIStyle)"largeycButton";
                            }
                            else
                            {
                                gstyle=(GUIStyle)"largewycLabel";
                            }
                            
                            gcont=new GUIContent(glo.guiName[27],glo.toolTipName[33]);
                            if(GUI.Button(new Rect(pos.x,pos.y,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                // The flag is flipped before actionCEP runs, so that call sees the
                                // new guiEPp value.
                                glo.guiEPp=!glo.guiEPp;
                                
                                if(glo.sounds)
                                {
                                    if(glo.guiEPp)
                                    {
                                        mark.snd2.GetComponent<AudioSource>().Play();
                                    }
                                    else
                                    {
                                        mark.snd3.GetComponent<AudioSource>().Play();
                                    }
                                }
                                    
                                tutoA.actionCEP();
                            }
                        }
                        
                        
                        // The second row is inert on tutorial levels 59 and 62 to 70. Its tag test
                        // also excludes tag 6. For tag 6, therefore, the first row shows the
                        // purchase notice while the second and third rows work as toggles.
                        if(glo.tutoLevelId==59||(glo.tutoLevelId>=62&&glo.tutoLevelId<=70))
                        {
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[26],glo.toolTipName[34]);
                            if(GUI.Button(new Rect(pos.x,pos.y+glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                
                            }
                        }
                        else if(glo.productTag!=1&&glo.productTag!=2&&glo.productTag!=12&&glo.productTag!=4&&glo.productTag!=6&&glo.productTag!=7&&glo.productTag!=9)
                        {
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[26],glo.toolTipName[34]);
                            if(GUI.Button(new Rect(pos.x,pos.y+glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                glo.purchaseNoticePROF=true;
                                if(glo.sounds) 
                                mark.snd2.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            if(glo.guiPACp)
                            {
                                gstyle=(GUIStyle)"largeycButton";
                            }
                            else
                            {
                                gstyle=(GUIStyle)"largewycLabel";
                            }
                            
                            gcont=new GUIContent(glo.guiName[26],glo.toolTipName[34]);
                            if(GUI.Button(new Rect(pos.x,pos.y+glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                // Flips guiPACp, plays the matching sound, then calls
                                // tutoA.actionPAC with the new value already set.
                                glo.guiPACp=!glo.guiPACp;
                                if(glo.sounds)
                                {
                                    if(glo.guiPACp)
                                    {
                                        mark.snd2.GetComponent<AudioSource>().Play();
                                    }
                                    else
                                    {
                                        mark.snd3.GetComponent<AudioSource>().Play();
                                    }
                                }
                            
                                tutoA.actionPAC();
                            }
                        }
                        
                        
                        // The third row repeats the second row's level and tag tests exactly, but
                        // drives guiPHAp and tutoA.actionPHA.
                        if(glo.tutoLevelId==59||(glo.tutoLevelId>=62&&glo.tutoLevelId<=70))
                        {
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[334],glo.toolTipName[35]);
                            if(GUI.Button(new Rect(pos.x,pos.y+2*glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                
                            }
                        }
                        else if(glo.productTag!=1&&glo.productTag!=2&&glo.productTag!=12&&glo.productTag!=4&&glo.productTag!=6&&glo.productTag!=7&&glo.productTag!=9)
                        {
                            gstyle=(GUIStyle)"largeigcLabel2";
                            gcont=new GUIContent(glo.guiName[334],glo.toolTipName[35]);
                            if(GUI.Button(new Rect(pos.x,pos.y+2*glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                glo.purchaseNoticePROF=true;
                                if(glo.sounds) 
                                mark.snd2.GetComponent<AudioSource>().Play();
                            }
                        }
                        else
                        {
                            if(glo.guiPHAp)
                            {
                                gstyle=(GUIStyle)"largeycButton";
                            }
                            else
                            {
                                gstyle=(GUIStyle)"largewycLabel";
                            }
                            
                            gcont=new GUIContent(glo.guiName[334],glo.toolTipName[35]);
                            if(GUI.Button(new Rect(pos.x,pos.y+2*glo.bs,3.5f*glo.bsL,glo.bs),gcont,gstyle))
                            {
                                glo.guiPHAp=!glo.guiPHAp;
                                if(glo.sounds)
                                {
                                    if(glo.guiPHAp)
                                    {
                                        mark.snd2.GetComponent<AudioSource>().Play();
                                    }
                                    else
                                    {
                                        mark.snd3.GetComponent<AudioSource>().Play();
                                    }
                                }
                            
                                tutoA.actionPHA();
                            }
                        }
                    }
                }
            }
            
            // The ECG button is hidden for the same tags and levels as the top toggle. It is not
            // gated by guiEPp or mppVectorF, so it stays visible while guiEPp is on, as long as
            // guiEP is set.
            if(glo.productTag!=11&&glo.productTag!=16&&glo.productTag!=17&&glo.tutoLevelId!=60&&glo.productTag!=18&&glo.tutoLevelId!=71)
            {
                // y = bsL+4*sp+titleSize places the button one sp below the top toggle, which
                // spans titleSize+3*sp to titleSize+3*sp+bsL. The x is resEPX-bsL in every branch
                // except guiEPp with tuto13EGMF, which shifts it 3*bs further left. The tuto12ECGF
                // branch gives the same position as the default.
                if(glo.guiEPp)
                {
                    if(glo.tuto13EGMF)
                    {
                        pos=new Vector2(glo.sp+glo.resEPX-glo.bsL-3*glo.bs-glo.sp,glo.bsL+2*glo.sp+glo.titleSize+2*glo.sp);
                    }
                    else if(glo.tuto12ECGF)
                    {
                        pos=new Vector2(glo.sp+glo.resEPX-glo.bsL-glo.sp,glo.bsL+2*glo.sp+glo.titleSize+2*glo.sp);
                    }
                    else
                    {
                        pos=new Vector2(glo.sp+glo.resEPX-glo.bsL-glo.sp,glo.bsL+2*glo.sp+glo.titleSize+2*glo.sp);
                    }
                }
                else
                {
                    pos=new Vector2(glo.sp+glo.resEPX-glo.bsL-glo.sp,glo.bsL+2*glo.sp+glo.titleSize+2*glo.sp);
                }
                if(glo.blockGUIF)
                {
                    // Under blockGUIF, a greyed icon without a tooltip is drawn and its click
                    // result is ignored.
                    gcont=new GUIContent(ecgIcon_g);
                    GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton");
                }
                else
                {
                    // The _on icon marks guiECGp as active, and both icons share tooltip 36.
                    if(glo.guiECGp)
                    {
                        gcont=new GUIContent(ecgIcon_on,glo.toolTipName[36]);
                    }
                    else
                    {
                        gcont=new GUIContent(ecgIcon,glo.toolTipName[36]);
                    }
                    if(GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton"))
                    {
                        glo.guiECGp=!glo.guiECGp;
                        
                        if(glo.sounds)
                        {
                            if(glo.guiECGp)
                            {
                                mark.snd2.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                mark.snd3.GetComponent<AudioSource>().Play();
                            }
                        }
						
						// Turning the ECG off also closes AP if it is open: APf is cleared first
						// and then tutoA.actionAP is called. Turning the ECG on leaves AP
						// untouched.
						if(!glo.guiECGp)
						{
							if(glo.APf)
							{
								glo.APf=false;
								tutoA.actionAP();
							}
						}
						
						// After any ECG toggle, the layout is recomputed through
						// tutoA.layout(true,true), but only while setCamF is set.
						if(glo.setCamF)
						{
							tutoA.layout(true,true);
						}
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Draws a 2*bsL square button labelled guiName[353] that switches glo.paPESu, the temporary
    /// single pacing state, and sets up or closes that pacing through pac.
    /// </summary>
    public void PACsimMenu()
    {
        Vector2 pos;
        
        // The x keeps the button left of the other controls in the title row. Tags 11 and 16 have
        // no top toggle from simMenu, so x = resEPX-2*bsL and the button ends at resEPX. Tag 10
        // moves it bsL+sp further left: it then ends at resEPX-bsL-sp, one sp before the top
        // toggle at resEPX-bsL.
        if(glo.productTag==10)
        {
            pos=new Vector2(glo.sp+glo.resEPX-3*glo.bsL-2*glo.sp,glo.titleSize+3*glo.sp);
        }
        else if(glo.productTag==11||glo.productTag==16)
        {
            pos=new Vector2(glo.sp+glo.resEPX-2*glo.bsL-glo.sp,glo.titleSize+3*glo.sp);
        }
        else
        {
            // Other tags place it at resEPX-6.5*bsL-2*sp, further left, next to the sub-menu
            // column.
            pos=new Vector2(glo.sp+glo.resEPX-6.5f*glo.bsL-3*glo.sp,glo.titleSize+3*glo.sp);
            
        }
        
        // The button is not drawn at all for product tags 17 and 18 or tutorial levels 60 and 71.
        if(glo.productTag!=17&&glo.tutoLevelId!=60&&glo.productTag!=18&&glo.tutoLevelId!=71)
        {
            // A greyed, inert icon is shown under blockGUIF and on tutorial levels 59 and 62 to
            // 70, the same levels that make simMenu's second and third rows inert.
            if(glo.blockGUIF||glo.tutoLevelId==59||(glo.tutoLevelId>=62&&glo.tutoLevelId<=70))
            {
                gcont=new GUIContent(glo.guiName[353],pacemakerTPWIcon_g);
                GUI.Button(new Rect(pos.x,pos.y,2*glo.bsL,2*glo.bsL),gcont,"ysqButton");
            }
            else
            {
                // The _on icon is shown while paPESu is on, and both icons share tooltip 37.
                if(glo.paPESu)
                {
                    gcont=new GUIContent(glo.guiName[353],pacemakerTPWIcon_on,glo.toolTipName[37]);
                }
                else
                {
                    gcont=new GUIContent(glo.guiName[353],pacemakerTPWIcon,glo.toolTipName[37]);
                }
                
                if(GUI.Button(new Rect(pos.x,pos.y,2*glo.bsL,2*glo.bsL),gcont,"ysqButton"))
                {
                    glo.paPESu=!glo.paPESu;
                    
                    if(glo.sounds)
                    {
                        if(glo.paPESu)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                    
                    // Turning pacing on first ends other pacing states, clearing each flag before
                    // acting. An active paEF clears paEF and paF[5] and calls actionPacingE(5). An
                    // active paIF clears paIF and pmF and sets hidePacemaker. Only then does
                    // setupTemporarySinglePacing run.
                    if(glo.paPESu)
                    {
                        if(glo.paEF)
                        {
                            glo.paEF=false;
                            glo.paF[5]=false;
                            pac.actionPacingE(5);
                        }
                        
                        if(glo.paIF)
                        {
                            glo.paIF=false;
                            glo.pmF=false;
                            glo.hidePacemaker=true;
                        }
                        
                        pac.setupTemporarySinglePacing();
                        // After setup, autoCamF and ecgSpeedF are cleared. Sim speed is reset
                        // through resetSimSpeedParams only if it was on, and defib is closed
                        // through defibAction after defibF is cleared.
                        glo.autoCamF=false;
                        glo.ecgSpeedF=false;
                        
                        if(glo.simSpeedF)
                        {
                            glo.simSpeedF=false;
                            tutoA.resetSimSpeedParams();
                        }
                        
                        if(glo.defibF)
                        {
                            glo.defibF=false;
                            tutoA.defibAction();
                        }
                    }
                    else
                    {
                        // Turning pacing off closes it through pac and sets hideIliac, hideJugular
                        // and hideSubclavian.
                        pac.closeTemporarySinglePacing();
                        glo.hideIliac=true;
                        glo.hideJugular=true;
                        glo.hideSubclavian=true;
                    }
                    // Runs after both the on and the off branch, so every click re-applies the AP
                    // camera view.
                    camCtrl.setAPview(true);
                }
            }
        }
    }
    
    /// <summary>
    /// Draws the pathology picker: a header button that opens a list, the names of the current
    /// pathology and of any combo pathology, the list itself, and a square icon that switches combo
    /// mode.
    /// </summary>
    public void EPsimMenu()
    {
		Vector2 pos,pos2;
        string s;
        int q;
		// bsH and w2 are both 16*bs: the width of the list entries and of their backing box. w1 is
		// 0.9*bs truncated to a whole number and serves as the entry height, so bs=25 gives 22.
		float bsH=16*glo.bs; 
		float w1=(int)(0.9f*glo.bs);
		float w2=16*glo.bs;
		// The box height leaves spare rows. With pathoMenuN=5 and w1=18, the box is 126 tall, the
		// entries cover 18 to 108, and one row is left below. When index 22 exists it is skipped
		// without advancing y, which leaves two spare rows.
		float pathoMenuNh=(glo.pathoMenuN+2)*w1;
		
        // After the 16*bs shift, x = resEPX-4*bsL-17*bs. The y matches the other title-row
        // controls.
        pos=new Vector2(glo.sp+glo.resEPX-4*glo.bsL-glo.bs-glo.sp,glo.titleSize+3*glo.sp);
        pos.x-=16*glo.bs;
        
        // The header button takes three forms: inert under blockGUIF, a purchase notice for tags
        // other than 1, 2, 4, 7, 9 and 12, or a toggle of pathoMenuF.
        if(glo.blockGUIF)
        {
            gstyle=(GUIStyle)"largeigcLabel2"; 
            if(GUI.Button(new Rect(pos.x,pos.y,14*glo.bs,glo.bs),glo.guiName[237],gstyle))
            {
                
            }
        }
        else if(glo.productTag!=1&&glo.productTag!=2&&glo.productTag!=12&&glo.productTag!=4&&glo.productTag!=7&&glo.productTag!=9)
        {
            gstyle=(GUIStyle)"largeigcLabel2";
            gcont=new GUIContent(glo.guiName[237],glo.toolTipName[39]);
            if(GUI.Button(new Rect(pos.x,pos.y,14*glo.bs,glo.bs),gcont,gstyle))
            {
                glo.purchaseNoticePROF=true;
                if(glo.sounds) 
                mark.snd2.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            gstyle=(GUIStyle)"largewycLabel";
            gcont=new GUIContent(glo.guiName[237],glo.toolTipName[39]);
            if(GUI.Button(new Rect(pos.x,pos.y,14*glo.bs,glo.bs),gcont,gstyle))
            {
                glo.pathoMenuF=!glo.pathoMenuF;
                
                if(glo.sounds)
                {
                    if(glo.pathoMenuF)
                    {
                        mark.snd2.GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
                
                // Opening the list closes the graph, AP, sim speed and colour bar, each by
                // clearing its flag and then calling its routine. It also clears ecgSpeedF, Kf and
                // tutoTmenuF with no call. Closing the list here calls nothing.
                if(glo.pathoMenuF)
                {
                    if(glo.graphF)
                    {
                        glo.graphF=false;
                        tutoA.actionGraph();
                    }
                    
                    if(glo.APf)
                    {
                        glo.APf=false;
                        tutoA.actionAP();
                    }
                    
                    if(glo.simSpeedF)
                    {
                        glo.simSpeedF=false;
                        tutoA.resetSimSpeedParams();
                    }
                    
                    if(glo.colBarF)
                    {
                        glo.colBarF=false;
                        tutoA.actionColBar();
                    }
                    
                    glo.ecgSpeedF=false;
                    glo.Kf=false;
                    glo.tutoTmenuF=false;
                }
            }
        }
        // Everything below the header starts one bs lower; pos.y is restored further down before
        // the combo icon is drawn.
        pos.y+=glo.bs;
        
        
        // While quizF is set, neither pathology name is drawn.
        if(!glo.quizF)
        {
            // pathoId indexes pathoName directly, so it must be a valid index. Only comboPathoId
            // gets a check for -1.
            s=glo.pathoName[glo.pathoId];
            GUI.Label(new Rect(pos.x,pos.y,14*glo.bs,glo.bs),s,"yLabel");
            
            if(glo.pathoSelectF2)
            {
                pos2.x=pos.x;
                pos2.y=pos.y+glo.bs;
                
                // A comboPathoId of -1 means no combo pathology has been picked, and "..." is
                // shown instead of a name. Every switch of combo mode resets it to -1.
                if(glo.comboPathoId==-1)
                {
                    s="...";
                }
                else
                {
                    s=glo.pathoName[glo.comboPathoId];
                }
                GUI.Label(new Rect(pos2.x,pos2.y,14*glo.bs,glo.bs),s,"yLabel");
            }
        }
        
        if(glo.pathoMenuF) 
        {
            // The box starts 2*bs below the header row in combo mode, just under the second name,
            // and otherwise 1.5*bs below it.
            pos2.x=pos.x;
            if(glo.pathoSelectF2)
            {
                pos2.y=pos.y+2*glo.bs;
            }
            else
            {
                pos2.y=pos.y+1.5f*glo.bs;
            }
            GUI.Box(new Rect(pos2.x,pos2.y,w2,pathoMenuNh),"","sjmop1Box");
            
            // q is a list slot. pathoMenuId maps each slot to a pathology id, so names are read
            // through that map, and pathoSelectedId stores the slot, not the id. Slot 22 is never
            // drawn or selectable.
            for(q=0;q<glo.pathoMenuN;q++)
            {
                if(q!=22)
                {
                    // y advances before each entry is drawn, so the first entry sits one w1 below
                    // the box top.
                    pos2.y+=w1;
                    
                    // The entry in slot pathoSelectedId gets the highlighted ylaButton style, and
                    // all others get blButton.
                    if(q==glo.pathoSelectedId)
                    {
                        gstyle=(GUIStyle)"ylaButton";
                    }
                    else
                    {
                        gstyle=(GUIStyle)"blButton";
                    }
                    
                    if(GUI.Button(new Rect(pos2.x,pos2.y,bsH,w1),glo.pathoName[glo.pathoMenuId[q]],gstyle))
                    {
                        // Every pick sets hideAxisAll and resetOnLoad, whatever the mode.
                        glo.pathoSelectedId=q;
                        glo.hideAxisAll=true;
                        glo.resetOnLoad=true;
                        
                        // In combo mode, the chosen id goes to comboPathoId and loadCummulative is
                        // requested, leaving pathoId unchanged. Otherwise the id replaces pathoId,
                        // and a download is requested when onlinePathoF is set, or a local load
                        // when it is not. Only request flags are set here.
                        if(glo.pathoSelectF2)
                        {
                            glo.comboPathoId=glo.pathoMenuId[glo.pathoSelectedId];
                            glo.loadCummulative=true;
                        }
                        else
                        {
                            glo.pathoId=glo.pathoMenuId[glo.pathoSelectedId];
                            
                            if(glo.onlinePathoF)
                            {
                                glo.downloadPathoWWW=true;
                            }
                            else
                            {
                                glo.loadLocalPatho=true;
                            }
                        }
                        
                        // The list closes after any pick, and snd3 plays.
                        glo.pathoMenuF=false;
                        
                        if(glo.sounds)
                        mark.snd3.GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
        
        // The combo icon is not drawn while editPathoF is set.
        if(!glo.editPathoF)
        {
            // Moves left by bsL+bs and back up to the header row, so the bsL-wide square ends bs
            // before the header button.
            pos.x-=glo.bsL+glo.bs;
            pos.y-=glo.bs;
            
            if(glo.blockGUIF)
            {
                gcont=new GUIContent(patho2Icon_g);
                GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton");
            }
            else if(glo.productTag!=1&&glo.productTag!=2&&glo.productTag!=12&&glo.productTag!=4&&glo.productTag!=7&&glo.productTag!=9)
            {
                // Tags other than 1, 2, 4, 7, 9 and 12 get the greyed icon with a tooltip.
                // Clicking it only raises the purchase notice.
                gcont=new GUIContent(patho2Icon_g,glo.toolTipName[40]);
                if(GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton"))
                {
                    glo.purchaseNoticePROF=true;
                    if(glo.sounds) 
                    mark.snd2.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                // The _on icon marks combo mode, which is held in pathoSelectF2.
                if(glo.pathoSelectF2)
                {
                    gcont=new GUIContent(patho2Icon_on,glo.toolTipName[40]);
                }
                else
                {
                    gcont=new GUIContent(patho2Icon,glo.toolTipName[40]);
                }
                
                if(GUI.Button(new Rect(pos.x,pos.y,glo.bsL,glo.bsL),gcont,"rsqButton"))
                {
                    // Each switch clears comboPathoId to -1. Leaving combo mode also requests a
                    // reload of the current pathoId, by download or from local storage, using the
                    // same onlinePathoF rule as a list pick.
                    glo.pathoSelectF2=!glo.pathoSelectF2;
                    glo.comboPathoId=-1;
                    
                    if(!glo.pathoSelectF2)
                    {
                        if(glo.onlinePathoF)
                        {
                            glo.downloadPathoWWW=true;
                        }
                        else
                        {
                            glo.loadLocalPatho=true;
                        }
                    }
                    
                    if(glo.sounds)
                    {
                        if(glo.pathoSelectF2)
                        {
                            mark.snd2.GetComponent<AudioSource>().Play();
                        }
                        else
                        {
                            mark.snd3.GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
	}
}
