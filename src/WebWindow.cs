/*
 * resetScreen raises the Global full-screen and reset flags. If the simulation is paused, it also
 * unpauses, raises the ECG paper and scroll-line flags, and switches off an active caliper through
 * TutoGuiActions.
 */
using UnityEngine;
using UnityEngine.UI;

public class WebWindow : MonoBehaviour {

    Global	glo;
	TutoGuiActions tutoA;

	void Awake() {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
		tutoA = GameObject.Find("/Tuto").GetComponent<TutoGuiActions>();
    }

	public void resetScreen(string id) {
		glo.fullScreenAppF = true;
		glo.resetScreen = true;
		glo.resetScreen2 = true;
		if(glo.pauseS) {
			glo.pauseS = false;
			glo.ecgPaperF = true;
			glo.hideScrollLines = true;
			if(glo.caliperF) {
				glo.caliperF = false;
				tutoA.actionCaliper(true);
			}
			
		}
	}
}
