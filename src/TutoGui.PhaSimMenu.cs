/*
 * Each GUI pass draws a column of drug toggle buttons (adenosine, verapamil, digoxin/diltiazem,
 * flecainide) near the right edge of the ECG area, and draws each active drug's panel to the left
 * of its button. One cursor, c, moves down two large-button heights per row, and H is recomputed
 * per row as that drug's panel origin. Clicking an enabled button flips its glo flag and plays a
 * sound if sounds are on. Turning a drug on calls its store-params then admin method on tutoGP,
 * and turning it off calls its reset method. productTag chooses which rows exist and which are
 * greyed purchase prompts, while blockGUIF greys every button.
 */
using UnityEngine;

public partial class TutoGui : MonoBehaviour {

	// The PHAsim Menu (PHAsimMenu) provides toggle controls for the drug panels on the right hand side of the screen.
	// The PHAsim Menu comprises a column of square buttons in the right of the ecg panel.
	//  Each button presents an icon, switching between two styles depending on whether the panel is on or off.
	public void PHAsimMenu() {
		// 1: PHAsimMenu
		Vector2 c;
		// Tag 11 has two fewer rows, so the column starts further right; with resEPX=1000, bsL=20,
		// bs=10 (sp cancels out), c.x is 920 here versus 870 in the other branch.
		if(glo.productTag==11) { // no adenosine or verapamil buttons
			c = new Vector2(glo.sp+glo.resEPX-4*glo.bsL-glo.sp,glo.titleSize+3*glo.sp);
		} else { // all four buttons
			c = new Vector2(glo.sp+glo.resEPX-6f*glo.bsL-glo.bs-glo.sp,glo.titleSize+3*glo.sp);
		}
		// 1.1: Adenosine button
		Vector2 H;
		// c.y advances only inside this block, so for tag 11 the digoxin/diltiazem row starts at
		// the top position.
		if(glo.productTag!=11) {
			// blockGUIF is tested before the product check, so even purchased drugs show the grey
			// icon. The greyed adenosine and verapamil buttons carry no tooltip.
			if(glo.blockGUIF) { // block interactions, show greyed out butons
				gcont = new GUIContent(adenosineIcon_g);
				// The click result is discarded; the button is still drawn so the row keeps its
				// place in the layout.
				if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
				}
			} else {
				// Adenosine is live for tags 1, 2, 4–9 and 12; any other tag except 11 falls to
				// the purchase prompt below.
				if(glo.productTag==1 || glo.productTag==2 || glo.productTag==12 || glo.productTag==4 || glo.productTag==5 || glo.productTag==6 || glo.productTag==7 || glo.productTag==8 || glo.productTag==9) { // adenosine enabled for this product
					if(glo.adenosineGuiF) {
						gcont = new GUIContent(adenosineIcon_on,glo.toolTipName[45]);
					} else {
						gcont = new GUIContent(adenosineIcon,glo.toolTipName[45]);
					}
					if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
						glo.adenosineGuiF = !glo.adenosineGuiF;
						if(glo.sounds) {
							if(glo.adenosineGuiF) {
								mark.snd2.GetComponent<AudioSource>().Play();
							} else {
								mark.snd3.GetComponent<AudioSource>().Play();
							}
						}
						if(glo.adenosineGuiF) {
							// The params store call comes before the administration call, and
							// turning off calls only the reset.
							tutoGP.storeAdenosineParams();
							tutoGP.adminAdenosine();
						} else {
							tutoGP.resetAdenosine();
						}
					}
					// The panel origin sits 3*bs+sp left of the button and bsL-bs below its top
					// edge; the later rows use 6*bs instead.
					H.x = c.x-3*glo.bs-glo.sp;
					H.y = c.y+glo.bsL-glo.bs;
					// This draw runs on every pass while the flag is on, not just on the click
					// frame, and is hidden while full-screen ECG, ECG test or about views are
					// showing.
					if(glo.adenosineGuiF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
						tutoGP.adenosine(H);
					}
				} else {
					gcont = new GUIContent(adenosineIcon_g,glo.toolTipName[45]);
					// The purchase prompt only raises purchaseNoticeF and always uses the "on"
					// sound, snd2.
					if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {  // prompt to buy
						glo.purchaseNoticeF = true;
						if(glo.sounds) {
							mark.snd2.GetComponent<AudioSource>().Play();
						}
					}
				}
			}
			c.y += 2*glo.bsL;
		}
		// 1.2: Verapamil button
		if(glo.productTag!=11) {
			if(glo.blockGUIF) { // block interactions, show greyed out butons
				gcont = new GUIContent(verapamilIcon_g);
				if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
				}
			} else {
				if(glo.productTag==1 || glo.productTag==2 || glo.productTag==12 || glo.productTag==4 || glo.productTag==5 || glo.productTag==6 || glo.productTag==7 || glo.productTag==8 || glo.productTag==9) { // verapamil enabled for this product
					if(glo.verapamilGuiF) {
						gcont = new GUIContent(verapamilIcon_on,glo.toolTipName[46]);
					} else {
						gcont = new GUIContent(verapamilIcon,glo.toolTipName[46]);
					}
					if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
						glo.verapamilGuiF = !glo.verapamilGuiF;
						if(glo.sounds) {
							if(glo.verapamilGuiF) {
								mark.snd2.GetComponent<AudioSource>().Play();
							} else {
								mark.snd3.GetComponent<AudioSource>().Play();
							}
						}
						if(glo.verapamilGuiF) {
							tutoGP.storeVerapamilParams();
							tutoGP.adminVerapamil();
						} else {
							tutoGP.resetVerapamil();
						}
					}
					H.x = c.x-6*glo.bs-glo.sp;
					H.y = c.y+glo.bsL-glo.bs;
					if(glo.verapamilGuiF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
						tutoGP.verapamil(H);
					}
				} else {
					gcont = new GUIContent(verapamilIcon_g,glo.toolTipName[46]);
					if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {  // prompt to buy
						glo.purchaseNoticeF = true;
						if(glo.sounds) {
							mark.snd2.GetComponent<AudioSource>().Play();
						}
					}
				}
			}
			c.y += 2*glo.bsL;
		}
		// 1.3: Digoxin/Diltiazem button
		c.x -= glo.bsL; // one column wider than others
		if(glo.blockGUIF) { // block interactions, show grayed out butons
			gcont = new GUIContent(digoxinDiltiazemIcon_g,glo.toolTipName[150]);
			if(GUI.Button(new Rect(c.x,c.y,4*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
			}
		} else {
			// This negated list also excludes 11, so tag 11 gets this row and flecainide enabled:
			// the only two rows it shows.
			if(glo.productTag!=1 && glo.productTag!=2 && glo.productTag!=12 && glo.productTag!=4 && glo.productTag!=5 && glo.productTag!=6 && glo.productTag!=7 && glo.productTag!=8 && glo.productTag!=9 && glo.productTag!=11) { // prompt to buy
				gcont = new GUIContent(digoxinDiltiazemIcon_g,glo.toolTipName[150]);
				if(GUI.Button(new Rect(c.x,c.y,4*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
			} else {
				if(glo.digoxinDiltiazemGuiF) {
					gcont = new GUIContent(digoxinDiltiazemIcon_on,glo.toolTipName[150]);
				} else {
					gcont = new GUIContent(digoxinDiltiazemIcon,glo.toolTipName[150]);
				}
				if(GUI.Button(new Rect(c.x,c.y,4*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
					glo.digoxinDiltiazemGuiF = !glo.digoxinDiltiazemGuiF;
					if(glo.sounds) {
						if(glo.digoxinDiltiazemGuiF) {
							mark.snd2.GetComponent<AudioSource>().Play();
						} else {
							mark.snd3.GetComponent<AudioSource>().Play();
						}
					}
					if(glo.digoxinDiltiazemGuiF) {
						tutoGP.storeDigoxinDiltiazemParams();
						tutoGP.adminDigoxinDiltiazem();
					} else {
						tutoGP.resetDigoxinDiltiazem();
					}
				}
				H.x = c.x-6*glo.bs-glo.sp;
				H.y = c.y+glo.bsL-glo.bs;
				if(glo.digoxinDiltiazemGuiF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
					tutoGP.digoxinDiltiazem(H);
				}
			}
		}
		// Restoring c.x re-aligns the flecainide row with the two-wide column before moving down.
		c.x += glo.bsL;
		c.y += 2*glo.bsL;
		// 1.4 Felcainide button
		if(glo.blockGUIF) { // block interactions, show grayed out butons
			gcont = new GUIContent(felcainideIcon_g,glo.toolTipName[149]);
			// The blocked flecainide button ignores the click result directly rather than through
			// an empty if, with the same effect.
			GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton");
		} else {
			if(glo.productTag!=1 && glo.productTag!=2 && glo.productTag!=12 && glo.productTag!=4 && glo.productTag!=5 && glo.productTag!=6 && glo.productTag!=7 && glo.productTag!=8 && glo.productTag!=9 && glo.productTag!=11) { // prompt to buy
				gcont = new GUIContent(felcainideIcon_g,glo.toolTipName[149]);
				if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
					glo.purchaseNoticeF = true;
					if(glo.sounds) {
						mark.snd2.GetComponent<AudioSource>().Play();
					}
				}
			} else {
				if(glo.flecainideGuiF) {
					gcont = new GUIContent(felcainideIcon_on,glo.toolTipName[149]);
				} else {
					gcont = new GUIContent(felcainideIcon,glo.toolTipName[149]);
				}
				if(GUI.Button(new Rect(c.x,c.y,2*glo.bsL,2*glo.bsL),gcont,"rsqButton")) {
					glo.flecainideGuiF = !glo.flecainideGuiF;
					if(glo.sounds) {
						if(glo.flecainideGuiF) {
							mark.snd2.GetComponent<AudioSource>().Play();
						} else {
							mark.snd3.GetComponent<AudioSource>().Play();
						}
					}
					if(glo.flecainideGuiF) {
						tutoGP.storeFlecainideParams();
						tutoGP.adminFlecainide();
					} else {
						tutoGP.resetFlecainide();
					}
				}
				H.x = c.x-6*glo.bs-glo.sp;
				// Unlike the rows above, the vertical offset here subtracts sp rather than bs.
				H.y = c.y+glo.bsL-glo.sp;
				if(glo.flecainideGuiF && !glo.fullScreenECGF && !glo.ecgTestShowF && !glo.aboutF) {
					tutoGP.flecainide(H);
				}
			}
		}
	}// end public void PHAsimMenu()
}// end of public class TutoGui : MonoBehaviour
